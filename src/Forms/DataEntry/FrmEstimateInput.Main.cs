/*
 * Drives the estimate entry form for one construction code: it holds the form's settings and
 * flags, handles the buttons that register, delete, close and add lines, and checks the entered
 * detail rows before registration or approval. A shared change flag, m_bChengeAns, is set by every
 * editing action and makes closing ask for confirmation and makes the petition, confirmation and
 * other-process paths save first through DataEntryProcess. m_SubForm and m_CloseingProcessOn
 * together decide whether closing hands control back through ClsExcute.BackProcess, and
 * m_EndingButton records which button ended the form. A linked estimate can be opened as a second
 * instance of this same form, tracked in m_frmParent and released when it closes. The right-click
 * grid menu is built only while the estimate is not yet approved, and its handlers act on the grid
 * of the selected tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using log4net;
using log4net.Repository.Hierarchy;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.SubForms;


namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmEstimateInput : Form
    {
        /// <summary>帳票データ出力 明細表示行数初期位置</summary>
        private int s_DetailNumberOfStartLine = 3;
        /// <summary>帳票データ出力 明細表示行数</summary>
        private int s_DetailNumberOfLine = 23;
        /// <summary>帳票データ出力 明細最大行数</summary>
        private int s_NumberOfRowInDetail = 26;
        /// <summary>エクセル工事名 見積依頼</summary>
        private string s_ExcelBookName = "見積依頼";
        /// <summary>見積データ項目数 8</summary>
        private int s_EstimateDetailColumCount = 8;
#region 機能共通変数定義
        /// <summary>
        /// Holds controls for the print and save actions; the list starts empty and nothing in
        /// these methods fills it.
        /// </summary>
        private List<Control> m_PrintSaveButton = new List<Control>();

        /// <summary>その他処理メニュー</summary>
        private ContextMenuStrip m_ProcessContextMenuStrip
            = new ContextMenuStrip();
        /// <summary>コンテキストメニュ－テキスト</summary>
        private string[] ContextM
            = { "コピー",
                "貼り付け",
                "１行削除",
                "１行挿入",
                "１行追加" };
        /// <summary>コンテキストメニュー ヘッダ警告表示色</summary>
        private Color LargeColor = Color.FromArgb(255, 192, 128);
        /// <summary>コンテキストメニュー ミドル警告表示色</summary>
        private Color MiddleColor = Color.FromArgb(255, 255, 128);
        /// <summary>コンポーネント表示作成用 デリミタ</summary>
        private string CompornentDelimiter = "：";
        /// <summary>イベントストップフラグ</summary>
        private bool bEventStopFlg = true;
        /// <summary>負担設定イベントストップフラグ</summary>
        private bool bAmountAllocationStopFlg = true;
        /// <summary>実行権限設定格納用</summary>
        private List<bool> m_ExecProcess = new List<bool>();
        
        /// <summary>積算管理子画面の表示の有無(v0.2)</summary>
        private bool m_Panel3Visible = true;
        /// <summary>終了ボタン押下値(v0.2)</summary>
        private int m_EndingButton = -1;
        /// <summary>保存エクセル選択値</summary>
        private string m_SelectSaveExcel = "";
        /// <summary>印刷ダイアログ戻り値</summary>
        private DialogResult m_PrintresRet = DialogResult.Cancel;
        
        /// <summary>コンテキストメニュー格納用リスト</summary>
        private ContextMenuStrip m_ExecMenuStrip
            = new ContextMenuStrip();

        /// <summary>上左下右（子画面レイアウト）(v0.2)</summary>
        List<Panel> m_ApplPnlList = new List<Panel>();

        /// <summary>
        /// Starts at -1 so it can be told apart from any real column count before one is recorded.
        /// </summary>
        private int m_BeforeColumnCount = -1;
        /// <summary>
        /// Starts at -1 so it can be told apart from any real row count before one is recorded.
        /// </summary>
        private int m_BeforeRowCount = -1;
        /// <summary>
        /// Starts at -1 until DefaultALLRowChangeColor stores the index of the grid's current row
        /// in it.
        /// </summary>
        private int m_BeforeGridRow = -1;

        #endregion
#region 初期項目群
        /// <summary>タブコレクション格納用リスト</summary>
        private List<EstimateInputPage> m_EntryPage
            = new List<EstimateInputPage>();
        /// <summary>閉じる処理押下フラグ</summary>
        private bool m_CloseingProcessOn = true;
        /// <summary>工事基本情報格納用クラス</summary>
        private ConstructionBaseInfo m_ConstructionBaseInfo
            = new ConstructionBaseInfo();

        /// <summary>負担設定格納クラス</summary>
        private List<AmountAllocation> m_AmountList
            = new List<AmountAllocation>();

        /// <summary> 積算管理子画面の表示の有無 </summary>
        /// <param name="Panel3Visible">積算管理子画面の表示の有無</param>
        public bool Panel3Visible
        {
            // Read as it stands: the child instance opened by FormLoadParentInput gets false here.
            get { return m_Panel3Visible; }
            set { m_Panel3Visible = value; }
        }
        
        /// <summary> 工事CD </summary>
        public int ConstructionCode
        {
            // Backs the code used for every approval lookup, primary key and child-form link in
            // these methods, so it should be set before the form loads its data.
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }
        /// <summary> 編集禁止 </summary>
        /// <param name="EditLock">編集禁止</param>
        public bool EditLock
        {
            // Returns the stored value unchanged; no method here reads it.
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }
        
        /// <summary> データ変更がないことを示すフラグ </summary>
        /// <param name="DataChangeFlg">データ変更がないことを示すフラグ</param>
        public bool DataChangeFlg
        {
            // Returns the stored value unchanged; the close prompt and the save-first checks here
            // read m_bChengeAns, not this field.
            get { return m_DataChangeFlg; }
            set { m_DataChangeFlg = value; }
        }
        /// <summary>二重起動防止フラグ</summary>
        public bool DualModeFlg
        {
            // FormLoadParentInput sets this to true on the child instance it opens.
            get { return m_DualModeFlg; }
            set { m_DualModeFlg = value; }
        }
        /// <summary>
        /// 閉じる処理を行うかのフラグ
        /// </summary>
        public bool SubForm
        {
            // When true, FormClosing clears m_CloseingProcessOn, so ClsExcute.BackProcess is not
            // called when this instance closes.
            get { return m_SubForm; }
            set { m_SubForm = value; }
        }
        /// <summary>
        /// 親が存在しているかのフラグ
        /// </summary>
        public bool ParentEnd
        {
            // Returns the stored value unchanged; no method here reads it.
            get { return m_ParentEnd; }
            set { m_ParentEnd = value; }
        }
        /// <summary>
        /// チェック済みかのフラグ
        /// </summary>
        public bool CheckForm
        {
            // Returns the stored value unchanged; no method here reads it.
            get { return m_CheckForm; }
            set { m_CheckForm = value; }
        }
        /// <summary>
        /// 積算負担金の前確認 (v0.2)
        /// </summary>
        public bool LinkBudgetPetition
        {
            // Reading this runs the full CheckConstructor check, so a plain get can recalculate
            // allocations, recolor grid cells, switch tabs, show a hidden form and show a message
            // box.
            get { return LinkBudgetPetitionProc(); }
        }
        /// <summary>
        /// 終了ボタン押下値
        /// </summary>
        public int EndingButton
        {
            // Stays -1 unless a button sets it: 0 after registration, 1 after deletion and 2 after
            // the end button, so -1 means the form was closed some other way.
            get { return m_EndingButton; }
            set { m_EndingButton = value; }
        }
#endregion
#region 画面イベント
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public FrmEstimateInput()
    {
        // Builds the designer controls; the grid pages, context menu and data are set up later,
        // not here.
        InitializeComponent();
    }
    /// <summary>
    /// デストラクタ
    /// </summary>
    ~FrmEstimateInput()
    {
        try
        {
            // Forces a collection while the finalizer runs; any exception is only logged, because
            // a finalizer must not throw.
            System.GC.Collect();
        }
        catch (Exception e)
        {
            // Logs with the calling method's name and the exception message, the same pattern
            // every handler in this form uses.
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e.Message);
        }
    }
    /// <summary>
    /// 画面終了時処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FrmEstimateInput_FormClosing( object sender , FormClosingEventArgs e )
    {
        // Every exception in the closing steps is logged and swallowed, so closing continues
        // without a message to the user.
        try
        {
            // 変更がある場合は終了確認
            if( m_bChengeAns )
            {
                // Answering No sets e.Cancel and returns, so the form stays open and none of the
                // cleanup below runs.
                if( MessageBox.Show( "データに変更があります、登録せずに終了してよろしいでしょうか？" , "終了確認" ,
                                     MessageBoxButtons.YesNo , MessageBoxIcon.Exclamation ) == DialogResult.No )
                {
                    e.Cancel = true;
                    return;
                }
            }
            // A child form must not hand control back, so the flag is cleared here even if a
            // button set it to true.
            if( m_SubForm )
            {
                m_CloseingProcessOn = false;
            }
            // Runs the form's own termination before its related windows are closed.
            TerminatingProcess();
            if( m_frmAmountAllocation != null )
            {
                // Closes the amount allocation window if one was opened from this form.
                m_frmAmountAllocation.Close();
            }
            if( m_frmParent != null )
            {
                // Disposes the linked child estimate form opened by FormLoadParentInput, if one is
                // open.
                m_frmParent.Dispose();
            }
            if( m_CloseingProcessOn )
            {
                // Passes control back through ClsExcute only when this instance is not a child
                // form.
                ClsExcute.BackProcess();
            }
        }
        catch (Exception e1)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e1.Message);
        }
    }
    /// <summary>
    /// 終了ボタン押下
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnEnd_Click( object sender , EventArgs e )
    {
        // A child form leaves the flag as it is; FormClosing clears it anyway for child forms.
        if( !m_SubForm )
        {
            m_CloseingProcessOn = true;
        }
        // Sets the end code before Close so the value is already in place during FormClosing.
        m_EndingButton = 2;
        // Close raises FormClosing, which still asks for confirmation when m_bChengeAns is set.
        this.Close();
    }
    /// <summary>
    /// 登録ボタン押下
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnDataEntry_Click( object sender , EventArgs e )
    {
        try
        {
            // 工事の担当部署取得
            int nDepartment = ClsCommonApproval.GetFromConstructionTheDepartment( m_ConstructionCode );
            // First throws if no approval entry has this exact name; the catch below then logs it
            // and the form stays open.
            int nApprovalCode = ClsExcute.AppovalList.First( x =>
                                                             x.Value.Equals( "積算見積書承認" ) ).Key;
            // 申請済みかつ承認者の場合は割付を確認する
            bool bPetition = ClsCommonApproval.CheckProcessPetition( m_ConstructionCode , nApprovalCode , CommonDefine.s_Default_OrderNo );
            // The estimate must already be petitioned for this approval code and order number, and
            // the current user must be an approver for the construction's department.
            bool bApprover = ClsCommonApproval.CheckUserForApprover( nApprovalCode , nDepartment );
            // Only when both are true must CheckConstructor pass before saving; otherwise the save
            // runs without that check.
            if( bPetition && bApprover )
            {
                if( CheckConstructor() == false )
                {
                    return;
                }
            }
            // A failed save returns before the end code is set, so the form stays open with its
            // data.
            if( DataEntryProcess() == false )
            {
                return;
            }
            // A stand-alone form hands control back when it closes; a child form does not.
            if( !m_SubForm )
            {
                m_CloseingProcessOn = true;
            }
            else
            {
                m_CloseingProcessOn = false;
            }
            // Code 0 tells the caller that the form ended by registration.
            m_EndingButton = 0;
            CommonMotions.EntryEndMessage( "積算見積書データ" );
            // Close still runs FormClosing; if DataEntryProcess cleared m_bChengeAns, no
            // confirmation is shown.
            this.Close();
        }
        catch (Exception e1)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e1.Message);
        }
    }
    /// <summary>
    /// 削除ボタン押下
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnDataDelete_Click( object sender , EventArgs e )
    {
        try
        {
            // If the delete fails or is cancelled, the form stays open and no end code is set.
            if( DataRemoveProcess() == false )
            {
                return;
            }
            if( !m_SubForm )
            {
                m_CloseingProcessOn = true;
            }
            else
            {
                m_CloseingProcessOn = false;
            }
            // Code 1 tells the caller that the form ended by deletion.
            m_EndingButton = 1;
            CommonMotions.RemoveEndMessage( "積算見積書データ" );
            this.Close();
        }
        catch (Exception e1)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e1.Message);
        }
    }
    /// <summary>
    /// その他処理ボタン押下
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnOtherProc_Click( object sender , EventArgs e )
    {
        try
        {
            // 変更がある場合は先に登録する
            if( m_bChengeAns )
            {
                // Saves pending changes before the menu is shown; the menu opens whether or not
                // the save succeeded.
                DataEntryProcess();
            }
            // A negative offset equal to the menu's height opens it above the button; for a menu
            // 120 pixels tall, its top is at y = -120 and its bottom edge meets the button's top.
            int nMenuTop = m_ProcessContextMenuStrip.Height * -1;
            m_ProcessContextMenuStrip.Show( btnOtherProc , new Point( 0 , nMenuTop ) );
        }
        catch (Exception e1)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e1.Message);
        }
    }
    /// <summary>
    /// ページ削除ボタン押下
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnPageDel_Click( object sender , EventArgs e )
    {
        try
        {
            // An approved estimate keeps its pages as they are.
            if( m_ApprovalFlag )
            {
                return;
            }
            // Returns when the tab control's DrawButton is false, so no page can be deleted then.
            if( !TabCollections.DrawButton )
            {
                return;
            }
            // 先頭ページは削除しない
            if( TabCollections.SelectedIndex == 0 )
            {
                // Index 0 is always kept; only pages after the first can be removed.
                return;
            }
            int PageIndex = TabCollections.SelectedIndex;
            // The page's category text goes into both the message and the title of the
            // confirmation box.
            string strCotegory = GetPageCotegoryString( PageIndex );
            if( MessageBox.Show( string.Format( "現在の{0}ページを削除します。" , strCotegory ) ,
                                 string.Format( "{0}ページ削除確認" , strCotegory ) ,
                                 MessageBoxButtons.YesNo , MessageBoxIcon.Exclamation ) != DialogResult.Yes )
            {
                return;
            }
            TabRemove();
            // Marks the form changed, so closing will ask for confirmation and the save-first
            // paths will register again.
            m_bChengeAns = true;
        }
        catch (Exception e1)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e1.Message);
        }
    }
    /// <summary>
    /// 行追加ボタン押下
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnLineAdd_Click( object sender , EventArgs e )
    {
        // Works on the grid of the currently selected tab, so m_EntryPage must have an entry for
        // every tab index.
        int PageIndex = TabCollections.SelectedIndex;
        DataGridViewEX dgv = m_EntryPage[PageIndex].EntryDGV;
        int RowIndex = 0;
        // With an empty grid the new line goes to index 0; otherwise it starts from the current
        // row's index.
        if( dgv.Rows.Count != 0 )
        {
            RowIndex = dgv.CurrentRow.Index;
        }
        // The confirmation is skipped when the page has no data yet and asked only when it already
        // holds rows.
        if( GetGridDataCount( PageIndex ) != 0 )
        {
            string strCotegory = GetRowCotegoryString( TabCollections.SelectedIndex );
            if( MessageBox.Show( string.Format( "{0}を行に追加します。" , strCotegory ) ,
                                 string.Format( "{0}追加確認" , strCotegory ) ,
                                 MessageBoxButtons.OKCancel , MessageBoxIcon.Asterisk ) == DialogResult.Cancel )
            {
                return;
            }
        }
        // Cancel in the selection dialog means nothing was picked, so a blank line is added at
        // RowIndex instead.
        if( LineAdditionSelectData( PageIndex ) == DialogResult.Cancel )
        {
            // 選択されなかった場合は空行を追加する
            CreateNewLine( dgv , ref RowIndex );
            // CreateNewLine may change RowIndex through ref, so the clear and the cell settings
            // below act on the row it actually created.
            SetRowClearData( dgv , RowIndex );
            // Column 11 is made editable on the new blank line.
            dgv.Rows[RowIndex].Cells[11].ReadOnly = false;
            if( m_EntryPage[PageIndex].Cotegory == CommonDefine.TabCotegory.Component )
            {
                // Sets column 16 to 1 on a new Component line, the same value CheckConstructor
                // looks for before it checks a Component row.
                dgv.Rows[RowIndex].Cells[16].Value = 1;
            }
        }
        if( m_EntryPage[PageIndex].Cotegory == CommonDefine.TabCotegory.Ending )
        {
            // Adding on the Ending page renumbers the first page's grid, not the grid that got the
            // line.
            LineReNumberingAlphaCharacter( m_EntryPage[0].EntryDGV );
        }
        if( m_EntryPage[PageIndex].Cotegory == CommonDefine.TabCotegory.Component )
        {
            // Component pages renumber their own grid after every addition.
            LineReNumbering( dgv );
        }
        dgv.Focus();
        m_bChengeAns = true;
    }
#endregion
#region 独自処理領域
/// <summary>
/// チェック処理
/// 見積一覧帳票にリンクした場合の工事金額を算出し、各登録データの総額を比較する
/// 違った場合は警告メッセージを表示
/// </summary>
/// <returns></returns>
    private bool CheckConstructor()
    {
        // Any exception, including an empty m_AmountList or a missing column, is logged and
        // returns false, which blocks the save or petition that called this.
        try
        {
            // 割合再計算(v0.2)
            CalculateAmountAllocate();
            AmountAllocation AmountInfo = m_AmountList[0];
            // The first allocation must have both the code and the name of the first s_AmountMoney
            // entry; if either differs, this returns false without a message or any coloring.
            if( AmountInfo.Code != CommonDefine.s_AmountMoney[0].Key )
            {
                return false;
            }
            if( AmountInfo.Name != CommonDefine.s_AmountMoney[0].Value )
            {
                return false;
            }
            // Starts true and is ANDed with each checked row's result, so one failing row makes
            // the whole check fail.
            bool bValiedFlag = true;
            foreach( EstimateInputPage OnePage in m_EntryPage )
            {
                // Ending pages are never checked.
                if( OnePage.Cotegory == CommonDefine.TabCotegory.Ending )
                {
                    continue;
                }
                foreach( DataGridViewRow GridLine in OnePage.EntryDGV.Rows )
                {
                    bool bValiedLineFlag = true;
                    // Only rows that ChkGridLineEffectiveness accepts, and whose column 11 is
                    // non-blank and non-zero, are checked.
                    if( ChkGridLineEffectiveness( GridLine , true ) )
                    {
                        if( CommonMotions.chkCellBlank( GridLine.Cells[11].Value ) == false )
                        {
                            if( CommonMotions.cnvInt( GridLine.Cells[11].Value ) != 0 )
                            {
                                int nValue = 0;
                                // On Item pages, column 13 supplies the value that must be
                                // non-zero.
                                if( OnePage.Cotegory == CommonDefine.TabCotegory.Item )
                                {
                                    nValue = CommonMotions.cnvInt( GridLine.Cells[13].Value );
                                }
                                else if( OnePage.Cotegory == CommonDefine.TabCotegory.Component )
                                {
                                    // On Component pages, only rows with column 16 equal to 1 are
                                    // checked; a null or any other value skips the row without
                                    // coloring it.
                                    if( CommonMotions.chkObjectIsNull( GridLine.Cells[16].Value )
                                     || ( CommonMotions.cnvInt( GridLine.Cells[16].Value ) != 1 ) ) // 諸雑費項目以外は離れる
                                    {
                                        continue;
                                    }
                                    nValue = CommonMotions.cnvInt( GridLine.Cells[13].Value );
                                    // A Component row with column 13 equal to 0 and column 15
                                    // equal to 1 is skipped instead of being flagged.
                                    if( ( nValue == 0 )
                                     && ( CommonMotions.cnvInt( GridLine.Cells[15].Value ) == 1 ) ) // 見積項目は含むので離れる
                                    {
                                        continue;
                                    }
                                }
                                // On any page that is neither Item nor Component, nValue stays 0,
                                // so each checked row there is flagged. For example, an Item row
                                // with column 11 = 5 and column 13 = 0 is flagged.
                                if( nValue == 0 )
                                {
                                    bValiedLineFlag = false;
                                }
                                // Column 14 is recolored for every checked row, so a cell flagged
                                // earlier is reset once its row passes.
                                CommonMotions.chgBackColor( GridLine.Cells[14] , bValiedLineFlag );
                                bValiedFlag &= bValiedLineFlag;
                                if( bValiedLineFlag == false )
                                {
                                    // The tab of the flagged page is selected; with several
                                    // failing pages, the last one found stays selected.
                                    TabCollections.SelectedTab = OnePage.EntryTab;
                                }
                            }
                        }
                    }
                }
            }
            if( bValiedFlag == false )
            {
                // The form may be hidden when this runs, for example through the
                // LinkBudgetPetition property, so it is shown first to give the message a visible
                // owner.
                if( this.Visible == false )
                {
                    this.Show();
                }
                MessageBox.Show( "協力業社が割付られていない項目があります確認してください" ,
                                 "データ確認" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation );
                // Returns false after the message, so the caller stops the save or petition.
                return false;
            }
            return true;
        }
        catch (Exception e)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e.Message);
            return false;
        }
    }

//==============================================================================
#region 親独自処理領域
    /// <summary>
    /// 積算管理子画面フォームを表示
    /// </summary>
    private void FormLoadParentInput()
    {
        // Both objects are released in finally on every path, including the early returns.
        FrmTyingConstrDiag frmDiag = new FrmTyingConstrDiag();
        IOConstructionLink IOConstLink = new IOConstructionLink();
        try
        {
            // 起動されている場合アクティブにするだけ
            if( m_frmParent != null )
            {
                // Only one linked child form is kept; a second request brings the open one to the
                // front.
                m_frmParent.Activate();
                return;
            }

            // 改名されているか実態の工事コードを取ってくる
            frmDiag.OperationProcess = 3;
            frmDiag.ConstructionCode = m_ConstructionCode;
            int nOperationCode = m_ConstructionCode;
            // Without a tying or join flag the dialog is not shown and nOperationCode stays equal
            // to m_ConstructionCode, so the same-code check below returns and no child is opened.
            if( ( m_ConstructionBaseInfo.TyingFlg != 0 )
              || ( m_ConstructionBaseInfo.JoinFlg != 0 ) )
            {
                frmDiag.ConstructionCode = m_ConstructionCode;
                frmDiag.ShowDialog();
                if( frmDiag.EndButton == System.Windows.Forms.DialogResult.No )
                {
                    // Choosing No in the dialog cancels the link; no child form is created.
                    return;
                }
                // The dialog's resulting construction code becomes the code the child form opens.
                nOperationCode = frmDiag.ConstructionCode;
            }
//--------------------------------------------------
            //対象コードが同一場合動作つなぎを取りやめ
            if( nOperationCode == m_ConstructionCode )
            {
                // Opening the same construction twice is avoided: when the code is unchanged, no
                // child form is created.
                return;
            }
            // 子画面表示
            m_frmParent = new FrmEstimateInput();
            m_frmParent.ConstructionCode = nOperationCode;// 工事CDを代入
            m_frmParent.SubForm = true;// 子画面
            m_frmParent.ShowInTaskbar = true;// タスクバー表示
            m_frmParent.DualModeFlg = true;// 二重防止フラグ
            m_frmParent.Panel3Visible = false;// このフォームのパネル3は非表示
            // The handler releases m_frmParent when the child closes, so a later call creates a
            // new child instead of activating a disposed one.
            m_frmParent.FormClosed
                += new System.Windows.Forms.FormClosedEventHandler( FormCloseParentInput );// 子画面が閉じられた時のイベント追加
            m_frmParent.Show();
            // After Show, the child is moved 50 pixels right and down so it does not cover this
            // form exactly; a location of (100, 80) becomes (150, 130).
            Point OperationPoint = m_frmParent.Location;
            OperationPoint.X += 50;
            OperationPoint.Y += 50;
            m_frmParent.Location = OperationPoint;
        }
        catch (Exception e)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e.Message);
            return;
        }
        finally
        {
            // Closes the link accessor and disposes the dialog even when an early return or an
            // exception left the try block.
            IOConstLink.close();
            frmDiag.Dispose();
        }
    }
    /// <summary>
    /// 積算管理画面を閉じたときのイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FormCloseParentInput( object sender , FormClosedEventArgs e )
    {
        try
        {
            // Disposes the closed child and clears the field, so FormLoadParentInput will create a
            // new one next time.
            m_frmParent.Dispose();
            m_frmParent = null;
        }
        catch (Exception e1)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e1.Message);
        }
    }
    /// <summary>
    /// 単位（式）の場合は単価行を締める
    /// </summary>
    /// <param name="dgv"></param>
    private void LockUnitValue( DataGridViewEX dgv )
    {
        try
        {
            // Only changes in column 9 affect column 10; edits in any other column return at once.
            if( dgv.CurrentCell.ColumnIndex != 9 ) // 9:単位
            {
                return;
            }
            DataGridViewRow CurRow = dgv.CurrentRow;
            if( CurRow == null )
            {
                return;
            }
            // When column 9 holds "式" after trimming, column 10 is cleared and locked; any other
            // value unlocks it, so changing away from "式" makes column 10 editable again.
            if( CommonMotions.cnvString( CurRow.Cells[9].Value ).Trim().Equals( "式" ) == true )
            {
                CurRow.Cells[10].Value = "";
                CurRow.Cells[10].ReadOnly = true;
            }
            else
            {
                CurRow.Cells[10].ReadOnly = false;
            }
        }
        catch (Exception e)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e.Message);
        }
    }
    /// <summary>
    /// 起案前に工事金額に間違いがないかを確認
    /// </summary>
    /// <returns>
    ///  True：問題ない
    /// False：不備がある
    /// </returns>
    private bool LinkBudgetPetitionProc()
    {
        try
        {
            // Passes CheckConstructor's result straight through, including its message box and tab
            // switching.
            if( CheckConstructor() == false )
            {
                return false;
            }

            return true;
        }
        catch (Exception e)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e.Message);
            return false;
        }
    }
    /// <summary>
    /// 行単位で背景色を水色系にする
    /// </summary>
    /// <param name="dgv"></param>
    private void SelectRowChangeColor( DataGridViewEX dgv , int CurrentRow )
    {
        try
        {
            // bEventStopFlg starts true, so coloring stays off until another method clears it.
            if( bEventStopFlg == true )
            {
                return;
            }
            // Colors every cell of the grid's current row with the selection colors.
            foreach( DataGridViewCell OnePage in dgv.CurrentRow.Cells )
            {
                OnePage.Style.BackColor = s_RowBackSelectColor;
                OnePage.Style.ForeColor = s_RowForeSelectColor;
            }
        }
        catch (Exception e)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e.Message);
        }
    }

    /// <summary>
    /// デフォルトの行単位で背景色を白系にする
    /// </summary>
    /// <param name="dgv"></param>
    private void DefaultALLRowChangeColor(DataGridViewEX dgv)
    {
        try
        {
            // Does nothing while event handling is stopped, the same guard as the single-row
            // methods.
            if (bEventStopFlg == true)
            {
                return;
            }
            foreach (DataGridViewRow CurRow in dgv.Rows)
            {
                // Every row is reset to white and black before the current row is recolored.
                DefaultRowChangeColor(CurRow);   
            }
            object sender = dgv;
            // Records the grid and its current row index before calling the selection handler,
            // which works from these saved values. A null CurrentRow throws here and is only
            // logged.
            m_ObjBeforeGrid = dgv;
            m_BeforeGridRow = dgv.CurrentRow.Index;

            EventArgs e = new System.EventArgs();
            // Calls the selection-changed handler directly with this grid as sender, so the
            // selection coloring is applied again without a real selection change.
            dgvEntryData_SelectionChanged(sender, e);
        }
        catch (Exception e)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
        }
    }

    /// <summary>
    /// デフォルトの行単位で背景色を白系にする
    /// </summary>
    /// <param name="CurRow"></param>
    private void DefaultRowChangeColor( DataGridViewRow CurRow )
    {
        try
        {
            if( bEventStopFlg == true )
            {
                return;
            }
            // A null row is ignored, so callers may pass a row that no longer exists.
            if( CurRow == null )
            {
                return;
            }
            foreach( DataGridViewCell OnePage in CurRow.Cells )
            {
                OnePage.Style.BackColor = Color.White;
                OnePage.Style.ForeColor = Color.Black;
            }
        }
        catch (Exception e)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e.Message);
        }
    }
    #endregion

    /// <summary>
    /// 承認された場合は問答無用で編集不可
    /// </summary>
    /// <returns></returns>
    private bool ApprovalCheck()
    {
        // The accessor is closed in finally on every path, including the early returns.
        IOProcessApproval IOProcess = new IOProcessApproval();
        try
        {
            // 承認許可コード設定
            int nAppovalCode = ClsExcute.AppovalList.First( x => 
                                                            x.Value.Equals( "積算見積書承認" ) ).Key;
            // Builds the key from the construction code, the estimate approval code, the default
            // order number and 1.
            string KeyName = IOProcess.CreatePrimarykeyString( m_ConstructionCode,
                                                               nAppovalCode ,
                                                               CommonDefine.s_Default_OrderNo , 1 );
            ProcessApproval ApprovalData = new ProcessApproval();
            // 承認データ取得    
            if( IOProcess.SelectAction( KeyName , ref ApprovalData , true ) == false )
            {
                return false; // 起案なし
            }
            // Only status 2 counts as approved; every other status returns false and leaves the
            // estimate editable.
            if( ApprovalData.ApprovalStatus != 2 ) // 2は承認番号
            {
                return false; //起案待ち
            }
            // Reaching here means the estimate is approved, and SetExecMenuStrip then skips
            // building the menu.
            return true;
        }
        catch (Exception e)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e.Message);
            return false;
        }
        finally
        {
            IOProcess.close();
        }
    }
    /// <summary>
    /// コンテキストメニュー作成用
    /// </summary>
    private void SetExecMenuStrip()
    {
        try
        {
            // Returns before the menu is cleared, so for an approved estimate the menu keeps any
            // items it already had; on a new form it is empty, and dgvMaster_ContextMenu then
            // shows nothing.
            if( ApprovalCheck() == true ) // 承認チェック（締め）
            {
                return;
            }
            // グリッドコンテキストメニュー初期化
            m_ExecMenuStrip.Items.Clear();

            // ===================================================
            // 右クリック用メニュー作成
            // ===================================================
            for( int RepeatTime = 0 ; RepeatTime < System.Enum.GetNames( typeof( ConMenuNo ) ).Length ; RepeatTime++ )
            {
                EventHandler EventHandlerNo = null;
                switch( RepeatTime )
                {
                // リストの順番に依存していることに注意
                case 0 :
                    EventHandlerNo = new EventHandler( GridRowCopyExecute );
                    break;
                case 1 :
                    EventHandlerNo = new EventHandler( GridRowPasteExecute );
                    break;
                case 2 :
                    EventHandlerNo = new EventHandler( GridRowRemoveExecute );
                    break;
                case 3 :
                    EventHandlerNo = new EventHandler( GridRowInsertExecute );
                    break;
                case 4 :
                    EventHandlerNo = new EventHandler( GridRowAddExecute );
                    break;
                }
                // A separator goes before every item except the first, so items and separators
                // alternate.
                if( RepeatTime > 0 )
                {
                    m_ExecMenuStrip.Items.Add( "-" );
                }
                // Each entry gets the ContextM text at the same index and the handler picked by
                // the switch.
                m_ExecMenuStrip.Items.Add(new ToolStripMenuItem( ContextM[ RepeatTime ] ,
                                                                 null ,
                                                                 EventHandlerNo ) );

            }//Of *** for
        }
        catch (Exception e)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e.Message);
        }
    }
    /// <summary>
    /// コンテキストメニュー作成用
    /// グリッドを右クリック時にメニューを表示する
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dgvMaster_ContextMenu( object sender , DataGridViewCellMouseEventArgs e )
    {
        try
        {
            // An empty menu means it was never built, for example for an approved estimate, so no
            // menu is shown.
            if( m_ExecMenuStrip.Items.Count < 1 )
            {
                return;
            }
            int PageIndex = TabCollections.SelectedIndex;
            DataGridViewEX dgv = m_EntryPage[PageIndex].EntryDGV;
            int Current = dgv.CurrentCell.RowIndex;
            // With five texts and a separator between each pair, the item indexes are 0 copy, 2
            // paste, 4 delete, 6 insert and 8 add, so index 8 is the add item.
            int LastLineIndex = 8;
            // Add is enabled only on the last row; with RowCount 10, only row index 9 enables it.
            if( Current == ( dgv.RowCount - 1 ) )
            {
                m_ExecMenuStrip.Items[LastLineIndex].Enabled = true;
            }
            else
            {
                m_ExecMenuStrip.Items[LastLineIndex].Enabled = false;
            }

            // コンテキストメニューを表示
            m_ExecMenuStrip.Show();
            Point point = MousePosition;
            m_ExecMenuStrip.Top = point.Y;
            m_ExecMenuStrip.Left = point.X;
        }
        catch (Exception e1)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e1.Message);
        }
    }
    /// <summary>
    /// 当行コピー機能追加
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void GridRowCopyExecute( object sender , EventArgs e )
    {
        try
        {
            // Acts on the grid of the selected tab, whichever grid was clicked.
            int PageIndex = TabCollections.SelectedIndex;
            DataGridViewEX dgv = m_EntryPage[PageIndex].EntryDGV;
            // Every row action here returns when there is no current row, so an empty grid is left
            // as it is.
            if( dgv.CurrentRow == null ) // 対象行が無い
            {
                return;
            }
            // 行コピー実行
            dgv.RowCopyAction();
        }
        catch (Exception e1)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e1.Message);
        }
    }
    /// <summary>
    /// 当行貼り付け機能追加
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void GridRowPasteExecute( object sender , EventArgs e )
    {
        try
        {
            int PageIndex = TabCollections.SelectedIndex;
            DataGridViewEX dgv = m_EntryPage[PageIndex].EntryDGV;
            if( dgv.CurrentRow == null ) // 対象行が無い
            {
                return;
            }
            // 行ペーストを実行
            dgv.RowPasteAction( true );
            /// ---------- 変更あり
            m_bChengeAns = true;
        }
        catch (Exception e1)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e1.Message);
        }
    }
    /// <summary>
    /// 行削除機能
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void GridRowRemoveExecute( object sender , EventArgs e )
    {
        try
        {
            int PageIndex = TabCollections.SelectedIndex;
            DataGridViewEX dgv = m_EntryPage[PageIndex].EntryDGV;
            if( dgv.CurrentRow == null ) // 対象行が無い
            {
                return;
            }
            // 行削除を実行
            dgv.RowRemoveAction();
            /// ---------- 変更あり
            m_bChengeAns = true;
        }
        catch (Exception e1)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e1.Message);
        }
    }
    /// <summary>
    /// 行を挿入する
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void GridRowInsertExecute( object sender , EventArgs e )
    {
        try
        {
            int PageIndex = TabCollections.SelectedIndex;
            DataGridViewEX dgv = m_EntryPage[PageIndex].EntryDGV;
            if( dgv.CurrentRow == null ) // 対象行が無い
            {
                return;
            }
            // 行挿入を実行
            dgv.RowInsertAction();
            /// ---------- 変更あり
            m_bChengeAns = true;
        }
        catch (Exception e1)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e1.Message);
        }
    }
    /// <summary>
    /// 行追加機能の動作
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void GridRowAddExecute( object sender , EventArgs e )
    {
        try
        {
            int PageIndex = TabCollections.SelectedIndex;
            DataGridViewEX dgv = m_EntryPage[PageIndex].EntryDGV;
            if( dgv.CurrentRow == null ) // 対象行が無い
            {
                return;
            }
            // 行追加実行
            dgv.RowAddAction();
            /// ---------- 変更あり
            m_bChengeAns = true;
        }
        catch (Exception e1)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e1.Message);
        }
    }
/// <summary>
/// 申請処理
/// 見積一覧表へリンクして積算情報と工事情報の金額を合わせる
/// 見積登録データと見積合計データを登録して
/// 協力業者選定フローを作動させる
/// </summary>
/// <returns></returns>
    private bool PettionProcess()
    {
        // The accessor is closed in finally on every path.
        IOEstimateData IOData = new IOEstimateData();
        try
        {
            // 変更を保存するかの確認
            StringBuilder sbTextBuilder = new StringBuilder();
            // The key is built from the construction code and 0.
            sbTextBuilder.Append( IOData.CreatePrimarykeyString( m_ConstructionCode , 0 ) );
            // 主キー項目作成
            EstimateData DataInfo = new EstimateData();
            // If no estimate record exists yet, the form is treated as changed so the data is
            // registered before the petition.
            if( !IOData.SelectAction( sbTextBuilder.ToString() , ref DataInfo , true ) )
            {
                // 該当データがない場合はデータ変更ありにする
                m_bChengeAns = true;
            }

            if( m_bChengeAns )
            {
                // A failed save stops the petition before any check runs.
                if( !DataEntryProcess() )
                {
                    return false;
                }
            }

            // The saved rows must pass the allocation check and then the approval-sequence check
            // before a process is queued.
            if( CheckConstructor() == false )
            {
                return false;
            }
            // 申請条件の確認(v0.2)
            if( CheckApprovalSequence() == false )
            {
                return false;
            }

            // Gets an index from ClsExcute.NextProcess for process number 205; the construction
            // code, the approval flow code and the default order number are appended to its
            // parameters in that order.
            int Index = ClsExcute.NextProcess( 205 );
            ClsExcute.ProcControlPara[Index].IntExecParameter.Add( m_ConstructionBaseInfo.ConstructionCode );
            int nFlowType = ClsExcute.AppovalList.First( x =>
                                                         x.Value.Equals( "積算見積書承認" ) ).Key;
            ClsExcute.ProcControlPara[Index].IntExecParameter.Add( nFlowType );
            ClsExcute.ProcControlPara[Index].IntExecParameter.Add(CommonDefine.s_Default_OrderNo );

            return true;
        }
        catch (Exception e)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e.Message);
            return false;
        }
        finally
        {
            IOData.close();
        }
    }
    /// <summary>
    /// 確認処理
    /// 見積一覧表へリンクして積算情報と工事情報の金額を合わせる
    /// 見積登録データと見積合計データを登録して
    /// 協力業者選定フローを作動させる
    /// </summary>
    /// <returns></returns>
    private bool OneApprovalProcess()
    {
        // The approval screen and the accessor are released in finally on every path.
        FrmApprovalScreen frmApproval = new FrmApprovalScreen();
        IOEstimateData IOData = new IOEstimateData();
        try
        {
            // 変更を保存するかの確認
            StringBuilder sbTextBuilder = new StringBuilder();
            sbTextBuilder.Append( IOData.CreatePrimarykeyString( m_ConstructionCode , 0 ) );
            // 主キー項目作成
            EstimateData DataInfo = new EstimateData();
            // As in PettionProcess, a missing estimate record forces a save before the approval
            // step.
            if( !IOData.SelectAction( sbTextBuilder.ToString() , ref DataInfo , true ) )
            {
                // 該当データがない場合はデータ変更ありにする
                m_bChengeAns = true;
            }

            if( m_bChengeAns )
            {
                if( !DataEntryProcess() )
                {
                    return false;
                }
            }

            // Confirmation is asked only after the save, so a No answer still leaves the saved
            // data in place.
            if( MessageBox.Show("確認処理を行います、確認後は変更できません。\r\nよろしいでしょうか？" , "処理確認" ,
                                MessageBoxButtons.YesNo , MessageBoxIcon.Question )
               != DialogResult.Yes )
            {
                return false;
            }

            // 見積承認
            frmApproval.ConstructionCode = m_ConstructionCode;
            int nFlowType = ClsExcute.AppovalList.First( x =>
                                                         x.Value.Equals( "積算見積書承認" ) ).Key;
            frmApproval.ApprovalCode = nFlowType;
            frmApproval.OrderNo = CommonDefine.s_Default_OrderNo;
            // The approval screen is shown minimized and then hidden, so its approval runs without
            // the user seeing it.
            frmApproval.WindowState = FormWindowState.Minimized;
            frmApproval.Show();
            frmApproval.Visible = false;
            // The approval screen's OneApprovalProcess property decides the result; false stops
            // here without the completion message.
            if( !frmApproval.OneApprovalProcess )
            {
                return false;
            }
            // 登録実行確認メッセージ
            CommonMotions.EntryEndMessage( "積算見積書" , "確認" );

            return true;
        }
        catch (Exception e)
        {
            logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , e.Message);
            return false;
        }
        finally
        {
            // The approval screen is closed and disposed even when the approval failed or threw.
            frmApproval.Close();
            frmApproval.Dispose();
            IOData.close();
        }
    }
#endregion
    }
}
