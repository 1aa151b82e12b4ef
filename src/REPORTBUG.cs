/*
 * Sends an app name and free-text contents. The reply goes through Result, and nothing from it is
 * stored.
 */
using UnityEngine;
using LitJson;
using System.Text;

public class REPORTBUG : BASE
{
	public string app = string.Empty;
	public string contents = string.Empty;
	
	public REPORTBUG () {}

	public override JsonData makeBody()
	{ 
		StringBuilder sb = new StringBuilder();
		JsonWriter wr = new JsonWriter(sb);

		wr.WriteObjectStart();
		// Both fields default to string.Empty, so unset values are sent as empty strings.
		wr.WritePropertyName("app"); wr.Write(app);
		wr.WritePropertyName("contents"); wr.Write(contents);
		wr.WriteObjectEnd();
		
		return JsonMapper.ToObject(sb.ToString());
	}

	public override void parseBody(JsonData body)
	{
		if(Result(body))
		{
		}
	}
}
