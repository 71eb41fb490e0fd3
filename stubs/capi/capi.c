/*
 * Stand-in for crypt32.dll, kernel32.dll and advapi32.dll as CriptoApiExt calls them under Mono on
 * Linux (mapped by CriptoApiExt/CriptoApiExt.dll.config). Built by CriptoApiExt.csproj with
 *   gcc -shared -fPIC -O2 -o libcapi.so capi.c -ldl
 * Exports: CertDuplicateCertificateContext, CertFreeCertificateContext, CertGetNameStringW (only
 * CERT_NAME_ATTR_TYPE), LocalAlloc, LocalFree, DeleteFileA/W, CryptEnumProvidersA/W.
 * Errors are reported through errno, which Mono's SetLastError=true hands to Marshal.GetLastWin32Error.
 * Mono marshals CharSet.Auto as ANSI (UTF-8) and binds the "A" entry points.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_PATH_NOT_FOUND 3
#define ERROR_ACCESS_DENIED 5
#define ERROR_NOT_ENOUGH_MEMORY 8
#define ERROR_INVALID_PARAMETER 87
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define CRYPT_E_ASN1_BADTAG ((int)0x8009310B)
#define CERT_NAME_ATTR_TYPE 3
#define CERT_NAME_ISSUER_FLAG 1
#define LMEM_ZEROINIT 0x40

typedef int BOOL;
typedef uint32_t DWORD;
typedef uint16_t WCHAR; /* UTF-16 unit; wchar_t is 4 bytes on Linux */

/* Same layout as CAPIExt.CERT_CONTEXT; the DER bytes follow the block. */
typedef struct {
    DWORD dwCertEncodingType;
    uint8_t *pbCertEncoded;
    DWORD cbCertEncoded;
    void *pCertInfo;
    void *hCertStore;
} CERT_CONTEXT;

/* ---- kernel32 ---- */

EXPORT void *LocalAlloc(DWORD flags, size_t bytes)
{
    void *p = (flags & LMEM_ZEROINIT) ? calloc(1, bytes ? bytes : 1) : malloc(bytes ? bytes : 1);
    if (!p)
        errno = ERROR_NOT_ENOUGH_MEMORY;
    return p;
}

EXPORT void *LocalFree(void *p)
{
    free(p);
    return NULL;
}

static BOOL delete_file(const char *path)
{
    if (path && unlink(path) == 0)
        return 1;
    int e = path ? errno : EINVAL;
    errno = e == ENOENT ? ERROR_FILE_NOT_FOUND : e == ENOTDIR ? ERROR_PATH_NOT_FOUND
          : (e == EACCES || e == EPERM || e == EISDIR) ? ERROR_ACCESS_DENIED : ERROR_INVALID_PARAMETER;
    return 0;
}

EXPORT BOOL DeleteFileA(const char *path)
{
    return delete_file(path);
}

EXPORT BOOL DeleteFileW(const WCHAR *path)
{
    if (!path)
        return delete_file(NULL);
    size_t n = 0;
    while (path[n])
        n++;
    char *s = malloc(n * 3 + 1), *o = s;
    if (!s) {
        errno = ERROR_NOT_ENOUGH_MEMORY;
        return 0;
    }
    for (size_t i = 0; i < n; i++) {
        uint32_t c = path[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && path[i + 1] >= 0xDC00 && path[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (path[++i] - 0xDC00);
        if (c < 0x80) *o++ = c;
        else if (c < 0x800) { *o++ = 0xC0 | c >> 6; *o++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *o++ = 0xE0 | c >> 12; *o++ = 0x80 | (c >> 6 & 0x3F); *o++ = 0x80 | (c & 0x3F); }
        else { *o++ = 0xF0 | c >> 18; *o++ = 0x80 | (c >> 12 & 0x3F); *o++ = 0x80 | (c >> 6 & 0x3F); *o++ = 0x80 | (c & 0x3F); }
    }
    *o = 0;
    BOOL r = delete_file(s);
    int e = errno;
    free(s);
    errno = e;
    return r;
}

/* ---- crypt32 ---- */

/* Mono's BTLS library, where X509Certificate2.Handle (an X509*) comes from. */
static void *btls_library(void)
{
    static void *h;
    if (h)
        return h;
    h = dlopen("libmono-btls-shared.so", RTLD_NOW | RTLD_NOLOAD);
    if (!h)
        h = dlopen("libmono-btls-shared.so", RTLD_NOW);
    if (!h) {
        /* Beside the runtime's own library, or in ../lib of the mono executable. */
        Dl_info di;
        void *sym = dlsym(RTLD_DEFAULT, "mono_runtime_init");
        if (sym && dladdr(sym, &di) && di.dli_fname) {
            char path[4096];
            const char *slash = strrchr(di.dli_fname, '/');
            int dir = slash ? (int)(slash - di.dli_fname) : 0;
            snprintf(path, sizeof path, "%.*s/libmono-btls-shared.so", dir, di.dli_fname);
            h = dlopen(path, RTLD_NOW);
            if (!h) {
                snprintf(path, sizeof path, "%.*s/../lib/libmono-btls-shared.so", dir, di.dli_fname);
                h = dlopen(path, RTLD_NOW);
            }
        }
    }
    return h;
}

EXPORT CERT_CONTEXT *CertDuplicateCertificateContext(void *x509)
{
    void *(*bio_mem_new)(void);
    int (*get_raw_data)(void *, void *, int);
    int (*bio_mem_get_data)(void *, void **);
    void (*bio_free)(void *);
    void *lib = x509 ? btls_library() : NULL;
    if (!lib) {
        errno = ERROR_INVALID_PARAMETER;
        return NULL;
    }
    *(void **)&bio_mem_new = dlsym(lib, "mono_btls_bio_mem_new");
    *(void **)&get_raw_data = dlsym(lib, "mono_btls_x509_get_raw_data");
    *(void **)&bio_mem_get_data = dlsym(lib, "mono_btls_bio_mem_get_data");
    *(void **)&bio_free = dlsym(lib, "mono_btls_bio_free");
    if (!bio_mem_new || !get_raw_data || !bio_mem_get_data || !bio_free) {
        errno = ERROR_INVALID_PARAMETER;
        return NULL;
    }
    CERT_CONTEXT *ctx = NULL;
    void *bio = bio_mem_new(), *data = NULL;
    int len;
    if (bio && get_raw_data(x509, bio, 1 /* DER */) == 1 && (len = bio_mem_get_data(bio, &data)) > 0 && data) {
        ctx = malloc(sizeof *ctx + len);
        if (ctx) {
            ctx->dwCertEncodingType = 0x00010001; /* X509_ASN_ENCODING | PKCS_7_ASN_ENCODING */
            ctx->pbCertEncoded = (uint8_t *)(ctx + 1);
            ctx->cbCertEncoded = len;
            ctx->pCertInfo = NULL;
            ctx->hCertStore = NULL;
            memcpy(ctx->pbCertEncoded, data, len);
        }
    }
    if (bio)
        bio_free(bio);
    if (!ctx)
        errno = CRYPT_E_ASN1_BADTAG;
    return ctx;
}

EXPORT BOOL CertFreeCertificateContext(CERT_CONTEXT *ctx)
{
    free(ctx);
    return 1;
}

/* Reads one DER element at *p; returns its tag, or -1 when malformed. */
static int der_next(const uint8_t **p, const uint8_t *end, const uint8_t **val, size_t *len)
{
    const uint8_t *q = *p;
    if (end - q < 2 || (q[0] & 0x1F) == 0x1F)
        return -1;
    int tag = *q++;
    size_t n = *q++;
    if (n & 0x80) {
        int k = n & 0x7F;
        if (k == 0 || k > 4 || end - q < k)
            return -1;
        for (n = 0; k--; )
            n = n << 8 | *q++;
    }
    if ((size_t)(end - q) < n)
        return -1;
    *val = q;
    *len = n;
    *p = q + n;
    return tag;
}

/* Dotted form of DER OID contents; 0 when it does not fit. */
static int oid_to_string(const uint8_t *v, size_t len, char *out, size_t size)
{
    size_t pos = 0;
    unsigned long arc = 0;
    int first = 1;
    for (size_t i = 0; i < len; i++) {
        arc = arc << 7 | (v[i] & 0x7F);
        if (v[i] & 0x80)
            continue;
        int w = first ? snprintf(out + pos, size - pos, "%lu.%lu", arc < 80 ? arc / 40 : 2, arc < 80 ? arc % 40 : arc - 80)
                      : snprintf(out + pos, size - pos, ".%lu", arc);
        if (w < 0 || (size_t)w >= size - pos)
            return 0;
        pos += w;
        arc = 0;
        first = 0;
    }
    return !first;
}

static size_t put_utf16(WCHAR *out, uint32_t c)
{
    if (c > 0x10FFFF || (c >= 0xD800 && c < 0xE000))
        c = 0xFFFD;
    if (c < 0x10000) {
        out[0] = c;
        return 1;
    }
    c -= 0x10000;
    out[0] = 0xD800 | c >> 10;
    out[1] = 0xDC00 | (c & 0x3FF);
    return 2;
}

/* UTF-8 to UTF-16; out needs room for len units. */
static size_t utf8_to_utf16(const uint8_t *s, size_t len, WCHAR *out)
{
    size_t n = 0;
    for (size_t i = 0; i < len; ) {
        uint32_t c = s[i];
        int extra = c < 0x80 ? 0 : (c & 0xE0) == 0xC0 ? 1 : (c & 0xF0) == 0xE0 ? 2 : (c & 0xF8) == 0xF0 ? 3 : -1;
        if (extra < 0 || len - i <= (size_t)extra) {
            n += put_utf16(out + n, 0xFFFD);
            i++;
            continue;
        }
        c &= 0x3F >> extra;
        int k;
        for (k = 1; k <= extra && (s[i + k] & 0xC0) == 0x80; k++)
            c = c << 6 | (s[i + k] & 0x3F);
        if (k <= extra) {
            c = 0xFFFD;
            extra = k - 1;
        }
        n += put_utf16(out + n, c);
        i += extra + 1;
    }
    return n;
}

/* Directory string value to UTF-16; out needs room for len units. */
static size_t value_to_utf16(int tag, const uint8_t *v, size_t len, WCHAR *out)
{
    size_t n = 0;
    switch (tag) {
    case 0x0C: /* UTF8String */
        return utf8_to_utf16(v, len, out);
    case 0x1E: /* BMPString, big-endian */
        for (size_t i = 0; i + 1 < len; i += 2)
            out[n++] = v[i] << 8 | v[i + 1];
        return n;
    case 0x1C: /* UniversalString, big-endian UCS-4 */
        for (size_t i = 0; i + 3 < len; i += 4)
            n += put_utf16(out + n, (uint32_t)v[i] << 24 | v[i + 1] << 16 | v[i + 2] << 8 | v[i + 3]);
        return n;
    default: /* PrintableString, IA5String, NumericString, VisibleString, TeletexString (as Latin-1) */
        for (size_t i = 0; i < len; i++)
            out[n++] = v[i];
        return n;
    }
}

/* Finds the subject or issuer Name in the certificate; 0 when the DER is malformed. */
static int find_name(const CERT_CONTEXT *ctx, int issuer, const uint8_t **name, size_t *name_len)
{
    const uint8_t *p = ctx->pbCertEncoded, *end = p + ctx->cbCertEncoded, *v;
    size_t len;
    if (der_next(&p, end, &v, &len) != 0x30)
        return 0;
    p = v;
    end = v + len;
    if (der_next(&p, end, &v, &len) != 0x30) /* tbsCertificate */
        return 0;
    p = v;
    end = v + len;
    int tag = der_next(&p, end, &v, &len);
    if (tag == 0xA0) /* version */
        tag = der_next(&p, end, &v, &len);
    if (tag != 0x02 /* serialNumber */ || der_next(&p, end, &v, &len) != 0x30 /* signature */)
        return 0;
    if (der_next(&p, end, name, name_len) != 0x30 || issuer)
        return issuer;
    if (der_next(&p, end, &v, &len) != 0x30) /* validity */
        return 0;
    return der_next(&p, end, name, name_len) == 0x30;
}

EXPORT DWORD CertGetNameStringW(const CERT_CONTEXT *ctx, DWORD type, DWORD flags, const void *para,
                                WCHAR *buffer, DWORD cch)
{
    const uint8_t *name, *rdn, *atv, *oid, *value;
    size_t name_len, len, oid_len, value_len;
    if (!ctx || !ctx->pbCertEncoded || type != CERT_NAME_ATTR_TYPE || !para) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    if (!find_name(ctx, flags & CERT_NAME_ISSUER_FLAG, &name, &name_len)) {
        errno = CRYPT_E_ASN1_BADTAG;
        return 0;
    }
    WCHAR *text = NULL;
    size_t units = 0;
    const uint8_t *end = name + name_len;
    for (const uint8_t *p = name; p < end && !text; ) {
        if (der_next(&p, end, &rdn, &len) != 0x31) /* RelativeDistinguishedName */
            break;
        for (const uint8_t *q = rdn, *rdn_end = rdn + len; q < rdn_end; ) {
            if (der_next(&q, rdn_end, &atv, &len) != 0x30) /* AttributeTypeAndValue */
                break;
            const uint8_t *a = atv, *atv_end = atv + len;
            char dotted[256];
            if (der_next(&a, atv_end, &oid, &oid_len) != 0x06 || !oid_to_string(oid, oid_len, dotted, sizeof dotted)
                || strcmp(dotted, (const char *)para) != 0)
                continue;
            int tag = der_next(&a, atv_end, &value, &value_len);
            if (tag < 0)
                break;
            text = malloc((value_len + 1) * sizeof(WCHAR));
            if (!text) {
                errno = ERROR_NOT_ENOUGH_MEMORY;
                return 0;
            }
            units = value_to_utf16(tag, value, value_len, text);
            break;
        }
    }
    /* A missing attribute gives the empty string, as CryptoAPI does. */
    DWORD count = (DWORD)units + 1;
    if (buffer && cch) {
        if (count > cch)
            count = cch;
        if (count > 1)
            memcpy(buffer, text, (count - 1) * sizeof(WCHAR));
        buffer[count - 1] = 0;
    }
    free(text);
    return count;
}

/* ---- advapi32 ---- */

/* The providers file: CAPI_PROVIDERS_FILE, else capi-providers.txt beside this library. */
static FILE *open_providers(void)
{
    const char *env = getenv("CAPI_PROVIDERS_FILE");
    if (env && *env)
        return fopen(env, "r");
    Dl_info di;
    char path[4096];
    if (!dladdr((void *)open_providers, &di) || !di.dli_fname)
        return NULL;
    const char *slash = strrchr(di.dli_fname, '/');
    int dir = slash ? (int)(slash - di.dli_fname) + 1 : 0;
    snprintf(path, sizeof path, "%.*scapi-providers.txt", dir, di.dli_fname);
    return fopen(path, "r");
}

/* Provider number index as "Name;Type"; the name is malloc'd UTF-8. 0 past the end. */
static int read_provider(DWORD index, char **name, DWORD *type)
{
    FILE *f = open_providers();
    char *line = NULL;
    size_t cap = 0;
    int found = 0;
    if (!f)
        return 0;
    while (!found && getline(&line, &cap, f) >= 0) {
        line[strcspn(line, "\r\n")] = 0;
        char *sep = strrchr(line, ';');
        if (line[0] == '#' || !sep || sep == line)
            continue;
        if (index-- == 0) {
            *sep = 0;
            *type = (DWORD)strtoul(sep + 1, NULL, 10);
            *name = strdup(line);
            found = *name != NULL;
        }
    }
    free(line);
    fclose(f);
    return found;
}

/* Common part: text is the name in the caller's encoding, need its size in bytes with terminator. */
static BOOL enum_result(const void *text, DWORD need, DWORD type, DWORD *pdwProvType, void *pszProvName,
                        DWORD *pcbProvName)
{
    if (pdwProvType)
        *pdwProvType = type;
    if (pszProvName && *pcbProvName < need) {
        *pcbProvName = need;
        errno = ERROR_MORE_DATA;
        return 0;
    }
    if (pszProvName)
        memcpy(pszProvName, text, need);
    *pcbProvName = need;
    return 1;
}

EXPORT BOOL CryptEnumProvidersA(DWORD dwIndex, DWORD *pdwReserved, DWORD dwFlags, DWORD *pdwProvType,
                                char *pszProvName, DWORD *pcbProvName)
{
    char *name;
    DWORD type;
    if (pdwReserved || !pcbProvName) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    if (!read_provider(dwIndex, &name, &type)) {
        errno = ERROR_NO_MORE_ITEMS;
        return 0;
    }
    BOOL r = enum_result(name, (DWORD)strlen(name) + 1, type, pdwProvType, pszProvName, pcbProvName);
    int e = errno;
    free(name);
    errno = e;
    return r;
}

EXPORT BOOL CryptEnumProvidersW(DWORD dwIndex, DWORD *pdwReserved, DWORD dwFlags, DWORD *pdwProvType,
                                WCHAR *pszProvName, DWORD *pcbProvName)
{
    char *name;
    DWORD type;
    if (pdwReserved || !pcbProvName) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    if (!read_provider(dwIndex, &name, &type)) {
        errno = ERROR_NO_MORE_ITEMS;
        return 0;
    }
    size_t len = strlen(name);
    WCHAR *wide = malloc((len + 1) * sizeof(WCHAR));
    BOOL r = 0;
    if (wide) {
        size_t units = utf8_to_utf16((const uint8_t *)name, len, wide);
        wide[units] = 0;
        r = enum_result(wide, (DWORD)(units + 1) * sizeof(WCHAR), type, pdwProvType, pszProvName, pcbProvName);
    } else
        errno = ERROR_NOT_ENOUGH_MEMORY;
    int e = errno;
    free(wide);
    free(name);
    errno = e;
    return r;
}
