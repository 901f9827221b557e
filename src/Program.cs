/*
 * Startup: sets Japanese culture, configures file logging, and initialises shared definitions and
 * the database before running the main menu. If initialisation fails, the app shows an error and
 * exits without opening the menu.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using log4net.Appender;
using log4net.Layout;
using ProcessManagement.Common;
using ProcessManagement.Forms;

namespace ProcessManagement
{
    /// <summary>
    /// 起動
    /// </summary>
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        /// <param name="args">/NOCHECK..更新確認をしない</param>
        [STAThread]
        static void Main(string[] args)
        {
            // 日付の文字列変換（SQL・画面）は日本の書式で行う
            CultureInfo ci = new CultureInfo("ja-JP");
            Thread.CurrentThread.CurrentCulture = ci;
            // Also sets the default for threads created later, so they format dates the same way.
            CultureInfo.DefaultThreadCurrentCulture = ci;

            // ログ出力：カレントのLogs\Error.log（ClsCleanUpが日付の付いた過去分を掃除する）
            SetLogger();

            Application.EnableVisualStyles();
            // Must run before any window is created, so it comes before Initialize and the menu.
            Application.SetCompatibleTextRenderingDefault(false);

            // 定義ファイル・DB接続・システムマスタ
            if (!CommonMotions.Initialize())
            {
                MessageBox.Show("初期化に失敗しました。定義ファイルとデータベースを確認してください。", "起動エラー",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here ends the process without opening any form.
                return;
            }

            // Only the first argument is passed on, and an empty string when there is none.
            Application.Run(new FrmMenu(args.Length > 0 ? args[0] : string.Empty));
        }

        /// <summary>
        /// ログ出力の設定
        /// </summary>
        private static void SetLogger()
        {
            PatternLayout layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
            layout.ActivateOptions();

            RollingFileAppender appender = new RollingFileAppender();
            // The path is based on the current directory, not the executable's folder.
            appender.File = Path.Combine(Directory.GetCurrentDirectory(), "Logs", "Error.log");
            appender.AppendToFile = true;
            appender.RollingStyle = RollingFileAppender.RollingMode.Date;
            appender.DatePattern = "'.'yyyyMMdd";
            // The active file is always named Error.log. On a date change it is renamed with a
            // suffix of a dot and an eight-digit year-month-day.
            appender.StaticLogFileName = true;
            appender.Encoding = System.Text.Encoding.UTF8;
            appender.Layout = layout;
            appender.ActivateOptions();

            // Attaches this appender to the root logger, so every class's logger writes to the
            // file.
            log4net.Config.BasicConfigurator.Configure(appender);
        }
    }
}
