/*
 * Shows one jockey record, a KSClass passed to the constructor, in a window. After
 * InitializeComponent, the constructor fills everything once. It sets the name label, builds a
 * two-column list of profile, licence, prize and placing figures, and fills three trees for recent
 * big-prize wins, first wins and first rides. Each tree builder clears its tree, skips entries
 * whose RaceNumber is 0, adds one root per remaining entry with detail children, then expands the
 * whole tree. Nothing in the form rebuilds these views later.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing;

using Caldavio.Code;

namespace Caldavio.KS
{
	/// <summary>
	/// JockeyInformationForm の概要の説明です。
	/// </summary>
	public class JockeyInformationForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The tree names do not follow the group box numbers: treeView1 sits in groupBox3 (recent
		/// big-prize wins), treeView2 in groupBox2 (first rides), treeView3 in groupBox4 (first
		/// wins), and listView1 in groupBox1.
		/// </summary>
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TreeView treeView2;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TreeView treeView3;
		private System.Windows.Forms.StatusBar statusBar1;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Record shown by the form; set once in the constructor and read by every Construct
		/// method, so it must be assigned before any of them runs.
		/// </summary>
		private KSClass ks;

		#region 列挙型
		/// <summary>
		/// Column positions; cast to int they index the width array, Key as 0 and Value as 1.
		/// </summary>
		private enum EnumerationListViewColumns
		{
			/// <summary>
			/// キー
			/// </summary>
			Key,
			/// <summary>
			/// 値
			/// </summary>
			Value
		}
		#endregion

		#region インスタンス変数
		/// <summary>
		/// Pixel widths of the Key and Value columns of listView1, in enum order.
		/// </summary>
		private readonly int[]	jockeyInformationListViewColumnsSizes				= new int[]{200,200};					// 騎手情報リストビューの列サイズ
		private readonly int[]	pastInformationListViewColumnsSizes					= new int[]{200,200};					// 騎手情報過去リストビューの列サイズ
		#endregion

		#region コンストラクタ
		public JockeyInformationForm(KSClass ks)
		{
			//
			// WindowsFormデザイナ サポートに必要です。
			//
			InitializeComponent();

			#region 基本情報
			// Assigned before the builders because each of them dereferences ks;
			// InitializeComponent above must already have created the controls they fill.
			this.ks					= ks;
			label3.Text				= ks.JockeyName;
			// Columns are added before rows so each two-string row lands under the 項目 and データ
			// headers.
			ConstructListViewColumns();							// リストビュー列
			ConstructJockeyInformationListView();				// 騎手情報リストビュー
			ConstructRecentWinRaceTreeView();					// 最近重賞勝利情報ツリー
			ConstructFirstWinRaceTreeView();					// 初勝利情報ツリー
			ConstructFirstRidingRaceTreeView();					// 初騎乗情報ツリー
			#endregion
		}
		#endregion

		#region デストラクタ
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal, not on the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JockeyInformationForm));
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.treeView2 = new System.Windows.Forms.TreeView();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.treeView3 = new System.Windows.Forms.TreeView();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			// label2
			//
			this.label2.BackColor = System.Drawing.Color.DimGray;
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(20, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 23);
			this.label2.TabIndex = 5;
			this.label2.Text = "騎手名";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// label1
			//
			this.label1.BackColor = System.Drawing.Color.Coral;
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(688, 23);
			this.label1.TabIndex = 3;
			this.label1.Text = "騎手情報";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// label3
			//
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label3.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label3.ForeColor = System.Drawing.Color.DimGray;
			this.label3.Location = new System.Drawing.Point(124, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(540, 23);
			this.label3.TabIndex = 4;
			this.label3.Text = "騎手名";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// groupBox3
			//
			this.groupBox3.Controls.Add(this.treeView1);
			this.groupBox3.Location = new System.Drawing.Point(20, 76);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(196, 536);
			this.groupBox3.TabIndex = 7;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "最近重賞勝利情報";
			//
			// treeView1
			//
			this.treeView1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.Location = new System.Drawing.Point(3, 15);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(190, 518);
			this.treeView1.TabIndex = 0;
			//
			// groupBox2
			//
			this.groupBox2.Controls.Add(this.treeView2);
			this.groupBox2.Location = new System.Drawing.Point(220, 412);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(220, 200);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "初騎乗情報";
			//
			// treeView2
			//
			this.treeView2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.treeView2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeView2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView2.Location = new System.Drawing.Point(3, 15);
			this.treeView2.Name = "treeView2";
			this.treeView2.Size = new System.Drawing.Size(214, 182);
			this.treeView2.TabIndex = 0;
			//
			// groupBox4
			//
			this.groupBox4.Controls.Add(this.treeView3);
			this.groupBox4.Location = new System.Drawing.Point(444, 412);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(220, 200);
			this.groupBox4.TabIndex = 7;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "初勝利情報";
			//
			// treeView3
			//
			this.treeView3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.treeView3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeView3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView3.Location = new System.Drawing.Point(3, 15);
			this.treeView3.Name = "treeView3";
			this.treeView3.Size = new System.Drawing.Size(214, 182);
			this.treeView3.TabIndex = 0;
			//
			// statusBar1
			//
			this.statusBar1.Location = new System.Drawing.Point(0, 620);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(688, 22);
			this.statusBar1.TabIndex = 8;
			this.statusBar1.Text = "騎手情報";
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.listView1);
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Location = new System.Drawing.Point(220, 72);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(444, 336);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "騎手情報";
			//
			// listView1
			//
			this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(8, 20);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(428, 308);
			this.listView1.TabIndex = 0;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			//
			// JockeyInformationForm
			//
			this.ClientSize = new System.Drawing.Size(688, 642);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox4);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "JockeyInformationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "騎手情報";
			this.Load += new System.EventHandler(this.JockeyInformationForm_Load);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region プロパティ
		private void JockeyInformationForm_Load(object sender, System.EventArgs e)
		{

		}
		#endregion

		#region ツリーノード構築
		/// <summary>
		/// 最近重賞勝利情報の表示
		/// </summary>
		private void ConstructRecentWinRaceTreeView()
		{
			// Clearing first means a repeat call replaces the nodes instead of duplicating them.
			treeView1.Nodes.Clear();
			for(int i= 0; i < ks.RecentBigPrizeWinRaceInformation.Length; i++)
			{
				Caldavio.Code.RecentBigPrizeWinInformationClass recentBigPrizeWinInformation = ks.RecentBigPrizeWinRaceInformation[i];
				// Entries with RaceNumber 0 get no node, so the tree can show fewer roots than the
				// array has entries, or none at all.
				if(recentBigPrizeWinInformation.RaceNumber != 0)		// 0以外は意味を持つ
				{
					// Root label example: RaceTime 3, RaceDay 5 and RaceNumber 11 give "yyyy/MM/dd
					// <location> 3回 5日 11R".
					string raceData = string.Format("{0} {1} {2}回 {3}日 {4}R",
						recentBigPrizeWinInformation.RaceDate.ToString("yyyy/MM/dd"),
						recentBigPrizeWinInformation.RaceLocation.RaceLocationName,
						recentBigPrizeWinInformation.RaceTime.ToString(),
						recentBigPrizeWinInformation.RaceDay.ToString(),
						recentBigPrizeWinInformation.RaceNumber.ToString());
					// Here the race summary itself is the root; the title, starter count and horse
					// name hang beneath it.
					System.Windows.Forms.TreeNode tn = new TreeNode(raceData);

					System.Windows.Forms.TreeNode t1 = new TreeNode(recentBigPrizeWinInformation.RaceTitleAbbreviation10.Trim());
					tn.Nodes.Add(t1);

					System.Windows.Forms.TreeNode t2 = new TreeNode(string.Format("出走頭数： {0}",recentBigPrizeWinInformation.StartedHorseCount.ToString()));
					tn.Nodes.Add(t2);

					System.Windows.Forms.TreeNode t3 = new TreeNode(string.Format("馬名： {0}",recentBigPrizeWinInformation.HorseName.Trim()));
					tn.Nodes.Add(t3);

					treeView1.Nodes.Add(tn);
				}
			}
			// Expanded so every race's details are visible without clicking.
			treeView1.ExpandAll();
		}

		/// <summary>
		/// 初勝利情報の表示
		/// </summary>
		private void ConstructFirstWinRaceTreeView()
		{
			treeView3.Nodes.Clear();
			string[] courseNm = new string[]{"平地","障害"};
			for(int i= 0; i < ks.FirstWinRaceInformation.Length; i++)
			{
				Caldavio.Code.FirstWinInformationClass info = ks.FirstWinRaceInformation[i];
				if(info.RaceNumber != 0)			// 0以外は意味を持つ
				{
					// The root label comes from the entry's position, not its content: index 0 is
					// labelled 平地 and index 1 障害.
					System.Windows.Forms.TreeNode tn = new TreeNode(courseNm[i]);
					string raceData = string.Format("{0} {1} {2}回 {3}日 {4}R",
						info.RaceDate.ToString("yyyy/MM/dd"),
						info.RaceLocation.RaceLocationName,
						info.RaceTime.ToString(),
						info.RaceDay.ToString(),
						info.RaceNumber.ToString());
					// Unlike the recent-wins tree, the race summary is a child here, under the
					// course-type root.
					System.Windows.Forms.TreeNode t1 = new TreeNode(string.Format(raceData));
					tn.Nodes.Add(t1);

					System.Windows.Forms.TreeNode t2 = new TreeNode(string.Format("出走頭数： {0}",info.StartedHorseCount.ToString()));
					tn.Nodes.Add(t2);

					System.Windows.Forms.TreeNode t3 = new TreeNode(string.Format("馬名： {0}",info.HorseName.Trim()));
					tn.Nodes.Add(t3);

					treeView3.Nodes.Add(tn);
				}
			}
			treeView3.ExpandAll();
		}

		/// <summary>
		/// 初騎乗情報の表示
		/// </summary>
		private void ConstructFirstRidingRaceTreeView()
		{
			treeView2.Nodes.Clear();
			string[] courseNm = new string[]{"平地","障害"};
			for(int i= 0; i < ks.FirstRidingRaceInformation.Length; i++)
			{
				Caldavio.Code.FirstRidingHorseInformationClass info = ks.FirstRidingRaceInformation[i];
				if(info.RaceNumber != 0)			// 0以外は意味を持つ
				{
					// Same index-based root labelling as the first-win tree.
					System.Windows.Forms.TreeNode tn = new TreeNode(courseNm[i]);
					string raceData = string.Format("{0} {1} {2}回 {3}日 {4}R",
						info.RaceDate.ToString("yyyy/MM/dd"),
						info.RaceLocation.RaceLocationName,
						info.RaceTime.ToString(),
						info.RaceDay.ToString(),
						info.RaceNumber.ToString());
					System.Windows.Forms.TreeNode t1 = new TreeNode(string.Format(raceData));
					tn.Nodes.Add(t1);

					System.Windows.Forms.TreeNode t2 = new TreeNode(string.Format("出走頭数： {0}",info.StartedHorseCount.ToString()));
					tn.Nodes.Add(t2);

					System.Windows.Forms.TreeNode t3 = new TreeNode(string.Format("馬名： {0}",info.HorseName.Trim()));
					tn.Nodes.Add(t3);

					// Only the first-ride tree adds this fourth child with the final placing.
					System.Windows.Forms.TreeNode t4 = new TreeNode(string.Format("確定着順： {0}",info.FinalRanking.ToString()));
					tn.Nodes.Add(t4);

					treeView2.Nodes.Add(tn);
				}
			}
			treeView2.ExpandAll();
		}
		#endregion

		#region 基本情報リストビューの構築
		/// <summary>
		/// 基本情報リストビューの構築
		/// </summary>
		private void ConstructJockeyInformationListView()
		{
			listView1.Items.Clear();

			string[] lvitems = new string[2];
			lvitems[0] = "カナ";
			// Trim, then one Replace pass that turns each pair of spaces into one: two spaces
			// become one, but four become two.
			string jockeyNameKana = ks.JockeyNameKana.Trim();
			jockeyNameKana = jockeyNameKana.Replace("  "," ");
			lvitems[1] =  jockeyNameKana;
			listView1.Items.Add(new ListViewItem(lvitems));

			lvitems[0] = "生年月日";
			lvitems[1] =  ks.BirthDay.ToString("yyyy/MM/dd");
			listView1.Items.Add(new ListViewItem(lvitems));

			lvitems[0] = "性別";
			lvitems[1] =  ks.GenderClassification.GenderString;
			listView1.Items.Add(new ListViewItem(lvitems));

			lvitems[0] = "騎手免許交付年月日";
			// DateTime.MinValue is treated as no date and shown as the placeholder 0000/00/00
			// instead of a formatted minimum date.
			if(ks.JockeyLicenseDeliveryDate != DateTime.MinValue)
			{
				lvitems[1] =  ks.JockeyLicenseDeliveryDate.ToString("yyyy/MM/dd");
			}
			else
			{
				lvitems[1] =  "0000/00/00";
			}
			listView1.Items.Add(new ListViewItem(lvitems));

			lvitems[0] = "騎手免許抹消年月日";
			// Same rule for the deletion date.
			if(ks.JockeyLicenseDeletionDate != DateTime.MinValue)
			{
				lvitems[1] =  ks.JockeyLicenseDeletionDate.ToString("yyyy/MM/dd");
			}
			else
			{
				lvitems[1] =  "0000/00/00";
			}
			listView1.Items.Add(new ListViewItem(lvitems));

			lvitems[0] = "所属調教師名";
			lvitems[1] =  ks.TrainerAffiliatingNameAbbreviation;
			listView1.Items.Add(new ListViewItem(lvitems));

			lvitems[0] = "平地本賞金合計";
			// Every prize and placing row reads element 2 of ScoreInformation, so that array needs
			// at least three entries. Amounts use "#,##0": 1234567 shows as 1,234,567 and 0 as 0.
			lvitems[1] =  ks.ScoreInformation[2].FlatMainPrizeTotal.ToString("#,##0");
			listView1.Items.Add(new ListViewItem(lvitems));

			lvitems[0] = "障害本賞金合計";
			lvitems[1] =  ks.ScoreInformation[2].ObstacleMainPrizeTotal.ToString("#,##0");
			listView1.Items.Add(new ListViewItem(lvitems));

			lvitems[0] = "平地付加賞金合計";
			lvitems[1] =  ks.ScoreInformation[2].FlatAdditionalPrizeTotal.ToString("#,##0");
			listView1.Items.Add(new ListViewItem(lvitems));

			lvitems[0] = "障害付加賞金合計";
			lvitems[1] =  ks.ScoreInformation[2].ObstacleAdditionalPrizeTotal.ToString("#,##0");
			listView1.Items.Add(new ListViewItem(lvitems));

			lvitems[0] = "平地1着回数";
			// FlatRankingCount indexes 0, 1 and 2 fill the first-, second- and third-place rows;
			// ObstacleRankingCount below follows the same order.
			lvitems[1] =  ks.ScoreInformation[2].FlatRankingCount[0].ToString();
			listView1.Items.Add(new ListViewItem(lvitems));

			lvitems[0] = "平地2着回数";
			lvitems[1] =  ks.ScoreInformation[2].FlatRankingCount[1].ToString();
			listView1.Items.Add(new ListViewItem(lvitems));

			lvitems[0] = "平地3着回数";
			lvitems[1] =  ks.ScoreInformation[2].FlatRankingCount[2].ToString();
			listView1.Items.Add(new ListViewItem(lvitems));

			lvitems[0] = "障害1着回数";
			lvitems[1] =  ks.ScoreInformation[2].ObstacleRankingCount[0].ToString();
			listView1.Items.Add(new ListViewItem(lvitems));

			lvitems[0] = "障害2着回数";
			lvitems[1] =  ks.ScoreInformation[2].ObstacleRankingCount[1].ToString();
			listView1.Items.Add(new ListViewItem(lvitems));

			lvitems[0] = "障害3着回数";
			lvitems[1] =  ks.ScoreInformation[2].ObstacleRankingCount[2].ToString();
			listView1.Items.Add(new ListViewItem(lvitems));
		}
		#endregion

		#region リストビューの列情報構築
		/// <summary>
		/// リストビューの列情報構築
		/// </summary>
		private void ConstructListViewColumns()
		{
			listView1.Columns.Clear();
			// Widths are looked up through the enum, so each header stays paired with its own
			// entry in the width array.
			listView1.Columns.Add("項目",				jockeyInformationListViewColumnsSizes[(int)EnumerationListViewColumns.Key],HorizontalAlignment.Left);
			listView1.Columns.Add("データ",				jockeyInformationListViewColumnsSizes[(int)EnumerationListViewColumns.Value],HorizontalAlignment.Left);
		}
		#endregion

		#region KSプロパティ
		/// <summary>
		/// KS
		/// </summary>
		public KSClass KS
		{
			// Returns the same record that was passed to the constructor.
			get{ return ks; }
		}
		#endregion
	}
}
