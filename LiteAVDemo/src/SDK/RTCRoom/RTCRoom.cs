/*
 * A two-person video room that keeps no state of its own. Each preview and remote-view call is
 * passed straight to the LiveRoom singleton, so both room types draw through the same rendering
 * code.
 */
using System;
using System.Drawing;

namespace LiteAVDemo.SDK.RTCRoom
{
    // 双人视频房间: 视图调用交给 LiveRoom 的同一个实现
    public class RTCRoom
    {
        /// <summary>
        /// Created eagerly when the class is first used, so instance() returns the same object
        /// every time.
        /// </summary>
        private static RTCRoom sInstance = new RTCRoom();

        public static RTCRoom instance()
        {
            return sInstance;
        }

        public void startLocalPreview(IntPtr rendHwnd, Rectangle renderRect)
        {
            LiveRoom.LiveRoom.instance().startLocalPreview(rendHwnd, renderRect);
        }

        public void stopLocalPreview()
        {
            LiveRoom.LiveRoom.instance().stopLocalPreview();
        }

        public void addRemoteView(IntPtr rendHwnd, Rectangle renderRect, string userID)
        {
            LiveRoom.LiveRoom.instance().addRemoteView(rendHwnd, renderRect, userID);
        }

        public void removeRemoteView(string userID)
        {
            LiveRoom.LiveRoom.instance().removeRemoteView(userID);
        }
    }
}
