/*
 * Saves the current user's cleanRAM settings from the registry to a text file of key=value lines,
 * and loads such a file back into the registry. A single registry key is opened when the type is
 * first used. It is shared by the static setting fields, getRegValue, the backup handler and
 * UpdateSetting. Backup rereads every setting through getRegValue into the static fields and then
 * writes them out. Restore reads the chosen file line by line, splits each line at its first '='
 * and passes the pair to UpdateSetting, which writes only the keys it recognises. Failures in
 * either direction surface as exceptions whose message carries a code number.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace MemoryClean
{
    /// <summary>
    /// A small Windows Forms window with a Backup button, a Restore button and a Close menu item.
    /// All the work happens in the click handlers, and because the key and settings are static,
    /// each instance holds only its controls.
    /// </summary>
    public class cleanRAM_BackupRestore : Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonBackup;
        private System.Windows.Forms.Button buttonRestore;
        /// <summary>
        /// Both dialogs are created once per form and reused on every click, so each handler sets
        /// the *.ini filter again before showing its dialog. The path the user picks is the only
        /// input the handlers take from them.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;

        /// <summary>
        /// Opened, or created if absent, once when the type initializes, with write access, and not
        /// closed here. It must stay declared above the setting fields because static initializers
        /// run in textual order. If reg were still null when getRegValue ran, every read would
        /// throw, be caught, and leave each field null without any error.
        /// </summary>
        static RegistryKey reg             = Registry.CurrentUser.CreateSubKey("Software\\SelraTec\\cleanRAM");
        /// <summary>
        /// Each field is a snapshot taken at type initialization, so a setting absent from the
        /// registry starts as null. Only the backup handler refreshes these fields. Restore writes
        /// to the registry directly and leaves them as they were.
        /// </summary>
        static String progressDialog       = getRegValue("progressDialog");
        static String statusNotification   = getRegValue("statusNotification");
        static String standartApplication  = getRegValue("standartApplication");
        static String showWindowsCursors   = getRegValue("showWindowsCursors");
        static String clearRecentStartMenuItems = getRegValue("clearRecentStartMenuItems");
        static String notifyBeforeCleanUp  = getRegValue("notifyBeforeCleanUp");
        static String deviceWakeUp         = getRegValue("deviceWakeUp");
        static String schedulingEnabled    = getRegValue("schedulingEnabled");
        static String schedulingTimeMode   = getRegValue("schedulingTimeMode");
        static String schedulingCustomTime = getRegValue("schedulingCustomTime");
        static String schedulingEveryDay   = getRegValue("schedulingEveryDay");
        static String schedulingDaySunday  = getRegValue("schedulingDaySunday");
        static String schedulingDayMonday  = getRegValue("schedulingDayMonday");
        static String schedulingDayTuesday = getRegValue("schedulingDayTuesday");
        static String schedulingDayWednesday = getRegValue("schedulingDayWednesday");
        static String schedulingDayThursday = getRegValue("schedulingDayThursday");
        static String schedulingDayFriday   = getRegValue("schedulingDayFriday");
        static String schedulingDaySaturday = getRegValue("schedulingDaySaturday");
        static String schedulingCleanUpPrograms = getRegValue("schedulingCleanUpPrograms");
        static String level                = getRegValue("level");
        static String restartUserApplications = getRegValue("restartUserApplications");
        static String showHiddenProcess    = getRegValue("showHiddenProcess");
        static String delayTime            = getRegValue("delayTime");
        static String customApp0           = getRegValue("customApp0");
        static String customApp1           = getRegValue("customApp1");
        static String customApp2           = getRegValue("customApp2");
        static String customApp3           = getRegValue("customApp3");
        static String customApp4           = getRegValue("customApp4");
        static String customApp5           = getRegValue("customApp5");
        static String customApp6           = getRegValue("customApp6");
        static String customApp7           = getRegValue("customApp7");
        static String customApp8           = getRegValue("customApp8");
        static String customApp9           = getRegValue("customApp9");
        static String onetimeWrnMsg        = getRegValue("onetimeWrnMsg");
        static String exceptionListEnabled = getRegValue("exceptionListEnabled");
        static String exceptionList0       = getRegValue("exceptionList0");
        static String exceptionList1       = getRegValue("exceptionList1");
        static String exceptionList2       = getRegValue("exceptionList2");
        static String exceptionList3       = getRegValue("exceptionList3");
        static String exceptionList4       = getRegValue("exceptionList4");
        static String exceptionList5       = getRegValue("exceptionList5");
        static String exceptionList6       = getRegValue("exceptionList6");
        static String exceptionList7       = getRegValue("exceptionList7");
        static String exceptionList8       = getRegValue("exceptionList8");
        static String exceptionList9       = getRegValue("exceptionList9");
        /// <summary>
        /// Returns the named value as a string, String.Empty when it is stored as an empty string,
        /// and null when the name is null or empty or the value does not exist. Trace for a missing
        /// value: GetValue returns null and ToString throws inside the first inner try, which
        /// swallows it. The same call in the if condition then throws outside any inner try, so the
        /// outer catch runs and null is returned.
        /// </summary>
        public static String getRegValue(String name)
        {
            try
            {
                String value = String.Empty;
                if(!String.IsNullOrEmpty(name))
                {
                    try
                    {
                        // A value that is present is converted with ToString, so whatever type is
                        // stored comes back as text. A missing value leaves String.Empty in place
                        // here.
                        value = reg.GetValue(name).ToString();
                    }
                    catch (Exception ee) { }

                    // For a present, non-empty value this reads the same value a second time and
                    // the result is unchanged. For a value stored as an empty string the condition
                    // is false, and the String.Empty assigned above is returned.
                    if (!String.IsNullOrEmpty(reg.GetValue(name).ToString()))
                    {
                        try
                        {
                            value = reg.GetValue(name).ToString();
                        }
                        catch (Exception eee) { }
                    }
                }
                else
                    return null;
                return value;
            }
            catch (Exception e)
            {
            }
            // Reached only through the outer catch, such as for a missing value or a null key,
            // since the empty-name case returns earlier.
            return null;
        }
        /// <summary>
        /// Stays null because InitializeComponent never assigns it, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public cleanRAM_BackupRestore()
        {
            // The constructor only builds the controls. No registry access happens per instance,
            // because the key and the settings load with the type.
            InitializeComponent();
        }
        /// <summary>
        /// Applies one parsed line from a restore file: index 0 is the key and index 1 is the rest
        /// of the line. Keys are compared exactly and case-sensitively against the names the backup
        /// writes. Anything else, such as "level =3" with a space before '=', matches no branch and
        /// is silently ignored. Values are written to the registry as strings.
        /// </summary>
        private void UpdateSetting(String[] keySplit)
        {
            try
            {
                // An empty line splits into a single empty element, so it is skipped here before
                // index 1 is read.
                if (!String.IsNullOrEmpty(keySplit[0]))
                {
                String key = keySplit[0];
                // A line with no '=' splits into one element, so this index throws and ends up in
                // the catch below. The line is split at its first '=' only, so a value keeps any
                // '=' of its own. For example, "customApp0=a=b" stores "a=b".
                String value = keySplit[1];
                // Each branch writes under the same name it tested, so at most one branch runs per
                // line. If a key appears twice in the file, the later line overwrites the earlier
                // one.
                if (key == "progressDialog")
                    reg.SetValue("progressDialog", value);
                if (key == "statusNotification")
                    reg.SetValue("statusNotification", value);
                if (key == "standartApplication")
                    reg.SetValue("standartApplication", value);
                if (key == "showWindowsCursors")
                    reg.SetValue("showWindowsCursors", value);
                if (key == "clearRecentStartMenuItems")
                    reg.SetValue("clearRecentStartMenuItems", value);
                if (key == "notifyBeforeCleanUp")
                    reg.SetValue("notifyBeforeCleanUp", value);
                if (key == "deviceWakeUp")
                    reg.SetValue("deviceWakeUp", value);
                if (key == "schedulingEnabled")
                    reg.SetValue("schedulingEnabled", value);
                if (key == "schedulingTimeMode")
                    reg.SetValue("schedulingTimeMode", value);
                if (key == "schedulingCustomTime")
                    reg.SetValue("schedulingCustomTime", value);
                if (key == "schedulingEveryDay")
                    reg.SetValue("schedulingEveryDay", value);
                if (key == "schedulingDaySunday")
                    reg.SetValue("schedulingDaySunday", value);
                if (key == "schedulingDayMonday")
                    reg.SetValue("schedulingDayMonday", value);
                if (key == "schedulingDayTuesday")
                    reg.SetValue("schedulingDayTuesday", value);
                if (key == "schedulingDayWednesday")
                    reg.SetValue("schedulingDayWednesday", value);
                if (key == "schedulingDayThursday")
                    reg.SetValue("schedulingDayThursday", value);
                if (key == "schedulingDayFriday")
                    reg.SetValue("schedulingDayFriday", value);
                if (key == "schedulingDaySaturday")
                    reg.SetValue("schedulingDaySaturday", value);
                if (key == "schedulingCleanUpPrograms")
                    reg.SetValue("schedulingCleanUpPrograms", value);
                if (key == "level")
                    reg.SetValue("level", value);
                if (key == "restartUserApplications")
                    reg.SetValue("restartUserApplications", value);
                if (key == "showHiddenProcess")
                    reg.SetValue("showHiddenProcess", value);
                if (key == "delayTime")
                    reg.SetValue("delayTime", value);
                if (key == "customApp0")
                    reg.SetValue("customApp0", value);
                if (key == "customApp1")
                    reg.SetValue("customApp1", value);
                if (key == "customApp2")
                    reg.SetValue("customApp2", value);
                if (key == "customApp3")
                    reg.SetValue("customApp3", value);
                if (key == "customApp4")
                    reg.SetValue("customApp4", value);
                if (key == "customApp5")
                    reg.SetValue("customApp5", value);
                if (key == "customApp6")
                    reg.SetValue("customApp6", value);
                if (key == "customApp7")
                    reg.SetValue("customApp7", value);
                if (key == "customApp8")
                    reg.SetValue("customApp8", value);
                if (key == "customApp9")
                    reg.SetValue("customApp9", value);
                if (key == "onetimeWrnMsg")
                    reg.SetValue("onetimeWrnMsg", value);
                if (key == "exceptionListEnabled")
                    reg.SetValue("exceptionListEnabled", value);
                if (key == "exceptionList0")
                    reg.SetValue("exceptionList0", value);
                if (key == "exceptionList1")
                    reg.SetValue("exceptionList1", value);
                if (key == "exceptionList2")
                    reg.SetValue("exceptionList2", value);
                if (key == "exceptionList3")
                    reg.SetValue("exceptionList3", value);
                if (key == "exceptionList4")
                    reg.SetValue("exceptionList4", value);
                if (key == "exceptionList5")
                    reg.SetValue("exceptionList5", value);
                if (key == "exceptionList6")
                    reg.SetValue("exceptionList6", value);
                if (key == "exceptionList7")
                    reg.SetValue("exceptionList7", value);
                if (key == "exceptionList8")
                    reg.SetValue("exceptionList8", value);
                if (key == "exceptionList9")
                    reg.SetValue("exceptionList9", value);
                }
            }
            catch (Exception e)
            {
                // Any failure here, including a line with no '=' or a registry write error,
                // becomes this exception with no inner exception. The restore handler then wraps
                // it, and lines applied before the failure stay in the registry.
                throw new Exception("Unable update registry data! Code: #76");
            }
        }
        /// <summary>
        /// Closing changes no settings, because backup and restore each take effect as soon as
        /// their button's handler finishes.
        /// </summary>
        private void menuItem2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Does nothing if the save dialog is cancelled. Otherwise it refreshes every setting from
        /// the registry and writes one line per setting to the chosen file.
        /// </summary>
        private void buttonBackup_Click(object sender, EventArgs e)
        {
            // Declared outside the try so the outer catch can close a writer that was opened
            // before the failure.
            StreamWriter writer = null;
            try
            {
                saveFileDialog.Filter = "ini files (*.ini)|*.ini";
                bool failed = false;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The StreamWriter(string) constructor creates the file or overwrites an
                        // existing one, so a previous backup at the same path is replaced in full.
                        writer = new StreamWriter(saveFileDialog.FileName);
                        failed = false;
                    }
                    catch (Exception err)
                    {
                        // Any exception while opening the file, not only a sharing conflict, shows
                        // this message. The handler then ends without writing anything and without
                        // throwing.
                        MessageBox.Show("The process can not access the file " + saveFileDialog.FileName + " because it is being used by another process.", "Save Failed!");
                        failed = true;
                    }
                    if (!failed)
                    {
                        // The fields are reread here so the file reflects the registry at the
                        // moment of the click rather than the snapshot taken when the type loaded.
                        progressDialog = getRegValue("progressDialog");
                        statusNotification = getRegValue("statusNotification");
                        standartApplication = getRegValue("standartApplication");
                        showWindowsCursors = getRegValue("showWindowsCursors");
                        clearRecentStartMenuItems = getRegValue("clearRecentStartMenuItems");
                        notifyBeforeCleanUp = getRegValue("notifyBeforeCleanUp");
                        deviceWakeUp = getRegValue("deviceWakeUp");
                        schedulingEnabled = getRegValue("schedulingEnabled");
                        schedulingTimeMode = getRegValue("schedulingTimeMode");
                        schedulingCustomTime = getRegValue("schedulingCustomTime");
                        schedulingEveryDay = getRegValue("schedulingEveryDay");
                        schedulingDaySunday = getRegValue("schedulingDaySunday");
                        schedulingDayMonday = getRegValue("schedulingDayMonday");
                        schedulingDayTuesday = getRegValue("schedulingDayTuesday");
                        schedulingDayWednesday = getRegValue("schedulingDayWednesday");
                        schedulingDayThursday = getRegValue("schedulingDayThursday");
                        schedulingDayFriday = getRegValue("schedulingDayFriday");
                        schedulingDaySaturday = getRegValue("schedulingDaySaturday");
                        schedulingCleanUpPrograms = getRegValue("schedulingCleanUpPrograms");
                        level = getRegValue("level");
                        restartUserApplications = getRegValue("restartUserApplications");
                        showHiddenProcess = getRegValue("showHiddenProcess");
                        delayTime = getRegValue("delayTime");
                        customApp0 = getRegValue("customApp0");
                        customApp1 = getRegValue("customApp1");
                        customApp2 = getRegValue("customApp2");
                        customApp3 = getRegValue("customApp3");
                        customApp4 = getRegValue("customApp4");
                        customApp5 = getRegValue("customApp5");
                        customApp6 = getRegValue("customApp6");
                        customApp7 = getRegValue("customApp7");
                        customApp8 = getRegValue("customApp8");
                        customApp9 = getRegValue("customApp9");
                        onetimeWrnMsg = getRegValue("onetimeWrnMsg");
                        exceptionListEnabled = getRegValue("exceptionListEnabled");
                        exceptionList0 = getRegValue("exceptionList0");
                        exceptionList1 = getRegValue("exceptionList1");
                        exceptionList2 = getRegValue("exceptionList2");
                        exceptionList3 = getRegValue("exceptionList3");
                        exceptionList4 = getRegValue("exceptionList4");
                        exceptionList5 = getRegValue("exceptionList5");
                        exceptionList6 = getRegValue("exceptionList6");
                        exceptionList7 = getRegValue("exceptionList7");
                        exceptionList8 = getRegValue("exceptionList8");
                        exceptionList9 = getRegValue("exceptionList9");

                        // Concatenating a null setting yields an empty value. A missing registry
                        // value is therefore written as, for example, "customApp3=", and restoring
                        // that line stores an empty string under that name instead of leaving it
                        // absent. The write order differs from the declaration order, which does
                        // not matter because restore matches lines by key.
                        writer.WriteLine("level=" + level);
                        writer.WriteLine("progressDialog=" + progressDialog);
                        writer.WriteLine("statusNotification=" + statusNotification);
                        writer.WriteLine("standartApplication=" + standartApplication);
                        writer.WriteLine("showHiddenProcess=" + showHiddenProcess);
                        writer.WriteLine("showWindowsCursors=" + showWindowsCursors);
                        writer.WriteLine("clearRecentStartMenuItems=" + clearRecentStartMenuItems);
                        writer.WriteLine("onetimeWrnMsg=" + onetimeWrnMsg);
                        writer.WriteLine("restartUserApplications=" + restartUserApplications);
                        writer.WriteLine("deviceWakeUp=" + deviceWakeUp);
                        writer.WriteLine("notifyBeforeCleanUp=" + notifyBeforeCleanUp);
                        writer.WriteLine("delayTime=" + delayTime);
                        writer.WriteLine("customApp0=" + customApp0);
                        writer.WriteLine("customApp1=" + customApp1);
                        writer.WriteLine("customApp2=" + customApp2);
                        writer.WriteLine("customApp3=" + customApp3);
                        writer.WriteLine("customApp4=" + customApp4);
                        writer.WriteLine("customApp5=" + customApp5);
                        writer.WriteLine("customApp6=" + customApp6);
                        writer.WriteLine("customApp7=" + customApp7);
                        writer.WriteLine("customApp8=" + customApp8);
                        writer.WriteLine("customApp9=" + customApp9);
                        writer.WriteLine("schedulingEnabled=" + schedulingEnabled);
                        writer.WriteLine("schedulingTimeMode=" + schedulingTimeMode);
                        writer.WriteLine("schedulingCustomTime=" + schedulingCustomTime);
                        writer.WriteLine("schedulingCleanUpPrograms=" + schedulingCleanUpPrograms);
                        writer.WriteLine("schedulingEveryDay=" + schedulingEveryDay);
                        writer.WriteLine("schedulingDaySunday=" + schedulingDaySunday);
                        writer.WriteLine("schedulingDayMonday=" + schedulingDayMonday);
                        writer.WriteLine("schedulingDayTuesday=" + schedulingDayTuesday);
                        writer.WriteLine("schedulingDayWednesday=" + schedulingDayWednesday);
                        writer.WriteLine("schedulingDayThursday=" + schedulingDayThursday);
                        writer.WriteLine("schedulingDayFriday=" + schedulingDayFriday);
                        writer.WriteLine("schedulingDaySaturday=" + schedulingDaySaturday);
                        writer.WriteLine("exceptionListEnabled=" + exceptionListEnabled);
                        writer.WriteLine("exceptionList0=" + exceptionList0);
                        writer.WriteLine("exceptionList1=" + exceptionList1);
                        writer.WriteLine("exceptionList2=" + exceptionList2);
                        writer.WriteLine("exceptionList3=" + exceptionList3);
                        writer.WriteLine("exceptionList4=" + exceptionList4);
                        writer.WriteLine("exceptionList5=" + exceptionList5);
                        writer.WriteLine("exceptionList6=" + exceptionList6);
                        writer.WriteLine("exceptionList7=" + exceptionList7);
                        writer.WriteLine("exceptionList8=" + exceptionList8);
                        writer.WriteLine("exceptionList9=" + exceptionList9);
                        // Closing flushes the buffered lines to disk. The file is complete only
                        // after this call returns.
                        writer.Close();
                    }
                }
            }
            catch (Exception err)
            {
                // The file is released even when a write failed partway.
                try { if (writer != null) writer.Close(); } catch (Exception) { }
                // Failures from the dialog or from writing end here. The new exception carries
                // only the code text, not the original error.
                throw new Exception("Unable save data to file! Code: #78");
            }
        }

        /// <summary>
        /// Does nothing if the open dialog is cancelled. Otherwise it applies the chosen file to
        /// the registry one line at a time, with no separate validation pass first.
        /// </summary>
        private void buttonRestore_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting the filter is the only step guarded here. The dialog is shown outside
                // this try.
                openFileDialog.Filter = "ini files (*.ini)|*.ini";
            }
            catch (Exception err)
            {
                throw new Exception("ERROR! Unable to Open File Dialog! Code: #75");
            }

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Declared before the try so the catch can close the file if reading or a later
                // step fails.
                StreamReader reader = null;
                String line;
                String[] lineSplit;
                try
                {
                    reader = new StreamReader(openFileDialog.FileName);
                    line = null;
                    // ReadLine returns null at the end of the file, which ends the loop. Blank
                    // lines, including a trailing one, reach UpdateSetting and are skipped there.
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Split at the first '=' only, so the value keeps any '=' of its own.
                        lineSplit = line.Split(new char[] { '=' }, 2);
                        UpdateSetting(lineSplit);
                    }
                    // Reached only when every line was applied. A bad line jumps to the catch,
                    // which leaves the earlier lines already written to the registry.
                    reader.Close();
                }
                catch (Exception err)
                {
                    // Read errors and the registry error from UpdateSetting both end here, with the
                    // failing step's exception kept inside. The file is released either way.
                    if (reader != null)
                        reader.Close();
                    throw new Exception("ERROR! Unable to read INI file! Code: #74", err);
                }
            }
        }
        /// <summary>
        /// Disposes the component container when called with disposing true and one exists. The
        /// base Form then releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds and positions the controls inside a SuspendLayout/ResumeLayout pair, then resumes
        /// without forcing an immediate layout pass. The captions for the Close item, the title
        /// label, the window and the two buttons are read from cleanRAM.Texts at construction time.
        /// The Close item and both buttons are wired to their handlers. The open dialog starts at
        /// the root directory "\\", while the save dialog keeps its default. With AutoScaleMode.Dpi
        /// and a 96-DPI base, the fixed pixel sizes scale up on denser screens.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonBackup = new System.Windows.Forms.Button();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // mainMenu1
            //
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            //
            // menuItem2
            //
            this.menuItem2.Text = cleanRAM.Texts.txtClose;
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            //
            // label2
            //
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.label2.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.PaleGreen;
            this.label2.Location = new System.Drawing.Point(-1, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 23);
            this.label2.Text = "cleanRAM";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // label4
            //
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.ForeColor = System.Drawing.Color.Orange;
            this.label4.Location = new System.Drawing.Point(4, 251);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(233, 17);
            this.label4.Text = "www.selratec.com - The Best Choice!";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // label3
            //
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.label3.ForeColor = System.Drawing.Color.Orange;
            this.label3.Location = new System.Drawing.Point(146, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 35);
            this.label3.Text = cleanRAM.Texts.txtBackupRestoreSettings;
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // panel1
            //
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(-2, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(242, 42);
            //
            // label1
            //
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.LimeGreen;
            this.label1.Location = new System.Drawing.Point(0, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 17);
            this.label1.Text = "selraTec.com";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // label5
            //
            this.label5.ForeColor = System.Drawing.Color.DimGray;
            this.label5.Location = new System.Drawing.Point(22, 218);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(195, 33);
            this.label5.Text = "If you find this tool useful, please DONATE :)";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // buttonBackup
            //
            this.buttonBackup.BackColor = System.Drawing.Color.DarkRed;
            this.buttonBackup.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.buttonBackup.ForeColor = System.Drawing.Color.White;
            this.buttonBackup.Location = new System.Drawing.Point(22, 63);
            this.buttonBackup.Name = "buttonBackup";
            this.buttonBackup.Size = new System.Drawing.Size(195, 60);
            this.buttonBackup.TabIndex = 61;
            this.buttonBackup.Text = cleanRAM.Texts.txtBackup;
            this.buttonBackup.Click += new System.EventHandler(this.buttonBackup_Click);
            //
            // buttonRestore
            //
            this.buttonRestore.BackColor = System.Drawing.Color.DarkRed;
            this.buttonRestore.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.buttonRestore.ForeColor = System.Drawing.Color.White;
            this.buttonRestore.Location = new System.Drawing.Point(23, 143);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(195, 60);
            this.buttonRestore.TabIndex = 62;
            this.buttonRestore.Text = cleanRAM.Texts.txtRestore;
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            //
            // openFileDialog
            //
            this.openFileDialog.InitialDirectory = "\\";
            //
            // cleanRAM_BackupRestore
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(24)))), ((int)(((byte)(24)))));
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.buttonRestore);
            this.Controls.Add(this.buttonBackup);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "cleanRAM_BackupRestore";
            this.Text = cleanRAM.Texts.txtBackupRestoreSettings;
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
