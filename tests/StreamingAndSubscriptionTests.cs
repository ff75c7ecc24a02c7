/*
 * Streams a blob attribute between a device and test doubles, and walks the references held by a
 * Subscription. Interface is what a streamed Value wraps. SetVariable asks it for a Source and
 * pulls bytes through GetLength and Read until ReadFinished. GetVariable asks it for a Target and
 * pushes bytes through SetLength and Write. Each Interface call counts itself in Asked and calls
 * its callback before returning. The last test checks that a new ResponseExtensionContainer and
 * ResponseExtension start empty.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.OMSPlus.Managed;
using Xunit;
using Object = Siemens.Automation.OMSPlus.Managed.Object;

public class StreamingAndSubscriptionTests
{
    class Source : StreamSource
    {
        public byte[] Data;
        public uint Announced;
        /// <summary>
        /// pos marks how far Data has been handed out across successive Read calls.
        /// </summary>
        int pos;
        public bool Finished;
        /// <summary>
        /// Announced lets the source claim more than Data holds: with 10000 bytes of Data and
        /// Announced 20000, GetLength reports 20000.
        /// </summary>
        public override Error GetLength(ref uint length) { length = Math.Max(Announced, (uint)Data.Length); return new Error(ErrorCode.OK); }
        public override Error Read(byte[] buffer, ref uint count)
        {
            // Clamps the request to what is left, so a read at the end returns count 0.
            count = (uint)Math.Min(count, Data.Length - pos);
            Array.Copy(Data, pos, buffer, 0, count);
            pos += (int)count;
            return new Error(ErrorCode.OK);
        }
        /// <summary>
        /// Finished records whether reading ended without error, and the error is passed on
        /// unchanged.
        /// </summary>
        public override Error ReadFinished(Error err) { Finished = err.Succeeded; return err; }
    }

    class Target : StreamTarget
    {
        public List<byte> Data = new List<byte>();
        public uint Length;
        public override Error SetLength(uint length) { Length = length; return new Error(ErrorCode.OK); }
        /// <summary>
        /// Appends only the first count bytes, as the buffer may be larger than the chunk.
        /// </summary>
        public override Error Write(byte[] buffer, uint count) { for (int i = 0; i < count; i++) Data.Add(buffer[i]); return new Error(ErrorCode.OK); }
        public override Error WriteFinished(Error err) { return err; }
    }

    class Interface : StreamingInterface
    {
        public Source Source;
        public Target Target = new Target();
        public int Asked;
        public override Error GetStreamSource(ref StreamSource source, uint rid, uint aid, StreamingCallback cb)
        {
            Asked++;
            source = Source;
            cb(new Error(ErrorCode.OK));
            // The callback gets OK either way; only the return value reports a missing Source as
            // ObjectNotFound.
            return Source == null ? new Error(ErrorCode.ObjectNotFound) : new Error(ErrorCode.OK);
        }
        public override Error GetStreamTarget(ref StreamTarget target, uint rid, uint aid, StreamingCallback cb)
        {
            Asked++;
            target = Target;
            cb(new Error(ErrorCode.OK));
            return new Error(ErrorCode.OK);
        }
    }

    /// <summary>
    /// The Interface is reachable only through the returned Value.
    /// </summary>
    static Value InlineStream(byte[] bytes) => new Value(new Interface { Source = new Source { Data = bytes } });

    [Fact]
    public void StreamedAttributeGoesFromSourceToTarget()
    {
        Root root = new Root();
        Object device = null;
        root.CreateChildObject(new Rid(0x200), ref device);
        var bytes = new byte[10000];
        // A fixed seed keeps the 10000 bytes the same on every run.
        new Random(7).NextBytes(bytes);
        var intf = new Interface { Source = new Source { Data = bytes } };

        Assert.True(device.SetVariable(new Aid(7), new Value(intf)).Succeeded);
        // SetVariable pulls the whole source before returning, so Finished is already set.
        Assert.True(intf.Source.Finished);
        // The same interface passed to GetVariable serves as the target, receiving the length
        // first and then the bytes.
        Assert.True(device.GetVariable(new Aid(7), new Value(intf)).Succeeded);
        Assert.Equal((uint)bytes.Length, intf.Target.Length);
        Assert.Equal(bytes, intf.Target.Data.ToArray());

        // An interface without a Source makes SetVariable return the ObjectNotFound from
        // GetStreamSource.
        Assert.Equal(ErrorCode.ObjectNotFound, device.SetVariable(new Aid(7), new Value(new Interface())).Code);
        Value inline = InlineStream(new byte[] { 1, 2, 3 });
        // The forced collection checks that the Value alone keeps its streaming interface usable
        // for the SetVariable below.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        Assert.True(device.SetVariable(new Aid(7), inline).Succeeded);
        var back = new Interface();
        Assert.True(device.GetVariable(new Aid(7), new Value(back)).Succeeded);
        Assert.Equal(new byte[] { 1, 2, 3 }, back.Target.Data.ToArray());

        // Only a streamed blob attribute streams, and a source that stops short fails.
        var name = new Interface { Source = new Source { Data = bytes } };
        Assert.Equal(ErrorCode.InvalidValueType, device.SetVariable(new Aid(1), new Value(name)).Code);
        Assert.Equal(ErrorCode.InvalidValueType, device.GetVariable(new Aid(2), new Value(name)).Code);
        // Asked stays 0, so the attribute's type is checked before the interface is ever asked.
        Assert.Equal(0, name.Asked);
        var shortSource = new Interface { Source = new Source { Data = bytes, Announced = 20000 } };
        // Announced 20000 exceeds the 10000 bytes, so Read runs dry early, the set fails and
        // ReadFinished receives the failure.
        Assert.True(device.SetVariable(new Aid(7), new Value(shortSource)).Failed);
        Assert.False(shortSource.Source.Finished);
        root.DeleteChildObject(device);
    }

    [Fact]
    public void ReferencesAreKeptAndWalked()
    {
        Root root = new Root();
        Object device = null;
        root.CreateChildObject(new Rid(0x200), ref device);
        device.SetVariable(new Aid(2), new Value(12));
        Subscription subscription = new Subscription();
        uint h1 = 0, h2 = 0;
        // The reference targets Aid 2 of the device and carries user ID 77, which the walk below
        // reads back.
        Assert.True(subscription.AddAttributeReference(ref h1, device.RID, new Aid(2), root.RID, 1, 77UL).Succeeded);
        // A subrange reference is given as a path. The walk reports its target AID as the path's
        // first entry, 6, and its user ID as 0 since none was given.
        Assert.True(subscription.AddAttributeSubrangeReference(ref h2, device.RID, new uint[] { 6, 0 }, root.RID, 1).Succeeded);
        Assert.True(subscription.SetCycleTime(100).Succeeded);
        uint cycle = 0;
        subscription.GetCycleTime(ref cycle);
        Assert.Equal(100u, cycle);

        var walked = new List<(uint, uint, ulong)>();
        SubscriptionReferenceIterator it = subscription.getAttributeReferenceIterator();
        // A null Current marks the end of the walk, and the references come back in the order they
        // were added.
        for (SubscriptionAttributeReference r; (r = it.Current) != null; it.Next())
            walked.Add((r.getTargetRID().RID, r.getTargetAID().AID, r.getUserId()));
        Assert.Equal(new[] { (device.RID.RID, 2u, 77UL), (device.RID.RID, 6u, 0UL) }, walked);

        it = subscription.getAttributeReferenceIterator();
        Value v = null;
        // The first reference reads its attribute's current value, 12.
        Assert.True(it.Current.getTargetValue(ref v).Succeeded);
        int x = 0;
        v.GetValue(ref x);
        Assert.Equal(12, x);

        Assert.True(subscription.DeleteReference(h1).Succeeded);
        // A handle can be deleted once; deleting it again is an argument error.
        Assert.Equal(ErrorCode.InvalidArgumentValue, subscription.DeleteReference(h1).Code);
        // This subscription was created outside any session, so the remote call fails.
        Assert.Equal(ErrorCode.ServiceInvalidSession, subscription.SetDisabledRemote(true).Code);
        root.DeleteChildObject(device);
    }

    [Fact]
    public void NewResponseExtensionContainerHoldsNone()
    {
        ResponseExtension[] extensions = null;
        Assert.True(new ResponseExtensionContainer().GetResponseExtensions(ref extensions).Succeeded);
        // The container yields an empty array rather than null.
        Assert.Empty(extensions);
        ResponseExtension extension = new ResponseExtension();
        Assert.Null(extension.ErrorFileName);
        Assert.Equal(0u, extension.ErrorObjectRID.RID);
    }
}
