/*
 * Submits an arena result with its arenaid, own point, opponent uid and opponent point. When
 * Result accepts the reply, it reads gas and mypoint from the top level and arenaid and score from
 * a nested "myinfo" object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.Text;

public class RESARENA : BASE
{
	public string arenaid = string.Empty;
	public int myscore = 0;
	public int gas = 0;
	public int mypoint = 0;
	public string otheruid = string.Empty;
	public int otherpoint = 0;

	public RESARENA () {}
	
	/// <summary>
	/// myscore and gas are never sent. They are only filled from the reply.
	/// </summary>
	public override JsonData makeBody()
	{ 
		StringBuilder sb = new StringBuilder();
		JsonWriter wr = new JsonWriter(sb);
		
		wr.WriteObjectStart();
		wr.WritePropertyName("arenaid"); wr.Write(arenaid);
		wr.WritePropertyName("mypoint"); wr.Write(mypoint);
		wr.WritePropertyName("otheruid"); wr.Write(otheruid);
		wr.WritePropertyName("otherpoint"); wr.Write(otherpoint);
		wr.WriteObjectEnd();
		
		return JsonMapper.ToObject(sb.ToString());
	}
	
	public override void parseBody(JsonData body)
	{
		if(Result(body))
		{
			if(body.Keys.Contains("gas"))
			{
				gas = body["gas"].GetInt();
			}
			// A returned mypoint replaces the value that was just sent.
			if(body.Keys.Contains("mypoint"))
			{
				mypoint = body["mypoint"].GetInt();
			}
			if(body.Keys.Contains("myinfo"))
			{
				// The nested keys are checked before indexing, so a partial "myinfo" is accepted.
				// For example, {"myinfo":{"score":5}} sets myscore to 5 and leaves arenaid
				// unchanged.
				ICollection<string> keys = body["myinfo"].Keys;
				if(keys.Contains("arenaid"))
				{
					arenaid = body["myinfo"]["arenaid"].GetString();
				}
				if(keys.Contains("score"))
				{
					myscore = body["myinfo"]["score"].GetInt();
				}
			}
		}

	}
}
