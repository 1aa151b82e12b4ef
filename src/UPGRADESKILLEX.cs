/*
 * Two request types share this file, each turned into a LitJson object by makeBody and updated by
 * parseBody on the same instance. UPGRADESKILL sends index, level, skill_type, acq_value, mineral
 * and gas, and reads back level, mineral and gas. UPGRADESKILLEX sends only level and exp and
 * reads back only level. In both, the fields are set before makeBody and read after parseBody.
 */
using System.Text;
using LitJson;

public class UPGRADESKILL : BASE
{
    public int index;           // 업그레이드하고자 하는 스킬의 인덱스
    public int level;           // 레벨(업그레이드할 경우 result에 업그레이드 된 레벨이 넘어와 표시됨)
    public int skill_type;      // 스킬 타입(1 : 공격, 2 : 방어, 3 : 기타)
    public int acq_value;       // 스킬 위력
    public long mineral;        // 광물 소유량(result)
    public long gas;            // 가스 소유량(result)

    public UPGRADESKILL()
    {
    }

#region BASE
    public override JsonData makeBody()
    {
        StringBuilder stringBuilder = new StringBuilder();
        JsonWriter jw = new JsonWriter(stringBuilder);

        jw.WriteObjectStart();
        jw.WritePropertyName("index");
        jw.Write(index);

        jw.WritePropertyName("level");
        jw.Write(level);

        jw.WritePropertyName("skill_type");
        jw.Write(skill_type);

        jw.WritePropertyName("acq_value");
        jw.Write(acq_value);

        jw.WritePropertyName("mineral");
        jw.Write(mineral);

        jw.WritePropertyName("gas");
        jw.Write(gas);

        jw.WriteObjectEnd();

        return JsonMapper.ToObject(stringBuilder.ToString());
    }

    public override void parseBody(JsonData body)
    {
        // skill_type and acq_value are only sent; a rejected reply, or an absent key, leaves its
        // field unchanged.
        if (Result(body))
        {
            if (body.Keys.Contains("level"))
            {
                level = body["level"].GetInt();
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
#endregion
}

/// <summary>
/// Unlike UPGRADESKILL, this request has no index and no currency fields.
/// </summary>
public class UPGRADESKILLEX : BASE
{
    public int level;           // 레벨(업그레이드할 경우 result에 업그레이드 된 레벨이 넘어와 표시됨)
    public int exp;             // 경험치 : 보유량

    public UPGRADESKILLEX()
    {
    }

#region BASE
    public override JsonData makeBody()
    {
        StringBuilder stringBuilder = new StringBuilder();
        JsonWriter jw = new JsonWriter(stringBuilder);

        jw.WriteObjectStart();
        jw.WritePropertyName("level");
        jw.Write(level);     
        jw.WritePropertyName("exp");
        jw.Write(exp);

        jw.WriteObjectEnd();

        // The object has just two keys, level then exp.
        return JsonMapper.ToObject(stringBuilder.ToString());
    }

    public override void parseBody(JsonData body)
    {
        // exp is never read from the reply, so it keeps the value that was sent, even after a
        // successful upgrade.
        if (Result(body))
        {
            if (body.Keys.Contains("level"))
            {
                level = body["level"].GetInt();
            }         
        }
    }
#endregion
}
