using System;
using System.Windows.Forms;
using cleanRAM;

namespace MemoryClean
{
    /// <summary>
    /// Entry point of the settings program: applies the stored translation, then runs the main
    /// window.
    /// </summary>
    static class Program
    {
        [MTAThread]
        static void Main()
        {
            // Runs before any form is created, because forms copy Texts values while they are
            // constructed.
            Languages.UpdateLanguageTextValues();
            Application.Run(new cleanRAM_Main());
        }
    }
}
