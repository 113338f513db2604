/*
 * Runs a tray-resident screenshot tool: a settings window loads and saves a binary settings file,
 * polls a key combination on a timer, and saves captures of a chosen top-level window as image
 * files. The constructor fills the controls from the settings, and CloseSetting hides the window
 * and starts a System.Threading.Timer whose KeyWatch callback turns key presses into single shots
 * or into a second timer that repeats SuccessingShot. Both callers go through ScreenShot, which
 * finds the window, can cut the image down with GetWindowCapture.Triming, picks a free name with
 * CreateFilePath and writes it with BitmapSave; the callers retry it up to MAX_SAVE_RETRY times
 * under shotLock. Saved names and an image copy pass through fields to ShowNotice on the UI
 * thread, which opens a NoticeForm and queues NoticeClose to dismiss it. OpenSetting stops every
 * timer while settings are edited, and bt_set_Click validates, copies the controls into shotSet,
 * writes the file and starts watching again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Threading;

using System.Diagnostics;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using System.IO;
using System.Media;


namespace KanColleScreenShot
{
    /// <summary>
    /// Serves both as the settings dialog and as the owner of all capture state; it stays hidden
    /// while watching and is reached through the tray icon's menu, and with ControlBox off the
    /// window is left only through the set, cancel and end buttons.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Win32 lookup of a top-level window by class name and title, returning IntPtr.Zero when
        /// none matches; CharSet.Auto marshals the strings as Unicode on Unicode systems.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL",
            CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr FindWindow(string lpClassName,
            string lpWindowName);

        /// <summary>
        /// Win32 call that re-parents a window; SetDesktopParent passes IntPtr.Zero, which makes
        /// the desktop the new parent.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL",
            CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr SetParent( IntPtr hWndChild , IntPtr hWndNewParent);

        #region 設定項目
        /// <summary>設定項目</summary>
        private const string settingFileName = "kcss_setting.setting"; //撮影設定
        /// <summary>
        /// Full path of the settings file beside the executable, fixed in the constructor, read at
        /// startup and written by bt_set_Click.
        /// </summary>
        private readonly string settingFilePath;
        private const string helpFileName = "kcss_help.html";
            /// <summary>
            /// Help document beside the executable; the help menu item hands it to Process.Start,
            /// so the shell's handler for .html opens it.
            /// </summary>
            private readonly string helpFilePath;

        /// <summary>
        /// Live settings. The same instance is overwritten in place by GetSettingFromForm and
        /// passed as state to the key-watch timer, so the timer callbacks and the UI share it;
        /// ScreenShot and ShowNotice read its notice flags directly.
        /// </summary>
        private Settings shotSet; //設定値を格納しておく場所
        /// <summary>
        /// Colour chosen in the dialog but not yet applied; it survives AutoTrimingChanged
        /// repainting pictureBox1 in the control colour and becomes BackgroundColor only in
        /// GetSettingFromForm.
        /// </summary>
        private Color picColor; //撮影で使用する背景色の設定値を一時的に代入しておく場所
        /// <summary>
        /// Pending name rules from NameRuleDialog; like picColor, they reach shotSet only when
        /// bt_set_Click applies the form.
        /// </summary>
        private string mainNameRule;
        private string subNameRule;

        /// <summary>
        /// Encoder returned by GetFormatList at startup; the constructor copies it into
        /// shotSet.Format.
        /// </summary>
        private ImageCodecInfo imgFormat;
        /// <summary>
        /// Maps each encoder to its shortest extension from GetExtension. Keys are the instances
        /// from the latest GetImageEncoders call, so lookups work with the ImageCodecInfo objects
        /// handed out by GetFormatList or codecName_List.
        /// </summary>
        private Dictionary<ImageCodecInfo, string> codecInfo_Extension = new Dictionary<ImageCodecInfo,string>();
        /// <summary>
        /// Lowercased FormatDescription to encoder; its keys are exactly the combo items, which is
        /// how GetSettingFromForm turns the selected text back into an encoder.
        /// </summary>
        private Dictionary<string, ImageCodecInfo> codecName_List = new Dictionary<string,ImageCodecInfo>();
        /// <summary>
        /// Holds one parameter, quality 100, set in the constructor and passed to every
        /// Bitmap.Save.
        /// </summary>
        private EncoderParameters eps = new EncoderParameters(1);

        /// <summary>
        /// Key state seen on the previous KeyWatch tick; comparing it with the current state splits
        /// each tick into press, hold and release.
        /// </summary>
        private bool isPushed;
        /// <summary>
        /// True while keyWatchTimerThread exists, so StopKeyWatch disposes the timer only once.
        /// </summary>
        private bool isWatching;
        private TimerCallback keyWatchDelegate;
        /// <summary>
        /// Polls the keys on pool threads; created by StartKeyWatch and disposed by StopKeyWatch.
        /// </summary>
        private System.Threading.Timer keyWatchTimerThread;

        private const bool getAllKeyStatus=true;
        /// <summary>
        /// Number of retries after the first attempt, used by both KeyWatch and SuccessingShot.
        /// </summary>
        public const int MAX_SAVE_RETRY = 10;

        private TimerCallback successingShotDelegate;
        /// <summary>
        /// Repeats SuccessingShot every ShotInterval ms while a continuous run is active.
        /// </summary>
        private System.Threading.Timer successingShotThread;
        /// <summary>
        /// True between StartSuccessingShot and StopSuccessingShot; KeyWatch reads it to toggle or
        /// end a run, and ShowNotice reads it to suppress notices during a run.
        /// </summary>
        private bool isSuccessing;
        /// <summary>
        /// Set by ScreenShot on entry and cleared on each of its return paths, so the wait loops
        /// before a capture see whether one is still running.
        /// </summary>
        private bool isShooting;
        /// <summary>
        /// Held by KeyWatch and SuccessingShot from their wait on isShooting through their retries,
        /// so the check and the set of isShooting are never split between two shots.
        /// </summary>
        private readonly object shotLock = new object();

        #endregion

        #region 保存、名前に関する内部システム

        /// <summary>
        /// Cache for CreateFilePath: the last date-time name formatted from the main rule and,
        /// below, the timestamp it came from.
        /// </summary>
        string lastMainName;
        /// <summary>
        /// Same cache for the sub rule.
        /// </summary>
        string lastSubName;
        /// <summary>
        /// Kept apart from the sub rule's timestamp, so each rule's cached name is matched only
        /// against its own last time.
        /// </summary>
        DateTime lastMainDate;
        DateTime lastSubDate;

        #endregion
       
        #region サムネイルに関する内部システム
        /// <summary>
        /// Scale of the notice thumbnail: an 800×480 capture becomes 80×48.
        /// </summary>
        private const float thumbnailPower = 0.1f;
        /// <summary>
        /// Threshold in ms for the warning in InputValueCheck when notices are shown during a run
        /// whose shot interval is shorter.
        /// </summary>
        private const long minimumShowTime = 40;// (25fps)
        #endregion

        #region 通知に関する内部システム
        /// <summary>
        /// Measures how long the current notice has been open; NoticeClose starts and resets it.
        /// </summary>
        private Stopwatch noticeViewTimeCounter;
        /// <summary>
        /// NoticeClose, queued to the thread pool by ShowNotice.
        /// </summary>
        private WaitCallback closeNoticeDelegate;
        /// <summary>
        /// Notice currently on screen, replaced by each ShowNotice call.
        /// </summary>
        NoticeForm nf;
        /// <summary>
        /// Cleared by ShowNotice before it closes an older notice, so that notice's NoticeClose
        /// loop ends without closing anything itself.
        /// </summary>
        private bool continueCount = true;

        /// <summary>
        /// Full-size copy for the thumbnail, set by ScreenShot and disposed by ShowNotice once the
        /// thumbnail exists.
        /// </summary>
        private Bitmap noticeBaseBitmap;
        /// <summary>
        /// Hand-off from ScreenShot to ShowNotice: the saved file names and the path the thumbnail
        /// opens; null means nothing to show.
        /// </summary>
        private string noticeMainFileName;
        private string noticeSubFileName;
        private string noticeImageFilePath;
        #endregion



        #region システム変数
        #region キー取得関数
        /// <summary>
        /// Loads the settings, mirrors them into the controls, and then either hides into the tray
        /// and starts watching or, with no window title applied yet, leaves the settings window up
        /// for first setup.
        /// </summary>
        public Form1()
        {
            // Has to come first, because every later step reads or writes the controls it creates.
            InitializeComponent();

            noticeViewTimeCounter = new Stopwatch();
            closeNoticeDelegate = NoticeClose;
            successingShotDelegate = SuccessingShot;

            // Encoder.Quality at 100, the top of its 0 to 100 range.
            eps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);

            keyWatchDelegate = KeyWatch;
            // Both paths are built from the executable's folder, not the working directory, so
            // launching from elsewhere still finds the files.
            settingFilePath = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + settingFileName;
            helpFilePath = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + helpFileName;
            // A read error gives null after a message and a missing file gives defaults; either
            // way a usable Settings follows.
            shotSet = ReadSettingFile(settingFilePath);
            if (shotSet == null) shotSet = new Settings();
            // Fills every control from the settings; this also rebuilds the format list and sets
            // imgFormat.
            ReflectSettingsToForm(shotSet);
            // Replaces the one-line hint set in InitializeComponent with a two-line text.
            AutoTrimingAttention();
            // Setting Checked raises CheckedChanged only when the value changes, so these explicit
            // calls cover boxes whose loaded value matched their starting state.
            AutoTrimingChanged();
            SuccessionChanged();
            NoticeChanged();
            ThumbnailChanged();
            SaveSeparatelyChanged();
            NoticeChanged();
            ThumbnailChanged();
            // The encoder chosen by GetFormatList replaces the stored one, and the extension is
            // recomputed from it with the case taken from the third character of the stored
            // extension.
            shotSet.Format = imgFormat;
            shotSet.Extension = codecInfo_Extension[shotSet.Format];
            // An empty title marks first start: the window stays open for setup, and
            // bt_cancel_Click refuses to close it until a title is applied.
            if (!shotSet.Title.Equals(""))
            {
                CloseSetting();
            }
            // Overwrites the tooltips set in InitializeComponent with longer texts.
            SetToolTip(toolTip1);
            SetFocus();
            // Detaches the form from any owner by making the desktop its parent.
            SetDesktopParent();

        }
        /// <summary>
        /// Makes the desktop the parent of this window through the Win32 call.
        /// </summary>
        private void SetDesktopParent()
        {
            SetParent(this.Handle, IntPtr.Zero);
        }
        /// <summary>
        /// Sets the trimming hint label; the \n splits it over two lines.
        /// </summary>
        private void AutoTrimingAttention()
        {
            lb_triming1.Text = "ゲーム画面の周囲1ピクセル以上に背景色が表示されるように\n" +                              "ウィンドウを調節してください";
        }

        /// <summary>
        /// Attaches help texts to the settings controls and the tray menu items; the menu items
        /// take ToolTipText directly, because ToolTip.SetToolTip accepts only controls.
        /// </summary>
        private void SetToolTip(ToolTip tt)
        {
            tt.SetToolTip(tab_capture, "キャプチャに関する設定を行います");

            tt.SetToolTip(gb_window, "スクリーンショットを撮るウィンドウに関する設定項目です");
            tt.SetToolTip(com_window, "スクリーンショットを撮るウィンドウのタイトルを入力、または選択してください");

            tt.SetToolTip(gb_caputure, "スクリーンショットの撮り方に関する設定項目です");
            tt.SetToolTip(cb_onlyActive, "対象ウィンドウがアクティブな状態の時だけスクリーンショットを撮ります");
            tt.SetToolTip(cb_auto_triming, "ゲーム画面を自動で検出し、ゲーム画面のみを抜き出した画像を保存します");
            tt.SetToolTip(num_width, "ゲーム画面の横幅を設定します");
            tt.SetToolTip(num_height, "ゲーム画面の縦の長さを設定します");
            tt.SetToolTip(bt_bgcolor, "ゲーム画面を囲んでいる背景の色を設定するためのカラー選択ダイアログを表示します");
            tt.SetToolTip(pictureBox1, "ゲーム画面を囲んでいる背景色です");
            tt.SetToolTip(cb_save_with_base, "ゲーム画面のみのスクリーンショットだけでなく、ウィンドウ全体を撮影したスクリーンショットも保存します");

            tt.SetToolTip(gb_succession_setting, "連続撮影に関する設定項目です");
            tt.SetToolTip(cb_succession, "チェックを入れると連続で撮影を行います");
            tt.SetToolTip(rb_suc_while, "キーを押している間だけ連続撮影を行います");
            tt.SetToolTip(rb_suc_next, "キーが押されてから、次にキーが押されるまでの間だけ連続撮影を行います");
            tt.SetToolTip(num_shot_interval, "連続撮影の撮影間隔を設定します\n使用環境によっては指定した時間より実際の間隔が長くなる場合もあります");

            tt.SetToolTip(cb_showNotice, "チェックを入れるとスクリーンショットの保存に成功した場合に通知を表示します");
            tt.SetToolTip(num_showTime, "通知が表示されてから、自動で閉じるまでの時間をミリ秒単位で設定します");
            tt.SetToolTip(cb_showNoticeWithNames, "チェックを入れると、通知に保存したファイル名を表示します");
            tt.SetToolTip(cb_showNoticeWithThumbnail, "チェックを入れると、通知に保存した画像のサムネイルを表示します");
            tt.SetToolTip(cb_thumbnailIsLink, "チェックを入れると、通知内のサムネイルをクリックした場合に保存したファイルを開きます");
            tt.SetToolTip(cb_showNoticeDuringSuccessing, "チェックを入れると、連続撮影中でも通知を表示します");

            tt.SetToolTip(tab_key, "スクリーンショットキーに関する設定を行います");

            tt.SetToolTip(gb_watch, "キーボードの監視に関する設定を行います");
            tt.SetToolTip(num_watch_interval, "キーを監視する間隔です\n" +
                                               "長くするとPCへの負担は減りますが、キーの押下に対する反応性は悪くなります\n" +
                                               "逆に短くすると反応は良くなりますがPCへの負担は増えます");

            tt.SetToolTip(gb_key_setting, "スクリーンショットキーの設定を行います");

            tt.SetToolTip(gb_mod_key, "修飾キーの設定を行います");
            tt.SetToolTip(cb_shift, "チェックを入れると、スクリーンショットキーの修飾キーにShiftキーが含まれます");
            tt.SetToolTip(cb_ctrl, "チェックを入れると、スクリーンショットキーの修飾キーにCtrlキーが含まれます");
            tt.SetToolTip(cb_alt, "チェックを入れると、スクリーンショットキーの修飾キーにAltキーが含まれます");
            tt.SetToolTip(cb_win, "チェックを入れると、スクリーンショットキーの修飾キーにWindowsキーが含まれます\n" +
                                   "ただし、Windowsキー単体を押した場合はスタートメニューが開くので注意してください");
            tt.SetToolTip(com_keys, "スクリーンショットキーのメインとなるキーを選択します");

            tt.SetToolTip(tab_file, "保存に関する設定を行います");

            tt.SetToolTip(combox_format, "スクリーンショットで使用するフォーマットを選択してください");

            tt.SetToolTip(gb_save_folder, "画像の保存場所を設定します");
            tt.SetToolTip(tb_main_path, "スクリーンショットの保存先へのパスを入力してください");
            tt.SetToolTip(bt_show_main, "フォルダ選択ダイアログを開きます");
            tt.SetToolTip(cb_save_separately, "チェックを入れると、トリミング後のスクリーンショットとトリミング前のスクリーンショットを別々のフォルダに保存します");
            tt.SetToolTip(tb_sub_path, "トリミング前のスクリーンショットの保存先へのパスを入力してください");
            tt.SetToolTip(bt_show_sub, "フォルダ選択ダイアログを開きます");

            tt.SetToolTip(bt_nameRule, "ファイル名を設定するダイアログを表示します");
            tt.SetToolTip(cb_ext_lower, "チェックが入っていると小文字に、入っていなければ大文字になります");

            tt.SetToolTip(bt_set, "設定の変更を反映してから、設定画面を閉じます");
            tt.SetToolTip(bt_cancel, "設定の変更を反映せずに、設定画面を閉じます");
            tt.SetToolTip(bt_end, "設定の変更を反映せずに、ソフトウェアを終了します");

            toolStripMenuItem_openMainFolder.ToolTipText = "画像の保存フォルダを開きます";
            toolStripMenuItem_openSubFolder.ToolTipText = "トリミング前の画像の保存フォルダを開きます";
            toolStripMenuItem_openSetting.ToolTipText = "設定ウィンドウを開きます\n(連続撮影中の場合は撮影が中断されます)";
            toolStripMenuItem_help.ToolTipText = "ヘルプを開きます\n(HTML文書なのでブラウザで開かれます)";
            toolStripMenuItem_about.ToolTipText = "アプリケーションについての情報を表示します";
            toolStripMenuItem_end.ToolTipText = "アプリケーションを終了します";
        }

        /// <summary>
        /// Copies one Settings object into the controls and the pending fields; GetSettingFromForm
        /// is the reverse, except that format and extension are rebuilt from the encoder list.
        /// </summary>
        private void ReflectSettingsToForm(Settings set)
        {
            com_window.Text = set.Title;
            cb_onlyActive.Checked = set.ActiveOnly;
            cb_auto_triming.Checked = set.AutoTriming;
            pictureBox1.BackColor = set.BackgroundColor;
            // Kept apart from pictureBox1, because AutoTrimingChanged may repaint the box in the
            // control colour.
            picColor = set.BackgroundColor;
            cb_save_with_base.Checked = set.SaveBase;
            cb_succession.Checked = set.SuccessionShot;
            // The two radio buttons share a group, so checking one clears the other.
            if (set.SuccessionType == ShotType.DuringPush) rb_suc_while.Checked = true; else rb_suc_next.Checked = true;
            // Index 1 is the first letter after the leading dot, as in ".png". This needs an
            // extension of at least two characters, and the index 2 below needs at least three.
            cb_ext_lower.Checked = Char.IsLower(set.Extension, 1);
            num_shot_interval.Value = set.ShotInterval;
            // Without a stored encoder, the stored extension is passed as the name to match;
            // otherwise the encoder's description is.
            if(set.Format==null)
                imgFormat = GetFormatList(set.Extension, combox_format, true,Char.IsLower(set.Extension,2));
            else
                imgFormat = GetFormatList(set.Format.FormatDescription, combox_format, true, Char.IsLower(set.Extension, 2));
            tb_main_path.Text = set.MainImagePath;
            tb_sub_path.Text = set.SubImagePath;
            cb_save_separately.Checked = set.SaveSeparately;
            num_watch_interval.Value = set.WatchInterval;
            num_width.Value = set.Width;
            num_height.Value = set.Height;
            // The rules are held in fields because no control shows them.
            mainNameRule = set.MainNameRule;
            subNameRule = set.SubNameRule;
            // Splits the stored key array into the four modifier boxes and the main-key combo.
            KeySetInit(set.ScreenShotKey);
            cb_showNotice.Checked = set.ShowNotice;
            cb_showNoticeWithThumbnail.Checked = set.ShowNoticeWithThumbnail;
            cb_thumbnailIsLink.Checked = set.ThumbnailIsLink;
            cb_showNoticeWithNames.Checked = set.ShowNoticeWithNames;
            cb_showNoticeDuringSuccessing.Checked = set.ShowNoticeDuringSuccessing;
            num_showTime.Value = set.ShowNoticeTime;
            // Same rule as SetMenuState: the sub-folder menu item is visible only when saving
            // separately.
            toolStripMenuItem_openSubFolder.Visible = set.SaveSeparately;
        }

        /// <summary>
        /// Overwrites every field of set from the controls; the object keeps its identity, so the
        /// timers that hold it see the new values.
        /// </summary>
        private void GetSettingFromForm(ref Settings set)
        {

            set.Title = com_window.Text;
            set.ActiveOnly = cb_onlyActive.Checked;
            set.AutoTriming = cb_auto_triming.Checked;
            set.BackgroundColor = picColor;
            set.SaveBase = cb_save_with_base.Checked;
            set.SuccessionShot = cb_succession.Checked;
            if (rb_suc_while.Checked) set.SuccessionType = ShotType.DuringPush; else set.SuccessionType = ShotType.DuringNextPush;
            set.ShotInterval = (long)num_shot_interval.Value;
            // Lookup by the lowercased description shown in the combo; InputValueCheck has already
            // made sure an item is selected.
            set.Format = codecName_List[combox_format.SelectedItem.ToString()];
            // The check box overrides the case from GetExtension, e.g. .JPG becomes .jpg when
            // checked.
            if (cb_ext_lower.Checked)
                set.Extension = codecInfo_Extension[set.Format].ToLower();
            else
                set.Extension = codecInfo_Extension[set.Format].ToUpper();
            set.MainImagePath = tb_main_path.Text;
            set.SubImagePath = tb_sub_path.Text;
            set.SaveSeparately = cb_save_separately.Checked;
            set.WatchInterval = (long)num_watch_interval.Value;
            set.Height = (int)num_height.Value;
            set.Width = (int)num_width.Value;
            set.MainNameRule = mainNameRule;
            set.SubNameRule = subNameRule;
            // Modifiers come first and the main key last, as built by GetKeys.
            set.ScreenShotKey = GetKeys();
            set.ShowNotice = cb_showNotice.Checked;
            set.ShowNoticeWithThumbnail = cb_showNoticeWithThumbnail.Checked;
            set.ThumbnailIsLink = cb_thumbnailIsLink.Checked;
            set.ShowNoticeWithNames = cb_showNoticeWithNames.Checked;
            set.ShowNoticeDuringSuccessing = cb_showNoticeDuringSuccessing.Checked;
            set.ShowNoticeTime = (long)num_showTime.Value;
            
        }

        /// <summary>
        /// Validates the form in a fixed order and returns false at the first failure, which keeps
        /// the window open. It also normalizes both path boxes and may create folders along the
        /// way.
        /// </summary>
        private bool InputValueCheck()
        {
            if (com_window.Text.Equals("") || com_window.Text == null)
            {
                MessageBox.Show("対象ウィンドウのタイトルが入力されていません", "設定値エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (combox_format.SelectedIndex < 0)
            {
                MessageBox.Show("画像の保存形式が選択されていません", "設定値エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Trailing backslashes are stripped so CreateFilePath can append a separator without
            // doubling it: D:\shots\ becomes D:\shots.
            while (tb_main_path.Text.EndsWith("\\"))
            {
                tb_main_path.Text = tb_main_path.Text.Substring(0, tb_main_path.Text.Length - 1);
            }
            // A missing folder is created only after the user agrees; declining or a failed create
            // both return false.
            if (!Directory.Exists(tb_main_path.Text))
                if (MessageBox.Show("画像の保存先として指定されたフォルダが存在しません\n作成しますか？", "設定値エラー", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    try
                    {
                        Directory.CreateDirectory(tb_main_path.Text);
                    }
                    catch
                    {
                        MessageBox.Show("フォルダを作成出来ませんでした\n別の場所を指定してください", "フォルダ作成エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                else
                    return false;
            // The sub path is trimmed even when unused, so the stored value is normalized either
            // way.
            while (tb_sub_path.Text.EndsWith("\\"))
            {
                tb_sub_path.Text = tb_sub_path.Text.Substring(0, tb_sub_path.Text.Length - 1);
            }
            // The sub folder is checked only when it will be written to.
            if (cb_save_separately.Checked)
            {
                // Exact string comparison after trimming, so D:\a\ and D:\a count as the same
                // folder, while D:\A and D:\a do not.
                if (tb_main_path.Text.Equals(tb_sub_path.Text) && (MessageBox.Show("トリミング済み画像と元画像の保存先が同じフォルダになっています\nこのまま続けてよろしいでしょうか？",
                    "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))
                    return false;
                if (!Directory.Exists(tb_sub_path.Text))
                    if (MessageBox.Show("画像の保存先として指定されたフォルダが存在しません\n作成しますか？", "設定値エラー", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        try
                        {
                            Directory.CreateDirectory(tb_sub_path.Text);
                        }
                        catch
                        {
                            MessageBox.Show("フォルダを作成出来ませんでした\n別の場所を指定してください", "フォルダ作成エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    else
                        return false;
            }
            // 連写間隔が通知の最短表示時間より短い場合
            if (cb_showNoticeDuringSuccessing.Checked && cb_succession.Checked && num_shot_interval.Value < minimumShowTime)
            {
                // Example: a 30 ms interval with notices on during runs is below the 40 ms
                // threshold and triggers this question, while 40 ms passes without asking.
                if (MessageBox.Show("連写間隔が短いために通知を目視できない可能性があります\nこのまま続行してよろしいですか？",
                                    "通知の表示間隔が短すぎます", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return false;
            }
            return true;
        }

        /// <summary>
        /// Enables the trimming controls only while auto-trimming is on; the preview then shows
        /// picColor and otherwise the plain control colour, without touching picColor.
        /// </summary>
        private void AutoTrimingChanged()
        {
            Color c = cb_auto_triming.Checked ? SystemColors.ControlText : SystemColors.ControlDark;
            Color back = cb_auto_triming.Checked ? picColor : SystemColors.Control;
            bt_bgcolor.Enabled = cb_auto_triming.Checked;
            cb_save_with_base.Enabled = cb_auto_triming.Checked;
            num_height.Enabled = cb_auto_triming.Checked;
            num_width.Enabled = cb_auto_triming.Checked;
            lb_height.ForeColor = c;
            lb_width.ForeColor = c;
            lb_triming1.ForeColor = c;
            pictureBox1.BackColor = back;
        }

        /// <summary>
        /// Enables the run mode and interval controls only while continuous capture is checked.
        /// </summary>
        private void SuccessionChanged()
        {
            Color c = cb_succession.Checked ? SystemColors.ControlText : SystemColors.ControlDark;
            rb_suc_next.Enabled = cb_succession.Checked;
            rb_suc_while.Enabled = cb_succession.Checked;
            num_shot_interval.Enabled = cb_succession.Checked;
            lb_shotinterval_title.ForeColor = c;
            lb_shotinterval_unit.ForeColor = c;
        }

        /// <summary>
        /// Enables the notice options only while notices are on; the link box also needs the
        /// thumbnail box, the same rule ThumbnailChanged applies.
        /// </summary>
        private void NoticeChanged()
        {
            Color c = cb_showNotice.Checked ? SystemColors.ControlText : SystemColors.ControlDark;
            lb_showTime_title.ForeColor = c;
            lb_showTime_unit.ForeColor = c;
            num_showTime.Enabled = cb_showNotice.Checked;
            cb_showNoticeWithNames.Enabled = cb_showNotice.Checked;
            cb_showNoticeWithThumbnail.Enabled = cb_showNotice.Checked;
            cb_thumbnailIsLink.Enabled = cb_showNoticeWithThumbnail.Checked && cb_showNotice.Checked;
            cb_showNoticeDuringSuccessing.Enabled = cb_showNotice.Checked;
        }

        /// <summary>
        /// Keeps the link box enabled only when both the notice and the thumbnail boxes are
        /// checked.
        /// </summary>
        private void ThumbnailChanged()
        {
            cb_thumbnailIsLink.Enabled = cb_showNoticeWithThumbnail.Checked && cb_showNotice.Checked;
        }

        /// <summary>
        /// The sub path and its browse button are usable only when saving separately.
        /// </summary>
        private void SaveSeparatelyChanged()
        {
            tb_sub_path.Enabled = cb_save_separately.Checked;
            bt_show_sub.Enabled = cb_save_separately.Checked;
        }

        /// <summary>
        /// Puts the caret at the start of the title box with nothing selected.
        /// </summary>
        private void SetFocus()
        {
            com_window.Focus();
            com_window.Select(0, 0);
        }

        /// <summary>
        /// Shows the sub-folder menu item only when uncut images go to a separate folder.
        /// </summary>
        private void SetMenuState(Settings set)
        {
            toolStripMenuItem_openSubFolder.Visible = set.SaveSeparately;
        }

        /// <summary>
        /// Reads the whole file into memory and hands it to Settings.SetSettingFromBinary. Returns
        /// a default Settings when the file is missing, and null after a message for an open or
        /// read error, a short read, or content the parser rejects; an empty path gives null
        /// without a message.
        /// </summary>
        private Settings ReadSettingFile(string path)
        {
            if (path == null || path.Equals("")) return null;
            if (File.Exists(path))
            {
                FileInfo fi = new FileInfo(path);
                FileStream fs;
                try
                {
                    // Open errors are reported and turned into null; nothing was opened then, so
                    // there is nothing to close.
                    fs = fi.OpenRead();
                }
                catch (PathTooLongException e)
                {
                    FileIOErrorMessage(e.Message, true);
                    return null;
                }
                catch (NotSupportedException e)
                {
                    FileIOErrorMessage(e.Message, true);
                    return null;
                }
                catch (IOException e)
                {
                    FileIOErrorMessage(e.Message, true);
                    return null;
                }
                catch (UnauthorizedAccessException e)
                {
                    FileIOErrorMessage(e.Message, true);
                    return null;
                }


                // Sized from the file length seen now; a single Read has to fill it completely.
                byte[] data = new byte[fi.Length];

                try
                {
                    // A short read counts as an error instead of reading on.
                    if (fs.Read(data, 0, data.Length) != data.Length)
                    {
                        FileIOErrorMessage("ファイルを途中までしか読み込めませんでした", true);
                        fs.Close();
                        return null;
                    }
                    fs.Close();

                }
                catch (NotSupportedException e)
                {
                    FileIOErrorMessage(e.Message, true);
                    fs.Close();
                    return null;
                }
                catch (IOException e)
                {
                    FileIOErrorMessage(e.Message, true);
                    fs.Close();
                    return null;
                }

                Settings set = new Settings();
                // The parser reports success as a bool; a rejected file gives null, and the
                // constructor then falls back to defaults.
                if (set.SetSettingFromBinary(data))
                {
                    return set;
                }
                else
                {
                    FileIOErrorMessage("ファイル内容が不正です", true);
                    return null;
                }

            }
            else
            {
                // A missing file is a normal first start, so no message is shown.
                return new Settings();
            }

        }

        /// <summary>
        /// Serializes set with GetSettingBinary and writes it in one call. Returns false when the
        /// path or set is missing, the file can't be opened, serialization yields no bytes, or the
        /// write fails; open and write errors show a message first.
        /// </summary>
        public static bool WriteSettingFile(string path, Settings set)
        {
            if (path == null || path.Equals("") || set == null) return false;
            FileStream fs;
            try
            {
                // FileMode.Create makes a new file or truncates an existing one.
                fs = new FileStream(path, FileMode.Create, FileAccess.Write);
            }
            catch (ArgumentException e)
            {
                FileIOErrorMessage(e.Message, false);
                return false;
            }
            catch (NotSupportedException e)
            {
                FileIOErrorMessage(e.Message, false);
                return false;
            }
            catch (DirectoryNotFoundException e)
            {
                FileIOErrorMessage(e.Message, false);
                return false;
            }
            catch (PathTooLongException e){
                FileIOErrorMessage(e.Message, false);
                return false;
            }
            catch (IOException e)
            {
                FileIOErrorMessage(e.Message, false);
                return false;
            }
            catch (System.Security.SecurityException e)
            {
                FileIOErrorMessage(e.Message, false);
                return false;
            }
            catch (UnauthorizedAccessException e)
            {
                FileIOErrorMessage(e.Message, false);
                return false;
            }

            byte[] data = set.GetSettingBinary();
            // Null and empty data both return false without writing.
            if (data == null)
            {
                fs.Close();
                return false;
            }
            if (data.Length == 0)
            {
                fs.Close();
                return false;
            }
            try{
                fs.Write(data, 0, data.Length);
                fs.Close();
            }
            catch(IOException e){
                FileIOErrorMessage(e.Message,false);
                fs.Close();
                return false;
            }
            catch (NotSupportedException e)
            {
                FileIOErrorMessage(e.Message, false);
                fs.Close();
                return false;
            }
            

            return true;

            
        }

        /// <summary>
        /// Shows an I/O message whose caption says whether reading or writing the settings file
        /// failed; static so the static WriteSettingFile can use it.
        /// </summary>
        public static void FileIOErrorMessage(string message, bool isReadProcess){
            if (isReadProcess)
            {
                MessageBox.Show(message, "設定ファイルの読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show(message, "設定ファイルの書き込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Rebuilds the encoder list, both lookup dictionaries and the combo from
        /// ImageCodecInfo.GetImageEncoders, and returns the encoder whose lowercased description
        /// equals type. With no match, the first encoder is selected and returned, after a message
        /// when showMessage is set.
        /// </summary>
        private ImageCodecInfo GetFormatList(string type, ComboBox listbox, bool showMessage, bool extIsLower)
        {
            ImageCodecInfo[] ics = ImageCodecInfo.GetImageEncoders();
            codecInfo_Extension.Clear();
            codecName_List.Clear();
            // Items are added in encoder order, so combo index i and ics[i] name the same encoder
            // and selectedIndex serves both.
            listbox.Items.Clear();
            type = type.ToLower();
            int selectedIndex=-1;
            for (int i = 0; i < ics.Length; i++)
            {
                string typeNameNow = ics[i].FormatDescription.ToLower();
                string exNow = GetExtension(ics[i].FilenameExtension, extIsLower);
                // When several encoders match, the last one wins.
                if (type != null && typeNameNow.Equals(type))
                {
                    selectedIndex = i;
                }
                codecInfo_Extension.Add(ics[i], exNow);
                // Add throws on a repeated key, so encoder descriptions have to differ after
                // lowercasing.
                codecName_List.Add(typeNameNow, ics[i]);
                listbox.Items.Add(typeNameNow);
                
                
            }

            if (selectedIndex >= 0)
            {
                listbox.SelectedIndex = selectedIndex;
                return ics[selectedIndex];
            }
            else
            {
                listbox.SelectedIndex = 0;
                if(showMessage)
                    MessageBox.Show("指定されたフォーマットの画像は作成出来ません\n仮に最初に読み込まれたフォーマットを選択しています", "指定されたフォーマットが見つかりません", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                
                // Needs at least one installed encoder, since ics[0] is the fallback.
                return ics[0];
            }
        }

        /// <summary>
        /// Picks the shortest pattern from a GDI+ FilenameExtension list and strips the asterisk.
        /// Example: *.JPG;*.JPEG;*.JPE;*.JFIF has lengths 5, 6, 6 and 7, so *.JPG wins and becomes
        /// .JPG, or .jpg with isLower. Ties keep the earlier entry because the test is strict, and
        /// an empty list returns null.
        /// </summary>
        private string GetExtension(string exString, bool isLower)
        {
            string[] eStr = exString.Split(new string[]{";"},StringSplitOptions.RemoveEmptyEntries);
            int ret=0;
            int min = int.MaxValue;
            if (eStr == null || eStr.Length==0) return null;

            for (int i = 0; i < eStr.Length; i++)
            {
                if (eStr[i].Length < min)
                {
                    ret = i;
                    min = eStr[i].Length;
                }
            }

            if (isLower)
            {
                return eStr[ret].Replace("*", "").ToLower();
            }
            else
            {
                return eStr[ret].Replace("*", "");
            }
            
        }

        /// <summary>
        /// Stops watching before the window appears, so no capture runs while settings are edited.
        /// </summary>
        private void OpenSetting()
        {
            StopKeyWatch();
            // ShowInTaskbar recreates the window; Mono leaves the old tab pages mapped over the new
            // ones when it changes on a shown window, so it changes before the window shows.
            ShowInTaskbar = true;
            Visible = true;
            WindowState = FormWindowState.Normal;
            // Focuses the title box, then brings the window to the front.
            SetFocus();
            Activate();
        }

        /// <summary>
        /// Hides the window and starts watching with shotSet.
        /// </summary>
        private void CloseSetting()
        {
            // ShowInTaskbar recreates the window; Mono maps the new one even when hidden, so it
            // changes before the window hides.
            ShowInTaskbar = false;
            Visible = false;
            WindowState = FormWindowState.Minimized;
            // StartKeyWatch replaces the timer field without disposing an earlier timer;
            // OpenSetting has stopped watching before this window could be closed, and at startup
            // nothing is running yet.
            StartKeyWatch(shotSet);
        }

        /// <summary>
        /// Stops both timers, removes the tray icon so it doesn't stay in the tray after exit, and
        /// asks the message loop to end.
        /// </summary>
        private void EndProcess()
        {
            StopKeyWatch();
            notifyIcon1.Visible = false;
            Application.Exit();
        }



        /// <summary>
        /// Splits a stored key array into four modifier flags and one main key. A modifier counts
        /// when any key of its KeyStatus group appears; for the main key the last MAIN_KEY_KEYS
        /// entry present wins, and Keys.Snapshot is used when none is.
        /// </summary>
        private void KeySetInit(Keys[] keys)
        {
            bool mshift = false;
            bool mctrl = false;
            bool malt = false;
            bool mwin = false;
            Keys mk = Keys.Snapshot;
            for (int i = 0; i < KeyStatus.SHIFT_KEYS.Count; i++)
                mshift = mshift||    (Array.IndexOf<Keys>(keys, KeyStatus.SHIFT_KEYS[i]) >= 0);

            for (int i = 0; i < KeyStatus.CTRL_KEYS.Count; i++)
                mctrl = mctrl || (Array.IndexOf<Keys>(keys, KeyStatus.CTRL_KEYS[i]) >= 0);

            for (int i = 0; i < KeyStatus.ALT_KEYS.Count; i++)
                malt = malt || (Array.IndexOf<Keys>(keys, KeyStatus.ALT_KEYS[i]) >= 0);

            for (int i = 0; i < KeyStatus.WIN_KEYS.Count; i++)
                mwin = mwin || (Array.IndexOf<Keys>(keys, KeyStatus.WIN_KEYS[i]) >= 0);

            for (int i = 0; i < KeyStatus.MAIN_KEY_KEYS.Count; i++)
                if(Array.IndexOf<Keys>(keys, KeyStatus.MAIN_KEY_KEYS[i]) >= 0)
                    mk = KeyStatus.MAIN_KEY_KEYS[i];

            KeySetInit(mshift, mctrl, malt, mwin, mk);
        }

        /// <summary>
        /// Refills com_keys from MAIN_KEY_NAMES and selects the entry whose MAIN_KEY_KEYS value
        /// equals main; both lists are read with the same index, so they must stay parallel. With
        /// no match, SelectedIndex stays at -1 after the Clear.
        /// </summary>
        private void KeySetInit(bool shift, bool ctrl, bool alt, bool win, Keys main)
        {
            int mainIndex = -1;
            com_keys.Items.Clear();
            for (int i = 0; i < KeyStatus.MAIN_KEY_NAMES.Count; i++)
            {
                com_keys.Items.Add(KeyStatus.MAIN_KEY_NAMES[i]);
                if (main == KeyStatus.MAIN_KEY_KEYS[i])
                    mainIndex = i;
            }
            if (mainIndex >= 0) com_keys.SelectedIndex = mainIndex;

            cb_shift.Checked = shift;
            cb_ctrl.Checked = ctrl;
            cb_alt.Checked = alt;
            cb_win.Checked = win;

        }

        /// <summary>
        /// Builds the key array that GetSettingFromForm stores: the first key of each checked
        /// modifier group in Shift, Ctrl, Alt, Win order, then the selected main key. Example:
        /// Shift and Alt checked gives length 3, SHIFT_KEYS[0], ALT_KEYS[0], main. A main key has
        /// to be selected.
        /// </summary>
        public Keys[] GetKeys()
        {
            int len = 1;
            if (cb_shift.Checked) len++;
            if (cb_ctrl.Checked) len++;
            if (cb_alt.Checked) len++;
            if (cb_win.Checked) len++;
            Keys[] ret = new Keys[len];
            // len is reused as the write index.
            len = 0;
            if (cb_shift.Checked) ret[len++] = KeyStatus.SHIFT_KEYS[0];
            if (cb_ctrl.Checked) ret[len++] = KeyStatus.CTRL_KEYS[0];
            if (cb_alt.Checked) ret[len++] = KeyStatus.ALT_KEYS[0];
            if (cb_win.Checked) ret[len++] = KeyStatus.WIN_KEYS[0];
            ret[len] = KeyStatus.MAIN_KEY_KEYS[com_keys.SelectedIndex];

            return ret;
        }




        /// <summary>
        /// Starts polling: due time 0 fires KeyWatch at once on a pool thread, then every
        /// WatchInterval ms, with setting as the callback state.
        /// </summary>
        public void StartKeyWatch(Settings setting)
        {
             keyWatchTimerThread=new System.Threading.Timer(keyWatchDelegate, setting, 0, setting.WatchInterval);
            
            isWatching = true;
        }

        /// <summary>
        /// Disposes the polling timer and ends any run. Dispose doesn't wait for a callback already
        /// running, so one more KeyWatch or SuccessingShot may still finish afterwards.
        /// </summary>
        public void StopKeyWatch()
        {
            if (isWatching)
            {
                keyWatchTimerThread.Dispose();
                isWatching = false;
            }
            if (isSuccessing) StopSuccessingShot();
        }

        /// <summary>
        /// Recreates the timers with new settings, only while watching. StopKeyWatch also ends a
        /// run, so a run that was active is started again with the same settings.
        /// </summary>
        public void RestartKeyWatch(Settings setting)
        {
            if (isWatching)
            {
                if (isSuccessing)
                {
                    StopKeyWatch();
                    StartKeyWatch(setting);
                    StartSuccessingShot(setting);
                }
                else
                {
                    StopKeyWatch();
                    StartKeyWatch(setting);
                }                
            }
        }


        /// <summary>
        /// Timer callback that reads the key combination once per tick and acts on changes. A press
        /// takes a single capture, or toggles a run in next-press mode; holding the keys starts a
        /// run in while-pressed mode; releasing them ends that run.
        /// </summary>
        public void KeyWatch(object o)
        {
            Settings set = (Settings)o;
            bool isKeyPushing;

            // The key state is read on the UI thread through Invoke; Invoke returns object, so the
            // result is unboxed to bool.
            if (this.InvokeRequired)
            {
                isKeyPushing = (bool)(this.Invoke(new GetKeyStateDelegate(KeyStatus.IsPushedTargetKeys),
                    new object[] { set.WithShift, set.WithCtrl, set.WithAlt, set.WithWin, set.MainKey }));
            }
            else
            {
                isKeyPushing = KeyStatus.IsPushedTargetKeys(set.WithShift, set.WithCtrl, set.WithAlt, set.WithWin, set.MainKey);
                
            }
                
            if (isKeyPushing)
            {
                // Held since the previous tick. In while-pressed mode the run starts here, one
                // watch interval after the press: with WatchInterval 100, the first shot comes
                // about 100 ms after the tick that saw the press.
                if (isPushed)
                {
                    #region 押しっぱなしの処理
                    // キーが押されっぱなし
                    if (set.SuccessionShot)
                    {
                        if (set.SuccessionType == ShotType.DuringPush)
                        {
                            if (!isSuccessing) StartSuccessingShot(set);
                        }
                    }
                    #endregion

                }
                else
                {
                    #region 押された瞬間の処理
                    // キーが押されたタイミング
                    isPushed = true;
                    // At the press, a next-press run is started or stopped, while-pressed mode
                    // waits for the hold branch, and without runs a single capture is taken.
                    if (set.SuccessionShot)
                    {
                        if (set.SuccessionType == ShotType.DuringNextPush)
                        {
                            if (isSuccessing)
                                StopSuccessingShot();
                            else
                                StartSuccessingShot(set);
                        }
                    }
                    else
                    {
                        lock (shotLock)
                        {
                            while (isShooting) ;
                            int n;
                            // The first attempt plus up to MAX_SAVE_RETRY retries, which makes 11
                            // calls in all. n passes MAX_SAVE_RETRY only if every call failed, and
                            // the application then exits.
                            for (n = 0; n <= MAX_SAVE_RETRY && !ScreenShot(set); n++)
                            {
                            }
                            if (n > MAX_SAVE_RETRY)
                            {
                                // The message box blocks this pool thread while shotLock is still
                                // held, so other capture callbacks wait until it is dismissed.
                                MessageBox.Show("画像の保存に関して回復不能なエラーが発生しました\nアプリケーションを強制終了します",
                                    "保存エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                                EndProcess();
                            }
                        }
                    }
                    #endregion
                }
            }
            else
            {
                //スクリーンショットキーが押されていない場合  
                if (isPushed)
                {
                    #region キーを離した時の処理
                    //直前まで押されていたことになっている場合
                    isPushed = false;

                    // Only while-pressed runs end on release; a next-press run goes on until the
                    // next press.
                    if (isSuccessing && set.SuccessionType == ShotType.DuringPush)
                    {
                        StopSuccessingShot();
                    }
                    
                    #endregion
                }
            }
        }

        /// <summary>
        /// Sets isSuccessing before creating the timer, so a check right after the call already
        /// sees the run. Due time 0 takes the first shot at once, then one every ShotInterval ms.
        /// </summary>
        public void StartSuccessingShot(Settings setting)
        {
            isSuccessing = true;
            successingShotThread = new System.Threading.Timer(successingShotDelegate, setting, 0, setting.ShotInterval);
        }

        /// <summary>
        /// Disposes the run timer if one is active; a callback already running may still finish.
        /// </summary>
        public void StopSuccessingShot()
        {
            if (isSuccessing)
            {
                successingShotThread.Dispose();
                isSuccessing = false;
            }
        }

        /// <summary>
        /// Applies new settings to an active run by recreating its timer; does nothing when no run
        /// is active.
        /// </summary>
        public void RestartSuccessingShot(Settings setting)
        {
            if (isSuccessing)
            {
                StopSuccessingShot();
                StartSuccessingShot(setting);
            }
        }

        /// <summary>
        /// Captures the target window, saves it and prepares a notice. The result tells the caller
        /// whether to stop retrying: true after success and after problems a retry can't solve
        /// (window missing, not active, no file name), false only when BitmapSave fails, so the
        /// loops in KeyWatch and SuccessingShot retry only save failures.
        /// </summary>
        public bool ScreenShot(Settings set)
        {
            DateTime now;


            
            bool baseSave=false, subSave=false;
            string baseName=null, subName=null;

            // Cleared first, so a capture that saves nothing leaves no names from the one before.
            noticeMainFileName = null;
            noticeSubFileName = null;
            noticeImageFilePath = null;

            isShooting = true;
            // A stale handle is looked up again by title and stored back in set, so later shots
            // reuse it.
            if(!WindowHandleInfo.IsExist(set.WindowHandle)){
                WindowHandleList whl=new WindowHandleList();
                set.WindowHandle=whl.GetTargetWindowHandle(set.Title);
                if (set.WindowHandle == IntPtr.Zero)
                {
                    // The run is ended before the message, so no further run ticks start while the
                    // message is open.
                    if (isSuccessing) StopSuccessingShot();
                    MessageBox.Show("対象ウィンドウが見つかりません\nウィンドウを閉じていないか,最初化していないか確認してください", "対象ウィンドウが見つかりません", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    isShooting = false;
                    return true;
                }
            }

            //activeOnly確認
            if (set.ActiveOnly)
            {
                // With ActiveOnly, a shot while another window is active is skipped without a
                // message and counts as done.
                if (!WindowHandleInfo.GetActiveWindowHandle().Equals(set.WindowHandle))
                {
                    isShooting = false;
                    return true;
                } 
            }

            // 対象ウィンドウの画像を保存
            Bitmap baseimage = GetWindowCapture.CaptureWindow(set.WindowHandle);
            // One timestamp serves both the cut-out and the full image, so date-based names of a
            // pair match.
            now = DateTime.Now;
            
            // The main name is chosen before trimming; a null result ends this shot with a message
            // and no retry.
            baseName = CreateFilePath(set.MainImagePath, set.MainNameRule, set.Extension, ref lastMainName, now, ref lastMainDate, set.MainNameRuleWithDT, set.MainNameRuleWithNum);
            if (baseName == null)
            {
                MessageBox.Show("有効なファイル名を取得出来ません\n保存先フォルダのアクセス権、ドライブの空き容量、ファイル数などを確認してください",
                                "保存エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                baseimage.Dispose();
                isShooting = false;
                return true;
            }

            // Trimming mode saves the cut-out under the main name and, with SaveBase, the full
            // image under the sub rule.
            if (set.AutoTriming)
            {
                Bitmap triming = GetWindowCapture.Triming(baseimage, set.BackgroundColor, set.Width, set.Height);
                baseSave = BitmapSave(triming, baseName, set.Format, eps);
                if (!baseSave)
                {
                    baseimage.Dispose();
                    triming.Dispose();
                    isShooting = false;
                    return false;
                }

                if (set.SaveBase)
                {
                    // The full image goes to the sub folder only when saving separately; otherwise
                    // it lands in the main folder under the sub rule.
                    subName = CreateFilePath(set.SaveSeparately ? set.SubImagePath : set.MainImagePath,
                            set.SubNameRule, set.Extension, ref lastSubName, now, ref lastSubDate, set.SubNameRuleWithDT, set.SubNameRuleWithNum);
                    if (subName == null) 
                    {
                        MessageBox.Show("有効なファイル名を取得出来ません\n保存先フォルダのアクセス権、ドライブの空き容量、ファイル数などを確認してください",
                                "保存エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        baseimage.Dispose();
                        triming.Dispose();
                        isShooting = false;
                        return true;
                    }

                    // If this save fails after the cut-out was written, the retry captures again
                    // and writes a new cut-out under the next free name.
                    subSave=BitmapSave(baseimage, subName, set.Format, eps);
                    if (!subSave)
                    {
                        baseimage.Dispose();
                        triming.Dispose();
                        isShooting = false;
                        return false;
                    }
                    
                }


                // Notice flags come from shotSet, not from set.
                if (shotSet.ShowNotice)
                {
                    if (baseSave)
                    {
                        noticeMainFileName = Path.GetFileName(baseName);
                        if (shotSet.ThumbnailIsLink) noticeImageFilePath = baseName;
                    }
                    if (subSave)
                    {
                        noticeSubFileName = Path.GetFileName(subName);
                        if (shotSet.ThumbnailIsLink && (!baseSave)) noticeImageFilePath = subName;
                    }
                    // The thumbnail source is cloned because triming and baseimage are disposed
                    // right after; ShowNotice disposes the clone. The cut-out is preferred over
                    // the full image.
                    if (shotSet.ShowNoticeWithThumbnail)
                    {
                        if (baseSave)
                            noticeBaseBitmap = triming.Clone(new Rectangle(0, 0, triming.Width, triming.Height), triming.PixelFormat);
                        else if (subSave)
                            noticeBaseBitmap = baseimage.Clone(new Rectangle(0, 0, baseimage.Width, triming.Height), baseimage.PixelFormat);
                    }

                    // Invoke runs ShowNotice on the UI thread and waits, so the notice fields are
                    // read before another shot can clear them.
                    Invoke(new ShowNoticeDelegate(ShowNotice));
                }

                

                triming.Dispose();

                
            }
            else
            {
                // Without trimming, the whole window image is saved under the main name.
                baseSave = BitmapSave(baseimage, baseName, set.Format, eps);
                if (!baseSave)
                {
                    baseimage.Dispose();
                    isShooting = false;
                    return false;
                }

                if (shotSet.ShowNotice)
                {
                    if (baseSave)
                    {
                        noticeMainFileName = Path.GetFileName(baseName);
                        if (shotSet.ThumbnailIsLink) noticeImageFilePath = baseName;
                    }
                    if (shotSet.ShowNoticeWithThumbnail)
                    {
                        if (baseSave)
                            noticeBaseBitmap = baseimage.Clone(new Rectangle(0, 0, baseimage.Width, baseimage.Height), baseimage.PixelFormat);
                    }

                    Invoke(new ShowNoticeDelegate(ShowNotice));
                }

            }
            // Disposed on this path only after any thumbnail clone was taken.
            baseimage.Dispose();

            isShooting = false;
            return true;
        }

        /// <summary>
        /// Run timer callback: one capture with retries per tick, under shotLock, ending the
        /// application when every attempt fails, as KeyWatch does. A tick that arrives while an
        /// earlier capture still holds the lock waits for it, so slow saves delay shots instead of
        /// overlapping them.
        /// </summary>
        public void SuccessingShot(object o)
        {
            Settings set = (Settings)o;
            lock (shotLock)
            {
                while (isShooting) ;
                int n;
                for (n = 0; n <= MAX_SAVE_RETRY && !ScreenShot(set); n++)
                {
                }
                if (n > MAX_SAVE_RETRY)
                {
                    MessageBox.Show("画像の保存に関して回復不能なエラーが発生しました\nアプリケーションを強制終了します",
                        "保存エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    EndProcess();
                }
            }

        }

        /// <summary>
        /// Returns a path in directory that doesn't exist yet, or null for a null directory,
        /// extension or rule or a folder that can't be created. The name is rule, formatted with
        /// time when withDT; withNum tries sequence numbers from 0. Otherwise, or when all are
        /// taken, " (i)" is appended from 0. Example: D:\img, shot, .png with D:\img\shot.png
        /// present gives D:\img\shot (0).png.
        /// </summary>
        private string CreateFilePath(string directory, string rule, string extension, ref string lastFileName, DateTime time, ref DateTime lastTime, bool withDT, bool withNum)
        {
            if (directory == null || extension == null)return null;
            string path = null;

            // Creates a missing folder; any failure gives null, which ScreenShot reports as no
            // usable name.
            if(!Directory.Exists(directory)){
                try
                {
                    Directory.CreateDirectory(directory);
                }
                catch
                {
                    return null;
                }
            }

            if (rule == null) return null;

            string fileName;
            if (withDT)
            {
                // Reuses the formatted name when time equals the cached one, so the formatter runs
                // once per timestamp for each rule.
                if (time.CompareTo(lastTime) == 0)
                    fileName = lastFileName;
                else
                {
                    fileName = FormatStringConvert.SetDateTime(rule, time);
                    lastFileName = fileName;
                    lastTime = time;
                }
            }
            else
            {
                fileName = rule;
            }

            if (withNum)
            {
                
                for (int i = 0; i < Int32.MaxValue; i++)
                {
                    // The first free number wins; the numbered name comes from
                    // FormatStringConvert.SetSequenceNumber.
                    path = directory + Path.DirectorySeparatorChar + FormatStringConvert.SetSequenceNumber(fileName, i) + extension;
                    if (!File.Exists(path)) return path;
                }
            }
            else
            {
                path = directory + Path.DirectorySeparatorChar + fileName + extension;
                if (!File.Exists(path)) return path;
            }

            // Reached when the chosen name is taken: strips the extension from the last path tried
            // and appends a counter before it.
            fileName = path.Substring(0, path.Length - extension.Length);
            for (int i = 0; i < int.MaxValue; i++)
            {
                path = fileName + string.Format(" ({0})", i) + extension;
                if (!File.Exists(path)) return path;
            }
            return null;

        }

        /// <summary>
        /// Saves with the given encoder and parameters. It refuses an existing file, so nothing is
        /// overwritten, and turns any exception into false, so the caller's retry picks a new name.
        /// </summary>
        private bool BitmapSave(Bitmap bitmap, string filename, ImageCodecInfo encoder, EncoderParameters encoderParams)
        {
            if (File.Exists(filename)) return false;
            try
            {
                bitmap.Save(filename, encoder, encoderParams);
            }
            catch
            {
                return false;
            }
            return true;


        }

        /// <summary>
        /// Pool-thread loop that keeps the notice open for showTime ms, until it is clicked, or
        /// until a newer notice clears continueCount. The state has to be a boxed long because of
        /// the unboxing cast. Example: showTime 500 ends the loop once ElapsedMilliseconds passes
        /// 500.
        /// </summary>
        private void NoticeClose(object o)
        {
            long showTime = (long)o;

            noticeViewTimeCounter.Start();
            do
            {
            } while ((noticeViewTimeCounter.ElapsedMilliseconds <= showTime) && (!(nf.IsClicked))&&continueCount);
            // Reset stops and zeroes the stopwatch for the next notice.
            noticeViewTimeCounter.Reset();
            
            // Only a notice not yet replaced is closed here, through Invoke on the UI thread.
            if (continueCount)
                Invoke(new NoticeCloseDelegate(nf.CloseForm));
        }

        /// <summary>
        /// Scales the image by power with truncation, e.g. 800×480 at 0.1 gives 80×48; the caller
        /// owns the result. Low interpolation keeps the scaling cheap. A side under 10 pixels
        /// truncates to 0, which the Bitmap constructor rejects.
        /// </summary>
        private Bitmap CreateThumbnail(Bitmap baseBmp,float power)
        {
            Bitmap ret = new Bitmap((int)(baseBmp.Width * power), (int)(baseBmp.Height * power));
            Graphics g = Graphics.FromImage(ret);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
            g.DrawImage(baseBmp, 0, 0, ret.Width, ret.Height);
            g.Dispose();
            return ret;
        }

        /// <summary>
        /// Runs on the UI thread through ScreenShot's Invoke. Replaces any open notice, drops the
        /// hand-off values for disabled parts, shows a new NoticeForm and queues NoticeClose with
        /// the show time.
        /// </summary>
        private void ShowNotice()
        {
            // While a continuous capture is running, no notice is shown unless the setting allows
            // it. The pending names are left as they are; the full-size copy is disposed.
            if (!shotSet.ShowNoticeDuringSuccessing && isSuccessing)
            {
                if (noticeBaseBitmap != null) noticeBaseBitmap.Dispose();
                noticeBaseBitmap = null;
                return;
            }
            // The old notice's NoticeClose is told to stop before this closes it, so it won't
            // close the new one.
            if (nf != null && !(nf.IsDisposed))
            {
                continueCount = false;
                if(this.InvokeRequired){
                    Invoke(new NoticeCloseDelegate(nf.CloseForm));
                }else{
                    nf.CloseForm();
                }
            }
            nf = new NoticeForm();
            continueCount = true;

            Bitmap noticeThImage=null;

            // With names disabled, both names are dropped so the notice shows none.
            if (!shotSet.ShowNoticeWithNames)
            {
                noticeMainFileName = null;
                noticeSubFileName = null;
            }

            // With thumbnails on, a small copy is made from noticeBaseBitmap; with them off the
            // link path is dropped, since there is nothing to click.
            if (shotSet.ShowNoticeWithThumbnail )
            {
                if (noticeBaseBitmap == null)
                    noticeThImage = null;
                else
                {
                    // The full-size copy is freed once the thumbnail exists; only the thumbnail
                    // goes on to NoticeForm.
                    noticeThImage = CreateThumbnail(noticeBaseBitmap, thumbnailPower);
                    noticeBaseBitmap.Dispose();
                    noticeBaseBitmap = null;
                }
            }
            else
                noticeImageFilePath = null;

            nf.ShowNotice(noticeMainFileName,noticeSubFileName, noticeThImage, noticeImageFilePath, shotSet.ShowNoticeWithThumbnail);

            // Waiting happens on a pool thread, so the UI thread stays free while the notice is
            // open.
            ThreadPool.QueueUserWorkItem(closeNoticeDelegate, shotSet.ShowNoticeTime); 
        }

        #region system event

        /// <summary>
        /// Hides the form when the Load event is raised.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            Hide();
        }



        /// <summary>
        /// Drops TopMost whenever the tray menu opens.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            TopMost = false;
        }

        #endregion

        #region contextMenu event
        /// <summary>
        /// Opens the applied main folder, taken from shotSet rather than from the text box, through
        /// the shell.
        /// </summary>
        private void toolStripMenuItem_openMainFolder_Click(object sender, EventArgs e)
        {
            Process.Start(shotSet.MainImagePath);
        }

        /// <summary>
        /// Shown only when saving separately, per SetMenuState.
        /// </summary>
        private void toolStripMenuItem_openSubFolder_Click(object sender, EventArgs e)
        {
            Process.Start(shotSet.SubImagePath);
        }
        /// <summary>
        /// StopKeyWatch runs again inside OpenSetting; the second call finds nothing running and
        /// does nothing.
        /// </summary>
        private void toolStripMenuItem_openSetting_Click(object sender, EventArgs e)
        {
            StopKeyWatch();
            OpenSetting();
        }

        private void toolStripMenuItem_help_Click(object sender, EventArgs e)
        {
            Process.Start(helpFilePath);
        }

        /// <summary>
        /// Each click opens a new, modeless AboutForm.
        /// </summary>
        private void toolStripMenuItem_about_Click(object sender, EventArgs e)
        {
            AboutForm af = new AboutForm();
            af.Show();
        }

        private void ToolStripMenuItem_end_Click(object sender, EventArgs e)
        {
            EndProcess();
        }
        #endregion

        #region settingWindow event

        private void cb_auto_triming_CheckedChanged(object sender, EventArgs e)
        {
            AutoTrimingChanged();
        }

        /// <summary>
        /// Also handles double-clicks on the colour preview. The dialog opens on the applied
        /// colour, and a new choice reaches only picColor and the preview until bt_set_Click
        /// applies it.
        /// </summary>
        private void bt_bgcolor_Click(object sender, EventArgs e)
        {
            if (cb_auto_triming.Checked)
            {
                colorDialog1.Color = shotSet.BackgroundColor;
                if (colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    picColor = colorDialog1.Color;
                    pictureBox1.BackColor = picColor;
                }
            }
        }

        private void cb_succession_watch_CheckedChanged(object sender, EventArgs e)
        {
            SuccessionChanged();
        }

        private void cb_notice_CheckedChanged(object sender, EventArgs e)
        {
            NoticeChanged();
        }

        private void cb_showNoticeWithThumbnail_CheckedChanged(object sender, EventArgs e)
        {
            ThumbnailChanged();
        }

        /// <summary>
        /// The single dialog serves both browse buttons, so it keeps the folder chosen last as its
        /// selection.
        /// </summary>
        private void bt_show_main_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                tb_main_path.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void bt_show_sub_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                tb_sub_path.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void cb_save_separately_CheckedChanged(object sender, EventArgs e)
        {
            SaveSeparatelyChanged();
        }

        /// <summary>
        /// Applies the form: validate, copy into the shared shotSet, update the menu, resolve the
        /// target window by title, save the file, then hide and start watching again.
        /// </summary>
        private void bt_set_Click(object sender, EventArgs e)
        {
            if (InputValueCheck())
            {
                GetSettingFromForm(ref shotSet);
                SetMenuState(shotSet);
                WindowHandleList windows = new WindowHandleList();
                // Resolved now so the first shot can use it; ScreenShot looks the handle up again
                // when WindowHandleInfo.IsExist rejects it.
                shotSet.WindowHandle = windows.GetTargetWindowHandle(shotSet.Title);
                WriteSettingFile(settingFilePath, shotSet);
                CloseSetting();

            }
        }

        /// <summary>
        /// Closes without applying; refused while no title has been applied, because watching needs
        /// a target window.
        /// </summary>
        private void bt_cancel_Click(object sender, EventArgs e)
        {
            if (shotSet.Title.Equals(""))
            {
                MessageBox.Show("初回起動の設定が完了していません", "設定値エラー", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }
            CloseSetting();
        }

        private void bt_end_Click(object sender, EventArgs e)
        {
            EndProcess();
        }

        #endregion

        #region NotifyIcon event

        /// <summary>
        /// Double-clicking the tray icon opens the settings window, which stops watching.
        /// </summary>
        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            OpenSetting();
        }

        #endregion

        #region NameRule event

        /// <summary>
        /// The dialog starts from the applied rules; its result waits in the pending fields until
        /// bt_set_Click.
        /// </summary>
        private void bt_nameRule_Click(object sender, EventArgs e)
        {
            NameRuleDialog nrd = new NameRuleDialog(shotSet.MainNameRule, shotSet.SubNameRule);
            if (nrd.ShowDialog() == DialogResult.OK)
            {
                mainNameRule = nrd.MainNameRule;
                subNameRule = nrd.SubNameRule;
            }
        }
        #endregion

        #region Window chooser
        /// <summary>
        /// Refills the title list from the open windows each time the list drops down.
        /// </summary>
        private void com_window_DropDown(object sender, EventArgs e)
        {
            ComboBox com = (ComboBox)sender;
            WindowHandleList windows = new WindowHandleList();
            com.Items.Clear();
            com.Items.AddRange(windows.GetWindowTitles());
        }
        #endregion

        #endregion

        #endregion


        

        #region dispose
        /// <summary>
        /// Releases the components container, which owns the tray icon, its menu and the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the settings window, tray icon and menu and wires the events. Starting values
        /// here (width 800, height 480, watch and shot intervals 100 ms, show time 500 ms) are
        /// overwritten by ReflectSettingsToForm, but the ranges stay: width and height 1 to 10000,
        /// intervals and show time 1 to 86400000 ms. The format and main-key combos are
        /// DropDownList, so only listed items can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_openMainFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_openSubFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_openSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_help = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_about = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_end = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bt_set = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.cb_win = new System.Windows.Forms.CheckBox();
            this.cb_alt = new System.Windows.Forms.CheckBox();
            this.cb_ctrl = new System.Windows.Forms.CheckBox();
            this.cb_shift = new System.Windows.Forms.CheckBox();
            this.com_keys = new System.Windows.Forms.ComboBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.bt_end = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.com_window = new System.Windows.Forms.ComboBox();
            this.gb_window = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.num_height = new System.Windows.Forms.NumericUpDown();
            this.lb_height = new System.Windows.Forms.Label();
            this.lb_width = new System.Windows.Forms.Label();
            this.num_width = new System.Windows.Forms.NumericUpDown();
            this.cb_save_with_base = new System.Windows.Forms.CheckBox();
            this.lb_triming1 = new System.Windows.Forms.Label();
            this.bt_bgcolor = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cb_auto_triming = new System.Windows.Forms.CheckBox();
            this.cb_onlyActive = new System.Windows.Forms.CheckBox();
            this.gb_succession_setting = new System.Windows.Forms.GroupBox();
            this.lb_shotinterval_unit = new System.Windows.Forms.Label();
            this.num_shot_interval = new System.Windows.Forms.NumericUpDown();
            this.lb_shotinterval_title = new System.Windows.Forms.Label();
            this.rb_suc_next = new System.Windows.Forms.RadioButton();
            this.rb_suc_while = new System.Windows.Forms.RadioButton();
            this.cb_succession = new System.Windows.Forms.CheckBox();
            this.gb_caputure = new System.Windows.Forms.GroupBox();
            this.cb_showNotice = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cb_thumbnailIsLink = new System.Windows.Forms.CheckBox();
            this.cb_showNoticeDuringSuccessing = new System.Windows.Forms.CheckBox();
            this.lb_showTime_unit = new System.Windows.Forms.Label();
            this.num_showTime = new System.Windows.Forms.NumericUpDown();
            this.lb_showTime_title = new System.Windows.Forms.Label();
            this.cb_showNoticeWithNames = new System.Windows.Forms.CheckBox();
            this.cb_showNoticeWithThumbnail = new System.Windows.Forms.CheckBox();
            this.num_watch_interval = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.gb_watch = new System.Windows.Forms.GroupBox();
            this.tb_main_path = new System.Windows.Forms.TextBox();
            this.bt_show_main = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.combox_format = new System.Windows.Forms.ComboBox();
            this.cb_ext_lower = new System.Windows.Forms.CheckBox();
            this.bt_nameRule = new System.Windows.Forms.Button();
            this.gb_save_folder = new System.Windows.Forms.GroupBox();
            this.bt_show_sub = new System.Windows.Forms.Button();
            this.tb_sub_path = new System.Windows.Forms.TextBox();
            this.cb_save_separately = new System.Windows.Forms.CheckBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tab_setting = new System.Windows.Forms.TabControl();
            this.tab_capture = new System.Windows.Forms.TabPage();
            this.tab_key = new System.Windows.Forms.TabPage();
            this.gb_key_setting = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gb_mod_key = new System.Windows.Forms.GroupBox();
            this.tab_file = new System.Windows.Forms.TabPage();
            this.contextMenuStrip1.SuspendLayout();
            this.gb_window.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_height)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_width)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gb_succession_setting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_shot_interval)).BeginInit();
            this.gb_caputure.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_showTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_watch_interval)).BeginInit();
            this.gb_watch.SuspendLayout();
            this.gb_save_folder.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tab_setting.SuspendLayout();
            this.tab_capture.SuspendLayout();
            this.tab_key.SuspendLayout();
            this.gb_key_setting.SuspendLayout();
            this.gb_mod_key.SuspendLayout();
            this.tab_file.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "艦撮";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_openMainFolder,
            this.toolStripMenuItem_openSubFolder,
            this.toolStripSeparator2,
            this.toolStripMenuItem_openSetting,
            this.toolStripMenuItem_help,
            this.toolStripMenuItem_about,
            this.toolStripSeparator1,
            this.toolStripMenuItem_end});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(233, 148);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // toolStripMenuItem_openMainFolder
            // 
            this.toolStripMenuItem_openMainFolder.Name = "toolStripMenuItem_openMainFolder";
            this.toolStripMenuItem_openMainFolder.Size = new System.Drawing.Size(232, 22);
            this.toolStripMenuItem_openMainFolder.Text = "画像の保存フォルダを開く";
            this.toolStripMenuItem_openMainFolder.Click += new System.EventHandler(this.toolStripMenuItem_openMainFolder_Click);
            // 
            // toolStripMenuItem_openSubFolder
            // 
            this.toolStripMenuItem_openSubFolder.Name = "toolStripMenuItem_openSubFolder";
            this.toolStripMenuItem_openSubFolder.Size = new System.Drawing.Size(232, 22);
            this.toolStripMenuItem_openSubFolder.Text = "元画像の保存フォルダを開く";
            this.toolStripMenuItem_openSubFolder.Click += new System.EventHandler(this.toolStripMenuItem_openSubFolder_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(229, 6);
            // 
            // toolStripMenuItem_openSetting
            // 
            this.toolStripMenuItem_openSetting.Name = "toolStripMenuItem_openSetting";
            this.toolStripMenuItem_openSetting.Size = new System.Drawing.Size(232, 22);
            this.toolStripMenuItem_openSetting.Text = "設定";
            this.toolStripMenuItem_openSetting.Click += new System.EventHandler(this.toolStripMenuItem_openSetting_Click);
            // 
            // toolStripMenuItem_help
            // 
            this.toolStripMenuItem_help.Name = "toolStripMenuItem_help";
            this.toolStripMenuItem_help.Size = new System.Drawing.Size(232, 22);
            this.toolStripMenuItem_help.Text = "ヘルプ";
            this.toolStripMenuItem_help.Click += new System.EventHandler(this.toolStripMenuItem_help_Click);
            // 
            // toolStripMenuItem_about
            // 
            this.toolStripMenuItem_about.Name = "toolStripMenuItem_about";
            this.toolStripMenuItem_about.Size = new System.Drawing.Size(232, 22);
            this.toolStripMenuItem_about.Text = "艦撮について";
            this.toolStripMenuItem_about.Click+=new EventHandler(toolStripMenuItem_about_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(229, 6);
            // 
            // toolStripMenuItem_end
            // 
            this.toolStripMenuItem_end.Name = "toolStripMenuItem_end";
            this.toolStripMenuItem_end.Size = new System.Drawing.Size(232, 22);
            this.toolStripMenuItem_end.Text = "終了";
            this.toolStripMenuItem_end.Click += new System.EventHandler(this.ToolStripMenuItem_end_Click);
            // 
            // bt_set
            // 
            this.bt_set.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_set.Location = new System.Drawing.Point(216, 4);
            this.bt_set.Name = "bt_set";
            this.bt_set.Size = new System.Drawing.Size(75, 23);
            this.bt_set.TabIndex = 4;
            this.bt_set.Text = "設定";
            this.toolTip1.SetToolTip(this.bt_set, "設定を反映して閉じます");
            this.bt_set.UseVisualStyleBackColor = true;
            this.bt_set.Click += new System.EventHandler(this.bt_set_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_cancel.Location = new System.Drawing.Point(297, 4);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 5;
            this.bt_cancel.Text = "キャンセル";
            this.toolTip1.SetToolTip(this.bt_cancel, "設定を反映せずに閉じます");
            this.bt_cancel.UseVisualStyleBackColor = true;
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // cb_win
            // 
            this.cb_win.AutoSize = true;
            this.cb_win.Location = new System.Drawing.Point(154, 18);
            this.cb_win.Name = "cb_win";
            this.cb_win.Size = new System.Drawing.Size(68, 16);
            this.cb_win.TabIndex = 3;
            this.cb_win.Text = "Windows";
            this.toolTip1.SetToolTip(this.cb_win, "修飾キーとしてWindowsキーを使用するかどうかを設定します");
            this.cb_win.UseVisualStyleBackColor = true;
            // 
            // cb_alt
            // 
            this.cb_alt.AutoSize = true;
            this.cb_alt.Location = new System.Drawing.Point(109, 18);
            this.cb_alt.Name = "cb_alt";
            this.cb_alt.Size = new System.Drawing.Size(39, 16);
            this.cb_alt.TabIndex = 2;
            this.cb_alt.Text = "Alt";
            this.toolTip1.SetToolTip(this.cb_alt, "修飾キーとしてAltキーを使用するかどうかを設定します");
            this.cb_alt.UseVisualStyleBackColor = true;
            // 
            // cb_ctrl
            // 
            this.cb_ctrl.AutoSize = true;
            this.cb_ctrl.Location = new System.Drawing.Point(60, 18);
            this.cb_ctrl.Name = "cb_ctrl";
            this.cb_ctrl.Size = new System.Drawing.Size(43, 16);
            this.cb_ctrl.TabIndex = 1;
            this.cb_ctrl.Text = "Ctrl";
            this.toolTip1.SetToolTip(this.cb_ctrl, "修飾キーとしてCtrlキーを使用するかどうかを設定します");
            this.cb_ctrl.UseVisualStyleBackColor = true;
            // 
            // cb_shift
            // 
            this.cb_shift.AutoSize = true;
            this.cb_shift.Location = new System.Drawing.Point(6, 18);
            this.cb_shift.Name = "cb_shift";
            this.cb_shift.Size = new System.Drawing.Size(48, 16);
            this.cb_shift.TabIndex = 0;
            this.cb_shift.Text = "Shift";
            this.toolTip1.SetToolTip(this.cb_shift, "修飾キーとしてShiftキーを使用するかどうかを設定します");
            this.cb_shift.UseVisualStyleBackColor = true;
            // 
            // com_keys
            // 
            this.com_keys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.com_keys.FormattingEnabled = true;
            this.com_keys.Location = new System.Drawing.Point(255, 34);
            this.com_keys.Name = "com_keys";
            this.com_keys.Size = new System.Drawing.Size(147, 20);
            this.com_keys.TabIndex = 3;
            this.toolTip1.SetToolTip(this.com_keys, "修飾キー以外のキーを設定します");
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "画像の保存先を選択してください";
            // 
            // bt_end
            // 
            this.bt_end.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_end.Location = new System.Drawing.Point(378, 4);
            this.bt_end.Name = "bt_end";
            this.bt_end.Size = new System.Drawing.Size(75, 23);
            this.bt_end.TabIndex = 6;
            this.bt_end.Text = "終了";
            this.bt_end.UseVisualStyleBackColor = true;
            this.bt_end.Click += new System.EventHandler(this.bt_end_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "ウィンドウのタイトル：";
            // 
            // com_window
            // 
            this.com_window.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.com_window.FormattingEnabled = true;
            this.com_window.Location = new System.Drawing.Point(22, 30);
            this.com_window.Name = "com_window";
            this.com_window.Size = new System.Drawing.Size(414, 20);
            this.com_window.TabIndex = 1;
            this.com_window.DropDown += new System.EventHandler(this.com_window_DropDown);
            // 
            // gb_window
            // 
            this.gb_window.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_window.Controls.Add(this.com_window);
            this.gb_window.Controls.Add(this.label2);
            this.gb_window.Location = new System.Drawing.Point(3, 3);
            this.gb_window.Name = "gb_window";
            this.gb_window.Size = new System.Drawing.Size(442, 60);
            this.gb_window.TabIndex = 0;
            this.gb_window.TabStop = false;
            this.gb_window.Text = "キャプチャする対象";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.num_height);
            this.groupBox1.Controls.Add(this.lb_height);
            this.groupBox1.Controls.Add(this.lb_width);
            this.groupBox1.Controls.Add(this.num_width);
            this.groupBox1.Controls.Add(this.cb_save_with_base);
            this.groupBox1.Controls.Add(this.lb_triming1);
            this.groupBox1.Controls.Add(this.bt_bgcolor);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Location = new System.Drawing.Point(15, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(415, 91);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // num_height
            // 
            this.num_height.Location = new System.Drawing.Point(132, 18);
            this.num_height.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.num_height.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_height.Name = "num_height";
            this.num_height.Size = new System.Drawing.Size(57, 19);
            this.num_height.TabIndex = 3;
            this.num_height.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.num_height.Value = new decimal(new int[] {
            480,
            0,
            0,
            0});
            // 
            // lb_height
            // 
            this.lb_height.AutoSize = true;
            this.lb_height.Location = new System.Drawing.Point(97, 20);
            this.lb_height.Name = "lb_height";
            this.lb_height.Size = new System.Drawing.Size(29, 12);
            this.lb_height.TabIndex = 2;
            this.lb_height.Text = "×縦";
            // 
            // lb_width
            // 
            this.lb_width.AutoSize = true;
            this.lb_width.Location = new System.Drawing.Point(5, 20);
            this.lb_width.Name = "lb_width";
            this.lb_width.Size = new System.Drawing.Size(23, 12);
            this.lb_width.TabIndex = 0;
            this.lb_width.Text = "横：";
            // 
            // num_width
            // 
            this.num_width.Location = new System.Drawing.Point(34, 18);
            this.num_width.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.num_width.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_width.Name = "num_width";
            this.num_width.Size = new System.Drawing.Size(57, 19);
            this.num_width.TabIndex = 1;
            this.num_width.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.num_width.Value = new decimal(new int[] {
            800,
            0,
            0,
            0});
            // 
            // cb_save_with_base
            // 
            this.cb_save_with_base.AutoSize = true;
            this.cb_save_with_base.Location = new System.Drawing.Point(34, 68);
            this.cb_save_with_base.Name = "cb_save_with_base";
            this.cb_save_with_base.Size = new System.Drawing.Size(160, 16);
            this.cb_save_with_base.TabIndex = 6;
            this.cb_save_with_base.Text = "切り抜く前の画像も保存する";
            this.cb_save_with_base.UseVisualStyleBackColor = true;
            // 
            // lb_triming1
            // 
            this.lb_triming1.AutoSize = true;
            this.lb_triming1.Location = new System.Drawing.Point(32, 41);
            this.lb_triming1.Name = "lb_triming1";
            this.lb_triming1.Size = new System.Drawing.Size(419, 12);
            this.lb_triming1.TabIndex = 5;
            this.lb_triming1.Text = "ゲーム画面の周囲1ピクセル以上に背景色が表示されるようにウィンドウを調整してください";
            // 
            // bt_bgcolor
            // 
            this.bt_bgcolor.Location = new System.Drawing.Point(208, 15);
            this.bt_bgcolor.Name = "bt_bgcolor";
            this.bt_bgcolor.Size = new System.Drawing.Size(111, 23);
            this.bt_bgcolor.TabIndex = 4;
            this.bt_bgcolor.Text = "背景色を選択する";
            this.bt_bgcolor.UseVisualStyleBackColor = true;
            this.bt_bgcolor.Click += new System.EventHandler(this.bt_bgcolor_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(325, 15);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(84, 23);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.bt_bgcolor_Click);
            // 
            // cb_auto_triming
            // 
            this.cb_auto_triming.AutoSize = true;
            this.cb_auto_triming.Checked = true;
            this.cb_auto_triming.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_auto_triming.Location = new System.Drawing.Point(6, 40);
            this.cb_auto_triming.Name = "cb_auto_triming";
            this.cb_auto_triming.Size = new System.Drawing.Size(200, 16);
            this.cb_auto_triming.TabIndex = 1;
            this.cb_auto_triming.Text = "ゲーム画面だけを切り抜いて保存する";
            this.cb_auto_triming.UseVisualStyleBackColor = true;
            this.cb_auto_triming.CheckedChanged += new System.EventHandler(this.cb_auto_triming_CheckedChanged);
            // 
            // cb_onlyActive
            // 
            this.cb_onlyActive.AutoSize = true;
            this.cb_onlyActive.Location = new System.Drawing.Point(6, 18);
            this.cb_onlyActive.Name = "cb_onlyActive";
            this.cb_onlyActive.Size = new System.Drawing.Size(241, 16);
            this.cb_onlyActive.TabIndex = 0;
            this.cb_onlyActive.Text = "対象ウィンドウがアクティブな場合のみ撮影する";
            this.cb_onlyActive.UseVisualStyleBackColor = true;
            // 
            // gb_succession_setting
            // 
            this.gb_succession_setting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_succession_setting.Controls.Add(this.lb_shotinterval_unit);
            this.gb_succession_setting.Controls.Add(this.num_shot_interval);
            this.gb_succession_setting.Controls.Add(this.lb_shotinterval_title);
            this.gb_succession_setting.Controls.Add(this.rb_suc_next);
            this.gb_succession_setting.Controls.Add(this.rb_suc_while);
            this.gb_succession_setting.Location = new System.Drawing.Point(15, 139);
            this.gb_succession_setting.Name = "gb_succession_setting";
            this.gb_succession_setting.Size = new System.Drawing.Size(415, 64);
            this.gb_succession_setting.TabIndex = 4;
            this.gb_succession_setting.TabStop = false;
            this.gb_succession_setting.Text = "groupBox1";
            // 
            // lb_shotinterval_unit
            // 
            this.lb_shotinterval_unit.AutoSize = true;
            this.lb_shotinterval_unit.Location = new System.Drawing.Point(128, 20);
            this.lb_shotinterval_unit.Name = "lb_shotinterval_unit";
            this.lb_shotinterval_unit.Size = new System.Drawing.Size(31, 12);
            this.lb_shotinterval_unit.TabIndex = 4;
            this.lb_shotinterval_unit.Text = "ミリ秒";
            // 
            // num_shot_interval
            // 
            this.num_shot_interval.Enabled = false;
            this.num_shot_interval.ForeColor = System.Drawing.SystemColors.WindowText;
            this.num_shot_interval.Location = new System.Drawing.Point(71, 18);
            this.num_shot_interval.Maximum = new decimal(new int[] {
            86400000,
            0,
            0,
            0});
            this.num_shot_interval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_shot_interval.Name = "num_shot_interval";
            this.num_shot_interval.Size = new System.Drawing.Size(51, 19);
            this.num_shot_interval.TabIndex = 3;
            this.num_shot_interval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.num_shot_interval.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // lb_shotinterval_title
            // 
            this.lb_shotinterval_title.AutoSize = true;
            this.lb_shotinterval_title.Location = new System.Drawing.Point(6, 20);
            this.lb_shotinterval_title.Name = "lb_shotinterval_title";
            this.lb_shotinterval_title.Size = new System.Drawing.Size(59, 12);
            this.lb_shotinterval_title.TabIndex = 2;
            this.lb_shotinterval_title.Text = "撮影間隔：";
            // 
            // rb_suc_next
            // 
            this.rb_suc_next.AutoSize = true;
            this.rb_suc_next.Enabled = false;
            this.rb_suc_next.Location = new System.Drawing.Point(180, 40);
            this.rb_suc_next.Name = "rb_suc_next";
            this.rb_suc_next.Size = new System.Drawing.Size(229, 16);
            this.rb_suc_next.TabIndex = 1;
            this.rb_suc_next.TabStop = true;
            this.rb_suc_next.Text = "次にスクリーンショットキーが押されるまでの間";
            this.rb_suc_next.UseVisualStyleBackColor = true;
            // 
            // rb_suc_while
            // 
            this.rb_suc_while.AutoSize = true;
            this.rb_suc_while.Checked = true;
            this.rb_suc_while.Enabled = false;
            this.rb_suc_while.Location = new System.Drawing.Point(180, 18);
            this.rb_suc_while.Name = "rb_suc_while";
            this.rb_suc_while.Size = new System.Drawing.Size(84, 16);
            this.rb_suc_while.TabIndex = 0;
            this.rb_suc_while.TabStop = true;
            this.rb_suc_while.Text = "押している間";
            this.rb_suc_while.UseVisualStyleBackColor = true;
            // 
            // cb_succession
            // 
            this.cb_succession.AutoSize = true;
            this.cb_succession.Location = new System.Drawing.Point(6, 139);
            this.cb_succession.Name = "cb_succession";
            this.cb_succession.Size = new System.Drawing.Size(100, 16);
            this.cb_succession.TabIndex = 3;
            this.cb_succession.Text = "連続撮影を行う";
            this.cb_succession.UseVisualStyleBackColor = true;
            this.cb_succession.CheckedChanged += new System.EventHandler(this.cb_succession_watch_CheckedChanged);
            // 
            // gb_caputure
            // 
            this.gb_caputure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_caputure.Controls.Add(this.cb_showNotice);
            this.gb_caputure.Controls.Add(this.groupBox4);
            this.gb_caputure.Controls.Add(this.cb_succession);
            this.gb_caputure.Controls.Add(this.gb_succession_setting);
            this.gb_caputure.Controls.Add(this.cb_onlyActive);
            this.gb_caputure.Controls.Add(this.cb_auto_triming);
            this.gb_caputure.Controls.Add(this.groupBox1);
            this.gb_caputure.Location = new System.Drawing.Point(3, 69);
            this.gb_caputure.Name = "gb_caputure";
            this.gb_caputure.Size = new System.Drawing.Size(442, 320);
            this.gb_caputure.TabIndex = 2;
            this.gb_caputure.TabStop = false;
            this.gb_caputure.Text = "キャプチャ時の動作";
            // 
            // cb_showNotice
            // 
            this.cb_showNotice.AutoSize = true;
            this.cb_showNotice.Location = new System.Drawing.Point(6, 209);
            this.cb_showNotice.Name = "cb_showNotice";
            this.cb_showNotice.Size = new System.Drawing.Size(112, 16);
            this.cb_showNotice.TabIndex = 6;
            this.cb_showNotice.Text = "撮影時に通知する";
            this.cb_showNotice.UseVisualStyleBackColor = true;
            this.cb_showNotice.CheckedChanged += new System.EventHandler(this.cb_notice_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.cb_thumbnailIsLink);
            this.groupBox4.Controls.Add(this.cb_showNoticeDuringSuccessing);
            this.groupBox4.Controls.Add(this.lb_showTime_unit);
            this.groupBox4.Controls.Add(this.num_showTime);
            this.groupBox4.Controls.Add(this.lb_showTime_title);
            this.groupBox4.Controls.Add(this.cb_showNoticeWithNames);
            this.groupBox4.Controls.Add(this.cb_showNoticeWithThumbnail);
            this.groupBox4.Location = new System.Drawing.Point(15, 209);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(415, 104);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "groupBox4";
            // 
            // cb_thumbnailIsLink
            // 
            this.cb_thumbnailIsLink.AutoSize = true;
            this.cb_thumbnailIsLink.Location = new System.Drawing.Point(208, 62);
            this.cb_thumbnailIsLink.Name = "cb_thumbnailIsLink";
            this.cb_thumbnailIsLink.Size = new System.Drawing.Size(174, 16);
            this.cb_thumbnailIsLink.TabIndex = 7;
            this.cb_thumbnailIsLink.Text = "サムネイルクリックでファイルを開く";
            this.cb_thumbnailIsLink.UseVisualStyleBackColor = true;
            // 
            // cb_showNoticeDuringSuccessing
            // 
            this.cb_showNoticeDuringSuccessing.AutoSize = true;
            this.cb_showNoticeDuringSuccessing.Location = new System.Drawing.Point(188, 84);
            this.cb_showNoticeDuringSuccessing.Name = "cb_showNoticeDuringSuccessing";
            this.cb_showNoticeDuringSuccessing.Size = new System.Drawing.Size(145, 16);
            this.cb_showNoticeDuringSuccessing.TabIndex = 6;
            this.cb_showNoticeDuringSuccessing.Text = "連続撮影時にも通知する";
            this.cb_showNoticeDuringSuccessing.UseVisualStyleBackColor = true;
            // 
            // lb_showTime_unit
            // 
            this.lb_showTime_unit.AutoSize = true;
            this.lb_showTime_unit.Location = new System.Drawing.Point(128, 22);
            this.lb_showTime_unit.Name = "lb_showTime_unit";
            this.lb_showTime_unit.Size = new System.Drawing.Size(31, 12);
            this.lb_showTime_unit.TabIndex = 5;
            this.lb_showTime_unit.Text = "ミリ秒";
            // 
            // num_showTime
            // 
            this.num_showTime.Location = new System.Drawing.Point(71, 20);
            this.num_showTime.Maximum = new decimal(new int[] {
            86400000,
            0,
            0,
            0});
            this.num_showTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_showTime.Name = "num_showTime";
            this.num_showTime.Size = new System.Drawing.Size(51, 19);
            this.num_showTime.TabIndex = 3;
            this.num_showTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.num_showTime.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // lb_showTime_title
            // 
            this.lb_showTime_title.AutoSize = true;
            this.lb_showTime_title.Location = new System.Drawing.Point(6, 22);
            this.lb_showTime_title.Name = "lb_showTime_title";
            this.lb_showTime_title.Size = new System.Drawing.Size(59, 12);
            this.lb_showTime_title.TabIndex = 2;
            this.lb_showTime_title.Text = "表示時間：";
            // 
            // cb_showNoticeWithNames
            // 
            this.cb_showNoticeWithNames.AutoSize = true;
            this.cb_showNoticeWithNames.Location = new System.Drawing.Point(188, 18);
            this.cb_showNoticeWithNames.Name = "cb_showNoticeWithNames";
            this.cb_showNoticeWithNames.Size = new System.Drawing.Size(146, 16);
            this.cb_showNoticeWithNames.TabIndex = 1;
            this.cb_showNoticeWithNames.Text = "保存ファイル名を表示する";
            this.cb_showNoticeWithNames.UseVisualStyleBackColor = true;
            // 
            // cb_showNoticeWithThumbnail
            // 
            this.cb_showNoticeWithThumbnail.AutoSize = true;
            this.cb_showNoticeWithThumbnail.Location = new System.Drawing.Point(188, 40);
            this.cb_showNoticeWithThumbnail.Name = "cb_showNoticeWithThumbnail";
            this.cb_showNoticeWithThumbnail.Size = new System.Drawing.Size(149, 16);
            this.cb_showNoticeWithThumbnail.TabIndex = 0;
            this.cb_showNoticeWithThumbnail.Text = "サムネイル画像を表示する";
            this.cb_showNoticeWithThumbnail.UseVisualStyleBackColor = true;
            this.cb_showNoticeWithThumbnail.CheckedChanged += new System.EventHandler(this.cb_showNoticeWithThumbnail_CheckedChanged);
            // 
            // num_watch_interval
            // 
            this.num_watch_interval.Location = new System.Drawing.Point(71, 18);
            this.num_watch_interval.Maximum = new decimal(new int[] {
            86400000,
            0,
            0,
            0});
            this.num_watch_interval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_watch_interval.Name = "num_watch_interval";
            this.num_watch_interval.Size = new System.Drawing.Size(51, 19);
            this.num_watch_interval.TabIndex = 1;
            this.num_watch_interval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.num_watch_interval.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "監視間隔：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(128, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(31, 12);
            this.label8.TabIndex = 2;
            this.label8.Text = "ミリ秒";
            // 
            // gb_watch
            // 
            this.gb_watch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_watch.Controls.Add(this.label8);
            this.gb_watch.Controls.Add(this.label7);
            this.gb_watch.Controls.Add(this.num_watch_interval);
            this.gb_watch.Location = new System.Drawing.Point(3, 3);
            this.gb_watch.Name = "gb_watch";
            this.gb_watch.Size = new System.Drawing.Size(442, 53);
            this.gb_watch.TabIndex = 3;
            this.gb_watch.TabStop = false;
            this.gb_watch.Text = "キー監視設定";
            // 
            // tb_main_path
            // 
            this.tb_main_path.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_main_path.Location = new System.Drawing.Point(6, 18);
            this.tb_main_path.Name = "tb_main_path";
            this.tb_main_path.Size = new System.Drawing.Size(378, 19);
            this.tb_main_path.TabIndex = 3;
            // 
            // bt_show_main
            // 
            this.bt_show_main.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_show_main.Location = new System.Drawing.Point(390, 16);
            this.bt_show_main.Name = "bt_show_main";
            this.bt_show_main.Size = new System.Drawing.Size(43, 23);
            this.bt_show_main.TabIndex = 4;
            this.bt_show_main.Text = "参照";
            this.bt_show_main.UseVisualStyleBackColor = true;
            this.bt_show_main.Click += new System.EventHandler(this.bt_show_main_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(4, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "保存形式：";
            // 
            // combox_format
            // 
            this.combox_format.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.combox_format.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combox_format.FormattingEnabled = true;
            this.combox_format.Location = new System.Drawing.Point(69, 6);
            this.combox_format.Name = "combox_format";
            this.combox_format.Size = new System.Drawing.Size(376, 20);
            this.combox_format.TabIndex = 1;
            // 
            // cb_ext_lower
            // 
            this.cb_ext_lower.AutoSize = true;
            this.cb_ext_lower.Location = new System.Drawing.Point(222, 140);
            this.cb_ext_lower.Name = "cb_ext_lower";
            this.cb_ext_lower.Size = new System.Drawing.Size(133, 16);
            this.cb_ext_lower.TabIndex = 6;
            this.cb_ext_lower.Text = "拡張子を小文字にする";
            this.cb_ext_lower.UseVisualStyleBackColor = true;
            // 
            // bt_nameRule
            // 
            this.bt_nameRule.Location = new System.Drawing.Point(6, 136);
            this.bt_nameRule.Name = "bt_nameRule";
            this.bt_nameRule.Size = new System.Drawing.Size(210, 23);
            this.bt_nameRule.TabIndex = 5;
            this.bt_nameRule.Text = "ファイル名の書式を設定する";
            this.bt_nameRule.UseVisualStyleBackColor = true;
            this.bt_nameRule.Click += new System.EventHandler(this.bt_nameRule_Click);
            // 
            // gb_save_folder
            // 
            this.gb_save_folder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_save_folder.Controls.Add(this.bt_show_sub);
            this.gb_save_folder.Controls.Add(this.tb_sub_path);
            this.gb_save_folder.Controls.Add(this.cb_save_separately);
            this.gb_save_folder.Controls.Add(this.bt_show_main);
            this.gb_save_folder.Controls.Add(this.tb_main_path);
            this.gb_save_folder.Location = new System.Drawing.Point(6, 32);
            this.gb_save_folder.Name = "gb_save_folder";
            this.gb_save_folder.Size = new System.Drawing.Size(439, 98);
            this.gb_save_folder.TabIndex = 1;
            this.gb_save_folder.TabStop = false;
            this.gb_save_folder.Text = "保存フォルダ";
            // 
            // bt_show_sub
            // 
            this.bt_show_sub.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_show_sub.Location = new System.Drawing.Point(390, 65);
            this.bt_show_sub.Name = "bt_show_sub";
            this.bt_show_sub.Size = new System.Drawing.Size(43, 23);
            this.bt_show_sub.TabIndex = 7;
            this.bt_show_sub.Text = "参照";
            this.bt_show_sub.UseVisualStyleBackColor = true;
            this.bt_show_sub.Click += new System.EventHandler(this.bt_show_sub_Click);
            // 
            // tb_sub_path
            // 
            this.tb_sub_path.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_sub_path.Location = new System.Drawing.Point(20, 67);
            this.tb_sub_path.Name = "tb_sub_path";
            this.tb_sub_path.Size = new System.Drawing.Size(364, 19);
            this.tb_sub_path.TabIndex = 6;
            // 
            // cb_save_separately
            // 
            this.cb_save_separately.AutoSize = true;
            this.cb_save_separately.Checked = true;
            this.cb_save_separately.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_save_separately.Location = new System.Drawing.Point(6, 45);
            this.cb_save_separately.Name = "cb_save_separately";
            this.cb_save_separately.Size = new System.Drawing.Size(168, 16);
            this.cb_save_separately.TabIndex = 5;
            this.cb_save_separately.Text = "元画像は別の場所に保存する";
            this.cb_save_separately.UseVisualStyleBackColor = true;
            this.cb_save_separately.CheckedChanged += new System.EventHandler(this.cb_save_separately_CheckedChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tab_setting);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.bt_end);
            this.splitContainer1.Panel2.Controls.Add(this.bt_cancel);
            this.splitContainer1.Panel2.Controls.Add(this.bt_set);
            this.splitContainer1.Size = new System.Drawing.Size(456, 454);
            this.splitContainer1.SplitterDistance = 420;
            this.splitContainer1.TabIndex = 7;
            // 
            // tab_setting
            // 
            this.tab_setting.Controls.Add(this.tab_capture);
            this.tab_setting.Controls.Add(this.tab_key);
            this.tab_setting.Controls.Add(this.tab_file);
            this.tab_setting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_setting.Location = new System.Drawing.Point(0, 0);
            this.tab_setting.Name = "tab_setting";
            this.tab_setting.SelectedIndex = 0;
            this.tab_setting.Size = new System.Drawing.Size(456, 420);
            this.tab_setting.TabIndex = 0;
            // 
            // tab_capture
            // 
            this.tab_capture.Controls.Add(this.gb_caputure);
            this.tab_capture.Controls.Add(this.gb_window);
            this.tab_capture.Location = new System.Drawing.Point(4, 22);
            this.tab_capture.Name = "tab_capture";
            this.tab_capture.Padding = new System.Windows.Forms.Padding(3);
            this.tab_capture.Size = new System.Drawing.Size(448, 394);
            this.tab_capture.TabIndex = 0;
            this.tab_capture.Text = "キャプチャ設定";
            this.tab_capture.UseVisualStyleBackColor = true;
            // 
            // tab_key
            // 
            this.tab_key.Controls.Add(this.gb_key_setting);
            this.tab_key.Controls.Add(this.gb_watch);
            this.tab_key.Location = new System.Drawing.Point(4, 22);
            this.tab_key.Name = "tab_key";
            this.tab_key.Padding = new System.Windows.Forms.Padding(3);
            this.tab_key.Size = new System.Drawing.Size(448, 394);
            this.tab_key.TabIndex = 1;
            this.tab_key.Text = "スクリーンショットキー設定";
            this.tab_key.UseVisualStyleBackColor = true;
            // 
            // gb_key_setting
            // 
            this.gb_key_setting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_key_setting.Controls.Add(this.label1);
            this.gb_key_setting.Controls.Add(this.com_keys);
            this.gb_key_setting.Controls.Add(this.gb_mod_key);
            this.gb_key_setting.Location = new System.Drawing.Point(3, 62);
            this.gb_key_setting.Name = "gb_key_setting";
            this.gb_key_setting.Size = new System.Drawing.Size(442, 66);
            this.gb_key_setting.TabIndex = 4;
            this.gb_key_setting.TabStop = false;
            this.gb_key_setting.Text = "キー設定";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(238, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "+";
            // 
            // gb_mod_key
            // 
            this.gb_mod_key.Controls.Add(this.cb_win);
            this.gb_mod_key.Controls.Add(this.cb_alt);
            this.gb_mod_key.Controls.Add(this.cb_ctrl);
            this.gb_mod_key.Controls.Add(this.cb_shift);
            this.gb_mod_key.Location = new System.Drawing.Point(3, 18);
            this.gb_mod_key.Name = "gb_mod_key";
            this.gb_mod_key.Size = new System.Drawing.Size(229, 44);
            this.gb_mod_key.TabIndex = 1;
            this.gb_mod_key.TabStop = false;
            this.gb_mod_key.Text = "修飾キー";
            // 
            // tab_file
            // 
            this.tab_file.Controls.Add(this.label9);
            this.tab_file.Controls.Add(this.combox_format);
            this.tab_file.Controls.Add(this.bt_nameRule);
            this.tab_file.Controls.Add(this.gb_save_folder);
            this.tab_file.Controls.Add(this.cb_ext_lower);
            this.tab_file.Location = new System.Drawing.Point(4, 22);
            this.tab_file.Name = "tab_file";
            this.tab_file.Padding = new System.Windows.Forms.Padding(3);
            this.tab_file.Size = new System.Drawing.Size(448, 394);
            this.tab_file.TabIndex = 2;
            this.tab_file.Text = "保存設定";
            this.tab_file.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(456, 454);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "Form1";
            this.Text = "艦撮 - 設定";
            this.contextMenuStrip1.ResumeLayout(false);
            this.gb_window.ResumeLayout(false);
            this.gb_window.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_height)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_width)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gb_succession_setting.ResumeLayout(false);
            this.gb_succession_setting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_shot_interval)).EndInit();
            this.gb_caputure.ResumeLayout(false);
            this.gb_caputure.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_showTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_watch_interval)).EndInit();
            this.gb_watch.ResumeLayout(false);
            this.gb_watch.PerformLayout();
            this.gb_save_folder.ResumeLayout(false);
            this.gb_save_folder.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tab_setting.ResumeLayout(false);
            this.tab_capture.ResumeLayout(false);
            this.tab_key.ResumeLayout(false);
            this.gb_key_setting.ResumeLayout(false);
            this.gb_key_setting.PerformLayout();
            this.gb_mod_key.ResumeLayout(false);
            this.gb_mod_key.PerformLayout();
            this.tab_file.ResumeLayout(false);
            this.tab_file.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Owner of the tray icon, menu and tooltip, handed to their constructors.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The only visible UI while the form is hidden; its menu reaches every command.
        /// </summary>
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_end;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

        private System.Windows.Forms.Button bt_set;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_openSetting;
        private System.Windows.Forms.Button bt_end;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Free text or a picked title; the text is the title used to find the capture target.
        /// </summary>
        private System.Windows.Forms.ComboBox com_window;
        private System.Windows.Forms.GroupBox gb_window;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown num_height;
        private System.Windows.Forms.Label lb_height;
        private System.Windows.Forms.Label lb_width;
        private System.Windows.Forms.NumericUpDown num_width;
        private System.Windows.Forms.CheckBox cb_save_with_base;
        private System.Windows.Forms.Label lb_triming1;
        private System.Windows.Forms.Button bt_bgcolor;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox cb_auto_triming;
        private System.Windows.Forms.CheckBox cb_onlyActive;
        private System.Windows.Forms.GroupBox gb_succession_setting;
        private System.Windows.Forms.Label lb_shotinterval_unit;
        /// <summary>
        /// Run period in ms, 1 to 86400000; below 40 with notices during runs, InputValueCheck asks
        /// before applying.
        /// </summary>
        private System.Windows.Forms.NumericUpDown num_shot_interval;
        private System.Windows.Forms.Label lb_shotinterval_title;
        private System.Windows.Forms.RadioButton rb_suc_next;
        private System.Windows.Forms.RadioButton rb_suc_while;
        private System.Windows.Forms.CheckBox cb_succession;
        private System.Windows.Forms.GroupBox gb_caputure;
        /// <summary>
        /// Polling period in ms for the key-watch timer, 1 to 86400000.
        /// </summary>
        private System.Windows.Forms.NumericUpDown num_watch_interval;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox gb_watch;
        private System.Windows.Forms.TextBox tb_main_path;
        private System.Windows.Forms.Button bt_show_main;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// DropDownList of lowercased encoder descriptions, the keys of codecName_List.
        /// </summary>
        private System.Windows.Forms.ComboBox combox_format;
        private System.Windows.Forms.CheckBox cb_ext_lower;
        private System.Windows.Forms.Button bt_nameRule;
        private System.Windows.Forms.GroupBox gb_save_folder;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TabControl tab_setting;
        private System.Windows.Forms.TabPage tab_capture;
        private System.Windows.Forms.TabPage tab_key;
        private System.Windows.Forms.TabPage tab_file;
        private System.Windows.Forms.GroupBox gb_key_setting;
        private System.Windows.Forms.GroupBox gb_mod_key;
        private System.Windows.Forms.CheckBox cb_win;
        private System.Windows.Forms.CheckBox cb_alt;
        private System.Windows.Forms.CheckBox cb_ctrl;
        private System.Windows.Forms.CheckBox cb_shift;
        /// <summary>
        /// Its index matches KeyStatus.MAIN_KEY_KEYS, which GetKeys reads by SelectedIndex.
        /// </summary>
        private System.Windows.Forms.ComboBox com_keys;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cb_showNotice;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox cb_showNoticeDuringSuccessing;
        private System.Windows.Forms.Label lb_showTime_unit;
        private System.Windows.Forms.NumericUpDown num_showTime;
        private System.Windows.Forms.Label lb_showTime_title;
        private System.Windows.Forms.CheckBox cb_showNoticeWithNames;
        private System.Windows.Forms.CheckBox cb_showNoticeWithThumbnail;
        private System.Windows.Forms.Button bt_show_sub;
        private System.Windows.Forms.TextBox tb_sub_path;
        private System.Windows.Forms.CheckBox cb_save_separately;
        private System.Windows.Forms.CheckBox cb_thumbnailIsLink;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_help;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_about;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_openMainFolder;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_openSubFolder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

        #endregion


        /// <summary>
        /// Matches KeyStatus.IsPushedTargetKeys, so KeyWatch can call it through Invoke.
        /// </summary>
        private delegate bool GetKeyStateDelegate(bool withShift, bool withCtrl, bool withAlt, bool withWin, Keys mainKey);
        /// <summary>
        /// Wraps NoticeForm.CloseForm for Invoke from pool threads.
        /// </summary>
        private delegate void NoticeCloseDelegate();
        /// <summary>
        /// Wraps ShowNotice for Invoke from the capture threads.
        /// </summary>
        private delegate void ShowNoticeDelegate();
        
    }
}
