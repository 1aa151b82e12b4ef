/*
 * Has the same fields and JSON layout as ADVANCEDDRAWING. The current mineral and gas are sent,
 * and an accepted reply brings back mineral, gas and up to three slots, each with a grade string
 * and a number.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Text;

public class NORMALDRAWING : BASE
{
    public long mineral = 0;
    public long gas = 0;
    public int no1 = 0;
    public String grade1 = string.Empty;
    public int no2 = 0;
    public String grade2 = string.Empty;
    public int no3 = 0;
    public String grade3 = string.Empty;

    /// <summary>
    /// Slot fields are never written, so the body holds only mineral and gas, for example
    /// {"mineral":300,"gas":0}.
    /// </summary>
    public override JsonData makeBody()
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.WriteObjectStart();
        writer.WritePropertyName("mineral");
        writer.Write(mineral);
        writer.WritePropertyName("gas");
        writer.Write(gas);
        writer.WriteObjectEnd();

        return JsonMapper.ToObject(sb.ToString());
    }

    public override void parseBody(JsonData body)
    {
        // A reply that fails Result changes nothing. On success, mineral and gas are taken as long
        // values when present.
        if (Result(body))
        {
            if (body.Keys.Contains("mineral"))
            {
                mineral = body["mineral"].GetLong();
            }
            if (body.Keys.Contains("gas"))
            {
                gas = body["gas"].GetLong();
            }
            // Each slot is handled on its own. If slot2 is absent and slot3 present, grade3 and
            // no3 are set while grade2 and no2 keep their earlier values.
            if (body.Keys.Contains("slot1"))
            {
                ICollection<string> keys1 = body["slot1"].Keys;
                if (keys1.Contains("grade"))
                {
                    grade1 = body["slot1"]["grade"].GetString();
                }
                if (keys1.Contains("no"))
                {
                    no1 = body["slot1"]["no"].GetInt();
                }
            }
            if (body.Keys.Contains("slot2"))
            {
                ICollection<string> keys2 = body["slot2"].Keys;
                if (keys2.Contains("grade"))
                {
                    grade2 = body["slot2"]["grade"].GetString();
                }
                if (keys2.Contains("no"))
                {
                    no2 = body["slot2"]["no"].GetInt();
                }
            }
            if (body.Keys.Contains("slot3"))
            {
                ICollection<string> keys3 = body["slot3"].Keys;
                if (keys3.Contains("grade"))
                {
                    grade3 = body["slot3"]["grade"].GetString();
                }
                if (keys3.Contains("no"))
                {
                    no3 = body["slot3"]["no"].GetInt();
                }
            }
        }
    }
}
