/*
 * Builds an upgrade request for the entry at index with its ap_cr stat as a LitJson object, and
 * updates level, mineral and gas from the reply. The caller fills the fields, sends makeBody's
 * object, then hands the reply to parseBody on the same instance.
 */
using System.Text;
using LitJson;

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
        // Only an accepted reply is read, and only present keys overwrite a field; ap_cr is never
        // updated from the reply.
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
