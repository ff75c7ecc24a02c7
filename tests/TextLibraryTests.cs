/*
 * Collects texts by language and library type in a TextContainer, computes their packed size and
 * turns them into library objects under the Root. Initialize binds the container to a Root before
 * texts are added, and without it CreateObjectsTree fails. Each pair of language code and type
 * gets its own object, whose RID createRid builds and parseRid takes apart. A standalone
 * TextLibrary likewise refuses texts until Initialize has run.
 */
using Siemens.Automation.OMSPlus.Managed;
using Xunit;
using Object = Siemens.Automation.OMSPlus.Managed.Object;

public class TextLibraryTests
{
    [Fact]
    public void TextsInTwoLanguagesBecomeLibraries()
    {
        Root root = new Root();
        TextContainer container = new TextContainer();
        Assert.True(container.Initialize(root).Succeeded);
        // Key words {1} and range 1 are the same in both texts; only the language code differs.
        Assert.True(container.Add(0x0407, TextLibraryType.AlarmTextLib, new TextLibraryEntry(new uint[] { 1 }, 1, "Hallo")).Succeeded);
        Assert.True(container.Add(0x0409, TextLibraryType.AlarmTextLib, new TextLibraryEntry(new uint[] { 1 }, 1, "Hello")).Succeeded);
        uint size = 0;
        // "Hallo" and "Hello" are 5 bytes each, so one text takes 4 + 4 + 2 + 5 = 15 bytes, padded
        // to 16 by the alignment of 8, giving 32 for both.
        Assert.True(container.GetTextsSize(ref size, 8).Succeeded);
        // Each text: 4 bytes of key, 4 of range, 2 of length and its UTF-8 bytes, aligned to 8.
        Assert.Equal(2u * 16, size);

        Assert.True(container.CreateObjectsTree().Succeeded);
        // The library's RID follows from language code and type alone, so the object can be found
        // without the container.
        uint rid = TextContainer.createRid(0x0409, TextLibraryType.AlarmTextLib);
        Object library = null;
        Assert.True(root.GetObjectFromID(rid, ref library).Succeeded);
        Assert.Equal(root.RID.RID, library.Parent.RID.RID);
        root.DeleteChildObject(library);
        root.GetObjectFromID(TextContainer.createRid(0x0407, TextLibraryType.AlarmTextLib), ref library);
        root.DeleteChildObject(library);
    }

    [Fact]
    public void MultiLanguageEntryKeepsEveryLanguageWhole()
    {
        Root root = new Root();
        TextContainer container = new TextContainer();
        container.Initialize(root);
        var entries = new TextLibMultiLanguageEntry();
        entries.Add(0x0407, "Motor überhitzt");
        entries.Add(0x0411, "温度");
        // One call adds both languages under key {3} with range 4.
        Assert.True(container.Add(TextLibraryType.TextListLib, new TextLibraryKey(new uint[] { 3 }, 4), entries).Succeeded);
        uint size = 0;
        container.GetTextsSize(ref size, 1);
        // At alignment 1 nothing is padded. "Motor überhitzt" is 16 UTF-8 bytes, since ü takes
        // two, and "温度" is 6, three per character, so 20 + 16 + 6 = 42.
        Assert.Equal(2u * (4 + 4 + 2) + 16 + 6, size);
        Assert.True(container.CreateObjectsTree().Succeeded);
        Object library = null;
        uint german = TextContainer.createRid(0x0407, TextLibraryType.TextListLib);
        Assert.True(root.GetObjectFromID(german, ref library).Succeeded);
        Assert.True(root.GetObjectFromID(TextContainer.createRid(0x0411, TextLibraryType.TextListLib), ref library).Succeeded);

        // A delete by key words removes the texts whatever their range, and emptied libraries go.
        container.Delete(TextLibraryType.TextListLib, new TextLibraryKey(new uint[] { 3 }, 1));
        // The one delete removed both languages, so nothing is left to pack.
        container.GetTextsSize(ref size, 1);
        Assert.Equal(0u, size);
        // Rebuilding the tree drops the libraries that lost all their texts.
        Assert.True(container.CreateObjectsTree().Succeeded);
        Assert.Equal(ErrorCode.ObjectNotFound, root.GetObjectFromID(german, ref library).Code);
    }

    [Fact]
    public unsafe void RidRoundTrip()
    {
        ushort lcid = 0;
        TextLibraryType type = TextLibraryType.AlarmTextLib;
        uint rid = TextContainer.createRid(0x0409, TextLibraryType.TextListLib);
        // parseRid writes its results through pointers, hence the unsafe method and the address-of
        // locals.
        Assert.True(TextContainer.parseRid(rid, &lcid, &type).Succeeded);
        Assert.Equal((0x0409, TextLibraryType.TextListLib), (lcid, type));
        // A RID that createRid did not build is refused.
        Assert.Equal(ErrorCode.InvalidRID, TextContainer.parseRid(0x1234, &lcid, &type).Code);
    }

    [Fact]
    public void TextLibraryNeedsItsKeySizes()
    {
        TextLibrary library = new TextLibrary();
        var entry = new TextLibraryEntry(new uint[] { 5 }, 1, "x");
        // Until Initialize sets its key sizes, the library refuses texts.
        Assert.Equal(ErrorCode.TextLib_Not_Initialized, library.SetTexts(new[] { entry }).Code);
        Assert.True(library.Initialize(new byte[] { 32 }).Succeeded);
        Assert.True(library.SetTexts(new[] { entry }).Succeeded);
        uint size = 0;
        Assert.True(library.GetBlobsSize(ref size, 4, true).Succeeded);
        // One text takes 4 bytes of key, 4 of range, 2 of length and 1 for "x", 11 in all, and the
        // result is not rounded up to 12 despite the alignment of 4.
        Assert.Equal(4u + 4 + 2 + 1, size);
        // A container that was never initialized cannot build objects either.
        Assert.Equal(ErrorCode.TextLib_Not_Initialized, new TextContainer().CreateObjectsTree().Code);
    }
}
