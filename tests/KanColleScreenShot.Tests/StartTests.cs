using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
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
            Process geometry = Process.Start(new ProcessStartInfo("xdotool", "getwindowgeometry --shell " + window) { UseShellExecute = false, RedirectStandardOutput = true });
            string[] lines = geometry.StandardOutput.ReadToEnd().Split('\n');
            Func<string, int> value = name => int.Parse(Array.Find(lines, l => l.StartsWith(name + "=")).Substring(name.Length + 1));
            Ui.Xdotool(string.Format("mousemove {0} {1} click 1", value("X") + value("WIDTH") - 30, value("Y") + value("HEIGHT") - 12));
            Assert.True(Ui.WaitFor(() => program.HasExited, 15000));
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
