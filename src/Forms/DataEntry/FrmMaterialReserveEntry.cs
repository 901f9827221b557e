/*
 * Drives the material-lending entry screen for one construction code. On Load it checks the code,
 * reads the construction header, and fills the grid from lending records joined with the material
 * masters and the lending history. The user can add materials through a selection dialog, change
 * counts and comments, set return dates, or mark rows for release; each grid row carries a hidden
 * RowState cell (Unchanged, Added, Modified or Deleted) that drives everything later. Saving
 * validates the changed rows, then writes each one to four tables inside four separate
 * transactions and reloads the grid. A context menu opens sibling screens, which are tracked in
 * ClsExcute.SubFormHandleList and handled through their FormClosed events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using log4net;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.SubForms;
using Microsoft.VisualBasic;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 資材貸出入力画面
    /// </summary>
    public partial class FrmMaterialReserveEntry : Form 
    {
        #region - 内部クラス定義 -
        /// <summary>
        /// 登録データのテーブル列構成
        /// </summary>
        enum DataColumn
        {
            /// <summary>
            /// Lists, in order, the fourteen fields of the query built in DispGridData, so the
            /// member values match the literal recordRow[0] to recordRow[13] indexes used when a
            /// result row is copied into the grid. Unlike DispColumn it has no RowState,
            /// DisplayOrder or MaterialCountBefore, and it ends with RepayCount, JunkCount and
            /// CompleteFlg.
            /// </summary>
            MaterialKindCode,           // -種類コード
            MaterialKindName,           // -種類名称
            MaterialKindDisplayOrder,   // -種類表示用
            MaterialItemCode,           // -項目コード
            MaterialItemName,           // -項目名称
            MaterialItemDisplayOrder,   // -項目表示用
            RentCount,                  // -資材数
            MaterialCount,              // -貸出数
            RepayPlanDate,              // -返却予定日
            CommentText,                // -コメント
            ProcessDate,                // -処理日(非表示)
            RepayCount,                 // -返却数(非表示)
            JunkCount,                  // -破棄数(非表示)
            CompleteFlg,                // -処理終了区分(非表示)
        }

        /// <summary>
        /// 表示用データのテーブル列構成
        /// </summary>
        enum DispColumn
        {
            /// <summary>
            /// Each value is a grid column index: the fourteen columns added to dgvMaster in the
            /// designer appear in this same order, and s_ColumnVisbleDef is indexed the same way.
            /// Adding, removing or reordering a member means changing the designer column list and
            /// the visibility array together.
            /// </summary>
            RowState,                   //-0:追加:修正:削除
            DisplayOrder,               //-1:№
            MaterialKindCode,           //-2:種類コード
            MaterialKindName,           //-3:種類
            MaterialKindDisplayOrder,   //-4:種類表示順
            MaterialItemCode,           //-5:項目コード
            MaterialItemName,           //-6:項目
            MaterialItemDisplayOrder,   //-7:項目表示順
            RentCount,                  //-8:貸出可能数
            MaterialCount,              //-9:貸出数
            MaterialCountBefore,       //-10:変更前貸出数
            ProcessDate,               //-11:処理日
            RepayPlanDate,             //-12:返却予定日
            CommentText,               //-13:コメント
        }

        /// <summary>
        /// 画面表示列の表示定義（表示ON/OFF)
        /// </summary>
        bool[] s_ColumnVisbleDef =
        {
              false //-RowState
            , true  //-№
            , false //-種類コード
            , true  //-種類
            , false //-種類表示順
            , false //-項目コード
            , true  //-項目名
            , false //-項目表示用
            , true  //-貸出可能数
            , true  //-貸出数
            , false //-変更前貸出数
            , true  //-処理日
            , true  //-返却予定日
            , true  //-コメント
        };

        #endregion

        #region - 共通 -
        /// <summary>
        /// ログ情報
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Set to true by CellValueChanged, MaterialSelectProc and MaterialReleaseProc, and cleared
        /// after a grid load or a save; FormClosing and btnOtherProc_Click read it to decide
        /// whether to ask or to save first.
        /// </summary>
        private bool m_bChengeAns;                      // 変更有無
        private bool m_DialogFlg;                       // ダイアログ使用フラグ
        /// <summary>
        /// The navigation paths (the main-menu entry and the child-form close handlers) clear this
        /// before calling Close, so FormClosing then skips ClsExcute.BackProcess.
        /// </summary>
        private bool m_CloseingProcessOn = true;        // 処理終了フラグ
        /// <summary>
        /// A value of 0 makes the Load handler close the form at once; otherwise the code goes into
        /// every query, every key string and every child form opened from the menu.
        /// </summary>
        private int m_ConstructionCode;                 // 工事コード
        private bool m_EndButton;                       // 終了時の動作を無にする
        /// <summary>
        /// When set, the Load handler disables the register button, and the value is passed on to
        /// each child screen opened from the context menu.
        /// </summary>
        private bool m_EditLock;                        // 登録不可
        private bool m_SubForm;                         // 呼び出し元のサブフォーム
        private bool m_ParentEnd;                       // 親の終了処理を実行
        /// <summary>
        /// Filled by GetBaseInfoData; CheckconstrLink reads its TyingFlg and JoinFlg, and the
        /// daily-report and minutes screens receive its ConstructionPersonCode.
        /// </summary>
        private ConstructionBaseInfo m_ConstructionBaseInfo = new ConstructionBaseInfo(); // 工事基本情報データ
        /// <summary>
        /// Rebuilt by UpDateProcessContextMenu on load and each time a child screen closes without
        /// ending this form; shown above button6.
        /// </summary>
        private ContextMenuStrip m_ProcessContextMenuStrip = new ContextMenuStrip(); // 他画面メニュー

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmMaterialReserveEntry()
        {
            InitializeComponent();
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~FrmMaterialReserveEntry()
        {
            try
            {
                GC.Collect();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// ダイアログ使用フラグ
        /// </summary>
        public bool DialogUsed
        {
            // Write-only; the value hides the other buttons and makes the grid read-only in
            // ButtonVisble, and narrows the window in the Shown handler.
            set { m_DialogFlg = value; }
        }

        /// <summary>
        /// 工事コード
        /// </summary>
        public int ConstructionCode
        {
            // Must be set before the form is shown, since the Load handler reads it first.
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }

        /// <summary>
        /// 登録不可
        /// </summary>
        public bool EditLock
        {
            // Only read at Load time to disable the register button; changing it after the form is
            // shown does not re-enable or disable anything.
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }

        /// <summary>
        /// 呼び出し元のサブフォーム
        /// </summary>
        public bool SubForm
        {
            // Passed to CreateProcessContextMenu during Load.
            get { return m_SubForm; }
            set { m_SubForm = value; }
        }

        /// <summary>
        /// 親の終了処理を実行
        /// </summary>
        public bool ParentEnd
        {
            // A form that opened this one reads this flag in its FormClosed handler to decide
            // whether to close itself too, as FrmMaterialReserveClosed does for a nested instance
            // of this class.
            get { return m_ParentEnd; }
            set { m_ParentEnd = value; }
        }
        
        /// <summary>
        /// フォーム初期化
        /// </summary>
        private void InitDisplayStyle()
        {
            try
            {
                //グリッド
                DataGridViewEX dgv = dgvMaster;

                // Walks the DispColumn count, not the grid's column count, so the grid must have
                // at least as many columns as the enum has members; an IndexOutOfRange would be
                // caught and logged, leaving later columns visible.
                for (int cnt = 0; cnt < Enum.GetNames(typeof(DispColumn)).Length; cnt++)
                {
                    dgv.Columns[cnt].Visible = s_ColumnVisbleDef[cnt];
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事基本情報の取得
        /// </summary>
        private bool GetBaseInfoData()
        {
            IOConstructionBaseInfo io = new IOConstructionBaseInfo();
            try
            {
                // Loads the header record for m_ConstructionCode into m_ConstructionBaseInfo
                // through the ref parameter; a false result or an exception leaves the previous
                // contents in place and returns false. The IO object is closed in the finally
                // whatever the outcome.
                return io.SelectAction(io.CreatePrimarykeyString(m_ConstructionCode), ref m_ConstructionBaseInfo, true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                io.close();
                io = null;
            }
        }

        /// <summary>
        /// 初期データ取得
        /// </summary>
        private void InitDataLoad()
        {
            IOConstructionBaseInfoDetail io = new IOConstructionBaseInfoDetail();
            try
            {
                // Reads the header detail row whose DETAILNO marks the construction name; its
                // DetailString becomes the name shown at the top of the screen.
                StringBuilder sbwhere = new StringBuilder();
                //Where句
                sbwhere.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);
                sbwhere.AppendFormat(" And DETAILNO = {0}", (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName);

                //工事情報出力
                var record = new ConstructionBaseInfoDetail();
                // If the name row cannot be read the method returns before touching the labels or
                // the grid, so the screen stays empty.
                if (!io.SelectAction(sbwhere.ToString(), ref record, true))
                {
                    return;
                }
                // lblLabel01 shows the construction code formatted by cnvStringCodeFromInt,
                // lblPerson the logged-in user, and lblProcessDate today as yyyy/MM/dd.
                this.lblLabel01.Text = ProcessManagement.Common.CommonMotions.cnvStringCodeFromInt(this.ConstructionCode,"-", 8);
                this.lblDETAILSTRING.Text = record.DetailString;
                this.lblPerson.Text = CommonMotions.LoginUserData.PersonName;
                // This label is the single source of the processing date: ExecDataEntry parses it
                // for every key it writes, and MaterialSelectProc compares it as text with each
                // row's ProcessDate cell, which is loaded in the same yyyy/MM/dd format.
                this.lblProcessDate.Text = (DateTime.Now.Date).ToString("yyyy/MM/dd");

                // DispGridData also clears m_bChengeAns; the extra reset below only runs when the
                // load reports success.
                if (!DispGridData())
                {
                    return;
                }
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// データ登録
        /// </summary>
        /// <returns></returns>
        private bool DataEntry()
        {
            IOMaterialInfo IoMaterialInfo;
            IOMaterialItem IoMaterialItemMaster;
            IOMaterialRecordInfo IoMaterialRecordInfo;
            IOConstructionMaterialInfo IoConstructionMaterialInfo;

            // Each of the four IO objects opens its own connection and its own transaction, so the
            // four tables are committed one after another rather than as a single unit.
            IoMaterialItemMaster = new IOMaterialItem();
            IoMaterialRecordInfo = new IOMaterialRecordInfo();
            IoConstructionMaterialInfo = new IOConstructionMaterialInfo();
            IoMaterialInfo = new IOMaterialInfo();
            try
            {
                // Connections and transactions must be open before ExecDataEntry runs, because
                // every call inside it passes false as the last argument and works on the already
                // open connection.
                IoMaterialItemMaster.connect();
                IoMaterialItemMaster.beginTran();
                IoMaterialRecordInfo.connect();
                IoMaterialRecordInfo.beginTran();
                IoConstructionMaterialInfo.connect();
                IoConstructionMaterialInfo.beginTran();
                IoMaterialInfo.connect();
                IoMaterialInfo.beginTran();

                // A false return from any step of any row rolls back all four transactions, so no
                // row of the save is kept.
                if (!ExecDataEntry(
                          IoMaterialItemMaster
                        , IoMaterialRecordInfo
                        , IoConstructionMaterialInfo
                        , IoMaterialInfo))
                {
                    IoMaterialItemMaster.rollback();
                    IoMaterialRecordInfo.rollback();
                    IoConstructionMaterialInfo.rollback();
                    IoMaterialInfo.rollback();
                    return false;
                }
                // Commits run in the order construction-material, history, item master, material
                // info.
                IoConstructionMaterialInfo.commit();
                IoMaterialRecordInfo.commit();
                IoMaterialItemMaster.commit();
                IoMaterialInfo.commit();
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // On an exception neither commit nor rollback is reached in this method; the
                // finally block closes all four IO objects in every case.
                IoConstructionMaterialInfo.close();
                IoConstructionMaterialInfo = null;

                IoMaterialRecordInfo.close();
                IoMaterialRecordInfo = null;

                IoMaterialItemMaster.close();
                IoMaterialItemMaster = null;                

                IoMaterialInfo.close();
                IoMaterialInfo = null;
            }
        }
        /// <summary>
        /// データ登録実行
        /// </summary>
        /// <param name="IoMim"></param>
        /// <param name="IoMri"></param>
        /// <param name="IoCmi"></param>
        /// <param name="IoMi"></param>
        /// <returns></returns>
        private bool ExecDataEntry (
            IOMaterialItem IoMim
          , IOMaterialRecordInfo IoMri
          , IOConstructionMaterialInfo IoCmi
          , IOMaterialInfo IoMi)
        {

            try
            {

                // Every key written below uses this date, parsed from the label, rather than the
                // ProcessDate cell of the row.
                DateTime dtProcessDate = CommonMotions.cnvDate(lblProcessDate.Text);
                StringBuilder whereString = new StringBuilder();

                int nMaterialItemCode = 0;
                DataRowState drStatus = DataRowState.Unchanged;

                // Hidden rows are included, so rows marked Deleted by MaterialReleaseProc are
                // written here too.
                foreach (DataGridViewRow CurRow in dgvMaster.Rows)
                {
                    // Rows whose count cell is empty or converts to 0 are skipped whatever their
                    // state; a newly selected row still holding its initial 0 is therefore never
                    // written.
                    if (CurRow.Cells[(int)DispColumn.MaterialCount].Value != null &&
                        CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialCount].Value) != 0)
                    {
                        // The RowState cell holds a boxed DataRowState set by DispGridData,
                        // MaterialSelectProc, MaterialReleaseProc or CellValueChanged; only Added,
                        // Modified and Deleted rows go on.
                        drStatus = (DataRowState)CurRow.Cells[(int)DispColumn.RowState].Value;

                        if (drStatus != DataRowState.Unchanged)
                        {
                            //Material select
                            nMaterialItemCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialItemCode].Value);

                            // The key string is rebuilt per row because the version clause
                            // appended further down would otherwise pile up from earlier rows.
                            whereString.Clear();
                            whereString.Append(IoMim.CreatePrimarykeyString(nMaterialItemCode));
                            List<MaterialItemMaster> recordSet = new List<MaterialItemMaster>();
                            // The item master row is read first only to capture its VersionNo
                            // before anything is written.
                            if (!IoMim.SelectAction(whereString.ToString(), ref recordSet, false))
                            {
                                MessageBox.Show("資材品目マスタの取得に失敗しました。","登録エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
                                return false;
                            }
                            MaterialItemMaster objMIMRec = new MaterialItemMaster();
                            // The first record of the list is used; the key is the item code
                            // alone.
                            objMIMRec = recordSet[0];  

                            // CONSTRUCTION MATERIAL INFO ADD
                            ConstructionMaterialInfo objCMIRec = new ConstructionMaterialInfo();
                            // Order matters: for Modified and Deleted rows
                            // EntryConstructionMaterialInfo fills objCMIRec with the stored values
                            // from before the change, and EntryMaterialInfo needs the old
                            // RentCount from it to give the material back. For Added rows
                            // objCMIRec stays as newly constructed and EntryMaterialInfo does not
                            // read it.
                            if (!EntryConstructionMaterialInfo(IoCmi, ref objCMIRec, dtProcessDate, drStatus, CurRow))
                            {
                                return false;
                            }

                            // MATERIAL INFO UPDATE
                            if (!EntryMaterialInfo(IoMi, objCMIRec, dtProcessDate, drStatus, CurRow))
                            {
                                return false;
                            }

                            // MATERIAL RECORD INFO ADD
                            if (!EntryMaterialRecordInfo(IoMri, dtProcessDate, drStatus, CurRow))
                            {
                                return false;
                            }

                            // The where string still holds the item key from above; adding the
                            // VersionNo read earlier turns the update into an optimistic lock, so
                            // it only matches when no one else changed the item master meanwhile.
                            whereString.AppendFormat(" And VersionNo = {0}", objMIMRec.VersionNo.ToString());

                            // A false result is reported as an update by another user and rolls
                            // back the whole save through DataEntry.
                            if (!IoMim.UpdateVersionAction(whereString.ToString(), objMIMRec, false))
                            {
                                MessageBox.Show("他のユーザで更新されています。","登録エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 工事別資材登録処理
        /// </summary>
        /// <param name="IoCmi"></param>
        /// <param name="OutCmiRec"></param>
        /// <param name="dtProcessDate"></param>
        /// <param name="objRowState"></param>
        /// <param name="CurRow"></param>
        /// <returns></returns>
        private bool EntryConstructionMaterialInfo(
              IOConstructionMaterialInfo IoCmi
            , ref ConstructionMaterialInfo OutCmiRec
            , DateTime dtProcessDate
            , DataRowState objRowState
            , DataGridViewRow CurRow)
        {
            try
            {
                // Writes the construction-material record keyed by construction code, item code
                // and process date. Added rows insert a new record; Modified rows update its
                // RentCount; Deleted rows remove it. For Modified and Deleted rows the stored
                // record is copied into OutCmiRec before the change, for use by EntryMaterialInfo.
                int nMaterialItemCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialItemCode].Value);
                int nMaterialCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialCount].Value);

                List<ConstructionMaterialInfo> recordSet = new List<ConstructionMaterialInfo>();
                ConstructionMaterialInfo objCMIRec = new ConstructionMaterialInfo();
                // These three fields form the record key; the process date is the label date
                // passed in by ExecDataEntry.
                objCMIRec.ConstructionCode = m_ConstructionCode;
                objCMIRec.MaterialItemCode = nMaterialItemCode;
                objCMIRec.ProcessDate = dtProcessDate;

                // A new lending starts with nothing returned or junked and the complete flag at 0.
                if (objRowState == DataRowState.Added)
                {
                    objCMIRec.RentCount = nMaterialCount;
                    objCMIRec.RepayCount = 0;
                    objCMIRec.JunkCount = 0;
                    objCMIRec.CompleteFlg = 0;
                    recordSet.Clear();
                    recordSet.Add(objCMIRec);

                    // InsertAction takes a list; a single-element list is built so one record is
                    // inserted.
                    if (!IoCmi.InsertAction(recordSet, false))
                    {
                        MessageBox.Show("更新に失敗しました。","登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else if (objRowState == DataRowState.Modified 
                      || objRowState == DataRowState.Deleted)
                {
                    // Modified and Deleted rows only come from records already stored, so the
                    // record is looked up by its full key first.
                    StringBuilder wherestring = new StringBuilder();
                    wherestring.Append(IoCmi.CreatePrimarykeyString(m_ConstructionCode, nMaterialItemCode, dtProcessDate));

                    // recordSet[0] is read directly after this, so the code relies on the lookup
                    // finding the record whenever it returns true.
                    if (!IoCmi.SelectAction(wherestring.ToString(), ref recordSet, false))
                    {
                        MessageBox.Show("工事資材情報 登録確認に失敗しました。","登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // OutCmiRec receives the stored values as they were before this save,
                    // including the old RentCount that EntryMaterialInfo adds back to stock.
                    OutCmiRec.ConstructionCode = recordSet[0].ConstructionCode;
                    OutCmiRec.MaterialItemCode = recordSet[0].MaterialItemCode;
                    OutCmiRec.ProcessDate = recordSet[0].ProcessDate;
                    OutCmiRec.RentCount = recordSet[0].RentCount;
                    OutCmiRec.RepayCount = recordSet[0].RepayCount;
                    OutCmiRec.JunkCount = recordSet[0].JunkCount;
                    OutCmiRec.CompleteFlg = recordSet[0].CompleteFlg;

                    // Deletion removes the whole record found by the same key string used for the
                    // lookup.
                    if (objRowState == DataRowState.Deleted)
                    {
                        // 工事資材情報削除
                        if (!IoCmi.DeleteAction(wherestring.ToString(), false))
                        {
                            MessageBox.Show("工事資材情報 削除に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    else
                    {
                        // Only RentCount takes the new count from the grid; the key, returned
                        // count, junk count and complete flag are copied unchanged from the stored
                        // record.
                        objCMIRec.ConstructionCode = recordSet[0].ConstructionCode;
                        objCMIRec.MaterialItemCode = recordSet[0].MaterialItemCode;
                        objCMIRec.ProcessDate = recordSet[0].ProcessDate;
                        objCMIRec.RentCount = nMaterialCount;
                        objCMIRec.RepayCount = recordSet[0].RepayCount;
                        objCMIRec.JunkCount = recordSet[0].JunkCount;
                        objCMIRec.CompleteFlg = recordSet[0].CompleteFlg;
                        // 工事資材情報更新
                        if (!IoCmi.UpdateAction(wherestring.ToString(), objCMIRec, false))
                        {
                            MessageBox.Show("工事資材情報 更新に失敗しました。","登録エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 資材情報登録処理
        /// </summary>
        /// <param name="IoMi"></param>
        /// <param name="InCmiRec"></param>
        /// <param name="dtProcessDate"></param>
        /// <param name="objRowState"></param>
        /// <param name="CurRow"></param>
        /// <returns></returns>
        private bool EntryMaterialInfo (
              IOMaterialInfo IoMi
            , ConstructionMaterialInfo InCmiRec
            , DateTime dtProcessDate
            , DataRowState objRowState
            , DataGridViewRow CurRow)
        {
            try
            {
                // Adjusts the available count (RentCount) of the material stock record for the
                // item. The stored record is read, its four fields copied into a work object, the
                // count moved by the change, and the whole record written back under the same key.
                int nMaterialItemCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialItemCode].Value);
                int nMaterialCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialCount].Value);
                List<MaterialInfo> recordListMaterialInfo = new List<MaterialInfo>();                

                StringBuilder whereStringMaterialInfo = new StringBuilder();
                // The stock record key is the item code alone, so all constructions share one
                // available count per item.
                whereStringMaterialInfo.Append(IoMi.CreatePrimarykeyString(nMaterialItemCode));
                if ( !IoMi.SelectAction(whereStringMaterialInfo.ToString(), ref recordListMaterialInfo, false))
                {
                    MessageBox.Show("資材情報　登録確認に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // The first record found is used; MaterialCount and DeleteFlg are carried over
                // unchanged.
                MaterialInfo objWorkMI= new MaterialInfo();
                objWorkMI.MaterialItemCode = recordListMaterialInfo[0].MaterialItemCode;
                objWorkMI.MaterialCount = recordListMaterialInfo[0].MaterialCount;
                objWorkMI.RentCount = recordListMaterialInfo[0].RentCount;
                objWorkMI.DeleteFlg = recordListMaterialInfo[0].DeleteFlg;

                // Example: available 10 and a new lending of 3 leaves 7.
                if (objRowState == DataRowState.Added)
                {
                    objWorkMI.RentCount -= nMaterialCount;
                }
                else if (objRowState == DataRowState.Deleted
                      || objRowState == DataRowState.Modified)
                {
                    // The old lent amount from InCmiRec is returned first. Example: available 7,
                    // stored lending 3, new count 5 gives 7 + 3 - 5 = 5 for Modified; for Deleted
                    // only the return applies, giving 7 + 3 = 10.
                    objWorkMI.RentCount += InCmiRec.RentCount;

                    if (objRowState == DataRowState.Modified)
                    {
                        objWorkMI.RentCount -= nMaterialCount;
                    }
                }
                // Rows whose state is none of the three still write the unchanged copy back, but
                // ExecDataEntry only calls this for changed rows.
                if (!IoMi.UpdateAction(whereStringMaterialInfo.ToString(), objWorkMI, false))
                {
                    MessageBox.Show("資材情報　更新に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 資材履歴登録処理
        /// </summary>
        /// <param name="IoMri"></param>
        /// <param name="dtProcessDate"></param>
        /// <param name="objRowState"></param>
        /// <param name="CurRow"></param>
        /// <returns></returns>
        private bool EntryMaterialRecordInfo (
              IOMaterialRecordInfo IoMri
            , DateTime dtProcessDate
            , DataRowState objRowState
            , DataGridViewRow CurRow)
        {
            try
            {
                // Writes the lending history row for the item, construction and label date. Added
                // rows insert a row with the next sequence number; Modified rows update the
                // matching rental row; Deleted rows delete it.
                int nMaterialItemCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialItemCode].Value);
                int nMaterialCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialCount].Value);

                // MATERIAL RECORD INFO ADD
                List<MaterialRecordInfo> recordSetMRI = new List<MaterialRecordInfo>();
                // The record is filled with the values from the grid before the state is checked;
                // the update path below overrides only SeqNo, MaterialCount and CommentText.
                MaterialRecordInfo objMRIRec = new MaterialRecordInfo();
                objMRIRec.MaterialItemCode = nMaterialItemCode;
                objMRIRec.ProcessDate = dtProcessDate;
                objMRIRec.RecKind = (int)MaterialRecordInfo.RecKindDef.Rental;
                objMRIRec.ConstructionCode = m_ConstructionCode;
                objMRIRec.PersonCode = CommonMotions.LoginUserData.PersonCode;
                objMRIRec.MaterialCount = nMaterialCount;
                // Comes from the repay-plan cell, which DispFeildCheck has already required to be
                // a yyyy/MM/dd date after today.
                objMRIRec.RepayPlanDate = (CommonMotions.cnvDate(CurRow.Cells[(int)DispColumn.RepayPlanDate].Value));
                objMRIRec.CommentText = (CommonMotions.cnvString(CurRow.Cells[(int)DispColumn.CommentText].Value));

                // The base key is item code plus process date; the insert path uses it as is, the
                // update and delete paths add kind and construction below.
                StringBuilder sbwhereMRI = new StringBuilder();
                sbwhereMRI.Append(IoMri.CreatePrimarykeyString(nMaterialItemCode, dtProcessDate));

                if (objRowState == DataRowState.Added)
                {
                    // The new sequence number is one above the highest existing one for this item
                    // and date, counted across every kind and construction. Example: existing rows
                    // with 1 and 2 give 3.
                    objMRIRec.SeqNo = IoMri.SelectMaxMaterialRecordKeyCount(sbwhereMRI.ToString(), false) + 1;

                    if (objRowState == DataRowState.Added)
                    {
                        objMRIRec.RecKind = (int)MaterialRecordInfo.RecKindDef.Rental;
                    }

                    // A one-element list is inserted, as in EntryConstructionMaterialInfo.
                    recordSetMRI.Clear();
                    recordSetMRI.Add(objMRIRec);

                    if (!IoMri.InsertAction(recordSetMRI, false))
                    {
                        MessageBox.Show("資材履歴情報 更新に失敗しました。","登録エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
                        return false;
                    }
                }
                else if (objRowState == DataRowState.Modified 
                      || objRowState == DataRowState.Deleted)
                {
                    // Narrowing to rental rows of this construction leaves out returns, junk rows
                    // and other constructions on the same item and date.
                    sbwhereMRI.AppendFormat(" And RECKIND = {0} ",(int)MaterialRecordInfo.RecKindDef.Rental);
                    sbwhereMRI.AppendFormat(" And ConstructionCode = {0}", m_ConstructionCode);

                    // This value is replaced by recordSetMRI[0].SeqNo on the Modified path and not
                    // used on the Deleted path.
                    objMRIRec.SeqNo = IoMri.SelectMaxMaterialRecordKeyCount(sbwhereMRI.ToString(), false);

                    recordSetMRI.Clear();
                    // recordSetMRI[0] is read right after for Modified rows. The update and the
                    // delete both use the narrowed where string, so they act on every rental row
                    // of this construction, item and date, not on one sequence number.
                    if (!IoMri.SelectAction(sbwhereMRI.ToString(), ref recordSetMRI, false))
                    {
                        MessageBox.Show("資材履歴情報 登録確認に失敗しました。","登録エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
                        return false;
                    }

                    // 資材履歴情報の更新
                    if (objRowState == DataRowState.Modified)
                    {
                        // The history row keeps the sequence number found, and its count and
                        // comment take the grid values; the return date is also rewritten from the
                        // grid through objMRIRec.
                        objMRIRec.SeqNo = recordSetMRI[0].SeqNo;
                        objMRIRec.MaterialCount = nMaterialCount;
                        objMRIRec.CommentText = CommonMotions.cnvString(CurRow.Cells[(int)DispColumn.CommentText].Value);

                        if (!IoMri.UpdateAction(sbwhereMRI.ToString(), objMRIRec, false))
                        {
                            MessageBox.Show("資材履歴情報 更新に失敗しました。","登録エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    else if(objRowState == DataRowState.Deleted)
                    {
                        // 資材履歴情報の削除
                        if (!IoMri.DeleteAction(sbwhereMRI.ToString(), false))
                        {
                            MessageBox.Show("資材履歴情報 更新に失敗しました。","登録エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
/// <summary>
/// 返却予定日のフォーマット
/// 入力形式　→　初期表示値
/// 4桁数値　→　年付きスラッシュ表示
/// 1/1 →　1月 1日
/// </summary>
/// <param name="e"></param>
        private void FormatRepayPlanDate(DataGridViewCellEventArgs e)
        {
            try
            {
                // Turns a short repay-date entry into a full date in the current year. Four or
                // fewer digits are split after the second digit, so ABCD becomes year/AB/CD; text
                // of up to five characters is split at the slash and each part padded to two
                // digits. Anything else is left for the final date check.
                DataGridViewEX dgv = dgvMaster;
                string TmpAddr = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                // An empty cell is left as is; DispFeildCheck reports it later as missing.
                if (TmpAddr.Length == 0)
                {
                    return;
                }
                // The year always comes from the clock, so a month and day that lie earlier in the
                // year stay in the current year and then fail the after-today check in
                // DispFeildCheck.
                int nYear = DateTime.Now.Year;
                // The second argument of chkNumeric is passed as false; purely numeric entries
                // take this branch.
                if (CommonMotions.chkNumeric(TmpAddr, false))
                {
                    if (TmpAddr.ToString().Length <= 4)
                    {
                        // With three digits the split still happens after the second digit, so 315
                        // gives month part 31 and day part 05, which then goes to chkDate. An
                        // entry of a single digit makes Substring(0, 2) throw; the catch logs it
                        // and the typed value stays.
                        TmpAddr = nYear.ToString()
                                + "/" + CommonMotions.cnvInt(TmpAddr.Substring(0, 2)).ToString("00")
                                + "/" + CommonMotions.cnvInt(TmpAddr.Substring(2)).ToString("00");
                    }
                }
                else
                {
                    // Text without a slash makes IndexOf return -1, which makes Substring throw;
                    // the catch logs it and the typed value stays.
                    if (TmpAddr.ToString().Length <= 5)
                    {
                        TmpAddr = nYear.ToString()
                                + "/" + CommonMotions.cnvInt(TmpAddr.Substring(0, TmpAddr.IndexOf("/"))).ToString("00")
                                + "/" + CommonMotions.cnvInt(TmpAddr.Substring(TmpAddr.IndexOf("/") + 1)).ToString("00");
                    }
                }
                // A string that passes chkDate is written back as
                // DateTime.Parse(...).ToShortDateString(), so its final format follows the running
                // culture; DispFeildCheck accepts only YYYY/MM/DD.
                if (CommonMotions.chkDate(TmpAddr.ToString()))
                {
                    dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value =
                    DateTime.Parse(TmpAddr.ToString()).ToShortDateString();
                }
                else
                {
                    // A string that fails the date check empties the cell, and the missing-date
                    // check in DispFeildCheck then rejects the row.
                    dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

/// <summary>
/// 列ヘッダの背景色設定
/// </summary>
        private void SetGridColumnHeaderStyle()
        {
            try
            {
                // Called at the start of every grid load; the grid has EnableHeadersVisualStyles
                // off, so this back color is what shows in the headers.
                DataGridViewEX dgv = dgvMaster;
                for (int cnt = 0; cnt < dgv.ColumnCount; cnt++)
                {
                    dgvMaster.Columns[cnt].HeaderCell.Style.BackColor = Color.LightGray;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 表示順の振りなおし
        /// </summary>
        private void LineReNumbering()
        {
            // Visible rows get 1, 2, 3 and so on as strings; hidden rows, which are the ones
            // marked Deleted, get "0". Example: rows visible, hidden, visible are numbered 1, 0,
            // 2. Called after sorting, selection and release so numbers follow the current order.
            int row_count = 1;

            foreach (DataGridViewRow dgvRow in this.dgvMaster.Rows)
            {
                if (dgvRow.Visible)
                {
                    dgvRow.Cells[(int)DispColumn.DisplayOrder].Value = row_count++.ToString();
                }
                else
                {
                    dgvRow.Cells[(int)DispColumn.DisplayOrder].Value = "0";
                }
            }
        }
        /// <summary>
        /// グリッドデータ表示
        /// </summary>
        /// <returns></returns>
        private bool DispGridData()
        {
            // Rebuilds the grid from the database for m_ConstructionCode. Each query row becomes a
            // grid row in state Unchanged, rows from earlier days or with returns are locked, the
            // rows are sorted with RowComparer, repeated kind names are blanked, the rows are
            // numbered, and the buttons reset.
            IOConstructionMaterialInfo IoCmi = new IOConstructionMaterialInfo();
            ArrayList recordSet = new ArrayList();
            DataGridViewEX dgv = dgvMaster;
            // The handler is detached while cells are filled so loading does not mark rows
            // Modified or set m_bChengeAns; the finally block attaches it again on every path,
            // including the early false return.
            dgv.CellValueChanged -= new DataGridViewCellEventHandler(this.dgvMaster_CellValueChanged);
            try
            {
                // 列ヘッダの背景色設定
                SetGridColumnHeaderStyle();

                // Clearing the rows also drops any rows marked Added or Deleted that were not
                // saved.
                dgv.Rows.Clear();

                StringBuilder sbSql = new StringBuilder();

                // 資材情報
                sbSql.Append("Select");
                // The select list order is the DataColumn order, and the literal recordRow indexes
                // below depend on it.
                sbSql.AppendLine(" Mkm.MaterialKindCode");
                sbSql.AppendLine(", Mkm.MaterialKindName");
                sbSql.AppendLine(", Mkm.DisplayOrder");
                sbSql.AppendLine(", Mim.MaterialItemCode");
                sbSql.AppendLine(", Mim.MaterialItemName");
                sbSql.AppendLine(", Mim.DisplayOrder");
                // Column 6 is the stock record's available count, 0 when the item has no stock
                // record.
                sbSql.AppendLine(", ifnull(Mi.RentCount, 0) as RentCount");
                // Column 7 is the lent count of this construction-material record; it fills both
                // the current and the before-change count cells.
                sbSql.AppendLine(", Cmi.RENTCOUNT");
                // The return date and the process date are formatted as yyyy/MM/dd text, or an
                // empty string when null.
                sbSql.AppendLine(", ifnull(DATE_FORMAT(Mri.RepayPlanDate, '%Y/%m/%d'), '') as RepayPlanDate");
                sbSql.AppendLine(", ifnull(Mri.CommentText, '') as CommentText");

                // 工事工具情報
                sbSql.AppendLine(", ifnull(DATE_FORMAT(Cmi.PROCESSDATE, '%Y/%m/%d'), '') as ProcessDate");
                // Columns 11 to 13 are only used to decide whether a row is locked.
                sbSql.AppendLine(", Cmi.REPAYCOUNT");
                sbSql.AppendLine(", Cmi.JUNKCOUNT");
                sbSql.AppendLine(", Cmi.COMPLETEFLG ");
                // Left joins keep a lending record even when its stock, item or kind row is
                // missing; the kind join is nested inside the item join so a kind is only reached
                // through the lending item.
                sbSql.AppendLine(" From");
                sbSql.AppendLine(" ConstructionMaterialInfo as Cmi");
                sbSql.AppendLine(" left join MaterialInfo as Mi");
                sbSql.AppendLine("   on Mi.MaterialItemCode = Cmi.MaterialItemCode ");
                sbSql.AppendLine(" left join (MaterialItemMaster as Mim");
                sbSql.AppendLine("     left join MaterialKindMaster as Mkm");
                sbSql.AppendLine("       on Mim.MaterialKindCode = Mkm.MaterialKindCode");
                sbSql.AppendLine(" )");
                sbSql.AppendLine("   on Mim.MaterialItemCode = Cmi.MaterialItemCode ");
                // The history table is added as a comma join, so its conditions in the where
                // clause act like an inner join: a lending record with no matching rental history
                // row does not appear, and each matching rental history row adds one grid row.
                sbSql.AppendLine(", MaterialRecordInfo as Mri");

                // The construction code is formatted straight into the SQL text as a number.
                sbSql.AppendFormat(" where Cmi.CONSTRUCTIONCODE = {0} ", m_ConstructionCode);
                sbSql.AppendLine(" And Mri.CONSTRUCTIONCODE = Cmi.CONSTRUCTIONCODE");
                sbSql.AppendLine(" And Mri.MATERIALITEMCODE = Cmi.MATERIALITEMCODE");
                // DATE() on both sides matches history and lending on the same calendar day even
                // when their times differ.
                sbSql.AppendLine(" And DATE(Mri.PROCESSDATE) = DATE(Cmi.PROCESSDATE)");
                sbSql.AppendFormat(" And Mri.RECKIND = {0} ", (int)MaterialRecordInfo.RecKindDef.Rental);

                // 取得
                if (!IoCmi.ExecuteReader(sbSql.ToString(), ref recordSet, true))
                {
                    // A failed query returns false; the finally block still restores the event
                    // handler and closes the IO object.
                    return false;
                }
                int RowCount = 0;
                // Used to stop the grey-text loop at the last column.
                int ColumnCount = Enum.GetNames(typeof(DispColumn)).Length;

                // データ反映
                foreach (object[] recordRow in recordSet)
                {
                    // Rows.Add returns the index of the new row, which is used straight away to
                    // fetch it.
                    RowCount = dgv.Rows.Add();
                    DataGridViewRow linDetail = dgv.Rows[RowCount];

                    // Every loaded row starts Unchanged; only later edits, selection or release
                    // change it.
                    linDetail.Cells[(int)DispColumn.RowState].Value = DataRowState.Unchanged;
                    linDetail.Cells[(int)DispColumn.MaterialKindCode].Value = CommonMotions.cnvInt(recordRow[0]);
                    linDetail.Cells[(int)DispColumn.MaterialKindName].Value = CommonMotions.cnvString(recordRow[1]);
                    // The kind name is also kept in the tooltip because the value may be blanked
                    // below for repeated kinds; the blanking, MaterialSelectProc,
                    // MaterialReleaseProc and MaterialHistoryProc all read the name back from the
                    // tooltip.
                    linDetail.Cells[(int)DispColumn.MaterialKindName].ToolTipText = CommonMotions.cnvString(recordRow[1]);
                    linDetail.Cells[(int)DispColumn.MaterialKindDisplayOrder].Value = CommonMotions.cnvInt(recordRow[2]);
                    linDetail.Cells[(int)DispColumn.MaterialItemCode].Value = CommonMotions.cnvInt(recordRow[3]);
                    linDetail.Cells[(int)DispColumn.MaterialItemName].Value = CommonMotions.cnvString(recordRow[4]);
                    linDetail.Cells[(int)DispColumn.MaterialItemDisplayOrder].Value = CommonMotions.cnvInt(recordRow[5]);
                    linDetail.Cells[(int)DispColumn.RentCount].Value = CommonMotions.cnvInt(recordRow[6]);
                    // The before-change copy lets DispFeildCheck check only the extra amount
                    // against stock. Example: lent 3, raised to 5, needs 2 more available.
                    linDetail.Cells[(int)DispColumn.MaterialCount].Value = CommonMotions.cnvInt(recordRow[7]);
                    linDetail.Cells[(int)DispColumn.MaterialCountBefore].Value = CommonMotions.cnvInt(recordRow[7]);
                    // recordRow[10] is the process date and recordRow[8] the repay date; the
                    // DataColumn order is ProcessDate at 10 and RepayPlanDate at 8, which is why
                    // the indexes here do not follow the cell order.
                    linDetail.Cells[(int)DispColumn.ProcessDate].Value = CommonMotions.cnvString(recordRow[10]);
                    linDetail.Cells[(int)DispColumn.RepayPlanDate].Value = CommonMotions.cnvString(recordRow[8]);
                    linDetail.Cells[(int)DispColumn.CommentText].Value = CommonMotions.cnvString(recordRow[9]);
                    // Stored rows never allow the return date to be edited here; only rows added
                    // by MaterialSelectProc make it editable.
                    linDetail.Cells[(int)DispColumn.RepayPlanDate].ReadOnly = true;

                    //非活性制御
                    //貸出の実行日が当日以外は、行を非活性（灰色）
                    //　→　グレー表示で変更不可
                    if (CommonMotions.cnvDate(recordRow[10].ToString()) != DateTime.Now.Date)
                    {
                        // A row lent on another day cannot have its count or comment changed, and
                        // its text from column 5 on is drawn grey; the string date from
                        // recordRow[10] is converted before comparing with today.
                        linDetail.Cells[(int)DispColumn.MaterialCount].ReadOnly = true;
                        linDetail.Cells[(int)DispColumn.CommentText].ReadOnly = true;

                        //セルごとだと以下
                        for (int cnt = 5; cnt < ColumnCount; cnt++)
                        {
                            // cnt starts at 5, the item code column, and runs through the comment
                            // column at ColumnCount - 1, so the kind columns keep their color.
                            linDetail.Cells[cnt].Style.ForeColor = Color.Gray;
                        }

                    }
                    //一部でも返却・破棄が行われていた場合は、貸出資材削除されているものとみなす。
                    //　→　変更不可
                    else if (CommonMotions.cnvInt(recordRow[11]) > 0 
                          || CommonMotions.cnvInt(recordRow[12]) > 0 
                          || CommonMotions.cnvInt(recordRow[13]) == 1)
                    {
                        // A row from today with any returned or junked count, or with the complete
                        // flag at 1, is locked the same way but not greyed.
                        linDetail.Cells[(int)DispColumn.MaterialCount].ReadOnly = true;
                        linDetail.Cells[(int)DispColumn.CommentText].ReadOnly = true;
                    }
                }

                // RowComparer sorts by kind display order, then newest process date first, then
                // item display order.
                this.dgvMaster.Sort(new RowComparer());

                //表示順設定
                RowCount = 0;
                foreach (DataGridViewRow dataRow in this.dgvMaster.Rows)
                {
                    // After sorting, a row whose kind equals the previous row's kind shows a blank
                    // kind name, so each kind is written once at the head of its group. The
                    // comparison uses the previous row's tooltip, which is never blanked, so the
                    // chain works across a whole group.
                    string TmpCode = CommonMotions.cnvString(dataRow.Cells[(int)DispColumn.MaterialKindName].Value);
                    if (RowCount != 0)
                    {

                        // Row 0 is skipped by the RowCount check; every other row is compared with
                        // the row just above it.
                        if (TmpCode.Equals(dgvMaster.Rows[RowCount - 1].Cells[(int)DispColumn.MaterialKindName].ToolTipText))
                        {
                            dgvMaster.Rows[RowCount].Cells[(int)DispColumn.MaterialKindName].Value = "";
                            dgvMaster.Rows[RowCount].Cells[(int)DispColumn.MaterialKindName].ToolTipText = TmpCode;
                        }
                    }
                    RowCount++;
                }

                // Numbering runs after the sort so numbers follow the displayed order.
                LineReNumbering();


                //ボタン制御
                setButtonEnable();
                // Called without a row, setButtonEnable disables both the release and the history
                // buttons until a cell is clicked.
                m_bChengeAns = false;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IoCmi.close();
                IoCmi = null;
                // Attaching in the finally means the handler is attached exactly once after each
                // load, since it was removed once at the start.
                dgv.CellValueChanged += new DataGridViewCellEventHandler(this.dgvMaster_CellValueChanged);
            }
            return true;
        }

        /// <summary>
        /// 画面ボタンの表示制御
        /// </summary>
        /// <param name="Parent"></param>
        private void ButtonVisble(Control Parent)
        {
            //ダイアログ起動の場合
            bool Check = true;
            // In dialog mode every button that is a direct child of Parent, except btnEnd, is
            // hidden; buttons inside the group boxes are children of those boxes and so are not
            // visited by this loop.
            if (m_DialogFlg == true)
            {
                Check = false;
            }
            else
            {
                Check = true;
            }

            // The type test is exact, so only controls whose type is Button itself are hidden, not
            // subclasses.
            foreach (Control itm in Parent.Controls)
            {
                if (itm.GetType().Equals(typeof(Button)))
                {
                    if (itm.Name.ToString() != btnEnd.Name.ToString())
                    {
                        itm.Visible = Check;
                    }
                }
            }
            // Dialog mode also makes the whole grid read-only, in addition to the per-cell locks
            // set by DispGridData.
            dgvMaster.ReadOnly = m_DialogFlg;
        }
        /// <summary>
        /// 登録前データチェック
        /// </summary>
        /// <returns></returns>
        private bool DispFeildCheck()
        {
            // Validates every row that is not Unchanged, colors each failing cell, and shows one
            // warning. objResult is the AND of all rows, while Msg keeps only the message of the
            // last failing check, so with several errors the dialog names just one of them.
            bool objResult = true;
            bool blnResult = true;
            string Msg = "";

            IOMaterialInfo IomaterialInfo = new IOMaterialInfo();
            List<MaterialInfo> recordSet = new List<MaterialInfo>();
            try
            {
                StringBuilder strWork = new StringBuilder();
                // Hidden rows are visited, so Deleted rows go through the same field checks; only
                // the stock check below leaves them out.
                foreach (DataGridViewRow CurRow in dgvMaster.Rows)
                {
                    // The RowState cell must hold a DataRowState for this cast.
                    if ((DataRowState)CurRow.Cells[(int)DispColumn.RowState].Value != DataRowState.Unchanged)
                    {
                        // The count, repay-date and comment cells are reset first with true and
                        // colored with false only when a check fails, so earlier error colors
                        // disappear once corrected.
                        CommonMotions.chgBackColor(CurRow.Cells[(int)DispColumn.MaterialCount], true, false);
                        CommonMotions.chgBackColor(CurRow.Cells[(int)DispColumn.RepayPlanDate], true, false);
                        CommonMotions.chgBackColor(CurRow.Cells[(int)DispColumn.CommentText], true, false);

                        blnResult = true;
                        // A count that converts below 1, including a new row left at 0, fails.
                        if (CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialCount].Value) < 1)
                        {
                            blnResult = false;
                            Msg = "貸出数が入力されていません。";
                            CommonMotions.chgBackColor(CurRow.Cells[(int)DispColumn.MaterialCount], false, false);
                        }

                        // 数字以外の入力チェック
                        var regex = new Regex("^[0-9]+$");

                        // The pattern allows digits only, so signs, spaces and decimal points
                        // fail; a value such as 0 passes this pattern but has already failed the
                        // check above.
                        if (!regex.Match(CurRow.Cells[(int)DispColumn.MaterialCount].Value.ToString()).Success)
                        {
                            blnResult = false;
                            Msg = "１以上の整数を入力してください。";
                            CommonMotions.chgBackColor(CurRow.Cells[(int)DispColumn.MaterialCount], false, false);
                        }

                        // 返却予定日の入力チェック
                        if (CommonMotions.cnvString(CurRow.Cells[(int)DispColumn.RepayPlanDate].Value).Length == 0)
                        {
                            // An empty date records its own message but also fails the pattern
                            // below, which then replaces Msg with the format message.
                            blnResult = false;
                            Msg = "データが入力されていません、確認してください。";
                            CommonMotions.chgBackColor(CurRow.Cells[(int)DispColumn.RepayPlanDate], false, false);
                        }
                        // The pattern checks the shape YYYY/MM/DD with month 01 to 12 and day 01
                        // to 31; TryParse below then rejects impossible days such as day 31 in a
                        // 30-day month.
                        var regexDate = new Regex(@"^(\d{4})/(0[1-9]|1[0-2])/(0[1-9]|[12][0-9]|3[01])$");

                        if (!regexDate.Match(CommonMotions.cnvString(CurRow.Cells[(int)DispColumn.RepayPlanDate].Value)).Success)
                        {
                            blnResult = false;
                            Msg = "日付のフォーマットが不正です。(YYYY/MM/DD形式で入力してください)";
                            CommonMotions.chgBackColor(CurRow.Cells[(int)DispColumn.RepayPlanDate], false, false);
                        }
                        else
                        {
                            DateTime dtWork;
                            // Parsing uses the current culture; a string that fits the pattern but
                            // not the calendar fails here.
                            if (!DateTime.TryParse(CommonMotions.cnvString(CurRow.Cells[(int)DispColumn.RepayPlanDate].Value), out dtWork))
                            {
                                blnResult = false;
                                Msg = "日付のフォーマットが不正です。";
                                CommonMotions.chgBackColor(CurRow.Cells[(int)DispColumn.RepayPlanDate], false, false);
                            }
                            //現在日付以前は登録不可とする。
                            else if(dtWork.Date <= DateTime.Now.Date)
                            {
                                // The comparison is <=, so today itself is rejected and the
                                // earliest allowed return date is tomorrow.
                                blnResult = false;
                                Msg = "返却予定日には、当日以前は設定できません。";
                                CommonMotions.chgBackColor(CurRow.Cells[(int)DispColumn.RepayPlanDate], false, false);
                            }
                        }


                        //コメント列
                        if (CommonMotions.cnvString(CurRow.Cells[(int)DispColumn.CommentText].Value) != ""
                         && System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(
                                 CommonMotions.cnvString(CurRow.Cells[(int)DispColumn.CommentText].Value)) > 80)
                        {
                            // The limit counts Shift_JIS bytes, so full-width characters count
                            // twice: 40 full-width characters (80 bytes) pass and 41 fail.
                            blnResult = false;
                            Msg = "入力エラーがあります、確認してください。";
                            CommonMotions.chgBackColor(CurRow.Cells[(int)DispColumn.CommentText], false, false);
                        }

                        //割り当て可能数を超えていないか確認
                        strWork.Clear();
                        // Reads the stock record of the row's item; recordSet[0] is then read
                        // without checking the result of SelectAction.
                        strWork.Append(IomaterialInfo.CreatePrimarykeyString(CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialItemCode].Value)));
                        recordSet.Clear();
                        IomaterialInfo.SelectAction(strWork.ToString(), ref recordSet, true);
                        // Only the increase over the stored count is checked against stock.
                        // Example: available 2, before 3, new 5 needs 2 and passes; new 6 needs 3
                        // and fails. Added rows have no before value set, so their whole count is
                        // checked.
                        if ((DataRowState)CurRow.Cells[(int)DispColumn.RowState].Value != DataRowState.Deleted
                         && recordSet[0].RentCount < CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialCount].Value)
                                                   - CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialCountBefore].Value))
                        {
                            blnResult = false;
                            CommonMotions.chgBackColor(CurRow.Cells[(int)DispColumn.MaterialCount], false, false);
                            Msg = "割当可能数を超えて、資材の予約できません。";
                            // On failure the displayed available count is refreshed with the fresh
                            // stock value so the user sees what can still be lent.
                            CurRow.Cells[(int)DispColumn.RentCount].Value = recordSet[0].RentCount;
                        }
                        // Later rows are still checked after a failure, so every failing cell gets
                        // colored in one pass.
                        objResult &= blnResult;
                    }
                }
                //入力エラーがあった場合は、終了する
                if (!objResult)
                {
                    // The warning shows only the last recorded message.
                    MessageBox.Show(Msg, "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return objResult;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                IomaterialInfo.close();
                IomaterialInfo = null;
            }
        }

        /// <summary>
        /// ボタン引数を判定しコントロールを制御（活性・非活性）
        /// </summary>
        /// <param name="CurRow"></param>
        private void setButtonEnable(DataGridViewRow CurRow = null)
        {
            try
            {
                // Both buttons start disabled. History is enabled for any given row; release is
                // enabled only when that row's process date is today, matching the rule that only
                // today's lending can be released.
                btnMaterialRelease.Enabled = false;
                btnMaterialHistory.Enabled = false;
                // A null row, as passed after a reload or a release, leaves both buttons disabled.
                if (CurRow == null)
                {
                    return;
                }

                //ボタン制御
                btnMaterialHistory.Enabled = true;

                // 処理日が当日
                DateTime workDatetime = CommonMotions.cnvDate(CurRow.Cells[(int)DispColumn.ProcessDate].Value);

                // The row's ProcessDate cell is text; cnvDate turns it into a date and only its
                // date part is compared with today.
                if (DateTime.Now.Date != workDatetime.Date)
                {
                    return;
                }

                btnMaterialRelease.Enabled = true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }




        
        /// <summary>
        /// 資材選択ボタン押下時の処理
        /// </summary>
        private void MaterialSelectProc()
        {
            // Opens the material selection dialog modally, passing the items already on screen as
            // exclusions. On OK each returned item not yet listed for today is added as an Added
            // row, the grid is re-sorted, kind names and numbers are reset, and the change flag is
            // set. The dialog is disposed in the finally.
            FrmMaterialSelect frmSub = new FrmMaterialSelect();

            try
            {
                // 資材品目マスタの抽出条件を作成する

                List<MaterialItemMaster> objMaterialItem = new List<MaterialItemMaster>();

                // グリッドビューから種類ID、品目IDを抽出する
                int nKindCode;
                int nItemCode;

                // Only rows with both codes set and an editable count are passed as exclusions, so
                // locked rows from other days or with returns do not stop the same item being lent
                // again today.
                foreach (DataGridViewRow row in dgvMaster.Rows)
                {
                    nKindCode = CommonMotions.cnvInt(row.Cells[(int)DispColumn.MaterialKindCode].Value);
                    nItemCode = CommonMotions.cnvInt(row.Cells[(int)DispColumn.MaterialItemCode].Value);

                    // 種類ID、品目IDが、「0」の場合は、対象外とする。または、該当セルが読み取り専用の場合も、対象外とする。
                    if (nKindCode != 0 && nItemCode != 0 && !row.Cells[(int)DispColumn.MaterialCount].ReadOnly)
                    {
                        // Each exclusion carries just the kind and item codes.
                        MaterialItemMaster mim = new MaterialItemMaster();
                        mim.MaterialKindCode = nKindCode;
                        mim.MaterialItemCode = nItemCode;

                        objMaterialItem.Add(mim);
                    }
                }

                // 資材選択画面に、対象外データを渡す。
                frmSub.MaterialItemNames = objMaterialItem;

                // 資材選択画面を立ち上げる
                frmSub.ShowDialog();

                // [OK]ボタン押下時、選択したデータをグリッドビューに表示する
                if (frmSub.EndButton == DialogResult.OK)
                {
                    // グリッドビューから、種類ID、項目IDを取り出す。
                    DataGridViewEX dgv = dgvMaster;
                    // The dialog returns three parallel lists: items, their kinds and their
                    // available counts, all indexed by nCnt.
                    List<MaterialItemMaster> objSelectedMaterialItem = frmSub.MaterialItemNames;
                    List<MaterialKindMaster> objSelectedMaterialKind = frmSub.MaterialKindNames;
                    List<Int32> objSelectedMaterialCount = frmSub.MaterialItemCount;

                    // nCnt advances for every returned item, added or not, so it stays aligned
                    // with the three lists.
                    int nCnt = 0;
                    int nRow = 0;

                    foreach (MaterialItemMaster item in objSelectedMaterialItem)
                    {
                        // An item is added only when no row, hidden ones included, has the same
                        // kind, item and process date; the date is compared as text with the
                        // label, and loaded rows use the same yyyy/MM/dd format, so one row per
                        // item per day is kept.
                        if (dgv.Rows.Cast<DataGridViewRow>().Where(
                            x => CommonMotions.cnvInt(x.Cells[(int)DispColumn.MaterialKindCode].Value) == objSelectedMaterialKind[nCnt].MaterialKindCode
                         && CommonMotions.cnvInt(x.Cells[(int)DispColumn.MaterialItemCode].Value) == item.MaterialItemCode
                         && CommonMotions.cnvString(x.Cells[(int)DispColumn.ProcessDate].Value) == this.lblProcessDate.Text).ToArray().Count() < 1)
                        {
                            // The new row's index from Rows.Add is used for every cell below.
                            nRow = dgv.Rows.Add();
                            dgv.Rows[nRow].Cells[(int)DispColumn.RowState].Value = DataRowState.Added;
                            dgv.Rows[nRow].Cells[(int)DispColumn.MaterialKindCode].Value = objSelectedMaterialKind[nCnt].MaterialKindCode;
                            dgv.Rows[nRow].Cells[(int)DispColumn.MaterialKindName].Value = objSelectedMaterialKind[nCnt].MaterialKindName;
                            dgv.Rows[nRow].Cells[(int)DispColumn.MaterialKindName].ToolTipText = objSelectedMaterialKind[nCnt].MaterialKindName;
                            dgv.Rows[nRow].Cells[(int)DispColumn.MaterialKindDisplayOrder].Value = objSelectedMaterialKind[nCnt].DisplayOrder;
                            dgv.Rows[nRow].Cells[(int)DispColumn.MaterialItemCode].Value = item.MaterialItemCode;
                            dgv.Rows[nRow].Cells[(int)DispColumn.MaterialItemName].Value = item.MaterialItemName;
                            dgv.Rows[nRow].Cells[(int)DispColumn.MaterialItemDisplayOrder].Value = item.DisplayOrder;
                            // The count starts at 0; DispFeildCheck rejects it until the user
                            // enters at least 1.
                            dgv.Rows[nRow].Cells[(int)DispColumn.MaterialCount].Value = 0;
                            // The available count shown comes from the selection dialog, not a
                            // fresh stock read.
                            dgv.Rows[nRow].Cells[(int)DispColumn.RentCount].Value = objSelectedMaterialCount[nCnt];
                            // New rows are the only rows whose return date can be typed on this
                            // screen.
                            dgv.Rows[nRow].Cells[(int)DispColumn.RepayPlanDate].ReadOnly = false;
                            // The process date is the label's text, so
                            // EntryConstructionMaterialInfo and the duplicate test above work with
                            // the same date.
                            dgv.Rows[nRow].Cells[(int)DispColumn.ProcessDate].Value = this.lblProcessDate.Text;
                        }
                        nCnt++;
                    }

                    // New rows are placed among existing ones by kind order, date and item order.
                    this.dgvMaster.Sort(new RowComparer());

                    // 表示順設定
                    for (int CurRow = dgvMaster.Rows.Count - 1; CurRow >= 0; CurRow--)
                    {
                        // Index 3 is the MaterialKindName column. The loop runs from the last row
                        // up, comparing each row with the one above through the tooltips, which
                        // hold the kind name even on blanked rows.
                        string TmpCode = CommonMotions.cnvString(dgvMaster.Rows[CurRow].Cells[3].ToolTipText);
                        // A row shows its kind name again when it is the first row, when the row
                        // above is hidden, or when the kind differs; otherwise its name is
                        // blanked.
                        if ((CurRow - 1) >= 0 && dgvMaster.Rows[CurRow - 1].Visible && TmpCode.Equals(dgvMaster.Rows[CurRow - 1].Cells[3].ToolTipText))
                        {
                            dgvMaster.Rows[CurRow].Cells[(int)DispColumn.MaterialKindName].Value = "";
                            dgvMaster.Rows[CurRow].Cells[3].ToolTipText = TmpCode;
                        }
                        else
                        {
                            dgvMaster.Rows[CurRow].Cells[(int)DispColumn.MaterialKindName].Value = TmpCode;
                        }
                    }

                    LineReNumbering();

                    // The flag is set even when every returned item was already listed and no row
                    // was added.
                    m_bChengeAns = true;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                frmSub.Dispose();
                frmSub = null;
            }
        }

        /// <summary>
        /// 資材履歴ボタン押下時の処理
        /// </summary>
        private void MaterialHistoryProc()
        {
            // Opens the history dialog for the current row's item, passing kind name, item code
            // and name, plus stock total and available count when a stock record exists. The
            // dialog and IO object are disposed and closed in the finally.
            FrmMaterialHistory frmSub = new FrmMaterialHistory();
            IOMaterialInfo IoMaterialInfo = new IOMaterialInfo();
            try
            {
                // 資材項目の資材数と割当可能数の取得
                List<MaterialInfo> rtnRec = new List<MaterialInfo>();
                StringBuilder sbWhere = new StringBuilder();
                // The history button is only enabled after a cell click gave setButtonEnable a
                // row, so CurrentRow is expected to be set here.
                sbWhere.AppendFormat(" Where MaterialItemCode = {0}", CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispColumn.MaterialItemCode].Value));
                IoMaterialInfo.SelectAction(sbWhere.ToString(), ref rtnRec, true);

                // The kind name is taken from the tooltip because the visible cell may be blank
                // for rows under the head of a kind group.
                frmSub.MaterialType = CommonMotions.cnvString(dgvMaster.CurrentRow.Cells[(int)DispColumn.MaterialKindName].ToolTipText);
                frmSub.MaterialItemCode = CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispColumn.MaterialItemCode].Value);
                frmSub.MaterialItem = CommonMotions.cnvString(dgvMaster.CurrentRow.Cells[(int)DispColumn.MaterialItemName].Value);

                // Without a stock record the count properties are not set.
                if(rtnRec.Count > 0)
                {
                    frmSub.MaterialCount = CommonMotions.cnvString(rtnRec[0].MaterialCount);
                    frmSub.MaterialAssignableCount = CommonMotions.cnvString(rtnRec[0].RentCount);
                }

                frmSub.ShowDialog();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                frmSub.Dispose();
                frmSub = null;
                IoMaterialInfo.close();
                IoMaterialInfo = null;
            }
        }

        /// <summary>
        /// 貸出資材削除ボタン押下時の処理
        /// </summary>
        private void MaterialReleaseProc()
        {
            // Marks the current row for release. A row with returns or junk already recorded
            // cannot be released. A row without a stored record is removed from the grid outright;
            // a stored one is hidden and marked Deleted so ExecDataEntry deletes it on save.
            IOConstructionMaterialInfo IoCmi = new IOConstructionMaterialInfo();
            try
            {
                var dgv = dgvMaster;
                var CurRow = dgv.CurrentRow;
                // No current row means nothing to release.
                if (CurRow == null)
                {
                    return;
                }

                // 処理日
                DateTime dtProcessDate = CommonMotions.cnvDate(CurRow.Cells[(int)DispColumn.ProcessDate].Value);

                // The lookup uses the row's own process date and item code, unlike the save, which
                // uses the label date.
                int nMaterialItemCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialItemCode].Value);
  
                // 工事資材情報
                // 削除出来るのは当日データのみとする
                List<ConstructionMaterialInfo> recordSet = new List<ConstructionMaterialInfo>();

                StringBuilder sbWhere = new StringBuilder();
                sbWhere.AppendFormat(" Where ConstructionCode = {0}",m_ConstructionCode);
                sbWhere.AppendFormat(" And MaterialItemCode = {0} ", nMaterialItemCode);
                // The date is passed to STR_TO_DATE with a '%Y/%m/%d' format, so ToShortDateString
                // must give yyyy/MM/dd for the match to work.
                sbWhere.AppendFormat(" And DATE(ProcessDate) = STR_TO_DATE('{0}', '%Y/%m/%d') ", dtProcessDate.ToShortDateString());
                IoCmi.SelectAction(sbWhere.ToString(), ref recordSet, true);
                // Release is allowed when no record exists or when the record's returned and
                // junked counts are both 0; the complete flag is not looked at here.
                bool Chk = false;
                if (recordSet.Count == 0)
                {
                    Chk = true;
                }
                else if(recordSet[0].RepayCount == 0 && recordSet[0].JunkCount == 0)
                {
                    Chk = true;
                }
                if(!Chk)
                {
                    MessageBox.Show("返却・破棄済みの資材は解除できません。","解除エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return;
                }

                // 種類説明を移動先のデータに持たせる
                string TmpCode = CommonMotions.cnvString(CurRow.Cells[(int)DispColumn.MaterialKindName].Value);
                // If this row shows the kind name and the next row has the same kind, the name
                // moves down so the group heading survives the removal or hiding of this row.
                int RowCount = CurRow.Index + 1;

                // A blank kind name means this row is not the head of its group and nothing moves;
                // the last row has no next row to receive it.
                if (TmpCode.Length > 0 && RowCount < dgv.RowCount)
                {
                    int CP = CommonMotions.cnvInt(dgv.Rows[RowCount].Cells[(int)DispColumn.MaterialKindCode].Value);
                    int DP = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.MaterialKindCode].Value);
                    if (CP == DP)
                    {
                        dgv.Rows[RowCount].Cells[(int)DispColumn.MaterialKindName].Value = TmpCode;
                        dgv.Rows[RowCount].Cells[(int)DispColumn.MaterialKindName].ToolTipText = TmpCode;
                    }
                }

                // The index is kept before removal because the row object leaves the collection.
                int delIdx = CurRow.Index;
                if (recordSet.Count == 0)
                {
                    // An unsaved Added row has nothing in the database, so it simply disappears.
                    dgv.Rows.RemoveAt(delIdx);
                }
                else
                {
                    // The row stays in the collection so ExecDataEntry and GetChangeRowCount still
                    // see it; LineReNumbering gives it 0.
                    CurRow.Visible = false;
                    CurRow.Cells[(int)DispColumn.RowState].Value = DataRowState.Deleted;
                }
                LineReNumbering();

                m_bChengeAns = true;

                // Called without a row, both buttons are disabled until the next cell click.
                setButtonEnable();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IoCmi.close();
                IoCmi = null;
            }
        }

        /// <summary>
        /// Counts rows whose RowState is not Unchanged, hidden Deleted rows included;
        /// btnDataEntry_Click returns quietly when it is 0. An exception is logged and the count so
        /// far (0) returned.
        /// </summary>
        private int GetChangeRowCount()
        {
            int nRowCount = 0;

            try
            {
                nRowCount = dgvMaster.Rows.Cast<DataGridViewRow>().Where(
                    x => DataRowState.Unchanged != (DataRowState)x.Cells[(int)DispColumn.RowState].Value).ToArray().Count();
                return nRowCount;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return nRowCount;
            }
        }
        #endregion

        #region - 行ソートクラス -

        /// <summary>
        /// データグリッドビューの行をソートする
        /// </summary>
        private class RowComparer : System.Collections.IComparer
        {
            /// <summary>
            /// Always 1, so the comparison result is returned unchanged.
            /// </summary>
            private static int sortOrderModifier = 1;
            public RowComparer()
            {
            }

            //デフォルトの並び順を資材項目表示用、家具を作成日の降順に
            public int Compare(Object x, Object y)
            {
                // Sorts by kind display order ascending, then process date descending, then item
                // display order ascending. Example: two rows of the same kind dated yesterday and
                // today put today's first; two of the same kind and day order by item.
                DataGridViewRow DataGridViewRow1 = (DataGridViewRow)x;
                DataGridViewRow DataGridViewRow2 = (DataGridViewRow)y;

                // 1st SORT ORDER
                int compareResult = Decimal.Compare(
                    CommonMotions.cnvDecimal(DataGridViewRow1.Cells[(int)DispColumn.MaterialKindDisplayOrder].Value),
                    CommonMotions.cnvDecimal(DataGridViewRow2.Cells[(int)DispColumn.MaterialKindDisplayOrder].Value));

                // 2nd SORT ORDER
                if (compareResult == 0)
                {
                    // Row 2 is passed first here, which reverses the order so the newer date sorts
                    // first.
                    compareResult = DateTime.Compare(
                        CommonMotions.cnvDate(DataGridViewRow2.Cells[(int)DispColumn.ProcessDate].Value),
                        CommonMotions.cnvDate(DataGridViewRow1.Cells[(int)DispColumn.ProcessDate].Value));
                }

                // 3rd SORT ORDER
                if (compareResult == 0)
                {
                    // Display orders are compared as decimals after conversion, so rows with
                    // missing orders compare by whatever cnvDecimal returns for them.
                    compareResult = Decimal.Compare(
                        CommonMotions.cnvDecimal(DataGridViewRow1.Cells[(int)DispColumn.MaterialItemDisplayOrder].Value),
                        CommonMotions.cnvDecimal(DataGridViewRow2.Cells[(int)DispColumn.MaterialItemDisplayOrder].Value));
                }

                // Zero leaves the rows in the order the sort algorithm gives them.
                return (compareResult * sortOrderModifier);
            }
        }

        #endregion

        #region - イベント定義 -

        /// <summary>
        /// CellEnterイベント
        /// </summary>
        private void dgvMaster_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Starts editing as soon as an editable cell gets focus, switching the IME on for the
            // comment column and off for the other columns.
            try
            {
                if (this.ActiveControl == null)
                {
                    return;
                }

                // When focus is elsewhere, such as during loading or after a button click, cells
                // entered by code do not start editing.
                if (!this.ActiveControl.GetType().Equals(typeof(DataGridViewEX)))
                {
                    return;
                }

                DataGridViewEX dgv = (DataGridViewEX)sender;

                // Read-only cells, including the locked rows and the repay date of stored rows,
                // are left alone.
                if (dgv.CurrentCell.ReadOnly)
                {
                    return;
                }

                int nColumnNo = e.ColumnIndex;

                // コメント欄はIMEをONにする
                if (nColumnNo == (int)DispColumn.CommentText)
                {
                    dgv.ImeMode = ImeMode.On;
                }
                else
                {
                    dgv.ImeMode = ImeMode.Disable;
                }

                // BeginEdit(true) selects the whole cell content so typing replaces it.
                dgv.BeginEdit(true);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// FormClosingイベント
        /// </summary>
        private void FrmMaterialReserveEntry_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // When m_EndButton is set, closing skips both the unsaved-changes prompt and
                // BackProcess.
                if (m_EndButton)
                {
                    return;
                }
                //終了時
                if (m_bChengeAns)
                {
                    // With unsaved changes the user can cancel the close; answering Yes closes
                    // without saving.
                    if (MessageBox.Show(
                       "データに変更があります、登録せずに終了してよろしいでしょうか？",
                       "終了確認",
                       MessageBoxButtons.YesNo,
                       MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // The navigation paths clear this flag before closing, so BackProcess only runs on
                // an ordinary close.
                if(m_CloseingProcessOn)
                {
                    ClsExcute.BackProcess();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }

        /// <summary>
        /// ＥＮＤボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, so the unsaved-changes prompt still applies.
            this.Close();
        }
        #endregion

        /// <summary>
        /// 他の画面へボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOtherProc_Click(object sender, EventArgs e)
        {
            try
            {
                // With unsaved changes the user is taken through the full save first; if the save
                // is cancelled or fails the menu is still shown.
                if(m_bChengeAns)
                {
                    DataEntryProcess();
                }
                // The negative height places the menu so it opens above button6 instead of
                // covering it.
                int w = m_ProcessContextMenuStrip.Height * -1;
                m_ProcessContextMenuStrip.Show(button6, new Point(0, w));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Loadイベント
        /// </summary>
        private void FrmMaterialReserveEntry_Load(object sender, EventArgs e)
        {
            // A form opened without a construction code closes immediately. The steps that follow
            // run in order: column visibility, header record, screen data, button visibility, then
            // the menu, which needs the construction code and header flags.
            if (m_ConstructionCode == 0)
            {
                this.Close();
                return;
            }
            // Only the register button is disabled; rows can still be edited but not saved.
            if (m_EditLock)
            {
                btnDataEntry.Enabled = false;
            }
            // 表示列、列位置の制御
            InitDisplayStyle();

            // 工事基本情報取得
            GetBaseInfoData();

            // 画面データ取得
            InitDataLoad();

            // ボタン表示制御（ダイアログ使用時は、他画面移行ボタンは表示しない）
            ButtonVisble(this);

            // Builds the other-screens menu shown by button6.
            CreateProcessContextMenu(m_SubForm);
        }

        /// <summary>
        /// Shownイベント
        /// </summary>
        private void FrmMaterialReserveEntry_Shown(object sender, EventArgs e)
        {
            // In dialog mode the window is made 40 pixels narrower.
            if (m_DialogFlg)
            {
                this.SetBounds(this.Left, this.Top, this.Width - 40, this.Height, BoundsSpecified.Width);
            }
            // MaximizedBounds is set to the window's current bounds.
            this.MaximizedBounds = new Rectangle(this.Left, this.Top, this.Width, this.Height);
            // Header height is locked after the first display so the user cannot drag it.
            dgvMaster.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        }

        /// <summary>
        /// CellBeginEditイベント
        /// </summary>
        private void dgvMaster_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // The local dgvMaster shadows the field of the same name and refers to the sending
                // grid. The value and position recorded here let CellValueChanged act only on the
                // cell the user edited and ignore edits that leave the value as it was.
                DataGridViewEX dgvMaster = (DataGridViewEX)sender;
                m_BeforeValue = dgvMaster.CurrentCell.Value;
                m_CheckCol = e.ColumnIndex;
                m_CheckRow = e.RowIndex;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 入力チェック用共有項目
        /// </summary>
        private int m_CheckCol = -1;
        /// <summary>
        /// Both start at -1 so no change is accepted before an edit begins; CellValueChanged sets
        /// m_CheckCol back to -1 before FormatRepayPlanDate.
        /// </summary>
        private int m_CheckRow = -1;

        /// <summary>
        /// 変更前の値
        /// </summary>
        private object m_BeforeValue;

        /// <summary>
        /// CellValueChangedイベント
        /// </summary>
        private void dgvMaster_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header cells (index -1) and the RowState column are ignored, so setting RowState
                // below does not re-enter this logic.
                if(e.RowIndex < 0 ||e.ColumnIndex < 0)
                {
                    return;
                }
                //RowState列は無視する
                if (e.ColumnIndex == (int)DispColumn.RowState)
                {
                    return;
                }

                //登録対象データの行取得
                DataGridViewRow linDetail = dgvMaster.Rows[e.RowIndex];

                // A cell whose value became null is ignored; row state is left as it was.
                if (linDetail.Cells[e.ColumnIndex].Value == null)
                {
                    return;
                }

                // Changes made by code to other cells, or after the recorded position was cleared,
                // are ignored here.
                if (m_CheckCol != e.ColumnIndex || m_CheckRow != e.RowIndex)
                {
                    return;
                }

                switch (e.ColumnIndex)
                {
                    // Comparing as integers means retyping the same amount, such as 3 over 3, does
                    // not mark the row.
                    case (int)DispColumn.MaterialCount:
                        int TmpNum = CommonMotions.cnvInt(linDetail.Cells[e.ColumnIndex].Value);
                        if (CommonMotions.cnvInt(m_BeforeValue) == TmpNum)
                        {
                            return;
                        }
                        break;

                    // Compared as text first; only a real change goes through formatting.
                    case (int)DispColumn.RepayPlanDate:
                        string TmpStr = CommonMotions.cnvString(linDetail.Cells[e.ColumnIndex].Value);

                        if (CommonMotions.cnvString(m_BeforeValue) == TmpStr.ToString())
                        {
                            return;
                        }

                        //返却予定日の自動変換候補関数
                        if (e.ColumnIndex == (int)DispColumn.RepayPlanDate)
                        {
                            // FormatRepayPlanDate writes back into this same cell, which raises
                            // this event again for it (Mono raises it even for an unchanged value),
                            // so the recorded position is cleared first and that event is ignored.
                            m_CheckCol = -1;
                            FormatRepayPlanDate(e);
                        }
                        break;
                }

                // 行ステータスの更新
                linDetail.Cells[e.ColumnIndex].ToolTipText = CommonMotions.cnvString(linDetail.Cells[e.ColumnIndex].Value);

                // Only Unchanged rows become Modified; Added and Deleted rows keep their state so
                // the save still inserts or deletes them. Changes in other columns, such as the
                // comment, reach this point without a switch case.
                if ((DataRowState)linDetail.Cells[(int)DispColumn.RowState].Value == DataRowState.Unchanged)
                {
                    linDetail.Cells[(int)DispColumn.RowState].Value = DataRowState.Modified;
                }
                // Any accepted edit marks the screen as changed for the close prompt and the
                // other-screens button.
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 登録ボタン押下時の処理
        /// </summary>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // Runs in order: change count, field check, confirmation, save, completion message,
            // reload. The scroll position is remembered before saving and restored after the
            // reload so the user stays near the same rows.
            try
            {
                // 変更があるかどうか？
                if (GetChangeRowCount() < 1)
                {
                    return;
                }

                // フィールドチェック
                if (!DispFeildCheck())
                {
                    return;
                }

                if (MessageBox.Show(
                    "表示中のデータを登録します、よろしいでしょうか。",
                    "登録確認",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }


                // Read before the save because DispGridData clears and refills the rows.
                int dgvRow = dgvMaster.FirstDisplayedScrollingRowIndex;

                // データ登録 処理
                if (!DataEntry())
                {
                    return;
                }

                ProcessManagement.Common.CommonMotions.EntryEndMessage("資材貸出");

                // 登録済み表示
                m_bChengeAns = false;
                // Refresh repaints the form before the reload starts.
                this.Refresh();

                //画面再表示
                if (!DispGridData())
                {
                    return;
                }

                // An index past the reloaded row count would throw here; the catch logs it.
                dgvMaster.FirstDisplayedScrollingRowIndex = dgvRow;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }

        /// <summary>
        /// CellDoubleClickイベント（ダイアログ呼び出しの場合の、選択データ連携）
        /// </summary>
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only acts in dialog mode and on data rows, closing the form through btnEnd_Click.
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

        /// <summary>
        /// KeyDownイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMaterialReserveEntry_KeyDown(object sender, KeyEventArgs e)
        {
            bool bWork = this.ActiveControl.Name.Equals(dgvMaster.Name);
        }

        private void dgvMaster_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Updates the release and history buttons for the clicked row.
            setButtonEnable(dgvMaster.CurrentRow);
        }

        /// <summary>
        /// 資材選択ボタン押下時の処理
        /// </summary>
        private void btnMaterialSelect_Click(object sender, EventArgs e)
        {
            MaterialSelectProc();
        }

        /// <summary>
        /// 資材履歴ボタン押下時の処理
        /// </summary>
        private void btnMaterialHistory_Click(object sender, EventArgs e)
        {
            MaterialHistoryProc();
        }

        /// <summary>
        /// 貸出資材解除ボタン押下時の処理
        /// </summary>
        private void btnMaterialRelease_Click(object sender, EventArgs e)
        {
            MaterialReleaseProc();
        }
        /// <summary>
        /// Performs the same check, confirmation, save and grid reload as btnDataEntry_Click, but
        /// does not show the completion message.
        /// </summary>
        private bool DataEntryProcess()
        {
            // Unlike btnDataEntry_Click it does not test GetChangeRowCount first; it is only
            // called when m_bChengeAns is set.
            if (!DispFeildCheck())
            {
                return false;
            }
            if (MessageBox.Show(
                 "表示中のデータを登録します。",
                 "登録確認",
                 MessageBoxButtons.YesNo,
                 MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return false;
            }
            int dgvRow = dgvMaster.FirstDisplayedScrollingRowIndex;

            if (!DataEntry())
            {
                return false;
            }

            // The reload result is not checked; m_bChengeAns is cleared either way.
            DispGridData();

            m_bChengeAns = false;
            return true;
        }

        #region - サブフォーム呼出共通 -
        /// <summary>
        /// This screen's process number, used to leave itself out of the menu, to find its entry in
        /// the sub-form list, and to choose the help text.
        /// </summary>
        private static int s_CurrentProcessNo = (int)(ClsExcute.ProcessExecuteNo.MaterialReserve);
        /// <summary>
        /// コンテキストメニューの生成
        /// </summary>
        private void CreateProcessContextMenu(bool bSubForm)
        {
            try
            {
                // The menu is built by the same method that refreshes it when a child screen
                // closes.
                UpDateProcessContextMenu(bSubForm);
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }
        /// <summary>
        /// コンテキストメニューの更新
        /// </summary>
        private void UpDateProcessContextMenu(bool bSubForm = false)
        {
            try
            {
                // Rebuilds the menu from the process list for the construction. A "return to menu"
                // item comes first, then three group items; each implemented process other than
                // this one is added under one group. Groups stay in the menu even when nothing is
                // added to them.
                var ProcessList = new List<KeyValuePair<int, string>>();

                // 処理一覧取得
                ClsProcessExist.ConstructionCode = m_ConstructionCode;
                // ConstructionCode is set on the static ClsProcessExist before the list is
                // fetched, and GetProcessList fills ProcessList through the ref.
                ClsProcessExist.GetProcessList(ref ProcessList, s_CurrentProcessNo);

                // クリア
                m_ProcessContextMenuStrip.Items.Clear();

                // メインメニューの追加
                m_ProcessContextMenuStrip.Items.Add(new ToolStripMenuItem("メニューへ戻る", null, ProcessExecute_MainMenu));

                // グループ作成
                ToolStripMenuItem Group01Item = new ToolStripMenuItem();
                // The three groups are the order, construction and business management headings;
                // CFlg holds one first-item flag per group, in the same order.
                Group01Item.Text = "受注管理";
                m_ProcessContextMenuStrip.Items.Add(Group01Item);

                ToolStripMenuItem Group02Item = new ToolStripMenuItem();
                Group02Item.Text = "施工管理";
                m_ProcessContextMenuStrip.Items.Add(Group02Item);

                ToolStripMenuItem Group03Item = new ToolStripMenuItem();
                Group03Item.Text = "業務管理";
                m_ProcessContextMenuStrip.Items.Add(Group03Item);

                // 関連する処理をセットしていく
                bool[] CFlg = new bool[3] { false, false, false };

                // The loop starts at index 1, so the first entry of the process list is not added
                // to the menu.
                for (int i = 1; i < ProcessList.Count; i++)
                {
                    KeyValuePair<int, string> process = ProcessList[i];

                    // 自フォーム以外の項目を設定する
                    if (process.Key != s_CurrentProcessNo && ClsExcute.GetImplementationProcess(process.Key))
                    {
                        switch (process.Key)
                        {
                            // Each process number maps to a fixed group and click handler; a
                            // number not listed in the switch is silently left out.
                            case (int)ClsExcute.ProcessExecuteNo.ConstructionBaseInfo:   // 工事一覧(基本情報入力)
                                SetDropDownItems(process.Value, ProcessExecute_ConstructionBaseInfo, ref Group01Item, ref CFlg[0]);
                                break;
                            case (int)ClsExcute.ProcessExecuteNo.EstimateInput:          // 見積入力
                                SetDropDownItems(process.Value, ProcessExecute_EstimateInput, ref Group01Item, ref CFlg[0]);
                                break;
                            case (int)ClsExcute.ProcessExecuteNo.EstimatePrint:          // 見積書印刷
                                SetDropDownItems(process.Value, ProcessExecute_EstimatePrint, ref Group01Item, ref CFlg[0]);
                                break;
                            case (int)ClsExcute.ProcessExecuteNo.EstimateBudget:         // 決裁/見積一覧
                                SetDropDownItems(process.Value, ProcessExecute_EstimateBudget, ref Group01Item, ref CFlg[0]);
                                break;
                            case (int)ClsExcute.ProcessExecuteNo.ConstructionBudget:     // 決裁/工事一覧
                                SetDropDownItems(process.Value, ProcessExecute_ConstructionBudget, ref Group02Item, ref CFlg[1]);
                                break;
                            case (int)ClsExcute.ProcessExecuteNo.ConstructionCopy:   // 工事情報複製一覧
                                SetDropDownItems(process.Value, ProcessExecute_ConstructionCopyList, ref Group03Item, ref CFlg[2]);
                                break;
                            case (int)ClsExcute.ProcessExecuteNo.PurchaseOrderEntry:     // 発注登録(集計)
                                SetDropDownItems(process.Value, ProcessExecute_PurchaseOrderEntry, ref Group02Item, ref CFlg[1]);
                                break;
                            case (int)ClsExcute.ProcessExecuteNo.PurchaseOrderPrint:     // 発注書印刷
                                SetDropDownItems(process.Value, ProcessExecute_PurchaseOrderPrint, ref Group02Item, ref CFlg[1]);
                                break;
                            case (int)ClsExcute.ProcessExecuteNo.ConstructionLedger:     // 工事台帳印刷
                                SetDropDownItems(process.Value, ProcessExecute_ConstructionLedger, ref Group02Item, ref CFlg[1]);
                                break;
                            case (int)ClsExcute.ProcessExecuteNo.TAndPCosts:             // 旅費・日当入力
                                SetDropDownItems(process.Value, ProcessExecute_TAndPCosts, ref Group03Item, ref CFlg[2]);
                                break;
                            case (int)ClsExcute.ProcessExecuteNo.DRConstruction:         // 工事日報入力
                                SetDropDownItems(process.Value, ProcessExecute_DRConstruction, ref Group02Item, ref CFlg[1]);
                                break;
                            case (int)ClsExcute.ProcessExecuteNo.Proceedings:            // 議事録入力
                                SetDropDownItems(process.Value, ProcessExecute_Proceedings, ref Group02Item, ref CFlg[1]);
                                break;
                            case (int)ClsExcute.ProcessExecuteNo.DRWork:                 // 作業日報入力
                                SetDropDownItems(process.Value, ProcessExecute_DRWork, ref Group03Item, ref CFlg[2]);
                                break;
                            case (int)ClsExcute.ProcessExecuteNo.MaterialReserve:        // 資材貸出登録
                                SetDropDownItems(process.Value, ProcessExecute_MaterialReserve, ref Group03Item, ref CFlg[2]);
                                break;
                            case (int)ClsExcute.ProcessExecuteNo.MaterialReturn:         // 資材返却登録
                                SetDropDownItems(process.Value, ProcessExecute_MaterialReturn, ref Group03Item, ref CFlg[2]);
                                break;
                            case (int)ClsExcute.ProcessExecuteNo.PaymentConfirmation:    // 支払い確認登録/印刷
                                SetDropDownItems(process.Value, ProcessExecute_PaymentConfirmation, ref Group02Item, ref CFlg[1]);
                                break;
                            case (int)ClsExcute.ProcessExecuteNo.RequestInput:           // 請求書発行入力
                                SetDropDownItems(process.Value, ProcessExecute_RequestInput, ref Group02Item, ref CFlg[1]);
                                break;
                            case (int)ClsExcute.ProcessExecuteNo.RequestPrint:           // 請求書印刷
                                SetDropDownItems(process.Value, ProcessExecute_RequestPrint, ref Group02Item, ref CFlg[1]);
                                break;
                        }
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }

        private void SetDropDownItems(string strEventName, EventHandler eventHandler, ref ToolStripMenuItem tsi, ref bool bFirst)
        {
            try
            {
                // The first item in a group goes in directly; each later one is preceded by a "-"
                // entry, which WinForms turns into a separator. bFirst is passed by ref so the
                // group's flag in CFlg stays set for the next call.
                if (bFirst)
                {
                    tsi.DropDownItems.Add(@"-");
                }

                var ShowScreenItem = new ToolStripMenuItem(strEventName, null, eventHandler);
                tsi.DropDownItems.Add(ShowScreenItem);
                bFirst = true;
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }

        /// <summary>
        /// Walks the shared sub-form list and handles entries whose ProcessNo equals this screen's
        /// number and whose handle is set: the entry at this screen's own index is cleared, and any
        /// other is closed and passed to ClsOtherProc.ProcFormClose.
        /// </summary>
        private void TerminatingProcess()
        {
            try
            {
                // 開放予定のディクショナリー
                for (int i = 0; i < ClsExcute.SubFormHandleList.Length; i++)
                {
                    PreserveSubFormHandle SubFormHandleData = ClsExcute.SubFormHandleList[i];

                    //リストの項目が現在フォームと紐つく内容かを判定し、閉じて開放を行う。
                    if (SubFormHandleData.ProcessNo == s_CurrentProcessNo && SubFormHandleData.SubFormHandle != null)
                    {
                        // このフォーム
                        if (i == s_CurrentProcessNo)
                        {
                            // Clearing the handle and process number frees this screen's own slot
                            // without closing it.
                            SubFormHandleData.SubFormHandle = null;
                            SubFormHandleData.ProcessNo = 0;
                        }
                        else
                        {
                            // 既に開いているサブフォーム
                            SubFormHandleData.SubFormHandle.Close();
                            ClsOtherProc.ProcFormClose(i);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Returns true only when the current entry of ClsExcute.ProcControlPara is the approval
        /// screen; an empty list gives false. Several close handlers use it to set m_ParentEnd so
        /// the approval screen also closes.
        /// </summary>
        private bool judgmentApprovalScreen()
        {
            try
            {
                //サブフォームから起動している場合は、印刷後色々戻らないといけない
                if (ClsExcute.ProcControlPara.Count < 1)
                {
                    return false;
                }
                else if (ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()].ProcNo == (int)(ClsExcute.ProcessExecuteNo.ApprovalScreen))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Goes back to the main menu and then closes this form. The finally runs even when
        /// ProcExec_MainMenu throws, so the form is always closed, with ParentEnd set and
        /// BackProcess skipped.
        /// </summary>
        private void ProcessExecute_MainMenu(object sender, EventArgs e)
        {
            try
            {
                ClsOtherProc.ProcExec_MainMenu();
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                m_ParentEnd = true;
                m_CloseingProcessOn = false;
                this.Close();
            }
        }
        /// <summary>
        /// Returns true when the header record has either the tying flag or the join flag set; the
        /// value is passed to several child screens.
        /// </summary>
        private bool CheckconstrLink()
        {
            try
            {
                bool constrLink = false;

                if (m_ConstructionBaseInfo.TyingFlg != 0 || m_ConstructionBaseInfo.JoinFlg != 0)
                {
                    constrLink = true;
                }

                return constrLink;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Same pattern as the other ProcessExecute handlers: the screen's slot in
        /// ClsExcute.SubFormHandleList is checked, an open screen is just activated, otherwise a
        /// new one is created, its FormClosed is hooked to this form's handler, and ClsOtherProc
        /// starts it with the construction code, link flag, this screen's number, edit lock and
        /// this form as owner.
        /// </summary>
        private void ProcessExecute_ConstructionBaseInfo(object sender, EventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.ConstructionBaseInfo);
                // The cast requires the slot for this process number to hold a
                // FrmConstructionBaseInfo or null.
                var frm = (FrmConstructionBaseInfo)(ClsExcute.SubFormHandleList[cnstProc].SubFormHandle);

                // すでに開いているか確認
                if (frm != null)
                {
                    // Only one instance per process is opened; a second menu click brings the
                    // existing one forward.
                    frm.Activate();
                    return;
                }

                // 工事連携確認
                bool ConstrLink = CheckconstrLink();


                // 画面起動
                frm = new FrmConstructionBaseInfo();
                // The close handler must be hooked before the form is started so this screen
                // learns when it closes.
                frm.FormClosed += new FormClosedEventHandler(FrmConstructionBaseInfoClosed);
                ClsOtherProc.ProcExec_ConstructionBaseInfo(ref frm, m_ConstructionCode, ConstrLink, s_CurrentProcessNo, m_EditLock, this);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Same pattern as ProcessExecute_ConstructionBaseInfo, for the estimate-input screen.
        /// </summary>
        private void ProcessExecute_EstimateInput(object sender, EventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.EstimateInput);
                var frm = (FrmEstimateInput)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // すでに開いているか確認
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                // 工事連携確認
                bool ConstrLink = CheckconstrLink();

                // 画面起動
                frm = new FrmEstimateInput();
                frm.FormClosed += new FormClosedEventHandler(FrmEstimateInputClosed);
                ClsOtherProc.ProcExec_EstimateInput(ref frm, m_ConstructionCode, ConstrLink, s_CurrentProcessNo, m_EditLock, this);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Same pattern, for the estimate-print screen.
        /// </summary>
        private void ProcessExecute_EstimatePrint(object sender, EventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.EstimatePrint);
                var frm = (FrmEstimatePrint)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // すでに開いているか確認
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                // 工事連携確認
                bool ConstrLink = CheckconstrLink();

                frm = new FrmEstimatePrint();
                frm.FormClosed += new FormClosedEventHandler(FrmEstimatePrintClosed);
                ClsOtherProc.ProcExec_EstimatePrint(ref frm, m_ConstructionCode, ConstrLink, s_CurrentProcessNo, m_EditLock, this);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Same pattern, for the estimate-budget screen.
        /// </summary>
        private void ProcessExecute_EstimateBudget(object sender, EventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.EstimateBudget);
                var frm = (FrmEstimateBudget)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // すでに開いているか確認
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                // 工事連携確認
                bool ConstrLink = CheckconstrLink();

                frm = new FrmEstimateBudget();
                frm.FormClosed += new FormClosedEventHandler(FrmEstimateBudgetClosed);
                ClsOtherProc.ProcExec_EstimateBudget(ref frm, m_ConstructionCode, ConstrLink, s_CurrentProcessNo, m_EditLock, this);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Same pattern, for the construction-budget screen.
        /// </summary>
        private void ProcessExecute_ConstructionBudget(object sender, EventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.ConstructionBudget);
                var frm = (FrmConstructionBudget)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // すでに開いているか確認
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                // 工事連携確認
                bool ConstrLink = CheckconstrLink();

                frm = new FrmConstructionBudget();
                frm.FormClosed += new FormClosedEventHandler(FrmConstructionBudgetClosed);
                ClsOtherProc.ProcExec_ConstructionBudget(ref frm, m_ConstructionCode, ConstrLink, s_CurrentProcessNo, m_EditLock, this);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Same pattern, for the construction-copy list; its close handler may close this screen.
        /// </summary>
        private void ProcessExecute_ConstructionCopyList(object sender, EventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.ConstructionCopy);
                var frm = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // すでに開いているか確認
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                // 工事連携確認
                bool ConstrLink = CheckconstrLink();

                frm = new FrmNewOrContinueCopy();
                frm.FormClosed += new FormClosedEventHandler(FrmNewOrContinueCopyClosed);
                ClsOtherProc.ProcExec_ConstructionCopyList(ref frm, m_ConstructionCode, ConstrLink, s_CurrentProcessNo, m_EditLock, this);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Same pattern, for the purchase-order entry screen.
        /// </summary>
        private void ProcessExecute_PurchaseOrderEntry(object sender, EventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.PurchaseOrderEntry);
                var frm = (FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // すでに開いているか確認
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                // 工事連携確認
                bool ConstrLink = CheckconstrLink();

                frm = new FrmPurchaseOrderEntry();
                frm.FormClosed += new FormClosedEventHandler(FrmPurchaseOrderEntryClosed);
                ClsOtherProc.ProcExec_PurchaseOrderEntry(ref frm, m_ConstructionCode, ConstrLink, s_CurrentProcessNo, m_EditLock, this);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Same pattern, for the purchase-order print screen.
        /// </summary>
        private void ProcessExecute_PurchaseOrderPrint(object sender, EventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.PurchaseOrderPrint);
                var frm = (FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // すでに開いているか確認
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                // 工事連携確認
                bool ConstrLink = CheckconstrLink();

                frm = new FrmPurchaseOrderPrint();
                frm.FormClosed += new FormClosedEventHandler(FrmPurchaseOrderPrintClosed);
                ClsOtherProc.ProcExec_PurchaseOrderPrint(ref frm, m_ConstructionCode, ConstrLink, s_CurrentProcessNo, m_EditLock, this);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Same pattern, but no construction-link flag is computed or passed.
        /// </summary>
        private void ProcessExecute_ConstructionLedger(object sender, EventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.ConstructionLedger);
                var frm = (FrmConstructionLedger)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // すでに開いているか確認
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmConstructionLedger();
                frm.FormClosed += new FormClosedEventHandler(FrmConstructionLedgerClosed);
                ClsOtherProc.ProcExec_ConstructionLedger(ref frm, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Same pattern; instead of a link flag it passes the login user's department and person
        /// codes along with the construction code.
        /// </summary>
        private void ProcessExecute_TAndPCosts(object sender, EventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.TAndPCosts);
                var frm = (FrmTAndPCosts)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // すでに開いているか確認
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmTAndPCosts();
                frm.FormClosed += new FormClosedEventHandler(FrmTAndPCostsClosed);

                // 部署コードと個人コードを入れTAndPcosts兼用にする
                int nDepartment = CommonMotions.LoginUserData.DepartmentCode;
                int nPersonCode = CommonMotions.LoginUserData.PersonCode;

                ClsOtherProc.ProcExec_TAndPCosts(ref frm, m_ConstructionCode, nDepartment, nPersonCode, s_CurrentProcessNo, m_EditLock, this);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Same pattern; passes the construction person code from the header record, so
        /// GetBaseInfoData must have run.
        /// </summary>
        private void ProcessExecute_DRConstruction(object sender, EventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.DRConstruction);
                var frm = (FrmDRConstruction)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // すでに開いているか確認
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmDRConstruction();
                frm.FormClosed += new FormClosedEventHandler(FrmDRConstructionClosed);

     
                // 施工担当者
               int nPersonCode = m_ConstructionBaseInfo.ConstructionPersonCode;

                ClsOtherProc.ProcExec_DRConstruction(ref frm, m_ConstructionCode, s_CurrentProcessNo, nPersonCode, m_EditLock, this);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Same pattern as the daily construction report, passing the construction person code from
        /// the header record.
        /// </summary>
        private void ProcessExecute_Proceedings(object sender, EventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.Proceedings);
                var frm = (FrmProceedings)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // すでに開いているか確認
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmProceedings();
                frm.FormClosed += new FormClosedEventHandler(FrmProceedingsClosed);

                // 施工担当者
                int nPersonCode = m_ConstructionBaseInfo.ConstructionPersonCode;

                ClsOtherProc.ProcExec_Proceedings(ref frm, m_ConstructionCode, s_CurrentProcessNo, nPersonCode, m_EditLock, this);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Same pattern; ProcExec_DRWork takes no construction code, only this screen's number, the
        /// edit lock and the owner.
        /// </summary>
        private void ProcessExecute_DRWork(object sender, EventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.DRWork);
                var frm = (FrmDRWork)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // すでに開いているか確認
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmDRWork();
                frm.FormClosed += new FormClosedEventHandler(FrmDRWorkClosed);

                // 部署コードと個人コードを入れDRWork兼用にする
                int nDepartment = CommonMotions.LoginUserData.DepartmentCode;
                int nPersonCode = CommonMotions.LoginUserData.PersonCode;

                ClsOtherProc.ProcExec_DRWork(ref frm, s_CurrentProcessNo, m_EditLock, this);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Opens another instance of this same screen through its own slot in the sub-form list.
        /// </summary>
        private void ProcessExecute_MaterialReserve(object sender, EventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.MaterialReserve);
                var frm = (FrmMaterialReserveEntry)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // すでに開いているか確認
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmMaterialReserveEntry();
                frm.FormClosed += new FormClosedEventHandler(FrmMaterialReserveClosed);
                ClsOtherProc.ProcExec_MaterialReserve(ref frm, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Same pattern, for the material-return screen.
        /// </summary>
        private void ProcessExecute_MaterialReturn(object sender, EventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.MaterialReturn);
                var frm = (FrmMaterialReturnEntry)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // すでに開いているか確認
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmMaterialReturnEntry();
                frm.FormClosed += new FormClosedEventHandler(FrmMaterialReturnClosed);
                ClsOtherProc.ProcExec_MaterialReturn(ref frm, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Same pattern, for the request-input screen, without a link flag.
        /// </summary>
        private void ProcessExecute_RequestInput(object sender, EventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.RequestInput);
                var frm = (FrmRequestInput)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // すでに開いているか確認
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmRequestInput();
                frm.FormClosed += new FormClosedEventHandler(FrmRequestInputClosed);
                ClsOtherProc.ProcExec_RequestInput(ref frm, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Same pattern, for the request-print selection; no link flag and no edit lock are passed.
        /// </summary>
        private void ProcessExecute_RequestPrint(object sender, EventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.RequestPrint);
                var frm = (FrmRequestPrintSel)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // すでに開いているか確認
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmRequestPrintSel();
                frm.FormClosed += new FormClosedEventHandler(FrmRequestPrintClosed);
                ClsOtherProc.ProcExec_RequestPrint(ref frm, m_ConstructionCode, s_CurrentProcessNo, this);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Same pattern, for the payment selection; no link flag and no edit lock are passed.
        /// </summary>
        private void ProcessExecute_PaymentConfirmation(object sender, EventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.PaymentConfirmation);
                var frm = (FrmSelectPayment)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // すでに開いているか確認
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmSelectPayment();
                frm.FormClosed += new FormClosedEventHandler(FrmPaymentConfirmationClosed);
                ClsOtherProc.ProcExec_PaymentConfirmation(ref frm, m_ConstructionCode, s_CurrentProcessNo, this);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #region - 呼出先のクローズイベント -

        /// <summary>
        /// When the base-info screen closes, its ParentEnd and DataChenge flags decide what
        /// happens: ParentEnd closes this screen too, with BackProcess skipped; otherwise this
        /// screen is activated and, if data changed, the header and grid are reloaded. This handler
        /// does not rebuild the menu.
        /// </summary>
        private void FrmConstructionBaseInfoClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.ConstructionBaseInfo);
                var frm = (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // Both flags are read from the list entry before ProcFormClose is called for the
                // slot.
                bool blnWork = frm.ParentEnd;
                bool blnDataChenge = frm.DataChenge;

                ClsOtherProc.ProcFormClose(cnstProc);

                if (blnWork)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    this.Activate();

                    // Reloading the grid also drops unsaved edits on this screen.
                    if (blnDataChenge)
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
        /// If the estimate-input screen asked its parent to end, this screen closes too, and passes
        /// ParentEnd on when the current process is the approval screen; otherwise the menu is
        /// rebuilt and this screen activated.
        /// </summary>
        private void FrmEstimateInputClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.EstimateInput);
                var frm = (FrmEstimateInput)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                bool blnWork = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(cnstProc);

                if (blnWork)
                {
                    // 見積添付ファイルの登録できる画面
                    if (this.judgmentApprovalScreen())
                    {
                        m_ParentEnd = true;
                    }
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    // Rebuilding the menu here picks up any change in the process list made in the
                    // child screen.
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Same as the estimate-input close handler, without the approval-screen check.
        /// </summary>
        private void FrmEstimatePrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.EstimatePrint);
                var frm = (FrmEstimatePrint)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                bool blnWork = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(cnstProc);

                if (blnWork)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Same as the estimate-input close handler, including the approval-screen check.
        /// </summary>
        private void FrmEstimateBudgetClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.EstimateBudget);
                var frm = (FrmEstimateBudget)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                bool blnWork = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(cnstProc);

                if (blnWork)
                {
                    // 見積添付ファイルの登録できる画面
                    if (this.judgmentApprovalScreen())
                    {
                        m_ParentEnd = true;
                    }
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Same as the estimate-input close handler, including the approval-screen check.
        /// </summary>
        private void FrmConstructionBudgetClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.ConstructionBudget);
                var frm = (FrmConstructionBudget)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                bool blnWork = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(cnstProc);

                if (blnWork)
                {
                    // 見積添付ファイルの登録できる画面
                    if (this.judgmentApprovalScreen())
                    {
                        m_ParentEnd = true;
                    }
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// After the copy list closes, a Cancel result leaves this screen open; any other result
        /// closes this screen with BackProcess enabled.
        /// </summary>
        private void FrmNewOrContinueCopyClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.ConstructionCopy);
                var frm = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                // 選択工事情報確認

                // 複製新規登録
                int ConsutructionCode = frm.ConstructionCode;
                bool blnWork = frm.NewConstruction;

                DialogResult DlgResult = frm.EndButton;

                ClsOtherProc.ProcFormClose(cnstProc);

                if (DlgResult == DialogResult.Cancel)
                {
                    return;
                }

                // Unlike the other close handlers, this one sets the flag to true, so FormClosing
                // calls BackProcess.
                m_CloseingProcessOn = true;
                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Same as the estimate-input close handler, including the approval-screen check.
        /// </summary>
        private void FrmPurchaseOrderEntryClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.PurchaseOrderEntry);
                var frm = (FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                bool blnWork = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(cnstProc);

                if (blnWork)
                {
                    // 見積添付ファイルの登録できる画面
                    if (this.judgmentApprovalScreen())
                    {
                        m_ParentEnd = true;
                    }
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Same as the estimate-print close handler: ParentEnd closes this screen, otherwise the
        /// menu is rebuilt.
        /// </summary>
        private void FrmPurchaseOrderPrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.PurchaseOrderPrint);
                var frm = (FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                bool blnWork = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(cnstProc);

                if (blnWork)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Same as the estimate-print close handler.
        /// </summary>
        private void FrmConstructionLedgerClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.ConstructionLedger);
                var frm = (FrmConstructionLedger)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                bool blnWork = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(cnstProc);

                if (blnWork)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Same as the estimate-print close handler.
        /// </summary>
        private void FrmTAndPCostsClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.TAndPCosts);
                var frm = (FrmTAndPCosts)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                bool blnWork = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(cnstProc);

                if (blnWork)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Same as the estimate-print close handler.
        /// </summary>
        private void FrmDRConstructionClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.DRConstruction);
                var frm = (FrmDRConstruction)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                bool blnWork = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(cnstProc);

                if (blnWork)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Same as the estimate-print close handler.
        /// </summary>
        private void FrmProceedingsClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.Proceedings);
                var frm = (FrmProceedings)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                bool blnWork = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(cnstProc);

                if (blnWork)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Same as the estimate-print close handler.
        /// </summary>
        private void FrmDRWorkClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.DRWork);
                var frm = (FrmDRWork)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                bool blnWork = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(cnstProc);

                if (blnWork)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Handles the close of a nested instance of this same screen; its ParentEnd decides
        /// whether this one closes too.
        /// </summary>
        private void FrmMaterialReserveClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.MaterialReserve);
                var frm = (FrmMaterialReserveEntry)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                bool blnWork = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(cnstProc);

                if (blnWork)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Same as the estimate-print close handler, for the material-return screen.
        /// </summary>
        private void FrmMaterialReturnClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.MaterialReturn);
                var frm = (FrmMaterialReturnEntry)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                bool blnWork = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(cnstProc);

                if (blnWork)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Same as the estimate-print close handler.
        /// </summary>
        private void FrmRequestInputClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.RequestInput);
                var frm = (FrmRequestInput)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;

                bool blnWork = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(cnstProc);

                if (blnWork)
                {
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// A print screen never ends this one: its slot is released, the menu rebuilt and this
        /// screen activated.
        /// </summary>
        private void FrmRequestPrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.RequestPrint);
                var frm = (FrmRequestPrintSel)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;
                ClsOtherProc.ProcFormClose(cnstProc);

                // (印刷は子フォームを閉じるだけ)
                UpDateProcessContextMenu();
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Handled like the request-print close: release, rebuild the menu, activate.
        /// </summary>
        private void FrmPaymentConfirmationClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int cnstProc = (int)(ClsExcute.ProcessExecuteNo.PaymentConfirmation);
                var frm = (FrmSelectPayment)ClsExcute.SubFormHandleList[cnstProc].SubFormHandle;
                ClsOtherProc.ProcFormClose(cnstProc);

                // (印刷は子フォームを閉じるだけ)
                UpDateProcessContextMenu();
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion

        #endregion

        #region - ヘルプメッセージ -
        /// <summary>
        /// ヘルプボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private FrmHelp helpfrm = null;
        /// <summary>
        /// Shows the help window modeless and owned by this form, keeping at most one open through
        /// helpfrm; the process number picks the help text for this screen.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // A help window already open is left as it is.
                if (helpfrm != null)
                {
                    return;
                }

                helpfrm = new FrmHelp();
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);
                helpfrm.ProcessNo = (int)ClsExcute.ProcessExecuteNo.MaterialReserve;
                // Show(this) keeps the help window above this form without blocking input.
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // If creation or showing fails, the half-built window is disposed and the field
                // cleared so a later click can try again.
                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        /// <summary>
        /// ヘルプ画面小クローズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Clearing the field here lets btnHelp_Click open a new help window next time;
                // focus then returns to this form.
                helpfrm.Dispose();
                helpfrm = null;
                GC.Collect();
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

    }
}
