/*
 * Requests the power ranking with an empty body. An accepted reply fills myRank from the myrank
 * object and appends to mRanks one item per element of the ranks array. Each row holds order, uid,
 * uname, score, level and power, each read only when its key exists.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Text;

public class POWERRANK : BASE
{
    /// <summary>
    /// A value type. myRank is changed in place through its field, while list rows are filled in a
    /// local copy and then added.
    /// </summary>
    public struct item
    {
        public int order;
        public String uid;
        public String uname;
        public int score;
        public int level;
        public int power;
    }

    public item myRank = new item();
    public List<item> mRanks = new List<item>();

    public override JsonData makeBody()
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.WriteObjectStart();
        writer.WriteObjectEnd();
        return JsonMapper.ToObject(sb.ToString());
    }

    public override void parseBody(JsonData body)
    {
        if (Result(body))
        {
            // With no myrank key, myRank keeps its default of zero numbers and null strings, or
            // the values from an earlier parse.
            if (body.Keys.Contains("myrank"))
            {
                ICollection<string> keys = body["myrank"].Keys;
                if (keys.Contains("order"))
                {
                    myRank.order = body["myrank"]["order"].GetInt();
                }
                if (keys.Contains("uid"))
                {
                    myRank.uid = body["myrank"]["uid"].GetString();
                }
                if (keys.Contains("uname"))
                {
                    myRank.uname = body["myrank"]["uname"].GetString();
                }
                if (keys.Contains("power"))
                {
                    myRank.power = body["myrank"]["power"].GetInt();
                }
                if (keys.Contains("level"))
                {
                    myRank.level = body["myrank"]["level"].GetInt();
                }
                if (keys.Contains("score"))
                {
                    myRank.score = body["myrank"]["score"].GetInt();
                }
            }

            if (body.Keys.Contains("ranks"))
            {
                // Indexes the ranks array from 0 to Count - 1; an empty array adds no rows.
                for (int index = 0; index < body["ranks"].Count; index++)
                {
                    item item = new item();
                    ICollection<string> keys = body["ranks"][index].Keys;
                    if (keys.Contains("order"))
                    {
                        item.order = body["ranks"][index]["order"].GetInt();
                    }
                    if (keys.Contains("uid"))
                    {
                        item.uid = body["ranks"][index]["uid"].GetString();
                    }
                    if (keys.Contains("uname"))
                    {
                        item.uname = body["ranks"][index]["uname"].GetString();
                    }
                    if (keys.Contains("power"))
                    {
                        item.power = body["ranks"][index]["power"].GetInt();
                    }
                    if (keys.Contains("level"))
                    {
                        item.level = body["ranks"][index]["level"].GetInt();
                    }
                    if (keys.Contains("score"))
                    {
                        item.score = body["ranks"][index]["score"].GetInt();
                    }
                    // Rows are appended in array order and the list is not emptied first. Parsing
                    // two replies of n rows on one object leaves 2n rows.
                    mRanks.Add(item);
                }
            }
        }
    }
}
