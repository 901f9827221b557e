/*
 * Shows the history of one material item in a read-only grid, newest first. The caller sets
 * MaterialItemCode and the header texts through the properties before showing the form. Load then
 * fills the grid once: it reads the item's records, and for each record it looks up the person and
 * the construction name. All three data accessors are closed in finally, even when an error
 * occurs.
 */
#region Using ディレクティブ

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using log4net;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

#endregion

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 資材履歴画面
    /// 資材品目の資材数・貸出可能数と、貸出・返納・購入・破棄の履歴（資材履歴情報）を新しい順に表示する。
    /// </summary>
    public partial class FrmMaterialHistory : Form
    {
        #region 列挙型
        /// <summary>
        /// 一覧の列
        /// </summary>
        private enum DispColumn
        {
            /// <summary>
            /// These values are cell indexes and follow the order of the grid columns defined for
            /// dgvMaster.
            /// </summary>
            ProcessDate = 0,        // 処理日
            RecKind,                // 区分
            ConstructionCode,       // 工事番号
            ConstructionName,       // 工事名称
            PersonName,             // 担当者
            MaterialCount,          // 数量
            RepayPlanDate,          // 返却予定日
            CommentText,            // コメント
        }
        #endregion

        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 記録区分の表示名（MaterialRecordInfo.RecKindDefの順）
        /// </summary>
        private static readonly string[] s_RecKindName = { "貸出", "返納", "購入", "破棄" };
        /// <summary>
        /// 品目コード
        /// </summary>
        private int m_MaterialItemCode = 0;
        #endregion

        #region プロパティ
        /// <summary>
        /// 種類名
        /// </summary>
        public string MaterialType
        {
            get { return lblMaterialType.Text; }
            set { lblMaterialType.Text = value; }
        }
        /// <summary>
        /// 品目コード
        /// </summary>
        public int MaterialItemCode
        {
            // DispGridData reads this only once, on Load, so it must be set before the form is
            // shown.
            get { return m_MaterialItemCode; }
            set { m_MaterialItemCode = value; }
        }
        /// <summary>
        /// 品目名
        /// </summary>
        public string MaterialItem
        {
            get { return lblMaterialItem.Text; }
            set { lblMaterialItem.Text = value; }
        }
        /// <summary>
        /// 資材数
        /// </summary>
        public string MaterialCount
        {
            // This is display text only; the caller formats the number before passing it in.
            get { return lblMaterialCount.Text; }
            set { lblMaterialCount.Text = value; }
        }
        /// <summary>
        /// 貸出可能数
        /// </summary>
        public string MaterialAssignableCount
        {
            get { return lblAssignableCount.Text; }
            set { lblAssignableCount.Text = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmMaterialHistory()
        {
            InitializeComponent();
        }
        #endregion

        #region イベント
        private void FrmMaterialHistory_Load(object sender, EventArgs e)
        {
            // The grid is filled only on Load; nothing on this form refreshes it later.
            DispGridData();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 品目の資材履歴を新しい順に表示する
        /// </summary>
        private void DispGridData()
        {
            IOMaterialRecordInfo RecordDB = new IOMaterialRecordInfo();
            IOMaterialInfo InfoDB = new IOMaterialInfo();
            IOMPersonInCharge PersonDB = new IOMPersonInCharge();
            try
            {
                // The filter reuses the material-info primary key condition. Records are sorted by
                // ProcessDate descending, then SeqNo descending, so records from the same day show
                // the latest sequence first.
                List<MaterialRecordInfo> RecordList = new List<MaterialRecordInfo>();
                // 資材履歴情報の品目コード列は資材情報と同じ名前
                RecordDB.SelectAction(InfoDB.CreatePrimarykeyString(m_MaterialItemCode) + " Order By ProcessDate DESC, SeqNo DESC",
                    ref RecordList, true);

                dgvMaster.Rows.Clear();
                foreach (MaterialRecordInfo Rec in RecordList)
                {
                    // A fresh instance is made for each record, so a failed lookup cannot show the
                    // previous record's person name. This means one person query runs per record.
                    PersonInChargeMaster Person = new PersonInChargeMaster();
                    PersonDB.SelectAction(PersonDB.CreatePrimarykeyString(Rec.PersonCode), ref Person, true);

                    // Rows.Add() returns the index of the new row, which is used to get the row
                    // and fill its cells.
                    DataGridViewRow row = dgvMaster.Rows[dgvMaster.Rows.Add()];
                    row.Cells[(int)DispColumn.ProcessDate].Value = Rec.ProcessDate.ToString("yyyy/MM/dd");
                    // RecKind is an index into s_RecKindName; for example, 2 shows 購入, and any
                    // value outside 0 to 3 shows blank.
                    row.Cells[(int)DispColumn.RecKind].Value = (Rec.RecKind >= 0 && Rec.RecKind < s_RecKindName.Length)
                        ? s_RecKindName[Rec.RecKind] : string.Empty;
                    // A code of 0 or less shows blank instead of a formatted code.
                    row.Cells[(int)DispColumn.ConstructionCode].Value = (Rec.ConstructionCode > 0)
                        ? CommonMotions.cnvStringCodeFromInt(Rec.ConstructionCode, "-", 8) : string.Empty;
                    // The construction name is looked up for every row, including rows whose code
                    // is 0.
                    row.Cells[(int)DispColumn.ConstructionName].Value =
                        FrmEstimatePrint.GetDetailString(Rec.ConstructionCode, ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
                    row.Cells[(int)DispColumn.PersonName].Value = Person.PersonName;
                    row.Cells[(int)DispColumn.MaterialCount].Value = Rec.MaterialCount.ToString("#,0");
                    // DateTime.MinValue means there is no planned return date, so the cell is left
                    // blank.
                    row.Cells[(int)DispColumn.RepayPlanDate].Value = (Rec.RepayPlanDate == DateTime.MinValue)
                        ? string.Empty : Rec.RepayPlanDate.ToString("yyyy/MM/dd");
                    row.Cells[(int)DispColumn.CommentText].Value = Rec.CommentText;
                }
            }
            catch (Exception ex)
            {
                // If an error occurs, it is logged and the rows added before it stay in the grid.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                RecordDB.close();
                RecordDB = null;
                InfoDB.close();
                InfoDB = null;
                PersonDB.close();
                PersonDB = null;
            }
        }
        #endregion
    }
}
