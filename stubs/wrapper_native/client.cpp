// Stand-in for wrapper_native (see stand_in.h): the client (Root), its session container,
// sessions and addresses. Sessions are records of what they were created with; nothing is
// connected.
#include "stand_in.h"

#include <openssl/sha.h>

#include <set>

namespace {

using namespace si;

bool g_started = false;

struct Addr : Entity {
    bool inet = false;
    std::string address;
    int type = 0;
    bool isLocal = false;
    std::string host;
    uint16_t port = 0;

    std::string text() const { return inet ? host + ":" + std::to_string(port) : address; }
    bool empty() const { return inet ? host.empty() : address.empty(); }
};

struct Session : Entity {
    Addr remote, local;
    bool hasLocal = false;
    uint8_t proxyPolicy = 0;
    Session* parent = nullptr;  // set for a virtual session
};

struct Sessions : Entity {
    std::vector<Session*> list;

    Sessions();
    ~Sessions() override;
    bool holds(Session* s) const
    {
        for (Session* x : list)
            if (x == s)
                return true;
        return false;
    }
    void clear()
    {
        for (Session* s : list)
            release(s);
        list.clear();
    }
};

std::set<Sessions*>& containers()
{
    static std::set<Sessions*> all;
    return all;
}

Sessions::Sessions() { containers().insert(this); }
Sessions::~Sessions()
{
    containers().erase(this);
    clear();
}

}  // namespace

namespace si {

// The file system (rfa.cpp) belongs to the device: every session to its address sees it.
Entity** session_files(void* sessionWrapper)
{
    static std::map<std::string, Entity*> devices;
    Session* s = as<Session>(sessionWrapper);
    return s ? &devices[s->remote.text()] : nullptr;
}

}  // namespace si

// ---- Root ------------------------------------------------------------------------------

API void* root_ctor(void* self)
{
    LOCK;
    init_object(self, object_vtable, the_root());
    static_cast<void**>(self)[3] = nullptr;
    return self;
}

API int64_t root_StartClient(void*)
{
    LOCK;
    g_started = true;
    return status(OK, GenOk);
}

// Stopping the client deletes every session and disables the session management.
API void root_StopClient(void*)
{
    LOCK;
    for (Sessions* c : containers())
        c->clear();
    g_started = false;
}

API int64_t root_SetRIDRange(void* self, uint32_t start, uint32_t end)
{
    LOCK;
    RootNode* r = as<RootNode>(self);
    if (!r || start == 0 || start > end)
        return status(InvalidArgumentValue, GenInvalidRange);
    r->ridStart = r->nextRid = start;
    r->ridEnd = end;
    return status(OK, GenOk);
}

API void root_GetRIDRange(void* self, uint32_t* start, uint32_t* end)
{
    LOCK;
    RootNode* r = as<RootNode>(self);
    *start = r ? r->ridStart : 0;
    *end = r ? r->ridEnd : 0;
}

// The next RID of the range that no object uses; each call moves on. 0 when the range is used
// up or none was set.
API uint32_t root_GetFreeRid(void* self)
{
    LOCK;
    RootNode* r = as<RootNode>(self);
    if (!r || r->ridStart == 0)
        return 0;
    for (uint64_t rid = r->nextRid; rid <= r->ridEnd; rid++) {
        if (find_object((uint32_t)rid))
            continue;
        r->nextRid = (uint32_t)rid + 1;
        return (uint32_t)rid;
    }
    return 0;
}

API uint32_t root_GetCacheCount() { LOCK; return (uint32_t)registry().size(); }

API int64_t root_GetSHA1Hash(void*, const uint8_t* text, uint32_t len, uint8_t** hash, uint8_t* size)
{
    LOCK;
    if (!text && len)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    *hash = (uint8_t*)malloc(SHA_DIGEST_LENGTH);
    SHA1(text, len, *hash);
    *size = SHA_DIGEST_LENGTH;
    return status(OK, GenOk);
}

API void root_ReleaseGetSHA1Hash(void*, uint8_t* value) { LOCK; free(value); }

// Points the given container wrapper at this client's session container.
API void* root_GetClientSessionsContainer(void* self, void* container)
{
    LOCK;
    RootNode* r = as<RootNode>(self);
    if (!r || !container)
        return nullptr;
    if (!r->sessions)
        r->sessions = retain(new Sessions());
    assign(container, r->sessions);
    return container;
}

EXPORT("??0Root@OMSpWrapper@@QEAA@XZ", root_ctor)
EXPORT("?StartClient@Root@OMSpWrapper@@QEAA_JXZ", root_StartClient)
EXPORT("?StopClient@Root@OMSpWrapper@@QEAAXXZ", root_StopClient)
EXPORT("?SetRIDRange@Root@OMSpWrapper@@QEAA_JII@Z", root_SetRIDRange)
EXPORT("?GetRIDRange@Root@OMSpWrapper@@QEAAXAEAI0@Z", root_GetRIDRange)
EXPORT("?GetFreeRid@Root@OMSpWrapper@@QEAAIXZ", root_GetFreeRid)
EXPORT("?GetCacheCount@Root@OMSpWrapper@@SAIXZ", root_GetCacheCount)
EXPORT("?GetSHA1Hash@Root@OMSpWrapper@@QEAA_JQEAEIAEAPEAEAEAE@Z", root_GetSHA1Hash)
EXPORT("?ReleaseGetSHA1Hash@Root@OMSpWrapper@@QEAAXPEAE@Z", root_ReleaseGetSHA1Hash)
EXPORT("?GetClientSessionsContainer@Root@OMSpWrapper@@QEAAPEAVClientSessions@2@PEAV32@@Z", root_GetClientSessionsContainer)

// ---- ClientSessions -------------------------------------------------------------------------

API void* sessions_ctor(void* self)
{
    LOCK;
    init_object(self, object_vtable, new Sessions());
    return self;
}

API int64_t sessions_CreateSession(void* self, void* remote, void* local, uint8_t proxy, void* session, int blocal)
{
    LOCK;
    Sessions* c = as<Sessions>(self);
    Addr* r = as<Addr>(remote);
    Addr* l = as<Addr>(local);
    if (!c || !session)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    if (!g_started)
        return status(ServiceNotAvailable, GenServiceNotAvailable);
    if (!r || r->empty() || (blocal && (!l || l->empty())))
        return status(ServiceInvalidAddress, GenInvalidAddress);
    Session* s = new Session();
    s->remote = *r;
    s->hasLocal = blocal != 0;
    if (s->hasLocal)
        s->local = *l;
    s->proxyPolicy = proxy;
    c->list.push_back(static_cast<Session*>(retain(s)));
    assign(session, s);
    return status(OK, GenOk);
}

API int64_t sessions_CreateVirtualSession(void* self, void* session, void* virtualSession)
{
    LOCK;
    Sessions* c = as<Sessions>(self);
    Session* s = as<Session>(session);
    if (!c || !s || !c->holds(s) || !virtualSession)
        return status(ServiceInvalidSession, GenInvalidSession);
    Session* v = new Session();
    v->remote = s->remote;
    v->local = s->local;
    v->hasLocal = s->hasLocal;
    v->proxyPolicy = s->proxyPolicy;
    v->parent = s;
    c->list.push_back(static_cast<Session*>(retain(v)));
    assign(virtualSession, v);
    return status(OK, GenOk);
}

API int64_t sessions_DestroySession(void* self, void* session)
{
    LOCK;
    Sessions* c = as<Sessions>(self);
    Session* s = as<Session>(session);
    if (!c || !s || !c->holds(s))
        return status(ServiceInvalidSession, GenInvalidSession);
    for (size_t i = 0; i < c->list.size(); i++) {
        if (c->list[i] == s || c->list[i]->parent == s) {
            release(c->list[i]);
            c->list.erase(c->list.begin() + i--);
        }
    }
    return status(OK, GenOk);
}

// Nothing is ever pending here.
API void sessions_CancelPendingOperations() { LOCK;}

EXPORT("??0ClientSessions@OMSpWrapper@@QEAA@XZ", sessions_ctor)
EXPORT("?CreateSession@ClientSessions@OMSpWrapper@@QEAA_JPEAVOMS_ACE_Addr@2@0EPEAVClientSession@2@_N@Z", sessions_CreateSession)
EXPORT("?CreateVirtualSession@ClientSessions@OMSpWrapper@@QEAA_JPEAVClientSession@2@0@Z", sessions_CreateVirtualSession)
EXPORT("?DestroySession@ClientSessions@OMSpWrapper@@QEAA_JPEAVClientSession@2@@Z", sessions_DestroySession)
EXPORT("?CancelPendingOperations@ClientSessions@OMSpWrapper@@SAXXZ", sessions_CancelPendingOperations)

// ---- ClientSession ---------------------------------------------------------------------------

// The session services that managed code can reach through the vtable (slots 2 to 8) are not
// part of this stand-in.
API int64_t session_NotImplemented(void*) { LOCK; return status(NotImplemented, GenOk); }
API uint32_t session_ServerSessionRID(void*) { LOCK; return 0; }

static void* session_vtable[] = {
    (void*)obj_SetObject, (void*)obj_SetObject, (void*)session_NotImplemented, (void*)session_NotImplemented,
    (void*)session_NotImplemented, (void*)session_NotImplemented, (void*)session_NotImplemented,
    (void*)session_NotImplemented, (void*)session_NotImplemented, (void*)session_ServerSessionRID};

API void* session_ctor(void* self)
{
    LOCK;
    init_object(self, session_vtable, nullptr);
    memset(static_cast<char*>(self) + 16, 0, 32);
    return self;
}

API void session_ReleaseAddressString(void* p) { LOCK; free(p); }

EXPORT("??0ClientSession@OMSpWrapper@@QEAA@XZ", session_ctor)
EXPORT("?ReleaseAddressString@ClientSession@OMSpWrapper@@SAXPEAX@Z", session_ReleaseAddressString)

// ---- OMS_ACE_Addr, OMS_ACE_INET_Addr ----------------------------------------------------------

// Slot 0 of an address's vtable is its virtual destructor.
API void addr_dtor(void* self, int) { LOCK; assign(self, nullptr); }
static void* addr_vtable[] = {(void*)addr_dtor};

API void* addr_ctor(void* self)
{
    LOCK;
    init(self, addr_vtable, new Addr());
    return self;
}

API void* inet_ctor(void* self)
{
    LOCK;
    Addr* a = new Addr();
    a->inet = true;
    init(self, addr_vtable, a);
    return self;
}

API void* addr_cctor(void* self, void* other)
{
    LOCK;
    Addr* o = as<Addr>(other);
    init(self, addr_vtable, o ? new Addr(*o) : new Addr());
    ent(self)->refs = 1;
    return self;
}

API int64_t addr_SetAddress(void* self, const char* address, int type, int isLocal)
{
    LOCK;
    Addr* a = as<Addr>(self);
    if (!a || !address || !*address)
        return status(InvalidArgumentValue, GenInvalidAddress);
    a->address = address;
    a->type = type;
    a->isLocal = isLocal != 0;
    if (a->inet) {
        std::string s = address;
        size_t colon = s.rfind(':');
        a->host = s.substr(0, colon);
        a->port = colon == std::string::npos ? 0 : (uint16_t)atoi(s.c_str() + colon + 1);
    }
    return status(OK, GenOk);
}

// A copy the caller frees with ClientSession::ReleaseAddressString.
API char* addr_GetAddress(void* self)
{
    LOCK;
    Addr* a = as<Addr>(self);
    return a ? dup_string(a->text()) : nullptr;
}

API int64_t inet_SetHost(void* self, const char* host, uint16_t port)
{
    LOCK;
    Addr* a = as<Addr>(self);
    if (!a || !host || !*host)
        return status(InvalidArgumentValue, GenInvalidAddress);
    a->host = host;
    a->port = port;
    return status(OK, GenOk);
}

API const char* inet_GetHostName(void* self)
{
    LOCK;
    Addr* a = as<Addr>(self);
    return a ? a->host.c_str() : nullptr;
}

API void inet_SetHostName(void* self, const char* name)
{
    LOCK;
    if (Addr* a = as<Addr>(self))
        a->host = name ? name : "";
}

API uint16_t inet_GetPort(void* self)
{
    LOCK;
    Addr* a = as<Addr>(self);
    return a ? a->port : 0;
}

API void inet_SetPort(void* self, uint16_t port)
{
    LOCK;
    if (Addr* a = as<Addr>(self))
        a->port = port;
}

EXPORT("??0OMS_ACE_Addr@OMSpWrapper@@QEAA@XZ", addr_ctor)
EXPORT("??0OMS_ACE_Addr@OMSpWrapper@@QEAA@AEBV01@@Z", addr_cctor)
EXPORT("?SetAddress@OMS_ACE_Addr@OMSpWrapper@@QEAA_JPEBDH_N@Z", addr_SetAddress)
EXPORT("?GetAddress@OMS_ACE_Addr@OMSpWrapper@@QEAAPEAXXZ", addr_GetAddress)
EXPORT("??0OMS_ACE_INET_Addr@OMSpWrapper@@QEAA@XZ", inet_ctor)
EXPORT("??0OMS_ACE_INET_Addr@OMSpWrapper@@QEAA@AEBV01@@Z", addr_cctor)
EXPORT("?SetHost@OMS_ACE_INET_Addr@OMSpWrapper@@QEAA_JPEBDG@Z", inet_SetHost)
EXPORT("?GetHostName@OMS_ACE_INET_Addr@OMSpWrapper@@QEAAPEBDXZ", inet_GetHostName)
EXPORT("?SetHostName@OMS_ACE_INET_Addr@OMSpWrapper@@QEAAXPEBD@Z", inet_SetHostName)
EXPORT("?GetPort@OMS_ACE_INET_Addr@OMSpWrapper@@QEAAGXZ", inet_GetPort)
EXPORT("?SetPort@OMS_ACE_INET_Addr@OMSpWrapper@@QEAAXG@Z", inet_SetPort)
