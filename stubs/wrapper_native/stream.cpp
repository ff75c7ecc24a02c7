// Stand-in for wrapper_native (see stand_in.h): streamed attributes, response extensions and
// service-callback data. A value made from a streaming interface is a streamed value: writing it
// to an attribute asks the interface for a source and reads the source's bytes into the
// attribute; reading the attribute into it asks for a target and writes the kept bytes there.
#include "stand_in.h"

using namespace si;

namespace {

typedef int64_t (*GetLengthFn)(uint32_t*);
typedef int64_t (*ReadFn)(void*, uint32_t*);
typedef int64_t (*FinishFn)(int64_t);
typedef int64_t (*SetLengthFn)(uint32_t);
typedef int64_t (*WriteFn)(void*, uint32_t);

struct SourceRec {   // layout of the binding StreamSource
    void* intf;
    uint8_t disposed;
    GetLengthFn getLength;
    ReadFn read;
    FinishFn readFinished;
};

struct TargetRec {   // layout of the binding StreamTarget
    void* intf;
    uint8_t disposed;
    SetLengthFn setLength;
    WriteFn write;
    FinishFn writeFinished;
};

typedef int64_t (*GetSourceFn)(SourceRec*, uint32_t, uint32_t, void (**)(int64_t));
typedef int64_t (*GetTargetFn)(TargetRec*, uint32_t, uint32_t, void (**)(int64_t));

struct InterfaceRec {   // layout of the binding StreamingInterface
    void* intf;
    uint8_t disposed;
    GetSourceFn getSource;
    GetTargetFn getTarget;
};

const uint32_t UNKNOWN_LENGTH = 0xffffffff, CHUNK = 4096;

// The stand-in's own streaming callback: the caller may report the end of a stream through it.
void streaming_done(int64_t) {}
void (*streaming_callback)(int64_t) = streaming_done;

}  // namespace

namespace si {

int64_t stream_in(void* intf, uint32_t rid, uint32_t aid, std::vector<uint8_t>& out)
{
    InterfaceRec* i = static_cast<InterfaceRec*>(intf);
    if (!i || !i->getSource)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    SourceRec src = {i, 0, nullptr, nullptr, nullptr};
    int64_t r = i->getSource(&src, rid, aid, &streaming_callback);
    if (failed(r) || src.disposed || !src.read)
        return failed(r) ? r : status(NullPointer, GenInvalidArgumentValue);
    uint32_t length = UNKNOWN_LENGTH;
    if (src.getLength)
        r = src.getLength(&length);
    out.clear();
    while (!failed(r) && (length == UNKNOWN_LENGTH || out.size() < length)) {
        uint32_t want = length == UNKNOWN_LENGTH ? CHUNK : std::min<uint32_t>(CHUNK, length - (uint32_t)out.size());
        std::vector<uint8_t> buf(want);
        uint32_t count = want;
        r = src.read(buf.data(), &count);
        if (failed(r) || count == 0)
            break;
        out.insert(out.end(), buf.begin(), buf.begin() + std::min(count, want));
    }
    if (!failed(r) && length != UNKNOWN_LENGTH && out.size() < length)
        r = status(ReadingDataError, GenGeneralEndOfFile);   // the source ended before its length
    if (src.readFinished)
        src.readFinished(failed(r) ? r : ok());
    return failed(r) ? r : ok();
}

int64_t stream_out(void* intf, uint32_t rid, uint32_t aid, const std::vector<uint8_t>& data)
{
    InterfaceRec* i = static_cast<InterfaceRec*>(intf);
    if (!i || !i->getTarget)
        return status(InvalidArgumentValue, GenInvalidArgumentValue);
    TargetRec tgt = {i, 0, nullptr, nullptr, nullptr};
    int64_t r = i->getTarget(&tgt, rid, aid, &streaming_callback);
    if (failed(r) || tgt.disposed || !tgt.write)
        return failed(r) ? r : status(NullPointer, GenInvalidArgumentValue);
    if (tgt.setLength)
        r = tgt.setLength((uint32_t)data.size());
    for (size_t off = 0; !failed(r) && off < data.size(); off += CHUNK) {
        std::vector<uint8_t> chunk(data.begin() + off, data.begin() + std::min(data.size(), off + CHUNK));
        r = tgt.write(chunk.data(), (uint32_t)chunk.size());
    }
    if (tgt.writeFinished)
        tgt.writeFinished(failed(r) ? r : ok());
    return failed(r) ? r : ok();
}

}  // namespace si

// ---- the native halves of StreamingInterface, StreamSource and StreamTarget ----------------------

API void* si_ctor(void* self) { LOCK; memset(self, 0, sizeof(InterfaceRec)); return self; }
API void si_dtor(void*, int) { LOCK; }
API void si_Register(void* self, GetSourceFn getSource, GetTargetFn getTarget)
{
    LOCK;
    InterfaceRec* i = static_cast<InterfaceRec*>(self);
    i->intf = self;
    i->getSource = getSource;
    i->getTarget = getTarget;
}

API void* ss_ctor(void* self) { LOCK; memset(self, 0, sizeof(SourceRec)); return self; }
API void ss_dtor(void*, int) { LOCK; }
API void ss_Register(void* self, GetLengthFn getLength, ReadFn read, FinishFn finished)
{
    LOCK;
    SourceRec* s = static_cast<SourceRec*>(self);
    s->getLength = getLength;
    s->read = read;
    s->readFinished = finished;
}

API void* st_ctor(void* self) { LOCK; memset(self, 0, sizeof(TargetRec)); return self; }
API void st_dtor(void*, int) { LOCK; }
API void st_Register(void* self, SetLengthFn setLength, WriteFn write, FinishFn finished)
{
    LOCK;
    TargetRec* t = static_cast<TargetRec*>(self);
    t->setLength = setLength;
    t->write = write;
    t->writeFinished = finished;
}

EXPORT("??0StreamingInterface@OMSpWrapper@@QEAA@XZ", si_ctor)
EXPORT("??1StreamingInterface@OMSpWrapper@@QEAA@XZ", si_dtor)
EXPORT("?RegisterStreamInterfaceCB@StreamingInterface@OMSpWrapper@@QEAAXP6A_JPEAVStreamSource@2@IIPEAP6AX_J@Z@ZP6A_JPEAVStreamTarget@2@II2@Z@Z", si_Register)
EXPORT("??0StreamSource@OMSpWrapper@@QEAA@XZ", ss_ctor)
EXPORT("??1StreamSource@OMSpWrapper@@QEAA@XZ", ss_dtor)
EXPORT("?RegisterStreamSourceCB@StreamSource@OMSpWrapper@@QEAAXP6A_JAEAI@ZP6A_JPEAX0@ZP6A_J_J@Z@Z", ss_Register)
EXPORT("??0StreamTarget@OMSpWrapper@@QEAA@XZ", st_ctor)
EXPORT("??1StreamTarget@OMSpWrapper@@QEAA@XZ", st_dtor)
EXPORT("?RegisterStreamTargetCB@StreamTarget@OMSpWrapper@@QEAAXP6A_JI@ZP6A_JPEAXI@ZP6A_J_J@Z@Z", st_Register)

// ---- response extensions: a record of what went wrong with a service -------------------------------

namespace {
struct RespExt : Entity {
    int64_t errorReturn = 0;
    uint32_t objectRid = 0, classRid = 0, attributeId = 0, classRid2 = 0, objectRid2 = 0, lineNumber = 0;
    bool fileSystemError = false, loadError = false, summary = false;
    std::string fileName, objectName, objectName2, attributeName, className, className2, text;
    Val* additional = nullptr;
    ~RespExt() override { release(additional); }
};

uint8_t give(const std::string& s, uint8_t** out, uint32_t* len)
{
    if (s.empty())
        return 0;
    *out = (uint8_t*)dup_string(s);
    *len = (uint32_t)s.size();
    return 1;
}
}  // namespace

API void* rec_ctor(void* self) { LOCK; init_object(self, object_vtable, nullptr); return self; }

// A container the caller creates holds no extensions.
API int64_t rec_GetResponseExtensions(void* self, void** extensions, int32_t* len)
{
    LOCK;
    *extensions = nullptr;
    *len = 0;
    return ok();
}

API void* re_ctor(void* self) { LOCK; init_object(self, object_vtable, new RespExt()); return self; }
API void re_DeleteUnmanagedObject(void* p) { LOCK; if (p) { assign(p, nullptr); free(p); } }
API void re_ReleaseString(uint8_t* p) { LOCK; free(p); }

#define RE_FIELD(fn, type, field) \
    API type fn(void* self) { LOCK; RespExt* r = as<RespExt>(self); return r ? r->field : 0; }
RE_FIELD(re_ErrorObjectRID, uint32_t, objectRid)
RE_FIELD(re_ErrorClassRID, uint32_t, classRid)
RE_FIELD(re_ErrorAttributeID, uint32_t, attributeId)
RE_FIELD(re_ErrorClassRID2, uint32_t, classRid2)
RE_FIELD(re_ErrorObjectRID2, uint32_t, objectRid2)
RE_FIELD(re_ErrorLineNumber, uint32_t, lineNumber)
RE_FIELD(re_ErrorReturn, int64_t, errorReturn)
RE_FIELD(re_ErrorIsFileSystemError, int, fileSystemError)
RE_FIELD(re_ErrorIsLoadError, int, loadError)
RE_FIELD(re_ErrorSummary, int, summary)

#define RE_NAME(fn, field) \
    API uint8_t fn(void* self, uint8_t** name, uint32_t* len) { LOCK; RespExt* r = as<RespExt>(self); return r ? give(r->field, name, len) : 0; }
RE_NAME(re_ErrorFileName, fileName)
RE_NAME(re_ErrorObjectName, objectName)
RE_NAME(re_ErrorObjectName2, objectName2)
RE_NAME(re_ErrorAttributeName, attributeName)
RE_NAME(re_ErrorClassName, className)
RE_NAME(re_ErrorClassName2, className2)
RE_NAME(re_ErrorText, text)

API uint8_t re_ErrorAdditionalValue(void* self, void* value)
{
    LOCK;
    RespExt* r = as<RespExt>(self);
    if (!r || !r->additional || !value)
        return 0;
    val_of(value)->assign(*r->additional);
    return 1;
}

EXPORT("??0ResponseExtensionContainer@OMSpWrapper@@QEAA@XZ", rec_ctor)
EXPORT("?GetResponseExtensions@ResponseExtensionContainer@OMSpWrapper@@QEAA_JPEAPEAXAEAH@Z", rec_GetResponseExtensions)
EXPORT("??0ResponseExtension@OMSpWrapper@@QEAA@XZ", re_ctor)
EXPORT("?DeleteUnmanagedObject@ResponseExtension@OMSpWrapper@@SAXPEAX@Z", re_DeleteUnmanagedObject)
EXPORT("?ReleaseString@ResponseExtension@OMSpWrapper@@SAXPEAE@Z", re_ReleaseString)
EXPORT("?ErrorObjectRID@ResponseExtension@OMSpWrapper@@QEAAIXZ", re_ErrorObjectRID)
EXPORT("?ErrorClassRID@ResponseExtension@OMSpWrapper@@QEAAIXZ", re_ErrorClassRID)
EXPORT("?ErrorAttributeID@ResponseExtension@OMSpWrapper@@QEAAIXZ", re_ErrorAttributeID)
EXPORT("?ErrorClassRID2@ResponseExtension@OMSpWrapper@@QEAAIXZ", re_ErrorClassRID2)
EXPORT("?ErrorObjectRID2@ResponseExtension@OMSpWrapper@@QEAAIXZ", re_ErrorObjectRID2)
EXPORT("?ErrorLineNumber@ResponseExtension@OMSpWrapper@@QEAAIXZ", re_ErrorLineNumber)
EXPORT("?ErrorReturn@ResponseExtension@OMSpWrapper@@QEAA_JXZ", re_ErrorReturn)
EXPORT("?ErrorIsFileSystemError@ResponseExtension@OMSpWrapper@@QEAA_NXZ", re_ErrorIsFileSystemError)
EXPORT("?ErrorIsLoadError@ResponseExtension@OMSpWrapper@@QEAA_NXZ", re_ErrorIsLoadError)
EXPORT("?ErrorSummary@ResponseExtension@OMSpWrapper@@QEAA_NXZ", re_ErrorSummary)
EXPORT("?ErrorFileName@ResponseExtension@OMSpWrapper@@QEAAEAEAPEAEAEAI@Z", re_ErrorFileName)
EXPORT("?ErrorObjectName@ResponseExtension@OMSpWrapper@@QEAAEAEAPEAEAEAI@Z", re_ErrorObjectName)
EXPORT("?ErrorObjectName2@ResponseExtension@OMSpWrapper@@QEAAEAEAPEAEAEAI@Z", re_ErrorObjectName2)
EXPORT("?ErrorAttributeName@ResponseExtension@OMSpWrapper@@QEAAEAEAPEAEAEAI@Z", re_ErrorAttributeName)
EXPORT("?ErrorClassName@ResponseExtension@OMSpWrapper@@QEAAEAEAPEAEAEAI@Z", re_ErrorClassName)
EXPORT("?ErrorClassName2@ResponseExtension@OMSpWrapper@@QEAAEAEAPEAEAEAI@Z", re_ErrorClassName2)
EXPORT("?ErrorText@ResponseExtension@OMSpWrapper@@QEAAEAEAPEAEAEAI@Z", re_ErrorText)
EXPORT("?ErrorAdditionalValue@ResponseExtension@OMSpWrapper@@QEAAEPEAVValue@2@@Z", re_ErrorAdditionalValue)

// ---- ServiceCBData: the record a service callback receives ----------------------------------------

namespace {
struct CBDataRec {   // layout of the binding ServiceCBData
    void* session;
    int64_t error;
    int32_t requestId;
    int64_t timestamp, elapsedTime;
    uint32_t progressInfo;
    void* responseExtension;
};
}  // namespace

API void* cbd_ctor(void* self) { LOCK; memset(self, 0, sizeof(CBDataRec)); return self; }
API void cbd_dtor(void*, int) { LOCK; }
API int64_t cbd_GetResult(void* self) { LOCK; return static_cast<CBDataRec*>(self)->error; }
API void* cbd_GetResponseExtension(void* self) { LOCK; return static_cast<CBDataRec*>(self)->responseExtension; }

EXPORT("??0ServiceCBData@OMSpWrapper@@QEAA@XZ", cbd_ctor)
EXPORT("??1ServiceCBData@OMSpWrapper@@QEAA@XZ", cbd_dtor)
EXPORT("?GetResult@ServiceCBData@OMSpWrapper@@QEAA_JXZ", cbd_GetResult)
EXPORT("?GetResponseExtension@ServiceCBData@OMSpWrapper@@QEAAPEAVObject@2@XZ", cbd_GetResponseExtension)
