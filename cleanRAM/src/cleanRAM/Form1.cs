/*
 * Runs one memory cleanup on a device and then exits, with every step started from the form's
 * constructor. Settings are read from a current-user registry key, and any value that is missing
 * is written there with its default. The constructor first works out the next scheduled run and
 * passes it to Schedule.Scheduler. It then stops early by calling KillCleanRAM if a listed
 * navigation process is running, shows the optional notice and progress dialogs, and calls
 * cleanRAM. cleanRAM ends processes according to the chosen level, honouring an exception list,
 * and can restart processes, reset the device or clear recent Start menu items. It can also
 * compare memory use before and after and show the result. Two pieces of state are shared: the
 * static startTime, which the scheduling methods move forward step by step, and
 * workingProgressBar1Count, which each cleanup step writes into the static progress bar before
 * incrementing it.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using Microsoft.Win32;
using PInvokeLibrary;

namespace cleanRAM
{
    /// <summary>
    /// Field initializers run before the constructor body, so every registry-backed setting below
    /// already holds its value, or its newly written default, by the time the constructor starts
    /// working.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Static fields are initialized in declaration order, and getRegValue and
        /// getRegValueString read through this key. It must therefore stay above level and
        /// schedulingCleanUpProgramsInt, whose initializers call those methods. CreateSubKey opens
        /// the key, or creates it when it does not exist yet.
        /// </summary>
        private static RegistryKey reg = Registry.CurrentUser.CreateSubKey(@"Software\SelraTec\cleanRAM");
        /// <summary>
        /// cleanRAM writes thirteen numbered values into this key when clearRecentStartMenuItems is
        /// "1".
        /// </summary>
        private static RegistryKey regRecentStartMenuItems = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Shell\TaskSwitch");
        private static RegistryKey regRecentStartMenuItemsShell = Registry.CurrentUser.CreateSubKey(@"System\State\Shell");
        /// <summary>
        /// Captured once, when the type is initialized. GetSchedulingTime and GetRemainDays add to
        /// whatever this field holds at the moment they are called, so every caller sets a base
        /// time first. Because the field is static, the offsets accumulate for as long as the
        /// process lives.
        /// </summary>
        private static DateTime startTime = DateTime.Now;
        /// <summary>
        /// This is the folder of the running assembly, so fileName below points at midaNex.exe
        /// inside the same folder as this program.
        /// </summary>
        private static string currentDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        private static string fileNameString = "midaNex.exe";
        private static string fileName = currentDir + @"\" + fileNameString;
        /// <summary>
        /// Selects the branch that cleanRAM runs: "1" to "3" are the fixed kill lists, "4" is the
        /// custom list and "5" is a device reset. The default is "1" when the value is missing, and
        /// a scheduler launch replaces it with schedulingCleanUpPrograms.
        /// </summary>
        public static string level = Form1.getRegValue("level", "1");

        #region Variables
        //Registry Entries
        private string progressDialog = Form1.getRegValue("progressDialog", "1");
        /// <summary>
        /// Each of these reads its registry value once, when the form is created, and writes the
        /// given default whenever the value is absent. All of them are compared as the strings "0"
        /// and "1", except schedulingTimeMode ("0" to "4") and schedulingCustomTime, which holds
        /// date/time text.
        /// </summary>
        private string schedulingEnabled = Form1.getRegValueString("schedulingEnabled", "0");
        private string schedulingCustomTime = Form1.getRegValueString("schedulingCustomTime", "0");
        private string notifyBeforeCleanUp = Form1.getRegValueString("notifyBeforeCleanUp", "0");
        private string schedulingTimeMode = Form1.getRegValueString("schedulingTimeMode", "0");
        private string schedulingEveryDay = Form1.getRegValueString("schedulingEveryDay", "0");
        private string schedulingDaySunday = Form1.getRegValueString("schedulingDaySunday", "0");
        private string schedulingDayMonday = Form1.getRegValueString("schedulingDayMonday", "0");
        private string schedulingDayTuesday = Form1.getRegValueString("schedulingDayTuesday", "0");
        private string schedulingDayWednesday = Form1.getRegValueString("schedulingDayWednesday", "0");
        private string schedulingDayThursday = Form1.getRegValueString("schedulingDayThursday", "0");
        private string schedulingDayFriday = Form1.getRegValueString("schedulingDayFriday", "0");
        private string schedulingDaySaturday = Form1.getRegValueString("schedulingDaySaturday", "0");
        /// <summary>
        /// The static schedulingCleanUpProgramsInt is ready before this instance field runs,
        /// because type initialization always precedes construction. It is the stored number plus
        /// one: a stored "0" gives "1", so the scheduler runs level 1, and a stored "3" gives "4",
        /// the custom list. If the stored value is not numeric, Convert.ToInt32 throws while the
        /// type is being initialized.
        /// </summary>
        private string schedulingCleanUpPrograms = schedulingCleanUpProgramsInt.ToString();
        private string deviceWakeUp = Form1.getRegValueString("deviceWakeUp", "1");

        /// <summary>
        /// These are the progress bar maxima for each level. A ProgressBar throws when Value is set
        /// above Maximum, so each maximum has to cover the steps its level writes. For example,
        /// level 1 makes 19 KillProc calls, writing Values 0 to 18, and cleanRAM's closing step
        /// then writes 19, which equals this maximum.
        /// </summary>
        private int level1ProgressBarMax = 19;
        /// <summary>
        /// This is level 1's 19 steps plus the three extra KillProc calls in StartLevel2. Together
        /// with the closing write in cleanRAM, the highest Value written is 22.
        /// </summary>
        private int level2ProgressBarMax = 22;
        private int level3ProgressBarMax = 29;
        private int resetProgressBarMax = 2;

        //Other Variables
        private static int schedulingCleanUpProgramsInt = Convert.ToInt32(getRegValueString("schedulingCleanUpPrograms", "0")) + 1;
        /// <summary>
        /// Provides FindAndKillProcess, the call that KillProc and KillCleanRAM use to end
        /// processes by name.
        /// </summary>
        private ProcTools proc = new ProcTools();
        private System.Diagnostics.Process Procs = new System.Diagnostics.Process();
        /// <summary>
        /// cleanRAM shows this cursor when showWindowsCursors is "1". Both cleanRAM and the
        /// constructor hide it at the end.
        /// </summary>
        private MouseWaitCursor mouseWaitCursor = new MouseWaitCursor();
        /// <summary>
        /// Created unconditionally by the constructor, because cleanRAM always calls Hide and Close
        /// on it, even when progressDialog is not "1" and the dialog is never shown.
        /// </summary>
        private MessageWorking dlg = null;
        /// <summary>
        /// Shared step counter. Each step sets MessageWorking.workingProgressBar.Value to the
        /// current count and then increments it, so the first step writes 0. The counter is never
        /// reset, which means the Value written at each step depends on how many steps ran before
        /// it.
        /// </summary>
        private int workingProgressBar1Count = 0;

        // RAM Details
        private uint firstUintFreeRAM = 0;
        /// <summary>
        /// These fields hold megabytes. The first* fields are filled before the cleanup and the
        /// others after it, and only when the status report is enabled and the program was not
        /// launched by the scheduler.
        /// </summary>
        private uint firstUintTotalRAM = 0;
        private uint firstUintCurrentRAM = 0;
        private uint uintFreeRAM = 0;
        private uint uintTotalRAM = 0;
        private uint uintCurrentRAM = 0;

        //Exit Code
        private int exitCode = 0;
        /// <summary>
        /// Holds the text shown in the status dialog, and exitCode holds the matching code: 0 when
        /// some memory was freed, 1 for no change or a 1 MB change, and 2 when used memory grew
        /// between the two readings.
        /// </summary>
        private string yourSaveMemory = string.Empty;

        //PInvokes
        [DllImport("CoreDll.dll")]
        public static extern void GlobalMemoryStatus();

        [DllImport("CoreDll.dll")]
        public static extern int GetSystemMemoryDivision();

        /// <summary>
        /// Declares the coredll power-state call that StartResetDevice uses. Its return value is
        /// not checked anywhere in this class.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern uint SetSystemPowerState(string pwsSystemState, uint StateFlags, uint Options);
        #endregion

        /// <summary>
        /// Returns the stored value as text. A DWORD value comes back in decimal, because GetValue
        /// boxes it and ToString formats it. When the value does not exist, GetValue returns null
        /// and ToString throws. The catch then writes newValue, so a first run stores "1" for level
        /// and returns "1". An empty or null name returns null without touching the registry.
        /// </summary>
        public static string getRegValue(string name, string newValue)
        {
            try
            {
                string value = string.Empty;
                if (!string.IsNullOrEmpty(name))
                {
                    try
                    {
                        // This first read is only a probe. Its exception is the signal that the
                        // value is missing.
                        value = reg.GetValue(name).ToString();
                    }
                    catch (Exception)
                    {
                        reg.SetValue(name, newValue);
                    }
                    // Reading again gives the same result after a successful probe, and gives the
                    // default just written after the catch, so both paths end with value filled
                    // from the registry.
                    value = reg.GetValue(name).ToString();
                }
                else
                {
                    return null;
                }
                return value;
            }
            catch (Exception)
            {
                // Any failure, including the write in the inner catch, is replaced by this
                // exception. The original exception and its message are not kept.
                throw new Exception("Unable to read registry data from your device! Code: #68");
            }

        }

        /// <summary>
        /// Works exactly like getRegValue: it probes the value, writes the default if it is
        /// missing, and reads again. The only difference is that its error text carries code #71.
        /// </summary>
        public static string getRegValueString(string name, string newValue)
        {
            try
            {
                string value = string.Empty;
                if (!string.IsNullOrEmpty(name))
                {
                    try
                    {
                        value = reg.GetValue(name).ToString();
                    }
                    catch (Exception)
                    {
                        reg.SetValue(name, newValue);
                    }
                    value = reg.GetValue(name).ToString();
                }
                else
                {
                    return null;
                }
                return value;
            }
            catch (Exception)
            {
                throw new Exception("Unable to read registry data from your device! Code: #71");
            }

        }

        #region Task Scheduler Methods

        /// <summary>
        /// Moves the static startTime by the interval that schedulingTimeMode selects, so the
        /// caller must set the base time first. For example, mode "1" with startTime at 14:20 gives
        /// 17:20. Mode "4" replaces startTime with the parsed custom time instead of adding to it.
        /// Any other mode leaves startTime unchanged.
        /// </summary>
        public void GetSchedulingTime()
        {
            try
            {
                if (schedulingTimeMode == "0") // 1h
                {
                    startTime += new TimeSpan(1, 0, 0);
                }
                if (schedulingTimeMode == "1") // 3h
                {
                    startTime += new TimeSpan(3, 0, 0);
                }
                if (schedulingTimeMode == "2") // 6h
                {
                    startTime += new TimeSpan(6, 0, 0);
                }
                if (schedulingTimeMode == "3") // 12h
                {
                    startTime += new TimeSpan(12, 0, 0);
                }
                if (schedulingTimeMode == "4") // Custom Time
                {
                    // If the stored text contains only a time of day, Convert.ToDateTime places it
                    // on the current date. Text that cannot be parsed ends up in the catch below.
                    startTime = Convert.ToDateTime(schedulingCustomTime);
                }
            }
            catch (Exception)
            {
                throw new Exception("Unable to TimeSpan, Code: #67");
            }
        }

        /// <summary>
        /// Adds the days returned by GetRemainTimeRet to startTime. The current time of day in
        /// startTime is therefore kept, and only the date moves. An unknown day name adds 99 days.
        /// </summary>
        public void GetRemainDays(string day)
        {
            startTime = startTime.AddDays(GetRemainTimeRet(day));
        }

        /// <summary>
        /// Returns the days from today until selectedDay, from 0 (today) to 6, or 7 for today in
        /// custom-time mode once today's time is reached. Example: Friday
        /// asked on a Tuesday gives 3. A name that matches no weekday leaves 99, which every real
        /// day beats in the comparisons of Startscheduling. Names are compared against
        /// DayOfWeek.ToString, so they must be the English enum names.
        /// </summary>
        public int GetRemainTimeRet(string selectedDay)
        {
            int TotalDayCount = 99;

            // DayOfWeek enum names are the same under every device culture, so the string
            // comparisons below do not depend on the language setting.
            string currentDay = DateTime.Today.DayOfWeek.ToString();

            // Each block follows the rule (selected − current + 7) mod 7, with Sunday counted as
            // 0. For example, selected Sunday and current Thursday gives (0 − 4 + 7) mod 7 = 3,
            // the value set for Thursday below.
            if (selectedDay == "Sunday")
            {                
                if (currentDay == "Sunday")
                    TotalDayCount = 0;
                if (currentDay == "Monday")
                    TotalDayCount = 6;
                if (currentDay == "Tuesday")
                    TotalDayCount = 5;
                if (currentDay == "Wednesday")
                    TotalDayCount = 4;
                if (currentDay == "Thursday")
                    TotalDayCount = 3;
                if (currentDay == "Friday")
                    TotalDayCount = 2;
                if (currentDay == "Saturday")
                    TotalDayCount = 1;
            }
            if (selectedDay == "Monday")
            {                
                if (currentDay == "Sunday")
                    TotalDayCount = 1;
                if (currentDay == "Monday")
                    TotalDayCount = 0;
                if (currentDay == "Tuesday")
                    TotalDayCount = 6;
                if (currentDay == "Wednesday")
                    TotalDayCount = 5;
                if (currentDay == "Thursday")
                    TotalDayCount = 4;
                if (currentDay == "Friday")
                    TotalDayCount = 3;
                if (currentDay == "Saturday")
                    TotalDayCount = 2;
            }
            if (selectedDay == "Tuesday")
            {
                if (currentDay == "Sunday")
                    TotalDayCount = 2;
                if (currentDay == "Monday")
                    TotalDayCount = 1;
                if (currentDay == "Tuesday")
                    TotalDayCount = 0;
                if (currentDay == "Wednesday")
                    TotalDayCount = 6;
                if (currentDay == "Thursday")
                    TotalDayCount = 5;
                if (currentDay == "Friday")
                    TotalDayCount = 4;
                if (currentDay == "Saturday")
                    TotalDayCount = 3;
            }
            if (selectedDay == "Wednesday")
            {
                if (currentDay == "Sunday")
                    TotalDayCount = 3;
                if (currentDay == "Monday")
                    TotalDayCount = 2;
                if (currentDay == "Tuesday")
                    TotalDayCount = 1;
                if (currentDay == "Wednesday")
                    TotalDayCount = 0;
                if (currentDay == "Thursday")
                    TotalDayCount = 6;
                if (currentDay == "Friday")
                    TotalDayCount = 5;
                if (currentDay == "Saturday")
                    TotalDayCount = 4;
            }
            if (selectedDay == "Thursday")
            {
                if (currentDay == "Sunday")
                    TotalDayCount = 4;
                if (currentDay == "Monday")
                    TotalDayCount = 3;
                if (currentDay == "Tuesday")
                    TotalDayCount = 2;
                if (currentDay == "Wednesday")
                    TotalDayCount = 1;
                if (currentDay == "Thursday")
                    TotalDayCount = 0;
                if (currentDay == "Friday")
                    TotalDayCount = 6;
                if (currentDay == "Saturday")
                    TotalDayCount = 5;
            }
            if (selectedDay == "Friday")
            {
                if (currentDay == "Sunday")
                    TotalDayCount = 5;
                if (currentDay == "Monday")
                    TotalDayCount = 4;
                if (currentDay == "Tuesday")
                    TotalDayCount = 3;
                if (currentDay == "Wednesday")
                    TotalDayCount = 2;
                if (currentDay == "Thursday")
                    TotalDayCount = 1;
                if (currentDay == "Friday")
                    TotalDayCount = 0;
                if (currentDay == "Saturday")
                    TotalDayCount = 6;
            }
            if (selectedDay == "Saturday")
            {
                if (currentDay == "Sunday")
                    TotalDayCount = 6;
                if (currentDay == "Monday")
                    TotalDayCount = 5;
                if (currentDay == "Tuesday")
                    TotalDayCount = 4;
                if (currentDay == "Wednesday")
                    TotalDayCount = 3;
                if (currentDay == "Thursday")
                    TotalDayCount = 2;
                if (currentDay == "Friday")
                    TotalDayCount = 1;
                if (currentDay == "Saturday")
                    TotalDayCount = 0;
            }
            // In custom-time mode today's run is a week on once its time of day is reached: a
            // later hour, or the same hour at or past the custom minute.
            if (TotalDayCount == 0 && schedulingTimeMode == "4")
            {
                // The custom time is parsed again on every call. A stored value that is not a date
                // throws here, but only in mode "4", and only when the selected day is today.
                DateTime CustomDateAndTime = Convert.ToDateTime(schedulingCustomTime);
                DateTime DateAndTimeNow = DateTime.Now;
                // The && operator binds tighter than ||. With a custom time of 08:30, a current
                // time of 08:45 gives 7, while 08:10 keeps 0 and 09:05 gives 7.
                if (DateAndTimeNow.Hour > CustomDateAndTime.Hour || DateAndTimeNow.Hour == CustomDateAndTime.Hour && DateAndTimeNow.Minute >= CustomDateAndTime.Minute)
                {
                    TotalDayCount = 7;
                }
            }
            return TotalDayCount;
        }

        /// <summary>
        /// Builds the next run time in startTime and passes it to Schedule.Scheduler, but only when
        /// scheduling is enabled. Every-day mode adds the interval, or picks the custom time today
        /// or tomorrow. Weekday mode checks Sunday to Saturday, and each enabled day that is no
        /// later than the best so far rewrites startTime. The day with the fewest remaining days
        /// therefore writes last. If no weekday is enabled, startTime keeps the value it already
        /// had.
        /// </summary>
        public void Startscheduling()
        {
            try
            {
                if (schedulingEnabled == "1")
                {
                    int fewestDay = 99;
                    int fewestDay2 = 99;
                    DateTime DateAndTimeNow = DateTime.Now;
                    // This is parsed before any mode is checked. A custom time value that does not
                    // parse therefore makes the whole method throw #69, even in the fixed-interval
                    // modes.
                    DateTime CustomDateAndTime = Convert.ToDateTime(schedulingCustomTime); 
                    string currentDay = DateTime.Today.DayOfWeek.ToString();

                    if (schedulingEveryDay == "1")
                    {
                        // In the interval modes, this adds to the static startTime, which still
                        // holds the type-initialization time unless an earlier call moved it. A
                        // second call to Startscheduling in the same process would add the
                        // interval on top of the earlier result.
                        GetSchedulingTime();                        

                        if (schedulingTimeMode == "4")
                        {
                            int CustomMinute = CustomDateAndTime.Minute;
                            int CustomHour = CustomDateAndTime.Hour;
                            int CurrentMinute = DateAndTimeNow.Minute;
                            int CurrentHour = DateAndTimeNow.Hour;
                            bool next = false;
                            // next is set once the custom time of day is reached: a later hour, or
                            // the same hour at or past the custom minute.
                            if (CurrentHour >= CustomHour)
                            {
                                if (CurrentHour > CustomHour || CurrentMinute >= CustomMinute)
                                {
                                    next = true;
                                }
                            }
                            // Picks today's custom time if it is still ahead, and otherwise
                            // tomorrow's. For example, a custom time of 07:00 checked at 09:00
                            // gives 07:00 on the next day, because the text parses onto today's
                            // date and AddDays(1) moves it.
                            if (!next)
                            {
                                startTime = Convert.ToDateTime(schedulingCustomTime);
                            }
                            else
                            {
                                startTime = Convert.ToDateTime(schedulingCustomTime).AddDays(1);
                            }
                        }
                    }
                    // Each enabled weekday below goes through the same steps: compare its
                    // remaining days with fewestDay, set the base time, then add the interval and
                    // the days. Days are checked in order from Sunday to Saturday.
                    if (schedulingEveryDay != "1")
                    {
                        if (schedulingDaySunday == "1") // Sunday
                        {
                            // The comparison uses >=, so a day that ties with the current best
                            // also takes over and rewrites startTime. fewestDay starts at 99,
                            // which makes the first enabled day always qualify.
                            if (fewestDay >= GetRemainTimeRet("Sunday"))
                            {
                                fewestDay = GetRemainTimeRet("Sunday");

                                if (schedulingTimeMode == "4")
                                {
                                    int CustomMinute = CustomDateAndTime.Minute;
                                    int CustomHour = CustomDateAndTime.Hour;
                                    int CurrentMinute = DateAndTimeNow.Minute;
                                    int CurrentHour = DateAndTimeNow.Hour;
                                    bool next = false;
                                    if (CurrentHour >= CustomHour)
                                    {
                                        // next can only become true when this weekday is today.
                                        // For any other day, the custom time is always a future
                                        // date once the days are added.
                                        if (currentDay == "Sunday" && (CurrentHour > CustomHour || CurrentMinute >= CustomMinute))
                                        {
                                            next = true;
                                        }
                                    }
                                    if (!next)
                                    {
                                        startTime = Convert.ToDateTime(schedulingCustomTime);
                                    }
                                    else
                                    {
                                        // Only today's custom time can have passed; today then
                                        // counts a week on, and fewestDay2, still 99, lets any
                                        // later enabled day take over.
                                        fewestDay = fewestDay2;
                                    }
                                }
                                else
                                {
                                    // In the fixed-interval modes, the base time is the current
                                    // moment, and the interval and any days are added to it below.
                                    startTime = DateTime.Now;
                                }

                                // When today is the selected day, only the interval is added.
                                // Otherwise the interval and then the days are added. For example,
                                // mode "1", Friday enabled, and Tuesday at 10:00 gives now + 3 h +
                                // 3 days, which is Friday at 13:00. In mode "4", GetSchedulingTime
                                // resets startTime to the custom time, so a passed time today
                                // returns 7 and lands one week later.
                                if (GetRemainTimeRet("Sunday") == 0)
                                {
                                    GetSchedulingTime();
                                }
                                else
                                {
                                    GetSchedulingTime();
                                    GetRemainDays("Sunday");
                                }
                            }
                        }
                        // Uses the same steps as the Sunday block. Because a later winner
                        // overwrites startTime, the order only matters through the >= comparison
                        // against fewestDay.
                        if (schedulingDayMonday == "1") // Monday
                        {
                            if (fewestDay >= GetRemainTimeRet("Monday"))
                            {
                                fewestDay = GetRemainTimeRet("Monday");

                                if (schedulingTimeMode == "4")
                                {
                                    int CustomMinute = CustomDateAndTime.Minute;
                                    int CustomHour = CustomDateAndTime.Hour;
                                    int CurrentMinute = DateAndTimeNow.Minute;
                                    int CurrentHour = DateAndTimeNow.Hour;
                                    bool next = false;
                                    if (CurrentHour >= CustomHour)
                                    {
                                        if (currentDay == "Monday" && (CurrentHour > CustomHour || CurrentMinute >= CustomMinute))
                                        {
                                            next = true;
                                        }
                                    }
                                    if (!next)
                                    {
                                        startTime = Convert.ToDateTime(schedulingCustomTime);
                                    }
                                    else
                                    {
                                        fewestDay = fewestDay2;
                                    }
                                }
                                else
                                {
                                    startTime = DateTime.Now;
                                }

                                if (GetRemainTimeRet("Monday") == 0)
                                {
                                    GetSchedulingTime();
                                }
                                else
                                {
                                    GetSchedulingTime();
                                    GetRemainDays("Monday");
                                }
                            }
                        }
                        if (schedulingDayTuesday == "1") // Tuesday
                        {
                            if (fewestDay >= GetRemainTimeRet("Tuesday"))
                            {
                                fewestDay = GetRemainTimeRet("Tuesday");

                                if (schedulingTimeMode == "4")
                                {
                                    int CustomMinute = CustomDateAndTime.Minute;
                                    int CustomHour = CustomDateAndTime.Hour;
                                    int CurrentMinute = DateAndTimeNow.Minute;
                                    int CurrentHour = DateAndTimeNow.Hour;
                                    bool next = false;
                                    if (CurrentHour >= CustomHour)
                                    {
                                        if (currentDay == "Tuesday" && (CurrentHour > CustomHour || CurrentMinute >= CustomMinute))
                                        {
                                            next = true;
                                        }
                                    }
                                    if (!next)
                                    {
                                        startTime = Convert.ToDateTime(schedulingCustomTime);
                                    }
                                    else
                                    {
                                        fewestDay = fewestDay2;
                                    }
                                }
                                else
                                {
                                    startTime = DateTime.Now;
                                }

                                if (GetRemainTimeRet("Tuesday") == 0)
                                {
                                    GetSchedulingTime();
                                }
                                else
                                {
                                    GetSchedulingTime();
                                    GetRemainDays("Tuesday");
                                }
                            }
                        }
                        if (schedulingDayWednesday == "1") // Wednesday
                        {
                            if (fewestDay >= GetRemainTimeRet("Wednesday"))
                            {
                                fewestDay = GetRemainTimeRet("Wednesday");

                                if (schedulingTimeMode == "4")
                                {
                                    int CustomMinute = CustomDateAndTime.Minute;
                                    int CustomHour = CustomDateAndTime.Hour;
                                    int CurrentMinute = DateAndTimeNow.Minute;
                                    int CurrentHour = DateAndTimeNow.Hour;
                                    bool next = false;
                                    if (CurrentHour >= CustomHour)
                                    {
                                        if (currentDay == "Wednesday" && (CurrentHour > CustomHour || CurrentMinute >= CustomMinute))
                                        {
                                            next = true;
                                        }
                                    }
                                    if (!next)
                                    {
                                        startTime = Convert.ToDateTime(schedulingCustomTime);
                                    }
                                    else
                                    {
                                        fewestDay = fewestDay2;
                                    }
                                }
                                else
                                {
                                    startTime = DateTime.Now;
                                }

                                if (schedulingDayWednesday == "1")
                                {
                                    if (GetRemainTimeRet("Wednesday") == 0)
                                    {
                                        GetSchedulingTime();
                                    }
                                    else
                                    {
                                        GetSchedulingTime();
                                        GetRemainDays("Wednesday");
                                    }
                                }
                            }
                        }
                        if (schedulingDayThursday == "1") // Thursday
                        {
                            if (schedulingDayThursday == "1")
                            {
                                if (fewestDay >= GetRemainTimeRet("Thursday"))
                                {
                                    fewestDay = GetRemainTimeRet("Thursday");

                                    if (schedulingTimeMode == "4")
                                    {
                                        int CustomMinute = CustomDateAndTime.Minute;
                                        int CustomHour = CustomDateAndTime.Hour;
                                        int CurrentMinute = DateAndTimeNow.Minute;
                                        int CurrentHour = DateAndTimeNow.Hour;
                                        bool next = false;
                                        if (CurrentHour >= CustomHour)
                                        {
                                            if (currentDay == "Thursday" && (CurrentHour > CustomHour || CurrentMinute >= CustomMinute))
                                            {
                                                next = true;
                                            }
                                        }
                                        if (!next)
                                        {
                                            startTime = Convert.ToDateTime(schedulingCustomTime);
                                        }
                                        else
                                        {
                                            fewestDay = fewestDay2;
                                        }
                                    }
                                    else
                                    {
                                        startTime = DateTime.Now;
                                    }

                                    if (GetRemainTimeRet("Thursday") == 0)
                                    {
                                        GetSchedulingTime();
                                    }
                                    else
                                    {
                                        GetSchedulingTime();
                                        GetRemainDays("Thursday");
                                    }
                                }
                            }
                        }
                        if (schedulingDayFriday == "1") // Friday
                        {
                            if (fewestDay >= GetRemainTimeRet("Friday")) // Friday
                            {
                                fewestDay = GetRemainTimeRet("Friday");

                                if (schedulingTimeMode == "4")
                                {
                                    int CustomMinute = CustomDateAndTime.Minute;
                                    int CustomHour = CustomDateAndTime.Hour;
                                    int CurrentMinute = DateAndTimeNow.Minute;
                                    int CurrentHour = DateAndTimeNow.Hour;
                                    bool next = false;
                                    if (CurrentHour >= CustomHour)
                                    {
                                        if (currentDay == "Friday" && (CurrentHour > CustomHour || CurrentMinute >= CustomMinute))
                                        {
                                            next = true;
                                        }
                                    }
                                    if (!next)
                                    {
                                        startTime = Convert.ToDateTime(schedulingCustomTime);
                                    }
                                    else
                                    {
                                        fewestDay = fewestDay2;
                                    }
                                }
                                else
                                {
                                    startTime = DateTime.Now;
                                }

                                if (schedulingDayFriday == "1")
                                {
                                    if (GetRemainTimeRet("Friday") == 0)
                                    {
                                        GetSchedulingTime();
                                    }
                                    else
                                    {
                                        GetSchedulingTime();
                                        GetRemainDays("Friday");
                                    }
                                }
                            }
                        }
                        if (schedulingDaySaturday == "1") // Saturday
                        {
                            if (fewestDay >= GetRemainTimeRet("Saturday")) // Saturday
                            {
                                fewestDay = GetRemainTimeRet("Saturday");

                                if (schedulingTimeMode == "4")
                                {
                                    int CustomMinute = CustomDateAndTime.Minute;
                                    int CustomHour = CustomDateAndTime.Hour;
                                    int CurrentMinute = DateAndTimeNow.Minute;
                                    int CurrentHour = DateAndTimeNow.Hour;
                                    bool next = false;
                                    if (CurrentHour >= CustomHour)
                                    {
                                        if (currentDay == "Saturday" && (CurrentHour > CustomHour || CurrentMinute >= CustomMinute))
                                        {
                                            next = true;
                                        }
                                    }
                                    if (!next)
                                    {
                                        startTime = Convert.ToDateTime(schedulingCustomTime);
                                    }
                                    else
                                    {
                                        fewestDay = fewestDay2;
                                    }
                                }
                                else
                                {
                                    startTime = DateTime.Now;
                                }

                                if (schedulingDaySaturday == "1")
                                {
                                    if (GetRemainTimeRet("Saturday") == 0)
                                    {
                                        GetSchedulingTime();
                                    }
                                    else
                                    {
                                        GetSchedulingTime();
                                        GetRemainDays("Saturday");
                                    }
                                }
                            }
                        }
                    }
                                        
                    // Whatever startTime holds at this point is passed on, including a value that
                    // no enabled day changed.
                    Schedule.Scheduler scheduler = new Schedule.Scheduler(startTime);
                    scheduler.Schedule();
                }
            }
            catch (Exception)
            {
                // Any failure in this method, including the #67 error from GetSchedulingTime,
                // surfaces only as this #69 message.
                throw new Exception("Unable to start Scheduling Mode. Code: #69");
            }
        }

        #endregion

        #region Run cleanRAM

        /// <summary>
        /// Starts midaNex.exe from this program's folder and asks the application to exit. args is
        /// empty, so no arguments are passed. If the file is missing, a message box names the full
        /// path. If the start itself fails, nothing is reported.
        /// </summary>
        public void cleanRamNow()
        {
            try
            {
                string args = string.Empty;
                if (!string.IsNullOrEmpty(fileName))
                {
                    System.Diagnostics.Process currentProc = new System.Diagnostics.Process();
                    currentProc.StartInfo.FileName = fileName;

                    if (!string.IsNullOrEmpty(args))
                    {
                        currentProc.StartInfo.Arguments = args;
                    }
                    if (System.IO.File.Exists(fileName))
                    {
                        try
                        {
                            // Application.Exit returns to the caller, so the Start call after it
                            // still runs.
                            Application.Exit();
                            currentProc.Start();

                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        MessageBox.Show("ERROR: File Not Found\n\n\"" + fileName + "\"\n\nTry run cleanRAM from \"Start -> Programs -> cleanRAM\" icon...", "ATTENTION!");
                    }
                }
            }
            catch (Exception)
            {
                throw new Exception("Unable to start cleanRamNow. Code; #70");
            }
        }

        /// <summary>
        /// Calls KillCleanRAM when the ToString text of any running process equals one of these
        /// names, compared case-insensitively. The loop keeps running after a match, so several
        /// matches call KillCleanRAM several times.
        /// </summary>
        public void IsExistGpsApplications()
        {
            string currentProcess = string.Empty;

            string[] vsProcessesGps = { "iGO8.exe", "iGO.exe", "navngo.exe", "Destinator.exe", "TomtTom Navigator.exe", "TomtTom.exe", "mGpsCmd.exe", "iGuidance.exe", "iGuidanceVGA.exe", "iGuidanceQVGA.exe", "iGuidance.exe", "Que.exe", "Telenav.exe", "gps.exe" };
                       
            for (int i = 0; i < Process.GetProcesses().Length; i++)
            {
                currentProcess = Process.GetProcesses()[i].ToString();

                foreach (string app in vsProcessesGps)
                {
                    if (currentProcess.ToLower() == app.ToLower())
                    {
                        KillCleanRAM();
                    }
                }
            }
        }

        /// <summary>
        /// Starts the named file, with arguments only if arg is not empty. A null or empty fileName
        /// does nothing, and any failure to start is swallowed, so callers cannot tell whether the
        /// launch happened.
        /// </summary>
        public void exec(string fileName, string arg)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                System.Diagnostics.Process execProc = new System.Diagnostics.Process();
                execProc.StartInfo.FileName = fileName;

                if (!string.IsNullOrEmpty(arg))
                {
                    execProc.StartInfo.Arguments = arg;
                }
                try
                {
                    execProc.Start();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Blocks for sec seconds, one second at a time, and pumps pending messages after each
        /// second so that dialogs shown before the wait get painted. For example, waitSec(5) sleeps
        /// about 5 s in total. A value of zero or below returns at once.
        /// </summary>
        public void waitSec(int sec)
        {
            for (int i = 0; i < sec; i++)
            {
                System.Threading.Thread.Sleep(1000);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Asks the application to exit, closes this form, and then ends any process named
        /// midaNex.exe through ProcTools. The order of these three calls is kept as written.
        /// </summary>
        public void KillCleanRAM()
        {
            Application.Exit();
            this.Close();
            proc.FindAndKillProcess(fileNameString);
        }

        #endregion

        #region Start cleanRAM GUI

        /// <summary>
        /// Runs the whole program flow. It optionally wakes the device, applies the scheduler's
        /// level, computes the next run, checks for navigation processes, optionally shows the
        /// notice, and runs cleanRAM behind the optional progress dialog. It ends by restoring the
        /// cursor and calling Application.Exit.
        /// </summary>
        public Form1()
        {
            if (deviceWakeUp == "1")
            {
                // This runs before any other step, whenever deviceWakeUp is "1", whether or not
                // the scheduler started the program.
                Schedule.Native.SetSystemPowerState(null, Schedule.Native.POWER_STATE_ON, Schedule.Native.POWER_FORCE);
            }

            // When the scheduler starts the program, the stored cleanup level replaces the level
            // setting. There is no return after KillCleanRAM, so the constructor continues with
            // the steps below.
            if (Program.argsScheduler)
            {
                if (schedulingEnabled == "1")
                {
                    level = schedulingCleanUpPrograms;
                }
                else
                {
                    KillCleanRAM();
                }
            }

            // The next run time is computed on every start, including scheduler-triggered ones.
            Startscheduling();

            //After Lock Screen Unlock, If Exist GPS Disable cleanRAM //
            IsExistGpsApplications();

            // The notice is shown only for scheduler launches. It stays up for 5 s, and then 10 s
            // more pass before the cleanup starts.
            if (Program.argsScheduler && notifyBeforeCleanUp == "1" && schedulingEnabled == "1")
            {
                MessageBeforeCleanUp noticeDialog = new MessageBeforeCleanUp();
                noticeDialog.Owner = this; // this = Form1                
                noticeDialog.Show();
                waitSec(5);
                noticeDialog.Hide();
                noticeDialog.Close();
                waitSec(10);
            }

            // The dialog is created even when it is not shown, because cleanRAM calls dlg.Hide and
            // dlg.Close without checking.
            this.dlg = new MessageWorking();
            if (progressDialog == "1")
            {
                dlg.Owner = this; // this = Form1
                dlg.Show();
                // The one-second wait gives the dialog a chance to paint before the blocking
                // cleanup begins.
                waitSec(1);
            }

            this.cleanRAM();

            if (progressDialog == "1")
            {
                dlg.Hide();
                dlg.Close();
            }

            this.mouseWaitCursor.Hide();
            Application.Exit();
        }

        #endregion

        /// <summary>
        /// Returns true only when the exception list is enabled and app exactly equals one of the
        /// non-empty entries exceptionList0 to exceptionList9. The comparison is an ordinal,
        /// case-sensitive string comparison, so an entry "tmail.exe" does not match "TMail.exe".
        /// The entries are read again from the registry on every call, and an empty default is
        /// written for each missing one.
        /// </summary>
        public bool ExceptionList(string app)
        {
            string isExceptionListEnabled = Form1.getRegValue("exceptionListEnabled", "0");
            string exceptionApp0 = string.Empty;
            string exceptionApp1 = string.Empty;
            string exceptionApp2 = string.Empty;
            string exceptionApp3 = string.Empty;
            string exceptionApp4 = string.Empty;
            string exceptionApp5 = string.Empty;
            string exceptionApp6 = string.Empty;
            string exceptionApp7 = string.Empty;
            string exceptionApp8 = string.Empty;
            string exceptionApp9 = string.Empty;

            if (isExceptionListEnabled == "1")
            {
                exceptionApp0 = Form1.getRegValueString("exceptionList0", "");
                exceptionApp1 = Form1.getRegValueString("exceptionList1", "");
                exceptionApp2 = Form1.getRegValueString("exceptionList2", "");
                exceptionApp3 = Form1.getRegValueString("exceptionList3", "");
                exceptionApp4 = Form1.getRegValueString("exceptionList4", "");
                exceptionApp5 = Form1.getRegValueString("exceptionList5", "");
                exceptionApp6 = Form1.getRegValueString("exceptionList6", "");
                exceptionApp7 = Form1.getRegValueString("exceptionList7", "");
                exceptionApp8 = Form1.getRegValueString("exceptionList8", "");
                exceptionApp9 = Form1.getRegValueString("exceptionList9", "");

                if (!string.IsNullOrEmpty(exceptionApp0))
                {
                    if (app == exceptionApp0)
                    {
                        return true;
                    }
                }
                if (!string.IsNullOrEmpty(exceptionApp1))
                {
                    if (app == exceptionApp1)
                    {
                        return true;
                    }
                }
                if (!string.IsNullOrEmpty(exceptionApp2))
                {
                    if (app == exceptionApp2)
                    {
                        return true;
                    }
                }
                if (!string.IsNullOrEmpty(exceptionApp3))
                {
                    if (app == exceptionApp3)
                    {
                        return true;
                    }
                }
                if (!string.IsNullOrEmpty(exceptionApp4))
                {
                    if (app == exceptionApp4)
                    {
                        return true;
                    }
                }
                if (!string.IsNullOrEmpty(exceptionApp5))
                {
                    if (app == exceptionApp5)
                    {
                        return true;
                    }
                }
                if (!string.IsNullOrEmpty(exceptionApp6))
                {
                    if (app == exceptionApp6)
                    {
                        return true;
                    }
                }
                if (!string.IsNullOrEmpty(exceptionApp7))
                {
                    if (app == exceptionApp7)
                    {
                        return true;
                    }
                }
                if (!string.IsNullOrEmpty(exceptionApp8))
                {
                    if (app == exceptionApp8)
                    {
                        return true;
                    }
                }
                if (!string.IsNullOrEmpty(exceptionApp9))
                {
                    if (app == exceptionApp9)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Ends the named process unless the exception list protects it. When the list is enabled,
        /// an empty name is also skipped. When the list is disabled, the name goes to
        /// FindAndKillProcess as given. In every case the progress bar advances one step, so the
        /// level maxima hold whether or not anything was ended.
        /// </summary>
        public void KillProc(string procName)
        {
            string isExceptionListEnabled = Form1.getRegValue("exceptionListEnabled", "0");

            bool appException;
            if (isExceptionListEnabled == "1")
            {
                if (!string.IsNullOrEmpty(procName))
                {
                    appException = ExceptionList(procName);
                    if (!appException)
                    {
                        proc.FindAndKillProcess(procName);
                    }
                }
            }
            else
            {
                proc.FindAndKillProcess(procName);
            }

            // This is a post-increment: with the count at 0, Value becomes 0 and the count becomes
            // 1.
            MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
        }

        /// <summary>
        /// Makes nineteen KillProc calls, which is exactly level1ProgressBarMax. The last name
        /// ended is then started again from the Windows folder, and exec does not advance the bar.
        /// </summary>
        public void StartLevel1()
        {            
            KillProc("shfind.exe");
            KillProc("pword.exe");
            KillProc("pxl.exe");
            KillProc("ppt.exe");
            KillProc("notes.exe");
            KillProc("calculator.exe");
            KillProc("MobileCalculator.exe");
            KillProc("htcCalculator.exe");
            KillProc("Camera.exe");
            KillProc("Biotouch.exe");
            KillProc("Opera9.exe");
            KillProc("OperaPreL.exe");
            KillProc("QuickGPS.exe");
            KillProc("tmail.exe");
            KillProc("AlbumSearcher.exe");
            KillProc("nk.exe");
            KillProc("SAPSettings.exe");
            KillProc("poutlook.exe");
            KillProc("SIPGT_app.exe");
            exec(@"\Windows\SIPGT_app.exe", "");
        }

        /// <summary>
        /// Runs level 1's nineteen steps and three more, giving the 22 steps that
        /// level2ProgressBarMax allows for.
        /// </summary>
        public void StartLevel2()
        {
            StartLevel1();
            KillProc("manila.exe");
            KillProc("manil2.exe");
            KillProc("fexplore.exe");
        }

        /// <summary>
        /// Runs level 1, then ends more processes. PhoneAgent.exe is ended, then restarted after a
        /// 10-second wait, with two manual bar steps. Two more processes are then ended, followed
        /// by a final 10-second wait and one more bar step.
        /// </summary>
        public void StartLevel3()
        {
            StartLevel1();
            KillProc("AudioManager_eng.exe");
            KillProc("cprog.exe");

            // PhoneAgent
            KillProc("PhoneAgent.exe");
            waitSec(10);
            exec(@"\Windows\PhoneAgent.exe", "");
            MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
            waitSec(1);
            MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
            // PhoneAgent

            KillProc("manila.exe");
            KillProc("manil2.exe");

            waitSec(10);
            MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
        }

        /// <summary>
        /// Requests the reset power state with no flags. The return value is ignored, so the code
        /// after a failed request in cleanRAM runs as normal.
        /// </summary>
        public void StartResetDevice()
        {
            SetSystemPowerState(null, (uint)Schedule.Native.POWER_STATE_RESET, 0);
        }

        #region CLEANUP CODE

        /// <summary>
        /// Performs one cleanup pass on the current level. The steps run in this order: read the
        /// settings, show the wait cursor, optionally record memory use, run the branch for the
        /// level, optionally clear recent Start menu items, record memory use again, and show the
        /// savings dialog. Only the branch whose level string matches runs, and a level outside "1"
        /// to "5" runs none of them but still goes through the finish. The result is always false.
        /// </summary>
        public bool cleanRAM()
        {
            // Register
            RegistryKey cleanRamRegistry = Registry.CurrentUser.CreateSubKey(@"Software\SelraTec\cleanRAM");
            // All of these are read from the registry on each pass, with defaults written whenever
            // a value is missing.
            string statusNotification = getRegValue("statusNotification", "1");
            string clearRecentStartMenuItems = getRegValue("clearRecentStartMenuItems", "0");
            string showWindowsCursors = getRegValue("showWindowsCursors", "1");
            string standartApplication = getRegValue("standartApplication", "0");
            string restartUserApplications = getRegValue("restartUserApplications", "0");
            string delayTime = getRegValueString("delayTime", "5");
            // The restart delay in seconds. A non-numeric value, or one outside the Int16 range,
            // throws here before any process is touched.
            int restartDelay = Convert.ToInt16(delayTime);
            string customApp0 = string.Empty;
            string customApp1 = string.Empty;
            string customApp2 = string.Empty;
            string customApp3 = string.Empty;
            string customApp4 = string.Empty;
            string customApp5 = string.Empty;
            string customApp6 = string.Empty;
            string customApp7 = string.Empty;
            string customApp8 = string.Empty;
            string customApp9 = string.Empty;
            string isExceptionListEnabled = Form1.getRegValue("exceptionListEnabled", "0");

            #region
            // When the setting is not "1", the cursor is explicitly reset instead of being left as
            // it was.
            if (showWindowsCursors == "1")
            {
                this.mouseWaitCursor.Show();
            }
            else
            {
                this.mouseWaitCursor.Hide();
            }

            // The ten custom process names are read only for level 4. For every other level they
            // stay empty.
            if (level == "4")
            {
                customApp0 = Form1.getRegValueString("customApp0", "");
                customApp1 = Form1.getRegValueString("customApp1", "");
                customApp2 = Form1.getRegValueString("customApp2", "");
                customApp3 = Form1.getRegValueString("customApp3", "");
                customApp4 = Form1.getRegValueString("customApp4", "");
                customApp5 = Form1.getRegValueString("customApp5", "");
                customApp6 = Form1.getRegValueString("customApp6", "");
                customApp7 = Form1.getRegValueString("customApp7", "");
                customApp8 = Form1.getRegValueString("customApp8", "");
                customApp9 = Form1.getRegValueString("customApp9", "");
            }
            #endregion

            // Before any step has run, the count is 0, so this shows an empty bar.
            MessageWorking.workingProgressBar.Value = workingProgressBar1Count;

            #region Get RAM Size
            if (statusNotification == "1" && !Program.argsScheduler)
            {
                MemoryStatus.MEMORYSTATUS mem = new MemoryStatus.MEMORYSTATUS();
                MemoryStatus.GlobalMemoryStatus(mem);
                // Converts bytes to whole megabytes by integer division. For example, 52,428,800
                // available bytes gives 50 MB, and any remainder below 1 MB is dropped.
                firstUintFreeRAM = mem.dwAvailPhys / (1024 * 1024);
                uintFreeRAM = uintFreeRAM / (1024 * 1024);

                firstUintTotalRAM = mem.dwTotalPhys / (1024 * 1024);
                // The memory in use is the total minus the available amount. The finish section
                // compares this number with the one measured after the cleanup.
                firstUintCurrentRAM = firstUintTotalRAM - firstUintFreeRAM;
            }
            #endregion

            // getRegValue writes "1" when the level is missing, so this only triggers when the
            // stored value itself is empty.
            if (String.IsNullOrEmpty(level))
            {
                throw new Exception("ERROR: I can't find the registry settings!");
            }

            #region LEVEL 1

            //Level +
            MessageWorking.workingProgressBar.Visible = true;
            // Each level branch below sets its own Maximum before writing its closing Value.
            MessageWorking.workingProgressBar.Value = 0;
            MessageWorking.workingProgressBar.Minimum = 0;

            // The wait lengths differ by level: 3 s here, 13 s for level 2, 5 s for level 3 and 10
            // s for level 4. Each level waits only 1 s instead when no status report will follow.
            if (level == "1")
            {
                MessageWorking.workingProgressBar.Maximum = this.level1ProgressBarMax;

                // Level1
                StartLevel1();

                if (statusNotification == "1" && !Program.argsScheduler)
                {
                    waitSec(3);
                }
                else
                {
                    waitSec(1);
                }
                MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
            }
            #endregion

            #region LEVEL 2
            if (level == "2")
            {
                MessageWorking.workingProgressBar.Maximum = this.level2ProgressBarMax;

                // Level2
                StartLevel2();

                if (statusNotification == "1" && !Program.argsScheduler)
                {
                    waitSec(13);
                }
                else
                {
                    waitSec(1);
                }
                MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
            }
            #endregion

            #region LEVEL 3
            if (level == "3")
            {
                MessageWorking.workingProgressBar.Maximum = this.level3ProgressBarMax;

                // Level3
                StartLevel3();

                if (statusNotification == "1" && !Program.argsScheduler)
                {
                    waitSec(5);
                }
                else
                {
                    waitSec(1);
                }
                MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
            }
            #endregion

            #region LEVEL 4
            if (level == "4")
            {
                // Calculate Max Progress Bar
                int appProgressCount = 0;
                // The maximum is one step per non-empty custom name, doubled when restarts are on,
                // plus one closing step, plus 19 when the standard list runs. For example, three
                // names with restarts and the standard list give 3 × 2 + 1 + 19 = 26, and the
                // Values written run up to exactly 26.
                int maxProgress = 0;

                if (!string.IsNullOrEmpty(customApp0))
                {
                    appProgressCount++;
                }
                if (!string.IsNullOrEmpty(customApp1))
                {
                    appProgressCount++;
                }
                if (!string.IsNullOrEmpty(customApp2))
                {
                    appProgressCount++;
                }
                if (!string.IsNullOrEmpty(customApp3))
                {
                    appProgressCount++;
                }
                if (!string.IsNullOrEmpty(customApp4))
                {
                    appProgressCount++;
                }
                if (!string.IsNullOrEmpty(customApp5))
                {
                    appProgressCount++;
                }
                if (!string.IsNullOrEmpty(customApp6))
                {
                    appProgressCount++;
                }
                if (!string.IsNullOrEmpty(customApp7))
                {
                    appProgressCount++;
                }
                if (!string.IsNullOrEmpty(customApp8))
                {
                    appProgressCount++;
                }
                if (!string.IsNullOrEmpty(customApp9))
                {
                    appProgressCount++;
                }
                if (restartUserApplications == "1")
                {
                    appProgressCount = appProgressCount * 2;
                }
                maxProgress = appProgressCount + 1;
                // StartLevel1 runs here before Maximum is set to maxProgress. Its nineteen steps
                // therefore depend on whatever Maximum the bar already holds at this point.
                if (standartApplication == "1")
                {
                    StartLevel1();
                    maxProgress = maxProgress + this.level1ProgressBarMax;
                }

                MessageWorking.workingProgressBar.Maximum = maxProgress;
                // This opening step uses up the "+ 1" in maxProgress. The closing write at the end
                // of this branch then reaches the maximum.
                MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;

                if (!string.IsNullOrEmpty(customApp0))
                {
                    // The same text serves as the process name for KillProc and, when restarts are
                    // on, as the file that exec starts. The restart waits delayTime seconds after
                    // the process is ended, and it adds the second bar step counted for this name.
                    KillProc(customApp0);

                    if (restartUserApplications == "1")
                    {
                        waitSec(restartDelay);
                        exec(customApp0, "");
                        MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
                    }
                }
                
                if (!string.IsNullOrEmpty(customApp1))
                {
                    KillProc(customApp1);

                    if (restartUserApplications == "1")
                    {
                        waitSec(restartDelay);
                        exec(customApp1, "");
                        MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
                    }
                }
                if (!string.IsNullOrEmpty(customApp2))
                {
                    KillProc(customApp2);

                    if (restartUserApplications == "1")
                    {
                        waitSec(restartDelay);
                        exec(customApp2, "");
                        MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
                    }
                }
                if (!string.IsNullOrEmpty(customApp3))
                {
                    KillProc(customApp3);

                    if (restartUserApplications == "1")
                    {
                        waitSec(restartDelay);
                        exec(customApp3, "");
                        MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
                    }
                }
                if (!string.IsNullOrEmpty(customApp4))
                {
                    KillProc(customApp4);

                    if (restartUserApplications == "1")
                    {
                        waitSec(restartDelay);
                        exec(customApp4, "");
                        MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
                    }
                }
                if (!string.IsNullOrEmpty(customApp5))
                {
                    KillProc(customApp5);

                    if (restartUserApplications == "1")
                    {
                        waitSec(restartDelay);
                        exec(customApp5, "");
                        MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
                    }
                }
                if (!string.IsNullOrEmpty(customApp6))
                {
                    KillProc(customApp6);

                    if (restartUserApplications == "1")
                    {
                        waitSec(restartDelay);
                        exec(customApp6, "");
                        MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
                    }
                }
                if (!string.IsNullOrEmpty(customApp7))
                {
                    KillProc(customApp7);

                    if (restartUserApplications == "1")
                    {
                        waitSec(restartDelay);
                        exec(customApp7, "");
                        MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
                    }
                }
                if (!string.IsNullOrEmpty(customApp8))
                {
                    KillProc(customApp8);

                    if (restartUserApplications == "1")
                    {
                        waitSec(restartDelay);
                        exec(customApp8, "");
                        MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
                    }
                }
                if (!string.IsNullOrEmpty(customApp9))
                {
                    KillProc(customApp9);

                    if (restartUserApplications == "1")
                    {
                        waitSec(restartDelay);
                        exec(customApp9, "");
                        MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
                    }
                }
                
                if (statusNotification == "1" && !Program.argsScheduler)
                {
                    waitSec(10);
                }
                else
                {
                    waitSec(1);
                }
                MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
            }
            #endregion
            
            #region RESET THE DEVICE

            // Runs two bar steps, switches off the status report so the memory comparison below is
            // skipped, and then requests a device reset.
            if (level == "5")
            {
                MessageWorking.workingProgressBar.Maximum = this.resetProgressBarMax;
                waitSec(1);
                MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;
                waitSec(1);
                MessageWorking.workingProgressBar.Value = workingProgressBar1Count++;

                statusNotification = "0";

                StartResetDevice();
            }
            #endregion
            
            #region CLEAR START MENU RECENT ITEMS IF ENABLED
            // Starts twelve shortcut files whose names are runs of spaces through exec. It then
            // writes thirteen values, named "0" to "12", into the TaskSwitch key, each pointing at
            // one of these space-named shortcuts. exec swallows any failure to start them.
            if (clearRecentStartMenuItems == "1")
            {
                exec(@"\Windows\Start Menu\Programs\ .lnk", "");
                exec(@"\Windows\Start Menu\Programs\  .lnk", "");
                exec(@"\Windows\Start Menu\Programs\   .lnk", "");
                exec(@"\Windows\Start Menu\Programs\    .lnk", "");
                exec(@"\Windows\Start Menu\Programs\     .lnk", "");
                exec(@"\Windows\Start Menu\Programs\      .lnk", "");
                exec(@"\Windows\Start Menu\Programs\       .lnk", "");
                exec(@"\Windows\Start Menu\Programs\        .lnk", "");
                exec(@"\Windows\Start Menu\Programs\         .lnk", "");
                exec(@"\Windows\Start Menu\Programs\          .lnk", "");
                exec(@"\Windows\Start Menu\Programs\           .lnk", "");
                exec(@"\Windows\Start Menu\Programs\            .lnk", "");
                regRecentStartMenuItems.SetValue("0", @"\Windows\Start Menu\Programs\             .lnk");
                regRecentStartMenuItems.SetValue("1", @"\Windows\Start Menu\Programs\            .lnk");
                regRecentStartMenuItems.SetValue("2", @"\Windows\Start Menu\Programs\           .lnk");
                regRecentStartMenuItems.SetValue("3", @"\Windows\Start Menu\Programs\          .lnk");
                regRecentStartMenuItems.SetValue("4", @"\Windows\Start Menu\Programs\         .lnk");
                regRecentStartMenuItems.SetValue("5", @"\Windows\Start Menu\Programs\        .lnk");
                regRecentStartMenuItems.SetValue("6", @"\Windows\Start Menu\Programs\       .lnk");
                regRecentStartMenuItems.SetValue("7", @"\Windows\Start Menu\Programs\      .lnk");
                regRecentStartMenuItems.SetValue("8", @"\Windows\Start Menu\Programs\     .lnk");
                regRecentStartMenuItems.SetValue("9", @"\Windows\Start Menu\Programs\    .lnk");
                regRecentStartMenuItems.SetValue("10", @"\Windows\Start Menu\Programs\   .lnk");
                regRecentStartMenuItems.SetValue("11", @"\Windows\Start Menu\Programs\  .lnk");
                regRecentStartMenuItems.SetValue("12", @"\Windows\Start Menu\Programs\ .lnk");
            }
            #endregion

            #region GET RAM Statu

            if (statusNotification == "1" && !Program.argsScheduler)
            {
                MemoryStatus.MEMORYSTATUS mem = new MemoryStatus.MEMORYSTATUS();
                MemoryStatus.GlobalMemoryStatus(mem);
                // Takes the after-cleanup reading in the same megabyte units as the earlier one,
                // so the two can be subtracted directly.
                uintFreeRAM = mem.dwAvailPhys / (1024 * 1024);

                uintTotalRAM = mem.dwTotalPhys / (1024 * 1024);
                uintCurrentRAM = uintTotalRAM - uintFreeRAM;
            }
            #endregion

            #region FINISH
            this.mouseWaitCursor.Hide();
            // The progress dialog closes here, before the status dialog opens, whether or not it
            // was ever shown.
            this.dlg.Hide();
            this.dlg.Close();
            if (statusNotification == "1" && !Program.argsScheduler)
            {
                // This is memory used before the cleanup minus memory used after it. For example,
                // 80 MB before and 62 MB after gives 18, which produces "18" plus the saved-MB
                // text and exit code 0.
                uint saveRAM = firstUintCurrentRAM - uintCurrentRAM;

                if (saveRAM == 0)
                {
                    yourSaveMemory = Texts.txtNoChange;
                    exitCode = 1;
                }
                if (saveRAM != 0)
                {
                    yourSaveMemory = saveRAM.ToString() + Texts.txtMBSaved;
                    exitCode = 0;
                }
                // This check comes after the nonzero case, so a change of exactly 1 MB replaces
                // the saved text with the minor-change text and exit code 1.
                if (saveRAM == 1)
                {
                    yourSaveMemory = Texts.txtMinorChange;
                    exitCode = 1;
                }
                // saveRAM is unsigned, so when used memory grew between the two readings the
                // subtraction wraps to a value above the memory used before. This upper bound
                // sends that case to the no-change text with exit code 2.
                if (saveRAM < 0 || saveRAM > firstUintCurrentRAM)
                {
                    yourSaveMemory = Texts.txtNoChange;
                    exitCode = 2;
                }

                // The dialog gets the savings text and the free memory measured after the cleanup.
                // ShowDialog blocks until the user closes it, and only then is Application.Exit
                // called.
                RAM_Info statusMessage = new RAM_Info();

                if (!String.IsNullOrEmpty(yourSaveMemory))
                {
                    statusMessage.ChangeSaveMemoryStatusText(yourSaveMemory);
                    statusMessage.ChangeFreeMemoryStatusText(Texts.txtCurrentFreeMemory + " " + uintFreeRAM.ToString() + " MB");
                }
                
                statusMessage.ShowDialog();

            }
            #endregion
            Application.Exit();

            
            return false;
        }
        #endregion

        /// <summary>
        /// Switches the platform cursor between the wait cursor and the default cursor. Hide only
        /// sets the default cursor back and does not call Cursor.Hide.
        /// </summary>
        public class MouseWaitCursor
        {
            public void Show()
            {
                Cursor.Show();
                Cursor.Current = Cursors.WaitCursor;
                // Pumping messages makes the wait cursor show up before the blocking cleanup work
                // begins.
                Application.DoEvents();
            }

            public void Hide()
            {
                Cursor.Current = Cursors.Default;
            }
        }

    }
}
