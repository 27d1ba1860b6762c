/*
 * Program entry point: sets up Windows Forms rendering and runs the main window until it closes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using FileExtractor.Forms;

namespace FileExtractor
{
    public static class Program
    {
        public static readonly string ProgVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for the clipboard and for drag and drop.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
