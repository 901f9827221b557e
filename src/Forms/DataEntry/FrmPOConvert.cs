/*
 * A Windows Forms screen that renumbers rows in three tables: ledger detail, purchase order detail
 * and ledger execution. The click handler opens a connection and a transaction on one access
 * object per table, then commits and closes all three in its finally block. ConvertProc1 gives
 * group-2 ledger rows sequential DetailCount values within each ConstructionCode, then copies
 * those numbers into the SourceDetailCnt of the purchase order rows that point at them.
 * ConvertProc2 shifts execution columns above 26 up by one and multiplies line numbers by ten in
 * the ledger detail and execution tables. ConvertProc3 applies the same tenfold line change only
 * to lines below 100 for a fixed list of construction codes. Each step writes its counts into the
 * lblCount labels and returns false on empty input, a failed update or an exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Reflection;

//共通

using log4net;

using ProcessManagement.Common;
using ProcessManagement.DB;

//テーブルエンティティ
using ProcessManagement.DataModel;

//テーブルアクセス用クラス
using ProcessManagement.DB.IOAccess;


namespace ProcessManagement.Forms.DataEntry
{
    public class FrmPOConvert : Form
    {
        /// <summary>
        /// Logger named after the declaring type, found by reflection; every catch block writes the
        /// method name and exception message through it.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private IContainer components = null;
        private Button btnDataEntry;
        private Button btnEnd;
        private Label label1;
        private Label label2;
        /// <summary>
        /// lblCount01 through lblCount06 are the right-aligned count boxes that the ConvertProc
        /// methods fill. The labelN fields beside them are fixed captions.
        /// </summary>
        private Label lblCount01;
        private Label label4;
        private Label lblCount02;
        private Label label3;
        private Label lblCount03;
        private Label label5;
        private Label lblCount04;
        private Label label6;
        private Label lblCount05;
        private Label label8;
        private Label lblCount06;

        /// <summary>
        /// InitializeComponent must run before any control field is used, because it creates every
        /// button and label.
        /// </summary>
        public FrmPOConvert()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to Load in InitializeComponent, but its body is empty, so nothing is prepared
        /// before the first click.
        /// </summary>
        private void FrmPOConvert_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// フォーム(FrmPOConvert)を閉じる前のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPOConvert_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Close raises FormClosing, which reaches the empty FrmPOConvert_FormClosing handler.
        /// </summary>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each of the three access objects owns a separate connection and transaction, so the
        /// three tables are committed separately rather than as one unit.
        /// </summary>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            IOConstructionLedgerDetail LedgerDDB = new IOConstructionLedgerDetail();
            IOPurchaseOrderDetail PurOrderDDB = new IOPurchaseOrderDetail();
            IOConstructionLedgerExcute ExecDB = new IOConstructionLedgerExcute();

            try
            {
                // ﾃﾞｰﾀﾍﾞｰｽ ｵｰﾌﾟﾝ
                LedgerDDB.connect();
                // beginTran follows connect on the same object, so a transaction is only started
                // on a connection this handler has opened.
                LedgerDDB.beginTran();

                PurOrderDDB.connect();
                PurOrderDDB.beginTran();

                ExecDB.connect();
                ExecDB.beginTran();
            }
            catch (Exception excep)
            {
                // The error is only logged and not shown to the user; the finally block still runs
                // afterwards.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
            }
            finally
            {
                // ﾃﾞｰﾀﾍﾞｰｽ ｸﾛｰｽﾞ
                LedgerDDB.commit();
                // The commits sit in finally, so they run whether or not the try block threw.
                PurOrderDDB.commit();
                ExecDB.commit();

                // Each object is closed after all three commits; setting the locals to null drops
                // the references before the handler returns.
                LedgerDDB.close();
                LedgerDDB = null;
                PurOrderDDB.close();
                PurOrderDDB = null;
                ExecDB.close();
                ExecDB = null;

            }
            return;

        }

        /// <summary>
        /// 明細番号の付与
        /// </summary>
        /// <param name="LedgerDDB"></param>
        /// <param name="PurOrderDDB"></param>
        /// <returns></returns>
        private bool ConvertProc1(IOConstructionLedgerDetail LedgerDDB, IOPurchaseOrderDetail PurOrderDDB)
        {
            // Any exception in either pass is logged and turns into a false result. Updates
            // already sent before the exception are not undone here.
            try
            {
                // ﾌｨｰﾙﾄﾞ文字列抽出
                StringBuilder txtFilter = new StringBuilder(128);

                // 以下の明細を処理（注文書の明細）
                txtFilter.AppendFormat(" Where GroupCount = {0}", 2);
                // ｿｰﾄ
                txtFilter.Append(" Order by ConstructionCode,LineCount");

                // 工事台帳明細ﾃﾞｰﾀから該当検索  LedgerDDB
                List<ConstructionLedgerDetail> LedgerList = new List<ConstructionLedgerDetail>();
                // Loads every ledger detail row with GroupCount 2, ordered by ConstructionCode and
                // then LineCount. Because of this order, DetailCount follows line order within
                // each construction. The return value is ignored and only the list count is
                // checked.
                LedgerDDB.SelectAction(txtFilter.ToString(), ref LedgerList, false);
                // With no group-2 rows, the method stops before the purchase order pass runs.
                if (LedgerList.Count < 1)
                {
                    return false;
                }
                // The "#,0" format adds thousands separators, e.g. 12345 becomes "12,345". Refresh
                // repaints the label at once, because the loop holds the UI thread.
                lblCount01.Text = LedgerList.Count.ToString("#,0");
                this.Refresh();

                // nPurchCode starts at 0, so the first row resets the counter unless its
                // ConstructionCode is 0. For codes A, A, A, B the rows get DetailCount 1, 2, 3, 1.
                int nDetailCnt = 0;
                int nProcessCnt = 0;
                int nPurchCode = 0;
                foreach (ConstructionLedgerDetail DRecord in LedgerList)
                {
                    // 注文番号ﾌﾞﾚｲｸ処理()
                    if (nPurchCode != DRecord.ConstructionCode)
                    {
                        /// 明細番号初期化
                        nDetailCnt = 1;
                        nPurchCode = DRecord.ConstructionCode;
                    }

                    // 注文番号の明細番号更新
                    txtFilter.Clear();
                    txtFilter.Append(
                        LedgerDDB.CreatePrimarykeyString(DRecord.ConstructionCode, DRecord.GroupCount, DRecord.LineCount, ""));
                    // The row is found by its primary key string and only the DetailCount column
                    // is written. On the first failure a message box appears and the remaining
                    // rows are skipped.
                    if (!LedgerDDB.UpdateFeild(txtFilter.ToString(), (int)IOConstructionLedgerDetail.TableColumn.DetailCount, nDetailCnt, false))
                    {
                        System.Windows.Forms.MessageBox.Show("工事台帳明細：明細番号更新エラー");
                        return false;
                    }

                    nDetailCnt += 1;
                    // nProcessCnt counts every updated row across all constructions and is never
                    // reset at a code break.
                    nProcessCnt += 1;
                }
                lblCount02.Text = nProcessCnt.ToString("#,0");
                this.Refresh();

// ■■■■■■■■■ 注文書の発注元となる工事台帳明細を探し、明細番号を置き換える ■■■■■■■■■■■■■■■■■■■■■

                txtFilter.Clear();

                // 以下の明細を処理（注文書の明細）
                txtFilter.AppendFormat(" Where GroupCount = {0}", 0);
                // 以下の明細を処理（注文書の明細）
                txtFilter.Append(" And SourceDetailCnt != 0");
                // ｿｰﾄ
                txtFilter.Append(" Order by ConstructionCode,SeqNo,LineCount");

                // 注文書明細ﾃﾞｰﾀから該当検索  PurOrderDDB
                List<PurchaseOrderDetail> PoDetailList = new List<PurchaseOrderDetail>();
                // Second pass: purchase order rows with GroupCount 0 whose SourceDetailCnt is
                // nonzero. It is run only after every group-2 ledger row has its new DetailCount.
                PurOrderDDB.SelectAction(txtFilter.ToString(), ref PoDetailList, false);
                // Returns false here even though the first pass has already written its
                // DetailCount updates.
                if (PoDetailList.Count < 1)
                {
                    return false;
                }

                int nCount = 0;
                foreach (PurchaseOrderDetail DRecord in PoDetailList)
                {
                    // 注文番号の参照明細番号
                    txtFilter.Clear();
                    // Reads SourceCode as the ledger construction code and the current
                    // SourceDetailCnt as a group-2 LineCount. Example: SourceCode 100 with
                    // SourceDetailCnt 3 looks up ledger key (100, 2, 3); if the first pass gave
                    // that row DetailCount 2, SourceDetailCnt becomes 2.
                    txtFilter.Append(LedgerDDB.CreatePrimarykeyString((int)DRecord.SourceCode, 2, DRecord.SourceDetailCnt, ""));
                    ConstructionLedgerDetail LedgerRow = new ConstructionLedgerDetail();
                    // Purchase order rows with no matching ledger row are skipped silently and are
                    // not counted.
                    if (LedgerDDB.SelectAction(txtFilter.ToString(), ref LedgerRow, false))
                    {

                        // 注文番号の明細番号更新
                        txtFilter.Clear();
                        txtFilter.Append(PurOrderDDB.CreatePrimarykeyString(
                            DRecord.ConstructionCode, DRecord.SeqNo, DRecord.GroupCount, DRecord.LineCount, ""));
                        if (!PurOrderDDB.UpdateFeild(txtFilter.ToString(), (int)IOPurchaseOrderDetail.TableColumn.SourceDetailCnt
                                                    , LedgerRow.DetailCount, false))
                        {
                            System.Windows.Forms.MessageBox.Show("注文書明細：明細番号更新エラー");
                            return false;
                        }
                        // nCount counts only converted rows and can be less than
                        // PoDetailList.Count; it is shown in lblCount03.
                        nCount += 1;
                    }
                }
                lblCount03.Text = nCount.ToString("#,0");
                this.Refresh();

                return true;
            }
            catch (Exception excep)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
                return false;
            }
        }

        /// <summary>
        /// 列位置・行番号の変換
        /// </summary>
        /// <param name="ExecDB"></param>
        /// <param name="LedgerDDB"></param>
        /// <returns></returns>
        private bool ConvertProc2(IOConstructionLedgerExcute ExecDB, IOConstructionLedgerDetail LedgerDDB)
        {
            try
            {
                // ﾌｨｰﾙﾄﾞ文字列抽出
                StringBuilder txtFilter = new StringBuilder(128);

                // Execution rows past column 26, highest column first within each construction.
                // ColumnCount is part of the key, so 28 moves to 29 before 27 moves to 28, and no
                // row is moved onto a column still held by another row in the list.
                txtFilter.Append(" Where ColumnCount > 26");
                 // ｿｰﾄ
                txtFilter.Append(" Order by ConstructionCode ASC, ColumnCount DESC");

                // 工事台帳実行データから該当検索
                List<ConstructionLedgerExcute> LedgerList = new List<ConstructionLedgerExcute>();
                ExecDB.SelectAction(txtFilter.ToString(), ref LedgerList, false);
                // Returns false with no rows, so the two line-number passes below do not run.
                if (LedgerList.Count < 1)
                {
                    return false;
                }

                // The counter starts at 1, so the label shows updated rows plus one; five updated
                // rows display as 6.
                int i = 1;
                foreach (ConstructionLedgerExcute DRecord in LedgerList)
                {
                    // 注文番号の行明細更新
                    txtFilter.Clear();
                    txtFilter.Append(
                        ExecDB.CreatePrimarykeyString(
                            DRecord.ConstructionCode,
                            DRecord.GroupCount,
                            DRecord.LineCount,
                            DRecord.ColumnCount));
                    // The new column is the old one plus one, e.g. 27 becomes 28.
                    if (!ExecDB.UpdateFeild(txtFilter.ToString(), (int)ProcessManagement.DB.IOAccess.IOConstructionLedgerExcute.TableColumn.ColumnCount,
                                          (DRecord.ColumnCount + 1),
                                          false))
                    {
                        System.Windows.Forms.MessageBox.Show("注文書実行データ：列位置更新エラー");
                        return false;
                    }
                    i += 1;
                }
                lblCount04.Text = i.ToString("#,0");
                this.Refresh();
 // ■■■■■■■■■■■■■■■■■■■■  工事台帳  ■■■■■■■■■■■■■■■■■■■■■■

                txtFilter.Clear();
                txtFilter.Append(" Order By ConstructionCode ASC, LineCount DESC"); //行番号の降順

                List<ConstructionLedgerDetail> LedgerDList = new List<ConstructionLedgerDetail>();
                LedgerDDB.SelectAction(txtFilter.ToString(), ref LedgerDList, false);
                if (LedgerList.Count < 1)
                {
                    return false;
                }

                i = 1;
                foreach (ConstructionLedgerDetail DRecord in LedgerDList)
                {
                    // 注文番号の行明細更新
                    txtFilter.Clear();
                    txtFilter.Append(
                        LedgerDDB.CreatePrimarykeyString(
                            DRecord.ConstructionCode,
                            DRecord.GroupCount,
                            DRecord.LineCount,
                            ""));
                    // LineCount times ten, e.g. 7 becomes 70, which leaves nine free line numbers
                    // between neighbouring rows.
                    if (!LedgerDDB.UpdateFeild(txtFilter.ToString(), (int)IOConstructionLedgerDetail.TableColumn.LineCount,
                                          (DRecord.LineCount * 10),
                                          false))
                    {
                        System.Windows.Forms.MessageBox.Show("注文書明細データ：行番号更新エラー");
                        return false;
                    }
                    i += 1;
                }
                lblCount05.Text = i.ToString("#,0");
                this.Refresh();
 // ■■■■■■■■■■■■■■■■■■■■  工事台帳実行  ■■■■■■■■■■■■■■■■■■■■■■

                txtFilter.Clear();
                // Same descending-line renumbering for every execution row; its key also includes
                // ColumnCount, which the column pass above has already shifted.
                txtFilter.Append(" Order By ConstructionCode ASC, LineCount DESC"); //行番号の降順

                List<ConstructionLedgerExcute> LedgerEList = new List<ConstructionLedgerExcute>();
                ExecDB.SelectAction(txtFilter.ToString(), ref LedgerEList, false);
                if (LedgerList.Count < 1)
                {
                    return false;
                }

                i = 1;
                foreach (ConstructionLedgerExcute DRecord in LedgerEList)
                {
                    // 注文番号の行明細更新
                    txtFilter.Clear();
                    txtFilter.Append(
                        ExecDB.CreatePrimarykeyString(
                            DRecord.ConstructionCode,
                            DRecord.GroupCount,
                            DRecord.LineCount,
                            DRecord.ColumnCount));
                    // Only LineCount changes; the row is found by all four key parts, including
                    // the shifted column.
                    if (!ExecDB.UpdateFeild(txtFilter.ToString(), (int)ProcessManagement.DB.IOAccess.IOConstructionLedgerExcute.TableColumn.LineCount,
                                          (DRecord.LineCount * 10),
                                          false))
                    {
                        System.Windows.Forms.MessageBox.Show("注文書支払データ：行番号更新エラー");
                        return false;
                    }
                    i += 1;
                }
                lblCount06.Text = i.ToString("#,0");
                this.Refresh();
                return true;

            }
            catch (Exception excep)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
                return false;
            }
        }

        /// <summary>
        /// 行番号 100 未満の明細の行番号を変換
        /// </summary>
        /// <param name="ExecDB"></param>
        /// <param name="LedgerDDB"></param>
        /// <returns></returns>
        private bool ConvertProc3(IOConstructionLedgerExcute ExecDB, IOConstructionLedgerDetail LedgerDDB)
        {
            try
            {
                // ﾌｨｰﾙﾄﾞ文字列抽出
                StringBuilder txtFilter = new StringBuilder(128);

                // 以下の明細を処理
                txtFilter.Append(" Where LineCount < 100");
                // ｿｰﾄ
                txtFilter.Append(" Order By ConstructionCode ASC, LineCount DESC");

                // 工事台帳明細ﾃﾞｰﾀから該当検索  LedgerDDB
                List<ConstructionLedgerDetail> LedgerList = new List<ConstructionLedgerDetail>();
                LedgerDDB.SelectAction(txtFilter.ToString(), ref LedgerList, false);
                if (LedgerList.Count < 1)
                {
                    return false;
                }

                // 条件に掛かる明細数を計上
                int nProcessCnt = 1;
                foreach (ConstructionLedgerDetail DRecord in LedgerList)
                {
                    #region 以下明細は行を５０下げていたため修正
                    if (DRecord.ConstructionCode == 2016038501 ||
                        DRecord.ConstructionCode == 2016005901 ||
                        DRecord.ConstructionCode == 2016000801 ||
                        DRecord.ConstructionCode == 2016017501 ||
                        DRecord.ConstructionCode == 2015042601 ||
                        DRecord.ConstructionCode == 2016054501 ||
                        DRecord.ConstructionCode == 2016010901 ||
                        DRecord.ConstructionCode == 2016061101 ||
                        DRecord.ConstructionCode == 2016000501 ||
                        DRecord.ConstructionCode == 2016057001 ||
                        DRecord.ConstructionCode == 2016000401 ||
                        DRecord.ConstructionCode == 2017000101 ||
                        DRecord.ConstructionCode == 2016012701 ||
                        DRecord.ConstructionCode == 2015035601 ||
                        DRecord.ConstructionCode == 2016007201
                        )
                    {
                        txtFilter.Clear();
                        txtFilter.Append(
                            LedgerDDB.CreatePrimarykeyString(
                                DRecord.ConstructionCode,
                                DRecord.GroupCount,
                                DRecord.LineCount,
                                ""));
                        if (!LedgerDDB.UpdateFeild(
                            txtFilter.ToString(), 
                            (int)IOConstructionLedgerDetail.TableColumn.LineCount,
                            (DRecord.LineCount * 10),
                            false))
                        {
                            System.Windows.Forms.MessageBox.Show("注文書明細データ：行番号更新エラー");
                            return false;
                        }
                        nProcessCnt += 1;
                    }
                    #endregion
                }
                // Writes into lblCount04 and lblCount05, the same boxes that ConvertProc2 fills,
                // so a later run overwrites their counts.
                lblCount04.Text = nProcessCnt.ToString("#,0");
                this.Refresh();

 // ■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■

                // 条件に掛かる明細を処理
                txtFilter.Clear();
                txtFilter.Append(" Where LineCount < 100");
                // ｿｰﾄ
                txtFilter.Append(" Order by ConstructionCode ASC, LineCount DESC");

                // 工事台帳実行ﾃﾞｰﾀから該当検索  ExecDB
                List<ConstructionLedgerExcute> ExecList = new List<ConstructionLedgerExcute>();
                // Same filter and order for the execution table. The ledger detail updates above
                // are already sent before this select.
                ExecDB.SelectAction(txtFilter.ToString(), ref ExecList, false);
                if (ExecList.Count < 1)
                {
                    // Returns false when no execution rows are below 100, even after ledger rows
                    // have been changed.
                    return false;
                }

                nProcessCnt = 1;
                foreach (ConstructionLedgerExcute DRecord in ExecList)
                {
                    #region 以下明細は行を５０下げていたため修正
                    if (DRecord.ConstructionCode == 2016038501 ||
                        DRecord.ConstructionCode == 2016005901 ||
                        DRecord.ConstructionCode == 2016000801 ||
                        DRecord.ConstructionCode == 2016017501 ||
                        DRecord.ConstructionCode == 2015042601 ||
                        DRecord.ConstructionCode == 2016054501 ||
                        DRecord.ConstructionCode == 2016010901 ||
                        DRecord.ConstructionCode == 2016061101 ||
                        DRecord.ConstructionCode == 2016000501 ||
                        DRecord.ConstructionCode == 2016057001 ||
                        DRecord.ConstructionCode == 2016000401 ||
                        DRecord.ConstructionCode == 2017000101 ||
                        DRecord.ConstructionCode == 2016012701 ||
                        DRecord.ConstructionCode == 2015035601 ||
                        DRecord.ConstructionCode == 2016007201
                        )
                    {
                        txtFilter.Clear();
                        txtFilter.Append(
                            ExecDB.CreatePrimarykeyString(
                                DRecord.ConstructionCode,
                                DRecord.GroupCount,
                                DRecord.LineCount,
                                DRecord.ColumnCount));
                        // Execution rows are keyed with ColumnCount as well, so each column cell
                        // of a line is renumbered separately.
                        if (!ExecDB.UpdateFeild(txtFilter.ToString(),
                            (int)ProcessManagement.DB.IOAccess.IOConstructionLedgerExcute.TableColumn.LineCount,
                            (DRecord.LineCount * 10),
                            false))
                        {
                            System.Windows.Forms.MessageBox.Show("注文書実行データ：列位置更新エラー");
                            return false;
                        }
                        nProcessCnt += 1;
                    }
                    #endregion
                }
                lblCount05.Text = nProcessCnt.ToString("#,0");
                this.Refresh();
                return true;
            }
            catch (Exception excep)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
                return false;
            }
        }

        /// <summary>
        /// Standard form disposal: managed components only when disposing is true, then the base
        /// Form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a title bar, six caption and count pairs spaced 34 pixels apart vertically, and
        /// the execute and end buttons. SuspendLayout and ResumeLayout group the property changes
        /// into one layout pass. Only the two Click events, Load and FormClosing are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblCount01 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblCount02 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblCount03 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblCount04 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblCount05 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblCount06 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.BackColor = System.Drawing.Color.Green;
            this.btnDataEntry.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDataEntry.ForeColor = System.Drawing.Color.White;
            this.btnDataEntry.Location = new System.Drawing.Point(294, 315);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new System.Drawing.Size(120, 30);
            this.btnDataEntry.TabIndex = 51;
            this.btnDataEntry.Text = "実\u3000行";
            this.btnDataEntry.UseVisualStyleBackColor = false;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(420, 315);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.TabIndex = 53;
            this.btnEnd.Text = "終\u3000了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(40, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(500, 20);
            this.label1.TabIndex = 54;
            this.label1.Text = "注文書データ変換";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(126, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 16);
            this.label2.TabIndex = 55;
            this.label2.Text = "対象台帳行数";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCount01
            // 
            this.lblCount01.BackColor = System.Drawing.Color.White;
            this.lblCount01.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCount01.ForeColor = System.Drawing.Color.Black;
            this.lblCount01.Location = new System.Drawing.Point(251, 50);
            this.lblCount01.Name = "lblCount01";
            this.lblCount01.Size = new System.Drawing.Size(110, 20);
            this.lblCount01.TabIndex = 55;
            this.lblCount01.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(126, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(93, 16);
            this.label4.TabIndex = 55;
            this.label4.Text = "処理済行数";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCount02
            // 
            this.lblCount02.BackColor = System.Drawing.Color.White;
            this.lblCount02.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCount02.ForeColor = System.Drawing.Color.Black;
            this.lblCount02.Location = new System.Drawing.Point(251, 84);
            this.lblCount02.Name = "lblCount02";
            this.lblCount02.Size = new System.Drawing.Size(110, 20);
            this.lblCount02.TabIndex = 55;
            this.lblCount02.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(126, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 16);
            this.label3.TabIndex = 55;
            this.label3.Text = "変換済行数";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCount03
            // 
            this.lblCount03.BackColor = System.Drawing.Color.White;
            this.lblCount03.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCount03.ForeColor = System.Drawing.Color.Black;
            this.lblCount03.Location = new System.Drawing.Point(251, 118);
            this.lblCount03.Name = "lblCount03";
            this.lblCount03.Size = new System.Drawing.Size(110, 20);
            this.lblCount03.TabIndex = 55;
            this.lblCount03.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(126, 154);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 16);
            this.label5.TabIndex = 55;
            this.label5.Text = "支払列変換";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCount04
            // 
            this.lblCount04.BackColor = System.Drawing.Color.White;
            this.lblCount04.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCount04.ForeColor = System.Drawing.Color.Black;
            this.lblCount04.Location = new System.Drawing.Point(251, 152);
            this.lblCount04.Name = "lblCount04";
            this.lblCount04.Size = new System.Drawing.Size(110, 20);
            this.lblCount04.TabIndex = 55;
            this.lblCount04.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(126, 188);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(93, 16);
            this.label6.TabIndex = 55;
            this.label6.Text = "明細行変換";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCount05
            // 
            this.lblCount05.BackColor = System.Drawing.Color.White;
            this.lblCount05.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCount05.ForeColor = System.Drawing.Color.Black;
            this.lblCount05.Location = new System.Drawing.Point(251, 186);
            this.lblCount05.Name = "lblCount05";
            this.lblCount05.Size = new System.Drawing.Size(110, 20);
            this.lblCount05.TabIndex = 55;
            this.lblCount05.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(126, 222);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(93, 16);
            this.label8.TabIndex = 55;
            this.label8.Text = "支払行変換";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCount06
            // 
            this.lblCount06.BackColor = System.Drawing.Color.White;
            this.lblCount06.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCount06.ForeColor = System.Drawing.Color.Black;
            this.lblCount06.Location = new System.Drawing.Point(251, 220);
            this.lblCount06.Name = "lblCount06";
            this.lblCount06.Size = new System.Drawing.Size(110, 20);
            this.lblCount06.TabIndex = 55;
            this.lblCount06.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmPOConvert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(580, 357);
            this.Controls.Add(this.lblCount06);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lblCount05);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblCount04);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblCount03);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblCount02);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblCount01);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnEnd);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FrmPOConvert";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPOConvert_FormClosing);
            this.Load += new System.EventHandler(this.FrmPOConvert_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
