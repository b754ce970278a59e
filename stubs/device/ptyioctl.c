/* Loaded with LD_PRELOAD, lets Mono's SerialPort use the pseudo-terminal that stands in for the
 * FT232. A pseudo-terminal has no modem lines, so SerialPort.Open fails on one with ENOTTY from
 * TIOCMGET (and TIOCMSET/TIOCMBIS/TIOCMBIC): ioctl() hands every call on and answers those four
 * with 0 and no line set. A read that waits on a terminal without end polls it in slices, so
 * that closing the port ends the read (poll reports the closed descriptor), as on Windows. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <poll.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*next)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!next)
    {
        next = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    }
    result = next(fd, request, arg);
    if (result == -1 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
        {
            *(int *)arg = 0;
        }
        return 0;
    }
    return result;
}

int poll(struct pollfd *fds, nfds_t nfds, int timeout)
{
    static int (*next)(struct pollfd *, nfds_t, int);
    int result;

    if (!next)
    {
        next = (int (*)(struct pollfd *, nfds_t, int))dlsym(RTLD_NEXT, "poll");
    }
    if (nfds != 1 || timeout >= 0 || !isatty(fds[0].fd))
    {
        return next(fds, nfds, timeout);
    }
    do
    {
        result = next(fds, 1, 100);
    }
    while (result == 0);
    return result;
}
