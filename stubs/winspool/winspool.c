/* Stand-in for Windows' winspool.Drv (raw printing, classes/print.cs): each document sent to a
   printer is written as it is to /var/tmp/serwis-raw/<printer>-<n>.raw. */
#include <errno.h>
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#define RAW_DIR "/var/tmp/serwis-raw"

typedef struct { char *pDocName, *pOutputFile, *pDataType; } DOCINFOA;
typedef struct { char name[256]; int fd; } printer;

int OpenPrinterA(const char *name, void **h, void *defaults)
{
    printer *p;
    if (!name || !h) return 0;
    p = calloc(1, sizeof *p);
    snprintf(p->name, sizeof p->name, "%s", name);
    for (char *c = p->name; *c; c++) if (*c == '/') *c = '_';
    p->fd = -1;
    *h = p;
    return 1;
}

int StartDocPrinterA(void *h, int level, DOCINFOA *di)
{
    printer *p = h;
    char path[512];
    mkdir(RAW_DIR, 0777);
    for (int n = 1; p->fd < 0 && n < 100000; n++) {
        snprintf(path, sizeof path, RAW_DIR "/%s-%d.raw", p->name, n);
        p->fd = open(path, O_WRONLY | O_CREAT | O_EXCL, 0666);
        if (p->fd < 0 && errno != EEXIST) return 0;
    }
    return p->fd >= 0 ? 1 : 0;
}

int StartPagePrinter(void *h) { return ((printer *)h)->fd >= 0; }
int EndPagePrinter(void *h) { return ((printer *)h)->fd >= 0; }

int WritePrinter(void *h, const void *buf, int count, int *written)
{
    printer *p = h;
    ssize_t w = p->fd >= 0 ? write(p->fd, buf, count) : -1;
    if (written) *written = w > 0 ? (int)w : 0;
    return w == count;
}

int EndDocPrinter(void *h)
{
    printer *p = h;
    if (p->fd < 0) return 0;
    close(p->fd);
    p->fd = -1;
    return 1;
}

int ClosePrinter(void *h)
{
    printer *p = h;
    if (!p) return 0;
    if (p->fd >= 0) close(p->fd);
    free(p);
    return 1;
}
