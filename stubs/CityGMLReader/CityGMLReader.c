/*
 * Stand-in for CityGMLReader.dll, the native CityGML reader that the host program ships and that
 * can't be had here. It exports the three functions that CSUnmanagedCityGMLClass imports:
 * a model is created and disposed, and LoadVMCityGMLModel reads the file at a UTF-16 path and
 * returns 1 when it is a CityGML document (its root element is a CityModel), else 0.
 * Built with gcc into libCityGMLReader.so, the name Mono gives to "CityGMLReader.dll".
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* the model: the result of the last load */
typedef struct
{
    int nLoaded;
} VMCityGMLModel;

void *GetVMCityGMLModelClass(void)
{
    return calloc(1, sizeof(VMCityGMLModel));
}

void DisposeVMCityGMLModelClass(void *pModel)
{
    free(pModel);
}

/* turns a NUL-terminated UTF-16 string into UTF-8, the file system's form; the caller frees it */
static char *utf16ToUtf8(const uint16_t *strPath)
{
    size_t n = 0;
    while (strPath[n] != 0)
    {
        n++;
    }
    char *strOut = malloc(n * 3 + 1);
    char *p = strOut;
    for (size_t i = 0; i < n; i++)
    {
        uint32_t c = strPath[i];
        if (c >= 0xD800 && c < 0xDC00 && strPath[i + 1] >= 0xDC00 && strPath[i + 1] < 0xE000)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + (strPath[++i] - 0xDC00);
        }
        if (c < 0x80)
        {
            *p++ = (char)c;
        }
        else if (c < 0x800)
        {
            *p++ = (char)(0xC0 | (c >> 6));
            *p++ = (char)(0x80 | (c & 0x3F));
        }
        else if (c < 0x10000)
        {
            *p++ = (char)(0xE0 | (c >> 12));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        }
        else
        {
            *p++ = (char)(0xF0 | (c >> 18));
            *p++ = (char)(0x80 | ((c >> 12) & 0x3F));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *p = 0;
    return strOut;
}

/* returns 1 when the root element of the XML text is a CityModel, with or without a prefix */
static int isCityModelRoot(const char *strText)
{
    const char *p = strText;
    if (strncmp(p, "\xEF\xBB\xBF", 3) == 0)
    {
        p += 3;
    }
    for (;;)
    {
        p += strspn(p, " \t\r\n");
        if (*p != '<')
        {
            return 0;
        }
        const char *strEnd = NULL;
        if (strncmp(p, "<?", 2) == 0)
        {
            strEnd = strstr(p, "?>");
        }
        else if (strncmp(p, "<!--", 4) == 0)
        {
            strEnd = strstr(p, "-->");
        }
        else if (strncmp(p, "<!", 2) == 0)
        {
            strEnd = strchr(p, '>');
        }
        else
        {
            break;
        }
        if (strEnd == NULL)
        {
            return 0;
        }
        p = strchr(strEnd, '>') + 1;
    }
    size_t nName = strcspn(++p, " \t\r\n/>");
    const char *strName = p;
    const char *strColon = memchr(p, ':', nName);
    if (strColon != NULL)
    {
        nName -= strColon + 1 - p;
        strName = strColon + 1;
    }
    return nName == 9 && strncmp(strName, "CityModel", 9) == 0;
}

int LoadVMCityGMLModel(void *pModel, const uint16_t *strPath)
{
    if (pModel == NULL || strPath == NULL)
    {
        return 0;
    }
    VMCityGMLModel *model = pModel;
    char *strFile = utf16ToUtf8(strPath);
    FILE *file = fopen(strFile, "rb");
    free(strFile);
    model->nLoaded = 0;
    if (file == NULL)
    {
        return 0;
    }
    char *strText = NULL;
    size_t nSize = 0;
    size_t nRead;
    char buffer[65536];
    while ((nRead = fread(buffer, 1, sizeof(buffer), file)) > 0)
    {
        strText = realloc(strText, nSize + nRead + 1);
        memcpy(strText + nSize, buffer, nRead);
        nSize += nRead;
    }
    fclose(file);
    if (strText != NULL)
    {
        strText[nSize] = 0;
        model->nLoaded = isCityModelRoot(strText);
        free(strText);
    }
    return model->nLoaded;
}
