/*
 * Packs an upgrade request for the entry at index, with its four stats av_hp, av_dp, av_sp and
 * av_cd, into a LitJson object, then updates level and the mineral and gas holdings from the
 * reply. One instance serves both the request and the reply, so the fields are set before makeBody
 * is called and read after parseBody.
 */
using System.Text;
using LitJson;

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

        // The text written above is parsed back into a JsonData tree with eight keys, in the order
        // they were written.
        return JsonMapper.ToObject(stringBuilder.ToString());
    }

    public override void parseBody(JsonData body)
    {
        // None of the four stats is read back; a rejected reply, or any absent key, leaves its
        // field as it was sent.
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
