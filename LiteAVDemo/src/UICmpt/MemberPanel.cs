/*
 * A member list with two columns, co-streamers and audience. Co-streamers are kept in mPushers and
 * redrawn through ShowPushers whenever the list or the room creator changes, so the creator tag
 * always matches current state. The audience list is written straight to its ListBox. onRoomClosed
 * resets both lists.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LiteAVDemo.CommonCmpt.RoomService;

namespace LiteAVDemo.UICmpt
{
    // 成员列表：连麦者（主播标明）和观众
    public class MemberPanel : UserControl
    {
        private Label label_pusher;
        private ListBox list_pusher;
        private Label label_audience;
        private ListBox list_audience;
        private string mRoomCreator = "";
        /// <summary>
        /// Kept so ShowPushers can redraw the list with the right tag when only the creator
        /// changes.
        /// </summary>
        private List<RoomMemberData> mPushers = new List<RoomMemberData>();

        public MemberPanel()
        {
            InitializeComponent();
        }

        public void setRoomCreator(string userID)
        {
            mRoomCreator = userID;
            // Redraws so that the creator tag moves to the new creator right away.
            ShowPushers();
        }

        public void setPushers(List<RoomMemberData> members)
        {
            // Copies the list, so later changes to the caller's list do not change what is shown.
            mPushers = new List<RoomMemberData>(members);
            ShowPushers();
        }

        public void setAudience(List<RoomMemberData> members)
        {
            list_audience.Items.Clear();
            foreach (RoomMemberData m in members)
                list_audience.Items.Add(string.IsNullOrEmpty(m.userName) ? m.userID : m.userName);
        }

        public void onPusherQuit(string userID)
        {
            // Removes every entry with that ID, including duplicates. An unknown ID leaves the
            // list as it was.
            mPushers.RemoveAll(m => m.userID == userID);
            ShowPushers();
        }

        public void onRoomClosed()
        {
            mRoomCreator = "";
            mPushers.Clear();
            list_pusher.Items.Clear();
            list_audience.Items.Clear();
        }

        private void ShowPushers()
        {
            list_pusher.Items.Clear();
            foreach (RoomMemberData m in mPushers)
                list_pusher.Items.Add(m.userID == mRoomCreator ? m.userName + " (主播)" : m.userName);
        }

        private void InitializeComponent()
        {
            this.label_pusher = new Label();
            this.list_pusher = new ListBox();
            this.label_audience = new Label();
            this.list_audience = new ListBox();
            this.SuspendLayout();
            // 
            // label_pusher
            // 
            this.label_pusher.Location = new Point(5, 5);
            this.label_pusher.Name = "label_pusher";
            this.label_pusher.Size = new Size(180, 20);
            this.label_pusher.Text = "连麦者";
            // 
            // list_pusher
            // 
            this.list_pusher.Location = new Point(5, 28);
            this.list_pusher.Name = "list_pusher";
            this.list_pusher.Size = new Size(180, 210);
            // 
            // label_audience
            // 
            this.label_audience.Location = new Point(195, 5);
            this.label_audience.Name = "label_audience";
            this.label_audience.Size = new Size(180, 20);
            this.label_audience.Text = "观众";
            // 
            // list_audience
            // 
            this.list_audience.Location = new Point(195, 28);
            this.list_audience.Name = "list_audience";
            this.list_audience.Size = new Size(180, 210);
            // 
            // MemberPanel
            // 
            this.Controls.Add(this.label_pusher);
            this.Controls.Add(this.list_pusher);
            this.Controls.Add(this.label_audience);
            this.Controls.Add(this.list_audience);
            this.Dock = DockStyle.Fill;
            this.Name = "MemberPanel";
            this.ResumeLayout(false);
        }
    }
}
