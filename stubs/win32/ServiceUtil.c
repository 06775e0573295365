/*
 * Stand-in for ServiceUtil.dll, which starts and stops Windows services (the camera driver's), for
 * Mono off Windows (built as libServiceUtil.so). There are no Windows services here: it keeps which
 * named services it was asked to run, and both calls succeed (0).
 */
#include <stdint.h>

#define MAX_SERVICES 8
#define NAME_LENGTH 64

static uint16_t running[MAX_SERVICES][NAME_LENGTH];

static int find(const uint16_t *name)
{
    for (int i = 0; i < MAX_SERVICES; i++)
    {
        int k = 0;
        while (k < NAME_LENGTH - 1 && name[k] && running[i][k] == name[k]) k++;
        if (running[i][0] && running[i][k] == name[k]) return i;
    }
    return -1;
}

int DoStopSvc(const uint16_t *name)
{
    int i = find(name);
    if (i >= 0) running[i][0] = 0;
    return 0;
}

int DoStartSvc(const uint16_t *name)
{
    if (find(name) >= 0) return 0;
    for (int i = 0; i < MAX_SERVICES; i++)
        if (!running[i][0])
        {
            for (int k = 0; k < NAME_LENGTH - 1 && name[k]; k++) running[i][k] = name[k];
            return 0;
        }
    return 0;
}
