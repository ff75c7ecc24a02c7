/*
 * Tests notifications and locks on device objects. Write, add-child and add-link handlers fire
 * only while registered and survive garbage collections. A strategy is queued behind a held write
 * lock and granted it on release; write, read and deletion locks are kept apart; and deletion
 * fails while a lock against deletion or a guard is held.
 */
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
        // Records the writing object's RID, the AID and the written value as an int.
        Object.AfterWriteAttributeCBHandler handler = (o, aid, v) => { int x = 0; v.GetValue(ref x); seen.Add((o.RID.RID, aid, x)); };
        int children = 0;
        uint childRid = 0;
        Object.AfterAddChildCBHandler childHandler = o => { children++; childRid = o.RID.RID; };

        Assert.True(device.RegisterNotificationAfterWriteAttribute(handler).Succeeded);
        Assert.True(root.RegisterNotificationAfterAddChild(childHandler).Succeeded);
        // Only this write and the creation of other happen while both handlers are registered.
        device.SetVariable(new Aid(2), new Value(5));
        Object other = NewDevice(root);
        Assert.True(device.UnregisterNotificationAfterWriteAttribute(handler).Succeeded);
        Assert.True(root.UnregisterNotificationAfterAddChild(childHandler).Succeeded);
        // After unregistering, neither this write nor the third device reaches a handler.
        device.SetVariable(new Aid(2), new Value(6));
        NewDevice(root).Dispose();

        // So the handlers saw exactly the write of 5 and one new device.
        Assert.Equal(new[] { (device.RID.RID, 2u, 5) }, seen);
        Assert.Equal(1, children);
        Assert.Equal(other.RID.RID, childRid);

        uint linked = 0;
        Object.AfterAddLinkCBHandler linkHandler = (src, dst, end) => linked = end.AID.AID;
        device.RegisterNotificationAfterAddLink(linkHandler);
        device.AddLink(other, new Aid(21));
        Assert.Equal(21u, linked);
        // A collection runs before the next link change; the handler must still be callable even
        // though its local variable is no longer used.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        device.RemoveLink(other, new Aid(21));
        Assert.True(device.AddLink(other, new Aid(21)).Succeeded);
        root.DeleteChildObject(device);
        root.DeleteChildObject(other);
    }

    /// <summary>
    /// Registers a handler through a second wrapper of the same object, then lets that wrapper
    /// become garbage.
    /// </summary>
    static void RegisterAndDrop(Root root, uint rid)
    {
        Object dropped = null;
        root.GetObjectFromID(rid, ref dropped);
        dropped.RegisterNotificationAfterWriteAttribute((o, aid, v) => { });
    }

    [Fact]
    public void DroppedObjectTakesItsHandlersAlong()
    {
        Root root = new Root();
        Object device = NewDevice(root);
        RegisterAndDrop(root, device.RID.RID);
        for (int i = 0; i < 2; i++)   // the handler outlives its finalized object by one collection
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        // Writing after the wrapper and its handler are gone must still succeed.
        Assert.True(device.SetVariable(new Aid(2), new Value(3)).Succeeded);
        root.DeleteChildObject(device);
    }

    [Fact]
    public void SecondWriteLockWaitsForTheFirst()
    {
        Root root = new Root();
        Object device = NewDevice(root);
        Assert.True(device.LockingTryAcquireWriteLock().Succeeded);
        Assert.True(device.FlagObjectIsTryAcquireWriteLocked);
        // The try lock is exclusive, so a second try is refused.
        Assert.Equal(ErrorCode.ExclusiveLocked, device.LockingTryAcquireWriteLock().Code);

        bool granted = false;
        LockingStrategy strategy = new LockingStrategy();
        strategy.SetWriteLockCallback(() => granted = true);
        // With the object locked, the strategy is queued and its callback has not run yet.
        Assert.Equal(ErrorCode.MessageLockPending, device.LockingAcquireWriteLock(strategy).Code);
        Assert.True(device.LockingIsLockingStrategyInQueue(strategy));
        Assert.False(granted);

        Assert.True(device.LockingReleaseWriteLock().Succeeded);
        // Releasing the try lock hands the lock to the queued strategy and runs its callback
        // before the release returns.
        Assert.True(granted);
        Assert.True(strategy.IsActive);
        Assert.True(device.LockingIsLockingStrategyActive(strategy));
        // The strategy now holds the write lock once.
        Assert.Equal(1, device.LockingCounterWriteLock);
        Assert.True(device.LockingReleaseWriteLock(strategy).Succeeded);
        Assert.False(device.LockingIsWriteLocked);

        // Queued again, the strategy gets its second grant.
        granted = false;
        device.LockingTryAcquireWriteLock();
        strategy.SetWriteLockCallback(() => granted = true);
        Assert.Equal(ErrorCode.MessageLockPending, device.LockingAcquireWriteLock(strategy).Code);
        device.LockingReleaseWriteLock();
        Assert.True(granted);

        // Each strategy releases only the kind of lock it holds.
        Assert.Equal(ErrorCode.LockingStrategyNotInProgress, device.LockingReleaseReadLock(strategy).Code);
        Assert.True(device.LockingIsWriteLocked);
        Assert.True(device.LockingReleaseWriteLock(strategy).Succeeded);
        LockingStrategy reader = new LockingStrategy();
        Assert.True(device.LockingAcquireLockForDeletion(strategy).Succeeded);
        // strategy's lock for deletion and reader's read lock are held at the same time.
        Assert.True(device.LockingAcquireReadLock(reader).Succeeded);
        // Removing strategy drops only its deletion lock; reader's read lock remains.
        Assert.True(device.LockingRemoveLockingStrategy(strategy).Succeeded);
        Assert.False(device.LockingIsLockedForDeletion);
        Assert.True(device.LockingIsReadLocked);
        device.LockingReleaseReadLock(reader);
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
        // A second release finds no lock left.
        Assert.Equal(ErrorCode.ObjectNotLocked, device.LockingReleaseLockAgainstDeletion().Code);

        GuardedObject guard = null;
        // Looking an object up as a GuardedObject places a guard that blocks deletion until
        // ReleaseGuard is called.
        Assert.True(root.GetObjectFromID(device.RID.RID, ref guard).Succeeded);
        Assert.Equal(device.RID.RID, guard.ObjectGuarded.RID.RID);
        Assert.Equal(ErrorCode.ExclusiveLockedAgainstDeletion, root.DeleteChildObject(device).Code);
        Assert.True(guard.ReleaseGuard().Succeeded);
        Assert.True(root.DeleteChildObject(device).Succeeded);
    }
}
