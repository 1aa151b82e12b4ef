/*
 * Reports a store purchase. makeBody sends app, productId and receipt with the current gas,
 * mineral, marine2, tank, drone, flag1 and flag2 values. When Result accepts the reply, parseBody
 * overwrites those seven counters from whichever keys are present. app, productId and receipt are
 * sent but not read back.
 */
using LitJson;
using System.Text;
using System;
public class IAP : BASE
{
    public String app = string.Empty;
    public String productId = string.Empty;
    public String receipt = string.Empty;
    public long gas = 0;
    public long mineral = 0;
    public int marine2 = 0;
    public int tank = 0;
    public int drone = 0;
    public int flag1 = 0;
    public int flag2 = 0;
    public int gem = 0;

    /// <summary>
    /// Writes all ten sent values into one JSON object in a fixed order, then reparses the text
    /// with JsonMapper.ToObject so the caller gets a JsonData tree.
    /// </summary>
    public override JsonData makeBody()
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.WriteObjectStart();
        writer.WritePropertyName("app");
        writer.Write(app);
        writer.WritePropertyName("productId");
        writer.Write(productId);
        writer.WritePropertyName("receipt");
        writer.Write(receipt);
        writer.WritePropertyName("gas");
        writer.Write(gas);
        writer.WritePropertyName("mineral");
        writer.Write(mineral);
        writer.WritePropertyName("marine2");
        writer.Write(marine2);
        writer.WritePropertyName("tank");
        writer.Write(tank);
        writer.WritePropertyName("drone");
        writer.Write(drone);
        writer.WritePropertyName("flag1");
        writer.Write(flag1);
        writer.WritePropertyName("flag2");
        writer.Write(flag2);
        writer.WriteObjectEnd();

        return JsonMapper.ToObject(sb.ToString());
    }

    public override void parseBody(JsonData body)
    {
        // A failed Result leaves every counter as it was sent. Otherwise each counter changes only
        // when its key is present; gas and mineral are read as long values and the rest as int.
        if (Result(body))
        {
            if (body.Keys.Contains("gas"))
            {
                gas = body["gas"].GetLong();
            }
            if (body.Keys.Contains("mineral"))
            {
                mineral = body["mineral"].GetLong();
            }
            if (body.Keys.Contains("marine2"))
            {
                marine2 = body["marine2"].GetInt();
            }
            if (body.Keys.Contains("tank"))
            {
                tank = body["tank"].GetInt();
            }
            if (body.Keys.Contains("drone"))
            {
                drone = body["drone"].GetInt();
            }
            if (body.Keys.Contains("flag1"))
            {
                flag1 = body["flag1"].GetInt();
            }
            if (body.Keys.Contains("flag2"))
            {
                flag2 = body["flag2"].GetInt();
            }
        }
    }
}
