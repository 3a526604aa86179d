/* Stands in for the modem-control lines (DSR, CTS, CD) of a serial adapter, which a
 * pseudo-terminal lacks: Debian Mono's SerialPort.Open on a pty otherwise fails with
 * "Inappropriate ioctl for device". LD_PRELOAD this; it wraps ioctl and, where the real
 * ioctl fails with ENOTTY for TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC, reports success.
 * Build: gcc -shared -fPIC -o stubs/serialline/libserialline.so stubs/serialline/serialline.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, req, arg);
    if (r == -1 && errno == ENOTTY &&
        (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
        if (req == TIOCMGET && arg) *(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;
        errno = 0;
        return 0;
    }
    return r;
}
