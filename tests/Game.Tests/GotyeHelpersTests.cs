/*
 * Checks two helpers: JSON data turned into group and session objects, with ids and capacity
 * accepted as numbers or numeric strings, and FileUtil.getBytes, which returns a file's bytes and
 * returns null for a missing file or an empty path.
 */
using System.IO;
using gotye;
using gotyejson;
using Xunit;

public class GotyeHelpersTests
{
    [Fact]
    public void GroupAndSessionsAreBuiltFromJson()
    {
        // Capacity arrives as the string "9" but reads back as the number 9, and
        // needAuthentication 2 reads as true; the owner is built from ownerId alone and reports as
        // online.
        GotyeGroup g = GotyeGroup.createGroupJson(new GotyeJsonData("{\"id\":42,\"name\":\"annGroup\",\"capacity\":\"9\",\"ownerType\":0,\"needAuthentication\":2,\"ownerId\":\"ann\"}"));
        Assert.Equal(42, g.ID);
        Assert.Equal("annGroup", g.Name);
        Assert.Equal(9, g.Capacity);
        Assert.True(g.NeedAuthentication);
        Assert.Equal("ann", g.Owner.Name);
        Assert.True(g.Owner.IsOnline);
        Assert.Equal(GotyeChatTargetType.GotyeChatTargetTypeGroup, g.Type);

        GotyeChatTarget s = GotyeChatTarget.jsonToSession(new GotyeJsonData("{\"id\":\"7\",\"name\":\"chat\",\"detail\":{\"type\":0,\"id\":\"bob\"}}"));
        Assert.Equal("bob", Assert.IsType<GotyePrivateChatSession>(s).User.Name);
        Assert.True(s.HasGotDetail);
        Assert.Equal(7, s.ID);
        // A session with no detail object stays a plain chat target of type None, and HasGotDetail
        // stays false.
        s = GotyeChatTarget.jsonToSession(new GotyeJsonData("{\"id\":8,\"name\":\"room\"}"));
        Assert.IsType<GotyeChatTarget>(s);
        Assert.False(s.HasGotDetail);
        Assert.Equal(GotyeChatTargetType.GotyeChatTargetTypeNone, s.Type);
        // An id that is not numeric makes the parse throw instead of defaulting.
        Assert.ThrowsAny<System.FormatException>(() => GotyeChatTarget.jsonToSession(new GotyeJsonData("{\"id\":\"x\",\"name\":\"n\"}")));
    }

    [Fact]
    public void GetBytesReadsAFileAndGivesNullForAnEmptyOrMissingPath()
    {
        string path = Path.GetTempFileName();
        File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
        Assert.Equal(new byte[] { 1, 2, 3 }, FileUtil.getBytes(path));
        File.Delete(path);
        Assert.Null(FileUtil.getBytes(path));
        Assert.Null(FileUtil.getBytes(""));
    }
}
