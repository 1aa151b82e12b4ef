/*
 * Sends the chosen name as uname. When Result accepts the reply, uname is replaced with the
 * reply's uname if present; otherwise the sent name stays.
 */
using LitJson;
using System.Text;
using System;
public class NICKNAME : BASE
{
    public String uname = string.Empty;

    public override JsonData makeBody()
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.WriteObjectStart();
        writer.WritePropertyName("uname");
        writer.Write(uname);
        writer.WriteObjectEnd();
        return JsonMapper.ToObject(sb.ToString());
    }

    public override void parseBody(JsonData body)
    {
        if (Result(body))
        {
            if (body.Keys.Contains("uname"))
            {
                uname = body["uname"].GetString();
            }
        }
    }
}
