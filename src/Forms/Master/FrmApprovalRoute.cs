/*
 * Edits the approval route for one approval number and department code: the upper grid holds the
 * ordered approvers and the lower grid lists every non-deleted person to pick from. Load fills the
 * header labels, reads the stored route into dgvGridData, fills dgvMaster, and hides all editing
 * controls when EditLock is set. Selecting, removing and moving rows only change the grids and set
 * m_bChengeAns. Nothing reaches the database until the entry button replaces every stored row for
 * the key inside one transaction. The delete button removes them. FormClosing uses m_bChengeAns to
 * ask before discarding unsaved edits.
 */
using log4net;
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.DataEntry;

namespace ProcessManagement.Forms.Master
{
  /// <summary>
  /// A1-2-3.承認経路設定画面
  /// </summary>
  public partial class FrmApprovalRoute : Form
  {
    #region メンバー宣言

     /// <summary>
     /// Column indexes of dgvGridData. The order must match Column01..Column06 in the designer, so
     /// DisplayOrder is 0 and the check-box column Check is 5.
     /// </summary>
     private enum DispGridApproval
    {
      DisplayOrder,         // 承認順
      PersonCode,            // 承認者
      Department,           // 所属
      PersonName,              // 承認者名
      JobPosision,          // 役職
      Check         // 最終
    }

     /// <summary>
     /// Column indexes of dgvMaster, matching MasterColumn01..05. PersonCode (1) is the hidden
     /// person-code column that MasterToDataDrid reads.
     /// </summary>
     private enum DispGridMaster
     {
       DisplayOrder,             // №
       PersonCode,   // 担当者コード
       Department,    // 所属
       PersonName,      // 担当者名
       JobPosision   // 役職
     }

    private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    // 外部からのアクセス
    public bool EditLock
    {
      // Load reads this flag, so callers must set it before the form is shown.
      set { m_EditLock = value; }
      get { return m_EditLock; }
    }
    /// <summary>部署コード</summary>
    public int DepartmentCode
    {
      // Together with ApprovalNo this is the key of the route being edited; set it before the form
      // loads.
      get { return m_DepartmentCode; }
      set { m_DepartmentCode = value; }
    }
    /// <summary>承認経路No</summary>
    public int ApprovalNo
    {
      // Also used as the index into ClsExcute.AppovalList for the header label.
      get { return m_ApprovalNo; }
      set { m_ApprovalNo = value; }
    }

    /// <summary>返却戻り値</summary>
    public DialogResult ResultRet
    {
      // Starts as OK. In this form only btnEnd_Click changes it, to Cancel.
      set { m_ResultRet = value; }
      get { return m_ResultRet; }
    }

    // 状態フラグ
    /// <summary>値変更フラグ</summary>
    private bool m_bChengeAns = false;
    /// <summary>ブラウズフラグ</summary>
    private bool m_bBrowseFlg = false;
    /// <summary>編集ロック</summary>
    private bool m_EditLock = false;

    /// <summary>部署コード</summary>
    private int m_DepartmentCode = 0;

    /// <summary>承認経路No</summary>
    private int m_ApprovalNo = 0;

    /// <summary>返却戻り値</summary>
    private DialogResult m_ResultRet = DialogResult.OK;

    /// <summary>終了ボタン施行</summary>
    private bool m_EndButton = false;

    /// <summary>ヘルプ画面宣言</summary>
    private FrmHelp helpfrm;

    #endregion

    /// <summary>
    /// 承認経路設定画面
    /// <param name="none">なし</param>
    /// </summary>
    public FrmApprovalRoute()
    {
      // コンポーネントの初期化
      InitializeComponent();

    }

    /// <summary>
    /// デストラクタ
    /// <param name="none">なし</param>
    /// </summary>
    ~FrmApprovalRoute()
    {
      // Any exception in the finalizer is logged and not rethrown.
      try
      {
        GC.Collect();
      }
      catch (Exception ex)
      {
        // エラー時
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
      }
    }

    #region 画面制御

    /// <summary>
    /// 承認経路設定画面クローズ時イベント
    /// <param name="sender">オブジェクト情報</param>
    /// <param name="e">クローズイベント情報</param>
    /// </summary>
    private void FrmApprovalRoute_FormClosing(object sender, FormClosingEventArgs e)
    {
      // 終了ボタンをクリックされた場合
      if (m_EndButton)
      {
        // When m_EndButton is true the close goes ahead with no confirmation and without calling
        // ClsExcute.BackProcess.
        return;
      }

      // 変更がある場合は登録処理の確認を行う
      if (m_bChengeAns == true && m_bBrowseFlg == false)
      {
        // The prompt appears only when edits exist and the browse flag is off. Answering No sets
        // e.Cancel, which keeps the form open with its edits.
        if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", "終了確認",
                             MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
        {
          e.Cancel = true;
          return;
        }
      }

      // 戻り先のメニューを設定する。
      ClsExcute.BackProcess();
    }

    /// <summary>
    /// 「終　了」ボタンクリック時
    /// <param name="sender">オブジェクト情報</param>
    /// <param name="e">イベント情報</param>
    /// </summary>
    private void btnEnd_Click(object sender, EventArgs e)
    {
      // The finally guarantees Close runs. Close raises FormClosing, and m_bChengeAns is not
      // cleared here, so unsaved edits still trigger the prompt.
      try
      {
        // 処理結果をセットする 
        m_ResultRet = DialogResult.Cancel;
      }
      finally
      {
        // 画面を閉じる 
        Close();
      }
    }

    /// <summary>
    /// 承認経路設定画面オープン時イベント
    /// <param name="sender">オブジェクト情報</param>
    /// <param name="e">オープンイベント情報</param>
    /// </summary>
    private void FrmApprovalRoute_Load(object sender, EventArgs e)
    {
      // フォームの再最大化時のサイズを現在のサイズに設定する
      this.MaximizedBounds = new Rectangle(this.Left, this.Top, this.Width, this.Height);

      // 承認順の矢印を描画する
      DrowArrowLine();

      // ヘッダーにデータをセットする
      SetHeaderData();

      // メンテナンスデータを表示する
      DispMentenanceData();

      // マスター情報を表示する
      InitDispGrid();
      // This runs after both grids are filled, so the hidden and read-only state covers the loaded
      // data.
      if (m_EditLock)
      {
        ExecReadOnly();
      }

      // Cleared after loading so the initial grid contents do not count as a user edit.
      m_bChengeAns = false;
    }

    /// <summary>
    /// 承認者、画面移動メニュー値変更イベント
    /// <param name="sender">オブジェクト情報</param>
    /// <param name="e">変更イベント情報</param>
    /// </summary>
    private void valueChange(object sender, EventArgs e)
    {
      // Marks the form as edited, so FormClosing will ask before closing.
      m_bChengeAns = true;
    }

    /// <summary>
    /// 「内容登録」ボタンクリック時
    /// <param name="sender">オブジェクト情報</param>
    /// <param name="e">イベント情報</param>
    /// </summary>
    private void btnDataEntry_Click(object sender, EventArgs e)
    {
      try
      {
        // 項目チェック
        Boolean chkret = DispFeildCheck();
        // DispFeildCheck has already shown its own message when it returns false.
        if (chkret == false)
        {
          return;
        }

        // データ登録確認
        if (MessageBox.Show("表示中のデータを登録します。", "登録確認",
                             MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
        {
          return;
        }

        // 承認経路データの登録を行う
        Boolean Ret = ApprovalMasterDataEntry();         
        // On failure the form stays open and keeps m_bChengeAns, so nothing entered is lost.
        if (Ret == false)
        {
          return;
        }

        // 終了メッセージの表示 
        CommonMotions.EntryEndMessage("承認経路データ");

        // 終了
        m_bChengeAns = false;
        // The flag is cleared first so that this Close does not show the unsaved-changes prompt.
        Close();
      }
      catch (Exception ex)
      {
        // エラー時
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
      }
    }

    /// <summary>
    /// 「内容削除」ボタンクリック時
    /// <param name="sender">オブジェクト情報</param>
    /// <param name="e">イベント情報</param>
    /// </summary>
    private void btnDataDelete_Click(object sender, EventArgs e)
    {
      // Created outside the try so that the finally block can always close it.
      IOMApproval ioApproval = new IOMApproval();
      try
      {
        // データ削除確認
        if (MessageBox.Show("表示中のデータを削除します。", "削除確認",
                             MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
        {
          return;
        }

        // 削除処理
        string strpk = ioApproval.CreatePrimarykeyString(m_ApprovalNo, m_DepartmentCode);
        // Unlike ApprovalMasterDataEntry, this method calls neither connect nor beginTran, and it
        // passes true as the second argument.
        Boolean Ret = ioApproval.DeleteAction(strpk, true);
        if (Ret == false)
        {
          return;
        }

        // 終了メッセージの表示
        CommonMotions.RemoveEndMessage("承認経路データ");

        // 終了
        m_bChengeAns = false;
      }
      catch (Exception ex)
      {
        // エラー時
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
      }
      finally
      {
        // This finally runs on every path. The form closes even when the user answers No or the
        // delete fails, and in those cases m_bChengeAns is not cleared, so FormClosing may still
        // ask about unsaved edits.
        ioApproval.close();
        ioApproval = null;

        // 画面を閉じる 
        Close();
      }
    }

    /// <summary>
    /// 承認経路設定画面キー押下時イベント(キー押下制御)
    /// <param name="sender">送受信元</param>
    /// <param name="e">キーボードイベント情報</param>
    /// </summary>
    private void FrmApprovalRoute_KeyDown(object sender, KeyEventArgs e)
    {
      // エンターキー押下時
      if (e.KeyCode == Keys.Return && e.Alt != true && e.Control != true)
      {
        // タブ移動実施
        this.ProcessTabKey(!e.Shift);
        // Enter moves focus like Tab, and Shift+Enter moves it backward. Marking the key handled
        // and suppressed keeps the Enter press from also reaching the focused control. KeyPreview
        // lets the form see the key first.
        e.Handled = true;
        e.SuppressKeyPress = true;
      }
    }

    /// <summary>
    /// 「⇑」押下時イベント
    /// <param name="sender">送受信元</param>
    /// <param name="e">クリックイベント情報</param>
    /// </summary>
    private void btnDataSelect_Click(object sender, EventArgs e)
    {
      // 承認者一覧へ転送する
      MasterToDataDrid();
    }

    /// <summary>
    /// 「⇓」押下時イベント
    /// <param name="sender">送受信元</param>
    /// <param name="e">クリックイベント情報</param>
    /// </summary>
    private void btnDataUnSelect_Click(object sender, EventArgs e)
    {
      // Removes whichever approver row is current and renumbers the rest.
      GridDataDelete();
    }

    /// <summary>
    /// 「▲」押下時イベント
    /// <param name="sender">送受信元</param>
    /// <param name="e">クリックイベント情報</param>
    /// </summary>
    private void btnDispUp_Click(object sender, EventArgs e)
    {
      try
      {
        // The top row cannot move up. If there is no current row, the exception is caught and
        // logged.
        if (dgvGridData.CurrentRow.Index == 0)
        {
          return;
        }
        // DataGridViewEX performs the row swap. It is given 1 and the index of the Check column.
        dgvGridData.GridRowUpAction(1, (int)(DispGridApproval.Check));
        m_bChengeAns = true;
      }
      catch(Exception ex)
      {
        // エラー時
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
      }
    }

    /// <summary>
    /// 「▼」押下時イベント
    /// <param name="sender">送受信元</param>
    /// <param name="e">クリックイベント情報</param>
    /// </summary>
    private void btnDispDown_Click(object sender, EventArgs e)
    {
      try
      {
        // The last row cannot move down.
        if (dgvGridData.CurrentRow.Index >= dgvGridData.RowCount - 1)
        {
          return;
        }
        int intRow = dgvGridData.CurrentRow.Index;
        // This blocks moving an approver into a blank padding row, which keeps filled rows
        // together at the top. Example: approvers in rows 0–2 and row 2 current; row 3 has no
        // PersonCode, so the method returns.
        if (CommonMotions.chkObjectIsNull(dgvGridData[(int)(DispGridApproval.PersonCode), intRow + 1].Value))
        {
          return;
        }
        dgvGridData.GridRowDownAction(1, (int)(DispGridApproval.Check));
        m_bChengeAns = true;
      }
      catch (Exception ex)
      {
        // エラー時
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
      }
    }

    /// <summary>
    /// 「承認者ダブルクリック時」イベント
    /// <param name="sender">送受信元</param>
    /// <param name="e">ダブルクリックイベント情報</param>
    /// </summary>
    private void dgvGridData_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // Acts on CurrentRow, not on e.RowIndex.
      GridDataDelete();
    }

    /// <summary>
    /// 承認者一覧セル値変更時イベント
    /// <param name="sender">送受信元</param>
    /// <param name="e">セルイベント情報</param>
    /// </summary>
    private void dgvGridData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      // Any cell edit, including the Check box and the renumbering writes, counts as an unsaved
      // change.
      m_bChengeAns = true;
    }

    /// <summary>
    /// 「担当者ダブルクリック時」イベント
    /// <param name="sender">送受信元</param>
    /// <param name="e">ダブルクリックイベント情報</param>
    /// </summary>
    private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // Adds the current master person to the route, the same as the ⇑ button.
      MasterToDataDrid();
    }

    #endregion

    #region チェックロジック

    /// <summary>
    /// 項目チェック
    /// <returns>true:正常、false:エラー有り</returns>
    /// </summary>
    private Boolean DispFeildCheck()
    {
      try
      {
        Boolean chkret = true;

        // Only rows with a PersonCode count. Blank padding rows are ignored.
        int iRowCount = 0;
        for (int ii = 0; ii < dgvGridData.Rows.Count; ii++)
        {
          if (!CommonMotions.chkObjectIsNull(dgvGridData[(int)DispGridApproval.PersonCode, ii].Value))
          {
            iRowCount++;
          }
        }

        // データ入力チェック
        if (iRowCount == 0)
        {
          // At least one approver is required before saving.
          MessageBox.Show("データが入力されていません、確認してください。", "データ確認",
                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return false;
        }

        if (chkret == false)
        {
          MessageBox.Show("入力エラーがあります、確認してください。", "データ確認",
                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return false;
        }
        return true;
      }
      catch (Exception ex)
      {
        // エラー時
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
        // An exception counts as a failed check, so nothing is saved.
        return false;
      }
    }

    #endregion

    #region DB登録

    /// <summary>
    /// 承認経路データ登録
    /// <returns>true:正常、false:エラー有り</returns>
    /// </summary>
    private Boolean ApprovalMasterDataEntry()
    {
      IOMApproval ioApproval = new IOMApproval();
      try
      {
        // The delete and all inserts run on this one connection and transaction.
        ioApproval.connect();
        ioApproval.beginTran();

        // キー（部署コード・承認処理Ｎｏ）に該当する承認経路データ（ApprovalMaster）を削除する。
        string strpk = ioApproval.CreatePrimarykeyString(m_ApprovalNo, m_DepartmentCode);
        // Every stored row for the key is deleted first and then rebuilt from the grid, so the
        // grid fully replaces the stored route.
        ioApproval.DeleteAction(strpk, false);

        // 表示順
        int _Index = 0;

        // グリッドビューの行数だけ繰り返し
        for (int ii = 0; ii < dgvGridData.Rows.Count; ii++)
        {
          // データが存在するかどうかの判定
          if (!CommonMotions.chkObjectIsNull(dgvGridData[(int)DispGridApproval.PersonCode, ii].Value))
          {
            // _Index is pre-incremented only for filled rows, so SeqNo and DisplayOrder run 1, 2,
            // 3… with no gaps. Example: filled grid rows 0, 1 and 4 are stored as 1, 2 and 3.
            ApprovalMaster appData = new ApprovalMaster();
            // 承認処理Ｎｏ
            appData.ApprovalCode = m_ApprovalNo;
            // 部署コード
            appData.DepartmentCode = m_DepartmentCode;
            // 順
            appData.SeqNo = ++_Index;
            // 表示順
            appData.DisplayOrder = _Index;
            // 承認者コード
            appData.ApprovalPerson = CommonMotions.cnvInt(dgvGridData[(int)DispGridApproval.PersonCode, ii].Value);
            // 承認権限
            appData.ApprovalAuthority = 0;
            // A checked "最終" box is stored as ApprovalAuthority 1; otherwise 0. DispMentenanceData
            // reads it back the same way.
            if( (bool)dgvGridData[(int)DispGridApproval.Check, ii].Value)
            {
              appData.ApprovalAuthority = 1;
            }

            // 承認者経路データ（ApprovalMaster）にINSERTを行う。
            Boolean Ret = ioApproval.InsertAction(appData, false);
            if (Ret == false)
            {
              // Returns before commit, so this method does not commit the delete or any earlier
              // inserts.
              return false;
            }
          }
        }

        // Commit is reached only when every insert succeeded.
        ioApproval.commit();

        return true;
      }
      catch (Exception ex)
      {
        // エラー時
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
        return false;
      }
      finally
      {
        // Runs on success, failure and exception alike.
        ioApproval.close();
        ioApproval = null;
      }
    }

    #endregion

    #region 画面初期化

    /// <summary>
    /// ヘッダーにデータを表示
    /// </summary>
    private void SetHeaderData()
    {
      IOMDepartment ioDepartment = new IOMDepartment();

      try
      {
        // If this lookup throws, the catch logs it and the department label is left unfilled as
        // well.
        lblApprovalName.Text = ClsExcute.AppovalList[m_ApprovalNo];

        StringBuilder sbWhere = new StringBuilder();
        sbWhere.Append(ioDepartment.CreatePrimarykeyString(m_DepartmentCode));
        DepartmentMaster datadept = new DepartmentMaster();
        // Reads the department by its primary key into datadept.
        Boolean bIsExisit = ioDepartment.SelectAction(sbWhere.ToString(), ref datadept, true);
        
        // 戻り値の設定が出来ない場合、処理中断する
        if (!bIsExisit)
        {
          // If the department is not found, its label stays blank.
          return;
        }
        lblDepartmentName.Text = datadept.DepartmentString;

      }
      catch (Exception ex)
      {
        // エラー時
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
      }
      finally
      {
        ioDepartment.close();
        ioDepartment = null;
      }
    }

    /// <summary>
    /// マスター情報表示
    /// </summary>
    /// <returns>true:正常、false:エラー有り</returns>
    private Boolean InitDispGrid()
    {

      IOMPersonInCharge ioPersonInCharge = new IOMPersonInCharge();

      try
      {
        // The SELECT returns PersonCode, department name, person name and DisplayString (shown in
        // the 役職 column). It covers non-deleted persons only, ordered by employee class, then
        // department order, then person order.
        dgvMaster.Rows.Clear();

        StringBuilder sbWhere = new StringBuilder();
        sbWhere.Append("SELECT");
        sbWhere.Append("  A.PersonCode");
        sbWhere.Append(", B.DepartmentString");
        sbWhere.Append(", A.PersonName");
        sbWhere.Append(", A.DisplayString");
        sbWhere.Append(" FROM PersonInChargeMaster A, DepartmentMaster B");
        sbWhere.AppendFormat(" Where A.DeleteFlg = {0} And A.DepartmentCode = B.DepartmentCode", 0);
        sbWhere.Append(" Order By A.EmployeeClassFlg ASC, B.DisplayOrder ASC, A.DisplayOrder ASC");

        ArrayList iList = new ArrayList();
        Boolean Ret = ioPersonInCharge.ExecuteReader(sbWhere.ToString(), ref iList, true);
        if (Ret == false)
        {
          return false;
        }

        // The № column is numbered 1, 2, 3… in query order.
        int intGridRow = 1;
        foreach (Object[] objColumn in iList)
        {
          dgvMaster.Rows.Add(new object[]{
            intGridRow++,               
            objColumn[0],           
            objColumn[1],
            objColumn[2],
            objColumn[3]
          });
        }

        // Clears the selection in the approver grid, not the master grid.
        dgvGridData.ClearSelection();
        
        return true;
      }
      catch (Exception ex)
      {
        // エラー時
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
        return false;
      }
      finally
      {
        ioPersonInCharge.close();
        ioPersonInCharge = null;

        // 最低表示行数を表示する
        int _intlinecnt = CommonDefine.s_MaxInitLineCountMastamente - dgvGridData.Rows.Count;
        if( _intlinecnt > 0 )
        {
        dgvGridData.Rows.Add(_intlinecnt);
        }
      }
    }

    /// <summary>
    /// メンテナンスデータを表示する
    /// </summary>
    private void DispMentenanceData()
    {
      IOMApproval ioApproval = new IOMApproval();
      try
      {

        // The left joins keep route rows whose person or department is missing. Those columns come
        // back null and pass through cnvString.
        dgvGridData.Rows.Clear();

        // 承認経路情報を検索する
        StringBuilder sbWhere = new StringBuilder();

        sbWhere.Append("Select");
        sbWhere.Append(" A.ApprovalPerson,");
        sbWhere.Append(" B.DepartmentString,");
        sbWhere.Append(" C.PersonName,");
        sbWhere.Append(" C.DisplayString,");
        sbWhere.Append(" A.ApprovalAuthority");
        sbWhere.Append(" From");
        sbWhere.Append(" approvalmaster AS A");
        sbWhere.Append(" Left Join personinchargemaster AS C ON C.PersonCode = A.ApprovalPerson");
        sbWhere.Append(" Left Join departmentmaster AS B ON B.DepartmentCode = C.DepartmentCode");         
        sbWhere.AppendFormat(" Where A.ApprovalCode = {0}", m_ApprovalNo);
        sbWhere.AppendFormat(" And A.DepartmentCode = {0}", m_DepartmentCode);
        sbWhere.Append(" Order By A.DisplayOrder Asc");

        ArrayList iList = new ArrayList();
        Boolean Ret = ioApproval.ExecuteReader(sbWhere.ToString(), ref iList, true);
        if (!Ret)
        {
          return;
        }
        
        // 明細行数が 0の場合、空行を追加
        if (iList.Count == 0)
        {
          // With no stored route, the grid shows only the minimum number of blank rows.
          dgvGridData.Rows.Add(CommonDefine.s_MaxInitLineCountMastamente);
          return;
        }

        int _Index = 1;

        int _PersonCode = 0;
        string _PersonName = String.Empty;
        string _DisplayString = String.Empty;
        string _DepartmentString = String.Empty;
        Boolean _Authority = false;

        // 検索情報を表示する
        foreach (Object[] objColumn in iList)
        {
          _PersonCode = CommonMotions.cnvInt(objColumn[0]);
          _DepartmentString = CommonMotions.cnvString(objColumn[1]);
          _PersonName = CommonMotions.cnvString(objColumn[2]);
          _DisplayString = CommonMotions.cnvString(objColumn[3]);
          int _flg = CommonMotions.cnvInt(objColumn[4]);

          _Authority = false;
          // ApprovalAuthority 1 becomes a checked "最終" box; any other value leaves it unchecked.
          if (_flg == 1)
          {
            _Authority = true;
          }

          dgvGridData.Rows.Add(new object[]{
          _Index++,               
          _PersonCode,
          _DepartmentString,
          _PersonName,
          _DisplayString,
          _Authority
          });
        }

        // 最低表示行数を表示する
        if( dgvGridData.Rows.Count <= CommonDefine.s_MaxInitLineCountMastamente)
        {
          // Pads with blank rows up to the minimum. Example: minimum 10 and 3 approvers gives 7
          // blank rows. Above the minimum, nothing is added.
          int _intreadcnt = CommonDefine.s_MaxInitLineCountMastamente - dgvGridData.Rows.Count;
          if (_intreadcnt != 0)
          {
            dgvGridData.Rows.Add(_intreadcnt);
          }
        }

        if (m_EditLock)
        {
          ExecReadOnly();
        }

        // Load clears this flag again after InitDispGrid.
        m_bChengeAns = false;

      }
      catch(Exception ex)
      {
        // エラー時
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
      }
      finally
      {
        ioApproval.close();
        ioApproval = null;
      }              
    }

    #endregion

    #region メソッド

    /// <summary>
    /// マスター情報表示データを一覧へ転送する
    /// <param name="none">なし</param>
    /// <returns>なし</returns>
    /// </summary>
    private void MasterToDataDrid()
    {
      try
      {
        // With no current master row, the exception is caught and logged.
        int intRow = dgvMaster.CurrentRow.Index;

        int intPersonInChargeCode = CommonMotions.cnvInt(dgvMaster[(int)(DispGridMaster.PersonCode), intRow].Value);
        // A code that converts to 0 is treated as "no person" and ignored.
        if (intPersonInChargeCode == 0)
        {
          return;
        }

        // 同じデータが表示されていないかを確認する
        int iStart = -1;
        DataGridViewEX dgv = dgvGridData;

        // Returns at once if the person is already an approver. Otherwise iStart ends as the index
        // of the last filled row.
        for (int ii = 0; ii < dgv.RowCount; ii++)
        {
          if (!CommonMotions.chkObjectIsNull(dgv[(int)DispGridApproval.PersonCode, ii].Value))
          {
            if (intPersonInChargeCode == CommonMotions.cnvInt(dgv[(int)DispGridApproval.PersonCode, ii].Value))
            {
              return;
            }
            iStart = ii;
          }
        }

        // 一覧に存在しない場合、一行追加する
        object[] data ={
              1,
              dgvMaster[(int)(DispGridMaster.PersonCode), intRow].Value,
              dgvMaster[(int)(DispGridMaster.Department), intRow].Value,
              dgvMaster[(int)(DispGridMaster.PersonName), intRow].Value,
              dgvMaster[(int)(DispGridMaster.JobPosision), intRow].Value,
              false
            };

        // With no approvers yet, the grid is rebuilt as the new row followed by the minimum number
        // of blank rows.
        if (iStart < 0)
        {
          dgv.Rows.Clear();
          dgv.Rows.Add(data);
          dgv.Rows.Add(CommonDefine.s_MaxInitLineCountMastamente);
        }
        else
        {
          // The person is added after the last approver, so the grid grows by one row and the
          // blank rows shift down. The placeholder 1 is then overwritten by renumbering. Example:
          // approvers in rows 0 and 1 become 1, 2, 3.
          dgv.Rows.Insert(iStart + 1, data);
          int _index = 0;
          for (int ii = 0; ii < dgv.RowCount; ii++)
          {
            if (!CommonMotions.chkObjectIsNull(dgv[(int)DispGridApproval.PersonCode, ii].Value))
            {
              dgv[(int)DispGridApproval.DisplayOrder, ii].Value = ++_index;
            }
          }
        }

        m_bChengeAns = true;
      }
      catch (Exception ex)
      {
        // エラー時
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
      }
    }

    /// <summary>
    /// 承認者データ抹消（行削除）
    /// <param name="none">なし</param>
    /// <returns>なし</returns>
    /// </summary>
    private void GridDataDelete()
    {
      try
      {
        DataGridViewEX dgv = dgvGridData;
        // The current row is removed even if it is a blank padding row. Removed rows are not
        // replaced with new padding.
        int intRow = dgv.CurrentRow.Index;

        // This method does not set m_bChengeAns itself. The renumbering writes cell values, which
        // raise CellValueChanged.
        dgv.Rows.RemoveAt(intRow);
        int _index = 0;
        for (int ii = 0; ii < dgv.RowCount; ii++)
        {
          if (!CommonMotions.chkObjectIsNull(dgv[(int)DispGridApproval.PersonCode, ii].Value))
          {
            dgv[(int)DispGridApproval.DisplayOrder, ii].Value = ++_index;
          }
        }

      }
      catch (Exception ex)
      {
        // エラー時
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
      }
    }

    /// <summary>
    /// 画面制御【参照のみ】
    /// </summary>
    private void ExecReadOnly()
    {
      try
      {
        // Only the approver grid stays visible, read-only, with the End and Help buttons. The
        // master list and every editing button are hidden.
        dgvGridData.ReadOnly = true;
        dgvMaster.Visible = false;
        btnDataEntry.Visible = false;
        btnDataDelete.Visible = false;
        btnDataSelect.Visible = false;
        btnDataUnSelect.Visible = false;
        btnDispDown.Visible = false;
        btnDispUp.Visible = false;
      }
      catch (Exception ex)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
      }
    }

    /// <summary>
    /// 詳細画面の矢印処理
    /// </summary>
    private void DrowArrowLine()
    {
      try
      {
        // イメージの作成
        Bitmap bmp = new Bitmap(pictureBox1.Width, pictureBox1.Height);
        // The bitmap matches pictureBox1 (50×175). A 20-pixel gold line runs down its centre, and
        // its arrow cap sits at the start point, y=0, the top.
        Graphics g = Graphics.FromImage(bmp);

        // ペンの作成
        Pen p = new Pen(Color.Gold, 20);

        // 線の描画
        p.StartCap = LineCap.ArrowAnchor;
        g.DrawLine(p, 25, 0, 25, 180);

        // The pen and the Graphics are disposed here. The bitmap is kept because pictureBox1
        // displays it.
        p.Dispose();

        // 破棄
        g.Dispose();

        // 表示
        pictureBox1.Image = bmp;

      }
      catch (Exception ex)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
      }
    }

    /// <summary>
    /// ヘルプボタンクリック時イベント
    /// <param name="sender">オブジェクト情報</param>
    /// <param name="e">クリックイベント情報</param>
    /// </summary>
    private void btnHelp_Click(object sender, EventArgs e)
    {
      // Only one help window is open at a time. While helpfrm is not null, clicks do nothing.
      try
      {
        // ヘルプ画面が開いていない場合
        if (helpfrm == null)
        {
          // ヘルプフォームの設定
          helpfrm = new FrmHelp();
          // FrmHelp_FormClosed sets helpfrm back to null, which lets the next click open a fresh
          // help window.
          helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);

          // プロセス番号の設定
          helpfrm.ProcessNo = 119;

          // ヘルプ画面オープン
          helpfrm.Show(this);
        }
      }
      catch (Exception ex)
      {
        // A help form that was only partly set up is disposed so the next click can try again.
        logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
        // ヘルプ情報が存在する場合
        if (helpfrm != null)
        {
          // マニュアル用フォームの明示的な開放
          helpfrm.Dispose();
          helpfrm = null;
        }
      }
    }

    /// <summary>
    /// ヘルプフォームクローズ時イベント
    /// <param name="sender">オブジェクト情報</param>
    /// <param name="e">クローズイベント情報</param>
    /// </summary>
    private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
    {
      try
      {
        helpfrm.Dispose();
        helpfrm = null;
        System.GC.Collect();
        // Returns focus to this form after the help window closes.
        this.Activate();
      }
      catch (Exception ex)
      {
        logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
      }
    }

    #endregion
  }
}
