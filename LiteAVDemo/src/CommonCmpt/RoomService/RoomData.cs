/*
 * Plain data holders shared by the login flow and the room pages: how a room is entered, what the
 * login result carries to open it, and a member's identity.
 */
using System;

namespace LiteAVDemo.CommonCmpt.RoomService
{
    public enum RoomEntryMode
    {
        CreateRoomMode,
        JoinRoomMode,
    }

    // 登录完成后打开房间所需的信息
    public class AuthEventArgs : EventArgs
    {
        public RoomEntryMode roomEntryMode;
        public string roomName;
        public string userID;
        public string userName;
    }

    public class RoomMemberData
    {
        public string userID;
        public string userName;
        public string userInfo;
    }
}
