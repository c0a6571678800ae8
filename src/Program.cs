/*
 * Turns on visual styles and GDI text rendering before any window exists, then runs the main form,
 * built from the command-line arguments, until it closes.
 */
using System;
using System.Windows.Forms;

namespace Pict2text
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain(args));
        }
    }
}
