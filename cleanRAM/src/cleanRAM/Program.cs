/*
 * Entry point: loads the language texts before any form is built and sets argsScheduler when the
 * first argument is exactly "-scheduler". It then runs Form1's message loop.
 */
using System;

using System.Windows.Forms;


namespace cleanRAM
{
    static class Program
    {

        public static bool argsScheduler = false;

        [MTAThread]
        static void Main(string[] args)
        {
            Languages.UpdateLanguageTextValues();

            if (args.Length > 0)
            {
                if (args[0] == "-scheduler")
                {
                    argsScheduler = true;
                }
            }
            Application.Run(new Form1());
        }
    }
}
