// Stand-in for wrapper_native (see stand_in.h): remote file access. It stands for the device's
// file system: files and folders of each device, which all sessions to its address share, are
// kept in memory as they are written, renamed and deleted. The callback forms do the same work
// and then call the caller's delegate.
#include "stand_in.h"

#include <ctime>

using namespace si;

namespace {

struct File {
    std::vector<uint8_t> data;
    bool readOnly = false;
    uint64_t ctime = 0, mtime = 0;
};

struct OpenFile {
    std::string path;
    uint32_t mode;
    uint32_t pos = 0;
};

struct OpenDir {
    std::vector<std::pair<std::string, bool>> entries;   // name, is a folder
    size_t pos = 0;
};

struct FileSystem : Entity {
    std::map<std::string, File> files;
    std::map<std::string, uint64_t> dirs = {{"", 0}};    // folder -> creation time; "" is the top
};

struct Access : Entity {
    FileSystem* fs = nullptr;   // counted
    bool initialized = false;
    uint32_t nextHandle = 1;
    std::map<uint32_t, OpenFile> openFiles;
    std::map<uint32_t, OpenDir> openDirs;
    uint32_t reservedFiles = 0, reservedFolders = 0;
    ~Access() override { release(fs); }
};

struct FileInfoRec {   // layout of the binding FileInfo
    uint32_t mode;
    uint64_t size, ctime, mtime;
};

struct FileInfo2Rec {   // layout of the binding FileInfo2
    uint64_t ctime, mtime, size;
    uint8_t isreadable, iswritable, isdir, isreg;
};

enum { READ_ACCESS, WRITE_ACCESS, CREATE_ACCESS };
const uint32_t CURRENT_POSITION = 0xffffffff, FILE_END_POSITION = 0xfffffffe;
const uint32_t MODE_DIR = 0x4000, MODE_REG = 0x8000, MODE_WRITE = 0x80, MODE_READ = 0x100;

typedef void (*ResultCB)(int64_t, uint32_t, void*);

uint64_t now() { return (uint64_t)time(nullptr); }

// Paths are normalized to "a/b/c", without leading or trailing separators.
std::string norm(const uint8_t* p, uint32_t len)
{
    std::string s((const char*)p, len), out;
    for (char c : s)
        out += c == '\\' ? '/' : c;
    while (!out.empty() && out.front() == '/')
        out.erase(0, 1);
    while (!out.empty() && out.back() == '/')
        out.pop_back();
    return out;
}

std::string parent_of(const std::string& p)
{
    size_t slash = p.rfind('/');
    return slash == std::string::npos ? "" : p.substr(0, slash);
}

int64_t not_found() { return status(FileNotFound, GenGeneralPathNotFound); }
int64_t no_dir() { return status(DirectoryNotFound, GenGeneralPathNotFound); }
int64_t bad_handle() { return status(InvalidFileHandle, GenInvalidArgumentValue); }
int64_t protected_file() { return status(FileInvalidAccess, GenGeneralFSWriteProtected); }

Access* access_of(void* self, int64_t* r)
{
    Access* a = as<Access>(self);
    *r = !a ? status(NullPointer, GenInvalidObjectIdentifier) : !a->initialized ? status(InvalidState, GenInvalidArgumentValue) : ok();
    return failed(*r) ? nullptr : a;
}

// Each operation: the work, returning the status and putting its result value in *result.
int64_t do_open(void* self, const uint8_t* p, uint32_t len, uint32_t mode, uint32_t* handle)
{
    int64_t r;
    Access* a = access_of(self, &r);
    if (!a)
        return r;
    std::string path = norm(p, len);
    auto it = a->fs->files.find(path);
    if (mode == CREATE_ACCESS) {
        if (!a->fs->dirs.count(parent_of(path)))
            return no_dir();
        if (a->fs->dirs.count(path))
            return status(ObjectExistsWithSameID, GenObjectOrAttributeAlreadyExist);
        if (it != a->fs->files.end() && it->second.readOnly)
            return protected_file();
        File& f = a->fs->files[path];
        f.data.clear();
        f.ctime = f.mtime = now();
    } else if (it == a->fs->files.end()) {
        return not_found();
    } else if (mode == WRITE_ACCESS && it->second.readOnly) {
        return protected_file();
    }
    *handle = a->nextHandle++;
    a->openFiles[*handle] = {path, mode, 0};
    return ok();
}

int64_t do_close(void* self, uint32_t handle)
{
    int64_t r;
    Access* a = access_of(self, &r);
    if (!a)
        return r;
    return a->openFiles.erase(handle) ? ok() : bad_handle();
}

// The file behind an open handle, or null with the status in *r; a deleted file stays deleted.
File* file_of(Access* a, uint32_t handle, OpenFile** of, int64_t* r)
{
    auto it = a->openFiles.find(handle);
    if (it == a->openFiles.end()) {
        *r = bad_handle();
        return nullptr;
    }
    auto f = a->fs->files.find(it->second.path);
    if (f == a->fs->files.end()) {
        *r = not_found();
        return nullptr;
    }
    *of = &it->second;
    return &f->second;
}

uint32_t position(OpenFile& of, const File& f, uint32_t offset)
{
    if (offset == CURRENT_POSITION)
        return of.pos;
    if (offset == FILE_END_POSITION)
        return (uint32_t)f.data.size();
    return offset;
}

int64_t do_write(void* self, uint32_t handle, const uint8_t* buf, uint32_t len, uint32_t offset, uint32_t* written)
{
    int64_t r;
    Access* a = access_of(self, &r);
    if (!a)
        return r;
    OpenFile* of = nullptr;
    File* f = file_of(a, handle, &of, &r);
    if (!f)
        return r;
    if (of->mode == READ_ACCESS || f->readOnly)
        return protected_file();
    uint32_t pos = position(*of, *f, offset);
    if (f->data.size() < (size_t)pos + len)
        f->data.resize((size_t)pos + len);
    memcpy(f->data.data() + pos, buf, len);
    f->mtime = now();
    of->pos = pos + len;
    *written = len;
    return ok();
}

// At most len bytes from the file, at most what is left of it.
int64_t do_read(void* self, uint32_t handle, uint32_t len, uint32_t offset, std::vector<uint8_t>* out)
{
    int64_t r;
    Access* a = access_of(self, &r);
    if (!a)
        return r;
    OpenFile* of = nullptr;
    File* f = file_of(a, handle, &of, &r);
    if (!f)
        return r;
    uint32_t pos = position(*of, *f, offset);
    uint32_t n = pos >= f->data.size() ? 0 : (uint32_t)std::min<size_t>(len, f->data.size() - pos);
    out->assign(f->data.begin() + pos, f->data.begin() + pos + n);
    of->pos = pos + n;
    return ok();
}

int64_t do_delete_file(void* self, const uint8_t* p, uint32_t len)
{
    int64_t r;
    Access* a = access_of(self, &r);
    if (!a)
        return r;
    auto it = a->fs->files.find(norm(p, len));
    if (it == a->fs->files.end())
        return not_found();
    if (it->second.readOnly)
        return protected_file();
    a->fs->files.erase(it);
    return ok();
}

int64_t do_info(void* self, const uint8_t* p, uint32_t len, FileInfo2Rec* info)
{
    int64_t r;
    Access* a = access_of(self, &r);
    if (!a)
        return r;
    std::string path = norm(p, len);
    auto f = a->fs->files.find(path);
    auto d = a->fs->dirs.find(path);
    if (f == a->fs->files.end() && d == a->fs->dirs.end())
        return not_found();
    *info = {};
    if (f != a->fs->files.end())
        *info = {f->second.ctime, f->second.mtime, f->second.data.size(), 1, (uint8_t)!f->second.readOnly, 0, 1};
    else
        *info = {d->second, d->second, 0, 1, 1, 1, 0};
    return ok();
}

FileInfoRec to_info(const FileInfo2Rec& i)
{
    uint32_t mode = (i.isdir ? MODE_DIR : MODE_REG) | (i.isreadable ? MODE_READ : 0) | (i.iswritable ? MODE_WRITE : 0);
    return {mode, i.size, i.ctime, i.mtime};
}

int64_t do_rename(void* self, const uint8_t* o, uint32_t olen, const uint8_t* n, uint32_t nlen)
{
    int64_t r;
    Access* a = access_of(self, &r);
    if (!a)
        return r;
    std::string from = norm(o, olen), to = norm(n, nlen);
    auto it = a->fs->files.find(from);
    if (it == a->fs->files.end())
        return not_found();
    if (it->second.readOnly)
        return protected_file();
    if (a->fs->files.count(to) || a->fs->dirs.count(to))
        return status(ObjectExistsWithSameID, GenObjectOrAttributeAlreadyExist);
    if (!a->fs->dirs.count(parent_of(to)))
        return no_dir();
    a->fs->files[to] = it->second;
    a->fs->files.erase(from);
    return ok();
}

int64_t do_read_only(void* self, const uint8_t* p, uint32_t len, int readOnly)
{
    int64_t r;
    Access* a = access_of(self, &r);
    if (!a)
        return r;
    auto it = a->fs->files.find(norm(p, len));
    if (it == a->fs->files.end())
        return not_found();
    it->second.readOnly = readOnly & 0xFF;
    return ok();
}

int64_t do_create_dir(void* self, const uint8_t* p, uint32_t len)
{
    int64_t r;
    Access* a = access_of(self, &r);
    if (!a)
        return r;
    std::string path = norm(p, len);
    if (a->fs->dirs.count(path))
        return status(MessageDirAlreadyExists, GenOk);
    if (!a->fs->dirs.count(parent_of(path)))
        return no_dir();
    if (a->fs->files.count(path))
        return status(ObjectExistsWithSameID, GenObjectOrAttributeAlreadyExist);
    a->fs->dirs[path] = now();
    return ok();
}

bool in_dir(const std::string& dir, const std::string& path)
{
    return parent_of(path) == dir && path != dir;
}

// A folder that still holds files or folders is not deleted.
int64_t do_delete_dir(void* self, const uint8_t* p, uint32_t len)
{
    int64_t r;
    Access* a = access_of(self, &r);
    if (!a)
        return r;
    std::string path = norm(p, len);
    if (path.empty() || !a->fs->dirs.count(path))
        return no_dir();
    for (auto& f : a->fs->files)
        if (in_dir(path, f.first))
            return status(DirectoryRemoveError, GenGeneralFSWriteProtected);
    for (auto& d : a->fs->dirs)
        if (in_dir(path, d.first))
            return status(DirectoryRemoveError, GenGeneralFSWriteProtected);
    a->fs->dirs.erase(path);
    return ok();
}

int64_t do_open_dir(void* self, const uint8_t* p, uint32_t len, uint32_t* handle)
{
    int64_t r;
    Access* a = access_of(self, &r);
    if (!a)
        return r;
    std::string path = norm(p, len);
    if (!a->fs->dirs.count(path))
        return no_dir();
    OpenDir od;
    for (auto& d : a->fs->dirs)
        if (in_dir(path, d.first))
            od.entries.push_back({d.first.substr(path.empty() ? 0 : path.size() + 1), true});
    for (auto& f : a->fs->files)
        if (in_dir(path, f.first))
            od.entries.push_back({f.first.substr(path.empty() ? 0 : path.size() + 1), false});
    *handle = a->nextHandle++;
    a->openDirs[*handle] = od;
    return ok();
}

int64_t do_close_dir(void* self, uint32_t handle)
{
    int64_t r;
    Access* a = access_of(self, &r);
    if (!a)
        return r;
    return a->openDirs.erase(handle) ? ok() : bad_handle();
}

// The next entries of an open folder, as a dynamic array of their names.
int64_t do_read_dir(void* self, uint32_t handle, Val* out, uint32_t max, uint32_t filter, uint32_t* count)
{
    int64_t r;
    Access* a = access_of(self, &r);
    if (!a)
        return r;
    auto it = a->openDirs.find(handle);
    if (it == a->openDirs.end())
        return bad_handle();
    out->clear();
    out->vt = make_vt(VT_STRING, AK_DYN);
    out->valid = true;
    OpenDir& od = it->second;
    uint32_t n = 0;
    while (od.pos < od.entries.size() && n < max) {
        auto& e = od.entries[od.pos++];
        if ((filter == 0 && e.second) || (filter == 1 && !e.second))
            continue;
        Val* name = new Val();
        name->vt = VT_STRING;
        name->data.assign(e.first.begin(), e.first.end());
        name->valid = true;
        out->elems[n++] = static_cast<Val*>(retain(name));
    }
    *count = n;
    return ok();
}

}  // namespace

// ---- the session hands out its remote file access --------------------------------------------------

API int session_GetRemoteFileAccess(void* session, void* rfa)
{
    LOCK;
    Entity** slot = session_files(session);
    Access* a = as<Access>(rfa);
    if (!slot || !a)
        return 0;
    if (!*slot)
        *slot = retain(new FileSystem());
    retain(*slot);
    release(a->fs);
    a->fs = static_cast<FileSystem*>(*slot);
    return 1;
}

EXPORT("?GetRemoteFileAccess@ClientSession@OMSpWrapper@@QEAA_NPEAVRemoteFileAccess@2@@Z", session_GetRemoteFileAccess)

// ---- RemoteFileAccess ---------------------------------------------------------------------------------

API void* rfa_ctor(void* self) { LOCK; init(self, nullptr, new Access()); return self; }
API void rfa_dtor(void* self) { LOCK; assign(self, nullptr); }

API int64_t rfa_Init(void* self)
{
    LOCK;
    Access* a = as<Access>(self);
    if (!a || !a->fs)
        return status(NullPointer, GenInvalidObjectIdentifier);
    a->initialized = true;
    return ok();
}

API int64_t rfa_Release(void* self)
{
    LOCK;
    int64_t r;
    Access* a = access_of(self, &r);
    if (!a)
        return r;
    a->openFiles.clear();
    a->openDirs.clear();
    a->initialized = false;
    return ok();
}

API int64_t rfa_OpenFile(void* self, const uint8_t* p, uint32_t len, uint32_t mode, uint32_t* handle) { LOCK; return do_open(self, p, len, mode, handle); }
API int64_t rfa_CloseFile(void* self, uint32_t handle) { LOCK; return do_close(self, handle); }
API int64_t rfa_DeleteFile(void* self, const uint8_t* p, uint32_t len) { LOCK; return do_delete_file(self, p, len); }
API int64_t rfa_WriteFile(void* self, uint32_t handle, const uint8_t* buf, uint32_t len, uint32_t offset, uint32_t* written) { LOCK; return do_write(self, handle, buf, len, offset, written); }
API int64_t rfa_ReadFile(void* self, uint32_t handle, uint8_t* buf, uint32_t len, uint32_t offset, uint32_t* read)
{
    LOCK;
    std::vector<uint8_t> data;
    int64_t r = do_read(self, handle, len, offset, &data);
    if (!failed(r)) {
        std::copy(data.begin(), data.end(), buf);
        *read = (uint32_t)data.size();
    }
    return r;
}
API int64_t rfa_RenameFile(void* self, const uint8_t* o, uint32_t olen, const uint8_t* n, uint32_t nlen) { LOCK; return do_rename(self, o, olen, n, nlen); }
API int64_t rfa_SetFileReadOnly(void* self, const uint8_t* p, uint32_t len, int ro) { LOCK; return do_read_only(self, p, len, ro); }
API int64_t rfa_CreateDir(void* self, const uint8_t* p, uint32_t len) { LOCK; return do_create_dir(self, p, len); }
API int64_t rfa_DeleteDir(void* self, const uint8_t* p, uint32_t len) { LOCK; return do_delete_dir(self, p, len); }
API int64_t rfa_OpenDir(void* self, const uint8_t* p, uint32_t len, uint32_t* handle) { LOCK; return do_open_dir(self, p, len, handle); }
API int64_t rfa_CloseDir(void* self, uint32_t handle) { LOCK; return do_close_dir(self, handle); }

API int64_t rfa_GetFileInfo(void* self, const uint8_t* p, uint32_t len, void* info)
{
    LOCK;
    FileInfo2Rec i;
    int64_t r = do_info(self, p, len, &i);
    if (!failed(r))
        *static_cast<FileInfoRec*>(info) = to_info(i);
    return r;
}

API int64_t rfa_GetInfo(void* self, const uint8_t* p, uint32_t len, void* info)
{
    LOCK;
    FileInfo2Rec i;
    int64_t r = do_info(self, p, len, &i);
    if (!failed(r))
        *static_cast<FileInfo2Rec*>(info) = i;
    return r;
}

API int64_t rfa_ReadDir(void* self, uint32_t handle, void* entries, uint32_t max, uint32_t filter)
{
    LOCK;
    uint32_t n;
    return entries ? do_read_dir(self, handle, val_of(entries), max, filter, &n) : status(InvalidArgumentValue, GenInvalidArgumentValue);
}

API int64_t rfa_Reserve(void* self, uint32_t files, uint32_t folders)
{
    LOCK;
    int64_t r;
    Access* a = access_of(self, &r);
    if (a) {
        a->reservedFiles = files;
        a->reservedFolders = folders;
    }
    return r;
}

API int64_t rfa_Unreserve(void* self) { LOCK; return rfa_Reserve(self, 0, 0); }
API uint32_t rfa_GetServerBufferSize(void*) { LOCK; return 4096; }

// ---- the callback forms ----------------------------------------------------------------------------

API int64_t rfa_InitCB(void* self, ResultCB cb, void* user) { LOCK; int64_t r = rfa_Init(self); cb(r, 0, user); return r; }
API int64_t rfa_ReleaseCB(void* self, ResultCB cb, void* user) { LOCK; int64_t r = rfa_Release(self); cb(r, 0, user); return r; }
API int64_t rfa_OpenFileCB(void* self, const uint8_t* p, uint32_t len, uint32_t mode, ResultCB cb, void* user)
{
    LOCK;
    uint32_t handle = 0;
    int64_t r = do_open(self, p, len, mode, &handle);
    cb(r, handle, user);
    return r;
}
API int64_t rfa_CloseFileCB(void* self, uint32_t handle, ResultCB cb, void* user) { LOCK; int64_t r = do_close(self, handle); cb(r, 0, user); return r; }
API int64_t rfa_DeleteFileCB(void* self, const uint8_t* p, uint32_t len, ResultCB cb, void* user) { LOCK; int64_t r = do_delete_file(self, p, len); cb(r, 0, user); return r; }
API int64_t rfa_WriteFileCB(void* self, uint32_t handle, const uint8_t* buf, uint32_t len, uint32_t offset, ResultCB cb, void* user)
{
    LOCK;
    uint32_t written = 0;
    int64_t r = do_write(self, handle, buf, len, offset, &written);
    cb(r, written, user);
    return r;
}
API int64_t rfa_ReadFileCB(void* self, uint32_t handle, uint32_t max, uint32_t offset, void (*cb)(int64_t, uint32_t, void*, uint8_t*), void* user)
{
    LOCK;
    std::vector<uint8_t> data;
    int64_t r = do_read(self, handle, max, offset, &data);
    uint32_t read = (uint32_t)data.size();
    data.push_back(0);   // the delegate gets a buffer also for an empty read
    cb(r, read, user, data.data());
    return r;
}
API int64_t rfa_GetFileInfoCB(void* self, const uint8_t* p, uint32_t len, void (*cb)(int64_t, uint32_t, void*, FileInfoRec), void* user)
{
    LOCK;
    FileInfo2Rec i = {};
    int64_t r = do_info(self, p, len, &i);
    cb(r, 0, user, to_info(i));
    return r;
}
API int64_t rfa_GetInfoCB(void* self, const uint8_t* p, uint32_t len, void (*cb)(int64_t, uint32_t, void*, FileInfo2Rec), void* user)
{
    LOCK;
    FileInfo2Rec i = {};
    int64_t r = do_info(self, p, len, &i);
    cb(r, 0, user, i);
    return r;
}
API int64_t rfa_RenameFileCB(void* self, const uint8_t* o, uint32_t olen, const uint8_t* n, uint32_t nlen, ResultCB cb, void* user) { LOCK; int64_t r = do_rename(self, o, olen, n, nlen); cb(r, 0, user); return r; }
API int64_t rfa_SetFileReadOnlyCB(void* self, const uint8_t* p, uint32_t len, int ro, ResultCB cb, void* user) { LOCK; int64_t r = do_read_only(self, p, len, ro); cb(r, 0, user); return r; }
API int64_t rfa_CreateDirCB(void* self, const uint8_t* p, uint32_t len, ResultCB cb, void* user) { LOCK; int64_t r = do_create_dir(self, p, len); cb(r, 0, user); return r; }
API int64_t rfa_DeleteDirCB(void* self, const uint8_t* p, uint32_t len, ResultCB cb, void* user) { LOCK; int64_t r = do_delete_dir(self, p, len); cb(r, 0, user); return r; }
API int64_t rfa_OpenDirCB(void* self, const uint8_t* p, uint32_t len, ResultCB cb, void* user)
{
    LOCK;
    uint32_t handle = 0;
    int64_t r = do_open_dir(self, p, len, &handle);
    cb(r, handle, user);
    return r;
}
API int64_t rfa_CloseDirCB(void* self, uint32_t handle, ResultCB cb, void* user) { LOCK; int64_t r = do_close_dir(self, handle); cb(r, 0, user); return r; }
API int64_t rfa_ReadDirCB(void* self, uint32_t handle, uint32_t max, uint32_t filter, void (*cb)(int64_t, uint32_t, void*, void*), void* user)
{
    LOCK;
    Val* list = new Val();
    retain(list);
    uint32_t n = 0;
    int64_t r = do_read_dir(self, handle, list, max, filter, &n);
    Inst entries = {nullptr, list};
    cb(r, n, user, &entries);
    release(list);
    return r;
}

EXPORT("??0RemoteFileAccess@OMSpWrapper@@QEAA@XZ", rfa_ctor)
EXPORT("??1RemoteFileAccess@OMSpWrapper@@QEAA@XZ", rfa_dtor)
EXPORT("?Init@RemoteFileAccess@OMSpWrapper@@QEAA_JXZ", rfa_Init)
EXPORT("?Release@RemoteFileAccess@OMSpWrapper@@QEAA_JXZ", rfa_Release)
EXPORT("?OpenFile@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIIAEAI@Z", rfa_OpenFile)
EXPORT("?CloseFile@RemoteFileAccess@OMSpWrapper@@QEAA_JI@Z", rfa_CloseFile)
EXPORT("?DeleteFile@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEI@Z", rfa_DeleteFile)
EXPORT("?WriteFile@RemoteFileAccess@OMSpWrapper@@QEAA_JIPEAEIIAEAI@Z", rfa_WriteFile)
EXPORT("?ReadFile@RemoteFileAccess@OMSpWrapper@@QEAA_JIPEAEIIAEAI@Z", rfa_ReadFile)
EXPORT("?GetFileInfo@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIPEAX@Z", rfa_GetFileInfo)
EXPORT("?GetInfo@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIPEAX@Z", rfa_GetInfo)
EXPORT("?RenameFile@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEI0I@Z", rfa_RenameFile)
EXPORT("?SetFileReadOnly@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEI_N@Z", rfa_SetFileReadOnly)
EXPORT("?CreateDir@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEI@Z", rfa_CreateDir)
EXPORT("?DeleteDir@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEI@Z", rfa_DeleteDir)
EXPORT("?OpenDir@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIAEAI@Z", rfa_OpenDir)
EXPORT("?CloseDir@RemoteFileAccess@OMSpWrapper@@QEAA_JI@Z", rfa_CloseDir)
EXPORT("?ReadDir@RemoteFileAccess@OMSpWrapper@@QEAA_JIPEAVValue@2@II@Z", rfa_ReadDir)
EXPORT("?Reserve@RemoteFileAccess@OMSpWrapper@@QEAA_JII@Z", rfa_Reserve)
EXPORT("?Unreserve@RemoteFileAccess@OMSpWrapper@@QEAA_JXZ", rfa_Unreserve)
EXPORT("?GetServerBufferSize@RemoteFileAccess@OMSpWrapper@@QEAAIXZ", rfa_GetServerBufferSize)
EXPORT("?InitCB@RemoteFileAccess@OMSpWrapper@@QEAA_JP6AX_JIPEAX@ZPEAX@Z", rfa_InitCB)
EXPORT("?ReleaseCB@RemoteFileAccess@OMSpWrapper@@QEAA_JP6AX_JIPEAX@ZPEAX@Z", rfa_ReleaseCB)
EXPORT("?OpenFileCB@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIIP6AX_JIPEAX@ZPEAX@Z", rfa_OpenFileCB)
EXPORT("?CloseFileCB@RemoteFileAccess@OMSpWrapper@@QEAA_JIP6AX_JIPEAX@ZPEAX@Z", rfa_CloseFileCB)
EXPORT("?DeleteFileCB@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIP6AX_JIPEAX@ZPEAX@Z", rfa_DeleteFileCB)
EXPORT("?WriteFileCB@RemoteFileAccess@OMSpWrapper@@QEAA_JIPEAEIIP6AX_JIPEAX@ZPEAX@Z", rfa_WriteFileCB)
EXPORT("?ReadFileCB@RemoteFileAccess@OMSpWrapper@@QEAA_JIIIP6AX_JIPEAXPEAE@ZPEAX@Z", rfa_ReadFileCB)
EXPORT("?GetFileInfoCB@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIP6AX_JIPEAXPEAUFileInfo@2@@ZPEAX@Z", rfa_GetFileInfoCB)
EXPORT("?GetInfoCB@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIP6AX_JIPEAXPEAUFileInfo2@2@@ZPEAX@Z", rfa_GetInfoCB)
EXPORT("?RenameFileCB@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEI0IP6AX_JIPEAX@ZPEAX@Z", rfa_RenameFileCB)
EXPORT("?SetFileReadOnlyCB@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEI_NP6AX_JIPEAX@ZPEAX@Z", rfa_SetFileReadOnlyCB)
EXPORT("?CreateDirCB@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIP6AX_JIPEAX@ZPEAX@Z", rfa_CreateDirCB)
EXPORT("?DeleteDirCB@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIP6AX_JIPEAX@ZPEAX@Z", rfa_DeleteDirCB)
EXPORT("?OpenDirCB@RemoteFileAccess@OMSpWrapper@@QEAA_JQEAEIP6AX_JIPEAX@ZPEAX@Z", rfa_OpenDirCB)
EXPORT("?CloseDirCB@RemoteFileAccess@OMSpWrapper@@QEAA_JIP6AX_JIPEAX@ZPEAX@Z", rfa_CloseDirCB)
EXPORT("?ReadDirCB@RemoteFileAccess@OMSpWrapper@@QEAA_JIIIP6AX_JIPEAXPEAX@ZPEAX@Z", rfa_ReadDirCB)
