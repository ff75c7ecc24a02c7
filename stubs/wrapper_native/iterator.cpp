// Stand-in for wrapper_native (see stand_in.h): iterators over the object tree and over the
// metamodel. An iterator takes a snapshot of what it walks when it is initialized.
#include "stand_in.h"

using namespace si;

namespace {

struct Iter {
    std::vector<Entity*> items;   // counted
    size_t pos = 0;

    void clear()
    {
        for (Entity* e : items)
            release(e);
        items.clear();
        pos = 0;
    }
    void add(Entity* e) { items.push_back(retain(e)); }
    Entity* current() const { return pos < items.size() ? items[pos] : nullptr; }
};

Iter*& iter_of(void* self) { return *static_cast<Iter**>(self); }

void scan(Iter* it, Node* n, bool preorder)
{
    if (preorder)
        it->add(n);
    for (Node* c : n->children)
        scan(it, c, preorder);
    if (!preorder)
        it->add(n);
}

int64_t not_found() { return status(ObjectNotFound, GenInvalidObjectIdentifier); }

template <class T> uint8_t current_as(void* self, void* target)
{
    T* e = dynamic_cast<T*>(iter_of(self)->current());
    if (!e || !target)
        return 0;
    assign(target, e);
    return 1;
}

}  // namespace

API void* iter_ctor(void* self)
{
    LOCK;
    iter_of(self) = new Iter();
    return self;
}

API void iter_dtor(void* self, int)
{
    LOCK;
    if (Iter* it = iter_of(self)) {
        it->clear();
        delete it;
    }
    iter_of(self) = nullptr;
}

API int64_t iter_InitForEachChild(void* self, void* obj, int)
{
    LOCK;
    Node* n = as<Node>(obj);
    Iter* it = iter_of(self);
    it->clear();
    if (!n)
        return not_found();
    for (Node* c : n->children)
        it->add(c);
    return ok();
}

API int64_t iter_InitTreeScan(void* self, void* obj, int preorder, int)
{
    LOCK;
    Node* n = as<Node>(obj);
    Iter* it = iter_of(self);
    it->clear();
    if (!n)
        return not_found();
    scan(it, n, preorder & 0xFF);
    return ok();
}

API int64_t iter_InitLink(void* self, void* obj, void* assoc, int)
{
    LOCK;
    Node* n = as<Node>(obj);
    AssocDef* a = as<AssocDef>(assoc);
    Iter* it = iter_of(self);
    it->clear();
    if (!n || !assoc)
        return not_found();
    for (uint32_t rid : n->links[a ? a->aid : 0])   // an end with no definition: AID 0, passive links
        if (Node* target = find_object(rid))
            it->add(target);
    return ok();
}

API int64_t iter_InitForEachChildGuarded(void* self, void* guard)
{
    LOCK;
    Inst obj = {object_vtable, guarded_node(guard)};
    return iter_InitForEachChild(self, &obj, 1);
}

API int64_t iter_InitTreeScanGuarded(void* self, void* guard, int preorder)
{
    LOCK;
    Inst obj = {object_vtable, guarded_node(guard)};
    return iter_InitTreeScan(self, &obj, preorder, 1);
}

API int64_t iter_InitLinkGuarded(void* self, void* guard, void* assoc)
{
    LOCK;
    Inst obj = {object_vtable, guarded_node(guard)};
    return iter_InitLink(self, &obj, assoc, 1);
}

API int64_t iter_InitVariableType(void* self, void* cls, int baseClassFirst)
{
    LOCK;
    ClassDef* c = as<ClassDef>(cls);
    Iter* it = iter_of(self);
    it->clear();
    if (!c)
        return not_found();
    std::vector<VarDef*> vars;
    all_vars(c, vars, baseClassFirst & 0xFF);
    for (VarDef* v : vars)
        it->add(v);
    return ok();
}

API int64_t iter_InitAssocOrComp(void* self, void* cls, int isAssoc)
{
    LOCK;
    ClassDef* c = as<ClassDef>(cls);
    Iter* it = iter_of(self);
    it->clear();
    if (!c)
        return not_found();
    std::vector<AssocDef*> assocs;
    all_assocs(c, assocs);
    for (AssocDef* a : assocs)
        if (a->composition != ((isAssoc & 0xFF) != 0))
            it->add(a);
    return ok();
}

API void iter_Next(void* self)
{
    LOCK;
    Iter* it = iter_of(self);
    if (it->pos < it->items.size())
        it->pos++;
}

API uint8_t iter_CurrentObject(void* self, void* obj) { LOCK; return current_as<Node>(self, obj); }
API uint8_t iter_CurrentVariableType(void* self, void* vt) { LOCK; return current_as<VarDef>(self, vt); }

API uint8_t iter_CurrentComposition(void* self, void* comp)
{
    LOCK;
    AssocDef* a = dynamic_cast<AssocDef*>(iter_of(self)->current());
    return a && a->composition ? current_as<AssocDef>(self, comp) : 0;
}

API uint8_t iter_CurrentAssociation(void* self, void* end)
{
    LOCK;
    AssocDef* a = dynamic_cast<AssocDef*>(iter_of(self)->current());
    return a && !a->composition ? current_as<AssocDef>(self, end) : 0;
}

API void iter_ResetIterator(void* self) { LOCK; iter_of(self)->pos = 0; }
API void iter_CleanupIterator(void* self) { LOCK; iter_of(self)->clear(); }

EXPORT("??0Iterator@OMSpWrapper@@QEAA@XZ", iter_ctor)
EXPORT("??1Iterator@OMSpWrapper@@QEAA@XZ", iter_dtor)
EXPORT("?InitForEachChildIterator@Iterator@OMSpWrapper@@QEAA_JPEAVObject@2@_N@Z", iter_InitForEachChild)
EXPORT("?InitForEachChildIteratorGuarded@Iterator@OMSpWrapper@@QEAA_JPEAVGuardedObject@2@@Z", iter_InitForEachChildGuarded)
EXPORT("?InitTreeScanIterator@Iterator@OMSpWrapper@@QEAA_JPEAVObject@2@_N1@Z", iter_InitTreeScan)
EXPORT("?InitTreeScanIteratorGuarded@Iterator@OMSpWrapper@@QEAA_JPEAVGuardedObject@2@_N@Z", iter_InitTreeScanGuarded)
EXPORT("?InitLinkIterator@Iterator@OMSpWrapper@@QEAA_JPEAVObject@2@PEAVAssociationEnd@2@_N@Z", iter_InitLink)
EXPORT("?InitLinkIteratorGuarded@Iterator@OMSpWrapper@@QEAA_JPEAVGuardedObject@2@PEAVAssociationEnd@2@@Z", iter_InitLinkGuarded)
EXPORT("?InitVariableTypeIterator@Iterator@OMSpWrapper@@QEAA_JPEAVClass@2@_N@Z", iter_InitVariableType)
EXPORT("?InitAssocOrCompIterator@Iterator@OMSpWrapper@@QEAA_JPEAVClass@2@_N@Z", iter_InitAssocOrComp)
EXPORT("?Next@Iterator@OMSpWrapper@@QEAAXXZ", iter_Next)
EXPORT("?CurrentObject@Iterator@OMSpWrapper@@QEAAEPEAVObject@2@@Z", iter_CurrentObject)
EXPORT("?CurrentComposition@Iterator@OMSpWrapper@@QEAAEPEAVComposition@2@@Z", iter_CurrentComposition)
EXPORT("?CurrentAssociation@Iterator@OMSpWrapper@@QEAAEPEAVAssociationEnd@2@@Z", iter_CurrentAssociation)
EXPORT("?CurrentVariableType@Iterator@OMSpWrapper@@QEAAEPEAVVariableType@2@@Z", iter_CurrentVariableType)
EXPORT("?ResetIterator@Iterator@OMSpWrapper@@QEAAXXZ", iter_ResetIterator)
EXPORT("?CleanupIterator@Iterator@OMSpWrapper@@QEAAXXZ", iter_CleanupIterator)
