/*
 * Checks the public classes directly, with no capture involved. KeySetForm is built and shown on
 * the Ui thread, then filled in and answered from the test thread. HotKey's values and its
 * Register/Unregister results are compared across its two constructors. FormatStringConvert's
 * static helpers are fed fixed strings, a fixed date and numbers, and their results are compared
 * with the expected text.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using KanColleScreenShot;
using Xunit;

/// <summary>The public classes that callers use on their own: KeySetForm, HotKey, FormatStringConvert.</summary>
public class PublicClassTests
{
    [Fact]
    public void KeySetFormReturnsTheChosenKeysAndWarnsWithoutAMainKey()
    {
        // The array form of the constructor is given right Ctrl, left Alt and F8, and the test
        // expects the Ctrl and Alt boxes ticked and F8 selected.
        KeySetForm form = Ui.Run(() => new KeySetForm(new[] { Keys.RControlKey, Keys.LMenu, Keys.F8 }));
        // ShowDialog blocks until the dialog closes, so it is posted rather than run, and the test
        // thread stays free to drive the form.
        Ui.Post(() => form.ShowDialog());
        Assert.NotNull(Ui.WaitForForm<KeySetForm>());
        Ui.Run(() =>
        {
            Assert.True(Ui.Get<CheckBox>(form, "cb_ctrl").Checked && Ui.Get<CheckBox>(form, "cb_alt").Checked);
            Assert.False(Ui.Get<CheckBox>(form, "cb_shift").Checked || Ui.Get<CheckBox>(form, "cb_win").Checked);
            Assert.Equal("F8", Ui.Get<ComboBox>(form, "com_keys").SelectedItem);
            Ui.Get<CheckBox>(form, "cb_alt").Checked = false;
            Ui.Get<CheckBox>(form, "cb_win").Checked = true;
            Ui.Get<ComboBox>(form, "com_keys").SelectedItem = "7";
        });
        // The click is posted because OK may open a message box, which would block a synchronous
        // Run.
        Ui.Post(() => Ui.Get<Button>(form, "bt_ok").PerformClick());
        Assert.True(Ui.WaitFor(() => form.DialogResult == DialogResult.OK));
        // The keys come back generic: Ctrl as ControlKey rather than the right-hand key, Win as
        // LWin, and the combo item "7" as D7.
        Assert.Equal(new[] { Keys.ControlKey, Keys.LWin, Keys.D7 }, form.GetKeys());
        Assert.True(form.WithCtrlKey && form.WithWinKey && !form.WithAltKey && !form.WithShiftKey);
        Assert.Equal(Keys.D7, form.MainKey);

        // A main key outside the list leaves nothing chosen: OK warns and keeps the dialog open.
        form = Ui.Run(() => new KeySetForm(true, false, false, false, Keys.Escape));
        Ui.Post(() => form.ShowDialog());
        Assert.NotNull(Ui.WaitForForm(f => f == form));
        Ui.Post(() => Ui.Get<Button>(form, "bt_ok").PerformClick());
        Assert.Equal("適切なキーが選択されていません", Ui.AnswerMessage(DialogResult.OK));
        Assert.True(Ui.Run(() => form.Visible));
        Ui.Post(() => Ui.Get<Button>(form, "bt_cancel").PerformClick());
        Assert.True(Ui.WaitFor(() => form.DialogResult == DialogResult.Cancel));
        // After Cancel, GetKeys is expected to return Snapshot alone, not the Escape it was given.
        Assert.Equal(new[] { Keys.Snapshot }, form.GetKeys());
    }

    [Fact]
    public void HotKeyConstructorsAgreeAndRegisterUnregisterRegisterSucceed()
    {
        IntPtr window = new IntPtr(0x1234);
        HotKey single = new HotKey(window, HotKey.MOD_CONTROL, Keys.Snapshot);
        HotKey multiple = new HotKey(window, new[] { Keys.Control }, Keys.Snapshot);
        // 556 is 2 × 256 + 44, the modifier bits above Snapshot's key code 44.
        Assert.Equal(556, multiple.HotKeyId);
        Assert.Equal(2u, multiple.HotKeyModifiers);
        // This follows the WM_HOTKEY lParam layout, with the key code 0x2C in the high word and
        // the modifiers 2 in the low word.
        Assert.Equal(new IntPtr(0x002C0002), multiple.HotKeyLParam);
        Assert.Equal(single.HotKeyLParam, multiple.HotKeyLParam);

        // Keys.RWin is expected to map to MOD_WIN just as the generic modifier flags map to
        // theirs.
        HotKey all = new HotKey(window, new[] { Keys.Alt, Keys.Control, Keys.Shift, Keys.RWin }, Keys.F1);
        Assert.Equal(HotKey.MOD_ALT | HotKey.MOD_CONTROL | HotKey.MOD_SHIFT | HotKey.MOD_WIN, all.HotKeyModifiers);

        Assert.True(multiple.Register());
        Assert.False(single.Register());     // the combination is taken
        // While a combination is registered, SetHotKeys is expected to return false.
        Assert.False(multiple.SetHotKeys(HotKey.MOD_ALT, Keys.A));
        Assert.True(multiple.Unregister());
        Assert.False(multiple.Unregister());
        Assert.True(multiple.Register());
        Assert.True(multiple.Unregister());
    }

    [Fact]
    public void FormatCheckAcceptsPlaceholdersAndRefusesInvalidNames()
    {
        bool dt = false, num = false;
        // \4y is a year placeholder and \3n a sequence placeholder, so both flags are set.
        Assert.True(FormatStringConvert.CheckFormatString(@"ss_\4y_\3n", ref dt, ref num));
        Assert.True(dt && num);
        // A successful check overwrites both flags, which is why they return to false here.
        Assert.True(FormatStringConvert.CheckFormatString("plain", ref dt, ref num));
        Assert.False(dt || num);

        dt = num = true;
        // On failure the flags keep their earlier values: "/" cannot appear in a file name, and
        // null fails too.
        Assert.False(FormatStringConvert.CheckFormatString("a/b", ref dt, ref num));
        Assert.False(FormatStringConvert.CheckFormatString(null, ref dt, ref num));
        Assert.True(dt && num);
    }

    [Fact]
    public void DateAndSequencePlaceholdersAreFilled()
    {
        DateTime date = new DateTime(2026, 3, 4, 15, 6, 7, 89);
        // The digit sets a zero-padded width: \4y gives 2026, \2M gives 03, \3f gives 089 from 89
        // ms, and \1M gives 3.
        Assert.Equal("2026-03-04_15-06-07-089_3", FormatStringConvert.SetDateTime(@"\4y-\2M-\2d_\2H-\2m-\2s-\3f_\1M", date));
        // h is the 12-hour clock, so hour 15 gives 03 and 3, while \1H keeps 15.
        Assert.Equal("03 3 15", FormatStringConvert.SetDateTime(@"\2h \1h \1H", date));
        // The width is a minimum only: 123 under \2n stays 123 and is not cut to 23.
        Assert.Equal("7_07_007_123", FormatStringConvert.SetSequenceNumber(@"\1n_\2n_\3n_", 7) + FormatStringConvert.SetSequenceNumber(@"\2n", 123));
        Assert.Null(FormatStringConvert.SetSequenceNumber(null, 1));
    }

    [Fact]
    public void DotNetDateFormatConvertsToPlaceholders()
    {
        Assert.Equal(@"\4y-\2M", FormatStringConvert.ConvertDateTimeFormatToKCFormat("yyyy'-'MM", true));
        Assert.Equal(@"a\4y", FormatStringConvert.ConvertDateTimeFormatToKCFormat("'a'yyyy", true));
        // With the flag false, the input comes back unchanged.
        Assert.Equal("yyyy'-'MM", FormatStringConvert.ConvertDateTimeFormatToKCFormat("yyyy'-'MM", false));
        Assert.Null(FormatStringConvert.ConvertDateTimeFormatToKCFormat(null, true));
    }
}
