/*
 * Builds the SQL for the construction-record search and the message board lists on the main menu,
 * runs the message and approval queries, and opens message screens from grid rows. The search
 * helpers append JOIN and WHERE fragments to a builder the caller passes in, escaping user text
 * first. For the message lists, DispMessageBoard sets up the filter combo box and has
 * CreateMessageSQL assemble the query, which pulls in DispMessageSelect and SelectCombBoxKey. It
 * then folds the one-row-per-recipient result into one grid row per message through
 * SetMessageBoardGrid. MessageCreate and BusMessageAccessCheck read back the key columns
 * SetMessageBoardGrid wrote, check access and queue the next process with those keys, while
 * GetConstrApp returns raw approval rows to its caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text;
using System.Windows.Forms;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms
{
    /// <summary>
    /// メインメニュー画面
    /// </summary>
    public partial class FrmMenu : Form
    {
        #region 建設業績検索機能

        /// <summary>
        /// 建設業績のデータ取得機能
        /// </summary>
        /// <param name="strSQL">出力用のSQL文格納変数</param>
        private void DispSearchDataSQL(ref StringBuilder strSQL)
        {
            // Each filter is added as its own inner join only when its text is non-empty, so a
            // construction must have a matching detail row for every filter given. The separate
            // aliases EX and EX2 let both joins appear together. The fragment refers to alias A,
            // so the caller must already have written the FROM clause with that alias.
            try
            {
                //発注者１・建設工事名の検索条件
                if (this.m_Orderer.Length > 0)
                {
                    strSQL.AppendFormat(" Inner JOIN CONSTRUCTIONBASEINFODETAIL EX");
                    strSQL.AppendFormat("        ON EX.ConstructionCode = A.ConstructionCode");
                    strSQL.AppendFormat("        And (EX.DetailNo = {0}", (int)CommonDefine.BDetailType.Orderer);
                    // The value sits between % wildcards, so it matches anywhere in DetailString.
                    // EscapeSearchLiteral doubles quotes and backslashes so the text stays inside
                    // the quoted literal.
                    strSQL.AppendFormat("        And EX.DetailString Like '%{0}%')", EscapeSearchLiteral(this.m_Orderer));
                }
                if (this.m_ConstructionName.Length > 0)
                {
                    strSQL.AppendFormat(" Inner JOIN CONSTRUCTIONBASEINFODETAIL EX2");
                    strSQL.AppendFormat("        ON EX2.ConstructionCode = A.ConstructionCode");
                    strSQL.AppendFormat("        And (EX2.DetailNo = {0}", (int)CommonDefine.BDetailType.Name);
                    strSQL.AppendFormat("        And EX2.DetailString Like '%{0}%')", EscapeSearchLiteral(this.m_ConstructionName));
                }

            }
            catch (Exception ex)
            {
                // On an exception, for example a null filter string, the error is only logged. The
                // builder keeps whatever was appended before the failure, so the caller goes on
                // with a partial or unchanged fragment.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        /// <summary>
        /// 建設業績検索WHERE句機能
        /// </summary>
        /// <param name="strSQL">出力用のSQL文格納変数</param>
        private void DispSearchDataSQLWhere(ref StringBuilder strSQL)
        {
            try
            {
                // The month filter starts with And, so it must follow an existing WHERE condition.
                // Slashes are stripped so a value written as YYYY/MM compares with the YYYYMM text
                // that DATE_FORMAT produces from the submission date.
                if (this.m_EstimateMonth.Length > 0)
                {
                    strSQL.AppendFormat(" And (DATE_FORMAT(A.EstimatesSubmittedDate, '%Y%m') = '{0}')",
                         EscapeSearchLiteral(this.m_EstimateMonth.Replace("/", "")));
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// SQL文字列リテラル用のエスケープ
        /// </summary>
        /// <param name="value">対象文字列</param>
        private static string EscapeSearchLiteral(string value)
        {
            // Backslashes are doubled first, then single quotes are doubled. For example, O'K\
            // becomes O''K\\: the one quote turns into two and the one backslash into two.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
        #endregion

        #region  メッセージボード関連

        /// <summary>
        /// メッセージボードの業務切替コンボボックス表示設定機能
        /// </summary>
        private void SetSelectMsgCombBox(int exeflg)
        {
            // Detaching the TextChanged handler keeps the DataSource, Items and Text changes below
            // from firing it. The finally block reattaches it on every exit path, including the
            // early returns and the catch.
            cmbMessaeSelect.TextChanged -= new EventHandler(cmbMessaeSelect_TextChanged);
            try
            {
                //通常利用はスキップ
                if (ProductDefine.ProductType == (int)ProductDefine.EbiCustomType.NORMAL)
                {
                    // For the normal product type both the link-type combo and the login-display
                    // checkbox are hidden. A hidden combo also makes SelectCombBoxKey add no
                    // LinkType filter.
                    cmbMessaeSelect.Visible = false;
                    chkBoxDspLogin.Visible = false;
                    return;
                }
                // Users whose rank equals the rank paired with the CorporateUser entry of
                // SecurityRankList see neither the combo box nor the checkbox.
                int i = (int)CommonDefine.SecType.CorporateUser;
                int secrank = CommonDefine.SecurityRankList[i].Key;
                chkBoxDspLogin.Visible = false;
                if (CommonMotions.LoginUserSecurity.SecRank == secrank)
                {
                    this.cmbMessaeSelect.Visible = false;
                    return;
                }

                // All other ranks see both controls.
                this.cmbMessaeSelect.Visible = true;
                this.chkBoxDspLogin.Visible = true;

                // With exeflg 2 the controls are only made visible and the list is neither built
                // nor reset, so any earlier selection stays.
                if (exeflg == 2)
                {
                    return;
                }
                // A selected value of 0 or more means the list is loaded and a choice was made. It
                // is kept so that reloading the grid does not drop the user's filter. Only an
                // unselected (-1) or empty combo is rebuilt below.
                if(cmbMessaeSelect.SelectedValue != null && CommonMotions.cnvInt(cmbMessaeSelect.SelectedValue) > -1)
                {
                    return;
                }
                // The shared s_MsgCombSelArray pairs are copied into a new list, so the combo's
                // data source is a list of its own rather than the shared array.
                List<KeyValuePair<int, string>> src = new List<KeyValuePair<int, string>>();
                foreach (var kvp in s_MsgCombSelArray)
                {
                    src.Add(kvp);
                }

                // The DataSource is cleared before Items.Clear because a WinForms combo box bound
                // to a DataSource refuses direct changes to its Items collection.
                cmbMessaeSelect.DataSource = null;
                cmbMessaeSelect.Items.Clear();
                cmbMessaeSelect.Text = "";
                //コンボボックスに業務切替の一覧を登録
                ComboBoxAction.InitDataSetCombBox(this.cmbMessaeSelect, src, true);
                //未選択状態にする
                cmbMessaeSelect.SelectedValue = -1;
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return;
            }
            finally
            {
                cmbMessaeSelect.TextChanged += new EventHandler(cmbMessaeSelect_TextChanged);
            }

        }

        /// <summary>
        /// メッセージアクセスチェック機能
        /// </summary>
        /// <param name="Gridcnt">0:メッセージボード 1:業務連絡)</param>
        private bool MessageCreate(int Gridcnt,bool bLineClick = false)
        {
            // These locals are declared outside the try so the finally block can read them.
            // _Process stays -1 unless a next process was obtained, and the three keys stay 0 for
            // a new message.
            int _Process = -1;
            int _RecordNumber = 0;
            int _BranchNumber = 0;
            int _KeyPersonCode = 0;
            try
            {
                DataGridViewRow _CurrentRow;
                _CurrentRow = this.dgvMessageBoard.CurrentRow;
                //普通に「新規作成」を選択した場合
                if (!bLineClick)
                {
                    // The return value is decided here, but the finally block still adds the three
                    // zero keys to the new process and runs it before control goes back to the
                    // caller.
                    _Process = ClsExcute.NextProcess((int)(CommonDefine.ProcNum.ProcMessBoardAdd));
                    return true;
                }
                //ボタンが空白の場合
                if (CommonMotions.chkCellBlank(_CurrentRow.Cells[2].Value))
                {
                    // A row whose sender cell is blank is treated like the New button and opens
                    // the add screen. This includes the padding rows that DispMessageBoard adds.
                    _Process = ClsExcute.NextProcess((int)(CommonDefine.ProcNum.ProcMessBoardAdd));
                    return true;
                }
                
                // Columns 0, 1 and 6 follow the layout SetMessageBoardGrid writes for the News
                // grid: record number, branch number and author person code.
                _RecordNumber = CommonMotions.cnvInt(_CurrentRow.Cells[0].Value);
                _BranchNumber = CommonMotions.cnvInt(_CurrentRow.Cells[1].Value);
                //担当者
                _KeyPersonCode = CommonMotions.cnvInt(_CurrentRow.Cells[6].Value);
                //選択メッセージが自分以外のが作成したもの場合
                if (_KeyPersonCode != CommonMotions.LoginUserData.PersonCode)
                {
                    //アクセス権限チェック
                    if (!ClsMessageBoradAccess.MessagePermission(_RecordNumber, _BranchNumber, true))
                    {
                        // When permission is refused, _Process is still -1, so the finally block
                        // queues and runs nothing.
                        return false;
                    }

                }
                // Authors skip the permission check and reach the entry screen for their own
                // messages.
                _Process = ClsExcute.NextProcess((int)(CommonDefine.ProcNum.ProcMessBoardEntry));
                return true;

            }
            catch (Exception ex)
            {
                // A null CurrentRow on a line click throws on Cells and ends here with false. This
                // happens, for example, after DispMessageBoard clears the current cell. _Process
                // is still -1 then, so nothing runs.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
            finally
            {
                // The keys are queued in the order record number, branch number, author code, and
                // then ProcesscExecute runs. BusMessageAccessCheck uses the same order.
                if (_Process > -1)
                {
                    ClsExcute.ProcControlPara[_Process].IntExecParameter.Add(_RecordNumber);
                    ClsExcute.ProcControlPara[_Process].IntExecParameter.Add(_BranchNumber);
                    ClsExcute.ProcControlPara[_Process].IntExecParameter.Add(_KeyPersonCode);
                    ClsExcute.ProcesscExecute();
                }

            }
        }

        /// <summary>
        /// メッセージの閲覧権限
        /// </summary>
        /// <param name="Gridcnt">0:メッセージボード 1:業務連絡)</param>
        private bool BusMessageAccessCheck(int Gridcnt)
        {
            // Unlike MessageCreate, this path checks read permission even for the author, and a
            // blank row returns false instead of opening a new message.
            try
            {
                DataGridViewRow _CurrentRow;
                _CurrentRow = dgvBusinessMessage.CurrentRow;
                //ボタンが空白の場合
                if (CommonMotions.chkCellBlank(_CurrentRow.Cells[2].Value))
                {
                    return false;
                }

                // Columns 0, 1 and 7 follow the business-message layout from SetMessageBoardGrid.
                // That layout has the message content in column 5, which moves the person code to
                // column 7.
                int _RecordNumber = CommonMotions.cnvInt(_CurrentRow.Cells[0].Value);
                int _BranchNumber = CommonMotions.cnvInt(_CurrentRow.Cells[1].Value);
                //担当者
                int _KeyPersonCode = CommonMotions.cnvInt(_CurrentRow.Cells[7].Value);

                //アクセス権限チェック
                if (!ClsMessageBoradAccess.MessageReadPermission
                    (_RecordNumber, _BranchNumber))
                {
                    return false;
                }

                // NextProcess returns the slot index into ProcControlPara. The keys go into that
                // slot in the same order as in MessageCreate before the process is run.
                int iret = ClsExcute.NextProcess((int)(CommonDefine.ProcNum.ProcMessBoardEntry));
                ClsExcute.ProcControlPara[iret].IntExecParameter.Add(_RecordNumber);
                ClsExcute.ProcControlPara[iret].IntExecParameter.Add(_BranchNumber);
                ClsExcute.ProcControlPara[iret].IntExecParameter.Add(_KeyPersonCode);
                //登録画面呼び出し強制
                ClsExcute.ProcesscExecute();
                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }

        }

        /// <summary>
        /// メッセージボードの画面の明細機能
        /// </summary>
        /// <param name="wrkRow">メッセージボードデータ</param>
        /// <param name="exeflg">メッセージボードフラグ</param>
        /// <param name="TergetName">送信先名</param>
        private void SetMessageBoardGrid(MessageBoardData wrkRow, int exeflg, string TergetName)
        {
            // Each call appends one row to one grid; the caller clears the grid beforehand. For a
            // write time of 9:05 the time text is the short date followed by 09:05, because hour
            // and minute are padded to two digits.
            try
            {
                //メッセージ作成表示日時の作成
                string StrWrite = string.Format("{0} {1}:{2}", wrkRow.WritingDate.ToShortDateString(),
                    wrkRow.WritingDate.Hour.ToString("00"), wrkRow.WritingDate.Minute.ToString("00"));

                // News rows go to dgvMessageBoard and every other display type goes to
                // dgvBusinessMessage, matching the grid choice in DispMessageBoard.
                DataGridViewEX tmpGridView = this.dgvMessageBoard;
                if (exeflg != (int)CommonDefine.DispType.News)
                {
                    tmpGridView = this.dgvBusinessMessage;
                }

                int iRow = 0;
                if (exeflg == (int)CommonDefine.DispType.News)
                {
                    // News layout: keys in columns 0 and 1, then sender, recipients, title and
                    // time, with the author code in 6. MessageCreate reads columns 0, 1, 2 and 6
                    // from this layout.
                    iRow = tmpGridView.Rows.Add(1);
                    DataGridViewRow p = tmpGridView.Rows[iRow];
                    p.Cells[0].Value = wrkRow.RecordNumber;
                    p.Cells[1].Value = wrkRow.BranchNumber;
                    p.Cells[2].Value = wrkRow.FromName;
                    p.Cells[3].Value = TergetName;
                    p.Cells[4].Value = wrkRow.MessageTitle;
                    p.Cells[5].Value = StrWrite;
                    p.Cells[6].Value = wrkRow.PersonCode;
                    p.Cells[2].ToolTipText = wrkRow.FromName;
                    p.Cells[3].ToolTipText = TergetName;
                    p.Cells[4].ToolTipText = wrkRow.MessageTitle;
                    p.Cells[5].ToolTipText = StrWrite;

                }
                else
                {
                    // The business layout inserts the message content at column 5, so the time
                    // moves to 6 and the author code to 7, which BusMessageAccessCheck reads.
                    iRow = tmpGridView.Rows.Add(1);
                    DataGridViewRow p = tmpGridView.Rows[iRow];
                    p.Cells[0].Value = wrkRow.RecordNumber;
                    p.Cells[1].Value = wrkRow.BranchNumber;
                    p.Cells[2].Value = wrkRow.FromName;
                    p.Cells[3].Value = TergetName;
                    p.Cells[4].Value = wrkRow.MessageTitle;
                    p.Cells[5].Value = wrkRow.MessageContent;
                    p.Cells[6].Value = StrWrite;
                    p.Cells[7].Value = wrkRow.PersonCode;
                    p.Cells[2].ToolTipText = wrkRow.FromName;
                    p.Cells[3].ToolTipText = TergetName;
                    p.Cells[4].ToolTipText = wrkRow.MessageTitle;
                    p.Cells[5].ToolTipText = wrkRow.MessageContent;
                    p.Cells[6].ToolTipText = StrWrite;
                }

                // Both colours are applied only to column 3, the recipient column, in either
                // layout. A string that ColorTranslator.FromHtml cannot parse throws and is
                // logged, and the row already added stays in the grid.
                if (wrkRow.MessageColor != null)
                {
                    System.Drawing.Color roleColor = System.Drawing.ColorTranslator.FromHtml(wrkRow.MessageColor);
                    tmpGridView.Rows[iRow].Cells[3].Style.ForeColor = roleColor;
                }
                if (wrkRow.BackColor != null)
                {
                    System.Drawing.Color roleColor = System.Drawing.ColorTranslator.FromHtml(wrkRow.BackColor);
                    tmpGridView.Rows[iRow].Cells[3].Style.BackColor = roleColor;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return;
            }
        }

        /// <summary>
        /// メッセージボード内のデータ取得機能
        /// </summary>
        /// <param name="exeflg">表示区分</param>
        /// <param name="strSQL">出力用のSQL文格納変数</param>
        private void CreateMessageSQL(int exeflg, ref StringBuilder strSQL)
        {
            try
            {
                // The inner join returns one row per recipient in MESSAGEBOARDTERGET, with TONAME
                // and TOCODE after all columns of A. DispMessageBoard reads those two by position
                // and folds the rows back into one message.
                strSQL.Append("SELECT");
                strSQL.Append(" A.*");
                strSQL.Append(", B.TONAME");
                strSQL.Append(", B.TOCODE");
                strSQL.Append(" FROM");
                strSQL.Append(" MESSAGEBOARDDATA A");
                strSQL.Append(" INNER JOIN MESSAGEBOARDTERGET B");
                strSQL.Append("        ON B.RECORDNUMBER = A.RECORDNUMBER");
                strSQL.Append("        AND B.BRANCHNUMBER = A.BRANCHNUMBER");
                // The Where keyword is written alone. Each branch below supplies the first
                // condition, and the later fragments from DispMessageSelect and SelectCombBoxKey
                // all start with And.
                strSQL.Append(" Where");

                //メッセージボードの場合
                if (exeflg == (int)CommonDefine.DispType.Messageflg1)
                {
                    // Board messages are limited to those written within the last ten days. DATE()
                    // is applied to both sides, so the time of day does not matter.
                    strSQL.Append(" DATE(A.WritingDate) > DATE(DATE_ADD(NOW(), INTERVAL - 10 DAY))");
                    strSQL.AppendFormat(" And A.MessageFlag = {0}", (int)CommonDefine.sMessageflg.Board);
                    //表示区分選択オプションの
                    DispMessageSelect(exeflg, ref strSQL);
                    // Rows come newest first, then by title, then by recipient sequence, so the
                    // comma-joined recipient names follow SeqNum order.
                    strSQL.Append(" Order By");
                    strSQL.Append(" A.WritingDate Desc");
                    strSQL.Append(", A.MessageTitile Asc");
                    strSQL.Append(", B.SeqNum ASC");
                }
                else if (exeflg == (int)CommonDefine.DispType.News)
                {
                    // News covers one month and is ordered by record number and branch. This keeps
                    // every recipient row of one message adjacent, as the grouping loop in
                    // DispMessageBoard requires.
                    strSQL.Append(" DATE(A.WritingDate) > DATE(DATE_ADD(NOW(), INTERVAL - 1 MONTH))");
                    strSQL.AppendFormat(" And A.MessageFlag = {0}", (int)CommonDefine.sMessageflg.News);
                    //表示区分選択オプションの
                    DispMessageSelect(exeflg, ref strSQL);
                    //業務コンボボックス（新規データ取得に対応）
                    SelectCombBoxKey(ref strSQL);
                    strSQL.Append(" Order By");
                    strSQL.Append(" A.RecordNumber Desc");
                    strSQL.Append(", A.BranchNumber Asc");
                    strSQL.Append(", B.SeqNum ASC");
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 業務切替コンボボックス機能
        /// </summary>
        /// <param name="strSQL">出力用のSQL文格納変数</param>
        private void SelectCombBoxKey(ref StringBuilder strSQL)
        {
            try
            {
                // A hidden combo adds no filter, as happens for the normal product or the
                // CorporateUser rank.
                if(cmbMessaeSelect.Visible == false)
                {
                    return;
                }
                int selectKey = CommonMotions.cnvInt(this.cmbMessaeSelect.SelectedValue);
                // Only keys 0 to 4 filter by LinkType. The unselected value -1 leaves all link
                // types in the list.
                if (selectKey >= 0 && selectKey <= 4)
                {
                    strSQL.AppendFormat(" And A.LinkType = {0}", selectKey);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// メッセージボードの反映データ変更機能
        /// </summary>
        /// <param name="exeflg">表示区分</param>
        /// <param name="strSQL">出力用のSQL文格納変数</param>
        private void DispMessageSelect(int exeflg, ref StringBuilder strSQL)
        {
            try
            {
                // These indexes pick entries of SecurityRangeList, and the user's SecRange is
                // compared with each entry's Key. A SecRange matching none of the four entries
                // adds no condition.
                const int a_Index = 0;
                const int b_Index = 1;
                const int c_Index = 2;
                const int d_Index = 3;
                // The administrator code skips every condition here and sees all rows that the
                // date and flag filters allow.
                if (CommonMotions.LoginUserData.PersonCode != CommonDefine.AdminCode)
                {
                    //個人の場合
                    if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[a_Index].Key)
                    {
                        // For the range at index 0 the filter applies only while the checkbox is
                        // checked. When it is unchecked, no visibility condition is added.
                        if (this.chkBoxDspLogin.Checked)
                        {
                            //案件担当者別表示 自分が書いた物 自分の部署が書いた物 or(全員の物 and 自分の物)
                            strSQL.Append(" And (");
                            // FromCode is compared with both the person code and the department
                            // code, so messages written under the user's department code also
                            // match.
                            strSQL.AppendFormat(" (A.FromCode = {0})", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or (A.FromCode = {0})", CommonMotions.LoginUserData.DepartmentCode);

                            // These subqueries match on RecordNumber in the recipient table. A
                            // message is kept when any of its recipient rows is the all-members
                            // code or the user, and then all of its recipient rows come through
                            // the join.
                            strSQL.Append(" Or (A.RecordNumber IN(Select B1.RecordNumber From MESSAGEBOARDTERGET As B1");
                            strSQL.AppendFormat("                  Where B1.ToCode = {0}))", CommonDefine.s_AllMembersCode);
                            strSQL.Append(" Or (A.RecordNumber IN(Select B2.RecordNumber From MESSAGEBOARDTERGET As B2");
                            strSQL.AppendFormat("                  Where B2.ToCode = {0}))", CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append(")");
                        }
                    }
                        //案件毎表示  全ての案件 and 自分の担当する案件 ToCodeチェック [SecGroup]
                    else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[b_Index].Key ||
                        CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[c_Index].Key)
                    {
                        // The opening parenthesis here is closed by the single one appended after
                        // both inner branches.
                        strSQL.Append(" And (");
                        if (exeflg == (int)CommonDefine.DispType.Messageflg1)
                        {
                            // For the board, the condition is on B.ToCode, the joined recipient
                            // row itself. Only recipient rows naming the user, or a person in
                            // charge from one of the user's departments, come back, so only those
                            // names appear in the recipient column.
                            strSQL.AppendFormat("(B.ToCode = {0})", CommonMotions.LoginUserData.PersonCode);
                            //自分の所属部署の担当者宛
                            strSQL.Append(" Or (B.ToCode In (Select A1.PersonCode From personinchargemaster As A1");
                            strSQL.Append("                 Inner Join PERSONDEPARTMENTMASTER As A2");
                            strSQL.Append("                       On A2.DepartmentCode = A1.DepartmentCode");
                            strSQL.AppendFormat("            Where A2.PersonCode = {0}))", CommonMotions.LoginUserData.PersonCode);
                        }
                        else if (exeflg == (int)CommonDefine.DispType.News)
                        {
                            // In this range, news always includes messages written by the user or
                            // under the user's department code.
                            strSQL.AppendFormat(" (A.FromCode = {0})", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or (A.FromCode = {0})", CommonMotions.LoginUserData.DepartmentCode);
                            if (this.chkBoxDspLogin.Checked)
                            {
                                // With the checkbox checked, the only other messages added are
                                // those sent to all members or to the user.
                                strSQL.Append(" Or (A.RecordNumber IN(Select B1.RecordNumber From MESSAGEBOARDTERGET As B1");
                                strSQL.AppendFormat("                  Where B1.ToCode = {0}))", CommonDefine.s_AllMembersCode);
                                strSQL.Append(" Or (A.RecordNumber IN(Select B2.RecordNumber From MESSAGEBOARDTERGET As B2");
                                strSQL.AppendFormat("                  Where B2.ToCode = {0}))", CommonMotions.LoginUserData.PersonCode);
                            }
                            else
                            {
                                // Unchecked widens the list. Besides all members and the user, it
                                // adds messages sent to anyone in charge who shares a department
                                // with the user (B3) and messages sent to one of the user's
                                // department codes (B4).
                                strSQL.Append(" Or (A.RecordNumber IN(Select B1.RecordNumber From MESSAGEBOARDTERGET As B1");
                                strSQL.AppendFormat("                  Where B1.ToCode = {0}))", CommonDefine.s_AllMembersCode);
                                strSQL.Append(" Or (A.RecordNumber IN(Select B2.RecordNumber From MESSAGEBOARDTERGET As B2");
                                strSQL.AppendFormat("                  Where B2.ToCode = {0}))", CommonMotions.LoginUserData.PersonCode);

                                strSQL.Append(" Or (A.RecordNumber IN(Select B3.RecordNumber From MESSAGEBOARDTERGET As B3");
                                strSQL.Append("                        Where B3.ToCode In (Select A2.PersonCode From PERSONDEPARTMENTMASTER As A1");
                                strSQL.Append("                                     Inner Join  personinchargemaster As A2");
                                strSQL.Append("                                                On A2.DepartmentCode = A1.DepartmentCode");
                                strSQL.AppendFormat("                                     Where A1.PersonCode = {0})))", CommonMotions.LoginUserData.PersonCode);

                                strSQL.Append(" Or (A.RecordNumber IN(Select B4.RecordNumber From MESSAGEBOARDTERGET As B4");
                                strSQL.Append("                        Where B4.ToCode In (Select A3.DepartmentCode From PERSONDEPARTMENTMASTER As A3");
                                strSQL.AppendFormat("                                    Where A3.PersonCode = {0})))", CommonMotions.LoginUserData.PersonCode);

                            }

                        }
                        strSQL.Append(")");
                    }
                        //全体表示
                    else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[d_Index].Key)
                    {
                        strSQL.Append(" And (");
                        if (exeflg == (int)CommonDefine.DispType.Messageflg1)
                        {
                            // For the whole-display range the board returns only recipient rows
                            // addressed to the user personally.
                            strSQL.AppendFormat(" (B.ToCode = {0})", CommonMotions.LoginUserData.PersonCode);
                        }
                        else if (exeflg == (int)CommonDefine.DispType.News)
                        {
                            // News here matches an author person or department code, or any
                            // recipient row that is all members, the user or the user's department
                            // code, all checked with one IN list.
                            strSQL.AppendFormat(" ((A.FromCode = {0})", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or (A.FromCode = {0}))", CommonMotions.LoginUserData.DepartmentCode);
                            strSQL.Append(" Or (A.RecordNumber IN(Select B1.RecordNumber From MESSAGEBOARDTERGET As B1");
                            strSQL.AppendFormat("                  Where B1.ToCode In ({0}, {1}, {2} )))",
                                CommonDefine.s_AllMembersCode, CommonMotions.LoginUserData.PersonCode, CommonMotions.LoginUserData.DepartmentCode);
                        }
                        strSQL.Append(")");
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// メッセージボードの画面に反映機能
        /// </summary>
        /// <param name="exeflg">表示区分</param>
        private void DispMessageBoard(int exeflg)
        {
            // The reader object and the grid reference are declared outside the try so the finally
            // block can close the reader and pad the chosen grid even after an early return or an
            // exception.
            IOMessageBoardData _IOMessageBoardData = new IOMessageBoardData();
            DataGridViewEX _TmpDataGridViewEX = this.dgvMessageBoard;
            try
            {
                TabPage _TmpTabPage = this.tabPage2;
                ProgressBar _TmpProgressBar = this.MainProgressBar; ;

                // Any type other than News uses the business grid and tabPage1. This must agree
                // with the grid choice in SetMessageBoardGrid, which writes the rows.
                if (exeflg != (int)CommonDefine.DispType.News)
                {
                    _TmpDataGridViewEX = this.dgvBusinessMessage;
                    _TmpTabPage = this.tabPage1;
                }
                //業務切替コンボボックスの表示設定
                SetSelectMsgCombBox(exeflg);
                // The grid is emptied before loading, so each call replaces the list rather than
                // adding to it.
                _TmpDataGridViewEX.Rows.Clear();
                //ガベージコレクション起動
                GC.Collect();
                _TmpDataGridViewEX.RowTemplate.Height = 28;
                //SQL文の定義
                StringBuilder text = new StringBuilder();
                CreateMessageSQL(exeflg, ref text);

                Array.Clear(m_bDispFlag, 0, m_bDispFlag.Length);
                m_bDispFlag[0] = false;
                m_bDispFlag[1] = true;
                m_bDispFlag[2] = false;
                DisplayControlProgressBar(true);

                ArrayList arRet = new ArrayList();
                //SQL文実行
                if (!_IOMessageBoardData.ExecuteReader(text.ToString(), ref arRet, true))
                {
                    // A failed query or an empty result returns here. The finally block still
                    // fills the grid with blank rows up to the page size and hides the progress
                    // bar.
                    return;
                }
                if (arRet.Count == 0)
                {
                    return;
                }

                // The maximum counts recipient rows, while Value below counts displayed messages,
                // so the bar is set to the maximum only at the end.
                _TmpProgressBar.Maximum = arRet.Count;
                _TmpTabPage.Update();

                //画面更新待ちのため0.1秒スリープ
                Thread.Sleep(100);

                int addCount = 0;
                int sel_idx = 3;
                // The number of names in IOMessageBoardData.ColumnCnt is used as the position just
                // past A.*, so TONAME is read at ColCnt and TOCODE at ColCnt + 1. The enum must
                // therefore list exactly the columns that A.* returns.
                int ColCnt = Enum.GetNames(typeof(IOMessageBoardData.ColumnCnt)).Length;

                // The succession back colour becomes text of the form 0xRRGGBB to compare with a
                // message's stored BackColor string. For example, R 255, G 0, B 16 gives 0xFF0010.
                string backColor = String.Format("0x{0:X2}{1:X2}{2:X2}",
                                            CommonDefine.s_SuccessionBackColor.R,
                                            CommonDefine.s_SuccessionBackColor.G,
                                            CommonDefine.s_SuccessionBackColor.B);
                
                //メッセージボード筆記データ整理（１件単位で取得し、表示件数までループ）
                Object[] tmpData = (object[])arRet[0];
                // The first row seeds the current key and message. The loop then starts from that
                // same row, so its recipient is added by the matching branch, not here.
                int RecordNumber = CommonMotions.cnvInt(tmpData[0]);
                int BranchNumber = CommonMotions.cnvInt(tmpData[1]);
                MessageBoardData pWorkRow = new MessageBoardData();

                _IOMessageBoardData.Reader2Struct(tmpData, ref pWorkRow);

                StringBuilder strTerger = new StringBuilder();
                List<int> LstTerger = new List<int>();

                // Grouping example: rows (5,1,X), (5,1,Y), (4,1,Z) start with current key 5/1, and
                // X and Y are joined into X,Y. When 4/1 arrives, message 5/1 is written with X,Y
                // and a new group starts with Z. Z's message is written after the loop.
                foreach (Object[] currentworkRow in arRet)
                {
                    int _RecordNumber = CommonMotions.cnvInt(currentworkRow[0]);
                    int _BranchNumber = CommonMotions.cnvInt(currentworkRow[1]);

                    if (RecordNumber == _RecordNumber && BranchNumber == _BranchNumber)
                    {
                        if (strTerger.Length > 0)
                        {
                            strTerger.Append(",");
                        }
                        strTerger.Append(CommonMotions.cnvString(currentworkRow[ColCnt]));
                        LstTerger.Add(CommonMotions.cnvInt(currentworkRow[ColCnt + 1]));
                    }
                    else
                    {
                        //登録フラグ
                        bool blSuccessFlg = false;
                        //表示フラグ
                        bool blDispFlg = true;

                        // Construction-linked news with the succession back colour is hidden from
                        // users whose range is the index 3 entry, unless they are among the
                        // message's recipients or are its author.
                        if (exeflg == (int)CommonDefine.DispType.News && pWorkRow.LinkType == (int)CommonDefine.LinkType.Construction)
                        {
                            //担当者以外は移行中をマスキング
                            int secType = CommonMotions.LoginUserSecurity.SecRange;
                            KeyValuePair<int, String> c = CommonDefine.SecurityRangeList[sel_idx];
                            if( secType == c.Key && pWorkRow.BackColor.Equals(backColor))
                            {
                                // LstTerger holds the TOCODE values of the current message, so a
                                // count above zero means the user's person code is among its
                                // recipients.
                                int tmpCount = LstTerger.Where(x => x == CommonMotions.LoginUserData.PersonCode).Count();
                                if(tmpCount> 0)
                                {
                                    blSuccessFlg = true;
                                }
                                if(pWorkRow.FromCode == CommonMotions.LoginUserData.PersonCode)
                                {
                                    blSuccessFlg = true;
                                }

                                //担当者関連が見当たらない場合
                                if(!blSuccessFlg)
                                {
                                    blDispFlg = false;
                                }
                                
                            }
                        }
                        if (blDispFlg)
                        {
                            SetMessageBoardGrid(pWorkRow, exeflg, strTerger.ToString());
                            addCount++;
                        }
                        // After the finished message is written, the current key, the struct and
                        // both recipient collections are reset to the new row. Its recipient is
                        // added here directly because the loop moves on to the next row.
                        RecordNumber = _RecordNumber;
                        BranchNumber = _BranchNumber;
                        _IOMessageBoardData.ClearStruct(ref pWorkRow);
                        _IOMessageBoardData.Reader2Struct(currentworkRow, ref pWorkRow);
                        strTerger.Clear();
                        LstTerger.Clear();
                        strTerger.Append(CommonMotions.cnvString(currentworkRow[ColCnt]));
                        LstTerger.Add(CommonMotions.cnvInt(currentworkRow[ColCnt + 1]));

                        _TmpProgressBar.Value = addCount;
                        _TmpProgressBar.Update();
                    }
                }

                // The last message is written here because the loop only writes a message when the
                // key changes. The expression repeats the hiding rule from the loop as one negated
                // condition.
                if (strTerger.Length > 0)
                {
                    bool blLastDisp = !(exeflg == (int)CommonDefine.DispType.News
                        && pWorkRow.LinkType == (int)CommonDefine.LinkType.Construction
                        && CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[sel_idx].Key
                        && pWorkRow.BackColor.Equals(backColor)
                        && !LstTerger.Contains(CommonMotions.LoginUserData.PersonCode)
                        && pWorkRow.FromCode != CommonMotions.LoginUserData.PersonCode);
                    if (blLastDisp)
                    {
                        SetMessageBoardGrid(pWorkRow, exeflg, strTerger.ToString());
                    }
                }
                _TmpProgressBar.Value = _TmpProgressBar.Maximum;
                _TmpProgressBar.Update();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                // The reader is closed on every exit path, including the early returns.
                _IOMessageBoardData.close();
                _IOMessageBoardData = null;

                //表示行数に満たない場合は空行を追加する
                if (s_PageType1GridRowCount > _TmpDataGridViewEX.RowCount)
                {
                    // Padding example: with s_PageType1GridRowCount 20 and 12 message rows, 8
                    // blank rows are added. Blank rows have an empty sender cell, which
                    // MessageCreate treats as a request for a new message.
                    int errCount = s_PageType1GridRowCount - _TmpDataGridViewEX.RowCount;
                    if (errCount != 0)
                    {
                        _TmpDataGridViewEX.Rows.Add(errCount);
                    }

                }
                else
                {
                    // Automatic sorting is switched on here only when no padding rows were needed.
                    foreach (DataGridViewColumn col in _TmpDataGridViewEX.Columns)
                    {
                        col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
                    }
                }
                //レイアウト再開
                _TmpDataGridViewEX.ResumeLayout();
                // The progress bar is hidden, then the current cell is cleared so that no row
                // starts out selected.
                DisplayControlProgressBar(false);

                //選択セルを解除する
                _TmpDataGridViewEX.CurrentCell = null;
            }
        }
        #endregion

        #region 工事情報取得
        /// <summary>
        /// 工事承認情報取得機能
        /// </summary>
        /// <returns>成功:true 失敗:false</returns>
        private bool GetConstrApp(ref ArrayList arData)
        {
            // Fills the caller's arData with approval rows, one per request and approver found.
            // The status value is looked up by its label in ProjectsStatus; First throws when no
            // entry has that label, which ends in the catch with false. The query and reader
            // failures also return false, and the reader object is closed in finally either way.
            IOProcessApproval _IOProcessApproval = new IOProcessApproval();
            try
            {
                //工事ステータスフラグ(請求確認)
                int ConstructionStatusFlg = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求確認")).Key;
                //SQL文の作成
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("SELECT");
                strSQL.Append(" A.APPROVALCODE,");//審査番号
                strSQL.Append(" A.ORDERNO,");//回次
                strSQL.Append(" A.CONSTRUCTIONCODE,");//工事コード
                strSQL.Append(" A.PETITIONAPPROVALDATE,");//稟議起案日
                strSQL.Append(" A.EntryDate,");//登録日
                strSQL.Append(" A.ApprovalLimitDates,");//承認期限
                strSQL.Append(" A.PERSONCODE,");//申請者
                strSQL.Append(" C.PERSONNAME,");//申請者名
                // Round 1 shows the construction name alone. Later rounds append a full-width
                // space, the round number and 回目, so round 3 reads as the name followed by 3回目.
                strSQL.Append(" CASE A.ORDERNO WHEN 1 THEN D.DETAILSTRING ELSE CONCAT(D.DETAILSTRING, '　', CAST( A.ORDERNO AS CHAR), '回目') END, ");//工事名
                strSQL.Append(" C.DEPARTMENTCODE,");//申請者所属部
                strSQL.Append(" E.APPROVALPERSON,");//承認者
                strSQL.Append(" E.DISPLAYORDER,");//承認順序
                strSQL.Append(" F.PERSONNAME,");//承認者名
                // An approver with no approval row of their own yet (no G match) is reported with
                // the Submitted status.
                strSQL.AppendFormat(" IFNULL(G.APPROVALSTATUS, {0})", (int)CommonDefine.Approval.Submitted);
                strSQL.Append(" FROM PROCESSAPPROVAL A");
                strSQL.Append(" INNER JOIN PERSONINCHARGEMASTER C");//申請者
                strSQL.Append("        ON C.PERSONCODE = A.PERSONCODE");
                //登録時点の申請者の所属部
                strSQL.Append(" Inner Join (Select H.PersonCode, H.StartDate");
                // A department history row whose CompDate equals DateTime.MinValue as a date is
                // treated as open-ended by substituting DateTime.MaxValue. This lets the
                // applicant's department on EntryDate match even when it has no end date.
                strSQL.AppendFormat("     , Case When DATE (H.CompDate) = DATE('{0}') Then DATE ('{1}')",
                    DateTime.MinValue.ToShortDateString(), DateTime.MaxValue.ToShortDateString());
                strSQL.Append("                  Else H.CompDate End As CompDate");
                strSQL.Append("           , H.DepartmentCode");
                strSQL.Append("           , H.DepartmentName");
                strSQL.Append("           From ChgChargeDep As H) As I");
                strSQL.Append("       On I.PersonCode = C.PersonCode");
                strSQL.Append("       And(DATE(I.StartDate) <= DATE(A.EntryDate)");
                strSQL.Append("       And DATE(A.EntryDate) <= DATE(I.CompDate))");

                // Approvers come from APPROVALMASTER for the approval code and the department the
                // applicant belonged to on the petition date. A CompDate equal to the minimum date
                // literal counts as still ongoing.
                strSQL.Append(" LEFT JOIN APPROVALMASTER E");//承認者
                strSQL.Append("       ON E.APPROVALCODE = A.APPROVALCODE");

                //当時の所属部に移行時 移行前の所属部を見る事に
                strSQL.Append("       AND E.DEPARTMENTCODE In");
                strSQL.Append("           (Select BX.DepartmentCode From personinchargemaster As AX");
                strSQL.Append("                                     Inner Join chgchargedep As BX");
                strSQL.Append("                                           On BX.PersonCode = AX.PersonCode");
                strSQL.Append("                                     Where AX.PersonCode = C.PersonCode");
                strSQL.Append("                                     AND ((DATE(BX.STARTDATE) <= DATE(A.PetitionApprovalDate))");
                strSQL.Append("                                     AND (DATE(a.PetitionApprovalDate) <= DATE(BX.CompDate)");
                strSQL.Append("                                       OR DATE('0001/01/01') = DATE(BX.CompDate))))");

                // The self-join picks each approver's own row for the same construction, approval
                // code and round. SEQNO 1 is the applicant's row and is excluded here.
                strSQL.Append(" LEFT JOIN PROCESSAPPROVAL G");//承認者
                strSQL.Append("       ON G.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                strSQL.Append("       AND G.APPROVALCODE = A.APPROVALCODE");
                strSQL.Append("       AND G.ORDERNO = A.ORDERNO");
                strSQL.Append("       AND G.PERSONCODE = E.APPROVALPERSON");
                strSQL.Append("       AND G.SEQNO != 1");
                // B, D and F are joined by comma, and their join conditions are placed in the
                // WHERE clause.
                strSQL.Append(", CONSTRUCTIONBASEINFO B");
                strSQL.Append(", CONSTRUCTIONBASEINFODETAIL D");
                strSQL.Append(", PERSONINCHARGEMASTER F");
                // Applicant rows are kept while not approved. Once approved, they are kept for
                // seven days after their last update.
                strSQL.AppendFormat(" WHERE ((A.SEQNO = 1 AND A.ApprovalStatus != {0})", (int)CommonDefine.Approval.Approved);
                strSQL.AppendFormat(" OR (A.SEQNO = 1 AND A.ApprovalStatus = {0}", (int)CommonDefine.Approval.Approved);
                strSQL.Append("       AND DATE(A.UPDATEDATE) >= DATE(DATE_SUB(NOW(), INTERVAL 7 DAY))))");
                strSQL.Append("       AND (B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                //工事ステータスが「請求確認」の場合は、除外
                strSQL.AppendFormat(" AND B.CONSTRUCTIONSTATUSFLG < {0})", ConstructionStatusFlg);

                //工事名の取得
                strSQL.AppendFormat(" AND (D.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE AND D.DETAILNO = {0})",
                    (int)CommonDefine.BDetailType.Name);
                // Because this WHERE condition needs E.APPROVALPERSON, rows where the left join
                // found no approver are dropped.
                strSQL.Append("       AND F.PERSONCODE = E.APPROVALPERSON");
                // Within one request, approvers are listed by DISPLAYORDER in descending order.
                strSQL.Append(" ORDER BY A.APPROVALCODE DESC, A.PETITIONAPPROVALDATE DESC, A.CONSTRUCTIONCODE ASC, A.ORDERNO DESC, A.PERSONCODE ASC, E.DISPLAYORDER DESC");

                if (!_IOProcessApproval.ExecuteReader(strSQL.ToString(), ref arData, true))
                {
                    return false;
                }


                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
            finally
            {
                _IOProcessApproval.close();
                _IOProcessApproval = null;
            }

        }
        #endregion

    }
}
