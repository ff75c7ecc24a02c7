// Stand-in for wrapper_native (see stand_in.h): the status codes.
// A status is 64 bits: code (16, signed) | generic code (8) << 16 | source (8) << 24 |
// file number (15) << 32 | line (14) << 48, and bit 63 set when the code is an error (< 0).
#include "stand_in.h"

namespace si {

static int64_t make(int code, int generic, int source, int file, int line)
{
    uint64_t v = (uint64_t)(uint16_t)code | (uint64_t)(generic & 0xFF) << 16 |
                 (uint64_t)(source & 0xFF) << 24 | (uint64_t)(file & 0x7FFF) << 32 |
                 (uint64_t)(line & 0x3FFF) << 48;
    if (code < 0)
        v |= 1ULL << 63;
    return (int64_t)v;
}

int64_t status(int code, int generic) { return make(code, generic, 0, 0, 0); }

char* dup_string(const std::string& s)
{
    char* p = (char*)malloc(s.size() + 1);
    memcpy(p, s.c_str(), s.size() + 1);
    return p;
}

}  // namespace si

using namespace si;

API int64_t err_SetOmsError(int code, int generic, int file, int line) { LOCK; return make(code, generic, 0, file, line); }
API int err_GetOmsError(int64_t e) { LOCK; return (int16_t)(e & 0xFFFF); }
API int err_GetError(int64_t e) { LOCK; return (int16_t)(e & 0xFFFF); }
API uint8_t err_GetGeneric(int64_t e) { LOCK; return (uint8_t)(e >> 16); }
API uint8_t err_GetSrc(int64_t e) { LOCK; return (uint8_t)(e >> 24); }
API uint16_t err_GetFile(int64_t e) { LOCK; return (uint16_t)((e >> 32) & 0x7FFF); }
API uint16_t err_GetLine(int64_t e) { LOCK; return (uint16_t)((e >> 48) & 0x3FFF); }
API uint16_t err_GetDebugInfo(int64_t e) { LOCK; return (uint16_t)(e >> 32); }

EXPORT("?OmsSetOmsError@Error@OMSpWrapper@@SA_JHHHH@Z", err_SetOmsError)
EXPORT("?OmsGetOmsError@Error@OMSpWrapper@@SAH_J@Z", err_GetOmsError)
EXPORT("?OmsGetError@Error@OMSpWrapper@@SAH_J@Z", err_GetError)
EXPORT("?OmsGetErrorGeneric@Error@OMSpWrapper@@SAE_J@Z", err_GetGeneric)
EXPORT("?OmsGetErrorSrc@Error@OMSpWrapper@@SAE_J@Z", err_GetSrc)
EXPORT("?OmsGetOmsFile@Error@OMSpWrapper@@SAG_J@Z", err_GetFile)
EXPORT("?OmsGetOmsLine@Error@OMSpWrapper@@SAG_J@Z", err_GetLine)
EXPORT("?OmsGetDebugInfo@Error@OMSpWrapper@@SAG_J@Z", err_GetDebugInfo)
