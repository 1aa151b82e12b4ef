using Xunit;

/// <summary>
/// How BASE.fromJson and the commands read replies.
/// </summary>
public class CommandTests
{
    [Fact]
    public void FromJsonKeepsFieldsOnFailedReply()
    {
        NICKNAME reply = new NICKNAME();
        reply.uname = "Marine_1";

        // This returns true because the text parsed; noError reports the failed result, and fields
        // keep their earlier values.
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

    [Fact]
    public void FromJsonReadsBalancesPastTheIntRange()
    {
        DOSKILL reply = new DOSKILL();

        // 3,000,000,000 is above int.MaxValue (2,147,483,647), so gas must be read as a long.
        Assert.True(reply.fromJson("{\"result\":0,\"skill_type\":2,\"gas\":3000000000}"));
        Assert.Equal(3000000000L, reply.gas);
    }

    [Fact]
    public void PartialProfileKeepsEarlierUnitSpeeds()
    {
        UINFO profile = new UINFO();
        Assert.True(profile.fromJson("{\"result\":0,"
            + "\"marine2\":{\"stat\":{\"sp\":{\"$numberDecimal\":\"14\"},\"as\":{\"$numberDecimal\":\"0.8\"}}},"
            + "\"tank\":{\"stat\":{\"sp\":{\"$numberDecimal\":\"30\"},\"as\":{\"$numberDecimal\":\"0.5\"}}}}"));

        // A reply without the unit blocks leaves the stats from the first reply in place.
        Assert.True(profile.fromJson("{\"result\":0,\"uname\":\"Neo\"}"));
        Assert.Equal(14f, profile._MARINE2_STAT._SP);
        Assert.Equal(0.8f, profile._MARINE2_STAT._AS);
        Assert.Equal(30f, profile._TANK_STAT._SP);
        Assert.Equal(0.5f, profile._TANK_STAT._AS);
    }
}
