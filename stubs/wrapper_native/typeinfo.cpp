// Stand-in for wrapper_native (see stand_in.h): type infos, the structures whose members a
// caller adds one by one. It is a stand-in for a layout engine, not one: members are kept in the
// order added and laid out plainly, one after another by each type's element size (an offset the
// caller gives is kept), so lengths, offsets and sizes come from what was added. Its CRC is
// computed over the members' descriptions.
#include "stand_in.h"

#include <zlib.h>

using namespace si;

namespace {

// Soft data types (the facade's SoftDataType) and their sizes and value types.
enum { SDT_BOOL = 1, SDT_STRUCT = 0x11, SDT_STRING = 0x13, SDT_MULTI_FB = 0x15, SDT_BBOOL = 40, SDT_WSTRING = 0x3e };
const uint32_t INSTANCE_RETAIN = 0x2000000;
// Bits of a member's StructTypeFlag: which offset records it carries.
enum { HAS_SM = 1, HAS_SMB = 2, HAS_PM = 4, HAS_PMB = 8, HAS_MM = 16, HAS_SP = 32, HAS_FBP = 64 };

struct SdtInfo {
    int32_t sdt;
    uint32_t size, vt;
};
const SdtInfo SDTS[] = {
    {1, 1, VT_BOOL},     {2, 1, VT_BITSET8},   {3, 1, VT_INT8},      {4, 2, VT_BITSET16}, {5, 2, VT_INT16},
    {6, 4, VT_BITSET32}, {7, 4, VT_INT32},     {8, 4, VT_REAL32},    {9, 2, VT_UINT16},   {0xa, 4, VT_UINT32},
    {0xb, 4, VT_INT32},  {0xe, 8, VT_UINT64},  {40, 1, VT_BOOL},     {0x30, 8, VT_REAL64}, {0x31, 8, VT_UINT64},
    {50, 8, VT_INT64},   {0x33, 8, VT_BITSET64}, {0x34, 1, VT_UINT8}, {0x35, 2, VT_UINT16}, {0x36, 4, VT_UINT32},
    {0x37, 1, VT_INT8},  {0x3d, 2, VT_UINT16}, {0x40, 8, VT_TIMESPAN}, {0x42, 8, VT_TIMESTAMP},
};

const SdtInfo* sdt_info(int32_t sdt)
{
    for (const SdtInfo& s : SDTS)
        if (s.sdt == sdt)
            return &s;
    return nullptr;
}

struct Member {
    std::string name;
    uint32_t lid = 0, instanceFlags = 0, additionalInfo = 0, dim = 0, vtSmallType = 0;
    int32_t sdt = 0, svt = 0;
    uint8_t structTypeFlag = 0;
    std::vector<int32_t> lowerBounds;
    std::vector<uint32_t> counts;
    uint32_t fbp[3] = {0, 0, 0}, sp[2] = {0, 0};
    uint32_t pm[4] = {0, 0, 0, 0};           // accessability, section, tcom offset, offset
    uint32_t pmb[4] = {0, 0, 0, 0};
    uint8_t pmbBits[2] = {0, 0};
    uint32_t sm[3] = {0, 0, 0};              // accessability, offset classic, offset nena
    uint32_t smb[3] = {0, 0, 0};
    uint8_t smbBits[2] = {0, 0};
    uint32_t mm[6] = {0, 0, 0, 0, 0, 0};     // accessability, section, tcom, classic, retain, volatile
    uint32_t offset = 0, size = 0;           // the plain layout

    bool nested() const { return sdt == SDT_STRUCT || sdt == SDT_MULTI_FB; }
    bool string() const { return sdt == SDT_STRING || sdt == SDT_WSTRING; }
};

struct TypeInfoEnt : ClassDef {
    int32_t structureType = -1;
    std::vector<Member> members;
    bool ended = false;
    uint32_t tcomSize = 0, volatileHeaderSize = 0;
    uint64_t reserveDataModified = 0;
    bool hasReserve = false, hasAdditionalInfo = false;
    uint32_t reserve[3] = {0, 0, 0};
    uint16_t additionalInfo = 0;
};

uint32_t length_of(const TypeInfoEnt* t)
{
    uint32_t len = 0;
    for (const Member& m : t->members)
        len = std::max(len, m.offset + m.size);
    return len;
}

uint32_t element_bytes(const Member& m)
{
    if (m.string())
        return (m.sdt == SDT_WSTRING ? 4 + 2 * m.additionalInfo : 2 + m.additionalInfo);
    if (m.nested()) {
        ClassDef* s = find_class(m.additionalInfo);
        return s && s->isStruct ? struct_length(s) : 0;
    }
    const SdtInfo* i = sdt_info(m.sdt);
    return i ? i->size : 4;
}

uint32_t member_crc(const Member& m, bool v2)
{
    // V2 starts from its own seed. crc32 with a null buffer gives 0 whatever it was handed, so
    // empty parts are left out.
    uLong crc = v2 ? 0x5632 : 0L;
    if (!m.name.empty())
        crc = crc32(crc, (const Bytef*)m.name.data(), (uInt)m.name.size());
    uint32_t fields[] = {m.lid, (uint32_t)m.sdt, m.additionalInfo, m.dim, m.vtSmallType, m.instanceFlags};
    crc = crc32(crc, (const Bytef*)fields, sizeof fields);
    if (!m.counts.empty())
        crc = crc32(crc, (const Bytef*)m.counts.data(), (uInt)(m.counts.size() * 4));
    return (uint32_t)crc;
}

template <class T> T at(const uint8_t* p, size_t off) { T x; memcpy(&x, p + off, sizeof(T)); return x; }

// Reads the binding InternalMemberCreation record.
Member read_member(const uint8_t* p)
{
    Member m;
    const char* name = at<const char*>(p, 0);
    if (name)
        m.name.assign(name, at<uint32_t>(p, 8));
    m.lid = at<uint32_t>(p, 12);
    m.sdt = at<int32_t>(p, 16);
    m.svt = at<int32_t>(p, 20);
    m.instanceFlags = at<uint32_t>(p, 24);
    m.additionalInfo = at<uint32_t>(p, 28);
    m.dim = at<uint32_t>(p, 32);
    m.vtSmallType = at<uint32_t>(p, 40);
    m.structTypeFlag = p[44];
    const int32_t* lb = at<const int32_t*>(p, 48);
    if (lb)
        m.lowerBounds.assign(lb, lb + at<uint32_t>(p, 56));
    const uint32_t* counts = at<const uint32_t*>(p, 64);
    if (counts)
        m.counts.assign(counts, counts + at<uint32_t>(p, 72));
    memcpy(m.fbp, p + 76, 12);
    memcpy(m.sp, p + 88, 8);
    memcpy(m.pm, p + 96, 16);
    memcpy(m.pmb, p + 112, 16);
    memcpy(m.pmbBits, p + 128, 2);
    memcpy(m.sm, p + 132, 12);
    memcpy(m.smb, p + 144, 12);
    memcpy(m.smbBits, p + 156, 2);
    memcpy(m.mm, p + 160, 24);
    return m;
}

// ---- the TypeInfo family's vtable: SetObject, SetObject, AddMember, AddMemberEnd ----------------

int64_t ti_AddMember(void* self, const uint8_t* record)
{
    LOCK;
    TypeInfoEnt* t = as<TypeInfoEnt>(self);
    if (!t || !record)
        return status(NullPointer, GenInvalidArgumentValue);
    if (t->ended)
        return status(InvalidState, GenInvalidArgumentValue);
    Member m = read_member(record);
    for (const Member& o : t->members)
        if (o.lid == m.lid)
            return status(InvalidLID, GenInvalidAttributeIdentifier);
    uint32_t count = 1;
    for (uint32_t c : m.counts)
        count *= c;
    m.size = element_bytes(m) * count;
    m.offset = length_of(t);
    if (m.structTypeFlag & HAS_SM)
        m.offset = m.sm[1];
    else if (m.structTypeFlag & HAS_SMB)
        m.offset = m.smb[1];
    else if (m.structTypeFlag & HAS_PM)
        m.offset = m.pm[3];
    else if (m.structTypeFlag & HAS_PMB)
        m.offset = m.pmb[3];
    t->members.push_back(m);
    return ok();
}

int64_t ti_AddMemberEnd(void* self)
{
    LOCK;
    TypeInfoEnt* t = as<TypeInfoEnt>(self);
    if (!t)
        return status(NullPointer, GenInvalidArgumentValue);
    t->ended = true;
    return ok();
}

void* ti_vtable[] = {(void*)obj_SetObject, (void*)obj_SetObject, (void*)ti_AddMember, (void*)ti_AddMemberEnd};

void* make(void* self, int32_t structureType)
{
    TypeInfoEnt* t = new TypeInfoEnt();
    t->isStruct = true;
    t->structureType = structureType;
    init_object(self, ti_vtable, t);
    return self;
}

struct Cursor : Entity {
    TypeInfoEnt* ti = nullptr;   // counted
    size_t index = 0;
    ~Cursor() override { release(ti); }
    const Member* current() const { return ti && index < ti->members.size() ? &ti->members[index] : nullptr; }
};

const Member* member_of(void* self)
{
    Cursor* c = as<Cursor>(self);
    return c ? c->current() : nullptr;
}

}  // namespace

// ---- TypeInfo and its family -------------------------------------------------------------------------

API void* ti_ctor(void* self) { LOCK; return make(self, -1); }
API void* ps_ctor(void* self) { LOCK; return make(self, 0); }
API void* sdb_ctor(void* self) { LOCK; return make(self, 1); }
API void* fbi_ctor(void* self) { LOCK; return make(self, 2); }

API uint32_t ti_GetTypeInfoLengthOf(void* self, int) { LOCK; TypeInfoEnt* t = as<TypeInfoEnt>(self); return t ? length_of(t) : 0; }

// Classic is the whole plain layout, retain the members flagged retain, volatile the header.
API int64_t ti_GetTypeInfoLength(void* self, uint32_t* classic, uint32_t* retain, uint32_t* vol)
{
    LOCK;
    TypeInfoEnt* t = as<TypeInfoEnt>(self);
    if (!t)
        return status(NullPointer, GenInvalidObjectIdentifier);
    *classic = length_of(t);
    *retain = 0;
    for (const Member& m : t->members)
        if (m.instanceFlags & INSTANCE_RETAIN)
            *retain += m.size;
    *vol = t->volatileHeaderSize;
    return ok();
}

API int64_t ti_GetSizeWithReserve(void* self, uint32_t* classic, uint32_t* retain, uint32_t* vol)
{
    LOCK;
    TypeInfoEnt* t = as<TypeInfoEnt>(self);
    if (!t)
        return status(NullPointer, GenInvalidObjectIdentifier);
    if (!t->hasReserve)
        return ti_GetTypeInfoLength(self, classic, retain, vol);
    *classic = t->reserve[0];
    *retain = t->reserve[1];
    *vol = t->reserve[2];
    return ok();
}

// A reserve smaller than the members' length is refused.
API int64_t ti_SetSizeWithReserve(void* self, uint32_t classic, uint32_t retain, uint32_t vol)
{
    LOCK;
    TypeInfoEnt* t = as<TypeInfoEnt>(self);
    if (!t)
        return status(NullPointer, GenInvalidObjectIdentifier);
    if (classic < length_of(t))
        return status(InvalidArgumentValue, GenInvalidRange);
    t->hasReserve = true;
    t->reserve[0] = classic;
    t->reserve[1] = retain;
    t->reserve[2] = vol;
    return ok();
}

API int64_t ti_SetAdditionalInfo(void* self, uint16_t info)
{
    LOCK;
    TypeInfoEnt* t = as<TypeInfoEnt>(self);
    if (!t)
        return status(NullPointer, GenInvalidObjectIdentifier);
    t->additionalInfo = info;
    t->hasAdditionalInfo = true;
    return ok();
}

API int ti_GetAdditionalInfo(void* self, uint16_t* info)
{
    LOCK;
    TypeInfoEnt* t = as<TypeInfoEnt>(self);
    if (!t || !t->hasAdditionalInfo)
        return 0;
    *info = t->additionalInfo;
    return 1;
}

API uint32_t ti_GetVolatileHeaderSize(void* self) { LOCK; TypeInfoEnt* t = as<TypeInfoEnt>(self); return t ? t->volatileHeaderSize : 0; }
API int64_t ti_SetVolatileHeaderSize(void* self, uint32_t size)
{
    LOCK;
    TypeInfoEnt* t = as<TypeInfoEnt>(self);
    if (!t)
        return status(NullPointer, GenInvalidObjectIdentifier);
    t->volatileHeaderSize = size;
    return ok();
}

// The CRC of the member a LID path names, over its description; members of nested types are
// not kept here.
API int64_t ti_CalculateCRC(void* self, const uint32_t* path, uint32_t count, uint32_t* crc, int v2)
{
    LOCK;
    TypeInfoEnt* t = as<TypeInfoEnt>(self);
    if (!t || !path || count == 0)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    for (const Member& m : t->members) {
        if (m.lid != path[0] || count > 1)
            continue;
        *crc = member_crc(m, v2 & 0xFF);
        return ok();
    }
    return status(InvalidLID, GenInvalidAttributeIdentifier);
}

API uint8_t ti_GetFirst(void* self, void* vtsmall)
{
    LOCK;
    TypeInfoEnt* t = as<TypeInfoEnt>(self);
    if (!t || t->members.empty() || !vtsmall)
        return 0;
    Cursor* c = new Cursor();
    c->ti = static_cast<TypeInfoEnt*>(retain(t));
    assign(vtsmall, c);
    return 1;
}

// An AnyPtrPlus address names the same LIDs as the LID path; the path is a copy the caller frees
// with ReleaseAnyPtrPlus.
API int64_t ti_AnyPtrPlus_toOMS(const uint32_t* address, uint32_t len, uint32_t** path, uint32_t* pathLen)
{
    LOCK;
    if (!address || len == 0)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    *path = (uint32_t*)malloc(sizeof(uint32_t) * len);
    memcpy(*path, address, sizeof(uint32_t) * len);
    *pathLen = len;
    return ok();
}

API void ti_ReleaseAnyPtrPlus(void* p) { LOCK; free(p); }
API uint32_t ti_GetTComSize(void* self) { LOCK; TypeInfoEnt* t = as<TypeInfoEnt>(self); return t ? t->tcomSize : 0; }
API void ti_SetTComSize(void* self, uint32_t v) { LOCK; if (TypeInfoEnt* t = as<TypeInfoEnt>(self)) t->tcomSize = v; }
API uint64_t ti_GetReserveDataModified(void* self) { LOCK; TypeInfoEnt* t = as<TypeInfoEnt>(self); return t ? t->reserveDataModified : 0; }
API void ti_SetReserveDataModified(void* self, uint64_t v) { LOCK; if (TypeInfoEnt* t = as<TypeInfoEnt>(self)) t->reserveDataModified = v; }
API int32_t ti_GetStuctureType(void* self) { LOCK; TypeInfoEnt* t = as<TypeInfoEnt>(self); return t ? t->structureType : -1; }
// Only a type info without members may still change its structure type.
API int ti_GetCanChangeStructureType(void* self) { LOCK; TypeInfoEnt* t = as<TypeInfoEnt>(self); return t && t->members.empty(); }

EXPORT("??0TypeInfo@OMSpWrapper@@QEAA@XZ", ti_ctor)
EXPORT("??0PlainStructure@OMSpWrapper@@QEAA@XZ", ps_ctor)
EXPORT("??0SharedDataBlock@OMSpWrapper@@QEAA@XZ", sdb_ctor)
EXPORT("??0FunctionBlockInterface@OMSpWrapper@@QEAA@XZ", fbi_ctor)
EXPORT("??0FirstLevelTypeInfo@OMSpWrapper@@QEAA@XZ", ti_ctor)
EXPORT("?GetTypeInfoLength@TypeInfo@OMSpWrapper@@QEAAI_N@Z", ti_GetTypeInfoLengthOf)
EXPORT("?GetTypeInfoLength@TypeInfo@OMSpWrapper@@QEAA_JAEAI00@Z", ti_GetTypeInfoLength)
EXPORT("?GetSizeWithReserve@TypeInfo@OMSpWrapper@@QEAA_JAEAI00@Z", ti_GetSizeWithReserve)
EXPORT("?SetSizeWithReserve@TypeInfo@OMSpWrapper@@QEAA_JIII@Z", ti_SetSizeWithReserve)
EXPORT("?SetAdditionalInfo@TypeInfo@OMSpWrapper@@QEAA_JG@Z", ti_SetAdditionalInfo)
EXPORT("?GetAdditionalInfo@TypeInfo@OMSpWrapper@@QEAA_NAEAG@Z", ti_GetAdditionalInfo)
EXPORT("?GetVolatileHeaderSize@TypeInfo@OMSpWrapper@@QEAAIXZ", ti_GetVolatileHeaderSize)
EXPORT("?SetVolatileHeaderSize@TypeInfo@OMSpWrapper@@QEAA_JI@Z", ti_SetVolatileHeaderSize)
EXPORT("?CalculateCRC@TypeInfo@OMSpWrapper@@QEAA_JQEAIIAEAI_N@Z", ti_CalculateCRC)
EXPORT("?GetFirst@TypeInfo@OMSpWrapper@@QEAAEPEAVInternalVariableTypeSmall@2@@Z", ti_GetFirst)
EXPORT("?AnyPtrPlus_to_OMS@TypeInfo@OMSpWrapper@@SA_JQEAIIAEAPEAIAEAI@Z", ti_AnyPtrPlus_toOMS)
EXPORT("?ReleaseAnyPtrPlus@TypeInfo@OMSpWrapper@@SAXPEAX@Z", ti_ReleaseAnyPtrPlus)
EXPORT("?GetTComSize@TypeInfo@OMSpWrapper@@QEAAIXZ", ti_GetTComSize)
EXPORT("?SetTComSize@TypeInfo@OMSpWrapper@@QEAAXI@Z", ti_SetTComSize)
EXPORT("?GetReserveDataModified@TypeInfo@OMSpWrapper@@QEAA_KXZ", ti_GetReserveDataModified)
EXPORT("?SetReserveDataModified@TypeInfo@OMSpWrapper@@QEAAX_K@Z", ti_SetReserveDataModified)
EXPORT("?GetStuctureType@TypeInfo@OMSpWrapper@@QEAAHXZ", ti_GetStuctureType)
EXPORT("?GetCanChangeStructureType@TypeInfo@OMSpWrapper@@QEAA_NXZ", ti_GetCanChangeStructureType)

// ---- TypeInfoContainer --------------------------------------------------------------------------------

namespace {
struct SortMode : Entity {
    uint32_t mode = 0;
};
}  // namespace

API void* tic_ctor(void* self) { LOCK; init_object(self, object_vtable, new SortMode()); return self; }
API uint32_t tic_GetMemberSortMode(void* self) { LOCK; SortMode* s = as<SortMode>(self); return s ? s->mode : 0; }
API int64_t tic_SetMemberSortMode(void* self, uint32_t mode)
{
    LOCK;
    SortMode* s = as<SortMode>(self);
    if (!s || mode > 2)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    s->mode = mode;
    return ok();
}

EXPORT("??0TypeInfoContainer@OMSpWrapper@@QEAA@XZ", tic_ctor)
EXPORT("?GetMemberSortMode@TypeInfoContainer@OMSpWrapper@@QEAAIXZ", tic_GetMemberSortMode)
EXPORT("?SetMemberSortMode@TypeInfoContainer@OMSpWrapper@@QEAA_JI@Z", tic_SetMemberSortMode)

// ---- InternalVariableTypeSmall: a cursor over a type info's members -----------------------------------

API void* vts_ctor(void* self) { LOCK; init(self, nullptr, nullptr); return self; }
API void vts_dtor(void* self) { LOCK; assign(self, nullptr); }

API int vts_Advance(void* self)
{
    LOCK;
    Cursor* c = as<Cursor>(self);
    if (!c || !c->current())
        return 0;
    c->index++;
    return c->current() != nullptr;
}

API uint8_t vts_CopyCurrent(void* self, void* target)
{
    LOCK;
    Cursor* c = as<Cursor>(self);
    if (!c || !c->current() || !target)
        return 0;
    Cursor* copy = new Cursor();
    copy->ti = static_cast<TypeInfoEnt*>(retain(c->ti));
    copy->index = c->index;
    assign(target, copy);
    return 1;
}

static uint32_t oms_type(const Member& m)
{
    if (m.nested())
        return VT_STRUCT;
    if (m.string())
        return m.sdt == SDT_WSTRING ? VT_WSTRING : VT_S7_STRING;
    const SdtInfo* i = sdt_info(m.sdt);
    return i ? i->vt : VT_VOID;
}

API uint32_t vts_GetCompleteValueType(void* self)
{
    LOCK;
    const Member* m = member_of(self);
    return m ? make_vt(oms_type(*m), m->counts.empty() ? AK_SCALAR : m->counts.size() > 1 ? AK_MULTIDIM : AK_FIX) : 0;
}

#define VTS_FIELD(fn, expr) \
    API uint32_t fn(void* self) { LOCK; const Member* m = member_of(self); return m ? (uint32_t)(expr) : 0; }
VTS_FIELD(vts_GetInstanceFlags, m->instanceFlags)
VTS_FIELD(vts_GetLid, m->lid)
VTS_FIELD(vts_GetMaxStringLength, m->string() ? m->additionalInfo : 0)
VTS_FIELD(vts_GetMemberCRC2, member_crc(*m, true))
VTS_FIELD(vts_GetSoftDataType, m->sdt)
VTS_FIELD(vts_GetStructRID, m->nested() ? m->additionalInfo : 0)
VTS_FIELD(vts_GetVtSmallType, m->vtSmallType)
VTS_FIELD(vts_GetAccessability, m->structTypeFlag & HAS_SMB ? m->smb[0] : m->structTypeFlag & HAS_PM ? m->pm[0] : m->structTypeFlag & HAS_PMB ? m->pmb[0] : m->structTypeFlag & HAS_MM ? m->mm[0] : m->sm[0])

// A copy the caller frees with ReleaseCounts.
API int64_t vts_GetCounts(void* self, uint32_t** counts, uint32_t* count)
{
    LOCK;
    const Member* m = member_of(self);
    if (!m)
        return status(NullPointer, GenInvalidObjectIdentifier);
    *count = (uint32_t)m->counts.size();
    *counts = (uint32_t*)malloc(sizeof(uint32_t) * (m->counts.size() + 1));
    memcpy(*counts, m->counts.data(), sizeof(uint32_t) * m->counts.size());
    return ok();
}

API int64_t vts_GetLowerBounds(void* self, int32_t** bounds, uint32_t* count)
{
    LOCK;
    const Member* m = member_of(self);
    if (!m)
        return status(NullPointer, GenInvalidObjectIdentifier);
    *count = (uint32_t)m->lowerBounds.size();
    *bounds = (int32_t*)malloc(sizeof(int32_t) * (m->lowerBounds.size() + 1));
    memcpy(*bounds, m->lowerBounds.data(), sizeof(int32_t) * m->lowerBounds.size());
    return ok();
}

API void vts_Release(void*, void* p) { LOCK; free(p); }

API uint8_t vts_GetMemberName(void* self, uint8_t** name, uint32_t* len)
{
    LOCK;
    const Member* m = member_of(self);
    if (!m)
        return 0;
    *name = (uint8_t*)dup_string(m->name);
    *len = (uint32_t)m->name.size();
    return 1;
}

API void vts_GetMultiInstanceOffset(void* self, uint32_t* classic, uint32_t* retain, uint32_t* vol)
{
    LOCK;
    const Member* m = member_of(self);
    *classic = m ? (m->structTypeFlag & HAS_MM ? m->mm[3] : m->offset) : 0;
    *retain = m ? m->mm[4] : 0;
    *vol = m ? m->mm[5] : 0;
}

API void vts_GetFuncBlockPadding(void* self, uint32_t* last, uint32_t* padding, uint32_t* next)
{
    LOCK;
    const Member* m = member_of(self);
    *last = m ? m->fbp[0] : 0;
    *padding = m ? m->fbp[1] : 0;
    *next = m ? m->fbp[2] : 0;
}

API void vts_GetPlainMemberOffset(void* self, uint32_t* offset, uint8_t* bit)
{
    LOCK;
    const Member* m = member_of(self);
    *offset = m ? m->offset : 0;
    *bit = m && (m->structTypeFlag & HAS_PMB) ? m->pmbBits[0] : 0;
}

API void vts_GetStructMemberOffset(void* self, uint32_t* classic, uint32_t* nena, uint8_t* bitClassic, uint8_t* bitNena)
{
    LOCK;
    const Member* m = member_of(self);
    *classic = m ? m->offset : 0;
    *nena = m ? (m->structTypeFlag & HAS_SM ? m->sm[2] : m->structTypeFlag & HAS_SMB ? m->smb[2] : m->offset) : 0;
    *bitClassic = m && (m->structTypeFlag & HAS_SMB) ? m->smbBits[0] : 0;
    *bitNena = m && (m->structTypeFlag & HAS_SMB) ? m->smbBits[1] : 0;
}

// The OMS value type of the current member; 23 (struct) for a member of a nested type.
API uint32_t vts_Classic2OMS(void* iterator)
{
    LOCK;
    const Member* m = member_of(iterator);
    return m ? oms_type(*m) : VT_VOID;
}

EXPORT("??0InternalVariableTypeSmall@OMSpWrapper@@QEAA@XZ", vts_ctor)
EXPORT("??1InternalVariableTypeSmall@OMSpWrapper@@QEAA@XZ", vts_dtor)
EXPORT("?Advance@InternalVariableTypeSmall@OMSpWrapper@@QEAA_NXZ", vts_Advance)
EXPORT("?CopyCurrent@InternalVariableTypeSmall@OMSpWrapper@@QEAAEPEAV12@@Z", vts_CopyCurrent)
EXPORT("?GetCompleteValueType@InternalVariableTypeSmall@OMSpWrapper@@QEAAIXZ", vts_GetCompleteValueType)
EXPORT("?GetInstanceFlags@InternalVariableTypeSmall@OMSpWrapper@@QEAAIXZ", vts_GetInstanceFlags)
EXPORT("?GetLid@InternalVariableTypeSmall@OMSpWrapper@@QEAAIXZ", vts_GetLid)
EXPORT("?GetMaxStringLength@InternalVariableTypeSmall@OMSpWrapper@@QEAAIXZ", vts_GetMaxStringLength)
EXPORT("?GetMemberCRC2@InternalVariableTypeSmall@OMSpWrapper@@QEAAIXZ", vts_GetMemberCRC2)
EXPORT("?GetSoftDataType@InternalVariableTypeSmall@OMSpWrapper@@QEAAIXZ", vts_GetSoftDataType)
EXPORT("?GetStructRID@InternalVariableTypeSmall@OMSpWrapper@@QEAAIXZ", vts_GetStructRID)
EXPORT("?GetVtSmallType@InternalVariableTypeSmall@OMSpWrapper@@QEAAIXZ", vts_GetVtSmallType)
EXPORT("?GetAccessability@InternalVariableTypeSmall@OMSpWrapper@@QEAAIXZ", vts_GetAccessability)
EXPORT("?GetCounts@InternalVariableTypeSmall@OMSpWrapper@@QEAA_JPEAPEAIAEAI@Z", vts_GetCounts)
EXPORT("?GetLowerBounds@InternalVariableTypeSmall@OMSpWrapper@@QEAA_JPEAPEAHAEAI@Z", vts_GetLowerBounds)
EXPORT("?ReleaseCounts@InternalVariableTypeSmall@OMSpWrapper@@QEAAXPEAX@Z", vts_Release)
EXPORT("?ReleaseLowerBounds@InternalVariableTypeSmall@OMSpWrapper@@QEAAXPEAX@Z", vts_Release)
EXPORT("?ReleaseMemberName@InternalVariableTypeSmall@OMSpWrapper@@QEAAXPEAE@Z", vts_Release)
EXPORT("?GetMemberName@InternalVariableTypeSmall@OMSpWrapper@@QEAAEPEAPEAEAEAI@Z", vts_GetMemberName)
EXPORT("?GetMultiInstanceOffset@InternalVariableTypeSmall@OMSpWrapper@@QEAAXAEAI00@Z", vts_GetMultiInstanceOffset)
EXPORT("?GetFuncBlockPadding@InternalVariableTypeSmall@OMSpWrapper@@QEAAXAEAI00@Z", vts_GetFuncBlockPadding)
EXPORT("?GetPlainMemberOffset@InternalVariableTypeSmall@OMSpWrapper@@QEAAXAEAIAEAE@Z", vts_GetPlainMemberOffset)
EXPORT("?GetStructMemberOffset@InternalVariableTypeSmall@OMSpWrapper@@QEAAXAEAI0AEAE1@Z", vts_GetStructMemberOffset)
EXPORT("?Classic2OMS@OMSpWrapper@@YAIPEAVInternalVariableTypeSmall@1@@Z", vts_Classic2OMS)
