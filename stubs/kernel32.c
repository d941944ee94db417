/* Stand-in for Windows' kernel32, of which NativeLib calls LoadLibraryEx alone: it opens the UTF-16
 * path with dlopen, reading backslashes as slashes. Built as libkernel32.so beside LansaLio.exe. */
#include <dlfcn.h>
#include <stdint.h>
#include <stdlib.h>

void *LoadLibraryEx(const uint16_t *path, void *file, int flags)
{
    size_t n = 0, j = 0;
    while (path[n]) n++;
    char *name = malloc(n * 3 + 1);
    for (size_t i = 0; i < n; i++) {
        unsigned c = path[i] == '\\' ? '/' : path[i];
        if (c < 0x80) name[j++] = c;
        else if (c < 0x800) { name[j++] = 0xC0 | c >> 6; name[j++] = 0x80 | (c & 0x3F); }
        else { name[j++] = 0xE0 | c >> 12; name[j++] = 0x80 | (c >> 6 & 0x3F); name[j++] = 0x80 | (c & 0x3F); }
    }
    name[j] = 0;
    void *library = dlopen(name, RTLD_NOW | RTLD_GLOBAL);
    free(name);
    return library;
}
