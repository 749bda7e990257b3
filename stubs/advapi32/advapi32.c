/* Stand-in for the Windows service control manager calls of advapi32 (OpenSCManagerA, CreateServiceA, OpenServiceA,
   StartServiceA, ControlService, QueryServiceStatus, DeleteService, CloseServiceHandle) under Mono on Linux.
   Built by test.sh into libadvapi32.so; Mono loads it for [DllImport("advapi32.dll")].
   An installed service is a file <name>.service (its exe path, display name, start type) in the folder $ADVAPI32_DIR
   (default $HOME/.advapi32). Starting runs the exe with mono-service in the exe's folder, lock file <name>.lock beside
   the .service file; the service runs while mono-service holds that lock. Stopping sends it SIGTERM (mono-service calls OnStop). */
#include <errno.h>
#include <fcntl.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/wait.h>
#include <unistd.h>

#define SERVICE_WIN32_OWN_PROCESS 0x10
#define SERVICE_STOPPED 1
#define SERVICE_RUNNING 4
#define SERVICE_CONTROL_STOP 1
#define SERVICE_ACCEPT_STOP 1

typedef struct
{
    unsigned dwServiceType, dwCurrentState, dwControlsAccepted, dwWin32ExitCode, dwServiceSpecificExitCode, dwCheckPoint, dwWaitHint;
} SERVICE_STATUS;

typedef struct
{
    int scm;
    char name[256];
} HANDLE_SC;

static void pasta(char *out, size_t n)
{
    const char *d = getenv("ADVAPI32_DIR");
    if (d && *d)
        snprintf(out, n, "%s", d);
    else
        snprintf(out, n, "%s/.advapi32", getenv("HOME") ? getenv("HOME") : "/tmp");
    mkdir(out, 0755);
}

static void arquivo(const char *name, const char *ext, char *out, size_t n)
{
    char d[4096];
    pasta(d, sizeof d);
    snprintf(out, n, "%s/%s.%s", d, name, ext);
}

/* pid of the mono-service that holds the service's lock, 0 when it is not running */
static int pid_servico(const char *name)
{
    char lock[4400];
    struct flock fl = { 0 };
    int fd, pid = 0;
    arquivo(name, "lock", lock, sizeof lock);
    fd = open(lock, O_RDWR);
    if (fd < 0) return 0;
    fl.l_type = F_WRLCK;
    fl.l_whence = SEEK_SET;
    if (fcntl(fd, F_GETLK, &fl) == 0 && fl.l_type != F_UNLCK) pid = fl.l_pid;
    close(fd);
    return pid;
}

static void status(const char *name, SERVICE_STATUS *st)
{
    memset(st, 0, sizeof *st);
    st->dwServiceType = SERVICE_WIN32_OWN_PROCESS;
    st->dwCurrentState = pid_servico(name) ? SERVICE_RUNNING : SERVICE_STOPPED;
    st->dwControlsAccepted = st->dwCurrentState == SERVICE_RUNNING ? SERVICE_ACCEPT_STOP : 0;
}

static HANDLE_SC *handle(int scm, const char *name)
{
    HANDLE_SC *h = calloc(1, sizeof *h);
    h->scm = scm;
    if (name) snprintf(h->name, sizeof h->name, "%s", name);
    return h;
}

void *OpenSCManagerA(const char *machine, const char *database, unsigned desired)
{
    return handle(1, NULL);
}

void *OpenServiceA(void *scm, const char *name, unsigned desired)
{
    char f[4400];
    arquivo(name, "service", f, sizeof f);
    if (access(f, F_OK) != 0) { errno = ENOENT; return NULL; }
    return handle(0, name);
}

void *CreateServiceA(void *scm, const char *name, const char *display, unsigned desired, unsigned type, unsigned start,
                     unsigned error, const char *binary, const char *group, unsigned *tag, const char *deps,
                     const char *user, const char *password)
{
    char f[4400];
    FILE *o;
    arquivo(name, "service", f, sizeof f);
    if (access(f, F_OK) == 0) { errno = EEXIST; return NULL; }
    o = fopen(f, "w");
    if (!o) return NULL;
    fprintf(o, "%s\n%s\n%u\n", binary, display ? display : name, start);
    fclose(o);
    return handle(0, name);
}

int DeleteService(void *h)
{
    char f[4400];
    arquivo(((HANDLE_SC *)h)->name, "service", f, sizeof f);
    return unlink(f) == 0;
}

int QueryServiceStatus(void *h, SERVICE_STATUS *st)
{
    status(((HANDLE_SC *)h)->name, st);
    return 1;
}

int StartServiceA(void *h, unsigned argc, const char **argv)
{
    const char *name = ((HANDLE_SC *)h)->name;
    char f[4400], lock[4400], exe[4096] = "", dir[4096], optl[4500], optd[4200], *barra;
    FILE *i;
    pid_t p;
    int t;
    if (pid_servico(name)) { errno = EBUSY; return 0; }
    arquivo(name, "service", f, sizeof f);
    arquivo(name, "lock", lock, sizeof lock);
    i = fopen(f, "r");
    if (!i) return 0;
    if (!fgets(exe, sizeof exe, i)) exe[0] = 0;
    fclose(i);
    exe[strcspn(exe, "\n")] = 0;
    if (access(exe, R_OK) != 0) return 0; /* as Windows: the service's program is missing (errno ENOENT) */
    snprintf(dir, sizeof dir, "%s", exe);
    barra = strrchr(dir, '/');
    if (barra) *barra = 0; else strcpy(dir, ".");
    unlink(lock); /* a lock file nobody holds is left from a service that died */
    snprintf(optl, sizeof optl, "-l:%s", lock);
    snprintf(optd, sizeof optd, "-d:%s", dir);
    p = fork();
    if (p == 0)
    {
        if (chdir(dir) != 0) _exit(127);
        execlp("mono-service", "mono-service", optl, optd, exe, (char *)NULL);
        _exit(127);
    }
    if (p < 0) return 0;
    waitpid(p, NULL, 0);
    for (t = 0; t < 300; t++) /* up to 30 s for the service to take its lock */
    {
        if (pid_servico(name)) return 1;
        usleep(100000);
    }
    errno = ETIMEDOUT;
    return 0;
}

int ControlService(void *h, unsigned control, SERVICE_STATUS *st)
{
    const char *name = ((HANDLE_SC *)h)->name;
    int pid = pid_servico(name), t;
    if (control != SERVICE_CONTROL_STOP || !pid) { status(name, st); errno = EINVAL; return 0; }
    kill(pid, SIGTERM);
    for (t = 0; t < 300 && pid_servico(name); t++) usleep(100000);
    status(name, st);
    return 1;
}

int CloseServiceHandle(void *h)
{
    free(h);
    return 1;
}
