/*
 * Sends a purchase described by custom_type and no_custom, along with mineral and gas. It then
 * refreshes the same four fields from the reply once Result returns true.
 */
using LitJson;
using System.Text;
using System;
public class BUYCUSTOM : BASE
{
    public int custom_type = 0;
    public int no_custom = 0;
    public long mineral = 0;
    public long gas = 0;

    public override JsonData makeBody()
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.WriteObjectStart();
        writer.WritePropertyName("custom_type");
        writer.Write(custom_type);
        writer.WritePropertyName("no_custom");
        writer.Write(no_custom);
        writer.WritePropertyName("mineral");
        writer.Write(mineral);
        writer.WritePropertyName("gas");
        writer.Write(gas);
        writer.WriteObjectEnd();
        return JsonMapper.ToObject(sb.ToString());
    }

    public override void parseBody(JsonData body)
    {
        // A reply that fails Result, or that lacks a key, leaves the matching field holding the
        // value that was sent. Callers then see the request values rather than zeros.
        if (Result(body))
        {
            if (body.Keys.Contains("custom_type"))
            {
                custom_type = body["custom_type"].GetInt();
            }
            if (body.Keys.Contains("no_custom"))
            {
                no_custom = body["no_custom"].GetInt();
            }
            if (body.Keys.Contains("mineral"))
            {
                mineral = body["mineral"].GetLong();
            }
            if (body.Keys.Contains("gas"))
            {
                gas = body["gas"].GetLong();
            }
        }
    }
}
