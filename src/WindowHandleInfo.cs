using System;
using System.Runtime.InteropServices;

namespace KanColleScreenShot
{
    /// <summary>
    /// ウィンドウハンドルに関する情報を取得します
    /// </summary>
    public class WindowHandleInfo
    {
        [DllImport("user32.dll")]
        private static extern bool IsWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// ハンドルが有効なウィンドウを指しているかを調べます
        /// </summary>
        public static bool IsExist(IntPtr hWnd)
        {
            return hWnd != IntPtr.Zero && IsWindow(hWnd);
        }

        /// <summary>
        /// アクティブなウィンドウのハンドルを返します
        /// </summary>
        public static IntPtr GetActiveWindowHandle()
        {
            return GetForegroundWindow();
        }
    }
}
