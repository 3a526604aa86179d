/* Stands in for the modem-control lines (DSR, CTS, CD) and the parity of a serial adapter,
 * which a pseudo-terminal lacks: Debian Mono's SerialPort.Open on a pty otherwise fails with
 * "Inappropriate ioctl for device", or with "Invalid argument" on a second open with even or
 * odd parity. LD_PRELOAD this; it wraps ioctl and, where the real ioctl fails with ENOTTY for
 * TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC, reports success. It wraps tcsetattr and, where the real
 * call fails with EINVAL for settings that ask for parity, sets them without the parity bits.
 * Build: gcc -shared -fPIC -o stubs/serialline/libserialline.so stubs/serialline/serialline.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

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

int tcsetattr(int fd, int act, const struct termios *t)
{
    static int (*real)(int, int, const struct termios *);
    if (!real) real = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    int r = real(fd, act, t);
    if (r == -1 && errno == EINVAL && (t->c_cflag & PARENB)) {
        struct termios plain = *t;
        plain.c_cflag &= ~(PARENB | PARODD);
        r = real(fd, act, &plain);
    }
    return r;
}
