using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Events
{
	/// <summary>
	/// Client for Play Games events.
	/// </summary>
	public interface IEventsClient
	{
		/// <summary>
		/// Fetches all the events.
		/// </summary>
		/// <param name="source">Method for fetching data.</param>
		/// <param name="callback">Called when all events are fetched.</param>
		void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

		/// <summary>
		/// Fetches an event.
		/// </summary>
		/// <param name="source">Method for fetching data.</param>
		/// <param name="eventId">Identifier of the event to be fetched.</param>
		/// <param name="callback">Called when an event is fetched.</param>
		void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

		/// <summary>
		/// Increments the specified event by the specified amount.
		/// </summary>
		/// <param name="eventId">Identifier of the event to be incremented.</param>
		/// <param name="stepsToIncrement">Amount by which the event is to be incremented by.</param>
		void IncrementEvent(string eventId, uint stepsToIncrement);
	}
}
