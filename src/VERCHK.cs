/*
 * Sends appid under the key app as a LitJson object, and reads the reply's minor, major and murl
 * values into string fields on the same instance. The caller sends what makeBody returns, then
 * passes the reply to parseBody.
 */
using System.Text;
using LitJson;

public class VERCHK : BASE
{
    public string appid = "Mari";
    public string minor = string.Empty;
    public string major = string.Empty;
    public string murl = string.Empty;

    public VERCHK()
    {
    }

#region BASE
    public override JsonData makeBody()
    {
        StringBuilder stringBuilder = new StringBuilder();
        JsonWriter jw = new JsonWriter(stringBuilder);

        jw.WriteObjectStart();
        jw.WritePropertyName("app");
        jw.Write(appid);

        jw.WriteObjectEnd();

        return JsonMapper.ToObject(stringBuilder.ToString());
    }

    public override void parseBody(JsonData body)
    {
        // Each value is taken with ToString; after a rejected reply, or when a key is missing, the
        // field keeps its default.
        if (Result(body))
        {
            if (body.Keys.Contains("minor"))
            {
                minor = body["minor"].ToString();
            }
            if (body.Keys.Contains("major"))
            {
                major = body["major"].ToString();
            }
            if (body.Keys.Contains("murl"))
            {
                murl = body["murl"].ToString();
            }
        }
    }
#endregion
}
