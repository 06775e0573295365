/*
 * Stand-in for the scanner's serial port's modem lines, for a COM scanner simulated on one end of
 * a pseudo-terminal pair (made by the start command with socat). Pseudo-terminals have no modem
 * lines, and Mono's SerialPort sets DTR and RTS when it opens a port, so opening one fails. Loaded
 * with LD_PRELOAD, this keeps the lines' state for a pseudo-terminal so that those calls succeed;
 * every other call goes to the system as it is.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*system_ioctl)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!system_ioctl) system_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = system_ioctl(fd, request, arg);
    if (result == 0 || (errno != ENOTTY && errno != EINVAL)) return result;
    switch (request)
    {
    case TIOCMGET: *(int *)arg = lines; return 0;
    case TIOCMSET: lines = *(int *)arg; return 0;
    case TIOCMBIS: lines |= *(int *)arg; return 0;
    case TIOCMBIC: lines &= ~*(int *)arg; return 0;
    default: return result;
    }
}
