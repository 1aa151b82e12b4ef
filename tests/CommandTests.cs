using Xunit;

/// <summary>
/// Replies that BASE.fromJson reads as failed or drops.
/// </summary>
public class CommandTests
{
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
