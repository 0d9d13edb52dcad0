/*
 * Runs the scheduler program against a simulated Device, which stores settings, starts device
 * programs, runs executables and exposes their output, log lines and running programs. Each test
 * builds a fresh Device in a using block, so its state ends with the test. The last test asks for
 * its own bin folder, so deleting a file there touches no other test.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace cleanRAM.Tests
{
    /// <summary>
    /// The scheduler midaNex_Scheduler.exe, as the device starts it at the next run time.
    /// </summary>
    public class SchedulerTests
    {
        [Fact]
        public void WakesTheDeviceAndStartsTheScheduledCleanup()
        {
            using (Device device = new Device())
            {
                // With scheduling on, the scheduler must wake the device first, so the first log
                // line is the power-state call.
                device.Set("schedulingEnabled", "1", "schedulingCustomTime", "10:00:00", "schedulingCleanUpPrograms", "0");
                device.StartDeviceProgram("notes.exe");
                var run = device.Run("midaNex_Scheduler.exe");
                Assert.True(Device.Exited(run, 20), device.Output);
                Assert.Equal(0, run.ExitCode);
                Assert.Equal("SetSystemPowerState 0x10000 0x1000", device.LogLines()[0]);
                // The cleanup program it started cleans and registers the next run.
                Assert.True(Device.Until(() => device.LogLines().Any(l => l.StartsWith("CeRunAppAtTime ")), 30), device.Output);
                Assert.True(Device.Until(() => device.Running("notes.exe").Length == 0, 30));
            }
        }

        [Fact]
        public void StartsNothingWhileSchedulingIsOff()
        {
            using (Device device = new Device())
            {
                device.Set("schedulingEnabled", "0", "deviceWakeUp", "0");
                device.StartDeviceProgram("notes.exe");
                var run = device.Run("midaNex_Scheduler.exe");
                Assert.True(Device.Exited(run, 20), device.Output);
                // The pause gives any started program time to act, so an empty log and a still
                // running notes.exe show nothing started.
                System.Threading.Thread.Sleep(5000);
                Assert.Empty(device.LogLines());
                Assert.NotEmpty(device.Running("notes.exe"));
            }
        }

        [Fact]
        public void EndsInItsErrorWhenTheCleanupProgramIsMissing()
        {
            using (Device device = new Device(ownBin: true))
            {
                // Without the cleanup program, starting it fails, so the scheduler must exit
                // non-zero and print its error code.
                File.Delete(Path.Combine(device.Bin, "midaNex.exe"));
                device.Set("schedulingEnabled", "1");
                var run = device.Run("midaNex_Scheduler.exe");
                Assert.True(Device.Exited(run, 20));
                Assert.NotEqual(0, run.ExitCode);
                Assert.Contains("Unable to start cleanRAM. Code: #73", device.Output);
            }
        }
    }
}
