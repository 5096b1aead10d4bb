/*
 * Audio capture sources that TXLivePusher.startAudioCapture maps one-to-one onto native values.
 */
namespace ManageLiteAV
{
    public enum TXEAudioCaptureSrcType
    {
        TXE_AUDIO_SRC_SDK_DATA = 1,
        TXE_AUDIO_SRC_USER_PCM = 1001,
        TXE_AUDIO_SRC_USER_AAC = 1002,
    };
}
