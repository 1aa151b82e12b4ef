/*
 * Sends an empty request. When Result accepts the reply, it stores the reply's "at" value in the
 * shared GlobalVariables.gAT.
 */
using UnityEngine;
using LitJson;
using System.Text;

public class RENEW : BASE
{
	public RENEW () {}

	public override JsonData makeBody()
	{ 
		StringBuilder sb = new StringBuilder();
		JsonWriter wr = new JsonWriter(sb);

		wr.WriteObjectStart();
		wr.WriteObjectEnd();
		
		return JsonMapper.ToObject(sb.ToString());
	}

	public override void parseBody(JsonData body)
	{
		if(Result(body))
		{
			if(body.Keys.Contains("at"))
			{
				// The value is taken with ToString rather than GetString.
				GlobalVariables.gAT = body["at"].ToString();
			}
		}
	}
	
}
