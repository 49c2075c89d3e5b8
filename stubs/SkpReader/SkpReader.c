/*
 * Stand-in for SkpReader.dll, the native wrapper of the SketchUp SDK behind 001's
 * Importer/Skp/SketchUpReader (DllImports Read, GetUnitInfo, CleanUp; Cdecl). The SketchUp SDK
 * and its file format can't be had here, so this reads no .skp file: GetUnitInfo answers -1
 * (unit unknown; the importer then keeps metres and says nothing) for every file, readable or
 * not; Read writes no dump and answers 0 (nothing read), so the import reports the file as not
 * readable; CleanUp has nothing to free. Built with cc into bin/libSkpReader.so by
 * 001_AlvoZo/AlvoZo.csproj (Mono finds it for "SkpReader.dll").
 */
#include <stdint.h>

#define EXPORT __attribute__((visibility("default")))

EXPORT int32_t Read(const char *strFile, const char *strTempPath, const char *strSkpLibraryPath, const char *strBinPath, int32_t bReadLines)
{
	(void)strFile; (void)strTempPath; (void)strSkpLibraryPath; (void)strBinPath; (void)bReadLines;
	return 0;
}

EXPORT int32_t GetUnitInfo(const char *strFile)
{
	(void)strFile;
	return -1;
}

EXPORT void CleanUp(void)
{
}
