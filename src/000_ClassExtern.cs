using System;
using System.Text;
using LitJson;

/// <summary>
/// Request and reply for a bullet upgrade. The same object is sent and then filled from the reply,
/// so level, mineral and gas hold the server's values only after a reply that passes Result.
/// </summary>
public class UPGRADEBULLET : BASE
{
    public int index;           // 업그레이드하고자 하는 총알의 인덱스
    public int level;           // 레벨(업그레이드할 경우 result에 업그레이드 된 레벨이 넘어와 표시됨)
    public float av_sp;         // 날라가는 속도
    public long mineral;        // 광물 소유량(result)
    public long gas;            // 가스 소유량(result)

    public UPGRADEBULLET()
    {
    }

#region BASE
    /// <summary>
    /// Builds the body as text and reparses it, so the key names written here are the exact keys
    /// the server sees.
    /// </summary>
    public override JsonData makeBody()
    {
        StringBuilder stringBuilder = new StringBuilder();
        JsonWriter jw = new JsonWriter(stringBuilder);

        jw.WriteObjectStart();
        jw.WritePropertyName("index");
        jw.Write(index);

        jw.WritePropertyName("level");
        jw.Write(level);

        jw.WritePropertyName("av_sp");
        jw.Write(av_sp);

        jw.WritePropertyName("mineral");
        jw.Write(mineral);

        jw.WritePropertyName("gas");
        jw.Write(gas);

        jw.WriteObjectEnd();

        return JsonMapper.ToObject(stringBuilder.ToString());
    }

    public override void parseBody(JsonData body)
    {
        // On a failed result nothing is overwritten, so level, mineral and gas keep the values
        // that were sent.
        if (Result(body))
        {
            // Each key is read only if present, so a reply that leaves one out keeps the request's
            // value for that field.
            if (body.Keys.Contains("level"))
            {
                level = (int)body["level"].GetInt();
            }

            if (body.Keys.Contains("mineral"))
            {
                mineral = Convert.ToInt64(body["mineral"].GetLong());
            }

            if (body.Keys.Contains("gas"))
            {
                gas = Convert.ToInt64(body["gas"].GetLong());
            }
        }
    }
#endregion
}

/// <summary>
/// Request and reply for a cannonball upgrade; the layout and reply handling match the bullet
/// upgrade.
/// </summary>
public class UPGRADECANNONBALL : BASE
{
    public int index;           // 업그레이드하고자 하는 포탄의 인덱스
    public int level;           // 레벨(업그레이드할 경우 result에 업그레이드 된 레벨이 넘어와 표시됨)
    public float av_sp;         // 날라가는 속도
    public long mineral;        // 광물 소유량(result)
    public long gas;            // 가스 소유량(result)

    public UPGRADECANNONBALL()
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

        jw.WritePropertyName("av_sp");
        jw.Write(av_sp);

        jw.WritePropertyName("mineral");
        jw.Write(mineral);

        jw.WritePropertyName("gas");
        jw.Write(gas);

        jw.WriteObjectEnd();

        return JsonMapper.ToObject(stringBuilder.ToString());
    }

    public override void parseBody(JsonData body)
    {
        // A failed result leaves every field as sent.
        if (Result(body))
        {
            if (body.Keys.Contains("level"))
            {
                level = (int)body["level"].GetInt();
            }

            if (body.Keys.Contains("mineral"))
            {
                mineral = Convert.ToInt64(body["mineral"].GetLong());
            }

            if (body.Keys.Contains("gas"))
            {
                gas = Convert.ToInt64(body["gas"].GetLong());
            }
        }
    }
#endregion
}

/// <summary>
/// Request and reply for a drone upgrade. It carries two stats, ap_am and ap_ag, in place of the
/// single speed value.
/// </summary>
public class UPGRADEDRONE : BASE
{
    public int index;           // 업그레이드하고자 하는 드론의 인덱스
    public int level;           // 레벨(업그레이드할 경우 result에 업그레이드 된 레벨이 넘어와 표시됨)
    public float ap_am;         // 소지할 수 있는 탄 양
    public float ap_ag;         // 장전 시간
    public long mineral;        // 광물 소유량(result)
    public long gas;            // 가스 소유량(result)

    public UPGRADEDRONE()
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

        jw.WritePropertyName("ap_am");
        jw.Write(ap_am);

        jw.WritePropertyName("ap_ag");
        jw.Write(ap_ag);

        jw.WritePropertyName("mineral");
        jw.Write(mineral);

        jw.WritePropertyName("gas");
        jw.Write(gas);

        jw.WriteObjectEnd();

        return JsonMapper.ToObject(stringBuilder.ToString());
    }

    public override void parseBody(JsonData body)
    {
        // Only level, mineral and gas come back from the reply; ap_am and ap_ag keep the values
        // that were sent.
        if (Result(body))
        {
            if (body.Keys.Contains("level"))
            {
                level = (int)body["level"].GetInt();
            }

            if (body.Keys.Contains("mineral"))
            {
                mineral = Convert.ToInt64(body["mineral"].GetLong());
            }

            if (body.Keys.Contains("gas"))
            {
                gas = Convert.ToInt64(body["gas"].GetLong());
            }
        }
    }
#endregion
}

/// <summary>
/// Request and reply for a flag1 upgrade, carrying the ap_cr value.
/// </summary>
public class UPGRADEFLAG1 : BASE
{
    public int index;           // 업그레이드하고자 하는 깃발1의 인덱스
    public int level;           // 레벨(업그레이드할 경우 result에 업그레이드 된 레벨이 넘어와 표시됨)
    public float ap_cr;         // 크리티컬 확률
    public long mineral;        // 광물 소유량(result)
    public long gas;            // 가스 소유량(result)

    public UPGRADEFLAG1()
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

        jw.WritePropertyName("ap_cr");
        jw.Write(ap_cr);

        jw.WritePropertyName("mineral");
        jw.Write(mineral);

        jw.WritePropertyName("gas");
        jw.Write(gas);

        jw.WriteObjectEnd();

        return JsonMapper.ToObject(stringBuilder.ToString());
    }

    public override void parseBody(JsonData body)
    {
        // Only level and the two balances are updated, and only after Result passes.
        if (Result(body))
        {
            if (body.Keys.Contains("level"))
            {
                level = (int)body["level"].GetInt();
            }

            if (body.Keys.Contains("mineral"))
            {
                mineral = Convert.ToInt64(body["mineral"].GetLong());
            }

            if (body.Keys.Contains("gas"))
            {
                gas = Convert.ToInt64(body["gas"].GetLong());
            }
        }
    }
#endregion
}

/// <summary>
/// Request and reply for a flag2 upgrade, carrying the ap_dp value.
/// </summary>
public class UPGRADEFLAG2 : BASE
{
    public int index;           // 업그레이드하고자 하는 깃발2의 인덱스
    public int level;           // 레벨(업그레이드할 경우 result에 업그레이드 된 레벨이 넘어와 표시됨)
    public float ap_dp;         // 데미지
    public long mineral;        // 광물 소유량(result)
    public long gas;            // 가스 소유량(result)

    public UPGRADEFLAG2()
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

        jw.WritePropertyName("ap_dp");
        jw.Write(ap_dp);

        jw.WritePropertyName("mineral");
        jw.Write(mineral);

        jw.WritePropertyName("gas");
        jw.Write(gas);

        jw.WriteObjectEnd();

        return JsonMapper.ToObject(stringBuilder.ToString());
    }

    public override void parseBody(JsonData body)
    {
        // Only level and the two balances are updated, and only after Result passes.
        if (Result(body))
        {
            if (body.Keys.Contains("level"))
            {
                level = (int)body["level"].GetInt();
            }

            if (body.Keys.Contains("mineral"))
            {
                mineral = Convert.ToInt64(body["mineral"].GetLong());
            }

            if (body.Keys.Contains("gas"))
            {
                gas = Convert.ToInt64(body["gas"].GetLong());
            }
        }
    }
#endregion
}

/// <summary>
/// Request and reply for a grenade upgrade; av_sp is sent under the same key the bullet and tank
/// messages use.
/// </summary>
public class UPGRADEGRENADE : BASE
{
    public int index;           // 업그레이드하고자 하는 수류탄의 인덱스
    public int level;           // 레벨(업그레이드할 경우 result에 업그레이드 된 레벨이 넘어와 표시됨)
    public float av_sp;         // 폭발 속도
    public long mineral;        // 광물 소유량(result)
    public long gas;            // 가스 소유량(result)

    public UPGRADEGRENADE()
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

        jw.WritePropertyName("av_sp");
        jw.Write(av_sp);

        jw.WritePropertyName("mineral");
        jw.Write(mineral);

        jw.WritePropertyName("gas");
        jw.Write(gas);

        jw.WriteObjectEnd();

        return JsonMapper.ToObject(stringBuilder.ToString());
    }

    public override void parseBody(JsonData body)
    {
        // Only level and the two balances are updated, and only after Result passes.
        if (Result(body))
        {
            if (body.Keys.Contains("level"))
            {
                level = (int)body["level"].GetInt();
            }

            if (body.Keys.Contains("mineral"))
            {
                mineral = Convert.ToInt64(body["mineral"].GetLong());
            }

            if (body.Keys.Contains("gas"))
            {
                gas = Convert.ToInt64(body["gas"].GetLong());
            }
        }
    }
#endregion
}

/// <summary>
/// Request and reply for a marine upgrade. It sends four stats, all as floats.
/// </summary>
public class UPGRADEMARINE : BASE
{
    public int index;           // 업그레이드하고자 하는 마린의 인덱스
    public int level;           // 레벨(업그레이드할 경우 result에 업그레이드 된 레벨이 넘어와 표시됨)
    public float av_hp;         // 체력
    public float av_dp;         // 공격력
    public float av_sp;         // 발사속도
    public float av_cd;         // 쿨타임(1발 재는데 걸리는 시간)
    public long mineral;        // 광물 소유량(result)
    public long gas;            // 가스 소유량(result)

    public UPGRADEMARINE()
    {
    }

#region BASE
    public override JsonData makeBody()
    {
        StringBuilder stringBuilder = new StringBuilder();
        JsonWriter jw = new JsonWriter(stringBuilder);

        // Keys are written in a fixed order: index, level, the four stats, then the balances.
        jw.WriteObjectStart();
        jw.WritePropertyName("index");
        jw.Write(index);

        jw.WritePropertyName("level");
        jw.Write(level);

        jw.WritePropertyName("av_hp");
        jw.Write(av_hp);

        jw.WritePropertyName("av_dp");
        jw.Write(av_dp);

        jw.WritePropertyName("av_sp");
        jw.Write(av_sp);

        jw.WritePropertyName("av_cd");
        jw.Write(av_cd);

        jw.WritePropertyName("mineral");
        jw.Write(mineral);

        jw.WritePropertyName("gas");
        jw.Write(gas);

        jw.WriteObjectEnd();

        return JsonMapper.ToObject(stringBuilder.ToString());
    }

    public override void parseBody(JsonData body)
    {
        // None of the four stats are read back; only level, mineral and gas change.
        if (Result(body))
        {
            if (body.Keys.Contains("level"))
            {
                level = (int)body["level"].GetInt();
            }

            if (body.Keys.Contains("mineral"))
            {
                mineral = Convert.ToInt64(body["mineral"].GetLong());
            }

            if (body.Keys.Contains("gas"))
            {
                gas = Convert.ToInt64(body["gas"].GetLong());
            }
        }
    }
#endregion
}

/// <summary>
/// Request and reply for a marine2 upgrade with a single av_sp value.
/// </summary>
public class UPGRADEMARINE2 : BASE
{
    public int index;           // 업그레이드하고자 하는 마린2의 인덱스
    public int level;           // 레벨(업그레이드할 경우 result에 업그레이드 된 레벨이 넘어와 표시됨)
    public float av_sp;         // 쿨타임(1발 재는데 걸리는 시간)
    public long mineral;        // 광물 소유량(result)
    public long gas;            // 가스 소유량(result)

    public UPGRADEMARINE2()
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

        jw.WritePropertyName("av_sp");
        jw.Write(av_sp);

        jw.WritePropertyName("mineral");
        jw.Write(mineral);

        jw.WritePropertyName("gas");
        jw.Write(gas);

        jw.WriteObjectEnd();

        return JsonMapper.ToObject(stringBuilder.ToString());
    }

    public override void parseBody(JsonData body)
    {
        // Only level and the two balances are updated, and only after Result passes.
        if (Result(body))
        {
            if (body.Keys.Contains("level"))
            {
                level = (int)body["level"].GetInt();
            }

            if (body.Keys.Contains("mineral"))
            {
                mineral = Convert.ToInt64(body["mineral"].GetLong());
            }

            if (body.Keys.Contains("gas"))
            {
                gas = Convert.ToInt64(body["gas"].GetLong());
            }
        }
    }
#endregion
}

/// <summary>
/// Request and reply for a skill upgrade. skill_type and acq_value are sent as ints, unlike the
/// float stats of the unit messages.
/// </summary>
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
        // skill_type and acq_value are not read back, only level and the balances.
        if (Result(body))
        {
            if (body.Keys.Contains("level"))
            {
                level = (int)body["level"].GetInt();
            }

            if (body.Keys.Contains("mineral"))
            {
                mineral = Convert.ToInt64(body["mineral"].GetLong());
            }

            if (body.Keys.Contains("gas"))
            {
                gas = Convert.ToInt64(body["gas"].GetLong());
            }
        }
    }
#endregion
}

/// <summary>
/// Request and reply for the skill experience upgrade. It carries no index or balances.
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

        return JsonMapper.ToObject(stringBuilder.ToString());
    }

    public override void parseBody(JsonData body)
    {
        // Only level is taken from the reply; exp keeps the value that was sent.
        if (Result(body))
        {
            if (body.Keys.Contains("level"))
            {
                level = (int)body["level"].GetInt();
            }         
        }
    }
#endregion
}

/// <summary>
/// Request and reply for a tank upgrade with a single av_sp value.
/// </summary>
public class UPGRADETANK : BASE
{
    public int index;           // 업그레이드하고자 하는 탱크의 인덱스
    public int level;           // 레벨(업그레이드할 경우 result에 업그레이드 된 레벨이 넘어와 표시됨)
    public float av_sp;         // 발사 속도
    public long mineral;        // 광물 소유량(result)
    public long gas;            // 가스 소유량(result)

    public UPGRADETANK()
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

        jw.WritePropertyName("av_sp");
        jw.Write(av_sp);

        jw.WritePropertyName("mineral");
        jw.Write(mineral);

        jw.WritePropertyName("gas");
        jw.Write(gas);

        jw.WriteObjectEnd();

        return JsonMapper.ToObject(stringBuilder.ToString());
    }

    public override void parseBody(JsonData body)
    {
        // Only level and the two balances are updated, and only after Result passes.
        if (Result(body))
        {
            if (body.Keys.Contains("level"))
            {
                level = (int)body["level"].GetInt();
            }

            if (body.Keys.Contains("mineral"))
            {
                mineral = Convert.ToInt64(body["mineral"].GetLong());
            }

            if (body.Keys.Contains("gas"))
            {
                gas = Convert.ToInt64(body["gas"].GetLong());
            }
        }
    }
#endregion
}

/// <summary>
/// Request and reply for the target hp upgrade; acq_value is a float here, not an int as in the
/// skill message.
/// </summary>
public class UPGRADETARGETHP : BASE
{
    public int index;           // 업그레이드하고자 하는 타겟_체력의 인덱스
    public int level;           // 레벨(업그레이드할 경우 result에 업그레이드 된 레벨이 넘어와 표시됨)
    public float acq_value;     // 체력 : 몬스터 체력 N배
    public long mineral;        // 광물 소유량(result)
    public long gas;            // 가스 소유량(result)

    public UPGRADETARGETHP()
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
        // Only level and the two balances are updated, and only after Result passes.
        if (Result(body))
        {
            if (body.Keys.Contains("level"))
            {
                level = (int)body["level"].GetInt();
            }

            if (body.Keys.Contains("mineral"))
            {
                mineral = Convert.ToInt64(body["mineral"].GetLong());
            }

            if (body.Keys.Contains("gas"))
            {
                gas = Convert.ToInt64(body["gas"].GetLong());
            }
        }
    }
#endregion
}

/// <summary>
/// Request and reply for the target mineral upgrade, carrying acq_value as a float.
/// </summary>
public class UPGRADETARGETMINERAL : BASE
{
    public int index;           // 업그레이드하고자 하는 타겟의 인덱스
    public int level;           // 레벨(업그레이드할 경우 result에 업그레이드 된 레벨이 넘어와 표시됨)
    public float acq_value;     // 몬스터 처치시 보상 획득 광물 양 : +N배 
    public long mineral;        // 광물 소유량(result)
    public long gas;            // 가스 소유량(result)

    public UPGRADETARGETMINERAL()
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
        // Only level and the two balances are updated, and only after Result passes.
        if (Result(body))
        {
            if (body.Keys.Contains("level"))
            {
                level = (int)body["level"].GetInt();
            }

            if (body.Keys.Contains("mineral"))
            {
                mineral = Convert.ToInt64(body["mineral"].GetLong());
            }

            if (body.Keys.Contains("gas"))
            {
                gas = Convert.ToInt64(body["gas"].GetLong());
            }
        }
    }
#endregion
}

/// <summary>
/// App version check. The request sends only appid, under the key "app".
/// </summary>
public class VERCHK : BASE
{
    public string appid = "Mari";
    /// <summary>
    /// These default to empty strings, so they stay empty if the reply fails or leaves a key out.
    /// </summary>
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
        // Values are taken with ToString, so whatever JSON type the server sends ends up as text.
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
