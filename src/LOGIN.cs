/*
 * Sends the device id, language and push token for login. When Result accepts the reply, it stores
 * the at value in GlobalVariables.gAT.
 */
using LitJson;
using System;
using System.Text;
public class LOGIN : BASE
{
    public String did = string.Empty;
    /// <summary>
    /// Read from GlobalVariables.gLanguage when the object is created, so a later language change
    /// does not reach an existing request.
    /// </summary>
    public String lang = GlobalVariables.gLanguage;
    public String pt = string.Empty;
    public String code = string.Empty;

    public override JsonData makeBody()
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.WriteObjectStart();
        writer.WritePropertyName("did");
        writer.Write(did);
        writer.WritePropertyName("lang");
        writer.Write(lang);
        writer.WritePropertyName("pt");
        writer.Write(pt);
        writer.WriteObjectEnd();
        return JsonMapper.ToObject(sb.ToString());
    }

    public override void parseBody(JsonData body)
    {
        if (Result(body))
        {
            if (body.Keys.Contains("at"))
            {
                GlobalVariables.gAT = body["at"].ToString();
            }
        }
    }
}
