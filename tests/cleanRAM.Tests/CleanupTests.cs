/*
 * Runs the cleanup program inside a fresh Device for each test. Each test seeds the registry
 * settings with Set, starts programs by name, and then checks which of them still run, which
 * windows appeared and what the device log holds. Each test owns its Device in a using block, so
 * the device is disposed even when an assertion fails. The scheduling tests share ScheduledRun,
 * which runs one cleanup and reads back the next run that the program registered through NextRun.
 * ConfigurationTests reuses NextRun for the settings program.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace cleanRAM.Tests
{
    /// <summary>
    /// The cleanup program midaNex.exe, run as its user runs it, with the settings it reads from
    /// the registry.
    /// </summary>
    public class CleanupTests
    {
        /// <summary>
        /// These are the programs that the default level ends. The level-4 test expects them ended
        /// too, because it turns standartApplication on.
        /// </summary>
        private static readonly string[] Level1 = { "notes.exe", "Camera.exe", "MobileCalculator.exe" };

        /// <summary>
        /// Fails on the first name that still has a running process and names it in the message. An
        /// empty names array asserts nothing.
        /// </summary>
        private static void AssertEnded(Device device, params string[] names)
        {
            foreach (string name in names)
                Assert.True(device.Running(name).Length == 0, name + " still runs");
        }

        /// <summary>
        /// Mirrors AssertEnded: each name needs at least one running process, or the message
        /// reports that it was ended.
        /// </summary>
        private static void AssertRunning(Device device, params string[] names)
        {
            foreach (string name in names)
                Assert.True(device.Running(name).Length > 0, name + " was ended");
        }

        [Fact]
        public void Level1EndsItsProgramsAndShowsTheResult()
        {
            using (Device device = new Device())
            {
                // manila.exe is started beside the level-1 programs to show that the default level
                // leaves it alone, while levels 2 and 3 end it.
                foreach (string name in Level1.Concat(new[] { "manila.exe" }))
                    device.StartDeviceProgram(name);
                // Run returns while the program is still working, so the progress and Result
                // windows can be looked for before the exit is awaited.
                var run = device.Run("midaNex.exe");
                Assert.NotNull(Device.Window("Cleaning, please wait..."));
                string result = Device.Window("Result");
                Assert.NotNull(result);
                // The programs are checked while the Result window is still open, so their ending
                // has happened before the result is shown.
                AssertEnded(device, Level1);
                AssertRunning(device, "manila.exe");
                // The device is woken before anything else (deviceWakeUp is on by default).
                Assert.Equal("SetSystemPowerState 0x10000 0x1000", device.LogLines()[0]);
                // The program exits only after the click on the Result window, so the exit is
                // awaited after the click.
                Device.Click(result, 110, 105);
                Assert.True(Device.Exited(run, 20));
                // device.Output is passed as the failure message, so a non-zero exit shows what
                // the program wrote.
                Assert.True(run.ExitCode == 0, device.Output);
            }
        }

        /// <summary>
        /// Each case gives a level, the programs it must end as one space-separated string, and one
        /// program it must spare. Level 3 ends cprog.exe, which level 2 spares, while fexplore.exe,
        /// which level 2 ends, survives level 3. With statusNotification at 0 the run exits without
        /// a click.
        /// </summary>
        [Theory]
        [InlineData("2", "notes.exe manila.exe manil2.exe fexplore.exe", "cprog.exe")]
        [InlineData("3", "notes.exe AudioManager_eng.exe cprog.exe PhoneAgent.exe manila.exe manil2.exe", "fexplore.exe")]
        public void Levels2And3EndTheirProgramsAndRunToTheirEnd(string level, string ended, string spared)
        {
            using (Device device = new Device())
            {
                // Set takes names and values in alternating order.
                device.Set("level", level, "statusNotification", "0");
                string[] names = ended.Split(' ');
                foreach (string name in names.Concat(new[] { spared }))
                    device.StartDeviceProgram(name);
                var run = device.Run("midaNex.exe");
                Assert.True(Device.Exited(run, 90), device.Output);
                Assert.True(run.ExitCode == 0, device.Output);
                AssertEnded(device, names);
                AssertRunning(device, spared);
            }
        }

        [Fact]
        public void Level4EndsTheCustomListAndStartsItAgain()
        {
            using (Device device = new Device())
            {
                // Custom slots 0 and 3 are filled, leaving a gap between them.
                // restartUserApplications makes the listed programs run again after they are
                // ended, and standartApplication adds the level-1 programs to the ones that are
                // ended.
                device.Set("level", "4", "statusNotification", "0", "customApp0", "Solitaire.exe", "customApp3", "Bubbles.exe",
                    "restartUserApplications", "1", "delayTime", "1", "standartApplication", "1");
                // cat stays while its input stays open, also when it is started again.
                int solitaire = device.StartDeviceProgram("Solitaire.exe", "/bin/cat", "").Id;
                // The process ids are kept so a restarted process can be told from the original
                // one.
                int bubbles = device.StartDeviceProgram("Bubbles.exe", "/bin/cat", "").Id;
                device.StartDeviceProgram("notes.exe");
                device.StartDeviceProgram("Camera.exe");
                var run = device.Run("midaNex.exe");
                Assert.True(Device.Exited(run, 60), device.Output);
                Assert.True(run.ExitCode == 0, device.Output);
                AssertEnded(device, Level1);
                // After the run a process with the same name must be running, but not under its
                // old id.
                Assert.NotEmpty(device.Running("Solitaire.exe"));
                Assert.DoesNotContain(solitaire, device.Running("Solitaire.exe"));
                Assert.NotEmpty(device.Running("Bubbles.exe"));
                Assert.DoesNotContain(bubbles, device.Running("Bubbles.exe"));
            }
        }

        [Fact]
        public void Level4WithoutRestartOrStandardProgramsOnlyEndsTheList()
        {
            using (Device device = new Device())
            {
                // Only customApp9 is set, so the last slot is read too. Because restart and the
                // standard programs are left off, notes.exe survives, unlike in the test above.
                device.Set("level", "4", "statusNotification", "0", "customApp9", "Solitaire.exe");
                device.StartDeviceProgram("Solitaire.exe");
                device.StartDeviceProgram("notes.exe");
                var run = device.Run("midaNex.exe");
                Assert.True(Device.Exited(run, 60), device.Output);
                AssertEnded(device, "Solitaire.exe");
                AssertRunning(device, "notes.exe");
            }
        }

        [Fact]
        public void Level5AsksTheDeviceToResetWithoutAResult()
        {
            using (Device device = new Device())
            {
                // With deviceWakeUp at 0 the wake-up line stays out of the log, so the expected
                // power-state line is the only line logged.
                device.Set("level", "5", "deviceWakeUp", "0");
                device.StartDeviceProgram("notes.exe");
                var run = device.Run("midaNex.exe");
                Assert.True(Device.Exited(run, 30), device.Output);
                // notes.exe still runs afterwards: level 5 logs one power-state request instead of
                // ending programs.
                Assert.Equal(new[] { "SetSystemPowerState 0x800000 0x0" }, device.LogLines());
                AssertRunning(device, "notes.exe");
            }
        }

        [Fact]
        public void TheExceptionListSparesItsPrograms()
        {
            using (Device device = new Device())
            {
                // The first slot and slot 9 are both read. The level stays at its default, so
                // MobileCalculator.exe, which no slot names, is ended.
                device.Set("statusNotification", "0", "exceptionListEnabled", "1", "exceptionList0", "notes.exe", "exceptionList9", "Camera.exe");
                foreach (string name in Level1)
                    device.StartDeviceProgram(name);
                var run = device.Run("midaNex.exe");
                Assert.True(Device.Exited(run, 30), device.Output);
                AssertRunning(device, "notes.exe", "Camera.exe");
                AssertEnded(device, "MobileCalculator.exe");
            }
        }

        [Fact]
        public void TheExceptionListIsOnlyReadWhenEnabled()
        {
            using (Device device = new Device())
            {
                // The list names notes.exe, but with exceptionListEnabled at 0 the default level
                // still ends it.
                device.Set("statusNotification", "0", "exceptionListEnabled", "0", "exceptionList0", "notes.exe");
                device.StartDeviceProgram("notes.exe");
                var run = device.Run("midaNex.exe");
                Assert.True(Device.Exited(run, 30), device.Output);
                AssertEnded(device, "notes.exe");
            }
        }

        [Fact]
        public void RecentStartMenuItemsAreCleared()
        {
            using (Device device = new Device())
            {
                device.Set("statusNotification", "0", "clearRecentStartMenuItems", "1");
                var run = device.Run("midaNex.exe");
                Assert.True(Device.Exited(run, 30), device.Output);
                // Values 0 through 12 under this key must each hold a start menu path whose name
                // is made of spaces. Value n gets 13 - n spaces, so value 0 has 13 spaces and
                // value 12 has one.
                const string key = "software/microsoft/shell/taskswitch";
                for (int n = 0; n <= 12; n++)
                    Assert.Equal(@"\Windows\Start Menu\Programs\" + new string(' ', 13 - n) + ".lnk", device.Get(n.ToString(), key));
            }
        }

        [Fact]
        public void AScheduledRunCleansAtItsLevelWithoutAResult()
        {
            using (Device device = new Device())
            {
                // The -scheduler argument makes the run take its level from
                // schedulingCleanUpPrograms. Here the value 1 ends manila.exe, which the default
                // manual level spares.
                device.Set("schedulingEnabled", "1", "schedulingCleanUpPrograms", "1", "schedulingCustomTime", "10:00:00");
                device.StartDeviceProgram("manila.exe");
                var run = device.Run("midaNex.exe", "-scheduler");
                Assert.True(Device.Exited(run, 60), device.Output);
                Assert.True(run.ExitCode == 0, device.Output);
                AssertEnded(device, "manila.exe");
                Assert.Null(Device.Window("Result", 1));
            }
        }

        [Fact]
        public void AScheduledRunEndsItselfWhenSchedulingIsOff()
        {
            using (Device device = new Device())
            {
                device.Set("schedulingEnabled", "0");
                device.StartDeviceProgram("notes.exe");
                var run = device.Run("midaNex.exe", "-scheduler");
                Assert.True(Device.Exited(run, 30), device.Output);
                // A non-zero exit code marks the refused run, and notes.exe is left running.
                Assert.NotEqual(0, run.ExitCode);
                AssertRunning(device, "notes.exe");
            }
        }

        [Fact]
        public void TheNoticeBeforeAScheduledCleanupCanAbortIt()
        {
            using (Device device = new Device())
            {
                // The final check looks for the same power-state line that level 5 logs, so an
                // aborted cleanup shows up as that line being absent.
                device.Set("schedulingEnabled", "1", "notifyBeforeCleanUp", "1", "schedulingCleanUpPrograms", "4", "schedulingCustomTime", "10:00:00");
                device.StartDeviceProgram("notes.exe");
                var run = device.Run("midaNex.exe", "-scheduler");
                string notice = Device.Window("cleanRAM - Soft Reset");
                Assert.NotNull(notice);
                Device.Click(notice, 93, 59);
                Assert.True(Device.Exited(run, 10), device.Output);
                AssertRunning(device, "notes.exe");
                Assert.DoesNotContain(device.LogLines(), line => line.StartsWith("SetSystemPowerState 0x800000"));
            }
        }

        /// <summary>
        /// Takes the last CeRunAppAtTime log line and splits it on spaces into the program path, a
        /// date and a time. Fields 2 and 3 are parsed with the invariant culture. Last throws when
        /// no such line exists, so callers must wait for the log first.
        /// </summary>
        internal static DateTime NextRun(Device device)
        {
            string line = device.LogLines().Last(l => l.StartsWith("CeRunAppAtTime "));
            string[] parts = line.Split(' ');
            Assert.Equal(Path.Combine(device.Bin, "midaNex_Scheduler.exe"), parts[1]);
            return DateTime.ParseExact(parts[2] + " " + parts[3], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Disposes the device it is given, so each call needs a new Device. The base scheduling
        /// pairs are written first and the caller's pairs after them. This is a manual run, which
        /// registers the next run as well.
        /// </summary>
        private static DateTime ScheduledRun(Device device, params string[] settings)
        {
            using (device)
            {
                device.Set("schedulingEnabled", "1", "statusNotification", "0");
                device.Set(settings);
                var run = device.Run("midaNex.exe");
                Assert.True(Device.Exited(run, 30), device.Output);
                // The message joins the exit code, the output and the whole log, so a failure
                // shows all three.
                Assert.True(run.ExitCode == 0, run.ExitCode + device.Output + string.Join("\n", device.LogLines()));
                return NextRun(device);
            }
        }

        /// <summary>
        /// Allows 30 seconds either way, because the expected time comes from DateTime.Now before
        /// the program reads its own clock.
        /// </summary>
        private static void AssertNear(DateTime expected, DateTime actual)
        {
            Assert.InRange(actual, expected.AddSeconds(-30), expected.AddSeconds(30));
        }

        [Fact]
        public void TheNextRunIsRegisteredAtEachStart()
        {
            DateTime now = DateTime.Now;
            // Every day, every 3 hours.
            AssertNear(now.AddHours(3), ScheduledRun(new Device(), "schedulingEveryDay", "1", "schedulingTimeMode", "1", "schedulingCustomTime", "10:00:00"));
            // Every day at a custom time: today while it is ahead, else tomorrow (two hours on, so no hour passes during the run).
            int hour = (now.Hour + 2) % 24;
            DateTime custom = now.Date.AddHours(hour);
            if (custom < now)
                custom = custom.AddDays(1);
            Assert.Equal(custom, ScheduledRun(new Device(), "schedulingEveryDay", "1", "schedulingTimeMode", "4", "schedulingCustomTime", hour + ":00:00"));
            // At 12:10 a custom 11:40 has passed, though its minute is later: every day, tomorrow;
            // on chosen days (today and two days on), the one two days on.
            foreach (bool everyDay in new[] { true, false })
            {
                // SetClock fixes the device's clock at 12:10, and the returned clock gives the day
                // from which the expected run is counted.
                Device device = new Device();
                DateTime clock = device.SetClock(12, 10);
                // With everyDay set, the next 11:40 falls on the following day. Otherwise the
                // chosen days are today and two days on, and today's 11:40 has passed, so the run
                // falls two days on.
                Assert.Equal(clock.Date.AddDays(everyDay ? 1 : 2).AddHours(11).AddMinutes(40),
                    ScheduledRun(device, "schedulingEveryDay", everyDay ? "1" : "0", "schedulingTimeMode", "4", "schedulingCustomTime", "11:40:00",
                        "schedulingDay" + clock.DayOfWeek, "1", "schedulingDay" + clock.AddDays(2).DayOfWeek, "1"));
            }
            // The nearest chosen weekday, one hour on.
            now = DateTime.Now;
            // The chosen days are two and five days ahead and are set in reverse order. Time mode
            // 0 expects the nearer day, one hour past the current time.
            string inTwoDays = now.AddDays(2).DayOfWeek.ToString(), inFiveDays = now.AddDays(5).DayOfWeek.ToString();
            AssertNear(now.AddDays(2).AddHours(1), ScheduledRun(new Device(), "schedulingEveryDay", "0", "schedulingTimeMode", "0", "schedulingCustomTime", "10:00:00",
                "schedulingDay" + inFiveDays, "1", "schedulingDay" + inTwoDays, "1"));
        }

        [Fact]
        public void ARunningNavigationProgramStopsTheCleanup()
        {
            using (Device device = new Device())
            {
                // A running gps.exe stops the default cleanup before it ends anything, so
                // notes.exe survives and no Result window appears.
                device.StartDeviceProgram("gps.exe");
                device.StartDeviceProgram("notes.exe");
                var run = device.Run("midaNex.exe");
                Assert.True(Device.Exited(run, 30), device.Output);
                AssertRunning(device, "notes.exe");
                Assert.Null(Device.Window("Result", 1));
            }
        }

        [Fact]
        public void TheStoredTranslationIsShown()
        {
            using (Device device = new Device(ownBin: true))
            {
                // The translation file goes into a Languages folder under device.Bin, beside the
                // programs, which this device gets its own copy of through ownBin.
                Directory.CreateDirectory(Path.Combine(device.Bin, "Languages"));
                // Each line is key=value. The waiting and Result windows are then looked for under
                // their German titles.
                File.WriteAllLines(Path.Combine(device.Bin, "Languages", "Deutsch.txt"),
                    new[] { "CleaningPleaseWait=Bitte warten...", "Result=Ergebnis", "OK=Gut" });
                device.Set("language", "Deutsch");
                var run = device.Run("midaNex.exe");
                Assert.NotNull(Device.Window("Bitte warten..."));
                string result = Device.Window("Ergebnis");
                Assert.NotNull(result);
                // The click uses the same place as in the English test, so the translated OK
                // control sits where the English one does.
                Device.Click(result, 110, 105);
                Assert.True(Device.Exited(run, 20));
            }
        }
    }
}
