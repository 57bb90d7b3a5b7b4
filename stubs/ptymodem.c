/*
 * Stand-in for the modem lines of the Pater Noster's serial port, not a driver: Mono's SerialPort
 * sets DTR and RTS on opening, which a pseudo-terminal (made by socat) refuses. Loaded with
 * LD_PRELOAD, this lets those calls succeed on a pseudo-terminal with no line set, so that the
 * bytes that EPDB sends reach the other end of the pair. Every other call is left as it is.
 * Build: gcc -shared -fPIC -o stubs/libptymodem.so stubs/ptymodem.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int x_fd, unsigned long x_request, ...)
{
    static int (*s_real)(int, unsigned long, ...) = 0;
    va_list l_args;
    void *l_arg;
    int l_result;

    va_start(l_args, x_request);
    l_arg = va_arg(l_args, void *);
    va_end(l_args);
    if (!s_real)
        s_real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    l_result = s_real(x_fd, x_request, l_arg);
    if (l_result == -1 && errno == ENOTTY && (x_request == TIOCMGET || x_request == TIOCMSET || x_request == TIOCMBIS || x_request == TIOCMBIC))
    {
        if (x_request == TIOCMGET)
            *(int *)l_arg = 0;
        return 0;
    }
    return l_result;
}
