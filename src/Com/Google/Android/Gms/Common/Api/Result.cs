namespace Com.Google.Android.Gms.Common.Api
{
	/// <summary>
	/// Interface Result.
	/// </summary>
	public interface Result
	{
		/// <summary>
		/// Every result type exposes its completion status through this method.
		/// </summary>
		Status getStatus();
	}
	
	/// <summary>
	/// Interface ResultCallback.
	/// </summary>
	public interface ResultCallback<R> where R : Result
	{
		/// <summary>
		/// Invoked once the pending call delivers its result of type R.
		/// </summary>
		void onResult(R arg_Result_1);
	}
}
