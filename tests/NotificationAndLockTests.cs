using System;
using Siemens.Automation.OMSPlus.Managed;
using Xunit;
using Object = Siemens.Automation.OMSPlus.Managed.Object;

public class NotificationAndLockTests
{
    static Object NewDevice(Root root)
    {
        Object device = null;
        Assert.True(root.CreateChildObject(new Rid(0x200), ref device).Succeeded);
        return device;
    }

    [Fact]
    public void HandlerSeesWritesUntilUnregistered()
    {
        Root root = new Root();
        Object device = NewDevice(root);
        var seen = new System.Collections.Generic.List<(uint, uint, int)>();
        Object.AfterWriteAttributeCBHandler handler = (o, aid, v) => { int x = 0; v.GetValue(ref x); seen.Add((o.RID.RID, aid, x)); };
        int children = 0;
        Object.AfterAddChildCBHandler childHandler = o => children++;

        Assert.True(device.RegisterNotificationAfterWriteAttribute(handler).Succeeded);
        Assert.True(root.RegisterNotificationAfterAddChild(childHandler).Succeeded);
        device.SetVariable(new Aid(2), new Value(5));
        Object other = NewDevice(root);
        Assert.True(device.UnregisterNotificationAfterWriteAttribute(handler).Succeeded);
        Assert.True(root.UnregisterNotificationAfterAddChild(childHandler).Succeeded);
        device.SetVariable(new Aid(2), new Value(6));
        NewDevice(root).Dispose();

        Assert.Equal(new[] { (device.RID.RID, 2u, 5) }, seen);
        Assert.Equal(1, children);

        uint linked = 0;
        Object.AfterAddLinkCBHandler linkHandler = (src, dst, end) => linked = end.AID.AID;
        device.RegisterNotificationAfterAddLink(linkHandler);
        device.AddLink(other, new Aid(21));
        Assert.Equal(21u, linked);
        GC.Collect();
        GC.WaitForPendingFinalizers();
        device.RemoveLink(other, new Aid(21));
        Assert.True(device.AddLink(other, new Aid(21)).Succeeded);
        root.DeleteChildObject(device);
        root.DeleteChildObject(other);
    }

    [Fact]
    public void SecondWriteLockWaitsForTheFirst()
    {
        Root root = new Root();
        Object device = NewDevice(root);
        Assert.True(device.LockingTryAcquireWriteLock().Succeeded);
        Assert.True(device.FlagObjectIsTryAcquireWriteLocked);
        Assert.Equal(ErrorCode.ExclusiveLocked, device.LockingTryAcquireWriteLock().Code);

        bool granted = false;
        LockingStrategy strategy = new LockingStrategy();
        strategy.SetWriteLockCallback(() => granted = true);
        Assert.Equal(ErrorCode.MessageLockPending, device.LockingAcquireWriteLock(strategy).Code);
        Assert.True(device.LockingIsLockingStrategyInQueue(strategy));
        Assert.False(granted);

        Assert.True(device.LockingReleaseWriteLock().Succeeded);
        Assert.True(granted);
        Assert.True(strategy.IsActive);
        Assert.True(device.LockingIsLockingStrategyActive(strategy));
        Assert.Equal(1, device.LockingCounterWriteLock);
        Assert.True(device.LockingReleaseWriteLock(strategy).Succeeded);
        Assert.False(device.LockingIsWriteLocked);
        root.DeleteChildObject(device);
    }

    [Fact]
    public void LockedObjectsAreNotDeleted()
    {
        Root root = new Root();
        Object device = NewDevice(root);
        Assert.True(device.LockingAcquireLockAgainstDeletion().Succeeded);
        Assert.Equal(ErrorCode.ExclusiveLockedAgainstDeletion, root.DeleteChildObject(device).Code);
        device.LockingReleaseLockAgainstDeletion();
        Assert.Equal(ErrorCode.ObjectNotLocked, device.LockingReleaseLockAgainstDeletion().Code);

        GuardedObject guard = null;
        Assert.True(root.GetObjectFromID(device.RID.RID, ref guard).Succeeded);
        Assert.Equal(device.RID.RID, guard.ObjectGuarded.RID.RID);
        Assert.Equal(ErrorCode.ExclusiveLockedAgainstDeletion, root.DeleteChildObject(device).Code);
        Assert.True(guard.ReleaseGuard().Succeeded);
        Assert.True(root.DeleteChildObject(device).Succeeded);
    }
}
