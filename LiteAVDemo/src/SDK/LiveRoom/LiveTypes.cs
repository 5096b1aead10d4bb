/*
 * Shared types for the live-room layer: error codes, a result that pairs a code with a message,
 * records for login, audience, member and room data, delegates for one-shot asynchronous results,
 * and the callback interface for room events. Each delegate and most callback methods take a
 * LiveResult first, so a caller checks its ec before using the other arguments.
 */
using System.Collections.Generic;

namespace LiteAVDemo.SDK.LiveRoom
{
    public enum LiveErrorCode
    {
        /// <summary>
        /// Zero is the only success value and every failure code is negative. The values from -1 to
        /// -6 are failures on this side, and the values from -101 to -105 mirror room-service
        /// errors.
        /// </summary>
        LIVEROOM_SUCCESS = 0,
        LIVEROOM_ERR_SYSTEM_ERROR = -1,     // HTTP 请求失败
        LIVEROOM_ERR_WRONG_JSON = -2,
        LIVEROOM_ERR_EXCEPTION_CATCH = -3,
        LIVEROOM_ERR_IM_FAILED = -4,        // IM 登录、群组或发送失败
        LIVEROOM_ERR_PUSH_FAILED = -5,
        LIVEROOM_ERR_PLAY_FAILED = -6,
        // 房间服务返回的错误码 (Helper.adaptLiveErrorCode)
        LIVEROOM_ERR_INVALID_PARAM = -101,
        LIVEROOM_ERR_AUTH_FAILED = -102,
        LIVEROOM_ERR_ROOM_NOT_EXIST = -103,
        LIVEROOM_ERR_NO_PERMISSION = -104,
        LIVEROOM_ERR_SERVER_ERROR = -105,
    }

    /// <summary>
    /// Carries the outcome of one operation: an error code plus a message for display or logging.
    /// </summary>
    public class LiveResult
    {
        /// <summary>
        /// An alias for the success code, so callers can write res.ec == LiveResult.ERR_SUCC.
        /// </summary>
        public const LiveErrorCode ERR_SUCC = LiveErrorCode.LIVEROOM_SUCCESS;

        public LiveErrorCode ec;
        public string msg;

        public LiveResult(LiveErrorCode ec, string msg)
        {
            this.ec = ec;
            this.msg = msg;
        }
    }

    /// <summary>
    /// Login credentials and profile data returned through GetLoginInfoFuncDelegate.
    /// </summary>
    public class LiveAuthData
    {
        public int sdkAppID;
        public string accountType;
        public string userID;
        public string userSig;
        public string userName;
        public string userAvatar;
        public string token;
    }

    public class LiveAudienceData
    {
        public string userID;
        public string userInfo;
    }

    public class LiveMemberData
    {
        public string userID;
        public string userName;
    }

    /// <summary>
    /// A room, its creator's ID and its member list.
    /// </summary>
    public class LiveRoomData
    {
        public string roomID;
        public string roomCreator;
        /// <summary>
        /// Starts as an empty list, so a new LiveRoomData can be iterated without a null check.
        /// </summary>
        public List<LiveMemberData> members = new List<LiveMemberData>();
    }

    public delegate void GetLoginInfoFuncDelegate(LiveResult res, LiveAuthData authData);
    public delegate void LoginDelegate(LiveResult res, string userID, string token);
    public delegate void LogoutDelegate(LiveResult res);
    public delegate void CreateRoomDelegate(LiveResult res, string roomID);
    public delegate void DestroyRoomDelegate(LiveResult res);
    public delegate void GetPushURLDelegate(LiveResult res, string pushURL);

    // 回调都在工作线程或 IM 线程上发生
    public interface ILiveRoomCallback
    {
        void onCreateRoom(LiveResult res, string roomID);
        void onEnterRoom(LiveResult res);
        void onUpdateRoomData(LiveResult res, LiveRoomData roomData);
        void onGetAudienceList(LiveResult res, List<LiveAudienceData> audiences);
        void onPusherJoin(LiveMemberData member);
        void onPusherQuit(LiveMemberData member);
        void onRecvJoinPusherRequest(string roomID, string userID, string userName, string userAvatar);
        void onRecvAcceptJoinPusher(string roomID, string msg);
        void onRecvRejectJoinPusher(string roomID, string msg);
        void onRecvKickoutSubPusher(string roomID);
        void onRecvRoomTextMsg(string roomID, string userID, string userName, string userAvatar, string msg);
        void onRecvRoomCustomMsg(string roomID, string userID, string userName, string userAvatar, string cmd, string message);
        void onRoomClosed(string roomID);
        void onTIMKickOffline();
        /// <summary>
        /// Reports an error that is not tied to one request, together with the user ID it concerns.
        /// </summary>
        void onError(LiveResult res, string userID);
    }
}
