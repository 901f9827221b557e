/*
 * Updates the application by downloading a zip archive from the FTP server into the temp folder,
 * extracting it and copying each extracted file over the same-named file in the current working
 * directory. The private download helper logs and swallows its own errors, so a failed download
 * only surfaces when the missing zip fails to extract. The public method returns true on success
 * and false on any exception.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using System.Net;

namespace ProcessManagement.Common
{
    public
        static class ClsUpDate
        {

            /// <summary>
            /// 呼出し元のクラス名を取得するためのプロパティ(log4net)
            /// </summary>
            private static readonly log4net.ILog logger
                = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            /// <summary>
            /// ダウンロード処理
            /// </summary>
            private static void download(string serverPath, string downloadSakiPath)
            {
                // The client is disposed in the finally block on both the success and error paths.
                WebClient client = new WebClient();
                try
                {
                    client.Credentials = new NetworkCredential(CommonDefine.m_FTP_USER_NAME, CommonDefine.m_FTP_PASSWORD);

                    client.DownloadFile(serverPath, downloadSakiPath);
                    return;
                }
                catch (Exception ex)
                {
                    // The error is logged and not rethrown, so the caller cannot tell that the
                    // download failed.
                    logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                    return;
                }
                finally
                {
                    client.Dispose();
                }

            }
            /// <summary>
            /// サーバーのファイルを比較してlocalにない場合はコピーを作成する
            /// </summary>
            public static bool UpdateAndEnvFileCopy()
            {
                try
                {
                    //DLLも更新するように変更
                    bool bFlg = true;
                    //  app.exeの更新をしたいのでFTP上のファイルをダウンロードしなおす。

                    string tempPath =System.IO.Path.GetTempPath() ;
                    // GetTempPath ends with a separator, so plain concatenation works: a temp path
                    // of C:\Temp\ gives C:\Temp\UpDateCopy and C:\Temp\UpDateCopy.zip.
                    string tempPath_dir = string.Format("{0}{1}",tempPath,"UpDateCopy");

                    string tempPath_dirZip = string.Format("{0}.zip", tempPath_dir);
                    // Leftovers from an earlier run are removed first because ExtractToDirectory
                    // throws when a file it would write already exists.
                    if (System.IO.Directory.Exists(tempPath_dir))
                    {
                        System.IO.File.Delete(tempPath_dirZip);
                        System.IO.Directory.Delete(tempPath_dir, true);
                    }
                    
                    // 解凍先ファイル
                    download(string.Format("{0}{1}.zip",CommonDefine.m_FTP_SERVER_PATH,"UpDateCopy"), tempPath_dirZip);

                    // The archive is extracted into the temp root, so it must contain an
                    // UpDateCopy folder for the next loop to find the files.
                    System.IO.Compression.ZipFile.ExtractToDirectory(tempPath_dirZip, tempPath); //ダウンロードしたﾌｧｲﾙの解凍
                    // GetFiles is not recursive, so only files at the top level of the folder are
                    // copied.
                    foreach (string sFile in System.IO.Directory.GetFiles(tempPath_dir))
                    {
                        //FTPでダウンロードしたファイルを同じファイル名あったら、上書きする
                        string targetPath = string.Format("{0}\\{1}", System.Environment.CurrentDirectory, System.IO.Path.GetFileName(sFile)); //更新対象のﾌｧｲﾙ名
                        System.IO.File.Copy(sFile, targetPath, true);
                    }


                    // Removes the temporary zip and folder after a successful copy.
                    if (System.IO.File.Exists(tempPath_dirZip))
                    {
                        System.IO.File.Delete(tempPath_dirZip);

                    }
                    if (System.IO.Directory.Exists(tempPath_dir))
                    {
                        System.IO.Directory.Delete(tempPath_dir, true);
                    }

                    return bFlg;
                    }
                catch (Exception ex)
                {
                    logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                    return false;
                }


            }


    }
}
