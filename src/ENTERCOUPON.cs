/*
 * Submits a coupon code and reads back the code, a reason number, and the reward item and count.
 * Only ccode is sent, and the reply fields are copied only when Result returns true.
 */
using LitJson;
using System.Text;
using System;
public class ENTERCOUPON : BASE
{
    public int reason = 0;
    public int reward_count = 0;
    public string ccode = string.Empty;
    public string reward_item = string.Empty;

    public override JsonData makeBody()
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.WriteObjectStart();
        writer.WritePropertyName("ccode");
        // Upper-cases the code before sending, so "ab12" goes out as "AB12". The ccode field
        // itself keeps the typed case until a reply overwrites it.
        writer.Write(ccode.ToUpper());
        writer.WriteObjectEnd();
        return JsonMapper.ToObject(sb.ToString());
    }

    public override void parseBody(JsonData body)
    {
        if (Result(body))
        {
            if (body.Keys.Contains("ccode"))
            {
                ccode = body["ccode"].GetString();
            }
            if (body.Keys.Contains("reason"))
            {
                reason = body["reason"].GetInt();
            }
            if (body.Keys.Contains("reward_item"))
            {
                reward_item = body["reward_item"].GetString();
            }
            if (body.Keys.Contains("reward_count"))
            {
                reward_count = body["reward_count"].GetInt();
            }
        }
    }
}
