/*
 * Checks the tray menu and SaveLog. Opening the settings window from the tray stops the hotkey
 * until キャンセル hides the window again. The help page and the about box are compared with the
 * shipped file and the assembly. Handled exceptions are appended to a UTF-16 log beside the
 * executable or, when that file cannot be written, shown in ErrorDataDialog.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using KanColleScreenShot;
using Xunit;

/// <summary>The tray menu and the error report.</summary>
public class TrayAndErrorTests
{
    [Fact]
    public void TrayMenuOpensTheSettingsWindowWhichStopsTheKeyWatch()
    {
        using (GameWindow game = new GameWindow("TestGame"))
        using (App app = new App("TestGame"))
        {
            // With a saved title, the window starts hidden.
            Assert.False(Ui.Run(() => app.Form.Visible));
            app.Click("toolStripMenuItem_openSetting");
            Assert.True(Ui.WaitFor(() => Ui.Run(() => app.Form.Visible)));
            Ui.Press("Print");
            // A second gives a capture time to appear, and none does while the settings window is
            // open.
            Thread.Sleep(1000);
            Assert.Empty(app.Files());

            // キャンセル after a first setting hides the window and watches the key again.
            app.Click("bt_cancel");
            Assert.True(Ui.WaitFor(() => !Ui.Run(() => app.Form.Visible)));
            Ui.Press("Print");
            // After キャンセル, the same key press saves one shot.
            Assert.True(Ui.WaitFor(() => app.Files().Length == 1));
        }
    }

    [Fact]
    public void TrayMenuHelpPageShipsBesideTheExecutableAndAboutShowsTheVersion()
    {
        using (App app = new App())
        {
            string help = Ui.Get<string>(app.Form, "helpFilePath").Replace('\\', '/');
            // The form's help path ends in kcss_help.html, and that file must exist beside the
            // executable for the next read to succeed.
            Assert.Equal("kcss_help.html", Path.GetFileName(help));
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "kcss_help.html");
            Assert.Contains(@"\1n", File.ReadAllText(shipped));

            app.Click("toolStripMenuItem_about");
            Form about = Ui.WaitForForm<AboutForm>();
            Assert.Equal("艦撮", Ui.Run(() => Ui.Get<Label>(about, "lb_name").Text));
            // The version label contains the version of Form1's assembly.
            Assert.Contains(typeof(Form1).Assembly.GetName().Version.ToString(), Ui.Run(() => Ui.Get<Label>(about, "lb_version").Text));
            Ui.Post(() => Ui.Get<Button>(about, "bt_close").PerformClick());
            Assert.True(Ui.WaitFor(() => about.IsDisposed));
        }
    }

    static string LogPath { get { return Path.Combine(Application.StartupPath, "kcss_errors.log"); } }

    [Fact]
    public void HandledExceptionIsAppendedToTheLogOrShownWhenTheLogCannotBeWritten()
    {
        File.Delete(LogPath);
        try
        {
            SaveLog.WriteHandledException(null, new ThreadExceptionEventArgs(new InvalidOperationException("first report")));
            SaveLog.WriteHandledException(null, new ThreadExceptionEventArgs(new InvalidOperationException("second report")));
            // The log is read as UTF-16, and the second report lies after the first, so each
            // report is appended rather than replacing the last.
            string log = File.ReadAllText(LogPath, Encoding.Unicode);
            Assert.True(log.IndexOf("first report") < log.IndexOf("second report"));
            Assert.Contains("Message:\nfirst report", log);
            // Year, month, day and a 24-hour clock.
            Assert.StartsWith("System Error 2026-12-14T15:04:05.006\n", SaveLog.GetErrorInformation(new Exception(), new DateTime(2026, 12, 14, 15, 4, 5, 6)));
        }
        finally
        {
            File.Delete(LogPath);
        }

        // A folder in the log's place cannot be written to: the report goes to the dialog.
        Directory.CreateDirectory(LogPath);
        try
        {
            Ui.Post(() => SaveLog.WriteHandledException(null, new ThreadExceptionEventArgs(new InvalidOperationException("unwritten report"))));
            Form dialog = Ui.WaitForForm<ErrorDataDialog>();
            // The report then appears in the dialog's text box instead.
            Assert.Contains("unwritten report", Ui.Run(() => Ui.Get<TextBox>(dialog, "tb_report").Text));
            Ui.Post(() => Ui.Get<Button>(dialog, "bt_close").PerformClick());
            Assert.True(Ui.WaitFor(() => !Ui.Run(() => dialog.Visible)));
        }
        finally
        {
            // Removing the folder lets later runs write the log again.
            Directory.Delete(LogPath);
        }
    }
}
