/*
 * Deletes rotated log files from the Logs folder under the current working directory, keeping the
 * active Error.log; any error is logged, not thrown.
 */
using System;
using System.IO;

namespace ProcessManagement.Common
{
	/// <summary>
	/// 後始末
	/// </summary>
	public static class ClsCleanUp
	{
		private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// ログファイルのゴミ掃除
		/// 2012.09以降アホほどログを吐きます。ﾃﾞｨｽｸ圧迫するので出力中以外のものを掃除する
		/// </summary>
		public static void CleanLogFile()
		{
			try
			{
				string CurDir = Directory.GetCurrentDirectory() + @"\Logs";

				// Error.log.* matches rotated names such as Error.log.1, and the name check below
				// spares the active file if it matches.
				string[] CurFile = Directory.GetFiles(CurDir, @"Error.log.*");

				for (int i = 0; i < CurFile.Length; i++)
				{
					// 出力ファイル以外は消しちゃいます
					if (!Path.GetFileName(CurFile[i].Trim()).Equals("Error.log"))
					{
						File.Delete(CurFile[i]);
					}
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}
	}
}
