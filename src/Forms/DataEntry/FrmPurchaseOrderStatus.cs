/*
 * Lists purchase orders for one business period, grouped by construction and order number, each
 * with its print, mailing, return and return-check dates. Load fills the period spinner and the
 * department and person combo boxes, sets control visibility from the login user's security range,
 * restores saved filters from the current process slot, and then loads the grid. DataDisplay gets
 * its query from CreateInitSQL, which appends department, person and security filters.
 * SetToGridData then writes one title row per construction and order number, followed by one
 * detail row per purchase order. Double-clicking a row saves the screen state and queues the next
 * process, and m_CloseingProcessOff decides whether closing calls ClsExcute.BackProcess.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
  public partial class FrmPurchaseOrderStatus : Form
  {
    #region 共通変数宣言
    private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    #endregion 共通変数宣言

    #region 列挙型定義
    /// <summary>
    /// Each value is a grid cell index, so the order must match the column order passed to
    /// dgvMaster.Columns.AddRange in InitializeComponent. The twelve values map to Column1,
    /// Column10, Column6, Column4, Column12, Column7, Column2, Column8, Column5, Column9, Column11
    /// and Column13, in that order.
    /// </summary>
    enum DispColumn
    {
      No,                 //No
      ConstructionDepartment,  //工事部署
      ConstructionPerson,  //担当者
      ConstructionName,   //工事名称
      PrintOut,           //印刷済
      Status,             //施工状態
      ConstructionCode,   //工事コード
      PrintOutDate,       //発給日
      MailingDate,        //郵送日
      ReturnDate,         //返送日
      ReturnCheckDate,    //返送確認日
      OrderNo,            //受付番号
    }
    /// <summary>
    /// Each value is an index into a result row from CreateInitSQL, so the order must match that
    /// SELECT list: A.CONSTRUCTIONCODE, B.DETAILSTRING, A.CONSTRUCTIONSTATUSFLG, the six C or D
    /// columns, the four formatted dates, A1.ORDERNO, A13.CompanyCode and A13.CompanyName. The
    /// ORDER BY clause also uses these values plus one as 1-based column positions.
    /// </summary>
    enum GetData
    {
      CONSTRUCTIONCODE,     //工事コード
      CONSTRUCTIONNAME,     //工事名称
      CONSTRUCTIONSTATUSFLG,      //工事状態フラグ
      CONSTCODE,            //担当者コード
      CONSTNAME,            //担当者名称
      CONSTDEPCODE,         //部署コード
      CONSTDEPNAME,         //部署名称
      CONSTMANDISPORDER,      //担当者表示順
      CONSTDEPDISPORDER,      //部署表示順
      PRINTOUTDATE,         //発給日
      PURCHASEORDERMAILINGDATE,   //郵送日
      PURCHASEORDERRETURNDATE,    //返送日
      PURCHASEORDERRETURNCHECKDATE,//返送確認日
      ORDERNO,          //受付番号
      CompanyCode,        //協力会社コード
      CompanyName         //協力会社名
    }
    #endregion 列挙型定義

    /* メンバー変数 */
    private int m_ExecuteFlg;           //起動フラグ
    private bool m_DataAddtionButton;       //データ追加ボタン
    /// <summary>
    /// When true, FormClosing skips ClsExcute.BackProcess. It is set just before Close() once a
    /// next process has been queued, and cleared by the end button.
    /// </summary>
    private bool m_CloseingProcessOff;    // フォームクローズボタン機能停止

    /// <summary>
    /// Column widths captured in InitDisplayStyle, indexed by column index.
    /// CellSizeChangesWhenChangingScreenSize always builds new widths from these, so repeated
    /// resizes never accumulate.
    /// </summary>
    private int[] m_CellSize;
    private int m_FormWidthSize;

    /// <summary>
    /// Grid width at load time, used as the baseline when computing the extra width per column on
    /// maximize.
    /// </summary>
    private int m_GridWidthSize;

    /// <summary>
    /// The one open help window. It stays non-null while the window is open, so further help clicks
    /// do nothing until FrmHelp_FormClosed clears it.
    /// </summary>
    private FrmHelp helpfrm;

    #region プロパティ
    /// <summary>
    /// 起動フラグ
    /// </summary>
    public int ExecuteFlg
    {
      get { return m_ExecuteFlg; }
      set { m_ExecuteFlg = value; }
    }
    /// <summary>
    /// データ追加ボタン
    /// </summary>
    public bool DataAddtionButton
    {
      get { return m_DataAddtionButton; }
      set { m_DataAddtionButton = value; }
    }
    #endregion プロパティ

    #region コンストラクタ
    public FrmPurchaseOrderStatus()
    {
      InitializeComponent();
    }
    #endregion コンストラクタ

    #region ボタンイベント
    /// <summary>
    /// 終了ボタンイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnEnd_Click(object sender, EventArgs e)
    {
      // Clearing the flag makes FormClosing call ClsExcute.BackProcess, which is the path taken
      // when the user ends this screen.
      m_CloseingProcessOff = false;
      Close();
    }
    /// <summary>
    /// 最新状態に更新
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnDataUpDate_Click(object sender, EventArgs e)
    {
      // Re-runs the query with the current period, department, person and radio button choice. The
      // grid is cleared before reading.
      DataDisplay();
    }
    #endregion ボタンイベント
    #region フォームイベント
    ~FrmPurchaseOrderStatus()
    {
      try
      {
        GC.Collect();
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
      }
    }
    private void FrmPurchaseOrderStatus_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Closes that follow ClsExcute.NextProcess (double-click or data copy) have set the flag, so
      // BackProcess runs only on a plain close.
      if (m_CloseingProcessOff == true)
        return;

      ClsExcute.BackProcess();
    }

    /// <summary>
    /// 注文書発給状況フォームロード
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FrmPurchaseOrderStatus_Load(object sender, EventArgs e)
    {
      // The order matters. The period comes first because the department and person queries read
      // numUDConstPro.Value, and the person list depends on the department selection.
      // InitDisplayStyle checks radioButton2 before InitDepPersonCode may override it.
      // SetControlEvent comes last so the ValueChanged and CheckedChanged handlers are not
      // attached while the initial values are being set.
      SetInitnumUDConstPro();
      //部署一覧作成
      SetcmbDepartment();

      //社員リスト作成
      SetcmbPersons();

      // コンボボックス表示設定
      InitCombBox();

      // 画面初期設定
      InitDisplayStyle();

      // Runs after the combo boxes have been built and the default radio button has been set, so
      // saved selections or the login user's defaults are applied on top of them.
      InitDepPersonCode();

      // データコントロール設定実施
      InitDataLoad();

      // コントロールイベント設定
      SetControlEvent();
    }
    private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // A RowIndex of -1 means the column header was double-clicked.
      if (e.RowIndex < 0)
        return;
      if (dgvMaster.RowCount == 0)
        return;
      // Separator rows added by SetConstrTitle have every cell null, so they are skipped here. The
      // checks read CurrentRow rather than e.RowIndex; with FullRowSelect and MultiSelect off, a
      // double-click normally makes the clicked row current.
      if (CommonMotions.chkCellBlank(dgvMaster.CurrentRow.Cells[(int)DispColumn.ConstructionName].Value))
        return;

      // The hidden construction code cell holds the hyphenated string from
      // cnvStringCodeFromInt(code, "-", 8), and cnvIntFromStringCode with the same separator turns
      // it back into an int.
      SubProcessExecute(CommonMotions.cnvIntFromStringCode(dgvMaster.CurrentRow.Cells[(int)DispColumn.ConstructionCode].Value.ToString(), "-"));
    }
    /// <summary>
    /// フォームキー下げ（エンターキーで次項目へフォーカス移動）
    /// </summary>
    /// <param name="sender">イベントを起こしたオブジェクト</param>
    /// <param name="e">イベント引数</param>
    private void FrmConstructionBaseInfoList_KeyDown(object sender, KeyEventArgs e)
    {
      // Enter moves focus forward like Tab, and Shift+Enter moves it backward. This works because
      // KeyPreview is set, which lets the form see keys before the focused control. Enter with Alt
      // or Ctrl is passed through unchanged.
      if ((e.KeyCode == Keys.Return) && (!e.Alt) && (!e.Control))
      {
        ProcessTabKey(!e.Shift);
        e.Handled = true;
        // Suppressing the key press stops the focused control from also handling the Enter key.
        e.SuppressKeyPress = true;
      }
    }
    /// <summary>
    /// データコピー
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnDataCopy_Click(object sender, EventArgs e)
    {
      // Queues process number 8 with a single int execution value of 0. Setting the flag before
      // Close() makes FormClosing skip BackProcess.
      const int exeFlg = 8;
      var id = ClsExcute.NextProcess(exeFlg);
      ClsExcute.ProcControlPara[id].IntExecParameter.Add(0);
      m_CloseingProcessOff = true;
      Close();
    }
    private void numUDConstPro_ValueChanged(object sender, EventArgs e)
    {
      // Departments are rebuilt for the new period first, because the person list is then filtered
      // by the department that remains selected.
      SetcmbDepartment();
      SetcmbPersons();
      DataDisplay();
    }

    private void cmbDepartment_TextChanged(object sender, EventArgs e)
    {
      // A department change narrows the person list before the grid is reloaded with both filters.
      SetcmbPersons();
      DataDisplay();
    }

    private void cmbConstructionPerson_TextChanged(object sender, EventArgs e)
    {
      // May set the department from the chosen person's own department. A false result (query
      // failure or no department row) skips the reload, leaving the previous grid in place.
      var chk = SetPerosonToDepartment();
      if (!chk)
        return;
      DataDisplay();
    }

    private void FrmPurchaseOrderStatus_SizeChanged(object sender, EventArgs e)
    {
      // Minimized windows keep their column widths. Maximized spreads the extra grid width over
      // the visible columns, and Normal restores the widths captured at load.
      if (WindowState == FormWindowState.Minimized)
        return;
      if (WindowState == FormWindowState.Maximized)
      {
        CellSizeChangesWhenChangingScreenSize(false);
        return;
      }
      if (WindowState == FormWindowState.Normal)
      {
        CellSizeChangesWhenChangingScreenSize(true);
      }
    }

    /// <summary>
    /// Only radioButton1 is subscribed. Both radio buttons sit in groupBox1, so checking either one
    /// changes radioButton1.Checked and this handler runs once per switch.
    /// </summary>
    private void radioButton_CheckedChanged(object sender, EventArgs e)
    {
      DataDisplay();
    }

    /// <summary>
    /// ヘルプボタン押した
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnHelp_Click(object sender, EventArgs e)
    {
      try
      {
        // Only one help form is opened at a time. FrmHelp_FormClosed resets the field so the
        // button works again.
        if (helpfrm != null) return;
        helpfrm = new FrmHelp();
        helpfrm.FormClosed += FrmHelp_FormClosed;
        // Passes process number 19 to the help form.
        helpfrm.ProcessNo = 19;
        helpfrm.Show(this);
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
        helpfrm.Dispose();
        helpfrm = null;
      }
    }
    private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
    {
      try
      {
        // Releases the closed help form and clears the field so btnHelp_Click can open a new one.
        // Focus then returns to this form.
        helpfrm.Dispose();
        helpfrm = null;
        GC.Collect();
        Activate();
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
      }
    }
    #endregion フォームイベント

    #region 注文書発給状況 初期設定
    /// <summary>
    /// コントロールにイベントを設定する
    /// </summary>
    private void SetControlEvent()
    {
      try
      {
        // 営業期
        numUDConstPro.ValueChanged += numUDConstPro_ValueChanged;
        // 所属・工事
        radioButton1.CheckedChanged += radioButton_CheckedChanged;
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
      }
    }
    /// <summary>
    /// ボタン選択時処理設定
    /// </summary>
    /// <param name="para_ConstructionCode"></param>
    private void SubProcessExecute(int para_ConstructionCode = 0)
    {
      // Saves the screen state into the current process slot and queues the next process, so this
      // form can be rebuilt later by InitDepPersonCode and InitDataLoad. The finally block always
      // closes the form with m_CloseingProcessOff set, even when saving fails.
      var io = new IOConstructionBaseInfo();
      try
      {
        var dgv = dgvMaster;
        //----------------------------------------------
        int id = ClsExcute.GetNowProcessPoint();
        // The slot is cleared first so the fixed positions below start at index 0.
        // InitDepPersonCode and InitDataLoad read them back by those same positions.
        ClsExcute.ClearSaveParameter(id);
        ClsExcute.ProcControlPara[id].StringSaveParameter.Add(numUDConstPro.Value.ToString());
        // A bool entry is added only when radioButton2 is checked. On restore, an empty
        // BoolSaveParameter list therefore leaves the radio buttons as InitDisplayStyle set them.
        if (radioButton2.Checked)
        {
          ClsExcute.ProcControlPara[id].BoolSaveParameter.Add(radioButton2.Checked);
        }
        // The int positions are 0 for department, 1 for person, 2 for the first displayed row and
        // 3 for the current row. Positions 4 and 5 hold the sort column and sort order, and exist
        // only when the grid is sorted.
        ClsExcute.ProcControlPara[id].IntSaveParameter.Add(CommonMotions.cnvInt(cmbDepartment.SelectedValue));
        ClsExcute.ProcControlPara[id].IntSaveParameter.Add(CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue));
        ClsExcute.ProcControlPara[id].IntSaveParameter.Add(dgv.FirstDisplayedScrollingRowIndex);
        var currentRowIndex = dgv.CurrentRow.Index;
        ClsExcute.ProcControlPara[id].IntSaveParameter.Add(currentRowIndex);
        if (dgv.SortedColumn != null)
        {
          ClsExcute.ProcControlPara[id].IntSaveParameter.Add(dgv.SortedColumn.Index);
          ClsExcute.ProcControlPara[id].IntSaveParameter.Add((int)dgv.SortOrder);
        }

        int no = m_ExecuteFlg;
        // Process 10 is used only when the login user has permission for it. Otherwise the next
        // process becomes 9.
        if (no == 10)
        {
          int pos = 0;
          if (!ClsSecurityPermission.GetExecutePermission(no, ref pos))
          {
            no = 9;
          }
        }
        // NextProcess returns the index of the new slot, and its execution values are the
        // construction code, the order number and true, in that order.
        id = ClsExcute.NextProcess(no);
        ClsExcute.ProcControlPara[id].IntExecParameter.Add(para_ConstructionCode);
        // The order number comes from the hidden OrderNo cell of the current row. On a title row
        // this is the group's order number, and on a detail row it is copied from that row's
        // record.
        ClsExcute.ProcControlPara[id].IntExecParameter.Add(CommonMotions.cnvInt(dgv.Rows[currentRowIndex].Cells[(int)DispColumn.OrderNo].Value));
        ClsExcute.ProcControlPara[id].BoolExecParameter.Add(true);

      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
      }
      finally
      {
        io.close();
        io = null;

        // The flag must be set before Close() so FormClosing does not call BackProcess after the
        // next process has been queued.
        m_CloseingProcessOff = true;
        Close();
      }
    }

    /// <summary>
    /// セキュリティ範囲による抽出条件
    /// </summary>
    /// <param name="strSQL"></param>
    private void CreateSecuritySQL(ref StringBuilder strSQL)
    {
      // Appends extra WHERE conditions based on the login user's security range. The administrator
      // and the company range add nothing. The status keys are looked up by their labels; First
      // throws if a label is missing, and the catch then logs before anything from that branch has
      // been appended.
      try
      {
        // 会社
        const int intSecurityRangeCompany = 0;
        // 部署
        const int intSecurityRangeDepartment = 1;
        const int intSecurityRangeSection = 2;
        // 本人
        const int intSecurityRangePerson = 3;

        if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode)
          return;

        if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[intSecurityRangeCompany].Key)
          return;

        if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[intSecurityRangeDepartment].Key
          || CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[intSecurityRangeSection].Key)
        {
          //「見積提出」以降
          int intEstimatesForm = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;

          // 「部署引継」
          int intTransferDepartment = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("部署引継")).Key;

          // Department or section range: the user sees rows where they are the sales person or
          // belong to the sales department. They also see rows at or past "見積提出" where they, or
          // one of their departments, hold the construction, sub or instructor role. Rows at or
          // past that status with no construction person are shown too, as are "部署引継" rows
          // transferred to the user's department.
          strSQL.Append(" And (");
          strSQL.AppendFormat("(A.SalesPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
          strSQL.Append("    Or A.SalesDepCode IN(SELECT A1.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A1");
          strSQL.AppendFormat("                   WHERE A1.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
          //    または
          strSQL.AppendFormat(" Or (A.ConstructionStatusFlg >= {0}", intEstimatesForm);
          strSQL.Append(" And (");
          strSQL.AppendFormat("(A.ConstructionPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
          strSQL.Append("    Or A.ConstrDepCode IN(SELECT A2.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A2");
          strSQL.AppendFormat("                    WHERE A2.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
          strSQL.AppendFormat(" Or (A.CONSTRSUBPERSONCODE = {0}", CommonMotions.LoginUserData.PersonCode);
          strSQL.Append("        Or A.ConstrSubDepCode IN(SELECT A3.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A3");
          strSQL.AppendFormat("                          WHERE A3.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
          strSQL.AppendFormat(" Or (A.ConstructionInstructor = {0}", CommonMotions.LoginUserData.PersonCode);
          strSQL.Append("        Or A.ConstrInstrDepCode IN(SELECT A4.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A4");
          strSQL.AppendFormat("                          WHERE A4.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
          // Closes the inner "And (" and the "Or (ConstructionStatusFlg >= ..." group. The final
          // "))" after TransferConstruction closes the last Or group and the opening " And (".
          strSQL.Append("))");
          //    または
          strSQL.AppendFormat(" Or (A.ConstructionStatusFlg >= {0} And A.ConstructionPersonCode = 0)", intEstimatesForm);
          //    または
          strSQL.AppendFormat(" Or (A.ConstructionStatusFlg = {0}", intTransferDepartment);
          //    かつ
          strSQL.AppendFormat(" And A.TransferConstruction = {0}))", CommonMotions.LoginUserData.DepartmentCode);
        }
        else
          if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[intSecurityRangePerson].Key)
          {
            int intIssuanceRequestNotFormMenue = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;

            // Person range: only the user's own sales rows, or rows strictly past "見積提出" where the
            // user is the construction person, the sub person or the instructor. Department
            // membership is not considered here.
            strSQL.AppendFormat(" And (A.SalesPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
            strSQL.AppendFormat(" Or (A.ConstructionStatusFlg > {0}", intIssuanceRequestNotFormMenue);
            strSQL.AppendFormat(" And (A.ConstructionPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
            strSQL.AppendFormat(" Or A.CONSTRSUBPERSONCODE = {0}", CommonMotions.LoginUserData.PersonCode);
            strSQL.AppendFormat(" Or A.ConstructionInstructor = {0})))", CommonMotions.LoginUserData.PersonCode);
          }
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", excep.Message, strSQL);
      }
    }

    /// <summary>
    /// Builds the person filter. It returns an empty string when no person is selected, or when the
    /// radio buttons are hidden, which is what DispAllCombBoxControl(false) does for the person
    /// range.
    /// </summary>
    private string GetPersonString()
    {
      try
      {
        var ret = string.Empty;
        var theCode = GetConstructionPersonCode();
        if (theCode == 0)
        {
          return ret;
        }
        if (radioButton1.Visible)
        {
          // radioButton1 (営業) matches on the sales person. Otherwise a row matches when the person
          // holds any of the three construction roles.
          if (radioButton1.Checked)
          {
            ret = $" AND A.SalesPersonCode = {theCode}";
          }
          else
          {
            ret = $" AND (A.ConstructionPersonCode = {theCode} OR A.ConstrSubPersonCode = {theCode} OR A.ConstructionInstructor = {theCode})";
          }
        }
        return ret;
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
        return string.Empty;
      }
    }

    /// <summary>
    /// Builds the department filter from the code returned by GetDepartmentCode. A code of 0,
    /// whether from a blank selection or the employee rule, adds no condition. The combo text is
    /// escaped with MySqlHelper.EscapeString before being put inside quotes, and both code and name
    /// must match.
    /// </summary>
    private string GetDepartmentString()
    {
      try
      {
        var ret = new StringBuilder();
        var deptCode = GetDepartmentCode();
        if (deptCode == 0)
        {
          return ret.ToString();
        }
        var deptName = MySqlHelper.EscapeString(cmbDepartment.Text);
        var code = GetConstructionPersonCode();
        var flg = false;
        if (code != 0)
        {
          flg = true;
        }
        // With a person also chosen and the department combo visible, only the side picked by the
        // radio button is matched: C for 営業, D otherwise.
        if (flg && cmbDepartment.Visible)
        {
          if (radioButton1.Checked)
          {
            ret.AppendFormat(
              " AND (C.DEPARTMENTCODE = {0} And C.DEPARTMENTNAME = '{1}')",
              deptCode,
              deptName);
          }
          else
          {
            ret.AppendFormat(
              " AND (D.DEPARTMENTCODE = {0} And D.DEPARTMENTNAME = '{1}')",
              deptCode,
              deptName);
          }
        }
        else
        {
          // Otherwise either side may match. For example, department 5 named X with no person
          // gives " AND ((C.DEPARTMENTCODE = 5 And C.DEPARTMENTNAME = 'X') OR (D.DEPARTMENTCODE =
          // 5 And D.DEPARTMENTNAME = 'X'))".
          ret.AppendFormat(
            " AND ((C.DEPARTMENTCODE = {0} And C.DEPARTMENTNAME = '{1}')",
            deptCode,
            deptName);
          ret.AppendFormat(
            " OR (D.DEPARTMENTCODE = {0} And D.DEPARTMENTNAME = '{1}'))",
            deptCode,
            deptName);
        }
        return ret.ToString();
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
        return string.Empty;
      }
    }

    private void CreateInitSQL(ref StringBuilder strSQL)
    {
      try
      {
        // The approval code is found by its label "注文書承認" in ClsExcute.AppovalList. Only approval
        // rows with this code, SeqNo 1 and status 2 are kept.
        int appoval = ClsExcute.AppovalList.First(

          x => x.Value.Equals("注文書承認")).Key;

        // The security conditions are built in a separate builder and appended near the end, after
        // the department and person filters.
        var sbSecut = new StringBuilder();
        CreateSecuritySQL(ref sbSecut);

        // 注文書発給状態
        var sb = new StringBuilder();
        sb.Append("SELECT A.CONSTRUCTIONCODE,");
        sb.Append(" B.DETAILSTRING,");
        sb.Append(" A.CONSTRUCTIONSTATUSFLG,");

        // The person, department and display order columns come from C when 営業 is checked and from
        // D otherwise. Either way they fill the same six GetData positions.
        if (radioButton1.Checked)
        {
          sb.Append(" C.PERSONCODE,");
          sb.Append(" C.PERSONNAME,");
          sb.Append(" C.DEPARTMENTCODE,");
          sb.Append(" C.DEPARTMENTNAME,");
          sb.Append(" C.MANDISPORDER,");
          sb.Append(" C.DEPDISPORDER,");

        }
        else
        {
          sb.Append(" D.PERSONCODE,");
          sb.Append(" D.PERSONNAME,");
          sb.Append(" D.DEPARTMENTCODE,");
          sb.Append(" D.DEPARTMENTNAME,");
          sb.Append(" D.MANDISPORDER,");
          sb.Append(" D.DEPDISPORDER,");
        }

        sb.Append(" DATE_FORMAT(A2.PRINTOUTDATE, '%Y/%m/%d') AS PDate,");
        sb.Append(" DATE_FORMAT(A12.SendDate, '%Y/%m/%d') AS MDate,");
        sb.Append(" DATE_FORMAT(A12.ReturnDate, '%Y/%m/%d') AS RDate,");
        sb.Append(" DATE_FORMAT(A12.ReturnCheckDate, '%Y/%m/%d') AS RCDate,");
        sb.Append(" A1.ORDERNO,");
        sb.Append(" A13.CompanyCode,");
        sb.Append(" A13.CompanyName");
        sb.Append(" FROM CONSTRUCTIONBASEINFO A");
        // C and D are per-construction derived tables. They differ in the detail number used for
        // the department name: 101 for C and 102 for D. A missing display order defaults to 99999
        // so it sorts after real entries, and a missing department code becomes 0.
        sb.Append(" LEFT JOIN (SELECT");
        sb.Append("            CA.CONSTRUCTIONCODE");
        sb.Append("          , CA.CONSTRUCTIONPERSONCODE PERSONCODE");
        sb.Append("          , CB.PERSONNAME PERSONNAME");
        sb.Append("          , ifnull(CA.ConstrDepCode, 0) As DEPARTMENTCODE");
        sb.Append("          , ifnull(CD.DetailString, '') As DEPARTMENTNAME");
        sb.Append("          , ifnull(CB.DISPLAYORDER, 99999) As MANDISPORDER");
        sb.Append("          , ifnull(CC.DISPLAYORDER, 99999) As DEPDISPORDER");
        sb.Append("          FROM CONSTRUCTIONBASEINFO CA");
        sb.Append("          LEFT JOIN PERSONINCHARGEMASTER CB");
        sb.Append("               ON CA.CONSTRUCTIONPERSONCODE = CB.PERSONCODE");
        sb.Append("          LEFT JOIN DEPARTMENTMASTER CC");
        sb.Append("               ON CA.ConstrDepCode = CC.DEPARTMENTCODE");
        sb.Append("          LEFT JOIN constructionbaseinfodetail As CD");
        sb.Append("               ON CD.ConstructionCode = CA.ConstructionCode");
        sb.AppendFormat("         And CD.DetailNo = {0}) AS C", 101);
        sb.Append(" ON A.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE");

        sb.Append(" LEFT JOIN (SELECT");
        sb.Append("            DA.CONSTRUCTIONCODE");
        sb.Append("          , DA.CONSTRUCTIONPERSONCODE PERSONCODE");
        sb.Append("          , DB.PERSONNAME PERSONNAME");
        sb.Append("          , ifnull(DA.ConstrDepCode, 0) As DEPARTMENTCODE");
        sb.Append("          , ifnull(DD.DetailString, '') As DEPARTMENTNAME");
        sb.Append("          , ifnull(DB.DISPLAYORDER, 99999) As MANDISPORDER");
        sb.Append("          , ifnull(DC.DISPLAYORDER, 99999) As DEPDISPORDER");
        sb.Append("          FROM CONSTRUCTIONBASEINFO DA");
        sb.Append("          LEFT JOIN PERSONINCHARGEMASTER DB");
        sb.Append("               ON DA.CONSTRUCTIONPERSONCODE = DB.PERSONCODE");
        sb.Append("          LEFT JOIN DEPARTMENTMASTER DC");
        sb.Append("               ON DA.ConstrDepCode = DC.DEPARTMENTCODE");
        sb.Append("          LEFT JOIN constructionbaseinfodetail As DD");
        sb.Append("               ON DD.ConstructionCode = DA.ConstructionCode");
        sb.AppendFormat("         And DD.DetailNo = {0}) AS D", 102);
        sb.Append(" ON A.CONSTRUCTIONCODE = D.CONSTRUCTIONCODE");

        // B supplies the construction name (detail number 2 below). A1 to A12 link each approval
        // detail line to its purchase order date record, and A2 with A13 supply the purchase order
        // and its subcontractor.
        sb.Append(", CONSTRUCTIONBASEINFODETAIL B");
        sb.Append(", PROCESSAPPROVAL A1");
        sb.Append(" LEFT JOIN ProcessApprovalDetail AS A11");
        sb.Append("       ON A11.ConstructionCode = A1.ConstructionCode");
        sb.Append("       AND A11.ApprovalCode = A1.ApprovalCode");
        sb.Append("       AND A11.OrderNo = A1.OrderNo");
        sb.Append(" LEFT JOIN PurchaseOrderDate AS A12");
        sb.Append("       ON A12.ConstructionCode = A11.ConstructionCode");
        sb.Append("       AND A12.SeqNo = A11.LinkCode");
        sb.Append(", PURCHASEORDER A2");
        sb.Append(" LEFT JOIN subcontractormaster AS A13");
        sb.Append("       ON A13.CompanyCode = A2.CompanyCode");

        // The period filter compares against CONSTRUCTIONPERIOD or ConstructionYear depending on
        // CommonMotions.BasePeriodYear().
        if (CommonMotions.BasePeriodYear())
        {
          sb.Append(" WHERE A.CONSTRUCTIONPERIOD = {0}");
        }
        else
        {
          sb.Append(" WHERE A.ConstructionYear = {0}");
        }
        sb.Append(" AND A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
        sb.Append(" AND B.DETAILNO = {1}");

        // Only this part is passed through AppendFormat. {0} becomes the spinner value and {1}
        // becomes 2; for period 45 that gives "WHERE A.CONSTRUCTIONPERIOD = 45 ... AND B.DETAILNO
        // = 2". Everything after it, including the escaped department name, is appended without
        // formatting, so braces in that text are never treated as placeholders.
        strSQL.AppendFormat(sb.ToString(), numUDConstPro.Value, 2);
        strSQL.Append(" And (A.ConstructionCode = A1.ConstructionCode");
        strSQL.AppendFormat(" And A1.ApprovalCode = {0}", appoval);
        strSQL.AppendFormat(" And A1.SeqNo = 1 And A1.APPROVALSTATUS = {0})", 2);
        // Each result row is one approval detail line whose LinkCode points to a purchase order
        // sequence number of the same construction.
        strSQL.Append(" AND (A.CONSTRUCTIONCODE = A2.CONSTRUCTIONCODE AND A2.SEQNO = A11.LinkCode)");
        strSQL.Append(GetDepartmentString());
        strSQL.Append(GetPersonString());
        strSQL.Append(sbSecut.ToString());          // セキュリティ
        // With the GetData positions this becomes "ORDER BY 3 ASC, 9 ASC, 8 ASC, 1 DESC, 14 DESC".
        // Rows with the same construction code and order number therefore arrive together, which
        // SetToGridData needs in order to write one title row per group.
        strSQL.AppendFormat(" ORDER BY {0} ASC, {1} ASC, {2} ASC, {3} DESC, {4} DESC",
          (int)GetData.CONSTRUCTIONSTATUSFLG + 1,
          (int)GetData.CONSTDEPDISPORDER + 1,
          (int)GetData.CONSTMANDISPORDER + 1,
          (int)GetData.CONSTRUCTIONCODE + 1,
          (int)GetData.ORDERNO + 1);

      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", excep.Message, strSQL);
      }
    }

    /// <summary>
    /// Counts the purchase orders linked to this construction and order number through approval
    /// detail lines with approval code 4. AllCount is every such order; PrintCount is those whose
    /// print date is not DateTime.MinValue. Both outputs stay 0 if the query fails.
    /// </summary>
    private void GetPrintCount(int TargetCode, int OrderNo, out int AllCount, out int PrintCount)
    {
      AllCount = 0;
      PrintCount = 0;

      var io = new IOPurchaseOrder();

      try
      {
        StringBuilder strSQL = new StringBuilder();
        // The two COUNT subqueries are cross-joined into one row, so row[0] is the total and
        // row[1] is the printed count.
        strSQL.Append("SELECT * FROM");
        strSQL.Append(" (SELECT COUNT(*) FROM PURCHASEORDER A1, processapprovaldetail A2");
        strSQL.AppendFormat(" WHERE A1.CONSTRUCTIONCODE = {0}", TargetCode);
        strSQL.Append(" And A2.CONSTRUCTIONCODE = A1.CONSTRUCTIONCODE");
        strSQL.AppendFormat(" And A2.ApprovalCode = {0}", 4);
        strSQL.AppendFormat(" And A2.OrderNo = {0}", OrderNo);
        strSQL.Append(" And A2.LinkCode = A1.SeqNo) A");
        strSQL.Append(", (SELECT COUNT(*) FROM PURCHASEORDER B1, processapprovaldetail B2");
        strSQL.AppendFormat(" WHERE B1.CONSTRUCTIONCODE = {0}", TargetCode);
        strSQL.AppendFormat(" AND DATE (PRINTOUTDATE) != STR_TO_DATE('{0}', '%Y/%m/%d')", DateTime.MinValue.ToShortDateString());
        strSQL.Append(" And B2.CONSTRUCTIONCODE = B1.CONSTRUCTIONCODE");
        strSQL.AppendFormat(" And B2.ApprovalCode = {0}", 4);
        strSQL.AppendFormat(" And B2.OrderNo = {0}", OrderNo);
        strSQL.Append(" And B2.LinkCode = B1.SeqNo) B");

        var lstRecord = new ArrayList();
        if (!io.ExecuteReader(strSQL.ToString(), ref lstRecord, true))
        {
          return;
        }
        var row = (object[])lstRecord[0];
        AllCount = CommonMotions.cnvInt(row[0]);
        PrintCount = CommonMotions.cnvInt(row[1]);
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
      }
      finally
      {
        io.close();
        io = null;

      }
    }

    /// <summary>
    /// リストデータをフォームにセット
    /// </summary>
    /// <param name="arData"></param>
    private void SetToGridData(ArrayList arData)
    {
      // Walks the sorted rows. Each change in construction code or order number first writes a
      // title row through SetConstrTitle, then one detail row per record. No counts constructions
      // and is advanced inside SetConstrTitle. Seg numbers detail rows and is reset only when the
      // construction changes.
      try
      {
        var dgv = dgvMaster;
        int No = 0;
        int Seg = 1;
        var date = new string[4];
        // Starting at -1 guarantees the first record gets a title row. SetConstrTitle treats -1 as
        // a new construction without adding a separator row.
        int OldConstrCode = -1;
        int ConstrCode = 0;
        int OldOrderNo = -1;
        int OrderNo;

        foreach (object[] readWrk in arData)
        {
          ConstrCode = CommonMotions.cnvInt(readWrk[(int)GetData.CONSTRUCTIONCODE]);
          OrderNo = CommonMotions.cnvInt(readWrk[(int)GetData.ORDERNO]);
          if ((OldConstrCode != ConstrCode) || (OldOrderNo != OrderNo))
          {
            SetConstrTitle(readWrk, OldConstrCode, ref No);
            // Seg keeps counting across order numbers of the same construction. For example,
            // construction 1 with order 2 (one purchase order) then order 1 (two) gives title "1"
            // [2回目], detail 1-1, an unnumbered title, then details 1-2 and 1-3.
            if (OldConstrCode != ConstrCode)
              Seg = 1;

            OldConstrCode = ConstrCode;
            OldOrderNo = OrderNo;
          }

          // The dates are cleared for every record so a blank date never shows the previous row's
          // value. Dates that cnvDate returns as DateTime.MinValue stay blank.
          Array.Clear(date, 0, 4);
          if (CommonMotions.cnvDate(readWrk[(int)GetData.PRINTOUTDATE]) != DateTime.MinValue)
            date[0] = CommonMotions.cnvDate(readWrk[(int)GetData.PRINTOUTDATE]).ToShortDateString();
          if (CommonMotions.cnvDate(readWrk[(int)GetData.PURCHASEORDERMAILINGDATE]) != DateTime.MinValue)
            date[1] = CommonMotions.cnvDate(readWrk[(int)GetData.PURCHASEORDERMAILINGDATE]).ToShortDateString();
          if (CommonMotions.cnvDate(readWrk[(int)GetData.PURCHASEORDERRETURNDATE]) != DateTime.MinValue)
            date[2] = CommonMotions.cnvDate(readWrk[(int)GetData.PURCHASEORDERRETURNDATE]).ToShortDateString();
          if (CommonMotions.cnvDate(readWrk[(int)GetData.PURCHASEORDERRETURNCHECKDATE]) != DateTime.MinValue)
            date[3] = CommonMotions.cnvDate(readWrk[(int)GetData.PURCHASEORDERRETURNCHECKDATE]).ToShortDateString();

          var newRowIndex = dgv.Rows.Add(1);
          var curRow = dgv.Rows[newRowIndex];

          var objRec = new object[Enum.GetNames(typeof(DispColumn)).Length];
          objRec[(int)DispColumn.No] = string.Format("{0}-{1}", No, Seg++);
          objRec[(int)DispColumn.ConstructionDepartment] = string.Empty;  // 工事部署
          objRec[(int)DispColumn.ConstructionPerson] = string.Empty;  // 担当者
          // Detail rows leave department and person blank and show the subcontractor name in the
          // name column. That keeps them from being treated as separator rows on double-click.
          objRec[(int)DispColumn.ConstructionName] = CommonMotions.cnvString(readWrk[(int)GetData.CompanyName]);  // 協力会社名
          objRec[(int)DispColumn.PrintOut] = string.Empty; // 印刷済
          objRec[(int)DispColumn.Status] = string.Empty; // 状態
          // The hidden code and order number cells are filled on every row so a double-click on
          // any row finds them.
          objRec[(int)DispColumn.ConstructionCode] = CommonMotions.cnvStringCodeFromInt(ConstrCode, "-", 8);
          objRec[(int)DispColumn.PrintOutDate] = date[0]; // 発給日
          objRec[(int)DispColumn.MailingDate] = date[1];  // 郵送日
          objRec[(int)DispColumn.ReturnDate] = date[2];   // 返送日
          objRec[(int)DispColumn.ReturnCheckDate] = date[3];   // 返送確認日
          objRec[(int)DispColumn.OrderNo] = CommonMotions.cnvInt(readWrk[(int)GetData.ORDERNO]);

          SetGridColumns(curRow, objRec);
        }

      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
      }
    }

    /// <summary>
    /// Writes the title row for a construction and order-number group, and ino is the shared
    /// construction counter. "済" appears only when at least one linked purchase order exists and
    /// every one of them has a print date; with no linked orders the mark stays blank.
    /// </summary>
    private void SetConstrTitle(object[] objwrk, int OldCode, ref int ino)
    {
      try
      {
        var dgv = dgvMaster;
        int ConstrCode = CommonMotions.cnvInt(objwrk[(int)GetData.CONSTRUCTIONCODE]);
        int OrderNo = CommonMotions.cnvInt(objwrk[(int)GetData.ORDERNO]);
        int AllCount = 0;
        int PrintCount = 0;
        string strPrintOut = string.Empty;
        GetPrintCount(ConstrCode, OrderNo, out AllCount, out PrintCount);
        if (AllCount != 0)
        {
          if (AllCount == PrintCount)
          {
            strPrintOut = "済";
          }
        }

        int statusFlg = CommonMotions.cnvInt(objwrk[(int)GetData.CONSTRUCTIONSTATUSFLG]);
        // The status text is taken from CommonDefine.ProjectsStatus using the status flag as the
        // key.
        string strConstStatus = CommonDefine.ProjectsStatus[statusFlg];
        string outstr = CommonMotions.cnvString(objwrk[(int)GetData.CONSTRUCTIONNAME]);
        // Order numbers above 1 get a "[n回目]" suffix, so order 3 of construction name X shows "X
        // [3回目]".
        if (OrderNo > 1)
        {
          outstr = string.Format(@"{0} [{1}回目]", outstr, OrderNo);
        }
        string moreDepartment = string.Empty;
        string moreperson = string.Empty;
        // The department and person names are added when the construction changes (the first
        // comes after the initial -1), with a blank separator row after an earlier one. A change of
        // order number alone gets a title row with no number and no names.
        if (OldCode != 0)
        {
          if (OldCode != ConstrCode)
          {
            // The blank separator row is added only between constructions, not before the first
            // one, where OldCode is -1.
            if (OldCode > 0) dgv.Rows.Add(1);
            moreDepartment = CommonMotions.cnvString(objwrk[(int)GetData.CONSTDEPNAME]);
            moreperson = CommonMotions.cnvString(objwrk[(int)GetData.CONSTNAME]);
          }
        }

        var newRowIndex = dgv.Rows.Add(1);
        var curRow = dgv.Rows[newRowIndex];

        var objRec = new object[Enum.GetNames(typeof(DispColumn)).Length];
        // Only a new construction gets a number. A title row for another order number of the same
        // construction leaves No blank.
        if (OldCode != 0 && OldCode != ConstrCode)
          objRec[(int)DispColumn.No] = ++ino;
        else
          objRec[(int)DispColumn.No] = string.Empty;
        objRec[(int)DispColumn.ConstructionDepartment] = moreDepartment;
        objRec[(int)DispColumn.ConstructionPerson] = moreperson;
        objRec[(int)DispColumn.ConstructionName] = outstr;
        objRec[(int)DispColumn.PrintOut] = strPrintOut;
        objRec[(int)DispColumn.Status] = strConstStatus;
        objRec[(int)DispColumn.ConstructionCode] = CommonMotions.cnvStringCodeFromInt(ConstrCode, "-", 8);
        objRec[(int)DispColumn.PrintOutDate] = string.Empty;
        objRec[(int)DispColumn.MailingDate] = string.Empty;
        objRec[(int)DispColumn.ReturnDate] = string.Empty;
        objRec[(int)DispColumn.ReturnCheckDate] = string.Empty;
        objRec[(int)DispColumn.OrderNo] = OrderNo;

        SetGridColumns(curRow, objRec);
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
      }
    }

    /// <summary>
    /// グリッドセルセット
    /// </summary>
    /// <param name="CurRow"></param>
    /// <param name="objRec"></param>
    private void SetGridColumns(DataGridViewRow CurRow, object[] objRec)
    {
      try
      {
        // Copies each value into the cell at the same DispColumn index. objRec is always sized
        // from the DispColumn count, which matches the twelve grid columns.
        CurRow.Cells[(int)DispColumn.No].Value = objRec[(int)DispColumn.No];
        CurRow.Cells[(int)DispColumn.ConstructionDepartment].Value = objRec[(int)DispColumn.ConstructionDepartment];
        CurRow.Cells[(int)DispColumn.ConstructionPerson].Value = objRec[(int)DispColumn.ConstructionPerson];
        CurRow.Cells[(int)DispColumn.ConstructionName].Value = objRec[(int)DispColumn.ConstructionName];
        CurRow.Cells[(int)DispColumn.PrintOut].Value = objRec[(int)DispColumn.PrintOut];
        CurRow.Cells[(int)DispColumn.Status].Value = objRec[(int)DispColumn.Status];
        CurRow.Cells[(int)DispColumn.ConstructionCode].Value = objRec[(int)DispColumn.ConstructionCode];
        CurRow.Cells[(int)DispColumn.PrintOutDate].Value = objRec[(int)DispColumn.PrintOutDate];
        CurRow.Cells[(int)DispColumn.MailingDate].Value = objRec[(int)DispColumn.MailingDate];
        CurRow.Cells[(int)DispColumn.ReturnDate].Value = objRec[(int)DispColumn.ReturnDate];
        CurRow.Cells[(int)DispColumn.ReturnCheckDate].Value = objRec[(int)DispColumn.ReturnCheckDate];
        CurRow.Cells[(int)DispColumn.OrderNo].Value = objRec[(int)DispColumn.OrderNo];
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
      }
    }

    /// <summary>
    /// 注文書発給状況情報表示
    /// </summary>
    private void DataDisplay()
    {
      var io = new IOConstructionBaseInfo();
      try
      {
        // Sort mode is reset on every reload so column-header clicks never reorder the grouped
        // title and detail rows.
        foreach (DataGridViewColumn col in dgvMaster.Columns)
        {
          col.SortMode = DataGridViewColumnSortMode.NotSortable;
        }
        // Rows are cleared before querying, so a failed read leaves the grid empty rather than
        // stale.
        dgvMaster.Rows.Clear();

        var strSQL = new StringBuilder();
        CreateInitSQL(ref strSQL);

        var lstRecord = new ArrayList();
        if (io.ExecuteReader(strSQL.ToString(), ref lstRecord, true))
        {
          SetToGridData(lstRecord);
        }
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
      }
      finally
      {
        io.close();
        io = null;
      }
    }


    /// <summary>
    /// 初期化読込
    /// </summary>
    private void InitDataLoad()
    {
      try
      {
        var dgv = dgvMaster;
        int id = ClsExcute.GetNowProcessPoint();

        dgv.Rows.Clear();
        DataDisplay();

        // A count above 3 ensures that both the scroll position (index 2) and the current row
        // (index 3) saved by SubProcessExecute exist. If the reloaded grid has fewer rows, the
        // assignment throws and the catch logs it.
        if (ClsExcute.ProcControlPara[id].IntSaveParameter.Count > 3)
        {
          dgv.FirstDisplayedScrollingRowIndex = ClsExcute.ProcControlPara[id].IntSaveParameter[2];
          dgv.Rows[ClsExcute.ProcControlPara[id].IntSaveParameter[3]].Selected = true;
        }
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
      }
    }
    #endregion 注文書発給状況 初期設定

    #region 画面 表示スタイル系
    /// <summary>
    /// 画面初期設定
    /// </summary>
    private void InitDisplayStyle()
    {
      // Captures the load-time sizes that CellSizeChangesWhenChangingScreenSize uses as its
      // baseline. It must run before any resize.
      m_FormWidthSize = Width;

      var dgv = dgvMaster;
      m_GridWidthSize = dgv.Width;
      var columnCount = dgv.ColumnCount;

      m_CellSize = new int[columnCount];
      foreach (DataGridViewColumn column in dgv.Columns)
      {
        m_CellSize[column.Index] = column.Width;
      }

      // 工事 is the default choice. It is set before SetControlEvent attaches the handler, and
      // InitDepPersonCode may override it afterward.
      radioButton2.Checked = true;
    }

    /// <summary>
    /// 画面サイズ変更時、セル幅自動変更
    /// </summary>
    /// <param name="bNormal"></param>
    private void CellSizeChangesWhenChangingScreenSize(bool bNormal)
    {
      try
      {
        var dgv = dgvMaster;
        int add = 0;

        // Normal state adds 0, which restores the captured widths.
        if (!bNormal)
        {
          int visCount = 0;
          int wrk = 0;
          int cutWidth = 0;

          for (int idx = 0; idx < m_CellSize.Length; idx++)
          {
            wrk += m_CellSize[idx];

            if (dgv.Columns[idx].Visible)
              visCount++;
            else
              cutWidth += m_CellSize[idx];
          }

          // Extra width per visible column equals the current grid width minus the load width
          // without hidden columns, divided by the visible count. With load width 1260, hidden
          // columns 5 + 5 and ten visible columns, a 1900-wide grid gives (1900 - 1250) / 10 = 65.
          // Integer division drops the remainder.
          add = (dgv.Width - (m_GridWidthSize - cutWidth)) / visCount;
        }

        for (int idx = 0; idx < dgv.ColumnCount; idx++)
        {
          // The extra width is added to hidden columns as well; this has no visible effect while
          // they stay hidden.
          dgv.Columns[idx].Width = m_CellSize[idx] + add;
        }
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
      }
    }
    #endregion 画面 表示スタイル系

    #region コンボボックス系
    /// <summary>
    /// 部署コード取得
    /// </summary>
    /// <returns></returns>
    private int GetDepartmentCode()
    {
      try
      {
        // 社員の場合
        int personLevelEmployees = 3;
        // Returns 0, meaning no department filter, when the list holds the blank entry plus at
        // least two departments and the login user's rank is SecurityRankList[3]. Otherwise it
        // returns the selected code, which is 0 for the blank entry.
        if (cmbDepartment.Items.Count > 2)
        {
          if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[personLevelEmployees].Key)
          {
            return 0;
          }
        }
        return CommonMotions.cnvInt(cmbDepartment.SelectedValue);
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}", excep.Message);
        return 0;
      }
    }
    /// <summary>
    /// 担当者コード取得
    /// </summary>
    /// <returns></returns>
    private int GetConstructionPersonCode()
    {
      try
      {
        // The blank first entry has value 0, so 0 means no person is selected.
        return CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}", excep.Message);
        return 0;
      }
    }

    /// <summary>
    /// セキュリティ範囲によるコンボボックス表示設定
    /// </summary>
    private void InitCombBox()
    {
      try
      {
        // 会社
        const int intSecurityRangeCompany = 0;
        // 部署
        const int intSecurityRangeDepartment = 1;
        const int intSecurityRangeSection = 2;
        // 本人
        const int intSecurityRangePerson = 3;

        // The administrator, company range and department range show every filter control. The
        // section range hides only the department filter, and the person range hides the radio
        // buttons and both combo boxes. Any other range keeps the InitializeComponent layout.
        if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode ||
            CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[intSecurityRangeCompany].Key)
        {
          // 「全社員」＝ 全件検索
          DispAllCombBoxControl(true);
        }
        else
          if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[intSecurityRangeDepartment].Key)
          {
            DispAllCombBoxControl(true);
          }
          else
            if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[intSecurityRangeSection].Key)
            {
              NonDispDepCombBox();
            }
            else
              if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[intSecurityRangePerson].Key)
              {
                DispAllCombBoxControl(false);
              }
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
      }
    }
    private void NonDispDepCombBox()
    {
      try
      {
        // 所属工事表示コントロール
        label2.Visible = false;
        cmbDepartment.Visible = false;

        // 所属・工事座標
        Point wrkLocRadioButton1 = radioButton1.Location;
        wrkLocRadioButton1.X = label2.Location.X;
        radioButton1.Location = wrkLocRadioButton1;
        // 工事
        Point wrkLocRadioButton2 = radioButton2.Location;
        wrkLocRadioButton2.X = label2.Location.X;
        radioButton2.Location = wrkLocRadioButton2;
        // 担当者ラベル
        Point wrkLocConstructionPerson = label3.Location;
        wrkLocConstructionPerson.X = wrkLocRadioButton1.X + radioButton1.Width + 10;
        label3.Location = wrkLocConstructionPerson;
        // 担当者コンボボックス
        Point wrkLoccmbConstructionPerson = cmbConstructionPerson.Location;
        wrkLoccmbConstructionPerson.X = label3.Location.X + label3.Width + 10;
        cmbConstructionPerson.Location = wrkLoccmbConstructionPerson;
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
      }
    }
    /// <summary>
    /// 画面コントロール表示
    /// </summary>
    /// <param name="bDsp"></param>
    private void DispAllCombBoxControl(bool bDsp)
    {
      try
      {
        // 所属・工事
        radioButton1.Visible = bDsp;
        radioButton2.Visible = bDsp;
        // 部署
        label2.Visible = bDsp;
        cmbDepartment.Visible = bDsp;
        // 担当者
        label3.Visible = bDsp;
        cmbConstructionPerson.Visible = bDsp;
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
      }
    }

    private void SetInitnumUDConstPro()
    {
      try
      {
        int sttYear = 0;
        int endYear = 0;

        // The range is set before Value, because NumericUpDown throws when Value falls outside
        // Minimum and Maximum. A current period outside the range ends here in the catch.
        CommonMotions.GetPeriodYearMinMax(ref sttYear, ref endYear);

        numUDConstPro.Minimum = sttYear;
        numUDConstPro.Maximum = endYear;

        numUDConstPro.Value = CommonMotions.GetPeriodYear();

        CommonMotions.SetSerchTitle(label4, label7, numUDConstPro, label5);
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
      }
    }

    private void InitDepPersonCode()
    {
      try
      {
        int idx = ClsExcute.GetNowProcessPoint();
        // Saved state exists only after SubProcessExecute, and it is restored in the order of
        // dependence: period, then the department list for it, then the radio choice, the
        // department, the person list for it and the person.
        if (ClsExcute.ProcControlPara[idx].StringSaveParameter.Count > 0)
        {
          // 営業期 ==========================
          numUDConstPro.Value = CommonMotions.cnvInt(
            ClsExcute.ProcControlPara[idx].StringSaveParameter[0]);

          // 検索単位
          SetcmbDepartment();

          if (ClsExcute.ProcControlPara[idx].BoolSaveParameter.Count > 0)
          {
            // 所属
            if (ClsExcute.ProcControlPara[idx].BoolSaveParameter[0] == true)
            {
              radioButton2.Checked = true;
            }
          }
          if (ClsExcute.ProcControlPara[idx].IntSaveParameter.Count > 0)
          {
            // 社員・部署
            cmbDepartment.SelectedValue = ClsExcute.ProcControlPara[idx].IntSaveParameter[0];
          }
          SetcmbPersons();
          if (ClsExcute.ProcControlPara[idx].IntSaveParameter.Count > 1)
          {
            // 担当者
            cmbConstructionPerson.SelectedValue = ClsExcute.ProcControlPara[idx].IntSaveParameter[1];
          }
        }
        else
        {
          // 社員の場合
          int personLevelEmployees = 3;
          if (cmbDepartment.Items.Count > 2)
          {
            if (CommonMotions.LoginUserSecurity.SecRank != CommonDefine.SecurityRankList[personLevelEmployees].Key)
            {
              return;
            }
          }
          // 総務
          if (CommonMotions.LoginUserSecurity.GeneralAffairs == 1)
          {
            return;
          }
          //部署一覧
          cmbDepartment.SelectedValue = CommonMotions.LoginUserData.DepartmentCode;
          //担当者一覧
          SetcmbPersons();
          cmbConstructionPerson.SelectedValue = CommonMotions.LoginUserData.PersonCode;
        }
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
      }
    }
    /// <summary>
    /// Rebuilds the department list for the current period and keeps the previous selection by
    /// code. A blank entry (0, "") is always first. If the query fails, the existing list is left
    /// unchanged.
    /// </summary>
    private void SetcmbDepartment()
    {
      var departmentMasterDB = new IOMDepartment();

      try
      {
        //部署コンボボックス現在選択値を保持
        int selected = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
        int yearPeriod = (int)numUDConstPro.Value;

        //SQL作成
        var strSQL = new StringBuilder();
        CommonMotions.CreateDepCombBoxSQL(ref strSQL, yearPeriod, true, false, true);

        //データ抽出
        var lstColumn = new ArrayList();
        if (!departmentMasterDB.ExecuteReader(strSQL.ToString(), ref lstColumn))
        {
          return;
        }

        var lstDataSource = new List<KeyValuePair<int, string>>();  //コンボボックス一覧出力用リスト

        var ntNan = new KeyValuePair<int, string>(0, "");
        lstDataSource.Add(ntNan);

        foreach (object[] readWrk in lstColumn)
        {
          var item = new KeyValuePair<int, string>
          (CommonMotions.cnvInt(readWrk[0])      //DEPARTMENTCODE
                  , CommonMotions.cnvString(readWrk[1])); //DEPARTMENTNAME
          lstDataSource.Add(item);
        }

        //コンボボックスに抽出データを設定
        cmbDepartment.TextChanged -= cmbDepartment_TextChanged; //一時的にTextChangedイベントから除外する。
        cmbDepartment.DataSource = null;
        cmbDepartment.Items.Clear();
        cmbDepartment.Text = "";

        ComboBoxAction.InitDataSetCombBox(cmbDepartment, lstDataSource, true);
        cmbDepartment.SelectedValue = selected;

        cmbDepartment.TextChanged += cmbDepartment_TextChanged;
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
      }
      finally
      {
        departmentMasterDB.close();
        departmentMasterDB = null;
      }
    }

    /// <summary>
    /// Rebuilds the person list for the current period and for the department returned by
    /// GetDepartmentCode. The previous person is kept only while a department is selected; a blank
    /// department resets it to 0.
    /// </summary>
    private void SetcmbPersons()
    {
      var io = new IOMPersonInCharge();
      try
      {
        int cmbSelPerson = CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
        if (CommonMotions.cnvInt(cmbDepartment.SelectedValue) < 1)
        {
          cmbSelPerson = 0;
        }
        int yearPeriod = (int)numUDConstPro.Value;
        int depCode = GetDepartmentCode();

        var strSQL = new StringBuilder();
        CommonMotions.CreateManCombBoxSQL(ref strSQL, yearPeriod, depCode
          , 0, false, false, true);

        ArrayList lstColumn = new ArrayList();
        if (!io.ExecuteReader(strSQL.ToString(), ref lstColumn))
        {
          return;
        }

        var lstDataSource = new List<KeyValuePair<int, string>>();  //コンボボックス一覧出力用リスト

        var ntNan = new KeyValuePair<int, string>(0, "");
        lstDataSource.Add(ntNan);

        // One PersonInChargeMaster is reused for every row. The code and name are copied into a
        // new KeyValuePair before the next row overwrites them.
        var dtlWork = new PersonInChargeMaster();
        foreach (object[] readWrk in lstColumn)
        {
          io.Reader2Struct(readWrk, ref dtlWork);
          var item = new KeyValuePair<int, string>
          (dtlWork.PersonCode
                  , dtlWork.PersonName);
          lstDataSource.Add(item);
        }

        //コンボボックスに抽出データを設定
        cmbConstructionPerson.TextChanged -= cmbConstructionPerson_TextChanged; //一時的にTextChangedイベントから除外する。
        cmbConstructionPerson.DataSource = null;
        cmbConstructionPerson.Items.Clear();
        cmbConstructionPerson.Text = "";

        ComboBoxAction.InitDataSetCombBox(cmbConstructionPerson, lstDataSource, true);
        cmbConstructionPerson.SelectedValue = cmbSelPerson;

        cmbConstructionPerson.TextChanged += cmbConstructionPerson_TextChanged;
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
      }
      finally
      {
        io.close();
        io = null;
      }
    }

    /// <summary>
    /// 担当者表示順から部署取得
    /// </summary>
    /// <returns></returns>
    private bool SetPerosonToDepartment()
    {
      // When a person is chosen without a department, looks up that person's department for the
      // period and selects it. Returns true with nothing changed when no person is chosen or a
      // department is already in effect. Returns false on query failure or when no row is found,
      // which tells the caller to skip the reload.
      var io = new IOMPersonInCharge();
      try
      {
        // 担当者コード
        int personCode = GetConstructionPersonCode();
        if (personCode < 1)
        {
          return true;
        }
        int yearPeriod = (int)numUDConstPro.Value;
        // 部署コード
        int depCode = GetDepartmentCode();
        if (depCode > 0)
        {
          return true;
        }
        // 部署コード
        var strSQL = new StringBuilder();
        CommonMotions.CreateMan2DepInfoSQL(ref strSQL, yearPeriod,
          personCode, DateTime.MinValue);

        ArrayList lstColumn = new ArrayList();
        if (!io.ExecuteReader(strSQL.ToString(), ref lstColumn))
        {
          return false;
        }
        if (lstColumn.Count < 1)
        {
          return false;
        }

        var readWrk = (object[])lstColumn[0];
        var dtlWork = new PersonInChargeMaster();
        // Column 2 of the first row returned by CreateMan2DepInfoSQL is read as the department
        // code.
        dtlWork.DepartmentCode = CommonMotions.cnvInt(readWrk[2]);

        // The department handler is detached so selecting the department here does not also run
        // SetcmbPersons and DataDisplay. The caller runs DataDisplay once after this method
        // returns true.
        cmbDepartment.TextChanged -= cmbDepartment_TextChanged;
        cmbDepartment.SelectedValue = dtlWork.DepartmentCode;
        cmbDepartment.TextChanged += cmbDepartment_TextChanged;

        // The person list is rebuilt for the department just selected. Because a department is now
        // set, SetcmbPersons keeps the chosen person instead of resetting it.
        SetcmbPersons();

        return true;
      }
      catch (Exception excep)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), excep.Message);
        return false;
      }
      finally
      {
        io.close();
        io = null;
      }
    }
    #endregion コンボボックス系
  }
}
