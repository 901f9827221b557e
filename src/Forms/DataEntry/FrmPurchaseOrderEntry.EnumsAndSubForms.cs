/*
 * Holds the purchase-order entry form's index enumerations, fixed ratios and default term strings,
 * plus the FormClosed handlers for the sub-forms it opens. Each handler finds its sub-form in
 * ClsExcute.SubFormHandleList by a fixed process number and hands that number to
 * ClsOtherProc.ProcFormClose. It then either closes this form as well or refreshes the process
 * context menu and reactivates this form. The state they share is this form's m_CloseingProcessOn
 * flag and each sub-form's ParentEnd flag, which is read before ProcFormClose runs. Exceptions are
 * logged and never rethrown, so a failure inside a handler does not escape the FormClosed event.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using ProcessManagement.Common;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmPurchaseOrderEntry : Form
    {
        /// <summary>
        /// One logger, named after the declaring type found by reflection, is shared by every
        /// instance and written to by each handler's catch block.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Members count up from 0, so each one equals a zero-based position: OrderPrice 0 through
        /// SubConstractorName 3.
        /// </summary>
        private enum PageValue
        {
            OrderPrice = 0,
            OrderDate,
            OrdersNo,
            SubConstractorName
        }

        /// <summary>
        /// No explicit values, so members run 0 to 6 in declaration order; inserting one shifts
        /// every later value.
        /// </summary>
        private enum DspLblCtrlName
        {
            ConstCode,
            ConstName,
            ConstPlace,
            CreatorName,
            ConstructionType,
            StartingDate,
            CompleteDate
        }

        /// <summary>
        /// Five group boxes numbered 0 to 4.
        /// </summary>
        private enum PageGroupBox
        {
            DetailGroup = 0,
            SimpleTypeGroup = 1,
            RegularTypeGroup = 2,
            OrderTermsGroup = 3,
            EtcGroup = 4
        }

        /// <summary>
        /// Sixteen detail grid columns with explicit values 0 to 15; the numbers must stay in step
        /// with the grid's column order.
        /// </summary>
        private enum DispDetailGridColumn
        {
            No = 0,
            GroupNo = 1,
            ComponentCode = 2,
            ItemCode = 3,
            FirstName = 4,
            SecondName = 5,
            Quantity = 6,
            UnitName = 7,
            UnitPrice = 8,
            PriceValue = 9,
            SourceCode = 10,
            LedgerDetailNo = 11,
            BudgetValue = 12,
            PreviousValue = 13,
            DataType = 14,
            SWRate = 15
        }

        /// <summary>
        /// Terms grid has two columns: a row number at 0 and the term text at 1.
        /// </summary>
        private enum DispTermsGridColumn
        {
            No = 0,
            Terms = 1
        }

        private enum Group1Button
        {
            Up = 0,
            Down
        }

        private enum Group2CheckBox
        {
            Chk1 = 0,
            Chk2
        }

        /// <summary>
        /// Four items numbered 0 to 3 in declaration order.
        /// </summary>
        private enum Group2Item
        {
            CachRatio = 0,
            BillRatio,
            Percent1,
            Percent2
        }

        /// <summary>
        /// Eleven text boxes numbered 0 to 10, in blocks: prepayment 0–1, partial payment 2–5,
        /// completion payment 6–7, and cash ratio, bill ratio and bill period 8–10.
        /// </summary>
        private enum Group3TextBox
        {
            PrePaymentsDays = 0,
            PrePaymentsPrice,

            PartialPaymentMounth,
            PartialPaymentDay1,
            PartialPaymentDay2,
            PartialPaymentPrice,

            CompletionPaymentDays,
            CompletionPaymentPrice,

            CashRatio,
            BillRatio,
            BillPeriod
        }

        /// <summary>
        /// Previous 0, Partial 1 and Complete 2 follow the same payment order as the text box
        /// blocks above.
        /// </summary>
        private enum Group3CheckBox
        {
            Previous = 0,
            Partial,
            Complete
        }

        private enum Group5ComboBox
        {
            LeadEngineer = 0,
            SafetyOfficer
        }

        /// <summary>
        /// Together with s_CompleteRatio these two ratios add up to 1.0 (0.4 + 0.6).
        /// </summary>
        private static double s_PreviousRatio = 0.4;
        private static double s_CompleteRatio = 0.6;

        //Page data
        public static string[] Group4GridStaticString = { "貴社の責による工期の増減は認められません。",
                                                           "駐車場は貴社にて確保願います。",
                                                           "乗り合うなどの車両台数も極力減らすこと。",
                                                           "安全衛生書類を工事着手までに提出すること。",
                                                           "公共工事標準仕様書（最新版）に則り施工のこと。"
                                                          };

        private static string s_StatutoryWelfareName = "法定福利費";

        /// <summary>
        /// Fixed process number that identifies this form among the numbered processes.
        /// </summary>
        private static int s_CurrentProcessNo = 9; //プロセス番号

        /// <summary>
        /// Runs when the construction ledger sub-form, process 13, closes.
        /// </summary>
        private void FrmConstructionLedgerClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int prcNo = 13;
                // ParentEnd is read before ProcFormClose acts on process 13, so the flag is
                // captured first; if the list entry is not a FrmConstructionLedger the cast throws
                // and the catch logs it.
                bool parentEnd = ((FrmConstructionLedger)ClsExcute.SubFormHandleList[prcNo].SubFormHandle).ParentEnd;

                ClsOtherProc.ProcFormClose(prcNo);

                // A true ParentEnd means the sub-form asked for this form to end as well.
                if (parentEnd == true)
                {
                    // The flag is cleared before Close so it is already false when this form's own
                    // closing runs.
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    // Otherwise this form stays open: the context menu is rebuilt and focus comes
                    // back here.
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                // Logs the method name and the exception message only; the exception is not
                // rethrown.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }

        }

        /// <summary>
        /// Same close sequence for process 14, whose sub-form is FrmTAndPCosts.
        /// </summary>
        private void FrmTAndPCostsClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int prcNo = 14;
                // The cast must match the form type stored at index 14, or the handler falls
                // through to the log.
                bool parentEnd = ((FrmTAndPCosts)ClsExcute.SubFormHandleList[prcNo].SubFormHandle).ParentEnd;

                ClsOtherProc.ProcFormClose(prcNo);

                if (parentEnd == true)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Same close sequence for process 16 with FrmDRConstruction.
        /// </summary>
        private void FrmDRConstructionClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int prcNo = 16;
                bool parentEnd = ((FrmDRConstruction)ClsExcute.SubFormHandleList[prcNo].SubFormHandle).ParentEnd;

                ClsOtherProc.ProcFormClose(prcNo);

                if (parentEnd == true)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Same close sequence for process 17 with FrmProceedings.
        /// </summary>
        private void FrmProceedingsClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int prcNo = 17;
                bool parentEnd = ((FrmProceedings)ClsExcute.SubFormHandleList[prcNo].SubFormHandle).ParentEnd;

                ClsOtherProc.ProcFormClose(prcNo);

                if (parentEnd == true)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Same close sequence for process 18 with FrmDRWork.
        /// </summary>
        private void FrmDRWorkClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int prcNo = 18;
                bool parentEnd = ((FrmDRWork)ClsExcute.SubFormHandleList[prcNo].SubFormHandle).ParentEnd;

                ClsOtherProc.ProcFormClose(prcNo);

                if (parentEnd == true)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Same close sequence for process 26; the stored form type is FrmMaterialReserveEntry.
        /// </summary>
        private void FrmMaterialReserveClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int prcNo = 26;
                bool parentEnd = ((FrmMaterialReserveEntry)ClsExcute.SubFormHandleList[prcNo].SubFormHandle).ParentEnd;

                ClsOtherProc.ProcFormClose(prcNo);

                if (parentEnd == true)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Same close sequence for process 27; the stored form type is FrmMaterialReturnEntry.
        /// </summary>
        private void FrmMaterialReturnClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int prcNo = 27;
                bool parentEnd = ((FrmMaterialReturnEntry)ClsExcute.SubFormHandleList[prcNo].SubFormHandle).ParentEnd;

                ClsOtherProc.ProcFormClose(prcNo);

                if (parentEnd == true)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Same close sequence for process 31 with FrmRequestInput.
        /// </summary>
        private void FrmRequestInputClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int prcNo = 31;
                bool parentEnd = ((FrmRequestInput)ClsExcute.SubFormHandleList[prcNo].SubFormHandle).ParentEnd;

                ClsOtherProc.ProcFormClose(prcNo);

                if (parentEnd == true)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Unlike the handlers above, this one for process 32 never reads ParentEnd, so closing the
        /// print selection always returns to this form and never closes it.
        /// </summary>
        private void FrmRequestPrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int prcNo = 32;
                // The cast still requires index 32 to hold a FrmRequestPrintSel; any other type
                // throws before ProcFormClose and is logged.
                FrmRequestPrintSel requestPrint = (FrmRequestPrintSel)ClsExcute.SubFormHandleList[prcNo].SubFormHandle;

                ClsOtherProc.ProcFormClose(prcNo);

                // Runs on every successful close of process 32, with no branch.
                UpDateProcessContextMenu(false);
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Process 30, the payment selection sub-form, follows the same path as the print handler:
        /// close, refresh menu, reactivate.
        /// </summary>
        private void FrmPaymentConfirmationClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int prcNo = 30;
                // If the entry at index 30 is not a FrmSelectPayment, the cast throws,
                // ProcFormClose is skipped and only the log entry is made.
                FrmSelectPayment paymentConfirmation = (FrmSelectPayment)ClsExcute.SubFormHandleList[prcNo].SubFormHandle;

                ClsOtherProc.ProcFormClose(prcNo);

                UpDateProcessContextMenu(false);
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
    }
}
