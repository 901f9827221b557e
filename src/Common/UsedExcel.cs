/*
 * Builds a report workbook by driving Excel through late-bound COM calls made with reflection's
 * InvokeMember. The constructor starts Excel; ExcelBookOpen opens a template as the source book
 * and adds a blank output book; ExcelSheetGet selects a template sheet and, through
 * ExcelCopySheet, appends a copy to the output book, which becomes the target of the cell, format,
 * row, shape and page-setup methods. ExcelSheetPrint previews the output book, ExcelSaveBook saves
 * it when SaveSwitch is set, and ExcelBookClose plus the finalizer close both books and quit
 * Excel. Most methods catch and log their own exceptions rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ProcessManagement.DataModel;
using log4net;
using Microsoft.VisualBasic;

namespace ProcessManagement.Common
{
    /// <summary>
    /// Excel操作クラス
    /// </summary>
    public  class UsedExcel
    {
        #region girobal宣言
        /// <summary>ロガー</summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>保存確認フラグ</summary>
        private bool m_SaveSwitch;

        /// <summary>保存確認フラグプロパティ</summary>
        public bool SaveSwitch
        {
            // Lets a caller set the save decision directly instead of asking through
            // ExcelSaveConfirmation; ExcelSaveBook returns without saving while this is false, and
            // a new instance starts with it false because the backing bool field has no
            // initializer.
            get { return m_SaveSwitch; }
            set { m_SaveSwitch = value; }
        }

        /// <summary>Excelの使えない記号</summary>
        public readonly string[] ExcelBadCharcter = new string[] { "/", @"\", "*", "?", ":", "[", "]" };

        /// <summary>印刷番号カウント</summary>
        private Int16 m_sPrintPage;

        /// <summary>
        /// excel拡張子の列挙
        /// </summary>
        private readonly string[] s_ExcelExtension = 
        { 
            ".xls",     //Excel97-2003
            ".xlsx",      //Excel2007
            ".xlsx",     //Excel2010
            ".xlsx",     //Excel2013
            ".xlsx"      //Excel2016
        };

        /// <summary>
        /// excel拡張子列挙
        /// </summary>
        private enum ExcelVersion
        {
            /// <summary>
            /// The member order is the index into s_ExcelExtension, so the first member maps to
            /// ".xls" and the other four map to ".xlsx"; the constructor stores the matching int in
            /// m_ExcelVersion. Adding a member requires adding an extension at the same array
            /// position, or ExcelSaveBook will read past the end of the array.
            /// </summary>
            Excel97_2003,   //Excel97-2003
            Excel2007,      //Excel2007
            Excel2010,      //Excel2010
            Excel2013,      //Excel2013
            Excel2016       //Excel2016
        }

        /// <summary>Excelvarision</summary>
        private int m_ExcelVersion;
        /// <summary>MS.Excel.Application</summary>
        private object xlsApp;
        /// <summary>Microsoft.Office.Interop.Excel.Workbooks</summary>
        private object xlsBooks;
        /// <summary>Microsoft.Office.Interop.Excel.Workbook</summary>
        private object xlsWorkBooks;
        /// <summary>Microsoft.Office.Interop.Excel.Workbook</summary>
        private object xlsBook;
        /// <summary>Microsoft.Office.Interop.Excel.Workbook</summary>
        private object xlsWorkBook;
        /// <summary>Microsoft.Office.Interop.Excel.Sheets</summary>
        private object xlsSheets;
        /// <summary>Microsoft.Office.Interop.Excel.Sheets</summary>
        private object xlsWorkSheets;
        /// <summary>Microsoft.Office.Interop.Excel.Worksheet</summary>
        private object xlsSheet;
        /// <summary>Microsoft.Office.Interop.Excel.Worksheet</summary>
        private object xlsWorkSheet;
        #endregion

        #region 初期化メソッド
        /// <summary>Excelコンストラクタ</summary>
        public UsedExcel()
        {
            // Starts one Excel application for this instance's lifetime and maps its Version text
            // to an index for s_ExcelExtension: "11.0" gives 0, "12.0" 1, "14.0" 2, "15.0" 3,
            // "16.0" 4, and any other text keeps 0, so ExcelSaveBook then appends ".xls". The
            // instance keeps two sets of COM references: xlsBooks, xlsBook, xlsSheets and xlsSheet
            // for the template opened from disk, and xlsWorkBook, xlsWorkSheets and xlsWorkSheet
            // for the new output book.
            try
            {
                //Excel起動
                // A null result leaves xlsApp null and m_ExcelVersion at 0, and every later call
                // on this instance fails inside its own catch.
                xlsApp = Interaction.CreateObject("Excel.Application");
                if (null == xlsApp)
                {
                    return;
                }

                //Excelバージョン取得
                string strExcelVersion = xlsApp.GetType().InvokeMember(
                                                   "Version"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsApp
                                                 , null
                                                 ).ToString();

                //Excelバージョン取得
                if ("11.0".Equals(strExcelVersion))
                {
                    //EXCEL:97-2003
                    m_ExcelVersion = (int)ExcelVersion.Excel97_2003;
                }
                else if ("12.0".Equals(strExcelVersion))
                {
                    //EXCEL:2007
                    m_ExcelVersion = (int)ExcelVersion.Excel2007;
                }
                else if ("14.0".Equals(strExcelVersion))
                {
                    //EXCEL:2010
                    m_ExcelVersion = (int)ExcelVersion.Excel2010;
                }
                else if ("15.0".Equals(strExcelVersion))
                {
                    //EXCEL:2013
                    m_ExcelVersion = (int)ExcelVersion.Excel2013;
                }
                else if ("16.0".Equals(strExcelVersion))
                {
                    //EXCEL:2016
                    m_ExcelVersion = (int)ExcelVersion.Excel2016;
                }
            }
            catch (Exception ex)
            {
                // A failure here, for example CreateObject throwing because Excel.Application
                // cannot be created, is logged and swallowed; construction still completes and
                // m_ExcelVersion keeps whatever value it had reached.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>Excelデストラクタ</summary>
        ~UsedExcel()
        {
            // Runs when the garbage collector finalizes this instance, with no fixed timing.
            // Teardown goes from inner to outer objects: sheet references are released first, then
            // both books are closed and released, and only then is Quit sent and the application
            // reference released. GC.Collect in finally runs whether or not any step threw.
            try
            {
                //Sheetオブジェクト開放
                this.ExcelSheetRelease();

                //Excelファイルを閉じる
                ExcelBookClose();

                // ExcelBookClose has already run by this point; if xlsApp is null its first call
                // threw and was logged inside it, and this check then skips Quit and the release
                // of the application.
                if (null == xlsApp)
                {
                    return;
                }

                //Excel終了
                xlsApp.GetType().InvokeMember(
                       "Quit"
                     , BindingFlags.InvokeMethod
                     , null
                     , xlsApp
                     , null);

                //Excelメモリ解放
                CommonMotions.ReleaseCom(ref xlsApp);

            }
            catch (Exception ex)
            {
                // A failure in Quit or in releasing the application is only logged; the GC.Collect
                // in finally still runs.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                //ガベージコレクタ
                GC.Collect();
            }
        }
        #endregion

        #region Excelファイルをセットする
        /// <summary>
        /// Excelファイルをセットするメソッド
        /// </summary>
        /// <param name="datapath">Excelファイルパス</param>
        /// <returns>成否確認フラグ</returns>
        public bool ExcelBookOpen(string datapath)
        {
            // Opens the file at datapath as the source book and then adds the output book through
            // ExcelNewWorkBookOpen, so every later sheet, cell, print and save method depends on
            // this call having succeeded. DisplayAlerts is switched off first so Excel does not
            // stop on a dialog during Open. Returns false when Open yields null or any step
            // throws.
            try
            {
                //Accessとの連動プロンプトを開かなくする
                xlsApp.GetType().InvokeMember(
                                                   "DisplayAlerts"
                                                 , BindingFlags.SetProperty
                                                 , null
                                                 , xlsApp
                                                 , new object[] { false });

                //Excelブックのコレクションを取得
                xlsBooks = xlsApp.GetType().InvokeMember(
                                                   "Workbooks"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsApp
                                                 , null
                                                 );

                // Only the file name is given; the other twelve positional arguments are
                // Type.Missing, so Excel uses its own defaults for options such as UpdateLinks,
                // ReadOnly and Password.
                xlsBook = xlsBooks.GetType().InvokeMember(
                                                   "Open"
                                                 , BindingFlags.InvokeMethod
                                                 , null
                                                 , xlsBooks
                                                 , new object[] { 
                                                                  datapath
                                                                , Type.Missing, Type.Missing, Type.Missing
                                                                , Type.Missing, Type.Missing, Type.Missing
                                                                , Type.Missing, Type.Missing, Type.Missing
                                                                , Type.Missing, Type.Missing, Type.Missing }
                                                 );
                // A null workbook ends the call before the output book is added, leaving
                // xlsWorkBook as it was.
                if (null == xlsBook)
                {
                    return false;
                }

                //新しいExcelブックを開く
                ExcelNewWorkBookOpen();
                // True reports that the template opened; the bool returned by ExcelNewWorkBookOpen
                // is not examined, so a failure there shows only in the log.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including the NullReferenceException raised when the constructor
                // left xlsApp null, is logged and reported as false.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
        #endregion

        #region Excelプリントプレビュー
        /// <summary>
        /// Excelプリントプレビューを開くメソッド
        /// </summary>
        public void ExcelSheetPrint()
        {
            // Shows Excel, brings an Excel process to the foreground, opens a print preview of the
            // sheets in the output book xlsWorkBook, and hides Excel again once PrintPreview
            // returns. The sheets collection is held in a local declared before try so that
            // finally can release it whether or not the preview succeeded.
            object sheets = null;
            try
            {               
                //Excel表示
                xlsApp.GetType().InvokeMember(
                                                   "Visible"
                                                 , BindingFlags.SetProperty
                                                 , null
                                                 , xlsApp
                                                 , new object[] { true });

                //Excelをアクティブにする
                System.Diagnostics.Process[] objProcess = System.Diagnostics.Process.GetProcessesByName("EXCEL");
                // Activation is attempted only when at least one process named EXCEL is found, and
                // then only for the first entry of the returned array.
                if (0 != objProcess.Length)
                {
                    // AppActivate with a process id gives that process's main window the focus so
                    // the preview appears in front of this application.
                    Interaction.AppActivate(objProcess[0].Id);
                }

                // Taken from the output book, so the preview shows only sheets copied or built
                // there and nothing from the template.
                sheets = xlsWorkBook.GetType().InvokeMember(
                                                   "Sheets"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsWorkBook
                                                 , null
                                                 );

                // The false argument is PrintPreview's EnableChanges, which keeps the preview from
                // offering page-setup and margin changes.
                sheets.GetType().InvokeMember(
                                                   "PrintPreview"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , sheets
                                                 , new object[] { false });                

                //Excelインスタンスを非表示する
                xlsApp.GetType().InvokeMember(
                                                   "Visible"
                                                 , BindingFlags.SetProperty
                                                 , null
                                                 , xlsApp
                                                 , new object[] { false });
            }
            catch (Exception ex)
            {
                // If showing, activating or previewing fails, the Visible=false step is skipped,
                // so Excel can remain visible after the error is logged.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);               
            }
            finally
            {
                // コレクションオブジェクト開放
                CommonMotions.ReleaseCom(ref sheets);
            }
        }
        #endregion

        #region Excel配列をセットする
        /// <summary>
        /// Excelグループの配列データをセットするメソッド
        /// </summary>
        /// <param name="FromColum">開始指定カラム</param>
        /// <param name="objData">書き込みデータ</param>
        /// <param name="ToColum">終了指定カラム</param>
        public void ExcelCellSet(string FromColum, object[,] objData, string ToColum = "")
        {
            // Writes a whole two-dimensional block into the output sheet xlsWorkSheet with one
            // Value assignment. FromColum alone can name a cell such as "A1" or a full range such
            // as "A1:C2"; when ToColum is non-empty the two are passed as Range's two corner
            // arguments. Example: FromColum "A1", ToColum "C2" and an object[2,3] fill rows 1-2,
            // columns A-C. A null ToColum makes the Length test throw, which is logged.
            object range = null;
             object[] rangePara = null;
            try
            {
                //データ
                rangePara = new object[2];
                // Type.Missing in the second slot means Range receives only FromColum unless
                // ToColum replaces it below.
                rangePara[0] = FromColum;
                rangePara[1] = Type.Missing;
                if (0 != ToColum.Length)
                {
                    rangePara[1] = ToColum;
                }

                //Excelグループオブジェクトを使用して指定セル範囲を取得
                range = xlsWorkSheet.GetType().InvokeMember(
                                                   "Range"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsWorkSheet
                                                 , rangePara
                                                 );

                // The corner arguments are no longer needed, so the same variable is reused to
                // carry the single Value argument.
                rangePara = new object[1];
                rangePara[0] = objData;
                range.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, range, rangePara);
            }
            catch (Exception ex)
            {
                // Failures are logged with both range ends; the range object is still released in
                // finally.
                logger.ErrorFormat("配列セットシステムエラー：{0}：{1}：{2}", ex.Message, FromColum, ToColum);
            }
            finally
            {
                // Excelグループオブジェクト開放
                CommonMotions.ReleaseCom(ref range);
            }
        }

        /// <summary>
        /// Excel文字をセットするメソッド
        /// </summary>
        /// <param name="FromColum">開始指定カラム</param>
        /// <param name="strData">書き込みデータ</param>
        /// <param name="ToColum">終了指定カラム</param>
        public void ExcelCellSet(string FromColum, string strData, string ToColum = "")
        {
            // Same range selection as the array overload but assigns one string; with a multi-cell
            // range such as "A1:B3" Excel writes that same text into every cell of the range.
            object range = null;
            object[] rangePara = null;

            try
            {
                //データ
                rangePara = new object[2];
                rangePara[0] = FromColum;
                rangePara[1] = Type.Missing;
                if (0 != ToColum.Length)
                {
                    rangePara[1] = ToColum;
                }

                //Excelグループオブジェクトを使用して指定セル範囲を取得
                range = xlsWorkSheet.GetType().InvokeMember(
                                                   "Range"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsWorkSheet
                                                 , rangePara
                                                 );

                rangePara = new object[1];
                rangePara[0] = strData;
                range.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, range, rangePara);
            }
            catch (Exception ex)
            {
                // Unlike the array overload, the written text is included in the log line.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}：{3}", ex.Message, FromColum, ToColum, strData);
            }
            finally
            {
                // Excelグループオブジェクト開放
                CommonMotions.ReleaseCom(ref range);
            }
        }

        /// <summary>
        /// Excel文字を取得するメソッド
        /// </summary>
        /// <param name="FromColum">取得セル</param>
        /// <returns>取得文字列</returns>
        public string ExcelCellGet(string FromColum, string ToColum = "")
        {
            // Reads from the output sheet xlsWorkSheet, not from the template, so it sees values
            // written by ExcelCellSet or brought in by ExcelCopySheet and ExcelCopyRow. The result
            // starts as an empty string and stays empty on every failure path, including the
            // catch.
            string strRetValue = string.Empty;
            object range = null;
            object[] rangePara = null;
            object value = null;

            try
            {
                //データ
                rangePara = new object[2];
                rangePara[0] = FromColum;
                rangePara[1] = Type.Missing;
                if (0 != ToColum.Length)
                {
                    rangePara[1] = ToColum;
                }

                //Excelグループオブジェクトを使用して指定セル範囲を取得
                range = xlsWorkSheet.GetType().InvokeMember(
                                                   "Range"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsWorkSheet
                                                 , rangePara
                                                 );

                // Value returns the stored value rather than the displayed text, so a date or
                // formatted number comes back in .NET's ToString form instead of Excel's number
                // format.
                value = range.GetType().InvokeMember("Value", BindingFlags.GetProperty, null, range, null);
                // Three cases come back as an empty string: a null Value (an empty cell), a value
                // whose text is exactly "null", and an empty string. Other values pass through
                // ToString, so a numeric cell holding 12 reads back as "12" and 12.5 as "12.5".
                if (null != value && !value.ToString().Equals("null") && 0 != value.ToString().Length)
                {
                    strRetValue = value.ToString();
                }
                return strRetValue;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}：{3}", ex.Message, FromColum, ToColum, strRetValue);
                return strRetValue;
            }
            finally
            {
                // Excelグループオブジェクト開放
                CommonMotions.ReleaseCom(ref range);
            }
        }
        #endregion

        #region エクセルフォーマット
        /// <summary>
        /// Excelのセルの配置を設定するメソッド
        /// </summary>
        /// <param name="ToColum">範囲指定カラム</param>
        /// <param name="Horizontal">横方向の整列</param>
        /// <param name="Vertical">縦方向の整列</param>
        /// <param name="WrapText">折り返して全体を表示するか</param>
        /// <param name="ShrinkToFit">大きさに合わせて縮小して全体を表示するか</param>
        public void ExcelCellAlignment(string ToColum, int Horizontal, int Vertical, bool WrapText, bool ShrinkToFit)
        {
            // ToColum is the only range argument; it may be a single cell or a full range such as
            // "B2:D4". Horizontal and Vertical are passed unchanged as Excel's alignment
            // constants, and the four properties are set in a fixed order, so a failure on one
            // leaves the earlier ones applied and the later ones untouched.
            object range = null;
            object[] rangePara = null;
            try
            {
                //データ
                rangePara = new object[2];
                rangePara[0] = ToColum;
                rangePara[1] = Type.Missing;

                //Excelグループオブジェクトを使用して指定セル範囲を取得
                range = xlsWorkSheet.GetType().InvokeMember(
                                                   "Range"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsWorkSheet
                                                 , rangePara
                                                 );
                //横の整列
                range.GetType().InvokeMember(
                                                   "HorizontalAlignment", BindingFlags.SetProperty, null
                                                 , range
                                                 , new object[] { Horizontal });
                //縦の整列
                range.GetType().InvokeMember(
                                                   "VerticalAlignment", BindingFlags.SetProperty, null
                                                 , range
                                                 , new object[] { Vertical });
                //折り返しか
                range.GetType().InvokeMember(
                                                   "WrapText", BindingFlags.SetProperty, null
                                                 , range
                                                 , new object[] { WrapText });

                //縮小して全体を表示するか
                range.GetType().InvokeMember(
                                                   "ShrinkToFit", BindingFlags.SetProperty, null
                                                 , range
                                                 , new object[] { ShrinkToFit });
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ex.Message, ToColum);
            }
            finally
            {
                // Excelグループオブジェクト開放
                CommonMotions.ReleaseCom(ref range);
            }
        }

        /// <summary>
        /// Excelセル結合
        /// </summary>
        /// <param name="FromColum">開始位置</param>
        /// <param name="ToColum">終了位置</param>
        public void ExcelCellMerge(string FromColum, string ToColum)
        {
            // Both ends are always passed to Range, so the merge covers the rectangle between
            // them; for example "A1" and "C1" merge three cells of row 1. When several of the
            // cells hold data Excel keeps only the upper-left value, and DisplayAlerts, switched
            // off in ExcelBookOpen, stops Excel from asking about it first.
            object range = null;

            try
            {
                //Excelグループオブジェクトを使用して指定セル範囲を取得
                range = xlsWorkSheet.GetType().InvokeMember(
                                                                   "Range"
                                                                 , BindingFlags.GetProperty
                                                                 , null
                                                                 , xlsWorkSheet
                                                                 ,new object[]{FromColum, ToColum}
                                                                 );

                //結合
                range.GetType().InvokeMember("MergeCells", BindingFlags.SetProperty, null, range, new object[] { true });
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ex.Message, ToColum);
            }
            finally
            {
                // Excelグループオブジェクト開放
                CommonMotions.ReleaseCom(ref range);
            }
        }

        /// <summary>
        /// 罫線の種類
        /// </summary>
        public enum XlLineStyle
        {
            /// <summary>
            /// The numbers are Excel's own line-style constants and go unchanged into a Border's
            /// LineStyle, so callers of ExcelCellBorder cast a member to int for the Value of each
            /// pair; xlLineStyleNone removes the line.
            /// </summary>
            xlContinuous = 1,
            xlDash = -4115,
            xlDashDot = 4,
            xlDashDotDot = 5,
            xlDot = -4118,
            xlDouble = -4119,
            xlSlantDashDot = 13,
            xlLineStyleNone = -4142
        }

        /// <summary>
        /// 罫線指定位置
        /// </summary>
        public enum XlBordersIndex
        {
            /// <summary>
            /// The numbers are Excel's border-index constants, used as the Key of each
            /// ExcelCellBorder pair to pick an entry of the range's Borders collection; the
            /// diagonal entries draw across each cell, and the two inside entries apply only
            /// between cells of a multi-cell range.
            /// </summary>
            xlDiagonalDown = 5
          , xlDiagonalUp = 6
          , xlEdgeLeft = 7
          , xlEdgeTop = 8
          , xlEdgeBottom = 9
          , xlEdgeRight = 10
          , xlInsideVertical = 11
          , xlInsideHorizontal = 12
        }

        /// <summary>
        /// 罫線設定メソッド
        /// </summary>
        /// <param name="FromColum">開始位置</param>
        /// <param name="ToColum">終了位置</param>
        /// <param name="PosStyle">変更位置と変更線種ペア</param>
        public void ExcelCellBorder(string FromColum, string ToColum, List<KeyValuePair<int, int>> PosStyle)
        {
            // Joins the two ends into one address, so "B2" and "D5" give "B2:D5", then applies
            // each pair of PosStyle in list order by looking up Borders.Item(Key) and setting its
            // LineStyle to Value. Example: pairs (9, 1) and (8, -4115) draw a continuous bottom
            // edge and a dashed top edge. When the same key appears twice the later pair wins; an
            // empty list fetches the range and Borders but changes nothing.
            object range = null;
            object borders = null;
            object border = null;
            try
            {
                //直線で囲む範囲
                string strCells = String.Format("{0}:{1}", FromColum, ToColum);

                //Excelグループオブジェクトを使用して指定セル範囲を取得
                range = xlsWorkSheet.GetType().InvokeMember(
                                                   "Range"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsWorkSheet
                                                 , new object[]{strCells, Type.Missing}
                                                 );

                
                //直線のアイテムを指定
                borders = range.GetType().InvokeMember("Borders", BindingFlags.GetProperty, null, range, new object[] { });

                // An invalid key or style throws at that pair, leaving earlier pairs applied and
                // later ones skipped; the exception is logged.
                foreach(KeyValuePair<int,int> line in PosStyle)
                {
                    //変更位置
                    border = borders.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, borders, new object[] { line.Key });
                    //線の種類
                    border.GetType().InvokeMember("LineStyle", BindingFlags.SetProperty, null, border, new object[] { line.Value });
                }                
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ex.Message, ToColum);
            }
            finally
            {
                // Excel配置オブジェクト開放
                CommonMotions.ReleaseCom(ref range);
                CommonMotions.ReleaseCom(ref borders);
                CommonMotions.ReleaseCom(ref border);
            }
        }

        /// <summary>
        /// Excelセルの色設定メソッド
        /// </summary>
        /// <param name="FromColum">開始位置</param>
        /// <param name="ToColum">終了位置</param>
        /// <param name="ForeColor">前景色</param>
        /// <param name="BackColor">背景色</param>
        public void ExcelCellColorSet(string FromColum, string ToColum, Color ForeColor, Color BackColor)
        {
            // Colours the output-sheet range between FromColum and ToColum: Interior gets
            // BackColor first, then Font gets ForeColor. Each colour is rebuilt with
            // Color.FromArgb from its red, green and blue parts, which yields a fully opaque
            // value: a BackColor with alpha 128 and RGB 255,0,0 becomes alpha 255 with the same
            // RGB.
            object range = null;
            object[] rangePara = null;
            object font = null;
            object interior = null;
            try
            {
                //データ
                rangePara = new object[2];
                rangePara[0] = FromColum;
                rangePara[1] = Type.Missing;
                // This overwrites the Type.Missing set just above, so ToColum is always passed as
                // Range's second corner, even when it is empty.
                rangePara[1] = ToColum;

                //Excelグループオブジェクトを使用して指定セル範囲を取得
                range = xlsWorkSheet.GetType().InvokeMember(
                                                   "Range"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsWorkSheet
                                                 , rangePara
                                                 );

                //背景色
                //MS.Excelの内部オブジェクト取得
                interior = range.GetType().InvokeMember("Interior", BindingFlags.GetProperty, null, range, null);

                //色を設定
                interior.GetType().InvokeMember(
                                                   "Color", BindingFlags.SetProperty, null
                                                 , interior
                                                 , new object[] { Color.FromArgb(BackColor.R, BackColor.G, BackColor.B) });

                //前景色
                //MS.Excelのフォントオブジェクト取得
                font = range.GetType().InvokeMember("Font", BindingFlags.GetProperty, null, range, null);

                //色を設定
                font.GetType().InvokeMember(
                                                   "Color", BindingFlags.SetProperty, null
                                                 , font
                                                 , new object[] { Color.FromArgb(ForeColor.R, ForeColor.G, ForeColor.B) });
                
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", ex.Message, FromColum, ToColum);
            }
            finally
            {
                // Excelグループオブジェクト開放
                CommonMotions.ReleaseCom(ref range);
                CommonMotions.ReleaseCom(ref interior);
                CommonMotions.ReleaseCom(ref font);
            }
        }

        #endregion      

        #region Excelシートの取得
        /// <summary>
        /// Excelシートの取得
        /// </summary>
        /// <param name="strSheetName">シート名称</param>
        public void ExcelSheetGet(string strSheetName, bool CopyFlg = true, string strNewSheetName = "")
        {
            // Selects a template sheet by name into xlsSheet, the source for ExcelCopySheet,
            // ExcelCopyRow and ExcelCopyShape, and refreshes xlsSheets from the template book,
            // which ExcelCopyShape also uses. With CopyFlg left true the sheet is at once appended
            // to the output book; with false only the source changes, and xlsWorkSheet keeps
            // pointing at the previous output sheet.
            try
            {
                CommonMotions.ReleaseCom(ref xlsSheets);
                xlsSheets = xlsBook.GetType().InvokeMember(
                                                   "WorkSheets"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsBook
                                                 , null
                                                 );

                // Item accepts the sheet's name here; a name absent from the template throws, the
                // exception is logged below, and xlsSheet keeps whatever it held before, so no
                // copy is made.
                xlsSheet = xlsSheets.GetType().InvokeMember(
                                                   "Item"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsSheets
                                                 , new object[] { strSheetName }
                                                 );

                //新しいシート名称
                if (CopyFlg)
                {
                    // With an empty strNewSheetName the copy keeps the name Excel gives it.
                    ExcelCopySheet(strNewSheetName);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ex.Message, strSheetName);
            }
        }

        /// <summary>
        /// Excelシートのオブジェクト開放
        /// </summary>
        public void ExcelSheetRelease()
        {
            // Releases the output sheet and sheets collection before the template ones; each field
            // is passed to ReleaseCom only when non-null, so a call before any sheet was selected
            // makes no release calls at all.
            try
            {
                if (xlsWorkSheet != null)
                {
                    CommonMotions.ReleaseCom(ref xlsWorkSheet);
                }

                if (xlsWorkSheets != null)
                {
                    CommonMotions.ReleaseCom(ref xlsWorkSheets);
                }

                if (xlsSheet != null)
                {
                    CommonMotions.ReleaseCom(ref xlsSheet);
                }

                if (xlsSheets != null)
                {
                    CommonMotions.ReleaseCom(ref xlsSheets);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Excelブックを閉じるメソッド
        /// </summary>
        public void ExcelBookClose()
        {
            // Closes the template book and then the output book, each only if its field is
            // non-null, so this can run after a partly failed ExcelBookOpen. Close gets two
            // Type.Missing arguments, leaving SaveChanges and Filename to Excel's defaults with
            // DisplayAlerts off. A null xlsApp makes the first call throw, and then neither book
            // is closed.
            try
            {
                //Excel終了時に保存確認ダイアログボックスを表示しない
                xlsApp.GetType().InvokeMember(
                       "DisplayAlerts"
                     , BindingFlags.SetProperty
                     , null
                     , xlsApp
                     , new object[] { false });

                //リリース
               if (null != xlsBooks)
               {
                   // The collection reference is released before the books; the books themselves
                   // stay reachable through xlsBook and xlsWorkBook for the Close calls below.
                   CommonMotions.ReleaseCom(ref xlsBooks);
               }

               if (null != xlsBook)
               {
                   //Excelブックを閉じる
                   xlsBook.GetType().InvokeMember(
                          "Close"
                        , BindingFlags.InvokeMethod
                        , null
                        , xlsBook
                        , new object[] { Type.Missing, Type.Missing }
                        );

                   //リリース
                   CommonMotions.ReleaseCom(ref xlsBook);
               }

               //リリース
               if (null != xlsWorkBooks)
               {
                   CommonMotions.ReleaseCom(ref xlsWorkBooks);
               }

               if (null != xlsWorkBook)
               {
                   //Excelブックを閉じる
                   xlsWorkBook.GetType().InvokeMember(
                          "Close"
                        , BindingFlags.InvokeMethod
                        , null
                        , xlsWorkBook
                        , new object[] { Type.Missing, Type.Missing }
                        );

                   //リリース
                   CommonMotions.ReleaseCom(ref xlsWorkBook);
               }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 新しいExcelブックを開くメソッド
        /// </summary>
        /// <returns>成否確認フラグ</returns>
        private bool ExcelNewWorkBookOpen()
        {
            // Adds a blank workbook to the same Workbooks collection the template came from, keeps
            // it in xlsWorkBook as the output book, then trims it to a single sheet so
            // ExcelCopySheet starts from a known layout. Must run after ExcelBookOpen has set
            // xlsBooks; otherwise the Add call throws and false is returned.
            object xlWorkSheet = null;
            try
            {
                //Excel終了時に保存確認ダイアログボックスを表示しない
                xlsApp.GetType().InvokeMember(
                       "DisplayAlerts"
                     , BindingFlags.SetProperty
                     , null
                     , xlsApp
                     , new object[] { false });

                //EXCEL新規追加
                xlsWorkBook = xlsBooks.GetType().InvokeMember(
                                                   "Add"
                                                 , BindingFlags.InvokeMethod
                                                 , null
                                                 , xlsBooks
                                                 , null
                                                 );
                
                // A null result from Add ends here with xlsWorkSheets untouched.
                if (null == xlsWorkBook)
                {
                    return false;
                }

                //ワークブック生成時に生成される不要なシートを事前に削除する
                //シートの削除
                CommonMotions.ReleaseCom(ref xlsWorkSheets);
                xlsWorkSheets = xlsWorkBook.GetType().InvokeMember(
                                                                       "Worksheets"
                                                                     , BindingFlags.GetProperty
                                                                     , null
                                                                     , xlsWorkBook
                                                                     , null
                                                                     );
                // Counts down from the last sheet to 2 so deleting one never shifts the index of
                // the next one to delete, and sheet 1 is never deleted. Example: Add creates 3
                // sheets, so sheets 3 and then 2 are deleted and the loop stops at 1. With a
                // single sheet the loop body never runs.
                for (int iShtCnt = System.Convert.ToInt32(xlsWorkSheets.GetType().InvokeMember(
                                                                       "Count"
                                                                     , BindingFlags.GetProperty
                                                                     , null
                                                                     , xlsWorkSheets
                                                                     , null
                                                                     ))
                                                             ; 1 < iShtCnt
                                                             ; iShtCnt--)
                {
                    xlWorkSheet = xlsWorkSheets.GetType().InvokeMember(
                                                                           "Item"
                                                                         , BindingFlags.GetProperty
                                                                         , null
                                                                         , xlsWorkSheets
                                                                         , new object[] { iShtCnt }
                                                                         );

                    xlWorkSheet.GetType().InvokeMember(
                                                       "Delete"
                                                     , BindingFlags.InvokeMethod
                                                     , null
                                                     , xlWorkSheet
                                                     , null
                                                     );
                }

                // On success xlsWorkSheets still refers to the trimmed Worksheets collection,
                // which ExcelCopySheet and ExcelSaveBook use next.
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                CommonMotions.ReleaseCom(ref xlWorkSheet);
            }
        }
        #endregion

        #region  Excelシート操作
        /// <summary>
        /// シート名称(再帰する際にカウントを持つ)
        /// </summary>
        /// <param name="strSheetName">シート名称</param>
        /// <param name="ReNameCount">カウント</param>
        /// <returns></returns>
        private int GetSheetNameCount(string strSheetName, int ReNameCount = 0)
        {
            // Finds the first free numbered variant of strSheetName among the output book's sheets
            // and returns its number: 0 means the plain name is free, n means name followed by
            // "(n)" is free. It checks the name for ReNameCount against every sheet and, on a
            // match, calls itself with ReNameCount + 1. Example: with sheets "Plan" and "Plan(1)",
            // the call for 0 matches "Plan", the call for 1 matches "Plan(1)", and the call for 2
            // finds no match and returns 2. Any exception returns -1.
            object xlsSheetsObj = null;
            object all_SheetCount = null;
            object xlsSheetObj = null;
            object GetSheetName = null;

            try
            {

                //Sheetsオブジェクトの取得
                xlsSheetsObj = xlsWorkBook.GetType().InvokeMember(
                                                                       "WorkSheets"
                                                                     , BindingFlags.GetProperty
                                                                     , null
                                                                     , xlsWorkBook
                                                                     , null
                                                                     );

                //シートの枚数を取得
                all_SheetCount = xlsSheetsObj.GetType().InvokeMember(
                                                                   "Count"
                                                                 , BindingFlags.GetProperty
                                                                 , null
                                                                 , xlsSheetsObj
                                                                 , null
                                                                 );

                int RetCount = ReNameCount;
                string Sheet = strSheetName;

                if(ReNameCount!=0)
                {
                    // The suffix has no space before the bracket, so count 2 turns "Plan" into
                    // "Plan(2)"; the comparison below is string.Equals, which is ordinal and
                    // case-sensitive.
                    Sheet = Sheet + string.Format("({0})", RetCount);
                }

                // Excel collection indexes start at 1, so the loop runs from 1 through Count
                // inclusive.
                for (int i = 1; i <= Convert.ToInt32(all_SheetCount); i++)
                {
                    xlsSheetObj = xlsSheetsObj.GetType().InvokeMember(
                                                                       "Item"
                                                                     , BindingFlags.GetProperty
                                                                     , null
                                                                     , xlsSheetsObj
                                                                     , new object[] { i }
                                                                     );

                    GetSheetName = xlsSheetObj.GetType().InvokeMember(
                                                                       "Name"
                                                                     , BindingFlags.GetProperty
                                                                     , null
                                                                     , xlsSheetObj
                                                                     , null
                                                                     );

                    if (Convert.ToString(GetSheetName).Equals(Sheet))
                    {
                        // The recursion depth equals the number of taken variants, and the break
                        // stops this level's scan once the deeper call has produced the answer.
                        RetCount = GetSheetNameCount(strSheetName, ReNameCount + 1); 
                        break;
                    }
                }

                // When no sheet matched the name for this count, RetCount is returned unchanged as
                // ReNameCount.
                return RetCount;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(1), ex.Message, strSheetName);
                return -1;
            }
            finally
            {
                CommonMotions.ReleaseCom(ref xlsSheetsObj);
                CommonMotions.ReleaseCom(ref all_SheetCount);
                CommonMotions.ReleaseCom(ref xlsSheetObj);
                CommonMotions.ReleaseCom(ref GetSheetName);
            }
        }

        /// <summary>
        /// Excelシートの追加
        /// </summary>
        public void ExcelCopySheet(string strSheetName = "")
        {
            // Appends a copy of the template sheet xlsSheet to the end of the output book and
            // makes it the new xlsWorkSheet. It copies after the current last sheet, deletes the
            // first sheet when the book then holds exactly two sheets and that first one is named
            // "Sheet1", and uses m_sPrintPage as the 1-based index of the newest sheet.
            // Precondition: ExcelSheetGet has set xlsSheet and ExcelBookOpen has set
            // xlsWorkSheets.
            object all_SheetCount = null;
            object xlsSheetObj = null;
            object GetSheetName = null;

            try
            {
                //シートの枚数を取得
                all_SheetCount = xlsWorkSheets.GetType().InvokeMember(
                                                   "Count"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsWorkSheets
                                                 , null
                                                 );

                //コピー用シートを決定
                CommonMotions.ReleaseCom(ref xlsWorkSheet);
                // The last sheet is held in xlsWorkSheet only briefly as the anchor for Copy,
                // whose second argument is After, so the copy lands at the end of the book; the
                // first argument, Before, is left as Type.Missing.
                xlsWorkSheet = xlsWorkSheets.GetType().InvokeMember(
                                                   "Item"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsWorkSheets
                                                 , new object[] { all_SheetCount }
                );

                //シートのコピー
                xlsSheet.GetType().InvokeMember(
                                                   "Copy"
                                                 , BindingFlags.InvokeMethod
                                                 , null
                                                 , xlsSheet
                                                 , new object[] { Type.Missing, xlsWorkSheet }
                                                 );

                //シートの枚数を取得
                all_SheetCount = xlsWorkSheets.GetType().InvokeMember(
                                                   "Count"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsWorkSheets
                                                 , null
                                                 );

                // Trace of a first call: the trimmed book has one sheet, the copy makes two, and
                // if sheet 1 is named "Sheet1" it is deleted, leaving only the copy. A later call
                // finds two sheets again, but the first is then the earlier copy, so nothing is
                // deleted unless that copy carries the name "Sheet1".
                if (Convert.ToInt32(all_SheetCount) == 2)
                {
                    xlsSheetObj = xlsWorkSheets.GetType().InvokeMember(
                                                                       "Item"
                                                                     , BindingFlags.GetProperty
                                                                     , null
                                                                     , xlsWorkSheets
                                                                     , new object[] { 1 }
                                                                     );

                    GetSheetName = xlsSheetObj.GetType().InvokeMember(
                                                                       "Name"
                                                                     , BindingFlags.GetProperty
                                                                     , null
                                                                     , xlsSheetObj
                                                                     , null
                                                                     );

                    if (Convert.ToString(GetSheetName).Equals("Sheet1"))
                    {
                       xlsSheetObj = xlsWorkSheets.GetType().InvokeMember(
                                                                           "Item"
                                                                         , BindingFlags.GetProperty
                                                                         , null
                                                                         , xlsWorkSheets
                                                                         , new object[] { 1 }
                                                                         );

                       xlsSheetObj.GetType().InvokeMember(
                                                           "Delete"
                                                         , BindingFlags.InvokeMethod
                                                         , null
                                                         , xlsSheetObj
                                                         , null
                                                         );
                    }
                }

                // m_sPrintPage starts at 0 and rises by one per call that reaches here; it matches
                // the newest sheet's 1-based position as long as each copy is appended and the
                // first call removed the blank first sheet, for example 1 after the first call and
                // 2 after the second.
                m_sPrintPage++;
                CommonMotions.ReleaseCom(ref xlsWorkSheet);

                //最新のシートを取得
                xlsWorkSheet = xlsWorkSheets.GetType().InvokeMember(
                                                   "Item"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsWorkSheets
                                                 , new object[] { m_sPrintPage }
                                                 );

                //新しいシート名称
                if (strSheetName.Length != 0)
                {
                    // Renaming throws if another sheet already has strSheetName or if it holds a
                    // character listed in ExcelBadCharcter; the exception is logged and the copy
                    // keeps its default name.
                    xlsWorkSheet.GetType().InvokeMember(
                                                       "Name"
                                                     , BindingFlags.SetProperty
                                                     , null
                                                     , xlsWorkSheet
                                                     , new object[] { strSheetName }
                                                     );
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                CommonMotions.ReleaseCom(ref xlsSheetObj);
                CommonMotions.ReleaseCom(ref all_SheetCount);
                CommonMotions.ReleaseCom(ref GetSheetName);
            }
        }



        #endregion

        #region  Excelブック操作
        /// <summary>
        /// Excelブック保存確認
        /// </summary>
        public void ExcelSaveConfirmation()
        {
            // Clears the flag before asking, so only an explicit Yes leaves it true and a No
            // answer also cancels a true left by an earlier call or by SaveSwitch.
            m_SaveSwitch = false;
            if (DialogResult.Yes != MessageBox.Show("ファイルを保存しますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return;
            }
            m_SaveSwitch = true;
        }

        /// <summary>
        /// Excelブック保存
        /// </summary>
        /// <param name="strFilePath"></param>
        public void ExcelSaveBook(string strFilePath)
        {
            // Saves the output book only when m_SaveSwitch is true: it selects the first output
            // sheet, then calls SaveAs with strFilePath plus the extension chosen by the
            // constructor's version index. Example: Version "16.0" gives index 4, so "report" is
            // saved as "report.xlsx"; an unrecognised version gives index 0 and "report.xls".
            // strFilePath is therefore expected without an extension.
            object[] rangePara = null;
            object Sheet = null;

            try
            {
                if (!m_SaveSwitch)
                {
                    return;
                }

                CommonMotions.ReleaseCom(ref xlsSheets);
                xlsSheets = xlsWorkBook.GetType().InvokeMember(
                                                   "WorkSheets"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsBook
                                                 , null
                                                 );

                // The sheet to select is taken from xlsWorkSheets, the output book's collection
                // set by ExcelNewWorkBookOpen, so it is the first copied sheet.
                Sheet = xlsWorkSheets.GetType().InvokeMember(
                                                   "Item"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsWorkSheets
                                                 , new object[] { 1 }
                                                 );

                // Selecting sheet 1 before SaveAs makes it the active sheet stored in the saved
                // file.
                Sheet.GetType().InvokeMember(
                                                   "Select"
                                                 , BindingFlags.InvokeMethod
                                                 , null
                                                 , Sheet
                                                 , null
                                                 );

                rangePara = new object[1];
                // SaveAs receives only the file name; with DisplayAlerts off, Excel replaces an
                // existing file of that name without asking.
                rangePara[0] = strFilePath + s_ExcelExtension[m_ExcelVersion];

                xlsWorkBook.GetType().InvokeMember(
                                                   "SaveAs"
                                                 , BindingFlags.InvokeMethod
                                                 , null
                                                 , xlsWorkBook
                                                 , rangePara
                                                 );
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                CommonMotions.ReleaseCom(ref Sheet);
                rangePara = null;
            }
        }

        /// <summary>
        /// Excel値比較
        /// </summary>
        /// <param name="cellmoji">セル文字列</param>
        /// <param name="cnt">行</param>
        /// <param name="value">値</param>
        /// <returns>成否確認フラグ</returns>
        public bool compValue(string cellmoji, int cnt, string value)
        {
            // Reads the output-sheet cell formed from cellmoji and cnt and compares it with value
            // as whole numbers, so "007" and "7" count as equal. Text that Convert.ToInt32 cannot
            // parse ends in false through the catch: an empty cell reads back as "" and throws, as
            // does a cell holding 12.5. Example: cellmoji "C", cnt 4 and value "15" read C4 and
            // return true when it holds 15.
            try
            {
                bool retValue = true;

                string strValue = this.ExcelCellGet(CreateCellString(cellmoji, cnt));
                if (Convert.ToInt32(value) != Convert.ToInt32(strValue))
                {
                    retValue = false;
                }

                return retValue;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// セル文字列作成
        /// </summary>
        /// <param name="sCell">セル文字列</param>
        /// <param name="Cnt">行</param>
        /// <returns>作成文字列</returns>
        public string CreateCellString(string sCell, Int32 Cnt)
        {
            try
            {
                // Plain concatenation of column letters and row number, so "AB" and 12 give
                // "AB12"; no check is made that sCell is a valid column.
                return sCell + Cnt.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // The fallback addresses row 1 of the same column, so "AB" gives "AB1".
                return sCell + 1.ToString();
            }
        }

        /// <summary>
        /// Excel行コピー
        /// </summary>
        /// <param name="SrcRow">コピー範囲</param>
        /// <param name="DestRow">貼り付け範囲</param>        
        /// <param name="PrintArea">印刷範囲</param>
        /// <param name="PageTail">縦のページ数</param>
        public void ExcelCopyRow(string SrcRow, string DestRow,string PrintArea,int PageTail)
        {
            // Copies whole rows from the template sheet xlsSheet into the output sheet
            // xlsWorkSheet, then sets the output sheet's page layout. SrcRow and DestRow are row
            // addresses such as "3:5" and "10:12"; Copy gets the destination rows, so values and
            // formatting go there without the clipboard. Zoom is set false first because Excel
            // applies FitToPagesWide and FitToPagesTall only while Zoom is off; the result is one
            // page wide and PageTail pages tall, limited to PrintArea such as "A1:H40".
            object SrcSheet = null;
            object DestSheet = null;
            object PageSetup = null;

            try
            {
                //Excelシート指定
                SrcSheet = xlsSheet.GetType().InvokeMember(
                                                   "Rows"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsSheet
                                                 , new object[]{SrcRow,Type.Missing}
                                                 );

                //Excel貼り付け位置指定
                DestSheet = xlsWorkSheet.GetType().InvokeMember(
                                                   "Rows"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsWorkSheet
                                                 , new object[] { DestRow, Type.Missing }
                                                 );

                //行をコピー
                SrcSheet.GetType().InvokeMember(
                                                   "Copy"
                                                 , BindingFlags.InvokeMethod
                                                 , null
                                                 , SrcSheet
                                                 , new object[] { DestSheet }
                                                 );

                //ページ設定取得
                PageSetup = xlsWorkSheet.GetType().InvokeMember(
                                                   "PageSetup"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsWorkSheet
                                                 , null
                                                 );

                //拡大縮小率を解除
                PageSetup.GetType().InvokeMember(
                                                   "Zoom"
                                                 , BindingFlags.SetProperty
                                                 , null
                                                 , PageSetup
                                                 , new object[] { false }
                                                 );

                //横を1ページに収める
                PageSetup.GetType().InvokeMember(
                                                   "FitToPagesWide"
                                                 , BindingFlags.SetProperty
                                                 , null
                                                 , PageSetup
                                                 , new object[] { 1 }
                                                 );

                //縦のページ数
                PageSetup.GetType().InvokeMember(
                                                   "FitToPagesTall"
                                                 , BindingFlags.SetProperty
                                                 , null
                                                 , PageSetup
                                                 , new object[] { PageTail }
                                                 );

                //印刷範囲
                PageSetup.GetType().InvokeMember(
                                                   "PrintArea"
                                                 , BindingFlags.SetProperty
                                                 , null
                                                 , PageSetup
                                                 , new object[] { PrintArea }
                                                 );
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                CommonMotions.ReleaseCom(ref PageSetup);
                CommonMotions.ReleaseCom(ref SrcSheet);
                CommonMotions.ReleaseCom(ref DestSheet);
            }
        }

        /// <summary>
        /// 図形をコピーして貼り付ける
        /// </summary>
        /// <param name="ShapeDefine">図形情報</param>
        public void ExcelCopyShape(OfficeShapeDefine ShapeDefine)
        {
            // Copies one named shape from a template sheet onto the output sheet and places, sizes
            // and labels it. The template shape is duplicated, the duplicate is renamed, cut and
            // pasted into xlsWorkSheet, then found on the output sheet by its new name, while the
            // original stays on the template. Requires xlsSheets from ExcelSheetGet, since the
            // source sheet is looked up by ShapeSheetName in that collection.
            object xlsSheetsObj = null;
            object sheet = null;

            object CopysObj = null;
            object Copy = null;

            object PasteShapesObj = null;
            object PaseteShape = null;

            object TextFrameObj = null;
            object TextBoseObj = null;
            object Chars = null;
            object Font = null;
           
            try
            {
                // Filled a few steps below from the shape name followed by X and Y rounded with
                // the "0" format: ShapeName "Box", X 120.4 and Y 35.6 give "Box12036". The pasted
                // shape is found again on the output sheet by this name.
                string strShapeName = string.Empty;

                //図形が存在するシートオブジェクトの取得
                xlsSheetsObj = xlsSheets.GetType().InvokeMember(
                                                   "Item"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsSheets
                                                 , new object[] { ShapeDefine.ShapeSheetName }
                                                 );

                //コピー元の図形コレクション取得
                sheet = xlsSheetsObj.GetType().InvokeMember(
                                                   "Shapes"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsSheetsObj
                                                 , null
                                                 );

                //コピー対象図形オブジェクトを取得
                CopysObj = sheet.GetType().InvokeMember(
                                                   "Item"
                                                 , BindingFlags.InvokeMethod
                                                 , null
                                                 , sheet
                                                 , new object[] { ShapeDefine.ShapeName}
                                                 );

                //貼り付け対象図形をコピー
                Copy = CopysObj.GetType().InvokeMember(
                                                   "Duplicate"
                                                 , BindingFlags.InvokeMethod
                                                 , null
                                                 , CopysObj
                                                 , null
                                                 );

                //図形の名称として、図形名称+座標を設定する
                strShapeName = string.Format("{0}{1}"
                                             , ShapeDefine.ShapeName
                                             , ShapeDefine.ShapeDrowPointX.ToString("0") + ShapeDefine.ShapeDrowPointY.ToString("0"));

                //一意に特定するためにシェイプ名称を変更
                Copy.GetType().InvokeMember(
                                                   "Name"
                                                 , BindingFlags.SetProperty
                                                 , null
                                                 , Copy
                                                 , new object[] { strShapeName }
                                                 );

                // Cut moves the duplicate off the template sheet onto the clipboard, replacing
                // whatever the clipboard held, so the template keeps only its original shape and
                // the Paste below places the copy on the output sheet.
                Copy.GetType().InvokeMember(
                                                   "Cut"
                                                 , BindingFlags.InvokeMethod
                                                 , null
                                                 , Copy
                                                 , null
                                                 );

                //シートに貼り付け
                xlsWorkSheet.GetType().InvokeMember(
                                                   "Paste"
                                                 , BindingFlags.InvokeMethod
                                                 , null
                                                 , xlsWorkSheet
                                                 , null
                                                 );
                //図形コレクション取得
                PasteShapesObj = xlsWorkSheet.GetType().InvokeMember(
                                                   "Shapes"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsWorkSheet
                                                 , null
                                                 );

                //図形オブジェクト指定
                PaseteShape = PasteShapesObj.GetType().InvokeMember(
                                                   "Item"
                                                 , BindingFlags.InvokeMethod
                                                 , null
                                                 , PasteShapesObj
                                                 , new object[] { strShapeName }
                                                 );

                //図形描画位置指定座標 
                PaseteShape.GetType().InvokeMember(
                                                   "Left"
                                                 , BindingFlags.SetProperty
                                                 , null
                                                 , PaseteShape
                                                 , new object[] { ShapeDefine.ShapeDrowPointX }
                                                 );
                // Left and Top take the same X and Y that went into the shape's name, measured in
                // points from the sheet's top-left corner; Height and Width come straight from
                // ShapeDefine as well.
                PaseteShape.GetType().InvokeMember(
                                                   "Top"
                                                 , BindingFlags.SetProperty
                                                 , null
                                                 , PaseteShape
                                                 , new object[] { ShapeDefine.ShapeDrowPointY }
                                                 );

                PaseteShape.GetType().InvokeMember(
                                                   "Height"
                                                 , BindingFlags.SetProperty
                                                 , null
                                                 , PaseteShape
                                                 , new object[] { ShapeDefine.ShapeHeight }
                                                 );

                PaseteShape.GetType().InvokeMember(
                                                   "Width"
                                                 , BindingFlags.SetProperty
                                                 , null
                                                 , PaseteShape
                                                 , new object[] { ShapeDefine.ShapeWidth }
                                                 );

                //文字枠を操作するインスタンスを取得
                TextFrameObj = PaseteShape.GetType().InvokeMember(
                                                   "TextFrame2"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , PaseteShape
                                                 , null
                                                 );

                //文字枠を操作するインスタンスを取得
                TextBoseObj = TextFrameObj.GetType().InvokeMember(
                                                   "TextRange"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , TextFrameObj
                                                 , null
                                                 );

                // Characters with no arguments covers all of the shape's text, so the Text
                // assignment below replaces any label the template shape carried.
                Chars = TextBoseObj.GetType().InvokeMember(
                                                   "Characters"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , TextBoseObj
                                                 , null
                                                 );

                //図形表示文字設定
                Chars.GetType().InvokeMember(
                                                   "Text"
                                                 , BindingFlags.SetProperty
                                                 , null
                                                 , Chars
                                                 , new object[] { ShapeDefine.DrowText }
                                                 );

                // An empty DrowText skips only the font step; the label was already cleared above,
                // and finally still releases every object fetched so far.
                if (0 == ShapeDefine.DrowText.Length)
                {
                    return;
                }

                //文字フォント情報を取得
                Font = Chars.GetType().InvokeMember(
                                                   "Font"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , Chars
                                                 , null
                                                 );

                // FontSize is applied to all characters of the label at once.
                Font.GetType().InvokeMember(
                                                   "Size"
                                                 , BindingFlags.SetProperty
                                                 , null
                                                 , Font
                                                 , new object[] { ShapeDefine.FontSize }
                                                 );
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                CommonMotions.ReleaseCom(ref xlsSheetsObj);
                CommonMotions.ReleaseCom(ref sheet);

                CommonMotions.ReleaseCom(ref CopysObj);
                CommonMotions.ReleaseCom(ref Copy);

                CommonMotions.ReleaseCom(ref PasteShapesObj);
                CommonMotions.ReleaseCom(ref PaseteShape);

                CommonMotions.ReleaseCom(ref TextFrameObj);
                CommonMotions.ReleaseCom(ref TextBoseObj);
                CommonMotions.ReleaseCom(ref Chars);
                CommonMotions.ReleaseCom(ref Font);
            }
        }

        /// <summary>
        /// 行列のサイズ変更
        /// </summary>
        /// <param name="FromColum">セル指定位置</param>        
        /// <param name="dValue">設定値</param>        
        /// <param name="RowSet">行か列か</param>
        public void ExcelRaneSizeSet(string FromColum,double dValue,bool RowSet= true)
        {
            // Sets either row height or column width on the output sheet, choosing the property
            // name from RowSet and passing it to InvokeMember. Example: "B3", 20.5 and true give
            // row 3 a height of 20.5 points; the same call with false sets column B to a width of
            // 20.5 characters. A range such as "B3:D5" applies the value to rows 3-5 or to columns
            // B-D.
            object range = null;
            object[] rangePara = null;
            try
            {                
                //データ
                rangePara = new object[2];
                rangePara[0] = FromColum;
                rangePara[1] = Type.Missing;

                //Excelグループオブジェクトを使用して指定セル範囲を取得
                range = xlsWorkSheet.GetType().InvokeMember(
                                                   "Range"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsWorkSheet
                                                 , rangePara
                                                 );

                string strValue = string.Empty;

                if(RowSet)
                {
                    strValue = "RowHeight";
                }
                else
                {
                    strValue = "ColumnWidth";
                }

                //サイズ変更
                rangePara = new object[1];
                rangePara[0] = dValue;
                range.GetType().InvokeMember(strValue, BindingFlags.SetProperty, null, range, rangePara);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("配列セットシステムエラー：{0}:{1}:{2}", ex.Message, FromColum, dValue);
            }
            finally
            {
                // Excelグループオブジェクト開放
                CommonMotions.ReleaseCom(ref range);
            }
        }

        /// <summary>
        /// Excel用紙枚数収める枚数/時
        /// </summary>
        /// <param name="PageTail">縦</param>        
        /// <param name="PageWide">横</param>        
        public void ExcelFitCountSet(int PageTail,int PageWide)
        {
            // Sets how many pages tall and wide the output sheet prints on and centres it on the
            // page both ways. Zoom is not changed here, so the fit counts take effect only when
            // Zoom is already false on this sheet, for example after ExcelCopyRow.
            object PageSetup = null;
            try
            {                
                //PageSetup
                PageSetup = xlsWorkSheet.GetType().InvokeMember(
                                                   "PageSetup"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsWorkSheet
                                                 , null
                                                 );

                //縦を用紙に収める
                PageSetup.GetType().InvokeMember(
                                                   "FitToPagesTall"
                                                 , BindingFlags.SetProperty
                                                 , null
                                                 , PageSetup
                                                 , new object[] { PageTail }
                                                 );

                //横を用紙に収める
                PageSetup.GetType().InvokeMember(
                                                   "FitToPagesWide"
                                                 , BindingFlags.SetProperty
                                                 , null
                                                 , PageSetup
                                                 , new object[] { PageWide }
                                                 );

                //プリンタのレモートパネルで設定した方式で印刷されたりという現象があるため、強制的に設定
                PageSetup.GetType().InvokeMember(
                                                   "CenterHorizontally"
                                                 , BindingFlags.SetProperty
                                                 , null
                                                 , PageSetup
                                                 , new object[] { true }
                                                 );

                //プリンタのレモートパネルで設定した方式で印刷されたりという現象があるため、強制的に設定
                PageSetup.GetType().InvokeMember(
                                                   "CenterVertically"
                                                 , BindingFlags.SetProperty
                                                 , null
                                                 , PageSetup
                                                 , new object[] { true }
                                                 );
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Excelグループオブジェクト開放
                CommonMotions.ReleaseCom(ref PageSetup);
            }
        }

        /// <summary>
        /// Excel用紙余白
        /// </summary>
        /// <param name="SetMargin">設定値</param>          
        public void ExcelMarginSet(double[] SetMargin)
        {
            // Only widens margins: it reads all six current margins of the output sheet first,
            // then for each side sets the value from SetMargin when the current one is smaller and
            // leaves it otherwise. Example: a current top margin of 54 points with 36 requested
            // stays at 54, while a current left margin of 18 with 36 requested becomes 36.
            // SetMargin is indexed by MarginPos, so it needs at least six entries in that order.
            object PageSetup = null;
             object[] GetMargin = null;

            try
            {
                //PageSetup取得
                PageSetup = xlsWorkSheet.GetType().InvokeMember(
                                                   "PageSetup"
                                                 , BindingFlags.GetProperty
                                                 , null
                                                 , xlsWorkSheet
                                                 , null
                                                 );

                //配列の大にしても、データはそこまで多数にならない上に、多用するものではないので、すべて読み込む
                GetMargin = new object[Enum.GetNames(typeof(MarginPos)).Length];

                //余白情報をすべて取得
                GetMargin[(int)MarginPos.HeaderSize]
                     = PageSetup.GetType().InvokeMember(
                                               "HeaderMargin"
                                             , BindingFlags.GetProperty
                                             , null
                                             , PageSetup
                                             , null
                                             );

                GetMargin[(int)MarginPos.FooterSize]
                     = PageSetup.GetType().InvokeMember(
                                               "FooterMargin"
                                             , BindingFlags.GetProperty
                                             , null
                                             , PageSetup
                                             , null
                                             );

                GetMargin[(int)MarginPos.TopSize]
                     = PageSetup.GetType().InvokeMember(
                                               "TopMargin"
                                             , BindingFlags.GetProperty
                                             , null
                                             , PageSetup
                                             , null
                                             );

                GetMargin[(int)MarginPos.BottomSize]
                     = PageSetup.GetType().InvokeMember(
                                               "BottomMargin"
                                             , BindingFlags.GetProperty
                                             , null
                                             , PageSetup
                                             , null
                                             );

                GetMargin[(int)MarginPos.LeftSize]
                     = PageSetup.GetType().InvokeMember(
                                               "LeftMargin"
                                             , BindingFlags.GetProperty
                                             , null
                                             , PageSetup
                                             , null
                                             );

                GetMargin[(int)MarginPos.RightSize]
                     = PageSetup.GetType().InvokeMember(
                                               "RightMargin"
                                             , BindingFlags.GetProperty
                                             , null
                                             , PageSetup
                                             , null
                                             );

                //ヘッダー
                if (CommonMotions.cnvDouble(GetMargin[(int)MarginPos.HeaderSize]) < SetMargin[(int)MarginPos.HeaderSize])
                {
                    // A SetMargin shorter than six entries throws at the first index it lacks:
                    // with three entries the header, footer and top checks run and the bottom
                    // check throws, so those earlier changes stay and the exception is logged.
                    PageSetup.GetType().InvokeMember(
                                           "HeaderMargin"
                                         , BindingFlags.SetProperty
                                         , null
                                         , PageSetup
                                         , new object[] { SetMargin[(int)MarginPos.HeaderSize] }
                                         );
                }

                //フッター
                if (CommonMotions.cnvDouble(GetMargin[(int)MarginPos.FooterSize]) < SetMargin[(int)MarginPos.FooterSize])
                {
                    PageSetup.GetType().InvokeMember(
                                           "FooterMargin"
                                         , BindingFlags.SetProperty
                                         , null
                                         , PageSetup
                                         , new object[] { SetMargin[(int)MarginPos.FooterSize] }
                                         );
                }

                //上そのもの
                if (CommonMotions.cnvDouble(GetMargin[(int)MarginPos.TopSize]) < SetMargin[(int)MarginPos.TopSize])
                {
                    PageSetup.GetType().InvokeMember(
                                           "TopMargin"
                                         , BindingFlags.SetProperty
                                         , null
                                         , PageSetup
                                         , new object[] { SetMargin[(int)MarginPos.TopSize] }
                                         );
                }

                //下そのもの
                if (CommonMotions.cnvDouble(GetMargin[(int)MarginPos.BottomSize]) < SetMargin[(int)MarginPos.BottomSize])
                {
                    PageSetup.GetType().InvokeMember(
                                           "BottomMargin"
                                         , BindingFlags.SetProperty
                                         , null
                                         , PageSetup
                                         , new object[] { SetMargin[(int)MarginPos.BottomSize] }
                                         );
                }

                //左側
                if (CommonMotions.cnvDouble(GetMargin[(int)MarginPos.LeftSize]) < SetMargin[(int)MarginPos.LeftSize])
                {
                    PageSetup.GetType().InvokeMember(
                                           "LeftMargin"
                                         , BindingFlags.SetProperty
                                         , null
                                         , PageSetup
                                         , new object[] { SetMargin[(int)MarginPos.LeftSize] }
                                         );
                }

                //右側
                if (CommonMotions.cnvDouble(GetMargin[(int)MarginPos.RightSize]) < SetMargin[(int)MarginPos.RightSize])
                {
                    PageSetup.GetType().InvokeMember(
                                           "RightMargin"
                                         , BindingFlags.SetProperty
                                         , null
                                         , PageSetup
                                         , new object[] { SetMargin[(int)MarginPos.RightSize] }
                                         );
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Excelグループオブジェクト開放
                CommonMotions.ReleaseCom(ref PageSetup);
            }
        }

        /// <summary>
        /// 余白情報ポジション
        /// </summary>
        public enum MarginPos
        {
            /// <summary>
            /// The member values 0 to 5 are array positions both in SetMargin and in the internal
            /// buffer, whose length is the member count; reordering members changes which caller
            /// value goes to which side.
            /// </summary>
            HeaderSize,
            FooterSize,
            TopSize,
            BottomSize,
            LeftSize,
            RightSize,
        }
        #endregion
    }
}
