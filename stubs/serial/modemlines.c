/* Stand-in for real modem lines (DTR/RTS), not available on a pseudo-terminal.
   LD_PRELOAD wrapper for ioctl: when the real call fails with ENOTTY on a
   modem-line request, report success (TIOCMGET: no lines set). Everything
   else passes through. Build: gcc -shared -fPIC -o modemlines.so modemlines.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long req, ...)
{
	static int (*real)(int, unsigned long, void *);
	va_list ap;
	void *arg;
	int r;

	va_start(ap, req);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real)
		real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
	r = real(fd, req, arg);
	if (r < 0 && errno == ENOTTY && (req == TIOCMGET || req == TIOCMSET ||
	    req == TIOCMBIS || req == TIOCMBIC)) {
		if (req == TIOCMGET && arg)
			*(int *)arg = 0;
		return 0;
	}
	return r;
}
