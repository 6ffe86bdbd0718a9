/*
 * Starts the application on a single window form, picked by the first command-line argument, with
 * visual styles and text rendering set before that form is created.
 */
using System;
using System.Windows.Forms;

namespace TALBETO
{
    static class Program
    {
        /// <summary>
        /// Opens the window that the first argument names: 2019 (the default), p812, p812new,
        /// p812new2, p812new3 or 8821.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(OpenWindow(args.Length > 0 ? args[0] : "2019"));
        }

        public static Form OpenWindow(string name)
        {
            switch (name)
            {
                case "p812": return new NMainForm_p812();
                case "p812new": return new NMainForm_p812new();
                case "p812new2": return new NMainForm_p812new2();
                case "p812new3": return new NMainForm_p812new3();
                case "8821": return new NMainForm_8821();
                // Any name not listed, "2019" included, falls through to NMainForm_2019, so an
                // unknown argument opens that window instead of failing.
                default: return new NMainForm_2019();
            }
        }
    }
}
