/*
 * Shows a small borderless, topmost notice before cleanup, with a countdown message and an Abort
 * button. The constructor reads the static Form1.level to choose the window title and, for level
 * 5, a reset warning. Abort ends midaNex.exe through ProcTools and exits the application.
 * getRegValue reads or seeds settings under the registry key opened at construction. waitSec
 * pauses while keeping the form responsive.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using PInvokeLibrary;

namespace cleanRAM
{
    public class MessageBeforeCleanUp : cleanRAM.NonFullscreenForm  {

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// Opens the key under HKEY_CURRENT_USER, or creates it if absent, once for each form
        /// instance.
        /// </summary>
        RegistryKey reg = Registry.CurrentUser.CreateSubKey("Software\\SelraTec\\cleanRAM");
        ProcTools proc = new ProcTools();

        public MessageBeforeCleanUp()
        {
            InitializeComponent();

            string level = Form1.level;
            string title = string.Empty;

            // An empty or null level keeps the designer title "selraTec cleanRAM". A non-empty
            // level outside "1" to "5" sets the title to an empty string.
            if (!string.IsNullOrEmpty(level))
            {
                if (level == "1")
                    title = "cleanRAM - " + cleanRAM.Texts.txtLevel1;
                if (level == "2")
                    title = "cleanRAM - " + cleanRAM.Texts.txtLevel2;
                if (level == "3")
                    title = "cleanRAM - " + cleanRAM.Texts.txtLevel3;
                if (level == "4")
                    title = "cleanRAM - " + cleanRAM.Texts.txtCustomMode;
                if (level == "5")
                {
                    title = "cleanRAM - " + cleanRAM.Texts.txtSoftReset;
                    // Character 13, a carriage return, splits the label text into two lines.
                    this.labelTitle.Text = cleanRAM.Texts.txt10SecondsToReset + Convert.ToChar(13) + cleanRAM.Texts.txtGetReady;
                }
                this.Text = title;
            }
        }

        /// <summary>
        /// Dispose ////////////////////////////////////////////////////////////////////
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
        /// InitializeComponent ////////////////////////////////////////////////////////
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.labelTitle.ForeColor = System.Drawing.Color.Gold;
            this.labelTitle.Location = new System.Drawing.Point(13, 3);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(161, 36);
            this.labelTitle.Text = cleanRAM.Texts.txt10SecondsToCleanUp;
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Location = new System.Drawing.Point(13, 47);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(161, 25);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = cleanRAM.Texts.txtAbort;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // MessageBeforeCleanUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(187, 80);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelTitle);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MessageBeforeCleanUp";
            this.Text = "selraTec cleanRAM";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Reads a value as a string; if the read throws, for example because GetValue returned
        /// null for a missing value, it stores newValue and then reads again. Example: name "x"
        /// absent, newValue "0" → stores "0", returns "0". A null or empty name returns null
        /// without touching the registry.
        /// </summary>
        public string getRegValue(string name, string newValue)
        {
            string value = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                try
                {
                    value = reg.GetValue(name).ToString();
                }
                catch (Exception ex)
                {
                    reg.SetValue(name, newValue);
                }
                value = reg.GetValue(name).ToString();
            }
            else
            { return null; }
            return value;
        }

        /// <summary>
        /// Blocks for sec seconds, pumping messages after each one so a click on Abort is still
        /// handled; zero or a negative count returns at once.
        /// </summary>
        public void waitSec(int sec)
        {

            for (int x = 0; x < sec; x++)
            {
                System.Threading.Thread.Sleep(1000);
                Application.DoEvents();
            }
        }


        /// <summary>
        /// Abort ends the process "midaNex.exe" and then exits the application. Any failure is
        /// rethrown as code #66, and the original exception is discarded.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                proc.FindAndKillProcess("midaNex.exe");
                System.Windows.Forms.Application.Exit();
                Close();
            }
            catch (Exception ex)
            {
                throw new Exception("ERROR! Unable kill this proccess. Code #66");
            }
        
        }

    }
}
