/*
 * Borderless, always-on-top dialog that shows a fixed title and heading plus two result lines. The
 * creator fills the two lines through ChangeSaveMemoryStatusText and ChangeFreeMemoryStatusText.
 * OK closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace cleanRAM
{
    /// <summary>
    /// Result dialog of a manual cleanup: the memory saved and the current free memory. OK closes
    /// it.
    /// </summary>
    public class RAM_Info : cleanRAM.NonFullscreenForm  {

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelResult;
        private System.Windows.Forms.Label labelSaveMemory;
        private System.Windows.Forms.Label labelFreeMemory;
        private System.Windows.Forms.Button buttonOK;

        public RAM_Info()
        {
            InitializeComponent();
        }

        /// <summary>
        /// labelSaveMemory has no text of its own, so it stays blank until this is called. It can
        /// be called before or after the form is shown.
        /// </summary>
        public void ChangeSaveMemoryStatusText(string text)
        {
            this.labelSaveMemory.Text = text;
        }

        /// <summary>
        /// labelFreeMemory likewise starts empty and shows whatever text the caller passes,
        /// unformatted.
        /// </summary>
        public void ChangeFreeMemoryStatusText(string text)
        {
            this.labelFreeMemory.Text = text;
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
            this.labelResult = new System.Windows.Forms.Label();
            this.labelSaveMemory = new System.Windows.Forms.Label();
            this.labelFreeMemory = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelTitle.ForeColor = System.Drawing.Color.Gold;
            this.labelTitle.Location = new System.Drawing.Point(13, 3);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(194, 20);
            this.labelTitle.Text = cleanRAM.Texts.txtDoneSuccessfully;
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelResult
            // 
            this.labelResult.Location = new System.Drawing.Point(13, 27);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(194, 18);
            this.labelResult.Text = cleanRAM.Texts.txtTheResult;
            // 
            // labelSaveMemory
            // 
            this.labelSaveMemory.ForeColor = System.Drawing.Color.PaleGreen;
            this.labelSaveMemory.Location = new System.Drawing.Point(13, 47);
            this.labelSaveMemory.Name = "labelSaveMemory";
            this.labelSaveMemory.Size = new System.Drawing.Size(194, 18);
            this.labelSaveMemory.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelFreeMemory
            // 
            this.labelFreeMemory.Location = new System.Drawing.Point(13, 67);
            this.labelFreeMemory.Name = "labelFreeMemory";
            this.labelFreeMemory.Size = new System.Drawing.Size(194, 18);
            this.labelFreeMemory.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOK.ForeColor = System.Drawing.Color.White;
            this.buttonOK.Location = new System.Drawing.Point(13, 93);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(194, 25);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = cleanRAM.Texts.txtOK;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // RAM_Info
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(220, 126);
            this.ControlBox = false;
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelFreeMemory);
            this.Controls.Add(this.labelSaveMemory);
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.labelTitle);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "RAM_Info";
            this.Text = cleanRAM.Texts.txtResult;
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With no border and ControlBox false, this button is the only way this form offers to
            // close the dialog.
            Close();
        }

    }
}
