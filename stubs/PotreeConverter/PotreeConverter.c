/* Stand-in for PotreeConverter.dll, the native Potree octree writer behind the DllImports of
 * 010_AlvoZoPANOProcess (Pointcloud/Potree/PotreeConverter.cs: Init, Convert, ConvertEnd,
 * Terminate; cdecl, ANSI strings, BOOL as int). It keeps the points it is given and, on
 * ConvertEnd, writes them as a Potree 1.7 point cloud of one node: <outDir>/pointclouds/<page>/
 * cloud.js (bounding box, spacing, attributes) and data/r/r.bin (positions as scaled integers,
 * then the colour, intensity and classification that were asked for) with its hierarchy r.hrc.
 * It builds no level of detail. Built by 010_AlvoZoPANOProcess/AlvoZo.PANOProcess.csproj with cc
 * into bin/libPotreeConverter.so. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <sys/stat.h>
#include <errno.h>

#define EXPORT __attribute__((visibility("default")))
#define SCALE 0.001

struct conv {
    char *dir;                 /* <outDir>/pointclouds/<page> */
    double bbox[6];            /* max x, y, z, min x, y, z (BoundingBox.ToArray) */
    float spacing;
    int color, intensity, classification, written;
    double *pos; uint8_t *rgb; uint16_t *inten; uint8_t *cls;
    long long n, cap;
};

/* Creates every folder of the path (mkdir -p). */
static int make_dirs(const char *path)
{
    char buf[4096];
    size_t i, len = strlen(path);
    if (len >= sizeof buf) return -1;
    memcpy(buf, path, len + 1);
    for (i = 1; i <= len; i++) {
        if (buf[i] == '/' || buf[i] == 0) {
            char c = buf[i];
            buf[i] = 0;
            if (mkdir(buf, 0777) != 0 && errno != EEXIST) return -1;
            buf[i] = c;
        }
    }
    return 0;
}

static char *join(const char *a, const char *b)
{
    char *s = malloc(strlen(a) + strlen(b) + 2);
    sprintf(s, "%s/%s", a, b);
    return s;
}

EXPORT void *Init(const char *outDir, const char *pageName, float spacing, int level, int append,
                  const double *boundingBox, int outputColor, int outputIntensity, int outputNormal,
                  int outputClassification, int outputTimestamp, int outputToFile)
{
    struct conv *c = calloc(1, sizeof *c);
    char *clouds = join(outDir, "pointclouds");
    c->dir = join(clouds, pageName && *pageName ? pageName : "index");
    free(clouds);
    memcpy(c->bbox, boundingBox, sizeof c->bbox);
    c->spacing = spacing;
    c->color = outputColor;
    c->intensity = outputIntensity;
    c->classification = outputClassification;
    return c;
}

EXPORT void Convert(void *h, int nPoints, const double *pos, const uint8_t *color, const float *normal,
                    const uint16_t *intensity, const uint8_t *classification, const float *timestamp,
                    long long numPointsOverall)
{
    struct conv *c = h;
    long long i;
    if (!c || nPoints <= 0) return;
    if (c->n + nPoints > c->cap) {
        c->cap = (c->n + nPoints) * 2;
        c->pos = realloc(c->pos, c->cap * 3 * sizeof *c->pos);
        c->rgb = realloc(c->rgb, c->cap * 3);
        c->inten = realloc(c->inten, c->cap * sizeof *c->inten);
        c->cls = realloc(c->cls, c->cap);
    }
    for (i = 0; i < nPoints; i++) {
        long long k = c->n + i;
        memcpy(c->pos + 3 * k, pos + 3 * i, 3 * sizeof *pos);
        if (color) memcpy(c->rgb + 3 * k, color + 3 * i, 3); else memset(c->rgb + 3 * k, 255, 3);
        c->inten[k] = intensity && c->intensity ? intensity[i] : 0;
        c->cls[k] = classification ? classification[i] : 0;
    }
    c->n += nPoints;
}

EXPORT void ConvertEnd(void *h)
{
    struct conv *c = h;
    char *data, *r, *file;
    FILE *f;
    long long i;
    double min[3], max[3];
    if (!c || c->written) return;
    c->written = 1;
    min[0] = c->bbox[3]; min[1] = c->bbox[4]; min[2] = c->bbox[5];
    max[0] = c->bbox[0]; max[1] = c->bbox[1]; max[2] = c->bbox[2];

    data = join(c->dir, "data");
    r = join(data, "r");
    if (make_dirs(r) != 0) { free(data); free(r); return; }

    file = join(r, "r.bin");
    if ((f = fopen(file, "wb"))) {
        for (i = 0; i < c->n; i++) {
            int32_t xyz[3];
            int a;
            for (a = 0; a < 3; a++) xyz[a] = (int32_t)((c->pos[3 * i + a] - min[a]) / SCALE);
            fwrite(xyz, sizeof xyz, 1, f);
            if (c->color) { uint8_t rgba[4] = { c->rgb[3 * i], c->rgb[3 * i + 1], c->rgb[3 * i + 2], 255 }; fwrite(rgba, 4, 1, f); }
            if (c->intensity) fwrite(&c->inten[i], 2, 1, f);
            if (c->classification) fwrite(&c->cls[i], 1, 1, f);
        }
        fclose(f);
    }
    free(file);

    file = join(r, "r.hrc");
    if ((f = fopen(file, "wb"))) {
        uint8_t mask = 0;
        uint32_t count = (uint32_t)c->n;
        fwrite(&mask, 1, 1, f);
        fwrite(&count, 4, 1, f);
        fclose(f);
    }
    free(file);

    file = join(c->dir, "cloud.js");
    if ((f = fopen(file, "w"))) {
        fprintf(f, "{\n\t\"version\": \"1.7\",\n\t\"octreeDir\": \"data\",\n\t\"points\": %lld,\n", c->n);
        fprintf(f, "\t\"boundingBox\": {\"lx\": %.6f, \"ly\": %.6f, \"lz\": %.6f, \"ux\": %.6f, \"uy\": %.6f, \"uz\": %.6f},\n",
                min[0], min[1], min[2], max[0], max[1], max[2]);
        fprintf(f, "\t\"tightBoundingBox\": {\"lx\": %.6f, \"ly\": %.6f, \"lz\": %.6f, \"ux\": %.6f, \"uy\": %.6f, \"uz\": %.6f},\n",
                min[0], min[1], min[2], max[0], max[1], max[2]);
        fprintf(f, "\t\"pointAttributes\": [\"POSITION_CARTESIAN\"%s%s%s],\n",
                c->color ? ", \"COLOR_PACKED\"" : "", c->intensity ? ", \"INTENSITY\"" : "",
                c->classification ? ", \"CLASSIFICATION\"" : "");
        fprintf(f, "\t\"spacing\": %.6f,\n\t\"scale\": %g,\n\t\"hierarchyStepSize\": 5\n}\n", c->spacing, SCALE);
        fclose(f);
    }
    free(file);
    free(data);
    free(r);
}

EXPORT void Terminate(void *h)
{
    struct conv *c = h;
    if (!c) return;
    /* The file is written at the latest here, as the wrapper's Dispose expects. */
    ConvertEnd(c);
    free(c->dir); free(c->pos); free(c->rgb); free(c->inten); free(c->cls);
    free(c);
}
