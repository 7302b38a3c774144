/* Stand-in of SetLocalTime in Windows' Kernel32.dll, the call with which the client (UI), registerKey
   and the middleware (ParkingClient) set the PC's clock to the server's time. The clock belongs to the
   system and is not set here: a SYSTEMTIME that is a real date and time (years 1601-30827, as Windows
   takes them; wDayOfWeek is ignored, as Windows ignores it) is kept as the last local time set, in the
   file SetLocalTime.txt of the temporary folder ($TMPDIR, else /tmp) as "yyyy-MM-dd HH:mm:ss", and
   TRUE is answered; any other is refused with FALSE. */
#include <stdio.h>
#include <stdlib.h>
typedef struct { unsigned short wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; } SYSTEMTIME;
static int days(int y, int m) {
    static const int d[] = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
    return m == 2 && ((y % 4 == 0 && y % 100 != 0) || y % 400 == 0) ? 29 : d[m - 1]; }
int SetLocalTime(const SYSTEMTIME *t) {
    char path[4096]; const char *dir = getenv("TMPDIR"); FILE *f;
    if (!t || t->wYear < 1601 || t->wYear > 30827 || t->wMonth < 1 || t->wMonth > 12 || t->wDay < 1
        || t->wDay > days(t->wYear, t->wMonth) || t->wHour > 23 || t->wMinute > 59 || t->wSecond > 59
        || t->wMilliseconds > 999)
        return 0;
    snprintf(path, sizeof path, "%s/SetLocalTime.txt", dir && *dir ? dir : "/tmp");
    if (!(f = fopen(path, "w"))) return 0;
    fprintf(f, "%04d-%02d-%02d %02d:%02d:%02d\n", t->wYear, t->wMonth, t->wDay, t->wHour, t->wMinute, t->wSecond);
    return fclose(f) == 0; }
