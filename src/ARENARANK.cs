/*
 * Requests an arena ranking and parses the reply into the caller's own row and a list of other
 * rows, all in the itemA shape. makeBody sends only prev. Once Result accepts the reply, parseBody
 * fills myRank from the myrank object and appends one itemA for each element of the ranks array.
 * Each field is read only when its key exists, so absent keys leave zero or null.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Text;

public class ARENARANK : BASE
{
    /// <summary>
    /// One ranking row. As a struct it is copied by value, so a changed copy does not affect myRank
    /// or an entry already in the list.
    /// </summary>
    public struct itemA
    {
        public int order;
        public String uid;
        public String uname;
        public int score;
        public int level;
        public int arena_win;
        public int arena_lose;
    }

    public int prev = 0;
    public itemA myRank = new itemA();
    public List<itemA> mRanks = new List<itemA>();

    public override JsonData makeBody()
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.WriteObjectStart();
        writer.WritePropertyName("prev");
        writer.Write(prev);
        writer.WriteObjectEnd();
        return JsonMapper.ToObject(sb.ToString());
    }

    public override void parseBody(JsonData body)
    {
        if (Result(body))
        {
            if (body.Keys.Contains("myrank"))
            {
                // myRank is a field, so assigning its members here changes the stored struct
                // directly, not a copy.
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
                if (keys.Contains("score"))
                {
                    myRank.score = body["myrank"]["score"].GetInt();
                }
                if (keys.Contains("level"))
                {
                    myRank.level = body["myrank"]["level"].GetInt();
                }
                if (keys.Contains("arena_win"))
                {
                    myRank.arena_win = body["myrank"]["arena_win"].GetInt();
                }
                if (keys.Contains("arena_lose"))
                {
                    myRank.arena_lose = body["myrank"]["arena_lose"].GetInt();
                }
            }

            if (body.Keys.Contains("ranks"))
            {
                // Walks the ranks array by index. An empty array adds nothing, and a reply without
                // the ranks key leaves mRanks as it was.
                for (int index = 0; index < body["ranks"].Count; index++)
                {
                    // A fresh itemA is made for each element, so a key missing from one row reads
                    // as zero or null instead of carrying over from the previous row.
                    itemA item = new itemA();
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
                    if (keys.Contains("score"))
                    {
                        item.score = body["ranks"][index]["score"].GetInt();
                    }
                    if (keys.Contains("level"))
                    {
                        item.level = body["ranks"][index]["level"].GetInt();
                    }
                    if (keys.Contains("arena_win"))
                    {
                        item.arena_win = body["ranks"][index]["arena_win"].GetInt();
                    }
                    if (keys.Contains("arena_lose"))
                    {
                        item.arena_lose = body["ranks"][index]["arena_lose"].GetInt();
                    }
                    // Add stores a copy of the filled struct. mRanks is not cleared first, so
                    // parsing a second reply on the same object appends after the earlier rows.
                    mRanks.Add(item);
                }
            }
        }
    }
}
