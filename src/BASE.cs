using System;
using LitJson;

/// <summary>
/// Base class of every command class. HttpProcess fills the envelope fields and posts toJson();
/// the reply text is the body, read into a fresh object of the same class by fromJson.
/// </summary>
public abstract class BASE
{
    public string media = "A";
    public string ver = string.Empty;
    public string tt = string.Empty;
    public string cmd;
    public string at = string.Empty;

    /// <summary>
    /// Set by Result: true when the reply's "result" is 0.
    /// </summary>
    public bool noError;

    protected BASE()
    {
        cmd = GetType().Name;
    }

    /// <summary>
    /// The request body, an object of the command's own keys.
    /// </summary>
    public abstract JsonData makeBody();

    /// <summary>
    /// Reads the reply body into the command's fields.
    /// </summary>
    public abstract void parseBody(JsonData body);

    /// <summary>
    /// Sets noError from the body's "result" (0 is success; a missing key is a failure) and
    /// returns it.
    /// </summary>
    public bool Result(JsonData body)
    {
        noError = body.Keys.Contains("result") && body["result"].IsInt && (int)body["result"] == 0;
        return noError;
    }

    /// <summary>
    /// The request: {"media","ver","tt","cmd","at","body"} with makeBody() as the body.
    /// </summary>
    public string toJson()
    {
        JsonData envelope = new JsonData();
        envelope["media"] = media;
        envelope["ver"] = ver;
        envelope["tt"] = tt;
        envelope["cmd"] = cmd;
        envelope["at"] = at;
        envelope["body"] = makeBody();
        return envelope.ToJson();
    }

    /// <summary>
    /// Parses the reply text as the body and hands it to parseBody. False when the text is not a
    /// JSON object or parseBody throws; HttpProcess then shows the network error box.
    /// </summary>
    public bool fromJson(string json)
    {
        try
        {
            JsonData body = JsonMapper.ToObject(json);
            // Empty text or a value that is not an object is no reply body.
            if (body == null || !body.IsObject)
            {
                return false;
            }
            parseBody(body);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
