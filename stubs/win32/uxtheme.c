/* Stand-in for uxtheme.dll: the stand-in's windows have no visual styles (themes), so no theme is
   active and SetWindowTheme has nothing to change. */
#include "win32.h"

BOOL IsThemeActive(void) { return 0; }
int32_t SetWindowTheme(intptr_t hwnd, const WCHAR *app_name, const WCHAR *id_list) { return 0; }
