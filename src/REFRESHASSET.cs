/*
 * Sends the client's current mineral, gas and magazine totals, plus touch, touch_reload and damage
 * counters. When Result accepts the reply, it overwrites the three resource totals and the unread
 * mail count. toString dumps every counter as text.
 */
using UnityEngine;
using System;
using LitJson;
using System.Text;

public class REFRESHASSET : BASE
{
	public long mineral = 0;
	public long gas = 0;
	public long magazine = 0;
	public int unread_mail_count = 0;

	public long touch = 0;
	public long touch_reload = 0;
	public long damage = 0;
	public long mineral_earn = 0;
	public long gas_earn = 0;
	public long magazine_earn = 0;

	public long mineral_spend = 0;
	public long gas_spend = 0;
	public long magazine_spend = 0;

	public REFRESHASSET () {}

	/// <summary>
	/// The earn and spend fields are not part of the request body. Only the six values written
	/// below are sent.
	/// </summary>
	public override JsonData makeBody()
	{
		StringBuilder sb = new StringBuilder();
		JsonWriter wr = new JsonWriter(sb);

		wr.WriteObjectStart();
		wr.WritePropertyName("mineral"); wr.Write(mineral);
		wr.WritePropertyName("gas"); wr.Write(gas);
		wr.WritePropertyName("magazine"); wr.Write(magazine);
		wr.WritePropertyName("touch"); wr.Write(touch);
		wr.WritePropertyName("touch_reload"); wr.Write(touch_reload);
		wr.WritePropertyName("damage"); wr.Write(damage);
		wr.WriteObjectEnd();
		
		return JsonMapper.ToObject(sb.ToString());
	}

	public override void parseBody(JsonData body)
	{
		// Any reply field that is absent keeps its current value. So a reply with only "umc"
		// changes unread_mail_count and leaves the resources alone.
		if(Result(body))
		{
			// The resource totals arrive as strings and are parsed with Convert.ToInt64. For
			// example, "1500" becomes 1500, and a non-numeric string makes it throw
			// FormatException.
			if(body.Keys.Contains("mineral")) mineral = Convert.ToInt64(body["mineral"].GetString());
			if(body.Keys.Contains("gas")) gas = Convert.ToInt64(body["gas"].GetString());
			if(body.Keys.Contains("magazine")) magazine = Convert.ToInt64(body["magazine"].GetString());
			// The reply's short key "umc" fills unread_mail_count.
			if(body.Keys.Contains("umc")) unread_mail_count = body["umc"].GetInt();
		}
	}
	
	/// <summary>
	/// Produces space-separated name=value pairs, ending with a trailing space. It omits
	/// unread_mail_count but includes the earn and spend fields.
	/// </summary>
	public string toString()
	{
		StringBuilder res = new StringBuilder();
		res.Append(string.Format("mineral={0} ", mineral));
		res.Append(string.Format("gas={0} ", gas));
		res.Append(string.Format("magazine={0} ", magazine));

		res.Append(string.Format("touch={0} ", touch));
		res.Append(string.Format("touch_reload={0} ", touch_reload));
		res.Append(string.Format("damage={0} ", damage));
		res.Append(string.Format("mineral_earn={0} ", mineral_earn));
		res.Append(string.Format("gas_earn={0} ", gas_earn));
		res.Append(string.Format("magazine_earn={0} ", magazine_earn));
		res.Append(string.Format("mineral_spend={0} ", mineral_spend));
		res.Append(string.Format("gas_spend={0} ", gas_spend));
		res.Append(string.Format("magazine_spend={0} ", magazine_spend));
		return res.ToString();		
	}
}
