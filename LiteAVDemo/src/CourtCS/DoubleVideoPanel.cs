/*
 * Shows a two-party video layout, with the local camera preview in panel_local from load and at
 * most one remote participant's video in panel_main. The first remote user to join claims the main
 * view through mRemoteID, and later joiners are ignored until that user quits. Quitting frees the
 * view and shows the tip again. Closing the room stops the preview and removes the remote view.
 */
using System;
using System.Drawing;

using LiteAVDemo.CommonCmpt.RoomService;
using LiteAVDemo.SDK.RTCRoom;
using LiteAVDemo.UICmpt;

namespace LiteAVDemo.CourtCS
{
    class DoubleVideoPanel : VideoPanel
    {
        private string mRemoteID;/*互相查看的人的ID*/

        public DoubleVideoPanel()
        {
            InitializeComponent();
        }

        public void initShowVideo()
        {
            label_bg.Visible = false;
            label_mute.Visible = false;
        }

        //观众加入之后，把观众的画面显示起来
        public void onPusherJoin(RoomMemberData member)
        {
            // A null or empty ID means the main view is free, so only the first joiner gets shown.
            if(!string.IsNullOrEmpty(mRemoteID))
            {
                return;
            }
            
            panel_tip.Visible = false;

            mRemoteID = member.userID;
            RTCRoom.instance().addRemoteView(panel_main.Handle, new Rectangle(0, 0, panel_main.Width, panel_main.Height), mRemoteID);
        }

        public void onPusherQuit(RoomMemberData member)
        {
            // An ignored participant has no view here; only the shown one frees the main view.
            if(member.userID != mRemoteID)
            {
                return;
            }
            RTCRoom.instance().removeRemoteView(member.userID);
            panel_tip.Visible = true;

            // Resetting to empty lets the next onPusherJoin take the main view.
            mRemoteID = "";
        }

        public void onRoomClosed()
        {
            RTCRoom.instance().stopLocalPreview();
            RTCRoom.instance().removeRemoteView(mRemoteID);

            panel_tip.Visible = true;
            label_bg.Visible = true;
            label_mute.Visible = true;
        }

        private void InitializeComponent() {
            this.panel_main.SuspendLayout();
            this.panel_local.SuspendLayout();
            this.SuspendLayout();
            // 
            // DoubleVideoPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "DoubleVideoPanel";
            this.Load += new System.EventHandler(this.Panel_Load);
            this.panel_main.ResumeLayout(false);
            this.panel_local.ResumeLayout(false);
            this.panel_local.PerformLayout();
            this.ResumeLayout(false);

        }

        private void Panel_Load(object sender, EventArgs e)
        {
            flowPanel_Camera.Visible = false;
            int height = panel_main.Height;
            // With the camera flow panel hidden, the main and tip panels grow 200 pixels to fill
            // the space. For example, a height of 300 becomes 500.
            panel_main.Height = height + 200;
            panel_tip.Height = height + 200;
            label_tip.Text = "暂时没有客户登录";
            // The preview rectangle uses the local panel's size as it is at load time.
            RTCRoom.instance().startLocalPreview(panel_local.Handle, new Rectangle(0, 0, panel_local.Width, panel_local.Height));
        }
    }
}
