/*
 * Sends storeherotype and gas in a purchase request. When Result accepts the reply, it copies back
 * whichever of the two the reply carries, and missing keys keep the values that were sent.
 */
using LitJson;
using System.Text;

public class BUYHERO : BASE
{
    public int storeherotype = 0;
    public long gas = 0;

    /// <summary>
    /// Follows the same pattern as the other request classes: JsonWriter text is reparsed into a
    /// JsonData tree.
    /// </summary>
    public override JsonData makeBody()
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.WriteObjectStart();
        writer.WritePropertyName("storeherotype");
        writer.Write(storeherotype);
        writer.WritePropertyName("gas");
        writer.Write(gas);
        writer.WriteObjectEnd();
        return JsonMapper.ToObject(sb.ToString());
    }

    public override void parseBody(JsonData body)
    {
        if (Result(body))
        {
            if (body.Keys.Contains("storeherotype"))
            {
                storeherotype = body["storeherotype"].GetInt();
            }
            if (body.Keys.Contains("gas"))
            {
                gas = body["gas"].GetLong();
            }
        }
    }
}
