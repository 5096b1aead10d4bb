/*
 * Manages one room session. Login goes through the room service and then IM. createRoom chains
 * room creation, joining the IM group, fetching a push URL and starting the push, and leaveRoom
 * and logout undo these steps. Room state (room id, creator, pushers with their play URLs,
 * audience and players) is shared by worker, IM and UI threads and guarded by mLock. Members learn
 * of pushes through JSON group messages built by Msg, and incoming IM messages are filtered by
 * room and turned into ILiveRoomCallback calls through Notify.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LiteAVDemo.Common;
using ManageIM;
using ManageLiteAV;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LiteAVDemo.SDK.LiveRoom
{
    // 直播房间: 房间服务 (LiveHttpRequest), IM 群组和消息 (TIMManager), 推流和播放 (TXLivePusher, TXLivePlayer).
    // 房间的 IM 群组 ID 就是房间 ID. 回调在工作线程或 IM 线程上发生.
    public class LiveRoom : IMRecvMsgCallback, IMGroupChangeCallback, IMSendMsgCallback, IMKickOfflineCallBack, ITXLivePusherListener
    {
        // LiveRoom 的 IM 消息格式 (JSON 对象, "cmd" 区分类型; 发送者是 IM 消息的发送者):
        //   C2C 自定义: {"cmd":"linkmic_request","roomID","userName","userAvatar"}  连麦请求
        //               {"cmd":"linkmic_accept"|"linkmic_reject","roomID","msg"}      主播的应答
        //               {"cmd":"linkmic_kickout","roomID"}                            踢出连麦
        //   群自定义:   {"cmd":"pusher_join","userName","playURL"}, {"cmd":"pusher_quit","userName"}  开始/停止推流
        //               {"cmd":"room_custom","userName","userAvatar","customCmd","msg"}               房间自定义消息
        //   群文本消息头: {"userName","userAvatar"}
        private static class Msg
        {
            public const string Request = "linkmic_request", Accept = "linkmic_accept", Reject = "linkmic_reject",
                Kickout = "linkmic_kickout", PusherJoin = "pusher_join", PusherQuit = "pusher_quit", RoomCustom = "room_custom";

            // fields: 名字, 值, 名字, 值 ...
            public static string Make(string cmd, params string[] fields)
            {
                JObject j = new JObject();
                // A null cmd produces a plain object; this form is used for the group text header.
                if (cmd != null)
                    j["cmd"] = cmd;
                // Pairs are read only while a value remains, so a trailing name without a value is
                // dropped: ("a","1","b") sets only a.
                for (int i = 0; i + 1 < fields.Length; i += 2)
                    j[fields[i]] = fields[i + 1];
                return j.ToString(Formatting.None);
            }

            public static JObject Parse(string s)
            {
                // Malformed or non-object input gives an empty object, so later lookups return
                // null and the cmd switches match no case.
                try { return JObject.Parse(s); }
                catch (Exception) { return new JObject(); }
            }
        }

        private class Pusher
        {
            /// <summary>
            /// There is one entry per pushing user; addRemoteView plays its playURL.
            /// </summary>
            public string userID, userName, playURL;
        }

        // 播放出错时以推流者的 userID 报告 onError
        private class PlayerListener : ITXLivePlayerListener
        {
            public string userID;
            public void onEventCallback(int eventId, Dictionary<string, string> paramsDic, IntPtr pUserData)
            {
                // Reports through the singleton, because the listener holds only the pusher's user
                // id.
                sInstance.reportError(eventId, paramsDic, LiveErrorCode.LIVEROOM_ERR_PLAY_FAILED, userID);
            }
        }

        // IM 登录和群组操作的结果: code 0 为成功
        private class ImSink : IMLoginCallback, IMGroupOptCallBack
        {
            /// <summary>
            /// Each sink carries one completion. IM login and group operations both report through
            /// it, as 0 with an empty description or as the IM error code and text.
            /// </summary>
            private Action<int, string> mDone;
            public ImSink(Action<int, string> done) { mDone = done; }
            public void onLoginSuccess() { mDone(0, ""); }
            public void onLoginError(int code, string desc) { mDone(code, desc); }
            public void onGroupOptSuccess(IMGroupOptType opType, string groupID) { mDone(0, ""); }
            public void onGroupOptError(IMGroupOptType opType, string groupID, int code, string desc) { mDone(code, desc); }
        }

        /// <summary>
        /// The instance is created eagerly, so instance() always returns this same object.
        /// </summary>
        private static LiveRoom sInstance = new LiveRoom();
        private readonly object mLock = new object();
        private ILiveRoomCallback mCallback;
        private LiveHttpRequest mHttpRequest;
        private TIMManager mIM;
        private LiveAuthData mAuthData = new LiveAuthData();
        private string mRoomID;
        private string mRoomCreator;
        private TXLivePusher mPusher;
        /// <summary>
        /// Only startPush sets this flag and stopPush clears it, so stopPush does nothing when no
        /// push is running.
        /// </summary>
        private bool mPushing;
        private List<Pusher> mPushers = new List<Pusher>();
        /// <summary>
        /// Holds the user ids seen joining the room group through group-change events, pushers
        /// included; getAudienceList filters the pushers out.
        /// </summary>
        private List<string> mAudience = new List<string>();
        /// <summary>
        /// Maps a pusher's userID to the one player that shows their stream.
        /// </summary>
        private Dictionary<string, TXLivePlayer> mPlayers = new Dictionary<string, TXLivePlayer>();

        public static LiveRoom instance()
        {
            return sInstance;
        }

        public void setCallback(ILiveRoomCallback callback)
        {
            // Notify reads this field on each event, so setting it to null drops all events.
            mCallback = callback;
        }

        // 房间服务登录, 然后 IM 登录; done 只调用一次
        public void login(string domain, LiveAuthData authData, Action<LiveResult> done)
        {
            // The token is later written to this same object, and its userID and userName then act
            // as the local identity in messages and pushes.
            mAuthData = authData;
            mHttpRequest = new LiveHttpRequest();
            mHttpRequest.Login(domain, authData, (res, userID, token) =>
            {
                if (LiveResult.ERR_SUCC != res.ec)
                {
                    done(res);
                    return;
                }
                try
                {
                    // Stores the token from the service login on the caller's auth data before IM
                    // starts.
                    authData.token = token;
                    mIM = new TIMManager();
                    mIM.setRecvMsgCallBack(this);
                    mIM.setGroupChangeCallBack(this);
                    mIM.setSendMsgCallBack(this);
                    mIM.setKickOfflineCallBack(this);
                    // On success done receives the room-service result res, so its message is
                    // kept; an IM error becomes LIVEROOM_ERR_IM_FAILED with the IM description.
                    mIM.login(authData.sdkAppID, authData.accountType, authData.userID, authData.userSig, new ImSink((code, desc) =>
                        done(code == 0 ? res : new LiveResult(LiveErrorCode.LIVEROOM_ERR_IM_FAILED, desc))));
                }
                catch (Exception e)
                {
                    Log.E(e.ToString());
                    // If creating or configuring the IM manager throws, the failure reaches done
                    // as an IM error.
                    done(new LiveResult(LiveErrorCode.LIVEROOM_ERR_IM_FAILED, e.Message));
                }
            });
        }

        // 离开房间, IM 登出, 房间服务登出 (等待完成), 然后关闭
        public void logout()
        {
            // leaveRoom runs first, while the pusher, IM and HTTP helper still exist, because it
            // uses all three.
            leaveRoom();
            if (mPusher != null)
            {
                mPusher.Dispose();
                mPusher = null;
            }
            if (mIM != null)
            {
                mIM.logout();
                mIM.Dispose();
                mIM = null;
            }
            if (mHttpRequest != null)
            {
                // Logout posts with wait, so it returns only after the reply is logged, and the
                // queue is still running when Close quits it.
                mHttpRequest.Logout(res => Log.I(string.Format("logout: {0} {1}", res.ec, res.msg)));
                mHttpRequest.Close();
                mHttpRequest = null;
            }
        }

        // 房间服务建房, 加入 (创建) 房间的 IM 群组, 然后主播推流
        public void createRoom(string roomID, string roomInfo)
        {
            // Each step runs in the previous step's callback: the service reply on the queue
            // thread, then the IM group join, then the push URL on the queue again. Every failure
            // ends in a single onCreateRoom carrying the error.
            mHttpRequest.CreateRoom(roomID, roomInfo, (res, id) =>
            {
                if (LiveResult.ERR_SUCC != res.ec)
                {
                    Notify(cb => cb.onCreateRoom(res, id));
                    return;
                }
                lock (mLock)
                {
                    // The recorded id is the service's, and the local user becomes the creator;
                    // leaveRoom uses this to choose between destroying the room and quitting it.
                    mRoomID = id;
                    mRoomCreator = mAuthData.userID;
                    mPushers.Clear();
                    mAudience.Clear();
                }
                mIM.opGroup(IMGroupOptType.IMGroupJoin, id, new ImSink((code, desc) =>
                {
                    if (code != 0)
                    {
                        Notify(cb => cb.onCreateRoom(new LiveResult(LiveErrorCode.LIVEROOM_ERR_IM_FAILED, desc), id));
                        return;
                    }
                    mHttpRequest.GetPushURL(id, (pushRes, url) =>
                    {
                        // If the URL request succeeds but the push cannot start, the result
                        // becomes LIVEROOM_ERR_PUSH_FAILED; a failed URL request keeps its own
                        // error.
                        if (LiveResult.ERR_SUCC == pushRes.ec && !startPush(url))
                            pushRes = new LiveResult(LiveErrorCode.LIVEROOM_ERR_PUSH_FAILED, "Push failed");
                        Notify(cb => cb.onCreateRoom(pushRes, id));
                        // Room data, which now lists the local pusher, is reported only after a
                        // successful start.
                        if (LiveResult.ERR_SUCC == pushRes.ec)
                            Notify(cb => cb.onUpdateRoomData(pushRes, roomData()));
                    });
                }));
            });
        }

        // 观众: 加入了房间群组且没有退出的用户, 推流者除外
        public void getAudienceList(string roomID)
        {
            List<LiveAudienceData> audiences;
            lock (mLock)
            {
                // For example, audience [a, b, c] with pushers [b] gives a and c, each with an
                // empty userInfo.
                audiences = mAudience.Where(u => !mPushers.Any(p => p.userID == u))
                    .Select(u => new LiveAudienceData { userID = u, userInfo = "" }).ToList();
            }
            Notify(cb => cb.onGetAudienceList(new LiveResult(LiveErrorCode.LIVEROOM_SUCCESS, ""), audiences));
        }

        public void acceptJoinPusher(string userID)
        {
            // Sent as a C2C custom message with the current room id; the receiving LiveRoom turns
            // it into onRecvAcceptJoinPusher.
            mIM.sendC2CCustomMsg(userID, Msg.Make(Msg.Accept, "roomID", mRoomID, "msg", ""));
        }

        public void rejectJoinPusher(string userID, string reason)
        {
            mIM.sendC2CCustomMsg(userID, Msg.Make(Msg.Reject, "roomID", mRoomID, "msg", reason));
        }

        public void sendRoomTextMsg(string msg)
        {
            // The sender's name and avatar travel in the message header, which receivers parse for
            // onRecvRoomTextMsg.
            mIM.sendGroupTextMsg(mRoomID, msg, Msg.Make(null, "userName", mAuthData.userName, "userAvatar", mAuthData.userAvatar));
        }

        // 停止推流, 预览和播放, 退出群组; 房间创建者还要解散房间并删除群组
        public void leaveRoom()
        {
            // Stopping the push while mRoomID is still set lets pusher_quit reach the room's group
            // before the state is cleared and the group is left.
            stopPush();
            stopLocalPreview();
            List<string> playing;
            lock (mLock)
                playing = mPlayers.Keys.ToList();
            foreach (string userID in playing)
                removeRemoteView(userID);

            string roomID, creator;
            lock (mLock)
            {
                roomID = mRoomID;
                creator = mRoomCreator;
                // State is cleared before any IM or service call, so a second call finds no room
                // and returns early.
                mRoomID = mRoomCreator = null;
                mPushers.Clear();
                mAudience.Clear();
            }
            if (string.IsNullOrEmpty(roomID) || mIM == null)
                return;

            ImSink sink = new ImSink((code, desc) => Log.I(string.Format("leave group {0}: {1} {2}", roomID, code, desc)));
            // The creator destroys the room on the service and deletes the group, which reaches
            // members as the system message reported as onRoomClosed; any other user only quits
            // the group.
            if (creator == mAuthData.userID)
            {
                mHttpRequest.DestroyRoom(roomID, mAuthData.userID, res => Log.I(string.Format("destroy room {0}: {1} {2}", roomID, res.ec, res.msg)));
                mIM.opGroup(IMGroupOptType.IMGroupDelete, roomID, sink);
            }
            else
            {
                mIM.opGroup(IMGroupOptType.IMGroupQuit, roomID, sink);
            }
        }

        public void startLocalPreview(IntPtr rendHwnd, Rectangle renderRect)
        {
            pusher().startPreview(rendHwnd, renderRect, 0);
        }

        public void stopLocalPreview()
        {
            if (mPusher != null)
                mPusher.stopPreview();
        }

        // 在窗口中播放该推流者的流
        public void addRemoteView(IntPtr rendHwnd, Rectangle renderRect, string userID)
        {
            string url;
            lock (mLock)
                url = mPushers.Where(p => p.userID == userID).Select(p => p.playURL).FirstOrDefault();
            // A user with no announced pusher_join, or with no play URL in it, cannot be shown, so
            // the call is logged and ignored.
            if (string.IsNullOrEmpty(url))
            {
                Log.E("addRemoteView: no stream of " + userID);
                return;
            }
            // Any existing player for this user is stopped first, so a repeat call replaces the
            // view instead of adding a second player.
            removeRemoteView(userID);
            TXLivePlayer player = new TXLivePlayer();
            // The listener carries the pusher's id, so play errors name that user in onError.
            player.setListener(new PlayerListener { userID = userID }, IntPtr.Zero);
            player.setRenderFrame(rendHwnd, renderRect);
            player.startPlay(url, TXEPlayType.TXE_PLAY_TYPE_LIVE_RTMP);
            lock (mLock)
                mPlayers[userID] = player;
        }

        public void removeRemoteView(string userID)
        {
            TXLivePlayer player;
            lock (mLock)
            {
                // Null, empty and unknown ids are ignored; the entry is removed under the lock,
                // and the player is stopped and disposed outside it.
                if (string.IsNullOrEmpty(userID) || !mPlayers.TryGetValue(userID, out player))
                    return;
                mPlayers.Remove(userID);
            }
            player.stopPlay();
            player.closeRenderFrame();
            player.Dispose();
        }

        // 预览 (界面线程) 和推流 (任务队列线程) 共用一个推流器
        private TXLivePusher pusher()
        {
            lock (mLock)
            {
                if (mPusher == null)
                {
                    mPusher = new TXLivePusher();
                    mPusher.setListener(this, IntPtr.Zero);
                }
                return mPusher;
            }
        }

        // 推流并向群组宣告
        private bool startPush(string url)
        {
            // An empty URL or a refused start returns false without changing state or sending
            // anything.
            if (string.IsNullOrEmpty(url) || !pusher().startPush(url))
                return false;
            lock (mLock)
            {
                mPushing = true;
                // Removing before adding keeps a single entry per user even when the push is
                // restarted.
                mPushers.RemoveAll(p => p.userID == mAuthData.userID);
                mPushers.Add(new Pusher { userID = mAuthData.userID, userName = mAuthData.userName, playURL = url });
            }
            // The announcement carries the play URL that other members need for addRemoteView.
            mIM.sendGroupCustomMsg(mRoomID, Msg.Make(Msg.PusherJoin, "userName", mAuthData.userName, "playURL", url), "");
            return true;
        }

        private void stopPush()
        {
            // The flag stops a second stop, or a stop without a push, from sending pusher_quit
            // again.
            if (!mPushing)
                return;
            mPushing = false;
            mPusher.stopPush();
            lock (mLock)
                mPushers.RemoveAll(p => p.userID == mAuthData.userID);
            mIM.sendGroupCustomMsg(mRoomID, Msg.Make(Msg.PusherQuit, "userName", mAuthData.userName), "");
        }

        private LiveRoomData roomData()
        {
            lock (mLock)
            {
                return new LiveRoomData
                {
                    roomID = mRoomID,
                    roomCreator = mRoomCreator,
                    members = mPushers.Select(p => new LiveMemberData { userID = p.userID, userName = p.userName }).ToList(),
                };
            }
        }

        private void Notify(Action<ILiveRoomCallback> call)
        {
            // The callback is read once, so the null check and the call use the same object;
            // exceptions it throws are logged and do not reach the IM or queue thread.
            ILiveRoomCallback callback = mCallback;
            if (callback == null)
                return;
            try
            {
                call(callback);
            }
            catch (Exception e)
            {
                Log.E(e.ToString());
            }
        }

        void ITXLivePusherListener.onEventCallback(int eventId, Dictionary<string, string> paramsDic, IntPtr pUserData)
        {
            reportError(eventId, paramsDic, LiveErrorCode.LIVEROOM_ERR_PUSH_FAILED, mAuthData.userID);
        }

        // 负的事件码是错误
        private void reportError(int eventId, Dictionary<string, string> paramsDic, LiveErrorCode ec, string userID)
        {
            // Only negative event ids are treated as errors; zero and positive ids are ignored.
            if (eventId >= 0)
                return;
            string msg;
            paramsDic.TryGetValue(ManageLiteAV.Common.EVT_MSG, out msg);
            // The EVT_MSG text is used when present; otherwise event -5, for example, gives "Error
            // -5".
            Notify(cb => cb.onError(new LiveResult(ec, msg ?? ("Error " + eventId)), userID));
        }

        void IMRecvMsgCallback.onRecvC2CTextMsg(string userID, string msg)
        {
        }

        void IMRecvMsgCallback.onRecvC2CCustomMsg(string userID, string msg)
        {
            // Unparsable JSON or an unknown or missing cmd is dropped, and roomID is passed on
            // exactly as received.
            JObject j = Msg.Parse(msg);
            string roomID = (string)j["roomID"];
            switch ((string)j["cmd"])
            {
                case Msg.Request:
                    Notify(cb => cb.onRecvJoinPusherRequest(roomID, userID, (string)j["userName"], (string)j["userAvatar"]));
                    break;
                case Msg.Accept:
                    Notify(cb => cb.onRecvAcceptJoinPusher(roomID, (string)j["msg"]));
                    break;
                case Msg.Reject:
                    Notify(cb => cb.onRecvRejectJoinPusher(roomID, (string)j["msg"]));
                    break;
                case Msg.Kickout:
                    Notify(cb => cb.onRecvKickoutSubPusher(roomID));
                    break;
            }
        }

        void IMRecvMsgCallback.onRecvGroupTextMsg(string groupID, string userID, string msg, string msgHead)
        {
            // Messages from other groups and the local user's own messages are skipped.
            if (groupID != mRoomID || userID == mAuthData.userID)
                return;
            JObject head = Msg.Parse(msgHead);
            Notify(cb => cb.onRecvRoomTextMsg(groupID, userID, (string)head["userName"], (string)head["userAvatar"], msg));
        }

        void IMRecvMsgCallback.onRecvGroupCustomMsg(string groupID, string userID, string msg)
        {
            if (groupID != mRoomID || userID == mAuthData.userID)
                return;
            JObject j = Msg.Parse(msg);
            // The sender id comes from IM, while the name and play URL come from the JSON payload.
            LiveMemberData member = new LiveMemberData { userID = userID, userName = (string)j["userName"] };
            switch ((string)j["cmd"])
            {
                case Msg.PusherJoin:
                    lock (mLock)
                    {
                        // Replacing by user id keeps one entry when the same user announces twice.
                        mPushers.RemoveAll(p => p.userID == userID);
                        mPushers.Add(new Pusher { userID = userID, userName = member.userName, playURL = (string)j["playURL"] });
                    }
                    Notify(cb => cb.onPusherJoin(member));
                    // Only a join refreshes the room data; a quit reports onPusherQuit alone.
                    Notify(cb => cb.onUpdateRoomData(new LiveResult(LiveErrorCode.LIVEROOM_SUCCESS, ""), roomData()));
                    break;
                case Msg.PusherQuit:
                    lock (mLock)
                        mPushers.RemoveAll(p => p.userID == userID);
                    Notify(cb => cb.onPusherQuit(member));
                    break;
                case Msg.RoomCustom:
                    Notify(cb => cb.onRecvRoomCustomMsg(groupID, userID, member.userName, (string)j["userAvatar"], (string)j["customCmd"], (string)j["msg"]));
                    break;
            }
        }

        // 群组被删除时每个成员都收到群系统消息
        void IMRecvMsgCallback.onRecvGroupSystemMsg(string groupID, string msg)
        {
            if (groupID == mRoomID)
                Notify(cb => cb.onRoomClosed(groupID));
        }

        void IMGroupChangeCallback.onGroupChangeMessage(IMGroupOptType opType, string groupID, string userID)
        {
            if (groupID != mRoomID)
                return;
            lock (mLock)
            {
                // Removing before adding keeps one entry per user across repeated joins, and any
                // operation other than a join just removes the user.
                mAudience.Remove(userID);
                if (IMGroupOptType.IMGroupJoin == opType)
                    mAudience.Add(userID);
            }
        }

        void IMSendMsgCallback.onSendMsg(int code, string desc)
        {
            // A failed send of any IM message is reported as an IM error under the local user's
            // id; successful sends are not reported.
            if (code != 0)
                Notify(cb => cb.onError(new LiveResult(LiveErrorCode.LIVEROOM_ERR_IM_FAILED, desc), mAuthData.userID));
        }

        void IMKickOfflineCallBack.onKickOffline()
        {
            Notify(cb => cb.onTIMKickOffline());
        }
    }
}
