/*
 * Modal dialog that lists one construction's requests, one row per installment, and returns the
 * one the user picks. The caller sets ConstructionCode and ProcessNo before showing it, because
 * Load builds the title from ProcessNo and DispData queries by the construction code. Grid rows
 * are added in the same order as m_lstRequestHead, so a grid row index is also a list index;
 * SelectRequest depends on this. After DialogResult OK, RequestMonth, OrderersDivision and
 * OrderersCode are read from the stored RequestHead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 工事の請求選択画面
    /// 工事の請求（回数ごと）を一覧表示し、選んだ請求の請求月と発注者を返す。OKで決定、Cancelで中止。
    /// </summary>
    public partial class FrmReqPrtSelContruction : Form
    {
        #region 定義
        /// <summary>
        /// log4net出力用クラス　クラス名表示用
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region メンバー変数
        /// <summary>
        /// 工事コード
        /// </summary>
        private int m_ConstructionCode = 0;
        /// <summary>
        /// 呼出元の処理番号
        /// </summary>
        private int m_ProcessNo = 0;
        /// <summary>
        /// 一覧の請求
        /// </summary>
        private List<RequestHead> m_lstRequestHead = new List<RequestHead>();
        /// <summary>
        /// 選択された請求
        /// </summary>
        private RequestHead m_SelectRequest = new RequestHead();
        #endregion

        #region プロパティ
        /// <summary>
        /// 工事コード
        /// </summary>
        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }
        /// <summary>
        /// 呼出元の処理番号（ClsExcute.ProcessExecuteNo）
        /// </summary>
        public int ProcessNo
        {
            get { return m_ProcessNo; }
            set { m_ProcessNo = value; }
        }
        /// <summary>
        /// 選択された請求の請求月（yyyyMM）
        /// </summary>
        public int RequestMonth
        {
            // Until a row is chosen this reads the RequestHead created with the form, so callers
            // should check for DialogResult OK first.
            get { return m_SelectRequest.RequestMonth; }
        }
        /// <summary>
        /// 選択された請求の発注者区分
        /// </summary>
        public int OrderersDivision
        {
            get { return m_SelectRequest.OrderersDivision; }
        }
        /// <summary>
        /// 選択された請求の発注者コード
        /// </summary>
        public int OrderersCode
        {
            get { return m_SelectRequest.OrderersCode; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmReqPrtSelContruction()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmReqPrtSelContruction_Load(object sender, EventArgs e)
        {
            // The title tells which screen the chosen request is handed to.
            lblTitle.Text = (m_ProcessNo == (int)ClsExcute.ProcessExecuteNo.PaymentConfirmation)
                            ? "入金確認する請求を選択してください" : "請求を選択してください";
            DispData();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            SelectRequest();
        }

        private void dgvData_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header gives RowIndex -1 and is ignored.
            if (e.RowIndex < 0) return;
            SelectRequest();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region 処理
        /// <summary>
        /// 工事の請求を一覧に表示する
        /// </summary>
        private void DispData()
        {
            IORequestHead ioHead = new IORequestHead();
            try
            {
                // Grid and list are cleared together so their indices stay aligned.
                dgvData.Rows.Clear();
                m_lstRequestHead.Clear();
                // Sorting by OrderNo shows the installments in order.
                string strWhere = ioHead.CreateSubkeyString(m_ConstructionCode) + " Order By OrderNo";
                if (!ioHead.SelectAction(strWhere, ref m_lstRequestHead, true))
                {
                    // If the query reports failure, the grid is left empty and the button state is
                    // not changed.
                    return;
                }
                foreach (RequestHead rec in m_lstRequestHead)
                {
                    // RequestMonth is yyyyMM: dividing by 100 gives the year and the remainder
                    // gives the month. The amount is formatted with thousands separators, so
                    // 1234567 is shown as "1,234,567".
                    dgvData.Rows.Add(string.Format("{0}回目", rec.OrderNo),
                                     string.Format("{0}年{1}月", rec.RequestMonth / 100, rec.RequestMonth % 100),
                                     rec.OrderersName,
                                     rec.ReqConstructionName,
                                     rec.RequestTotalAmount.ToString("#,0"));
                }
                // With no rows the button is disabled, but a double-click still reaches
                // SelectRequest, which then shows the error.
                btnSelect.Enabled = (m_lstRequestHead.Count > 0);
            }
            catch (Exception ex)
            {
                // The error is only logged, and the dialog stays open with the rows added so far.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                // The finally block closes the connection on every path, including the early
                // return.
                ioHead.close();
                ioHead = null;
            }
        }

        /// <summary>
        /// 選択行の請求を返して閉じる
        /// </summary>
        private void SelectRequest()
        {
            // CurrentRow is null when the grid has no rows. The index check keeps the list lookup
            // in range.
            if (dgvData.CurrentRow == null || dgvData.CurrentRow.Index >= m_lstRequestHead.Count)
            {
                MessageBox.Show("請求を選択してください。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            m_SelectRequest = m_lstRequestHead[dgvData.CurrentRow.Index];
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
