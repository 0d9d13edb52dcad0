/*
 * Stores every interface string as a mutable static field initialised to English, and replaces the
 * strings one at a time through TextUpdate. TextUpdate maps a translation key to its field by
 * exact string comparison. Forms copy these fields into control captions when they are built, so a
 * replaced text only shows in forms created afterwards. The fields are the only state, and nothing
 * restores a default once it has been overwritten.
 */
using System;
using System.Collections.Generic;

namespace cleanRAM
{
    /// <summary>
    /// Holds every interface string as a static field with an English default. A loaded translation
    /// overwrites these defaults one key at a time through TextUpdate.
    /// </summary>
    class Texts
    {
        /// <summary>
        /// Keys match exactly and case-sensitively. An unknown key is ignored, and a repeated key
        /// leaves the last value. Fields whose key never arrives keep their English default. Every
        /// check runs for each call.
        /// </summary>
        internal static void TextUpdate(string key, string value)
        {

            // A new interface text needs both a field below and a matching line here. Otherwise
            // translations can never replace it.
            if (key == "ConfigurationMenu") txtConfigurationMenu = value;
            // Values are stored as given. Nothing here checks for null or empty text, so an empty
            // translation line blanks that caption.
            if (key == "Level1Title") txtLevel1Title = value;
            if (key == "Level1Description") txtLevel1Description = value;
            if (key == "Level2Title") txtLevel2Title = value;
            if (key == "Level2Description") txtLevel2Description = value;
            if (key == "Level3Title") txtLevel3Title = value;
            if (key == "Level3Description") txtLevel3Description = value;
            if (key == "CustomMode") txtCustomMode = value;
            // "CustomizedProcessesListTitle" and "CustomizedProcessesList" share the same English
            // default, but each has its own key and field.
            if (key == "CustomizedProcessesListTitle") txtCustomizedProcessesListTitle = value;
            if (key == "CustomizedProcessesListDescription") txtCustomizedProcessesListDescription = value;
            if (key == "CleanNow") txtCleanNow = value;
            // "BackupRestoreSettings" and "BackupRestore" are distinct keys. The main window's
            // menu uses txtBackupRestore.
            if (key == "BackupRestoreSettings") txtBackupRestoreSettings = value;
            // "Scheduling" and "Scheduler" differ. The main window's menu caption reads
            // txtScheduler.
            if (key == "Scheduling") txtScheduling = value;
            if (key == "Scheduler") txtScheduler = value;
            if (key == "Schedule") txtSchedule = value;
            if (key == "ResetTimer") txtResetTimer = value;
            if (key == "Days") txtDays = value;
            if (key == "Time") txtTime = value;
            if (key == "CleanUpPrograms") txtCleanUpPrograms = value;
            // "Level1" is a key separate from "Level1Title"; exact matching means one never sets
            // the other.
            if (key == "Level1") txtLevel1 = value;
            if (key == "Level2") txtLevel2 = value;
            if (key == "Level3") txtLevel3 = value;
            if (key == "Customize") txtCustomize = value;
            if (key == "SoftReset") txtSoftReset = value;
            if (key == "Every1Hour") txtEvery1Hour = value;
            if (key == "Every3Hours") txtEvery3Hours = value;
            if (key == "Every6Hours") txtEvery6Hours = value;
            if (key == "Every12Hours") txtEvery12Hours = value;
            // Day keys are fixed English names. The translation file supplies only the shown text.
            if (key == "Sunday") txtSunday = value;
            if (key == "Monday") txtMonday = value;
            if (key == "Tuesday") txtTuesday = value;
            if (key == "Wednesday") txtWednesday = value;
            if (key == "Thursday") txtThursday = value;
            if (key == "Friday") txtFriday = value;
            if (key == "Saturday") txtSaturday = value;
            if (key == "EveryDay") txtEveryDay = value;
            if (key == "CustomizedProcessesList") txtCustomizedProcessesList = value;
            if (key == "RunningProcesses") txtRunningProcesses = value;
            if (key == "CustomizedProcesses") txtCustomizedProcesses = value;
            if (key == "RemoveAll") txtRemoveAll = value;
            // The key has a lowercase "l" after "Including". The translation file must use this
            // exact spelling.
            if (key == "Includinglevel1") txtIncludinglevel1 = value;
            if (key == "Includinglevel2") txtIncludinglevel2 = value;
            if (key == "Includinglevel3") txtIncludinglevel3 = value;
            if (key == "ResetProcessesMode") txtResetProcessesMode = value;
            if (key == "ShowHiddenProcesses") txtShowHiddenProcesses = value;
            // Keys for these texts start with a digit. The matching field names add the "txt"
            // prefix, so they are valid identifiers.
            if (key == "3Seconds") txt3Seconds = value;
            if (key == "5Seconds") txt5Seconds = value;
            if (key == "7Seconds") txt7Seconds = value;
            // Because keys are compared whole, "10Seconds" does not match "10SecondsToCleanUp" or
            // "10SecondsToReset".
            if (key == "10Seconds") txt10Seconds = value;
            if (key == "15Seconds") txt15Seconds = value;
            if (key == "ExceptionsList") txtExceptionsList = value;
            if (key == "Exceptions") txtExceptions = value;
            if (key == "FirstYouNeedToSelectOne") txtFirstYouNeedToSelectOne = value;
            if (key == "TerminateSystemWarning") txtTerminateSystemWarning = value;
            if (key == "Only10ProgramsAreAllowed") txtOnly10ProgramsAreAllowed = value;
            // Texts are read when a form is built. MessageBeforeCleanUp reads these while it is
            // constructed, so they must be updated before that form is created.
            if (key == "10SecondsToCleanUp") txt10SecondsToCleanUp = value;
            // These two keys set separate fields, so a translation that gives only one leaves the
            // other in English.
            if (key == "10SecondsToReset") txt10SecondsToReset = value;
            if (key == "GetReady") txtGetReady = value;
            // MessageWorking uses this one text for both its title label and its window caption.
            if (key == "CleaningPleaseWait") txtCleaningPleaseWait = value;
            // "Result", "DoneSuccessfully" and "TheResult" supply the RAM_Info caption, title and
            // heading line. They are read when that dialog is built.
            if (key == "Result") txtResult = value;
            if (key == "DoneSuccessfully") txtDoneSuccessfully = value;
            if (key == "TheResult") txtTheResult = value;
            if (key == "NoChange") txtNoChange = value;
            if (key == "MinorChange") txtMinorChange = value;
            if (key == "CurrentFreeMemory") txtCurrentFreeMemory = value;
            if (key == "MBSaved") txtMBSaved = value;
            // txtSettings is read by the main window's menu and by the Settings dialog's header
            // and caption. Each copy is taken when its form is built.
            if (key == "Settings") txtSettings = value;
            // These six keys caption the Settings check boxes in the order the dialog lays them
            // out.
            if (key == "ShowRAMStatusNotification") txtShowRAMStatusNotification = value;
            if (key == "ShowProgressBar") txtShowProgressBar = value;
            if (key == "ShowWindowsWaitCursor") txtShowWindowsWaitCursor = value;
            if (key == "ClearRecentStartMenuItems") txtClearRecentStartMenuItems = value;
            if (key == "NotifyMeBeforeCleanUp") txtNotifyMeBeforeCleanUp = value;
            if (key == "WakeUpDeviceBeforeCleanUp") txtWakeUpDeviceBeforeCleanUp = value;
            // The key is all capitals. "Error" in a translation file would be ignored.
            if (key == "ERROR") txtERROR = value;
            // Captions the OK button of RAM_Info.
            if (key == "OK") txtOK = value;
            if (key == "Notice") txtNotice = value;
            if (key == "Menu") txtMenu = value;
            if (key == "Enabled") txtEnabled = value;
            if (key == "Disabled") txtDisabled = value;
            // The Settings dialog appends ":" to this text, so a translation should not include
            // its own colon.
            if (key == "Language") txtLanguage = value;
            if (key == "Languages") txtLanguages = value;
            // Captions the single menu item of the Settings dialog.
            if (key == "Close") txtClose = value;
            if (key == "Cancel") txtCancel = value;
            if (key == "Abort") txtAbort = value;
            // Captions the main window's last menu item.
            if (key == "Exit") txtExit = value;
            if (key == "No") txtNo = value;
            if (key == "Yes") txtYes = value;
            if (key == "Start") txtStart = value;
            if (key == "Backup") txtBackup = value;
            if (key == "Restore") txtRestore = value;
            if (key == "BackupRestore") txtBackupRestore = value;
            if (key == "About") txtAbout = value;
            if (key == "Select") txtSelect = value;
            if (key == "Resetting") txtResetting = value;
            if (key == "Attention") txtAttention = value;
            // The Settings dialog reads this text at the moment it shows the restart notice, not
            // when the form is built.
            if (key == "ChangingLanguageRequireRestart") txtChangingLanguageRequireRestart = value;
            // The key is "WebSite" with a capital S, while the field is txtWebsite. Translation
            // files must use the key's casing.
            if (key == "WebSite") txtWebsite = value;
            if (key == "Support") txtSupport = value;
            if (key == "UseCleanRAMAtYourOwnRisk") txtUseCleanRAMAtYourOwnRisk = value;
            if (key == "On") txtOn = value;
            if (key == "Off") txtOff = value;
            // The last check. Every comparison above runs on each call even after a match, so the
            // cost grows with the number of keys.
            if (key == "More") txtMore = value;
        }

        /// <summary>
        /// No key in TextUpdate sets txtDay, txtHour or txtHours, so they always show the English
        /// text given here.
        /// </summary>
        public static string
            //Menu - TouchScreenMenu.cs - Level 1 - Level 2 - Level 3
            txtConfigurationMenu = "Configuration Menu",
            txtLevel1Title = "Level 1 - Basic Purge Only (quick)",
            txtLevel1Description = "Cleans non-responding tasks without resetting the interface",
            txtLevel2Title = "Level 2 - Quality Purge",
            txtLevel2Description = "Thorough cleaning to maximize. recommend for best performance",
            txtLevel3Title = "Level 3 - Fundamental Purge (slow)",
            txtLevel3Description = "Reset non-responding tasks and services. maximum clean up",
            
            //CustomizedMode 
            txtCustomMode = "Custom Mode",
            txtCustomizedProcessesListTitle = "Customized Processes List",
            txtCustomizedProcessesListDescription = "Select specific processes you wish to clean",

            //Main Menu 
            txtCleanNow = "Clean Now!",
            txtBackupRestoreSettings  = "Backup/Restore Settings",
            txtScheduler = "Scheduler",
            txtScheduling = "Scheduling",
            txtSchedule = "Schedule",
            txtResetTimer = "Reset Timer",
            txtDays = "Days",
            txtDay = "Day",
            txtTime = "Time",
            txtHour = "Hour",
            txtHours = "Hours",
            txtCleanUpPrograms = "CleanUp Programs",
            txtLevel1 = "Level 1",
            txtLevel2 = "Level 2",
            txtLevel3 = "Level 3",
            txtCustomize = "Customize",
            txtSoftReset = "Soft Reset",
            txtEvery1Hour = "Every 1 Hour",
            txtEvery3Hours = "Every 3 Hours",
            txtEvery6Hours = "Every 6 Hours",
            txtEvery12Hours = "Every 12 Hours",
            txtSunday = "Sunday",
            txtMonday = "Monday",
            txtTuesday = "Tuesday",
            txtWednesday = "Wednesday",
            txtThursday = "Thursday",
            txtFriday = "Friday",
            txtSaturday = "Saturday",
            txtEveryDay = "Every Day",

            //CustomizedList
            txtCustomizedProcessesList = "Customized Processes List",
            txtRunningProcesses = "Running Processes",
            txtCustomizedProcesses = "Customized Processes",
            txtRemoveAll = "Remove All",
            txtIncludinglevel1 = "Including level 1",
            txtIncludinglevel2 = "Including level 2",
            txtIncludinglevel3 = "Including level 3",
            /////lvlReset
            txtResetProcessesMode = "Reset Processes Mode",
            txtShowHiddenProcesses = "Show Hidden Processes",
            txt3Seconds = "3 Seconds",
            txt5Seconds = "5 Seconds",
            txt7Seconds = "7 Seconds",
            txt10Seconds = "10 Seconds",
            txt15Seconds = "15 Seconds",
            txtExceptionsList = "Exceptions List",
            txtExceptions = "Exceptions",
            txtFirstYouNeedToSelectOne = "First you need to select one",
            txtTerminateSystemWarning = "Terminate system processes can stuck your device, be careful",
            txtOnly10ProgramsAreAllowed = "Only 10 programs are allowed",

            //MessageBeforeCleanUp + CleanUpResult
            txt10SecondsToCleanUp = "10 Seconds To CleanUp",
            txt10SecondsToReset = "10 Seconds To Reset",
            txtGetReady = "GET READY",
            txtCleaningPleaseWait = "Cleaning, please wait...",
            txtResult = "Result",
            txtDoneSuccessfully = "Done Successfully",
            txtTheResult = "The Result:",
            txtNoChange = "No Change",
            txtMinorChange = "Minor Change",
            txtCurrentFreeMemory = "Current Free Memory:",
            txtMBSaved = "MB Saved!",
            
            //More
            txtSettings = "Settings",
            txtShowRAMStatusNotification = "Show RAM Status Notification",
            txtShowProgressBar = "Show Progress Bar",
            txtShowWindowsWaitCursor = "Show Windows Wait Cursor",
            txtClearRecentStartMenuItems = "Clear Recent Start Menu Items",
            txtNotifyMeBeforeCleanUp = "Notify Me Before CleanUp (Schedule)",
            txtWakeUpDeviceBeforeCleanUp = "WakeUp Device Before CleanUp",
            
            //Msgboxs
            txtERROR = "ERROR!",
            txtOK = "OK",
            txtNotice = "Notice!",
            txtAttention = "Attention!",
            
            //Generals
            txtMenu = "Menu",
            txtEnabled = "Enabled",
            txtDisabled = "Disabled",
            txtLanguage = "Language",
            txtLanguages = "Languages",
            txtClose = "Close",
            txtCancel = "Cancel",
            txtAbort = "Abort",
            txtExit = "Exit",
            txtNo = "No",
            txtYes = "Yes",
            txtStart = "Start",
            txtBackup = "Backup",
            txtRestore = "Restore",
            txtBackupRestore = "Backup / Restore",
            txtAbout = "About",
            txtSelect = "Select",
            txtResetting = "Resetting...",
            //Info   
            txtWebsite = "WebSite",
            txtSupport = "Support",
            txtUseCleanRAMAtYourOwnRisk = "Use cleanRAM at your own risk!!! NO WARRANTY!!!",
            txtMore = "More",
            //OnOff
            txtOn = "On",
            txtOff = "Off",
            txtChangingLanguageRequireRestart = "Changing language require restarting cleanRAM";
    }
}
