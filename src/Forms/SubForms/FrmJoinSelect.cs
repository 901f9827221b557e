/*
 * Dialog that decides the construction name after constructions are joined. The caller fills
 * NameList, ExcuteFlg and the orderer division and code before showing it. On load, the heading is
 * chosen from ExcuteFlg and the names are listed with the first one selected, which copies it into
 * the text box. The orderer's name is read from the orderer table. OK stores a non-blank trimmed
 * name in ConstructionName and sets Result to OK. Result stays Cancel when the window is closed
 * any other way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Forms.SubForms
{
    /// <summary>
    /// 工事結合：結合後の工事名称を決める
    /// </summary>
    public partial class FrmJoinSelect : Form
    {
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region プロパティ
        /// <summary>
        /// 結合する工事の名称
        /// </summary>
        public List<string> NameList { get; } = new List<string>();

        /// <summary>
        /// 処理種類（1:新規結合、2:追加結合）
        /// </summary>
        public int ExcuteFlg { get; set; }

        /// <summary>
        /// 発注者区分・発注者コード
        /// </summary>
        public int OrderersDivision { get; set; }
        /// <summary>
        /// Together with OrderersDivision, this forms the key used to look up the orderer name on
        /// load.
        /// </summary>
        public int OrdererCode { get; set; }

        /// <summary>
        /// 決定：OK／取消：Cancel
        /// </summary>
        public DialogResult Result { get; private set; } = DialogResult.Cancel;

        /// <summary>
        /// 結合後の工事名称
        /// </summary>
        public string ConstructionName { get; private set; } = string.Empty;
        #endregion

        public FrmJoinSelect()
        {
            InitializeComponent();
        }

        private void FrmJoinSelect_Load(object sender, EventArgs e)
        {
            IOMOrderers OrderDB = new IOMOrderers();
            try
            {
                // Any value other than 2, including the default 0, shows the new-join heading.
                label1.Text = (ExcuteFlg == 2) ? "追加結合工事名称" : "新規結合工事名称";
                lstName.Items.AddRange(NameList.ToArray());
                if (NameList.Count > 0)
                {
                    // Selecting index 0 raises SelectedIndexChanged, so the text box starts with
                    // the first name.
                    lstName.SelectedIndex = 0;
                }
                OrderersMaster Rec = new OrderersMaster();
                // When the lookup fails, the orderer label stays empty. Otherwise the two name
                // parts are joined with a space.
                if (OrderDB.SelectAction(OrderDB.CreatePrimarykeyString(OrderersDivision, OrdererCode), ref Rec, true))
                {
                    lblOrderer.Text = Rec.OrderersName1 + " " + Rec.OrderersName2;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Closing in finally releases the connection even when an error was logged.
                OrderDB.close();
            }
        }

        private void lstName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is -1 when nothing is selected. This guard keeps the text the user typed
            // in that case.
            if (lstName.SelectedIndex >= 0)
            {
                txtName.Text = lstName.SelectedItem.ToString();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A name of spaces only counts as empty. Focus returns to the box and the dialog stays
            // open.
            if (txtName.Text.Trim().Length == 0)
            {
                MessageBox.Show("工事名称を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtName.Focus();
                return;
            }
            // The stored name is trimmed, so "  East wing " becomes "East wing".
            ConstructionName = txtName.Text.Trim();
            Result = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Result = DialogResult.Cancel;
            Close();
        }
    }
}
