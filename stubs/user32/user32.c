/* A stand-in for the Windows API (user32.dll, gdi32.dll) under Mono: the calls SYMELOR and
   WebBrowserDialog import, answered as a plain 96 dpi desktop with no key pressed would.
   Built as libuser32.so beside SYMELOR.exe; SYMELOR.exe.config maps both DLL names to it. */
#include <stdint.h>
#include <string.h>

#define LOGPIXELSX 88
#define LOGPIXELSY 90

int SetProcessDPIAware(void) { return 1; }

/* The screen's device context: any handle that is not null. */
void *GetWindowDC(void *hwnd) { return (void *)1; }

int ReleaseDC(void *hwnd, void *hdc) { return 1; }

int GetDeviceCaps(void *hdc, int index)
{
	return (index == LOGPIXELSX || index == LOGPIXELSY) ? 96 : 0;
}

uint16_t GetAsyncKeyState(int vKey) { return 0; }

int16_t GetKeyState(int nVirtKey) { return 0; }

int GetKeyboardState(uint8_t *lpKeyState)
{
	memset(lpKeyState, 0, 256);
	return 1;
}

/* No input can be injected here: none of the events is inserted. */
uint32_t SendInput(uint32_t nInputs, void *pInputs, int cbSize) { return 0; }

/* The form shows and hides as usual, without the animation. */
int AnimateWindow(void *hwnd, int dwTime, int dwFlags) { return 1; }

int MessageBeep(int uType) { return 1; }
