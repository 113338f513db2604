/*
 * Builds settings files byte by byte from one saved Settings and checks how SetSettingFromBinary
 * treats versions, missing records, short key lists and unknown tags. It also checks what Form1
 * does with a file it cannot read, and how GetWindowCapture.Triming picks a framed area. File
 * replaces the first four bytes with the requested version and copies the records across, so each
 * test can turn one current file into an older, newer or incomplete one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using KanColleScreenShot;
using Xunit;

/// <summary>The settings file's records, versions and checks, and the trimming rule.</summary>
public class SettingsFileTests
{
    /// <summary>The file of the given settings, with a version and without the records of some tags.</summary>
    static byte[] File(int version, Action<Settings> change, params Params[] left)
    {
        // The saved binary is a four-byte header followed by records; only the records are reused,
        // because the header is replaced by the version written next.
        byte[] data = App.Saved("TestGame", "/tmp/shots", change).GetSettingBinary();
        List<byte> result = new List<byte>(BitConverter.GetBytes(version));
        // Walks the records from offset 4; each step must land exactly on the next tag, or every
        // later record would be misread.
        for (int o = 4; o < data.Length;)
        {
            int length = BitConverter.ToInt32(data, o + 1);
            // For example, a record whose length field is 3 spans 8 bytes, so the next tag is read
            // at o + 8.
            int size = 5 + length;   // tag, length, payload (for keys the length is the key count, one byte each)
            // A record whose tag is in left is skipped whole, which leaves a file lacking exactly
            // those settings.
            if (!left.Contains((Params)data[o])) result.AddRange(data.Skip(o).Take(size));
            o += size;
        }
        return result.ToArray();
    }

    static readonly Params[] NOTICE_AND_SUB = { Params.S_SUB_IMAGE_PATH, Params.S_SAVE_SEPARATELY, Params.S_SHOW_NOTICE,
        Params.S_SHOW_NOTICE_WITH_FILENAME, Params.S_SHOW_NOTICE_WITH_THUMBNAIL, Params.S_THUMBNAIL_IS_LINK,
        Params.S_SHOW_NOTICE_DURING_SUCCESSING, Params.S_SHOW_NOTICE_TIME };

    [Fact]
    public void OlderFileLoadsWithDefaultsAfterItsMessage()
    {
        // Version 1000 files carry no notice or sub-image records, so those records are dropped,
        // and the values the change gave them are lost with them.
        byte[] old = File(1000, s => { s.SaveSeparately = true; s.SubImagePath = "/tmp/other"; s.ShowNotice = false; }, NOTICE_AND_SUB);
        Settings set = new Settings();
        bool loaded = false;
        Ui.Post(() => loaded = set.SetSettingFromBinary(old));
        string message = Ui.AnswerMessage(DialogResult.OK);
        Assert.Contains("(1.1.0.0)", message);
        Assert.Contains("(1.0.0.0)", message);
        Assert.True(Ui.WaitFor(() => loaded));
        Assert.Equal("TestGame", set.Title);
        // The dropped sub-image path comes back equal to the main path, not "/tmp/other", and the
        // two flags below come back opposite to what the change set.
        Assert.Equal("/tmp/shots", set.SubImagePath);
        Assert.False(set.SaveSeparately);
        Assert.True(set.ShowNotice);
    }

    [Fact]
    public void FilesThatDoNotFitAreRefused()
    {
        // Only version 1100 is accepted; 1101 is refused even though every record is present.
        Assert.True(new Settings().SetSettingFromBinary(File(1100, null)));
        Assert.False(new Settings().SetSettingFromBinary(File(1101, null)));
        // One record short of an older file's sixteen.
        Assert.False(new Settings().SetSettingFromBinary(File(1000, null, NOTICE_AND_SUB.Concat(new[] { Params.S_HEIGHT }).ToArray())));
        // A current file that lacks a record.
        Assert.False(new Settings().SetSettingFromBinary(File(1100, null, Params.S_HEIGHT)));
        // A hotkey made of a modifier alone is refused.
        Assert.False(new Settings().SetSettingFromBinary(File(1100, s => s.ScreenShotKey = new[] { Keys.ShiftKey })));
        byte[] data = File(1100, null);
        // Offset 4 is the first record's tag, just after the version.
        data[4] = 200;                                 // an unknown tag
        Assert.False(new Settings().SetSettingFromBinary(data));
    }

    [Fact]
    public void UnreadableFileGivesAMessageAndTheDefaults()
    {
        // The newer version is written where Form1 reads its settings.
        System.IO.File.WriteAllBytes(App.SettingPath, File(1101, null));
        Form1 form = null;
        try
        {
            Ui.Post(() => form = new Form1());
            Assert.Equal("ファイル内容が不正です", Ui.AnswerMessage(DialogResult.OK));
            Assert.True(Ui.WaitFor(() => form != null));
            // After refusing the file, the form keeps an empty title and shows in the taskbar.
            Assert.Equal("", Ui.Get<Settings>(form, "shotSet").Title);
            Assert.True(Ui.Run(() => form.ShowInTaskbar));
        }
        finally
        {
            System.IO.File.Delete(App.SettingPath);
            if (form != null) Ui.Run(() => form.Dispose());
        }
    }

    [Fact]
    public void TrimmingWithoutAFramedAreaKeepsTheWholeImage()
    {
        using (Bitmap image = new Bitmap(30, 20))
        {
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Red, 0, 5, 10, 8);     // touches the left edge: no frame
            }
            using (Bitmap result = GetWindowCapture.Triming(image, Color.White, 10, 8))
            {
                Assert.Equal(image.Size, result.Size);
                Assert.Equal(Color.Red.ToArgb(), result.GetPixel(0, 6).ToArgb());
            }
            using (Graphics g = Graphics.FromImage(image))
                g.FillRectangle(Brushes.Blue, 15, 5, 10, 8);   // framed by white on all sides
            // Blue covers x 15 to 24 and y 5 to 12, with white at x 14 and 25 and at y 4 and 13,
            // so this 10 by 8 area is cut out even though the red block is still there.
            using (Bitmap result = GetWindowCapture.Triming(image, Color.White, 10, 8))
            {
                Assert.Equal(new Size(10, 8), result.Size);
                // Pixels (0,0) and (9,7) are the blue block's first and last, so the cut is exact
                // on every side.
                Assert.Equal(Color.Blue.ToArgb(), result.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), result.GetPixel(9, 7).ToArgb());
            }
        }
    }
}
