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
            // An error that a window throws from a handler is shown to the user, and the program
            // goes on.
            Application.ThreadException += (sender, e) =>
                MessageBox.Show(e.Exception.Message, Texts.txtERROR);
            Application.Run(new cleanRAM_Main());
        }
    }
}
