/*
 * STAND-IN, not the real thing: a small replacement of the Windows disk-quota COM server, for
 * running DiskQuota under Mono on Linux. Built as libole32.so, because Mono looks up
 * ole32.dll under that name for CoCreateInstance, the one entry exported here.
 *
 * It serves the quota control (CLSID 7988B571-...) with the members that the interop
 * declares and DiskQuota calls; its vtables follow the interop's order: 3 IUnknown and 4 IDispatch
 * slots, then the interface's members in declaration order, get before set. A volume is an
 * existing directory; its entries live as long as the process and are shared by every control
 * opened on that directory. A user's used bytes are those of the regular files under the
 * directory that the account of that name owns. No quota is enforced.
 *
 * Strings are BSTRs as Mono makes them on Linux: UTF-16 with a 4-byte byte length before them,
 * freed by the caller with free(p - 4).
 */
#define _XOPEN_SOURCE 700
#include <ftw.h>
#include <pthread.h>
#include <pwd.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

typedef int32_t HRESULT;
typedef uint16_t WCHAR;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

#define S_OK ((HRESULT)0)
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_POINTER ((HRESULT)0x80004003)
#define E_UNEXPECTED ((HRESULT)0x8000FFFF)
#define E_OUTOFMEMORY ((HRESULT)0x8007000E)
#define E_PATH_NOT_FOUND ((HRESULT)0x80070003)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

#define QUOTA_GUID(n) { 0x7988B500 + (n), 0xEC89, 0x11CF, { 0x9C, 0x00, 0x00, 0xAA, 0x00, 0xA1, 0x4F, 0x56 } }
static const GUID CLSID_DiskQuotaControl = QUOTA_GUID(0x71);
static const GUID IID_DIDiskQuotaControl = QUOTA_GUID(0x75);
static const GUID IID_DIDiskQuotaUser = QUOTA_GUID(0x7A);
static const GUID IID_IUnknown = { 0, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_IDispatch = { 0x00020400, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };

/* Every object starts with its vtable, the interface it answers and its reference count. */
typedef struct Object {
	void **vtbl;
	const GUID *iid;
	int refs;
} Object;

typedef struct User {
	Object obj;
	struct Volume *volume;
	char *name;
	double limit, threshold;
	struct User *next;
} User;

typedef struct Volume {
	char *path;
	User *users; /* each entry in this list holds one reference */
	struct Volume *next;
} Volume;

typedef struct Control {
	Object obj;
	Volume *volume;
	int32_t resolution;
} Control;

/* Mono releases objects from its finalizer thread too, so one lock guards everything. */
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Volume *volumes;

static HRESULT NotImplemented(void) { return E_NOTIMPL; }

static uint32_t AddRef(Object *self)
{
	pthread_mutex_lock(&lock);
	uint32_t refs = ++self->refs;
	pthread_mutex_unlock(&lock);
	return refs;
}

static uint32_t Release(Object *self)
{
	pthread_mutex_lock(&lock);
	uint32_t refs = --self->refs;
	pthread_mutex_unlock(&lock);
	if (refs == 0) {
		if (self->iid == &IID_DIDiskQuotaUser)
			free(((User *)self)->name);
		free(self);
	}
	return refs;
}

static HRESULT QueryInterface(Object *self, const GUID *riid, void **ppv)
{
	if (!ppv)
		return E_POINTER;
	if (memcmp(riid, &IID_IUnknown, sizeof(GUID)) && memcmp(riid, &IID_IDispatch, sizeof(GUID))
	    && memcmp(riid, self->iid, sizeof(GUID))) {
		*ppv = NULL;
		return E_NOINTERFACE;
	}
	AddRef(self);
	*ppv = self;
	return S_OK;
}

/* UTF-16 BSTR to a malloc'd UTF-8 string. */
static char *FromBstr(const WCHAR *s)
{
	size_t n = s ? ((const uint32_t *)s)[-1] / 2 : 0, o = 0;
	char *out = malloc(n * 3 + 1);
	for (size_t i = 0; out && i < n; i++) {
		uint32_t c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		if (c < 0x80) {
			out[o++] = c;
		} else if (c < 0x800) {
			out[o++] = 0xC0 | c >> 6;
			out[o++] = 0x80 | (c & 0x3F);
		} else if (c < 0x10000) {
			out[o++] = 0xE0 | c >> 12;
			out[o++] = 0x80 | (c >> 6 & 0x3F);
			out[o++] = 0x80 | (c & 0x3F);
		} else {
			out[o++] = 0xF0 | c >> 18;
			out[o++] = 0x80 | (c >> 12 & 0x3F);
			out[o++] = 0x80 | (c >> 6 & 0x3F);
			out[o++] = 0x80 | (c & 0x3F);
		}
	}
	if (out)
		out[o] = 0;
	return out;
}

/* An ASCII string to a BSTR the caller frees. */
static WCHAR *ToBstr(const char *s)
{
	uint32_t n = strlen(s);
	uint32_t *p = malloc(4 + n * 2 + 2);
	if (!p)
		return NULL;
	p[0] = n * 2;
	WCHAR *w = (WCHAR *)(p + 1);
	for (uint32_t i = 0; i <= n; i++)
		w[i] = (unsigned char)s[i];
	return w;
}

/* A byte count as short text: 100 MB, 83 MB, 1.5 GB. */
static WCHAR *BytesText(double bytes)
{
	static const char *units[] = { "bytes", "KB", "MB", "GB", "TB", "PB" };
	int u = 0;
	char text[64];
	while (bytes >= 1024 && u < 5) {
		bytes /= 1024;
		u++;
	}
	int n = snprintf(text, sizeof text, "%.2f", bytes);
	while (text[n - 1] == '0')
		n--;
	if (text[n - 1] == '.')
		n--;
	snprintf(text + n, sizeof text - n, " %s", units[u]);
	return ToBstr(text);
}

/* DIDiskQuotaUser */

static HRESULT GetQuotaThreshold(User *self, double *value)
{
	*value = self->threshold;
	return S_OK;
}

static HRESULT PutQuotaThreshold(User *self, double value)
{
	self->threshold = value;
	return S_OK;
}

static HRESULT GetQuotaLimit(User *self, double *value)
{
	*value = self->limit;
	return S_OK;
}

static HRESULT PutQuotaLimit(User *self, double value)
{
	self->limit = value;
	return S_OK;
}

static HRESULT GetQuotaLimitText(User *self, WCHAR **value)
{
	*value = BytesText(self->limit);
	return *value ? S_OK : E_OUTOFMEMORY;
}

static uid_t walkUid;
static double walkBytes;

static int CountFile(const char *path, const struct stat *st, int type, struct FTW *ftw)
{
	if (type == FTW_F && S_ISREG(st->st_mode) && st->st_uid == walkUid)
		walkBytes += st->st_size;
	return 0;
}

static HRESULT GetQuotaUsed(User *self, double *value)
{
	pthread_mutex_lock(&lock);
	struct passwd *account = getpwnam(self->name);
	walkBytes = 0;
	if (account) {
		walkUid = account->pw_uid;
		nftw(self->volume->path, CountFile, 16, FTW_PHYS);
	}
	*value = walkBytes;
	pthread_mutex_unlock(&lock);
	return S_OK;
}

static HRESULT GetQuotaUsedText(User *self, WCHAR **value)
{
	double used;
	GetQuotaUsed(self, &used);
	*value = BytesText(used);
	return *value ? S_OK : E_OUTOFMEMORY;
}

static void *userVtbl[] = {
	QueryInterface, AddRef, Release,
	NotImplemented, NotImplemented, NotImplemented, NotImplemented,
	GetQuotaThreshold, PutQuotaThreshold, GetQuotaLimit, PutQuotaLimit,
	GetQuotaLimitText, GetQuotaUsed, GetQuotaUsedText,
	NotImplemented, /* Invalidate */
};

/* DIDiskQuotaControl */

static HRESULT GetUserNameResolution(Control *self, int32_t *value)
{
	*value = self->resolution;
	return S_OK;
}

static HRESULT PutUserNameResolution(Control *self, int32_t value)
{
	self->resolution = value;
	return S_OK;
}

static HRESULT Initialize(Control *self, const WCHAR *path, int16_t readWrite)
{
	char *name = FromBstr(path);
	char *full = name ? realpath(name, NULL) : NULL;
	struct stat st;
	free(name);
	if (!full || stat(full, &st) || !S_ISDIR(st.st_mode)) {
		free(full);
		return E_PATH_NOT_FOUND;
	}
	pthread_mutex_lock(&lock);
	Volume *v = volumes;
	while (v && strcmp(v->path, full))
		v = v->next;
	if (!v && (v = calloc(1, sizeof *v))) {
		v->path = full;
		full = NULL;
		v->next = volumes;
		volumes = v;
	}
	self->volume = v;
	pthread_mutex_unlock(&lock);
	free(full);
	return v ? S_OK : E_OUTOFMEMORY;
}

/* The entry of that name on the control's volume, or NULL; called under the lock. */
static User *Find(Control *self, const char *name)
{
	User *u = self->volume->users;
	while (u && strcmp(u->name, name))
		u = u->next;
	return u;
}

static HRESULT LookUp(Control *self, const WCHAR *logonName, User **user, int create)
{
	if (!user)
		return E_POINTER;
	*user = NULL;
	if (!self->volume)
		return E_UNEXPECTED;
	char *name = FromBstr(logonName);
	if (!name)
		return E_OUTOFMEMORY;
	pthread_mutex_lock(&lock);
	User *u = Find(self, name);
	if (!u && create && (u = calloc(1, sizeof *u))) {
		u->obj.vtbl = userVtbl;
		u->obj.iid = &IID_DIDiskQuotaUser;
		u->obj.refs = 1;
		u->volume = self->volume;
		u->name = name;
		name = NULL;
		u->next = self->volume->users;
		self->volume->users = u;
	}
	if (u)
		u->obj.refs++;
	pthread_mutex_unlock(&lock);
	free(name);
	*user = u;
	return u || !create ? S_OK : E_OUTOFMEMORY;
}

static HRESULT AddUser(Control *self, const WCHAR *logonName, User **user)
{
	return LookUp(self, logonName, user, 1);
}

static HRESULT FindUser(Control *self, const WCHAR *logonName, User **user)
{
	return LookUp(self, logonName, user, 0);
}

static HRESULT DeleteUser(Control *self, User *user)
{
	if (!user)
		return E_POINTER;
	pthread_mutex_lock(&lock);
	User **link = &user->volume->users;
	while (*link && *link != user)
		link = &(*link)->next;
	int listed = *link != NULL;
	if (listed)
		*link = user->next;
	pthread_mutex_unlock(&lock);
	if (listed)
		Release(&user->obj);
	return S_OK;
}

static void *controlVtbl[] = {
	QueryInterface, AddRef, Release,
	NotImplemented, NotImplemented, NotImplemented, NotImplemented,
	GetUserNameResolution, PutUserNameResolution, Initialize,
	NotImplemented, /* ShutdownNameResolution */
	AddUser, DeleteUser, FindUser,
	NotImplemented, /* InvalidateSidNameCache */
	NotImplemented, /* GiveUserNameResolutionPriority */
	NotImplemented, /* TranslateLogonNameToSID */
	NotImplemented, /* GetEnumerator */
};

HRESULT CoCreateInstance(const GUID *rclsid, void *outer, uint32_t context, const GUID *riid, void **ppv)
{
	if (!ppv)
		return E_POINTER;
	*ppv = NULL;
	if (memcmp(rclsid, &CLSID_DiskQuotaControl, sizeof(GUID)))
		return REGDB_E_CLASSNOTREG;
	Control *c = calloc(1, sizeof *c);
	if (!c)
		return E_OUTOFMEMORY;
	c->obj.vtbl = controlVtbl;
	c->obj.iid = &IID_DIDiskQuotaControl;
	HRESULT hr = QueryInterface(&c->obj, riid, ppv);
	if (hr != S_OK)
		free(c);
	return hr;
}
