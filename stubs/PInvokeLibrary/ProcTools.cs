// Stand-in for the device's process library (PInvokeLibrary): only the members that the
// cleanup program calls, done on this machine through System.Diagnostics.Process.
using System;
using System.IO;

namespace PInvokeLibrary
{
    /// <summary>
    /// A running process, named as the device names it: by its program's file name.
    /// </summary>
    public class Process
    {
        internal System.Diagnostics.Process process;

        private Process(System.Diagnostics.Process process)
        {
            this.process = process;
        }

        public static Process[] GetProcesses()
        {
            System.Diagnostics.Process[] all = System.Diagnostics.Process.GetProcesses();
            Process[] processes = new Process[all.Length];
            for (int i = 0; i < all.Length; i++)
            {
                processes[i] = new Process(all[i]);
            }
            return processes;
        }

        /// <summary>
        /// A program run by Mono is named by its assembly's file name (midaNex.exe), a native
        /// program by its executable's file name in full, past the 15 characters that Linux keeps
        /// as a process name.
        /// </summary>
        public override string ToString()
        {
            try
            {
                string[] args = File.ReadAllText("/proc/" + process.Id + "/cmdline").Split('\0');
                if (FileName(args[0]).StartsWith("mono"))
                {
                    for (int i = 1; i < args.Length; i++)
                    {
                        if (args[i].Length > 0 && !args[i].StartsWith("-"))
                        {
                            return FileName(args[i]);
                        }
                    }
                }
                return FileName(process.MainModule.FileName);
            }
            catch (Exception)
            {
                // The process has ended meanwhile.
                return string.Empty;
            }
        }

        private static string FileName(string path)
        {
            return path.Substring(path.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
        }

        public void Kill()
        {
            process.Kill();
        }
    }

    public class ProcTools
    {
        /// <summary>
        /// Ends every running process whose name equals processName, case ignored. This process
        /// goes last, when it is one of them.
        /// </summary>
        public void FindAndKillProcess(string processName)
        {
            System.Diagnostics.Process self = null;
            int selfId = System.Diagnostics.Process.GetCurrentProcess().Id;
            foreach (Process process in Process.GetProcesses())
            {
                if (string.Equals(process.ToString(), processName, StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        if (process.process.Id == selfId)
                            self = process.process;
                        else
                            process.process.Kill();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            if (self != null)
            {
                self.Kill();
            }
        }
    }
}
