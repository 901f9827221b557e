/*
 * Lists the order-document candidates for one construction code, lets the user tick rows to
 * create, edit or view, or mark companies as excluded, and hands the chosen rows back to a
 * FrmPurchaseOrderEntry. OrderFrm must be assigned before the form is shown, because loading
 * clears and refills its DetailList. On Shown, InitFormLoad reads the base info, maps the header
 * labels, fills the header and then builds the grid through DataDisplay, GetDisplayDataList,
 * CreateSQL and ChageRowColor. The execute button validates with DispFeildCheck, trims DetailList
 * to the ticked rows with SelectRowData and closes with OK. The exclusion button writes flags to
 * the database and then rebuilds the grid.
 */
#pragma warning disable
using log4net;
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmOrderEntryList : Form
    {
        /// <summary>ロガーの定義</summary>
        private static readonly ILog logger = LogManager.GetLogger
                                                (MethodBase.GetCurrentMethod().DeclaringType);
        #region [ 列挙型 ]
        /// <summary>データベース参照サイド</summary>
        public enum ReadDBColumn
        {
            /// <summary>
            /// Each value is a position in the object[] rows returned by the query from CreateSQL.
            /// The 15 members follow the SELECT column order of both UNION branches, so adding or
            /// moving a column there means renumbering here, or DataDisplay reads the wrong field.
            /// </summary>
            ConstructionCode = 0,    //0:工事番号
            FirstString,             //1:工事名称
            SecondString,            //2:施工場所設置場所
            CompanyCode,             //3:発注先コード
            CompanyName,             //4:発注先名称
            ExecutionAmount,         //5:受注金額
            SourceCode,              //6:元工事番号
            PurchaseOrderflg,        //7:注文フラグ
            DetailString,            //8:s元工事名称
            ApprovalStatus,          //9:注文書申請ステータス
            PurchaseSeqNo,          //10:発注書No
            LedgerDetailNo,         //11:工事台帳枝番
            OrderNo,                //12:手続回数
            PrintoutDate,           //13:出力日付
            PublicFlg,              //14:公共フラグ
        }
        /// <summary>注文書フォームグリッドカラム</summary>
        private enum GridColumn
        {
            /// <summary>
            /// Each value is an index into dgvAllDisplay.Columns, in the order the designer adds
            /// them. Every cell access in this form goes through these indexes. PurchaseOrderFlg is
            /// index 13, the fourteenth column. The fifteenth column, index 14, has no member here.
            /// </summary>
            No = 0,                 //0:№
            SeqNo,                  //1:注文書枝番
            SourceName,             //2:元請工事名称
            PurchaseName,           //3:発注会社
            RequestCount,           //4:申請回数
            PurchasePrice,          //5:発注金額
            PurchaseExists,         //6:注文書存在
            NotCreate,              //7:作成対象外
            SelectExec,             //8:選択
            SourceCode,             //9:元工事番号
            CompanyCode,           //10:発注業者
            OrderNo,               //11:注文手続回数
            DetailCount,           //12:工事台帳行番号
            PurchaseOrderFlg,      //13:注文書作成フラグ
        }
        /// <summary>データステータス</summary>
        private enum DataStatusNo
        {
            /// <summary>
            /// The order must match DataStatusString. ChageRowColor writes these strings into the
            /// PurchaseExists cell, and DispFeildCheck classifies the selected rows by comparing
            /// that text back against the same array.
            /// </summary>
            NoCreate = 0,         // 0:未作成
            Making,               // 1:作成中
            Request,              // 2:申請中
            Approvals,            // 3:承認済
            NotMaking,            // 4:作成対象外
        }
        /// <summary>ラベルオブジェクト名</summary>
        private enum DspLblCtrlName
        {
            /// <summary>
            /// These values index m_DspLabelCtrl. SetDisplayObject sizes that array from the number
            /// of names, 7, and binds each slot to a designer label.
            /// </summary>
            ConstCode = 0,          //0:工事番号
            ConstName,              //1:工事名称
            ConstPlace,             //2:工事場所
            CreatorName,            //3:工事担当者
            ConstructionType,       //4:工事種別
            OrderPrice,             //5:受注金額
            PurchaseCount           //6:注文書作成数
        }
        /// <summary>実行フラグ</summary>
        private int m_ExecuteFlg = 0;
        /// <summary>サブフォームの実行フラグ</summary>
        private int m_ExecuteSubFlg = 0;
        /// <summary>工事No</summary>
        private int m_ConstructionCode = 0;
        /// <summary>完了フラグ</summary>
        private DialogResult m_ComplateFlg = DialogResult.Cancel;
        /// <summary>閉じる時の確認</summary>
        private bool m_CloseingProcessOn = true;
        /// <summary>処理中の工事基本情報</summary>
        private ConstructionBaseInfo m_ConstructionBaseInfo = new ConstructionBaseInfo();
        /// <summary>画面編集ロック</summary>
        private bool m_EditLock = false;
        /// <summary>オブジェクトのディクショナリー</summary>
        private Control[] m_DspLabelCtrl;
        /// <summary>処理中のフォーム</summary>
        private FrmPurchaseOrderEntry m_OrderFrm = null;
        /// <summary>新規申請のみ表示</summary>
        bool m_NewApprovalFlg = false;
        /// <summary>祖先が申請中</summary>
        private bool m_SubForm = false;
        /// <summary>親が終了状態</summary>
        private bool m_ParentEnd = false;
        /// <summary>表示文字の配列</summary>
        string[] DataStatusString = new string[] { 
            "未作成"
           ,"作成中"
           ,"申請中"
           ,"承認済"
           ,"作成対象外"
        };
        /// <summary>ヘルプフォーム</summary>
        FrmHelp helpfrm = null;
        #endregion

        #region [ プロパティ ]
        /// <summary>
        /// 実行フラグ初期化/参照
        /// </summary>
        public int ExecuteFlg
        {
            get { return m_ExecuteFlg; }
            set { m_ExecuteFlg = value; }
        }

        /// <summary>
        /// 実行フラグ初期化/参照
        /// </summary>
        public int ExecuteSubFlg
        {
            get { return m_ExecuteSubFlg; }
            set { m_ExecuteSubFlg = value; }
        }

        /// <summary>
        /// 工事Ｎｏ 初期化/参照
        /// </summary>
        public int ConstructionCode
        {
            // The key for every lookup in this form: the base info read, the header query, the
            // grid query and the parent code used by the exclusion updates.
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }

        /// <summary>
        /// 完了フラグ 初期化/参照
        /// </summary>
        public DialogResult ComplateFlg
        {
            // Stays Cancel unless btnDataEntry_Click passes validation. The closing handler relies
            // on Cancel to decide whether to call ClsExcute.BackProcess.
            get { return m_ComplateFlg; }
            set { m_ComplateFlg = value; }
        }

        /// <summary>
        /// ロック編集フラグ 初期化/参照
        /// </summary>
        public bool EditLock
        {
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }

        /// <summary>
        /// 処理中のフォーム 初期化/参照
        /// </summary>
        public FrmPurchaseOrderEntry OrderFrm
        {
            // Must be set before the form is shown. DataDisplay fills its DetailList with one
            // query row per grid row, SelectRowData removes the rows that were not chosen, and
            // DispFeildCheck sets its CreateData.
            get { return m_OrderFrm; }
            set { m_OrderFrm = value; }
        }

        /// <summary>
        /// 新規申請のみ表示 初期化/参照
        /// </summary>
        public bool NewApprovalFlg
        {
            // Read only by CreateSQL. When true, both query branches are limited to Making rows,
            // and the second branch also drops documents that already have an approval detail row.
            get { return m_NewApprovalFlg; }
            set { m_NewApprovalFlg = value; }
        }

        /// <summary>
        /// 祖先が申請中 初期化/参照
        /// </summary>
        public bool SubForm
        {
            // When true, btnEnd_Click turns off the BackProcess call that otherwise runs on
            // closing.
            get { return m_SubForm; }
            set { m_SubForm = value; }
        }

        /// <summary>
        /// 親が終了状態フラグ 初期化/参照
        /// </summary>
        public bool ParentEnd
        {
            get { return m_ParentEnd; }
            set { m_ParentEnd = value; }
        }

        #endregion


        /// <summary>
        /// 初期化処理
        /// </summary>
        public FrmOrderEntryList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 画面ロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PurchaseOrderPrint_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 画面初期表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmOrderEntryList_Shown(object sender, EventArgs e)
        {
            // All data loading runs on Shown because the Load handler is empty, so the window is
            // already visible when a missing base record makes InitFormLoad close it.
            InitFormLoad();
        }

        /// <summary>
        /// 画面が閉じるとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PurchaseOrderPrint_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Both conditions must hold. A close after a successful execute has OK and is
                // skipped, and so is an end-button close from a sub form. A close from
                // InitFormLoad's error path still has Cancel and the default true, so it does call
                // BackProcess.
                if (m_ComplateFlg == DialogResult.Cancel && m_CloseingProcessOn)
                {
                    ClsExcute.BackProcess();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 終了ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Chooses whether the coming Close triggers BackProcess. Sub forms close without it.
            if (!m_SubForm)
            {
                m_CloseingProcessOn = true;
            }
            else
            {
                m_CloseingProcessOn = false;
            }

            // Set explicitly so the closing handler sees Cancel even if this property was assigned
            // from outside before.
            m_ComplateFlg = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// 実行ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            try
            {
                // DispFeildCheck shows its own error message, so the form simply stays open when
                // it returns false.
                if (!DispFeildCheck())
                {
                    return;
                }

                // 実行する行を取得し
                // DetailListに残す
                SelectRowData();

                // OK must be set before Close. The FormClosing handler runs inside Close and would
                // otherwise call BackProcess.
                m_ComplateFlg = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 対象外セットボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTargetOut_Click(object sender, EventArgs e)
        {

            // The flags are written first and then the grid is rebuilt from the database. This
            // also clears and refills OrderFrm's DetailList, so any ticks in the select column are
            // lost.
            UpdateTargetOut();
            DataDisplay();
        }

        /// <summary>
        /// セルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvAllDisplay_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewEX detailGrid = dgvAllDisplay;

                // Only the select column reacts to clicks. A header click arrives with row index
                // -1, makes Rows[-1] throw, and the catch below logs it.
                if (e.ColumnIndex == (int)GridColumn.SelectExec)
                {
                    // The tick is toggled in code and committed with EndEdit before GridSelectData
                    // runs, because GridSelectData copies this row's new value to the other rows
                    // of the same procedure number.
                    // The column itself is read-only, so excluded rows are told by their flag.
                    if (CommonMotions.cnvInt(detailGrid.Rows[e.RowIndex].Cells[(int)GridColumn.PurchaseOrderFlg].Value)
                        == (int)ConstructionLedgerDetail.PurOrderFlgDef.NotMakingData)
                    {
                        return;
                    }
                    // Data rows always hold a bool here because DataDisplay writes false. On the
                    // padding rows added in DataDisplay's finally block the value is null, so this
                    // cast throws and the catch logs it without toggling anything.
                    bool blnSelectExec = (bool)detailGrid.Rows[e.RowIndex].Cells[(int)GridColumn.SelectExec].Value;
                    detailGrid.Rows[e.RowIndex].Cells[(int)GridColumn.SelectExec].Value = !blnSelectExec;
                    detailGrid.EndEdit();

                    // 同じ申請回の行も同じ選択状態にする
                    GridSelectData(e.RowIndex);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 一括選択 (作成中)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllSelect_Click(object sender, EventArgs e)
        {
            // Ticks rows only. It never unticks, and it does not pass through GridSelectData.
            MakingDataAllSelect();
        }


        /// <summary>
        /// dgvAllDisplay_MouseUp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvAllDisplay_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridViewEX detailDisplay = (DataGridViewEX)sender;
                // Cleared first so that a selection that does not qualify below leaves the label
                // empty rather than showing the previous total.
                this.lblCellTotal.Text = string.Empty;

                double dCellTotal = 0;
                int intSelCnt = 0;
                int intCellCnt = 0;
                string strCellTotal;
                string strCellMemo;

                // intSelCnt counts every non-blank selected cell, and intCellCnt counts only the
                // numeric ones. The average uses the numeric count, while the displayed count is
                // the non-blank count.
                foreach (DataGridViewCell dgvCell in detailDisplay.SelectedCells)
                {
                    if (CommonMotions.chkObjectIsNull(detailDisplay.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex]))
                    {
                        continue;
                    }

                    if (CommonMotions.chkCellBlank(detailDisplay.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex].Value))
                    {
                        continue;
                    }

                    intSelCnt++;
                    dCellTotal += CommonMotions.cnvDouble(detailDisplay.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex].Value);
                    if (CommonMotions.chkNumeric(detailDisplay.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex].Value, false))
                    {
                        intCellCnt++;
                    }
                }

                // 選択が１つ以下、合計が０、数値セルがない場合は計算しない
                if (intSelCnt <= 1 || dCellTotal == 0 || intCellCnt == 0)
                {
                    return;
                }

                // The whole-number text is the default. When the total has a fraction, two
                // decimals are shown instead, so a total of 1234.5 appears as "1,234.50" and 1234
                // appears as "1,234".
                strCellTotal = CommonMotions.cnvTruncate(dCellTotal).ToString("#,#");
                if ((dCellTotal - Math.Floor(dCellTotal)) != 0)
                {
                    strCellTotal = dCellTotal.ToString("#,#.00");
                }

                // The arguments are the average (total divided by the numeric cell count, passed
                // through cnvTruncate), the non-blank count and the total text, in that order. For
                // three numeric cells of 10, 20 and 30 they are 20, 3 and 60.
                strCellMemo = string.Format(CommonDefine.s_CalculateCellFormat,
                    CommonMotions.cnvTruncate(dCellTotal / intCellCnt).ToString("#,#"),
                    intSelCnt.ToString("#,#"), strCellTotal);
                this.lblCellTotal.Text = strCellMemo;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// ヘルプ押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one help window at a time. The field is reset in FrmHelp_FormClosed, which
                // lets the button open a new one.
                if (helpfrm != null)
                {
                    return;
                }

                helpfrm = new FrmHelp();
                // The handler is attached before Show so the field is always cleared when the help
                // window closes.
                helpfrm.FormClosed += FrmHelp_FormClosed;

                // The help window is given the purchase-order-entry process number.
                helpfrm.ProcessNo = (int)ClsExcute.ProcessExecuteNo.PurchaseOrderEntry;
                helpfrm.Show(this);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}",
                                    CommonMotions.GetMethodName(1), ex.Message);
                // On failure the help form is disposed and the field is cleared, so a later click
                // tries again.
                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        /// <summary>
        /// ヘルプフォームを閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {

                // Clearing the field is what lets btnHelp_Click open the help window again.
                helpfrm.Dispose();
                helpfrm = null;

                GC.Collect();
                // Brings focus back to this list after the modeless help window closes.
                Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}",
                                    CommonMotions.GetMethodName(1), ex.Message);

            }
        }
        #region [ フォーム表示制御 ]

        #region [ フォームロード ]
        /// <summary>
        /// フォームロード
        /// </summary>
        private void InitFormLoad()
        {
            try
            {

                // 工事基本情報取得
                if (!GetBaseInfoData())
                {
                    // Nothing else loads without the base record. Close here runs FormClosing with
                    // Cancel still set, so BackProcess is called.
                    MessageBox.Show("工事基本情報が存在しません",
                                    "エラー表示",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);

                    Close();
                    return;
                }


                //画面に表示する、オブジェクトのトレースと列の列の設定
                SetDisplayObject();

                //ヘッド表示
                DispHeader();

                //描画
                DataDisplay();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 画面に表示するオブジェトのトレース、データグリッドビューの列情報をセットします。
        /// </summary>
        private void SetDisplayObject()
        {
            try
            {
                // Sizing from the enum's name count (7) makes every DspLblCtrlName value a valid
                // index.
                int intValCnt = Enum.GetNames(typeof(DspLblCtrlName)).Length;
                m_DspLabelCtrl = new Control[intValCnt];

                m_DspLabelCtrl[(int)DspLblCtrlName.ConstCode] = lblLabel01;
                m_DspLabelCtrl[(int)DspLblCtrlName.ConstName] = lblLabel02;
                m_DspLabelCtrl[(int)DspLblCtrlName.ConstPlace] = lblLabel03;
                m_DspLabelCtrl[(int)DspLblCtrlName.CreatorName] = lblLabel04;
                // The construction type goes to label17 and the order price goes to label6. These
                // are the white value boxes beside the captions 工事種別 and 受注金額.
                m_DspLabelCtrl[(int)DspLblCtrlName.ConstructionType] = label17;
                m_DspLabelCtrl[(int)DspLblCtrlName.OrderPrice] = label6;
                m_DspLabelCtrl[(int)DspLblCtrlName.PurchaseCount] = lblDispCnt01;

                // 作成対象外列のヘッダーフォント
                dgvAllDisplay.Columns[(int)GridColumn.NotCreate].HeaderCell.Style.Font =
                    new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事台帳基本情報の取得
        /// </summary>
        /// <returns>true:取得　false:なし</returns>
        private bool GetBaseInfoData()
        {
            IOConstructionBaseInfo baseinfo = new IOConstructionBaseInfo();
            try
            {
                string strPrimaryKey = baseinfo.CreatePrimarykeyString(m_ConstructionCode);

                // Fills m_ConstructionBaseInfo, whose JoinFlg and TyingFlg later choose the codes
                // for the grid query.
                if (!baseinfo.SelectAction(strPrimaryKey, ref m_ConstructionBaseInfo, true))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // Runs on every path, including the early false return and the exception path, so
                // the connection is always closed.
                baseinfo.close();
                baseinfo = null;
            }
        }

        /// <summary>
        /// 画面ヘッダー情報の表示
        /// </summary>
        private void DispHeader()
        {
            IOConstructionBaseInfoDetail baseinfoDetail = new IOConstructionBaseInfoDetail();
            try
            {
                // The header shows the code as formatted by cnvStringCodeFromInt with "-" and 8,
                // not the raw integer.
                string strCode = CommonMotions.cnvStringCodeFromInt(m_ConstructionCode, "-", 8);
                m_DspLabelCtrl[(int)DspLblCtrlName.ConstCode].Text = strCode;

                StringBuilder sbSQL = new StringBuilder();
                sbSQL.Append("SELECT A.CONSTRUCTIONCODE, B.DETAILNO, B.DETAILSTRING, C.PERSONCODE, C.PERSONNAME, D.TYPECODE, D.NAMESTRING, A.ORDERSDECISIONPRICE");
                sbSQL.Append(" FROM CONSTRUCTIONBASEINFO A");
                sbSQL.Append(" LEFT JOIN CONSTRUCTIONBASEINFODETAIL B");
                sbSQL.Append(" ON B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                // Only detail rows 2, 4, 5 and 6 are joined. The loop below tells them apart by
                // the DataNoDef values.
                sbSQL.AppendFormat(" AND (B.DETAILNO = {0} OR B.DETAILNO = {1} OR B.DETAILNO = {2} OR B.DETAILNO = {3})", 2, 4, 5, 6);
                sbSQL.Append(" LEFT JOIN PERSONINCHARGEMASTER C ON C.PERSONCODE = A.CONSTRUCTIONPERSONCODE");
                sbSQL.Append(" LEFT JOIN CONSTRUCTIONTYPEMASTER D ON D.TYPECODE = A.CONSTRUCTIONTYPE");
                sbSQL.Append(" LEFT JOIN CONSTRUCTIONLEDGER E ON E.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                sbSQL.AppendFormat(" WHERE A.CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                // Ascending DETAILNO order fixes the order in which the place parts are joined
                // below.
                sbSQL.Append(" ORDER BY B.DETAILNO ASC");

                ArrayList objlist = new ArrayList();
                // If the read fails, the name, place, person, type and price labels keep whatever
                // they showed before.
                if (!baseinfoDetail.ExecuteReader(sbSQL.ToString(), ref objlist, true))
                {
                    return;
                }

                string strConstName = string.Empty;
                string strConstPlace = string.Empty;
                string strCreatorName = string.Empty;
                string strConstruction = string.Empty;
                int intOrderPrice = 0;
                foreach (object[] objValue in objlist)
                {
                    int intDetailNo = CommonMotions.cnvInt(objValue[1]);
                    if (intDetailNo == (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName)
                    {
                        strConstName = CommonMotions.cnvString(objValue[2]);
                    }
                    else if (intDetailNo == (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionPlace1
                        || intDetailNo == (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionPlace2
                        || intDetailNo == (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionPlace3)
                    {
                        // The three place parts are joined with no separator, in DETAILNO order.
                        // For example, parts "A" and "B" give "AB".
                        strConstPlace += CommonMotions.cnvString(objValue[2]);
                    }

                    // Person, type and price come from the base row and its masters, so every
                    // returned row carries the same values and the last one written wins. Because
                    // the detail table is LEFT JOINed, there is still one row to read them from
                    // when no detail numbers match.
                    strCreatorName = CommonMotions.cnvString(objValue[4]);
                    strConstruction = CommonMotions.cnvString(objValue[6]);
                    intOrderPrice = CommonMotions.cnvInt(objValue[7]);
                }

                m_DspLabelCtrl[(int)DspLblCtrlName.ConstName].Text = strConstName;
                m_DspLabelCtrl[(int)DspLblCtrlName.ConstPlace].Text = strConstPlace;
                m_DspLabelCtrl[(int)DspLblCtrlName.CreatorName].Text = strCreatorName;
                m_DspLabelCtrl[(int)DspLblCtrlName.ConstructionType].Text = strConstruction;
                // "#,0" keeps a zero price visible as "0", unlike "#,#".
                m_DspLabelCtrl[(int)DspLblCtrlName.OrderPrice].Text = intOrderPrice.ToString("#,0");
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                baseinfoDetail.close();
                baseinfoDetail = null;
            }
        }

        /// <summary>
        /// ＳＱＬの作成
        /// </summary>
        public void CreateSQL(ref StringBuilder strSQL, int ParentCode, int SearchCode)
        {
            // Appends to the caller's builder without clearing it. The text is a UNION of two
            // SELECTs whose 15 columns line up with ReadDBColumn. The first branch lists ledger
            // companies that have no document yet. The second lists Making ledger lines joined to
            // their issued purchase orders and approval state.
            try
            {
                strSQL.Append(" (SELECT");
                strSQL.Append(" A.CONSTRUCTIONCODE");                                  //工事番号
                strSQL.Append(", A.FIRSTSTRING");                                      //工事名称
                strSQL.Append(", A.SECONDSTRING");                                     //工事場所
                strSQL.Append(", A.COMPANYCODE AS COMPANYCODE");                       //発注先コード
                strSQL.Append(", A.COMPANYNAME");                                      //発注先企業名
                strSQL.Append(", C.TotalVal");                                         //受注金額
                strSQL.Append(", A.SOURCECODE");                                       //元工事番号
                strSQL.Append(", A.PURCHASEORDERFLG");                                 //注文書対象フラグ
                strSQL.Append(", B.DETAILSTRING");                                     //元請工事名称
                // The first branch gives fixed values for the status, branch number, order number
                // and print date. With SEQNO 0, ChageRowColor shows these rows as 未作成.
                strSQL.Append(", -1 AS APPVAL");                                      //申請状況
                strSQL.Append(", 0 AS SEQNO");                                        //枝番
                strSQL.Append(", A.DetailCount AS LINECOUNT");                        //台帳枝番
                strSQL.Append(", 0 AS ORDERNO");                                      //回
                // Gives the first branch a date column in the position the second branch fills
                // from PURCHASEORDER. It is built from the short date text of DateTime.MinValue.
                strSQL.AppendFormat(", DATE ('{0}') AS PRINTOUTDATE", DateTime.MinValue.ToShortDateString());
                strSQL.Append(", ConstrType.PublicFlg");
                strSQL.Append(" FROM CONSTRUCTIONLEDGERDETAIL A");
                // グループ内でCompanyCodeがあるデータだけを下位に送る
                strSQL.Append(" Inner Join(");
                strSQL.Append("   Select");
                strSQL.Append("    ATD.ConstructionCode");
                strSQL.Append("  , ATD.GROUPCOUNT");
                strSQL.Append("  , ATD.COMPANYCODE");
                strSQL.Append("  , ATD.PurchaseOrderFlg");
                // The total is per company within the same construction, group, flag and source.
                // For example, two detail lines of 100,000 and 50,000 for one company give one row
                // showing 150,000.
                strSQL.Append("  , SUM(ATD.EXECUTIONAMOUNT) As TotalVal");
                strSQL.Append("  , ATD.SourceCode");
                strSQL.Append("  From");
                strSQL.Append("   CONSTRUCTIONLEDGERDETAIL As ATD");
                strSQL.Append("  Group by");
                strSQL.Append("    ATD.CONSTRUCTIONCODE");
                strSQL.Append("  , ATD.GROUPCOUNT");
                strSQL.Append("  , ATD.COMPANYCODE");
                strSQL.Append("  , ATD.PurchaseOrderFlg");
                strSQL.Append("  , ATD.SourceCode");
                strSQL.Append(") As C");
                strSQL.Append(" On C.ConstructionCode = A.ConstructionCode");
                strSQL.Append(" And C.GROUPCOUNT = A.GROUPCOUNT");
                strSQL.Append(" And C.COMPANYCODE = A.COMPANYCODE");
                strSQL.Append(" And C.PurchaseOrderFlg = A.PurchaseOrderFlg");
                strSQL.Append(" And C.SourceCode = A.SourceCode");
                // 元請工事名称取得用
                strSQL.Append(" LEFT JOIN CONSTRUCTIONBASEINFODETAIL B");
                strSQL.Append("       ON B.CONSTRUCTIONCODE = A.SOURCECODE");
                strSQL.AppendFormat(" AND B.DETAILNO = {0}", (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
                //　工事場所公共フラグの取得用
                strSQL.Append(" Inner Join constructionbaseinfo AS Base");
                strSQL.Append("    On Base.ConstructionCode = A.ConstructionCode");
                strSQL.Append(" Inner Join constructiontypemaster As ConstrType");
                strSQL.Append("    On ConstrType.TypeCode = Base.ConstructionType");
                //-----データ取得条件------
                strSQL.AppendFormat(" WHERE A.CONSTRUCTIONCODE = {0}", ParentCode);
                strSQL.AppendFormat(" AND A.SOURCECODE = {0}", SearchCode);
                // Both branches read only GROUPCOUNT 2 ledger lines.
                strSQL.AppendFormat(" AND A.GROUPCOUNT = {0}", 2);
                // Lines without a company are left out, and so are lines whose company type is
                // Person.
                strSQL.Append("       AND A.COMPANYCODE > 0");
                strSQL.AppendFormat(" AND A.COMPANYTYPE != {0}", (int)ConstructionLedgerDetail.CompanyTypeDef.Person);
                // Making lines are kept out of this branch because the second branch supplies them
                // with their document data. Flags at or below ChangeOld are also excluded.
                strSQL.AppendFormat(" AND (A.PurchaseOrderFlg > {0}", (int)ConstructionLedgerDetail.PurOrderFlgDef.ChangeOld);
                strSQL.AppendFormat(" AND A.PurchaseOrderFlg != {0})", (int)ConstructionLedgerDetail.PurOrderFlgDef.Making);

                if (m_NewApprovalFlg)
                {
                    // Combined with the "!= Making" test above, this makes the first branch return
                    // no rows, so with NewApprovalFlg set only the second branch contributes.
                    strSQL.AppendFormat(" AND A.PurchaseOrderFlg = {0}", (int)ConstructionLedgerDetail.PurOrderFlgDef.Making);
                }

                // Collapses each company's detail lines into one row. The columns outside the
                // grouping come from one line of the group.
                strSQL.Append(" Group by");
                strSQL.Append(" A.CONSTRUCTIONCODE");
                strSQL.Append(", A.GROUPCOUNT");
                strSQL.Append(", A.COMPANYCODE");
                strSQL.Append(", A.PurchaseOrderFlg)");

                strSQL.Append(" UNION (SELECT");
                strSQL.Append(" A.CONSTRUCTIONCODE");                                  //工事番号
                strSQL.Append(", A.FIRSTSTRING");                                      //工事名称
                strSQL.Append(", A.SECONDSTRING");                                     //工事場所
                strSQL.Append(", A.COMPANYCODE AS COMPANYCODE");                       //発注先コード
                strSQL.Append(", H.COMPANYNAME");                                      //発注先企業名
                // Uses the purchase order's price when it is present and non-zero, and otherwise
                // the ledger line's amount. A null OrderPrice becomes 0 through ifnull and so
                // falls back to EXECUTIONAMOUNT.
                strSQL.Append(", Case ifnull(F.OrderPrice, 0)");
                strSQL.Append(" When 0 Then A.EXECUTIONAMOUNT");
                strSQL.Append(" Else F.OrderPrice");
                strSQL.Append(" End AS EXECUTIONAMOUNT"); 
                strSQL.Append(", A.SOURCECODE");                                       //元工事番号
                strSQL.Append(", A.PURCHASEORDERFLG");                                 //注文書対象フラグ
                strSQL.Append(", B.DETAILSTRING");                                     //元請工事名称
                // -1 means no approval header was found. ChageRowColor shows such rows as 作成中.
                strSQL.Append(", IFNULL(C.APPROVALSTATUS, - 1) APPVAL");              //申請状況
                strSQL.Append(", E.SEQNO AS SEQNO");                                  //枝番
                strSQL.Append(", A.DetailCount AS LINECOUNT");                        //台帳枝番
                strSQL.Append(", IFNULL(C.ORDERNO, 0) AS ORDERNO");                   //回数
                strSQL.Append(", DATE_FORMAT(F.PRINTOUTDATE, '%Y/%m/%d') AS PRINTOUTDATE");
                strSQL.Append(", ConstrType.PublicFlg");
                strSQL.Append(" FROM CONSTRUCTIONLEDGERDETAIL A");
                // Here the base info and type master are joined on SOURCECODE, while the first
                // branch joins them on CONSTRUCTIONCODE. PublicFlg therefore comes from different
                // constructions in the two branches.
                strSQL.Append(" Inner Join CONSTRUCTIONBASEINFO As Base ON Base.CONSTRUCTIONCODE = A.SOURCECODE");
                strSQL.Append(" Inner Join constructiontypemaster As ConstrType On ConstrType.TypeCode = Base.ConstructionType");
                //-----テーブル結合------
                strSQL.Append(" Inner JOIN PURCHASEORDERDETAIL E ON E.CONSTRUCTIONCODE = A.SOURCECODE");
                // E ties each document detail line back to the ledger line through SourceDetailCnt
                // = DetailCount. F is that document's header, matched by SeqNo.
                strSQL.AppendFormat(" AND E.GroupCount = {0}", (int)PurchaseOrderDetail.GroupCountDef.Detail);
                strSQL.Append(" AND E.SourceDetailCnt = A.DetailCount");

                strSQL.Append(" Inner JOIN PURCHASEORDER F ON F.CONSTRUCTIONCODE = A.SOURCECODE");
                strSQL.Append("    AND F.SeqNo = E.SeqNo");

                strSQL.Append(" LEFT JOIN CONSTRUCTIONBASEINFODETAIL B ON B.CONSTRUCTIONCODE = A.SOURCECODE");
                strSQL.AppendFormat(" AND B.DETAILNO = {0}", (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName);

                // G is the order-approval detail linked to the document's SEQNO. C is the approval
                // header for the same order number with SEQNO 1, and it provides the status and
                // order number.
                strSQL.Append(" LEFT JOIN PROCESSAPPROVALDETAIL G ON G.CONSTRUCTIONCODE = E.CONSTRUCTIONCODE");
                strSQL.AppendFormat(" AND G.APPROVALCODE = {0} AND G.LINKCODE = E.SEQNO", (int)CommonDefine.ExecApprovaryDiv.Order);

                strSQL.Append(" LEFT JOIN subcontractormaster H ON H.CompanyCode = F.CompanyCode");

                strSQL.Append(" LEFT JOIN PROCESSAPPROVAL C ON C.CONSTRUCTIONCODE = G.CONSTRUCTIONCODE");
                strSQL.AppendFormat(" AND C.APPROVALCODE = {0}", (int)CommonDefine.ExecApprovaryDiv.Order);
                strSQL.Append(" AND C.ORDERNO = G.ORDERNO AND C.SEQNO = 1");

                //-----データ取得条件------
                strSQL.AppendFormat(" WHERE A.CONSTRUCTIONCODE = {0}", ParentCode);
                strSQL.AppendFormat(" AND A.SOURCECODE = {0}", SearchCode);
                strSQL.AppendFormat(" AND A.GROUPCOUNT = {0}", 2);
                strSQL.AppendFormat(" AND A.PurchaseOrderFlg = {0}", (int)ConstructionLedgerDetail.PurOrderFlgDef.Making);
                strSQL.Append("       AND A.COMPANYCODE > 0");
                strSQL.AppendFormat(" AND A.COMPANYTYPE <> {0}", (int)ConstructionLedgerDetail.CompanyTypeDef.Person);
                // Keeps only documents issued to the same company as the ledger line.
                strSQL.Append("       AND F.COMPANYCODE = A.COMPANYCODE");

                if (m_NewApprovalFlg)
                {
                    strSQL.AppendFormat(" AND A.PurchaseOrderFlg = {0}", (int)ConstructionLedgerDetail.PurOrderFlgDef.Making);
                    // Drops documents that already have an approval detail row, leaving those that
                    // were never submitted.
                    strSQL.Append(" AND NOT EXISTS(");
                    strSQL.Append(" SELECT * FROM processapprovaldetail As PAPPD");
                    strSQL.Append("     WHERE PAPPD.ConstructionCode = A.ConstructionCode");
                    strSQL.Append("     AND PAPPD.ApprovalCode = G.ApprovalCode");
                    strSQL.Append("     AND PAPPD.LinkCode = E.SeqNo)");
                }

                // One row per company, flag and document, so a company with two documents appears
                // twice.
                strSQL.Append("       Group by A.CompanyCode, A.PURCHASEORDERFLG, F.SeqNo");
                strSQL.Append(")");

                // Applies to the whole UNION. Rows sort by highest procedure count first, then
                // flag, source, company and approval status. DataDisplay's blanking of repeated
                // source names depends on this order.
                strSQL.Append(" ORDER BY ORDERNO DESC, PURCHASEORDERFLG ASC, SOURCECODE ASC, COMPANYCODE ASC, APPVAL ASC");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 描画用データリストの取得
        /// </summary>
        /// <param name="arList">参照データリスト</param>
        private void GetDisplayDataList(ref ArrayList arList)
        {
            IOConstructionBaseInfoDetail baseinfoDetail = new IOConstructionBaseInfoDetail();
            try
            {
                var detailDisplay = this.dgvAllDisplay;
                bool blnSearchFlg = false;

                StringBuilder strSQL = new StringBuilder();
                // Chooses which construction is the parent and which source to search, based on
                // the base record's join and tying flags.
                int ParentCode = m_ConstructionCode;
                //子工事の親
                if (m_ConstructionBaseInfo.JoinFlg == (int)ConstructionBaseInfo.JoinFlgDef.JoinChildren)
                {
                    // A joined child uses its parent as both the construction and the source.
                    ParentCode = ClsProcessExist.GetParentConstrCode(m_ConstructionCode);

                    CreateSQL(ref strSQL, ParentCode, ParentCode);
                }
                else if (m_ConstructionBaseInfo.JoinFlg == (int)ConstructionBaseInfo.JoinFlgDef.JoinParent)
                {
                    ParentCode = ClsProcessExist.GetParentConstrCode(m_ConstructionCode);
                    // A joined parent searches lines under the code from GetParentConstrCode whose
                    // source is this construction.
                    CreateSQL(ref strSQL, ParentCode, ConstructionCode);
                }
                else if (m_ConstructionBaseInfo.TyingFlg != (int)ConstructionBaseInfo.TyingFlgDef.Standard)
                {
                    ParentCode = ClsProcessExist.GetParentConstrCode(m_ConstructionCode);

                    CreateSQL(ref strSQL, ParentCode, ConstructionCode);
                    // In this branch and the standard one, the source name column is hidden below,
                    // because every row shares one source.
                    blnSearchFlg = true;
                }
                else
                {
                    // A standalone construction uses its own code for both arguments.
                    CreateSQL(ref strSQL, ConstructionCode, ConstructionCode);
                    blnSearchFlg = true;
                }

                // On failure the caller's list is left as ExecuteReader returned it, and the grid
                // shows no data rows.
                if (!baseinfoDetail.ExecuteReader(strSQL.ToString(), ref arList, true))
                {
                    return;
                }

                if (blnSearchFlg)
                {
                    int intCnt = 0;
                    foreach(var column in detailDisplay.Columns)
                    {
                        if (((DataGridViewColumn)column).Visible)
                        {
                            intCnt++;
                        }
                    }

                    // The designer leaves 8 columns visible, one of them the source name. After
                    // the source name column is hidden the count is 7, so this widening happens
                    // only once even though DataDisplay runs again after each exclusion update.
                    if (intCnt == 8)
                    {
                        // The company column takes over the hidden column's width, so the visible
                        // grid keeps the same total width.
                        detailDisplay.Columns[(int)GridColumn.PurchaseName].Width += detailDisplay.Columns[(int)GridColumn.SourceName].Width;
                        detailDisplay.Columns[(int)GridColumn.SourceName].Visible = false;
                    }

                }

                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                baseinfoDetail.close();
                baseinfoDetail = null;
            }
        }

        /// <summary>
        /// データ表示
        /// </summary>
        private void DataDisplay()
        {
            DataGridViewEX detailDisplay = this.dgvAllDisplay;
            try
            {
                // The grid and DetailList are cleared and refilled together, so DetailList entry i
                // always belongs to grid row i. SelectRowData depends on that pairing.
                detailDisplay.Rows.Clear();
                m_OrderFrm.DetailList.Clear();

                ArrayList arrDetailData = new ArrayList();
                GetDisplayDataList(ref arrDetailData);

                int intSeqNo = 1; // 表示用NO
                int intApprovalCnt = 0;
                int intBaseDataCnt = 0;
                string strOldName = string.Empty;
                foreach (object[] objRows in arrDetailData)
                {
                    m_OrderFrm.DetailList.Add(objRows);
                    // 詳細データ取得
                    int intReadSeqNo = CommonMotions.cnvInt(objRows[(int)ReadDBColumn.PurchaseSeqNo]);
                    int intDbAppStat = CommonMotions.cnvInt(objRows[(int)ReadDBColumn.ApprovalStatus]);
                    int intPurchaseOrderFlg = CommonMotions.cnvInt(objRows[(int)ReadDBColumn.PurchaseOrderflg]);
                    int intReadOrderNo = CommonMotions.cnvInt(objRows[(int)ReadDBColumn.OrderNo]);
                    DateTime datPrintDate = CommonMotions.cnvDate(objRows[(int)ReadDBColumn.PrintoutDate]);
                    int intReadDetailCount = CommonMotions.cnvInt(objRows[(int)ReadDBColumn.LedgerDetailNo]);
                    string strSourceName = CommonMotions.cnvString(objRows[(int)ReadDBColumn.DetailString]);
                    string strName = CommonMotions.cnvString(objRows[(int)ReadDBColumn.CompanyName]);

                    // A source name equal to the previous row's is blanked, so rows A, A, B show
                    // "A", "", "B". The company name and price stay filled, so GridSelectData
                    // still treats these as data rows.
                    if (!strOldName.Equals(strSourceName))
                    {
                        strOldName = strSourceName;
                    }
                    else
                    {
                        strSourceName = string.Empty;
                    }

                    bool blnNotCreate = false;
                    // 元請工事が「作成対象外」の場合は、
                    // 子工事は「作成対象外」にセット
                    if (intPurchaseOrderFlg == 9)
                    {
                        blnNotCreate = true;
                    }

                    int intRowCnt = detailDisplay.Rows.Add(1);
                    DataGridViewRow detailRow = detailDisplay.Rows[intRowCnt];
                    detailRow.Cells[(int)GridColumn.No].Value = intSeqNo++;
                    detailRow.Cells[(int)GridColumn.SeqNo].Value = intReadSeqNo;        //注文書番号の非表示
                    detailRow.Cells[(int)GridColumn.SourceName].Value = strSourceName;
                    detailRow.Cells[(int)GridColumn.PurchaseName].Value = strName;
                    detailRow.Cells[(int)GridColumn.RequestCount].Value = string.Empty;
                    // The price is stored as formatted text, which is what the MouseUp handler
                    // later sums for the status line.
                    detailRow.Cells[(int)GridColumn.PurchasePrice].Value = CommonMotions.cnvInt(objRows[(int)ReadDBColumn.ExecutionAmount]).ToString("#,0");
                    detailRow.Cells[(int)GridColumn.PurchaseExists].Value = string.Empty;
                    detailRow.Cells[(int)GridColumn.NotCreate].Value = blnNotCreate;    // 作成対象外
                    detailRow.Cells[(int)GridColumn.SelectExec].Value = false;      // 選択
                    detailRow.Cells[(int)GridColumn.SourceCode].Value = CommonMotions.cnvInt(objRows[(int)ReadDBColumn.SourceCode]);  //工事コード
                    detailRow.Cells[(int)GridColumn.CompanyCode].Value = CommonMotions.cnvInt(objRows[(int)ReadDBColumn.CompanyCode]); //発注先
                    detailRow.Cells[(int)GridColumn.OrderNo].Value = intReadOrderNo; //工事手続回数
                    detailRow.Cells[(int)GridColumn.DetailCount].Value = intReadDetailCount; //工事台帳行番号
                    detailRow.Cells[(int)GridColumn.PurchaseOrderFlg].Value = intPurchaseOrderFlg;      //注文書作成フラグ

                    // セルカラーの切替え
                    ChageRowColor(intRowCnt, intPurchaseOrderFlg, intDbAppStat,
                        datPrintDate, intReadOrderNo, ref intApprovalCnt, ref intBaseDataCnt);

                    // 行固定
                    if (intPurchaseOrderFlg == (int)ConstructionLedgerDetail.PurOrderFlgDef.NotMakingData)
                    {
                        detailRow.Cells[(int)GridColumn.SelectExec].ReadOnly = true;
                    }

                    detailRow.Cells[(int)GridColumn.NotCreate].ToolTipText = "作成の対象外にするにはチェック後、\n【作成対象外セット】ボタンをクリックしてください。";
                    detailRow.Cells[(int)GridColumn.SelectExec].ToolTipText = "注文書を作成するにはチェック後、\n【実　行】ボタンをクリックしてください。";
                }
                // Shown as printed/target. For example, "2/5" means five counted rows, two of
                // which have a print date.
                m_DspLabelCtrl[(int)DspLblCtrlName.PurchaseCount].Text = string.Format("{0}/{1}", intApprovalCnt, intBaseDataCnt);
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                     CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                // The row count is taken before padding, so the loop below only touches the added
                // blank rows. Padding runs even after an exception, so the grid always shows at
                // least 18 rows.
                int intRowCnt = detailDisplay.RowCount;
                if (intRowCnt < 18)
                {
                    detailDisplay.Rows.Add(18 - intRowCnt);
                }

                for (int intLstCnt = intRowCnt; intLstCnt < detailDisplay.RowCount; intLstCnt++)
                {
                    // Padding rows get read-only check cells. Their values stay null, which the
                    // check routines treat as blank.
                    detailDisplay.Rows[intLstCnt].Cells[(int)GridColumn.NotCreate].ReadOnly = true;
                    detailDisplay.Rows[intLstCnt].Cells[(int)GridColumn.SelectExec].ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// 行ごとのセルカラーの切替え
        /// </summary>
        /// <param name="CurRowCnt">カレント行</param>
        /// <param name="Orderflg">データ状態</param>
        /// <param name="AppStat">申請状態</param>
        /// <param name="Printout">出力日</param>
        /// <param name="OrderNo">回</param>
        /// <param name="ApprovalCnt">出力済件数</param>
        /// <param name="BaseDataCnt">対象件数</param>
        private void ChageRowColor(int CurRowCnt, int Orderflg, int AppStat,
            DateTime Printout, int OrderNo, ref int ApprovalCnt, ref int BaseDataCnt)
        {
            try
            {
                DataGridViewEX detailDisplay = dgvAllDisplay;

                string strOrders = string.Empty;
                // Only a positive order number produces text such as "2回目". The not-created and
                // excluded branches clear it again.
                if (OrderNo > 0)
                {
                    strOrders = string.Format("{0}回目", OrderNo);
                }

                string strStatus = string.Empty;
                int cellCnt = 0;

                Color colCellBack = Color.White;

                // Reads the branch number DataDisplay has just written. 0 means the row came from
                // the first query branch and has no document yet.
                int intSeqNo = CommonMotions.cnvInt(detailDisplay.Rows[CurRowCnt].Cells[(int)GridColumn.SeqNo].Value);
                // Excluded rows are tested first and add to neither counter, so they never appear
                // in the printed/target figure.
                if (Orderflg == (int)ConstructionLedgerDetail.PurOrderFlgDef.NotMakingData)
                {
                    strStatus = DataStatusString[(int)DataStatusNo.NotMaking];
                    colCellBack = Color.White;
                    strOrders = string.Empty;
                }
                else if(intSeqNo == 0)
                {
                    strStatus = DataStatusString[(int)DataStatusNo.NoCreate];
                    colCellBack = Color.White;
                    strOrders = string.Empty;
                    // A row without a document counts toward the target but never toward the
                    // printed count.
                    BaseDataCnt++;
                }
                else if (intSeqNo > 0)
                {
                    // The status shown follows the approval state: no approval header gives 作成中,
                    // Approved gives 承認済, and any other status gives 申請中.
                    if (AppStat == -1)
                    {
                        strStatus = DataStatusString[(int)DataStatusNo.Making];
                        colCellBack = Color.LightCyan;
                    }
                    else if (AppStat == (int)CommonDefine.ApprovalStatus.Approved)
                    {
                        strStatus = DataStatusString[(int)DataStatusNo.Approvals];
                        colCellBack = Color.LightGray;
                    }
                    else
                    {
                        strStatus = DataStatusString[(int)DataStatusNo.Request];
                        colCellBack = Color.LemonChiffon;
                    }

                    // Only rows whose print date differs from the minimum date count as printed.
                    if (Printout != DateTime.MinValue.Date)
                    {
                        ApprovalCnt++;
                    }

                    BaseDataCnt++;
                }

                detailDisplay.Rows[CurRowCnt].Cells[(int)GridColumn.RequestCount].Value = strOrders;
                detailDisplay.Rows[CurRowCnt].Cells[(int)GridColumn.PurchaseExists].Value = strStatus;

                // Colouring starts at the third cell, so the No and branch-number cells keep the
                // default background. cellCnt is 0 and 1 for those and is incremented after each
                // test.
                foreach(DataGridViewCell dgvCell in detailDisplay.Rows[CurRowCnt].Cells)
                {
                    if (cellCnt++ >= 2)
                    {
                        dgvCell.Style.BackColor = colCellBack;
                    }
                }



                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 実行する行を取得し
        /// DetailListに残す
        /// </summary>
        private void SelectRowData()
        {
            try
            {
                DataGridViewEX detailDisplay = this.dgvAllDisplay;
                // Walking backwards keeps RemoveAt from shifting entries not yet visited. With
                // three entries, removing index 2 and then index 1 leaves index 0 where it was.
                for (int RowCnt = m_OrderFrm.DetailList.Count - 1; RowCnt > -1; RowCnt--)
                {
                    object[] objReadData = (object[])m_OrderFrm.DetailList[RowCnt];
                    // Relies on DataDisplay having filled grid row i from DetailList entry i.
                    DataGridViewRow detailRow = detailDisplay.Rows[RowCnt];

                    int intCompCode = CommonMotions.cnvInt(objReadData[(int)ReadDBColumn.CompanyCode]);
                    int intGridCompCode = CommonMotions.cnvInt(detailRow.Cells[(int)GridColumn.CompanyCode].Value);
                    // When the company codes differ, the entry is kept without checking the tick
                    // boxes.
                    if (intCompCode != intGridCompCode)
                    {
                        continue;
                    }

                    // 作成対象外
                    if (CommonMotions.cnvBool(detailRow.Cells[(int)GridColumn.NotCreate].Value))
                    {
                        m_OrderFrm.DetailList.RemoveAt(RowCnt);
                        continue;
                    }

                    // 選択
                    if (!CommonMotions.cnvBool(CommonMotions.cnvBool(detailRow.Cells[(int)GridColumn.SelectExec].Value)))
                    {
                        m_OrderFrm.DetailList.RemoveAt(RowCnt);
                        continue;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// フィールドのチェックを行う
        /// </summary>
        /// <returns></returns>
        private bool DispFeildCheck()
        {
            bool blnResult = true;
            try
            {
                DataGridViewEX detailDisplay = this.dgvAllDisplay;
                bool blnMakingFlg = false;
                bool blnNotMakingFlg = false;
                bool blnApplyingFlg = false;
                bool blnBaseFlg = false;

                int intParentOrderNo = -1;
                int intSelectCnt = 0;
                string strStatus = string.Empty;
                foreach (DataGridViewRow detailRow in detailDisplay.Rows)
                {
                    // Unticked rows and blank padding rows are skipped.
                    if (CommonMotions.cnvBool(detailRow.Cells[(int)GridColumn.SelectExec].Value) == false
                        || CommonMotions.chkCellBlank(detailRow.Cells[(int)GridColumn.SelectExec].Value))
                    {
                        continue;
                    }

                    strStatus = CommonMotions.cnvString(detailRow.Cells[(int)GridColumn.PurchaseExists].Value);

                    // Rows are classified by their status text: 未作成 sets the new flag, 承認済 sets
                    // the view flag, and every other status (作成中, 申請中, 作成対象外) sets the edit flag.
                    if (strStatus.Equals(DataStatusString[(int)DataStatusNo.NoCreate]))
                    {
                        blnBaseFlg = true;
                    }
                    else if (strStatus.Equals(DataStatusString[(int)DataStatusNo.Approvals]))
                    {
                        blnApplyingFlg = true;
                    }
                    else
                    {
                        blnNotMakingFlg = true;
                    }

                    // The first selected row only records its order number. Any later selected row
                    // with a different number sets the mix flag. For example, 2, 2, 0 is rejected,
                    // while 2, 2, 2 passes.
                    if (intParentOrderNo != CommonMotions.cnvInt(detailRow.Cells[(int)GridColumn.OrderNo].Value))
                    {
                        if (intParentOrderNo > -1)
                        {
                            blnMakingFlg = true;
                        }

                        intParentOrderNo = CommonMotions.cnvInt(detailRow.Cells[(int)GridColumn.OrderNo].Value);
                    }

                    intSelectCnt++;
                }


                // The three-way test comes first so its message wins over the pairwise ones below.
                if (blnBaseFlg && blnNotMakingFlg && blnApplyingFlg)
                {
                    MessageBox.Show("注文書：新規作成・編集・閲覧は同時にできません。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (blnBaseFlg && blnNotMakingFlg)
                {
                    MessageBox.Show("注文書：新規作成・編集は同時にできません。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (blnNotMakingFlg && blnApplyingFlg)
                {
                    MessageBox.Show("注文書：編集・閲覧は同時にできません。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (blnBaseFlg && blnApplyingFlg)
                {
                    MessageBox.Show("注文書：新規作成・閲覧は同時にできません。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (intSelectCnt < 1)
                {
                    MessageBox.Show("データが選択されていません。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (blnMakingFlg)
                {
                    MessageBox.Show("作成・編集時に\r\n申請・承認が違うデータは一緒に選択できません。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // 新規作成かどうかを設定
                if (blnBaseFlg)
                {
                    m_OrderFrm.CreateData = true;
                }
                else
                {
                    m_OrderFrm.CreateData = false;
                }
                // Every failing case has already returned false, so this path always returns true.
                return blnResult; 
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 発注書作成対象外セット
        /// </summary>
        private void UpdateTargetOut()
        {
            IOConstructionLedgerDetail sqlCnst = new IOConstructionLedgerDetail();
            try
            {
                StringBuilder sbUpd = new StringBuilder();
                StringBuilder sbCrt = new StringBuilder();

                bool blnUp = true;
                bool blnCrt = true;
                int intCompCode = 0;
                foreach (DataGridViewRow detailRow in this.dgvAllDisplay.Rows)
                {
                    // Rows whose flag cell converts to 1 are left out of both company lists.
                    if (CommonMotions.cnvInt(detailRow.Cells[(int)GridColumn.PurchaseOrderFlg].Value) == 1)
                    {
                        continue;
                    }

                    intCompCode = CommonMotions.cnvInt(detailRow.Cells[(int)GridColumn.CompanyCode].Value);
                   
                    if (!blnUp)
                    {
                        sbUpd.Append(",");
                    }
                    // Every remaining company goes into the reset list. For example, sbUpd becomes
                    // " 101, 102".
                    sbUpd.AppendFormat(" {0}", intCompCode);
                    blnUp = false;

                    // 作成対象外を作る
                    if (CommonMotions.chkCellBlank(detailRow.Cells[(int)GridColumn.NotCreate].Value))
                    {
                        continue;
                    }

                    // 行にチェックが入っているか？
                    if (!((bool)detailRow.Cells[(int)GridColumn.NotCreate].Value))
                    {
                        continue;
                    }

                    if (!blnCrt)
                    {
                        sbCrt.Append(",");
                    }
                    sbCrt.AppendFormat(" {0}", intCompCode);

                    blnCrt = false;
                }

                // Both updates target the parent construction returned by GetParentConstrCode,
                // whatever the join state.
                int intParentCode = ClsProcessExist.GetParentConstrCode(m_ConstructionCode);
                sqlCnst.connect();
                sqlCnst.beginTran();

                StringBuilder sbSQL = new StringBuilder();
                // The reset runs before the exclusion, inside one transaction. With companies 101
                // unticked and 102 ticked, both are first set to NoCreate and then 102 is set to
                // NotMakingData, so unticking a box clears an earlier exclusion. Making and
                // ChangeOld lines are never touched.
                if (sbUpd.ToString().Length > 0)
                {
                    sbSQL.AppendFormat("UPDATE CONSTRUCTIONLEDGERDETAIL SET PURCHASEORDERFLG = {0}", (int)ConstructionLedgerDetail.PurOrderFlgDef.NoCreate);
                    sbSQL.AppendFormat(" WHERE CONSTRUCTIONCODE = {0}", intParentCode);
                    sbSQL.AppendFormat(" AND GROUPCOUNT = {0}", 2);
                    sbSQL.AppendFormat(" AND (PURCHASEORDERFLG != {0}", (int)ConstructionLedgerDetail.PurOrderFlgDef.Making);
                    sbSQL.AppendFormat(" AND PURCHASEORDERFLG != {0})", (int)ConstructionLedgerDetail.PurOrderFlgDef.ChangeOld);
                    sbSQL.AppendFormat(" AND CompanyCode IN ({0})", sbUpd.ToString());

                    sqlCnst.ExecuteNonQuery(sbSQL.ToString(), false);
                }

                if (sbCrt.ToString().Length > 0)
                {
                    sbSQL.Clear();
                    sbSQL.AppendFormat("UPDATE CONSTRUCTIONLEDGERDETAIL SET PURCHASEORDERFLG = {0}", (int)ConstructionLedgerDetail.PurOrderFlgDef.NotMakingData);
                    sbSQL.AppendFormat(" WHERE CONSTRUCTIONCODE = {0}", intParentCode);
                    sbSQL.AppendFormat(" AND GROUPCOUNT = {0}", 2);
                    sbSQL.AppendFormat(" AND (PURCHASEORDERFLG != {0}", (int)ConstructionLedgerDetail.PurOrderFlgDef.Making);
                    sbSQL.AppendFormat(" AND PURCHASEORDERFLG != {0})", (int)ConstructionLedgerDetail.PurOrderFlgDef.ChangeOld);
                    sbSQL.AppendFormat(" AND CompanyCode IN ({0})", sbCrt.ToString());

                    // If the exclusion update fails, the transaction is rolled back.
                    if (!sqlCnst.ExecuteNonQuery(sbSQL.ToString(), false))
                    {
                        sqlCnst.rollback();
                    }
                }
                sqlCnst.commit();
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                // Always runs, so the connection is closed even when an exception was logged.
                sqlCnst.close();
                sqlCnst = null;
            }
        }

        /// <summary>
        /// 同じ申請回の行の選択状態を揃える
        /// </summary>
        /// <param name="CurRowCnt">カレント行</param>
        private void GridSelectData(int CurRowCnt)
        {
            try
            {
                DataGridViewEX detailDisplay = this.dgvAllDisplay;
                // Rows with no "n回目" text are not propagated. These are the 未作成 and excluded rows,
                // whose text ChageRowColor clears.
                if (CommonMotions.cnvString(detailDisplay.Rows[CurRowCnt].Cells[(int)GridColumn.RequestCount].Value).Length == 0)
                {
                    return;
                }

                string strOrder = CommonMotions.cnvString(detailDisplay.Rows[CurRowCnt].Cells[(int)GridColumn.RequestCount].Value);
                bool blnChgSelect = (bool)detailDisplay.Rows[CurRowCnt].Cells[(int)GridColumn.SelectExec].Value;

                foreach (DataGridViewRow detailRow in detailDisplay.Rows)
                {
                    // Padding rows are recognised by a blank source, blank company and zero price,
                    // and are skipped.
                    if (CommonMotions.cnvString(detailRow.Cells[(int)GridColumn.SourceName].Value).Length == 0
                        && CommonMotions.cnvString(detailRow.Cells[(int)GridColumn.PurchaseName].Value).Length == 0
                        && CommonMotions.cnvInt(detailRow.Cells[(int)GridColumn.PurchasePrice].Value) == 0)
                    {
                        continue;
                    }

                    // Only other rows with exactly the same procedure text are changed. Clicking a
                    // "2回目" row gives every other "2回目" row the same tick.
                    if (detailRow.Index == CurRowCnt
                        || !(CommonMotions.cnvString(detailRow.Cells[(int)GridColumn.RequestCount].Value).Equals(strOrder)))
                    {
                        continue;
                    }

                    detailRow.Cells[(int)GridColumn.SelectExec].Value = blnChgSelect;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 一括選択（作成中）の処理
        /// </summary>
        private void MakingDataAllSelect()
        {
            try
            {
                DataGridViewEX detailDisplay = this.dgvAllDisplay;
                foreach (DataGridViewRow detailRow in detailDisplay.Rows)
                {
                    // Making lines come only from the second query branch, so this ticks every row
                    // that already has a document in progress and leaves other rows unchanged.
                    if (CommonMotions.cnvInt(detailRow.Cells[(int)GridColumn.PurchaseOrderFlg].Value) != (int)ConstructionLedgerDetail.PurOrderFlgDef.Making)
                    {
                        continue;
                    }
                    detailRow.Cells[(int)GridColumn.SelectExec].Value = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
        #endregion
    }
}
