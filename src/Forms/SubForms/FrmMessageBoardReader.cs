/*
 * Shows one message board record, identified by RecordNumber and BranchNumber, which the caller
 * sets before the form loads. On Load it fills in the title, writer, write time, recipients and
 * body, an optional link row, and the browsing history grid. It also sets the delete, reply/edit
 * and period-release buttons from permissions and flags. The reply, delete and link actions queue
 * the next screen through ClsExcute, set m_EndButton to OK and then close. FormClosing always
 * records the first browse, and steps back with ClsExcute.BackProcess only when nothing was
 * queued. Deletion removes the message, target and history rows.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using ProcessManagement.Common;
using ProcessManagement.DB;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.DataEntry;
using log4net;
using System.Reflection;
using System.Collections.Generic;

namespace ProcessManagement.Forms.SubForms
{
	public partial class FrmMessageBoardReader : Form
	{
		private const int s_ListMaxLineCount = 53;
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary> モード文字列 </summary>
		private string[] s_ModeString = new[] { "新規", "編集", "返信" };

		/// <summary>ディスプレイカラム定義</summary>
		private enum DispColumn
		{
			DisplayOrder,
			UnitKey,
			NameString,
		};

		/// <summary>リンク種別（MessageBoardData.LinkTypeDefに続く画面なし処理）</summary>
		private enum eLinkType
		{
			/// <summary>
			/// None and ConstructionInfo take their values from MessageBoardData.LinkTypeDef, so
			/// they match the record's LinkType. The later members are compared as plain integers
			/// against m_LinkType in linklblValue_LinkClicked.
			/// </summary>
			None = (int)MessageBoardData.LinkTypeDef.Nothing,
			ConstructionInfo = (int)MessageBoardData.LinkTypeDef.ConstructionInfo,
			MonthScheduleEntry = 5,
			MonthlyScheduleEntry = 6,
			ScheduleBarChart = 7,
		}

		/// <summary> 対象者リスト </summary>
		private List<KeyValuePair<int, string>> m_RecipientList = new List<KeyValuePair<int, string>>();
		/// <summary> 全人員リスト </summary>
		private List<KeyValuePair<int, string>> m_AllList = new List<KeyValuePair<int, string>>();

		/// <summary>
		/// Together with m_BranchNumber this forms the record key that InitDataLoad,
		/// MessageBoardDelete, DspBrowsingHistory and HistoryEntry all build their queries from, so
		/// both must be set before the form is shown.
		/// </summary>
		private int m_RecordNumber;
		private int m_BranchNumber;
		/// <summary>
		/// Used only to pass on to the MessageEntry process as its third integer parameter.
		/// </summary>
		private int m_WritingCode;
		/// <summary>
		/// Starts as the default DialogResult, so a close through the window frame is treated like
		/// the end button and FormClosing calls BackProcess.
		/// </summary>
		private DialogResult m_EndButton;
		/// <summary>
		/// Set only in InitDataLoad, when the message has no link and the login user is its writer;
		/// HistoryEntry then skips recording.
		/// </summary>
		private bool m_DataOwner;
		/// <summary>
		/// -1 means no link has been loaded; InitDataLoad resets it before reading the record.
		/// </summary>
		private int m_LinkType = -1;
		/// <summary>
		/// Holds the colon-separated segments of the record's link code in order. Segment 0 is read
		/// as the construction code, parsed with "-" as separator.
		/// </summary>
		private List<object> m_LinkCode = new List<object>();

		/// <summary>
		/// Non-null while a help window is open; btnHelp_Click uses it to allow only one help
		/// window at a time.
		/// </summary>
		private FrmHelp helpfrm;

		/// <summary> 
		/// コンストラクタ
		/// </summary>
		public FrmMessageBoardReader()
		{
			InitializeComponent();
		}
		
		~FrmMessageBoardReader()
		{
			try
			{
				GC.Collect();
			}
			catch (Exception ex)
			{
				//ログ書込み
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// レコード番号プロパティ
		/// </summary>
		public int RecordNumber
		{
			get { return m_RecordNumber; }
			set { m_RecordNumber = value; }
		}
		/// <summary>
		/// ブランチ番号プロパティ
		/// </summary>
		public int BranchNumber
		{
			get { return m_BranchNumber; }
			set { m_BranchNumber = value; }
		}
		/// <summary>
		/// 書込み者コードプロパティ
		/// </summary>
		public int WritingCode
		{
			get { return m_WritingCode; }
			set { m_WritingCode = value; }
		}
		
		#region イベント処理
		/// <summary>
		/// Form.Close時イベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmMessageBoardReader_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs before the branch, so the browse is recorded on every close path, including
			// reply, delete and link navigation.
			HistoryEntry();
			// OK means a next process was already queued (or, for delete, BackProcess already
			// run), so only a plain close steps back here.
			if (m_EndButton != DialogResult.OK)
			{
				ClsExcute.BackProcess();
			}
		}
		/// <summary>
		/// 終了ボタンクリック時イベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnEnd_Click(object sender, EventArgs e)
		{
			// No rather than OK makes FormClosing call ClsExcute.BackProcess.
			m_EndButton = DialogResult.No;
			Close();
		}
		/// <summary>
		/// Form Load時イベント
		/// </summary>

		private void FrmMessageBoardReader_Load(object sender, EventArgs e)
		{
			InitDataLoad();
			// Limits the maximized size and position to the form's bounds as they stand after
			// loading.
			MaximizedBounds = new Rectangle(this.Left, this.Top, this.Width, this.Height);
		}
		/// <summary>
		/// 編集ボタンクリック時イベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>

		private void btnDataEntry_Click(object sender, EventArgs e)
		{
			try
			{
				// NextProcess returns the slot index in ProcControlPara; the record, branch and
				// writer codes are appended to that slot in this order.
				int execNum = ClsExcute.NextProcess((int)ClsExcute.ExecuteMode.MessageEntry);
				ClsExcute.ProcControlPara[execNum].IntExecParameter.Add(m_RecordNumber);
				ClsExcute.ProcControlPara[execNum].IntExecParameter.Add(m_BranchNumber);
				ClsExcute.ProcControlPara[execNum].IntExecParameter.Add(m_WritingCode);
				
				m_EndButton = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				//ログ書込み
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// フォームキー押下時イベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmMessageBoardReader_KeyDown(object sender, KeyEventArgs e)
		{
			// Enterキー押下時はTabキー押下と同様の動作を行う
			if (e.KeyCode == Keys.Return && !e.Alt && !e.Control)
			{
				// Shift+Enter moves focus backward, plain Enter forward.
				ProcessTabKey(!e.Shift);
				// Suppressing the key press keeps the focused control from also receiving the
				// Enter.
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}
		/// <summary>
		/// 削除ボタンクリック時イベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			try
			{
				if (MessageBox.Show("表示中のメッセージを削除します。", "削除確認", MessageBoxButtons.YesNo,
									MessageBoxIcon.Question) != DialogResult.Yes)
				{
					return;
				}
				else
				{
					// 伝言板削除処理実行
					if (!MessageBoardDelete())
					{
						return;
					}
				}
				// 一覧再描画
				ClsExcute.BackProcess();

				// 残りメッセージだったら削除
				CommonMotions.RemoveEndMessage("掲示板メッセージデータ");
				// BackProcess has already been called above, so OK stops FormClosing from calling
				// it a second time.
				m_EndButton = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				//ログ書込み
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
			}
		}
		/// <summary>
		/// 期限チェック解除ボタンクリック処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnPA_Click(object sender, EventArgs e)
		{
			try
			{
				// Any exception from the release dialog is logged here and the form stays open.
				PeriodAvoidanceProc();
			}
			catch (Exception ex)
			{
				//ログ書き込み
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
			}
			return;
		}

		/// <summary>
		/// linkLabel部分クリック時イベント処理
		/// </summary>
		private void linklblValue_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Segment 0 of the link code is converted with "-" as separator; a result of 0 ends
			// the handler before the process queue is touched.
			int constructionCode = CommonMotions.cnvIntFromStringCode((string)GetLinkCode(), "-");
			if (constructionCode == 0) return;

			// This runs before the switch, so the queue is cleared even when the link type matches
			// no case and the form then stays open.
			ClsExcute.ClearProcess();
			int nextexeNo = -1;
			switch (m_LinkType)
			{
				// 工事台帳登録
				case (int)eLinkType.ConstructionInfo:
					nextexeNo = ClsExcute.NextProcess((int)ClsExcute.ExecuteMode.ConstructionLedgerEntryMode);
					ClsExcute.ProcControlPara[nextexeNo].IntExecParameter.Add(constructionCode);
					break;
				// 月別スケジュール登録
				case (int)eLinkType.MonthScheduleEntry:
					nextexeNo = ClsExcute.NextProcess((int)ClsExcute.ExecuteMode.MonthScheduleEntry);
					ClsExcute.ProcControlPara[nextexeNo].IntExecParameter.Add(constructionCode);
					break;
				// Ver2.0 月間スケジュール登録
				case (int)eLinkType.MonthlyScheduleEntry:
					nextexeNo = ClsExcute.NextProcess((int)ClsExcute.ExecuteMode.MonthlyScheduleEntry);
					ClsExcute.ProcControlPara[nextexeNo].IntExecParameter.Add(constructionCode);
					// The monthly schedule also receives segments 1 and 2. A missing segment comes
					// back from GetLinkCode as 0, so for a two-segment code "123-1:4" the third
					// parameter is built from 0.
					ClsExcute.ProcControlPara[nextexeNo].IntExecParameter.Add(CommonMotions.cnvInt(GetLinkCode(1)));
					ClsExcute.ProcControlPara[nextexeNo].IntExecParameter.Add(CommonMotions.cnvInt(GetLinkCode(2)));
					break;
				// Ver2.0 バーチャートスケジュール表登録
				case (int)eLinkType.ScheduleBarChart:
					nextexeNo = ClsExcute.NextProcess((int)ClsExcute.ExecuteMode.ScheduleBarChart);
					// Unlike the other cases, segments here go through cnvInt without dash
					// parsing, and only as many as exist are added, up to three.
					List<int> intExecParameter = ClsExcute.ProcControlPara[nextexeNo].IntExecParameter;
					if (m_LinkCode.Count > 0)
					{
						intExecParameter.Add(CommonMotions.cnvInt(GetLinkCode(0)));
					}
					if (m_LinkCode.Count > 1)
					{
						intExecParameter.Add(CommonMotions.cnvInt(GetLinkCode(1)));
					}
					if (m_LinkCode.Count > 2)
					{
						intExecParameter.Add(CommonMotions.cnvInt(GetLinkCode(2)));
					}
					break;
				// An unknown link type leaves nextexeNo at -1, so the check below keeps the form
				// open.
				default:
					break;
			}

			// プロセスコードが登録出来なかった場合
			if (nextexeNo < 0) return;

			m_EndButton = DialogResult.OK;
			Close();
		}
		#endregion
		#region 工場内掲示板

		/// <summary>
		/// 初期データ読込み
		/// </summary>
		private void InitDataLoad()
		{
			// 指定された掲示板データを表示する
			IOMessageBoardData iod = new IOMessageBoardData();
			IOMessageBoardTerget iot = new IOMessageBoardTerget();
			try
			{
				StringBuilder sb = new StringBuilder();
				// プライマリキーの作成
				sb.Append(iod.CreatePrimarykeyString(m_RecordNumber, m_BranchNumber));

				MessageBoardData mbData = new MessageBoardData();
				// If the record is not found, the method returns and the labels stay empty, but
				// the finally block still closes both accessors.
				if (!iod.SelectAction(sb.ToString(), ref mbData, true))
				{
					return;
				}
				lblTitle.Text = mbData.MessageTitle;												// タイトル

				lblWriter.Text = mbData.FromName;													// 書込み者名
				// Builds date, hour and minute with zero padding, e.g. a write at 9:05 shows the
				// short date followed by "09:05".
				lblWriteDate.Text = string.Format("{0} {1}:{2}"
													, mbData.WritingDate.ToShortDateString()
													, mbData.WritingDate.Hour.ToString("00")
													, mbData.WritingDate.Minute.ToString("00"));
				// 書込み者コードが99999以上の場合は文字表示のみ
				if (mbData.FromCode < 99999)
				{
					// The lookup uses the record's PersonCode. On a hit the writer label becomes
					// FromName and the person's name joined by a full-width colon.
					sb.Clear();
					sb.Append("Select PersonCode, PersonName From personinchargemaster");
					sb.AppendFormat(" Where PersonCode = {0}", mbData.PersonCode);
					ArrayList list = new ArrayList();
					iod.ExecuteReader(sb.ToString(), ref list, true);
					if (list.Count > 0)
					{
						object[] rowObjects = (object[])list[0];
						lblWriter.Text = string.Format(@"{0}　：　{1}"
																, mbData.FromName
																, CommonMotions.cnvString(rowObjects[1]));
					}
				}

				// The target key takes 0 as its third part, and the appended ORDER BY lists
				// recipients in SeqNum order.
				string primaryKey = iot.CreatePrimarykeyString(mbData.RecordNumber, mbData.BranchNumber, 0);
				// 並び順はデータ削除に支障が無い限りSeqNumに変更する
				primaryKey += " Order By SeqNum";
				List<MessageBoardTerget> list1 = new List<MessageBoardTerget>();
				if (iot.SelectAction(primaryKey, ref list1, true))
				{
					lstRecipient.Items.Clear();
					foreach (MessageBoardTerget data in list1)
					{
						lstRecipient.Items.Add(data.ToName);
					}
				}
				txtMessage.Text = mbData.MessageContent;											// メッセージ

				// The link state is cleared first so a reload never keeps segments from an earlier
				// record.
				m_LinkType = -1;
				m_LinkCode.Clear();
				if (mbData.LinkType != 0)
				{
					lblLinkLine.Visible = true;
					linklblValue.Visible = true;
					lblComent.Visible = true;
					linklblValue.Text = mbData.LinkMessage;
					SetLinkData(mbData.LinkType, mbData.LinkCode);
				}

				// 自分がリストに居るか（消去できるか）を確認する
				if (ClsMessageBoradAccess.MessagePermission(m_RecordNumber, m_BranchNumber, false))
				{
					// Swaps positions so delete takes the reply button's place and reply moves to
					// delete's hidden slot to its left.
					int buf_X = btnDelete.Location.X;
					int buf_Y = btnDelete.Location.Y;

					btnDelete.Location = new Point(btnDataEntry.Location.X, btnDataEntry.Location.Y);
					btnDelete.Visible = true;																	// 削除ボタン
					btnDataEntry.Location = new Point(buf_X, buf_Y);
				}

				// 指定データの履歴情報の表示
				DspBrowsingHistory();

				// Flag 1 hides reply and delete. The release button is shown only to the admin
				// code or to a user whose security rank equals the first entry of
				// SecurityRankList.
				if (mbData.MessageFlag == 1)
				{
					btnDataEntry.Visible = false;
					btnDelete.Visible = false;
					int nAdministratorCode = CommonDefine.SecurityRankList[0].Key;
					if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode
							|| CommonMotions.LoginUserSecurity.SecRank == nAdministratorCode)
					{
						btnPA.Visible = true;
					}
					else
					{
						btnPA.Visible = false;
					}
				}

				// Only a link-free message written by the login user becomes editable. Any linked
				// message hides delete again, overriding the swap above.
				if (mbData.LinkType == (int)eLinkType.None)
				{
					if (mbData.PersonCode == CommonMotions.LoginUserData.PersonCode)	// 書込み者が自身
					{
						btnDataEntry.Text = "編　集";
						m_DataOwner = true;                                         // 伝言板データ修正者フラグ
					}
				}
				else
				{
					btnDelete.Visible = false;
				}
				return;
			}
			catch (Exception ex)
			{
				//ログ書込み
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
				return;
			}
			finally
			{
				iod.close();
				iod = null;
				iot.close();
				iot = null;
			}
		}

		/// <summary>
		/// 掲示板書込みデータの削除
		/// </summary>
		/// <returns>成否</returns>
		private bool MessageBoardDelete()
		{
			IOMessageBoardData iod = new IOMessageBoardData();
			IOMessageBoardTerget iot = new IOMessageBoardTerget();
			IOMessageBrowsingHistory ioh = new IOMessageBrowsingHistory();
			try
			{
				// Each accessor opens its own connection and transaction; the three are committed
				// one after another at the end.
				iod.connect();
				iod.beginTran();
				iot.connect();
				iot.beginTran();
				ioh.connect();
				ioh.beginTran();
				// 削除対象書込みデータの情報を得る
				List<MessageBoardData> list = new List<MessageBoardData>();
				string primarykey = iod.CreatePrimarykeyString(m_RecordNumber, m_BranchNumber);
				// The select serves as an existence check; the returned list is not used further.
				if (!iod.SelectAction(primarykey, ref list, false))
				{
					MessageBox.Show("削除確認に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// 指定された掲示板データと伝言対象者データを削除する
				if (!iod.DeleteAction(primarykey, false))
				{
					MessageBox.Show("メッセージ削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
					iod.rollback();
					return false;
				}
				// The key string built by iod is reused for the target table.
				if (!iot.DeleteAction(primarykey, false))
				{
					MessageBox.Show("対象者削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
					iod.rollback();
					iot.rollback();
					return false;
				}
				// 履歴データが無い場合はエラーにしない
				ioh.DeleteAction(primarykey, false);
				iod.commit();
				iot.commit();
				ioh.commit();
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				//ログ書込み
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
				return false;
			}
			finally
			{
				iod.close();
				iod = null;
				iot.close();
				iot = null;
				ioh.close();
				ioh = null;
			}
		}
		#endregion

		#region その他
		/// <summary>
		/// 表示中の掲示板データの閲覧履歴データ表示
		/// </summary>
		private void DspBrowsingHistory()
		{
			IOMessageBrowsingHistory iomh = new IOMessageBrowsingHistory();
			try
			{
				StringBuilder sb = new StringBuilder();
				// The CreatePrimarykeyString output is appended right after FROM and followed by
				// AND, so it supplies the WHERE clause of this join.
				sb.Append("SELECT A.BROWSINGCODE, B.PERSONNAME, DATE_FORMAT(A.BROWSINGDATE,'%Y/%m/%d %H:%i:%s')");
				sb.Append(" FROM MESSAGEBROWSINGHISTORY A, PERSONINCHARGEMASTER B");
				sb.Append(iomh.CreatePrimarykeyString(m_RecordNumber, m_BranchNumber, 0));
				sb.Append(" AND A.BROWSINGCODE = B.PERSONCODE");

				ArrayList list = new ArrayList();
				iomh.ExecuteReader(sb.ToString(), ref list, true);
				// With no history rows, the label and grid are hidden instead of showing an empty
				// grid.
				if (list.Count == 0)
				{
					label6.Visible = false;
					dgvAllDisplay.Visible = false;
					return;
				}
				int no = 0;
				foreach (object[] rowObjects in list)
				{
					DateTime date = CommonMotions.cnvDate(rowObjects[2]);
					// The prefix increment numbers rows 1, 2, 3 in read order.
					this.dgvAllDisplay.Rows.Add(new Object[] { no += 1, rowObjects[1].ToString(), date.ToString() });
				}
				// Pads the grid to eight rows, e.g. three viewers get five blank rows; eight or
				// more get none.
				if (this.dgvAllDisplay.RowCount < 8)
				{
					int loopcnt = 8 - this.dgvAllDisplay.RowCount;
					this.dgvAllDisplay.Rows.Add(loopcnt);				  // 足りない分は空行で指定する
				}
				return;
			}
			catch (Exception ex)
			{
				//ログ書込み
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
				return;
			}
			finally
			{
				iomh.close();
				iomh = null;
			}
		}
		/// <summary>
		/// 自身一回目の閲覧履歴追加
		/// </summary>
		private void HistoryEntry()
		{
			IOMessageBrowsingHistory ioh = new IOMessageBrowsingHistory();
			try
			{
				// The administrator and the message's own writer are never recorded as viewers.
				if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode)
				{
					return;																								// 管理者は記録しない
				}
				if (m_DataOwner)
				{
					return;	// 書込み者自身は記録しない
				}
				// 閲覧者一致データを確認
				string whereString = ioh.CreatePrimarykeyString(m_RecordNumber, m_BranchNumber, 0);
				whereString += string.Format(" And BrowsingCode = {0}", CommonMotions.LoginUserData.PersonCode);
				MessageBrowsingHistory mbh = new MessageBrowsingHistory();
				// A hit means this viewer already has a row, so only the first view is stored.
				if (ioh.SelectAction(whereString, ref mbh, true))
				{
					return;																								// 既に居るので何もしない
				}
				//
				// データ追加
				//
				ioh.ClearRecord(ref mbh);
				// 主だったキーの登録
				mbh.RecordNumber = m_RecordNumber;
				mbh.BranchNumber = m_BranchNumber;
				string primaryKey = ioh.CreatePrimarykeyString(m_RecordNumber, m_BranchNumber, 0);
				// Takes the next sequence number, e.g. a current maximum of 4 gives 5.
				mbh.SeqNum = ioh.GetMaxSeqNo(primaryKey, true) + 1;
				mbh.BrowsingCode = CommonMotions.LoginUserData.PersonCode;
				mbh.BrowsingDate = DateTime.Now;

				// A failed insert is only logged; closing continues.
				if (!ioh.InsertAction(mbh, true))
				{
					//ログ書込み
					logger.ErrorFormat("掲示板書込みエラー：{0}", CommonMotions.GetMethodName());
				}
				return;
			}
			catch (Exception ex)
			{
				//ログ書込み
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
				return;
			}
			finally
			{
				ioh.close();
				ioh = null;
			}
		}
		/// <summary>
		/// 期限チェック解除自動起動処理
		/// </summary>
		private void PeriodAvoidanceProc()
		{
			IOMTerm ioMTerm = new IOMTerm();
			FrmPeriodAvoidance frmPeriodAvoidance = new FrmPeriodAvoidance();

			try
			{
				// 現場Ｃコード取得
				int constructionCode = CommonMotions.cnvIntFromStringCode((string)GetLinkCode(), "-");
				// A zero construction code ends the method before any query or dialog.
				if (constructionCode == 0) return;

				// 連絡事項送信データ取得
				StringBuilder sb = new StringBuilder();
				// Finds the term record by an exact match on trimmed title and body, doubling
				// backslashes and single quotes for the SQL string literal, e.g. O'Hara becomes
				// O''Hara.
				sb.AppendFormat(" Where SendTitile = '{0}'", lblTitle.Text.Trim().Replace("\\", "\\\\").Replace("'", "''"));
				sb.AppendFormat(" And SendMessage = '{0}'", txtMessage.Text.Trim().Replace("\\", "\\\\").Replace("'", "''"));
				List<TermMaster> list = new List<TermMaster>();
				ioMTerm.SelectAction(sb.ToString(), ref list, true);

				// 該当データなしの場合は、該当データは解除出来ないのでメッセージを出して終了する
				if (list.Count < 1)
				{
					MessageBox.Show("このメッセージは解除出来ません。", "解除不可能", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// 工事進捗状況フラグを取得
				int constructionStatusFlg = -1;
				// Only the first matching record's status flag is passed on.
				constructionStatusFlg = list[0].ConstructionStatusFlg;
				// 画面データセット　表示区分 : False
				frmPeriodAvoidance.AllDispFlg = false;
				frmPeriodAvoidance.ConstructionCode = constructionCode;
				frmPeriodAvoidance.StatusFlg = constructionStatusFlg;
				// The dialog is modal, and the finally block disposes it afterwards.
				frmPeriodAvoidance.ShowDialog();
				return;
			}
			catch (Exception ex)
			{
				//ログ書き込み
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
				return;
			}
			finally
			{
				ioMTerm.close();
				ioMTerm = null;
				frmPeriodAvoidance.Dispose();
				frmPeriodAvoidance = null;
			}
		}

		/// <summary>
		/// リンクデータセット
		/// </summary>
		/// <param name="linkType"></param>
		/// <param name="linkCode"></param>
		private void SetLinkData(int linkType, string linkCode)
		{
			try
			{
				m_LinkType = linkType;
				// "123-1:4:7" yields three entries and a code without colons yields one. Entries
				// are appended without clearing, which InitDataLoad does first.
				foreach (string code in linkCode.Split(':'))
				{
					m_LinkCode.Add(code);
				}
			}
			catch (Exception ex)
			{
				//ログ書込み
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
			}
		}

		/// <summary>
		/// Returns null when the link type is None, otherwise the segment at the index. An index
		/// past the end throws, is logged, and returns boxed 0.
		/// </summary>
		private object GetLinkCode(int nDataCnt = 0)
		{
			try
			{
				// リンクコードがない場合はnullを返す
				if (m_LinkType == (int)eLinkType.None)
				{
					return null;
				}
				return m_LinkCode[nDataCnt];
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
				return 0;
			}
		}

		/// <summary>
		/// ヘルプ起動処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnHelp_Click(object sender, EventArgs e)
		{
			try
			{
				// A second click while help is open does nothing.
				if (helpfrm != null)
				{
					return;
				}
				helpfrm = new FrmHelp();
				helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);
				// Passes this screen's execute mode to the help form as its ProcessNo.
				helpfrm.ProcessNo = (int)ClsExcute.ExecuteMode.MessageReader;
				helpfrm.Show(this);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
				helpfrm.Dispose();
				helpfrm = null;
			}
		}

		/// <summary>
		/// ヘルプ終了処理からの呼び出し
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				// Clearing the field lets the help button open a new window next time.
				helpfrm.Dispose();
				helpfrm = null;
				//コントロールがプログラム的に削除された場合、アプリケーション未処理例外発生防止
				GC.Collect();
				// Returns focus to this form once help closes.
				Activate();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
			}
		}
		

		#endregion

	}
}
