using LitJson;
using Xunit;

/// <summary>
/// A command written by BASE.toJson and a reply read back by BASE.fromJson.
/// </summary>
public class CommandTests
{
    [Fact]
    public void ToJsonWritesEnvelopeAndBody()
    {
        NICKNAME request = new NICKNAME();
        request.uname = "Neo";
        request.ver = "1.0";
        request.tt = "N";
        request.at = "token1";

        JsonData sent = JsonMapper.ToObject(request.toJson());

        Assert.Equal("A", (string)sent["media"]);
        Assert.Equal("1.0", (string)sent["ver"]);
        Assert.Equal("N", (string)sent["tt"]);
        Assert.Equal("NICKNAME", (string)sent["cmd"]);
        Assert.Equal("token1", (string)sent["at"]);
        Assert.Equal("Neo", (string)sent["body"]["uname"]);
    }

    [Fact]
    public void FromJsonReadsSuccessfulReply()
    {
        NICKNAME reply = new NICKNAME();

        Assert.True(reply.fromJson("{\"result\":0,\"uname\":\"Neo\"}"));
        Assert.True(reply.noError);
        Assert.Equal("Neo", reply.uname);
    }

    [Fact]
    public void FromJsonKeepsFieldsOnFailedReply()
    {
        NICKNAME reply = new NICKNAME();
        reply.uname = "Marine_1";

        Assert.True(reply.fromJson("{\"result\":1,\"uname\":\"Neo\"}"));
        Assert.False(reply.noError);
        Assert.Equal("Marine_1", reply.uname);
    }

    [Fact]
    public void FromJsonRejectsUnparsableText()
    {
        NICKNAME reply = new NICKNAME();

        Assert.False(reply.fromJson("<html>502</html>"));
        Assert.False(reply.noError);
    }
}
