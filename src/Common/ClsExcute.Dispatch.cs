/*
 * Turns the process stack kept in ClsExcute into a run of modal screens. ProcesscExecute takes the
 * entry at the top of ProcControlPara, has CreateProcessForm build the matching form and fill it
 * from that entry's execution parameters, and shows it with ShowDialog. While a screen is open it
 * steers the flow by calling NextProcess, BackProcess or ClearProcess. After it closes, the loop
 * pops the entry only if the screen left the stack as it was. Parameters are read through IntPara,
 * BoolPara and OrderNoPara, which give 0 or false when a slot is absent, and edit locks come from
 * GetEditLock; all four are in the other part of the class.
 */
using System;
using System.Windows.Forms;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.DataEntry;
using ProcessManagement.Forms.Master;
using ProcessManagement.Forms.SubForms;

namespace ProcessManagement.Common
{
    /// <summary>
    /// 処理実行制御（画面の実行）
    /// </summary>
    public static partial class ClsExcute
    {
        /// <summary>
        /// 登録された処理を実行する
        /// 現在の処理の画面を表示し、画面が閉じられた後の現在の処理を続けて実行する
        /// 処理がなくなったら呼出元（メインメニュー）へ戻る
        /// </summary>
        public static void ProcesscExecute()
        {
            // The loop runs until the stack is empty, so control returns to the caller only when
            // every pushed process has been popped or ClearProcess has been called. An empty stack
            // on entry returns at once.
            while (ProcControlPara.Count > 0)
            {
                // The top entry is the last list element. Both its index and the entry object are
                // kept so that the finally block can tell whether the screen changed the stack.
                int NowPoint = GetNowProcessPoint();
                ProcessParameter NowPara = ProcControlPara[NowPoint];
                try
                {
                    // Creation is inside the try, so a constructor or property setter that throws
                    // is logged the same way as a failure of the screen itself.
                    Form frm = CreateProcessForm(NowPara);
                    if (frm == null)
                    {
                        // A null form means the process number matched no case in
                        // CreateProcessForm, for example MaterialList (23). After the message, the
                        // finally block pops this entry, so the same message is not shown again
                        // and again.
                        MessageBox.Show("処理が実装されていません。", "未実装処理", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // The using block disposes the form once ShowDialog returns, because a
                        // form shown modally is only hidden, not disposed, when it is closed.
                        using (frm)
                        {
                            // ShowDialog blocks here until the user closes the screen. Any
                            // NextProcess, BackProcess or ClearProcess call the screen makes in
                            // the meantime is what the finally block then inspects.
                            frm.ShowDialog();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed so that one failing screen does not
                    // end the loop. The finally block then pops that entry, which returns the user
                    // to the previous screen.
                    logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                }
                finally
                {
                    // 次の処理も前の処理も指示せずに閉じた画面は前の処理へ戻る
                    if (ProcControlPara.Count == NowPoint + 1 && ProcControlPara[NowPoint] == NowPara)
                    {
                        // Both tests are needed. The count alone cannot tell an untouched stack
                        // from one where the screen called BackProcess and then NextProcess, which
                        // keeps the length but puts a new object on top. Example: at NowPoint 2
                        // with three entries, a screen that pushes one entry leaves four, so
                        // nothing is popped and the new entry runs next. A screen that calls
                        // BackProcess leaves two, and its entry is not popped a second time.
                        BackProcess();
                    }
                }
            }
        }

        /// <summary>
        /// 処理の画面を作成して実行パラメータを渡す
        /// </summary>
        /// <param name="Para">処理パラメータ</param>
        /// <returns>画面（未実装の処理はnull）</returns>
        private static Form CreateProcessForm(ProcessParameter Para)
        {
            // The int form is kept for GetEditLock and for the division check below, while the
            // switch uses the enum form. Casting an int that is not a member of ProcessExecuteNo
            // does not throw; it just reaches the default branch.
            int ProcNo = Para.ProcNo;
            switch ((ProcessExecuteNo)ProcNo)
            {
                case ProcessExecuteNo.ConstructionList:
                    FrmConstructionList frmConstructionList = new FrmConstructionList();
                    // Integer slot 0 becomes the list's ExecuteFlg, the next-process number that
                    // the alias enums in ClsExcute define. IntPara gives 0 when the caller passed
                    // no integers.
                    frmConstructionList.ExecuteFlg = IntPara(Para, 0);
                    // Boolean slot 0 feeds DataAddtionButton and is false when the caller passed
                    // no booleans.
                    frmConstructionList.DataAddtionButton = BoolPara(Para, 0);
                    return frmConstructionList;

                case ProcessExecuteNo.ConstructionBaseInfo:
                    FrmConstructionBaseInfo frmBaseInfo = new FrmConstructionBaseInfo();
                    // Screens for one construction read its code from integer slot 0. GetEditLock
                    // asks the permission check about this process number. The same pattern
                    // repeats in the cases below.
                    frmBaseInfo.ConstructionCode = IntPara(Para, 0);
                    frmBaseInfo.EditLock = GetEditLock(ProcNo);
                    return frmBaseInfo;

                case ProcessExecuteNo.EstimateInput:
                    FrmEstimateInput frmEstimateInput = new FrmEstimateInput();
                    frmEstimateInput.ConstructionCode = IntPara(Para, 0);
                    frmEstimateInput.EditLock = GetEditLock(ProcNo);
                    return frmEstimateInput;

                case ProcessExecuteNo.EstimatePrint:
                    FrmEstimatePrint frmEstimatePrint = new FrmEstimatePrint();
                    frmEstimatePrint.ConstructionCode = IntPara(Para, 0);
                    frmEstimatePrint.EditLock = GetEditLock(ProcNo);
                    return frmEstimatePrint;

                case ProcessExecuteNo.EstimateBudget:
                    FrmEstimateBudget frmEstimateBudget = new FrmEstimateBudget();
                    frmEstimateBudget.ConstructionCode = IntPara(Para, 0);
                    frmEstimateBudget.EditLock = GetEditLock(ProcNo);
                    return frmEstimateBudget;

                case ProcessExecuteNo.ConstructionBudget:
                    FrmConstructionBudget frmConstructionBudget = new FrmConstructionBudget();
                    frmConstructionBudget.ConstructionCode = IntPara(Para, 0);
                    frmConstructionBudget.EditLock = GetEditLock(ProcNo);
                    return frmConstructionBudget;

                case ProcessExecuteNo.ApprovalList:
                    FrmApprovalList frmApprovalList = new FrmApprovalList();
                    // The approval list takes two integers in a fixed order: slot 0 is
                    // ApprovalCode and slot 1 is AllPurposeKinds.
                    frmApprovalList.ApprovalCode = IntPara(Para, 0);
                    frmApprovalList.AllPurposeKinds = IntPara(Para, 1);
                    return frmApprovalList;

                case ProcessExecuteNo.ConstructionCopy:
                    FrmNewOrContinueCopy frmCopy = new FrmNewOrContinueCopy();
                    // The copy screen takes only the construction code; it gets no edit lock.
                    frmCopy.ConstructionCode = IntPara(Para, 0);
                    return frmCopy;

                case ProcessExecuteNo.PurchaseOrderEntry:
                    FrmPurchaseOrderEntry frmPurchaseOrderEntry = new FrmPurchaseOrderEntry();
                    frmPurchaseOrderEntry.ConstructionCode = IntPara(Para, 0);
                    // OrderNo goes through OrderNoPara, which reads slot 2 when at least three
                    // integers were passed and slot 1 otherwise. For example, {1200, 5} gives 5
                    // and {1200, 4, 7} gives 7.
                    frmPurchaseOrderEntry.OrderNo = OrderNoPara(Para);
                    // These are two independent flags: boolean slot 0 is DirectFlg and slot 1 is
                    // NewApprovalFlg. Each is false when the caller passed fewer booleans.
                    frmPurchaseOrderEntry.DirectFlg = BoolPara(Para, 0);
                    frmPurchaseOrderEntry.NewApprovalFlg = BoolPara(Para, 1);
                    // The count check is required because indexing an empty List throws
                    // ArgumentOutOfRangeException. With no array parameter, DetailList keeps the
                    // form's own initial value.
                    if (Para.ArrayParameter.Count > 0) frmPurchaseOrderEntry.DetailList = Para.ArrayParameter[0];
                    frmPurchaseOrderEntry.EditLock = GetEditLock(ProcNo);
                    return frmPurchaseOrderEntry;

                case ProcessExecuteNo.PurchaseOrderPrint:
                    FrmPurchaseOrderPrint frmPurchaseOrderPrint = new FrmPurchaseOrderPrint();
                    frmPurchaseOrderPrint.ConstructionCode = IntPara(Para, 0);
                    // The print screen reads the construction code and order number from the same
                    // slots as the entry screen, so one parameter set can feed either screen.
                    frmPurchaseOrderPrint.OrderNo = OrderNoPara(Para);
                    frmPurchaseOrderPrint.EditLock = GetEditLock(ProcNo);
                    return frmPurchaseOrderPrint;

                case ProcessExecuteNo.DepartmentLedgerList:
                    // This case, and the other cases that return a bare new form, take nothing
                    // from Para, so any execution parameters pushed for them are ignored.
                    return new FrmDepExpenssList();

                case ProcessExecuteNo.LedgerList:
                    FrmLedgerList frmLedgerList = new FrmLedgerList();
                    // Integer slot 0 is passed on as the ledger list's ExecuteFlg.
                    frmLedgerList.ExecuteFlg = IntPara(Para, 0);
                    return frmLedgerList;

                case ProcessExecuteNo.ConstructionLedger:
                    FrmConstructionLedger frmConstructionLedger = new FrmConstructionLedger();
                    frmConstructionLedger.ConstructionCode = IntPara(Para, 0);
                    frmConstructionLedger.EditLock = GetEditLock(ProcNo);
                    return frmConstructionLedger;

                case ProcessExecuteNo.TAndPCosts:
                    FrmTAndPCosts frmTAndPCosts = new FrmTAndPCosts();
                    frmTAndPCosts.ConstructionCode = IntPara(Para, 0);
                    // PersonCode is set only when a second integer exists. A caller that passes
                    // just the construction code leaves the form's own initial value instead of
                    // forcing 0.
                    if (Para.IntExecParameter.Count > 1) frmTAndPCosts.PersonCode = IntPara(Para, 1);
                    frmTAndPCosts.EditLock = GetEditLock(ProcNo);
                    return frmTAndPCosts;

                case ProcessExecuteNo.DailyReportList:
                    FrmDRList frmDRList = new FrmDRList();
                    frmDRList.ExecuteFlg = IntPara(Para, 0);
                    return frmDRList;

                case ProcessExecuteNo.DRConstruction:
                    // 工事コード・呼出元・受付番号・担当者、日報日付、新規作成
                    FrmDRConstruction frmDRConstruction = new FrmDRConstruction();
                    // The slots follow the order in the comment above. OrderNoPara reads slot 2
                    // once three or more integers are present.
                    frmDRConstruction.ConstructionCode = IntPara(Para, 0);
                    frmDRConstruction.OrderNo = OrderNoPara(Para);
                    // PersonCode needs a fourth integer; with three or fewer it is left unset.
                    if (Para.IntExecParameter.Count > 3) frmDRConstruction.PersonCode = IntPara(Para, 3);
                    // Only the first string is used, converted into ReportDate by
                    // CommonMotions.cnvDate. With no strings, ReportDate keeps its initial value.
                    if (Para.StringExecParameter.Count > 0) frmDRConstruction.ReportDate = CommonMotions.cnvDate(Para.StringExecParameter[0]);
                    // Boolean slot 0 is the create-new flag, the last item in the comment above.
                    frmDRConstruction.CreateData = BoolPara(Para, 0);
                    frmDRConstruction.EditLock = GetEditLock(ProcNo);
                    return frmDRConstruction;

                case ProcessExecuteNo.Proceedings:
                    FrmProceedings frmProceedings = new FrmProceedings();
                    frmProceedings.ConstructionCode = IntPara(Para, 0);
                    frmProceedings.EditLock = GetEditLock(ProcNo);
                    return frmProceedings;

                case ProcessExecuteNo.DRWork:
                    // 呼出元・社員コード・対象年月
                    FrmDRWork frmDRWork = new FrmDRWork();
                    // When no second integer was passed, PersonCode falls back to the logged-in
                    // user's code, so the user's own attendance report opens without extra
                    // parameters. TargetDate then reads slot 2, which IntPara turns into 0 if it
                    // is absent.
                    frmDRWork.PersonCode = (Para.IntExecParameter.Count > 1) ? IntPara(Para, 1) : CommonMotions.LoginUserData.PersonCode;
                    frmDRWork.TargetDate = IntPara(Para, 2);
                    frmDRWork.EditLock = GetEditLock(ProcNo);
                    return frmDRWork;

                case ProcessExecuteNo.PurchaseOrderStatus:
                    FrmPurchaseOrderStatus frmPurchaseOrderStatus = new FrmPurchaseOrderStatus();
                    // Integer slot 0 is passed on as the status screen's ExecuteFlg.
                    frmPurchaseOrderStatus.ExecuteFlg = IntPara(Para, 0);
                    return frmPurchaseOrderStatus;

                case ProcessExecuteNo.ConstructionJoin:
                    return new FrmConstructionJoin();

                case ProcessExecuteNo.MaterialReserve:
                    FrmMaterialReserveEntry frmMaterialReserve = new FrmMaterialReserveEntry();
                    frmMaterialReserve.ConstructionCode = IntPara(Para, 0);
                    frmMaterialReserve.EditLock = GetEditLock(ProcNo);
                    return frmMaterialReserve;

                case ProcessExecuteNo.MaterialReturn:
                    FrmMaterialReturnEntry frmMaterialReturn = new FrmMaterialReturnEntry();
                    frmMaterialReturn.ConstructionCode = IntPara(Para, 0);
                    frmMaterialReturn.EditLock = GetEditLock(ProcNo);
                    return frmMaterialReturn;

                case ProcessExecuteNo.PaymentList:
                    // 起動元・業者区分・支払担当者・対象年月
                    FrmReqSumList frmReqSumList = new FrmReqSumList();
                    // The four integers arrive in the order of the comment above, and IntPara
                    // turns each missing one into 0. For example, {1, 2} leaves PayPersonCode and
                    // OrderDate at 0.
                    frmReqSumList.StartSourceFlg = IntPara(Para, 0);
                    frmReqSumList.Labourkind = IntPara(Para, 1);
                    frmReqSumList.PayPersonCode = IntPara(Para, 2);
                    frmReqSumList.OrderDate = IntPara(Para, 3);
                    frmReqSumList.EditLock = GetEditLock(ProcNo);
                    return frmReqSumList;

                case ProcessExecuteNo.PaymentConfirmation:
                    FrmSelectPayment frmSelectPayment = new FrmSelectPayment();
                    // This form names the construction code property ConstrCode but still reads
                    // integer slot 0.
                    frmSelectPayment.ConstrCode = IntPara(Para, 0);
                    frmSelectPayment.EditLock = GetEditLock(ProcNo);
                    return frmSelectPayment;

                case ProcessExecuteNo.RequestInput:
                    FrmRequestInput frmRequestInput = new FrmRequestInput();
                    frmRequestInput.ConstructionCode = IntPara(Para, 0);
                    frmRequestInput.OrderNo = OrderNoPara(Para);
                    // The value from GetEditLock, true when editing is not permitted, is assigned
                    // to this form's EditFlg property.
                    frmRequestInput.EditFlg = GetEditLock(ProcNo);
                    return frmRequestInput;

                case ProcessExecuteNo.RequestPrint:
                    FrmRequestPrintSel frmRequestPrintSel = new FrmRequestPrintSel();
                    // The print selection reads the same construction code and order number slots
                    // as RequestInput but gets no edit lock.
                    frmRequestPrintSel.ConstructionCode = IntPara(Para, 0);
                    frmRequestPrintSel.OrderNo = OrderNoPara(Para);
                    return frmRequestPrintSel;

                case ProcessExecuteNo.MaterialEntryList:
                    FrmConstrMATLList frmConstrMATLList = new FrmConstrMATLList();
                    // Integer slot 0 is the next process for the material list. The DocOpenMode
                    // values 26 and 27 are meant for it.
                    frmConstrMATLList.ExecuteFlg = IntPara(Para, 0);
                    return frmConstrMATLList;

                case ProcessExecuteNo.RequestInputList:
                case ProcessExecuteNo.RequestPrintList:
                    // 次処理・請求区分（1:出来高、0:完了後）
                    FrmReqInputList frmReqInputList = new FrmReqInputList();
                    // RequestInputList and RequestPrintList share one list form. The form does not
                    // receive ProcNo, so which of the two it serves is carried only by slot 0
                    // (ExecuteFlg). Slot 1 is the billing kind described above.
                    frmReqInputList.ExecuteFlg = IntPara(Para, 0);
                    frmReqInputList.ExecuteSubFlg = IntPara(Para, 1);
                    return frmReqInputList;

                case ProcessExecuteNo.BillingStatus:
                    FrmReqBillingStatus frmReqBillingStatus = new FrmReqBillingStatus();
                    frmReqBillingStatus.ExecuteFlg = IntPara(Para, 0);
                    // Slot 0 is the next process and slot 1 is BillingSplitFlg; both are 0 when
                    // absent.
                    frmReqBillingStatus.BillingSplitFlg = IntPara(Para, 1);
                    return frmReqBillingStatus;

                case ProcessExecuteNo.SafetyPatrol:
                    FrmSafetyPatrol frmSafetyPatrol = new FrmSafetyPatrol();
                    frmSafetyPatrol.ConstructionCode = IntPara(Para, 0);
                    frmSafetyPatrol.OrderNo = OrderNoPara(Para);
                    // PersonCode is always the logged-in user here; no execution parameter can
                    // change it.
                    frmSafetyPatrol.PersonCode = CommonMotions.LoginUserData.PersonCode;
                    frmSafetyPatrol.EditLock = GetEditLock(ProcNo);
                    return frmSafetyPatrol;

                case ProcessExecuteNo.RequestStatus:
                    return new FrmReqApprovalStatus();

                case ProcessExecuteNo.DepartmentCost:
                    FrmDepCost frmDepCost = new FrmDepCost();
                    frmDepCost.EditLock = GetEditLock(ProcNo);
                    return frmDepCost;

                case ProcessExecuteNo.AttendanceList:
                    FrmDRWorkList frmDRWorkList = new FrmDRWorkList();
                    frmDRWorkList.EditLock = GetEditLock(ProcNo);
                    return frmDRWorkList;

                case ProcessExecuteNo.OnHandVolume:
                    return new FrmOnHandVolume();

                case ProcessExecuteNo.NoticeCalendar:
                    // 届出種別
                    FrmDRWorkCalender frmDRWorkCalender = new FrmDRWorkCalender();
                    // Integer slot 0 carries the notice kind into ExceNo.
                    frmDRWorkCalender.ExceNo = IntPara(Para, 0);
                    return frmDRWorkCalender;

                case ProcessExecuteNo.MessageReader:
                    // 記事番号・枝番・記入者
                    FrmMessageBoardReader frmMessageBoardReader = new FrmMessageBoardReader();
                    // The three integers, in the commented order, select one message-board entry;
                    // any missing one becomes 0.
                    frmMessageBoardReader.RecordNumber = IntPara(Para, 0);
                    frmMessageBoardReader.BranchNumber = IntPara(Para, 1);
                    frmMessageBoardReader.WritingCode = IntPara(Para, 2);
                    return frmMessageBoardReader;

                case ProcessExecuteNo.ActionSchedule:
                    // 社員コード・表示月
                    FrmActionCalendar frmActionCalendar = new FrmActionCalendar();
                    // Slot 0 picks the employee and slot 1 the month to show. The vehicle calendar
                    // below takes the month first, so the two orders must not be mixed up.
                    frmActionCalendar.SelectPersonCode = IntPara(Para, 0);
                    frmActionCalendar.ToMounth = IntPara(Para, 1);
                    return frmActionCalendar;

                case ProcessExecuteNo.VehicleReservation:
                    // 表示月・車両コード、直接呼出
                    FrmVehicleCalendar frmVehicleCalendar = new FrmVehicleCalendar();
                    // Here the month comes first in slot 0 and the vehicle code second in slot 1.
                    // Boolean slot 0 marks a direct call.
                    frmVehicleCalendar.ToMounth = IntPara(Para, 0);
                    frmVehicleCalendar.SelectVehicleCode = IntPara(Para, 1);
                    frmVehicleCalendar.DirectFlg = BoolPara(Para, 0);
                    return frmVehicleCalendar;

                case ProcessExecuteNo.ApprovalScreen:
                    // 工事コード・承認コード・受付番号、以降は申請する注文書の連番
                    FrmApprovalScreen frmApprovalScreen = new FrmApprovalScreen();
                    frmApprovalScreen.ConstructionCode = IntPara(Para, 0);
                    frmApprovalScreen.ApprovalCode = IntPara(Para, 1);
                    // OrderNo is set only when a third integer exists; otherwise the form's
                    // initial value stays.
                    if (Para.IntExecParameter.Count > 2) frmApprovalScreen.OrderNo = IntPara(Para, 2);
                    // Every integer from slot 3 onward is taken as a purchase-order sequence
                    // number, and GetRange returns them as a new list. For example, six integers
                    // give the values at slots 3, 4 and 5. The guard skips the call when there are
                    // no such slots.
                    if (Para.IntExecParameter.Count > 3) frmApprovalScreen.PurchaseOrderSeqNo = Para.IntExecParameter.GetRange(3, Para.IntExecParameter.Count - 3);
                    return frmApprovalScreen;

                case ProcessExecuteNo.PersonApproval:
                    // 社員コード・承認コード・対象年月・受付番号・部署コード、承認データ
                    FrmApprovalPerson frmApprovalPerson = new FrmApprovalPerson();
                    // Slots 0 to 3 are always read and become 0 when missing; slot 4 is read only
                    // when present.
                    frmApprovalPerson.PersonCode = IntPara(Para, 0);
                    frmApprovalPerson.ApprovalCode = IntPara(Para, 1);
                    frmApprovalPerson.OrderDate = IntPara(Para, 2);
                    frmApprovalPerson.OrderNo = IntPara(Para, 3);
                    if (Para.IntExecParameter.Count > 4) frmApprovalPerson.DepartmentCode = IntPara(Para, 4);
                    // Clearing before AddRange makes ArrayParam hold exactly the entries of
                    // Para.ArrayParameter, instead of adding them after anything the form already
                    // put there.
                    frmApprovalPerson.ArrayParam.Clear();
                    frmApprovalPerson.ArrayParam.AddRange(Para.ArrayParameter);
                    return frmApprovalPerson;

                case ProcessExecuteNo.PersonInCharge:
                    FrmPersonInCharge frmPersonInCharge = new FrmPersonInCharge();
                    frmPersonInCharge.EditLock = GetEditLock(ProcNo);
                    return frmPersonInCharge;

                case ProcessExecuteNo.UnitMaster:
                    FrmUnitMaster frmUnitMaster = new FrmUnitMaster();
                    frmUnitMaster.EditLock = GetEditLock(ProcNo);
                    return frmUnitMaster;

                case ProcessExecuteNo.SubContractor:
                    FrmSubContractor frmSubContractor = new FrmSubContractor();
                    frmSubContractor.EditLock = GetEditLock(ProcNo);
                    return frmSubContractor;

                case ProcessExecuteNo.BusinessType:
                    FrmBusinessTypeMaster frmBusinessType = new FrmBusinessTypeMaster();
                    frmBusinessType.EditLock = GetEditLock(ProcNo);
                    return frmBusinessType;

                case ProcessExecuteNo.ApprovalDisp:
                    FrmApprovalDisp frmApprovalDisp = new FrmApprovalDisp();
                    frmApprovalDisp.EditLock = GetEditLock(ProcNo);
                    return frmApprovalDisp;

                case ProcessExecuteNo.SubContractorItem:
                    FrmSubContractorItem frmSubContractorItem = new FrmSubContractorItem();
                    frmSubContractorItem.EditLock = GetEditLock(ProcNo);
                    return frmSubContractorItem;

                case ProcessExecuteNo.Calendar:
                    FrmCalendar frmCalendar = new FrmCalendar();
                    frmCalendar.EditLock = GetEditLock(ProcNo);
                    return frmCalendar;

                case ProcessExecuteNo.BankBusinessDay:
                    FrmBBD frmBBD = new FrmBBD();
                    frmBBD.EditLock = GetEditLock(ProcNo);
                    return frmBBD;

                case ProcessExecuteNo.SalesGraphData:
                    FrmSalesGraphData frmSalesGraphData = new FrmSalesGraphData();
                    frmSalesGraphData.EditLock = GetEditLock(ProcNo);
                    return frmSalesGraphData;

                case ProcessExecuteNo.ApprovalRoute:
                    // 承認コード・部署コード
                    FrmApprovalRoute frmApprovalRoute = new FrmApprovalRoute();
                    // The approval code and department code arrive in integer slots 0 and 1, in
                    // that order.
                    frmApprovalRoute.ApprovalNo = IntPara(Para, 0);
                    frmApprovalRoute.DepartmentCode = IntPara(Para, 1);
                    frmApprovalRoute.EditLock = GetEditLock(ProcNo);
                    return frmApprovalRoute;

                case ProcessExecuteNo.Suppliers:
                    FrmSuppliers frmSuppliers = new FrmSuppliers();
                    frmSuppliers.EditLock = GetEditLock(ProcNo);
                    return frmSuppliers;

                case ProcessExecuteNo.SubContractorJobCategory:
                    FrmSubContractorJobCategory frmJobCategory = new FrmSubContractorJobCategory();
                    frmJobCategory.EditLock = GetEditLock(ProcNo);
                    return frmJobCategory;

                case ProcessExecuteNo.OrderDivision:
                case ProcessExecuteNo.ExpensesDivision:
                    FrmDivision frmDivision = new FrmDivision();
                    // Both division processes share FrmDivision. The process number alone chooses
                    // which DivisionMaster code the screen edits: OrderDivision for 125 and
                    // ConstructionExpenses for 126.
                    frmDivision.DivisionCode = (ProcNo == (int)ProcessExecuteNo.OrderDivision)
                                                ? (int)DivisionMaster.DivisionMasterCodeDef.OrderDivision
                                                : (int)DivisionMaster.DivisionMasterCodeDef.ConstructionExpenses;
                    frmDivision.EditLock = GetEditLock(ProcNo);
                    return frmDivision;

                case ProcessExecuteNo.MaterialTypes:
                    FrmMaterialTypesMaster frmMaterialTypes = new FrmMaterialTypesMaster();
                    frmMaterialTypes.EditLock = GetEditLock(ProcNo);
                    return frmMaterialTypes;

                case ProcessExecuteNo.CategoryName:
                    // The category-name and conversion screens get neither parameters nor an edit
                    // lock.
                    return new FrmCategoryName();

                case ProcessExecuteNo.POConvert:
                    return new FrmPOConvert();

                case ProcessExecuteNo.QualificationDivision:
                    FrmQualificationDivi frmQualificationDivi = new FrmQualificationDivi();
                    frmQualificationDivi.EditLock = GetEditLock(ProcNo);
                    return frmQualificationDivi;

                case ProcessExecuteNo.Qualification:
                    FrmQualification frmQualification = new FrmQualification();
                    frmQualification.EditLock = GetEditLock(ProcNo);
                    return frmQualification;

                default:
                    // Null tells ProcesscExecute that the process has no screen. This covers
                    // listed numbers that have no case, such as BillingSend (42) or MainMenu (0),
                    // and any int outside the enum.
                    return null;
            }
        }
    }
}
