// Stand-in for wrapper_native (see stand_in.h): subscriptions as the client configures them. A
// subscription keeps the attribute references it is given and walks them; no session holds it,
// so nothing is sent and the remote services fail.
#include "stand_in.h"

using namespace si;

API int64_t obj_GetVariableSubrange(void* self, const uint32_t* address, uint32_t count, void* value, void*);
API uint32_t obj_GetObjectState(void* self);

namespace {

struct Ref {
    uint32_t targetRid = 0, aid = 0, containerRid = 0, crc = 0;
    std::vector<uint32_t> address;   // empty for a whole attribute
    uint8_t mode = 0;
    uint64_t userId = 0;
    bool transmitted = false;
};

struct Sub : Entity {
    std::map<uint32_t, Ref> refs;
    uint32_t nextHandle = 1, cycleTime = 0;
    bool disabled = false;
    int16_t minCredits = 0, maxCredits = 0;
    uint8_t credits = 0, creditRenewal = 0;
};

// The reference iterator and the attribute reference have no native fields the binding knows
// of, so their state is kept here by the address of their native memory.
struct Cursor {
    Sub* sub = nullptr;   // counted
    std::vector<uint32_t> handles;
    size_t pos = 0;
};
struct RefView {
    Sub* sub = nullptr;   // counted
    uint32_t handle = 0;
};
std::map<void*, Cursor>& cursors() { static std::map<void*, Cursor> m; return m; }
std::map<void*, RefView>& views() { static std::map<void*, RefView> m; return m; }

int64_t no_ref() { return status(InvalidArgumentValue, GenInvalidArgumentValue); }

Ref* ref_of(void* viewSelf)
{
    auto it = views().find(viewSelf);
    if (it == views().end() || !it->second.sub)
        return nullptr;
    auto r = it->second.sub->refs.find(it->second.handle);
    return r == it->second.sub->refs.end() ? nullptr : &r->second;
}

uint32_t* copy_address(const Ref& r, uint32_t* count)
{
    std::vector<uint32_t> a = r.address.empty() ? std::vector<uint32_t>{r.aid} : r.address;
    *count = (uint32_t)a.size();
    uint32_t* out = (uint32_t*)malloc(sizeof(uint32_t) * a.size());
    memcpy(out, a.data(), sizeof(uint32_t) * a.size());
    return out;
}

}  // namespace

API void* sub_ctor(void* self) { LOCK; init_object(self, object_vtable, new Sub()); return self; }

API int64_t sub_AddAttributeReference(void* self, uint32_t* handle, uint32_t rid, uint32_t aid, uint32_t container, uint8_t mode, uint64_t userId, uint32_t crc)
{
    LOCK;
    Sub* s = as<Sub>(self);
    if (!s || !handle)
        return no_ref();
    Ref r;
    r.targetRid = rid;
    r.aid = aid;
    r.containerRid = container;
    r.mode = mode;
    r.userId = userId;
    r.crc = crc;
    *handle = s->nextHandle++;
    s->refs[*handle] = r;
    return ok();
}

API int64_t sub_AddAttributeSubrangeReference(void* self, uint32_t* handle, uint32_t rid, const uint32_t* address, uint32_t count, uint32_t container, uint8_t mode, uint64_t userId, uint32_t crc)
{
    LOCK;
    if (!address || count == 0)
        return no_ref();
    int64_t r = sub_AddAttributeReference(self, handle, rid, address[0], container, mode, userId, crc);
    if (!failed(r))
        as<Sub>(self)->refs[*handle].address.assign(address, address + count);
    return r;
}

// The address is a copy the caller frees with ReleaseTargetAddress.
API int64_t sub_GetAttributeSubrangeReference(void* self, uint32_t handle, uint32_t* rid, uint32_t** address, uint32_t* count,
                                              uint32_t* container, uint8_t* mode, uint64_t* userId, uint32_t* crc)
{
    LOCK;
    Sub* s = as<Sub>(self);
    auto it = s ? s->refs.find(handle) : std::map<uint32_t, Ref>::iterator();
    if (!s || it == s->refs.end())
        return no_ref();
    const Ref& r = it->second;
    *rid = r.targetRid;
    *address = copy_address(r, count);
    *container = r.containerRid;
    *mode = r.mode;
    *userId = r.userId;
    *crc = r.crc;
    return ok();
}

API void sub_ReleaseTargetAddress(void* address) { LOCK; free(address); }

API int64_t sub_DeleteReference(void* self, uint32_t handle)
{
    LOCK;
    Sub* s = as<Sub>(self);
    return s && s->refs.erase(handle) ? ok() : no_ref();
}

API int64_t sub_SetCycleTime(void* self, uint32_t t) { LOCK; Sub* s = as<Sub>(self); if (s) s->cycleTime = t; return s ? ok() : no_ref(); }
API int64_t sub_GetCycleTime(void* self, uint32_t* t) { LOCK; Sub* s = as<Sub>(self); if (s) *t = s->cycleTime; return s ? ok() : no_ref(); }
API void sub_SetDisabled(void* self, int d) { LOCK; if (Sub* s = as<Sub>(self)) s->disabled = d & 0xFF; }

// Only a subscription that a session holds can be switched remotely; none is here.
API int64_t sub_SetDisabledRemote(void*, int) { LOCK; return status(ServiceInvalidSession, GenInvalidSession); }
API int64_t sub_SetDisabledRemoteCB(void*, int, void*, void*) { LOCK; return status(ServiceInvalidSession, GenInvalidSession); }

API void sub_SetFlowControl(void* self, int16_t minCredits, int16_t maxCredits)
{
    LOCK;
    if (Sub* s = as<Sub>(self)) {
        s->minCredits = minCredits;
        s->maxCredits = maxCredits;
    }
}

API int64_t sub_TransmitAttribute(void* self, uint32_t handle)
{
    LOCK;
    Sub* s = as<Sub>(self);
    auto it = s ? s->refs.find(handle) : std::map<uint32_t, Ref>::iterator();
    if (!s || it == s->refs.end())
        return no_ref();
    it->second.transmitted = true;
    return ok();
}

API int64_t sub_ControlCreditRenewal(void* self, uint8_t cmd) { LOCK; Sub* s = as<Sub>(self); if (s) s->creditRenewal = cmd; return s ? ok() : no_ref(); }

// Credits add up to the flow control's maximum, when one is set.
API int64_t sub_AddCredit(void* self, uint8_t credit, uint8_t* balance)
{
    LOCK;
    Sub* s = as<Sub>(self);
    if (!s)
        return no_ref();
    int total = s->credits + credit;
    if (s->maxCredits > 0 && total > s->maxCredits)
        total = s->maxCredits;
    s->credits = (uint8_t)std::min(total, 255);
    *balance = s->credits;
    return ok();
}

// No objects are received here.
API int64_t sub_UnlinkReceivedObjects(void*, void** list, uint16_t* count)
{
    LOCK;
    *list = nullptr;
    *count = 0;
    return ok();
}

API int sub_Active(void* self) { LOCK; Sub* s = as<Sub>(self); return s && !s->disabled && !s->refs.empty(); }
API uint16_t sub_Zero16(void*) { LOCK; return 0; }
API int64_t sub_TimestampLastNotify(void*) { LOCK; return 0; }
API uint8_t sub_RouteMode(void*) { LOCK; return 0; }

API void sub_GetAttributeReferenceIterator(void* self, void* iter)
{
    LOCK;
    Sub* s = as<Sub>(self);
    Cursor& c = cursors()[iter];
    release(c.sub);
    c = Cursor();
    if (!s)
        return;
    c.sub = static_cast<Sub*>(retain(s));
    for (auto& r : s->refs)
        c.handles.push_back(r.first);
}

EXPORT("??0Subscription@OMSpWrapper@@QEAA@XZ", sub_ctor)
EXPORT("?AddAttributeReference@Subscription@OMSpWrapper@@QEAA_JAEAIIIIE_KI@Z", sub_AddAttributeReference)
EXPORT("?AddAttributeSubrangeReference@Subscription@OMSpWrapper@@QEAA_JAEAIIQEAIIIE_KI@Z", sub_AddAttributeSubrangeReference)
EXPORT("?GetAttributeSubrangeReference@Subscription@OMSpWrapper@@QEAA_JIAEAIAEAPEAI00AEAEAEA_K0@Z", sub_GetAttributeSubrangeReference)
EXPORT("?ReleaseTargetAddress@Subscription@OMSpWrapper@@SAXPEAX@Z", sub_ReleaseTargetAddress)
EXPORT("?DeleteReference@Subscription@OMSpWrapper@@QEAA_JI@Z", sub_DeleteReference)
EXPORT("?SetCycleTime@Subscription@OMSpWrapper@@QEAA_JI@Z", sub_SetCycleTime)
EXPORT("?GetCycleTime@Subscription@OMSpWrapper@@QEAA_JAEAI@Z", sub_GetCycleTime)
EXPORT("?SetDisabled@Subscription@OMSpWrapper@@QEAAX_N@Z", sub_SetDisabled)
EXPORT("?SetDisabledRemote@Subscription@OMSpWrapper@@QEAA_J_N@Z", sub_SetDisabledRemote)
EXPORT("?SetDisabledRemoteCB@Subscription@OMSpWrapper@@QEAA_J_NP6AXPEAVServiceCBData@2@IIPEAX@Z2@Z", sub_SetDisabledRemoteCB)
EXPORT("?SetFlowControl@Subscription@OMSpWrapper@@QEAAXFF@Z", sub_SetFlowControl)
EXPORT("?TransmitAttribute@Subscription@OMSpWrapper@@QEAA_JI@Z", sub_TransmitAttribute)
EXPORT("?ControlCreditRenewal@Subscription@OMSpWrapper@@QEAA_JE@Z", sub_ControlCreditRenewal)
EXPORT("?AddCredit@Subscription@OMSpWrapper@@QEAA_JEAEAE@Z", sub_AddCredit)
EXPORT("?UnlinkReceivedObjects@Subscription@OMSpWrapper@@QEAA_JPEAPEAXAEAG@Z", sub_UnlinkReceivedObjects)
EXPORT("?Active@Subscription@OMSpWrapper@@QEAA_NXZ", sub_Active)
EXPORT("?MissedSendings@Subscription@OMSpWrapper@@QEAAGXZ", sub_Zero16)
EXPORT("?SubsystemError@Subscription@OMSpWrapper@@QEAAGXZ", sub_Zero16)
EXPORT("?TimestampLastNotify@Subscription@OMSpWrapper@@QEAA_JXZ", sub_TimestampLastNotify)
EXPORT("?RouteMode@Subscription@OMSpWrapper@@QEAAEXZ", sub_RouteMode)
EXPORT("?GetAttributeReferenceIterator@Subscription@OMSpWrapper@@QEAAXPEAVSubscriptionReferenceIterator@2@@Z", sub_GetAttributeReferenceIterator)

// ---- SubscriptionReferenceIterator ------------------------------------------------------------------

API void* sri_ctor(void* self) { LOCK; cursors()[self] = Cursor(); return self; }

API void sri_Cleanup(void* self)
{
    LOCK;
    Cursor& c = cursors()[self];
    release(c.sub);
    c = Cursor();
}

API void sri_dtor(void* self, int) { LOCK; sri_Cleanup(self); cursors().erase(self); }
API void sri_Next(void* self) { LOCK; Cursor& c = cursors()[self]; if (c.pos < c.handles.size()) c.pos++; }

API int sri_Current(void* self, void* sar)
{
    LOCK;
    Cursor& c = cursors()[self];
    if (!sar || c.pos >= c.handles.size())
        return 0;
    RefView& v = views()[sar];
    retain(c.sub);
    release(v.sub);
    v.sub = c.sub;
    v.handle = c.handles[c.pos];
    return 1;
}

// Moves on to the next reference that was transmitted; reset clears its flag.
API void sri_AdvanceNextTransmitted(void* self, int reset)
{
    LOCK;
    Cursor& c = cursors()[self];
    while (c.pos < c.handles.size()) {
        auto it = c.sub->refs.find(c.handles[c.pos]);
        if (it != c.sub->refs.end() && it->second.transmitted) {
            if (reset & 0xFF)
                it->second.transmitted = false;
            return;
        }
        c.pos++;
    }
}

EXPORT("??0SubscriptionReferenceIterator@OMSpWrapper@@QEAA@XZ", sri_ctor)
EXPORT("??1SubscriptionReferenceIterator@OMSpWrapper@@QEAA@XZ", sri_dtor)
EXPORT("?Cleanup@SubscriptionReferenceIterator@OMSpWrapper@@QEAAXXZ", sri_Cleanup)
EXPORT("?Next@SubscriptionReferenceIterator@OMSpWrapper@@QEAAXXZ", sri_Next)
EXPORT("?Current@SubscriptionReferenceIterator@OMSpWrapper@@QEAA_NPEAVSubscriptionAttributeReference@2@@Z", sri_Current)
EXPORT("?AdvanceNextTransmitted@SubscriptionReferenceIterator@OMSpWrapper@@QEAAX_N@Z", sri_AdvanceNextTransmitted)

// ---- SubscriptionAttributeReference -----------------------------------------------------------------

API void* sar_ctor(void* self) { LOCK; views()[self] = RefView(); return self; }
API void sar_dtor(void* self, int)
{
    LOCK;
    release(views()[self].sub);
    views().erase(self);
}

API int64_t sar_GetHandle(void* self, uint32_t* handle)
{
    LOCK;
    if (!ref_of(self))
        return no_ref();
    *handle = views()[self].handle;
    return ok();
}

API uint32_t* sar_GetTargetAddress(void* self, uint32_t* count)
{
    LOCK;
    Ref* r = ref_of(self);
    *count = 0;
    return r ? copy_address(*r, count) : nullptr;
}

// The current value of the referenced attribute, read from its object.
static int64_t target_value(Ref* r, void* value)
{
    Node* n = r ? find_object(r->targetRid) : nullptr;
    if (!n)
        return status(ObjectNotFound, GenInvalidObjectIdentifier);
    Inst obj = {object_vtable, n};
    uint32_t count;
    uint32_t* address = copy_address(*r, &count);
    int64_t res = obj_GetVariableSubrange(&obj, address, count, value, nullptr);
    free(address);
    return res;
}

API int64_t sar_GetTargetValue(void* self, void* value) { LOCK; return value ? target_value(ref_of(self), value) : no_ref(); }

API int64_t sar_GetTargetValueTS(void* self, uint8_t* access, void* value)
{
    LOCK;
    int64_t r = value ? target_value(ref_of(self), value) : no_ref();
    *access = failed(r) ? 1 : 0;
    return r;
}

API int sar_GetFlagTransmitted(void* self) { LOCK; Ref* r = ref_of(self); return r && r->transmitted; }
API int sar_GetFlagTransmittedReset(void* self, int reset)
{
    LOCK;
    Ref* r = ref_of(self);
    bool was = r && r->transmitted;
    if (r && (reset & 0xFF))
        r->transmitted = false;
    return was;
}
API void sar_SetFlagTransmitted(void* self, int f) { LOCK; if (Ref* r = ref_of(self)) r->transmitted = f & 0xFF; }
API uint64_t sar_GetUserId(void* self) { LOCK; Ref* r = ref_of(self); return r ? r->userId : 0; }
API uint8_t sar_GetObjectState(void* self)
{
    LOCK;
    Ref* r = ref_of(self);
    Node* n = r ? find_object(r->targetRid) : nullptr;
    Inst obj = {object_vtable, n};
    return n ? (uint8_t)obj_GetObjectState(&obj) : 0;
}
API uint8_t sar_GetAccessResult(void* self) { LOCK; Ref* r = ref_of(self); return r && find_object(r->targetRid) ? 0 : 1; }
API uint32_t sar_GetTargetRID(void* self) { LOCK; Ref* r = ref_of(self); return r ? r->targetRid : 0; }
API uint32_t sar_GetTargetAID(void* self) { LOCK; Ref* r = ref_of(self); return r ? r->aid : 0; }

EXPORT("??0SubscriptionAttributeReference@OMSpWrapper@@QEAA@XZ", sar_ctor)
EXPORT("??1SubscriptionAttributeReference@OMSpWrapper@@QEAA@XZ", sar_dtor)
EXPORT("?getHandle@SubscriptionAttributeReference@OMSpWrapper@@QEAA_JAEAI@Z", sar_GetHandle)
EXPORT("?getTargetAddress@SubscriptionAttributeReference@OMSpWrapper@@QEAAPEAIAEAI@Z", sar_GetTargetAddress)
EXPORT("?getTargetValue@SubscriptionAttributeReference@OMSpWrapper@@QEAA_JPEAVValue@2@@Z", sar_GetTargetValue)
EXPORT("?getTargetValueTS@SubscriptionAttributeReference@OMSpWrapper@@QEAA_JAEAEPEAVValue@2@@Z", sar_GetTargetValueTS)
EXPORT("?GetFlagTransmitted@SubscriptionAttributeReference@OMSpWrapper@@QEAA_NXZ", sar_GetFlagTransmitted)
EXPORT("?GetFlagTransmitted@SubscriptionAttributeReference@OMSpWrapper@@QEAA_N_N@Z", sar_GetFlagTransmittedReset)
EXPORT("?SetFlagTransmitted@SubscriptionAttributeReference@OMSpWrapper@@QEAAX_N@Z", sar_SetFlagTransmitted)
EXPORT("?getUserId@SubscriptionAttributeReference@OMSpWrapper@@QEAA_KXZ", sar_GetUserId)
EXPORT("?getObjectState@SubscriptionAttributeReference@OMSpWrapper@@QEAAEXZ", sar_GetObjectState)
EXPORT("?getAccessResult@SubscriptionAttributeReference@OMSpWrapper@@QEAAEXZ", sar_GetAccessResult)
EXPORT("?getTargetRID@SubscriptionAttributeReference@OMSpWrapper@@QEAAIXZ", sar_GetTargetRID)
EXPORT("?getTargetAID@SubscriptionAttributeReference@OMSpWrapper@@QEAAIXZ", sar_GetTargetAID)
