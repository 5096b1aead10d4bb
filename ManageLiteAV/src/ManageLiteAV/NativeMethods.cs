/*
 * Declares the managed shapes of the native streaming library's player and pusher objects, the
 * callback tables those objects call through, and the enum values passed across the boundary, then
 * binds each entry point of the "liteav" library through P/Invoke. Pusher entry points sit in the
 * internal static NativeMethods class, so any code in the assembly can call them; player entry
 * points are private to the partial TXLivePlayer class, so only that class can call them. Each
 * create function returns a pointer that the other calls for that object take as their first
 * argument, up to the matching destroy call.
 */
using System;
using System.Runtime.InteropServices;

// The native side of the wrappers. The library "liteav" is the streaming SDK; here it is the
// stand-in built from stubs/liteav.

/// <summary>The native player object; only its address is used.</summary>
internal struct TXLivePlayer { }

/// <summary>The event, video and audio function pointers the native player calls back, with the user data it hands back.</summary>
internal unsafe struct TXLivePlayerCallbackImpl
{
    /// <summary>
    /// Raw unmanaged function pointers. If one is made from a delegate, that delegate must stay
    /// reachable for as long as native code may call it; otherwise the collector can free it and
    /// leave a dangling pointer in the table.
    /// </summary>
    public IntPtr onEvent;
    public IntPtr onVideoDecode;
    public IntPtr onAudioDecode;
    public void* pUserData;
}

/// <summary>
/// The explicit numbers cross to native code as plain ints, so renumbering or reordering a member
/// changes what the native side receives.
/// </summary>
internal enum TXEPlayType { TXE_PLAY_TYPE_LIVE_RTMP = 0, TXE_PLAY_TYPE_LIVE_FLV = 1 }
internal enum TXERenderMode { TXE_RENDER_MODE_ADAPT = 0, TXE_RENDER_MODE_FILLSCREEN = 1 }
internal enum TXEVideoRotation { TXE_VIDEO_ROTATION_NONE = 0, TXE_VIDEO_ROTATION_90 = 1, TXE_VIDEO_ROTATION_180 = 2, TXE_VIDEO_ROTATION_270 = 3 }
/// <summary>
/// No member is 0, so a default-initialised TXEOutputVideoFormat holds a value with no name here.
/// </summary>
internal enum TXEOutputVideoFormat { TXE_OUTPUT_VIDEO_FORMAT_YUV420 = 1, TXE_OUTPUT_VIDEO_FORMAT_RGBA = 2 }

namespace ManageLiteAV
{
    /// <summary>The native pusher object; only its address is used.</summary>
    internal struct TXLivePusherWrapper { }

    /// <summary>The event, video and audio function pointers the native pusher calls back, with the user data it hands back.</summary>
    internal unsafe struct TXLivePusherCallbackImpl
    {
        public IntPtr onEvent;
        public IntPtr onVideoCapture;
        public IntPtr onAudioCapture;
        public void* pUserData;
    }

    /// <summary>
    /// Numbering starts at 1, so 0 (the default value of this enum type) names no capture source.
    /// </summary>
    internal enum TXEAudioCaptureSrcType_Native { TXE_AUDIO_SRC_SDK_DATA = 1, TXE_AUDIO_SRC_USER_PCM = 2, TXE_AUDIO_SRC_USER_AAC = 3 }
    /// <summary>
    /// These hold the same numbers as the player's TXERenderMode and TXEVideoRotation declared
    /// outside the namespace, but they are separate types, so a value of one needs a cast to be
    /// used as the other.
    /// </summary>
    internal enum TXERenderMode_Native { TXE_RENDER_MODE_ADAPT = 0, TXE_RENDER_MODE_FILLSCREEN = 1 }
    internal enum TXEVideoRotation_Native { TXE_VIDEO_ROTATION_NONE = 0, TXE_VIDEO_ROTATION_90 = 1, TXE_VIDEO_ROTATION_180 = 2, TXE_VIDEO_ROTATION_270 = 3 }
    internal enum TXEVideoQualityParamPreset_Native
    {
        TXE_VIDEO_QUALITY_SMOOTH = 1, TXE_VIDEO_QUALITY_HIGH_DEFINITION = 2, TXE_VIDEO_QUALITY_SUPER_DEFINITION = 3,
        TXE_VIDEO_QUALITY_LINKMIC_STANDARD = 4, TXE_VIDEO_QUALITY_LINKMIC_HIGH_DEFINITION = 5,
        TXE_VIDEO_QUALITY_LINKMIC_SUPERIOR_DEFINITION = 6, TXE_VIDEO_QUALITY_REALTIME_VIDEOCHAT = 7,
    }
    internal enum TXEVideoRatio_Native { TXE_VIDEO_RATIO_4_3 = 1, TXE_VIDEO_RATIO_16_9 = 2, TXE_VIDEO_RATIO_9_16 = 3 }
    /// <summary>
    /// No explicit values here, so each member is numbered by its position from 0:
    /// TXE_VIDEO_RESOLUTION_160_160 is 0, TXE_VIDEO_RESOLUTION_480_480 is 2 and
    /// TXE_VIDEO_RESOLUTION_292_219_MIN is 15. Inserting a member shifts the number of every member
    /// after it.
    /// </summary>
    internal enum TXEVideoResolution_Native
    {
        TXE_VIDEO_RESOLUTION_160_160, TXE_VIDEO_RESOLUTION_270_270, TXE_VIDEO_RESOLUTION_480_480,
        TXE_VIDEO_RESOLUTION_128_96, TXE_VIDEO_RESOLUTION_320_240, TXE_VIDEO_RESOLUTION_480_360,
        TXE_VIDEO_RESOLUTION_640_480, TXE_VIDEO_RESOLUTION_960_720, TXE_VIDEO_RESOLUTION_320_180,
        TXE_VIDEO_RESOLUTION_480_270, TXE_VIDEO_RESOLUTION_640_360, TXE_VIDEO_RESOLUTION_960_540,
        TXE_VIDEO_RESOLUTION_160_120_MIN, TXE_VIDEO_RESOLUTION_212_159_MIN, TXE_VIDEO_RESOLUTION_270_202_MIN,
        TXE_VIDEO_RESOLUTION_292_219_MIN,
    }
    internal enum TXEBeautyStyle_Native { TXE_BEAUTY_STYLE_SMOOTH = 0, TXE_BEAUTY_STYLE_NATURE = 1, TXE_BEAUTY_STYLE_BLUR = 2 }
    /// <summary>
    /// The values skip 3: TXE_AUTO_ADJUST_TYPE_LIVE_MODE is 4, so these cannot be treated as a
    /// dense range.
    /// </summary>
    internal enum TXEAutoAdjustStrategy_Native
    {
        TXE_AUTO_ADJUST_TYPE_RESOLUTION_FIRST = 0, TXE_AUTO_ADJUST_TYPE_CLARITY_FIRST = 1,
        TXE_AUTO_ADJUST_TYPE_BALANCE = 2, TXE_AUTO_ADJUST_TYPE_LIVE_MODE = 4,
    }

    internal static unsafe class NativeMethods
    {
        /// <summary>
        /// DllImport resolves this bare name through the platform's library naming rules, for
        /// example liteav.dll on Windows or libliteav.so on Linux.
        /// </summary>
        private const string Lib = "liteav";

        /// <summary>
        /// The returned pointer is the handle every other pusher call takes. It is valid until
        /// _NET_DestroyPusher and must not be passed to any call after that.
        /// </summary>
        [DllImport(Lib)] internal static extern TXLivePusherWrapper* _NET_CreatePusher();
        [DllImport(Lib)] internal static extern void _NET_DestroyPusher(TXLivePusherWrapper* pusher);
        [DllImport(Lib)] internal static extern void _NET_SetCallback(TXLivePusherWrapper* pusher, TXLivePusherCallbackImpl* callback);
        [DllImport(Lib)] internal static extern void _NET_StartPreview(TXLivePusherWrapper* pusher, IntPtr rendHwnd, int left, int top, int right, int bottom, int cameraIndex);
        /// <summary>
        /// Takes no pusher, so devices can be listed without creating one. The array is marshalled
        /// as a pointer to its elements, and count tells native code how many slots it may fill.
        /// </summary>
        [DllImport(Lib)] internal static extern uint _NET_EnumVideoCaptureDevices(IntPtr[] names, uint count);
        [DllImport(Lib)] internal static extern void _NET_SelectMicDevice(TXLivePusherWrapper* pusher, uint index);
        [DllImport(Lib)] internal static extern uint _NET_GetMicVolume(TXLivePusherWrapper* pusher);
        [DllImport(Lib)] internal static extern void _NET_SetMicVolume(TXLivePusherWrapper* pusher, uint volume);
        /// <summary>
        /// bool marshals by default as a 4-byte Win32 BOOL. U1 makes it a single byte, as here and
        /// on every other bool parameter and return value in this binding.
        /// </summary>
        [DllImport(Lib)] internal static extern void _NET_EnableMic(TXLivePusherWrapper* pusher, [MarshalAs(UnmanagedType.U1)] bool enable);
        /// <summary>
        /// The path is a pointer to narrow (8-bit) characters. The caller must pass a
        /// null-terminated byte string and keep it pinned for the duration of the call.
        /// </summary>
        [DllImport(Lib)] internal static extern void _NET_OpenSystemVoiceInput(TXLivePusherWrapper* pusher, sbyte* playerPath);
        [DllImport(Lib)] internal static extern void _NET_CloseSystemVoiceInput(TXLivePusherWrapper* pusher);
        [DllImport(Lib)] internal static extern void _NET_SetSystemVoiceInputVolume(TXLivePusherWrapper* pusher, int value);
        [DllImport(Lib)] internal static extern void _NET_StartAudioCapture(TXLivePusherWrapper* pusher, TXEAudioCaptureSrcType_Native srcType);
        [DllImport(Lib)] internal static extern void _NET_StopAudioCapture(TXLivePusherWrapper* pusher);
        [DllImport(Lib)] internal static extern void _NET_StopPreview(TXLivePusherWrapper* pusher);
        /// <summary>
        /// Unlike the sbyte* strings elsewhere, the path here is UTF-16 (a C# char is 2 bytes) and
        /// its length is passed explicitly. LiteAVTests expects 0 from a successful snapshot.
        /// </summary>
        [DllImport(Lib)] internal static extern int _NET_CaptureVideoSnapShot(TXLivePusherWrapper* pusher, char* filePath, uint length);
        [DllImport(Lib)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool _NET_StartPush(TXLivePusherWrapper* pusher, sbyte* url);
        [DllImport(Lib)] internal static extern void _NET_StopPush(TXLivePusherWrapper* pusher);
        [DllImport(Lib)] internal static extern void _NET_SwitchCamera(TXLivePusherWrapper* pusher, int cameraIndex);
        [DllImport(Lib)] internal static extern void _NET_SetMute(TXLivePusherWrapper* pusher, [MarshalAs(UnmanagedType.U1)] bool mute);
        [DllImport(Lib)] internal static extern void _NET_SetRenderMode(TXLivePusherWrapper* pusher, TXERenderMode_Native mode);
        [DllImport(Lib)] internal static extern void _NET_SetRotation(TXLivePusherWrapper* pusher, TXEVideoRotation_Native rotation);
        /// <summary>
        /// Preset and aspect ratio travel in a single call, so the ratio is always sent together
        /// with a preset.
        /// </summary>
        [DllImport(Lib)] internal static extern void _NET_SetVideoQualityParamPreset(TXLivePusherWrapper* pusher, TXEVideoQualityParamPreset_Native preset, TXEVideoRatio_Native ratio);
        [DllImport(Lib)] internal static extern void _NET_SetVideoResolution(TXLivePusherWrapper* pusher, TXEVideoResolution_Native resolution);
        [DllImport(Lib)] internal static extern void _NET_SetBeautyStyle(TXLivePusherWrapper* pusher, TXEBeautyStyle_Native style, int beautyLevel, int whitenessLevel);
        [DllImport(Lib)] internal static extern void _NET_SetRenderYMirror(TXLivePusherWrapper* pusher, [MarshalAs(UnmanagedType.U1)] bool mirror);
        [DllImport(Lib)] internal static extern void _NET_SetOutputYMirror(TXLivePusherWrapper* pusher, [MarshalAs(UnmanagedType.U1)] bool mirror);
        /// <summary>
        /// The bitrate here is unsigned, while the min and max setters below take signed ints.
        /// </summary>
        [DllImport(Lib)] internal static extern void _NET_SetVideoBitRate(TXLivePusherWrapper* pusher, uint bitrate);
        [DllImport(Lib)] internal static extern void _NET_SetAutoAdjustStrategy(TXLivePusherWrapper* pusher, TXEAutoAdjustStrategy_Native strategy);
        [DllImport(Lib)] internal static extern void _NET_SetVideoBitRateMin(TXLivePusherWrapper* pusher, int videoBitrateMin);
        [DllImport(Lib)] internal static extern void _NET_SetVideoBitRateMax(TXLivePusherWrapper* pusher, int videoBitrateMax);
        [DllImport(Lib)] internal static extern void _NET_SetVideoFPS(TXLivePusherWrapper* pusher, uint fps);
        [DllImport(Lib)] internal static extern void _NET_SetPauseVideo(TXLivePusherWrapper* pusher, [MarshalAs(UnmanagedType.U1)] bool pause);
    }

    public unsafe partial class TXLivePlayer
    {
        /// <summary>
        /// The partial class has its own copy of the library name, so the two sets of imports
        /// resolve the same library.
        /// </summary>
        private const string Lib = "liteav";

        /// <summary>
        /// Inside namespace ManageLiteAV, the bare name TXLivePlayer refers to this class, so
        /// global:: is needed to reach the opaque native struct of the same name declared outside
        /// any namespace.
        /// </summary>
        [DllImport(Lib)] private static extern global::TXLivePlayer* translateCreateTXLivePlayer();
        [DllImport(Lib)] private static extern void translateDestroyTXLivePlayer(global::TXLivePlayer* player);
        [DllImport(Lib)] private static extern void translateSetCallback(global::TXLivePlayer* player, TXLivePlayerCallbackImpl* callback);
        /// <summary>
        /// The window handle and the left, top, right and bottom edges set where the native player
        /// draws its video.
        /// </summary>
        [DllImport(Lib)] private static extern void translateSetRenderFrame(global::TXLivePlayer* player, IntPtr hwnd, int left, int top, int right, int bottom);
        [DllImport(Lib)] private static extern void translateCloseRenderFrame(global::TXLivePlayer* player);
        [DllImport(Lib)] private static extern void translateTXLivePlayerSelectSpeakerDevice(global::TXLivePlayer* player, uint index);
        [DllImport(Lib)] private static extern uint translateTXLivePlayerSpeakerVolume(global::TXLivePlayer* player);
        [DllImport(Lib)] private static extern void translateTXLivePlayerSetSpeakerVolume(global::TXLivePlayer* player, uint volume);
        /// <summary>
        /// The URL is a narrow, null-terminated string pinned by the caller, and the play type
        /// selects RTMP or FLV.
        /// </summary>
        [DllImport(Lib)] private static extern void translateTXLivePlayerStartPlay(global::TXLivePlayer* player, sbyte* url, global::TXEPlayType type);
        [DllImport(Lib)] private static extern void translateTXLivePlayerStopPlay(global::TXLivePlayer* player);
        [DllImport(Lib)] private static extern void translateTXLivePlayerPause(global::TXLivePlayer* player);
        [DllImport(Lib)] private static extern void translateTXLivePlayerResume(global::TXLivePlayer* player);
        /// <summary>
        /// Single-byte bool return, as with _NET_StartPush.
        /// </summary>
        [DllImport(Lib)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool translateTXLivePlayerIsPlaying(global::TXLivePlayer* player);
        [DllImport(Lib)] private static extern void translateTXLivePlayerSetMute(global::TXLivePlayer* player, [MarshalAs(UnmanagedType.U1)] bool mute);
        [DllImport(Lib)] private static extern void translateSetRenderMode(global::TXLivePlayer* player, global::TXERenderMode mode);
        [DllImport(Lib)] private static extern void translateSetRotation(global::TXLivePlayer* player, global::TXEVideoRotation rotation);
        [DllImport(Lib)] private static extern void translateSetRenderYMirror(global::TXLivePlayer* player, [MarshalAs(UnmanagedType.U1)] bool mirror);
        [DllImport(Lib)] private static extern void translateSetOutputVideoFormat(global::TXLivePlayer* player, global::TXEOutputVideoFormat format);
    }
}
