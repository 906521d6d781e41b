/* Stands in for the module's serial line: an LD_PRELOAD library that lets Mono's
 * SerialPort open a pseudo-terminal (the link COM1 that stubs/start.sh makes).
 * Mono sets DTR and RTS with TIOCMGET/TIOCMSET, which a pty refuses with ENOTTY;
 * here those two calls succeed instead (no modem lines: TIOCMGET reads 0). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int r;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    r = real_ioctl(fd, request, arg);
    if (r == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return r;
}
