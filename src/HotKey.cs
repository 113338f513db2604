/*
 * Wraps the Win32 RegisterHotKey and UnregisterHotKey calls for one key combination bound to one
 * window handle. A constructor or SetHotKeys stores the modifier flags and key through SetKeys,
 * which also derives the hotkey id and a packed lParam. Register then passes the stored handle,
 * id, modifiers and key to Windows, and Unregister releases the same id. The isRegistered flag
 * orders these calls: keys can change and Register can proceed only while nothing is registered,
 * and Unregister proceeds only while something is.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace KanColleScreenShot
{
	public class HotKey
	{
		/// <summary>Alt</summary>
		public const uint MOD_ALT = 0x0001;
		/// <summary>Control</summary>
		public const uint MOD_CONTROL = 0x0002;
		/// <summary>Shift</summary>
		public const uint MOD_SHIFT = 0x0004;
		/// <summary>Windows</summary>
		public const uint MOD_WIN = 0x0008;
		/// <summary>KeyRepeat move off</summary>
		public const uint MOD_NOREPEAT = 0x4000;

		/// <summary>ホットキーをセットするハンドル</summary>
		readonly IntPtr handle;
		/// <summary>ホットキーの装飾キー</summary>
		uint hotKeyModifiers = 0;
		/// <summary>ホットキーのキー文字コード</summary>
		uint hotKeyKey = 0;
		/// <summary>ホットキーのidentifier</summary>
		int hotKeyId = 0;
		/// <summary>装飾キーとキー文字コードを1つにまとめたもの</summary>
		IntPtr hotKeyLParam;
		/// <summary>ホットキーがセットされているかの判定フラグ</summary>
		bool isRegistered = false;

		/// <summary>
		/// ホットキーを監視対象のハンドルにセットします
		/// </summary>
		/// <param name="hWnd">hotkeyを発生させる対象のウィンドウハンドル</param>
		/// <param name="id">hotkeyを識別するためのID</param>
		/// <param name="fsModifiers">hotkeyにセットする装飾キー</param>
		/// <param name="vk">hotkey設定する装飾キー以外のキー</param>
		[DllImport("user32.dll", EntryPoint = "RegisterHotKey", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool RegisterHotKey(IntPtr hWnd, int id,
			uint fsModifiers, uint vk);

		/// <summary>
		/// RegisterHotKeyで登録したホットキーを削除します。<br />
		/// これをしておかないとアプリケーション終了後もホットキードライバにセットされたままになります。
		/// </summary>
		/// <param name="hWnd">unregisterするプロセスのハンドル</param>
		/// <param name="id">ホットキーのID</param>
		[DllImport("user32.dll", EntryPoint = "UnregisterHotKey", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

		/// <summary>
		/// コンストラクタ 単一装飾キーか単一装飾キー無しに対応
		/// </summary>
		/// <param name="handle">ハンドル</param>
		/// <param name="modifier">装飾キー</param>
		/// <param name="key">キー</param>
		public HotKey(IntPtr handle, uint modifier, Keys key)
		{
			this.handle = handle;
			isRegistered = false;
			SetKeys(modifier, key);
		}

		/// <summary>
		/// 複数装飾キー対応コンストラクタ
		/// </summary>
		/// <param name="handle">ハンドル</param>
		/// <param name="modifier">装飾キー</param>
		/// <param name="key">装飾キー以外のキー</param>
		public HotKey(IntPtr handle, Keys[] modifier, Keys key)
		{
			this.handle = handle;
			isRegistered = false;
			SetKeys(modifier, key);
		}

		/// <summary>
		/// ホットキーをセットする
		/// </summary>
		public bool Register(uint modifier, Keys key)
		{
			// A registered object refuses new keys and returns false without changing anything;
			// call Unregister first to switch combinations.
			if (isRegistered)
			{
				return false;
			}
			SetKeys(modifier, key);
			// The flag follows the Win32 result, so after a failure the object stays unregistered
			// and Register can be retried.
			isRegistered = RegisterHotKey(handle, hotKeyId, hotKeyModifiers, hotKeyKey);
			return isRegistered;
		}

		/// <summary>
		/// ホットキーをセットする
		/// </summary>
		public bool Register()
		{
			if (isRegistered)
			{
				return false;
			}
			isRegistered = RegisterHotKey(handle, hotKeyId, hotKeyModifiers, hotKeyKey);
			return isRegistered;
		}

		/// <summary>
		/// ホットキーを登録する.(生成時にパラメータを渡すコンストラクタの代わりに利用することを想定)
		/// </summary>
		/// <param name="modifier">装飾キー</param>
		/// <param name="key">キー</param>
		/// <returns>登録に成功したか</returns>
		public bool SetHotKeys(uint modifier, Keys key)
		{
			if (isRegistered)
			{
				return false;
			}
			SetKeys(modifier, key);
			return true;
		}

		/// <summary>
		/// ホットキーをセットする
		/// </summary>
		private void SetKeys(uint modifier, Keys key)
		{
			hotKeyModifiers = modifier;
			hotKeyKey = Convert.ToUInt32(key);
			// The modifiers sit above the low byte of the key: Ctrl (2) with Keys.Snapshot (44)
			// gives 2*256 | 44 = 556, so each combination gets its own id while key codes stay
			// below 256.
			hotKeyId = Convert.ToInt32(hotKeyModifiers * 256 | hotKeyKey);
			// The low word holds the modifiers and the high word the virtual key, as in a
			// WM_HOTKEY lParam: Ctrl with Snapshot gives 0x002C0002.
			hotKeyLParam = new IntPtr(hotKeyModifiers | (uint)key * 65536);
		}

		/// <summary>
		/// Only entries equal to Keys.Alt, Keys.Control, Keys.Shift, LWin or RWin set a flag; other
		/// entries in the array are ignored.
		/// </summary>
		private void SetKeys(Keys[] modifier, Keys key)
		{
			uint mod = 0;
			if (Array.IndexOf(modifier, Keys.Alt) >= 0)
			{
				mod |= MOD_ALT;
			}
			if (Array.IndexOf(modifier, Keys.Control) >= 0)
			{
				mod |= MOD_CONTROL;
			}
			if (Array.IndexOf(modifier, Keys.Shift) >= 0)
			{
				mod |= MOD_SHIFT;
			}
			if (Array.IndexOf(modifier, Keys.LWin) >= 0 || Array.IndexOf(modifier, Keys.RWin) >= 0)
			{
				mod |= MOD_WIN;
			}
			SetKeys(mod, key);
		}

		/// <summary>
		/// ホットキーを登録解除する
		/// </summary>
		public bool Unregister()
		{
			if (!isRegistered)
			{
				return false;
			}
			// UnregisterHotKey returns true on success, so the flag clears and true comes back
			// only when Windows released the id.
			isRegistered = !UnregisterHotKey(handle, hotKeyId);
			return !isRegistered;
		}

		#region プロパティ

		/// <summary>
		/// ホットキーをセットするウィンドウハンドル
		/// </summary>
		public IntPtr Handle
		{
			get
			{
				return handle;
			}
		}

		/// <summary>
		/// ホットキーの装飾キー
		/// </summary>
		public uint HotKeyModifiers
		{
			get
			{
				return hotKeyModifiers;
			}
		}

		/// <summary>
		/// 装飾キー以外のキー
		/// </summary>
		public Keys HotKeyKey
		{
			get
			{
				return (Keys)hotKeyKey;
			}
		}

		/// <summary>
		/// ホットキーのID
		/// </summary>
		public int HotKeyId
		{
			get
			{
				return hotKeyId;
			}
		}

		/// <summary>
		/// 全てのキーの情報が格納されたパラメータ
		/// </summary>
		public IntPtr HotKeyLParam
		{
			get
			{
				return hotKeyLParam;
			}
		}
		#endregion
	}
}
