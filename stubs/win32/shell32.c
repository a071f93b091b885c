/* Stand-in for shell32.dll: IsUserAnAdmin answers whether this process runs with administrator
   rights, here whether it runs as root. */
#include "win32.h"
#include <unistd.h>

BOOL IsUserAnAdmin(void) { return geteuid() == 0; }
