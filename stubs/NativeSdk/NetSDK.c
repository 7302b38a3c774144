/* Stand-in of NetSDK.dll, the ZNYKTY14 camera's network SDK: one camera (handle 0) that keeps
   the settings it is sent (time/OSD, white list, recognition, loop, detection region) and answers the
   queries from them; export writes the kept settings to a file, import reads them back. No video. */
#include <stdio.h>
#include <string.h>
#include <time.h>
enum { TIME, SUB0, SUB1, WLMODE, WLFUZZY, VAFUN, PLATETYPE, DETMODE, LOOP, REGION, SLOTS };
static const int size[SLOTS] = { 9, 136, 136, 4, 4, 16, 4, 4, 4, 16 };
static unsigned char st[SLOTS][136];
#define PAIR(q, s, slot) int q(int h, void *p) { memcpy(p, st[slot], size[slot]); return 0; } \
                         int s(int h, const void *p) { memcpy(st[slot], p, size[slot]); return 0; }
/* the camera clock: the PC's time plus the offset last set; the date/time formats as set */
static long clock_offset;
int Net_QueryTimeSetup(int h, unsigned char *p) {
    time_t t = time(0) + clock_offset; struct tm *m = localtime(&t);
    p[0] = (m->tm_year + 1900) & 0xFF; p[1] = (m->tm_year + 1900) >> 8; p[2] = m->tm_mon + 1; p[3] = m->tm_mday;
    p[4] = m->tm_hour; p[5] = m->tm_min; p[6] = m->tm_sec; p[7] = st[TIME][7]; p[8] = st[TIME][8]; return 0; }
int Net_TimeSetup(int h, const unsigned char *p) {
    struct tm m = { p[6], p[5], p[4], p[3], p[2] - 1, (p[0] | p[1] << 8) - 1900 }; m.tm_isdst = -1;
    clock_offset = (long)(mktime(&m) - time(0)); memcpy(st[TIME], p, 9); return 0; }
PAIR(Net_QueryWhiteListMode, Net_SetWhiteListMode, WLMODE)
PAIR(Net_QueryWLFuzzyMatchMode, Net_SetWLFuzzyMatchMode, WLFUZZY)
PAIR(Net_QueryVehicleVAFunSetup, Net_VehicleVAFunSetup, VAFUN)
PAIR(Net_QueryDetectPlateType, Net_SetDetectPlateType, PLATETYPE)
PAIR(Net_QueryDetectModeSetup, Net_DetectModeSetup, DETMODE)
PAIR(Net_QueryLoopDetectSetup, Net_LoopDetectSetup, LOOP)
PAIR(Net_QueryVideoDetectSetup, Net_VideoDetectSetup, REGION)
/* subtitles: index 0 is the time line, 1 the text line */
int Net_QueryVideoSubtitleSetup(int h, unsigned char *p) { int i = p[0] & 1; memcpy(p, st[SUB0 + i], 136); p[0] = i; return 0; }
int Net_VideoSubtitleSetup(int h, const unsigned char *p) { memcpy(st[SUB0 + (p[0] & 1)], p, 136); return 0; }
int Net_QuerySysVersion(int h, char *p) { memset(p, 0, 96); strcpy(p, "3.10"); strcpy(p + 32, "1.0"); strcpy(p + 64, "ZNYKTY14 1.0"); return 0; }
int Net_ExportConfig(int h, const char *path) { FILE *f = fopen(path, "wb"); if (!f) return -1; fwrite(st, sizeof st, 1, f); fclose(f); return 0; }
int Net_ImportConfig(int h, const char *path) { FILE *f = fopen(path, "rb"); if (!f) return -1; int n = fread(st, sizeof st, 1, f); fclose(f); return n == 1 ? 0 : -1; }
int Net_SetupRestore(int h) { memset(st, 0, sizeof st); return 0; }
int Net_ExportLog(int h, const char *path) { FILE *f = fopen(path, "w"); if (!f) return -1; fputs("ZNYKTY14 log\n", f); fclose(f); return 0; }
int Net_AddCamera(const char *ip) { return 0; }
int Net_FileUpdate(int h, const unsigned char *p) { return -1; }
int Net_SaveImageToJpeg(int h, const char *path) { return -1; }
#define OK(name) int name(void) { return 0; }
OK(Net_Init) OK(Net_UNinit) OK(Net_DelCamera) OK(Net_DisConnCamera) OK(Net_StartVideo) OK(Net_StopVideo) OK(Net_ShowPlateRegion)
OK(Net_SetDrawFunCallBack) OK(Net_StoreConfig) OK(Net_ReStoreConfig) OK(Net_TransRS485Data) OK(Net_GateSetup)
