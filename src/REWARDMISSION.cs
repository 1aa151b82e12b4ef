/*
 * Sends a mission identified by a string type and a number no, together with mineral, gas and
 * magazine amounts. When Result accepts the reply, it reads all five fields back.
 */
using UnityEngine;
using LitJson;
using System.Text;

public class REWARDMISSION : BASE
{
	public string type = string.Empty;
	public int no = 0;
	public long mineral = 0;
	public long gas = 0;
	public long magazine = 0;

	public REWARDMISSION () {}

	/// <summary>
	/// All five fields are always written, so unset ones go out as an empty type and zeros.
	/// </summary>
	public override JsonData makeBody()
	{ 
		StringBuilder sb = new StringBuilder();
		JsonWriter wr = new JsonWriter(sb);

		wr.WriteObjectStart();
		wr.WritePropertyName("type"); wr.Write(type);
		wr.WritePropertyName("no"); wr.Write(no);
		wr.WritePropertyName("mineral"); wr.Write(mineral);
		wr.WritePropertyName("gas"); wr.Write(gas);
		wr.WritePropertyName("magazine"); wr.Write(magazine);
		wr.WriteObjectEnd();
		
		return JsonMapper.ToObject(sb.ToString());
	}

	public override void parseBody(JsonData body)
	{
		// Each field is overwritten only if its key is present. For example, a reply holding just
		// "no":3 sets no to 3 and keeps the type and resource values that were sent.
		if(Result(body))
		{
			if(body.Keys.Contains("type"))
			{
				type = body["type"].GetString();
			}
			if(body.Keys.Contains("no"))
			{
				no = body["no"].GetInt();
			}
			// Unlike REFRESHASSET, these resources arrive as JSON numbers.
			if(body.Keys.Contains("mineral")) mineral = body["mineral"].GetLong();
			if(body.Keys.Contains("gas")) gas = body["gas"].GetLong();
			if(body.Keys.Contains("magazine")) magazine = body["magazine"].GetLong();
		}
	}
}
