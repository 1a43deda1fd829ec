/*
 * A self-updating clock control: a timer ticks, every 500 ms by default, and each tick writes the
 * current local time, formatted with a configurable pattern, into a label that fills the control.
 * The public properties pass values straight to the timer, the label or the control itself, so the
 * designer can edit them. The timer lives in the components container, so disposing the control
 * also releases the timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ClockControl
{
    public class ClockControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Owns the timer, because the timer is built with this container, so Dispose can release
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label clockDisplay;
        private System.Windows.Forms.Timer refreshTimer;
        /// <summary>
        /// Read on every tick, so a new format shows up at the next tick rather than right away.
        /// </summary>
        private string displayFormat = "yyyy/MM/dd HH:mm:ss";

        public ClockControl()
		{
            InitializeComponent();
		}

        protected override void Dispose( bool disposing )
		{
            // The label is not disposed here because it is a child control, and base.Dispose
            // releases it through Controls.
            if ( disposing && components != null )
			{
                components.Dispose();
			}
            base.Dispose( disposing );
		}

        /// <summary>
        /// The label is anchored on all four sides, so it stretches with the control. At 400x30, a
        /// 390x20 label placed at (5,5) leaves a 5-pixel margin on every edge.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.clockDisplay = new System.Windows.Forms.Label();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // clockDisplay
            // 
            this.clockDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.clockDisplay.Location = new System.Drawing.Point(5, 5);
            this.clockDisplay.Name = "clockDisplay";
            this.clockDisplay.Size = new System.Drawing.Size(390, 20);
            this.clockDisplay.TabIndex = 0;
            this.clockDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.clockDisplay.Click += new System.EventHandler(this.clockDisplay_Click);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Interval = 500;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // ClockControl
            // 
            this.Controls.Add(this.clockDisplay);
            this.Name = "ClockControl";
            this.Size = new System.Drawing.Size(400, 30);
            this.Load += new System.EventHandler(this.ClockControl_Load);
            this.ResumeLayout(false);

        }

        [Category("Timer"),
         Description("Timer's Interval"),
         DefaultValue(500)]
        public int Interval
        {
            // Windows Forms Timer throws ArgumentOutOfRangeException for values below 1.
            set { this.refreshTimer.Interval = value; }
            get { return this.refreshTimer.Interval; }
        }

        [Category("Timer"),
         Description("Timer's enabled."),
         DefaultValue(true)]
        public bool RefreshTimerEnabled
        {
            // While disabled, the label keeps the last time it showed.
            set { this.refreshTimer.Enabled = value; }
            get { return this.refreshTimer.Enabled; }
        }

        [Category("Display"),
         Description("Display's font")]
        public Font DisplayFont
        {
            set { this.clockDisplay.Font = value; }
            get { return this.clockDisplay.Font; }
        }

        [Category("Display"),
         Description("Display's foreColor")]
        public Color DisplayForeColor
        {
            set { this.clockDisplay.ForeColor = value; }
            get { return this.clockDisplay.ForeColor; }
        }

        [Category("Display"),
         Description("Display's backColor")]
        public Color DisplayBackColor
        {
            set { this.clockDisplay.BackColor = value; }
            get { return this.clockDisplay.BackColor; }
        }

        [Category("Form"),
         Description("Form's foreColor")]
        public Color FormForeColor
        {
            // Acts on the control itself, not on the label.
            set { this.ForeColor = value; }
            get { return this.ForeColor; }
        }

        [Category("Form"),
         Description("Form's backColor")]
        public Color FormBackColor
        {
            set { this.BackColor = value; }
            get { return this.BackColor; }
        }

        [Category("Alignment"),
         Description("Control width"),
         DefaultValue(400)]
        public int ControlWidth
        {
            // The anchored label resizes with the control and keeps its margins.
            set { this.Width = value; }
            get { return this.Width; }
        }

        [Category("Alignment"),
         Description("Control height"),
         DefaultValue(40)]
        public int ControlHeight
        {
            set { this.Height = value; }
            get { return this.Height; }
        }

        [Category("Clock"),
         Description("Display's Format"),
         DefaultValue("yyyy/MM/dd HH:mm:ss")]
        public string DisplayFormat
        {
            set { this.displayFormat = value; }
            get { return this.displayFormat; }
        }

        private void ClockControl_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// With the default 500 ms interval and a seconds-level format, each second is written
        /// about twice.
        /// </summary>
        private void refreshTimer_Tick(object sender, System.EventArgs e)
        {
            // Set to null, DisplayFormat makes ToString use the general date/time pattern. A
            // format string DateTime rejects throws FormatException here on every tick.
            this.clockDisplay.Text = System.DateTime.Now.ToString( this.displayFormat );
        }

        private void clockDisplay_Click(object sender, System.EventArgs e)
        {

        }
    }
}
