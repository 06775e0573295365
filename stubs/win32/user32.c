/*
 * Stand-in for the Windows user32 functions the program calls, for Mono off Windows (built as
 * libuser32.so). There is no window manager to animate windows or change DPI handling; the calls
 * succeed, and class longs are kept per window and index so that a set value reads back.
 */
#include <stddef.h>

#define MAX_CLASS_LONGS 64

static struct { void *window; int index; int value; } classLongs[MAX_CLASS_LONGS];
static int classLongCount, dpiAware;

int SetProcessDPIAware(void) { dpiAware = 1; return 1; }

int AnimateWindow(void *window, int milliseconds, int flags)
{
    (void)milliseconds; (void)flags;
    return window != NULL;
}

int GetClassLong(void *window, int index)
{
    for (int i = 0; i < classLongCount; i++)
        if (classLongs[i].window == window && classLongs[i].index == index) return classLongs[i].value;
    return 0;
}

int SetClassLong(void *window, int index, int value)
{
    int i = 0;
    while (i < classLongCount && !(classLongs[i].window == window && classLongs[i].index == index)) i++;
    if (i == MAX_CLASS_LONGS) return 0;
    int previous = i < classLongCount ? classLongs[i].value : 0;
    if (i == classLongCount) classLongCount++;
    classLongs[i].window = window;
    classLongs[i].index = index;
    classLongs[i].value = value;
    return previous;
}
