#!/usr/bin/env python3
# Part of the stand-in build for wrapper_native (see the project's README.md): linkers read '@' in a
# symbol name as a version separator, so the MSVC-mangled export names cross the linker with
# byte 0x01 in place of '@'.
#   elfsyms.py obj FILE.o  : '@' -> 0x01 in the object's .strtab
#   elfsyms.py so FILE.so  : 0x01 -> '@' in .dynstr and .strtab, then the SysV .hash is rebuilt
import struct
import sys


def sections(data):
    shoff, = struct.unpack_from('<Q', data, 0x28)
    shentsize, shnum, shstrndx = struct.unpack_from('<HHH', data, 0x3A)
    heads = []
    for i in range(shnum):
        name, typ, _flags, _addr, off, size, link, _info, _align, entsize = struct.unpack_from(
            '<IIQQQQIIQQ', data, shoff + i * shentsize)
        heads.append([name, typ, off, size, link, entsize])
    stroff = heads[shstrndx][2]
    out = {}
    for h in heads:
        end = data.index(b'\0', stroff + h[0])
        out[data[stroff + h[0]:end].decode()] = h
    return out


def swap(data, sec, old, new):
    off, size = sec[2], sec[3]
    data[off:off + size] = data[off:off + size].replace(old, new)


def elf_hash(name):
    h = 0
    for c in name:
        h = ((h << 4) + c) & 0xFFFFFFFF
        g = h & 0xF0000000
        if g:
            h ^= g >> 24
        h &= ~g & 0xFFFFFFFF
    return h


def rehash(data, secs):
    hsec, dynsym, dynstr = secs['.hash'], secs['.dynsym'], secs['.dynstr']
    nbucket, nchain = struct.unpack_from('<II', data, hsec[2])
    buckets, chains = [0] * nbucket, [0] * nchain
    for i in range(1, nchain):
        st_name, = struct.unpack_from('<I', data, dynsym[2] + i * 24)
        start = dynstr[2] + st_name
        name = bytes(data[start:data.index(b'\0', start)])
        b = elf_hash(name) % nbucket
        chains[i] = buckets[b]
        buckets[b] = i
    struct.pack_into('<II%dI%dI' % (nbucket, nchain), data, hsec[2], nbucket, nchain, *(buckets + chains))


def main():
    mode, path = sys.argv[1], sys.argv[2]
    data = bytearray(open(path, 'rb').read())
    secs = sections(data)
    if mode == 'obj':
        swap(data, secs['.strtab'], b'@', b'\x01')
    else:
        swap(data, secs['.dynstr'], b'\x01', b'@')
        if '.strtab' in secs:
            swap(data, secs['.strtab'], b'\x01', b'@')
        rehash(data, secs)
    open(path, 'wb').write(data)


if __name__ == '__main__':
    main()
