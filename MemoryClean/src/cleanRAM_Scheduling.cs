/*
 * Lets the user set up a recurring clean-up schedule and hands the next run time to
 * Schedule.Scheduler. Each check box, both combo boxes and the time picker write their value
 * straight to a per-user registry key and to a matching public static string mirror, so there is
 * no separate save step. Refresh, run from the constructor, reads the key back, writing defaults
 * for missing values, and sets the controls. Their handlers then fire and write the same values
 * again. Startscheduling, reached from menuItem1, reads the mirrors and builds the next start in
 * the shared static startTime through GetSchedulingTime, GetRemainTimeRet and GetRemainTime, then
 * passes it on; unticking the enabled box instead passes a start ten years ahead.
 */
namespace MemoryClean
{
    using System;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using cleanRAM;

    /// <summary>
    /// The form instance holds only controls; all schedule state lives in static fields, so every
    /// instance and any outside reader of the public mirrors share one set of values.
    /// </summary>
    public class cleanRAM_Scheduling : Form
    {
        private MainMenu mainMenu1;
        private Label label2;
        private Label label4;
        private MenuItem menuItem2;
        private Label label3;

        /// <summary>
        /// Opened or created once, when the class is first used, under the current user's hive;
        /// getRegValue and every handler share this one writable key.
        /// </summary>
        private static RegistryKey reg = Registry.CurrentUser.CreateSubKey("Software\\SelraTec\\cleanRAM");

        /// <summary>
        /// Shared working value for the next run. GetSchedulingTime and GetRemainTime change it in
        /// place, so their result depends on what the previous step left; Refresh and
        /// Startscheduling reset it before building on it.
        /// </summary>
        private static DateTime startTime = DateTime.Now;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Static text mirrors of the registry values. Flags hold "1" or "0" and are compared with
        /// "1", so the empty start value before Refresh counts as off.
        /// </summary>
        public static string schedulingEnabled = string.Empty;
        public static string schedulingDaySunday = string.Empty;
        public static string schedulingDayMonday = string.Empty;
        public static string schedulingDayTuesday = string.Empty;
        public static string schedulingDayWednesday = string.Empty;
        public static string schedulingDayThursday = string.Empty;
        public static string schedulingDayFriday = string.Empty;
        public static string schedulingDaySaturday = string.Empty;
        /// <summary>
        /// Holds the comboBox_TimeMode index as text, "0" to "4"; GetSchedulingTime maps it to a
        /// step.
        /// </summary>
        public static string schedulingTimeMode = string.Empty;
        /// <summary>
        /// Text for Convert.ToDateTime: after getRegValue it is the registry text, after a picker
        /// change it is the picker's full date and time.
        /// </summary>
        public static string schedulingCustomTime = string.Empty;
        /// <summary>
        /// "1" makes Startscheduling ignore the single-day flags and count from now.
        /// </summary>
        public static string schedulingEveryDay = string.Empty;
        /// <summary>
        /// Index of comboBox_CleanUpPrograms as text; the schedule arithmetic here does not read
        /// it, but it is public for other readers.
        /// </summary>
        public static string schedulingCleanUpPrograms = string.Empty;

        private Panel panel1;
        private Label label1;
        private CheckBox checkBox_schedulingEnabled;
        private CheckBox checkBox_daySunday;
        private CheckBox checkBox_dayMonday;
        private CheckBox checkBox_dayTuesday;
        private CheckBox checkBox_dayWednesday;
        private CheckBox checkBox_dayThursday;
        private CheckBox checkBox_dayFriday;
        private CheckBox checkBox_daySaturday;
        /// <summary>
        /// Its SelectedIndex is saved as schedulingTimeMode; index 4 shows dateTimePicker.
        /// </summary>
        private ComboBox comboBox_TimeMode;
        /// <summary>
        /// Starts hidden and is shown only while index 4 is selected; its value feeds
        /// schedulingCustomTime.
        /// </summary>
        private DateTimePicker dateTimePicker;
        private CheckBox checkBox_everyDay;
        private Label txtTime;
        private Panel panel3;
        private Label label5;
        private Label txtDays;
        private Panel panel2;
        private Panel panel4;
        private Label label6;
        private Label label7;
        /// <summary>
        /// Five items; the chosen index is stored under schedulingCleanUpPrograms.
        /// </summary>
        private ComboBox comboBox_CleanUpPrograms;
        /// <summary>
        /// The reset-timer item; the enabled box's handler switches it on and off.
        /// </summary>
        private MenuItem menuItem1;

        public cleanRAM_Scheduling()
        {
            // Any failure while building the controls is replaced by a new exception with code #91
            // and no inner exception, so the original message is not carried along.
            try
            {
                this.InitializeComponent();
            }
            catch (System.Exception)
            {
                throw new System.Exception("ERROR! Unable to Initialize UI - Code: #91");
            }

            // Calls this class's own Refresh, which hides Control.Refresh, so the form starts with
            // the saved settings loaded into the controls; code holding the form as a Control
            // would get only the base repaint.
            this.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it is set; the base call then releases the form and
            // its controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Handlers are wired here, so every later change of Checked, SelectedIndex or Value,
        /// including those made in Refresh, runs them and writes the registry. The check boxes use
        /// CheckedChanged, which Mono raises for changes made in code too; it skips
        /// CheckStateChanged for those. The item order in comboBox_TimeMode must match the "0" to
        /// "4" mapping in GetSchedulingTime.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox_schedulingEnabled = new System.Windows.Forms.CheckBox();
            this.checkBox_daySunday = new System.Windows.Forms.CheckBox();
            this.checkBox_dayMonday = new System.Windows.Forms.CheckBox();
            this.checkBox_dayTuesday = new System.Windows.Forms.CheckBox();
            this.checkBox_dayWednesday = new System.Windows.Forms.CheckBox();
            this.checkBox_dayThursday = new System.Windows.Forms.CheckBox();
            this.checkBox_dayFriday = new System.Windows.Forms.CheckBox();
            this.checkBox_daySaturday = new System.Windows.Forms.CheckBox();
            this.comboBox_TimeMode = new System.Windows.Forms.ComboBox();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.checkBox_everyDay = new System.Windows.Forms.CheckBox();
            this.txtTime = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDays = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBox_CleanUpPrograms = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();

            this.mainMenu1.MenuItems.Add(this.menuItem2);
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.menuItem2.Text = Texts.txtClose;
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            this.menuItem1.Text = Texts.txtResetTimer;
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);

            // label2
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.label2.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.PaleGreen;
            this.label2.Location = new System.Drawing.Point(-1, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 23);
            this.label2.Text = "cleanRAM";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // label4
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.ForeColor = System.Drawing.Color.Orange;
            this.label4.Location = new System.Drawing.Point(4, 251);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(233, 17);
            this.label4.Text = "www.selratec.com - The Best Choice!";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // label3
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.label3.ForeColor = System.Drawing.Color.Orange;
            this.label3.Location = new System.Drawing.Point(150, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 35);
            this.label3.Text = Texts.txtScheduler;
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // panel1
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(-2, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(242, 42);

            // label1
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right))));
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.LimeGreen;
            this.label1.Location = new System.Drawing.Point(0, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 17);
            this.label1.Text = "selraTec.com";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // checkBox_schedulingEnabled
            this.checkBox_schedulingEnabled.ForeColor = System.Drawing.Color.OrangeRed;
            this.checkBox_schedulingEnabled.Location = new System.Drawing.Point(3, 44);
            this.checkBox_schedulingEnabled.Name = "checkBox_schedulingEnabled";
            this.checkBox_schedulingEnabled.Size = new System.Drawing.Size(141, 20);
            this.checkBox_schedulingEnabled.TabIndex = 31;
            this.checkBox_schedulingEnabled.Text = Texts.txtEnabled;
            this.checkBox_schedulingEnabled.CheckedChanged += new System.EventHandler(this.checkBox_schedulingEnabled_CheckStateChanged);

            // checkBox_daySunday
            this.checkBox_daySunday.ForeColor = System.Drawing.Color.White;
            this.checkBox_daySunday.Location = new System.Drawing.Point(3, 173);
            this.checkBox_daySunday.Name = "checkBox_daySunday";
            this.checkBox_daySunday.Size = new System.Drawing.Size(95, 20);
            this.checkBox_daySunday.TabIndex = 36;
            this.checkBox_daySunday.Text = Texts.txtSunday;
            this.checkBox_daySunday.CheckedChanged += new System.EventHandler(this.checkBox_daySunday_CheckStateChanged);

            // checkBox_dayMonday
            this.checkBox_dayMonday.ForeColor = System.Drawing.Color.White;
            this.checkBox_dayMonday.Location = new System.Drawing.Point(3, 192);
            this.checkBox_dayMonday.Name = "checkBox_dayMonday";
            this.checkBox_dayMonday.Size = new System.Drawing.Size(95, 20);
            this.checkBox_dayMonday.TabIndex = 37;
            this.checkBox_dayMonday.Text = Texts.txtMonday;
            this.checkBox_dayMonday.CheckedChanged += new System.EventHandler(this.checkBox_dayMonday_CheckStateChanged);

            // checkBox_dayTuesday
            this.checkBox_dayTuesday.ForeColor = System.Drawing.Color.White;
            this.checkBox_dayTuesday.Location = new System.Drawing.Point(3, 211);
            this.checkBox_dayTuesday.Name = "checkBox_dayTuesday";
            this.checkBox_dayTuesday.Size = new System.Drawing.Size(95, 20);
            this.checkBox_dayTuesday.TabIndex = 38;
            this.checkBox_dayTuesday.Text = Texts.txtTuesday;
            this.checkBox_dayTuesday.CheckedChanged += new System.EventHandler(this.checkBox_dayTuesday_CheckStateChanged);

            // checkBox_dayWednesday
            this.checkBox_dayWednesday.ForeColor = System.Drawing.Color.White;
            this.checkBox_dayWednesday.Location = new System.Drawing.Point(3, 230);
            this.checkBox_dayWednesday.Name = "checkBox_dayWednesday";
            this.checkBox_dayWednesday.Size = new System.Drawing.Size(95, 20);
            this.checkBox_dayWednesday.TabIndex = 39;
            this.checkBox_dayWednesday.Text = Texts.txtWednesday;
            this.checkBox_dayWednesday.CheckedChanged += new System.EventHandler(this.checkBox_dayWednesday_CheckStateChanged);

            // checkBox_dayThursday
            this.checkBox_dayThursday.ForeColor = System.Drawing.Color.White;
            this.checkBox_dayThursday.Location = new System.Drawing.Point(100, 173);
            this.checkBox_dayThursday.Name = "checkBox_dayThursday";
            this.checkBox_dayThursday.Size = new System.Drawing.Size(95, 20);
            this.checkBox_dayThursday.TabIndex = 40;
            this.checkBox_dayThursday.Text = Texts.txtThursday;
            this.checkBox_dayThursday.CheckedChanged += new System.EventHandler(this.checkBox_dayThursday_CheckStateChanged);

            // checkBox_dayFriday
            this.checkBox_dayFriday.ForeColor = System.Drawing.Color.White;
            this.checkBox_dayFriday.Location = new System.Drawing.Point(100, 192);
            this.checkBox_dayFriday.Name = "checkBox_dayFriday";
            this.checkBox_dayFriday.Size = new System.Drawing.Size(95, 20);
            this.checkBox_dayFriday.TabIndex = 41;
            this.checkBox_dayFriday.Text = Texts.txtFriday;
            this.checkBox_dayFriday.CheckedChanged += new System.EventHandler(this.checkBox_dayFriday_CheckStateChanged);

            // checkBox_daySaturday
            this.checkBox_daySaturday.ForeColor = System.Drawing.Color.White;
            this.checkBox_daySaturday.Location = new System.Drawing.Point(100, 211);
            this.checkBox_daySaturday.Name = "checkBox_daySaturday";
            this.checkBox_daySaturday.Size = new System.Drawing.Size(95, 20);
            this.checkBox_daySaturday.TabIndex = 42;
            this.checkBox_daySaturday.Text = Texts.txtSaturday;
            this.checkBox_daySaturday.CheckedChanged += new System.EventHandler(this.checkBox_daySaturday_CheckStateChanged);

            // comboBox_TimeMode
            this.comboBox_TimeMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.comboBox_TimeMode.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.comboBox_TimeMode.ForeColor = System.Drawing.Color.White;
            this.comboBox_TimeMode.Items.Add(Texts.txtEvery1Hour);
            this.comboBox_TimeMode.Items.Add(Texts.txtEvery3Hours);
            this.comboBox_TimeMode.Items.Add(Texts.txtEvery6Hours);
            this.comboBox_TimeMode.Items.Add(Texts.txtEvery12Hours);
            this.comboBox_TimeMode.Items.Add(Texts.txtCustomize);
            this.comboBox_TimeMode.Location = new System.Drawing.Point(3, 130);
            this.comboBox_TimeMode.Name = "comboBox_TimeMode";
            this.comboBox_TimeMode.Size = new System.Drawing.Size(141, 27);
            this.comboBox_TimeMode.TabIndex = 48;
            this.comboBox_TimeMode.SelectedIndexChanged += new System.EventHandler(this.comboBox_TimeMode_SelectedIndexChanged);

            // dateTimePicker
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker.Location = new System.Drawing.Point(150, 130);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(86, 22);
            this.dateTimePicker.TabIndex = 49;
            this.dateTimePicker.Visible = false;
            this.dateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);

            // checkBox_everyDay
            this.checkBox_everyDay.ForeColor = System.Drawing.Color.LawnGreen;
            this.checkBox_everyDay.Location = new System.Drawing.Point(100, 230);
            this.checkBox_everyDay.Name = "checkBox_everyDay";
            this.checkBox_everyDay.Size = new System.Drawing.Size(95, 20);
            this.checkBox_everyDay.TabIndex = 50;
            this.checkBox_everyDay.Text = Texts.txtEveryDay;
            this.checkBox_everyDay.CheckedChanged += new System.EventHandler(this.checkBox_everyDay_CheckStateChanged);

            // txtTime
            this.txtTime.ForeColor = System.Drawing.Color.White;
            this.txtTime.Location = new System.Drawing.Point(3, -160);
            this.txtTime.Name = "txtTime";
            this.txtTime.Size = new System.Drawing.Size(100, 20);
            this.txtTime.Text = Texts.txtTime;

            // panel3
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.txtTime);
            this.panel3.Location = new System.Drawing.Point(3, 111);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(233, 15);

            // label5
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label5.ForeColor = System.Drawing.Color.OrangeRed;
            this.label5.Location = new System.Drawing.Point(4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 13);
            this.label5.Text = Texts.txtTime;

            // txtDays
            this.txtDays.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtDays.ForeColor = System.Drawing.Color.OrangeRed;
            this.txtDays.Location = new System.Drawing.Point(4, 0);
            this.txtDays.Name = "txtDays";
            this.txtDays.Size = new System.Drawing.Size(100, 13);
            this.txtDays.Text = Texts.txtDays;

            // panel2
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panel2.Controls.Add(this.txtDays);
            this.panel2.Location = new System.Drawing.Point(3, 157);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(233, 15);

            // panel4
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panel4.Controls.Add(this.label6);
            this.panel4.Controls.Add(this.label7);
            this.panel4.Location = new System.Drawing.Point(3, 68);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(233, 15);

            // label6
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label6.ForeColor = System.Drawing.Color.OrangeRed;
            this.label6.Location = new System.Drawing.Point(4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 13);
            this.label6.Text = Texts.txtCleanUpPrograms;

            // label7
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(3, -160);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 20);
            this.label7.Text = Texts.txtTime;

            // comboBox_CleanUpPrograms
            this.comboBox_CleanUpPrograms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.comboBox_CleanUpPrograms.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.comboBox_CleanUpPrograms.ForeColor = System.Drawing.Color.White;
            this.comboBox_CleanUpPrograms.Items.Add(Texts.txtLevel1);
            this.comboBox_CleanUpPrograms.Items.Add(Texts.txtLevel2);
            this.comboBox_CleanUpPrograms.Items.Add(Texts.txtLevel3);
            this.comboBox_CleanUpPrograms.Items.Add(Texts.txtCustomize);
            this.comboBox_CleanUpPrograms.Items.Add(Texts.txtSoftReset);
            this.comboBox_CleanUpPrograms.Location = new System.Drawing.Point(3, 87);
            this.comboBox_CleanUpPrograms.Name = "comboBox_CleanUpPrograms";
            this.comboBox_CleanUpPrograms.Size = new System.Drawing.Size(141, 24);
            this.comboBox_CleanUpPrograms.TabIndex = 57;
            this.comboBox_CleanUpPrograms.SelectedIndexChanged += new System.EventHandler(this.comboBox_CleanUpPrograms_SelectedIndexChanged);

            // cleanRAM_Scheduling
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(24)))), ((int)(((byte)(24)))));
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.comboBox_CleanUpPrograms);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.comboBox_TimeMode);
            this.Controls.Add(this.checkBox_everyDay);
            this.Controls.Add(this.checkBox_daySaturday);
            this.Controls.Add(this.checkBox_dayMonday);
            this.Controls.Add(this.dateTimePicker);
            this.Controls.Add(this.checkBox_dayTuesday);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.checkBox_dayFriday);
            this.Controls.Add(this.checkBox_dayThursday);
            this.Controls.Add(this.checkBox_dayWednesday);
            this.Controls.Add(this.checkBox_daySunday);
            this.Controls.Add(this.checkBox_schedulingEnabled);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "cleanRAM_Scheduling";
            this.Text = Texts.txtScheduler;
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Bound to menuItem1 (txtResetTimer). Computes the run time and hands it over before
        /// closing.
        /// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            // Startscheduling returns without handing anything over unless the schedulingEnabled
            // mirror is "1".
            this.Startscheduling();
            // Closing right after the hand-over needs no save step, since every setting was
            // written to the registry when it changed.
            this.Close();
        }

        private void checkBox_schedulingEnabled_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Turning on records the flag and enables the controls but hands nothing to the
                // scheduler; a run is handed over only by Startscheduling, through menuItem1.
                if (this.checkBox_schedulingEnabled.Checked)
                {
                    reg.SetValue("schedulingEnabled", 1);
                    schedulingEnabled = "1";
                    this.menuItem1.Enabled = true;
                    // In every-day mode the seven day boxes follow checkBox_everyDay, so they are
                    // disabled again right after SchedulingEnabled has enabled them.
                    if (schedulingEveryDay == "1")
                    {
                        this.SchedulingEnabled();
                        this.SchedulingEveryDayDisabled();
                    }
                    else
                    {
                        this.SchedulingEnabled();
                    }
                }

                // A second test rather than else; nothing in the first branch changes this box, so
                // exactly one branch runs.
                if (!this.checkBox_schedulingEnabled.Checked)
                {
                    reg.SetValue("schedulingEnabled", 0);
                    schedulingEnabled = "0";
                    this.SchedulingDisabled();
                    this.menuItem1.Enabled = false;
                    // Off is handed to the scheduler as a start ten years ahead; this form makes
                    // no other call that withdraws a run. Startscheduling starts the shared
                    // startTime afresh.
                    startTime = System.DateTime.Now.AddYears(10);
                    // The Scheduler instance is local and is not kept after Schedule returns.
                    var sch = new Schedule.Scheduler(startTime);
                    sch.Schedule();
                }
            }
            catch (System.Exception)
            {
                // Any failure here, a registry write error included, surfaces as code #92 without
                // the inner exception.
                throw new System.Exception("ERROR! Unable to enable schedule - Code: #92");
            }
        }

        /// <summary>
        /// Writes the int 1 or 0 to the registry and "1" or "0" to the static mirror. It also runs
        /// when code sets Checked, so SchedulingAllDaySelected and SchedulingAllDayUnSelected
        /// rewrite the saved day. A registry failure here is not caught.
        /// </summary>
        private void checkBox_daySunday_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.checkBox_daySunday.Checked == true)
            {
                reg.SetValue("schedulingDaySunday", 1);
                schedulingDaySunday = "1";
            }

            if (this.checkBox_daySunday.Checked == false)
            {
                reg.SetValue("schedulingDaySunday", 0);
                schedulingDaySunday = "0";
            }
        }

        /// <summary>
        /// Same pattern as Sunday; Startscheduling considers Monday only while this mirror is "1"
        /// and the every-day flag is not.
        /// </summary>
        private void checkBox_dayMonday_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.checkBox_dayMonday.Checked == true)
            {
                reg.SetValue("schedulingDayMonday", 1);
                schedulingDayMonday = "1";
            }

            if (this.checkBox_dayMonday.Checked == false)
            {
                reg.SetValue("schedulingDayMonday", 0);
                schedulingDayMonday = "0";
            }
        }

        /// <summary>
        /// Same pattern; unticking every day clears this box through SchedulingAllDayUnSelected, so
        /// the saved Tuesday choice is lost then.
        /// </summary>
        private void checkBox_dayTuesday_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.checkBox_dayTuesday.Checked == true)
            {
                reg.SetValue("schedulingDayTuesday", 1);
                schedulingDayTuesday = "1";
            }

            if (this.checkBox_dayTuesday.Checked == false)
            {
                reg.SetValue("schedulingDayTuesday", 0);
                schedulingDayTuesday = "0";
            }
        }

        /// <summary>
        /// Same pattern; the registry gets an int while getRegValue reads it back as text, so it
        /// compares equal to "1" after the next Refresh.
        /// </summary>
        private void checkBox_dayWednesday_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.checkBox_dayWednesday.Checked == true)
            {
                reg.SetValue("schedulingDayWednesday", 1);
                schedulingDayWednesday = "1";
            }

            if (this.checkBox_dayWednesday.Checked == false)
            {
                reg.SetValue("schedulingDayWednesday", 0);
                schedulingDayWednesday = "0";
            }
        }

        /// <summary>
        /// Same pattern; Refresh sets this box from the mirror, which raises this handler only when
        /// the state actually changes.
        /// </summary>
        private void checkBox_dayThursday_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.checkBox_dayThursday.Checked == true)
            {
                reg.SetValue("schedulingDayThursday", 1);
                schedulingDayThursday = "1";
            }

            if (this.checkBox_dayThursday.Checked == false)
            {
                reg.SetValue("schedulingDayThursday", 0);
                schedulingDayThursday = "0";
            }
        }

        /// <summary>
        /// Same pattern for Friday; the choice takes effect at the next Startscheduling, not when
        /// the box changes.
        /// </summary>
        private void checkBox_dayFriday_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.checkBox_dayFriday.Checked == true)
            {
                reg.SetValue("schedulingDayFriday", 1);
                schedulingDayFriday = "1";
            }

            if (this.checkBox_dayFriday.Checked == false)
            {
                reg.SetValue("schedulingDayFriday", 0);
                schedulingDayFriday = "0";
            }
        }

        /// <summary>
        /// Same pattern for Saturday, the last day Startscheduling tests, so it can still replace
        /// an earlier pick with a nearer offset.
        /// </summary>
        private void checkBox_daySaturday_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.checkBox_daySaturday.Checked == true)
            {
                reg.SetValue("schedulingDaySaturday", 1);
                schedulingDaySaturday = "1";
            }

            if (this.checkBox_daySaturday.Checked == false)
            {
                reg.SetValue("schedulingDaySaturday", 0);
                schedulingDaySaturday = "0";
            }
        }

        /// <summary>
        /// Returns the named value as text, writing ret as a default first when the value is
        /// missing. Example: with no schedulingTimeMode value, GetValue yields null, ToString
        /// throws, "0" is written, and the re-read returns "0". A stored int 1 comes back as "1".
        /// An empty or null name returns null without touching the registry. If the default cannot
        /// be written, the re-read throws and the outer catch reports code #64.
        /// </summary>
        public static string getRegValue(string name, string ret)
        {
            try
            {
                string regValue = string.Empty;
                if (!string.IsNullOrEmpty(name))
                {
                    try
                    {
                        // GetValue returns null for a missing value, and ToString on that throws,
                        // which is what routes to the default write.
                        regValue = reg.GetValue(name).ToString();
                    }
                    catch (System.Exception)
                    {
                        try
                        {
                            // A write failure is swallowed here; the re-read below then decides
                            // whether the call succeeds.
                            reg.SetValue(name, ret);
                        }
                        catch (System.Exception)
                        {
                        }
                    }

                    // An empty stored string is skipped here and leaves regValue empty from the
                    // first read.
                    if (!string.IsNullOrEmpty(reg.GetValue(name).ToString()))
                    {
                        regValue = reg.GetValue(name).ToString();
                    }
                }
                else
                {
                    return null;
                }

                return regValue;
            }
            catch (System.Exception)
            {
                throw new System.Exception("Unable to read registry data from your device! Code: #64");
            }
        }

        /// <summary>
        /// Modes "0" to "3" add 1, 3, 6 or 12 hours to the current startTime, so a second call adds
        /// the step again; mode "4" replaces startTime with the parsed custom time. Example:
        /// startTime 10:15 with mode "2" becomes 16:15. Any other mode text, such as an empty
        /// mirror, leaves startTime unchanged.
        /// </summary>
        public void GetSchedulingTime()
        {
            try
            {
                if (schedulingTimeMode == "0")
                {
                    startTime = startTime + new System.TimeSpan(1, 0, 0);
                }

                if (schedulingTimeMode == "1")
                {
                    startTime = startTime + new System.TimeSpan(3, 0, 0);
                }

                if (schedulingTimeMode == "2")
                {
                    startTime = startTime + new System.TimeSpan(6, 0, 0);
                }

                if (schedulingTimeMode == "3")
                {
                    startTime = startTime + new System.TimeSpan(12, 0, 0);
                }

                if (schedulingTimeMode == "4")
                {
                    // This replaces the date as well, so callers add their day offset after this
                    // step, never before it.
                    startTime = System.Convert.ToDateTime(schedulingCustomTime);
                }
            }
            catch (System.Exception)
            {
                // An unparsable custom time lands here as code #85.
                throw new System.Exception("ERROR! Unable to set new time! - Code: #85");
            }
        }

        /// <summary>
        /// Adds GetRemainTimeRet's day count to startTime: 0 keeps the date, 7 adds a week, and an
        /// unknown day name adds 99 days.
        /// </summary>
        public void GetRemainTime(string day)
        {
            try
            {
                startTime = startTime.AddDays(this.GetRemainTimeRet(day));
            }
            catch (System.Exception)
            {
                throw new System.Exception("ERROR! Unable to get time settings - Code: #86");
            }
        }

        /// <summary>
        /// Days from today until the next selectedDay, 0 to 6, where 0 means today. This equals
        /// (selected - today + 7) % 7 with Sunday as 0. Example: today Wednesday and selected
        /// Monday gives 5. In custom-time mode today gives 7 once today's time is reached. Any
        /// other name leaves 99.
        /// </summary>
        public int GetRemainTimeRet(string selectedDay)
        {
            try
            {
                // 99 marks an unknown name; Startscheduling starts its best offset at the same 99,
                // so any real day is at least as near.
                int result = 99;
                // DayOfWeek.ToString yields the English enum name whatever the culture, so
                // selectedDay must be spelled the same way.
                string dayOfWeek = System.DateTime.Today.DayOfWeek.ToString();
                // Each block maps today's name to the offset for one selected day; selectedDay
                // matches at most one block. Example here: today Friday gives 2.
                if (selectedDay == "Sunday")
                {
                    if (dayOfWeek == "Sunday")
                        result = 0;
                    if (dayOfWeek == "Monday")
                        result = 6;
                    if (dayOfWeek == "Tuesday")
                        result = 5;
                    if (dayOfWeek == "Wednesday")
                        result = 4;
                    if (dayOfWeek == "Thursday")
                        result = 3;
                    if (dayOfWeek == "Friday")
                        result = 2;
                    if (dayOfWeek == "Saturday")
                        result = 1;
                }

                // Example: today Saturday and selected Monday gives 2.
                if (selectedDay == "Monday")
                {
                    if (dayOfWeek == "Sunday")
                        result = 1;
                    if (dayOfWeek == "Monday")
                        result = 0;
                    if (dayOfWeek == "Tuesday")
                        result = 6;
                    if (dayOfWeek == "Wednesday")
                        result = 5;
                    if (dayOfWeek == "Thursday")
                        result = 4;
                    if (dayOfWeek == "Friday")
                        result = 3;
                    if (dayOfWeek == "Saturday")
                        result = 2;
                }

                if (selectedDay == "Tuesday")
                {
                    if (dayOfWeek == "Sunday")
                        result = 2;
                    if (dayOfWeek == "Monday")
                        result = 1;
                    if (dayOfWeek == "Tuesday")
                        result = 0;
                    if (dayOfWeek == "Wednesday")
                        result = 6;
                    if (dayOfWeek == "Thursday")
                        result = 5;
                    if (dayOfWeek == "Friday")
                        result = 4;
                    if (dayOfWeek == "Saturday")
                        result = 3;
                }

                if (selectedDay == "Wednesday")
                {
                    if (dayOfWeek == "Sunday")
                        result = 3;
                    if (dayOfWeek == "Monday")
                        result = 2;
                    if (dayOfWeek == "Tuesday")
                        result = 1;
                    if (dayOfWeek == "Wednesday")
                        result = 0;
                    if (dayOfWeek == "Thursday")
                        result = 6;
                    if (dayOfWeek == "Friday")
                        result = 5;
                    if (dayOfWeek == "Saturday")
                        result = 4;
                }

                if (selectedDay == "Thursday")
                {
                    if (dayOfWeek == "Sunday")
                        result = 4;
                    if (dayOfWeek == "Monday")
                        result = 3;
                    if (dayOfWeek == "Tuesday")
                        result = 2;
                    if (dayOfWeek == "Wednesday")
                        result = 1;
                    if (dayOfWeek == "Thursday")
                        result = 0;
                    if (dayOfWeek == "Friday")
                        result = 6;
                    if (dayOfWeek == "Saturday")
                        result = 5;
                }

                if (selectedDay == "Friday")
                {
                    if (dayOfWeek == "Sunday")
                        result = 5;
                    if (dayOfWeek == "Monday")
                        result = 4;
                    if (dayOfWeek == "Tuesday")
                        result = 3;
                    if (dayOfWeek == "Wednesday")
                        result = 2;
                    if (dayOfWeek == "Thursday")
                        result = 1;
                    if (dayOfWeek == "Friday")
                        result = 0;
                    if (dayOfWeek == "Saturday")
                        result = 6;
                }

                if (selectedDay == "Saturday")
                {
                    if (dayOfWeek == "Sunday")
                        result = 6;
                    if (dayOfWeek == "Monday")
                        result = 5;
                    if (dayOfWeek == "Tuesday")
                        result = 4;
                    if (dayOfWeek == "Wednesday")
                        result = 3;
                    if (dayOfWeek == "Thursday")
                        result = 2;
                    if (dayOfWeek == "Friday")
                        result = 1;
                    if (dayOfWeek == "Saturday")
                        result = 0;
                }

                // In custom-time mode today's run is a week on once its time of day is reached: a
                // later hour, or the same hour at or past the custom minute.
                if (result == 0 && schedulingTimeMode == "4")
                {
                    // Only the hour and minute of the parsed custom time are compared; its date
                    // plays no part here.
                    var timecustom = System.Convert.ToDateTime(schedulingCustomTime);
                    var timenow = System.DateTime.Now;
                    // Example: custom 14:30 gives 7 at 14:30 and at 15:05, but stays 0 at 14:29.
                    if (timenow.Hour > timecustom.Hour || timenow.Hour == timecustom.Hour && timenow.Minute >= timecustom.Minute)
                    {
                        result = 7;
                    }
                }

                // Callers use 0 to mean that no days need adding.
                return result;
            }
            catch (System.Exception)
            {
                throw new System.Exception("ERROR! Unable to get time settings - Code: #87");
            }
        }

        /// <summary>
        /// Works out the next run from the mirrors and hands it to Schedule.Scheduler, and does
        /// nothing while schedulingEnabled is not "1". Every-day mode counts from now, and
        /// weekday mode picks the nearest checked day. The final check reads the check boxes, not
        /// the mirrors.
        /// </summary>
        public void Startscheduling()
        {
            // Best day offset found so far; 99 means none yet, as in GetRemainTimeRet.
            int remainTime = 99;
            // The offset held before the current day took over, so a today whose custom time has
            // passed can hand the slot back.
            int beforeRemainTime = 99;
            // One clock reading serves all the time-of-day tests below, so they agree with each
            // other.
            var timenow = System.DateTime.Now;
            // Parsed before the enabled test, so the custom text must convert even when scheduling
            // is off; a failure here is not wrapped in a coded exception.
            var timecustom = System.Convert.ToDateTime(schedulingCustomTime);
            // Reads the mirror, not the box.
            if (schedulingEnabled == "1")
            {
                // English name of today, matched against each day in the custom-time tests.
                string dayOfWeek = System.DateTime.Today.DayOfWeek.ToString();

                if (schedulingEveryDay == "1")
                {
                    // Interval modes add to startTime, so it starts from the current clock, not
                    // from what the last step left (the Refresh time, or ten years ahead).
                    startTime = System.DateTime.Now;
                    // Modes 0 to 3 leave startTime at now plus the interval, e.g. 09:10 with mode
                    // "1" gives 12:10; mode 4 replaces it, and the time-of-day test below settles
                    // it.
                    this.GetSchedulingTime();
                    if (schedulingTimeMode == "4")
                    {
                        int minute = timecustom.Minute;
                        int hour = timecustom.Hour;
                        int mnow = timenow.Minute;
                        int hnow = timenow.Hour;
                        var timepassed = false;
                        // True once the custom time of day is reached: a later hour, or the same
                        // hour at or past the custom minute.
                        if (hnow >= hour)
                        {
                            if (hnow > hour || mnow >= minute)
                            {
                                timepassed = true;
                            }
                        }

                        // Example: a custom time of 08:30 has passed at 09:10, so the start is the
                        // parsed custom time plus one day; at 08:00 it stays the parsed custom
                        // time.
                        if (timepassed)
                        {
                            startTime = System.Convert.ToDateTime(schedulingCustomTime).AddDays(1);
                        }
                        else
                        {
                            startTime = System.Convert.ToDateTime(schedulingCustomTime);
                        }
                    }
                }

                // Walks Sunday to Saturday and keeps the checked day with the smallest offset,
                // rebuilding startTime each time a day wins. Example: Wednesday 10:00, mode "1",
                // Monday and Friday checked. Monday (offset 5) gives now plus 3 hours plus 5 days.
                // Friday (offset 2) then wins with now plus 3 hours plus 2 days, so the start is
                // Friday 13:00.
                if (schedulingEveryDay != "1")
                {
                    if (schedulingDaySunday == "1")
                    {
                        // >= lets the first checked day beat the starting 99. Different days
                        // always get different offsets, so only a nearer day replaces the current
                        // pick.
                        if (remainTime >= this.GetRemainTimeRet("Sunday"))
                        {
                            beforeRemainTime = remainTime;
                            // remainTime takes this day's offset before the custom-time test,
                            // which may put the previous value back.
                            remainTime = this.GetRemainTimeRet("Sunday");
                            if (schedulingTimeMode == "4")
                            {
                                int minute = timecustom.Minute;
                                int hour = timecustom.Hour;
                                int mnow = timenow.Minute;
                                int hnow = timenow.Hour;
                                var timepassed = false;
                                // The passed-time test counts only when this day is today; on any
                                // other day the custom time lies a whole number of days ahead.
                                if (hnow >= hour)
                                {
                                    if (dayOfWeek == "Sunday" && (hnow > hour || mnow >= minute))
                                    {
                                        timepassed = true;
                                    }
                                }

                                if (!timepassed)
                                {
                                    // This is only a base: GetSchedulingTime in mode 4 sets the
                                    // same value again below.
                                    startTime = System.Convert.ToDateTime(schedulingCustomTime);
                                }
                                else
                                {
                                    // Only today's custom time can have passed. Puts back the
                                    // previous best offset so a later checked day can still take
                                    // the slot. startTime is still set below to the custom time
                                    // plus this day's offset, a week for today.
                                    remainTime = beforeRemainTime;
                                }
                            }
                            else
                            {
                                // Interval modes count from the current clock.
                                startTime = System.DateTime.Now;
                            }

                            // Today, while its time is ahead, needs no days added. Other days add
                            // their offset only after the time step, because GetSchedulingTime in
                            // mode 4 replaces startTime and would discard an offset added earlier.
                            if (this.GetRemainTimeRet("Sunday") == 0)
                            {
                                this.GetSchedulingTime();
                            }
                            else
                            {
                                this.GetSchedulingTime();
                                this.GetRemainTime("Sunday");
                            }
                        }
                    }

                    if (schedulingDayMonday == "1")
                    {
                        // Monday repeats the Sunday steps with its own offset; the Sunday block
                        // explains each step.
                        if (remainTime >= this.GetRemainTimeRet("Monday"))
                        {
                            beforeRemainTime = remainTime;
                            remainTime = this.GetRemainTimeRet("Monday");
                            if (schedulingTimeMode == "4")
                            {
                                int minute = timecustom.Minute;
                                int hour = timecustom.Hour;
                                int mnow = timenow.Minute;
                                int hnow = timenow.Hour;
                                var timepassed = false;
                                if (hnow >= hour)
                                {
                                    // Only on a Monday can Monday's custom time already have
                                    // passed.
                                    if (dayOfWeek == "Monday" && (hnow > hour || mnow >= minute))
                                    {
                                        timepassed = true;
                                    }
                                }

                                if (!timepassed)
                                {
                                    startTime = System.Convert.ToDateTime(schedulingCustomTime);
                                }
                                else
                                {
                                    // If Monday is the first checked day this restores 99, so any
                                    // later checked day replaces the week-ahead start.
                                    remainTime = beforeRemainTime;
                                }
                            }
                            else
                            {
                                startTime = System.DateTime.Now;
                            }

                            // An offset of 0 means today; in mode 4 it also means today's time is
                            // still ahead.
                            if (this.GetRemainTimeRet("Monday") == 0)
                            {
                                this.GetSchedulingTime();
                            }
                            else
                            {
                                this.GetSchedulingTime();
                                this.GetRemainTime("Monday");
                            }
                        }
                    }

                    if (schedulingDayTuesday == "1")
                    {
                        // Tuesday takes over only if its offset is no larger than the best so far.
                        if (remainTime >= this.GetRemainTimeRet("Tuesday"))
                        {
                            beforeRemainTime = remainTime;
                            remainTime = this.GetRemainTimeRet("Tuesday");
                            if (schedulingTimeMode == "4")
                            {
                                int minute = timecustom.Minute;
                                int hour = timecustom.Hour;
                                int mnow = timenow.Minute;
                                int hnow = timenow.Hour;
                                var timepassed = false;
                                if (hnow >= hour)
                                {
                                    // Only on a Tuesday can the passed-time test be true.
                                    if (dayOfWeek == "Tuesday" && (hnow > hour || mnow >= minute))
                                    {
                                        timepassed = true;
                                    }
                                }

                                if (!timepassed)
                                {
                                    startTime = System.Convert.ToDateTime(schedulingCustomTime);
                                }
                                else
                                {
                                    // Puts back the previous best offset, as in the Sunday block.
                                    remainTime = beforeRemainTime;
                                }
                            }
                            else
                            {
                                startTime = System.DateTime.Now;
                            }

                            if (this.GetRemainTimeRet("Tuesday") == 0)
                            {
                                this.GetSchedulingTime();
                            }
                            else
                            {
                                this.GetSchedulingTime();
                                this.GetRemainTime("Tuesday");
                            }
                        }
                    }

                    if (schedulingDayWednesday == "1")
                    {
                        // Same steps for Wednesday, taking over only with a nearer or equal
                        // offset.
                        if (remainTime >= this.GetRemainTimeRet("Wednesday"))
                        {
                            beforeRemainTime = remainTime;
                            remainTime = this.GetRemainTimeRet("Wednesday");
                            if (schedulingTimeMode == "4")
                            {
                                int minute = timecustom.Minute;
                                int hour = timecustom.Hour;
                                int mnow = timenow.Minute;
                                int hnow = timenow.Hour;
                                var timepassed = false;
                                if (hnow >= hour)
                                {
                                    // Only on a Wednesday can the passed-time test be true.
                                    if (dayOfWeek == "Wednesday" && (hnow > hour || mnow >= minute))
                                    {
                                        timepassed = true;
                                    }
                                }

                                if (!timepassed)
                                {
                                    startTime = System.Convert.ToDateTime(schedulingCustomTime);
                                }
                                else
                                {
                                    remainTime = beforeRemainTime;
                                }
                            }
                            else
                            {
                                startTime = System.DateTime.Now;
                            }

                            // Repeats the outer test of the Wednesday mirror, which already holds
                            // inside this block, so the offset step runs as for the other days.
                            if (schedulingDayWednesday == "1")
                            {
                                if (this.GetRemainTimeRet("Wednesday") == 0)
                                {
                                    this.GetSchedulingTime();
                                }
                                else
                                {
                                    this.GetSchedulingTime();
                                    this.GetRemainTime("Wednesday");
                                }
                            }
                        }
                    }

                    if (schedulingDayThursday == "1")
                    {
                        // Same steps for Thursday.
                        if (remainTime >= this.GetRemainTimeRet("Thursday"))
                        {
                            beforeRemainTime = remainTime;
                            remainTime = this.GetRemainTimeRet("Thursday");
                            if (schedulingTimeMode == "4")
                            {
                                int minute = timecustom.Minute;
                                int hour = timecustom.Hour;
                                int mnow = timenow.Minute;
                                int hnow = timenow.Hour;
                                var timepassed = false;
                                if (hnow >= hour)
                                {
                                    // Only on a Thursday can the passed-time test be true.
                                    if (dayOfWeek == "Thursday" && (hnow > hour || mnow >= minute))
                                    {
                                        timepassed = true;
                                    }
                                }

                                if (!timepassed)
                                {
                                    startTime = System.Convert.ToDateTime(schedulingCustomTime);
                                }
                                else
                                {
                                    remainTime = beforeRemainTime;
                                }
                            }
                            else
                            {
                                startTime = System.DateTime.Now;
                            }

                            // An offset of 0 keeps the time step alone; any other offset adds
                            // Thursday's days afterwards.
                            if (this.GetRemainTimeRet("Thursday") == 0)
                            {
                                this.GetSchedulingTime();
                            }
                            else
                            {
                                this.GetSchedulingTime();
                                this.GetRemainTime("Thursday");
                            }
                        }
                    }

                    if (schedulingDayFriday == "1")
                    {
                        // Same steps for Friday.
                        if (remainTime >= this.GetRemainTimeRet("Friday"))
                        {
                            beforeRemainTime = remainTime;
                            remainTime = this.GetRemainTimeRet("Friday");
                            if (schedulingTimeMode == "4")
                            {
                                int minute = timecustom.Minute;
                                int hour = timecustom.Hour;
                                int mnow = timenow.Minute;
                                int hnow = timenow.Hour;
                                var timepassed = false;
                                if (hnow >= hour)
                                {
                                    // Only on a Friday can the passed-time test be true.
                                    if (dayOfWeek == "Friday" && (hnow > hour || mnow >= minute))
                                    {
                                        timepassed = true;
                                    }
                                }

                                if (!timepassed)
                                {
                                    startTime = System.Convert.ToDateTime(schedulingCustomTime);
                                }
                                else
                                {
                                    remainTime = beforeRemainTime;
                                }
                            }
                            else
                            {
                                startTime = System.DateTime.Now;
                            }

                            if (this.GetRemainTimeRet("Friday") == 0)
                            {
                                this.GetSchedulingTime();
                            }
                            else
                            {
                                this.GetSchedulingTime();
                                this.GetRemainTime("Friday");
                            }
                        }
                    }

                    if (schedulingDaySaturday == "1")
                    {
                        // Same steps for Saturday, the last candidate, so whatever startTime holds
                        // after this block is handed over.
                        if (remainTime >= this.GetRemainTimeRet("Saturday"))
                        {
                            beforeRemainTime = remainTime;
                            remainTime = this.GetRemainTimeRet("Saturday");
                            if (schedulingTimeMode == "4")
                            {
                                int minute = timecustom.Minute;
                                int hour = timecustom.Hour;
                                int mnow = timenow.Minute;
                                int hnow = timenow.Hour;
                                var timepassed = false;
                                if (hnow >= hour)
                                {
                                    // Only on a Saturday can the passed-time test be true.
                                    if (dayOfWeek == "Saturday" && (hnow > hour || mnow >= minute))
                                    {
                                        timepassed = true;
                                    }
                                }

                                if (!timepassed)
                                {
                                    startTime = System.Convert.ToDateTime(schedulingCustomTime);
                                }
                                else
                                {
                                    remainTime = beforeRemainTime;
                                }
                            }
                            else
                            {
                                startTime = System.DateTime.Now;
                            }

                            // As in the other blocks, the day offset is added only after
                            // GetSchedulingTime has set the time.
                            if (this.GetRemainTimeRet("Saturday") == 0)
                            {
                                this.GetSchedulingTime();
                            }
                            else
                            {
                                this.GetSchedulingTime();
                                this.GetRemainTime("Saturday");
                            }
                        }
                    }
                }

                // Reads the boxes themselves. With none checked, scheduling is switched off in the
                // registry and the mirror and the controls are disabled. Unchecking the enabled
                // box hands over the start ten years ahead, which withdraws the run.
                if (!this.checkBox_everyDay.Checked && !this.checkBox_daySunday.Checked && !this.checkBox_dayMonday.Checked && !this.checkBox_dayTuesday.Checked && !this.checkBox_dayWednesday.Checked && !this.checkBox_dayThursday.Checked && !this.checkBox_dayFriday.Checked && !this.checkBox_daySaturday.Checked)
                {
                    reg.SetValue("schedulingEnabled", 0);
                    schedulingEnabled = "0";
                    this.SchedulingDisabled();
                    // Setting Checked false raises the enabled box's handler when the box was
                    // checked, which also disables menuItem1.
                    this.checkBox_schedulingEnabled.Checked = false;
                    // This warning text is fixed English and is not taken from Texts like the
                    // form's labels.
                    MessageBox.Show("You must choose at least one day! schedule cancelled.", "Warning!");
                }
                else
                {
                    // The scheduler gets whatever startTime was left above. With every day on and
                    // an interval mode, that is the current time plus the interval.
                    var sch = new Schedule.Scheduler(startTime);
                    // This runs only when at least one box is checked; in every-day mode that
                    // always holds, because ticking it checks all seven days.
                    sch.Schedule();
                }
            }
        }

        private void comboBox_TimeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The index is stored as an int and mirrored as text: index 2 becomes 2 in the
                // registry and "2" in the mirror.
                reg.SetValue("schedulingTimeMode", this.comboBox_TimeMode.SelectedIndex);
                schedulingTimeMode = this.comboBox_TimeMode.SelectedIndex.ToString();
                if (this.comboBox_TimeMode.SelectedIndex == 4)
                {
                    // Mode 4 only shows the picker; the custom time already saved stays in force.
                    this.dateTimePicker.Visible = true;
                }
                else
                {
                    // Raises dateTimePicker_ValueChanged when the value differs, so picking an
                    // interval mode also resets the saved custom time, e.g. at 14:05:30 to
                    // 14:06:30.
                    this.dateTimePicker.Value = System.DateTime.Now.AddMinutes(1);
                    this.dateTimePicker.Visible = false;
                }
            }
            catch (System.Exception)
            {
                throw new System.Exception("ERROR! Unable to set time mode options - Code: #93");
            }
        }

        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The registry gets only the time of day, stored as text, which a later Refresh
                // converts onto the date of that Refresh; the mirror gets the picker's full date
                // and time.
                reg.SetValue("schedulingCustomTime", this.dateTimePicker.Value.TimeOfDay);
                schedulingCustomTime = this.dateTimePicker.Value.ToString();
            }
            catch (System.Exception)
            {
                throw new System.Exception("ERROR! Unable to set custom time - Code: #94");
            }
        }

        /// <summary>
        /// Enables only the seven day boxes; the other controls keep their state.
        /// </summary>
        public void SchedulingEveryDayEnabled()
        {
            try
            {
                this.checkBox_daySunday.Enabled = true;
                this.checkBox_dayMonday.Enabled = true;
                this.checkBox_dayTuesday.Enabled = true;
                this.checkBox_dayWednesday.Enabled = true;
                this.checkBox_dayThursday.Enabled = true;
                this.checkBox_dayFriday.Enabled = true;
                this.checkBox_daySaturday.Enabled = true;
            }
            catch (System.Exception)
            {
                throw new System.Exception("ERROR! Unable to enable days - Code: #88");
            }
        }

        /// <summary>
        /// Disables only the seven day boxes, which checkBox_everyDay drives while it is ticked.
        /// </summary>
        public void SchedulingEveryDayDisabled()
        {
            try
            {
                this.checkBox_daySunday.Enabled = false;
                this.checkBox_dayMonday.Enabled = false;
                this.checkBox_dayTuesday.Enabled = false;
                this.checkBox_dayWednesday.Enabled = false;
                this.checkBox_dayThursday.Enabled = false;
                this.checkBox_dayFriday.Enabled = false;
                this.checkBox_daySaturday.Enabled = false;
            }
            catch (System.Exception)
            {
                throw new System.Exception("ERROR! Unable to disable days - Code: #89");
            }
        }

        /// <summary>
        /// The full enabled state for every-day mode: every control on except the seven day boxes.
        /// </summary>
        public void SchedulingEnabledEveryDay()
        {
            try
            {
                this.comboBox_CleanUpPrograms.Enabled = true;
                this.checkBox_daySunday.Enabled = false;
                this.checkBox_dayMonday.Enabled = false;
                this.checkBox_dayTuesday.Enabled = false;
                this.checkBox_dayWednesday.Enabled = false;
                this.checkBox_dayThursday.Enabled = false;
                this.checkBox_dayFriday.Enabled = false;
                this.checkBox_daySaturday.Enabled = false;
                this.comboBox_TimeMode.Enabled = true;
                this.dateTimePicker.Enabled = true;
                this.checkBox_everyDay.Enabled = true;
            }
            catch (System.Exception)
            {
                throw new System.Exception("ERROR! Unable to set every day option - Code: #90");
            }
        }

        /// <summary>
        /// Enables every schedule control, the day boxes included.
        /// </summary>
        public void SchedulingEnabled()
        {
            try
            {
                this.comboBox_CleanUpPrograms.Enabled = true;
                this.checkBox_daySunday.Enabled = true;
                this.checkBox_dayMonday.Enabled = true;
                this.checkBox_dayTuesday.Enabled = true;
                this.checkBox_dayWednesday.Enabled = true;
                this.checkBox_dayThursday.Enabled = true;
                this.checkBox_dayFriday.Enabled = true;
                this.checkBox_daySaturday.Enabled = true;
                this.comboBox_TimeMode.Enabled = true;
                this.dateTimePicker.Enabled = true;
                this.checkBox_everyDay.Enabled = true;
            }
            catch (System.Exception)
            {
                throw new System.Exception("ERROR! Unable to enable scheduling - Code: #83");
            }
        }

        /// <summary>
        /// Disables every schedule control except the enabled box itself, so scheduling can be
        /// switched back on.
        /// </summary>
        public void SchedulingDisabled()
        {
            try
            {
                this.comboBox_CleanUpPrograms.Enabled = false;
                this.checkBox_daySunday.Enabled = false;
                this.checkBox_dayMonday.Enabled = false;
                this.checkBox_dayTuesday.Enabled = false;
                this.checkBox_dayWednesday.Enabled = false;
                this.checkBox_dayThursday.Enabled = false;
                this.checkBox_dayFriday.Enabled = false;
                this.checkBox_daySaturday.Enabled = false;
                this.comboBox_TimeMode.Enabled = false;
                this.dateTimePicker.Enabled = false;
                this.checkBox_everyDay.Enabled = false;
            }
            catch (System.Exception)
            {
                throw new System.Exception("ERROR! Unable to disable scheduling - Code: #82");
            }
        }

        /// <summary>
        /// Setting Checked raises the day handler of each box that changes, so the registry and the
        /// mirrors record those days as "1".
        /// </summary>
        public void SchedulingAllDaySelected()
        {
            try
            {
                this.checkBox_daySunday.Checked = true;
                this.checkBox_dayMonday.Checked = true;
                this.checkBox_dayTuesday.Checked = true;
                this.checkBox_dayWednesday.Checked = true;
                this.checkBox_dayThursday.Checked = true;
                this.checkBox_dayFriday.Checked = true;
                this.checkBox_daySaturday.Checked = true;
            }
            catch (System.Exception)
            {
                throw new System.Exception("ERROR! Unable to select all days - Code: #81");
            }
        }

        /// <summary>
        /// The reverse of SchedulingAllDaySelected: each box that changes writes 0 and "0".
        /// </summary>
        public void SchedulingAllDayUnSelected ()
        {
            try
            {
                this.checkBox_daySunday.Checked = false;
                this.checkBox_dayMonday.Checked = false;
                this.checkBox_dayTuesday.Checked = false;
                this.checkBox_dayWednesday.Checked = false;
                this.checkBox_dayThursday.Checked = false;
                this.checkBox_dayFriday.Checked = false;
                this.checkBox_daySaturday.Checked = false;
            }
            catch (System.Exception)
            {
                throw new System.Exception("ERROR! Unable to unselect all days - Code: #84");
            }
        }

        /// <summary>
        /// Loads the saved settings into the mirrors and the controls. The handlers are wired, so
        /// each control change it makes writes a value back and may rewrite others; the order of
        /// the steps decides the final state.
        /// </summary>
        public void Refresh()
        {
            try
            {
                try
                {
                    // startTime starts from the current clock for the steps that follow.
                    startTime = System.DateTime.Now;
                }
                catch (System.Exception)
                {
                    throw new System.Exception("ERROR! Unable to set date and time - Code: #99");
                }

                try
                {
                    // Defaults used when a value is missing: scheduling off, mode "0", a custom
                    // time one minute ahead, every day on, no single days and clean-up index "0".
                    // Each default is also written to the registry.
                    schedulingEnabled = getRegValue("schedulingEnabled", "0");
                    schedulingTimeMode = getRegValue("schedulingTimeMode", "0");
                    schedulingCustomTime = getRegValue("schedulingCustomTime", System.DateTime.Now.AddMinutes(1).ToString());
                    schedulingEveryDay = getRegValue("schedulingEveryDay", "1");
                    schedulingDaySunday = getRegValue("schedulingDaySunday", "0");
                    schedulingDayMonday = getRegValue("schedulingDayMonday", "0");
                    schedulingDayTuesday = getRegValue("schedulingDayTuesday", "0");
                    schedulingDayWednesday = getRegValue("schedulingDayWednesday", "0");
                    schedulingDayThursday = getRegValue("schedulingDayThursday", "0");
                    schedulingDayFriday = getRegValue("schedulingDayFriday", "0");
                    schedulingDaySaturday = getRegValue("schedulingDaySaturday", "0");
                    schedulingEnabled = getRegValue("schedulingEnabled", "0");
                    schedulingCleanUpPrograms = getRegValue("schedulingCleanUpPrograms", "0");
                }
                catch (System.Exception)
                {
                    throw new System.Exception("ERROR! Unable to refresh settings - registry value - Code: #79");
                }

                try
                {
                    // A changed value raises dateTimePicker_ValueChanged, which rewrites the
                    // custom time in the registry and the mirror.
                    this.dateTimePicker.Value = System.Convert.ToDateTime(schedulingCustomTime);
                }
                catch (System.Exception)
                {
                    // When index 0 is a change, its handler sets the picker to one minute ahead,
                    // and the picker's own handler rewrites the mirror, so the retry below reads
                    // that new text.
                    this.comboBox_TimeMode.SelectedIndex = 0;
                    try
                    {
                        this.dateTimePicker.Value = System.Convert.ToDateTime(schedulingCustomTime);
                    }
                    catch (System.Exception)
                    {
                        // Last resort: midnight of the current day.
                        this.dateTimePicker.Value = System.Convert.ToDateTime("00:00:00");
                    }
                }

                // Clears the day boxes first; only boxes that were checked raise their handlers.
                this.SchedulingAllDayUnSelected();
                try
                {
                    if (!string.IsNullOrEmpty(schedulingTimeMode))
                    {
                        try
                        {
                            // Example: a saved "7" converts, but index 7 is out of range for five
                            // items, so the setter throws and index 0 is used instead.
                            this.comboBox_TimeMode.SelectedIndex = System.Convert.ToInt32(schedulingTimeMode);
                        }
                        catch (System.Exception)
                        {
                            this.comboBox_TimeMode.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        this.comboBox_TimeMode.SelectedIndex = 0;
                    }

                    if (!string.IsNullOrEmpty(schedulingCleanUpPrograms))
                    {
                        try
                        {
                            // Same guard for the clean-up index; a changed index raises its
                            // handler, which saves the index back.
                            this.comboBox_CleanUpPrograms.SelectedIndex = System.Convert.ToInt32(schedulingCleanUpPrograms);
                        }
                        catch (System.Exception)
                        {
                            this.comboBox_CleanUpPrograms.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        this.comboBox_CleanUpPrograms.SelectedIndex = 0;
                    }

                    // Each box follows its mirror; a change raises its handler, which writes the
                    // same value back.
                    if (schedulingDaySunday == "1")
                    {
                        this.checkBox_daySunday.Checked = true;
                    }
                    else
                    {
                        this.checkBox_daySunday.Checked = false;
                    }

                    if (schedulingDayMonday == "1")
                    {
                        this.checkBox_dayMonday.Checked = true;
                    }
                    else
                    {
                        this.checkBox_dayMonday.Checked = false;
                    }

                    if (schedulingDayTuesday == "1")
                    {
                        this.checkBox_dayTuesday.Checked = true;
                    }
                    else
                    {
                        this.checkBox_dayTuesday.Checked = false;
                    }

                    if (schedulingDayWednesday == "1")
                    {
                        this.checkBox_dayWednesday.Checked = true;
                    }
                    else
                    {
                        this.checkBox_dayWednesday.Checked = false;
                    }

                    if (schedulingDayThursday == "1")
                    {
                        this.checkBox_dayThursday.Checked = true;
                    }
                    else
                    {
                        this.checkBox_dayThursday.Checked = false;
                    }

                    if (schedulingDayFriday == "1")
                    {
                        this.checkBox_dayFriday.Checked = true;
                    }
                    else
                    {
                        this.checkBox_dayFriday.Checked = false;
                    }

                    if (schedulingDaySaturday == "1")
                    {
                        this.checkBox_daySaturday.Checked = true;
                    }
                    else
                    {
                        this.checkBox_daySaturday.Checked = false;
                    }

                    if (schedulingEveryDay == "1")
                    {
                        // Raises the every-day handler when the box was clear, which checks all
                        // seven days and so saves each one as "1".
                        this.checkBox_everyDay.Checked = true;
                        // Also run directly, because the handler does not fire when the box was
                        // already checked.
                        this.SchedulingAllDaySelected();
                        this.SchedulingEveryDayDisabled();
                    }
                    else
                    {
                        this.checkBox_everyDay.Checked = false;
                        // When the box was already clear its handler does not run, so the day
                        // boxes are enabled here and the restored day choices stay.
                        this.SchedulingEveryDayEnabled();
                    }

                    if (schedulingEnabled == "1")
                    {
                        // Raises checkBox_schedulingEnabled_CheckStateChanged when the state changes,
                        // which rewrites the registry value and enables the controls. The calls below
                        // then settle the final enabled state.
                        this.checkBox_schedulingEnabled.Checked = true;
                        if (schedulingEveryDay == "1")
                        {
                            this.SchedulingEnabledEveryDay();
                        }
                        else
                        {
                            this.SchedulingEnabled();
                        }
                    }
                    else
                    {
                        // On a box that is already clear this raises nothing, so the controls are
                        // disabled directly.
                        this.checkBox_schedulingEnabled.Checked = false;
                        this.SchedulingDisabled();
                    }
                }
                catch (System.Exception)
                {
                    throw new System.Exception("ERROR! Unable to refresh settings - form issue - Code: #81");
                }
            }
            catch (System.Exception e1)
            {
                // Keeps the inner exception, so its message with the inner code, such as #79 or
                // #81, can still be read.
                throw new System.Exception("ERROR! Unable to refresh settings! Code: #62", e1);
            }
        }

        private void checkBox_everyDay_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Ticking checks and locks all seven days, so each day's registry value becomes 1.
                if (this.checkBox_everyDay.Checked == true)
                {
                    reg.SetValue("schedulingEveryDay", 1);
                    schedulingEveryDay = "1";
                    this.SchedulingAllDaySelected();
                    this.SchedulingEveryDayDisabled();
                }

                // Unticking clears all seven days, so an earlier single-day choice is not restored
                // and the days must be ticked again.
                if (this.checkBox_everyDay.Checked == false)
                {
                    reg.SetValue("schedulingEveryDay", 0);
                    schedulingEveryDay = "0";
                    this.SchedulingAllDayUnSelected();
                    this.SchedulingEveryDayEnabled();
                }
            }
            catch (System.Exception)
            {
                throw new System.Exception("ERROR! Unable to set every day option - Code: #95");
            }
        }

        private void comboBox_CleanUpPrograms_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Stored as an int and mirrored as text, like the time mode.
                reg.SetValue("schedulingCleanUpPrograms", this.comboBox_CleanUpPrograms.SelectedIndex);
                schedulingCleanUpPrograms = this.comboBox_CleanUpPrograms.SelectedIndex.ToString();
            }
            catch (System.Exception)
            {
                throw new System.Exception("ERROR! Unable to set cleanup programs - Code: #96");
            }
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            // Nothing is saved on close; each change was already written to the registry.
            this.Close();
        }
    }
}
