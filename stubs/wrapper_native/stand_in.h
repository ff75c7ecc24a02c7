// Stand-in for the native library wrapper_native, which is not part of this repository and
// cannot be had. It is not the real library: it keeps in memory what callers hand it and hands
// it back, so each job's result comes from the caller's input. It talks to no device and sends
// nothing over a network.
//
// Every function is extern "C" and is exported under the exact (MSVC-mangled) EntryPoint string
// that the C# binding names, through EXPORT.
#pragma once

#include <cstdint>
#include <cstdlib>
#include <cstring>
#include <map>
#include <mutex>
#include <string>
#include <vector>

#define API extern "C" __attribute__((used))
// Every entry point holds the one lock of the library: callers may come from several threads
// (finalizers dispose wrappers on their own thread); a callback may re-enter on the same thread.
#define LOCK std::lock_guard<std::recursive_mutex> lock_(si::big_lock())
#define EXPORT(sym, fn) __asm__(".globl \"" sym "\"\n\t.set \"" sym "\", " #fn "\n");

namespace si {

std::recursive_mutex& big_lock();

// Everything a wrapper points at. Wrappers and containers hold counted references.
struct Entity {
    virtual ~Entity() {}
    int refs = 0;
};

inline Entity* retain(Entity* e) { if (e) e->refs++; return e; }
inline void release(Entity* e) { if (e && --e->refs <= 0) delete e; }

// The start of every wrapper's native memory: a vtable pointer, then the stand-in's entity.
struct Inst {
    void** vfptr;
    Entity* ent;
};

struct Node;
struct Listener {
    Node* node;   // counted
    int kind;
    void* cb;
};

// The Object family's wrappers carry, after the entity, the notifications registered through them
// (m_notification_list_ptr); they go when the wrapper is destroyed.
struct ObjectInst : Inst {
    std::vector<Listener>* listeners;
};

void init_object(void* self, void** vtable, Entity* e);   // init, with no notifications yet

inline Entity* ent(void* self) { return self ? static_cast<Inst*>(self)->ent : nullptr; }
template <class T> T* as(void* self) { return dynamic_cast<T*>(ent(self)); }

// Points the wrapper at e (counted), dropping what it pointed at before.
void assign(void* self, Entity* e);
// Fills a wrapper's memory: vtable at 0, entity at 8.
void init(void* self, void** vtable, Entity* e);

// The vtable of the Object family: slot 0 SetObject(Object*), slot 1 SetObject(void*).
extern void* object_vtable[];

// Status codes: see error.cpp. Codes and generic codes are those of the facade's ErrorCode and
// GenericErrorCode.
enum Code {
    OK = 0,
    InvalidValueType = -2,
    InvalidArgumentValue = -3,
    CardinalityOverflow = -13,
    ObjectNotFound = -12,
    ClassNotFound = -14,
    NoMoreDataAvailable = -22,
    ReadingDataError = -21,
    ObjectExistsWithSameID = -29,
    InvalidRID = -30,
    InvalidAID = -32,
    ClassNotAllowed = -38,
    CannotCreateAbstractObject = -45,
    LinkNotFound = -48,
    DuplicateLink = -52,
    NoFreeRID = -54,
    DuplicateRID = -60,
    InvalidValueRange = -61,
    CompositionNotAllowed = -74,
    ObjectAlreadyInTree = -93,
    ObjectIsLocked = -51,
    NotImplemented = -95,
    ExclusiveLocked = -154,
    LockingStrategyNotInProgress = -155,
    LockingStrategyAlreadyInQueue = -156,
    ChildLocked = -157,
    LockingCounterUnderflow = -160,
    TreeLockedAgainstDeletion = -162,
    ExclusiveLockedAgainstDeletion = -165,
    ObjectNotLocked = -167,
    FileOpenError = -201,
    DirectoryRemoveError = -218,
    FileInvalidAccess = -219,
    DirectoryNotFound = -40,
    InvalidFileHandle = -11,
    InvalidState = -263,
    InvalidLID = -255,
    MessageDirAlreadyExists = 36,
    FileWriteError = -226,
    StoreWrongFormat = -232,
    FileNotFound = -215,
    StoreNotExisting = -266,
    NullPointer = -246,
    MessageLockPending = 8,
    ServiceInvalidAddress = -104,
    ServiceInvalidSession = -106,
    ServiceNotAvailable = -108,
};
enum Generic {
    GenOk = 0,
    GenCardinalityOverflow = 5,
    GenClassNotAllowed = 7,
    GenInvalidAttributeIdentifier = 8,
    GenInvalidDatatype = 9,
    GenInvalidObjectIdentifier = 10,
    GenInvalidPlacement = 11,
    GenInvalidRange = 13,
    GenNotLinked = 15,
    GenInvalidSession = 14,
    GenInvalidAddress = 19,
    GenObjectIsLocked = 34,
    GenObjectOrAttributeAlreadyExist = 37,
    GenInvalidStorageFormat = 27,
    GenInvalidFileName = 42,
    GenGeneralPathNotFound = 68,
    GenGeneralEndOfFile = 69,
    GenGeneralFSWriteProtected = 70,
    GenInvalidArgumentValue = 43,
    GenSourceFileNotExisting = 63,
    GenServiceNotAvailable = 85,
};
int64_t status(int code, int generic);
inline int64_t ok() { return status(OK, GenOk); }
inline bool failed(int64_t s) { return s < 0; }

char* dup_string(const std::string& s);

// ---- Values -------------------------------------------------------------------------------------

// Value types: the scalar type in the low 24 bits, the array kind above them. The numbers are
// those of the facade's ScalarValueType(V2) and ArrayValueType.
enum Scalar {
    VT_VOID, VT_BOOL, VT_UINT8, VT_UINT16, VT_UINT32, VT_UINT64, VT_INT8, VT_INT16, VT_INT32,
    VT_INT64, VT_BITSET8, VT_BITSET16, VT_BITSET32, VT_BITSET64, VT_REAL32, VT_REAL64,
    VT_TIMESTAMP, VT_TIMESPAN, VT_RID, VT_AID, VT_BLOB, VT_STRING, VT_VARIANT, VT_STRUCT,
    VT_WSTRING, VT_S7_STRING, VT_S7_WSTRING
};
enum ArrayKind { AK_SCALAR, AK_FIX, AK_DYN, AK_SPARSE, AK_MULTIDIM };
inline uint32_t scalar_of(uint32_t vt) { return vt & 0xFFFFFF; }
inline uint32_t array_of(uint32_t vt) { return vt >> 24; }
inline uint32_t make_vt(uint32_t scalar, uint32_t array) { return (scalar & 0xFFFFFF) | array << 24; }
uint32_t element_size(uint32_t vt);   // 0 for types whose elements have their own length
bool individual_length(uint32_t vt);

// A value: a scalar's bytes, or an array's elements by index (or key, for sparse arrays).
// A struct value also records its type info and layout.
struct Val : Entity {
    uint32_t vt = 0;
    std::vector<uint8_t> data;
    std::map<uint32_t, Val*> elems;
    bool valid = false;
    uint32_t typeinfoRid = 0;      // struct values and blobs
    uint64_t modTime = 0;
    bool classic = false;
    uint32_t flags = 0;            // blob and struct value flags
    void* stream = nullptr;        // a streamed value: the native streaming interface of the caller

    ~Val() override;
    void clear();
    Val* copy() const;
    void assign(const Val& other);  // deep copy of other's content
    bool equals(const Val& other) const;
    template <class T> void set_scalar(uint32_t scalar, T v)
    {
        clear();
        vt = scalar;
        data.resize(sizeof(T));
        memcpy(data.data(), &v, sizeof(T));
        valid = true;
    }
};

Val* val_of(void* valueWrapper);             // the wrapper's value (created when missing)

// ---- Objects and the metamodel ------------------------------------------------------------------

struct ClassDef;
struct AssocDef;

const uint32_t F_STREAMING = 0x10000;   // variable flag of a streamed attribute

struct VarDef : Entity {
    uint32_t aid = 0;
    std::string name;
    uint32_t vt = 0;
    int32_t sdt = 0;
    uint32_t flags = 0;
    uint32_t structRid = 0;
    std::vector<int32_t> enumValues;
    uint32_t designTimeMaxCount = 0;
    ClassDef* owner = nullptr;          // class, or struct, that declares it
    Val* defaultValue = nullptr;
};

struct AssocDef : Entity {
    uint32_t aid = 0;
    std::string name;
    bool composition = false;
    bool roleA = true;
    uint32_t owner = 0;                 // class RID of this end
    uint32_t target = 0;                // class RID of the other end
    uint32_t minCard = 0, maxCard = 0;
    uint32_t flags = 0;
    uint32_t qualifierAid = 0;
    AssocDef* opposite = nullptr;
    AssocDef* base = nullptr;           // composition this one refines
};

struct ClassDef : Entity {
    uint32_t rid = 0;
    std::string name;
    uint32_t base = 0;
    uint32_t flags = 0;
    uint32_t instanceFlags = 0;
    bool isStruct = false;
    uint64_t modTime = 0;
    std::vector<VarDef*> vars;
    std::vector<AssocDef*> assocs;
};

ClassDef* find_class(uint32_t rid);          // classes and structs
bool is_kind_of(uint32_t classRid, uint32_t baseRid);
VarDef* find_var(const ClassDef* c, uint32_t aid);   // through the base classes
AssocDef* find_assoc(const ClassDef* c, uint32_t aid);
void all_vars(const ClassDef* c, std::vector<VarDef*>& out, bool baseFirst);
void all_assocs(const ClassDef* c, std::vector<AssocDef*>& out);
uint32_t struct_length(const ClassDef* s);

// An object of the tree.
struct Node : Entity {
    uint32_t rid = 0;
    uint32_t ns = 0;
    ClassDef* cls = nullptr;
    Node* parent = nullptr;
    Node* passiveParent = nullptr;
    AssocDef* comp = nullptr;                         // the composition it is a child through
    std::vector<Node*> children;                      // counted
    std::map<uint32_t, Val*> attrs;                   // by AID, counted
    std::map<uint32_t, std::vector<uint32_t>> links;  // association AID -> target RIDs
    uint32_t flags = 0;
    std::string name;
    bool hasName = false;
    bool deleted = false;
    std::map<int, std::vector<void*>> callbacks;      // notification kind -> native callbacks
    // Locks: counters, the strategies that hold a lock and those that wait for one.
    uint16_t againstDeletion = 0, forDeletion = 0, writeLocks = 0, readLocks = 0;
    uint8_t treeAgainstDeletion = 0;
    bool tryWriteLocked = false;
    std::vector<Entity*> activeStrategies;
    std::vector<std::pair<Entity*, int>> waitingStrategies;

    ~Node() override;
};

// The root of the object tree: there is one client, so every Root wrapper shares it.
struct RootNode : Node {
    uint32_t ridStart = 0, ridEnd = 0, nextRid = 0;
    Entity* sessions = nullptr;
};
RootNode* the_root();

// Notifications: the kinds, and the calls made when something happens to an object.
enum Notify {
    N_AFTER_ADD, N_AFTER_ADD_CHILD, N_AFTER_ADD_LINK, N_AFTER_WRITE, N_AFTER_WRITE_SUBRANGES,
    N_BEFORE_DELETE, N_BEFORE_DELETE_CHILD, N_BEFORE_REMOVE_LINK
};
void notify(Node* n, int kind, Node* other = nullptr, AssocDef* assoc = nullptr, uint32_t aid = 0,
            const uint32_t* aids = nullptr, uint32_t count = 0, Val* value = nullptr);

const uint32_t RID_UNDEFINED = 0;
// The object RID the facade sends when the caller names none: a free RID is chosen.
const uint32_t RID_NOT_GIVEN = 210;

std::map<uint32_t, Node*>& registry();       // live objects by RID
Node* find_object(uint32_t rid);
uint32_t auto_rid();                         // a RID no object uses
bool register_rid(Node* n, uint32_t rid);
void remove_subtree(Node* n);                // unregisters n and its children, releases them
int64_t check_deletable(Node* n);            // fails when a lock keeps n or a child from deletion
Node* guarded_node(void* guardWrapper);      // the object a GuardedObject wrapper guards
int64_t register_subtree(Node* n);           // gives n and its children their RIDs in the registry
Entity** session_files(void* sessionWrapper); // the file system slot of a session's device, or null
// Streamed attributes: the bytes a caller's source gives, and the bytes handed to its target.
int64_t stream_in(void* intf, uint32_t rid, uint32_t aid, std::vector<uint8_t>& out);
int64_t stream_out(void* intf, uint32_t rid, uint32_t aid, const std::vector<uint8_t>& data);

// Struct values and blobs laid out by a struct: reading and writing a member, or a blob's
// special LIDs.
int64_t struct_get(Val* v, const uint32_t* address, uint32_t count, Val* out);
int64_t struct_set(Val* v, const uint32_t* address, uint32_t count, const Val& in);

}  // namespace si

// SetObject of the Object family: the wrapper takes on the entity of another wrapper.
API int64_t obj_SetObject(void* self, void* other);
