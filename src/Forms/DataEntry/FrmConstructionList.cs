/*
 * Lists the construction projects of one business period in dgvMaster and passes the chosen
 * project to the next screen of the process chain kept by ClsExcute. ExecuteFlg selects one of
 * eight SQL builders (CreateSQL01 to 08), the extra status column, the colors and which department
 * list is loaded. Each builder joins shared static fragments, fills every {0} with the period from
 * numUDConstPro, then appends the department, person and security filters. DataDisplay runs that
 * query and SetToGridData fills the grid, adding a blank row whenever the progress status changes.
 * Leaving the list saves the filters, scroll, selection and sort into the current process slot, so
 * InitDepPersonCode and InitDataLoad can restore them next time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 依頼書NoList画面クラス
    /// </summary>
    public partial class FrmConstructionList : Form
    {
        #region "定数定義"

        /// <summary>
        /// 依頼書NoList
        /// </summary>
        enum DispColumn
        {
            /// <summary>
            /// Column indexes of dgvMaster. This order must match the Columns.AddRange order in
            /// InitializeComponent, because SetToGridData adds each row as an object array in this
            /// order and other methods read cells by these values.
            /// </summary>
            No,
            SalesDepartment,
            SalesPerson,
            ConstructionDepartment,
            ConstructionPerson,
            ConstructionName,
            Status,
            /// <summary>
            /// Hidden in the designer. OtherStatusVisible shows it for some flags, and the width it
            /// takes is removed from ConstructionName.
            /// </summary>
            OtherStatus,
            /// <summary>
            /// Hidden. Holds either the build period or the construction year, whichever
            /// CommonMotions.BasePeriodYear selects, which is the same field the query filtered on.
            /// </summary>
            ConstructionPeriod,
            /// <summary>
            /// Hidden. Holds the code as text made by cnvStringCodeFromInt(code, "-", 8).
            /// dgvMaster_CellDoubleClick turns it back into an int with cnvIntFromStringCode and
            /// the same "-" separator.
            /// </summary>
            ConstructionCode,
            /// <summary>
            /// Hidden. Receives the ORDERNO query column. SubProcessExecute passes it on only when
            /// ExecuteFlg is 10.
            /// </summary>
            OrderNo,
        }

        /// <summary>
        ///  工事基本情報取得データ
        /// </summary>
        enum GetData
        {
            /// <summary>
            /// Positions in each result row. They follow the select list of s_SQLPart1 (indexes 0
            /// to 16) and then one of the four-column flag fragments, s_SQLPart1_1 or s_SQLPart1_2
            /// (indexes 17 to 20). Adding or moving a selected column shifts every later index.
            /// </summary>
            CONSTRUCTIONCODE,           // 工事コード
            CONSTRUCTIONPERIOD,         // 構築年度
            CONSTRUCTIONYEAR,           // 工事年度
            /// <summary>
            /// Read from detail row 2 of CONSTRUCTIONBASEINFODETAIL (B.DETAILSTRING), not from the
            /// base table itself.
            /// </summary>
            CONSTRUCTIONNAME,           // 工事名称
            CONSTRUCTIONSTATUSFLG,      // 工事進捗
            /// <summary>
            /// Indexes 5 to 10 come from derived table C (sales side) and indexes 11 to 16 from
            /// derived table D (construction side). Both are built with the same column layout.
            /// </summary>
            SALESCODE,                  // 営業担当者コード
            SALESNAME,                  // 営業担当者名称
            SALESDEPCODE,               // 営業担当者部署コード
            SALESDEPNAME,               // 営業担当者部署名称
            /// <summary>
            /// Display orders default to 99999 when the person or department master row is missing,
            /// so those projects sort after all others in the ascending ORDER BY.
            /// </summary>
            SALESMANDISPORDER,          // 営業担当者表示順序
            SALESDEPDISPORDER,          // 営業担当者部署表示順序
            CONSTCODE,                  // 工事担当者コード
            CONSTNAME,                  // 工事担当者名称
            CONSTDEPCODE,               // 工事担当者部署コード
            CONSTDEPNAME,               // 工事担当者部署名称
            CONSTMANDISPORDER,          // 工事担当者表示順序
            CONSTDEPDISPORDER,          // 工事担当者部署表示順序
            /// <summary>
            /// -1 when the select uses s_SQLPart1_1 or when no approval row matched. SetPlusStatus
            /// shows a status text only for values above -1.
            /// </summary>
            AppStatus,                  // 承認状況
            /// <summary>
            /// 0 when the select uses s_SQLPart1_1 or when no approval row matched.
            /// </summary>
            ORDERNO,                    // 承認連絡番号
            JOINFLG,                    // 合併フラグ
            TYINGFLG,                   // 一式発注対象フラグ
        }

        #endregion

        #region "SQL定義"

        /// <summary>
        ///  工事進捗SQL(共通)
        /// </summary>
        private static string[] s_SQLPart1 = {
                "SELECT A.CONSTRUCTIONCODE, A.CONSTRUCTIONPERIOD, A.CONSTRUCTIONYEAR, B.DETAILSTRING, A.CONSTRUCTIONSTATUSFLG,",
                " C.PERSONCODE, C.PERSONNAME, C.DEPARTMENTCODE, C.DEPARTMENTNAME, C.MANDISPORDER, C.DEPDISPORDER,",
                " D.PERSONCODE, D.PERSONNAME, D.DEPARTMENTCODE, D.DEPARTMENTNAME, D.MANDISPORDER, D.DEPDISPORDER"
        };
        /// <summary>
        /// Flag fragment for queries that join no approval row. The constants -1 and 0 take the
        /// AppStatus and ORDERNO positions, so the column count equals that of s_SQLPart1_2; both
        /// halves of a UNION need the same count.
        /// </summary>
        private static string[] s_SQLPart1_1 = {
                ", -1, 0, A.JoinFlg, A.TyingFlg"
        };
        /// <summary>
        /// Flag fragment for queries where processapproval is present as App, either left-joined
        /// through s_SQLPart3_2 or comma-joined. ifnull maps a missing approval to -1 and 0, the
        /// same values s_SQLPart1_1 uses as constants.
        /// </summary>
        private static string[] s_SQLPart1_2 = {
                ", ifnull(App.ApprovalStatus, -1), ifnull(App.OrderNo, 0), A.JoinFlg, A.TyingFlg"
        };

        /// <summary>
        ///  工事進捗SQL(共通・固定)
        /// </summary>
        private static string[] s_SQLPart2 = {
                " FROM CONSTRUCTIONBASEINFO A",
                " INNER JOIN CONSTRUCTIONBASEINFODETAIL B",
                " ON A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE",
                String.Format(" AND B.DETAILNO = {0}", 2)
        };

        /// <summary>
        ///  工事進捗SQL(営業担当者)
        /// </summary>
        private static string[] s_SQLPart3_0 = {
                " LEFT JOIN (SELECT",
                " CA.CONSTRUCTIONCODE",
                ", CA.SALESPERSONCODE As PERSONCODE",
                ", CB.PERSONNAME As PERSONNAME",
                ", ifnull(CA.SalesDepCode, 0) As DEPARTMENTCODE",
                ", ifnull(CD.DetailString, '') As DEPARTMENTNAME",
                ", ifnull(CB.DISPLAYORDER, 99999) As MANDISPORDER",
                ", ifnull(CC.DISPLAYORDER, 99999) As DEPDISPORDER",
                " FROM",
                " CONSTRUCTIONBASEINFO CA",
                " LEFT JOIN PERSONINCHARGEMASTER CB",
                "      ON CB.PERSONCODE = CA.SALESPERSONCODE",
                " LEFT JOIN DEPARTMENTMASTER CC",
                "      ON CC.DepartmentCode = CA.SalesDepCode",
                " LEFT JOIN constructionbaseinfodetail As CD",
                "      ON CD.ConstructionCode = CA.ConstructionCode",
                String.Format(" And CD.DetailNo = {0}", 101)
        };
        // 構築年度
        private static string[] s_SQLPart3_0_1 = {
                " WHERE CA.CONSTRUCTIONPERIOD = {0}) C ON A.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE"
        };

        // 工事年度
        private static string[] s_SQLPart3_0_2 = {
                " WHERE CA.ConstructionYear = {0}) C ON A.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE"
        };

        /// <summary>
        ///  工事進捗SQL(工事担当者)
        /// </summary>
        private static string[] s_SQLPart3_1 = {
                " LEFT JOIN (SELECT",
                " DA.CONSTRUCTIONCODE",
                ", DA.CONSTRUCTIONPERSONCODE PERSONCODE",
                ", DB.PERSONNAME PERSONNAME",
                ", ifnull(DA.ConstrDepCode, 0) As DEPARTMENTCODE",
                ", ifnull(DD.DetailString, '') As DEPARTMENTNAME",
                ", ifnull(DB.DISPLAYORDER, 99999) As MANDISPORDER",
                ", ifnull(DC.DISPLAYORDER, 99999) As DEPDISPORDER",
                " FROM",
                " CONSTRUCTIONBASEINFO DA",
                " LEFT JOIN PERSONINCHARGEMASTER DB",
                "      ON DB.PERSONCODE = DA.CONSTRUCTIONPERSONCODE",
                " LEFT JOIN DEPARTMENTMASTER DC",
                "      ON DC.DepartmentCode = DA.ConstrDepCode",
                " LEFT JOIN constructionbaseinfodetail As DD",
                "      ON DD.ConstructionCode = DA.ConstructionCode",
                String.Format(" And DD.DetailNo = {0}", 102)
        };
        // 構築年度
        private static string[] s_SQLPart3_1_1 = {
                " WHERE DA.CONSTRUCTIONPERIOD = {0}) D ON A.CONSTRUCTIONCODE = D.CONSTRUCTIONCODE"
        };

        // 工事年度
        private static string[] s_SQLPart3_1_2 = {
                " WHERE DA.ConstructionYear = {0}) D ON A.CONSTRUCTIONCODE = D.CONSTRUCTIONCODE"
        };

        /// <summary>
        ///  工事進捗SQL(工事別所定分承認)
        /// </summary>
        private static string[] s_SQLPart3_2 = {
                " LEFT JOIN processapproval AS App ON",
                "     App.ConstructionCode = A.ConstructionCode",
                " AND App.ApprovalCode = {0}",
                " And App.OrderNo = {0}",
                " And App.SeqNo = 1"
        };

        /// <summary>
        ///  発注一式表工事工事進捗SQL(固定)・構築年度
        /// </summary>
        private static string[] s_SQLPart5 = {
                " WHERE A.CONSTRUCTIONPERIOD = {0}"
        };

        /// <summary>
        ///  発注一式表工事工事進捗SQL(固定)・工事年度
        /// </summary>
        private static string[] s_SQLPart5_1 = {
                " WHERE A.ConstructionYear = {0}"
        };

        /// <summary>
        ///  工事進捗SQL(一式発注)
        ///   発注一式作成対象工事
        /// </summary>
        private static string[] s_SQLPart5Tying = {
                " WHERE A.CONSTRUCTIONPERIOD = {0}",
                String.Format(" AND A.TYINGFLG != {0}", (int)ConstructionBaseInfo.TyingFlgDef.Tying)
        };

        /// <summary>
        ///  発注書作成工事工事進捗SQL
        /// </summary>
        private static string[] s_SQLPart6 = {
                " ORDER BY A.CONSTRUCTIONSTATUSFLG ASC, C.DEPDISPORDER ASC, C.MANDISPORDER ASC,",
                " D.DEPDISPORDER ASC, D.MANDISPORDER ASC, A.CONSTRUCTIONCODE DESC",
        };

        /// <summary>
        ///  工事基本情報取得データ追加
        /// </summary>
        enum GetDataAddSQL01
        {
            /// <summary>
            /// Extra columns that only CreateSQL01 appends after the 21 GetData columns. These
            /// indexes are valid only for ExecuteFlg 2, the only flag for which
            /// BaseInfoCellColorChenge runs.
            /// </summary>
            EstimateType = 21,          // 積算種別
            RequestedDate,              // 依頼日
            EstimatesSubmittedDate      // 見積提出日
        }
        #endregion

        #region "メンバ変数"

        // log4net
        private static readonly log4net.ILog logger
            = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        ///  画面表示区分
        /// </summary>
        private int m_ExecuteFlg;

        /// <summary>
        /// 参照状態（追加ボタン使用可否）
        /// </summary>
        private bool m_DataAddtionButton;

        /// <summary>
        /// 終了処理不要フラグ：
        /// </summary>
        private bool m_CloseingProcessOff;

        /// <summary>
        /// 各列（カラム）のサイズを保存する配列
        /// </summary>
        private int[] m_CellSize;

        /// <summary>
        /// 初期時のFromのサイズ
        /// </summary>
        private int m_FormWidthSize;

        /// <summary>
        /// 初期時のグリッドのサイズ
        /// </summary>
        private int m_GridWidthSize;

        /// <summary>
        ///  表示中のヘルプフォーム
        /// </summary>
        private FrmHelp helpfrm;

        #endregion

        #region "プロパティ設定"

        /// <summary>
        ///  画面表示区分　プロパティ
        /// </summary>
        public int ExecuteFlg
        {
            // Set by the caller before the form loads. InitDisplayStyle reads it during Load, and
            // CreateInitSQL, SetPlusStatus, CellColorChenge, SetCompDepartment4Base and
            // SubProcessExecute all branch on it.
            get
            {
                return m_ExecuteFlg;
            }
            set
            {
                m_ExecuteFlg = value;
            }
        }

        /// <summary>
        /// 参照状態（追加ボタン使用可否） プロパティ
        /// </summary>
        public bool DataAddtionButton
        {
            // Read during Load by InitDisplayStyle and again by DisplayControlProgressBar. When it
            // is false, btnDataEntry stays hidden after every reload, because
            // DisplayControlProgressBar only changes that button when this is true.
            get { return m_DataAddtionButton; }
            set { m_DataAddtionButton = value; }
        }

        #endregion

        #region "コンストラクタ"

        /// <summary>
        ///  依頼書No一覧画面コンストラクタ
        /// </summary>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        public FrmConstructionList()
        {
            // Only the designer controls are built here. Data loading waits for the Shown event,
            // so the empty form appears first.
            InitializeComponent();

        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~FrmConstructionList()
        {
            // The finalizer forces a full garbage collection and only logs any exception it meets.
            try
            {
                GC.Collect();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        #endregion

        #region "画面操作"
        /// <summary>
        /// 画面（form）クローズイベント：プロセス進捗画面に戻る
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">閉じるときの状態</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void FrmConstructionList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every path that closes the form on purpose sets this flag first: btnEnd, btnDataCopy
            // and SubProcessExecute. Closing by any other means, such as the title bar, falls
            // through and returns to the process progress screen here.
            if (m_CloseingProcessOff)
            {
                return;
            }
            ClsExcute.BackProcess();
        }

        /// <summary>
        /// Close Button クリック
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">クリック時の情報</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // プロセス進捗画面に戻る
            ClsExcute.BackProcess();

            // Setting the flag before Close keeps FormClosing from calling BackProcess a second
            // time.
            m_CloseingProcessOff = true;
            this.Close();
        }

        /// <summary>
        /// データ入力 Button クリック
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">クリック時の情報</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // 工事基本情報関連進捗画面へジャプ
            SubProcessExecute(0, 0, true);
        }

        /// <summary>
        /// 最新状態に更新 Button クリック
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">クリック時の情報</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void btnDataUpDate_Click(object sender, EventArgs e)
        {
            // 工事基本情報関連データ表示
            DataDisplay();
        }

        /// <summary>
        /// 画面ロード
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">処理結果</param>
        /// <seealso cref="">
        /// <para>InitDisplayStyle : 表示初期化処理</para>
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void FrmConstructionList_Load(object sender, EventArgs e)
        {
            // 表示初期化処理
            InitDisplayStyle();
        }

        /// <summary>
        /// 画面表示後
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">処理結果</param>
        /// <seealso cref="">
        /// <para>InitFormLoad : 表示初期化処理</para>
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private async void FrmConstructionList_Shown(object sender, EventArgs e)
        {
            // 待機
            await Task.Delay(500);

            // 表示初期化処理
            InitFormLoad();
        }

        #endregion

        #region "コントロールの共通処理"

        /// <summary>
        /// 画面初期化処理
        /// </summary>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void InitFormLoad()
        {
            // The order of these steps matters. The period bounds and value come first because
            // both combo loaders read numUDConstPro.Value, and visibility is set before
            // InitDepPersonCode applies presets. The ValueChanged and CheckedChanged handlers are
            // hooked last, so the programmatic changes made while restoring saved state do not
            // each start a DataDisplay.
            try
            {
                // 工事期初期化
                SetInitnumUDConstPro();

                // 部署－データセット
                SetcmbDepartment();

                // 担当者－データセット
                SetcmbPersons();

                // コンボボックス初期化
                InitCombBox();

                // 画面間受け渡しデータの初期化
                InitDepPersonCode();

                // 初期データの設定
                InitDataLoad();

                // コントロールイベントの設定
                SetControlEvent();
            }
            catch (Exception ex)
            {
                // An exception stops the remaining steps. The form stays open with whatever was
                // loaded up to that point.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// コントロールイベントの設定
        /// </summary>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void SetControlEvent()
        {
            // Only radioButton1 is hooked. Both radio buttons sit in groupBox1, so checking
            // radioButton2 unchecks radioButton1 and raises its CheckedChanged, which gives one
            // reload per switch in either direction.
            try
            {
                // 工事期
                numUDConstPro.ValueChanged += new EventHandler(numUDConstPro_ValueChanged);

                // ラジオボタン
                radioButton1.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// キー押下時イベント
        /// </summary>
        /// <param name="sender">イベントが発生した場合のオブジェクト</param>
        /// <param name="e">キー情報</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数：なし</para>
        /// </seealso>
        private void FrmConstructionBaseInfoList_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter without Alt or Ctrl moves focus like Tab, and Shift+Enter moves it backwards.
            // KeyPreview is on in the designer, so the form sees the key before the focused
            // control does.
            if (e.KeyCode == Keys.Enter && !e.Alt && !e.Control)
            {
                // Tabキー処理
                ProcessTabKey(!e.Shift);

                // Marking the key handled and suppressing it keeps the focused control from also
                // acting on Enter.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// コピー登録ボタン押下処理
        /// </summary>
        /// <param name="sender">イベントが発生した場合のオブジェクト</param>
        /// <param name="e">イベント情報</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void btnDataCopy_Click(object sender, EventArgs e)
        {
            // 工事基本情報：工事コピー画面呼出し
            int iNextProcessPoint = ClsExcute.NextProcess(8);
            // NextProcess(8) returns the slot of the screen queued next. A construction code of 0
            // is given as its first execution parameter.
            ClsExcute.ProcControlPara[iNextProcessPoint].IntExecParameter.Add(0); // 工事コード

            // The form closes without BackProcess, so the process chain goes on to the screen just
            // queued.
            m_CloseingProcessOff = true;
            this.Close();
        }

        /// <summary>
        /// グリッド・行ダブルクリック時
        /// </summary>
        /// <param name="sender">イベントが発生した場合のオブジェクト</param>
        /// <param name="e">イベント情報</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

            // 選択行
            if (e.RowIndex < 0)
            {
                // A double-click on a header arrives with RowIndex -1.
                return;
            }

            // グリッド行数
            if (this.dgvMaster.RowCount == 0)
            {
                // A grid with no rows has no CurrentRow to read.
                return;
            }

            // 工事名称
            if (CommonMotions.chkCellBlank(this.dgvMaster.CurrentRow.Cells[(int)DispColumn.ConstructionName].Value))
            {
                // Break rows and padding rows carry no name value, so double-clicking them does
                // nothing. The code and order number are then read from CurrentRow, not from
                // e.RowIndex.
                return;
            }

            // 選択行の工事コード取得
            int iCode = CommonMotions.cnvIntFromStringCode(this.dgvMaster.CurrentRow.Cells[(int)DispColumn.ConstructionCode].Value.ToString(), "-");

            // 選択行の受付番号取得
            int iOrderNo = CommonMotions.cnvInt(this.dgvMaster.CurrentRow.Cells[(int)DispColumn.OrderNo].Value);

            // 工事基本情報関連進捗画面へジャプ
            SubProcessExecute(iCode, iOrderNo);
        }

        /// <summary>
        /// 工事関連プロセスに起動時情報の登録
        /// </summary>
        /// <param name="para_ConstructionCode"></param>
        /// <param name="para_OrderNo"></param>
        /// <param name="bNewDataFlg">新規入力フラグ</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void SubProcessExecute(int para_ConstructionCode = 0, int para_OrderNo = 0, bool bNewDataFlg = false)
        {
            // Writes two slots. The current slot's save lists are read back by position by
            // InitDepPersonCode and InitDataLoad when this list is shown again. The next slot's
            // execution lists are for the screen that ExecuteFlg selects.
            try
            {
                DataGridViewEX dgv = this.dgvMaster;

                // 次の実行者へ受け渡し情報をセットする
                int iNextProcessPoint = ClsExcute.GetNowProcessPoint();

                // 実行時パラメータクリア
                ClsExcute.ClearSaveParameter(iNextProcessPoint);
                // StringSaveParameter[0] is the period. InitDepPersonCode restores numUDConstPro
                // from it and treats an empty list as having nothing to restore.
                ClsExcute.ProcControlPara[iNextProcessPoint].StringSaveParameter.Add(this.numUDConstPro.Value.ToString());

                // 見積一覧・工事一覧の判定
                if (this.radioButton2.Checked)
                {
                    // An entry is added only when radioButton2 is checked, so an empty Bool list
                    // means radioButton1 was selected.
                    ClsExcute.ProcControlPara[iNextProcessPoint].BoolSaveParameter.Add(true);
                }
                // Layout of IntSaveParameter: [0] department, [1] person, [2] first displayed row,
                // [3] current row index, and, only if the grid is sorted, [4] sorted column and
                // [5] sort order. The readers check the count before reading each position.
                ClsExcute.ProcControlPara[iNextProcessPoint].IntSaveParameter.Add(CommonMotions.cnvInt(this.cmbDepartment.SelectedValue));
                ClsExcute.ProcControlPara[iNextProcessPoint].IntSaveParameter.Add(CommonMotions.cnvInt(this.cmbConstructionPerson.SelectedValue));
                // Both row indexes refer to the grid as it is filled now. They are applied to the
                // reloaded grid, so they point at the same rows only if the same rows come back in
                // the same order.
                ClsExcute.ProcControlPara[iNextProcessPoint].IntSaveParameter.Add(dgv.FirstDisplayedScrollingRowIndex);
                ClsExcute.ProcControlPara[iNextProcessPoint].IntSaveParameter.Add(dgv.CurrentRow.Index);

                // グリッドソート情報
                if (dgv.SortedColumn != null)
                {
                    // The SortOrder is stored as its int value. InitDataLoad maps Ascending back
                    // to ListSortDirection.Ascending and any other value to Descending.
                    ClsExcute.ProcControlPara[iNextProcessPoint].IntSaveParameter.Add(dgv.SortedColumn.Index);
                    ClsExcute.ProcControlPara[iNextProcessPoint].IntSaveParameter.Add((int)dgv.SortOrder);
                }

                // プロセス進捗画面実行者へ渡すデータを登録
                iNextProcessPoint = ClsExcute.NextProcess(m_ExecuteFlg);

                // 工事コード
                ClsExcute.ProcControlPara[iNextProcessPoint].IntExecParameter.Add(para_ConstructionCode);

                // 発注書工事一覧印刷工事選択の場合は受付番号
                switch (m_ExecuteFlg)
                {
                    // Only ExecuteFlg 10 passes the order number as a second int, because only
                    // CreateSQL07 returns one row per approved order number.
                    case 10:
                        ClsExcute.ProcControlPara[iNextProcessPoint].IntExecParameter.Add(para_OrderNo);
                        break;
                    default:
                        // パラメータ登録なし
                        break;
                }

                // 新規工事登録の場合は工事基本情報登録画面を呼出す 
                if (bNewDataFlg)
                {
                    // For a new entry the next screen gets two bools: first false (not a copy),
                    // then true (new registration).
                    ClsExcute.ProcControlPara[iNextProcessPoint].BoolExecParameter.Add(false);          // コピー登録ではない
                    ClsExcute.ProcControlPara[iNextProcessPoint].BoolExecParameter.Add(bNewDataFlg);    // 新規登録する
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                // The finally closes the form even when building the parameters throws. The flag
                // keeps FormClosing from going back to the progress screen.
                m_CloseingProcessOff = true;
                this.Close();
            }

        }

        #endregion

        #region "SQL作成処理"

        /// <summary>
        /// セキュリティ対策SQL作成処理
        /// </summary>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void CreateSecuritySQL(ref StringBuilder strSQL)
        {
            // Appends one " And (...)" group that limits the rows to what the login user may see.
            // Nothing is appended for the administrator code, for the range at index 0, or for a
            // range that matches none of the four checked entries.
            try
            {
                // These are indexes into CommonDefine.SecurityRangeList. The checks below compare
                // the user's SecRange with the Key at each index.
                int secRangeALL = 0;
                int secRangeBASE = 1;
                int secRangeDEP = 2;
                int secRangePersonal = 3;

                // セキュリティ権限により工事一覧の表示範囲を決定
                if (CommonMotions.LoginUserData.PersonCode != CommonDefine.AdminCode)
                {
                    // Range index 0 adds no restriction.
                    if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[secRangeALL].Key)
                    {
                        // 全てが表示可能

                    }
                    else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[secRangeBASE].Key
                            || CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[secRangeDEP].Key)
                    {
                        // First throws if no status has this name. The catch then logs it, and
                        // strSQL keeps whatever was already appended.
                        int iConstStat01
                            = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;
                        int iConstStat02
                            = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("部署引継")).Key;

                        // 自分がしている、その工事か自部署がしている工事、あるいは
                        // もしくは見積もり提出後の工事で自分の組織が絡む工事(営業・工事に関わるか見積依頼権限)
                        // もしくは見積のみの行は全表示
                        strSQL.Append(" And (");

                        // 営業者か営業部門
                        strSQL.AppendFormat("(A.SalesPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                        // A department matches when PERSONDEPARTMENTMASTER lists the login user
                        // under it, so membership in any one of several departments is enough.
                        strSQL.Append("    Or A.SalesDepCode IN(SELECT A1.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A1");
                        strSQL.AppendFormat("                   WHERE A1.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                        // もしくは

                        strSQL.AppendFormat(" Or (A.ConstructionStatusFlg >= {0}", (int)iConstStat01);
                        // From the estimate-submitted status on, the construction side also grants
                        // access: main person or department, sub person or sub department, or
                        // instructor or instructor's department.
                        strSQL.Append(" And (");

                        // 工事者か工事部門
                        strSQL.AppendFormat("(A.ConstructionPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                        strSQL.Append("    Or A.ConstrDepCode IN(SELECT A2.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A2");
                        strSQL.AppendFormat("                    WHERE A2.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                        // もしくは
                        strSQL.AppendFormat(" Or (A.CONSTRSUBPERSONCODE = {0}", CommonMotions.LoginUserData.PersonCode);
                        strSQL.Append("        Or A.ConstrSubDepCode IN(SELECT A3.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A3");
                        strSQL.AppendFormat("                          WHERE A3.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                        // もしくは
                        strSQL.AppendFormat(" Or (A.ConstructionInstructor = {0}", CommonMotions.LoginUserData.PersonCode);
                        strSQL.Append("        Or A.ConstrInstrDepCode IN(SELECT A4.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A4");
                        strSQL.AppendFormat("                          WHERE A4.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                        // Closes the construction-side alternatives and then the status condition
                        // around them.
                        strSQL.Append("))");

                        // もしくは
                        strSQL.AppendFormat(" Or (A.ConstructionStatusFlg >= {0} And A.ConstructionPersonCode = 0)", (int)iConstStat01);

                        // もしくは
                        strSQL.AppendFormat(" Or (A.ConstructionStatusFlg = {0}", (int)iConstStat02);
                        // A project in the department handover status is also shown when its
                        // TransferConstruction equals the login user's department code. The final
                        // "))" closes this alternative and the opening " And (", so all
                        // alternatives are OR-ed inside one group.
                        strSQL.AppendFormat(" And A.TransferConstruction = {0}))", CommonMotions.LoginUserData.DepartmentCode);
                    }
                    else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[secRangePersonal].Key)
                    {

                        // Personal range. It shows the user's own sales projects, or, strictly
                        // after the estimate-submitted status (">" here, while the other branch
                        // uses ">="), the projects where the user is the construction person, sub
                        // person or instructor. Department membership is not used.
                        int iConstStat01
                            = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;

                        // 担当者がしている、その工事

                        strSQL.AppendFormat(" And (A.SalesPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                        // もしくは

                        strSQL.AppendFormat(" Or (A.ConstructionStatusFlg > {0}", (int)iConstStat01);
                        strSQL.AppendFormat(" And (A.ConstructionPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                        // もしくは
                        strSQL.AppendFormat(" Or A.CONSTRSUBPERSONCODE = {0}", CommonMotions.LoginUserData.PersonCode);
                        // もしくは
                        strSQL.AppendFormat(" Or A.ConstructionInstructor = {0})))", CommonMotions.LoginUserData.PersonCode);
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch logs the SQL built so far instead of the method name.
                logger.ErrorFormat("システムエラー：{0}：{1}", ex.Message, strSQL);
            }
        }

        /// <summary>
        /// 絞込情報の担当者をＳＱＬで使用する文字列で返します
        /// </summary>
        /// <returns>ＳＱＬで使用する文字列</returns>
        /// <seealso cref="">
        /// <para>GetConstructionPersonCode : 工事担当者コードを返す</para>
        /// </seealso>
        private String GetPersonString()
        {
            // Returns an " AND (...)" filter for the selected person, or an empty string. The
            // result is appended directly after the period WHERE by every SQL builder.
            try
            {
                StringBuilder strSQLPersonSub = new StringBuilder();
                // 0 means the blank first combo entry, so no person filter is added.
                int iPersonCode = GetConstructionPersonCode();
                if (iPersonCode == 0)
                {
                    return strSQLPersonSub.ToString();
                }

                // While the radio buttons are hidden (range index 3, see InitCombBox), no person
                // filter is added even if a person is selected.
                if (radioButton1.Visible)
                {
                    // 営業者
                    if (radioButton1.Checked)
                    {
                        // With radioButton1 the filter is on the sales main or sub person.
                        // Otherwise it is on the construction main person, sub person or
                        // instructor, so the same person code can match three fields.
                        strSQLPersonSub.AppendFormat(" AND (A.SalesPersonCode = {0} Or A.SalesSubPersonCode = {0})", iPersonCode);
                    }
                    else
                    {
                        // 工事者
                        strSQLPersonSub.AppendFormat(" AND (A.ConstructionPersonCode = {0} OR A.ConstrSubPersonCode = {0} OR A.ConstructionInstructor = {0})", iPersonCode);
                    }
                }

                return strSQLPersonSub.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                // On error the filter is left out and the query runs without it.
                return string.Empty;
            }
        }

        /// <summary>
        /// 絞込情報の部署をＳＱＬで使用する文字列で返します
        /// </summary>
        /// <returns>ＳＱＬで使用する文字列</returns>
        /// <seealso cref="">
        /// <para>GetDepartmentCode : 部署コードを返す</para>
        /// </seealso>
        private String GetDepartmentString()
        {
            try
            {

                StringBuilder strSQLDepSub = new StringBuilder();

                // 個人のみは部署絞込なし
                int secRangePersonal = 3;
                // With more than two entries (the blank entry plus at least two departments), a
                // user whose SecRank equals the Key at index 3 of SecurityRankList gets no
                // department filter. GetDepartmentCode applies the same rule.
                if (this.cmbDepartment.Items.Count > 2)
                {
                    if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[(int)secRangePersonal].Key)
                    {
                        return string.Empty;
                    }
                }

                // The department is matched by code and by name together. The combo text is
                // escaped with MySqlHelper.EscapeString before it is placed inside quotes.
                int iDepCode = GetDepartmentCode();
                if (iDepCode == 0)
                {
                    // 0 is the blank entry, meaning no department filter.
                    return strSQLDepSub.ToString();
                }

                // 部署名
                String strDepName = MySql.Data.MySqlClient.MySqlHelper.EscapeString(this.cmbDepartment.Text);

                // 絞込担当者
                int iPersonCode = GetConstructionPersonCode();
                // bPersonSected decides whether the radio buttons narrow the department filter to
                // one side.
                bool bPersonSected = false;
                if (iPersonCode != 0)
                {
                    bPersonSected = true;
                }

                // With a person selected and the department combo visible, only the side chosen by
                // the radio buttons is matched: C for sales, D for construction. Otherwise a
                // project matches when either its sales or its construction department equals the
                // selection. For example, department 5 with no person selected gives "C matches 5
                // OR D matches 5".
                if (bPersonSected && this.cmbDepartment.Visible)
                {
                    // 営業部門
                    if (radioButton1.Checked)
                    {
                        strSQLDepSub.AppendFormat(" AND (C.DEPARTMENTCODE = {0} And C.DEPARTMENTNAME = '{1}')", iDepCode, strDepName);
                    }
                    else
                    {
                        // 工事部門
                        strSQLDepSub.AppendFormat(" AND (D.DEPARTMENTCODE = {0} And D.DEPARTMENTNAME = '{1}')", iDepCode, strDepName);
                    }
                }
                else
                {
                    // C.DEPARTMENTNAME and D.DEPARTMENTNAME come from detail rows 101 and 102, so
                    // the name part matches only when that detail text equals the combo text.
                    strSQLDepSub.AppendFormat(" AND ((C.DEPARTMENTCODE = {0} And C.DEPARTMENTNAME = '{1}')", iDepCode, strDepName);
                    strSQLDepSub.AppendFormat(" OR (D.DEPARTMENTCODE = {0} And D.DEPARTMENTNAME = '{1}'))", iDepCode, strDepName);
                }

                return strSQLDepSub.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return string.Empty;
            }
        }


        /// <summary>
        /// 工事進捗確認　期間内全登録データ
        /// </summary>
        /// <param name="strSQL">ＳＱＬ変数</param>
        /// <seealso cref="">
        /// <para>GetMethodName : 呼出し元メソッド名を取得する</para>
        /// </seealso>
        private void CreateSQL01(ref StringBuilder strSQL)
        {
            // One query for ExecuteFlg 2. All {0} marks in the joined fragments are filled with
            // the period in a single AppendFormat, so no fragment may contain any other brace, or
            // AppendFormat throws.
            try
            {
                // コントロールから絞込条件取得
                StringBuilder strConstructionData = new StringBuilder();
                foreach (var strPartSQL in s_SQLPart1)
                {
                    strConstructionData.Append(strPartSQL);
                }

                foreach (var strPartSQL in s_SQLPart1_1)
                {
                    strConstructionData.Append(strPartSQL);
                }

                // These three columns land at indexes 21 to 23, the GetDataAddSQL01 values read by
                // BaseInfoCellColorChenge.
                strConstructionData.Append(", A.EstimateType, A.RequestedDate, A.EstimatesSubmittedDate");

                foreach (var strPartSQL in s_SQLPart2)
                {
                    strConstructionData.Append(strPartSQL);
                }
                foreach (var strPartSQL in s_SQLPart3_0)
                {
                    strConstructionData.Append(strPartSQL);
                }

                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    // BasePeriodYear chooses whether derived table C filters on CONSTRUCTIONPERIOD
                    // or on ConstructionYear. The same choice is made for table D and for the
                    // outer WHERE, so all three filter on the same field.
                    foreach (var strPartSQL in s_SQLPart3_0_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_0_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                foreach (var strPartSQL in s_SQLPart3_1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_1_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_1_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    // s_SQLPart5 holds one element, so this loop appends the ConstructionYear
                    // WHERE from s_SQLPart5_1 exactly once.
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(s_SQLPart5_1[0]);
                    }
                }

                // コントロールから絞込情報を取得し、登録
                strSQL.AppendFormat(strConstructionData.ToString(), this.numUDConstPro.Value);
                // The department, person and security filters all start with AND, so they must
                // follow the WHERE added above.
                strSQL.Append(GetDepartmentString());
                strSQL.Append(GetPersonString());
                StringBuilder strSQLSub = new StringBuilder();
                CreateSecuritySQL(ref strSQLSub);
                strSQL.Append(strSQLSub);

                // 並び順
                foreach (var strPartSQL in s_SQLPart6)
                {
                    // s_SQLPart6 sorts by status, then by sales department and person order, then
                    // by construction department and person order, and then by code with the
                    // newest first. The break rows in SetToGridData depend on status being the
                    // first key.
                    strSQL.Append(strPartSQL);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 見積作成選択　予算取り工事見積書
        /// </summary>
        /// <param name="strSQL">ＳＱＬ変数</param>
        /// <seealso cref="">
        /// <para>GetMethodName : 呼出し元メソッド名を取得する</para>
        /// </seealso>
        private void CreateSQL02(ref StringBuilder strSQL)
        {
            // Two SELECTs joined by UNION. The first takes projects before estimate submission
            // that have no ESTIMATEDATA row. The second takes projects that already have
            // ESTIMATEDATA, with their Price approval left-joined. EXISTS and NOT EXISTS keep the
            // halves apart. The final ORDER BY uses positions 5, 11, 10, 17, 16 and 1, the same
            // keys as s_SQLPart6, because it sorts the combined result.
            try
            {
                int iConstStateMAX =
                    CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;

                // セキュリティ対策
                StringBuilder strSecSQL = new StringBuilder();
                // Built once and appended to both halves, so each SELECT has the same restriction.
                CreateSecuritySQL(ref strSecSQL);

                // あらかじめ見積書作成登録済のものを除いた工事を取得
                StringBuilder strConstructionData = new StringBuilder();

                // 工事進捗SQL：工事メインSQL部(共通)
                foreach (var strPartSQL in s_SQLPart1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 工事進捗SQL：共通フラグ部
                foreach (var strPartSQL in s_SQLPart1_1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 工事進捗SQL：工事メインSQL部(共通・固定)
                foreach (var strPartSQL in s_SQLPart2)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 工事進捗SQL：工事メインSQL部(営業担当者)
                foreach (var strPartSQL in s_SQLPart3_0)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_0_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_0_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                // 工事進捗SQL：工事メインSQL部(工事担当者)
                foreach (var strPartSQL in s_SQLPart3_1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_1_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_1_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(s_SQLPart5_1[0]);
                    }
                }

                // 工事進捗情報
                strSQL.AppendFormat(strConstructionData.ToString(), this.numUDConstPro.Value);

                // 見積提出以前のデータを取得
                strSQL.AppendFormat(" AND A.ConstructionStatusFlg < {0}", (int)iConstStateMAX);
                // In this subquery C is ESTIMATEDATA, not the sales derived table C of the outer
                // query.
                strSQL.Append(" AND NOT EXISTS (SELECT * FROM ESTIMATEDATA C WHERE C.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE)");

                strSQL.Append(GetDepartmentString());
                strSQL.Append(GetPersonString());

                // セキュリティ対策
                strSQL.Append(strSecSQL.ToString());

                // あらかじめ見積書作成登録の見積取得
                strSQL.Append(" UNION ");

                // The builder is reused for the second half. Only the flag fragment and the
                // approval join differ from the first half.
                strConstructionData.Clear();
                // 工事進捗SQL：工事メインSQL部(共通)
                foreach (var strPartSQL in s_SQLPart1)
                {
                    strConstructionData.Append(strPartSQL);
                }

                // 工事進捗SQL：共通フラグ部
                foreach (var strPartSQL in s_SQLPart1_2)
                {
                    strConstructionData.Append(strPartSQL);
                }

                // 工事進捗SQL：工事メインSQL部(共通・固定)
                foreach (var strPartSQL in s_SQLPart2)
                {
                    strConstructionData.Append(strPartSQL);
                }

                // 工事進捗SQL：工事メインSQL部(営業担当者)
                foreach (var strPartSQL in s_SQLPart3_0)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_0_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_0_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 工事進捗SQL：工事メインSQL部(工事担当者)
                foreach (var strPartSQL in s_SQLPart3_1)
                {
                    strConstructionData.Append(strPartSQL);
                }

                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_1_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_1_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 工事進捗SQL：工事メインSQL部(工事別所定分承認)
                strConstructionData.Append(s_SQLPart3_2[0]);
                strConstructionData.Append(s_SQLPart3_2[1]);
                // Each s_SQLPart3_2 piece that holds {0} gets its own AppendFormat: the Price
                // approval code and the default order number. Element [4] then limits the join to
                // SeqNo 1.
                strConstructionData.AppendFormat(s_SQLPart3_2[2], (int)CommonDefine.ExecApprovaryDiv.Price);
                strConstructionData.AppendFormat(s_SQLPart3_2[3], CommonDefine.s_Default_OrderNo);
                strConstructionData.Append(s_SQLPart3_2[4]);

                // コントロールから絞込条件取得
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(s_SQLPart5_1[0]);
                    }
                }

                // 見積作成登録済のデータを取得
                strSQL.AppendFormat(strConstructionData.ToString(), this.numUDConstPro.Value);

                // The second half has no status limit, so every project of the period with
                // ESTIMATEDATA appears.
                strSQL.Append(" AND EXISTS (SELECT * FROM ESTIMATEDATA C WHERE C.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE)");
                strSQL.Append(GetDepartmentString());
                strSQL.Append(GetPersonString());

                // セキュリティ対策
                strSQL.Append(strSecSQL.ToString());

                // 並び順
                strSQL.AppendFormat(" ORDER BY {0} ASC, {1} ASC, {2} ASC, {3} ASC, {4} ASC, {5} DESC",
                                            5, 11, 10, 17, 16, 1);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 見積作成選択　工事見積書
        /// </summary>
        /// <param name="strSQL">ＳＱＬ変数</param>
        /// <seealso cref="">
        /// <para>GetMethodName : 呼出し元メソッド名を取得する</para>
        /// </seealso>
        private void CreateSQL03(ref StringBuilder strSQL)
        {
            // One query for approved estimates. App is comma-joined and limited in the WHERE to
            // this project's Price approval with the default order number, SeqNo 1 and Approved
            // status.
            try
            {
                int iApprovalStatus
                    = ClsExcute.AppovalList.First(x => x.Value.Equals("積算見積書承認")).Key;

                StringBuilder strConstructionData = new StringBuilder();
                // 工事進捗SQL：工事メインSQL部(共通)
                foreach (var strPartSQL in s_SQLPart1)
                {
                    strConstructionData.Append(strPartSQL);
                }

                // 工事進捗SQL：共通フラグ部
                strConstructionData.Append(s_SQLPart1_1[0]);
                // The estimate submitted date is turned into text and followed by a constant 0, so
                // this select returns 23 columns.
                strConstructionData.Append(", DATE_FORMAT(A.EstimatesSubmittedDate, '%Y/%m/%d'), 0");

                // 工事進捗SQL：工事メインSQL部(共通・固定)
                foreach (var strPartSQL in s_SQLPart2)
                {
                    strConstructionData.Append(strPartSQL);
                }

                // 工事進捗SQL：工事メインSQL部(営業担当者)
                foreach (var strPartSQL in s_SQLPart3_0)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_0_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_0_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 工事進捗SQL：工事メインSQL部(工事担当者)
                foreach (var strPartSQL in s_SQLPart3_1)
                {
                    strConstructionData.Append(strPartSQL);
                }

                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_1_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_1_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // App has no ON clause. The conditions appended after the period WHERE tie it to
                // A.
                strConstructionData.Append(", PROCESSAPPROVAL App");

                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(s_SQLPart5_1[0]);
                    }
                }

                strSQL.AppendFormat(strConstructionData.ToString(), this.numUDConstPro.Value);
                // Element [1] of s_SQLPart3_2 is a plain "App.ConstructionCode =" condition, so
                // inside " And (" it works as a filter. Element [0], the LEFT JOIN text, is not
                // used here.
                strSQL.Append(" And (");

                // 工事進捗SQL：工事メインSQL部(工事別所定分承認)
                strSQL.Append(s_SQLPart3_2[1]);
                strSQL.AppendFormat(s_SQLPart3_2[2], (int)CommonDefine.ExecApprovaryDiv.Price);
                strSQL.AppendFormat(s_SQLPart3_2[3], CommonDefine.s_Default_OrderNo);
                strSQL.Append(s_SQLPart3_2[4]);

                // 承認済
                strSQL.AppendFormat(" And App.ApprovalStatus = {0})", (int)CommonDefine.ApprovalStatus.Approved);

                strSQL.Append(GetDepartmentString());
                strSQL.Append(GetPersonString());

                // セキュリティ対策
                StringBuilder strSQLSub = new StringBuilder();
                CreateSecuritySQL(ref strSQLSub);
                strSQL.Append(strSQLSub.ToString());

                // 並び順
                foreach (var strPartSQL in s_SQLPart6)
                {
                    strSQL.Append(strPartSQL);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 明細書作成工事選択（総括表）
        /// </summary>
        /// <param name="strSQL">ＳＱＬ変数</param>
        /// <seealso cref="">
        /// <para>GetMethodName : 呼出し元メソッド名を取得する</para>
        /// </seealso>
        private void CreateSQL04(ref StringBuilder strSQL)
        {
            // UNION of two sets. The first holds projects with ESTIMATEDATA, before estimate
            // submission and with no ESTIMATEBUDGET row. The second holds projects that already
            // have ESTIMATEBUDGET, with their Construction approval left-joined.
            try
            {
                int iConstStateMAX =
                    CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;

                // セキュリティ対策
                StringBuilder strSecSQL = new StringBuilder();
                CreateSecuritySQL(ref strSecSQL);

                StringBuilder strConstructionData = new StringBuilder();
                // 工事進捗SQL：工事メインSQL部(共通)
                foreach (var strPartSQL in s_SQLPart1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 工事進捗SQL：工事メインSQL部(共通・フラグ部)
                foreach (var strPartSQL in s_SQLPart1_1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 工事進捗SQL：工事メインSQL部(共通・固定)
                foreach (var strPartSQL in s_SQLPart2)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 工事進捗SQL：工事メインSQL部(営業担当者)
                foreach (var strPartSQL in s_SQLPart3_0)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_0_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_0_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 工事進捗SQL：工事メインSQL部(工事担当者)
                foreach (var strPartSQL in s_SQLPart3_1)
                {
                    strConstructionData.Append(strPartSQL);
                }

                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_1_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_1_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(s_SQLPart5_1[0]);
                    }
                }

                // 見積提出以前のデータを取得
                strSQL.AppendFormat(strConstructionData.ToString(), this.numUDConstPro.Value);

                strSQL.Append(" AND EXISTS (SELECT * FROM ESTIMATEDATA C WHERE C.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE)");
                strSQL.AppendFormat(" AND A.ConstructionStatusFlg < {0}", (int)iConstStateMAX);

                // 指定されたデータが明細書未登録であることを判断
                strSQL.Append(" AND NOT EXISTS (SELECT * FROM ESTIMATEBUDGET A1 WHERE A1.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE)");

                strSQL.Append(GetDepartmentString());
                strSQL.Append(GetPersonString());

                // セキュリティ対策
                strSQL.Append(strSecSQL.ToString());

                // 工事進捗の上限
                strSQL.AppendFormat(" And A.ConstructionStatusFlg <= {0}", (int)iConstStateMAX);

                // The security filter was added to the first half before the UNION and is added
                // again to the second half.
                strSQL.Append(" UNION ");

                strConstructionData.Clear();
                // 工事進捗SQL：工事メインSQL部(共通)
                foreach (var strPartSQL in s_SQLPart1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 工事進捗SQL：工事メインSQL部(共通・フラグ部)
                foreach (var strPartSQL in s_SQLPart1_2)
                {
                    strConstructionData.Append(strPartSQL);
                }

                // 工事進捗SQL：工事メインSQL部(共通・固定)
                foreach (var strPartSQL in s_SQLPart2)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 工事進捗SQL：工事メインSQL部(営業担当者)
                foreach (var strPartSQL in s_SQLPart3_0)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_0_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_0_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 工事進捗SQL：工事メインSQL部(工事担当者)
                foreach (var strPartSQL in s_SQLPart3_1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_1_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_1_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 工事進捗SQL：工事メインSQL部(工事別所定分承認)
                strConstructionData.Append(s_SQLPart3_2[0]);
                strConstructionData.Append(s_SQLPart3_2[1]);
                // This half joins the Construction approval, while CreateSQL02 joins Price.
                strConstructionData.AppendFormat(s_SQLPart3_2[2], (int)CommonDefine.ExecApprovaryDiv.Construction);
                strConstructionData.AppendFormat(s_SQLPart3_2[3], CommonDefine.s_Default_OrderNo);
                strConstructionData.Append(s_SQLPart3_2[4]);

                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(s_SQLPart5_1[0]);
                    }
                }

                // 工事情報取得→見積作成登録済取得
                strSQL.AppendFormat(strConstructionData.ToString(), this.numUDConstPro.Value);

                // 明細書登録済
                strSQL.Append(" AND EXISTS (SELECT * FROM ESTIMATEBUDGET A1 WHERE A1.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE)");

                strSQL.Append(GetDepartmentString());
                strSQL.Append(GetPersonString());

                // セキュリティ対策
                strSQL.Append(strSecSQL.ToString());

                // 並び順
                strSQL.AppendFormat(" ORDER BY {0} ASC, {1} ASC, {2} ASC, {3} ASC, {4} ASC, {5} DESC",
                                            5, 11, 10, 17, 16, 1);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 発注書作成選択　発注一式（入札あり）工事一覧
        /// </summary>
        /// <param name="strSQL">ＳＱＬ変数</param>
        /// <seealso cref="">
        /// <para>GetMethodName : 呼出し元メソッド名を取得する</para>
        /// </seealso>
        private void CreateSQL05(ref StringBuilder strSQL)
        {
            // UNION of two sets, both needing a construction person. The first holds projects
            // without CONSTRUCTIONBUDGET that have ESTIMATEDATA, an Approved Price approval, and a
            // status from provisional order up to but not including construction start. The second
            // holds projects with CONSTRUCTIONBUDGET in any status except not ordered.
            try
            {
                int iStateNext =
                    CommonDefine.ProjectsStatus.First(x => x.Value.Equals("仮 受 注")).Key;
                int iStateMAX =
                    CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工開始")).Key;
                // First throws if a name is missing from ProjectsStatus. The catch logs it, and
                // strSQL stays as built so far.
                int iStateNo =
                    CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;

                // セキュリティ対策
                StringBuilder strSecSQL = new StringBuilder();
                CreateSecuritySQL(ref strSecSQL);

                StringBuilder strConstructionData = new StringBuilder();
                // 工事進捗SQL：工事メインSQL部(共通)
                foreach (var strPartSQL in s_SQLPart1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 工事進捗SQL：共通フラグ部
                strConstructionData.Append(s_SQLPart1_1[0]);

                // 工事進捗SQL：工事メインSQL部(共通・固定)
                foreach (var strPartSQL in s_SQLPart2)
                {
                    strConstructionData.Append(strPartSQL);
                }

                // 工事進捗SQL：工事メインSQL部(営業担当者)
                foreach (var strPartSQL in s_SQLPart3_0)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_0_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_0_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 工事進捗SQL：工事メインSQL部(工事担当者)
                foreach (var strPartSQL in s_SQLPart3_1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_1_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_1_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // App is comma-joined and limited by the approval group appended later.
                strConstructionData.Append(", PROCESSAPPROVAL App");

                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(s_SQLPart5_1[0]);
                    }
                }

                // 工事担当者のいるもの
                strConstructionData.Append(" AND A.CONSTRUCTIONPERSONCODE != 0");

                // コントロールから絞込条件取得
                strSQL.AppendFormat(strConstructionData.ToString(), this.numUDConstPro.Value);

                // 見積提出済で内訳書作成登録済
                strSQL.Append(" AND EXISTS (SELECT * FROM ESTIMATEDATA B1 WHERE B1.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE)");

                // 仮受注以降、施工開始未満
                strSQL.AppendFormat(" And {0} <= A.ConstructionStatusFlg", (int)iStateNext);
                // A half-open range. For example, if provisional order had key 4 and construction
                // start key 6, statuses 4 and 5 would pass and 6 would not.
                strSQL.AppendFormat(" And A.ConstructionStatusFlg < {0}", (int)iStateMAX);

                // 工事担当者のいるもの
                strSQL.Append(" And A.ConstructionPersonCode != 0");

                // 承認済のもの
                strSQL.Append(" And (");
                // 工事進捗SQL：工事メインSQL部(工事別所定分承認)
                strSQL.Append(s_SQLPart3_2[1]);
                strSQL.AppendFormat(s_SQLPart3_2[2], (int)CommonDefine.ExecApprovaryDiv.Price);
                strSQL.AppendFormat(s_SQLPart3_2[3], CommonDefine.s_Default_OrderNo);
                strSQL.Append(s_SQLPart3_2[4]);
                // 承認済
                strSQL.AppendFormat(" And App.ApprovalStatus = {0}", (int)CommonDefine.ApprovalStatus.Approved);
                // The group in parentheses ties App to this project's Price approval, the default
                // order number and SeqNo 1, and requires Approved.
                strSQL.Append(") ");

                // 追加工事以外
                strSQL.Append(" AND NOT EXISTS (SELECT * FROM CONSTRUCTIONBUDGET C WHERE C.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE)");

                strSQL.Append(GetDepartmentString());
                strSQL.Append(GetPersonString());

                // セキュリティ対策
                strSQL.Append(strSecSQL.ToString());

                strSQL.Append(" UNION ");

                strConstructionData.Clear();

                // 工事進捗SQL：工事メインSQL部(共通)
                foreach (var strPartSQL in s_SQLPart1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 工事進捗SQL：共通フラグ部
                strConstructionData.Append(s_SQLPart1_2[0]);

                // 工事進捗SQL：工事メインSQL部(共通・固定)
                foreach (var strPartSQL in s_SQLPart2)
                {
                    strConstructionData.Append(strPartSQL);
                }

                // 工事進捗SQL：工事メインSQL部(営業担当者)
                foreach (var strPartSQL in s_SQLPart3_0)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_0_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_0_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 工事進捗SQL：工事メインSQL部(工事担当者)
                foreach (var strPartSQL in s_SQLPart3_1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_1_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_1_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 工事進捗SQL：工事メインSQL部(工事別所定分承認)
                strConstructionData.Append(s_SQLPart3_2[0]);
                strConstructionData.Append(s_SQLPart3_2[1]);
                // The second half reads AppStatus and ORDERNO from the CompleteFixed approval.
                strConstructionData.AppendFormat(s_SQLPart3_2[2], (int)CommonDefine.ExecApprovaryDiv.CompleteFixed);
                strConstructionData.AppendFormat(s_SQLPart3_2[3], CommonDefine.s_Default_OrderNo);
                strConstructionData.Append(s_SQLPart3_2[4]);

                strConstructionData.Append(", constructionbudget E");

                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(s_SQLPart5_1[0]);
                    }
                }

                // 工事担当者のいるもの
                strConstructionData.Append(" AND A.CONSTRUCTIONPERSONCODE != 0");

                // コントロールから絞込条件取得
                strSQL.AppendFormat(strConstructionData.ToString(), this.numUDConstPro.Value);

                // 追加工事
                strSQL.Append(" AND EXISTS (SELECT * FROM CONSTRUCTIONBUDGET C WHERE C.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE)");

                // 非受注を除く
                strSQL.AppendFormat(" And A.ConstructionStatusFlg != {0}", (int)iStateNo);

                // 追加工事の全てをデータとする
                strConstructionData.Append(" And E.ConstructionCode = A.ConstructionCode");

                strSQL.Append(GetDepartmentString());
                strSQL.Append(GetPersonString());

                // セキュリティ対策
                strSQL.Append(strSecSQL.ToString());

                // 並び順
                strSQL.AppendFormat(" ORDER BY {0} ASC, {1} ASC, {2} ASC, {3} ASC, {4} ASC, {5} DESC",
                                            5, 11, 10, 17, 16, 1);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 発注(請書)書作成選択
        /// </summary>
        /// <param name="strSQL">ＳＱＬ変数</param>
        /// <seealso cref="">
        /// <para>GetMethodName : 呼出し元メソッド名を取得する</para>
        /// </seealso>
        private void CreateSQL06(ref StringBuilder strSQL)
        {
            // Rows for purchase order creation. A first SELECT covers projects with no
            // PURCHASEORDER row. A second SELECT, in parentheses after UNION, covers projects that
            // have one and is grouped so each project appears once.
            try
            {
                int iStateNext =
                    CommonDefine.ProjectsStatus.First(x => x.Value.Equals("仮 受 注")).Key;
                int iStateMAX =
                    CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工開始")).Key;
                int iStateDeadline =
                    CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工完了")).Key;

                // セキュリティ対策
                StringBuilder strSecSQL = new StringBuilder();
                CreateSecuritySQL(ref strSecSQL);

                // 発注書未作成の工事
                StringBuilder strConstructionData = new StringBuilder();

                // 工事進捗SQL：工事メインSQL部(共通)
                foreach (var strPartSQL in s_SQLPart1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 工事進捗SQL：工事メインSQL部(共通・フラグ部)
                strConstructionData.Append(s_SQLPart1_1[0]);

                // 工事進捗SQL：工事メインSQL部(共通・固定)
                foreach (var strPartSQL in s_SQLPart2)
                {
                    strConstructionData.Append(strPartSQL);
                }

                // 工事進捗SQL：工事メインSQL部(営業担当者)
                foreach (var strPartSQL in s_SQLPart3_0)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_0_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_0_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 工事進捗SQL：工事メインSQL部(工事担当者)
                foreach (var strPartSQL in s_SQLPart3_1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_1_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_1_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 工事種別
                strConstructionData.Append(" LEFT JOIN constructiontypemaster As ConstrType");
                // The type master supplies PublicFlg, which picks one of the two amount thresholds
                // below.
                strConstructionData.Append("       ON ConstrType.TypeCode = A.ConstructionType");

                strConstructionData.Append(", PROCESSAPPROVAL App");

                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(s_SQLPart5_1[0]);
                    }
                }
                // コントロールから絞込条件取得
                strSQL.AppendFormat(strConstructionData.ToString(), this.numUDConstPro.Value);

                // 発注書作成登録済のものを除く
                strSQL.Append(" AND NOT EXISTS");
                strSQL.Append(" (SELECT * FROM PURCHASEORDER B1");
                strSQL.Append(" WHERE B1.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE)");

                // ｔｙｉｎｇがOFFだったら仮受注から施工開始まで
                strSQL.AppendFormat(" And ((A.TYINGFLG != {0}", (int)ConstructionBaseInfo.TyingFlgDef.Tying);
                // Projects that are not ordered as a set must be between provisional order and
                // construction start, both included. Set-ordered projects may go up to
                // construction completion. Joined parent projects pass whatever their status. For
                // example, a project at construction completion passes only when its TYINGFLG
                // equals Tying.
                strSQL.AppendFormat(" AND ({0} <= A.ConstructionStatusFlg", (int)iStateNext);
                strSQL.AppendFormat(" And A.ConstructionStatusFlg <= {0}))", (int)iStateMAX);

                // ｔｙｉｎｇがONだったら仮受注から施工完了まで
                strSQL.AppendFormat(" OR (A.TYINGFLG = {0}", (int)ConstructionBaseInfo.TyingFlgDef.Tying);
                strSQL.AppendFormat(" AND ({0} <= A.ConstructionStatusFlg", (int)iStateNext);
                strSQL.AppendFormat(" And A.ConstructionStatusFlg <= {0}))", (int)iStateDeadline);

                // 合併
                strSQL.AppendFormat(" OR (A.JOINFLG = {0}))", (int)ConstructionBaseInfo.JoinFlgDef.JoinParent);

                // 工事担当者のいるもの
                strSQL.Append("       AND A.ConstructionPersonCode != 0");

                // 工事規模抽出
                strSQL.AppendFormat(" AND ((ConstrType.PublicFlg != {0}", (int)ConstructionTypeMaster.PublicFlgDef.Community);
                // A project qualifies when one company's total EXECUTIONAMOUNT reaches the
                // threshold for its type; company codes 0 and -1 are excluded, and so are person
                // rows (salaries), whose person codes can equal a company's code. Totals are per
                // company, so with a threshold of 100, two companies at 60 and 50 do not qualify.
                // With no type row, PublicFlg is NULL, neither branch is true, and the project is
                // left out.
                strSQL.Append("             And (A.ConstructionCode IN (SELECT AA1.CONSTRUCTIONCODE FROM CONSTRUCTIONBUDGETDETAIL AA1");
                strSQL.Append("                                         WHERE AA1.COMPANYCODE != 0 AND AA1.COMPANYCODE != -1");
                // DataDisplay binds @PersonType to CompanyTypeDef.Person before the query runs.
                strSQL.Append("                                         AND AA1.COMPANYTYPE != @PersonType");
                strSQL.Append("                                         GROUP BY AA1.CONSTRUCTIONCODE, AA1.COMPANYCODE");
                strSQL.AppendFormat("                                   HAVING SUM(AA1.EXECUTIONAMOUNT) >= {0})))", CommonDefine.s_PrintOutPrice);
                // Community-type projects are compared with s_PrintOutPricePublic instead of
                // s_PrintOutPrice.
                strSQL.AppendFormat(" OR (ConstrType.PublicFlg = {0}", (int)ConstructionTypeMaster.PublicFlgDef.Community);
                strSQL.Append("           And (A.ConstructionCode IN (SELECT AA1.CONSTRUCTIONCODE FROM CONSTRUCTIONBUDGETDETAIL AA1");
                strSQL.Append("                                       WHERE AA1.COMPANYCODE != 0 AND AA1.COMPANYCODE != -1");
                strSQL.Append("                                       AND AA1.COMPANYTYPE != @PersonType");
                strSQL.Append("                                       GROUP BY AA1.CONSTRUCTIONCODE, AA1.COMPANYCODE");
                strSQL.AppendFormat("                                 HAVING SUM(AA1.EXECUTIONAMOUNT) >= {0}))))", CommonDefine.s_PrintOutPricePublic);

                // 工事進捗SQL：工事メインSQL部(工事別所定分承認)
                strSQL.Append(" And (");
                strSQL.Append(s_SQLPart3_2[1]);
                // The first half requires an Approved CompleteFixed approval with the default
                // order number and SeqNo 1.
                strSQL.AppendFormat(s_SQLPart3_2[2], (int)CommonDefine.ExecApprovaryDiv.CompleteFixed);
                strSQL.AppendFormat(s_SQLPart3_2[3], CommonDefine.s_Default_OrderNo);
                strSQL.Append(s_SQLPart3_2[4]);

                // 承認済
                strSQL.AppendFormat(" And App.ApprovalStatus = {0})", (int)CommonDefine.ApprovalStatus.Approved);

                strSQL.Append(GetDepartmentString());
                strSQL.Append(GetPersonString());

                // セキュリティ対策
                strSQL.Append(strSecSQL.ToString());
                // 発注書作成済の工事
                strConstructionData.Clear();

                // 工事進捗SQL：工事メインSQL部(共通)
                foreach (var strPartSQL in s_SQLPart1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 工事進捗SQL：工事メインSQL部(共通・フラグ部)
                strConstructionData.Append(s_SQLPart1_2[0]);

                // 工事進捗SQL：工事メインSQL部(共通・固定)
                foreach (var strPartSQL in s_SQLPart2)
                {
                    strConstructionData.Append(strPartSQL);
                }

                // 工事進捗SQL：工事メインSQL部(営業担当者)
                foreach (var strPartSQL in s_SQLPart3_0)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_0_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_0_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 工事進捗SQL：工事メインSQL部(工事担当者)
                foreach (var strPartSQL in s_SQLPart3_1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_1_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_1_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 工事進捗SQL：工事メインSQL部(工事別所定分承認)
                strConstructionData.Append(s_SQLPart3_2[0]);
                strConstructionData.Append(s_SQLPart3_2[1]);
                // The second half left-joins the Order approval for the default order number, so
                // its AppStatus reflects that approval.
                strConstructionData.AppendFormat(s_SQLPart3_2[2], (int)CommonDefine.ExecApprovaryDiv.Order);
                strConstructionData.AppendFormat(s_SQLPart3_2[3], CommonDefine.s_Default_OrderNo);
                strConstructionData.Append(s_SQLPart3_2[4]);

                // Each purchase order row of A1 repeats the project row. The Group by at the end
                // folds them back into one row per construction code.
                strConstructionData.Append(", PURCHASEORDER A1");
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(s_SQLPart5_1[0]);
                    }
                }

                // The opening parenthesis closes after the Group by, so the grouping applies only
                // to the second SELECT.
                strSQL.Append(" UNION (");

                // コントロールから絞込条件取得
                strSQL.AppendFormat(strConstructionData.ToString(), this.numUDConstPro.Value);

                // 発注書作成登録済
                strSQL.Append(" AND EXISTS");
                strSQL.Append(" (SELECT * FROM PURCHASEORDER B1");
                strSQL.Append(" WHERE B1.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE)");

                // 工事担当者のいるもの
                strSQL.Append(" AND A.CONSTRUCTIONPERSONCODE != 0");
                strSQL.Append(" AND A1.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");

                strSQL.Append(GetDepartmentString());
                strSQL.Append(GetPersonString());

                // セキュリティ対策
                strSQL.Append(strSecSQL.ToString());

                strSQL.Append(" Group by A.CONSTRUCTIONCODE)");

                // 並び順
                strSQL.AppendFormat(" ORDER BY {0} ASC, {1} ASC, {2} ASC, {3} ASC, {4} ASC, {5} DESC",
                                            5, 11, 10, 17, 16, 1);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 発注書工事一覧印刷工事選択（総括表）
        /// </summary>
        /// <param name="strSQL">ＳＱＬ変数</param>
        /// <seealso cref="">
        /// <para>GetMethodName : 呼出し元メソッド名を取得する</para>
        /// </seealso>
        private void CreateSQL07(ref StringBuilder strSQL)
        {
            // Projects that have a purchase order and an Approved Order approval. The approval is
            // matched without an OrderNo condition, so a project gets one row per approved order
            // number. ORDERNO comes from App through s_SQLPart1_2, and its position 19 is the last
            // sort key, descending.
            try
            {

                // セキュリティ対策
                StringBuilder strSecSQL = new StringBuilder();
                CreateSecuritySQL(ref strSecSQL);

                // 工事情報
                StringBuilder strConstructionData = new StringBuilder();
                // 工事進捗SQL：工事メインSQL部(共通)
                foreach (var strPartSQL in s_SQLPart1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 工事進捗SQL：工事メインSQL部(共通・フラグ部)
                strConstructionData.Append(s_SQLPart1_2[0]);

                // 工事進捗SQL：工事メインSQL部(共通・固定)
                foreach (var strPartSQL in s_SQLPart2)
                {
                    strConstructionData.Append(strPartSQL);
                }

                // 工事進捗SQL：工事メインSQL部(営業担当者)
                foreach (var strPartSQL in s_SQLPart3_0)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_0_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_0_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 工事進捗SQL：工事メインSQL部(工事担当者)
                foreach (var strPartSQL in s_SQLPart3_1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_1_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_1_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // App is comma-joined and filtered later. A2 lists each construction code that has
                // purchase orders exactly once.
                strConstructionData.Append(", PROCESSAPPROVAL App");

                // 発注書作成登録済の工事
                strConstructionData.Append(", (Select CONSTRUCTIONCODE From PURCHASEORDER Group by CONSTRUCTIONCODE) As A2");

                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(s_SQLPart5_1[0]);
                    }
                }

                //　取得部
                strSQL.AppendFormat(strConstructionData.ToString(), this.numUDConstPro.Value);

                // 発注書作成登録済
                strSQL.Append(" AND EXISTS (SELECT * FROM PURCHASEORDER B1 WHERE B1.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE)");

                // 工事進捗SQL：工事メインSQL部(工事別所定分承認)
                strSQL.Append(" And (");
                strSQL.Append(s_SQLPart3_2[1]);
                strSQL.AppendFormat(s_SQLPart3_2[2], (int)CommonDefine.ExecApprovaryDiv.Order);
                // Element [3], the OrderNo condition, is not appended, so the SeqNo 1 approval of
                // every order number qualifies.
                strSQL.Append(s_SQLPart3_2[4]);

                // 承認済
                strSQL.AppendFormat(" And App.ApprovalStatus = {0}", (int)CommonDefine.ApprovalStatus.Approved);
                strSQL.Append(") ");
                // A2 holds one row per construction code, so this join does not repeat projects.
                strSQL.Append(" AND (A.CONSTRUCTIONCODE = A2.CONSTRUCTIONCODE)");

                strSQL.Append(GetDepartmentString());
                strSQL.Append(GetPersonString());

                // セキュリティ対策
                strSQL.Append(strSecSQL.ToString());

                // 並び順
                strSQL.AppendFormat(" ORDER BY {0} ASC, {1} ASC, {2} ASC, {3} ASC, {4} ASC, {5} DESC, {6} DESC",
                                            5, 11, 10, 17, 16, 1, 19);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 実行書作成工事選択（総括表）
        /// </summary>
        /// <param name="strSQL">ＳＱＬ変数</param>
        /// <seealso cref="">
        /// <para>GetMethodName : 呼出し元メソッド名を取得する</para>
        /// </seealso>
        private void CreateSQL08(ref StringBuilder strSQL)
        {
            try
            {
                // The bounds are the keys whose names equal the ProjectsStatus entries at 7 and 8,
                // looked up by name. The range below includes both bounds.
                string strStat1 = CommonDefine.ProjectsStatus[7];
                string strStat2 = CommonDefine.ProjectsStatus[8];
                int iStateMin = CommonDefine.ProjectsStatus.First(x => x.Value.Equals(strStat1)).Key;
                int iStateMax = CommonDefine.ProjectsStatus.First(x => x.Value.Equals(strStat2)).Key;

                // 工事情報
                StringBuilder strConstructionData = new StringBuilder();
                // 工事進捗SQL：工事メインSQL部(共通)
                foreach (var strPartSQL in s_SQLPart1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 工事進捗SQL：工事メインSQL部(共通・フラグ部)
                strConstructionData.Append(s_SQLPart1_2[0]);

                // 工事進捗SQL：工事メインSQL部(共通・固定)
                foreach (var strPartSQL in s_SQLPart2)
                {
                    strConstructionData.Append(strPartSQL);
                }

                // 工事進捗SQL：工事メインSQL部(営業担当者)
                foreach (var strPartSQL in s_SQLPart3_0)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_0_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_0_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 工事進捗SQL：工事メインSQL部(工事担当者)
                foreach (var strPartSQL in s_SQLPart3_1)
                {
                    strConstructionData.Append(strPartSQL);
                }
                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart3_1_1)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart3_1_2)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }

                // 工事進捗SQL：工事メインSQL部(工事別所定分承認)
                strConstructionData.Append(s_SQLPart3_2[0]);
                strConstructionData.Append(s_SQLPart3_2[1]);
                strConstructionData.AppendFormat(s_SQLPart3_2[2], (int)CommonDefine.ExecApprovaryDiv.Construction);
                strConstructionData.AppendFormat(s_SQLPart3_2[3], CommonDefine.s_Default_OrderNo);
                strConstructionData.Append(s_SQLPart3_2[4]);

                // constructionledger is comma-joined and tied to A below, so only projects with a
                // cost ledger row appear.
                strConstructionData.Append(", constructionledger AS Ledger");

                // 構築年度 or　工事年度
                if (CommonMotions.BasePeriodYear())
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(strPartSQL);
                    }
                }
                else
                {
                    foreach (var strPartSQL in s_SQLPart5)
                    {
                        strConstructionData.Append(s_SQLPart5_1[0]);
                    }
                }

                // 工事進捗の範囲
                strConstructionData.AppendFormat(" AND ({0} <= A.CONSTRUCTIONSTATUSFLG AND A.CONSTRUCTIONSTATUSFLG <= {1})",
                                                    (int)iStateMin, (int)iStateMax);

                // 原価管理登録済
                strConstructionData.Append(" AND Ledger.ConstructionCode = A.ConstructionCode");

                //　取得部
                strSQL.AppendFormat(strConstructionData.ToString(), this.numUDConstPro.Value);

                strSQL.Append(GetDepartmentString());
                strSQL.Append(GetPersonString());

                // セキュリティ対策
                StringBuilder strSQLSub = new StringBuilder();
                CreateSecuritySQL(ref strSQLSub);
                strSQL.Append(strSQLSub.ToString());

                // 並び順
                foreach (var strPartSQL in s_SQLPart6)
                {
                    strSQL.Append(strPartSQL);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 初期情報のSQLを作成
        /// </summary>
        /// <param name="strSQL">SQL情報</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void CreateInitSQL(ref StringBuilder strSQL)
        {
            try
            {
                // 実行者により初期SQLを変化させる
                switch (m_ExecuteFlg)
                {
                    // ExecuteFlg selects the builder: 2 uses CreateSQL01, 3 uses 02, 4 uses 03, 5
                    // uses 04, 6 uses 05, 9 uses 06, 10 uses 07 and 43 uses 08.
                    case 2:
                        // 工事進捗確認　期間内全登録データ
                        CreateSQL01(ref strSQL);
                        break;

                    case 3:
                        // 見積作成選択　予算取り工事見積書
                        CreateSQL02(ref strSQL);
                        break;

                    case 4:
                        // 見積作成選択　工事見積書
                        CreateSQL03(ref strSQL);
                        break;

                    case 5:
                        // 明細書作成工事選択
                        CreateSQL04(ref strSQL);
                        break;

                    case 6:
                        // 発注書作成選択　発注一式（入札あり）工事一覧
                        CreateSQL05(ref strSQL);
                        break;

                    case 9:
                        // 発注(請書)書作成選択
                        CreateSQL06(ref strSQL);
                        break;

                    case 10:
                        // 発注書工事一覧印刷工事選択
                        CreateSQL07(ref strSQL);
                        break;

                    case 43:
                        // 実行書作成工事選択
                        CreateSQL08(ref strSQL);
                        break;

                    default:
                        // 入力抜け防止
                        strSQL.Append(" Where A.ConstructionCode = B.ConstructionCode");
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ex.Message, strSQL);
            }
        }

        #endregion

        #region "初期データ設定処理"

        /// <summary>
        /// 承認数（工事別所定分表の承認状況が承認済になっているか）
        /// </summary>
        /// <returns></returns>
        private bool GetPrintApprovalCount(IOPurchaseOrder OrderDB, int ParentCode, int SourceCode)
        {
            // Returns true when every qualifying ledger detail row is past flag 1, or is at flag 1
            // with an Approved approval. A qualifying row is in group 2, has a positive company
            // code and a flag other than -1 or 9, and has an amount at or above the threshold for
            // the project's type. A failed query or an error gives false; no qualifying row gives
            // true.
            try
            {
                // 工事別所定分表情報を取得する
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("SELECT");
                strSQL.Append(" A1.PURCHASEORDERFLG");               // 発注書作成フラグ
                strSQL.Append(", A1.CONSTRUCTIONCODE");             // 工事コード
                strSQL.Append(", A1.SOURCECODE");                   // 元工事コード
                strSQL.Append(", A1.GROUPCOUNT");                   // グループ
                strSQL.Append(", A1.COMPANYCODE");                  // 会社コード
                strSQL.Append(", A3.SerialNo");                     // 枝番号
                strSQL.Append(", A3.LinkCode");                     // 連絡先コード
                strSQL.Append(", A4.ApprovalStatus");               // 承認状態
                strSQL.Append(" FROM");
                strSQL.Append(" CONSTRUCTIONLEDGERDETAIL AS A1");

                // 発注書ヘッダー
                strSQL.Append(" Left Join purchaseorderdetail As A21");
                strSQL.Append("    On A21.ConstructionCode = A1.SourceCode");
                strSQL.Append("    And A21.SourceDetailCnt = A1.DetailCount");

                strSQL.Append(" Left Join purchaseorder As A2");
                strSQL.Append("    On A2.ConstructionCode = A21.SourceCode");
                strSQL.Append("    And A2.SeqNo = A21.SeqNo");

                // 工事情報承認連絡枝番
                strSQL.Append(" Left Join processapprovaldetail AS A3");
                strSQL.Append("    On A3.ConstructionCode = A2.ConstructionCode");
                strSQL.AppendFormat("    And A3.ApprovalCode = {0}", 4);
                strSQL.Append("          And A3.LinkCode = A2.SeqNo");

                // 工事情報承認連絡
                strSQL.Append(" Left Join processapproval AS A4");
                strSQL.Append("    On A4.ConstructionCode = A3.ConstructionCode");
                strSQL.Append("    And A4.ApprovalCode = A3.ApprovalCode");
                strSQL.Append("    And A4.OrderNo = A3.OrderNo");
                strSQL.Append("    And A4.SeqNo = 1");

                // 工事分類
                strSQL.Append(" Inner Join constructionbaseinfo AS Base");
                strSQL.Append("       On Base.ConstructionCode = A1.ConstructionCode");

                strSQL.Append(" Inner Join constructiontypemaster As ConstrType");
                strSQL.Append("       On ConstrType.TypeCode = Base.ConstructionType");

                // 実行情報WHERE部
                strSQL.AppendFormat(" WHERE A1.CONSTRUCTIONCODE = {0}", ParentCode);
                strSQL.AppendFormat("  And A1.SOURCECODE = {0}", SourceCode);
                strSQL.AppendFormat("  AND A1.GROUPCOUNT = {0}", 2);
                strSQL.Append("        AND A1.COMPANYCODE > 0");

                // Flags -1 and 9 are excluded. The loop below handles 0 and 1, and any other value
                // passes.
                strSQL.AppendFormat("  And (A1.PurchaseOrderFlg > {0}", -1);
                strSQL.AppendFormat("  And A1.PurchaseOrderFlg <> {0})", 9);

                // 規模抽出
                strSQL.AppendFormat("  And ((ConstrType.PublicFlg != {0}", (int)ConstructionTypeMaster.PublicFlgDef.Community);
                strSQL.AppendFormat("    And A1.EXECUTIONAMOUNT >= {0})", CommonDefine.s_PrintOutPrice);

                strSQL.AppendFormat("    OR (ConstrType.PublicFlg = {0}", (int)ConstructionTypeMaster.PublicFlgDef.Community);
                strSQL.AppendFormat("    And A1.EXECUTIONAMOUNT >= {0}))", CommonDefine.s_PrintOutPricePublic);

                // The rows are ordered by flag, so a row with flag 0 comes first and ends the loop
                // at once.
                strSQL.Append(" Order By");
                strSQL.Append("  A1.PURCHASEORDERFLG");

                ArrayList arList = new ArrayList();
                if (!OrderDB.ExecuteReader(strSQL.ToString(), ref arList, true))
                {
                    return false;
                }

                if (arList.Count == 0)
                {
                    // No qualifying row counts as ready to create.
                    return true;
                }

                // 工事別所定分のデータがなければ作成しない
                bool bPrint = true;
                foreach (object[] objwrk in arList)
                {
                    int iPurchaseOrderFlg = CommonMotions.cnvInt(objwrk[0]);
                    // Index 7 is A4.ApprovalStatus, the eighth selected column. The left joins can
                    // leave it empty.
                    int iApprovalStatus = CommonMotions.cnvInt(objwrk[7]);

                    // For example, flags 1 (Approved) and 2 give true. Flags 1 (not Approved) and
                    // 2 give false at the first row.
                    if (iPurchaseOrderFlg == 0)
                    {
                        // 未着手
                        bPrint = false;
                        break;
                    }
                    else if (iPurchaseOrderFlg == 1)
                    {
                        if (iApprovalStatus != (int)CommonDefine.ApprovalStatus.Approved)
                        {
                            // 途中
                            bPrint = false;
                            break;
                        }
                    }
                }

                return bPrint;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 印刷済数（発注書・請書が印刷されているか）
        /// </summary>
        /// <returns></returns>
        private bool GetPrintCount(IOPurchaseOrder OrderDB, int ParentCode, int SourceCode, int OrderNo)
        {
            // True only when the query finds at least one purchase order of SourceCode linked to
            // OrderNo and every one of them has a PrintoutDate. No rows, a failed query or an
            // error all give false.
            try
            {
                // 発注書情報を取得する
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("SELECT");
                strSQL.Append(" A.CompanyCode");                    // 発注会社コード
                strSQL.Append(", A.CreateDate");                    // 作成日
                strSQL.Append(", A.PrintoutDate");                  // 印刷日
                strSQL.Append(" From purchaseorder As A");

                // 工事情報承認連絡枝番
                strSQL.Append(" Left Join processapprovaldetail As B");
                strSQL.Append(" On B.ConstructionCode = A.ConstructionCode");
                strSQL.AppendFormat(" And  B.ApprovalCode = {0}", 4);
                // The WHERE condition on B.OrderNo drops purchase orders that have no matching
                // approval detail row, as an inner join would.
                strSQL.Append(" And B.LinkCode = A.SeqNo");

                strSQL.Append(" Where");
                strSQL.AppendFormat(" A.ConstructionCode = {0}", SourceCode);
                strSQL.AppendFormat(" And B.OrderNo = {0}", OrderNo);

                ArrayList arList = new ArrayList();
                if (!OrderDB.ExecuteReader(strSQL.ToString(), ref arList, true))
                {
                    return false;
                }

                if (arList.Count == 0)
                {
                    return false;
                }

                // 印刷日付に値があるか
                bool bPrint = true;
                foreach (object[] objwrk in arList)
                {
                    DateTime dtPrint = CommonMotions.cnvDate(objwrk[2]).Date;
                    // A PrintoutDate that converts to DateTime.MinValue counts as not printed, and
                    // one such row makes the result false. For example, two orders with one
                    // printed and one not give false.
                    if (dtPrint == DateTime.MinValue.Date)
                    {
                        bPrint = false;
                        break;
                    }
                }

                return bPrint;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }
        /// <summary>
        /// グリッドに初期データ情報を設定する
        /// </summary>
        /// <param name="arData">初期情報</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void SetToGridData(System.Collections.ArrayList arData)
        {

            // One IOPurchaseOrder connection is opened for the whole fill and shared by the
            // per-row queries in SetPlusStatus. The finally closes it even if a row fails.
            IOPurchaseOrder OrderDB = new IOPurchaseOrder();

            try
            {
                DataGridViewEX dgv = this.dgvMaster;

                // プログレスバー最大値設定
                ProgressBar.Maximum = arData.Count;

                // 初期行数
                int iCurrentLine = 1;

                // ブレークチェック用の工事進捗
                int OldDispOrder = -1;

                // 表示状態設定フラグ
                bool firstTime = true;

                // ブレーク判定

                int iConstCode = -1;
                // These are reset or reassigned for each record. OldDispOrder starts at -1, so the
                // first record always counts as a status change, and firstTime keeps that first
                // change from adding a blank row.
                string StateString = string.Empty;
                string ConstName = string.Empty;
                string SalesDep = string.Empty;
                string SalesPerson = string.Empty;
                string ConstDep = string.Empty;
                string ConstPerson = string.Empty;
                string StatusName = string.Empty;
                int iJoinFlg = 0;

                foreach (object[] currRec in arData)
                {
                    // 初期化
                    StateString = string.Empty;
                    iConstCode = CommonMotions.cnvInt(currRec[(int)GetData.CONSTRUCTIONCODE]);
                    ConstName = CommonMotions.cnvString(currRec[(int)GetData.CONSTRUCTIONNAME]);    // 工事名称
                    // The ORDERNO column goes into iJoinFlg, which fills the OrderNo cell that
                    // dgvMaster_CellDoubleClick reads back.
                    iJoinFlg = CommonMotions.cnvInt(currRec[(int)GetData.ORDERNO]);

                    // 各工事別に必要な情報を付加する
                    SetPlusStatus(OrderDB, currRec, ref StateString, ref ConstName);

                    // 工事進捗が変わったらブレークする
                    if (OldDispOrder != CommonMotions.cnvInt(currRec[(int)GetData.CONSTRUCTIONSTATUSFLG]))
                    {
                        // ブレークする
                        OldDispOrder = CommonMotions.cnvInt(currRec[(int)GetData.CONSTRUCTIONSTATUSFLG]);
                        // A new status starts a group, and its name is looked up once and repeated
                        // in each row of the group. For example, statuses 1, 1, 3 give two
                        // numbered rows, one blank break row, then a row numbered 3.
                        StatusName = CommonDefine.ProjectsStatus[OldDispOrder];
                        if (firstTime == false)
                        {
                            // Rows.Add(1) adds one row with every cell empty.
                            dgv.Rows.Add(1); // ブレーク行の追加
                        }
                        firstTime = false;
                    }

                    // 初期表示列
                    SalesDep = CommonMotions.cnvString(currRec[(int)GetData.SALESDEPNAME]);         // 営業部署名
                    SalesPerson = CommonMotions.cnvString(currRec[(int)GetData.SALESNAME]);         // 営業担当者名
                    ConstDep = CommonMotions.cnvString(currRec[(int)GetData.CONSTDEPNAME]);         // 工事部署名
                    ConstPerson = CommonMotions.cnvString(currRec[(int)GetData.CONSTNAME]);         // 工事担当者名

                    // 構築年度 or　工事年度
                    int iYearOrPeriod = 0;
                    if (CommonMotions.BasePeriodYear())
                    {
                        // The hidden period column shows the same field that the query filtered
                        // on.
                        iYearOrPeriod = CommonMotions.cnvInt(currRec[(int)GetData.CONSTRUCTIONPERIOD]);      // 構築年度
                    }
                    else
                    {
                        iYearOrPeriod = CommonMotions.cnvInt(currRec[(int)GetData.CONSTRUCTIONYEAR]);        // 工事年度
                    }

                    // 行追加
                    int iAddRow = dgv.Rows.Add(new object[]{
                        iCurrentLine++, SalesDep, SalesPerson, ConstDep, ConstPerson, ConstName, StatusName,
                        StateString, iYearOrPeriod, CommonMotions.cnvStringCodeFromInt(iConstCode, "-", 8) , iJoinFlg
                    });

                    // 各セルに色付けをします
                    CellColorChenge(dgv.Rows[iAddRow], currRec);

                    // プログレスバーの更新をします
                    ProgressBar.Value = iCurrentLine - 1;
                    // Update repaints the bar at once, because the fill runs on the UI thread
                    // without yielding. Value equals the rows added so far: with 3 records it goes
                    // 1, 2, 3 against a Maximum of 3.
                    ProgressBar.Update();
                }

                // プログレスバーの更新をします
                ProgressBar.Value = ProgressBar.Maximum;
                // Sets the bar to full even when there were no records and Maximum is 0.
                ProgressBar.Update();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                OrderDB.close();
                OrderDB = null;
            }
        }

        /// <summary>
        /// 初期データに色づけを行う
        /// </summary>
        /// <param name="CurRow">グリッド行</param>
        /// <param name="objCurRec">初期データ内容</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数：なし</para>
        /// </seealso>
        private void CellColorChenge(DataGridViewRow CurRow, object[] objCurRec)
        {
            try
            {
                // Only ExecuteFlg 2 colors cells, because only CreateSQL01 selects the date and
                // type columns the coloring reads.
                switch (m_ExecuteFlg)
                {
                    case 2:
                        BaseInfoCellColorChenge(CurRow, objCurRec);
                        break;

                    default:
                        // 処理なし
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 経過日数による工事進捗セルの色付け
        /// </summary>
        /// <param name="CurRow">グリッド行</param>
        /// <param name="objCurRec">初期データ内容</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数：なし</para>
        /// </seealso>
        private void BaseInfoCellColorChenge(DataGridViewRow CurRow, object[] objCurRec)
        {
            try
            {
                // 工事基本情報取得
                int iConstStatFlg = CommonMotions.cnvInt(objCurRec[(int)GetData.CONSTRUCTIONSTATUSFLG]);

                // 工事進捗
                int iConstStat01 =
                    CommonDefine.ProjectsStatus.First(x => x.Value.Equals("依頼受け中")).Key;
                int iConstStat02
                    = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;

                // 積算種別
                int iEstimateType = CommonMotions.cnvInt(objCurRec[(int)GetDataAddSQL01.EstimateType]);

                // 積算経過日数
                DateTime dtElaspedDayCount = DateTime.Now;
                Color elaspedBackColor = Color.White;
                Color elaspedForeColor = Color.Black;

                // 依頼受け中は依頼日、見積提出は見積提出日から経過日数を判断する
                if (iConstStatFlg == iConstStat01)
                {
                    // The requested date is used for the request-received status and the submitted
                    // date for the estimate-submitted status. Any other status leaves the cell
                    // with its default colors.
                    dtElaspedDayCount = CommonMotions.cnvDate(objCurRec[(int)GetDataAddSQL01.RequestedDate]);
                }
                else if (iConstStatFlg == iConstStat02)
                {
                    dtElaspedDayCount = CommonMotions.cnvDate(objCurRec[(int)GetDataAddSQL01.EstimatesSubmittedDate]);
                }
                else
                {
                    return;
                }

                // 経過日数判断は一か月プラス
                if (dtElaspedDayCount.AddMonths(1).Date > DateTime.Now.Date)
                {
                    // The cell is colored once a full month has passed. A date exactly one month
                    // before today is colored, but a date one day later is not, because only a
                    // date whose AddMonths(1) is after today returns early.
                    return;
                }

                // 積算種別で表示
                switch (iEstimateType)
                {
                    // Estimate types 0, 1 and 2 copy the colors of the three legend labels in
                    // grpExample1, so changing a label's colors in the designer also changes the
                    // grid. Any other type applies black text on white.
                    case 0:
                        elaspedBackColor = lblEstimateType01.BackColor;
                        elaspedForeColor = lblEstimateType01.ForeColor;
                        break;

                    case 1:
                        elaspedBackColor = lblEstimateType02.BackColor;
                        elaspedForeColor = lblEstimateType02.ForeColor;
                        break;

                    case 2:
                        elaspedBackColor = lblEstimateType03.BackColor;
                        elaspedForeColor = lblEstimateType03.ForeColor;
                        break;

                    default:
                        break;
                }

                // グリッドに色付け
                CurRow.Cells[(int)DispColumn.Status].Style.BackColor = elaspedBackColor;
                CurRow.Cells[(int)DispColumn.Status].Style.ForeColor = elaspedForeColor;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 各工事別の付加情報を付加
        /// </summary>
        /// <param name="OrderDB">発注書情報</param>
        /// <param name="objwrk">初期情報</param>
        /// <param name="FlgString">フラグの表示</param>
        /// <param name="strConstrName">工事名称</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void SetPlusStatus(IOPurchaseOrder OrderDB, object[] objwrk, ref string FlgString, ref string strConstrName)
        {

            // Fills the extra status text and, for flag 10, lengthens the name. Both are passed by
            // ref, and SetToGridData writes them into the row.
            try
            {
                // 工事コード
                int iKenCode = CommonMotions.cnvInt(objwrk[(int)GetData.CONSTRUCTIONCODE]);

                // 受付番号
                int iNumCode = CommonMotions.cnvInt(objwrk[(int)GetData.ORDERNO]);

                // 合併フラグ
                int iJoinFlg = CommonMotions.cnvInt(objwrk[(int)GetData.JOINFLG]);

                // 一式発注対象フラグ
                int iTyingFlg = CommonMotions.cnvInt(objwrk[(int)GetData.TYINGFLG]);

                // 承認状況
                int iKenNum = 0;

                // 印刷日付
                DateTime dtPrint = DateTime.MinValue;

                // 親工事コード
                int BaseCode = ClsProcessExist.GetParentConstrCode(iKenCode, iJoinFlg, iTyingFlg);

                // BaseCode is the parent code returned by GetParentConstrCode for the join and
                // tying flags. Only cases 9 and 10 use it.
                switch (m_ExecuteFlg)
                {
                    case 3:     // 見積作成選択　予算取り工事見積書
                    case 5:     // 明細書作成工事選択
                    case 6:     // 発注書作成選択　発注一式（入札あり）工事一覧
                        // -1, from s_SQLPart1_1 or a missing approval, leaves the text empty.
                        // Other values index ApprovalStatusString2 when OperationConfirmation is
                        // true and ApprovalStatusString otherwise, which matches the header that
                        // InitDisplayStyle chose.
                        iKenNum = CommonMotions.cnvInt(objwrk[(int)GetData.AppStatus]);
                        if (iKenNum > -1)
                        {
                            if (CommonMotions.OperationConfirmation())
                            {
                                FlgString = CommonDefine.ApprovalStatusString2[iKenNum];
                            }
                            else
                            {
                                FlgString = CommonDefine.ApprovalStatusString[iKenNum];
                            }
                        }
                        break;

                    case 4:     // 見積作成選択　工事見積書
                        // 見積日付判断データ (CreateSQL03 selects it at position 21, after the GetData columns)
                        dtPrint = CommonMotions.cnvDate(objwrk[(int)GetData.TYINGFLG + 1]);
                        if (dtPrint.Date != DateTime.MinValue.Date)
                        {
                            FlgString = "印刷済";
                        }
                        break;

                    // Each row runs one GetPrintApprovalCount query on the shared OrderDB.
                    case 9:     // 発注(請書)書作成選択
                        // 発注書作成可能とみなす(工事別所定分表が承認済みか)
                        if (GetPrintApprovalCount(OrderDB, BaseCode, iKenCode))
                        {
                            FlgString = "作成済";
                        }
                        break;

                    case 10:    // 発注書工事一覧印刷工事選択
                        // 発注書と請書が印刷済か
                        if (GetPrintCount(OrderDB, BaseCode, iKenCode, iNumCode))
                        {
                            FlgString = "印刷済";
                        }
                        // For example, order number 2 adds " 申請2回目" to the name. This tells apart
                        // the rows that CreateSQL07 returns for each approved order number of one
                        // project.
                        strConstrName = strConstrName + string.Format(" 申請{0}回目", iNumCode);
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 構築年の初期値設定
        /// </summary>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void SetInitnumUDConstPro()
        {
            try
            {
                int iPeriodMIN = 0;
                int iPeriodMAX = 0;
                // 構築年度 or　工事年度
                CommonMotions.GetPeriodYearMinMax(ref iPeriodMIN, ref iPeriodMAX);
                // Minimum and Maximum are set before Value, because NumericUpDown throws when
                // Value lies outside its range.
                this.numUDConstPro.Minimum = (decimal)iPeriodMIN;
                this.numUDConstPro.Maximum = (decimal)iPeriodMAX;
                // ValueChanged is not hooked yet, so this does not start a reload.
                this.numUDConstPro.Value = CommonMotions.GetPeriodYear();
                CommonMotions.SetSerchTitle(label4, label7, numUDConstPro, label5);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 画面間受け渡し情報の初期化
        /// </summary>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void InitDepPersonCode()
        {
            try
            {
                // The current slot holds what SubProcessExecute saved when the user last left this
                // list. An empty string list means there is nothing to restore.
                int iPreProcessPoint = ClsExcute.GetNowProcessPoint();
                if (ClsExcute.ProcControlPara[iPreProcessPoint].StringSaveParameter.Count > 0)
                {
                    // The period is restored before the department list is rebuilt, so the list
                    // follows the restored period.
                    numUDConstPro.Value = CommonMotions.cnvInt(ClsExcute.ProcControlPara[iPreProcessPoint].StringSaveParameter[0]);

                    // 部署－データセット
                    SetcmbDepartment();

                    // 見積依頼一覧画面追加
                    if (ClsExcute.ProcControlPara[iPreProcessPoint].BoolSaveParameter.Count > 0)
                    {
                        if (ClsExcute.ProcControlPara[iPreProcessPoint].BoolSaveParameter[0] == true)
                        {
                            // Checking radioButton2 here starts no reload, because SetControlEvent
                            // runs after this method.
                            radioButton2.Checked = true;
                        }
                    }

                    // 前画面情報を取得
                    if (ClsExcute.ProcControlPara[iPreProcessPoint].IntSaveParameter.Count > 0)
                    {
                        // 引数として部署名を使用する為にイベントを解除しておく
                        cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);
                        // The handler is detached so that selecting the saved department does not
                        // reload persons and the grid. Each -= and += pair leaves the number of
                        // subscriptions unchanged.
                        cmbDepartment.SelectedValue = ClsExcute.ProcControlPara[iPreProcessPoint].IntSaveParameter[0];
                        cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);
                    }

                    // 担当者－データセット
                    SetcmbPersons();
                    // 前画面情報を取得
                    if (ClsExcute.ProcControlPara[iPreProcessPoint].IntSaveParameter.Count > 1)
                    {
                        // 担当者も同じくイベントを解除
                        cmbConstructionPerson.TextChanged -= new EventHandler(cmbConstructionPerson_TextChanged);
                        // SetcmbPersons has already rebuilt the person list under the restored
                        // department, so the saved person code can be found in it.
                        cmbConstructionPerson.SelectedValue = ClsExcute.ProcControlPara[iPreProcessPoint].IntSaveParameter[1];
                        cmbConstructionPerson.TextChanged += new EventHandler(cmbConstructionPerson_TextChanged);
                    }
                }
                else
                {

                    // セキュリティの制約がある場合は、所定の部署・担当者を設定します。
                    // 個人のみ以外は何もしない
                    int secRangePersonal = 3;
                    // With no saved state, presets apply only to a user whose SecRank equals the
                    // Key at index 3 of SecurityRankList, or when the list holds at most two
                    // entries (the blank and one department). Users with GeneralAffairs set to 1
                    // get no preset.
                    if (this.cmbDepartment.Items.Count > 2)
                    {
                        if (CommonMotions.LoginUserSecurity.SecRank != CommonDefine.SecurityRankList[(int)secRangePersonal].Key)
                        {
                            return;
                        }
                    }

                    // 総務は何もしない
                    if (CommonMotions.LoginUserSecurity.GeneralAffairs == 1)
                    {
                        return;
                    }

                    // ログインユーザーの部署を設定
                    cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);
                    // Presets the login user's department, then rebuilds the persons under it and
                    // selects the login user.
                    cmbDepartment.SelectedValue = CommonMotions.LoginUserData.DepartmentCode;
                    cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);

                    // 担当者－データセット
                    SetcmbPersons();
                    cmbConstructionPerson.TextChanged -= new EventHandler(cmbConstructionPerson_TextChanged);
                    cmbConstructionPerson.SelectedValue = CommonMotions.LoginUserData.PersonCode;
                    cmbConstructionPerson.TextChanged += new EventHandler(cmbConstructionPerson_TextChanged);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// プログレスバー表示により、各種コントロールの表示機能を代行する
        /// </summary>
        /// <param name="bDisp">プログレスバー表示</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数：なし</para>
        /// </seealso>
        private void DisplayControlProgressBar(bool bDisp)
        {
            // While loading (true), the bar appears and the buttons and filter controls are hidden
            // or disabled, so no second reload can start in the middle of a fill. Passing false
            // reverses this.
            try
            {
                // プログレスバー制御
                ProgressBar.Visible = bDisp;
                ProgressBar.Minimum = 0;
                ProgressBar.Value = 0;

                // 凡例
                if (m_ExecuteFlg == 2)
                {
                    // The legend is shown only for ExecuteFlg 2, the only flag colored by
                    // BaseInfoCellColorChenge.
                    grpExample1.Visible = !bDisp;
                }

                // 終了
                btnEnd.Visible = !bDisp;

                // 工事をコピー登録
                btnDataCopy.Visible = !bDisp;

                // 新規工事を登録
                if (m_DataAddtionButton)
                {
                    // btnDataEntry is left alone when additions are not allowed, so it stays
                    // hidden after loading.
                    btnDataEntry.Visible = !bDisp;
                }

                // 最新状態に更新
                btnDataUpDate.Visible = !bDisp;

                // コントロール更新
                this.numUDConstPro.Enabled = !bDisp;
                this.cmbDepartment.Enabled = !bDisp;
                this.cmbConstructionPerson.Enabled = !bDisp;
                this.radioButton1.Enabled = !bDisp;
                // The Update call below repaints at once. Without it the changes would appear only
                // after the fill.
                this.radioButton2.Enabled = !bDisp;

                // フォームを強制的に更新
                Update();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }


        /// <summary>
        /// 工事情報取得・グリッド表示
        /// </summary>
        private void DataDisplay()
        {
            // A construction-info connection is opened for this one query. The finally closes it.
            IOConstructionBaseInfo ConstructionDB = new IOConstructionBaseInfo();

            try
            {
                // ヘッダークリック時はソートさせない
                foreach (DataGridViewColumn colDGV in dgvMaster.Columns)
                {
                    // Sorting is switched off while the rows are added and switched back on
                    // afterwards.
                    colDGV.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                // グリッドクリア
                dgvMaster.Rows.Clear();

                // プログレスバー表示中は各種コントロールの表示制御をし、初期化する
                DisplayControlProgressBar(true);

                // 対象工事情報を取得する
                StringBuilder strSQL = new StringBuilder();

                // 工事取得SQL作成
                CreateInitSQL(ref strSQL);
                // 注文書作成一覧（CreateSQL06）の工事規模抽出が除く担当者行
                ConstructionDB.AddParameter("@PersonType", (int)ConstructionBudgetDetail.CompanyTypeDef.Person);

                // 工事情報取得
                ArrayList arList = new ArrayList();
                // If ExecuteReader fails, the grid stays empty and the finally adds only padding
                // rows.
                if (ConstructionDB.ExecuteReader(strSQL.ToString(), ref arList, true))
                {
                    SetToGridData(arList);
                }

                // グリッドソート
                if (CommonDefine.s_MaxInitLineCount < arList.Count)
                {
                    // ヘッダークリック時はソートさせる
                    foreach (DataGridViewColumn colDGV in dgvMaster.Columns)
                    {
                        // Both branches set Automatic, so headers sort whatever the row count is
                        // compared with s_MaxInitLineCount.
                        colDGV.SortMode = DataGridViewColumnSortMode.Automatic;
                    }
                }
                else
                {
                    // ヘッダークリック時はソートさせる
                    foreach (DataGridViewColumn colDGV in dgvMaster.Columns)
                    {
                        colDGV.SortMode = DataGridViewColumnSortMode.Automatic;
                    }
                }

                // 工事表示リスト
                dgvMaster.Focus();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                ConstructionDB.close();
                ConstructionDB = null;

                // 最低行数までグリッド行を表示
                if (CommonDefine.s_MaxInitLineCount > dgvMaster.RowCount)
                {
                    // Pads with empty rows up to s_MaxInitLineCount. For example, a limit of 30
                    // with 12 rows adds 18. A grid already at or over the limit is left as it is.
                    dgvMaster.RowCount += (CommonDefine.s_MaxInitLineCount - dgvMaster.RowCount);
                }

                // プログレスバー終了
                DisplayControlProgressBar(false);
            }
        }

        /// <summary>
        /// 初期データをセットする。
        /// </summary>
        /// <seealso cref="">
        /// <para>クラス内共有変数：なし</para>
        /// </seealso>
        private void InitDataLoad()
        {
            try
            {
                DataGridViewEX dgv = this.dgvMaster;
                int iPreProcessPoint = ClsExcute.GetNowProcessPoint();

                // 先にデータを作ってしまうと前画面情報が上書きされてしまう
                dgv.Rows.Clear();

                // 工事情報表示
                DataDisplay();

                // 画面の保存情報から行を選択する
                if (ClsExcute.ProcControlPara[iPreProcessPoint].IntSaveParameter.Count > 3)
                {
                    // [2] and [3] are the first visible row and the selected row saved by
                    // SubProcessExecute. An index past the reloaded row count throws; the catch
                    // logs it, and the sort is not restored.
                    dgv.FirstDisplayedScrollingRowIndex = ClsExcute.ProcControlPara[iPreProcessPoint].IntSaveParameter[2];
                    dgv.Rows[ClsExcute.ProcControlPara[iPreProcessPoint].IntSaveParameter[3]].Selected = true;
                }

                // 選択された列をソートいたします。
                if (ClsExcute.ProcControlPara[iPreProcessPoint].IntSaveParameter.Count > 4)
                {
                    // [4] is the sorted column index and [5] the SortOrder value. Only Ascending
                    // maps to an ascending sort.
                    DataGridViewColumn newColumn = dgv.Columns[ClsExcute.ProcControlPara[iPreProcessPoint].IntSaveParameter[4]];
                    ListSortDirection direction = ClsExcute.ProcControlPara[iPreProcessPoint].IntSaveParameter[5] == (int)SortOrder.Ascending
                        ? ListSortDirection.Ascending : ListSortDirection.Descending;
                    dgv.Sort(newColumn, direction);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        #endregion

        #region "初期情報の設定"

        /// <summary>
        /// 画面の初期化処理を行う
        /// </summary>
        /// <seealso cref="">
        /// <para>クラス内共有変数：なし</para>
        /// </seealso>
        private void InitDisplayStyle()
        {
            // Runs on Load, before any data. It records the designer widths used by
            // CellSizeChangesWhenChangingScreenSize and OtherStatusVisible, then applies the
            // title, extra column, colors and radio choice for ExecuteFlg.
            try
            {
                // フォームのサイズをセット
                m_FormWidthSize = this.Width;

                DataGridViewEX dgv = this.dgvMaster;

                // グリッドのサイズをセット
                m_GridWidthSize = dgv.Width;

                // 各Cell(列;Column)のサイズを取得する。
                int iColumnCount = dgv.ColumnCount;
                m_CellSize = new int[iColumnCount];
                foreach (DataGridViewColumn colDGV in dgv.Columns)
                {
                    // Recorded before OtherStatusVisible narrows the name column, so m_CellSize
                    // keeps the designer widths (name 530, extra status 60).
                    m_CellSize[colDGV.Index] = colDGV.Width;
                }

                // 参照状態（追加ボタン使用可否）にて追加ボタン
                btnDataEntry.Visible = m_DataAddtionButton;

                // 　タイトル名称取得
                lblProcessTitil.Text = ClsExcute.ProcessExecuteName[m_ExecuteFlg].Replace("－", "");

                // 明細取得条件を初期にセット
                switch (m_ExecuteFlg)
                {
                    // Flags 2, 3, 4, 5 and 43 start on radioButton1, and 6, 9 and 10 start on
                    // radioButton2. These changes happen before SetControlEvent, so they do not
                    // reload.
                    case 2:
                        // 工事進捗
                        groupBox1.BackColor = Color.RoyalBlue;
                        this.radioButton1.Checked = true;
                        break;

                    case 3:
                    case 5:
                        // 見積作成選択・明細書作成工事選択
                        if (CommonMotions.OperationConfirmation())
                        {
                            // When OperationConfirmation is true the extra column reads "確認",
                            // otherwise "承認". SetPlusStatus picks the matching string array.
                            OtherStatusVisible("確認");
                        }
                        else
                        {
                            OtherStatusVisible("承認");
                        }
                        groupBox1.BackColor = Color.RoyalBlue;
                        this.radioButton1.Checked = true;
                        break;

                    case 4:
                        // 見積作成選択
                        OtherStatusVisible("印刷");
                        groupBox1.BackColor = Color.RoyalBlue;
                        this.radioButton1.Checked = true;
                        break;

                    case 6:
                        if (CommonMotions.OperationConfirmation())
                        {
                            OtherStatusVisible("確認");
                        }
                        else
                        {
                            OtherStatusVisible("承認");
                        }
                        groupBox1.BackColor = Color.FromArgb(128, 128, 255);
                        this.radioButton2.Checked = true;
                        break;

                    case 9:
                        OtherStatusVisible("作成");
                        groupBox1.BackColor = Color.FromArgb(128, 128, 255);
                        this.radioButton2.Checked = true;
                        break;

                    case 10:
                        OtherStatusVisible("印刷");
                        groupBox1.BackColor = Color.FromArgb(128, 128, 255);
                        this.radioButton2.Checked = true;
                        break;

                    case 43:
                        if (CommonMotions.OperationConfirmation())
                        {
                            OtherStatusVisible("確認");
                        }
                        else
                        {
                            OtherStatusVisible("承認");
                        }
                        groupBox1.BackColor = Color.DarkGreen;
                        this.radioButton1.Checked = true;
                        break;

                    // Flags 7 and 8 keep the designer defaults.
                    case 7:
                    case 8:
                        break;

                    default:
                        break;
                }

                // 表示データの項目属性設定
                SetGridColumnHeaderStyle();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// タイトル名称生成
        /// </summary>
        /// <seealso cref="">
        /// <para>クラス内共有変数：なし</para>
        /// </seealso>
        private string CreateTitle()
        {
            // Builds the title from the process name with "－" removed. A full-width space goes
            // between each pair of characters, and a full-width space plus "一 覧" goes at the end;
            // for example "ABC" becomes A, space, B, space, C, space, "一 覧".
            try
            {
                // 付加情報を除く
                string strTitle = ClsExcute.ProcessExecuteName[m_ExecuteFlg].Replace("－", "");

                // 見出し付き名称生成
                StringBuilder sb = new StringBuilder();
                for (int itn = 0; itn < strTitle.Length; itn++)
                {
                    if (0 < itn)
                    {
                        // 全角スペース追加
                        sb.Append("\u3000");
                    }

                    // タイトル要素追加
                    sb.Append(strTitle.Substring(itn, 1));
                }

                // 　タイトル終端部
                sb.Append("\u3000一 覧");

                return sb.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return String.Empty;
            }
        }


        /// <summary>
        /// 付加情報の列を表示する
        /// </summary>
        /// <param name="strStaus">属性名</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数：なし</para>
        /// </seealso>
        private void OtherStatusVisible(string strStaus)
        {
            try
            {

                DataGridViewEX dgv = this.dgvMaster;
                // The name column gives up exactly the extra column's designer width, for example
                // 530 − 60 = 470, so the total width of visible columns stays the same. Each call
                // subtracts again; InitDisplayStyle calls it at most once per flag.
                dgv.Columns[(int)DispColumn.OtherStatus].Visible = true;
                dgv.Columns[(int)DispColumn.ConstructionName].Width -= m_CellSize[(int)DispColumn.OtherStatus];
                dgv.Columns[(int)DispColumn.OtherStatus].HeaderCell.Value = strStaus;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// グリッドにヘッダー表示属性をセットします。
        /// </summary>
        /// <seealso cref="">
        /// <para>クラス内共有変数：なし</para>
        /// </seealso>
        private void SetGridColumnHeaderStyle()
        {
            try
            {
                DataGridViewEX dgv = this.dgvMaster;

                // ヘッダーの配色をつけます。
                for (int itn = 0; itn < dgv.ColumnCount; itn++)
                {
                    // Header colors take effect because EnableHeadersVisualStyles is false in the
                    // designer.
                    dgv.Columns[itn].HeaderCell.Style.BackColor = Color.LightGray;
                    dgv.Columns[itn].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                // The extra status header gets a 10-point font, smaller than the 11.25-point
                // default header style.
                dgv.Columns[(int)DispColumn.OtherStatus].HeaderCell.Style.Font = new Font("ＭＳ 明朝", 10, FontStyle.Bold);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 画面の伸縮に対応
        /// </summary>
        /// <param name="bNormal">画面の状態（通常か最大化）</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void CellSizeChangesWhenChangingScreenSize(bool bNormal)
        {
            try
            {
                // Normal size restores each visible column to its recorded width. Maximized
                // spreads the spare grid width evenly over the visible columns.
                DataGridViewEX dgv = this.dgvMaster;

                // 伸縮幅
                int iChange = 0;

                if (bNormal == false)
                {
                    int iDispCnt = 0;
                    int iBaseVal = 0;

                    // 表示列の幅合計と列数
                    for (int itn = 0; itn < m_CellSize.Length; itn++)
                    {
                        if (dgv.Columns[itn].Visible)
                        {
                            iBaseVal += m_CellSize[itn];
                            iDispCnt++;
                        }
                    }

                    // Integer division. With designer widths 50, 135 four times, 530 and 120 (1240
                    // in all, 7 columns) and a grid 1900 wide, each column gains (1900 − 1240) / 7
                    // = 94, and 2 pixels stay unused. With no visible column the division by zero
                    // is caught and logged.
                    iChange = (dgv.Width - iBaseVal) / iDispCnt;
                }

                // 行列情報を変更する
                for (int itn = 0; itn < dgv.ColumnCount; itn++)
                {
                    DataGridViewColumn CurCol = dgv.Columns[itn];

                    if (CurCol.Visible)
                    {
                        // Widths always start from m_CellSize, so repeated maximize and restore do
                        // not add up. Hidden columns keep their width.
                        CurCol.Width = (m_CellSize[itn] + iChange);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 部署コードを返す
        /// </summary>
        /// <returns>部署コード</returns>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private int GetDepartmentCode()
        {
            try
            {
                // 個人のみは部署絞込なし
                int secRangePersonal = 3;
                // Same rule as GetDepartmentString. A user whose SecRank equals the Key at index 3
                // of SecurityRankList gets 0 when the list has more than two entries; otherwise
                // this returns the selected code, with 0 for the blank entry.
                if (this.cmbDepartment.Items.Count > 2)
                {
                    if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[(int)secRangePersonal].Key)
                    {
                        return 0;
                    }
                }

                return CommonMotions.cnvInt(this.cmbDepartment.SelectedValue);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}", ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 工事担当者を返す
        /// </summary>
        /// <returns>工事担当者</returns>
        private int GetConstructionPersonCode()
        {
            try
            {
                // 0 means no person is selected.
                return CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}", ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// コンボボックスの初期化
        /// </summary>
        private void InitCombBox()
        {
            // The administrator, range index 0 and range index 1 show every filter. Range 2 hides
            // the department filter and closes the gap. Range 3 hides every filter, including the
            // radio buttons, which also turns off the person filter in GetPersonString. A range
            // matching none keeps the designer layout.
            try
            {
                // セキュリティ範囲
                int secRangeALL = 0;
                int secRangeBASE = 1;
                int secRangeGROUP = 2;
                int secRangePersonal = 3;

                // セキュリティの制約がある場合は非表示にいたします。
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode
                    || CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[secRangeALL].Key)
                {
                    DispAllCombBoxControl(true);
                }
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[secRangeBASE].Key)
                {
                    DispAllCombBoxControl(true);
                }
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[secRangeGROUP].Key)
                {
                    NonDispDepCombBox();
                }
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[secRangePersonal].Key)
                {
                    // 個人のみは絞込コントロールを表示しない
                    DispAllCombBoxControl(false);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 部署を非表示にして詰める
        /// </summary>
        private void NonDispDepCombBox()
        {
            try
            {
                label2.Visible = false;
                cmbDepartment.Visible = false;

                // 縮める
                Point pt01 = radioButton1.Location;
                Point pt02 = radioButton2.Location;
                // The radio buttons move to where the department label was (x 294 in the
                // designer). The person label follows 10 pixels after radioButton1 and the combo
                // 10 pixels after the label; with the designer widths 77 and 120 that gives x 381
                // and x 511.
                pt01.X = label2.Location.X;
                pt02.X = label2.Location.X;
                radioButton1.Location = pt01;
                radioButton2.Location = pt02;

                Point pt1 = label3.Location;
                pt1.X = pt01.X + radioButton1.Width + 10;
                label3.Location = pt1;

                Point pt2 = cmbConstructionPerson.Location;
                pt2.X = label3.Location.X + label3.Width + 10;
                cmbConstructionPerson.Location = pt2;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 絞込コントロールの表示切替
        /// </summary>
        /// <param name="bDsp">表示</param>
        private void DispAllCombBoxControl(bool bDsp)
        {
            try
            {
                // The period controls are not touched, so the period selector stays visible in
                // every range.
                radioButton1.Visible = bDsp;
                radioButton2.Visible = bDsp;
                label2.Visible = bDsp;
                cmbDepartment.Visible = bDsp;
                label3.Visible = bDsp;
                cmbConstructionPerson.Visible = bDsp;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 実行者は会社部署の判定
        /// </summary>
        /// <returns>会社部署から抽出する場合は真</returns>
        private bool SetCompDepartment4Base()
        {
            try
            {
                // 会社部署所属の人物では判定が異なる
                bool bSetCompDepartmentFLG = false;

                // True for flags 2, 3, 4, 5 and 43; false for 6, 9, 10 and any other flag.
                // SetcmbDepartment passes it to CreateDepCombBoxSQL as bCompDepFlg.
                int iExecuteFlg = m_ExecuteFlg;
                switch (iExecuteFlg)
                {
                    case 2:
                        bSetCompDepartmentFLG = true;
                        break;

                    case 3:
                        bSetCompDepartmentFLG = true;
                        break;

                    case 4:
                        bSetCompDepartmentFLG = true;
                        break;

                    case 5:
                        bSetCompDepartmentFLG = true;
                        break;

                    // 発注一式は工事部署担当コントロールで出力
                    case 6:
                        bSetCompDepartmentFLG = false;
                        break;

                    // 発注書作成は工事部署担当コントロールで出力
                    case 9:
                        bSetCompDepartmentFLG = false;
                        break;

                    // 発注書工事一覧印刷は工事部署担当コントロールで出力
                    case 10:
                        bSetCompDepartmentFLG = false;
                        break;

                    case 43:
                        bSetCompDepartmentFLG = true;
                        break;

                    case 7:
                    case 8:
                        break;

                    default:
                        break;
                }

                return bSetCompDepartmentFLG;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        #endregion

        #region "部署担当者の初期設定"

        /// <summary>
        ///  部署担当コンボボックスのセット
        /// </summary>
        /// <returns></returns>
        /// <seealso cref=""></seealso>
        private void SetcmbDepartment()
        {
            IOMDepartment DepDB = new IOMDepartment();

            try
            {
                // 前回選択時のコードを取得する。
                int iSaveDepCode = CommonMotions.cnvInt(cmbDepartment.SelectedValue);

                // 絞込み事項から情報を取得
                int iConstYear = (int)numUDConstPro.Value;
                // The department list depends on the period and on this flag, so it is rebuilt
                // whenever the period changes.
                bool bCompDepFlg = SetCompDepartment4Base();

                // 部署情報を設定する。
                StringBuilder strSQLSub = new StringBuilder();
                CommonMotions.CreateDepCombBoxSQL(ref strSQLSub, iConstYear, bCompDepFlg, false, true);
                ArrayList arSQL = new ArrayList();
                if (!DepDB.ExecuteReader(strSQLSub.ToString(), ref arSQL, true))
                {
                    // On a failed query the combo and its handler are left as they were.
                    return;
                }

                // RecordSetを配列に変換する
                List<KeyValuePair<int, string>> DepartmentData = new List<KeyValuePair<int, string>>();

                // The (0, "") entry always comes first. Selecting it means no department filter,
                // and because of it "more than two items" means at least two real departments.
                DepartmentData.Add(new KeyValuePair<int, string>(0, ""));
                foreach (object[] objDepData in arSQL)
                {
                    KeyValuePair<int, string> DepartmentDatum =
                            new KeyValuePair<int, string>(CommonMotions.cnvInt(objDepData[0]), CommonMotions.cnvString(objDepData[1]));
                    DepartmentData.Add(DepartmentDatum);
                }

                // 該当行に設定する
                this.cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);

                // The handler is detached while the data source is replaced, so clearing and
                // refilling do not start reloads.
                cmbDepartment.DataSource = null;
                cmbDepartment.Items.Clear();
                cmbDepartment.Text = "";
                ComboBoxAction.InitDataSetCombBox(this.cmbDepartment, DepartmentData, true);

                // 明細の部署を表示する。
                cmbDepartment.SelectedValue = iSaveDepCode;
                // The earlier code is selected again and the handler reattached. This is also how
                // the handler is first subscribed during InitFormLoad.
                this.cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                DepDB.close();
                DepDB = null;
            }
        }

        /// <summary>
        ///  担当者コンボボックスのセット
        /// </summary>
        /// <returns></returns>
        /// <seealso cref=""></seealso>
        private void SetcmbPersons()
        {
            IOMPersonInCharge ManDB = new IOMPersonInCharge();

            try
            {
                // 前回選択時のコードを取得する。
                int iSavePersonCode = CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
                // With no department chosen (code below 1), the earlier person is dropped, so the
                // list starts blank.
                if (CommonMotions.cnvInt(cmbDepartment.SelectedValue) < 1)
                {
                    iSavePersonCode = 0;    // フォーム初期化時
                }

                // 絞込み事項から情報を取得
                int iConstYear = (int)numUDConstPro.Value;
                // In the index-3 rank case GetDepartmentCode gives 0, and that 0 is what
                // CreateManCombBoxSQL receives.
                int iSelectDepCode = GetDepartmentCode();

                // 担当者情報
                StringBuilder strSQLSub = new StringBuilder();
                CommonMotions.CreateManCombBoxSQL(ref strSQLSub, iConstYear, iSelectDepCode, 0, false, false, true);
                ArrayList arSQL = new ArrayList();

                if (!ManDB.ExecuteReader(strSQLSub.ToString(), ref arSQL, true))
                {
                    return;
                }

                // 条件に合った情報で担当者コンボボックスを更新する。
                List<KeyValuePair<int, string>> PersonalData = new List<KeyValuePair<int, string>>();

                // データ変換
                PersonalData.Add(new KeyValuePair<int, string>(0, ""));
                // One PersonInChargeMaster is reused for every row. Each pair copies its code and
                // name values, so later rows do not change earlier pairs.
                PersonInChargeMaster manData = new PersonInChargeMaster();
                foreach (object[] objPersonalData in arSQL)
                {
                    ManDB.Reader2Struct(objPersonalData, ref manData);
                    KeyValuePair<int, string> PersonalDatum = new KeyValuePair<int, string>(manData.PersonCode, manData.PersonName);
                    PersonalData.Add(PersonalDatum);
                }

                // 該当行に設定する
                cmbConstructionPerson.TextChanged -= new EventHandler(cmbConstructionPerson_TextChanged);

                cmbConstructionPerson.DataSource = null;
                cmbConstructionPerson.Items.Clear();
                cmbConstructionPerson.Text = "";
                ComboBoxAction.InitDataSetCombBox(this.cmbConstructionPerson, PersonalData, true);

                // 明細の担当者を表示する。
                cmbConstructionPerson.SelectedValue = iSavePersonCode;
                // Reattaching here leaves exactly one subscription.
                cmbConstructionPerson.TextChanged += new EventHandler(cmbConstructionPerson_TextChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                ManDB.close();
                ManDB = null;
            }
        }

        /// <summary>
        ///  選択担当者より所属部署を特定する
        /// </summary>
        /// <returns>処理を続ける場合は真</returns>
        /// <seealso cref=""></seealso>
        private bool SetPerosonToDepartment()
        {
            IOMPersonInCharge PersonDB = new IOMPersonInCharge();

            try
            {
                // Returns true, letting the caller reload, when no person is selected or a
                // department is already set. Only when a person is chosen with no department does
                // it look up that person's department for the current period.
                int iConstPersonCode = GetConstructionPersonCode();
                if (iConstPersonCode < 1)
                {
                    return true;
                }

                int iConstYear = (int)numUDConstPro.Value;
                if (GetDepartmentCode() > 0)
                {
                    return true;
                }

                // 担当者－担当者情報工事年度→該当者の部署コード取得
                StringBuilder strSQLSub = new StringBuilder();
                CommonMotions.CreateMan2DepInfoSQL(ref strSQLSub, iConstYear, iConstPersonCode, DateTime.MinValue);
                ArrayList arSQL = new ArrayList();
                if (!PersonDB.ExecuteReader(strSQLSub.ToString(), ref arSQL, true))
                {
                    return false;
                }
                if (arSQL.Count < 1)
                {
                    // False when the query fails or finds nothing, which makes
                    // cmbConstructionPerson_TextChanged skip the reload.
                    return false;
                }

                // データ変換
                object[] objPersonData = (object[])arSQL[0];
                PersonInChargeMaster manData = new PersonInChargeMaster();
                manData.DepartmentCode = CommonMotions.cnvInt(objPersonData[(int)IOMPersonInCharge.GetData2.DepartmentCode]);

                // 部署をセットする
                // ただし、部署で再検索をかけてしまう為にイベント同行を防ぐ
                cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);
                // The department is taken from the first row only.
                cmbDepartment.SelectedValue = manData.DepartmentCode;
                cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);

                // 部署選択時の担当者を変更する
                SetcmbPersons();

                // SetcmbPersons keeps the selected person because the department is now at least
                // 1. It also detaches the person handler while rebuilding, so this method is not
                // entered again.
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
            finally
            {
                PersonDB.close();
                PersonDB = null;
            }
        }

        #endregion

        #region "回数順でのソート"

        /// <summary>
        /// グリッドのヘッダ－をクリックした時に空行を削除します。
        /// </summary>
        /// <seealso cref="">
        /// <para>クラス内共有変数：なし</para>
        /// </seealso>
        private void GridHearderClick()
        {
            try
            {
                DataGridViewEX dgv = this.dgvMaster;

                // 行番号のない行を削除する
                for (int iPoint = dgv.RowCount - 1; iPoint >= 0; iPoint--)
                {
                    // Walks from the last row down, so removing a row does not shift rows not yet
                    // checked. Rows whose No converts to 0 are removed; data rows are numbered
                    // from 1 and always stay.
                    if (CommonMotions.cnvInt(dgv.Rows[iPoint].Cells[(int)DispColumn.No].Value) == 0)
                    {
                        dgv.Rows.Remove(dgv.Rows[iPoint]);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// NumericUpDown_ValueChanged
        /// </summary>
        /// <seealso cref="">
        /// <para>クラス内共有変数なし</para>
        /// </seealso>
        private void numUDConstPro_ValueChanged(object sender, EventArgs e)
        {
            // First the departments for the new period, then the persons under the department that
            // is still selected, then the grid. Each step reads what the step before it selected.
            try
            {
                // 部署－データセット
                SetcmbDepartment();

                // 担当者－データセット
                SetcmbPersons();

                // 工事情報表示
                DataDisplay();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 部署選択時の処理
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト情報</param>
        /// <param name="e">Null</param>
        /// <seealso cref="">
        /// <para>GetMethodName : 呼出し元メソッド名を取得する</para>
        /// <para>SetcmbPersons : 担当者のセット</para>
        /// <para>DataDisplay : データ表示</para>
        /// <para>クラス内共有変数:なし</para>
        /// <para>クラス内共有定数:なし</para>
        /// </seealso>
        private void cmbDepartment_TextChanged(object sender, EventArgs e)
        {
            // Persons are rebuilt under the new department before the grid reloads, so the person
            // filter in the SQL uses a person from that list.
            try
            {
                // 担当者－データセット
                SetcmbPersons();

                // 工事情報表示
                DataDisplay();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 担当者→部署セット
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト情報</param>
        /// <param name="e">Null</param>
        /// <seealso cref="">
        /// <para>GetMethodName : 呼出し元メソッド名を取得する</para>
        /// <para>DataDisplay : データ表示</para>
        /// <para>クラス内共有変数:なし</para>
        /// <para>クラス内共有定数:なし</para>
        /// </seealso>
        private void cmbConstructionPerson_TextChanged(object sender, EventArgs e)
        {
            // A person change may also set the department. The grid reloads only if that step
            // returns true.
            try
            {

                // 担当者－担当者情報工事年度→該当者の部署コード取得
                if (!SetPerosonToDepartment())
                {
                    return;
                }

                // 工事情報表示
                DataDisplay();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 営業・工事選択時処理
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト情報</param>
        /// <param name="e">Null</param>
        /// <seealso cref="">
        /// <para>DataDisplay : データ表示</para>
        /// <para>クラス内共有変数:なし</para>
        /// <para>クラス内共有定数:なし</para>
        /// </seealso>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // 工事情報表示
            DataDisplay();
        }

        #region "画面操作変更"

        /// <summary>
        /// 画面のサイズ変更
        /// </summary>
        /// <param name="sender">イベントが発生した場合のオブジェクト</param>
        /// <param name="e">イベント情報</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void FrmConstructionList_SizeChanged(object sender, EventArgs e)
        {
            // 最小化の場合は無視する
            if (WindowState != FormWindowState.Minimized)
            {
                // 最大化の場合はセルのサイズを広げる
                if (WindowState == FormWindowState.Maximized)
                {
                    // FormBorderStyle Fixed3D blocks resizing by dragging, so maximize and restore
                    // are the size changes that reach this handler.
                    CellSizeChangesWhenChangingScreenSize(false);
                }
                // 元のサイズに戻す場合はセルのサイズも戻す
                else if (WindowState == FormWindowState.Normal)
                {
                    CellSizeChangesWhenChangingScreenSize(true);
                }
            }
        }

        #endregion

        #region "グリッド操作"

        /// <summary>
        /// ヘッダーをクリック時の処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">クリック時の処理情報</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数:なし</para>
        /// </seealso>
        private void dgvMaster_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Each header click removes the break and padding rows, so after sorting the status
            // grouping is gone until the next DataDisplay.
            GridHearderClick();
        }

        #endregion

        /// <summary>
        /// ヘルプボタン押下
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">処理結果</param>
        /// <seealso cref="">
        /// <para>クラス内共有変数：なし</para>
        /// <para>ヘルプフォーム：表示</para>
        /// </seealso>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // ヘルプフォームが起動済みか
                if (helpfrm != null)
                {
                    // Only one help form is open at a time. FrmHelp_FormClosed clears helpfrm
                    // again.
                    return;
                }

                // 画面へのデータ受け渡し情報
                helpfrm = new FrmHelp();

                // コントロールイベント登録
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);

                // ヘルプフォームのコントロールへデータを登録
                helpfrm.ProcessNo = 1;
                // ProcessNo is 1 here, and SubExecNo carries this list's ExecuteFlg to the help
                // form.
                helpfrm.SubExecNo = this.m_ExecuteFlg;

                // ヘルプフォームを開く
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                // ログ出力
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);

                helpfrm.Dispose();
                helpfrm = null;
            }

        }

        /// <summary>
        /// ヘルプフォームクローズ時
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">処理結果</param>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // ヘルプフォーム属性削除
                helpfrm.Dispose();
                // Clearing the field lets btnHelp_Click open a new help form. Activate then brings
                // this list back to the front.
                helpfrm = null;

                // メモリ開放
                GC.Collect();

                // メインフォーム前面
                this.Activate();

            }
            catch (Exception ex)
            {
                // ログ出力
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
    }

}
