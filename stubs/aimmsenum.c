/* Stand-in for BRAVOZA's native enumeration DLL (aimmsenum-vc120_x64_Release.dll), which lists the
 * installed BRAVOZA versions and reads a project file's properties. It exports the seven entry points
 * that InstallationInfo.cs and ProjectInfo.cs import. Installations come from the plain-text
 * list that the environment variable BRAVOZA_INSTALLATIONS names: blocks of key=value lines split by
 * a blank line, a relative path being taken from the list's folder. A project file is key=value lines.
 * Handles are pointers (0 = failure); returned strings belong to the handle until it is closed. */
#include <libgen.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct Entry { int block; char *key, *value; struct Entry *next; } Entry;
typedef struct Returned { uint16_t *text; struct Returned *next; } Returned;
typedef struct { int blocks; Entry *entries; Returned *returned; } Info;

/* Keys and paths arrive as zero-terminated UTF-16 strings. */
static char *toUtf8(const uint16_t *text)
{
    size_t n = 0, j = 0;
    while (text[n]) n++;
    char *out = malloc(n * 3 + 1);
    for (size_t i = 0; i < n; i++) {
        unsigned c = text[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (text[++i] - 0xDC00);
        if (c < 0x80) out[j++] = c;
        else if (c < 0x800) { out[j++] = 0xC0 | c >> 6; out[j++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { out[j++] = 0xE0 | c >> 12; out[j++] = 0x80 | (c >> 6 & 0x3F); out[j++] = 0x80 | (c & 0x3F); }
        else { out[j++] = 0xF0 | c >> 18; out[j++] = 0x80 | (c >> 12 & 0x3F); out[j++] = 0x80 | (c >> 6 & 0x3F); out[j++] = 0x80 | (c & 0x3F); }
    }
    out[j] = 0;
    return out;
}

static uint16_t *toUtf16(const unsigned char *s)
{
    uint16_t *out = malloc((strlen((const char *)s) + 1) * sizeof(uint16_t));
    size_t j = 0;
    while (*s) {
        unsigned c = *s++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        c &= more ? 0x3F >> more : 0x7F;
        while (more-- && (*s & 0xC0) == 0x80) c = c << 6 | (*s++ & 0x3F);
        if (c >= 0x10000) { c -= 0x10000; out[j++] = 0xD800 + (c >> 10); c = 0xDC00 + (c & 0x3FF); }
        out[j++] = c;
    }
    out[j] = 0;
    return out;
}

/* Reads key=value lines; a blank line ends a block. A relative path is joined to folder. */
static Info *readFile(const char *file, const char *folder)
{
    FILE *f = fopen(file, "r");
    if (!f) return 0;
    Info *info = calloc(1, sizeof(Info));
    Entry **tail = &info->entries;
    int open = 0;
    char line[4096];
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        char *eq = strchr(line, '=');
        if (!eq) { if (!line[0] && open) { info->blocks++; open = 0; } continue; }
        *eq = 0;
        Entry *e = calloc(1, sizeof(Entry));
        e->block = info->blocks;
        e->key = strdup(line);
        if (folder && !strcmp(line, "path") && eq[1] != '/') {
            e->value = malloc(strlen(folder) + strlen(eq + 1) + 2);
            sprintf(e->value, "%s/%s", folder, eq + 1);
        } else e->value = strdup(eq + 1);
        *tail = e;
        tail = &e->next;
        open = 1;
    }
    fclose(f);
    info->blocks += open;
    return info;
}

static void closeInfo(int64_t handle)
{
    Info *info = (Info *)(intptr_t)handle;
    if (!info) return;
    for (Entry *e = info->entries, *next; e; e = next) { next = e->next; free(e->key); free(e->value); free(e); }
    for (Returned *r = info->returned, *next; r; r = next) { next = r->next; free(r->text); free(r); }
    free(info);
}

static const uint16_t *property(int64_t handle, int block, const uint16_t *key)
{
    Info *info = (Info *)(intptr_t)handle;
    if (!info) return 0;
    char *name = toUtf8(key);
    Entry *e = info->entries;
    while (e && (e->block != block || strcmp(e->key, name))) e = e->next;
    free(name);
    if (!e) return 0;
    Returned *r = malloc(sizeof(Returned));
    r->text = toUtf16((const unsigned char *)e->value);
    r->next = info->returned;
    info->returned = r;
    return r->text;
}

int64_t openInstallationInfo(void)
{
    const char *list = getenv("BRAVOZA_INSTALLATIONS");
    if (!list) return 0;
    char *absolute = realpath(list, 0), *folder = absolute ? strdup(absolute) : 0;
    Info *info = absolute ? readFile(absolute, dirname(folder)) : 0;
    free(absolute);
    free(folder);
    return (int64_t)(intptr_t)info;
}

void closeInstallationInfo(int64_t handle) { closeInfo(handle); }

int32_t getNumberOfInstallations(int64_t handle)
{
    Info *info = (Info *)(intptr_t)handle;
    return info ? info->blocks : 0;
}

const uint16_t *getInstallationProperty(int64_t handle, int32_t index, const uint16_t *key)
{
    return property(handle, index, key);
}

int64_t openProjectInfo(const uint16_t *path)
{
    char *name = toUtf8(path);
    Info *info = readFile(name, 0);
    free(name);
    return (int64_t)(intptr_t)info;
}

void closeProjectInfo(int64_t handle) { closeInfo(handle); }

const uint16_t *getProjectInfoProperty(int64_t handle, const uint16_t *key)
{
    return property(handle, 0, key);
}
