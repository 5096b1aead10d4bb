/*
 * Builds a fixed-size window with a logo and labels across the top, a large video area, and member
 * and message panels on the right, which subclasses fill in or hide.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LiteAVDemo.CommonCmpt.RoomService
{
    // 房间页面的基类：标题栏，视频区，成员区，消息区
    public class RoomDemo : Form
    {
        protected PictureBox logoPictureBox;
        protected Label label_text;
        protected Label label_room;
        protected Label label_user_name;
        protected Panel panel_main_share;
        protected Panel panel_member;
        protected Panel panel_message;

        public RoomDemo()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.logoPictureBox = new PictureBox();
            this.label_text = new Label();
            this.label_room = new Label();
            this.label_user_name = new Label();
            this.panel_main_share = new Panel();
            this.panel_member = new Panel();
            this.panel_message = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Location = new Point(10, 8);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new Size(48, 48);
            this.logoPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // label_text
            // 
            this.label_text.Location = new Point(70, 20);
            this.label_text.Name = "label_text";
            this.label_text.Size = new Size(200, 24);
            this.label_text.Text = "视频房间";
            // 
            // label_room
            // 
            this.label_room.Location = new Point(280, 20);
            this.label_room.Name = "label_room";
            this.label_room.Size = new Size(400, 24);
            // 
            // label_user_name
            // 
            this.label_user_name.Location = new Point(820, 20);
            this.label_user_name.Name = "label_user_name";
            this.label_user_name.Size = new Size(390, 24);
            this.label_user_name.TextAlign = ContentAlignment.TopRight;
            // 
            // panel_main_share
            // 
            this.panel_main_share.Location = new Point(10, 70);
            this.panel_main_share.Name = "panel_main_share";
            this.panel_main_share.Size = new Size(800, 660);
            // 
            // panel_member
            // 
            this.panel_member.BorderStyle = BorderStyle.FixedSingle;
            this.panel_member.Location = new Point(820, 70);
            this.panel_member.Name = "panel_member";
            this.panel_member.Size = new Size(390, 250);
            // 
            // panel_message
            // 
            this.panel_message.BorderStyle = BorderStyle.FixedSingle;
            this.panel_message.Location = new Point(820, 330);
            this.panel_message.Name = "panel_message";
            this.panel_message.Size = new Size(390, 400);
            // 
            // RoomDemo
            // 
            this.ClientSize = new Size(1220, 740);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.label_text);
            this.Controls.Add(this.label_room);
            this.Controls.Add(this.label_user_name);
            this.Controls.Add(this.panel_main_share);
            this.Controls.Add(this.panel_member);
            this.Controls.Add(this.panel_message);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "RoomDemo";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "LiteAVDemo";
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
