/*
 * Runs a dialog that changes the order price of one construction record and lists that record's
 * past price changes. The caller sets ConstructionCode, EditFalg and the current prices before
 * showing it. Load reads the base record, shows the current prices and lists past changes newest
 * first, padded to five grid rows. On 実行 the inputs are checked, a history row is inserted and the
 * base record's two price fields are updated under two transactions; EndButton then reads OK and
 * the price properties hold the new values. A shared change flag, raised by any text edit, drives
 * the discard prompts on row clicks and on closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using System.Reflection;

namespace ProcessManagement.Forms.SubForms
{
    public partial class FrmValueOfOrderDiag : Form
    {
        // コントロールの編集可能／不可能 変更要求フラグ
        bool m_EditFalg;

        // 工事コード
        int m_ConstructionCode;

        // 変更理由
        private string m_ChanngeComment = string.Empty;
        /// <summary>
        /// Plain accessor over m_ChanngeComment; the reason this class saves is read from
        /// textBox003, not from this property.
        /// </summary>
        public string ChanngeComment
        {
            get { return m_ChanngeComment; }
            set { m_ChanngeComment = value; }
        }

        /// <summary>
        /// コントロールの編集可能／不可能 変更要求フラグ
        /// </summary>
        public bool EditFalg
        {
            // Read only by InitFormat during Load, so it has to be set before the dialog is shown;
            // false makes the three inputs read-only and hides 実行.
            get { return m_EditFalg; }
            set { m_EditFalg = value; }
        }

        /// <summary>
        /// 工事コード
        /// </summary>
        public int ConstructionCode
        {
            // Keys every query and update in this form (base info read, history list, history
            // insert, base update), so it must be set before Load runs or before
            // ExistChangeOrderValue is called.
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }

        /// <summary>
        /// 受注金額（呼び出し元）
        /// </summary>
        int m_OrdersDecisionPrice;
        /// <summary>
        /// Shown as the before-price when the dialog opens and overwritten with the new
        /// tax-exclusive amount after a successful save, so the caller can read the result back
        /// after the dialog closes.
        /// </summary>
        public int OrdersDecisionPrice
        {
            get { return m_OrdersDecisionPrice; }
            set { m_OrdersDecisionPrice = value; }
        }

        /// <summary>
        /// 受注金額（税込み）（呼び出し元）
        /// </summary>
        int m_OrdersDecisionPriceInTax;
        /// <summary>
        /// A value of 0 is taken as not supplied: SetInitOrderValue then derives the tax-inclusive
        /// figure from OrdersDecisionPrice and the current tax rate.
        /// </summary>
        public int OrdersDecisionPriceInTax
        {
            get { return m_OrdersDecisionPriceInTax; }
            set { m_OrdersDecisionPriceInTax = value; }
        }

        // テーブル取得情報の保持
        ConstructionBaseInfo m_ConstructionBaseInfo = new ConstructionBaseInfo();

        // 受注金額の「実行」ボタンを押したときの処理結果の保持
        DialogResult m_EndButton;
        /// <summary>
        /// Only btnEnd (No) and a successful btnEntry (OK) assign this; closing through the title
        /// bar leaves it at its default, DialogResult.None.
        /// </summary>
        public DialogResult EndButton
        {
            get { return m_EndButton; }
        }

        /// <summary>
        /// Unsaved-edit flag. textBox_TextChanged sets it on any text change, including changes
        /// made in code, so each method that fills the boxes in code clears it afterwards;
        /// dgvMaster_CellClick and FormClosing read it to decide whether to ask before discarding.
        /// </summary>
        bool m_bChengeAns;

        /// <summary>
        /// Every catch block in this class logs through this logger and swallows the exception, so
        /// a failure shows only as a false return or as no effect.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger
                                      (MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 表示列の点数
        /// </summary>
        private enum DispGridColumn
        {
            /// <summary>
            /// 表示列：番号
            /// </summary>
            SeqNo = 0,
            /// <summary>
            /// 表示列：変更日
            /// </summary>
            ChangeDate,
            /// <summary>
            /// 表示列：変更前金額
            /// </summary>
            BeforePrice,
            /// <summary>
            /// 表示列：変更後金額
            /// </summary>
            AfterPrice,
            /// <summary>
            /// 表示列：変更理由
            /// </summary>
            ChangeComment,
            /// <summary>
            /// 表示列：変更前税込み金額
            /// </summary>
            BeforePriceTax,
            /// <summary>
            /// 表示列：変更後税込み金額
            /// </summary>
            AfterPriceTax
        }

        /// <summary>
        /// 見易さのために データグリッドビュー の 描画行数 で調整
        /// </summary>
        static int s_TempRowCnt = 5;

        /// <summary>
        /// デフォルト コンストラクタ
        /// </summary>
        public FrmValueOfOrderDiag()
        {
            // Only builds the controls; no data is read until Load, which is why the properties
            // can still be assigned after construction.
            InitializeComponent();
        }
        
        /// <summary>
        /// The base record must load first, because m_ConstructionBaseInfo is needed later for
        /// saving; the screen is filled next and InitFormat applies editability last.
        /// </summary>
        private void FrmValueOfOrder_Load(object sender, EventArgs e)
        {
            // Pins the maximized bounds to the dialog's current position and size.
            this.MaximizedBounds = new System.Drawing.Rectangle(this.Left, this.Top,
                                                                this.Width, this.Height);
            // ベースデータの取得
            if (!GetBaseInfoData())
            {
                MessageBox.Show("工事基本情報が存在しません。", "エラー表示",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Closing from inside Load still raises FormClosing; m_bChengeAns is still false
                // here, so no discard prompt appears, and EndButton stays None.
                this.Close();
                return;
            }           

            // 画面初期化処理
            InitDataLoad();

            // 入力欄の編集可否と「実行」ボタンの表示／非表示
            InitFormat();

        }

        /// <summary>
        /// フォーマット 初期化処理
        /// </summary>
        private void InitFormat()
        {
            // Editability comes only from EditFalg at load time; dgvMaster_CellClick later forces
            // these boxes read-only and hides 実行, and no other method in this form turns them back
            // on.
            textBox001.ReadOnly = !m_EditFalg;
            textBox002.ReadOnly = !m_EditFalg;
            textBox003.ReadOnly = !m_EditFalg;
            btnEntry.Visible = m_EditFalg;
        }

        private void FrmValueOfOrderDiag_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on for this form, so it sees Enter before the focused control. Enter
            // moves focus to the next control in tab order and Shift+Enter to the previous one;
            // suppressing the key press keeps the focused control from also receiving it.
            if (e.KeyCode == Keys.Enter)
            {
                //forward focus with shift
                this.ProcessTabKey(!e.Shift);

                // changes msg for key "enter" 
                e.Handled = true;

                e.SuppressKeyPress = true;
            }

        }

        /// <summary>
        /// Shows one past change from the grid in the edit area, in view-only mode.
        /// </summary>
        private void dgvMaster_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // データ変更がある場合は破棄の確認を行う
                if (m_bChengeAns)
                {
                    // The discard prompt comes before the row checks, so it is asked even when the
                    // click lands on a filler row or a header; answering No leaves the edit area
                    // as it was.
                    if (MessageBox.Show("入力したデータを破棄しますか？", "データ表示確認", 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                        == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }

                // 現在選択されている行を取得
                DataGridViewRow row = dgvMaster.CurrentRow;

                // 選択された行がブランクの場合は履歴のデータ表示処理をしない
                if (BlanckRowCheck(row) == false)
                    return;

                // A header click gives RowIndex -1; the row itself is taken from CurrentRow, not
                // from e.RowIndex.
                if (e.RowIndex < 0)
                    return;

                // Resets all five display fields before the row's values are copied in.
                ClearEditArea();

                // 行データを表示欄に転記
                lbl001.Text = CommonMotions.cnvString(row.Cells[(int)DispGridColumn.BeforePrice].Value);
                // BeforePriceTax and AfterPriceTax are hidden columns filled by ItemListDisplay,
                // so the tax-inclusive pair is available here although the grid does not show it.
                lbl002.Text = CommonMotions.cnvString(row.Cells[(int)DispGridColumn.BeforePriceTax].Value);
                textBox001.Text = CommonMotions.cnvString(row.Cells[(int)DispGridColumn.AfterPrice].Value);
                textBox001.ReadOnly = true;
                textBox002.Text = CommonMotions.cnvString(row.Cells[(int)DispGridColumn.AfterPriceTax].Value);
                textBox002.ReadOnly = true;
                textBox003.Text = CommonMotions.cnvString(row.Cells[(int)DispGridColumn.ChangeComment].Value);
                textBox003.ReadOnly = true;

                // The reason can be longer than the box is wide, so the full text is also offered
                // as a tooltip.
                toolTip1.SetToolTip(textBox003, textBox003.Text);
               
                // Must follow the text assignments above: each of them raised TextChanged and set
                // the flag, and leaving it set would prompt about data the user never typed.
                m_bChengeAns = false;

                // 「実行」ボタン表示変更
                btnEntry.Visible = false;

            }
            catch (Exception exp)
            {
                logger.Error($"システムエラー：{CommonMotions.GetMethodName(1)}：{exp.Message}");            
            }
        }

        /// <summary>
        /// 終了ボタンが押下された場合の処理
        /// </summary>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Recorded before Close; if the unsaved-data prompt in FormClosing cancels the close,
            // the form stays open with this already set to No.
            m_EndButton = DialogResult.No;
            Close();
        }

        /// <summary>
        /// 実行ボタンが押下された場合の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEntry_Click(object sender, EventArgs e)
        {
            // On failure the dialog stays open; validation and save errors have already been shown
            // to the user or logged inside EntryValueOfOrder.
            if (EntryValueOfOrder() == false)
            {
                return;
            }

            // OK tells the caller, through EndButton, that the new prices were saved;
            // EntryValueOfOrder already cleared m_bChengeAns, so the Close below passes
            // FormClosing without a prompt.
            m_EndButton = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 編集エリア クリア 処理
        /// </summary>
        private void ClearEditArea()
        {
            try
            {
                // 画面編集エリア初期化
                lbl001.Text = "0";
                lbl002.Text = "0";
                // Each assignment raises TextChanged for its text box, so callers reset
                // m_bChengeAns after calling this.
                textBox001.Text = "0";
                textBox002.Text = "0";
                textBox003.Text = string.Empty;
            }
            catch (Exception exp)
            {
                logger.Error($"システムエラー：{CommonMotions.GetMethodName(1)}：{exp.Message}");
            }
        }

        /// <summary>
        /// 画面初期化処理
        /// </summary>
        private void InitDataLoad()
        {
            try
            {
                // グリッド初期化
                dgvMaster.Rows.Clear();

                // デフォルト表示
                SetInitOrderValue();

                // 受注金額の履歴一覧作成
                ItemListDisplay();

            }
            catch (Exception exp)
            {
                logger.Error($"システムエラー：{CommonMotions.GetMethodName(1)}：{exp.Message}");
            }
        }

        /// <summary>
        /// Fills the before-price labels from the caller's values and sets the new-price boxes to 0
        /// through ClearEditArea.
        /// </summary>
        private void SetInitOrderValue()
        {
            try
            {
                ClearEditArea();

                // The format "#,0" groups thousands and drops decimals, e.g. 1234567 shows as
                // 1,234,567.
                lbl001.Text = m_OrdersDecisionPrice.ToString("#,0");

                // A zero tax-inclusive value from the caller means it was not supplied, so it is
                // computed from the tax-exclusive price; e.g. with a multiplier of 1.1, 50,000
                // gives 55,000 after cnvRound.
                if (m_OrdersDecisionPriceInTax != 0)
                {
                    lbl002.Text = m_OrdersDecisionPriceInTax.ToString("#,0");
                }
                else
                {
                    // 消費税の取得
                    double tax = 1 + CommonMotions.AdaptationConsumptionTax(System.DateTime.Now) / 100;
                    lbl002.Text = CommonMotions.cnvRound(m_OrdersDecisionPrice * tax).ToString("#,0");
                }

                // Cleared last, because ClearEditArea set the flag through TextChanged.
                m_bChengeAns = false;
            }
            catch (Exception exp)
            {
                logger.Error($"システムエラー：{CommonMotions.GetMethodName(1)}：{exp.Message}");
            }
        }

        /// <summary>
        /// 項目リスト表示処理
        /// </summary>
        private void ItemListDisplay()
        {
            // 受注金額変更 テーブルアクセスオブジェクトの作成
            IOOrdersPriceData WKData = new IOOrdersPriceData();

            // The condition selects this construction's history rows, and the descending ChangeNo
            // order puts the newest change first, which matches EntryValueOfOrder inserting its
            // new row at index 0.
            try
            {
                // データグリッドビューの参照設定
                var dgv = this.dgvMaster;

                // グリッドビューをクリア
                dgv.Rows.Clear();

                // 開始キーを作成し条件文を作成
                string where = WKData.CreatePrimarykeyString(m_ConstructionCode, 0);

                // 並び順設定
                where += " ORDER BY ChangeNo Desc";

                // 明細情報の取得
                List<OrdersPriceData> OrdData = new List<OrdersPriceData>();
                // On a failed read the method returns with the grid empty and with no filler rows.
                if (!WKData.SelectAction(where, ref OrdData))
                {
                    return;
                }

                // グリッドビューに明細項目データを設定
                foreach (OrdersPriceData outData in OrdData)
                {
                    // 明細データをグリッドビューに転送する
                    dgv.Rows.Add(outData.ChangeNo,
                                 outData.ChangeDate.ToShortDateString(),
                                 outData.BeforeValue.ToString("#,0"),
                                 outData.AfterValue.ToString("#,0"),
                                 outData.ChangeComment,
                                 outData.BeforeValueInTax.ToString("#,0"),
                                 outData.AfterValueInTax.ToString("#,0")
                                 );
                }

                // グリッドビューの行が5未満の場合に5行になるように空行を追加する
                if (dgv.Rows.Count < s_TempRowCnt)
                {
                    // Pads the grid to s_TempRowCnt rows: with 2 history rows, 3 blank rows are
                    // added; with 5 or more, none.
                    int cnt = s_TempRowCnt - dgv.Rows.Count;

                    string space = string.Empty;
                    for (int i = 0; i < cnt; i++)
                    {
                        // Only the first four cells get empty strings and the rest stay empty; the
                        // rows are read-only and carry no comment text, so BlanckRowCheck rejects
                        // a click on them.
                        int rowid = dgv.Rows.Add(space, space, space, space);
                        dgv.Rows[rowid].ReadOnly = true;
                    }
                }
            }
            catch (Exception exp)
            {
                logger.Error($"システムエラー：{CommonMotions.GetMethodName(1)}：{exp.Message}");
            }
            finally
            {
                // Closed in finally, so the access object is released on success, on the early
                // return and after an exception.
                WKData.close();
                WKData = null;
            }
        }

        /// <summary>
        /// 選択対象のデータグリッドビュー行の空欄チェック
        /// </summary>
        /// <param name="row">データグリッドビュー行</param>
        /// <remarks>true:OK false:NG</remarks>
        private bool BlanckRowCheck(DataGridViewRow row)
        {
            // A row qualifies only when both price cells hold a value, the reason is non-empty and
            // the two prices are not both zero; any exception also counts as not qualifying.
            try
            {
                // 変更後金額が空欄の場合、データ表示しない
                if (CommonMotions.chkObjectIsNull(row.Cells[(int)DispGridColumn.AfterPrice].Value))
                    return false;

                // 変更前金額が空欄の場合、データ表示しない
                if (CommonMotions.chkObjectIsNull(row.Cells[(int)DispGridColumn.BeforePrice].Value))
                    return false;

                // 変更理由が空欄の場合、データ表示しない
                if (CommonMotions.cnvString(row.Cells[(int)DispGridColumn.ChangeComment].Value).Length == 0)
                    return false;

                // A row whose before and after prices both convert to 0, e.g. "0" and "0", is
                // treated as blank.
                if (CommonMotions.cnvInt(row.Cells[(int)DispGridColumn.AfterPrice].Value) == 0
                    && CommonMotions.cnvInt(row.Cells[(int)DispGridColumn.BeforePrice].Value) == 0)
                    return false;
                
                return true;
            }
            catch (Exception exp)
            {
                logger.Error($"システムエラー：{CommonMotions.GetMethodName(1)}：{exp.Message}");
                return false;
            }
        }

        /// <summary>
        /// Order of steps: validate the inputs, add the change as a display row at the top of the
        /// grid, save it through ChangePriceValue, then update the cached prices.
        /// </summary>
        private bool EntryValueOfOrder()
        {
            try
            {
                // 入力欄チェック
                if (DispFeildCheck() == false)
                    return false;

                // 履歴一覧表示データグリッドビューの設定
                var dgv = this.dgvMaster;
                
                // データグリッドビューにTop行目に入力中の行を追加
                dgv.Rows.Insert(0, 1);

                // 新しく追加行を参照
                DataGridViewRow row = dgv.Rows[0];

                // 変更前金額
                row.Cells[(int)DispGridColumn.BeforePrice].Value = 
                    (CommonMotions.cnvInt(lbl001.Text)).ToString("#,0");
                row.Cells[(int)DispGridColumn.BeforePriceTax].Value =
                    (CommonMotions.cnvInt(lbl002.Text)).ToString("#,0");
                // A newly inserted row has no date yet, so a cell that converts to
                // DateTime.MinValue gets today's date; the SeqNo column is left empty in this row.
                if (CommonMotions.cnvDate(row.Cells[(int)DispGridColumn.ChangeDate].Value) == DateTime.MinValue)
                {
                    row.Cells[(int)DispGridColumn.ChangeDate].Value =
                        System.DateTime.Now.ToShortDateString(); 
                }
                row.Cells[(int)DispGridColumn.AfterPrice].Value =
                    (CommonMotions.cnvInt(textBox001.Text)).ToString("#,0");
                row.Cells[(int)DispGridColumn.AfterPriceTax].Value =
                    (CommonMotions.cnvInt(textBox002.Text)).ToString("#,0");
                row.Cells[(int)DispGridColumn.ChangeComment].Value = textBox003.Text;

                // 受注金額変更処理
                if (ChangePriceValue() == false)
                {
                    MessageBox.Show("受注金額登録に失敗しました。", "登録エラー",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error); 
                    return false;
                }
                // Cleared only after the save succeeded, so a failed save keeps the unsaved-data
                // prompt active.
                m_bChengeAns = false;

                // 画面の受注金額保持
                m_OrdersDecisionPrice = CommonMotions.cnvInt(textBox001.Text);
                // Both cached prices now hold the saved values, which the caller reads through
                // OrdersDecisionPrice and OrdersDecisionPriceInTax.
                m_OrdersDecisionPriceInTax = CommonMotions.cnvInt(textBox002.Text);

                return true;
            }
            catch (Exception exp)
            {
                logger.Error($"システムエラー：{CommonMotions.GetMethodName(1)}：{exp.Message}");
                return false;
            }
        }

        /// <summary>
        /// 受注金額の変更情報更新処理
        /// </summary>
        /// <returns></returns>
        private bool ChangePriceValue()
        {
            // 受注金額変更テーブルアクセスオブジェクトの作成
            IOOrdersPriceData PriceDB = new IOOrdersPriceData();
            // Two separate access objects, each with its own connection and transaction: the
            // history insert goes through PriceDB and the base record update through BaseDB.
            IOConstructionBaseInfo BaseDB = new IOConstructionBaseInfo();

            try
            {
                // トランザクション開始
                PriceDB.connect();
                PriceDB.beginTran();

                BaseDB.connect();
                BaseDB.beginTran();

                // 工事別受注金額変更情報データ挿入
                if (OrdersPriceDataInsert(PriceDB) == false)
                {
                    // Only PriceDB has pending work at this point, so only it is rolled back.
                    PriceDB.rollback();
                    return false;
                }

                // 基本情報：受注金額変更データ更新
                if (BaseOrdersDecisionChange(BaseDB) == false)
                {
                    // The history row already sits in PriceDB's open transaction, so both
                    // transactions are rolled back to keep history and base record in step.
                    BaseDB.rollback();
                    PriceDB.rollback();
                    return false;
                }
                   
                // トランザクション終了
                PriceDB.commit();
                // Commits happen only after both steps succeeded, PriceDB first and then BaseDB.
                BaseDB.commit();

                return true;
            }
            catch (Exception exp)
            {
                logger.Error($"システムエラー：{CommonMotions.GetMethodName(1)}：{exp.Message}");
                return false;
            }
            finally
            {
                // Both objects are closed whatever the outcome.
                PriceDB.close();
                PriceDB = null;

                BaseDB.close();
                BaseDB = null;
            }           
        }

        /// <summary>
        /// 工事別受注金額変更情報データ挿入処理
        /// </summary>
        /// <param name="PriceDB"></param>
        /// <returns></returns>
        private bool OrdersPriceDataInsert(IOOrdersPriceData PriceDB)
        {
            // Builds one history record from the screen: before-values from lbl001 and lbl002,
            // after-values and reason from the text boxes, the change date from the current time
            // and the person from CommonMotions.LoginUserData. The branch number is
            // SelectMaxAddDataCount for this construction plus one, e.g. 3 gives 4.
            try
            {
                // 工事コードを元に受注金額変更情報データの取得条件を作成する
                string where = PriceDB.CreatePrimarykeyString(m_ConstructionCode, 0);

                // 変更情報件数を取得し追加分の枝番を求める
                int ChangeNo = PriceDB.SelectMaxAddDataCount(where) + 1;

                // 工事別受注金額変更情報テーブルのレコードクラスを作成
                OrdersPriceData recData = new OrdersPriceData();

                // 工事コード
                recData.ConstructionCode = this.m_ConstructionCode;
                // 枝番
                recData.ChangeNo = ChangeNo;
                // 変更日
                recData.ChangeDate = System.DateTime.Now;
                // 変更者コード
                recData.ChangePersonCode = CommonMotions.LoginUserData.PersonCode;
                // 変更者名
                recData.ChangePersonName = CommonMotions.LoginUserData.PersonName;
                // 変更前金額
                recData.BeforeValue =  CommonMotions.cnvInt(lbl001.Text);
                // 変更前金額（税込み）
                recData.BeforeValueInTax = CommonMotions.cnvInt(lbl002.Text);
                // 変更後金額
                recData.AfterValue = CommonMotions.cnvInt(textBox001.Text);
                // 変更後金額（税込み）
                recData.AfterValueInTax = CommonMotions.cnvInt(textBox002.Text);
                // 変更理由
                recData.ChangeComment = CommonMotions.cnvString(textBox003.Text);

                //工事別受注金額情報テーブルにデータを挿入する
                if (PriceDB.InsertAction(recData) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception exp)
            {
                logger.Error($"システムエラー：{CommonMotions.GetMethodName(1)}：{exp.Message}");
                return false;
            }
        }

        /// <summary>
        /// 基本情報テーブルの受注金額設定を変更前、変更後の値に更新
        /// </summary>
        /// <param name="BaseDB"></param>
        /// <returns></returns>
        private bool BaseOrdersDecisionChange(IOConstructionBaseInfo BaseDB)
        {
            // Runs after the history insert has already read lbl001 and lbl002, so refreshing the
            // labels here from the base record loaded at form open changes only the display, not
            // the inserted row.
            try
            {
                // 変更前金額取得
                this.lbl001.Text = this.m_ConstructionBaseInfo.OrdersDecisionPrice.ToString("#,0");
                this.lbl002.Text = this.m_ConstructionBaseInfo.OrdersDecisionPriceInTax.ToString("#,0");

                // 基本情報テーブルの受注決定金額更新
                if (BaseDB.UpdateFeild(m_ConstructionCode,
                    16,
                    CommonMotions.cnvInt(textBox001.Text)) == false)
                {
                    // The first failed field update ends the method with false, and
                    // ChangePriceValue then rolls back both transactions.
                    return false;
                }

                // 基本情報テーブルの受注決定金額（税込み）更新
                if (BaseDB.UpdateFeild(m_ConstructionCode,
                    17,
                    CommonMotions.cnvInt(textBox002.Text)) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception exp)
            {
                logger.Error($"システムエラー：{CommonMotions.GetMethodName(1)}：{exp.Message}");
                return false;
            }
        }

        /// <summary>
        /// 表示フィールドチェック処理
        /// </summary>
        /// <returns></returns>
        private bool DispFeildCheck()
        {
            // Checks the three inputs in screen order and stops at the first failure with one
            // message; each checked box is passed with its result to chgBackColor, so boxes
            // checked before the failure keep the OK result.
            bool rt = true;

            try
            {
                // --------- 税別受注金額（変更後） ---------
                rt = true;
                // An empty box, or one that chkNumeric rejects, fails; the tax-inclusive box below
                // follows the same rule.
                if (textBox001.Text.Length == 0)
                {
                    rt = false;
                }
                else if (CommonMotions.chkNumeric(textBox001.Text) == false)
                {
                    rt = false;
                }

                CommonMotions.chgBackColor(textBox001, rt);
                if (rt == false)
                {
                    MessageBox.Show("税別受注金額にエラーがあります。", "入力エラー",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // --------- 税込受注金額（変更後） ---------
                rt = true;
                if (textBox002.Text.Length == 0)
                {
                    rt = false;
                }
                else if (CommonMotions.chkNumeric(textBox002.Text) == false)
                {
                    rt = false;
                }

                CommonMotions.chgBackColor(textBox002, rt);
                if (rt == false)
                {
                    MessageBox.Show("税込受注金額にエラーがあります。", "入力エラー",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                
                // --------- 変更理由 ---------
                rt = true;
                // The reason only has to be non-empty; its 200-character cap comes from the box's
                // MaxLength.
                if (textBox003.Text.Length == 0)
                {
                    rt = false;
                }

                CommonMotions.chgBackColor(textBox003, rt);
                if (rt == false)
                {
                    MessageBox.Show("変更理由にエラーがあります。", "入力エラー",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                
                return true;
            }
            catch (Exception exp)
            {
                logger.Error($"システムエラー：{CommonMotions.GetMethodName(1)}：{exp.Message}");
                return false;
            }
        }

        private void textBox_Validated(object sender, EventArgs e)
        {
            try
            {
                // Skipped when focus moved to 終了, so leaving a box for the end button does not
                // rewrite the amounts.
                if (this.ActiveControl.Name.Equals(btnEnd.Name))
                {
                    return;
                }

                TextBox tb = (TextBox)sender;
                var intVal = CommonMotions.cnvInt(tb.Text);

                // A rewrite that changes the text raises TextChanged and so sets m_bChengeAns.
                tb.Text = intVal.ToString("#,0");

                // Only textBox001 and textBox002 subscribe to Validated, so the else branch
                // handles textBox002; each box recomputes its partner from the current tax rate.
                if (tb.Name.Equals(textBox001.Name))
                {
                    // 消費税の取得
                    double tax = 1 + CommonMotions.AdaptationConsumptionTax(System.DateTime.Now) / 100;
                    // Example: with a multiplier of 1.1, 1,000 gives 1,100.
                    var dVal = intVal * tax;
                    textBox002.Text = Math.Round(dVal, 0).ToString("#,0");
                }
                else
                {
                    // 消費税の取得
                    double tax = 1 + CommonMotions.AdaptationConsumptionTax(System.DateTime.Now) / 100;
                    // Reverse direction: 1,100 / 1.1 gives 1,000, and 1,234 / 1.1 = 1,121.8 rounds
                    // to 1,122.
                    var dVal = intVal / tax;
                    textBox001.Text = Math.Round(dVal, 0).ToString("#,0");
                }
            }
            catch (Exception exp)
            {
                logger.Error($"システムエラー：{CommonMotions.GetMethodName(1)}：{exp.Message}");
            }
        }

        /// <summary>
        /// 進行管理システムの 基本情報テーブル取得
        /// </summary>
        /// <returns></returns>
        private bool GetBaseInfoData()
        {
            // 基本情報テーブルアクセスオブジェクトの作成
            IOConstructionBaseInfo WKData = new IOConstructionBaseInfo();

            // Fills m_ConstructionBaseInfo, which BaseOrdersDecisionChange later reads for the
            // before-values; a false result makes Load close the dialog.
            try
            {
                // 取得条件作成
                string where = WKData.CreatePrimarykeyString(m_ConstructionCode);

                // 基本情報データの取得
                if (WKData.SelectAction(where, ref m_ConstructionBaseInfo) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception exp)
            {
                logger.Error($"システムエラー：{CommonMotions.GetMethodName(1)}：{exp.Message}");
                return false;
            }
            finally
            {
                WKData.close();
                WKData = null;
            }
        }
        
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            // Shared by all three text boxes; it fires on assignments made in code as well as on
            // typing.
            try
            {
                // データ変更時のフラグセット処理
                m_bChengeAns = true;

            }
            catch (Exception exp)
            {
                logger.Error($"システムエラー：{CommonMotions.GetMethodName(1)}：{exp.Message}");
            }

        }

        private void FrmValueOfOrderDiag_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close path passes here: 終了, a successful 実行, the title bar and the Close in
            // Load.
            try
            {
                // データ変更がある場合の確認処理
                if (m_bChengeAns && MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", "終了確認",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    // Cancelling keeps the dialog open with its current input.
                    e.Cancel = true;
                }
            }
            catch (Exception exp)
            {
                logger.Error($"システムエラー：{CommonMotions.GetMethodName(1)}：{exp.Message}");
            }
        }

        /// <summary>
        /// 金額変更履歴を調べて存在するかどうかのチェック処理
        /// </summary>
        /// <returns>true:OK:金額変更履歴が１件以上ある false:NG:金額変更履歴が０件である</returns>
        public bool ExistChangeOrderValue()
        {
            // 受注金額変更テーブルアクセスオブジェクトの作成
            IOOrdersPriceData WKData = new IOOrdersPriceData();

            // Needs only ConstructionCode, not Load, so a caller can use it without showing the
            // dialog. A failed read and an empty result both return false, so false does not tell
            // them apart.
            try
            {
                // 指定工事の条件をセットする
                string where = WKData.CreatePrimarykeyString(m_ConstructionCode, 0);

                // 指定工事データ取得
                List<OrdersPriceData> OrdData =
                    new List<OrdersPriceData>();

                // データ取得
                if (WKData.SelectAction
                            (where, ref OrdData) == false)
                {
                    return false;
                }

                if (OrdData.Count == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception exp)
            {
                logger.Error($"システムエラー：{CommonMotions.GetMethodName(1)}：{exp.Message}");
                return false;
            }
            finally
            {
                WKData.close();
                WKData = null;
            }
        }
    }
}
