/*
 * Sends a reward type and count. When Result accepts the reply, it reads those same two fields
 * back, replacing the values that were sent whenever the reply contains them.
 */
using UnityEngine;
using LitJson;
using System.Text;

public class REWARDATTEND : BASE
{
	public int type = 0;
	public int count = 0;

	public REWARDATTEND () {}

	public override JsonData makeBody()
	{ 
		StringBuilder sb = new StringBuilder();
		JsonWriter wr = new JsonWriter(sb);

		wr.WriteObjectStart();
		wr.WritePropertyName("type"); wr.Write(type);
		wr.WritePropertyName("count"); wr.Write(count);
		wr.WriteObjectEnd();
		
		return JsonMapper.ToObject(sb.ToString());
	}

	public override void parseBody(JsonData body)
	{
		// If Result rejects the reply, type and count keep the values that were sent.
		if(Result(body))
		{
			if(body.Keys.Contains("type"))
			{
				type = body["type"].GetInt();
			}
			if(body.Keys.Contains("count"))
			{
				count = body["count"].GetInt();
			}
		}
	}
}
