/*
 * Stand-in for DvmAutho.dll, the native library the start window (DVMPro Starter.cs) asks for the
 * user's nation, language, configurable nations, user id and the supported CAD products, and tells the
 * execution mode. Built with gcc into libDvmAutho.so; Mono finds it through the <dllmap> in NewDVM-Pro.exe.config.
 *
 * The values live in a plain settings file beside the library, DvmAutho.settings: one "Key=Value" line each,
 * UTF-8. Set* writes it, Get* reads it; a key not in the file takes its default below (English, nation 5).
 * Strings cross the boundary as UTF-16 (the imports are CharSet.Unicode): the caller passes a StringBuilder
 * as a zero-terminated buffer of 16-bit characters and gives no size, so each Get* writes at most as many
 * characters as Starter.cs's StringBuilder holds.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wchar16;

#define MAX_VALUE 4096

/* Keys of the settings file and their defaults. */
static const char *const KEYS[][2] = {
    { "DefaultNationID", "5" },      /* Nation.nationID the program starts with */
    { "LangsBCD", "02" },            /* LocalStrings.langBCD of the user interface: "02" is English */
    { "ConfigurableNation", "" },    /* further nations the user may pick, as IDs joined by 'A' */
    { "UserID", "0" },
    { "ExcuteMode", "0" },           /* 0 normal, 1 administrator, 2 administrator's test mode, -1 test client */
    { "SupportAcProductList", "CAD stand-in;CAD1" } /* "name;key" entries joined by '$' */
};
#define KEY_COUNT (sizeof(KEYS) / sizeof(KEYS[0]))

/* Capacities of the StringBuilders Starter.cs passes (characters, not counting the terminator). */
#define LANGS_CAPACITY 10
#define NATIONS_CAPACITY 2048
#define PRODUCTS_CAPACITY 1024

static char values[KEY_COUNT][MAX_VALUE];

/* The settings file: DvmAutho.settings in the folder of this library. */
static void settings_path(char *path, size_t size)
{
    Dl_info info;
    const char *slash = NULL;
    if (dladdr((void *)settings_path, &info) && info.dli_fname != NULL)
    {
        slash = strrchr(info.dli_fname, '/');
    }
    if (slash != NULL)
    {
        snprintf(path, size, "%.*s/DvmAutho.settings", (int)(slash - info.dli_fname), info.dli_fname);
    }
    else
    {
        snprintf(path, size, "DvmAutho.settings");
    }
}

static int key_index(const char *key)
{
    size_t i;
    for (i = 0; i < KEY_COUNT; i++)
    {
        if (strcmp(KEYS[i][0], key) == 0)
        {
            return (int)i;
        }
    }
    return -1;
}

/* Fills values[] with the defaults, then with what the settings file holds. */
static void load_settings(void)
{
    char path[4096];
    char line[MAX_VALUE + 64];
    FILE *file;
    size_t i;

    for (i = 0; i < KEY_COUNT; i++)
    {
        snprintf(values[i], MAX_VALUE, "%s", KEYS[i][1]);
    }
    settings_path(path, sizeof(path));
    file = fopen(path, "r");
    if (file == NULL)
    {
        return;
    }
    while (fgets(line, sizeof(line), file) != NULL)
    {
        char *equals = strchr(line, '=');
        int index;
        line[strcspn(line, "\r\n")] = '\0';
        if (line[0] == '#' || equals == NULL)
        {
            continue;
        }
        *equals = '\0';
        index = key_index(line);
        if (index >= 0)
        {
            snprintf(values[index], MAX_VALUE, "%s", equals + 1);
        }
    }
    fclose(file);
}

/* Stores one value and writes the whole settings file. */
static void save_setting(const char *key, const char *value)
{
    char path[4096];
    FILE *file;
    size_t i;

    load_settings();
    snprintf(values[key_index(key)], MAX_VALUE, "%s", value);
    settings_path(path, sizeof(path));
    file = fopen(path, "w");
    if (file == NULL)
    {
        return;
    }
    fputs("# Settings of the DvmAutho.dll stand-in (libDvmAutho.so): Key=Value, UTF-8\n", file);
    for (i = 0; i < KEY_COUNT; i++)
    {
        fprintf(file, "%s=%s\n", KEYS[i][0], values[i]);
    }
    fclose(file);
}

static const char *get_setting(const char *key)
{
    load_settings();
    return values[key_index(key)];
}

/* UTF-16 (zero-terminated) to UTF-8; characters that don't fit are dropped. */
static void utf16_to_utf8(const wchar16 *text, char *out, size_t size)
{
    size_t n = 0;
    while (text != NULL && *text != 0)
    {
        uint32_t c = *text++;
        char buf[4];
        size_t len;
        if (c >= 0xD800 && c <= 0xDBFF && *text >= 0xDC00 && *text <= 0xDFFF)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + (*text++ - 0xDC00);
        }
        if (c < 0x80) { buf[0] = (char)c; len = 1; }
        else if (c < 0x800) { buf[0] = (char)(0xC0 | (c >> 6)); buf[1] = (char)(0x80 | (c & 0x3F)); len = 2; }
        else if (c < 0x10000) { buf[0] = (char)(0xE0 | (c >> 12)); buf[1] = (char)(0x80 | ((c >> 6) & 0x3F)); buf[2] = (char)(0x80 | (c & 0x3F)); len = 3; }
        else { buf[0] = (char)(0xF0 | (c >> 18)); buf[1] = (char)(0x80 | ((c >> 12) & 0x3F)); buf[2] = (char)(0x80 | ((c >> 6) & 0x3F)); buf[3] = (char)(0x80 | (c & 0x3F)); len = 4; }
        if (n + len >= size)
        {
            break;
        }
        memcpy(out + n, buf, len);
        n += len;
    }
    out[n] = '\0';
}

/* UTF-8 to UTF-16 into a buffer of capacity characters plus the terminator. */
static void utf8_to_utf16(const char *text, wchar16 *out, size_t capacity)
{
    const unsigned char *s = (const unsigned char *)text;
    size_t n = 0;
    if (out == NULL)
    {
        return;
    }
    while (*s != 0)
    {
        uint32_t c;
        if (*s < 0x80) { c = *s++; }
        else if ((*s & 0xE0) == 0xC0 && s[1]) { c = ((uint32_t)(*s & 0x1F) << 6) | (s[1] & 0x3F); s += 2; }
        else if ((*s & 0xF0) == 0xE0 && s[1] && s[2]) { c = ((uint32_t)(*s & 0x0F) << 12) | ((uint32_t)(s[1] & 0x3F) << 6) | (s[2] & 0x3F); s += 3; }
        else if ((*s & 0xF8) == 0xF0 && s[1] && s[2] && s[3]) { c = ((uint32_t)(*s & 0x07) << 18) | ((uint32_t)(s[1] & 0x3F) << 12) | ((uint32_t)(s[2] & 0x3F) << 6) | (s[3] & 0x3F); s += 4; }
        else { c = 0xFFFD; s++; }
        if (c >= 0x10000)
        {
            if (n + 2 > capacity)
            {
                break;
            }
            c -= 0x10000;
            out[n++] = (wchar16)(0xD800 + (c >> 10));
            out[n++] = (wchar16)(0xDC00 + (c & 0x3FF));
        }
        else
        {
            if (n + 1 > capacity)
            {
                break;
            }
            out[n++] = (wchar16)c;
        }
    }
    out[n] = 0;
}

static void set_text(const char *key, const wchar16 *text)
{
    char value[MAX_VALUE];
    utf16_to_utf8(text, value, sizeof(value));
    value[strcspn(value, "\r\n")] = '\0';
    save_setting(key, value);
}

static void set_int(const char *key, int number)
{
    char value[32];
    snprintf(value, sizeof(value), "%d", number);
    save_setting(key, value);
}

/* Writes the supported CAD products ("name;key" joined by '$') and returns how many there are. */
int DvmCallGetSupportAcProductList(wchar16 *strAcProds)
{
    const char *products = get_setting("SupportAcProductList");
    int count = 0;
    const char *p;
    utf8_to_utf16(products, strAcProds, PRODUCTS_CAPACITY);
    if (*products != '\0')
    {
        count = 1;
        for (p = products; *p != '\0'; p++)
        {
            count += *p == '$';
        }
    }
    return count;
}

int DvmCallGetDefaultNationID(void)
{
    return atoi(get_setting("DefaultNationID"));
}

void DvmCallSetDefaultNationID(int nNationID)
{
    set_int("DefaultNationID", nNationID);
}

/* Writes the language code; returns false (0) when none is set. */
int DvmCallGetLangsBCD(wchar16 *strLansBCD)
{
    const char *lang = get_setting("LangsBCD");
    utf8_to_utf16(lang, strLansBCD, LANGS_CAPACITY);
    return *lang != '\0';
}

void DvmCallSetLangsBCD(const wchar16 *strLansBCD)
{
    set_text("LangsBCD", strLansBCD);
}

int DvmCallGetUserID(void)
{
    return atoi(get_setting("UserID"));
}

void DvmCallGetConfigurableNation(wchar16 *strConfNation)
{
    utf8_to_utf16(get_setting("ConfigurableNation"), strConfNation, NATIONS_CAPACITY);
}

void DvmCallSetConfigurableNation(const wchar16 *strConfNation)
{
    set_text("ConfigurableNation", strConfNation);
}

void DvmCallSetExcuteMode(int nExecMode)
{
    set_int("ExcuteMode", nExecMode);
}
