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
#include <string>
#include <vector>

#define API extern "C" __attribute__((used))
#define EXPORT(sym, fn) __asm__(".globl \"" sym "\"\n\t.set \"" sym "\", " #fn "\n");

namespace si {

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
    InvalidArgumentValue = -3,
    ObjectNotFound = -12,
    NotImplemented = -95,
    ServiceInvalidAddress = -104,
    ServiceInvalidSession = -106,
    ServiceNotAvailable = -108,
};
enum Generic {
    GenOk = 0,
    GenInvalidRange = 13,
    GenInvalidSession = 14,
    GenInvalidAddress = 19,
    GenInvalidArgumentValue = 43,
    GenServiceNotAvailable = 85,
};
int64_t status(int code, int generic);
inline bool failed(int64_t s) { return s < 0; }

char* dup_string(const std::string& s);

}  // namespace si

// SetObject of the Object family: the wrapper takes on the entity of another wrapper.
API int64_t obj_SetObject(void* self, void* other);
