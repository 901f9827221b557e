/*
 * Records which person and department hold a given role on a construction over a date range, with
 * a sequence number, source code and delete flag. Division holds the role as an int, and
 * DivisionDef names those codes without enforcing them.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 工事担当者管理変更用クラス
    /// </summary>
    public class ChgConstrCharge
    {
        /// <summary>工事担当区分定義クラス</summary>
        /// <remarks>
        /// コンボボックス等に使用
        /// </remarks>
        public enum DivisionDef
        {
            /// <summary>
            /// None is fixed at 0 and SalesMain at 1. The rest count on from there: SalesSub 2,
            /// Instructor 3, Assistant 4 and Payroll 5.
            /// </summary>
            None = 0,
            SalesMain = 1,
            SalesSub,
            Instructor,
            Assistant,
            Payroll
        }

        private int m_ConstructionCode;
        /// <summary>
        /// Division starts at 0, which casts to DivisionDef.None. Any int, such as 9, is kept
        /// without error.
        /// </summary>
        private int m_Division;
        private int m_SeqNo;
        private int m_DepartmentCode;
        private int m_PersonCode;
        /// <summary>
        /// With StartDate at MinValue and CompDate at MaxValue, a new assignment is open at both
        /// ends until the dates are set.
        /// </summary>
        private DateTime m_StartDate = DateTime.MinValue;
        private DateTime m_CompDate = DateTime.MaxValue;
        private int m_SourceCode;
        private int m_DeleteFlg;
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        /// <summary>工事コード</summary>
        public int ConstructionCode { get => m_ConstructionCode; set => m_ConstructionCode = value; }
        /// <summary>区分</summary>
        public int Division { get => m_Division; set => m_Division = value; }
        /// <summary>連番</summary>
        public int SeqNo { get => m_SeqNo; set => m_SeqNo = value; }
        /// <summary>部署コード</summary>
        public int DepartmentCode { get => m_DepartmentCode; set => m_DepartmentCode = value; }
        /// <summary>担当者コード</summary>
        public int PersonCode { get => m_PersonCode; set => m_PersonCode = value; }
        /// <summary>開始日</summary>
        public DateTime StartDate { get => m_StartDate; set => m_StartDate = value; }
        /// <summary>終了日</summary>
        public DateTime CompDate { get => m_CompDate; set => m_CompDate = value; }
        /// <summary>情報ソース</summary>
        public int SourceCode { get => m_SourceCode; set => m_SourceCode = value; }
        /// <summary>削除フラグ</summary>
        public int DeleteFlg { get => m_DeleteFlg; set => m_DeleteFlg = value; }
        /// <summary>作成年月日</summary>
        public DateTime EntryDate { get => m_EntryDate; set => m_EntryDate = value; }
        /// <summary>更新年月日</summary>
        public DateTime UpdateDate { get => m_UpdateDate; set => m_UpdateDate = value; }
    }
}
