/*
 * Declares Windows CE coredll calls that schedule an application or user notification for a set
 * time, convert file times to local and system times, and set the system power state, along with
 * flags for that power call.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace Schedule{
	/// <summary>
	/// Native.
	/// </summary>
	internal static class Native
	{
		/// <summary>
		/// Flag values passed in the StateFlags argument of SetSystemPowerState.
		/// </summary>
		public const uint POWER_STATE_ON = 0x00010000;
		public const uint POWER_FORCE = 0x00001000;
		public const int POWER_STATE_RESET = 0x00800000;
		[DllImport("coredll.dll")]
		public static extern IntPtr CeSetUserNotificationEx(
		IntPtr notification,
		CE_NOTIFICATION_TRIGGER notificationTrigger,
		CE_USER_NOTIFICATION userNotification);
		[DllImport("CoreDLL.dll")]
		public static extern int CeRunAppAtTime
			( String application, ref SystemTime startTime );
		/// <summary>
		/// The file time is passed by reference as a 64-bit integer rather than as a struct.
		/// </summary>
		[DllImport("CoreDLL.dll")]
		public static extern int FileTimeToSystemTime
			( ref Int64 lpFileTime, ref SystemTime lpSystemTime );
		[DllImport("CoreDLL.dll")]
		public static extern int FileTimeToLocalFileTime
			( ref Int64 lpFileTime, ref Int64 lpLocalFileTime );
		/// <summary>
		/// http://msdn.microsoft.com/en-us/library/ms905450.aspx
		/// </summary>
		[DllImport("coredll.dll")]
		public static extern uint SetSystemPowerState
			(string pwsSystemState, 
			 uint StateFlags,
			 uint Options);
	}
}
