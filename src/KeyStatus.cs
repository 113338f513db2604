using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace KanColleScreenShot
{
    /// <summary>
    /// The keys a screenshot key may be made of, and the state of the keyboard. Every listed key is
    /// a key code below 256, since Settings stores each key in one byte. Element 0 of each modifier
    /// list is the key that GetKeys stores for that modifier.
    /// </summary>
    public class KeyStatus
    {
        [DllImport("user32.dll")]
        private static extern short GetAsyncKeyState(int vKey);

        /// <summary>Shiftキー</summary>
        public static readonly ReadOnlyCollection<Keys> SHIFT_KEYS = Array.AsReadOnly(
            new Keys[] { Keys.ShiftKey, Keys.LShiftKey, Keys.RShiftKey });
        /// <summary>Ctrlキー</summary>
        public static readonly ReadOnlyCollection<Keys> CTRL_KEYS = Array.AsReadOnly(
            new Keys[] { Keys.ControlKey, Keys.LControlKey, Keys.RControlKey });
        /// <summary>Altキー</summary>
        public static readonly ReadOnlyCollection<Keys> ALT_KEYS = Array.AsReadOnly(
            new Keys[] { Keys.Menu, Keys.LMenu, Keys.RMenu });
        /// <summary>Windowsキー</summary>
        public static readonly ReadOnlyCollection<Keys> WIN_KEYS = Array.AsReadOnly(
            new Keys[] { Keys.LWin, Keys.RWin });
        /// <summary>修飾キー以外のキー MAIN_KEY_NAMESとインデックスで対応</summary>
        public static readonly ReadOnlyCollection<Keys> MAIN_KEY_KEYS = Array.AsReadOnly(
            new Keys[] { Keys.Snapshot,
            /* ファンクションキー */ Keys.F1, Keys.F2, Keys.F3, Keys.F4, Keys.F5, Keys.F6,
            Keys.F7, Keys.F8, Keys.F9, Keys.F10, Keys.F11, Keys.F12,
            /* 英字 */ Keys.A, Keys.B, Keys.C, Keys.D, Keys.E, Keys.F, Keys.G, Keys.H, Keys.I,
            Keys.J, Keys.K, Keys.L, Keys.M, Keys.N, Keys.O, Keys.P, Keys.Q, Keys.R, Keys.S,
            Keys.T, Keys.U, Keys.V, Keys.W, Keys.X, Keys.Y, Keys.Z,
            /* 数字 */ Keys.D0, Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.D6, Keys.D7,
            Keys.D8, Keys.D9 });
        /// <summary>com_keysに表示するキーの名前 MAIN_KEY_KEYSとインデックスで対応</summary>
        public static readonly ReadOnlyCollection<String> MAIN_KEY_NAMES = Array.AsReadOnly(
            new String[] { "PrintScreen",
            /* ファンクションキー */ "F1", "F2", "F3", "F4", "F5", "F6",
            "F7", "F8", "F9", "F10", "F11", "F12",
            /* 英字 */ "A", "B", "C", "D", "E", "F", "G", "H", "I",
            "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S",
            "T", "U", "V", "W", "X", "Y", "Z",
            /* 数字 */ "0", "1", "2", "3", "4", "5", "6", "7",
            "8", "9" });

        /// <summary>
        /// 指定されたキーの組み合わせが押されているかを調べます
        /// </summary>
        /// <returns>メインキーが押されていて、各修飾キーの押下状態が指定通りならtrue</returns>
        public static bool IsPushedTargetKeys(bool withShift, bool withCtrl, bool withAlt, bool withWin, Keys mainKey)
        {
            return IsPushed(mainKey)
                && IsPushedAny(SHIFT_KEYS) == withShift
                && IsPushedAny(CTRL_KEYS) == withCtrl
                && IsPushedAny(ALT_KEYS) == withAlt
                && IsPushedAny(WIN_KEYS) == withWin;
        }

        private static bool IsPushedAny(ReadOnlyCollection<Keys> keys)
        {
            foreach (Keys k in keys)
                if (IsPushed(k))
                    return true;
            return false;
        }

        /// <summary>
        /// GetAsyncKeyState sets the high bit while the key is down, whichever window has the focus.
        /// </summary>
        private static bool IsPushed(Keys key)
        {
            return (GetAsyncKeyState((int)key) & 0x8000) != 0;
        }
    }
}
