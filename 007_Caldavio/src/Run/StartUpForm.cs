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
        /// <summary>表示する時間（ミリ秒）</summary>
        public const int DISPLAY_MILLISECONDS = 2000;

        /// <summary>
        /// Set when the splash has closed. Mono's text rendering (libgdiplus and Pango) breaks when
        /// two threads draw at once, so the main thread waits on it before it opens any window.
        /// </summary>
        private static readonly ManualResetEvent closedEvent = new ManualResetEvent(false);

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
            return closedEvent.WaitOne();
        }

        private void InitializeComponent()
        {
            Label titleL = new Label();
            titleL.Text = "Caldavio\r\n\r\n起動しています...";
            titleL.Font = new System.Drawing.Font(titleL.Font.FontFamily, 14);
            titleL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            titleL.Dock = DockStyle.Fill;
            this.closeTimer = new System.Windows.Forms.Timer();
            this.closeTimer.Interval = DISPLAY_MILLISECONDS;
            this.closeTimer.Tick += new EventHandler(this.closeTimer_Tick);
            this.ClientSize = new System.Drawing.Size(360, 160);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.Controls.Add(titleL);
            this.Load += new EventHandler(this.StartUpForm_Load);
        }

        private void StartUpForm_Load(object sender, EventArgs e)
        {
            this.closeTimer.Start();
        }

        private void closeTimer_Tick(object sender, EventArgs e)
        {
            this.closeTimer.Stop();
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.closeTimer.Dispose();
            }
            base.Dispose(disposing);
            closedEvent.Set();
        }
    }
}
