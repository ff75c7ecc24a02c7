/*
 * Tests a device's attributes and links: multi-value writes and reads, a dynamic array written
 * element by element, named and passive links, and the error codes for bad AIDs, wrong value
 * types, duplicate links and a full link end. It also checks that a refused multi-write leaves
 * every attribute untouched.
 */
using Siemens.Automation.OMSPlus.Managed;
using Xunit;
using Object = Siemens.Automation.OMSPlus.Managed.Object;

public class AttributeTests
{
    /// <summary>
    /// AIDs of the device class's name, counter, REAL64 array and Partner link attributes.
    /// </summary>
    static readonly Aid Name = new Aid(1), Counter = new Aid(2), Values = new Aid(6), Partner = new Aid(21);

    static Object NewDevice(Root root)
    {
        Object device = null;
        // Each call makes a new device of class 0x200 under the root and fails the test if
        // creation fails.
        Assert.True(root.CreateChildObject(new Rid(0x200), ref device).Succeeded);
        return device;
    }

    [Fact]
    public void WriteAndReadAttributesAndLinks()
    {
        Root root = new Root();
        Object a = NewDevice(root), b = NewDevice(root);

        Value name = new Value();
        name.SetValue("pump");
        // AIDs and values pair by index: the name goes to AID 1 and the integer 7 to AID 2.
        Assert.True(a.SetMultiVariables(new[] { Name, Counter }, new[] { name, new Value(7) }).Succeeded);
        Value[] read = { new Value(), new Value() };
        Assert.True(a.GetMultiVariables(new[] { Name, Counter }, read).Succeeded);
        string s = null;
        int i = 0;
        read[0].GetValue(ref s);
        read[1].GetValue(ref i);
        Assert.Equal(("pump", 7), (s, i));

        Value values = new Value();
        // Values becomes a dynamic REAL64 array of three elements. The subrange path {6, 1} then
        // selects element 1 of AID 6.
        values.SetEmptyArrayValue(new ValueType(ScalarValueType.ScalarVT_OMS_REAL64, ArrayValueType.ArrayVTDynArray), 3);
        Assert.True(a.SetVariable(Values, values).Succeeded);
        Assert.True(a.SetVariableSubrange(new uint[] { 6, 1 }, new Value(2.5)).Succeeded);
        Value element = new Value();
        Assert.True(a.GetVariableSubrange(new uint[] { 6, 1 }, element).Succeeded);
        double d = 0;
        element.GetValue(ref d);
        Assert.Equal(2.5, d);

        Assert.True(a.AddLink(b, Partner).Succeeded);
        Value link = new Value();
        Assert.True(a.GetLink(Partner, link).Succeeded);
        Value target = new Value();
        // The link value is an array of targets, and element 0 holds b's RID.
        link.GetValue(0, ref target);
        Rid rid = new Rid();
        target.GetValue(ref rid);
        Assert.Equal(b.RID.RID, rid.RID);
        Assert.True(a.RemoveLink(b, Partner).Succeeded);

        // A passive link (AID 0) is kept on the source only.
        Assert.True(a.AddLink(b).Succeeded);
        // Adding the same passive link a second time is refused.
        Assert.Equal(ErrorCode.DuplicateLink, a.AddLink(b).Code);
        Assert.True(a.GetLink(new Aid(0), link).Succeeded);
        link.GetValue(0, ref target);
        target.GetValue(ref rid);
        Assert.Equal(b.RID.RID, rid.RID);
        Iterator links = new Iterator();
        Assert.True(links.InitLinkIterator(a, new AssociationEnd()).Succeeded);
        Assert.Equal(b.RID.RID, links.CurrentObject.RID.RID);
        // AID 22 is Partner's opposite end, and b holds no mirror of the passive link there.
        Assert.True(b.GetLink(new Aid(22), link).Succeeded);
        Assert.Equal(0u, link.ElementCount);
        Assert.True(a.RemoveLink(b).Succeeded);

        root.DeleteChildObject(a);
        root.DeleteChildObject(b);
    }

    [Fact]
    public void AttributeAndLinkErrors()
    {
        Root root = new Root();
        Object a = NewDevice(root), b = NewDevice(root);
        Assert.Equal(ErrorCode.InvalidAID, a.SetVariable(new Aid(999), new Value(1)).Code);
        Assert.Equal(ErrorCode.InvalidAID, a.GetVariable(new Aid(999), new Value()).Code);
        // Counter is written and read as an integer, so a REAL64 value is refused.
        Assert.Equal(ErrorCode.InvalidValueType, a.SetVariable(Counter, new Value(1.5)).Code);
        // A refused multi-write writes nothing.
        Value name = new Value();
        name.SetValue("pump");
        Assert.Equal(ErrorCode.InvalidValueType, a.SetMultiVariables(new[] { Name, Counter }, new[] { name, new Value(1.5) }).Code);
        string s = "unchanged";
        a.GetVariable(Name, name);
        name.GetValue(ref s);
        // The device is new, so Name still reads back empty: the valid name in the refused call
        // was not written.
        Assert.Equal("", s);
        Assert.Equal(ErrorCode.LinkNotFound, a.RemoveLink(b, Partner).Code);
        Assert.True(a.AddLink(b, Partner).Succeeded);
        Assert.Equal(ErrorCode.DuplicateLink, a.AddLink(b, Partner).Code);
        // a's Partner end holds one link at most, also when the link is made from the far end.
        Object c = NewDevice(root);
        // a already links b at Partner, so c's link to a through AID 22 would give a a second
        // partner.
        Assert.Equal(ErrorCode.CardinalityOverflow, c.AddLink(a, new Aid(22)).Code);
        Value link = new Value();
        // The refused link leaves nothing behind on c.
        c.GetLink(new Aid(22), link);
        Assert.Equal(0u, link.ElementCount);
        root.DeleteChildObject(a);
        root.DeleteChildObject(b);
        root.DeleteChildObject(c);
    }
}
