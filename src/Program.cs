/*
 * Starts the app on a single-threaded apartment thread by running MainForm.
 */
using System;
using System.Windows.Forms;

namespace TelerikSyntaxEditorTest
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
