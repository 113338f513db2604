using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using KanColleScreenShot;
using Xunit;

/// <summary>The built program, started as a user starts it.</summary>
public class StartTests
{
    [Fact]
    public void FirstStartShowsTheSettingsWindowWhose終了EndsTheProgram()
    {
        using (ProgramProcess program = new ProgramProcess())
        {
            program.Start();
            string window = null;
            Assert.True(Ui.WaitFor(() => (window = ProgramProcess.VisibleWindow("艦撮 - 設定")) != null, 30000));

            // 終了 sits at the bottom right of the settings window.
            ProgramProcess.ClickFromBottomRight(window, 30, 12);
            Assert.True(Ui.WaitFor(() => program.HasExited, 15000));
        }
    }

    [Fact]
    public void CtrlTickedOnTheKeyTabOfTheSettingsWindowOpenedFromTheTrayIsSavedAnd終了LeavesNoErrorLog()
    {
        using (Process tray = Process.Start(new ProcessStartInfo("trayer", "--edge top --align right") { UseShellExecute = false }))
        using (ProgramProcess program = new ProgramProcess())
        {
            try
            {
                Form1.WriteSettingFile(program.SettingPath, App.Saved("TestGameEnd", program.Folder));
                // The icon is added only to a tray that is there: trayer shows its panel once its tray is up.
                Assert.True(Ui.WaitFor(() => ProgramProcess.VisibleWindow("panel") != null, 30000));
                program.Start();
                Thread.Sleep(6000);
                // The icon sits at the right end of trayer's panel; a double click opens the settings window.
                string icon = (Screen.PrimaryScreen.Bounds.Width - 13) + " 13";
                Assert.True(Ui.WaitFor(() =>
                {
                    Ui.Xdotool("mousemove " + icon + " click --repeat 2 --delay 80 1");
                    return ProgramProcess.VisibleWindow("艦撮 - 設定") != null;
                }, 30000));
                // ShowInTaskbar makes the window anew, so it is looked up once it has settled.
                // The window keeps its size, so the key tab's header and its Ctrl box, near the top
                // left, are clicked from the bottom right too. 設定 saves, hides it and watches the key again.
                Thread.Sleep(1000);
                string window = ProgramProcess.VisibleWindow("艦撮 - 設定");
                ProgramProcess.ClickFromBottomRight(window, 362, 502);
                Thread.Sleep(1000);
                ProgramProcess.ClickFromBottomRight(window, 444, 371);
                ProgramProcess.ClickFromBottomRight(window, 230, 12);
                Assert.True(Ui.WaitFor(() => ProgramProcess.VisibleWindow("艦撮 - 設定") == null));
                Settings saved = new Settings();
                Assert.True(saved.SetSettingFromBinary(File.ReadAllBytes(program.SettingPath)));
                Assert.Contains(Keys.ControlKey, saved.ScreenShotKey);

                // 終了 is the last item of the icon's menu.
                Ui.Xdotool("mousemove " + icon + " click 3");
                Thread.Sleep(1000);
                Ui.Xdotool("key Up Return");
                Assert.True(Ui.WaitFor(() => program.HasExited, 15000));
                Assert.False(File.Exists(Path.Combine(program.Folder, "kcss_errors.log")));
            }
            finally
            {
                tray.Kill();
            }
        }
    }

    [Fact]
    public void LaterStartShowsNoWindowAndTakesAShotOnTheKey()
    {
        using (GameWindow game = new GameWindow("TestGameStart"))
        using (ProgramProcess program = new ProgramProcess())
        {
            string shots = Path.Combine(program.Folder, "shots");
            Form1.WriteSettingFile(program.SettingPath, App.Saved("TestGameStart", shots));
            program.Start();
            Thread.Sleep(6000);
            Assert.False(program.HasExited);
            Assert.Null(ProgramProcess.VisibleWindow("艦撮 - 設定"));

            Ui.Press("Print");
            Assert.True(Ui.WaitFor(() => App.Files(shots).Length == 1, 15000));
        }
    }

    [Fact]
    public void UnhandledExceptionAtStartIsWrittenToTheErrorLog()
    {
        using (ProgramProcess program = new ProgramProcess())
        {
            // Too short to hold the settings file's version: reading it throws in Form1's constructor.
            File.WriteAllBytes(program.SettingPath, new byte[] { 1, 2 });
            program.Start();
            Assert.True(Ui.WaitFor(() => program.HasExited, 30000));
            string log = File.ReadAllText(Path.Combine(program.Folder, "kcss_errors.log"), Encoding.Unicode);
            Assert.Contains("** Unhandled Exception", log);
            Assert.Contains("System.ArgumentException", log);
        }
    }
}
