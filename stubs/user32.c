/*
 * Stand-in for the three functions of Windows' User32.dll that FrmMain calls, for running under
 * Mono on Linux, where there is no Windows. It answers as Windows does for a window that is alone
 * in the clipboard viewer chain and sends no messages. Built into libUser32.so and libuser32.so.
 */
#include <stdint.h>

/* No other viewer: the next window in the chain is none. */
int SetClipboardViewer(int hWndNewViewer)
{
    (void)hWndNewViewer;
    return 0;
}

/* The chain changed. */
int ChangeClipboardChain(intptr_t hWndRemove, intptr_t hWndNewNext)
{
    (void)hWndRemove;
    (void)hWndNewNext;
    return 1;
}

/* The message counts as handled; nothing is sent. */
intptr_t SendMessage(intptr_t hwnd, int wMsg, intptr_t wParam, intptr_t lParam)
{
    (void)hwnd;
    (void)wMsg;
    (void)wParam;
    (void)lParam;
    return 0;
}
