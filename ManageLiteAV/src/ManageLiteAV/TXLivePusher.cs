/*
 * Wraps a native live-stream pusher that is reached through NativeMethods. The constructor
 * allocates an unmanaged callback table, fills it with function pointers for three delegates held
 * in fields, creates the native pusher and registers the table with it. The native side then calls
 * onEventCallback, which turns the key and value arrays into a dictionary for the listener. Every
 * operation that uses the pusher handle first checks m_impl, so after Dispose those calls do
 * nothing or return a default. Setters that take an enum translate it to the native enum through
 * an explicit switch and ignore values that are not listed.
 */
using System;
using System.Runtime.InteropServices;

namespace ManageLiteAV
{
    public partial class TXLivePusher : IDisposable
    {
        /// <summary>
        /// Creates the native pusher and registers the event, video and audio callbacks with it.
        /// </summary>
        public unsafe TXLivePusher()
        {
            // The delegates are kept in fields because GetFunctionPointerForDelegate does not keep
            // a delegate alive. If one were only a local, the GC could collect it while native
            // code still holds its function pointer.
            m_eventDelegate = new EventCallbackDelegate(onEventCallback);
            m_videoDelegate = new VideoCaptureCallbackDelegate(onVideoCaptureCallback);
            m_audioDelegate = new AudioCaptureCallbackDelegate(onAudioCaptureCallback);
            // The table sits in unmanaged memory so its address stays fixed for native code. It is
            // released only in Destruct.
            m_callbackImpl = (TXLivePusherCallbackImpl*)Marshal.AllocHGlobal(sizeof(TXLivePusherCallbackImpl));
            m_callbackImpl->onEvent = Marshal.GetFunctionPointerForDelegate(m_eventDelegate);
            m_callbackImpl->onVideoCapture = Marshal.GetFunctionPointerForDelegate(m_videoDelegate);
            m_callbackImpl->onAudioCapture = Marshal.GetFunctionPointerForDelegate(m_audioDelegate);
            // The pointer starts out null. setListener later writes into this same table, so no
            // second registration is needed.
            m_callbackImpl->pUserData = null;
            // _NET_SetCallback needs the handle returned here, so the pusher is created before the
            // filled table is registered.
            m_impl = NativeMethods._NET_CreatePusher();
            NativeMethods._NET_SetCallback(m_impl, m_callbackImpl);
        }
        /// <summary>
        /// Events go to listener, each with pUserData handed back.
        /// </summary>
        public unsafe void setListener(ITXLivePusherListener listener, IntPtr pUserData)
        {
            // onEventCallback reads this field on every event; while it is null, events are
            // dropped. After Destruct the table is gone, so only the listener is stored and
            // pUserData is discarded.
            m_listener = listener;
            if (null != m_callbackImpl)
                m_callbackImpl->pUserData = pUserData.ToPointer();
        }
        /// <summary>
        /// The rectangle is sent as edge coordinates, not as a size. For example, Rectangle(10, 20,
        /// 300, 200) sends left 10, top 20, right 310 and bottom 220.
        /// </summary>
        public unsafe void startPreview(IntPtr rendHwnd, System.Drawing.Rectangle renderRect, int cameraIndex)
        {
            if (null != m_impl)
                NativeMethods._NET_StartPreview(m_impl, rendHwnd, renderRect.Left, renderRect.Top, renderRect.Right, renderRect.Bottom, cameraIndex);
        }
        /// <summary>
        /// The native pusher is destroyed before its callback table is freed, because the pusher
        /// holds the table's address. Nulling both fields makes a repeated call harmless and turns
        /// later public calls into no-ops.
        /// </summary>
        private unsafe void Destruct()
        {
            if (null != m_impl)
            {
                NativeMethods._NET_DestroyPusher(m_impl);
                m_impl = null;
            }
            if (null != m_callbackImpl)
            {
                Marshal.FreeHGlobal((IntPtr)m_callbackImpl);
                m_callbackImpl = null;
            }
            m_listener = null;
        }
        /// <summary>
        /// Uses two calls: the first, with no buffers and a capacity of 0, reports how many devices
        /// exist; the second fills preallocated buffers. It does not use m_impl, so it works even
        /// after Dispose.
        /// </summary>
        public unsafe string[] enumCameras()
        {
            int count = (int)NativeMethods._NET_EnumVideoCaptureDevices(null, 0u);
            IntPtr[] strAddrs = new IntPtr[count];
            for (int i = 0; i < count; i++)
            {
                // Each 512-byte buffer holds 256 UTF-16 code units, and PtrToStringUni reads up to
                // the first null terminator.
                strAddrs[i] = Marshal.AllocHGlobal(512);
            }
            // The second call may report fewer devices than the first; the result array is sized
            // from this second count, and the buffers past it are freed after the loop below.
            count = (int)NativeMethods._NET_EnumVideoCaptureDevices(strAddrs, (uint)count);
            string[] strs = new string[count];
            for (int i = 0; i < count; i++)
            {
                // The text is copied into a managed string before its buffer is freed.
                strs[i] = Marshal.PtrToStringUni(strAddrs[i]);
                Marshal.FreeHGlobal(strAddrs[i]);
            }
            // For example, if the first call reports 3 devices and the second reports 2, the
            // result has 2 names and this loop frees the third buffer.
            for (int i = count; i < strAddrs.Length; i++)
                Marshal.FreeHGlobal(strAddrs[i]);
            return strs;
        }
        public unsafe void selectMicDevice(uint index)
        {
            if (null != m_impl)
                NativeMethods._NET_SelectMicDevice(m_impl, index);
        }
        public unsafe uint micVolume()
        {
            // After Dispose this returns 0, which cannot be told apart from a real volume of zero.
            if (null == m_impl)
                return 0;
            return NativeMethods._NET_GetMicVolume(m_impl);
        }
        public unsafe void setMicVolume(uint volume)
        {
            if (null != m_impl)
                NativeMethods._NET_SetMicVolume(m_impl, volume);
        }
        public unsafe void enableMic(bool enable)
        {
            if (null != m_impl)
                NativeMethods._NET_EnableMic(m_impl, enable);
        }
        public unsafe void openSystemVoiceInput(string szPlayerPath)
        {
            if (null == m_impl)
                return;
            // A null or empty path sends a null pointer to the native call instead of an empty
            // string.
            if (String.IsNullOrEmpty(szPlayerPath))
            {
                NativeMethods._NET_OpenSystemVoiceInput(m_impl, null);
                return;
            }
            // The path is copied as an ANSI string and freed as soon as the call returns, so the
            // pointer is valid only during that call.
            IntPtr ptr = Marshal.StringToHGlobalAnsi(szPlayerPath);
            NativeMethods._NET_OpenSystemVoiceInput(m_impl, (sbyte*)ptr.ToPointer());
            Marshal.FreeHGlobal(ptr);
        }
        public unsafe void closeSystemVoiceInput()
        {
            if (null != m_impl)
                NativeMethods._NET_CloseSystemVoiceInput(m_impl);
        }
        public unsafe void setSystemVoiceInputVolume(int value)
        {
            if (null != m_impl)
                NativeMethods._NET_SetSystemVoiceInputVolume(m_impl, value);
        }
        public unsafe void startAudioCapture(TXEAudioCaptureSrcType srcType)
        {
            if (null == m_impl)
                return;
            // Each managed member maps to the native member of the same name. Any other integer
            // cast to the enum does nothing.
            switch (srcType)
            {
                case TXEAudioCaptureSrcType.TXE_AUDIO_SRC_USER_PCM:
                    NativeMethods._NET_StartAudioCapture(m_impl, TXEAudioCaptureSrcType_Native.TXE_AUDIO_SRC_USER_PCM);
                    break;
                case TXEAudioCaptureSrcType.TXE_AUDIO_SRC_USER_AAC:
                    NativeMethods._NET_StartAudioCapture(m_impl, TXEAudioCaptureSrcType_Native.TXE_AUDIO_SRC_USER_AAC);
                    break;
                case TXEAudioCaptureSrcType.TXE_AUDIO_SRC_SDK_DATA:
                    NativeMethods._NET_StartAudioCapture(m_impl, TXEAudioCaptureSrcType_Native.TXE_AUDIO_SRC_SDK_DATA);
                    break;
                default:
                    break;
            }
        }
        public unsafe void stopAudioCapture()
        {
            if (null != m_impl)
                NativeMethods._NET_StopAudioCapture(m_impl);
        }
        public unsafe void stopPreview()
        {
            if (null != m_impl)
                NativeMethods._NET_StopPreview(m_impl);
        }
        public unsafe int captureVideoSnapShot(string filePath)
        {
            // -1 is returned when the pusher has been disposed.
            if (null == m_impl)
                return -1;
            // filePath must not be null, because its Length is read. The length passed counts
            // UTF-16 characters and leaves out the null terminator that StringToHGlobalUni
            // appends.
            IntPtr ptr = Marshal.StringToHGlobalUni(filePath);
            int result = NativeMethods._NET_CaptureVideoSnapShot(m_impl, (char*)ptr.ToPointer(), (uint)filePath.Length);
            Marshal.FreeHGlobal(ptr);
            return result;
        }
        public unsafe bool startPush(string url)
        {
            // false is returned when the pusher has been disposed, and also when the native call
            // itself returns false.
            if (null == m_impl)
                return false;
            // The URL is converted to a single-byte ANSI string, so characters outside the system
            // code page may not survive the conversion. The copy is freed right after the call.
            IntPtr ptr = Marshal.StringToHGlobalAnsi(url);
            bool result = NativeMethods._NET_StartPush(m_impl, (sbyte*)ptr.ToPointer());
            Marshal.FreeHGlobal(ptr);
            return result;
        }
        public unsafe void stopPush()
        {
            if (null != m_impl)
                NativeMethods._NET_StopPush(m_impl);
        }
        public unsafe void switchCamera(int cameraIndex)
        {
            if (null != m_impl)
                NativeMethods._NET_SwitchCamera(m_impl, cameraIndex);
        }
        public unsafe void setMute(bool mute)
        {
            if (null != m_impl)
                NativeMethods._NET_SetMute(m_impl, mute);
        }
        public unsafe void setRenderMode(TXERenderMode mode)
        {
            if (null == m_impl)
                return;
            // Only two render modes are mapped; any other value leaves the current mode unchanged.
            switch (mode)
            {
                case TXERenderMode.TXE_RENDER_MODE_ADAPT:
                    NativeMethods._NET_SetRenderMode(m_impl, TXERenderMode_Native.TXE_RENDER_MODE_ADAPT);
                    break;
                case TXERenderMode.TXE_RENDER_MODE_FILLSCREEN:
                    NativeMethods._NET_SetRenderMode(m_impl, TXERenderMode_Native.TXE_RENDER_MODE_FILLSCREEN);
                    break;
                default:
                    break;
            }
        }
        public unsafe void setRotation(TXEVideoRotation rotation)
        {
            if (null == m_impl)
                return;
            switch (rotation)
            {
                case TXEVideoRotation.TXE_VIDEO_ROTATION_90:
                    NativeMethods._NET_SetRotation(m_impl, TXEVideoRotation_Native.TXE_VIDEO_ROTATION_90);
                    break;
                case TXEVideoRotation.TXE_VIDEO_ROTATION_180:
                    NativeMethods._NET_SetRotation(m_impl, TXEVideoRotation_Native.TXE_VIDEO_ROTATION_180);
                    break;
                case TXEVideoRotation.TXE_VIDEO_ROTATION_270:
                    NativeMethods._NET_SetRotation(m_impl, TXEVideoRotation_Native.TXE_VIDEO_ROTATION_270);
                    break;
                case TXEVideoRotation.TXE_VIDEO_ROTATION_NONE:
                    NativeMethods._NET_SetRotation(m_impl, TXEVideoRotation_Native.TXE_VIDEO_ROTATION_NONE);
                    break;
                default:
                    break;
            }
        }
        public unsafe void setVideoQualityParamPreset(TXEVideoQualityParamPreset paramType)
        {
            if (null == m_impl)
                return;
            // Every preset is sent with the 9:16 ratio, and no parameter lets a caller choose
            // another ratio.
            switch (paramType)
            {
                case TXEVideoQualityParamPreset.TXE_VIDEO_QUALITY_SMOOTH:
                    NativeMethods._NET_SetVideoQualityParamPreset(m_impl, TXEVideoQualityParamPreset_Native.TXE_VIDEO_QUALITY_SMOOTH, TXEVideoRatio_Native.TXE_VIDEO_RATIO_9_16);
                    break;
                case TXEVideoQualityParamPreset.TXE_VIDEO_QUALITY_HIGH_DEFINITION:
                    NativeMethods._NET_SetVideoQualityParamPreset(m_impl, TXEVideoQualityParamPreset_Native.TXE_VIDEO_QUALITY_HIGH_DEFINITION, TXEVideoRatio_Native.TXE_VIDEO_RATIO_9_16);
                    break;
                case TXEVideoQualityParamPreset.TXE_VIDEO_QUALITY_SUPER_DEFINITION:
                    NativeMethods._NET_SetVideoQualityParamPreset(m_impl, TXEVideoQualityParamPreset_Native.TXE_VIDEO_QUALITY_SUPER_DEFINITION, TXEVideoRatio_Native.TXE_VIDEO_RATIO_9_16);
                    break;
                // Two managed names differ from their native ones: LINKMIC_SMOOTH maps to native
                // LINKMIC_STANDARD, and LINKMIC_SUPER_DEFINITION maps to native
                // LINKMIC_SUPERIOR_DEFINITION.
                case TXEVideoQualityParamPreset.TXE_VIDEO_QUALITY_LINKMIC_SMOOTH:
                    NativeMethods._NET_SetVideoQualityParamPreset(m_impl, TXEVideoQualityParamPreset_Native.TXE_VIDEO_QUALITY_LINKMIC_STANDARD, TXEVideoRatio_Native.TXE_VIDEO_RATIO_9_16);
                    break;
                case TXEVideoQualityParamPreset.TXE_VIDEO_QUALITY_LINKMIC_HIGH_DEFINITION:
                    NativeMethods._NET_SetVideoQualityParamPreset(m_impl, TXEVideoQualityParamPreset_Native.TXE_VIDEO_QUALITY_LINKMIC_HIGH_DEFINITION, TXEVideoRatio_Native.TXE_VIDEO_RATIO_9_16);
                    break;
                case TXEVideoQualityParamPreset.TXE_VIDEO_QUALITY_LINKMIC_SUPER_DEFINITION:
                    NativeMethods._NET_SetVideoQualityParamPreset(m_impl, TXEVideoQualityParamPreset_Native.TXE_VIDEO_QUALITY_LINKMIC_SUPERIOR_DEFINITION, TXEVideoRatio_Native.TXE_VIDEO_RATIO_9_16);
                    break;
                case TXEVideoQualityParamPreset.TXE_VIDEO_QUALITY_REALTIME_VIDEOCHAT:
                    NativeMethods._NET_SetVideoQualityParamPreset(m_impl, TXEVideoQualityParamPreset_Native.TXE_VIDEO_QUALITY_REALTIME_VIDEOCHAT, TXEVideoRatio_Native.TXE_VIDEO_RATIO_9_16);
                    break;
                default:
                    break;
            }
        }
        public unsafe void setVideoResolution(TXEVideoResolution resolution)
        {
            if (null == m_impl)
                return;
            // Each listed resolution maps to the native member of the same name; unlisted values
            // make no call.
            switch (resolution)
            {
                case TXEVideoResolution.TXE_VIDEO_RESOLUTION_160_160:
                    NativeMethods._NET_SetVideoResolution(m_impl, TXEVideoResolution_Native.TXE_VIDEO_RESOLUTION_160_160);
                    break;
                case TXEVideoResolution.TXE_VIDEO_RESOLUTION_270_270:
                    NativeMethods._NET_SetVideoResolution(m_impl, TXEVideoResolution_Native.TXE_VIDEO_RESOLUTION_270_270);
                    break;
                case TXEVideoResolution.TXE_VIDEO_RESOLUTION_480_480:
                    NativeMethods._NET_SetVideoResolution(m_impl, TXEVideoResolution_Native.TXE_VIDEO_RESOLUTION_480_480);
                    break;
                case TXEVideoResolution.TXE_VIDEO_RESOLUTION_128_96:
                    NativeMethods._NET_SetVideoResolution(m_impl, TXEVideoResolution_Native.TXE_VIDEO_RESOLUTION_128_96);
                    break;
                case TXEVideoResolution.TXE_VIDEO_RESOLUTION_320_240:
                    NativeMethods._NET_SetVideoResolution(m_impl, TXEVideoResolution_Native.TXE_VIDEO_RESOLUTION_320_240);
                    break;
                case TXEVideoResolution.TXE_VIDEO_RESOLUTION_480_360:
                    NativeMethods._NET_SetVideoResolution(m_impl, TXEVideoResolution_Native.TXE_VIDEO_RESOLUTION_480_360);
                    break;
                case TXEVideoResolution.TXE_VIDEO_RESOLUTION_640_480:
                    NativeMethods._NET_SetVideoResolution(m_impl, TXEVideoResolution_Native.TXE_VIDEO_RESOLUTION_640_480);
                    break;
                case TXEVideoResolution.TXE_VIDEO_RESOLUTION_960_720:
                    NativeMethods._NET_SetVideoResolution(m_impl, TXEVideoResolution_Native.TXE_VIDEO_RESOLUTION_960_720);
                    break;
                case TXEVideoResolution.TXE_VIDEO_RESOLUTION_320_180:
                    NativeMethods._NET_SetVideoResolution(m_impl, TXEVideoResolution_Native.TXE_VIDEO_RESOLUTION_320_180);
                    break;
                case TXEVideoResolution.TXE_VIDEO_RESOLUTION_480_270:
                    NativeMethods._NET_SetVideoResolution(m_impl, TXEVideoResolution_Native.TXE_VIDEO_RESOLUTION_480_270);
                    break;
                case TXEVideoResolution.TXE_VIDEO_RESOLUTION_640_360:
                    NativeMethods._NET_SetVideoResolution(m_impl, TXEVideoResolution_Native.TXE_VIDEO_RESOLUTION_640_360);
                    break;
                case TXEVideoResolution.TXE_VIDEO_RESOLUTION_960_540:
                    NativeMethods._NET_SetVideoResolution(m_impl, TXEVideoResolution_Native.TXE_VIDEO_RESOLUTION_960_540);
                    break;
                case TXEVideoResolution.TXE_VIDEO_RESOLUTION_160_120_MIN:
                    NativeMethods._NET_SetVideoResolution(m_impl, TXEVideoResolution_Native.TXE_VIDEO_RESOLUTION_160_120_MIN);
                    break;
                case TXEVideoResolution.TXE_VIDEO_RESOLUTION_212_159_MIN:
                    NativeMethods._NET_SetVideoResolution(m_impl, TXEVideoResolution_Native.TXE_VIDEO_RESOLUTION_212_159_MIN);
                    break;
                case TXEVideoResolution.TXE_VIDEO_RESOLUTION_270_202_MIN:
                    NativeMethods._NET_SetVideoResolution(m_impl, TXEVideoResolution_Native.TXE_VIDEO_RESOLUTION_270_202_MIN);
                    break;
                case TXEVideoResolution.TXE_VIDEO_RESOLUTION_292_219_MIN:
                    NativeMethods._NET_SetVideoResolution(m_impl, TXEVideoResolution_Native.TXE_VIDEO_RESOLUTION_292_219_MIN);
                    break;
                default:
                    break;
            }
        }
        public unsafe void setBeautyStyle(TXEBeautyStyle beautyStyle, int beautyLevel, int whitenessLevel)
        {
            if (null == m_impl)
                return;
            // beautyLevel and whitenessLevel are passed through unchecked, so any range they must
            // fall in is enforced only by the native side.
            switch (beautyStyle)
            {
                case TXEBeautyStyle.TXE_BEAUTY_STYLE_SMOOTH:
                    NativeMethods._NET_SetBeautyStyle(m_impl, TXEBeautyStyle_Native.TXE_BEAUTY_STYLE_SMOOTH, beautyLevel, whitenessLevel);
                    break;
                case TXEBeautyStyle.TXE_BEAUTY_STYLE_NATURE:
                    NativeMethods._NET_SetBeautyStyle(m_impl, TXEBeautyStyle_Native.TXE_BEAUTY_STYLE_NATURE, beautyLevel, whitenessLevel);
                    break;
                case TXEBeautyStyle.TXE_BEAUTY_STYLE_BLUR:
                    NativeMethods._NET_SetBeautyStyle(m_impl, TXEBeautyStyle_Native.TXE_BEAUTY_STYLE_BLUR, beautyLevel, whitenessLevel);
                    break;
                default:
                    break;
            }
        }
        public unsafe void setRenderYMirror(bool mirror)
        {
            if (null != m_impl)
                NativeMethods._NET_SetRenderYMirror(m_impl, mirror);
        }
        public unsafe void setOutputYMirror(bool mirror)
        {
            if (null != m_impl)
                NativeMethods._NET_SetOutputYMirror(m_impl, mirror);
        }
        public unsafe void setVideoBitRate(uint bitrate)
        {
            if (null != m_impl)
                NativeMethods._NET_SetVideoBitRate(m_impl, bitrate);
        }
        public unsafe void setAutoAdjustStrategy(TXEAutoAdjustStrategy strategy)
        {
            if (null == m_impl)
                return;
            switch (strategy)
            {
                case TXEAutoAdjustStrategy.TXE_AUTO_ADJUST_TYPE_RESOLUTION_FIRST:
                    NativeMethods._NET_SetAutoAdjustStrategy(m_impl, TXEAutoAdjustStrategy_Native.TXE_AUTO_ADJUST_TYPE_RESOLUTION_FIRST);
                    break;
                case TXEAutoAdjustStrategy.TXE_AUTO_ADJUST_TYPE_CLARITY_FIRST:
                    NativeMethods._NET_SetAutoAdjustStrategy(m_impl, TXEAutoAdjustStrategy_Native.TXE_AUTO_ADJUST_TYPE_CLARITY_FIRST);
                    break;
                case TXEAutoAdjustStrategy.TXE_AUTO_ADJUST_TYPE_BALANCE:
                    NativeMethods._NET_SetAutoAdjustStrategy(m_impl, TXEAutoAdjustStrategy_Native.TXE_AUTO_ADJUST_TYPE_BALANCE);
                    break;
                // CUSTOM makes no native call, so choosing it leaves whatever strategy was set
                // before.
                case TXEAutoAdjustStrategy.TXE_AUTO_ADJUST_TYPE_CUSTOM:
                    break;
                case TXEAutoAdjustStrategy.TXE_AUTO_ADJUST_TYPE_LIVE_MODE:
                    NativeMethods._NET_SetAutoAdjustStrategy(m_impl, TXEAutoAdjustStrategy_Native.TXE_AUTO_ADJUST_TYPE_LIVE_MODE);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// The minimum and maximum are forwarded separately, and this code does not check that the
        /// minimum is at most the maximum.
        /// </summary>
        public unsafe void setVideoBitRateMin(int videoBitrateMin)
        {
            if (null != m_impl)
                NativeMethods._NET_SetVideoBitRateMin(m_impl, videoBitrateMin);
        }
        public unsafe void setVideoBitRateMax(int videoBitrateMax)
        {
            if (null != m_impl)
                NativeMethods._NET_SetVideoBitRateMax(m_impl, videoBitrateMax);
        }
        public unsafe void setVideoFPS(uint fps)
        {
            if (null != m_impl)
                NativeMethods._NET_SetVideoFPS(m_impl, fps);
        }
        public unsafe void setPauseVideo(bool pause)
        {
            if (null != m_impl)
                NativeMethods._NET_SetPauseVideo(m_impl, pause);
        }
        /// <summary>
        /// Native code calls this method through the function pointer in the callback table.
        /// paramKeys and paramValues are parallel arrays of paramCount null-terminated 8-bit
        /// strings.
        /// </summary>
        private unsafe void onEventCallback(int eventId, int paramCount, sbyte** paramKeys, sbyte** paramValues, void* pUserData)
        {
            if (m_listener == null)
                return;
            // The values array is addressed as an element offset from the keys array. For example,
            // values starting 4 pointers after keys gives valuesOffset 4, and key i pairs with the entry at
            // keys + i + 4.
            int valuesOffset = (int)(paramValues - paramKeys);
            // A duplicate key makes Dictionary.Add throw an ArgumentException, which stops the
            // conversion before the listener is called.
            System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>(paramCount);
            while (0 < paramCount)
            {
                // Each key and its value are copied into managed strings here, so the dictionary
                // does not depend on native memory after the callback returns.
                dictionary.Add(new string(*paramKeys), new string(*(paramKeys + valuesOffset)));
                ++paramKeys;
                --paramCount;
            }
            // pUserData is the value that setListener stored in the table, wrapped back into an
            // IntPtr.
            m_listener.onEventCallback(eventId, dictionary, new IntPtr(pUserData));
        }
        private unsafe void onVideoCaptureCallback(sbyte* yuv420, uint length, int width, int height, void* pUserData)
        {
        }
        private unsafe void onAudioCaptureCallback(byte* pcm, uint length, uint sampleRate, uint channel, ulong timestamp, void* pUserData)
        {
        }
        protected virtual void Dispose(bool bDisposing)
        {
            // Native resources are released only when bDisposing is true; a call with false
            // releases nothing.
            if (bDisposing)
            {
                Destruct();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // The object is already cleaned up, so it is removed from the finalization queue.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// This handle is null after Destruct, and every public call checks it before using it.
        /// </summary>
        private unsafe TXLivePusherWrapper* m_impl;
        /// <summary>
        /// This table is allocated with AllocHGlobal in the constructor and freed with FreeHGlobal
        /// in Destruct.
        /// </summary>
        private unsafe TXLivePusherCallbackImpl* m_callbackImpl;
        private EventCallbackDelegate m_eventDelegate;
        private VideoCaptureCallbackDelegate m_videoDelegate;
        private AudioCaptureCallbackDelegate m_audioDelegate;
        private ITXLivePusherListener m_listener;
        /// <summary>
        /// These signatures describe the native side of the callback table, so changing a parameter
        /// would break the function pointers stored in it.
        /// </summary>
        private unsafe delegate void EventCallbackDelegate(int eventId, int paramCount, sbyte** paramKeys, sbyte** paramValues, void* pUserData);
        private unsafe delegate void VideoCaptureCallbackDelegate(sbyte* yuv420, uint length, int width, int height, void* pUserData);
        private unsafe delegate void AudioCaptureCallbackDelegate(byte* pcm, uint length, uint sampleRate, uint channel, ulong timestamp, void* pUserData);
    }
}
