using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using KanColleScreenShot;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the program's forms on one UI thread with its own message loop, so that the tests can
/// wait, answer dialogs and press keys from the test thread, as a user would.
/// </summary>
static class Ui
{
    static readonly Control marshal = StartThread();

    static Control StartThread()
    {
        // The thread must not touch Ui's static fields: they wait for this initializer.
        Control control = null;
        ManualResetEvent ready = new ManualResetEvent(false);
        Thread thread = new Thread(() =>
        {
            control = new Control();
            control.CreateControl();
            IntPtr unused = control.Handle;
            ready.Set();
            Application.Run();
        });
        thread.IsBackground = true;
        thread.Start();
        ready.WaitOne();
        return control;
    }

    public static T Run<T>(Func<T> f) { return (T)marshal.Invoke(f); }
    public static void Run(Action a) { marshal.Invoke(a); }
    /// <summary>Starts an action that may open a modal dialog, without waiting for it.</summary>
    public static void Post(Action a) { marshal.BeginInvoke(a); }

    public static bool WaitFor(Func<bool> condition, int milliseconds = 8000)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < milliseconds)
        {
            if (condition()) return true;
            Thread.Sleep(20);
        }
        return condition();
    }

    static IEnumerable<Form> OpenForms()
    {
        try { return Application.OpenForms.Cast<Form>().ToList(); }
        catch (InvalidOperationException) { return new Form[0]; }
    }

    /// <summary>The first open form that matches, once it is visible.</summary>
    public static Form WaitForForm(Func<Form, bool> match, int milliseconds = 8000)
    {
        Form found = null;
        WaitFor(() => (found = OpenForms().FirstOrDefault(f => f.IsHandleCreated && f.Visible && match(f))) != null, milliseconds);
        return found;
    }

    public static Form WaitForForm<T>(int milliseconds = 8000) where T : Form
    {
        return WaitForForm(f => f is T, milliseconds);
    }

    public static bool IsMessageBox(Form f) { return f.GetType().Name == "MessageBoxForm"; }

    /// <summary>Waits for a message box, answers it and returns its text.</summary>
    public static string AnswerMessage(DialogResult answer, int milliseconds = 8000)
    {
        Form box = WaitForForm(IsMessageBox, milliseconds);
        if (box == null) return null;
        string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        Answer(box, answer);
        return text;
    }

    public static void Answer(Form form, DialogResult answer)
    {
        form.Invoke((Action)(() => form.DialogResult = answer));
        WaitFor(() => !form.Visible || form.IsDisposed);
    }

    public static T Get<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(owner);
    }

    public static void Set(object owner, string name, object value)
    {
        owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);
    }

    public static object Call(object owner, string name, params object[] args)
    {
        return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
    }

    public static void Xdotool(string arguments)
    {
        using (Process p = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
            p.WaitForExit();
    }

    /// <summary>Presses and releases a key combination as xdotool names it, such as ctrl+Print.</summary>
    public static void Press(string keys)
    {
        Xdotool("keydown " + keys);
        Thread.Sleep(150);
        Xdotool("keyup " + keys);
        Thread.Sleep(100);
    }

    public static string TempFolder()
    {
        string path = Path.Combine(Path.GetTempPath(), "kcss-test-" + Guid.NewGuid().ToString("N"));
        return path;
    }
}

/// <summary>
/// A window like the game's browser: an 800 × 480 picture inside a white margin, under its own
/// title.
/// </summary>
class GameWindow : IDisposable
{
    public Form Form;
    public Bitmap Picture;
    public const int X = 30, Y = 40;

    public GameWindow(string title)
    {
        Picture = new Bitmap(800, 480);
        using (Graphics g = Graphics.FromImage(Picture))
        {
            g.Clear(Color.FromArgb(20, 110, 190));
            g.FillRectangle(Brushes.Orange, 100, 100, 200, 120);
            g.FillRectangle(Brushes.DarkGreen, 0, 0, 800, 3);
        }
        Form = Ui.Run(() =>
        {
            Form f = new Form { Text = title, BackColor = Color.White, StartPosition = FormStartPosition.Manual,
                Location = new Point(400, 300), ClientSize = new Size(860, 560), FormBorderStyle = FormBorderStyle.None };
            f.Controls.Add(new PictureBox { Image = Picture, Location = new Point(X, Y), Size = Picture.Size });
            f.Show();
            return f;
        });
        Ui.WaitFor(() => new WindowHandleList().GetTargetWindowHandle(title) != IntPtr.Zero);
        Thread.Sleep(300);
    }

    public IntPtr Handle { get { return new WindowHandleList().GetTargetWindowHandle(Ui.Run(() => Form.Text)); } }

    public void Focus()
    {
        Ui.Xdotool("windowfocus " + Handle.ToInt64());
    }

    public void Dispose()
    {
        Ui.Run(() => Form.Dispose());
    }
}
