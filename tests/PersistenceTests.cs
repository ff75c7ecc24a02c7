/*
 * Builds a two-object tree under a fresh Root and writes it out through files, a memory stream and
 * a store directory, then checks that what loads back matches what was written. SmallTree and
 * AssertSameTree work as a pair. The first sets the device's Aid 2 to 41 and its child's Aid 31 to
 * 7u. The second reads those same attributes from a loaded tree. Other tests cover raw blobs,
 * struct values and the error codes for missing or malformed files, and each removes the objects
 * and temp files it created.
 */
using System.IO;
using Siemens.Automation.OMSPlus.Managed;
using Xunit;
using Object = Siemens.Automation.OMSPlus.Managed.Object;

public class PersistenceTests
{
    static Object SmallTree(Root root, uint rid)
    {
        Object device = null, part = null;
        // Each new object is appended as the last child of its parent, so the part becomes the
        // device's first and only child, which AssertSameTree relies on.
        var last = new ObjectPlacement { NewPosition = PlacementHint.PlacementAddLastChild };
        // The last argument fixes the new object's RID and the part gets rid + 1, so for 0x7200
        // the pair is 0x7200 and 0x7201.
        root.CreateChildObject(new Rid(0x200), ref device, null, last, new Rid(rid));
        device.CreateChildObject(new Rid(0x301), ref part, null, last, new Rid(rid + 1));
        device.SetVariable(new Aid(2), new Value(41));
        part.SetVariable(new Aid(31), new Value(7u));
        return device;
    }

    static void AssertSameTree(Object loaded, uint rid)
    {
        Value counter = new Value();
        int c = 0;
        loaded.GetVariable(new Aid(2), counter);
        counter.GetValue(ref c);
        Iterator it = new Iterator();
        // Only the first child is read, which is the part SmallTree added.
        it.InitForEachChildIterator(loaded);
        Object part = it.CurrentObject;
        Value serial = new Value();
        uint s = 0;
        part.GetVariable(new Aid(31), serial);
        serial.GetValue(ref s);
        // Comparing one tuple reports all four values at once; for rid 0x7200 the expected tuple
        // is (0x7200, 41, 0x7201, 7u).
        Assert.Equal((rid, 41, rid + 1, 7u), (loaded.RID.RID, c, part.RID.RID, s));
    }

    [Fact]
    public void TreeLoadsBackFromFileAndStream()
    {
        Root root = new Root();
        Object device = SmallTree(root, 0x7200);
        // A GUID in the name keeps repeated or parallel runs from sharing a file.
        string file = Path.Combine(Path.GetTempPath(), "omsp-tree-" + System.Guid.NewGuid() + ".oms");
        OMSVersion version = new OMSVersion { SystemVersion = 3 };
        Assert.True(device.SaveToFile(file, StorageFormat.Binary, StorageWriteFlags.Default, version).Succeeded);
        Object loaded;
        Assert.True(root.LoadFromFile(file, out loaded).Succeeded);
        AssertSameTree(loaded, 0x7200);
        OMSVersion read = new OMSVersion();
        // The version is read from the file header alone, without loading the objects; with
        // Default flags it is the 3 written above.
        Assert.True(new Storage().ReadFileVersion(file, read).Succeeded);
        Assert.Equal(3u, read.SystemVersion);
        // Saved without variables and version info, the objects come back with neither.
        Assert.True(device.SaveToFile(file, StorageFormat.Binary, StorageWriteFlags.WithoutVariables | StorageWriteFlags.WithoutVersionInfo, version).Succeeded);
        Assert.True(new Storage().ReadFileVersion(file, read).Succeeded);
        Assert.Equal(0u, read.SystemVersion);
        Assert.True(root.LoadFromFile(file, out loaded).Succeeded);
        Value counter = new Value();
        // Starting at -1 proves that GetValue really wrote the 0 asserted below instead of leaving
        // the old value in place.
        int c = -1;
        loaded.GetVariable(new Aid(2), counter);
        counter.GetValue(ref c);
        Assert.Equal(0, c);

        MemoryStream stream = new MemoryStream();
        Assert.True(device.SaveToStream(stream).Succeeded);
        // The load reads from the current position, so the stream is rewound to the start of what
        // was saved.
        stream.Position = 0;
        Assert.True(root.LoadFromStream(stream, out loaded).Succeeded);
        AssertSameTree(loaded, 0x7200);

        // The file now holds the copy saved without variables. After the device is removed,
        // ImportFromFile recreates the tree, and finding 0x7201 shows the child came back under
        // its saved RID.
        root.DeleteChildObject(device);
        Assert.True(root.ImportFromFile(file, out loaded, null).Succeeded);
        Object found = null;
        Assert.True(root.GetObjectFromID(0x7201, ref found).Succeeded);
        root.DeleteChildObject(loaded);
        File.Delete(file);
    }

    [Fact]
    public void StoreAndValueFilesKeepWhatWasWritten()
    {
        Root root = new Root();
        Object device = SmallTree(root, 0x7210);
        string drive = Path.Combine(Path.GetTempPath(), "omsp-drive-" + System.Guid.NewGuid());
        Storage storage = new Storage();
        // Changing Aid 2 to 99 after WriteStore lets ReadStore show that it overwrites in-memory
        // values, since AssertSameTree expects 41 again.
        Assert.True(storage.WriteStore(drive, device, StorageFormat.Binary, StorageWriteFlags.Default).Succeeded);
        device.SetVariable(new Aid(2), new Value(99));
        Assert.True(storage.ReadStore(drive, device, StorageReadFlags.Default).Succeeded);
        AssertSameTree(device, 0x7210);

        Value text = new Value();
        text.SetValue("kept");
        string file = Path.Combine(drive, "value.bin");
        // The value is saved on its own under Aid 1, apart from any object tree, and LoadValue
        // gives back just the Value.
        Assert.True(storage.SaveValue(file, new Aid(1), text, StorageFormat.Binary, StorageWriteFlags.Default).Succeeded);
        Value back = new Value();
        Assert.True(storage.LoadValue(file, ref back, 0).Succeeded);
        string s = null;
        back.GetValue(ref s);
        Assert.Equal("kept", s);

        int card = 0;
        Assert.True(storage.WriteCommandFile(drive, 3).Succeeded);
        // After DeleteStore the command file written just before is gone too, and a second delete
        // reports that no store exists.
        Assert.True(storage.DeleteStore(drive).Succeeded);
        Assert.Equal(ErrorCode.FileNotFound, storage.ReadCommandFile(drive, ref card).Code);
        Assert.Equal(ErrorCode.StoreNotExisting, storage.DeleteStore(drive).Code);
        root.DeleteChildObject(device);
        // Directory.Delete throws on a missing path, so the test needs the directory itself to
        // outlast DeleteStore.
        Directory.Delete(drive, true);
    }

    [Fact]
    public void BlobAndStructValueRoundTrip()
    {
        Blob blob = new Blob();
        Assert.True(blob.SetData(new byte[] { 9, 8, 7 }).Succeeded);
        byte[] data = null;
        // GetData hands back the same three bytes that SetData stored.
        blob.GetData(ref data);
        Assert.Equal(new byte[] { 9, 8, 7 }, data);

        Root root = new Root();
        Struct point = null;
        // The StructValue is bound to the looked-up struct before any member is set, and
        // GetTypeinfoRID later returns that same ID.
        Assert.True(root.GetStructFromID(0x400, ref point).Succeeded);
        StructValue sv = new StructValue();
        Assert.True(sv.SetStruct(point).Succeeded);
        // Members are addressed by a path of IDs; the path {2} names one member, here given the
        // int -12.
        Assert.True(sv.SetValue(new uint[] { 2 }, new Value(-12)).Succeeded);
        Value y = null;
        Assert.True(sv.GetValue(new uint[] { 2 }, ref y).Succeeded);
        int v = 0;
        y.GetValue(ref v);
        Assert.Equal(-12, v);
        Assert.Equal(0x400u, sv.GetTypeinfoRID());
        // Member {1} rejects a double, so SetValue checks the value's type against the member's
        // description.
        Assert.Equal(ErrorCode.InvalidValueType, sv.SetValue(new uint[] { 1 }, new Value(1.0)).Code);
    }

    [Fact]
    public void MissingOrBrokenFilesAreErrors()
    {
        Root root = new Root();
        Object loaded;
        string file = Path.Combine(Path.GetTempPath(), "omsp-missing-" + System.Guid.NewGuid());
        // A path that does not exist fails at opening, before any format check.
        Assert.Equal(ErrorCode.FileOpenError, root.LoadFromFile(file, out loaded).Code);
        File.WriteAllBytes(file, new byte[] { 1, 2, 3, 4 });
        // Four arbitrary bytes open fine but are not a store, and loaded is left null on failure.
        Assert.Equal(ErrorCode.StoreWrongFormat, root.LoadFromFile(file, out loaded).Code);
        Assert.Null(loaded);
        File.Delete(file);
    }
}
