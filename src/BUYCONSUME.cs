/*
 * Sends a purchase of the consumable named by consume_type, together with the current mineral, gas
 * and magazine amounts. After Result accepts the reply, it overwrites those four fields from
 * whichever keys the reply contains.
 */
using LitJson;
using System;
using System.Text;

public class BUYCONSUME : BASE
{
    public int consume_type = 0;
    public long gas = 0;
    public long mineral = 0;
    public long magazine = 0;

    /// <summary>
    /// Writes the four fields as one JSON object and reparses it into JsonData. For example,
    /// consume_type 2 with mineral 100, gas 5 and magazine 3 gives
    /// {"consume_type":2,"mineral":100,"gas":5,"magazine":3}.
    /// </summary>
    public override JsonData makeBody()
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.WriteObjectStart();
        writer.WritePropertyName("consume_type");
        writer.Write(consume_type);
        writer.WritePropertyName("mineral");
        writer.Write(mineral);
        writer.WritePropertyName("gas");
        writer.Write(gas);
        writer.WritePropertyName("magazine");
        writer.Write(magazine);
        writer.WriteObjectEnd();
        return JsonMapper.ToObject(sb.ToString());
    }

    public override void parseBody(JsonData body)
    {
        if (Result(body))
        {
            if (body.Keys.Contains("consume_type"))
            {
                consume_type = body["consume_type"].GetInt();
            }
            if (body.Keys.Contains("mineral"))
            {
                mineral = body["mineral"].GetLong();
            }
            if (body.Keys.Contains("gas"))
            {
                gas = body["gas"].GetLong();
            }
            if (body.Keys.Contains("magazine"))
            {
                magazine = body["magazine"].GetLong();
            }
        }
    }
}
