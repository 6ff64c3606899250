/*
 * STAND-IN for kernel32 GetPrivateProfileString (a Windows DLL): reads Key in [Section] of the
 * INI file at filePath into retVal (at most size - 1 characters), or def when it is not there.
 * A null section or key finds nothing. Returns the number of characters copied.
 */
#include <stdio.h>
#include <string.h>
#include <ctype.h>

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *retVal, int size, const char *filePath)
{
    char line[4096], *l, *eq;
    const char *found = def ? def : "";
    int inSection = 0;
    FILE *f = section && key && filePath ? fopen(filePath, "r") : NULL;
    if (f) {
        while (fgets(line, sizeof line, f)) {
            l = trim(line);
            if (*l == '[') {
                char *end = strchr(l, ']');
                if (end) *end = 0;
                inSection = strcasecmp(l + 1, section) == 0;
            } else if (inSection && (eq = strchr(l, '=')) != NULL) {
                *eq = 0;
                if (strcasecmp(trim(l), key) == 0) {
                    found = trim(eq + 1);
                    break;
                }
            }
        }
    }
    strncpy(retVal, found, size - 1);
    retVal[size - 1] = 0;
    if (f) fclose(f);
    return (int)strlen(retVal);
}
