/*
 * Receives pusher events built by TXLivePusher.onEventCallback, with the pointer given to
 * setListener.
 */
using System;
using System.Collections.Generic;

namespace ManageLiteAV
{
    public interface ITXLivePusherListener
    {
        void onEventCallback(int eventId, Dictionary<string, string> paramsDic, IntPtr pUserData);
    };
}
