/*
 * Joins several construction jobs that share one orderer into a single combined job, which is
 * either newly created or an existing one picked in a search dialog. On load, the period selector
 * and the department and person combos are filled and the grid lists candidate jobs; changing any
 * of these rebuilds the combos that depend on it and reloads the list. All checked rows must share
 * one orderer, and the tree shows the chosen target. The run button validates the input; JoinData
 * then opens a transaction on each data accessor, writes base, detail and link records, builds the
 * ledgers, and moves daily-report and cost rows to the target code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using System.Collections;
using System.Text;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Common;
using System.Drawing;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.SubForms;
using ProcessManagement.DataModel;
namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmConstructionJoin : Form
    {
        #region ログ出力宣言
        //ログ出力宣言
        private static readonly ILog logger =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region 列挙体定義
        /// <summary>
        /// 処理種類
        /// </summary>
        private enum ProcessAction
        {
            /// <summary>
            /// NewCreate builds a fresh combined job from the checked rows, and LinkAdd adds them
            /// to the job picked with the search dialog. JoinData branches on m_ProcessType against
            /// these values, and NewOrdererCreate also hands NewCreate to the name dialog as its
            /// ExcuteFlg.
            /// </summary>
            NewCreate = 1,
            LinkAdd = 2,
        };
        /// <summary>
        /// 表示用データグリッドビュー列
        /// </summary>
        private enum DispGridColumn
        {
            /// <summary>
            /// Indexes into dgvMaster's cells, in the order the columns were added to the grid:
            /// Column1, 5, 3, 9, 7, 2, 4, 6, 8. For example, JoinCheck is 5, which is the checkbox
            /// Column2, and OrderersDivision, OrderersCode and Status are the hidden Column4, 6 and
            /// 8. If the grid's columns were reordered without changing this enum, every Cells[...]
            /// lookup would read the wrong value.
            /// </summary>
            DisplayNo,
            ConstructionCode,
            ConstructionName,
            DispStatus,
            OrdererName,
            JoinCheck,
            OrderersDivision,
            OrderersCode,
            Status,
        }

        /// <summary>
        /// 読込カラム定義
        /// </summary>
        private enum ReadDBColumn
        {
            /// <summary>
            /// Positions of the seven columns in InitDataLoad's SELECT list, 0 through 6.
            /// DisplaySelectData reuses ConstructionCode (0) and DetailString (1) on GetLinkData
            /// rows, whose first two columns are likewise the combined job's code and name.
            /// </summary>
            ConstructionCode,
            DetailString,
            OrderersDivision,
            OrderersCode,
            OrderersName1,
            OrderersName2,
            ConstructionStatusFlg,
        }
        #endregion

        #region メンバ変数
        /// <summary>
        /// 処理種類フラグ
        /// </summary>
        private int m_ProcessType = (int)ProcessAction.NewCreate;
        /// <summary>
        /// 選択工事コード
        /// </summary>
        private int m_ConstructionCode = 0;
        /// <summary>
        /// 選択工事名
        /// </summary>
        private string m_ConstructionName = string.Empty;

        /// <summary>
        /// 選択発注者区分
        /// </summary>
        private int m_OrderersDivision = 0;
        /// <summary>
        /// 選択発注者コード
        /// </summary>
        private int m_OrdererCode = 0;

        /// <summary>
        /// ヘルプフォーム
        /// </summary>
        private FrmHelp helpfrm;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmConstructionJoin()
        {
            // Only builds the controls; loading data and attaching the period handler wait for the
            // Load event.
            InitializeComponent();
        }
        #endregion

        #region イベント
        #region フォームロードイベント
        /// <summary>
        /// フォームロードイベント
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void FrmConstructionJoin_Load(object sender, EventArgs e)
        {
            //表示設定
            SetnumUD();
            // The department combo is filled before the person combo because SetcmbPersons reads
            // the selected department, through GetDepartmentCode, to filter its query. Both read
            // the period value that SetnumUD has just set.
            SetcmbDepartment();
            SetcmbPersons();
            //コンボボックス表示初期化
            InitCombBox();
            //初期選択情報の表示
            InitDataLoad();
            //イベント登録
            SetControlEvent();
        }
        #endregion //フォームロードイベント

        #region フォームクローズイベント
        /// <summary>
        /// フォームクローズイベント
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void FrmConstructionJoin_FormClosing(
            object sender,
            FormClosingEventArgs e)
        {
            // Runs on every close, including the close that follows a successful join in
            // btnEntry_Click.
            ClsExcute.BackProcess();
        }
        #endregion

        #region 「終了」ボタン押下イベント
        /// <summary>
        /// 「終了」ボタン押下イベント
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //フォームを閉じる
            this.Close();
        }
        #endregion

        #region「実行」ボタン押下イベント
        /// <summary>
        /// 「実行」ボタン押下イベント
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnEntry_Click(object sender, EventArgs e)
        {
            //入力エラーチェック
            if (!DataCheck())
            {
                // DataCheck has already shown the reason in a message box, so the click simply
                // ends here.
                return;
            }
            //入力データ確認
            if (MessageBox.Show(
                    "選択された工事を結合します。",
                    "実行確認",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                // Cancelling the confirmation keeps the grid checks and the tree as they are, so
                // the user can adjust them and run again.
                return;
            }

            //データ処理
            if (!JoinData())
            {
                // The form stays open on failure; only a successful join reaches the end message
                // and closes the form.
                return;
            }
            //終了メッセージ
            CommonMotions.EntryEndMessage("結合処理データ");
            //フォームを閉じる
            this.Close();
        }
        #endregion

        #region 「クリア」ボタン押下イベント
        /// <summary>
        ///「クリア」ボタン押下イベント
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Forgets the chosen target and its orderer. While the tree is empty, the next checked
            // row supplies the orderer again in dgvMaster_CellValueChanged, and DataCheck refuses
            // to run until a target is chosen again. m_ProcessType keeps its last value until the
            // search or new-join button sets it.
            try
            {
                m_ConstructionCode = 0;
                m_ConstructionName = string.Empty;
                m_OrderersDivision = 0;
                m_OrdererCode = 0;
                tvDispData.Nodes.Clear();
                tvDispData.Select();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
            }
        }

        #endregion

        #region 「既存結合検索」ボタン押下イベント
        /// <summary>
        /// 「既存結合検索」ボタン押下イベント
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnSerchWork_Click(object sender, EventArgs e)
        {
            //工事検索
            SetConstruction(true);
            //基礎データ変更イベント補足
            tvDispData.Select();
        }
        #endregion

        #region 「新規結合作成」ボタン押下イベント
        /// <summary>
        /// 「新規結合作成」ボタン押下イベント
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnNewWork_Click(object sender, EventArgs e)
        {
            //名称入力
            NewOrdererCreate();
            //基礎データ変更イベント補足
            tvDispData.Select();
        }
        #endregion

        #region 行内容変更イベント
        /// <summary>
        /// 行内容変更イベント
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void dgvMaster_CellValueChanged(
            object sender,
            DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewEX dgvWork = dgvMaster;
                DataGridViewRow dgvWorkCurrentRow = dgvWork.CurrentRow;
                //チェック以外は処理しない
                if (e.ColumnIndex != (int)DispGridColumn.JoinCheck)
                {
                    // Only the 選択 checkbox column is handled; every other column is read-only.
                    return;
                }
                //新規入力行以外は処理しない
                if (CommonMotions.cnvString(
                    dgvWorkCurrentRow.Cells[(int)DispGridColumn.ConstructionCode].Value) ==
                    string.Empty)
                {
                    // The padding rows added at the end of InitDataLoad have no job code, so a
                    // check placed on one of them is left alone.
                    return;
                }
                //チェックがオフは処理しない
                DataGridViewCell cell = dgvWork[e.ColumnIndex, e.RowIndex];
                // Unchecking a row can never conflict with the orderer, so only turning a check on
                // is validated. The cast expects the checkbox cell to hold a bool once the edit
                // has been committed by the dirty-state handler.
                if (!(bool)cell.Value)
                {
                    return;
                }
                // An empty tree means no target has been chosen yet, so the row just checked sets
                // the orderer that every other checked row must match. While a target is shown,
                // the stored orderer stays in force.
                if (tvDispData.Nodes.Count == 0)
                {
                    //検索されている場合結合情報で取得する
                    m_OrderersDivision = CommonMotions.cnvInt(
                        dgvWorkCurrentRow.Cells[(int)DispGridColumn.OrderersDivision].Value);
                    m_OrdererCode = CommonMotions.cnvInt(
                        dgvWorkCurrentRow.Cells[(int)DispGridColumn.OrderersCode].Value);
                }
                //発注者チェック
                if (!GridRowCheck(m_OrderersDivision, m_OrdererCode))
                {
                    // On a mismatch the check is taken back: the cell is set to false and
                    // RefreshEdit redraws it, so the row stays unselected. Setting the value
                    // raises CellValueChanged again, and that call returns at the unchecked test
                    // above; GridRowCheck has left the stored orderer unchanged.
                    MessageBox.Show(
                        "発注先が違います。",
                        "選択エラー",
                        MessageBoxButtons.OK);
                    cell.Value = false;
                    dgvWork.RefreshEdit();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
            }
        }
        #endregion

        #region チェックがON/OFFされたタイミングのイベント
        /// <summary>
        /// チェックがON/OFFされたタイミングのイベント
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void dgvMaster_CurrentCellDirtyStateChanged(
            object sender,
            EventArgs e)
        {
            // A checkbox cell's value normally changes only when the cell loses focus. Committing
            // the edit while the cell is dirty makes CellValueChanged fire at the click itself, so
            // the orderer check runs immediately.
            Point ptCurrent = dgvMaster.CurrentCellAddress;
            int col = ptCurrent.X;
            //選択の列ならば、有効化する
            if (col == (int)DispGridColumn.JoinCheck &&
                dgvMaster.IsCurrentCellDirty == true)
            {
                //チェックボックスの変更を即時コミットする
                dgvMaster.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        #endregion

        #region 選択年期値変更イベント
        /// <summary>
        /// 選択年期値変更イベント
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void numUDConstPro_ValueChanged(object sender, EventArgs e)
        {
            // The period decides which departments and people exist, so both combos are rebuilt
            // for the new period before the list reloads. Their TextChanged handlers are detached
            // during each rebuild, so this handler alone drives the reload.
            try
            {
                //部署区分再表示
                SetcmbDepartment();
                //担当者区分再表示
                SetcmbPersons();
                //担当者と部署の関係を突合する
                if (!SetPerosonToDepartment())
                {
                    // If the person's department cannot be read for the new period, the list is
                    // not reloaded and keeps its previous rows.
                    return;
                }
                //リスト再表示
                InitDataLoad();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
            }
        }
        #endregion

        #region 選択部署値変更イベント
        /// <summary>
        /// 選択部署値変更イベント
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void cmbDepartment_TextChanged(object sender, EventArgs e)
        {
            // A new department narrows the person list, so the persons are rebuilt before the job
            // list is reloaded with the new filter.
            try
            {
                //担当者区分再表示
                SetcmbPersons();
                //リスト再表示
                InitDataLoad();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
            }
        }
        #endregion

        #region 選択担当者変更イベント
        /// <summary>
        /// 選択担当者変更イベント
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void cmbConstructionPerson_TextChanged(object sender, EventArgs e)
        {
            // Choosing a person while no department is selected first fills in the department from
            // that person's record; the list then reloads.
            try
            {
                //担当者と部署の関係を突合する
                if (!SetPerosonToDepartment())
                {
                    // When the department lookup fails, the list is left as it is.
                    return;
                }
                //リスト再表示
                InitDataLoad();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
            }
        }
        #endregion

        #region ヘルプボタン押下
        /// <summary>
        /// ヘルプボタン押下
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one help window is open at a time; further clicks while it is open do
                // nothing.
                if (helpfrm != null)
                {
                    return;
                }
                //共通ヘルプ
                helpfrm = new FrmHelp();
                // The close handler clears helpfrm, and that is what lets the next click open a
                // new window.
                helpfrm.FormClosed += FrmHelp_FormClosed;
                // The same ProcessNo value, 20, is also given to the search dialog in
                // SetConstruction.
                helpfrm.ProcessNo = 20;
                // Showing the window with this form as owner keeps the help modeless and above the
                // form, so the user can keep working.
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);

                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        /// <summary>
        /// ヘルプフォームクローズイベント
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Disposing the window and setting the field to null resets the single-instance
                // guard in btnHelp_Click. Activate then returns focus to this form.
                helpfrm.Dispose();
                helpfrm = null;
                GC.Collect();
                Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
            }
        }
        #endregion
        #endregion

        #region メソッド
        #region OKボタン処理可能チェックメソッド
        /// <summary>
        /// 部署コードを取得する
        /// </summary>
        /// <returns>部署コード</returns>
        private int GetDepartmentCode()
        {
            try
            {
                //部署に対して『総務』が選択されている場合は未選択と等価
                int Administration =
                    (int)CommonDefine.SecurityRank.GeneralAffairs;
                // Returns 0, meaning no department, in two cases. The first is the blank first
                // item, whose key is 0. The second is a login user whose security rank equals the
                // GeneralAffairs entry of SecurityRankList, when the combo holds more than two
                // items (the blank item plus at least two departments). For such a user
                // InitDataLoad sees 0 and disables the search button.
                if (cmbDepartment.Items.Count > 2)
                {
                    if (CommonMotions.LoginUserSecurity.SecRank ==
                    CommonDefine.SecurityRankList[Administration].Key)
                    {
                        return 0;
                    }
                }
                // The blank item added in SetcmbDepartment carries key 0, so an unselected combo
                // also reads as 0.
                return CommonMotions.cnvInt(cmbDepartment.SelectedValue);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}",
                    ex.Message);
                // A failed read is treated as no department, which leaves the search disabled in
                // InitDataLoad.
                return 0;
            }
        }

        /// <summary>
        /// 担当者コードを取得する
        /// </summary>
        /// <returns>担当者コード</returns>
        private int GetConstructionPersonCode()
        {
            try
            {
                // The blank first item added in SetcmbPersons has key 0, so 0 means no person is
                // chosen; InitDataLoad and SetPerosonToDepartment both treat it that way.
                return CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}",
                    ex.Message);
                return 0;
            }
        }

        #endregion

        #region コンボボックスデータ初期化
        /// <summary>
        /// コンボボックスデータ初期化
        /// </summary>
        private void InitCombBox()
        {
            try
            {
                // These four values index SecurityRangeList, and each entry's Key is compared with
                // the login user's SecRange below.
                int integDefault =
                    (int)CommonDefine.SecurityRange.Individual;
                int integSection =
                    (int)CommonDefine.SecurityRange.Part;
                int integDepart =
                    (int)CommonDefine.SecurityRange.Department;
                int integAll =
                    (int)CommonDefine.SecurityRange.Anyone;
                // The admin code, the Individual range and the Part range all show both the
                // department and person combos. The Department range hides only the department
                // combo and slides the person controls left. The Anyone range hides both combos. A
                // range that matches none of these keeps the designer layout.
                if (CommonMotions.LoginUserData.PersonCode ==
                        CommonDefine.AdminCode ||
                    CommonMotions.LoginUserSecurity.SecRange ==
                        CommonDefine.SecurityRangeList[integDefault].Key)
                {
                    DispAllCombBoxControl(true);
                }
                else if (CommonMotions.LoginUserSecurity.SecRange ==
                         CommonDefine.SecurityRangeList[integSection].Key)
                {
                    DispAllCombBoxControl(true);
                }
                else if (CommonMotions.LoginUserSecurity.SecRange ==
                         CommonDefine.SecurityRangeList[integDepart].Key)
                {
                    // The department filter still applies but can no longer be changed; it holds
                    // the login user's department, selected further below.
                    NonDispDepCombBox();
                }
                else if (CommonMotions.LoginUserSecurity.SecRange ==
                         CommonDefine.SecurityRangeList[integAll].Key)
                {
                    // With both combos hidden, the user cannot change person or department; both
                    // keep the login user's preselection made below.
                    DispAllCombBoxControl(false);
                }
                //総務の場合は以下処理しない
                if (CommonMotions.LoginUserSecurity.GeneralAffairs == 1)
                {
                    // A GeneralAffairs user gets no preselection, so department and person stay
                    // blank and InitDataLoad keeps the search button disabled until both are
                    // chosen.
                    return;
                }
                //ログインユーザーの部署・担当者を初期選択
                for (int i = 0; i < cmbDepartment.Items.Count; i++)
                {
                    // The department is selected only when the user's code is present in the list,
                    // so a department missing from the chosen period leaves the blank item.
                    // Setting SelectedValue can raise the TextChanged handler attached in
                    // SetcmbDepartment, which rebuilds the persons and reloads the list.
                    if (((KeyValuePair<int, string>)cmbDepartment.Items[i]).Key ==
                        CommonMotions.LoginUserData.DepartmentCode)
                    {
                        cmbDepartment.SelectedValue =
                            CommonMotions.LoginUserData.DepartmentCode;
                    }
                }
                for (int i = 0; i < cmbConstructionPerson.Items.Count; i++)
                {
                    // The person is chosen after the department so that the person list, rebuilt
                    // by the department's handler, already contains the login user's entry.
                    if (((KeyValuePair<int, string>)cmbConstructionPerson.Items[i]).Key ==
                        CommonMotions.LoginUserData.PersonCode)
                    {
                        cmbConstructionPerson.SelectedValue =
                            CommonMotions.LoginUserData.PersonCode;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
            }
            return;
        }
        #endregion

        #region コントロールイベント登録
        /// <summary>
        /// コントロールイベント登録
        /// </summary>
        private void SetControlEvent()
        {
            try
            {
                // Attached only at the end of Load. SetnumUD assigns Value during loading, and
                // with this handler already present that assignment would rebuild the combos and
                // the list before InitCombBox had run.
                numUDConstPro.ValueChanged +=
                    new System.EventHandler(numUDConstPro_ValueChanged);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
            }
        }
        #endregion

        #region コンボボックス初期化
        /// <summary>
        /// 事業部コンボボックス非表示
        /// </summary>
        private void NonDispDepCombBox()
        {
            try
            {
                // Hides the department label and combo and moves the person controls into their
                // place. With the designer positions, label13 moves from X 664 to label12's X of
                // 312, and the combo moves to 312 + 120 + 10 = 442.
                label12.Visible = false;
                cmbDepartment.Visible = false;

                Point pnt1 = label13.Location;
                pnt1.X = label12.Location.X;
                label13.Location = pnt1;

                Point pnt2 = cmbConstructionPerson.Location;
                pnt2.X = label13.Location.X + label13.Width + 10;
                cmbConstructionPerson.Location = pnt2;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
            }
        }

        /// <summary>
        /// コンボボックス全表示
        /// </summary>
        /// <param name="bDsp">表示状態</param>
        private void DispAllCombBoxControl(bool bDsp)
        {
            try
            {
                // When bDsp is false, all four controls are hidden, but the selections made in
                // InitCombBox still drive the list query.
                label12.Visible = bDsp;
                cmbDepartment.Visible = bDsp;
                label13.Visible = bDsp;
                cmbConstructionPerson.Visible = bDsp;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
            }
        }

        /// <summary>
        /// 部署コンボボックス再設定
        /// </summary>
        private void SetcmbDepartment()
        {
            // The accessor is created outside the try so that the finally block can always close
            // it.
            IOMDepartment dbMDepartment = new IOMDepartment();
            try
            {
                //以前選択されていた要素を保持
                int SelectCode = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
                int PeriodYear = (int)numUDConstPro.Value;
                StringBuilder sb = new StringBuilder();
                // CreateDepCombBoxSQL builds the query for the chosen period; each result row
                // supplies the department code in column 0 and its name in column 1.
                CommonMotions.CreateDepCombBoxSQL(
                    ref sb,
                    PeriodYear,
                    true,
                    false,
                    true);
                ArrayList arylstResult = new ArrayList();
                if (!dbMDepartment.ExecuteReader(sb.ToString(), ref arylstResult, true))
                {
                    // A failed read returns before the combo is touched, so the combo keeps its
                    // previous items and its handler.
                    return;
                }
                List<KeyValuePair<int, string>> ccreateItems =
                    new List<KeyValuePair<int, string>>();
                // Key 0 with an empty name is the "not selected" entry, which GetDepartmentCode
                // and SetcmbPersons read as 0.
                ccreateItems.Add(new KeyValuePair<int, string>(0, ""));
                foreach (object[] data in arylstResult)
                {
                    KeyValuePair<int, string> Items =
                        new KeyValuePair<int, string>(
                            CommonMotions.cnvInt(data[0]), CommonMotions.cnvString(data[1]));
                    ccreateItems.Add(Items);
                }
                // TextChanged is detached while the DataSource is cleared and refilled. Otherwise
                // cmbDepartment_TextChanged would run mid-update, rebuilding the persons and
                // reloading the list against a half-built combo.
                cmbDepartment.TextChanged -=
                    new System.EventHandler(cmbDepartment_TextChanged);
                cmbDepartment.DataSource = null;
                cmbDepartment.Items.Clear();
                cmbDepartment.Text = string.Empty;
                //区分リストの設定
                ComboBoxAction.InitDataSetCombBox(cmbDepartment,
                    ccreateItems,
                    true);
                // Restores the code that was selected before the rebuild; for example, department
                // 12 stays selected when the new period still contains 12.
                cmbDepartment.SelectedValue = SelectCode;
                // Reattached only after the selection is restored, so only later changes by the
                // user trigger the reload.
                cmbDepartment.TextChanged +=
                    new System.EventHandler(cmbDepartment_TextChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
            }
            finally
            {
                // Runs on every path, including the early return after a failed read.
                dbMDepartment.close();
                dbMDepartment = null;
            }
        }

        /// <summary>
        /// 担当者コンボボックス再設定
        /// </summary>
        private void SetcmbPersons()
        {
            IOMPersonInCharge dbMPersonInCharge = new IOMPersonInCharge();
            try
            {
                //以前選択されていた要素を保持
                int SelectCode =
                    CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
                // With no department chosen, the previous person is dropped, so the person combo
                // falls back to the blank entry.
                if (CommonMotions.cnvInt(cmbDepartment.SelectedValue) < 1)
                {
                    SelectCode = 0;
                }
                int PeriodYear = (int)numUDConstPro.Value;
                // GetDepartmentCode can return 0 even while a department is shown, for a
                // GeneralAffairs-rank user; that value goes to CreateManCombBoxSQL as the
                // department filter.
                int DepartmentCode = GetDepartmentCode();
                StringBuilder sb = new StringBuilder();
                CommonMotions.CreateManCombBoxSQL(
                    ref sb,
                    PeriodYear,
                    DepartmentCode,
                    0,
                    false,
                    false,
                    true);
                ArrayList arylstResult = new ArrayList();
                if (!dbMPersonInCharge.ExecuteReader(sb.ToString(), ref arylstResult, true))
                {
                    return;
                }
                List<KeyValuePair<int, string>> ccreateItems =
                    new List<KeyValuePair<int, string>>();
                ccreateItems.Add(new KeyValuePair<int, string>(0, ""));
                // One PersonInChargeMaster is reused for every row. Reader2Struct fills it, and
                // only its code and name are copied into each new pair.
                PersonInChargeMaster dbPerson = new PersonInChargeMaster();
                foreach (object[] data in arylstResult)
                {
                    dbMPersonInCharge.Reader2Struct(data, ref dbPerson);
                    KeyValuePair<int, string> Items =
                        new KeyValuePair<int, string>(
                            dbPerson.PersonCode, dbPerson.PersonName);
                    ccreateItems.Add(Items);
                }
                // Uses the same detach, rebuild and reattach steps as SetcmbDepartment, so
                // cmbConstructionPerson_TextChanged does not run SetPerosonToDepartment and
                // InitDataLoad during the refill.
                cmbConstructionPerson.TextChanged -=
                    new EventHandler(cmbConstructionPerson_TextChanged);
                cmbConstructionPerson.DataSource = null;
                cmbConstructionPerson.Items.Clear();
                cmbConstructionPerson.Text = string.Empty;
                //区分リストの設定
                ComboBoxAction.InitDataSetCombBox(
                    cmbConstructionPerson, ccreateItems, true);
                // Restores the previous person, or the blank entry when SelectCode was reset to 0
                // above.
                cmbConstructionPerson.SelectedValue = SelectCode;
                cmbConstructionPerson.TextChanged +=
                    new EventHandler(cmbConstructionPerson_TextChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
            }
            finally
            {
                dbMPersonInCharge.close();
                dbMPersonInCharge = null;
            }
        }

        /// <summary>
        /// 担当者と部署の関係を突合する
        /// </summary>
        /// <returns>True：突合完了　False：突合失敗</returns>
        private bool SetPerosonToDepartment()
        {
            IOMPersonInCharge dbPerson = new IOMPersonInCharge();
            try
            {
                // With no person chosen there is nothing to match; returning true lets the caller
                // go on and reload the list.
                int PersonCode = GetConstructionPersonCode();
                if (PersonCode < 1)
                {
                    return true;
                }
                int nPeriodYear = (int)numUDConstPro.Value;
                // A department that is already selected is kept even if the person belongs
                // elsewhere; the person's record only fills in a missing department.
                if (GetDepartmentCode() > 0)
                {
                    return true;
                }
                //SQL生成とデータベース検索
                StringBuilder sb = new StringBuilder();
                // CreateMan2DepInfoSQL builds the lookup for this person in the selected period;
                // column 2 of the first result row is read as the department code.
                CommonMotions.CreateMan2DepInfoSQL(
                    ref sb,
                    nPeriodYear,
                    PersonCode,
                    DateTime.MinValue);
                ArrayList arylstResult = new ArrayList();
                if (!dbPerson.ExecuteReader(sb.ToString(), ref arylstResult, true))
                {
                    return false;
                }
                // If the person has no record in this period, the method returns false, and both
                // callers then skip InitDataLoad.
                if (arylstResult.Count < 1)
                {
                    return false;
                }
                object[] dataResult = (object[])arylstResult[0];
                PersonInChargeMaster personInCharge = new PersonInChargeMaster();
                personInCharge.DepartmentCode = CommonMotions.cnvInt(dataResult[2]);
                // Detaching TextChanged keeps the department change from running
                // cmbDepartment_TextChanged. Instead, SetcmbPersons below rebuilds the persons,
                // and the caller reloads the list.
                cmbDepartment.TextChanged -=
                    new System.EventHandler(cmbDepartment_TextChanged);
                cmbDepartment.SelectedValue = personInCharge.DepartmentCode;
                cmbDepartment.TextChanged +=
                    new System.EventHandler(cmbDepartment_TextChanged);

                //ドロップダウンリストの担当者を再設定する
                SetcmbPersons();
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
                return false;
            }
            finally
            {
                dbPerson.close();
                dbPerson = null;
            }
        }

        /// <summary>
        /// 選択可能年期値の初期化
        /// </summary>
        private void SetnumUD()
        {
            try
            {
                int minYear = 0;
                int maxYear = 0;
                //年期の最大最小を取得
                CommonMotions.GetPeriodYearMinMax(ref minYear, ref maxYear);
                // Minimum and Maximum are set before Value because NumericUpDown throws when Value
                // is outside its bounds. GetPeriodYearMinMax supplies both bounds through ref.
                numUDConstPro.Minimum = (decimal)minYear;
                numUDConstPro.Maximum = (decimal)maxYear;
                // The current period from GetPeriodYear becomes the starting value. The
                // ValueChanged handler is not attached yet, so this assignment causes no reload.
                numUDConstPro.Value = (decimal)CommonMotions.GetPeriodYear();
                CommonMotions.SetSerchTitle(
                    label4, label7, numUDConstPro, label5);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
            }
        }
        #endregion

        #region 検索画面関連処理
        /// <summary>
        /// 検索一覧の表示
        /// </summary>
        private void InitDataLoad()
        {
            // Rebuilds the candidate grid from the database for the current period, department and
            // person. The rows are cleared first, so an early return leaves only the padding rows
            // that the finally block adds.
            IOConstructionBaseInfo dbBase = new IOConstructionBaseInfo();
            try
            {
                dgvMaster.Rows.Clear();
                int DepartmentCode = GetDepartmentCode();
                // Both a person and a department are required. If either is 0, the existing-join
                // search button is disabled and the grid shows only padding.
                if (GetConstructionPersonCode() == 0 ||
                    DepartmentCode == 0)
                {
                    btnSerchWork.Enabled = false;
                    return;
                }
                btnSerchWork.Enabled = true;
                //本番用SQL
                StringBuilder SQL = new StringBuilder();
                // Jobs whose status flag is the key of the "非 受 注" entry are excluded from the
                // candidates. First throws when no entry has that text, and the catch below then
                // logs the error.
                KeyValuePair<int, string> Judge =
                    CommonDefine.ProjectsStatus.First(
                        x => x.Value.Equals("非 受 注"));
                SQL.Append("SELECT DISTINCT A.CONSTRUCTIONCODE");
                SQL.Append(", B.DETAILSTRING");
                SQL.Append(", A.ORDERERSDIVISION");
                SQL.Append(", A.ORDERERSCODE");
                SQL.Append(", D.ORDERERSNAME1");
                SQL.Append(", D.ORDERERSNAME2");
                SQL.Append(", A.CONSTRUCTIONSTATUSFLG");
                SQL.Append(" FROM CONSTRUCTIONBASEINFO A");
                SQL.Append(", CONSTRUCTIONBASEINFODETAIL B");
                SQL.Append(", PERSONINCHARGEMASTER C");
                SQL.Append(", ORDERERSMASTER D");
                SQL.AppendFormat(" WHERE A.CONSTRUCTIONSTATUSFLG <> {0}", Judge.Key);
                // BasePeriodYear chooses the filter column: CONSTRUCTIONPERIOD when it returns
                // true, ConstructionYear otherwise, and both are compared with the selector's
                // value.
                if (CommonMotions.BasePeriodYear())
                {
                    SQL.AppendFormat(
                        " AND (A.CONSTRUCTIONPERIOD = {0})", numUDConstPro.Value);
                }
                else
                {
                    SQL.AppendFormat(
                        " AND (A.ConstructionYear = {0})", numUDConstPro.Value);
                }
                // Joining the detail row whose DETAILNO is ConstructionString supplies the job
                // name shown in the grid.
                SQL.AppendFormat(
                    " AND (A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE AND B.DETAILNO = {0})",
                    (int)CommonDefine.Detail.ConstructionString);
                SQL.AppendFormat(
                    " AND A.TYINGFLG != {0}",
                    (int)CommonDefine.ConstructionTying.Additional);
                // Jobs tied as Additional are never candidates, and only rows whose JOINFLG equals
                // flgFalse are listed; JoinRollBackDataProc writes that same value back when it
                // undoes a join.
                SQL.AppendFormat(" AND A.JOINFLG = {0}", CommonDefine.flgFalse);
                // When a person is shown, the query filters on the job's construction person; the
                // department filter on the person master applies only when the person text is
                // empty.
                if (cmbConstructionPerson.Text.Length > 0)
                {
                    SQL.AppendFormat(
                        " AND (A.CONSTRUCTIONPERSONCODE = {0})",
                        GetConstructionPersonCode());
                }
                else if (DepartmentCode > 0)
                {
                    SQL.AppendFormat(" AND (C.DEPARTMENTCODE = {0})", DepartmentCode);
                }
                // The person master C can match any of four role columns, so one job can join
                // several C rows, and DISTINCT collapses those duplicates. With the department
                // filter, this keeps any job where at least one of the four people belongs to that
                // department.
                SQL.Append(" AND (C.PERSONCODE = A.SALESPERSONCODE");               //営業者
                SQL.Append(" Or C.PERSONCODE = A.CONSTRUCTIONPERSONCODE");          //担当者
                SQL.Append(" Or C.PERSONCODE = A.CONSTRSUBPERSONCODE");             //補佐
                SQL.Append(" Or C.PERSONCODE = A.CONSTRUCTIONINSTRUCTOR)");         //指導員
                // The orderer master D supplies both orderer names. These are inner join
                // conditions, so a job with no matching orderer row is not listed.
                SQL.Append(" AND D.ORDERCOTEGORY = A.ORDERERSDIVISION");
                SQL.Append(" AND D.ORDERERSCODE = A.ORDERERSCODE");
                // Sorted by job name, and within the same name, higher codes come first.
                SQL.Append(" ORDER BY B.DETAILSTRING ASC, A.CONSTRUCTIONCODE DESC");
                ArrayList arylstResult = new ArrayList();
                if (!dbBase.ExecuteReader(SQL.ToString(), ref arylstResult, true))
                {
                    return;
                }
                if (arylstResult.Count == 0)
                {
                    return;
                }
                //表示設定
                int i = 1;
                string stDispStatus = string.Empty;
                foreach (object[] resultData in arylstResult)
                {
                    // Codes are shown as code / 100 and code % 100, the latter padded to two
                    // digits, so 123405 becomes "1234-05". NewJoinDataCreate and
                    // JionDataAdditional strip the hyphen to get 123405 back.
                    int nConstructionCode = CommonMotions.cnvInt(
                        resultData[(int)ReadDBColumn.ConstructionCode]);
                    string stConstructionCode =
                        string.Format("{0}-{1:D2}",
                        nConstructionCode / 100,
                        nConstructionCode % 100);
                    // The status text is looked up in ProjectsStatus by the raw flag. The flag
                    // itself is also kept in the hidden Status column, where NewJoinDataCreate
                    // uses it to choose the copy source.
                    stDispStatus = CommonDefine.ProjectsStatus[
                        CommonMotions.cnvInt(
                            resultData[(int)ReadDBColumn.ConstructionStatusFlg])];
                    // The values follow DispGridColumn order. Each check starts as false, and the
                    // hidden orderer columns feed GridRowCheck and dgvMaster_CellValueChanged.
                    dgvMaster.Rows.Add(new object[]{
                        i++,        //表示番号
                        stConstructionCode,
                        CommonMotions.cnvString(
                            resultData[(int)ReadDBColumn.DetailString]),    //工事名称
                        stDispStatus,                                       //進捗状態
                        CommonMotions.cnvString(
                            resultData[(int)ReadDBColumn.OrderersName1]) + " " +
                        CommonMotions.cnvString(
                            resultData[(int)ReadDBColumn.OrderersName2]),   //発注者名
                        false,
                        CommonMotions.cnvInt(
                            resultData[(int)ReadDBColumn.OrderersDivision]),//発注者区分
                        CommonMotions.cnvInt(
                            resultData[(int)ReadDBColumn.OrderersCode]),    //発注者コード
                        CommonMotions.cnvInt(
                            resultData[(int)ReadDBColumn.ConstructionStatusFlg])});//施工状態

                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
            }
            finally
            {
                dbBase.close();
                dbBase = null;
                // Runs on every path, so the grid always shows at least ten rows: three results
                // get seven blank rows, and an early return gets ten. Blank rows have no job code
                // and a null check value, which is why later loops skip empty codes and null
                // checks.
                if (dgvMaster.RowCount < 10)
                {
                    dgvMaster.RowCount += 10 - dgvMaster.Rows.Count;
                }
            }
        }

        #endregion

        #region 工事選択ダイアログ表示
        /// <summary>
        /// 工事選択ダイアログ表示
        /// </summary>
        private void SetConstruction(bool FirstFlg)
        {
            FrmConstructionDiag subFrm = new FrmConstructionDiag();
            try
            {
                // When FirstFlg is true, as the search button passes it, the dialog always opens;
                // when false, it opens only once an orderer is known.
                if (!FirstFlg && m_OrdererCode == 0)
                {
                    return;
                }
                // Dialog defaults: the person code comes from the person combo, and the remaining
                // values are passed as they stand.
                subFrm.PersonCharge = 1;
                subFrm.ProcessNo = 20;
                //処理番号別デフォルト値設定
                subFrm.PersonCode = GetConstructionPersonCode();
                subFrm.SelectType = 0;
                //工事コード検索ダイアログを表示
                subFrm.ShowDialog();
                // EndButton records how the dialog was closed; Cancel leaves the target and the
                // orderer untouched.
                if (System.Windows.Forms.DialogResult.Cancel.Equals(subFrm.EndButton))
                {
                    return;
                }
                //発注先の取得
                bool match = true;
                // A stored orderer value of 0 means unset and accepts anything. For example, if
                // the checked rows have division 1 and code 50, a job with division 1 and code 60
                // fails the code test and is rejected.
                if (m_OrderersDivision != 0 &&
                     m_OrderersDivision != subFrm.OrderCotegory)
                {
                    match = false;
                }
                if (m_OrdererCode != 0 &&
                     m_OrdererCode != subFrm.OrdererCode)
                {
                    match = false;
                }
                if (!match)
                {
                    System.Windows.Forms.MessageBox.Show(
                        "発注先が違います。",
                        "選択エラー",
                        System.Windows.Forms.MessageBoxButtons.OK);
                    // On rejection the tree is cleared while m_ConstructionCode still holds any
                    // earlier target, so DataCheck asks for a target again before a run.
                    tvDispData.Nodes.Clear();
                    return;
                }

                // The picked job becomes the link target, and its orderer becomes the one that
                // every checked row must match.
                m_ConstructionCode = subFrm.ConstructionCode;
                m_ConstructionName = subFrm.ConstructionName;
                m_OrderersDivision = subFrm.OrderCotegory;
                m_OrdererCode = subFrm.OrdererCode;
                DisplaySelectData();
                // Set after the tree is filled; JoinData then adds the checked jobs to this
                // existing job instead of creating a new one.
                m_ProcessType = (int)ProcessAction.LinkAdd;
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
                return;
            }
            finally
            {
                // The dialog is disposed on every path, including the early returns.
                subFrm.Dispose();
                subFrm = null;
            }
        }

        /// <summary>
        /// 指定コードの結合情報を取得する
        /// </summary>
        /// <param name="SearchCode">検索コード</param>
        /// <param name="LinkList">結合情報リスト</param>
        /// <param name="JoinFlg">True:検索結合コードで検索　False：検索コードで検索</param>
        private void GetLinkData(
            int SearchCode,
            ref ArrayList LinkList,
            bool JoinFlg = true)
        {
            IOConstructionLink dbLink = new IOConstructionLink();
            try
            {
                // Each result row is (combined code, combined name, member code, member name). The
                // combined name comes from detail row C through the link's CONSTRUCTIONCODE. The
                // member name comes from B through a LEFT JOIN on FLUCTUATIONCODE, so a member
                // without that detail row still appears, with a null name.
                string strSQL = "SELECT A.CONSTRUCTIONCODE, C.DETAILSTRING, B.CONSTRUCTIONCODE, B.DETAILSTRING";
                strSQL += " FROM CONSTRUCTIONLINK A";
                strSQL += " LEFT JOIN CONSTRUCTIONBASEINFODETAIL B ON B.CONSTRUCTIONCODE = A.FLUCTUATIONCODE";
                strSQL += string.Format(" AND B.DETAILNO = {0}",
                                        (int)CommonDefine.Detail.ConstructionString);
                strSQL += ", CONSTRUCTIONBASEINFODETAIL C";
                // When JoinFlg is true, the query lists the members joined under SearchCode. When
                // false, it lists independent links with SearchCode on either side, and
                // DisplaySelectData shows those as grandchildren.
                if (JoinFlg)
                {
                    strSQL += string.Format(" WHERE A.CONSTRUCTIONCODE = {0}", SearchCode);
                    strSQL += string.Format(" AND A.LINKTYPE = {0}", (int)CommonDefine.Link.Joined);
                }
                else
                {
                    strSQL += string.Format(" WHERE (A.CONSTRUCTIONCODE = {0} OR A.FLUCTUATIONCODE = {0})", SearchCode);
                    strSQL += string.Format(" AND A.LINKTYPE = {0}",
                                            (int)CommonDefine.Link.ExistLinkIndependent);
                }
                strSQL += " AND C.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE";
                strSQL += string.Format(" AND C.DETAILNO = {0}",
                                        (int)CommonDefine.Detail.ConstructionString);
                // Rows are ordered by member code, which sets the order of the children in the
                // tree.
                strSQL += " ORDER BY A.FLUCTUATIONCODE";
                // The read's success flag is not checked; callers decide by the count of the list
                // they passed in.
                dbLink.ExecuteReader(strSQL, ref LinkList, true);
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
                return;
            }
            finally
            {
                dbLink.close();
                dbLink = null;
            }
        }
        #endregion

        #region グリッドのデータ突合
        /// <summary>
        /// グリッドのデータ突合
        /// </summary>
        /// <param name="OrderDiv">発注者区分</param>
        /// <param name="OrderCode">発注者コード</param>
        /// <returns>True：OK/False：NG</returns>
        private bool GridRowCheck(int OrderDiv, int OrderCode)
        {
            try
            {
                // Compares every checked row that has a code with the given orderer. One differing
                // row makes the result false, but the loop still runs to the end.
                int RowOrderDiv = 0;
                int RowOrderCode = 0;
                bool Match = true;
                foreach (DataGridViewRow dgvRow in dgvMaster.Rows)
                {
                    if (CommonMotions.cnvString(
                            dgvRow.Cells[(int)DispGridColumn.ConstructionCode].Value) ==
                        string.Empty)
                    {
                        continue;
                    }
                    //チェックがオフは処理しない
                    if (dgvRow.Cells[(int)DispGridColumn.JoinCheck].Value == null)
                    {
                        // Padding rows hold null rather than false in the check column.
                        continue;
                    }
                    if (!(bool)dgvRow.Cells[(int)DispGridColumn.JoinCheck].Value)
                    {
                        continue;
                    }
                    RowOrderDiv = CommonMotions.cnvInt(
                        dgvRow.Cells[(int)DispGridColumn.OrderersDivision].Value);
                    RowOrderCode = CommonMotions.cnvInt(
                        dgvRow.Cells[(int)DispGridColumn.OrderersCode].Value);
                    //異なっていたらエラー
                    if (OrderDiv != RowOrderDiv ||
                        OrderCode != RowOrderCode)
                    {
                        Match = false;
                    }
                }
                // On success, the stored orderer is taken from the last checked row, which equals
                // the arguments whenever any row is checked. With no checked rows, both values
                // stay 0, so the stored orderer becomes 0 and 0.
                if (Match)
                {
                    //エラーにならない場合においては、発注者区分および発注者コードを更新
                    m_OrderersDivision = RowOrderDiv;
                    m_OrdererCode = RowOrderCode;
                }
                return Match;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
                // An exception counts as a mismatch.
                return false;
            }
        }
        #endregion

        #region 結合情報の表示
        /// <summary>
        /// 結合情報の表示
        /// </summary>
        private void DisplaySelectData()
        {
            // The tree is cleared before the lookup, so a target with no joined members shows
            // nothing and DataCheck then asks for a target again.
            tvDispData.Nodes.Clear();
            try
            {
                //指定工事から、リンク情報を探し出す。
                ArrayList arylstResult1 = new ArrayList();
                GetLinkData(m_ConstructionCode, ref arylstResult1);
                if (arylstResult1.Count == 0)
                {
                    return;
                }
                // The root shows the combined job from the first row; every row carries the same
                // combined code and name, because the query filters on one CONSTRUCTIONCODE.
                object[] data1 = (object[])arylstResult1[0];
                //最初のノードを結合データとして設定
                tvDispData.Nodes.Add(string.Format("{0}：{1}",
                    CommonMotions.cnvStringCodeFromInt(
                        CommonMotions.cnvInt(data1[(int)ReadDBColumn.ConstructionCode]),
                        "-",
                        8),
                    CommonMotions.cnvString(
                        data1[(int)ReadDBColumn.DetailString])));
                // NoIndex tracks the index of the child just added. It starts at -1 so that the
                // first child is 0, and grandchildren are attached to that child.
                int NoIndex = -1;
                int Code = 0;
                string Value = string.Empty;
                string picker = string.Empty;
                int Code2 = 0;
                string Value2 = string.Empty;
                string picker2 = string.Empty;
                //子ノードを追加
                foreach (object[] data in arylstResult1)
                {
                    Code = CommonMotions.cnvInt(data[2]);
                    Value = CommonMotions.cnvString(data[3]);
                    picker = string.Format("{0}：{1}",
                        CommonMotions.cnvStringCodeFromInt(
                            Code, "-", 8), Value);
                    tvDispData.Nodes[0].Nodes.Add(picker);
                    NoIndex++;
                    //孫ノードを追加（対象の工事にリンク情報があれば）
                    ArrayList arylstResult2 = new ArrayList();
                    // Independent links of each member are listed under that member, and the
                    // member is expanded when it has any.
                    GetLinkData(Code, ref arylstResult2, false);
                    if (arylstResult2.Count > 0)
                    {
                        foreach (object[] data2 in arylstResult2)
                        {
                            Code2 = CommonMotions.cnvInt(data2[2]);
                            Value2 = CommonMotions.cnvString(data2[3]);
                            picker2 = string.Format("{0}：{1}",
                                CommonMotions.cnvStringCodeFromInt(
                                    Code2, "-", 8), Value2);
                            tvDispData.Nodes[0].Nodes[NoIndex].Nodes.Add(picker2);
                        }
                        //展開
                        tvDispData.Nodes[0].Nodes[NoIndex].Expand();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
            }
            tvDispData.TopNode.Expand();
        }
        #endregion

        #region 新規結合工事の作成
        /// <summary>
        /// 新規結合工事の作成
        /// </summary>
        private void NewOrdererCreate()
        {
            // The name dialog receives the names of all checked rows, the NewCreate action and the
            // current orderer. The name it returns becomes the new job's name in
            // NewJoinDataCreate.
            FrmJoinSelect subFrm = new FrmJoinSelect();
            try
            {
                // The name is emptied before the dialog opens and set again only when the dialog
                // returns without Cancel.
                m_ConstructionName = string.Empty;
                subFrm.NameList.Clear();
                foreach (DataGridViewRow dgvRow in dgvMaster.Rows)
                {
                    //チェックがオンであれば、名称を退避する
                    if (dgvRow.Cells[(int)DispGridColumn.JoinCheck].Value != null)
                    {
                        if ((bool)dgvRow.Cells[(int)DispGridColumn.JoinCheck].Value)
                        {
                            subFrm.NameList.Add(
                                CommonMotions.cnvString(
                                    dgvRow.Cells[(int)DispGridColumn.ConstructionName].Value));
                        }
                    }
                }
                subFrm.ExcuteFlg = (int)ProcessAction.NewCreate;
                subFrm.OrderersDivision = m_OrderersDivision;
                subFrm.OrdererCode = m_OrdererCode;
                subFrm.ShowDialog();
                if (subFrm.Result == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                m_ConstructionName = subFrm.ConstructionName;
                tvDispData.Nodes.Clear();

                // No code exists yet, so the root shows dashes in place of the code; CreateNewCode
                // assigns the code when the join runs.
                tvDispData.Nodes.Add(string.Format("{0}：{1}",
                    "-----------", m_ConstructionName));
                // In NewCreate mode, NewJoinDataCreate replaces m_ConstructionCode with a newly
                // created code, so any earlier search target is not used for the run.
                m_ProcessType = (int)ProcessAction.NewCreate;
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1),
                    ex.Message);
                return;
            }
            finally
            {
                subFrm.Dispose();
                subFrm = null;
            }
        }
        #endregion
        #region 結合処理
        /// <summary>
        /// エラーチェックメソッド
        /// </summary>
        /// <returns>True：OK/False：NG</returns>
        private bool DataCheck()
        {
            // Checks run in this order: every checked row shares the stored orderer, at least one
            // row is checked, and a target is shown in the tree. The first failing check shows its
            // message and returns false.
            try
            {
                //発注者区分を再チェック
                if (!GridRowCheck(m_OrderersDivision, m_OrdererCode))
                {
                    MessageBox.Show(
                        "発注先が違います。",
                        "選択エラー",
                        MessageBoxButtons.OK);
                    return false;
                }
                //選択件数チェック
                int count = 0;
                // count is only compared with 0; the codes themselves are read later by the join
                // methods.
                foreach (DataGridViewRow row in dgvMaster.Rows)
                {
                    //チェックボックスがオンの場合
                    if (row.Cells[(int)DispGridColumn.JoinCheck].Value != null)
                    {
                        if ((bool)row.Cells[(int)DispGridColumn.JoinCheck].Value)
                        {
                            //工事コードをカウント
                            count++;
                        }
                    }
                }
                //1つでも工事コードがなければ、エラー
                if (count == 0)
                {
                    MessageBox.Show(
                        "データが選択されていません。",
                        "選択エラー",
                        MessageBoxButtons.OK);
                    return false;
                }
                if (tvDispData.Nodes.Count < 1)
                {
                    MessageBox.Show(
                        "新規結合が作成されていません。",
                        "選択エラー",
                        MessageBoxButtons.OK);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}",
                    ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 結合処理
        /// </summary>
        /// <returns></returns>
        private bool JoinData()
        {
            // Thirteen accessors, each connected and given its own transaction before any write.
            IOConstructionBaseInfo dbBase =
                new IOConstructionBaseInfo();
            IOConstructionBaseInfoDetail dbDetail =
                new IOConstructionBaseInfoDetail();
            IOConstructionLink dbLink =
                new IOConstructionLink();
            IOConstructionLedger dbLedger =
                new IOConstructionLedger();
            IOConstructionLedgerDetail dbLedgerDetail =
                new IOConstructionLedgerDetail();
            IOConstructionLedgerExcute dbLEdgerExcute =
                new IOConstructionLedgerExcute();
            IOCostDataOfPerson dbCostData =
                new IOCostDataOfPerson();
            IODailyDataConstruction dbKob1 =
                new IODailyDataConstruction();
            IODailyDataDetail dbKob2 =
                new IODailyDataDetail();
            IODailyDataVehicles dbKob3 =
                new IODailyDataVehicles();
            IODailyDataMaterials dbKob4 =
                new IODailyDataMaterials();
            IODailyDataSubcontractors dbKob5 =
                new IODailyDataSubcontractors();
            IODailyDataField dbKob6 =
                new IODailyDataField();
            try
            {
                // The busy label is shown for the whole run, and the finally block hides it.
                lblMsg.Visible = true;
                //更新ブロック
                dbBase.connect();
                dbBase.beginTran();
                dbDetail.connect();
                dbDetail.beginTran();
                dbLink.connect();
                dbLink.beginTran();
                dbLedger.connect();
                dbLedger.beginTran();
                dbLedgerDetail.connect();
                dbLedgerDetail.beginTran();
                dbLEdgerExcute.connect();
                dbLEdgerExcute.beginTran();
                dbCostData.connect();
                dbCostData.beginTran();
                dbKob1.connect();
                dbKob1.beginTran();
                dbKob2.connect();
                dbKob2.beginTran();
                dbKob3.connect();
                dbKob3.beginTran();
                dbKob4.connect();
                dbKob4.beginTran();
                dbKob5.connect();
                dbKob5.beginTran();
                dbKob6.connect();
                dbKob6.beginTran();
                //処理種類毎の処理
                List<int> DateCodeList = new List<int>();
                // DateCodeList collects the codes of the checked source jobs. It feeds the period
                // calculation, the ledger build, the daily-report and cost moves, and any undo.
                if (m_ProcessType == (int)ProcessAction.NewCreate)
                {
                    //新規処理
                    if (!NewJoinDataCreate(dbBase, dbDetail, dbLink, ref DateCodeList))
                    {
                        // Nothing has been committed yet, so rolling back these three transactions
                        // undoes every base, detail and link write of this attempt.
                        dbBase.rollback();
                        dbDetail.rollback();
                        dbLink.rollback();
                        MessageBox.Show(
                            "結合工事情報作成に失敗しました。",
                            "工事情報作成エラー",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        return false;
                    }
                    // Base, detail and link are committed here, before the ledger helpers run.
                    // Later failures therefore cannot be rolled back through these transactions;
                    // instead they go through JoinRollBackDataProc, which performs the undo as
                    // explicit updates and deletes.
                    dbBase.commit();
                    dbDetail.commit();
                    dbLink.commit();
                    //親工事の施工状態項目を＋2
                    if (!ClsChangeBaseInfoData.SetParentConstrStatus(dbBase,
                                                                     m_ConstructionCode))
                    {
                        MessageBox.Show(
                            "結合工事情報の施工状態更新に失敗しました。",
                            "工事情報更新エラー",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        // Undoes the committed join: the source flags are reset and the new job's
                        // base, detail, link and ledger rows are deleted.
                        JoinRollBackDataProc(
                            dbBase, dbDetail, dbLink, dbLedger,
                            dbLedgerDetail, dbLEdgerExcute,
                            DateCodeList, m_ConstructionCode);
                        return false;
                    }
                    //工事詳細台帳(計画)の作成
                    if (!ClsChangeLedgerData.MakingLedgerData(m_ConstructionCode))
                    {
                        // Reached when MakingLedgerData fails. Only NewCreate runs that step,
                        // because a LinkAdd target already has the ledger that JionDataAdditional
                        // reads.
                        MessageBox.Show(
                            "結合工事詳細台帳作成に失敗しました。",
                            "台帳作成エラー",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        JoinRollBackDataProc(
                            dbBase, dbDetail, dbLink, dbLedger,
                            dbLedgerDetail, dbLEdgerExcute,
                            DateCodeList, m_ConstructionCode);
                        return false;
                    }
                    //当工事台帳作成
                    if (!ClsChangeLedgerData.MakeJoinForBudgetData(m_ConstructionCode, DateCodeList))
                    {
                        MessageBox.Show(
                            "結合工事詳細台帳追加に失敗しました。",
                            "台帳作成エラー",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        JoinRollBackDataProc(
                            dbBase, dbDetail, dbLink, dbLedger,
                            dbLedgerDetail, dbLEdgerExcute,
                            DateCodeList, m_ConstructionCode);
                        return false;
                    }
                }
                else
                {
                    //既存結合情報更新
                    if (!JionDataAdditional(dbBase, dbDetail, dbLink, dbLedger, ref DateCodeList))
                    {
                        // Here the rollback removes the flags and links that this attempt added
                        // for the existing job.
                        dbBase.rollback();
                        dbDetail.rollback();
                        dbLink.rollback();
                        MessageBox.Show(
                            "結合工事情報更新に失敗しました。",
                            "工事情報更新エラー",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        return false;
                    }
                    dbBase.commit();
                    dbDetail.commit();
                    dbLink.commit();
                    //親工事の施工状態項目を＋2
                    if (!ClsChangeBaseInfoData.SetParentConstrStatus(dbBase,
                                                                     m_ConstructionCode))
                    {
                        MessageBox.Show(
                            "結合工事情報の施工状態更新に失敗しました。",
                            "工事情報更新エラー",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        JoinRollBackDataProc(
                            dbBase, dbDetail, dbLink, dbLedger,
                            dbLedgerDetail, dbLEdgerExcute,
                            DateCodeList, m_ConstructionCode);
                        return false;
                    }
                    //当工事台帳作成
                    if (!ClsChangeLedgerData.MakeJoinForBudgetData(m_ConstructionCode, DateCodeList))
                    {
                        MessageBox.Show(
                            "結合工事詳細台帳追加に失敗しました。",
                            "台帳作成エラー",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        JoinRollBackDataProc(
                            dbBase, dbDetail, dbLink, dbLedger,
                            dbLedgerDetail, dbLEdgerExcute,
                            DateCodeList, m_ConstructionCode);
                        return false;
                    }
                }
                //工事日報処理
                if (!JoiningDairyData(DateCodeList,
                                      dbKob1,
                                      dbKob2,
                                      dbKob3,
                                      dbKob4,
                                      dbKob5,
                                      dbKob6))
                {
                    // The daily-report transactions were already rolled back inside
                    // JoiningDairyData. Base, detail and link are undone here, and
                    // PseudoRollBackForBudgetData is called with the same target and codes that
                    // MakeJoinForBudgetData received.
                    MessageBox.Show(
                        "工事日報結合処理に失敗しました。",
                        "日報結合エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    JoinRollBackDataProc(
                        dbBase, dbDetail, dbLink, dbLedger,
                        dbLedgerDetail, dbLEdgerExcute,
                        DateCodeList, m_ConstructionCode);
                    ClsChangeLedgerData.PseudoRollBackForBudgetData(m_ConstructionCode, DateCodeList);
                    return false;
                }
                //交通費・購入品処理
                if (!JoinCostData(DateCodeList, dbCostData))
                {
                    MessageBox.Show(
                        "交通費・購入品結合処理に失敗しました。",
                        "交通費・購入品結合エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    JoinRollBackDataProc(
                        dbBase, dbDetail, dbLink, dbLedger,
                        dbLedgerDetail, dbLEdgerExcute,
                        DateCodeList, m_ConstructionCode);
                    ClsChangeLedgerData.PseudoRollBackForBudgetData(m_ConstructionCode, DateCodeList);
                    //上記ロールバック
                    dbKob1.rollback();
                    dbKob2.rollback();
                    dbKob3.rollback();
                    dbKob4.rollback();
                    dbKob5.rollback();
                    dbKob6.rollback();
                    return false;
                }
                // On success, the daily-report and cost changes are committed by the finally
                // block.
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}",
                    ex.Message);
                return false;
            }
            finally
            {
                // The finally block commits and closes all thirteen accessors on every path,
                // including after the rollbacks above, and then hides the busy label.
                dbBase.commit();
                dbDetail.commit();
                dbLink.commit();
                dbLedger.commit();
                dbLedgerDetail.commit();
                dbLEdgerExcute.commit();
                dbCostData.commit();
                dbKob1.commit();
                dbKob2.commit();
                dbKob3.commit();
                dbKob4.commit();
                dbKob5.commit();
                dbKob6.commit();
                dbBase.close();
                dbBase = null;
                dbDetail.close();
                dbDetail = null;
                dbLink.close();
                dbLink = null;
                dbLedger.close();
                dbLedger = null;
                dbLedgerDetail.close();
                dbLedgerDetail = null;
                dbLEdgerExcute.close();
                dbLEdgerExcute = null;
                dbCostData.close();
                dbCostData = null;
                dbKob1.close();
                dbKob1 = null;
                dbKob2.close();
                dbKob2 = null;
                dbKob3.close();
                dbKob3 = null;
                dbKob4.close();
                dbKob4 = null;
                dbKob5.close();
                dbKob5 = null;
                dbKob6.close();
                dbKob6 = null;
                lblMsg.Visible = false;
            }
        }

        /// <summary>
        /// 処理失敗時の影響に対するロールバック
        /// </summary>
        /// <param name="BaseDB">工事基礎情報DB</param>
        /// <param name="DetailDB">工事基礎明細DB</param>
        /// <param name="LinkDB">工事リンク情報DB</param>
        /// <param name="LedgerDB">工事台帳情報DB</param>
        /// <param name="LedgerDDB">工事台帳明細DB</param>
        /// <param name="ExcuteDB">工事台帳実行予算DB</param>
        /// <param name="DateCodeList">対象工事コードリスト</param>
        /// <param name="ConstructionCode">作成工事コード</param>
        private void JoinRollBackDataProc(
            IOConstructionBaseInfo BaseDB,
            IOConstructionBaseInfoDetail DetailDB,
            IOConstructionLink LinkDB,
            IOConstructionLedger LedgerDB,
            IOConstructionLedgerDetail LedgerDDB,
            IOConstructionLedgerExcute ExcuteDB,
            List<int> DateCodeList,
            int ConstructionCode)
        {
            try
            {
                //工事基礎情報
                for (int i = 0; i < DateCodeList.Count; i++)
                {
                    // Writes flgFalse back to JoinFlg on each source job so that InitDataLoad
                    // lists it again. The first failed update ends the undo, and the remaining
                    // steps are not run.
                    if (!BaseDB.UpdateFeild(DateCodeList[i],
                                            (int)IOConstructionBaseInfo.TableColumn.JoinFlg,
                                            CommonDefine.flgFalse, false))
                    {
                        return;
                    }
                }
                // An existing combined job keeps its own rows; only the links this run added to
                // it are removed.
                if (m_ProcessType == (int)ProcessAction.LinkAdd)
                {
                    for (int i = 0; i < DateCodeList.Count; i++)
                    {
                        // Each link key pairs the combined job's code with one source code, so
                        // only links created by this run are removed.
                        LinkDB.DeleteAction(LinkDB.CreatePrimarykeyString(ConstructionCode, DateCodeList[i]), false);
                    }
                    return;
                }
                // For NewCreate the whole new job is removed: one key built from the new code
                // deletes its rows in the base, detail, link, ledger, ledger-detail and
                // execution-budget tables.
                string PrimaryKey =
                    BaseDB.CreatePrimarykeyString(ConstructionCode);
                BaseDB.DeleteAction(PrimaryKey, false);
                DetailDB.DeleteAction(PrimaryKey, false);
                LinkDB.DeleteAction(PrimaryKey, false);
                LedgerDB.DeleteAction(PrimaryKey, false);
                LedgerDDB.DeleteAction(PrimaryKey, false);
                ExcuteDB.DeleteAction(PrimaryKey, false);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}",
                    ex.Message);
            }
        }

        /// <summary>
        /// 工事コードを新規作成する
        /// </summary>
        /// <returns></returns>
        private int CreateNewCode()
        {
            IOConstructionBaseInfo dbBase =
                new IOConstructionBaseInfo();
            try
            {
                // The code is requested for the current period from GetPeriodYear, not for the
                // period shown in the selector; 0 is returned if creation throws.
                int PeriodYear = CommonMotions.GetPeriodYear();
                return dbBase.CreateNewCounstructionCode(PeriodYear);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}",
                    ex.Message);
                return 0;
            }
            finally
            {
                dbBase.close();
                dbBase = null;
            }
        }

        /// <summary>
        /// 新規結合処理
        /// </summary>
        /// <param name="BaseDB">工事基礎情報DB</param>
        /// <param name="DetailDB">工事基礎明細DB</param>
        /// <param name="LinkDB">工事リンク情報DB</param>
        /// <param name="DateCodeList">対象工事コードリスト</param>
        /// <returns>True：成功 False：失敗</returns>
        private bool NewJoinDataCreate(
            IOConstructionBaseInfo BaseDB,
            IOConstructionBaseInfoDetail DetailDB,
            IOConstructionLink LinkDB,
            ref List<int> DateCodeList)
        {
            try
            {
                //新工事コードを生成
                m_ConstructionCode = CreateNewCode();
                //工事コード最小データを保持(工事詳細台帳生成に使用)
                int Min = int.MaxValue;
                // Min and StatusMAX choose the job whose records are copied into the new one; a
                // row replaces the current choice only when its code is smaller and its status is
                // larger. Example in grid order (300, status 1), (200, 3), (100, 2): 300 is taken
                // first, 200 replaces it, and 100 does not, since 2 is not above 3, so job 200 is
                // copied.
                int StatusMAX = int.MinValue;
                int forCode = 0;
                int StatusFlgWork = 0;
                string Collect = string.Empty;
                string LinkPrimaryKey = string.Empty;
                List<ConstructionLink> LinkList = new List<ConstructionLink>();
                foreach (DataGridViewRow dgvRow in dgvMaster.Rows)
                {
                    //チェックボックスがオンの場合
                    if (dgvRow.Cells[(int)DispGridColumn.JoinCheck].Value != null)
                    {
                        if ((bool)dgvRow.Cells[(int)DispGridColumn.JoinCheck].Value)
                        {
                            //リンク情報作成
                            Collect = CommonMotions.cnvString(
                                        dgvRow.Cells[(int)DispGridColumn.ConstructionCode].Value)
                                        .Replace("-","");
                            //空行は処理しない
                            if (Collect == string.Empty)
                            {
                                continue;
                            }
                            forCode = CommonMotions.cnvInt(Collect);
                            StatusFlgWork = CommonMotions.cnvInt(
                                                dgvRow.Cells[(int)DispGridColumn.Status].Value);
                            //コピー元とする工事を保持
                            if (Min > forCode &&
                                StatusMAX < StatusFlgWork)
                            {
                                Min = forCode;
                                StatusMAX = StatusFlgWork;
                            }
                            //結合済み処理
                            if (!BaseDB.UpdateFeild(forCode,
                                                    (int)IOConstructionBaseInfo.TableColumn.JoinFlg,
                                                    2, false))
                            {
                                return false;
                            }
                            //参照一括ロールバック用処理番号を退避
                            DateCodeList.Add(forCode);
                            // The code is added to the list right after its flag is set, so an
                            // undo reaches every flagged source; the link then records it as
                            // Joined under the new code.
                            ConstructionLink link = new ConstructionLink();
                            link.ConstructionCode = m_ConstructionCode;
                            link.FluctuationCode = forCode;
                            link.LinkType = (int)CommonDefine.Link.Joined;
                            if (!LinkDB.InsertAction(link, false))
                            {
                                return false;
                            }


                            //単体リンク先も結合済みにする
                            LinkPrimaryKey =
                                LinkDB.CreatePrimarykeyString(forCode, 0);
                            // Jobs independently linked to this source also get JoinFlg 2. Their
                            // codes are not added to DateCodeList, so the period, daily-report and
                            // cost steps cover only the checked jobs.
                            LinkPrimaryKey += string.Format(" AND LINKTYPE = {0}",
                                                            (int)CommonDefine.Link.ExistLinkIndependent);
                            LinkList.Clear();
                            // A failed select is treated like having no links, and the join
                            // continues.
                            if (LinkDB.SelectAction(LinkPrimaryKey, ref LinkList, false))
                            {
                                if (LinkList.Count > 0)
                                {
                                    foreach (ConstructionLink item in LinkList)
                                    {
                                        if (!BaseDB.UpdateFeild(item.FluctuationCode,
                                                                (int)IOConstructionBaseInfo.TableColumn.JoinFlg,
                                                                2, false))
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                //対象工事がなければエラー
                if(Min == int.MaxValue)
                {
                    // If Min is still int.MaxValue, no checked row had a code, so nothing was
                    // flagged or linked and the join fails.
                    return false;
                }
                //結合先新規工事で工期の決定を行う
                DateTime SDate = DateTime.MaxValue;
                DateTime CDate = DateTime.MinValue;
                // SDate and CDate start at the extremes and are filled by GetConstructionDate from
                // all source jobs.
                GetConstructionDate(BaseDB, DateCodeList, ref SDate, ref CDate);
                string PrimaryKey =
                    BaseDB.CreatePrimarykeyString(m_ConstructionCode);
                // Any rows already stored under the new code are removed first, so the copies
                // below can insert under that code.
                BaseDB.DeleteAction(PrimaryKey, false);
                // Detail rows are cleared as well. After the base copy, TyingFlg and JoinFlg are
                // set to 0 and 1, because the copy carries the source job's values for both.
                DetailDB.DeleteAction(PrimaryKey, false);
                //結合先新規工事の生成
                if (!BaseDB.RecordCopyAction(Min, m_ConstructionCode, false))
                {
                    return false;
                }
                //紐付け区分を初期化
                if (!BaseDB.UpdateFeild(m_ConstructionCode,
                                        (int)IOConstructionBaseInfo.TableColumn.TyingFlg,
                                        0, false))
                {
                    return false;
                }
                //結合済みに変更
                if (!BaseDB.UpdateFeild(m_ConstructionCode,
                                        (int)IOConstructionBaseInfo.TableColumn.JoinFlg,
                                        1, false))
                {
                    return false;
                }
                //工期決定
                if (!BaseDB.UpdateFeild(m_ConstructionCode,
                                        (int)IOConstructionBaseInfo.TableColumn.ConstructionPeriodStart,
                                        SDate, false))
                {
                    return false;
                }
                // The end of the new job's period is the latest end found across all sources.
                if (!BaseDB.UpdateFeild(m_ConstructionCode,
                                        (int)IOConstructionBaseInfo.TableColumn.ConstructionPeriodEnd,
                                        CDate, false))
                {
                    return false;
                }
                //工事名は選択工事を優先する。
                if (!DetailDB.RecordCopyAction(Min, m_ConstructionCode, false))
                {
                    return false;
                }
                // Overwrites the ConstructionString detail row, which holds the name shown in the
                // grid, with the name entered in FrmJoinSelect.
                if (!DetailDB.UpdateFeild(m_ConstructionCode,
                                          (int)CommonDefine.Detail.ConstructionString,
                                          (int)CommonDefine.DataAcsess.Character,
                                          m_ConstructionName, false))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}",
                    ex.Message);
                return false;
            }
        }


        /// <summary>
        /// 工事の工期を決定する
        /// </summary>
        /// <param name="BaseDB">構築DBアクセッサ</param>
        /// <param name="DateCodeList">対象工事コードリスト</param>
        /// <param name="SDate">工期(開始)</param>
        /// <param name="CDate">工期(完了)</param>
        private void GetConstructionDate(IOConstructionBaseInfo BaseDB, List<int> DateCodeList, ref DateTime SDate, ref DateTime CDate)
        {
            try
            {
                string sql = string.Empty;
                //工期(開始・完了)　繰り返し0～3
                for (int i = 0; i < 4; i++)
                {
                    // Four queries, one per column: pass 0 takes the earliest
                    // ConstructionPeriodStart, pass 1 the earliest ConstructionPeriodStart2, pass
                    // 2 the latest ConstructionPeriodEnd, and pass 3 the latest
                    // ConstructionPeriodEnd2, all over the source codes.
                    sql = "SELECT";
                    switch (i)
                    {
                        case 0:
                            sql += " MIN(ConstructionPeriodStart)";
                            break;
                        case 1:
                            sql += " MIN(ConstructionPeriodStart2)";
                            break;
                        case 2:
                            sql += " MAX(ConstructionPeriodEnd)";
                            break;
                        case 3:
                            sql += " MAX(ConstructionPeriodEnd2)";
                            break;
                    }
                    sql += " FROM CONSTRUCTIONBASEINFO";
                    sql += " WHERE CONSTRUCTIONCODE IN (";
                    for (int j = 0; j < DateCodeList.Count; j++)
                    {
                        if (j != 0)
                        {
                            sql += ",";
                        }
                        // The IN list is built from DateCodeList: codes 100 and 200 give "IN (
                        // 100, 200)".
                        sql += string.Format(" {0}", DateCodeList[j]);
                    }
                    sql += ")";
                    switch (i)
                    {
                        case 0:
                            // Rows whose date equals the short date of DateTime.MinValue are
                            // excluded, so a stored minimum date is never taken as the earliest
                            // start or latest end.
                            sql += string.Format(" AND DATE(ConstructionPeriodStart) != STR_TO_DATE('{0}','%Y/%m/%d')", DateTime.MinValue.ToShortDateString());
                            break;
                        case 1:
                            sql += string.Format(" AND DATE(ConstructionPeriodStart2) != STR_TO_DATE('{0}','%Y/%m/%d')", DateTime.MinValue.ToShortDateString());
                            break;
                        case 2:
                            sql += string.Format(" AND DATE(ConstructionPeriodEnd) != STR_TO_DATE('{0}','%Y/%m/%d')", DateTime.MinValue.ToShortDateString());
                            break;
                        case 3:
                            sql += string.Format(" AND DATE(ConstructionPeriodEnd2) != STR_TO_DATE('{0}','%Y/%m/%d')", DateTime.MinValue.ToShortDateString());
                            break;
                    }
                    ArrayList arylstResult = new ArrayList();
                    BaseDB.ExecuteReader(sql, ref arylstResult, false);
                    // An aggregate without GROUP BY returns exactly one row even when nothing
                    // matches, so index 0 exists whenever the read succeeds.
                    object[] data = (object[])arylstResult[0];
                    DateTime getData;
                    switch (i)
                    {
                        //工期_開始(工程)
                        case 0:
                            // Passes 0 and 2 set the result outright, while passes 1 and 3 only
                            // widen it. Example: an earliest Start on day 10 and an earliest
                            // Start2 on day 5 give SDate day 5; a Start2 on day 12 would leave day
                            // 10.
                            SDate = CommonMotions.cnvDate(data[0]);
                            break;
                        //工期_開始(工程+)
                        case 1:
                            getData = CommonMotions.cnvDate(data[0]);
                            //処理日付が入っている かつ 空でなければ・・・
                            if ((getData != DateTime.MinValue) &&
                                (SDate > getData))
                            {
                                SDate = getData;
                            }
                            break;
                        //工期_終了(工程)
                        case 2:
                            CDate = CommonMotions.cnvDate(data[0]);
                            break;
                        //工期_終了(工程+)
                        case 3:
                            // A MinValue result from pass 3 is ignored, so CDate keeps the
                            // ConstructionPeriodEnd maximum.
                            getData = CommonMotions.cnvDate(data[0]);
                            //処理日付が入っている かつ 空でなければ・・・
                            if ((getData != DateTime.MinValue) &&
                                (CDate < getData))
                            {
                                CDate = getData;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}",
                    ex.Message);
            }
        }

        /// <summary>
        /// 既存結合工事の再作成処理
        /// </summary>
        /// <param name="BaseDB">工事基礎情報DB</param>
        /// <param name="DetailDB">工事基礎明細DB</param>
        /// <param name="LinkDB">工事リンク情報DB</param>
        /// <param name="LedgerDB">工事台帳情報DB</param>
        /// <param name="DateCodeList">対象工事コードリスト</param>
        /// <returns>True：成功 False：失敗</returns>
        private bool JionDataAdditional(
            IOConstructionBaseInfo BaseDB,
            IOConstructionBaseInfoDetail DetailDB,
            IOConstructionLink LinkDB,
            IOConstructionLedger LedgerDB,
            ref List<int> DateCodeList)
        {
            try
            {
                int forCode = 0;
                string Collect = string.Empty;
                DateTime SDate = DateTime.MaxValue;
                DateTime CDate = DateTime.MinValue;
                // Does the same per-row work as NewJoinDataCreate: flag the source with JoinFlg 2,
                // list its code and insert a Joined link under the existing target
                // m_ConstructionCode. Independent links are not followed here, and no copy source
                // is chosen.
                foreach (DataGridViewRow dgvRow in dgvMaster.Rows)
                {
                    //チェックボックスがオンの場合
                    if (dgvRow.Cells[(int)DispGridColumn.JoinCheck].Value != null)
                    {
                        if ((bool)dgvRow.Cells[(int)DispGridColumn.JoinCheck].Value)
                        {
                            //リンク情報作成
                            Collect =
                                        CommonMotions.cnvString(
                                            dgvRow.Cells[(int)DispGridColumn.ConstructionCode]
                                                .Value).Replace("-", "");
                            if (Collect == string.Empty)
                            {
                                continue;
                            }
                            forCode = CommonMotions.cnvInt(Collect);
                            //結合済み処理
                            if (!BaseDB.UpdateFeild(forCode,
                                                    (int)IOConstructionBaseInfo.TableColumn.JoinFlg,
                                                    2, false))
                            {
                                return false;
                            }
                            //参照一括ロールバック用処理番号を退避
                            DateCodeList.Add(forCode);
                            ConstructionLink link = new ConstructionLink();
                            link.ConstructionCode = m_ConstructionCode;
                            link.FluctuationCode = forCode;
                            link.LinkType = (int)CommonDefine.Link.Joined;
                            
                            if (!LinkDB.InsertAction(link, false))
                            {
                                return false;
                            }
                        }
                    }
                }
                // If no checked row has a code, nothing was written, and returning false makes
                // JoinData roll back.
                if(DateCodeList.Count == 0)
                {
                    return false;
                }
                //既存の結合先工事で工期の決定を行う
                GetConstructionDate(BaseDB, DateCodeList, ref SDate, ref CDate);
                //工事詳細台帳の工事期間と比較して工期を調整する
                string keyStr = LedgerDB.CreatePrimarykeyString(m_ConstructionCode);
                // The target's ledger is read by its primary key; if the read fails, the whole
                // addition fails.
                ConstructionLedger lgWork = new ConstructionLedger();
                if (!LedgerDB.SelectAction(keyStr, ref lgWork, false))
                {
                    return false;
                }
                // The base period can only widen, judged against the ledger's dates. Example: a
                // ledger from day 10 to day 90 and sources from day 5 to day 80 move the start to
                // day 5 and leave the end unchanged.
                if (lgWork.ConstructionStart > SDate)
                {
                    if (!BaseDB.UpdateFeild(m_ConstructionCode,
                                            (int)IOConstructionBaseInfo.TableColumn.ConstructionPeriodStart,
                                            SDate, false))
                    {
                        return false;
                    }
                }
                if (lgWork.ConstructionEnd < CDate)
                {
                    if (!BaseDB.UpdateFeild(m_ConstructionCode,
                                            (int)IOConstructionBaseInfo.TableColumn.ConstructionPeriodEnd,
                                            CDate, false))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}",
                    ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 工事日報結合処理
        /// </summary>
        /// <param name="DateCodeList">対象工事コードリスト</param>
        /// <param name="DailyData1">工事日報DB</param>
        /// <param name="DailyData2">工事日報詳細DB</param>
        /// <param name="DailyData3">工事日報_運転日報記録DB</param>
        /// <param name="DailyData4">工事日報_材料使用実績記録DB</param>
        /// <param name="DailyData5">工事日報_協力会社施工実績記録DB</param>
        /// <param name="DailyData6">工事日報_フィールド</param>
        /// <returns>True：成功 False：失敗</returns>
        private bool JoiningDairyData(
            List<int> DateCodeList,
            IODailyDataConstruction DailyData1,
            IODailyDataDetail DailyData2,
            IODailyDataVehicles DailyData3,
            IODailyDataMaterials DailyData4,
            IODailyDataSubcontractors DailyData5,
            IODailyDataField DailyData6)
        {
            try
            {
                #region KEY条件を文字列で生成
                //対象工事コード条件（WHERE句）
                StringBuilder sb = new StringBuilder();
                // One WHERE clause over all source codes serves each table's select and delete;
                // codes 100 and 200 give " WHERE CONSTRUCTIONCODE in (100, 200)". DateCodeList is
                // never empty here, because both join methods return false on an empty list.
                sb.Append(" WHERE CONSTRUCTIONCODE in (");
                for (int j = 0; j < DateCodeList.Count; j++)
                {
                    if (j > 0)
                    {
                        sb.Append(", ");
                    }
                    sb.AppendFormat("{0}", DateCodeList[j]);
                }
                sb.Append(")");
                #endregion
                #region 工事日報連立テーブル0
                //工事日報データ取得
                StringBuilder SQL1 =
                    new StringBuilder();
                SQL1.Append(sb.ToString());
                SQL1.Append(" ORDER BY DAILYDATADATE, PERSONCODE, CONSTRUCTIONCODE");
                List<DailyDataConstruction> LstTable1 = new List<DailyDataConstruction>();
                // Each failure rolls back this table and every table before it, then returns
                // false; JoinData then undoes the committed base records.
                if (!DailyData1.SelectAction(SQL1.ToString(), ref LstTable1, false))
                {
                    DailyData1.rollback();
                    return false;
                }
                if (LstTable1.Count >= 1)
                {
                    // DailyDataConstruction rows are rekeyed in place. Rows are ordered by date,
                    // person, then code, and the first row of each person and date is moved to
                    // m_ConstructionCode. A person's later rows on the same date keep their source
                    // code, as moving them would repeat the key; their details are moved below.
                    // Example: (4/1, P1, 100), (4/1, P1, 200), (4/1, P2, 200) moves the first and third.
                    DateTime BaseDate = DateTime.MinValue;
                    int BasePerson = -1;
                    foreach (DailyDataConstruction data in LstTable1)
                    {
                        //同一人・同一日なら何もしない
                        if (BaseDate.Date == data.DailyDataDate.Date && BasePerson == data.PersonCode)
                        {
                            continue;
                        }
                        // UpdateFeild addresses the row by person, date and its old code, and
                        // writes the target code into its ConstructionCode column.
                        if (!DailyData1.UpdateFeild(data.PersonCode,
                                                    data.DailyDataDate,
                                                    data.ConstructionCode,
                                                    (int)IODailyDataConstruction.TableColumn.ConstructionCode,
                                                    m_ConstructionCode, false))
                        {
                            DailyData1.rollback();
                            return false;
                        }
                        // BaseDate and BasePerson remember the last moved row; because rows are
                        // sorted by date and then person, any other row for the same pair comes
                        // directly after it.
                        BaseDate = data.DailyDataDate;
                        BasePerson = data.PersonCode;
                    }
                }
                #endregion
                #region 工事日報連立テーブル1
                //工事日報詳細データ取得
                SQL1.Clear();
                SQL1.Append(sb.ToString());
                SQL1.Append(" ORDER BY PersonCode, DailyDataDate, ConstructionCode, SeqNo");
                List<DailyDataDetail> LstTable2 = new List<DailyDataDetail>();
                if (!DailyData2.SelectAction(SQL1.ToString(), ref LstTable2, false))
                {
                    DailyData1.rollback();
                    DailyData2.rollback();
                    return false;
                }
                if (LstTable2.Count >= 1)
                {
                    // Detail rows are renumbered 1, 2, 3 and so on in one sequence across every
                    // person and date, since rows from several sources now share one code. For
                    // example, three rows from codes 100 and 200 become SeqNo 1, 2 and 3 under the
                    // target.
                    int nSeqNo = 0;

                    //工事詳細日報記録(MAIN)
                    foreach (DailyDataDetail data in LstTable2)
                    {
                        //工事コードを置き換え
                        data.ConstructionCode = m_ConstructionCode;
                        data.SeqNo = ++nSeqNo;

                    }
                    //新規登録
                    if (!DailyData2.InsertAction(LstTable2, false))
                    {
                        DailyData1.rollback();
                        DailyData2.rollback();
                        return false;
                    }
                    //削除
                    DailyData2.DeleteAction(sb.ToString(), false);
                }
                #endregion
                #region 工事日報連立テーブル2
                //運転日報記録データ取得
                SQL1.Clear();
                SQL1.Append(sb.ToString());
                SQL1.Append(" ORDER BY PersonCode, DailyDataDate, ConstructionCode, SeqNo");
                List<DailyDataVehicles> LstTable3 = new List<DailyDataVehicles>();
                if (!DailyData3.SelectAction(SQL1.ToString(), ref LstTable3, false))
                {
                    DailyData1.rollback();
                    DailyData2.rollback();
                    DailyData3.rollback();
                    return false;
                }
                if (LstTable3.Count >= 1)
                {
                    int nSeqNo = 0;
                    //工事詳細(運転日報記録)

                    foreach (DailyDataVehicles data in LstTable3)
                    {
                        //工事コードを置き換え
                        data.ConstructionCode = m_ConstructionCode;
                        // Vehicle rows get the same continuous renumbering under the target code.
                        data.SeqNo = ++nSeqNo;
                    }
                    //新規登録
                    if (!DailyData3.InsertAction(LstTable3, false))
                    {
                        DailyData1.rollback();
                        DailyData2.rollback();
                        DailyData3.rollback();
                        return false;
                    }
                    //削除
                    DailyData3.DeleteAction(sb.ToString(), false);
                }
                #endregion
                #region 工事日報連立テーブル3
                //材料使用実績記録データ取得
                SQL1.Clear();
                SQL1.Append(sb.ToString());
                SQL1.Append(" ORDER BY PersonCode, DailyDataDate, ConstructionCode, SeqNo");
                List<DailyDataMaterials> LstTable4 = new List<DailyDataMaterials>();
                if (!DailyData4.SelectAction(SQL1.ToString(), ref LstTable4, false))
                {
                    DailyData1.rollback();
                    DailyData2.rollback();
                    DailyData3.rollback();
                    DailyData4.rollback();
                    return false;
                }
                if (LstTable4.Count >= 1)
                {
                    int nSeqNo = 0;
                    //工事詳細(材料使用実績記録)
                    foreach (DailyDataMaterials data in LstTable4)
                    {
                        //工事コードを置き換え
                        data.ConstructionCode = m_ConstructionCode;
                        // Material rows get the same continuous renumbering under the target code.
                        data.SeqNo = ++nSeqNo;
                    }
                    //新規登録
                    if (!DailyData4.InsertAction(LstTable4, false))
                    {
                        DailyData1.rollback();
                        DailyData2.rollback();
                        DailyData3.rollback();
                        DailyData4.rollback();
                        return false;
                    }
                    //削除
                    DailyData4.DeleteAction(sb.ToString(), false);
                }
                #endregion
                #region 工事日報連立テーブル4
                //協力会社施工実績記録データ取得
                SQL1.Clear();
                SQL1.Append(sb.ToString());
                SQL1.Append(" ORDER BY PersonCode, DailyDataDate, ConstructionCode, SeqNo");
                List<DailyDataSubcontractors> LstTable5 = new List<DailyDataSubcontractors>();
                if (!DailyData5.SelectAction(SQL1.ToString(), ref LstTable5, false))
                {
                    DailyData1.rollback();
                    DailyData2.rollback();
                    DailyData3.rollback();
                    DailyData4.rollback();
                    DailyData5.rollback();
                    return false;
                }
                if (LstTable5.Count >= 1)
                {
                    int nSeqNo = 0;
                    //工事詳細(協力会社施工実績記録)
                    foreach (DailyDataSubcontractors data in LstTable5)
                    {
                        //工事コードを置き換え
                        data.ConstructionCode = m_ConstructionCode;
                        // Subcontractor rows get the same continuous renumbering under the target
                        // code.
                        data.SeqNo = ++nSeqNo;
                    }
                    //新規登録
                    if (!DailyData5.InsertAction(LstTable5, false))
                    {
                        DailyData1.rollback();
                        DailyData2.rollback();
                        DailyData3.rollback();
                        DailyData4.rollback();
                        DailyData5.rollback();
                        return false;
                    }
                    //削除
                    DailyData5.DeleteAction(sb.ToString(), false);
                }
                #endregion
                #region 工事日報連立テーブル5
                //工事日報フィールドデータ取得
                SQL1.Clear();
                SQL1.Append(sb.ToString());
                SQL1.Append(" ORDER BY PersonCode, DailyDataDate, ConstructionCode, SeqNo");
                List<DailyDataField> LstTable6 = new List<DailyDataField>();
                if (!DailyData6.SelectAction(SQL1.ToString(), ref LstTable6, false))
                {
                    DailyData1.rollback();
                    DailyData2.rollback();
                    DailyData3.rollback();
                    DailyData4.rollback();
                    DailyData5.rollback();
                    DailyData6.rollback();
                    return false;
                }
                // If there are no field rows, the earlier tables are already done and the method
                // reports success.
                if (LstTable6.Count < 1)
                {
                    return true;
                }
                //工事日報フィールド
                // A patrol's SeqNo is its row in the daily report's patrol grid (AM/PM slots), so
                // it is kept, not renumbered.
                foreach (DailyDataField data in LstTable6)
                {
                    //工事コードを置き換え
                    data.ConstructionCode = m_ConstructionCode;
                }
                //新規登録
                if (!DailyData6.InsertAction(LstTable6, false))
                {
                    DailyData1.rollback();
                    DailyData2.rollback();
                    DailyData3.rollback();
                    DailyData4.rollback();
                    DailyData5.rollback();
                    DailyData6.rollback();
                    return false;
                }
                //削除
                DailyData6.DeleteAction(sb.ToString(), false);
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}",
                    ex.Message);
                // An exception rolls back all six daily-report transactions.
                DailyData1.rollback();
                DailyData2.rollback();
                DailyData3.rollback();
                DailyData4.rollback();
                DailyData5.rollback();
                DailyData6.rollback();
                return false;
            }
        }

        /// <summary>
        /// 交通費・購入品結合処理
        /// </summary>
        /// <param name="DateCodeList">対象工事コードリスト</param>
        /// <param name="CostDataDB">人別原価計画データDB</param>
        /// <returns>True：成功 False：失敗</returns>
        private bool JoinCostData(List<int> DateCodeList, IOCostDataOfPerson CostDataDB)
        {
            try
            {
                //「交通費・購入品」のデータが存在しなければ以下処理未実施
                string SQL = "SELECT COUNT(*) FROM COSTDATAOFPERSON WHERE";
                // The count query and the update share the same OR chain; codes 100 and 200 give
                // "WHERE CONSTRUCTIONCODE = 100 Or CONSTRUCTIONCODE = 200". The update moves every
                // matching row to the target code in one statement.
                string UPSQL = string.Format(
                    "UPDATE COSTDATAOFPERSON SET CONSTRUCTIONCODE = {0} WHERE", m_ConstructionCode);
                for (int i = 0; i < DateCodeList.Count; i++)
                {
                    if (i != 0)
                    {
                        SQL += " Or";
                    }
                    if (i != 0)
                    {
                        UPSQL += " Or";
                    }
                    SQL += string.Format(" CONSTRUCTIONCODE = {0}", DateCodeList[i]);
                    UPSQL += string.Format(" CONSTRUCTIONCODE = {0}", DateCodeList[i]);
                }
                ArrayList CntResult = new ArrayList();
                if (!CostDataDB.ExecuteReader(SQL, ref CntResult, false))
                {
                    return false;
                }
                // When the sources have no cost rows, the update is skipped and the step succeeds.
                if (CommonMotions.cnvInt(((object[])CntResult[0])[0]) > 0)
                {
                    if (!CostDataDB.ExecuteNonQuery(UPSQL, false))
                    {
                        // Only this transaction is rolled back here; JoinData rolls back the
                        // daily-report transactions.
                        CostDataDB.rollback();
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}",
                    ex.Message);
                return false;
            }
        }
        #endregion
        #endregion

    }
}
