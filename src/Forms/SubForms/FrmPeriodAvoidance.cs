/*
 * Lists construction and status pairs with a check that shows whether the deadline check is
 * suspended for that pair, and saves the checks back to PeriodAvoidance. With AllDispFlg set,
 * every stored pair is listed. Otherwise only the pair given by ConstructionCode and StatusFlg is
 * listed, and it appears unchecked when no row is stored. The properties are read only at Load, so
 * they must be set before showing. Saving rewrites each listed pair inside one transaction: delete
 * the row, then insert it again if checked. Any failure rolls everything back.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using log4net;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.DataEntry;

namespace ProcessManagement.Forms.SubForms
{
    /// <summary>
    /// 期限チェック解除画面
    /// 工事の状態ごとの期限チェックを止める（PeriodAvoidance に工事コード・状態を登録する）。
    /// 解除の印を外して登録すると、止めていたチェックを戻す。
    /// </summary>
    public partial class FrmPeriodAvoidance : Form
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 一覧の列
        /// </summary>
        private enum GridColumn
        {
            /// <summary>
            /// The values are cell indexes and must match the designer's column order: check, code,
            /// name, status name, hidden status flag.
            /// </summary>
            Avoidance = 0,
            ConstructionCode,
            ConstructionName,
            StatusName,
            /// <summary>
            /// The hidden column keeps the raw flag, so saving uses the number and not the
            /// displayed status name.
            /// </summary>
            StatusFlg,
        }

        /// <summary>
        /// 表示区分（true:解除中の全工事、false:指定工事・状態のみ）
        /// </summary>
        private bool m_AllDispFlg = false;
        /// <summary>
        /// 工事コード
        /// </summary>
        private int m_ConstructionCode = 0;
        /// <summary>
        /// 工事状態フラグ
        /// </summary>
        private int m_StatusFlg = 0;

        /// <summary>
        /// 表示区分（true:解除中の全工事、false:指定工事・状態のみ）
        /// </summary>
        public bool AllDispFlg
        {
            get { return m_AllDispFlg; }
            set { m_AllDispFlg = value; }
        }
        /// <summary>
        /// 工事コード
        /// </summary>
        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }
        /// <summary>
        /// 工事状態フラグ
        /// </summary>
        public int StatusFlg
        {
            get { return m_StatusFlg; }
            set { m_StatusFlg = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmPeriodAvoidance()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 工事コード・状態の条件
        /// </summary>
        private string CreateKeyString(IOPeriodAvoidance io, int ConstructionCode, int StatusFlg)
        {
            // The parameter is added to the given io, so the condition works only on the io object
            // that runs the query.
            io.AddParameter("@StatusFlg", StatusFlg);
            return io.CreatePrimarykeyString(ConstructionCode) + " And ConstructionStatusFlg = @StatusFlg";
        }

        /// <summary>
        /// 表示
        /// </summary>
        private void FrmPeriodAvoidance_Load(object sender, EventArgs e)
        {
            IOPeriodAvoidance io = new IOPeriodAvoidance();
            try
            {
                List<PeriodAvoidance> list = new List<PeriodAvoidance>();
                // In all mode, the condition is only an ordering, so rows arrive sorted by code,
                // then status. Otherwise the query is limited to the one pair.
                string strWhere = m_AllDispFlg ? " Order By ConstructionCode, ConstructionStatusFlg"
                                               : CreateKeyString(io, m_ConstructionCode, m_StatusFlg);
                // If the select fails, the form opens with an empty grid.
                if (!io.SelectAction(strWhere, ref list)) return;

                List<KeyValuePair<int, int>> keys = new List<KeyValuePair<int, int>>();
                // The requested pair goes in first, so it is listed even when nothing is stored
                // for it.
                if (!m_AllDispFlg) keys.Add(new KeyValuePair<int, int>(m_ConstructionCode, m_StatusFlg));
                foreach (PeriodAvoidance rec in list)
                {
                    KeyValuePair<int, int> key = new KeyValuePair<int, int>(rec.ConstructionCode, rec.ConstructionStatusFlg);
                    // KeyValuePair equality compares both code and status. Duplicates are dropped
                    // and the first-seen order is kept. For example, a requested (101,3) plus a
                    // stored (101,3) gives one row.
                    if (!keys.Contains(key)) keys.Add(key);
                }

                dgvList.Rows.Clear();
                foreach (KeyValuePair<int, int> key in keys)
                {
                    string strName = FrmEstimatePrint.GetDetailString(key.Key, ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
                    // Status numbers missing from ProjectsStatus show a blank status name.
                    string strStatus = CommonDefine.ProjectsStatus.ContainsKey(key.Value) ? CommonDefine.ProjectsStatus[key.Value] : string.Empty;
                    // A row is checked only when a stored record matches both its code and its
                    // status.
                    bool bAvoid = list.Exists(x => x.ConstructionCode == key.Key && x.ConstructionStatusFlg == key.Value);
                    dgvList.Rows.Add(bAvoid, CommonMotions.cnvString(key.Key), strName, strStatus, key.Value);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                io.close();
            }
        }

        /// <summary>
        /// 登録（解除の印がある行を登録し、無い行を削除する）
        /// </summary>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            if (!DataEntry()) return;
            CommonMotions.EntryEndMessage("期限チェック解除");
            Close();
        }

        /// <summary>
        /// 期限チェック解除データ登録
        /// </summary>
        /// <returns>true:成功 false:失敗</returns>
        private bool DataEntry()
        {
            IOPeriodAvoidance io = new IOPeriodAvoidance();
            try
            {
                // Commits a checkbox edit still in progress, so the last click is included in the
                // cell values.
                dgvList.EndEdit();
                io.connect();
                // All rows are written on one connection in one transaction.
                io.beginTran();
                foreach (DataGridViewRow row in dgvList.Rows)
                {
                    int nCode = CommonMotions.cnvInt(row.Cells[(int)GridColumn.ConstructionCode].Value);
                    int nStatus = CommonMotions.cnvInt(row.Cells[(int)GridColumn.StatusFlg].Value);
                    // Every row is deleted first, whatever its check. Unchecked pairs are thereby
                    // removed, and checked pairs are not stored twice.
                    bool bOK = io.DeleteAction(CreateKeyString(io, nCode, nStatus), false);
                    if (bOK && CommonMotions.cnvBool(row.Cells[(int)GridColumn.Avoidance].Value))
                    {
                        PeriodAvoidance rec = new PeriodAvoidance();
                        rec.ConstructionCode = nCode;
                        rec.ConstructionStatusFlg = nStatus;
                        bOK = io.OneRecInsertAction(rec, false);
                    }
                    // A single failed delete or insert rolls back every row, and the form stays
                    // open.
                    if (!bOK)
                    {
                        io.rollback();
                        MessageBox.Show("期限チェック解除の登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // The commit happens only after every row has succeeded.
                io.commit();
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are only logged. Returning false keeps the form open without showing
                // the completion message.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
            finally
            {
                io.close();
            }
        }

        /// <summary>
        /// 終了
        /// </summary>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
