/*
 * Keeps a per-department ledger of payments and receipts for one business period, with a summary
 * view across departments and an editable detail view for one department. Load sets the period
 * spinner range, fills the department combo for that period, builds the right-click menu, records
 * the detail grid's column widths and then shows data. DataDisplay picks the view: a combo value
 * below 1 shows dgvList, with each department's entry count and signed totals, while a real
 * department shows dgvMaster, whose rows carry a hidden status cell that edits move to Created,
 * Modified or Removed. Saving checks every row, then inserts, updates or deletes rows in one
 * transaction and reloads from the database. The period and department change handlers are
 * attached only through SetControlEvent and are detached while code itself changes those controls,
 * so a programmatic change never re-enters a switch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Text;

using ProcessManagement.DataModel;
using ProcessManagement.DB;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.Forms.SubForms;
using ProcessManagement.Common;

namespace ProcessManagement.Forms.DataEntry
{
	//部署別出納帳クラス
	public partial class FrmDepCost : Form
	{
		/// <summary>
		/// Shared by every catch block in the form, each of which logs the method name and the
		/// exception message here and then carries on.
		/// </summary>
		private static readonly log4net.ILog logger
			= log4net.LogManager.GetLogger
				(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Colours that SelectRowChangeColor paints across every cell of the row under the cursor
		/// in the detail grid.
		/// </summary>
		private static Color s_RowSelectBackColor = Color.Blue;
		private static Color s_RowSelectForeColor = Color.White;
		private static Color s_RowTotalBackColor = Color.Black;
		private static Color s_RowTotalForeColor = Color.White;

		// 合計行の見出し文字列
		private static string[] s_TotalTitleArray = new string[]
		{
			"＊施　工　中　合　計＊",
			"＊完　了　済　合　計＊",
			"＊全　工　事　合　計＊",
			"＊　経　　費　　計　＊",
			"＊人 件 費 振 分 計＊",
			"＊＊　総　合　計　＊＊"
		};

		private static string[] s_GroupTitle = new string[]
		{
			" 副担当者収益 ",
			"  指導員収益  ",
			"担当者給与差額"
		};

		/// <summary>
		/// Turns the signed flag read from a row into the text shown in the SRNamne column. Only
		/// the keys -1, 0 and 1 exist, so any other flag value makes the lookup throw, and the
		/// caller's catch then ends loading at that row.
		/// </summary>
		private static Dictionary<int, string> s_SendReceiveName
			= new Dictionary<int, string>()
			{
				{ -1, "支払金額" },
				{ 0, "" },			// 0は該当なし
				{ 1, "収入金額" },
			};
		/// <summary>
		/// Index 0 is the mark shown in the payment button column (SRButton1) and index 1 the mark
		/// shown in the receipt column (SRButton2). GridButtonClick reaches them by subtracting 5
		/// from the column index.
		/// </summary>
		private static string[] s_SRTypeMark = new string[] { "▲", "●" };

		private int m_ExecuteFlg;
		/// <summary>
		/// Unsaved-change flag. Cell edits, flag buttons, amount recalculation, paste, row deletion
		/// and supplier picks set it. Load, a successful save and a confirmed switch clear it.
		/// Closing the form and switching period or department ask before discarding changes while
		/// it is true.
		/// </summary>
		private bool m_bChengeAns = false;
		/// <summary>
		/// Set to OK only by the End button and exposed read-only through EndButton, so it keeps
		/// the default DialogResult value when the form is closed any other way.
		/// </summary>
		private DialogResult m_EndButton;
		/// <summary>
		/// Width of each dgvMaster column as it was at load, indexed by column position.
		/// CellSizeChangesWhenChangingScreenSize always starts from these widths, so repeated
		/// maximise and restore cycles never accumulate.
		/// </summary>
		private int[] m_CellSize = null;
		private int m_FormWidthSize;
		/// <summary>
		/// Width of the detail grid at load. When the form is maximised, any width beyond this is
		/// shared out among the columns.
		/// </summary>
		private int m_GridWidthSize;
		/// <summary>
		/// Both start values are read from the logged-in user's data when the form is constructed,
		/// and callers can overwrite them through the properties below.
		/// </summary>
		private int m_FirstStartDepartmentCode = CommonMotions.LoginUserData.DepartmentCode;
		private int m_FirstStartPersonCode = CommonMotions.LoginUserData.PersonCode;
		private int m_FirstStartPeriod = 0;
		private bool m_NextProcFlg = false;
		private bool m_ParentEnd = false;
		private bool m_EditLock = false;

		private ConstructionBaseInfo m_ConstructionBaseInfo = new ConstructionBaseInfo();
		private PersonInChargeMaster m_PersonInChargeMaster = new PersonInChargeMaster();
		private ContextMenuStrip m_ExecMenuStrip = new ContextMenuStrip();
		/// <summary>
		/// Row whose colours were last changed to the selection colours. A value of -1 means no row
		/// has been highlighted yet.
		/// </summary>
		private int m_BeforeGridRow = -1;
		/// <summary>
		/// Department currently on screen, which cmbDepartment_TextChanged puts back when the user
		/// declines a switch. It starts at 0, the blank summary entry, and is updated only after a
		/// confirmed period or department switch.
		/// </summary>
		private int m_DispDepartmentCode = 0;
		/// <summary>
		/// Period currently on screen. Load records it, and a declined period switch writes it back
		/// into the spinner.
		/// </summary>
		private decimal m_DispConstrYear = 0;

		// 右クリック時のメニュー表示名称
		private string[] ContextM = new string[]
		{
			"コピー",
			"貼り付け",
			"１行削除",
			"１行挿入",
			"１行追加"
		};

		#region "内部列挙型"
		// コンテキストメニューの順番
		private enum ConMenuNo
		{
			/// <summary>
			/// The values give the menu order and also index ContextM. Because SetExecMenuStrip
			/// puts a separator before every item except the first, item n sits at Items[2 * n].
			/// For example, ExecOnceAdd (4) sits at Items[8].
			/// </summary>
			ExecCopy = 0,
			ExecPaste = 1,
			ExecOnceDel = 2,
			ExecOnceInsert = 3,
			ExecOnceAdd = 4
		};

		// グリッド表示
		//		一覧
		private enum DispColType1
		{
			/// <summary>
			/// Follows the dgvList column order from the designer and the column order of both
			/// summary queries. The department code stays hidden in column 0, where the
			/// double-click handler reads it.
			/// </summary>
			DepCode = 0,									// [00]部署コード
			DepName = 1,									// [01]部署名
			PaymentCnt = 2,                                 // [02]出納件数
			EntryPrice = 3,                                 // [03]出納税抜金額
			EntryTax = 4,                                   // [04]出納税込金額
		};

		// グリッド表示
		//		詳細
		private enum DispColType2
		{
			/// <summary>
			/// Follows the fifteen dgvMaster columns in designer order. m_CellSize is sized from
			/// the member count, so the grid and this enum must keep the same number of columns.
			/// </summary>
			RowStatus = 0,									// [00]ステータス
			DspCostDate = 1,                                // [01]出納日(20文字以内)
			SuppliersCode = 2,                              // [02]支払先コード
			SuppliersName = 3,                              // [03]支払先名(20文字以内)
			PaymentContent = 4,                             // [04]支払内容(20文字以内)
			/// <summary>
			/// The two button columns. Clicking one sets the row's flag to payment or receipt and
			/// shows that column's mark.
			/// </summary>
			SRButton1 = 5,                                  // [05]支払金額(マイナスフラグ)
			SRButton2 = 6,                                  // [06]領収金額(プラスフラグ)
			/// <summary>
			/// Holds the signed multiplier for the row. Totals multiply each amount by it, so a
			/// payment subtracts, a receipt adds and 0 means no direction has been chosen yet.
			/// </summary>
			SRType = 7,                                     // [07]出納フラグ数値
			SRNamne = 8,                                    // [08]出納先名
			EntryPrice = 9,                                 // [09]税抜金額
			EntryTax = 10,                                   // [10]税込金額
			Coment = 11,                                    // [11]備考(20文字以内)
			DepCode = 12,									// [12]部署コード
			CostDate = 13,									// [13]日付
			/// <summary>
			/// The database SeqNo of the row. New rows leave it empty or 0, and the save then
			/// numbers them.
			/// </summary>
			RecSeqNo = 14,                                  // [14]レコード番号
		};

		// 一番下に表示する合計行の種類
		private enum RowTitleNum
		{
			Execution = 0,
			Completed = 1,
			AllConstrutions = 2,
			Expenses = 3,
			Auxiliary = 4,
			AllTotal = 5
		};
		#endregion

		#region "プロパティー"
		public int ExecuteFlg
		{
			get { return m_ExecuteFlg; }
			set { m_ExecuteFlg = value; }
		}

		// 初期表示期間
		public int FirstStartPeriod
		{
			get { return m_FirstStartPeriod; }
			set { m_FirstStartPeriod = value; }
		}

		// 初期表示部署コード
		public int FirstStartDepartmentCode
		{
			get { return m_FirstStartDepartmentCode; }
			set { m_FirstStartDepartmentCode = value; }
		}

		// 初期表示担当者コード
		public int FirstStartPersonCode
		{
			get { return m_FirstStartPersonCode; }
			set { m_FirstStartPersonCode = value; }
		}


		public bool NextProcFlg
		{
			get { return m_NextProcFlg; }
			set { m_NextProcFlg = value; }
		}

		public bool EditLock
		{
			get { return m_EditLock; }
			set { m_EditLock = value; }
		}

		/// <summary>
		/// Read-only, so only btnEnd_Click can set it.
		/// </summary>
		public DialogResult EndButton
		{
			get { return m_EndButton; }
		}

		public bool ParentEnd
		{
			get { return m_ParentEnd; }
			set { m_ParentEnd = value; }
		}
		#endregion

		#region デストラクタ
		/// <summary>
		/// デストラクタ
		/// </summary>
		~FrmDepCost()
		{
			// The finalizer only asks for a garbage collection. Any exception is logged so that it
			// does not escape the finalizer thread.
			try
			{
				GC.Collect();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		#endregion

		/// 
		///画面-初期化
		///-----------------------

		public FrmDepCost()
		{
			// The designer wires every handler except the period and department change handlers.
			// Load attaches those last, through SetControlEvent.
			InitializeComponent();
		}

		#region イベント

		/// <summary>
		/// 画面終了処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmConstructionLedgerList_FormClosing
				(object sender, FormClosingEventArgs e)
		{
			try
			{
				// The prompt appears only when there are unsaved changes. Answering No cancels the
				// close and skips the call below.
				if (m_bChengeAns == true)
				{
					if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", "終了確認",
							MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
					{
						e.Cancel = true;
						return;
					}
				}

				// Reached on every close that goes ahead, including one confirmed after the
				// unsaved-changes prompt.
				ClsExcute.BackProcess();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		private void FrmDepartmentCost_Load(object sender, EventArgs e)
		{
			// Must run first, because the department list and both queries read the period from
			// numUDConstPro.Value.
			SetInitnumUDConstPro();
			SetcmbDepartment();

			// SetDisplayObject has to record the column widths before any resize handling reads
			// m_CellSize.
			SetExecMenuStrip();
			SetDisplayObject();

			InitDataLoad();

			// Attached only now, so the value changes made during setup do not run the switch
			// handlers or their prompts.
			SetControlEvent(true);

			m_bChengeAns = false;
			// Records the starting period so that a declined period switch can put it back.
			m_DispConstrYear = numUDConstPro.Value;
		}

		private void btnDataEntry_Click(object sender, EventArgs e)
		{
			// Returns false when a row check fails, the user declines, or the write fails. In that
			// case the change flag and the grid stay as they were.
			if (!(DataEntryProcess()))
			{
				return;
			}

			// Reloading after the message replaces Created and Modified rows with database rows in
			// Display status, so new rows also show their assigned SeqNo.
			CommonMotions.EntryEndMessage("部署別出納帳データ");

			// 登録後の状態を再表示する
			DataDisplay();

			m_bChengeAns = false;
		}

		private void btnEnd_Click(object sender, EventArgs e)
		{
			// OK lets the caller tell the End button apart from other ways of closing the form.
			m_EndButton = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Returnキー押下イベント。
		/// Alt・Ctrlが押されていない場合、TABキーと同様にフォーカスを移動する
		/// （Shift同時押下時は前のコントロールへ）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmConstructionLedgerList_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyPreview is on in the designer, so the form sees Enter before the focused control
			// does. Plain Enter moves focus forward and Shift+Enter moves it back, because
			// ProcessTabKey(false) goes to the previous control.
			if (e.KeyCode == Keys.Return
				&& e.Alt == false
				&& e.Control == false)
			{
				this.ProcessTabKey(!(e.Shift));
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// 工事期ナビゲートコントロール値変更イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <summary>
		/// Asks before a period or department switch drops unsaved changes; true when the
		/// switch may go on.
		/// </summary>
		private bool ConfirmSwitch()
		{
			// Returns true at once when nothing is unsaved. Otherwise it returns true unless the
			// user answers No.
			return m_bChengeAns == false
				|| MessageBox.Show("データに変更があります、登録せずに切り替えてよろしいでしょうか？", "切替確認",
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.No;
		}

		/// <summary>
		/// The handlers are detached first, so that writing the old value back or rebuilding the
		/// combo does not re-enter this handler or the department handler.
		/// </summary>
		private void numUDConstPro_ValueChanged(object sender, EventArgs e)
		{
			// イベントを動作させない
			SetControlEvent(false);

			if (!ConfirmSwitch())
			{
				// Writing the value back raises ValueChanged, but the handler is detached at this
				// point, so no second switch runs.
				numUDConstPro.Value = m_DispConstrYear;
				SetControlEvent(true);
				return;
			}

			// The department list depends on the period, so it is rebuilt before the data is
			// shown. SetcmbDepartment tries to keep the same department selected.
			SetcmbDepartment();
			DataDisplay();
			m_bChengeAns = false;
			m_DispConstrYear = numUDConstPro.Value;
			// Recorded after the rebuild, because the selection may differ from the one before the
			// period changed.
			m_DispDepartmentCode = CommonMotions.cnvInt(cmbDepartment.SelectedValue);

			// 画面サイズ、各グリッドセルサイズの調整を行う
			FrmConstructionLedgerList_SizeChanged(sender, e);

			// イベントを動作する
			SetControlEvent(true);
		}

		/// <summary>
		/// 部署テキスト変更イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbDepartment_TextChanged(object sender, EventArgs e)
		{
			// The finally block reattaches the handlers on every path, including the early return
			// taken when the user declines.
			try
			{ 
				// 工事期ナビゲートイベントを動作させない
				SetControlEvent(false);

				if (!ConfirmSwitch())
				{
					// Puts back the department on screen. With the handlers detached, the
					// resulting TextChanged does not run this handler again.
					cmbDepartment.SelectedValue = m_DispDepartmentCode;
					return;
				}

				// DataDisplay chooses the summary view or the detail view from the new combo
				// value.
				DataDisplay();
				m_bChengeAns = false;
				m_DispDepartmentCode = CommonMotions.cnvInt(cmbDepartment.SelectedValue);

				// 画面サイズ、各グリッドセルサイズの調整を行う
				FrmConstructionLedgerList_SizeChanged(sender, e);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
			finally
			{
				// 工事期ナビゲートイベントを動作する
				SetControlEvent(true);
			}
		}

		/// <summary>
		/// 画面が小さくなった際、表示一覧に表示するボタンの位置を変更する
		/// 画面サイズが縮小しても表示されるように設定する
		/// また元のサイズに戻った場合は、表示を元に戻す
		/// （グリッドビューのセルサイズを変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmConstructionLedgerList_SizeChanged(object sender, EventArgs e)
		{
			// A minimised window is ignored. Maximising spreads the extra width across the
			// columns, and Normal passes true, which restores the widths recorded at load.
			if (WindowState != FormWindowState.Minimized)
			{
				//最大化のとき
				if (WindowState == FormWindowState.Maximized)
				{
					CellSizeChangesWhenChangingScreenSize(false);
				}
				//通常のとき
				else if (WindowState == FormWindowState.Normal)
				{
					CellSizeChangesWhenChangingScreenSize(true);
				}
			}
		}


		/// <summary>
		/// Gridセルマウスアップイベント（一覧の行選択時）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvList_MouseUp(object sender, MouseEventArgs e)
		{
			// 選択セルの平均値、合計値を求める
			dgvList_CalcTarget(sender);
		}

		/// <summary>
		/// Gridセルマウスアップイベント（一覧の行選択時）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvMaster_MouseUp(object sender, MouseEventArgs e)
		{
			// 選択セルの平均値、合計値を求める
			dgvMaster_CalcTarget(sender);
		}


		/// <summary>
		/// CurrentCellの変更前発生
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvMaster_SelectionChanged(object sender, EventArgs e)
		{
			DataGridViewEX targetGrid = dgvMaster;
			DataGridViewRow DRow = targetGrid.CurrentRow;
			// Returns on an empty grid before CurrentRow.Index is read.
			if (targetGrid.RowCount == 0)
			{
				return;
			}

			// 前回カーソル行の表示を通常表示に戻す
			if (m_BeforeGridRow >= 0)
			{
				// DefaultRowChangeColor ignores an index past the current row count, which can
				// happen after a reload leaves fewer rows.
				DefaultRowChangeColor(m_BeforeGridRow);
			}

			// 行が変更された場合、前回行情報を更新
			m_BeforeGridRow = targetGrid.CurrentRow.Index;

			// 新しく指示された行の表示色を変更する
			SelectRowChangeColor(m_BeforeGridRow);
		}

		/// <summary>
		/// Gridフォーカス消失時イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvMaster_Leave(object sender, EventArgs e)
		{
			// 合計行の計算エリアの平均値、合計値の表示をクリアする
			lblCellTotal2.Text = string.Empty;
		}

		/// <summary>
		/// Grid部署ダブルクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Reads the hidden department code from column 0 of the current summary row.
			DataGridViewEX gridView = dgvList;

			int nRowIndex = gridView.CurrentRow.Index;

			int nDepCode = CommonMotions.cnvInt(gridView.Rows[nRowIndex].Cells[0].Value);

			// The blank combo entry uses 0, so codes below 1 are ignored and the view does not
			// change.
			if (nDepCode < 1)
			{
				return;
			}

			// Setting the combo raises TextChanged, and that handler switches to the detail view
			// for this department, asking first if there are unsaved changes.
			cmbDepartment.SelectedValue = nDepCode;
		}

		/// <summary>
		/// Cell値変更後イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvMaster_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// DataDisplayType2 detaches this handler while it fills the grid, so loaded rows keep
			// Display status. Only later edits reach SetModifyFlg.
			SetModifyFlg(sender, e);
		}

		/// <summary>
		/// Gridセルクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvMaster_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// EditLock blocks only the payment and receipt buttons. Text cells stay editable.
				if (m_EditLock)
				{
					return;
				}

				if (e.ColumnIndex != (int)DispColType2.SRButton1
					&& e.ColumnIndex != (int)DispColType2.SRButton2)
				{
					return;
				}

				// The status is marked before the button writes its values. Those writes raise
				// CellValueChanged and call SetModifyFlg again, which changes nothing a second
				// time, because it only moves the blank-row status to Created and Display to
				// Modified.
				SetModifyFlg(sender, e);

				GridButtonClick(sender, e);

				// 算出値が各行毎に算出されるので、合計値計算
				CalcDetialTotal();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// 行挿入ボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnLineAdd_Click(object sender, EventArgs e)
		{
			// Runs the same routine as the context menu's insert item.
			GridRowInsertExecute(sender, e);
		}

		/// <summary>
		/// 行削除ボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnLineDel_Click(object sender, EventArgs e)
		{
			// Runs the same routine as the context menu's delete item.
			GridRowRemoveExecute(sender, e);
		}

		/// <summary>
		/// セル検査後イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvMaster_CellValidated(object sender, DataGridViewCellEventArgs e)
		{
			// 検査後、明細欄の項目計算を行う
			CalcGridDetailField(sender, e);
		}

		/// <summary>
		/// Cellフォーカス取得イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvMaster_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Sets the IME mode for the entered column and opens the editor straight away.
			dgvMaster_EntryCell(sender, e);
		}

		/// <summary>
		/// 明細行メニュー表示（ｺﾋﾟｰ、貼付を行う）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvMaster_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Only the right button opens the menu. Left clicks keep the grid's normal selection
			// behaviour.
			if (e.Button != MouseButtons.Right)
			{
				return;
			}

			dgvMaster_ContextMenu(sender, e);
		}

		/// <summary>
		/// Gridセルダブルクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Only a double-click on the supplier name column does anything.
			CellDoubleClickProc(sender, e);
		}
		#endregion

		#region 初期処理

		/// <summary>
		/// 右クリック時に表示するメニューの準備を行う
		/// </summary>
		private void SetExecMenuStrip()
		{
			try
			{
				// Cleared first, so calling this again rebuilds the menu instead of adding
				// duplicate items.
				m_ExecMenuStrip.Items.Clear();

				// The item count comes from ConMenuNo, so ContextM needs at least that many
				// labels.
				int nMenuCount = Enum.GetNames(typeof(ConMenuNo)).Length;

				EventHandler ExecMenuClick = null;
				for (int j = 0; j < nMenuCount; j++)
				{
					switch (j)
					{
						case (int)ConMenuNo.ExecCopy:		// ｺﾋﾟｰ
							ExecMenuClick = new EventHandler(GridRowCopyExecute);
							break;

						case (int)ConMenuNo.ExecPaste:		// 貼付
							ExecMenuClick = new EventHandler(GridRowPasteExecute);
							break;

						case (int)ConMenuNo.ExecOnceDel:	// 1行削除
							ExecMenuClick = new EventHandler(GridRowRemoveExecute);
							break;

						case (int)ConMenuNo.ExecOnceInsert:	// 1行挿入
							ExecMenuClick = new EventHandler(GridRowInsertExecute);
							break;

						case (int)ConMenuNo.ExecOnceAdd:	// 1行追加
							ExecMenuClick = new EventHandler(GridRowAddExecute);
							break;
					}

					// ｾﾊﾟﾚｰﾀｰを付ける
					if (j > 0)
					{
						// This separator rule is what puts item n at Items[2 * n], and
						// dgvMaster_ContextMenu relies on that position.
						m_ExecMenuStrip.Items.Add("-");
					}
					m_ExecMenuStrip.Items.Add(new ToolStripMenuItem(ContextM[j], null, ExecMenuClick));
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// イベントを動作（停止）させる制御
		/// 初期表示時などで、動作させたくない場合は、イベントを停止させ、
		/// 初期データセット終了済みには再びイベントを動作させる
		/// </summary>
		/// <param name="bAddEvent"></param>
		private void SetControlEvent(bool bAddEvent)
		{
			try
			{
				// Delegate equality compares target and method, so removing a newly created
				// delegate still detaches the one added earlier. Each call with false must be
				// paired with exactly one call with true, because two calls with true would attach
				// each handler twice and run every switch twice.
				if (bAddEvent == true)
				{
					numUDConstPro.ValueChanged += new EventHandler(numUDConstPro_ValueChanged);
					cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);
				}
				else
				{
					numUDConstPro.ValueChanged -= new EventHandler(numUDConstPro_ValueChanged);
					cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// 画面サイズの調整、画面コントロールの配置・表示保存
		/// </summary>
		private void SetDisplayObject()
		{
			// 表示時のサイズを保存
			m_FormWidthSize = this.Width;
			// Records the form and grid widths at load. CellSizeChangesWhenChangingScreenSize uses
			// the grid width as its baseline.
			DataGridViewEX gridView = dgvMaster;
			m_GridWidthSize = gridView.Width;

			int nColCount = Enum.GetNames(typeof(DispColType2)).Length;
			m_CellSize = new int[nColCount];
			// サイズを保存
			foreach (DataGridViewColumn dgvCol in dgvMaster.Columns)
			{
				// Indexed by column position, so it stores one width for each of the fifteen
				// detail columns, hidden ones included.
				m_CellSize[dgvCol.Index] = dgvCol.Width;
			}
		}

		// 初期データロード
		private void InitDataLoad()
		{
			try
			{
				// DataDisplay already catches its own exceptions, so this wrapper only guards the
				// call itself.
				DataDisplay();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}

		}

		/// <summary>
		/// 画面サイズ変化時にグリッドビューの表列固有の
		/// プロパティー書き換えを行う
		/// </summary>
		/// <param name="bNormal"></param>
		private void CellSizeChangesWhenChangingScreenSize(bool bNormal)
		{
			// Only the detail grid is resized. When maximised, each visible column that is not a
			// button column gets an equal share of the extra width. For example, if the grid grows
			// from 1290 to 1890, the seven visible text columns get 600 / 7 = 85 each, and integer
			// division drops the remaining 5.
			try
			{
				DataGridViewEX gridView = dgvMaster;
				int nAddSize = 0;
				// 画面が最大化されたとき
				if (!bNormal)
				{
					int nColCount = 0;			//グリッドビューの更新列数
					int nTotalColSize = 0;		//セルの合計サイズ
					int nNoAddSize = 0;			//列制限をするのセルの合計サイズ
					for (int i = 0; i < m_CellSize.Length; i++)
					{
						nTotalColSize += m_CellSize[i];

						// Hidden columns and the two button columns get no share of the extra
						// width.
						if (gridView.Columns[i].Visible
							&& (!gridView.Columns[i].GetType().Equals(typeof(DataGridViewButtonColumn))))
						{
							nColCount++;
						}
						else
						{
							nNoAddSize += m_CellSize[i];
						}
					}

					// Integer division, so the share is rounded down. If the grid has shrunk, the
					// share is negative.
					nAddSize = (gridView.Width - m_GridWidthSize) / nColCount;
				}


				for (int i = 0; i < gridView.ColumnCount; i++)
				{
					DataGridViewColumn dgvCol = gridView.Columns[i];
					if (dgvCol.GetType().Equals(typeof(DataGridViewButtonColumn)))
					{
						continue;
					}
					// Every column that is not a button column gets the share, hidden ones
					// included. Button columns keep their designer width, and in Normal state the
					// share is 0, which restores the widths recorded at load.
					dgvCol.Width = m_CellSize[i] + nAddSize;
				}

				// The total labels are moved again so they stay under the amount columns at the
				// new widths.
				PointTotalArea();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// 合計行の計算エリアをサイズ表示する
		/// </summary>
		private void PointTotalArea()
		{
			// Puts label8 under the tax-excluded column and label9 under the tax-included column
			// by adding up the widths of the visible columns to their left. Hidden columns take no
			// space, so they are left out.
			try
			{
				// 一覧の合計欄にサイズ表示しない
				if (!(groupBox3.Visible))
				{
					// The summary view has its own total labels, label6 and label7, whose
					// positions are fixed.
					return;
				}

				DataGridViewEX gridView = dgvMaster;

				// With the designer widths this gives 5 + 1 + 100 + 250 + 250 + 30 + 30 + 100 =
				// 766 for label8, and adding the 120-wide price column gives 886 for label9, which
				// matches the designer positions.
				int nTotalSizeIdx = gridView.Location.X + 1;
				nTotalSizeIdx += gridView.Columns[(int)DispColType2.DspCostDate].Width;
				nTotalSizeIdx += gridView.Columns[(int)DispColType2.SuppliersName].Width;
				nTotalSizeIdx += gridView.Columns[(int)DispColType2.PaymentContent].Width;
				nTotalSizeIdx += gridView.Columns[(int)DispColType2.SRButton1].Width;
				nTotalSizeIdx += gridView.Columns[(int)DispColType2.SRButton2].Width;
				nTotalSizeIdx += gridView.Columns[(int)DispColType2.SRNamne].Width;

				Point pntLocalLabel = label8.Location;
				pntLocalLabel.X = nTotalSizeIdx;
				label8.Location = pntLocalLabel;
				label8.Width = gridView.Columns[(int)DispColType2.EntryPrice].Width;

				// 次
				nTotalSizeIdx += gridView.Columns[(int)DispColType2.EntryPrice].Width;

				Point pntTotalLabel = label9.Location;
				pntTotalLabel.X = nTotalSizeIdx;
				label9.Location = pntTotalLabel;
				label9.Width = gridView.Columns[(int)DispColType2.EntryTax].Width;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// グリッドビューの行色を変更する
		/// </summary>
		/// <param name="CurRow">対象行</param>
		/// <param name="BackColor">行色</param>
		/// <param name="ForeColor">文字色</param>
		private void SetRowColor(DataGridViewRow CurRow, Color BackColor, Color ForeColor)
		{
			try
			{
				DataGridViewEX gridView = dgvMaster;

				// Colours every cell of the row one by one, so the cell styles override the grid's
				// default and alternating row styles.
				for (int i = 0; i < gridView.ColumnCount; i++)
				{
					CurRow.Cells[i].Style.BackColor = BackColor;
					CurRow.Cells[i].Style.ForeColor = ForeColor;
				}
		}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// 現在カーソル行の表示色を変更する
		/// </summary>
		/// <param name="CurrentRow"></param>
		private void SelectRowChangeColor(int CurrentRow)
		{
			try
			{
				DataGridViewRow DRow = dgvMaster.Rows[CurrentRow];

				SetRowColor(DRow, s_RowSelectBackColor, s_RowSelectForeColor);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// 色を元に戻す
		/// </summary>
		/// <param name="CurrentRow"></param>
		private void DefaultRowChangeColor(int CurrentRow)
		{
			try
			{
				DataGridViewEX gridView = dgvMaster;

				if (CurrentRow >= gridView.RowCount)
				{
					return;
				}


				DataGridViewRow DRow = gridView.Rows[CurrentRow];
				Color bkColor = Color.White;
				Color fotColor = Color.Black;
				// Odd-numbered rows go back to the alternating style and even-numbered rows to the
				// default style, to match the grid's striping.
				if (CurrentRow % 2 != 0)
				{
					bkColor = gridView.AlternatingRowsDefaultCellStyle.BackColor;
					fotColor = gridView.AlternatingRowsDefaultCellStyle.ForeColor;
				}
				else
				{
					bkColor = gridView.RowsDefaultCellStyle.BackColor;
					fotColor = gridView.RowsDefaultCellStyle.ForeColor;
				}

				SetRowColor(DRow, bkColor, fotColor);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}

		}

		/// <summary>
		/// 一括処理中画面表示制御
		/// </summary>
		/// <param name="bDisp">true:強制入力中表示 false:表示終了</param>
		private void DisplayControlProgressBar(bool bDisp)
		{
			try
			{
				// Showing the bar hides the End button and disables the period and department
				// controls. Update repaints the form at once instead of waiting for the message
				// loop.
				ProgressBar.Visible = bDisp;
				ProgressBar.Minimum = 0;
				ProgressBar.Value = 0;

				btnEnd.Visible = !bDisp;
				numUDConstPro.Enabled = !bDisp;				// ナビゲート項目
				cmbDepartment.Enabled = !bDisp;
				this.Update();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}
		#endregion

		#region　ピックアップデータ処理

		/// <summary>
		/// 参照データＳＱＬ作成（一覧モード）
		/// </summary>
		/// <param name="strSQL"></param>
		private void CreateDispDataSQLType1(ref StringBuilder strSQL)
		{
			try
			{
				// For the current period the query starts from departmentmaster, excluding deleted
				// departments, and left-joins the totals, so every department appears, with zeros
				// when it has no entries. For any other period an inner join lists only
				// departments that have entries, using the department name stored on the ledger
				// rows.
				int nConstrYear = (int)numUDConstPro.Value;

				if (CommonMotions.CheckNowSeason(nConstrYear))
				{
					strSQL.Append("Select");
					strSQL.Append(" B.DepartmentCode");
					strSQL.Append(", B.DepartmentString");
					strSQL.Append(", ifnull(C.DataCount, 0)");
					strSQL.Append(", ifnull(C.EntryPrice, 0)");
					strSQL.Append(", ifnull(C.EntryTax, 0)");
					strSQL.Append(" From departmentmaster As B");
					strSQL.Append(" Left Join(Select");
					strSQL.Append("           A.DepartmentCode");
					strSQL.Append("         , count(*) As DataCount");
					// Each amount is multiplied by its signed flag, so a 10,000 payment and a
					// 3,000 receipt add up to -7,000.
					strSQL.Append("         , SUM((A.EntryPrice * A.SendReceiveFlg)) As EntryPrice");
					strSQL.Append("         , SUM((A.EntryTax * A.SendReceiveFlg)) As EntryTax");
					strSQL.Append("         From costdataofdepartment As A");
					strSQL.Append("         Where");
					// The period is an integer from the spinner, written straight into the SQL
					// text.
					strSQL.AppendFormat("       A.ConstrYear = {0}", nConstrYear);
					strSQL.Append("         Group By A.DepartmentCode) As C");
					strSQL.Append("     On C.DepartmentCode = B.DepartmentCode");
					strSQL.AppendFormat(" Where B.DELETEFLG = {0}", 0);
					strSQL.Append(" Order By B.DisplayOrder");
				}
				else
				{
					strSQL.Append("Select");
					strSQL.Append(" A.DepartmentCode");
					strSQL.Append(", A.DepartmentName");
					strSQL.Append(", count(*) As DataCount");
					strSQL.Append(", SUM((A.EntryPrice * A.SendReceiveFlg)) As EntryPrice");
					strSQL.Append(", SUM((A.EntryTax * A.SendReceiveFlg)) As EntryTax");
					strSQL.Append(" From costdataofdepartment As A");
					strSQL.Append(" Inner Join departmentmaster As B");
					strSQL.Append("        On B.DepartmentCode = A.DepartmentCode");
					strSQL.Append(" Where");
					strSQL.AppendFormat("  A.ConstrYear = {0}", nConstrYear);
					strSQL.Append(" Group By A.DepartmentCode");
					strSQL.Append(" Order By B.DisplayOrder");
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// データ参照処理（一覧モード）
		/// </summary>
		private void DataDisplayType1()
		{
			IOCostDataOfDepartment IOObj = new IOCostDataOfDepartment();
			DataGridViewEX gridView = dgvList;

			try
			{
				// ＳＱＬ作成
				StringBuilder strSQL = new StringBuilder();
				CreateDispDataSQLType1(ref strSQL);

				ArrayList DataArray = new ArrayList();
				// If the read fails, the method returns before the grid is cleared, so the
				// previous rows stay on screen. The finally block still pads the grid.
				if (!IOObj.ExecuteReader(strSQL.ToString(), ref DataArray))
				{
					return;
				}

				gridView.Rows.Clear();

				label6.Text = string.Empty;
				label7.Text = string.Empty;
				long nTotalPayment = 0, nTotalReceive = 0;
				// Each database row becomes one grid row in DispColType1 order, with both amounts
				// formatted with thousands separators.
				foreach (object[] objData in DataArray)
				{
					gridView.Rows.Add(new object[]
					{
						CommonMotions.cnvInt(objData[0]),
						CommonMotions.cnvString(objData[1]),
						CommonMotions.cnvInt(objData[2]),
						CommonMotions.cnvInt(objData[3]).ToString("#,0"),
						CommonMotions.cnvInt(objData[4]).ToString("#,0"),
					});

					// nTotalPayment adds up the signed tax-excluded totals for label6, and
					// nTotalReceive adds up the signed tax-included totals for label7.
					nTotalPayment += CommonMotions.cnvInt(objData[3]);
					nTotalReceive += CommonMotions.cnvInt(objData[4]);
				}

				label6.Text = nTotalPayment.ToString("#,0");
				label7.Text = nTotalReceive.ToString("#,0");
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
			finally
			{
				IOObj.close();
				IOObj = null;

				// The grid is padded to at least 20 rows, so with 7 departments 13 blank rows are
				// added. Padding rows hold no department code.
				int nDispCount = 20 - gridView.RowCount;
				if (nDispCount > 0)
				{
					gridView.RowCount = gridView.RowCount + nDispCount;
				}
			}
		}
		/// <summary>
		/// 参照データＳＱＬ作成（指定部署のデータ一覧モード）
		/// </summary>
		/// <param name="strSQL"></param>
		private void CreateDispDataSQLType2(ref StringBuilder strSQL)
		{
			try
			{
				// Selects one department's entries for the period in date order. The result
				// positions are 0 department, 1 date only, 2 SeqNo, 3 full CostDate, 4 to 6
				// supplier code, supplier name and content, 7 and 8 amounts, 9 comment and 10 the
				// signed flag.
				int nConstrYear = (int)numUDConstPro.Value;
				int nDepCode = CommonMotions.cnvInt(cmbDepartment.SelectedValue);

				strSQL.Append("Select");
				strSQL.Append(" A.DepartmentCode");
				strSQL.Append(", DATE(A.CostDate)");
				strSQL.Append(", A.SeqNo");
				strSQL.Append(", A.CostDate");
				strSQL.Append(", A.SuppliersCode");
				strSQL.Append(", A.SuppliersName");
				strSQL.Append(", A.PaymentContent");
				strSQL.Append(", A.EntryPrice");
				strSQL.Append(", A.EntryTax");
				strSQL.Append(", A.Coment");
				strSQL.Append(", A.SendReceiveFlg");
				strSQL.Append(" From");
				strSQL.Append(" costdataofdepartment As A");
				strSQL.Append(" Where");
				strSQL.AppendFormat("  A.ConstrYear = {0}", nConstrYear);
				strSQL.AppendFormat(" And A.DepartmentCode = {0}", nDepCode);
				strSQL.Append(" Order By A.DepartmentCode, A.CostDate");
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// データ参照処理（指定部署のデータ一覧モード）
		/// </summary>
		private void DataDisplayType2()
		{
			// 表示中はセル値変更イベントを一時無効化
			dgvMaster.CellValueChanged -= new DataGridViewCellEventHandler(dgvMaster_CellValueChanged);

			// CellValueChanged is detached just above, so filling the grid does not mark any row
			// as modified.
			IOCostDataOfDepartment IOObj = new IOCostDataOfDepartment();
			DataGridViewEX gridView = dgvMaster;
			try
			{
				// ＳＱＬ作成
				StringBuilder strSQL = new StringBuilder();
				CreateDispDataSQLType2(ref strSQL);

				ArrayList DataArray = new ArrayList();
				if (!IOObj.ExecuteReader(strSQL.ToString(), ref DataArray))
				{
					return;
				}

				gridView.Rows.Clear();

				label8.Text = string.Empty;
				label9.Text = string.Empty;

				long nEntPriceTotal = 0, nEntTaxTotal = 0;
				string[] strSRTypeMark = new string[2];
				string strCostDate = string.Empty;
				foreach (object[] objData in DataArray)
				{
					// SRType (7) plus 3 gives 10, the position of SendReceiveFlg in the query
					// result.
					int nSendRecType = CommonMotions.cnvInt(objData[(int)DispColType2.SRType + 3]);

					// Cleared on every row, so that the previous row's mark does not carry over.
					Array.Clear(strSRTypeMark, 0, 2);
					// A negative flag shows the first mark in the payment column, a positive flag
					// shows the second mark in the receipt column, and 0 leaves both columns
					// blank.
					if (nSendRecType < 0)
					{
						strSRTypeMark[0] = s_SRTypeMark[0];
					}
					else if (nSendRecType > 0)
					{
						strSRTypeMark[1] = s_SRTypeMark[1];
					}

					// The row is built in DispColType2 order from the query positions. Display
					// status lets the save skip rows the user has not touched.
					gridView.Rows.Add(new object[]
					{	(int)DataGridViewRowStatus.Display,
						CommonMotions.cnvDate(objData[3]).ToShortDateString(),
						CommonMotions.cnvInt(objData[4]),
						CommonMotions.cnvString(objData[5]),
						CommonMotions.cnvString(objData[6]),
						strSRTypeMark[0],
						strSRTypeMark[1],
						nSendRecType,
						s_SendReceiveName[nSendRecType],
						CommonMotions.cnvInt(objData[7]).ToString("#,0"),
						CommonMotions.cnvInt(objData[8]).ToString("#,0"),
						CommonMotions.cnvString(objData[9]),
						CommonMotions.cnvInt(objData[0]),
						CommonMotions.cnvDate(objData[1]).ToShortDateString(),
						CommonMotions.cnvInt(objData[2])
					});
					// Signed amounts, so a 5,000 payment adds -5,000 to the label totals.
					int nEntPrice = CommonMotions.cnvInt(objData[7]) * nSendRecType;
					int nEntTax = CommonMotions.cnvInt(objData[8]) * nSendRecType;

					nEntPriceTotal += nEntPrice;
					nEntTaxTotal += nEntTax;
				}

				label8.Text = nEntPriceTotal.ToString("#,0");
				label9.Text = nEntTaxTotal.ToString("#,0");
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
			finally
			{
				IOObj.close();
				IOObj = null;

				// The grid is padded to at least 40 rows. Padding rows have no status, date or
				// SeqNo until the user types into them.
				int nDispCount = 40 - gridView.RowCount;
				if (nDispCount > 0)
				{
					gridView.RowCount = gridView.RowCount + nDispCount;
				}
				// 読込中に編集開始したセルの編集欄を読込んだ値に合わせる（Monoは値を入れる前に編集を始める）
				if (gridView.IsCurrentCellInEditMode) gridView.RefreshEdit();
				// セル値変更イベントを再度有効化
				dgvMaster.CellValueChanged += new DataGridViewCellEventHandler(dgvMaster_CellValueChanged);
			}
		}

		/// <summary>
		/// データ参照処理
		/// </summary>
		private void DataDisplay()
		{
			try
			{
				// A value below 1, which includes the blank first entry, selects the summary view.
				// The insert and delete buttons are shown only in the detail view.
				if (CommonMotions.cnvInt(cmbDepartment.SelectedValue) < 1)
				{
					groupBox2.Visible = true;			// 一覧
					groupBox3.Visible = false;			// グリッド
					btnLineAdd.Visible = false;
					btnLineDel.Visible = false;
					DataDisplayType1();
				}
				else
				{
					groupBox2.Visible = false;			// 一覧
					groupBox3.Visible = true;				// グリッド
					btnLineAdd.Visible = true;
					btnLineDel.Visible = true;
					DataDisplayType2();
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// 選択セルの平均・合計計算を行う
		/// （参照モード用）
		/// </summary>
		/// <param name="sender"></param>
		private void dgvList_CalcTarget(object sender)
		{
			try
			{
				// Shows the average, count and sum of the selected summary cells in lblCellTotal1.
				// For two numeric cells holding 1000 and 3000 the label shows average 2000, count
				// 2 and sum 4000.
				DataGridViewEX dgvEX = (DataGridViewEX)sender;
				lblCellTotal1.Text = string.Empty;

				double nSum = 0;
				int nCount = 0;
				int nNumCount = 0;
				foreach (DataGridViewCell dgvCel in dgvEX.SelectedCells)
				{
					// Blank cells, such as padding rows, are skipped and are not counted.
					if (CommonMotions.chkObjectIsNull(dgvEX.Rows[dgvCel.RowIndex].Cells[dgvCel.ColumnIndex])) continue;
					if (CommonMotions.chkCellBlank(dgvEX.Rows[dgvCel.RowIndex].Cells[dgvCel.ColumnIndex].Value)) continue;

					nCount++;

					int nValue = CommonMotions.cnvInt(dgvEX.Rows[dgvCel.RowIndex].Cells[dgvCel.ColumnIndex].Value);
					nSum += nValue;

					if (CommonMotions.chkNumeric(dgvEX.Rows[dgvCel.RowIndex].Cells[dgvCel.ColumnIndex].Value))
					{
						nNumCount++;
					}
				}

				// A single non-blank cell, a zero sum or no numeric cells leaves the label empty.
				if (nCount <= 1)
				{
					return;
				}

				if (nSum == 0 || nNumCount == 0) return;

				string strSum = CommonMotions.cnvTruncate(nSum).ToString("#,#");
				if (nSum - Math.Floor(nSum) != 0) strSum = nSum.ToString("#,#.00");

				// The average is the sum divided by the number of numeric cells, truncated, and
				// the format string comes from CommonDefine.
				string strDispCellTotal = string.Format
					(CommonDefine.s_CalculateCellFormat,
					CommonMotions.cnvTruncate(nSum / nNumCount).ToString("#,#"),
					nCount.ToString("#,#"),
					strSum);

				lblCellTotal1.Text = strDispCellTotal;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// 選択セルの平均・合計計算を行う
		/// （編集モード用）
		/// </summary>
		/// <param name="sender"></param>
		private void dgvMaster_CalcTarget(object sender)
		{
			try
			{
				// Works like dgvList_CalcTarget, except that each value is multiplied by its row's
				// SRType flag. A 5,000 payment cell and a 2,000 receipt cell therefore add up to
				// -3,000, and cells in rows with flag 0 count but add nothing.
				DataGridViewEX dgvEX = (DataGridViewEX)sender;
				lblCellTotal2.Text = string.Empty;

				double nSum = 0;
				int nCount = 0;
				int nNumCount = 0;
				foreach (DataGridViewCell dgvCel in dgvEX.SelectedCells)
				{
					if (CommonMotions.chkObjectIsNull(dgvEX.Rows[dgvCel.RowIndex].Cells[dgvCel.ColumnIndex])) continue;
					if (CommonMotions.chkCellBlank(dgvEX.Rows[dgvCel.RowIndex].Cells[dgvCel.ColumnIndex].Value)) continue;

					nCount++;

					int nValue = CommonMotions.cnvInt(dgvEX.Rows[dgvCel.RowIndex].Cells[dgvCel.ColumnIndex].Value);
					int nSendRecType = CommonMotions.cnvInt(dgvEX.Rows[dgvCel.RowIndex].Cells[(int)DispColType2.SRType].Value);
					nSum += nValue * nSendRecType;

					if (CommonMotions.chkNumeric(dgvEX.Rows[dgvCel.RowIndex].Cells[dgvCel.ColumnIndex].Value))
					{
						nNumCount++;
					}
				}

				if (nCount <= 1)
				{
					return;
				}

				if (nSum == 0 || nNumCount == 0) return;

				string strSum = CommonMotions.cnvTruncate(nSum).ToString("#,#");
				if (nSum - Math.Floor(nSum) != 0) strSum = nSum.ToString("#,#.00");

				string strDispCellTotal = string.Format
					(CommonDefine.s_CalculateCellFormat,
					CommonMotions.cnvTruncate(nSum / nNumCount).ToString("#,#"),
					nCount.ToString("#,#"),
					strSum);

				lblCellTotal2.Text = strDispCellTotal;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// 指定している部署コードを返す
		/// </summary>
		/// <returns></returns>
		private int GetDepartmentCode()
		{
			try
			{
				// 部署コード
				return CommonMotions.cnvInt(cmbDepartment.SelectedValue);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}", ex.Message);
				return 0;
			}
		}
		#endregion

		#region 画面表示

		/// <summary>
		/// 部署セレクトボックスの準備
		/// </summary>
		private void SetcmbDepartment()
		{
			// Rebuilds the department list for the spinner's period and tries to keep the
			// department that was selected before.
			IOMDepartment IOObj = new IOMDepartment();

			try
			{
				// Read before the list is cleared, because clearing loses the selection.
				int nCurDepCode = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
				int nConstrYear = (int)numUDConstPro.Value;

				// ＳＱＬ
				StringBuilder strSQL = new StringBuilder();
				CommonMotions.CreateDepCombBoxSQL(ref strSQL, nConstrYear, false, false, true);

				ArrayList DataArray = new ArrayList();
				// If the read fails, the existing list and selection are left as they are.
				if (!IOObj.ExecuteReader(strSQL.ToString(), ref DataArray))
				{
					return;
				}

				// The list starts with code 0 and an empty name, the entry that DataDisplay treats
				// as the summary view.
				List<KeyValuePair<int, string>> AllDepList = new List<KeyValuePair<int, string>>();

				// 一時的に保存
				AllDepList.Add(new KeyValuePair<int, string>(0, ""));
				foreach (object[] objValue in DataArray)
				{
					KeyValuePair<int, string> kvDep = new KeyValuePair<int, string>(
						CommonMotions.cnvInt(objValue[0]),
						CommonMotions.cnvString(objValue[1]));

					AllDepList.Add(kvDep);
				}

				// セレクトボックスへ表示準備
				cmbDepartment.DataSource = null;
				// Items can be cleared only once DataSource has been set to null, which the line
				// above does.
				cmbDepartment.Items.Clear();
				cmbDepartment.Text = "";

				ComboBoxAction.InitDataSetCombBox(cmbDepartment, AllDepList, true);

				// Selects the earlier department again by its code.
				cmbDepartment.SelectedValue = nCurDepCode;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
			finally
			{
				IOObj.close();
				IOObj = null;
			}
		}

		/// <summary>
		/// 期入力
		/// </summary>
		private void SetInitnumUDConstPro()
		{
			try
			{
				// Handlers are not attached yet when Load calls this, so setting the value does
				// not start a period switch.
				int nMinPeriodYear = 0;
				int nMaxPeriodYear = 0;

				// 入力期間の最小値、最大値を取得
				CommonMotions.GetPeriodYearMinMax(ref nMinPeriodYear, ref nMaxPeriodYear);

				// The range is set before Value, because NumericUpDown throws when Value is set
				// outside Minimum and Maximum.
				numUDConstPro.Minimum = nMinPeriodYear;		// 最小値
				numUDConstPro.Maximum = nMaxPeriodYear;		// 最大値

				numUDConstPro.Value = CommonMotions.GetPeriodYear();

				CommonMotions.SetSerchTitle(label2, label4, numUDConstPro, label5);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// 各セルにマウスを移動時にＩＭＥを制御
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvMaster_EntryCell(object sender, DataGridViewCellEventArgs e)
		{
			// Applies only in the detail view, and only to editable text cells. Button columns and
			// read-only columns are skipped.
			try
			{
				if (!(groupBox3.Visible))	//グリッド表示ではない
				{
					return;
				}

				DataGridViewEX dgvEX = (DataGridViewEX)sender;

				if (dgvEX[e.ColumnIndex, e.RowIndex].GetType().Equals(typeof(DataGridViewTextBoxCell)) == false)
				{
					return;
				}

				if (dgvEX[e.ColumnIndex, e.RowIndex].ReadOnly == true)
				{
					return;
				}

				switch (e.ColumnIndex)
				{
					case (int)DispColType2.SuppliersName:		// 支払先名
					case (int)DispColType2.PaymentContent:		// 支払内容
					case (int)DispColType2.Coment:				// 備考
						// Free-text columns turn the IME on. The date, amount and other columns
						// turn it off.
						dgvEX.ImeMode = ImeMode.On;
						break;

					case (int)DispColType2.DspCostDate:		// 出納日
					case (int)DispColType2.EntryPrice:		// 金額（税抜）
					case (int)DispColType2.EntryTax:			// 金額（税込）
						dgvEX.ImeMode = ImeMode.Disable;
						break;

					default:
						dgvEX.ImeMode = ImeMode.Disable;
						break;
				}
				// BeginEdit(true) selects the existing text, so typing replaces it.
				dgvEX.BeginEdit(true);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}
		#endregion

		#region 新規登録処理

		/// <summary>
		/// 新規登録ボタン押下後の処理（登録データ更新処理開始）
		/// </summary>
		private bool DataEntryProcess(bool Display = true)
		{
			// Checks every row first, then asks for confirmation, then connects, begins a
			// transaction and writes. Only a complete write is committed, and a write that returns
			// false is rolled back.
			IOCostDataOfDepartment IOCdd = new IOCostDataOfDepartment();
			try
			{
				// 画面チェック
				if (!(DispFeildCheck()))
				{
					return false;
				}

				// 入力終了
				if (Display)
				{
					// Display defaults to true. Passing false saves without asking.
					if (MessageBox.Show("部署別出納帳データを更新します、よろしいでしょうか？", "登録確認",
							MessageBoxButtons.YesNo, MessageBoxIcon.Question)
							!= DialogResult.Yes)
					{
						return false;
					}
				}

				IOCdd.connect();
				IOCdd.beginTran();

				// 部署別出納帳データの登録
				if ((EntCostDataOfDepartment(IOCdd)) == false)
				{
					// Any single failed insert, update or delete discards the whole save, so the
					// database never holds part of one.
					IOCdd.rollback();
					MessageBox.Show("部署別出納帳データ登録エラーです。", "入力エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				IOCdd.commit();
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
				return false;
			}
			finally
			{
				IOCdd.close();
				IOCdd = null;
			}
		}

		/// <summary>
		/// 空白行検査
		/// </summary>
		/// <param name="CurRow"></param>
		/// <returns></returns>
		private bool RowBlankCheck(DataGridViewRow CurRow)
		{
			try
			{
				// A row counts as blank when the date is empty and the supplier name, content,
				// flag, both amounts and comment are all empty or zero. SuppliersCode and SeqNo
				// are not considered.
				DateTime dtCostDate = CommonMotions.cnvDate(CurRow.Cells[(int)DispColType2.DspCostDate].Value);
				int nRecSeqNo = CommonMotions.cnvInt(CurRow.Cells[(int)DispColType2.RecSeqNo].Value);
				string strSuppliersName = CommonMotions.cnvString(CurRow.Cells[(int)DispColType2.SuppliersName].Value);
				string strPayContents = CommonMotions.cnvString(CurRow.Cells[(int)DispColType2.PaymentContent].Value);
				int nSRType = CommonMotions.cnvInt(CurRow.Cells[(int)DispColType2.SRType].Value);
				int nEntryPrice = CommonMotions.cnvInt(CurRow.Cells[(int)DispColType2.EntryPrice].Value);
				int nEntryTax = CommonMotions.cnvInt(CurRow.Cells[(int)DispColType2.EntryTax].Value);
				string strComent = CommonMotions.cnvString(CurRow.Cells[(int)DispColType2.Coment].Value);

				if (dtCostDate.Date == DateTime.MinValue.Date
					&& strSuppliersName.Length == 0
					&& strPayContents.Length == 0
					&& nSRType == 0
					&& nEntryPrice == 0
					&& nEntryTax == 0
					&& strComent.Length == 0)
				{
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
				// If an exception occurs, the row is treated as not blank, so it is checked and
				// saved like any other row.
				return false;
			}
		}

		/// <summary>
		/// 部署別出納帳データの登録
		/// </summary>
		/// <param name="Cdd"></param>
		/// <returns></returns>
		private bool EntCostDataOfDepartment(IOCostDataOfDepartment Cdd)
		{
			try
			{
				// 一時的に使用する文字列
				StringBuilder strTemp = new StringBuilder();

				// The department code, the department name taken from the combo text and the
				// period apply to every row saved.
				int nDepCode = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
				int nConstrYear = (int)numUDConstPro.Value;
				string strDepName = CommonMotions.cnvString(cmbDepartment.Text);
				DataGridViewEX gridView = dgvMaster;

				List<CostDataOfDepartment> InsList = new List<CostDataOfDepartment>();

				// Hidden rows are included, so rows marked Removed still reach the delete below.
				foreach (DataGridViewRow CurRow in gridView.Rows)
				{
					// Blank rows, such as padding and inserted rows left empty, are never written.
					if (RowBlankCheck(CurRow)) continue;

					DateTime dtCostDate = CommonMotions.cnvDate(CurRow.Cells[(int)DispColType2.DspCostDate].Value);
					int nSeqNo = CommonMotions.cnvInt(CurRow.Cells[(int)DispColType2.RecSeqNo].Value);
					int nSuppliersCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColType2.SuppliersCode].Value);
					string strSuppliersName = CommonMotions.cnvString(CurRow.Cells[(int)DispColType2.SuppliersName].Value);
					string strPayContents = CommonMotions.cnvString(CurRow.Cells[(int)DispColType2.PaymentContent].Value);
					int nSRType = CommonMotions.cnvInt(CurRow.Cells[(int)DispColType2.SRType].Value);
					int nEntryPrice = CommonMotions.cnvInt(CurRow.Cells[(int)DispColType2.EntryPrice].Value);
					int nEntryTax = CommonMotions.cnvInt(CurRow.Cells[(int)DispColType2.EntryTax].Value);
					string strComent = CommonMotions.cnvString(CurRow.Cells[(int)DispColType2.Coment].Value);

					// 部署別出納帳データクラス
					CostDataOfDepartment CostDepData = new CostDataOfDepartment();

					CostDepData.DepartmentCode = nDepCode;
					CostDepData.ConstrYear = nConstrYear;
					CostDepData.CostDate = dtCostDate;
					CostDepData.SeqNo = nSeqNo;
					CostDepData.DepartmentName = strDepName;
					CostDepData.SuppliersCode = nSuppliersCode;
					CostDepData.SuppliersName = strSuppliersName;
					CostDepData.PaymentContent = strPayContents;
					CostDepData.SendReceiveFlg = nSRType;
					CostDepData.EntryPrice = nEntryPrice;
					CostDepData.EntryTax = nEntryTax;
					CostDepData.Coment = strComent;

					// A row without a SeqNo gets the highest SeqNo for this department and period
					// plus one, looked up just before that row is handled. For example, a maximum
					// of 12 gives 13.
					if (CostDepData.SeqNo < 1)
					{
						strTemp.Clear();
						strTemp.Append(Cdd.CreatePrimarykeyString(CostDepData.DepartmentCode, CostDepData.ConstrYear, 0));
						CostDepData.SeqNo = Cdd.SelectMaxAddDataCount(strTemp.ToString()) + 1;
					}

					// Rows whose status cell text is empty are skipped.
					if (CurRow.Cells[0].Value.ToString().Length < 1)
					{
						continue;
					}

					// Display rows are skipped. Created rows are inserted, Removed rows are
					// deleted by key, and Modified rows are updated by key. The key is built from
					// the department, the period and SeqNo.
					int nStatus = CommonMotions.cnvInt(CurRow.Cells[(int)DispColType2.RowStatus].Value);
					//表示のみのデータ以外
					if (((int)DataGridViewRowStatus.Display) != nStatus)
					{
						// 新規登録
						if (((int)DataGridViewRowStatus.Created) == nStatus)
						{
							if (Cdd.InsertAction(CostDepData) == false)
							{
								return false;
							}
						}
						// 削除
						else if (((int)DataGridViewRowStatus.Removed) == nStatus)
						{
							strTemp.Clear();
							strTemp.Append(Cdd.CreatePrimarykeyString(CostDepData.DepartmentCode, CostDepData.ConstrYear, CostDepData.SeqNo));
							if (Cdd.DeleteAction(strTemp.ToString()) == false)
							{
								return false;
							}

						}
						// 修正
						else if (((int)DataGridViewRowStatus.Modified) == nStatus)
						{
							strTemp.Clear();
							strTemp.Append(Cdd.CreatePrimarykeyString(CostDepData.DepartmentCode, CostDepData.ConstrYear, CostDepData.SeqNo));
							if (Cdd.UpdateAction(strTemp.ToString(), CostDepData) == false)
							{
								return false;
							}

						}
					} // 表示のみのデータ以外
				} // 明細画面
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
				return false;
			}
		}
		#endregion

		#region 登録値取得

		/// <summary>
		/// 画面入力末チェック
		/// </summary>
		/// <returns></returns>
		private bool DispFeildCheck()
		{
			// Stops at the first row that fails, which CheckRowField has already coloured and
			// reported. Hidden rows, including ones marked Removed, are checked too.
			DataGridViewEX gridView = dgvMaster;
			try
			{
				foreach (DataGridViewRow dgvRow in gridView.Rows)
				{
					if (!CheckRowField(dgvRow))
					{
						return false;
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
				return false;
			}
			finally
			{
				// The current cell is cleared after the check, whatever the result.
				gridView.CurrentCell = null;
			}
		}

		/// <summary>
		/// 各行毎の入力末チェック
		/// </summary>
		/// <param name="CurRow"></param>
		/// <returns></returns>
		private bool CheckRowField(DataGridViewRow CurRow)
		{
			try
			{
				// Every cell is reset to the normal colour first, so a cell that failed before
				// loses its error colour before the row is checked again.
				for (int i = 0; i < CurRow.Cells.Count; i++)
				{
					CommonMotions.chgBackColor(CurRow.Cells[i], true);
				}

				// 行が空白状態の場合、チェックから除く
				// 行未選択時の場合、にも空白状態に見えるので、チェックから除く
				if (RowBlankCheck(CurRow))
				{
					return true;
				}

				// The fields are checked in column order, and only the first failing field is
				// coloured and reported.
				DateTime dtCostDate = CommonMotions.cnvDate(CurRow.Cells[(int)DispColType2.DspCostDate].Value);
				string strSuppliersName = CommonMotions.cnvString(CurRow.Cells[(int)DispColType2.SuppliersName].Value);
				string strPayContents = CommonMotions.cnvString(CurRow.Cells[(int)DispColType2.PaymentContent].Value);
				int nSRType = CommonMotions.cnvInt(CurRow.Cells[(int)DispColType2.SRType].Value);
				int nEntryPrice = CommonMotions.cnvInt(CurRow.Cells[(int)DispColType2.EntryPrice].Value);
				int nEntryTax = CommonMotions.cnvInt(CurRow.Cells[(int)DispColType2.EntryTax].Value);
				string strComent = CommonMotions.cnvString(CurRow.Cells[(int)DispColType2.Coment].Value);

				// エラーメッセージ用文字列
				string strErrorMsg = string.Empty;
				//
				// 詳細入力領域検査
				// チェック01:出納日入力
				if (!Check01(dtCostDate, CurRow, ref strErrorMsg))
				{
					CommonMotions.chgBackColor(CurRow.Cells[(int)DispColType2.DspCostDate], false);
					MessageBox.Show(strErrorMsg, "入力エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// チェック02:支払先名入力
				if (!Check02(strSuppliersName, CurRow, ref strErrorMsg))
				{
					CommonMotions.chgBackColor(CurRow.Cells[(int)DispColType2.SuppliersName], false);
					MessageBox.Show(strErrorMsg, "入力エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// チェック03:支払内容入力
				if (!Check03(strPayContents, CurRow, ref strErrorMsg))
				{
					CommonMotions.chgBackColor(CurRow.Cells[(int)DispColType2.PaymentContent], false);
					MessageBox.Show(strErrorMsg, "入力エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// チェック04:出納フラグ入力
				if (!Check04(nSRType, CurRow, ref strErrorMsg))
				{
					CommonMotions.chgBackColor(CurRow.Cells[(int)DispColType2.SRType], false);
					MessageBox.Show(strErrorMsg, "入力エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// チェック05:税抜金額入力
				if (!Check05(nEntryPrice, CurRow, ref strErrorMsg))
				{
					CommonMotions.chgBackColor(CurRow.Cells[(int)DispColType2.EntryPrice], false);
					MessageBox.Show(strErrorMsg, "入力エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// チェック06:税込金額入力
				if (!Check06(nEntryTax, CurRow, ref strErrorMsg))
				{
					CommonMotions.chgBackColor(CurRow.Cells[(int)DispColType2.EntryTax], false);
					MessageBox.Show(strErrorMsg, "入力エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// チェック07:備考入力
				if (!Check07(strComent, CurRow, ref strErrorMsg))
				{
					CommonMotions.chgBackColor(CurRow.Cells[(int)DispColType2.Coment], false);
					MessageBox.Show(strErrorMsg, "入力エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
				return false;
			}
		}

		/// <summary>
		/// 各項目末検査
		/// </summary>
		/// <param name="dtDate1"></param>
		/// <returns></returns>
		private bool Check01(DateTime dtDate1, DataGridViewRow CurRow, ref string ErrorMsg)
		{
			try
			{
				// 出納日
				if (dtDate1.Date == DateTime.MinValue.Date)
				{
					ErrorMsg = "正しい出納日が入力されていません。";
					return false;
				}

				// 出納日が業務期指定範囲外
				DateTime dtOpenStart = CommonMotions.GetOpeningEndDate((int)numUDConstPro.Value, true);
				DateTime dtOpenEnd = CommonMotions.GetOpeningEndDate((int)numUDConstPro.Value, false);
				if (dtDate1.Date < dtOpenStart || dtOpenEnd < dtDate1.Date)
				{
					ErrorMsg = "出納日が指定されている期間内ではありません。";
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
				return false;
			}
		}

		/// <summary>
		/// 各項目末検査
		/// </summary>
		/// <param name="strSuppliersName"></param>
		/// <returns></returns>
		private bool Check02(string strSuppliersName, DataGridViewRow CurRow, ref string ErrorMsg)
		{
			try
			{
				// The supplier name is required and may be at most 120 characters.
				if (strSuppliersName.Length == 0)
				{
					ErrorMsg = "支払先名が入力されていません。";
					return false;
				}
				if (strSuppliersName.Length > 120)
				{
					ErrorMsg = "支払先名が長すぎです。";
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
				return false;
			}
		}

		/// <summary>
		/// 各項目末検査
		/// </summary>
		/// <param name="strPaymentContent"></param>
		/// <returns></returns>
		private bool Check03(string strPaymentContent, DataGridViewRow CurRow, ref string ErrorMsg)
		{
			try
			{
				// The payment content is required and may be at most 100 characters.
				if (strPaymentContent.Length == 0)
				{
					ErrorMsg = "支払内容が入力されていません。";
					return false;
				}
				if (strPaymentContent.Length > 100)
				{
					CommonMotions.chgBackColor(CurRow.Cells[(int)DispColType2.PaymentContent], false);
					ErrorMsg = "支払内容が長すぎです。";
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
				return false;
			}
		}

		/// <summary>
		/// 各項目末検査
		/// </summary>
		/// <param name="nSRType"></param>
		/// <returns></returns>
		private bool Check04(int nSRType, DataGridViewRow CurRow, ref string ErrorMsg)
		{
			try
			{
				// A flag of 0 means neither button has been pressed, so one of them is required.
				if (nSRType == 0)
				{
					ErrorMsg = "出納区分が入力されていません。";
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
				return false;
			}
		}

		/// <summary>
		/// 各項目末検査
		/// </summary>
		/// <param name="nEntryPrice"></param>
		/// <returns></returns>
		private bool Check05(int nEntryPrice, DataGridViewRow CurRow, ref string ErrorMsg)
		{
			try
			{
				// Zero is rejected, while negative amounts pass.
				if (nEntryPrice == 0)
				{
					ErrorMsg = "税抜金額が入力されていません。";
					return false;
				}
				if (nEntryPrice > int.MaxValue)
				{
					ErrorMsg = "税抜金額が大きすぎます。";
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
				return false;
			}
		}

		/// <summary>
		/// 各項目末検査
		/// </summary>
		/// <param name="nEntryTax"></param>
		/// <returns></returns>
		private bool Check06(int nEntryTax, DataGridViewRow CurRow, ref string ErrorMsg)
		{
			try
			{
				// Same check as the tax-excluded amount: zero is rejected.
				if (nEntryTax == 0)
				{
					ErrorMsg = "税込金額が入力されていません。";
					return false;
				}
				if (nEntryTax > int.MaxValue)
				{
					ErrorMsg = "税込金額が大きすぎます。";
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
				return false;
			}
		}

		/// <summary>
		/// 各項目末検査
		/// </summary>
		/// <param name="strComent"></param>
		/// <returns></returns>
		private bool Check07(string strComent, DataGridViewRow CurRow, ref string ErrorMsg)
		{
			try
			{
				// The comment is optional and may be at most 100 characters.
				CommonMotions.chgBackColor(CurRow.Cells[(int)DispColType2.Coment], true);	// セルの背景色を通常色へ
				if (strComent.Length > 100)
				{
					ErrorMsg = "備考が長すぎです。";
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
				return false;
			}
		}
		#endregion

		#region Grid編集処理

		/// <summary>
		/// 出納区分のボタン制御
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GridButtonClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// Makes the two button columns act as one choice. The clicked column gets its mark
				// and the other column is blanked.
				DataGridViewEX dgvEX = (DataGridViewEX)sender;
				DataGridViewRow CurentRow = dgvEX.CurrentRow;
				// A read-only grid ignores the buttons.
				if (dgvEX.ReadOnly == true)
				{
					return;
				}

				string strSendReceiveName = string.Empty;
				int nSendRecType = 7;
				string strPaymentMark = string.Empty;
				string[] strPaySendReceiveFlg = new string[2];

				// The caller passes only columns 5 and 6. The flag comes from SendReceiveFlgDef
				// and is also used as the key into s_SendReceiveName.
				switch (e.ColumnIndex)
				{
					case 5:		// 支出時
						nSendRecType = (int)CostDataOfDepartment.SendReceiveFlgDef.Payment;
						strSendReceiveName = s_SendReceiveName[nSendRecType];
						// SRButton1 - 5 = 0 and SRButton2 - 5 = 1, so the mark array and the local
						// array use the same positions.
						strPaySendReceiveFlg[(int)DispColType2.SRButton1 - 5] = s_SRTypeMark[(int)DispColType2.SRButton1 - 5];
						break;
					case 6:		// 領収時
						nSendRecType = (int)CostDataOfDepartment.SendReceiveFlgDef.Revenue;
						strSendReceiveName = s_SendReceiveName[nSendRecType];
						strPaySendReceiveFlg[(int)DispColType2.SRButton2 - 5] = s_SRTypeMark[(int)DispColType2.SRButton2 - 5];
						break;
				};

				// Each of these four writes raises CellValueChanged.
				CurentRow.Cells[(int)DispColType2.SRType].Value = nSendRecType;
				CurentRow.Cells[(int)DispColType2.SRNamne].Value = strSendReceiveName;
				CurentRow.Cells[(int)DispColType2.SRButton1].Value = strPaySendReceiveFlg[(int)DispColType2.SRButton1 - 5];
				CurentRow.Cells[(int)DispColType2.SRButton2].Value = strPaySendReceiveFlg[(int)DispColType2.SRButton2 - 5];
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}
		// 合計行を再計算を行う
		private bool CalcDetialTotal()
		{
			try
			{
				// Adds up the signed amounts of the visible rows that are not blank, so rows
				// hidden by delete drop out at once. A 5,000 payment and an 8,000 receipt give
				// 3,000.
				DataGridViewEX dataGridView = dgvMaster;
				long nEntPriceTotal = 0;
				long nEntTaxTotal = 0;

				foreach (DataGridViewRow dgvRow in dataGridView.Rows)
				{
					// 空白行ではなく表示されている行だけ対象とする
					if (!(RowBlankCheck(dgvRow)) && dgvRow.Visible)
					{
						int nRltReceiveFlg = CommonMotions.cnvInt(dgvRow.Cells[(int)DispColType2.SRType].Value);
						int nEntPrice = CommonMotions.cnvInt(dgvRow.Cells[(int)DispColType2.EntryPrice].Value);
						int nEntTax = CommonMotions.cnvInt(dgvRow.Cells[(int)DispColType2.EntryTax].Value);

						nEntPriceTotal += (nEntPrice * nRltReceiveFlg);
						nEntTaxTotal += (nEntTax * nRltReceiveFlg);
					}
				}

				label8.Text = nEntPriceTotal.ToString("#,0");
				label9.Text = nEntTaxTotal.ToString("#,0");
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
				return false;
			}
		}

		/// <summary>
		/// セル入力後の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CalcGridDetailField(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// Runs after a detail cell is validated. A date cell is expanded by FormatDate,
				// and an amount cell is reformatted and fills in its partner amount from the
				// consumption tax rate for today's date, not for the entry date.
				DataGridViewEX dgvEX = (DataGridViewEX)sender;
				DataGridViewRow CurentRow = dgvEX.CurrentRow;
				DataGridViewCell CurentCell = dgvEX.CurrentCell;

				double dMoney = 0;
				double dBeforeTax = 0;			// 算出金額
				switch (e.ColumnIndex)
				{
					case (int)DispColType2.DspCostDate:
						FormatDate(sender);
						break;

					case (int)DispColType2.EntryPrice:		// 金額（税抜）
						dMoney = CommonMotions.cnvInt(CurentCell.Value);		// 金額（税抜き）
						// The "#,#" format shows zero as an empty string, so an amount of 0 leaves
						// the cell blank.
						CurentCell.Value = CommonMotions.cnvInt(CurentCell.Value).ToString("#,#");

						// 金額（税込）
						dBeforeTax = CommonMotions.cnvRound(dMoney * (1 + CommonMotions.AdaptationConsumptionTax(DateTime.Now) / 100));		// 税パーセントを求める
						// The tax-included amount is cnvRound of the tax-excluded amount times (1
						// + rate / 100).
						CurentRow.Cells[(int)DispColType2.EntryTax].Value = dBeforeTax.ToString("#,#"); // 金額（税抜き金額×（１＋税率））

						m_bChengeAns = true;
						// 合計行を再計算を行う
						CalcDetialTotal();
						break;

					case (int)DispColType2.EntryTax:			// 金額（税込）
						dMoney = CommonMotions.cnvInt(CurentCell.Value);		// 金額（税込み）
						CurentCell.Value = CommonMotions.cnvInt(CurentCell.Value).ToString("#,#");

						// 金額（税抜）
						dBeforeTax = CommonMotions.cnvRound(dMoney / (1 + CommonMotions.AdaptationConsumptionTax(DateTime.Now) / 100));		// 税パーセントを求める
						// The reverse calculation: the tax-excluded amount is cnvRound of the
						// tax-included amount divided by (1 + rate / 100).
						CurentRow.Cells[(int)DispColType2.EntryPrice].Value = dBeforeTax.ToString("#,#"); // 金額（税込み金額／（１＋税率））

						m_bChengeAns = true;
						// 合計行を再計算を行う
						CalcDetialTotal();
						break;
				};
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// セル入力後（日付拡張）
		/// </summary>
		/// <param name="sender"></param>
		private void FormatDate(object sender)
		{
			// Expands short date entries using today's year. A four-digit number such as 0315
			// becomes <year>/03/15, and a short entry with a slash such as 3/5 becomes
			// <year>/03/05. Longer text is left as typed.
			try
			{
				DataGridViewEX dgvEX = (DataGridViewEX)sender;
				DataGridViewRow CurentRow = dgvEX.CurrentRow;
				DataGridViewCell CurentCell = dgvEX.CurrentCell;
				DateTime Today = DateTime.Today;
				string strValue = CommonMotions.cnvString(CurentCell.Value);

				if (CommonMotions.chkNumeric(strValue))
				{
					if ((strValue.Length >= 1 && strValue.Length <= 4))						// 入力桁数が、1桁から4桁　 
					{
						CurentCell.Value =
							(Today.Year).ToString() +
							"/" +
							CommonMotions.cnvInt(strValue.Substring(0, 2)).ToString("00") +
							"/" +
							CommonMotions.cnvInt(strValue.Substring(2)).ToString("00");
					}

				}
				else if (strValue.Length >= 1 && strValue.ToString().Length <= 5)
				{
					CurentCell.Value =
						Today.Year.ToString() +
						"/" +
						CommonMotions.cnvInt(strValue.Substring(0, strValue.IndexOf("/"))).ToString("00") +
						"/" +
						CommonMotions.cnvInt(strValue.Substring(strValue.IndexOf("/") + 1)).ToString("00");
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// セル入力後（変更フラグ）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SetModifyFlg(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// Always works on dgvMaster, whatever the sender. A negative row index, such as a
				// header click, is ignored.
				DataGridViewEX dgvEX = dgvMaster;
				int nRowNum = e.RowIndex;
				if (nRowNum < 0)
				{
					return;
				}
				if (dgvEX.Rows[nRowNum] == null)
				{
					return;
				}
				DataGridViewRow CurRow = dgvEX.Rows[nRowNum];
				int nStatus = CommonMotions.cnvInt(CurRow.Cells[(int)DispColType2.RowStatus].Value);

				// A row still in its initial status becomes Created, and a loaded Display row
				// becomes Modified. Created, Modified and Removed rows keep their status. The
				// change flag is set for any valid row.
				if (nStatus == (int)DataGridViewRowStatus.DefaultRawsCount)
				{
					CurRow.Cells[(int)DispColType2.RowStatus].Value =
						(int)DataGridViewRowStatus.Created;
				}
				else if (nStatus == (int)DataGridViewRowStatus.Display)
				{
					CurRow.Cells[(int)DispColType2.RowStatus].Value =
						(int)DataGridViewRowStatus.Modified;
				}
				m_bChengeAns = true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}
		#endregion

		#region コンテキストメニュー

		/// <summary>
		/// 右クリックメニュー表示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvMaster_ContextMenu(object sender, DataGridViewCellMouseEventArgs e)
		{
			try
			{
				// Enables the "add one row" item only when the current cell is in the last row.
				// Items[8] is that item because of the separators.
				DataGridView CostRingiDataGridView = dgvMaster;
				int nSelectRowIndex = CostRingiDataGridView.CurrentCell.RowIndex;
				// セパレーターを含めた１行追加メニューの位置
				int nMenuIndex = (int)ConMenuNo.ExecOnceAdd * 2;

				if (nSelectRowIndex == CostRingiDataGridView.RowCount - 1)
				{
					m_ExecMenuStrip.Items[nMenuIndex].Enabled = true;
				}
				else
				{
					m_ExecMenuStrip.Items[nMenuIndex].Enabled = false;
				}

				// The menu is shown first and then moved to the mouse position.
				m_ExecMenuStrip.Show();

				// マウス座標
				Point MouseP = Control.MousePosition;

				m_ExecMenuStrip.Top = MouseP.Y;
				m_ExecMenuStrip.Left = MouseP.X;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}
		#endregion

		#region 編集制御（行コピー、行追加・挿入、削除、挿入）

		/// <summary>
		/// コピー処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GridRowCopyExecute(object sender, EventArgs e)
		{
			try
			{
				DataGridViewEX dgvEX = dgvMaster;
				if (dgvEX.CurrentRow == null)
				{
					return;
				}
				// Copying changes no data, so unlike paste it leaves the change flag alone.
				dgvEX.RowCopyAction();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}
		/// <summary>
		/// 貼付処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GridRowPasteExecute(object sender, EventArgs e)
		{
			try
			{
				DataGridViewEX dgvEX = dgvMaster;
				if (dgvEX.CurrentRow == null)
				{
					return;
				}
				// RowPasteAction is a grid method, and paste marks the form changed.
				dgvEX.RowPasteAction();			// 貼付
				m_bChengeAns = true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// 行削除処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GridRowRemoveExecute(object sender, EventArgs e)
		{
			try
			{
				DataGridViewEX dgvEX = dgvMaster;
				if (dgvEX.CurrentRow == null)
				{
					return;
				}

				// Rows still in Display status are left alone. A Created row is hidden and set to
				// Display so the save skips it, and any other status becomes Removed so that the
				// save deletes it.
				int nStatus = CommonMotions.cnvInt(dgvEX.CurrentRow.Cells[(int)DispColType2.RowStatus].Value);
				// 表示データは削除できない
				if (nStatus == (int)DataGridViewRowStatus.Display)
				{
					return;
				}
				// 新規作成データは削除を行なわない
				if (nStatus == (int)DataGridViewRowStatus.Created)
				{
					dgvEX.CurrentRow.Cells[(int)DispColType2.RowStatus].Value =
						(int)DataGridViewRowStatus.Display;
				}
				else
				{
					dgvEX.CurrentRow.Cells[(int)DispColType2.RowStatus].Value =
						(int)DataGridViewRowStatus.Removed;
				}
				// The row is hidden, not removed, so the save loop still reaches it and
				// CalcDetialTotal leaves it out.
				dgvEX.CurrentRow.Visible = false;
				m_bChengeAns = true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}

		}

		/// <summary>
		/// 行挿入処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GridRowInsertExecute(object sender, EventArgs e)
		{
			try
			{
				DataGridViewEX dgvEX = dgvMaster;
				if (dgvEX.CurrentRow == null)
				{
					return;
				}

				// The Created status goes on whichever row is current after RowInsertAction
				// returns.
				dgvEX.RowInsertAction();
				dgvEX.CurrentRow.Cells[(int)DispColType2.RowStatus].Value =
					(int)DataGridViewRowStatus.Created;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// 行追加処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GridRowAddExecute(object sender, EventArgs e)
		{
			try
			{
				DataGridViewEX dgvEX = dgvMaster;
				if (dgvEX.CurrentRow == null)
				{
					return;
				}

				// The new last row is marked Created. If it is left blank, RowBlankCheck drops it
				// at save time.
				dgvEX.RowAddAction();
				dgvEX.Rows[dgvEX.RowCount - 1].Cells[(int)DispColType2.RowStatus].Value
					= (int)DataGridViewRowStatus.Created;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// Gridセル行ダブルクリック発生イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CellDoubleClickProc(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				DataGridViewEX dgvEX = (DataGridViewEX)sender;
				int nCurCol = e.ColumnIndex;

				if (nCurCol == (int)DispColType2.SuppliersName)		// 支払先名
				{
					// Picking a supplier fills both the code and the name, and selecting several
					// cells first applies the pick to every selected row.
					ShowSubConstructorDiag();		// 業者選択画面を表示
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}

		}

		/// <summary>
		/// 業者選択画面を表示
		/// </summary>
		private void ShowSubConstructorDiag()
		{
			// 業者情報選択画面
			FrmSubContractorDiag frmSelect = new FrmSubContractorDiag();
			try
			{
				DataGridViewEX dataGridView = dgvMaster;

				// 部署別出納帳からの起動であることを渡す
				frmSelect.StartupSource = (int)ClsExcute.ProcessExecuteNo.DepartmentCost;
				frmSelect.ShowDialog();
				if (frmSelect.EndButton != DialogResult.OK)
				{
					return;
				}

				SubContractorMaster subContractorMaster = frmSelect.SelectData;

				// セルが一つ選択されている場合
				if (dataGridView.GetCellCount(DataGridViewElementStates.Selected) == 1)
				{
					dataGridView.CurrentRow.Cells[(int)DispColType2.SuppliersCode].Value
						= subContractorMaster.CompanyCode;
					dataGridView.CurrentRow.Cells[(int)DispColType2.SuppliersName].Value
						= subContractorMaster.CompanyName;
				}
				else
				{
					foreach (DataGridViewCell item in dataGridView.SelectedCells)
					{
						dataGridView.Rows[item.RowIndex].Cells[(int)DispColType2.SuppliersCode].Value
							= subContractorMaster.CompanyCode;
						dataGridView.Rows[item.RowIndex].Cells[(int)DispColType2.SuppliersName].Value
							= subContractorMaster.CompanyName;
					}
				}

				m_bChengeAns = true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
			finally
			{
				// The picker is disposed on every path, including a cancelled pick.
				frmSelect.Dispose();
				frmSelect = null;
			}
		}
		#endregion
		#region ヘルプ
		private FrmHelp helpfrm;
		/// <summary>
		/// ヘルプボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnHelp_Click(object sender, EventArgs e)
		{
			try
			{
				// Only one help window can be open at a time, and a second click does nothing
				// while it is open.
				if (helpfrm != null) return;
				helpfrm = new FrmHelp();
				helpfrm.FormClosed += FrmHelp_FormClosed;
				helpfrm.ProcessNo = (int)ClsExcute.ProcessExecuteNo.DepartmentCost;
				// Shown without blocking and owned by this form.
				helpfrm.Show(this);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
				helpfrm.Dispose();
				helpfrm = null;
			}
		}
		/// <summary>
		/// ヘルプ画面終了処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				// Clearing the field is what lets the next Help click open a new window.
				helpfrm.Dispose();
				helpfrm = null;
				//メインフォームを最前面に持ってくる
				GC.Collect();
				this.Activate();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}",
					CommonMotions.GetMethodName(), ex.Message);
			}
		}
		#endregion
	}
}
