/*
 * Stand-in for the one kernel32 function the program calls, GetPrivateProfileString, so that
 * read_ini runs under Mono off Windows (built as libkernel32.so beside the program).
 * It reads the INI file it is given: backslashes in the path are read as slashes, section and
 * key match ignoring case, spaces around them and the value are trimmed, and the value (or the
 * default when the file, section or key is missing) is copied cut to size - 1 characters.
 * Returns the number of characters copied.
 */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

static char *trim(char *text)
{
    char *end;
    while (isspace((unsigned char)*text))
        text++;
    end = text + strlen(text);
    while (end > text && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return text;
}

static int copy_value(char *retVal, const char *value, int size)
{
    int length = (int)strlen(value);
    if (size <= 0)
        return 0;
    if (length > size - 1)
        length = size - 1;
    memcpy(retVal, value, length);
    retVal[length] = '\0';
    return length;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *retVal, int size, const char *filePath)
{
    char path[4096], line[4096], *p;
    int inSection = 0;
    FILE *file;

    snprintf(path, sizeof path, "%s", filePath);
    for (p = path; *p; p++)
        if (*p == '\\')
            *p = '/';

    file = fopen(path, "r");
    if (file != NULL)
    {
        while (fgets(line, sizeof line, file) != NULL)
        {
            char *text = trim(line);
            if (*text == '[')
            {
                if ((p = strchr(text, ']')) != NULL)
                {
                    *p = '\0';
                    inSection = strcasecmp(trim(text + 1), section) == 0;
                }
            }
            else if (inSection && (p = strchr(text, '=')) != NULL)
            {
                *p = '\0';
                if (strcasecmp(trim(text), key) == 0)
                {
                    int length = copy_value(retVal, trim(p + 1), size);
                    fclose(file);
                    return length;
                }
            }
        }
        fclose(file);
    }
    return copy_value(retVal, def, size);
}
