/*
 * Appends exception reports to kcss_errors.log in the startup folder, with one method for thread
 * exceptions and one for unhandled exceptions. Each opens the file in append mode with UTF-16
 * encoding and writes a separator and the text from GetErrorInformation. When writing throws, each
 * falls back to an ErrorDataDialog showing the same exception and time. The unhandled-exception
 * path also writes an extra marker line and calls Application.Exit afterwards in every case.
 */
using System;
using System.Text;
using System.Threading;
using System.IO;
using System.Windows.Forms;

namespace KanColleScreenShot
{
	class SaveLog
	{
		private static String path = Application.StartupPath + Path.DirectorySeparatorChar + "kcss_errors.log";
		private const String LINE = "====================================================================================================";
		private const String UNHANDLE = "** Unhandled Exception *****************************************************************************";

		public static void WriteHandledException(object sender, ThreadExceptionEventArgs e)
		{
			DateTime date = DateTime.Now;
			Exception exception = e.Exception;

			try
			{
				StreamWriter writer = new StreamWriter(path, true, Encoding.Unicode);
				// The separator and the first report line share one line, since the report begins
				// with the timestamp rather than a newline.
				writer.WriteLine(LINE + GetErrorInformation(exception, date));
				writer.WriteLine();
				writer.Close();
				writer.Dispose();
			}
			catch
			{
				ErrorDataDialog dialog = new ErrorDataDialog(exception, date);
				dialog.ShowDialog();
			}
		}

		public static void WriteUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			DateTime date = DateTime.Now;
			Exception exception = (Exception)e.ExceptionObject;
			try
			{
				StreamWriter writer = new StreamWriter(path, true, Encoding.Unicode);
				writer.WriteLine(LINE);
				writer.WriteLine(UNHANDLE);
				writer.WriteLine(GetErrorInformation(exception, date));
				writer.WriteLine();
				writer.Close();
				writer.Dispose();
			}
			catch
			{
				ErrorDataDialog dialog = new ErrorDataDialog(exception, date);
				dialog.ShowDialog();
			}
			finally
			{
				Application.Exit();
			}
		}

		public static String GetErrorInformation(Exception e, DateTime time)
		{
			return
				time.ToString("'System Error 'yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff") + "\n" +
				"Message:\n" + e.Message +
				"\nSource:\n" + e.Source +
				"\nStackTrace:\n" + e.StackTrace +
				"\nTargetSite:\n" + e.TargetSite +
				"\nContents of Error:\n" + e.ToString();
		}
	}
}
