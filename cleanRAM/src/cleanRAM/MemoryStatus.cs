/*
 * The native call writes the memory figures into the MEMORYSTATUS object passed to it; [In, Out]
 * copies them back into that object.
 */
using System;
using System.Runtime.InteropServices;

namespace cleanRAM
{
    /// <summary>
    /// The device's memory figures, in bytes, as GlobalMemoryStatus of coredll.dll gives them.
    /// </summary>
    public class MemoryStatus
    {
        /// <summary>
        /// Sequential layout keeps the fields in their declared order, which must match the native
        /// structure that the call fills.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class MEMORYSTATUS
        {
            public uint dwLength;
            /// <summary>
            /// A percentage from 0 to 100 of physical memory in use, not a byte count.
            /// </summary>
            public uint dwMemoryLoad;
            public uint dwTotalPhys;
            public uint dwAvailPhys;
            public uint dwTotalPageFile;
            public uint dwAvailPageFile;
            public uint dwTotalVirtual;
            public uint dwAvailVirtual;
        }

        [DllImport("coredll.dll")]
        public static extern void GlobalMemoryStatus([In, Out] MEMORYSTATUS lpBuffer);
    }
}
