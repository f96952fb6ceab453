/* Stand-in for User32.dll's GetWindowThreadProcessId, built as libUser32.dll.so beside the program,
   where Mono looks for User32.dll. The Excel stand-in (stubs/Excel) gives the id of its placeholder
   process as its window handle Hwnd: this maps that handle back to the process id, and returns the
   id of the process's main thread, which on Linux is the same number. */
#include <stdint.h>

int GetWindowThreadProcessId(intptr_t hWnd, int *lpdwProcessId)
{
    if (lpdwProcessId)
        *lpdwProcessId = (int)hWnd;
    return (int)hWnd;
}
