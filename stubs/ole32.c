/* Stand-in for COM activation (ole32's CoCreateInstance) and the native telnet control, so that
   `new TelnetCtl()` runs under Mono on Linux. It keeps HostName, Port and PROTTYPE, and Connect
   opens a plain TCP connection whatever the PROTTYPE: it speaks no terminal protocol. Config has
   no settings window and prints the settings to standard error. Build: see README.md. */
#include <iconv.h>
#include <netdb.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

typedef int32_t HRESULT;
typedef uint16_t *BSTR; /* Mono's layout: byte length in the 4 bytes before, UTF-16, 2-byte NUL */
typedef struct { uint32_t a; uint16_t b, c; uint8_t d[8]; } GUID;
typedef struct Ctl { void **vtbl; int refs; BSTR host; int port, prot, fd; } Ctl;

#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_FAIL ((HRESULT)0x80004005)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

static const GUID CLSID_TelnetCtl = {0x847A7144, 0xB8A2, 0x44FD, {0x97, 0xB7, 0xFC, 0x97, 0x2D, 0x9A, 0x2C, 0x0A}};
static const GUID IID_ITelnetCtl = {0x06BA166C, 0xA789, 0x440E, {0x97, 0xB5, 0x16, 0xFC, 0xEA, 0x4C, 0x7D, 0x8A}};
static const GUID IID_IUnknown = {0x00000000, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IDispatch = {0x00020400, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};

static BSTR bstr_copy(BSTR s) {
    if (!s) return NULL;
    uint32_t bytes = ((uint32_t *)s)[-1];
    char *p = malloc(bytes + 6);
    memcpy(p, (char *)s - 4, bytes + 6);
    return (BSTR)(p + 4);
}

static void bstr_free(BSTR s) { if (s) free((char *)s - 4); }

/* UTF-8 of a BSTR, NUL-terminated, its length in *len; NULL for an empty or NULL BSTR. */
static char *utf8(BSTR s, size_t *len) {
    size_t in = s ? ((uint32_t *)s)[-1] : 0, out = in * 2 + 1;
    if (!in) return NULL;
    char *text = calloc(out, 1), *src = (char *)s, *dst = text;
    iconv_t cd = iconv_open("UTF-8", "UTF-16LE");
    iconv(cd, &src, &in, &dst, &out);
    iconv_close(cd);
    *len = dst - text;
    return text;
}

static void hang_up(Ctl *c) { if (c->fd >= 0) close(c->fd); c->fd = -1; }

static HRESULT QueryInterface(Ctl *c, const GUID *iid, void **out) {
    if (memcmp(iid, &IID_IUnknown, 16) && memcmp(iid, &IID_IDispatch, 16) && memcmp(iid, &IID_ITelnetCtl, 16)) {
        *out = NULL;
        return E_NOINTERFACE;
    }
    *out = c;
    c->refs++;
    return 0;
}
static uint32_t AddRef(Ctl *c) { return ++c->refs; }
static uint32_t Release(Ctl *c) {
    if (--c->refs) return c->refs;
    hang_up(c);
    bstr_free(c->host);
    free(c);
    return 0;
}
static HRESULT GetTypeInfoCount(void) { return E_NOTIMPL; }
static HRESULT GetTypeInfo(void) { return E_NOTIMPL; }
static HRESULT GetIDsOfNames(void) { return E_NOTIMPL; }
static HRESULT Invoke(void) { return E_NOTIMPL; }

static HRESULT get_HostName(Ctl *c, BSTR *v) { *v = bstr_copy(c->host); return 0; }
static HRESULT put_HostName(Ctl *c, BSTR v) { bstr_free(c->host); c->host = bstr_copy(v); return 0; }
static HRESULT get_Port(Ctl *c, int *v) { *v = c->port; return 0; }
static HRESULT put_Port(Ctl *c, int v) { c->port = v; return 0; }
static HRESULT get_PROTTYPE(Ctl *c, int *v) { *v = c->prot; return 0; }
static HRESULT put_PROTTYPE(Ctl *c, int v) { c->prot = v; return 0; }

static HRESULT Connect(Ctl *c) {
    size_t len;
    char *host = utf8(c->host, &len), port[12];
    struct addrinfo hints = {.ai_socktype = SOCK_STREAM}, *found, *a;
    hang_up(c);
    snprintf(port, sizeof port, "%d", c->port);
    if (host && getaddrinfo(host, port, &hints, &found) == 0) {
        for (a = found; a && c->fd < 0; a = a->ai_next) {
            c->fd = socket(a->ai_family, a->ai_socktype, a->ai_protocol);
            if (c->fd >= 0 && connect(c->fd, a->ai_addr, a->ai_addrlen)) hang_up(c);
        }
        freeaddrinfo(found);
    }
    free(host);
    return c->fd < 0 ? E_FAIL : 0;
}
static HRESULT Disconnect(Ctl *c) { hang_up(c); return 0; }
static HRESULT Config(Ctl *c) {
    size_t len;
    char *host = utf8(c->host, &len);
    fprintf(stderr, "HostName=%s Port=%d PROTTYPE=%d\n", host ? host : "", c->port, c->prot);
    free(host);
    return 0;
}
static HRESULT get_IsConnected(Ctl *c, int *v) { *v = c->fd >= 0; return 0; }
static HRESULT Send(Ctl *c, BSTR v) {
    size_t len = 0, sent = 0;
    ssize_t n = 0;
    char *text = utf8(v, &len);
    while (c->fd >= 0 && sent < len && (n = send(c->fd, text + sent, len - sent, MSG_NOSIGNAL)) > 0) sent += n;
    free(text);
    return c->fd >= 0 && n >= 0 ? 0 : E_FAIL;
}

/* Slots in ITelnetCtl's order: IUnknown, IDispatch, then its members, get before put. */
static void *vtbl[] = {QueryInterface, AddRef, Release, GetTypeInfoCount, GetTypeInfo, GetIDsOfNames, Invoke,
                       get_HostName, put_HostName, get_Port, put_Port, get_PROTTYPE, put_PROTTYPE,
                       Connect, Disconnect, Config, get_IsConnected, Send};

HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **out) {
    if (memcmp(clsid, &CLSID_TelnetCtl, 16)) {
        *out = NULL;
        return REGDB_E_CLASSNOTREG;
    }
    Ctl *c = calloc(1, sizeof *c);
    c->vtbl = vtbl;
    c->refs = 1;
    c->fd = -1;
    HRESULT hr = QueryInterface(c, iid, out);
    Release(c);
    return hr;
}
