using System;
namespace KanColleScreenShot {
    /// <summary>
	/// 取得するパラメータの名前
	/// </summary>
	public enum Params{
		/// <summary>
		/// ゲームのタイトルを取得する / Game title
		/// </summary>
		S_TITLE,
		/// <summary>
		/// アクティブかどうかで処理を分けるか / Change procedure by active game view
		/// </summary>
		S_ACTIVE_ONLY,
		/// <summary>
		/// 自動トリミング / Cut a whitespace of capture
		/// </summary>
		S_AUTO_TRIMING,
		/// <summary>
		/// 自動トリミング用の背景色 / The color in md trim
		/// </summary>
		S_BACKGROUND_COLOR,
		/// <summary>
		/// スクリーンショットの保存先ベースフォルダ / Screenshot save base folder
		/// </summary>
		S_SAVE_BASE,
		/// <summary>
		/// 連続スクリーンショットを行うか？ / Do Use successive screenshot?
		/// </summary>
		S_SUCCESSION_SHOT,
		/// <summary>
		/// 連続スクリーンショットの方法 / Type of how to successive screenshot.
		/// </summary>
		S_SUCCESSION_TYPE,
		/// <summary>
		/// 連続スクリーンショットの間隔(秒) / Successive Screenshot timer interval (second)
		/// </summary>
		S_SHOT_INTERVAL,
		/// <summary>
		/// 保存するスクリーンショットのフォーマット / Format of COM save image
		/// </summary>
		S_FORMAT,
		/// <summary>
		/// メインで表示するスクリーンショットフォルダパス / Main showing image folder path
		/// </summary>
		S_MAIN_IMAGE_PATH,
		/// <summary>
		/// COMで使用する時間間隔(秒) / Update time interval of COM's timer.
		/// </summary>
		S_WATCH_INTERVAL,
		/// <summary>
		/// メインのファイル名規則 / Save file name rule.
		/// </summary>
		S_MAIN_NAME_RULE,
		/// <summary>
		/// サブのファイル名規則 / Save file name rule
		/// </summary>
		S_SUB_NAME_RULE,
		/// <summary>
		/// スクリーンショットのキー文字列 / Screenshot's key code string.
		/// </summary>
		S_SCREENSHOT_KEY,
		/// <summary>
		/// ゲーム画面の高さ / This game view height
		/// </summary>
		S_HEIGHT,
		/// <summary>
		/// ゲーム画面の幅 / This game view width
		/// </summary>
		S_WIDTH,
		/// <summary>
		/// サブで表示するスクリーンショットフォルダパス / Submain image folder path
		/// </summary>
		S_SUB_IMAGE_PATH,
		/// <summary>
		/// 異なる種類のスクリーンショットを分けて保存するかどうか
		/// </summary>
		S_SAVE_SEPARATELY,
		/// <summary>
		/// 通知ウインドウを表示するかどうか
		/// </summary>
		S_SHOW_NOTICE,
		/// <summary>
		/// 通知ウインドウにファイル名を表示するかどうか
		/// </summary>
		S_SHOW_NOTICE_WITH_FILENAME,
		/// <summary>
		/// 通知ウインドウにサムネイルを表示するかどうか
		/// </summary>
		S_SHOW_NOTICE_WITH_THUMBNAIL,
		/// <summary>
		/// サムネイルをリンクにするかどうか
		/// </summary>
		S_THUMBNAIL_IS_LINK,
		/// <summary>
		/// 連続スクリーンショット中に通知するかどうか
		/// </summary>
		S_SHOW_NOTICE_DURING_SUCCESSING,
		/// <summary>
		/// 通知ウインドウを表示する時間
		/// </summary>
		S_SHOW_NOTICE_TIME,
	}

	/// <summary>
	/// 連続スクリーンショットの撮影パターン
	/// </summary>
	public enum ShotType{
		/// <summary>
		/// キーを押している間スクリーンショットを撮り続ける
		/// </summary>
		DuringPush,
		/// <summary>
		/// キーを押している間に次の撮影、押すのをやめたら撮影を終える
		/// </summary>
		DuringNextPush,
	}
}
