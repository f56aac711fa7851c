/*
 * Stand-in for the modem lines of a serial port, for the pseudo-terminal that
 * stubs/start puts at /dev/ttyUSB0. Loaded with LD_PRELOAD into mono.
 *
 * A pty has no modem lines: TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC fail with
 * ENOTTY, and Mono's SerialPort.Open, CDHolding, DsrHolding and CtsHolding fail
 * with them. Only where the real ioctl fails so, this answers those four from a
 * line state kept here, starting with CTS, DSR and DCD on, as a ready printer
 * holds them; the program sets only its own output lines, DTR and RTS. Every
 * other call goes to the real ioctl unchanged.
 *
 * Build: gcc -shared -fPIC -o modemlines.so modemlines.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

#define OUTPUT_LINES (TIOCM_DTR | TIOCM_RTS)

static int lines = TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;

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
    if (rc != -1 || errno != ENOTTY || arg == 0)
        return rc;
    switch (request) {
    case TIOCMGET: *(int *)arg = lines; break;
    case TIOCMSET: lines = (lines & ~OUTPUT_LINES) | (*(int *)arg & OUTPUT_LINES); break;
    case TIOCMBIS: lines |= *(int *)arg & OUTPUT_LINES; break;
    case TIOCMBIC: lines &= ~(*(int *)arg & OUTPUT_LINES); break;
    default: return rc;
    }
    errno = 0;
    return 0;
}
