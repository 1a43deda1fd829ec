using System.Windows.Forms;

namespace Caldavio.Wait
{
    /// <summary>
    /// 処理中に「しばらくお待ちください」と表示する小さな画面です。
    /// </summary>
    public class WaitFormClass : Form
    {
        public WaitFormClass()
        {
            Label messageL = new Label();
            messageL.Text = "しばらくお待ちください...";
            messageL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            messageL.Dock = DockStyle.Fill;
            this.ClientSize = new System.Drawing.Size(240, 60);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "処理中";
            this.Controls.Add(messageL);
        }

        /// <summary>
        /// 画面を表示します。
        /// </summary>
        public void Wait()
        {
            this.Show();
            this.Refresh();
        }

        /// <summary>
        /// 画面を閉じます。
        /// </summary>
        public void Resume()
        {
            this.Close();
        }
    }
}
