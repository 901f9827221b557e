/*
 * Decides which work screens a selection menu offers for one construction job. It checks the
 * user's execute permission for each screen and queries whether the data that screen needs already
 * exists. Callers set ConstructionCode, and OrderNo when purchase screens matter, then call
 * GetProcessList. That method reads the job's join and tying flags and stores a search code and,
 * for linked jobs, a list of related codes in static fields. It then adds a key-0 menu-return
 * entry and passes the list to one of three builders chosen by product type; each builder asks a
 * chain of private Exist checks in a fixed order, and those checks read the static fields left by
 * GetProcessList, so a builder called on its own works from whatever an earlier call left there.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;

namespace ProcessManagement.Common
{
    /// <summary>
    /// 工事情報の存在チェック
    /// </summary>
    public static class ClsProcessExist
    {
        /// <summary>
        /// ログ出力変数
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Job code that every lookup starts from. Callers must set it through ConstructionCode
        /// before GetProcessList or GetTargetList, because both read this field rather than taking
        /// a parameter. With the initial 0, GetTargetList returns at once if the parent lookup
        /// hands 0 back.
        /// </summary>
        private static int m_ConstructionCode = 0;

        /// <summary>
        /// Must be set before GetProcessList. The Exist checks and GetTargetList read the backing
        /// field directly, so changing it after the menu is built doesn't refresh the shared flags
        /// or m_CodeList.
        /// </summary>
        public static int ConstructionCode
        {
            get { return ClsProcessExist.m_ConstructionCode; }
            set { ClsProcessExist.m_ConstructionCode = value; }
        }

        /// <summary>
        /// JoinFlg of m_ConstructionCode as read by the last GetProcessList call. The Exist checks
        /// compare it with JoinFlgDef.Standard to choose between querying the single job code and
        /// querying the IN list built from m_CodeList.
        /// </summary>
        private static int m_BaseInfoJoinFlg = 0;

        /// <summary>
        /// TyingFlg from the same read. It is used only to decide whether GetProcessList resolves a
        /// parent and rebuilds m_CodeList; no Exist check looks at it.
        /// </summary>
        private static int m_BaseInfoTyingFlg = 0;

        /// <summary>
        /// Code used by the ledger, request-input, request-print and payment checks. It is
        /// m_ConstructionCode when both flags are 0, and otherwise the parent code from
        /// GetParentConstrCode.
        /// </summary>
        private static int m_SearchCode = 0;

        /// <summary>
        /// Order number matched against PROCESSAPPROVAL.ORDERNO by the purchase-order entry and
        /// print checks. It starts at 1 and keeps whatever a caller last set through OrderNo; the
        /// other approval checks use CommonDefine.s_Default_OrderNo instead.
        /// </summary>
        private static int m_OrderNo = 1;

        /// <summary>
        /// Set this before GetProcessList when the purchase-order entries should be judged against
        /// a specific order number rather than the last one used.
        /// </summary>
        public static int OrderNo
        {
            get { return ClsProcessExist.m_OrderNo; }
            set { ClsProcessExist.m_OrderNo = value; }
        }

        /// <summary>
        /// Related job codes filled by GetTargetList and turned into an IN list by WhereString.
        /// GetProcessList clears and refills it only when the job has a nonzero join or tying flag;
        /// otherwise it keeps its contents from an earlier call.
        /// </summary>
        private static List<int> m_CodeList = new List<int>();

        /// <summary>
        /// 見積データの行番号（LineCount、1から）
        /// </summary>
        private enum EnmSeqNo
        {
            /// <summary>
            /// Passed as the second primary-key value when estimate data is looked up for one job,
            /// so the lookup targets the row with sequence number 1.
            /// </summary>
            FirstSeq = 1,
        }

        /// <summary>
        /// Resolves the code a linked job belongs under, using flags the caller already holds, so
        /// no base-info read is needed. The result is the input code itself whenever there is
        /// nothing to resolve, a lookup finds nothing, or an exception occurs.
        /// </summary>
        public static int GetParentConstrCode(int InputCode, int InputJoinFlg, int InputTyingFlg)
        {
            // Created before the try so the finally block can close it on every path, including
            // the early returns that never query through it.
            IOConstructionLink clsDB = new IOConstructionLink();

            try
            {
                if (InputJoinFlg == 0 && InputTyingFlg == 0)
                {
                    return InputCode;
                }

                // The join flag is tested before the tying flag, so a job with both set is
                // resolved through its join parent and the link table is never read.
                if (InputJoinFlg != 0)
                {
                    int RowCount = 0;
                    ArrayList alParam = new ArrayList();
                    ClsChangeBaseInfoData.GetParentData(InputCode, ref alParam, ref RowCount);
                    if (alParam.Count == 0)
                    {
                        return InputCode;
                    }

                    // The first column of the first row from GetParentData becomes the result. For
                    // example, rows starting with 500 and then 501 give 500; any later rows are
                    // ignored.
                    return CommonMotions.cnvInt(((object[])alParam[0])[0]);
                }
                else if (InputTyingFlg == (int)ConstructionBaseInfo.TyingFlgDef.Tying)
                {
                    // The input is matched as the linked side (FluctuationCode), and the row's
                    // ConstructionCode is returned as the code it is tied to.
                    String strWhere = String.Format(" WHERE FluctuationCode = {0}", InputCode);
                    ConstructionLink ConsLinkParam = new ConstructionLink();
                    if (!clsDB.SelectAction(strWhere, ref ConsLinkParam, true))
                    {
                        return InputCode;
                    }
                    return ConsLinkParam.ConstructionCode;
                }
                else
                {
                    return InputCode;
                }

            }
            catch (Exception ex)
            {
                // Failures are logged and turned into the input code, so a caller can't tell a
                // failed lookup from a job that has no parent.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return InputCode;
            }
            finally
            {
                clsDB.close();
                clsDB = null;
            }
        }

        /// <summary>
        /// 親工事コードの取得
        /// </summary>
        /// <returns></returns>
        public static int GetParentConstrCode(int InputCode)
        {
            // Same resolution as the three-argument overload, but the join and tying flags come
            // from the job's own CONSTRUCTIONBASEINFO row, found by primary key. If that row can't
            // be read, the input is returned, so an unknown code resolves to itself. Example: a
            // tied job 205 whose link row has ConstructionCode 200 resolves to 200, while a job
            // with both flags 0 resolves to 205.
            IOConstructionBaseInfo clsDB = new IOConstructionBaseInfo();
            // Both accessors are created up front and both are closed in the finally block,
            // whichever branch returns.
            IOConstructionLink clsLinkDB = new IOConstructionLink();

            try
            {
                string strWhere = clsDB.CreatePrimarykeyString(InputCode);
                ConstructionBaseInfo ConsPara = new ConstructionBaseInfo();
                if (!clsDB.SelectAction(strWhere, ref ConsPara, true))
                {
                    return InputCode;
                }

                // Both flags 0 means the job stands alone and is its own parent.
                if (ConsPara.JoinFlg == 0 && ConsPara.TyingFlg == 0)
                {
                    return InputCode;
                }

                // Same priority as the other overload: join first, and tying only when the join
                // flag is 0.
                if (ConsPara.JoinFlg != 0)
                {
                    int RowCount = 0;
                    ArrayList alParam = new ArrayList();
                    ClsChangeBaseInfoData.GetParentData(InputCode, ref alParam, ref RowCount);
                    if (alParam.Count == 0)
                    {
                        return InputCode;
                    }

                    return CommonMotions.cnvInt(((object[])alParam[0])[0]);
                }
                else if (ConsPara.TyingFlg == (int)ConstructionBaseInfo.TyingFlgDef.Tying)
                {
                    // Tied job: its CONSTRUCTIONLINK row, found by FluctuationCode, names the code
                    // it is tied to.
                    String strWhere1 = String.Format(" WHERE FluctuationCode = {0}", InputCode);
                    ConstructionLink ConsLinkParam = new ConstructionLink();
                    if (!clsLinkDB.SelectAction(strWhere1, ref ConsLinkParam, true))
                    {
                        return InputCode;
                    }
                    return ConsLinkParam.ConstructionCode;
                }
                else
                {
                    return InputCode;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return InputCode;
            }
            finally
            {
                clsDB.close();
                clsDB = null;
                clsLinkDB.close();
                clsLinkDB = null;
            }
        }

        /// <summary>
        /// 工事区分情報の取得
        /// </summary>
        /// <param name="BaseDB">I/Oアクセス(工事基本情報)</param>
        public static void GetTargetList(IOConstructionBaseInfo BaseDB, ref List<int> CodeList, bool ParentAdd)
        {
            try
            {
                // Fills CodeList with the jobs grouped with m_ConstructionCode, starting from its
                // parent. BaseDB belongs to the caller and is not closed here. The method returns
                // with CodeList untouched when the parent code is 0 or the job's base row can't be
                // read. Once a link query is built, the parent may already have been added, even
                // if that query then returns nothing.
                int ParConstCode = GetParentConstrCode(m_ConstructionCode);

                if (ParConstCode == 0)
                {
                    return;
                }

                // Reads the JoinFlg of the selected job itself, not of its parent, to choose
                // between the join query and the relation query below.
                string strWhere = "SELECT CONSTRUCTIONCODE, JoinFlg FROM CONSTRUCTIONBASEINFO A";
                strWhere += BaseDB.CreatePrimarykeyString(m_ConstructionCode);

                ArrayList alParam = new ArrayList();
                if (!BaseDB.ExecuteReader(strWhere, ref alParam, true))
                {
                    return;
                }

                if (alParam.Count == 0)
                {
                    return;
                }

                // Join is assumed unless JoinFlg equals Standard; any other value takes the
                // join-link path.
                bool JoinFlag = true;
                // Only a JoinFlg equal to Standard selects the relation query; any other value,
                // including an unexpected one, takes the join query.
                if (CommonMotions.cnvInt(((object[])alParam[0])[1]) == (int)ConstructionBaseInfo.JoinFlgDef.Standard)
                {
                    JoinFlag = false;
                }

                // The status code labelled "非 受 注" is found by label. First throws if no entry
                // carries that label, which ends in the catch below with CodeList still unchanged.
                int intProjectCode = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;
                // Both queries filter CONSTRUCTIONLINK on one of these link types. JoinType rows
                // list, under the parent's code, the codes joined to it; FluctuationType rows list
                // relation-linked codes.
                int IntLinkJoin = (int)ConstructionLink.DataTypeDef.JoinType;
                int IntLinkRelation = (int)ConstructionLink.DataTypeDef.FluctuationType;

                // Joined job: each join-linked child of the parent, together with each child's own
                // Relation-linked job in column 2.
                if (JoinFlag)
                {
                    // Column 0 is each join-linked code, and column 1 is the code relation-linked
                    // to it, or empty from the LEFT JOIN when there is none. A child with several
                    // relation links yields several rows, and ordering by column 0 keeps them
                    // together, which the de-duplication in the loop relies on.
                    strWhere = "SELECT A.FLUCTUATIONCODE, D.FLUCTUATIONCODE";
                    strWhere += " FROM CONSTRUCTIONLINK A";
                    strWhere += string.Format(" LEFT OUTER JOIN CONSTRUCTIONBASEINFO B ON B.CONSTRUCTIONCODE = A.FLUCTUATIONCODE AND B.CONSTRUCTIONSTATUSFLG != {0}", intProjectCode);
                    strWhere += string.Format(" LEFT JOIN CONSTRUCTIONLINK D ON D.CONSTRUCTIONCODE = A.FLUCTUATIONCODE AND D.LINKTYPE = {0}", IntLinkRelation);
                    strWhere += string.Format(" LEFT OUTER JOIN CONSTRUCTIONBASEINFO F ON F.CONSTRUCTIONCODE = D.CONSTRUCTIONCODE AND F.CONSTRUCTIONSTATUSFLG != {0}", intProjectCode);
                    strWhere += string.Format(" WHERE A.CONSTRUCTIONCODE = {0}", ParConstCode);
                    strWhere += string.Format(" AND A.LINKTYPE = {0}", IntLinkJoin);
                    strWhere += " ORDER BY A.FLUCTUATIONCODE ASC";
                    // In the join case the parent is added first and only on request.
                    // GetProcessList passes false, so its m_CodeList then holds the children and
                    // their relation links but not the parent.
                    if (ParentAdd)
                    {
                        CodeList.Add(ParConstCode);
                    }
                }
                else
                {
                    // Relation mode: column 0 is always the parent and column 1 each code
                    // relation-linked to it, in ascending order.
                    strWhere = "SELECT A.CONSTRUCTIONCODE, A.FLUCTUATIONCODE";
                    strWhere += " FROM CONSTRUCTIONLINK A";
                    strWhere += string.Format(" LEFT OUTER JOIN CONSTRUCTIONBASEINFO B ON B.CONSTRUCTIONCODE = A.FLUCTUATIONCODE AND B.CONSTRUCTIONSTATUSFLG != {0}", intProjectCode);
                    strWhere += string.Format(" WHERE A.CONSTRUCTIONCODE = {0}", ParConstCode);
                    strWhere += string.Format(" AND A.LINKTYPE = {0}", IntLinkRelation);
                    strWhere += " ORDER BY A.FLUCTUATIONCODE ASC";
                    // Added unconditionally and before the link query runs, so in relation mode
                    // the parent is in the list even when ParentAdd is false or no links are
                    // found.
                    CodeList.Add(ParConstCode);
                }

                ArrayList alPTargetParam = new ArrayList();
                if (!BaseDB.ExecuteReader(strWhere, ref alPTargetParam, true))
                {
                    return;
                }

                if (alPTargetParam.Count == 0)
                {
                    return;
                }

                // intParentCode remembers the last column-0 code added. Because it starts at 0, a
                // first row whose column 0 converts to 0 is not added.
                int intParentCode = 0;
                int intConstCode = 0;
                int intFluctuCode = 0;
                foreach (object[] tmpObj in alPTargetParam)
                {
                    intConstCode = CommonMotions.cnvInt(tmpObj[0]);
                    intFluctuCode = CommonMotions.cnvInt(tmpObj[1]);

                    // Column 0 is added only in join mode, where it holds the child. In relation
                    // mode it is the parent, which was already added before the query.
                    if (JoinFlag)
                    {
                        // Skips repeats of the same child on consecutive rows. Trace with parent
                        // 100 and ParentAdd true: rows (101,201), (101,202), (102,empty) give 100,
                        // 101, 201, 202, 102.
                        if (intParentCode != intConstCode)
                        {
                            CodeList.Add(intConstCode);
                            intParentCode = intConstCode;
                        }
                    }

                    // A relation-linked code is added only when column 1 converts to a nonzero
                    // value; rows whose column 1 converts to 0 add nothing here.
                    if (intFluctuCode != 0)
                    {

                        CodeList.Add(intFluctuCode);
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the caller gets whatever CodeList held when
                // the exception occurred.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 作業選択用プロセスリストの生成する
        /// </summary>
        public static void GetProcessList(ref List<KeyValuePair<int, string>> ProcList, int OperationPrcess)
        {
            // Entry point for building the menu. It reads the job's flags, fills the shared state
            // that every Exist check depends on, then appends entries to ProcList. The caller owns
            // ProcList, and entries are appended rather than replacing existing ones. If the job's
            // base row can't be read, nothing is appended at all, not even the menu-return entry.
            IOConstructionBaseInfo clsDB = new IOConstructionBaseInfo();

            try
            {
                StringBuilder sbSql = new StringBuilder();
                // Selects the join and tying flags for m_ConstructionCode; columns 1 and 2 of the
                // first row are read below.
                sbSql.Append("SELECT CONSTRUCTIONCODE, JoinFlg, TyingFlg FROM CONSTRUCTIONBASEINFO A");
                sbSql.Append(clsDB.CreatePrimarykeyString(m_ConstructionCode));

                ArrayList alParam = new ArrayList();
                if (!clsDB.ExecuteReader(sbSql.ToString(), ref alParam, true))
                {
                    return;
                }

                if (alParam.Count == 0)
                {
                    return;
                }

                object[] tmpAlParam = (object[])alParam[0];

                m_BaseInfoJoinFlg = CommonMotions.cnvInt(tmpAlParam[1]);
                m_BaseInfoTyingFlg = CommonMotions.cnvInt(tmpAlParam[2]);
                // For a job with both flags 0, the search code is the job itself. m_SearchCode is
                // overwritten on every call that gets this far.
                m_SearchCode = m_ConstructionCode;

                // Only a job with a nonzero join or tying flag gets its parent resolved and
                // m_CodeList rebuilt. The Clear before GetTargetList keeps codes from a previously
                // selected job out of the list, and GetTargetList runs its queries through clsDB,
                // which the finally block below closes.
                if (m_BaseInfoJoinFlg != 0 || m_BaseInfoTyingFlg != 0)
                {
                    // From here the ledger, request and payment checks look at the parent job
                    // rather than the selected one.
                    m_SearchCode = GetParentConstrCode(m_ConstructionCode);
                    m_CodeList.Clear();
                    GetTargetList(clsDB, ref m_CodeList, false);
                }

                // Key 0 with the label "メニューへ戻る" (return to menu) is the first entry this method
                // adds, ahead of every work entry.
                int Key = 0;
                string Value = "メニューへ戻る";
                ProcList.Add(new KeyValuePair<int, string>(Key, Value));

                // ProductType selects the builder, and Type2_1 and Type2_2 share one. Any other
                // value leaves ProcList with only the key-0 entry.
                switch (ProductDefine.ProductType)
                {
                    case (int)ProductDefine.ProductTypeDef.Originals:
                        GetProcessListOriginals(ref ProcList, OperationPrcess);
                        break;
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType1:
                        GetProcessListMassProductionType1(ref ProcList, OperationPrcess);
                        break;
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType2_1:
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType2_2:
                        GetProcessListMassProductionType2(ref ProcList, OperationPrcess);
                        break;
                }

                return;
            }
            catch (Exception ex)
            {
                // On an exception, ProcList may already hold the key-0 entry and some work
                // entries, and the shared fields may be only partly updated.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                clsDB.close();
                clsDB = null;
            }
        }

        /// <summary>
        /// 作業選択用プロセスリストの生成する(オリジナル)
        /// </summary>
        public static void GetProcessListOriginals(ref List<KeyValuePair<int, string>> ProcList, int OperationPrcess)
        {
            // Appends one entry for each work screen whose Exist check passes, always in the same
            // order, so menu order follows this code and not the key values. It relies on
            // GetProcessList having set m_BaseInfoJoinFlg, m_SearchCode and m_CodeList for the
            // current job first.
            try
            {
                int Key = 0;
                string Value = string.Empty;

                if (ExistBaseInfoData())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.ConstructionBaseInfo;
                    // The menu text is the process name for the same key with every "－" and "入力"
                    // removed; for example, a name "見積－入力" would become "見積". Every entry below
                    // builds its label the same way.
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                // OperationPrcess is the screen the user is on. From the base-info screen, the
                // estimate-input entry is offered without a data check.
                if (ExistEstimateData(OperationPrcess))
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.EstimateInput;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistEstimateDataPrint())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.EstimatePrint;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                // The estimate-budget entry is offered without a data check unless the current
                // screen is estimate input.
                if (ExistEstimateBudget(OperationPrcess))
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.EstimateBudget;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistConstructionBudget())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.ConstructionBudget;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistConstructionDataCopy())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.ConstructionCopy;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                // The purchase entries depend on m_OrderNo, so their presence follows the OrderNo
                // last set by a caller.
                if (ExistPurchaseOrder())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.PurchaseOrderEntry;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistPurchasePrint())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.PurchaseOrderPrint;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistConstructionLedger())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.ConstructionLedger;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistRequestInput())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.RequestInput;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistRequestPrint())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.RequestPrint;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                // The payment and request-print checks below do not check permission, so they
                // depend only on data found for m_SearchCode.
                if (ExistPaymentConf())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.PaymentConfirmation;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistTAndPCosts())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.TAndPCosts;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistDRConstruction())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.DRConstruction;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistProceedings())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.Proceedings;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistDRWork())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.DRWork;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistMaterialReserve())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.MaterialReserve;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistMaterialReturn())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.MaterialReturn;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }
            }
            catch (Exception ex)
            {
                // Each Exist check catches its own errors, so an exception here comes from the
                // name lookup or the list itself; entries added before it stay in ProcList.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 作業選択用プロセスリストの生成する(量産型１)
        /// </summary>
        public static void GetProcessListMassProductionType1(ref List<KeyValuePair<int, string>> ProcList, int OperationPrcess)
        {
            // Same pattern and order as GetProcessListOriginals, but without the TAndPCosts,
            // DRWork, MaterialReserve and MaterialReturn entries. After PaymentConfirmation it
            // goes straight to DRConstruction and Proceedings.
            try
            {
                int Key = 0;
                string Value = string.Empty;

                if (ExistBaseInfoData())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.ConstructionBaseInfo;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                // OperationPrcess is passed through so that the estimate checks apply the same
                // screen rules as the other builders.
                if (ExistEstimateData(OperationPrcess))
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.EstimateInput;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistEstimateDataPrint())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.EstimatePrint;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistEstimateBudget(OperationPrcess))
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.EstimateBudget;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistConstructionBudget())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.ConstructionBudget;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistConstructionDataCopy())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.ConstructionCopy;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistPurchaseOrder())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.PurchaseOrderEntry;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistPurchasePrint())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.PurchaseOrderPrint;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistConstructionLedger())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.ConstructionLedger;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistRequestInput())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.RequestInput;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistRequestPrint())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.RequestPrint;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistPaymentConf())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.PaymentConfirmation;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistDRConstruction())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.DRConstruction;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistProceedings())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.Proceedings;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 作業選択用プロセスリストの生成する(量産型２)
        /// </summary>
        public static void GetProcessListMassProductionType2(ref List<KeyValuePair<int, string>> ProcList, int OperationPrcess)
        {
            // Offers the same entries in the same order as GetProcessListOriginals; it serves both
            // Type2 product types.
            try
            {
                int Key = 0;
                string Value = string.Empty;

                if (ExistBaseInfoData())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.ConstructionBaseInfo;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistEstimateData(OperationPrcess))
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.EstimateInput;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistEstimateDataPrint())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.EstimatePrint;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistEstimateBudget(OperationPrcess))
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.EstimateBudget;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistConstructionBudget())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.ConstructionBudget;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistConstructionDataCopy())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.ConstructionCopy;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistPurchaseOrder())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.PurchaseOrderEntry;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistPurchasePrint())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.PurchaseOrderPrint;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistConstructionLedger())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.ConstructionLedger;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistRequestInput())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.RequestInput;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistRequestPrint())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.RequestPrint;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistPaymentConf())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.PaymentConfirmation;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistTAndPCosts())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.TAndPCosts;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistDRConstruction())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.DRConstruction;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistProceedings())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.Proceedings;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistDRWork())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.DRWork;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistMaterialReserve())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.MaterialReserve;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }

                if (ExistMaterialReturn())
                {
                    Key = (int)ClsExcute.ProcessExecuteNo.MaterialReturn;
                    Value = ClsExcute.ProcessExecuteName[Key].Replace("－", "").Replace("入力", "");
                    ProcList.Add(new KeyValuePair<int, string>(Key, Value));
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 検索条件の生成する
        /// </summary>
        /// <returns>Where文</returns>
        private static string WhereString(string para = "")
        {
            // Turns m_CodeList into a WHERE clause with an IN list, where para is a table-alias
            // prefix such as "A.". Example: codes 101 and 201 with "A." give " WHERE
            // A.CONSTRUCTIONCODE IN (101, 201)". The clause opens with a space and WHERE, so
            // callers append it straight after FROM or pass it whole as a filter, and add any AND
            // conditions after it.
            try
            {
                StringBuilder sbSql = new StringBuilder();
                if (para.Length == 0)
                {
                    sbSql.Append(" WHERE CONSTRUCTIONCODE IN (");
                }
                else
                {
                    sbSql.AppendFormat(" WHERE {0}CONSTRUCTIONCODE IN (", para);
                }

                for (int i = 0; i < m_CodeList.Count; i++)
                {
                    // The separator goes before every code except the first, so the list ends
                    // without a trailing comma.
                    if (i != 0)
                    {
                        sbSql.Append(", ");
                    }
                    sbSql.Append(m_CodeList[i]);
                }
                sbSql.Append(")");

                return sbSql.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // On an exception an empty string is returned, and callers append it unchanged.
                return string.Empty;
            }
        }

        /// <summary>
        /// 工事情報が登録済みか判定する
        /// </summary>
        /// <returns>true-登録済</returns>
        private static bool ExistBaseInfoData()
        {
            // Offers the base-info screen when the user may run it and a CONSTRUCTIONBASEINFO row
            // can be selected for m_ConstructionCode. Permission is checked first, so a user
            // without it never triggers the query.
            IOConstructionBaseInfo clsDB = new IOConstructionBaseInfo();

            try
            {
                //権限判定
                int intUserLevel = 0;
                if (!ClsSecurityPermission.GetExecutePermission((int)ClsExcute.ProcessExecuteNo.ConstructionBaseInfo, ref intUserLevel))
                {
                    return false;
                }

                StringBuilder sbSql = new StringBuilder();
                // Only the primary-key clause is passed, and the result depends only on whether
                // SelectAction succeeds.
                sbSql.Append(clsDB.CreatePrimarykeyString(m_ConstructionCode));

                ConstructionBaseInfo tmpStructBaseInfo = new ConstructionBaseInfo();
                if (!clsDB.SelectAction(sbSql.ToString(), ref tmpStructBaseInfo, true))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                clsDB.close();
                clsDB = null;
            }
        }

        /// <summary>
        /// 見積データが登録済みか判定する
        /// </summary>
        /// <param name="OperationPrcess">作業プロセス</param>
        /// <returns></returns>
        private static bool ExistEstimateData(int OperationPrcess)
        {
            // Offered when the user may run estimate input and either the current screen is base
            // info or estimate rows exist. With JoinFlg Standard, the job is checked by the
            // primary key of its sequence-1 row; otherwise any code in m_CodeList counts.
            IOEstimateData clsEstimate = new IOEstimateData();

            try
            {
                //権限判定
                int intUserLevel = 0;
                if (!ClsSecurityPermission.GetExecutePermission((int)ClsExcute.ProcessExecuteNo.EstimateInput, ref intUserLevel))
                {
                    return false;
                }

                // From the base-info screen the entry is offered without querying, even if no
                // estimate exists yet.
                if (OperationPrcess == (int)ClsExcute.ProcessExecuteNo.ConstructionBaseInfo)
                {
                    return true;
                }

                StringBuilder sbSql = new StringBuilder();
                if (m_BaseInfoJoinFlg == (int)ConstructionBaseInfo.JoinFlgDef.Standard)
                {
                    sbSql.Append(clsEstimate.CreatePrimarykeyString(m_ConstructionCode, (int)EnmSeqNo.FirstSeq));
                }
                else
                {
                    sbSql.Append(WhereString());
                }

                List<EstimateData> EstimateParam = new List<EstimateData>();
                if (!clsEstimate.SelectAction(sbSql.ToString(), ref EstimateParam, true))
                {
                    return false;
                }

                // A successful select that returns zero rows still counts as absent.
                if (EstimateParam.Count == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                clsEstimate.close();
                clsEstimate = null;
            }
        }

        /// <summary>
        /// 見積書出力済みか判定する
        /// </summary>
        /// <returns></returns>
        private static bool ExistEstimateDataPrint()
        {
            // True when an estimate exists for the job, or for any code in m_CodeList when JoinFlg
            // isn't Standard, and that job has an approved Price approval with the default order
            // number and sequence 1.
            IOEstimateData EstimateDB = new IOEstimateData();

            try
            {
                //権限判定
                int intUserLevel = 0;
                if (!ClsSecurityPermission.GetExecutePermission((int)ClsExcute.ProcessExecuteNo.EstimatePrint, ref intUserLevel))
                {
                    return false;
                }

                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("SELECT A.CONSTRUCTIONCODE, B.APPROVALCODE, B.APPROVALSTATUS");
                sbSql.Append(" FROM ESTIMATEDATA A, PROCESSAPPROVAL B");

                if (m_BaseInfoJoinFlg == (int)ConstructionBaseInfo.JoinFlgDef.Standard)
                {
                    sbSql.AppendFormat(" WHERE A.CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                }
                else
                {
                    sbSql.Append(WhereString("A."));
                }

                // The join to PROCESSAPPROVAL and the approval filters are ANDed after the WHERE
                // from either branch above, so both branches must open with WHERE.
                sbSql.Append(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                sbSql.AppendFormat(" AND B.APPROVALCODE = {0}", (int)CommonDefine.ExecApprovaryDiv.Price);
                sbSql.AppendFormat(" AND B.ORDERNO = {0}", CommonDefine.s_Default_OrderNo);
                sbSql.Append(" AND B.SEQNO = 1");
                sbSql.AppendFormat(" AND B.APPROVALSTATUS = {0}", (int)CommonDefine.ApprovalStatus.Approved);
                // GROUP BY folds the many estimate rows of one job into one row per job; any row
                // at all means true.
                sbSql.Append(" GROUP BY A.CONSTRUCTIONCODE, B.APPROVALCODE, B.APPROVALSTATUS");

                ArrayList alParam = new ArrayList();
                if (!EstimateDB.ExecuteReader(sbSql.ToString(), ref alParam, true))
                {
                    return false;
                }

                if (alParam.Count == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                EstimateDB.close();
                EstimateDB = null;
            }
        }

        /// <summary>
        /// 見積差異管理データが登録済みか判定する
        /// </summary>
        /// <param name="OperationPrcess">作業プロセス</param>
        /// <returns></returns>
        private static bool ExistEstimateBudget(int OperationPrcess)
        {
            // The reverse of the screen test in ExistEstimateData. From any screen other than
            // estimate input, the entry is offered without a query; only from estimate input must
            // estimate rows exist, found the same way as there.
            IOEstimateData clsEstimate = new IOEstimateData();

            try
            {
                //権限判定
                int intUserLevel = 0;
                if (!ClsSecurityPermission.GetExecutePermission((int)ClsExcute.ProcessExecuteNo.EstimateBudget, ref intUserLevel))
                {
                    return false;
                }

                if (OperationPrcess != (int)ClsExcute.ProcessExecuteNo.EstimateInput)
                {
                    return true;
                }

                StringBuilder sbSql = new StringBuilder();
                if (m_BaseInfoJoinFlg == (int)ConstructionBaseInfo.JoinFlgDef.Standard)
                {
                    sbSql.Append(clsEstimate.CreatePrimarykeyString(m_ConstructionCode, (int)EnmSeqNo.FirstSeq));
                }
                else
                {
                    sbSql.Append(WhereString());
                }

                List<EstimateData> EstimateParam = new List<EstimateData>();
                if (!clsEstimate.SelectAction(sbSql.ToString(), ref EstimateParam, true))
                {
                    return false;
                }

                if (EstimateParam.Count == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                clsEstimate.close();
                clsEstimate = null;
            }
        }

        /// <summary>
        /// 施工発注情報が登録済みか判定する
        /// </summary>
        /// <returns></returns>
        private static bool ExistConstructionBudget()
        {
            // True when a job in scope has a nonzero CONSTRUCTIONPERSONCODE, at least one estimate
            // row, and an approved Price approval with the default order number and sequence 1.
            // The three tables are listed with commas and tied together only by the AND conditions
            // on CONSTRUCTIONCODE below.
            IOConstructionBaseInfo clsConstruction = new IOConstructionBaseInfo();

            try
            {
                //権限判定
                int intUserLevel = 0;
                if (!ClsSecurityPermission.GetExecutePermission((int)ClsExcute.ProcessExecuteNo.ConstructionBudget, ref intUserLevel))
                {
                    return false;
                }

                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("SELECT A.CONSTRUCTIONCODE, C.APPROVALCODE, C.APPROVALSTATUS");
                sbSql.Append(" FROM CONSTRUCTIONBASEINFO A,ESTIMATEDATA B, PROCESSAPPROVAL C");

                if (m_BaseInfoJoinFlg == (int)ConstructionBaseInfo.JoinFlgDef.Standard)
                {
                    sbSql.AppendFormat(" WHERE A.CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                }
                else
                {
                    sbSql.Append(WhereString("A."));
                }

                sbSql.Append(" AND A.CONSTRUCTIONPERSONCODE != 0");
                sbSql.Append(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                sbSql.Append(" AND C.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                sbSql.AppendFormat(" AND C.APPROVALCODE = {0}", (int)CommonDefine.ExecApprovaryDiv.Price);
                sbSql.AppendFormat(" AND C.ORDERNO = {0}", CommonDefine.s_Default_OrderNo);
                sbSql.Append(" AND C.SEQNO = 1");
                sbSql.AppendFormat(" AND C.APPROVALSTATUS = {0}", (int)CommonDefine.ApprovalStatus.Approved);
                sbSql.Append(" GROUP BY A.CONSTRUCTIONCODE, C.APPROVALCODE, C.APPROVALSTATUS");

                ArrayList alConstructionParam = new ArrayList();
                if (!clsConstruction.ExecuteReader(sbSql.ToString(), ref alConstructionParam, true))
                {
                    return false;
                }

                if (alConstructionParam.Count == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                clsConstruction.close();
                clsConstruction = null;
            }
        }

        /// <summary>
        /// 工事情報複製管理が登録済みか判定する
        /// </summary>
        /// <returns></returns>
        private static bool ExistConstructionDataCopy()
        {
            // True when some job in scope has both a base row and at least one estimate row. The
            // COUNT column isn't inspected; only whether any group comes back matters.
            IOConstructionBaseInfo clsConstruction = new IOConstructionBaseInfo();

            try
            {
                //権限判定
                int intUserLevel = 0;
                if (!ClsSecurityPermission.GetExecutePermission((int)ClsExcute.ProcessExecuteNo.ConstructionCopy, ref intUserLevel))
                {
                    return false;
                }

                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("SELECT A.CONSTRUCTIONCODE, COUNT(*)");
                sbSql.Append(" FROM CONSTRUCTIONBASEINFO A,ESTIMATEDATA B");

                if (m_BaseInfoJoinFlg == (int)ConstructionBaseInfo.JoinFlgDef.Standard)
                {
                    sbSql.AppendFormat(" WHERE A.CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                }
                else
                {
                    sbSql.Append(WhereString("A."));
                }

                sbSql.Append(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                sbSql.Append(" GROUP BY A.CONSTRUCTIONCODE");

                ArrayList alConstructionParam = new ArrayList();
                if (!clsConstruction.ExecuteReader(sbSql.ToString(), ref alConstructionParam, true))
                {
                    return false;
                }

                if (alConstructionParam.Count == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                clsConstruction.close();
                clsConstruction = null;
            }
        }

        /// <summary>
        /// 発注書発行済みか判定する
        /// </summary>
        /// <returns></returns>
        private static bool ExistPurchaseOrder()
        {
            // Looks for CONSTRUCTIONBUDGET rows with an approved Construction approval, sequence
            // 1, whose ORDERNO equals m_OrderNo, so the result changes with the OrderNo a caller
            // last set.
            IOConstructionBudget clsBudget = new IOConstructionBudget();

            try
            {
                //権限判定
                int intUserLevel = 0;
                if (!ClsSecurityPermission.GetExecutePermission((int)ClsExcute.ProcessExecuteNo.PurchaseOrderEntry, ref intUserLevel))
                {
                    return false;
                }

                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("SELECT A.CONSTRUCTIONCODE, B.APPROVALCODE, B.APPROVALSTATUS");
                sbSql.Append(" FROM CONSTRUCTIONBUDGET A, PROCESSAPPROVAL B");

                if (m_BaseInfoJoinFlg == (int)ConstructionBaseInfo.JoinFlgDef.Standard)
                {
                    sbSql.AppendFormat(" WHERE A.CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                }
                else
                {
                    sbSql.Append(WhereString("A."));
                }

                sbSql.Append(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                sbSql.AppendFormat(" AND B.APPROVALCODE = {0}", (int)CommonDefine.ExecApprovaryDiv.Construction);
                sbSql.AppendFormat(" AND B.ORDERNO = {0}", m_OrderNo);
                sbSql.Append(" AND B.SEQNO = 1");
                sbSql.AppendFormat(" AND B.APPROVALSTATUS = {0}", (int)CommonDefine.ApprovalStatus.Approved);
                sbSql.Append(" GROUP BY A.CONSTRUCTIONCODE, B.APPROVALCODE, B.APPROVALSTATUS");

                ArrayList alBudgetParam = new ArrayList();
                if (!clsBudget.ExecuteReader(sbSql.ToString(), ref alBudgetParam, true))
                {
                    return false;
                }

                if (alBudgetParam.Count == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                clsBudget.close();
                clsBudget = null;
            }
        }

        /// <summary>
        /// 発注書出力登録済みか判定する
        /// </summary>
        /// <returns></returns>
        private static bool ExistPurchasePrint()
        {
            // Same shape as ExistPurchaseOrder, but over PURCHASEORDER with the Order approval
            // code, again matched on m_OrderNo. Both accessors created here are closed in the
            // finally block.
            IOPurchaseOrder clsDB = new IOPurchaseOrder();
            IOProcessApproval clsPrcDB = new IOProcessApproval();

            try
            {
                //権限判定
                int intUserLevel = 0;
                if (!ClsSecurityPermission.GetExecutePermission((int)ClsExcute.ProcessExecuteNo.PurchaseOrderPrint, ref intUserLevel))
                {
                    return false;
                }

                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("SELECT A.CONSTRUCTIONCODE, B.APPROVALCODE, B.APPROVALSTATUS");
                sbSql.Append(" FROM PURCHASEORDER A, PROCESSAPPROVAL B");

                if (m_BaseInfoJoinFlg == (int)ConstructionBaseInfo.JoinFlgDef.Standard)
                {
                    sbSql.AppendFormat(" WHERE A.CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                }
                else
                {
                    sbSql.Append(WhereString("A."));
                }

                sbSql.Append(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                sbSql.AppendFormat(" AND B.APPROVALCODE = {0}", (int)CommonDefine.ExecApprovaryDiv.Order);
                sbSql.AppendFormat(" AND B.ORDERNO = {0}", m_OrderNo);
                sbSql.Append(" AND B.SEQNO = 1");
                sbSql.AppendFormat(" AND B.APPROVALSTATUS = {0}", (int)CommonDefine.ApprovalStatus.Approved);
                sbSql.Append(" GROUP BY A.CONSTRUCTIONCODE, B.APPROVALCODE, B.APPROVALSTATUS");

                ArrayList alParam = new ArrayList();
                if (!clsDB.ExecuteReader(sbSql.ToString(), ref alParam, true))
                {
                    return false;
                }

                if (alParam.Count == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                clsDB.close();
                clsDB = null;
                clsPrcDB.close();
                clsPrcDB = null;
            }
        }

        /// <summary>
        /// 工事原価計算書が登録済みか判定する
        /// </summary>
        /// <returns></returns>
        private static bool ExistConstructionLedger()
        {
            // Keyed on m_SearchCode, so a linked job is checked through its parent and not through
            // m_CodeList.
            IOConstructionLedger clsDB = new IOConstructionLedger();

            try
            {
                //権限判定
                int intUserLevel = 0;
                if (!ClsSecurityPermission.GetExecutePermission((int)ClsExcute.ProcessExecuteNo.ConstructionLedger, ref intUserLevel))
                {
                    return false;
                }

                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("SELECT A.CONSTRUCTIONCODE, B.APPROVALCODE, B.APPROVALSTATUS, C.CONSTRUCTIONCODE");
                sbSql.Append(" FROM CONSTRUCTIONLEDGER A");
                // Because PROCESSAPPROVAL and the second CONSTRUCTIONLEDGER are left-joined, a
                // ledger row for m_SearchCode returns a row whether or not an approved
                // Construction approval exists; the approval columns are then null.
                sbSql.Append(" LEFT JOIN PROCESSAPPROVAL B");
                sbSql.Append(" ON B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                sbSql.AppendFormat(" AND B.APPROVALCODE = {0}", (int)CommonDefine.ExecApprovaryDiv.Construction);
                sbSql.AppendFormat(" AND B.ORDERNO = {0}", CommonDefine.s_Default_OrderNo);
                sbSql.Append(" AND B.SEQNO = 1");
                sbSql.AppendFormat(" AND B.APPROVALSTATUS = {0}", (int)CommonDefine.ApprovalStatus.Approved);
                sbSql.Append(" LEFT JOIN CONSTRUCTIONLEDGER C");
                sbSql.Append(" ON C.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");

                sbSql.AppendFormat(" WHERE A.CONSTRUCTIONCODE = {0}", m_SearchCode);
                sbSql.Append(" GROUP BY A.CONSTRUCTIONCODE, B.APPROVALCODE, B.APPROVALSTATUS, C.CONSTRUCTIONCODE");

                ArrayList alParam = new ArrayList();
                if (!clsDB.ExecuteReader(sbSql.ToString(), ref alParam, true))
                {
                    return false;
                }

                if (alParam.Count == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                clsDB.close();
                clsDB = null;
            }
        }

        /// <summary>
        /// 材料・外注毎月集計が登録済みか判定する
        /// </summary>
        /// <returns></returns>
        private static bool ExistTAndPCosts()
        {
            // True when a ledger row can be selected by primary key for the job, or for any code
            // in m_CodeList when JoinFlg isn't Standard; only SelectAction's success is used.
            IOConstructionLedger clsDB = new IOConstructionLedger();

            try
            {
                //権限判定
                int intUserLevel = 0;
                if (!ClsSecurityPermission.GetExecutePermission((int)ClsExcute.ProcessExecuteNo.TAndPCosts, ref intUserLevel))
                {
                    return false;
                }

                StringBuilder sbSql = new StringBuilder();
                if (m_BaseInfoJoinFlg == (int)ConstructionBaseInfo.JoinFlgDef.Standard)
                {
                    sbSql.Append(clsDB.CreatePrimarykeyString(m_ConstructionCode));
                }
                else
                {
                    sbSql.Append(WhereString());
                }
                ConstructionLedger ConsParam = new ConstructionLedger();
                if (!clsDB.SelectAction(sbSql.ToString(), ref ConsParam, true))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                clsDB.close();
                clsDB = null;
            }
        }

        /// <summary>
        /// 日報情報が登録済みか判定する
        /// </summary>
        /// <returns></returns>
        private static bool ExistDRConstruction()
        {
            // Checks the parent job, which GetParentConstrCode resolves again with its own
            // queries, and requires a positive ConstructionPersonCode on that parent's base row.
            IOConstructionBaseInfo clsDB = new IOConstructionBaseInfo();

            try
            {
                //権限判定
                int intUserLevel = 0;
                if (!ClsSecurityPermission.GetExecutePermission((int)ClsExcute.ProcessExecuteNo.DRConstruction, ref intUserLevel))
                {
                    return false;
                }

                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(clsDB.CreatePrimarykeyString(GetParentConstrCode(m_ConstructionCode)));
                sbSql.Append(" And ConstructionPersonCode > 0");

                ConstructionBaseInfo ConsParam = new ConstructionBaseInfo();
                if (!clsDB.SelectAction(sbSql.ToString(), ref ConsParam, true))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                clsDB.close();
                clsDB = null;
            }
        }

        /// <summary>
        /// 工事打合せ情報登録済みか判定する
        /// </summary>
        /// <returns></returns>
        private static bool ExistProceedings()
        {
            // Visibility follows the DRConstruction permission. The entry is offered whenever the
            // parent job's base row can be read, with no further condition.
            IOConstructionBaseInfo clsDB = new IOConstructionBaseInfo();

            try
            {
                //権限判定
                int intUserLevel = 0;
                if (!ClsSecurityPermission.GetExecutePermission((int)ClsExcute.ProcessExecuteNo.DRConstruction, ref intUserLevel))
                {
                    return false;
                }

                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(clsDB.CreatePrimarykeyString(GetParentConstrCode(m_ConstructionCode)));

                ConstructionBaseInfo ConsParam = new ConstructionBaseInfo();
                if (!clsDB.SelectAction(sbSql.ToString(), ref ConsParam, true))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                clsDB.close();
                clsDB = null;
            }
        }

        /// <summary>
        /// 品質管理情報が登録済みか判定する
        /// </summary>
        /// <returns></returns>
        private static bool ExistDRWork()
        {
            try
            {

                return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 資材庫入力が登録済みか判定する
        /// </summary>
        /// <returns></returns>
        private static bool ExistMaterialReserve()
        { 
            // Same test as ExistProceedings: the DRConstruction permission and a readable base row
            // for the parent job.
            IOConstructionBaseInfo clsDB = new IOConstructionBaseInfo();

            try
            {
                //権限判定
                int intUserLevel = 0;
                if (!ClsSecurityPermission.GetExecutePermission((int)ClsExcute.ProcessExecuteNo.DRConstruction, ref intUserLevel))
                {
                    return false;
                }

                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(clsDB.CreatePrimarykeyString(GetParentConstrCode(m_ConstructionCode)));

                ConstructionBaseInfo ConsParam = new ConstructionBaseInfo();
                if (!clsDB.SelectAction(sbSql.ToString(), ref ConsParam, true))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                clsDB.close();
                clsDB = null;
            }
        }

        /// <summary>
        /// 資材庫返却入力が登録済みか判定する
        /// </summary>
        /// <returns></returns>
        private static bool ExistMaterialReturn()
        {
            // Requires the DRConstruction permission and at least one CONSTRUCTIONMATERIALINFO row
            // with COMPLETEFLG 0 for the parent job. The inner join returns nothing when no such
            // material row exists.
            IOConstructionBaseInfo clsDB = new IOConstructionBaseInfo();

            try
            {
                //権限判定
                int intUserLevel = 0;
                if (!ClsSecurityPermission.GetExecutePermission((int)ClsExcute.ProcessExecuteNo.DRConstruction, ref intUserLevel))
                {
                    return false;
                }

                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("Select * From constructionbaseinfo As A");
                sbSql.Append(" Inner Join constructionmaterialinfo As B");
                sbSql.Append(" On B.CONSTRUCTIONCODE = A.ConstructionCode");
                sbSql.Append(" And B.COMPLETEFLG = 0");
                sbSql.AppendFormat(" Where A.ConstructionCode = {0}", GetParentConstrCode(m_ConstructionCode));

                ArrayList alParam = new ArrayList();
                if (!clsDB.ExecuteReader(sbSql.ToString(), ref alParam, true))
                {
                    return false;
                }

                if (alParam.Count < 1)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                clsDB.close();
                clsDB = null;
            }
        }

        /// <summary>
        /// 入金確認が登録済みか判定する
        /// </summary>
        /// <returns></returns>
        private static bool ExistPaymentConf()
        {
            // No permission check: the entry depends only on data. It counts request heads for
            // m_SearchCode that have an InvoiceData row with the same invoice number.
            IORequestHead clsDB = new IORequestHead();

            try
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("Select Count(*) From RequestHead As ReqHead");
                sbSql.Append(" Inner Join InvoiceData As InvData");
                sbSql.Append("       On InvData.InvoiceNo = ReqHead.InvoiceNo");
                sbSql.AppendFormat(" Where ReqHead.REQCONSTRUCTIONCODE = {0}", m_SearchCode);

                ArrayList alParam = new ArrayList();
                if (!clsDB.ExecuteReader(sbSql.ToString(), ref alParam, true))
                {
                    return false;
                }

                if (alParam.Count < 1)
                {
                    return false;
                }

                // COUNT(*) returns one row even when nothing matches, so the count itself decides:
                // 0 gives false, and 1 or more gives true.
                if (CommonMotions.cnvInt(((object[])alParam[0])[0]) < 1)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                clsDB.close();
                clsDB = null;
            }
        }

        /// <summary>
        /// 請求書入力が登録済みか判定する
        /// </summary>
        /// <returns></returns>
        private static bool ExistRequestInput()
        {
            // Offered when a ledger row exists for m_SearchCode and that job's base status is one
            // of the listed stages.
            IOConstructionLedger clsDB = new IOConstructionLedger();

            try
            {
                //権限判定
                int intUserLevel = 0;
                if (!ClsSecurityPermission.GetExecutePermission((int)ClsExcute.ProcessExecuteNo.RequestInput, ref intUserLevel))
                {
                    return false;
                }

                //状態
                int[] IntSaka = new int[] { 
                        CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工準備")).Key,
                        CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工開始")).Key,
                        CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工完了")).Key,
                        CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求準備")).Key,
                        CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求確認")).Key,
                        CommonDefine.ProjectsStatus.First(x => x.Value.Equals("総務入金確認")).Key,
                        CommonDefine.ProjectsStatus.First(x => x.Value.Equals("担当者入金確認完了")).Key,
                        CommonDefine.ProjectsStatus.First(x => x.Value.Equals("一般補修工事")).Key,
                        CommonDefine.ProjectsStatus.First(x => x.Value.Equals("空家補修工事")).Key
                    };

                // Each status key above is found by its label in ProjectsStatus. First throws if a
                // label is missing, which lands in the catch and returns false.
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("SELECT");
                sbSql.Append(" A.CONSTRUCTIONCODE");
                sbSql.Append(", B.BillingSplitFlg");
                sbSql.Append(", B.ConstructionStatusFlg");
                sbSql.Append(" FROM CONSTRUCTIONLEDGER As A");
                sbSql.Append(" INNER JOIN constructionbaseinfo As B");
                sbSql.Append("        ON B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");

                sbSql.AppendFormat(" WHERE A.CONSTRUCTIONCODE = {0}", m_SearchCode);

                sbSql.Append(" And B.ConstructionStatusFlg in (");

                // Hennsyu is true only before the first status, so a comma goes before every later
                // one; the nine keys come out as "(k1, k2, ..., k9)".
                bool Hennsyu = true;

                foreach (int Saka in IntSaka)
                {
                    if (!Hennsyu)
                    {
                        sbSql.Append(", ");
                    }
                    sbSql.AppendFormat("{0}", Saka);
                    Hennsyu = false;
                }

                sbSql.Append(")");

                ArrayList alParam = new ArrayList();
                if (!clsDB.ExecuteReader(sbSql.ToString(), ref alParam, true))
                {
                    return false;
                }

                if (alParam.Count == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                clsDB.close();
                clsDB = null;
            }
        }

        /// <summary>
        /// 請求完了状態が登録済みか判定する
        /// </summary>
        /// <returns></returns>
        private static bool ExistRequestPrint()
        {
            // No permission check. True when at least one RequestHead row has REQCONSTRUCTIONCODE
            // equal to m_SearchCode.
            IORequestHead clsDB = new IORequestHead();

            try
            {

                StringBuilder sbSql = new StringBuilder();
                // SelectAction receives only this WHERE clause, which filters on the parent code
                // for linked jobs.
                sbSql.AppendFormat(" Where REQCONSTRUCTIONCODE = {0}", m_SearchCode);

                List<RequestHead> reqHead = new List<RequestHead>();
                if (!clsDB.SelectAction(sbSql.ToString(),ref reqHead, true))
                {
                    return false;
                }

                if (reqHead.Count < 1)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                clsDB.close();
                clsDB = null;
            }
        }
    }
}
