/*
 * Loads a construction job and builds its purchase-order entry screen. InitFormLoad reads the job
 * and type records, then gets the order targets either from stored approval details (m_DirectFlg)
 * or from a modal FrmOrderEntryList. It then fills the header and either loads stored orders or
 * builds new pages. m_DetailList passes data between these steps: each entry is an object[] whose
 * [0] is the job code, [3] the company code, [6] the source job code and [12] the order number,
 * and the later steps take the whole order's key from its first entry. New pages are built one per
 * company from ledger rows, each ending in a statutory welfare line whose rate share is taken out
 * of the other lines. After loading, an existing approval can lock the screen read-only, and one
 * shared construction budget form is opened beside it.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;

#endregion

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmPurchaseOrderEntry : Form
    {
        #region Form プロパティ　＆ メンバ変数定義

        #region メンバ変数定義

        private const string s_TermsTitle1 = "発注条件";
        private const string s_TermsTitle2 = "施工指示事項";

        private const string s_TermsTitleGrid1 = "条　　　件";
        private const string s_TermsTitleGrid2 = "指　示　事　項";

        private const double s_CashRate = 100.0;

        /// <summary>
        /// Set true in InitDataLoad when a new order is built, and reset to false at the end of
        /// InitFormLoad once the load sequence has run.
        /// </summary>
        private bool m_bChengeAns = false;
        /// <summary>
        /// Job key for every lookup in this form: base info, header details, ledger rows, approval
        /// state and the budget form. GetBaseInfoData reads it first, so it has to be set before
        /// InitFormLoad runs.
        /// </summary>
        private int m_ConstructionCode;
        /// <summary>
        /// Order management number for this screen. It is read from element [12] of the first
        /// m_DetailList entry. A value of 0 marks a new order and is replaced in SetApprovalOrderNo
        /// by the stored maximum plus one. It keys the approval check and the approval panel.
        /// </summary>
        private int m_OrderNo;

        private FrmImage m_frmInputImage;

        /// <summary>Mono で動いている</summary>
        private static readonly bool s_OnMono = Type.GetType("Mono.Runtime") != null;

        private object m_ActiveControl = null;
        /// <summary>
        /// When true the whole screen is made read-only and the budget form opens with the same
        /// lock. It may arrive true from the caller or be set in InitDataLoad by an existing
        /// approval.
        /// </summary>
        private bool m_EditLock = false;
        /// <summary>
        /// Chooses where the order targets come from: true reads stored approval details through
        /// SetOrderEntryList, false asks the user through FrmOrderEntryList.
        /// </summary>
        private bool m_DirectFlg = false;
        /// <summary>
        /// Passed on to FrmOrderEntryList only when true; a false value leaves that form's own
        /// setting untouched.
        /// </summary>
        private bool m_NewApprovalFlg = false;
        /// <summary>
        /// Forwarded to FrmOrderEntryList and to CreateProcessContextMenu.
        /// </summary>
        private bool m_SubForm = false;
        private bool m_ParentEnd = false;
        /// <summary>
        /// Set together with m_EditLock when an approval record already exists for this job and
        /// order number.
        /// </summary>
        private bool m_bApprovalLock = false;
        /// <summary>
        /// True when no stored order data was found and the pages were built from ledger rows. It
        /// hides both delete buttons.
        /// </summary>
        private bool m_bCreateNewData = false;
        private bool m_InDataChange = false;

        private FrmHelp helpfrm;

        private System.ComponentModel.IContainer components;
        private Label label1;
        private Panel panel1;
        private Label label17;
        private Label label16;
        private Label lblConstructionCodelabel;
        private Label label3;
        private Label lblLabel03;
        private Label lblLabel02;
        private Label label14;
        private Label label9;
        private Label label5;
        private Label lblLabel04;
        private Panel panel2;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private Label label4;
        private Button btnDataDelete;
        private Button btnDataEntry;
        private Button btnEnd;
        private TabPage tabPage1;
        private TabControl TabCollections;
        private Panel pnlApproval;
        private Label lblApprovalCount;
        private Button btnPetition;
        private Button btnApproval;
        private Button btnApprovalList;
        private Label lblLabel01;
        private Button btnOtherProc;
        private Panel pnlApprovalButton;
        private Button btnOnApproval;
        private Button btnNotApproval;
        private Button btnOnHold;
        private Button btnInputImage;
        private Panel panel3;
        private GroupBoxEx groupBox3;
        private Label label40;
        private TextBox txtBoxR013;
        private Label label39;
        private Label label38;
        private TextBox txtBoxR010;
        private Label label37;
        private TextBox txtBoxR009;
        private Label label36;
        private Label label34;
        private TextBox txtBoxR008;
        private Label label33;
        private TextBox txtBoxR007;
        private Label label32;
        private TextBox txtBoxR006;
        private Label label31;
        private TextBox txtBoxR005;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
        private Label label30;
        private Label label35;
        private Label label29;
        private TextBox txtBoxR004;
        private TextBox txtBoxR003;
        private CheckBox chkBox1;
        private TextBox txtBoxR012;
        private Label label23;
        private Label label24;
        private TextBox txtBoxR011;
        private Label label25;
        private Label label26;
        private GroupBoxEx groupBox2;
        private TextBox txtBoxS004;
        private Label label10;
        private Label label12;
        private TextBox txtBoxS003;
        private Label label7;
        private Label label6;
        private RadioButton radioButton3;
        private RadioButton rdB1;
        private Label lbl001;
        private Label lbl003;
        private Label label18;
        private TextBox txtBoxS001;
        private Label lbl002;
        private GroupBoxEx groupBox4;
        private DataGridViewEX dgvTerms;
        private GroupBoxEx groupBox1;
        private Label label13;
        private TextBox textBoxS002;
        private Label label2;
        private Label label21;
        private Button btnDispDown;
        private Button btnDispUp;
        private DataGridViewEX dgvAllDisplay;
        private Label label15;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private GroupBoxEx groupBox5;
        private TextBox textBox3;
        private Label label20;
        private Label label19;
        private Label label22;
        private ComboBoxEX comboBox1;
        private ComboBoxEX comboBox2;
        private Button btnPageDelete;
        private Button btnChangeCompany;
        private Label lblFixComment;
        private Button button1;
        private Button btnLineDelete;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn Column15;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn ColDataFlg;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private Button btnHelp;
        private TextBox txtlabel11;
        private TextBox txtlabel8;
        private Label lblCellTotal;

        #endregion

        #endregion

        #region 画面制御

        #region Form Action

        /// <summary>
        /// システムメイン　FormLoadイベント
        /// </summary>
        private void InitFormLoad()
        {
            // Any exception in the load sequence is only logged; the form stays open in whatever
            // state it had reached.
            try
            {
                // 工事基本情報取得
                if (GetBaseInfoData() == false)
                {
                    // 基本情報が取得できない場合は終了
                    MessageBox.Show("工事基本情報が存在しません", "エラー表示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // Without base info none of the later steps can run, because the header, the
                    // type record and the order key all depend on it. The return is needed because
                    // Close does not end this method.
                    Close();
                    return;
                }
                // 共通表示設定
                SetDisplayObject();

                if (m_DirectFlg == true)
                {
                    // 追加画面からの呼び出し
                    SetOrderEntryList();
                }
                else
                {
                    // 発注書作成対象選択呼び出し
                    if (DispOrderEntryList() == false)
                    {
                        // A Cancel or a failure in the selection dialog ends this screen before
                        // anything is loaded.
                        Close();
                        return;
                    }
                }
                SetInitProductstyle();

                // InitDataLoad reads m_DetailList[0] and m_OrderNo, so it must follow the target
                // selection above. A direct call that found no approval rows leaves the list
                // empty; the new-order steps then return false or log an exception.
                InitDataLoad();
                // Mono raises Shown before ShowDialog's modal loop starts, and that loop disables
                // every form then open: under Mono the budget screen is made from the loop, as .NET
                // does.
                if (s_OnMono) BeginInvoke((MethodInvoker)(() => { InitOtherForm(); Activate(); }));
                else { InitOtherForm(); Activate(); }
                // Cleared last, after InitDataLoad may have set it for a newly built order.
                m_bChengeAns = false;
            }
            catch (Exception error)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), error.Message);
            }
        }

        /// <summary>
        /// 基本情報取得
        /// </summary>
        /// <returns></returns>
        private bool GetBaseInfoData()
        {
            //更新情報
            var IO_ConstructionBaseInfo = new IOConstructionBaseInfo();
            var IO_MConstructionType = new IOMConstructionType();

            try
            {
                // 該当工事の基本情報をSelect
                var strSQL = new StringBuilder();
                // Loads the job record into m_ConstructionBaseInfo first, because the type lookup
                // below needs its ConstructionType.
                strSQL.Append(IO_ConstructionBaseInfo.CreatePrimarykeyString(m_ConstructionCode));
                if (IO_ConstructionBaseInfo.SelectAction(strSQL.ToString(), ref m_ConstructionBaseInfo, true) == false)
                {
                    //取得失敗
                    return false;
                }
                // 工事種別情報をSelect
                strSQL.Clear();
                strSQL.Append(IO_MConstructionType.CreatePrimarykeyString(m_ConstructionBaseInfo.ConstructionType));
                // Fills m_ConstructionType. A missing type counts as a failure, just like a
                // missing job.
                if (IO_MConstructionType.SelectAction(strSQL.ToString(), ref m_ConstructionType, true) == false)
                {
                    //取得失敗
                    return false;
                }
                return true;
            }
            catch (Exception error)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), error.Message);
                // Exceptions are reported as false, so InitFormLoad shows its missing-data message
                // and closes.
                return false;
            }
            finally
            {
                // Both IO objects are closed on every path: success, failed select or exception.
                IO_ConstructionBaseInfo.close();
                IO_ConstructionBaseInfo = null;
                IO_MConstructionType.close();
                IO_MConstructionType = null;
            }
        }

        /// <summary>
        ///  表示オブジェクト設定メソッド
        /// </summary>
        private void SetDisplayObject()
        {
            // ラベル
            m_DspLabelCtrl[0] = lblLabel01;
            // The slot order is fixed by DispHeader: 0 job code, 1 job name, 2 joined place text,
            // 3 person in charge, 4 type name. Slots 5 and 6 are filled here but DispHeader does
            // not write them.
            m_DspLabelCtrl[1] = lblLabel02;
            m_DspLabelCtrl[2] = lblLabel03;
            m_DspLabelCtrl[3] = lblLabel04;
            m_DspLabelCtrl[4] = label17;
            m_DspLabelCtrl[5] = txtlabel8;
            m_DspLabelCtrl[6] = txtlabel11;
            // 法定福利費
            lblFixComment.Text = string.Format("※金額変更時の{0}は{1}％で自動計算されます。", s_StatutoryWelfareName,
                CommonMotions.SystemMasterData.StatutoryWelfareRate.ToString("0.0"));

            // 決裁パネル
            m_ApplPnlList.Add(pnlApproval);
            // Both approval panels go into m_ApplPnlList, which CtrlConstrAppPanel receives at the
            // end of InitDataLoad. InitFormLoad calls this method once, so the panels are added
            // once.
            m_ApplPnlList.Add(pnlApprovalButton);
        }

        /// <summary>
        /// 発注書作成対象選択画面
        /// </summary>
        private void SetOrderEntryList()
        {
            // Builds m_DetailList from the stored approval detail rows for this job, the order
            // approval division and m_OrderNo. No selection dialog is shown on this path.
            var IO_ProcessApprovalDetail = new IOProcessApprovalDetail();
            try
            {
                // 発注リストの取得
                if (m_DetailList.Count > 0) return;
                // A list that is already filled is kept as it stands by the return just above, so
                // this code only fills an empty list.
                var strSQL = new StringBuilder();
                strSQL.Append(IO_ProcessApprovalDetail.CreatePrimarykeyString(m_ConstructionCode,
                    (int) CommonDefine.ExecApprovaryDiv.Order, m_OrderNo, 0));
                // Rows arrive sorted by order number, so the first entry, which later steps use as
                // the order key, is the lowest one.
                strSQL.Append(" ORDER BY ORDERNO");
                var ProcessApprovalList = new List<ProcessApprovalDetail>();
                // When the select fails the list stays empty and the later steps find no targets.
                if (IO_ProcessApprovalDetail.SelectAction(strSQL.ToString(), ref ProcessApprovalList, true) == false)
                {
                    // 取得データなし
                    return;
                }
                // 前回追加画面で指定されたデータを元に編集する
                m_DetailList.Clear();
                foreach (var Dr in ProcessApprovalList)
                {
                    // Each entry is a fourteen-element object[] in the layout that the rest of the
                    // form reads by index. Only the job code [0], source code [6], link code [10],
                    // order number [12] and write time [13] carry data here; the company code [3]
                    // is 0.
                    m_DetailList.Add(new object[]
                    {
                        m_ConstructionCode, //[0]工事番号
                        string.Empty, //[1]工種コード ※無し
                        string.Empty, //[2]工種名 ※無し
                        0, //[3]会社コード ※無し
                        string.Empty, //[4]会社名 ※無し
                        0, //[5]発注先コード ※無し
                        m_ConstructionCode, //[6]見積工事番号
                        0, //[7]見積作成元
                        string.Empty, //[8]見積書管理番号 ※無し
                        0, //[9]統合タイプ
                        Dr.LinkCode, //[10]表示リンクコード
                        0, //[11]リンク工事番号 ※未使用
                        m_OrderNo, //[12]発注管理番号
                        DateTime.Now //[13]レコード書込み時刻
                    });
                }
            }
            catch (Exception error)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), error.Message);
            }
            finally
            {
                IO_ProcessApprovalDetail.close();
                IO_ProcessApprovalDetail = null;
            }
        }

        /// <summary>
        /// 発注書作成対象画面立ち上がり
        /// </summary>
        private bool DispOrderEntryList()
        {
            var frm = new FrmOrderEntryList();
            // This form is hidden while the modal selection runs and is shown again in finally on
            // every path, including Cancel and exceptions.
            Hide();
            try
            {
                // The list form receives this form through OrderFrm. On any result other than
                // Cancel, the code below expects m_DetailList to hold at least one entry.
                frm.OrderFrm = this;
                frm.SubForm = m_SubForm;
                frm.ConstructionCode = m_ConstructionCode;
                if (m_NewApprovalFlg) frm.NewApprovalFlg = m_NewApprovalFlg;

                frm.ShowDialog();

                if (frm.ComplateFlg == DialogResult.Cancel)
                {
                    //中止
                    return false;
                }
                // An empty list makes this index throw; the exception is logged and reported as
                // false, so the load stops.
                var ProcessApprovalData = (object[]) m_DetailList[0];

                m_OrderNo = CommonMotions.cnvInt(ProcessApprovalData[12]);

                return true;
            }
            catch (Exception error)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), error.Message);

                return false;
            }
            finally
            {
                Show();
                // The dialog is disposed once its result and the list have been read.
                frm.Dispose();
                frm = null;
            }
        }

        /// <summary>
        /// 地方以下の機能調整
        /// </summary>
        private void SetInitProductstyle()
        {
            try
            {
                // Only the Gosei, GoseiNet and Chihou product types change the screen. For them
                // the sample-text print option (label4, panel2) and image attachment are hidden;
                // any other type keeps all three visible.
                switch (ProductDefine.ProductType)
                {
                    case (int) ProductTypeDefine.ProductTypeValue.Gosei:
                    case (int) ProductTypeDefine.ProductTypeValue.GoseiNet:
                    case (int) ProductTypeDefine.ProductTypeValue.Chihou:

                        // 文例印刷項目取消
                        label4.Visible = false;
                        panel2.Visible = false;
                        // イメージ添付取消
                        btnInputImage.Visible = false;

                        break;
                }
            }
            catch (Exception error)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), error.Message);
            }
        }

        /// <summary>
        /// 画面表示初期データ取込
        /// </summary>
        private void InitDataLoad()
        {
            try
            {
                // ヘッダ部分の表示
                DispHeader();
                // Reset at the start, so a true value afterwards means this call built the pages
                // itself.
                m_bCreateNewData = false;
                // 指定の明細から発注書入力データを作成
                if (SetPurchaseOrderData() == false)
                {
                    // The result of CreateNewOrderData is not checked; the order number below is
                    // settled either way.
                    CreateNewOrderData();
                    // 新規なので発注書管理番号の決定
                    SetApprovalOrderNo();
                    m_bCreateNewData = true;
                    m_bChengeAns = true;
                }
                if (m_bCreateNewData == true)
                {
                    // 削除処理非表示
                    btnPageDelete.Visible = false;
                    btnDataDelete.Visible = false;
                }
                // Page deletion is offered only when at least two pages exist, so this button can
                // never remove the last page.
                if (m_TabPageList.Count < 2)
                {
                    // 削除処理非表示
                    btnPageDelete.Visible = false;
                }
                // 決裁情報設定
                if (ClsCommonApproval.CheckProcessApproval(m_ConstructionCode,
                    (int) CommonDefine.ExecApprovaryDiv.Order, m_OrderNo))
                {
                    // An existing approval for this job's order number locks editing even when the
                    // caller did not ask for a lock.
                    m_bApprovalLock = true;
                    m_EditLock = true;
                }
                // m_EditLock may also come true from the caller, so this one check covers both
                // sources.
                if (m_EditLock == true)
                {
                    // 全面 ReadOnly 表示
                    DisplayReadOnly();
                }
                // 他の情報を設定
                CreateProcessContextMenu(m_SubForm);
                // 決裁情報を設定
                ClsCommonApproval.CtrlConstrAppPanel((int) CommonDefine.ExecApprovaryDiv.Order, m_ConstructionCode,
                    m_OrderNo, m_ApplPnlList);
            }
            catch (Exception error)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), error.Message);
            }
        }

        /// <summary>
        /// ヘッダー部
        /// </summary>
        private void DispHeader()
        {
            //発注
            var IOConstructionBaseInfoDetails = new IOConstructionBaseInfoDetail();
            var IOPersonInCharges = new IOMPersonInCharge();
            var IOConstructionTypes = new IOMConstructionType();
            var IOPurchaseOrders = new IOPurchaseOrder();
            try
            {
                // Fills the header slots prepared by SetDisplayObject, in order. If the job-name
                // detail is missing the method returns at once, leaving slots 1 to 4 and the
                // sheet-type radio unset; finally still closes every IO object.
                m_DspLabelCtrl[0].Text = CommonMotions.cnvStringCodeFromInt(m_ConstructionBaseInfo.ConstructionCode,
                    "-", 8);
                var strSQL = new StringBuilder();
                strSQL.Append(IOConstructionBaseInfoDetails.CreatePrimarykeyString(m_ConstructionCode,
                    (int) ConstructionBaseInfoDetail.DataNoDef.ConstructionName));
                ConstructionBaseInfoDetail constructionBaseInfoDetail = new ConstructionBaseInfoDetail();
                if (IOConstructionBaseInfoDetails.SelectAction(strSQL.ToString(), ref constructionBaseInfoDetail,
                    true) == false) return;
                m_DspLabelCtrl[1].Text = constructionBaseInfoDetail.DetailString;
                strSQL.Clear();
                // Starts from the base key with detail number 0, then narrows it to the three
                // place-related detail numbers. Order By DetailNo fixes the order in which their
                // strings are joined.
                strSQL.Append(IOConstructionBaseInfoDetails.CreatePrimarykeyString(m_ConstructionCode, 0));
                strSQL.AppendFormat(" And (DetailNo = {0} Or DetailNo = {1} Or DetailNo = {2})",
                    (int) ConstructionBaseInfoDetail.DataNoDef.ConstructionPlace1,
                    (int) ConstructionBaseInfoDetail.DataNoDef.PlaceZipCode,
                    (int) ConstructionBaseInfoDetail.DataNoDef.ConstructionPlace2);
                strSQL.Append(" Order By DetailNo");
                var constructionBaseInfoDetails = new List<ConstructionBaseInfoDetail>();
                // The select result is not checked: no rows simply give an empty place line.
                IOConstructionBaseInfoDetails.SelectAction(strSQL.ToString(), ref constructionBaseInfoDetails, true);
                string address = string.Empty;
                foreach (var data in constructionBaseInfoDetails)
                    address += data.DetailString;
                m_DspLabelCtrl[2].Text = address;
                strSQL.Clear();
                strSQL.Append(IOPersonInCharges.CreatePrimarykeyString(m_ConstructionBaseInfo.ConstructionPersonCode));
                PersonInChargeMaster persons = new PersonInChargeMaster();
                // A failed person lookup is not checked either; slot 3 then shows whatever
                // PersonName the empty object holds.
                IOPersonInCharges.SelectAction(strSQL.ToString(), ref persons, true);
                m_DspLabelCtrl[3].Text = persons.PersonName;
                strSQL.Clear();
                // The sheet type comes from the first purchase order row found for this key.
                // OrderSheetType 0 selects radioButton1, any other value selects radioButton2, and
                // no row at all defaults to radioButton1.
                strSQL.Append(IOPurchaseOrders.CreatePrimarykeyString(m_ConstructionBaseInfo.ConstructionPersonCode,
                    0));
                var purchaseOrders = new List<PurchaseOrder>();
                IOPurchaseOrders.SelectAction(strSQL.ToString(), ref purchaseOrders, true);
                PurchaseOrder Order = new PurchaseOrder();
                if (purchaseOrders.Count != 0)
                {
                    if (purchaseOrders[0].OrderSheetType == 0)
                    {
                        radioButton1.Checked = true;
                    }
                    else
                    {
                        radioButton2.Checked = true;
                    }
                }
                else
                {
                    radioButton1.Checked = true;
                }
                strSQL.Clear();
                strSQL.Append(IOConstructionTypes.CreatePrimarykeyString(m_ConstructionBaseInfo.ConstructionType));
                var constructionTypes = new ConstructionTypeMaster();
                IOConstructionTypes.SelectAction(strSQL.ToString(), ref constructionTypes, true);
                // Slot 4 shows the type name from a second lookup of the job's construction type.
                m_DspLabelCtrl[4].Text = constructionTypes.NameString;

                PurchaseOrder data22 = new PurchaseOrder();
                // SetStEdDate receives a new, empty PurchaseOrder rather than a loaded row.
                SetStEdDate(data22);
            }
            catch (Exception error)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), error.Message);
            }
            finally
            {
                IOConstructionBaseInfoDetails.close();
                IOConstructionBaseInfoDetails = null;
                IOPersonInCharges.close();
                IOPersonInCharges = null;
                IOConstructionTypes.close();
                IOConstructionTypes = null;
                IOPurchaseOrders.close();
                IOPurchaseOrders = null;
            }
        }

        /// <summary>
        /// 発注順序決定
        /// </summary>
        private void SetApprovalOrderNo()
        {
            var IO_ProcessApporval = new IOProcessApproval();
            try
            {
                // A non-zero [12] means the order already has a number, and that number is kept.
                var ProcessApprovalData = (object[]) m_DetailList[0];

                m_OrderNo = CommonMotions.cnvInt(ProcessApprovalData[12]);
                if (m_OrderNo == 0)
                {
                    // 新規登録の場合決裁情報から発注管理番号を作成し付与する
                    m_OrderNo =
                        IO_ProcessApporval.SelectMaxOrderNoCount(
                            IO_ProcessApporval.CreatePrimarykeyString(m_ConstructionCode,
                                (int) CommonDefine.ExecApprovaryDiv.Order), true);
                    // A new order takes the next number after the highest one stored for this
                    // job's order approvals; for example, a maximum of 3 gives 4.
                    m_OrderNo++;
                }
            }
            catch (Exception error)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), error.Message);
            }
            finally
            {
                IO_ProcessApporval.close();
                IO_ProcessApporval = null;
            }
        }

        /// <summary>
        /// データ取得SQL編集
        /// </summary>
        private void CreateNewDataSQL(ref StringBuilder strSQL)
        {
            try
            {
                // Every filter except the company list comes from the first entry: [0] for the job
                // code and [6] for the source code.
                var ProcessApprovalData = (object[]) m_DetailList[0];

                // Clear discards whatever the caller passed in. An exception before this point,
                // from an empty list, leaves the builder unchanged.
                strSQL.Clear();
                strSQL.AppendFormat(" WHERE CONSTRUCTIONCODE = {0}", CommonMotions.cnvInt(ProcessApprovalData[0]));
                strSQL.AppendFormat(" AND SOURCECODE = {0}", CommonMotions.cnvInt(ProcessApprovalData[6]));
                // Only ledger rows with PurchaseOrderFlg 0 are selected.
                strSQL.AppendFormat(" AND PurchaseOrderFlg = {0}", 0);
                // Person rows (salaries) carry a person code that can equal a company code; the
                // order list leaves them out, and so does the order.
                strSQL.Append(" AND COMPANYTYPE != @PersonType");

                // @PersonType is only named in the text. The caller must add that parameter to the
                // IO object before the select, as CreateNewOrderData does.
                strSQL.Append(" AND (");

                var bFirst = true;
                // Every entry adds one COMPANYCODE term joined by OR; for example, codes 12 and 30
                // give " AND ( COMPANYCODE = 12 OR COMPANYCODE = 30)". Duplicate codes only repeat
                // a term.
                foreach (object[] ProcessData in m_DetailList)
                {
                    var nCompanyCode = CommonMotions.cnvInt(ProcessData[3]);
                    if (!bFirst) strSQL.Append(" OR");
                    strSQL.AppendFormat(" COMPANYCODE = {0}", nCompanyCode);
                    bFirst = false;
                }
                strSQL.Append(")");
                // Sorting by company keeps each company's rows together. CreateNewOrderData relies
                // on this, because it starts a new page at every change of company code.
                strSQL.Append(" ORDER BY COMPANYCODE");
            }
            catch (Exception error)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), error.Message);
            }
        }

        /// <summary>
        /// 新規発注書データ作成
        /// </summary>
        private bool CreateNewOrderData()
        {
            var OrderDetail = new IOConstructionLedgerDetail();
            var PurchaseOrders = new IOPurchaseOrder();
            try
            {
                // An empty target list returns false before any query is built.
                if (m_DetailList.Count == 0) return false;
                var strSQL = new StringBuilder();
                CreateNewDataSQL(ref strSQL);
                // Supplies the value for the @PersonType placeholder written by CreateNewDataSQL;
                // without it the select cannot bind that name.
                OrderDetail.AddParameter("@PersonType", (int)ConstructionLedgerDetail.CompanyTypeDef.Person);
                var OrderDetails = new List<ConstructionLedgerDetail>();
                if (OrderDetail.SelectAction(strSQL.ToString(), ref OrderDetails, true) == false) return false;

                // A failed select or no matching rows returns false with the screen unchanged. The
                // cover tab is removed only after rows are known to exist.
                if (OrderDetails.Count == 0) return false;
                // 扉ページの消去
                TabCollections.TabPages.RemoveAt(0);
                // 入力ページの作成
                var ProcessApprovalData = (object[]) m_DetailList[0];
                var nTanka = CommonMotions.cnvInt(ProcessApprovalData[14]);

                // TabSeqNoの取得
                var nTabSeqNo = PurchaseOrders.SelectMaxSeqNoCount(
                    PurchaseOrders.CreatePrimarykeyString(m_ConstructionCode, 0), true);

                // nTabSeqNo starts at the highest stored sequence number for this job and is used
                // for CreateNewPage and the page label; nWorkSeqNo runs one ahead to give each
                // page its SeqNo. With a maximum of 5 and rows for companies A, A, B, page A gets
                // 5 and SeqNo 6, and page B gets 6 and SeqNo 7.
                var nWorkSeqNo = nTabSeqNo;

                //------------------
                // ページ単位作成
                //------------------
                {
                    // bDefFlg marks the first row, which only opens the first group.
                    var bDefFlg = true;
                    var nOldCompanyCode = 0;
                    double fTotalPrice = 0;
                    var OrderDetailOne = new List<ConstructionLedgerDetail>();
                    foreach (var OrderDetailList in OrderDetails)
                    {
                        if (bDefFlg)
                        {
                            nOldCompanyCode = OrderDetailList.CompanyCode;
                            fTotalPrice = OrderDetailList.ExecutionAmount;
                            OrderDetailOne.Add(OrderDetailList);
                            bDefFlg = false;
                        }
                        else
                        {
                            // A change of company closes the collected group as one page; the
                            // current row then starts the next group.
                            if (nOldCompanyCode != OrderDetailList.CompanyCode)
                            {
                                //page作成
                                var PurchaseOrderInputPage = new PurchaseOrderInputPage();
                                CreateNewPage(ref PurchaseOrderInputPage, nTabSeqNo, 0);
                                m_TabPageList.Add(PurchaseOrderInputPage);
                                SetInitcmbPersonInCharge(PurchaseOrderInputPage);
                                PurchaseOrderInputPage.SeqNo = ++nWorkSeqNo;
                                // 明細一式セット
                                SetConstructionBudget(PurchaseOrderInputPage, OrderDetailOne, nTabSeqNo);

                                nTabSeqNo++;
                                // Clearing is safe because SetConstructionBudget has already
                                // copied the rows into that page's grid, and the same list is
                                // reused for the next company.
                                OrderDetailOne.Clear();
                                nOldCompanyCode = OrderDetailList.CompanyCode;
                                fTotalPrice = 0.0f;
                            }
                            OrderDetailOne.Add(OrderDetailList);
                            fTotalPrice = fTotalPrice + OrderDetailList.ExecutionAmount;
                        }
                    }

                    //page作成
                    var PurchaseOrderInputPage2 = new PurchaseOrderInputPage();
                    // The last group never meets a company change inside the loop, so its page is
                    // built here. Because OrderDetails is not empty, this group always holds at
                    // least one row.
                    CreateNewPage(ref PurchaseOrderInputPage2, nTabSeqNo, 0);
                    m_TabPageList.Add(PurchaseOrderInputPage2);
                    PurchaseOrderInputPage2.SeqNo = ++nWorkSeqNo;
                    // 明細一式セット
                    SetConstructionBudget(PurchaseOrderInputPage2, OrderDetailOne, nTabSeqNo);
                    nTabSeqNo++;

                    var eArgs = new EventArgs();
                    // Runs radioButton1's CheckedChanged handler directly once all pages exist,
                    // because DispHeader set the radio state before any of these pages were built.
                    radioButton1_CheckedChanged(radioButton1, eArgs);
                }
                return true;
            }
            catch (Exception error)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), error.Message);
                return false;
            }
            finally
            {
                // Both IO objects are closed whether pages were built, nothing matched or an
                // exception occurred.
                OrderDetail.close();
                OrderDetail = null;
                PurchaseOrders.close();
                PurchaseOrders = null;
            }
        }

        /// <summary>
        /// 各ページへ明細の一式処理項目セット
        /// </summary>
        private bool SetConstructionBudget(PurchaseOrderInputPage inputpage, List<ConstructionLedgerDetail> DetailList,
            int PageCount)
        {
            try
            {
                // The page's company, tab text and name field come from the first row, so the
                // caller must pass a non-empty list holding one company's rows. An empty list
                // throws here and returns false.
                inputpage.OrderCompanyCode = DetailList[0].CompanyCode;
                inputpage.EntryTab.Text = DetailList[0].CompanyName;
                inputpage.PageValueItem[3].Text = DetailList[0].CompanyName;
                // The page label is the job code followed by the one-based page number in three
                // digits; for example, job 1200 with PageCount 0 gives "1200-001".
                inputpage.PageValueItem[2].Text = string.Format("{0}-{1}", m_ConstructionCode, (PageCount + 1).ToString("000"));

                var Linecnt = 0;
                double TotalPrice = 0;
                var nSourceCode = 0;
                var nSourceLine = 0;

                var Group1DataGidView = inputpage.Group1DataGridView;

                foreach (var Data in DetailList)
                {
                    // Stops while one grid row is still free for the welfare line. With RowCount
                    // 10, at most 9 detail rows (indexes 0 to 8) are copied; any further rows are
                    // left out of both the page and its total.
                    if (Linecnt > Group1DataGidView.RowCount - 2) break;
                    var GridLine = Group1DataGidView.Rows[Linecnt];
                    // Each detail row is a lump sum: quantity 1, unit 式 and the execution amount.
                    // Cell 9 holds the display text, cells 12 and 13 the unsplit amount, and cells
                    // 10 and 11 the source job and detail number. Cell 8 is not set.
                    GridLine.Cells[0].Value = Linecnt + 1;
                    GridLine.Cells[1].Value = 0;
                    GridLine.Cells[2].Value = Data.ComponentCode;
                    GridLine.Cells[3].Value = Data.ItemCode;
                    GridLine.Cells[4].Value = Data.FirstString;
                    GridLine.Cells[5].Value = Data.SecondString;
                    GridLine.Cells[6].Value = 1;
                    GridLine.Cells[7].Value = "式";
                    GridLine.Cells[9].Value = Data.ExecutionAmount.ToString("#,0");
                    GridLine.Cells[10].Value = Data.ConstructionCode;
                    // nSourceCode and nSourceLine end up holding the last copied row's values,
                    // which are passed on to SetStatutoryWelfare.
                    nSourceCode = Data.ConstructionCode;
                    TotalPrice = TotalPrice + Data.ExecutionAmount;
                    GridLine.Cells[11].Value = Data.DetailCount;
                    nSourceLine = Data.DetailCount;
                    GridLine.Cells[12].Value = Data.ExecutionAmount;
                    GridLine.Cells[13].Value = Data.ExecutionAmount;
                    GridLine.Cells[14].Value = 0;
                    
                    Linecnt++;
                }

                // A failure here skips the group box setup and the page totals; the rows already
                // written stay in the grid.
                if (!SetStatutoryWelfare(inputpage, Linecnt, TotalPrice, nSourceCode, nSourceLine)) return false;
                // The result of GetConstructionTypeToExecNo decides whether InitGroupBox2 or
                // InitGroupBox3 prepares this page.
                if (!GetConstructionTypeToExecNo())
                {
                    // 標準工具
                    InitGroupBox2(inputpage);
                }
                else
                {
                    // 共通工具
                    InitGroupBox3(inputpage);
                }
                // The page total is the sum before splitting. The welfare share plus the reduced
                // rows add back to it, so the figure still matches the grid up to rounding.
                inputpage.PageValueItem[0].Text = TotalPrice.ToString("#,0");
                inputpage.Group1Label.Text = inputpage.PageValueItem[0].Text;
                // The page date starts as today in the short date format.
                inputpage.PageTextBox.Text = DateTime.Now.ToShortDateString();
                return true;
            }
            catch (Exception error)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), error.Message);
                return false;
            }
        }

        /// <summary>
        /// 法定福利費セット
        /// </summary>
        private bool SetStatutoryWelfare(PurchaseOrderInputPage inputpage, int Linecnt, double TotalPrice,
            int nSourceCode, int nSourceLine)
        {
            var Group1DataGidView = inputpage.Group1DataGridView;
            try
            {
                //-------------------------------------------------------
                // システム・マスタデータ参照
                // ※以下から法定福利費計算
                // "法定福利費フラグ"
                //
                // "法定福利費（％）"
                //-------------------------------------------------------
                var nStatutoryWelfare = CommonMotions.cnvRound(TotalPrice*m_dRate);

                // The welfare amount is TotalPrice times m_dRate, rounded by cnvRound, and goes
                // into row Linecnt, the first row after the copied details. For example, a total
                // of 100,000 with m_dRate 0.15 gives 15,000.
                var GridLine = Group1DataGidView.Rows[Linecnt];
                GridLine.Cells[0].Value = Linecnt + 1;
                // The StatutoryWelfare group count and a cell 14 value of 1 set this row apart
                // from the detail rows, which carry 0 in both.
                GridLine.Cells[1].Value = (int) PurchaseOrderDetail.GroupCountDef.StatutoryWelfare;
                GridLine.Cells[2].Value = 0;
                GridLine.Cells[3].Value = 0;
                GridLine.Cells[4].Value = s_StatutoryWelfareName;
                GridLine.Cells[5].Value = string.Empty;
                GridLine.Cells[6].Value = 1;
                GridLine.Cells[7].Value = "式";
                GridLine.Cells[9].Value = nStatutoryWelfare.ToString("#,0");
                GridLine.Cells[10].Value = 0;
                GridLine.Cells[11].Value = 0;
                GridLine.Cells[14].Value = 1;
                // Cell 15 shows the system master rate as a percentage with one decimal, the same
                // figure as in lblFixComment.
                GridLine.Cells[15].Value = CommonMotions.SystemMasterData.StatutoryWelfareRate.ToString("0.0");

                // The computed line is made read-only so that it cannot be edited in the grid.
                GridLine.ReadOnly = true;
                
                // 金額按分
                for (var i = 0; i < Linecnt; i++)
                {
                    // Each detail row's shown amount in cell 9 is cut to its (1 - m_dRate) share,
                    // so the rows and the welfare line add back to the total. With m_dRate 0.15,
                    // rows of 60,000 and 40,000 become 51,000 and 34,000, plus 15,000 for welfare.
                    // Cells 12 and 13 keep the unsplit amounts.
                    var GridLine2 = Group1DataGidView.Rows[i];
                    var nExecPrice = CommonMotions.cnvInt(GridLine2.Cells[9].Value);
                    GridLine2.Cells[9].Value = CommonMotions.cnvRound(nExecPrice*(1 - m_dRate)).ToString("#,0");
                }
                return true;
            }
            catch (Exception error)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), error.Message);
                return false;
            }
        }

        /// <summary>
        ///  行カラーの変更
        /// </summary>
        private void SelectRowChangeColor(int CurrentRow)
        {
            try
            {
                // Paints every cell of the row at m_BeforeGridRow in dgvAllDisplay light blue.
                // CurrentRow is only used to fetch a row, so an out-of-range value throws and is
                // logged.
                var dgv = dgvAllDisplay;
                var CurrentDataRow = dgv.Rows[CurrentRow];
                for (var Column = 0; Column < dgv.ColumnCount; Column++)
                {
                    dgv.Rows[m_BeforeGridRow].Cells[Column].Style.BackColor = Color.LightBlue;
                }
            }
            catch (Exception error)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), error.Message);
            }
        }

        /// <summary>
        /// 工事総括表
        /// </summary>
        private void InitOtherForm()
        {
            try
            {
                const int nProcNo = (int) ClsExcute.ProcIndex.ConstructionBudget;
                // The handle list slot for the budget process holds one shared instance. A
                // non-null handle is brought to the front instead of opening a second form.
                var frm = (FrmConstructionBudget)ClsExcute.SubFormHandleList[nProcNo].SubFormHandle;

                if (frm != null)
                {
                    //　既に呼ばれているので、アクティブにする。
                    frm.Activate();
                    return;
                }

                // FrmConstructionの呼び出し
                frm = new FrmConstructionBudget();
                // The process number and handle are stored in the slot before the form is shown,
                // so a later call finds this instance.
                ClsExcute.SubFormHandleList[nProcNo].ProcessNo = s_CurrentProcessNo;
                ClsExcute.SubFormHandleList[nProcNo].SubFormHandle = frm;
                frm.ConstructionCode = m_ConstructionCode;
                frm.EditLock = m_EditLock;
                frm.SubForm = true; // 階層実装 工事基本情報から出ない限り保持する
                frm.ShowInTaskbar = true;
                // FrmConstructionBudgetClosed is attached before Show, so the close of this
                // instance is always seen by this form.
                frm.FormClosed += FrmConstructionBudgetClosed;
                frm.Show();
                // SubForm用に位置調整
                frm.Location = CommonMotions.SetFormPosion(Location);
            }
            catch (Exception error)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), error.Message);
            }
        }

        /// <summary>
        /// 行カラー変更クリア
        /// </summary>
        private void DefaultRowChangeColor(int CurrentRow)
        {
            try
            {
                // Does the same walk as SelectRowChangeColor but paints white, again on the row at
                // m_BeforeGridRow.
                var dgv = dgvAllDisplay;
                var CurrentDataRow = dgv.Rows[CurrentRow];
                for (var Column = 0; Column < dgv.ColumnCount; Column++)
                {
                    dgv.Rows[m_BeforeGridRow].Cells[Column].Style.BackColor = Color.White;
                }
            }
            catch (Exception error)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), error.Message);
            }
        }

        /// <summary>
        /// Returns TabCollections.SelectedIndex, which is -1 when no tab is selected.
        /// </summary>
        private int GetCurrentTabCount()
        {
            return TabCollections.SelectedIndex;
        }

        #endregion
        #endregion
    }
}
