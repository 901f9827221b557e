/*
 * Records the department a person belongs to from StartDate to CompDate, with the department's
 * code and name. The nested enums number their members from zero: Ohter 0 and Affiliation 1, None
 * 0, Regular 1 and OutSource 2, CalcOuter 0 and CalcTarget 1. No field of this class is typed with
 * them.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 担当者部署変更クラス
    /// </summary>
    public class ChgChargeDep
    {
        /// <summary>
        /// 自部門集計フラグ定義クラス
        /// </summary>
        /// <remarks>
        /// コンボボックス等に使用
        /// </remarks>
        public enum AffiFlgDef
        {
            /// <summary>他部門</summary>
            Ohter = 0,
            /// <summary>自部門</summary>
            Affiliation
        }

        /// <summary>
        /// 就業形態フラグ定義クラス
        /// </summary>
        /// <remarks>
        /// コンボボックス等に使用
        /// </remarks>
        public enum EmployeeClassFlgDef
        {
            /// <summary>無し</summary>
            None = 0,
            /// <summary>正社員</summary>
            Regular,
            /// <summary>外注先</summary>
            OutSource
        }
        /// <summary>
        /// 帳簿集計部署振分定義クラス
        /// </summary>
        /// <remarks>
        /// コンボボックス等に使用
        /// </remarks>
        public enum LedgerDivNoDef
        {
            /// <summary>集計対象外</summary>
            CalcOuter = 0,
            /// <summary>集計対象</summary>
            CalcTarget
        }

        private int m_PersonCode;
        /// <summary>
        /// StartDate starts at DateTime.MinValue and CompDate at DateTime.MaxValue, so a new record
        /// spans every representable date until both are set. A test such as StartDate &lt;= d
        /// &amp;&amp; d &lt;= CompDate is then true for any d.
        /// </summary>
        private DateTime m_StartDate = DateTime.MinValue;
        private DateTime m_CompDate = DateTime.MaxValue;
        private int m_DepartmentCode;
        /// <summary>
        /// DepartmentName is stored beside DepartmentCode, not looked up from it, so the two can
        /// disagree if only one of them is set.
        /// </summary>
        private string m_DepartmentName = string.Empty;
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        /// <summary>担当者コード</summary>
        public int PersonCode { get => m_PersonCode; set => m_PersonCode = value; }
        /// <summary>開始日</summary>
        public DateTime StartDate { get => m_StartDate; set => m_StartDate = value; }
        /// <summary>終了日</summary>
        public DateTime CompDate { get => m_CompDate; set => m_CompDate = value; }
        /// <summary>部署コード</summary>
        public int DepartmentCode { get => m_DepartmentCode; set => m_DepartmentCode = value; }
        /// <summary>部署名</summary>
        public string DepartmentName { get => m_DepartmentName; set => m_DepartmentName = value; }
        /// <summary>作成年月日</summary>
        public DateTime EntryDate { get => m_EntryDate; set => m_EntryDate = value; }
        /// <summary>更新年月日</summary>
        public DateTime UpdateDate { get => m_UpdateDate; set => m_UpdateDate = value; }
    }
}
