/*
 * Dialog that shows the cleaner's on/off options and interface language, and saves each change
 * straight to one registry key under HKEY_CURRENT_USER. The constructor builds the controls, then
 * refresh reads every value through getRegValue into public static string fields, picks the
 * language and sets each check box. On every state change, each check box handler writes 1 or 0 to
 * the registry and to the matching static field. The language handler writes the chosen name and
 * passes it to Languages.TextUpdate. Because the fields are static, other code can read the
 * current settings without holding a form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using cleanRAM;

namespace MemoryClean
{
	public class cleanRAM_Settings : Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox checkBox_progressDialog;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkBox_statusNotification;
		private System.Windows.Forms.CheckBox checkBoxShowWinCursor;
		private System.Windows.Forms.CheckBox checkBox_clearRecentStartMenuItems;
		private System.Windows.Forms.CheckBox checkBox_notifyBeforeCleanUp;
		private System.Windows.Forms.CheckBox checkBox_deviceWakeUp;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBox_Language;

		/// <summary>
		/// refresh must run after InitializeComponent, because it fills the language list and sets
		/// check boxes that must already exist.
		/// </summary>
		public cleanRAM_Settings()
		{
			InitializeComponent();
			refresh();
		}
		protected override void Dispose(bool disposing)
		{
			// components is never assigned in this class, so this only passes on to the base
			// Dispose.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.checkBox_progressDialog = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBox_statusNotification = new System.Windows.Forms.CheckBox();
			this.checkBoxShowWinCursor = new System.Windows.Forms.CheckBox();
			this.checkBox_clearRecentStartMenuItems = new System.Windows.Forms.CheckBox();
			this.checkBox_notifyBeforeCleanUp = new System.Windows.Forms.CheckBox();
			this.checkBox_deviceWakeUp = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBox_Language = new System.Windows.Forms.ComboBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = Texts.txtClose;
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
			this.label4.Text = "www.selratec.example - The Best Choice!";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// checkBox_progressDialog
			// 
			this.checkBox_progressDialog.ForeColor = System.Drawing.Color.OrangeRed;
			this.checkBox_progressDialog.Location = new System.Drawing.Point(2, 81);
			this.checkBox_progressDialog.Name = "checkBox_progressDialog";
			this.checkBox_progressDialog.Size = new System.Drawing.Size(235, 20);
			this.checkBox_progressDialog.TabIndex = 14;
			this.checkBox_progressDialog.Text = Texts.txtShowProgressBar;
			this.checkBox_progressDialog.CheckStateChanged += new System.EventHandler(this.checkBox_progressDialogChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.label3.ForeColor = System.Drawing.Color.Orange;
			this.label3.Location = new System.Drawing.Point(150, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(90, 31);
			this.label3.Text = Texts.txtSettings;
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
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.LimeGreen;
			this.label1.Location = new System.Drawing.Point(0, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(109, 17);
			this.label1.Text = "selraTec.example";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// checkBox_statusNotification
			// 
			this.checkBox_statusNotification.ForeColor = System.Drawing.Color.OrangeRed;
			this.checkBox_statusNotification.Location = new System.Drawing.Point(2, 53);
			this.checkBox_statusNotification.Name = "checkBox_statusNotification";
			this.checkBox_statusNotification.Size = new System.Drawing.Size(235, 20);
			this.checkBox_statusNotification.TabIndex = 31;
			this.checkBox_statusNotification.Text = Texts.txtShowRAMStatusNotification;
			this.checkBox_statusNotification.CheckStateChanged += new System.EventHandler(this.checkBox_statusNotification_CheckStateChanged);
			// 
			// checkBoxShowWinCursor
			// 
			this.checkBoxShowWinCursor.ForeColor = System.Drawing.Color.OrangeRed;
			this.checkBoxShowWinCursor.Location = new System.Drawing.Point(2, 109);
			this.checkBoxShowWinCursor.Name = "checkBoxShowWinCursor";
			this.checkBoxShowWinCursor.Size = new System.Drawing.Size(235, 20);
			this.checkBoxShowWinCursor.TabIndex = 40;
			this.checkBoxShowWinCursor.Text = Texts.txtShowWindowsWaitCursor;
			this.checkBoxShowWinCursor.CheckStateChanged += new System.EventHandler(this.checkBoxShowWinCursor_CheckStateChanged);
			// 
			// checkBox_clearRecentStartMenuItems
			// 
			this.checkBox_clearRecentStartMenuItems.ForeColor = System.Drawing.Color.OrangeRed;
			this.checkBox_clearRecentStartMenuItems.Location = new System.Drawing.Point(2, 137);
			this.checkBox_clearRecentStartMenuItems.Name = "checkBox_clearRecentStartMenuItems";
			this.checkBox_clearRecentStartMenuItems.Size = new System.Drawing.Size(235, 20);
			this.checkBox_clearRecentStartMenuItems.TabIndex = 45;
			this.checkBox_clearRecentStartMenuItems.Text = Texts.txtClearRecentStartMenuItems;
			this.checkBox_clearRecentStartMenuItems.CheckStateChanged += new System.EventHandler(this.checkBox_clearRecentStartMenuItems_CheckStateChanged);
			// 
			// checkBox_notifyBeforeCleanUp
			// 
			this.checkBox_notifyBeforeCleanUp.ForeColor = System.Drawing.Color.OrangeRed;
			this.checkBox_notifyBeforeCleanUp.Location = new System.Drawing.Point(2, 165);
			this.checkBox_notifyBeforeCleanUp.Name = "checkBox_notifyBeforeCleanUp";
			this.checkBox_notifyBeforeCleanUp.Size = new System.Drawing.Size(235, 20);
			this.checkBox_notifyBeforeCleanUp.TabIndex = 50;
			this.checkBox_notifyBeforeCleanUp.Text = Texts.txtNotifyMeBeforeCleanUp;
			this.checkBox_notifyBeforeCleanUp.CheckStateChanged += new System.EventHandler(this.checkBox_notifyBeforeCleanUp_CheckStateChanged);
			// 
			// checkBox_deviceWakeUp
			// 
			this.checkBox_deviceWakeUp.ForeColor = System.Drawing.Color.OrangeRed;
			this.checkBox_deviceWakeUp.Location = new System.Drawing.Point(3, 193);
			this.checkBox_deviceWakeUp.Name = "checkBox_deviceWakeUp";
			this.checkBox_deviceWakeUp.Size = new System.Drawing.Size(235, 20);
			this.checkBox_deviceWakeUp.TabIndex = 56;
			this.checkBox_deviceWakeUp.Text = Texts.txtWakeUpDeviceBeforeCleanUp;
			this.checkBox_deviceWakeUp.CheckStateChanged += new System.EventHandler(this.checkBox_deviceWakeUp_CheckStateChanged);
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.Color.OrangeRed;
			this.label5.Location = new System.Drawing.Point(3, 221);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(130, 20);
			this.label5.Text = Texts.txtLanguage + ":";
			// 
			// comboBox_Language
			// 
			this.comboBox_Language.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(24)))), ((int)(((byte)(24)))));
			this.comboBox_Language.ForeColor = System.Drawing.Color.GreenYellow;
			this.comboBox_Language.Location = new System.Drawing.Point(70, 220);
			this.comboBox_Language.Name = "comboBox_Language";
			this.comboBox_Language.Size = new System.Drawing.Size(110, 35);
			this.comboBox_Language.TabIndex = 62;
			this.comboBox_Language.SelectedIndexChanged += new System.EventHandler(this.comboBox_Language_SelectedIndexChanged);
			// 
			// cleanRAM_Settings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(24)))), ((int)(((byte)(24)))));
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.comboBox_Language);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.checkBox_deviceWakeUp);
			this.Controls.Add(this.checkBox_notifyBeforeCleanUp);
			this.Controls.Add(this.checkBox_clearRecentStartMenuItems);
			this.Controls.Add(this.checkBoxShowWinCursor);
			this.Controls.Add(this.checkBox_statusNotification);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.checkBox_progressDialog);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.panel1);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "cleanRAM_Settings";
			this.Text = Texts.txtSettings;
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Returns the stored value as text, or null for a null or empty name. A missing value
		/// throws on ToString, and the catch then writes 1 for it, so every on/off setting starts
		/// out on.
		/// </summary>
		public static string getRegValue(string name)
		{
			string value = string.Empty;
			if (!string.IsNullOrEmpty(name))
			{
				try
				{
					// A DWORD written by the handlers comes back as an int, so ToString gives "1"
					// or "0". A string value such as the language comes back as its text.
					value = reg.GetValue(name).ToString();
				}
				catch (System.Exception)
				{
					try
					{
						// A failed write is swallowed here, and value is still empty at this
						// point.
						reg.SetValue(name, 1);
					}
					catch (System.Exception)
					{

					}
				}
				// Reads again so that a value just created by the catch is returned. For example,
				// a missing "deviceWakeUp" throws above, gets 1 written, and this read yields "1".
				if (!string.IsNullOrEmpty(reg.GetValue(name).ToString()))
				{
					value = reg.GetValue(name).ToString();
				}
			}
			else
			{
				// Every call in refresh passes a literal name, so refresh never reaches this
				// branch.
				return null;
			}
			return value;
		}
		public void refresh()
		{
			// The names returned here become the combo box items. A null or empty result leaves
			// English as the only entry.
			List<string> languages = Languages.ReadLangFolder();
			if (languages != null)
			{
				if (languages.Count > 0)
				{
					foreach (string language in languages)
					{
						comboBox_Language.Items.Add(language);
					}
				}
				else
				{
					comboBox_Language.Items.Add("English");
				}
			}
			else
			{
				comboBox_Language.Items.Add("English");
			}
			// Makes sure English is always listed, since it is the fallback target below.
			if (!comboBox_Language.Items.Contains("English"))
			{
				comboBox_Language.Items.Add("English");
			}
			// The list must be filled before this read, because the check below falls back to
			// English for any stored name not in the list. A missing "language" value is written
			// as 1, which is not listed, so it also ends on English.
			language = getRegValue("language");
			progressDialog = getRegValue("progressDialog");
			statusNotification = getRegValue("statusNotification");
			// standartApplication is read here, but no control or handler in this form shows or
			// changes it.
			standartApplication = getRegValue("standartApplication");
			showWindowsCursors = getRegValue("showWindowsCursors");
			clearRecentStartMenuItems = getRegValue("clearRecentStartMenuItems");
			notifyBeforeCleanUp = getRegValue("notifyBeforeCleanUp");
			deviceWakeUp = getRegValue("deviceWakeUp");
			if (!comboBox_Language.Items.Contains(language))
			{
				language = "English";
				// Setting SelectedItem fires SelectedIndexChanged. That writes the language back
				// and calls Languages.TextUpdate, but shows no restart notice on this first load.
				comboBox_Language.SelectedItem = language;
			}
			if (!string.IsNullOrEmpty(language))
			{
				// If the fallback above already selected English, this assigns the same item again
				// and the index does not change. For a listed stored name, this is the first
				// selection and fires the handler once.
				comboBox_Language.SelectedItem = language;
			}
			else
			{
				language = "English";
				comboBox_Language.SelectedItem = language;
			}
			// Only the exact text "1" counts as on. "0", any other text or an empty value leaves
			// the box unchecked.
			if (deviceWakeUp == "1")
			{
				// Setting Checked from false to true fires the CheckStateChanged handler, which
				// writes 1 back to the registry and the static field. Setting false on a box that
				// is already clear fires nothing.
				checkBox_deviceWakeUp.Checked = true;
			}
			else
			{
				checkBox_deviceWakeUp.Checked = false;
			}
			if (notifyBeforeCleanUp == "1")
			{
				checkBox_notifyBeforeCleanUp.Checked = true;
			}
			else
			{
				checkBox_notifyBeforeCleanUp.Checked = false;
			}
			if (progressDialog == "1")
			{
				checkBox_progressDialog.Checked = true;
			}
			else
			{
				checkBox_progressDialog.Checked = false;
			}
			if (statusNotification == "1")
			{
				checkBox_statusNotification.Checked = true;
			}
			else
			{
				checkBox_statusNotification.Checked = false;
			}
			if (showWindowsCursors == "1")
			{
				checkBoxShowWinCursor.Checked = true;
			}
			else
			{
				checkBoxShowWinCursor.Checked = false;
			}
			if (clearRecentStartMenuItems == "1")
			{
				checkBox_clearRecentStartMenuItems.Checked = true;
			}
			else
			{
				checkBox_clearRecentStartMenuItems.Checked = false;
			}
		}
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Opened or created under HKEY_CURRENT_USER when the class is first used. All reads and
		/// writes in this form go through this one key.
		/// </summary>
		private static Microsoft.Win32.RegistryKey reg = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\SelraTec\\cleanRAM");
		/// <summary>
		/// Public mirrors of the registry values, holding "1" or "0", kept in step by the check box
		/// handlers.
		/// </summary>
		public static string progressDialog = string.Empty;
		public static string statusNotification = string.Empty;
		public static string standartApplication = string.Empty;
		public static string showWindowsCursors = string.Empty;
		public static string clearRecentStartMenuItems = string.Empty;
		public static string notifyBeforeCleanUp = string.Empty;
		public static string deviceWakeUp = string.Empty;
		public static string language = string.Empty;
		/// <summary>
		/// Stays false until the first language selection, the one made while loading, so only
		/// later changes show the restart notice.
		/// </summary>
		public bool languageSelectedOnce = false;

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void checkBox_progressDialogChanged(object sender, System.EventArgs e)
		{
			// Writes a DWORD 1 or 0 and updates the static mirror, so the change is kept without a
			// separate save step.
			if (checkBox_progressDialog.Checked == true)
			{
				reg.SetValue("progressDialog", 1);
				progressDialog = "1";
			}
			// Checked is tested again after the first branch, but only one branch can match,
			// because the write above does not change the box.
			if (checkBox_progressDialog.Checked == false)
			{
				reg.SetValue("progressDialog", 0);
				progressDialog = "0";
			}
		}

		private void checkBox_statusNotification_CheckStateChanged(object sender, System.EventArgs e)
		{
			if (checkBox_statusNotification.Checked == true)
			{
				reg.SetValue("statusNotification", 1);
				statusNotification = "1";
			}
			if (checkBox_statusNotification.Checked == false)
			{
				reg.SetValue("statusNotification", 0);
				statusNotification = "0";
			}
		}

		private void checkBoxShowWinCursor_CheckStateChanged(object sender, System.EventArgs e)
		{
			if (checkBoxShowWinCursor.Checked == true)
			{
				reg.SetValue("showWindowsCursors", 1);
				showWindowsCursors = "1";
			}
			if (checkBoxShowWinCursor.Checked == false)
			{
				reg.SetValue("showWindowsCursors", 0);
				showWindowsCursors = "0";
			}
		}

		private void checkBox_clearRecentStartMenuItems_CheckStateChanged(object sender, System.EventArgs e)
		{
			if (checkBox_clearRecentStartMenuItems.Checked == true)
			{
				reg.SetValue("clearRecentStartMenuItems", 1);
				clearRecentStartMenuItems = "1";
			}
			if (checkBox_clearRecentStartMenuItems.Checked == false)
			{
				reg.SetValue("clearRecentStartMenuItems", 0);
				clearRecentStartMenuItems = "0";
			}
		}

		private void checkBox_notifyBeforeCleanUp_CheckStateChanged(object sender, System.EventArgs e)
		{
			if (checkBox_notifyBeforeCleanUp.Checked == true)
			{
				reg.SetValue("notifyBeforeCleanUp", 1);
				notifyBeforeCleanUp = "1";
			}
			if (checkBox_notifyBeforeCleanUp.Checked == false)
			{
				reg.SetValue("notifyBeforeCleanUp", 0);
				notifyBeforeCleanUp = "0";
			}
		}

		private void checkBox_deviceWakeUp_CheckStateChanged(object sender, System.EventArgs e)
		{
			if (checkBox_deviceWakeUp.Checked == true)
			{
				reg.SetValue("deviceWakeUp", 1);
				deviceWakeUp = "1";
			}
			if (checkBox_deviceWakeUp.Checked == false)
			{
				reg.SetValue("deviceWakeUp", 0);
				deviceWakeUp = "0";
			}
		}

		/// <summary>
		/// Runs for the selections made in refresh as well as for choices made by the user.
		/// </summary>
		private void comboBox_Language_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!string.IsNullOrEmpty(comboBox_Language.Text))
			{
				// Stored as a string value, while the on/off options are stored as numbers.
				reg.SetValue("language", comboBox_Language.Text);
				language = comboBox_Language.Text;
				Languages.TextUpdate(language);
				// Skipped for the first selection made by refresh in the constructor.
				if (languageSelectedOnce)
				{
					MessageBox.Show(Texts.txtChangingLanguageRequireRestart, Texts.txtNotice);
				}
				// languageSelectedOnce is an instance field, so every newly opened Settings dialog
				// skips the notice for its own first selection.
				languageSelectedOnce = true;
			}
		}
	}
}
