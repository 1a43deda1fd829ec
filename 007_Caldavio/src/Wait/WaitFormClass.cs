/*
 * Shows a small window with a centred wait message and no close box while long work runs: Wait
 * shows it and paints it at once, and Resume closes it.
 */
using System.Windows.Forms;

namespace Caldavio.Wait
{
    /// <summary>
    /// 処理中に「しばらくお待ちください」と表示する小さな画面です。
    /// </summary>
    public class WaitFormClass : Form
    {
        private System.Windows.Forms.Label messageL;

        public WaitFormClass()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.messageL = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // messageL
            // 
            this.messageL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageL.Location = new System.Drawing.Point(0, 0);
            this.messageL.Name = "messageL";
            this.messageL.Size = new System.Drawing.Size(240, 60);
            this.messageL.TabIndex = 0;
            this.messageL.Text = "しばらくお待ちください...";
            this.messageL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // WaitFormClass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 60);
            this.ControlBox = false;
            this.Controls.Add(this.messageL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "WaitFormClass";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "処理中";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 画面を表示します。
        /// </summary>
        public void Wait()
        {
            this.Show();
            // Paints immediately, so the message is drawn even if the caller then keeps the UI
            // thread busy without pumping messages.
            this.Refresh();
        }

        /// <summary>
        /// 画面を閉じます。
        /// </summary>
        public void Resume()
        {
            // Closing a form shown with Show disposes it, so a closed instance cannot be shown
            // again.
            this.Close();
        }
    }
}
