namespace ProcessManagement.Forms.DataEntry
{
    using System;
    using System.Windows.Forms;
    using DataModel;
    using DB.IOAccess;
    using Common;
    using CustomControls;
    using ControlsAction;

    /// <summary>
    /// 更新系メニュー：請求書作成用依頼書一覧クラス
    /// </summary>
    public partial class FrmReqInputList : Form
    {
        // 表示列位置インデックス定義
        private enum DispColumn
        {
            // No
            No,

            /// <summary>
            /// 営業部署
            /// </summary>
            SalesDepartment,

            /// <summary>
            /// 営業担当者
            /// </summary>
            SalesPerson,

            /// <summary>
            /// 工事部署
            /// </summary>
            ConstructionDepartment,

            /// <summary>
            /// 工事担当者
            /// </summary>
            ConstructionPerson,

            /// <summary>
            /// 工事名称
            /// </summary>
            ConstructionName,

            /// <summary>
            /// 工事状態
            /// </summary>
            Status,

            /// <summary>
            /// 営業期
            /// </summary>
            ConstructionPeriod,

            /// <summary>
            /// 工事コード
            /// </summary>
            ConstructionCode,

            /// <summary>
            /// 順番
            /// </summary>
            OrderNo,

            /// <summary>
            /// 作成状況
            /// </summary>
            BillingMark
        };

        // データ列位置インデックス定義
        private enum GetData
        {
            // 工事コード
            ConstructionCode,

            /// <summary>
            /// 営業期
            /// </summary>
            ConstructionPeriod,

            /// <summary>
            /// 工事名称
            /// </summary>
            ConstructionName,

            /// <summary>
            /// 工事状態
            /// </summary>
            ConstructionStatusFlg,

            /// <summary>
            /// 営業担当者コード
            /// </summary>
            SalesCode,

            /// <summary>
            /// 営業担当者名
            /// </summary>
            SalesName,

            /// <summary>
            /// 営業部署コード
            /// </summary>
            SalesDepCode,

            /// <summary>
            /// 営業部署コード名
            /// </summary>
            SalesDepName,

            /// <summary>
            /// 営業担当者表示順
            /// </summary>
            SalesManDispOrder,

            /// <summary>
            /// 営業部署表示順
            /// </summary>
            SalesDepDispOrder,

            /// <summary>
            /// 工事担当者コード
            /// </summary>
            ConstCode,

            /// <summary>工事担当者名</summary>
            ConstName,

            /// <summary>工事担当者部署コード</summary>
            ConstDepCode,

            /// <summary>工事担当者部署名</summary>
            ConstDepName,

            /// <summary>工事担当者表示順</summary>
            ConstManDispOrder,

            /// <summary>工事担当者部署表示順</summary>
            ConstDepDispOrder,

            /// <summary>メインになる工事コード</summary>
            MainConstructionCode,

            /// <summary>入力金額</summary>
            RequestValue,

            /// <summary>受注決定金額</summary>
            OrderValue
        }

        #region フィールド
        /// <summary>
        /// 実行プロセス区分
        /// </summary>
        private int m_ExecuteFlg;

        /// <summary>
        /// 請求区分フラグ（0:完了後 1:出来高）
        /// </summary>
        private int m_ExecuteSubFlg;

        /// <summary>
        /// データ追加ボタン使用FLG
        /// </summary>
        private bool m_DataAddtionButton;

        /// <summary>
        /// プロセスをスキップしてform_closingするため
        /// </summary>
        private bool m_CloseingProcessOff;

        /// <summary>
        /// 列の初期表示幅
        /// </summary>
        private int[] m_CellSize;

        /// <summary>
        /// 画面表示時の幅
        /// </summary>
        private int m_FormWidthSize;

        /// <summary>
        /// 画面表示時のグリッド幅
        /// </summary>
        private int m_GridWidthSize;

        /// <summary>
        /// 工事選択された工事コード
        /// </summary>
        private int m_ConstructionCode;

        /// <summary>
        /// ログ出力
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region プロパティ

        /// <summary>
        /// 実行プロセス区分
        /// </summary>
        public int ExecuteFlg
        {
            // Set by the caller before the form loads. It indexes ClsExcute.ProcessExecuteName for
            // the title and is passed to ClsExcute.NextProcess when a project is opened.
            get { return this.m_ExecuteFlg; }
            set { this.m_ExecuteFlg = value; }
        }

        /// <summary>
        /// データ追加ボタン使用FLG
        /// </summary>
        public bool DataAddtionButton
        {
            get { return this.m_DataAddtionButton; }
            set { this.m_DataAddtionButton = value; }
        }

        /// <summary>
        /// 選択された工事コード
        /// </summary>
        public int ConstructionCode
        {
            get { return this.m_ConstructionCode; }
        }

        /// <summary>
        /// 請求区分フラグ（0:完了後 1:出来高）
        /// </summary>
        public int ExecuteSubFlg
        {
            // Set by the caller before the form loads. It is matched against A.BILLINGSPLITFLG,
            // chooses the status lower bound in the first query branch and picks the title suffix.
            // Only 0 and 1 get a suffix and a status bound.
            get { return this.m_ExecuteSubFlg; }
            set { this.m_ExecuteSubFlg = value; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmReqInputList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~FrmReqInputList()
        {
            try
            {
                System.GC.Collect();
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }

        /// <summary>
        /// 画面が閉じられる前に発生するイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConstructionList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The flag is already set when the form closes through the end button or by opening a
            // project, so BackProcess runs only once. Any other close, such as the title bar
            // button, steps the process back here.
            if (m_CloseingProcessOff)
            {
                return;
            }

            ClsExcute.BackProcess();
        }

        /// <summary>
        /// 終了ボタンクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // プロセスを戻してから閉じる（FormClosingでの二重処理を防ぐ）
            ClsExcute.BackProcess();
            // Set this before Close(), because Close raises FormClosing before it returns.
            this.m_CloseingProcessOff = true;
            this.Close();
        }

        /// <summary>
        /// 更新ボタンクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataUpDate_Click(object sender, EventArgs e)
        {
            DataDisplay();
        }

        /// <summary>
        /// フォームのロード時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmReqInputList_Load(object sender, EventArgs e)
        {
            // 営業期の設定
            SetInitnumUDConstPro();

            // どの権限でも初期設定は自分の部署と担当者を表示する
            SetcmbDepartment();
            // Persons are loaded after departments because the person query reads the selected
            // department. The period and radio handlers are attached only at the end of Load, so
            // restoring values in InitDepPersonCode does not fire them. The combo TextChanged
            // handlers are attached by SetcmbDepartment and SetcmbPersons themselves, so they are
            // already live during the rest of Load.
            SetcmbPersons();

            // コンボボックス
            InitCombBox();

            // 画面表示スタイルの保持
            InitDisplayStyle();

            // 部署・担当者の初期値設定
            InitDepPersonCode();

            // 一覧の初期設定
            InitDataLoad();

            // イベントを適用.
            SetControlEvent();
        }

        /// <summary>
        /// 一覧ダブルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the column header was double-clicked.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (dgvEntry.RowCount == 0)
            {
                return;
            }

            // 工事名称が未入力なら抜ける.
            if (CommonMotions.chkCellBlank(dgvEntry.CurrentRow.Cells[(int)DispColumn.ConstructionName].Value))
            {
                // Blank rows (padding and the separators between status groups) have no project
                // name and are ignored.
                return;
            }

            // 工事コードを取得
            int iCode = CommonMotions.cnvIntFromStringCode(dgvEntry.CurrentRow.Cells[(int)DispColumn.ConstructionCode].Value.ToString(), "-");

            // 順番を取得
            int iOrderNo = CommonMotions.cnvInt(dgvEntry.CurrentRow.Cells[(int)DispColumn.OrderNo].Value);

            // 次画面へ遷移
            SubProcessExecute(iCode, iOrderNo);
        }

        /// <summary>
        /// 独自ショートカットキー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConstructionBaseInfoList_KeyDown(object sender, KeyEventArgs e)
        {
            // Tab_Nextの実装
            if (e.KeyCode == Keys.Return && !e.Alt && !e.Control)
            {
                // KeyPreview is on, so Enter moves focus like Tab, and Shift+Enter moves backward.
                // Marking the key handled keeps the focused control from also processing it.
                ProcessTabKey(!e.Shift);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// 営業期→一覧変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numUDConstPro_ValueChanged(object sender, EventArgs e)
        {
            // Both lists are scoped by the period, so departments are rebuilt first and then
            // persons. Each list reselects its previous value.
            SetcmbDepartment();
            SetcmbPersons();
            // 担当者と部署の対応を検査する
            if (!SetPerosonToDepartment())
            {
                // If the selected person's department cannot be resolved for this period, the grid
                // keeps its old contents.
                return;
            }

            DataDisplay();
        }

        /// <summary>
        /// 部署コンボボックス変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbDepartment_TextChanged(object sender, EventArgs e)
        {
            // 担当者の一覧を再取得
            SetcmbPersons();

            // The person candidates depend on the department, so the list is rebuilt before the
            // query. An empty department also resets the person to empty.
            DataDisplay();
        }

        /// <summary>
        /// 担当者変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbConstructionPerson_TextChanged(object sender, EventArgs e)
        {
            // 担当者と部署の対応を検査する
            if (!SetPerosonToDepartment())
            {
                // On false, the grid is not refreshed.
                return;
            }

            DataDisplay();
        }

        /// <summary>
        /// 画面の大きさを変更した場合のChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConstructionList_SizeChanged(object sender, EventArgs e)
        {
            // A minimized window is skipped. Maximized spreads the extra grid width over the
            // visible columns, and Normal restores the initial widths.
            if (this.WindowState != FormWindowState.Minimized)
            {
                if (this.WindowState == FormWindowState.Maximized)
                {
                    CellSizeChangesWhenChangingScreenSize(false);
                }
                else if (this.WindowState == FormWindowState.Normal)
                {
                    CellSizeChangesWhenChangingScreenSize(true);
                }
            }
        }

        /// <summary>
        /// ラジオボタンが変更された場合、一覧表示を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Only radioButton1 is wired. Checking radioButton2 unchecks radioButton1, so either
            // choice raises this handler once and reloads once.
            DataDisplay();
        }

        /// <summary>
        /// イベントを適用する
        /// </summary>
        private void SetControlEvent()
        {
            // Attached last so that restoring the period and the radio state during Load does not
            // trigger extra reloads.
            try
            {
                // 営業期変更時
                this.numUDConstPro.ValueChanged += new EventHandler(this.numUDConstPro_ValueChanged);
                // 営業か工事か変更時
                this.radioButton1.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            }
            catch (Exception err)
            {
                // エラー出力
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }
    }
}
