/*
 * Reads two string settings from a per-user registry key, writing defaults for any that are
 * absent, and acts on them at startup. Main first optionally forces the device into the on power
 * state through a native coredll call. It then calls cleanRamNow, which launches midaNex.exe from
 * the program's own directory with the -scheduler argument when scheduling is enabled. The key and
 * both settings are static fields, read once when the class is first used.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;

//registry
using Microsoft.Win32;
using System.ComponentModel;

namespace MemoryClean
{
    internal static class Program
    {
        #region Get Registry String Value
        /// <summary>
        /// CreateSubKey opens the key or creates it if absent; this field must stay above the
        /// settings below, because static initializers run in textual order and those fields read
        /// through this key.
        /// </summary>
        private static RegistryKey reg = Registry.CurrentUser.CreateSubKey(@"Software\SelraTec\cleanRAM");
        #region Get Registry Settings

        /// <summary>
        /// desc: Determine if cleanRAM will be scheduled and if the device will be woken up
        /// </summary>
        private static string schedulingEnabled = getRegValueString("schedulingEnabled", "0");  // sets to false by default
        private static string deviceWakeUp = getRegValueString("deviceWakeUp", "1");            // sets to true by default

        #endregion

        #region getRegValueString(Value, DefaultValue)
        /// <summary>
        /// Returns the stored value as text, or null when name is null or empty. A missing value
        /// makes GetValue return null, so ToString throws; the catch stores newValue and the second
        /// read returns it, e.g. an absent schedulingEnabled is written as "0" and "0" is returned.
        /// Any other failure becomes the #72 exception.
        /// </summary>
        public static string getRegValueString(string name, string newValue)
        {
            try
            {
                string myRegValueString = String.Empty;
                if (!(String.IsNullOrEmpty(name)))
                {
                    try { myRegValueString = reg.GetValue(name).ToString(); }
                    catch (Exception) { reg.SetValue(name, newValue); }
                    myRegValueString = reg.GetValue(name).ToString();
                }
                else { return null; }

                return myRegValueString;
            }
            catch (Exception) { throw new Exception("Unable to read registry data from your device! Code: #72"); }
        }
        #endregion
        #endregion

        #region Wake Up Device
        private static class Native
        {
            public const UInt32 POWER_STATE_ON = 0x10000;
            public const UInt32 POWER_FORCE = 0x1000;

            [DllImport("coredll.dll")]
            public static extern UInt32 SetSystemPowerState(string pwsSystemState, UInt32 StateFlags, UInt32 Options);
        }
        #endregion

        #region Clean Memory Everything Now!
        /// <summary>
        /// Clean Memory Now
        /// </summary>
        public static void cleanRamNow()
        {
            try
            {
                // Only the exact string "1" enables launching; any other stored text makes this
                // method do nothing.
                if (schedulingEnabled == "1")
                {
                    //get the directory of the executing assembly
                    string assemblyDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                    //get the full location of the cleanRAM executable
                    string execpath = System.IO.Path.Combine(assemblyDirectory, "midaNex.exe");
                    string arguments = "-scheduler";

                    if (!(String.IsNullOrEmpty(execpath)))
                    {
                        Process proc = new Process();
                        proc.StartInfo.FileName = execpath;

                        if (!(String.IsNullOrEmpty(arguments))) proc.StartInfo.Arguments = arguments;

                        // A missing executable throws here, but the outer catch replaces that
                        // message with the #73 one, while a failure inside Start itself is
                        // silently ignored.
                        if (File.Exists(execpath))
                        {
                            try { proc.Start(); }
                            catch (Exception) { }
                        }
                        else
                        {
                            throw new Exception("ERROR: File Not Found\n\n\"" + execpath + "\"\n\nTry run cleanRAM from \"Start -> Programs -> cleanRAM\" icon...");
                        }

                    }


                }
            }
            catch (Exception) { throw new Exception("Unable to start cleanRAM. Code: #73"); }
        }
        #endregion

        [MTAThread()]
        static void Main()
        {
            #region if deviceWakeUp registry value is equal to 1, program will try to wakeup the device
            try
            {
                // deviceWakeUp defaults to "1", so the power call is made unless the setting holds
                // other text; its return value is not checked.
                if (deviceWakeUp == "1")
                    Native.SetSystemPowerState(null, Native.POWER_STATE_ON, Native.POWER_FORCE); // WakeUp Device
            }
            catch (Exception) { throw new Exception("Unable to wakeup device, please disable this option on settings menu"); }
            #endregion

            cleanRamNow();

        }

    }
}
