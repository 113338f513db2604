using System;
using System.Drawing;
using System.IO;
using System.Threading;
using KanColleScreenShot;
using Xunit;

public class ScreenShotTests
{
    [Fact]
    public void KeyPressSavesTheTrimmedGameArea()
    {
        using (GameWindow game = new GameWindow("TestGame"))
        using (App app = new App("TestGame"))
        {
            Ui.Press("Print");
            Assert.True(Ui.WaitFor(() => app.Files().Length == 1));
            Assert.Equal(new[] { "shot_0.png" }, app.Files());
            using (Bitmap saved = new Bitmap(Path.Combine(app.MainFolder, "shot_0.png")))
            {
                Assert.Equal(new Size(800, 480), saved.Size);
                Assert.Equal(game.Picture.GetPixel(150, 150).ToArgb(), saved.GetPixel(150, 150).ToArgb());
                Assert.Equal(game.Picture.GetPixel(0, 0).ToArgb(), saved.GetPixel(0, 0).ToArgb());
            }
        }
    }
}
