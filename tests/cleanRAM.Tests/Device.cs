using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace cleanRAM.Tests
{
    /// <summary>
    /// A clean device for one test: its own HOME (so its own registry), its own COREDLL_LOG, the
    /// device programs it starts and, where asked, its own copy of bin/. The programs run as their
    /// users run them: mono bin/X.exe with MONO_IOMAP=all, on the display of xvfb-run.
    /// </summary>
    public sealed class Device : IDisposable
    {
        public const string CleanRamKey = "software/selratec/cleanram";
        public static readonly string RepoBin = FindRepoBin();
        public readonly string Root = Path.Combine(Path.GetTempPath(), "cleanRAM-" + Guid.NewGuid().ToString("N"));
        public readonly string Bin;
        public string Home { get { return Path.Combine(Root, "home"); } }
        public string DevicePrograms { get { return Path.Combine(Root, "device"); } }
        public string Log { get { return Path.Combine(Root, "coredll.log"); } }

        public Device(bool ownBin = false)
        {
            Directory.CreateDirectory(Home);
            Directory.CreateDirectory(DevicePrograms);
            Bin = RepoBin;
            if (ownBin)
            {
                Bin = Path.Combine(Root, "bin");
                Directory.CreateDirectory(Bin);
                foreach (string file in Directory.GetFiles(RepoBin))
                    File.Copy(file, Path.Combine(Bin, Path.GetFileName(file)));
            }
        }

        private static string FindRepoBin()
        {
            string dir = new Uri(typeof(Device).Assembly.CodeBase).LocalPath;
            while (!File.Exists(Path.Combine(dir, "cleanRAM.sln")))
                dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "bin");
        }

        // The registry as Mono keeps it: one values.xml a key, under $HOME/.mono/registry.
        private string ValuesFile(string key)
        {
            return Path.Combine(Home, ".mono/registry/CurrentUser", key, "values.xml");
        }

        /// <summary>Stores string values, given as name, value, name, value ...</summary>
        public void Set(params string[] nameValues)
        {
            string file = ValuesFile(CleanRamKey);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            XElement values = File.Exists(file) ? XElement.Load(file) : new XElement("values");
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                values.Elements("value").Where(v => (string)v.Attribute("name") == nameValues[i]).Remove();
                values.Add(new XElement("value", new XAttribute("name", nameValues[i]), new XAttribute("type", "string"), nameValues[i + 1]));
            }
            values.Save(file);
        }

        /// <summary>A stored value as text, or null.</summary>
        public string Get(string name, string key = CleanRamKey)
        {
            try
            {
                XElement value = XElement.Load(ValuesFile(key)).Elements("value").FirstOrDefault(v => (string)v.Attribute("name") == name);
                return value == null ? null : value.Value;
            }
            catch (IOException) { return null; }
            catch (System.Xml.XmlException) { return null; }
        }

        /// <summary>Waits until the stored value is the expected one (Mono writes the registry a little later).</summary>
        public string WaitFor(string name, string expected)
        {
            Until(() => Get(name) == expected, 15);
            return Get(name);
        }

        /// <summary>A copy of a small native program saved under a device program's name, started.</summary>
        public Process StartDeviceProgram(string name, string source = "/bin/sleep", string args = "1000")
        {
            string file = Path.Combine(DevicePrograms, name);
            if (!File.Exists(file))
                File.Copy(source, file);
            Process process = Start(file, args);
            Thread.Sleep(100);
            return process;
        }

        /// <summary>Starts a program of bin/ as its user does.</summary>
        public Process Run(string program, string args = "")
        {
            return Start("mono", Path.Combine(Bin, program) + " " + args);
        }

        private string timeZone;

        /// <summary>
        /// Sets the clock of the programs started from now on to about this time of day, through
        /// a time zone of their own (TZ, read by Mono and by the coredll stand-in); returns their time.
        /// </summary>
        public DateTime SetClock(int hour, int minute)
        {
            DateTime utc = DateTime.UtcNow;
            int offset = ((int)(new TimeSpan(hour, minute, 0) - utc.TimeOfDay).TotalMinutes % 1440 + 1440 + 720) % 1440 - 720;
            string zone = Path.Combine(Root, "zone");
            File.WriteAllText(zone, "Zone XYZ " + (offset < 0 ? "-" : "") + Math.Abs(offset) / 60 + ":" + Math.Abs(offset) % 60 + " - XYZ\n");
            Process.Start("/usr/sbin/zic", "-d " + Root + " " + zone).WaitForExit();
            timeZone = Path.Combine(Root, "XYZ");
            return utc.AddMinutes(offset);
        }

        private readonly StringBuilder output = new StringBuilder();
        public string Output { get { lock (output) return output.ToString(); } }

        private Process Start(string file, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, args);
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardError = true;
            info.RedirectStandardOutput = true;
            info.EnvironmentVariables["HOME"] = Home;
            info.EnvironmentVariables["COREDLL_LOG"] = Log;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (timeZone != null)
                info.EnvironmentVariables["TZ"] = timeZone;
            info.EnvironmentVariables["PATH"] = DevicePrograms + ":" + Environment.GetEnvironmentVariable("PATH");
            Process process = Process.Start(info);
            process.ErrorDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
            process.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginErrorReadLine();
            process.BeginOutputReadLine();
            return process;
        }

        public string[] LogLines()
        {
            return File.Exists(Log) ? File.ReadAllLines(Log) : new string[0];
        }

        /// <summary>The ids of the live device programs of this name.</summary>
        public int[] Running(string name)
        {
            string file = Path.Combine(DevicePrograms, name);
            List<int> ids = new List<int>();
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    if (process.MainModule.FileName == file && !File.ReadAllText("/proc/" + process.Id + "/stat").Contains(") Z "))
                        ids.Add(process.Id);
                }
                catch (Exception) { }
            }
            return ids.ToArray();
        }

        public static bool Until(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Thread.Sleep(200);
            }
            return true;
        }

        public static bool Exited(Process process, int seconds)
        {
            return process.WaitForExit(seconds * 1000);
        }

        // The display, through xdotool.
        private static string XDoTool(string args)
        {
            Process process = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            string text = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return text;
        }

        /// <summary>The window of this exact title, waited for; null when none shows.</summary>
        public static string Window(string title, int seconds = 30)
        {
            string pattern = "^" + string.Concat(title.Select(c => "\\^$.|?*+()[]{}".IndexOf(c) >= 0 ? "\\" + c : c.ToString())) + "$";
            string window = null;
            Until(() => (window = XDoTool("search --onlyvisible --name \"" + pattern + "\"").Split('\n')[0]).Length > 0, seconds);
            return string.IsNullOrEmpty(window) ? null : window;
        }

        /// <summary>Clicks at x, y of the window, the menu bar included.</summary>
        public static void Click(string window, int x, int y)
        {
            XDoTool("mousemove --window " + window + " " + x + " " + y);
            Thread.Sleep(200);
            XDoTool("mousedown 1");
            Thread.Sleep(100);
            XDoTool("mouseup 1");
            Thread.Sleep(500);
        }

        public static void Type(string text)
        {
            Thread.Sleep(1000);
            XDoTool("type --delay 20 \"" + text + "\"");
        }

        public static void Key(string key)
        {
            XDoTool("key " + key);
            Thread.Sleep(500);
        }

        /// <summary>Ends every process of this device, whoever started it, and removes the device.</summary>
        public void Dispose()
        {
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    if (File.ReadAllText("/proc/" + process.Id + "/environ").Contains("COREDLL_LOG=" + Log + "\0"))
                        process.Kill();
                }
                catch (Exception) { }
            }
            Thread.Sleep(300);
            try { Directory.Delete(Root, true); } catch (Exception) { }
        }
    }
}
