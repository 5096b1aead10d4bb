/*
 * Receives player events as an id, string parameters and a user data pointer.
 */
using System;
using System.Collections.Generic;

namespace ManageLiteAV
{
    public interface ITXLivePlayerListener
    {
        void onEventCallback(int eventId, Dictionary<string, string> paramsDic, IntPtr pUserData);
    };
}
