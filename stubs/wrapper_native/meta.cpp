// Stand-in for wrapper_native (see stand_in.h): a small built-in metamodel, and the classes that
// browse it (Class, VariableType, AssociationEnd, Composition, Struct).
//
//   class 1 "Root"           composition "Devices" (AID 100) -> Device,
//                            composition "Items" (AID 101) -> Item
//   class 0x200 "Device"     Name (1, string), Counter (2, int32), Enabled (3, bool),
//                            Mode (4, int32, enum 0..2), Position (5, struct Point),
//                            Values (6, dynamic array of real64), Data (7, blob, streaming);
//                            composition "Parts" (20) -> Part, association "Partner" (21) ->
//                            Device, whose other end is "PartnerOf" (22)
//   class 0x300 "Item"       Weight (30, real64)
//   class 0x301 "Part"       base Item; Serial (31, uint32)
//   struct 0x400 "Point"     X (1, int32), Y (2, int32)
//   class 0x500 "TextLibrary" the objects of text libraries (textlib.cpp)
#include "stand_in.h"

namespace si {

namespace {

const uint32_t F_READ = 1, F_WRITE = 2, F_PERSISTENT = 32,
               F_HMI_ACCESSIBLE = 0x100000, F_HMI_VISIBLE = 0x800000;
const uint32_t C_ABSTRACT = 4, C_PERSISTENT = 32, C_CREATEABLE_IN_RUN = 64;
const uint32_t A_PERSISTENT = 32, A_CHANGEABLE_IN_RUN = 8192;

VarDef* var(ClassDef* c, uint32_t aid, const char* name, uint32_t vt, int32_t sdt, uint32_t flags)
{
    VarDef* v = new VarDef();
    v->refs = 1;
    v->aid = aid;
    v->name = name;
    v->vt = vt;
    v->sdt = sdt;
    v->flags = flags;
    v->owner = c;
    c->vars.push_back(v);
    return v;
}

AssocDef* assoc(ClassDef* c, uint32_t aid, const char* name, bool composition, uint32_t target, uint32_t maxCard, uint32_t flags)
{
    AssocDef* a = new AssocDef();
    a->refs = 1;
    a->aid = aid;
    a->name = name;
    a->composition = composition;
    a->owner = c->rid;
    a->target = target;
    a->maxCard = maxCard;
    a->flags = flags;
    c->assocs.push_back(a);
    return a;
}

ClassDef* cls(uint32_t rid, const char* name, uint32_t base, uint32_t flags)
{
    ClassDef* c = new ClassDef();
    c->refs = 1;
    c->rid = rid;
    c->name = name;
    c->base = base;
    c->flags = flags;
    return c;
}

std::map<uint32_t, ClassDef*>& classes()
{
    static std::map<uint32_t, ClassDef*> all;
    if (all.empty()) {
        ClassDef* root = cls(1, "Root", 0, C_PERSISTENT);
        ClassDef* device = cls(0x200, "Device", 0, C_PERSISTENT | C_CREATEABLE_IN_RUN);
        ClassDef* item = cls(0x300, "Item", 0, C_PERSISTENT | C_ABSTRACT);
        ClassDef* part = cls(0x301, "Part", 0x300, C_PERSISTENT);
        ClassDef* point = cls(0x400, "Point", 0, 0);
        ClassDef* textLibrary = cls(0x500, "TextLibrary", 0, 0);
        point->isStruct = true;
        point->modTime = 0x1122334455667788ULL;

        assoc(root, 100, "Devices", true, 0x200, 0xFFFFFFFF, A_PERSISTENT);
        assoc(root, 101, "Items", true, 0x300, 0xFFFFFFFF, A_PERSISTENT);

        var(device, 1, "Name", make_vt(VT_STRING, AK_SCALAR), 0x13, F_READ | F_WRITE | F_PERSISTENT | F_HMI_ACCESSIBLE | F_HMI_VISIBLE);
        var(device, 2, "Counter", make_vt(VT_INT32, AK_SCALAR), 7, F_READ | F_WRITE | F_PERSISTENT);
        var(device, 3, "Enabled", make_vt(VT_BOOL, AK_SCALAR), 1, F_READ | F_WRITE);
        var(device, 4, "Mode", make_vt(VT_INT32, AK_SCALAR), 7, F_READ | F_WRITE)->enumValues = {0, 1, 2};
        var(device, 5, "Position", make_vt(VT_STRUCT, AK_SCALAR), 0x11, F_READ | F_WRITE)->structRid = 0x400;
        var(device, 6, "Values", make_vt(VT_REAL64, AK_DYN), 0x10, F_READ | F_WRITE)->designTimeMaxCount = 16;
        var(device, 7, "Data", make_vt(VT_BLOB, AK_SCALAR), 0, F_READ | F_WRITE | F_STREAMING);
        AssocDef* parts = assoc(device, 20, "Parts", true, 0x301, 0xFFFFFFFF, A_PERSISTENT);
        parts->base = root->assocs[1];
        AssocDef* partner = assoc(device, 21, "Partner", false, 0x200, 1, A_PERSISTENT | A_CHANGEABLE_IN_RUN);
        AssocDef* partnerOf = assoc(device, 22, "PartnerOf", false, 0x200, 0xFFFFFFFF, A_PERSISTENT);
        partner->opposite = partnerOf;
        partnerOf->opposite = partner;
        partnerOf->roleA = false;

        var(item, 30, "Weight", make_vt(VT_REAL64, AK_SCALAR), 8, F_READ | F_WRITE | F_PERSISTENT);
        var(part, 31, "Serial", make_vt(VT_UINT32, AK_SCALAR), 6, F_READ | F_WRITE | F_PERSISTENT);

        var(point, 1, "X", make_vt(VT_INT32, AK_SCALAR), 7, F_READ | F_WRITE);
        var(point, 2, "Y", make_vt(VT_INT32, AK_SCALAR), 7, F_READ | F_WRITE);

        for (ClassDef* c : {root, device, item, part, point, textLibrary})
            all[c->rid] = c;
    }
    return all;
}

}  // namespace

ClassDef* find_class(uint32_t rid)
{
    auto it = classes().find(rid);
    return it == classes().end() ? nullptr : it->second;
}

bool is_kind_of(uint32_t classRid, uint32_t baseRid)
{
    for (ClassDef* c = find_class(classRid); c; c = find_class(c->base))
        if (c->rid == baseRid)
            return true;
    return false;
}

void all_vars(const ClassDef* c, std::vector<VarDef*>& out, bool baseFirst)
{
    if (!c)
        return;
    if (baseFirst)
        all_vars(find_class(c->base), out, true);
    out.insert(out.end(), c->vars.begin(), c->vars.end());
    if (!baseFirst)
        all_vars(find_class(c->base), out, false);
}

void all_assocs(const ClassDef* c, std::vector<AssocDef*>& out)
{
    for (; c; c = find_class(c->base))
        out.insert(out.end(), c->assocs.begin(), c->assocs.end());
}

VarDef* find_var(const ClassDef* c, uint32_t aid)
{
    std::vector<VarDef*> vars;
    all_vars(c, vars, true);
    for (VarDef* v : vars)
        if (v->aid == aid)
            return v;
    return nullptr;
}

AssocDef* find_assoc(const ClassDef* c, uint32_t aid)
{
    std::vector<AssocDef*> assocs;
    all_assocs(c, assocs);
    for (AssocDef* a : assocs)
        if (a->aid == aid)
            return a;
    return nullptr;
}

// Members one after another, each by its element size.
uint32_t struct_length(const ClassDef* s)
{
    uint32_t len = 0;
    for (VarDef* v : s->vars)
        len += element_size(v->vt);
    return len;
}

}  // namespace si

using namespace si;

namespace {
int64_t not_found() { return status(ObjectNotFound, GenInvalidObjectIdentifier); }
template <class T> uint8_t hand(void* target, T* e)
{
    if (!e || !target)
        return 0;
    assign(target, e);
    return 1;
}
}  // namespace

// ---- Class -------------------------------------------------------------------------------------

API void* class_ctor(void* self)
{
    LOCK;
    init_object(self, object_vtable, nullptr);
    return self;
}

API uint8_t class_GetBaseClass(void* self, void* base)
{
    LOCK;
    ClassDef* c = as<ClassDef>(self);
    return hand(base, c ? find_class(c->base) : nullptr);
}

API int class_IsClass(void* self, uint32_t rid)
{
    LOCK;
    ClassDef* c = as<ClassDef>(self);
    return c && is_kind_of(c->rid, rid);
}

API uint8_t class_GetVariableTypeFromAid(void* self, uint32_t aid, void* vt)
{
    LOCK;
    ClassDef* c = as<ClassDef>(self);
    return hand(vt, c ? find_var(c, aid) : nullptr);
}

// A LID path names a variable of the class and, through struct variables, a member of its
// struct.
API uint8_t class_GetVariableTypeFromLIDPath(void* self, const uint32_t* path, uint32_t length, void*, void* vt)
{
    LOCK;
    ClassDef* c = as<ClassDef>(self);
    VarDef* v = nullptr;
    for (uint32_t i = 0; c && i < length; i++) {
        v = find_var(c, path[i]);
        c = v && v->structRid ? find_class(v->structRid) : nullptr;
        if (!v || (!c && i + 1 < length))
            return 0;
    }
    return hand(vt, v);
}

API int class_GetFlag(void* self, uint32_t mask)
{
    LOCK;
    ClassDef* c = as<ClassDef>(self);
    return c && (c->flags & mask) != 0;
}

API int class_GetInstanceFlag(void* self, uint32_t mask)
{
    LOCK;
    ClassDef* c = as<ClassDef>(self);
    return c && (c->instanceFlags & mask) != 0;
}

API int64_t class_SetInstanceFlag(void* self, uint32_t mask, int value)
{
    LOCK;
    ClassDef* c = as<ClassDef>(self);
    if (!c)
        return not_found();
    c->instanceFlags = value & 0xFF ? c->instanceFlags | mask : c->instanceFlags & ~mask;
    return ok();
}

API uint8_t class_GetCompositionTo(void* self, void* child, void* comp)
{
    LOCK;
    ClassDef* c = as<ClassDef>(self);
    ClassDef* ch = as<ClassDef>(child);
    std::vector<AssocDef*> assocs;
    all_assocs(c, assocs);
    for (AssocDef* a : assocs)
        if (a->composition && ch && is_kind_of(ch->rid, a->target))
            return hand(comp, a);
    return 0;
}

API uint8_t class_GetAssociationTo(void* self, void* other, void* end)
{
    LOCK;
    ClassDef* c = as<ClassDef>(self);
    ClassDef* o = as<ClassDef>(other);
    std::vector<AssocDef*> assocs;
    all_assocs(c, assocs);
    for (AssocDef* a : assocs)
        if (!a->composition && o && is_kind_of(o->rid, a->target))
            return hand(end, a);
    return 0;
}

API uint8_t class_GetAssociationFromAid(void* self, uint32_t aid, void* end)
{
    LOCK;
    AssocDef* a = find_assoc(as<ClassDef>(self), aid);
    return hand(end, a && !a->composition ? a : nullptr);
}

API uint8_t class_GetCompositionFromAid(void* self, uint32_t aid, void* comp)
{
    LOCK;
    AssocDef* a = find_assoc(as<ClassDef>(self), aid);
    return hand(comp, a && a->composition ? a : nullptr);
}

EXPORT("??0Class@OMSpWrapper@@QEAA@XZ", class_ctor)
EXPORT("?GetBaseClass@Class@OMSpWrapper@@QEAAEPEAV12@@Z", class_GetBaseClass)
EXPORT("?IsClass@Class@OMSpWrapper@@QEAA_NI@Z", class_IsClass)
EXPORT("?GetVariableTypeFromAid@Class@OMSpWrapper@@QEAAEIPEAVVariableType@2@@Z", class_GetVariableTypeFromAid)
EXPORT("?GetVariableTypeFromLIDPath@Class@OMSpWrapper@@QEAAEQEAIIPEAVObject@2@PEAVVariableType@2@@Z", class_GetVariableTypeFromLIDPath)
EXPORT("?GetFlag@Class@OMSpWrapper@@QEAA_NI@Z", class_GetFlag)
EXPORT("?GetInstanceFlag@Class@OMSpWrapper@@QEAA_NI@Z", class_GetInstanceFlag)
EXPORT("?SetInstanceFlag@Class@OMSpWrapper@@QEAA_JI_N@Z", class_SetInstanceFlag)
EXPORT("?GetCompositionTo@Class@OMSpWrapper@@QEAAEPEAV12@PEAVComposition@2@@Z", class_GetCompositionTo)
EXPORT("?GetAssociationTo@Class@OMSpWrapper@@QEAAEPEAV12@PEAVAssociationEnd@2@@Z", class_GetAssociationTo)
EXPORT("?GetAssociationFromAid@Class@OMSpWrapper@@QEAAEIPEAVAssociationEnd@2@@Z", class_GetAssociationFromAid)
EXPORT("?GetCompositionFromAid@Class@OMSpWrapper@@QEAAEIPEAVComposition@2@@Z", class_GetCompositionFromAid)

// ---- VariableType ------------------------------------------------------------------------------

API void* vartype_ctor(void* self)
{
    LOCK;
    init_object(self, object_vtable, nullptr);
    return self;
}

API int vartype_GetFlag(void* self, int64_t mask)
{
    LOCK;
    VarDef* v = as<VarDef>(self);
    if (mask < 0)
        return 0;   // the special flags (-1..-4): the built-in metamodel sets none of them
    return v && (v->flags & mask) != 0;
}

API uint8_t vartype_GetStruct(void* self, void* str)
{
    LOCK;
    VarDef* v = as<VarDef>(self);
    return hand(str, v && v->structRid ? find_class(v->structRid) : nullptr);
}

API uint8_t vartype_GetFirstStructMember(void* self, void* member)
{
    LOCK;
    VarDef* v = as<VarDef>(self);
    ClassDef* s = v && v->structRid ? find_class(v->structRid) : nullptr;
    return hand(member, s && !s->vars.empty() ? s->vars.front() : nullptr);
}

// The next variable of the same class or struct.
API uint8_t vartype_GetSiblingVariableType(void* self, void* sibling)
{
    LOCK;
    VarDef* v = as<VarDef>(self);
    if (!v || !v->owner)
        return 0;
    auto& vars = v->owner->vars;
    for (size_t i = 0; i + 1 < vars.size(); i++)
        if (vars[i] == v)
            return hand(sibling, vars[i + 1]);
    return 0;
}

// A copy the caller frees with ReleaseEnumValues; 0 when the type has no enumeration.
API uint8_t vartype_GetEnumValues(void* self, int32_t** values, int32_t* size)
{
    LOCK;
    VarDef* v = as<VarDef>(self);
    if (!v || v->enumValues.empty())
        return 0;
    *size = (int32_t)v->enumValues.size();
    *values = (int32_t*)malloc(sizeof(int32_t) * v->enumValues.size());
    memcpy(*values, v->enumValues.data(), sizeof(int32_t) * v->enumValues.size());
    return 1;
}

API void vartype_ReleaseEnumValues(void*, void* values) { LOCK; free(values); }

API int64_t vartype_SetDefaultValue(void* self, void* value)
{
    LOCK;
    VarDef* v = as<VarDef>(self);
    Val* x = as<Val>(value);
    if (!v || !x)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    if (x->vt != v->vt)
        return status(InvalidValueType, GenInvalidDatatype);
    Val* old = v->defaultValue;
    v->defaultValue = static_cast<Val*>(retain(x->copy()));
    release(old);
    return ok();
}

API uint32_t vartype_GetDesignTimeMaxCount(void* self) { LOCK; VarDef* v = as<VarDef>(self); return v ? v->designTimeMaxCount : 0; }
API void vartype_SetDesignTimeMaxCount(void* self, uint32_t n) { LOCK; if (VarDef* v = as<VarDef>(self)) v->designTimeMaxCount = n; }
API int32_t vartype_GetSoftDataType(void* self) { LOCK; VarDef* v = as<VarDef>(self); return v ? v->sdt : 0; }
API void vartype_SetSoftDataType(void* self, int32_t t) { LOCK; if (VarDef* v = as<VarDef>(self)) v->sdt = t; }
API int vartype_IsStructMember(void* self) { LOCK; VarDef* v = as<VarDef>(self); return v && v->owner && v->owner->isStruct; }
API int vartype_IsProxyObject(void*) { LOCK; return 0; }
API uint32_t vartype_AID(void* self) { LOCK; VarDef* v = as<VarDef>(self); return v ? v->aid : 0; }
API uint32_t vartype_ValType(void* self) { LOCK; VarDef* v = as<VarDef>(self); return v ? v->vt : 0; }
API int32_t vartype_GetNumberOfConfiguredBit(void*) { LOCK; return -1; }
API uint32_t vartype_GetStructRID(void* self) { LOCK; VarDef* v = as<VarDef>(self); return v ? v->structRid : 0; }

API uint32_t vartype_GetElementSize(void* self)
{
    LOCK;
    VarDef* v = as<VarDef>(self);
    if (!v)
        return 0;
    ClassDef* s = v->structRid ? find_class(v->structRid) : nullptr;
    return s ? struct_length(s) : element_size(v->vt);
}

// The element size times the design-time count of an array.
API uint32_t vartype_GetCompleteElementSize(void* self)
{
    LOCK;
    VarDef* v = as<VarDef>(self);
    uint32_t size = vartype_GetElementSize(self);
    return v && array_of(v->vt) != AK_SCALAR ? size * v->designTimeMaxCount : size;
}

EXPORT("??0VariableType@OMSpWrapper@@QEAA@XZ", vartype_ctor)
EXPORT("?GetFlag@VariableType@OMSpWrapper@@QEAA_N_J@Z", vartype_GetFlag)
EXPORT("?GetStruct@VariableType@OMSpWrapper@@QEAAEPEAVStruct@2@@Z", vartype_GetStruct)
EXPORT("?GetFirstStructMember@VariableType@OMSpWrapper@@QEAAEPEAV12@@Z", vartype_GetFirstStructMember)
EXPORT("?GetSiblingVariableType@VariableType@OMSpWrapper@@QEAAEPEAV12@@Z", vartype_GetSiblingVariableType)
EXPORT("?GetEnumValues@VariableType@OMSpWrapper@@QEAAEAEAPEAHAEAH@Z", vartype_GetEnumValues)
EXPORT("?ReleaseEnumValues@VariableType@OMSpWrapper@@QEAAXPEAX@Z", vartype_ReleaseEnumValues)
EXPORT("?SetDefaultValue@VariableType@OMSpWrapper@@QEAA_JPEAVValue@2@@Z", vartype_SetDefaultValue)
EXPORT("?GetDesignTimeMaxCount@VariableType@OMSpWrapper@@QEAAIXZ", vartype_GetDesignTimeMaxCount)
EXPORT("?SetDesignTimeMaxCount@VariableType@OMSpWrapper@@QEAAXI@Z", vartype_SetDesignTimeMaxCount)
EXPORT("?GetSoftDataType@VariableType@OMSpWrapper@@QEAAHXZ", vartype_GetSoftDataType)
EXPORT("?SetSoftDataType@VariableType@OMSpWrapper@@QEAAXH@Z", vartype_SetSoftDataType)
EXPORT("?IsStructMember@VariableType@OMSpWrapper@@QEAA_NXZ", vartype_IsStructMember)
EXPORT("?IsProxyObject@VariableType@OMSpWrapper@@QEAA_NXZ", vartype_IsProxyObject)
EXPORT("?AID@VariableType@OMSpWrapper@@QEAAIXZ", vartype_AID)
EXPORT("?ValType@VariableType@OMSpWrapper@@QEAAIXZ", vartype_ValType)
EXPORT("?GetNumberOfConfiguredBit@VariableType@OMSpWrapper@@QEAAHXZ", vartype_GetNumberOfConfiguredBit)
EXPORT("?GetCompleteElementSize@VariableType@OMSpWrapper@@QEAAIXZ", vartype_GetCompleteElementSize)
EXPORT("?GetElementSize@VariableType@OMSpWrapper@@QEAAIXZ", vartype_GetElementSize)
EXPORT("?GetStructRID@VariableType@OMSpWrapper@@QEAAIXZ", vartype_GetStructRID)

// ---- AssociationEnd and Composition ------------------------------------------------------------

API void* assoc_ctor(void* self)
{
    LOCK;
    init_object(self, object_vtable, nullptr);
    return self;
}

API uint8_t assoc_GetOppositeEnd(void* self, void* end)
{
    LOCK;
    AssocDef* a = as<AssocDef>(self);
    return hand(end, a ? a->opposite : nullptr);
}

API uint8_t assoc_GetAssociatedClass(void* self, void* cls)
{
    LOCK;
    AssocDef* a = as<AssocDef>(self);
    return hand(cls, a ? find_class(a->target) : nullptr);
}

API int64_t assoc_SetOppositeEndRID(void* self, uint32_t rid)
{
    LOCK;
    AssocDef* a = as<AssocDef>(self);
    if (!a || !find_class(rid))
        return status(ClassNotFound, GenClassNotAllowed);
    a->target = rid;
    return ok();
}

API uint32_t assoc_GetMaxCardinality(void* self) { LOCK; AssocDef* a = as<AssocDef>(self); return a ? a->maxCard : 0; }
API void assoc_SetMaxCardinality(void* self, uint32_t n) { LOCK; if (AssocDef* a = as<AssocDef>(self)) a->maxCard = n; }
API uint32_t assoc_GetMinCardinality(void* self) { LOCK; AssocDef* a = as<AssocDef>(self); return a ? a->minCard : 0; }
API void assoc_SetMinCardinality(void* self, uint32_t n) { LOCK; if (AssocDef* a = as<AssocDef>(self)) a->minCard = n; }
API uint32_t assoc_GetQualifierAID(void* self) { LOCK; AssocDef* a = as<AssocDef>(self); return a ? a->qualifierAid : 0; }
API void assoc_SetQualifierAID(void* self, uint32_t aid) { LOCK; if (AssocDef* a = as<AssocDef>(self)) a->qualifierAid = aid; }
API uint32_t assoc_AID(void* self) { LOCK; AssocDef* a = as<AssocDef>(self); return a ? a->aid : 0; }
API int assoc_IsComposition(void* self) { LOCK; AssocDef* a = as<AssocDef>(self); return a && a->composition; }
API int assoc_IsRoleA(void* self) { LOCK; AssocDef* a = as<AssocDef>(self); return a && a->roleA; }
API int32_t assoc_NumberOfConfiguredBit(void*) { LOCK; return -1; }

#define ASSOC_FLAG(fn, mask) \
    API int fn(void* self) { LOCK; AssocDef* a = as<AssocDef>(self); return a && (a->flags & (mask)) != 0; }
ASSOC_FLAG(assoc_FlagUseGenericImplementation, 1)
ASSOC_FLAG(assoc_FlagFirstLink, 2)
ASSOC_FLAG(assoc_FlagPersistent, 32)
ASSOC_FLAG(assoc_FlagBL, 64)
ASSOC_FLAG(assoc_FlagClientReadOnly, 1024)
ASSOC_FLAG(assoc_FlagServerOnly, 2048)
ASSOC_FLAG(assoc_FlagChangableInErrorState, 4096)
ASSOC_FLAG(assoc_FlagChangableInRun, 8192)
ASSOC_FLAG(assoc_FlagNeedsLegitimization, 16384)
ASSOC_FLAG(assoc_FlagNormalAccess, 32768)
ASSOC_FLAG(assoc_FlagCreatableByTransaction, 65536)
ASSOC_FLAG(assoc_FlagIsHostRelevant, 134217728)

API uint8_t comp_BaseComposition(void* self, void* base)
{
    LOCK;
    AssocDef* a = as<AssocDef>(self);
    return hand(base, a ? a->base : nullptr);
}

API uint32_t comp_ComposedClassRID(void* self) { LOCK; AssocDef* a = as<AssocDef>(self); return a ? a->target : 0; }

EXPORT("??0AssociationEnd@OMSpWrapper@@QEAA@XZ", assoc_ctor)
EXPORT("?GetOppositeEnd@AssociationEnd@OMSpWrapper@@QEAAEPEAV12@@Z", assoc_GetOppositeEnd)
EXPORT("?GetAssociatedClass@AssociationEnd@OMSpWrapper@@QEAAEPEAVClass@2@@Z", assoc_GetAssociatedClass)
EXPORT("?SetOppositeEndRID@AssociationEnd@OMSpWrapper@@QEAA_JI@Z", assoc_SetOppositeEndRID)
EXPORT("?GetMaxCardinality@AssociationEnd@OMSpWrapper@@QEAAIXZ", assoc_GetMaxCardinality)
EXPORT("?SetMaxCardinality@AssociationEnd@OMSpWrapper@@QEAAXI@Z", assoc_SetMaxCardinality)
EXPORT("?GetMinCardinality@AssociationEnd@OMSpWrapper@@QEAAIXZ", assoc_GetMinCardinality)
EXPORT("?SetMinCardinality@AssociationEnd@OMSpWrapper@@QEAAXI@Z", assoc_SetMinCardinality)
EXPORT("?GetQualifierAID@AssociationEnd@OMSpWrapper@@QEAAIXZ", assoc_GetQualifierAID)
EXPORT("?SetQualifierAID@AssociationEnd@OMSpWrapper@@QEAAXI@Z", assoc_SetQualifierAID)
EXPORT("?AID@AssociationEnd@OMSpWrapper@@QEAAIXZ", assoc_AID)
EXPORT("?IsComposition@AssociationEnd@OMSpWrapper@@QEAA_NXZ", assoc_IsComposition)
EXPORT("?IsRoleA@AssociationEnd@OMSpWrapper@@QEAA_NXZ", assoc_IsRoleA)
EXPORT("?NumberOfConfiguredBit@AssociationEnd@OMSpWrapper@@QEAAHXZ", assoc_NumberOfConfiguredBit)
EXPORT("?FlagAssociationUseGenericImplementation@AssociationEnd@OMSpWrapper@@QEAA_NXZ", assoc_FlagUseGenericImplementation)
EXPORT("?FlagAssociationFirstLink@AssociationEnd@OMSpWrapper@@QEAA_NXZ", assoc_FlagFirstLink)
EXPORT("?FlagAssociationPersistent@AssociationEnd@OMSpWrapper@@QEAA_NXZ", assoc_FlagPersistent)
EXPORT("?FlagAssociationBL@AssociationEnd@OMSpWrapper@@QEAA_NXZ", assoc_FlagBL)
EXPORT("?FlagAssociationClientReadOnly@AssociationEnd@OMSpWrapper@@QEAA_NXZ", assoc_FlagClientReadOnly)
EXPORT("?FlagAssociationServerOnly@AssociationEnd@OMSpWrapper@@QEAA_NXZ", assoc_FlagServerOnly)
EXPORT("?FlagAssociationChangableInErrorState@AssociationEnd@OMSpWrapper@@QEAA_NXZ", assoc_FlagChangableInErrorState)
EXPORT("?FlagAssociationChangableInRun@AssociationEnd@OMSpWrapper@@QEAA_NXZ", assoc_FlagChangableInRun)
EXPORT("?FlagAssociationProtectionNeedsLegitimization@AssociationEnd@OMSpWrapper@@QEAA_NXZ", assoc_FlagNeedsLegitimization)
EXPORT("?FlagAssociationProtectionNormalAccess@AssociationEnd@OMSpWrapper@@QEAA_NXZ", assoc_FlagNormalAccess)
EXPORT("?FlagAssociationCreatableByTransaction@AssociationEnd@OMSpWrapper@@QEAA_NXZ", assoc_FlagCreatableByTransaction)
EXPORT("?FlagAssociationIsHostRelevant@AssociationEnd@OMSpWrapper@@QEAA_NXZ", assoc_FlagIsHostRelevant)
EXPORT("??0Composition@OMSpWrapper@@QEAA@XZ", assoc_ctor)
EXPORT("?BaseComposition@Composition@OMSpWrapper@@QEAAEPEAV12@@Z", comp_BaseComposition)
EXPORT("?ComposedClassRID@Composition@OMSpWrapper@@QEAAIXZ", comp_ComposedClassRID)

// ---- Struct ------------------------------------------------------------------------------------

API void* struct_ctor(void* self)
{
    LOCK;
    init_object(self, object_vtable, nullptr);
    return self;
}

API int64_t struct_SetModificationTime(void* self, uint64_t t)
{
    LOCK;
    ClassDef* s = as<ClassDef>(self);
    if (!s || !s->isStruct)
        return not_found();
    s->modTime = t;
    return ok();
}

API int struct_GetFirstVariableType(void* self, void* vt)
{
    LOCK;
    ClassDef* s = as<ClassDef>(self);
    return hand(vt, s && !s->vars.empty() ? s->vars.front() : nullptr);
}

API int struct_GetMemberVariableTypeFromAID(void* self, uint32_t aid, void* vt)
{
    LOCK;
    ClassDef* s = as<ClassDef>(self);
    return hand(vt, s ? find_var(s, aid) : nullptr);
}

API uint32_t struct_StructLength(void* self) { LOCK; ClassDef* s = as<ClassDef>(self); return s && s->isStruct ? struct_length(s) : 0; }
API uint64_t struct_ModificationTime(void* self) { LOCK; ClassDef* s = as<ClassDef>(self); return s ? s->modTime : 0; }

EXPORT("??0Struct@OMSpWrapper@@QEAA@XZ", struct_ctor)
EXPORT("?SetModificationTime@Struct@OMSpWrapper@@QEAA_J_K@Z", struct_SetModificationTime)
EXPORT("?GetFirstVariableType@Struct@OMSpWrapper@@QEAA_NPEAVVariableType@2@@Z", struct_GetFirstVariableType)
EXPORT("?GetMemberVariableTypeFromAID@Struct@OMSpWrapper@@QEAA_NIPEAVVariableType@2@@Z", struct_GetMemberVariableTypeFromAID)
EXPORT("?StructLength@Struct@OMSpWrapper@@QEAAIXZ", struct_StructLength)
EXPORT("?ModificationTime@Struct@OMSpWrapper@@QEAA_KXZ", struct_ModificationTime)
