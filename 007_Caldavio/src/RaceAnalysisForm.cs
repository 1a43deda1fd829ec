/*
 * Shows a race's header details and, when its analyze flag is set, turns the loaded odds into
 * analysis tables and ticket-candidate lists. The constructor builds the controls, subscribes
 * Reload to the race details form's ReloadEvent and calls SetRaceData. Reload later repeats
 * SetRaceData with fresh race, rating and odds objects for the same stored date, location and race
 * number. SetRaceData loads whatever is missing and fills the header labels. It then runs the
 * bracket-quinella, quinella, exacta and trio analyses, makes sure the main form holds a bet form
 * for this race, and raises ReloadRaceBetEvent with every candidate list. The Load handler reads
 * the odds state that SetRaceData stored and uses it, with the license flags and the runner count,
 * to decide which panels and lists are visible.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JVLinkOperation;
using Caldavio.Code;
using DictionaryComparer = Caldavio.Code.DictionaryComparer;
using Caldavio.Code.NumberCombination;
using Caldavio.Code.Odds;
using Caldavio.EventArg;
using Caldavio.RACE;
using Caldavio.RCOV;
using Caldavio.OB30;
using Caldavio.RA;
using Caldavio.SE;
using Caldavio.UM;
using Caldavio.KS;
using Caldavio.O1;
using Caldavio.O2;
using Caldavio.O4;
using Caldavio.O5;
using Caldavio.Wait;

namespace Caldavio
{
	/// <summary>
	/// レース分析フォームクラス
	/// </summary>
    public class RaceAnalysisForm : Form
    {
        #region 列挙型定義
        /// <summary>
        /// 分析テンポラリリストビュー列情報列挙型
        /// </summary>
        public enum EnumerationAnalysisTempListViewColumns
        {
            /// <summary>
            /// Column positions of a five-column candidate table, in the order of the five strings
            /// each candidate row is built from: number, combination, odds, axis-degree mark,
            /// ratio.
            /// </summary>
            Number = 0,               // 番号
            NumberCombination,        // 組番
            Odds,                     // オッズ
            AxisDegree,               // 軸馬度
            Percentage,               // 割合
        }

        /// <summary>
        /// 枠連分析リストビュー１列情報列挙型
        /// </summary>
        public enum EnumerationBracketQuinellaAnalysisListView1Columns
        {
            Number = 0,               // 番号
            BracketQuinella,          // 枠連
            Odds,                     // オッズ
            AxisDegree,               // 軸馬度
            Percentage,               // 割合
        }

        /// <summary>
        /// 枠連分析リストビュー２列情報列挙型
        /// </summary>
        public enum EnumerationBracketQuinellaAnalysisListView2Columns
        {
            /// <summary>
            /// Eleven positions matching the per-horse rows. Slot 6 carries the axis-rate ranking
            /// and slot 10 the vectorial-index ranking; slots 7 and 8 always receive empty strings.
            /// </summary>
            HorseNumber = 0,          // 馬番
            Bracket,                  // 枠
            Odds,                     // オッズ
            PopularOrder,             // 人気順位
            PopularMark,              // 人気マーク
            AxisRate,                 // 軸率
            Order,                    // 順位
            None1,                    // 補充値１
            None2,                    // 補充値２
            VectorialIndex,           // ベクトル指数
            PopularDegree,            // 人気度
        }

        /// <summary>
        /// 馬連分析リストビュー３列情報列挙型
        /// </summary>
        public enum EnumerationBracketQuinellaAnalysisListView3Columns
        {
            /// <summary>
            /// Same five positions as the bracket candidate table; the quinella candidate list
            /// listView3 is filled in this layout.
            /// </summary>
            Number = 0,               // 番号
            BracketQuinella,          // 枠連
            Odds,                     // オッズ
            AxisDegree,               // 軸馬度
            Percentage,               // 割合
        }

        /// <summary>
        /// 馬連分析リストビュー４列情報列挙型
        /// </summary>
        public enum EnumerationBracketQuinellaAnalysisListView4Columns
        {
            HorseNumber = 0,          // 馬番
            Bracket,                  // 枠
            Odds,                     // オッズ
            PopularOrder,             // 人気順位
            PopularMark,              // 人気マーク
            AxisRate,                 // 軸率
            Order,                    // 順位
            None1,                    // 補充値１
            None2,                    // 補充値２
            VectorialIndex,           // ベクトル指数
            PopularDegree,            // 人気度
        }

        /// <summary>
        /// オッズリストビューテンポラリ列情報列挙型
        /// </summary>
        public enum EnumerationOddsListViewColumns
        {
            /// <summary>
            /// Three positions for a numbered key/value row.
            /// </summary>
            Number = 0,               // 番号
            Key,                      // キー
            Value,                    // 値
        }
        #endregion
        #region コントロールの宣言
        private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        /// <summary>
        /// listView1 and listView2 hold the bracket-quinella candidate and per-horse tables, and
        /// listView3 and listView4 hold the quinella ones; all four are public fields.
        /// </summary>
        public ListView listView1;
        public ListView listView2;
        public ListView listView3;
        public ListView listView4;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created once in the constructor and used both to subscribe and to unsubscribe Reload on
        /// the race details form's ReloadEvent.
        /// </summary>
        private RaceDetailsForm.ReloadEventHandler reloadEventHandler;
        #endregion
        #region イベントの宣言
        /// <summary>
        /// Raised at the end of an analysed SetRaceData run with the RA record and the normal and
        /// extended candidate lists for all four ticket types; no event is raised when the analyze
        /// flag is false.
        /// </summary>
        public event ReloadRaceBetEventHandler ReloadRaceBetEvent;
        #endregion
        #region デリゲート宣言
        public delegate void ReloadRaceBetEventHandler(object sender, RaceAnalysisEventArgsClass e);
        #endregion
        #region メンバ変数の宣言
        /// <summary>
        /// label10 sits inside panel1 behind the two bracket list views, because it was added to
        /// the panel after them. Its eight-runner notice only shows once the Load handler hides
        /// those lists.
        /// </summary>
        private Label label10;
        /// <summary>
        /// label11/linkLabel1 and label12/linkLabel2 lie on the tab pages underneath the
        /// fill-docked panels. The license notice and purchase link are covered while a panel is
        /// visible and appear when Load keeps that panel hidden.
        /// </summary>
        private Label label11;
        private Label label12;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;

        /// <summary>
        /// Each panel holds one tab's pair of list views and is hidden or shown as a whole by the
        /// license checks in the Load handler.
        /// </summary>
        private Panel panel1;
        private Panel panel2;

        /// <summary>
        /// メインフォーム
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// レース詳細フォーム
        /// </summary>
        private RaceDetailsForm raceDetailsForm;

        /// <summary>
        /// レース日
        /// </summary>
        private DateTime raceDate;

        /// <summary>
        /// レース場
        /// </summary>
        private RaceLocationContainer raceLocation;

        /// <summary>
        /// レース番
        /// </summary>
        private int raceNumber;

        /// <summary>
        /// RACEクラス
        /// </summary>
        private RACEClass race;

        /// <summary>
        /// RCOVクラス
        /// </summary>
        private RCOVClass rcov;
        /// <summary>
        /// OB30クラス
        /// </summary>
        private OB30Class ob30;

        /// <summary>
        /// RAレース場クラス
        /// </summary>
        private RALocationClass raLocation;

        /// <summary>
        /// SEレース場クラス
        /// </summary>
        private SELocationClass seLocation;

        /// <summary>
        /// UMクラスのコレクション
        /// </summary>
        private UMCollectionClass ums;

        /// <summary>
        /// KSクラスのコレクション
        /// </summary>
        private KSCollectionClass kss;

        /// <summary>
        /// O1クラス
        /// </summary>
        private O1Class o1;

        /// <summary>
        /// O2クラス
        /// </summary>
        private O2Class o2;

        /// <summary>
        /// O4クラス
        /// </summary>
        private O4Class o4;

        /// <summary>
        /// O5クラス
        /// </summary>
        private O5Class o5;

        /// <summary>
        /// 人気マーク配列
        /// </summary>
        public static readonly string[] POPULAR_MARK = {
                                                           "◎",
                                                           "○",
                                                           "●",
                                                           "△",
                                                           "▲",
                                                           "×",
                                                           "",
                                                       };

        // 枠連分析リストビューカラム幅配列
        private readonly int[] BRACKETQUINELLA_ANALYSIS_LISTVIEW1_COLUMN_SIZES
            = new int[]
              {
                  33, 70, 60, 50, 50,
              };

        /// <summary>
        /// Widths for the eleven columns of listView2, in column order; the two 10-pixel entries
        /// belong to the narrow, empty-headed columns at positions 7 and 8.
        /// </summary>
        private readonly int[] BRACKETQUINELLA_ANALYSIS_LISTVIEW2_COLUMN_SIZES
            = new int[]
              {
                  30, 30, 70, 60, 50, 70, 50, 10, 10, 80, 65,
              };

        /// <summary>
        /// Widths for listView3, the quinella candidate table, which shares the five-column layout
        /// of listView1.
        /// </summary>
        private readonly int[] BRACKETQUINELLA_ANALYSIS_LISTVIEW3_COLUMN_SIZES
            = new int[]
              {
                  33, 70, 60, 50, 50,
              };

        /// <summary>
        /// Widths for listView4, the per-horse quinella table, in the same eleven-column layout as
        /// listView2.
        /// </summary>
        private readonly int[] BRACKETQUINELLA_ANALYSIS_LISTVIEW4_COLUMN_SIZES
            = new int[]
              {
                  30, 30, 70, 60, 50, 70, 50, 10, 10, 80, 65,
              };
        #endregion

        /// <summary>
        /// コンストラクタメソッド
        /// </summary>
        /// <param name="race">RACEクラスのインスタンス参照</param>
        /// <param name="rcov">RCOVクラスのインスタンス参照</param>
        /// <param name="ob30">OB30クラスのインスタンス参照</param>
        /// <param name="raceDate">レース日</param>
        /// <param name="raceLocation">場所クラスのインスタンス参照</param>
        /// <param name="raceNumber">レース番</param>
        /// <param name="raceDetailsForm">レース詳細フォームのインスタンス参照</param>
        /// <param name="mainForm">メインフォームのインスタンス参照</param>
        /// <param name="analyzeFlag">分析</param>
        public RaceAnalysisForm(RACEClass race, RCOVClass rcov, OB30Class ob30, DateTime raceDate, RaceLocationContainer raceLocation, int raceNumber, RaceDetailsForm raceDetailsForm, MainForm mainForm, bool analyzeFlag)
		{
			// 必須
			InitializeComponent();
            // メインフォーム
            this.mainForm = mainForm;
            // レース詳細フォーム
            this.raceDetailsForm = raceDetailsForm;
            // リロードイベントハンドラ
            reloadEventHandler = new RaceDetailsForm.ReloadEventHandler(Reload);
            // イベントを関連付ける
            AssignEvents(raceDetailsForm);
            // レース情報
            this.race = race;
            // レーティング情報
            this.rcov = rcov;
            // オッズ情報
            this.ob30 = ob30;

            #region リストビューの初期化
            // 枠連分析リストビューの初期化
            ConstructBracketQuinellaAnalysisListViewsColumn();
            #endregion

			// 情報の設定
            SetRaceData(raceDate, raceLocation, raceNumber, analyzeFlag);
		}

        #region プロパティ定義
        /// <summary>
        /// メインフォーム
        /// </summary>
        public Form MainForm
        {
            // Typed as Form although the field holds a MainForm, so callers that need MainForm
            // members must cast.
            get { return (mainForm); }
        }

        /// <summary>
        /// レース詳細フォーム
        /// </summary>
        public RaceDetailsForm RaceDetailsForm
        {
            get { return (raceDetailsForm); }
        }

        /// <summary>
        /// レース日
        /// </summary>
        public DateTime RaceDate
        {
            // SetRaceData stores the race date, location and number, and Reload passes the stored
            // values straight back in, so they keep the values given to the constructor.
            get { return (raceDate); }
        }

        /// <summary>
        /// レース場
        /// </summary>
        public RaceLocationContainer RaceLocation
        {
            get { return (raceLocation); }
        }

        /// <summary>
        /// レース番
        /// </summary>
        public int RaceNumber
        {
            get { return (raceNumber); }
        }

        /// <summary>
        /// RACEクラス
        /// </summary>
        public RACEClass Race
        {
            get { return (race); }
        }

        /// <summary>
        /// RCOVクラス
        /// </summary>
        public RCOVClass RCOV
        {
            get { return (rcov); }
        }

        /// <summary>
        /// RAレース場クラス
        /// </summary>
        public RALocationClass RALocation
        {
            // Holds the RA race-location object that SetRaceData looks up for the stored location;
            // each analysed or unanalysed SetRaceData run replaces it.
            get { return (raLocation); }
        }
        #endregion

        /// <summary>
        /// リソースを解放するメソッド
        /// </summary>
        /// <param name="disposing">マネージリソースを解放する場合はtrue</param>
        protected override void Dispose(bool disposing)
        {
            // イベントハンドラを解除
            if (mainForm != null)
            {
                // The handler is removed from the race details form it was added to in the
                // constructor, before that field is cleared a few lines below.
                ReleaseEvents(raceDetailsForm);
            }
            // イベントの解除
            ReloadRaceBetEvent = null;
            // メインフォーム
            mainForm = null;
            // レース詳細フォーム
            raceDetailsForm = null;
            // レース場
            raceLocation = null;
            // RACEクラス
            race = null;
            // RCOVクラス
            rcov = null;
            // OB30クラス
            ob30 = null;
            // RAレース場クラス
            raLocation = null;
            // SEレース場クラス
            seLocation = null;
            // UMクラスコレクション
            ums = null;
            // KSクラスコレクション
            kss = null;
            // O1クラス
            o1 = null;
            // O2クラス
            o2 = null;
            // O4クラス
            o4 = null;
            // O5クラス
            o5 = null;

            // Every field above is cleared whether disposing is true or false. Because mainForm is
            // cleared, a second Dispose call skips the unsubscribe. Only the designer container,
            // which owns toolTip1, is disposed, and only when disposing is true.
            if (disposing)
            {
                // リソースが残っている場合は開放する
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// Designer layout: a fixed tool window with five header labels, two legend labels and a
        /// two-tab control. Each tab has a fill-docked panel with a five-column candidate list on
        /// the left and an eleven-column per-horse list on the right. Each tab also has a
        /// bottom-docked status label and a license notice with a purchase link lying under the
        /// panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RaceAnalysisForm));
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.listView2 = new System.Windows.Forms.ListView();
            this.label10 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.listView3 = new System.Windows.Forms.ListView();
            this.listView4 = new System.Windows.Forms.ListView();
            this.label7 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(4, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(476, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "情報";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(4, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(476, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "情報";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(4, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(156, 16);
            this.label4.TabIndex = 4;
            this.label4.Text = "情報";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(164, 44);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(156, 16);
            this.label5.TabIndex = 2;
            this.label5.Text = "情報";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(324, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(156, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "情報";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabControl1.Location = new System.Drawing.Point(4, 76);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(856, 400);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 7;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.linkLabel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(848, 371);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "枠連分析";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listView1);
            this.panel1.Controls.Add(this.listView2);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(848, 355);
            this.panel1.TabIndex = 2;
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(4, 6);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(292, 343);
            this.listView1.TabIndex = 4;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // listView2
            // 
            this.listView2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listView2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView2.FullRowSelect = true;
            this.listView2.GridLines = true;
            this.listView2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView2.HideSelection = false;
            this.listView2.Location = new System.Drawing.Point(300, 6);
            this.listView2.MultiSelect = false;
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(544, 343);
            this.listView2.TabIndex = 3;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(388, 174);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(286, 15);
            this.label10.TabIndex = 5;
            this.label10.Text = "８頭以下の場合、枠連分析は表示されません。";
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label6.Location = new System.Drawing.Point(0, 355);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(848, 16);
            this.label6.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(256, 177);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(325, 15);
            this.label11.TabIndex = 6;
            this.label11.Text = "この機能に対するライセンスがないため表示できません。";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(377, 204);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(92, 15);
            this.linkLabel1.TabIndex = 7;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "ライセンス購入";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.linkLabel2);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(848, 371);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "馬連分析";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.listView3);
            this.panel2.Controls.Add(this.listView4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(848, 355);
            this.panel2.TabIndex = 3;
            // 
            // listView3
            // 
            this.listView3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listView3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView3.FullRowSelect = true;
            this.listView3.GridLines = true;
            this.listView3.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView3.HideSelection = false;
            this.listView3.Location = new System.Drawing.Point(4, 6);
            this.listView3.MultiSelect = false;
            this.listView3.Name = "listView3";
            this.listView3.Size = new System.Drawing.Size(292, 345);
            this.listView3.TabIndex = 6;
            this.listView3.UseCompatibleStateImageBehavior = false;
            this.listView3.View = System.Windows.Forms.View.Details;
            // 
            // listView4
            // 
            this.listView4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listView4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView4.FullRowSelect = true;
            this.listView4.GridLines = true;
            this.listView4.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView4.HideSelection = false;
            this.listView4.Location = new System.Drawing.Point(300, 6);
            this.listView4.MultiSelect = false;
            this.listView4.Name = "listView4";
            this.listView4.Size = new System.Drawing.Size(544, 345);
            this.listView4.TabIndex = 5;
            this.listView4.UseCompatibleStateImageBehavior = false;
            this.listView4.View = System.Windows.Forms.View.Details;
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label7.Location = new System.Drawing.Point(0, 355);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(848, 16);
            this.label7.TabIndex = 2;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(256, 177);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(325, 15);
            this.label12.TabIndex = 7;
            this.label12.Text = "この機能に対するライセンスがないため表示できません。";
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(377, 204);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(92, 15);
            this.linkLabel2.TabIndex = 8;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "ライセンス購入";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.White;
            this.label8.ForeColor = System.Drawing.Color.LightGray;
            this.label8.Location = new System.Drawing.Point(680, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 16);
            this.label8.TabIndex = 8;
            this.label8.Text = "文字";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(732, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(112, 16);
            this.label9.TabIndex = 9;
            this.label9.Text = "取消の場合の表示";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RaceAnalysisForm
            // 
            this.ClientSize = new System.Drawing.Size(864, 478);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RaceAnalysisForm";
            this.Text = "レース分析";
            this.Load += new System.EventHandler(this.RaceAnalysisForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// レースアナリシスフォームロードイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void RaceAnalysisForm_Load(object sender, EventArgs e)
        {
            // いったんパネルを表示しない
            panel1.Visible = false;
            // Both panels start hidden, and each license flag can only turn a panel on, so the
            // order of the checks below does not matter. panel1 needs the bracket-quinella flag;
            // any one of the quinella, place or trio flags shows panel2.
            panel2.Visible = false;

            // ライセンスに合わせてパネルを表示する
            #region ライセンスに合わせてパネルを表示する
            // 枠連
            if (Ldl.ServerCertification.License.LicenseClass.IsBracketQuinella)
            {
                // 枠連分析を表示する
                panel1.Visible = true;
            }
            // 馬連
            if (Ldl.ServerCertification.License.LicenseClass.IsQuinella)
            {
                // 馬連分析を表示する
                panel2.Visible = true;
            }
            // 複勝
            if (Ldl.ServerCertification.License.LicenseClass.IsPlace)
            {
                // 馬連分析を表示する
                panel2.Visible = true;
            }
            // 三連複
            if (Ldl.ServerCertification.License.LicenseClass.IsTrio)
            {
                // 馬連分析を表示する
                panel2.Visible = true;
            }
            #endregion

            // 頭数について
            #region 頭数について
            if (o1.RegisteredHorseCount > 0 && o1.RegisteredHorseCount <= 8)
            {
                // ８頭以下の場合は枠連分析を表示しないようにする
                listView1.Visible = false;
                // o1 is only set by SetRaceData, which the constructor runs before Load fires. A
                // registered count from 1 to 8 hides both bracket lists and so uncovers label10's
                // notice; a count of 0 leaves them visible.
                listView2.Visible = false;
            }
            #endregion
        }

        #region イベントハンドラの追加
        /// <summary>
        /// イベントハンドラをアタッチするメソッド
        /// </summary>
        /// <param name="mdiParentForm">メインフォームのインスタンス参照</param>
        private void AssignEvents(Form mdiParentForm)
        {
            // Subscribes through the raceDetailsForm field, so the constructor has to assign that
            // field before calling here.
            raceDetailsForm.ReloadEvent += reloadEventHandler;
        }
        #endregion
        #region イベントハンドラの削除
        /// <summary>
        /// イベントハンドラを解除するメソッド
        /// </summary>
        /// <param name="raceDetailsForm">レース詳細フォームのインスタンス参照</param>
        private void ReleaseEvents(RaceDetailsForm raceDetailsForm)
        {
            if (raceDetailsForm != null)
            {
                // Removing the same delegate instance that AssignEvents added detaches Reload, so
                // later ReloadEvent raises no longer reach this form; a null form is passed over.
                raceDetailsForm.ReloadEvent -= reloadEventHandler;
            }
        }
        #endregion
        #region レース詳細フォームのオッズ情報取得イベントハンドラ
        /// <summary>
        /// レース詳細フォームオッズ情報取得イベントハンドラメソッド
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">オッズ情報取得イベント引数</param>
        private void Reload(object sender, OddsInformationEventArgsClass e)
        {
            // レースクラスのインスタンス参照
            race = e.RACE;
            // レーティングクラスのインスタンス参照
            rcov = e.RCOV;
            // オッズクラスのインスタンス参照
            ob30 = e.OB30;

            // レース情報、オッズ情報の設定
            SetRaceData(raceDate, raceLocation, raceNumber, e.AnalyzeFlag);
        }
        #endregion

        #region リストビューの初期化メソッド
        /// <summary>
        /// 枠連分析リストビューをセットアップするメソッド
        /// </summary>
        private void ConstructBracketQuinellaAnalysisListViewsColumn()
        {
            // 枠連分析リストビュー１
            listView1.Columns.Clear();
            // Columns are cleared first so the fixed order below can be rebuilt without
            // duplicates. Header order matches the positions of the strings written into each row,
            // and each width comes from the same index of the matching size array.
            listView1.Columns.Add("No.", BRACKETQUINELLA_ANALYSIS_LISTVIEW1_COLUMN_SIZES[0], HorizontalAlignment.Center);
            listView1.Columns.Add("枠連", BRACKETQUINELLA_ANALYSIS_LISTVIEW1_COLUMN_SIZES[1], HorizontalAlignment.Center);
            listView1.Columns.Add("オッズ", BRACKETQUINELLA_ANALYSIS_LISTVIEW1_COLUMN_SIZES[2], HorizontalAlignment.Right);
			listView1.Columns.Add("軸度", BRACKETQUINELLA_ANALYSIS_LISTVIEW1_COLUMN_SIZES[3], HorizontalAlignment.Left);
			listView1.Columns.Add("比率", BRACKETQUINELLA_ANALYSIS_LISTVIEW1_COLUMN_SIZES[4], HorizontalAlignment.Right);

            // 枠連分析リストビュー２
            listView2.Columns.Clear();
            // The two empty-headed columns at positions 7 and 8 keep the ranking columns in the
            // slots that the row arrays use; every row writes empty strings into them.
            listView2.Columns.Add("番", BRACKETQUINELLA_ANALYSIS_LISTVIEW2_COLUMN_SIZES[0], HorizontalAlignment.Center);
            listView2.Columns.Add("枠", BRACKETQUINELLA_ANALYSIS_LISTVIEW2_COLUMN_SIZES[1], HorizontalAlignment.Center);
            listView2.Columns.Add("オッズ", BRACKETQUINELLA_ANALYSIS_LISTVIEW2_COLUMN_SIZES[2], HorizontalAlignment.Right);
			listView2.Columns.Add("人気順", BRACKETQUINELLA_ANALYSIS_LISTVIEW2_COLUMN_SIZES[3], HorizontalAlignment.Right);
			listView2.Columns.Add("マーク", BRACKETQUINELLA_ANALYSIS_LISTVIEW2_COLUMN_SIZES[4], HorizontalAlignment.Right);
			listView2.Columns.Add("軸率", BRACKETQUINELLA_ANALYSIS_LISTVIEW2_COLUMN_SIZES[5], HorizontalAlignment.Right);
			listView2.Columns.Add("順位", BRACKETQUINELLA_ANALYSIS_LISTVIEW2_COLUMN_SIZES[6], HorizontalAlignment.Right);
			listView2.Columns.Add("", BRACKETQUINELLA_ANALYSIS_LISTVIEW2_COLUMN_SIZES[7], HorizontalAlignment.Left);
			listView2.Columns.Add("", BRACKETQUINELLA_ANALYSIS_LISTVIEW2_COLUMN_SIZES[8], HorizontalAlignment.Left);
			listView2.Columns.Add("指数", BRACKETQUINELLA_ANALYSIS_LISTVIEW2_COLUMN_SIZES[9], HorizontalAlignment.Right);
			listView2.Columns.Add("人気度", BRACKETQUINELLA_ANALYSIS_LISTVIEW2_COLUMN_SIZES[10], HorizontalAlignment.Right);

            // 馬連分析リストビュー１
            listView3.Columns.Clear();
            // The quinella tab reuses the bracket layout: listView3 is the five-column candidate
            // list and listView4 the eleven-column per-horse list.
            listView3.Columns.Add("No.", BRACKETQUINELLA_ANALYSIS_LISTVIEW3_COLUMN_SIZES[0], HorizontalAlignment.Center);
            listView3.Columns.Add("馬連", BRACKETQUINELLA_ANALYSIS_LISTVIEW3_COLUMN_SIZES[1], HorizontalAlignment.Center);
            listView3.Columns.Add("オッズ", BRACKETQUINELLA_ANALYSIS_LISTVIEW3_COLUMN_SIZES[2], HorizontalAlignment.Right);
            listView3.Columns.Add("軸度", BRACKETQUINELLA_ANALYSIS_LISTVIEW3_COLUMN_SIZES[3], HorizontalAlignment.Left);
			listView3.Columns.Add("比率", BRACKETQUINELLA_ANALYSIS_LISTVIEW3_COLUMN_SIZES[4], HorizontalAlignment.Right);

            // 馬連分析リストビュー２
            listView4.Columns.Clear();
            listView4.Columns.Add("番", BRACKETQUINELLA_ANALYSIS_LISTVIEW4_COLUMN_SIZES[0], HorizontalAlignment.Center);
            listView4.Columns.Add("枠", BRACKETQUINELLA_ANALYSIS_LISTVIEW4_COLUMN_SIZES[1], HorizontalAlignment.Center);
            listView4.Columns.Add("オッズ", BRACKETQUINELLA_ANALYSIS_LISTVIEW4_COLUMN_SIZES[2], HorizontalAlignment.Right);
			listView4.Columns.Add("人気順", BRACKETQUINELLA_ANALYSIS_LISTVIEW4_COLUMN_SIZES[3], HorizontalAlignment.Right);
			listView4.Columns.Add("マーク", BRACKETQUINELLA_ANALYSIS_LISTVIEW4_COLUMN_SIZES[4], HorizontalAlignment.Right);
			listView4.Columns.Add("軸率", BRACKETQUINELLA_ANALYSIS_LISTVIEW4_COLUMN_SIZES[5], HorizontalAlignment.Right);
			listView4.Columns.Add("順位", BRACKETQUINELLA_ANALYSIS_LISTVIEW4_COLUMN_SIZES[6], HorizontalAlignment.Right);
			listView4.Columns.Add("", BRACKETQUINELLA_ANALYSIS_LISTVIEW4_COLUMN_SIZES[7], HorizontalAlignment.Left);
			listView4.Columns.Add("", BRACKETQUINELLA_ANALYSIS_LISTVIEW4_COLUMN_SIZES[8], HorizontalAlignment.Left);
			listView4.Columns.Add("指数", BRACKETQUINELLA_ANALYSIS_LISTVIEW4_COLUMN_SIZES[9], HorizontalAlignment.Right);
			listView4.Columns.Add("人気度", BRACKETQUINELLA_ANALYSIS_LISTVIEW4_COLUMN_SIZES[10], HorizontalAlignment.Right);
        }
        #endregion

        #region レース情報、オッズ情報の設定メソッド
        /// <summary>
        /// レース情報、オッズ情報を設定するメソッド
        /// </summary>
        /// <param name="raceDate">レース日</param>
        /// <param name="raceLocation">場所クラスのインスタンス参照</param>
        /// <param name="raceNumber">レース番</param>
        /// <param name="analyzeFlag">分析フラグ</param>
		private void SetRaceData(DateTime raceDate, RaceLocationContainer raceLocation, int raceNumber, bool analyzeFlag)
		{
			// レース日
            this.raceDate = raceDate;
			// レース場
            this.raceLocation = raceLocation;
			// レース番
            this.raceNumber = raceNumber;
			// RACEクラスのインスタンスがnullの場合
            if (race == null)
            {
                // RACEクラスのインスタンス生成
                race = new RACEClass(raceDate);
                // レース情報取得
                race.Load();
            }
            // RCOVクラスのインスタンスがnullの場合
            if (rcov == null)
            {
                // RCOVクラスのインスタンス生成
                rcov = new RCOVClass(raceDate);
                // レーティング情報取得
                rcov.Load();
            }
			// RAレース場クラスのインスタンス参照
            raLocation = race.RADate.GetRARaceLocation(raceLocation);
			// SEレース場クラスのインスタンス参照
            seLocation = race.SEDate.GetSERaceLocation(raceLocation);
			//　UMクラスのコレクション
            ums = rcov.UMs;
            // KSクラスのコレクション
            kss = rcov.KSs;
			// OB30クラスのインスタンスがnullの場合
            if (ob30 == null)
            {
                // OB30クラスのインスタンス生成
                ob30 = new OB30Class(raceDate, raceLocation, raLocation.RaceTime, raLocation.RaceDay, raceNumber);
                // オッズ情報取得
                ob30.Load(DateTime.MaxValue);
            }
            // O1クラス
            o1 = ob30.O1;
            // O2クラス
            o2 = ob30.O2;
            // O4クラス
            o4 = ob30.O4;
            // O5クラス
            o5 = ob30.O5;

            // レースクラス取得
            RAClass ra = raLocation.RAs[raceNumber - 1];
			// 発送時刻を文字列化
            string postTime = ra.PostTime.ToString("HH:mm");
			// タイトル
            label1.Text = ra.RaceTitleAbbreviation10.Trim();
			// 日付
            label2.Text = String.Format("{0}  [{1}]  {2} {3}R", new	object[]{raceDate.ToString("yyyy/MM/dd (ddd)"), postTime, raceLocation.RaceLocationName, raceNumber.ToString()});
			// 条件
            label3.Text = ra.RaceConditionCodeForShowFull;
			// トラックコード
            label4.Text = ra.TrackCode.TrackName;
			// 距離
            label5.Text = ra.Distance.ToString() + "m";
			// ツールチップセット
            toolTip1.SetToolTip(label1, label1.Text);
			// The header text above comes from raLocation.RAs[raceNumber - 1], so race numbers are
			// 1-based positions in that list. A new ob30 is built from raLocation's race time and
			// day, which is why raLocation is looked up before ob30. Each label's tooltip repeats
			// its own text, so text clipped by the fixed label widths can still be read.
			toolTip1.SetToolTip(label2, label2.Text);
			toolTip1.SetToolTip(label3, label3.Text);
			toolTip1.SetToolTip(label4, label4.Text);
			toolTip1.SetToolTip(label5, label5.Text);

            #region 分析
            // The four analyses run in a fixed order, and each one clears and fills only its own
            // tables and out lists. The bracket analysis also writes mainForm.Pattern.
            // CreateRaceBetFormInstance runs after all four and before the event is raised; when a
            // new bet form is needed, it passes this form and ob30 to the RaceBetForm constructor.
            if (analyzeFlag)
            {
                #region 枠連分析
                // 枠連分析結果コレクション
                ArrayList   bracketQuinellaAnalysisResults;
                // 枠連分析結果拡張コレクション
                ArrayList   bracketQuinellaAnalysisExpandedResults;

                // 枠連分析リストビューをセットアップ
                SetBracketQuinellaAnalysisListViews(out bracketQuinellaAnalysisResults, out bracketQuinellaAnalysisExpandedResults);
                #endregion
                #region 馬連分析
                // 馬連分析結果コレクション
                ArrayList   quinellaAnalysisResults;
                // 馬連分析結果拡張コレクション
                ArrayList   quinellaAnalysisExpandedResults;

                // 馬連分析リストビューをセットアップ
                SetQuinellaAnalysisListViews(out quinellaAnalysisResults, out quinellaAnalysisExpandedResults);
                #endregion
                #region 馬単分析
                // 馬単分析結果コレクション
                ArrayList   exactaAnalysisResults;

                // 馬単分析結果拡張コレクション
                ArrayList   exactaAnalysisExpandedResults;

                // 馬単分析リストビューをセットアップ
                SetExactaAnalysisListViews(out exactaAnalysisResults, out exactaAnalysisExpandedResults);
                #endregion
                #region 三連複分析
                // 三連複分析結果コレクション
                ArrayList   trioAnalysisResults;

                // 三連複分析結果拡張コレクション
                ArrayList   trioAnalysisExpandedResults;

                // 三連複分析リストビューをセットアップ
                SetTrioAnalysisListViews(out trioAnalysisResults, out trioAnalysisExpandedResults);

                #endregion

                // 馬券購入レースフォームのインスタンスを生成してプロパティに設定する
                #region 馬券購入レースフォームのインスタンスを生成してプロパティに設定する
                CreateRaceBetFormInstance(RaceDate, RaceLocation, RaceNumber);
				#endregion
                // イベントの発生
                #region 分析結果イベントの発生
				RaceAnalysisEventArgsClass      e
					= new RaceAnalysisEventArgsClass(
                            ra,
							bracketQuinellaAnalysisResults,
							quinellaAnalysisResults,
							exactaAnalysisResults,
							trioAnalysisResults,
							bracketQuinellaAnalysisExpandedResults,
							quinellaAnalysisExpandedResults,
							exactaAnalysisExpandedResults,
							trioAnalysisExpandedResults);
				// Handlers receive this form as sender. With no subscribers, the list views are
				// still filled and the bet form is still prepared.
				if (ReloadRaceBetEvent != null)
				{
					ReloadRaceBetEvent(this, e);
				}
                #endregion
			}
            else
            {
                // With the flag false, no list view is cleared or refilled and no event is raised.
                // Rows from an earlier analysed run stay on screen above the message on both tabs.
                string message = "オッズが取得できませんでした。オッズは通常、レース当日の午前9時から取得できます。";
                // 枠連分析
                label6.Text = message;
                // 馬連分析
                label7.Text = message;
            }
            #endregion
		}
		#endregion

        #region 馬券購入フォームのインスタンスを生成するメソッド
        /// <summary>
        /// 馬券購入レースフォームのインスタンスを生成するメソッド
        /// </summary>
        /// <param name="raceDate">レース日</param>
        /// <param name="raceLocation">場所クラスのインスタンス参照</param>
        /// <param name="raceNumber">レース番</param>
        private void CreateRaceBetFormInstance(DateTime raceDate, RaceLocationContainer raceLocation, int raceNumber)
        {
			// インスタンスを生成するかどうかのフラグ
            bool                createInstanceFlag = false;

            // メインフォームのインスタンスのエイリアス作成
            MainForm            mainForm = this.mainForm;

            #region メインフォームの馬券購入フォームのインスタンス参照の確認
            // メインフォームクラスの馬券購入フォームのインスタンス参照がnullの場合
            if (mainForm.RaceBetForm == null)
            {
                // インスタンスを生成する
                createInstanceFlag = true;
            }
            // 馬券購入フォームのIsDisposedプロパティがtrueの場合
            else if (mainForm.RaceBetForm.IsDisposed)
            {
                // インスタンスを生成する
                createInstanceFlag = true;
            }
            // 現在の馬券購入フォームが参照しているレースが違っている場合
            else if (mainForm.RaceBetForm.RaceDate != raceDate
                    || mainForm.RaceBetForm.RaceLocation.RaceLocationEnumeration != raceLocation.RaceLocationEnumeration
                    || mainForm.RaceBetForm.RaceNumber != raceNumber)
            {
                // 現在の馬券購入フォームのインスタンスを閉じる
                mainForm.RaceBetForm.Close();
                // インスタンスを生成する
                createInstanceFlag = true;
            }
            #endregion
            #region インスタンスの生成
			// インスタンスを生成する場合
            if (createInstanceFlag)
            {
				// WaitFormクラスのインスタンス生成
                WaitFormClass       waitFormClass = new WaitFormClass();
				// WaitFormクラスのWaitメソッドをコール
				waitFormClass.Wait();

                // A new bet form is built only when the main form has none, its form is disposed,
                // or it shows another race by date, location value or race number; in the last
                // case the old form is closed first. The wait form is resumed in finally, so it is
                // dismissed even if the RaceBetForm constructor throws, and the exception still
                // propagates. A reused form only gets its MDI parent and maximized state set again
                // below.
                try
                {
					// 馬券購入フォームをメインフォームクラスのRaceBetFormプロパティに代入
                    mainForm.RaceBetForm = new RaceBetForm(raceDate, raceLocation, raLocation.RaceTime, raLocation.RaceDay, raceNumber, ob30, this, mainForm);
                }
				finally
                {
					// WaitFormクラスのResumeメソッドをコール
                    waitFormClass.Resume();
                }
            }
			// 馬券購入フォームのMdiParentプロパティにメインフォームを代入
            mainForm.RaceBetForm.MdiParent = mainForm;
			// 馬券購入フォームをWindowState.Maximizedで表示
            mainForm.RaceBetForm.WindowState = FormWindowState.Maximized;
            #endregion
        }
        #endregion

        #region 馬連分析リストビューをセットアップするメソッド
        /// <summary>
        /// 馬連分析リストビューをセットアップするメソッド
        /// </summary>
        /// <param name="quinellaAnalysisResults">馬連分析結果コレクション</param>
        /// <param name="quinellaAnalysisExpandedResults">馬連分析結果拡張コレクション</param>
        private void SetQuinellaAnalysisListViews(out ArrayList quinellaAnalysisResults, out ArrayList quinellaAnalysisExpandedResults)
		{
            // 馬連分析結果コレクション
            quinellaAnalysisResults = new ArrayList();

            // 馬連リストビューのクリア
            listView3.Items.Clear();
            // Both quinella tables are emptied at the start of each run, so a Reload replaces rows
            // rather than appending them. The expanded out list is assigned before either exit of
            // the method, as C# requires for out parameters.
            listView4.Items.Clear();

            #region 馬連分析リストビューの作成

            // オッズコレクション
            ArrayList quinellaOdds = o2.QuinellaOddsArray;

            // 馬連の合計オッズ
            double quinellaTotalOdds = 0;

            // 集計件数カウンタ
            int totalOddsCounter = 0;
            // オッズの合計を算出
            #region 馬連の合計オッズを算出
            foreach (QuinellaOddsClass quinellaOddsClass in quinellaOdds)
            {
                // 上位48件まで
                if ((++totalOddsCounter) > 48)
                {
                    // Summing stops after 48 entries, the same count the table loop lists, so the
                    // total matches the listed rows and the ratio column adds up to about 100.
                    break;
                }

                // 合計オッズに加算
                quinellaTotalOdds += quinellaOddsClass.Odds.Odds;
            }
            #endregion

            // 馬連軸馬度用単勝人気配列
            int[]    oddsRankingHorseNumber = new int[6];

            // 人気順位カウンタ
            int i = -1;
            #region 単勝人気上位の馬番
            // 単勝オッズの人気順に馬番を取得する
            for (int ii = 0; ii < o1.WinOddsArray.Count; ++ii)
            {
                // 単勝オッズクラスのインスタンス
                WinOddsClass winOdds = (WinOddsClass)o1.WinOddsArray[ii];
                // 人気配列が埋まった場合
                if (i >= (oddsRankingHorseNumber.Length - 1))
                {
                    // The first six win-odds entries, in the array's own order, fill the six
                    // slots, and GetAxisDegreeMark maps slot n to POPULAR_MARK[n], so the first
                    // entry's horse gets ◎. With fewer than six entries the rest stay 0, which
                    // equals no combination number used here, because those numbers index arrays
                    // as number − 1.
                    break;
                }

                // 人気順位カウンタをインクリメント
                i++;

                // 人気配列に馬番を入れる
                oddsRankingHorseNumber[i] = winOdds.HorseNumber;
            }
            #endregion

            // 割合のコレクション
            ArrayList rates = new ArrayList();

            // 馬番毎のオッズ合計配列
            double[] horseOdds = new double[o1.RegisteredHorseCount];
            // 初期化
            for (int ii = 0; ii < horseOdds.Length; ++ii)
            {
                horseOdds[ii] = 0;
            }

            // 馬番毎の個数配列
            int[] horseCounters = new int[o1.RegisteredHorseCount];
            // 初期化
            for (int ii = 0; ii < horseOdds.Length; ++ii)
            {
                horseOdds[ii] = 0;
            }

            // 合計オッズ
            double totalOdds = 0;

            // 軸率の最大値
            double axisRateMax = -9999;
            // ベクトル指数の最小値
            double vectorialIndexMin = -9999;

            // カウンタ
            int counter = 0;
            #region 馬連のリストビュー作成ループ
            // 馬連オッズインスタンス
            for (int ii = 0; ii < quinellaOdds.Count; ++ii)
            {
                // 馬連オッズクラスのインスタンス参照
                QuinellaOddsClass quinellaOddsClass = (QuinellaOddsClass)quinellaOdds[ii];

                // カウンタをインクリメント
                counter++;
                // カウンタが48より大きい場合
                if (counter > 48)
                {
                    // At most 48 combinations are listed, numbered 1 to 48. Each row's share of
                    // the 48-row total goes into rates, and the ratio cells are filled after the
                    // loop from the reversed list, so row i shows the share of the row at the
                    // mirrored position. With odds 2.0, 3.0 and 5.0 (total 10), the shares are 20,
                    // 30 and 50, and the rows show 50.0, 30.0 and 20.0, each floored to one
                    // decimal.
                    break;
                }

                // 表示用配列を作成
                string[] items = new string[5];

                // 番号を設定
                items[0] = counter.ToString();
                // 馬番組を設定
                items[1] = quinellaOddsClass.NumberCombination.NumberCombinationString;
                // オッズ値を設定
                items[2] = quinellaOddsClass.Odds.Odds.ToString("0.0");

                // 単勝人気配列と馬番組から軸馬度マークを取得して設定
                items[3] = GetAxisDegreeMark(oddsRankingHorseNumber, quinellaOddsClass.NumberCombination);

                // 割合
                double i_percentage = quinellaOddsClass.Odds.Odds / quinellaTotalOdds * 100;
                // 割合をコレクションに加える
                rates.Add(i_percentage);

                // 比率は後で設定する
                items[4] = "";

                // 表示用配列からリストビュー項目インスタンス作成
                ListViewItem item = new ListViewItem(items);

                // 取消の場合
                if (quinellaOddsClass.Odds.StatusEnumeration != OddsClass.EnumerationStatus.Normal)
                {
                    // A row whose odds status is not Normal is greyed, matching the legend in
                    // label8, but it stays in the table, the shares and the sums. Each listed
                    // combination adds its odds to both of its horses' sums and counts, and twice
                    // to totalOdds, so totalOdds equals the sum of all per-horse sums.
                    item.ForeColor = Color.LightGray;
                }

                // リストビュー項目をリストビューに追加
                listView3.Items.Add(item);

                #region 馬番毎のオッズ集計
                // 馬番１
                int number1 = quinellaOddsClass.NumberCombination.FirstNumber;
                // 馬番毎のオッズ合計に加える
                horseOdds[number1 - 1] += quinellaOddsClass.Odds.Odds;
                // 合計オッズに加える
                totalOdds += quinellaOddsClass.Odds.Odds;
                // 馬番毎の個数を加える
                horseCounters[number1 - 1]++;
                // 馬番２
                int number2 = quinellaOddsClass.NumberCombination.LastNumber;
                // 馬番毎のオッズ合計に加える
                horseOdds[number2 - 1] += quinellaOddsClass.Odds.Odds;
                // 合計オッズに加える
                totalOdds += quinellaOddsClass.Odds.Odds;
                // 馬番毎の個数を加える
                horseCounters[number2 - 1]++;
                #endregion
            }
            #endregion

            // リスト反転
            rates.Reverse();

            // 馬連リストビューループ
            for (int ii = 0; ii < listView3.Items.Count; ii++)
            {
                // コレクションから百分率を取り出す
                double percentage = Convert.ToDouble(rates[ii]);

                // 百分率を小数点１位までにする
                percentage = Math.Floor(percentage * 10) / 10;

                // 比率の列に設定する
                listView3.Items[ii].SubItems[4].Text = percentage.ToString("0.0");
            }
            #endregion

            #region 馬番毎の軸率と順位の作成

            // 馬番毎のソート用のArrayList
            ArrayList horseOddsKeyValues = new ArrayList();
            // The win-odds entries are copied and sorted by horse number, so the per-horse table
            // is laid out in number order; the original array keeps its own order for the
            // popularity slots above.
            foreach (WinOddsClass winOdds in o1.WinOddsArray)
            {
                horseOddsKeyValues.Add(winOdds);
            }
            // 馬番が小さな順
            WinOddsComparer winOddsComparer = new WinOddsComparer(WinOddsComparer.EnumerationSortTarget.HorseNumber);
            winOddsComparer.Order = WinOddsComparer.EnumerationSortOrder.Ascending;
            horseOddsKeyValues.Sort(winOddsComparer);

            // 取り消しの馬番のArrayList
            ArrayList scratchHorseNumbers = new ArrayList();

            // 軸率のキーと値のリスト
            ArrayList horseAxisRateKeyValues = new ArrayList();

            // 馬番毎の軸率を作成するループ
            for (int ii = 0; ii < o1.RegisteredHorseCount; ii++)
            {
                // 馬番
                int view_horseNumber = ii + 1;

                // 軸率
                double axisRate = 0;

                // 馬番毎のオッズ合計
                double totalOddsValue = horseOdds[view_horseNumber - 1];
                // 馬番毎の個数
                double totalNumberValue = horseCounters[view_horseNumber - 1];

                // オッズがない場合
                if (totalOddsValue == 0 || totalNumberValue == 0)
                {
                    // 取り消しの馬番配列に加える
                    scratchHorseNumbers.Add(view_horseNumber);
                    // A horse with no listed combination (a sum or count of 0) gets no computed
                    // rate. It is collected here and later ranked after every other horse.
                    continue;
                }

                // 軸率 = オッズ合計 / 個数
                axisRate = totalOddsValue / totalNumberValue;

                // 個数が１個の場合
                if (horseCounters[view_horseNumber - 1] == 1)
                {
                    // ２倍する
                    axisRate *= 2;
                }

                // 小数点１位未満を切り捨てる
                axisRate = Math.Floor(axisRate * 10) / 10;

                #region 軸率の最大値
                // The axis rate is the mean odds of the listed combinations that contain this
                // horse, doubled when there is only one, then floored to 0.1. A horse found in
                // 4.0, 6.0 and 11.0 gets 21 / 3 = 7.0; one found only in 9.5 gets 19.0. The value
                // -9999 means no maximum has been seen yet.
                if (axisRateMax == -9999)
                {
                    axisRateMax = axisRate;
                }
                else if (axisRateMax < axisRate)
                {
                    axisRateMax = axisRate;
                }
                #endregion

                #region キーと値の作成
                // Each entry pairs a horse number (key) with its rate (value). After sorting,
                // GetAxisRateAndRanking returns the entry's position + 1 as the rank, or a rate
                // and rank of 0 when the number is not in the list.
                DictionaryEntry keyValue = new DictionaryEntry(view_horseNumber, axisRate);
                horseAxisRateKeyValues.Add(keyValue);
                #endregion
            }

            #region 取り消しの馬番を最後尾に追加
            // Scratched horses are appended with rates above every real one. Each call to
            // GetAxisRateMaxUpperValue returns the running maximum plus 2 and raises that maximum,
            // so with a maximum of 19.0 two scratched horses get 21.0 and 23.0, in horse-number
            // order. If no horse had a rate, the maximum is still -9999 and they get -9997, -9995.
            foreach (int scratchHorseNumber in scratchHorseNumbers)
            {
                // 最大値より大きい軸率を得る
                double axisRate = GetAxisRateMaxUpperValue(ref axisRateMax);

                // 軸率に代入
                horseOdds[scratchHorseNumber - 1] = axisRate;
                horseCounters[scratchHorseNumber - 1] = 1;

                // キーと値の作成
                DictionaryEntry keyValue = new DictionaryEntry(scratchHorseNumber, axisRate);
                horseAxisRateKeyValues.Add(keyValue);
            }
            #endregion

            // 軸率が小さい順
            DictionaryComparer axisRateRankingComparer = new DictionaryComparer(DictionaryComparer.EnumerationSortTarget.Value);
            // The ascending sort puts the lowest axis rate at rank 1 and the appended scratch
            // values last. ArrayList.Sort is not stable, so this code does not fix the relative
            // order of equal rates, or the ranks that follow from it.
            axisRateRankingComparer.Order = DictionaryComparer.EnumerationSortOrder.Ascending;
            horseAxisRateKeyValues.Sort(axisRateRankingComparer);
            #endregion
            #region 馬番毎のベクトル指数と順位の作成

            // ベクトル指数のキーと値のリスト
            ArrayList horseVectorialIndexKeyValues = new ArrayList();

            // 馬番毎のベクトル指数を作成するループ
            for (int ii = 0; ii < o1.RegisteredHorseCount; ii++)
            {
                // 馬番
                int view_horseNumber = ii + 1;

                // ベクトル指数
                double vectorialIndex = -1;

                #region 取り消しの馬番を除く
                // Horses collected as scratched are skipped in this loop and appended after it
                // with values below every real index.
                bool scratchFlag = false;
                foreach (int scratchHorseNumber in scratchHorseNumbers)
                {
                    if (scratchHorseNumber == view_horseNumber)
                    {
                        scratchFlag = true;
                        break;
                    }
                }
                // 取り消しじゃないなら
                if (!scratchFlag)
                {
                    // ベクトル指数 = 合計オッズ / 馬番毎のオッズ合計
                    vectorialIndex = totalOdds / horseOdds[ii];
                    // 小数点１位未満を切り捨てる
                    vectorialIndex = Math.Floor(vectorialIndex * 10) / 10;

                    #region ベクトル指数の最小値
                    // The vectorial index is totalOdds divided by this horse's odds sum, floored
                    // to 0.1. A horse carrying 20 of a total of 100 gets 5.0, so a smaller share
                    // gives a larger index. The value -9999 again means no minimum has been seen
                    // yet.
                    if (vectorialIndexMin == -9999)
                    {
                        vectorialIndexMin = vectorialIndex;
                    }
                    else if (vectorialIndexMin > vectorialIndex)
                    {
                        vectorialIndexMin = vectorialIndex;
                    }
                    #endregion

                    // キーと値を作る
                    DictionaryEntry keyValue = new DictionaryEntry(view_horseNumber, vectorialIndex);
                    horseVectorialIndexKeyValues.Add(keyValue);
                }
                #endregion
            }

            #region 取り消しの馬番を最後尾に追加
            // Scratched horses get values below every real index: the running minimum minus 2,
            // lowered on each call, so a minimum of 3.2 gives 1.2 and then -0.8.
            foreach (int scratchHorseNumber in scratchHorseNumbers)
            {
                // 最小値より小さいベクトル指数を得る
                double vectorialIndex = GetVectorialIndexMinLowerValue(ref vectorialIndexMin);

                // キーと値を作る
                DictionaryEntry keyValue = new DictionaryEntry(scratchHorseNumber, vectorialIndex);
                horseVectorialIndexKeyValues.Add(keyValue);
            }
            #endregion

            // ベクトル指数が大きい順
            DictionaryComparer popularityIndexRankingComparer = new DictionaryComparer(DictionaryComparer.EnumerationSortTarget.Value);
            // The descending sort gives rank 1 to the largest index, the horse whose combinations
            // carry the smallest share of the listed odds; scratched horses end up at the bottom.
            popularityIndexRankingComparer.Order = DictionaryComparer.EnumerationSortOrder.Descending;
            horseVectorialIndexKeyValues.Sort(popularityIndexRankingComparer);
            #endregion

            #region 馬連分析列の作成
            // 馬番カウンタ
            int horseCounter = -1;
            // 馬番順の単勝オッズ配列
            for (int ii = 0; ii < horseOddsKeyValues.Count; ii++)
            {
                // 軸率上位フラグ
                bool isAxisRateTop = false;
                // ベクトル指数上位フラグ
                bool isVectorialIndexTop = false;

                // 単勝オッズ
                WinOddsClass winOdds = (WinOddsClass)horseOddsKeyValues[ii];

                // 表示用配列
                string[] result = new string[11];

                // 馬番カウンタをインクリメント
                horseCounter++;
                // 馬番
                int counter_horseNumber = horseCounter + 1;
                // 配列に馬番
                result[0] = (counter_horseNumber).ToString();

                // 枠番
                int bracketNumber = BracketQuinellaClass.ConvertToBracketNumberFromHorseNumber(o1.RegisteredHorseCount, counter_horseNumber);
                // 配列に枠番
                result[1] = (bracketNumber).ToString();

                // 配列に単勝オッズ
                result[2] = winOdds.Odds.Odds.ToString("0.0");

                // 取消の場合はダッシュ
                if (winOdds.FavoriteRanking.FavoriteRanking == 0)
                {
                    // A favourite ranking of 0 shows as a dash, and the check below also leaves it
                    // without a mark.
                    result[3] = "-";
                }
                else
                {
                    result[3] = winOdds.FavoriteRanking.FavoriteRanking.ToString();
                }

                // 配列に人気マーク
                string popularMark = "";
                // Rankings 1 to 7 index POPULAR_MARK, and ranking 7 maps to its empty last entry;
                // a ranking above 7 keeps the empty mark.
                if (winOdds.FavoriteRanking.FavoriteRanking <= POPULAR_MARK.Length
                    && winOdds.FavoriteRanking.FavoriteRanking > 0)
                {
                    popularMark = POPULAR_MARK[winOdds.FavoriteRanking.FavoriteRanking - 1];
                }
                result[4] = popularMark;

                #region 軸率
                // The rate and index lookups use counter_horseNumber, which is the row position
                // plus one, not winOdds.HorseNumber. The two agree when the sorted entries hold
                // every number from 1 upward without gaps.
                double axisRate;
                int axisRateRanking;
                // 軸率を得る
                GetAxisRateAndRanking(horseAxisRateKeyValues, counter_horseNumber, out axisRate, out axisRateRanking);
                result[5] = axisRate.ToString("0.0");
                result[6] = axisRateRanking.ToString();
                // 上位４位以内の場合
                if (axisRateRanking < 5)
                {
                    // Ranks 1 to 4 get a red ranking cell further down.
                    isAxisRateTop = true;
                }

                #endregion

                #region　空文字列
                // 補充値１
                result[7] = "";
                // 補充値２
                result[8] = "";
                #endregion

                #region ベクトル指数
                double vectorialIndex;
                int vectorialIndexRanking;
                // ベクトル指数を取得する
                GetVectorialIndexAndRanking(horseVectorialIndexKeyValues, counter_horseNumber, out vectorialIndex, out vectorialIndexRanking);
                result[9] = vectorialIndex.ToString("0.0");
                result[10] = vectorialIndexRanking.ToString();
                // 上位４位以内の場合
                if (vectorialIndexRanking < 5)
                {
                    isVectorialIndexTop = true;
                }
                #endregion

                // リストビュー項目を作る
                ListViewItem items = new ListViewItem(result);
                // Turning off UseItemStyleForSubItems lets each cell keep its own colours.
                // Otherwise the item's style would replace the bracket cell's colours and the red
                // ranks.
                items.UseItemStyleForSubItems = false;

                // The bracket colour tables are read at bracketNumber − 1, so the conversion has
                // to return 1-based bracket numbers.
                items.SubItems[1].BackColor = BracketQuinellaClass.BracketBackColors[bracketNumber - 1];
                items.SubItems[1].ForeColor = BracketQuinellaClass.BracketForeColors[bracketNumber - 1];

                // 上位の順位を赤くする
                if (isAxisRateTop)
                {
                    items.SubItems[6].ForeColor = Color.Red;
                }
                if (isVectorialIndexTop)
                {
                    items.SubItems[10].ForeColor = Color.Red;
                }

                // 奇数番の行の背景色
                Color oddRowColor = Color.Lavender;

                // Odd horse numbers get a lavender background on every cell except the bracket
                // cell, which keeps its bracket colour.
                int mod = counter_horseNumber % 2;
                if (mod == 1)
                {
                    items.SubItems[0].BackColor = oddRowColor;
                    items.SubItems[2].BackColor = oddRowColor;
                    items.SubItems[3].BackColor = oddRowColor;
                    items.SubItems[4].BackColor = oddRowColor;
                    items.SubItems[5].BackColor = oddRowColor;
                    items.SubItems[6].BackColor = oddRowColor;
                    items.SubItems[7].BackColor = oddRowColor;
                    items.SubItems[8].BackColor = oddRowColor;
                    items.SubItems[9].BackColor = oddRowColor;
                    items.SubItems[10].BackColor = oddRowColor;
                }
                // リストビューに追加
                listView4.Items.Add(items);
            }
            #endregion

            #region 買い目候補の作成
            // 並び替えの種
            int seed = raceDate.Year + raceDate.Month + raceDate.Day + (int)raceLocation.RaceLocationEnumeration + raceNumber;
            // 並び替えの開始位置
            int startIndex = 0;
            // 並び替え無効モードでない場合
            if (!VerifyDerandomizedMode())
            {
                // Unless the main form's derandomize box is checked, the visible listView3 is
                // handed to OrderListViewAtRandom with start index 0 and a seed built only from
                // the race date's parts, the location value and the race number. Because the parts
                // are summed, different races can share a seed; for example, location value 5 race
                // 1 and location value 4 race 2 on the same day give the same seed.
                OrderClass.OrderListViewAtRandom(seed, startIndex, ref listView3);
            }
			// 馬連買い目最大件数
			int maximum = 15;
            // 結果カウンタ
            int resultCounter = 0;
            // 最後に見た項目位置
            int lastIndex = 0;

			// 買い目候補の作成
			for (int ii = 0; ii < listView3.Items.Count; ii++)
			{
                // The loop stops either at the end of the list or at the first odds-bearing row
                // beyond the cap. That row's index is where the extended list starts, so the first
                // extended entry is the row that did not fit; when every row fit, it starts past
                // the end.
                lastIndex = ii;
				// 分析結果
                AnalysisResultClass resultInfo = new AnalysisResultClass();
                #region 分析レース結果のセット
                // オッズがある場合
                double odds = 0;
                // Candidates are read back from the table's text: combination from column 1, odds
                // from column 2, mark from column 3, ratio from column 4. Rows showing 0.0 odds,
                // which includes any odds that round to 0.0 at one decimal, are skipped and do not
                // count toward the 15.
                odds = System.Convert.ToDouble(listView3.Items[ii].SubItems[2].Text);
                if (odds != 0)
                {
                    if ((++resultCounter) > maximum)
                    {
                        // The 16th non-zero row is not added here; main candidates are numbered 1
                        // to 15 in the table's current order.
                        break;
                    }
                    resultInfo.Number = resultCounter;
                    resultInfo.NumberCombination = new NumberCombination2Class(listView3.Items[ii].SubItems[1].Text, NumberCombination2Class.EnumerationTicketClassification.Quinella, true);
                    resultInfo.Odds = new OddsClass(OddsClass.EnumerationStatus.Normal, odds);
                    resultInfo.AxisDegree = listView3.Items[ii].SubItems[3].Text;
                    resultInfo.Percentage = System.Convert.ToDouble(listView3.Items[ii].SubItems[4].Text);

                    // 配列に追加
                    quinellaAnalysisResults.Add(resultInfo);
                }
                #endregion
			}
			// 馬連分析結果拡張コレクション
			quinellaAnalysisExpandedResults = new ArrayList();

            // 拡張の開始位置
            int item_s = resultCounter > maximum ? lastIndex : lastIndex + 1;
            // 拡張の終了位置
            int item_e_limit = 99;
            // Extended numbering restarts at 1. The counter advances for every position in range,
            // including skipped 0.0 rows, so extended numbers can have gaps. For example, with 30
            // non-zero rows, rows 0 to 14 become the main list, the first pass stops at row 15,
            // and rows 15 to 29 become extended candidates numbered 1 to 15.
            resultCounter = 0;
            int item_e = listView3.Items.Count - 1;
            // Extended candidates cover list positions item_s through 99, clamped to the last
            // row. Because listView3 holds at most 48 rows, the clamp always applies here.
            if (item_e < item_s)
            {
                // 項目がない
                return;
            }
            // 項目数が終了位置に満たない場合
            if (item_e < item_e_limit)
            {
                // 終了位置を最後の項目にする
                item_e_limit = item_e;
            }

            // 拡張の買い目候補の作成
            for (int ii = item_s; ii <= item_e_limit; ii++)
            {
                // カウンタ拡張
                resultCounter++;

                // 分析結果
                AnalysisResultClass resultInfo = new AnalysisResultClass();
                #region 分析レース結果拡張のセット
                // オッズがある場合
                double odds = 0;
                // The extended pass uses the same zero-odds filter and column reads as the first
                // pass.
                odds = System.Convert.ToDouble(listView3.Items[ii].SubItems[2].Text);
                if (odds != 0)
                {
                    resultInfo.Number = resultCounter;
                    resultInfo.NumberCombination = new NumberCombination2Class(listView3.Items[ii].SubItems[1].Text, NumberCombination2Class.EnumerationTicketClassification.Quinella, true);
                    resultInfo.Odds = new OddsClass(OddsClass.EnumerationStatus.Normal, odds);
                    resultInfo.AxisDegree = listView3.Items[ii].SubItems[3].Text;
                    resultInfo.Percentage = System.Convert.ToDouble(listView3.Items[ii].SubItems[4].Text);

                    // 配列に追加
                    if (mainForm.Settings.Setting.BetSetting.DoMoreTicketsAdd)
                    {
                        // With the main form's DoMoreTicketsAdd setting on, extended candidates go
                        // into the main list after the first 15, with their numbers starting again
                        // at 1; with it off, they go into the extended list.
                        quinellaAnalysisResults.Add(resultInfo);
                    }
                    else
                    {
                        quinellaAnalysisExpandedResults.Add(resultInfo);
                    }
                }
                #endregion
            }
            #endregion
        }
        #endregion

        #region 枠連分析リストビューをセットアップするメソッド
        /// <summary>
        /// 枠連分析リストビューをセットアップするメソッド
        /// </summary>
        /// <param name="bracketQuinellaAnalysisResults">枠連分析結果コレクション</param>
        /// <param name="bracketQuinellaAnalysisExpandedResults">枠連分析結果拡張コレクション</param>
        private void SetBracketQuinellaAnalysisListViews(out ArrayList bracketQuinellaAnalysisResults, out ArrayList bracketQuinellaAnalysisExpandedResults)
		{
            // 枠連分析結果コレクション
            bracketQuinellaAnalysisResults = new ArrayList();

            // パターンの初期値
            mainForm.Pattern = "AAA";

            // 枠連リストビューのクリア
            listView1.Items.Clear();
            // mainForm.Pattern is set to "AAA" before anything else, so that value remains if the
            // method returns early on an empty bracket table. Both bracket tables are cleared so
            // that a Reload replaces their rows.
            listView2.Items.Clear();

            #region 枠連分析リストビューの作成
            // オッズコレクション
            ArrayList bracketQuinellaOdds = o1.BracketQuinellaOddsArray;

            // 枠連の合計オッズ
            double bracketQuinellaTotalOdds = 0;

            // 集計件数カウンタ
            int totalOddsCounter = 0;
            // オッズの合計を算出
            #region 枠連の合計オッズを算出
            foreach (BracketQuinellaOddsClass bracketQuinellaOddsClass in bracketQuinellaOdds)
            {
                // 上位24件まで
                if ((++totalOddsCounter) > 24)
                {
                    // Only the first 24 bracket-quinella entries are summed, the same 24 that the
                    // table lists below.
                    break;
                }

                // 合計オッズに加算
                bracketQuinellaTotalOdds += bracketQuinellaOddsClass.Odds.Odds;
            }
            #endregion

            // 人気順位カウンタ
            int i = -1;
            #region 単勝人気上位の枠番
            // 枠連軸馬度用単勝人気配列
            int[] oddsRankingBracketNumber = new int[6];
            // 単勝オッズの人気順に枠番を取得する
            for (int ii = 0; ii < o1.WinOddsArray.Count; ++ii)
            {
                // 単勝オッズクラスのインスタンス
                WinOddsClass winOdds = (WinOddsClass)o1.WinOddsArray[ii];
                // 人気配列が埋まった場合
                if (i >= (oddsRankingBracketNumber.Length - 1))
                {
                    // The six slots hold the bracket numbers of the first six win-odds entries, so
                    // two slots can share a bracket; GetAxisDegreeMark then gives a same-bracket
                    // pair two marks.
                    break;
                }

                // 人気順位カウンタをインクリメント
                i++;

                // 配列に枠番を入れる
                oddsRankingBracketNumber[i] = BracketQuinellaClass.ConvertToBracketNumberFromHorseNumber(o1.RegisteredHorseCount, winOdds.HorseNumber);
            }
            #endregion

            // 割合のコレクション
            ArrayList rates = new ArrayList();

            // 枠番毎のオッズ合計配列
            double[] bracketOdds = new double[8];

            // 枠番毎の個数配列
            int[] bracketCounters = new int[8];

            // 合計オッズ
            double totalOdds = 0;

            // 軸率の最大値
            double axisRateMax = -9999;
            // ベクトル指数の最小値
            double vectorialIndexMin = -9999;

            // カウンタ
            int counter = 0;
            #region 枠連のリストビュー作成ループ
            // 枠連オッズインスタンス
            for (int ii = 0; ii < bracketQuinellaOdds.Count; ++ii)
            {
                // 枠連オッズクラスのインスタンス参照
                BracketQuinellaOddsClass bracketQuinellaOddsClass = (BracketQuinellaOddsClass)bracketQuinellaOdds[ii];
                // カウンタをインクリメント
                counter++;
                // カウンタが24より大きい場合
                if (counter > 24)
                {
                    // At most 24 rows are listed. As in the quinella table, the ratio column is
                    // filled after the loop with the reversed shares, floored to one decimal.
                    break;
                }

                // 表示用配列を作成
                string[] items = new string[5];

                // 番号を設定
                items[0] = counter.ToString();
                // 枠番組を設定
                items[1] = bracketQuinellaOddsClass.NumberCombination.NumberCombinationString;
                // オッズ値を設定
                items[2] = bracketQuinellaOddsClass.Odds.Odds.ToString("0.0");

                #region 単勝人気配列と枠番組から軸馬度マークを取得して設定
                // Bracket pairs can repeat a number, such as 3-3; the two-number mark method
                // handles that case with a separate search.
                items[3] = GetAxisDegreeMark(oddsRankingBracketNumber, bracketQuinellaOddsClass.NumberCombination);
                #endregion

                // 割合
                double i_percentage = bracketQuinellaOddsClass.Odds.Odds / bracketQuinellaTotalOdds * 100;
                // 割合をコレクションに加える
                rates.Add(i_percentage);

                // 比率は後で設定する
                items[4] = "";

                // 表示用配列からリストビュー項目インスタンス作成
                ListViewItem item = new ListViewItem(items);

                // 取消の場合
                if (bracketQuinellaOddsClass.Odds.StatusEnumeration != OddsClass.EnumerationStatus.Normal)
                {
                    // A non-Normal bracket row is greyed and sets mainForm.DoesScratchExist to
                    // true, which this method never resets. The row still feeds the sums below:
                    // both brackets' sums and counts, and totalOdds twice.
                    item.ForeColor = Color.LightGray;

                    // 取消があることを設定
                    mainForm.DoesScratchExist = true;
                }

                // リストビュー項目をリストビューに追加
                listView1.Items.Add(item);

                #region 枠番毎のオッズ集計
                // 枠番１
                int number1 = bracketQuinellaOddsClass.NumberCombination.FirstNumber;
                // 枠番毎のオッズ合計に加える
                bracketOdds[number1 - 1] += bracketQuinellaOddsClass.Odds.Odds;
                // 合計オッズに加える
                totalOdds += bracketQuinellaOddsClass.Odds.Odds;
                // 枠番毎の個数を加える
                bracketCounters[number1 - 1]++;
                // 枠番２
                int number2 = bracketQuinellaOddsClass.NumberCombination.LastNumber;
                // 枠番毎のオッズ合計に加える
                bracketOdds[number2 - 1] += bracketQuinellaOddsClass.Odds.Odds;
                // 合計オッズに加える
                totalOdds += bracketQuinellaOddsClass.Odds.Odds;
                // 枠番毎の個数を加える
                bracketCounters[number2 - 1]++;
                #endregion
            }
            #endregion

            // 割合を逆に並べる
            rates.Reverse();

            // リストビューループ
            for (int ii = 0; ii < listView1.Items.Count; ii++)
            {
                // コレクションから百分率を取り出す
                double percentage = Convert.ToDouble(rates[ii]);

                // 百分率を小数点１位までにする
                percentage = Math.Floor(percentage * 10) / 10;

                // 比率の列に設定する
                listView1.Items[ii].SubItems[4].Text = percentage.ToString("0.0");
            }
            #endregion

            #region 枠番毎の軸率と順位の作成

            // 馬番毎のソート用のArrayList
            ArrayList horseOddsKeyValues = new ArrayList();
            // Per-horse rows are again laid out in horse-number order. Rows of the same bracket
            // are adjacent, which the blanking of repeated brackets below depends on.
            foreach (WinOddsClass winOdds in o1.WinOddsArray)
            {
                horseOddsKeyValues.Add(winOdds);
            }
            // 馬番が小さな順
            WinOddsComparer winOddsComparer = new WinOddsComparer(WinOddsComparer.EnumerationSortTarget.HorseNumber);
            winOddsComparer.Order = WinOddsComparer.EnumerationSortOrder.Ascending;
            horseOddsKeyValues.Sort(winOddsComparer);

            // 取り消しの枠番のArrayList
            ArrayList scratchBracketNumbers = new ArrayList();

            // 軸率のキーと値のリスト
            ArrayList bracketAxisRateKeyValues = new ArrayList();

            // 枠番毎の軸率を作成するループ
            for (int ii = 0; ii < 8; ii++)
            {
                // 枠番
                int view_bracketNumber = ii + 1;

                // 軸率
                double axisRate = 0;

                // 枠番毎のオッズ合計
                double totalOddsValue = bracketOdds[view_bracketNumber - 1];
                // 枠番毎の個数
                double totalNumberValue = bracketCounters[view_bracketNumber - 1];

                // オッズがない場合
                if (totalOddsValue == 0 || totalNumberValue == 0)
                {
                    // 取り消しの枠番配列に加える
                    scratchBracketNumbers.Add(view_bracketNumber);
                    // All eight brackets are checked. A bracket with no listed combination,
                    // including one with no runners, is treated as scratched and ranked last.
                    continue;
                }

                // 軸率 = オッズ合計 / 個数
                axisRate = totalOddsValue / totalNumberValue;

                // 個数が１個の場合
                if (bracketCounters[view_bracketNumber - 1] == 1)
                {
                    // ２倍する
                    axisRate *= 2;
                }

                // 小数点１位未満を切り捨てる
                axisRate = Math.Floor(axisRate * 10) / 10;

                #region 軸率の最大値
                // The bracket axis rate is the mean odds of the listed pairs containing the
                // bracket, doubled for a single pair, floored to 0.1. A pair such as 3-3 counts
                // twice for bracket 3, once for each number, adding both to its sum and to its
                // count.
                if (axisRateMax == -9999)
                {
                    axisRateMax = axisRate;
                }
                else if (axisRateMax < axisRate)
                {
                    axisRateMax = axisRate;
                }
                #endregion

                #region キーと値の作成
                DictionaryEntry keyValue = new DictionaryEntry(view_bracketNumber, axisRate);
                bracketAxisRateKeyValues.Add(keyValue);
                #endregion
            }

            #region 取り消しの枠番を最後尾に追加
            // Scratched brackets are ranked after all real ones, with values max + 2, max + 4 and
            // so on from GetAxisRateMaxUpperValue.
            foreach (int scratchBracketNumber in scratchBracketNumbers)
            {
                // 最大値より大きい軸率を得る
                double axisRate = GetAxisRateMaxUpperValue(ref axisRateMax);

                // 軸率に代入
                bracketOdds[scratchBracketNumber - 1] = axisRate;
                bracketCounters[scratchBracketNumber - 1] = 1;

                // キーと値の作成
                DictionaryEntry keyValue = new DictionaryEntry(scratchBracketNumber, axisRate);
                bracketAxisRateKeyValues.Add(keyValue);
            }
            #endregion

            // 軸率が小さい順
            DictionaryComparer axisRateRankingComparer = new DictionaryComparer(DictionaryComparer.EnumerationSortTarget.Value);
            axisRateRankingComparer.Order = DictionaryComparer.EnumerationSortOrder.Ascending;
            // The ascending sort makes rank 1 the lowest bracket axis rate.
            bracketAxisRateKeyValues.Sort(axisRateRankingComparer);
            #endregion

            #region 枠番毎のベクトル指数と順位の作成

            // ベクトル指数のキーと値のリスト
            ArrayList bracketVectorialIndexKeyValues = new ArrayList();

            // 枠番毎のベクトル指数を作成するループ
            for (int ii = 0; ii < 8; ii++)
            {
                // 枠番
                int view_bracketNumber = ii + 1;

                // ベクトル指数
                double vectorialIndex = -1;

                #region 取り消しの枠番を除く
                bool scratchFlag = false;
                foreach (int scratchBracketNumber in scratchBracketNumbers)
                {
                    if (scratchBracketNumber == view_bracketNumber)
                    {
                        scratchFlag = true;
                        break;
                    }
                }
                // 取り消しじゃないなら
                if (!scratchFlag)
                {
                    // ベクトル指数 = 合計オッズ / 枠番毎のオッズ合計
                    vectorialIndex = totalOdds / bracketOdds[ii];
                    // 小数点１位未満を切り捨てる
                    vectorialIndex = Math.Floor(vectorialIndex * 10) / 10;

                    #region ベクトル指数の最小値
                    // The bracket vectorial index is totalOdds over the bracket's sum, floored to
                    // 0.1; with totalOdds 200 and a bracket sum of 40, the index is 5.0.
                    if (vectorialIndexMin == -9999)
                    {
                        vectorialIndexMin = vectorialIndex;
                    }
                    else if (vectorialIndexMin > vectorialIndex)
                    {
                        vectorialIndexMin = vectorialIndex;
                    }
                    #endregion

                    // キーと値を作る
                    DictionaryEntry keyValue = new DictionaryEntry(view_bracketNumber, vectorialIndex);
                    bracketVectorialIndexKeyValues.Add(keyValue);
                }
                #endregion
            }

            #region 取り消しの枠番を最後尾に追加
            foreach (int scratchBracketNumber in scratchBracketNumbers)
            {
                // 最小値より小さいベクトル指数を得る
                double vectorialIndex = GetVectorialIndexMinLowerValue(ref vectorialIndexMin);

                // キーと値を作る
                DictionaryEntry keyValue = new DictionaryEntry(scratchBracketNumber, vectorialIndex);
                bracketVectorialIndexKeyValues.Add(keyValue);
            }
            #endregion

            // ベクトル指数が大きい順
            DictionaryComparer popularityIndexRankingComparer = new DictionaryComparer(DictionaryComparer.EnumerationSortTarget.Value);
            popularityIndexRankingComparer.Order = DictionaryComparer.EnumerationSortOrder.Descending;
            // The descending sort makes rank 1 the highest index. Scratched brackets, each given
            // the running minimum minus 2, come last.
            bracketVectorialIndexKeyValues.Sort(popularityIndexRankingComparer);
            #endregion

            #region 枠連分析列の作成
            // 前の行の枠番
            int previousBracketNumber = 0;

            // 馬番カウンタ
            int horseCounter = -1;
            // 馬番順の単勝オッズ配列
            for (int ii = 0; ii < horseOddsKeyValues.Count; ii++)
            {
                // 軸率上位フラグ
                bool isAxisRateTop = false;
                // ベクトル指数上位フラグ
                bool isVectorialIndexTop = false;

                // 単勝オッズ
                WinOddsClass winOdds = (WinOddsClass)horseOddsKeyValues[ii];

                // 表示用配列
                string[] result = new string[11];

                // 馬番カウンタをインクリメント
                horseCounter++;
                // 馬番
                int counter_horseNumber = horseCounter + 1;
                // 配列に馬番
                result[0] = (counter_horseNumber).ToString();

                // 枠番
                int bracketNumber = BracketQuinellaClass.ConvertToBracketNumberFromHorseNumber(o1.RegisteredHorseCount, counter_horseNumber);
                // 配列に枠番
                result[1] = (bracketNumber).ToString();

                // 配列に単勝オッズ
                result[2] = winOdds.Odds.Odds.ToString("0.0");

                // 取消の場合はダッシュ
                if (winOdds.FavoriteRanking.FavoriteRanking == 0)
                {
                    result[3] = "-";
                }
                else
                {
                    result[3] = winOdds.FavoriteRanking.FavoriteRanking.ToString();
                }

                // 配列に人気マーク
                string popularMark = "";
                if (winOdds.FavoriteRanking.FavoriteRanking <= POPULAR_MARK.Length
                    && winOdds.FavoriteRanking.FavoriteRanking > 0)
                {
                    popularMark = POPULAR_MARK[winOdds.FavoriteRanking.FavoriteRanking - 1];
                }
                result[4] = popularMark;

                // 同じ枠の２頭目以降は枠の値を表示しない
                if (previousBracketNumber == bracketNumber)
                {
                    // Only the first horse row of each bracket carries the bracket's rate, index
                    // and ranks; later rows of the same bracket are blank in columns 5 to 10. This
                    // depends on horse-number order keeping a bracket's horses adjacent, and on
                    // previousBracketNumber starting at 0, which no bracket equals.
                    result[5] = "";
                    result[6] = "";
                    result[7] = "";
                    result[8] = "";
                    result[9] = "";
                    result[10] = "";
                }
                else
                {
                    #region 軸率
                    double axisRate;
                    int axisRateRanking;
                    // 枠連軸率を得る
                    GetAxisRateAndRanking(bracketAxisRateKeyValues, bracketNumber, out axisRate, out axisRateRanking);
                    result[5] = axisRate.ToString("0.0");
                    result[6] = axisRateRanking.ToString();
                    // 上位４位以内の場合
                    if (axisRateRanking < 5)
                    {
                        // Brackets ranked 1 to 4 get a red ranking cell.
                        isAxisRateTop = true;
                    }
                    #endregion

                    #region　空文字列
                    // 補充値１
                    result[7] = "";
                    // 補充値２
                    result[8] = "";
                    #endregion

                    #region ベクトル指数
                    double vectorialIndex;
                    int vectorialIndexRanking;
                    // ベクトル指数を取得する
                    GetVectorialIndexAndRanking(bracketVectorialIndexKeyValues, bracketNumber, out vectorialIndex, out vectorialIndexRanking);
                    result[9] = vectorialIndex.ToString("0.0");
                    result[10] = vectorialIndexRanking.ToString();
                    // 上位４位以内の場合
                    if (vectorialIndexRanking < 5)
                    {
                        isVectorialIndexTop = true;
                    }
                    #endregion
                }

                // リストビュー項目を作る
                ListViewItem items = new ListViewItem(result);
                items.UseItemStyleForSubItems = false;

                // 枠の色
                items.SubItems[1].BackColor = BracketQuinellaClass.BracketBackColors[bracketNumber - 1];
                items.SubItems[1].ForeColor = BracketQuinellaClass.BracketForeColors[bracketNumber - 1];

                // 上位の順位を赤くする
                if (isAxisRateTop)
                {
                    items.SubItems[6].ForeColor = Color.Red;
                }
                if (isVectorialIndexTop)
                {
                    items.SubItems[10].ForeColor = Color.Red;
                }

                // 奇数枠の行の背景色
                Color oddRowColor = Color.Lavender;

                // Here the lavender shading follows the bracket number, not the horse number, so
                // every horse of an odd bracket shares it.
                int mod = bracketNumber % 2;
                if (mod == 1)
                {
                    items.SubItems[0].BackColor = oddRowColor;
                    items.SubItems[2].BackColor = oddRowColor;
                    items.SubItems[3].BackColor = oddRowColor;
                    items.SubItems[4].BackColor = oddRowColor;
                    items.SubItems[5].BackColor = oddRowColor;
                    items.SubItems[6].BackColor = oddRowColor;
                    items.SubItems[7].BackColor = oddRowColor;
                    items.SubItems[8].BackColor = oddRowColor;
                    items.SubItems[9].BackColor = oddRowColor;
                    items.SubItems[10].BackColor = oddRowColor;
                }
                // リストビューに追加
                listView2.Items.Add(items);

                // 前の行の枠番を保持する
                previousBracketNumber = bracketNumber;
            }
            #endregion

            #region 買い目候補の作成
            // 並び替えの種
            int seed = raceDate.Year + raceDate.Month + raceDate.Day + (int)raceLocation.RaceLocationEnumeration + raceNumber;
            // 並び替えの開始位置
            int startIndex = 0;
            // 並び替え無効モードでない場合
            if (!VerifyDerandomizedMode())
            {
                // The same seeded reordering as the quinella table is applied to the visible
                // listView1, unless the derandomize box is checked.
                OrderClass.OrderListViewAtRandom(seed, startIndex, ref listView1);
            }

            // 枠連分析結果コレクション
            bracketQuinellaAnalysisResults = new ArrayList();
            // 枠連買い目最大件数
            int maximum = 15;
            // 結果カウンタ
            int resultCounter = 0;
            // 最後に見た項目位置
            int lastIndex = 0;

			// 買い目候補の作成
			for (int ii = 0; ii < listView1.Items.Count; ii++)
			{
                // This records where the first-pass loop stopped, so the extended pass can start
                // from it, or past it when every row fit.
                lastIndex = ii;
				// 分析結果
                AnalysisResultClass resultInfo = new AnalysisResultClass();
                #region 分析レース結果のセット
                // オッズがある場合
                double odds = 0;
                // First pass: up to 15 non-zero bracket rows in table order, numbered 1 to 15;
                // rows with zero odds are skipped without being counted.
                odds = System.Convert.ToDouble(listView1.Items[ii].SubItems[2].Text);
                if (odds != 0)
                {
                    if ((++resultCounter) > maximum)
                    {
                        break;
                    }
                    resultInfo.Number = resultCounter;
                    resultInfo.NumberCombination = new NumberCombination2Class(listView1.Items[ii].SubItems[1].Text, NumberCombination2Class.EnumerationTicketClassification.BracketQuinella, true);
                    resultInfo.Odds = new OddsClass(OddsClass.EnumerationStatus.Normal, odds);
                    resultInfo.AxisDegree = listView1.Items[ii].SubItems[3].Text;
                    resultInfo.Percentage = System.Convert.ToDouble(listView1.Items[ii].SubItems[4].Text);

                    // 配列に追加
                    bracketQuinellaAnalysisResults.Add(resultInfo);
                }
                #endregion
			}
			// 枠連分析結果拡張コレクション
			bracketQuinellaAnalysisExpandedResults = new ArrayList();

            // 拡張の開始位置
            int item_s = resultCounter > maximum ? lastIndex : lastIndex + 1;
            // 拡張の終了位置
            int item_e_limit = 35;
            resultCounter = 0;
            // An empty table makes item_e equal to -1, and the method returns before the pattern
            // section, leaving mainForm.Pattern at "AAA". When all rows fit, item_s is past the
            // last row, the extended loop does not run, and the pattern is still built.
            int item_e = listView1.Items.Count - 1;
            // The extended range runs from item_s to 35, clamped to the last row. With at most
            // 24 rows, the clamp always applies.
            if (item_e < 0)
            {
                // 項目がない
                return;
            }
            // 項目数が終了位置に満たない場合
            if (item_e < item_e_limit)
            {
                // 終了位置を最後の項目にする
                item_e_limit = item_e;
            }
            // 拡張の買い目候補の作成
            for (int ii = item_s; ii <= item_e_limit; ii++)
            {
                // カウンタ拡張
                resultCounter++;

                // 分析結果
                AnalysisResultClass resultInfo = new AnalysisResultClass();
                #region 分析レース結果拡張のセット
                // オッズがある場合
                double odds = 0;
                odds = System.Convert.ToDouble(listView1.Items[ii].SubItems[2].Text);
                if (odds != 0)
                {
                    resultInfo.Number = resultCounter;
                    resultInfo.NumberCombination = new NumberCombination2Class(listView1.Items[ii].SubItems[1].Text, NumberCombination2Class.EnumerationTicketClassification.BracketQuinella, true);
                    resultInfo.Odds = new OddsClass(OddsClass.EnumerationStatus.Normal, odds);
                    resultInfo.AxisDegree = listView1.Items[ii].SubItems[3].Text;
                    resultInfo.Percentage = System.Convert.ToDouble(listView1.Items[ii].SubItems[4].Text);

                    // 配列に追加
                    if (mainForm.Settings.Setting.BetSetting.DoMoreTicketsAdd)
                    {
                        // With DoMoreTicketsAdd on, extended brackets join the main list with
                        // numbers restarting at 1; with it off, they fill the extended list.
                        bracketQuinellaAnalysisResults.Add(resultInfo);
                    }
                    else
                    {
                        bracketQuinellaAnalysisExpandedResults.Add(resultInfo);
                    }
                }
                #endregion
            }
            #endregion

            #region パターンの作成
            // パターン配列（軸率、ベクトル指数、単勝１番人気オッズ）
            string[] patterns = new string[3];
            // The first two pattern letters come from listView2 text. The row whose axis-rate rank
            // shows "1" gives letter 1: below 15 is C, 15 up to 18 is B, 18 or more is A. The row
            // whose index rank shows "1" gives letter 2: below 11 is C, 11 up to 15 is B, 15 or
            // more is A. Blanked same-bracket rows cannot match, so each letter comes from one
            // row.
            foreach (ListViewItem item in listView2.Items)
            {
                // 軸率順位が１位の場合
                if (item.SubItems[6].Text == "1")
                {
                    string axisRateText = item.SubItems[5].Text;
                    double axisRate = System.Convert.ToDouble(axisRateText);
                    if (axisRate < 15)
                    {
                        patterns[0] = "C";
                    }
                    else if (axisRate >= 15 && axisRate < 18)
                    {
                        patterns[0] = "B";
                    }
                    else if (axisRate >= 18)
                    {
                        patterns[0] = "A";
                    }
                }
                // ベクトル指数順位が１位の場合
                if (item.SubItems[10].Text == "1")
                {
                    string vectorialIndexText = item.SubItems[9].Text;
                    double vectorialIndex = System.Convert.ToDouble(vectorialIndexText);
                    if (vectorialIndex < 11)
                    {
                        patterns[1] = "C";
                    }
                    else if (vectorialIndex >= 11 && vectorialIndex < 15)
                    {
                        patterns[1] = "B";
                    }
                    else if (vectorialIndex >= 15)
                    {
                        patterns[1] = "A";
                    }
                }
            }

            // 単勝オッズが最も低い馬
            WinOddsClass firstOdds = (WinOddsClass)horseOddsKeyValues[0];
            // The third letter uses the lowest win odds among all horses, with the direction
            // reversed: below 2.3 is A, 2.3 up to 4.1 is B, 4.1 or more is C. The scan starts at
            // the first entry in horse-number order, and a tie keeps the earlier horse. A rank-1
            // axis rate of 16.2, a rank-1 index of 9.8 and lowest win odds of 1.9 give "BCA".
            foreach (WinOddsClass winOdds in horseOddsKeyValues)
            {
                if (winOdds.Odds.Odds < firstOdds.Odds.Odds)
                {
                    firstOdds = winOdds;
                }
            }

            if (firstOdds.Odds.Odds < 2.3)
            {
                patterns[2] = "A";
            }
            else if (firstOdds.Odds.Odds >= 2.3 && firstOdds.Odds.Odds < 4.1)
            {
                patterns[2] = "B";
            }
            else if (firstOdds.Odds.Odds >= 4.1)
            {
                patterns[2] = "C";
            }

            // パターンをメインフォームに設定する
            string pattern = string.Join("", patterns);
            // string.Join treats a null slot as empty, so if no row showed rank "1", the stored
            // pattern has fewer than three letters.
            mainForm.Pattern = pattern;
            #endregion
		}
		#endregion

        #region 並び替え無効モードを確認するメソッド
        /// <summary>
        /// 並び替え無効モードかどうかを確認するメソッド
        /// </summary>
        /// <returns>並び替え無効モードの場合はtrue</returns>
        private bool VerifyDerandomizedMode()
        {
            // Returns true when the main form's derandomize check box is checked. Every
            // OrderListViewAtRandom call in this form is then skipped, and candidates keep the
            // order of the odds arrays.
            return mainForm.derandomizeCB.Checked;
        }
        #endregion

        #region 馬単分析リストビューをセットアップするメソッド
        /// <summary>
        /// 馬単分析リストビューをセットアップするメソッド
        /// </summary>
        /// <param name="exactaAnalysisResults">馬単分析結果コレクション</param>
        /// <param name="exactaAnalysisExpandedResults">馬単分析結果拡張コレクション</param>
        private void SetExactaAnalysisListViews(out ArrayList exactaAnalysisResults, out ArrayList exactaAnalysisExpandedResults)
        {
            #region 馬単分析リストビューの作成
            // The exacta candidates are built in a ListView that is never placed on the form. It
            // only stores the rows that the seeded reordering and the candidate passes work on, so
            // no exacta table is shown.
            ListView exactaTempListView = new ListView();

            #region 単勝人気上位の馬番
            int[] oddsRankingHorseNumber = new int[6];
            // 人気順位カウンタ
            int i = -1;
            // 単勝オッズの人気順に馬番を取得する
            for (int ii = 0; ii < o1.WinOddsArray.Count; ++ii)
            {
                // 単勝オッズクラスのインスタンス
                WinOddsClass winOdds = (WinOddsClass)o1.WinOddsArray[ii];
                // 人気配列が埋まった場合
                if (i >= (oddsRankingHorseNumber.Length - 1))
                {
                    break;
                }

                // 人気順位カウンタをインクリメント
                i++;

                // 配列に馬番を入れる
                oddsRankingHorseNumber[i] = winOdds.HorseNumber;
            }
            #endregion

            // 馬単オッズコレクション
            ArrayList exactaOdds = o4.ExactaOddsArray;

            // オッズのリスト作成
            for (int ii = 0; ii < exactaOdds.Count; ++ii)
            {
                // 馬単オッズクラスのインスタンス
                ExactaOddsClass exactaOddsClass = (ExactaOddsClass)exactaOdds[ii];

                // 番号
                int number = ii + 1;

                // 表示用配列を作成
                string[] items = new string[5];

                // 番号を設定
                items[0] = number.ToString();
                // 馬番組を設定
                items[1] = exactaOddsClass.NumberCombination.NumberCombinationString;
                // オッズ値を設定
                items[2] = exactaOddsClass.Odds.Odds.ToString("0.0");

                // 単勝人気配列と馬番組から軸馬度マークを取得して設定
                items[3] = GetAxisDegreeMark(oddsRankingHorseNumber, exactaOddsClass.NumberCombination);

                // 比率
                items[4] = "0";

                // 表示用配列からリストビュー項目インスタンス作成
                ListViewItem item = new ListViewItem(items);

                // リストビュー項目をリストビューに追加
                exactaTempListView.Items.Add(item);
            }
            #endregion

            // 並び替えの種
            int seed = raceDate.Year + raceDate.Month + raceDate.Day + (int)raceLocation.RaceLocationEnumeration + raceNumber;
            // 並び替えの開始位置
            int startIndex = 0;
            // 並び替え無効モードでない場合
            if (!VerifyDerandomizedMode())
            {
                // Every exacta entry is listed, with no row cap and a fixed ratio of "0", so each
                // candidate's Percentage is 0. The list is reordered with the same seed rule as
                // the visible tables unless the derandomize box is checked.
                OrderClass.OrderListViewAtRandom(seed, startIndex, ref exactaTempListView);
            }

            // 結果コレクション
            exactaAnalysisResults = new ArrayList();
            // 買い目の候補上限
            int maximum = 15;
            // Counts the non-zero-odds rows taken as main candidates; at most 15 are kept.
            int resultMetCounter = 0;
            // 最後に見た項目位置
            int lastIndex = 0;

            // This loop stops at the 16th odds-bearing row, and lastIndex keeps that position for
            // the extended pass; when every row fits, that pass starts past the last row.
            for (int ii = 0; ii < exactaTempListView.Items.Count; ii++)
            {
                lastIndex = ii;

                // 分析結果
                AnalysisResultClass resultInfo = new AnalysisResultClass();
                #region 分析レース結果のセット
                // オッズがある場合
                double odds = 0;
                odds = System.Convert.ToDouble(exactaTempListView.Items[ii].SubItems[2].Text);
                // Exacta rows with 0.0 odds are passed over without using up one of the 15 places.
                if (odds != 0)
                {
                    if ((++resultMetCounter) > maximum)
                    {
                        break;
                    }
                    resultInfo.Number = resultMetCounter;
                    resultInfo.NumberCombination = new NumberCombination2Class(exactaTempListView.Items[ii].SubItems[1].Text, NumberCombination2Class.EnumerationTicketClassification.Quinella, false);
                    resultInfo.Odds = new OddsClass(OddsClass.EnumerationStatus.Normal, odds);
                    resultInfo.AxisDegree = exactaTempListView.Items[ii].SubItems[3].Text;
                    resultInfo.Percentage = System.Convert.ToDouble(exactaTempListView.Items[ii].SubItems[4].Text);

                    // 配列に追加
                    exactaAnalysisResults.Add(resultInfo);
                }
                #endregion
            }
            // 馬単分析結果拡張コレクション
            exactaAnalysisExpandedResults = new ArrayList();

            // 拡張の開始位置
            int item_s = resultMetCounter > maximum ? lastIndex : lastIndex + 1;
            // 拡張の終了位置
            int item_e_limit = 149;
            // Extended numbering restarts at 1 and stops at list position 149. With 300 non-zero
            // rows and the cap reached at row 15, positions 15 to 149 give 135 extended
            // candidates.
            resultMetCounter = 0;
            // The extended range runs from item_s to 149, clamped to the last row. An empty list,
            // or one that fit whole, returns here.
            int item_e = exactaTempListView.Items.Count - 1;
            if (item_e < item_s)
            {
                // 項目がない
                return;
            }
            // 項目数が終了位置に満たない場合
            if (item_e < item_e_limit)
            {
                // 終了位置を最後の項目にする
                item_e_limit = item_e;
            }

            // 拡張の買い目候補の作成
            for (int ii = item_s; ii <= item_e_limit; ii++)
            {
                // カウンタ拡張
                resultMetCounter++;

                AnalysisResultClass resultInfo = new AnalysisResultClass();
                #region 分析レース結果拡張のセット
                double odds = 0;
                odds = System.Convert.ToDouble(exactaTempListView.Items[ii].SubItems[2].Text);
                if (odds != 0)
                {
                    resultInfo.Number = resultMetCounter;
                    resultInfo.NumberCombination = new NumberCombination2Class(exactaTempListView.Items[ii].SubItems[1].Text, NumberCombination2Class.EnumerationTicketClassification.Quinella, false);
                    resultInfo.Odds = new OddsClass(OddsClass.EnumerationStatus.Normal, odds);
                    resultInfo.AxisDegree = exactaTempListView.Items[ii].SubItems[3].Text;
                    resultInfo.Percentage = System.Convert.ToDouble(exactaTempListView.Items[ii].SubItems[4].Text);

                    // 配列に追加
                    if (mainForm.Settings.Setting.BetSetting.DoMoreTicketsAdd)
                    {
                        // DoMoreTicketsAdd decides whether extended exacta candidates join the
                        // main list or the extended one.
                        exactaAnalysisResults.Add(resultInfo);
                    }
                    else
                    {
                        exactaAnalysisExpandedResults.Add(resultInfo);
                    }
                }
                #endregion
            }
		}
		#endregion

        #region 三連複分析リストビューをセットアップするメソッド
        /// <summary>
        /// 三連複分析リストビューをセットアップするメソッド
        /// </summary>
        /// <param name="trioAnalysisResults">三連複分析結果コレクション</param>
        /// <param name="trioAnalysisExpandedResults">三連複分析結果拡張コレクション</param>
        private void SetTrioAnalysisListViews(out ArrayList trioAnalysisResults, out ArrayList trioAnalysisExpandedResults)
        {
            #region 三連複分析リストビューの作成
            // Trio candidates use the same kind of off-form ListView row store as the exacta
            // analysis, but with three-number combinations.
            ListView trioTempListView = new ListView();

            #region 単勝人気上位の馬番
            int[] oddsRankingHorseNumber = new int[6];
            // 人気順位カウンタ
            int i = -1;
            // 単勝オッズの人気順に馬番を取得する
            for (int ii = 0; ii < o1.WinOddsArray.Count; ++ii)
            {
                // 単勝オッズクラスのインスタンス
                WinOddsClass winOdds = (WinOddsClass)o1.WinOddsArray[ii];
                // 人気配列が埋まった場合
                if (i >= (oddsRankingHorseNumber.Length - 1))
                {
                    break;
                }

                // 人気順位カウンタをインクリメント
                i++;

                // 配列に馬番を入れる
                oddsRankingHorseNumber[i] = winOdds.HorseNumber;
            }
            #endregion

            // 三連複オッズコレクション
            ArrayList trioOdds = o5.TrioOddsArray;

            // オッズのリスト作成
            for (int ii = 0; ii < trioOdds.Count; ++ii)
            {
                // 三連複オッズクラスのインスタンス
                TrioOddsClass trioOddsClass = (TrioOddsClass)trioOdds[ii];

                // 番号
                int number = ii + 1;

                // 表示用配列を作成
                string[] items = new string[5];

                // 番号を設定
                items[0] = number.ToString();
                // 馬番組を設定
                items[1] = trioOddsClass.NumberCombination.NumberCombinationString;
                // オッズ値を設定
                items[2] = trioOddsClass.Odds.Odds.ToString("0.0");

                // 単勝人気配列と馬番組から軸馬度マークを取得して設定
                items[3] = GetAxisDegreeMark(oddsRankingHorseNumber, trioOddsClass.NumberCombination);

                // 比率
                items[4] = "0";

                // 表示用配列からリストビュー項目インスタンス作成
                ListViewItem item = new ListViewItem(items);

                // リストビュー項目をリストビューに追加
                trioTempListView.Items.Add(item);
            }
            #endregion

            // 並び替えの種
            int seed = raceDate.Year + raceDate.Month + raceDate.Day + (int)raceLocation.RaceLocationEnumeration + raceNumber;
            // 並び替えの開始位置
            int startIndex = 0;
            // 並び替え無効モードでない場合
            if (!VerifyDerandomizedMode())
            {
                // All trio entries are listed with a ratio of "0". Each row's mark comes from the
                // three-number GetAxisDegreeMark overload, and the list is reordered by the same
                // seed rule unless the derandomize box is checked.
                OrderClass.OrderListViewAtRandom(seed, startIndex, ref trioTempListView);
            }

            // 結果コレクション
            trioAnalysisResults = new ArrayList();
            // 買い目の候補上限
            int maximum = 40;
            // Up to 40 main trio candidates are taken, more than the 15 used for the other ticket
            // types.
            int resultMetCounter = 0;
            // 最後に見た項目位置
            int lastIndex = 0;

            // lastIndex ends on the row that overflowed the cap, or on the last row, which is
            // then already a candidate.
            for (int ii = 0; ii < trioTempListView.Items.Count; ii++)
            {
                lastIndex = ii;

                // 分析結果
                AnalysisResultClass resultInfo = new AnalysisResultClass();
                #region 分析レース結果のセット
                // オッズがある場合
                double odds = 0;
                odds = System.Convert.ToDouble(trioTempListView.Items[ii].SubItems[2].Text);
                if (odds != 0)
                {
                    if ((++resultMetCounter) > maximum)
                    {
                        break;
                    }
                    resultInfo.Number = resultMetCounter;
                    resultInfo.NumberCombination = new NumberCombination3Class(trioTempListView.Items[ii].SubItems[1].Text, true);
                    resultInfo.Odds = new OddsClass(OddsClass.EnumerationStatus.Normal, odds);
                    resultInfo.AxisDegree = trioTempListView.Items[ii].SubItems[3].Text;
                    resultInfo.Percentage = System.Convert.ToDouble(trioTempListView.Items[ii].SubItems[4].Text);

                    // 配列に追加
                    trioAnalysisResults.Add(resultInfo);
                }
                #endregion
            }
            // 三連複分析結果拡張コレクション
            trioAnalysisExpandedResults = new ArrayList();

            // 拡張の開始位置
            int item_s = resultMetCounter > maximum ? lastIndex : lastIndex + 1;
            // 拡張の終了位置
            int item_e_limit = 249;
            // Extended trio candidates cover positions item_s to 249 at most, numbered again from
            // 1. With 60 non-zero rows and the cap reached at row 40, rows 40 to 59 get numbers 1
            // to 20.
            resultMetCounter = 0;
            // The extended range runs from item_s to 249, clamped to the last row. An empty list,
            // or one that fit whole, returns here.
            int item_e = trioTempListView.Items.Count - 1;
            if (item_e < item_s)
            {
                // 項目がない
                return;
            }
            // 項目数が終了位置に満たない場合
            if (item_e < item_e_limit)
            {
                // 終了位置を最後の項目にする
                item_e_limit = item_e;
            }

            // 拡張の買い目候補の作成
            for (int ii = item_s; ii <= item_e_limit; ii++)
            {
                // カウンタ拡張
                resultMetCounter++;

                AnalysisResultClass resultInfo = new AnalysisResultClass();
                #region 分析レース結果拡張のセット
                double odds = 0;
                odds = System.Convert.ToDouble(trioTempListView.Items[ii].SubItems[2].Text);
                if (odds != 0)
                {
                    resultInfo.Number = resultMetCounter;
                    resultInfo.NumberCombination = new NumberCombination3Class(trioTempListView.Items[ii].SubItems[1].Text, true);
                    resultInfo.Odds = new OddsClass(OddsClass.EnumerationStatus.Normal, odds);
                    resultInfo.AxisDegree = trioTempListView.Items[ii].SubItems[3].Text;
                    resultInfo.Percentage = System.Convert.ToDouble(trioTempListView.Items[ii].SubItems[4].Text);

                    // 配列に追加
                    if (mainForm.Settings.Setting.BetSetting.DoMoreTicketsAdd)
                    {
                        // The same DoMoreTicketsAdd switch as in the other analyses decides where
                        // extended trio candidates go.
                        trioAnalysisResults.Add(resultInfo);
                    }
                    else
                    {
                        trioAnalysisExpandedResults.Add(resultInfo);
                    }
                }
                #endregion
            }
        }
        #endregion

        #region 最大変動値を変動させるメソッド
        /// <summary>
        /// 軸率最大変動値を交換するメソッド
        /// </summary>
        /// <param name="axisRateMax">軸率最大変動値</param>
        /// <returns>最大変動値</returns>
        private double GetAxisRateMaxUpperValue(ref double axisRateMax)
        {
            // 最大値に２を加える
            double returnValue = axisRateMax + 2;

            // 最大変動値を結果値にする
            axisRateMax = returnValue;

            // 最大変動値を戻す
            return returnValue;
        }
        #endregion
        #region 最小変動値を変動させるメソッド
        /// <summary>
        /// ベクトル指数最小変動値を交換するメソッド
        /// </summary>
        /// <param name="vectorialIndexMin">ベクトル指数最小変動値</param>
        /// <returns>最小変動値</returns>
        private double GetVectorialIndexMinLowerValue(ref double vectorialIndexMin)
        {
            // 最小値から２を引く
            double returnValue = vectorialIndexMin - 2;

            // 最小変動値を結果値にする
            vectorialIndexMin = returnValue;

            // 最小変動値を戻す
            return returnValue;
        }
        #endregion

        #region ベクトル指数と位置を取得するメソッド
        /// <summary>
        /// ベクトル指数配列を繰り返し、ベクトル指数と順位を取得するメソッド
        /// </summary>
        /// <param name="vectorialIndexes">ベクトル指数配列</param>
        /// <param name="bracketNumber">対象枠番</param>
        /// <param name="vectorialIndex">ベクトル指数</param>
        /// <param name="ranking">対象枠ベクトル指数順位</param>
        private void GetVectorialIndexAndRanking(ArrayList vectorialIndexes, int bracketNumber, out double vectorialIndex, out int ranking)
        {
            #region 初期化
            // ベクトル指数
            vectorialIndex = 0;
            // 対象枠ベクトル指数順位
            ranking = 0;
            #endregion

            // ベクトル指数配列のループ
            for (int ii = 0; ii < vectorialIndexes.Count; ii++)
            {
                // キーと値を取り出す
                DictionaryEntry keyValue = (DictionaryEntry)vectorialIndexes[ii];

                // もしキーが対象番号と等しい場合
                if (Convert.ToInt32(keyValue.Key) == bracketNumber)
                {
                    // 順位は位置に１を足したもの
                    ranking = ii + 1;

                    // ベクトル指数を得る
                    vectorialIndex = Convert.ToDouble(keyValue.Value);

                    // メソッド終了
                    return;
                }
            }
        }
        #endregion
        #region 軸率と位置を取得するメソッド
        /// <summary>
        /// 軸率配列を繰り返し、軸率と順位を取得するメソッド
        /// </summary>
        /// <param name="axisRates">軸率配列</param>
        /// <param name="bracketNumber">対象枠番</param>
        /// <param name="axisRate">軸率</param>
        /// <param name="ranking">対象枠軸率順位</param>
        private void GetAxisRateAndRanking(ArrayList axisRates, int bracketNumber, out double axisRate, out int ranking)
        {
            #region 初期化
            // 軸率
            axisRate = 0;
            // 対象枠軸率順位
            ranking = 0;
            #endregion

            // 軸率配列のループ
            for (int ii = 0; ii < axisRates.Count; ii++)
            {
                // キーと値を取り出す
                DictionaryEntry keyValue = (DictionaryEntry)axisRates[ii];

                // もしキーが対象番号と等しい場合
                if (Convert.ToInt32(keyValue.Key) == bracketNumber)
                {
                    // 順位は位置に１を足したもの
                    ranking = ii + 1;

                    // 軸率を得る
                    axisRate = Convert.ToDouble(keyValue.Value);

                    // メソッド終了
                    return;
                }
            }
        }
        #endregion

        #region 軸馬度マークを取得するメソッド
        /// <summary>
        /// ２つの番号の組合せの軸馬度マークを取得するメソッド
        /// </summary>
        /// <param name="oddsRankingHorseNumber">単勝人気順の番号配列</param>
        /// <param name="numberCombination">組番</param>
        /// <returns>軸馬度マーク</returns>
        private string GetAxisDegreeMark(int[] oddsRankingHorseNumber, NumberCombination2Class numberCombination)
        {
            // １番目のマーク
            string axis1Mark = "";
            // ２番目のマーク
            string axis2Mark = "";

            #region 人気順に当てはまるマークを探す
            // １番目の番号
            for (int ii = 0; ii < oddsRankingHorseNumber.Length; ii++)
            {
                // １番目の番号が人気配列にある場合
                if (numberCombination.FirstNumber == oddsRankingHorseNumber[ii])
                {
                    // 人気順に対応するマークを設定
                    axis1Mark = POPULAR_MARK[ii];
                    // ループ終了
                    break;
                }
            }

            // ２番目の番号
            for (int ii = 0; ii < oddsRankingHorseNumber.Length; ii++)
            {
                // ２番目の番号が人気配列にある場合
                if (numberCombination.LastNumber == oddsRankingHorseNumber[ii])
                {
                    // 人気順に対応するマークを設定
                    axis2Mark = POPULAR_MARK[ii];
                    // Each search stops at the first, most popular slot holding the number, and a
                    // number found in no slot gets an empty mark. For a pair 2-5 where horse 2
                    // fills slot 0 and horse 5 fills slot 3, the result is "◎△".
                    break;
                }
            }
            #endregion

            #region 同じ番号の組合せ
            // 同じ番号の組合せの場合は人気が下の方のマークを使う
            if (numberCombination.FirstNumber == numberCombination.LastNumber)
            {
                // For a same-number pair such as bracket 3-3, the second mark is searched from the
                // least popular slot backwards. If the first and fourth favourites are both in
                // bracket 3, 3-3 gives "◎△". If only one slot holds 3, both searches find the same
                // slot, the repeat is cleared, and the result is "◎".
                for (int ii = oddsRankingHorseNumber.Length - 1; ii >= 0; ii--)
                {
                    if (numberCombination.LastNumber == oddsRankingHorseNumber[ii])
                    {
                        // ２番目のマークを人気が下の方のマークにする
                        axis2Mark = POPULAR_MARK[ii];
                        break;
                    }
                }

                if (axis1Mark == axis2Mark)
                {
                    // ２番目のマークを空にする
                    axis2Mark = "";
                }
            }
            #endregion

            // マークを繋いで戻す
            return (axis1Mark + axis2Mark);
        }
        #endregion
        #region 軸馬度マークを取得するメソッド
        /// <summary>
        /// ３つの番号の組合せの軸馬度マークを取得するメソッド
        /// </summary>
        /// <param name="oddsRankingHorseNumber">単勝人気順の番号配列</param>
        /// <param name="numberCombination">組番</param>
        /// <returns>軸馬度マーク</returns>
        private string GetAxisDegreeMark(int[] oddsRankingHorseNumber, NumberCombination3Class numberCombination)
        {
            // 各番号の人気順位（該当なしは99）
            int[] orderState = new int[] { 99, 99, 99 };

            // １番目のマーク
            string axisMark1 = "";
            // ２番目のマーク
            string axisMark2 = "";

            #region 人気順に当てはまる位置を探す
            // １番目の番号
            for (int ii = 0; ii < oddsRankingHorseNumber.Length; ii++)
            {
                // １番目の番号が人気配列にある場合
                if (numberCombination.FirstNumber == oddsRankingHorseNumber[ii])
                {
                    // 人気順位を保持する
                    orderState[0] = ii;
                    // ループ終了
                    break;
                }
            }

            // ２番目の番号
            for (int ii = 0; ii < oddsRankingHorseNumber.Length; ii++)
            {
                // ２番目の番号が人気配列にある場合
                if (numberCombination.SecondNumber == oddsRankingHorseNumber[ii])
                {
                    // 人気順位を保持する
                    orderState[1] = ii;
                    // ループ終了
                    break;
                }
            }

            // ３番目の番号
            for (int ii = 0; ii < oddsRankingHorseNumber.Length; ii++)
            {
                // ３番目の番号が人気配列にある場合
                if (numberCombination.ThirdNumber == oddsRankingHorseNumber[ii])
                {
                    // 人気順位を保持する
                    orderState[2] = ii;

                    // ループ終了
                    break;
                }
            }
            #endregion

            #region 人気順位でソートする(値の低さ順)
            // The slot indexes, with 99 for a number found in no slot, are sorted ascending with
            // an insertion sort, so the two most popular numbers come first. Slots 2, none and 0
            // give [2, 99, 0], which sorts to [0, 2, 99], so the mark is "◎●".
            for (int ii = 1; ii < orderState.Length; ii++)
            {
                // ソート
                for (int jj = ii - 1; (jj >= 0) && (orderState[jj + 1] < orderState[jj]); jj--)
                {
                    // 値を入れ替え
                    int temp = orderState[jj];
                    orderState[jj] = orderState[jj + 1];
                    orderState[jj + 1] = temp;
                }
            }
            #endregion

            // 最上位の人気順位からマークを取る
            if (orderState[0] != 99)
            {
                // Slot indexes are at most 5, inside POPULAR_MARK. A 99 leaves its mark empty, so
                // a trio with only one popular horse gets a single mark and one with none gets an
                // empty string.
                axisMark1 = POPULAR_MARK[orderState[0]];
            }
            // ２番目の人気順位からマークを取る
            if (orderState[1] != 99)
            {
                axisMark2 = POPULAR_MARK[orderState[1]];
            }

            // マークを繋いで戻す
            return (axisMark1 + axisMark2);
        }
        #endregion

        #region ライセンス購入リンククリックイベントハンドラ
        /// <summary>
        /// 枠連分析のライセンス購入リンククリックイベントハンドラメソッド
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">リンククリックイベント引数</param>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // ライセンス購入ページを開く
            System.Diagnostics.Process.Start("http://www.vendor.example/license.html");
        }
        #endregion

        /// <summary>
        /// 馬連分析のライセンス購入リンククリックイベントハンドラメソッド
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">リンククリックイベント引数</param>
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // ライセンス購入ページを開く
            System.Diagnostics.Process.Start("http://www.vendor.example/license.html");
        }
    }
}
