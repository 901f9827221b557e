/*
 * Shows every registered deposit in a read-only list, newest deposit month first, with one row per
 * deposit and the orderer's name looked up separately for each row. Loading the form fills the
 * grid once, and the close button only closes it. Both database accessors are closed in finally,
 * whether the load succeeds or fails.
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
    /// 入金簡易一覧
    /// 登録済みの入金を新しい入金月から順に発注者ごとに一覧表示する。
    /// </summary>
    public partial class FrmSimpleSelPay : Form
    {
        #region 定義
        /// <summary>
        /// log4net出力用クラス　クラス名表示用
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmSimpleSelPay()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmSimpleSelPay_Load(object sender, EventArgs e)
        {
            DispData();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region 表示
        /// <summary>
        /// 入金を一覧に表示する
        /// </summary>
        private void DispData()
        {
            IODepositData ioDeposit = new IODepositData();
            IOMOrderers ioOrderers = new IOMOrderers();
            try
            {
                dgvData.Rows.Clear();
                List<DepositData> lstDeposit = new List<DepositData>();
                // Rows arrive sorted by TargetDate descending, then by orderer and SeqNo, and are
                // shown in that order. A false result leaves the grid empty, and the finally block
                // still closes both accessors.
                if (!ioDeposit.SelectAction(" Order By TargetDate Desc, OrderersDivision, OrderersCode, SeqNo", ref lstDeposit, true))
                {
                    return;
                }
                foreach (DepositData rec in lstDeposit)
                {
                    List<OrderersMaster> lstOrderers = new List<OrderersMaster>();
                    ioOrderers.SelectAction(ioOrderers.CreatePrimarykeyString(rec.OrderersDivision, rec.OrderersCode), ref lstOrderers, true);
                    // If no orderer matches, the name cell is blank. Otherwise the two name parts
                    // are joined by a full-width space and trimmed, so a missing second part
                    // leaves no trailing space.
                    string strName = (lstOrderers.Count > 0) ? string.Format("{0}　{1}", lstOrderers[0].OrderersName1, lstOrderers[0].OrderersName2).Trim() : string.Empty;
                    // TargetDate is split as year*100+month, so 123405 becomes 1234年5月. The
                    // adjustment cell is Fees + OtherAdjustments + CnstrPrice; for example, 500 +
                    // 0 + 1000 shows 1,500.
                    dgvData.Rows.Add(string.Format("{0}年{1}月", rec.TargetDate / 100, rec.TargetDate % 100),
                                     strName,
                                     rec.DepositDate.ToShortDateString(),
                                     rec.DepositAmountCash.ToString("#,0"),
                                     rec.DepositAmountBill.ToString("#,0"),
                                     (rec.Fees + rec.OtherAdjustments + rec.CnstrPrice).ToString("#,0"),
                                     rec.DepositAmount.ToString("#,0"),
                                     rec.Note);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and rows added before the failure stay in the grid.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                ioDeposit.close();
                ioDeposit = null;
                ioOrderers.close();
                ioOrderers = null;
            }
        }
        #endregion
    }
}
