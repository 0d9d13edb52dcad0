/*
 * Main window of the settings program: a dark header panel with a title label, and a four-item
 * menu whose captions come from Texts. Settings, Scheduler and Backup/Restore each build a new
 * dialog and show it modally, so this window waits until that dialog closes. Exit closes this
 * form.
 */
using System;
using System.Windows.Forms;
using cleanRAM;

namespace MemoryClean
{
    /// <summary>
    /// Main window of the settings program; its menu opens the three dialogs.
    /// </summary>
    public class cleanRAM_Main : Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemSettings;
        private System.Windows.Forms.MenuItem menuItemScheduler;
        private System.Windows.Forms.MenuItem menuItemBackupRestore;
        private System.Windows.Forms.MenuItem menuItemExit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;

        public cleanRAM_Main()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Menu captions are copied from Texts while the form is built, so a later language change
        /// does not relabel them until the form is created again.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemSettings = new System.Windows.Forms.MenuItem();
            this.menuItemScheduler = new System.Windows.Forms.MenuItem();
            this.menuItemBackupRestore = new System.Windows.Forms.MenuItem();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemSettings);
            this.mainMenu1.MenuItems.Add(this.menuItemScheduler);
            this.mainMenu1.MenuItems.Add(this.menuItemBackupRestore);
            this.mainMenu1.MenuItems.Add(this.menuItemExit);
            this.menuItemSettings.Text = Texts.txtSettings;
            this.menuItemSettings.Click += new System.EventHandler(this.menuItemSettings_Click);
            this.menuItemScheduler.Text = Texts.txtScheduler;
            this.menuItemScheduler.Click += new System.EventHandler(this.menuItemScheduler_Click);
            this.menuItemBackupRestore.Text = Texts.txtBackupRestore;
            this.menuItemBackupRestore.Click += new System.EventHandler(this.menuItemBackupRestore_Click);
            this.menuItemExit.Text = Texts.txtExit;
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.label2.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.PaleGreen;
            this.label2.Location = new System.Drawing.Point(0, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 23);
            this.label2.Text = "cleanRAM";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 42);
            // 
            // cleanRAM_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(24)))), ((int)(((byte)(24)))));
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.panel1);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "cleanRAM_Main";
            this.Text = "cleanRAM";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void menuItemSettings_Click(object sender, EventArgs e)
        {
            // Each click builds a fresh Settings dialog, whose constructor reads the stored values
            // again.
            new cleanRAM_Settings().ShowDialog();
        }

        private void menuItemScheduler_Click(object sender, EventArgs e)
        {
            new cleanRAM_Scheduling().ShowDialog();
        }

        private void menuItemBackupRestore_Click(object sender, EventArgs e)
        {
            new cleanRAM_BackupRestore().ShowDialog();
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
