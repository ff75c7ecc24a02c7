// Stand-in for wrapper_native (see stand_in.h): values and value types. A value keeps its type
// and its data as the caller gave them and hands them back unchanged; reading it as another type
// fails.
#include "stand_in.h"

namespace si {

uint32_t element_size(uint32_t vt)
{
    static const uint8_t sizes[] = {0, 1, 1, 2, 4, 8, 1, 2, 4, 8, 1, 2, 4, 8, 4, 8, 8, 8, 4, 4};
    uint32_t s = scalar_of(vt);
    return s < sizeof(sizes) ? sizes[s] : 0;
}

bool individual_length(uint32_t vt)
{
    uint32_t s = scalar_of(vt);
    return s >= VT_BLOB && s <= VT_S7_WSTRING;
}

Val::~Val() { clear(); }

void Val::clear()
{
    for (auto& e : elems)
        release(e.second);
    elems.clear();
    data.clear();
    vt = 0;
    valid = false;
    typeinfoRid = 0;
    modTime = 0;
    classic = false;
    flags = 0;
    stream = nullptr;
}

void Val::assign(const Val& o)
{
    if (&o == this)
        return;
    clear();
    vt = o.vt;
    data = o.data;
    valid = o.valid;
    typeinfoRid = o.typeinfoRid;
    modTime = o.modTime;
    classic = o.classic;
    flags = o.flags;
    stream = o.stream;
    for (auto& e : o.elems)
        elems[e.first] = static_cast<Val*>(retain(e.second->copy()));
}

Val* Val::copy() const
{
    Val* v = new Val();
    v->assign(*this);
    return v;
}

bool Val::equals(const Val& o) const
{
    if (vt != o.vt || data != o.data || typeinfoRid != o.typeinfoRid || elems.size() != o.elems.size())
        return false;
    for (auto a = elems.begin(), b = o.elems.begin(); a != elems.end(); ++a, ++b)
        if (a->first != b->first || !a->second->equals(*b->second))
            return false;
    return true;
}

Val* val_of(void* w)
{
    Val* v = as<Val>(w);
    if (!v && w) {
        v = new Val();
        assign(w, v);
    }
    return v;
}

}  // namespace si

using namespace si;

namespace {

int64_t type_error() { return status(InvalidValueType, GenInvalidDatatype); }
int64_t range_error() { return status(InvalidValueRange, GenInvalidRange); }

template <class T> int64_t get_scalar(void* self, uint32_t scalar, T* out)
{
    Val* v = val_of(self);
    if (!out)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    if (!v || v->vt != scalar || v->data.size() != sizeof(T))
        return type_error();
    memcpy(out, v->data.data(), sizeof(T));
    return ok();
}

template <class T> int64_t set_scalar(void* self, uint32_t scalar, T value)
{
    val_of(self)->set_scalar(scalar, value);
    return ok();
}

// The scalar type an opcode gives a value of the default type.
uint32_t op_type(int op, uint32_t def)
{
    switch (op) {
    case 1: return VT_RID;
    case 2: return VT_AID;
    case 3: return VT_BITSET8;
    case 4: return VT_BITSET16;
    case 5: return VT_BITSET32;
    case 6: return VT_BITSET64;
    case 7: return VT_TIMESPAN;
    case 8: return VT_TIMESTAMP;
    default: return def;
    }
}

// An empty value of the type: a scalar of zeros, or an array of count zero elements.
void make_empty(Val* v, uint32_t vt, uint32_t count)
{
    v->clear();
    v->vt = vt;
    v->valid = true;
    uint32_t size = element_size(vt);
    if (array_of(vt) == AK_SCALAR) {
        v->data.assign(size, 0);
        return;
    }
    if (array_of(vt) == AK_SPARSE)
        return;
    for (uint32_t i = 0; i < count; i++) {
        Val* e = new Val();
        make_empty(e, scalar_of(vt), 0);
        v->elems[i] = static_cast<Val*>(retain(e));
    }
}

// The element a path of indices names, or null.
Val* walk(Val* v, const uint32_t* address, uint32_t count)
{
    for (uint32_t i = 0; v && i < count; i++) {
        auto it = v->elems.find(address[i]);
        v = it == v->elems.end() ? nullptr : it->second;
    }
    return v;
}

// Writes the element key of an array value; a fixed array keeps its size, a dynamic one may
// grow by one at its end, a sparse one takes any key.
int64_t put_element(Val* arr, uint32_t key, const Val& value)
{
    uint32_t kind = array_of(arr->vt);
    if (kind == AK_SCALAR)
        return type_error();
    if (scalar_of(arr->vt) != VT_VARIANT && value.vt != scalar_of(arr->vt))
        return type_error();
    bool exists = arr->elems.count(key) != 0;
    if (!exists && kind != AK_SPARSE && !(kind == AK_DYN && key == arr->elems.size()))
        return range_error();
    if (exists)
        arr->elems[key]->assign(value);
    else
        arr->elems[key] = static_cast<Val*>(retain(value.copy()));
    return ok();
}

}  // namespace

// ---- constructors ----------------------------------------------------------------------------

API void* val_ctor(void* self)
{
    LOCK;
    init(self, nullptr, new Val());
    return self;
}

API void* val_ctor_stream(void* self, void* streamingInterface)
{
    LOCK;
    Val* v = new Val();
    v->vt = VT_BLOB;
    v->stream = streamingInterface;
    v->valid = streamingInterface != nullptr;
    init(self, nullptr, v);
    return self;
}

API void* val_ctor_op_u8(void* self, int op, uint8_t x) { LOCK; val_ctor(self); val_of(self)->set_scalar(op_type(op, VT_UINT8), x); return self; }
API void* val_ctor_op_i64(void* self, int op, int64_t x) { LOCK; val_ctor(self); val_of(self)->set_scalar(op_type(op, VT_INT64), x); return self; }
API void* val_ctor_op_u32(void* self, int op, uint32_t x) { LOCK; val_ctor(self); val_of(self)->set_scalar(op_type(op, VT_UINT32), x); return self; }
API void* val_ctor_op_u64(void* self, int op, uint64_t x) { LOCK; val_ctor(self); val_of(self)->set_scalar(op_type(op, VT_UINT64), x); return self; }
API void* val_ctor_op_u16(void* self, int op, uint16_t x) { LOCK; val_ctor(self); val_of(self)->set_scalar(op_type(op, VT_UINT16), x); return self; }
API void* val_ctor_bool(void* self, int x) { LOCK; val_ctor(self); val_of(self)->set_scalar(VT_BOOL, (uint8_t)(x & 0xFF ? 1 : 0)); return self; }
API void* val_ctor_f64(void* self, double x) { LOCK; val_ctor(self); val_of(self)->set_scalar(VT_REAL64, x); return self; }
API void* val_ctor_f32(void* self, float x) { LOCK; val_ctor(self); val_of(self)->set_scalar(VT_REAL32, x); return self; }
API void* val_ctor_i32(void* self, int32_t x) { LOCK; val_ctor(self); val_of(self)->set_scalar(VT_INT32, x); return self; }
API void* val_ctor_i8(void* self, int8_t x) { LOCK; val_ctor(self); val_of(self)->set_scalar(VT_INT8, x); return self; }
API void* val_ctor_i16(void* self, int16_t x) { LOCK; val_ctor(self); val_of(self)->set_scalar(VT_INT16, x); return self; }

API void* val_cctor(void* self, void* other)
{
    LOCK;
    Val* o = as<Val>(other);
    init(self, nullptr, o ? o->copy() : new Val());
    return self;
}

API void val_dtor(void* self) { LOCK; assign(self, nullptr); }

API void val_Shallowcopy(void* dst, void* src) { LOCK; assign(dst, ent(src)); }

EXPORT("??0Value@OMSpWrapper@@QEAA@XZ", val_ctor)
EXPORT("??0Value@OMSpWrapper@@QEAA@PEAVStreamingInterface@1@@Z", val_ctor_stream)
EXPORT("??0Value@OMSpWrapper@@QEAA@W4ValueOpcode@1@E@Z", val_ctor_op_u8)
EXPORT("??0Value@OMSpWrapper@@QEAA@W4ValueOpcode@1@_J@Z", val_ctor_op_i64)
EXPORT("??0Value@OMSpWrapper@@QEAA@W4ValueOpcode@1@I@Z", val_ctor_op_u32)
EXPORT("??0Value@OMSpWrapper@@QEAA@W4ValueOpcode@1@_K@Z", val_ctor_op_u64)
EXPORT("??0Value@OMSpWrapper@@QEAA@W4ValueOpcode@1@G@Z", val_ctor_op_u16)
EXPORT("??0Value@OMSpWrapper@@QEAA@_N@Z", val_ctor_bool)
EXPORT("??0Value@OMSpWrapper@@QEAA@N@Z", val_ctor_f64)
EXPORT("??0Value@OMSpWrapper@@QEAA@M@Z", val_ctor_f32)
EXPORT("??0Value@OMSpWrapper@@QEAA@H@Z", val_ctor_i32)
EXPORT("??0Value@OMSpWrapper@@QEAA@C@Z", val_ctor_i8)
EXPORT("??0Value@OMSpWrapper@@QEAA@F@Z", val_ctor_i16)
EXPORT("??0Value@OMSpWrapper@@QEAA@AEBV01@@Z", val_cctor)
EXPORT("??1Value@OMSpWrapper@@QEAA@XZ", val_dtor)
EXPORT("?ShallowcopyValue@Value@OMSpWrapper@@SAXPEAV12@0@Z", val_Shallowcopy)

// ---- scalars ----------------------------------------------------------------------------------

API int64_t val_GetBool(void* self, int8_t* x) { LOCK; return get_scalar(self, VT_BOOL, x); }
API int64_t val_GetU8(void* self, uint8_t* x) { LOCK; return get_scalar(self, VT_UINT8, x); }
API int64_t val_GetI8(void* self, int8_t* x) { LOCK; return get_scalar(self, VT_INT8, x); }
API int64_t val_GetU16(void* self, uint16_t* x) { LOCK; return get_scalar(self, VT_UINT16, x); }
API int64_t val_GetI16(void* self, int16_t* x) { LOCK; return get_scalar(self, VT_INT16, x); }
API int64_t val_GetU32(void* self, uint32_t* x) { LOCK; return get_scalar(self, VT_UINT32, x); }
API int64_t val_GetI32(void* self, int32_t* x) { LOCK; return get_scalar(self, VT_INT32, x); }
API int64_t val_GetU64(void* self, uint64_t* x) { LOCK; return get_scalar(self, VT_UINT64, x); }
API int64_t val_GetI64(void* self, int64_t* x) { LOCK; return get_scalar(self, VT_INT64, x); }
API int64_t val_GetF32(void* self, float* x) { LOCK; return get_scalar(self, VT_REAL32, x); }
API int64_t val_GetF64(void* self, double* x) { LOCK; return get_scalar(self, VT_REAL64, x); }
API int64_t val_GetBitset8(void* self, uint8_t* x) { LOCK; return get_scalar(self, VT_BITSET8, x); }
API int64_t val_GetBitset16(void* self, uint16_t* x) { LOCK; return get_scalar(self, VT_BITSET16, x); }
API int64_t val_GetBitset32(void* self, uint32_t* x) { LOCK; return get_scalar(self, VT_BITSET32, x); }
API int64_t val_GetBitset64(void* self, uint64_t* x) { LOCK; return get_scalar(self, VT_BITSET64, x); }
API int64_t val_GetTimespan(void* self, int64_t* x) { LOCK; return get_scalar(self, VT_TIMESPAN, x); }
API int64_t val_GetTimestamp(void* self, int64_t* x) { LOCK; return get_scalar(self, VT_TIMESTAMP, x); }
API int64_t val_GetOp(void* self, int op, uint32_t* x) { LOCK; return get_scalar(self, op_type(op, VT_UINT32), x); }

API int64_t val_SetBool(void* self, int x) { LOCK; return set_scalar(self, VT_BOOL, (uint8_t)(x & 0xFF ? 1 : 0)); }
API int64_t val_SetU8(void* self, uint8_t x) { LOCK; return set_scalar(self, VT_UINT8, x); }
API int64_t val_SetI8(void* self, int8_t x) { LOCK; return set_scalar(self, VT_INT8, x); }
API int64_t val_SetU16(void* self, uint16_t x) { LOCK; return set_scalar(self, VT_UINT16, x); }
API int64_t val_SetI16(void* self, int16_t x) { LOCK; return set_scalar(self, VT_INT16, x); }
API int64_t val_SetU32(void* self, uint32_t x) { LOCK; return set_scalar(self, VT_UINT32, x); }
API int64_t val_SetI32(void* self, int32_t x) { LOCK; return set_scalar(self, VT_INT32, x); }
API int64_t val_SetU64(void* self, uint64_t x) { LOCK; return set_scalar(self, VT_UINT64, x); }
API int64_t val_SetI64(void* self, int64_t x) { LOCK; return set_scalar(self, VT_INT64, x); }
API int64_t val_SetF32(void* self, float x) { LOCK; return set_scalar(self, VT_REAL32, x); }
API int64_t val_SetF64(void* self, double x) { LOCK; return set_scalar(self, VT_REAL64, x); }
API int64_t val_SetBitset8(void* self, uint8_t x) { LOCK; return set_scalar(self, VT_BITSET8, x); }
API int64_t val_SetBitset16(void* self, uint16_t x) { LOCK; return set_scalar(self, VT_BITSET16, x); }
API int64_t val_SetBitset32(void* self, uint32_t x) { LOCK; return set_scalar(self, VT_BITSET32, x); }
API int64_t val_SetBitset64(void* self, uint64_t x) { LOCK; return set_scalar(self, VT_BITSET64, x); }
API int64_t val_SetTimespan(void* self, int64_t x) { LOCK; return set_scalar(self, VT_TIMESPAN, x); }
API int64_t val_SetTimestamp(void* self, int64_t x) { LOCK; return set_scalar(self, VT_TIMESTAMP, x); }
API int64_t val_SetOp(void* self, int op, uint32_t x) { LOCK; return set_scalar(self, op_type(op, VT_UINT32), x); }

EXPORT("?GetValue@Value@OMSpWrapper@@QEAA_JAEA_N@Z", val_GetBool)
EXPORT("?GetValue@Value@OMSpWrapper@@QEAA_JPEAE@Z", val_GetU8)
EXPORT("?GetValue@Value@OMSpWrapper@@QEAA_JPEAC@Z", val_GetI8)
EXPORT("?GetValue@Value@OMSpWrapper@@QEAA_JAEAG@Z", val_GetU16)
EXPORT("?GetValue@Value@OMSpWrapper@@QEAA_JAEAF@Z", val_GetI16)
EXPORT("?GetValue@Value@OMSpWrapper@@QEAA_JAEAI@Z", val_GetU32)
EXPORT("?GetValue@Value@OMSpWrapper@@QEAA_JAEAH@Z", val_GetI32)
EXPORT("?GetValue@Value@OMSpWrapper@@QEAA_JAEA_K@Z", val_GetU64)
EXPORT("?GetValue@Value@OMSpWrapper@@QEAA_JAEA_J@Z", val_GetI64)
EXPORT("?GetValue@Value@OMSpWrapper@@QEAA_JAEAM@Z", val_GetF32)
EXPORT("?GetValue@Value@OMSpWrapper@@QEAA_JAEAN@Z", val_GetF64)
EXPORT("?GetBitset8Value@Value@OMSpWrapper@@QEAA_JPEAE@Z", val_GetBitset8)
EXPORT("?GetBitset16Value@Value@OMSpWrapper@@QEAA_JAEAG@Z", val_GetBitset16)
EXPORT("?GetBitset32Value@Value@OMSpWrapper@@QEAA_JAEAI@Z", val_GetBitset32)
EXPORT("?GetBitset64Value@Value@OMSpWrapper@@QEAA_JAEA_K@Z", val_GetBitset64)
EXPORT("?GetTimespanValue@Value@OMSpWrapper@@QEAA_JAEA_J@Z", val_GetTimespan)
EXPORT("?GetTimestampValue@Value@OMSpWrapper@@QEAA_JAEA_J@Z", val_GetTimestamp)
EXPORT("?GetValue@Value@OMSpWrapper@@QEAA_JW4ValueOpcode@2@AEAI@Z", val_GetOp)
EXPORT("?SetValue@Value@OMSpWrapper@@QEAA_J_N@Z", val_SetBool)
EXPORT("?SetValue@Value@OMSpWrapper@@QEAA_JE@Z", val_SetU8)
EXPORT("?SetValue@Value@OMSpWrapper@@QEAA_JC@Z", val_SetI8)
EXPORT("?SetValue@Value@OMSpWrapper@@QEAA_JG@Z", val_SetU16)
EXPORT("?SetValue@Value@OMSpWrapper@@QEAA_JF@Z", val_SetI16)
EXPORT("?SetValue@Value@OMSpWrapper@@QEAA_JI@Z", val_SetU32)
EXPORT("?SetValue@Value@OMSpWrapper@@QEAA_JH@Z", val_SetI32)
EXPORT("?SetValue@Value@OMSpWrapper@@QEAA_J_K@Z", val_SetU64)
EXPORT("?SetValue@Value@OMSpWrapper@@QEAA_J_J@Z", val_SetI64)
EXPORT("?SetValue@Value@OMSpWrapper@@QEAA_JM@Z", val_SetF32)
EXPORT("?SetValue@Value@OMSpWrapper@@QEAA_JN@Z", val_SetF64)
EXPORT("?SetBitset8Value@Value@OMSpWrapper@@QEAA_JE@Z", val_SetBitset8)
EXPORT("?SetBitset16Value@Value@OMSpWrapper@@QEAA_JG@Z", val_SetBitset16)
EXPORT("?SetBitset32Value@Value@OMSpWrapper@@QEAA_JI@Z", val_SetBitset32)
EXPORT("?SetBitset64Value@Value@OMSpWrapper@@QEAA_J_K@Z", val_SetBitset64)
EXPORT("?SetTimespanValue@Value@OMSpWrapper@@QEAA_J_J@Z", val_SetTimespan)
EXPORT("?SetTimestampValue@Value@OMSpWrapper@@QEAA_J_J@Z", val_SetTimestamp)
EXPORT("?SetValue@Value@OMSpWrapper@@QEAA_JW4ValueOpcode@2@I@Z", val_SetOp)

// ---- strings and byte arrays -------------------------------------------------------------------

API int64_t val_SetString(void* self, const uint8_t* s, uint32_t len)
{
    LOCK;
    Val* v = val_of(self);
    v->clear();
    v->vt = VT_STRING;
    v->data.assign(s, s + len);
    v->valid = true;
    return ok();
}

// A copy the caller frees with ReleaseString.
API int64_t val_GetString(void* self, uint8_t** s, uint32_t* len)
{
    LOCK;
    Val* v = val_of(self);
    if (!v || v->vt != VT_STRING)
        return type_error();
    *s = (uint8_t*)malloc(v->data.size() + 1);
    memcpy(*s, v->data.data(), v->data.size());
    (*s)[v->data.size()] = 0;
    *len = (uint32_t)v->data.size();
    return ok();
}

API void val_ReleaseString(uint8_t* s) { LOCK; free(s); }

// A byte array is a dynamic array of UINT8.
API int64_t val_SetBytes(void* self, const uint8_t* bytes, int len)
{
    LOCK;
    Val* v = val_of(self);
    make_empty(v, make_vt(VT_UINT8, AK_DYN), len < 0 ? 0 : (uint32_t)len);
    for (int i = 0; i < len; i++)
        v->elems[i]->data[0] = bytes[i];
    return ok();
}

API int64_t val_GetBytes(void* self, int8_t** bytes, uint32_t* len)
{
    LOCK;
    Val* v = val_of(self);
    *bytes = nullptr;
    *len = 0;
    if (!v || scalar_of(v->vt) != VT_UINT8 || array_of(v->vt) == AK_SCALAR)
        return type_error();
    *bytes = (int8_t*)malloc(v->elems.size() + 1);
    uint32_t n = 0;
    for (auto& e : v->elems)
        (*bytes)[n++] = (int8_t)e.second->data[0];
    *len = n;
    return ok();
}

API void val_ReleaseGetValue(void*, int8_t* bytes) { LOCK; free(bytes); }

EXPORT("?SetStringValue@Value@OMSpWrapper@@QEAA_JQEAEI@Z", val_SetString)
EXPORT("?GetStringValue@Value@OMSpWrapper@@QEAA_JPEAPEAEAEAI@Z", val_GetString)
EXPORT("?ReleaseString@Value@OMSpWrapper@@SAXPEAE@Z", val_ReleaseString)
EXPORT("?SetValue@Value@OMSpWrapper@@QEAA_JPEAEH@Z", val_SetBytes)
EXPORT("?GetValue@Value@OMSpWrapper@@QEAA_JPEAPEACAEAI@Z", val_GetBytes)
EXPORT("?ReleaseGetValue@Value@OMSpWrapper@@QEAAXPEAC@Z", val_ReleaseGetValue)

// ---- arrays, elements and addresses ------------------------------------------------------------

API int64_t val_SetEmptyArray(void* self, uint32_t vt, uint32_t count)
{
    LOCK;
    if (array_of(vt) == AK_SCALAR)
        return type_error();
    make_empty(val_of(self), vt, count);
    return ok();
}

// An array of struct values, each laid out as the struct describes.
API int64_t val_SetEmptyStructArray(void* self, uint32_t vt, uint32_t count, void* str, uint64_t modTime, int isClassic)
{
    LOCK;
    ClassDef* s = as<ClassDef>(str);
    if (!s || !s->isStruct)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    int64_t r = val_SetEmptyArray(self, vt, count);
    if (failed(r))
        return r;
    Val* v = val_of(self);
    v->typeinfoRid = s->rid;
    v->modTime = modTime ? modTime : s->modTime;
    v->classic = isClassic & 0xFF;
    for (auto& e : v->elems) {
        e.second->typeinfoRid = s->rid;
        e.second->data.assign(struct_length(s), 0);
    }
    return ok();
}

API int64_t val_SetEmptyStructArray3(void* self, uint32_t vt, uint32_t count, void* str)
{
    LOCK;
    return val_SetEmptyStructArray(self, vt, count, str, 0, 0);
}

API int64_t val_SetEmptyStructArray7(void* self, uint32_t vt, uint32_t count, void* str, uint64_t modTime, int isClassic, uint32_t, int)
{
    LOCK;
    return val_SetEmptyStructArray(self, vt, count, str, modTime, isClassic);
}

API int64_t val_SetEmptyVarTypeArray(void* self, uint32_t vt, uint32_t count, void* varType, uint64_t modTime, int isClassic)
{
    LOCK;
    VarDef* d = as<VarDef>(varType);
    if (!d)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    if (d->structRid) {
        Inst str = {nullptr, find_class(d->structRid)};
        return val_SetEmptyStructArray(self, vt, count, &str, modTime, isClassic);
    }
    return val_SetEmptyArray(self, vt, count);
}

API int64_t val_SetEmptyValue(void* self, uint32_t vt)
{
    LOCK;
    make_empty(val_of(self), vt, 0);
    return ok();
}

API int64_t val_SetEmptyValueVarType(void* self, uint32_t vt, void* varType)
{
    LOCK;
    VarDef* d = as<VarDef>(varType);
    Val* v = val_of(self);
    make_empty(v, vt, d && array_of(vt) == AK_FIX ? d->designTimeMaxCount : 0);
    if (d && d->structRid) {
        v->typeinfoRid = d->structRid;
        ClassDef* s = find_class(d->structRid);
        if (s && array_of(vt) == AK_SCALAR)
            v->data.assign(struct_length(s), 0);   // sized by its structure, as struct array elements are
    }
    return ok();
}

API int64_t val_SetEmptyValueScalar(void* self, int scalar)
{
    LOCK;
    if (scalar < 0 || scalar > VT_S7_WSTRING)
        return type_error();
    make_empty(val_of(self), (uint32_t)scalar, 0);
    return ok();
}

// A void value; a scalar already set is kept.
API int64_t val_SetVoid(void* self)
{
    LOCK;
    Val* v = val_of(self);
    if (v->valid && array_of(v->vt) == AK_SCALAR && !individual_length(v->vt))
        return ok();
    v->clear();
    v->valid = true;
    return ok();
}

API int64_t val_SetEmptyBlobWithTypeInfoRid(void* self, uint32_t rid, uint32_t len, uint64_t modTime, int isClassic)
{
    LOCK;
    Val* v = val_of(self);
    v->clear();
    v->vt = VT_BLOB;
    v->data.assign(len, 0);
    v->typeinfoRid = rid;
    v->modTime = modTime;
    v->classic = isClassic & 0xFF;
    v->valid = true;
    return ok();
}

API uint32_t val_GetElementCount(void* self)
{
    LOCK;
    Val* v = val_of(self);
    if (!v || !v->valid)
        return 0;
    return array_of(v->vt) == AK_SCALAR ? 1 : (uint32_t)v->elems.size();
}

API uint32_t val_GetElementSize(void* self, uint32_t index)
{
    LOCK;
    Val* v = val_of(self);
    if (!v)
        return 0;
    if (array_of(v->vt) == AK_SCALAR)
        return index == 0 ? (uint32_t)v->data.size() : 0;
    auto it = v->elems.find(index);
    return it == v->elems.end() ? 0 : (uint32_t)it->second->data.size();
}

API int64_t val_GetKey(void* self, uint32_t key, void* out)
{
    LOCK;
    Val* v = val_of(self);
    if (!out)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    if (array_of(v->vt) == AK_SCALAR)
        return type_error();
    auto it = v->elems.find(key);
    if (it == v->elems.end())
        return range_error();
    val_of(out)->assign(*it->second);
    return ok();
}

API int64_t val_SetKey(void* self, uint32_t key, void* value)
{
    LOCK;
    Val* x = as<Val>(value);
    if (!x)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    return put_element(val_of(self), key, *x);
}

API int64_t val_GetAddress(void* self, const uint32_t* address, uint32_t count, void* out)
{
    LOCK;
    Val* e = walk(val_of(self), address, count);
    if (!out)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    if (!e)
        return range_error();
    val_of(out)->assign(*e);
    return ok();
}

API int64_t val_SetAddress(void* self, const uint32_t* address, uint32_t count, void* value)
{
    LOCK;
    Val* x = as<Val>(value);
    if (!x || count == 0)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    Val* parent = walk(val_of(self), address, count - 1);
    if (!parent)
        return range_error();
    return put_element(parent, address[count - 1], *x);
}

// Removes the element key of a sparse or dynamic array; a dynamic array closes the gap.
API int64_t val_DeleteKey(void* self, uint32_t key)
{
    LOCK;
    Val* v = val_of(self);
    uint32_t kind = array_of(v->vt);
    if (kind != AK_SPARSE && kind != AK_DYN)
        return type_error();
    auto it = v->elems.find(key);
    if (it == v->elems.end())
        return range_error();
    release(it->second);
    v->elems.erase(it);
    if (kind == AK_DYN) {
        std::map<uint32_t, Val*> moved;
        uint32_t i = 0;
        for (auto& e : v->elems)
            moved[i++] = e.second;
        v->elems.swap(moved);
    }
    return ok();
}

API void val_Delete(void* self) { LOCK; val_of(self)->clear(); }

API int64_t val_CopyValue(void* self, void* src)
{
    LOCK;
    Val* s = as<Val>(src);
    if (!s)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    val_of(self)->assign(*s);
    return ok();
}

API int val_Equals(void* self, void* other)
{
    LOCK;
    Val* a = as<Val>(self);
    Val* b = as<Val>(other);
    return a && b && a->equals(*b);
}

EXPORT("?SetEmptyArrayValue@Value@OMSpWrapper@@QEAA_JII@Z", val_SetEmptyArray)
EXPORT("?SetEmptyArrayValue@Value@OMSpWrapper@@QEAA_JIIPEAVStruct@2@@Z", val_SetEmptyStructArray3)
EXPORT("?SetEmptyArrayValue@Value@OMSpWrapper@@QEAA_JIIPEAVStruct@2@_K_N@Z", val_SetEmptyStructArray)
EXPORT("?SetEmptyArrayValue@Value@OMSpWrapper@@QEAA_JIIPEAVStruct@2@_K_NI2@Z", val_SetEmptyStructArray7)
EXPORT("?SetEmptyArrayValue@Value@OMSpWrapper@@QEAA_JIIPEAVVariableType@2@_K_N@Z", val_SetEmptyVarTypeArray)
EXPORT("?SetEmptyValue@Value@OMSpWrapper@@QEAA_JI@Z", val_SetEmptyValue)
EXPORT("?SetEmptyValue@Value@OMSpWrapper@@QEAA_JIPEAVVariableType@2@@Z", val_SetEmptyValueVarType)
EXPORT("?SetEmptyValueScalar@Value@OMSpWrapper@@QEAA_JW4ScalarValueType@2@@Z", val_SetEmptyValueScalar)
EXPORT("?SetEmptyValueScalar@Value@OMSpWrapper@@QEAA_JH@Z", val_SetEmptyValueScalar)
EXPORT("?SetValue@Value@OMSpWrapper@@QEAA_JXZ", val_SetVoid)
EXPORT("?SetEmptyBlobWithTypeInfoRid@Value@OMSpWrapper@@QEAA_JII_K_N@Z", val_SetEmptyBlobWithTypeInfoRid)
EXPORT("?GetElementCount@Value@OMSpWrapper@@QEAAIXZ", val_GetElementCount)
EXPORT("?GetElementSize@Value@OMSpWrapper@@QEAAII@Z", val_GetElementSize)
EXPORT("?GetValue@Value@OMSpWrapper@@QEAA_JIPEAV12@@Z", val_GetKey)
EXPORT("?SetValue@Value@OMSpWrapper@@QEAA_JIPEAV12@@Z", val_SetKey)
EXPORT("?GetValue@Value@OMSpWrapper@@QEAA_JQEAIIPEAV12@@Z", val_GetAddress)
EXPORT("?SetValue@Value@OMSpWrapper@@QEAA_JQEAIIPEAV12@@Z", val_SetAddress)
EXPORT("?DeleteValue@Value@OMSpWrapper@@QEAA_JI@Z", val_DeleteKey)
EXPORT("?DeleteValue@Value@OMSpWrapper@@QEAAXXZ", val_Delete)
EXPORT("?CopyValue@Value@OMSpWrapper@@QEAA_JPEAV12@@Z", val_CopyValue)
EXPORT("?Equals@Value@OMSpWrapper@@QEAA_NPEAV12@@Z", val_Equals)

// ---- type and state ------------------------------------------------------------------------------

API uint32_t val_GetValType(void* self) { LOCK; Val* v = val_of(self); return v ? v->vt : 0; }

// A variant's type is the type of what it holds.
API uint32_t val_GetVariantType(void* self)
{
    LOCK;
    Val* v = val_of(self);
    if (v && scalar_of(v->vt) == VT_VARIANT && array_of(v->vt) == AK_SCALAR && !v->elems.empty())
        return v->elems.begin()->second->vt;
    return v ? v->vt : 0;
}

API int val_IsValid(void* self) { LOCK; Val* v = val_of(self); return v && v->valid; }
API void val_Validate(void* self) { LOCK; val_of(self)->valid = true; }
API int val_IsClassicStruct(void* self) { LOCK; Val* v = val_of(self); return v && v->classic; }
API uint64_t val_GetStructModificationTime(void* self) { LOCK; return val_of(self)->modTime; }
API void val_SetStructModificationTime(void* self, uint64_t t) { LOCK; val_of(self)->modTime = t; }
API uint32_t val_GetTypeinfoRID(void* self) { LOCK; return val_of(self)->typeinfoRid; }

API uint8_t val_GetStruct(void* self, void* str)
{
    LOCK;
    Val* v = val_of(self);
    ClassDef* s = v ? find_class(v->typeinfoRid) : nullptr;
    if (!s || !s->isStruct || !str)
        return 0;
    assign(str, s);
    return 1;
}

EXPORT("?GetValType@Value@OMSpWrapper@@QEAAIXZ", val_GetValType)
EXPORT("?GetVT@Value@OMSpWrapper@@QEAAIXZ", val_GetValType)
EXPORT("?GetVariantType@Value@OMSpWrapper@@QEAAIXZ", val_GetVariantType)
EXPORT("?IsValid@Value@OMSpWrapper@@QEAA_NXZ", val_IsValid)
EXPORT("?Validate@Value@OMSpWrapper@@QEAAXXZ", val_Validate)
EXPORT("?IsClassicStruct@Value@OMSpWrapper@@QEAA_NXZ", val_IsClassicStruct)
EXPORT("?GetStructModificationTime@Value@OMSpWrapper@@QEAA_KXZ", val_GetStructModificationTime)
EXPORT("?SetStructModificationTime@Value@OMSpWrapper@@QEAAX_K@Z", val_SetStructModificationTime)
EXPORT("?GetTypeinfoRID@Value@OMSpWrapper@@QEAAIXZ", val_GetTypeinfoRID)
EXPORT("?GetStruct@Value@OMSpWrapper@@QEAAEPEAVStruct@2@@Z", val_GetStruct)

// ---- ValueType ---------------------------------------------------------------------------------

API uint32_t vt_GetCompleteVT(uint32_t scalar) { LOCK; return make_vt(scalar, AK_SCALAR); }
API uint32_t vt_GetCompleteVT2(uint32_t scalar, uint32_t array) { LOCK; return make_vt(scalar, array); }
API uint32_t vt_GetScalarVT(uint32_t vt) { LOCK; return scalar_of(vt); }
API uint32_t vt_GetArrayVT(uint32_t vt) { LOCK; return array_of(vt); }
API uint32_t vt_GetElementSize(uint32_t vt) { LOCK; return element_size(vt); }
API int vt_HasIndividualLength(uint32_t vt) { LOCK; return individual_length(vt); }

EXPORT("?GetCompleteVT@ValueType@OMSpWrapper@@SAII@Z", vt_GetCompleteVT)
EXPORT("?GetCompleteVT@ValueType@OMSpWrapper@@SAIII@Z", vt_GetCompleteVT2)
EXPORT("?GetScalarVT@ValueType@OMSpWrapper@@SAII@Z", vt_GetScalarVT)
EXPORT("?GetArrayVT@ValueType@OMSpWrapper@@SAII@Z", vt_GetArrayVT)
EXPORT("?GetElementSize@ValueType@OMSpWrapper@@SAII@Z", vt_GetElementSize)
EXPORT("?HasIndividualLength@ValueType@OMSpWrapper@@SA_NI@Z", vt_HasIndividualLength)

// ---- ArrayValueIterator: walks the keys of an array value ---------------------------------------

namespace {
struct ArrayIter {
    Val* value = nullptr;   // counted
    std::vector<uint32_t> keys;
    size_t pos = 0;
};
ArrayIter*& iter_of(void* self) { return *static_cast<ArrayIter**>(self); }
}  // namespace

API void* avi_ctor(void* self)
{
    LOCK;
    iter_of(self) = new ArrayIter();
    return self;
}

API void avi_dtor(void* self)
{
    LOCK;
    ArrayIter* it = iter_of(self);
    if (it)
        release(it->value);
    delete it;
    iter_of(self) = nullptr;
}

API int64_t avi_SetIteratingValue(void* self, void* value)
{
    LOCK;
    Val* v = as<Val>(value);
    if (!v || array_of(v->vt) == AK_SCALAR)
        return type_error();
    ArrayIter* it = iter_of(self);
    retain(v);
    release(it->value);
    it->value = v;
    it->keys.clear();
    for (auto& e : v->elems)
        it->keys.push_back(e.first);
    it->pos = 0;
    return ok();
}

API void avi_Next(void* self) { LOCK; if (iter_of(self)->pos < iter_of(self)->keys.size()) iter_of(self)->pos++; }
API int avi_Done(void* self) { LOCK; return iter_of(self)->pos >= iter_of(self)->keys.size(); }
API void avi_ResetIterator(void* self) { LOCK; iter_of(self)->pos = 0; }
API uint32_t avi_GetElementKey(void* self)
{
    LOCK;
    ArrayIter* it = iter_of(self);
    return it->pos < it->keys.size() ? it->keys[it->pos] : 0;
}

EXPORT("??0ArrayValueIterator@OMSpWrapper@@QEAA@XZ", avi_ctor)
EXPORT("??1ArrayValueIterator@OMSpWrapper@@QEAA@XZ", avi_dtor)
EXPORT("?SetIteratingValue@ArrayValueIterator@OMSpWrapper@@QEAA_JPEAVValue@2@@Z", avi_SetIteratingValue)
EXPORT("?Next@ArrayValueIterator@OMSpWrapper@@QEAAXXZ", avi_Next)
EXPORT("?Done@ArrayValueIterator@OMSpWrapper@@QEAA_NXZ", avi_Done)
EXPORT("?ResetIterator@ArrayValueIterator@OMSpWrapper@@QEAAXXZ", avi_ResetIterator)
EXPORT("?GetElementKey@ArrayValueIterator@OMSpWrapper@@QEBAIXZ", avi_GetElementKey)
