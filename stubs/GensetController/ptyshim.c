/* Stand-in for the modem-control lines of a real serial port (part of the stand-in
   generator-set controller, stubs/GensetController).  A pseudo-terminal has no DTR/RTS/
   CTS/DSR/DCD lines, so Mono's SerialPort.Open fails there with "Inappropriate ioctl for
   device" (TIOCMGET/TIOCMSET).  Preloaded into the Controller (LD_PRELOAD=libptyshim.so),
   this answers those ioctls on terminals that refuse them: the set lines are kept per fd,
   CTS and DSR read as on, DCD (carrier) as off, so a modem link is seen by its "CONNECT".
   Build: gcc -shared -fPIC -o libptyshim.so ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <unistd.h>
#include <sys/ioctl.h>

static int lines[1024];

int ioctl(int fd, unsigned long req, ...)
{
	static int (*real)(int, unsigned long, ...);
	va_list ap;
	va_start(ap, req);
	void *arg = va_arg(ap, void *);
	va_end(ap);
	if (!real)
		real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	int r = real(fd, req, arg);
	if (r != -1 || errno != ENOTTY || fd < 0 || fd >= 1024 || !isatty(fd))
		return r;
	int *bits = (int *)arg;
	switch (req) {
	case TIOCMGET: *bits = (lines[fd] & (TIOCM_DTR | TIOCM_RTS)) | TIOCM_CTS | TIOCM_DSR; break;
	case TIOCMSET: lines[fd] = *bits; break;
	case TIOCMBIS: lines[fd] |= *bits; break;
	case TIOCMBIC: lines[fd] &= ~*bits; break;
	default: return r;
	}
	errno = 0;
	return 0;
}
