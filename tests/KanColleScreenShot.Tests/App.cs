using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using KanColleScreenShot;

/// <summary>
/// Starts Form1 in this process as Program.Main does, with a settings file beside the
/// executable, and ends it again.
/// </summary>
class App : IDisposable
{
    public static string SettingPath { get { return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "kcss_setting.setting"); } }

    public Form1 Form;
    public string MainFolder = Ui.TempFolder();

    /// <summary>Settings as a user saves them for the game window, before the test's changes.</summary>
    public static Settings Saved(string title, string mainFolder, Action<Settings> change = null)
    {
        Settings set = new Settings();
        set.Title = title;
        set.ActiveOnly = false;
        set.ShowNotice = false;
        set.MainImagePath = mainFolder;
        set.SubImagePath = mainFolder;
        set.Format = ImageCodecInfo.GetImageEncoders().First(c => c.FormatDescription.ToLower() == "png");
        set.Extension = ".png";
        set.MainNameRule = @"shot_\1n";
        set.SubNameRule = @"base_\1n";
        if (change != null) change(set);
        return set;
    }

    /// <summary>A first start: no settings file.</summary>
    public App()
    {
        Start(null);
    }

    /// <summary>A later start, with the game window's title and the test's changes saved.</summary>
    public App(string title, Action<Settings> change = null)
    {
        Start(Saved(title, MainFolder, change));
    }

    void Start(Settings set)
    {
        File.Delete(SettingPath);
        if (set != null) Form1.WriteSettingFile(SettingPath, set);
        Form = Ui.Run(() =>
        {
            Form1 f = new Form1();
            if (f.ShowInTaskbar) f.Show();
            return f;
        });
    }

    public Settings Settings { get { return Ui.Get<Settings>(Form, "shotSet"); } }
    public T Control<T>(string name) { return Ui.Get<T>(Form, name); }
    /// <summary>Clicks a button or menu item of Form1 without waiting for what it opens.</summary>
    public void Click(string name) { Ui.Post(() => Ui.Get<object>(Form, name).GetType().GetMethod("PerformClick").Invoke(Ui.Get<object>(Form, name), null)); }

    public static string[] Files(string folder)
    {
        return Directory.Exists(folder) ? Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n).ToArray() : new string[0];
    }

    public string[] Files() { return Files(MainFolder); }

    public void Dispose()
    {
        Ui.Run(() => { Form.StopKeyWatch(); Form.Dispose(); });
        File.Delete(SettingPath);
        if (Directory.Exists(MainFolder)) Directory.Delete(MainFolder, true);
    }
}

/// <summary>
/// The built program in a folder of its own, started with mono as the README's start command does.
/// </summary>
class ProgramProcess : IDisposable
{
    public string Folder = Ui.TempFolder();
    Process process;

    public ProgramProcess()
    {
        Directory.CreateDirectory(Folder);
        string built = AppDomain.CurrentDomain.BaseDirectory;
        foreach (string file in Directory.GetFiles(built))
            if (file.EndsWith(".dll") || file.EndsWith(".exe") || file.EndsWith(".html") || file.EndsWith(".exe.config"))
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
    }

    public string SettingPath { get { return Path.Combine(Folder, "kcss_setting.setting"); } }

    public void Start()
    {
        process = Process.Start(new ProcessStartInfo("mono", "KanColleScreenShot.exe") { WorkingDirectory = Folder, UseShellExecute = false, RedirectStandardError = true });
    }

    public bool HasExited { get { return process.HasExited; } }

    public void Stop()
    {
        if (!process.HasExited) process.Kill();
        process.WaitForExit();
    }

    /// <summary>The id of the visible top-level window with that title, or null.</summary>
    public static string VisibleWindow(string title)
    {
        IntPtr handle = new WindowHandleList().GetTargetWindowHandle(title);
        return handle == IntPtr.Zero ? null : handle.ToInt64().ToString();
    }

    /// <summary>Clicks a window at that distance from its bottom right corner.</summary>
    public static void ClickFromBottomRight(string window, int x, int y)
    {
        Process geometry = Process.Start(new ProcessStartInfo("xdotool", "getwindowgeometry --shell " + window) { UseShellExecute = false, RedirectStandardOutput = true });
        string[] lines = geometry.StandardOutput.ReadToEnd().Split('\n');
        Func<string, int> value = name => int.Parse(Array.Find(lines, l => l.StartsWith(name + "=")).Substring(name.Length + 1));
        Ui.Xdotool(string.Format("mousemove {0} {1} click 1", value("X") + value("WIDTH") - x, value("Y") + value("HEIGHT") - y));
    }

    public void Dispose()
    {
        Stop();
        Directory.Delete(Folder, true);
    }
}
