/*
 * Borderless, always-on-top dialog with a title label and a progress bar. Its initialisation
 * creates the bar and stores it in a static field, so other code can move the bar of the most
 * recently built dialog without holding the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace cleanRAM
{
    /// <summary>
    /// Progress dialog shown while the cleanup runs. Form1 moves the bar through the static field,
    /// which each new dialog replaces with its own bar.
    /// </summary>
    public class MessageWorking : cleanRAM.NonFullscreenForm  {

        private System.Windows.Forms.Label labelTitle;
        /// <summary>
        /// Each construction reassigns this field. After a dialog closes, the field still points at
        /// that dialog's bar until another dialog is built.
        /// </summary>
        public static System.Windows.Forms.ProgressBar workingProgressBar;

        public MessageWorking()
        {
            InitializeComponent();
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
            workingProgressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.labelTitle.ForeColor = System.Drawing.Color.Gold;
            this.labelTitle.Location = new System.Drawing.Point(13, 3);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(161, 36);
            this.labelTitle.Text = cleanRAM.Texts.txtCleaningPleaseWait;
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // workingProgressBar
            // 
            workingProgressBar.Location = new System.Drawing.Point(13, 47);
            workingProgressBar.Name = "workingProgressBar";
            workingProgressBar.Size = new System.Drawing.Size(161, 20);
            // 
            // MessageWorking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(187, 80);
            this.ControlBox = false;
            this.Controls.Add(workingProgressBar);
            this.Controls.Add(this.labelTitle);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MessageWorking";
            this.Text = cleanRAM.Texts.txtCleaningPleaseWait;
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
    }
}
