/*
 * Sends the value in app and reads back mtYN and appDesc. IntroProcess compares mtYN with "y" to
 * decide whether to show the exit prompt.
 */
using LitJson;
using System.Text;
using System;
public class AMS : BASE
{
    public String app = "Mari";
    public String mtYN = string.Empty;
    public String appDesc = string.Empty;

    public override JsonData makeBody()
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.WriteObjectStart();
        writer.WritePropertyName("app");
        writer.Write(app);
        writer.WriteObjectEnd();
        return JsonMapper.ToObject(sb.ToString());
    }

    public override void parseBody(JsonData body)
    {
        // Both values are read with ToString rather than GetString. They stay empty when Result
        // fails or the key is absent.
        if (Result(body))
        {
            if (body.Keys.Contains("mtYN"))
            {
                mtYN = body["mtYN"].ToString();
            }
            if (body.Keys.Contains("appDesc"))
            {
                appDesc = body["appDesc"].ToString();
            }
        }
    }
}
