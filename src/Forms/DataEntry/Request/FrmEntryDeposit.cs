using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Common;
using System.Reflection;
using log4net;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry.Request {
    public partial class FrmEntryDeposit : Form {
        /// <summary>
        /// Shared by every handler in the form; the handlers catch exceptions, log them through it
        /// and carry on instead of rethrowing, so a failure usually leaves the form open with a
        /// partly updated grid.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Define
        /// <summary>
        /// 各項目の最大値です
        /// </summary>
        const long amount_max = 9999999999;

        /// <summary> 
        /// 各項目の最小値です
        /// </summary>
        const long amount_min = -9999999999;

        //DataGridViewのカラム名とそれに対応させる列挙子
        private enum DispColumn {
            /// <summary>
            /// Member order equals the column order of the designer's Columns.AddRange, so
            /// (int)DispColumn.x is the grid column index; for example depositAmountCash is 6 and
            /// note is 16. Reordering either list shifts every cell access in this form.
            /// </summary>
            orderersDivision,
            orderersCode,
            targetDate,
            seqNo,
            /// <summary>
            /// Grid column filled by Display from CommonMotions.GetPeriodYear(), not from stored
            /// data; it is hidden in the designer.
            /// </summary>
            BusinessPeriod,
            depositDate,
            depositAmountCash,
            depositAmountBill,
            /// <summary>
            /// Designer column Column1; its value is saved to the Fees field by DataEntry.
            /// </summary>
            depositFee,
            /// <summary>
            /// Designer column Column2; saved to OtherAdjustments by DataEntry.
            /// </summary>
            depositCarriage,
            /// <summary>
            /// Designer column Column3; saved to CnstrPrice by DataEntry.
            /// </summary>
            depositCooperation,
            /// <summary>
            /// Designer column Column4, read-only; shows fee + carriage + cooperation and has no
            /// field of its own in DepositList.
            /// </summary>
            depositFeeTotal,
            /// <summary>
            /// Designer column Column5, read-only; shows the fee total plus cash and bill, the same
            /// sum DataEntry stores as DepositAmount.
            /// </summary>
            depositAmount,
            /// <summary>
            /// Designer column Column6, hidden by default; Display shows it only in selection mode.
            /// </summary>
            RemainingClearing,
            depositPersonCode,
            personName,
            note
        };

        //GetDataプロパティで取得できる情報を列挙子化
        private enum GetData {
            /// <summary>
            /// Member order equals the column order of the SELECT list in SelectDepositData and
            /// indexes each returned object[] row; unlike DispColumn it starts with orderersName,
            /// has no BusinessPeriod or fee-total slot, and ends with RemainingClearing.
            /// </summary>
            orderersName,
            orderersDivision,
            orderersCode,
            targetDate,
            seqNo,
            depositDate,
            depositAmountCash,
            depositAmountBill,
            /// <summary>
            /// Reads the FEES column of the query.
            /// </summary>
            depositFee,
            /// <summary>
            /// Reads the OTHERADJUSTMENTS column of the query.
            /// </summary>
            depositCarriage,
            /// <summary>
            /// Reads the CNSTRPRICE column of the query.
            /// </summary>
            depositCooperation,
            depositAmount,
            depositPersonCode,
            personName,
            note,
            RemainingClearing
        };

        //クリア計算用
        private class DepositList {
            /// <summary>
            /// One entry per grid row in entry mode, kept at the same index as the dgv1 row;
            /// CellValueChanged writes user edits here and DataEntry saves from here, so this list,
            /// not the grid, holds the amounts that get stored.
            /// </summary>
            public int orderersDivision;
            public int orderersCode;
            public int targetDate;
            public int seqNo;
            public string depositDate = string.Empty;
            public long depositAmountCash;
            public long depositAmountBill;
            public long depositFee;
            public long depositCarriage;
            public long depositCooperation;
            /// <summary>
            /// Loaded from the database by InitDataLoad but not recomputed after edits; DataEntry
            /// derives the stored total from the five amount fields instead.
            /// </summary>
            public long depositAmount;
            public int depositPersonCode;
            public string personName = string.Empty;
            public string note = string.Empty;
            /// <summary>
            /// Balance still to be cleared for the deposit; Display shows it in the balance column.
            /// </summary>
            public long RemainingClearing = 0;
            /// <summary>
            /// Holds an EntryActionDef value as an int. The default 0 is None, so a new entry is
            /// skipped by DataEntry until CellValueChanged marks it.
            /// </summary>
            public int AddEdit = 0;
        };

        /// <summary>
        /// Values kept in DepositList.AddEdit; CellValueChanged sets Additinal or Updates, and
        /// DataEntry switches on all three non-None values to insert, update or delete.
        /// </summary>
        enum EntryActionDef {
            None = 0,
            Additinal,
            Updates,
            Deleted
        };

        #endregion Define

        /// <summary>
        /// Caller-supplied key for the query: orderer division, orderer code and TargetDate, an int
        /// of year times 100 plus month. Must be set before the form loads, because the Load
        /// handler reads it at once.
        /// </summary>
        private DepositData m_DepositData = new DepositData();

        /// <summary>
        /// 入金情報プロパティ
        /// </summary>
        public DepositData depositdata {
            set { this.m_DepositData = value; }
            get { return this.m_DepositData; }
        }

        /// <summary>
        /// Text of the cell captured by CellEnter when a cell is entered; CellValueChanged compares
        /// the committed text against it and ignores an edit that leaves the text the same.
        /// </summary>
        private string oldCellValue = "";
        /// <summary>
        /// Set to true by CellValueChanged when it marks an entry as added or updated; read only by
        /// btnEnd_Click.
        /// </summary>
        private bool isDirty; // キャンセルボタン押下時の確認用
        /// <summary>
        /// Working copy of the loaded rows plus rows added with btnAdd; rebuilt from the database
        /// by every InitDataLoad call, which discards unsaved edits.
        /// </summary>
        List<DepositList> m_Dlist = new List<DepositList>();
        // 登録データか、選択用の表示かを識別するフラグ
        private bool m_EntryFlg = true;

        /// <summary>
        /// 登録データかの判別プロパティ
        /// true:登録 false:選択
        /// </summary>
        public bool EntryFlg {
            set { this.m_EntryFlg = value; }
            get { return this.m_EntryFlg; }
        }

        /// <summary>
        /// Output value, written by DataSelection from the chosen row just before the dialog closes
        /// with OK; stays 0 when nothing was chosen.
        /// </summary>
        private int m_DepTrgetMonth = 0;

        /// <summary>
        /// 選択された入金情報の対象年月プロパティ
        /// </summary>
        public int DepTrgetMonth {
            set { this.m_DepTrgetMonth = value; }
            get { return this.m_DepTrgetMonth; }
        }

        /// <summary>
        /// Output value, written by DataSelection together with DepTrgetMonth; stays 0 when nothing
        /// was chosen.
        /// </summary>
        private int m_DepositSeqNo = 0;

        /// <summary>
        /// 選択された入金情報の連番プロパティ
        /// </summary>
        public int DepositSeqNo {
            set { this.m_DepositSeqNo = value; }
            get { return this.m_DepositSeqNo; }
        }

        public FrmEntryDeposit() {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: DisplayInitSetting applies the mode (title, buttons, read-only columns)
        /// before InitDataLoad, whose query and Display both branch on the same EntryFlg.
        /// </summary>
        private void FrmEntryDeposit2_Load(object sender, EventArgs e) {
            // Pins the maximized bounds to the form's current position and size, so the fixed-size
            // dialog keeps its layout.
            this.MaximizedBounds = new Rectangle(this.Left, this.Top, this.Width, this.Height);
            DisplayInitSetting();
            InitDataLoad();
        }

        /// <summary>
        /// 画面初期値設定処理
        /// </summary>
        private void DisplayInitSetting() {
            // Only selection mode needs changes here; in entry mode the designer settings stand
            // apart from the header colour below.
            try {
                //グリッドのカラムヘッダカラーの初期化
                foreach (DataGridViewColumn column in this.dgv1.Columns) {
                    // Per-column header colour overrides the grid-wide header style from the
                    // designer; this takes effect because EnableHeadersVisualStyles is false
                    // there.
                    column.HeaderCell.Style.BackColor = Color.Coral;
                }

                // 選択時には不要な項目を非表示
                if (!this.m_EntryFlg) {
                    // 以下は非表示項目の設定
                    this.Text = "入\u3000金\u3000選\u3000択";

                    // 以下はボタンの表示文言・表示可否に関する設定
                    this.btnAdd.Visible = false;
                    // Row deletion writes straight to the database, so it is hidden along with
                    // adding when the form is only used to pick a row.
                    this.btnDelete.Visible = false;
                    // The same button then runs DataSelection instead of DataEntry, see
                    // btnAccept_Click.
                    this.btnAccept.Text = "選\u3000択";

                    //シート部、ロック設定
                    foreach (DataGridViewColumn col in this.dgv1.Columns) {
                        // With every column read-only, CellEnter returns before opening an editor,
                        // so CellValueChanged never marks entries in this mode.
                        col.ReadOnly = true;
                    }

                    // 以下はイベントの設定
                    this.dgv1.CellDoubleClick += new DataGridViewCellEventHandler(dgv1_CellDoubleClick);

                    // Whole-row selection suits picking a row; DataSelection reads
                    // dgv1.CurrentRow, and the double-click handler is only attached in this mode.
                    this.dgv1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    // Removes the highlight the grid gives its first row after loading.
                    this.dgv1.ClearSelection();
                }
            } catch (Exception ex) {
                // Logged only; the form still goes on to load its data.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 画面起動時の入金情報検索
        /// </summary>
        private void InitDataLoad() {
            // Rebuilds both the grid and m_Dlist from the database; it is called on load and again
            // after every delete attempt.
            try {
                // Cleared first so that a failed query leaves an empty grid rather than stale
                // rows.
                this.dgv1.Rows.Clear();
                // Returns an empty ArrayList when the query fails; the index lookup below then
                // throws and the catch logs it.
                ArrayList arList = SelectDepositData();
                this.m_Dlist.Clear();
                // TargetDate is year times 100 plus month: integer division by 100 gives the year
                // and the remainder, padded to two digits, gives the month, so a month value of 3
                // shows as year/03.
                string strTargetMonth = string.Format("{0}/{1}", CommonMotions.cnvTruncate(depositdata.TargetDate / 100), (depositdata.TargetDate % 100).ToString("00"));
                this.lblTargetMonth.Text = strTargetMonth;

                // With no rows returned this is -1 and the lookup below throws; the catch logs it
                // and the grid stays empty.
                int intLastRecode = arList.Count - 1;
                // The orderer name comes from the last row because the UNION is ordered by
                // ORDERERSNAME ascending; in MySQL (the query uses DATE_FORMAT) NULLs sort first,
                // and the orderer-master row is the only one with a non-null name, so it lands at
                // the end.
                string buf = CommonMotions.cnvString(((object[])arList[intLastRecode])[(int)GetData.orderersName]);
                // Guards against a NULL name; the label then keeps its designer text, which is
                // empty.
                if (buf != null) {
                    this.OrderersName.Text = buf;
                }

                // Every returned row becomes an entry, including the orderer-master row with SEQNO
                // 0 and NULL deposit columns; Display treats an entry whose depositPersonCode is 0
                // as a blank row to be filled in.
                foreach (object[] row in arList) {
                    DepositList dl = new DepositList {
                        orderersDivision = CommonMotions.cnvInt(row[(int)GetData.orderersDivision]),
                        orderersCode = CommonMotions.cnvInt(row[(int)GetData.orderersCode]),
                        targetDate = CommonMotions.cnvInt(row[(int)GetData.targetDate]),
                        seqNo = CommonMotions.cnvInt(row[(int)GetData.seqNo]),
                        depositDate = CommonMotions.cnvString(row[(int)GetData.depositDate]),
                        depositAmountCash = CommonMotions.cnvLong(row[(int)GetData.depositAmountCash]),
                        depositAmountBill = CommonMotions.cnvLong(row[(int)GetData.depositAmountBill]),
                        depositFee = CommonMotions.cnvLong(row[(int)GetData.depositFee]),
                        depositCarriage = CommonMotions.cnvLong(row[(int)GetData.depositCarriage]),
                        depositCooperation = CommonMotions.cnvLong(row[(int)GetData.depositCooperation]),
                        depositAmount = CommonMotions.cnvLong(row[(int)GetData.depositAmount]),
                        depositPersonCode = CommonMotions.cnvInt(row[(int)GetData.depositPersonCode]),
                        personName = CommonMotions.cnvString(row[(int)GetData.personName]),
                        note = CommonMotions.cnvString(row[(int)GetData.note]),
                        AddEdit = (int)EntryActionDef.None,  //追加削除フラグ初期化
                        RemainingClearing = CommonMotions.cnvLong(row[(int)GetData.RemainingClearing])
                    };
                    // Entries are appended in query order, which is also the order Display adds
                    // grid rows, keeping list index and grid row index aligned.
                    this.m_Dlist.Add(dl);
                }

                // Display draws the grid from m_Dlist only, so the list must be complete before
                // this call.
                Display();
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 入金情報検索
        /// </summary>
        /// <returns></returns>
        private ArrayList SelectDepositData() {
            // The reader object is closed in the finally block whether the query succeeds or
            // throws.
            IODepositData ioDeposit = new IODepositData();
            // The three key values come from depositdata and are formatted into the SQL text as
            // numbers.
            int orderersDivision = this.depositdata.OrderersDivision;
            int orderersCode = this.depositdata.OrderersCode;
            int targetDate = this.depositdata.TargetDate;
            try {
                StringBuilder SQL = new StringBuilder();

                // First half of the UNION: one row from the orderer master giving the name, the
                // requested target month, SEQNO 0 and NULL for all deposit columns; column order
                // must match the second half and the GetData enum.
                SQL.Append(" ( ");
                SQL.Append("  SELECT ");
                SQL.Append("   CONCAT(OrderersName1, '\u3000', OrderersName2) AS ORDERERSNAME ");
                SQL.Append("   , ORDERCOTEGORY AS ORDERERSDIVISION ");
                SQL.Append("   , ORDERERSCODE AS ORDERERSCODE ");
                // The requested month is injected as a literal so the blank row carries the same
                // TargetDate as the deposits of that month.
                SQL.AppendFormat("   , {0} AS TARGETDATE ", targetDate);
                SQL.Append("   , 0 AS SEQNO ");
                SQL.Append("   , NULL AS DEPOSITDATE ");
                SQL.Append("   , NULL AS DEPOSITAMOUNTCASH ");
                SQL.Append("   , NULL AS DEPOSITAMOUNTBILL ");
                SQL.Append("   , NULL AS FEES");
                SQL.Append("   , NULL AS OTHERADJUSTMENTS");
                SQL.Append("   , NULL AS CNSTRPRICE");
                SQL.Append("   , NULL AS DEPOSITAMOUNT ");
                SQL.Append("   , NULL AS DEPOSITPERSONCODE ");
                SQL.Append("   , NULL AS PERSONNAME ");
                SQL.Append("   , NULL AS NOTE ");
                // Balance 0 for the blank row; in selection mode the filter on REMAININGCLEARING
                // applies only to the second half, so this row is still returned there and Display
                // drops it.
                SQL.Append("   , 0 AS REMAININGCLEARING ");
                SQL.Append("  FROM ");
                SQL.Append("   ORDERERSMASTER ");
                SQL.Append("  WHERE ");
                SQL.AppendFormat("   ORDERCOTEGORY = {0} ", orderersDivision);
                SQL.AppendFormat("  AND ORDERERSCODE = {0} ", orderersCode);
                SQL.Append(" ) ");
                // UNION also removes exact duplicate rows; the rows of the two halves differ in
                // ORDERERSNAME, so none is dropped across them.
                SQL.Append(" UNION ");
                SQL.Append(" ( ");
                // Second half: the saved deposits of the orderer, with the name column NULL so
                // these rows sort before the master row.
                SQL.Append("  SELECT ");
                SQL.Append("   NULL AS ORDERERSNAME ");
                SQL.Append("   , DEP.ORDERERSDIVISION ");
                SQL.Append("   , DEP.ORDERERSCODE ");
                SQL.Append("   , DEP.TARGETDATE ");
                SQL.Append("   , DEP.SEQNO ");
                // Formats the date as yyyy/mm/dd text, the same form CellValueChanged writes into
                // DepositList.depositDate.
                SQL.Append("   , DATE_FORMAT(DEP.DEPOSITDATE, '%Y/%m/%d') AS DEPOSITDATE");
                SQL.Append("   , DEP.DEPOSITAMOUNTCASH ");
                SQL.Append("   , DEP.DEPOSITAMOUNTBILL ");
                SQL.Append("   , DEP.FEES");
                SQL.Append("   , DEP.OTHERADJUSTMENTS");
                SQL.Append("   , DEP.CNSTRPRICE");
                SQL.Append("   , DEP.DEPOSITAMOUNT ");
                SQL.Append("   , DEP.DEPOSITPERSONCODE ");
                SQL.Append("   , PICM.SEALPRINTNAME AS PERSONNAME");
                SQL.Append("   , DEP.NOTE ");
                SQL.Append("   , DEP.REMAININGCLEARING ");
                SQL.Append("  FROM ");
                SQL.Append("   DEPOSITDATA AS DEP ");
                // Left join, so a deposit whose person code has no match in the person master
                // still appears, with a NULL name.
                SQL.Append("   LEFT OUTER JOIN PERSONINCHARGEMASTER PICM ON ");
                SQL.Append("    PICM.PERSONCODE = DEP.DEPOSITPERSONCODE ");
                SQL.AppendFormat("  WHERE DEP.ORDERERSDIVISION ={0} ", orderersDivision);
                SQL.AppendFormat("   AND DEP.ORDERERSCODE = {0} ", orderersCode);
                // Entry mode restricts the deposits to the requested month; the ")" in the text
                // closes the parenthesized second SELECT before ORDER BY.
                if( this.m_EntryFlg ) {
                    SQL.AppendFormat("   AND DEP.TARGETDATE = {0}) ", targetDate);
                    // Sorting by the name column puts the master row last, which InitDataLoad
                    // relies on; within the deposits the order is by SEQNO.
                    SQL.Append(" ORDER BY ");
                    SQL.Append(" ORDERERSNAME ");
                    SQL.Append(", SEQNO ");
                } else {
                    // Selection mode shows all months of the orderer but keeps only deposits whose
                    // balance lies outside -1..1; a balance of 1 or -1 is treated as settled,
                    // while 2 or -2 is kept.
                    SQL.Append("            And (DEP.REMAININGCLEARING < -1 || 1 < DEP.REMAININGCLEARING))");
                    // Ordering by name still puts the master row last; the deposits are ordered by
                    // date.
                    SQL.Append(" ORDER BY ");
                    SQL.Append(" ORDERERSNAME ");
                    SQL.Append(", DEPOSITDATE ");
                }

                ArrayList arData = new ArrayList();
                // A failed read returns an empty list instead of a partial one.
                if (!ioDeposit.ExecuteReader(SQL.ToString(), ref arData, true)) return new ArrayList();

                return arData;
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // Errors are logged and swallowed; callers see an empty list.
                return new ArrayList();
            } finally {
                // Runs on every path, including the early return above.
                ioDeposit.close();
                ioDeposit = null;
            }
        }

        /// <summary>
        /// Listから、dgv1(見える側)へ表示する
        /// </summary>
        private void Display() {
            // Redraws the whole grid from m_Dlist and fills the computed columns; called only from
            // InitDataLoad.
            try {
                // 2016/3/12 メニュー分け都合により画面サイズの調整追加
                if (this.m_EntryFlg) { // 登録時
                    // Entry layout: form 1300 wide with a 1270-wide grid, matching the designer
                    // size.
                    this.Width = 1300;
                    this.dgv1.Width = 1270;
                    // 入金担当者名列・備考列を表示し、残高列を非表示にする
                    this.dgv1.Columns[(int)DispColumn.personName].Visible = true;
                    this.dgv1.Columns[(int)DispColumn.note].Visible = true;
                    this.dgv1.Columns[(int)DispColumn.RemainingClearing].Visible = false;
                } else { // 選択時
                    // Selection layout is 40 pixels wider to make room for the balance column
                    // shown below.
                    this.Width = 1340;
                    this.dgv1.Width = 1310;
                    // 入金担当者名列を非表示にし、残高列を表示する
                    this.dgv1.Columns[(int)DispColumn.personName].Visible = false;
                    this.dgv1.Columns[(int)DispColumn.RemainingClearing].Visible = true;
                }

                // Cleared again here because Display is the place that rebuilds rows, independent
                // of any earlier clear.
                dgv1.Rows.Clear();
                foreach (DepositList dl in m_Dlist) {
                    // Entry mode adds a row for every entry; selection mode skips entries with
                    // depositPersonCode 0, such as the orderer-master row, so there the grid and
                    // the list are no longer index-aligned.
                    if( ( this.m_EntryFlg ) || ( !( dl.depositPersonCode == 0 ) ) ) {
                        // Rows.Add(1) returns the index of the new row, used for all cell writes
                        // below.
                        int i = dgv1.Rows.Add(1);
                        dgv1.Rows[i].Cells[(int)DispColumn.orderersDivision].Value = dl.orderersDivision;
                        dgv1.Rows[i].Cells[(int)DispColumn.orderersCode].Value = dl.orderersCode;
                        dgv1.Rows[i].Cells[(int)DispColumn.targetDate].Value = dl.targetDate;
                        dgv1.Rows[i].Cells[(int)DispColumn.depositDate].Value = dl.depositDate;
                        // The business period shown is the current one from GetPeriodYear, not a
                        // value read from the database.
                        dgv1.Rows[i].Cells[(int)DispColumn.BusinessPeriod].Value = CommonMotions.GetPeriodYear();

                        SetPrice(dgv1.Rows[i].Cells, (int)DispColumn.depositAmountCash, dl.depositAmountCash);
                        SetPrice(dgv1.Rows[i].Cells, (int)DispColumn.depositAmountBill, dl.depositAmountBill);
                        SetPrice(dgv1.Rows[i].Cells, (int)DispColumn.depositFee, dl.depositFee);
                        SetPrice(dgv1.Rows[i].Cells, (int)DispColumn.depositCarriage, dl.depositCarriage);
                        SetPrice(dgv1.Rows[i].Cells, (int)DispColumn.depositCooperation, dl.depositCooperation);
                        // Fee total = fee + carriage + cooperation; for example fee 440, carriage
                        // 0, cooperation 1,000 gives 1,440.
                        long lngBuf = dl.depositFee + dl.depositCarriage + dl.depositCooperation;
                        SetPrice(dgv1.Rows[i].Cells, (int)DispColumn.depositFeeTotal, lngBuf);
                        // Grand total adds cash and bill to the fee total; with cash 100,000 and
                        // bill 0 the example above gives 101,440. DataEntry stores the same sum as
                        // DepositAmount.
                        lngBuf += dl.depositAmountCash + dl.depositAmountBill;
                        SetPrice(dgv1.Rows[i].Cells, (int)DispColumn.depositAmount, lngBuf);
                        // A non-zero person code marks a saved deposit, which keeps its stored
                        // number, person code and person name.
                        if( dl.depositPersonCode != 0 ) {
                            dgv1.Rows[i].Cells[(int)DispColumn.seqNo].Value = dl.seqNo;
                            dgv1.Rows[i].Cells[(int)DispColumn.depositPersonCode].Value = dl.depositPersonCode;
                            dgv1.Rows[i].Cells[(int)DispColumn.personName].Value = dl.personName;
                        } else {
                            // A blank row gets the next number after the largest seqNo in the
                            // list; with saved numbers 1 and 2 and the master row's 0, it shows 3.
                            // Only the grid cell gets this number; the list entry keeps its own
                            // seqNo.
                            int maximumValue = m_Dlist.Max(x => x.seqNo);
                            // The blank row stays unflagged, so DataEntry skips it unless the user
                            // edits it.
                            dl.AddEdit = (int)EntryActionDef.None;
                            dgv1.Rows[i].Cells[(int)DispColumn.seqNo].Value = maximumValue + 1;
                            // A new row is attributed to the logged-in user; DataEntry stores the
                            // login user's code in any case.
                            dgv1.Rows[i].Cells[(int)DispColumn.depositPersonCode].Value = CommonMotions.LoginUserData.PersonCode;
                            dgv1.Rows[i].Cells[(int)DispColumn.personName].Value = CommonMotions.LoginUserData.SealPrintName;
                        }
                        dgv1.Rows[i].Cells[(int)DispColumn.note].Value = dl.note;
                        // Balance formatted like the amounts; visible only in selection mode.
                        SetPrice(dgv1.Rows[i].Cells, (int)DispColumn.RemainingClearing, dl.RemainingClearing);
                    }
                }
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 与えられたセルに、formatを適用して与えられた値を設定する
        /// </summary>
        /// <param name="cells">dgv1.Rows[i].Cells</param>
        /// <param name="index"></param>
        /// <param name="price"></param>
        private void SetPrice(DataGridViewCellCollection cells, int index, long price) {
            // Writes the amount as text with thousands separators and colours negatives red.
            try {
                // The "#,0" format gives 1234567 as "1,234,567" and -500 as "-500"; the cell then
                // holds text, not a number, which is why the other handlers strip commas before
                // parsing.
                cells[index].Value = price.ToString("#,0");
                // Reset to black first so a cell that was negative and is now positive loses its
                // red.
                cells[index].Style.ForeColor = Color.Black;
                if (price < 0L) {
                    cells[index].Style.ForeColor = Color.Red;
                }
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// ●入力イベント時処理体
        /// 備考欄以外は半角固定とする (現金・手形・手数料・送料・協力金)
        /// </summary>
        private void dgv1_CellBeginEdit( object sender, DataGridViewCellCancelEventArgs e )
        {

            //◆以下、一括のイベント・メソッドではオフとする
            this.dgv1.CellBeginEdit -= new DataGridViewCellCancelEventHandler(dgv1_CellBeginEdit);
            // Both handlers are detached while the cell value is rewritten below, so stripping the
            // commas does not run CellValueChanged or re-enter this handler.
            this.dgv1.CellValueChanged -= new DataGridViewCellEventHandler(this.dgv1_CellValueChanged);

            try {
                // Column and row of the cell about to enter edit mode.
                int col = e.ColumnIndex;
                int row = e.RowIndex;

                // This runs inside the BeginEdit call made by CellEnter, so the IME mode set here
                // overrides the one CellEnter just set.
                switch (col) {
                    // Dates are typed as half-width digits and slashes.
                    case (int)DispColumn.depositDate:
                    // 日付
                        this.dgv1.ImeMode = ImeMode.Off;
                        break;
                    // The five editable amount columns share the same preparation.
                    case (int)DispColumn.depositAmountCash:
                    case (int)DispColumn.depositAmountBill:
                    case (int)DispColumn.depositFee:
                    case (int)DispColumn.depositCarriage:
                    case (int)DispColumn.depositCooperation:
                        // データ金額
                        this.dgv1.ImeMode = ImeMode.Off;
                        // ","を除き、フェードをブラックにする
                        string strPrice;
                        // A null cell is shown as "0" in the editor.
                        if (this.dgv1[col, row].Value != null) {
                            // Removes the separators so the editor shows plain digits; for example
                            // "1,234,567" becomes "1234567".
                            strPrice = this.dgv1[col, row].Value.ToString().Replace(",", string.Empty);
                        } else {
                            strPrice = "0";
                        }
                        // Written while CellValueChanged is detached, so this change does not
                        // reach m_Dlist.
                        dgv1[col, row].Value = strPrice;
                        // Drops the red used for negatives while the value is being edited;
                        // SetPrice or CellFormatting restore it afterwards.
                        dgv1[col, row].Style.ForeColor = Color.Black;
                        break;
                    // Notes are the only free-text column, so the IME is switched to Japanese
                    // input.
                    case (int)DispColumn.note:
                        // 備考欄の入力は日本語で
                        this.dgv1.ImeMode = ImeMode.Hiragana;
                        break;
                    // Other columns keep whatever IME mode CellEnter set.
                    default:
                        break;
                }

            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally {
                // Reattached in finally so the handlers come back even when the code above throws.
                this.dgv1.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgv1_CellBeginEdit);
                this.dgv1.CellValueChanged += new DataGridViewCellEventHandler(this.dgv1_CellValueChanged);
            }
        }

        /// <summary>
        /// ●検索項目選択イベント時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv1_CellEnter( object sender, DataGridViewCellEventArgs e ) {
            // Saves the current text of an editable cell and opens its editor as soon as it is
            // entered.
            try {
                // Only reacts while the grid itself has focus; cell entry caused by code while
                // another control is active is ignored.
                if (this.ActiveControl == null) return;
                // The exact type check means the active control must be a DataGridViewEX, not
                // merely any grid.
                if (!this.ActiveControl.GetType().Equals(typeof(DataGridViewEX))) return;

                DataGridViewEX dgv = (DataGridViewEX)sender;
                // Read-only cells never get an editor; in selection mode every column is
                // read-only, so this handler stops here.
                if (dgv.CurrentCell.ReadOnly) return;

                //行数が０
                if (this.dgv1.RowCount == 0) return;


                // ◆変更前の値を保存する
                this.oldCellValue = CommonMotions.cnvString(this.dgv1[e.ColumnIndex, e.RowIndex].Value);

                // ◆列ごとにIMEのモードを変更する

                int col = e.ColumnIndex;
                // Note gets IME on and every other column IME disabled; for the date and amount
                // columns CellBeginEdit, raised by the BeginEdit call below, then switches it to
                // off, and for the note column to Hiragana.
                switch (col) {
                    case (int)DispColumn.note:
                        dgv.ImeMode = ImeMode.On;
                        break;
                    default:
                        dgv.ImeMode = ImeMode.Disable;
                        break;
                }

                // ◆編集モードにする
                dgv.BeginEdit(true);
            } catch (Exception ex) {
                // Logged only; the cell is then left without an editor.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// ●入力イベント完了後処理
        /// </summary>
        private void dgv1_CellValueChanged( object sender, DataGridViewCellEventArgs e ) {
            //◆以下、一括のイベント・メソッドではオフとする	
            this.dgv1.CellEnter -= new DataGridViewCellEventHandler(dgv1_CellEnter);
            // Both handlers are detached because the date handling below writes to the cell again,
            // which would otherwise raise this handler recursively and re-enter CellEnter.
            this.dgv1.CellValueChanged -= new DataGridViewCellEventHandler(this.dgv1_CellValueChanged);

            try {

                // AllowUserToAddRows is off, so NewRowIndex is -1 and this also filters changes to
                // header cells (row -1); changes made while the cell is not being edited are
                // ignored.
                if (e.RowIndex == this.dgv1.NewRowIndex || !this.dgv1.IsCurrentCellDirty) {
                    return;
                }

                //行数が０
                if (this.dgv1.RowCount == 0) {
                    // No rows means there is no list entry to update.
                    return;
                }

                //変更後の値を取得
                string strForEditVlue = CommonMotions.cnvString(this.dgv1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                // An edit that ends with the same text as on entry changes nothing and does not
                // mark the row.
                if (this.oldCellValue == strForEditVlue) return;

                // 2016/3/14 01000000 入金日日付不正対応 追加 ---ここから
                try {
                    // Only the deposit-date column is normalized and checked; other columns go
                    // straight to the list update below.
                    if (this.dgv1.Rows[e.RowIndex].Cells[e.ColumnIndex].ColumnIndex == (int)DispColumn.depositDate) {
                        // 処理年を取得
                        int year = DateTime.Now.Year;
                        // The current year fills in short date input below.
                        year = CommonMotions.cnvTruncate(year);

                        // 入金日のデータを取得
                        string buf = this.dgv1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                        // 未入力なら処理を抜ける
                        if (buf.Length == 0) return;
                        // 日付処理
                        if (CommonMotions.chkNumeric(buf, false)) {
                            // 数字だけで入力されている場合
                            if (buf.ToString().Length <= 4) {
                                // 年月日の要素数より少ない
                                buf = string.Format("{0}/{1}/{2}", year,
                                                                    CommonMotions.cnvInt(buf.Substring(0, 2)),
                                                                    CommonMotions.cnvInt(buf.Substring(2))
                                                                    );
                            }
                        } else {
                            // Non-digit input of five characters or fewer is read as month/day
                            // split at the slash; "3/15" becomes year/3/15. Input without a slash
                            // makes Substring throw, which ends in the error message below.
                            if (buf.ToString().Length <= 5) {
                                // 年月日の要素数より少ない
                                buf = string.Format("{0}/{1}/{2}", year,
                                                    CommonMotions.cnvInt(buf.Substring(0, buf.IndexOf(@"/"))),
                                                    CommonMotions.cnvInt(buf.Substring(buf.IndexOf(@"/") + 1))
                                                    );

                            }
                        }
                        // Anything that is not a valid date after the expansion, for example "315"
                        // read as month 31 and day 5, is rejected through the catch below.
                        if (!CommonMotions.chkDate(buf.ToString())) {
                            // The exception only carries control to the catch, which shows the
                            // date error.
                            throw new Exception();
                        }
                        // Written while the handlers are detached, so writing the expanded date
                        // does not trigger another pass.
                        this.dgv1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = buf.ToString();
                        // The list update below uses the expanded text, not what was typed.
                        strForEditVlue = buf.ToString();
                    }
                } catch (Exception ex) {
                    // Logged, then reported to the user; an invalid date never reaches m_Dlist.
                    logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                    // 入金日が誤りです
                    //エラーを発生させる
                    MessageBox.Show("入金日の値が不正です", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The cell is cleared while the list entry keeps its previous date; the
                    // finally block reattaches the handlers.
                    this.dgv1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                    return;
                }
                // 2016/3/14 01000000 ---ここまで

                // m_Dlist（見えない側）にも保存しておく
                var newAddEdit = false;    // 2016/3/25 01000066 明細行追加後の編集バグ修正 追加
                // Copies the committed value into the entry at the same index as the grid row,
                // which holds in entry mode because Display and btnAdd keep the two aligned.
                switch (e.ColumnIndex) {
                    // An empty cell stores 0; otherwise the text is converted with cnvLong.
                    case (int)DispColumn.depositAmountCash:
                        // 入金額(現金)
                        if (strForEditVlue != "") {
                            m_Dlist[e.RowIndex].depositAmountCash = CommonMotions.cnvLong(strForEditVlue);
                        } else {
                            m_Dlist[e.RowIndex].depositAmountCash = 0;
                        }
                        break;
                    case (int)DispColumn.depositAmountBill:
                        // 入金金額(手形)
                        if (strForEditVlue != "") {
                            m_Dlist[e.RowIndex].depositAmountBill = CommonMotions.cnvLong(strForEditVlue);
                        } else {
                            m_Dlist[e.RowIndex].depositAmountBill = 0;
                        }
                        break;
                    case (int)DispColumn.depositFee:
                        // 振込手数料
                        if (strForEditVlue != "") {
                            m_Dlist[e.RowIndex].depositFee = CommonMotions.cnvLong(strForEditVlue);
                        } else {
                            m_Dlist[e.RowIndex].depositFee = 0;
                        }
                        break;
                    case (int)DispColumn.depositCarriage:
                        // 送
                        if (strForEditVlue != "") {
                            m_Dlist[e.RowIndex].depositCarriage = CommonMotions.cnvLong(strForEditVlue);
                        } else {
                            m_Dlist[e.RowIndex].depositCarriage = 0;
                        }
                        break;
                    case (int)DispColumn.depositCooperation:
                        // 協力金
                        if (strForEditVlue != "") {
                            m_Dlist[e.RowIndex].depositCooperation = CommonMotions.cnvLong(strForEditVlue);
                        } else {
                            m_Dlist[e.RowIndex].depositCooperation = 0;
                        }
                        break;
                    case (int)DispColumn.depositDate:
                        // 入金日
                        DateTime depositdate;
                        // A parsable date is stored as yyyy/MM/dd text, the same form
                        // SelectDepositData returns.
                        if (DateTime.TryParse(strForEditVlue, out depositdate)) {
                            m_Dlist[e.RowIndex].depositDate = depositdate.ToString("yyyy/MM/dd");
                        } else {
                            m_Dlist[e.RowIndex].depositDate = "";
                        }
                        break;
                    case (int)DispColumn.note:
                        // 備考
                        if (strForEditVlue != "") {
                            m_Dlist[e.RowIndex].note = CommonMotions.cnvString(strForEditVlue);
                        } else {
                            m_Dlist[e.RowIndex].note = "";
                        }
                        break;
                    // Columns not listed above are read-only, so an edit there does not mark the
                    // row.
                    default:
                        newAddEdit = true;
                        break;
                }
                // 2016/3/25 01000066 明細行追加後の編集バグ修正 追加 ---ここから
                if (newAddEdit) return;
                // Rows without a number in the grid are not flagged.
                if (this.dgv1.Rows[e.RowIndex].Cells[(int)DispColumn.seqNo].Value == null) return;
                int orgSeqNo = CommonMotions.cnvInt(this.dgv1.Rows[e.RowIndex].Cells[(int)DispColumn.seqNo].Value);
                // Rows whose grid number is beyond every list seqNo are new: with list numbers 0,
                // 1 and 2 the limit is 3, so the blank row numbered 3 by Display, or a btnAdd row
                // numbered 4, is flagged as added, while a saved row numbered 2 is flagged as
                // updated.
                int maximumSeqNo = m_Dlist.Max(x => x.seqNo) +1;
                if (orgSeqNo >= maximumSeqNo) {
                    m_Dlist[e.RowIndex].AddEdit = (int)EntryActionDef.Additinal;
                    // Either flag makes the close button ask for confirmation.
                    this.isDirty = true;
                } else {
                    m_Dlist[e.RowIndex].AddEdit = (int)EntryActionDef.Updates;
                    this.isDirty = true;
                }
                // 2016/3/25 01000066 ---ここまで

            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            } finally {
                // Reattached on every path, including the early returns above.
                this.dgv1.CellEnter += new DataGridViewCellEventHandler(this.dgv1_CellEnter);
                this.dgv1.CellValueChanged += new DataGridViewCellEventHandler(this.dgv1_CellValueChanged);
            }
        }

        /// <summary>
        /// ●数値Only変換処理
        /// </summary>
        private void dgv1_CellValidating( object sender, DataGridViewCellValidatingEventArgs e ) {
            // Checks and reformats amount input before the grid accepts it.
            int col = e.ColumnIndex;
            int row = e.RowIndex;

            // Row -1 is the header row, which has no value to check.
            if (row < 0) return;
            try {
                switch (col) {
                    case (int)DispColumn.depositAmountCash:
                    case (int)DispColumn.depositAmountBill:
                    case (int)DispColumn.depositFee:
                    case (int)DispColumn.depositCarriage:
                    case (int)DispColumn.depositCooperation:
                        // 金額
                        string strInput = e.FormattedValue.ToString().Replace(",", string.Empty);
                        strInput = strInput.Trim();
                        // An empty or blank amount counts as 0 instead of being rejected.
                        if (strInput=="") {
                            strInput = "0";
                        }
                        long buf = 0;
                        // Text that does not parse as a long, such as "12a", is rejected and the
                        // user stays in the cell.
                        if (long.TryParse(strInput, out buf)) {
                            // The allowed range is -9,999,999,999 to 9,999,999,999; 10000000000
                            // fits in a long but is rejected here.
                            if (buf > amount_max || buf < amount_min) {
                                MessageBox.Show("金額が登録可能範囲(-9,999,999,999～9,999,999,999)を超えました。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // Cancel keeps the cell in edit mode until a valid value is
                                // entered.
                                e.Cancel = true;
                            }
                        } else {
                            MessageBox.Show("金額を入力してください", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.Cancel = true;
                        }
                        // A valid amount is rewritten in "#,0" form with negatives in red.
                        if (!e.Cancel) {
                            SetPrice(dgv1.Rows[row].Cells, col, CommonMotions.cnvLong(strInput));
                        }
                        break;
                    default:
                        break;
                }
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// ●フォーマット変換
        /// </summary>
        private void dgv1_CellFormatting( object sender, DataGridViewCellFormattingEventArgs e ) {
            // Keeps dates and amounts in display format and recomputes both totals of the row
            // whenever one of its amount cells is painted.
            DataGridViewEX dgv = (DataGridViewEX)sender;

            try {
                // Formatting can be raised while the grid has no rows; there is nothing to do
                // then.
                if (dgv.RowCount == 0) return;
                // The row is taken from dgv1 by index; the handler is only attached to dgv1, so
                // sender and dgv1 are the same grid.
                DataGridViewRow row = this.dgv1.Rows[e.RowIndex];
                switch (e.ColumnIndex) {
                    // An unparsable date gives DateTime.MinValue from cnvDate and the cell is left
                    // as it is.
                    case (int)DispColumn.depositDate:
                        //日付の整形
                        DateTime dtBuf = CommonMotions.cnvDate(row.Cells[(int)DispColumn.depositDate].Value);
                        // Unchanged texts are not written again in this handler: under Mono every write
                        // repaints the cell, and formatting would then run without end.
                        if (dtBuf.Date != DateTime.MinValue && !dtBuf.ToShortDateString().Equals(row.Cells[(int)DispColumn.depositDate].Value)) {
                            row.Cells[(int)DispColumn.depositDate].Value = dtBuf.ToShortDateString();
                        }
                        break;
                    // Both the editable amounts and the two totals are reformatted here.
                    case (int)DispColumn.depositAmountCash:
                    case (int)DispColumn.depositAmountBill:
                    case (int)DispColumn.depositFee:
                    case (int)DispColumn.depositCarriage:
                    case (int)DispColumn.depositCooperation:
                    case (int)DispColumn.depositFeeTotal:
                    case (int)DispColumn.depositAmount:
                        //価格はフォーマット変換
                        long lng = CommonMotions.cnvLong(dgv[e.ColumnIndex, e.RowIndex].Value);
                        // Negative amounts are red, others use the system control text colour.
                        if (lng < 0L) {
                            dgv[e.ColumnIndex, e.RowIndex].Style.ForeColor = Color.Red;
                        } else {
                            dgv[e.ColumnIndex, e.RowIndex].Style.ForeColor = SystemColors.ControlText;
                        }
                        // Rewrites only when the text differs: "1234" becomes "1,234", while
                        // "1,234" is left alone.
                        if (!lng.ToString("#,0").Equals(dgv[e.ColumnIndex, e.RowIndex].Value)) dgv[e.ColumnIndex, e.RowIndex].Value = lng.ToString("#,0");
                        //手数料合計
                        long depFee =  CommonMotions.cnvLong(row.Cells[(int)DispColumn.depositFee].Value) +
                                        CommonMotions.cnvLong(row.Cells[(int)DispColumn.depositCarriage].Value) +
                                        CommonMotions.cnvLong(row.Cells[(int)DispColumn.depositCooperation].Value);
                        // Fee total is recomputed from the grid cells, not from m_Dlist, so it
                        // follows an edit even before the list is updated.
                        if (!depFee.ToString("#,0").Equals(row.Cells[(int)DispColumn.depositFeeTotal].Value)) row.Cells[(int)DispColumn.depositFeeTotal].Value = depFee.ToString("#,0");
                        //合　計
                        depFee += CommonMotions.cnvLong(row.Cells[(int)DispColumn.depositAmountCash].Value) +
                                        CommonMotions.cnvLong(row.Cells[(int)DispColumn.depositAmountBill].Value);
                        // Grand total adds cash and bill to the fee total, matching the sum
                        // Display and DataEntry use.
                        if (!depFee.ToString("#,0").Equals(row.Cells[(int)DispColumn.depositAmount].Value)) row.Cells[(int)DispColumn.depositAmount].Value = depFee.ToString("#,0");
                        break;
                    default:
                        break;
                }
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 入金行削除ボタンClickイベント
        /// </summary>
        private void btnDelete_Click( object sender, EventArgs e ) {
            // Deletes the row under the current cell directly in the database after confirmation.
            if (MessageBox.Show("選択しているデータを削除します。よろしいでしょうか。", "削除確認",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes
            ) {
                return;
            }
            // The reader object is closed in the finally block.
            IODepositData ioDeposit = new IODepositData();
            try {
                // Uses the row of the current cell; with no current cell this throws and the catch
                // logs it.
                int rowIndex = this.dgv1.CurrentCell.RowIndex;
                // The key is built from the grid cells; seqNo is unboxed with a cast, since
                // Display and btnAdd store it as an int.
                string strCondition = string.Format(" where OrderersDivision = {0} and OrderersCode = {1} and TargetDate = {2} and SeqNo = {3}", this.dgv1.Rows[rowIndex].Cells[(int)DispColumn.orderersDivision].Value,
                                                                                                                                                    this.dgv1.Rows[rowIndex].Cells[(int)DispColumn.orderersCode].Value,
                                                                                                                                                    this.dgv1.Rows[rowIndex].Cells[(int)DispColumn.targetDate].Value,
                                                                                                                                                    (int)this.dgv1.Rows[rowIndex].Cells[(int)DispColumn.seqNo].Value);
                // The true argument differs from DataEntry, which passes false to run inside its
                // own transaction.
                if (!ioDeposit.DeleteAction(strCondition, true)) {
                    throw new Exception();
                }
			} catch (Exception ex) {
                // Rolled back on any failure, including the exception thrown just above.
                ioDeposit.rollback();
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            } finally {
                // The reload below follows in the same finally block.
                ioDeposit.close();
                ioDeposit = null;
                // The reload in the finally runs whether or not the delete succeeded. Either way,
                // unsaved grid edits are replaced by database contents.
                InitDataLoad();
            }
        }

        /// <summary>
        /// 選択/登録ボタンClickイベント
        /// </summary>
        private void btnAccept_Click( object sender, EventArgs e ) {
            // One button serves both modes; its text is set by DisplayInitSetting.
            if (m_EntryFlg) {
                DataEntry();
            } else {
                DataSelection();
            }
        }

        /// <summary>
        /// 対象者抽出
        /// </summary>
        private void GetMassageTargetPerson(IOAllFreeSQL FreeDB, DepositData deposit, ref ArrayList arList) {
            // Fills arList with the people to notify about a deposit for the orderer and target
            // month in deposit.
            try {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Clear();
                // Result columns by index: 0 construction code, 1 and 2 sales person code and
                // name, 3 and 4 construction person code and name; MessageBoardEntry reads them by
                // these indexes.
                sbSql.Append("SELECT A.ConstructionCode, B.PERSONCODE SCODE, B.PERSONNAME SNAME, C.PERSONCODE CCODE, C.PERSONNAME CNAME");

                // Construction records linked to the orderer's request heads.
                sbSql.Append("       FROM CONSTRUCTIONBASEINFO P");
                sbSql.Append("           INNER JOIN REQUESTHEAD H");
                sbSql.Append("                 ON H.REQCONSTRUCTIONCODE = P.CONSTRUCTIONCODE");
                sbSql.AppendFormat("           AND H.ORDERERSDIVISION = {0}", deposit.OrderersDivision);
                sbSql.AppendFormat("           AND H.ORDERERSCODE = {0}", deposit.OrderersCode);

                // Left join to deposit details of the same orderer, month and request number, so
                // requests without a detail are kept.
                sbSql.Append("   LEFT OUTER JOIN DEPOSITDATADETAIL AS DPDE");

                sbSql.Append("        ON DPDE.ORDERERSDIVISION = H.ORDERERSDIVISION");
                sbSql.Append("        AND DPDE.ORDERERSCODE = H.ORDERERSCODE");
                sbSql.AppendFormat("  And DPDE.TARGETDATE = {0}", deposit.TargetDate);
                sbSql.Append("        AND DPDE.REQUESTNO = H.REQUESTNO");

                // Sales person looked up from the construction record.
                sbSql.Append("  LEFT JOIN PERSONINCHARGEMASTER B");
                sbSql.Append("       ON B.PERSONCODE = P.SALESPERSONCODE");

                // Construction person looked up from the construction record; this person becomes
                // the recipient.
                sbSql.Append("  LEFT JOIN PERSONINCHARGEMASTER C");
                sbSql.Append("       ON C.PERSONCODE = P.CONSTRUCTIONPERSONCODE");

                // Comma join; the WHERE clause below ties detail A to the construction code.
                sbSql.Append("    , CONSTRUCTIONBASEINFODETAIL A");

                sbSql.Append("      WHERE P.CONSTRUCTIONCODE = H.REQCONSTRUCTIONCODE");
                sbSql.Append("       AND A.CONSTRUCTIONCODE = P.CONSTRUCTIONCODE");
                sbSql.AppendFormat(" AND A.DETAILNO = {0}", 2);
                // A request qualifies if it is for the target month itself, or is from an earlier
                // month and meets one of the three conditions that follow.
                sbSql.AppendFormat(" AND ((H.REQUESTMONTH = {0})", deposit.TargetDate);
                sbSql.AppendFormat("      Or ((H.REQUESTMONTH < {0})", deposit.TargetDate);
                // Earlier request still unpaid: balance outside -1..1, the same settled band
                // SelectDepositData uses.
                sbSql.Append("                And (H.UNPAIDAMOUNT < -1 Or 1 < H.UNPAIDAMOUNT))");
                // Earlier request with a deposit detail recorded in the target month.
                sbSql.AppendFormat("      Or ((H.REQUESTMONTH < {0})", deposit.TargetDate);
                sbSql.AppendFormat("          And (DPDE.TARGETDATE = {0}))", deposit.TargetDate);
                // Earlier request with a deposit detail recorded in a later month.
                sbSql.AppendFormat("      Or ((H.REQUESTMONTH < {0})", deposit.TargetDate);
                sbSql.Append("                And EXISTS(Select * From DEPOSITDATADETAIL As SearchDp");
                sbSql.Append("                                    Where SearchDp.ORDERERSDIVISION = H.ORDERERSDIVISION");
                sbSql.Append("                                    AND SearchDp.ORDERERSCODE = H.ORDERERSCODE");
                sbSql.AppendFormat("                              And SearchDp.TARGETDATE > {0}", deposit.TargetDate);
                sbSql.Append("                                    AND SearchDp.REQUESTNO = H.REQUESTNO)))");
                // One row per construction person, so each person is notified once even when
                // several requests qualify.
                sbSql.Append("   Group By C.PERSONCODE");

                // Rows are added to the caller's arList; the return value is not checked here.
                FreeDB.ExecuteReader(sbSql.ToString(), ref arList, false);
            } catch (Exception ex) {
                // Logged only; the caller then sees whatever arList already holds.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// メッセージ作成用のテキスト成形
        /// </summary>
        private void SetPaymentMassageString(DepositData deposit, ref StringBuilder strContentText) {
            // Appends the notice body: a greeting with the orderer name, then a text table of
            // date, cash, bill and note.
            try {
                // Uses the orderer name shown on the form, trimmed.
                strContentText.AppendFormat("{0}様より入金がありました。\r\n", this.OrderersName.Text.Trim());
                strContentText.Append("入金内容の確認をよろしくお願いします。");
                strContentText.Append("\r\n");
                strContentText.Append(" \r\n");
                strContentText.Append("|  入金日 |   入金金額(現金)  |   入金金額(手形)  |   備考\r\n");
                strContentText.Append("----------+------------------+------------------+----------\r\n");
                // Only month and day are shown, each padded to two digits.
                strContentText.AppendFormat("|　{0}/{1}　|",  deposit.DepositDate.Month.ToString("00"),
                                                                deposit.DepositDate.Day.ToString("00"));
                // 入金額(現金)
                string price = deposit.DepositAmountCash.ToString("#,0");
                // Left-pads the amount to 16 characters; "100,000" (7 characters) gets 9 spaces.
                // Longer amounts get no padding.
                for (int i = 0; i < 16 - price.Length; i++) {
                    strContentText.Append(" ");
                }

                strContentText.AppendFormat("{0}  |", price);
                // 入金額(手形)
                price = deposit.DepositAmountBill.ToString("#,0");
                // Same 16-character padding for the bill amount.
                for (int i = 0; i < 16 - price.Length; i++) {
                    strContentText.Append(" ");
                }
                strContentText.AppendFormat("{0}  |", price);
                // The note goes last, unpadded.
                strContentText.AppendFormat(" {0}", deposit.Note);

            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 入金情報からメッセージ掲示板にメッセージを投稿する
        /// </summary>
        private bool MessageBoardEntry(DepositData deposit) {
            // Posts one shared message-board notice for a newly added deposit and addresses it to
            // the people found by GetMassageTargetPerson; returns true only after all four
            // transactions commit.
            IOMessageBoardData         ioMsgBrd = new IOMessageBoardData();
            IOMessageBoardTerget       ioMsgBrdTrgt = new IOMessageBoardTerget();
            IOMessageBrowsingHistory   ioMsgView = new IOMessageBrowsingHistory();
            IORecordKey                ioRecKey = new IORecordKey();
            IOMDepartment              ioDept = new IOMDepartment();
            // Used without a transaction, only to read the notice recipients.
            IOAllFreeSQL               arYPMD = new IOAllFreeSQL();

            try {
                //－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－
                //　ライン取得
                //－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－
                DepartmentMaster pl = new DepartmentMaster();
                // The department line is only looked up, and later added as a recipient, when
                // ProductType is 0.
                if (ProductDefine.ProductType == 0) {
                    StringBuilder arlQ = new StringBuilder();
                    arlQ.Append(ioDept.CreatePrimarykeyString((int)PLData.FuncTypeCode.Payment));
                    ioDept.SelectAction(arlQ.ToString(), ref pl, true);
                }

                // Each data object gets its own connection and transaction; all four are rolled
                // back or committed together below.
                ioMsgBrd.connect();
                ioMsgBrd.beginTran();
                ioMsgBrdTrgt.connect();
                ioMsgBrdTrgt.beginTran();
                ioMsgView.connect();
                ioMsgView.beginTran();
                ioRecKey.connect();
                ioRecKey.beginTran();
                arYPMD.connect();

                //入金**月入力済み
                List<MessageBoardData> MsgBoardList = new List<MessageBoardData>();
                //入金データを登録
                    MessageBoardData MsgBoardData = new MessageBoardData();

                    //新規キー取得
                    MsgBoardData.RecordNumber = IOMessageBoardData.GetNewRecordNumber(ioMsgBrd, ioMsgBrdTrgt, ioMsgView, ioRecKey, 1, false);
                    // Branch 0 is used for the notice and for its recipients.
                    MsgBoardData.BranchNumber = 0;

                    ioMsgBrd.CreatePrimarykeyString(MsgBoardData.RecordNumber, MsgBoardData.BranchNumber);

                    //送信元　ユーザーID情報
                    MsgBoardData.FromCode = CommonMotions.LoginUserData.PersonCode;
                    // The sender is the logged-in user.
                    MsgBoardData.FromName = CommonMotions.LoginUserData.PersonName;

                    // Title shows the orderer name.
                    string strMsgText = string.Format("入金確認（{0}）", this.OrderersName.Text.Trim());
                    MsgBoardData.MessageTitle = strMsgText;

                    //本文
                    StringBuilder contnetText = new StringBuilder();
                    SetPaymentMassageString(deposit, ref contnetText);
                    MsgBoardData.MessageContent = contnetText.ToString();

                    //メッセージリンク
                    int depttrg = CommonMotions.cnvInt(deposit.TargetDate);
                    // Link type marks the notice as pointing to a payment entry.
                    MsgBoardData.LinkType = (int)MessageBoardData.LinkTypeDef.PaymentEntry;    //請入金伝票
                    // Year and month come from TargetDate by /100 and %100; the month is not
                    // zero-padded here, so month 3 shows as 3.
                    MsgBoardData.LinkMessage = string.Format("{0}様より{1}年{2}月分の入金がありました。", this.OrderersName.Text, CommonMotions.cnvRound(depttrg / 100), depttrg%100);
                    // Link code "targetDate:division:code", the three keys of the deposit.
                    MsgBoardData.LinkCode = string.Format("{0}:{1}:{2}", deposit.TargetDate, deposit.OrderersDivision, deposit.OrderersCode);
                    // Colours are stored as 0xRRGGBB text: black gives "0x000000", white gives
                    // "0xFFFFFF".
                    MsgBoardData.MessageColor = string.Format("0x{0:X2}{1:X2}{2:X2}", Color.Black.R, Color.Black.G, Color.Black.B); ;     //16進数文字列で表現しております
                    MsgBoardData.BackColor = string.Format("0x{0:X2}{1:X2}{2:X2}", Color.White.R, Color.White.G, Color.White.B); ;     //16進数文字列で表現しております

                    // Stamped with the local time of the save.
                    MsgBoardData.WritingDate = DateTime.Now;

                    //入力者社員コード
                    MsgBoardData.PersonCode = CommonMotions.LoginUserData.PersonCode;

                    //共有フラグ
                    MsgBoardData.ShareFlag = (int)MessageBoardData.Share.Shared;

                    // The list holds exactly this one notice.
                    MsgBoardList.Add(MsgBoardData);


                // Any failure rolls back all four transactions.
                if (!ioMsgBrd.InsertAction(MsgBoardList, false)) {
                    MessageBox.Show("登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ioMsgBrd.rollback();
                    ioMsgBrdTrgt.rollback();
                    ioMsgView.rollback();
                    ioRecKey.rollback();
                    return false;
                }

                // Any recipients already stored under this record and branch are removed before
                // new ones are inserted.
                string primarykey = ioMsgBrdTrgt.CreatePrimarykeyString(MsgBoardData.RecordNumber, MsgBoardData.BranchNumber, 0);
                ioMsgBrdTrgt.DeleteAction(primarykey, false);

                //掲示対象者抽出
                ArrayList arTrgt = new ArrayList();
                // Recipient query runs on the separate connection that has no transaction.
                GetMassageTargetPerson(arYPMD, deposit, ref arTrgt);

                //掲示対象者
                List<MessageBoardTerget> TermList = new List<MessageBoardTerget>();

                // Recipient sequence numbers start at 1 and rise by one per added recipient.
                int nTrgt = 0;
                string sCode = string.Empty;
                string sName = string.Empty;
                int wCode = 0;
                string wName = string.Empty;

                // Only columns 3 and 4, the construction person, become the recipient.
                foreach (object[] values in arTrgt) {
                    sCode = CommonMotions.cnvString(values[1]);
                    sName = CommonMotions.cnvString(values[2]);
                    wCode = CommonMotions.cnvInt(values[3]);
                    wName = CommonMotions.cnvString(values[4]);


                    MessageBoardTerget data = new MessageBoardTerget();
                    data.RecordNumber = MsgBoardData.RecordNumber;
                    data.BranchNumber = MsgBoardData.BranchNumber;
                    // Pre-increment, so the first recipient gets 1.
                    data.SeqNum = ++nTrgt;

                    data.ToCode = wCode;
                    data.ToName = wName;

                    TermList.Add(data);
                }

                // The department line is added only when at least one person was found; with two
                // persons it gets sequence 3.
                if (TermList.Count() > 0) {
                    //掲示対象　ライン
                    MessageBoardTerget data = new MessageBoardTerget();
                    if (ProductDefine.ProductType == 0) {
                        data.RecordNumber = MsgBoardData.RecordNumber;
                        data.BranchNumber = MsgBoardData.BranchNumber;
                        data.SeqNum = ++nTrgt;

                        data.ToCode = pl.DepartmentCode;
                        data.ToName = pl.DepartmentString;

                        TermList.Add(data);
                    }
                }

                // Recipient insert failure rolls back the notice as well.
                if (!ioMsgBrdTrgt.InsertAction(TermList, false))
                {
                    ioMsgBrd.rollback();
                    ioMsgBrdTrgt.rollback();
                    ioMsgView.rollback();
                    ioRecKey.rollback();
                    return false;
                }

                // Committed in the same order the transactions were opened.
                ioMsgBrd.commit();
                ioMsgBrdTrgt.commit();
                ioMsgView.commit();
                ioRecKey.commit();

                return true;

            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // Any exception reports failure to the caller.
                return false;
            } finally {
                // Every connection opened above is closed here, on success and failure alike.
                ioMsgBrd.close();
                ioMsgBrd = null;

                ioMsgBrdTrgt.close();
                ioMsgBrdTrgt = null;

                ioMsgView.close();
                ioMsgView = null;

                ioRecKey.close();
                ioRecKey = null;

                ioDept.close();
                ioDept = null;

                arYPMD.close();
                arYPMD = null;
            }
        }

        /// <summary>
        /// 終了ボタンClickイベント
        /// </summary>
        private void btnEnd_Click( object sender, EventArgs e ) {
            // Closes the dialog, first asking for confirmation if CellValueChanged has flagged
            // unsaved edits.
            try {
                //データの変更があったかフラグを見てメッセージを出す
                if (this.isDirty) {
                    // Answering No keeps the form open with its edits.
                    if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", "終了確認",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No
                    ) {
                        // Cleared so the dialog does not close with a result set elsewhere.
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }

                // Close here leaves DialogResult as it was, not OK, so the caller can tell nothing
                // was saved.
                this.Close();
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 追加ボタンClickイベント
        /// </summary>
        private void btnAdd_Click( object sender, EventArgs e ) {
            // Adds a blank row to the grid and a matching entry to m_Dlist, keeping list index and
            // grid row index aligned.
            try {
                // Returns the index of the new row.
                int rowNo = dgv1.Rows.Add(1);
                //追加行の発注者区分,発注者コード,請求月
                int lastRow = 0;
                // The previous row supplies defaults; with an empty grid the new row is index 0
                // and lastRow stays 0.
                if (rowNo > 0) {
                    lastRow = rowNo - 1;
                }

                int tmpSeqNo = 0;
                // The new grid number is one past the previous row's grid number, while the list
                // entry keeps the previous list seqNo, so the list maximum does not grow. The
                // previous row's date is copied as a default.
                tmpSeqNo = CommonMotions.cnvInt(dgv1.Rows[lastRow].Cells[(int)DispColumn.seqNo].Value);
                // This grid number decides in CellValueChanged that the row is flagged as added,
                // since it lies beyond every list seqNo.
                dgv1.Rows[rowNo].Cells[(int)DispColumn.seqNo].Value = tmpSeqNo + 1;
                // The new row is attributed to the logged-in user, as for the blank row in
                // Display.
                dgv1.Rows[rowNo].Cells[(int)DispColumn.depositPersonCode].Value = CommonMotions.LoginUserData.PersonCode;
                dgv1.Rows[rowNo].Cells[(int)DispColumn.personName].Value = CommonMotions.LoginUserData.SealPrintName;

                // AddEdit starts at 0 (None); the row is only saved after a cell in it is edited.
                DepositList data = new DepositList();
                // Orderer keys and target month come from the previous entry, so the row saves
                // under the same orderer and month.
                data.orderersDivision = m_Dlist[lastRow].orderersDivision;
                data.orderersCode = m_Dlist[lastRow].orderersCode;
                data.targetDate = m_Dlist[lastRow].targetDate;
                data.depositDate = m_Dlist[lastRow].depositDate;
                data.seqNo = m_Dlist[lastRow].seqNo;
                // Appended last, matching the grid row just added at the end.
                m_Dlist.Add(data);


            } catch (Exception ex) {
                // Logged only; if the list access throws, the grid row exists without a list
                // entry.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 表示中のデータ（件数分）を連番、担当者の連番から点数とトランザクションでデータ登録を行います。
        /// 連番、担当者の連番が存在しないのは入力までです。
        /// </summary>
        private void DataEntry() {

            // Both handlers are detached while saving and reattached in finally.
            this.dgv1.CellEnter -= new DataGridViewCellEventHandler(dgv1_CellEnter);
            this.dgv1.CellValueChanged -= new DataGridViewCellEventHandler(this.dgv1_CellValueChanged);

            // The connection is opened only after the confirmation; close in finally runs either
            // way.
            IODepositData ioDeposit = new IODepositData();
            string msg = string.Empty;

            try {
                // Declining returns through finally, which reattaches the handlers.
                if (MessageBox.Show("表示中のデータを登録します。", "登録確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes
                ) {
                    return;
                }

                ioDeposit.connect();
                // All rows are written in this one transaction and committed after the loop.
                ioDeposit.beginTran();
                StringBuilder strCondition = new StringBuilder();
                // Index i is used for both m_Dlist and dgv1.Rows, relying on the alignment kept in
                // entry mode.
                for (int i = 0; i < m_Dlist.Count; i++) {
                    // Unflagged entries, including an untouched blank row, are skipped.
                    if (m_Dlist[i].AddEdit != (int)EntryActionDef.None) {
                        //入金日、入金額のチェック 2016/3/14　01000000 入金日日付不正対応 追加 ---ここから
                        if( !string.IsNullOrEmpty( m_Dlist[i].depositDate ) ) {
                            // For a long, ToString is never empty, so these tests reduce to the
                            // amount being 0; a dated row with cash 0 and bill 0 is rejected even
                            // if it has fees.
                            if( string.IsNullOrEmpty( m_Dlist[i].depositAmountCash.ToString() ) || m_Dlist[i].depositAmountCash == 0 ) {
                                if (string.IsNullOrEmpty(m_Dlist[i].depositAmountBill.ToString()) || m_Dlist[i].depositAmountBill == 0) {
                                    MessageBox.Show("入金日が登録されている行に入金金額が入力されていません。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                            }
                        }
                        // The reverse check: a row with cash or bill not 0 but no date is
                        // rejected.
                        if( string.IsNullOrEmpty( m_Dlist[i].depositDate ) ) {
                            if( !string.IsNullOrEmpty( m_Dlist[i].depositAmountCash.ToString() ) && m_Dlist[i].depositAmountCash != 0 ||
                                !string.IsNullOrEmpty( m_Dlist[i].depositAmountBill.ToString() ) && m_Dlist[i].depositAmountBill != 0 ) {
                                MessageBox.Show("入金金額が登録されている行に入金日が入力されていません。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                         }
                        // 2016/3/14 01000000　---ここまで

                        string sBuf = CommonMotions.cnvString(dgv1.Rows[i].Cells[(int)DispColumn.note].Value);
                        // Guards against a null result; an empty note is saved as "".
                        if (sBuf == null) {
                            sBuf="";
                        }

                        // Same sum as the grid's total column: cash + bill + fee + carriage +
                        // cooperation.
                        long lngTotalCost = 
                            m_Dlist[i].depositAmountCash +
                            m_Dlist[i].depositAmountBill +
                            m_Dlist[i].depositFee +
                            m_Dlist[i].depositCarriage +
                            m_Dlist[i].depositCooperation;



                        // SeqNo comes from the grid cell, not the list, so the number shown for
                        // new rows becomes the saved key; the person code is always the logged-in
                        // user.
                        DepositData data = new DepositData { OrderersDivision   = m_Dlist[i].orderersDivision,
                                                             OrderersCode       = m_Dlist[i].orderersCode,
                                                             TargetDate         = m_Dlist[i].targetDate,
                                                             SeqNo              = (int)dgv1.Rows[i].Cells[(int)DispColumn.seqNo].Value,
                                                             BusinessPeriod     = CommonMotions.GetPeriodYear(),
                                                             DepositDate        = CommonMotions.cnvDate(m_Dlist[i].depositDate),
                                                             DepositAmountCash  = m_Dlist[i].depositAmountCash,
                                                             DepositAmountBill  = m_Dlist[i].depositAmountBill,
                                                             Fees               = m_Dlist[i].depositFee,
                                                             OtherAdjustments   = m_Dlist[i].depositCarriage,
                                                             CnstrPrice         = m_Dlist[i].depositCooperation,
                                                             DepositAmount      = lngTotalCost,
                                                             DepositPersonCode  = CommonMotions.LoginUserData.PersonCode,
                                                             Note               = sBuf
                                                           };
                        // One database action per flagged entry.
                        switch (m_Dlist[i].AddEdit) {
                            // A new deposit starts with its whole total as the balance to clear,
                            // and after the insert MessageBoardEntry posts a notice on its own
                            // connections, so that notice commits separately from this
                            // transaction.
                            case (int)EntryActionDef.Additinal:
                                //保持時アクション　追加

                                //Additinalは入金情報が０なのでDepositAmountでセット
                                data.RemainingClearing = data.DepositAmount;

                                //データ登録
                                if (!ioDeposit.InsertAction(data, false)) {
                                    // The message is set before throwing so the catch can show it.
                                    msg = "入金データ登録エラー";
                                    ioDeposit.rollback();
                                    //エラーを発生させる
                                    throw new Exception();
                                }

                                //掲示板更新
                                MessageBoardEntry(data);

                                break;
                            // For an update the balance is the new total minus what has already
                            // been cleared against this deposit; a total of 101,440 with 60,000
                            // cleared leaves 41,440.
                            case (int)EntryActionDef.Updates:
                                //保持時アクション　修正

                                strCondition.Clear();

                                //消込前を予め取得しておく
                                data.RemainingClearing = data.DepositAmount - CalcRemainingClearing(data.OrderersDivision, data.OrderersCode,
                                                                                                    data.TargetDate, data.SeqNo);

                                //条件作成
                                strCondition.Append(ioDeposit.CreatePrimarykeyString(data.OrderersDivision, data.OrderersCode, data.TargetDate,
                                                                                     data.SeqNo));
                                //データ更新
                                if (!ioDeposit.UpdateAction(strCondition.ToString(), data, false)) {
                                    msg = "入金データ更新エラー";
                                    ioDeposit.rollback();
                                    //エラーを発生させる
                                    throw new Exception();
                                }

                                break;
                            // Removes the deposit by its primary key.
                            case (int)EntryActionDef.Deleted:
                                //保持時アクション　削除

                                strCondition.Clear();

                                //条件作成
                                strCondition.Append(ioDeposit.CreatePrimarykeyString(data.OrderersDivision, data.OrderersCode, data.TargetDate,
                                                                                     data.SeqNo));
                                //データ更新
                                if (!ioDeposit.DeleteAction(strCondition.ToString(), false)) {
                                    msg = "入金データ削除エラー";
                                    ioDeposit.rollback();
                                    //エラーを発生させる
                                    throw new Exception();
                                }

                                break;
                            default:
                                //アクション無し
                                break;
                        }
                    }
                }
                // Reached only if every flagged entry was written.
                ioDeposit.commit();
                CommonMotions.EntryEndMessage("入金入力");
                // OK tells the caller the data were saved.
                this.DialogResult = DialogResult.OK;
                Close();

            } catch (Exception ex) {
                // msg is still empty when the failure did not come from a database action, so the
                // box then shows no text.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                MessageBox.Show(msg, "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                // Reattached on every path, as in the grid handlers.
                this.dgv1.CellEnter += new DataGridViewCellEventHandler(dgv1_CellEnter);
                this.dgv1.CellValueChanged += new DataGridViewCellEventHandler(this.dgv1_CellValueChanged);
                // Closed after a commit, a rollback or an early return.
                ioDeposit.close();
                ioDeposit = null;
            }
        }

        /// <summary>
        /// 入金情報より引数で指定した請求月までの入金額の合計を取得しぬく
        /// </summary>
        private long CalcRemainingClearing( int nDivision, int nOrders, int nMonth, int nSeqNo ) {
            // Returns the total already cleared against one deposit, or 0 when there is none or
            // the query fails.
            IOAllFreeSQL io = new IOAllFreeSQL();
            try {
                StringBuilder sbSQL = new StringBuilder();

                sbSQL.Append("SELECT");
                // Sums six amount columns of the detail rows; ifnull turns the empty sum of zero
                // rows into 0.
                sbSQL.Append(" ifnull(SUM(DEPOSITAMOUNT + TAXAMOUNT + DISCOUNTAMOUNT + CNSTRPRICE + FEES + OTHERADJUSTMENTS), 0) As Val");
                sbSQL.Append(" FROM depositdatadetail");
                sbSQL.AppendFormat(" WHERE ORDERERSDIVISION = {0}", nDivision);
                sbSQL.AppendFormat(" AND ORDERERSCODE = {0}", nOrders);
                // The month argument is matched against DEPOSITMONTH of the detail rows.
                sbSQL.AppendFormat(" AND DEPOSITMONTH = {0}", nMonth);
                sbSQL.AppendFormat(" AND SEQNO ={0}", nSeqNo);

                ArrayList list = new ArrayList();
                // A failed read counts as nothing cleared.
                if (!io.ExecuteReader(sbSQL.ToString(), ref list, true)) return 0;

                if (list.Count < 1) return 0;

                // The single aggregate row holds the sum in its first column.
                return CommonMotions.cnvLong(((object[])list[0])[0]);

            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // Errors also count as nothing cleared, which makes the caller store the full
                // total as the balance.
                return 0;
            } finally {
                io.close();
                io = null;
            }
        }

        /// <summary>
        /// 行選択された情報を呼び元に受け渡す
        /// </summary>
        private void DataSelection() {
            // Confirms the current row, then hands its keys back to the caller and closes with OK.
            try {
                // With no current row this is null, the next access throws and the catch logs it.
                DataGridViewRow selectRow = dgv1.CurrentRow;
                StringBuilder strMsg = new StringBuilder();
                // The number is right-aligned in 5 characters; 3 shows as four spaces then 3.
                strMsg.AppendFormat("入金番号：{0, 5}\r\n",selectRow.Cells[(int)DispColumn.seqNo].Value);
                strMsg.AppendFormat("入金日\u3000：  {0}\r\n",selectRow.Cells[(int)DispColumn.depositDate].Value);
                // The total is formatted with separators and right-aligned in 13 characters.
                strMsg.AppendFormat("入金合計：{0, 13}－\r\nを選択します。", CommonMotions.cnvLong(selectRow.Cells[(int)DispColumn.depositAmount].Value).ToString("#,0"));

                // Declining leaves the form open for another choice.
                if (MessageBox.Show(strMsg.ToString(), "選択確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes) {
                    return;
                }

                // 選択した行の情報を渡す
                this.m_DepTrgetMonth = CommonMotions.cnvInt(selectRow.Cells[(int)DispColumn.targetDate].Value);
                this.m_DepositSeqNo = CommonMotions.cnvInt(selectRow.Cells[(int)DispColumn.seqNo].Value);
                // OK tells the caller that DepTrgetMonth and DepositSeqNo are set.
                this.DialogResult = DialogResult.OK;
                this.Close();
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Attached only in selection mode by DisplayInitSetting; a double-click asks for
        /// confirmation like the select button.
        /// </summary>
        private void dgv1_CellDoubleClick(object sender, DataGridViewCellEventArgs e ) {
            DataSelection();
        }

        /// <summary>
        /// Handler of button1, which the designer sets invisible.
        /// </summary>
        private void button1_Click( object sender, EventArgs e ) {
            IOAllFreeSQL io = new IOAllFreeSQL();
            try {
                #region 指定表コメント取得テスト

                StringBuilder sql = new StringBuilder();

                sql.Append("show full columns from subcontractormaster");

                ArrayList list = new ArrayList();
                if( !io.ExecuteReader( sql.ToString(), ref list, true ) ) {
                    MessageBox.Show( "エラー" );
                    return;
                }
                StringBuilder strMsg = new StringBuilder();
                foreach( object[] row in list ) {
                    strMsg.Clear();
                    strMsg.AppendFormat( "{0}：{1}", CommonMotions.cnvString( row[0] ), CommonMotions.cnvString( row[row.Count() - 1] ) );
                    strMsg.Append( "\r\n" );
                }
                #endregion
                return;

            } catch( Exception ex ) {
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), ex.Message );
            } finally {
                io.close();
                io = null;
            }
        }
    }
}
