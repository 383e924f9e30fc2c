/*
 * ptyfix.c - LD_PRELOAD shim used only by the README's start and test commands, so that the
 * reader stand-in (stubs/reader_device.py) can be reached as a serial port.
 *
 * Mono's SerialPort sets DTR/RTS with modem ioctls that pseudo-terminals refuse with ENOTTY.
 * This lets TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC succeed where they fail that way (TIOCMGET
 * then reports no modem lines); every other ioctl goes to the C library unchanged.
 *
 * Build: gcc -shared -fPIC -o stubs/ptyfix.so stubs/ptyfix.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return result;
}
