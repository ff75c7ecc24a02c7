/*
 * Tests browsing: child and tree-scan iterators over a small tree with chosen RIDs and placements,
 * and class metadata such as base class, variable types, compositions, association ends, enum
 * values and structure members. It also checks the null or error results for metamodel entries
 * that do not exist.
 */
using System.Collections.Generic;
using Siemens.Automation.OMSPlus.Managed;
using Xunit;
using Object = Siemens.Automation.OMSPlus.Managed.Object;

public class BrowseTests
{
    /// <summary>
    /// Collects the RID of each object the iterator yields until CurrentObject is null, leaving the
    /// iterator at its end.
    /// </summary>
    static List<uint> Walk(Iterator it)
    {
        var rids = new List<uint>();
        for (Object o; (o = it.CurrentObject) != null; it.Next())
            rids.Add(o.RID.RID);
        return rids;
    }

    [Fact]
    public void ChildrenAndTreeScanInOrder()
    {
        Root root = new Root();
        Object device = null, p1 = null, p2 = null;
        var last = new ObjectPlacement { NewPosition = PlacementHint.PlacementAddLastChild };
        root.CreateChildObject(new Rid(0x200), ref device, null, last, new Rid(0x7100));
        device.CreateChildObject(new Rid(0x301), ref p1, null, last, new Rid(0x7101));
        // Added as first child, p2 (0x7102) comes before p1 (0x7101).
        device.CreateChildObject(new Rid(0x301), ref p2, null, new ObjectPlacement { NewPosition = PlacementHint.PlacementAddFirstChild }, new Rid(0x7102));

        Iterator it = new Iterator();
        Assert.True(it.InitForEachChildIterator(device).Succeeded);
        Assert.Equal(new uint[] { 0x7102, 0x7101 }, Walk(it));
        // ResetIterator restarts the same walk without a new Init call.
        it.ResetIterator();
        Assert.Equal(new uint[] { 0x7102, 0x7101 }, Walk(it));
        // With true the device comes before its children; with false it comes after them.
        Assert.True(it.InitTreeScanIterator(device, true).Succeeded);
        Assert.Equal(new uint[] { 0x7100, 0x7102, 0x7101 }, Walk(it));
        Assert.True(it.InitTreeScanIterator(device, false).Succeeded);
        Assert.Equal(new uint[] { 0x7102, 0x7101, 0x7100 }, Walk(it));
        // After cleanup the iterator yields nothing, and a null start object is refused.
        it.CleanupIterator();
        Assert.Null(it.CurrentObject);
        Assert.Equal(ErrorCode.InvalidArgumentValue, it.InitForEachChildIterator(null).Code);
        root.DeleteChildObject(device);
    }

    [Fact]
    public void ClassVariableTypesAndComposition()
    {
        Root root = new Root();
        Class part = null;
        Assert.True(root.GetClassFromID(0x301, ref part).Succeeded);
        Assert.Equal("Part", part.Name);
        Assert.Equal("Item", part.BaseClass.Name);
        // Part (0x301) also counts as class 0x300.
        Assert.True(part.IsClass(0x300));

        Iterator it = new Iterator();
        Assert.True(it.InitVariableTypeIterator(part, true).Succeeded);
        var names = new List<string>();
        for (VariableType vt; (vt = it.CurrentVariableType) != null; it.Next())
            names.Add(vt.Name + ":" + vt.AID.AID);
        Assert.Equal(new[] { "Weight:30", "Serial:31" }, names);

        Class device = null;
        root.GetClassFromID(0x200, ref device);
        // The device class's first composition is the one to Part, with the same AID that
        // GetCompositionTo reports.
        Assert.True(it.InitCompositionIterator(device).Succeeded);
        Composition parts = it.CurrentComposition;
        Assert.Equal(0x301u, parts.ComposedClassRID.RID);
        Assert.Equal(parts.AID.AID, device.GetCompositionTo(part).AID.AID);
        AssociationEnd partner = device.GetAssociationFromAid(new Aid(21));
        // Partner (21) and AID 22 are the two ends of one association.
        Assert.Equal(22u, partner.OppositeEnd.AID.AID);

        VariableType mode = device.GetVariableTypeFromAid(new Aid(4));
        Assert.Equal(new[] { 0, 1, 2 }, mode.EnumValues);
        // Special flags are selected by negative numbers, not masks; the built-in metamodel sets none.
        Assert.True(mode.FlagVariableApplicationReadable);
        Assert.False(mode.FlagEncryption || mode.FlagVariableDownloadOnly || mode.FlagVariableChangableInErrorState || mode.FlagTransactional);
        VariableType position = device.GetVariableTypeFromAid(new Aid(5));
        Assert.Equal(8u, position.GetStruct().StructLength);
        // The LID path {5, 2} resolves to the structure member named Y.
        Assert.Equal("Y", device.GetVariableTypeFromLIDPath(new uint[] { 5, 2 }, root).Name);
    }

    [Fact]
    public void MissingMetamodelEntries()
    {
        Root root = new Root();
        Class device = null;
        root.GetClassFromID(0x200, ref device);
        // Lookups of absent metamodel entries return null instead of an error. AID 21 is an
        // association, so it is not found as a composition.
        Assert.Null(device.GetVariableTypeFromAid(new Aid(999)));
        Assert.Null(device.GetVariableTypeFromLIDPath(new uint[] { 2, 1 }, root));
        Assert.Null(device.GetCompositionFromAid(new Aid(21)));
        // Only GetClassFromID reports a missing class as an error code.
        Assert.Equal(ErrorCode.ObjectNotFound, root.GetClassFromID(0x400, ref device).Code);
    }
}
