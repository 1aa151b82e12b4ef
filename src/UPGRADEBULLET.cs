/*
 * Builds an upgrade request for the entry at index as a LitJson object and, after a reply, copies
 * the new level and the mineral and gas holdings back into the same fields. One instance carries
 * state across both steps: set the fields, send what makeBody returns, then pass the reply to
 * parseBody.
 */
using System.Text;
using LitJson;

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
        // A reply that Result rejects, or one missing a key, leaves that field as the request sent
        // it; av_sp is only sent, never read back.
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
