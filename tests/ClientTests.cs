/*
 * Tests client-wide services on the root: the SHA-1 helper, the free-RID range and the object
 * cache count, plus the errors for an inverted range and a null input.
 */
using System;
using Siemens.Automation.OMSPlus.Managed;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ClientTests
{
    [Fact]
    public void StartClientHashAndRidRange()
    {
        Root root = new Root();
        Assert.True(root.StartClient().Succeeded);

        byte[] hash = null;
        Assert.True(root.GetSHA1Hash("abc", ref hash).Succeeded);
        // This is the standard SHA-1 test vector for "abc", compared as lower-case hex.
        Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant());

        Assert.True(root.SetRIDRange(100, 102).Succeeded);
        uint start = 0, end = 0;
        root.GetRIDRange(ref start, ref end);
        Assert.Equal((100u, 102u), (start, end));
        // The range is inclusive; once 102 has been handed out, GetFreeRID returns 0.
        Assert.Equal(new uint[] { 100, 101, 102, 0 }, new[] { root.GetFreeRID(), root.GetFreeRID(), root.GetFreeRID(), root.GetFreeRID() });

        uint cached = Root.GetCacheCount();
        Siemens.Automation.OMSPlus.Managed.Object device = null;
        root.CreateChildObject(new Rid(0x200), ref device);
        // Creating one object adds one to the static cache count.
        Assert.Equal(cached + 1, Root.GetCacheCount());
        root.DeleteChildObject(device);
        root.StopClient();
    }

    [Fact]
    public void BadArgumentsAreErrors()
    {
        Root root = new Root();
        Assert.True(root.SetRIDRange(5, 1).Failed);
        byte[] hash = null;
        Error e = root.GetSHA1Hash(null, ref hash);
        Assert.Equal(ErrorCode.InvalidArgumentValue, e.Code);
        Assert.Null(hash);
    }
}
