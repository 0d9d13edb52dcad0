/*
 * Stand-in for the device's coredll.dll, built into bin/libcoredll.so and reached through the
 * dllmap in each program's .config. Only the functions that the programs call: the file time
 * conversions convert for real, CeRunAppAtTime and SetSystemPowerState record the request as one
 * line in the file that COREDLL_LOG names (else on standard error), and GlobalMemoryStatus
 * reports this machine's memory as a device of at most 4 GiB.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef struct {
    uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

typedef struct {
    uint32_t dwLength, dwMemoryLoad, dwTotalPhys, dwAvailPhys;
    uint32_t dwTotalPageFile, dwAvailPageFile, dwTotalVirtual, dwAvailVirtual;
} MEMORYSTATUS;

#define TICKS_PER_SECOND 10000000LL
#define EPOCH_TICKS 116444736000000000LL /* 1970-01-01 in 100 ns ticks since 1601 */

static void record(const char *line)
{
    const char *name = getenv("COREDLL_LOG");
    FILE *log = name && *name ? fopen(name, "a") : NULL;
    fprintf(log ? log : stderr, "%s\n", line);
    if (log)
        fclose(log);
}

int FileTimeToLocalFileTime(const int64_t *fileTime, int64_t *localFileTime)
{
    time_t seconds = (time_t)((*fileTime - EPOCH_TICKS) / TICKS_PER_SECOND);
    struct tm local;
    if (!localtime_r(&seconds, &local))
        return 0;
    *localFileTime = *fileTime + (int64_t)local.tm_gmtoff * TICKS_PER_SECOND;
    return 1;
}

int FileTimeToSystemTime(const int64_t *fileTime, SYSTEMTIME *systemTime)
{
    int64_t ticks = *fileTime - EPOCH_TICKS;
    int64_t rest = ticks % TICKS_PER_SECOND;
    time_t seconds = (time_t)(ticks / TICKS_PER_SECOND);
    struct tm t;
    if (rest < 0) {
        rest += TICKS_PER_SECOND;
        seconds--;
    }
    if (!gmtime_r(&seconds, &t))
        return 0;
    systemTime->wYear = (uint16_t)(t.tm_year + 1900);
    systemTime->wMonth = (uint16_t)(t.tm_mon + 1);
    systemTime->wDayOfWeek = (uint16_t)t.tm_wday;
    systemTime->wDay = (uint16_t)t.tm_mday;
    systemTime->wHour = (uint16_t)t.tm_hour;
    systemTime->wMinute = (uint16_t)t.tm_min;
    systemTime->wSecond = (uint16_t)t.tm_sec;
    systemTime->wMilliseconds = (uint16_t)(rest / 10000);
    return 1;
}

/* The device's backslashes are this machine's folder separators. */
int CeRunAppAtTime(const char *application, const SYSTEMTIME *startTime)
{
    char line[4200];
    int n = snprintf(line, sizeof line, "CeRunAppAtTime %s", application ? application : "");
    for (char *c = line; *c; c++)
        if (*c == '\\')
            *c = '/';
    snprintf(line + n, sizeof line - n, " %04u-%02u-%02u %02u:%02u:%02u",
             startTime->wYear, startTime->wMonth, startTime->wDay,
             startTime->wHour, startTime->wMinute, startTime->wSecond);
    record(line);
    return 1;
}

uint32_t SetSystemPowerState(const char *systemState, uint32_t stateFlags, uint32_t options)
{
    char line[64];
    (void)systemState;
    snprintf(line, sizeof line, "SetSystemPowerState 0x%x 0x%x", stateFlags, options);
    record(line);
    return 0; /* ERROR_SUCCESS */
}

void GlobalMemoryStatus(MEMORYSTATUS *status)
{
    unsigned long long total = 0, available = 0, kib;
    char key[64];
    FILE *meminfo = fopen("/proc/meminfo", "r");
    while (meminfo && fscanf(meminfo, "%63s %llu kB", key, &kib) == 2) {
        if (!strcmp(key, "MemTotal:"))
            total = kib * 1024;
        if (!strcmp(key, "MemAvailable:"))
            available = kib * 1024;
    }
    if (meminfo)
        fclose(meminfo);
    unsigned long long used = total - available;
    unsigned long long device = total < 0xFFFFFFFFULL ? total : 0xFFFFFFFFULL;
    memset(status, 0, sizeof *status);
    status->dwLength = sizeof *status;
    status->dwTotalPhys = (uint32_t)device;
    status->dwAvailPhys = (uint32_t)(device > used ? device - used : 0);
    status->dwMemoryLoad = device ? (uint32_t)(100 - 100 * status->dwAvailPhys / device) : 0;
}
