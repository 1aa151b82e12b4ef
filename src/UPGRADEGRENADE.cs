/*
 * Builds an upgrade request for the entry at index, with its av_sp stat, as a LitJson object, and
 * then copies the new level and the mineral and gas holdings from the reply into the same fields.
 * The fields are filled first, makeBody's object is sent, and the reply is given to parseBody on
 * this instance.
 */
using System.Text;
using LitJson;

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
        // Only keys that are present in an accepted reply overwrite fields; av_sp stays as it was
        // sent.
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
