/*
 * Builds a request that carries only the mail _id. When Result accepts the reply, it reads back
 * the item and count.
 */
using UnityEngine;
using LitJson;
using System.Text;

public class READMAIL : BASE
{
	public int count;
	public string _id = string.Empty;
	public string item = string.Empty;

	public READMAIL () {}

	public override JsonData makeBody()
	{ 
		StringBuilder sb = new StringBuilder();
		JsonWriter wr = new JsonWriter(sb);

		wr.WriteObjectStart();
		wr.WritePropertyName("_id"); wr.Write(_id);
		wr.WriteObjectEnd();
		
		return JsonMapper.ToObject(sb.ToString());
	}

	public override void parseBody(JsonData body)
	{
		// Keys missing from the reply leave item and count at their earlier values.
		if(this.Result(body))
		{
			if(body.Keys.Contains("item"))
			{
				item = body["item"].GetString();
			}
			if(body.Keys.Contains("count"))
			{
				count = body["count"].GetInt();
			}
		}
	}
}
