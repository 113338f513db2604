/*
 * Provides a modal dialog for choosing a screenshot hotkey: any of Shift, Ctrl, Alt and Windows
 * plus one main key from a combo box. A constructor takes either a key array or explicit flags;
 * the array form is reduced to flags, and both fill the controls. OK stores the control state in
 * fields, which the properties and GetKeys then report; Cancel leaves the fields alone.
 */
using System;
using System.Windows.Forms;

namespace KanColleScreenShot
{
    public partial class KeySetForm : Form
    {
        /// <summary>
        /// These fields change only in bt_ok_Click. Until OK is pressed they hold these defaults,
        /// not the values passed to the constructor.
        /// </summary>
        private bool shift = false;
        private bool ctrl = false;
        private bool alt = false;
        private bool win = false;
        private Keys main = Keys.Snapshot;

        public KeySetForm(Keys[] keys)
        {
            InitializeComponent();

            PrivateInit(keys);
        }

        public KeySetForm(bool shift, bool ctrl, bool alt, bool win, Keys main)
        {
            InitializeComponent();

            PrivateInit(shift, ctrl, alt, win, main);
        }


        /// <summary>
        /// キーセットを設定します
        /// </summary>
        /// <param name="keys"></param>
        private void PrivateInit(Keys[] keys)
        {
            // These locals shadow the fields, so this method fills only the controls.
            bool shift = false;
            bool ctrl = false;
            bool alt = false;
            bool win = false;
            Keys main = Keys.Snapshot;

            // A modifier counts as set when any key in its KeyStatus group appears in the array.
            foreach (Keys i in KeyStatus.SHIFT_KEYS)
                shift |= Array.IndexOf<Keys>(keys, i) >= 0;
            foreach (Keys i in KeyStatus.CTRL_KEYS)
                ctrl |= Array.IndexOf<Keys>(keys, i) >= 0;
            foreach (Keys i in KeyStatus.ALT_KEYS)
                alt |= Array.IndexOf<Keys>(keys, i) >= 0;
            foreach (Keys i in KeyStatus.WIN_KEYS)
                win |= Array.IndexOf<Keys>(keys, i) >= 0;
            // When several main keys are present, the last one in MAIN_KEY_KEYS wins; with none,
            // Snapshot stays.
            foreach (Keys i in KeyStatus.MAIN_KEY_KEYS)
                if (Array.IndexOf<Keys>(keys, i) >= 0)
                    main = i;

            PrivateInit(shift, ctrl, alt, win, main);
        }

        /// <summary>
        /// キーセットを設定します
        /// </summary>
        /// <param name="shift"></param>
        /// <param name="ctrl"></param>
        /// <param name="alt"></param>
        /// <param name="win"></param>
        /// <param name="main"></param>
        private void PrivateInit(bool shift, bool ctrl, bool alt, bool win, Keys main)
        {
            int main_index = -1;
            com_keys.Items.Clear();
            // MAIN_KEY_NAMES and MAIN_KEY_KEYS are read by the same index, so the combo index
            // later maps straight back to a key.
            for (int i = 0; i < KeyStatus.MAIN_KEY_NAMES.Count; i++)
            {
                com_keys.Items.Add(KeyStatus.MAIN_KEY_NAMES[i]);
                if (main == KeyStatus.MAIN_KEY_KEYS[i])
                    main_index = i;
            }

            // A main key missing from the list leaves nothing selected, so OK will refuse until
            // the user picks one.
            if (main_index >= 0)
                com_keys.SelectedIndex = main_index;
            cb_shift.Checked = shift;
            cb_ctrl.Checked = ctrl;
            cb_alt.Checked = alt;
            cb_win.Checked = win;
        }

        /// <summary>
        /// OKボタンが押されたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_ok_Click(object sender, EventArgs e)
        {
            if (com_keys.SelectedIndex >= 0)
            {
                shift = cb_shift.Checked;
                ctrl = cb_ctrl.Checked;
                alt = cb_alt.Checked;
                win = cb_win.Checked;
                // The selected index is turned back into a key through the parallel MAIN_KEY_KEYS
                // list.
                main = KeyStatus.MAIN_KEY_KEYS[com_keys.SelectedIndex];

                this.DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show("適切なキーが選択されていません", "警告", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// キャンセルボタンが押されたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Shiftキーを使用する場合はtrue
        /// </summary>
        public bool WithShiftKey
        {
            get
            {
                return shift;
            }
        }

        /// <summary>
        /// Ctrlキーを使用する場合はtrue
        /// </summary>
        public bool WithCtrlKey
        {
            get
            {
                return ctrl;
            }
        }

        /// <summary>
        /// Altキーを使用する場合はtrue
        /// </summary>
        public bool WithAltKey
        {
            get
            {
                return alt;
            }
        }
        
        /// <summary>
        /// Winキーを使用する場合はtrue
        /// </summary>
        public bool WithWinKey
        {
            get
            {
                return win;
            }
        }
        
        /// <summary>
        /// メインキーを返します
        /// </summary>
        public Keys MainKey
        {
            get
            {
                return main;
            }
        }

        /// <summary>
        /// The array holds the main key plus one entry per set modifier, so its length is 1 to 5.
        /// </summary>
        public Keys[] GetKeys()
        {
            int num = 1;
            if (shift)
                num++;
            if (ctrl)
                num++;
            if (alt)
                num++;
            if (win)
                num++;

            Keys[] ret = new Keys[num];

            // Modifiers come first, in the order Shift, Ctrl, Alt, Windows, each taken as the
            // first key of its KeyStatus group. Example: Shift and Alt with Snapshot give
            // SHIFT_KEYS[0], ALT_KEYS[0], Snapshot.
            num = 0;
            if (shift)
                ret[num++] = KeyStatus.SHIFT_KEYS[0];
            if (ctrl)
                ret[num++] = KeyStatus.CTRL_KEYS[0];
            if (alt)
                ret[num++] = KeyStatus.ALT_KEYS[0];
            if (win)
                ret[num++] = KeyStatus.WIN_KEYS[0];
            // The main key always fills the last slot, so the array-based constructor can read it
            // back.
            ret[num] = main;

            return ret;
            
        }
    }
}
