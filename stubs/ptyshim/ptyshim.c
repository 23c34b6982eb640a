/*
 * ptyshim.c - LD_PRELOAD shim that lets Mono's System.IO.Ports.SerialPort open a
 * pseudo-terminal (the socat pair used in place of a real serial port).
 *
 * Mono 6.8's SerialPort.Open (through libMonoPosixHelper) reads and sets the modem
 * lines with ioctl TIOCMGET / TIOCMSET / TIOCMBIS / TIOCMBIC. A pseudo-terminal has
 * no modem lines and answers ENOTTY, which Mono turns into "Inappropriate ioctl for
 * device". This shim wraps ioctl: for those four requests it calls the real ioctl and,
 * if that fails with ENOTTY, answers success as a port with no lines (TIOCMGET gives 0).
 * Every other request is passed through unchanged.
 *
 * Build: gcc -shared -fPIC -O2 -o ptyshim.so ptyshim.c -ldl
 * Use:   LD_PRELOAD=/path/to/ptyshim.so mono program.exe
 */

#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

typedef int (*ioctl_fn)(int, unsigned long, ...);

static ioctl_fn real_ioctl_fn(void)
{
    static ioctl_fn real = 0;
    if (real == 0)
    {
        real = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");
    }
    return real;
}

int ioctl(int fd, unsigned long request, ...)
{
    va_list ap;
    void *arg;
    ioctl_fn real = real_ioctl_fn();
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (real == 0)
    {
        errno = ENOSYS;
        return -1;
    }

    result = real(fd, request, arg);
    if (result == -1 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET && arg != 0)
        {
            *(int *)arg = 0;
        }
        errno = 0;
        return 0;
    }
    return result;
}
