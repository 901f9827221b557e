/*
 * Lets a user record returns and scrapping of materials lent to one construction job, and opens
 * the job's other screens. Load reads the job's base row and header, then DispGridData merges
 * joined rental records into one grid row per material kind, item and rent date. The user types
 * return and scrap counts, DispFeildCheck validates every row, and DataEntry writes each row
 * through four data accessors whose transactions are committed only after all rows succeed. A
 * context menu, rebuilt from ClsExcute and ClsProcessExist data, opens sibling screens, reusing
 * any form already held in ClsExcute.SubFormHandleList, and each sibling's closed handler decides
 * whether this form closes too. ConstructionCode must be set before the form loads; m_bChengeAns,
 * m_CloseingProcessOn and m_ParentEnd carry state between the handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 資材返却画面
    /// </summary>
    /// <remarks>
    /// 廃却DBを用意し、ここでの廃棄データの登録も行う。
    /// </remarks>
    /// <history>
    /// 作成日：2007/07/17
    /// </history>
    public class FrmMaterialReturnEntry : Form
    {
        // ログ出力用ヘルパー
        private static readonly log4net.ILog logger
           = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>データ取得時のカラム項目</summary>
        private enum DataColumn
        {
            /// <summary>
            /// Positions of the values in each object[] row that DispGridData's select returns.
            /// Rows are read by index, so the member order must match the select list column for
            /// column. For example, RentProcessDate is index 12, the ProcessDate column formatted
            /// as yyyy/MM/dd, and RecKind is the last, index 13.
            /// </summary>
            MaterialKindCode = 0    //資材種類コード
        ,   MaterialKindName        //種類名
        ,   KindDisp                //表示順：種類

        ,   MaterialItemCode        //資材品目コード
        ,   MaterialItemName        //品目名
        ,   ItemDisp                //表示順：品目

        ,   RentCount               //貸出数
        ,   RepayCount              //返却数
        ,   JunkCount               //破棄数
        ,   CommentText             //コメント

        ,   CompleteFlg             //完了フラグ

        ,   RepayPlanDate           //返却予定日
        ,   RentProcessDate         //貸出日
        ,   RecKind                 //記録区分
        }

        /// <summary>一覧画面で表示されているカラム項目</summary>
        private enum DispColumn
        {
            /// <summary>
            /// Indices of dgvMaster's columns, which must follow the order of Columns.AddRange in
            /// InitializeComponent: 17 members for 17 columns. So DisplayOrder is Column1, and
            /// MaterialCount, index 12, is Column6, the editable return count. The member count
            /// also sizes the work array in DispGridData and bounds the styling loop in
            /// SetGridData, so adding a column means adding a member here at the matching position.
            /// </summary>
            DisplayOrder = 0            //行番号
        ,   MaterialKindCode            //資材種類コード
        ,   MaterialKindName            //種類名
        ,   MaterialKindDisplayOrder    //表示順：種類
        ,   MaterialItemCode            //資材品目コード
        ,   MaterialItemName            //品目名
        ,   MaterialItemDisplayOrder    //表示順：品目
        ,   RentProcessDate             //貸出日
        ,   RepayPlanDate               //返却予定日
        ,   RentCount                   //貸出数
        ,   RepayCount                  //返却済数
        ,   JunkCount                   //破棄済数
        ,   MaterialCount               //返却数
        ,   MaterialDumpCount           //破棄数
        ,   MaterialCountBefore         //変更前返却数
        ,   CommentText                 //コメント
        ,   ComplateFlg                 //完了フラグ
        }

        /// <summary>他の処理メニューのグループ（区切り判定の添字）</summary>
        private enum Mydiv
        {
            /// <summary>
            /// Index of the flag in UpDateProcessContextMenu's bflg array for the first submenu;
            /// each member below matches one of the three group menu items built there.
            /// </summary>
            status = 0,             //受注管理
            constructioncontrol,    //施工管理
            businesscontrol,        //業務管理
            /// <summary>
            /// Not a group: its value, 3, is used only as the length of bflg, so any new group must
            /// be inserted above it.
            /// </summary>
            end
        }

        /// <summary>現在のフォーム番号</summary>
        private static int s_CurrentProcessNo = (int)ClsExcute.ProcIndex.MaterialReturn;

        /// <summary>一覧画面の最大行数</summary>
        private const int s_ListMaxLineCount = 53;

        /// <summary>変更時チェック必要（[true]チェック要、[false]チェック不要）</summary>
        private bool m_bChengeAns = false;

        /// <summary>
        /// 呼び出し先から[false]通常形態（ダイアログ形式とする）
        /// [true]ダイアログ形式
        /// </summary>
        private bool m_DialogFlg = false;

        /// <summary>工事コード</summary>
        private int m_ConstructionCode = 0;

        /// <summary>
        /// 画面終了時に            
        /// [false]閉じるボタン表示へ
        /// [true]閉じるボタン非表示へ
        /// 以上取得切り替え
        /// </summary>
        private bool m_EndButton = false;

        /// <summary>[true]→[呼出元画面で編集中]を知らせる。[false]→[なにで編集している？]</summary>
        private bool m_EditLock = false;

        /// <summary>
        /// [true]サブ画面として起動
        /// [false]親画面として起動
        /// </summary>
        private bool m_SubForm = false;

        /// <summary>[True]親画面終了([Close())発動]、[False]親画面以外で終了</summary>
        private bool m_ParentEnd = false;

        /// <summary>工事基本情報</summary>
        private ConstructionBaseInfo m_ConstructionBaseInfo = new ConstructionBaseInfo();

        /// <summary>システム操作の簡易メニュー</summary>
        private ContextMenuStrip m_ProcessContextMenuStrip = new ContextMenuStrip();

        /// <summary>
        /// [True]終了時に親へ自分を子に持つ親に終了を促す。[False]親へ終了は促さない。
        /// 再帰処理
        /// </summary>
        private bool m_CloseingProcessOn = true;

        /// <summary>ヘルプ画面</summary>
        private FrmHelp helpfrm = null;

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        public FrmMaterialReturnEntry()
        {
            // Only builds the controls and wires their events. No data is read here, because
            // ConstructionCode and the other properties are assigned by the caller afterwards and
            // are first used in the Load handler.
            InitializeComponent();
        }

        #endregion

        #region デストラクタ
        /// <summary>
        /// デストラクタ
        /// </summary>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        ~FrmMaterialReturnEntry()
        {
            // Forces a full collection from the finalizer. Any exception is only logged, since an
            // exception escaping a finalizer would end the process.
            try
            {
                System.GC.Collect();
            }
            catch (Exception exp)
            {
                // Every catch in this class logs the method name from CommonMotions.GetMethodName
                // together with the exception message, then either returns a failure value or
                // carries on.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 呼び出し先から受ける属性[false→通常形態][：ダイアログ形式]
        /// </summary>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        public bool DialogUsed
        {
            // Write-only switch read in Load (button hiding, width change, grid read-only) and on
            // cell clicks, so it only takes effect when set before the form is shown.
            set
            {
                m_DialogFlg = value;
            }
        }

        /// <summary>工事コード
        /// </summary>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        public int ConstructionCode
        {
            // Job key for every query, for the header and for every child screen opened from the
            // menu; Load closes the form at once while it is still 0.
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }
        /// <summary>
        /// [true]他の操作で編集中、[false]編集可能
        /// </summary>
        public bool EditLock
        {
            // When true at load, the register button is disabled. The value is also passed on to
            // each child screen launched from the process menu.
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }

        /// <summary>
        /// [true]サブ画面として起動
        /// [false]親画面として起動
        /// </summary>
        public bool SubForm
        {
            // Read once at load and handed to CreateProcessContextMenu.
            get { return m_SubForm; }
            set { m_SubForm = value; }
        }

        /// <summary>
        /// [True]親画面終了([Close())発動]、[False]親画面以外で終了
        /// </summary>
        public bool ParentEnd
        {
            // Set true by ProcessExecute_MainMenu, and by several child closed handlers when the
            // current step is the approval screen. FrmMaterialReturnClosed shows how an opener
            // reads it to decide whether to close as well.
            get { return m_ParentEnd; }
            set { m_ParentEnd = value; }
        }

        #endregion

        #region 画面制御
        /// <summary>
        /// 工事基本情報テーブル取得
        /// </summary>
        /// <returns></returns>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private bool GetBaseInfoData()
        {
            // Fills m_ConstructionBaseInfo, which CheckconstrLink and the DRConstruction and
            // Proceedings launchers read later. Returns false when the select fails or throws, and
            // the accessor is closed in finally on every path. Both callers, Load and
            // FrmConstructionBaseInfoClosed, go on to InitDataLoad without checking the result.
            IOConstructionBaseInfo iocb = new IOConstructionBaseInfo();

            try
            {
                // The primary-key condition comes from m_ConstructionCode alone, so the property
                // must hold its final value before this runs.
                string strKey = iocb.CreatePrimarykeyString(m_ConstructionCode);
                if (!iocb.SelectAction(strKey, ref m_ConstructionBaseInfo))
                {
                    return false;
                }

                return true;

            }
            catch (Exception exp)
            {
                // An exception is reported to the caller the same way as a missing row, as false.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
                return false;
            }
            finally
            {
                iocb.close();
                iocb = null;
            }
        }
        /// <summary>
        /// 画面初期表示データのロード
        /// </summary>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private void InitDataLoad()
        {
            // Fills the header from the job's detail row with DETAILNO 2, then builds the grid.
            // When that select fails the method returns early, so neither the header nor the grid
            // is refreshed. Exceptions are logged, and the accessor is always closed.
            IOConstructionBaseInfoDetail iocbd = new IOConstructionBaseInfoDetail();
            string strWork = "";

            try
            {
                ConstructionBaseInfoDetail cbid = new ConstructionBaseInfoDetail();
                // The integer code goes straight into the where text; for example, code 1234 gives
                // " where ConstructionCode = 1234 and DETAILNO = 2".
                strWork = " where ConstructionCode = " + this.ConstructionCode;
                strWork += " and DETAILNO = " + 2;

                if (!iocbd.SelectAction(strWork, ref cbid))
                {
                    return;
                }

                // 工事コード表示
                lblLabel01.Text = CommonMotions.cnvStringCodeFromInt(ConstructionCode, "-", 8);
                // 工事名
                lblDETAILSTRING.Text = cbid.DetailString;
                // ログイン名
                lblPerson.Text = CommonMotions.LoginUserData.PersonName;
                // 返却日
                lblRepaydate.Text = DateTime.Now.Date.ToString("yyyy/MM/dd");

                // Reached only when the detail row was found. The repay-date label set just above
                // is more than display: EntryMaterialRecordInfo parses its text as the ProcessDate
                // of every history row it inserts, so that date is fixed when the screen loads,
                // not when it saves.
                DispGridData();

            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
            finally
            {
                iocbd.close();
                iocbd = null;
            }

        }
        /// <summary>
        /// 数字入力チェック
        /// </summary>
        /// <returns></returns>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private bool DispFeildCheck()
        {
            // Checks every grid row before a save and returns true only if all pass. Failing cells
            // are colored through chgBackColor, and a single warning is shown after the loop with
            // the message of the last check that failed. An exception returns false without a
            // dialog.
            bool blRtn = true;
            bool blCheck = true;
            string message = "";

            try
            {
                // Set once before the loop and never reset per row. After the first failing row it
                // stays false, and the &= below keeps blRtn false, so the result is false whenever
                // any row fails.
                blCheck = true;

                foreach (DataGridViewRow dr in dgvMaster.Rows)
                {
                    int nRentCount = CommonMotions.cnvInt(dr.Cells[(int)DispColumn.RentCount].Value);
                    int nRepayCount = CommonMotions.cnvInt(dr.Cells[(int)DispColumn.RepayCount].Value);
                    int nJunkCount = CommonMotions.cnvInt(dr.Cells[(int)DispColumn.JunkCount].Value);
                    int nMaterialCount = CommonMotions.cnvInt(dr.Cells[(int)DispColumn.MaterialCount].Value);
                    int nMaterialDumpCount = CommonMotions.cnvInt(dr.Cells[(int)DispColumn.MaterialDumpCount].Value);

                    // The remaining quantity must cover this entry. Example: rented 10, already
                    // returned 4 and scrapped 1 leaves 5. Entering return 3 and scrap 3 asks for 6
                    // and fails, while 3 and 2 passes. Both count errors color the return-count
                    // cell.
                    if (nRentCount - nRepayCount - nJunkCount < nMaterialCount + nMaterialDumpCount)
                    {
                        blCheck = false;
                        message = "貸出した資材数を超えて資材の返却・破棄はできません。";
                        CommonMotions.chgBackColor(dr.Cells[(int)DispColumn.MaterialCount], blCheck);
                    }

                    // Accepts only ASCII digits, at least one. "0" and "12" pass, while "", "-1",
                    // "1.5" and full-width digits fail. Both entry cells are tested, and either
                    // failure rejects the row.
                    Regex rg = new Regex(@"^[0-9]+$");
                    Match ma = rg.Match(dr.Cells[(int)DispColumn.MaterialCount].Value.ToString());
                    Match ma2 = rg.Match(dr.Cells[(int)DispColumn.MaterialDumpCount].Value.ToString());
                    if (!ma.Success || !ma2.Success)
                    {
                        blCheck = false;
                        message = "返却数か破棄数には整数値を入力してください。";
                        CommonMotions.chgBackColor(dr.Cells[(int)DispColumn.MaterialCount], blCheck);
                    }

                    // The length limit of 80 is applied only to a non-empty comment; an empty
                    // comment is always accepted.
                    if (CommonMotions.cnvString(dr.Cells[(int)DispColumn.CommentText].Value) != "")
                    {
                        bool blComment = CommonMotions.chkStringLength(CommonMotions.cnvString(dr.Cells[(int)DispColumn.CommentText].Value), 80, false);
                        if (!blComment)
                        {
                            blCheck = false;
                            message = "入力エラーがあります、確認してください。";
                            CommonMotions.chgBackColor(dr.Cells[(int)DispColumn.CommentText], blComment);
                        }
                    }

                    blRtn &= blCheck;
                }

                if (!blRtn)
                {

                    // Shown once per check run, not once per failing row.
                    MessageBox.Show(message, "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                return blRtn;

            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
                return false;
            }

        }
        /// <summary>
        /// データ登録処理
        /// </summary>
        /// <returns></returns>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private bool DataEntry()
        {
            // Saves every grid row in one batch. Each of the four accessors opens its own
            // connection and transaction. For each row, the item master is read for its VersionNo;
            // then material stock, the job's rental line and the history table are written; last,
            // the item master is updated with a version condition. Any failure shows or logs an
            // error and returns false, and finally rolls back all four. Commit runs only after the
            // whole loop.
            IOMaterialItem iomi = new IOMaterialItem();
            IOMaterialInfo iomai = new IOMaterialInfo();
            IOConstructionMaterialInfo iocmi = new IOConstructionMaterialInfo();
            IOMaterialRecordInfo iomri = new IOMaterialRecordInfo();
            List<MaterialItemMaster> cmlm = new List<MaterialItemMaster>();
            // Drives the finally block. Every early exit sets it false first, so all four
            // transactions roll back; the success path leaves it true and skips the rollback.
            bool Rtn = true;

            try
            {
                // Connections and transactions are opened before the loop, so all rows share the
                // same four transactions.
                iomi.connect();
                iomi.beginTran();

                iomai.connect();
                iomai.beginTran();

                iocmi.connect();
                iocmi.beginTran();

                iomri.connect();
                iomri.beginTran();

                // Visits every row, including completed rows and rows whose entry counts are still
                // 0. Those add 0 to the stored totals and insert no history.
                foreach (DataGridViewRow dr in dgvMaster.Rows)
                {
                    int nMaterialItemCode = CommonMotions.cnvInt(dr.Cells[(int)DispColumn.MaterialItemCode].Value);

                    //資材品目情報取得
                    string wkMPrimaryKey = iomi.CreatePrimarykeyString(nMaterialItemCode);
                    cmlm = new List<MaterialItemMaster>();
                    // The item master is read through iomi, inside this batch's transaction.
                    if (!iomi.SelectAction(wkMPrimaryKey, ref cmlm,false))
                    {
                        MessageBox.Show("資材品目マスタの取得に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Rtn = false;
                        return false;
                    }

                    MaterialItemMaster cm = new MaterialItemMaster();
                    // Only the first row read is used. Its VersionNo is kept for the
                    // version-checked update at the end of this iteration.
                    cm = cmlm[0];

                    //資材情報更新
                    if (!EntryMaterialInfo(iomai, dr))
                    {
                        Rtn = false;
                        return false;
                    }

                    //工事資材情報更新
                    if (!EntryConstructionMaterialInfo(iocmi, dr))
                    {
                        Rtn = false;
                        return false;
                    }

                    //資材履歴情報更新
                    if (!EntryMaterialRecordInfo(iomri, dr))
                    {
                        Rtn = false;
                        return false;
                    }

                    //資材品目マスタ更新処理
                    wkMPrimaryKey += " And VersionNo = " + cm.VersionNo.ToString();
                    // The key now also requires VersionNo to equal the value read above, so the
                    // update is tied to the version seen at the start of this row. A false result
                    // is reported as a change by another user, and the whole batch is rolled back.
                    if (!iomi.UpdateVersionAction(wkMPrimaryKey, cm, false))
                    {
                        MessageBox.Show("他のユーザで更新されています。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Rtn = false;
                        return false;
                    }

                }

                // Four separate commits, one per connection, run in this order only after every
                // row has succeeded.
                iomai.commit();
                iocmi.commit();
                iomri.commit();
                iomi.commit();

                return true;

            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);

                Rtn = false;
                return false;
            }
            finally
            {
                // Rollback runs on all four accessors whenever Rtn is false, including accessors
                // that had nothing written yet.
                if (!Rtn)
                {
                    iomai.rollback();
                    iocmi.rollback();
                    iomri.rollback();
                    iomi.rollback();
                }

                // Every accessor is closed on each path, after commit or rollback.
                iomai.close();
                iomai = null;
                iocmi.close();
                iocmi = null;
                iomri.close();
                iomri = null;
                iomi.close();
                iomi = null;
            }

        }

        /// <summary>
        /// 工事資材情報の実績テーブル更新処理
        /// 返却・破棄数の登録
        /// </summary>
        /// <param name="IoCmi"></param>
        /// <param name="CurRow"></param>
        /// <returns></returns>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private bool EntryConstructionMaterialInfo(IOConstructionMaterialInfo IoCmi, DataGridViewRow CurRow)
        {
            // Adds the entered counts to the job's rental line, keyed by job, item and rent date,
            // then recomputes its completion flag. Example: rented 10, returned 4, scrapped 1.
            // Entering 3 returned and 2 scrapped stores 7 and 3, and 10 − 7 − 3 = 0 sets
            // CompleteFlg to 1. Entering 3 and 1 leaves 1 outstanding and stores 0. Failures show
            // a message and return false, so DataEntry rolls back.
            try
            {
                int nMaterialItemCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialItemCode].Value);
                int nRepayCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialCount].Value);
                int nJunkCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialDumpCount].Value);
                // The rent date comes back from the grid text that SetGridData wrote with
                // ToShortDateString, so it must parse back to the same date for the key to find
                // the row.
                DateTime RentProcessDate = CommonMotions.cnvDate(CurRow.Cells[(int)DispColumn.RentProcessDate].Value);

                StringBuilder swPrimaryKey = new StringBuilder();
                List<ConstructionMaterialInfo> cmlci = new List<ConstructionMaterialInfo>();

                //キー項目作成
                swPrimaryKey.Append(IoCmi.CreatePrimarykeyString(m_ConstructionCode, nMaterialItemCode, RentProcessDate));

                //キー項目の存在テーブル取得
                if (!IoCmi.SelectAction(swPrimaryKey.ToString(), ref cmlci, false))
                {
                    MessageBox.Show("工事資材情報　登録確認に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // A fresh object is filled from the fetched first row: keys, RentCount and the
                // flag are copied, and the counts are adjusted below.
                ConstructionMaterialInfo cm = new ConstructionMaterialInfo();
                cm.ConstructionCode = cmlci[0].ConstructionCode;
                cm.MaterialItemCode = cmlci[0].MaterialItemCode;
                cm.ProcessDate = cmlci[0].ProcessDate;
                cm.RentCount = cmlci[0].RentCount;
                cm.CompleteFlg = cmlci[0].CompleteFlg;
                // Stored totals plus this entry, so repeated saves accumulate rather than
                // overwrite.
                cm.RepayCount = cmlci[0].RepayCount + nRepayCount;
                cm.JunkCount = cmlci[0].JunkCount + nJunkCount;

                // The flag is recomputed on every save: 1 only while nothing remains outstanding,
                // 0 otherwise.
                if (cm.RentCount - cm.RepayCount - cm.JunkCount == 0)
                {
                    cm.CompleteFlg = 1;
                }
                else
                {
                    cm.CompleteFlg = 0;
                }

                //工事資材情報　更新処理 
                if (!IoCmi.UpdateAction(swPrimaryKey.ToString(), cm, false))
                {
                    MessageBox.Show("工事資材情報　更新に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;

            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
                return false;
            }
        }
        /// <summary>
        /// 資材情報登録
        /// </summary>
        /// <param name="IoMi"></param>
        /// <param name="CurRow"></param>
        /// <returns></returns>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private bool EntryMaterialInfo(IOMaterialInfo IoMi, DataGridViewRow CurRow)
        {
            // Adjusts the item-wide stock row, which is keyed by item code only and shared by
            // every job. Scrapped units are subtracted from MaterialCount, and returned units are
            // added to the RentCount field. Example: MaterialCount 50 and RentCount 20, with 3
            // returned and 2 scrapped, become 48 and 23.
            try
            {
                int nMaterialItemCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialItemCode].Value);
                int nRepayCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialCount].Value);
                int nJunkCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialDumpCount].Value);

                StringBuilder swPrimaryKey = new StringBuilder();
                List<MaterialInfo> cmli = new List<MaterialInfo>();

                //キー項目作成
                swPrimaryKey.Append(IoMi.CreatePrimarykeyString(nMaterialItemCode));

                //キー項目の存在テーブル取得
                if (!IoMi.SelectAction(swPrimaryKey.ToString(), ref cmli, false))
                {
                    MessageBox.Show("資材情報　登録確認に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                MaterialInfo cm = new MaterialInfo();
                cm.MaterialItemCode = cmli[0].MaterialItemCode;
                cm.DeleteFlg = cmli[0].DeleteFlg;
                cm.MaterialCount = cmli[0].MaterialCount - nJunkCount;
                cm.RentCount = cmli[0].RentCount + nRepayCount;

                //資材情報　更新処理 
                if (!IoMi.UpdateAction(swPrimaryKey.ToString(), cm, false))
                {
                    // This accessor is rolled back here before returning; DataEntry's finally then
                    // rolls back all four again.
                    IoMi.rollback();
                    MessageBox.Show("資材情報　更新に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;

            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
                return false;
            }

        }
        /// <summary>
        /// 資材履歴情報登録
        /// </summary>
        /// <param name="IoMri"></param>
        /// <param name="CurRow"></param>
        /// <returns></returns>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private bool EntryMaterialRecordInfo(IOMaterialRecordInfo IoMri, DataGridViewRow CurRow)
        {
            // Writes history rows for one grid row: a RecKind 1 row when the return count is at
            // least 1, and a RecKind 3 row when the scrap count is at least 1. With both counts at
            // 0 nothing is inserted and true is returned, so untouched rows leave no history. Both
            // rows copy the row's comment and repay plan date and take the logged-in user's person
            // code.
            try
            {
                int nMaterialItemCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialItemCode].Value);
                int nRepayCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialCount].Value);
                int nJunkCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialDumpCount].Value);
                // The time of day is dropped, so only the calendar date is stored.
                DateTime RepayPlanDate = CommonMotions.cnvDate(CurRow.Cells[(int)DispColumn.RepayPlanDate].Value).Date;

                // Holds a key of item code plus today's date. It is used only to look up the
                // highest sequence number already stored for that item and day.
                StringBuilder swPrimaryKey = new StringBuilder();
                List<MaterialRecordInfo> cmlri = new List<MaterialRecordInfo>();
                MaterialRecordInfo cm;

                //キー項目作成
                swPrimaryKey.Append(IoMri.CreatePrimarykeyString(nMaterialItemCode, DateTime.Now.Date));

                cmlri = new List<MaterialRecordInfo>();

                //変更点のテーブル作成

                // 資材履歴情報　1:返却
                if (nRepayCount >= 1)
                {
                    cm = new MaterialRecordInfo();
                    cm.MaterialItemCode = nMaterialItemCode;
                    // ProcessDate is parsed from the header label set when the screen loaded, not
                    // from the current clock.
                    cm.ProcessDate = CommonMotions.cnvDate(lblRepaydate.Text);
                    // Next sequence number is the highest existing for the key plus one; for
                    // example, 2 when the day already holds 1. It is fetched again before the
                    // scrap insert rather than incremented locally.
                    cm.SeqNo = IoMri.SelectMaxMaterialRecordKeyCount(swPrimaryKey.ToString()) + 1;
                    cm.RecKind = 1;
                    cm.ConstructionCode = m_ConstructionCode;
                    cm.PersonCode = CommonMotions.LoginUserData.PersonCode;
                    cm.MaterialCount = nRepayCount;
                    cm.RepayPlanDate = RepayPlanDate;
                    cm.CommentText = CommonMotions.cnvString(CurRow.Cells[(int)DispColumn.CommentText].Value);

                    // The list carries exactly one record per InsertAction call.
                    cmlri.Clear();
                    cmlri.Add(cm);

                    //資材履歴情報テーブル　登録処理
                    if (!IoMri.InsertAction(cmlri, false))
                    {
                        MessageBox.Show("資材履歴情報（返却）更新に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                // 資材履歴情報　3:廃却

                if (nJunkCount < 1)
                {
                    // No scrap was entered, so the return row, if any, is the only history
                    // written.
                    return true;
                }

                // The scrap row repeats the return row's fields except RecKind, the count and a
                // freshly fetched SeqNo.
                cm = new MaterialRecordInfo();
                cm.MaterialItemCode = nMaterialItemCode;
                cm.ProcessDate = CommonMotions.cnvDate(lblRepaydate.Text);
                cm.SeqNo = IoMri.SelectMaxMaterialRecordKeyCount(swPrimaryKey.ToString()) + 1;
                cm.RecKind = 3;
                cm.ConstructionCode = m_ConstructionCode;
                cm.PersonCode = CommonMotions.LoginUserData.PersonCode;
                cm.MaterialCount = nJunkCount;
                cm.RepayPlanDate = RepayPlanDate;
                cm.CommentText = CommonMotions.cnvString(CurRow.Cells[(int)DispColumn.CommentText].Value);

                swPrimaryKey.Clear();
                swPrimaryKey.Append(IoMri.CreatePrimarykeyString(nMaterialItemCode, DateTime.Now.Date));

                cmlri.Clear();
                cmlri.Add(cm);

                //資材履歴情報テーブル　登録処理
                if (!IoMri.InsertAction(cmlri, false))
                {
                    MessageBox.Show("資材履歴情報（破棄）更新に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;

            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
                return false;
            }
        }

        /// <summary>
        /// データグリッドビューのヘッダーの見た目を作る
        /// </summary>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private void SetGridColumnHeaderStyle()
        {
            // Colors every header light gray and sets a bold 10-point font on the already-returned
            // and already-scrapped headers. Called at the start of each DispGridData run.
            try
            {
                DataGridViewEX dgv = dgvMaster;

                // ヘッダーの色
                for (int i = 0; i < dgv.ColumnCount; i++)
                {
                    // dgv and dgvMaster refer to the same grid, so either name styles the same
                    // headers.
                    dgvMaster.Columns[i].HeaderCell.Style.BackColor = Color.LightGray;
                }

                // ヘッダーのフォント 
                dgv.Columns[(int)DispColumn.RepayCount].HeaderCell.Style.Font = new Font("ＭＳ 明朝", 10, FontStyle.Bold);
                dgv.Columns[(int)DispColumn.JunkCount].HeaderCell.Style.Font = new Font("ＭＳ 明朝", 10, FontStyle.Bold);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }

        /// <summary>
        /// データグリッドビュー描画用
        /// </summary>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private bool DispGridData()
        {
            // Rebuilds the grid from the database. Returns false only when the query fails; an
            // exception is logged and still returns true. It may disable the register button, and
            // clears the dirty flag at the end of a fill that completes.
            IOConstructionMaterialInfo iocmi = new IOConstructionMaterialInfo();
            ArrayList RowData = new ArrayList();

            // 描画中の変更時イベントを抜け
            this.dgvMaster.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellValueChanged);
            // CellValueChanged was detached on the line above, so programmatic cell writes during
            // the fill do not reach dgvMaster_CellValueChanged and mark the screen as edited.
            // Finally reattaches it on every path, including the early return after a failed
            // query.
            try
            {
                // 行をすべて削除
                dgvMaster.Rows.Clear();

                // ヘッダーの見た目
                SetGridColumnHeaderStyle();

                // データ取得
                StringBuilder strSQL = new StringBuilder();

                // Selects the job's rental lines, with item and kind names from left-joined
                // masters, paired with the job's history rows for the same item on the same
                // calendar day whose RECKIND is Rental. The comment and repay plan date come from
                // history; the counts and completion flag come from the rental line.
                strSQL.AppendLine("select");
                strSQL.AppendLine(" Mkm.MaterialKindCode");
                strSQL.AppendLine(", Mkm.MaterialKindName");
                strSQL.AppendLine(", Mkm.DisplayOrder as KindDisp");
                strSQL.AppendLine(", Mim.MaterialItemCode");
                strSQL.AppendLine(", Mim.MaterialItemName");
                strSQL.AppendLine(", Mim.DisplayOrder as ItemDisp");
                strSQL.AppendLine(", Cmi.RENTCOUNT");
                strSQL.AppendLine(", Cmi.REPAYCOUNT");
                strSQL.AppendLine(", Cmi.JUNKCOUNT");
                strSQL.AppendLine(", ifnull(Mri.CommentText, '') as CommentText");
                strSQL.AppendLine(", Cmi.CompleteFlg");
                strSQL.AppendLine(", DATE_FORMAT(Mri.RepayPlanDate, '%Y/%m/%d') as RepayPlanDate");
                strSQL.AppendLine(", DATE_FORMAT(Cmi.ProcessDate, '%Y/%m/%d') as ProcessDate");
                strSQL.AppendLine(", Mri.RECKIND");    //2013/05/20 Add

                strSQL.AppendLine(" from");

                //---  2007/06/26 Add start
                strSQL.AppendLine("   ConstructionMaterialInfo as Cmi");
                strSQL.AppendLine("   left join (");
                strSQL.AppendLine("    MaterialItemMaster as Mim");
                strSQL.AppendLine("      left join MaterialKindMaster as Mkm");
                strSQL.AppendLine("        on Mim.MaterialKindCode = Mkm.MaterialKindCode");
                strSQL.AppendLine("   ) on Mim.MATERIALITEMCODE = Cmi.MaterialItemCode");

                // A comma join filtered in the where clause. Rental lines with no matching Rental
                // history row on the same day are left out, and a line that matches several
                // history rows appears several times; the grouping loop below folds those into one
                // grid row.
                strSQL.AppendLine("   , MaterialRecordInfo as Mri");

                strSQL.Append(" where Cmi.ConstructionCode = " + this.ConstructionCode + " ");
                strSQL.AppendLine(" And Mri.CONSTRUCTIONCODE = Cmi.CONSTRUCTIONCODE");
                strSQL.AppendLine(" And Mri.MATERIALITEMCODE = Cmi.MATERIALITEMCODE");
                // DATE() compares calendar days only, ignoring time of day.
                strSQL.AppendLine(" And DATE(Mri.PROCESSDATE) = DATE(Cmi.PROCESSDATE)");
                //------  2007/06/26 Add end

                //2013/05/20 Add
                //---------------------------------
                strSQL.AppendFormat(" And Mri.RECKIND = {0}", (int)MaterialRecordInfo.RecKindDef.Rental);
                //---------------------------------

                strSQL.AppendLine(" order by");
                // The grouping loop merges only consecutive rows, so this order is what keeps rows
                // of one kind, item and rent date adjacent. Within an item, the newest rent date
                // comes first.
                strSQL.AppendLine("   Mkm.DisplayOrder ASC");
                strSQL.AppendLine("   , Mim.DisplayOrder ASC");
                strSQL.AppendLine("   , ProcessDate DESC");

                // Each result row is added to RowData as an object[] laid out as DataColumn.
                if (!iocmi.ExecuteReader(strSQL.ToString(), ref RowData))
                {
                    return false;
                }

                // Grouping state: bef and now hold the previous and current kind and item codes,
                // befP and nowP the rent dates, and wk the pending grid row. init stays true until
                // the first group starts, so no empty row is written.
                int i = 0;
                object[] wk = new object[System.Enum.GetNames(typeof(DispColumn)).Length];
                int[] bef = new int[2];
                int[] now = new int[2];

                DateTime befP = DateTime.MinValue;
                DateTime nowP = DateTime.MinValue;
                bool init = true;
                int nCompCnt = 0;

                // Trace: rows r1 and r2 share kind 1, item 5 and one rent date; r3 has item 6. r1
                // starts a group, and r2 matches and overwrites wk with its values. r3 differs, so
                // the pending group is written as grid row 0 and a new group begins. After the
                // loop, r3's group is written as row 1.
                foreach (object[] w in RowData)
                {
                    // 次を見に行く前に一つ保全する、現在の種類コード・品目コード
                    now[0] = CommonMotions.cnvInt(w[(int)DataColumn.MaterialKindCode]);
                    now[1] = CommonMotions.cnvInt(w[(int)DataColumn.MaterialItemCode]);

                    // 現在見ている貸出日
                    nowP = CommonMotions.cnvDate(w[(int)DataColumn.RentProcessDate]).Date;

                    // 前回と同じキーならば何もしない、前回と違う場合書き込むための行作成
                    if (bef[0] != now[0] || bef[1] != now[1] || befP != nowP)
                    {
                        // Skipped for the first group, which has nothing pending yet.
                        if (!init)
                        {
                            //一行増やす
                            i = (int)dgvMaster.Rows.Add();
                            // SetGridData gets the index of the row just added, because it
                            // compares that row with the one above.
                            SetGridData(i, wk, ref nCompCnt);
                        }

                        // Clearing matters because the comment is copied only when non-empty;
                        // without it, a comment could carry over into the next group.
                        Array.Clear(wk, 0, wk.Length);

                        bef[0] = now[0];
                        bef[1] = now[1];
                        befP = nowP;
                        init = false;
                    }

                    //今持っている分をすべて格納する
                    wk[(int)DispColumn.MaterialKindCode] = w[(int)DataColumn.MaterialKindCode];
                    wk[(int)DispColumn.MaterialKindName] = w[(int)DataColumn.MaterialKindName];
                    wk[(int)DispColumn.MaterialKindDisplayOrder] = w[(int)DataColumn.KindDisp];
                    wk[(int)DispColumn.MaterialItemCode] = w[(int)DataColumn.MaterialItemCode];
                    wk[(int)DispColumn.MaterialItemName] = w[(int)DataColumn.MaterialItemName];
                    wk[(int)DispColumn.MaterialItemDisplayOrder] = w[(int)DataColumn.ItemDisp];
                    wk[(int)DispColumn.RentProcessDate] = w[(int)DataColumn.RentProcessDate];
                    wk[(int)DispColumn.RepayPlanDate] = w[(int)DataColumn.RepayPlanDate];
                    wk[(int)DispColumn.RentCount] = w[(int)DataColumn.RentCount];
                    wk[(int)DispColumn.RepayCount] = w[(int)DataColumn.RepayCount];
                    wk[(int)DispColumn.JunkCount] = w[(int)DataColumn.JunkCount];
                    // New entry counts always start at 0.
                    wk[(int)DispColumn.MaterialCount] = 0;
                    wk[(int)DispColumn.MaterialDumpCount] = 0;

                    // Skipping empty comments means a later duplicate with no comment keeps an
                    // earlier non-empty comment in the same group.
                    if (CommonMotions.cnvString(w[(int)DataColumn.CommentText]).Length > 0)
                    {
                        wk[(int)DispColumn.CommentText] = w[(int)DataColumn.CommentText];
                    }

                    wk[(int)DispColumn.ComplateFlg] = w[(int)DataColumn.CompleteFlg];

                }

                // Writes the last pending group; with no rows, the grid stays empty.
                if (RowData.Count > 0)
                {
                    i = (int)dgvMaster.Rows.Add();
                    SetGridData(i, wk, ref nCompCnt);
                }

                LineReNumbering();

                // When every row is completed, including an empty grid where 0 equals 0, the
                // register button is disabled. This method never enables it.
                bool wkBtn = true;
                if (nCompCnt == dgvMaster.RowCount)
                {
                    wkBtn = false;
                }

                if (!wkBtn)
                {
                    btnDataEntry.Enabled = wkBtn;

                }
                // A fresh fill counts as unedited.
                this.m_bChengeAns = false;

            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
            finally
            {
                iocmi.close();
                iocmi = null;

                // 描画を終えたのでもとに戻す
                this.dgvMaster.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellValueChanged);
            }

            // Also reached after a logged exception, so callers see true in that case.
            return true;
        }

        /// <summary>
        /// 中間取得データ整理用
        /// </summary>
        /// <param name="icnt"></param>
        /// <param name="work"></param>
        /// <param name="nCompCnt"></param>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private void SetGridData(int icnt, object[] work, ref int nCompCnt)
        {
            // Copies one merged group into grid row icnt, styles it by completion state and repay
            // plan date, and increments nCompCnt for a completed row. Exceptions are logged and
            // can leave the row partly filled.
            try
            {
                // 見分けのため用 
                string strWk = CommonMotions.cnvString(work[(int)DispColumn.MaterialKindName]);

                // 前の行と同じ種類ならば種類名を表示しない
                if (icnt != 0 && CommonMotions.cnvInt(dgvMaster.Rows[icnt - 1].Cells[(int)DispColumn.MaterialKindCode].Value) == CommonMotions.cnvInt(work[(int)DispColumn.MaterialKindCode]))
                {
                    // The kind name shows only on the first row of each kind. Later rows with the
                    // same kind code show a blank but keep the full name as a tooltip. Example:
                    // kinds 1, 1, 2 show the name on rows 0 and 2.
                    strWk = "";
                }

                dgvMaster.Rows[icnt].Cells[(int)DispColumn.MaterialKindName].Value = strWk;
                dgvMaster.Rows[icnt].Cells[(int)DispColumn.MaterialKindCode].Value = CommonMotions.cnvInt(work[(int)DispColumn.MaterialKindCode]);
                dgvMaster.Rows[icnt].Cells[(int)DispColumn.MaterialKindName].ToolTipText = CommonMotions.cnvString(work[(int)DispColumn.MaterialKindName]);
                dgvMaster.Rows[icnt].Cells[(int)DispColumn.MaterialKindDisplayOrder].Value = CommonMotions.cnvInt(work[(int)DispColumn.MaterialKindDisplayOrder]);
                dgvMaster.Rows[icnt].Cells[(int)DispColumn.MaterialItemCode].Value = CommonMotions.cnvInt(work[(int)DispColumn.MaterialItemCode]);
                dgvMaster.Rows[icnt].Cells[(int)DispColumn.MaterialItemName].Value = CommonMotions.cnvString(work[(int)DispColumn.MaterialItemName]);
                dgvMaster.Rows[icnt].Cells[(int)DispColumn.MaterialItemDisplayOrder].Value = CommonMotions.cnvInt(work[(int)DispColumn.MaterialItemDisplayOrder]);
                dgvMaster.Rows[icnt].Cells[(int)DispColumn.RentCount].Value = CommonMotions.cnvInt(work[(int)DispColumn.RentCount]);
                dgvMaster.Rows[icnt].Cells[(int)DispColumn.RepayCount].Value = CommonMotions.cnvInt(work[(int)DispColumn.RepayCount]);
                dgvMaster.Rows[icnt].Cells[(int)DispColumn.JunkCount].Value = CommonMotions.cnvInt(work[(int)DispColumn.JunkCount]);
                dgvMaster.Rows[icnt].Cells[(int)DispColumn.MaterialCount].Value = 0;
                dgvMaster.Rows[icnt].Cells[(int)DispColumn.MaterialDumpCount].Value = 0;
                dgvMaster.Rows[icnt].Cells[(int)DispColumn.CommentText].Value = CommonMotions.cnvString(work[(int)DispColumn.CommentText]);

                #region 返却日関連
                string strRepayPlanDate = CommonMotions.cnvString(work[(int)DispColumn.RepayPlanDate]);
                dgvMaster.Rows[icnt].Cells[(int)DispColumn.RepayPlanDate].Value = strRepayPlanDate;
                DateTime tempDt = CommonMotions.cnvDate(strRepayPlanDate);

                // Open line: the plan-date cell turns sky blue when due today and red when
                // overdue, matching the legend labels below the grid. A future date keeps the
                // default color.
                if (CommonMotions.cnvInt(work[(int)DispColumn.ComplateFlg]) == 0)
                {
                    //今日の日付と同じなら水色
                    if (tempDt.Date == DateTime.Now.Date)
                    {
                        dgvMaster.Rows[icnt].Cells[(int)DispColumn.RepayPlanDate].Style.BackColor = Color.SkyBlue;
                    }
                    //今日の日付より小さいなら赤色
                    else if (tempDt.Date < DateTime.Now.Date)
                    {
                        dgvMaster.Rows[icnt].Cells[(int)DispColumn.RepayPlanDate].Style.BackColor = Color.Red;
                    }

                    //今日の日付より大きいならそのまま
                }
                //返却済みならば、返却のキーが使用できない
                else
                {
                    //品目以降の文字色を灰色にする
                    for (int col = (int)DispColumn.MaterialItemCode; col < System.Enum.GetNames(typeof(DispColumn)).Length; col++)
                    {
                        // Completed line: text from the item code column through the last of the
                        // 17 columns turns gray.
                        dgvMaster.Rows[icnt].Cells[col].Style.ForeColor = Color.Gray;

                        //貸出数までを編集不可にする
                        if (col <= (int)DispColumn.RentCount)
                        {
                            // Only columns up to RentCount become read-only, so the return, scrap
                            // and comment cells of a completed row stay editable.
                            dgvMaster.Rows[icnt].Cells[col].ReadOnly = true;
                        }

                    }

                    // Black with white text, matching the legend label for returned items; the
                    // count below feeds the register-button check.
                    dgvMaster.Rows[icnt].Cells[(int)DispColumn.RepayPlanDate].Style.ForeColor = Color.White;
                    dgvMaster.Rows[icnt].Cells[(int)DispColumn.RepayPlanDate].Style.BackColor = Color.Black;

                    //返却済みの数を増やす
                    nCompCnt = nCompCnt + 1;
                }
                #endregion

                // Written as a culture-dependent short date. EntryConstructionMaterialInfo parses
                // this text back to build its key.
                dgvMaster.Rows[icnt].Cells[(int)DispColumn.RentProcessDate].Value = CommonMotions.cnvDate(work[(int)DispColumn.RentProcessDate]).ToShortDateString();

                dgvMaster.Rows[icnt].Cells[(int)DispColumn.ComplateFlg].Value = CommonMotions.cnvInt(work[(int)DispColumn.ComplateFlg]);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }

        /// <summary>
        /// ボタン関連のコントロール非表示
        /// </summary>
        /// <param name="Parent"></param>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private void ButtonVisble(Control Parent)
        {
            // In dialog mode, hides every direct child of Parent whose type is exactly Button,
            // except btnEnd; otherwise shows them. Only direct children are visited and subclasses
            // are not matched, so with Load passing the form itself, the register, menu and help
            // buttons are the ones affected.
            bool blVisble = true;

            if (m_DialogFlg)
            {
                blVisble = false;
            }
            else
            {
                blVisble = true;
            }

            foreach (Control ctl in Parent.Controls)
            {
                if (ctl.GetType().Equals(typeof(System.Windows.Forms.Button)) && ctl.Name.ToString() != btnEnd.Name.ToString())
                {
                    ctl.Visible = blVisble;
                }
            }

            // The grid turns read-only exactly when dialog mode is on.
            dgvMaster.ReadOnly = m_DialogFlg;
        }

        /// <summary>
        /// 登録ボタンの押下
        /// </summary>
        /// <returns></returns>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private bool DataEntryProcess()
        {
            // Same validate, confirm, save and reload sequence as btnDataEntry_Click, but without
            // the completion message. Used when leaving for another screen with unsaved edits.
            // Declining either prompt returns false; an exception is logged and returns true.
            try
            {
                //数字型チェックは登録ボタン押下すぐにとなる。
                if (!DispFeildCheck())
                {
                    return false;
                }

                if (MessageBox.Show("表示中のデータを登録します。",
                    "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return false;
                }

                //登録
                this.DataEntry();

                // Reloading resets the entry cells to 0 and clears the dirty flag.
                if (!DispGridData())
                {
                    return false;
                }

                return true;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }

            return true;
        }

        #endregion

        #region イベント
        /// <summary>
        /// フォーム閉じられるときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private void FrmMaterialReturnEntry_FormClosing(object sender, FormClosingEventArgs e)
        {
            // [終了]ボタン押下
            if (m_EndButton)
            {
                // Skips the unsaved-edit prompt and the BackProcess step entirely when m_EndButton
                // is true.
                return;
            }

            // データに変更があるか、の確認
            if (m_bChengeAns)
            {
                // Answering No to the unsaved-edit prompt cancels the close and leaves the screen
                // as it was.
                if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？",
                                            "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // 再帰処理による画面終了
            if (m_CloseingProcessOn)
            {
                // Runs only while m_CloseingProcessOn is still true. The main-menu handler and
                // most child closed handlers clear it before calling Close, so this step is
                // skipped for the closes they drive.
                ClsExcute.BackProcess();
            }
        }
        /// <summary>
        /// [終了]ボタン押下時のアクション
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, where the unsaved-edit prompt is handled.
            Close();
        }
        /// <summary>
        /// [他の画面へ]ボタン押下時のアクション
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private void btnOtherProc_Click(object sender, EventArgs e)
        {
            try
            {
                // 未登録データのチェック
                if (m_bChengeAns)
                {
                    // Pending edits go through the full save flow first. The user can still
                    // decline, and the menu then opens with the edits unsaved.
                    DataEntryProcess();
                }

                //コンテキストメニューの表示
                int n = m_ProcessContextMenuStrip.Height * -1;
                // A negative y equal to the menu height places the menu directly above button3;
                // for example, a 120-pixel menu opens at (0, −120) relative to the button.
                m_ProcessContextMenuStrip.Show(this.button3, new Point(0, n));

            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }

        /// <summary>
        /// フォームのロード時のアクション
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private void FrmMaterialReturnEntry_Load(object sender, EventArgs e)
        {
            // A code of 0 means the caller set none, so the form closes before loading anything.
            if (ConstructionCode == 0)
            {
                // 変数が喪失して不正なので終了。
                this.Close();
                return;
            }

            // 工事基本情報テーブル取得
            GetBaseInfoData();

            // Runs after the base row is read, so later menu handlers find m_ConstructionBaseInfo
            // filled.
            InitDataLoad();

            if (m_EditLock)
            {
                // Runs after the grid load, so an edit lock keeps the register button disabled
                // whatever the grid state.
                btnDataEntry.Enabled = false;
            }

            if (m_DialogFlg)
            {
                // In dialog mode the form becomes 40 pixels narrower; its position and height stay
                // the same.
                this.SetBounds(Left, Top, Width - 40, Height, BoundsSpecified.Width);
            }

            // Limits maximizing to the current bounds.
            this.MaximizedBounds = new Rectangle(Left, Top, Width, Height);   // 起動後ディスプレイ全体に表示させない。

            dgvMaster.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            //---------------------------------------------
            ButtonVisble(this);

            // 画面切り替え　ApplicationContextMenuの作成
            CreateProcessContextMenu(m_SubForm);
        }

        /// <summary>
        /// 行の連番を書く
        /// </summary>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private void LineReNumbering()
        {
            // Visible rows are numbered 1, 2, 3 … as strings in the № column; hidden rows get "0"
            // and do not use up a number.
            int i = 1;
            foreach (DataGridViewRow dr in dgvMaster.Rows)
            {
                if (dr.Visible)
                {
                    dr.Cells[(int)DispColumn.DisplayOrder].Value = (i++).ToString();
                }
                else
                {
                    dr.Cells[(int)DispColumn.DisplayOrder].Value = "0";
                }
            }
        }
        /// <summary>
        /// 編集中フラグ１データを書き換え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private void valueChange(object sender, System.EventArgs e)
        {
            // Marks the screen as having unsaved edits, which FormClosing and btnOtherProc_Click
            // read.
            m_bChengeAns = true;
        }
        /// <summary>
        /// GridView航セル変更時にアクション
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private void dgvMaster_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report index −1 and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            m_bChengeAns = true;
        }
        /// <summary>
        /// [登録]ボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private void btnDataEntry_Click(object sender, System.EventArgs e)
        {
            // Validates, asks for confirmation and saves. When DataEntry fails, the method stops
            // without reloading, so the typed counts stay for correction. On success it shows the
            // completion message and reloads, which resets the entry cells and clears the dirty
            // flag.
            try
            {
                //数字型チェックは登録ボタン押下すぐにとなる。
                if (!DispFeildCheck())
                {
                    return;
                }

                if (MessageBox.Show("表示中のデータを登録します。",
                    "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                //登録
                if (!this.DataEntry())
                {
                    return;
                }

                CommonMotions.EntryEndMessage("資材返却");

                if (!DispGridData())
                {
                    return;
                }

            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// GridViewでのセルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private void dgvMaster_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Forwards single clicks, so in dialog mode one click on a data row already closes the
            // form.
            dgvMaster_CellDoubleClick(sender, e);
        }
        /// <summary>
        /// GridViewでのセルダブルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Acts only in dialog mode and on data rows; the click then closes the form through
            // btnEnd_Click.
            if (!m_DialogFlg)
            {
                return;
            }

            if (e.RowIndex < 0)
            {
                return;
            }

            btnEnd_Click(sender, e);
        }
        private void FrmMaterialReturnEntry_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void dgvMaster_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Acts only when the grid itself has focus.
                if (this.ActiveControl == null) return;
                if (!this.ActiveControl.GetType().Equals(typeof(DataGridViewEX))) return;

                DataGridViewEX dgv = (DataGridViewEX)sender;

                // Read-only cells are left alone, with no IME change and no edit mode.
                if (dgv.CurrentCell.ReadOnly) return;

                // BeginEdit(true) at the end enters edit mode at once with the cell's contents
                // selected, so typing replaces the value.
                int c = e.ColumnIndex;

                //コメント欄のみ日本語入力を有効にする
                if (c == (int)DispColumn.CommentText)
                {
                    // Only the comment column accepts Japanese input; every other column disables
                    // the IME, so counts are typed directly.
                    dgv.ImeMode = ImeMode.On;
                }
                else
                {
                    dgv.ImeMode = ImeMode.Disable;
                }

                // 初期表示位置で文字選択しない様に変更
                dgv.BeginEdit(true);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// ヘルプ画面表示処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Allows one help window at a time; the field is cleared again in
                // FrmHelp_FormClosed.
                if (helpfrm != null)
                {
                    return;
                }

                helpfrm = new FrmHelp();
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);//イベントの追加   
                // ProcessNo tells the help window which screen opened it, and Show(this) makes it
                // an owned, modeless window.
                helpfrm.ProcessNo = (int)ClsExcute.ProcIndex.MaterialReturn;
                helpfrm.Show(this);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
                // Disposes the window and clears the field, so a later click can try again.
                helpfrm.Dispose();
                helpfrm = null;
            }
        }
        /// <summary>
        /// ヘルプ画面を閉じるときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Releases the help window, clears the field so the button works again, and brings
                // this form back to the front.
                helpfrm.Dispose();
                helpfrm = null;
                System.GC.Collect();
                this.Activate();
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        #endregion

        #region デザイン
        /// <summary>
        /// リソースを破棄する
        /// </summary>
        /// <param name="disposing"></param>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called through Dispose, not from a
            // finalizer.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region デザイナー生成コード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        /// <history>
        /// 作成日：2007/07/17
        /// </history>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.btnEnd = new System.Windows.Forms.Button();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.groupBoxEx2 = new ProcessManagement.Forms.CustomControls.GroupBoxEx();
            this.lblLabel01 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblRepaydate = new System.Windows.Forms.Label();
            this.lblDETAILSTRING = new System.Windows.Forms.Label();
            this.lblPerson = new System.Windows.Forms.Label();
            this.groupBoxEx1 = new ProcessManagement.Forms.CustomControls.GroupBoxEx();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tglAllReturn = new System.Windows.Forms.CheckBox();
            this.dgvMaster = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnHelp = new System.Windows.Forms.Button();
            this.groupBoxEx2.SuspendLayout();
            this.groupBoxEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(415, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(500, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "資　材　返　却";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnEnd
            // 
            this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(1202, 522);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.TabIndex = 10;
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDataEntry.BackColor = System.Drawing.Color.Green;
            this.btnDataEntry.ForeColor = System.Drawing.Color.White;
            this.btnDataEntry.Location = new System.Drawing.Point(1076, 522);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new System.Drawing.Size(120, 30);
            this.btnDataEntry.TabIndex = 9;
            this.btnDataEntry.Text = "登　録";
            this.btnDataEntry.UseVisualStyleBackColor = false;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button3.BackColor = System.Drawing.Color.SpringGreen;
            this.button3.ForeColor = System.Drawing.Color.Black;
            this.button3.Location = new System.Drawing.Point(7, 522);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(160, 30);
            this.button3.TabIndex = 8;
            this.button3.Text = "他の画面へ";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.btnOtherProc_Click);
            // 
            // groupBoxEx2
            // 
            this.groupBoxEx2.BorderColor = System.Drawing.Color.White;
            this.groupBoxEx2.Controls.Add(this.lblLabel01);
            this.groupBoxEx2.Controls.Add(this.label2);
            this.groupBoxEx2.Controls.Add(this.label3);
            this.groupBoxEx2.Controls.Add(this.label4);
            this.groupBoxEx2.Controls.Add(this.lblRepaydate);
            this.groupBoxEx2.Controls.Add(this.lblDETAILSTRING);
            this.groupBoxEx2.Controls.Add(this.lblPerson);
            this.groupBoxEx2.Location = new System.Drawing.Point(5, 36);
            this.groupBoxEx2.Name = "groupBoxEx2";
            this.groupBoxEx2.Size = new System.Drawing.Size(1320, 74);
            this.groupBoxEx2.TabIndex = 11;
            this.groupBoxEx2.TabStop = false;
            // 
            // lblLabel01
            // 
            this.lblLabel01.BackColor = System.Drawing.Color.White;
            this.lblLabel01.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel01.Font = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLabel01.ForeColor = System.Drawing.Color.Black;
            this.lblLabel01.Location = new System.Drawing.Point(138, 10);
            this.lblLabel01.Name = "lblLabel01";
            this.lblLabel01.Size = new System.Drawing.Size(120, 24);
            this.lblLabel01.TabIndex = 7;
            this.lblLabel01.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(10, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 24);
            this.label2.TabIndex = 1;
            this.label2.Text = "工事名称";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(10, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 24);
            this.label3.TabIndex = 3;
            this.label3.Text = "今回返却日";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(266, 40);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 24);
            this.label4.TabIndex = 5;
            this.label4.Text = "返却担当者";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRepaydate
            // 
            this.lblRepaydate.BackColor = System.Drawing.Color.White;
            this.lblRepaydate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRepaydate.ForeColor = System.Drawing.Color.Black;
            this.lblRepaydate.Location = new System.Drawing.Point(138, 40);
            this.lblRepaydate.Name = "lblRepaydate";
            this.lblRepaydate.Size = new System.Drawing.Size(120, 24);
            this.lblRepaydate.TabIndex = 4;
            this.lblRepaydate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDETAILSTRING
            // 
            this.lblDETAILSTRING.BackColor = System.Drawing.Color.White;
            this.lblDETAILSTRING.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDETAILSTRING.ForeColor = System.Drawing.Color.Black;
            this.lblDETAILSTRING.Location = new System.Drawing.Point(266, 10);
            this.lblDETAILSTRING.Name = "lblDETAILSTRING";
            this.lblDETAILSTRING.Size = new System.Drawing.Size(1040, 24);
            this.lblDETAILSTRING.TabIndex = 2;
            this.lblDETAILSTRING.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPerson
            // 
            this.lblPerson.BackColor = System.Drawing.Color.White;
            this.lblPerson.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPerson.ForeColor = System.Drawing.Color.Black;
            this.lblPerson.Location = new System.Drawing.Point(394, 40);
            this.lblPerson.Name = "lblPerson";
            this.lblPerson.Size = new System.Drawing.Size(160, 24);
            this.lblPerson.TabIndex = 6;
            this.lblPerson.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.BorderColor = System.Drawing.Color.White;
            this.groupBoxEx1.Controls.Add(this.label7);
            this.groupBoxEx1.Controls.Add(this.label6);
            this.groupBoxEx1.Controls.Add(this.label5);
            this.groupBoxEx1.Controls.Add(this.tglAllReturn);
            this.groupBoxEx1.Controls.Add(this.dgvMaster);
            this.groupBoxEx1.Location = new System.Drawing.Point(5, 120);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(1320, 396);
            this.groupBoxEx1.TabIndex = 7;
            this.groupBoxEx1.TabStop = false;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Black;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(229, 360);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 20);
            this.label7.TabIndex = 2;
            this.label7.Text = "返却済";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Red;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Location = new System.Drawing.Point(121, 360);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 20);
            this.label6.TabIndex = 2;
            this.label6.Text = "返却日超過";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.SkyBlue;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(13, 360);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 20);
            this.label5.TabIndex = 2;
            this.label5.Text = "返却当日";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tglAllReturn
            // 
            this.tglAllReturn.Appearance = System.Windows.Forms.Appearance.Button;
            this.tglAllReturn.AutoSize = true;
            this.tglAllReturn.Checked = true;
            this.tglAllReturn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tglAllReturn.Location = new System.Drawing.Point(1057, 357);
            this.tglAllReturn.Margin = new System.Windows.Forms.Padding(2);
            this.tglAllReturn.Name = "tglAllReturn";
            this.tglAllReturn.Size = new System.Drawing.Size(188, 26);
            this.tglAllReturn.TabIndex = 1;
            this.tglAllReturn.Text = "資材の返却を完了する";
            this.tglAllReturn.UseVisualStyleBackColor = true;
            this.tglAllReturn.Visible = false;
            // 
            // dgvMaster
            // 
            this.dgvMaster.AllowUserToAddRows = false;
            this.dgvMaster.AllowUserToDeleteRows = false;
            this.dgvMaster.AllowUserToResizeColumns = false;
            this.dgvMaster.AllowUserToResizeRows = false;
            this.dgvMaster.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.dgvMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvMaster.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMaster.ColumnHeadersHeight = 28;
            this.dgvMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column8,
            this.Column2,
            this.Column9,
            this.Column10,
            this.Column3,
            this.Column11,
            this.Column18,
            this.Column14,
            this.Column4,
            this.Column5,
            this.Column17,
            this.Column6,
            this.Column13,
            this.Column12,
            this.Column7,
            this.Column16});
            this.dgvMaster.EnableHeadersVisualStyles = false;
            this.dgvMaster.Location = new System.Drawing.Point(10, 10);
            this.dgvMaster.MultiSelect = false;
            this.dgvMaster.Name = "dgvMaster";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMaster.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMaster.RowHeadersVisible = false;
            this.dgvMaster.RowTemplate.Height = 24;
            this.dgvMaster.RowHeadersWidth = 20;
            this.dgvMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvMaster.Size = new System.Drawing.Size(1295, 342);
            this.dgvMaster.TabIndex = 0;
            this.dgvMaster.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellEnter);
            this.dgvMaster.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellValueChanged);
            // 
            // Column1
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Column1.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column1.HeaderText = "№";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 50;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "種類コード";
            this.Column8.Name = "Column8";
            this.Column8.Visible = false;
            // 
            // Column2
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Column2.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column2.HeaderText = "種類";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 115;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "種類表示順";
            this.Column9.Name = "Column9";
            this.Column9.Visible = false;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "品目コード";
            this.Column10.Name = "Column10";
            this.Column10.Visible = false;
            // 
            // Column3
            // 
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Column3.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column3.HeaderText = "品目";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 310;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "品目表示順";
            this.Column11.Name = "Column11";
            this.Column11.Visible = false;
            // 
            // Column18
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Century", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            this.Column18.DefaultCellStyle = dataGridViewCellStyle6;
            this.Column18.HeaderText = "貸出日";
            this.Column18.Name = "Column18";
            this.Column18.ReadOnly = true;
            this.Column18.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column14
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Century", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            this.Column14.DefaultCellStyle = dataGridViewCellStyle7;
            this.Column14.HeaderText = "返却予定日";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            this.Column14.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.Format = "#,0";
            this.Column4.DefaultCellStyle = dataGridViewCellStyle8;
            this.Column4.HeaderText = "貸出数";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column4.Width = 80;
            // 
            // Column5
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.Format = "#,0";
            this.Column5.DefaultCellStyle = dataGridViewCellStyle9;
            this.Column5.HeaderText = "返却済数";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column5.Width = 80;
            // 
            // Column17
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Column17.DefaultCellStyle = dataGridViewCellStyle10;
            this.Column17.HeaderText = "破棄済数";
            this.Column17.Name = "Column17";
            this.Column17.ReadOnly = true;
            this.Column17.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column17.Width = 80;
            // 
            // Column6
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Column6.DefaultCellStyle = dataGridViewCellStyle11;
            this.Column6.HeaderText = "返却数";
            this.Column6.Name = "Column6";
            this.Column6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column6.Width = 80;
            // 
            // Column13
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Column13.DefaultCellStyle = dataGridViewCellStyle12;
            this.Column13.HeaderText = "破棄数";
            this.Column13.Name = "Column13";
            this.Column13.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column13.Width = 80;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "変更前返却数";
            this.Column12.Name = "Column12";
            this.Column12.Visible = false;
            // 
            // Column7
            // 
            dataGridViewCellStyle13.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.Black;
            this.Column7.DefaultCellStyle = dataGridViewCellStyle13;
            this.Column7.HeaderText = "コメント";
            this.Column7.Name = "Column7";
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column7.Width = 200;
            // 
            // Column16
            // 
            this.Column16.HeaderText = "完了フラグ";
            this.Column16.Name = "Column16";
            this.Column16.Visible = false;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.BackColor = System.Drawing.Color.Black;
            this.btnHelp.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Location = new System.Drawing.Point(1299, 0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(30, 30);
            this.btnHelp.TabIndex = 116;
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "？";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FrmMaterialReturnEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1330, 557);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.groupBoxEx2);
            this.Controls.Add(this.groupBoxEx1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnEnd);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FrmMaterialReturnEntry";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMaterialReturnEntry_FormClosing);
            this.Load += new System.EventHandler(this.FrmMaterialReturnEntry_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMaterialReturnEntry_KeyDown);
            this.groupBoxEx2.ResumeLayout(false);
            this.groupBoxEx1.ResumeLayout(false);
            this.groupBoxEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The column order in InitializeComponent's AddRange must stay aligned with DispColumn,
        /// which every cell access in this class uses.
        /// </summary>
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvMaster;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblDETAILSTRING;
        private System.Windows.Forms.Label lblPerson;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Button btnDataEntry;
        /// <summary>
        /// Its text is parsed back as the history ProcessDate when saving.
        /// </summary>
        private System.Windows.Forms.Label lblRepaydate;
        /// <summary>
        /// The process menu opens directly above this button.
        /// </summary>
        private System.Windows.Forms.Button button3;
        private ProcessManagement.Forms.CustomControls.GroupBoxEx groupBoxEx1;
        private System.Windows.Forms.CheckBox tglAllReturn;
        private ProcessManagement.Forms.CustomControls.GroupBoxEx groupBoxEx2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblLabel01;
        /// <summary>
        /// DispColumn.DisplayOrder, filled by LineReNumbering.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column18;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column17;
        /// <summary>
        /// DispColumn.MaterialCount, the editable return count that DispFeildCheck checks.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        /// <summary>
        /// DispColumn.MaterialDumpCount, the editable scrap count.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        /// <summary>
        /// DispColumn.ComplateFlg, hidden; SetGridData styles a row as returned when it is
        /// non-zero.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column16;
        private System.Windows.Forms.Button btnHelp;
        #endregion

        #region コンテキストメニュー

        /// <summary>
        /// 操作メニューをすべて作る
        /// </summary>
        /// <history>
        /// 作成日：2007/09/15
        /// </history>
        private void CreateProcessContextMenu(bool bSubForm)
        {
            // Wrapper that only logs exceptions raised while the menu is built.
            try
            {
                //該当操作の項目のみを残し有効にする
                UpDateProcessContextMenu(bSubForm);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }

        /// <summary>
        /// 操作メニューを作る
        /// </summary>
        /// <history>
        /// 作成日：2007/09/15
        /// </history>
        private void UpDateProcessContextMenu(bool bSubForm = false)
        {
            // Rebuilds the process menu from scratch: a return-to-menu item, three group items,
            // and under them the entries from ClsProcessExist.GetProcessList that are implemented
            // and are not this screen. It runs at load and again after most child screens close,
            // so the menu reflects their results. The job code is stored on the static
            // ClsProcessExist before the list is requested.
            try
            {
                List<KeyValuePair<int, string>> procList = new List<KeyValuePair<int, string>>();

                //工事コード設定
                ClsProcessExist.ConstructionCode = m_ConstructionCode;

                //操作リスト取得
                ClsProcessExist.GetProcessList(ref procList, s_CurrentProcessNo);

                //要素リセット
                m_ProcessContextMenuStrip.Items.Clear();

                //メニューへ戻る
                m_ProcessContextMenuStrip.Items.Add(new ToolStripMenuItem("メニューへ戻る", null, ProcessExecute_MainMenu));
                ToolStripMenuItem tsiStatusControl = new ToolStripMenuItem();
                tsiStatusControl.Text = "受注管理";
                m_ProcessContextMenuStrip.Items.Add(tsiStatusControl);
                ToolStripMenuItem tsiConstructionControl = new ToolStripMenuItem();
                tsiConstructionControl.Text = "施工管理";
                m_ProcessContextMenuStrip.Items.Add(tsiConstructionControl);
                ToolStripMenuItem tsiBusinessControl = new ToolStripMenuItem();
                tsiBusinessControl.Text = "業務管理";
                m_ProcessContextMenuStrip.Items.Add(tsiBusinessControl);

                //ドロップダウンメニューの区切りが必要なのかの判断
                bool[] bflg = new bool[(int)Mydiv.end];

                //キーが現在表示されているものでないなら表示を行う
                for (int i = 1; i < procList.Count; i++)
                {
                    // The loop starts at index 1, so the first entry of procList is never shown;
                    // the current screen's own entry is excluded just below.
                    KeyValuePair<int, string> w1 = procList[i];
                    if (w1.Key != s_CurrentProcessNo)
                    {
                        // Maps each process id to its launcher and group; ids without a case are
                        // dropped. The status group gets ConstructionBaseInfo and the three
                        // Estimate screens; businesscontrol gets ConstructionCopyList, TAndPCosts,
                        // DRWork, MaterialReserve and MaterialReturn; every other listed id goes
                        // to constructioncontrol.
                        if (ClsExcute.GetImplementationProcess(w1.Key))
                        {
                            //項目を動的に生成する
                            switch (w1.Key)
                            {
                                //現場
                                case (int)ClsExcute.ProcIndex.ConstructionBaseInfo://2
                                    SetDropDownItems(w1.Value, ProcessExecute_ConstructionBaseInfo, ref tsiStatusControl, ref bflg[(int)Mydiv.status]);
                                    break;
                                case (int)ClsExcute.ProcIndex.EstimateInput://3 見積もり登録
                                    SetDropDownItems(w1.Value, ProcessExecute_EstimateInput, ref tsiStatusControl, ref bflg[(int)Mydiv.status]);
                                    break;
                                case (int)ClsExcute.ProcIndex.EstimatePrint://4 見積もり印刷
                                    SetDropDownItems(w1.Value, ProcessExecute_EstimatePrint, ref tsiStatusControl, ref bflg[(int)Mydiv.status]);
                                    break;
                                case (int)ClsExcute.ProcIndex.EstimateBudget://5 見積もり予算
                                    SetDropDownItems(w1.Value, ProcessExecute_EstimateBudget, ref tsiStatusControl, ref bflg[(int)Mydiv.status]);
                                    break;
                                case (int)ClsExcute.ProcIndex.ConstructionBudget://6 工事用予算
                                    SetDropDownItems(w1.Value, ProcessExecute_ConstructionBudget, ref tsiConstructionControl, ref bflg[(int)Mydiv.constructioncontrol]);
                                    break;
                                case (int)ClsExcute.ProcIndex.ConstructionCopyList://8 新規工事・工事引継ぎ
                                    SetDropDownItems(w1.Value, ProcessExecute_ConstructionCopyList, ref tsiBusinessControl, ref bflg[(int)Mydiv.businesscontrol]);
                                    break;
                                case (int)ClsExcute.ProcIndex.PurchaseOrderEntry://9 発注登録
                                    SetDropDownItems(w1.Value, ProcessExecute_PurchaseOrderEntry, ref tsiConstructionControl, ref bflg[(int)Mydiv.constructioncontrol]);
                                    break;
                                case (int)ClsExcute.ProcIndex.PurchaseOrderPrint://10 発注印刷
                                    SetDropDownItems(w1.Value, ProcessExecute_PurchaseOrderPrint, ref tsiConstructionControl, ref bflg[(int)Mydiv.constructioncontrol]);
                                    break;
                                case (int)ClsExcute.ProcIndex.GanttChart://13 工事台帳
                                    SetDropDownItems(w1.Value, ProcessExecute_ConstructionLedger, ref tsiConstructionControl, ref bflg[(int)Mydiv.constructioncontrol]);
                                    break;
                                case (int)ClsExcute.ProcIndex.TAndPCosts://14 部位別工事予算
                                    SetDropDownItems(w1.Value, ProcessExecute_TAndPCosts, ref tsiBusinessControl, ref bflg[(int)Mydiv.businesscontrol]);
                                    break;
                                case (int)ClsExcute.ProcIndex.DRConstruction://16 16:日報入力
                                    SetDropDownItems(w1.Value, ProcessExecute_DRConstruction, ref tsiConstructionControl, ref bflg[(int)Mydiv.constructioncontrol]);
                                    break;
                                case (int)ClsExcute.ProcIndex.Proceedings://17 17:工事打合せ
                                    SetDropDownItems(w1.Value, ProcessExecute_Proceedings, ref tsiConstructionControl, ref bflg[(int)Mydiv.constructioncontrol]);
                                    break;
                                case (int)ClsExcute.ProcIndex.DRWork://18 18:日報検索
                                    SetDropDownItems(w1.Value, ProcessExecute_DRWork, ref tsiBusinessControl, ref bflg[(int)Mydiv.businesscontrol]);
                                    break;
                                case (int)ClsExcute.ProcIndex.MaterialReserve://26 26:資材貸出
                                    SetDropDownItems(w1.Value, ProcessExecute_MaterialReserve, ref tsiBusinessControl, ref bflg[(int)Mydiv.businesscontrol]);
                                    break;
                                case (int)ClsExcute.ProcIndex.MaterialReturn://27 27:資材返却
                                    SetDropDownItems(w1.Value, ProcessExecute_MaterialReturn, ref tsiBusinessControl, ref bflg[(int)Mydiv.businesscontrol]);
                                    break;
                                case (int)ClsExcute.ProcIndex.PaymentConfirmation://30
                                    SetDropDownItems(w1.Value, ProcessExecute_PaymentConfirmation, ref tsiConstructionControl, ref bflg[(int)Mydiv.constructioncontrol]);
                                    break;
                                case (int)ClsExcute.ProcIndex.RequestInput://31 新規発行 追加
                                    SetDropDownItems(w1.Value, ProcessExecute_RequestInput, ref tsiConstructionControl, ref bflg[(int)Mydiv.constructioncontrol]);
                                    break;
                                case (int)ClsExcute.ProcIndex.RequestPrint://32 コメント欄と申請書の印刷
                                    SetDropDownItems(w1.Value, ProcessExecute_RequestPrint, ref tsiConstructionControl, ref bflg[(int)Mydiv.constructioncontrol]);
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// 操作の必要最低限を作る  アイテムを動的に生成する
        /// </summary>
        /// <param name="strEventName"></param>
        /// <param name="eventHandler"></param>
        /// <param name="tsi">追加先のメニュー</param>
        /// <param name="bFirst">
        /// 親子関係を動的に生成するので、親子が同じタイミングで作られるとは限らない。
        /// 値渡しだと、値を更新した際に、現在参照している値は更新されない。
        /// 参照渡しで取得することによって、前回の登場順が更新される
        /// </param>
        /// <history>
        /// 作成日：2007/09/15
        /// </history>
        private void SetDropDownItems(string strEventName, EventHandler eventHandler
            , ref ToolStripMenuItem tsi, ref bool bFirst)
        {
            try
            {
                // A separator goes before every item except a group's first. Because bFirst refers
                // to the caller's bflg element, setting it true below is seen by the next call for
                // the same group. Example: two construction items give item, "-", item.
                if (bFirst) // 最初はセパレーターを書き込まない 表示がいまいち
                {
                    tsi.DropDownItems.Add("-");
                }

                // Clicking the item runs the given launcher handler.
                ToolStripMenuItem wtarget = new ToolStripMenuItem(strEventName, null, eventHandler);
                tsi.DropDownItems.Add(wtarget);
                bFirst = true;

            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }

        /// <summary>
        /// オブジェクト内に存在する自フォームを指すものを殺す。
        /// </summary>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private void TerminatingProcess()
        {
            // Scans the shared handle list for open entries registered under this screen's process
            // number. The entry in this screen's own slot is only cleared; matching entries in
            // other slots have their form closed and are released through
            // ClsOtherProc.ProcFormClose.
            try
            {
                //このフォームが別の場所から通知を受けているなら切る。
                for (int wi = 0; wi < ClsExcute.SubFormHandleList.Length; wi++)
                {
                    PreserveSubFormHandle wpsf = (PreserveSubFormHandle)ClsExcute.SubFormHandleList[wi];

                    //現在のフォームと同じ番号を見つける -かつ- 終了状態でないなら終了させる
                    if (wpsf.ProcessNo == s_CurrentProcessNo && wpsf.SubFormHandle != null)
                    {
                        if (wi == (int)s_CurrentProcessNo)
                        {
                            // The own-slot registration is released without closing this form.
                            wpsf.SubFormHandle = null;
                            wpsf.ProcessNo = 0;
                        }
                        else
                        {
                            // A matching form in another slot is closed, then its slot is
                            // released.
                            wpsf.SubFormHandle.Close();
                            ClsOtherProc.ProcFormClose(wi);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }

        //承認画面からの遷移か否かのフラグ
        private bool judgmentApprovalScreen()
        {
            // True only when the current step of ClsExcute.ProcControlPara, found through
            // GetNowProcessPoint, is the approval screen. An empty list or an exception gives
            // false. Closed handlers use it to decide whether this form reports ParentEnd as well.
            try
            {
                if (ClsExcute.ProcControlPara.Count < 1)
                {
                    return false;
                }

                if (ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()].ProcNo == (int)ClsExcute.ProcessExecuteNo.ApprovalScreen)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
                return false;
            }
        }



        /// <summary>
        /// メニューへ戻る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private void ProcessExecute_MainMenu(object sender, EventArgs e)
        {
            try
            {
                // The finally block runs even after this return. The form marks itself as ended by
                // a parent, switches off the BackProcess step in FormClosing and closes, after the
                // main menu has been launched.
                ClsOtherProc.ProcExec_MainMenu();
                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
            finally
            {
                this.m_ParentEnd = true;
                this.m_CloseingProcessOn = false;
                this.Close();
            }
        }

        /// <summary>
        /// 工事基本情報リンク状態認識
        /// </summary>
        /// <returns></returns>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private bool CheckconstrLink()
        {
            try
            {
                // True when the job base row loaded by GetBaseInfoData has a non-zero TyingFlg or
                // JoinFlg; for example, TyingFlg 0 and JoinFlg 1 gives true. The result is passed
                // to several launchers as their Chenge argument.
                bool rtn = false;

                //工事が結合されている可能性がある、結合されている可能性がある受注は例外表示し、他操作を行になると利用者混乱するので
                if (m_ConstructionBaseInfo.TyingFlg != 0 || m_ConstructionBaseInfo.JoinFlg != 0)
                {
                    //複製可能として、つなげて起動させるように作る
                    rtn = true;
                }

                return rtn;

            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
                return false;
            }
        }

        /// <summary>
        /// 工事基本情報を開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private void ProcessExecute_ConstructionBaseInfo(object sender, EventArgs e)
        {
            try
            {
                // Launch pattern shared by the handlers below. The target process's slot in
                // ClsExcute.SubFormHandleList is checked, and an open form there is only
                // activated. Otherwise a new form is created, its FormClosed is hooked to this
                // form's handler, and it is started through ClsOtherProc with the job code, this
                // screen's process number, the edit lock and this form.
                int cn = (int)ClsExcute.ProcIndex.ConstructionBaseInfo;
                // The slot is cast to the screen type it is expected to hold.
                FrmConstructionBaseInfo frmwk = (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[cn].SubFormHandle;

                //起動しているならばアクティブにする
                if (frmwk != null)
                {
                    frmwk.Activate();
                    return;
                }
                //操作が複数工事に跨る時に、ロックをかけずに利用させるために、フォームの生成元を精査するための何か
                bool Chenge = CheckconstrLink();

                //存在しないので、動かす
                frmwk = new FrmConstructionBaseInfo();
                frmwk.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmConstructionBaseInfoClosed);
                ClsOtherProc.ProcExec_ConstructionBaseInfo(ref frmwk, this.ConstructionCode, Chenge, s_CurrentProcessNo, this.m_EditLock, this);

                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// 見積書入力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private void ProcessExecute_EstimateInput(object sender, EventArgs e)
        {
            try
            {
                // Same pattern as the base-info launcher, including the linkage flag from
                // CheckconstrLink.
                int cn = (int)ClsExcute.ProcIndex.EstimateInput;
                FrmEstimateInput frmwk = (FrmEstimateInput)ClsExcute.SubFormHandleList[cn].SubFormHandle;

                //起動しているならばアクティブにする
                if (frmwk != null)
                {
                    frmwk.Activate();
                    return;
                }

                //操作が複数工事に跨る時に、ロックをかけずに利用させるために、フォームの生成元を精査するための何か
                bool Chenge = CheckconstrLink();

                //存在しないので、動かす
                frmwk = new FrmEstimateInput();
                frmwk.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmEstimateInputClosed);
                ClsOtherProc.ProcExec_EstimateInput(ref frmwk, this.ConstructionCode, Chenge, s_CurrentProcessNo, this.m_EditLock, this);

                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// 見積書印刷
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private void ProcessExecute_EstimatePrint(object sender, EventArgs e)
        {
            try
            {
                // Same pattern; the linkage flag is passed here as well.
                int cn = (int)ClsExcute.ProcIndex.EstimatePrint;
                FrmEstimatePrint frmwk = (FrmEstimatePrint)ClsExcute.SubFormHandleList[cn].SubFormHandle;

                //起動しているならばアクティブにする
                if (frmwk != null)
                {
                    frmwk.Activate();
                    return;
                }

                //操作が複数工事に跨る時に、ロックをかけずに利用させるために、フォームの生成元を精査するための何か
                bool Chenge = CheckconstrLink();

                //存在しないので、動かす
                frmwk = new FrmEstimatePrint();
                frmwk.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmEstimatePrintClosed);
                ClsOtherProc.ProcExec_EstimatePrint(ref frmwk, this.ConstructionCode, Chenge, s_CurrentProcessNo, this.m_EditLock, this);

                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// 見積予算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private void ProcessExecute_EstimateBudget(object sender, EventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.EstimateBudget;
                FrmEstimateBudget frmwk = (FrmEstimateBudget)ClsExcute.SubFormHandleList[cn].SubFormHandle;

                //起動しているならばアクティブにする
                if (frmwk != null)
                {
                    frmwk.Activate();
                    return;
                }

                //操作が複数工事に跨る時に、ロックをかけずに利用させるために、フォームの生成元を精査するための何か
                bool Chenge = CheckconstrLink();

                //存在しないので、動かす
                frmwk = new FrmEstimateBudget();
                frmwk.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmEstimateBudgetClosed);
                ClsOtherProc.ProcExec_EstimateBudget(ref frmwk, this.ConstructionCode, Chenge, s_CurrentProcessNo, this.m_EditLock, this);

                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// 工事予算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private void ProcessExecute_ConstructionBudget(object sender, EventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.ConstructionBudget;
                FrmConstructionBudget frmwk = (FrmConstructionBudget)ClsExcute.SubFormHandleList[cn].SubFormHandle;

                //起動しているならばアクティブにする
                if (frmwk != null)
                {
                    frmwk.Activate();
                    return;
                }
                //操作が複数工事に跨る時に、ロックをかけずに利用させるために、フォームの生成元を精査するための何か
                bool Chenge = CheckconstrLink();

                //存在しないので、動かす
                frmwk = new FrmConstructionBudget();
                frmwk.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmConstructionBudgetClosed);
                ClsOtherProc.ProcExec_ConstructionBudget(ref frmwk, this.ConstructionCode, Chenge, s_CurrentProcessNo, this.m_EditLock, this);

                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// 新規工事・工事引継ぎ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private void ProcessExecute_ConstructionCopyList(object sender, EventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.ConstructionCopyList;
                FrmNewOrContinueCopy frmwk = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[cn].SubFormHandle;

                //起動しているならばアクティブにする
                if (frmwk != null)
                {
                    frmwk.Activate();
                    return;
                }
                //操作が複数工事に跨る時に、ロックをかけずに利用させるために、フォームの生成元を精査するための何か
                bool Chenge = CheckconstrLink();

                //存在しないので、動かす
                frmwk = new FrmNewOrContinueCopy();
                frmwk.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmNewOrContinueCopyClosed);
                ClsOtherProc.ProcExec_ConstructionCopyList(ref frmwk, this.ConstructionCode, Chenge, s_CurrentProcessNo, this.m_EditLock, this);

                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// 発注登録
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private void ProcessExecute_PurchaseOrderEntry(object sender, EventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.PurchaseOrderEntry;
                FrmPurchaseOrderEntry frmwk = (FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[cn].SubFormHandle;

                //起動しているならばアクティブにする
                if (frmwk != null)
                {
                    frmwk.Activate();
                    return;
                }

                //操作が複数工事に跨る時に、ロックをかけずに利用させるために、フォームの生成元を精査するための何か
                bool Chenge = CheckconstrLink();

                //存在しないので、動かす
                frmwk = new FrmPurchaseOrderEntry();
                frmwk.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmPurchaseOrderEntryClosed);
                ClsOtherProc.ProcExec_PurchaseOrderEntry(ref frmwk, this.ConstructionCode, Chenge, s_CurrentProcessNo, this.m_EditLock, this);

                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// 発注印刷
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private void ProcessExecute_PurchaseOrderPrint(object sender, EventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.PurchaseOrderPrint;
                FrmPurchaseOrderPrint frmwk = (FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[cn].SubFormHandle;

                //起動しているならばアクティブにする
                if (frmwk != null)
                {
                    frmwk.Activate();
                    return;
                }

                //操作が複数工事に跨る時に、ロックをかけずに利用させるために、フォームの生成元を精査するための何か
                bool Chenge = CheckconstrLink();

                //存在しないので、動かす
                frmwk = new FrmPurchaseOrderPrint();
                frmwk.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmPurchaseOrderPrintClosed);
                ClsOtherProc.ProcExec_PurchaseOrderPrint(ref frmwk, this.ConstructionCode, Chenge, s_CurrentProcessNo, this.m_EditLock, this);

                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// 工事台帳
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private void ProcessExecute_ConstructionLedger(object sender, EventArgs e)
        {
            try
            {
                // Uses the GanttChart slot for the ledger screen, and passes no linkage flag.
                int cn = (int)ClsExcute.ProcIndex.GanttChart;
                FrmConstructionLedger frmwk = (FrmConstructionLedger)ClsExcute.SubFormHandleList[cn].SubFormHandle;

                //起動しているならばアクティブにする
                if (frmwk != null)
                {
                    frmwk.Activate();
                    return;
                }

                //存在しないので、動かす
                frmwk = new FrmConstructionLedger();
                frmwk.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmConstructionLedgerClosed);
                ClsOtherProc.ProcExec_ConstructionLedger(ref frmwk, this.ConstructionCode, s_CurrentProcessNo, this.m_EditLock, this);

                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// 部位工事費明細
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private void ProcessExecute_TAndPCosts(object sender, EventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.TAndPCosts;
                FrmTAndPCosts frmwk = (FrmTAndPCosts)ClsExcute.SubFormHandleList[cn].SubFormHandle;

                //起動しているならばアクティブにする
                if (frmwk != null)
                {
                    frmwk.Activate();
                    return;
                }

                //存在しないので、動かす
                frmwk = new FrmTAndPCosts();
                frmwk.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmTAndPCostsClosed);

                //部位別はログイン情報からはじく。
                int d = (int)ProcessManagement.Common.CommonMotions.LoginUserData.DepartmentCode;
                // The login user's department and person codes are passed along with the job code.
                int p = (int)ProcessManagement.Common.CommonMotions.LoginUserData.PersonCode;

                ClsOtherProc.ProcExec_TAndPCosts(ref frmwk, this.ConstructionCode, d, p, s_CurrentProcessNo, this.m_EditLock, this);

                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// 日報入力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private void ProcessExecute_DRConstruction(object sender, EventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.DRConstruction;
                FrmDRConstruction frmwk = (FrmDRConstruction)ClsExcute.SubFormHandleList[cn].SubFormHandle;

                //起動しているならばアクティブにする
                if (frmwk != null)
                {
                    frmwk.Activate();
                    return;
                }

                //存在しないので、動かす
                frmwk = new FrmDRConstruction();
                frmwk.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmDRConstructionClosed);

                // Passes the job's person code from m_ConstructionBaseInfo, so it reflects the
                // last GetBaseInfoData call.
                int p = (int)m_ConstructionBaseInfo.ConstructionPersonCode;
                ClsOtherProc.ProcExec_DRConstruction(ref frmwk, this.ConstructionCode, s_CurrentProcessNo, p, this.m_EditLock, this);

                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// 工事打合せ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private void ProcessExecute_Proceedings(object sender, EventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.Proceedings;
                FrmProceedings frmwk = (FrmProceedings)ClsExcute.SubFormHandleList[cn].SubFormHandle;

                //起動しているならばアクティブにする
                if (frmwk != null)
                {
                    frmwk.Activate();
                    return;
                }

                //存在しないので、動かす
                frmwk = new FrmProceedings();
                frmwk.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmProceedingsClosed);

                int p = (int)m_ConstructionBaseInfo.ConstructionPersonCode;
                ClsOtherProc.ProcExec_Proceedings(ref frmwk, this.ConstructionCode, s_CurrentProcessNo, p, this.m_EditLock, this);

                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// 日報検索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private void ProcessExecute_DRWork(object sender, EventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.DRWork;
                FrmDRWork frmwk = (FrmDRWork)ClsExcute.SubFormHandleList[cn].SubFormHandle;

                //起動しているならばアクティブにする
                if (frmwk != null)
                {
                    frmwk.Activate();
                    return;
                }

                //存在しないので、動かす
                frmwk = new FrmDRWork();
                frmwk.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmDRWorkClosed);

                // This launcher passes no job code.
                ClsOtherProc.ProcExec_DRWork(ref frmwk, s_CurrentProcessNo, this.m_EditLock, this);

                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// 資材貸出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2007/09/11
        /// </history>
        private void ProcessExecute_MaterialReserve(object sender, EventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.MaterialReserve;
                FrmMaterialReserveEntry frmwk = (FrmMaterialReserveEntry)ClsExcute.SubFormHandleList[cn].SubFormHandle;

                //起動しているならばアクティブにする
                if (frmwk != null)
                {
                    frmwk.Activate();
                    return;
                }

                //存在しないので、動かす
                frmwk = new FrmMaterialReserveEntry();
                frmwk.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmMaterialReserveClosed);
                ClsOtherProc.ProcExec_MaterialReserve(ref frmwk, this.ConstructionCode, s_CurrentProcessNo, this.m_EditLock, this);

                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// 資材返却
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2007/09/11
        /// </history>
        private void ProcessExecute_MaterialReturn(object sender, EventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.MaterialReturn;
                // Opens another instance of this same class through its slot; if the slot already
                // holds a form, that form is activated instead.
                FrmMaterialReturnEntry frmwk = (FrmMaterialReturnEntry)ClsExcute.SubFormHandleList[cn].SubFormHandle;

                //起動しているならばアクティブにする
                if (frmwk != null)
                {
                    frmwk.Activate();
                    return;
                }

                //存在しないので、動かす
                frmwk = new FrmMaterialReturnEntry();
                frmwk.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmMaterialReturnClosed);
                ClsOtherProc.ProcExec_MaterialReturn(ref frmwk, this.ConstructionCode, s_CurrentProcessNo, this.m_EditLock, this);

                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        ///　新規発行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private void ProcessExecute_RequestInput(object sender, EventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.RequestInput;
                FrmRequestInput frmwk = (FrmRequestInput)ClsExcute.SubFormHandleList[cn].SubFormHandle;

                //起動しているならばアクティブにする
                if (frmwk != null)
                {
                    frmwk.Activate();
                    return;
                }

                //存在しないので、動かす
                frmwk = new FrmRequestInput();
                frmwk.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmRequestInputClosed);
                ClsOtherProc.ProcExec_RequestInput(ref frmwk, this.ConstructionCode, s_CurrentProcessNo, this.m_EditLock, this);

                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// コメント欄と申請書の印刷
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private void ProcessExecute_RequestPrint(object sender, EventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.RequestPrint;
                FrmRequestPrintSel frmwk = (FrmRequestPrintSel)ClsExcute.SubFormHandleList[cn].SubFormHandle;

                //起動しているならばアクティブにする
                if (frmwk != null)
                {
                    frmwk.Activate();
                    return;
                }

                //存在しないので、動かす
                frmwk = new FrmRequestPrintSel();
                frmwk.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmRequestPrintClosed);
                // No edit lock is passed to this launcher.
                ClsOtherProc.ProcExec_RequestPrint(ref frmwk, this.ConstructionCode, s_CurrentProcessNo, this);

                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }

        /// <summary>
        /// 支払内容確認書
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2008/09/15
        /// </history>
        private void ProcessExecute_PaymentConfirmation(object sender, EventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.PaymentConfirmation;
                FrmSelectPayment frmwk = (FrmSelectPayment)ClsExcute.SubFormHandleList[cn].SubFormHandle;

                //起動しているならばアクティブにする
                if (frmwk != null)
                {
                    frmwk.Activate();
                    return;
                }

                //存在しないので、動かす
                frmwk = new FrmSelectPayment();
                frmwk.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmPaymentConfirmationClosed);
                // No edit lock is passed here either.
                ClsOtherProc.ProcExec_PaymentConfirmation(ref frmwk, this.ConstructionCode, s_CurrentProcessNo, this);

                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }


        /// <summary>
        /// フォームが閉じられたときのイベント[工事基本情報]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：
        /// </history>
        private void FrmConstructionBaseInfoClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.ConstructionBaseInfo;
                FrmConstructionBaseInfo frmwk = (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[cn].SubFormHandle;
                // Closed-handler pattern: the child's flags are read from the slot's form before
                // ClsOtherProc.ProcFormClose is called for that slot. A child that ended its
                // parent makes this form close too, without the BackProcess step.
                bool ParentEnd = frmwk.ParentEnd;
                bool DataChenge = frmwk.DataChenge;

                //サブフォームを閉じなければならない
                ClsOtherProc.ProcFormClose(cn);

                //親画面を終了した場合
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    // Otherwise this form comes back to the front. When the base-info screen
                    // reports a data change, the base row, header and grid are reloaded, which
                    // also discards unsaved grid edits. Unlike the other handlers, this one does
                    // not rebuild the menu.
                    this.Activate();

                    //工事基本情報を更新した場合
                    if (DataChenge)
                    {
                        // 工事基本情報テーブル取得
                        GetBaseInfoData();
                        //画面表示を読みなおす
                        InitDataLoad();
                    }
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// フォームが閉じられたときのイベント[見積書入力]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：
        /// </history>
        private void FrmEstimateInputClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.EstimateInput;
                FrmEstimateInput frmwk = (FrmEstimateInput)ClsExcute.SubFormHandleList[cn].SubFormHandle;
                bool ParentEnd = frmwk.ParentEnd;

                //サブフォームを閉じなければならない
                ClsOtherProc.ProcFormClose(cn);

                //解体手続きの可否判定
                if (ParentEnd)
                {
                    //見積承認画面からの遷移か否か
                    if (this.judgmentApprovalScreen())
                    {
                        // When the current step is the approval screen, this form also reports
                        // ParentEnd, so its own opener reads it as true.
                        this.m_ParentEnd = true;
                    }
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    // Otherwise the process menu is rebuilt and this form is activated.
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// フォームが閉じられたときのイベント[見積書印刷]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：
        /// </history>
        private void FrmEstimatePrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.EstimatePrint;
                FrmEstimatePrint frmwk = (FrmEstimatePrint)ClsExcute.SubFormHandleList[cn].SubFormHandle;
                bool ParentEnd = frmwk.ParentEnd;

                //サブフォームを閉じなければならない
                ClsOtherProc.ProcFormClose(cn);

                //解体手続きの可否判定
                if (ParentEnd)
                {
                    // Unlike the estimate-input handler, this one makes no approval-screen check
                    // before closing.
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// フォームが閉じられたときのイベント[見積予算]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：
        /// </history>
        private void FrmEstimateBudgetClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.EstimateBudget;
                FrmEstimateBudget frmwk = (FrmEstimateBudget)ClsExcute.SubFormHandleList[cn].SubFormHandle;
                bool ParentEnd = frmwk.ParentEnd;

                //サブフォームを閉じなければならない
                ClsOtherProc.ProcFormClose(cn);

                //解体手続きの可否判定
                if (ParentEnd)
                {
                    //見積承認画面からの遷移か否か
                    if (this.judgmentApprovalScreen())
                    {
                        this.m_ParentEnd = true;
                    }
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// フォームが閉じられたときのイベント[工事予算]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：
        /// </history>
        private void FrmConstructionBudgetClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.ConstructionBudget;
                FrmConstructionBudget frmwk = (FrmConstructionBudget)ClsExcute.SubFormHandleList[cn].SubFormHandle;
                bool ParentEnd = frmwk.ParentEnd;

                //サブフォームを閉じなければならない
                ClsOtherProc.ProcFormClose(cn);

                //解体手続きの可否判定
                if (ParentEnd)
                {
                    //見積承認画面からの遷移か否か
                    if (this.judgmentApprovalScreen())
                    {
                        this.m_ParentEnd = true;
                    }
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// フォームが閉じられたときのイベント[新規工事・工事引継ぎ]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：
        /// </history>
        private void FrmNewOrContinueCopyClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.ConstructionCopyList;
                FrmNewOrContinueCopy frmwk = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[cn].SubFormHandle;
                // This child reports a DialogResult instead of ParentEnd.
                System.Windows.Forms.DialogResult wEndStatus = frmwk.EndButton;

                //サブフォームを閉じなければならない
                ClsOtherProc.ProcFormClose(cn);

                // Cancel leaves this form open without rebuilding the menu or activating it.
                if (wEndStatus == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                // Any other result closes this form with BackProcess enabled, unlike the ParentEnd
                // closes in the other handlers.
                m_CloseingProcessOn = true;
                Close();
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// フォームが閉じられたときのイベント[発注登録]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：
        /// </history>
        private void FrmPurchaseOrderEntryClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.PurchaseOrderEntry;
                FrmPurchaseOrderEntry frmwk = (FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[cn].SubFormHandle;
                bool ParentEnd = frmwk.ParentEnd;

                //サブフォームを閉じなければならない
                ClsOtherProc.ProcFormClose(cn);

                //解体手続きの可否判定
                if (ParentEnd)
                {
                    //見積承認画面からの遷移か否か
                    if (this.judgmentApprovalScreen())
                    {
                        this.m_ParentEnd = true;
                    }
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// フォームが閉じられたときのイベント[発注印刷]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：
        /// </history>
        private void FrmPurchaseOrderPrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.PurchaseOrderPrint;
                FrmPurchaseOrderPrint frmwk = (FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[cn].SubFormHandle;
                bool ParentEnd = frmwk.ParentEnd;

                //サブフォームを閉じなければならない
                ClsOtherProc.ProcFormClose(cn);

                //解体手続きの可否判定
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// フォームが閉じられたときのイベント[工事台帳]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：
        /// </history>
        private void FrmConstructionLedgerClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.GanttChart;
                FrmConstructionLedger frmwk = (FrmConstructionLedger)ClsExcute.SubFormHandleList[cn].SubFormHandle;
                bool ParentEnd = frmwk.ParentEnd;

                //サブフォームを閉じなければならない
                ClsOtherProc.ProcFormClose(cn);

                //解体手続きの可否判定
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// フォームが閉じられたときのイベント[部位工事費明細]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：
        /// </history>
        private void FrmTAndPCostsClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.TAndPCosts;
                FrmTAndPCosts frmwk = (FrmTAndPCosts)ClsExcute.SubFormHandleList[cn].SubFormHandle;
                bool ParentEnd = frmwk.ParentEnd;

                //サブフォームを閉じなければならない
                ClsOtherProc.ProcFormClose(cn);

                //解体手続きの可否判定
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// フォームが閉じられたときのイベント[日報入力]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：
        /// </history>
        private void FrmDRConstructionClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.DRConstruction;
                FrmDRConstruction frmwk = (FrmDRConstruction)ClsExcute.SubFormHandleList[cn].SubFormHandle;
                bool ParentEnd = frmwk.ParentEnd;

                //サブフォームを閉じなければならない
                ClsOtherProc.ProcFormClose(cn);

                //解体手続きの可否判定
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// フォームが閉じられたときのイベント[工事打合せ]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：
        /// </history>
        private void FrmProceedingsClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.Proceedings;
                FrmProceedings frmwk = (FrmProceedings)ClsExcute.SubFormHandleList[cn].SubFormHandle;
                bool ParentEnd = frmwk.ParentEnd;

                //サブフォームを閉じなければならない
                ClsOtherProc.ProcFormClose(cn);

                //解体手続きの可否判定
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// フォームが閉じられたときのイベント[日報検索]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：
        /// </history>
        private void FrmDRWorkClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.DRWork;
                FrmDRWork frmwk = (FrmDRWork)ClsExcute.SubFormHandleList[cn].SubFormHandle;
                bool ParentEnd = frmwk.ParentEnd;

                //サブフォームを閉じなければならない
                ClsOtherProc.ProcFormClose(cn);

                //解体手続きの可否判定
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// フォームが閉じられたときのイベント[資材貸出]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2007/09/11
        /// </history>
        private void FrmMaterialReserveClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.MaterialReserve;
                FrmMaterialReserveEntry frmwk = (FrmMaterialReserveEntry)ClsExcute.SubFormHandleList[cn].SubFormHandle;
                bool ParentEnd = frmwk.ParentEnd;

                //サブフォームを閉じなければならない
                ClsOtherProc.ProcFormClose(cn);

                //解体手続きの可否判定
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// フォームが閉じられたときのイベント[資材返却]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：2007/09/11
        /// </history>
        private void FrmMaterialReturnClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.MaterialReturn;
                // The child's ParentEnd here is the property this class exposes, set by
                // ProcessExecute_MainMenu or by its own closed handlers.
                FrmMaterialReturnEntry frmwk = (FrmMaterialReturnEntry)ClsExcute.SubFormHandleList[cn].SubFormHandle;
                bool ParentEnd = frmwk.ParentEnd;

                //サブフォームを閉じなければならない
                ClsOtherProc.ProcFormClose(cn);

                //解体手続きの可否判定
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// フォームが閉じられたときのイベント[新規発行]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：
        /// </history>
        private void FrmRequestInputClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.RequestInput;
                FrmRequestInput frmwk = (FrmRequestInput)ClsExcute.SubFormHandleList[cn].SubFormHandle;
                bool ParentEnd = frmwk.ParentEnd;

                //サブフォームを閉じなければならない
                ClsOtherProc.ProcFormClose(cn);

                //解体手続きの可否判定
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// フォームが閉じられたときのイベント[コメント欄と申請書の印刷]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：
        /// </history>
        private void FrmRequestPrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.RequestPrint;

                //サブフォームを閉じなければならない
                ClsOtherProc.ProcFormClose(cn);

                // This child reports no flags, so closing it always rebuilds the menu and
                // reactivates this form.
                UpDateProcessContextMenu();
                this.Activate();
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        /// <summary>
        /// フォームが閉じられたときのイベント[支払内容確認書]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 作成日：
        /// </history>
        private void FrmPaymentConfirmationClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cn = (int)ClsExcute.ProcIndex.PaymentConfirmation;

                //サブフォームを閉じなければならない
                ClsOtherProc.ProcFormClose(cn);

                // Same as the request-print handler: no flags are read, and the menu is always
                // rebuilt.
                UpDateProcessContextMenu();
                this.Activate();
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }

        #endregion
    }
}
