// Stand-in for wrapper_native (see stand_in.h): locks of objects. Locks are counted per object.
// A try-acquire that conflicts with a lock held fails; a locking strategy that cannot have its
// lock at once waits in a queue and gets its callback when the holder releases. A lock against
// deletion (also the one a guarded object holds) makes deleting the object fail.
#include "stand_in.h"

#include <algorithm>

using namespace si;

namespace {

enum { WRITE, READ, FOR_DELETION };

struct Strategy : Entity {
    uint32_t reason = 0;
    void (*writeCb)(void*) = nullptr;
    void* writeUser = nullptr;
    void (*readCb)(void*) = nullptr;
    void* readUser = nullptr;
    std::vector<std::pair<Node*, int>> activeOn;   // objects whose lock it holds, and its kind
};

struct Guard : Entity {
    Node* node = nullptr;   // counted, holds a lock against deletion
    ~Guard() override { drop(); }
    void drop()
    {
        if (!node)
            return;
        if (node->againstDeletion)
            node->againstDeletion--;
        release(node);
        node = nullptr;
    }
    void take(Node* n)
    {
        drop();
        node = static_cast<Node*>(retain(n));
        n->againstDeletion++;
    }
};

int64_t not_found() { return status(ObjectNotFound, GenInvalidObjectIdentifier); }
int64_t locked() { return status(ExclusiveLocked, GenObjectIsLocked); }

bool can_grant(Node* n, int kind)
{
    if (kind == WRITE)
        return n->writeLocks == 0 && n->readLocks == 0;
    if (kind == READ)
        return n->writeLocks == 0;
    return n->againstDeletion == 0 && n->writeLocks == 0 && n->readLocks == 0;
}

uint16_t& counter(Node* n, int kind)
{
    return kind == WRITE ? n->writeLocks : kind == READ ? n->readLocks : n->forDeletion;
}

void activate(Node* n, Strategy* s, int kind, bool callback)
{
    counter(n, kind)++;
    n->activeStrategies.push_back(retain(s));
    s->activeOn.push_back({n, kind});
    if (!callback)
        return;
    // A callback is called once; a new Set*Callback sets it again.
    auto& cb = kind == READ ? s->readCb : s->writeCb;
    void*& user = kind == READ ? s->readUser : s->writeUser;
    void (*call)(void*) = cb;
    void* arg = user;
    cb = nullptr;
    user = nullptr;
    if (call)
        call(arg);
}

// Hands the lock to the strategies that wait for it, in their order.
void grant_waiting(Node* n)
{
    while (!n->waitingStrategies.empty() && can_grant(n, n->waitingStrategies.front().second)) {
        auto next = n->waitingStrategies.front();
        n->waitingStrategies.erase(n->waitingStrategies.begin());
        activate(n, static_cast<Strategy*>(next.first), next.second, true);
        release(next.first);
    }
}

bool is_active(Node* n, Strategy* s)
{
    return std::find(n->activeStrategies.begin(), n->activeStrategies.end(), s) != n->activeStrategies.end();
}

bool is_waiting(Node* n, Strategy* s)
{
    for (auto& w : n->waitingStrategies)
        if (w.first == s)
            return true;
    return false;
}

int64_t acquire(void* self, void* strategy, int kind)
{
    Node* n = as<Node>(self);
    Strategy* s = as<Strategy>(strategy);
    if (!n || !s)
        return status(NullPointer, GenInvalidArgumentValue);
    if (is_active(n, s) || is_waiting(n, s))
        return status(LockingStrategyAlreadyInQueue, GenInvalidArgumentValue);
    if (can_grant(n, kind) && n->waitingStrategies.empty()) {
        activate(n, s, kind, false);
        return ok();
    }
    n->waitingStrategies.push_back({retain(s), kind});
    return status(MessageLockPending, GenOk);
}

int64_t counted_release(Node* n, uint16_t& counter)
{
    if (!n)
        return not_found();
    if (counter == 0)
        return status(ObjectNotLocked, GenObjectIsLocked);
    counter--;
    grant_waiting(n);
    return ok();
}

// A strategy releases the kind of lock it was granted, and no other.
int64_t release_strategy(void* self, void* strategy, int kind)
{
    Node* n = as<Node>(self);
    Strategy* s = as<Strategy>(strategy);
    if (!n || !s)
        return status(NullPointer, GenInvalidArgumentValue);
    auto held = std::find(s->activeOn.begin(), s->activeOn.end(), std::make_pair(n, kind));
    if (!is_active(n, s) || held == s->activeOn.end())
        return status(LockingStrategyNotInProgress, GenInvalidArgumentValue);
    n->activeStrategies.erase(std::find(n->activeStrategies.begin(), n->activeStrategies.end(), s));
    s->activeOn.erase(held);
    if (counter(n, kind))
        counter(n, kind)--;
    release(s);
    grant_waiting(n);
    return ok();
}

}  // namespace

namespace si {

Node* guarded_node(void* guardWrapper)
{
    Guard* g = as<Guard>(guardWrapper);
    return g ? g->node : nullptr;
}

int64_t check_deletable(Node* n)
{
    for (Node* a = n->parent; a; a = a->parent)
        if (a->treeAgainstDeletion)
            return status(TreeLockedAgainstDeletion, GenObjectIsLocked);
    if (n->againstDeletion || n->treeAgainstDeletion || n->writeLocks || n->readLocks)
        return status(ExclusiveLockedAgainstDeletion, GenObjectIsLocked);
    for (Node* c : n->children)
        if (c->againstDeletion || c->treeAgainstDeletion || failed(check_deletable(c)))
            return status(ChildLocked, GenObjectIsLocked);
    return ok();
}

}  // namespace si

// ---- locks of Object ---------------------------------------------------------------------------

API int64_t lock_AcquireLockAgainstDeletion(void* self)
{
    LOCK;
    Node* n = as<Node>(self);
    if (!n)
        return not_found();
    if (n->forDeletion)
        return status(ExclusiveLockedAgainstDeletion, GenObjectIsLocked);
    n->againstDeletion++;
    return ok();
}

API int64_t lock_ReleaseLockAgainstDeletion(void* self)
{
    LOCK;
    Node* n = as<Node>(self);
    return n ? counted_release(n, n->againstDeletion) : not_found();
}

API int64_t lock_AcquireTreeLockAgainstDeletion(void* self)
{
    LOCK;
    Node* n = as<Node>(self);
    if (!n)
        return not_found();
    n->treeAgainstDeletion++;
    return ok();
}

API int64_t lock_ReleaseTreeLockAgainstDeletion(void* self)
{
    LOCK;
    Node* n = as<Node>(self);
    if (!n)
        return not_found();
    if (!n->treeAgainstDeletion)
        return status(LockingCounterUnderflow, GenObjectIsLocked);
    n->treeAgainstDeletion--;
    return ok();
}

API int64_t lock_TryAcquireLockForDeletion(void* self, uint32_t)
{
    LOCK;
    Node* n = as<Node>(self);
    if (!n)
        return not_found();
    if (!can_grant(n, FOR_DELETION))
        return status(ExclusiveLockedAgainstDeletion, GenObjectIsLocked);
    n->forDeletion++;
    return ok();
}

API int64_t lock_TryAcquireWriteLock(void* self)
{
    LOCK;
    Node* n = as<Node>(self);
    if (!n)
        return not_found();
    if (!can_grant(n, WRITE))
        return locked();
    n->writeLocks++;
    n->tryWriteLocked = true;
    return ok();
}

API int64_t lock_TryAcquireReadLock(void* self)
{
    LOCK;
    Node* n = as<Node>(self);
    if (!n)
        return not_found();
    if (!can_grant(n, READ))
        return locked();
    n->readLocks++;
    return ok();
}

API int64_t lock_ReleaseLockForDeletionRid(void* self, uint32_t)
{
    LOCK;
    Node* n = as<Node>(self);
    return n ? counted_release(n, n->forDeletion) : not_found();
}

API int64_t lock_ReleaseWriteLock(void* self)
{
    LOCK;
    Node* n = as<Node>(self);
    if (n && n->writeLocks == 1)
        n->tryWriteLocked = false;
    return n ? counted_release(n, n->writeLocks) : not_found();
}

API int64_t lock_ReleaseReadLock(void* self)
{
    LOCK;
    Node* n = as<Node>(self);
    return n ? counted_release(n, n->readLocks) : not_found();
}

API int64_t lock_AcquireWriteLock(void* self, void* s) { LOCK; return acquire(self, s, WRITE); }
API int64_t lock_AcquireReadLock(void* self, void* s) { LOCK; return acquire(self, s, READ); }
API int64_t lock_AcquireLockForDeletion(void* self, void* s) { LOCK; return acquire(self, s, FOR_DELETION); }
API int64_t lock_ReleaseWriteLockS(void* self, void* s) { LOCK; return release_strategy(self, s, WRITE); }
API int64_t lock_ReleaseReadLockS(void* self, void* s) { LOCK; return release_strategy(self, s, READ); }
API int64_t lock_ReleaseLockForDeletionS(void* self, void* s) { LOCK; return release_strategy(self, s, FOR_DELETION); }

API int lock_IsStrategyActive(void* self, void* s)
{
    LOCK;
    Node* n = as<Node>(self);
    Strategy* x = as<Strategy>(s);
    return n && x && is_active(n, x);
}

API int lock_IsStrategyInQueue(void* self, void* s)
{
    LOCK;
    Node* n = as<Node>(self);
    Strategy* x = as<Strategy>(s);
    return n && x && is_waiting(n, x);
}

API int64_t lock_RemoveLockingStrategy(void* self, void* s)
{
    LOCK;
    Node* n = as<Node>(self);
    Strategy* x = as<Strategy>(s);
    if (!n || !x)
        return status(NullPointer, GenInvalidArgumentValue);
    for (size_t i = 0; i < n->waitingStrategies.size(); i++) {
        if (n->waitingStrategies[i].first == x) {
            n->waitingStrategies.erase(n->waitingStrategies.begin() + i);
            release(x);
            return ok();
        }
    }
    for (auto& held : x->activeOn)
        if (held.first == n)
            return release_strategy(self, s, held.second);
    return status(LockingStrategyNotInProgress, GenInvalidArgumentValue);
}

API int lock_GetActiveLockingStrategy(void* self, void* s)
{
    LOCK;
    Node* n = as<Node>(self);
    if (!n || n->activeStrategies.empty() || !s)
        return 0;
    assign(s, n->activeStrategies.front());
    return 1;
}

API uint16_t lock_CounterLockAgainstDeletion(void* self) { LOCK; Node* n = as<Node>(self); return n ? n->againstDeletion : 0; }
API uint8_t lock_CounterLocalLockAgainstDeletion(void* self) { LOCK; Node* n = as<Node>(self); return n ? (uint8_t)n->againstDeletion : 0; }
API uint8_t lock_CounterTreeLockAgainstDeletion(void* self) { LOCK; Node* n = as<Node>(self); return n ? n->treeAgainstDeletion : 0; }
API uint16_t lock_CounterLockForDeletion(void* self) { LOCK; Node* n = as<Node>(self); return n ? n->forDeletion : 0; }
API uint16_t lock_CounterWriteLock(void* self) { LOCK; Node* n = as<Node>(self); return n ? n->writeLocks : 0; }
API int lock_IsLockAgainstDeletion(void* self)
{
    LOCK;
    Node* n = as<Node>(self);
    for (Node* a = n; a; a = a->parent)
        if ((a == n && a->againstDeletion) || a->treeAgainstDeletion)
            return 1;
    return 0;
}
API int lock_IsLockedForDeletion(void* self) { LOCK; Node* n = as<Node>(self); return n && n->forDeletion; }
API int lock_IsWriteLocked(void* self) { LOCK; Node* n = as<Node>(self); return n && n->writeLocks; }
API int lock_IsReadLocked(void* self) { LOCK; Node* n = as<Node>(self); return n && n->readLocks; }
API int lock_IsTryAcquireWriteLocked(void* self) { LOCK; Node* n = as<Node>(self); return n && n->tryWriteLocked; }

// The object or one of its children holds a lock against deletion.
API int lock_IsTreeLockAgainstDelete(void* self)
{
    LOCK;
    Node* n = as<Node>(self);
    if (!n)
        return 0;
    if (n->againstDeletion || n->treeAgainstDeletion)
        return 1;
    for (Node* c : n->children) {
        Inst child = {object_vtable, c};
        if (lock_IsTreeLockAgainstDelete(&child))
            return 1;
    }
    return 0;
}

EXPORT("?LockingAcquireLockAgainstDeletion@Object@OMSpWrapper@@QEAA_JXZ", lock_AcquireLockAgainstDeletion)
EXPORT("?LockingReleaseLockAgainstDeletion@Object@OMSpWrapper@@QEAA_JXZ", lock_ReleaseLockAgainstDeletion)
EXPORT("?LockingAcquireTreeLockAgainstDeletion@Object@OMSpWrapper@@QEAA_JXZ", lock_AcquireTreeLockAgainstDeletion)
EXPORT("?LockingReleaseTreeLockAgainstDeletion@Object@OMSpWrapper@@QEAA_JXZ", lock_ReleaseTreeLockAgainstDeletion)
EXPORT("?LockingTryAcquireLockForDeletion@Object@OMSpWrapper@@QEAA_JI@Z", lock_TryAcquireLockForDeletion)
EXPORT("?LockingTryAcquireWriteLock@Object@OMSpWrapper@@QEAA_JXZ", lock_TryAcquireWriteLock)
EXPORT("?LockingTryAcquireReadLock@Object@OMSpWrapper@@QEAA_JXZ", lock_TryAcquireReadLock)
EXPORT("?LockingReleaseLockForDeletion@Object@OMSpWrapper@@QEAA_JI@Z", lock_ReleaseLockForDeletionRid)
EXPORT("?LockingReleaseWriteLock@Object@OMSpWrapper@@QEAA_JXZ", lock_ReleaseWriteLock)
EXPORT("?LockingReleaseReadLock@Object@OMSpWrapper@@QEAA_JXZ", lock_ReleaseReadLock)
EXPORT("?LockingAcquireWriteLock@Object@OMSpWrapper@@QEAA_JPEAVLockingStrategy@2@@Z", lock_AcquireWriteLock)
EXPORT("?LockingAcquireReadLock@Object@OMSpWrapper@@QEAA_JPEAVLockingStrategy@2@@Z", lock_AcquireReadLock)
EXPORT("?LockingAcquireLockForDeletion@Object@OMSpWrapper@@QEAA_JPEAVLockingStrategy@2@@Z", lock_AcquireLockForDeletion)
EXPORT("?LockingReleaseWriteLock@Object@OMSpWrapper@@QEAA_JPEAVLockingStrategy@2@@Z", lock_ReleaseWriteLockS)
EXPORT("?LockingReleaseReadLock@Object@OMSpWrapper@@QEAA_JPEAVLockingStrategy@2@@Z", lock_ReleaseReadLockS)
EXPORT("?LockingReleaseLockForDeletion@Object@OMSpWrapper@@QEAA_JPEAVLockingStrategy@2@@Z", lock_ReleaseLockForDeletionS)
EXPORT("?LockingIsLockingStrategyActive@Object@OMSpWrapper@@QEAA_NPEAVLockingStrategy@2@@Z", lock_IsStrategyActive)
EXPORT("?LockingIsLockingStrategyInQueue@Object@OMSpWrapper@@QEAA_NPEAVLockingStrategy@2@@Z", lock_IsStrategyInQueue)
EXPORT("?LockingRemoveLockingStrategy@Object@OMSpWrapper@@QEAA_JPEAVLockingStrategy@2@@Z", lock_RemoveLockingStrategy)
EXPORT("?LockingGetActiveLockingStrategy@Object@OMSpWrapper@@QEAA_NPEAVLockingStrategy@2@@Z", lock_GetActiveLockingStrategy)
EXPORT("?GetLockingCounterLockAgainstDeletion@Object@OMSpWrapper@@QEAAGXZ", lock_CounterLockAgainstDeletion)
EXPORT("?GetLockingCounterLocalLockAgainstDeletion@Object@OMSpWrapper@@QEAAEXZ", lock_CounterLocalLockAgainstDeletion)
EXPORT("?GetLockingCounterTreeLockAgainstDeletion@Object@OMSpWrapper@@QEAAEXZ", lock_CounterTreeLockAgainstDeletion)
EXPORT("?GetLockingCounterLockForDeletion@Object@OMSpWrapper@@QEAAGXZ", lock_CounterLockForDeletion)
EXPORT("?GetLockingCounterWriteLock@Object@OMSpWrapper@@QEAAGXZ", lock_CounterWriteLock)
EXPORT("?GetLockingIsLockAgainstDeletion@Object@OMSpWrapper@@QEAA_NXZ", lock_IsLockAgainstDeletion)
EXPORT("?GetLockingIsLockedForDeletion@Object@OMSpWrapper@@QEAA_NXZ", lock_IsLockedForDeletion)
EXPORT("?GetLockingIsWriteLocked@Object@OMSpWrapper@@QEAA_NXZ", lock_IsWriteLocked)
EXPORT("?GetLockingIsReadLocked@Object@OMSpWrapper@@QEAA_NXZ", lock_IsReadLocked)
EXPORT("?GetLockingIsTreeLockAgainstDelete@Object@OMSpWrapper@@QEAA_NXZ", lock_IsTreeLockAgainstDelete)
EXPORT("?GetFlagObjectIsTryAcquireWriteLocked@Object@OMSpWrapper@@QEAA_NXZ", lock_IsTryAcquireWriteLocked)

// ---- LockingStrategy -----------------------------------------------------------------------------

API void* ls_ctor(void* self)
{
    LOCK;
    init(self, nullptr, new Strategy());
    return self;
}

// An empty wrapper, which GetActiveLockingStrategy fills.
API void* ls_ctor_empty(void* self, int)
{
    LOCK;
    init(self, nullptr, nullptr);
    return self;
}

API void ls_dtor(void* self) { LOCK; assign(self, nullptr); }
API int ls_IsActive(void* self) { LOCK; Strategy* s = as<Strategy>(self); return s && !s->activeOn.empty(); }
API uint32_t ls_GetLockReason(void* self) { LOCK; Strategy* s = as<Strategy>(self); return s ? s->reason : 0; }
API void ls_SetLockReason(void* self, uint32_t r) { LOCK; if (Strategy* s = as<Strategy>(self)) s->reason = r; }

API int64_t ls_SetWriteLockCallback(void* self, void (*cb)(void*), void* user)
{
    LOCK;
    Strategy* s = as<Strategy>(self);
    if (!s || !cb)
        return status(NullPointer, GenInvalidArgumentValue);
    s->writeCb = cb;
    s->writeUser = user;
    return ok();
}

API int64_t ls_SetReadLockCallback(void* self, void (*cb)(void*), void* user)
{
    LOCK;
    Strategy* s = as<Strategy>(self);
    if (!s || !cb)
        return status(NullPointer, GenInvalidArgumentValue);
    s->readCb = cb;
    s->readUser = user;
    return ok();
}

EXPORT("??0LockingStrategy@OMSpWrapper@@QEAA@XZ", ls_ctor)
EXPORT("??0LockingStrategy@OMSpWrapper@@QEAA@_N@Z", ls_ctor_empty)
EXPORT("??1LockingStrategy@OMSpWrapper@@QEAA@XZ", ls_dtor)
EXPORT("?IsActive@LockingStrategy@OMSpWrapper@@QEAA_NXZ", ls_IsActive)
EXPORT("?GetLockReason@LockingStrategy@OMSpWrapper@@QEAAIXZ", ls_GetLockReason)
EXPORT("?SetLockReason@LockingStrategy@OMSpWrapper@@QEAAXI@Z", ls_SetLockReason)
EXPORT("?SetWriteLockCallback@LockingStrategy@OMSpWrapper@@QEAA_JP6AXPEAX@ZPEAX@Z", ls_SetWriteLockCallback)
EXPORT("?SetReadLockCallback@LockingStrategy@OMSpWrapper@@QEAA_JP6AXPEAX@ZPEAX@Z", ls_SetReadLockCallback)

// ---- GuardedObject -------------------------------------------------------------------------------

API void* guard_ctor(void* self)
{
    LOCK;
    init(self, nullptr, new Guard());
    return self;
}

API void guard_dtor(void* self) { LOCK; assign(self, nullptr); }

API int64_t guard_SetGuardedObject(void* self, void* obj)
{
    LOCK;
    Guard* g = as<Guard>(self);
    Node* n = as<Node>(obj);
    if (!g)
        return status(NullPointer, GenInvalidObjectIdentifier);
    if (n)
        g->take(n);
    else
        g->drop();
    return ok();
}

API int64_t guard_ReleaseGuard(void* self)
{
    LOCK;
    Guard* g = as<Guard>(self);
    if (!g || !g->node)
        return status(ObjectNotLocked, GenObjectIsLocked);
    g->drop();
    return ok();
}

API int64_t guard_GetGuardedObject(void* self, void* obj)
{
    LOCK;
    Guard* g = as<Guard>(self);
    if (!g || !g->node || !obj)
        return not_found();
    assign(obj, g->node);
    return ok();
}

EXPORT("??0GuardedObject@OMSpWrapper@@QEAA@XZ", guard_ctor)
EXPORT("??1GuardedObject@OMSpWrapper@@QEAA@XZ", guard_dtor)
EXPORT("?SetGuardedObject@GuardedObject@OMSpWrapper@@QEAA_JPEAVObject@2@@Z", guard_SetGuardedObject)
EXPORT("?ReleaseGuard@GuardedObject@OMSpWrapper@@QEAA_JXZ", guard_ReleaseGuard)
EXPORT("?GetGuardedObject@GuardedObject@OMSpWrapper@@QEAA_JPEAVObject@2@@Z", guard_GetGuardedObject)

// ---- the guarded forms of Object's look-ups ------------------------------------------------------

API int64_t obj_CreateChildObject(void* self, uint32_t classRid, void* obj, void* comp, void* placement, uint32_t rid, void* flag);
API int64_t obj_GetObjectFromID(void* self, uint32_t rid, void* obj);
API int64_t obj_GetObjectFromIDNs(void* self, uint32_t rid, uint32_t ns, void* obj);

static int64_t guard_result(void* guard, Inst& tmp, int64_t r)
{
    Guard* g = as<Guard>(guard);
    if (!failed(r) && g)
        g->take(static_cast<Node*>(tmp.ent));
    release(tmp.ent);
    return r;
}

API int64_t guarded_CreateChildObject(void* self, uint32_t classRid, void* guard, void* comp, void* placement, uint32_t rid, void* flag)
{
    LOCK;
    Inst tmp = {object_vtable, nullptr};
    if (!as<Guard>(guard))
        return not_found();
    return guard_result(guard, tmp, obj_CreateChildObject(self, classRid, &tmp, comp, placement, rid, flag));
}

API int64_t guarded_GetObjectFromID(void* self, uint32_t rid, void* guard)
{
    LOCK;
    Inst tmp = {object_vtable, nullptr};
    if (!as<Guard>(guard))
        return not_found();
    return guard_result(guard, tmp, obj_GetObjectFromID(self, rid, &tmp));
}

API int64_t guarded_GetObjectFromIDNs(void* self, uint32_t rid, uint32_t ns, void* guard)
{
    LOCK;
    Inst tmp = {object_vtable, nullptr};
    if (!as<Guard>(guard))
        return not_found();
    return guard_result(guard, tmp, obj_GetObjectFromIDNs(self, rid, ns, &tmp));
}

API int64_t guarded_GetParent(void* self, void* guard)
{
    LOCK;
    Node* n = as<Node>(self);
    Node* p = n ? (n->parent ? n->parent : n->passiveParent) : nullptr;
    Guard* g = as<Guard>(guard);
    if (!p || !g)
        return not_found();
    g->take(p);
    return ok();
}

EXPORT("?CreateChildObject@Object@OMSpWrapper@@QEAA_JIPEAVGuardedObject@2@PEAVComposition@2@PEAVObjectPlacement@2@IPEAUObjectCreationFlag@2@@Z", guarded_CreateChildObject)
EXPORT("?GetObjectFromID@Object@OMSpWrapper@@QEAA_JIPEAVGuardedObject@2@@Z", guarded_GetObjectFromID)
EXPORT("?GetObjectFromID@Object@OMSpWrapper@@QEAA_JIIPEAVGuardedObject@2@@Z", guarded_GetObjectFromIDNs)
EXPORT("?GetParent@Object@OMSpWrapper@@QEAA_JPEAVGuardedObject@2@@Z", guarded_GetParent)
