/*
 * Stand-in for a real serial port's modem lines, not part of echoload itself.
 * Mono's SerialPort.Open sets RTS/DTR with TIOCMSET, which a pseudo-terminal refuses
 * ("Inappropriate ioctl for device"). Preloaded with LD_PRELOAD, this answers TIOCMGET,
 * TIOCMSET, TIOCMBIS and TIOCMBIC itself when the real ioctl fails, keeping the lines in
 * one variable. Build: gcc -shared -fPIC -o stubs/ttyshim.so stubs/ttyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int modem_lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int rc;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    rc = real_ioctl(fd, request, arg);
    if (rc == 0)
        return rc;
    switch (request) {
    case TIOCMGET:
        *(int *)arg = modem_lines;
        return 0;
    case TIOCMSET:
        modem_lines = *(int *)arg;
        return 0;
    case TIOCMBIS:
        modem_lines |= *(int *)arg;
        return 0;
    case TIOCMBIC:
        modem_lines &= ~*(int *)arg;
        return 0;
    }
    return rc;
}
