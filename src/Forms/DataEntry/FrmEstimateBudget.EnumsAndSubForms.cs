/*
 * Holds the estimate-budget screen's constants and the code that opens and closes its sub screens.
 * The enums give the grid columns, cost groups and title blocks, and static arrays in the same
 * order hold column widths and fixed titles. Each ProcessExecute_ handler looks up a slot in
 * ClsExcute.SubFormHandleList. If a form is already held there it is brought to the front;
 * otherwise a new form is created, its FormClosed handler is attached, and ClsOtherProc opens it
 * with this screen's process number and owner. The matching Closed handler reads the child's flags
 * from the same slot and then calls ProcFormClose. After that it either closes this screen,
 * setting m_CloseingProcessOn first, or rebuilds the process menu and reactivates. Every handler
 * catches all exceptions and only logs them.
 */
#region Includes

using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using System;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 見積作成
    /// </summary>
    public partial class FrmEstimateBudget : Form
    {
        //******************** ロガー ********************

        /// <summary>
        ///  ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        //******************** 定数定義 ********************

        /// <summary>
        /// 表示情報を設定するために使用する
        /// </summary>
        private enum DispGridColumn
        {
            /// <summary>
            /// Members take the default values 0 to 13 in declaration order, and the trailing
            /// numbers in the comments repeat those values. Casting a member to int gives that
            /// number, so adding or moving a member renumbers every member after it. s_CellSize has
            /// 14 entries, one for each member; No is 0 and has width 60.
            /// </summary>
            No,                         //!< No                        0
            GroupCount,                 //!< グループ名称              1
            LineCount,                  //!< 明細名称                  2
            ComponentCode,              //!< 部品コード                3
            ItemCode,                   //!< 項目コード                4
            SubContractorCode,          //!< 協力会社コード            5
            /// <summary>
            /// FirstString (6) and SecondString (7) have widths 300 and 450 in s_CellSize. Notes
            /// (10) has 500, the widest entry.
            /// </summary>
            FirstString,                //!< 文字列１                  6
            SecondString,               //!< 文字列２                  7
            /// <summary>
            /// EstimatePrice (8) and NegotiationPrice (9) sit next to each other and have the same
            /// width, 150.
            /// </summary>
            EstimatePrice,              //!< 見積金額                  8
            NegotiationPrice,           //!< 交渉金額                  9
            Notes,                      //!< 備考                     10
            /// <summary>
            /// The last three members, 11 to 13, are row flags. Their s_CellSize entries are 0, as
            /// are the entries for members 1 to 5.
            /// </summary>
            TotalFlg,                   //!< 計行フラグ               11
            TitleFlg,                   //!< タイトル行フラグ         12
            BlankFlg                    //!< 空白行フラグ             13
        }

        /// <summary>
        /// グループ
        /// </summary>
        public enum GroupName
        {
            /// <summary>
            /// Empty is 0, the enum's default, so an unset GroupName reads as Empty. Its GroupTitle
            /// entry is the empty string because such a group carries its own name.
            /// </summary>
            Empty,                      //!< 0 ： 名称を持つ
            OutSource,                  //!< 1 ： 外注費
            MyConstruction,             //!< 2 ： 自社施工費
            CommonTemp,                 //!< 3 ： 共通仮設費
            CommonTempCalcCosts,        //!< 4 ： 共通仮設算定率費
            CommonPileUp,               //!< 5 ： 積み上げ共通仮設費
            FieldManage,                //!< 6 ： 現場管理費
            FieldManagePileUp,          //!< 7 ： 積み上げ現場管理費
            UsualManage,                //!< 8 ： 一般管理費
            PurchasePrice,              //!< 9 ： 購入品
            Expenss,                   //!< 10 ： 諸経費等
            Dispose,                   //!< 11 ： 発生材処分費等
            /// <summary>
            /// Fraction is 12, the highest value. GroupTitle has 13 entries, so GroupTitle[12] is
            /// its last entry and a value above 12 would be out of range.
            /// </summary>
            Fraction                   //!< 12 ： 端数処理
        }

        /// <summary>
        /// 表題ブロック
        /// </summary>
        private enum BlockName
        {
            Empty,                      //!< 0 ： 名称を持つ
            DirectConstruction,         //!< 1 ： 直接工事費
            NetConstruction,            //!< 2 ： 純工事費
            ConstructionCosts,          //!< 3 ： 工事原価
            ConstructionPrice,          //!< 4 ： 工事価格
            /// <summary>
            /// TotalCosts is 5, the last index of the six-entry BlockTitle array.
            /// </summary>
            TotalCosts                  //!< 5 ： 工事費
        }

        // 見出し行の配列定義
        private static int[] s_CellSize = new int[] { 60, 0, 0, 0, 0, 0, 300, 450, 150, 150, 500, 0, 0, 0 };

        // グループ・ブロック用配列
        private static string[] GroupTitle = new string[] { "", "外　　注　　費　　　", "自　社　施　工　費　", "共　通　仮　設　費　", "　共通仮設算定率費　", "積み上げ共通仮設費　", "現　場　管　理　費　", "積み上げ現場管理費　", "一　般　管　理　費　", "　購　　入　　品　　", "　諸　経　費　等　　", "　発生材処分費等　　", "　端　数　処　理　　" };
        /// <summary>
        /// BlockTitle is indexed by BlockName in the same way: 6 entries, with index 0 empty for a
        /// block that has its own name.
        /// </summary>
        private static string[] BlockTitle = new string[] { "", "直　接　工　事　費　", "　純　工　事　費　　", "　工　事　原　価　　", "　工　事　価　格　　", "　工　　事　　費　　" };

        // 各項目の色
        private static System.Drawing.Color s_InputCellColor = System.Drawing.Color.CornflowerBlue;
        private static System.Drawing.Color s_GroupRowBackColor = System.Drawing.Color.LightGoldenrodYellow;
        private static System.Drawing.Color s_TotalCellBackColor = System.Drawing.Color.Yellow;
        private static System.Drawing.Color s_FieldManagePileUpColor = System.Drawing.Color.OrangeRed;
        private static System.Drawing.Color s_CommonCalculatedValueBColor = System.Drawing.Color.Gray;
        private static System.Drawing.Color s_CommonCalculatedValueFColor = System.Drawing.Color.White;

        /// <summary>
        /// Fixed text used for total rows.
        /// </summary>
        private static string s_TotaFixlName = "計";
        /// <summary>
        /// Fixed text placed between joined names.
        /// </summary>
        private static string s_LinkFixString = "　＋　";

        /// <summary>
        /// This screen's own slot in ClsExcute.SubFormHandleList. It is passed to every sub screen
        /// as the caller's process number.
        /// </summary>
        private static int s_CurrentProcessNo = (int)ClsExcute.ProcIndex.EstimateBudget;

        /// <summary>
        /// Tells whether a title row is a plain row, a group title or a block title.
        /// </summary>
        private enum TitleDivision
        {
            /// <summary>
            /// None is 0, the enum's default, so an unset TitleDivision value reads as a plain row.
            /// </summary>
            None,
            Group,
            Block
        }

        // 「工事複写」を選択
        private void ProcessExecute_ConstructionCopyList(Object sender, EventArgs e)
        {
            try
            {
                // The slot index comes from ClsExcute.ProcIndex. FrmNewOrContinueCopyClosed reads
                // the same index, so the two must stay equal.
                int iIndex = (int)ClsExcute.ProcIndex.ConstructionCopyList;
                // A null handle casts to null and leads to the open branch. A handle of another
                // form type makes this direct cast throw InvalidCastException, and the catch below
                // logs it.
                FrmNewOrContinueCopy frmConstructionCopyList = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[iIndex].
                                                                 SubFormHandle;                  //  当該工枠の画面ハンドルを取得
                // A held handle is reused, so this handler opens at most one copy screen at a
                // time. No second FormClosed handler is attached in this branch.
                if (frmConstructionCopyList != null)
                {
                    //既に表示している場合は、その画面を表示する
                    frmConstructionCopyList.Activate();
                }
                else
                {
                    // The link state is worked out once, at the moment the sub screen opens, and
                    // handed over. It is not re-read later.
                    bool constrLink = CheckconstrLink();
                    // The form is created and its close handler attached before ClsOtherProc is
                    // called, so the handler is already in place whenever the screen is shown and
                    // closed.
                    frmConstructionCopyList = new FrmNewOrContinueCopy();
                    frmConstructionCopyList.FormClosed += new FormClosedEventHandler(FrmNewOrContinueCopyClosed);
                    // The form goes by ref, so the call may replace the local reference. The
                    // inputs are m_ConstructionCode, the link flag, this screen's process number,
                    // m_EditLock, and this form as owner.
                    ClsOtherProc.ProcExec_ConstructionCopyList(ref frmConstructionCopyList, m_ConstructionCode, constrLink, s_CurrentProcessNo,
                                                               m_EditLock, this);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. This screen stays open as it was, and GetMethodName(1)
                // names the handler in the log.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // 「発注書入力」を選択
        private void ProcessExecute_PurchaseOrderEntry(Object sender, EventArgs e)
        {
            try
            {
                // Purchase order entry uses the same open-or-activate pattern. Its close handler
                // is the only one for the purchase screens that consults judgmentApprovalScreen.
                int iIndex = (int)ClsExcute.ProcIndex.PurchaseOrderEntry;
                FrmPurchaseOrderEntry frmPurchaseOrderEntry = (FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[iIndex].
                                                                  SubFormHandle;                  //  当該工枠の画面ハンドルを取得
                if (frmPurchaseOrderEntry != null)
                {
                    //既に表示している場合は、その画面を表示する
                    frmPurchaseOrderEntry.Activate();
                }
                else
                {
                    bool constrLink = CheckconstrLink();
                    frmPurchaseOrderEntry = new FrmPurchaseOrderEntry();
                    frmPurchaseOrderEntry.FormClosed += new FormClosedEventHandler(FrmPurchaseOrderEntryClosed);
                    // The arguments follow the copy screen's call in the same order: construction
                    // code, link flag, process number, edit lock, owner.
                    ClsOtherProc.ProcExec_PurchaseOrderEntry(ref frmPurchaseOrderEntry, m_ConstructionCode, constrLink, s_CurrentProcessNo,
                                                             m_EditLock, this);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // 「発注書印刷」を選択
        private void ProcessExecute_PurchaseOrderPrint(Object sender, EventArgs e)
        {
            try
            {
                // The print screen gets the same arguments as order entry. Its close handler
                // closes this screen on ParentEnd but never raises this screen's own ParentEnd.
                int iIndex = (int)ClsExcute.ProcIndex.PurchaseOrderPrint;
                FrmPurchaseOrderPrint frmPurchaseOrderPrint = (FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[iIndex].
                                                                  SubFormHandle;                  //  当該工枠の画面ハンドルを取得
                if (frmPurchaseOrderPrint != null)
                {
                    //既に表示している場合は、その画面を表示する
                    frmPurchaseOrderPrint.Activate();
                }
                else
                {
                    bool constrLink = CheckconstrLink();
                    frmPurchaseOrderPrint = new FrmPurchaseOrderPrint();
                    frmPurchaseOrderPrint.FormClosed += new FormClosedEventHandler(FrmPurchaseOrderPrintClosed);
                    ClsOtherProc.ProcExec_PurchaseOrderPrint(ref frmPurchaseOrderPrint, m_ConstructionCode, constrLink, s_CurrentProcessNo,
                                                             m_EditLock, this);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // 「工事台帳」を選択
        private void ProcessExecute_ConstructionLedger(Object sender, EventArgs e)
        {
            try
            {
                // This handler and FrmConstructionLedgerClosed both use the GanttChart slot. Both
                // must keep using the same index, or the close handler will read a different form
                // from the one opened here.
                int iIndex = (int)ClsExcute.ProcIndex.GanttChart;
                // The ledger form is cast from the GanttChart slot. If that slot holds a form of
                // another type, the cast throws and the failure is only logged.
                FrmConstructionLedger frmConstructionLedger = (FrmConstructionLedger)ClsExcute.SubFormHandleList[iIndex].
                                                              SubFormHandle;                  //  当該工枠の画面ハンドルを取得
                if (frmConstructionLedger != null)
                {
                    //既に表示している場合は、その画面を表示する
                    frmConstructionLedger.Activate();
                }
                else
                {
                    frmConstructionLedger = new FrmConstructionLedger();
                    frmConstructionLedger.FormClosed += new FormClosedEventHandler(FrmConstructionLedgerClosed);
                    // Unlike the copy and purchase calls, no link flag is computed or passed. As
                    // elsewhere, the process number comes before the edit lock.
                    ClsOtherProc.ProcExec_ConstructionLedger(ref frmConstructionLedger, m_ConstructionCode, s_CurrentProcessNo, m_EditLock,
                                                             this);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // 「Ｔ＆Ｐ費用」を選択
        private void ProcessExecute_TAndPCosts(Object sender, EventArgs e)
        {
            try
            {
                // T&P costs is opened with the login user's codes rather than values from the
                // construction base info.
                int iIndex = (int)ClsExcute.ProcIndex.TAndPCosts;
                FrmTAndPCosts frmTAndPCosts = (FrmTAndPCosts)ClsExcute.SubFormHandleList[iIndex].
                                              SubFormHandle;                  //  当該工枠の画面ハンドルを取得
                // If the T&P screen is already held, the login user's codes are not read again;
                // the open screen keeps the codes it was given when first opened.
                if (frmTAndPCosts != null)
                {
                    //既に表示している場合は、その画面を表示する
                    frmTAndPCosts.Activate();
                }
                else
                {
                    frmTAndPCosts = new FrmTAndPCosts();
                    frmTAndPCosts.FormClosed += new FormClosedEventHandler(FrmTAndPCostsClosed);
                    // The login user's department and person codes are passed along with the
                    // construction code.
                    int DepartmentCode = CommonMotions.LoginUserData.DepartmentCode;
                    int PersonCode = CommonMotions.LoginUserData.PersonCode;
                    // Argument order is construction code, department code, person code, process
                    // number, edit lock, owner. The department and person codes are both ints, so
                    // swapping them would still compile; their order has to be kept by hand.
                    ClsOtherProc.ProcExec_TAndPCosts(ref frmTAndPCosts, m_ConstructionCode, DepartmentCode, PersonCode, s_CurrentProcessNo,
                                                     m_EditLock, this);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // 「ドキュメント管理」を選択
        private void ProcessExecute_DRConstruction(Object sender, EventArgs e)
        {
            try
            {
                int iIndex = (int)ClsExcute.ProcIndex.DRConstruction;
                FrmDRConstruction frmDRConstruction = (FrmDRConstruction)ClsExcute.SubFormHandleList[iIndex].
                                                                          SubFormHandle;                  //  当該工枠の画面ハンドルを取得
                // A held document screen is only activated. The person code below is read only
                // when a fresh form is opened.
                if (frmDRConstruction != null)
                {
                    //既に表示している場合は、その画面を表示する
                    frmDRConstruction.Activate();
                }
                else
                {
                    frmDRConstruction = new FrmDRConstruction();
                    frmDRConstruction.FormClosed += new FormClosedEventHandler(FrmDRConstructionClosed);

                    // The person code from the base info is what goes into this argument.
                    int constructionCode = m_ConstructionBaseInfo.ConstructionPersonCode;
                    // Here the process number comes before the person code, while in the T&P call
                    // the user codes come before it. All of these are ints, so swapping them would
                    // compile without warning.
                    ClsOtherProc.ProcExec_DRConstruction(ref frmDRConstruction, m_ConstructionCode, s_CurrentProcessNo, constructionCode,
                                                         m_EditLock, this);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // 「議事録」を選択
        private void ProcessExecute_Proceedings(Object sender, EventArgs e)
        {
            try
            {
                int iIndex = (int)ClsExcute.ProcIndex.Proceedings;
                FrmProceedings frmProceedings = (FrmProceedings)ClsExcute.SubFormHandleList[iIndex].
                                                SubFormHandle;                  //  当該工枠の画面ハンドルを取得
                if (frmProceedings != null)
                {
                    //既に表示している場合は、その画面を表示する
                    frmProceedings.Activate();
                }
                else
                {
                    frmProceedings = new FrmProceedings();
                    frmProceedings.FormClosed += new FormClosedEventHandler(FrmProceedingsClosed);

                    // As with the document screen, this argument carries the base info's person
                    // code.
                    int constructionCode = m_ConstructionBaseInfo.ConstructionPersonCode;
                    // Has the same argument shape as the document-screen call. The person code is
                    // read from m_ConstructionBaseInfo at the moment of opening.
                    ClsOtherProc.ProcExec_Proceedings(ref frmProceedings, m_ConstructionCode, s_CurrentProcessNo, constructionCode,
                                                      m_EditLock, this);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // 「報告書」を選択
        private void ProcessExecute_DRWork(Object sender, EventArgs e)
        {
            try
            {
                int iIndex = (int)ClsExcute.ProcIndex.DRWork;
                FrmDRWork frmDRWork = (FrmDRWork)ClsExcute.SubFormHandleList[iIndex].
                                                 SubFormHandle;                  //  当該工枠の画面ハンドルを取得
                if (frmDRWork != null)
                {
                    //既に表示している場合は、その画面を表示する
                    frmDRWork.Activate();
                }
                else
                {
                    frmDRWork = new FrmDRWork();
                    frmDRWork.FormClosed += new FormClosedEventHandler(FrmDRWorkClosed);
                    int iDepartmentCode = CommonMotions.LoginUserData.DepartmentCode;
                    int iPersonCode = CommonMotions.LoginUserData.PersonCode;
                    // Only the process number, edit lock and this form are passed. The department
                    // and person codes read above do not reach the call.
                    ClsOtherProc.ProcExec_DRWork(ref frmDRWork, s_CurrentProcessNo, m_EditLock, this);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        //「支給品申込書の作成」を選択
        private void ProcessExecute_MaterialReserve(Object sender, EventArgs e)
        {
            try
            {
                // Material reserve receives the construction code, process number, edit lock and
                // owner, with no link flag and no user codes.
                int iIndex = (int)ClsExcute.ProcIndex.MaterialReserve;
                FrmMaterialReserveEntry frmMaterialReserve = (FrmMaterialReserveEntry)ClsExcute.SubFormHandleList[iIndex].
                                                             SubFormHandle;                  //  当該工枠の画面ハンドルを取得
                if (frmMaterialReserve != null)
                {
                    //既に表示している場合は、その画面を表示する
                    frmMaterialReserve.Activate();
                }
                else
                {
                    frmMaterialReserve = new FrmMaterialReserveEntry();
                    frmMaterialReserve.FormClosed += new FormClosedEventHandler(FrmMaterialReserveClosed);
                    ClsOtherProc.ProcExec_MaterialReserve(ref frmMaterialReserve, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        //「支給品返却書の作成」を選択
        private void ProcessExecute_MaterialReturn(Object sender, EventArgs e)
        {
            try
            {
                // Material return mirrors material reserve in slot handling and arguments; only
                // the slot index and form type differ.
                int iIndex = (int)ClsExcute.ProcIndex.MaterialReturn;
                FrmMaterialReturnEntry frmMaterialReturn = (FrmMaterialReturnEntry)ClsExcute.SubFormHandleList[iIndex].
                                                           SubFormHandle;                  //  当該工枠の画面ハンドルを取得

                if (frmMaterialReturn != null)
                {
                    //既に表示している場合は、その画面を表示する
                    frmMaterialReturn.Activate();
                }
                else
                {
                    frmMaterialReturn = new FrmMaterialReturnEntry();
                    frmMaterialReturn.FormClosed += new FormClosedEventHandler(FrmMaterialReturnClosed);
                    ClsOtherProc.ProcExec_MaterialReturn(ref frmMaterialReturn, m_ConstructionCode, s_CurrentProcessNo, m_EditLock,
                                                         this);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #region 予算組

        /// <summary>
        /// Opens the request-input screen, or brings the held one forward. Its close handler
        /// FrmRequestInputClosed can close this screen on ParentEnd but never raises this screen's
        /// own ParentEnd.
        /// </summary>
        private void ProcessExecute_RequestInput(Object sender, EventArgs e)
        {
            try
            {
                int iIndex = (int)ClsExcute.ProcIndex.RequestInput;
                FrmRequestInput frmRequestInput = (FrmRequestInput)ClsExcute.SubFormHandleList[iIndex].
                                                  SubFormHandle;                  //  当該工枠の画面ハンドルを取得
                if (frmRequestInput != null)
                {
                    //既に表示している場合は、その画面を表示する
                    frmRequestInput.Activate();
                }
                else
                {
                    // Request input receives m_EditLock, unlike the request-print and
                    // payment-confirmation screens opened below.
                    frmRequestInput = new FrmRequestInput();
                    frmRequestInput.FormClosed += new FormClosedEventHandler(FrmRequestInputClosed);
                    ClsOtherProc.ProcExec_RequestInput(ref frmRequestInput, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // 請求書印刷を選択
        private void ProcessExecute_RequestPrint(Object sender, EventArgs e)
        {
            try
            {
                // Request print keeps a FrmRequestPrintSel in the RequestPrint slot. Its close
                // handler only ever returns to this screen.
                int iIndex = (int)ClsExcute.ProcIndex.RequestPrint;
                FrmRequestPrintSel frmPrintSelect = (FrmRequestPrintSel)ClsExcute.SubFormHandleList[iIndex].
                                                    SubFormHandle;                  //  当該工枠の画面ハンドルを取得
                if (frmPrintSelect != null)
                {
                    //既に表示している場合は、その画面を表示する
                    frmPrintSelect.Activate();
                }
                else
                {
                    frmPrintSelect = new FrmRequestPrintSel();
                    frmPrintSelect.FormClosed += new FormClosedEventHandler(FrmRequestPrintClosed);
                    // Print and payment screens are opened without the edit lock.
                    ClsOtherProc.ProcExec_RequestPrint(ref frmPrintSelect, m_ConstructionCode, s_CurrentProcessNo, this);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion

        // 「入金確認」を選択
        private void ProcessExecute_PaymentConfirmation(Object sender, EventArgs e)
        {
            try
            {
                // Payment confirmation lives in the PaymentConfirmation slot and, like request
                // print, is opened without m_EditLock.
                int iIndex = (int)ClsExcute.ProcIndex.PaymentConfirmation;
                FrmSelectPayment frmPaymentConfirmation = (FrmSelectPayment)ClsExcute.SubFormHandleList[iIndex].
                                                          SubFormHandle;                  //  当該工枠の画面ハンドルを取得
                if (frmPaymentConfirmation != null)
                {
                    //既に表示している場合は、その画面を表示する
                    frmPaymentConfirmation.Activate();
                }
                else
                {
                    frmPaymentConfirmation = new FrmSelectPayment();
                    // FrmPaymentConfirmationClosed reads no flag from the child, so closing the
                    // payment screen always returns here.
                    frmPaymentConfirmation.FormClosed += new FormClosedEventHandler(FrmPaymentConfirmationClosed);
                    ClsOtherProc.ProcExec_PaymentConfirmation(ref frmPaymentConfirmation, m_ConstructionCode, s_CurrentProcessNo, this);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #region イベント定義

        /// <summary>
        /// Every "sub screen closed" handler reads the child's result flags from its slot before
        /// calling ProcFormClose on that slot. Keep that order so the flags are taken from the
        /// closing form itself.
        /// </summary>
        private void FrmConstructionBaseInfoClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int iIndex = (int)ClsExcute.ProcIndex.ConstructionBaseInfo;
                FrmConstructionBaseInfo frmBaseInfo = (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[iIndex].
                                                      SubFormHandle;
                // This local hides the field of the same name. Only the local decides the branch
                // below.
                bool m_ParentEnd = frmBaseInfo.ParentEnd;

                // DataChenge is read in the same step as ParentEnd. When ParentEnd is true the
                // change flag has no effect, because this screen closes without reloading.
                bool m_DataChenge = frmBaseInfo.DataChenge;
                ClsOtherProc.ProcFormClose(iIndex);
                // Unlike the other close handlers, the continue branch here does not call
                // UpDateProcessContextMenu; it reactivates and may reload instead. A ParentEnd
                // close here never touches this screen's own ParentEnd field.
                if (m_ParentEnd)
                {
                    // The close below follows from the child, so the closing-process flag is
                    // cleared before Close.
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {        
                    //内容を再表示
                    this.Activate();

                    // The data is reloaded only when the base info screen reports a change. The
                    // base info is read first because InitDataLoad follows it.
                    if (m_DataChenge)
                    {
                        GetBaseInfoData();
                        InitDataLoad();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// When the child asks its parents to end, this screen closes too. judgmentApprovalScreen
        /// decides whether this screen's own ParentEnd is raised, and that flag is what passes the
        /// request up to the screen that opened this one.
        /// </summary>
        private void FrmEstimateInputClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The EstimateInput slot holds the child that is closing. Its ParentEnd is copied
                // into b_ParentEnd, a name that does not hide the field.
                int iIndex = (int)ClsExcute.ProcIndex.EstimateInput;
                FrmEstimateInput frmEstimateInput = (FrmEstimateInput)ClsExcute.SubFormHandleList[iIndex].
                                                    SubFormHandle;
                bool b_ParentEnd = frmEstimateInput.ParentEnd;

                ClsOtherProc.ProcFormClose(iIndex);
                if (b_ParentEnd)
                {
                    // judgmentApprovalScreen is called only on the ParentEnd path. When it returns
                    // false the screen still closes, and this screen's ParentEnd keeps its earlier
                    // value.
                    if (judgmentApprovalScreen()) { 
                        // No local of this name exists in this method, so this sets the field
                        // directly, just as this.m_ParentEnd does in the handlers whose local
                        // hides the field.
                        m_ParentEnd = true;
                    }
                    
                    // Every ParentEnd close in this file sets m_CloseingProcessOn to false. Only
                    // the copy screen's non-cancel close sets it to true.
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    // When the child closes normally, the process menu is rebuilt and this screen
                    // comes back to the front. The data is not reloaded.
                    UpDateProcessContextMenu(false);
                    //内容を再表示
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Closes this screen on the child's ParentEnd without calling judgmentApprovalScreen. This
        /// is the plain pattern shared with the ledger, T&amp;P, document, proceedings, report and
        /// material handlers.
        /// </summary>
        private void FrmEstimatePrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int iIndex = (int)ClsExcute.ProcIndex.EstimatePrint;//見積書印刷工枠のインデックス

                FrmEstimatePrint frmEstimatePrint = (FrmEstimatePrint)ClsExcute.SubFormHandleList[iIndex].
                                                    SubFormHandle;
                // The local hides the field, so only the child's value drives the branch below.
                bool m_ParentEnd = frmEstimatePrint.ParentEnd;

                ClsOtherProc.ProcFormClose(iIndex);
                if (m_ParentEnd)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    // The false argument is the same in every handler that returns to this screen.
                    UpDateProcessContextMenu(false);
                    //内容を再表示
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// The handler is shaped like the ones for screens opened from here, and it reads ParentEnd
        /// from the form held in the EstimateBudget slot.
        /// </summary>
        private void FrmEstimateBudgetClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // EstimateBudget is also the value of s_CurrentProcessNo, so this handler reads
                // the form held in this screen's own process slot and then closes that slot.
                int iIndex = (int)ClsExcute.ProcIndex.EstimateBudget;
                FrmEstimateBudget frmEstimateBudget = (FrmEstimateBudget)ClsExcute.SubFormHandleList[iIndex].
                                                      SubFormHandle;
                bool m_ParentEnd = frmEstimateBudget.ParentEnd;
                ClsOtherProc.ProcFormClose(iIndex);
                if (m_ParentEnd)
                {
                    if (judgmentApprovalScreen()) {
                        // this.m_ParentEnd is the field. The unqualified name in this method is
                        // the local copy of the child's flag.
                        this.m_ParentEnd = true;
                    }
                	
                    // Close is called whether or not judgmentApprovalScreen returned true. The two
                    // outcomes differ only in the field's value.
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //内容を再表示
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Construction budget close follows the approval-checking pattern: on ParentEnd,
        /// judgmentApprovalScreen may raise this screen's ParentEnd before the close.
        /// </summary>
        private void FrmConstructionBudgetClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int iIndex = (int)ClsExcute.ProcIndex.ConstructionBudget;
                FrmConstructionBudget frmConstructionBudget = (FrmConstructionBudget)ClsExcute.SubFormHandleList[iIndex].
                                                              SubFormHandle;
                bool m_ParentEnd = frmConstructionBudget.ParentEnd;
                ClsOtherProc.ProcFormClose(iIndex);
                if (m_ParentEnd)
                {
                    // Applies the same conditional raise as the estimate-input and estimate-budget
                    // closes.
                    if (judgmentApprovalScreen()) {
                        this.m_ParentEnd = true;
                    }
                    
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //内容を再表示
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// The copy screen reports its result through EndButton. Cancel leaves this screen
        /// untouched. Any other result closes it with the closing-process flag set to true, unlike
        /// the ParentEnd closes, which set it to false. The code and the NewConstruction value read
        /// here are not used in the decision.
        /// </summary>
        private void FrmNewOrContinueCopyClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // All three values are read from the copy screen before ProcFormClose, following
                // the same order rule as the other close handlers.
                int iIndex = (int)ClsExcute.ProcIndex.ConstructionCopyList;
                FrmNewOrContinueCopy frmConstructionCopyList = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[iIndex].
                                                               SubFormHandle;
                int constructionCode = frmConstructionCopyList.ConstructionCode;
                // The local named ParentEnd hides this form's ParentEnd property and holds the
                // child's NewConstruction value.
                bool ParentEnd = frmConstructionCopyList.NewConstruction;
                DialogResult result = frmConstructionCopyList.EndButton;

                ClsOtherProc.ProcFormClose(iIndex);

                // The comparison is exact. OK, Yes, No, Abort or None all take the else branch and
                // close this screen.
                if (result == DialogResult.Cancel)  // 変更作業「キャンセル」
                {

                }
                else  // 正常に処理された場合
                {
                    // Set before Close so that the close is treated as part of a processing step.
                    m_CloseingProcessOn = true;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void FrmPurchaseOrderEntryClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int iIndex = (int)ClsExcute.ProcIndex.PurchaseOrderEntry;
                FrmPurchaseOrderEntry frmPurchaseOrderEntry = (FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[iIndex].
                                                              SubFormHandle;
                bool m_ParentEnd = frmPurchaseOrderEntry.ParentEnd;

                ClsOtherProc.ProcFormClose(iIndex);
                // Here ParentEnd raises this screen's own flag only through
                // judgmentApprovalScreen. The print, ledger and other screens below close this one
                // without raising it.
                if (m_ParentEnd)//親画面まで戻った場合の処理
                {
                    if (judgmentApprovalScreen()) {
                        this.m_ParentEnd = true;
                    }
                    
                    // Ends with the same two steps as the estimate and budget closes: clear the
                    // flag, then Close.
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //内容を再表示
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void FrmPurchaseOrderPrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int iIndex = (int)ClsExcute.ProcIndex.PurchaseOrderPrint;//発注書印刷工枠のインデックス
                FrmPurchaseOrderPrint frmPurchaseOrderPrint = (FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[iIndex].
                                                              SubFormHandle;
                bool m_ParentEnd = frmPurchaseOrderPrint.ParentEnd;

                ClsOtherProc.ProcFormClose(iIndex);
                // These closes do not set this screen's ParentEnd, so the request stops at this
                // screen.
                if (m_ParentEnd)//親画面まで戻った場合の処理
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //内容を再表示
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void FrmConstructionLedgerClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int iIndex = (int)ClsExcute.ProcIndex.GanttChart;
                FrmConstructionLedger frmConstructionLedger = (FrmConstructionLedger)ClsExcute.SubFormHandleList[iIndex].
                                                              SubFormHandle;
                // A ledger ParentEnd closes this screen the same way a print close does, with no
                // approval check.
                bool m_ParentEnd = frmConstructionLedger.ParentEnd;

                ClsOtherProc.ProcFormClose(iIndex);
                if (m_ParentEnd)//親画面まで戻った場合の処理
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //内容を再表示
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// A T&amp;P ParentEnd closes this screen; otherwise the menu is rebuilt and this screen is
        /// reactivated. Neither path reloads data.
        /// </summary>
        private void FrmTAndPCostsClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int iIndex = (int)ClsExcute.ProcIndex.TAndPCosts;
                FrmTAndPCosts frmTAndPCosts = (FrmTAndPCosts)ClsExcute.SubFormHandleList[iIndex].
                                              SubFormHandle;
                bool m_ParentEnd = frmTAndPCosts.ParentEnd;

                ClsOtherProc.ProcFormClose(iIndex);
                if (m_ParentEnd)//親画面まで戻った場合の処理
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //内容を再表示
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// The document screen follows the plain pattern. The person code passed when it opened
        /// plays no part in the close.
        /// </summary>
        private void FrmDRConstructionClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int iIndex = (int)ClsExcute.ProcIndex.DRConstruction;
                FrmDRConstruction frmDRConstruction = (FrmDRConstruction)ClsExcute.SubFormHandleList[iIndex].
                                                      SubFormHandle;
                bool m_ParentEnd = frmDRConstruction.ParentEnd;

                ClsOtherProc.ProcFormClose(iIndex);
                if (m_ParentEnd)//親画面まで戻った場合の処理
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //内容を再表示
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// The proceedings close has the same shape as the document-screen close, differing only in
        /// slot and form type.
        /// </summary>
        private void FrmProceedingsClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int iIndex = (int)ClsExcute.ProcIndex.Proceedings;
                FrmProceedings frmProceedings = (FrmProceedings)ClsExcute.SubFormHandleList[iIndex].
                                                SubFormHandle;
                bool m_ParentEnd = frmProceedings.ParentEnd;

                ClsOtherProc.ProcFormClose(iIndex);
                if (m_ParentEnd)//親画面まで戻った場合の処理
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //内容を再表示
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// The report close reads ParentEnd from the DRWork slot, the slot ProcessExecute_DRWork
        /// checks, and follows the plain pattern.
        /// </summary>
        private void FrmDRWorkClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int iIndex = (int)ClsExcute.ProcIndex.DRWork;
                FrmDRWork frmDRWork = (FrmDRWork)ClsExcute.SubFormHandleList[iIndex].
                                      SubFormHandle;
                bool m_ParentEnd = frmDRWork.ParentEnd;

                ClsOtherProc.ProcFormClose(iIndex);
                if (m_ParentEnd)//親画面まで戻った場合の処理
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //内容を再表示
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// The material reserve and material return closes share one shape; neither consults
        /// judgmentApprovalScreen.
        /// </summary>
        private void FrmMaterialReserveClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int iIndex = (int)ClsExcute.ProcIndex.MaterialReserve;
                FrmMaterialReserveEntry frmMaterialReserve = (FrmMaterialReserveEntry)ClsExcute.SubFormHandleList[iIndex].
                                                             SubFormHandle;
                bool m_ParentEnd = frmMaterialReserve.ParentEnd;

                ClsOtherProc.ProcFormClose(iIndex);
                if (m_ParentEnd)//親画面まで戻った場合の処理
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //内容を再表示
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void FrmMaterialReturnClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int iIndex = (int)ClsExcute.ProcIndex.MaterialReturn;
                FrmMaterialReturnEntry frmMaterialReturn = (FrmMaterialReturnEntry)ClsExcute.SubFormHandleList[iIndex].
                                                           SubFormHandle;
                // As in the other plain handlers, the local hides the field of the same name.
                bool m_ParentEnd = frmMaterialReturn.ParentEnd;

                ClsOtherProc.ProcFormClose(iIndex);
                if (m_ParentEnd)//親画面まで戻った場合の処理
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //内容を再表示
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Inside this method the local ParentEnd hides this form's own ParentEnd property, so the
        /// branch uses the child's value.
        /// </summary>
        private void FrmRequestInputClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int iIndex = (int)ClsExcute.ProcIndex.RequestInput;

                FrmRequestInput frmRequestInput = (FrmRequestInput)ClsExcute.SubFormHandleList[iIndex].
                                                  SubFormHandle;
                // Same rule as the others: the flag is read before the slot is closed.
                bool ParentEnd = frmRequestInput.ParentEnd;

                ClsOtherProc.ProcFormClose(iIndex);
                if (ParentEnd)//親画面まで戻った場合の処理
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //内容を再表示
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        //請求書印刷画面を終了した時
        private void FrmRequestPrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // This is the same slot where ProcessExecute_RequestPrint stored the
                // FrmRequestPrintSel.
                int iIndex = (int)ClsExcute.ProcIndex.RequestPrint;

                // The cast still runs even though no flag is read. If the slot holds another form
                // type, it throws here, the log line is written, and ProcFormClose is not reached.
                FrmRequestPrintSel frmPrintSelect = (FrmRequestPrintSel)ClsExcute.SubFormHandleList[iIndex].
                                                    SubFormHandle;

                // The request-print and payment screens give no ParentEnd here. Closing them
                // always returns to this screen and never closes it.
                ClsOtherProc.ProcFormClose(iIndex);
                // Called after ProcFormClose, the same order used in every branch that returns to
                // this screen.
                UpDateProcessContextMenu(false);
                //内容を再表示
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        //入金確認画面を終了した時
        private void FrmPaymentConfirmationClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int iIndex = (int)ClsExcute.ProcIndex.PaymentConfirmation;
                // As with request print, the form is only fetched through the cast and no flag is
                // read from it.
                FrmSelectPayment frmPaymentConfirmation = (FrmSelectPayment)ClsExcute.SubFormHandleList[iIndex].
                                                          SubFormHandle; ;

                ClsOtherProc.ProcFormClose(iIndex);
                // Rebuilds the menu and then activates, the same sequence as every other branch
                // that returns to this screen.
                UpDateProcessContextMenu(false);
                //内容を再表示
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
    }
}
