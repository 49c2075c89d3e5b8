/* Stand-in for BinaryCcfGenerator.dll, the native writer of the viewer's project file (.ccf)
 * behind the DllImports of 010_AlvoZoPANOProcess (Pointcloud/Reduction/Misc.cs). The real file
 * layout is not known: this one writes the values it is given as "name=value" lines (the parts the
 * project includes, description, password, expiry as Unix time and its offset, customer key, start
 * position and direction), and GetCcf reads them back. SaveCcf answers 0 on success, else 1 with
 * the reason for GetLastErrorMessage. Built by 010_AlvoZoPANOProcess/AlvoZo.PANOProcess.csproj with
 * cc into bin/libBinaryCcfGenerator.so. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <errno.h>

#define EXPORT __attribute__((visibility("default")))

static char last_error[512] = "";

/* The marshaller frees a returned string, so the caller gets its own copy. */
EXPORT char *GetLastErrorMessage(void)
{
    return strdup(last_error);
}

EXPORT int SaveCcf(const char *szFile, int bIncludeCloud, int bIncludePanorama, int bIncludeMesh,
                   int bIncludeMeasuring, int bIncludeFileDb, int bIncludeExport, int bIncludeObject,
                   int bIncludeCollision, const char *szDescription, const char *szPassword,
                   int tsExpiration, int tsExpirationOffset, const char *szCustomerKey,
                   double dStartPosX, double dStartPosY, double dStartPosZ,
                   double dStartDirX, double dStartDirY, double dStartDirZ)
{
    FILE *f = fopen(szFile, "w");
    if (!f) {
        snprintf(last_error, sizeof last_error, "can't write %s: %s", szFile, strerror(errno));
        return 1;
    }
    fprintf(f, "version=3\n");
    fprintf(f, "pointcloud=%d\npanorama=%d\nmesh=%d\nmeasuring=%d\nfiledb=%d\nexport=%d\nobject=%d\ncollision=%d\n",
            bIncludeCloud, bIncludePanorama, bIncludeMesh, bIncludeMeasuring, bIncludeFileDb,
            bIncludeExport, bIncludeObject, bIncludeCollision);
    fprintf(f, "description=%s\npassword=%s\n", szDescription ? szDescription : "", szPassword ? szPassword : "");
    fprintf(f, "expiration=%d\nexpirationoffset=%d\n", tsExpiration, tsExpirationOffset);
    fprintf(f, "customerkey=%s\n", szCustomerKey ? szCustomerKey : "");
    fprintf(f, "startpos=%.17g %.17g %.17g\nstartdir=%.17g %.17g %.17g\n",
            dStartPosX, dStartPosY, dStartPosZ, dStartDirX, dStartDirY, dStartDirZ);
    if (fclose(f) != 0) {
        snprintf(last_error, sizeof last_error, "can't write %s: %s", szFile, strerror(errno));
        return 1;
    }
    last_error[0] = 0;
    return 0;
}

/* Copies a value into a caller's StringBuilder (its capacity is not passed; 256 is the least used). */
static void copy_text(char *dst, const char *src)
{
    if (dst) { strncpy(dst, src, 255); dst[255] = 0; }
}

EXPORT int GetCcf(const char *szFile, int *iVersion, int *bIncludePointcloud, int *bIncludePanorama,
                  int *bIncludeMesh, char *pszDescription, char *pszPassword, char *pszCustomerKey,
                  int *bIncludeMeasuring, int *bIncludeFileDb, int *bIncludeExport, int *bIncludeObject,
                  int *bIncludeCollision, int *tsExpiration, double *dStartPosX, double *dStartPosY,
                  double *dStartPosZ, double *dStartDirX, double *dStartDirY, double *dStartDirZ)
{
    char line[1024];
    FILE *f = fopen(szFile, "r");
    if (!f) {
        snprintf(last_error, sizeof last_error, "can't read %s: %s", szFile, strerror(errno));
        return 1;
    }
    while (fgets(line, sizeof line, f)) {
        char *v = strchr(line, '=');
        if (!v) continue;
        *v++ = 0;
        v[strcspn(v, "\r\n")] = 0;
        if (!strcmp(line, "version")) *iVersion = atoi(v);
        else if (!strcmp(line, "pointcloud")) *bIncludePointcloud = atoi(v);
        else if (!strcmp(line, "panorama")) *bIncludePanorama = atoi(v);
        else if (!strcmp(line, "mesh")) *bIncludeMesh = atoi(v);
        else if (!strcmp(line, "measuring")) *bIncludeMeasuring = atoi(v);
        else if (!strcmp(line, "filedb")) *bIncludeFileDb = atoi(v);
        else if (!strcmp(line, "export")) *bIncludeExport = atoi(v);
        else if (!strcmp(line, "object")) *bIncludeObject = atoi(v);
        else if (!strcmp(line, "collision")) *bIncludeCollision = atoi(v);
        else if (!strcmp(line, "expiration")) *tsExpiration = atoi(v);
        else if (!strcmp(line, "description")) copy_text(pszDescription, v);
        else if (!strcmp(line, "password")) copy_text(pszPassword, v);
        else if (!strcmp(line, "customerkey")) copy_text(pszCustomerKey, v);
        else if (!strcmp(line, "startpos")) sscanf(v, "%lf %lf %lf", dStartPosX, dStartPosY, dStartPosZ);
        else if (!strcmp(line, "startdir")) sscanf(v, "%lf %lf %lf", dStartDirX, dStartDirY, dStartDirZ);
    }
    fclose(f);
    last_error[0] = 0;
    return 0;
}
