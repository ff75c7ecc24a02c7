// Stand-in for wrapper_native (see stand_in.h): the base of the Object family.
#include "stand_in.h"

namespace si {

void assign(void* self, Entity* e)
{
    Inst* inst = static_cast<Inst*>(self);
    retain(e);
    Entity* old = inst->ent;
    inst->ent = e;
    release(old);
}

void init(void* self, void** vtable, Entity* e)
{
    Inst* inst = static_cast<Inst*>(self);
    inst->vfptr = vtable;
    inst->ent = retain(e);
}

}  // namespace si

using namespace si;

API int64_t obj_SetObject(void* self, void* other)
{
    assign(self, ent(other));
    return status(OK, GenOk);
}

void* si::object_vtable[] = {(void*)obj_SetObject, (void*)obj_SetObject};

API void* obj_ctor(void* self)
{
    init(self, object_vtable, nullptr);
    return self;
}

API void* obj_cctor(void* self, void* other)
{
    init(self, static_cast<Inst*>(other)->vfptr, ent(other));
    return self;
}

API void obj_dtor(void* self, int)
{
    assign(self, nullptr);
}

API void obj_Shallowcopyobject(void* dst, void* src)
{
    assign(dst, ent(src));
}

EXPORT("??0Object@OMSpWrapper@@QEAA@XZ", obj_ctor)
EXPORT("??0Object@OMSpWrapper@@QEAA@AEBV01@@Z", obj_cctor)
EXPORT("??1Object@OMSpWrapper@@UEAA@XZ", obj_dtor)
// The destructors of the Object family: the wrapper lets go of its entity.
EXPORT("??1Root@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1ClientSessions@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1ClientSession@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("?Shallowcopyobject@Object@OMSpWrapper@@SAXPEAV12@0@Z", obj_Shallowcopyobject)
