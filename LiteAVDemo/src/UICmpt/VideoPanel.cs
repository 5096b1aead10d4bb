/*
 * Builds a fixed 800x660 layout: a black 800x450 main area, where the 190x140 local preview is
 * added before, and so drawn over, the full-size tip panel, then an 800x200 strip below.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LiteAVDemo.UICmpt
{
    // 视频区的基类：主画面，本地小画面，下方的连麦画面条，无画面时的提示
    public class VideoPanel : UserControl
    {
        protected Panel panel_main;
        protected Panel panel_local;
        protected FlowLayoutPanel flowPanel_Camera;
        protected Panel panel_tip;
        protected Label label_tip;
        protected Label label_bg;
        protected Label label_mute;

        public VideoPanel()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.panel_main = new Panel();
            this.panel_local = new Panel();
            this.label_bg = new Label();
            this.label_mute = new Label();
            this.panel_tip = new Panel();
            this.label_tip = new Label();
            this.flowPanel_Camera = new FlowLayoutPanel();
            this.panel_main.SuspendLayout();
            this.panel_local.SuspendLayout();
            this.panel_tip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_main
            // 
            this.panel_main.BackColor = Color.Black;
            this.panel_main.Controls.Add(this.panel_local);
            this.panel_main.Controls.Add(this.panel_tip);
            this.panel_main.Location = new Point(0, 0);
            this.panel_main.Name = "panel_main";
            this.panel_main.Size = new Size(800, 450);
            // 
            // panel_local
            // 
            this.panel_local.BackColor = Color.DimGray;
            this.panel_local.Controls.Add(this.label_mute);
            this.panel_local.Controls.Add(this.label_bg);
            this.panel_local.Location = new Point(600, 10);
            this.panel_local.Name = "panel_local";
            this.panel_local.Size = new Size(190, 140);
            // 
            // label_bg
            // 
            this.label_bg.Dock = DockStyle.Fill;
            this.label_bg.ForeColor = Color.White;
            this.label_bg.Name = "label_bg";
            this.label_bg.Text = "本地画面";
            this.label_bg.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label_mute
            // 
            this.label_mute.Dock = DockStyle.Bottom;
            this.label_mute.ForeColor = Color.White;
            this.label_mute.Name = "label_mute";
            this.label_mute.Size = new Size(190, 20);
            this.label_mute.Text = "静音";
            // 
            // panel_tip
            // 
            this.panel_tip.Controls.Add(this.label_tip);
            this.panel_tip.Location = new Point(0, 0);
            this.panel_tip.Name = "panel_tip";
            this.panel_tip.Size = new Size(800, 450);
            // 
            // label_tip
            // 
            this.label_tip.Dock = DockStyle.Fill;
            this.label_tip.ForeColor = Color.White;
            this.label_tip.Name = "label_tip";
            this.label_tip.Text = "暂无画面";
            this.label_tip.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // flowPanel_Camera
            // 
            this.flowPanel_Camera.BackColor = Color.Gainsboro;
            this.flowPanel_Camera.Location = new Point(0, 455);
            this.flowPanel_Camera.Name = "flowPanel_Camera";
            this.flowPanel_Camera.Size = new Size(800, 200);
            // 
            // VideoPanel
            // 
            this.Controls.Add(this.panel_main);
            this.Controls.Add(this.flowPanel_Camera);
            this.Name = "VideoPanel";
            this.Size = new Size(800, 660);
            this.panel_main.ResumeLayout(false);
            this.panel_local.ResumeLayout(false);
            this.panel_tip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
