/* Stand-in for Windows' user32 SystemParametersInfoA, which sets the desktop wallpaper there.
   Mono loads it for DllImport("user32") from libuser32.so beside AutoFondo.exe. It sets nothing:
   it prints the call, with the action and the file path it was handed, and reports success. */
#include <stdio.h>

int SystemParametersInfoA(unsigned int uiAction, unsigned int uiParam, char *pvParam, unsigned int fWinIni)
{
	fprintf(stderr, "SystemParametersInfoA(%u, %u, \"%s\", %u)\n", uiAction, uiParam, pvParam ? pvParam : "", fWinIni);
	return 1;
}
