/* Stand-in for a serial port's modem-control lines, loaded with LD_PRELOAD. Mono's
   SerialPort.Open() sets DTR and RTS, which a pseudo-terminal refuses ("Inappropriate ioctl for
   device"). On a pseudo-terminal this keeps the lines for each descriptor, so that TIOCMGET,
   TIOCMSET, TIOCMBIS and TIOCMBIC succeed; every other call is the real ioctl. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <unistd.h>

#define MAX_FD 1024

static int g_nLines[MAX_FD];

static int IsPseudoTerminal(int fd)
{
    const char *sName = ttyname(fd);
    return sName != NULL && strncmp(sName, "/dev/pts/", 9) == 0;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *) = NULL;
    va_list ap;
    void *arg;
    int nResult;
    int nErrno;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (real_ioctl == NULL)
    {
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    }
    nResult = real_ioctl(fd, request, arg);
    nErrno = errno;
    if (nResult == 0 || fd < 0 || fd >= MAX_FD || !IsPseudoTerminal(fd))
    {
        errno = nErrno;
        return nResult;
    }
    switch (request)
    {
    case TIOCMGET:
        *(int *)arg = g_nLines[fd];
        return 0;
    case TIOCMSET:
        g_nLines[fd] = *(int *)arg;
        return 0;
    case TIOCMBIS:
        g_nLines[fd] |= *(int *)arg;
        return 0;
    case TIOCMBIC:
        g_nLines[fd] &= ~*(int *)arg;
        return 0;
    }
    errno = nErrno;
    return nResult;
}
