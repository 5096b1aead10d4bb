/*
 * Stand-in for the native streaming SDK that ManageLiteAV wraps (camera, encoder, network,
 * renderer). It draws, captures and sends nothing: it keeps each pusher's and player's settings
 * and answers them back, lists stand-in cameras, and reports events through the registered
 * callback. A pushed URL is marked live by a file in the folder $LITEAV_STUB_DIR (default
 * <temp>/liteav-stub), so a player in another process finds it.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <unistd.h>
#include <sys/stat.h>
#include <sys/time.h>

typedef void (*EventCallback)(int eventId, int paramCount, const char **keys, const char **values, void *userData);

/* Filled by the managed side: TXLivePusherCallbackImpl / TXLivePlayerCallbackImpl. */
typedef struct {
    EventCallback onEvent;
    void *onVideo;
    void *onAudio;
    void *userData;
} CallbackImpl;

typedef struct {
    CallbackImpl *callback;
    char url[1024];
    void *hwnd;
    int rect[4];
    int camera, previewing, pushing, mute, micEnabled, paused, renderMode, rotation;
    int renderMirror, outputMirror, preset, ratio, resolution, beautyStyle, beauty, whiteness;
    int strategy, bitrateMin, bitrateMax, systemVoice, systemVoiceVolume, audioSrc, audioCapture;
    unsigned mic, micVolume, bitrate, fps;
} Pusher;

typedef struct {
    CallbackImpl *callback;
    char url[1024];
    void *hwnd;
    int rect[4];
    int playing, paused, mute, renderMode, rotation, mirror, format, type;
    unsigned speaker, speakerVolume;
} Player;

static const char *cameras[] = { "Stand-in Camera 0", "Stand-in Camera 1" };

static void live_path(const char *url, char *path, size_t size)
{
    const char *dir = getenv("LITEAV_STUB_DIR");
    char fallback[512];
    uint64_t hash = 1469598103934665603ULL;
    if (dir == NULL || *dir == 0) {
        const char *tmp = getenv("TMPDIR");
        snprintf(fallback, sizeof fallback, "%s/liteav-stub", tmp && *tmp ? tmp : "/tmp");
        dir = fallback;
    }
    mkdir(dir, 0777);
    for (const char *p = url; *p; p++)
        hash = (hash ^ (unsigned char)*p) * 1099511628211ULL;
    snprintf(path, size, "%s/%016llx.live", dir, (unsigned long long)hash);
}

static int is_live(const char *url)
{
    char path[1024], stored[1024] = { 0 };
    live_path(url, path, sizeof path);
    FILE *f = fopen(path, "r");
    if (f == NULL)
        return 0;
    size_t n = fread(stored, 1, sizeof stored - 1, f);
    fclose(f);
    stored[n] = 0;
    return strcmp(stored, url) == 0;
}

static void report(CallbackImpl *cb, int eventId, const char *msg)
{
    char time[32];
    struct timeval tv;
    if (cb == NULL || cb->onEvent == NULL)
        return;
    gettimeofday(&tv, NULL);
    snprintf(time, sizeof time, "%llu", (unsigned long long)tv.tv_sec * 1000 + tv.tv_usec / 1000);
    const char *params[4] = { "EVT_MSG", "EVT_TIME", msg, time };
    cb->onEvent(eventId, 2, params, params + 2, cb->userData);
}

/* ---- pusher (NativeMethods._NET_*) ---- */

Pusher *_NET_CreatePusher(void)
{
    Pusher *p = calloc(1, sizeof(Pusher));
    p->micVolume = 100;
    p->micEnabled = 1;
    return p;
}

void _NET_SetCallback(Pusher *p, CallbackImpl *cb) { p->callback = cb; }

void _NET_StopPush(Pusher *p)
{
    char path[1024];
    if (!p->pushing)
        return;
    live_path(p->url, path, sizeof path);
    unlink(path);
    p->pushing = 0;
}

void _NET_DestroyPusher(Pusher *p)
{
    _NET_StopPush(p);
    free(p);
}

unsigned _NET_EnumVideoCaptureDevices(uint16_t **names, unsigned count)
{
    unsigned total = sizeof cameras / sizeof cameras[0];
    if (names == NULL)
        return total;
    if (count > total)
        count = total;
    for (unsigned i = 0; i < count; i++) {
        size_t j = 0;
        for (; cameras[i][j] && j < 255; j++)
            names[i][j] = (unsigned char)cameras[i][j];
        names[i][j] = 0;
    }
    return count;
}

void _NET_SelectMicDevice(Pusher *p, unsigned index) { p->mic = index; }
unsigned _NET_GetMicVolume(Pusher *p) { return p->micVolume; }
void _NET_SetMicVolume(Pusher *p, unsigned volume) { p->micVolume = volume; }
void _NET_EnableMic(Pusher *p, uint8_t enable) { p->micEnabled = enable; }
void _NET_OpenSystemVoiceInput(Pusher *p, const char *playerPath) { p->systemVoice = 1; }
void _NET_CloseSystemVoiceInput(Pusher *p) { p->systemVoice = 0; }
void _NET_SetSystemVoiceInputVolume(Pusher *p, int value) { p->systemVoiceVolume = value; }
void _NET_StartAudioCapture(Pusher *p, int srcType) { p->audioSrc = srcType; p->audioCapture = 1; }
void _NET_StopAudioCapture(Pusher *p) { p->audioCapture = 0; }

void _NET_StartPreview(Pusher *p, void *hwnd, int left, int top, int right, int bottom, int camera)
{
    p->hwnd = hwnd;
    p->rect[0] = left; p->rect[1] = top; p->rect[2] = right; p->rect[3] = bottom;
    p->camera = camera;
    p->previewing = 1;
}

void _NET_StopPreview(Pusher *p) { p->previewing = 0; }

/* Writes a 1x1 blank bitmap: the stand-in captures no picture. */
int _NET_CaptureVideoSnapShot(Pusher *p, const uint16_t *filePath, unsigned length)
{
    char path[1024];
    size_t n = 0;
    static const unsigned char bmp[58] = { 'B', 'M', 58, 0, 0, 0, 0, 0, 0, 0, 54, 0, 0, 0, 40, 0, 0, 0,
        1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 24, 0, 0, 0, 0, 0, 4, 0, 0, 0 };
    for (unsigned i = 0; i < length && n < sizeof path - 4; i++) {
        unsigned c = filePath[i];
        if (c < 0x80) path[n++] = (char)c;
        else if (c < 0x800) { path[n++] = 0xC0 | c >> 6; path[n++] = 0x80 | (c & 0x3F); }
        else { path[n++] = 0xE0 | c >> 12; path[n++] = 0x80 | (c >> 6 & 0x3F); path[n++] = 0x80 | (c & 0x3F); }
    }
    path[n] = 0;
    FILE *f = fopen(path, "wb");
    if (f == NULL)
        return -1;
    fwrite(bmp, 1, sizeof bmp, f);
    fclose(f);
    return 0;
}

uint8_t _NET_StartPush(Pusher *p, const char *url)
{
    char path[1024];
    _NET_StopPush(p);
    snprintf(p->url, sizeof p->url, "%s", url ? url : "");
    live_path(p->url, path, sizeof path);
    FILE *f = fopen(path, "w");
    if (f == NULL) {
        report(p->callback, -1307, "push failed");
        return 0;
    }
    fputs(p->url, f);
    fclose(f);
    p->pushing = 1;
    report(p->callback, 1001, "connected to the server");
    report(p->callback, 1002, "push begins");
    return 1;
}

void _NET_SwitchCamera(Pusher *p, int index) { p->camera = index; }
void _NET_SetMute(Pusher *p, uint8_t mute) { p->mute = mute; }
void _NET_SetRenderMode(Pusher *p, int mode) { p->renderMode = mode; }
void _NET_SetRotation(Pusher *p, int rotation) { p->rotation = rotation; }
void _NET_SetVideoQualityParamPreset(Pusher *p, int preset, int ratio) { p->preset = preset; p->ratio = ratio; }
void _NET_SetVideoResolution(Pusher *p, int resolution) { p->resolution = resolution; }
void _NET_SetBeautyStyle(Pusher *p, int style, int beauty, int whiteness)
{
    p->beautyStyle = style; p->beauty = beauty; p->whiteness = whiteness;
}
void _NET_SetRenderYMirror(Pusher *p, uint8_t mirror) { p->renderMirror = mirror; }
void _NET_SetOutputYMirror(Pusher *p, uint8_t mirror) { p->outputMirror = mirror; }
void _NET_SetVideoBitRate(Pusher *p, unsigned bitrate) { p->bitrate = bitrate; }
void _NET_SetAutoAdjustStrategy(Pusher *p, int strategy) { p->strategy = strategy; }
void _NET_SetVideoBitRateMin(Pusher *p, int value) { p->bitrateMin = value; }
void _NET_SetVideoBitRateMax(Pusher *p, int value) { p->bitrateMax = value; }
void _NET_SetVideoFPS(Pusher *p, unsigned fps) { p->fps = fps; }
void _NET_SetPauseVideo(Pusher *p, uint8_t pause) { p->paused = pause; }

/* ---- player (TXLivePlayer.translate*) ---- */

Player *translateCreateTXLivePlayer(void)
{
    Player *p = calloc(1, sizeof(Player));
    p->speakerVolume = 100;
    return p;
}

void translateSetCallback(Player *p, CallbackImpl *cb) { p->callback = cb; }
void translateDestroyTXLivePlayer(Player *p) { free(p); }
void translateTXLivePlayerSelectSpeakerDevice(Player *p, unsigned index) { p->speaker = index; }
unsigned translateTXLivePlayerSpeakerVolume(Player *p) { return p->speakerVolume; }
void translateTXLivePlayerSetSpeakerVolume(Player *p, unsigned volume) { p->speakerVolume = volume; }

void translateSetRenderFrame(Player *p, void *hwnd, int left, int top, int right, int bottom)
{
    p->hwnd = hwnd;
    p->rect[0] = left; p->rect[1] = top; p->rect[2] = right; p->rect[3] = bottom;
}

void translateCloseRenderFrame(Player *p) { p->hwnd = NULL; }

void translateTXLivePlayerStartPlay(Player *p, const char *url, int type)
{
    snprintf(p->url, sizeof p->url, "%s", url ? url : "");
    p->type = type;
    p->paused = 0;
    if (!is_live(p->url)) {
        p->playing = 0;
        report(p->callback, -2301, "the stream is not live");
        return;
    }
    p->playing = 1;
    report(p->callback, 2001, "connected to the server");
    report(p->callback, 2004, "play begins");
}

void translateTXLivePlayerStopPlay(Player *p) { p->playing = 0; p->paused = 0; }
void translateTXLivePlayerPause(Player *p) { p->paused = p->playing; }
void translateTXLivePlayerResume(Player *p) { p->paused = 0; }
uint8_t translateTXLivePlayerIsPlaying(Player *p) { return p->playing && !p->paused; }
void translateTXLivePlayerSetMute(Player *p, uint8_t mute) { p->mute = mute; }
void translateSetRenderMode(Player *p, int mode) { p->renderMode = mode; }
void translateSetRotation(Player *p, int rotation) { p->rotation = rotation; }
void translateSetRenderYMirror(Player *p, uint8_t mirror) { p->mirror = mirror; }
void translateSetOutputVideoFormat(Player *p, int format) { p->format = format; }
