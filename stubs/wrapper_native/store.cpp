// Stand-in for wrapper_native (see stand_in.h): saving and loading object trees and values, the
// storage service, blobs and struct values. Trees and values are written in a plain format of
// this stand-in's own (a tag, a version record, then the data); it is not any product's format.
// A drive name is a folder, and a store a file in it.
#include "stand_in.h"

#include <sys/stat.h>

#include <cstdio>
#include <filesystem>

using namespace si;

API int64_t obj_AddObject(void* self, void* obj, void* placement, void* comp, void*);
API int64_t val_SetBytes(void* self, const uint8_t* bytes, int len);

namespace {

const char TREE_TAG[8] = {'S', 'I', 'T', 'R', 'E', 'E', '0', '1'};
const char VALUE_TAG[8] = {'S', 'I', 'V', 'A', 'L', 'U', 'E', '1'};

// Blob special LIDs (the facade's BlobLID).
const uint32_t LID_BLOB_RID = 0xFFFFFFFE, LID_BLOB_DATA = 0xFFFFFFFD, LID_BLOB_STRUCT_MOD_TIME = 0xFFFFFFFB,
               LID_BLOB_FLAGS = 0xFFFFFFFA, LID_BLOB_LENGTH = 0xFFFFFFF9;

struct Version {   // layout of the binding OMSVersion
    uint32_t systemOMS, projectOMS, systemVersion, projectVersion;
    uint16_t projectFormat;
    uint8_t* systemString;
    uint32_t systemLength;
    uint8_t* projectString;
    uint32_t projectLength;
};

// Storage write flags (the facade's StorageWriteFlags).
const uint16_t WITHOUT_VARIABLES = 256, WITHOUT_VERSION_INFO = 512;

int64_t bad_format() { return status(StoreWrongFormat, GenInvalidStorageFormat); }
int64_t no_file() { return status(FileOpenError, GenSourceFileNotExisting); }
int64_t bad_argument() { return status(InvalidArgumentValue, GenInvalidArgumentValue); }

struct Writer {
    std::vector<uint8_t> out;
    bool variables = true;   // a tree saved without variables keeps no attribute values
    void raw(const void* p, size_t n) { out.insert(out.end(), (const uint8_t*)p, (const uint8_t*)p + n); }
    void u32(uint32_t x) { raw(&x, 4); }
    void u64(uint64_t x) { raw(&x, 8); }
    void bytes(const std::vector<uint8_t>& b) { u32((uint32_t)b.size()); raw(b.data(), b.size()); }
    void str(const std::string& s) { u32((uint32_t)s.size()); raw(s.data(), s.size()); }

    void version(const Version* v)
    {
        u32(v ? v->systemOMS : 0);
        u32(v ? v->projectOMS : 0);
        u32(v ? v->systemVersion : 0);
        u32(v ? v->projectVersion : 0);
        u32(v ? v->projectFormat : 0);
        str(v && v->systemString ? std::string((const char*)v->systemString, v->systemLength) : "");
        str(v && v->projectString ? std::string((const char*)v->projectString, v->projectLength) : "");
    }

    void value(const Val& v)
    {
        u32(v.vt);
        u32(v.valid | v.classic << 1);
        u32(v.typeinfoRid);
        u64(v.modTime);
        u32(v.flags);
        bytes(v.data);
        u32((uint32_t)v.elems.size());
        for (auto& e : v.elems) {
            u32(e.first);
            value(*e.second);
        }
    }

    void node(const Node& n)
    {
        u32(n.cls->rid);
        u32(n.rid);
        u32(n.flags);
        u32(n.hasName);
        str(n.name);
        u32(variables ? (uint32_t)n.attrs.size() : 0);
        for (auto a = n.attrs.begin(); variables && a != n.attrs.end(); ++a) {
            u32(a->first);
            value(*a->second);
        }
        u32((uint32_t)n.links.size());
        for (auto& l : n.links) {
            u32(l.first);
            u32((uint32_t)l.second.size());
            for (uint32_t rid : l.second)
                u32(rid);
        }
        u32((uint32_t)n.children.size());
        for (Node* c : n.children) {
            u32(c->comp ? c->comp->aid : 0);
            node(*c);
        }
    }
};

struct Reader {
    const uint8_t* p;
    const uint8_t* end;
    bool ok = true;

    Reader(const std::vector<uint8_t>& b) : p(b.data()), end(b.data() + b.size()) {}
    bool raw(void* dst, size_t n)
    {
        if (!ok || (size_t)(end - p) < n)
            return ok = false;
        memcpy(dst, p, n);
        p += n;
        return true;
    }
    uint32_t u32() { uint32_t x = 0; raw(&x, 4); return x; }
    uint64_t u64() { uint64_t x = 0; raw(&x, 8); return x; }
    std::vector<uint8_t> bytes()
    {
        uint32_t n = u32();
        if (!ok || (size_t)(end - p) < n) {
            ok = false;
            return {};
        }
        std::vector<uint8_t> b(p, p + n);
        p += n;
        return b;
    }
    std::string str() { std::vector<uint8_t> b = bytes(); return std::string(b.begin(), b.end()); }
    bool tag(const char* t) { char x[8]; return raw(x, 8) && memcmp(x, t, 8) == 0; }

    void version(Version* v)
    {
        uint32_t f[5];
        for (uint32_t& x : f)
            x = u32();
        std::string s = str(), pr = str();
        if (!v || !ok)
            return;
        v->systemOMS = f[0];
        v->projectOMS = f[1];
        v->systemVersion = f[2];
        v->projectVersion = f[3];
        v->projectFormat = (uint16_t)f[4];
        v->systemString = (uint8_t*)dup_string(s);
        v->systemLength = (uint32_t)s.size();
        v->projectString = (uint8_t*)dup_string(pr);
        v->projectLength = (uint32_t)pr.size();
    }

    Val* value(int depth = 0)
    {
        Val* v = new Val();
        v->vt = u32();
        uint32_t bits = u32();
        v->valid = bits & 1;
        v->classic = (bits & 2) != 0;
        v->typeinfoRid = u32();
        v->modTime = u64();
        v->flags = u32();
        v->data = bytes();
        uint32_t n = u32();
        for (uint32_t i = 0; ok && i < n && depth < 64; i++) {
            uint32_t key = u32();
            v->elems[key] = static_cast<Val*>(retain(value(depth + 1)));
        }
        return v;
    }

    // A node of a known class; null when the data is broken.
    Node* node(int depth = 0)
    {
        ClassDef* c = find_class(u32());
        if (!ok || !c || c->isStruct || depth > 64) {
            ok = false;
            return nullptr;
        }
        Node* n = new Node();
        n->cls = c;
        n->rid = u32();
        n->flags = u32();
        n->hasName = u32() != 0;
        n->name = str();
        for (uint32_t i = 0, count = u32(); ok && i < count; i++) {
            uint32_t aid = u32();
            n->attrs[aid] = static_cast<Val*>(retain(value()));
        }
        for (uint32_t i = 0, count = u32(); ok && i < count; i++) {
            uint32_t aid = u32();
            for (uint32_t j = 0, targets = u32(); ok && j < targets; j++)
                n->links[aid].push_back(u32());
        }
        for (uint32_t i = 0, count = u32(); ok && i < count; i++) {
            uint32_t compAid = u32();
            Node* child = node(depth + 1);
            if (!child)
                break;
            child->parent = n;
            child->comp = find_assoc(c, compAid);
            n->children.push_back(static_cast<Node*>(retain(child)));
        }
        if (!ok) {
            delete n;
            return nullptr;
        }
        return n;
    }
};

std::string path_of(const uint8_t* name, uint32_t len) { return std::string((const char*)name, len); }

bool write_file(const std::string& path, const std::vector<uint8_t>& data)
{
    FILE* f = fopen(path.c_str(), "wb");
    if (!f)
        return false;
    bool done = fwrite(data.data(), 1, data.size(), f) == data.size();
    return fclose(f) == 0 && done;
}

bool read_file(const std::string& path, std::vector<uint8_t>& data)
{
    FILE* f = fopen(path.c_str(), "rb");
    if (!f)
        return false;
    uint8_t buf[4096];
    size_t n;
    while ((n = fread(buf, 1, sizeof buf, f)) > 0)
        data.insert(data.end(), buf, buf + n);
    fclose(f);
    return true;
}

std::vector<uint8_t> save_tree(const Node& n, const Version* v, uint16_t flags = 0)
{
    Writer w;
    w.variables = !(flags & WITHOUT_VARIABLES);
    w.raw(TREE_TAG, 8);
    w.version(flags & WITHOUT_VERSION_INFO ? nullptr : v);   // no version: a zero one
    w.node(n);
    return w.out;
}

// The tree in data, as a new passive object.
int64_t load_tree(const std::vector<uint8_t>& data, Node** out, Version* v = nullptr)
{
    Reader r(data);
    if (!r.tag(TREE_TAG))
        return bad_format();
    r.version(v);
    Node* n = r.node();
    if (!n || !r.ok)
        return bad_format();
    *out = n;
    return ok();
}

std::string store_path(const uint8_t* drive, uint32_t len) { return path_of(drive, len) + "/store.oms"; }

// The store's tree replaces what obj holds: its attributes, links and children.
int64_t load_into(Node* target, Node* loaded)
{
    if (loaded->cls != target->cls)
        return status(ClassNotAllowed, GenClassNotAllowed);
    while (!target->children.empty())
        remove_subtree(target->children.back());
    target->attrs.swap(loaded->attrs);   // the old attributes go with loaded
    target->links = loaded->links;
    target->flags = loaded->flags;
    for (Node* c : loaded->children) {
        c->parent = target;
        target->children.push_back(c);
    }
    loaded->children.clear();
    return register_subtree(target);
}

}  // namespace

// ---- Object: files, streams, blobs ------------------------------------------------------------------

API int64_t obj_SaveToFile(void* self, const uint8_t* name, uint32_t len, void* version, uint16_t formatAndFlags)
{
    LOCK;
    Node* n = as<Node>(self);
    if (!n)
        return status(NullPointer, GenInvalidObjectIdentifier);
    if (!write_file(path_of(name, len), save_tree(*n, static_cast<Version*>(version), formatAndFlags)))
        return status(FileOpenError, GenInvalidFileName);
    return ok();
}

API int64_t obj_LoadFromFile(void* self, const uint8_t* name, uint32_t len, void* obj, uint16_t)
{
    LOCK;
    std::vector<uint8_t> data;
    if (!obj)
        return status(NullPointer, GenInvalidObjectIdentifier);
    if (!read_file(path_of(name, len), data))
        return no_file();
    Node* n = nullptr;
    int64_t r = load_tree(data, &n);
    if (!failed(r))
        assign(obj, n);
    return r;
}

// Loads the file as a new child of this object.
API int64_t obj_ImportFromFile(void* self, const uint8_t* name, uint32_t len, void* obj, void* placement, uint16_t flags)
{
    LOCK;
    Inst tmp = {object_vtable, nullptr};
    int64_t r = obj_LoadFromFile(self, name, len, &tmp, flags);
    if (!failed(r))
        r = obj_AddObject(self, &tmp, placement, nullptr, nullptr);
    if (!failed(r) && obj)
        assign(obj, tmp.ent);
    release(tmp.ent);
    return r;
}

API int64_t obj_SaveToStream(void* self, void (*write)(uint8_t*, int, int), uint16_t, uint16_t flags, void* version, uint32_t maxChunk)
{
    LOCK;
    Node* n = as<Node>(self);
    if (!n || !write)
        return bad_argument();
    std::vector<uint8_t> data = save_tree(*n, static_cast<Version*>(version), flags);
    size_t chunk = maxChunk ? maxChunk : 4096;
    for (size_t off = 0; off < data.size(); off += chunk)
        write(data.data(), (int)off, (int)std::min(chunk, data.size() - off));
    return ok();
}

API int64_t obj_LoadFromStream(void* self, int (*read)(uint8_t*, int, int), void* obj, uint16_t, uint32_t maxChunk)
{
    LOCK;
    if (!read || !obj)
        return bad_argument();
    std::vector<uint8_t> data;
    size_t chunk = maxChunk ? maxChunk : 4096;
    for (;;) {
        size_t off = data.size();
        data.resize(off + chunk);
        int n = read(data.data(), (int)off, (int)chunk);
        data.resize(off + (n > 0 ? n : 0));
        if (n <= 0)
            break;
    }
    Node* n = nullptr;
    int64_t r = load_tree(data, &n);
    if (!failed(r))
        assign(obj, n);
    return r;
}

API int64_t obj_SaveToBlob(void* self, void* blob, void* version)
{
    LOCK;
    Node* n = as<Node>(self);
    Val* b = as<Val>(blob);
    if (!n || !b)
        return bad_argument();
    b->data = save_tree(*n, static_cast<Version*>(version));
    b->vt = VT_BLOB;
    b->valid = true;
    return ok();
}

API int64_t obj_LoadFromBlob(void* self, void* blob, void* obj, void*)
{
    LOCK;
    Val* b = as<Val>(blob);
    if (!b || !obj)
        return bad_argument();
    Node* n = nullptr;
    int64_t r = load_tree(b->data, &n);
    if (!failed(r))
        assign(obj, n);
    return r;
}

API int64_t obj_ImportFromBlob(void* self, void* blob, void* obj, void* placement, int hasPlacement)
{
    LOCK;
    Inst tmp = {object_vtable, nullptr};
    int64_t r = obj_LoadFromBlob(self, blob, &tmp, nullptr);
    if (!failed(r))
        r = obj_AddObject(self, &tmp, hasPlacement & 0xFF ? placement : nullptr, nullptr, nullptr);
    if (!failed(r) && obj)
        assign(obj, tmp.ent);
    release(tmp.ent);
    return r;
}

API int64_t obj_CalculateLoadMemorySize(void* self, uint32_t* size, uint16_t, uint16_t)
{
    LOCK;
    Node* n = as<Node>(self);
    if (!n)
        return status(NullPointer, GenInvalidObjectIdentifier);
    *size = (uint32_t)save_tree(*n, nullptr).size();
    return ok();
}

EXPORT("?SaveToFile@Object@OMSpWrapper@@QEAA_JQEAEIPEAVOMSVersion@2@G@Z", obj_SaveToFile)
EXPORT("?LoadFromFile@Object@OMSpWrapper@@QEAA_JQEAEIPEAV12@G@Z", obj_LoadFromFile)
EXPORT("?ImportFromFile@Object@OMSpWrapper@@QEAA_JQEAEIPEAV12@PEAVObjectPlacement@2@G@Z", obj_ImportFromFile)
EXPORT("?SaveToStream@Object@OMSpWrapper@@QEAA_JP6AXPEAEHH@ZGGPEAVOMSVersion@2@I@Z", obj_SaveToStream)
EXPORT("?LoadFromStream@Object@OMSpWrapper@@QEAA_JP6AHPEAEHH@ZPEAV12@GI@Z", obj_LoadFromStream)
EXPORT("?SaveToBlob@Object@OMSpWrapper@@QEAA_JPEAVBlob@2@PEAVOMSVersion@2@@Z", obj_SaveToBlob)
EXPORT("?LoadFromBlob@Object@OMSpWrapper@@QEAA_JPEAVBlob@2@PEAV12@PEAVObjectPlacement@2@@Z", obj_LoadFromBlob)
EXPORT("?ImportFromBlob@Object@OMSpWrapper@@QEAA_JPEAVBlob@2@PEAV12@PEAVObjectPlacement@2@_N@Z", obj_ImportFromBlob)
EXPORT("?CalculateLoadMemorySize@Object@OMSpWrapper@@QEAA_JAEAIGG@Z", obj_CalculateLoadMemorySize)

// ---- Storage -------------------------------------------------------------------------------------

API int64_t st_WriteStore(const uint8_t* drive, uint32_t len, void* obj, uint16_t, uint16_t flags)
{
    LOCK;
    Node* n = as<Node>(obj);
    if (!n)
        return bad_argument();
    mkdir(path_of(drive, len).c_str(), 0777);
    if (!write_file(store_path(drive, len), save_tree(*n, nullptr, flags)))
        return status(FileWriteError, GenInvalidFileName);
    return ok();
}

API int64_t st_ReadStore(const uint8_t* drive, uint32_t len, void* obj, uint16_t)
{
    LOCK;
    Node* target = as<Node>(obj);
    std::vector<uint8_t> data;
    if (!target)
        return bad_argument();
    if (!read_file(store_path(drive, len), data))
        return status(StoreNotExisting, GenSourceFileNotExisting);
    Node* loaded = nullptr;
    int64_t r = load_tree(data, &loaded);
    if (failed(r))
        return r;
    r = load_into(target, loaded);
    delete loaded;
    return r;
}

API int64_t st_ReadStoreVersion(const uint8_t* drive, uint32_t len, void*, void* version)
{
    LOCK;
    std::vector<uint8_t> data;
    if (!read_file(store_path(drive, len), data))
        return status(StoreNotExisting, GenSourceFileNotExisting);
    Reader r(data);
    if (!r.tag(TREE_TAG))
        return bad_format();
    r.version(static_cast<Version*>(version));
    return r.ok ? ok() : bad_format();
}

API int64_t st_ReadFileVersion(const uint8_t* name, uint32_t len, void* version)
{
    LOCK;
    std::vector<uint8_t> data;
    if (!read_file(path_of(name, len), data))
        return no_file();
    Reader r(data);
    if (!r.tag(TREE_TAG) && (r = Reader(data), !r.tag(VALUE_TAG)))
        return bad_format();
    r.version(static_cast<Version*>(version));
    return r.ok ? ok() : bad_format();
}

// Every file in the store's folder goes; its subfolders stay.
API int64_t st_DeleteStore(const uint8_t* drive, uint32_t len)
{
    LOCK;
    if (remove(store_path(drive, len).c_str()) != 0)
        return status(StoreNotExisting, GenSourceFileNotExisting);
    std::error_code error;
    for (auto& entry : std::filesystem::directory_iterator(path_of(drive, len), error))
        if (!entry.is_directory())
            std::filesystem::remove(entry.path(), error);
    return ok();
}

API int64_t st_WriteCommandFile(const uint8_t* drive, uint32_t len, int cardType)
{
    LOCK;
    mkdir(path_of(drive, len).c_str(), 0777);
    std::string text = std::to_string(cardType);
    if (!write_file(path_of(drive, len) + "/command.txt", std::vector<uint8_t>(text.begin(), text.end())))
        return status(FileWriteError, GenInvalidFileName);
    return ok();
}

API int64_t st_ReadCommandFile(const uint8_t* drive, uint32_t len, int* cardType)
{
    LOCK;
    std::vector<uint8_t> data;
    if (!read_file(path_of(drive, len) + "/command.txt", data))
        return status(FileNotFound, GenSourceFileNotExisting);
    *cardType = atoi(std::string(data.begin(), data.end()).c_str());
    return ok();
}

// The folder of a card type on the drive; a copy the caller frees with ReleaseString.
API int64_t st_GetCardTypePath(uint8_t** path, uint32_t* pathLen, const uint8_t* drive, uint32_t len, int cardType)
{
    LOCK;
    std::string p = path_of(drive, len) + "/card" + std::to_string(cardType);
    *path = (uint8_t*)dup_string(p);
    *pathLen = (uint32_t)p.size();
    return ok();
}

API void st_ReleaseString(uint8_t* p) { LOCK; free(p); }

static std::vector<uint8_t> save_value(uint32_t aid, const Val& v)
{
    Writer w;
    w.raw(VALUE_TAG, 8);
    w.version(nullptr);
    w.u32(aid);
    w.value(v);
    return w.out;
}

static int64_t load_value(const std::vector<uint8_t>& data, Val* out)
{
    Reader r(data);
    if (!r.tag(VALUE_TAG))
        return bad_format();
    r.version(nullptr);
    r.u32();
    Val* v = r.value();
    int64_t res = r.ok ? ok() : bad_format();
    if (r.ok)
        out->assign(*v);
    delete v;
    return res;
}

API int64_t st_SaveValue(const uint8_t* name, uint32_t len, uint32_t aid, void* value, uint16_t, uint16_t)
{
    LOCK;
    Val* v = as<Val>(value);
    if (!v)
        return bad_argument();
    if (!write_file(path_of(name, len), save_value(aid, *v)))
        return status(FileWriteError, GenInvalidFileName);
    return ok();
}

API int64_t st_LoadValue(const uint8_t* name, uint32_t len, void* value, int)
{
    LOCK;
    std::vector<uint8_t> data;
    if (!value)
        return bad_argument();
    if (!read_file(path_of(name, len), data))
        return no_file();
    return load_value(data, val_of(value));
}

API int64_t st_SaveValueToBlob(void* blob, void* value)
{
    LOCK;
    Val* b = as<Val>(blob);
    Val* v = as<Val>(value);
    if (!b || !v)
        return bad_argument();
    b->data = save_value(0, *v);
    b->vt = VT_BLOB;
    b->valid = true;
    return ok();
}

API int64_t st_LoadValueFromBlob(void* blob, void* value)
{
    LOCK;
    Val* b = as<Val>(blob);
    if (!b || !value)
        return bad_argument();
    return load_value(b->data, val_of(value));
}

EXPORT("?WriteStore@Storage@OMSpWrapper@@SA_JQEAEIPEAVObject@2@GG@Z", st_WriteStore)
EXPORT("?ReadStore@Storage@OMSpWrapper@@SA_JQEAEIPEAVObject@2@G@Z", st_ReadStore)
EXPORT("?ReadStoreVersion@Storage@OMSpWrapper@@SA_JQEAEIPEAVObject@2@PEAVOMSVersion@2@@Z", st_ReadStoreVersion)
EXPORT("?WriteCommandFile@Storage@OMSpWrapper@@SA_JQEAEIH@Z", st_WriteCommandFile)
EXPORT("?ReadCommandFile@Storage@OMSpWrapper@@SA_JQEAEIAEAH@Z", st_ReadCommandFile)
EXPORT("?DeleteStore@Storage@OMSpWrapper@@SA_JQEAEI@Z", st_DeleteStore)
EXPORT("?GetCardTypePath@Storage@OMSpWrapper@@SA_JAEAPEAEAEAIQEAEIH@Z", st_GetCardTypePath)
EXPORT("?ReadFileVersion@Storage@OMSpWrapper@@SA_JQEAEIPEAVOMSVersion@2@@Z", st_ReadFileVersion)
EXPORT("?LoadValue@Storage@OMSpWrapper@@SA_JQEAEIPEAVValue@2@H@Z", st_LoadValue)
EXPORT("?SaveValueToBlob@Storage@OMSpWrapper@@SA_JPEAVBlob@2@PEAVValue@2@@Z", st_SaveValueToBlob)
EXPORT("?LoadValueFromBlob@Storage@OMSpWrapper@@SA_JPEAVBlob@2@PEAVValue@2@@Z", st_LoadValueFromBlob)
EXPORT("?SaveValue@Storage@OMSpWrapper@@SA_JQEAEIIPEAVValue@2@GG@Z", st_SaveValue)
EXPORT("?ReleaseString@Storage@OMSpWrapper@@SAXPEAE@Z", st_ReleaseString)

API void ver_ReleaseStrings(void* self)
{
    LOCK;
    Version* v = static_cast<Version*>(self);
    free(v->systemString);
    free(v->projectString);
    v->systemString = v->projectString = nullptr;
    v->systemLength = v->projectLength = 0;
}

EXPORT("?ReleaseStrings@OMSVersion@OMSpWrapper@@QEAAXXZ", ver_ReleaseStrings)

// ---- struct values and blobs ------------------------------------------------------------------------

namespace si {

// The offset and type of a struct member, one after another by element size.
static VarDef* member_at(uint32_t structRid, uint32_t aid, uint32_t* offset)
{
    ClassDef* s = find_class(structRid);
    *offset = 0;
    for (VarDef* m : s ? s->vars : std::vector<VarDef*>()) {
        if (m->aid == aid)
            return m;
        *offset += element_size(m->vt);
    }
    return nullptr;
}

int64_t struct_get(Val* v, const uint32_t* address, uint32_t count, Val* out)
{
    if (!v || !address || count == 0)
        return bad_argument();
    switch (address[0]) {
    case LID_BLOB_RID: out->set_scalar(VT_RID, v->typeinfoRid); return ok();
    case LID_BLOB_STRUCT_MOD_TIME: out->set_scalar(VT_UINT64, v->modTime); return ok();
    case LID_BLOB_FLAGS: out->set_scalar(VT_UINT32, v->flags); return ok();
    case LID_BLOB_LENGTH: out->set_scalar(VT_UINT32, (uint32_t)v->data.size()); return ok();
    case LID_BLOB_DATA: {
        Inst w = {nullptr, out};
        return val_SetBytes(&w, v->data.data(), (int)v->data.size());
    }
    }
    uint32_t offset;
    VarDef* m = member_at(v->typeinfoRid, address[0], &offset);
    if (!m || count != 1)
        return status(InvalidAID, GenInvalidAttributeIdentifier);
    uint32_t size = element_size(m->vt);
    if (offset + size > v->data.size())
        return status(InvalidValueRange, GenInvalidRange);
    out->clear();
    out->vt = m->vt;
    out->data.assign(v->data.begin() + offset, v->data.begin() + offset + size);
    out->valid = true;
    return ok();
}

int64_t struct_set(Val* v, const uint32_t* address, uint32_t count, const Val& in)
{
    if (!v || !address || count == 0)
        return bad_argument();
    if (address[0] == LID_BLOB_DATA) {
        v->data.clear();
        for (auto& e : in.elems)
            v->data.push_back(e.second->data.empty() ? 0 : e.second->data[0]);
        return ok();
    }
    uint32_t offset;
    VarDef* m = member_at(v->typeinfoRid, address[0], &offset);
    if (!m || count != 1)
        return status(InvalidAID, GenInvalidAttributeIdentifier);
    if (in.vt != m->vt)
        return status(InvalidValueType, GenInvalidDatatype);
    if (offset + in.data.size() > v->data.size())
        v->data.resize(offset + in.data.size());
    memcpy(v->data.data() + offset, in.data.data(), in.data.size());
    return ok();
}

}  // namespace si

static void make_struct(Val* v, uint32_t rid, uint32_t length, uint64_t modTime, bool classic)
{
    v->clear();
    v->vt = VT_STRUCT;
    v->typeinfoRid = rid;
    v->data.assign(length, 0);
    v->modTime = modTime;
    v->classic = classic;
    v->flags = classic ? 1 : 0;
    v->valid = true;
}

API void* sv_ctor(void* self)
{
    LOCK;
    Val* v = new Val();
    v->vt = VT_STRUCT;
    init(self, nullptr, v);
    return self;
}

// A struct value placed at an offset: its members start there.
API void* sv_ctor_offset(void* self, void* soi)
{
    LOCK;
    sv_ctor(self);
    uint32_t* offsets = static_cast<uint32_t*>(soi);
    if (offsets)
        val_of(self)->data.assign(offsets[0], 0);
    return self;
}

API void sv_dtor(void* self) { LOCK; assign(self, nullptr); }

API int64_t sv_SetStruct(void* self, void* str)
{
    LOCK;
    ClassDef* s = as<ClassDef>(str);
    if (!s || !s->isStruct)
        return bad_argument();
    make_struct(val_of(self), s->rid, struct_length(s), s->modTime, false);
    return ok();
}

API int64_t sv_SetStruct3(void* self, void* str, uint64_t modTime, int isClassic)
{
    LOCK;
    ClassDef* s = as<ClassDef>(str);
    if (!s || !s->isStruct)
        return bad_argument();
    make_struct(val_of(self), s->rid, struct_length(s), modTime, isClassic & 0xFF);
    return ok();
}

API int64_t sv_SetStruct4(void* self, uint32_t rid, uint32_t length, uint64_t modTime, int isClassic)
{
    LOCK;
    make_struct(val_of(self), rid, length, modTime, isClassic & 0xFF);
    return ok();
}

API uint8_t sv_GetStruct(void* self, void* str)
{
    LOCK;
    ClassDef* s = find_class(val_of(self)->typeinfoRid);
    if (!s || !s->isStruct || !str)
        return 0;
    assign(str, s);
    return 1;
}

API int64_t sv_GetValue(void* self, const uint32_t* address, uint32_t count, void* value)
{
    LOCK;
    return value ? struct_get(val_of(self), address, count, val_of(value)) : bad_argument();
}

API int64_t sv_SetValue(void* self, const uint32_t* address, uint32_t count, void* value)
{
    LOCK;
    Val* v = as<Val>(value);
    return v ? struct_set(val_of(self), address, count, *v) : bad_argument();
}

API uint32_t sv_GetFlags(void* self) { LOCK; return val_of(self)->flags; }
API void sv_SetFlags(void* self, uint32_t f) { LOCK; val_of(self)->flags = f; }
API int sv_GetFlag(void* self, uint32_t mask) { LOCK; return (val_of(self)->flags & mask) != 0; }
API int64_t sv_SetFlag(void* self, uint32_t mask, int value)
{
    LOCK;
    Val* v = val_of(self);
    v->flags = value & 0xFF ? v->flags | mask : v->flags & ~mask;
    return ok();
}
API int sv_IsClassic(void* self) { LOCK; return val_of(self)->classic; }
API uint64_t sv_GetStructModificationTime(void* self) { LOCK; return val_of(self)->modTime; }
API void sv_SetStructModificationTime(void* self, uint64_t t) { LOCK; val_of(self)->modTime = t; }
API uint32_t sv_GetTypeinfoRID(void* self) { LOCK; return val_of(self)->typeinfoRid; }

EXPORT("??0StructValue@OMSpWrapper@@QEAA@XZ", sv_ctor)
EXPORT("??0StructValue@OMSpWrapper@@QEAA@PEAVStructOffsetInfo@1@@Z", sv_ctor_offset)
EXPORT("??1StructValue@OMSpWrapper@@QEAA@XZ", sv_dtor)
EXPORT("?SetStruct@StructValue@OMSpWrapper@@QEAA_JPEAVStruct@2@@Z", sv_SetStruct)
EXPORT("?SetStruct@StructValue@OMSpWrapper@@QEAA_JPEAVStruct@2@_K_N@Z", sv_SetStruct3)
EXPORT("?SetStruct@StructValue@OMSpWrapper@@QEAA_JII_K_N@Z", sv_SetStruct4)
EXPORT("?GetStruct@StructValue@OMSpWrapper@@QEAAEPEAVStruct@2@@Z", sv_GetStruct)
EXPORT("?GetValue@StructValue@OMSpWrapper@@QEAA_JQEAIIPEAVValue@2@@Z", sv_GetValue)
EXPORT("?SetValue@StructValue@OMSpWrapper@@QEAA_JQEAIIPEAVValue@2@@Z", sv_SetValue)
EXPORT("?GetFlags@StructValue@OMSpWrapper@@QEAAIXZ", sv_GetFlags)
EXPORT("?SetFlags@StructValue@OMSpWrapper@@QEAAXI@Z", sv_SetFlags)
EXPORT("?GetFlag@StructValue@OMSpWrapper@@QEAA_NI@Z", sv_GetFlag)
EXPORT("?SetFlag@StructValue@OMSpWrapper@@QEAA_JI_N@Z", sv_SetFlag)
EXPORT("?IsClassic@StructValue@OMSpWrapper@@QEAA_NXZ", sv_IsClassic)
EXPORT("?GetStructModificationTime@StructValue@OMSpWrapper@@QEAA_KXZ", sv_GetStructModificationTime)
EXPORT("?SetStructModificationTime@StructValue@OMSpWrapper@@QEAAX_K@Z", sv_SetStructModificationTime)
EXPORT("?GetTypeinfoRID@StructValue@OMSpWrapper@@QEAAIXZ", sv_GetTypeinfoRID)

API void* blob_ctor(void* self)
{
    LOCK;
    Val* v = new Val();
    v->vt = VT_BLOB;
    v->valid = true;
    init(self, nullptr, v);
    return self;
}

// A blob over the value a native Value wrapper holds.
API void* blob_ctor_value(void* self, void* value)
{
    LOCK;
    Val* v = as<Val>(value);
    if (!v || scalar_of(v->vt) != VT_BLOB)
        return blob_ctor(self);
    init(self, nullptr, v);
    return self;
}

API int64_t blob_AllocateData(void* self, uint32_t size, int copyOld)
{
    LOCK;
    Val* v = val_of(self);
    if (!(copyOld & 0xFF))
        v->data.assign(size, 0);
    else
        v->data.resize(size, 0);
    return ok();
}

API int64_t blob_SetData(void* self, const uint8_t* data, uint32_t len)
{
    LOCK;
    Val* v = val_of(self);
    v->data.assign(data, data + len);
    v->valid = true;
    return ok();
}

// A copy the caller frees with ReleaseGetData.
API int64_t blob_GetData(void* self, uint8_t** data, uint32_t* len)
{
    LOCK;
    Val* v = val_of(self);
    *data = (uint8_t*)malloc(v->data.size() + 1);
    memcpy(*data, v->data.data(), v->data.size());
    *len = (uint32_t)v->data.size();
    return ok();
}

API void blob_ReleaseGetData(void*, uint8_t* data) { LOCK; free(data); }
API int64_t blob_SetObject(void* self, void* other) { LOCK; assign(self, ent(other)); return ok(); }
API int64_t blob_SetValue(void* self, const uint32_t* address, uint32_t count, void* value, void*) { LOCK; return sv_SetValue(self, address, count, value); }

EXPORT("??0Blob@OMSpWrapper@@QEAA@XZ", blob_ctor)
EXPORT("??0Blob@OMSpWrapper@@QEAA@PEAX@Z", blob_ctor_value)
EXPORT("??1Blob@OMSpWrapper@@QEAA@XZ", sv_dtor)
EXPORT("?AllocateData@Blob@OMSpWrapper@@QEAA_JI_N@Z", blob_AllocateData)
EXPORT("?SetData@Blob@OMSpWrapper@@QEAA_JQEAEI@Z", blob_SetData)
EXPORT("?GetData@Blob@OMSpWrapper@@QEAA_JPEAPEAEAEAI@Z", blob_GetData)
EXPORT("?ReleaseGetData@Blob@OMSpWrapper@@QEAAXPEAE@Z", blob_ReleaseGetData)
EXPORT("?SetObject@Blob@OMSpWrapper@@QEAA_JPEAV12@@Z", blob_SetObject)
EXPORT("?GetValue1@Blob@OMSpWrapper@@QEAA_JQEAIIPEAVValue@2@@Z", sv_GetValue)
EXPORT("?SetValue@Blob@OMSpWrapper@@QEAA_JQEAIIPEAVValue@2@PEAVObject@2@@Z", blob_SetValue)

// Value <-> Blob and StructValue: the value takes a copy.
API int64_t val_GetBlob(void* self, void* blob)
{
    LOCK;
    Val* v = val_of(self);
    if (scalar_of(v->vt) != VT_BLOB || array_of(v->vt) != AK_SCALAR || !blob)
        return status(InvalidValueType, GenInvalidDatatype);
    val_of(blob)->assign(*v);
    return ok();
}

API int64_t val_GetStructValue(void* self, void* sv)
{
    LOCK;
    Val* v = val_of(self);
    if (v->vt != VT_STRUCT || !sv)
        return status(InvalidValueType, GenInvalidDatatype);
    val_of(sv)->assign(*v);
    return ok();
}

API int64_t val_SetBlobOrStruct(void* self, void* x)
{
    LOCK;
    Val* src = as<Val>(x);
    if (!src)
        return bad_argument();
    val_of(self)->assign(*src);
    return ok();
}

// Struct::AssignToBlob: the object's blob or struct variable gets an empty value laid out by
// the struct.
API int64_t struct_AssignToBlob(void* self, void* obj, uint32_t aid)
{
    LOCK;
    ClassDef* s = as<ClassDef>(self);
    Node* n = as<Node>(obj);
    VarDef* d = n ? find_var(n->cls, aid) : nullptr;
    if (!s || !s->isStruct || !n)
        return bad_argument();
    if (!d)
        return status(InvalidAID, GenInvalidAttributeIdentifier);
    Val* v = new Val();
    make_struct(v, s->rid, struct_length(s), s->modTime, false);
    v->vt = d->vt;
    Val* old = n->attrs.count(aid) ? n->attrs[aid] : nullptr;
    n->attrs[aid] = static_cast<Val*>(retain(v));
    release(old);
    return ok();
}

EXPORT("?GetValue@Value@OMSpWrapper@@QEAA_JPEAVBlob@2@@Z", val_GetBlob)
EXPORT("?GetValue@Value@OMSpWrapper@@QEAA_JPEAVStructValue@2@@Z", val_GetStructValue)
EXPORT("?SetValue@Value@OMSpWrapper@@QEAA_JPEAVBlob@2@@Z", val_SetBlobOrStruct)
EXPORT("?SetValue@Value@OMSpWrapper@@QEAA_JPEAVStructValue@2@@Z", val_SetBlobOrStruct)
EXPORT("?AssignToBlob@Struct@OMSpWrapper@@QEAA_JPEAVObject@2@I@Z", struct_AssignToBlob)
