/*
 * Shows, for one construction code, a grid of head counts summed per job category and company for
 * each work month, with a per-row total and a grand total label. On Load the dialog positions
 * itself relative to LocationPoint, attaches the drag handlers to the grid and labels, and calls
 * DispData, which runs SetHeaderMonth, SetRowData and SetDisplayStyle in that order.
 * SetHeaderMonth queries the distinct months and appends one column per month after the six fixed
 * columns. SetRowData then places each query row into those columns by matching header text, so
 * the month columns must exist first. SetDisplayStyle resets widths and label positions and pads
 * short grids.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using log4net;


namespace ProcessManagement.Forms.SubForms
{
    /// <summary>
    /// 大人数グラフ表示コンボデータ 取決め人数ダイアログ
    /// </summary>
    public partial class FrmNumberOfWorkers : Form
    {
        #region 定数定義
        //roginの定義
        private static readonly ILog logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        //================================================================
        // 列番号
        private enum GridColumn : int
        {
            /// <summary>
            /// №
            /// </summary>
            No,
            /// <summary>
            /// 職種コード
            /// </summary>
            JobCategoryCode,
            /// <summary>
            /// 職種
            /// </summary>
            JobCategoryName,
            /// <summary>
            /// 業者コード
            /// </summary>
            CompanyCode,
            /// <summary>
            /// 業者名称
            /// </summary>
            CompanyName,
            /// <summary>
            /// 人数累計
            /// </summary>
            Total,
            /// <summary>
            /// 開始年月
            /// </summary>
            First,
        }
        // 取得入力票明細データ列番号 
        private enum DetilData : int
        {
            /// <summary>職種コード</summary>
            JobCategoryCode,
            /// <summary>職種名</summary>
            JobCategoryName,
            /// <summary>業者コード</summary>
            CompanyCode,
            /// <summary>業者名</summary>
            CompanyName,
            /// <summary>作業日付</summary>
            DailyDataDate,
            /// <summary>本日人数</summary>
            TodayHeadCount,
        }

        // グリッドの行数（５行）
        private const int s_GridDispLine = 5;
        // ダイアログ自体の幅（初期値682px）
        private const int s_MyWidth = 682;
        // ダイアログ自体の高さ（初期値368px）
        private const int s_MyHeight = 368;
        // 「合計人数」ラベル（初期値212px）
        private const int s_poTitleX = 212;
        // 「合計人数表示」のラベル（初期値：412px）
        private const int s_poTotalX = 412;
        // １～２列のセルの幅（初期値：160px）
        private const int s_CellWidth1 = 160;
        // ３～５列のセルの幅（初期値：200px）
        private const int s_CellWidth2 = 200;
        // 自社
        private KeyValuePair<int, string> s_OwnData = new KeyValuePair<int, string>(-1, "自　　社");
        #endregion


        #region プロパティ
        /// <summary>
        /// 工事コード
        /// </summary>
        public int ConstructionCode
        {
            get
            {
                return this.m_ConstructionCode;
            }
            // Must be assigned before the form is shown: Load calls DispData, and both queries put
            // this value into their WHERE clause.
            set
            {
                this.m_ConstructionCode = value;
            }
        }

        /// <summary>
        /// 担当者コード
        /// </summary>
        public int PersonCode
        {
            get
            {
                return this.m_PersonCode;
            }
            set
            {
                this.m_PersonCode = value;
            }
        }

        /// <summary>
        /// 終了区分
        /// </summary>
        public DialogResult EndButton
        {
            // Only btnEnd_Click assigns the backing field, and it stores DialogResult.None before
            // closing.
            get
            {
                return m_EndButton;
            }
        }

        /// <summary>
        /// 取決め人数表示の座標
        /// </summary>
        public Point LocationPoint
        {
            get
            {
                return m_LocationPoint;
            }
            // Load subtracts the form size from this point, so the dialog's right edge lands on X
            // and its bottom edge 50 px above Y; set it before showing the form.
            set
            {
                m_LocationPoint = value;
            }
        }
        #endregion


        #region メンバ
        // 工事コード
        private int m_ConstructionCode;
        // 担当者コード
        private int m_PersonCode;
        // 終了区分
        private DialogResult m_EndButton;
        // dgvMain用の列スタイルコレクション
        private DataGridViewColumn[] m_GridColList;
        // dgvMain用のセルスタイルコレクション
        private DataGridViewCellStyle[] m_GridCellStyleList;
        // フォーム座標
        private Point m_LocationPoint = new Point(Screen.PrimaryScreen.Bounds.Width / 2 - 341, Screen.PrimaryScreen.Bounds.Height / 2 - 184);
        //============================================
        // マウスカレントポイントXY
        private Point mousePoint;
        #endregion


        #region 初期化
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmNumberOfWorkers()
        {
            InitializeComponent();
        }
        #endregion


        #region フォームロードイベント
        /// <summary>
        /// フォームが開かれるときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmCostStructureDiag_Load(object sender, EventArgs e)
        {
            // フォーム終了、最大が可能な領域
            MaximizedBounds = new Rectangle(this.Left, this.Top, this.Width, this.Height);

             // 表示座標を指定
            Point po = new Point(m_LocationPoint.X - this.Width, m_LocationPoint.Y - (this.Height + 50));
            // Worked example: for LocationPoint (1000, 600) and a form 682 wide and 368 high this
            // gives (318, 182), since 318 + 682 = 1000 and 182 + 368 = 600 - 50.
            this.Location = po;

	        // イベントの定義
            this.dgvMain.MouseDown += new MouseEventHandler(FrmNumberOfWorkers_MouseDown);
            // Mouse events over a child control go to that control rather than the form, so the
            // same drag handlers are attached to the grid and both labels to let the dialog be
            // dragged from them too.
            this.dgvMain.MouseMove += new MouseEventHandler(FrmNumberOfWorkers_MouseMove);

	        lblCompTitle.MouseDown += new MouseEventHandler(FrmNumberOfWorkers_MouseDown);
	        lblCompTitle.MouseMove += new MouseEventHandler(FrmNumberOfWorkers_MouseMove);

	        lblCompTotal.MouseDown += new MouseEventHandler(FrmNumberOfWorkers_MouseDown);
	        lblCompTotal.MouseMove += new MouseEventHandler(FrmNumberOfWorkers_MouseMove);

	        //-----------------
	        // 取決め人数の表示
	        //-----------------
            DispData();
        }
        #endregion


        #region コントロールイベント
        /// <summary>
        /// 「終了」ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
	        // 終了区分
	        this.m_EndButton = DialogResult.None;

            //画面を終了する
            this.Close();
        }
        #endregion


        #region 表示設定
        /// <summary>
        /// 表示設定
        /// </summary>
        /// <remarks>
        /// 行数が指定行数以下の場合、下に行を非公開で追加してスクロールバーを消す
        /// 行数が指定行数以下の場合、一覧の幅を調整
        /// ダイアログの幅を一覧の幅に合わせる
        /// </remarks>
        private void SetDisplayStyle()
        {
            // Widths and label X positions are first reset to the constants, so a previous
            // widening is not applied twice; the rest runs only for five rows or fewer.
            try
            {
                //最後に固定列の幅を戻す。（この場所で設定しないとデータ表示後に設定した値になる。）
                dgvMain.Columns[(int)GridColumn.JobCategoryName].Width = s_CellWidth1;
                dgvMain.Columns[(int)GridColumn.CompanyName].Width = s_CellWidth2;

                //合計人数「表示ラベル」の位置の調整
                Point po;
                po = lblCompTitle.Location;
                po.X = s_poTitleX;
                this.lblCompTitle.Location = po;

                po = lblCompTotal.Location;
                po.X = s_poTotalX;
                this.lblCompTotal.Location = po;

                //表示行数が５行を超えるなら、以下の処理を抜ける
                if (dgvMain.Rows.Count > s_GridDispLine)
                {
                    // SetRowData pads the grid to at least 15 rows when it completes, so this exit
                    // is the usual path; the code below runs when that method found no data or
                    // stopped early, leaving the widths and scroll bars as set above.
                    return;
                }

                //追加行数
                int Cnt = 0;
                //表示行から表示データ行の引く
                Cnt = s_GridDispLine - dgvMain.Rows.Count;

                //追加取り行数が0以上なら行を追加する
                if (Cnt != 0)
                {
                    // Tops the grid up to five rows with blank rows, e.g. two data rows get three
                    // blanks; Rows.Add(int) rejects a count of zero, hence the check.
                    dgvMain.Rows.Add(Cnt);
                }
                //横スクロールバーを表示させない。
                dgvMain.ScrollBars = ScrollBars.None;

                //列ヘッダの幅を取得
                int RowHeaderWidth = 0;
                // The visible No (50 px) and job (160 px) columns put the company column at about
                // s_poTitleX and the Total column at about s_poTotalX, which is where the labels
                // were reset above.
                RowHeaderWidth = dgvMain.RowHeadersWidth;

                //「業者名」の列の幅の調整
                dgvMain.Columns[(int)GridColumn.CompanyName].Width += RowHeaderWidth;

                //「職種」の列の幅の調整
                dgvMain.Columns[(int)GridColumn.JobCategoryName].Width += RowHeaderWidth;

                //合計人数「表示ラベル」の位置の調整
                po = lblCompTitle.Location;
                // With the designer's RowHeadersWidth of 20, JobCategoryName goes 160 to 180,
                // CompanyName 200 to 220, the title label X 212 to 232 and the total label X 412
                // to 432.
                po.X += RowHeaderWidth;
                this.lblCompTitle.Location = po;

                po = lblCompTotal.Location;
                po.X += RowHeaderWidth;
                this.lblCompTotal.Location = po;
            }
            catch (Exception ex)
            {
                //例外エラーメッセージ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion


        #region 表示処理
        /// <summary>
        /// 表示処理
        /// </summary>
        private void DispData()
        {
            // The order matters: SetRowData finds month cells by comparing with headers made by
            // SetHeaderMonth, and SetDisplayStyle depends on the row count SetRowData leaves. Each
            // step catches and logs its own exceptions, so a failure in one does not stop the
            // next.
            try
            {
	            //月見出しの編集
                SetHeaderMonth();

	            //一覧の表示
                SetRowData();

	            //表示設定
                SetDisplayStyle();
            }
            catch (Exception ex)
            {
                //例外エラーメッセージ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion


        #region 見出しの編集
        /// <summary>
        /// 見出しの編集
        /// </summary>
        private void SetHeaderMonth()
        {
            // インスタンス
            IODailyDataDetail iODailyDataDetail = new IODailyDataDetail();

            try
            {
	            //作業年月の取得
                StringBuilder Sb = new StringBuilder();
                // Lists each distinct work month of the construction as a yyyy/mm string in
                // ascending order; these strings become column headers and must match the ExecDate
                // format used in SetRowData.
                Sb.Append("SELECT");
                Sb.Append(" DATE_FORMAT(A.DAILYDATADATE, '%Y/%m') As ExecDate");
                Sb.Append(" FROM DAILYDATADETAIL A");
                Sb.AppendFormat(" WHERE A.ConstructionCode = {0}", m_ConstructionCode);
                Sb.Append(" Group By ExecDate");      //念のためグループ化
                Sb.Append(" ORDER BY ExecDate");      //列を開始年月順

                // 検索実行
                ArrayList ResList = new ArrayList();
                iODailyDataDetail.ExecuteReader(Sb.ToString(), ref ResList, true);

                // データの件数が0件ならReturn
                if (ResList.Count == 0)
                {
                    // With no months no month columns are added, and the grid keeps only its six
                    // fixed columns.
                    return;
                }

                //最低2列作成する（それ以下だと内容の作成処理でエラーが発生する）
                int Rows = ResList.Count;
                if (Rows < 2)
                {
                    // Rows here counts columns to create; one month gives headers month and empty.
                    Rows = 2;
                }
        
                // 検索結果件数分の列スタイルならび
                m_GridColList = new DataGridViewColumn[Rows];
                // 検索結果件数分のセルスタイルならび
                m_GridCellStyleList = new DataGridViewCellStyle[Rows];

                string MonthWk = string.Empty;
                for(int i = 0; i < Rows; i++)
                {
                    //列見出しの編集(前月は空白)
                    MonthWk = string.Empty;
                    if (i < ResList.Count)
                    {
                        // Each result row is an object array whose first element is ExecDate.
                        MonthWk = CommonMotions.cnvString(((object[])ResList[i])[0]); 
                    }
                    // 列の作成＆スタイル定義
                    CreateColumn(i, MonthWk);
                }
                return;
            }
            catch (Exception ex)
            {
                //例外エラーメッセージ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                // Runs on every exit path, including the early return and the catch.
                iODailyDataDetail.close();
                iODailyDataDetail = null;
            }
        }
        #endregion


        #region 一覧列生成
        /// <summary>
        /// 一覧列生成
        /// </summary>
        private void CreateColumn(int Cnt, string Title)
        {
            try
            {
                // Cnt indexes the arrays sized in SetHeaderMonth, so it must be below their
                // length. The column is added to the grid before its header, name, width and style
                // are set; its header text is what SetRowData matches against, and its name is
                // GridColumns followed by Cnt.
                DataGridViewEX dgv = dgvMain;
                //オブジェクトを作成します
                m_GridCellStyleList[Cnt] = new DataGridViewCellStyle();
                //右寄せにする
                m_GridCellStyleList[Cnt].Alignment = DataGridViewContentAlignment.MiddleRight;

                //列種フォーマットの作成
                m_GridColList[Cnt] = new DataGridViewColumn();
                //セルの列数見出しフォーマットを列フォーマット格納
                m_GridColList[Cnt].CellTemplate = new DataGridViewTextBoxCell();

                dgv.Columns.Add(m_GridColList[Cnt]);

                m_GridColList[Cnt].CellTemplate = new DataGridViewTextBoxCell();
                //格納した列フォーマットがセルスタイルを格納
                m_GridColList[Cnt].DefaultCellStyle = m_GridCellStyleList[Cnt];
                //列メモリに見出しを格納
                m_GridColList[Cnt].HeaderText = Title;
                //列メモリに名前を格納
                m_GridColList[Cnt].Name = string.Format("GridColumns{0}", Cnt);
                //読み取り専用にしない
                m_GridColList[Cnt].ReadOnly = false;
                //列幅の変更を許可しない
                m_GridColList[Cnt].Resizable = DataGridViewTriState.False;
                //「ソート」の表示を許可しない
                m_GridColList[Cnt].SortMode = DataGridViewColumnSortMode.NotSortable;
                //列幅を設定
                m_GridColList[Cnt].Width = 80;
            }
            catch (Exception ex)
            {
                //例外エラーメッセージ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion


        #region 一覧行のデータ内容の編集
        /// <summary>
        /// 行のデータ内容の編集
        /// </summary>
        private void SetRowData()
        {
            // インスタンス
            IODailyDataDetail iODailyDataDetail = new IODailyDataDetail();
            Double CompTotal = 0.0;      //合計人数

            try
            {
                // Numbers for the No column; passed by ref to GetDataRow, which advances it only
                // when it adds a row, so each job and company pair gets one consecutive number.
                int icnt = 1;
                //作成済み行数をクリア
                this.dgvMain.Rows.Clear();

                //本日人数の一覧生成
                StringBuilder Sb = new StringBuilder();
                // One result row per job category, company and month with the summed head count,
                // in the column order of DetilData; sorting by company and job keeps each pair's
                // months together and ascending.
                Sb.Append("SELECT");
                Sb.Append(" A.JOBCATEGORYCODE");
                Sb.Append(", B.JOBCATEGORYNAME");
                Sb.Append(", A.COMPANYCODE");
                Sb.Append(", C.COMPANYNAME");
                Sb.Append(", DATE_FORMAT(A.DAILYDATADATE, '%Y/%m') As ExecDate");
                Sb.Append(", SUM(A.TODAYHEADCOUNT) As ExecCnt");
                Sb.Append(" FROM");
                Sb.Append(" DAILYDATADETAIL A");
                Sb.Append(" LEFT JOIN SUBCONTRACTORJOBCATEGORY B");
                Sb.Append(" ON A.JOBCATEGORYCODE = B.JOBCATEGORYCODE");
                Sb.Append(" LEFT JOIN SUBCONTRACTORMASTER C");
                Sb.Append(" ON A.COMPANYCODE = C.COMPANYCODE");
                Sb.AppendFormat(" WHERE A.ConstructionCode = {0}", m_ConstructionCode);
                Sb.Append(" GROUP BY");
                Sb.Append(" A.JOBCATEGORYCODE");
                Sb.Append(", B.JOBCATEGORYNAME");
                Sb.Append(", A.COMPANYCODE");
                Sb.Append(", C.COMPANYNAME");
                Sb.Append(", DATE_FORMAT(A.DAILYDATADATE, '%Y/%m')");
                Sb.Append(" ORDER BY");
                Sb.Append(" A.COMPANYCODE");
                Sb.Append(", A.JOBCATEGORYCODE");
                Sb.Append(", ExecDate");    //列を開始年月順
                
                // 検索実行
                ArrayList ResList = new ArrayList();
                iODailyDataDetail.ExecuteReader(Sb.ToString(), ref ResList, true);

                // データの件数が0件ならReturn
                if (ResList.Count == 0)
                {
                    // Returns with the grid cleared; the finally block still writes the total of 0
                    // to the label.
                    return;
                }

                DataGridViewEX dgv = dgvMain;
                //コントロールのデータを格納した分ループ
                foreach (object[] objWk in ResList)
				{
				    //行データの取得
				    DataGridViewRow dgvr = GetDataRow(objWk, ref icnt);

				    // Worked example: a pair with 3 in month A and 2 in month B arrives as two
				    // result rows. The first fills month A with 3.0 and sets the total to 3.0; the
				    // second finds the same grid row, fills month B with 2.0 and re-adds every
				    // month cell, giving 5.0, so the total is right once the pair's last row is
				    // processed.
				    Double DispCnt  = 0.0;		//表示人数
				    //対象年月の人数表示
				    string ExecDateWk = CommonMotions.cnvString(objWk[(int)DetilData.DailyDataDate]);
				    for (int i = (int)GridColumn.First; i < dgv.ColumnCount; i++)
				    {
				    	// Header text equality is the only link between a result row and a month
				    	// column, so the date format in both queries must stay identical.
				    	if (ExecDateWk.Equals(dgv.Columns[i].HeaderText))
				    	{
				            dgvr.Cells[i].Value = CommonMotions.cnvDouble(objWk[(int)DetilData.TodayHeadCount]).ToString("#,0.0");
				    	}
				    	DispCnt += CommonMotions.cnvDouble(dgvr.Cells[i].Value);
				    }
				    dgvr.Cells[(int)GridColumn.Total].Value = DispCnt.ToString("#,0.0");		//累計の表示
				}

				//累計の行ごとの編集
				for (int rcnt = 0; rcnt < dgv.RowCount; rcnt++)
				{
					// The grand total sums the row totals and is shown in finally without
					// decimals, e.g. 5.0 and 2.4 give 7.4, displayed as 7.
					CompTotal += CommonMotions.cnvDouble(dgv.Rows[rcnt].Cells[(int)GridColumn.Total].Value);
				}

                //最低行数設定（デザイン時で表示行数設定に従うため。１５以上なら何もせず）
                if (dgv.RowCount < 15)
                {
                    // Blank rows bring the grid up to 15, e.g. four data rows get eleven; padding
                    // comes after the totals, so blanks add nothing to them.
                    int Cnt = 0;
                    //表示行から表示データ行の引く
                    Cnt = 15 - dgv.RowCount;
                    //行を追加
                    dgv.Rows.Add(Cnt);
                }

                return;
            }
            catch (Exception ex)
            {
                //例外エラーメッセージ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                // Setting the label here means it shows whatever total was reached, 0 when the
                // query returned nothing or failed before summing.
                iODailyDataDetail.close();
                iODailyDataDetail = null;

                //合計人数の表示
                this.lblCompTotal.Text = CompTotal.ToString("#,0");
            }
        }
        #endregion


        #region データ行の取得
        /// <summary>
        /// データ行の取得
        /// </summary>
        /// <returns></returns>
        private DataGridViewRow GetDataRow(object[] wrkobj, ref int icnt)
        {
	        //行データの取得
            DataGridViewRow dgvRow = null;
            // Rows match on job category code and company code only, both sides converted with
            // cnvInt; the linear search sees only data rows, because SetRowData pads with blanks
            // after this loop.
            try
            {
                //対象コントロールがすでに作られていたら、それを囲む行を返す。
                DataGridViewEX dgv = dgvMain;
                for (int i = 0; i < dgv.RowCount; i++)
                {
                    int JobCate = CommonMotions.cnvInt(wrkobj[(int)DetilData.JobCategoryCode]);
                    int Company = CommonMotions.cnvInt(wrkobj[(int)DetilData.CompanyCode]);
                    int GridJob = CommonMotions.cnvInt(dgv.Rows[i].Cells[(int)GridColumn.JobCategoryCode].Value);
                    int GridCom = CommonMotions.cnvInt(dgv.Rows[i].Cells[(int)GridColumn.CompanyCode].Value);
                    if (JobCate == GridJob && Company == GridCom)
                    {
                        dgvRow = dgv.Rows[i];
                        break;
                    }
                }
                if (dgvRow == null)
                {
			        //表示データ
                    int JobCateKey = CommonMotions.cnvInt(wrkobj[(int)DetilData.JobCategoryCode]);
                    string JobCateValue = CommonMotions.cnvString(wrkobj[(int)DetilData.JobCategoryName]);
                    int CompanyKey = CommonMotions.cnvInt(wrkobj[(int)DetilData.CompanyCode]);
                    string CompanyValue = CommonMotions.cnvString(wrkobj[(int)DetilData.CompanyName]);
                    // Company code -1 (s_OwnData.Key) is shown with the fixed own-company label
                    // instead of the joined name.
                    if (CompanyKey == s_OwnData.Key)
                    {
                        CompanyValue = s_OwnData.Value;
                    }

                    //対象コントロールが未作成なら作成
                    int i = dgv.Rows.Add(icnt++
                                         , JobCateKey
                                         , JobCateValue
                                         , CompanyKey
                                         , CompanyValue
                                         , 0);
                    //作成した行を返す
                    dgvRow = dgv.Rows[i];
                }
                // The row is either an existing one or a new row holding No, both codes, both
                // names and a Total of 0, with empty month cells.
                return dgvRow;
            }
            catch (Exception ex)
            {
                //例外エラーメッセージ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // On an exception the row found or added so far is returned, which may be null.
                return dgvRow;
            }
        }
        #endregion


        #region フォームムーブ
        /// <summary>
        /// フォームの移動開始時に呼ばれる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FrmNumberOfWorkers_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // Cursor position in the sender's client coordinates, kept as the drag anchor.
                this.mousePoint = new Point(e.X, e.Y);
            }
        }

        /// <summary>
        /// フォームが移動しているときに呼ばれる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FrmNumberOfWorkers_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // Moves the form by the cursor's offset from the anchor; since the form follows
                // the cursor, later offsets are measured from the same anchor again. E.g. anchor
                // (10, 10) and cursor at (15, 12) move the form 5 right and 2 down.
                this.Left += e.X - this.mousePoint.X;
                this.Top += e.Y - this.mousePoint.Y;
            }
        }
        #endregion


        #region 終了処理
        /// <summary>
        /// 終了処理
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Frees designer-owned components before the base form releases its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
