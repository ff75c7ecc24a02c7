// Stand-in for wrapper_native (see stand_in.h): text libraries and text containers. A container
// keeps the texts it is given per library type, language and key words; CreateObjectsTree makes
// one text library object per type and language under the object the container was initialized
// with, with the RID that createRid gives.
#include "stand_in.h"

using namespace si;

namespace {

const uint32_t RID_ALARM_TEXT_LIB = 0x8A360000, RID_TEXT_LISTS_LIB = 0x8A370000;
const uint32_t TEXT_LIBRARY_CLASS = 0x500;
const int TextLib_Not_Initialized = -403;

struct Text {
    uint32_t range = 0;   // range size
    std::vector<uint8_t> data;
};
typedef std::vector<uint32_t> Key;   // key words: a text's range is no part of its key
typedef std::map<Key, Text> Texts;

// A text library object: an object of the tree holding its texts.
struct TextLibNode : Node {
    std::vector<uint8_t> keySizes;
    Texts texts;
};

struct Container : Entity {
    Node* object = nullptr;                       // counted
    std::map<std::pair<uint8_t, uint16_t>, Texts> texts;   // (type, lcid) -> texts
    ~Container() override { release(object); }
};

struct KeyRec {   // layout of the binding TextLibraryKey
    uint32_t* key;
    uint32_t range;
    uint16_t keyLength;
};

struct EntryRec {   // layout of the binding TextLibraryEntry
    uint32_t* key;
    uint16_t keyLength;
    uint32_t range;
    uint8_t* data;
    uint16_t dataLen;
};

struct DataRec {   // layout of the binding TextLibraryEntryData
    uint8_t* data;
    uint16_t dataLen;
};

struct MultiRec {   // layout of the binding TextLibMultiLanguageEntry
    uint16_t lcid;
    void* tled;     // a TextLibraryEntryData
};

Key key_of(const uint32_t* key, uint16_t len) { return Key(key, key + (key ? len : 0)); }

void put(Texts& texts, const uint32_t* key, uint16_t len, uint32_t range, const uint8_t* data, uint16_t dataLen)
{
    Text& t = texts[key_of(key, len)];
    t.range = range;
    t.data.assign(data, data + (data ? dataLen : 0));
}

uint32_t align(uint32_t n, uint32_t a) { return a > 1 ? (n + a - 1) / a * a : n; }

// Each text: its key words, range, length and data, each text aligned.
uint32_t size_of(const Texts& texts, uint32_t alignment, bool trim)
{
    uint32_t total = 0;
    for (auto& t : texts) {
        uint32_t n = (uint32_t)(t.first.size() * 4 + 4 + 2 + t.second.data.size());
        total += trim ? n : align(n, alignment);
    }
    return total;
}

int64_t not_initialized() { return status(TextLib_Not_Initialized, GenInvalidArgumentValue); }

Container* container_of(void* self) { return as<Container>(self); }

}  // namespace

// ---- TextLibrary ---------------------------------------------------------------------------------

static TextLibNode* new_text_library()
{
    TextLibNode* n = new TextLibNode();
    n->cls = find_class(TEXT_LIBRARY_CLASS);
    return n;
}

API void* tl_ctor(void* self)
{
    LOCK;
    init_object(self, object_vtable, new_text_library());
    return self;
}

// A wrapper of an existing native text library.
API void* tl_ctor_native(void* self, void* textLibrary)
{
    LOCK;
    init_object(self, object_vtable, ent(textLibrary));
    return self;
}

API int64_t tl_Initialize(void* self, const uint8_t* keySizes, int length)
{
    LOCK;
    TextLibNode* t = as<TextLibNode>(self);
    if (!t || !keySizes || length <= 0)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    t->keySizes.assign(keySizes, keySizes + length);
    return ok();
}

API int64_t tl_SetTexts(void* self, void** entries, uint32_t count)
{
    LOCK;
    TextLibNode* t = as<TextLibNode>(self);
    if (!t)
        return status(NullPointer, GenInvalidObjectIdentifier);
    if (t->keySizes.empty())
        return not_initialized();
    for (uint32_t i = 0; i < count; i++) {
        EntryRec* e = static_cast<EntryRec*>(entries[i]);
        if (!e || e->keyLength != t->keySizes.size())
            return status(InvalidArgumentValue, GenInvalidArgumentValue);
        put(t->texts, e->key, e->keyLength, e->range, e->data, e->dataLen);
    }
    return ok();
}

API int64_t tl_GetBlobsSize(void* self, uint32_t* size, uint32_t mallocAlign, int trim)
{
    LOCK;
    TextLibNode* t = as<TextLibNode>(self);
    if (!t)
        return status(NullPointer, GenInvalidObjectIdentifier);
    *size = size_of(t->texts, mallocAlign, trim & 0xFF);
    return ok();
}

EXPORT("??0TextLibrary@OMSpWrapper@@QEAA@XZ", tl_ctor)
EXPORT("??0TextLibrary@OMSpWrapper@@QEAA@PEAX@Z", tl_ctor_native)
EXPORT("?Initialize@TextLibrary@OMSpWrapper@@QEAA_JQEAEH@Z", tl_Initialize)
EXPORT("?SetTexts@TextLibrary@OMSpWrapper@@QEAA_JQEAPEAUTextLibraryEntry@2@I@Z", tl_SetTexts)
EXPORT("?GetBlobsSize@TextLibrary@OMSpWrapper@@QEAA_JAEAII_N@Z", tl_GetBlobsSize)

// ---- TextContainer -------------------------------------------------------------------------------

API void* tc_ctor(void* self)
{
    LOCK;
    memset(self, 0, 48);
    init(self, nullptr, new Container());
    return self;
}

API void tc_dtor(void* self, int) { LOCK; assign(self, nullptr); }

API int64_t tc_Initialize(void* self, void* obj)
{
    LOCK;
    Container* c = container_of(self);
    Node* n = as<Node>(obj);
    if (!c || !n)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    retain(n);
    release(c->object);
    c->object = n;
    return ok();
}

API int64_t tc_AddMulti(void* self, uint8_t type, void* key, void* entries)
{
    LOCK;
    Container* c = container_of(self);
    KeyRec* k = static_cast<KeyRec*>(key);
    MultiRec* m = static_cast<MultiRec*>(entries);
    if (!c || !k || !m || !m->tled)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    DataRec* d = static_cast<DataRec*>(m->tled);
    put(c->texts[{type, m->lcid}], k->key, k->keyLength, k->range, d->data, d->dataLen);
    return ok();
}

API int64_t tc_Add(void* self, uint16_t lcid, uint8_t type, void* entry)
{
    LOCK;
    Container* c = container_of(self);
    EntryRec* e = static_cast<EntryRec*>(entry);
    if (!c || !e)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    put(c->texts[{type, lcid}], e->key, e->keyLength, e->range, e->data, e->dataLen);
    return ok();
}

// Removes the key's texts in every language.
API void tc_Delete(void* self, uint8_t type, void* key)
{
    LOCK;
    Container* c = container_of(self);
    KeyRec* k = static_cast<KeyRec*>(key);
    if (!c || !k)
        return;
    for (auto& lib : c->texts)
        if (lib.first.first == type)
            lib.second.erase(key_of(k->key, k->keyLength));
}

API int64_t tc_GetTextsSize(void* self, uint32_t* size, uint32_t mallocAlign)
{
    LOCK;
    Container* c = container_of(self);
    if (!c)
        return status(NullPointer, GenInvalidObjectIdentifier);
    *size = 0;
    for (auto& lib : c->texts)
        *size += size_of(lib.second, mallocAlign, false);
    return ok();
}

API uint32_t tc_createRid(uint16_t lcid, uint8_t type)
{
    LOCK;
    return (type ? RID_TEXT_LISTS_LIB : RID_ALARM_TEXT_LIB) | lcid;
}

API int64_t tc_CreateObjectsTree(void* self)
{
    LOCK;
    Container* c = container_of(self);
    if (!c || !c->object)
        return not_initialized();
    for (auto& lib : c->texts) {
        uint32_t rid = tc_createRid(lib.first.second, lib.first.first);
        TextLibNode* t = dynamic_cast<TextLibNode*>(find_object(rid));
        if (lib.second.empty()) {   // a language with no texts left has no library object
            if (t)
                remove_subtree(t);
            continue;
        }
        if (!t) {
            if (find_object(rid))
                return status(ObjectExistsWithSameID, GenObjectOrAttributeAlreadyExist);
            t = new_text_library();
            t->parent = c->object;
            c->object->children.push_back(static_cast<Node*>(retain(t)));
            register_rid(t, rid);
        }
        t->texts = lib.second;
        uint32_t words = lib.second.begin()->first.size();
        t->keySizes.assign(words ? words : 1, 32);
    }
    return ok();
}

EXPORT("??0TextContainer@OMSpWrapper@@QEAA@XZ", tc_ctor)
EXPORT("??1TextContainer@OMSpWrapper@@QEAA@XZ", tc_dtor)
EXPORT("?Initialize@TextContainer@OMSpWrapper@@QEAA_JPEAVObject@2@@Z", tc_Initialize)
EXPORT("?Add@TextContainer@OMSpWrapper@@QEAA_JEPEAUTextLibraryKey@2@PEAUTextLibMultiLanguageEntry@2@@Z", tc_AddMulti)
EXPORT("?Add@TextContainer@OMSpWrapper@@QEAA_JGEPEAUTextLibraryEntry@2@@Z", tc_Add)
EXPORT("?Delete@TextContainer@OMSpWrapper@@QEAAXEPEAUTextLibraryKey@2@@Z", tc_Delete)
EXPORT("?GetTextsSize@TextContainer@OMSpWrapper@@QEAA_JAEAII@Z", tc_GetTextsSize)
EXPORT("?createRid@TextContainer@OMSpWrapper@@SAIGE@Z", tc_createRid)
EXPORT("?CreateObjectsTree@TextContainer@OMSpWrapper@@QEAA_JXZ", tc_CreateObjectsTree)

// ---- the plain records: their constructors fill the fields ----------------------------------------

API void* tlk_ctor(void* self) { LOCK; memset(self, 0, sizeof(KeyRec)); return self; }
API void* tlk_ctor3(void* self, uint32_t* key, uint16_t len, uint32_t range) { LOCK; *static_cast<KeyRec*>(self) = {key, range, len}; return self; }
API void* tle_ctor(void* self) { LOCK; memset(self, 0, sizeof(EntryRec)); return self; }
API void* tle_ctor5(void* self, uint32_t* key, uint16_t len, uint32_t range, uint8_t* data, uint16_t dataLen)
{
    LOCK;
    *static_cast<EntryRec*>(self) = {key, len, range, data, dataLen};
    return self;
}
API void* tled_ctor(void* self) { LOCK; memset(self, 0, sizeof(DataRec)); return self; }
API void* tled_ctor2(void* self, uint8_t* data, uint16_t len) { LOCK; *static_cast<DataRec*>(self) = {data, len}; return self; }
API void* tlml_ctor(void* self) { LOCK; memset(self, 0, sizeof(MultiRec)); return self; }
API void* tlml_ctor2(void* self, uint16_t lcid, void* tled) { LOCK; *static_cast<MultiRec*>(self) = {lcid, tled}; return self; }

EXPORT("??0TextLibraryKey@OMSpWrapper@@QEAA@XZ", tlk_ctor)
EXPORT("??0TextLibraryKey@OMSpWrapper@@QEAA@PEAIGI@Z", tlk_ctor3)
EXPORT("??0TextLibraryEntry@OMSpWrapper@@QEAA@XZ", tle_ctor)
EXPORT("??0TextLibraryEntry@OMSpWrapper@@QEAA@PEAIGIPEBEG@Z", tle_ctor5)
EXPORT("??0TextLibraryEntryData@OMSpWrapper@@QEAA@XZ", tled_ctor)
EXPORT("??0TextLibraryEntryData@OMSpWrapper@@QEAA@PEAEG@Z", tled_ctor2)
EXPORT("??0TextLibMultiLanguageEntry@OMSpWrapper@@QEAA@XZ", tlml_ctor)
EXPORT("??0TextLibMultiLanguageEntry@OMSpWrapper@@QEAA@GPEAUTextLibraryEntryData@1@@Z", tlml_ctor2)
