/*
 * Automates Microsoft Word through late-bound COM calls made with reflection, to build a document
 * from a template file, cut out marked spans, replace text, print it and optionally save it. The
 * constructor starts a hidden Word instance, keeps its Documents collection and records a version
 * index. WordDocumentOpen or WordNewDocumentOpen then sets the single current document that every
 * later edit, print and save call works on. WordDocumentOpen also copies the template to a work
 * file in the current directory, which WordDocumentNewPage appends again for each extra page. A
 * save happens only when m_SaveSwitch has been set by WordSaveConfirmation or SaveSwitch, and
 * WordDocumentClose deletes the work file, closes without saving and quits Word.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;

namespace ProcessManagement.Common
{
    /// <summary>
    /// UsedWord Class
    /// </summary>
    public class UsedWord
    {
        #region field
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Wordファイルバージョン
        /// </summary>
        private enum WordVersion
        {
            /// <summary>
            /// These values are used as indexes into s_WordExtension, so the order here and in that
            /// array must stay aligned. Word97_2003 (0) is also what m_WordVersion keeps when the
            /// detected version matches none of the known strings.
            /// </summary>
            Word97_2003 = 0,

            Word2007 = 1,

            Word2010 = 2,

            Word2013 = 3,

            Word2016 = 4
        }

        /// <summary>
        /// Wordファイル保存元の拡張子
        /// </summary>
        private readonly string[] s_WordExtension = { ".doc", ".docx", ".docx", ".docx", ".docx" };

        /// <summary>
        /// 総出力用元ファイル名
        /// </summary>
        private const string s_WorkOrignalFile = "\\TempWorkFile.doc";

        /// <summary>
        /// ファイル保存確認フラグ
        /// </summary>
        private bool m_SaveSwitch;

        /// <summary>
        /// 独自でエラー禁則文字を追加したい場合には、ここに追加する。
        /// 現在は初期値として、Microsoftの禁則文字を指定。
        /// </summary>
        public readonly string[] WordBadCharcter = { "/", "\\", "*", "?", ":", "[", "]" };

        /// <summary>
        /// Wordバージョン番号
        /// </summary>
        private int m_WordVersion;
        #endregion field
        #region Property

        /// <summary>
        /// ファイル保存確認フラグ
        /// </summary>
        public bool SaveSwitch
        {
            get { return m_SaveSwitch; }
            // Setting this directly lets a caller enable or skip WordSaveDocument without showing
            // the confirmation dialog.
            set { m_SaveSwitch = value; }
        }
        #endregion Property
        #region global var

        /// <summary>
        /// Microsoft Office Wordの型
        /// </summary>
        private Type WordClassType;

        /// <summary>
        /// Microsoft Office WordのApp
        /// </summary>
        private object WordApp = null;

        /// <summary>
        /// Microsoft Office Wordの操作対象文書
        /// </summary>
        private object WordDocuments = null;

        /// <summary>
        /// Microsoft Office Wordの一つの文書
        /// </summary>
        private object WordDocument = null;
        #endregion 変数

        /// <summary>
        /// Word操作を行うプログラム
        /// </summary>
        private void SampleProgram()
        {
            Type wordClassType = Type.GetTypeFromProgID("Word.Application");

            //activate an instance of Word
            object WordApp = Activator.CreateInstance(wordClassType);
            //Get the Documents object from the Word application
            object objDocuments = wordClassType.InvokeMember("Documents",
                    BindingFlags.GetProperty, null, WordApp, null);

            wordClassType.InvokeMember("Visible", BindingFlags.SetProperty, null, WordApp, new object[] { true });
            Type DocumentsClassType = objDocuments.GetType();
            DocumentsClassType.InvokeMember("Open", BindingFlags.InvokeMethod, null, objDocuments,
                new object[] { @"C:\Steps 4 Designing the Workflow.docx" });
            wordClassType.InvokeMember("Activate", BindingFlags.InvokeMethod, null, WordApp, null);
            wordClassType.InvokeMember("ActiveWindow", BindingFlags.GetProperty, null, WordApp, null);
            DocumentsClassType.InvokeMember("Activate", BindingFlags.InvokeMethod, null, WordApp, null);
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UsedWord()
        {
            // Every failure here is only logged, so the caller cannot tell from construction
            // whether Word started. Later methods then fail on null fields and log the error
            // instead of throwing.
            try
            {
                // Wordのインスタンス生成
                WordApp = Microsoft.VisualBasic.Interaction.CreateObject("Word.Application");
                // An early return leaves WordDocuments and the version index at their defaults.
                if (WordApp == null)
                {
                    return;
                }

                // Wordのメッセージは非表示
                WordApp.GetType().InvokeMember("Visible", BindingFlags.SetProperty,
                    null, WordApp, new object[] { false });

                // Wordのドキュメント一括化
                WordDocuments = WordApp.GetType().InvokeMember("Documents",
                    BindingFlags.GetProperty, null, WordApp, null);
                if (WordDocuments == null)
                {
                    return;
                }

                // Wordのバージョンを確認
                string version = WordApp.GetType().InvokeMember("Version",
                    BindingFlags.GetProperty, null, WordApp, null).ToString();
                // Only these five version strings are recognised. Any other value leaves
                // m_WordVersion at 0, which later selects the ".doc" extension and the legacy save
                // format.
                if ("11.0".Equals(version))
                {
                    m_WordVersion = (int)WordVersion.Word97_2003;
                }
                else if ("12.0".Equals(version))
                {
                    m_WordVersion = (int)WordVersion.Word2007;
                }
                else if ("14.0".Equals(version))
                {
                    m_WordVersion = (int)WordVersion.Word2010;
                }
                else if ("15.0".Equals(version))
                {
                    m_WordVersion = (int)WordVersion.Word2013;
                }
                else if ("16.0".Equals(version))
                {
                    m_WordVersion = (int)WordVersion.Word2016;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }


        /// <summary>
        /// デストラクタ
        /// </summary>
        ~UsedWord()
        {
            try
            {

            }
            finally
            {
                // ガーベッジコレクション
                GC.Collect();
            }
        }


        /// <summary>
        /// Wordファイルを取得
        /// パスを指定して、引数のファイルが存在しなければ、新しく作成する。（上書き）
        /// </summary>
        /// <param name="datapath">Wordファイルのパス</param>
        /// <returns>true成功したらtrue</returns>
        public bool WordDocumentOpen(string datapath)
        {
            // The work copy is made before the document is opened so that WordDocumentNewPage can
            // later append fresh copies of the original template content.
            try
            {
                // 総出力用元ファイル名を削除
                string WorkFilePath = Environment.CurrentDirectory + s_WorkOrignalFile;
                // File.Delete does not throw when the file is absent, so the first run works; the
                // copy below also overwrites.
                File.Delete(WorkFilePath);

                // 総出力のために、ファイルを新しく作成（上書き）
                File.Copy(datapath, WorkFilePath, true);

                // Wordファイルを取得
                WordApp.GetType().InvokeMember("DisplayAlerts", BindingFlags.SetProperty,
                    null, WordApp, new object[] { false });

                // Documents.Open takes positional arguments, and Missing.Value lets Word apply its
                // own default for each argument left out.
                object[] openPara = new object[16];
                {
                    // The original path is opened, not the work copy, so edits made through
                    // WordDocument never touch the file that later pages are taken from.
                    openPara[0] = datapath;
                    openPara[1] = System.Reflection.Missing.Value;
                    // The third argument is ReadOnly; false opens the file for editing.
                    openPara[2] = false;
                    openPara[3] = System.Reflection.Missing.Value;
                    openPara[4] = System.Reflection.Missing.Value;
                    openPara[5] = System.Reflection.Missing.Value;
                    openPara[6] = System.Reflection.Missing.Value;
                    openPara[7] = System.Reflection.Missing.Value;
                    openPara[8] = System.Reflection.Missing.Value;
                    openPara[9] = System.Reflection.Missing.Value;
                    openPara[10] = System.Reflection.Missing.Value;
                    openPara[11] = System.Reflection.Missing.Value;
                    openPara[12] = System.Reflection.Missing.Value;
                    openPara[13] = System.Reflection.Missing.Value;
                    openPara[14] = System.Reflection.Missing.Value;
                    openPara[15] = System.Reflection.Missing.Value;
                }
                // The opened document becomes the current WordDocument used by every later edit,
                // print and save call, replacing any earlier one.
                WordDocument = WordDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod,
                    null, WordDocuments, openPara);
                if (WordDocument == null)
                {
                    return false;
                }
                return true;
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 新規Wordページ作成
        /// </summary>
        /// <param name="datapath">Wordファイルのパス</param>
        /// <returns>true成功したらtrue</returns>
        public bool WordNewDocumentOpen(string datapath)
        {
            object objRange = null;

            try
            {
                // Wordのメッセージは非表示
                WordApp.GetType().InvokeMember("DisplayAlerts", BindingFlags.SetProperty,
                    null, WordApp, new object[] { false });

                // ドキュメントを追加
                WordDocument = WordDocuments.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, WordDocuments, null);
                if (WordDocument == null)
                {
                    return false;
                }

                // Documents.Add with no arguments creates a blank document, and the template is
                // then inserted into it. WordDocumentAdd logs its own failures and its result is
                // not checked here, so true only means the blank document was created.
                WordDocumentAdd(datapath);
                return true;
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
            finally
            {
                // Wordファイル参照オブジェクトを解放
                CommonMotions.ReleaseCom(ref objRange);
            }
        }

        /// <summary>
        /// 改ページ（Wordファイルを開く）
        /// </summary>
        public void WordDocumentNewPage()
        {
            // The path is rebuilt from Environment.CurrentDirectory on every call, so this finds
            // the work file only if WordDocumentOpen created it while the current directory was
            // the same. Each call appends one more copy at the end of the current document.
            try
            {
                // 総出力用元ファイル名
                string WorkFilePath = Environment.CurrentDirectory + s_WorkOrignalFile;

                // Wordファイルを結合する
                WordDocumentAdd(WorkFilePath);
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Wordドキュメント結合
        /// </summary>
        /// <param name="datapath">wordファイルのパス</param>
        /// <returns>true成功したらtrue</returns>
        public bool WordDocumentAdd(string datapath)
        {
            object objRange = null;
            object objEnd = null;
            object objRange2 = null;
            
            try
            {
                // Wordファイルを開く
                objRange = WordDocument.GetType().InvokeMember("Range", BindingFlags.InvokeMethod,
                    null, WordDocument, null);

                // 開いたWordファイルの最後位置を取得
                int startPositionShift = (int)objRange.GetType().InvokeMember("End", BindingFlags.GetProperty, null, objRange, null);
                // One is subtracted so the insertion point sits before the final paragraph mark
                // that Word keeps at the end of every document. For a new empty document End is 1,
                // giving position 0.
                startPositionShift--;

                // InsertFile is called on a range starting at that position, so the file's content
                // lands after the existing text.
                objRange2 = WordDocument.GetType().InvokeMember("Range", BindingFlags.InvokeMethod,
                                            null, WordDocument, new object[] { startPositionShift, System.Reflection.Missing.Value });
                // 追加のwordファイルを挿入する
                objRange2.GetType().InvokeMember("InsertFile", BindingFlags.InvokeMethod,
                    null, objRange2, new object[] { datapath, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value });
                return true;
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
            finally
            {
                // Wordファイル参照オブジェクトを解放
                CommonMotions.ReleaseCom(ref objRange2);
                // Releasing in finally frees the COM range references whether or not InsertFile
                // succeeded.
                CommonMotions.ReleaseCom(ref objRange);
                CommonMotions.ReleaseCom(ref objEnd);
            }
        }

        /// <summary>
        /// Wordファイル出力（パラメータ指定）
        /// </summary>
        /// <param name="objPara">ページ</param>
        public void WordDocumentPrint(object[] objPara)
        {
            try
            {
                // The caller's array is passed through as Word's positional PrintOut arguments.
                // Errors, including having no open document, are only logged.
                WordDocument.GetType().InvokeMember("PrintOut", BindingFlags.InvokeMethod,
                                                    null, WordDocument, objPara);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Wordファイル出力
        /// </summary>
        public void WordDocumentPrint()
        {
            try
            {
                // Prints one collated copy of the whole document content to the printer rather
                // than to a file.
                object[] objPara = new object[18];
                {
                    // The first argument is Background; false makes PrintOut return only after
                    // Word has finished handing the job to the printer.
                    objPara[0] = false;
                    objPara[1] = false;
                    objPara[2] = Microsoft.Office.Interop.Word.WdPrintOutRange.wdPrintAllDocument;
                    objPara[3] = System.Reflection.Missing.Value; ;
                    objPara[4] = System.Reflection.Missing.Value;
                    objPara[5] = System.Reflection.Missing.Value;
                    objPara[6] = Microsoft.Office.Interop.Word.WdPrintOutItem.wdPrintDocumentContent;
                    // This is the number of copies.
                    objPara[7] = 1;
                    objPara[8] = System.Reflection.Missing.Value;
                    objPara[9] = Microsoft.Office.Interop.Word.WdPrintOutPages.wdPrintAllPages;
                    // PrintToFile is false and, on the next line, Collate is true.
                    objPara[10] = false;
                    objPara[11] = true;
                    objPara[12] = System.Reflection.Missing.Value;
                    objPara[13] = false;
                    objPara[14] = System.Reflection.Missing.Value;
                    objPara[15] = System.Reflection.Missing.Value;
                    objPara[16] = System.Reflection.Missing.Value;
                    objPara[17] = System.Reflection.Missing.Value;
                }
                WordDocument.GetType().InvokeMember("PrintOut", BindingFlags.InvokeMethod,
                                                    null, WordDocument, objPara);
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Wordファイルを閉じる
        /// </summary>
        public void WordDocumentClose()
        {
            // Cleanup runs in a fixed order: delete the work file, turn alerts off, close the
            // document, release the collection, and in finally quit the application. Because the
            // quit is in finally, Word is shut down even if an earlier step throws.
            try
            {
                // 総出力用元ファイルを削除
                File.Delete(Environment.CurrentDirectory + s_WorkOrignalFile);

                // Wordメッセージ非表示
                if (WordApp != null)
                {
                    // Alerts are turned off so closing and quitting raise no prompts in the hidden
                    // instance.
                    WordApp.GetType().InvokeMember("DisplayAlerts", BindingFlags.SetProperty,
                        null, WordApp, new object[] { false });
                }

                if (WordDocument != null)
                {
                    // Close is called with SaveChanges set to do-not-save, so no save prompt
                    // blocks the hidden instance and the edits are not written to the opened file.
                    WordDocument.GetType().InvokeMember("Close", BindingFlags.InvokeMethod,
                        null, WordDocument, new object[] { Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges, System.Type.Missing });
                    CommonMotions.ReleaseCom(ref WordDocument);
                }
                if (WordDocuments != null)
                {
                    CommonMotions.ReleaseCom(ref WordDocuments);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                if (WordApp != null)
                {
                    // Quit ends the Word process started in the constructor. No method recreates
                    // WordApp, so the instance cannot be used after this.
                    WordApp.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, WordApp, null);
                    CommonMotions.ReleaseCom(ref WordApp);
                }
                if (WordClassType != null)
                {
                    object obj = WordClassType;
                    CommonMotions.ReleaseCom(ref obj);
                }
            }
        }

        /// <summary>
        /// ファイル保存確認
        /// </summary>
        public void WordSaveConfirmation()
        {
            // The flag is reset first, so only an explicit Yes enables saving; No leaves it off
            // even if an earlier call had set it.
            m_SaveSwitch = false;
            // The dialog is modal, so this call blocks until the user answers.
            if (System.Windows.Forms.DialogResult.Yes != System.Windows.Forms.MessageBox.Show("ファイルを保存しますか？", "確認",
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
            {
                return;
            }
            m_SaveSwitch = true;
        }
        /// <summary>
        /// Wordファイル保存
        /// </summary>
        /// <param name="strFilePath">保存ファイルパス（拡張子なし）</param>
        public void WordSaveDocument(string strFilePath)
        {
            try
            {
                // 確認SWがオフなら処理継続しない
                if (!m_SaveSwitch)
                {
                    // Nothing is saved unless the switch was turned on beforehand.
                    return;
                }

                // wordファイルバージョンの拡張子を取得して保存ファイルを設定
                string strFile = strFilePath + s_WordExtension[m_WordVersion];

                // SaveAs takes positional arguments; the caller passes the path without an
                // extension and the extension is chosen above from the version index.
                object[] objPara = new object[16];
                {
                    // Example: "report" with Word reporting "16.0" (index 4) becomes
                    // "report.docx", while an unrecognised version gives "report.doc".
                    objPara[0] = strFile;
                    // The format matches the extension: the legacy binary format for index 0, and
                    // the XML document format for every later version.
                    objPara[1] = (m_WordVersion == (int)WordVersion.Word97_2003)
                        ? Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocument
                        : Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatXMLDocument;
                    objPara[2] = false;
                    objPara[3] = System.Reflection.Missing.Value;
                    // This argument is AddToRecentFiles; the false values that follow turn off the
                    // read-only recommendation, font embedding and similar options.
                    objPara[4] = true;
                    objPara[5] = System.Reflection.Missing.Value;
                    objPara[6] = false;
                    objPara[7] = false;
                    objPara[8] = false;
                    objPara[9] = false;
                    objPara[10] = false;
                    objPara[11] = System.Reflection.Missing.Value;
                    objPara[12] = System.Reflection.Missing.Value;
                    objPara[13] = System.Reflection.Missing.Value;
                    objPara[14] = System.Reflection.Missing.Value;
                    objPara[15] = System.Reflection.Missing.Value;
                }
                WordDocument.GetType().InvokeMember("SaveAs", BindingFlags.InvokeMethod,
                                                        null, WordDocument, objPara);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 文字列切り取り関数（全部切り抜く）
        /// </summary>
        /// <param name="fromStr">開始文字</param>
        /// <param name="toStr">終了文字</param>
        public void cutBetweenWordsAll(string fromStr, string toStr)
        {
            try
            {
                // ファイル情報が存在する場合再起処理
                if (cutBetweenWords(fromStr, toStr))
                {
                    // Each successful call removes one span, so the recursion repeats until no
                    // from/to pair remains or a cut fails. Its depth grows with the number of
                    // spans in the document.
                    cutBetweenWordsAll(fromStr, toStr);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Wordファイルから文字列切り取り関数（一つの行で、文字列AとBが存在した場合の処理だけ行う）
        /// 備考
        /// （文章を一つのファイルに出力する際に、ユーザーが任意で入力したフォーマット以外を切り捨てるときに使用）
        /// </summary>
        /// <param name="fromStr">開始文字</param>
        /// <param name="toStr">終了文字</param>
        public bool cutBetweenWords(string fromStr, string toStr)
        {
            object objSrcRange = null;
            object wordInDataRange = null;
            object objRange = null;
            object fromToRange = null;

            try
            {
                // This range covers the whole document. Its Start and End are read before
                // searchWord runs, because a successful Find redefines this same range to the
                // matched text.
                objSrcRange = WordDocument.GetType().InvokeMember("Range",
                    BindingFlags.InvokeMethod, null, WordDocument, null);

                int startPositionShift = (int)objSrcRange.GetType().InvokeMember(
                    "Start", BindingFlags.GetProperty, null, objSrcRange, null);
                // endPositionShift therefore holds the document end, which bounds the second
                // search.
                int endPositionShift = (int)objSrcRange.GetType().InvokeMember(
                    "End", BindingFlags.GetProperty, null, objSrcRange, null);
                int startPos = 0;
                int endPos = 0;

                // 開始文字の位置を探す
                searchWord(objSrcRange, fromStr, ref startPos, ref endPos);
                // (0,0) is the not-found signal from searchWord. It also results when searchWord
                // catches an error, because the ref values keep these initial zeros.
                if (startPos == 0 && endPos == 0)
                {
                    // from文字が存在しない場合は処理終了
                    return false;
                }

                // The second search covers the text from the start of fromStr to the end of the
                // document, so toStr is matched only at or after fromStr.
                wordInDataRange = WordDocument.GetType().InvokeMember("Range",
                BindingFlags.InvokeMethod, null, WordDocument, new object[] { startPos, endPositionShift });

                int stratPos2 = 0;
                int endPos2 = 0;

                // 開始文字の後から終了文字を探す
                searchWord(wordInDataRange, toStr, ref stratPos2, ref endPos2);
                if (stratPos2 == 0 && endPos2 == 0)
                {
                    // to文字が存在しない場合は処理終了
                    return false;
                }

                // The cut runs from the start of fromStr through the end of toStr plus one more
                // character. For example, fromStr at 10–13 and toStr at 20–23 cut positions 10 to
                // 24, which also removes the character that follows toStr.
                objRange = WordDocument.GetType().InvokeMember("Range",
                BindingFlags.InvokeMethod, null, WordDocument, new object[] { startPos, endPos2 + 1 });
                // Cut also places the removed text on the clipboard.
                objRange.GetType().InvokeMember("Cut", BindingFlags.InvokeMethod, null, objRange, null);
                return true;
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;

            }
            finally
            {
                // Wordファイル参照オブジェクトを解放
                CommonMotions.ReleaseCom(ref objRange);
                CommonMotions.ReleaseCom(ref wordInDataRange);
                CommonMotions.ReleaseCom(ref objSrcRange);
                CommonMotions.ReleaseCom(ref fromToRange);
            }
        }

        /// <summary>
        /// wordファイルの文字位置を取得する。
        /// </summary>
        /// <param name="objRange">wordファイルを選択した範囲</param>
        /// <param name="findStr">要求する文字</param>
        /// <param name="startPos">文字列の開始位置</param>
        /// <param name="endPos">文字列の終了位置</param>
        public void searchWord(object objRange, string findStr, ref int startPos, ref int endPos)
        {
            object objFind = null;
            try
            {
                // Find is taken from the passed range, and a successful Execute narrows that same
                // range to the match. That is why Start and End are read from objRange afterwards,
                // and why callers see their range changed.
                objFind = objRange.GetType().InvokeMember("Find", BindingFlags.GetProperty, null, objRange, null);
                // Execute takes positional arguments in Word's order. Only the search text and the
                // two commented flags are set; the rest keep Word's defaults.
                object[] findPara = new object[15];
                {
                    findPara[0] = findStr;
                    findPara[1] = System.Reflection.Missing.Value;
                    findPara[2] = true;                                 //単語単位で検索する
                    findPara[3] = System.Reflection.Missing.Value;
                    findPara[4] = System.Reflection.Missing.Value;
                    findPara[5] = System.Reflection.Missing.Value;
                    findPara[6] = true;                                 //前方へ検索
                    findPara[7] = System.Reflection.Missing.Value;
                    findPara[8] = System.Reflection.Missing.Value;
                    findPara[9] = System.Reflection.Missing.Value;
                    findPara[10] = System.Reflection.Missing.Value;
                    findPara[11] = System.Reflection.Missing.Value;
                    findPara[12] = System.Reflection.Missing.Value;
                    findPara[13] = System.Reflection.Missing.Value;
                    findPara[14] = System.Reflection.Missing.Value;
                }

                //Findを実行
                if ((bool)objFind.GetType().InvokeMember("Execute", BindingFlags.InvokeMethod,
                                        null, objFind, findPara))
                {
                    //取得対象の文字を取得
                    startPos = (int)objRange.GetType().InvokeMember(
                        "Start", BindingFlags.GetProperty, null, objRange, null);
                    endPos = (int)objRange.GetType().InvokeMember(
                        "End", BindingFlags.GetProperty, null, objRange, null);
                }
                else
                {
                    // When there is no match, both outputs are set to 0, which callers treat as
                    // not found.
                    startPos = 0;
                    endPos = 0;
                }
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                // On an error the outputs are left as the caller passed them.
                return;
            }
            finally
            {
                CommonMotions.ReleaseCom(ref objFind);
            }
        }


        /// <summary>
        /// wordファイルの置き換えを実行
        /// </summary>
        /// <param name="findStr">置き換え対象文字</param>
        /// <param name="replaceStr">置き換え文字</param>
        public void searchWordReplaceAll(string findStr, string replaceStr)
        {
            object objFind = null;
            object _selection = null;
            object wordFind = null;

            try
            {
                // 2 is Word's wdReplaceAll value, so every match is replaced in a single Execute
                // call.
                object allReplace = 2;

                // オブエクトの参照
                object[] findPara = new object[15];
                {
                    findPara[0] = findStr;
                    findPara[1] = System.Reflection.Missing.Value;
                    findPara[2] = true;                                 //単語単位で検索する
                    findPara[3] = System.Reflection.Missing.Value;
                    findPara[4] = System.Reflection.Missing.Value;
                    findPara[5] = System.Reflection.Missing.Value;
                    findPara[6] = true;                                 //前方へ検索
                    findPara[7] = System.Reflection.Missing.Value;
                    findPara[8] = System.Reflection.Missing.Value;
                    // The replacement text and the replace mode go in positions 9 and 10 of
                    // Execute's argument list.
                    findPara[9] = replaceStr;
                    findPara[10] = allReplace;
                    findPara[11] = System.Reflection.Missing.Value;
                    findPara[12] = System.Reflection.Missing.Value;
                    findPara[13] = System.Reflection.Missing.Value;
                    findPara[14] = System.Reflection.Missing.Value;
                }

                // The search runs on the application's Selection rather than on WordDocument, so
                // its scope follows where the selection sits in the active document.
                _selection = WordApp.GetType().InvokeMember("Selection", BindingFlags.GetProperty, null, WordApp, null);
                wordFind = _selection.GetType().InvokeMember("Find", BindingFlags.GetProperty,
                    null, _selection, null);
                wordFind.GetType().InvokeMember("Execute", BindingFlags.InvokeMethod,
                                                                null, wordFind, findPara);
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return;
            }
            finally
            {
                // Wordファイル参照オブジェクトを解放
                CommonMotions.ReleaseCom(ref objFind);
                CommonMotions.ReleaseCom(ref _selection);
                CommonMotions.ReleaseCom(ref wordFind);
            }
        }
    }
}
