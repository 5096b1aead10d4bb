/*
 * Runs a live-room window that drives the LiveRoom singleton and shows its events in three child
 * panels: members, IM chat and video. OnAuthReady builds those panels, fills the user and room
 * labels, may ask LiveRoom to create a room, and then shows the form. Most callbacks hand their
 * work to the UI thread with BeginInvoke before touching the panels. The panel fields are null
 * until OnAuthReady runs, so those callbacks rely on it having run first. A 10-second timer polls
 * the audience list while a room ID is known, and that ID is set only in onUpdateRoomData.
 */
using LiteAVDemo.CommonCmpt.RoomService;
using LiteAVDemo.SDK.LiveRoom;
using LiteAVDemo.UICmpt;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Timer = System.Timers.Timer;

namespace LiteAVDemo.Education
{
    // 直播间页面
    internal class LiveDemo : RoomDemo, ILiveRoomCallback, IIMPanelCallback
    {
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, so OnTimerEvent only reads
        /// mRoomID and calls LiveRoom, without touching any control.
        /// </summary>
        private Timer mTimer;
        private MemberPanel mMemberPanel;
        private IMPanel mIMPanel;
        private LiveVideoPanel mLiveVideoPanel;
        /// <summary>
        /// Upper limit on video count, checked both before and after the host answers a join
        /// request.
        /// </summary>
        private int mMaxPlayer = 3;
        /// <summary>
        /// Empty means no room data has arrived yet; it gates the audience poll and is cleared on
        /// dispose.
        /// </summary>
        private string mRoomID = "";
        /// <summary>
        /// One shared dialog reused by several callbacks; Room_Load turns its cancel button off.
        /// </summary>
        private MessageForm mMsgBox = new MessageForm();
        private ToastForm mToast = new ToastForm();

        public LiveDemo()
        {
            InitializeComponent();
            // Registers this form so that LiveRoom events reach the handlers below.
            LiveRoom.instance().setCallback(this);
            // 10 * 1000 ms gives a 10-second interval, and Elapsed repeats because AutoReset
            // defaults to true.
            mTimer = new Timer(10 * 1000);
            mTimer.Elapsed += OnTimerEvent;
            this.Disposed += OnDisposed;
            mTimer.Start();
        }

        private void SetLogo(Bitmap logo)
        {
            logoPictureBox.Image = logo;
        }

        /// <summary>
        /// The result does not come back here; it arrives later through onGetAudienceList.
        /// </summary>
        public void OnTimerEvent(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (!string.IsNullOrEmpty(mRoomID))
            {
                LiveRoom.instance().getAudienceList(mRoomID);
            }
        }

        /// <summary>
        /// Blocks on the modal message first, then resets the video panel as if the room had
        /// closed.
        /// </summary>
        private void HandleFail(string msg)
        {
            mMsgBox.setText(msg);
            mMsgBox.ShowDialog();

            mLiveVideoPanel.onRoomClosed();
        }

        /// <summary>
        /// On success, starts the local video display; on failure, shows the error and resets the
        /// video panel.
        /// </summary>
        public void onCreateRoom(LiveResult res, string roomID)
        {
            this.BeginInvoke(new Action(() =>
            {
                if (LiveResult.ERR_SUCC != res.ec)
                {
                    HandleFail(res.msg);
                    return;
                }

                mLiveVideoPanel.initShowVideo();
            }));
        }

        public void onEnterRoom(LiveResult res)
        {
            this.BeginInvoke(new Action(() =>
            {
                if (LiveResult.ERR_SUCC != res.ec)
                {
                    HandleFail(res.msg);
                    return;
                }

                mLiveVideoPanel.initShowVideo();
            }));
        }

        void ILiveRoomCallback.onTIMKickOffline()
        {
            this.BeginInvoke(new Action(() =>
            {
                mMsgBox.setText("IM强制下线");
                mMsgBox.ShowDialog();
            }));
        }

        public void onError(LiveResult res, string userID)
        {
            this.BeginInvoke(new Action(() =>
            {
                mMsgBox.setText(res.msg);
                mMsgBox.ShowDialog();
            }));
        }

        /// <summary>
        /// Copies userID and userInfo of each audience entry into RoomMemberData; on an error code
        /// the member panel keeps its previous list.
        /// </summary>
        public void onGetAudienceList(LiveResult res, List<LiveAudienceData> audiences)
        {
            this.BeginInvoke(new Action(() =>
            {
                if (LiveResult.ERR_SUCC == res.ec)
                {
                    List<RoomMemberData> members = new List<RoomMemberData>();
                    for (int i = 0; i < audiences.Count(); i++)
                    {
                        RoomMemberData member = new RoomMemberData
                        {
                            userID = audiences[i].userID,
                            userInfo = audiences[i].userInfo,
                        };

                        members.Add(member);
                    }
                    mMemberPanel.setAudience(members);
                }
            }));
        }

        public void onPusherJoin(LiveMemberData member)
        {
            this.BeginInvoke(new Action(() =>
            {
                RoomMemberData rm = new RoomMemberData()
                {
                    userID = member.userID,
                    userName = member.userName
                };

                mLiveVideoPanel.onPusherJoin(rm);
            }));
        }

        /// <summary>
        /// Prepares a 3-second toast (3 * 1000 ms), then removes the pusher by userID from both the
        /// video panel and the member panel.
        /// </summary>
        public void onPusherQuit(LiveMemberData member)
        {
            this.BeginInvoke(new Action(() =>
            {
                string text = $"{member.userName}退出连麦";
                mToast.setDuration(3 * 1000);
                mToast.setText(text);

                RoomMemberData rm = new RoomMemberData()
                {
                    userID = member.userID,
                    userName = member.userName
                };

                mLiveVideoPanel.onPusherQuit(rm);
                mMemberPanel.onPusherQuit(rm.userID);
            }));

        }

        public void onRecvAcceptJoinPusher(string roomID, string msg)
        {
        }

        /// <summary>
        /// The first limit check runs on the calling thread, before any dialog; for example, with 3
        /// videos and mMaxPlayer at 3, the request is rejected at once.
        /// </summary>
        public void onRecvJoinPusherRequest(string roomID, string userID, string userName, string userAvatar)
        {
            if (mLiveVideoPanel.getVideoCount() >= mMaxPlayer)
            {
                LiveRoom.instance().rejectJoinPusher(userID, "主播端连麦人数超过最大限制");
                return;
            }

            this.BeginInvoke(new Action(() =>
            {
                string text = $"{userName}正在请求连麦，是否同意？";
                MessageForm msgBox = new MessageForm();
                msgBox.setCancelBtn(true);
                msgBox.setText(text, 10000);
                DialogResult ret = msgBox.ShowDialog();

                if (DialogResult.OK == ret)
                {
                    // Checked again because other pushers may have joined while the dialog was
                    // open.
                    if (mLiveVideoPanel.getVideoCount() >= mMaxPlayer)
                    {
                        LiveRoom.instance().rejectJoinPusher(userID, "主播端连麦人数超过最大限制");
                        return;
                    }

                    LiveRoom.instance().acceptJoinPusher(userID);
                }
                else if (DialogResult.Abort != ret) // 没有超时
                {
                    // Any result other than OK or Abort, such as Cancel, sends an explicit
                    // refusal, while Abort sends no reply at all.
                    LiveRoom.instance().rejectJoinPusher(userID, "主播拒绝了您的连麦请求");
                }
            }));
        }

        public void onRecvKickoutSubPusher(string roomID)
        {
        }

        public void onRecvRejectJoinPusher(string roomID, string msg)
        {
        }

        public void onRecvRoomCustomMsg(string roomID, string userID, string userName, string userAvatar, string cmd, string message)
        {
            this.BeginInvoke(new Action(() =>
            {
                // Custom消息当做聊天类消息显示
                mIMPanel.OnRecvRoomTextMsg(userID, userName, userAvatar, message);
            }));
        }

        public void onRecvRoomTextMsg(string roomID, string userID, string userName, string userAvatar, string msg)
        {
            this.BeginInvoke(new Action(() =>
            {
                mIMPanel.OnRecvRoomTextMsg(userID, userName, userAvatar, msg);
            }));
        }

        /// <summary>
        /// After the user acknowledges, clears all three panels and stops polling; mRoomID keeps
        /// its value.
        /// </summary>
        public void onRoomClosed(string roomID)
        {
            this.BeginInvoke(new Action(() =>
            {
                mMsgBox.setText("房间已解散!");
                mMsgBox.ShowDialog();

                mMemberPanel.onRoomClosed();
                mIMPanel.onRoomClosed();
                mLiveVideoPanel.onRoomClosed();
                mTimer.Stop();
            }));
        }

        public void onSendRoomTextMsg(string msg)
        {
            LiveRoom.instance().sendRoomTextMsg(msg);
        }

        /// <summary>
        /// A failure only shows the message. Success stores the room ID, which turns on polling,
        /// passes the creator to the IM and member panels, and maps each member's userID and
        /// userName into the pusher list.
        /// </summary>
        public void onUpdateRoomData(LiveResult res, LiveRoomData roomData)
        {
            this.BeginInvoke(new Action(() =>
            {
                if (LiveResult.ERR_SUCC != res.ec)
                {
                    mMsgBox.setText(res.msg);
                    mMsgBox.ShowDialog();
                    return;
                }

                mRoomID = roomData.roomID;
                mIMPanel.setRoomCreator(roomData.roomCreator);
                mMemberPanel.setRoomCreator(roomData.roomCreator);

                List<RoomMemberData> members = new List<RoomMemberData>();
                for (int i = 0; i < roomData.members.Count(); i++)
                {
                    RoomMemberData member = new RoomMemberData
                    {
                        userID = roomData.members[i].userID,
                        userName = roomData.members[i].userName,
                    };

                    members.Add(member);
                }
                mMemberPanel.setPushers(members);
            }));
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // LiveDemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(1220, 740);
            this.Name = "LiveDemo";
            this.Load += new System.EventHandler(this.Room_Load);
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Hides the placeholder label, makes the shared dialog OK-only, and sets the education
        /// logo.
        /// </summary>
        private void Room_Load(object sender, EventArgs e)
        {
            this.label_text.Visible = false;
            this.mMsgBox.setCancelBtn(false);

            SetLogo(Properties.Resources.logo_edu_demo);
        }

        /// <summary>
        /// Stops the timer and clears the ID before leaving, so a late tick skips the poll instead
        /// of querying a room that has been left.
        /// </summary>
        private void OnDisposed(object sender, EventArgs e)
        {
            mTimer.Stop();
            mRoomID = "";
            LiveRoom.instance().leaveRoom();
        }

        /// <summary>
        /// In CreateRoomMode, asks LiveRoom to create a room with an empty first argument and the
        /// room name; JoinRoomMode starts nothing here. Either way, the panels are then built.
        /// </summary>
        public void OnAuthReady(object sender, AuthEventArgs e)
        {
            switch (e.roomEntryMode)
            {
                case RoomEntryMode.CreateRoomMode:
                    LiveRoom.instance().createRoom("", e.roomName);
                    break;

                case RoomEntryMode.JoinRoomMode:
                    break;
            }

            // Emptied first so that the video panel is the only child of the share area.
            panel_main_share.Controls.Clear();

            mMemberPanel = new MemberPanel();
            this.panel_member.Controls.Add(mMemberPanel);

            mIMPanel = new IMPanel();
            // Lets text typed in the IM panel come back through onSendRoomTextMsg and on to
            // LiveRoom.
            mIMPanel.SetCallback(this);
            this.panel_message.Controls.Add(mIMPanel);

            mLiveVideoPanel = new LiveVideoPanel();
            this.panel_main_share.Controls.Add(mLiveVideoPanel);

            // Both the video and IM panels need the local identity before room callbacks start
            // using them.
            mLiveVideoPanel.UserID = e.userID;
            mLiveVideoPanel.UserName = e.userName;
            mIMPanel.setUserID(e.userID);
            mIMPanel.setUserName(e.userName);

            this.label_room.Text = e.roomName;
            this.label_user_name.Text = e.userName;

            // Shown only after the panels exist, so that callbacks arriving afterward find them
            // ready.
            this.Show();
        }
    }
}
