/*
 * A modal prompt with an OK button and an optional Cancel button, whose results come from the
 * buttons' DialogResult values. setText with a positive timeout arms a timer when the form is
 * shown. When the timer fires it sets DialogResult to Abort, which closes the dialog without a
 * button press.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LiteAVDemo.UICmpt
{
    // 提示框：确定/取消，设置了时限时到时关闭并返回 Abort
    public class MessageForm : Form
    {
        private Label label_msg;
        private Button btn_ok;
        private Button btn_cancel;
        private Timer timer;
        /// <summary>
        /// A timeout in milliseconds. A value of 0 or less means the prompt waits for a button.
        /// </summary>
        private int mTimeout;

        public MessageForm()
        {
            InitializeComponent();
        }

        public void setText(string text)
        {
            // A timeout of 0 leaves the timer off.
            setText(text, 0);
        }

        public void setText(string text, int timeoutMs)
        {
            label_msg.Text = text;
            mTimeout = timeoutMs;
        }

        public void setCancelBtn(bool show)
        {
            btn_cancel.Visible = show;
        }

        private void MessageForm_Shown(object sender, EventArgs e)
        {
            // The timer starts on Shown, so the countdown covers visible time only. With 3000, the
            // dialog returns Abort about three seconds after it appears.
            if (mTimeout > 0)
            {
                timer.Interval = mTimeout;
                timer.Enabled = true;
            }
        }

        private void MessageForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the timer when the form closes through a button, so it cannot fire later.
            timer.Enabled = false;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Enabled = false;
            // Setting DialogResult on a form shown with ShowDialog closes it and returns this
            // value.
            this.DialogResult = DialogResult.Abort;
        }

        private void InitializeComponent()
        {
            this.label_msg = new Label();
            this.btn_ok = new Button();
            this.btn_cancel = new Button();
            this.timer = new Timer();
            this.SuspendLayout();
            // 
            // label_msg
            // 
            this.label_msg.Location = new Point(15, 15);
            this.label_msg.Name = "label_msg";
            this.label_msg.Size = new Size(330, 60);
            this.label_msg.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btn_ok
            // 
            this.btn_ok.DialogResult = DialogResult.OK;
            this.btn_ok.Location = new Point(170, 85);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new Size(80, 28);
            this.btn_ok.Text = "确定";
            // 
            // btn_cancel
            // 
            this.btn_cancel.DialogResult = DialogResult.Cancel;
            this.btn_cancel.Location = new Point(260, 85);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(80, 28);
            this.btn_cancel.Text = "取消";
            // 
            // timer
            // 
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // MessageForm
            // 
            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new Size(360, 125);
            this.Controls.Add(this.label_msg);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "提示";
            this.Shown += new EventHandler(this.MessageForm_Shown);
            this.FormClosed += new FormClosedEventHandler(this.MessageForm_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
