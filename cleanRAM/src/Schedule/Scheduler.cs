/*
 * Registers midaNex_Scheduler.exe, taken from the executing assembly's directory, with the OS so
 * that it starts at a chosen time. The constructor only stores the time. Schedule then converts it
 * in a fixed chain: DateTime to file time, file time to local file time, and local file time to
 * SystemTime, which is handed to CeRunAppAtTime. SystemTime mirrors the native time structure
 * field by field. The two notification classes only hold data and are not used by Scheduler.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Schedule
{
    /// <summary>
    /// Asks the OS to launch midaNex_Scheduler.exe, from the same directory as this assembly, at
    /// startTime.
    /// </summary>
    public class Scheduler
    {
        /// <summary>
        /// Stored as given, so its Kind decides how ToFileTime reads it: Local and Unspecified
        /// values are treated as local time.
        /// </summary>
        private DateTime startTime;

        public Scheduler(DateTime startTime)
        {
            this.startTime = startTime;
        }

        private void RunAppAtTime()
        {
            string strAssemblyDirPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string strAssemblyFilePath = strAssemblyDirPath + "\\" + "midaNex_Scheduler.exe";

            // ToFileTime yields UTC ticks of 100 ns since 1601, so the next call must shift them
            // back to local time before conversion.
            long ftTime = startTime.ToFileTime();

            long localFileTime = 0;

            try
            {
                // Each native call returns zero on failure; throwing here sends control to the
                // catch below.
                if (Native.FileTimeToLocalFileTime(ref ftTime, ref localFileTime) == 0)
                    throw new Exception();

                SystemTime t = new SystemTime();

                if (Native.FileTimeToSystemTime(ref localFileTime, ref t) == 0)
                    throw new Exception();

                // All three native calls share one try block, so any failure, a zero return
                // included, surfaces as the single code #65 exception.
                if (Native.CeRunAppAtTime(strAssemblyFilePath, ref t) == 0)
                    throw new Exception();
            }
            catch (Exception ex)
            { throw new Exception("Unable to run " + strAssemblyFilePath + " file. Code: #65"); }
        }

        public void Schedule()
        {
            RunAppAtTime();
        }
    }

    /// <summary>
    /// http://wiki.opennetcf.org/CESystemTime
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SystemTime
    {
        /// <summary>
        /// Sequential layout maps these eight 16-bit fields in this order onto the native
        /// structure, so reordering them corrupts the time.
        /// </summary>
        [MarshalAs(UnmanagedType.U2)] public short Year;
        [MarshalAs(UnmanagedType.U2)] public short Month;
        [MarshalAs(UnmanagedType.U2)] public short DayOfWeek;
        [MarshalAs(UnmanagedType.U2)] public short Day;
        [MarshalAs(UnmanagedType.U2)] public short Hour;
        [MarshalAs(UnmanagedType.U2)] public short Minute;
        [MarshalAs(UnmanagedType.U2)] public short Second;
        [MarshalAs(UnmanagedType.U2)] public short Milliseconds;

        public SystemTime(DateTime dt)
        {
            Year = (short)dt.Year;
            Month = (short)dt.Month;
            // The enum cast gives Sunday = 0 through Saturday = 6.
            DayOfWeek = (short)dt.DayOfWeek;
            Day = (short)dt.Day;
            Hour = (short)dt.Hour;
            Minute = (short)dt.Minute;
            Second = (short)dt.Second;
            Milliseconds = (short)dt.Millisecond;
        }
    }



    public class CE_NOTIFICATION_TRIGGER
    {
        public uint Size = 0;
        public uint Type = 0;
        public uint Event = 0;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pAppName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pArgs;
        public SystemTime StartTime;
        public SystemTime EndTime;
    }

    public class CE_USER_NOTIFICATION
    {
        public uint ActionFlags;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pDialogTitle;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string DialogText;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string Sound;
        public uint MaxSound;
        public uint Reserved;
    }
}
