/*
 * Stand-in for the Windows kernel32 ini-file calls under Mono on Linux:
 * GetPrivateProfileString, WritePrivateProfileString, WritePrivateProfileSection,
 * as declared by Meter.frmData ([DllImport("kernel32")], ANSI strings = UTF-8 char* in Mono).
 * Plain ini files: [section] lines, key=value lines; sections and keys match case-insensitively.
 * Built by Meter/Meter.csproj into libkernel32.so beside the assemblies.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#define MAXLINES 4096

typedef struct { char *l[MAXLINES]; int n; } ini_t;

static void ini_load(ini_t *ini, const char *file)
{
	char buf[4096];
	FILE *f = fopen(file, "r");
	ini->n = 0;
	if (!f) return;
	while (ini->n < MAXLINES && fgets(buf, sizeof buf, f)) {
		buf[strcspn(buf, "\r\n")] = 0;
		ini->l[ini->n++] = strdup(buf);
	}
	fclose(f);
}

static int ini_save(ini_t *ini, const char *file)
{
	int i;
	FILE *f = fopen(file, "w");
	if (!f) return 0;
	for (i = 0; i < ini->n; i++) {
		fprintf(f, "%s\r\n", ini->l[i]);
		free(ini->l[i]);
	}
	fclose(f);
	return 1;
}

static char *trim(char *s)
{
	char *e;
	while (isspace((unsigned char)*s)) s++;
	e = s + strlen(s);
	while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
	return s;
}

/* line i is "[name]": returns 1 when name equals sec (sec NULL: any section) */
static int is_section(const char *line, const char *sec)
{
	char buf[4096], *s, *e;
	strncpy(buf, line, sizeof buf - 1);
	buf[sizeof buf - 1] = 0;
	s = trim(buf);
	if (*s != '[' || !(e = strchr(s, ']'))) return 0;
	*e = 0;
	return !sec || !strcasecmp(trim(s + 1), sec);
}

/* line is "key=value" with key: returns the value (in out) or NULL */
static char *is_key(const char *line, const char *key, char *out, size_t size)
{
	char *eq, *k;
	strncpy(out, line, size - 1);
	out[size - 1] = 0;
	if (!(eq = strchr(out, '='))) return NULL;
	*eq = 0;
	k = trim(out);
	if (strcasecmp(k, key)) return NULL;
	return trim(eq + 1);
}

/* section [start, end): start = index of the [sec] line, -1 when absent */
static int find_section(ini_t *ini, const char *sec, int *end)
{
	int i, s = -1;
	for (i = 0; i < ini->n; i++)
		if (is_section(ini->l[i], sec)) { s = i; break; }
	if (s < 0) return -1;
	for (i = s + 1; i < ini->n && !is_section(ini->l[i], NULL); i++) ;
	*end = i;
	return s;
}

static void remove_lines(ini_t *ini, int from, int to)
{
	int i;
	for (i = from; i < to; i++) free(ini->l[i]);
	memmove(&ini->l[from], &ini->l[to], (ini->n - to) * sizeof(char *));
	ini->n -= to - from;
}

static void insert_line(ini_t *ini, int at, const char *text)
{
	if (ini->n >= MAXLINES) return;
	memmove(&ini->l[at + 1], &ini->l[at], (ini->n - at) * sizeof(char *));
	ini->l[at] = strdup(text);
	ini->n++;
}

static char *make_line(const char *a, const char *b, const char *c, const char *d)
{
	static char buf[8192];
	snprintf(buf, sizeof buf, "%s%s%s%s", a, b, c, d);
	return buf;
}

/* insert point for new keys: after the last non-blank line of the section */
static int section_tail(ini_t *ini, int s, int e)
{
	while (e > s + 1 && !*ini->l[e - 1]) e--;
	return e;
}

int GetPrivateProfileString(const char *app, const char *key, const char *def,
	char *ret, int size, const char *file)
{
	ini_t ini;
	char val[4096], *v = NULL;
	int s, e, i, n;
	if (!ret || size <= 0) return 0;
	ini_load(&ini, file);
	if (app && key && (s = find_section(&ini, app, &e)) >= 0)
		for (i = s + 1; i < e && !v; i++)
			v = is_key(ini.l[i], key, val, sizeof val);
	if (!v) v = strcpy(val, def ? def : "");
	n = strlen(v);
	if (n > 1 && (*v == '"' || *v == '\'') && v[n - 1] == *v) { v++; n -= 2; }
	if (n > size - 1) n = size - 1;
	memcpy(ret, v, n);
	ret[n] = 0;
	for (i = 0; i < ini.n; i++) free(ini.l[i]);
	return n;
}

int WritePrivateProfileString(const char *app, const char *key, const char *str, const char *file)
{
	ini_t ini;
	char val[4096];
	int s, e, i;
	if (!app) return 0;
	ini_load(&ini, file);
	s = find_section(&ini, app, &e);
	if (!key) {
		if (s >= 0) remove_lines(&ini, s, e);
		return ini_save(&ini, file);
	}
	if (s >= 0)
		for (i = s + 1; i < e; i++)
			if (is_key(ini.l[i], key, val, sizeof val)) {
				if (str) {
					free(ini.l[i]);
					ini.l[i] = strdup(make_line(key, "=", str, ""));
				} else
					remove_lines(&ini, i, i + 1);
				return ini_save(&ini, file);
			}
	if (str) {
		if (s < 0) {
			insert_line(&ini, ini.n, make_line("[", app, "]", ""));
			s = ini.n - 1;
			e = ini.n;
		}
		insert_line(&ini, section_tail(&ini, s, e), make_line(key, "=", str, ""));
	}
	return ini_save(&ini, file);
}

/* str: "key=value\0key=value\0\0"; replaces every line of the section, NULL deletes it */
int WritePrivateProfileSection(const char *app, const char *str, const char *file)
{
	ini_t ini;
	int s, e;
	if (!app) return 0;
	ini_load(&ini, file);
	s = find_section(&ini, app, &e);
	if (s >= 0) remove_lines(&ini, s, section_tail(&ini, s, e));
	if (str) {
		if (s < 0) s = ini.n;
		insert_line(&ini, s++, make_line("[", app, "]", ""));
		for (; *str; str += strlen(str) + 1)
			insert_line(&ini, s++, str);
	}
	return ini_save(&ini, file);
}
