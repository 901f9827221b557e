/*
 * Builds the construction budget screen. InitFormLoad loads the construction's base record (and,
 * for a tied construction, its parent record), reads the approval state, and sets the people and
 * monthly salary figures. It then picks a fixed or looked-up expenses list, wires the header
 * labels, hides product-specific controls, clears the display and loads data. The edit lock
 * follows approval or the user's rank. Header labels are reached through m_DspLabelCtrl, indexed
 * by DspLblCtrlName, which SetDisplayObject must fill before ClearDisplay or DispHeader run.
 * DispHeader reads the people chosen by SetConstructorCode, and grid resizing works from the
 * widths InitSettingLoad recorded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.SubForms;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// ※ 工事予算書作成
    /// </summary>
    public partial class FrmConstructionBudget : Form
    {
        #region 宣言部

        /// <summary>
        /// 変更フラグ
        /// </summary>
        private bool m_bChengeAns;
        /// <summary>
        /// 工事コード
        /// </summary>
        private int m_ConstructionCode;
        /// <summary>
        /// 承認フラグ
        /// </summary>
        private bool m_ApprovalFlg;

        /// <summary>
        /// 編集制御
        /// </summary>
        private bool m_EditLock;

        /// <summary>
        /// 画面サイズ
        /// </summary>
        private int m_WindowWidth;
        /// <summary>
        /// Window width and height are captured in InitSettingLoad as the size the form has at load
        /// time.
        /// </summary>
        private int m_WindowHeight;

        /// <summary>
        /// 申請先承認者リスト
        /// </summary>
        private FrmApprovalAuthorizerList m_frmAuthorizerList;
        
        /// <summary>
        /// 工事発注書ラベル情報
        /// </summary>
        private Control[] m_DspLabelCtrl = null;
        /// <summary>
        /// Parallel to m_DspLabelCtrl and indexed by the same DspLblCtrlName values. DispHeader
        /// stores the seal print names of the three people here, separate from the names shown on
        /// the labels.
        /// </summary>
        private string[] m_DspLabelLocalData;
        /// <summary>
        /// The values double as indexes into m_DspLabelCtrl and m_DspLabelLocalData. Both arrays
        /// are sized by counting names, and AllClear counts too, so 16 names give slots 0 to 15.
        /// That is just enough for Expenses1 at 15, while slot 14 has no member and stays null.
        /// </summary>
        private enum DspLblCtrlName
        {
            /// <summary>
            /// AllClear is -1, so it cannot serve as an array index, but its name still adds one to
            /// the count that sizes the arrays.
            /// </summary>
            AllClear = -1,
            TokuisakiCode = 0, //得意先コード
            ConstructName = 1, //工事名
            Adress = 2,//条件
            PersonName1 = 3,//担当者名 
            /// <summary>
            /// Expenses1 sits out of numeric order at 15. The highest value must stay below the
            /// number of names, so adding, removing or renumbering a member changes whether it
            /// still fits.
            /// </summary>
            Expenses1 = 15,//経費率
            PersonName2 = 4,//担当者名 
            PersonName3 = 5,//担当者名 
            CreateDate = 6,//見積日付
            OrdersDecisionPrice = 7,//発注決定額
            StratPeriod = 8,//工事期間開始
            EndPeriod = 9,//工事期間終了
            TotalPeriod = 10,//工事期間合計
            ConstructionType = 11, //工事種別
            Txt1SalaryDays = 12,//Txt1給与日数
            Txt2SalaryDays = 13//Txt2給与日数
        };

        /// <summary>
        /// 工事原価行ID
        /// </summary>
        private int[] m_CostsRowCount = null;

        // ヘッダ部コントロールツールチップ
        private ToolTip m_HeaderToolTip;
        // サブフォーム以外のインスタンス
        private Boolean m_SubForm;

        private Boolean m_ParentEnd;

        /// <summary>
        /// 初期フォーム幅
        /// </summary>
        int m_FormWidthSize;
        /// <summary>
        /// 初期グリッドサイズ
        /// </summary>
        int m_GridWidthSize;
        /// <summary>
        /// センター幅の初期値を固定にする
        /// </summary>
        private static int[] m_CellSize = null;

        /// <summary>
        /// People on the budget, filled by SetConstructorCode: the responsible person, the
        /// assistant and the supervisor. A value of 0 makes DispHeader skip the assistant or
        /// supervisor lookup.
        /// </summary>
        int m_Constructor;
        int m_SubConstractor;
        int m_Instructor;
        /// <summary>
        /// Monthly salary figures for supervisor, assistant and creator. On an approved budget they
        /// come from the saved budget record; otherwise they come from CommonDefine defaults or
        /// from today's salary lookup, truncated to int.
        /// </summary>
        int m_InstructorMonthryCost;
        int m_AssistantMonthryCost;
        int m_CreatorMonthryCost;

        /// <summary>
        /// 取得明細行タイトル
        /// </summary>
        int m_GetTitileParametar;

        // ヘルプクラスのインスタンスを作成
        private FrmHelp helpfrm = null;

        #endregion 宣言部

        #region 画面コントロール
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDataDelete;
        private System.Windows.Forms.Button btnDataEntry;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnLineDel;
        private System.Windows.Forms.Button btnLineAdd;
        private System.Windows.Forms.Label lblConstructionCodelabel;
        private System.Windows.Forms.Label lblLabel01;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblLabel03;
        private System.Windows.Forms.Label lblLabel02;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblLabel04;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblCellTotal;
        /// <summary>
        /// The one grid on the screen. InitSettingLoad records its starting width and column
        /// widths, and CreateTitleRow appends title rows to it.
        /// </summary>
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvAllDisplay;
        private System.Windows.Forms.Button btnApprovalList;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnDispDown;
        private System.Windows.Forms.Button btnDispUp;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel pnlApproval;
        private System.Windows.Forms.Label lblApprovalCount;
        private System.Windows.Forms.Button btnPetition;
        private System.Windows.Forms.Button btnApproval;
        private System.Windows.Forms.Button btnOtherProc;
        private System.Windows.Forms.Panel pnlApprovalButton;
        private System.Windows.Forms.Button btnOnApproval;
        private System.Windows.Forms.Button btnNotApproval;
        private System.Windows.Forms.Button btnOnHold;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// Day count for the creator's salary group. DispHeader leaves it disabled unless the saved
        /// salary flag is Direct.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.RadioButton radioButton6;
        /// <summary>
        /// Salary option groups for the creator and the assistant. DispHeader disables both for
        /// users whose rank equals the Limit entry of the security rank list.
        /// </summary>
        private System.Windows.Forms.Panel pnlGroup1;
        private System.Windows.Forms.Panel pnlGroup2;
        private System.Windows.Forms.Label lblLabel06;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button btnChangeExpenses;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column19;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column18;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column17;
        private System.Windows.Forms.Button btnHelp;
        #endregion 画面コントロール

        #region 初期表示・ログイン情報表示・画面操作権限
        /// <summary>
        /// 初期ロード処理
        /// </summary>
        private void InitFormLoad()
        {
            // Every failure path shows a message, closes the form and returns before later steps
            // run. Exceptions are only logged, so the form can stay open partly initialised.
            try
            {
                // ヘッダーデータを取得
                if (!GetBaseInfoData())
                {
                    // Base data must load first, because the department check, the salary set-up
                    // and the expenses lookup all read m_ConstructionBaseInfo.
                    MessageBox.Show("工事基本情報が存在しません", "エラー表示",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    return;
                }

                // 工事部署未設定の場合
                if (m_ConstructionBaseInfo.ConstrDepCode < 1)
                {
                    // A department code of 0 or less counts as unset; GetExpensesList would
                    // otherwise use it as a lookup key.
                    MessageBox.Show("工事部署が設定されていません", "エラー表示",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    return;
                }

                SetExecMenuStrip();
                // 工事予算書承認されているか確認
                if (ClsCommonApproval.CheckProcessApproval(m_ConstructionCode, (int)CommonDefine.ProcessKind.ConstructionBudget, CommonDefine.s_Default_OrderNo))
                {
                    // The approval state must be known before SetConstructorCode, which switches
                    // every person and cost to the saved budget values when m_ApprovalFlg is set.
                    // An approved budget is also locked for editing.
                    m_ApprovalFlg = true;
                    m_EditLock = true;
                }

                // 担当者コードなど取得
                if (!SetConstructorCode())
                {
                    // SetConstructorCode fails when an approved budget record cannot be read or an
                    // exception occurs. For an unapproved budget, a missing record is accepted.
                    MessageBox.Show("担当者情報が正しくありません", "エラー表示",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    return;
                }

                // 工期１５ケ月未満は、給与補足を使用しない
                if(ProductDefine.ProductType == (int)ProductDefine.ProductTypeDef.Originals && m_ConstructionBaseInfo.ConstructionPeriod < 16)
                {
                    // For the Originals product with a ConstructionPeriod below 16, the list is
                    // built from the first three BeforeExpenses pairs instead of the lookup. Each
                    // pair gets a running number 1 to 3 as its third element.
                    m_ExpensesList.Add(new object[] { CommonDefine.BeforeExpenses[0].Key, CommonDefine.BeforeExpenses[0].Value, 1 });
                    m_ExpensesList.Add(new object[] { CommonDefine.BeforeExpenses[1].Key, CommonDefine.BeforeExpenses[1].Value, 2 });
                    m_ExpensesList.Add(new object[] { CommonDefine.BeforeExpenses[2].Key, CommonDefine.BeforeExpenses[2].Value, 3 });
                }
                else
                {
                    // 経費情報取得
                    if (!GetExpensesList())
                    {
                        MessageBox.Show("経費が設定されていませんしません", "エラー表示",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                        return;
                    }
                }
                
                // Order matters here. InitSettingLoad records sizes, and SetDisplayObject creates
                // the label array and the approval panel list. Only after both can ClearDisplay
                // blank the labels and CtrlConstrAppPanel use the panels; SetInitProductstyle
                // hides product-specific controls in between.
                InitSettingLoad(); //個別設定初期化
                SetDisplayObject(); //ラベル情報設定
                SetInitProductstyle(); //製品別表示設定
                ClearDisplay(); //PC表示

                InitDataLoad();

                // メニュー用コンテキストメニュー作成
                CreateProcessContextMenu(m_SubForm);

                // 工事台帳参照権限時に承認パネル表示しない ※工事台帳からの起動時
                ClsCommonApproval.CtrlConstrAppPanel((int)CommonDefine.ProcessKind.ConstructionBudget, m_ConstructionCode, 1, m_ApplPnlList);

                // 工事台帳からアクセスした場合は、申請リスト表示しない
                if(m_SubForm)
                {
                    this.btnApprovalList.Visible = false;
                }

                // 暫定権限ユーザーは「工事予算書」の参照禁止
                int NullSec = CommonDefine.SecurityRankList[0].Key;
                // A general-affairs user whose security rank differs from the first entry of
                // SecurityRankList also gets the view-only lock, even on an unapproved budget.
                if (CommonMotions.LoginUserSecurity.GeneralAffairs == 1 && CommonMotions.LoginUserSecurity.SecRank != NullSec)
                {
                    m_EditLock = true;
                }
                
                // 画面制御
                if (m_EditLock == true)
                {
                    // SeeModeLock runs after loading, so it acts on controls that have already
                    // been filled and shown.
                    SeeModeLock();
                }

                // Loading counts as no change: the change flag is cleared only after all controls
                // are filled, and clearing m_bInitFlg marks the end of initial loading.
                m_bChengeAns = false ;
                m_bInitFlg   = false ;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 初期ロード処理
        /// </summary>
        private void InitSettingLoad()
        {
            try
            {                
                ProcessManagement.Forms.CustomControls.DataGridViewEX dgv = dgvAllDisplay;

                //画面初期値
                m_FormWidthSize = this.Width;
                // Form and grid widths at load time are the baseline that
                // CellSizeChangesWhenChangingScreenSize measures growth against.
                m_GridWidthSize = dgv.Width;

                m_WindowWidth = this.Width;
                m_WindowHeight = this.Height;

                // 元サイズをキープ
                m_CellSize = new int[dgv.ColumnCount];
                // m_CellSize is static, so each newly loaded instance overwrites the widths shared
                // by all instances. It is sized by ColumnCount and indexed by each column's Index.
                foreach (DataGridViewColumn clm in dgv.Columns)
                {
                    m_CellSize[clm.Index] = clm.Width;
                }

                // The admin person code, or a rank equal to index 0 of SecurityRankList, makes the
                // expenses change button visible. In every other case the button's visibility is
                // not touched here.
                int ExpenseForCode = 0;
                // 管理者の場合は経費変更ボタン
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode ||
                    CommonMotions.LoginUserSecurity.SecRank      == CommonDefine.SecurityRankList[ExpenseForCode].Key)
                {
                    this.btnChangeExpenses.Visible = true;
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 製品別表示変更(工事データ生成・工事台帳(大阪)・工事台帳(筑後)・建築
        /// </summary>
        private void SetInitProductstyle()
        {
            // Only ProductsModelType1 changes anything: it hides the extra salary labels, the
            // assistant group panel and the staff labels, while the other types keep the designer
            // layout. DispHeader later sets pnlGroup2.Visible from the assistant code, so
            // whichever call runs later decides.
            try
            {
                // 型別処理
                switch (ProductDefine.ProductType)
                {
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType1:
                        // 給与追加分表示
                        this.label20.Visible = false; 
                        this.label21.Visible = false;
                        this.pnlGroup2.Visible = false;
                        // スタッフ表示
                        this.label12.Visible = false;
                        this.label13.Visible = false;
                        break;
                    case (int)ProductDefine.ProductTypeDef.Originals:
                        break;
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType2_1:
                        break;

                    case (int)ProductDefine.ProductTypeDef.ProductsModelType2_2:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        ///-------------------------<<画面サイズ可変処理>>-------------------------///
        /// <summary>
        /// グリッド列幅を固定にする
        /// </summary>
        /// <param name="bNormal"></param>
        private void CellSizeChangesWhenChangingScreenSize(bool bNormal)
        {
            // With bNormal true, the difference stays 0 and every column returns to its recorded
            // width. With bNormal false, the width the grid gained since load is split evenly over
            // the visible columns, but it is added to every column, hidden ones included.
            try
            {
                ProcessManagement.Forms.CustomControls.DataGridViewEX dgv = dgvAllDisplay;

                int diffrence = 0;
                // 集計行の場合(通常の場合はbNormal == true)
                if (bNormal == false)
                {
                    int ShowCell = 0;
                    int clmWidth = 0; // グリッド幅取得
                    int clmHidth = 0; // 非表示レイアウト先取得
                    // Counts the visible columns. Integer division drops the remainder: a grid
                    // grown from 800 to 905 with 10 visible columns adds 10 to each. With no
                    // visible column the division throws, and the catch leaves the widths
                    // unchanged.
                    for (int cnt = 0; cnt < m_CellSize.Length; cnt++)
                    {
                        clmWidth += m_CellSize[cnt];

                        if (dgv.Columns[cnt].Visible == true)
                        {
                            ShowCell++;
                        }
                        else
                        {
                            clmHidth += m_CellSize[cnt];
                        }
                    }
                    // SubはForm拡大が行われないため、NormalのGridカラム長とSubカラム長との差
                    diffrence = (dgv.Width - m_GridWidthSize) / ShowCell;
                }

                // The loop runs over the live column count but reads m_CellSize, so the grid must
                // have the same columns it had when InitSettingLoad recorded them.
                for (int cnt = 0; cnt < dgv.ColumnCount; cnt++)
                {
                    // 工事原価用の集計行のみ
                    dgv.Columns[cnt].Width = m_CellSize[cnt] + diffrence; // 手動
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事基本情報取得
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        private bool GetBaseInfoData()
        {
            // The accessor is closed in finally on every path, early returns included.
            IOConstructionBaseInfo Access = new IOConstructionBaseInfo();

            try
            {
                // プライマリキー作成
                string strwhere = Access.CreatePrimarykeyString(this.m_ConstructionCode);
                // If the construction itself cannot be read, the method returns false, which
                // InitFormLoad reports as missing base information.
                if (!Access.SelectAction(strwhere, ref m_ConstructionBaseInfo, true))
                {
                    return false;
                }

                // 親工事基本情報取得
                string strSql = string.Empty;

                // 同じ工事かどうか判断
                // 同じ工事の場合は、取得データが親工事
                switch (m_ConstructionBaseInfo.TyingFlg)
                {
                    // A parent construction uses its own record as the parent record, so no link
                    // lookup is needed.
                    case (int)ConstructionBaseInfo.TyingFlgDef.Parent:
                        m_ParentBaseInfo = m_ConstructionBaseInfo;
                        break;

                    // A tied construction finds its parent through CONSTRUCTIONLINK, where the
                    // current code appears as FLUCTUATIONCODE and the parent as CONSTRUCTIONCODE.
                    case (int)ConstructionBaseInfo.TyingFlgDef.Tying:
                        strSql = "SELECT CONSTRUCTIONCODE FROM CONSTRUCTIONLINK";
                        strSql += string.Format(" WHERE FLUCTUATIONCODE = {0}", m_ConstructionCode);
                        break;

                    // Any other flag leaves strSql empty, so the method returns true without
                    // setting a parent record.
                    default: //0
                        break;
                }

                if(strSql.Length == 0)
                {
                    return true;
                }

                ArrayList ConstructionCodeArray = new ArrayList();
                // Each row comes back as an object array. Only the first column of the first row
                // is used, so any extra link rows are ignored.
                if (!Access.ExecuteReader(strSql, ref ConstructionCodeArray, true))
                {
                    return false;
                }

                // リンクわけされている工事かどうか判断
                if (ConstructionCodeArray.Count == 0)
                {
                    // A tied construction with no link row counts as a failure, not as a
                    // construction without a parent.
                    return false;
                }

                // 親工事コード取得
                object[] Coulmns = (object[])ConstructionCodeArray[0];

                // プライマリキー作成
                strwhere = Access.CreatePrimarykeyString(CommonMotions.cnvInt(Coulmns[0]));
                // m_ParentBaseInfo is read from the database only on the Tying path, through this
                // second lookup.
                if (!Access.SelectAction(strwhere, ref m_ParentBaseInfo, true))
                {
                    return false;
                }

                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                Access.close();
                Access = null;
            }
        }

        /// <summary>
        /// 承認チェック
        /// </summary>
        /// <returns></returns>
        private bool ApprovalCheck()
        {
            IOProcessApproval Access = new IOProcessApproval();

            try
            {
                // First throws when no entry of ClsExcute.AppovalList has this value; the catch
                // then returns false.
                int PendKey = ClsExcute.AppovalList.First(x => x.Value.Equals("工事予算書承認")).Key;

                // 保留の場合は申請可能
                string strwhere = Access.CreatePrimarykeyString(m_ConstructionCode, PendKey, CommonDefine.s_Default_OrderNo, (int)CommonDefine.ApprovalState.Approval, "");

                // The key combines the construction code, the approval kind, the default order
                // number and the Approval state. The result is true only when a matching record
                // exists and its status equals Suspend.
                ProcessApproval NewData = new ProcessApproval();
                // 保留情報が見つからない場合は申請不可
                if (!Access.SelectAction(strwhere, ref NewData, true))
                {
                    return false;
                }

                if (NewData.ApprovalStatus != CommonDefine.CommonState.Suspend)
                {
                    return false;
                }

                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                Access.close();
                Access = null;
            }
        }

        /// <summary>
        /// 経費リスト取得
        /// </summary>
        /// <returns></returns>
        private bool GetExpensesList()
        {
            try
            {
                // BasePeriodYear chooses the key: the construction's period when true, its year
                // otherwise. Together with the department code, this selects the entries added to
                // m_ExpensesList.
                int LinkYear = 0;
                if (CommonMotions.BasePeriodYear())
                {
                    LinkYear = m_ConstructionBaseInfo.ConstructionPeriod;
                }
                else
                {
                    LinkYear = m_ConstructionBaseInfo.ConstructionYear;
                }
                int ConstructionDepCode = m_ConstructionBaseInfo.ConstrDepCode;

                // The result of CommonMotions.GetExpensesList is passed through unchanged; false
                // makes InitFormLoad close the form.
                return CommonMotions.GetExpensesList(LinkYear, ConstructionDepCode, ref m_ExpensesList);
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// DispSetting
        /// ラベルオブジェクト毎に取得した値を格納しておき
        ///　括りで制御必要な場合に使用
        /// </summary>
        private void SetDisplayObject()
        {
            // 工事発注書ラベルコントロール
            int ConstDspLabelCount = Enum.GetNames(typeof(DspLblCtrlName)).Length;
            // This must run before ClearDisplay, DispHeader or any code that reads label slots,
            // since it creates the array. Slots are assigned by enum value, not by the order of
            // members in the enum.
            m_DspLabelCtrl = new Control[ConstDspLabelCount];

            // Headerパネルコントロール
            m_DspLabelCtrl[(int)DspLblCtrlName.TokuisakiCode] = this.lblLabel01;
            m_DspLabelCtrl[(int)DspLblCtrlName.ConstructName] = this.lblLabel02;
            m_DspLabelCtrl[(int)DspLblCtrlName.Adress] = this.lblLabel03;
            m_DspLabelCtrl[(int)DspLblCtrlName.Expenses1] = this.lblLabel06;
            m_DspLabelCtrl[(int)DspLblCtrlName.PersonName1] = this.lblLabel04;
            m_DspLabelCtrl[(int)DspLblCtrlName.PersonName2] = this.label21;
            m_DspLabelCtrl[(int)DspLblCtrlName.PersonName3] = this.label12;
            m_DspLabelCtrl[(int)DspLblCtrlName.CreateDate] = this.label2;
            m_DspLabelCtrl[(int)DspLblCtrlName.OrdersDecisionPrice] = this.label6;
            m_DspLabelCtrl[(int)DspLblCtrlName.StratPeriod] = this.label8;
            m_DspLabelCtrl[(int)DspLblCtrlName.EndPeriod] = this.label11;
            m_DspLabelCtrl[(int)DspLblCtrlName.TotalPeriod] = this.label15;
            m_DspLabelCtrl[(int)DspLblCtrlName.ConstructionType] = this.label17;
            m_DspLabelCtrl[(int)DspLblCtrlName.Txt1SalaryDays] = this.textBox1;
            m_DspLabelCtrl[(int)DspLblCtrlName.Txt2SalaryDays] = this.textBox2;

            // 原価行情報
            int Count = Enum.GetNames(typeof(CostsRowLine)).Length;
            // Holds one entry per CostsRowLine member and starts out all zero.
            m_CostsRowCount = new int[Count];

            // ローカルデータ配列 
            m_DspLabelLocalData = new string[ConstDspLabelCount];

            // 領域クリア
            Array.Clear(m_DspLabelLocalData, 0, m_DspLabelLocalData.Length);

            // 承認パネル用リスト
            m_ApplPnlList.Add(this.pnlApproval);
            // Both approval panels are appended for the later CtrlConstrAppPanel call. Running
            // this method a second time would append them again.
            m_ApplPnlList.Add(this.pnlApprovalButton);
        }
        #endregion 初期表示・ログイン情報表示・画面操作権限

        #region Panel表示内容

        /// <summary>
        /// ClearDisplay
        /// 画面表示を初期化し、他キー・プライマリコードをクリアしておく
        /// </summary>
        private void ClearDisplay()
        {
            try
            {
                // 画面表示情報を削除
                foreach (var itm in m_DspLabelCtrl)
                {
                    // Slot 14 is never assigned in SetDisplayObject, so the null check is what
                    // keeps the loop from failing on it.
                    if (!CommonMotions.chkObjectIsNull(itm))
                    {
                        itm.Text = "" ;
                    }
                }
                
                // textBox1 and textBox2 are among the blanked controls and raise TextChanged when
                // their text changes, so the change flag is cleared after the loop.
                m_bChengeAns = false ;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 空白行追加
        /// </summary>
        /// <param name="dgv"></param>
        private void SetBlankRow(ProcessManagement.Forms.CustomControls.DataGridViewEX dgv)
        {
            try
            {
                // Pads the grid to CommonDefine.s_MaxInitLineCount rows and leaves a longer grid
                // alone. For example, with a limit of 20 and 5 rows, 15 blank rows are added.
                if (dgv.Rows.Count <= CommonDefine.s_MaxInitLineCount)
                {
                    //初期値の行数を設定
                    int x = CommonDefine.s_MaxInitLineCount - this.dgvAllDisplay.Rows.Count;
                    // Rows.Add with a count below one throws, so a grid that is exactly full must
                    // skip the call.
                    if (x != 0)
                    {
                        //データがなければ行追加
                        dgv.Rows.Add(x);           //必要な行数を追加    
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 担当者コードを取得
        /// </summary>
        /// <returns></returns>
        private bool SetConstructorCode()
        {
            IOConstructionBudget Access = new IOConstructionBudget();

            try
            {
                // 工事予算書情報
                ConstructionBudget NewData = new ConstructionBudget();
                string strwhere = Access.CreatePrimarykeyString(m_ConstructionCode);
                // A missing budget record is an error only when the budget is approved, because
                // only then are the saved values read. Otherwise NewData stays empty and is never
                // used.
                if (!Access.SelectAction(strwhere, ref NewData, true) && m_ApprovalFlg == true)
                {
                    return false;
                }

                // 担当者コード
                m_Constructor = m_ConstructionBaseInfo.ConstructionPersonCode;
                // Every person and cost follows the same rule: the base information or a default
                // comes first, and the saved budget value replaces it when approved.
                if (m_ApprovalFlg == true)
                {
                    m_Constructor = NewData.CreatorCode;
                }

                // 月給与を取得
                double MonthryCost = 0;
                double DayCost = 0;

                // Salary is looked up for the chosen person as of today. Only the monthly figure
                // is kept and cut to int, so 312500.75 becomes 312500.
                CommonMotions.GetSalaryValue(m_Constructor, ref MonthryCost, ref DayCost, DateTime.Today);

                m_CreatorMonthryCost = (int)MonthryCost;
                // 承認時
                if (m_ApprovalFlg == true)
                {
                    // 承認時の情報を参照
                    m_CreatorMonthryCost = (int)NewData.CreatorCosts;
                }

                // 担当者補佐
                m_SubConstractor = m_ConstructionBaseInfo.ConstrSubPersonCode;
                // The assistant and supervisor codes come from base information, but their costs
                // start from fixed CommonDefine defaults rather than a salary lookup.
                if (m_ApprovalFlg == true)
                {
                    m_SubConstractor = NewData.AssistantCode;
                }
                // 補佐給与
                m_AssistantMonthryCost = CommonDefine.AssistantMonthryCost;
                if (m_ApprovalFlg == true)
                {
                    // 承認時の情報を参照
                    m_AssistantMonthryCost = (int)NewData.AssistantCosts;
                }

                // 責任者
                m_Instructor = m_ConstructionBaseInfo.ConstructionInstructor ;
                if (m_ApprovalFlg == true)
                {
                    m_Instructor = NewData.InstructorCode;
                }
                // 責任者給与
                m_InstructorMonthryCost = CommonDefine.InstructorMonthryCost;
                if (m_ApprovalFlg == true)
                {
                    // 承認時の情報を参照
                    m_InstructorMonthryCost = (int)NewData.InstructorCosts;
                }

                // This also returns true when the budget record is missing for an unapproved
                // construction.
                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                Access.close();
                Access = null;
            }
        }

        /// <summary>
        /// ヘッダ部表示
        /// </summary>
        private bool DispHeader()
        {
            // All four accessors opened here are closed in finally, whichever path returns.
            IOConstructionBaseInfoDetail Access = new IOConstructionBaseInfoDetail();
            IOMPersonInCharge PersnInCharge = new IOMPersonInCharge();
            IOMConstructionType ConstType = new IOMConstructionType();
            IOConstructionBudget BudgetAccess = new IOConstructionBudget();

            try
            {
                // 工事予算書情報 開始/終了日参照のため
                ConstructionBudget NewData = new ConstructionBudget();
                string strwhere = BudgetAccess.CreatePrimarykeyString(m_ConstructionCode);
                // BudgetExist tells a new budget from a saved one. It decides the estimate date
                // shown and whether the salary radios are restored from the record.
                bool BudgetExist = BudgetAccess.SelectAction(strwhere, ref NewData, true);

                // A new ToolTip is created on every call, so long names stay readable on hover.
                m_HeaderToolTip = new ToolTip();

                // 工事コードを設定する

                //コードセット
                m_DspLabelCtrl[(int)DspLblCtrlName.TokuisakiCode].Text = CommonMotions.cnvStringCodeFromInt(m_ConstructionBaseInfo.ConstructionCode, "-", 8);
                // 工事基本情報から工事名を取得
                strwhere = Access.CreatePrimarykeyString(m_ConstructionCode, (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
                
                ConstructionBaseInfoDetail NewDetail = new ConstructionBaseInfoDetail();
                // The construction name is required: without it the method returns false, and the
                // labels after this point keep their previous text.
                if (!Access.SelectAction(strwhere, ref NewDetail, true))
                {
                    return false;
                }
                m_DspLabelCtrl[(int)DspLblCtrlName.ConstructName].Text = NewDetail.DetailString;
                m_HeaderToolTip.SetToolTip(m_DspLabelCtrl[(int)DspLblCtrlName.ConstructName], NewDetail.DetailString);
                
                // 「客先住所（上中下段）」取得
                strwhere = Access.CreatePrimarykeyString(m_ConstructionCode, (int)CommonDefine.DetailDivNo.ConstMain);
                // The three address parts are fetched in one query ordered by DetailNo and joined
                // with no separator. A missing part is simply absent from the text.
                strwhere += string.Format(" And (DetailNo = {0} Or DetailNo = {1} Or DetailNo = {2})"
                                                , (int)CommonDefine.DetailNo.ConstMain
                                                , (int)CommonDefine.DetailNo.ConstSub
                                                , (int)CommonDefine.DetailNo.ConstMainSub);
                strwhere += " Order By DetailNo";
                List<ConstructionBaseInfoDetail> NewAdress = new List<ConstructionBaseInfoDetail>();
                Access.SelectAction(strwhere, ref NewAdress, true);
                string Adress = string.Empty;
                foreach (ConstructionBaseInfoDetail NewItem in NewAdress)
                {
                    Adress += NewItem.DetailString;
                }
                m_DspLabelCtrl[(int)DspLblCtrlName.Adress].Text = Adress;
                m_HeaderToolTip.SetToolTip(m_DspLabelCtrl[(int)DspLblCtrlName.Adress], Adress);

                //「経費率」取得
                ConstructionBaseInfoDetail NewExpenses = new ConstructionBaseInfoDetail();
                strwhere = Access.CreatePrimarykeyString(m_ConstructionCode, 1);
                Access.SelectAction(strwhere, ref NewExpenses, true);
                m_DspLabelCtrl[(int)DspLblCtrlName.Expenses1].Text = NewExpenses.DetailString;
                
                // 「発注決定金額」取得
                // Double型からInt型に変換
                // Stringに変換し、カンマ付きに表示
                int ConstructionMoney = (int)(m_ConstructionBaseInfo.OrdersDecisionPrice);
                // 承認されている場合
                if (ClsCommonApproval.CheckProcessApproval(m_ConstructionCode, (int)CommonDefine.ProcessKind.ConstructionBudget, CommonDefine.s_Default_OrderNo)
                    && NewData.OrdersDecisionPrice != 0)
                {
                    // The saved price replaces the base price only when the budget is approved and
                    // the saved value is nonzero. The cast truncates: 1234567.8 becomes 1234567,
                    // shown as 1,234,567 after a backslash prefix.
                    ConstructionMoney = (int)(NewData.OrdersDecisionPrice);
                }
                m_DspLabelCtrl[(int)DspLblCtrlName.OrdersDecisionPrice].Text = "\\" + ConstructionMoney.ToString("#,0");

                // 工事タイプを設定する
                strwhere = ConstType.CreatePrimarykeyString(m_ConstructionBaseInfo.ConstructionType);

                ConstructionTypeMaster NewValue = new ConstructionTypeMaster();
                ConstType.SelectAction(strwhere, ref NewValue, true);
                m_DspLabelCtrl[(int)DspLblCtrlName.ConstructionType].Text = NewValue.NameString; //表示
                Font NewFont = m_DspLabelCtrl[(int)DspLblCtrlName.ConstructionType].Font;
                // Names longer than 13 characters get size 9 in the same font family; shorter
                // names reuse the label's current font. A label shrunk by an earlier call
                // therefore stays small.
                if (NewValue.NameString.Length > 13)
                {
                    NewFont = new Font(m_DspLabelCtrl[(int)DspLblCtrlName.ConstructionType].Font.FontFamily, 9);
                }
                m_DspLabelCtrl[(int)DspLblCtrlName.ConstructionType].Font = NewFont;
                m_HeaderToolTip.SetToolTip(m_DspLabelCtrl[(int)DspLblCtrlName.ConstructionType], NewValue.NameString);

                // 見積日付
                if (!BudgetExist)
                {
                    // A budget not yet saved shows today's date as its estimate date.
                    m_DspLabelCtrl[(int)DspLblCtrlName.CreateDate].Text = DateTime.Now.ToShortDateString();
                }
                else
                {
                    m_DspLabelCtrl[(int)DspLblCtrlName.CreateDate].Text = NewData.CreateDate.ToShortDateString();
                }

                // 「担当者」取得
                strwhere = PersnInCharge.CreatePrimarykeyString(m_Constructor);
                PersonInChargeMaster PersonValue = new PersonInChargeMaster();
                PersnInCharge.SelectAction(strwhere, ref PersonValue, true);
                m_DspLabelCtrl[(int)DspLblCtrlName.PersonName1].Text = PersonValue.PersonName;
                m_HeaderToolTip.SetToolTip(m_DspLabelCtrl[(int)DspLblCtrlName.PersonName1], PersonValue.PersonName);
                // The seal print names go to the local data array, kept apart from the displayed
                // names.
                m_DspLabelLocalData[(int)DspLblCtrlName.PersonName1] = PersonValue.SealPrintName;
                
                // 担当者補佐が指定されている場合
                pnlGroup2.Visible = false ;
                // The assistant panel is hidden first and shown only for a nonzero assistant code,
                // so the state from an earlier call is not carried over.
                if (m_SubConstractor != 0)
                {
                    pnlGroup2.Visible = true ;
                    // 「担当者補佐」取得
                    strwhere = PersnInCharge.CreatePrimarykeyString(m_SubConstractor);
                    PersonInChargeMaster NewSubPerson = new PersonInChargeMaster();
                    PersnInCharge.SelectAction(strwhere, ref NewSubPerson, true);
                    m_DspLabelCtrl[(int)DspLblCtrlName.PersonName2].Text = NewSubPerson.PersonName;
                    m_HeaderToolTip.SetToolTip(m_DspLabelCtrl[(int)DspLblCtrlName.PersonName2], NewSubPerson.PersonName);
                    m_DspLabelLocalData[(int)DspLblCtrlName.PersonName2] = NewSubPerson.SealPrintName;
                }

                // 責任者が指定されている場合
                if (m_Instructor != 0)
                {
                    // 「責任者」取得
                    strwhere = PersnInCharge.CreatePrimarykeyString(m_Instructor);
                    PersonInChargeMaster NewAddPerson = new PersonInChargeMaster();
                    PersnInCharge.SelectAction(strwhere, ref NewAddPerson, true);
                    m_DspLabelCtrl[(int)DspLblCtrlName.PersonName3].Text = NewAddPerson.PersonName;
                    m_HeaderToolTip.SetToolTip(m_DspLabelCtrl[(int)DspLblCtrlName.PersonName3], NewAddPerson.PersonName);
                    m_DspLabelLocalData[(int)DspLblCtrlName.PersonName3] = NewAddPerson.SealPrintName;
                }

                // 工事期間
                DateTime NewDate1, NewDate2;
                // 開始
                NewDate1 = m_ConstructionBaseInfo.ConstructionPeriodStart;
                // 終了
                NewDate2 = m_ConstructionBaseInfo.ConstructionPeriodEnd;
                // ２ｋは、「２」を基準にする
                if (m_ConstructionBaseInfo.ConstructionPeriodEnd2 != DateTime.MinValue)
                {
                    // A second end date that has been set, meaning any value other than
                    // DateTime.MinValue, replaces the first end date.
                    NewDate2 = m_ConstructionBaseInfo.ConstructionPeriodEnd2;
                }
                // 審査を行っている場合
                if (m_ApprovalFlg == true)
                {
                    // Once the budget is approved, the dates saved with it override both base
                    // information dates.
                    NewDate1 = NewData.ConstructionStart;
                    NewDate2 = NewData.ConstructionEnd;
                }
                bool IsStatus = false;
                m_DspLabelCtrl[(int)DspLblCtrlName.StratPeriod].Text = CommonMotions.cnvDateToUndecidedString(NewDate1);
                // The total is computed when either date is set. With both at MinValue, the total
                // label keeps its prior text, which is blank after ClearDisplay.
                if (NewDate1 != DateTime.MinValue)
                {
                    IsStatus = true;
                }

                m_DspLabelCtrl[(int)DspLblCtrlName.EndPeriod].Text = CommonMotions.cnvDateToUndecidedString(NewDate2);
                if (NewDate2 != DateTime.MinValue)
                {
                    IsStatus = true;
                }
                if (IsStatus == true)
                {
                    m_DspLabelCtrl[(int)DspLblCtrlName.TotalPeriod].Text = CommonMotions.DiffMounthTimes(NewDate1, NewDate2).ToString("0.00");
                }

                // 給与ラジオボタンチェック
                // 通常時
                if (BudgetExist)
                {
                    // The text box is disabled first; SalaryRadioButtonCheck enables it again only
                    // for the Direct flag.
                    textBox1.Enabled = false;
                    SalaryRadioButtonCheck(NewData.SalaryFlg, radioButton1, radioButton2, radioButton3, textBox1);
                    // Format #,# prints nothing for 0, so an unset day count shows an empty box,
                    // while 1200 shows as 1,200.
                    textBox1.Text = NewData.SalaryDays.ToString("#,#");
                }
                else
                {
                    // A new budget defaults to the first option of each group and leaves the day
                    // boxes as they are.
                    radioButton1.Checked = true;
                }

                // 補佐給与ラジオボタンチェック
                // 通常時
                if (BudgetExist)
                {
                    textBox2.Enabled = false;
                    SalaryRadioButtonCheck(NewData.A_SalaryFlg, radioButton4, radioButton5, radioButton6, textBox2);
                    textBox2.Text = NewData.A_SalaryDays.ToString("#,#");
                }
                else
                {
                    radioButton4.Checked = true;
                }

                // 暫定権限ユーザは書き換え禁止
                bool IsEnabled = true;
                // Users whose rank equals the Limit entry of SecurityRankList get both salary
                // groups disabled; for all other users this call enables them.
                int Sec = CommonDefine.SecurityRankList[(int)CommonDefine.SecurityRankCode.Limit].Key;
                if (CommonMotions.LoginUserSecurity.SecRank == Sec)
                {
                    IsEnabled = false;
                }

                pnlGroup1.Enabled = IsEnabled;
                pnlGroup2.Enabled = IsEnabled;

                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                Access.close();
                Access = null;

                PersnInCharge.close();
                PersnInCharge = null;

                ConstType.close();
                ConstType = null;

                BudgetAccess.close();
                BudgetAccess = null;
            }

        }

        /// <summary>
        /// ラジオボタンチェック
        /// </summary>
        /// <param name="Flag">給与フラグ</param>
        /// <param name="rdButton1">指示行数</param>
        /// <param name="rdButton2">工程による</param>
        /// <param name="rdButton3">給与直接入力</param>
        /// <param name="txtBox">給与</param>
        private void SalaryRadioButtonCheck(int Flag, RadioButton rdButton1, RadioButton rdButton2, RadioButton rdButton3, TextBox txtBox)
        {
            try
            {
                // Checks one radio button per flag. An unknown flag checks none and leaves the
                // text box state unchanged.
                switch (Flag)
                {
                    // 製品指示に同じ
                    case (int)CommonDefine.SalaryFlg.Simply:
                        rdButton1.Checked = true;
                        break;
                    // 工程に同じ
                    case (int)CommonDefine.SalaryFlg.Worker:
                        rdButton2.Checked = true;
                        break;
                    // 職別月額
                    // 対象テキストボックスを入力可能に変更
                    case (int)CommonDefine.SalaryFlg.Direct:
                        rdButton3.Checked = true;
                        txtBox.Enabled = true;
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion Panel表示内容

        #region グリッド表示内容
        /// <summary>
        /// 科目名表示
        /// </summary>
        /// <param name="TitleNo">表示コード</param>
        /// <param name="TitleName">表示名</param>
        private void CreateTitleRow(int TitleNo, string TitleName)
        {
            try
            {
                ProcessManagement.Forms.CustomControls.DataGridViewEX dgv = dgvAllDisplay;

                // The values array has one slot per GridColumn member, so SetValues fills cells in
                // GridColumn order and unset slots stay null.
                object[] cost = new object[Enum.GetNames(typeof(GridColumn)).Length];
                // Rows.Add(1) returns the index of the added row, which is how the new title row
                // is located.
                int RowCount = dgv.Rows.Add(1);
                
                cost[(int)GridColumn.ORIGINAL_NO] = TitleNo ; //コード
                // 明細行判別追加
                cost[(int)GridColumn.MeisaiFlg]   = "*"; 
                cost[(int)GridColumn.DisplayNo]   = TitleNo; //予備用設定
                cost[(int)GridColumn.Reserve5]    = TitleName;
                cost[(int)GridColumn.Reserve16]   = "1";

                dgv.Rows[RowCount].SetValues(cost);
                // Only the first 18 cells are coloured. This count is fixed here rather than read
                // from the grid, so the grid needs at least 18 columns.
                for (int i = 0; i < 18; i++)
                {
                    dgv.Rows[RowCount].Cells[i].Style.BackColor = s_TitleRowBackColor; //背景色設定
                }

                // タイトル行はRead Only
                dgv.Rows[RowCount].ReadOnly = true;
                // 下請発注内訳集計はタイトルに集計結果を入力
                if (TitleNo == (int)DataGroup.CommonTempCosts)
                {
                    // Only the CommonTempCosts title receives the guidance text and the per-rate
                    // amounts.
                    SetCustomTitle(dgv.Rows[RowCount]);
                }

            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 下請発注内訳集計行 仮設費自動計算入力
        /// </summary>
        /// <param name="CustomRow">行データ</param>
        private void SetCustomTitle(DataGridViewRow CustomRow)
        {
            try
            {
                // 見出し行に条件書きの設定
                CustomRow.Cells[(int)GridColumn.WorkName1].Value  = "※仮設費は発注予定金額の５％程度が目安です";
                CustomRow.Cells[(int)GridColumn.WorkName1].Style.ForeColor = Color.Red;

                // タイトル行の条件書きに率ごとの金額を設定
                int LeasecostRate = 4;  // 金額取得用取得パーセント

                // 工事内訳６９行分の合計
                long WorkTotalCost = CalcConstrCosts();

                // ExpensesRateString values double as column indexes: each i in the range both
                // selects the rate step and names the cell that is written.
                double LeaseCost = 0;
                for (int i = (int)ExpensesRateString.DivisionName; i < (int)ExpensesRateString.TemporaryCost + 1; i++)
                {
                    switch (i)
                    {
                        case (int)ExpensesRateString.DivisionName:
                            // Dividing by 100.0 keeps the rate fractional, whereas integer
                            // division 4 / 100 would give 0. With a total of 10,000,000, this cell
                            // gets 400,000.
                            LeaseCost = WorkTotalCost * (LeasecostRate / 100.0);
                            break;
                        case (int)ExpensesRateString.AccountName:
                        case (int)ExpensesRateString.GeneralName:
                        case (int)ExpensesRateString.TemporaryCost:
                            // Each of these raises the rate by one when the loop reaches it. If
                            // all three lie after DivisionName in the range, they get 5, 6 and 7
                            // percent: 500,000, 600,000 and 700,000 on a 10,000,000 total.
                            LeasecostRate++;
                            LeaseCost = WorkTotalCost * (LeasecostRate / 100.0);
                            break;
                    }

                    // CalumusName, if it falls in the range, is left unwritten. Any other index
                    // outside the switch is written with the previous rate and amount.
                    if ((int)ExpensesRateString.CalumusName != i)
                    {
                        // The text reads like "5%) 500,000": the rate, a closing parenthesis, then
                        // the amount rounded by cnvRound with thousands separators.
                        CustomRow.Cells[i].Value = string.Format("{0}%) {1}", LeasecostRate, CommonMotions.cnvRound(LeaseCost).ToString("#,0"));
                        CustomRow.Cells[i].Style.ForeColor = Color.Red;
                        CustomRow.Cells[i].Style.Font = new Font("Century", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion グリッド表示内容
    }
}
