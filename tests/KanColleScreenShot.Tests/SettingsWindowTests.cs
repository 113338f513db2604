/*
 * Drives Form1's settings window through App by filling its controls, pressing 設定 or キャンセル and
 * answering the confirmations it raises. A fresh Form1 is then started to read the saved file
 * back. Other tests reopen the drop-down of window titles, answer the colour and folder dialogs,
 * and compare the format and key lists with their sources. The last test checks that a rule
 * accepted in the name-rule dialog names the next shot. Confirmations are answered in the order
 * the window raises them, so adding, removing or reordering a check in the window breaks these
 * tests.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using KanColleScreenShot;
using Xunit;

/// <summary>The settings window: 設定, キャンセル, the title list, dialogs and the key tab.</summary>
public class SettingsWindowTests
{
    [Fact]
    public void SetWritesTheSettingsFileAndTheNextStartReadsEveryControlBack()
    {
        using (App app = new App())
        {
            // sub lies inside main and neither exists yet, so 設定 asks about each folder in turn.
            string main = app.MainFolder, sub = Path.Combine(main, "sub");
            Ui.Run(() =>
            {
                app.Control<ComboBox>("com_window").Text = "TestGameSaved";
                app.Control<CheckBox>("cb_onlyActive").Checked = false;
                app.Control<CheckBox>("cb_save_with_base").Checked = true;
                // picColor and the two name rules below are fields of the form rather than
                // controls, so they are set directly.
                Ui.Set(app.Form, "picColor", Color.FromArgb(255, 1, 2, 3));
                app.Control<CheckBox>("cb_succession").Checked = true;
                app.Control<RadioButton>("rb_suc_next").Checked = true;
                app.Control<NumericUpDown>("num_shot_interval").Value = 250;
                ComboBox format = app.Control<ComboBox>("combox_format");
                format.SelectedIndex = format.Items.IndexOf("png");
                app.Control<CheckBox>("cb_ext_lower").Checked = false;
                app.Control<TextBox>("tb_main_path").Text = main;
                app.Control<CheckBox>("cb_save_separately").Checked = true;
                app.Control<TextBox>("tb_sub_path").Text = sub;
                app.Control<NumericUpDown>("num_watch_interval").Value = 20;
                app.Control<NumericUpDown>("num_width").Value = 640;
                app.Control<NumericUpDown>("num_height").Value = 400;
                Ui.Set(app.Form, "mainNameRule", @"main_\2n");
                Ui.Set(app.Form, "subNameRule", @"sub_\4y");
                app.Control<CheckBox>("cb_ctrl").Checked = true;
                app.Control<ComboBox>("com_keys").SelectedItem = "F5";
                app.Control<CheckBox>("cb_showNoticeWithNames").Checked = false;
                app.Control<CheckBox>("cb_thumbnailIsLink").Checked = false;
                app.Control<CheckBox>("cb_showNoticeDuringSuccessing").Checked = true;
                app.Control<NumericUpDown>("num_showTime").Value = 3000;
            });
            app.Click("bt_set");
            // Two creation questions come one after another, one for each folder, and both are
            // answered Yes.
            Assert.Contains("作成しますか", Ui.AnswerMessage(DialogResult.Yes));
            Assert.Contains("作成しますか", Ui.AnswerMessage(DialogResult.Yes));
            Assert.True(Ui.WaitFor(() => File.Exists(App.SettingPath)));
            Assert.True(Directory.Exists(main) && Directory.Exists(sub));
            // The window is hidden once 設定 succeeds.
            Assert.False(Ui.Run(() => app.Form.Visible));
            Assert.True(Ui.WaitFor(() => ProgramProcess.VisibleWindow("艦撮 - 設定") == null));

            // A new Form1 loads the file the first one wrote, so each assertion below checks the
            // writing and the reading of one setting together.
            Form1 next = Ui.Run(() => new Form1());
            try
            {
                // Turns a named control into the value it holds: Checked for check boxes and radio
                // buttons, Value as a decimal for number boxes, and Text otherwise.
                Func<string, object> read = name =>
                {
                    object c = Ui.Get<object>(next, name);
                    return c is CheckBox ? ((CheckBox)c).Checked : c is RadioButton ? ((RadioButton)c).Checked
                        : c is NumericUpDown ? (object)((NumericUpDown)c).Value : ((Control)c).Text;
                };
                Ui.Run(() =>
                {
                    Assert.Equal("TestGameSaved", read("com_window"));
                    Assert.Equal(false, read("cb_onlyActive"));
                    // cb_auto_triming was never touched above, so its value comes back as it was
                    // first shown.
                    Assert.Equal(true, read("cb_auto_triming"));
                    Assert.Equal(true, read("cb_save_with_base"));
                    Assert.Equal(Color.FromArgb(255, 1, 2, 3).ToArgb(), Ui.Get<PictureBox>(next, "pictureBox1").BackColor.ToArgb());
                    Assert.Equal(true, read("cb_succession"));
                    Assert.Equal(true, read("rb_suc_next"));
                    Assert.Equal(250m, read("num_shot_interval"));
                    Assert.Equal("png", Ui.Get<ComboBox>(next, "combox_format").SelectedItem);
                    Assert.Equal(false, read("cb_ext_lower"));
                    Assert.Equal(main, read("tb_main_path"));
                    Assert.Equal(true, read("cb_save_separately"));
                    Assert.Equal(sub, read("tb_sub_path"));
                    Assert.Equal(20m, read("num_watch_interval"));
                    Assert.Equal(640m, read("num_width"));
                    Assert.Equal(400m, read("num_height"));
                    Assert.Equal(@"main_\2n", Ui.Get<string>(next, "mainNameRule"));
                    Assert.Equal(@"sub_\4y", Ui.Get<string>(next, "subNameRule"));
                    Assert.Equal(true, read("cb_ctrl"));
                    // cb_shift was never checked, so only the Control modifier comes back.
                    Assert.Equal(false, read("cb_shift"));
                    Assert.Equal("F5", read("com_keys"));
                    Assert.Equal(true, read("cb_showNotice"));
                    Assert.Equal(false, read("cb_showNoticeWithNames"));
                    Assert.Equal(true, read("cb_showNoticeWithThumbnail"));
                    Assert.Equal(false, read("cb_thumbnailIsLink"));
                    Assert.Equal(true, read("cb_showNoticeDuringSuccessing"));
                    Assert.Equal(3000m, read("num_showTime"));
                    // With cb_ext_lower off and png chosen, the extension is kept in upper case as
                    // ".PNG".
                    Assert.Equal(".PNG", Ui.Get<Settings>(next, "shotSet").Extension);
                });
            }
            finally
            {
                // The second form's key watch is stopped before the form is disposed.
                Ui.Run(() => { next.StopKeyWatch(); next.Dispose(); });
            }
        }
    }

    [Fact]
    public void SetAndCancelRefuseIncompleteInput()
    {
        using (App app = new App())
        {
            // キャンセル is refused while no setting has ever been saved.
            app.Click("bt_cancel");
            Assert.Equal("初回起動の設定が完了していません", Ui.AnswerMessage(DialogResult.OK));

            app.Click("bt_set");
            // 設定 is refused while the target window title is empty.
            Assert.Equal("対象ウィンドウのタイトルが入力されていません", Ui.AnswerMessage(DialogResult.OK));

            // No to creating a missing folder keeps the window open.
            Ui.Run(() =>
            {
                app.Control<ComboBox>("com_window").Text = "TestGame";
                // The path ends in two backslashes; after the answer, the box holds
                // app.MainFolder, so trailing separators are removed.
                app.Control<TextBox>("tb_main_path").Text = app.MainFolder + "\\\\";
            });
            app.Click("bt_set");
            // Declining to create the folder leaves the window open and creates nothing.
            Assert.Contains("作成しますか", Ui.AnswerMessage(DialogResult.No));
            Assert.Equal(app.MainFolder, Ui.Run(() => app.Control<TextBox>("tb_main_path").Text));
            Assert.False(Directory.Exists(app.MainFolder));

            // The same folder for both kinds of image is asked about.
            Directory.CreateDirectory(app.MainFolder);
            Ui.Run(() =>
            {
                app.Control<CheckBox>("cb_save_separately").Checked = true;
                app.Control<TextBox>("tb_sub_path").Text = app.MainFolder;
            });
            app.Click("bt_set");
            // Aiming both kinds of image at one folder raises a question first, and answering No
            // stops the save.
            Assert.Contains("同じフォルダ", Ui.AnswerMessage(DialogResult.No));

            // A notice during continuous capture shorter than it can be seen is asked about.
            Ui.Run(() =>
            {
                app.Control<CheckBox>("cb_save_separately").Checked = false;
                app.Control<CheckBox>("cb_succession").Checked = true;
                app.Control<CheckBox>("cb_showNoticeDuringSuccessing").Checked = true;
                // A shot interval of 20 with notices shown during continuous capture raises the
                // next question.
                app.Control<NumericUpDown>("num_shot_interval").Value = 20;
            });
            app.Click("bt_set");
            Assert.Contains("連写間隔が短い", Ui.AnswerMessage(DialogResult.No));
            // After each No, no settings file exists and the window is still shown.
            Assert.False(File.Exists(App.SettingPath));
            Assert.True(Ui.Run(() => app.Form.Visible));
        }
    }

    [Fact]
    public void TitleListHoldsTheOpenWindowsReadAtEachDropDown()
    {
        using (GameWindow first = new GameWindow("TestGameFirst"))
        using (App app = new App())
        {
            ComboBox titles = app.Control<ComboBox>("com_window");
            // OnDropDown is protected, so it is called by reflection to fill the list the way
            // opening the drop-down would.
            MethodInfo dropDown = typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.NonPublic | BindingFlags.Instance);
            Ui.Run(() => dropDown.Invoke(titles, new object[] { EventArgs.Empty }));
            Assert.Contains("TestGameFirst", Ui.Run(() => titles.Items.Cast<string>().ToArray()));
            // The second window does not exist yet, so the list holds only windows open at the
            // moment of the drop-down.
            Assert.DoesNotContain("TestGameSecond", Ui.Run(() => titles.Items.Cast<string>().ToArray()));

            using (GameWindow second = new GameWindow("TestGameSecond"))
            {
                Ui.Run(() => dropDown.Invoke(titles, new object[] { EventArgs.Empty }));
                string[] items = Ui.Run(() => titles.Items.Cast<string>().ToArray());
                Assert.Contains("TestGameFirst", items);
                Assert.Contains("TestGameSecond", items);
                // The list is refilled rather than added to, so the first title is not listed
                // twice after two drop-downs.
                Assert.Equal(items.Length, items.Distinct().Count());
            }
        }
    }

    [Fact]
    public void ColourFolderFormatAndKeyChoicesComeFromTheirDialogsAndLists()
    {
        using (App app = new App())
        {
            app.Click("bt_bgcolor");
            // The colour dialog is the first form that is not a Form1.
            Form colour = Ui.WaitForForm(f => !(f is Form1));
            // The colour is set through the dialog form's Invoke before the dialog is answered OK.
            colour.Invoke((Action)(() => app.Control<ColorDialog>("colorDialog1").Color = Color.FromArgb(255, 0, 128, 0)));
            Ui.Answer(colour, DialogResult.OK);
            Assert.True(Ui.WaitFor(() => Ui.Run(() => app.Control<PictureBox>("pictureBox1").BackColor.ToArgb()) == Color.FromArgb(255, 0, 128, 0).ToArgb()));

            // The file tab is selected before its folder button is clicked.
            Ui.Run(() => app.Control<TabControl>("tab_setting").SelectedTab = app.Control<TabPage>("tab_file"));
            app.Click("bt_show_main");
            // The folder dialog is told apart from the earlier colour dialog by being a different
            // form that is visible.
            Form folder = Ui.WaitForForm(f => !(f is Form1) && f != colour && f.Visible);
            folder.Invoke((Action)(() => app.Control<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = "/tmp"));
            Ui.Answer(folder, DialogResult.OK);
            Assert.True(Ui.WaitFor(() => Ui.Run(() => app.Control<TextBox>("tb_main_path").Text) == "/tmp"));

            string[] encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders().Select(c => c.FormatDescription.ToLower()).ToArray();
            // The format list is each installed image encoder's description in lower case, in the
            // encoders' own order, and bmp is chosen at first.
            Assert.Equal(encoders, Ui.Run(() => app.Control<ComboBox>("combox_format").Items.Cast<string>().ToArray()));
            Assert.Equal("bmp", Ui.Run(() => app.Control<ComboBox>("combox_format").SelectedItem));

            // The key list matches KeyStatus.MAIN_KEY_NAMES entry for entry, and PrintScreen is
            // chosen at first.
            Assert.Equal(KeyStatus.MAIN_KEY_NAMES.ToArray(), Ui.Run(() => app.Control<ComboBox>("com_keys").Items.Cast<string>().ToArray()));
            Assert.Equal("PrintScreen", Ui.Run(() => app.Control<ComboBox>("com_keys").SelectedItem));
            Ui.Run(() =>
            {
                app.Control<CheckBox>("cb_shift").Checked = true;
                app.Control<CheckBox>("cb_win").Checked = true;
                app.Control<ComboBox>("com_keys").SelectedItem = "Z";
            });
            // GetKeys returns the checked modifiers first, Shift and then the left Windows key,
            // and the chosen main key last.
            Assert.Equal(new[] { Keys.ShiftKey, Keys.LWin, Keys.Z }, Ui.Run(() => app.Form.GetKeys()));
        }
    }

    [Fact]
    public void NameRuleDialogTakesOnlyValidRulesAndCancelKeepsTheOld()
    {
        using (GameWindow game = new GameWindow("TestGame"))
        using (App app = new App())
        {
            string oldRule = Ui.Get<string>(app.Form, "mainNameRule");
            Ui.Run(() => app.Control<TabControl>("tab_setting").SelectedTab = app.Control<TabPage>("tab_file"));
            app.Click("bt_nameRule");
            Form dialog = Ui.WaitForForm<NameRuleDialog>();
            // The dialog opens with the rule the form currently holds.
            Assert.Equal(oldRule, Ui.Run(() => Ui.Get<TextBox>(dialog, "tb_mainNameRule").Text));
            // A rule containing a slash is refused with a message, and the dialog stays open.
            dialog.Invoke((Action)(() => Ui.Get<TextBox>(dialog, "tb_mainNameRule").Text = "bad/name"));
            Ui.Post(() => Ui.Get<Button>(dialog, "bt_ok").PerformClick());
            Assert.Contains("書式が正しくありません", Ui.AnswerMessage(DialogResult.OK));
            Assert.True(Ui.Run(() => dialog.Visible));

            dialog.Invoke((Action)(() =>
            {
                Ui.Get<TextBox>(dialog, "tb_mainNameRule").Text = @"game_\2n";
                Ui.Get<TextBox>(dialog, "tb_subNameRule").Text = @"whole_\4y";
            }));
            Ui.Post(() => Ui.Get<Button>(dialog, "bt_ok").PerformClick());
            // OK copies both rules into the form's fields.
            Assert.True(Ui.WaitFor(() => Ui.Run(() => Ui.Get<string>(app.Form, "mainNameRule")) == @"game_\2n"));
            Assert.Equal(@"whole_\4y", Ui.Get<string>(app.Form, "subNameRule"));

            app.Click("bt_nameRule");
            // Each click opens a new dialog, so the wait skips the one already closed.
            dialog = Ui.WaitForForm(f => f is NameRuleDialog && f != dialog);
            dialog.Invoke((Action)(() => Ui.Get<TextBox>(dialog, "tb_mainNameRule").Text = "other"));
            // Cancel closes the dialog without changing the form's rule.
            Ui.Post(() => Ui.Get<Button>(dialog, "bt_cancel").PerformClick());
            Assert.True(Ui.WaitFor(() => !Ui.Run(() => dialog.Visible)));
            Assert.Equal(@"game_\2n", Ui.Get<string>(app.Form, "mainNameRule"));

            // The next shot after 設定 is named by the accepted rule.
            Directory.CreateDirectory(app.MainFolder);
            Ui.Run(() =>
            {
                app.Control<ComboBox>("com_window").Text = "TestGame";
                app.Control<CheckBox>("cb_onlyActive").Checked = false;
                app.Control<CheckBox>("cb_showNotice").Checked = false;
                app.Control<TextBox>("tb_main_path").Text = app.MainFolder;
            });
            app.Click("bt_set");
            Assert.True(Ui.WaitFor(() => !Ui.Run(() => app.Form.Visible)));
            // With rule game_\2n and the default bmp format, the first shot is saved as
            // game_00.bmp: the text keeps its prefix and \2n becomes the two digits 00.
            Ui.Press("Print");
            Assert.True(Ui.WaitFor(() => app.Files().Length == 1));
            Assert.Equal(new[] { "game_00.bmp" }, app.Files());
        }
    }
}
