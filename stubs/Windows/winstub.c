/* Stand-in for the Windows API calls the program makes (Shell32.Dll SHGetSpecialFolderPath,
   user32.dll SendMessage), for running under Mono on Linux. Mapped in src/App.config. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_PATH 260
#define CSIDL_PERSONAL 0x0005
#define CSIDL_LOCAL_APPDATA 0x001c
#define CSIDL_COMMON_APPDATA 0x0023

/* PERSONAL is $HOME/Documents; COMMON_APPDATA and LOCAL_APPDATA are $HOME/.local/share. */
int SHGetSpecialFolderPath(void *hwndOwner, char *lpszPath, int nFolder, int fCreate)
{
    const char *home = getenv("HOME");
    const char *sub;
    if (home == NULL)
        home = "";
    switch (nFolder & 0xFF)
    {
    case CSIDL_PERSONAL:
        sub = "/Documents";
        break;
    case CSIDL_LOCAL_APPDATA:
    case CSIDL_COMMON_APPDATA:
        sub = "/.local/share";
        break;
    default:
        lpszPath[0] = '\0';
        return 0;
    }
    snprintf(lpszPath, MAX_PATH, "%s%s", home, sub);
    return 1;
}

/* Mono's TreeView has no native window, so the tree-view message is answered with 0. */
void *SendMessage(void *hWnd, unsigned int msg, void *wParam, void *lParam)
{
    return NULL;
}
