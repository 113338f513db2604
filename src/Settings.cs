/*
 * Holds capture, file naming, hotkey and notification settings and converts them to and from a
 * versioned binary record. GetSettingBinary writes a four-byte version and then one entry per
 * setting, each a one-byte Params tag, a four-byte length and the value bytes.
 * SetSettingFromBinary walks that layout, dispatches on each tag to a typed reader and overwrites
 * fields in place. The name-rule and screenshot-key properties and the loader keep derived flags
 * in step through FormatStringConvert.CheckFormatString and ConvertKeys. A load succeeds only with
 * exactly MAXIMUM_NUMBER_OF_SAVE_PARAMETERS entries, counting defaults supplied for an older file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace KanColleScreenShot
{
	public class Settings
	{
		/// <summary>バージョン番号</summary>
		const int VERSION = 1100;

		#region [privateフィールド群]
		/// <summary>対象のウィンドウハンドル</summary>
		IntPtr windowHandle = IntPtr.Zero;
		/// <summary>対象ウィンドウの名称</summary>
		string title = "";
		/// <summary>トリミングを行うか</summary>
		bool autoTriming = true;
		/// <summary>ファイル名規則の保存</summary>
		bool mainNameRuleWithDT = true;
		/// <summary>ファイル名規則の保存</summary>
		bool subNameRuleWithDT = true;
		/// <summary>ファイル名規則の保存</summary>
		bool mainNameRuleWithNum = false;
		/// <summary>ファイル名規則の保存</summary>
		bool subNameRuleWithNum = false;
		/// <summary>透過色の保存</summary>
		Color bgColor = Color.White;
		#region [信号]
		/// <summary>情報出力の有無</summary>
		bool showNotice = true;
		/// <summary>サムネイル設定の保存</summary>
		bool showNoticeWithThumbnail = true;
		/// <summary>サムネイルはリンクになっているか</summary>
		bool thumbnailIsLink = true;
		/// <summary>ファイル名の表示を行うか</summary>
		bool showNoticeWithNames = true;
		/// <summary>通知時間(ミリ秒)</summary>
		long showNoticeTime = 1000;
		/// <summary>通知を行うか？</summary>
		bool showNoticeDuringSuccessing = false;
		#endregion

		#region [撮影方法]
		/// <summary>撮影対象ウィンドウがアクティブであるときのみ撮影するか？</summary>
		bool activeOnly = true;
		/// <summary>連続撮影を行うか？</summary>
		bool successionShot = false;
		/// <summary>連続撮影の種類</summary>
		ShotType shotType;
		/// <summary>連続撮影の間隔</summary>
		long shotInterval = 100;
		#endregion

		#region [保存するファイルについて]
		/// <summary>拡張子の保存</summary>
		string extension = "bmp";
		/// <summary>ベース画像を保存するかどうか</summary>
		bool saveBase = false;
		/// <summary>保存された画像のファイルパス　通知に利用</summary>
		string mainPath;
		/// <summary>基底と成る画像が保存された画像のファイルパス　通知に利用</summary>
		string subPath;
		/// <summary>通常の画像と基底画像を別のフォルダに保存するかどうか</summary>
		bool saveSeparately = false;
		/// <summary>メインとなる画像の名前の規則の保存</summary>
		string mainNameRule = @"kanss_\4y-\2M-\2d_\2H-\2m-\2s-\3f";
		/// <summary>基底となる画像の名前の規則の保存</summary>
		string subNameRule = @"kanss_\4y-\2M-\2d_\2H-\2m-\2s-\3f_original";
		/// <summary>保存画像形式の保存</summary>
		ImageCodecInfo format;
		#endregion

		#region [キーの登録について]
		/// <summary>スクリーンショット取得キーの保存</summary>
		Keys[] screenshotKey = new Keys[] { Keys.Snapshot };
		/// <summary>ウォッチャーの間隔、品質と時間のバランスをとる</summary>
		long watchInterval = 10;
		/// <summary>スクリーンショットキーにシフトを含むか</summary>
		bool keyWithShift = false;
		/// <summary>スクリーンショットキーにCtrlを含むか</summary>
		bool keyWithCtrl = false;
		/// <summary>スクリーンショットキーにアルトを含むか</summary>
		bool keyWithAlt = false;
		/// <summary>スクリーンショットキーにウィンドウキーを含むか</summary>
		bool keyWithWin = false;
		/// <summary>スクリーンショットキーから実行キーを分離する</summary>
		Keys mainKey = Keys.Snapshot;
		#endregion

		#region [撮影サイズ]
		/// <summary>撮影範囲の幅</summary>
		int width = 800;
		/// <summary>撮影範囲の高さ</summary>
		int height = 480;
		#endregion
		#endregion

		#region [各種定数(コンストラクト, 変換, 保存, 読み込み用)]
		/// <summary>色合いの最大値　R,G,B,Aで4</summary>
		const int COLOR_SIZE = 4;
		/// <summary>
		/// Equals the number of entries GetSettingBinary writes; SetSettingFromBinary reads at most
		/// this many and accepts a record only when the count reaches it.
		/// </summary>
		const int MAXIMUM_NUMBER_OF_SAVE_PARAMETERS = 24;
		#endregion

		/// <summary>
		/// Both image folders default to a screenshot folder beside the executable, so the sub path
		/// matches the main path until it is set separately.
		/// </summary>
		public Settings()
		{
			mainPath = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "screenshot";
			subPath = mainPath;
		}

		#region [プロパティ]
		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		public bool ActiveOnly
		{
			get { return activeOnly; }
			set { activeOnly = value; }
		}

		public bool AutoTriming
		{
			get { return autoTriming; }
			set { autoTriming = value; }
		}

		public Color BackgroundColor
		{
			get { return bgColor; }
			set { bgColor = value; }
		}

		public bool SaveBase
		{
			get { return saveBase; }
			set { saveBase = value; }
		}

		public bool SuccessionShot
		{
			get { return successionShot; }
			set { successionShot = value; }
		}

		public ShotType SuccessionType
		{
			get { return shotType; }
			set { shotType = value; }
		}

		public long ShotInterval
		{
			get { return shotInterval; }
			set { shotInterval = value; }
		}

		public ImageCodecInfo Format
		{
			get { return format; }
			set { format = value; }
		}

		public string Extension
		{
			get { return extension; }
			set { extension = value; }
		}

		public string MainImagePath
		{
			get { return mainPath; }
			set { mainPath = value; }
		}

		public string SubImagePath
		{
			get { return subPath; }
			set { subPath = value; }
		}

		public bool SaveSeparately
		{
			get { return saveSeparately; }
			set { saveSeparately = value; }
		}

		public long WatchInterval
		{
			get { return watchInterval; }
			set { watchInterval = value; }
		}

		public string MainNameRule
		{
			get { return mainNameRule; }
			set
			{
				// The rule is kept only if FormatStringConvert.CheckFormatString accepts it; the
				// same call receives the date and number flags by reference, which
				// MainNameRuleWithDT and MainNameRuleWithNum expose. SubNameRule works the same
				// way.
				if (FormatStringConvert.CheckFormatString(value, ref mainNameRuleWithDT, ref mainNameRuleWithNum))
				{
					mainNameRule = value;
				}
			}
		}

		public string SubNameRule
		{
			get { return subNameRule; }
			set
			{
				if (FormatStringConvert.CheckFormatString(value, ref subNameRuleWithDT, ref subNameRuleWithNum))
				{
					subNameRule = value;
				}
			}
		}

		public Keys[] ScreenShotKey
		{
			get { return screenshotKey; }
			set
			{
				// The array is stored even when ConvertKeys finds no main key; in that case the
				// Shift, Ctrl, Alt and Win flags and MainKey keep their earlier values.
				screenshotKey = value;
				ConvertKeys(value, ref keyWithShift, ref keyWithCtrl, ref keyWithAlt, ref keyWithWin, ref mainKey);
			}
		}

		public IntPtr WindowHandle
		{
			get { return windowHandle; }
			set { windowHandle = value; }
		}

		public int Height
		{
			get { return height; }
			set { height = value; }
		}

		public int Width
		{
			get { return width; }
			set { width = value; }
		}

		public bool MainNameRuleWithDT
		{
			get { return mainNameRuleWithDT; }
		}

		public bool MainNameRuleWithNum
		{
			get { return mainNameRuleWithNum; }
		}

		public bool SubNameRuleWithDT
		{
			get { return subNameRuleWithDT; }
		}

		public bool SubNameRuleWithNum
		{
			get { return subNameRuleWithNum; }
		}

		public bool WithShift
		{
			get { return keyWithShift; }
		}

		public bool WithCtrl
		{
			get { return keyWithCtrl; }
		}

		public bool WithAlt
		{
			get { return keyWithAlt; }
		}

		public bool WithWin
		{
			get { return keyWithWin; }
		}

		public Keys MainKey
		{
			get { return mainKey; }
		}

		public bool ShowNotice
		{
			get { return showNotice; }
			set { showNotice = value; }
		}

		public bool ShowNoticeWithThumbnail
		{
			get { return showNoticeWithThumbnail; }
			set { showNoticeWithThumbnail = value; }
		}

		public bool ThumbnailIsLink
		{
			get { return thumbnailIsLink; }
			set { thumbnailIsLink = value; }
		}

		public bool ShowNoticeWithNames
		{
			get { return showNoticeWithNames; }
			set { showNoticeWithNames = value; }
		}

		public bool ShowNoticeDuringSuccessing
		{
			get { return showNoticeDuringSuccessing; }
			set { showNoticeDuringSuccessing = value; }
		}

		public long ShowNoticeTime
		{
			get { return showNoticeTime; }
			set { showNoticeTime = value; }
		}
		#endregion

		/// <summary>
		/// Every writer emits one tag byte, a four-byte length from BitConverter, then the value;
		/// for example "abc" gets length 6 followed by its six UTF-16 bytes, and an empty string
		/// writes only a zero length.
		/// </summary>
		private static byte[] GetByteArray(Params type, string value)
		{
			if (value == null)
			{
				return null;
			}

			// Negative tags are rejected because the tag is written as a single byte.
			if (type < 0)
			{
				return null;
			}

			List<byte> result = new List<byte>();
			result.Add((byte)type);
			result.AddRange(BitConverter.GetBytes(value.Length * 2));//文字に関しては総byte長を格納しておく
			if (value.Length != 0)
			{
				result.AddRange(Encoding.Unicode.GetBytes(value));
			}
			return result.ToArray();
		}

		private static byte[] GetByteArray(Params type, bool value)
		{
			if (type < 0)
			{
				return null;
			}

			List<byte> result = new List<byte>() { (byte)type };
			// A bool is one byte, so the length field is 1, which the bool reader requires.
			result.AddRange(BitConverter.GetBytes(sizeof(bool)));
			result.AddRange(BitConverter.GetBytes(value));
			return result.ToArray();
		}

		private static byte[] GetByteArray(Params type, ShotType value)
		{
			if (type < 0)
			{
				return null;
			}

			List<byte> result = new List<byte>() { (byte)type };
			// The shot type is cut to a single byte, so its length field is always 1.
			result.AddRange(BitConverter.GetBytes(Marshal.SizeOf((byte)value)));
			result.Add((byte)value);
			return result.ToArray();
		}

		private static byte[] GetByteArray(Params type, int value)
		{
			if (type < 0)
			{
				return null;
			}

			List<byte> result = new List<byte>() { (byte)type };
			// Marshal.SizeOf gives 4 here and 8 in the long overload, matching what the integer
			// readers demand.
			result.AddRange(BitConverter.GetBytes(Marshal.SizeOf(value)));
			result.AddRange(BitConverter.GetBytes(value));
			return result.ToArray();
		}

		private static byte[] GetByteArray(Params type, long value)
		{
			if (type < 0)
			{
				return null;
			}

			List<byte> result = new List<byte>() { (byte)type };
			result.AddRange(BitConverter.GetBytes(Marshal.SizeOf(value)));
			result.AddRange(BitConverter.GetBytes(value));
			return result.ToArray();
		}

		private static byte[] GetByteArray(Params type, Color value)
		{
			if (type < 0)
			{
				return null;
			}

			List<byte> result = new List<byte>() { (byte)type };
			result.AddRange(BitConverter.GetBytes(COLOR_SIZE));
			// Four bytes in A, R, G, B order, the same order the colour reader passes to
			// Color.FromArgb.
			result.Add(value.A);
			result.Add(value.R);
			result.Add(value.G);
			result.Add(value.B);
			return result.ToArray();
		}

		private static byte[] GetByteArray(Params type, Keys[] value)
		{
			if (type < 0 || value == null)
			{
				return null;
			}

			List<byte> result = new List<byte>();
			result.Add((byte)type);
			// For key arrays the length field holds the key count, and each key keeps only its low
			// byte; one byte per key makes the count equal the byte length the reader checks.
			result.AddRange(BitConverter.GetBytes(value.Length));
			foreach (Keys k in value)
			{
				result.Add((byte)k);
			}
			return result.ToArray();
		}

		/// <summary>
		/// Derives modifier flags and the main key from a key array using the KeyStatus lists: a
		/// flag is set when any key from its list appears, and the main key is the last
		/// MAIN_KEY_KEYS entry, in list order, present in the array.
		/// </summary>
		private static bool ConvertKeys(Keys[] keys, ref bool shift, ref bool ctrl, ref bool alt, ref bool win, ref Keys main)
		{
			bool bShift = false;
			bool bCtrl = false;
			bool bAlt = false;
			bool bWin = false;
			Keys kMain = Keys.None;

			for (int i = 0; i < KeyStatus.SHIFT_KEYS.Count; i++)
			{
				bShift = bShift || (Array.IndexOf(keys, KeyStatus.SHIFT_KEYS[i]) >= 0);
			}
			for (int i = 0; i < KeyStatus.CTRL_KEYS.Count; i++)
			{
				bCtrl = bCtrl || (Array.IndexOf(keys, KeyStatus.CTRL_KEYS[i]) >= 0);
			}
			for (int i = 0; i < KeyStatus.ALT_KEYS.Count; i++)
			{
				bAlt = bAlt || (Array.IndexOf(keys, KeyStatus.ALT_KEYS[i]) >= 0);
			}
			for (int i = 0; i < KeyStatus.WIN_KEYS.Count; i++)
			{
				bWin = bWin || (Array.IndexOf(keys, KeyStatus.WIN_KEYS[i]) >= 0);
			}
			for (int i = 0; i < KeyStatus.MAIN_KEY_KEYS.Count; i++)
			{
				if (Array.IndexOf(keys, KeyStatus.MAIN_KEY_KEYS[i]) >= 0)
				{
					kMain = KeyStatus.MAIN_KEY_KEYS[i];
				}
			}
			// With no main key the method returns false before assigning any ref argument, so the
			// caller's previous flags and key survive.
			if (kMain == Keys.None)
			{
				return false;
			}
			shift = bShift;
			ctrl = bCtrl;
			alt = bAlt;
			win = bWin;
			main = kMain;
			return true;
		}

		/// <summary>
		/// バイナリから設定値を読み出す
		/// </summary>
		/// <param name="dat">読み出すデータ</param>
		public bool SetSettingFromBinary(byte[] dat)
		{
			// Each entry overwrites its field as soon as it is decoded, so a load that fails
			// partway leaves earlier fields changed. Duplicate tags overwrite each other, and each
			// one counts toward the entry total.
			bool success = true;
			int p = 0;//読み出し数
			int o = 0;//オフセット
			int version = 0;
			Params type = Params.S_ACTIVE_ONLY;

			// The first four bytes hold the version; files newer than VERSION are refused before
			// any field changes.
			version = BitConverter.ToInt32(dat, o);
			o += Marshal.SizeOf(version);
			if (version > VERSION)
			{
				return false;
			}

			// Stops on the first failed entry, after MAXIMUM_NUMBER_OF_SAVE_PARAMETERS entries, or
			// at the end of the data; p counts every entry attempted, including the one that
			// failed.
			while (success && p < MAXIMUM_NUMBER_OF_SAVE_PARAMETERS && o < dat.Length)
			{
				// The tag is one byte cast straight to Params, so any byte value reaches the
				// switch, and unrecognised ones fall to default and end the load.
				type = (Params)dat[o++];
				switch (type)
				{
					case Params.S_TITLE:
						success = GetParamFromByteArray(dat, ref o, ref title);
						break;
					case Params.S_ACTIVE_ONLY:
						success = GetParamFromByteArray(dat, ref o, ref activeOnly);
						break;
					case Params.S_AUTO_TRIMING:
						success = GetParamFromByteArray(dat, ref o, ref autoTriming);
						break;
					case Params.S_BACKGROUND_COLOR:
						success = GetParamFromByteArray(dat, ref o, ref bgColor);
						break;
					case Params.S_SAVE_BASE:
						success = GetParamFromByteArray(dat, ref o, ref saveBase);
						break;
					case Params.S_SUCCESSION_SHOT:
						success = GetParamFromByteArray(dat, ref o, ref successionShot);
						break;
					case Params.S_SUCCESSION_TYPE:
						success = GetParamFromByteArray(dat, ref o, ref shotType);
						break;
					case Params.S_SHOT_INTERVAL:
						success = GetParamFromByteArray(dat, ref o, ref shotInterval);
						break;
					case Params.S_FORMAT:
						// The format entry is read back into Extension, not Format; it holds the
						// codec description written by GetSettingBinary.
						success = GetParamFromByteArray(dat, ref o, ref extension);
						break;
					case Params.S_MAIN_IMAGE_PATH:
						success = GetParamFromByteArray(dat, ref o, ref mainPath);
						break;
					case Params.S_WATCH_INTERVAL:
						success = GetParamFromByteArray(dat, ref o, ref watchInterval);
						break;
					case Params.S_MAIN_NAME_RULE:
						// Unlike the MainNameRule setter, the rule is already in the field before
						// the check, and a rejection ends the load with false.
						success = GetParamFromByteArray(dat, ref o, ref mainNameRule);
						if (success)
						{
							success = FormatStringConvert.CheckFormatString(mainNameRule, ref mainNameRuleWithDT, ref mainNameRuleWithNum);
						}
						break;
					case Params.S_SUB_NAME_RULE:
						success = GetParamFromByteArray(dat, ref o, ref subNameRule);
						if (success)
						{
							success = FormatStringConvert.CheckFormatString(subNameRule, ref subNameRuleWithDT, ref subNameRuleWithNum);
						}
						break;
					case Params.S_SCREENSHOT_KEY:
						success = GetParamFromByteArray(dat, ref o, ref screenshotKey);
						if (success)
						{
							// A key array without a main key fails the load here.
							success = ConvertKeys(screenshotKey, ref keyWithShift, ref keyWithCtrl, ref keyWithAlt, ref keyWithWin, ref mainKey);
						}
						break;
					case Params.S_HEIGHT:
						success = GetParamFromByteArray(dat, ref o, ref height);
						break;
					case Params.S_WIDTH:
						success = GetParamFromByteArray(dat, ref o, ref width);
						break;

					case Params.S_SUB_IMAGE_PATH:
						success = GetParamFromByteArray(dat, ref o, ref subPath);
						break;
					case Params.S_SAVE_SEPARATELY:
						success = GetParamFromByteArray(dat, ref o, ref saveSeparately);
						break;

					case Params.S_SHOW_NOTICE:
						success = GetParamFromByteArray(dat, ref o, ref showNotice);
						break;
					case Params.S_SHOW_NOTICE_WITH_THUMBNAIL:
						success = GetParamFromByteArray(dat, ref o, ref showNoticeWithThumbnail);
						break;
					case Params.S_THUMBNAIL_IS_LINK:
						success = GetParamFromByteArray(dat, ref o, ref thumbnailIsLink);
						break;
					case Params.S_SHOW_NOTICE_WITH_FILENAME:
						success = GetParamFromByteArray(dat, ref o, ref showNoticeWithNames);
						break;
					case Params.S_SHOW_NOTICE_DURING_SUCCESSING:
						success = GetParamFromByteArray(dat, ref o, ref showNoticeDuringSuccessing);
						break;
					case Params.S_SHOW_NOTICE_TIME:
						success = GetParamFromByteArray(dat, ref o, ref showNoticeTime);
						break;
					default:
						success = false;
						break;
				}
				p++;
			}

			if (!success)
			{
				return false;
			}

			// For a file older than VERSION, the sub path, separate saving and six notice settings
			// are reset to defaults and counted as eight entries. A 16-entry record therefore
			// reaches 24, shows the version message and returns true; any other short record
			// returns false.
			if (p < MAXIMUM_NUMBER_OF_SAVE_PARAMETERS)
			{
				if (version < VERSION)
				{
					if (version < 11000)
					{
						subPath = mainPath;//不足分の1つをここで補う
						saveSeparately = false;
						showNotice = true;
						showNoticeWithThumbnail = true;
						thumbnailIsLink = true;
						showNoticeWithNames = true;
						showNoticeDuringSuccessing = false;
						showNoticeTime = 1000;
						p += 8;
					}
					if (p == MAXIMUM_NUMBER_OF_SAVE_PARAMETERS)
					{
						ShowDifferentVersionMessage(VERSION, version);
						return true;
					}
				}
				return false;
			}
			// With all entries read, the result is true without any message.
			return p == MAXIMUM_NUMBER_OF_SAVE_PARAMETERS;
		}

		private void ShowDifferentVersionMessage(int current, int file)
		{
			String message = "読み込んだ設定ファイルは現行バージョン({0})よりも古いバージョンのファイル({1})です.\n一部設定に既定値が適用されていますので設定を見直してください";
			MessageBox.Show(String.Format(message, GetVersionString(current), GetVersionString(file)), "古いバージョンの設定ファイルです", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private string GetVersionString(int version)
		{
			const int MAX = 4;
			if (version < 0)
			{
				return null;
			}
			if (version == 0)
			{
				return "0.0.0.0";
			}

			int digit = version;
			int x = 1;
			string result = "";
			for (int i = 0; i < MAX; i++)
			{
				digit = version / x;
				x *= 10;
				digit %= 10;
				if (i == (MAX - 1))
				{
					result = digit.ToString() + result;
				}
				else
				{
					result = "." + digit.ToString() + result;
				}
			}
			return result;
		}

		/// <summary>
		/// Each reader validates the declared length through GetParamLength before decoding and
		/// advances offset past the value; a bool entry must declare exactly 1 byte.
		/// </summary>
		private static bool GetParamFromByteArray(byte[] dat, ref int offset, ref bool param)
		{
			int length = 0;
			if (!GetParamLength(dat, ref offset, ref length, 1))
			{
				return false;
			}
			param = BitConverter.ToBoolean(dat, offset);
			offset += length;
			return true;
		}

		private static bool GetParamFromByteArray(byte[] dat, ref int offset, ref Int16 param)
		{
			int length = 0;
			if (!GetParamLength(dat, ref offset, ref length, Marshal.SizeOf(param)))
			{
				return false;
			}
			param = BitConverter.ToInt16(dat, offset);
			offset += length;
			return true;
		}

		private static bool GetParamFromByteArray(byte[] dat, ref int offset, ref Int32 param)
		{
			int length = 0;
			if (!GetParamLength(dat, ref offset, ref length, Marshal.SizeOf(param)))
			{
				return false;
			}
			param = BitConverter.ToInt32(dat, offset);
			offset += length;
			return true;
		}

		private static bool GetParamFromByteArray(byte[] dat, ref int offset, ref Int64 param)
		{
			int length = 0;
			if (!GetParamLength(dat, ref offset, ref length, Marshal.SizeOf(param)))
			{
				return false;
			}
			param = BitConverter.ToInt64(dat, offset);
			offset += length;
			return true;
		}

		private static bool GetParamFromByteArray(byte[] dat, ref int offset, ref string param)
		{
			int length = 0;
			if (!GetParamLength(dat, ref offset, ref length))
			{
				return false;
			}
			if (length == 0)
			{
				param = "";
			}
			else
			{
				// The declared length is a byte count, decoded as UTF-16.
				param = Encoding.Unicode.GetString(dat, offset, length);
			}
			// Offset moves by the byte count, for example 6 for a three-character string.
			offset += length;
			return true;
		}

		private static bool GetParamFromByteArray(byte[] dat, ref int offset, ref ShotType param)
		{
			int length = 0;
			if (!GetParamLength(dat, ref offset, ref length, 1))
			{
				return false;
			}
			param = (ShotType)dat[offset];
			offset += length;
			return true;
		}

		private static bool GetParamFromByteArray(byte[] dat, ref int offset, ref Color param)
		{
			int length = 0;
			if (!GetParamLength(dat, ref offset, ref length, COLOR_SIZE))
			{
				return false;
			}
			// Arguments are evaluated left to right, so the four increments read A, R, G, B in
			// order and leave offset past the colour; the length check has already confirmed four
			// bytes.
			param = Color.FromArgb(dat[offset++], dat[offset++], dat[offset++], dat[offset++]);
			return true;
		}

		private static bool GetParamFromByteArray(byte[] dat, ref int offset, ref Keys[] param)
		{
			int length = 0;
			if (!GetParamLength(dat, ref offset, ref length))
			{
				return false;
			}
			// The length is the key count; each byte becomes one Keys value.
			param = new Keys[length];
			for (int i = 0; i < length; i++)
			{
				param[i] = (Keys)dat[offset + i];
			}
			offset += length;
			return true;
		}

		/// <summary>
		/// Reads the four-byte length at offset and moves offset past it. Fails on null data, fewer
		/// than four bytes left, a negative length, or a value running past the array end; offset
		/// is already advanced when the last two checks fail.
		/// </summary>
		private static bool GetParamLength(byte[] dat, ref int offset, ref int length)
		{
			if (dat == null)
			{
				return false;
			}

			// Length briefly holds the size of the length field itself, 4, for the first bounds
			// check.
			length = Marshal.SizeOf(length);
			if (dat.Length < offset + length)
			{
				return false;
			}
			
			length = BitConverter.ToInt32(dat, offset);
			offset += Marshal.SizeOf(length);
			if (length < 0)
			{
				return false;
			}

			// With offset already past the length field, a declared length of 6 at offset 10 needs
			// an array of at least 16 bytes.
			if (dat.Length < offset + length)
			{
				return false;
			}

			return true;
		}

		private static bool GetParamLength(byte[] dat, ref int offset, ref int length, int validLength)
		{
			// Fixed-size readers also demand an exact length, so an int entry declaring 8 bytes is
			// refused rather than misread.
			return GetParamLength(dat, ref offset, ref length) && validLength == length;
		}

		/// <summary>
		/// Entry order does not matter to the loader, which dispatches on tags, but the count must
		/// stay equal to MAXIMUM_NUMBER_OF_SAVE_PARAMETERS when an entry is added.
		/// </summary>
		public byte[] GetSettingBinary()
		{
			List<byte> bin = new List<byte>();
			
			bin.AddRange(BitConverter.GetBytes(VERSION));

			bin.AddRange(GetByteArray(Params.S_TITLE, title));
			bin.AddRange(GetByteArray(Params.S_ACTIVE_ONLY, activeOnly));
			bin.AddRange(GetByteArray(Params.S_AUTO_TRIMING, autoTriming));
			bin.AddRange(GetByteArray(Params.S_BACKGROUND_COLOR, bgColor));
			bin.AddRange(GetByteArray(Params.S_SAVE_BASE, saveBase));
			bin.AddRange(GetByteArray(Params.S_SUCCESSION_SHOT, successionShot));
			bin.AddRange(GetByteArray(Params.S_SUCCESSION_TYPE, shotType));
			bin.AddRange(GetByteArray(Params.S_SHOT_INTERVAL, shotInterval));
			// Requires Format to be set and Extension to be at least three characters long; the
			// case of its third character decides the case of the stored codec description, so
			// "bmp" stores it in lower case.
			if (char.IsLower(extension, 2))
			{
				bin.AddRange(GetByteArray(Params.S_FORMAT, Format.FormatDescription.ToLower()));
			}
			else
			{
				bin.AddRange(GetByteArray(Params.S_FORMAT, Format.FormatDescription.ToUpper()));
			}

			bin.AddRange(GetByteArray(Params.S_MAIN_IMAGE_PATH, MainImagePath));
			bin.AddRange(GetByteArray(Params.S_SUB_IMAGE_PATH, SubImagePath));
			bin.AddRange(GetByteArray(Params.S_SAVE_SEPARATELY, saveSeparately));
			bin.AddRange(GetByteArray(Params.S_WATCH_INTERVAL, watchInterval));

			bin.AddRange(GetByteArray(Params.S_MAIN_NAME_RULE, mainNameRule));
			bin.AddRange(GetByteArray(Params.S_SUB_NAME_RULE, subNameRule));

			bin.AddRange(GetByteArray(Params.S_SCREENSHOT_KEY, screenshotKey));

			bin.AddRange(GetByteArray(Params.S_HEIGHT, height));
			bin.AddRange(GetByteArray(Params.S_WIDTH, width));

			bin.AddRange(GetByteArray(Params.S_SHOW_NOTICE, showNotice));
			bin.AddRange(GetByteArray(Params.S_SHOW_NOTICE_WITH_THUMBNAIL, showNoticeWithThumbnail));
			bin.AddRange(GetByteArray(Params.S_THUMBNAIL_IS_LINK, thumbnailIsLink));
			bin.AddRange(GetByteArray(Params.S_SHOW_NOTICE_WITH_FILENAME, showNoticeWithNames));
			bin.AddRange(GetByteArray(Params.S_SHOW_NOTICE_DURING_SUCCESSING, showNoticeDuringSuccessing));
			bin.AddRange(GetByteArray(Params.S_SHOW_NOTICE_TIME, showNoticeTime));
			return bin.ToArray();
		}
	}
}
