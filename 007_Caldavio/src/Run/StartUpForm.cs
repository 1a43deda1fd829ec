/*
 * Shows a borderless, centred splash screen that closes itself by timer. When the form is
 * disposed, it sets a static event, so another thread can block in WaitUntilClosed until then.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Caldavio.Run
{
    /// <summary>
    /// 起動画面です。表示してから数秒で自動的に閉じます。
    /// </summary>
    public class StartUpForm : Form
    {
        /// <summary>
        /// Set when the splash has closed. Mono's text rendering (libgdiplus and Pango) breaks when
        /// two threads draw at once, so the main thread waits on it before it opens any window.
        /// </summary>
        private static readonly ManualResetEvent closedEvent = new ManualResetEvent(false);

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label titleL;
        private System.Windows.Forms.Timer closeTimer;

        public StartUpForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 起動画面が閉じるまで待ちます。
        /// </summary>
        public static bool WaitUntilClosed()
        {
            // Blocks with no timeout. Nothing here resets the event, so once the splash is gone
            // every later call returns true at once.
            return closedEvent.WaitOne();
        }

        /// <summary>
        /// The timer closes the splash 2 seconds (Interval) after it shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.titleL = new System.Windows.Forms.Label();
            this.closeTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // titleL
            // 
            this.titleL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleL.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.titleL.Location = new System.Drawing.Point(0, 0);
            this.titleL.Name = "titleL";
            this.titleL.Size = new System.Drawing.Size(360, 160);
            this.titleL.TabIndex = 0;
            this.titleL.Text = "Caldavio\r\n\r\n起動しています...";
            this.titleL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // closeTimer
            // 
            this.closeTimer.Interval = 2000;
            this.closeTimer.Tick += new System.EventHandler(this.closeTimer_Tick);
            // 
            // StartUpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 160);
            this.Controls.Add(this.titleL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "StartUpForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.StartUpForm_Load);
            this.ResumeLayout(false);

        }

        private void StartUpForm_Load(object sender, EventArgs e)
        {
            this.closeTimer.Start();
        }

        private void closeTimer_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first keeps it from firing Close again.
            this.closeTimer.Stop();
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // Set after the base disposal, so waiters resume only once the form has been torn
            // down.
            closedEvent.Set();
        }
    }
}
