/* Stand-in for the IM SDK and its cloud, which can't be had here: the C functions ManageIM's
 * Module1 calls, doing the work between the processes of this machine through the folder named by
 * TIM_STUB_DIR (default <temp>/tim-stub). One process is one logged-in user.
 *   users/<id>    the session token of the process logged in as <id>; a newer login replaces it
 *                 and the older process, seeing that, is kicked offline
 *   inbox/<id>/   one file per message to <id>, read and removed by its process's polling thread
 *   groups/<id>   the members of a group, one per line
 * Results of sends and group operations are reported through their callbacks before the call
 * returns; new messages and kicks arrive on the polling thread. */
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

typedef struct { void (*OnSuccess)(void *); void (*OnError)(int, const char *, void *); void *data; } CallBack;
typedef struct { const char *account_type, *identifier; } User;
typedef struct { void (*OnKickOffline)(void *); void *data; } KickCallBack;
typedef struct { void (*OnNewMessage)(void **, uint32_t, void *); void *data; } MessageCallBack;

enum { CNV_C2C = 1, CNV_GROUP = 2 };            /* conversation types */
enum { ELEM_TEXT, ELEM_CUSTOM, ELEM_REPORT };   /* element types */
enum { MEMBER_JOIN = 1, MEMBER_QUIT, DELETED }; /* group report types */
enum { ERR_PARAM = 1, ERR_LOGIN, ERR_NO_GROUP, ERR_NOT_MEMBER, ERR_IO };

typedef struct { int type, report; char *data, *ext; uint32_t len, extlen; } Elem;
typedef struct { int type; char *peer; } Conv;
typedef struct { Conv conv; char *sender; Elem **elems; int count; } Msg;

static char dir[2048], me[256], token[64];
static int logged;
static MessageCallBack msgcb;
static KickCallBack kickcb;
static pthread_t poller;
static volatile int polling;

static char *mkpath(char *buf, const char *sub, const char *name)
{
    snprintf(buf, 4096, "%s/%s%s%s", dir, sub, name ? "/" : "", name ? name : "");
    return buf;
}

static char *copy_of(const void *p, uint32_t n)
{
    char *d = malloc(n + 1);
    if (n) memcpy(d, p, n);
    d[n] = 0;
    return d;
}

static char *slurp(const char *path, size_t *n)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    char *buf = malloc(size + 1);
    fseek(f, 0, SEEK_SET);
    *n = fread(buf, 1, size, f);
    buf[*n] = 0;
    fclose(f);
    return buf;
}

/* Writes a file whole, under a temporary name first, so readers never see half of it. */
static int spill(const char *path, const char *data, size_t n)
{
    char tmp[4200];
    static int seq;
    snprintf(tmp, sizeof tmp, "%s.%d.%d.tmp", path, getpid(), ++seq);
    FILE *f = fopen(tmp, "wb");
    if (!f) return -1;
    fwrite(data, 1, n, f);
    fclose(f);
    return rename(tmp, path);
}

static int lockdir(void)
{
    char p[4096];
    int fd = open(mkpath(p, "lock", NULL), O_CREAT | O_RDWR, 0666);
    flock(fd, LOCK_EX);
    return fd;
}

static void unlockdir(int fd) { flock(fd, LOCK_UN); close(fd); }

static int result(CallBack *cb, int code, const char *desc)
{
    if (cb && code && cb->OnError) cb->OnError(code, desc, cb->data);
    else if (cb && !code && cb->OnSuccess) cb->OnSuccess(cb->data);
    return code;
}

/* Puts a message into the inbox of user `to`, as seen by `to`: conversation type and peer. */
static void deliver(const char *to, int type, const char *peer, Msg *m)
{
    char p[4096], name[600];
    size_t cap = 64 + strlen(peer) + strlen(me), n;
    for (int i = 0; i < m->count; i++) cap += 48 + m->elems[i]->len + m->elems[i]->extlen;
    char *buf = malloc(cap);
    n = sprintf(buf, "%d %zu %zu %d\n%s%s", type, strlen(peer), strlen(me), m->count, peer, me);
    for (int i = 0; i < m->count; i++) {
        Elem *e = m->elems[i];
        n += sprintf(buf + n, "%d %d %u %u\n", e->type, e->report, e->len, e->extlen);
        memcpy(buf + n, e->data, e->len), n += e->len;
        memcpy(buf + n, e->ext, e->extlen), n += e->extlen;
    }
    struct timespec ts;
    static int seq;
    clock_gettime(CLOCK_REALTIME, &ts);
    snprintf(name, sizeof name, "%s/%020lld-%08d-%08d", to, (long long)ts.tv_sec * 1000000000 + ts.tv_nsec, getpid(), ++seq);
    mkdir(mkpath(p, "inbox", to), 0777);
    spill(mkpath(p, "inbox", name), buf, n);
    free(buf);
}

static Msg *parse(char *buf, size_t size)
{
    Msg *m = calloc(1, sizeof(Msg));
    size_t peer, sender;
    int off = 0;
    if (sscanf(buf, "%d %zu %zu %d\n%n", &m->conv.type, &peer, &sender, &m->count, &off) < 4 || off + peer + sender > size) {
        free(m);
        return NULL;
    }
    char *p = buf + off;
    m->conv.peer = copy_of(p, peer), p += peer;
    m->sender = copy_of(p, sender), p += sender;
    m->elems = calloc(m->count + 1, sizeof(Elem *));
    for (int i = 0; i < m->count; i++) {
        Elem *e = m->elems[i] = calloc(1, sizeof(Elem));
        sscanf(p, "%d %d %u %u\n%n", &e->type, &e->report, &e->len, &e->extlen, &off);
        p += off;
        e->data = copy_of(p, e->len), p += e->len;
        e->ext = copy_of(p, e->extlen), p += e->extlen;
    }
    return m;
}

void DestroyElem(Elem *e)
{
    if (!e) return;
    free(e->data);
    free(e->ext);
    free(e);
}

int DestroyTIMMessage(Msg *m)
{
    if (!m) return 0;
    for (int i = 0; i < m->count; i++) DestroyElem(m->elems[i]);
    free(m->elems);
    free(m->conv.peer);
    free(m->sender);
    free(m);
    return 0;
}

static int visible(const struct dirent *d) { return d->d_name[0] != '.' && !strstr(d->d_name, ".tmp"); }

/* The polling thread: ends the session when another process has logged in as this user, and hands
 * the inbox's messages, oldest first, to the message callback. */
static void *poll_loop(void *arg)
{
    char p[4096], inbox[4096], file[8200];
    (void)arg;
    mkpath(inbox, "inbox", me);
    while (polling) {
        size_t n;
        char *t = slurp(mkpath(p, "users", me), &n);
        int mine = t && !strcmp(t, token);
        free(t);
        if (!mine) {
            polling = logged = 0;
            if (kickcb.OnKickOffline) kickcb.OnKickOffline(kickcb.data);
            break;
        }
        struct dirent **names;
        int k = scandir(inbox, &names, visible, alphasort);
        if (k > 0) {
            Msg **msgs = calloc(k, sizeof(Msg *));
            int count = 0;
            for (int i = 0; i < k; i++) {
                snprintf(file, sizeof file, "%s/%s", inbox, names[i]->d_name);
                char *buf = slurp(file, &n);
                unlink(file);
                if (buf && (msgs[count] = parse(buf, n))) count++;
                free(buf);
                free(names[i]);
            }
            free(names);
            if (count && msgcb.OnNewMessage) msgcb.OnNewMessage((void **)msgs, count, msgcb.data);
            for (int i = 0; i < count; i++) DestroyTIMMessage(msgs[i]);
            free(msgs);
        }
        usleep(20000);
    }
    return NULL;
}

static void stop(void)
{
    if (!polling) return;
    polling = 0;
    if (pthread_equal(pthread_self(), poller)) pthread_detach(poller);
    else pthread_join(poller, NULL);
}

int TIMInit(void)
{
    char p[4096];
    const char *env = getenv("TIM_STUB_DIR"), *tmp = getenv("TMPDIR");
    if (env && *env) snprintf(dir, sizeof dir, "%s", env);
    else snprintf(dir, sizeof dir, "%s/tim-stub", tmp && *tmp ? tmp : "/tmp");
    mkdir(dir, 0777);
    mkdir(mkpath(p, "users", NULL), 0777);
    mkdir(mkpath(p, "inbox", NULL), 0777);
    mkdir(mkpath(p, "groups", NULL), 0777);
    static int once;
    if (!once++) atexit(stop);
    return 0;
}

void TIMSetMode(int mode) { (void)mode; }
void TIMDisableStorage(void) {}
void TIMSetMessageCallBack(MessageCallBack *cb) { memset(&msgcb, 0, sizeof msgcb); if (cb) msgcb = *cb; }
void TIMSetKickOfflineCallBack(KickCallBack *cb) { memset(&kickcb, 0, sizeof kickcb); if (cb) kickcb = *cb; }

int TIMLogin(int sdkAppId, User *user, const char *userSig, CallBack *cb)
{
    char p[4096];
    struct timespec ts;
    (void)sdkAppId;
    if (!user || !user->identifier || !*user->identifier || strlen(user->identifier) >= sizeof me || strchr(user->identifier, '/') || !userSig || !*userSig)
        return result(cb, ERR_PARAM, "invalid user or userSig");
    if (!*dir) TIMInit();
    stop();
    clock_gettime(CLOCK_REALTIME, &ts);
    snprintf(token, sizeof token, "%d.%ld.%ld", getpid(), (long)ts.tv_sec, ts.tv_nsec);
    snprintf(me, sizeof me, "%s", user->identifier);
    if (spill(mkpath(p, "users", me), token, strlen(token))) return result(cb, ERR_IO, strerror(errno));
    mkdir(mkpath(p, "inbox", me), 0777);
    logged = polling = 1;
    pthread_create(&poller, NULL, poll_loop, NULL);
    return result(cb, 0, NULL);
}

static void leave(void)
{
    char p[4096];
    size_t n;
    stop();
    char *t = logged ? slurp(mkpath(p, "users", me), &n) : NULL;
    if (t && !strcmp(t, token)) unlink(p);
    free(t);
    logged = 0;
}

void TIMLogout(CallBack *cb)
{
    if (!logged) {
        result(cb, ERR_LOGIN, "not logged in");
        return;
    }
    leave();
    result(cb, 0, NULL);
}

int TIMUninit(void)
{
    leave();
    return 0;
}

Conv *CreateConversation(void) { return calloc(1, sizeof(Conv)); }
void DestroyConversation(Conv *c) { if (c) free(c->peer), free(c); }
int TIMGetConversation(Conv *c, int type, const char *peer) { free(c->peer); c->type = type; c->peer = copy_of(peer, peer ? strlen(peer) : 0); return 0; }
int GetConversationFromMsg(Conv *c, Msg *m) { return TIMGetConversation(c, m->conv.type, m->conv.peer); }
int GetConversationType(Conv *c) { return c->type; }

static int give(const char *s, uint32_t n, char *buf, uint32_t *len)
{
    if (buf && *len) {
        uint32_t k = n < *len - 1 ? n : *len - 1;
        memcpy(buf, s, k);
        buf[k] = 0;
    }
    *len = n;
    return 0;
}

int GetConversationPeer(Conv *c, char *buf, uint32_t *len) { return give(c->peer, strlen(c->peer), buf, len); }
int GetMsgSender(Msg *m, char *buf, uint32_t *len) { return give(m->sender ? m->sender : me, strlen(m->sender ? m->sender : me), buf, len); }
Msg *CreateTIMMessage(void) { return calloc(1, sizeof(Msg)); }
int GetElemCount(Msg *m) { return m->count; }
Elem *GetElem(Msg *m, int i) { return i >= 0 && i < m->count ? m->elems[i] : NULL; }

/* The message keeps a copy of the element; the caller still destroys its own. */
int AddElem(Msg *m, Elem *e)
{
    Elem *c = malloc(sizeof(Elem));
    *c = *e;
    c->data = copy_of(e->data, e->len);
    c->ext = copy_of(e->ext, e->extlen);
    m->elems = realloc(m->elems, (m->count + 1) * sizeof(Elem *));
    m->elems[m->count++] = c;
    return 0;
}

static Elem *elem(int type) { Elem *e = calloc(1, sizeof(Elem)); e->type = type; e->data = copy_of("", 0); e->ext = copy_of("", 0); return e; }
Elem *CreateMsgTextElem(void) { return elem(ELEM_TEXT); }
Elem *CreateCustomElemHandle(void) { return elem(ELEM_CUSTOM); }
int GetElemType(Elem *e) { return e->type; }
void SetContent(Elem *e, const char *s) { free(e->data); e->len = s ? strlen(s) : 0; e->data = copy_of(s, e->len); }
void SetCustomElemData(Elem *e, const char *d, uint32_t n) { free(e->data); e->data = copy_of(d, n); e->len = n; }
void SetCustomElemExt(Elem *e, const char *d, uint32_t n) { free(e->ext); e->ext = copy_of(d, n); e->extlen = n; }
int GetContent(Elem *e, char *buf, uint32_t *len) { return give(e->data, e->len, buf, len); }
int GetCustomElemData(Elem *e, char *buf, uint32_t *len) { return give(e->data, e->len, buf, len); }
int GetCustomElemExt(Elem *e, char *buf, uint32_t *len) { return give(e->ext, e->extlen, buf, len); }
int GetGroupReportID(Elem *e, char *buf, uint32_t *len) { return give(e->data, e->len, buf, len); }
int GetGroupReportType(Elem *e) { return e->report; }

/* Is `user` a line of `members`? Returns the line's start or NULL. */
static char *member(char *members, const char *user)
{
    size_t n = strlen(user);
    for (char *l = members; l && *l; l = strchr(l, '\n') ? strchr(l, '\n') + 1 : NULL)
        if (!strncmp(l, user, n) && (l[n] == '\n' || !l[n])) return l;
    return NULL;
}

/* Sends a group report (or message) from this user to every member of the group, `skip` aside. */
static void to_members(char *members, const char *group, const char *skip, Msg *m)
{
    char *copy = copy_of(members, strlen(members)), *save, *u;
    for (u = strtok_r(copy, "\n", &save); u; u = strtok_r(NULL, "\n", &save))
        if (!skip || strcmp(u, skip)) deliver(u, CNV_GROUP, group, m);
    free(copy);
}

static void report(char *members, const char *group, const char *skip, int type)
{
    Msg m = {{CNV_GROUP, NULL}, NULL, NULL, 0};
    Elem *e = elem(ELEM_REPORT);
    e->report = type;
    SetCustomElemData(e, group, strlen(group));
    AddElem(&m, e);
    DestroyElem(e);
    to_members(members, group, skip, &m);
    DestroyElem(m.elems[0]);
    free(m.elems);
}

/* Runs one group operation under the folder's lock: 0 join, 1 quit, 2 delete, 3 send `m`. */
static int group_op(int op, const char *group, Msg *m, CallBack *cb)
{
    char p[4096];
    size_t n;
    if (!logged) return result(cb, ERR_LOGIN, "not logged in");
    if (!group || !*group || strchr(group, '/')) return result(cb, ERR_PARAM, "invalid group");
    int fd = lockdir(), code = 0;
    const char *desc = NULL;
    char *members = slurp(mkpath(p, "groups", group), &n), *line;
    if (!members && op != 0) code = ERR_NO_GROUP, desc = "no such group";
    else if (!members) members = copy_of("", 0);
    line = code ? NULL : member(members, me);
    if (!code && !line && op != 0 && op != 2) code = ERR_NOT_MEMBER, desc = "not a member of the group";
    else if (!code && op == 0 && !line) {
        size_t len = strlen(members);
        members = realloc(members, len + strlen(me) + 2);
        sprintf(members + len, "%s\n", me);
        spill(p, members, strlen(members));
        report(members, group, me, MEMBER_JOIN);
    } else if (!code && op == 1) {
        memmove(line, line + strlen(me) + 1, strlen(line + strlen(me) + 1) + 1);
        spill(p, members, strlen(members));
        report(members, group, NULL, MEMBER_QUIT);
    } else if (!code && op == 2) {
        unlink(p);
        report(members, group, NULL, DELETED);
    } else if (!code && op == 3)
        to_members(members, group, me, m);
    free(members);
    unlockdir(fd);
    return result(cb, code, desc);
}

void TIMApplyJoinGroup(const char *group, const char *reason, CallBack *cb) { (void)reason; group_op(0, group, NULL, cb); }
void TIMQuitGroup(const char *group, CallBack *cb) { group_op(1, group, NULL, cb); }
void TIMDeleteGroup(const char *group, CallBack *cb) { group_op(2, group, NULL, cb); }

void SendMsg(Conv *c, Msg *m, CallBack *cb)
{
    if (c->type == CNV_GROUP) {
        group_op(3, c->peer, m, cb);
        return;
    }
    if (!logged) {
        result(cb, ERR_LOGIN, "not logged in");
        return;
    }
    if (c->type != CNV_C2C || !c->peer || !*c->peer || strchr(c->peer, '/')) {
        result(cb, ERR_PARAM, "invalid conversation");
        return;
    }
    deliver(c->peer, CNV_C2C, me, m);
    result(cb, 0, NULL);
}
