/*
 * The live-room video area. The host's local preview renders into panel_main, and each co-streamer
 * gets a 190x190 panel in flowPanel_Camera. mRemoteViews maps each user ID to its panel, which
 * keeps joins and quits idempotent and lets onRoomClosed tear down every remote view before
 * showing the closed-room tip. All rendering goes through the LiveRoom singleton by window handle.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LiteAVDemo.CommonCmpt.RoomService;
using LiteAVDemo.SDK.LiveRoom;

namespace LiteAVDemo.UICmpt
{
    // 直播间视频区：主画面是主播的本地预览，每个连麦者在下方画面条中占一个小画面
    public class LiveVideoPanel : VideoPanel
    {
        /// <summary>
        /// Maps a user ID to the panel whose handle that user's remote video is drawn into.
        /// </summary>
        private Dictionary<string, Panel> mRemoteViews = new Dictionary<string, Panel>();

        public string UserID { get; set; }
        public string UserName { get; set; }

        public LiveVideoPanel()
        {
            // The local panel is hidden because the preview draws into panel_main instead.
            panel_local.Visible = false;
        }

        public void initShowVideo()
        {
            panel_tip.Visible = false;
            label_bg.Visible = false;
            label_mute.Visible = false;
            // The render rectangle uses panel_main's size at the moment of the call.
            LiveRoom.instance().startLocalPreview(panel_main.Handle, new Rectangle(0, 0, panel_main.Width, panel_main.Height));
        }

        public void onPusherJoin(RoomMemberData member)
        {
            // A repeated join for the same user is ignored, so no second panel or render target is
            // created.
            if (mRemoteViews.ContainsKey(member.userID))
                return;

            Panel view = new Panel { BackColor = Color.Black, Size = new Size(190, 190), Name = member.userID };
            view.Controls.Add(new Label { Text = member.userName, Dock = DockStyle.Bottom, ForeColor = Color.White });
            flowPanel_Camera.Controls.Add(view);
            mRemoteViews.Add(member.userID, view);
            // The panel is added to the flow panel first and then its handle is passed with a
            // rectangle covering the whole 190x190 area.
            LiveRoom.instance().addRemoteView(view.Handle, new Rectangle(0, 0, view.Width, view.Height), member.userID);
        }

        public void onPusherQuit(RoomMemberData member)
        {
            Panel view;
            // A quit for a user with no view is ignored.
            if (!mRemoteViews.TryGetValue(member.userID, out view))
                return;

            // Rendering into the panel's handle is stopped before the panel is removed and
            // disposed.
            LiveRoom.instance().removeRemoteView(member.userID);
            mRemoteViews.Remove(member.userID);
            flowPanel_Camera.Controls.Remove(view);
            view.Dispose();
        }

        /// <summary>
        /// Counts co-streamer views only; the main preview is not included.
        /// </summary>
        public int getVideoCount()
        {
            return mRemoteViews.Count;
        }

        public void onRoomClosed()
        {
            LiveRoom.instance().stopLocalPreview();
            // The keys are copied first because onPusherQuit removes entries from mRemoteViews,
            // and removing entries while enumerating the dictionary itself would throw
            // InvalidOperationException.
            foreach (string userID in new List<string>(mRemoteViews.Keys))
                onPusherQuit(new RoomMemberData { userID = userID });

            label_tip.Text = "房间已关闭";
            panel_tip.Visible = true;
            label_bg.Visible = true;
            label_mute.Visible = true;
        }
    }
}
