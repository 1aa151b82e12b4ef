/*
 * Sends skill_type and the gas amount. After Result returns true it takes back each of the two the
 * reply includes, and keeps the sent value for any key the reply omits.
 */
using LitJson;
using System.Text;
public class DOSKILL : BASE
{
    public int skill_type = 0;
    public long gas = 0;

    /// <summary>
    /// Builds the body as JSON text and reparses it, so the returned JsonData is a new tree built
    /// from that text.
    /// </summary>
    public override JsonData makeBody()
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.WriteObjectStart();
        writer.WritePropertyName("skill_type");
        writer.Write(skill_type);
        writer.WritePropertyName("gas");
        writer.Write(gas);
        writer.WriteObjectEnd();

        return JsonMapper.ToObject(sb.ToString());
    }

    public override void parseBody(JsonData body)
    {
        if (Result(body))
        {
            if (body.Keys.Contains("skill_type"))
            {
                skill_type = body["skill_type"].GetInt();
            }
            if (body.Keys.Contains("gas"))
            {
                gas = body["gas"].GetLong();
            }
        }
    }
}
