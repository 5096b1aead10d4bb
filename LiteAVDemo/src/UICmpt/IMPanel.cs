/*
 * A room chat control with a message list, an input box and a send button. The host sets the
 * callback, the local user's ID and name, and the room creator. Incoming messages arrive through
 * OnRecvRoomTextMsg. Outgoing text is sent with the button or Enter, which notifies the callback
 * and then echoes the text locally. Both paths go through AddMsg, which tags the creator and
 * scrolls to the newest line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LiteAVDemo.UICmpt
{
    public interface IIMPanelCallback
    {
        void onSendRoomTextMsg(string msg);
    }

    // 房间聊天：消息列表，输入框和发送按钮
    public class IMPanel : UserControl
    {
        private ListBox list_msg;
        private TextBox text_input;
        private Button btn_send;
        /// <summary>
        /// May be unset. Because the call uses a null-conditional, sending still echoes the text
        /// locally when no callback is set.
        /// </summary>
        private IIMPanelCallback mCallback;
        private string mUserID = "";
        private string mUserName = "";
        private string mRoomCreator = "";

        public IMPanel()
        {
            InitializeComponent();
        }

        public void SetCallback(IIMPanelCallback callback)
        {
            mCallback = callback;
        }

        public void setUserID(string userID)
        {
            mUserID = userID;
        }

        public void setUserName(string userName)
        {
            mUserName = userName;
        }

        public void setRoomCreator(string userID)
        {
            mRoomCreator = userID;
        }

        public void OnRecvRoomTextMsg(string userID, string userName, string userAvatar, string msg)
        {
            // When userName is empty the ID is shown instead, so ("u1", "", avatar, "hi") appears
            // as "u1: hi".
            AddMsg(userID, string.IsNullOrEmpty(userName) ? userID : userName, msg);
        }

        public void onRoomClosed()
        {
            mRoomCreator = "";
            list_msg.Items.Clear();
        }

        private void AddMsg(string userID, string userName, string msg)
        {
            // For example, if the creator is "u1", a message from u1 named "host" is listed as
            // "host(主播): hi".
            string who = userID == mRoomCreator ? userName + "(主播)" : userName;
            list_msg.Items.Add(string.Format("{0}: {1}", who, msg));
            // Scrolls so that the newly added last item is visible.
            list_msg.TopIndex = list_msg.Items.Count - 1;
        }

        private void btn_send_Click(object sender, EventArgs e)
        {
            // Trimming means an input of only spaces is dropped and never sent.
            string msg = text_input.Text.Trim();
            if (msg.Length == 0)
                return;

            // The local echo runs whatever the callback does, so the message appears in the list
            // before any server result is known.
            mCallback?.onSendRoomTextMsg(msg);
            AddMsg(mUserID, mUserName, msg);
            text_input.Text = "";
        }

        private void text_input_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter reuses the click path, so the same trim, empty check and echo apply.
            if (e.KeyCode == Keys.Enter)
                btn_send_Click(sender, e);
        }

        private void InitializeComponent()
        {
            this.list_msg = new ListBox();
            this.text_input = new TextBox();
            this.btn_send = new Button();
            this.SuspendLayout();
            // 
            // list_msg
            // 
            this.list_msg.Location = new Point(5, 5);
            this.list_msg.Name = "list_msg";
            this.list_msg.Size = new Size(375, 345);
            // 
            // text_input
            // 
            this.text_input.Location = new Point(5, 362);
            this.text_input.Name = "text_input";
            this.text_input.Size = new Size(295, 24);
            this.text_input.KeyDown += new KeyEventHandler(this.text_input_KeyDown);
            // 
            // btn_send
            // 
            this.btn_send.Location = new Point(305, 360);
            this.btn_send.Name = "btn_send";
            this.btn_send.Size = new Size(75, 26);
            this.btn_send.Text = "发送";
            this.btn_send.Click += new EventHandler(this.btn_send_Click);
            // 
            // IMPanel
            // 
            this.Controls.Add(this.list_msg);
            this.Controls.Add(this.text_input);
            this.Controls.Add(this.btn_send);
            this.Dock = DockStyle.Fill;
            this.Name = "IMPanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
