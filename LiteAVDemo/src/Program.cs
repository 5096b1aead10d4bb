/*
 * Parses the command line, logs in to the room service and IM, runs the chosen room page until its
 * window closes, and then logs out whether or not login succeeded. Login blocks: the login info is
 * fetched synchronously, then an event waits for LiveRoom's asynchronous login to finish.
 * CourtDemo registers itself as the LiveRoom callback and marshals every event to the UI thread
 * with BeginInvoke, so a window handle must exist before any room call.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using LiteAVDemo.CommonCmpt.RoomService;
using LiteAVDemo.CourtCS;
using LiteAVDemo.Education;
using LiteAVDemo.SDK.LiveRoom;
using LiteAVDemo.UICmpt;

namespace LiteAVDemo
{
    static class Program
    {
        // 用法: LiteAVDemo.exe edu-create|edu-join|court <房间名> <用户名>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 3 || Array.IndexOf(new[] { "edu-create", "edu-join", "court" }, args[0]) < 0)
            {
                Console.Error.WriteLine("usage: LiteAVDemo.exe edu-create|edu-join|court <roomName> <userName>");
                // Exit codes are 2 for bad arguments, 1 for a failed login and 0 for success.
                return 2;
            }

            Application.EnableVisualStyles();
            LiveAuthData auth;
            // args[2], the user name, is sent as the userID query value, and the userID the
            // service assigns comes back in auth.
            LiveResult res = Login(ConfigurationManager.AppSettings["RoomServiceURL"], args[2], out auth);
            if (LiveResult.ERR_SUCC == res.ec)
                Application.Run(OpenDemo(args[0], args[1], auth.userID, args[2]));
            else
                Console.Error.WriteLine("login failed: " + res.msg);

            // 离开房间（创建者同时销毁房间）并登出
            LiveRoom.instance().logout();
            return LiveResult.ERR_SUCC == res.ec ? 0 : 1;
        }

        // 向房间服务取登录信息，再登录房间服务和 IM
        internal static LiveResult Login(string domain, string userName, out LiveAuthData auth)
        {
            LiveHttpRequest req = new LiveHttpRequest();
            LiveAuthData info = null;
            LiveResult res = null;
            // GetLoginInfo runs on this thread and calls the lambda before it returns, so res and
            // info are already set on the next line.
            req.GetLoginInfo(domain, userName, (r, a) => { res = r; info = a; });
            // This temporary helper only fetched credentials, so Close stops its queue thread;
            // LiveRoom.login creates its own helper.
            req.Close();
            auth = info;
            if (LiveResult.ERR_SUCC != res.ec)
                return res;

            auth.userName = userName;
            auth.userAvatar = "";
            ManualResetEvent done = new ManualResetEvent(false);
            LiveRoom.instance().login(domain, auth, r => { res = r; done.Set(); });
            // Blocks the main thread until LiveRoom reports the combined room-service and IM
            // result from one of its worker threads.
            done.WaitOne();
            return res;
        }

        internal static Form OpenDemo(string demo, string roomName, string userID, string userName)
        {
            if (demo == "court")
                return new CourtDemo(roomName, userName);

            // Both edu modes open LiveDemo; edu-create selects create mode and edu-join selects
            // join mode.
            LiveDemo live = new LiveDemo();
            // 回调经 BeginInvoke 回到界面线程，须先有窗口句柄
            IntPtr handle = live.Handle;
            // OnAuthReady is called directly, with the form itself as sender, before
            // Application.Run shows the form.
            live.OnAuthReady(live, new AuthEventArgs
            {
                roomEntryMode = demo == "edu-create" ? RoomEntryMode.CreateRoomMode : RoomEntryMode.JoinRoomMode,
                roomName = roomName,
                userID = userID,
                userName = userName,
            });
            return live;
        }
    }

    // 庭审页面：创建房间，DoubleVideoPanel 显示本地预览和第一个加入的客户
    internal class CourtDemo : RoomDemo, ILiveRoomCallback
    {
        /// <summary>
        /// The constructor places this panel inside the main video area.
        /// </summary>
        private DoubleVideoPanel mVideoPanel = new DoubleVideoPanel();

        public CourtDemo(string roomName, string userName)
        {
            label_text.Text = "庭审";
            label_room.Text = roomName;
            label_user_name.Text = userName;
            // Because the member and message panels are hidden, the user label moves left and the
            // window shrinks to the 820-pixel video column.
            label_user_name.Location = new Point(420, 20);
            logoPictureBox.Image = Properties.Resources.logo_edu_demo;
            panel_member.Visible = false;
            panel_message.Visible = false;
            ClientSize = new Size(820, 740);
            panel_main_share.Controls.Add(mVideoPanel);

            // Reading Handle creates the window handle, so callbacks that arrive before the form
            // is shown can still use BeginInvoke.
            IntPtr handle = Handle;
            LiveRoom.instance().setCallback(this);
            // An empty room id is sent; onCreateRoom later receives the id the service actually
            // assigns.
            LiveRoom.instance().createRoom("", roomName);
        }

        /// <summary>
        /// Copies only the id and name, so userInfo stays null.
        /// </summary>
        private RoomMemberData Member(LiveMemberData member)
        {
            return new RoomMemberData { userID = member.userID, userName = member.userName };
        }

        /// <summary>
        /// Runs on a LiveRoom worker thread, so the work is posted to the UI thread. Success starts
        /// the video panel; failure shows the service message in a dialog that has no cancel
        /// button.
        /// </summary>
        public void onCreateRoom(LiveResult res, string roomID)
        {
            BeginInvoke(new Action(() =>
            {
                if (LiveResult.ERR_SUCC == res.ec)
                {
                    mVideoPanel.initShowVideo();
                    return;
                }
                MessageForm msgBox = new MessageForm();
                msgBox.setCancelBtn(false);
                msgBox.setText(res.msg);
                msgBox.ShowDialog();
            }));
        }

        public void onPusherJoin(LiveMemberData member)
        {
            BeginInvoke(new Action(() => mVideoPanel.onPusherJoin(Member(member))));
        }

        public void onPusherQuit(LiveMemberData member)
        {
            BeginInvoke(new Action(() => mVideoPanel.onPusherQuit(Member(member))));
        }

        public void onRoomClosed(string roomID)
        {
            BeginInvoke(new Action(mVideoPanel.onRoomClosed));
        }

        /// <summary>
        /// This page ignores the remaining callbacks.
        /// </summary>
        public void onEnterRoom(LiveResult res) { }
        public void onTIMKickOffline() { }
        public void onError(LiveResult res, string userID) { }
        public void onGetAudienceList(LiveResult res, System.Collections.Generic.List<LiveAudienceData> audiences) { }
        public void onRecvAcceptJoinPusher(string roomID, string msg) { }
        public void onRecvJoinPusherRequest(string roomID, string userID, string userName, string userAvatar) { }
        public void onRecvKickoutSubPusher(string roomID) { }
        public void onRecvRejectJoinPusher(string roomID, string msg) { }
        public void onRecvRoomCustomMsg(string roomID, string userID, string userName, string userAvatar, string cmd, string message) { }
        public void onRecvRoomTextMsg(string roomID, string userID, string userName, string userAvatar, string msg) { }
        public void onUpdateRoomData(LiveResult res, LiveRoomData roomData) { }
    }
}
