/* Stand-in for winmm.dll (Windows multimedia timers): timeGetDevCaps, timeBeginPeriod/EndPeriod,
   timeGetTime and timeSetEvent/timeKillEvent on Linux's monotonic clock. Each timer runs on its own
   thread, which calls the callback or, with TIME_CALLBACK_EVENT_SET, sets the event handle; the
   event handles the code passes are Mono's, so they are set through the Mono runtime the process
   runs in (its own SetEvent). */
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <time.h>

#define TIMERR_NOERROR 0
#define TIMERR_NOCANDO 97
#define MMSYSERR_INVALPARAM 11
#define TIME_PERIODIC 0x0001
#define TIME_CALLBACK_EVENT_SET 0x0010

#define PERIOD_MIN 1
#define PERIOD_MAX 1000000

typedef struct {
    uint32_t wPeriodMin;
    uint32_t wPeriodMax;
} TIMECAPS;

typedef void (*TIMECALLBACK)(uint32_t uTimerID, uint32_t uMsg, uintptr_t dwUser, uintptr_t dw1, uintptr_t dw2);

struct timer {
    uint32_t id;
    uint32_t delay;
    uint32_t flags;
    void *proc;
    uintptr_t user;
    int killed;
    struct timer *next;
};

static pthread_mutex_t s_lock = PTHREAD_MUTEX_INITIALIZER;
static struct timer *s_timers;
static uint32_t s_nextId = 1;

uint32_t timeGetDevCaps(TIMECAPS *ptc, uint32_t cbtc)
{
    if (ptc == NULL || cbtc < sizeof *ptc)
        return TIMERR_NOCANDO;
    ptc->wPeriodMin = PERIOD_MIN;
    ptc->wPeriodMax = PERIOD_MAX;
    return TIMERR_NOERROR;
}

/* Linux timers already run at full resolution: a period only needs to be valid. */
uint32_t timeBeginPeriod(uint32_t uPeriod)
{
    return uPeriod >= PERIOD_MIN && uPeriod <= PERIOD_MAX ? TIMERR_NOERROR : TIMERR_NOCANDO;
}

uint32_t timeEndPeriod(uint32_t uPeriod)
{
    return timeBeginPeriod(uPeriod);
}

uint32_t timeGetTime(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (uint32_t)(ts.tv_sec * 1000ULL + ts.tv_nsec / 1000000);
}

/* SetEvent on a Mono wait handle: System.Threading.NativeEventCalls.SetEvent_internal(IntPtr),
   called on this thread attached to the runtime. */
static void set_event(void *handle)
{
    static void *(*get_root_domain)(void), *(*thread_attach)(void *), *(*thread_current)(void);
    static void (*thread_detach)(void *);
    static void *(*get_corlib)(void), *(*class_from_name)(void *, const char *, const char *);
    static void *(*method_from_name)(void *, const char *, int);
    static void *(*runtime_invoke)(void *, void *, void **, void **);
    void *args[1] = { &handle }, *exc = NULL;

    if (runtime_invoke == NULL) {
        get_root_domain = dlsym(RTLD_DEFAULT, "mono_get_root_domain");
        thread_attach = dlsym(RTLD_DEFAULT, "mono_thread_attach");
        thread_current = dlsym(RTLD_DEFAULT, "mono_thread_current");
        thread_detach = dlsym(RTLD_DEFAULT, "mono_thread_detach");
        get_corlib = dlsym(RTLD_DEFAULT, "mono_get_corlib");
        class_from_name = dlsym(RTLD_DEFAULT, "mono_class_from_name");
        method_from_name = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
        runtime_invoke = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
        if (runtime_invoke == NULL)
            return;
    }
    thread_attach(get_root_domain());
    runtime_invoke(method_from_name(class_from_name(get_corlib(), "System.Threading", "NativeEventCalls"), "SetEvent_internal", 1), NULL, args, &exc);
    thread_detach(thread_current());
}

static void remove_timer(struct timer *t)
{
    struct timer **p;

    pthread_mutex_lock(&s_lock);
    for (p = &s_timers; *p != t; p = &(*p)->next)
        ;
    *p = t->next;
    pthread_mutex_unlock(&s_lock);
    free(t);
}

static void *timer_thread(void *arg)
{
    struct timer *t = arg;
    struct timespec due;
    int killed;

    clock_gettime(CLOCK_MONOTONIC, &due);
    for (;;) {
        due.tv_sec += t->delay / 1000;
        due.tv_nsec += (t->delay % 1000) * 1000000L;
        if (due.tv_nsec >= 1000000000L) {
            due.tv_sec++;
            due.tv_nsec -= 1000000000L;
        }
        while (clock_nanosleep(CLOCK_MONOTONIC, TIMER_ABSTIME, &due, NULL) != 0)
            ;
        pthread_mutex_lock(&s_lock);
        killed = t->killed;
        pthread_mutex_unlock(&s_lock);
        if (killed)
            break;
        if (t->flags & TIME_CALLBACK_EVENT_SET)
            set_event(t->proc);
        else
            ((TIMECALLBACK)t->proc)(t->id, 0, t->user, 0, 0);
        if (!(t->flags & TIME_PERIODIC))
            break;
    }
    remove_timer(t);
    return NULL;
}

uint32_t timeSetEvent(uint32_t uDelay, uint32_t uResolution, void *lpTimeProc, uintptr_t dwUser, uint32_t fuEvent)
{
    struct timer *t;
    pthread_t thread;
    uint32_t id;

    if (lpTimeProc == NULL || uDelay < PERIOD_MIN || uDelay > PERIOD_MAX)
        return 0;
    t = calloc(1, sizeof *t);
    t->delay = uDelay;
    t->flags = fuEvent;
    t->proc = lpTimeProc;
    t->user = dwUser;
    pthread_mutex_lock(&s_lock);
    id = t->id = s_nextId++;
    t->next = s_timers;
    s_timers = t;
    pthread_mutex_unlock(&s_lock);
    if (pthread_create(&thread, NULL, timer_thread, t) != 0) {
        remove_timer(t);
        return 0;
    }
    pthread_detach(thread);
    return id;
}

uint32_t timeKillEvent(uint32_t uTimerID)
{
    struct timer *t;

    pthread_mutex_lock(&s_lock);
    for (t = s_timers; t != NULL && t->id != uTimerID; t = t->next)
        ;
    if (t != NULL)
        t->killed = 1;
    pthread_mutex_unlock(&s_lock);
    return t != NULL ? TIMERR_NOERROR : MMSYSERR_INVALPARAM;
}
