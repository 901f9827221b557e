/*
 * Loads the work-type master records into a grid and lets the user add, delete, reorder and rename
 * rows, then saves every named row in one database transaction. When opened as a dialog, it
 * instead lets the user check rows and returns them through SelectData. On Load, InitDataLoad
 * calls DispGridData, which reads the records ordered by DisplayOrder, fills the grid, renumbers
 * it and pads it with blank rows. ButtonVisble and, when EditLock is set, ExecReadOnly then adjust
 * which buttons show. DialogUsed and EditLock must be set before the form is shown, because Load
 * reads them. m_bChengeAns records unsaved edits, and closing or deleting asks for confirmation
 * while it is set.
 */
#region 使用ライブラリ
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.DataEntry;

using log4net;
#endregion

namespace ProcessManagement.Forms.Master
{
	/// <summary>
	/// 協力会社工種マスタ・登録画面
	/// </summary>
	public partial class FrmSubContractorItem : Form
	{
		#region メンバ

		/// <summary>ロガー</summary>
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>コントロールインデックス</summary>
		private enum DispColumn : int
		{
			/// <summary>
			/// Each value is the index of a grid column, in the order the designer adds Column1 to
			/// Column4: ItemCode is the hidden key column and Check is the check-box column.
			/// </summary>
			DisplayOrder = 0,           // 表示順番
			ItemCode = 1,               // キー名称
			NameString = 2,          // 名称
			Check = 3,                  // 選択
		}

		/// <summary>一覧最大行</summary>
		private const int s_ListMaxLineCount = 53;

		/// <summary>
		/// Unsaved-change flag. It is set by cell edits, row adds and up/down moves, and cleared
		/// after load, a successful save or delete, and a dialog selection.
		/// </summary>
		private bool m_bChengeAns;
		/// <summary>
		/// Set by DispGridData to the number of records read from the database, not to the grid row
		/// count, which includes padding rows.
		/// </summary>
		private int m_initDataCount;         // 選択したデータ行数
		/// <summary>
		/// Written only through DialogUsed. When true, the form acts as a selection dialog: the
		/// title changes, the order and name cells are read-only, most buttons are hidden and the
		/// entry button collects checked rows.
		/// </summary>
		private bool m_DialogFlg;            // 呼出画面フラグ
		private int m_ItemCode;
		private string m_ItemName = string.Empty;
		/// <summary>
		/// Filled in dialog mode with one (item code, name) pair per checked row, appended in grid
		/// order.
		/// </summary>
		private List<KeyValuePair<int, string>> m_SelectData = new List<KeyValuePair<int, string>>();

		/// <summary>
		/// Set only by the End button, so the caller can tell an End close from closing by the
		/// title bar or by selection.
		/// </summary>
		private bool m_EndButton;
		/// <summary>
		/// Read at Load to switch to read-only mode, and by the double-click handler to ignore
		/// check toggles.
		/// </summary>
		private bool m_EditLock;

		/// <summary>
		/// Non-null while a help window is open. It blocks a second one and is cleared when that
		/// window closes.
		/// </summary>
		private FrmHelp helpfrm;
		#endregion

		#region プロパティ

		/// <summary>
		/// 他画面から表示された時の使用で使用されているかどうか true
		/// </summary>
		public bool DialogUsed
		{
			// Write-only. It must be set before Show, because Load uses it for the title, the
			// columns and the buttons.
			set { m_DialogFlg = value; }
		}

		/// <summary>
		/// 工種名称
		/// </summary>
		public string ItemName
		{
			get { return m_ItemName; }
		}

		/// <summary>
		/// 工種コード
		/// </summary>
		public int ItemCode
		{
			get { return m_ItemCode; }
		}

		/// <summary>
		/// 複数行選択
		/// </summary>
		public List<KeyValuePair<int, string>> SelectData
		{
			// Returns the same list instance the form appends to, so the caller reads it after the
			// dialog closes.
			get { return m_SelectData; }
		}

		/// <summary>
		/// 終了ボタン押下フラグ
		/// </summary>
		public bool EndButton
		{
			// Stays false when the form closes by selection or by the window's close box.
			get { return m_EndButton; }
		}

		/// <summary>
		/// 編集不可フラグ
		/// </summary>
		public bool EditLock
		{
			get { return m_EditLock; }
			// Load reads this once. Changing it after Load only affects double-click toggling.
			set { m_EditLock = value; }
		}
		#endregion

		#region 関数
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FrmSubContractorItem()
		{
			// Builds the controls and wires every event handler used below.
			InitializeComponent();
		}
		#endregion

		#region デストラクタ
		/// <summary>
		/// デストラクタ
		/// </summary>
		~FrmSubContractorItem()
		{
			try
			{
				// Runs when the form is finalized. Any exception is only logged, since a finalizer
				// has no caller to report to.
				GC.Collect();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}
		#endregion

		#region イベント

		/// <summary>
		/// FormClosingイベント
		/// (終了時の確認)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmSubContractorItem_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The prompt appears only when edits are unsaved. Answering No cancels the close, so
			// BackProcess is skipped and the form stays open.
			if (m_bChengeAns == true)
			{
				// 登録せずに終了するか
				if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
				{
					e.Cancel = true;
					return;
				}
			}

			// Winformの場合
			ClsExcute.BackProcess();
		}

		/// <summary>
		/// 終了ボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnEnd_Click(object sender, EventArgs e)
		{
			// Set before Close so that it is visible during closing. If the user cancels at the
			// unsaved-data prompt, the form stays open with the flag still true.
			m_EndButton = true;
			Close();
		}

		/// <summary>
		/// 画面初期時処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmSubContractorItem_Load(object sender, EventArgs e)
		{
			// 初期画面データ
			InitDataLoad();

			// 拡張時に画面サイズを超えないように設定
			MaximizedBounds = new Rectangle(this.Left, this.Top, this.Width, this.Height);

			// ボタンの表示
			ButtonVisble(this);

			// 編集不可のフラグチェック
			if (m_EditLock == true)
			{
				// 画面制御(読込みのみ)
				ExecReadOnly();
			}
		}

		/// <summary>
		/// 指定行の表示データのクリア
		/// </summary>
		/// <param name="iIndex">行番号</param>
		private void SetRowClearData(int iIndex)
		{
			// 表示順は行管理しているので、削除のみ
			dgvMaster[(int)DispColumn.ItemCode, iIndex].Value = "";         // 工種コード
			// Empty strings, not null, mark a blank row. The save loop skips rows whose name has
			// zero length, and the Check cell is left untouched.
			dgvMaster[(int)DispColumn.DisplayOrder, iIndex].Value = "";     // 表示順番
			dgvMaster[(int)DispColumn.NameString, iIndex].Value = "";       // 名\u3000  称
		}

		/// <summary>
		/// 表示順番の再設定
		/// </summary>
		void LineReNumbering()
		{
			// Visible rows get "1", "2", … in grid order, and hidden rows get "0". For example,
			// visible, hidden, visible gives "1", "0", "2".
			int iWork = 1;

			foreach (DataGridViewRow drv in dgvMaster.Rows)
			{
				if (drv.Visible)
				{
					drv.Cells[(int)DispColumn.DisplayOrder].Value = (iWork++).ToString();
				}
				else
				{
					// 非表示行は0
					drv.Cells[(int)DispColumn.DisplayOrder].Value = "0";
				}
			}
		}

		/// <summary>
		/// 行追加ボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnLineEntry_Click(object sender, EventArgs e)
		{
			// With an empty grid there is no current row to place the new row against, so a plain
			// OK/Cancel prompt appends the first row.
			if (dgvMaster.Rows.Count == 0)
			{
				// 追加
				if (MessageBox.Show("行を追加します",
							"追加確認",
							MessageBoxButtons.OKCancel,
							MessageBoxIcon.Information) == DialogResult.Cancel)
				{
					return;
				}

				dgvMaster.Rows.Add();

				// 初期クリア
				SetRowClearData(0);

				// 表示順番の再設定
				LineReNumbering();

				// Marks the grid as changed, so that closing without saving prompts.
				valueChange(sender, e);

				dgvMaster.Focus();
			}
			else
			{
				DialogResult result;

				// 追加
				BtnTextCustomMessageBox frmMessageBox = new BtnTextCustomMessageBox();
				frmMessageBox.ButtonText.No = "前へ追加";
				frmMessageBox.ButtonText.Yes = "後へ追加";
				frmMessageBox.ButtonText.Cancel = "キャンセル";
				// The custom box maps its buttons as No = insert before the current row, Yes =
				// insert after, Cancel = abort.
				result = frmMessageBox.Show("行の前・後を選択してください。", "追加確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
				if (result == DialogResult.Cancel)
				{
					return;
				}

				int index = dgvMaster.CurrentRow.Index;
				// On the last row, "after" uses Add and moves index to the new last row so the
				// right row gets cleared. For example, with 5 rows and current row 4, Yes gives
				// index 5.
				if (index == (dgvMaster.RowCount - 1))
				{
					// 現在選んでいる列が一番最後だったら
					if (result == DialogResult.No)
					{
						// 前に追加
						dgvMaster.Rows.Insert(index);
					}
					else if (result == DialogResult.Yes)
					{
						// 後ろに追加
						dgvMaster.Rows.Add();
						// 指すパスの場所が1ずれるため、加算
						index = (dgvMaster.RowCount - 1);
					}
				}
				else
				{
					// 後に追加
					if (result == DialogResult.Yes)
					{
						// Inside the grid, "after" inserts one past the current row: current row 2
						// gives a new row 3, pushing the old row 3 down. "Before" inserts at the
						// current index.
						index = index + 1;
					}
					dgvMaster.Rows.Insert(index);
				}

				// 行の初期化
				SetRowClearData(index);

				// 表示順番の再設定
				LineReNumbering();

				// Even an empty added row counts as a change for the close prompt.
				valueChange(sender, e);

				dgvMaster.Focus();
			}
		}

		/// <summary>
		/// (データに変更があった場合のフラグ切り替え)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void valueChange(object sender, EventArgs e)
		{
			// Has an event-handler signature so the add-button code can pass its own sender and
			// arguments through.
			m_bChengeAns = true;
		}

		/// <summary>
		/// イベントは値が格納されたら発生
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvMaster_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Header cells raise this event with negative indexes, and null values have no text to
			// show.
			if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
			if (dgvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null) return;
			// ToolTipTextの取得
			dgvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = CommonMotions.cnvString(((DataGridViewEX)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
			// Load, save and delete clear the flag after refilling the grid, so it reflects only
			// later user edits.
			m_bChengeAns = true;
		}

		/// <summary>
		/// 削除ボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnLineDelete_Click(object sender, EventArgs e)
		{
			// One IO object per click. It is closed in finally on every exit path, early returns
			// included.
			IOMSubContractorItem ioOperation = new IOMSubContractorItem();
			try
			{
				int scrollingRowIndex;

				// 行削除
				if (CommonMotions.chkCellBlank(dgvMaster.CurrentRow.Cells[(int)DispColumn.NameString].Value))
				{
					// A row with a blank name has nothing stored to delete.
					return;
				}

				// 削除後の再表示で未登録の変更は破棄されるため確認する
				if (m_bChengeAns && MessageBox.Show("データに変更があります、登録せずに削除してよろしいでしょうか？",
									"削除確認",
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Warning) != DialogResult.Yes)
				{
					// Deleting reloads the grid from the database and drops unsaved edits, so the
					// user must confirm that first.
					return;
				}

				if (MessageBox.Show("選択した行データを削除します。",
									"削除確認",
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Information) != DialogResult.Yes)
				{
					return;
				}

				// The scroll position is saved before the reload and restored afterwards, so the
				// view does not jump to the top.
				scrollingRowIndex = dgvMaster.FirstDisplayedScrollingRowIndex;

				// データベース接続
				ioOperation.connect();

				// トランザクションの開始
				ioOperation.beginTran();

				// 主キー設定
				string primarykeyString = ioOperation.CreatePrimarykeyString(CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispColumn.ItemCode].Value));

				// Deletes by the primary key built from the hidden ItemCode cell. On failure it
				// rolls back, and finally still closes the connection.
				if (!ioOperation.DeleteAction(primarykeyString, false))
				{
					ioOperation.rollback();
					MessageBox.Show("削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// コミット
				ioOperation.commit();

				// 削除メッセージ
				CommonMotions.RemoveEndMessage("協力会社工種データ行");

				// 再描画
				if (DispGridData() == false)
				{
					return;
				}

				dgvMaster.FirstDisplayedScrollingRowIndex = scrollingRowIndex;
				m_bChengeAns = false;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			finally
			{
				ioOperation.close();
				ioOperation = null;
			}
		}

		/// <summary>
		/// データ登録ボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDataEntry_Click(object sender, EventArgs e)
		{
			try
			{
				// In dialog mode there is no validation or database write: checked rows are
				// collected and the form closes.
				if (m_DialogFlg == true)
				{
					// 選択
					int displayGridColor;

					// チェックボックスにチェックがある行を選択データとして追加する
					foreach (DataGridViewRow dr in dgvMaster.Rows)
					{
						// 複数行選択
						if (CommonMotions.chkCellBlank(dr.Cells[(int)DispColumn.Check].Value) == false)
						{
							// A Check cell stays null until it is first toggled, so blank cells
							// are skipped before the bool cast. For example, rows (3,"A") checked
							// and (7,"B") unchecked add only (3,"A").
							if ((bool)dr.Cells[(int)DispColumn.Check].Value == true)
							{
								// 工種コード
								displayGridColor = CommonMotions.cnvInt(dr.Cells[(int)DispColumn.ItemCode].Value);
								m_SelectData.Add(new KeyValuePair<int, string>(displayGridColor, CommonMotions.cnvString(dr.Cells[(int)DispColumn.NameString].Value)));
							}
						}
					}

					// Cleared so that FormClosing does not ask about unsaved data after a
					// selection.
					m_bChengeAns = false;

					Close();

					return;
				}

				// 入力チェック
				if (DispFeildCheck() == false)
				{
					return;
				}

				// 登録確認
				if (MessageBox.Show("表示中のデータを登録します。",
									"登録確認",
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Question)
					!= DialogResult.Yes)
				{
					return;
				}

				// Saved here because DispGridData clears and refills the grid after saving.
				int scrollingRowIndex = dgvMaster.FirstDisplayedScrollingRowIndex;

				// 協力会社工種データ登録
				if (SubContractorItemMasterDataEntry() == true)
				{
					CommonMotions.EntryEndMessage("協力会社工種データ");
				}
				else
				{
					return;
				}

				// 再描画
				if (DispGridData() == false)
				{
					return;
				}

				dgvMaster.FirstDisplayedScrollingRowIndex = scrollingRowIndex;

				m_bChengeAns = false;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// セルENTER（データのアップ・ダウンキー対応）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvMaster_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// IME settings are applied to the grid control itself, for whichever cell is
				// entered.
				DataGridViewEX dgvWork = (DataGridViewEX)sender;

				// 読込み専用セルは対象外
				if (dgvWork.CurrentCell.ReadOnly)
				{
					return;
				}

				// IMEコントロール
				if (dgvWork.Columns[e.ColumnIndex].Name.Equals("Column3")) // 名称属性
				{
					// Column3 is the name column, so IME is turned on for Japanese input. Other
					// editable cells disable IME.
					dgvWork.ImeMode = ImeMode.On;
				}
				else
				{
					dgvWork.ImeMode = ImeMode.Disable;
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// ダブルクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// In read-only mode, double-click must not change the selection.
			if (m_EditLock == true)
			{
				return;
			}

			// Blank padding rows cannot be selected.
			if (CommonMotions.chkCellBlank(dgvMaster.CurrentRow.Cells[(int)DispColumn.NameString].Value))
			{
				return;
			}

			bool bChangeAns = m_bChengeAns;
			bool chkflg = false;
			// チェックボックスのチェック
			if (CommonMotions.chkCellBlank(dgvMaster.CurrentRow.Cells[(int)DispColumn.Check].Value) == false)
			{
				// A null Check cell counts as unchecked, so the first double-click checks it.
				chkflg = (bool)dgvMaster.CurrentRow.Cells[(int)DispColumn.Check].Value;
			}
			if (chkflg)
			{
				dgvMaster.CurrentRow.Cells[(int)DispColumn.Check].Value = false;
			}
			else
			{
				dgvMaster.CurrentRow.Cells[(int)DispColumn.Check].Value = true;
			}
			// Toggling the check cell raises CellValueChanged, which sets the change flag.
			// Restoring its earlier value here keeps a check-box toggle from triggering the
			// unsaved-data prompt on close.
			m_bChengeAns = bChangeAns;
		}

		/// <summary>
		/// "行を上げる"ボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDispUp_Click(object sender, EventArgs e)
		{
			try
			{
				if (dgvMaster.CurrentRow.Index == 0)
				{
					return;
				}

				int index = dgvMaster.CurrentRow.Index;

				if (index == 0)
				{
					return;
				}

				// 名称が空白なら終了
				if (CommonMotions.chkObjectIsNull(dgvMaster.Rows[index - 1].Cells[(int)DispColumn.NameString].Value))
				{
					// A row is not moved above a row whose name is null, so named rows stay ahead
					// of the padding rows.
					return;
				}

				// GridRowUpAction belongs to DataGridViewEX and receives the key and name column
				// indexes.
				dgvMaster.GridRowUpAction((int)DispColumn.ItemCode, (int)DispColumn.NameString);

				m_bChengeAns = true;

			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// "行を下げる"ボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDispDown_Click(object sender, EventArgs e)
		{
			try
			{
				// The last row has nothing below it to swap with.
				if (dgvMaster.CurrentRow.Index + 1 == dgvMaster.Rows.Count)
				{
					return;
				}

				int index = dgvMaster.CurrentRow.Index;
				// 名称が空白なら終了
				if (CommonMotions.chkObjectIsNull(dgvMaster.Rows[index + 1].Cells[(int)DispColumn.NameString].Value))
				{
					return;
				}

				// Both null and zero-length names count as blank here, because SetRowClearData
				// writes "" rather than null.
				if (CommonMotions.cnvString(dgvMaster.Rows[index + 1].Cells[(int)DispColumn.NameString].Value).Length == 0)
				{
					return;
				}

				dgvMaster.GridRowDownAction((int)DispColumn.ItemCode, (int)DispColumn.NameString);

				m_bChengeAns = true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// Form上で操作するエンターキーイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmSubContractorItem_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyPreview routes keys here first. The grid handles Enter itself, so only other
			// controls turn Enter into Tab navigation, and Shift+Enter moves backward.
			if (this.ActiveControl.Name.Equals("dgvMaster"))
			{
				return;
			}

			// Enterキーの処理
			if (e.KeyCode == Keys.Return)
			{
				// Enterキーが押された時、単なるEnterキーだけの時の処理ならば。
				if ((!e.Alt) && (!e.Control))
				{
					// Tabキーを押した時と同様にフォーカスを移動する
					ProcessTabKey(!e.Shift);

					// この後イベントが起こらないように、キーの処理を終了する
					e.Handled = true;
					// Stops the key from reaching the focused control, so no further key handling
					// follows the focus move.
					e.SuppressKeyPress = true;
				}
			}
		}

		/// <summary>
		/// グリッドビューでKeyDownを読み込む
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
		void dgvMaster_KeyDown(object sender, KeyEventArgs e)
		{
			// Down arrow on the last row's name cell grows the grid by one blank row.
			if (e.KeyCode == Keys.Down)
			{
				GridLastLine();
			}
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 初期画面データロード
		/// </summary>
		private void InitDataLoad()
		{
			try
			{
				// データグリットビュー初期化
				dgvMaster.Rows.Clear();

				// 表示処理
				if (DispGridData() == false)
				{
					return;
				}

				if (m_DialogFlg == true)
				{
					// In dialog mode the Check column stays visible for selection.
					label1.Text = "協 力 会 社 工 種 検 索";
				}
				else
				{
					// 選択列を非表示にし、名称列を広げる
					dgvMaster.Columns[(int)DispColumn.NameString].Width += dgvMaster.Columns[(int)DispColumn.Check].Width;
					dgvMaster.Columns[(int)DispColumn.Check].Visible = false;
				}

				// Reset after the initial fill, so a fresh screen never prompts on close.
				m_bChengeAns = false;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// 入力フィールドチェック
		/// </summary>
		/// <returns></returns>
		private bool DispFeildCheck()
		{
			// Every row is checked and colored, not just rows up to the first error, so all bad
			// cells are highlighted at once. bReturn is the AND of the per-row results.
			bool bReturn = true;
			bool bCheck = true;
			try
			{
				// 行の数
				foreach (DataGridViewRow dr in dgvMaster.Rows)
				{
					bCheck = true;

					// A row with a null name passes, and only rows holding a value are checked
					// against the 30-character limit.
					if (dr.Cells[(int)DispColumn.NameString].Value != null)
					{
						// 文字列最大は30文字とする
						bCheck = CommonMotions.chkStringLength(CommonMotions.cnvString(dr.Cells[(int)DispColumn.NameString].Value), 30, false);
					}

					// 行の色
					CommonMotions.chgBackColor(dr.Cells[(int)DispColumn.NameString], bCheck, false);
					// 判定結果を集計する
					bReturn &= bCheck;
				}

				if (!bReturn)
				{
					MessageBox.Show("入力エラーがあります、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				return bReturn;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				// An exception counts as a failed check, so the save does not proceed.
				return false;
			}
		}


		/// <summary>
		/// 協力会社工種マスタ・登録処理
		/// </summary>
		/// <returns></returns>
		private bool SubContractorItemMasterDataEntry()
		{
			IOMSubContractorItem ioOperation = new IOMSubContractorItem();
			try
			{
				// Rows whose name is not null get 1, 2, 3 … in grid order, and other rows keep
				// their value. For example, names A, null, B get orders 1, unchanged, 2.
				int iWork = 0;

				/***  不具合対応230 実際の入力順に配番し直す  ***/
				foreach (DataGridViewRow dr in dgvMaster.Rows)
				{
					if (CommonMotions.chkObjectIsNull(dr.Cells[(int)DispColumn.NameString].Value) == false)
					{
						dr.Cells[(int)DispColumn.DisplayOrder].Value = (++iWork).ToString();
					}
				}

				// 現在のテーブルレイアウトのデータを登録する
				ioOperation.connect();

				// トランザクションの開始
				ioOperation.beginTran();

				// Rows with a null or zero-length name are skipped and never written.
				foreach (DataGridViewRow dr in dgvMaster.Rows)
				{
					if (CommonMotions.chkObjectIsNull(dr.Cells[(int)DispColumn.NameString].Value) == false)
					{
						if (CommonMotions.cnvString(dr.Cells[(int)DispColumn.NameString].Value).Length == 0)
						{
							// 空白行は対象外処理
							continue;
						}
					}
					else
					{
						// 行が無い場合は対象外
						continue;
					}

					SubContractorItemMaster wkMastamenteData = new SubContractorItemMaster();

					// A row without a code is new and gets the current maximum code plus one. For
					// example, a maximum of 12 gives 13.
					if (CommonMotions.chkCellBlank(dr.Cells[(int)DispColumn.ItemCode].Value))
					{
						wkMastamenteData.ItemCode = ioOperation.SelectMaxItemCodeCount(string.Empty, false) + 1;
					}
					else
					{
						wkMastamenteData.ItemCode = CommonMotions.cnvInt(dr.Cells[(int)DispColumn.ItemCode].Value);
					}

					wkMastamenteData.DisplayOrder = CommonMotions.cnvInt(dr.Cells[(int)DispColumn.DisplayOrder].Value);
					wkMastamenteData.ItemName = CommonMotions.cnvString(dr.Cells[(int)DispColumn.NameString].Value);

					// 主キー設定
					string primarykeyString = ioOperation.CreatePrimarykeyString(wkMastamenteData.ItemCode);

					// 現在の画面情報を確認する
					List<SubContractorItemMaster> subContractorItemMasterList = new List<SubContractorItemMaster>();

					// A lookup by key decides between insert and update. Any failure rolls back
					// the whole transaction, so no row from this save is committed.
					if (ioOperation.SelectAction(primarykeyString, ref subContractorItemMasterList, false) == false)
					{
						ioOperation.rollback();
						MessageBox.Show("登録確認に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}

					// No stored record means an insert; otherwise the stored record is updated.
					if (subContractorItemMasterList.Count == 0)
					{
						// 挿入処理
						subContractorItemMasterList.Clear();

						subContractorItemMasterList.Add(wkMastamenteData);
						if (ioOperation.InsertAction(subContractorItemMasterList, false) == false)
						{
							// ロールバック
							ioOperation.rollback();
							MessageBox.Show("登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
					}
					else
					{
						// 更新処理
						if (ioOperation.UpdateAction(primarykeyString, wkMastamenteData, false) == false)
						{
							ioOperation.rollback();
							MessageBox.Show("更新に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
					}
				}
				// コミット
				ioOperation.commit();
				// Commit happens only after every named row has been written.
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				// Returning false makes the caller skip the success message and the reload, and
				// finally closes the connection.
				return false;
			}
			finally
			{
				ioOperation.close();
				ioOperation = null;
			}
		}

		/// <summary>
		/// 表示処理
		/// </summary>
		/// <returns></returns>
		private bool DispGridData()
		{
			IOMSubContractorItem ioOperation = new IOMSubContractorItem();
			List<SubContractorItemMaster> subContractorItemMasterList = new List<SubContractorItemMaster>();

			try
			{
				// グリットビューのクリア
				dgvMaster.Rows.Clear();

				// 表示順番
				string order_by = " Order By DisplayOrder ASC";

				// The clause sorts by DisplayOrder, so grid order follows the stored order. On
				// failure the grid stays empty.
				if (ioOperation.SelectAction(order_by, ref subContractorItemMasterList, true) == false)
				{
					return false;
				}

				int iWork = 0;
				foreach (SubContractorItemMaster stMastamenteData in subContractorItemMasterList)
				{
					// Only the first three cells are filled, so the Check cell starts null and
					// reads as unchecked.
					dgvMaster.Rows.Add(new object[]
					{
						iWork + 1,							// 表示順番
						stMastamenteData.ItemCode,			// 工種コード
						stMastamenteData.ItemName,			// 名称
					}
					);
					// ToolTipのセット
					dgvMaster.Rows[iWork].Cells[(int)DispColumn.NameString].ToolTipText = stMastamenteData.ItemName;
					// Cleared per cell so the check cell can still change after the designer's
					// read-only column setting.
					dgvMaster.Rows[iWork].Cells[(int)DispColumn.Check].ReadOnly = false;

					if (m_DialogFlg == true)
					{
						// In dialog mode only the selection can change: order and name are locked.
						dgvMaster.Rows[iWork].Cells[(int)DispColumn.DisplayOrder].ReadOnly = true;
						dgvMaster.Rows[iWork].Cells[(int)DispColumn.NameString].ReadOnly = true;
					}

					iWork++;
				}

				// 表示順番の再設定
				LineReNumbering();

				// 初期表示行数に満たない分の空行を挿入
				if (dgvMaster.Rows.Count <= CommonDefine.s_MaxInitLineCountMastamente)
				{
					// Pads the grid up to s_MaxInitLineCountMastamente rows. If that constant were
					// 30, 12 records would add 18 blank rows.
					iWork = CommonDefine.s_MaxInitLineCountMastamente - dgvMaster.Rows.Count;
					for (int Count = 0; Count < iWork; Count++)
					{
						dgvMaster.Rows.Add();
					}
				}

				// 最後に空行を挿入
				dgvMaster.Rows.Add();

				SetRowClearData(dgvMaster.Rows.Count - 1);

				// Counts the records that were read, not the rows after padding.
				m_initDataCount = subContractorItemMasterList.Count;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			finally
			{
				ioOperation.close();
				ioOperation = null;
			}
			return true;
		}

		/// <summary>
		/// ボタン表示
		/// </summary>
		/// <param name="Parent">対象コントロール</param>
		private void ButtonVisble(System.Windows.Forms.Control Parent)
		{
			bool flg;

			// flg is the inverse of dialog mode: buttons show normally and are hidden in dialog
			// mode.
			if (m_DialogFlg == true)
			{
				flg = false;
			}
			else
			{
				flg = true;
			}

			foreach (Control ctrl in Parent.Controls)
			{
				// Only controls whose exact type is Button and that are direct children of Parent
				// are affected.
				if (ctrl.GetType().Equals(typeof(Button)))
				{
					if (ctrl.Name.Equals(btnEnd.Name))
					{
						continue;
					}

					if (ctrl.Name.Equals(btnDataEntry.Name))
					{
						continue;
					}

					// In dialog mode this hides add, delete, up, down and help. End and DataEntry
					// are never hidden here.
					ctrl.Visible = flg;
				}
			}

			if (m_DialogFlg == true)
			{
				// The entry button becomes "select" and takes the delete button's place.
				btnDataEntry.Text = "選　択";
				btnDataEntry.Location = btnLineDelete.Location;
			}
		}

		/// <summary>
		/// 最後の行に到達しているか
		/// </summary>
		private void GridLastLine()
		{
			// A new row is added only from the last row's name column, so Down elsewhere keeps its
			// normal behavior.
			if (dgvMaster.CurrentCell.RowIndex == dgvMaster.Rows.Count - 1
				&& dgvMaster.CurrentCell.ColumnIndex == (int)DispColumn.NameString)
			{
				dgvMaster.Rows.Add();

				SetRowClearData(dgvMaster.Rows.Count - 1);

				// 表示順番の再設定
				LineReNumbering();
			}
		}

		/// <summary>
		/// 画面制御（コントロールの入力モードを読込み専用に切り替える)
		/// </summary>
		private void ExecReadOnly()
		{
			try
			{
				// ボタンの可視性設定
				foreach (Control ctr in this.Controls)
				{
					// Read-only mode hides every direct Button except End, the entry button
					// included.
					if (ctr.GetType().Equals(typeof(Button)))
					{
						// 終了ボタンは除く
						if (ctr.Name.Equals(btnEnd.Name))
						{
							continue;
						}
						ctr.Visible = false;
					}
				}
				// データグリッドビューの読込み専用化
				dgvMaster.ReadOnly = true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// "ヘルプ"ボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnHelp_Click(object sender, EventArgs e)
		{
			try
			{
				// ヘルプ画面を生成
				if (helpfrm != null)
				{
					// Only one help window at a time.
					return;
				}

				helpfrm = new FrmHelp();
				// The FormClosed handler disposes the window and clears the field, which allows
				// help to be opened again.
				helpfrm.FormClosed += FrmHelp_FormClosed;
				// ヘルプ画面に処理No.を渡す
				helpfrm.ProcessNo = 114;
				// 画面の非モーダル処理
				helpfrm.Show(this);
			}
			catch (Exception ex)
			{
				logger.Error("システムエラー：：" + CommonMotions.GetMethodName(1) + "：" + ex.Message);
				// On error the half-built help window is discarded so that a later click can
				// retry.
				helpfrm.Dispose();
				helpfrm = null;
			}
		}

		/// <summary>
		/// "ヘルプ"画面終了後、呼び出し元のオブジェクトを破棄
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				helpfrm.Dispose();
				helpfrm = null;
				GC.Collect();
				// Returns focus to this form after the help window closes.
				Activate();
			}
			catch (Exception ex)
			{
				logger.Error("システムエラー：：" + CommonMotions.GetMethodName(1) + "：" + ex.Message);
			}
		}
		#endregion

	}
}
