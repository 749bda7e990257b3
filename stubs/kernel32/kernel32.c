/* Stand-in for Windows' kernel32 INI calls (GetPrivateProfileString, WritePrivateProfileString) under Mono on Linux.
   Built by test.sh into libkernel32.so; Mono loads it for [DllImport("kernel32")]. It reads and writes real INI files:
   the file name is used exactly as the code passes it (a "C:\..." name is a file of that name in the working directory). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

static char *read_all(const char *path)
{
    FILE *f = fopen(path, "rb");
    long n;
    char *buf;
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = malloc(n + 1);
    n = (long)fread(buf, 1, n, f);
    buf[n] = 0;
    fclose(f);
    return buf;
}

/* Is this line "[section]"? */
static int is_section(const char *line, size_t len, const char *section)
{
    char tmp[1024];
    char *t;
    if (len >= sizeof tmp) return 0;
    memcpy(tmp, line, len);
    tmp[len] = 0;
    t = trim(tmp);
    if (*t != '[') return 0;
    if (!section) return 1;
    t++;
    {
        char *end = strchr(t, ']');
        if (!end) return 0;
        *end = 0;
    }
    return strcasecmp(trim(t), section) == 0;
}

/* If the line is "key=value" for this key, copy the value into out. */
static int is_key(const char *line, size_t len, const char *key, char *out, size_t outlen)
{
    char tmp[4096];
    char *t, *eq;
    if (len >= sizeof tmp) return 0;
    memcpy(tmp, line, len);
    tmp[len] = 0;
    eq = strchr(tmp, '=');
    if (!eq) return 0;
    *eq = 0;
    t = trim(tmp);
    if (strcasecmp(t, key) != 0) return 0;
    if (out) {
        char *v = trim(eq + 1);
        size_t vl = strlen(v);
        if (vl >= 2 && ((v[0] == '"' && v[vl - 1] == '"') || (v[0] == '\'' && v[vl - 1] == '\''))) {
            v[vl - 1] = 0;
            v++;
        }
        strncpy(out, v, outlen - 1);
        out[outlen - 1] = 0;
    }
    return 1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *file)
{
    char *text, *p, value[4096];
    int in = 0, found = 0;
    if (!ret || size <= 0) return 0;
    value[0] = 0;
    text = file ? read_all(file) : NULL;
    if (text && section && key) {
        for (p = text; *p && !found;) {
            char *nl = strpbrk(p, "\r\n");
            size_t len = nl ? (size_t)(nl - p) : strlen(p);
            if (is_section(p, len, NULL)) in = is_section(p, len, section);
            else if (in && is_key(p, len, key, value, sizeof value)) found = 1;
            p += len;
            while (*p == '\r' || *p == '\n') p++;
        }
    }
    free(text);
    strncpy(ret, found ? value : (def ? def : ""), size - 1);
    ret[size - 1] = 0;
    return (int)strlen(ret);
}

long long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *file)
{
    char *text, *p;
    FILE *f;
    int in = 0, done = 0, seen = 0;
    if (!section || !file) return 0;
    text = read_all(file);
    f = fopen(file, "wb");
    if (!f) { free(text); return 0; }
    for (p = text ? text : ""; *p;) {
        char *nl = strpbrk(p, "\r\n");
        size_t len = nl ? (size_t)(nl - p) : strlen(p);
        int skip = 0;
        if (is_section(p, len, NULL)) {
            if (in && !done && key && val) { fprintf(f, "%s=%s\n", key, val); done = 1; }
            in = is_section(p, len, section);
            if (in) seen = 1;
            if (in && !key) skip = 1;
        } else if (in) {
            if (!key) skip = 1;
            else if (is_key(p, len, key, NULL, 0)) {
                skip = 1;
                if (val && !done) { fprintf(f, "%s=%s\n", key, val); done = 1; }
            }
        }
        if (!skip) { fwrite(p, 1, len, f); fputc('\n', f); }
        p += len;
        if (*p == '\r') p++;
        if (*p == '\n') p++;
    }
    if (key && val && !done) {
        if (!seen) fprintf(f, "[%s]\n", section);
        fprintf(f, "%s=%s\n", key, val);
        done = 1;
    }
    fclose(f);
    free(text);
    return 1;
}
