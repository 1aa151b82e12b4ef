/*
 * Turns an upgrade request for the entry at index, with its two stats ap_am and ap_ag, into a
 * LitJson object, then copies the reply's level and mineral and gas holdings back onto the same
 * fields. The fields are set before makeBody, and the reply is passed to parseBody on the same
 * instance.
 */
using System.Text;
using LitJson;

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
        // ap_am and ap_ag are only sent. After a rejected reply, or for any key the reply lacks, a
        // field keeps its request value.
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
