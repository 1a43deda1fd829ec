/*
 * Dialog that lets the user tick data types in a checked list and returns them as one combined
 * flags value. On load it calls PerformClick on the select-all button. The apply button rebuilds
 * SelectedDataTypes from the ticked rows and sets DialogResult to OK. The other three buttons only
 * change check marks and leave SelectedDataTypes alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Caldavio.Data
{
    /// <summary>
    /// データ選択画面クラスです。
    /// </summary>
    public class DataSelectForm : Form
    {
        /// <summary>
        /// フラグ属性を識別するタイプの列挙型です。
        /// </summary>
        [FlagsAttribute]
        public enum DataTypes
        {
            /// <summary>未選択</summary>
            None = 0,
            /// <summary>HR</summary>
            HR = 1,
            /// <summary>KS</summary>
            KS = 2,
            /// <summary>O1</summary>
            O1 = 4,
            /// <summary>O2</summary>
            O2 = 8,
            /// <summary>O4</summary>
            O4 = 16,
            /// <summary>O5</summary>
            O5 = 32,
            /// <summary>RA</summary>
            RA = 64,
            /// <summary>SE</summary>
            SE = 128,
            /// <summary>UM</summary>
            UM = 256
        }

        #region インスタンス変数/パブリック
        /// <summary>
        /// 選択データ種別を取得/設定します。
        /// </summary>
        public DataTypes SelectedDataTypes
        {
            get { return this.selectedDataTypes; }
            set { this.selectedDataTypes = value; }
        }
        #endregion

        /// <summary>
        /// Stays None until apply is pressed or the property is set. The form never reads it back
        /// to set check marks.
        /// </summary>
        private DataTypes selectedDataTypes;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckedListBox dataTypeCLB;
        private System.Windows.Forms.Button selectB;
        private System.Windows.Forms.Button selectAllB;
        private System.Windows.Forms.Button unselectB;
        private System.Windows.Forms.Button invertB;


        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public DataSelectForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// フォーム初期化時の発火イベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataSelectForm_Load(object sender, EventArgs e)
        {
            this.selectAllB.PerformClick();

        }

        /// <summary>
        /// 適用ボタンを押したときの発火イベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectB_Click(object sender, EventArgs e)
        {
            // Cleared first, so pressing apply again does not keep bits from rows unticked since
            // the last press.
            this.selectedDataTypes = DataTypes.None;
            for (int i = 0; i < this.dataTypeCLB.CheckedIndices.Count; ++i)
            {
                // CheckedIndices are list positions mapped to bits. For example, ticking O1 (index
                // 2) and SE (index 7) gives 4 | 128 = 132.
                this.selectedDataTypes |= (DataTypes)ConvertEnumIndex(this.dataTypeCLB.CheckedIndices[i]);
            }
            // Setting DialogResult closes the form when it was opened with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// インデックスを列挙型に変換します。
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns>列挙型</returns>
        private int ConvertEnumIndex(int index)
        {
            // Depends on the list items being in the same order as the DataTypes bits. Math.Pow
            // returns a double, which is exact for these small powers; index 8 gives 256 for UM.
            return (int)Math.Pow(2, index);
        }

        /// <summary>
        /// すべて選択ボタンを押したときの発火イベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectAllB_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.dataTypeCLB.Items.Count; ++i)
            {
                this.dataTypeCLB.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// すべて解除ボタンを押したときの発火イベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void unselectB_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.dataTypeCLB.Items.Count; ++i)
            {
                this.dataTypeCLB.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// 選択を反転するボタンを押したときの発火イベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void invertB_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.dataTypeCLB.Items.Count; ++i)
            {
                // Reads each row's state before writing it, so every row flips on its own.
                this.dataTypeCLB.SetItemChecked(i, !this.dataTypeCLB.GetItemChecked(i));
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on the disposing path, not when
            // called from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The order of dataTypeCLB items here must stay in step with
        /// DataTypes, since ConvertEnumIndex maps position i to bit 2 to the power i.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSelectForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dataTypeCLB = new System.Windows.Forms.CheckedListBox();
            this.selectB = new System.Windows.Forms.Button();
            this.selectAllB = new System.Windows.Forms.Button();
            this.unselectB = new System.Windows.Forms.Button();
            this.invertB = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dataTypeCLB);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(221, 204);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "データ種別";
            // 
            // dataTypeCLB
            // 
            this.dataTypeCLB.CheckOnClick = true;
            this.dataTypeCLB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataTypeCLB.FormattingEnabled = true;
            this.dataTypeCLB.Items.AddRange(new object[] {
            "HR",
            "KS",
            "O1",
            "O2",
            "O4",
            "O5",
            "RA",
            "SE",
            "UM"});
            this.dataTypeCLB.Location = new System.Drawing.Point(3, 15);
            this.dataTypeCLB.Name = "dataTypeCLB";
            this.dataTypeCLB.Size = new System.Drawing.Size(215, 186);
            this.dataTypeCLB.TabIndex = 0;
            // 
            // selectB
            // 
            this.selectB.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.selectB.Location = new System.Drawing.Point(106, 223);
            this.selectB.Name = "selectB";
            this.selectB.Size = new System.Drawing.Size(127, 38);
            this.selectB.TabIndex = 1;
            this.selectB.Text = "適用";
            this.selectB.UseVisualStyleBackColor = true;
            this.selectB.Click += new System.EventHandler(this.selectB_Click);
            // 
            // selectAllB
            // 
            this.selectAllB.Location = new System.Drawing.Point(236, 27);
            this.selectAllB.Name = "selectAllB";
            this.selectAllB.Size = new System.Drawing.Size(90, 63);
            this.selectAllB.TabIndex = 2;
            this.selectAllB.Text = "すべて選択する";
            this.selectAllB.UseVisualStyleBackColor = true;
            this.selectAllB.Click += new System.EventHandler(this.selectAllB_Click);
            // 
            // unselectB
            // 
            this.unselectB.Location = new System.Drawing.Point(236, 96);
            this.unselectB.Name = "unselectB";
            this.unselectB.Size = new System.Drawing.Size(90, 63);
            this.unselectB.TabIndex = 2;
            this.unselectB.Text = "すべて解除する";
            this.unselectB.UseVisualStyleBackColor = true;
            this.unselectB.Click += new System.EventHandler(this.unselectB_Click);
            // 
            // invertB
            // 
            this.invertB.Location = new System.Drawing.Point(236, 165);
            this.invertB.Name = "invertB";
            this.invertB.Size = new System.Drawing.Size(90, 48);
            this.invertB.TabIndex = 2;
            this.invertB.Text = "選択を反転する";
            this.invertB.UseVisualStyleBackColor = true;
            this.invertB.Click += new System.EventHandler(this.invertB_Click);
            // 
            // DataSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(338, 273);
            this.Controls.Add(this.invertB);
            this.Controls.Add(this.unselectB);
            this.Controls.Add(this.selectAllB);
            this.Controls.Add(this.selectB);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "DataSelectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "データ選択画面";
            this.Load += new System.EventHandler(this.DataSelectForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
