/*
 * Wraps a native live player. The constructor stores three delegates in fields and copies their
 * function pointers into an unmanaged callback table. It then creates the native player and
 * registers that table with it. Each public method forwards to a translate function only while the
 * native handle is non-null, otherwise doing nothing or returning 0 or false. Native events are
 * copied into a managed string dictionary and handed to the listener. After Dispose, every call
 * becomes a no-op.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ManageLiteAV
{
    public unsafe partial class TXLivePlayer:IDisposable
    {

	/// <summary>
	/// The key and value arguments are parallel arrays of paramCount null-terminated C strings.
	/// </summary>
	private delegate void EventCallbackDelegate(int eventId, int paramCount, sbyte** paramKeys, sbyte** paramValues, void* pUserData);
	/// <summary>
	/// The boolean result is marshalled as a single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	private
	delegate bool VideoDecodeCallbackDelegate(sbyte* data, uint length, int width, int height, TXEOutputVideoFormat format, void* pUserData);
	[return: MarshalAs(UnmanagedType.U1)]
	private
	delegate bool AudioDecodeCallbackDelegate(byte* pcm, uint length, uint sampleRate, uint channel, ulong timestamp, void* pUserData);

	global::TXLivePlayer*         m_impl;
	TXLivePlayerCallbackImpl* m_callbackImpl;
	/// <summary>
	/// These delegates stay referenced in fields so the garbage collector cannot reclaim them while
	/// native code still holds their function pointers.
	/// </summary>
	EventCallbackDelegate m_eventDelegate;
	VideoDecodeCallbackDelegate m_videoDelegate;
	AudioDecodeCallbackDelegate m_audioDelegate;
	ITXLivePlayerListener      m_listener;

	/// <summary>
	/// Creates the native player and registers the event, video and audio callbacks with it.
	/// </summary>
	public TXLivePlayer()
	{
		m_eventDelegate = new EventCallbackDelegate(onEventCallback);
		m_videoDelegate = new VideoDecodeCallbackDelegate(onVideoDecodeCallback);
		m_audioDelegate = new AudioDecodeCallbackDelegate(onAudioDecodeCallback);
		// Memory from AllocHGlobal is not zeroed, so all four table fields are assigned below
		// before the table is registered.
		m_callbackImpl = (TXLivePlayerCallbackImpl*)Marshal.AllocHGlobal(sizeof(TXLivePlayerCallbackImpl));
		m_callbackImpl->onEvent = Marshal.GetFunctionPointerForDelegate(m_eventDelegate);
		m_callbackImpl->onVideoDecode = Marshal.GetFunctionPointerForDelegate(m_videoDelegate);
		m_callbackImpl->onAudioDecode = Marshal.GetFunctionPointerForDelegate(m_audioDelegate);
		m_callbackImpl->pUserData = null;
		m_impl = translateCreateTXLivePlayer();
		translateSetCallback(m_impl, m_callbackImpl);
	}

	/// <summary>
	/// Events go to listener, each with pUserData handed back.
	/// </summary>
	public void setListener(ITXLivePlayerListener listener, IntPtr pUserData)
	{
		m_listener = listener;
		// After Dispose the table is gone, so the listener is still stored but the user data is
		// dropped.
		if(m_callbackImpl != null)
			m_callbackImpl->pUserData = pUserData.ToPointer();
	}

	public void setRenderFrame(IntPtr hwnd, System.Drawing.Rectangle rect)
	{
		if(m_impl != null)
			translateSetRenderFrame(m_impl, hwnd, rect.Left, rect.Top, rect.Right, rect.Bottom);
	}

	private void FreeManaged()
	{
		if(m_impl != null)
		{
			// The native player is destroyed before the callback table it was given is freed.
			translateDestroyTXLivePlayer(m_impl);
			m_impl = null;
		}
		if(m_callbackImpl != null)
		{
			Marshal.FreeHGlobal((IntPtr)m_callbackImpl);
			m_callbackImpl = null;
		}
		m_listener = null;
	}

	public void selectSpeakerDevice(uint index)
	{
		if(m_impl != null)
			translateTXLivePlayerSelectSpeakerDevice(m_impl, index);
	}

	public uint speakerVolume()
	{
		if(m_impl != null)
			return translateTXLivePlayerSpeakerVolume(m_impl);
		// A disposed player reports 0, which cannot be told apart from a real volume of 0.
		return 0;
	}

	public void setSpeakerVolume(uint volume)
	{
		if(m_impl != null)
			translateTXLivePlayerSetSpeakerVolume(m_impl, volume);
	}

	public void closeRenderFrame()
	{
		if(m_impl != null)
			translateCloseRenderFrame(m_impl);
	}

	public void startPlay(String url, TXEPlayType type)
	{
		// Any playback already running is stopped before a new URL starts.
		if(m_impl != null)
			stopPlay();

		if(m_impl != null)
		{
			// The URL is copied into unmanaged ANSI memory that is freed as soon as the native
			// call returns.
			IntPtr ptr = Marshal.StringToHGlobalAnsi(url);
			// The enum cast relies on the managed and native enums sharing numeric values.
			translateTXLivePlayerStartPlay(m_impl, (sbyte*)ptr.ToPointer(), (global::TXEPlayType)type);
			Marshal.FreeHGlobal(ptr);
		}
	}

	public void stopPlay()
	{
		if(m_impl != null)
			translateTXLivePlayerStopPlay(m_impl);
	}

	public void pause()
	{
		if(m_impl != null)
			translateTXLivePlayerPause(m_impl);
	}

	public void resume()
	{
		if(m_impl != null)
			translateTXLivePlayerResume(m_impl);
	}

	public bool isPlaying()
	{
		if(m_impl != null)
			return translateTXLivePlayerIsPlaying(m_impl);

		return false;
	}

	public void setMute(bool mute)
	{
		if(m_impl != null)
			translateTXLivePlayerSetMute(m_impl, mute);
	}

	public void setRenderMode(TXERenderMode mode)
	{
		if(m_impl != null)
			translateSetRenderMode(m_impl, (global::TXERenderMode)mode);
	}

	public void setRotation(TXEVideoRotation rotation)
	{
		if(m_impl != null)
			translateSetRotation(m_impl, (global::TXEVideoRotation)rotation);
	}

	public void setRenderYMirror(bool mirror)
	{
		if(m_impl != null)
			translateSetRenderYMirror(m_impl, mirror);
	}

	public void setOutputVideoFormat(TXEOutputVideoFormat format)
	{
		if(m_impl != null)
			translateSetOutputVideoFormat(m_impl, (global::TXEOutputVideoFormat)format);
	}

	private void onEventCallback(int eventId, int paramCount, sbyte** paramKeys, sbyte** paramValues, void* pUserData)
	{
		if(m_listener != null)
		{
			// With zero parameters the listener still receives an empty dictionary.
			Dictionary<string, string> param = new Dictionary<string, string>(paramCount);
			if(0 < paramCount)
				for(sbyte** pKey = paramKeys, pValue = paramValues; pKey < paramKeys + paramCount; pKey++, pValue++)
				param.Add(new string(*pKey), new string(*pValue));
			// The pointer passed back here is the one stored by setListener, or null if it was
			// never set.
			m_listener.onEventCallback(eventId, param, new IntPtr(pUserData));
		}
	}

	private bool onVideoDecodeCallback(sbyte* data, uint length, int width, int height, TXEOutputVideoFormat format, void* pUserData)
	{
		// No frame data reaches managed code; the callback always returns false.
		return false;
	}

	private bool onAudioDecodeCallback(byte* pcm, uint length, uint sampleRate, uint channel, ulong timestamp, void* pUserData)
	{
		// Audio samples are likewise ignored, and false is always returned.
		return false;
	}

	protected virtual void Dispose(bool disposing)
	{
		// Native resources are released only on an explicit Dispose, not during finalization.
		if (disposing)
			FreeManaged();
	}
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	
    }
}
