/*
 * A small topmost toast that does not take focus. setText shows the form and restarts the
 * countdown, and the tick hides it again, so one instance can be reused for many messages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LiteAVDemo.UICmpt
{
    // 不抢焦点的短提示，显示设定的时长后自动隐藏
    public class ToastForm : Form
    {
        private Label label_msg;
        private Timer timer;

        public ToastForm()
        {
            InitializeComponent();
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public void setDuration(int ms)
        {
            // Takes effect the next time the timer starts. The default is 2000 ms.
            timer.Interval = ms;
        }

        public void setText(string text)
        {
            label_msg.Text = text;
            // Stopping before starting restarts the countdown, so new text gets the full duration
            // even while the toast is already showing.
            timer.Stop();
            this.Show();
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            // The form is hidden rather than closed, so the same instance can be shown again.
            this.Hide();
        }

        private void InitializeComponent()
        {
            this.label_msg = new Label();
            this.timer = new Timer();
            this.SuspendLayout();
            // 
            // label_msg
            // 
            this.label_msg.Dock = DockStyle.Fill;
            this.label_msg.ForeColor = Color.White;
            this.label_msg.Name = "label_msg";
            this.label_msg.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // timer
            // 
            this.timer.Interval = 2000;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // ToastForm
            // 
            this.BackColor = Color.DimGray;
            this.ClientSize = new Size(300, 50);
            this.Controls.Add(this.label_msg);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ToastForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
