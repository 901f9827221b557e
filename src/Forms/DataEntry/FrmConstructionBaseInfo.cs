/*
 * Loads one construction record into combo boxes, date pickers and text boxes, then writes it back
 * with its detail strings. On load, the person, construction-type and orderer lists are filled
 * before DataDisplay runs, because DataDisplay selects items by value and needs those lists in
 * place. Saving starts in btnDataEntry_Click, which checks the name and the sales person. It then
 * calls DataEntry, which copies the controls into m_BaseInfo and stores the base row and five
 * detail rows in two transactions. ConstructionCode is the shared key: zero means a new record,
 * and DataEntry replaces it with a newly allocated code.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.ControlsAction;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 工事情報入力
    /// 工事基本情報（ConstructionBaseInfo）と工事名称・発注者名・施工場所（ConstructionBaseInfoDetail）を登録する。
    /// 工事コード0は新規工事として登録時に工事コードを採番する。
    /// </summary>
    public partial class FrmConstructionBaseInfo : Form
    {
        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 登録する明細（工事名称・発注者名・施工場所、一覧が読む営業部署名・工事部署名）
        /// </summary>
        private static readonly ConstructionBaseInfoDetail.DataNoDef[] s_DetailNo = new ConstructionBaseInfoDetail.DataNoDef[]
        {
            ConstructionBaseInfoDetail.DataNoDef.ConstructionName,
            ConstructionBaseInfoDetail.DataNoDef.OrderersName,
            ConstructionBaseInfoDetail.DataNoDef.ConstructionPlace1,
            ConstructionBaseInfoDetail.DataNoDef.SalesDepartmentName,
            ConstructionBaseInfoDetail.DataNoDef.ConstrDepartmentName,
        };

        /// <summary>
        /// 見積種別（ConstructionBaseInfo.EstimateTypeDefの並び）
        /// </summary>
        private static readonly string[] s_EstimateTypeString = new string[] { "工事案件", "入札案件", "予算取り案件" };

        /// <summary>
        /// 表示中の工事基本情報
        /// </summary>
        private ConstructionBaseInfo m_BaseInfo = new ConstructionBaseInfo();

        /// <summary>
        /// 発注者コンボボックスの発注者（値は並び＋1、0は未選択）
        /// </summary>
        private List<OrderersMaster> m_Orderers = new List<OrderersMaster>();

        /// <summary>
        /// 閉じるときに前の処理へ戻る（処理の引継ぎをしない）
        /// </summary>
        private bool m_CloseingProcessOn = true;
        #endregion

        #region プロパティ
        /// <summary>工事コード（0..新規）</summary>
        public int ConstructionCode { get; set; }
        /// <summary>編集禁止</summary>
        public bool EditLock { get; set; }
        /// <summary>子画面として開かれた（処理の戻りを行わない）</summary>
        public bool SubForm { get; set; }
        /// <summary>親画面も終了させる</summary>
        public bool ParentEnd { get; set; }
        /// <summary>データを変更した</summary>
        public bool DataChenge { get; set; }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmConstructionBaseInfo()
        {
            InitializeComponent();
        }

        #region イベント
        /// <summary>
        /// Any exception while filling the lists or showing the record is only logged, so the form
        /// still opens, possibly with empty lists. The entry button is enabled or disabled from
        /// EditLock alone.
        /// </summary>
        private void FrmConstructionBaseInfo_Load(object sender, EventArgs e)
        {
            try
            {
                // 工事状態・見積種別・担当者
                List<KeyValuePair<int, string>> status = new List<KeyValuePair<int, string>>(CommonDefine.ProjectsStatus);
                ComboBoxAction.InitDataSetCombBox(cmbStatus, status, true);
                List<KeyValuePair<int, string>> types = new List<KeyValuePair<int, string>>();
                // The estimate type combo's value is the array position, 0 to 2, so
                // s_EstimateTypeString must keep the order of ConstructionBaseInfo.EstimateTypeDef
                // for a stored EstimateType to select the right label.
                for (int i = 0; i < s_EstimateTypeString.Length; i++)
                {
                    types.Add(new KeyValuePair<int, string>(i, s_EstimateTypeString[i]));
                }
                ComboBoxAction.InitDataSetCombBox(cmbEstimateType, types, true);
                // All lists are filled before DataDisplay because it selects items by
                // SelectedValue, and its orderer lookup reads m_Orderers, which SetOrderersCombBox
                // fills.
                SetPersonCombBox();
                SetConstructionTypeCombBox();
                SetOrderersCombBox();

                DataDisplay();
                btnDataEntry.Enabled = !EditLock;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Validation stops at the first failing field, shows a message and focuses that field. The
        /// form stays open on a validation or save failure, and DataChenge is set only after a
        /// successful save.
        /// </summary>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            if (txtConstructionName.Text.Trim().Length == 0)
            {
                MessageBox.Show("工事名称を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtConstructionName.Focus();
                return;
            }
            // The person lists start with a blank entry of value 0, so a value below 1 means no
            // sales person was chosen.
            if (CommonMotions.cnvInt(cmbSalesPerson.SelectedValue) < 1)
            {
                MessageBox.Show("営業担当者を選択してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmbSalesPerson.Focus();
                return;
            }
            if (!DataEntry()) return;

            DataChenge = true;
            CommonMotions.EntryEndMessage("工事情報");
            Close();
        }

        private void cmbOrderers_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // 選んだ発注者の名称を発注者名にする
            int index = CommonMotions.cnvInt(cmbOrderers.SelectedValue);
            // Combo values are list positions plus one, so value 3 reads m_Orderers[2]. Choosing
            // the blank entry (0) leaves the typed orderer name as it is, so the name stays free
            // text that the combo only fills in.
            if (index > 0) txtOrderersName.Text = CommonMotions.OrderersNameUnion(m_Orderers[index - 1]).Trim();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmConstructionBaseInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 子画面は呼出元の画面が閉じたことを処理する
            if (!SubForm && m_CloseingProcessOn)
            {
                ClsExcute.BackProcess();
            }
        }
        #endregion

        #region 表示
        /// <summary>
        /// 担当者コンボボックス
        /// </summary>
        private void SetPersonCombBox()
        {
            IOMPersonInCharge personDB = new IOMPersonInCharge();
            try
            {
                List<PersonInChargeMaster> persons = new List<PersonInChargeMaster>();
                personDB.AddParameter("@DeleteFlg", CommonDefine.s_DeleteFlgOff);
                // Reads the persons whose DeleteFlg is off, in DisplayOrder, and builds one list
                // of code and name pairs headed by a blank 0 entry.
                personDB.SelectAction(" Where DeleteFlg = @DeleteFlg Order By DisplayOrder ASC", ref persons, true);
                List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
                list.Add(new KeyValuePair<int, string>(0, ""));
                foreach (PersonInChargeMaster rec in persons)
                {
                    list.Add(new KeyValuePair<int, string>(rec.PersonCode, rec.PersonName));
                }
                // The sales combo gets a copy of the list, so the two combo boxes are not handed
                // the same list instance.
                ComboBoxAction.InitDataSetCombBox(cmbSalesPerson, new List<KeyValuePair<int, string>>(list), true);
                ComboBoxAction.InitDataSetCombBox(cmbConstrPerson, list, true);
            }
            finally
            {
                // The master connection is closed in finally, so it is released even if the query
                // throws.
                personDB.close();
            }
        }

        /// <summary>
        /// 工事種別コンボボックス
        /// </summary>
        private void SetConstructionTypeCombBox()
        {
            IOMConstructionType typeDB = new IOMConstructionType();
            try
            {
                List<ConstructionTypeMaster> types = new List<ConstructionTypeMaster>();
                typeDB.AddParameter("@DeleteFlg", CommonDefine.s_DeleteFlgOff);
                // Same pattern as the person list: only types not flagged deleted, in
                // DisplayOrder, after a blank 0 entry that means no type.
                typeDB.SelectAction(" Where DeleteFlg = @DeleteFlg Order By DisplayOrder ASC", ref types, true);
                List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
                list.Add(new KeyValuePair<int, string>(0, ""));
                foreach (ConstructionTypeMaster rec in types)
                {
                    list.Add(new KeyValuePair<int, string>(rec.TypeCode, rec.NameString));
                }
                ComboBoxAction.InitDataSetCombBox(cmbConstructionType, list, true);
            }
            finally
            {
                typeDB.close();
            }
        }

        /// <summary>
        /// 発注者コンボボックス
        /// </summary>
        private void SetOrderersCombBox()
        {
            IOMOrderers orderersDB = new IOMOrderers();
            try
            {
                // m_Orderers is cleared and refilled here, and the combo values built below are
                // positions into it. It must keep this order while the combo is in use.
                m_Orderers.Clear();
                orderersDB.AddParameter("@DeleteFlg", CommonDefine.s_DeleteFlgOff);
                orderersDB.SelectAction(" Where DeleteFlg = @DeleteFlg Order By OrderCotegory ASC, DisplayOrder ASC", ref m_Orderers, true);
                List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
                list.Add(new KeyValuePair<int, string>(0, ""));
                for (int i = 0; i < m_Orderers.Count; i++)
                {
                    // Value i + 1 for the i-th orderer keeps 0 free for the blank entry; for
                    // example, the first orderer gets 1.
                    list.Add(new KeyValuePair<int, string>(i + 1, CommonMotions.OrderersNameUnion(m_Orderers[i]).Trim()));
                }
                ComboBoxAction.InitDataSetCombBox(cmbOrderers, list, true);
            }
            finally
            {
                orderersDB.close();
            }
        }

        /// <summary>
        /// 工事基本情報の表示（新規はログイン者が営業担当）
        /// </summary>
        private void DataDisplay()
        {
            IOConstructionBaseInfo baseDB = new IOConstructionBaseInfo();
            try
            {
                m_BaseInfo = new ConstructionBaseInfo();
                // With code 0 no query is made. If the query finds no row, the record is treated
                // as new and ConstructionCode is reset to 0, so saving allocates a fresh code.
                if (ConstructionCode == 0 || !baseDB.SelectAction(baseDB.CreatePrimarykeyString(ConstructionCode), ref m_BaseInfo, true))
                {
                    ConstructionCode = 0;
                    m_BaseInfo.ConstructionStatusFlg = 0;
                    m_BaseInfo.EstimateType = (int)ConstructionBaseInfo.EstimateTypeDef.Normal;
                    m_BaseInfo.SalesPersonCode = CommonMotions.LoginUserData.PersonCode;
                }
                lblConstructionCode.Text = (ConstructionCode == 0) ? "（新規）" : ConstructionCode.ToString();
                cmbStatus.SelectedValue = m_BaseInfo.ConstructionStatusFlg;
                cmbEstimateType.SelectedValue = m_BaseInfo.EstimateType;
                cmbSalesPerson.SelectedValue = m_BaseInfo.SalesPersonCode;
                cmbConstrPerson.SelectedValue = m_BaseInfo.ConstructionPersonCode;
                cmbConstructionType.SelectedValue = m_BaseInfo.ConstructionType;
                // FindIndex returns -1 when no orderer matches both category and code, which
                // becomes value 0 and selects the blank entry. A match at position 4 selects value
                // 5.
                cmbOrderers.SelectedValue = m_Orderers.FindIndex(x => x.OrderCotegory == m_BaseInfo.OrderersDivision && x.OrderersCode == m_BaseInfo.OrderersCode) + 1;
                // The stored value is clamped into the control's Minimum to Maximum range, since
                // assigning an out-of-range Value to a NumericUpDown throws. For example, with a
                // range of 0 to 100, a stored 150 shows as 100.
                numExpectedOrder.Value = Math.Max(numExpectedOrder.Minimum, Math.Min(numExpectedOrder.Maximum, m_BaseInfo.ExpectedOrder));
                // A negative stored price shows as 0.
                numOrdersPrice.Value = (decimal)Math.Max(0, m_BaseInfo.OrdersDecisionPrice);
                SetDate(dtpDeadline, m_BaseInfo.EstimatesSubmitDeadline);
                // The period pickers show ConstructionPeriodStart and ConstructionPeriodEnd, which
                // DataEntry sets equal to StartDate and EndDate.
                SetDate(dtpStartDate, m_BaseInfo.ConstructionPeriodStart);
                SetDate(dtpEndDate, m_BaseInfo.ConstructionPeriodEnd);

                // The three text boxes pair by position with the first three entries of
                // s_DetailNo. For a new record they keep whatever text they already hold.
                TextBox[] texts = new TextBox[] { txtConstructionName, txtOrderersName, txtPlace };
                for (int i = 0; i < texts.Length; i++)
                {
                    if (ConstructionCode != 0) texts[i].Text = FrmEstimatePrint.GetDetailString(ConstructionCode, s_DetailNo[i]);
                }
            }
            finally
            {
                baseDB.close();
            }
        }

        /// <summary>
        /// 日付の表示（未設定はチェックなし）
        /// </summary>
        private static void SetDate(DateTimePicker dtp, DateTime value)
        {
            // DateTime.MinValue is the stored marker for no date. Such a value leaves the picker
            // unchecked and its Value untouched, and GetDate turns it back into MinValue.
            dtp.Checked = value.Date != DateTime.MinValue.Date;
            if (dtp.Checked) dtp.Value = value.Date;
            else dtp.Checked = false;
        }

        /// <summary>
        /// 日付の取得（未設定はMinValue）
        /// </summary>
        private static DateTime GetDate(DateTimePicker dtp)
        {
            // An unchecked picker gives DateTime.MinValue, the marker SetDate reads; a checked one
            // drops the time part.
            return dtp.Checked ? dtp.Value.Date : DateTime.MinValue;
        }
        #endregion

        #region 登録
        /// <summary>
        /// 工事基本情報と明細を登録する
        /// </summary>
        private bool DataEntry()
        {
            IOConstructionBaseInfo baseDB = new IOConstructionBaseInfo();
            IOConstructionBaseInfoDetail detailDB = new IOConstructionBaseInfoDetail();
            IOMPersonInCharge personDB = new IOMPersonInCharge();
            try
            {
                // bNew is captured before ConstructionCode is overwritten, so the insert or update
                // choice and the failure reset below still know the record was new.
                bool bNew = (ConstructionCode == 0);
                if (bNew)
                {
                    // A result below 1 counts as failure and returns without a message. Year,
                    // period, request date and entry date are set only for new records, so an
                    // update keeps the stored ones.
                    ConstructionCode = baseDB.CreateNewCounstructionCode(CommonMotions.GetPeriodYear());
                    if (ConstructionCode < 1) return false;
                    m_BaseInfo.ConstructionCode = ConstructionCode;
                    m_BaseInfo.ConstructionYear = CommonMotions.SystemMasterData.ConstrYear;
                    m_BaseInfo.ConstructionPeriod = CommonMotions.SystemMasterData.BusinessPeriod;
                    m_BaseInfo.RequestedDate = DateTime.Today;
                    m_BaseInfo.EntryDate = DateTime.Now;
                }
                m_BaseInfo.ConstructionStatusFlg = CommonMotions.cnvInt(cmbStatus.SelectedValue);
                m_BaseInfo.EstimateType = CommonMotions.cnvInt(cmbEstimateType.SelectedValue);
                m_BaseInfo.SalesPersonCode = CommonMotions.cnvInt(cmbSalesPerson.SelectedValue);
                // Department codes are looked up from the chosen persons on every save, so a blank
                // person gives department 0.
                m_BaseInfo.SalesDepCode = GetPersonDepartment(personDB, m_BaseInfo.SalesPersonCode);
                m_BaseInfo.ConstructionPersonCode = CommonMotions.cnvInt(cmbConstrPerson.SelectedValue);
                m_BaseInfo.ConstrDepCode = GetPersonDepartment(personDB, m_BaseInfo.ConstructionPersonCode);
                m_BaseInfo.ExpectedOrder = (int)numExpectedOrder.Value;
                m_BaseInfo.ConstructionType = CommonMotions.cnvInt(cmbConstructionType.SelectedValue);
                int orderer = CommonMotions.cnvInt(cmbOrderers.SelectedValue);
                // Same plus-one mapping as the combo: value 0 stores division and code 0; value n
                // reads m_Orderers[n - 1].
                m_BaseInfo.OrderersDivision = (orderer > 0) ? m_Orderers[orderer - 1].OrderCotegory : 0;
                m_BaseInfo.OrderersCode = (orderer > 0) ? m_Orderers[orderer - 1].OrderersCode : 0;
                // The tax-included price is recomputed only when the entered price differs from
                // the stored one, so an unchanged price keeps its earlier tax amount. For example,
                // 100000 at a rate of 10 gives cnvRound(100000 * 1.1), which is 110000.
                if (m_BaseInfo.OrdersDecisionPrice != (double)numOrdersPrice.Value)
                {
                    // 税込は受注金額変更と同じく現在の消費税率で求める
                    m_BaseInfo.OrdersDecisionPrice = (double)numOrdersPrice.Value;
                    m_BaseInfo.OrdersDecisionPriceInTax = CommonMotions.cnvRound(m_BaseInfo.OrdersDecisionPrice * (1 + CommonMotions.AdaptationConsumptionTax(DateTime.Now) / 100));
                }
                m_BaseInfo.EstimatesSubmitDeadline = GetDate(dtpDeadline);
                m_BaseInfo.StartDate = GetDate(dtpStartDate);
                m_BaseInfo.EndDate = GetDate(dtpEndDate);
                // 工期（予算・注文書・手持ち工事が読む）は納品書記載工期と同じ日
                m_BaseInfo.ConstructionPeriodStart = m_BaseInfo.StartDate;
                m_BaseInfo.ConstructionPeriodEnd = m_BaseInfo.EndDate;
                m_BaseInfo.UpdateDate = DateTime.Now;

                // The base and detail tables use separate connections, each with its own
                // transaction, and both are rolled back or committed together below.
                baseDB.connect();
                baseDB.beginTran();
                detailDB.connect();
                detailDB.beginTran();
                bool bResult = bNew ? baseDB.InsertAction(m_BaseInfo, false)
                                    : baseDB.UpdateAction(baseDB.CreatePrimarykeyString(ConstructionCode), m_BaseInfo, false);
                // strings lines up index by index with s_DetailNo: the three text boxes first,
                // then the sales and construction department names looked up from the codes set
                // above.
                string[] strings = new string[] { txtConstructionName.Text, txtOrderersName.Text, txtPlace.Text,
                                                  GetDepartmentName(m_BaseInfo.SalesDepCode), GetDepartmentName(m_BaseInfo.ConstrDepCode) };
                // Each detail row is replaced by deleting its key and inserting it again, which
                // works whether or not the row exists. Because bResult is in the loop condition,
                // the loop stops at the first failed step and is skipped if the base row failed.
                for (int i = 0; i < s_DetailNo.Length && bResult; i++)
                {
                    ConstructionBaseInfoDetail detail = new ConstructionBaseInfoDetail();
                    detail.ConstructionCode = ConstructionCode;
                    detail.DetailNo = (int)s_DetailNo[i];
                    detail.DetailString = strings[i];
                    bResult = detailDB.DeleteAction(detailDB.CreatePrimarykeyString(ConstructionCode, detail.DetailNo), false)
                              && detailDB.InsertAction(detail, false);
                }
                if (!bResult)
                {
                    // On failure both transactions roll back, and a new record's code returns to
                    // 0. The next attempt then allocates a fresh code instead of updating a row
                    // that was never stored.
                    baseDB.rollback();
                    detailDB.rollback();
                    if (bNew) ConstructionCode = 0;
                    MessageBox.Show("工事情報の登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                baseDB.commit();
                detailDB.commit();
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged and reported as failure with no message box; the caller
                // only sees the form stay open.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // All three connections are closed on every path, including early returns.
                baseDB.close();
                detailDB.close();
                personDB.close();
            }
        }

        /// <summary>
        /// 担当者の所属部署
        /// </summary>
        private static int GetPersonDepartment(IOMPersonInCharge personDB, int PersonCode)
        {
            PersonInChargeMaster rec = new PersonInChargeMaster();
            // Returns 0 when no person is chosen (code below 1) or the person is not found. The
            // short-circuit skips the query for 0.
            if (PersonCode < 1 || !personDB.SelectAction(personDB.CreatePrimarykeyString(PersonCode), ref rec, true)) return 0;
            return rec.DepartmentCode;
        }

        /// <summary>
        /// 部署名
        /// </summary>
        private static string GetDepartmentName(int DepartmentCode)
        {
            IOMDepartment depDB = new IOMDepartment();
            DepartmentMaster rec = new DepartmentMaster();
            // Returns an empty string for a code below 1 or an unknown department, so the detail
            // row is still written, just blank.
            if (DepartmentCode < 1 || !depDB.SelectAction(depDB.CreatePrimarykeyString(DepartmentCode), ref rec, true)) return string.Empty;
            return rec.DepartmentString;
        }
        #endregion
    }
}
