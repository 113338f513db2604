/*
 * Drives the shot path end to end. A GameWindow shows a known picture under a title, and an App
 * harness starts the program with settings for that title. xdotool presses keys, and the test
 * waits for files in the harness's folders. Each test checks names, sizes, sample pixels, or the
 * program's private fields read by reflection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using KanColleScreenShot;
using Xunit;

/// <summary>Shots taken on the saved key, continuous capture and the notice.</summary>
public class ScreenShotTests
{
    /// <summary>
    /// Four pixels are compared: two corners, one inside the orange rectangle, and (400,1) inside
    /// the dark green strip along the top three rows, so a crop shifted by a row would fail.
    /// </summary>
    static void AssertSamePicture(Bitmap expected, string file)
    {
        using (Bitmap saved = new Bitmap(file))
        {
            Assert.Equal(expected.Size, saved.Size);
            foreach (Point p in new[] { new Point(0, 0), new Point(150, 150), new Point(799, 479), new Point(400, 1) })
                Assert.Equal(expected.GetPixel(p.X, p.Y).ToArgb(), saved.GetPixel(p.X, p.Y).ToArgb());
        }
    }

    [Fact]
    public void KeyPressSavesTheTrimmedGameAreaAndTheWholeWindowInTheSubFolder()
    {
        using (GameWindow game = new GameWindow("TestGame"))
        using (App app = new App("TestGame", s => { s.SaveBase = true; s.SaveSeparately = true; s.SubImagePath = Path.Combine(s.MainImagePath, "sub"); }))
        {
            Ui.Press("Print");
            string sub = Path.Combine(app.MainFolder, "sub");
            // The file is there as soon as it is begun; the shot is over once isShooting is false again.
            Assert.True(Ui.WaitFor(() => App.Files(sub).Length == 1 && !Ui.Get<bool>(app.Form, "isShooting")));
            Assert.Equal(new[] { "shot_0.png" }, app.Files());
            AssertSamePicture(game.Picture, Path.Combine(app.MainFolder, "shot_0.png"));
            using (Bitmap whole = new Bitmap(Path.Combine(sub, "base_0.png")))
            {
                // 860 × 560 is the GameWindow's client size, and (5,5) lies in its white margin.
                Assert.Equal(new Size(860, 560), whole.Size);
                Assert.Equal(Color.White.ToArgb(), whole.GetPixel(5, 5).ToArgb());
                // The picture sits at X, Y = 30, 40 inside the window, so its pixel (150,150)
                // appears at (180,190).
                Assert.Equal(game.Picture.GetPixel(150, 150).ToArgb(), whole.GetPixel(GameWindow.X + 150, GameWindow.Y + 150).ToArgb());
            }
        }
    }

    /// <summary>
    /// With AutoTriming off, even the main shot is the whole window rather than the 800 × 480
    /// picture.
    /// </summary>
    [Fact]
    public void WithoutTrimmingTheWholeWindowIsSaved()
    {
        using (GameWindow game = new GameWindow("TestGame"))
        using (App app = new App("TestGame", s => { s.AutoTriming = false; s.SaveBase = true; }))
        {
            Ui.Press("Print");
            Assert.True(Ui.WaitFor(() => app.Files().Length == 1 && !Ui.Get<bool>(app.Form, "isShooting")));
            Assert.Equal(new[] { "shot_0.png" }, app.Files());
            using (Bitmap whole = new Bitmap(Path.Combine(app.MainFolder, "shot_0.png")))
                Assert.Equal(new Size(860, 560), whole.Size);
        }
    }

    /// <summary>
    /// With SaveBase set and no separate folder, both images land in the main folder, so each press
    /// adds two files. The sequence placeholder gives _00 and then _01. "fixed" has no placeholder,
    /// so its second shot is expected to become "fixed (0).png" rather than replace the first.
    /// </summary>
    [Fact]
    public void NamesFillDateAndSequenceAndNeverOverwrite()
    {
        using (GameWindow game = new GameWindow("TestGame"))
        using (App app = new App("TestGame", s => { s.SaveBase = true; s.MainNameRule = @"\4y\2M\2d_\2n"; s.SubNameRule = "fixed"; }))
        {
            string day = DateTime.Now.ToString("yyyyMMdd");
            Ui.Press("Print");
            Assert.True(Ui.WaitFor(() => app.Files().Length == 2));
            Ui.Press("Print");
            Assert.True(Ui.WaitFor(() => app.Files().Length == 4));
            Assert.Equal(new[] { day + "_00.png", day + "_01.png", "fixed (0).png", "fixed.png" }, app.Files());
        }
    }

    /// <summary>
    /// Only the game window's title is watched, and a press while another window has focus must
    /// produce nothing.
    /// </summary>
    [Fact]
    public void ActiveOnlyShootsOnlyWhileTheGameWindowHasTheFocus()
    {
        using (GameWindow game = new GameWindow("TestGame"))
        using (GameWindow other = new GameWindow("TestOther"))
        using (App app = new App("TestGame", s => s.ActiveOnly = true))
        {
            other.Focus();
            Ui.Press("Print");
            // An absence cannot be waited for, so a fixed pause stands in for it before checking.
            Thread.Sleep(1000);
            Assert.Empty(app.Files());

            game.Focus();
            Ui.Press("Print");
            Assert.True(Ui.WaitFor(() => app.Files().Length == 1));
        }
    }

    [Fact]
    public void MissingWindowGivesItsMessage()
    {
        // No window with this title exists, so the press is expected to raise the warning message
        // box, which is answered with OK.
        using (App app = new App("TestGameClosed"))
        {
            Ui.Press("Print");
            Assert.Contains("対象ウィンドウが見つかりません", Ui.AnswerMessage(DialogResult.OK));
            Assert.Empty(app.Files());
        }
    }

    /// <summary>
    /// Ctrl and F5 are set on the key tab, and bt_set saves them and hides the form. F5 alone, an
    /// extra Shift, and the old Print key must then all be ignored; only the exact combination
    /// shoots.
    /// </summary>
    [Fact]
    public void OnlyTheCombinationSavedFromTheKeyTabTakesAShot()
    {
        using (GameWindow game = new GameWindow("TestGame"))
        using (App app = new App("TestGame"))
        {
            Directory.CreateDirectory(app.MainFolder);
            app.Click("toolStripMenuItem_openSetting");
            Assert.True(Ui.WaitFor(() => Ui.Run(() => app.Form.Visible)));
            Ui.Run(() =>
            {
                app.Control<CheckBox>("cb_ctrl").Checked = true;
                app.Control<ComboBox>("com_keys").SelectedItem = "F5";
            });
            app.Click("bt_set");
            Assert.True(Ui.WaitFor(() => !Ui.Run(() => app.Form.Visible)));
            Ui.Press("F5");
            Ui.Press("ctrl+shift+F5");
            Ui.Press("Print");
            Thread.Sleep(1000);
            Assert.Empty(app.Files());

            Ui.Press("ctrl+F5");
            Assert.True(Ui.WaitFor(() => app.Files().Length == 1));
        }
    }

    /// <summary>
    /// With a 600 ms interval, holding the key for 2000 ms should give at least three shots. The
    /// count taken a second after release must not grow during the next second.
    /// </summary>
    [Fact]
    public void HoldModeShootsWhileTheKeyIsHeld()
    {
        using (GameWindow game = new GameWindow("TestGame"))
        using (App app = new App("TestGame", s => { s.SuccessionShot = true; s.SuccessionType = ShotType.DuringPush; s.ShotInterval = 600; }))
        {
            // The interval is longer than a shot takes, so no ticks queue up to shoot after the release.
            Ui.Xdotool("keydown Print");
            Thread.Sleep(2000);
            Ui.Xdotool("keyup Print");
            Thread.Sleep(1000);
            int count = app.Files().Length;
            Assert.True(count >= 3, count + " shots");
            Thread.Sleep(1000);
            Assert.Equal(count, app.Files().Length);
        }
    }

    /// <summary>
    /// The first press starts continuous capture and the second stops it. After that, the count
    /// must stay still across a second.
    /// </summary>
    [Fact]
    public void NextPressModeShootsFromOnePressToTheNext()
    {
        using (GameWindow game = new GameWindow("TestGame"))
        using (App app = new App("TestGame", s => { s.SuccessionShot = true; s.SuccessionType = ShotType.DuringNextPush; s.ShotInterval = 600; s.ShowNotice = true; }))
        {
            Ui.Press("Print");
            Assert.True(Ui.WaitFor(() => app.Files().Length >= 3));
            Ui.Press("Print");
            Thread.Sleep(1000);
            int count = app.Files().Length;
            Thread.Sleep(1000);
            Assert.Equal(count, app.Files().Length);
            // The notices left out during the capture keep no copy of their picture.
            Assert.Null(Ui.Get<Bitmap>(app.Form, "noticeBaseBitmap"));
        }
    }

    /// <summary>
    /// The notice is found by type, and its label is expected to name the saved file. The thumbnail
    /// is 80 × 48, a tenth of 800 × 480.
    /// </summary>
    [Fact]
    public void NoticeShowsNamesAndThumbnailAndClosesByItselfOrOnAClick()
    {
        using (GameWindow game = new GameWindow("TestGame"))
        using (App app = new App("TestGame", s => { s.ShowNotice = true; s.ShowNoticeTime = 1500; s.ThumbnailIsLink = false; }))
        {
            Ui.Press("Print");
            Form notice = Ui.WaitForForm<NoticeForm>();
            Assert.NotNull(notice);
            Assert.Contains("shot_0.png", Ui.Run(() => Ui.Get<Label>(notice, "lb_names").Text));
            PictureBox thumbnail = Ui.Get<PictureBox>(notice, "pb_thumbnail");
            Assert.Equal(new Size(80, 48), Ui.Run(() => thumbnail.Image.Size));
            Assert.True(Ui.Run(() => thumbnail.Visible && notice.TopMost));
            // With a 1500 ms display time, the notice should close by itself well within the 6000
            // ms wait.
            Assert.True(Ui.WaitFor(() => notice.IsDisposed, 6000));

            // A 60000 ms display time rules out closing by itself within the 5000 ms wait, so only
            // the click can close it.
            app.Settings.ShowNoticeTime = 60000;
            Ui.Press("Print");
            notice = Ui.WaitForForm<NoticeForm>();
            Point corner = Ui.Run(() => notice.PointToScreen(Ui.Get<Label>(notice, "lb_names").Location));
            // The click lands 5 pixels inside the label's top left corner, in screen coordinates.
            // With ThumbnailIsLink off, a click there is expected to close the notice.
            Ui.Xdotool(string.Format("mousemove {0} {1} click 1", corner.X + 5, corner.Y + 5));
            Assert.True(Ui.WaitFor(() => notice.IsDisposed, 5000));
        }
    }
}
