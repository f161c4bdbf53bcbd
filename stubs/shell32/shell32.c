/*
 * Stand-in for the Windows shell's shell32.dll under Mono on Linux, where there is no shell.
 * Built by SelriNo.csproj with gcc and placed beside SelriNo.exe as libshell32.so and
 * libShell32.so (the two spellings that FormMain and FormEditFile import).
 * SHChangeNotify has no shell to tell; ExtractIconEx extracts no icon and returns 0, so the
 * file list keeps its document icon.
 */
#include <stddef.h>

void SHChangeNotify(unsigned int wEventId, unsigned int uFlags, void *dwItem1, void *dwItem2)
{
}

int ExtractIconEx(const void *lpszFile, int nIconIndex, void **phIconLarge, void **phIconSmall, int nIcons)
{
	return 0;
}
