/*
 * Tests the object tree: creating children with chosen RIDs, renaming, looking up, duplicating and
 * deleting. It also checks the error codes for unknown or abstract classes, forbidden
 * compositions, taken RIDs, foreign children and a before-child placement with no relative object.
 */
using Siemens.Automation.OMSPlus.Managed;
using Xunit;
using Object = Siemens.Automation.OMSPlus.Managed.Object;

public class ObjectTreeTests
{
    /// <summary>
    /// Class RIDs used below; creating a Point fails with ClassNotFound.
    /// </summary>
    const uint Device = 0x200, Part = 0x301, Point = 0x400;

    [Fact]
    public void BuildLookUpDuplicateAndDeleteATree()
    {
        Root root = new Root();
        Object device = null, part = null, found = null, copy = null;
        Assert.True(root.CreateChildObject(new Rid(Device), ref device).Succeeded);
        Assert.True(device.CreateChildObject(new Rid(Part), ref part, null, new ObjectPlacement { NewPosition = PlacementHint.PlacementAddLastChild }, new Rid(0x7001)).Succeeded);

        Assert.Equal(0x7001u, part.RID.RID);
        Assert.Equal("Part", part.Name);
        // The rename is seen through a second wrapper from GetObjectFromID.
        part.Name = "wheel";
        Assert.True(root.GetObjectFromID(0x7001, ref found).Succeeded);
        Assert.Equal("wheel", found.Name);
        Assert.Equal(device.RID.RID, found.Parent.RID.RID);
        Assert.True(part.ClassObject.IsClass(0x300));
        Assert.Equal(ObjectStateType.ObjectStateActive, part.ObjectState);
        Assert.True(part.FlagObjectPersistent);

        Assert.True(device.Duplicate(ref copy, true).Succeeded);
        // A duplicate starts out passive.
        Assert.Equal(ObjectStateType.ObjectStatePassive, copy.ObjectState);
        Assert.True(copy.SetRID(new Rid(0x7002)).Succeeded);
        // Once the copy has a RID, setting a different one reports DuplicateRID.
        Assert.Equal(ErrorCode.DuplicateRID, copy.SetRID(new Rid(0x7003)).Code);

        Assert.True(root.DeleteChildObject(device).Succeeded);
        Assert.Equal(ErrorCode.ObjectNotFound, root.GetObjectFromID(0x7001, ref found).Code);
        // Deleting the device also removes its child, and the old part wrapper now reports a
        // passive state marked for deletion.
        Assert.Equal(ObjectStateType.ObjectStateMarkedForDeletionPassive, part.ObjectState);
    }

    [Fact]
    public void TreeErrors()
    {
        Root root = new Root();
        Object device = null, other = null, part = null, found = null;
        Assert.Equal(ErrorCode.ClassNotFound, root.CreateChildObject(new Rid(0x999), ref device).Code);
        Assert.Equal(ErrorCode.ClassNotFound, root.CreateChildObject(new Rid(Point), ref device).Code);
        // 0x300 exists but is abstract, so it cannot be instantiated.
        Assert.Equal(ErrorCode.CannotCreateAbstractObject, root.CreateChildObject(new Rid(0x300), ref device).Code);
        root.CreateChildObject(new Rid(Device), ref device, null, new ObjectPlacement(), new Rid(0x7010));
        Assert.Equal(ErrorCode.CompositionNotAllowed, device.CreateChildObject(new Rid(Device), ref part).Code);
        // A refused creation leaves the out object null.
        Assert.Null(part);
        Assert.Equal(ErrorCode.ObjectExistsWithSameID, root.CreateChildObject(new Rid(Device), ref other, null, new ObjectPlacement(), new Rid(0x7010)).Code);
        root.CreateChildObject(new Rid(Device), ref other);
        // other is a child of the root, not of device.
        Assert.Equal(ErrorCode.ObjectNotFound, device.DeleteChildObject(other).Code);
        Assert.Equal(ErrorCode.ObjectNotFound, root.GetObjectFromID(0x7FFF, ref found).Code);
        Object copy = null;
        device.Duplicate(ref copy, false);
        // A before-child placement with no relative object is refused, and the copy is not added.
        Assert.Equal(ErrorCode.InvalidArgumentValue, root.AddObject(copy, new ObjectPlacement { NewPosition = PlacementHint.PlacementAddBeforeChild }, null).Code);
        Assert.Equal(ErrorCode.ObjectNotFound, root.GetObjectFromID(copy.RID.RID, ref found).Code);
        Assert.True(root.DeleteChildObject(device).Succeeded);
        Assert.True(root.DeleteChildObject(other).Succeeded);
    }
}
