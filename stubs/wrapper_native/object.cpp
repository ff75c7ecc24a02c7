// Stand-in for wrapper_native (see stand_in.h): the object tree. Objects live in memory with
// their RID, class, parent, children, flags, attribute values (copies of the values they are
// given) and links.
#include "stand_in.h"

#include <algorithm>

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

void init_object(void* self, void** vtable, Entity* e)
{
    init(self, vtable, e);
    static_cast<ObjectInst*>(self)->listeners = nullptr;
}

std::recursive_mutex& big_lock()
{
    static std::recursive_mutex m;
    return m;
}

std::map<uint32_t, Node*>& registry()
{
    static std::map<uint32_t, Node*> objects;
    return objects;
}

Node* find_object(uint32_t rid)
{
    auto it = registry().find(rid);
    return it == registry().end() ? nullptr : it->second;
}

uint32_t auto_rid()
{
    static uint32_t next = 0x10000;
    while (find_object(next) || next == RID_NOT_GIVEN)
        next++;
    return next++;
}

int64_t register_subtree(Node* n)
{
    if (n->rid == RID_UNDEFINED)
        n->rid = auto_rid();
    if (find_object(n->rid) && find_object(n->rid) != n)
        return status(ObjectExistsWithSameID, GenObjectOrAttributeAlreadyExist);
    registry()[n->rid] = n;
    for (Node* c : n->children) {
        int64_t r = register_subtree(c);
        if (failed(r))
            return r;
    }
    return ok();
}

bool register_rid(Node* n, uint32_t rid)
{
    if (rid == RID_UNDEFINED || find_object(rid))
        return false;
    n->rid = rid;
    registry()[rid] = n;
    return true;
}

Node::~Node()
{
    if (rid != RID_UNDEFINED && find_object(rid) == this)
        registry().erase(rid);
    for (Node* c : children) {
        c->parent = nullptr;
        release(c);
    }
    for (auto& a : attrs)
        release(a.second);
}

RootNode* the_root()
{
    static RootNode* root = nullptr;
    if (!root) {
        root = new RootNode();
        root->refs = 1;
        root->rid = 1;
        root->cls = find_class(1);
        root->flags = 32;
    }
    return root;
}

// Calls the callbacks registered for kind on n. Objects and values reach the caller as native
// wrappers of this library, which the caller copies.
void notify(Node* n, int kind, Node* other, AssocDef* assoc, uint32_t aid, const uint32_t* aids, uint32_t count, Val* value)
{
    auto it = n->callbacks.find(kind);
    if (it == n->callbacks.end() || it->second.empty())
        return;
    std::vector<void*> cbs = it->second;
    Inst self = {object_vtable, n};
    Inst oth = {object_vtable, other};
    Inst val = {nullptr, value};
    for (void* cb : cbs) {
        switch (kind) {
        case N_AFTER_ADD_LINK:
        case N_BEFORE_REMOVE_LINK: {
            // The caller copies the association end's record byte for byte (24 bytes), so the
            // copy takes over a counted reference.
            void* end[3] = {object_vtable, retain(assoc), nullptr};
            ((void (*)(void*, void*, void*))cb)(&self, &oth, end);
            break;
        }
        case N_AFTER_WRITE:
            ((void (*)(void*, uint32_t, void*))cb)(&self, aid, &val);
            break;
        case N_AFTER_WRITE_SUBRANGES:
            ((void (*)(void*, uint32_t, const uint32_t*, void*))cb)(&self, count, aids, &val);
            break;
        case N_AFTER_ADD_CHILD:
        case N_BEFORE_DELETE_CHILD:
            ((void (*)(void*))cb)(&oth);
            break;
        default:
            ((void (*)(void*))cb)(&self);
        }
    }
}

void remove_subtree(Node* n)
{
    notify(n, N_BEFORE_DELETE);
    if (n->parent)
        notify(n->parent, N_BEFORE_DELETE_CHILD, n);
    while (!n->children.empty())
        remove_subtree(n->children.back());
    if (n->rid != RID_UNDEFINED && find_object(n->rid) == n)
        registry().erase(n->rid);
    n->deleted = true;
    if (Node* p = n->parent) {
        p->children.erase(std::find(p->children.begin(), p->children.end(), n));
        n->parent = nullptr;
        release(n);
    }
}

}  // namespace si

using namespace si;

namespace {

const uint32_t FLAG_NATIVE_FIXED = 16, FLAG_PERSISTENT = 32, FLAG_NATIVE_PLUGGED = 8192,
               FLAG_CLIENT_ONLY = 65536, FLAG_SEPARATE_FILE = 2097152, FLAG_DISTRIBUTED = 16777216,
               FLAG_DISTRIBUTED_ROOT = 33554432;
const uint32_t CLASS_ABSTRACT = 4;
// Facade placement hints.
enum { FIRST_CHILD, LAST_CHILD, BEFORE_CHILD, AFTER_CHILD, DONT_CARE };

int64_t not_found() { return status(ObjectNotFound, GenInvalidObjectIdentifier); }
int64_t bad_argument() { return status(InvalidArgumentValue, GenInvalidArgumentValue); }
int64_t no_attribute() { return status(InvalidAID, GenInvalidAttributeIdentifier); }
int64_t type_error() { return status(InvalidValueType, GenInvalidDatatype); }

struct Placement {   // layout of the binding ObjectPlacement
    int32_t hint;
    void* relative;
};

struct CreationFlag {   // layout of the binding ObjectCreationFlag
    uint8_t dontMakePersistent, nativePlugged;
    uint32_t reserved, userFlags;
};

bool in_tree(const Node* n)
{
    while (n && n != the_root())
        n = n->parent;
    return n != nullptr;
}

// The composition of parent's class that takes objects of classRid.
AssocDef* composition_for(Node* parent, uint32_t classRid, AssocDef* wanted)
{
    std::vector<AssocDef*> assocs;
    all_assocs(parent->cls, assocs);
    for (AssocDef* a : assocs)
        if (a->composition && (!wanted || wanted == a) && is_kind_of(classRid, a->target))
            return a;
    return nullptr;
}

int64_t check_child(Node* parent, uint32_t classRid, AssocDef* wanted, AssocDef** comp)
{
    ClassDef* c = find_class(classRid);
    if (!c || c->isStruct)
        return status(ClassNotFound, GenClassNotAllowed);
    if (c->flags & CLASS_ABSTRACT)
        return status(CannotCreateAbstractObject, GenClassNotAllowed);
    *comp = composition_for(parent, classRid, wanted);
    if (!*comp)
        return status(CompositionNotAllowed, GenClassNotAllowed);
    return ok();
}

// Where a placement puts a new child among parent's children.
int64_t position(Node* parent, void* placementWrapper, size_t* index)
{
    Placement* p = placementWrapper ? static_cast<Placement*>(placementWrapper) : nullptr;
    int hint = p ? p->hint : LAST_CHILD;
    auto pos = parent->children.end();
    if (hint == FIRST_CHILD)
        pos = parent->children.begin();
    else if (hint == BEFORE_CHILD || hint == AFTER_CHILD) {
        Node* rel = p ? as<Node>(p->relative) : nullptr;
        pos = std::find(parent->children.begin(), parent->children.end(), rel);
        if (!rel || pos == parent->children.end())
            return status(InvalidArgumentValue, GenInvalidPlacement);
        if (hint == AFTER_CHILD)
            ++pos;
    }
    *index = pos - parent->children.begin();
    return ok();
}

int64_t insert_child(Node* parent, Node* child, AssocDef* comp, void* placementWrapper)
{
    size_t index = 0;
    int64_t r = position(parent, placementWrapper, &index);
    if (failed(r))
        return r;
    parent->children.insert(parent->children.begin() + index, static_cast<Node*>(retain(child)));
    child->parent = parent;
    child->comp = comp;
    notify(child, N_AFTER_ADD);
    notify(parent, N_AFTER_ADD_CHILD, child);
    return ok();
}

int64_t create_child(void* self, uint32_t classRid, void* target, void* compWrapper, void* placement, uint32_t rid, const CreationFlag* flag)
{
    Node* parent = as<Node>(self);
    if (!parent || !target)
        return not_found();
    AssocDef* comp = nullptr;
    int64_t r = check_child(parent, classRid, compWrapper ? as<AssocDef>(compWrapper) : nullptr, &comp);
    if (failed(r))
        return r;
    if (rid == RID_NOT_GIVEN || rid == RID_UNDEFINED)
        rid = auto_rid();
    if (find_object(rid))
        return status(ObjectExistsWithSameID, GenObjectOrAttributeAlreadyExist);
    Node* n = new Node();
    n->cls = find_class(classRid);
    n->flags = (flag && flag->dontMakePersistent ? 0 : FLAG_PERSISTENT) | (flag && flag->nativePlugged ? FLAG_NATIVE_PLUGGED : 0) |
               (flag ? flag->userFlags : 0);
    retain(n);
    register_rid(n, rid);   // before the after-add notifications, which may look the RID up
    r = insert_child(parent, n, comp, placement);
    if (!failed(r))
        assign(target, n);
    else
        registry().erase(rid);
    release(n);
    return r;
}

Node* copy_node(const Node* n, bool deep, uint32_t count, const uint32_t* trimmers, bool exclude)
{
    Node* c = new Node();
    c->cls = n->cls;
    c->flags = n->flags;
    c->name = n->name;
    c->hasName = n->hasName;
    c->links = n->links;
    for (auto& a : n->attrs)
        c->attrs[a.first] = static_cast<Val*>(retain(a.second->copy()));
    if (!deep)
        return c;
    for (Node* ch : n->children) {
        bool listed = std::find(trimmers, trimmers + count, ch->cls->rid) != trimmers + count;
        if (count && listed == exclude)
            continue;
        Node* cc = copy_node(ch, true, count, trimmers, exclude);
        cc->parent = c;
        cc->comp = ch->comp;
        c->children.push_back(static_cast<Node*>(retain(cc)));
    }
    return c;
}

// The value of an attribute: what was written, else the type's default, else an empty value.
int64_t read_attr(Node* n, uint32_t aid, Val* out)
{
    VarDef* d = n ? find_var(n->cls, aid) : nullptr;
    if (!d)
        return no_attribute();
    auto it = n->attrs.find(aid);
    if (it != n->attrs.end())
        out->assign(*it->second);
    else if (d->defaultValue)
        out->assign(*d->defaultValue);
    else {
        out->clear();
        out->vt = d->vt;
        out->valid = true;
        out->typeinfoRid = d->structRid;
        if (array_of(d->vt) == AK_SCALAR) {
            ClassDef* s = d->structRid ? find_class(d->structRid) : nullptr;
            out->data.assign(s ? struct_length(s) : element_size(d->vt), 0);
        }
    }
    return ok();
}

// Whether v can be written to the attribute d describes.
int64_t check_type(const VarDef* d, const Val& v)
{
    bool fits = v.vt == d->vt || scalar_of(d->vt) == VT_VARIANT || (v.stream && scalar_of(d->vt) == VT_BLOB);
    return !fits || (d->structRid && v.typeinfoRid != d->structRid) ? type_error() : ok();
}

int64_t write_attr(Node* n, uint32_t aid, const Val& v)
{
    VarDef* d = n ? find_var(n->cls, aid) : nullptr;
    if (!d)
        return no_attribute();
    int64_t r = check_type(d, v);
    if (failed(r))
        return r;
    Val* old = n->attrs.count(aid) ? n->attrs[aid] : nullptr;
    n->attrs[aid] = static_cast<Val*>(retain(v.copy()));
    release(old);
    notify(n, N_AFTER_WRITE, nullptr, nullptr, aid, nullptr, 0, n->attrs[aid]);
    return ok();
}

}  // namespace

// ---- life time and SetObject --------------------------------------------------------------------

// SetObject: the wrapper takes on the entity of another wrapper (a null one empties it).
API int64_t obj_SetObject(void* self, void* other)
{
    LOCK;
    assign(self, ent(other));
    return ok();
}

void* si::object_vtable[] = {(void*)obj_SetObject, (void*)obj_SetObject};

API void* obj_ctor(void* self)
{
    LOCK;
    init_object(self, object_vtable, nullptr);
    return self;
}

API void* obj_cctor(void* self, void* other)
{
    LOCK;
    init_object(self, static_cast<Inst*>(other)->vfptr, ent(other));
    return self;
}

// The wrapper lets go of its entity and takes back the notifications registered through it.
API void obj_dtor(void* self, int)
{
    LOCK;
    ObjectInst* w = static_cast<ObjectInst*>(self);
    for (size_t i = 0; w->listeners && i < w->listeners->size(); i++) {
        Listener& l = (*w->listeners)[i];
        auto& list = l.node->callbacks[l.kind];
        list.erase(std::remove(list.begin(), list.end(), l.cb), list.end());
        release(l.node);
    }
    delete w->listeners;
    w->listeners = nullptr;
    assign(self, nullptr);
}
API void obj_Shallowcopyobject(void* dst, void* src) { LOCK; assign(dst, ent(src)); }
API void obj_DeleteUnmanagedObject(void* obj) { LOCK; free(obj); }

EXPORT("??0Object@OMSpWrapper@@QEAA@XZ", obj_ctor)
EXPORT("??0Object@OMSpWrapper@@QEAA@AEBV01@@Z", obj_cctor)
EXPORT("??1Object@OMSpWrapper@@UEAA@XZ", obj_dtor)
EXPORT("?Shallowcopyobject@Object@OMSpWrapper@@SAXPEAV12@0@Z", obj_Shallowcopyobject)
EXPORT("?DeleteUnmanagedObject@Object@OMSpWrapper@@SAXPEAX@Z", obj_DeleteUnmanagedObject)
// The destructors of the Object family: the wrapper lets go of its entity.
EXPORT("??1Root@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1ClientSessions@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1ClientSession@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1Class@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1Struct@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1VariableType@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1AssociationEnd@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1Composition@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1TextLibrary@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1ResponseExtension@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1ResponseExtensionContainer@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1Subscription@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1TypeInfo@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1PlainStructure@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1SharedDataBlock@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1FunctionBlockInterface@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1FirstLevelTypeInfo@OMSpWrapper@@QEAA@XZ", obj_dtor)
EXPORT("??1TypeInfoContainer@OMSpWrapper@@QEAA@XZ", obj_dtor)

// ---- creating, adding and deleting children -----------------------------------------------------

API int64_t obj_CreateChildObject(void* self, uint32_t classRid, void* obj, void* comp, void* placement, uint32_t rid, void* flag)
{
    LOCK;
    return create_child(self, classRid, obj, comp, placement, rid, static_cast<CreationFlag*>(flag));
}

API int64_t obj_CanAddChildObject(void* self, uint32_t classRid, void* comp)
{
    LOCK;
    Node* parent = as<Node>(self);
    AssocDef* found = nullptr;
    return parent ? check_child(parent, classRid, comp ? as<AssocDef>(comp) : nullptr, &found) : not_found();
}

API int64_t obj_AddObject(void* self, void* obj, void* placement, void* comp, void*)
{
    LOCK;
    Node* parent = as<Node>(self);
    Node* n = as<Node>(obj);
    if (!parent || !n)
        return not_found();
    if (n->parent || n == parent)
        return status(ObjectAlreadyInTree, GenInvalidPlacement);
    AssocDef* c = nullptr;
    int64_t r = check_child(parent, n->cls->rid, comp ? as<AssocDef>(comp) : nullptr, &c);
    size_t index = 0;
    if (!failed(r))
        r = position(parent, placement, &index);   // a refused placement leaves no RIDs behind
    if (!failed(r))
        r = register_subtree(n);
    return failed(r) ? r : insert_child(parent, n, c, placement);
}

API int64_t obj_DeleteChildObject(void* self, void* obj, void*, void*)
{
    LOCK;
    Node* parent = as<Node>(self);
    Node* n = as<Node>(obj);
    if (!parent || !n || n->parent != parent)
        return not_found();
    int64_t r = check_deletable(n);
    if (failed(r))
        return r;
    remove_subtree(n);
    return ok();
}

// A copy of the object with its attributes, and with its children when deep; the trimmer list
// names child classes to leave out (or, when not excluding, the only ones to take).
API int64_t obj_Duplicate(void* self, void* target, int deep, uint32_t count, const uint32_t* trimmers, int exclude)
{
    LOCK;
    Node* n = as<Node>(self);
    if (!n || !target)
        return status(NullPointer, GenInvalidObjectIdentifier);
    Node* c = copy_node(n, deep & 0xFF, trimmers ? count : 0, trimmers, exclude & 0xFF);
    assign(target, c);
    return ok();
}

API int64_t obj_SetPassiveParent(void* self, void* parent)
{
    LOCK;
    Node* n = as<Node>(self);
    Node* p = as<Node>(parent);
    if (!n || !p)
        return not_found();
    n->passiveParent = p;
    return ok();
}

EXPORT("?CreateChildObject@Object@OMSpWrapper@@QEAA_JIPEAV12@PEAVComposition@2@PEAVObjectPlacement@2@IPEAUObjectCreationFlag@2@@Z", obj_CreateChildObject)
EXPORT("?CanAddChildObject@Object@OMSpWrapper@@QEAA_JIPEAVComposition@2@@Z", obj_CanAddChildObject)
EXPORT("?AddObject@Object@OMSpWrapper@@QEAA_JPEAV12@PEAVObjectPlacement@2@PEAVComposition@2@PEAVOCB@2@@Z", obj_AddObject)
EXPORT("?DeleteChildObject@Object@OMSpWrapper@@QEAA_JPEAV12@PEAVComposition@2@PEAVOCB@2@@Z", obj_DeleteChildObject)
EXPORT("?Duplicate@Object@OMSpWrapper@@QEAA_JPEAV12@_NIQEAI1@Z", obj_Duplicate)
EXPORT("?SetPassiveParent@Object@OMSpWrapper@@QEAA_JPEAV12@@Z", obj_SetPassiveParent)

// Class::CreateObject: an object of the class, under parent when one is given.
API int64_t class_CreateObject(void* self, void* obj, void* parent, void* flag)
{
    LOCK;
    ClassDef* c = as<ClassDef>(self);
    if (!c || c->isStruct || !obj)
        return status(ClassNotFound, GenClassNotAllowed);
    if (parent)
        return create_child(parent, c->rid, obj, nullptr, nullptr, RID_NOT_GIVEN, static_cast<CreationFlag*>(flag));
    Node* n = new Node();
    n->cls = c;
    assign(obj, n);
    return ok();
}

API int64_t class_DeleteObject(void* self, void* obj)
{
    LOCK;
    ClassDef* c = as<ClassDef>(self);
    Node* n = as<Node>(obj);
    if (!c || !n || !is_kind_of(n->cls->rid, c->rid))
        return not_found();
    int64_t r = check_deletable(n);
    if (failed(r))
        return r;
    retain(n);
    remove_subtree(n);
    release(n);
    return ok();
}

EXPORT("?CreateObject@Class@OMSpWrapper@@QEAA_JPEAVObject@2@0PEAUObjectCreationFlag@2@@Z", class_CreateObject)
EXPORT("?DeleteObject@Class@OMSpWrapper@@QEAA_JPEAVObject@2@@Z", class_DeleteObject)

// ---- look-ups ----------------------------------------------------------------------------------

API int64_t obj_GetObjectFromID(void* self, uint32_t rid, void* obj)
{
    LOCK;
    Node* n = find_object(rid);
    if (!n || !obj)
        return not_found();
    assign(obj, n);
    return ok();
}

API int64_t obj_GetObjectFromIDNs(void* self, uint32_t rid, uint32_t ns, void* obj)
{
    LOCK;
    Node* n = find_object(rid);
    if (!n || n->ns != ns)
        return not_found();
    return obj_GetObjectFromID(self, rid, obj);
}

API int64_t obj_GetClassFromID(void* self, uint32_t rid, uint32_t, void* cls)
{
    LOCK;
    ClassDef* c = find_class(rid);
    if (!c || c->isStruct || !cls)
        return not_found();
    assign(cls, c);
    return ok();
}

API int64_t obj_GetStructFromIDNs(void* self, uint32_t rid, uint32_t, void* str)
{
    LOCK;
    ClassDef* c = find_class(rid);
    if (!c || !c->isStruct || !str)
        return not_found();
    assign(str, c);
    return ok();
}

API int64_t obj_GetStructFromID(void* self, uint32_t rid, void* str) { LOCK; return obj_GetStructFromIDNs(self, rid, 0, str); }

API uint8_t obj_GetClassObject(void* self, void* cls)
{
    LOCK;
    Node* n = as<Node>(self);
    if (!n || !n->cls || !cls)
        return 0;
    assign(cls, n->cls);
    return 1;
}

API uint8_t obj_GetParent(void* self, void* parent)
{
    LOCK;
    Node* n = as<Node>(self);
    Node* p = n ? (n->parent ? n->parent : n->passiveParent) : nullptr;
    if (!p || !parent)
        return 0;
    assign(parent, p);
    return 1;
}

EXPORT("?GetObjectFromID@Object@OMSpWrapper@@QEAA_JIPEAV12@@Z", obj_GetObjectFromID)
EXPORT("?GetObjectFromID@Object@OMSpWrapper@@QEAA_JIIPEAV12@@Z", obj_GetObjectFromIDNs)
EXPORT("?GetClassFromID@Object@OMSpWrapper@@QEAA_JIIPEAVClass@2@@Z", obj_GetClassFromID)
EXPORT("?GetStructFromID@Object@OMSpWrapper@@QEAA_JIPEAVStruct@2@@Z", obj_GetStructFromID)
EXPORT("?GetStructFromID@Object@OMSpWrapper@@QEAA_JIIPEAVStruct@2@@Z", obj_GetStructFromIDNs)
EXPORT("?GetClassObject@Object@OMSpWrapper@@QEAAEPEAVClass@2@@Z", obj_GetClassObject)
EXPORT("?GetParent@Object@OMSpWrapper@@QEAAEPEAV12@@Z", obj_GetParent)

// ---- identity, names, flags and states ----------------------------------------------------------

// The RID of an object, or of a class or struct.
API uint32_t obj_GetRID(void* self)
{
    LOCK;
    if (ClassDef* c = as<ClassDef>(self))
        return c->rid;
    Node* n = as<Node>(self);
    return n ? n->rid : 0;
}
API uint32_t obj_GetNamespaceID(void* self) { LOCK; Node* n = as<Node>(self); return n ? n->ns : 0; }

// Only an object without a RID takes one.
API int64_t obj_SetRID(void* self, uint32_t rid)
{
    LOCK;
    Node* n = as<Node>(self);
    if (!n)
        return not_found();
    if (n->rid != RID_UNDEFINED)
        return status(DuplicateRID, GenObjectOrAttributeAlreadyExist);
    if (rid == RID_UNDEFINED)
        return status(InvalidRID, GenInvalidObjectIdentifier);
    if (!register_rid(n, rid))
        return status(ObjectExistsWithSameID, GenObjectOrAttributeAlreadyExist);
    return ok();
}

// The name of an object (else its class's name), of a class, variable type or association; a
// copy the caller frees with ReleaseString.
API uint8_t obj_GetName(void* self, uint8_t** name, uint32_t* len)
{
    LOCK;
    Entity* e = ent(self);
    std::string s;
    if (Node* n = dynamic_cast<Node*>(e))
        s = n->hasName || !n->cls ? n->name : n->cls->name;
    else if (ClassDef* c = dynamic_cast<ClassDef*>(e))
        s = c->name;
    else if (VarDef* v = dynamic_cast<VarDef*>(e))
        s = v->name;
    else if (AssocDef* a = dynamic_cast<AssocDef*>(e))
        s = a->name;
    else
        return 0;
    *name = (uint8_t*)dup_string(s);
    *len = (uint32_t)s.size();
    return 1;
}

API void obj_SetName(void* self, const uint8_t* name, uint32_t len)
{
    LOCK;
    std::string s((const char*)name, len);
    if (Node* n = as<Node>(self)) {
        n->name = s;
        n->hasName = true;
    } else if (VarDef* v = as<VarDef>(self))
        v->name = s;
}

API void obj_ReleaseString(uint8_t* s) { LOCK; free(s); }

// Passive (1) outside the tree, active (2) in it; marked for deletion (3, 4) once deleted.
API uint32_t obj_GetObjectState(void* self)
{
    LOCK;
    Node* n = as<Node>(self);
    if (!n)
        return 0;
    if (n->deleted)
        return 3;
    return in_tree(n) ? 2 : 1;
}

API uint32_t obj_GetFlags(void* self) { LOCK; Node* n = as<Node>(self); return n ? n->flags : 0; }
API void obj_SetFlags(void* self, uint32_t f) { LOCK; if (Node* n = as<Node>(self)) n->flags = f; }

API int64_t obj_GetFlag(void* self, uint32_t mask, int8_t* value)
{
    LOCK;
    Node* n = as<Node>(self);
    if (!n)
        return not_found();
    *value = (n->flags & mask) != 0;
    return ok();
}

API int64_t obj_SetFlag(void* self, uint32_t mask, int value)
{
    LOCK;
    Node* n = as<Node>(self);
    if (!n)
        return not_found();
    n->flags = value & 0xFF ? n->flags | mask : n->flags & ~mask;
    return ok();
}

static int flag_of(void* self, uint32_t mask) { Node* n = as<Node>(self); return n && (n->flags & mask) != 0; }
static void set_flag_of(void* self, uint32_t mask, int value) { obj_SetFlag(self, mask, value); }

API int obj_GetFlagDistributed(void* self) { LOCK; return flag_of(self, FLAG_DISTRIBUTED); }
API void obj_SetFlagDistributed(void* self, int v) { LOCK; set_flag_of(self, FLAG_DISTRIBUTED, v); }
API int obj_GetFlagDistributedRoot(void* self) { LOCK; return flag_of(self, FLAG_DISTRIBUTED_ROOT); }
API void obj_SetFlagDistributedRoot(void* self, int v) { LOCK; set_flag_of(self, FLAG_DISTRIBUTED_ROOT, v); }
API int obj_GetFlagNativeFixed(void* self) { LOCK; return flag_of(self, FLAG_NATIVE_FIXED); }
API void obj_SetFlagNativeFixed(void* self, int v) { LOCK; set_flag_of(self, FLAG_NATIVE_FIXED, v); }
API int obj_GetFlagNativePlugged(void* self) { LOCK; return flag_of(self, FLAG_NATIVE_PLUGGED); }
API void obj_SetFlagNativePlugged(void* self, int v) { LOCK; set_flag_of(self, FLAG_NATIVE_PLUGGED, v); }
API int obj_GetFlagPersistent(void* self) { LOCK; return flag_of(self, FLAG_PERSISTENT); }
API int obj_GetFlagClientOnly(void* self) { LOCK; return flag_of(self, FLAG_CLIENT_ONLY); }
API int obj_GetFlagStatePassive(void* self) { LOCK; return obj_GetObjectState(self) == 1; }
API int obj_GetFlagMarkedForDeletion(void* self) { LOCK; Node* n = as<Node>(self); return n && n->deleted; }
API int obj_GetFlagIsChildDeleted(void*) { LOCK; return 0; }
API int obj_GetFlagInSeparateFile(void* self, uint8_t idx) { LOCK; return flag_of(self, FLAG_SEPARATE_FILE << (idx & 1)); }
API void obj_SetFlagInSeparateFile(void* self, uint8_t idx, int v) { LOCK; set_flag_of(self, FLAG_SEPARATE_FILE << (idx & 1), v); }
API int obj_IsProxyObject(void*) { LOCK; return 0; }
// Objects here are configured completely by the caller.
API int obj_IsConfigured(void* self) { LOCK; return as<Node>(self) != nullptr; }
API uint64_t obj_GetConfiguredState(void* self) { LOCK; return as<Node>(self) ? 1 : 0; }

EXPORT("?GetRID@Object@OMSpWrapper@@QEAAIXZ", obj_GetRID)
EXPORT("?SetRID@Object@OMSpWrapper@@QEAA_JI@Z", obj_SetRID)
EXPORT("?GetNamespaceID@Object@OMSpWrapper@@QEAAIXZ", obj_GetNamespaceID)
EXPORT("?GetName@Object@OMSpWrapper@@QEAAEPEAPEAEAEAI@Z", obj_GetName)
EXPORT("?SetName@Object@OMSpWrapper@@QEAAXQEAEI@Z", obj_SetName)
EXPORT("?ReleaseString@Object@OMSpWrapper@@SAXPEAE@Z", obj_ReleaseString)
EXPORT("?GetObjectState@Object@OMSpWrapper@@QEAAIXZ", obj_GetObjectState)
EXPORT("?GetFlags@Object@OMSpWrapper@@QEAAIXZ", obj_GetFlags)
EXPORT("?SetFlags@Object@OMSpWrapper@@QEAAXI@Z", obj_SetFlags)
EXPORT("?GetFlag@Object@OMSpWrapper@@QEAA_JIAEA_N@Z", obj_GetFlag)
EXPORT("?SetFlag@Object@OMSpWrapper@@QEAA_JI_N@Z", obj_SetFlag)
EXPORT("?GetFlagObjectDistributed@Object@OMSpWrapper@@QEAA_NXZ", obj_GetFlagDistributed)
EXPORT("?SetFlagObjectDistributed@Object@OMSpWrapper@@QEAAX_N@Z", obj_SetFlagDistributed)
EXPORT("?GetFlagObjectDistributedRoot@Object@OMSpWrapper@@QEAA_NXZ", obj_GetFlagDistributedRoot)
EXPORT("?SetFlagObjectDistributedRoot@Object@OMSpWrapper@@QEAAX_N@Z", obj_SetFlagDistributedRoot)
EXPORT("?GetFlagObjectNativeFixed@Object@OMSpWrapper@@QEAA_NXZ", obj_GetFlagNativeFixed)
EXPORT("?SetFlagObjectNativeFixed@Object@OMSpWrapper@@QEAAX_N@Z", obj_SetFlagNativeFixed)
EXPORT("?GetFlagObjectNativePlugged@Object@OMSpWrapper@@QEAA_NXZ", obj_GetFlagNativePlugged)
EXPORT("?SetFlagObjectNativePlugged@Object@OMSpWrapper@@QEAAX_N@Z", obj_SetFlagNativePlugged)
EXPORT("?GetFlagObjectPersistent@Object@OMSpWrapper@@QEAA_NXZ", obj_GetFlagPersistent)
EXPORT("?GetFlagObjectIsClientOnly@Object@OMSpWrapper@@QEAA_NXZ", obj_GetFlagClientOnly)
EXPORT("?GetFlagObjectStatePassive@Object@OMSpWrapper@@QEAA_NXZ", obj_GetFlagStatePassive)
EXPORT("?GetFlagObjectMarkedForDeletion@Object@OMSpWrapper@@QEAA_NXZ", obj_GetFlagMarkedForDeletion)
EXPORT("?GetFlagObjectIsChildDeleted@Object@OMSpWrapper@@QEAA_NXZ", obj_GetFlagIsChildDeleted)
EXPORT("?GetFlagObjectInSeparateFile@Object@OMSpWrapper@@QEAA_NE@Z", obj_GetFlagInSeparateFile)
EXPORT("?SetFlagObjectInSeparateFile@Object@OMSpWrapper@@QEAAXE_N@Z", obj_SetFlagInSeparateFile)
EXPORT("?IsProxyObject@Object@OMSpWrapper@@QEAA_NXZ", obj_IsProxyObject)
EXPORT("?IsConfiguredLocal@Object@OMSpWrapper@@QEAA_NXZ", obj_IsConfigured)
EXPORT("?IsConfiguredComplete@Object@OMSpWrapper@@QEAA_NXZ", obj_IsConfigured)
EXPORT("?GetConfiguredState@Object@OMSpWrapper@@QEAA_KXZ", obj_GetConfiguredState)

// ---- attributes ---------------------------------------------------------------------------------

namespace {

// Only a streamed blob attribute streams; for others the source or target is asked for nothing.
int64_t streamed_attr(Node* n, uint32_t aid)
{
    VarDef* d = n ? find_var(n->cls, aid) : nullptr;
    if (!d)
        return no_attribute();
    return (d->flags & F_STREAMING) && scalar_of(d->vt) == VT_BLOB ? ok() : type_error();
}

}  // namespace

API int64_t obj_GetVariable(void* self, uint32_t aid, void* value, void*)
{
    LOCK;
    if (!value)
        return bad_argument();
    Val* v = val_of(value);
    if (!v->stream)
        return read_attr(as<Node>(self), aid, v);
    Val kept;
    int64_t r = streamed_attr(as<Node>(self), aid);
    if (!failed(r))
        r = read_attr(as<Node>(self), aid, &kept);
    return failed(r) ? r : stream_out(v->stream, as<Node>(self)->rid, aid, kept.data);
}

API int64_t obj_SetVariable(void* self, uint32_t aid, void* value, void*)
{
    LOCK;
    Val* v = as<Val>(value);
    Node* n = as<Node>(self);
    if (!v)
        return bad_argument();
    if (!v->stream)
        return write_attr(n, aid, *v);
    Val streamed;
    streamed.vt = VT_BLOB;
    streamed.valid = true;
    int64_t r = streamed_attr(n, aid);
    if (!failed(r))
        r = stream_in(v->stream, n->rid, aid, streamed.data);
    return failed(r) ? r : write_attr(n, aid, streamed);
}

API int64_t obj_GetSyncVariable(void* self, uint32_t aid, void* value) { LOCK; return obj_GetVariable(self, aid, value, nullptr); }
API int64_t obj_SetSyncVariable(void* self, uint32_t aid, void* value) { LOCK; return obj_SetVariable(self, aid, value, nullptr); }

// A subrange address is the attribute's AID, then the indices inside its value.
API int64_t obj_GetVariableSubrange(void* self, const uint32_t* address, uint32_t count, void* value, void*)
{
    LOCK;
    if (!value || !address || count == 0)
        return bad_argument();
    Val whole;
    int64_t r = read_attr(as<Node>(self), address[0], &whole);
    if (failed(r))
        return r;
    Val* e = &whole;
    for (uint32_t i = 1; e && i < count; i++) {
        auto it = e->elems.find(address[i]);
        e = it == e->elems.end() ? nullptr : it->second;
    }
    if (!e)
        return status(InvalidValueRange, GenInvalidRange);
    val_of(value)->assign(*e);
    return ok();
}

API int64_t obj_SetVariableSubrange(void* self, const uint32_t* address, uint32_t count, void* value, void*)
{
    LOCK;
    Node* n = as<Node>(self);
    Val* v = as<Val>(value);
    if (!v || !address || count == 0)
        return bad_argument();
    Val whole;
    int64_t r = read_attr(n, address[0], &whole);
    if (failed(r))
        return r;
    Val* e = &whole;
    for (uint32_t i = 1; e && i < count; i++) {
        auto it = e->elems.find(address[i]);
        e = it == e->elems.end() ? nullptr : it->second;
    }
    if (!e)
        return status(InvalidValueRange, GenInvalidRange);
    if (e->vt != v->vt)
        return type_error();
    e->assign(*v);
    Val* old = n->attrs.count(address[0]) ? n->attrs[address[0]] : nullptr;
    n->attrs[address[0]] = static_cast<Val*>(retain(whole.copy()));
    release(old);
    notify(n, N_AFTER_WRITE_SUBRANGES, nullptr, nullptr, 0, address, count, v);
    return ok();
}

API int64_t obj_GetMultiVariables(void* self, uint32_t count, const uint32_t* aids, void** values, void*)
{
    LOCK;
    for (uint32_t i = 0; i < count; i++) {
        int64_t r = obj_GetVariable(self, aids[i], values[i], nullptr);
        if (failed(r))
            return r;
    }
    return ok();
}

// All values are checked before any is written.
API int64_t obj_SetMultiVariables(void* self, uint32_t count, const uint32_t* aids, void** values, void*)
{
    LOCK;
    Node* n = as<Node>(self);
    for (uint32_t i = 0; i < count; i++) {
        VarDef* d = n ? find_var(n->cls, aids[i]) : nullptr;
        Val* v = as<Val>(values[i]);
        if (!d)
            return no_attribute();
        if (!v)
            return bad_argument();
        if (failed(check_type(d, *v)))
            return type_error();
    }
    for (uint32_t i = 0; i < count; i++) {
        int64_t r = write_attr(n, aids[i], *as<Val>(values[i]));
        if (failed(r))
            return r;
    }
    return ok();
}

EXPORT("?GetVariable@Object@OMSpWrapper@@QEAA_JIPEAVValue@2@PEAVOCB@2@@Z", obj_GetVariable)
EXPORT("?SetVariable@Object@OMSpWrapper@@QEAA_JIPEAVValue@2@PEAVOCB@2@@Z", obj_SetVariable)
EXPORT("?GetSyncVariable@Object@OMSpWrapper@@QEAA_JIPEAVValue@2@@Z", obj_GetSyncVariable)
EXPORT("?SetSyncVariable@Object@OMSpWrapper@@QEAA_JIPEAVValue@2@@Z", obj_SetSyncVariable)
EXPORT("?GetVariableSubrange@Object@OMSpWrapper@@QEAA_JQEAIIPEAVValue@2@PEAVOCB@2@@Z", obj_GetVariableSubrange)
EXPORT("?SetVariableSubrange@Object@OMSpWrapper@@QEAA_JQEAIIPEAVValue@2@PEAVOCB@2@@Z", obj_SetVariableSubrange)
EXPORT("?GetMultiVariables@Object@OMSpWrapper@@QEAA_JIQEAIPEAPEAVValue@2@PEAVOCB@2@@Z", obj_GetMultiVariables)
EXPORT("?SetMultiVariables@Object@OMSpWrapper@@QEAA_JIQEAIPEAPEAVValue@2@PEAVOCB@2@@Z", obj_SetMultiVariables)

// ---- links ---------------------------------------------------------------------------------------

namespace {

// A new link from n to rid over a (none for a passive link): not there yet, and within a's
// cardinality.
int64_t can_link(Node* n, AssocDef* a, uint32_t aid, uint32_t rid)
{
    auto& targets = n->links[aid];
    if (std::find(targets.begin(), targets.end(), rid) != targets.end())
        return status(DuplicateLink, GenObjectOrAttributeAlreadyExist);
    if (a && targets.size() >= a->maxCard)
        return status(CardinalityOverflow, GenCardinalityOverflow);
    return ok();
}

}  // namespace

API int64_t obj_AddLink(void* self, void* dst, uint32_t aid, void*)
{
    LOCK;
    Node* n = as<Node>(self);
    Node* d = as<Node>(dst);
    if (!n || !d)
        return not_found();
    // AID 0 is a passive link: kept on the source only, with no far end and no association end.
    AssocDef* a = aid ? find_assoc(n->cls, aid) : nullptr;
    if (aid && (!a || a->composition))
        return no_attribute();
    if (a && !is_kind_of(d->cls->rid, a->target))
        return status(ClassNotAllowed, GenClassNotAllowed);
    int64_t r = can_link(n, a, aid, d->rid);
    if (!failed(r) && a && a->opposite)
        r = can_link(d, a->opposite, a->opposite->aid, n->rid);   // the far end has its limits too
    if (failed(r))
        return r;
    n->links[aid].push_back(d->rid);
    if (a && a->opposite)
        d->links[a->opposite->aid].push_back(n->rid);
    if (a)
        notify(n, N_AFTER_ADD_LINK, d, a);
    return ok();
}

API int64_t obj_RemoveLink(void* self, void* dst, uint32_t aid, void*)
{
    LOCK;
    Node* n = as<Node>(self);
    Node* d = as<Node>(dst);
    if (!n || !d)
        return not_found();
    AssocDef* a = aid ? find_assoc(n->cls, aid) : nullptr;
    auto& targets = n->links[aid];
    auto it = std::find(targets.begin(), targets.end(), d->rid);
    if ((aid && !a) || it == targets.end())
        return status(LinkNotFound, GenNotLinked);
    if (a)
        notify(n, N_BEFORE_REMOVE_LINK, d, a);
    targets.erase(it);
    if (a && a->opposite) {
        auto& back = d->links[a->opposite->aid];
        back.erase(std::remove(back.begin(), back.end(), n->rid), back.end());
    }
    return ok();
}

// The RIDs an association (AID 0: the passive links) links to, as a dynamic array of RID values.
API int64_t obj_GetLink(void* self, uint32_t aid, void* value)
{
    LOCK;
    Node* n = as<Node>(self);
    AssocDef* a = n && aid ? find_assoc(n->cls, aid) : nullptr;
    if (!n || (aid && (!a || a->composition)) || !value)
        return no_attribute();
    Val* v = val_of(value);
    v->clear();
    v->vt = make_vt(VT_RID, AK_DYN);
    v->valid = true;
    uint32_t i = 0;
    for (uint32_t rid : n->links[aid]) {
        Val* e = new Val();
        e->set_scalar(VT_RID, rid);
        v->elems[i++] = static_cast<Val*>(retain(e));
    }
    return ok();
}

namespace {
struct RidNs {   // layout of the binding RidNS
    uint32_t rid, ns;
};
struct IncompleteLinkRec {   // layout of the binding IncompleteLink
    uint32_t aid;
    RidNs* rids;
    uint32_t count;
};
}  // namespace

// Links whose targets are not (yet) objects here; the caller frees the list with
// IncompleteLink::DeleteIncompleteLinks.
API void* obj_GetIncompleteLinks(void* self, uint32_t* size)
{
    LOCK;
    Node* n = as<Node>(self);
    std::vector<IncompleteLinkRec> recs;
    if (n) {
        for (auto& l : n->links) {
            std::vector<RidNs> missing;
            for (uint32_t rid : l.second)
                if (!find_object(rid))
                    missing.push_back({rid, 0});
            if (missing.empty())
                continue;
            RidNs* list = (RidNs*)malloc(sizeof(RidNs) * missing.size());
            memcpy(list, missing.data(), sizeof(RidNs) * missing.size());
            recs.push_back({l.first, list, (uint32_t)missing.size()});
        }
    }
    *size = (uint32_t)recs.size();
    IncompleteLinkRec* out = (IncompleteLinkRec*)calloc(recs.size() + 1, sizeof(IncompleteLinkRec));
    if (!recs.empty())
        memcpy(out, recs.data(), sizeof(IncompleteLinkRec) * recs.size());
    return out;
}

API void il_DeleteIncompleteLinks(void* list)
{
    LOCK;
    IncompleteLinkRec* recs = static_cast<IncompleteLinkRec*>(list);
    for (IncompleteLinkRec* r = recs; r && r->rids; r++)
        free(r->rids);
    free(recs);
}

API int64_t obj_AddIncompleteLink(void* self, uint32_t aid, uint32_t count, void* rids)
{
    LOCK;
    Node* n = as<Node>(self);
    AssocDef* a = n ? find_assoc(n->cls, aid) : nullptr;
    if (!a || a->composition)
        return no_attribute();
    RidNs* list = static_cast<RidNs*>(rids);
    for (uint32_t i = 0; i < count; i++)
        n->links[aid].push_back(list[i].rid);
    return ok();
}

EXPORT("?AddLink@Object@OMSpWrapper@@QEAA_JPEAV12@IPEAVOCB@2@@Z", obj_AddLink)
EXPORT("?RemoveLink@Object@OMSpWrapper@@QEAA_JPEAV12@IPEAVOCB@2@@Z", obj_RemoveLink)
EXPORT("?GetLink@Object@OMSpWrapper@@QEAA_JIPEAVValue@2@@Z", obj_GetLink)
EXPORT("?GetIncompleteLinks@Object@OMSpWrapper@@QEAAPEAXAEAI@Z", obj_GetIncompleteLinks)
EXPORT("?DeleteIncompleteLinks@IncompleteLink@OMSpWrapper@@SAXPEAU12@@Z", il_DeleteIncompleteLinks)
EXPORT("?AddIncompleteLink@Object@OMSpWrapper@@QEAA_JIIPEAX@Z", obj_AddIncompleteLink)

// ---- notifications ------------------------------------------------------------------------------

static int64_t reg(void* self, int kind, void* cb, bool add)
{
    Node* n = as<Node>(self);
    if (!n)
        return not_found();
    if (!cb)
        return status(NullPointer, GenInvalidArgumentValue);
    auto& list = n->callbacks[kind];
    auto it = std::find(list.begin(), list.end(), cb);
    ObjectInst* w = static_cast<ObjectInst*>(self);
    if (add && it == list.end()) {
        list.push_back(cb);
        if (!w->listeners)
            w->listeners = new std::vector<Listener>();
        w->listeners->push_back({static_cast<Node*>(retain(n)), kind, cb});
    }
    if (!add && it != list.end()) {
        list.erase(it);
        std::vector<Listener>* mine = w->listeners;
        for (size_t i = 0; mine && i < mine->size(); i++)
            if ((*mine)[i].node == n && (*mine)[i].kind == kind && (*mine)[i].cb == cb) {
                mine->erase(mine->begin() + i);
                release(n);
                break;
            }
    }
    return ok();
}

#define NOTIFICATION(name, kind)                                                                  \
    API int64_t obj_Register##name(void* self, void* cb) { LOCK; return reg(self, kind, cb, true); }    \
    API int64_t obj_Unregister##name(void* self, void* cb) { LOCK; return reg(self, kind, cb, false); }
NOTIFICATION(AfterAdd, N_AFTER_ADD)
NOTIFICATION(AfterAddChild, N_AFTER_ADD_CHILD)
NOTIFICATION(AfterAddLink, N_AFTER_ADD_LINK)
NOTIFICATION(AfterWriteAttribute, N_AFTER_WRITE)
NOTIFICATION(AfterWriteAttributeSubranges, N_AFTER_WRITE_SUBRANGES)
NOTIFICATION(BeforeDelete, N_BEFORE_DELETE)
NOTIFICATION(BeforeDeleteChild, N_BEFORE_DELETE_CHILD)
NOTIFICATION(BeforeRemoveLink, N_BEFORE_REMOVE_LINK)

EXPORT("?RegisterNotificationAfterAdd@Object@OMSpWrapper@@QEAA_JP6AXPEAX@Z@Z", obj_RegisterAfterAdd)
EXPORT("?RegisterNotificationAfterAddChild@Object@OMSpWrapper@@QEAA_JP6AXPEAX@Z@Z", obj_RegisterAfterAddChild)
EXPORT("?RegisterNotificationAfterAddLink@Object@OMSpWrapper@@QEAA_JP6AXPEAXPEAXPEAX@Z@Z", obj_RegisterAfterAddLink)
EXPORT("?RegisterNotificationAfterWriteAttribute@Object@OMSpWrapper@@QEAA_JP6AXPEAXIPEAX@Z@Z", obj_RegisterAfterWriteAttribute)
EXPORT("?RegisterNotificationAfterWriteAttributeSubranges@Object@OMSpWrapper@@QEAA_JP6AXPEAXIPEAIPEAX@Z@Z", obj_RegisterAfterWriteAttributeSubranges)
EXPORT("?RegisterNotificationBeforeDelete@Object@OMSpWrapper@@QEAA_JP6AXPEAX@Z@Z", obj_RegisterBeforeDelete)
EXPORT("?RegisterNotificationBeforeDeleteChild@Object@OMSpWrapper@@QEAA_JP6AXPEAX@Z@Z", obj_RegisterBeforeDeleteChild)
EXPORT("?RegisterNotificationBeforeRemoveLink@Object@OMSpWrapper@@QEAA_JP6AXPEAXPEAXPEAX@Z@Z", obj_RegisterBeforeRemoveLink)
EXPORT("?UnregisterNotificationAfterAdd@Object@OMSpWrapper@@QEAA_JP6AXPEAX@Z@Z", obj_UnregisterAfterAdd)
EXPORT("?UnregisterNotificationAfterAddChild@Object@OMSpWrapper@@QEAA_JP6AXPEAX@Z@Z", obj_UnregisterAfterAddChild)
EXPORT("?UnregisterNotificationAfterAddLink@Object@OMSpWrapper@@QEAA_JP6AXPEAXPEAXPEAX@Z@Z", obj_UnregisterAfterAddLink)
EXPORT("?UnregisterNotificationAfterWriteAttribute@Object@OMSpWrapper@@QEAA_JP6AXPEAXIPEAX@Z@Z", obj_UnregisterAfterWriteAttribute)
EXPORT("?UnregisterNotificationAfterWriteAttributeSubranges@Object@OMSpWrapper@@QEAA_JP6AXPEAXIPEAIPEAX@Z@Z", obj_UnregisterAfterWriteAttributeSubranges)
EXPORT("?UnregisterNotificationBeforeDelete@Object@OMSpWrapper@@QEAA_JP6AXPEAX@Z@Z", obj_UnregisterBeforeDelete)
EXPORT("?UnregisterNotificationBeforeDeleteChild@Object@OMSpWrapper@@QEAA_JP6AXPEAX@Z@Z", obj_UnregisterBeforeDeleteChild)
EXPORT("?UnregisterNotificationBeforeRemoveLink@Object@OMSpWrapper@@QEAA_JP6AXPEAXPEAXPEAX@Z@Z", obj_UnregisterBeforeRemoveLink)
