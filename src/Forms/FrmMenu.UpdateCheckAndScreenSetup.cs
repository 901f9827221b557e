/*
 * Runs the menu form's startup and screen-building steps. On startup it compares server version
 * data with the running build and then either returns normally, copies the updater and restarts,
 * or starts an external updater. It also shows the login dialog, loads the user's security record
 * and permitted process codes, and builds each tab's button layout from those codes. A tab number
 * looked up by page name in MenuTabName drives sort clearing, grid loading, header colours and
 * column widths. Every method catches its own exceptions and logs them with the calling method's
 * name, so a failure never reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.Master;
using log4net;

namespace ProcessManagement.Forms
{
    public partial class FrmMenu : Form
    {
        #region システム更新チェック
        /// <summary>
        /// システムバージョンチェック
        /// </summary>
        private void SetInitXmlFileData()
        {
            // Copies the FTP user, password and server path from the loaded connection model into
            // the shared CommonDefine fields, and replaces each empty value with a built-in
            // default.
            try
            {
                CommonDefine.m_FTP_USER_NAME = CommonMotions.DFRModel.FTPConnect.FTPUser;
                CommonDefine.m_FTP_PASSWORD = CommonMotions.DFRModel.FTPConnect.FTPPassword;
                CommonDefine.m_FTP_SERVER_PATH = CommonMotions.DFRModel.FTPConnect.FTPServer;
                // Each of the three values is checked on its own, so only the empty ones are
                // replaced. If the model holds null, Length throws and the catch block logs it,
                // which leaves any fields assigned before the null in place.
                if (CommonDefine.m_FTP_USER_NAME.Length < 1)
                {
                    CommonDefine.m_FTP_USER_NAME = "ftpuser";
                }
                if (CommonDefine.m_FTP_PASSWORD.Length < 1)
                {
                    CommonDefine.m_FTP_PASSWORD = "<FTP_PASSWORD>";
                }
                if (CommonDefine.m_FTP_SERVER_PATH.Length < 1)
                {
                    CommonDefine.m_FTP_SERVER_PATH = "ftp://203.0.113.10:990/APP/";
                }
            }
            catch (Exception exception)
            {
                // The error is logged and not rethrown, so InitUpdateProc carries on with whatever
                // FTP values were already assigned.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }
        /// <summary>
        /// システムバージョンアップ処理
        /// </summary>
        /// <returns>処理結果</returns>
        private SystemUpdate InitUpdateProc()
        {
            // Decides how startup proceeds and returns ExecNormal to continue, ExecUpdate when a
            // restart or external updater has been started, and Abort when an exception occurred.
            // Outside production runs it returns ExecNormal at once and touches no server data.
            try
            {
                //デバッグ専用
                if (!CommonMotions.ProductionExecution) { return SystemUpdate.ExecNormal; }
                // The FTP settings are filled in before server version data is fetched or any
                // update files are copied.
                SetInitXmlFileData();
                SystemExecute wsystemRec = new SystemExecute();
                //サーバーからデータ取得
                CommonMotions.GetSystemExecute(ref wsystemRec);
                // The copy-tool version from the server is compared with the running build's
                // constant. Any difference, higher or lower, triggers the file copy, and matching
                // values skip this whole block.
                if (wsystemRec.UpDateCopyVersion != CommonVersion.s_UpDateCopyVersion)
                {
                    // ClsUpDateフォルダがないか、更新ソフトがより高いバージョンならCopyする
                    ClsUpDate.UpdateAndEnvFileCopy();
                    // The restart happens here only when the main system version already matches.
                    // If the system version also differs, control falls through to the next block,
                    // which launches UpDateCopy.exe instead.
                    if (wsystemRec.SystemVersion == CommonVersion.s_SystemVersion)
                    {
                        // The login-end flag is set before the restart is requested so the rest of
                        // the form can tell that startup is ending.
                        m_LoginEndFlg = true;
                        //ファイルをコピーしたら再起動
                        Application.Restart();
                        // Application.Restart asks the application to shut down and start again.
                        // Returning ExecUpdate lets the caller stop its own startup work.
                        return SystemUpdate.ExecUpdate;
                    }
                }
                //システムのバージョンが上がっていたら
                if (wsystemRec.SystemVersion != CommonVersion.s_SystemVersion)
                {
                    //UpDateCopyが存在していなければ何もしない
                    string wPath = Environment.CurrentDirectory + "\\" + "UpDateCopy.exe";
                    // If the updater executable is missing from the current directory, a version
                    // mismatch is treated as a normal start and no update is run.
                    if (!File.Exists(wPath))
                    {
                        return SystemUpdate.ExecNormal;
                    }
                    // The flag is set before the external updater starts, matching the restart
                    // branch above.
                    m_LoginEndFlg = true;
                    //更新プログラムを起動
                    System.Diagnostics.Process.Start(wPath);
                    //ここでリターン
                    return SystemUpdate.ExecUpdate;
                }
                // Reached when both versions match, or when only the copy-tool version differed
                // and the system version still matched.
                return SystemUpdate.ExecNormal;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                // Abort is kept apart from ExecNormal so the caller can tell a failed check from
                // an up-to-date system.
                return SystemUpdate.Abort;
            }
        }
        #endregion
        #region システム更新有無表示
        /// <summary>
        /// サーバーのシステムが更新されているか
        /// </summary>
        private void SysUpDateMesage()
        {
            // Fetches the server's version record and makes the update notice label visible when
            // the system version differs from the running one. The label is only ever shown here,
            // never hidden, so once it appears it stays visible for the rest of the session.
            try
            {
                //サーバーと比較　noticeを情報を載せるlabelのvisibleをtrueにする
                SystemExecute wsystemRec = new SystemExecute();
                //サーバーからデータ取得
                CommonMotions.GetSystemExecute(ref wsystemRec);
                // Only the system version is compared here, not the copy-tool version, so a change
                // to the copy tool alone shows no notice.
                if (wsystemRec.SystemVersion != CommonVersion.s_SystemVersion)
                {
                    lblUpdateNotice.Visible = true;
                    return;
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                // On any error the notice label keeps its current visibility.
                return;
            }
        }
        #endregion
        #region 実行

        /// <summary>
        /// Wraps DisplayGridList so that any exception it lets through is logged here instead of
        /// reaching the event that called it.
        /// </summary>
        private void DisplayDataLoad()
        {
            try
            {
                DisplayGridList();
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }
        /// <summary>
        /// コントロール群に存在するテキストのないボタンを隠す
        /// </summary>
        /// <param name="TopControl">コントロール群</param>
        private void ButtonControlVisibleSet(Control.ControlCollection TopControl)
        {
            // Looks only at the direct children of the given collection and does not descend into
            // nested containers. GetType().Equals matches the exact Button type, so classes
            // derived from Button are left alone. Buttons that have text are never made visible
            // here, only buttons with empty text are hidden.
            foreach (Control wControl in TopControl)
            {
                if (wControl.GetType().Equals(typeof(Button)))
                {
                    if (wControl.Text.Length == 0)
                    {
                        wControl.Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// 選択されたタブのソート状態を無しにする
        /// </summary>
        private void ClearGridSort(bool TabChg = true)
        {
            // Uses the selected tab's number from MenuTabName to pick which grid's sort state to
            // clear. A tab name missing from that map throws, and the catch block logs it.
            try
            {
                if (tabMenu.SelectedTab == null)
                {
                    return;
                }
                string tabName = tabMenu.SelectedTab.Name;
                // Tab numbers with no case here, such as 12 and above, leave every grid's sort
                // state untouched.
                switch (MenuTabName[tabName])
                {
                    case 1:
                        ClearGridSortStatus(dgvBusinessMessage);
                        break;
                    case 2:
                        ClearGridSortStatus(dgvMessageBoard);
                        break;
                    case 3:
                        ClearGridSortStatus(dgvApproval);
                        break;
                    case 4:
                        ClearGridSortStatus(dgvPersonApp);
                        break;
                    case 5:
                        ClearGridSortStatus(dgvSalesInProjects);
                        break;
                    case 6:
                        ClearGridSortStatus(dgvTenders);
                        break;
                    case 7:
                        ClearGridSortStatus(dgvApproval);
                        break;
                    case 8:
                        ClearGridSortStatus(dgvConstructionProjects);
                        break;
                    case 9:
                        ClearGridSortStatus(dgvFluctuationProjects);
                        break;
                    case 10:
                        // DisplayGridList passes false so the numeric up-down keeps the user's
                        // value while the grid reloads. On a real tab change the Minimum is
                        // lowered to 0 first, because setting Value below Minimum would throw.
                        if (TabChg)
                        {
                            numUDNonOrder.Minimum = 0;
                            numUDNonOrder.Value = 0;
                        }
                        ClearGridSortStatus(dgvNonOrders);
                        break;
                    case 11:
                        if (TabChg)
                        {
                            numUDCompletion.Minimum = 0;
                            numUDCompletion.Value = 0;
                        }
                        ClearGridSortStatus(dgvCompletionOfConstruction);
                        break;
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }
        /// <summary>
        /// 選択したタブのグリッド項目一覧
        /// </summary>
        private void DisplayGridList()
        {
            // Refreshes the selected tab. It first checks for a server update when the product
            // type is Originals. It then clears the grid sort without resetting the numeric
            // filters, resizes the grid columns to the window state, and finally calls the loader
            // for that tab's number.
            try
            {
                #region サーバーと比較
                // Only the Originals product type compares against the server on each refresh, and
                // the other listed types do nothing here.
                switch (ProductDefine.ProductType)
                {
                    case (int)ProductDefine.ProductTypeDef.Originals:
                        SysUpDateMesage();
                        break;
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType1:
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType2_1:
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType2_2:
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType3:
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType4:
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType5:
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType6:
                        //なし
                        break;
                }
                #endregion
                if (tabMenu.SelectedTab == null)
                {
                    return;
                }
                // Passing false keeps the numeric up-down values on tabs 10 and 11, so the reload
                // below uses the current filter.
                ClearGridSort(false);
                string tabName = tabMenu.SelectedTab.Name;
                //タブ名から登録されているタブの順番IDを取り出す
                int MenuNoId = MenuTabName[tabName];

                // m_Alldgv is zero-based while tab numbers start at 1, so tab 1 uses index 0. Tabs
                // with no grid skip the resize.
                if (m_Alldgv[MenuNoId - 1] != null)
                {
                    bool bNormal = false;
                    // A maximized window spreads extra width across the columns, and a normal
                    // window uses the base widths. A minimized window keeps the default false and
                    // is treated like maximized.
                    if (WindowState == FormWindowState.Maximized)
                    {
                        bNormal = false;
                    }
                    else if (WindowState == FormWindowState.Normal)
                    {
                        bNormal = true;
                    }
                    TabPageSizeChange(tabMenu.SelectedTab, bNormal);
                }
                // Tabs 5 to 11 (apart from 7's shared loader) reset their filter combo box to no
                // selection before loading. The TextChanged handler is detached during the reset
                // so clearing the selection does not fire the handler's own reload, and it is
                // reattached before the data is loaded.
                switch (MenuNoId)
                {
                    case 2://メッセージボード
                        DispMessageBoard(2);
                        break;
                    case 1://営業伝達事項
                        DispMessageBoard(1);
                        break;
                    case 6://入札予定
                        comboBox2.TextChanged -= comboBox2_TextChanged;
                        comboBox2.SelectedIndex = -1;
                        comboBox2.TextChanged += comboBox2_TextChanged;
                        DispTenders();
                        break;
                    case 7://予算書／実行予算書／予定原価
                        comboBox3.TextChanged -= comboBox3_TextChanged;
                        comboBox3.SelectedIndex = -1;
                        comboBox3.TextChanged += comboBox3_TextChanged;
                        DispBudgetUpProjects();
                        break;
                    case 5://営業中案件
                        comboBox1.TextChanged -= comboBox1_TextChanged;
                        comboBox1.SelectedIndex = -1;
                        comboBox1.TextChanged += comboBox1_TextChanged;
                        DispSalesInProjects();
                        break;
                    case 8://施工中工事
                        // Tabs 8, 10 and 11 also set their numeric up-down to its initial state
                        // before loading, and the other tabs have no such control.
                        SetInitNumUDData(numUDConstPro);
                        comboBox4.TextChanged -= comboBox4_TextChanged;
                        comboBox4.SelectedIndex = -1;
                        comboBox4.TextChanged += comboBox4_TextChanged;
                        DispConstructionProjects();
                        break;
                    case 9://工事変更一覧
                        comboBox5.TextChanged -= comboBox5_TextChanged;
                        comboBox5.SelectedIndex = -1;
                        comboBox5.TextChanged += comboBox5_TextChanged;
                        DispFluctuationProjects();
                        break;
                    case 10://受注残工事明細
                        SetInitNumUDData(numUDNonOrder);
                        comboBox6.TextChanged -= comboBox6_TextChanged;
                        comboBox6.SelectedIndex = -1;
                        comboBox6.TextChanged += comboBox6_TextChanged;
                        DispNonOrders();
                        break;
                    case 11://完工工事明細
                        SetInitNumUDData(numUDCompletion);
                        comboBox7.TextChanged -= comboBox7_TextChanged;
                        comboBox7.SelectedIndex = -1;
                        comboBox7.TextChanged += comboBox7_TextChanged;
                        DispCompletionOfConstruction();
                        break;
                    case 12:
                        DispActionList();
                        break;
                    case 13:
                        DispStaffAssignment(0);
                        break;
                    case 14:
                        DispSalesGraph(true);
                        break;
                    case 3://工事書類確認
                        DispConstrApp();
                        break;
                    case 4://個人書類確認
                        DispPersonApp();
                        break;
                    // Any tab number without a loader hides the reload, search and copy buttons,
                    // so they never act on a tab that has no grid.
                    default:
                        btnReLoadData.Visible = false;
                        btnConstrSearch.Visible = false;
                        btnDataCopy.Visible = false;
                        break;
                }
                return;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                return;
            }
            finally
            {
                // Runs on every exit path, including the early return when no tab is selected and
                // the error path.
                GC.Collect();
            }
        }
        /// <summary>
        /// TabPageを作成後の初期表示のための描画と最初のページの表示
        /// </summary>
        /// <param name="e">イベント</param>

        private void InitTabConDraw(DrawItemEventArgs e)
        {
            // Paints the tab control's whole client area black and then draws the page frame for
            // the tab at e.Index. The black fill covers the control's default tab lines before the
            // frame is drawn over it.
            try
            {
                //TabPageのクライアント領域
                TabPage workTabPage = tabMenu.TabPages[e.Index];
                //この色で塗りつぶしておいてタブのラインを取り除く
                Brush b = new SolidBrush(Color.Black);
                // The black fill happens before the page-count check, so an empty control still
                // ends up painted black.
                e.Graphics.FillRectangle(b, tabMenu.ClientRectangle);
                if (tabMenu.TabPages.Count == 0)
                {
                    return;
                }
                // The page bounds are widened by 2 px to the left and top and grown by 5 px in
                // width and height so the drawn frame covers the page edge. For example, bounds
                // (10, 30, 200, 100) become (8, 28, 205, 105).
                Rectangle wrkArea = new Rectangle(workTabPage.Bounds.X - 2, workTabPage.Bounds.Y - 2, workTabPage.Bounds.Width + 5, workTabPage.Bounds.Height + 5);
                //タブページを描画
                TabRenderer.DrawTabPage(e.Graphics, wrkArea);
                return;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                return;
            }
            finally
            {
                // Control.Update forces the invalidated parts of the form to repaint now, and it
                // runs even when drawing failed.
                Update();
            }
        }
        /// <summary>
        /// タブページのヘッダ部分
        /// </summary>
        /// <param name="sender">タブコントロール</param>
        /// <param name="e">イベント</param>
        private void tabDrawItem(object sender, DrawItemEventArgs e)
        {
            // Owner-draw handler for one tab header. It picks a background and text brush from the
            // tab's number, fills the header rectangle, and draws the caption centred both ways.
            try
            {
                TabControl wTabMenu = (TabControl)sender;
                TabPage workTabPage = wTabMenu.TabPages[e.Index];
                //必ず最初に初期値を代入しておく
                Brush wBrushBackColor = null;
                Brush wBrushFontColor = null;
                Color workCorcolor;
                // The header's colours come from the tab number stored under the page name in
                // MenuTabName, not from the tab's position. This keeps colours fixed when tabs are
                // added or removed.
                int MenuNoId = MenuTabName[workTabPage.Name];
                switch (MenuNoId)
                {
                    case 1:
                        wBrushBackColor = new SolidBrush(Color.DarkMagenta);
                        wBrushFontColor = Brushes.Gold;
                        break;
                    case 2:
                        wBrushBackColor = new SolidBrush(Color.Red);
                        wBrushFontColor = Brushes.White;
                        break;
                    case 3:
                    case 4:
                        wBrushBackColor = new SolidBrush(Color.Gold);
                        wBrushFontColor = Brushes.Black;
                        break;
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                        // Tabs 5 to 11 and 15 to 20 reuse the page's own back colour for the
                        // header, and differ only in white or black text.
                        wBrushBackColor = new SolidBrush(workTabPage.BackColor);
                        wBrushFontColor = Brushes.White;
                        break;
                    case 12:
                        wBrushBackColor = new SolidBrush(Color.Yellow);
                        wBrushFontColor = Brushes.Black;
                        break;
                    case 13:
                        wBrushBackColor = new SolidBrush(Color.Orange);
                        wBrushFontColor = Brushes.Black;
                        break;
                    case 14:
                        wBrushBackColor = new SolidBrush(Color.DarkOrange);
                        wBrushFontColor = Brushes.Black;
                        break;
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                        wBrushBackColor = new SolidBrush(workTabPage.BackColor);
                        wBrushFontColor = Brushes.Black;
                        break;
                    case 21:
                        wBrushBackColor = new SolidBrush(workTabPage.BackColor);
                        // Tab 21 draws its text in the complementary colour of the page's back
                        // colour, so the caption stays readable whatever colour the user picked.
                        workCorcolor = CommonMotions.GetComplementaryColor(workTabPage.BackColor);
                        wBrushFontColor = new SolidBrush(workCorcolor);
                        break;
                }
                //文字列の配置を指定
                StringFormat wStringFormat = new StringFormat();
                //文字列を描画する長方形の、描画結果に対する水平方向の配置を"中央"にする
                wStringFormat.Alignment = StringAlignment.Center;
                //文字列を描画する長方形の、描画結果に対する垂直方向の配置を"中央"にする
                wStringFormat.LineAlignment = StringAlignment.Center;
                //タブページヘッダの四角を描画
                Rectangle wrkArea = wTabMenu.GetTabRect(e.Index);
                //四角を背景色で塗りつぶす
                e.Graphics.FillRectangle(wBrushBackColor, wrkArea);
                // Tab 13's header caption depends on the product type and is not taken from the
                // page text. Every other tab draws its page Text.
                if (MenuNoId != 13)
                {
                    //テキストを表示
                    e.Graphics.DrawString(workTabPage.Text, workTabPage.Font, wBrushFontColor, wrkArea, wStringFormat);
                }
                else
                {
                    //製品種別ごとのタブ名称
                    string wrkText = string.Empty;
                    string wrkFix = string.Empty;
                    switch (ProductDefine.ProductType)
                    {
                        case (int)ProductDefine.ProductTypeDef.Originals:
                            wrkText = "人員配置";
                            wrkFix = "人\u3000\u3000員\u3000\u3000配\u3000\u3000置\u3000\u3000一\u3000\u3000覧";
                            break;
                        case (int)ProductDefine.ProductTypeDef.ProductsModelType1:
                        case (int)ProductDefine.ProductTypeDef.ProductsModelType2_1:
                        case (int)ProductDefine.ProductTypeDef.ProductsModelType2_2:
                        case (int)ProductDefine.ProductTypeDef.ProductsModelType3:
                        case (int)ProductDefine.ProductTypeDef.ProductsModelType4:
                        case (int)ProductDefine.ProductTypeDef.ProductsModelType5:
                        case (int)ProductDefine.ProductTypeDef.ProductsModelType6:
                            wrkText = "工事一覧";
                            wrkFix = "工\u3000\u3000事\u3000\u3000予\u3000\u3000定\u3000\u3000一\u3000\u3000覧";
                            break;
                    }
                    // label15 on the page is updated each time tab 13's header is redrawn, so it
                    // always matches the current product type.
                    label15.Text = wrkFix;
                    e.Graphics.DrawString(wrkText, workTabPage.Font, wBrushFontColor, wrkArea, wStringFormat);
                }

            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }
        #endregion
        #region タブページのレイアウト作成
        /// <summary>
        /// メンテナンスメニューを作成
        /// </summary>
        private void DisplayDataMenteTab()
        {
            // Rebuilds the maintenance tab. It clears the table, colours and titles the page,
            // picks the button grid for the product type, and adds one button for each grid cell
            // whose code is among the login user's permitted process codes. It must run after
            // LoginUserProcExe has been filled, or no buttons appear.
            try
            {
                //メンテナンスメニューをすべて初期化
                for (int i = tblLayoutMaster.RowCount - 1; i >= 0; i--)
                {
                    // Rows are removed from the last to the first so that removing one row never
                    // shifts the index of a row still to be removed.
                    TableLayoutRowRemove(tblLayoutMaster, i);
                }
                // The table height goes back to a single row's height, and TableLayoutRowAdd grows
                // it again for each extra line.
                tblLayoutMaster.Height = s_MentenanceRowHeight;
                m_MentenanceButton.Clear();
                //マスタメンテナンス画面のタブがTabMenuの何番目かを探す
                int SetNo = tabMenu.TabPages.IndexOf(m_tabManager.PageArray[20].TabPage);
                if (SetNo < 0) { return; }
                //メニューの背景色を作り、メンテのページの色と合わせる
                Color workObjColor = CommonMotions.getBackForeColor(CommonMotions.LoginUserSecurity.SelectBackColor, TermMaster.PalceOfColorDef.BackColor);
                tabMenu.TabPages[SetNo].BackColor = workObjColor;
                tblLayoutMaster.BackColor = workObjColor;
                //タブのテキストを変更
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode)
                {
                    // The administrator's code gets a fixed title, and other users see their
                    // security group name followed by the word for master.
                    tabMenu.TabPages[SetNo].Text = "マスタメンテ";
                }
                else
                {
                    tabMenu.TabPages[SetNo].Text = CommonMotions.LoginUserSecurity.SecName + "マスタ";
                }
                #region どのプロダクトタイプが何行何列をつくるか
                // Each product type has its own two-dimensional table of process codes, where a
                // row is a menu line and a column is a button slot. Types with no table leave this
                // null, and the method returns without buttons.
                int[,] workMenteData = null;
                switch (ProductDefine.ProductType)
                {
                    case (int)ProductDefine.ProductTypeDef.Originals:
                        workMenteData = MentMenuButtonOrg;
                        break;
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType1:
                        workMenteData = MentMenuButtonPro1;
                        break;
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType2_1:
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType2_2:
                        workMenteData = MentMenuButtonPro2;
                        break;
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType3:
                        workMenteData = MentMenuButtonPro3;
                        break;
                }
                #endregion
                if (workMenteData == null) { return; }
                // bLineExists records whether the current grid row has produced a button yet.
                // bLineFirst makes the first line reuse the table's existing row instead of adding
                // a new one. A grid row with no permitted codes adds nothing, so lines close up.
                // For example, if only grid rows 0 and 2 match, they fill table row 0 and the next
                // added row.
                bool bLineExists = false;
                bool bLineFirst = true;
                //2次元配列の"行"の数だけくり返す
                for (int i = 0; i < workMenteData.GetLength(0); i++)
                {
                    bLineExists = false;
                    //2次元配列の"列"の数だけくり返す
                    for (int j = 0; j < workMenteData.GetLength(1); j++)
                    {
                        // Only process codes of 101 and above count as maintenance entries. The
                        // loop stops at the first matching permission, so a duplicate code in the
                        // list still gives one button.
                        foreach (ProcessExcute TempRec in CommonMotions.LoginUserProcExe)
                        {
                            if (TempRec.ExecCode >= 101)
                            {
                                if (workMenteData[i, j] == TempRec.ExecCode)
                                {
                                    if (!bLineExists)
                                    {
                                        if (!bLineFirst)
                                        {
                                            // TableLayoutRowAdd adds two table rows at once, and
                                            // ButtonAdd places each button into the last of them.
                                            TableLayoutRowAdd(tblLayoutMaster);
                                        }
                                        bLineFirst = false;
                                    }
                                    // Buttons take every other column, so grid columns 0, 1 and 2
                                    // land in table columns 0, 2 and 4. Each button is 267 by 36.
                                    ButtonAdd(tblLayoutMaster, j * 2, TempRec, 267, 36);
                                    bLineExists = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                return;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                return;
            }
            finally
            {
                GC.Collect();
            }
        }
        /// <summary>
        /// 受注処理画面
        /// </summary>
        private void DisplayOrdersTab()
        {
            // Hides empty buttons in the orders layout and shows the two 0300/0301 buttons only
            // for the Originals product type when the user's rank equals the first or second entry
            // in SecurityRankList.
            try
            {
                //起動前に表示するボタンを初期化、すべてのボタンのスペースを隠す
                ButtonControlVisibleSet(tblLayoutOrder.Controls);
                int workRankIndex1 = 0;
                int workRankIndex2 = 1;
                // Both buttons are hidden first, so every path except the matching-rank one leaves
                // them hidden.
                btnOrder0300.Visible = false;
                btnOrder0301.Visible = false;
                switch (ProductDefine.ProductType)
                {
                    case (int)ProductDefine.ProductTypeDef.Originals:
                        if ((CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[workRankIndex1].Key) ||
                                 (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[workRankIndex2].Key)) // 権限ランク
                        {
                            btnOrder0300.Visible = true;
                            btnOrder0301.Visible = true;
                        }
                        break;
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType1:
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType2_1:
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType2_2:
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType3:
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType4:
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType5:
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType6:
                        //なし
                        break;
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }
        /// <summary>
        /// 工事書類表示
        /// </summary>
        private void DisplayConstructionTab()
        {
            try
            {
                //起動前に表示するボタンを初期化、すべてのボタンのスペースを隠す
                tblLayoutConstruction.Width = pnlConstruction.Width - 20;
                ButtonControlVisibleSet(tblLayoutConstruction.Controls);
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }
        /// <summary>
        /// 庶務系表示
        /// </summary>
        private void DisplayAffairsTab()
        {
            try
            {
                //起動前に表示するボタンを初期化、すべてのボタンのスペースを隠す
                tblLayoutAffairs.Width = pnlAffairs.Width - 20;
                ButtonControlVisibleSet(tblLayoutAffairs.Controls);
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// 書類承認画面
        /// </summary>
        private void DisplayDocApprovalTab()
        {
            try
            {
                //起動前に表示するボタンを初期化、すべてのボタンのスペースを隠す
                ButtonControlVisibleSet(tableLayoutDocuments.Controls);
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }
        /// <summary>
        /// 量産品１画面
        /// </summary>
        private void DispMassProductionMenu1()
        {
            try
            {
                //起動前に表示するボタンを初期化、すべてのボタンのスペースを隠す
                ButtonControlVisibleSet(tblLyoutMassProduction1.Controls);
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }
        /// <summary>
        /// 量産品２画面
        /// </summary>
        private void DispMassProductionMenu2()
        {
            try
            {
                //起動前に表示するボタンを初期化、すべてのボタンのスペースを隠す
                ButtonControlVisibleSet(tblLyoutMassProduction2.Controls);
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }
        /// <summary>
        /// 画面内容初期化
        /// </summary>
        private void DisplayScreenSetup()
        {
            // Builds every static tab layout in a fixed order. DisplayDataMenteTab depends on the
            // login user's process list, so this must run after login has loaded it. The method
            // then fills the title, the date and the version labels.
            try
            {
                DisplayOrdersTab();
                DisplayConstructionTab();
                DisplayAffairsTab();
                DisplayDocApprovalTab();
                DisplayDataMenteTab();
                DispMassProductionMenu1();
                DispMassProductionMenu2();
                #region ファイルバージョン取得
                // The version info is stored in m_VersionInfo before the version label below reads
                // its ProductVersion.
                m_VersionInfo = CommonMotions.ProductVersionInfo;
                #endregion
                lblTitle.Text = CommonMotions.GetExecFileName();
                DateTime dateTime = DateTime.Now;
                // Month and day are padded to two digits, so month 3 and day 7 appear as 03 and 07
                // between the Japanese date markers.
                string s = string.Format("{0}年{1}月{2}日", dateTime.Year, dateTime.Month.ToString("00"), dateTime.Day.ToString("00"));
                lblDate.Text = s;
                lblVersion.Text = string.Format("Version.{0}", m_VersionInfo.ProductVersion);
                tabMenu.SelectedIndex = 0; // tabMenu.SelectedIndexを初期化してTabPage非表示問題対応
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }
        #endregion
        #region 汎用メソッド
        /// <summary>
        /// 指定行のコントロールを削除し、以降の行を詰める
        /// </summary>
        /// <param name="tlp">対象のTableLayout</param>
        /// <param name="removeRow">削除する行</param>
        private void TableLayoutRowRemove(TableLayoutPanel tlp, int removeRow)
        {
            // Removes one row of a TableLayoutPanel, disposes that row's controls, moves every
            // later row up by one, and removes the row and its style. Layout is suspended for the
            // whole operation so the panel is not redrawn at each step.
            try
            {
                tlp.SuspendLayout();
                // 全コントロールにセルポジションを指定
                foreach (Control control in tlp.Controls)
                {
                    // Pins each control to the cell it currently occupies, so the position lookups
                    // and moves below work on fixed cells. The row and column counts grow if a
                    // control sits outside them.
                    TableLayoutPanelCellPosition wPos = tlp.GetPositionFromControl(control);
                    tlp.SetCellPosition(control, wPos);
                    // 行数・列数が足りなければ拡張する
                    if (tlp.RowCount <= wPos.Row)
                    {
                        tlp.RowCount = wPos.Row + 1;
                    }
                    if (tlp.ColumnCount <= wPos.Column)
                    {
                        tlp.ColumnCount = wPos.Column + 1;
                    }
                }
                for (int i = 0; i < tlp.ColumnCount; i++)
                {
                    //削除する行のコントロールを取り出す
                    Control control = tlp.GetControlFromPosition(i, removeRow);
                    if (control == null) { continue; }
                    //コントロールを削除して破棄する
                    tlp.Controls.Remove(control);
                    // The removed controls are disposed as well as detached, so they cannot be
                    // reused afterwards.
                    control.Dispose();
                }
                //削除した行より後の行を順番に一行上へ詰める
                for (int r = removeRow + 1; r < tlp.RowCount; r++)
                {
                    for (int j = 0; j < tlp.ColumnCount; j++)
                    {
                        //Controlの配列から取り出す
                        Control control = tlp.GetControlFromPosition(j, r);
                        if (control == null) { continue; }
                        // Rows are shifted in increasing order, so each target cell r - 1 was
                        // already emptied by the removal or by the previous row's move.
                        tlp.SetCellPosition(control, new TableLayoutPanelCellPosition(j, r - 1));
                    }
                }
                //使用している行の数が1より多いなら
                if (tlp.RowCount > 1)
                {
                    // At least one row is always kept. Removing from a one-row table clears its
                    // controls but keeps the row and its style.
                    tlp.RowCount--;
                    tlp.RowStyles.RemoveAt(removeRow);
                }
                tlp.ResumeLayout();
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }
        /// <summary>
        /// TableLayoutPanelに行を追加する
        /// </summary>
        /// <param name="tlp">対象のテーブル</param>
        private void TableLayoutRowAdd(TableLayoutPanel tlp)
        {
            // Adds two rows of 40 px each to the table and grows its height by one maintenance-row
            // height. SuspendLayout is called before the try so that the finally block's
            // ResumeLayout is always balanced with it.
            tlp.SuspendLayout();
            try
            {
                tlp.RowCount++;                                         //行を追加
                tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 40)); //一行40pxの高さを設定
                tlp.RowCount++;                                         //行を追加
                tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 40)); //一行40pxの高さを設定
                //TableLayoutPanelの高さにも加える
                tlp.Height += s_MentenanceRowHeight;
                return;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                return;
            }
            finally
            {
                tlp.ResumeLayout();
            }
        }
        /// <summary>
        /// ボタンの生成＆配置
        /// </summary>
        /// <param name="tlp">配置先のTableLayoutPanel</param>
        /// <param name="ColCnt">配置先の列位置</param>
        /// <param name="wrkRec">処理実行データ</param>
        /// <param name="btnWidth">ボタンサイズ（幅）</param>
        /// <param name="btnHeight">ボタンサイズ（高さ）</param>
        private void ButtonAdd(TableLayoutPanel tlp, int ColCnt, ProcessExcute wrkRec, int btnWidth, int btnHeight)
        {
            try
            {
                // The new button always goes into the table's last row, so callers add rows first
                // when a new line is needed.
                int RowCnt = tlp.RowCount - 1;
                Button wrkButton = new Button();
                wrkButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                wrkButton.BackColor = SystemColors.ControlLightLight;
                wrkButton.FlatStyle = FlatStyle.Standard;
                // Location is set from the column and row numbers, but the TableLayoutPanel places
                // the control by its cell when it is added below.
                wrkButton.Location = new Point(ColCnt, RowCnt);
                wrkButton.Margin = new Padding(4, 3, 4, 3);
                //ボタン名はプロセス処理コードを用いるようにする
                wrkButton.Name = wrkRec.ExecCode.ToString();
                wrkButton.Size = new Size(btnWidth, btnHeight);
                wrkButton.TabIndex = 0;
                wrkButton.TabStop = false;
                //プロセス処理名をボタンのテキストにする
                wrkButton.Text = ClsExcute.MaintenanceExecuteName[wrkRec.ExecCode];
                wrkButton.UseVisualStyleBackColor = false;
                wrkButton.Click += btnMaster_Click;
                //配置先のTablelayoutPanelにボタンをセット
                tlp.Controls.Add(wrkButton, ColCnt, RowCnt);
                // Each created button is tracked in m_MentenanceButton, which DisplayDataMenteTab
                // clears before it rebuilds the menu.
                m_MentenanceButton.Add(wrkButton);
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// Formのリサイズに合わせて再度DataGridViewのセルサイズを調整しなおす
        /// </summary>
        /// <param name="bNormal">最大化のときfalse</param>
        private void CellSizeChangesWhenChangingScreenSize(bool bNormal = true)
        {
            // Applies the column width calculation to every tab page, not only the selected one,
            // so all grids match the new window state.
            try
            {
                foreach (TabPage tp in this.tabMenu.TabPages)
                {
                    TabPageSizeChange(tp, bNormal);
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// DataGridViewのセルを直接変更する
        /// </summary>
        /// <param name="wrkPage"></param>
        /// <param name="bNormal">最大化の時false</param>
        private void TabPageSizeChange(TabPage wrkPage, bool bNormal)
        {
            // Sets each column of the tab's grid to its stored base width plus a per-column extra.
            // The extra is zero in normal size and, when maximized, is the grid's width beyond its
            // base total divided by the counted visible columns.
            try
            {
                int add = 0;
                string tabName = wrkPage.Name;
                // Tab numbers start at 1 and the width arrays at 0, so tab 1 uses index 0.
                int MenuNoId = MenuTabName[tabName] - 1;
                if (m_Alldgv[MenuNoId] == null)
                {
                    return;
                }
                #region 13番目のタブは除外
                // Index 12 is tab 13, whose grid column widths are never adjusted here.
                if (MenuNoId == 12) { return; }
                #endregion
                //セルのサイズが調整できない場合は何もしない
                if (m_GridWidthSize[MenuNoId] < 0)
                {
                    return;
                }
                //表示対象のDataGridView
                DataGridViewEX targetDataGridView = ((m_Alldgv[MenuNoId]));
                // For example, a grid 1200 px wide with a base width of 1000 and 4 counted visible
                // columns gives (1200 - 1000) / 4 = 50 px added to each column.
                if (!bNormal)
                {
                    //通常サイズ時のセル幅の合計
                    int normalWidth = 0;
                    int wCol = 0;
                    // 可変長の列数を数える
                    for (int i = 0; i < targetDataGridView.ColumnCount; i++)
                    {
                        // 固定長での計算結果に負の値が出ないように対策
                        if (m_CellSize[MenuNoId, i] >= 0)
                        {
                            normalWidth += m_CellSize[MenuNoId, i];
                            if (targetDataGridView.Columns[i].Visible)
                            {
                                wCol += 1; // カラムの個数を数える
                            }
                        }
                    }
                    //増えた幅を表示列数で割る→1セル当たりの追加幅
                    add = (targetDataGridView.Width - (m_GridWidthSize[MenuNoId])) / wCol;
                }
                //セル幅を設定する
                for (int i = 0; i < targetDataGridView.ColumnCount; i++)
                {

                    if (targetDataGridView != null)
                    {
                        // In normal size add stays 0, so this puts every column back to its stored
                        // base width.
                        targetDataGridView.Columns[i].Width = m_CellSize[MenuNoId, i] + add;
                    }

                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// ログイン画面を生成
        /// </summary>
        /// <returns>OKだったらDialogResult.OK</returns>
        private DialogResult LoginAction()
        {
            // Shows the login dialog and loads the signed-in user's security record and permitted
            // process codes. It returns the dialog's end result, or No on error. Whatever the
            // outcome, the finally block builds the screen and closes both database helpers and
            // the dialog.
            IOMSecurity w_iomSecurity = new IOMSecurity();
            IOMProcessExcute w_iomProcessExcue = new IOMProcessExcute();
            FrmLogin w_frmLogin = new FrmLogin();
            try
            {
                DialogResult dre = DialogResult.OK;

                //本番実行でない場合
                if (!CommonMotions.ProductionExecution)
                {
                    //管理者として初期化
                    InitAdministrator();
                    // Outside production runs the dialog is skipped and the session starts as
                    // administrator with an OK result.
                    return dre;
                }
                w_frmLogin.ShowDialog();
                // A No result returns at once without loading any permissions, though the finally
                // block still builds the screen.
                if ((dre = w_frmLogin.EndButton) == DialogResult.No) { return dre; }
                // The administrator code skips the database reads and uses the administrator
                // set-up instead.
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode)
                {
                    InitAdministrator();
                }
                else
                {
                    //ログインした利用者の権限を取得する
                    SecurityMaster wrkRec = CommonMotions.LoginUserSecurity;

                    //DBインスタンス生成
                    string wkeyStr = w_iomSecurity.CreatePrimarykeyString(CommonMotions.LoginUserData.SecCode);
                    // The security record for the user's security code is read into wrkRec.
                    w_iomSecurity.SelectAction(wkeyStr, ref wrkRec, true);

                    List<ProcessExcute> workList = CommonMotions.LoginUserProcExe;
                    // The shared process list is cleared and then refilled in EXECCODE order.
                    // DisplayDataMenteTab builds the maintenance buttons from this list.
                    workList.Clear();
                    //ログインした利用者が実行できる処理を取得する
                    string keyStr = w_iomProcessExcue.CreatePrimarykeyString(CommonMotions.LoginUserData.SecCode, 0);
                    // 処理コード順に並べる
                    keyStr += " ORDER BY" + " EXECCODE";
                    w_iomProcessExcue.SelectAction(keyStr, ref workList, true);

                    // For non-administrator users the option to show the login screen is unchecked
                    // after a successful login.
                    chkBoxDspLogin.Checked = false;	//ログイン画面の表示チェック
                }
                return dre;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                // Any failure counts as a cancelled login.
                return DialogResult.No;
            }
            finally
            {
                // DisplayScreenSetup runs on every exit path, after the permission list has been
                // loaded, so the maintenance tab reflects the signed-in user's process codes.
                DisplayScreenSetup();
                w_iomSecurity.close(); w_iomSecurity = null;
                w_iomProcessExcue.close(); w_iomProcessExcue = null;
                w_frmLogin.Dispose(); w_frmLogin = null;
            }
        }

        #endregion
    }
}
