/*
 * Builds a checkbox grid of material items, grouped by kind, and hands the checked ones back to
 * the caller. On Load, DispGridData reads kinds, items and material info. It skips items the
 * caller listed in MaterialItemNames and items with no info record, and fills the grid and the two
 * parallel lists m_DispKind and m_DispItem row for row. btnSelect_Click reads the checked rows by
 * index back through those lists into three output lists kept in the same order. The caller must
 * set MaterialItemNames before showing the form and should read the outputs only when EndButton is
 * OK.
 */
#region Using ディレクティブ

using System;
using System.Collections.Generic;
using System.Linq;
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
    /// 資材選択画面
    /// 資材品目マスタの品目を種類ごとに一覧し、チェックした品目を貸出対象として返す。
    /// 呼出元が既に表示している品目（MaterialItemNames）は一覧に出さない。
    /// </summary>
    public partial class FrmMaterialSelect : Form
    {
        #region 列挙型
        /// <summary>
        /// 一覧の列
        /// </summary>
        private enum DispColumn
        {
            /// <summary>
            /// Values are cell indexes, so they must stay in the same order as Column1 to Column7
            /// are added to dgvMaster, with the two hidden code columns last.
            /// </summary>
            SelectFlg = 0,          // 選択
            MaterialKindName,       // 種類
            MaterialItemName,       // 品目
            MaterialCount,          // 資材数
            RentCount,              // 貸出可能数
            MaterialKindCode,       // 種類コード（非表示）
            MaterialItemCode,       // 品目コード（非表示）
        }
        #endregion

        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 表示中の種類（一覧の行と同じ順）
        /// </summary>
        private List<MaterialKindMaster> m_DispKind = new List<MaterialKindMaster>();
        /// <summary>
        /// 表示中の品目（一覧の行と同じ順）
        /// </summary>
        private List<MaterialItemMaster> m_DispItem = new List<MaterialItemMaster>();
        /// <summary>
        /// 入力：対象外の品目／出力：選択した品目
        /// </summary>
        private List<MaterialItemMaster> m_MaterialItemNames = new List<MaterialItemMaster>();
        /// <summary>
        /// 出力：選択した品目の種類
        /// </summary>
        private List<MaterialKindMaster> m_MaterialKindNames = new List<MaterialKindMaster>();
        /// <summary>
        /// 出力：選択した品目の貸出可能数
        /// </summary>
        private List<Int32> m_MaterialItemCount = new List<Int32>();
        /// <summary>
        /// 終了ボタン
        /// </summary>
        private DialogResult m_EndButton = DialogResult.Cancel;
        #endregion

        #region プロパティ
        /// <summary>
        /// 表示前：対象外の品目（種類コード・品目コード）、ＯＫ後：選択した品目
        /// </summary>
        public List<MaterialItemMaster> MaterialItemNames
        {
            // Before Load this list is read as the exclusion set. A successful select replaces the
            // reference with a new list, so the list object the caller passed in is not altered.
            get { return m_MaterialItemNames; }
            set { m_MaterialItemNames = value; }
        }
        /// <summary>
        /// 選択した品目の種類（MaterialItemNamesと同じ順）
        /// </summary>
        public List<MaterialKindMaster> MaterialKindNames
        {
            get { return m_MaterialKindNames; }
        }
        /// <summary>
        /// 選択した品目の貸出可能数（MaterialItemNamesと同じ順）
        /// </summary>
        public List<Int32> MaterialItemCount
        {
            get { return m_MaterialItemCount; }
        }
        /// <summary>
        /// 終了ボタン（ＯＫ：選択、Cancel：中止）
        /// </summary>
        public DialogResult EndButton
        {
            // Stays Cancel unless btnSelect_Click accepts at least one row, so closing the dialog
            // any other way reports Cancel.
            get { return m_EndButton; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmMaterialSelect()
        {
            InitializeComponent();
        }
        #endregion

        #region イベント
        private void FrmMaterialSelect_Load(object sender, EventArgs e)
        {
            // Runs at Load rather than in the constructor, so a MaterialItemNames list set by the
            // caller after construction is already in place when the exclusions are applied.
            DispGridData();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a check box that is still being edited; without this the last box
                // clicked may not yet be in the cell value read below.
                dgvMaster.EndEdit();
                // Uses a new list rather than Clear, which leaves the caller's exclusion list
                // object untouched; the kind and count lists are owned by this form and are simply
                // cleared.
                m_MaterialItemNames = new List<MaterialItemMaster>();
                m_MaterialKindNames.Clear();
                m_MaterialItemCount.Clear();
                foreach (DataGridViewRow row in dgvMaster.Rows)
                {
                    if (!CommonMotions.cnvBool(row.Cells[(int)DispColumn.SelectFlg].Value)) continue;
                    // row.Index lines up with m_DispItem and m_DispKind because DispGridData
                    // appends to both for every row it adds, and users cannot add or delete rows.
                    // Example: with five rows and rows 1 and 3 checked, each of the three output
                    // lists gets two entries, in row order.
                    m_MaterialItemNames.Add(m_DispItem[row.Index]);
                    m_MaterialKindNames.Add(m_DispKind[row.Index]);
                    // The count handed back is the 貸出可能数 value loaded into the grid at Load, not a
                    // fresh read.
                    m_MaterialItemCount.Add(CommonMotions.cnvInt(row.Cells[(int)DispColumn.RentCount].Value));
                }
                // With nothing checked the dialog stays open and EndButton stays Cancel.
                if (m_MaterialItemNames.Count < 1)
                {
                    MessageBox.Show("資材が選択されていません。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                m_EndButton = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On an exception the method name and message are logged, and the dialog stays
                // open without EndButton being set to OK.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            m_EndButton = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 資材品目を種類・品目の表示順に一覧する（対象外の品目は除く）
        /// </summary>
        private void DispGridData()
        {
            // All three readers are created before the try so the finally block can close each one
            // whether loading succeeds or throws.
            IOMaterialTypes KindDB = new IOMaterialTypes();
            IOMaterialItem ItemDB = new IOMaterialItem();
            IOMaterialInfo InfoDB = new IOMaterialInfo();
            try
            {
                List<MaterialKindMaster> KindList = new List<MaterialKindMaster>();
                // Kinds and items both come back ordered by DisplayOrder and then by code, so rows
                // are grouped by kind in kind order and, within a kind, in item order.
                KindDB.SelectAction(" Where DeleteFlg = 0 Order By DisplayOrder, MaterialKindCode", ref KindList, true);
                List<MaterialItemMaster> ItemList = new List<MaterialItemMaster>();
                ItemDB.SelectAction(" Where DeleteFlg = 0 Order By DisplayOrder, MaterialItemCode", ref ItemList, true);
                List<MaterialInfo> InfoList = new List<MaterialInfo>();
                // Material info is read without a condition and matched to items in memory below.
                InfoDB.SelectAction(string.Empty, ref InfoList, true);

                // The grid and both index lists are emptied together so their positions start out
                // aligned.
                dgvMaster.Rows.Clear();
                m_DispKind.Clear();
                m_DispItem.Clear();
                foreach (MaterialKindMaster Kind in KindList)
                {
                    // Items whose kind is not among the undeleted kinds are never reached, because
                    // rows are produced only per kind.
                    foreach (MaterialItemMaster Item in ItemList.Where(x => x.MaterialKindCode == Kind.MaterialKindCode))
                    {
                        // 呼出元で表示済みの品目は除く
                        if (m_MaterialItemNames.Any(x => x.MaterialKindCode == Item.MaterialKindCode
                                                      && x.MaterialItemCode == Item.MaterialItemCode)) continue;
                        // Matched on item code alone; the first info record with that code is
                        // used.
                        MaterialInfo Info = InfoList.FirstOrDefault(x => x.MaterialItemCode == Item.MaterialItemCode);
                        // 資材情報の無い品目は貸出できない
                        if (Info == null) continue;

                        int nRow = dgvMaster.Rows.Add();
                        DataGridViewRow row = dgvMaster.Rows[nRow];
                        row.Cells[(int)DispColumn.SelectFlg].Value = false;
                        row.Cells[(int)DispColumn.MaterialKindName].Value = Kind.MaterialKindName;
                        row.Cells[(int)DispColumn.MaterialItemName].Value = Item.MaterialItemName;
                        row.Cells[(int)DispColumn.MaterialCount].Value = Info.MaterialCount;
                        row.Cells[(int)DispColumn.RentCount].Value = Info.RentCount;
                        row.Cells[(int)DispColumn.MaterialKindCode].Value = Kind.MaterialKindCode;
                        row.Cells[(int)DispColumn.MaterialItemCode].Value = Item.MaterialItemCode;
                        // Appended only after the row is filled, one entry per row, which is what
                        // lets btnSelect_Click map a row index back to its kind and item.
                        m_DispKind.Add(Kind);
                        m_DispItem.Add(Item);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Closed in finally so each reader is closed even when a query throws; in that
                // case the grid keeps whatever rows were added before the error.
                KindDB.close();
                KindDB = null;
                ItemDB.close();
                ItemDB = null;
                InfoDB.close();
                InfoDB = null;
            }
        }
        #endregion
    }
}
