/*
 * Drives the settings program through its windows. Each test runs MemoryClean.exe in its own
 * Device, opens a dialog from the main window's menu through Open, and clicks or types at fixed
 * places. It then checks the registry values the program writes, using WaitFor. The scheduler
 * tests read the registered next run through CleanupTests.NextRun, and the backup tests compare a
 * settings file on disk with the registry.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace cleanRAM.Tests
{
    /// <summary>
    /// The settings program MemoryClean.exe: its main window's menu opens each dialog, used as
    /// its user uses it. Places are those of the designed controls, below the menu bar.
    /// </summary>
    public class ConfigurationTests
    {
        /// <summary>
        /// Clicks the menu bar of the cleanRAM window at menuX, 10 down, and returns the dialog
        /// found by its title. The tests use 26 for Settings, 100 for Scheduler and 190 for
        /// Backup/Restore Settings.
        /// </summary>
        private static string Open(string menuTitle, int menuX)
        {
            string main = Device.Window("cleanRAM");
            Assert.NotNull(main);
            Device.Click(main, menuX, 10);
            string dialog = Device.Window(menuTitle);
            Assert.NotNull(dialog);
            return dialog;
        }

        [Fact]
        public void SettingsStoreEachChoiceAndTheLanguage()
        {
            using (Device device = new Device(ownBin: true))
            {
                Directory.CreateDirectory(Path.Combine(device.Bin, "Languages"));
                File.WriteAllLines(Path.Combine(device.Bin, "Languages", "Deutsch.txt"), new[] { "Settings=Einstellungen" });
                var run = device.Run("MemoryClean.exe");
                string settings = Open("Settings", 26);
                // Show Progress Bar starts on, as every on/off setting does.
                Assert.Equal("1", device.WaitFor("progressDialog", "1"));
                // The checkboxes at 12,110 and 12,222 turn progressDialog and deviceWakeUp off.
                // Each change is stored before the dialog closes.
                Device.Click(settings, 12, 110);
                Assert.Equal("0", device.WaitFor("progressDialog", "0"));
                Device.Click(settings, 12, 222);
                Assert.Equal("0", device.WaitFor("deviceWakeUp", "0"));
                // The list holds Deutsch, then English, which is chosen first.
                Assert.Equal("English", device.WaitFor("language", "English"));
                // Opens the language list. Up moves from English to Deutsch, which is stored at
                // once and brings up a notice that Return dismisses.
                Device.Click(settings, 100, 249);
                Device.Key("Up");
                Assert.Equal("Deutsch", device.WaitFor("language", "Deutsch"));
                Assert.NotNull(Device.Window("Notice!"));
                Device.Key("Return");
                // The click at 20,10 on the dialog comes before the main window's menu is used
                // again.
                Device.Click(settings, 20, 10);
                // The translation now applies to the dialogs.
                Assert.NotNull(Open("Einstellungen", 26));
            }
        }

        [Fact]
        public void TheSchedulerStoresItsChoicesAndRegistersTheNextRun()
        {
            using (Device device = new Device())
            {
                var run = device.Run("MemoryClean.exe");
                string scheduler = Open("Scheduler", 100);
                // The checkbox at 12,73 enables scheduling. The lists at 60,116 and 60,159 each
                // move one entry down, which stores 1 for the cleanup choice and for the time
                // mode.
                Device.Click(scheduler, 12, 73);
                Assert.Equal("1", device.WaitFor("schedulingEnabled", "1"));
                Device.Click(scheduler, 60, 116);
                Device.Key("Down");
                Assert.Equal("1", device.WaitFor("schedulingCleanUpPrograms", "1"));
                Device.Click(scheduler, 60, 159);
                Device.Key("Down");
                Assert.Equal("1", device.WaitFor("schedulingTimeMode", "1"));
                // opened is taken before the confirming click, so the run three hours on that time
                // mode 1 gives must fall within 30 seconds of it.
                DateTime opened = DateTime.Now;
                Device.Click(scheduler, 76, 10);
                // Each registration adds one log line, which is why the later waits use > 1 and >
                // 2.
                Assert.True(Device.Until(() => device.LogLines().Length > 0, 10));
                Assert.InRange(CleanupTests.NextRun(device), opened.AddHours(3).AddSeconds(-30), opened.AddHours(3).AddSeconds(30));
                // Off moves the next run ten years ahead.
                scheduler = Open("Scheduler", 100);
                Device.Click(scheduler, 12, 73);
                Assert.Equal("0", device.WaitFor("schedulingEnabled", "0"));
                Assert.True(Device.Until(() => device.LogLines().Length > 1, 10));
                // Field 2 of the last line is the date. Only its year is checked, against the
                // current year plus ten.
                Assert.StartsWith((DateTime.Now.Year + 10) + "-", device.LogLines().Last().Split(' ')[2]);
                // On again in the same dialog: the next run counts from now once more.
                Device.Click(scheduler, 12, 73);
                Assert.Equal("1", device.WaitFor("schedulingEnabled", "1"));
                Device.Click(scheduler, 76, 10);
                Assert.True(Device.Until(() => device.LogLines().Length > 2, 10));
                Assert.InRange(CleanupTests.NextRun(device), DateTime.Now.AddHours(3).AddSeconds(-30), DateTime.Now.AddHours(3).AddSeconds(30));
            }
            // At 12:10 a custom 11:40 has passed, though its minute is later: every day, tomorrow;
            // on chosen days (today and two days on), the one two days on.
            foreach (bool everyDay in new[] { true, false })
                using (Device device = new Device())
                {
                    // Uses the same clock and settings as the matching cleanup test. Confirming
                    // the Scheduler dialog at 76,10 without changes must give the same next run.
                    DateTime clock = device.SetClock(12, 10);
                    device.Set("schedulingEnabled", "1", "schedulingEveryDay", everyDay ? "1" : "0", "schedulingTimeMode", "4", "schedulingCustomTime", "11:40:00",
                        "schedulingDay" + clock.DayOfWeek, "1", "schedulingDay" + clock.AddDays(2).DayOfWeek, "1");
                    var run = device.Run("MemoryClean.exe");
                    Device.Click(Open("Scheduler", 100), 76, 10);
                    Assert.True(Device.Until(() => device.LogLines().Length > 0, 10));
                    Assert.Equal(clock.Date.AddDays(everyDay ? 1 : 2).AddHours(11).AddMinutes(40), CleanupTests.NextRun(device));
                }
        }

        [Fact]
        public void TheSchedulerWarnsWhenNoDayIsChosen()
        {
            using (Device device = new Device())
            {
                device.Set("schedulingEnabled", "1", "schedulingEveryDay", "1");
                var run = device.Run("MemoryClean.exe");
                string scheduler = Open("Scheduler", 100);
                // Every Day off clears the days too.
                Device.Click(scheduler, 110, 259);
                Assert.Equal("0", device.WaitFor("schedulingDayMonday", "0"));
                Device.Click(scheduler, 76, 10);
                Assert.NotNull(Device.Window("Warning!"));
                Assert.Equal("0", device.WaitFor("schedulingEnabled", "0"));
                // The run handed over before is withdrawn: the next is ten years ahead.
                Assert.True(Device.Until(() => device.LogLines().Length > 0, 10));
                Assert.StartsWith((DateTime.Now.Year + 10) + "-", device.LogLines().Last().Split(' ')[2]);
            }
        }

        [Fact]
        public void BackupWritesEverySettingAndRestoreReadsItBack()
        {
            using (Device device = new Device())
            {
                // Settings made before the run must reach the backup. 45 lines are expected, one
                // name=value line per setting, with empty values kept, such as exceptionList9=.
                device.Set("level", "3", "customApp0", "Solitaire.exe");
                string backup = Path.Combine(device.Root, "backup.ini");
                var run = device.Run("MemoryClean.exe");
                string dialog = Open("Backup/Restore Settings", 190);
                // The control at 120,112 opens the save dialog and the one at 120,192 the open
                // dialog. Type and Return enter the path.
                Device.Click(dialog, 120, 112);
                Assert.NotNull(Device.Window("Save As"));
                Device.Type(backup);
                Device.Key("Return");
                Assert.True(Device.Until(() => File.Exists(backup) && File.ReadAllLines(backup).Length == 45, 10));
                string[] lines = File.ReadAllLines(backup);
                Assert.Contains("level=3", lines);
                Assert.Contains("customApp0=Solitaire.exe", lines);
                Assert.Contains("exceptionList9=", lines);

                // The file is rewritten with a blank line and a name the program does not know.
                // Restoring applies level and customApp0, passes the blank line without error, and
                // writes nothing for unknown.
                File.WriteAllLines(backup, new[] { "level=2", "customApp0=Bubbles.exe", "", "unknown=1" });
                Device.Click(dialog, 120, 192);
                Assert.NotNull(Device.Window("Open"));
                Device.Type(backup);
                Device.Key("Return");
                Assert.Equal("2", device.WaitFor("level", "2"));
                Assert.Equal("Bubbles.exe", device.WaitFor("customApp0", "Bubbles.exe"));
                Assert.Null(device.Get("unknown"));
            }
        }

        [Fact]
        public void RestoreEndsInItsErrorOnALineWithoutEquals()
        {
            using (Device device = new Device())
            {
                string file = Path.Combine(device.Root, "broken.ini");
                // The second line has no equals sign. level=5 on the line before it is still
                // written before the error stops the restore.
                File.WriteAllLines(file, new[] { "level=5", "level" });
                var run = device.Run("MemoryClean.exe");
                Device.Click(Open("Backup/Restore Settings", 190), 120, 192);
                Assert.NotNull(Device.Window("Open"));
                Device.Type(file);
                Device.Key("Return");
                // The error is shown; the lines before it are restored.
                Assert.NotNull(Device.Window("ERROR!"));
                Assert.Equal("5", device.WaitFor("level", "5"));
                Device.Key("Return");
                // The error ends only the restore: after Return the program keeps running until
                // the dialog is closed and the main window's control at 10,28 is clicked.
                Assert.False(Device.Exited(run, 2));
                Device.Click(Device.Window("Backup/Restore Settings"), 20, 10);
                Device.Click(Device.Window("cleanRAM"), 10, 28);
                Assert.True(Device.Exited(run, 10), device.Output);
            }
        }
    }
}
