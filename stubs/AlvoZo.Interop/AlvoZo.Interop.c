/* Stand-in for AlvoZo.Interop.dll, the native 3D engine (a renderer) behind the DllImports of
 * 019_AlvoZo (AlvoZoNET, FileDatabase). It renders nothing. It exports every function that the
 * wrapper declares (cdecl, ANSI strings): Initialize keeps its callbacks and reports completion,
 * the Set...Callback functions keep their pointers, setters keep their values and the matching
 * getters return them (neutral zero/empty defaults otherwise), text goes into the caller's buffer
 * NUL-terminated within its size, LoadModel reports loaded (or failed for a missing path),
 * SaveScreenshot writes a blank BMP, exports report progress and done, measurements, boxes and
 * objects keep their points and counts, the FileDatabase functions keep blobs in SQLite, and a
 * model folder's panoramas.txt gives its panorama images (see "panoramas" below).
 * Built by 019_AlvoZo/AlvoZo.NET.csproj with cc into bin/libAlvoZo.Interop.so. */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdarg.h>
#include <float.h>
#include <math.h>
#include <unistd.h>
#include <pthread.h>
#include <sys/stat.h>
#include <sys/socket.h>
#include <netdb.h>
#include <sqlite3.h>
#include <dlfcn.h>

#define EXPORT __attribute__((visibility("default")))
/* The smallest buffer any caller hands in (StringBuilder(256)); GetApplicationState passes its own. */
#define TEXT_SIZE 256

/* One kept value set: numbers, a text and a point list, found by its key ("Name|index|category"). */
struct ent { char *k; double v[8]; char *s; double *p; int n; struct ent *next; };
static struct ent *entries, empty = { 0, { 0 }, "", 0, 0, 0 };
static pthread_mutex_t mtx = PTHREAD_MUTEX_INITIALIZER;

/* Looks the key up; with bCreate a missing key gets a new zeroed entry, else the shared empty one. */
static struct ent *E(int bCreate, const char *fmt, ...)
{
	char k[1024]; va_list ap; struct ent *e;
	va_start(ap, fmt); vsnprintf(k, sizeof k, fmt, ap); va_end(ap);
	pthread_mutex_lock(&mtx);
	for (e = entries; e && strcmp(e->k, k); e = e->next);
	if (!e && bCreate) { e = calloc(1, sizeof *e); e->k = strdup(k); e->s = strdup(""); e->next = entries; entries = e; }
	pthread_mutex_unlock(&mtx);
	return e ? e : &empty;
}
static void STR(struct ent *e, const char *s) { char *o = e->s; e->s = strdup(s ? s : ""); free(o); }
static void text(char *sb, const char *s, int iSize) { if (sb && iSize > 0) { snprintf(sb, iSize, "%s", s ? s : ""); } }
#define TXT(sb, s) text(sb, s, TEXT_SIZE)

typedef void (*vcb)(void);
typedef void (*icb)(int32_t);
typedef void (*fcb)(float);
typedef void (*epcb)(int32_t, int32_t, int32_t, int32_t);
typedef void (*edcb)(int32_t, int32_t, int32_t, double, double, double);
typedef void (*xcb)(int32_t, int32_t, int32_t);
#define CB(n) static void *cb##n; EXPORT void Set##n##Callback(void *p) { cb##n = p; }
#define CALL(n, t, ...) do { if (cb##n) ((t)cb##n)(__VA_ARGS__); } while (0)

/* ---- callback registrations ---- */
CB(CameraModified) CB(CameraModified2) CB(Error) CB(ModelError) CB(PanoramaMetadataLoaded) CB(MeshMetadataLoaded)
CB(ModelLoaded) CB(ModelLoadingFailed) CB(ModelClosed) CB(PanoramaModePreparing) CB(PanoramaModeEntered)
CB(PanoramaModeLeft) CB(PanoramaImageLoaded) CB(PanoramaImageLoadingFailed) CB(MeasurementStarted)
CB(MeasurementStopped) CB(MeasurementSegmentAdded) CB(MeasurementUpdated) CB(MeasurementSaved)
CB(MeasurementSelected) CB(MeasurementDraggingStarted) CB(MeasurementDraggingStopped) CB(ObjectEditStarted)
CB(ObjectEditStopped) CB(ObjectUpdated) CB(ObjectSelected) CB(FeatureSelected) CB(FeatureDoubleClick)
CB(FeatureLayerCreated) CB(FeatureLayerCreationFailed) CB(FeatureLayerRetrievalDone) CB(FeatureLayersUpdated)
CB(ExportDone) CB(ExportProgress) CB(CollisionProgress) CB(CollisionDone) CB(StreamingStarted) CB(StreamingStopped)
CB(InitializationComplete) CB(InitializationFailed) CB(SettingsChanged) CB(ScreenshotSaved)
CB(ObjectContextMenuRequested) CB(ApplicationContextMenuRequested) CB(ActiveVariantsChanged)
CB(ProfileParametersChanged)

/* ---- setters keep their values, getters return them; the rest answer neutrally ---- */
EXPORT void CleanUp(void) { }
EXPORT void SetDebugMode(int32_t iEnabled) { E(1, "DebugMode")->v[0] = iEnabled; }
EXPORT int32_t IsInDebugMode(void) { return (int32_t)E(0, "DebugMode")->v[0]; }
EXPORT void GetLastSimpleError(char* sb) { TXT(sb, ""); }
EXPORT int32_t GetLastModelError(char* sb) { TXT(sb, ""); return 0; }
EXPORT int32_t GetSelectedFeature(char* sbId, char* sbCategory, char* sbAction) { TXT(sbId, ""); TXT(sbCategory, ""); TXT(sbAction, ""); return 0; }
/* The stand-in has no feature in focus: the caller's values stand. */
EXPORT int32_t GetFocusFeature(int32_t *piId, char *sbContext, char *sbDataSource, int32_t *pbBase) { TXT(sbContext, ""); TXT(sbDataSource, ""); return 0; }
EXPORT void GetDoubleClickedFeature(char* sbId, char* sbCategory, char* sbAction) { TXT(sbId, ""); TXT(sbCategory, ""); TXT(sbAction, ""); }
/* The layer that CreateFeatureLayerAsync created last, or failed to: its name, category and source. */
static char createdLayer[3][1024];
EXPORT void GetCreatedFeatureLayer(char* sbLayer, char* sbCategory, char* sbSource) { TXT(sbLayer, createdLayer[0]); TXT(sbCategory, createdLayer[1]); TXT(sbSource, createdLayer[2]); }
EXPORT void GetRequestedObjectContextMenuProperties(char* sbId, char* sbCategory) { TXT(sbId, ""); TXT(sbCategory, ""); }
EXPORT void RequestRender(void) { }
EXPORT void SaveGeoreferencedOrthoView(const char* strFilename) { }
EXPORT int32_t IsUsingRefDevice(void) { return 0; }
EXPORT int32_t IsUsingSoftwareVertexProcessing(void) { return 0; }
EXPORT int32_t IsUsingShaders(void) { return 0; }
EXPORT int32_t GetMaxMultiSampling(void) { return 0; }
EXPORT int32_t GetEffectCount(void) { return 0; }
EXPORT int32_t GetEffectName(int32_t iIndex, char* sbName) { TXT(sbName, ""); return 0; }
EXPORT int32_t GetActiveEffect(void) { return (int32_t)E(0, "ActiveEffect")->v[0]; }
EXPORT int32_t SetActiveEffect(int32_t iIndex) { struct ent *e = E(1, "ActiveEffect"); e->v[0] = iIndex; return 1; }
/* The device's largest point size (its caps' MaxPointSize): the stand-in draws none, so it answers a common device's 256. */
EXPORT int32_t GetMaxPointSize(void) { return 256; }
EXPORT void CommenceLoading(void) { }
EXPORT void SetTransformedRasterLayerExtent(double dMapMinX, double dMapMinY, double dMapMaxX, double dMapMaxY, int32_t iMinX, int32_t iMinY, int32_t iMaxX, int32_t iMaxY, double dModelLowerLeftX, double dModelLowerLeftY, double dModelUpperLeftX, double dModelUpperLeftY, double dModelUpperRightX, double dModelUpperRightY, double dModelLowerRightX, double dModelLowerRightY) { }
EXPORT double GetModelMinX(void) { return 0; }
EXPORT double GetModelMaxX(void) { return 0; }
EXPORT double GetModelMinY(void) { return 0; }
EXPORT double GetModelMaxY(void) { return 0; }
EXPORT float GetModelMinHeight(void) { return 0; }
EXPORT float GetModelMaxHeight(void) { return 0; }
EXPORT double GetModelArea(void) { return 0; }
EXPORT int64_t GetModelPointCount(void) { return 0; }
EXPORT int32_t GetModelTileCount(void) { return 0; }
/* ---- panoramas: a model's panorama metadata is the text file panoramas.txt in the model's folder (the
 * model folder itself, or the folder of the model file), one image a line in the layout that
 * SavePanoramaMetadataToText writes: index route timestamp filename x y z yaw pitch roll. Route offsets
 * (SetPanoramaRouteOffsets) are added to the positions and angles of their route's images when saved. ---- */
struct pano { int route; double ts; char file[512]; double v[6]; };
static struct pano *panos;
static int nPanos;
static char panoDir[1024];
typedef void (*iicb)(int32_t, int32_t);
static int loadPanoramas(const char *strUrl)
{
	char path[1024], line[2048]; struct stat st; FILE *f; struct pano p; int i;
	free(panos); panos = 0; nPanos = 0;
	if (!strUrl || stat(strUrl, &st) != 0) return 0;
	if (S_ISDIR(st.st_mode)) snprintf(panoDir, sizeof panoDir, "%s", strUrl);
	else { const char *sl = strrchr(strUrl, '/'); snprintf(panoDir, sizeof panoDir, "%.*s", sl ? (int)(sl - strUrl) : 1, sl ? strUrl : "."); }
	snprintf(path, sizeof path, "%s/panoramas.txt", panoDir);
	if (!(f = fopen(path, "r"))) return 0;
	while (fgets(line, sizeof line, f))
		if (sscanf(line, "%d %d %lf %511s %lf %lf %lf %lf %lf %lf", &i, &p.route, &p.ts, p.file, &p.v[0], &p.v[1], &p.v[2], &p.v[3], &p.v[4], &p.v[5]) == 10)
		{ panos = realloc(panos, (nPanos + 1) * sizeof *panos); panos[nPanos++] = p; }
	fclose(f);
	return nPanos;
}
/* Writes the images with their routes' offsets added; 0 where no metadata is loaded or the file can't be written. */
static int32_t savePanoramas(const char *strFilename)
{
	FILE *f; int i;
	if (!nPanos || !strFilename || !(f = fopen(strFilename, "w"))) return 0;
	for (i = 0; i < nPanos; i++)
	{
		struct ent *o = E(0, "PanoramaRouteOffset|%d", panos[i].route);
		fprintf(f, "%d %d %.3f %s %.6f %.6f %.6f %.6f %.6f %.6f\n", i, panos[i].route, panos[i].ts, panos[i].file,
			panos[i].v[0] + o->v[3], panos[i].v[1] + o->v[4], panos[i].v[2] + o->v[5], panos[i].v[3] + o->v[0], panos[i].v[4] + o->v[1], panos[i].v[5] + o->v[2]);
	}
	fclose(f);
	return 1;
}
#define PANO(i) ((i) >= 0 && (i) < nPanos)
EXPORT int32_t GetCurrentPanoramaImageIndex(void);
/* The path of an image's file: its filename is relative to the model's folder. */
static void panoPath(int i, char *path, int iSize) { snprintf(path, iSize, "%s/%s", panoDir, panos[i].file); }
/* Width and height of a JPEG image from its start-of-frame marker; 0 where the file is no JPEG. */
static int jpegSize(const char *path, int *w, int *h)
{
	unsigned char b[9]; int c, len; FILE *f = fopen(path, "rb");
	*w = *h = 0;
	if (!f) return 0;
	if (fgetc(f) != 0xFF || fgetc(f) != 0xD8) { fclose(f); return 0; }
	while ((c = fgetc(f)) == 0xFF)
	{
		while ((c = fgetc(f)) == 0xFF);
		if (c == EOF || fread(b, 1, 2, f) != 2) break;
		len = b[0] << 8 | b[1];
		if (c >= 0xC0 && c <= 0xCF && c != 0xC4 && c != 0xC8 && c != 0xCC)
		{
			if (fread(b, 1, 5, f) == 5) { *h = b[1] << 8 | b[2]; *w = b[3] << 8 | b[4]; }
			break;
		}
		fseek(f, len - 2, SEEK_CUR);
	}
	fclose(f);
	return *w > 0;
}
static int currentSize(int *w, int *h) { char path[1536]; int i = GetCurrentPanoramaImageIndex(); if (!PANO(i)) { *w = *h = 0; return 0; } panoPath(i, path, sizeof path); return jpegSize(path, w, h); }
/* The part of the current image in view, in image pixels, corners clockwise from top left: the camera
 * (view 0) looks along its direction with the zoom factor (45, radians; 0.785 where unset) as its
 * horizontal field of view and three quarters of it vertically. Column 0 lies at 180 degrees, the
 * middle row on the horizon. */
static int32_t viewportPoint(int iIndex, int bY)
{
	int w, h; double dX, dY, dZ, fov, yaw, pitch, c;
	if (!currentSize(&w, &h) || iIndex < 0 || iIndex > 3) return 0;
	dX = E(0, "CameraDirection|0")->v[0]; dY = E(0, "CameraDirection|0")->v[1]; dZ = E(0, "CameraDirection|0")->v[2];
	fov = E(0, "Factor|45")->v[0] > 0 ? E(0, "Factor|45")->v[0] * 57.29577951308232 : 45.0;
	yaw = atan2(dY, dX) * 57.29577951308232; pitch = atan2(dZ, sqrt(dX * dX + dY * dY)) * 57.29577951308232;
	if (!bY) { c = (180.0 - yaw) / 360.0 * w; return (int32_t)(c + ((iIndex == 1 || iIndex == 2) ? 1 : -1) * fov / 720.0 * w); }
	c = (0.5 - pitch / 180.0) * h; return (int32_t)(c + (iIndex >= 2 ? 1 : -1) * fov * 0.75 / 360.0 * h);
}
EXPORT int32_t GetModelPanoramaCount(void) { return nPanos; }
EXPORT double GetModelPanoramaRouteLength(void) { return 0; }
EXPORT float GetModelTileSize(void) { return 0; }
EXPORT void GetModelDescription(char* sbDescription) { TXT(sbDescription, ""); }
EXPORT int32_t HasModelTimestamps(void) { return 0; }
EXPORT int32_t HasModelIntensity(void) { return 0; }
EXPORT int32_t IsModelPrivate(void) { return 0; }
EXPORT int32_t IsModelPasswordProtected(void) { return 0; }
EXPORT int32_t GetFeatureCount(void) { return 0; }
EXPORT int32_t GetFeature(int32_t iIndex) { return 0; }
/* A model has the panorama feature (CF_PANORAMA, 1) where it has panorama metadata; its other features (its
 * permissions: measuring, objects, ...) come from its metadata, which the stand-in doesn't read: SetModelFeature
 * (the stand-in's own export, for tests and runs by hand) gives them, none until then. */
EXPORT int32_t HasFeature(int32_t iFeature) { return (iFeature == 1 && nPanos > 0) || E(0, "ModelFeature|%d", iFeature)->v[0]; }
EXPORT void SetModelFeature(int32_t iFeature, int32_t bHas) { E(1, "ModelFeature|%d", iFeature)->v[0] = bHas; }
/* The model's SRID comes from its metadata, which the stand-in doesn't read: the model folder's metadata.txt
 * or SetModelSrid (the stand-in's own export, for tests and runs by hand) gives it, 0 until then. */
EXPORT int32_t GetModelSrid(void) { return (int32_t)E(0, "ModelSrid")->v[0]; }
EXPORT void SetModelSrid(int32_t iSrid) { E(1, "ModelSrid")->v[0] = iSrid; }
EXPORT double GetModelGeoReferenceX(void) { return 0; }
EXPORT double GetModelGeoReferenceY(void) { return 0; }
EXPORT double GetModelGeoReferenceZ(void) { return 0; }
/* Navigating puts the camera of the main view at the position (no flight) and reports the camera modified. */
typedef void (*cmcb)(int32_t, double, double, double, float);
EXPORT void NavigateToPosition(double dPosX, double dPosY, double dPosZ, int32_t iDuration) { struct ent *e = E(1, "CameraPosition|0"); e->v[0] = dPosX; e->v[1] = dPosY; e->v[2] = dPosZ; CALL(CameraModified, cmcb, 0, dPosX, dPosY, dPosZ, 0); }
EXPORT void NavigateToPositionDirection(double dPosX, double dPosY, double dPosZ, double dDirX, double dDirY, double dDirZ, int32_t iDuration) { NavigateToPosition(dPosX, dPosY, dPosZ, iDuration); }
EXPORT void BeginExternalInput(void) { }
EXPORT void EndExternalInput(void) { }
EXPORT int32_t SetCameraEnabled(int32_t iView, void* hWnd, int32_t bEnable) { struct ent *e = E(1, "CameraEnabled|%d", iView); e->v[0] = bEnable; return 1; }
EXPORT int32_t IsCameraEnabled(int32_t iView) { return (int32_t)E(0, "CameraEnabled|%d", iView)->v[0]; }
EXPORT void SetCameraSynchronized(int32_t iView, int32_t bSync) { struct ent *e = E(1, "CameraSynchronized|%d", iView); e->v[0] = bSync; }
EXPORT int32_t IsCameraSynchronized(int32_t iView) { return (int32_t)E(0, "CameraSynchronized|%d", iView)->v[0]; }
EXPORT int32_t SetCameraMaintainNorthAlignment(int32_t iView, int32_t bMaintain) { return 1; }
EXPORT int32_t IsCameraMaintainingNorthAlignment(int32_t iView) { return 0; }
EXPORT void ModifyCamera(float fRotateLeftRight, float fRotateUpDown, float fMoveForwardBackward, float fMoveUpDown, float fMoveLeftRight) { }
EXPORT void SetCameraPosition(int32_t iView, double dX, double dY, double dZ) { struct ent *e = E(1, "CameraPosition|%d", iView); e->v[0] = dX; e->v[1] = dY; e->v[2] = dZ; }
EXPORT double GetCameraPositionX(int32_t iView) { return (double)E(0, "CameraPosition|%d", iView)->v[0]; }
EXPORT double GetCameraPositionY(int32_t iView) { return (double)E(0, "CameraPosition|%d", iView)->v[1]; }
EXPORT double GetCameraPositionZ(int32_t iView) { return (double)E(0, "CameraPosition|%d", iView)->v[2]; }
EXPORT void SetCameraDirection(int32_t iView, double dX, double dY, double dZ) { struct ent *e = E(1, "CameraDirection|%d", iView); e->v[0] = dX; e->v[1] = dY; e->v[2] = dZ; }
EXPORT double GetCameraDirectionX(int32_t iView) { return (double)E(0, "CameraDirection|%d", iView)->v[0]; }
EXPORT double GetCameraDirectionY(int32_t iView) { return (double)E(0, "CameraDirection|%d", iView)->v[1]; }
EXPORT double GetCameraDirectionZ(int32_t iView) { return (double)E(0, "CameraDirection|%d", iView)->v[2]; }
EXPORT void SetCameraTarget(int32_t iView, double dX, double dY, double dZ) { }
EXPORT void ResetCamera(void) { }
EXPORT float GetTerrainLevel(void) { return 0; }
EXPORT float GetTerrainLevelAtPosition(double dPosX, double dPosY, double dPosZ) { return 0; }
EXPORT int32_t SetFactor(int32_t iId, float fFactor) { struct ent *e = E(1, "Factor|%d", iId); e->v[0] = fFactor; return 1; }
/* Until set, the point size (CS_CLOUD_POINT_SIZE, 18) is the device's default of one pixel. */
EXPORT float GetFactor(int32_t iId) { struct ent *e = E(0, "Factor|%d", iId); return e == &empty && iId == 18 ? 1.0f : (float)e->v[0]; }
EXPORT int32_t SetVector(int32_t iId, double dX, double dY, double dZ) { struct ent *e = E(1, "Vector|%d", iId); e->v[0] = dX; e->v[1] = dY; e->v[2] = dZ; return 1; }
EXPORT double GetVectorX(int32_t iId) { return (double)E(0, "Vector|%d", iId)->v[0]; }
EXPORT double GetVectorY(int32_t iId) { return (double)E(0, "Vector|%d", iId)->v[1]; }
EXPORT double GetVectorZ(int32_t iId) { return (double)E(0, "Vector|%d", iId)->v[2]; }
EXPORT int32_t SetColor(int32_t iId, int32_t iR, int32_t iG, int32_t iB, int32_t iA) { struct ent *e = E(1, "Color|%d", iId); e->v[0] = iR; e->v[1] = iG; e->v[2] = iB; e->v[3] = iA; return 1; }
EXPORT int32_t GetColorRed(int32_t iId) { return (int32_t)E(0, "Color|%d", iId)->v[0]; }
EXPORT int32_t GetColorGreen(int32_t iId) { return (int32_t)E(0, "Color|%d", iId)->v[1]; }
EXPORT int32_t GetColorBlue(int32_t iId) { return (int32_t)E(0, "Color|%d", iId)->v[2]; }
EXPORT int32_t GetColorAlpha(int32_t iId) { return (int32_t)E(0, "Color|%d", iId)->v[3]; }
EXPORT int32_t SetMode(int32_t iId, int32_t iMode) { struct ent *e = E(1, "Mode|%d", iId); e->v[0] = iMode; return 1; }
EXPORT int32_t GetMode(int32_t iId) { return (int32_t)E(0, "Mode|%d", iId)->v[0]; }
EXPORT int32_t SetVisible(int32_t iId, int32_t bVisible) { struct ent *e = E(1, "Visible|%d", iId); e->v[0] = bVisible; return 1; }
EXPORT int32_t IsVisible(int32_t iId) { return (int32_t)E(0, "Visible|%d", iId)->v[0]; }
EXPORT float GetCurrentPanoramaImageSpeed(void) { return 0; }
EXPORT int32_t GetCurrentPanoramaImageRouteTimestamp(void) { return 0; }
EXPORT int32_t GetCurrentPanoramaImageTimestamp(void) { int i = GetCurrentPanoramaImageIndex(); return PANO(i) ? (int32_t)panos[i].ts : 0; }
EXPORT int32_t GetCurrentPanoramaImageTimestampTrigger(void) { return 0; }
/* -1 outside the panoramas: before any image was entered and after ExitPanoramaMode. */
EXPORT int32_t GetCurrentPanoramaImageIndex(void) { struct ent *e = E(0, "CurrentPanoramaImageIndex"); return e == &empty ? -1 : (int32_t)e->v[0]; }
EXPORT int32_t GetPanoramaSphereType(void) { return 0; }
EXPORT int32_t GetPanoramaCameraNameCount(void) { return 0; }
EXPORT int32_t GetPanoramaCameraName(int32_t iIndex, char* sbFilename) { TXT(sbFilename, ""); return 0; }
EXPORT int32_t GetPanoramaCameraNameIndex(int32_t iIndex) { return 0; }
/* The stand-in's panoramas are single spheres: no image has an overlapping neighbour. */
EXPORT int32_t GetPanoramaImageNeighbour1Index(int32_t iIndex) { return -1; }
EXPORT int32_t GetPanoramaImageNeighbour2Index(int32_t iIndex) { return 0; }
EXPORT int32_t IsCurrentPanoramaImageExternal(void) { return 0; }
EXPORT int32_t GetCurrentPanoramaImageFilename(char* sbFilename) { int i = GetCurrentPanoramaImageIndex(); TXT(sbFilename, PANO(i) ? panos[i].file : ""); return PANO(i) ? 1 : -1; }
/* Going to an image of the loaded ones reports it entered, as the engine does once it is shown. */
EXPORT int32_t SetCurrentPanoramaImageIndex(int32_t iIndex, int32_t bExternal) { struct ent *e = E(1, "CurrentPanoramaImageIndex"); e->v[0] = iIndex; e->v[1] = bExternal; if (PANO(iIndex)) CALL(PanoramaModeEntered, iicb, iIndex, bExternal); return 1; }
EXPORT int32_t SetCurrentPanoramaImageIndexWithTarget(int32_t iIndex, int32_t bExternal, double dX, double dY, double dZ) { return SetCurrentPanoramaImageIndex(iIndex, bExternal); }
EXPORT int32_t GetNearestPanoramaImage(double dX, double dY, double dZ, float fMaxDistance) { return 0; }
/* Steps within the loaded images and reports the new image entered; 0 at either end. */
static int32_t step(int iStep)
{
	int i = GetCurrentPanoramaImageIndex() + iStep;
	if (!PANO(i)) return 0;
	return SetCurrentPanoramaImageIndex(i, 0);
}
EXPORT int32_t GoNextPanoramaImage(void) { return step(1); }
EXPORT int32_t GoPreviousPanoramaImage(void) { return step(-1); }
EXPORT void ReloadCurrentPanoramaImage(void) { }
/* Leaves the current image for the free camera and reports the panorama mode left. */
EXPORT void ExitPanoramaMode(void) { if (GetCurrentPanoramaImageIndex() >= 0) { E(1, "CurrentPanoramaImageIndex")->v[0] = -1; CALL(PanoramaModeLeft, vcb); } }
EXPORT int32_t GetPanoramaImageWidth(void) { int w, h; currentSize(&w, &h); return w; }
EXPORT int32_t GetPanoramaImageHeight(void) { int w, h; currentSize(&w, &h); return h; }
EXPORT int32_t GetPanoramaImageRoute(int32_t iIndex) { return PANO(iIndex) ? panos[iIndex].route : -1; }
EXPORT void SetPanoramaRouteOffsets(int32_t iRoute, float fYawOffset, float fPitchOffset, float fRollOffset, float fPosOffsetX, float fPosOffsetY, float fPosOffsetZ) { struct ent *e = E(1, "PanoramaRouteOffset|%d", iRoute); e->v[0] = fYawOffset; e->v[1] = fPitchOffset; e->v[2] = fRollOffset; e->v[3] = fPosOffsetX; e->v[4] = fPosOffsetY; e->v[5] = fPosOffsetZ; }
EXPORT float GetPanoramaRouteOffsetYaw(int32_t iRoute) { return (float)E(0, "PanoramaRouteOffset|%d", iRoute)->v[0]; }
EXPORT float GetPanoramaRouteOffsetPitch(int32_t iRoute) { return (float)E(0, "PanoramaRouteOffset|%d", iRoute)->v[1]; }
EXPORT float GetPanoramaRouteOffsetRoll(int32_t iRoute) { return (float)E(0, "PanoramaRouteOffset|%d", iRoute)->v[2]; }
EXPORT float GetPanoramaRouteOffsetX(int32_t iRoute) { return (float)E(0, "PanoramaRouteOffset|%d", iRoute)->v[3]; }
EXPORT float GetPanoramaRouteOffsetY(int32_t iRoute) { return (float)E(0, "PanoramaRouteOffset|%d", iRoute)->v[4]; }
EXPORT float GetPanoramaRouteOffsetZ(int32_t iRoute) { return (float)E(0, "PanoramaRouteOffset|%d", iRoute)->v[5]; }
EXPORT float GetPanoramaOrientationYaw(int32_t iIndex) { return 0; }
EXPORT float GetPanoramaOrientationPitch(int32_t iIndex) { return 0; }
EXPORT float GetPanoramaOrientationRoll(int32_t iIndex) { return 0; }
EXPORT int32_t GetPanoramaImageFilename(int32_t iIndex, char* sbFilename) { TXT(sbFilename, PANO(iIndex) ? panos[iIndex].file : ""); return PANO(iIndex) ? 1 : -1; }
EXPORT float GetPanoramaImageTimestamp(int32_t iIndex) { return PANO(iIndex) ? (float)panos[iIndex].ts : 0; }
EXPORT double GetPanoramaImagePositionX(int32_t iIndex) { return PANO(iIndex) ? panos[iIndex].v[0] : 0; }
EXPORT double GetPanoramaImagePositionY(int32_t iIndex) { return PANO(iIndex) ? panos[iIndex].v[1] : 0; }
EXPORT double GetPanoramaImagePositionZ(int32_t iIndex) { return PANO(iIndex) ? panos[iIndex].v[2] : 0; }
EXPORT int32_t GetPanoramaRouteStartImageIndex(int32_t iIndex) { return 0; }
EXPORT int32_t GetPanoramaRouteEndImageIndex(int32_t iIndex) { return 0; }
EXPORT int32_t SavePanoramaMetadata(const char* strNewFilename) { return savePanoramas(strNewFilename); }
EXPORT int32_t SavePanoramaMetadataToText(const char* strFilename) { return savePanoramas(strFilename); }
/* Writes the loaded images (route offsets added, as SavePanoramaMetadata does) into a new SpatiaLite database through
 * Debian's mod_spatialite: table fotos, one row an image, IdFotos its index, its 3-D point in the model's SRID (Geometry)
 * and in web mercator (EPSG3857X/Y_PointOnModel, NULL where the SRID gives no transform), Visible unset. The stand-in's
 * images are single spheres, so bMergeDuorama changes nothing. 1 on success, 0 without metadata or on failure. */
EXPORT int32_t SavePanoramaMetadataToSpatialDb(const char* strDbFilename, int32_t bMergeDuorama)
{
	sqlite3 *db = NULL; sqlite3_stmt *st = NULL; char sql[512]; int i, ok;
	if (!nPanos || sqlite3_open(strDbFilename, &db) != SQLITE_OK) { sqlite3_close(db); return 0; }
	sqlite3_enable_load_extension(db, 1);
	snprintf(sql, sizeof sql, "SELECT load_extension('mod_spatialite'); SELECT InitSpatialMetadata(1); CREATE TABLE fotos (IdFotos INTEGER, Route INTEGER, "
		"Timestamp REAL, Filename TEXT, Visible INTEGER, EPSG3857X_PointOnModel REAL, EPSG3857Y_PointOnModel REAL); "
		"SELECT AddGeometryColumn('fotos', 'Geometry', %d, 'POINT', 'XYZ'); BEGIN;", GetModelSrid());
	ok = sqlite3_exec(db, sql, 0, 0, 0) == SQLITE_OK && sqlite3_prepare_v2(db, "INSERT INTO fotos (IdFotos, Route, Timestamp, Filename, Geometry) "
		"VALUES (?, ?, ?, ?, MakePointZ(?, ?, ?, ?))", -1, &st, NULL) == SQLITE_OK;
	for (i = 0; ok && i < nPanos; i++)
	{
		struct ent *o = E(0, "PanoramaRouteOffset|%d", panos[i].route);
		sqlite3_reset(st);
		sqlite3_bind_int(st, 1, i); sqlite3_bind_int(st, 2, panos[i].route); sqlite3_bind_double(st, 3, panos[i].ts); sqlite3_bind_text(st, 4, panos[i].file, -1, SQLITE_TRANSIENT);
		sqlite3_bind_double(st, 5, panos[i].v[0] + o->v[3]); sqlite3_bind_double(st, 6, panos[i].v[1] + o->v[4]); sqlite3_bind_double(st, 7, panos[i].v[2] + o->v[5]); sqlite3_bind_int(st, 8, GetModelSrid());
		ok = sqlite3_step(st) == SQLITE_DONE;
	}
	sqlite3_finalize(st);
	ok = ok && sqlite3_exec(db, "UPDATE fotos SET EPSG3857X_PointOnModel = X(Transform(Geometry, 3857)), EPSG3857Y_PointOnModel = Y(Transform(Geometry, 3857)); COMMIT;", 0, 0, 0) == SQLITE_OK;
	sqlite3_close(db);
	return ok;
}
EXPORT void SavePanoramaImage(const char* strFilename) { }
/* ---- measuring: StartMeasurement opens a measurement of its type in its category (the category's next index,
 * shown, MeasurementStarted); each point picked in the 3D view is added to it (PickMeasurementPoint, the stand-in's own
 * export standing in for the user's click, for tests and runs by hand: MeasurementSegmentAdded); StopMeasurement
 * ends it (MeasurementStopped with its length and height difference), cancelled it is dropped (index -1). The
 * category of the measurement last started is the one that GetLastMeasurementCategory gives. ---- */
typedef void (*mucb)(int32_t, int32_t, float, float, float, float);
static int32_t next(const char *strKind, const char *strCategory);
/* Length of a measurement's line through its points, in 3D or in x and y only. */
static double length(int32_t iIndex, const char *strCategory, int b3d)
{
	struct ent *e = E(0, "Measurement|%d|%s", iIndex, strCategory); double d = 0, dx, dy, dz; int i;
	for (i = 1; i < e->n; i++) { dx = e->p[3 * i] - e->p[3 * i - 3]; dy = e->p[3 * i + 1] - e->p[3 * i - 2]; dz = b3d ? e->p[3 * i + 2] - e->p[3 * i - 1] : 0; d += sqrt(dx * dx + dy * dy + dz * dz); }
	return d;
}
static float rise(struct ent *e) { return e->n > 1 ? (float)(e->p[3 * e->n - 1] - e->p[2]) : 0; }
/* A new measurement is shown, in the measurement colour (CS_MEASUREMENT_COLOR, 57) as last set; until one is set, in
 * opaque yellow, the measuring tool's default colour. */
static void shown(int32_t iIndex, const char *strCategory)
{
	struct ent *c = E(0, "Color|57"), *e = E(1, "MeasurementColor|%d|%s", iIndex, strCategory);
	E(1, "MeasurementVisible|%d|%s", iIndex, strCategory)->v[0] = 1;
	if (c == &empty) { e->v[0] = e->v[1] = e->v[3] = 255; e->v[2] = 0; } else memcpy(e->v, c->v, 4 * sizeof *e->v);
}
EXPORT int32_t StartMeasurement(int32_t iType, const char* strCategory, float fOffset)
{
	struct ent *m = E(1, "Measuring"), *e;
	if (m->v[0]) return 0;
	STR(m, strCategory); m->v[0] = 1; m->v[1] = next("Measurement", strCategory); m->v[2] = iType;
	e = E(1, "Measurement|%d|%s", (int32_t)m->v[1], strCategory); e->v[0] = iType; e->v[1] = e->v[2] = 0; e->n = 0;
	shown((int32_t)m->v[1], strCategory);
	CALL(MeasurementStarted, iicb, (int32_t)m->v[1], iType);
	return 1;
}
EXPORT int32_t PickMeasurementPoint(double dX, double dY, double dZ)
{
	struct ent *m = E(0, "Measuring"), *e;
	if (!m->v[0]) return 0;
	e = E(1, "Measurement|%d|%s", (int32_t)m->v[1], m->s);
	e->p = realloc(e->p, sizeof(double) * 3 * (e->n + 1)); e->p[3 * e->n] = dX; e->p[3 * e->n + 1] = dY; e->p[3 * e->n + 2] = dZ; e->n++;
	CALL(MeasurementSegmentAdded, mucb, (int32_t)m->v[1], (int32_t)m->v[2], (float)length((int32_t)m->v[1], m->s, 1), rise(e), 0.0f, 0.0f);
	return 1;
}
EXPORT int32_t StopMeasurement(int32_t bCancel)
{
	struct ent *m = E(0, "Measuring"), *e; int32_t i = (int32_t)m->v[1];
	if (!m->v[0]) return 0;
	m->v[0] = 0; e = E(1, "Measurement|%d|%s", i, m->s);
	if (bCancel) { e->n = 0; E(1, "MeasurementCount|%s", m->s)->v[0]--; i = -1; }
	CALL(MeasurementStopped, mucb, i, (int32_t)m->v[2], (float)length(i, m->s, 1), rise(e), 0.0f, 0.0f);
	return 1;
}
EXPORT int32_t IsMeasuring(void) { return (int32_t)E(0, "Measuring")->v[0]; }
EXPORT int32_t GetMeasurementCategoryCount(void) { return 0; }
EXPORT int32_t GetMeasurementCategoryName(int32_t iIndex, char* sbCategory) { TXT(sbCategory, ""); return 0; }
EXPORT int32_t SetMeasurementCategory(int32_t iOldIndex, const char* strOldCategory, const char* strNewCategory) { return 1; }
EXPORT void SetMeasurementSelected(int32_t iIndex, const char* strCategory, int32_t bSelected) { struct ent *e = E(1, "MeasurementSelected|%d|%s", iIndex, strCategory); e->v[0] = bSelected; }
EXPORT int32_t IsMeasurementSelected(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "MeasurementSelected|%d|%s", iIndex, strCategory)->v[0]; }
EXPORT int32_t ClearMeasurementSelection(int32_t bSilent) { return 1; }
EXPORT void SetMeasurementVisible(int32_t iIndex, const char* strCategory, int32_t bVisible) { struct ent *e = E(1, "MeasurementVisible|%d|%s", iIndex, strCategory); e->v[0] = bVisible; }
EXPORT int32_t IsMeasurementVisible(int32_t iIndex, const char* strSelected) { return (int32_t)E(0, "MeasurementVisible|%d|%s", iIndex, strSelected)->v[0]; }
EXPORT void SetMeasurementColor(int32_t iIndex, const char* strCategory, int32_t iR, int32_t iG, int32_t iB, int32_t iA) { struct ent *e = E(1, "MeasurementColor|%d|%s", iIndex, strCategory); e->v[0] = iR; e->v[1] = iG; e->v[2] = iB; e->v[3] = iA; }
EXPORT int32_t GetMeasurementColorRed(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "MeasurementColor|%d|%s", iIndex, strCategory)->v[0]; }
EXPORT int32_t GetMeasurementColorGreen(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "MeasurementColor|%d|%s", iIndex, strCategory)->v[1]; }
EXPORT int32_t GetMeasurementColorBlue(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "MeasurementColor|%d|%s", iIndex, strCategory)->v[2]; }
EXPORT int32_t GetMeasurementColorAlpha(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "MeasurementColor|%d|%s", iIndex, strCategory)->v[3]; }
EXPORT int32_t SetMeasurementCategoryProperties(const char* strCategory, int32_t bLabelsVisible, int32_t bMeasure2dVisible, int32_t bMeasure3dVisible, float fScale) { return 1; }
EXPORT int32_t CorrectMeasurementHeight(int32_t iIndex, const char* strCategory, int32_t iMode, float fHeight) { return 1; }
EXPORT void SetMeasurementCaption(int32_t iIndex, const char* strCategory, const char* strCaption) { struct ent *e = E(1, "MeasurementCaption|%d|%s", iIndex, strCategory); STR(e, strCaption); }
EXPORT void GetMeasurementCaption(int32_t iIndex, const char* strCategory, char* sbCaption) { TXT(sbCaption, E(0, "MeasurementCaption|%d|%s", iIndex, strCategory)->s); }
EXPORT float GetMeasurementDistance2d(int32_t iIndex, const char* strCategory) { return (float)length(iIndex, strCategory, 0); }
EXPORT float GetMeasurementDistance3d(int32_t iIndex, const char* strCategory) { return (float)length(iIndex, strCategory, 1); }
EXPORT float GetMeasurementHeightDifference(int32_t iIndex, const char* strCategory) { return rise(E(0, "Measurement|%d|%s", iIndex, strCategory)); }
/* Area of the measurement's ring through its points (closed back to the first), in x and y only or in 3D (Newell's normal). */
static double area(int32_t iIndex, const char *strCategory, int b3d)
{
	struct ent *e = E(0, "Measurement|%d|%s", iIndex, strCategory); double n[3] = { 0, 0, 0 }, *a, *b; int i, k;
	for (i = 0; i < e->n; i++) {
		a = e->p + 3 * i; b = e->p + 3 * ((i + 1) % e->n);
		for (k = 0; k < 3; k++) n[k] += (a[(k + 1) % 3] - b[(k + 1) % 3]) * (a[(k + 2) % 3] + b[(k + 2) % 3]);
	}
	return b3d ? sqrt(n[0] * n[0] + n[1] * n[1] + n[2] * n[2]) / 2 : fabs(n[2]) / 2;
}
EXPORT float GetMeasurementArea2d(int32_t iIndex, const char* strCategory) { return (float)area(iIndex, strCategory, 0); }
EXPORT float GetMeasurementArea3d(int32_t iIndex, const char* strCategory) { return (float)area(iIndex, strCategory, 1); }
/* Slope of the measurement's line in degrees: its rise (last z less first z) over its length in x and y. */
EXPORT float GetMeasurementSlope(int32_t iIndex, const char* strCategory) { return (float)(atan2(rise(E(0, "Measurement|%d|%s", iIndex, strCategory)), length(iIndex, strCategory, 0)) * 57.29577951308232); }
EXPORT void SaveMeasurement(int32_t iIndex, const char* strCategory, const char* strFilename) { }
/* Removing a measurement moves the ones after it down one index, with their caption, colour, selection and visibility
 * (the tools drop the same index from their lists). */
EXPORT int32_t RemoveMeasurement(int32_t iIndex, const char* strCategory)
{
	static const char *kinds[] = { "Measurement", "MeasurementCaption", "MeasurementColor", "MeasurementSelected", "MeasurementVisible" };
	struct ent *c = E(0, "MeasurementCount|%s", strCategory), *a, *b, t; int32_t i; unsigned k;
	if (iIndex < 0 || iIndex >= (int32_t)c->v[0]) return 0;
	for (k = 0; k < sizeof kinds / sizeof *kinds; k++)
		for (i = iIndex; i + 1 < (int32_t)c->v[0]; i++)
		{
			a = E(1, "%s|%d|%s", kinds[k], i, strCategory); b = E(1, "%s|%d|%s", kinds[k], i + 1, strCategory);
			t = *a; memcpy(a->v, b->v, sizeof a->v); a->s = b->s; a->p = b->p; a->n = b->n;
			memcpy(b->v, t.v, sizeof b->v); b->s = t.s; b->p = t.p; b->n = t.n;
		}
	c->v[0]--;
	return 1;
}
/* A category's measurements (all of them without a category) are dropped: its count starts again at 0, the next
 * measurement taking index 0 as the tools' lists do. Closing the model drops them all. */
static void dropMeasurements(const char *strCategory)
{
	char k[1024]; struct ent *e;
	snprintf(k, sizeof k, "MeasurementCount|%s", strCategory ? strCategory : "");
	pthread_mutex_lock(&mtx);
	for (e = entries; e; e = e->next) if (strCategory ? !strcmp(e->k, k) : !strncmp(e->k, k, strlen(k))) e->v[0] = 0;
	pthread_mutex_unlock(&mtx);
}
EXPORT void RemoveMeasurementCategory(const char* strCategory) { dropMeasurements(strCategory); }
EXPORT void RemoveLastMeasurement(const char* strCategory) { struct ent *c = E(0, "MeasurementCount|%s", strCategory); if (c->v[0] > 0) c->v[0]--; }
EXPORT void RemoveAllMeasurements(void) { dropMeasurements(NULL); }
EXPORT void RemoveSelectedMeasurements(void) { }
EXPORT void NavigateToMeasurement(int32_t iIndex, const char* strCategory) { }
EXPORT int32_t SerializeMeasurement(int32_t iIndex, const char* strCategory, const char* strFilename) { return 1; }
EXPORT int32_t AddMeasurementIntAttribute(int32_t iKey, const char* strName, int32_t iValue) { return 1; }
EXPORT int32_t AddMeasurementDoubleAttribute(int32_t iIndex, const char* strCategory, const char* strName, double dValue) { return 1; }
EXPORT int32_t AddMeasurementBoolAttribute(int32_t iIndex, const char* strCategory, const char* strName, int32_t bValue) { return 1; }
EXPORT int32_t AddMeasurementStringAttribute(int32_t iIndex, const char* strCategory, const char* strName, const char* strAttribute) { return 1; }
EXPORT int32_t GetMeasurementIntAttribute(int32_t iIndex, const char* strCategory, int32_t iAttrIndex) { return 0; }
EXPORT double GetMeasurementDoubleAttribute(int32_t iIndex, const char* strCategory, int32_t iAttrIndex) { return 0; }
EXPORT int32_t GetMeasurementBoolAttribute(int32_t iIndex, const char* strCategory, int32_t iAttrIndex) { return 0; }
EXPORT void GetMeasurementStringAttribute(int32_t iKey, int32_t iAttrIndex, char* sbValue) { TXT(sbValue, ""); }
EXPORT int32_t GetMeasurementAttributeIndex(int32_t iIndex, const char* strCategory, const char* strName) { return 0; }
EXPORT int32_t RemoveMeasurementAttribute(int32_t iIndex, const char* strCategory, int32_t iAttrIndex) { return 1; }
EXPORT int32_t EditMeasurement(int32_t iIndex, const char* strCategory, int32_t iMode) { return 1; }
EXPORT int32_t ContinueMeasurement(int32_t iIndex, const char* strCategory) { return 1; }
EXPORT void GetLastMeasurementCategory(char* sbCategory) { TXT(sbCategory, E(0, "Measuring")->s); }
EXPORT int32_t StartStitching(const char* strCategory, float fScale, int32_t iR, int32_t iG, int32_t iB, int32_t iA) { return 1; }
EXPORT int32_t StopStitching(void) { return 1; }
EXPORT int32_t IsStitching(void) { return 0; }
EXPORT void RemoveStitching(void) { }
EXPORT int32_t GetStitchingViewportPointX(int32_t iIndex) { return viewportPoint(iIndex, 0); }
EXPORT int32_t GetStitchingViewportPointY(int32_t iIndex) { return viewportPoint(iIndex, 1); }
EXPORT int32_t GetStitchingPointX(int32_t iIndex) { return 0; }
EXPORT int32_t GetStitchingPointY(int32_t iIndex) { return 0; }
EXPORT int32_t IsObjectEditing(void) { return 0; }
EXPORT int32_t GetObjectCategoryCount(void) { return 0; }
EXPORT int32_t GetObjectCategoryName(int32_t iIndex, char* sbCategory) { TXT(sbCategory, ""); return 0; }
EXPORT int32_t SetObjectCategoryProperties(const char* strCategory, int32_t bLabelsVisible) { return 1; }
EXPORT int32_t StartObjectEdit(int32_t iIndex, const char* strCategory) { return 1; }
EXPORT void StopObjectEdit(int32_t bCancel) { }
/* A removed object is gone with all that is kept of it ("Object...|index|category"), and the objects after it in its
 * category move down an index, as in the engine's list. iIndex < 0 removes the whole category, a NULL category all. */
static void dropObjects(int32_t iIndex, const char *strCategory)
{
	struct ent **pe = &entries, *e; char name[64], k[1024], *c; int i;
	pthread_mutex_lock(&mtx);
	while ((e = *pe))
	{
		if (sscanf(e->k, "Object%63[^|]|%d|", name, &i) == 2 && (c = strchr(strchr(e->k, '|') + 1, '|')) && (!strCategory || !strcmp(c + 1, strCategory)) && i >= iIndex)
		{
			if (iIndex < 0 || i == iIndex) { *pe = e->next; free(e->k); free(e->s); free(e->p); free(e); continue; }
			snprintf(k, sizeof k, "Object%s|%d|%s", name, i - 1, c + 1); free(e->k); e->k = strdup(k);
		}
		else if (!strncmp(e->k, "ObjectCount|", 12) && (!strCategory || !strcmp(e->k + 12, strCategory)) && e->v[0] > 0) e->v[0] = iIndex < 0 ? 0 : e->v[0] - 1;
		pe = &e->next;
	}
	pthread_mutex_unlock(&mtx);
}
EXPORT void RemoveObjectCategory(const char* strCategory) { dropObjects(-1, strCategory); }
EXPORT void RemoveAllObjects(void) { dropObjects(-1, NULL); }
EXPORT int32_t SerializeObject(int32_t iIndex, const char* strCategory, const char* strFilename) { return 1; }
EXPORT int32_t GetObjectGeometryType(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "ObjectGeometryType|%d|%s", iIndex, strCategory)->v[0]; }
EXPORT int32_t SetObjectGeometryType(int32_t iIndex, const char* strCategory, int32_t iType) { struct ent *e = E(1, "ObjectGeometryType|%d|%s", iIndex, strCategory); e->v[0] = iType; return 1; }
EXPORT int32_t IsObjectSelected(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "ObjectSelected|%d|%s", iIndex, strCategory)->v[0]; }
/* Selecting an object, as a click on it in the 3D view does, reports its new state (ObjectSelected) with its category
 * as the last object category, later, from another thread at the next frame, as the engine does. One object of a
 * category is selected at a time: selecting one first deselects and reports the one selected before. */
struct sel { int i, b, iOld; };
static void *reportSelected(void *p) { struct sel s = *(struct sel *)p; free(p); usleep(20000); if (s.iOld >= 0) CALL(ObjectSelected, iicb, s.iOld, 0); CALL(ObjectSelected, iicb, s.i, s.b); return NULL; }
static void reportSelectedLater(int iIndex, int bState, int iOld) { pthread_t t; struct sel *s = malloc(sizeof *s); if (s) { s->i = iIndex; s->b = bState; s->iOld = iOld; if (pthread_create(&t, NULL, reportSelected, s) == 0) pthread_detach(t); else free(s); } }
/* A removed object that was selected is reported deselected. */
EXPORT int32_t RemoveObject(int32_t iIndex, const char* strCategory)
{
	int bSelected;
	if (iIndex < 0 || iIndex >= E(0, "ObjectCount|%s", strCategory)->v[0]) return 0;
	bSelected = IsObjectSelected(iIndex, strCategory);
	dropObjects(iIndex, strCategory);
	if (bSelected) { STR(E(1, "LastObjectCategory"), strCategory); reportSelectedLater(iIndex, 0, -1); }
	return 1;
}
EXPORT int32_t SetObjectSelected(int32_t iIndex, const char* strCategory, int32_t bState)
{
	struct ent *e = E(1, "ObjectSelected|%d|%s", iIndex, strCategory), *o; int bChanged = e->v[0] != bState, iOld = -1, i;
	char k[1024]; snprintf(k, sizeof k, "|%s", strCategory ? strCategory : "");
	if (bChanged && bState)
		for (o = entries; o; o = o->next)
			if (o != e && o->v[0] && sscanf(o->k, "ObjectSelected|%d", &i) == 1 && !strcmp(strchr(o->k + 15, '|'), k)) { o->v[0] = 0; iOld = i; }
	e->v[0] = bState; STR(E(1, "LastObjectCategory"), strCategory);
	if (bChanged) reportSelectedLater(iIndex, bState, iOld);
	return 1;
}
EXPORT int32_t ClearObjectSelection(int32_t bSilent) { return 1; }
EXPORT int32_t IsObjectVisible(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "ObjectVisible|%d|%s", iIndex, strCategory)->v[0]; }
EXPORT int32_t SetObjectVisible(int32_t iIndex, const char* strCategory, int32_t bState) { struct ent *e = E(1, "ObjectVisible|%d|%s", iIndex, strCategory); e->v[0] = bState; return 1; }
EXPORT int32_t GetObjectCaption(int32_t iIndex, const char* strCategory, char* sbCaption) { TXT(sbCaption, E(0, "ObjectCaption|%d|%s", iIndex, strCategory)->s); return 1; }
EXPORT int32_t SetObjectCaption(int32_t iIndex, const char* strCategory, const char* strCaption) { struct ent *e = E(1, "ObjectCaption|%d|%s", iIndex, strCategory); STR(e, strCaption); return 1; }
EXPORT int32_t SetObjectCategory(int32_t iIndex, const char* strOldCategory, const char* strNewCategory) { return 1; }
EXPORT int32_t GetObjectColorRed(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "ObjectColor|%d|%s", iIndex, strCategory)->v[0]; }
EXPORT int32_t GetObjectColorGreen(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "ObjectColor|%d|%s", iIndex, strCategory)->v[1]; }
EXPORT int32_t GetObjectColorBlue(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "ObjectColor|%d|%s", iIndex, strCategory)->v[2]; }
EXPORT int32_t GetObjectColorAlpha(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "ObjectColor|%d|%s", iIndex, strCategory)->v[3]; }
EXPORT int32_t SetObjectTexture(int32_t iIndex, const char* strCategory, const char* strTexture) { struct ent *e = E(1, "ObjectTexture|%d|%s", iIndex, strCategory); STR(e, strTexture); return 1; }
EXPORT int32_t GetObjectTexture(int32_t iIndex, const char* strCategory, char* sbTexture) { TXT(sbTexture, E(0, "ObjectTexture|%d|%s", iIndex, strCategory)->s); return 1; }
EXPORT int32_t SetObjectColor(int32_t iIndex, const char* strCategory, int32_t iRed, int32_t iGreen, int32_t iBlue, int32_t iAlpha) { struct ent *e = E(1, "ObjectColor|%d|%s", iIndex, strCategory); e->v[0] = iRed; e->v[1] = iGreen; e->v[2] = iBlue; e->v[3] = iAlpha; return 1; }
EXPORT float GetObjectScaleX(int32_t iIndex, const char* strCategory) { return (float)E(0, "ObjectScale|%d|%s", iIndex, strCategory)->v[0]; }
EXPORT float GetObjectScaleY(int32_t iIndex, const char* strCategory) { return (float)E(0, "ObjectScale|%d|%s", iIndex, strCategory)->v[1]; }
EXPORT float GetObjectScaleZ(int32_t iIndex, const char* strCategory) { return (float)E(0, "ObjectScale|%d|%s", iIndex, strCategory)->v[2]; }
EXPORT int32_t SetObjectScale(int32_t iIndex, const char* strCategory, float fScaleX, float fScaleY, float fScaleZ) { struct ent *e = E(1, "ObjectScale|%d|%s", iIndex, strCategory); e->v[0] = fScaleX; e->v[1] = fScaleY; e->v[2] = fScaleZ; return 1; }
EXPORT float GetObjectDimensionX(int32_t iIndex, const char* strCategory) { return (float)E(0, "ObjectDimension|%d|%s", iIndex, strCategory)->v[0]; }
EXPORT float GetObjectDimensionY(int32_t iIndex, const char* strCategory) { return (float)E(0, "ObjectDimension|%d|%s", iIndex, strCategory)->v[1]; }
EXPORT float GetObjectDimensionZ(int32_t iIndex, const char* strCategory) { return (float)E(0, "ObjectDimension|%d|%s", iIndex, strCategory)->v[2]; }
EXPORT int32_t SetObjectDimensions(int32_t iIndex, const char* strCategory, float fDimX, float fDimY, float fDimZ) { struct ent *e = E(1, "ObjectDimension|%d|%s", iIndex, strCategory); e->v[0] = fDimX; e->v[1] = fDimY; e->v[2] = fDimZ; return 1; }
EXPORT double GetObjectPositionX(int32_t iIndex, const char* strCategory) { return (double)E(0, "ObjectPosition|%d|%s", iIndex, strCategory)->v[0]; }
EXPORT double GetObjectPositionY(int32_t iIndex, const char* strCategory) { return (double)E(0, "ObjectPosition|%d|%s", iIndex, strCategory)->v[1]; }
EXPORT double GetObjectPositionZ(int32_t iIndex, const char* strCategory) { return (double)E(0, "ObjectPosition|%d|%s", iIndex, strCategory)->v[2]; }
EXPORT int32_t SetObjectPosition(int32_t iIndex, const char* strCategory, double dX, double dY, double dZ) { struct ent *e = E(1, "ObjectPosition|%d|%s", iIndex, strCategory); e->v[0] = dX; e->v[1] = dY; e->v[2] = dZ; return 1; }
EXPORT float GetObjectOrientationYaw(int32_t iIndex, const char* strCategory) { return (float)E(0, "ObjectOrientation|%d|%s", iIndex, strCategory)->v[0]; }
EXPORT float GetObjectOrientationPitch(int32_t iIndex, const char* strCategory) { return (float)E(0, "ObjectOrientation|%d|%s", iIndex, strCategory)->v[1]; }
EXPORT float GetObjectOrientationRoll(int32_t iIndex, const char* strCategory) { return (float)E(0, "ObjectOrientation|%d|%s", iIndex, strCategory)->v[2]; }
EXPORT int32_t SetObjectOrientationYawPitchRoll(int32_t iIndex, const char* strCategory, float fYaw, float fPitch, float fRoll) { struct ent *e = E(1, "ObjectOrientation|%d|%s", iIndex, strCategory); e->v[0] = fYaw; e->v[1] = fPitch; e->v[2] = fRoll; return 1; }
EXPORT int32_t SetObjectOnTerrain(int32_t iIndex, const char* strCategory, int32_t bUseCollision) { return 1; }
EXPORT void GetLastObjectCategory(char* sbCategory) { TXT(sbCategory, E(0, "LastObjectCategory")->s); }
static int32_t hull(const char *strInput, const char *strOutput);
static void cloud(const char *strUrl);
EXPORT int32_t ComputeHull(const char* strInput, const char* strOutput, int32_t iMode) { return hull(strInput, strOutput); }
EXPORT int32_t IsBoxEditing(void) { return 0; }
EXPORT int32_t GetBoxCategoryCount(void) { return 0; }
EXPORT int32_t GetBoxCategoryName(int32_t iIndex, char* sbCategory) { TXT(sbCategory, ""); return 0; }
EXPORT int32_t SetBoxCategoryProperties(const char* strCategory, int32_t bLabelsVisible) { return 1; }
EXPORT int32_t StartBoxEdit(int32_t iIndex, const char* strCategory) { return 1; }
EXPORT void StopBoxEdit(void) { }
EXPORT int32_t SetBoxActive(int32_t iIndex, const char* strCategory, int32_t bState) { struct ent *e = E(1, "BoxActive|%d|%s", iIndex, strCategory); e->v[0] = bState; return 1; }
EXPORT int32_t IsBoxActive(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "BoxActive|%d|%s", iIndex, strCategory)->v[0]; }
EXPORT int32_t RemoveBox(int32_t iIndex, const char* strCategory) { return 1; }
EXPORT void RemoveBoxCategory(const char* strCategory) { }
EXPORT void RemoveAllBoxes(void) { }
EXPORT int32_t IsBoxSelected(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "BoxSelected|%d|%s", iIndex, strCategory)->v[0]; }
EXPORT int32_t SetBoxSelected(int32_t iIndex, const char* strCategory, int32_t bState) { struct ent *e = E(1, "BoxSelected|%d|%s", iIndex, strCategory); e->v[0] = bState; return 1; }
EXPORT int32_t ClearBoxSelection(int32_t bSilent) { return 1; }
EXPORT int32_t IsBoxVisible(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "BoxVisible|%d|%s", iIndex, strCategory)->v[0]; }
EXPORT int32_t SetBoxVisible(int32_t iIndex, const char* strCategory, int32_t bState) { struct ent *e = E(1, "BoxVisible|%d|%s", iIndex, strCategory); e->v[0] = bState; return 1; }
EXPORT int32_t GetBoxType(int32_t iIndex, const char* strCategory) { return 0; }
EXPORT int32_t GetBoxCaption(int32_t iIndex, const char* strCategory, char* sbCaption) { TXT(sbCaption, E(0, "BoxCaption|%d|%s", iIndex, strCategory)->s); return 1; }
EXPORT int32_t SetBoxCaption(int32_t iIndex, const char* strCategory, const char* strCaption) { struct ent *e = E(1, "BoxCaption|%d|%s", iIndex, strCategory); STR(e, strCaption); return 1; }
EXPORT int32_t SetBoxCategory(int32_t iIndex, const char* strOldCategory, const char* strNewCategory) { return 1; }
EXPORT int32_t GetBoxColorRed(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "BoxColor|%d|%s", iIndex, strCategory)->v[0]; }
EXPORT int32_t GetBoxColorGreen(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "BoxColor|%d|%s", iIndex, strCategory)->v[1]; }
EXPORT int32_t GetBoxColorBlue(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "BoxColor|%d|%s", iIndex, strCategory)->v[2]; }
EXPORT int32_t GetBoxColorAlpha(int32_t iIndex, const char* strCategory) { return (int32_t)E(0, "BoxColor|%d|%s", iIndex, strCategory)->v[3]; }
EXPORT int32_t SetBoxColor(int32_t iIndex, const char* strCategory, int32_t iRed, int32_t iGreen, int32_t iBlue, int32_t iAlpha) { struct ent *e = E(1, "BoxColor|%d|%s", iIndex, strCategory); e->v[0] = iRed; e->v[1] = iGreen; e->v[2] = iBlue; e->v[3] = iAlpha; return 1; }
EXPORT float GetBoxScaleX(int32_t iIndex, const char* strCategory) { return (float)E(0, "BoxScale|%d|%s", iIndex, strCategory)->v[0]; }
EXPORT float GetBoxScaleY(int32_t iIndex, const char* strCategory) { return (float)E(0, "BoxScale|%d|%s", iIndex, strCategory)->v[1]; }
EXPORT float GetBoxScaleZ(int32_t iIndex, const char* strCategory) { return (float)E(0, "BoxScale|%d|%s", iIndex, strCategory)->v[2]; }
EXPORT int32_t SetBoxScale(int32_t iIndex, const char* strCategory, float fScaleX, float fScaleY, float fScaleZ) { struct ent *e = E(1, "BoxScale|%d|%s", iIndex, strCategory); e->v[0] = fScaleX; e->v[1] = fScaleY; e->v[2] = fScaleZ; return 1; }
EXPORT float GetBoxDimensionX(int32_t iIndex, const char* strCategory) { return (float)E(0, "BoxDimension|%d|%s", iIndex, strCategory)->v[0]; }
EXPORT float GetBoxDimensionY(int32_t iIndex, const char* strCategory) { return (float)E(0, "BoxDimension|%d|%s", iIndex, strCategory)->v[1]; }
EXPORT float GetBoxDimensionZ(int32_t iIndex, const char* strCategory) { return (float)E(0, "BoxDimension|%d|%s", iIndex, strCategory)->v[2]; }
EXPORT int32_t SetBoxDimensions(int32_t iIndex, const char* strCategory, float fDimX, float fDimY, float fDimZ) { struct ent *e = E(1, "BoxDimension|%d|%s", iIndex, strCategory); e->v[0] = fDimX; e->v[1] = fDimY; e->v[2] = fDimZ; return 1; }
EXPORT double GetBoxPositionX(int32_t iIndex, const char* strCategory) { return (double)E(0, "BoxPosition|%d|%s", iIndex, strCategory)->v[0]; }
EXPORT double GetBoxPositionY(int32_t iIndex, const char* strCategory) { return (double)E(0, "BoxPosition|%d|%s", iIndex, strCategory)->v[1]; }
EXPORT double GetBoxPositionZ(int32_t iIndex, const char* strCategory) { return (double)E(0, "BoxPosition|%d|%s", iIndex, strCategory)->v[2]; }
EXPORT int32_t SetBoxPosition(int32_t iIndex, const char* strCategory, double dX, double dY, double dZ) { struct ent *e = E(1, "BoxPosition|%d|%s", iIndex, strCategory); e->v[0] = dX; e->v[1] = dY; e->v[2] = dZ; return 1; }
EXPORT float GetBoxOrientationYaw(int32_t iIndex, const char* strCategory) { return (float)E(0, "BoxOrientation|%d|%s", iIndex, strCategory)->v[0]; }
EXPORT float GetBoxOrientationPitch(int32_t iIndex, const char* strCategory) { return (float)E(0, "BoxOrientation|%d|%s", iIndex, strCategory)->v[1]; }
EXPORT float GetBoxOrientationRoll(int32_t iIndex, const char* strCategory) { return (float)E(0, "BoxOrientation|%d|%s", iIndex, strCategory)->v[2]; }
EXPORT int32_t SetBoxOrientationYawPitchRoll(int32_t iIndex, const char* strCategory, float fYaw, float fPitch, float fRoll) { struct ent *e = E(1, "BoxOrientation|%d|%s", iIndex, strCategory); e->v[0] = fYaw; e->v[1] = fPitch; e->v[2] = fRoll; return 1; }
EXPORT void GetLastBoxCategory(char* sbCategory) { TXT(sbCategory, ""); }
/* ---- WFS layers: the service's feature types with their coordinate systems (GetCapabilities) and their attributes (DescribeFeatureType),
 * read over plain HTTP from another thread, then FeatureLayerRetrievalDone. ---- */
#define WFS_MAX 32
#define WFS_ATTR_MAX 64
static char wfsNames[WFS_MAX][256], wfsAttrs[WFS_MAX][WFS_ATTR_MAX][128], wfsWkt[WFS_MAX][2048], wfsError[1024], *wfsService;
static int wfsCount, wfsAttrCount[WFS_MAX];

/* The WKT of a coordinate system named by its EPSG code ("urn:ogc:def:crs:EPSG::25832", "EPSG:25832"), from the
 * SRID table srid-wkt.txt that Shared.Geo ships beside this library; empty where it isn't listed. */
static void sridWkt(const char *strSrs, char *out, int size)
{
	Dl_info info; char path[4096], *line = NULL, *slash; size_t n = 0; FILE *f; const char *c = strrchr(strSrs, ':'); int srid = atoi(c ? c + 1 : strSrs);
	out[0] = 0;
	if (srid <= 0 || !dladdr((void *)sridWkt, &info) || !info.dli_fname) return;
	snprintf(path, sizeof path, "%s", info.dli_fname);
	slash = strrchr(path, '/');
	snprintf(slash ? slash + 1 : path, sizeof path - (slash ? slash + 1 - path : 0), "srid-wkt.txt");
	if (!(f = fopen(path, "r"))) return;
	while (getline(&line, &n, f) > 0)
		if (atoi(line) == srid && strchr(line, '\t')) { snprintf(out, size, "%s", strchr(line, '\t') + 1); out[strcspn(out, "\r\n")] = 0; break; }
	free(line); fclose(f);
}

/* GET of an http:// address; the body, malloc'ed, or NULL. */
static char *httpGet(const char *strUrl)
{
	char host[256], path[2048] = "/", *body = NULL, *buf = NULL; int port = 80, fd, n; size_t len = 0;
	const char *p = strncmp(strUrl, "http://", 7) ? NULL : strUrl + 7, *slash, *colon;
	struct addrinfo hints = { 0 }, *ai = NULL; char sport[16];
	if (!p) return NULL;
	slash = strchr(p, '/'); colon = strchr(p, ':');
	if (colon && (!slash || colon < slash)) { snprintf(host, sizeof host, "%.*s", (int)(colon - p), p); port = atoi(colon + 1); }
	else snprintf(host, sizeof host, "%.*s", (int)(slash ? slash - p : (long)strlen(p)), p);
	if (slash) snprintf(path, sizeof path, "%s", slash);
	snprintf(sport, sizeof sport, "%d", port); hints.ai_socktype = SOCK_STREAM;
	if (getaddrinfo(host, sport, &hints, &ai) != 0) return NULL;
	fd = socket(ai->ai_family, ai->ai_socktype, ai->ai_protocol);
	if (fd < 0 || connect(fd, ai->ai_addr, ai->ai_addrlen) != 0) { if (fd >= 0) close(fd); freeaddrinfo(ai); return NULL; }
	freeaddrinfo(ai);
	dprintf(fd, "GET %s HTTP/1.0\r\nHost: %s:%d\r\nConnection: close\r\n\r\n", path, host, port);
	buf = malloc(65536);
	while ((n = (int)read(fd, buf + len, 65535 - len)) > 0) { len += n; if (len >= 65535) break; }
	close(fd); buf[len] = 0;
	if (strncmp(buf, "HTTP/", 5) == 0 && strstr(buf, " 200 ") && (body = strstr(buf, "\r\n\r\n"))) body = strdup(body + 4);
	free(buf);
	return body;
}

/* The text between the next open and close tag from *pp on (the tag may carry a prefix: "Name>" matches "<wfs:Name>"). */
static int nextTag(const char **pp, const char *tag, char *out, int size)
{
	const char *a = strstr(*pp, tag), *b, *lt;
	/* an opening tag only: "<Name>" or "<prefix:Name>", not "</prefix:Name>" */
	for (; a; a = strstr(a + 1, tag))
	{
		if (a[-1] != '<' && a[-1] != ':') continue;
		for (lt = a - 1; lt > *pp && *lt != '<'; lt--);
		if (lt[1] != '/') break;
	}
	if (!a) return 0;
	a += strlen(tag); b = strchr(a, '<');
	if (!b) return 0;
	snprintf(out, size, "%.*s", (int)(b - a), a); *pp = b;
	return 1;
}

static void *retrieveWfs(void *arg)
{
	char url[4096], *doc; const char *p; int i;
	wfsCount = 0; wfsError[0] = 0;
	snprintf(url, sizeof url, "%s%sservice=WFS&request=GetCapabilities", wfsService, strchr(wfsService, '?') ? "&" : "?");
	if (!(doc = httpGet(url))) snprintf(wfsError, sizeof wfsError, "No answer from %s", wfsService);
	else
	{
		const char *list = strstr(doc, "FeatureTypeList");
		for (p = list ? list : doc; wfsCount < WFS_MAX && nextTag(&p, "Name>", wfsNames[wfsCount], 256); wfsCount++)
		{
			/* the layer's coordinate system: its DefaultSRS (WFS 1.1) or DefaultCRS (2.0) before the next layer's name */
			const char *q = p, *r = p; char srs[256] = "", next[256];
			if (!nextTag(&q, "DefaultSRS>", srs, sizeof srs)) { q = p; nextTag(&q, "DefaultCRS>", srs, sizeof srs); }
			if (nextTag(&r, "Name>", next, sizeof next) && q > r) srs[0] = 0;
			sridWkt(srs, wfsWkt[wfsCount], sizeof wfsWkt[wfsCount]);
		}
		free(doc);
	}
	for (i = 0; i < wfsCount; i++)
	{
		wfsAttrCount[i] = 0;
		snprintf(url, sizeof url, "%s%sservice=WFS&request=DescribeFeatureType&typeName=%s", wfsService, strchr(wfsService, '?') ? "&" : "?", wfsNames[i]);
		if (!(doc = httpGet(url))) continue;
		/* the attributes: the schema's elements but the feature element itself (substitutionGroup) */
		for (p = doc; (p = strstr(p, "element ")) && wfsAttrCount[i] < WFS_ATTR_MAX; p++)
		{
			const char *end = strchr(p, '>'), *nm = strstr(p, "name=\"");
			if (!end || !nm || nm > end) continue;
			if (strstr(p, "substitutionGroup") && strstr(p, "substitutionGroup") < end) continue;
			nm += 6;
			snprintf(wfsAttrs[i][wfsAttrCount[i]++], 128, "%.*s", (int)(strchr(nm, '"') - nm), nm);
		}
		free(doc);
	}
	CALL(FeatureLayerRetrievalDone, vcb);
	return arg;
}

EXPORT int32_t RetrieveWfsLayers(const char* strService, const char* strUserPwd)
{
	pthread_t t;
	free(wfsService); wfsService = strdup(strService ? strService : "");
	if (pthread_create(&t, NULL, retrieveWfs, NULL) != 0) return 0;
	pthread_detach(t);
	return 1;
}
EXPORT int32_t GetWfsLayerCount(void) { return wfsCount; }
EXPORT void GetWfsLayerRetrievalError(char* sbError) { TXT(sbError, wfsError); }
EXPORT int32_t GetWfsLayerName(int32_t iLayerIndex, char* sbName, char* sbWkt) { if (iLayerIndex < 0 || iLayerIndex >= wfsCount) { TXT(sbName, ""); TXT(sbWkt, ""); return 0; } TXT(sbName, wfsNames[iLayerIndex]); text(sbWkt, wfsWkt[iLayerIndex], 2048); return 1; }
EXPORT int32_t GetWfsLayerAttributeCount(int32_t iLayerIndex) { return iLayerIndex < 0 || iLayerIndex >= wfsCount ? 0 : wfsAttrCount[iLayerIndex]; }
EXPORT int32_t GetWfsLayerAttributeName(int32_t iLayerIndex, int32_t iAttributeIndex, char* sbName) { if (iLayerIndex < 0 || iLayerIndex >= wfsCount || iAttributeIndex < 0 || iAttributeIndex >= wfsAttrCount[iLayerIndex]) { TXT(sbName, ""); return 0; } TXT(sbName, wfsAttrs[iLayerIndex][iAttributeIndex]); return 1; }
EXPORT int32_t CreateFeatureLayer(const char* strName, const char* strCategory, const char* strSource, const char* strIdAttribute, const char* strLabelAttribute, const char* strHeightAttribute, const char* strScaleAttribute, const char* strColorAttribute, const char* strActionAttribute, const char* strSymbolAttribute, const char* strInternalVisibleAttribute, const char* strInternalColorAttribute, const char* strInternalTimestampAttribute, const char* strInternalTypeAttribute, int32_t iSourceType, const char* strUserPwd, int32_t bHideInitially)
{
	/* The layer is kept under its category: its index, name and source (GetFeatureLayerCount/Name/Source). */
	struct ent *c = E(1, "FeatureLayerCount|%s", strCategory);
	int32_t i = (int32_t)c->v[0]++;
	STR(E(1, "FeatureLayerName|%d|%s", i, strCategory), strName);
	STR(E(1, "FeatureLayerSource|%d|%s", i, strCategory), strSource);
	/* and the attribute names it was given, for GetFeatureLayer...AttributeName */
	STR(E(1, "FeatureLayerIdAttributeName|%d|%s", i, strCategory), strIdAttribute);
	STR(E(1, "FeatureLayerLabelAttributeName|%d|%s", i, strCategory), strLabelAttribute);
	STR(E(1, "FeatureLayerHeightAttributeName|%d|%s", i, strCategory), strHeightAttribute);
	STR(E(1, "FeatureLayerScaleAttributeName|%d|%s", i, strCategory), strScaleAttribute);
	STR(E(1, "FeatureLayerColorAttributeName|%d|%s", i, strCategory), strColorAttribute);
	STR(E(1, "FeatureLayerActionAttributeName|%d|%s", i, strCategory), strActionAttribute);
	STR(E(1, "FeatureLayerSymbolAttributeName|%d|%s", i, strCategory), strSymbolAttribute);
	return i;
}
/* Creates the layer as CreateFeatureLayer does and reports it created with its index (FeatureLayerCreated), where
 * the program then sets its properties; a SpatiaLite file (FST_SPATIALITE, 0) that can't be read is reported failed. */
EXPORT int32_t CreateFeatureLayerAsync(const char* strName, const char* strCategory, const char* strSource, const char* strIdAttribute, const char* strLabelAttribute, const char* strHeightAttribute, const char* strScaleAttribute, const char* strColorAttribute, const char* strActionAttribute, const char* strSymbolAttribute, const char* strInternalVisibleAttribute, const char* strInternalColorAttribute, const char* strInternalTimestampAttribute, const char* strInternalTypeAttribute, int32_t iSourceType, const char* strUserPwd, int32_t bHideInitially)
{
	snprintf(createdLayer[0], sizeof createdLayer[0], "%s", strName ? strName : ""); snprintf(createdLayer[1], sizeof createdLayer[1], "%s", strCategory ? strCategory : ""); snprintf(createdLayer[2], sizeof createdLayer[2], "%s", strSource ? strSource : "");
	if (iSourceType == 0 && (!strSource || access(strSource, R_OK) != 0)) { CALL(FeatureLayerCreationFailed, vcb); return 1; }
	CALL(FeatureLayerCreated, icb, CreateFeatureLayer(strName, strCategory, strSource, strIdAttribute, strLabelAttribute, strHeightAttribute, strScaleAttribute, strColorAttribute, strActionAttribute, strSymbolAttribute, strInternalVisibleAttribute, strInternalColorAttribute, strInternalTimestampAttribute, strInternalTypeAttribute, iSourceType, strUserPwd, bHideInitially));
	return 1;
}
EXPORT int32_t SerializeFeatures(int32_t iLayer, const char* strCategory, const char* strFilename, double dPosX, double dPosY, double dPosZ, float fRadius) { return 1; }
EXPORT int32_t GetFeatureLayerCategoryCount(void) { return 0; }
EXPORT int32_t GetFeatureLayerCategoryName(int32_t iIndex, char* sbName) { TXT(sbName, ""); return 0; }
EXPORT int32_t RemoveFeatureLayerCategory(const char* strCategory) { return 1; }
EXPORT int32_t GetFeatureLayerCount(const char* strCategory) { return (int32_t)E(0, "FeatureLayerCount|%s", strCategory)->v[0]; }
EXPORT int32_t GetFeatureLayerAttributeCount(int32_t iLayer, const char* strCategory) { return 0; }
EXPORT int32_t GetFeatureLayerAttributeName(int32_t iLayer, const char* strCategory, int32_t iIndex, char* sbName) { TXT(sbName, ""); return 0; }
EXPORT int32_t RequestFeatureAttributes(int32_t iLayer, const char* strCategory, const char* strId) { return 1; }
EXPORT int32_t GetRequestedFeatureAttributeCount(void) { return 0; }
EXPORT int32_t GetRequestedFeatureAttributeNameValue(int32_t iIndex, char* sbName, char* sbValue) { TXT(sbName, ""); TXT(sbValue, ""); return 0; }
EXPORT int32_t BeginFeatureLayerTransaction(int32_t iLayer, const char* strCategory) { return 1; }
EXPORT int32_t EndFeatureLayerTransaction(int32_t iLayer, const char* strCategory) { return 1; }
EXPORT int32_t RemoveFeatureLayer(int32_t iLayer, const char* strCategory) { return 1; }
EXPORT int32_t UpdateFeatures(int32_t iLayer, const char* strCategory, const char* strIdList) { return 1; }
EXPORT int32_t UpdateFeatureLayer(int32_t iLayer, const char* strCategory, int32_t bInPlace) { return 1; }
EXPORT int32_t UpdateFeatureLayers(void) { return 1; }
EXPORT int32_t GetFeatureLayerName(int32_t iLayer, const char* strCategory, char* sb) { TXT(sb, E(0, "FeatureLayerName|%d|%s", iLayer, strCategory)->s); return 1; }
EXPORT int32_t GetFeatureLayerSource(int32_t iLayer, const char* strCategory, char* sb) { TXT(sb, E(0, "FeatureLayerSource|%d|%s", iLayer, strCategory)->s); return 1; }
EXPORT int32_t GetFeatureLayerTitle(int32_t iLayer, const char* strCategory, char* sb) { TXT(sb, E(0, "FeatureLayerTitle|%d|%s", iLayer, strCategory)->s); return 1; }
EXPORT int32_t SetFeatureLayerTitle(int32_t iLayer, const char* strCategory, const char* strTitle) { struct ent *e = E(1, "FeatureLayerTitle|%d|%s", iLayer, strCategory); STR(e, strTitle); return 1; }
EXPORT int32_t GetFeatureLayerSymbol(int32_t iLayer, const char* strCategory, char* sbSymbol) { TXT(sbSymbol, E(0, "FeatureLayerSymbol|%d|%s", iLayer, strCategory)->s); return 1; }
EXPORT int32_t SetFeatureLayerSymbol(int32_t iLayer, const char* strCategory, const char* strSymbol) { struct ent *e = E(1, "FeatureLayerSymbol|%d|%s", iLayer, strCategory); STR(e, strSymbol); return 1; }
EXPORT int32_t IsFeatureLayerSelectable(int32_t iLayer, const char* strCategory) { return (int32_t)E(0, "FeatureLayerSelectable|%d|%s", iLayer, strCategory)->v[0]; }
EXPORT int32_t SetFeatureLayerSelectable(int32_t iLayer, const char* strCategory, int32_t bVisible) { struct ent *e = E(1, "FeatureLayerSelectable|%d|%s", iLayer, strCategory); e->v[0] = bVisible; return 1; }
EXPORT int32_t IsFeatureLayerToolTipVisible(int32_t iLayer, const char* strCategory) { return (int32_t)E(0, "FeatureLayerToolTipVisible|%d|%s", iLayer, strCategory)->v[0]; }
EXPORT int32_t SetFeatureLayerToolTipVisible(int32_t iLayer, const char* strCategory, int32_t bVisible) { struct ent *e = E(1, "FeatureLayerToolTipVisible|%d|%s", iLayer, strCategory); e->v[0] = bVisible; return 1; }
EXPORT int32_t IsFeatureLayerVisible(int32_t iLayer, const char* strCategory) { return (int32_t)E(0, "FeatureLayerVisible|%d|%s", iLayer, strCategory)->v[0]; }
EXPORT int32_t SetFeatureLayerVisible(int32_t iLayer, const char* strCategory, int32_t bVisible) { struct ent *e = E(1, "FeatureLayerVisible|%d|%s", iLayer, strCategory); e->v[0] = bVisible; return 1; }
EXPORT double GetFeatureLayerHeightOffset(int32_t iLayer, const char* strCategory) { return (double)E(0, "FeatureLayerHeightOffset|%d|%s", iLayer, strCategory)->v[0]; }
EXPORT int32_t SetFeatureLayerHeightOffset(int32_t iLayer, const char* strCategory, double dOffset) { struct ent *e = E(1, "FeatureLayerHeightOffset|%d|%s", iLayer, strCategory); e->v[0] = dOffset; return 1; }
EXPORT int32_t SetFeatureLayerColor(int32_t iLayer, const char* strCategory, int32_t iR, int32_t iG, int32_t iB, int32_t iA) { struct ent *e = E(1, "FeatureLayerColor|%d|%s", iLayer, strCategory); e->v[0] = iR; e->v[1] = iG; e->v[2] = iB; e->v[3] = iA; return 1; }
EXPORT int32_t GetFeatureLayerColorRed(int32_t iLayer, const char* strCategory) { return (int32_t)E(0, "FeatureLayerColor|%d|%s", iLayer, strCategory)->v[0]; }
EXPORT int32_t GetFeatureLayerColorGreen(int32_t iLayer, const char* strCategory) { return (int32_t)E(0, "FeatureLayerColor|%d|%s", iLayer, strCategory)->v[1]; }
EXPORT int32_t GetFeatureLayerColorBlue(int32_t iLayer, const char* strCategory) { return (int32_t)E(0, "FeatureLayerColor|%d|%s", iLayer, strCategory)->v[2]; }
EXPORT int32_t GetFeatureLayerColorAlpha(int32_t iLayer, const char* strCategory) { return (int32_t)E(0, "FeatureLayerColor|%d|%s", iLayer, strCategory)->v[3]; }
EXPORT int32_t SetFeatureLayerManualAttributeColor(int32_t iLayer, const char* strCategory, const char* strValue, int32_t iR, int32_t iG, int32_t iB, int32_t iA) { return 1; }
EXPORT int32_t RemoveFeatureLayerManualAttributeColor(int32_t iLayer, const char* strCategory, const char* strValue) { return 1; }
EXPORT int32_t SetFeatureLayerScale(int32_t iLayer, const char* strCategory, float fScale) { struct ent *e = E(1, "FeatureLayerScale|%d|%s", iLayer, strCategory); e->v[0] = fScale; return 1; }
EXPORT float GetFeatureLayerScale(int32_t iLayer, const char* strCategory) { return (float)E(0, "FeatureLayerScale|%d|%s", iLayer, strCategory)->v[0]; }
EXPORT int32_t IsFeatureLayerGeometryVisible(int32_t iLayer, const char* strCategory) { return (int32_t)E(0, "FeatureLayerGeometryVisible|%d|%s", iLayer, strCategory)->v[0]; }
EXPORT int32_t SetFeatureLayerGeometryVisible(int32_t iLayer, const char* strCategory, int32_t bVisible) { struct ent *e = E(1, "FeatureLayerGeometryVisible|%d|%s", iLayer, strCategory); e->v[0] = bVisible; return 1; }
EXPORT int32_t AreFeatureLayerLabelsVisible(int32_t iLayer, const char* strCategory) { return (int32_t)E(0, "FeatureLayerLabelsVisible|%d|%s", iLayer, strCategory)->v[0]; }
EXPORT int32_t SetFeatureLayerLabelsVisible(int32_t iLayer, const char* strCategory, int32_t bVisible) { struct ent *e = E(1, "FeatureLayerLabelsVisible|%d|%s", iLayer, strCategory); e->v[0] = bVisible; return 1; }
EXPORT int32_t GetFeatureLayerStyle(int32_t iLayer, const char* strCategory, int32_t iType) { return (int32_t)E(0, "FeatureLayerStyle|%d|%s|%d", iLayer, strCategory, iType)->v[0]; }
/* A style for each geometry kind: 0 points, 1 lines, 2 polygons, as GetFeatureLayerStyle asks for them. */
EXPORT int32_t SetFeatureLayerStyle(int32_t iLayer, const char* strCategory, int32_t iPointStyle, int32_t iLineStyle, int32_t iPolygonStyle) { E(1, "FeatureLayerStyle|%d|%s|0", iLayer, strCategory)->v[0] = iPointStyle; E(1, "FeatureLayerStyle|%d|%s|1", iLayer, strCategory)->v[0] = iLineStyle; E(1, "FeatureLayerStyle|%d|%s|2", iLayer, strCategory)->v[0] = iPolygonStyle; return 1; }
EXPORT int32_t IsFeatureLayerMeasureVisible(int32_t iLayer, const char* strCategory) { return (int32_t)E(0, "FeatureLayerMeasureVisible|%d|%s", iLayer, strCategory)->v[0]; }
EXPORT int32_t SetFeatureLayerMeasureVisible(int32_t iLayer, const char* strCategory, int32_t bVisible) { struct ent *e = E(1, "FeatureLayerMeasureVisible|%d|%s", iLayer, strCategory); e->v[0] = bVisible; return 1; }
EXPORT int32_t IsFeatureLayerOffsetRelativeToTerrain(int32_t iLayer, const char* strCategory) { return (int32_t)E(0, "FeatureLayerOffsetRelativeToTerrain|%d|%s", iLayer, strCategory)->v[0]; }
EXPORT int32_t SetFeatureLayerOffsetRelativeToTerrain(int32_t iLayer, const char* strCategory, int32_t bOffset) { struct ent *e = E(1, "FeatureLayerOffsetRelativeToTerrain|%d|%s", iLayer, strCategory); e->v[0] = bOffset; return 1; }
EXPORT int32_t IsFeatureLayerOffsetRelativeToPanoramaOnly(int32_t iLayer, const char* strCategory) { return (int32_t)E(0, "FeatureLayerOffsetRelativeToPanoramaOnly|%d|%s", iLayer, strCategory)->v[0]; }
EXPORT int32_t SetFeatureLayerOffsetRelativeToPanoramaOnly(int32_t iLayer, const char* strCategory, int32_t bOffset) { struct ent *e = E(1, "FeatureLayerOffsetRelativeToPanoramaOnly|%d|%s", iLayer, strCategory); e->v[0] = bOffset; return 1; }
EXPORT int32_t GetFeatureLayerCreatePlanarFeatures(int32_t iLayer, const char* strCategory) { return (int32_t)E(0, "FeatureLayerCreatePlanarFeatures|%d|%s", iLayer, strCategory)->v[0]; }
EXPORT int32_t SetFeatureLayerCreatePlanarFeatures(int32_t iLayer, const char* strCategory, int32_t bPlanar) { struct ent *e = E(1, "FeatureLayerCreatePlanarFeatures|%d|%s", iLayer, strCategory); e->v[0] = bPlanar; return 1; }
EXPORT int32_t GetFeatureLayerType(int32_t iLayer, const char* strCategory) { return 0; }
EXPORT int32_t GetFeatureLayerSourceType(int32_t iLayer, const char* strCategory) { return 0; }
EXPORT int32_t HasFeatureLayerUsableId(int32_t iLayer, const char* strCategory) { return 0; }
EXPORT int32_t IsFeatureLayer3d(int32_t iLayer, const char* strCategory) { return 0; }
EXPORT int32_t GetFeatureLayerIdAttributeName(int32_t iLayer, const char* strCategory, char* sbName) { TXT(sbName, E(0, "FeatureLayerIdAttributeName|%d|%s", iLayer, strCategory)->s); return 1; }
EXPORT int32_t SetFeatureLayerIdAttributeName(int32_t iLayer, const char* strCategory, const char* strName) { struct ent *e = E(1, "FeatureLayerIdAttributeName|%d|%s", iLayer, strCategory); STR(e, strName); return 1; }
EXPORT int32_t GetFeatureLayerLabelAttributeName(int32_t iLayer, const char* strCategory, char* sbName) { TXT(sbName, E(0, "FeatureLayerLabelAttributeName|%d|%s", iLayer, strCategory)->s); return 1; }
EXPORT int32_t SetFeatureLayerLabelAttributeName(int32_t iLayer, const char* strCategory, const char* strName) { struct ent *e = E(1, "FeatureLayerLabelAttributeName|%d|%s", iLayer, strCategory); STR(e, strName); return 1; }
EXPORT int32_t GetFeatureLayerHeightAttributeName(int32_t iLayer, const char* strCategory, char* sbName) { TXT(sbName, E(0, "FeatureLayerHeightAttributeName|%d|%s", iLayer, strCategory)->s); return 1; }
EXPORT int32_t SetFeatureLayerHeightAttributeName(int32_t iLayer, const char* strCategory, const char* strName) { struct ent *e = E(1, "FeatureLayerHeightAttributeName|%d|%s", iLayer, strCategory); STR(e, strName); return 1; }
EXPORT int32_t GetFeatureLayerScaleAttributeName(int32_t iLayer, const char* strCategory, char* sbName) { TXT(sbName, E(0, "FeatureLayerScaleAttributeName|%d|%s", iLayer, strCategory)->s); return 1; }
EXPORT int32_t SetFeatureLayerScaleAttributeName(int32_t iLayer, const char* strCategory, const char* strName) { struct ent *e = E(1, "FeatureLayerScaleAttributeName|%d|%s", iLayer, strCategory); STR(e, strName); return 1; }
EXPORT int32_t GetFeatureLayerColorAttributeName(int32_t iLayer, const char* strCategory, char* sbName) { TXT(sbName, E(0, "FeatureLayerColorAttributeName|%d|%s", iLayer, strCategory)->s); return 1; }
EXPORT int32_t SetFeatureLayerColorAttributeName(int32_t iLayer, const char* strCategory, const char* strName) { struct ent *e = E(1, "FeatureLayerColorAttributeName|%d|%s", iLayer, strCategory); STR(e, strName); return 1; }
EXPORT int32_t GetFeatureLayerActionAttributeName(int32_t iLayer, const char* strCategory, char* sbName) { TXT(sbName, E(0, "FeatureLayerActionAttributeName|%d|%s", iLayer, strCategory)->s); return 1; }
EXPORT int32_t SetFeatureLayerActionAttributeName(int32_t iLayer, const char* strCategory, const char* strName) { struct ent *e = E(1, "FeatureLayerActionAttributeName|%d|%s", iLayer, strCategory); STR(e, strName); return 1; }
EXPORT int32_t GetFeatureLayerSymbolAttributeName(int32_t iLayer, const char* strCategory, char* sbName) { TXT(sbName, E(0, "FeatureLayerSymbolAttributeName|%d|%s", iLayer, strCategory)->s); return 1; }
EXPORT int32_t SetFeatureLayerSymbolAttributeName(int32_t iLayer, const char* strCategory, const char* strName) { struct ent *e = E(1, "FeatureLayerSymbolAttributeName|%d|%s", iLayer, strCategory); STR(e, strName); return 1; }
EXPORT int32_t GetFeatureLayerInternalVisibleAttributeName(int32_t iLayer, const char* strCategory, char* sbName) { TXT(sbName, ""); return 0; }
EXPORT int32_t GetFeatureLayerInternalColorAttributeName(int32_t iLayer, const char* strCategory, char* sbName) { TXT(sbName, ""); return 0; }
EXPORT int32_t GetFeatureLayerInternalTimestampAttributeName(int32_t iLayer, const char* strCategory, char* sbName) { TXT(sbName, ""); return 0; }
EXPORT int32_t SetFeatureSelected(int32_t iLayer, const char* strCategory, const char* strId, int32_t bSelected) { struct ent *e = E(1, "FeatureSelected|%d|%s|%s", iLayer, strCategory, strId); e->v[0] = bSelected; return 1; }
EXPORT int32_t IsFeatureSelected(int32_t iLayer, const char* strCategory, const char* strId) { return (int32_t)E(0, "FeatureSelected|%d|%s|%s", iLayer, strCategory, strId)->v[0]; }
EXPORT void ClearFeatureSelection(int32_t bSilent) { }
EXPORT int32_t GetFeatureEntityCount(int32_t iLayer, const char* strCategory, const char* strId, int32_t iRepresentationType) { return 0; }
EXPORT float GetFeatureLength(int32_t iLayer, const char* strCategory, const char* strId) { return 0; }
EXPORT float GetFeatureArea(int32_t iLayer, const char* strCategory, const char* strId) { return 0; }
EXPORT int32_t EditFeature(int32_t iLayer, const char* strCategory, const char* strId, const char* strMeasurementCategory, int32_t iType, int32_t iMode, float fYaw, float fPitch, float fOffset) { return 1; }
EXPORT int32_t ContinueFeature(int32_t iLayer, const char* strCategory, const char* strId, const char* strMeasurementCategory, int32_t iType) { return 1; }
EXPORT int32_t IsExporting(void) { return 0; }
EXPORT void CancelExport(void) { }
EXPORT int32_t IsColliding(void) { return 0; }
EXPORT void CancelCollision(void) { }
EXPORT int32_t SetTerrainLevelDatabasePath(const char* strFilename) { return 1; }
EXPORT int32_t ReloadTerrainLevelPoints(void) { return 1; }
EXPORT int32_t UpdateTerrainLevelPoints(double dX, double dY, double dZ) { return 1; }
EXPORT int32_t SetPanoramaVariantColor(int32_t iVariant, int32_t iR, int32_t iG, int32_t iB, int32_t iA, int32_t bUpdate) { struct ent *e = E(1, "PanoramaVariantColor|%d", iVariant); e->v[0] = iR; e->v[1] = iG; e->v[2] = iB; e->v[3] = iA; e->v[4] = bUpdate; return 1; }
EXPORT int32_t GetPanoramaVariantColorRed(int32_t iVariant) { return (int32_t)E(0, "PanoramaVariantColor|%d", iVariant)->v[0]; }
EXPORT int32_t GetPanoramaVariantColorGreen(int32_t iVariant) { return (int32_t)E(0, "PanoramaVariantColor|%d", iVariant)->v[1]; }
EXPORT int32_t GetPanoramaVariantColorBlue(int32_t iVariant) { return (int32_t)E(0, "PanoramaVariantColor|%d", iVariant)->v[2]; }
EXPORT int32_t GetPanoramaVariantColorAlpha(int32_t iVariant) { return (int32_t)E(0, "PanoramaVariantColor|%d", iVariant)->v[3]; }
EXPORT int32_t SetCloudVariantColor(int32_t iVariant, int32_t iR, int32_t iG, int32_t iB, int32_t iA, int32_t bUpdate) { struct ent *e = E(1, "CloudVariantColor|%d", iVariant); e->v[0] = iR; e->v[1] = iG; e->v[2] = iB; e->v[3] = iA; e->v[4] = bUpdate; return 1; }
EXPORT int32_t GetCloudVariantColorRed(int32_t iVariant) { return (int32_t)E(0, "CloudVariantColor|%d", iVariant)->v[0]; }
EXPORT int32_t GetCloudVariantColorGreen(int32_t iVariant) { return (int32_t)E(0, "CloudVariantColor|%d", iVariant)->v[1]; }
EXPORT int32_t GetCloudVariantColorBlue(int32_t iVariant) { return (int32_t)E(0, "CloudVariantColor|%d", iVariant)->v[2]; }
EXPORT int32_t GetCloudVariantColorAlpha(int32_t iVariant) { return (int32_t)E(0, "CloudVariantColor|%d", iVariant)->v[3]; }
EXPORT int32_t SetMeshVariantColor(int32_t iVariant, int32_t iR, int32_t iG, int32_t iB, int32_t iA, int32_t bUpdate) { struct ent *e = E(1, "MeshVariantColor|%d", iVariant); e->v[0] = iR; e->v[1] = iG; e->v[2] = iB; e->v[3] = iA; e->v[4] = bUpdate; return 1; }
EXPORT int32_t GetMeshVariantColorRed(int32_t iVariant) { return (int32_t)E(0, "MeshVariantColor|%d", iVariant)->v[0]; }
EXPORT int32_t GetMeshVariantColorGreen(int32_t iVariant) { return (int32_t)E(0, "MeshVariantColor|%d", iVariant)->v[1]; }
EXPORT int32_t GetMeshVariantColorBlue(int32_t iVariant) { return (int32_t)E(0, "MeshVariantColor|%d", iVariant)->v[2]; }
EXPORT int32_t GetMeshVariantColorAlpha(int32_t iVariant) { return (int32_t)E(0, "MeshVariantColor|%d", iVariant)->v[3]; }
/* A model's parts (the model explorer's variants), unnamed: its cloud (cloud.xyz) is cloud variant 0 with its points,
 * each panorama route n panorama variant n with its images (routes 0 .. the highest); a part is active until set inactive. */
static char cloudFile[1024];
static int readPoints(const char *strFile, double **pp);
EXPORT int32_t GetCloudVariantCount(void) { return cloudFile[0] ? 1 : 0; }
EXPORT int32_t IsCloudVariantActive(int32_t iVariant) { return !E(0, "CloudVariantInactive|%d", iVariant)->v[0]; }
EXPORT int32_t SetCloudVariantActive(int32_t iVariant, int32_t bActive) { struct ent *e = E(1, "CloudVariantInactive|%d", iVariant); e->v[0] = !bActive; return 1; }
EXPORT int32_t GetCloudVariantName(int32_t iVariant, char* sbName) { TXT(sbName, ""); return 0; }
EXPORT int32_t GetVariantPointCount(int32_t iVariant) { double *pts; int n = iVariant == 0 && cloudFile[0] ? readPoints(cloudFile, &pts) : 0; if (n > 0) free(pts); return n > 0 ? n : 0; }
EXPORT int32_t GetPanoramaVariantCount(void) { int i, n = 0; for (i = 0; i < nPanos; i++) if (panos[i].route >= n) n = panos[i].route + 1; return n; }
EXPORT int32_t IsPanoramaVariantActive(int32_t iVariant) { return !E(0, "PanoramaVariantInactive|%d", iVariant)->v[0]; }
EXPORT int32_t SetPanoramaVariantActive(int32_t iVariant, int32_t bActive) { struct ent *e = E(1, "PanoramaVariantInactive|%d", iVariant); e->v[0] = !bActive; return 1; }
EXPORT int32_t GetPanoramaVariantName(int32_t iVariant, char* sbName) { TXT(sbName, ""); return 0; }
EXPORT int32_t GetVariantPanoramaCount(int32_t iVariant) { int i, n = 0; for (i = 0; i < nPanos; i++) n += panos[i].route == iVariant; return n; }
EXPORT int32_t GetMeshVariantCount(void) { return 0; }
EXPORT int32_t IsMeshVariantActive(int32_t iVariant) { return !E(0, "MeshVariantInactive|%d", iVariant)->v[0]; }
EXPORT int32_t SetMeshVariantActive(int32_t iVariant, int32_t bActive) { struct ent *e = E(1, "MeshVariantInactive|%d", iVariant); e->v[0] = !bActive; return 1; }
EXPORT int32_t GetMeshVariantName(int32_t iVariant, char* sbName) { TXT(sbName, ""); return 0; }
EXPORT int32_t NavigateToPanoramaVariant(int32_t iVariant) { return 1; }
EXPORT int32_t NavigateToCloudVariant(int32_t iVariant) { return 1; }
EXPORT int32_t NavigateToMeshVariant(int32_t iVariant) { return 1; }
EXPORT float GetProfilePosition(void) { return (float)E(0, "ProfilePosition")->v[0]; }
EXPORT void SetProfilePosition(float fPosition) { struct ent *e = E(1, "ProfilePosition"); e->v[0] = fPosition; }
EXPORT float GetProfileHeightOffset(void) { return (float)E(0, "ProfileHeightOffset")->v[0]; }
EXPORT void SetProfileHeightOffset(float fHeightOffset) { struct ent *e = E(1, "ProfileHeightOffset"); e->v[0] = fHeightOffset; }
EXPORT float GetProfileDepth(void) { return (float)E(0, "ProfileDepth")->v[0]; }
EXPORT void SetProfileDepth(float fDepth) { struct ent *e = E(1, "ProfileDepth"); e->v[0] = fDepth; }
EXPORT int32_t GetProfileOrientation(void) { return (int32_t)E(0, "ProfileOrientation")->v[0]; }
EXPORT void SetProfileOrientation(int32_t iMode) { struct ent *e = E(1, "ProfileOrientation"); e->v[0] = iMode; }
EXPORT int32_t AddConcealment(int32_t iVariant, float fStart, float fStop) { return 1; }
EXPORT int32_t RemoveConcealment(int32_t iVariant, int32_t iId) { return 1; }
EXPORT void ClearAllConcealments(void) { }
EXPORT int32_t ClearVariantConcealments(int32_t iVariant) { return 1; }
EXPORT void BeginConcealmentTransaction(void) { }
EXPORT void EndConcealmentTransaction(void) { }
EXPORT int32_t SetProxySettings(int32_t iProxyType, int32_t bUseConfigScript, const char* strConfigScript, const char* strProxy, int32_t iPort, int32_t iAuthType, const char* strAuthUser, const char* strAuthPassword, const char* strBypassList) { return 1; }
EXPORT void ShowProxyDialog(void) { }
EXPORT void ShowCacheDialog(void) { }
EXPORT void ShowModelInfoDialog(void) { }
EXPORT void ShowInfoDialog(void) { }
EXPORT void ShowSettingsDialog(void) { }
EXPORT void ShowFeatureSourceDialog(void) { }
/* Converts an exported cloud ("x y z" lines) into the asked file (001's ExportFileFormat: 0 text, 1 DXF points, 3 PLY,
 * 4 PCD, all ASCII); LAS (2) the stand-in doesn't write: 0. */
static int readPoints(const char *strFile, double **pp);
EXPORT int32_t CloudConvertFile(const char* strSourceFile, int32_t iCloudPointInputFormat, int32_t iExportFormat, const char* strDestFile, int32_t iCloudPointOutputFormat, int32_t iSrid, const char* strLine)
{
	double *p; int n = readPoints(strSourceFile, &p), i; FILE *f;
	if (n < 0 || iExportFormat < 0 || iExportFormat == 2 || iExportFormat > 4 || !(f = fopen(strDestFile, "w"))) { free(p); return 0; }
	if (iExportFormat == 1) fprintf(f, "0\nSECTION\n2\nENTITIES\n");
	if (iExportFormat == 3) fprintf(f, "ply\nformat ascii 1.0\nelement vertex %d\nproperty double x\nproperty double y\nproperty double z\nend_header\n", n);
	if (iExportFormat == 4) fprintf(f, "VERSION .7\nFIELDS x y z\nSIZE 8 8 8\nTYPE F F F\nCOUNT 1 1 1\nWIDTH %d\nHEIGHT 1\nVIEWPOINT 0 0 0 1 0 0 0\nPOINTS %d\nDATA ascii\n", n, n);
	for (i = 0; i < n; i++)
		if (iExportFormat == 1) fprintf(f, "0\nPOINT\n8\n0\n10\n%.17g\n20\n%.17g\n30\n%.17g\n", p[3 * i], p[3 * i + 1], p[3 * i + 2]);
		else fprintf(f, "%.17g %.17g %.17g\n", p[3 * i], p[3 * i + 1], p[3 * i + 2]);
	if (iExportFormat == 1) fprintf(f, "0\nENDSEC\n0\nEOF\n");
	fclose(f); free(p);
	return 1;
}

/* ---- initialisation, application state, models, screenshots ---- */
static int bModelLoaded;
EXPORT int32_t Initialize(void *hWndRender, void *hWndFocus, void *cbComplete, void *cbFailed) { cbInitializationComplete = cbComplete; cbInitializationFailed = cbFailed; CALL(InitializationComplete, vcb); return 1; }
EXPORT int32_t InitializeListenerOnly(void *cbComplete, void *cbFailed) { return Initialize(0, 0, cbComplete, cbFailed); }
EXPORT int32_t Destroy(void) { return 0; }
/* The model's metadata, for runs by hand: metadata.txt beside panoramas.txt, "srid <n>" and "feature <n>"
 * lines, as SetModelSrid and SetModelFeature(n, 1) give them. */
static void metadata(void)
{
	char path[1100], line[256]; int n; FILE *f;
	snprintf(path, sizeof path, "%s/metadata.txt", panoDir);
	if (!(f = fopen(path, "r"))) return;
	while (fgets(line, sizeof line, f))
		if (sscanf(line, "srid %d", &n) == 1) SetModelSrid(n);
		else if (sscanf(line, "feature %d", &n) == 1) SetModelFeature(n, 1);
	fclose(f);
}
/* The application state is the loaded model's address (kept in the project as CalleToContext): restoring a
 * state that names none (a closed or never loaded model) loads nothing and answers 0. */
static int32_t load(const char *strUrl)
{
	if (strUrl && (strstr(strUrl, "://") || access(strUrl, F_OK) == 0)) { bModelLoaded = 1; STR(E(1, "ApplicationState"), strUrl); if (loadPanoramas(strUrl)) CALL(PanoramaMetadataLoaded, vcb); metadata(); CALL(ModelLoaded, vcb); }
	else CALL(ModelLoadingFailed, vcb);
	return 1;
}
EXPORT int32_t LoadModel(const char *strUrl, int32_t bSuspend) { cloud(strUrl); return load(strUrl); }
EXPORT int32_t LoadModelWithPosition(const char *strUrl, double dX, double dY, double dZ, int32_t bSuspend) { cloud(strUrl); return load(strUrl); }
EXPORT int32_t LoadModelWithPositionTarget(const char *strUrl, double dX, double dY, double dZ, double dTX, double dTY, double dTZ, int32_t bSuspend) { cloud(strUrl); return load(strUrl); }
EXPORT int32_t LoadModelWithImage(const char *strUrl, int32_t iImage, int32_t bSuspend) { cloud(strUrl); return load(strUrl); }
EXPORT int32_t LoadModelWithImageTarget(const char *strUrl, int32_t iImage, double dTX, double dTY, double dTZ, int32_t bSuspend) { cloud(strUrl); return load(strUrl); }
EXPORT int32_t LoadModelWithPassword(const char *strUrl, const char *strPassword, int32_t bSuspend) { cloud(strUrl); return load(strUrl); }
/* Closing the model drops its measurements, objects and feature layers too: the tools create theirs again for the next model. */
static void dropFeatureLayers(void) { struct ent *e; pthread_mutex_lock(&mtx); for (e = entries; e; e = e->next) if (!strncmp(e->k, "FeatureLayerCount|", 18)) e->v[0] = 0; pthread_mutex_unlock(&mtx); }
EXPORT void CloseModel(void) { if (bModelLoaded) { bModelLoaded = 0; STR(E(1, "ApplicationState"), ""); E(1, "CurrentPanoramaImageIndex")->v[0] = -1; dropMeasurements(NULL); dropObjects(-1, NULL); dropFeatureLayers(); CALL(ModelClosed, vcb); } }
EXPORT int32_t IsModelLoaded(void) { return bModelLoaded; }
EXPORT void GetApplicationState(char *sbState, int32_t iLength) { text(sbState, E(0, "ApplicationState")->s, iLength); }
EXPORT int32_t RestoreApplicationState(const char *strState, int32_t bLoadModel, const char *strModelOverride)
{
	STR(E(1, "ApplicationState"), strState);
	if (bLoadModel && !(strModelOverride && *strModelOverride)) strModelOverride = strState;
	return !bLoadModel ? 1 : strModelOverride && *strModelOverride ? (cloud(strModelOverride), load(strModelOverride)) : 0;
}
/* Writes a blank (white) 24-bit BMP of the asked size. */
EXPORT void SaveScreenshot(const char *strFilename, int32_t iWidth, int32_t iHeight, int32_t bForceLogo)
{
	FILE *f = strFilename && iWidth > 0 && iHeight > 0 ? fopen(strFilename, "wb") : NULL;
	int32_t iRow = (iWidth * 3 + 3) & ~3, iSize = 54 + iRow * iHeight, y;
	unsigned char h[54] = { 'B', 'M' }, *row = malloc(iRow > 0 ? iRow : 1);
	if (f)
	{
		memcpy(h + 2, &iSize, 4); h[10] = 54; h[14] = 40; memcpy(h + 18, &iWidth, 4); memcpy(h + 22, &iHeight, 4); h[26] = 1; h[28] = 24;
		fwrite(h, 1, 54, f); memset(row, 255, iRow);
		for (y = 0; y < iHeight; y++) fwrite(row, 1, iRow, f);
		fclose(f);
	}
	free(row);
	CALL(ScreenshotSaved, icb, f != NULL);
}

/* ---- raster layers ---- */
EXPORT int32_t EnableRasterLayer(const char *strPath, int32_t iType, void *cb) { E(1, "RasterLayer")->v[0] = 1; return 1; }
EXPORT int32_t DisableRasterLayer(void) { E(1, "RasterLayer")->v[0] = 0; return 1; }
EXPORT int32_t IsRasterLayerEnabled(void) { return (int32_t)E(0, "RasterLayer")->v[0]; }
EXPORT int32_t EnableCloudRasterColoring(const char *strPath, int32_t iType, void *cb) { E(1, "CloudRasterColoring")->v[0] = 1; return 1; }
EXPORT int32_t DisableCloudRasterColoring(void) { E(1, "CloudRasterColoring")->v[0] = 0; return 1; }

/* ---- measurements, objects and boxes: points (x y z values) and counts per category ---- */
static int32_t next(const char *strKind, const char *strCategory) { return (int32_t)E(1, "%sCount|%s", strKind, strCategory)->v[0]++; }
EXPORT int32_t RestoreMeasurement(int32_t iType, const char *strCategory, void *ptrPoints, int32_t iPoints, float fYaw, float fPitch, float fOffset)
{
	int32_t iIndex = next("Measurement", strCategory);
	struct ent *e = E(1, "Measurement|%d|%s", iIndex, strCategory);
	e->v[0] = iType; e->v[1] = fYaw; e->v[2] = fPitch; e->n = iPoints / 3;
	shown(iIndex, strCategory);
	e->p = malloc(sizeof(double) * (iPoints > 0 ? iPoints : 1)); memcpy(e->p, ptrPoints, sizeof(double) * (iPoints > 0 ? iPoints : 0));
	return iIndex;
}
static double point(int32_t iIndex, const char *strCategory, int32_t iPt, int c) { struct ent *e = E(0, "Measurement|%d|%s", iIndex, strCategory); return iPt >= 0 && iPt < e->n ? e->p[iPt * 3 + c] : 0; }
EXPORT int32_t GetMeasurementCount(const char *strCategory) { return (int32_t)E(0, "MeasurementCount|%s", strCategory)->v[0]; }
EXPORT int32_t GetMeasurementType(int32_t iIndex, const char *strCategory) { return (int32_t)E(0, "Measurement|%d|%s", iIndex, strCategory)->v[0]; }
EXPORT float GetMeasurementYaw(int32_t iIndex, const char *strCategory) { return (float)E(0, "Measurement|%d|%s", iIndex, strCategory)->v[1]; }
EXPORT float GetMeasurementPitch(int32_t iIndex, const char *strCategory) { return (float)E(0, "Measurement|%d|%s", iIndex, strCategory)->v[2]; }
EXPORT int32_t GetMeasurementPointCount(int32_t iIndex, const char *strCategory) { return E(0, "Measurement|%d|%s", iIndex, strCategory)->n; }
EXPORT double GetMeasurementPointX(int32_t iIndex, const char *strCategory, int32_t iPt) { return point(iIndex, strCategory, iPt, 0); }
EXPORT double GetMeasurementPointY(int32_t iIndex, const char *strCategory, int32_t iPt) { return point(iIndex, strCategory, iPt, 1); }
EXPORT double GetMeasurementPointZ(int32_t iIndex, const char *strCategory, int32_t iPt) { return point(iIndex, strCategory, iPt, 2); }
EXPORT int32_t CreateObject(int32_t iType, const char *strCategory) { int32_t i = next("Object", strCategory); SetObjectGeometryType(i, strCategory, iType); return i; }
EXPORT int32_t CreateMeshObject(const char *strCategory, const char *strFilename) { return next("Object", strCategory); }
EXPORT int32_t CreateHullObject(const char *strCategory, const char *strFilename) { return next("Object", strCategory); }
EXPORT int32_t GetObjectCount(const char *strCategory) { return (int32_t)E(0, "ObjectCount|%s", strCategory)->v[0]; }
EXPORT int32_t CreateBox(const char *strCategory) { return next("Box", strCategory); }
EXPORT int32_t GetBoxCount(const char *strCategory) { return (int32_t)E(0, "BoxCount|%s", strCategory)->v[0]; }
/* The box encloses the polygon's points: its position is their bounds' centre, its dimensions their extent. */
EXPORT int32_t CreateExtrudedPolygonBox(void *ptrPoints, int32_t iPoints, const char *strCategory)
{
	double *p = ptrPoints, lo[3] = { DBL_MAX, DBL_MAX, DBL_MAX }, hi[3] = { -DBL_MAX, -DBL_MAX, -DBL_MAX };
	int32_t i, c, iBox;
	if (iPoints < 3) return -1;
	for (i = 0; i + 2 < iPoints; i += 3)
		for (c = 0; c < 3; c++) { if (p[i + c] < lo[c]) lo[c] = p[i + c]; if (p[i + c] > hi[c]) hi[c] = p[i + c]; }
	iBox = next("Box", strCategory);
	SetBoxPosition(iBox, strCategory, (lo[0] + hi[0]) / 2, (lo[1] + hi[1]) / 2, (lo[2] + hi[2]) / 2);
	SetBoxDimensions(iBox, strCategory, (float)(hi[0] - lo[0]), (float)(hi[1] - lo[1]), (float)(hi[2] - lo[2]));
	return iBox;
}
/* Without a point cloud the cylinder stands upright at the asked point with the smallest radius:
 * slots 3-5 axis, 6 radius, 7-9 centre (as 001 reads them), 0-2 the point asked for. */
EXPORT int32_t FindCylinder(double dX, double dY, double dZ, float fMinRadius, float fMaxRadius, float fThreshold, void *ptrCoefficients)
{
	double c[10] = { dX, dY, dZ, 0, 0, 1, fMinRadius, dX, dY, dZ };
	memcpy(ptrCoefficients, c, sizeof c);
	return 1;
}

/* ---- profile mode: the profile line's points (x y z values); entering and leaving it are reported
 * (ProfileParametersChanged: active, position, height offset, the points' lowest and highest z, orientation, depth) ---- */
typedef void (*ppcb)(int32_t, float, float, float, float, int32_t, float);
EXPORT int32_t EnterProfileMode(void *ptrPoints, int32_t iNumPoints)
{
	struct ent *e = E(1, "Profile"); double z0 = DBL_MAX, z1 = -DBL_MAX; int i;
	free(e->p); e->p = malloc(sizeof(double) * (iNumPoints > 0 ? iNumPoints : 1));
	memcpy(e->p, ptrPoints, sizeof(double) * (iNumPoints > 0 ? iNumPoints : 0)); e->n = iNumPoints / 3; e->v[0] = e->n > 0;
	for (i = 0; i < e->n; i++) { if (e->p[i * 3 + 2] < z0) z0 = e->p[i * 3 + 2]; if (e->p[i * 3 + 2] > z1) z1 = e->p[i * 3 + 2]; }
	if (e->n > 0) CALL(ProfileParametersChanged, ppcb, 1, GetProfilePosition(), GetProfileHeightOffset(), (float)z0, (float)z1, GetProfileOrientation(), GetProfileDepth());
	return e->n > 0;
}
EXPORT void ExitProfileMode(void)
{
	struct ent *e = E(1, "Profile"); int bWas = e->v[0] != 0;
	e->v[0] = 0;
	if (bWas) CALL(ProfileParametersChanged, ppcb, 0, 0, 0, 0, 0, 0, 0);
}
EXPORT int32_t IsInProfileMode(void) { return (int32_t)E(0, "Profile")->v[0]; }
/* Four corners (x, y) of the rectangle that holds the profile line's points. */
EXPORT int32_t GetProfileBounds(void *ptrBounds)
{
	struct ent *e = E(0, "Profile"); double x0 = DBL_MAX, y0 = DBL_MAX, x1 = -DBL_MAX, y1 = -DBL_MAX; int i;
	if (!e->v[0]) return 0;
	for (i = 0; i < e->n; i++) { double x = e->p[i * 3], y = e->p[i * 3 + 1]; if (x < x0) x0 = x; if (x > x1) x1 = x; if (y < y0) y0 = y; if (y > y1) y1 = y; }
	double b[8] = { x0, y0, x1, y0, x1, y1, x0, y1 };
	memcpy(ptrBounds, b, sizeof b);
	return 1;
}

/* ---- exports and collision: reported as done at once ---- */
static int32_t exported(void) { CALL(ExportProgress, epcb, 1, 0, 1, 0); CALL(ExportDone, edcb, 1, 0, 1, 0, 0, 0); return 1; }
EXPORT int32_t StartOrthoMapExport(const char *strExport, const char *strRegion, float fHeight, float fResolution) { return exported(); }
/* ---- point cloud: a model's cloud is the text file cloud.xyz in the model's folder (the model folder
 * itself, or the folder of the model file), one point "x y z" a line. A cloud export of a region (its
 * outline as "x, y, x, y, ..." pairs; none: the whole cloud) writes the cloud's points inside the outline as such a text file and
 * reports done from another thread, as the engine does; without a cloud it reports done at once.
 * ComputeHull writes the volume of the convex hull of such a file's points as the first double of its
 * output (found face by face: every plane through three points that has all points on one side, its face
 * the 2D hull of the points on it; fine for the few hundred points a stand-in is given). ---- */
static void cloud(const char *strUrl)
{
	struct stat st;
	cloudFile[0] = 0;
	if (!strUrl || stat(strUrl, &st) != 0) return;
	if (S_ISDIR(st.st_mode)) snprintf(cloudFile, sizeof cloudFile, "%s/cloud.xyz", strUrl);
	else { const char *sl = strrchr(strUrl, '/'); snprintf(cloudFile, sizeof cloudFile, "%.*s/cloud.xyz", sl ? (int)(sl - strUrl) : 1, sl ? strUrl : "."); }
	if (access(cloudFile, R_OK) != 0) cloudFile[0] = 0;
}
static int readPoints(const char *strFile, double **pp)
{
	FILE *f = strFile ? fopen(strFile, "r") : NULL; double x, y, z; int n = 0;
	*pp = NULL;
	if (!f) return -1;
	while (fscanf(f, "%lf %lf %lf", &x, &y, &z) == 3) { *pp = realloc(*pp, (n + 1) * 3 * sizeof(double)); (*pp)[3 * n] = x; (*pp)[3 * n + 1] = y; (*pp)[3 * n + 2] = z; n++; }
	fclose(f);
	return n;
}
static int inside(const double *ring, int n, double x, double y)
{
	int i, j, c = 0;
	for (i = 0, j = n - 1; i < n; j = i++)
		if (((ring[2 * i + 1] > y) != (ring[2 * j + 1] > y)) && (x < (ring[2 * j] - ring[2 * i]) * (y - ring[2 * i + 1]) / (ring[2 * j + 1] - ring[2 * i + 1]) + ring[2 * i])) c = !c;
	return c;
}
struct done { int n; };
static void *reportDone(void *p) { int n = ((struct done *)p)->n; free(p); CALL(ExportProgress, epcb, n, 0, n, 0); CALL(ExportDone, edcb, n, 0, n, 0, 0, 0); return NULL; }
EXPORT int32_t StartCloudExport(const char *strExport, int32_t iFormat, const char *strRegion, float fVoxelSize, int32_t bLocal)
{
	double *pts, *ring = NULL, v; int n, nRing = 0, i, k = 0; const char *p = strRegion; char *e; FILE *f; pthread_t t; struct done *d;
	if (!cloudFile[0]) return exported();
	while (p && *p) { v = strtod(p, &e); if (e == p) { p++; continue; } ring = realloc(ring, (nRing + 1) * sizeof(double)); ring[nRing++] = v; p = e; }
	n = readPoints(cloudFile, &pts);
	if (n < 0 || !(f = fopen(strExport, "w"))) { free(pts); free(ring); return 0; }
	for (i = 0; i < n; i++)
		if (nRing < 6 || inside(ring, nRing / 2, pts[3 * i], pts[3 * i + 1])) { fprintf(f, "%.17g %.17g %.17g\n", pts[3 * i], pts[3 * i + 1], pts[3 * i + 2]); k++; }
	fclose(f); free(pts); free(ring);
	d = malloc(sizeof *d); d->n = k;
	if (pthread_create(&t, NULL, reportDone, d) != 0) return 0;
	pthread_detach(t);
	return 1;
}
/* Precaching the cloud for a path: the cloud's point count reported done from another thread. */
static int32_t precache(void)
{
	double *pts; int n = readPoints(cloudFile, &pts); pthread_t t; struct done *d;
	free(pts);
	if (n < 0) return 0;
	d = malloc(sizeof *d); d->n = n;
	if (pthread_create(&t, NULL, reportDone, d) != 0) return 0;
	pthread_detach(t);
	return 1;
}
/* A surface profile: the path ("x y x y ...") walked in steps of fStepSize from its first point (and its
 * last point), each sample at the height of the cloud point nearest to it in x and y, written as "x y z"
 * lines; collision done reported from another thread. */
static void *reportCollision(void *p) { CALL(CollisionProgress, fcb, 1.0f); CALL(CollisionDone, icb, (int32_t)(intptr_t)p); return NULL; }
static int32_t collide(const char *strPath, float fStepSize, const char *strOutFile)
{
	double *pts, *path = NULL, v, x, y, len, t0, best, dd, z = 0; int n, nPath = 0, i, m; const char *p = strPath; char *e; FILE *f; pthread_t th;
	if (fStepSize <= 0) return 0;
	while (p && *p) { v = strtod(p, &e); if (e == p) { p++; continue; } path = realloc(path, (nPath + 1) * sizeof(double)); path[nPath++] = v; p = e; }
	nPath /= 2;
	n = readPoints(cloudFile, &pts);
	if (n <= 0 || nPath < 1 || !(f = fopen(strOutFile, "w"))) { free(pts); free(path); return 0; }
	for (i = 0, t0 = 0; i <= nPath - 1; i++)
	{
		double dx = i + 1 < nPath ? path[2 * i + 2] - path[2 * i] : 0, dy = i + 1 < nPath ? path[2 * i + 3] - path[2 * i + 1] : 0, s;
		len = sqrt(dx * dx + dy * dy);
		/* the last point closes the profile */
		for (s = i + 1 < nPath ? t0 : 0; i + 1 < nPath ? s < len : s <= 0; s += fStepSize)
		{
			x = path[2 * i] + (len > 0 ? dx * s / len : 0); y = path[2 * i + 1] + (len > 0 ? dy * s / len : 0);
			for (m = 0, best = DBL_MAX; m < n; m++)
				if ((dd = (pts[3 * m] - x) * (pts[3 * m] - x) + (pts[3 * m + 1] - y) * (pts[3 * m + 1] - y)) < best) { best = dd; z = pts[3 * m + 2]; }
			fprintf(f, "%.17g %.17g %.17g\n", x, y, z);
		}
		t0 = s - len;
	}
	fclose(f); free(pts); free(path);
	if (pthread_create(&th, NULL, reportCollision, (void *)(intptr_t)1) != 0) return 0;
	pthread_detach(th);
	return 1;
}
static double cross2(const double *o, const double *a, const double *b) { return (a[0] - o[0]) * (b[1] - o[1]) - (a[1] - o[1]) * (b[0] - o[0]); }
static int cmp2(const void *a, const void *b) { const double *p = a, *q = b; return p[0] < q[0] ? -1 : p[0] > q[0] ? 1 : p[1] < q[1] ? -1 : p[1] > q[1]; }
/* Area of the 2D convex hull of m points (monotone chain). */
static double area2(double *uv, int m)
{
	double *h = malloc((2 * m + 1) * 2 * sizeof(double)), a = 0; int i, k = 0, lo;
	qsort(uv, m, 2 * sizeof(double), cmp2);
	for (i = 0; i < m; i++) { while (k >= 2 && cross2(h + 2 * (k - 2), h + 2 * (k - 1), uv + 2 * i) <= 0) k--; memcpy(h + 2 * k++, uv + 2 * i, 2 * sizeof(double)); }
	for (i = m - 2, lo = k + 1; i >= 0; i--) { while (k >= lo && cross2(h + 2 * (k - 2), h + 2 * (k - 1), uv + 2 * i) <= 0) k--; memcpy(h + 2 * k++, uv + 2 * i, 2 * sizeof(double)); }
	for (i = 0; i + 1 < k; i++) a += h[2 * i] * h[2 * i + 3] - h[2 * i + 2] * h[2 * i + 1];
	free(h);
	return a < 0 ? -a / 2 : a / 2;
}
static int32_t hull(const char *strInput, const char *strOutput)
{
	double *P, c[3] = { 0, 0, 0 }, vol = 0, ext = 0, nrm[3], a[3], b[3], *uv; int n, i, j, k, m, q, r, ax, *on, **faces = NULL, *nFace = NULL, nFaces = 0, pos, neg, dup; FILE *f;
	n = readPoints(strInput, &P);
	if (n < 0) return 0;
	for (i = 0; i < n; i++) for (q = 0; q < 3; q++) { c[q] += P[3 * i + q] / n; if (fabs(P[3 * i + q]) > ext) ext = fabs(P[3 * i + q]); }
	on = malloc((n + 1) * sizeof(int)); uv = malloc((n + 1) * 2 * sizeof(double));
	for (i = 0; i < n; i++) for (j = i + 1; j < n; j++) for (k = j + 1; k < n; k++)
	{
		double eps, dc;
		for (q = 0; q < 3; q++) { a[q] = P[3 * j + q] - P[3 * i + q]; b[q] = P[3 * k + q] - P[3 * i + q]; }
		nrm[0] = a[1] * b[2] - a[2] * b[1]; nrm[1] = a[2] * b[0] - a[0] * b[2]; nrm[2] = a[0] * b[1] - a[1] * b[0];
		eps = 1e-9 * (fabs(nrm[0]) + fabs(nrm[1]) + fabs(nrm[2])) * (1 + ext);
		if (fabs(nrm[0]) + fabs(nrm[1]) + fabs(nrm[2]) < 1e-12 * (1 + ext * ext)) continue;
		for (m = 0, pos = neg = 0, r = 0; m < n; m++)
		{
			double dd = nrm[0] * (P[3 * m] - P[3 * i]) + nrm[1] * (P[3 * m + 1] - P[3 * i + 1]) + nrm[2] * (P[3 * m + 2] - P[3 * i + 2]);
			if (dd > eps) pos = 1; else if (dd < -eps) neg = 1; else on[r++] = m;
		}
		if (pos && neg) continue;
		for (q = 0, dup = 0; q < nFaces && !dup; q++) dup = nFace[q] == r && memcmp(faces[q], on, r * sizeof(int)) == 0;
		if (dup) continue;
		faces = realloc(faces, (nFaces + 1) * sizeof(int *)); nFace = realloc(nFace, (nFaces + 1) * sizeof(int));
		faces[nFaces] = malloc(r * sizeof(int)); memcpy(faces[nFaces], on, r * sizeof(int)); nFace[nFaces++] = r;
		/* the face's area projected along its normal's largest axis, times the centroid's height over it */
		ax = fabs(nrm[0]) >= fabs(nrm[1]) && fabs(nrm[0]) >= fabs(nrm[2]) ? 0 : fabs(nrm[1]) >= fabs(nrm[2]) ? 1 : 2;
		for (m = 0; m < r; m++) { uv[2 * m] = P[3 * on[m] + (ax + 1) % 3]; uv[2 * m + 1] = P[3 * on[m] + (ax + 2) % 3]; }
		dc = nrm[0] * (c[0] - P[3 * i]) + nrm[1] * (c[1] - P[3 * i + 1]) + nrm[2] * (c[2] - P[3 * i + 2]);
		vol += area2(uv, r) * fabs(dc) / fabs(nrm[ax]) / 3;
	}
	for (q = 0; q < nFaces; q++) free(faces[q]);
	free(faces); free(nFace); free(on); free(uv); free(P);
	if (!strOutput || !(f = fopen(strOutput, "wb"))) return 0;
	fwrite(&vol, sizeof vol, 1, f);
	fclose(f);
	return 1;
}

EXPORT int32_t StartCloudExportBox(const char *strExport, int32_t iFormat, double dX, double dY, double dZ, float fDimX, float fDimY, float fDimZ, float fYaw, float fPitch, float fRoll, float fVoxelSize, int32_t bLocal) { return exported(); }
static int32_t precache(void);
EXPORT int32_t StartCloudPrecaching(const char *strPath) { return cloudFile[0] ? precache() : exported(); }
/* Reports n images done (none: failed) from another thread, as the engine does. */
static int32_t reportLater(int n)
{
	pthread_t t; struct done *d = malloc(sizeof *d);
	d->n = n;
	if (pthread_create(&t, NULL, reportDone, d) != 0) { free(d); return 0; }
	pthread_detach(t);
	return 1;
}
/* Writes the image's file to the export path; the export fails where there is none. Both the precaching and the
 * export report from another thread. */
EXPORT int32_t StartPanoramaExport(const char *strExport, int32_t iPanorama)
{
	char path[1536], buf[65536]; size_t n; FILE *in, *out = 0;
	if (PANO(iPanorama)) { panoPath(iPanorama, path, sizeof path); in = fopen(path, "rb"); if (in) { out = fopen(strExport, "wb"); while (out && (n = fread(buf, 1, sizeof buf, in)) > 0) fwrite(buf, 1, n, out); fclose(in); } }
	if (!out) return reportLater(0);
	fclose(out);
	return reportLater(1);
}
EXPORT int32_t StartPanoramaPrecaching(int32_t iPanorama) { return reportLater(1); }
static int32_t collide(const char *strPath, float fStepSize, const char *strOutFile);
EXPORT int32_t StartCollision(const char *strPath, float fStepSize, const char *strOutFile) { if (cloudFile[0]) return collide(strPath, fStepSize, strOutFile); CALL(CollisionProgress, fcb, 1.0f); CALL(CollisionDone, icb, 1); return 1; }

/* ---- FileDatabase: key -> blob in a SQLite file ---- */
static int exec(sqlite3 *db, const char *sql, const char *key, const void *data, int64_t n, sqlite3_stmt **out)
{
	sqlite3_stmt *st; int rc;
	if (!db || sqlite3_prepare_v2(db, sql, -1, &st, NULL) != SQLITE_OK) return SQLITE_ERROR;
	sqlite3_bind_text(st, 1, key, -1, SQLITE_TRANSIENT);
	if (data) sqlite3_bind_blob64(st, 2, data, (sqlite3_uint64)n, SQLITE_TRANSIENT);
	rc = sqlite3_step(st);
	if (out && rc == SQLITE_ROW) *out = st; else sqlite3_finalize(st);
	return rc;
}
EXPORT void *FileDatabaseOpen(const char *strFilename, int32_t iFlags)
{
	sqlite3 *db = NULL;
	if (sqlite3_open_v2(strFilename, &db, iFlags ? iFlags : SQLITE_OPEN_READWRITE | SQLITE_OPEN_CREATE, NULL) != SQLITE_OK) { sqlite3_close(db); return NULL; }
	if (!(iFlags & SQLITE_OPEN_READONLY)) sqlite3_exec(db, "CREATE TABLE IF NOT EXISTS files (key TEXT PRIMARY KEY, data BLOB)", 0, 0, 0);
	return db;
}
EXPORT void FileDatabaseClose(void *ptrDb) { sqlite3_close(ptrDb); }
EXPORT int32_t FileDatabaseIsOpen(void *ptrDb) { return ptrDb != NULL; }
EXPORT int32_t FileDatabaseStoreBuffer(void *ptrDb, const char *strKey, void *ptrData, int64_t lSize)
{
	return exec(ptrDb, "INSERT OR REPLACE INTO files (key, data) VALUES (?, ?)", strKey, ptrData ? ptrData : "", lSize, NULL) == SQLITE_DONE;
}
EXPORT int32_t FileDatabaseStoreFile(void *ptrDb, const char *strKey, const char *strPath)
{
	FILE *f = fopen(strPath, "rb"); long n; char *buf; int32_t r;
	if (!f) return 0;
	fseek(f, 0, SEEK_END); n = ftell(f); fseek(f, 0, SEEK_SET);
	buf = malloc(n > 0 ? n : 1); n = (long)fread(buf, 1, n, f); fclose(f);
	r = FileDatabaseStoreBuffer(ptrDb, strKey, buf, n);
	free(buf);
	return r;
}
EXPORT int64_t FileDatabaseGetSize(void *ptrDb, const char *strKey)
{
	sqlite3_stmt *st = NULL; int64_t n = -1;
	if (exec(ptrDb, "SELECT length(data) FROM files WHERE key = ?", strKey, NULL, 0, &st) == SQLITE_ROW) { n = sqlite3_column_int64(st, 0); sqlite3_finalize(st); }
	return n;
}
/* Copies the blob into the buffer (at most lBufferSize bytes) and returns the bytes copied, -1 if the key is missing. */
EXPORT int64_t FileDatabaseRetrieveBuffer(void *ptrDb, const char *strKey, void *ptrData, int64_t lBufferSize)
{
	sqlite3_stmt *st = NULL; int64_t n = -1;
	if (exec(ptrDb, "SELECT data FROM files WHERE key = ?", strKey, NULL, 0, &st) == SQLITE_ROW)
	{
		n = sqlite3_column_bytes(st, 0); if (n > lBufferSize) n = lBufferSize;
		if (n > 0) memcpy(ptrData, sqlite3_column_blob(st, 0), n);
		sqlite3_finalize(st);
	}
	return n;
}
static int64_t save(sqlite3_stmt *st, int col, const char *strPath)
{
	FILE *f = fopen(strPath, "wb"); int64_t n = sqlite3_column_bytes(st, col);
	if (!f) return -1;
	n = (int64_t)fwrite(sqlite3_column_blob(st, col), 1, n, f); fclose(f);
	return n;
}
EXPORT int64_t FileDatabaseRetrieveFile(void *ptrDb, const char *strKey, const char *strPath)
{
	sqlite3_stmt *st = NULL; int64_t n = -1;
	if (exec(ptrDb, "SELECT data FROM files WHERE key = ?", strKey, NULL, 0, &st) == SQLITE_ROW) { n = save(st, 0, strPath); sqlite3_finalize(st); }
	return n;
}
/* Writes every entry of the model's database as a file below the export path (stage 0: reading, 3: files). */
EXPORT int32_t FileDatabaseExtractModel(const char *strModelFile, const char *strExportPath, int32_t iIncludeCloud, int32_t iIncludePanorama, void *cbProgress)
{
	sqlite3 *db = FileDatabaseOpen(strModelFile, SQLITE_OPEN_READONLY); sqlite3_stmt *st; int32_t iTotal = 0, iDone = 0; char p[4096], *c;
	xcb cb = (xcb)cbProgress;
	if (!db || sqlite3_prepare_v2(db, "SELECT count(*) FROM files", -1, &st, NULL) != SQLITE_OK) { sqlite3_close(db); return 0; }
	if (sqlite3_step(st) == SQLITE_ROW) iTotal = sqlite3_column_int(st, 0);
	sqlite3_finalize(st);
	if (cb) cb(0, 1, 1);
	mkdir(strExportPath, 0777);
	sqlite3_prepare_v2(db, "SELECT key, data FROM files", -1, &st, NULL);
	while (sqlite3_step(st) == SQLITE_ROW)
	{
		snprintf(p, sizeof p, "%s/%s", strExportPath, (const char *)sqlite3_column_text(st, 0));
		for (c = p + strlen(strExportPath) + 1; *c; c++) if (*c == '/' || *c == '\\') { *c = 0; mkdir(p, 0777); *c = '/'; }
		if (save(st, 1, p) < 0) break;
		if (cb) cb(3, ++iDone, iTotal);
	}
	sqlite3_finalize(st); sqlite3_close(db);
	return iDone == iTotal;
}
