/*
 * Requests the mail list with an empty body. The mails array of an accepted reply becomes mail
 * structs appended to mMails, each with an id, a type, a reward item and count, and a registration
 * date as text.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Text;

public class MAILLIST : BASE
{
    public struct mail
    {
        public String _id;
        public int type;
        public string reward_item;
        public int reward_count;
        public string regdate;
    }

    public List<mail> mMails = new List<mail>();

    public override JsonData makeBody()
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.WriteObjectStart();
        // The request carries no fields: the written text is just {}.
        writer.WriteObjectEnd();
        return JsonMapper.ToObject(sb.ToString());
    }

    public override void parseBody(JsonData body)
    {
        if (Result(body))
        {
            if (body.Keys.Contains("mails"))
            {
                // One struct per array element. Because each pass makes a fresh struct, a key
                // missing from one mail reads as null or zero rather than the previous mail's
                // value.
                for (int index = 0; index < body["mails"].Count; index++)
                {
                    mail mail = new mail();
                    ICollection<string> keys = body["mails"][index].Keys;
                    if (keys.Contains(("_id")))
                    {
                        mail._id = body["mails"][index]["_id"].GetString();
                    }
                    if (keys.Contains("type"))
                    {
                        mail.type = body["mails"][index]["type"].GetInt();
                    }
                    if (keys.Contains("reward_item"))
                    {
                        mail.reward_item = body["mails"][index]["reward_item"].GetString();
                    }
                    if (keys.Contains("reward_count"))
                    {
                        mail.reward_count = body["mails"][index]["reward_count"].GetInt();
                    }
                    if (keys.Contains("regdate"))
                    {
                        mail.regdate = body["mails"][index]["regdate"].GetString();
                    }
                    // mMails is not cleared here, so reusing the object for a second reply appends
                    // to the first list.
                    mMails.Add(mail);
                }
            }
        }
    }
}
