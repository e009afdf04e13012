/* Stand-in for Windows' user32.dll (the window manager) under Mono, built as libuser32.so:
   only GetForegroundWindow and SetForegroundWindow, which the datalogger's form calls.
   It keeps the window that was last brought to the front. */
#include <stdint.h>

static intptr_t g_hForeground = 0;

intptr_t GetForegroundWindow(void)
{
    return g_hForeground;
}

int SetForegroundWindow(intptr_t hWnd)
{
    if (hWnd == 0)
    {
        return 0;
    }
    g_hForeground = hWnd;
    return 1;
}
