using System;
using System.Windows.Forms;

namespace KanColleScreenShot
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.ThreadException += SaveLog.WriteHandledException;
            AppDomain.CurrentDomain.UnhandledException += SaveLog.WriteUnhandledException;
            Form1 form = new Form1();
            // Once a title is saved the constructor has hidden the window and started the key
            // watch; only a first start shows the settings window.
            if (form.ShowInTaskbar)
                form.Show();
            Application.Run();
        }
    }
}
