/*
 * Converts file-name patterns between a custom tag syntax and .NET date/time format strings, and
 * expands those tags into concrete file names. A tag is a backslash, one digit and a letter, such
 * as \4y for a date part or \3n for a zero-padded sequence number. SetDateTime and
 * SetSequenceNumber fill tags with real values, and CheckFormatString runs both on a trial copy to
 * test that the result is a legal file name. ConvertDateTimeFormatToKCFormat turns a quoted .NET
 * pattern into tags; KcFormatToDtFormatWithNum, with its helpers KCString2DTString and IsNumeral,
 * handles the reverse direction.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.IO;

namespace KanColleScreenShot
{
    /// <summary>
    /// KCFORMAT_STRING and DTFORMAT_STRING are parallel 25-entry tables: the tag at index i stands
    /// for the .NET specifier at index i, for example \4y with yyyy and \1D with ddd. Every
    /// conversion method here depends on that pairing, so entries must be added or removed in both
    /// tables at the same index.
    /// </summary>
    public class FormatStringConvert
    {
        /// <summary>艦これ配置出力ファイルの日時フォーマット指定子記号別配列</summary>
        static readonly char[] SIGN_CHAR = {'y', 'M', 'd', 'D', 'h', 'H', 'm', 's', 'f', 't'};
        /// <summary>艦これ配置出力ファイルの日時フォーマットの文字列別配列</summary>
        static readonly ReadOnlyCollection<String> KCFORMAT_STRING = Array.AsReadOnly(
            new String[] { /* 西暦 */ @"\1y",@"\2y",@"\3y",@"\4y",
            /* 月 */ @"\1M",@"\2M",@"\3M",@"\4M",
            /* 日 */ @"\1d",@"\2d",@"\1D",@"\2D",
            /* 12時 */ @"\1h",@"\2h", /* 24時 */ @"\1H",@"\2H",
            /* 分 */ @"\1m",@"\2m",
            /* 秒 */ @"\1s",@"\2s",
            /* ミリ秒 */ @"\1f",@"\2f",@"\3f",
            /* 午前/午後 */ @"\1t",@"\2t"});
        /// <summary> .NETFramework基本フォーマット指定子別配列</summary>
        /// <remarks>%をつけないフォーマット指定子が適切なのかどうかちょっと不明</remarks>
        /// <see cref="!:http://msdn.microsoft.com/ja-jp/library/8kb3ddd4.aspx">日時に関する標準の書式指定文字列</see>
        /// <see cref="!:http://msdn.microsoft.com/ja-jp/library/az4se3k1.aspx">日時に関するカスタム書式指定文字列</see>
        static readonly ReadOnlyCollection<String> DTFORMAT_STRING = Array.AsReadOnly(
            new String[] { /* 西暦 */ "%y", "yy", "yyy", "yyyy",
            /* 月 */ "%M", "MM", "MMM", "MMMM",
            /* 日 */ "%d", "dd", "ddd", "dddd",
            /* 12時 */ "%h", "hh", /* 24時 */ "%H", "HH",
            /* 分 */ "%m", "mm",
            /* 秒 */ "%s", "ss",
            /* ミリ秒 */ "%f", "ff", "fff",
            /* 午前/午後 */ "%t", "tt"});
        /// <summary>オリジナルフォーマットタグにおける、日時フォーマットタグのデータ上でのマーク</summary>
        const String SIGN_MARK = @"\";
        /// <summary>オリジナルフォーマットタグにおける、日時フォーマットタグに使われる数字の桁数</summary>
        const int SIGN_NUM_FIG = 1;
        /// <summary>オリジナルフォーマットタグにおける、数字とマークを含む日時フォーマットタグの長さ </summary>
        static readonly int SIGN_LENGTH = SIGN_MARK.Length + SIGN_NUM_FIG;
        /// <summary>オリジナルフォーマットタグ上で、クォーテーションマークの代わりに使われるマーク</summary>
        const String LITERAL_MARK = @"'";
        /// <summary>c#フォーマットタグ上で、クォーテーションマークの代わりに使われるマーク</summary>
        const String ALT_MARK_FOR_QUOTATION = ":";
        /// <summary>オリジナルフォーマットタグにおける、連続番号フォーマットタグのデータ上でのマーク設定</summary>
        /// <see cref="!:http://msdn.microsoft.com/ja-jp/library/fxb3w3z6.aspx">数値に関するカスタム書式指定文字列</see>
        static readonly ReadOnlyCollection<String> SEQUENCE_NUM_SIGN = Array.AsReadOnly(new String[] {
            @"\1n", @"\2n", @"\3n", @"\4n", @"\5n", @"\6n", @"\7n", @"\8n", @"\9n"});
        /// <summary>オリジナルフォーマットタグにおける、連続番号フォーマットタグのデータ上でのマーク</summary>
        const String SEQUENCE_NUM_CHAR = "n";

        /// <summary>
        /// 艦これ配置出力ファイルフォーマット文字列の妥当性と、艦これ配置出力ファイルフォーマットに使われる日時・連続番号指定の有無を調べます
        /// </summary>
        /// <param name="str">調べるフォーマット文字列</param>
        /// <param name="containDt">日時指定を含む場合true</param>
        /// <param name="containNum">連続番号指定を含む場合true</param>
        /// <returns>正常なら</returns>
        public static bool CheckFormatString(String str, ref bool containDt, ref bool containNum)
        {
            // A null pattern returns false and leaves containDt and containNum unchanged.
            if (str == null)
                return false;

            // Slot 0 records whether a date tag is present and slot 1 whether a sequence tag is
            // present.
            bool[] tmpcontain = new bool[2] {false, false};

            // The scan stops at the first tag found, because only presence matters here.
            foreach (String s in KCFORMAT_STRING)
            {
                tmpcontain[0] |= str.Contains(s);
                if (tmpcontain[0])
                    break;
            }

            foreach (String s in SEQUENCE_NUM_SIGN)
            {
                tmpcontain[1] |= str.Contains(s);
                if (tmpcontain[1])
                    break;
            }

            // The substitutions change only this local copy and exist only to test the file name.
            // The current time and the sample number 2 are used, so \3n becomes 002.
            if (tmpcontain[0])
                str = SetDateTime(str, DateTime.Now);
            if (tmpcontain[1])
                str = SetSequenceNumber(str, 2);
            // Literal characters such as ? or * fail this check. An unrecognised tag like \5y
            // keeps its backslash, which Windows treats as an invalid file-name character.
            if (str.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return false;

            // The caller's flags are written only when the pattern is valid.
            containDt = tmpcontain[0];
            containNum = tmpcontain[1];
            return true;
        }

        /// <summary>
        /// 艦これ配置出力ファイルフォーマット文字列の連続番号部分に数字を入力します
        /// </summary>
        /// <param name="str">入力を行うフォーマット文字列</param>
        /// <param name="num">入力する数字</param>
        /// <returns></returns>
        public static String SetSequenceNumber(String str, int num)
        {
            if (str == null)
                return null;
            // The number is left-padded so that tag \kn receives at least k digits.
            String tmp = num.ToString();
            StringBuilder sb = new StringBuilder(str);
            // Trace for num = 2: \1n gets "2", \2n gets "02", \3n gets "002". For num = 123, \1n
            // still gets the full "123", because padding only lengthens the text and never
            // truncates it.
            for (int i = 0; i < SEQUENCE_NUM_SIGN.Count; i++)
            {
                if (tmp.Length < i + 1)
                    tmp = "0"+tmp;
                sb.Replace(SEQUENCE_NUM_SIGN[i], tmp);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 艦これ配置出力ファイルフォーマット文字列の日時部分に指定された時刻を入力します 
        /// </summary>
        /// <param name="str">入力を行うフォーマット文字列</param>
        /// <param name="date">入力する時刻</param>
        /// <returns></returns>
        public static String SetDateTime(String str, DateTime date)
        {
            if (str == null)
                return null;
            // Presence is tested on the original string, while replacements go into the builder.
            // Output depends on the current culture, for example month names for MMMM and the
            // AM/PM designator for tt.
            StringBuilder sb = new StringBuilder(str);
            for (int i = 0; i < KCFORMAT_STRING.Count; i++)
            {
                if (str.Contains(KCFORMAT_STRING[i]))
                    sb.Replace(KCFORMAT_STRING[i], date.ToString(DTFORMAT_STRING[i]));
            }
            return sb.ToString();
        }


        /// <summary>
        /// .NETFramework上のフォーマット文字列をオリジナルのフォーマット文字列に変更します 
        /// </summary>
        /// <param name="str">変更を行う文字列</param>
        /// <param name="containDT">日時指定を含む場合はTrue・そうでない場合はFalse</param>
        /// <returns>変換後の文字列</returns>
        public static String ConvertDateTimeFormatToKCFormat(String str, bool containDT)
        {
            if (str == null)
                return null;
            // Without a date specifier the string is returned unchanged.
            if (containDT)
            {
                //先頭のリテラルマーク指定のサニタイジング
                if (str.StartsWith(LITERAL_MARK))
                {
                    // The leading and trailing quote marks are toggled, so the outermost literal
                    // segments line up with the specifiers. Example: 'shot_'yyyy'_'MM loses its
                    // leading quote and gains a trailing one, giving shot_'yyyy'_'MM'.
                    str = str.Remove(0, LITERAL_MARK.Length);
                }
                else
                {
                    str = str.Insert(0, LITERAL_MARK);
                }

                //末尾のリテラルマーク指定のサニタイジング
                if (str.EndsWith(LITERAL_MARK))
                {
                    str = str.Remove(str.Length - LITERAL_MARK.Length, LITERAL_MARK.Length);
                }
                else
                {
                    str += LITERAL_MARK;
                }

                // Continuing the example, 'yyyy' becomes \4y and 'MM' becomes \2M, so the result
                // is shot_\4y_\2M.
                str = ReplaceSpecifierToSign(str);
            }            
               
            return str;
        }

        /// <summary>
        /// 指定文字列中の指定位置から数字を含んだ日時フォーマット指定子を調べ、.NETFramework式の指定子に変更します
        /// </summary>
        /// <param name="str">検査を行う文字列</param>
        /// <param name="contain">数字を含む日時フォーマット指定子を含む場合はTrue・そうでない場合はfalse</param>
        /// <returns>変換後の文字列</returns>
        private static String KcFormatToDtFormatWithNum(String str, ref bool contain)
        {
            if (str == null)
                return null;
            String ret = null;
            StringBuilder sb = new StringBuilder(str);
            // contain is reset first, so a short or tag-free string reports false.
            contain = false;
            if (str.Length < SIGN_LENGTH)
                return str;
            foreach (String s in KCFORMAT_STRING)
                contain |= str.Contains(s);
            if (!contain)
                return str;

            // Quote marks already present in the literal text are swapped for colons, because
            // quotes are about to be used as delimiters.
            sb.Replace(LITERAL_MARK, ALT_MARK_FOR_QUOTATION);
            // The start of the string is inspected first. A null result means no date tag there,
            // so a quote opens the leading literal.
            ret = KCString2DTString(str, 0);
            if (ret == null)
            {
                sb.Insert(0, LITERAL_MARK);
                // A string exactly SIGN_LENGTH long has no separate end section, so the literal is
                // closed here.
                if (str.Length == SIGN_LENGTH)
                    sb.Append(LITERAL_MARK);
            }
            else if (ret.Equals(SEQUENCE_NUM_CHAR))
            {
                //カスタムフォーマット指定子 nを使っている場合は、リテラルマークをつける以外は処理しない
                sb.Insert(0,LITERAL_MARK);
                if (str.Length == SIGN_LENGTH)
                    sb.Append(LITERAL_MARK);

            }
            else
            {
                // A recognised specifier replaces the tag characters. A quote placed after it
                // opens the literal text that follows, unless nothing follows.
                sb.Remove(0,SIGN_LENGTH);
                sb.Insert(0, ret);
                if (str.Length != SIGN_LENGTH)
                    sb.Insert(ret.Length, LITERAL_MARK);
            }
            // The end section is handled the same way: a plain ending closes the literal with a
            // quote.
            if (str.Length > SIGN_LENGTH)
            {
                ret = KCString2DTString(str, str.Length - SIGN_LENGTH);
                if (ret == null)
                    sb.Append(LITERAL_MARK);
                else if (ret.Equals(SEQUENCE_NUM_CHAR))
                {
                    //カスタムフォーマット指定子 nを使っている場合は、リテラルマークをつける以外は処理しない
                    sb.Append(LITERAL_MARK);
                }
                else
                {
                    // A specifier at the end replaces the tag characters, with a quote placed
                    // before it to close the preceding literal.
                    sb.Remove(sb.Length - SIGN_LENGTH, SIGN_LENGTH);
                    sb.Append(LITERAL_MARK);
                    sb.Append(ret);
                }
            }

            // Each remaining tag becomes a quoted specifier that closes and reopens the literal.
            // Example: a\4yb first becomes 'a\4yb', then 'a'yyyy'b'.
            for (int i = 0; i < KCFORMAT_STRING.Count; i++)
            {
                sb.Replace(
                    KCFORMAT_STRING[i],
                    LITERAL_MARK + DTFORMAT_STRING[i] + LITERAL_MARK);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 指定文字列中の指定位置が数字を表わす文字かどうか調べます
        /// </summary>
        /// <param name="str">検査を行う文字列</param>
        /// <param name="position">検査を行う文字の位置</param>
        /// <returns>数字ならTrue</returns>
        private static bool IsNumeral(String str, int position)
        {
            if (str == null)
                return false;
            // A position at or past the end counts as not a digit rather than throwing.
            if (str.Length <= position)
                return false;

            char[] num = {'0','1','2','3','4','5','6','7','8','9'};

            // Only the single character at position is searched, so this tests one ASCII digit.
            return (str.IndexOfAny(num, position, 1) >= 0);
        }

        /// <summary>
        /// 指定文字列中の指定位置から数字を含んだ日時フォーマット指定子を調べ、.NETFramework式の指定子に変更します
        /// </summary>
        /// <param name="str">検査を行う文字列</param>
        /// <param name="position">検査を行う文字列の位置</param>
        /// <returns>対応する.NETFramework式の指定子・連続番号指定の場合はn・該当しない場合はnull</returns>
        private static String KCString2DTString(String str, int position)
        {
            if (str == null)
                return null;
            // The string must have room for SIGN_LENGTH characters from position.
            if (str.Length < position + SIGN_LENGTH)
                return null;
            if (position < 0)
                return null;

            // The search covers only the one character at position, so the backslash must sit
            // exactly there.
            if (str.IndexOf(SIGN_MARK, position, SIGN_MARK.Length) < 0 )
                return null;
            int mark_position = position + SIGN_MARK.Length;

            // Each digit position after the mark must hold an ASCII digit; otherwise there is no
            // tag.
            for (int i = 0; i < SIGN_NUM_FIG; i++)
            {
                if (!IsNumeral(str, mark_position + i))
                    return null;
            }

            for (int i = 0; i < KCFORMAT_STRING.Count; i++)
            {
                // The first table entry found starting exactly at position gives the .NET
                // specifier at the same index.
                if (str.IndexOf(KCFORMAT_STRING[i],position,SIGN_LENGTH)
                    == position)
                    return DTFORMAT_STRING[i];
            }

            // A nonzero digit followed by n marks a sequence tag, reported as "n" so callers can
            // leave it untranslated.
            if(!str.Substring(mark_position, SIGN_NUM_FIG).Equals(@"0")
                && str.Substring(mark_position + SIGN_NUM_FIG,SEQUENCE_NUM_CHAR.Length).Equals(SEQUENCE_NUM_CHAR))
            {
                return SEQUENCE_NUM_CHAR;
            }

            return null;
        }

        /// <summary>
        /// .NETFramework上の文字列をオリジナルフォーマット文字列上の文字列に変更します 
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static String ReplaceSpecifierToSign(String str)
        {
            // Only specifiers wrapped in quotes on both sides are replaced, so a bare yy inside
            // yyyy cannot be matched by a shorter entry.
            StringBuilder sb = new StringBuilder(str);
            for (int i = 0; i < DTFORMAT_STRING.Count; i++)
                sb.Replace(LITERAL_MARK + DTFORMAT_STRING[i] + LITERAL_MARK, KCFORMAT_STRING[i]);
            return sb.ToString();
        }
    }
}
