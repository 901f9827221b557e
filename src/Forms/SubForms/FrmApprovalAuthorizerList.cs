/*
 * Shows the approvers for one construction code and approval code in sequence order, with each
 * approver's status and date, in a small grid. The caller sets ConstructionCode, ApprovalCode,
 * OrderNo and LocationPoint before showing the form. On Load the form is placed to the left of
 * LocationPoint and DataDispApproval fills the grid from one SQL query, then pads it with blank
 * rows up to five. Double-clicking an approver row queues process 205 through ClsExcute with three
 * parameters, sets ExecApprovalScreen and closes, so the caller can read that flag afterwards. The
 * mouse handlers let the user drag the form by pressing on it or on the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using log4net;

using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.SubForms
{
	public class FrmApprovalAuthorizerList : Form
	{
		private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/* 各グリッドのセル幅 */
		static int[] s_Cellwidth = new int[] { 00, 40, 220, 120, 120 };
		/// <summary>
		/// When the query returns fewer rows than this, the finally block in DataDispApproval adds
		/// blank rows to make up the difference.
		/// </summary>
		private const int s_GridRowCount = 5;									//グリッドの行個数
		private const int s_MyWidth = 528;										//フォームの幅
		private const int s_MyHeight = 172;										//フォームの高さ

		/// <summary>
		/// These values are cell indexes and follow the order in which InitializeComponent adds the
		/// columns: Column1 (hidden), Column02, Column03, Column06, Column2.
		/// </summary>
		enum GridColumn : int
		{
			PersonCode,                     // 0：承認者コード
			No,                             // 1：承認順序
			AuthorName,                     // 2：承認者名
			ApprovalStatus,                 // 3：承認状態
			ApprovalDate,                   // 4：承認日

		};
		/// <summary>
		/// These values are positions in the SELECT list built in DataDispApproval, so the two must
		/// be changed together.
		/// </summary>
		enum GetData : int
		{
			ConstructionCode,               // 0：工事番，
			ApprovalCode,                   // 1：承認種別
			DepartmentCode,                 // 2：承認部署
			SeqNo,                          // 3：承認順序
			ApprovalPerson,                 // 4：承認者
			PersonName,                     // 5：氏名
			ApprovalStatus,                 // 6：承認状態
			PetitionApprovalDate,           // 7：起案承認日／稟議書承認日
			BaseStatus,                     // 8：申請者承認状態
		};

		private int m_ConstructionCode;			// 工事番
		private int m_ApprovalCode;				// 承認番
		/// <summary>
		/// Passed as the third parameter to process 205 on double-click.
		/// </summary>
		private int m_OrderNo = 1;
		/// <summary>
		/// Centres a 528x172 box on the primary screen; for example, a 1920x1080 screen gives (696,
		/// 454).
		/// </summary>
		private Point m_LocationPoint = new Point((Screen.PrimaryScreen.Bounds.Width / 2) - s_MyWidth / 2, (Screen.PrimaryScreen.Bounds.Height / 2) - s_MyHeight / 2);
		/// <summary>
		/// The press position is in the coordinates of whichever control raised MouseDown, either
		/// the form or the grid.
		/// </summary>
		private Point mousePoint;
		/// <summary>
		/// Stays false unless a double-click hands off to process 205; the caller reads it after
		/// the form closes.
		/// </summary>
		private bool m_ExecApprovalScreen;		// TRUE = 承認画面実行

		private System.ComponentModel.IContainer components = null;
		private Button btnEnd;
		private DataGridViewEX dgvDispApproval;
		private DataGridViewTextBoxColumn Column1;
		private DataGridViewTextBoxColumn Column02;
		private DataGridViewTextBoxColumn Column03;
		private DataGridViewTextBoxColumn Column06;
		private DataGridViewTextBoxColumn Column2;
		private Label label1;
		private Label label2;

		public int ConstructionCode
		{
			get { return m_ConstructionCode; }
			set { m_ConstructionCode = value; }
		}

		public int ApprovalCode
		{
			get { return m_ApprovalCode; }
			set { m_ApprovalCode = value; }
		}

		public int OrderNo
		{
			get { return m_OrderNo; }
			set { m_OrderNo = value; }
		}

		public Point LocationPoint
		{
			get { return m_LocationPoint; }
			set { m_LocationPoint = value; }
		}

		public bool ExecApprovalScreen
		{
			get { return m_ExecApprovalScreen; }
			set { m_ExecApprovalScreen = value; }
		}

		/// <summary>コンストラクタ</summary>
		public FrmApprovalAuthorizerList()
		{
			InitializeComponent();
		}

		/// <summary>初期処理</summary>
		private void FrmApprovalAuthorizerList_Load( object sender, EventArgs e )
		{
			//画面の高さ幅の指定
			Width = s_MyWidth;
			Height = s_MyHeight;

			// Left and Top are read here, before Location is changed on the next lines.
			MaximizedBounds = new Rectangle( Left, Top, Width, Height );		//20170331 最大化による表示ぶれ防止

			// The form's right edge lands on LocationPoint.X; with the default X of 696 and a
			// width of 528, the left edge is at 168.
			Point po = new Point( m_LocationPoint.X - Width, m_LocationPoint.Y );
			Location = po;

			//承認一覧を表示する
			DataDispApproval();

			// The grid covers most of the client area, so presses on it are routed to the same
			// drag handlers as the form's own.
			dgvDispApproval.MouseDown += FrmApprovalAuthorizerList_MouseDown;
			dgvDispApproval.MouseMove += FrmApprovalAuthorizerList_MouseMove;
		}

		/// <summary>終了処理</summary>
		private void FrmApprovalAuthorizerList_FormClosing( object sender, FormClosingEventArgs e )
		{
		}

		/// <summary>処理終了</summary>
		private void btnEnd_Click( object sender, EventArgs e )
		{
			Close();
		}

		/// <summary>明細ダブルクリック時処理</summary>
		private void dgvDispApproval_CellDoubleClick( object sender, DataGridViewCellEventArgs e )
		{
			try{
				// Header cells report an index of -1.
				if ( e.ColumnIndex < 0 || e.RowIndex < 0 )
					return;
				// Padding rows have an empty name, so double-clicking them does nothing. The check
				// uses CurrentRow rather than e.RowIndex.
				if ( CommonMotions.chkCellBlank( ((DataGridViewEX)sender).CurrentRow.Cells[(int)GridColumn.AuthorName].Value ) )      //承認者名空白ならPass
					return;
				// label2 holds the numeric BaseStatus. The query also yields 5 when no sequence-1
				// record exists.
				if ( CommonMotions.cnvInt( label2.Text ) == 5 )	//本人キャンセルされていたらPass
					return;

				//検索処理
				int wrBasePoint = ClsExcute.NextProcess( 205 );

				// Parameters are appended in this order: construction, approval type, order
				// number.
				ClsExcute.ProcControlPara[wrBasePoint].IntExecParameter.Add( ConstructionCode );		// 工事番  
				ClsExcute.ProcControlPara[wrBasePoint].IntExecParameter.Add( ApprovalCode );			// 承認種別
				ClsExcute.ProcControlPara[wrBasePoint].IntExecParameter.Add( OrderNo );				// 承認順序
				// The flag is set before Close so that it is already true when the caller resumes.
				m_ExecApprovalScreen = true;
				Close();
			}
			catch ( Exception ex )
			{
				// A failure is only logged; the form stays open.
				logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), ex.Message );
			}
		}

		/// <summary>明細にデータを表示する</summary>
		private void DataDispApproval()
		{
			IOAllFreeSQL wrIoSqlData = new IOAllFreeSQL();

			try{
				//グリッドデータ のクリア
				dgvDispApproval.Rows.Clear();

				//SQL文作成
				StringBuilder sb = new StringBuilder();
				sb.Append("Select");
				sb.Append(" A.ConstructionCode");
				sb.Append(", B.ApprovalCode");
				sb.Append(", B.DepartmentCode");
				sb.Append(", B.SeqNo");
				sb.Append(", B.ApprovalPerson");
				sb.Append(", D.PersonName");
				// -1 means this approver has no record yet, so the status cell keeps its dash.
				sb.Append(", ifnull(C.ApprovalStatus, -1)");
				sb.Append(", C.PetitionApprovalDate");
				// BaseStatus is the status of the sequence-1 record, or 5 when that record is
				// missing.
				sb.Append(", ifnull(E.ApprovalStatus, 5)");
				sb.Append(" From constructionbaseinfo As A");

				sb.Append(" Left Join approvalmaster As B");
				// The int values are formatted straight into the SQL text.
				sb.AppendFormat(" On B.ApprovalCode = {0}", ApprovalCode);
				sb.Append("       And B.DepartmentCode = A.ConstrDepCode");

				// The inner join drops approvers with no person-master row. It also drops the
				// whole row when B found no match, so a construction with no matching approval
				// master shows no rows.
				sb.Append(" Inner Join personinchargemaster As D");
				sb.Append("       On D.PersonCode = B.ApprovalPerson");

				sb.Append(" Left Join processapproval As C");
				sb.Append("       On C.ConstructionCode = A.ConstructionCode");
				sb.AppendFormat(" And C.ApprovalCode = {0}", ApprovalCode);
				sb.Append("       And C.PersonCode = B.ApprovalPerson");
				// Sequence 1 is excluded so that the applicant's own record is never read as an
				// approver's status.
				sb.Append("       And C.SeqNo > 1");

				sb.Append(" Left Join processapproval As E");
				sb.Append("       On E.ConstructionCode = A.ConstructionCode");
				sb.AppendFormat(" And E.ApprovalCode = {0}", ApprovalCode);
				sb.Append("       And E.SeqNo = 1");

				sb.Append(" Where");
				sb.AppendFormat(" A.ConstructionCode = {0}", ConstructionCode);
				sb.Append(" Order By B.SeqNo");

				ArrayList retList = new ArrayList();
				// On failure the method returns early, but the finally block still closes the
				// reader and pads the grid.
				if ( !wrIoSqlData.ExecuteReader( sb.ToString(), ref retList, true ) )
					return;

				//明細表示
				int icnt = 0;
				// Holds the numeric fields at their GetData positions; the name and date are kept
				// in separate variables. The array is cleared for each row.
				int[] GetIndex = new int[9];
				foreach ( Object[] readRow in retList )
				{
					Array.Clear( GetIndex, 0, GetIndex.Length );
					GetIndex[(int)GetData.ConstructionCode] = CommonMotions.cnvInt( readRow[(int)GetData.ConstructionCode] );
					GetIndex[(int)GetData.ApprovalCode] = CommonMotions.cnvInt( readRow[(int)GetData.ApprovalCode] );
					GetIndex[(int)GetData.DepartmentCode] = CommonMotions.cnvInt( readRow[(int)GetData.DepartmentCode] );
					GetIndex[(int)GetData.SeqNo] = CommonMotions.cnvInt( readRow[(int)GetData.SeqNo] );
					GetIndex[(int)GetData.ApprovalPerson] = CommonMotions.cnvInt( readRow[(int)GetData.ApprovalPerson] );
					string PersonName = CommonMotions.cnvString( readRow[(int)GetData.PersonName] );
					GetIndex[(int)GetData.ApprovalStatus] = CommonMotions.cnvInt( readRow[(int)GetData.ApprovalStatus] );
					DateTime ApprovalDate = CommonMotions.cnvDate( readRow[(int)GetData.PetitionApprovalDate] );
					GetIndex[(int)GetData.BaseStatus] = CommonMotions.cnvInt( readRow[(int)GetData.BaseStatus] );

					int gridRoMax = dgvDispApproval.Rows.Add( 1 );
					DataGridViewRow gridRow = dgvDispApproval.Rows[gridRoMax];
					gridRow.Cells[(int)GridColumn.PersonCode].Value = GetIndex[(int)GetData.ApprovalPerson];
					// The number shown is the display position starting at 1, not SeqNo.
					gridRow.Cells[(int)GridColumn.No].Value = ++icnt;
					gridRow.Cells[(int)GridColumn.AuthorName].Value = PersonName;
					gridRow.Cells[(int)GridColumn.ApprovalStatus].Value = "－";
					// Statuses 0 and -1 keep the dash; positive values index ApprovalStatusString.
					if ( GetIndex[(int)GetData.ApprovalStatus] > 0 )
						gridRow.Cells[(int)GridColumn.ApprovalStatus].Value = CommonDefine.ApprovalStatusString[GetIndex[(int)GetData.ApprovalStatus]];
					gridRow.Cells[(int)GridColumn.ApprovalDate].Value = "－";
					// A date whose day equals DateTime.MinValue's is treated as no date.
					if ( ApprovalDate.Date != DateTime.MinValue.Date )
						gridRow.Cells[(int)GridColumn.ApprovalDate].Value = ApprovalDate.ToShortDateString();
				}
				// Uses the last row's BaseStatus, which every row shares because E joins on the
				// construction only. With no rows the array is still all zeros.
				label1.Text = CommonDefine.ApprovalStatusString[GetIndex[(int)GetData.BaseStatus]];
				label2.Text = GetIndex[(int)GetData.BaseStatus].ToString();
			}
			catch ( Exception ex )
			{
				logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), ex.Message );
			}
			finally{
				wrIoSqlData.close();
				wrIoSqlData = null;

				// For example, 3 rows gives 2 blank rows; with 5 or more rows nothing is added and
				// the scroll bars stay.
				int dgvAddRowCnt = ( s_GridRowCount - dgvDispApproval.Rows.Count );
				if ( dgvAddRowCnt > 0 )
				{
					dgvDispApproval.ScrollBars = ScrollBars.None;
					// The hidden row headers are 20 wide, so the name column grows from 220 to 240
					// and the columns total 520, the grid width.
					dgvDispApproval.Columns[(int)GridColumn.AuthorName].Width += dgvDispApproval.RowHeadersWidth;
					dgvDispApproval.Rows.Add(dgvAddRowCnt);
				}
			}
		}

		/// <summary>畳面移動開始</summary>
		private void FrmApprovalAuthorizerList_MouseDown( object sender, MouseEventArgs e )
		{
			// Only the left button starts a drag.
			if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
				mousePoint = new Point( e.X, e.Y );
		}
		/// <summary>畳面移動</summary>
		private void FrmApprovalAuthorizerList_MouseMove( object sender, MouseEventArgs e )
		{
			if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
			{
				// Moving by the offset from the press point keeps the cursor over the same spot on
				// the control.
				Left += ( e.X - mousePoint.X );
				Top += ( e.Y - mousePoint.Y );
			}
		}

		/// <summary>使用中のリソースをすべてクリーンアップします。</summary>
		protected override void Dispose( bool disposing )
		{
			// Standard dispose pattern: the component container is released only when disposing is
			// true.
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>画面構成</summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle noStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle nameStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle statusStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dateStyle = new DataGridViewCellStyle();
			btnEnd = new Button();
			label1 = new Label();
			label2 = new Label();
			dgvDispApproval = new DataGridViewEX();
			Column1 = new DataGridViewTextBoxColumn();
			Column02 = new DataGridViewTextBoxColumn();
			Column03 = new DataGridViewTextBoxColumn();
			Column06 = new DataGridViewTextBoxColumn();
			Column2 = new DataGridViewTextBoxColumn();
			( (System.ComponentModel.ISupportInitialize)( dgvDispApproval ) ).BeginInit();
			SuspendLayout();
			// btnEnd
			btnEnd.BackColor = Color.Blue;
			btnEnd.Font = new Font( "ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 128 ) ) );
			btnEnd.ForeColor = Color.White;
			btnEnd.Location = new Point( 401, 133 );
			btnEnd.Name = "btnEnd";
			btnEnd.Size = new Size( 120, 30 );
			btnEnd.TabIndex = 3;
			btnEnd.Text = "終\u3000了";
			btnEnd.UseVisualStyleBackColor = false;
			btnEnd.Click += new EventHandler( btnEnd_Click );
			// label1
			label1.BackColor = Color.White;
			label1.BorderStyle = BorderStyle.Fixed3D;
			label1.Font = new Font( "ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 128 ) ) );
			label1.Location = new Point( 1, 133 );
			label1.Name = "label1";
			label1.Size = new Size( 200, 30 );
			label1.TabIndex = 48;
			label1.TextAlign = ContentAlignment.MiddleCenter;
			// label2
			label2.BackColor = Color.White;
			label2.Location = new Point( 201, 133 );
			label2.Name = "label2";
			label2.Size = new Size( 21, 30 );
			label2.TabIndex = 49;
			label2.Visible = false;
			// dgvDispApproval
			dgvDispApproval.AllowUserToAddRows = false;
			dgvDispApproval.AllowUserToDeleteRows = false;
			dgvDispApproval.AllowUserToResizeColumns = false;
			dgvDispApproval.AllowUserToResizeRows = false;
			dgvDispApproval.BackgroundColor = Color.White;
			dgvDispApproval.BorderStyle = BorderStyle.Fixed3D;
			headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			headerStyle.BackColor = Color.Gold;
			headerStyle.Font = new Font( "ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 128 ) ) );
			headerStyle.ForeColor = Color.Black;
			headerStyle.SelectionBackColor = SystemColors.Highlight;
			headerStyle.SelectionForeColor = SystemColors.HighlightText;
			headerStyle.WrapMode = DataGridViewTriState.True;
			dgvDispApproval.ColumnHeadersDefaultCellStyle = headerStyle;
			dgvDispApproval.ColumnHeadersHeight = 21;
			dgvDispApproval.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			dgvDispApproval.Columns.AddRange( new DataGridViewColumn[] { Column1, Column02, Column03, Column06, Column2 } );
			dgvDispApproval.EnableHeadersVisualStyles = false;
			dgvDispApproval.Location = new Point( 1, 1 );
			dgvDispApproval.Name = "dgvDispApproval";
			dgvDispApproval.RowHeadersVisible = false;
			dgvDispApproval.RowHeadersWidth = 20;
			dgvDispApproval.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dgvDispApproval.RowTemplate.Height = 21;
			dgvDispApproval.SelectionMode = DataGridViewSelectionMode.CellSelect;
			dgvDispApproval.Size = new Size( 520, 130 );
			dgvDispApproval.TabIndex = 47;
			dgvDispApproval.TabStop = false;
			dgvDispApproval.CellDoubleClick += new DataGridViewCellEventHandler( dgvDispApproval_CellDoubleClick );
			// Column1
			Column1.HeaderText = "承認者コード";
			Column1.Name = "Column1";
			Column1.ReadOnly = true;
			Column1.Resizable = DataGridViewTriState.False;
			Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
			Column1.Visible = false;
			// Column02
			noStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			noStyle.Font = new Font( "Century", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
			Column02.DefaultCellStyle = noStyle;
			Column02.HeaderText = "№";
			Column02.Name = "Column02";
			Column02.ReadOnly = true;
			Column02.SortMode = DataGridViewColumnSortMode.NotSortable;
			Column02.Width = 40;
			// Column03
			nameStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			nameStyle.Font = new Font( "ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 128 ) ) );
			nameStyle.ForeColor = Color.Black;
			Column03.DefaultCellStyle = nameStyle;
			Column03.HeaderText = "承認者名";
			Column03.Name = "Column03";
			Column03.ReadOnly = true;
			Column03.SortMode = DataGridViewColumnSortMode.NotSortable;
			Column03.Width = 220;
			// Column06
			statusStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			statusStyle.Font = new Font( "ＭＳ 明朝", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 128 ) ) );
			statusStyle.ForeColor = Color.Black;
			Column06.DefaultCellStyle = statusStyle;
			Column06.HeaderText = "承認状態";
			Column06.Name = "Column06";
			Column06.ReadOnly = true;
			Column06.SortMode = DataGridViewColumnSortMode.NotSortable;
			Column06.Width = 120;
			// Column2
			dateStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dateStyle.Font = new Font( "Century", 11.25F, FontStyle.Bold );
			dateStyle.ForeColor = Color.Black;
			Column2.DefaultCellStyle = dateStyle;
			Column2.HeaderText = "承認日";
			Column2.Name = "Column2";
			Column2.ReadOnly = true;
			Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
			Column2.Width = 120;
			// FrmApprovalAuthorizerList
			AutoScaleDimensions = new SizeF( 96F, 96F );
			AutoScaleMode = AutoScaleMode.Dpi;
			BackColor = Color.Black;
			ClientSize = new Size( 520, 164 );
			ControlBox = false;
			Controls.Add( label2 );
			Controls.Add( label1 );
			Controls.Add( dgvDispApproval );
			Controls.Add( btnEnd );
			Font = new Font( "ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 128 ) ) );
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Margin = new Padding( 4 );
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FrmApprovalAuthorizerList";
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterScreen;
			FormClosing += new FormClosingEventHandler( FrmApprovalAuthorizerList_FormClosing );
			Load += new EventHandler( FrmApprovalAuthorizerList_Load );
			MouseDown += new MouseEventHandler( FrmApprovalAuthorizerList_MouseDown );
			MouseMove += new MouseEventHandler( FrmApprovalAuthorizerList_MouseMove );
			( (System.ComponentModel.ISupportInitialize)( dgvDispApproval ) ).EndInit();
			ResumeLayout( false );
		}
	}
}
