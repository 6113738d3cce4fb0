/*
 * Stand-in for the AssetCenter API client library (aamapi44.dll, aamapi50.dll), which can't be had
 * on this machine. Built from this one source into both files; they differ only in what
 * AmGetVersion and AmBuildNumber answer (AM_VERSION, AM_BUILD). Written from the callers in
 * src/AC/AC44.cs and src/AC/AC50.cs: every entry point they call, with the signature of its
 * DllImport. The data lives in an SQLite database file, whose path is the data source; AQL goes to
 * SQLite as it is, but for AQL date literals. Sign-in is not rebuilt: any user and password are
 * taken. What the server's engine does (procurement, cabling, helpdesk, ...) is not rebuilt either:
 * those entry points check their connection and answer 0 or "".
 */
#include <ctype.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <sqlite3.h>

#ifdef AM_44
#define AM_VERSION "4.40"
#define AM_BUILD 440
#else
#define AM_VERSION "5.00"
#define AM_BUILD 500
#endif

#define EXPORT __attribute__((visibility("default")))

enum { AME_ERROR = 12001, AME_INVALID_PARAM = 12002, AME_INVALID_HANDLE = 12003, AME_NODATA = 12004,
       AME_INVALID_VALUE = 12006, AME_INVALID_RECORD = 12007 };

/* ACDb.ACFieldType */
enum { FT_UNKNOWN, FT_BYTE, FT_SHORT, FT_LONG, FT_FLOAT, FT_DOUBLE, FT_STRING, FT_TIMESTAMP, FT_BIN,
       FT_BLOB, FT_DATE, FT_TIME, FT_MEMO };

/* ------------------------------------------------------------------ errors */

/* One error for the whole library: a handle that belongs to no open connection has nowhere else. */
static int g_err;
static char g_msg[4096];

static int fail(int code, const char *fmt, ...)
{
	va_list ap;
	va_start(ap, fmt);
	vsnprintf(g_msg, sizeof g_msg, fmt, ap);
	va_end(ap);
	g_err = code;
	return code;
}

/* Writes at most len-1 bytes and a NUL, never cutting a UTF-8 character in two. */
static int put(char *buf, int len, const char *s)
{
	size_t n;
	if (!buf || len <= 0)
		return 0;
	n = strlen(s ? s : "");
	if (n > (size_t)len - 1) {
		n = (size_t)len - 1;
		while (n > 0 && ((unsigned char)s[n] & 0xC0) == 0x80)
			n--;
	}
	memcpy(buf, s ? s : "", n);
	buf[n] = 0;
	return 0;
}

/* ------------------------------------------------------------------ values */

typedef struct {
	int type; /* SQLITE_NULL, SQLITE_INTEGER, SQLITE_FLOAT, SQLITE_TEXT, SQLITE_BLOB */
	sqlite3_int64 i;
	double d;
	char *p; /* text (NUL-terminated) or blob */
	int n;
} Val;

static void val_free(Val *v)
{
	free(v->p);
	memset(v, 0, sizeof *v);
}

static void val_bytes(Val *v, int type, const void *p, int n)
{
	val_free(v);
	v->type = type;
	v->n = n;
	v->p = malloc(n + 1);
	if (n)
		memcpy(v->p, p, n);
	v->p[n] = 0;
}

static void val_text(Val *v, const char *s)
{
	val_bytes(v, SQLITE_TEXT, s, (int)strlen(s));
}

static void val_copy(Val *dst, const Val *src)
{
	val_free(dst);
	*dst = *src;
	dst->p = NULL;
	if (src->p)
		val_bytes(dst, src->type, src->p, src->n);
}

static void val_from_column(Val *v, sqlite3_stmt *st, int i)
{
	val_free(v);
	v->type = sqlite3_column_type(st, i);
	if (v->type == SQLITE_INTEGER)
		v->i = sqlite3_column_int64(st, i);
	else if (v->type == SQLITE_FLOAT)
		v->d = sqlite3_column_double(st, i);
	else if (v->type == SQLITE_TEXT)
		val_bytes(v, SQLITE_TEXT, sqlite3_column_text(st, i), sqlite3_column_bytes(st, i));
	else if (v->type == SQLITE_BLOB)
		val_bytes(v, SQLITE_BLOB, sqlite3_column_blob(st, i), sqlite3_column_bytes(st, i));
}

static void val_bind(sqlite3_stmt *st, int i, const Val *v)
{
	switch (v->type) {
	case SQLITE_INTEGER: sqlite3_bind_int64(st, i, v->i); break;
	case SQLITE_FLOAT: sqlite3_bind_double(st, i, v->d); break;
	case SQLITE_TEXT: sqlite3_bind_text(st, i, v->p, v->n, SQLITE_TRANSIENT); break;
	case SQLITE_BLOB: sqlite3_bind_blob(st, i, v->p, v->n, SQLITE_TRANSIENT); break;
	default: sqlite3_bind_null(st, i);
	}
}

/* Text of any value; "" for NULL. The result lives in tmp or in the value. */
static const char *val_str(const Val *v, char *tmp, int len)
{
	switch (v->type) {
	case SQLITE_INTEGER: sqlite3_snprintf(len, tmp, "%lld", v->i); return tmp;
	case SQLITE_FLOAT: sqlite3_snprintf(len, tmp, "%!.15g", v->d); return tmp;
	case SQLITE_TEXT: case SQLITE_BLOB: return v->p;
	default: return "";
	}
}

static sqlite3_int64 val_long(const Val *v)
{
	switch (v->type) {
	case SQLITE_INTEGER: return v->i;
	case SQLITE_FLOAT: return (sqlite3_int64)v->d;
	case SQLITE_TEXT: return strtoll(v->p, NULL, 10);
	default: return 0;
	}
}

static double val_double(const Val *v)
{
	switch (v->type) {
	case SQLITE_INTEGER: return (double)v->i;
	case SQLITE_FLOAT: return v->d;
	case SQLITE_TEXT: return strtod(v->p, NULL);
	default: return 0;
	}
}

/* ------------------------------------------------------------------ dates */

/* Reads the date texts that AC44/AC50 write with the current culture: yyyy-MM-dd, M/d/yyyy
 * (invariant and en-US) and d.M.yyyy, each with an optional time h:mm[:ss] and AM/PM. */
static int parse_date(const char *s, struct tm *tm)
{
	int a, b, c, h = 0, mi = 0, se = 0, k = 0;
	char sep, ampm[3] = "";
	memset(tm, 0, sizeof *tm);
	while (isspace((unsigned char)*s))
		s++;
	if (sscanf(s, "%d%c%d%*[-/.]%d%n", &a, &sep, &b, &c, &k) < 4 || !strchr("-/.", sep))
		return 0;
	s += k;
	if (*s == 'T')
		s++;
	k = 0;
	if (sscanf(s, " %d:%d%n", &h, &mi, &k) == 2) {
		s += k;
		k = 0;
		if (sscanf(s, ":%d%n", &se, &k) == 1)
			s += k;
		while (isspace((unsigned char)*s) || (unsigned char)*s >= 0x80) /* ICU puts U+202F before AM/PM */
			s++;
		k = 0;
		if (sscanf(s, "%2[AaPp]%*1[Mm]%n", ampm, &k) == 1 && k > 0) {
			s += k;
			if (h == 12)
				h = 0;
			if (toupper((unsigned char)ampm[0]) == 'P')
				h += 12;
		}
	}
	while (isspace((unsigned char)*s) || *s == '.')
		s++;
	if (*s)
		return 0;
	if (sep == '-') { tm->tm_year = a; tm->tm_mon = b; tm->tm_mday = c; }
	else if (sep == '/') { tm->tm_year = c; tm->tm_mon = a; tm->tm_mday = b; }
	else { tm->tm_year = c; tm->tm_mon = b; tm->tm_mday = a; }
	if (tm->tm_mon < 1 || tm->tm_mon > 12 || tm->tm_mday < 1 || tm->tm_mday > 31 || h > 23 || mi > 59 || se > 59)
		return 0;
	tm->tm_year -= 1900;
	tm->tm_mon -= 1;
	tm->tm_hour = h;
	tm->tm_min = mi;
	tm->tm_sec = se;
	return 1;
}

static void format_date(const struct tm *tm, char *out, int len)
{
	snprintf(out, len, "%04d-%02d-%02d %02d:%02d:%02d", tm->tm_year + 1900, tm->tm_mon + 1, tm->tm_mday,
		tm->tm_hour, tm->tm_min, tm->tm_sec);
}

/* Seconds since 1970 read as wall-clock time, as ACDb's dateCToVB / dateVBToC take them. */
static int date_to_unix(const char *s)
{
	struct tm tm;
	return parse_date(s, &tm) ? (int)timegm(&tm) : 0;
}

static void unix_to_date(int t, char *out, int len)
{
	time_t tt = t;
	struct tm tm;
	gmtime_r(&tt, &tm);
	format_date(&tm, out, len);
}

/* AQL date literals #2024-03-05 00:00:00# become SQL text literals '2024-03-05 00:00:00'. */
static char *translate_aql(const char *aql)
{
	size_t n = strlen(aql);
	char *out = malloc(n * 2 + 64), *o = out, quote = 0;
	const char *s = aql;
	while (*s) {
		if (quote) {
			if (*s == quote)
				quote = 0;
			*o++ = *s++;
		} else if (*s == '\'' || *s == '"') {
			quote = *s;
			*o++ = *s++;
		} else if (*s == '#' && strchr(s + 1, '#')) {
			const char *end = strchr(s + 1, '#');
			char lit[64], iso[80];
			struct tm tm;
			snprintf(lit, sizeof lit, "%.*s", (int)(end - s - 1), s + 1);
			if (parse_date(lit, &tm)) {
				format_date(&tm, iso, sizeof iso);
				o += sprintf(o, "'%s'", iso);
			} else {
				o += sprintf(o, "'%s'", lit);
			}
			s = end + 1;
		} else {
			*o++ = *s++;
		}
	}
	*o = 0;
	return out;
}

/* ------------------------------------------------------------------ handles */

enum { H_FREE, H_CNX, H_QUERY, H_RECORD, H_TABLE, H_FIELD, H_INDEX };

typedef struct { char *no, *category, *message, *rescode, *reason; int status, output; } Event;
typedef struct { char *section, *entry, *value; } Item;

typedef struct {
	int kind;
	int cnx; /* the connection that owns it (itself for a connection) */
	/* connection */
	sqlite3 *db;
	char *source, *user;
	Event *events; int nevents;
	Item *items; int nitems;
	/* query */
	sqlite3_stmt *st;
	int row; /* a row is current */
	int addMainField, fullMemo;
	char *from;
	/* record: fields to read by position, the table's columns to write, and what is set */
	char *table, *pk;
	int id, inserted;
	int nf; char **fname; char **fdecl; Val *fval;
	int nt; char **tname; char **tdecl;
	int np; char **pname; Val *pval;
	int nl; char **lname, **lfield; Val *lval;
	/* field, index, link: table (and column, index or link name); owner object and position */
	int owner, pos;
	char *col, *decl;
	int primary, link;
	char *linkFrom, *linkTo, *linkTable;
} Obj;

static Obj *objs;
static int nobjs;

static int obj_new(int kind, int cnx)
{
	int h;
	for (h = 1; h < nobjs; h++)
		if (objs[h].kind == H_FREE)
			break;
	if (h >= nobjs) {
		int n = nobjs ? nobjs * 2 : 64;
		objs = realloc(objs, n * sizeof *objs);
		memset(objs + nobjs, 0, (n - nobjs) * sizeof *objs);
		nobjs = n;
		if (h == 0)
			h = 1;
	}
	memset(&objs[h], 0, sizeof objs[h]);
	objs[h].kind = kind;
	objs[h].cnx = kind == H_CNX ? h : cnx;
	return h;
}

static Obj *get(int h, int kind)
{
	if (h <= 0 || h >= nobjs || objs[h].kind == H_FREE || (kind && objs[h].kind != kind))
		return NULL;
	return &objs[h];
}

static Obj *need(int h, int kind)
{
	Obj *o = get(h, kind);
	if (!o)
		fail(AME_INVALID_HANDLE, "Invalid handle %d", h);
	return o;
}

static sqlite3 *cnx_db(int h)
{
	Obj *c = need(h, H_CNX);
	return c ? c->db : NULL;
}

static void strs_free(char **a, int n)
{
	int i;
	for (i = 0; a && i < n; i++)
		free(a[i]);
	free(a);
}

static void vals_free(Val *v, int n)
{
	int i;
	for (i = 0; v && i < n; i++)
		val_free(&v[i]);
	free(v);
}

static void obj_free(int h)
{
	Obj *o = &objs[h];
	int i;
	if (o->kind == H_CNX) {
		for (i = 1; i < nobjs; i++)
			if (i != h && objs[i].kind != H_FREE && objs[i].cnx == h)
				obj_free(i);
		for (i = 0; i < o->nevents; i++) {
			Event *e = &o->events[i];
			free(e->no); free(e->category); free(e->message); free(e->rescode); free(e->reason);
		}
		for (i = 0; i < o->nitems; i++) {
			free(o->items[i].section); free(o->items[i].entry); free(o->items[i].value);
		}
		free(o->events); free(o->items);
		sqlite3_close_v2(o->db);
		free(o->source); free(o->user);
	}
	if (o->st)
		sqlite3_finalize(o->st);
	free(o->from); free(o->table); free(o->pk); free(o->col); free(o->decl);
	free(o->linkFrom); free(o->linkTo); free(o->linkTable);
	strs_free(o->fname, o->nf); strs_free(o->fdecl, o->nf); vals_free(o->fval, o->nf);
	strs_free(o->tname, o->nt); strs_free(o->tdecl, o->nt);
	strs_free(o->pname, o->np); vals_free(o->pval, o->np);
	strs_free(o->lname, o->nl); strs_free(o->lfield, o->nl); vals_free(o->lval, o->nl);
	memset(o, 0, sizeof *o);
}

static char *dup(const char *s)
{
	return strdup(s ? s : "");
}

/* ------------------------------------------------------------------ SQL helpers */

/* Prepares sql with its text parameters; records SQLite's message when it fails. */
static sqlite3_stmt *prepare(sqlite3 *db, const char *sql, int nargs, ...)
{
	sqlite3_stmt *st = NULL;
	va_list ap;
	int i;
	if (sqlite3_prepare_v2(db, sql, -1, &st, NULL) != SQLITE_OK) {
		fail(AME_ERROR, "%s", sqlite3_errmsg(db));
		sqlite3_finalize(st);
		return NULL;
	}
	va_start(ap, nargs);
	for (i = 1; i <= nargs; i++)
		sqlite3_bind_text(st, i, va_arg(ap, const char *), -1, SQLITE_TRANSIENT);
	va_end(ap);
	return st;
}

/* Steps a statement; SQLITE_ROW or SQLITE_DONE, anything else is recorded as an error. */
static int step(sqlite3 *db, sqlite3_stmt *st)
{
	int rc = sqlite3_step(st);
	if (rc != SQLITE_ROW && rc != SQLITE_DONE)
		fail(AME_ERROR, "%s", sqlite3_errmsg(db));
	return rc;
}

/* Quotes a name that was checked against the schema. */
static char *quoted(const char *name)
{
	char *out = malloc(strlen(name) * 2 + 3), *o = out;
	*o++ = '"';
	for (; *name; name++) {
		if (*name == '"')
			*o++ = '"';
		*o++ = *name;
	}
	*o++ = '"';
	*o = 0;
	return out;
}

/* The table's name as the schema spells it, or NULL. */
static char *table_name(sqlite3 *db, const char *name)
{
	char *out = NULL;
	sqlite3_stmt *st = prepare(db, "SELECT name FROM sqlite_master WHERE type = 'table' AND name = ? COLLATE NOCASE", 1, name);
	if (st && sqlite3_step(st) == SQLITE_ROW)
		out = dup((const char *)sqlite3_column_text(st, 0));
	sqlite3_finalize(st);
	return out;
}

/* The table's columns (names, declared types) and its primary key. */
static int table_columns(sqlite3 *db, const char *table, char ***names, char ***decls, char **pk)
{
	int n = 0;
	sqlite3_stmt *st = prepare(db, "SELECT name, type, pk FROM pragma_table_info(?) ORDER BY cid", 1, table);
	*names = NULL;
	*decls = NULL;
	if (pk)
		*pk = NULL;
	while (st && sqlite3_step(st) == SQLITE_ROW) {
		*names = realloc(*names, (n + 1) * sizeof(char *));
		*decls = realloc(*decls, (n + 1) * sizeof(char *));
		(*names)[n] = dup((const char *)sqlite3_column_text(st, 0));
		(*decls)[n] = dup((const char *)sqlite3_column_text(st, 1));
		if (pk && sqlite3_column_int(st, 2) == 1 && !*pk)
			*pk = dup((*names)[n]);
		n++;
	}
	sqlite3_finalize(st);
	if (pk && !*pk && n)
		*pk = dup((*names)[0]);
	return n;
}

static int find_name(char **names, int n, const char *name)
{
	int i;
	for (i = 0; i < n; i++)
		if (strcasecmp(names[i], name) == 0)
			return i;
	return -1;
}

static sqlite3_int64 scalar(sqlite3 *db, const char *sql)
{
	sqlite3_int64 v = 0;
	sqlite3_stmt *st = prepare(db, sql, 0);
	if (st && sqlite3_step(st) == SQLITE_ROW)
		v = sqlite3_column_int64(st, 0);
	sqlite3_finalize(st);
	return v;
}

/* A new id: above every key of the table and every id given before. The last id given is kept in
 * the database file's user_version, so ids never repeat. */
static int new_id(sqlite3 *db, const char *table, const char *pk)
{
	char sql[512], *t = quoted(table), *k = quoted(pk);
	sqlite3_int64 id, last;
	snprintf(sql, sizeof sql, "SELECT max(%s) FROM %s", k, t);
	id = scalar(db, sql);
	last = scalar(db, "PRAGMA user_version");
	if (last > id)
		id = last;
	id++;
	snprintf(sql, sizeof sql, "PRAGMA user_version = %lld", id);
	sqlite3_exec(db, sql, NULL, NULL, NULL);
	free(t);
	free(k);
	return (int)id;
}

/* ACDb.ACFieldType from a declared type; a column with none takes the kind of its value. */
static int field_type(const char *decl, const Val *v)
{
	char up[64];
	int i;
	for (i = 0; decl && decl[i] && i < 63; i++)
		up[i] = (char)toupper((unsigned char)decl[i]);
	up[i] = 0;
	if (!*up) {
		if (!v) return FT_STRING;
		switch (v->type) {
		case SQLITE_INTEGER: return FT_LONG;
		case SQLITE_FLOAT: return FT_DOUBLE;
		case SQLITE_BLOB: return FT_BLOB;
		default: return FT_STRING;
		}
	}
	if (strstr(up, "SMALLINT")) return FT_SHORT;
	if (strstr(up, "TINYINT")) return FT_BYTE;
	if (strstr(up, "INT")) return FT_LONG;
	if (strstr(up, "REAL") || strstr(up, "DOUB") || strstr(up, "FLOA")) return FT_DOUBLE;
	if (strstr(up, "CHAR")) return FT_STRING;
	if (strstr(up, "TEXT") || strstr(up, "MEMO") || strstr(up, "CLOB")) return FT_MEMO;
	if (strstr(up, "DATETIME") || strstr(up, "TIMESTAMP")) return FT_TIMESTAMP;
	if (strstr(up, "DATE")) return FT_DATE;
	if (strstr(up, "TIME")) return FT_TIME;
	if (strstr(up, "BLOB")) return FT_BLOB;
	return FT_STRING;
}

static int is_date_type(int t)
{
	return t == FT_TIMESTAMP || t == FT_DATE || t == FT_TIME;
}

/* ------------------------------------------------------------------ start, connections, errors */

EXPORT void AmStartup(void) {}

EXPORT void AmCleanup(void)
{
	int h;
	for (h = 1; h < nobjs; h++)
		if (objs[h].kind == H_CNX)
			obj_free(h);
}

EXPORT int AmGetConnection(const char *source, const char *sudoer, const char *pwd, const char *user)
{
	sqlite3 *db = NULL;
	int h;
	(void)sudoer; (void)pwd;
	/* A file that can't be opened gives 0, which the callers turn into their own message. */
	if (!source || sqlite3_open_v2(source, &db, SQLITE_OPEN_READWRITE, NULL) != SQLITE_OK) {
		sqlite3_close_v2(db);
		return 0;
	}
	h = obj_new(H_CNX, 0);
	objs[h].db = db;
	objs[h].source = dup(source);
	objs[h].user = dup(user);
	return h;
}

EXPORT int AmOpenConnection(const char *source, const char *user, const char *pwd)
{
	return AmGetConnection(source, "", pwd, user);
}

EXPORT int AmCloseConnection(int h)
{
	if (!need(h, H_CNX))
		return AME_INVALID_HANDLE;
	obj_free(h);
	return 0;
}

EXPORT int AmReleaseConnection(int h) { return AmCloseConnection(h); }
EXPORT int AmIsConnected(int h) { return get(h, H_CNX) ? 1 : 0; }
EXPORT int AmLoginId(int h) { cnx_db(h); return 0; }

EXPORT int AmLoginName(int h, char *buf, int len)
{
	Obj *c = need(h, H_CNX);
	return put(buf, len, c ? c->user : "");
}

EXPORT int AmConnectionName(int h, char *buf, int len)
{
	Obj *c = need(h, H_CNX);
	return put(buf, len, c ? c->source : "");
}

EXPORT int AmGetVersion(char *buf, int len) { return put(buf, len, AM_VERSION); }
EXPORT int AmBuildNumber(void) { return AM_BUILD; }

EXPORT int AmLastError(int h) { (void)h; return g_err; }
EXPORT int AmLastErrorMsg(int h, char *buf, int len) { (void)h; return put(buf, len, g_err ? g_msg : ""); }
EXPORT int AmClearLastError(int h) { (void)h; g_err = 0; g_msg[0] = 0; return 0; }

EXPORT int AmReleaseHandle(int h)
{
	if (h == 0)
		return 0;
	if (!need(h, 0))
		return AME_INVALID_HANDLE;
	if (objs[h].kind == H_CNX)
		return 0;
	obj_free(h);
	return 0;
}

EXPORT int AmCloseAllChildren(int h)
{
	int i;
	if (!need(h, H_CNX))
		return AME_INVALID_HANDLE;
	for (i = 1; i < nobjs; i++)
		if (i != h && objs[i].kind != H_FREE && objs[i].cnx == h)
			obj_free(i);
	return 0;
}

EXPORT int AmCloseAllChilds(int h) { return AmCloseAllChildren(h); }

/* ------------------------------------------------------------------ transactions and statements */

static int exec_sql(int h, const char *sql)
{
	sqlite3 *db = cnx_db(h);
	if (!db)
		return AME_INVALID_HANDLE;
	if (sqlite3_exec(db, sql, NULL, NULL, NULL) != SQLITE_OK)
		return fail(AME_ERROR, "%s", sqlite3_errmsg(db));
	return 0;
}

EXPORT int AmStartTransaction(int h) { return exec_sql(h, "BEGIN"); }
EXPORT int AmCommit(int h) { return exec_sql(h, "COMMIT"); }
EXPORT int AmRollback(int h) { return exec_sql(h, "ROLLBACK"); }
EXPORT int AmFlushTransaction(int h) { return cnx_db(h) ? 0 : AME_INVALID_HANDLE; }

EXPORT int AmDbExecAql(int h, const char *aql)
{
	char *sql = translate_aql(aql ? aql : "");
	int rc = exec_sql(h, sql);
	free(sql);
	return rc;
}

/* Runs a query on a connection; NULL (with the error recorded) when it can't be prepared. */
static sqlite3_stmt *run(int h, const char *aql, sqlite3 **pdb)
{
	sqlite3 *db = cnx_db(h);
	sqlite3_stmt *st;
	char *sql;
	if (!db)
		return NULL;
	sql = translate_aql(aql ? aql : "");
	st = prepare(db, sql, 0);
	free(sql);
	*pdb = db;
	return st;
}

/* First column of the first row, or NULL when there is none. */
static sqlite3_stmt *first_row(int h, const char *aql)
{
	sqlite3 *db;
	sqlite3_stmt *st = run(h, aql, &db);
	if (st && step(db, st) != SQLITE_ROW) {
		sqlite3_finalize(st);
		return NULL;
	}
	return st;
}

EXPORT int AmDbGetLong(int h, const char *aql)
{
	sqlite3_stmt *st = first_row(h, aql);
	int v = st ? sqlite3_column_int(st, 0) : 0;
	sqlite3_finalize(st);
	return v;
}

EXPORT double AmDbGetDouble(int h, const char *aql)
{
	sqlite3_stmt *st = first_row(h, aql);
	double v = st ? sqlite3_column_double(st, 0) : 0;
	sqlite3_finalize(st);
	return v;
}

EXPORT int AmDbGetDate(int h, const char *aql)
{
	sqlite3_stmt *st = first_row(h, aql);
	int v = 0;
	if (st && sqlite3_column_type(st, 0) == SQLITE_TEXT)
		v = date_to_unix((const char *)sqlite3_column_text(st, 0));
	else if (st)
		v = sqlite3_column_int(st, 0);
	sqlite3_finalize(st);
	return v;
}

EXPORT int AmDbGetPk(int h, const char *table, const char *where)
{
	sqlite3 *db = cnx_db(h);
	char *name, *pk = NULL, **names, **decls, *sql, *t, *k;
	int n, v;
	if (!db)
		return 0;
	if (!(name = table_name(db, table ? table : ""))) {
		fail(AME_INVALID_PARAM, "Unknown table '%s'", table ? table : "");
		return 0;
	}
	n = table_columns(db, name, &names, &decls, &pk);
	t = quoted(name);
	k = quoted(pk ? pk : "rowid");
	sql = sqlite3_mprintf("SELECT %s FROM %s WHERE %s", k, t, where && *where ? where : "1");
	v = AmDbGetLong(h, sql);
	sqlite3_free(sql);
	strs_free(names, n); strs_free(decls, n);
	free(name); free(pk); free(t); free(k);
	return v;
}

/* Every row: columns joined by colSep, rows by lineSep; with idSep, the first column set off by it. */
static int db_get_rows(int h, const char *aql, char *buf, int len, const char *colSep, const char *lineSep, const char *idSep)
{
	sqlite3 *db;
	sqlite3_stmt *st = run(h, aql, &db);
	char *out = sqlite3_mprintf("");
	int rows = 0, i;
	while (st && step(db, st) == SQLITE_ROW) {
		char *next = sqlite3_mprintf("%s%s", out, rows++ ? lineSep : "");
		sqlite3_free(out);
		out = next;
		for (i = 0; i < sqlite3_column_count(st); i++) {
			const char *sep = i == 0 ? "" : (i == 1 && idSep ? idSep : colSep);
			const char *text = (const char *)sqlite3_column_text(st, i);
			next = sqlite3_mprintf("%s%s%s", out, sep, text ? text : "");
			sqlite3_free(out);
			out = next;
		}
	}
	sqlite3_finalize(st);
	put(buf, len, out);
	sqlite3_free(out);
	return 0;
}

EXPORT int AmDbGetString(int h, const char *q, char *buf, int len, const char *cs, const char *ls) { return db_get_rows(h, q, buf, len, cs, ls, NULL); }
EXPORT int AmDbGetStringEx(int h, const char *q, char *buf, int len, const char *cs, const char *ls) { return db_get_rows(h, q, buf, len, cs, ls, NULL); }
EXPORT int AmDbGetList(int h, const char *q, char *buf, int len, const char *cs, const char *ls, const char *is) { return db_get_rows(h, q, buf, len, cs, ls, is ? is : ""); }
EXPORT int AmDbGetListEx(int h, const char *q, char *buf, int len, const char *cs, const char *ls, const char *is) { return db_get_rows(h, q, buf, len, cs, ls, is ? is : ""); }

/* ------------------------------------------------------------------ queries */

EXPORT int AmQueryCreate(int h)
{
	if (!cnx_db(h))
		return 0;
	return obj_new(H_QUERY, h);
}

/* The first name after FROM. */
static char *from_table(const char *sql)
{
	const char *s = sql;
	char name[256];
	for (; *s; s++)
		if ((s == sql || !isalnum((unsigned char)s[-1])) && strncasecmp(s, "from", 4) == 0 && isspace((unsigned char)s[4]))
			break;
	if (!*s || sscanf(s + 4, " %255[A-Za-z0-9_]", name) != 1)
		return NULL;
	return dup(name);
}

/* Moves the query to its next row: 0 when a row is current, AME_NODATA (not an error) at the end. */
static int advance(Obj *q)
{
	q->row = 0;
	switch (step(objs[q->cnx].db, q->st)) {
	case SQLITE_ROW: q->row = 1; return 0;
	case SQLITE_DONE: return AME_NODATA;
	default: return AME_ERROR;
	}
}

EXPORT int AmQueryExec(int hq, const char *aql)
{
	Obj *q = need(hq, H_QUERY);
	char *sql;
	if (!q)
		return AME_INVALID_HANDLE;
	if (q->st)
		sqlite3_finalize(q->st);
	q->st = NULL;
	q->row = 0;
	free(q->from);
	sql = translate_aql(aql ? aql : "");
	q->from = from_table(sql);
	q->st = prepare(objs[q->cnx].db, sql, 0);
	free(sql);
	return q->st ? advance(q) : AME_ERROR;
}

EXPORT int AmQueryGet(int hq, const char *aql) { return AmQueryExec(hq, aql); }

EXPORT int AmQueryNext(int hq)
{
	Obj *q = need(hq, H_QUERY);
	if (!q)
		return AME_INVALID_HANDLE;
	if (!q->st || !q->row)
		return AME_NODATA;
	return advance(q);
}

EXPORT int AmQueryStop(int hq)
{
	Obj *q = need(hq, H_QUERY);
	if (!q)
		return AME_INVALID_HANDLE;
	if (q->st)
		sqlite3_finalize(q->st);
	q->st = NULL;
	q->row = 0;
	return 0;
}

EXPORT int AmQuerySetAddMainField(int hq, int flag)
{
	Obj *q = need(hq, H_QUERY);
	if (q) q->addMainField = flag;
	return q ? 0 : AME_INVALID_HANDLE;
}

EXPORT int AmQuerySetFullMemo(int hq, int flag)
{
	Obj *q = need(hq, H_QUERY);
	if (q) q->fullMemo = flag;
	return q ? 0 : AME_INVALID_HANDLE;
}

static int table_handle(int cnx, const char *name);

EXPORT int AmQueryStartTable(int hq)
{
	Obj *q = need(hq, H_QUERY);
	if (!q)
		return 0;
	return q->from ? table_handle(q->cnx, q->from) : 0;
}

/* ------------------------------------------------------------------ fields of queries, records, tables */

static int field_count(Obj *o)
{
	switch (o->kind) {
	case H_QUERY: return o->st ? sqlite3_column_count(o->st) : 0;
	case H_RECORD: return o->nf;
	case H_TABLE: return o->nt;
	default: return 0;
	}
}

/* The value at a position of a query's current row or of a record; NULL when there is none. */
static int field_value(int h, int pos, Val *v)
{
	Obj *o = need(h, 0);
	memset(v, 0, sizeof *v);
	if (!o)
		return 0;
	if (pos < 0 || pos >= field_count(o) || o->kind == H_TABLE) {
		fail(AME_INVALID_PARAM, "Invalid field position %d", pos);
		return 0;
	}
	if (o->kind == H_QUERY) {
		if (!o->row)
			return 0;
		val_from_column(v, o->st, pos);
	} else {
		val_copy(v, &o->fval[pos]);
	}
	return 1;
}

static const char *field_name(Obj *o, int pos)
{
	if (o->kind == H_QUERY)
		return sqlite3_column_name(o->st, pos);
	return o->kind == H_RECORD ? o->fname[pos] : o->tname[pos];
}

EXPORT int AmGetFieldCount(int h)
{
	Obj *o = need(h, 0);
	return o ? field_count(o) : 0;
}

static int field_handle(int cnx, const char *table, const char *col, const char *decl, int owner, int pos);

EXPORT int AmGetField(int h, int pos)
{
	Obj *o = need(h, 0);
	const char *table, *col, *decl;
	if (!o)
		return 0;
	if (pos < 0 || pos >= field_count(o)) {
		fail(AME_INVALID_PARAM, "Invalid field position %d", pos);
		return 0;
	}
	if (o->kind == H_QUERY) {
		table = sqlite3_column_table_name(o->st, pos);
		col = sqlite3_column_origin_name(o->st, pos);
		decl = sqlite3_column_decltype(o->st, pos);
		return field_handle(o->cnx, table ? table : o->from, col ? col : sqlite3_column_name(o->st, pos), decl, h, pos);
	}
	if (o->kind == H_RECORD)
		return field_handle(o->cnx, o->table, o->fname[pos], o->fdecl[pos], h, pos);
	return field_handle(o->cnx, o->table, o->tname[pos], o->tdecl[pos], 0, pos);
}

EXPORT int AmGetFieldFromName(int h, const char *name)
{
	Obj *o = need(h, 0);
	int i, n;
	if (!o)
		return 0;
	for (i = 0, n = field_count(o); i < n; i++)
		if (strcasecmp(field_name(o, i), name ? name : "") == 0)
			return AmGetField(h, i);
	fail(AME_INVALID_PARAM, "Unknown field '%s'", name ? name : "");
	return 0;
}

EXPORT int AmGetFieldName(int h, int pos, char *buf, int len)
{
	Obj *o = need(h, 0);
	if (!o || pos < 0 || pos >= field_count(o))
		return put(buf, len, "");
	return put(buf, len, field_name(o, pos));
}

EXPORT int AmGetFieldRights(int h, int pos, char *buf, int len) { (void)h; (void)pos; return put(buf, len, ""); }

EXPORT int AmGetFieldStrValue(int h, int pos, char *buf, int len)
{
	Val v;
	char tmp[64];
	field_value(h, pos, &v);
	put(buf, len, val_str(&v, tmp, sizeof tmp));
	val_free(&v);
	return 0;
}

EXPORT int AmGetFieldLongValue(int h, int pos)
{
	Val v;
	int r;
	field_value(h, pos, &v);
	r = (int)val_long(&v);
	val_free(&v);
	return r;
}

EXPORT double AmGetFieldDoubleValue(int h, int pos)
{
	Val v;
	double r;
	field_value(h, pos, &v);
	r = val_double(&v);
	val_free(&v);
	return r;
}

EXPORT int AmGetFieldBlobLengthEx(int h, int pos)
{
	Val v;
	int n;
	field_value(h, pos, &v);
	n = v.type == SQLITE_BLOB || v.type == SQLITE_TEXT ? v.n : 0;
	val_free(&v);
	return n;
}

EXPORT int AmGetFieldBlobValueEx(int h, int pos, unsigned char *buf, int len)
{
	Val v;
	int n = 0;
	field_value(h, pos, &v);
	if ((v.type == SQLITE_BLOB || v.type == SQLITE_TEXT) && buf && len > 0) {
		n = v.n < len ? v.n : len;
		memcpy(buf, v.p, n);
	}
	val_free(&v);
	return 0;
}

EXPORT int AmGetFieldBlobLength(int h, int pos) { return AmGetFieldBlobLengthEx(h, pos); }

/* This legacy call names no field: it reads the record's first blob field. */
EXPORT int AmGetFieldBlobValue(int h, unsigned char *buf, int len)
{
	Obj *r = need(h, H_RECORD);
	int i;
	if (!r)
		return AME_INVALID_HANDLE;
	for (i = 0; i < r->nf; i++)
		if (field_type(r->fdecl[i], &r->fval[i]) == FT_BLOB)
			return AmGetFieldBlobValueEx(h, i, buf, len);
	return fail(AME_INVALID_PARAM, "The record has no blob field");
}

/* ------------------------------------------------------------------ records */

static int record_new(int cnx, const char *table)
{
	sqlite3 *db = cnx_db(cnx);
	char *name;
	Obj *r;
	int h, i;
	if (!db)
		return 0;
	if (!(name = table_name(db, table ? table : ""))) {
		fail(AME_INVALID_PARAM, "Unknown table '%s'", table ? table : "");
		return 0;
	}
	h = obj_new(H_RECORD, cnx);
	r = &objs[h];
	r->table = name;
	r->nt = table_columns(db, name, &r->tname, &r->tdecl, &r->pk);
	r->nf = r->nt;
	r->fname = calloc(r->nt + 1, sizeof(char *));
	r->fdecl = calloc(r->nt + 1, sizeof(char *));
	r->fval = calloc(r->nt + 1, sizeof(Val));
	for (i = 0; i < r->nt; i++) {
		r->fname[i] = dup(r->tname[i]);
		r->fdecl[i] = dup(r->tdecl[i]);
	}
	return h;
}

EXPORT int AmCreateRecord(int cnx, const char *table)
{
	int h = record_new(cnx, table), k;
	Obj *r;
	if (!h)
		return 0;
	r = &objs[h];
	r->id = new_id(objs[cnx].db, r->table, r->pk);
	k = find_name(r->fname, r->nf, r->pk);
	r->fval[k].type = SQLITE_INTEGER;
	r->fval[k].i = r->id;
	return h;
}

/* Loads the record's row from its table by id into its fields; 0 when there is none. */
static int record_load(Obj *r)
{
	sqlite3 *db = objs[r->cnx].db;
	char *t = quoted(r->table), *k = quoted(r->pk), *sql = sqlite3_mprintf("SELECT * FROM %s WHERE %s = ?", t, k);
	sqlite3_stmt *st = prepare(db, sql, 0);
	int i, found = 0;
	if (st) {
		sqlite3_bind_int(st, 1, r->id);
		if (step(db, st) == SQLITE_ROW) {
			found = 1;
			for (i = 0; i < r->nf && i < sqlite3_column_count(st); i++)
				val_from_column(&r->fval[i], st, i);
		}
	}
	sqlite3_finalize(st);
	sqlite3_free(sql);
	free(t);
	free(k);
	return found;
}

EXPORT int AmGetRecordFromMainId(int cnx, const char *table, int id)
{
	int h = record_new(cnx, table);
	if (!h)
		return 0;
	objs[h].id = id;
	if (!record_load(&objs[h])) {
		obj_free(h);
		return 0;
	}
	objs[h].inserted = 1;
	return h;
}

/* The query's current row as a record: its fields are the query's columns by position. */
EXPORT int AmGetRecordHandle(int hq)
{
	Obj *q = need(hq, H_QUERY), *r;
	int h, i, k;
	if (!q)
		return 0;
	if (!q->row) {
		fail(AME_NODATA, "The query has no current row");
		return 0;
	}
	if (!(h = record_new(q->cnx, q->from ? q->from : "")))
		return 0;
	q = &objs[hq];
	r = &objs[h];
	strs_free(r->fname, r->nf); strs_free(r->fdecl, r->nf); vals_free(r->fval, r->nf);
	r->nf = sqlite3_column_count(q->st);
	r->fname = calloc(r->nf + 1, sizeof(char *));
	r->fdecl = calloc(r->nf + 1, sizeof(char *));
	r->fval = calloc(r->nf + 1, sizeof(Val));
	for (i = 0; i < r->nf; i++) {
		r->fname[i] = dup(sqlite3_column_name(q->st, i));
		r->fdecl[i] = dup(sqlite3_column_decltype(q->st, i));
		val_from_column(&r->fval[i], q->st, i);
	}
	if ((k = find_name(r->fname, r->nf, r->pk)) < 0) {
		obj_free(h);
		fail(AME_INVALID_PARAM, "The query does not select the primary key %s", r->pk);
		return 0;
	}
	r->id = (int)val_long(&r->fval[k]);
	r->inserted = 1;
	return h;
}

EXPORT int AmGetRecordId(int h)
{
	Obj *r = need(h, H_RECORD);
	return r ? r->id : 0;
}

static void pending_set(Obj *r, const char *col, const Val *v)
{
	int i = find_name(r->pname, r->np, col);
	if (i < 0) {
		i = r->np++;
		r->pname = realloc(r->pname, r->np * sizeof(char *));
		r->pval = realloc(r->pval, r->np * sizeof(Val));
		r->pname[i] = dup(col);
		memset(&r->pval[i], 0, sizeof(Val));
	}
	val_copy(&r->pval[i], v);
	if ((i = find_name(r->fname, r->nf, col)) >= 0)
		val_copy(&r->fval[i], v);
}

/* Sets a column by name; a name Link.Field writes Field of the row that l<Link>Id points to. */
static int set_field(int h, const char *name, Val *v)
{
	Obj *r = need(h, H_RECORD);
	const char *dot;
	int i;
	if (!r) {
		val_free(v);
		return AME_INVALID_HANDLE;
	}
	name = name ? name : "";
	if ((dot = strchr(name, '.'))) {
		char col[256], target[256], **names, **decls;
		int n, ok;
		snprintf(col, sizeof col, "l%.*sId", (int)(dot - name), name);
		snprintf(target, sizeof target, "am%.*s", (int)(dot - name), name);
		n = table_columns(objs[r->cnx].db, target, &names, &decls, NULL);
		ok = find_name(r->tname, r->nt, col) >= 0 && find_name(names, n, dot + 1) >= 0;
		strs_free(names, n); strs_free(decls, n);
		if (!ok) {
			val_free(v);
			return fail(AME_INVALID_PARAM, "Unknown field '%s' in table %s", name, r->table);
		}
		for (i = 0; i < r->nl && strcasecmp(r->lname[i], name) != 0; i++)
			;
		if (i == r->nl) {
			r->nl++;
			r->lname = realloc(r->lname, r->nl * sizeof(char *));
			r->lfield = realloc(r->lfield, r->nl * sizeof(char *));
			r->lval = realloc(r->lval, r->nl * sizeof(Val));
			r->lname[i] = dup(name);
			r->lfield[i] = dup(dot + 1);
			memset(&r->lval[i], 0, sizeof(Val));
		}
		val_copy(&r->lval[i], v);
		val_free(v);
		return 0;
	}
	if ((i = find_name(r->tname, r->nt, name)) < 0) {
		val_free(v);
		return fail(AME_INVALID_PARAM, "Unknown field '%s' in table %s", name, r->table);
	}
	if (v->type == SQLITE_TEXT && is_date_type(field_type(r->tdecl[i], NULL))) {
		struct tm tm;
		char iso[80];
		if (!*v->p) {
			val_free(v);
		} else if (parse_date(v->p, &tm)) {
			format_date(&tm, iso, sizeof iso);
			val_text(v, iso);
		} else {
			int rc = fail(AME_INVALID_VALUE, "Invalid date '%s' for field '%s'", v->p, name);
			val_free(v);
			return rc;
		}
	}
	pending_set(r, r->tname[i], v);
	val_free(v);
	return 0;
}

EXPORT int AmSetFieldStrValue(int h, const char *name, const char *value)
{
	Val v = {0};
	val_text(&v, value ? value : "");
	return set_field(h, name, &v);
}

EXPORT int AmSetFieldLongValue(int h, const char *name, int value)
{
	Val v = {0};
	v.type = SQLITE_INTEGER;
	v.i = value;
	return set_field(h, name, &v);
}

EXPORT int AmSetFieldDoubleValue(int h, const char *name, double value)
{
	Val v = {0};
	v.type = SQLITE_FLOAT;
	v.d = value;
	return set_field(h, name, &v);
}

EXPORT int AmSetFieldBlobValue(int h, const char *name, const unsigned char *buf, int len)
{
	Val v = {0};
	val_bytes(&v, SQLITE_BLOB, buf, len > 0 ? len : 0);
	return set_field(h, name, &v);
}

/* Writes the linked rows of Link.Field names: updates the row l<Link>Id points to, or makes one. */
static int write_links(Obj *r)
{
	sqlite3 *db = objs[r->cnx].db;
	int i;
	for (i = 0; i < r->nl; i++) {
		const char *dot = strchr(r->lname[i], '.');
		char col[256], target[256], *pk = NULL, **names, **decls, *t, *k, *f, *sql;
		sqlite3_int64 id = 0;
		sqlite3_stmt *st;
		int j, n, rc;
		snprintf(col, sizeof col, "l%.*sId", (int)(dot - r->lname[i]), r->lname[i]);
		snprintf(target, sizeof target, "am%.*s", (int)(dot - r->lname[i]), r->lname[i]);
		if ((j = find_name(r->pname, r->np, col)) >= 0)
			id = val_long(&r->pval[j]);
		else if ((j = find_name(r->fname, r->nf, col)) >= 0)
			id = val_long(&r->fval[j]);
		else if (r->inserted) {
			char *tt = quoted(r->table), *kk = quoted(r->pk), *cc = quoted(col);
			char *q = sqlite3_mprintf("SELECT %s FROM %s WHERE %s = %d", cc, tt, kk, r->id);
			id = scalar(db, q);
			sqlite3_free(q); free(tt); free(kk); free(cc);
		}
		n = table_columns(db, target, &names, &decls, &pk);
		t = quoted(target); k = quoted(pk); f = quoted(names[find_name(names, n, r->lfield[i])]);
		if (id == 0) {
			id = new_id(db, target, pk);
			sql = sqlite3_mprintf("INSERT INTO %s (%s, %s) VALUES (?, ?)", t, k, f);
		} else {
			sql = sqlite3_mprintf("UPDATE %s SET %s = ?2 WHERE %s = ?1", t, f, k);
		}
		st = prepare(db, sql, 0);
		rc = st ? 0 : AME_ERROR;
		if (st) {
			sqlite3_bind_int64(st, 1, id);
			val_bind(st, 2, &r->lval[i]);
			if (step(db, st) != SQLITE_DONE)
				rc = AME_ERROR;
		}
		sqlite3_finalize(st);
		sqlite3_free(sql);
		strs_free(names, n); strs_free(decls, n);
		free(pk); free(t); free(k); free(f);
		if (rc)
			return rc;
		{
			Val v = {0};
			v.type = SQLITE_INTEGER;
			v.i = id;
			pending_set(r, r->tname[find_name(r->tname, r->nt, col)], &v);
		}
	}
	strs_free(r->lname, r->nl); strs_free(r->lfield, r->nl); vals_free(r->lval, r->nl);
	r->lname = r->lfield = NULL;
	r->lval = NULL;
	r->nl = 0;
	return 0;
}

/* Inserts the record's row, or updates its columns that were set. */
static int write_record(int h, int insert)
{
	Obj *r = need(h, H_RECORD);
	sqlite3 *db;
	sqlite3_stmt *st;
	char *sql, *t, *k;
	int i, rc;
	if (!r)
		return AME_INVALID_HANDLE;
	if (insert == r->inserted)
		return fail(AME_INVALID_RECORD, insert ? "The record is already in table %s" : "The record is not in table %s yet", r->table);
	db = objs[r->cnx].db;
	if ((rc = write_links(r)))
		return rc;
	t = quoted(r->table);
	k = quoted(r->pk);
	if (insert) {
		char *cols = sqlite3_mprintf("%s", k), *vals = sqlite3_mprintf("?"), *next;
		for (i = 0; i < r->np; i++) {
			char *c = quoted(r->pname[i]);
			if (strcasecmp(r->pname[i], r->pk) != 0) {
				next = sqlite3_mprintf("%s, %s", cols, c); sqlite3_free(cols); cols = next;
				next = sqlite3_mprintf("%s, ?", vals); sqlite3_free(vals); vals = next;
			}
			free(c);
		}
		sql = sqlite3_mprintf("INSERT INTO %s (%s) VALUES (%s)", t, cols, vals);
		sqlite3_free(cols);
		sqlite3_free(vals);
	} else {
		char *sets = sqlite3_mprintf(""), *next;
		if (r->np == 0) {
			free(t); free(k); sqlite3_free(sets);
			return 0;
		}
		for (i = 0; i < r->np; i++) {
			char *c = quoted(r->pname[i]);
			next = sqlite3_mprintf("%s%s%s = ?", sets, i ? ", " : "", c);
			sqlite3_free(sets);
			sets = next;
			free(c);
		}
		sql = sqlite3_mprintf("UPDATE %s SET %s WHERE %s = ?", t, sets, k);
		sqlite3_free(sets);
	}
	free(t);
	free(k);
	st = prepare(db, sql, 0);
	sqlite3_free(sql);
	if (!st)
		return AME_ERROR;
	{
		int n = 1;
		if (insert)
			sqlite3_bind_int(st, n++, r->id);
		for (i = 0; i < r->np; i++)
			if (!insert || strcasecmp(r->pname[i], r->pk) != 0)
				val_bind(st, n++, &r->pval[i]);
		if (!insert)
			sqlite3_bind_int(st, n, r->id);
	}
	rc = step(db, st) == SQLITE_DONE ? 0 : AME_ERROR;
	sqlite3_finalize(st);
	if (rc)
		return rc;
	strs_free(r->pname, r->np);
	vals_free(r->pval, r->np);
	r->pname = NULL;
	r->pval = NULL;
	r->np = 0;
	r->inserted = 1;
	return 0;
}

EXPORT int AmInsertRecord(int h) { return write_record(h, 1); }
EXPORT int AmUpdateRecord(int h) { return write_record(h, 0); }

EXPORT int AmDeleteRecord(int h)
{
	Obj *r = need(h, H_RECORD);
	sqlite3_stmt *st;
	char *t, *k, *sql;
	int rc;
	if (!r)
		return AME_INVALID_HANDLE;
	t = quoted(r->table);
	k = quoted(r->pk);
	sql = sqlite3_mprintf("DELETE FROM %s WHERE %s = ?", t, k);
	st = prepare(objs[r->cnx].db, sql, 0);
	sqlite3_free(sql);
	free(t);
	free(k);
	if (!st)
		return AME_ERROR;
	sqlite3_bind_int(st, 1, r->id);
	rc = step(objs[r->cnx].db, st) == SQLITE_DONE ? 0 : AME_ERROR;
	sqlite3_finalize(st);
	if (!rc)
		r->inserted = 0;
	return rc;
}

EXPORT int AmPurgeRecord(int h) { return AmDeleteRecord(h); }

/* A copy of the record's row under a new id, inserted when asked. */
EXPORT int AmDuplicateRecord(int h, int insert)
{
	Obj *r = need(h, H_RECORD), *c;
	int hc, i;
	if (!r)
		return 0;
	if (!(hc = record_new(r->cnx, r->table)))
		return 0;
	r = &objs[h];
	c = &objs[hc];
	c->id = r->id;
	if (r->inserted)
		record_load(c);
	for (i = 0; i < r->nf; i++)
		if (find_name(c->fname, c->nf, r->fname[i]) >= 0)
			val_copy(&c->fval[find_name(c->fname, c->nf, r->fname[i])], &r->fval[i]);
	c->id = new_id(objs[c->cnx].db, c->table, c->pk);
	for (i = 0; i < c->nf; i++) {
		if (strcasecmp(c->fname[i], c->pk) == 0) {
			val_free(&c->fval[i]);
			c->fval[i].type = SQLITE_INTEGER;
			c->fval[i].i = c->id;
		} else if (c->fval[i].type != SQLITE_NULL) {
			Val v = {0};
			val_copy(&v, &c->fval[i]);
			pending_set(c, c->fname[i], &v);
			val_free(&v);
		}
	}
	if (insert && write_record(hc, 1)) {
		obj_free(hc);
		return 0;
	}
	return hc;
}

/* Sets or clears column l<Link>Id of the record. */
static int set_link(int h, const char *link, int id)
{
	char col[256];
	snprintf(col, sizeof col, "l%sId", link ? link : "");
	return AmSetFieldLongValue(h, col, id);
}

EXPORT int AmSetLink(int h, const char *link, int hdest)
{
	Obj *d = need(hdest, H_RECORD);
	return d ? set_link(h, link, d->id) : AME_INVALID_HANDLE;
}

EXPORT int AmClearLink(int h, const char *link) { return set_link(h, link, 0); }

/* ------------------------------------------------------------------ field and table handles */

static int field_handle(int cnx, const char *table, const char *col, const char *decl, int owner, int pos)
{
	int h = obj_new(H_FIELD, cnx);
	Obj *f = &objs[h];
	f->table = dup(table);
	f->col = dup(col);
	f->decl = dup(decl);
	f->owner = owner;
	f->pos = pos;
	if (table && col) {
		char **names, **decls, *pk = NULL;
		int n = table_columns(objs[cnx].db, table, &names, &decls, &pk);
		f->primary = pk && strcasecmp(pk, col) == 0;
		strs_free(names, n); strs_free(decls, n);
		free(pk);
	}
	return h;
}

static int table_handle(int cnx, const char *name)
{
	sqlite3 *db = cnx_db(cnx);
	char *canonical;
	int h;
	Obj *t;
	if (!db || !(canonical = table_name(db, name ? name : "")))
		return 0;
	h = obj_new(H_TABLE, cnx);
	t = &objs[h];
	t->table = canonical;
	t->nt = table_columns(db, canonical, &t->tname, &t->tdecl, &t->pk);
	return h;
}

/* The current value behind a field handle of a query or a record, if any. */
static int owner_value(Obj *f, Val *v)
{
	memset(v, 0, sizeof *v);
	if (!f->owner || !get(f->owner, 0) || objs[f->owner].kind == H_TABLE)
		return 0;
	return field_value(f->owner, f->pos, v);
}

EXPORT int AmGetFieldType(int h)
{
	Obj *f = need(h, H_FIELD);
	Val v;
	int t;
	if (!f)
		return 0;
	owner_value(f, &v);
	t = field_type(f->decl, v.type ? &v : NULL);
	val_free(&v);
	return t;
}

/* n for VARCHAR(n); the current value's length for a blob or a text with no size. */
EXPORT int AmGetFieldSize(int h)
{
	Obj *f = need(h, H_FIELD);
	const char *paren;
	Val v;
	int t, n;
	if (!f)
		return 0;
	if (f->link)
		return 4;
	paren = f->decl ? strchr(f->decl, '(') : NULL;
	if (paren && atoi(paren + 1) > 0)
		return atoi(paren + 1);
	owner_value(f, &v);
	t = field_type(f->decl, v.type ? &v : NULL);
	switch (t) {
	case FT_BYTE: n = 1; break;
	case FT_SHORT: n = 2; break;
	case FT_LONG: n = 4; break;
	case FT_DOUBLE: case FT_TIMESTAMP: case FT_DATE: case FT_TIME: n = 8; break;
	default: n = v.type == SQLITE_TEXT || v.type == SQLITE_BLOB ? v.n : 0;
	}
	val_free(&v);
	return n;
}

/* A table column's field handle, or 0. */
static int column_field(int cnx, const char *table, const char *col)
{
	char **names, **decls;
	int n = table_columns(objs[cnx].db, table, &names, &decls, NULL), i = find_name(names, n, col ? col : "");
	int h = i >= 0 ? field_handle(cnx, table, names[i], decls[i], 0, i) : 0;
	strs_free(names, n); strs_free(decls, n);
	return h;
}

/* The count that sql answers with its one or two text parameters (an unused b binds nothing). */
static int count_rows(sqlite3 *db, const char *sql, const char *a, const char *b)
{
	sqlite3_stmt *st = prepare(db, sql, 2, a, b);
	int n = st && sqlite3_step(st) == SQLITE_ROW ? sqlite3_column_int(st, 0) : 0;
	sqlite3_finalize(st);
	return n;
}

/* The first column of the row at offset ?2 that sql answers, with text ?1 where it has one; NULL when none. */
static char *nth_text(sqlite3 *db, const char *sql, const char *arg, int pos)
{
	sqlite3_stmt *st = prepare(db, sql, 1, arg);
	char *text = NULL;
	sqlite3_bind_int(st, 2, pos);
	if (st && sqlite3_step(st) == SQLITE_ROW)
		text = dup((const char *)sqlite3_column_text(st, 0));
	sqlite3_finalize(st);
	return text;
}

/* ------------------------------------------------------------------ database description */

EXPORT int AmGetTableCount(int h)
{
	sqlite3 *db = cnx_db(h);
	return db ? (int)scalar(db, "SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite!_%' ESCAPE '!'") : 0;
}

EXPORT int AmGetTable(int h, int pos)
{
	sqlite3 *db = cnx_db(h);
	char *name;
	int t;
	if (!db)
		return 0;
	if (!(name = nth_text(db, "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite!_%' ESCAPE '!' ORDER BY name LIMIT 1 OFFSET ?2", NULL, pos))) {
		fail(AME_INVALID_PARAM, "Invalid table position %d", pos);
		return 0;
	}
	t = table_handle(h, name);
	free(name);
	return t;
}

EXPORT int AmGetTableFromName(int h, const char *name) { return table_handle(h, name); }

static int table_text(int h, char *buf, int len)
{
	Obj *t = need(h, H_TABLE);
	return put(buf, len, t ? t->table : "");
}

EXPORT int AmGetTableName(int h, char *buf, int len) { return table_text(h, buf, len); }
EXPORT int AmGetTableSqlName(int h, char *buf, int len) { return table_text(h, buf, len); }
EXPORT int AmGetTableLabel(int h, char *buf, int len) { return table_text(h, buf, len); }
EXPORT int AmGetTableDescription(int h, char *buf, int len) { return table_text(h, buf, len); }
EXPORT int AmGetTableRights(int h, char *buf, int len) { need(h, H_TABLE); return put(buf, len, ""); }

EXPORT int AmGetMainField(int h)
{
	Obj *t = need(h, H_TABLE);
	return t ? column_field(t->cnx, t->table, t->pk) : 0;
}

EXPORT int AmGetMemoField(int h)
{
	Obj *t = need(h, H_TABLE);
	int i;
	for (i = 0; t && i < t->nt; i++)
		if (field_type(t->tdecl[i], NULL) == FT_MEMO)
			return field_handle(t->cnx, t->table, t->tname[i], t->tdecl[i], 0, i);
	return 0;
}

/* A declared foreign key l<Link>Id is link <Link>; by position, or by name when name is given. */
static int link_handle(int h, int pos, const char *name)
{
	Obj *t = need(h, H_TABLE);
	sqlite3_stmt *st;
	int i = 0, l = 0;
	if (!t)
		return 0;
	st = prepare(objs[t->cnx].db, "SELECT \"from\", \"table\", \"to\" FROM pragma_foreign_key_list(?) ORDER BY id, seq", 1, t->table);
	while (st && sqlite3_step(st) == SQLITE_ROW) {
		const char *from = (const char *)sqlite3_column_text(st, 0);
		char link[256];
		size_t n = strlen(from);
		if (n > 3 && from[0] == 'l' && strcmp(from + n - 2, "Id") == 0)
			snprintf(link, sizeof link, "%.*s", (int)n - 3, from + 1);
		else
			snprintf(link, sizeof link, "%s", from);
		if (name ? strcasecmp(link, name) == 0 : i == pos) {
			char **names, **decls, *pk = NULL;
			const char *target = (const char *)sqlite3_column_text(st, 1), *to = (const char *)sqlite3_column_text(st, 2);
			int nt = table_columns(objs[t->cnx].db, target, &names, &decls, &pk);
			Obj *f;
			l = field_handle(t->cnx, objs[h].table, from, "INTEGER", 0, 0);
			f = &objs[l];
			f->link = 1;
			f->primary = 0;
			f->linkFrom = dup(link);
			f->linkTable = dup(target);
			f->linkTo = dup(to ? to : pk);
			strs_free(names, nt); strs_free(decls, nt);
			free(pk);
			break;
		}
		i++;
	}
	sqlite3_finalize(st);
	if (!l && name)
		fail(AME_INVALID_PARAM, "Unknown link '%s'", name);
	else if (!l)
		fail(AME_INVALID_PARAM, "Invalid link position %d", pos);
	return l;
}

EXPORT int AmGetLinkCount(int h)
{
	Obj *t = need(h, H_TABLE);
	return t ? count_rows(objs[t->cnx].db, "SELECT count(*) FROM pragma_foreign_key_list(?)", t->table, NULL) : 0;
}

EXPORT int AmGetLink(int h, int pos) { return link_handle(h, pos, NULL); }
EXPORT int AmGetLinkFromName(int h, const char *name) { return link_handle(h, 0, name ? name : ""); }

EXPORT int AmGetIndexCount(int h)
{
	Obj *t = need(h, H_TABLE);
	return t ? count_rows(objs[t->cnx].db, "SELECT count(*) FROM pragma_index_list(?)", t->table, NULL) : 0;
}

EXPORT int AmGetIndex(int h, int pos)
{
	Obj *t = need(h, H_TABLE);
	sqlite3_stmt *st;
	int i = 0;
	if (!t)
		return 0;
	st = prepare(objs[t->cnx].db, "SELECT name, \"unique\" FROM pragma_index_list(?) ORDER BY seq DESC", 1, t->table);
	while (st && sqlite3_step(st) == SQLITE_ROW) {
		if (i++ == pos) {
			int x = obj_new(H_INDEX, objs[h].cnx);
			objs[x].table = dup(objs[h].table);
			objs[x].col = dup((const char *)sqlite3_column_text(st, 0));
			objs[x].primary = sqlite3_column_int(st, 1);
			sqlite3_finalize(st);
			return x;
		}
	}
	sqlite3_finalize(st);
	fail(AME_INVALID_PARAM, "Invalid index position %d", pos);
	return 0;
}

EXPORT int AmGetIndexName(int h, char *buf, int len)
{
	Obj *x = need(h, H_INDEX);
	return put(buf, len, x ? x->col : "");
}

/* 1 for a unique index. */
EXPORT int AmGetIndexFlags(int h)
{
	Obj *x = need(h, H_INDEX);
	return x ? x->primary : 0;
}

EXPORT int AmGetIndexFieldCount(int h)
{
	Obj *x = need(h, H_INDEX);
	return x ? count_rows(objs[x->cnx].db, "SELECT count(*) FROM pragma_index_info(?)", x->col, NULL) : 0;
}

EXPORT int AmGetIndexField(int h, int pos)
{
	Obj *x = need(h, H_INDEX);
	char *col;
	int f;
	if (!x)
		return 0;
	col = nth_text(objs[x->cnx].db, "SELECT name FROM pragma_index_info(?1) ORDER BY seqno LIMIT 1 OFFSET ?2", x->col, pos);
	f = col ? column_field(objs[h].cnx, objs[h].table, col) : 0;
	if (!f)
		fail(AME_INVALID_PARAM, "Invalid index field position %d", pos);
	free(col);
	return f;
}

static Obj *field_of(int h)
{
	return need(h, H_FIELD);
}

EXPORT int AmIsFieldPrimaryKey(int h) { Obj *f = field_of(h); return f ? f->primary : 0; }
EXPORT int AmIsFieldMainKey(int h) { return AmIsFieldPrimaryKey(h); }
EXPORT int AmIsLink(int h) { Obj *f = field_of(h); return f ? f->link : 0; }

EXPORT int AmIsFieldForeignKey(int h)
{
	Obj *f = field_of(h);
	return f && !f->link ? count_rows(objs[f->cnx].db, "SELECT count(*) FROM pragma_foreign_key_list(?1) WHERE \"from\" = ?2 COLLATE NOCASE", f->table, f->col) > 0 : 0;
}

EXPORT int AmIsFieldIndexed(int h)
{
	Obj *f = field_of(h);
	if (!f || f->link)
		return 0;
	return f->primary || count_rows(objs[f->cnx].db, "SELECT count(*) FROM pragma_index_list(?1) AS il, pragma_index_info(il.name) AS ii WHERE ii.name = ?2 COLLATE NOCASE", f->table, f->col) > 0;
}

static Obj *link_of(int h)
{
	Obj *f = field_of(h);
	if (f && !f->link) {
		fail(AME_INVALID_PARAM, "Field %s is not a link", f->col);
		return NULL;
	}
	return f;
}

EXPORT int AmGetSourceTable(int h) { Obj *f = link_of(h); return f ? table_handle(f->cnx, f->table) : 0; }
EXPORT int AmGetTargetTable(int h) { Obj *f = link_of(h); return f ? table_handle(f->cnx, f->linkTable) : 0; }
EXPORT int AmGetForeignKey(int h) { Obj *f = link_of(h); return f ? column_field(f->cnx, f->table, f->col) : 0; }
EXPORT int AmGetLinkDstField(int h) { Obj *f = link_of(h); return f ? column_field(f->cnx, f->linkTable, f->linkTo) : 0; }

static int field_text(int h, char *buf, int len)
{
	Obj *f = field_of(h);
	return put(buf, len, f ? (f->link ? f->linkFrom : f->col) : "");
}

EXPORT int AmGetFieldSqlName(int h, char *buf, int len) { return field_text(h, buf, len); }
EXPORT int AmGetFieldLabel(int h, char *buf, int len) { return field_text(h, buf, len); }
EXPORT int AmGetFieldDescription(int h, char *buf, int len) { return field_text(h, buf, len); }
EXPORT int AmGetFieldFormat(int h, char *buf, int len) { field_of(h); return put(buf, len, ""); }

EXPORT int AmGetFieldLabelFromName(int h, const char *table, const char *field, char *buf, int len)
{
	sqlite3 *db = cnx_db(h);
	char **names, **decls;
	int n, i;
	if (!db)
		return put(buf, len, "");
	n = table_columns(db, table ? table : "", &names, &decls, NULL);
	i = find_name(names, n, field ? field : "");
	put(buf, len, i >= 0 ? names[i] : "");
	strs_free(names, n); strs_free(decls, n);
	return 0;
}

EXPORT int AmGetFieldFormatFromName(int h, const char *table, const char *field, char *buf, int len)
{
	(void)table; (void)field;
	cnx_db(h);
	return put(buf, len, "");
}

EXPORT int AmTableDesc(int h, const char *table, char *buf, int len)
{
	sqlite3 *db = cnx_db(h);
	char *name = db ? table_name(db, table ? table : "") : NULL;
	put(buf, len, name ? name : "");
	free(name);
	return 0;
}

/* What SQLite has no word for (features, calculated fields, hierarchy, typed links, relation tables) answers 0 or "". */
#define NONE(name, kind) EXPORT int name(int h) { need(h, kind); return 0; }
#define NONE_AT(name, kind) EXPORT int name(int h, int pos) { (void)pos; need(h, kind); return 0; }
NONE(AmGetFeatCount, H_TABLE) NONE_AT(AmGetFeat, H_TABLE) NONE(AmGetCalcFieldCount, H_TABLE) NONE_AT(AmGetCalcField, H_TABLE)
NONE(AmGetAutoReferIndex, H_TABLE) NONE(AmGetReconcIndex, H_TABLE) NONE(AmGetInternationalIndex, H_TABLE)
NONE(AmGetHierarchyParentField, H_TABLE) NONE(AmGetHierarchyField, H_TABLE) NONE(AmGetHierarchyTestField, H_TABLE)
NONE(AmGetReverseLink, H_FIELD) NONE(AmGetLinkType, H_FIELD) NONE(AmGetLinkCardinality, H_FIELD) NONE(AmIsTypedLink, H_FIELD)
NONE(AmGetTypedLinkField, H_FIELD) NONE(AmGetFieldUserType, H_FIELD) NONE(AmHasRelTable, H_FIELD) NONE(AmGetRelTable, H_FIELD)
NONE(AmGetRelSrcField, H_FIELD) NONE(AmGetRelDstField, H_FIELD)
NONE(AmArchiveRecord, H_RECORD) NONE(AmBackupRecord, H_RECORD) NONE(AmRestoreRecord, H_RECORD)
EXPORT int AmGetHierarchyLastCs(int h, char *buf, int len) { need(h, H_TABLE); return put(buf, len, ""); }
EXPORT int AmAddLink(int h, const char *link, int dest) { (void)link; (void)dest; need(h, H_RECORD); return 0; }
EXPORT int AmRemoveLink(int h, const char *link, int dest) { (void)link; (void)dest; need(h, H_RECORD); return 0; }
EXPORT int AmCreateLink(int h, const char *link, int dest) { (void)link; (void)dest; need(h, H_RECORD); return 0; }
EXPORT int AmDeleteLink(int h, const char *link, int dest) { (void)link; (void)dest; need(h, H_RECORD); return 0; }
EXPORT int AmGetLinkFeatureValue(int h, int pos, int rec) { (void)pos; (void)rec; need(h, 0); return 0; }
EXPORT int AmSetLinkFeatureValue(int h, const char *feat, const char *self, int id) { (void)feat; (void)self; (void)id; need(h, H_RECORD); return 0; }

/* ------------------------------------------------------------------ values and dates */

EXPORT int AmSqlTextConst(const char *text, char *buf, int len)
{
	char *out = sqlite3_mprintf("%Q", text ? text : "");
	put(buf, len, out);
	sqlite3_free(out);
	return 0;
}

EXPORT int AmCurrentDate(void) { return (int)time(NULL); }
EXPORT int AmCurrentServerDate(int h) { return cnx_db(h) ? (int)time(NULL) : 0; }
EXPORT int AmDateAdd(int start, int duration) { return start + duration; }
EXPORT int AmDateAddLogical(int start, int duration) { return start + duration; }
EXPORT int AmDateDiff(int end, int start) { return end - start; }

static int date_string(int h, int t, char *buf, int len)
{
	char text[80];
	if (!cnx_db(h))
		return put(buf, len, "");
	unix_to_date(t, text, sizeof text);
	return put(buf, len, text);
}

static int date_parse(int h, const char *s)
{
	struct tm tm;
	if (!cnx_db(h))
		return 0;
	if (!parse_date(s ? s : "", &tm)) {
		fail(AME_INVALID_VALUE, "Invalid date '%s'", s ? s : "");
		return 0;
	}
	return (int)timegm(&tm);
}

EXPORT int AmConvertDateUnixToString(int h, int t, char *buf, int len) { return date_string(h, t, buf, len); }
EXPORT int AmConvertDateUnixToIntl(int h, int t, char *buf, int len) { return date_string(h, t, buf, len); }
EXPORT int AmConvertDateStringToUnix(int h, const char *s) { return date_parse(h, s); }
EXPORT int AmConvertDateIntlToUnix(int h, const char *s) { return date_parse(h, s); }

EXPORT double AmConvertStringToDouble(const char *s) { return s ? strtod(s, NULL) : 0; }
EXPORT double AmConvertStringToMonetary(const char *s) { return s ? strtod(s, NULL) : 0; }

EXPORT int AmConvertDoubleToString(double d, char *buf, int len)
{
	char text[64];
	snprintf(text, sizeof text, "%.15g", d);
	return put(buf, len, text);
}

EXPORT int AmConvertMonetaryToString(double d, char *buf, int len)
{
	char text[64];
	snprintf(text, sizeof text, "%.2f", d);
	return put(buf, len, text);
}

EXPORT int AmFormatCurrency(double d, const char *currency, char *buf, int len)
{
	char text[128];
	snprintf(text, sizeof text, "%.2f %s", d, currency ? currency : "");
	return put(buf, len, text);
}

/* A format of n zeros pads the number to n digits. */
EXPORT int AmFormatLong(int h, int n, const char *format, char *buf, int len)
{
	char text[64];
	int width = 0;
	for (; format && *format; format++)
		width += *format == '0';
	if (!cnx_db(h))
		return put(buf, len, "");
	snprintf(text, sizeof text, "%0*d", width, n);
	return put(buf, len, text);
}

/* Letters and digits are kept; a word after a space or a sign starts with a capital. */
EXPORT int AmGenSqlName(const char *text, char *buf, int len)
{
	char *out = malloc(strlen(text ? text : "") + 1), *o = out;
	int upper = 0;
	for (; text && *text; text++) {
		if (isalnum((unsigned char)*text) || *text == '_') {
			*o++ = upper ? (char)toupper((unsigned char)*text) : *text;
			upper = 0;
		} else {
			upper = 1;
		}
	}
	*o = 0;
	put(buf, len, out);
	free(out);
	return 0;
}

EXPORT int AmListToString(const char *src, const char *colSep, const char *lineSep, const char *idSep, char *buf, int len)
{
	(void)colSep; (void)lineSep; (void)idSep;
	return put(buf, len, src ? src : "");
}

/* "r,g,b" (or RGB(r,g,b)) as r + g*256 + b*65536. */
EXPORT int AmRgbColor(const char *text)
{
	int c[3] = {0, 0, 0}, i = 0;
	while (text && *text && i < 3) {
		if (isdigit((unsigned char)*text)) {
			c[i++] = (int)strtol(text, (char **)&text, 10);
		} else {
			text++;
		}
	}
	return c[0] | c[1] << 8 | c[2] << 16;
}

/* Calendars, as if every calendar ran 24 hours a day. */
EXPORT int AmWorkTimeSpanBetween(int h, const char *cal, int end, int start) { (void)cal; return cnx_db(h) ? end - start : 0; }
EXPORT int AmDeadLine(int h, const char *cal, int start, int duration) { (void)cal; return cnx_db(h) ? start + duration : 0; }
EXPORT int AmEndOfNthBusinessDay(int h, const char *cal, int start, int days) { (void)cal; return cnx_db(h) ? (start / 86400 + days) * 86400 + 86399 : 0; }
EXPORT int AmBusinessSecondsInDay(int h, const char *cal, int date) { (void)cal; (void)date; return cnx_db(h) ? 86400 : 0; }
EXPORT double AmConvertCurrency(int h, int date, const char *from, const char *to, double value) { (void)date; (void)from; (void)to; return cnx_db(h) ? value : 0; }
EXPORT int AmCurrentLanguage(char *buf, int len) { return put(buf, len, "English"); }
EXPORT int AmCurrentIsoLang(char *buf, int len) { return put(buf, len, "en"); }

/* ------------------------------------------------------------------ events and session items, kept per connection */

static Event *find_event(int h, const char *no, int output)
{
	Obj *c = need(h, H_CNX);
	int i;
	for (i = 0; c && i < c->nevents; i++)
		if (c->events[i].output == output && strcmp(c->events[i].no, no ? no : "") == 0)
			return &c->events[i];
	if (c)
		fail(AME_INVALID_PARAM, "Unknown event '%s'", no ? no : "");
	return NULL;
}

static int create_event(int h, const char *category, const char *message, char *buf, int len, int output)
{
	Obj *c = need(h, H_CNX);
	Event *e;
	char no[32];
	if (!c)
		return put(buf, len, "");
	c->events = realloc(c->events, (c->nevents + 1) * sizeof(Event));
	e = &c->events[c->nevents++];
	snprintf(no, sizeof no, "%s%d", output ? "OUT" : "IN", c->nevents);
	e->no = dup(no);
	e->category = dup(category);
	e->message = dup(message);
	e->rescode = dup("");
	e->reason = dup("");
	e->status = 0;
	e->output = output;
	return put(buf, len, no);
}

static int set_event(int h, const char *no, int status, const char *rescode, const char *reason, int output)
{
	Event *e = find_event(h, no, output);
	if (!e)
		return g_err;
	e->status = status;
	free(e->rescode); e->rescode = dup(rescode);
	free(e->reason); e->reason = dup(reason);
	return 0;
}

EXPORT int AmCreateInputEvent(int h, const char *cat, const char *msg, int remove, char *buf, int len) { (void)remove; return create_event(h, cat, msg, buf, len, 0); }
EXPORT int AmCreateOutputEvent(int h, const char *cat, const char *msg, int remove, char *buf, int len) { (void)remove; return create_event(h, cat, msg, buf, len, 1); }
EXPORT int AmSetInputEventStatus(int h, const char *no, int status, const char *code, const char *reason) { return set_event(h, no, status, code, reason, 0); }
EXPORT int AmSetOutputEventStatus(int h, const char *no, int status, const char *code, const char *reason) { return set_event(h, no, status, code, reason, 1); }
#define EVENT_GET(name, output) \
	EXPORT int name##Status(int h, const char *no) { Event *e = find_event(h, no, output); return e ? e->status : 0; } \
	EXPORT int name##ResultCode(int h, const char *no, char *buf, int len) { Event *e = find_event(h, no, output); return put(buf, len, e ? e->rescode : ""); } \
	EXPORT int name##Message(int h, const char *no, char *buf, int len) { Event *e = find_event(h, no, output); return put(buf, len, e ? e->message : ""); } \
	EXPORT int name##FailureReason(int h, const char *no, char *buf, int len) { Event *e = find_event(h, no, output); return put(buf, len, e ? e->reason : ""); }
EVENT_GET(AmGetInputEvent, 0)
EVENT_GET(AmGetOutputEvent, 1)

EXPORT int AmGetUserEnvSessionItem(int h, const char *section, const char *entry, char *buf, int len)
{
	Obj *c = need(h, H_CNX);
	int i;
	for (i = 0; c && i < c->nitems; i++)
		if (strcasecmp(c->items[i].section, section ? section : "") == 0 && strcasecmp(c->items[i].entry, entry ? entry : "") == 0)
			return put(buf, len, c->items[i].value);
	return put(buf, len, "");
}

EXPORT int AmSetUserEnvSessionItem(int h, const char *section, const char *entry, const char *value)
{
	Obj *c = need(h, H_CNX);
	int i;
	if (!c)
		return AME_INVALID_HANDLE;
	for (i = 0; i < c->nitems; i++)
		if (strcasecmp(c->items[i].section, section ? section : "") == 0 && strcasecmp(c->items[i].entry, entry ? entry : "") == 0)
			break;
	if (i == c->nitems) {
		c->items = realloc(c->items, (c->nitems + 1) * sizeof(Item));
		c->items[i].section = dup(section);
		c->items[i].entry = dup(entry);
		c->items[i].value = NULL;
		c->nitems++;
	}
	free(c->items[i].value);
	c->items[i].value = dup(value);
	return 0;
}

EXPORT int AmResetUserEnvSession(int h, const char *section)
{
	Obj *c = need(h, H_CNX);
	int i, k = 0;
	if (!c)
		return AME_INVALID_HANDLE;
	for (i = 0; i < c->nitems; i++) {
		if (strcasecmp(c->items[i].section, section ? section : "") == 0) {
			free(c->items[i].section); free(c->items[i].entry); free(c->items[i].value);
		} else {
			c->items[k++] = c->items[i];
		}
	}
	c->nitems = k;
	return 0;
}

/* ------------------------------------------------------------------ the server's engine, not rebuilt */

/* Each checks its connection (an unknown one records AME_INVALID_HANDLE) and answers 0, or "" in its buffer. */
#define ENGINE(name, ...) EXPORT int name(int h, ##__VA_ARGS__) { cnx_db(h); return 0; }
#define ENGINE_D(name, ...) EXPORT double name(int h, ##__VA_ARGS__) { cnx_db(h); return 0; }
#define ENGINE_S(name, ...) EXPORT int name(int h, ##__VA_ARGS__) { cnx_db(h); return put(buf, len, ""); }
#define LOCAL(name, ...) EXPORT int name(__VA_ARGS__) { return 0; }
#define LOCAL_S(name, ...) EXPORT int name(__VA_ARGS__) { return put(buf, len, ""); }

ENGINE(AmActionDde, const char *strService, const char *strTopic, const char *strCommand, const char *strFileName, const char *strDirectory, const char *strParameters, const char *strTable, int lRecordId)
ENGINE(AmActionExec, const char *strFileName, const char *strDirectory, const char *strParameters, const char *strTable, int lRecordId)
ENGINE(AmActionMail, const char *strTo, const char *strCc, const char *strCcc, const char *strSubject, const char *strMessage, int iPriority, int bAcknowledge, const char *strRefObject, const char *strTable, int lRecordId)
ENGINE(AmAddAllPOLinesToInv, int lPOrdId, int lInvId)
ENGINE(AmAddCatRefAndCompositionToPOrder, int lPOrderId, int lCatRefId, double dCatRefQty, int lRequestId, double dUnitPrice, const char *strCur)
ENGINE(AmAddCatRefToPOrder, int lRequestLineId, int lCatRefId, int lPOrderId, double dQty, int bCanMerge)
ENGINE(AmAddEstimLineToPO, int lEstimLineId, int lPOrdId, int bMergeLines)
ENGINE(AmAddEstimLinesToPO, int lEstimId, int lPOrdId, int bMergeLines)
ENGINE(AmAddLicContentToRequest, int lRequestId, int lLicModelId, int lParent, int bExternalParent)
ENGINE(AmAddPOLineToInv, int lPOrdLineId, int lInvId, double dQty)
ENGINE(AmAddPOrderLineToReceipt, int lPOrderLineId, int lRecptId, double dQty, int bCanMerge)
ENGINE(AmAddReceiptLineToInvoice, int lRecptLineId, int lInvoiceId, double dQty, int bCanMerge)
ENGINE(AmAddReqLineToEstim, int lReqLineId, int lEstimId, int bMergeLines)
ENGINE(AmAddReqLineToPO, int lReqLineId, int lPOrdId, int bMergeLines)
ENGINE(AmAddReqLinesToEstim, int lReqId, int lEstimId, int bMergeLines)
ENGINE(AmAddReqLinesToPO, int lReqId, int lPOrdId, int bMergeLines)
ENGINE(AmAddRequestLineToPOrder, int lRequestLineId, int lPOrderId, double dQty, int bCanMerge)
ENGINE(AmAddTemplateToPOrder, int lRequestId, int lPOrderId, int lTemplateId, int lQty, int bCanMerge)
ENGINE(AmAddTemplateToRequest, int lReqId, int lTemplateId, int lQty, int bCanMerge)
ENGINE_S(AmApiCryptPassword, const char *strLogin, const char *strPassword, char *buf, int len)
ENGINE(AmApproveRequest, int lReqId, const char *pszComment, int bCheckCompo, int bCheckCost, double dMaxCost)
ENGINE(AmAuthenticate, const char *strUser, const char *strPasswd)
ENGINE(AmAuthenticateUser, const char *strUser, const char *strPasswd)
ENGINE(AmCalcConsolidatedFeature, int lCalcFeatId, const char *strSQLTableName)
ENGINE_D(AmCalcDepr, int iType, int lDuration, double dCoeff, double dPrice, int dtStart, int dtDate)
ENGINE_D(AmCalculateCatRefQty, int lSetQty, int lUseUnitId, int lPurchUnitId, const char *strModelDesc, const char *strCatRefDesc, const char *strPurchUnit, const char *strUseUnit, double dPkgQty, double dUnitConv, double dReqLineQty)
ENGINE_D(AmCalculateReqLineQty, int lSetQty, int lUseUnitId, int lPurchUnitId, const char *strModelDesc, const char *strCatRefDesc, const char *strPurchUnit, const char *strUseUnit, double dPkgQty, double dUnitConv, double dCatRefQty)
ENGINE(AmCheckTraceDone, int lPortId, int lBundleId, int iTraceDir)
ENGINE(AmComputeAllLicAndInstallCounts)
ENGINE(AmComputeLicAndInstallCounts, int lSLCountId)
ENGINE(AmConnectTrace, int iSrcLinkType, int lSrcPortBunId, int lSrcLabelRuleId, int iDestLinkType, int lDestPortBunId, int lDestLabelRuleId, int iTraceDir, int lDutyId, const char *strComment, int lCabTraceOutId)
ENGINE(AmCreateAssetPort, int lAssetId, int lCabCnxTypeId, int lDutyId, int iPinCount, int bPinPortDir, int iConnStatus, int bConsecutivePins, int iPrevPinSeq, int bLogError)
ENGINE(AmCreateAssetsAwaitingDelivery, int lPOrdId)
ENGINE(AmCreateCable, int lModelId, int lUserId, int lHostId, const char *strCableRole, int lProjectId, int lWorkOrderId, const char *strComment, int lLabelRuleId, const char *strLabel)
ENGINE(AmCreateCableBundle, int lCableId, int lPairTypeId, int lDutyId, int iPairCount, int iStartPairSeq, int bLogError)
ENGINE(AmCreateCableLink, int lCableId, int lDutyId, int lBundleId, int lPrevLinkId, int iTraceDir, int lLabelRuleId)
ENGINE(AmCreateDelivFromPO, int lPOrdId)
ENGINE(AmCreateDevice, int lModelId, int lLocationId, int lProjectId, int lWorkOrderId, int lLabelRuleId, const char *strComment)
ENGINE(AmCreateDeviceLink, int lAssetId, int lPortId, int lPrevLinkId, int iTraceDir, int lLabelRuleId)
ENGINE(AmCreateEstimFromReq, int lReqId, int lSuppId)
ENGINE(AmCreateEstimsFromAllReqLines, int lReqId, int bMergeLines, int lDefSuppId)
ENGINE(AmCreateInvFromPO, int lPOrdId)
ENGINE(AmCreateOrUpdateInvoiceFromReceipt, int lRecptId)
ENGINE(AmCreatePOFromEstim, int lEstimId)
ENGINE(AmCreatePOFromReq, int lReqId, int lSuppId)
ENGINE(AmCreatePOrderFromRequest, int lRequestId, int lSupplierId)
ENGINE(AmCreatePOrdersFromRequest, int lRequestId)
ENGINE(AmCreatePOsFromAllReqLines, int lReqId, int bMergeLines, int lDefSuppId)
ENGINE(AmCreateProjectCable, int lProjectId, int lWorkOrderId, int lCableId, const char *strComment)
ENGINE(AmCreateProjectDevice, int lProjectId, int lWorkOrderId, int lAssetId, const char *strComment)
ENGINE(AmCreateProjectTrace, int lProjectId, int lWorkOrderId, int iTraceType, int lDutyId, const char *strModLinkLabel, const char *strTrace, const char *strComment)
ENGINE(AmCreateReceiptFromPOrder, int lPOrderId)
ENGINE(AmCreateRequestToInvoice, double dQty, int lCatRefId, double dUnitPrice, const char *strCur, int lRequesterId, int lCostId, int lUserId, int lStockId)
ENGINE(AmCreateRequestToReceipt, double dQty, int lCatRefId, double dUnitPrice, const char *strCur, int lRequesterId, int lCostId, int lUserId, int lStockId)
ENGINE(AmCreateReturnFromReceipt, int lRecptId)
ENGINE(AmCreateTraceHist, int lSrcLinkId, int lDestLinkId, int iTraceDir, int lCabTraceOutId, const char *strComment)
ENGINE(AmCreateTraceLink, int iLinkType, int lAstCabId, int lPrtBunId, int lPrevLinkId, int iTraceDir, int lDutyId, int lLabelRuleId)
ENGINE_S(AmCryptPassword, const char *strUser, const char *strPasswd, char *buf, int len)
ENGINE(AmDefAssignee, int lGroupId)
ENGINE(AmDefEscalationScheme, const char *strLocFullName, int lSeverityLvl)
ENGINE(AmDefGroup, int lProblemClassId, const char *strLocFullName, int lAssetMainCntId)
ENGINE_S(AmDefaultCurrency, char *buf, int len)
ENGINE(AmDisconnectTrace, int lStartId, int lEndId, const char *strComment, int lCabTraceOutId)
ENGINE_S(AmEnumValList, const char *strEnumName, char *buf, int len, int bNoCase, const char *strLineSep)
ENGINE(AmExecuteActionById, int lActionId, const char *strTableName, int lRecordId)
ENGINE(AmExecuteActionByName, const char *strSqlName, const char *strTableName, int lRecordId)
ENGINE(AmExportDocument, int lDocId, const char *strFileName)
ENGINE(AmFindCable, int lPrevCableId, const char *strCabType, int lUserId, int lHostId, const char *strCableRole)
ENGINE(AmFindDevice, int lPrevDeviceId, const char *strDeviceType, int lLocationId)
ENGINE(AmFindRootLink, int lLinkId)
ENGINE(AmFindTermDevice, int iPrevTermSeq, int lTermFieldId, const char *strCableRole, int bPinBased, int iPinPortCount, int bCheckAvail)
ENGINE(AmFindTermField, int lDutyId, int lLocationId, int lPrevTermFieldId)
ENGINE_S(AmGetComputeString, const char *strTableName, int lRecordId, const char *strTemplate, char *buf, int len)
ENGINE(AmGetNextAssetPin, int lAssetId, int bPinPortDir, int iPrevPinSeq)
ENGINE(AmGetNextAssetPort, int lAssetId, int lCabCnxTypeId, int lDutyId, int bCheckUser, int bCheckHost, int bUserAvail, int bHostAvail, int bPinPortDir, int iPrevPortSeq)
ENGINE(AmGetNextCableBundle, int lCableId, int lDutyId, int bCheckUser, int bCheckHost, int bUserAvail, int bHostAvail)
ENGINE(AmGetNextCablePair, int lCableId, int lPairTypeId, int iStartPairSeq)
ENGINE_D(AmGetPOLinePrice, int lPOrdLineId)
ENGINE_S(AmGetPOLinePriceCur, int lPOrdLineId, char *buf, int len)
ENGINE_S(AmGetPOLineReference, int lPOrdLineId, char *buf, int len)
ENGINE_S(AmGetTrace, int lUserId, int lHostId, int iTraceDir, int iTraceType, int bFullTrace, char *buf, int len)
ENGINE_S(AmGetTraceFromHist, int lProjTraceOutId, int iTraceDir, const char *strDelimiter, char *buf, int len, int bUpdateFlag)
ENGINE(AmHasAdminPrivilege)
ENGINE(AmImpersonate, const char *strUser, const char *strPasswd)
ENGINE(AmImportDocument, int lDocObjId, const char *strTableName, const char *strFileName, const char *strCategory, const char *strDesignation)
ENGINE(AmInstantiateReqLine, int lRequestLineId, int bFinal, int lPOrderLineId, double dQty)
ENGINE(AmInstantiateRequest, int lRequestId, int lMulFactor)
ENGINE(AmIsModuleActive, const char *strModuleName)
ENGINE(AmMapSubReqLineAgent, int lRequestLineId, int lPorderLineId)
ENGINE(AmMoveCable, int lCableId, int lToLocId, int lProjectId, int lWorkOrderId, const char *strComment)
ENGINE(AmMoveDevice, int lDeviceId, int lToLocationId, int lProjectId, int lWorkOrderId, const char *strComment)
ENGINE_S(AmOverflowTables, const char *strBasisTable, char *buf, int len)
ENGINE(AmReceiveAllPOLines, int lPOrdId, int lDelivId)
ENGINE(AmReceivePOLine, int lPOrdLineId, int lDelivId, double dQty)
ENGINE(AmRefreshAllCaches)
ENGINE_S(AmRefreshLabel, int lMainId, const char *strTableName, char *buf, int len)
ENGINE(AmRefreshTraceHist, int lCabTraceOutId, int lTraceHistId)
ENGINE(AmRefuseRequest, int lReqId, const char *pszComment)
ENGINE(AmRemoveCable, int lCableId, int lProjectId, int lWorkOrderId, const char *strComment)
ENGINE(AmRemoveDevice, int lDeviceId, int lProjectId, int lWorkOrderId, const char *strComment)
ENGINE(AmResetPassword, const char *strOldPassword, const char *strNewPassword)
ENGINE(AmResetUserPassword, const char *strUser, const char *strPasswd, const char *strNewPasswd)
ENGINE(AmReturnAsset, int lAstId, int lReturnId, int bCanMerge)
ENGINE(AmReturnContract, int lCntrId, int lReturnId, int bCanMerge)
ENGINE(AmReturnPortfolioItem, int lPfId, double dQty, int lFromRecptLineId, int lReturnId, int bCanMerge)
ENGINE(AmReturnTraining, int lTrainingId, int lReturnId, int bCanMerge)
ENGINE(AmReturnWorkOrder, int lWOId, int lReturnId, int bCanMerge)
ENGINE_S(AmRevCryptPassword, const char *strPassword, char *buf, int len)
ENGINE(AmSUImpersonate, const char *strAdminLogin, const char *strAdminPassword, const char *strLoginToImpersonate)
ENGINE(AmSeCreateDefVal, int iProductTypeNature)
ENGINE(AmSetUseUserName, int bUseUserName)
ENGINE(AmStandIn, int lEmployeeId, int dtDate)
ENGINE(AmStandInGroup, int lEmployeeId, int dtDate)
ENGINE_D(AmTaxRate, const char *strTaxRateName, int lTaxLocId, int dtDate, double dValue)
ENGINE(AmUpdateLoginSlot)
ENGINE(AmUpdateUser, int lId, const char *strNTUserName, const char *strNTDomain, const char *strNTUserDesc)

ENGINE_S(AmGetSelfFromMainId, const char *strTableName, int Id, char *buf, int len)
LOCAL(AmSetDbOption, const char *strOptionName, const char *strValue)
LOCAL(AmStartAdbLog, int lLogMask)
LOCAL(AmStopAdbLog, void)
LOCAL(AmClearAdbLog, void)
LOCAL(AmLogDebug, const char *strMessage)
LOCAL_S(AmGetCurrentNTDomain, char *buf, int len)
LOCAL_S(AmGetCurrentNTUser, char *buf, int len)
LOCAL_S(AmGetNTDomains, char *buf, int len)
LOCAL_S(AmGetNTUsersInDomain, const char *strDomain, char *buf, int len)
LOCAL_S(AmGetNTMachinesInDomain, const char *strDomain, char *buf, int len, int bUseDC)
