namespace Caldavio.ActivationKey
{
    partial class ActivationKeyRegistrationForm
    {
    	/// <summary>
    	/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
    	/// コード エディタで変更しないでください。
    	/// </summary>
    	private void InitializeComponent()
    	{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationKeyRegistrationForm));
            this.activationKeyTB1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.activationKeyTB2 = new System.Windows.Forms.TextBox();
            this.activationKeyTB3 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.activationKeyB = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // activationKeyTB1
            // 
            this.activationKeyTB1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.activationKeyTB1.Location = new System.Drawing.Point(22, 51);
            this.activationKeyTB1.MaxLength = 12;
            this.activationKeyTB1.Name = "activationKeyTB1";
            this.activationKeyTB1.Size = new System.Drawing.Size(121, 23);
            this.activationKeyTB1.TabIndex = 0;
            this.activationKeyTB1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.activationKeyTB1.TextChanged += new System.EventHandler(this.licenseKeyTB1_TextChanged);
            this.activationKeyTB1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.licenseKeyTB1_MouseUp);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(10);
            this.label1.Size = new System.Drawing.Size(301, 33);
            this.label1.TabIndex = 1;
            this.label1.Text = "アクティベーションキーを入力して下さい。";
            // 
            // activationKeyTB2
            // 
            this.activationKeyTB2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.activationKeyTB2.Location = new System.Drawing.Point(166, 51);
            this.activationKeyTB2.MaxLength = 4;
            this.activationKeyTB2.Name = "activationKeyTB2";
            this.activationKeyTB2.Size = new System.Drawing.Size(52, 23);
            this.activationKeyTB2.TabIndex = 1;
            this.activationKeyTB2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.activationKeyTB2.TextChanged += new System.EventHandler(this.licenseKeyTB2_TextChanged);
            this.activationKeyTB2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.licenseKeyTB2_MouseUp);
            // 
            // activationKeyTB3
            // 
            this.activationKeyTB3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.activationKeyTB3.Location = new System.Drawing.Point(241, 51);
            this.activationKeyTB3.MaxLength = 3;
            this.activationKeyTB3.Name = "activationKeyTB3";
            this.activationKeyTB3.Size = new System.Drawing.Size(40, 23);
            this.activationKeyTB3.TabIndex = 2;
            this.activationKeyTB3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.activationKeyTB3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.licenseKeyTB3_MouseUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(149, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "-";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(224, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "-";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // activationKeyB
            // 
            this.activationKeyB.Location = new System.Drawing.Point(96, 88);
            this.activationKeyB.Name = "activationKeyB";
            this.activationKeyB.Size = new System.Drawing.Size(109, 35);
            this.activationKeyB.TabIndex = 3;
            this.activationKeyB.Text = "登録";
            this.activationKeyB.UseVisualStyleBackColor = true;
            this.activationKeyB.Click += new System.EventHandler(this.licenseKeyB_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ActivationKeyRegistrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(301, 140);
            this.Controls.Add(this.activationKeyB);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.activationKeyTB3);
            this.Controls.Add(this.activationKeyTB2);
            this.Controls.Add(this.activationKeyTB1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ActivationKeyRegistrationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "アクティベーションキー登録";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ActivationKeyRegistrationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    	}

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// アクティベーションキーテキストボックス1
        /// </summary>
        private System.Windows.Forms.TextBox activationKeyTB1;

        /// <summary>
        /// アクティベーションキーラベル1
        /// </summary>
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// アクティベーションキーテキストボックス2
        /// </summary>
        private System.Windows.Forms.TextBox activationKeyTB2;

        /// <summary>
        /// アクティベーションキーテキストボックス3
        /// </summary>
        private System.Windows.Forms.TextBox activationKeyTB3;

        /// <summary>
        /// アクティベーションキーラベル2
        /// </summary>
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// アクティベーションキーラベル3
        /// </summary>
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// アクティベーションキーボタン
        /// </summary>
        private System.Windows.Forms.Button activationKeyB;

        /// <summary>
        /// エラープロバダ１
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider1;

        #endregion


        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
    }
}
