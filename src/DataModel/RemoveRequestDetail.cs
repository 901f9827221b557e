/*
 * Holds one line of a withdrawal: the withdrawal number and sequence, the request number, the main
 * and own construction codes, the construction kind, and the amount with its tax. It only stores
 * values. ConstructionKindDef names the kind codes, but the field is a plain int.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 取下請求明細クラス
    /// </summary>
    public class RemoveRequestDetail
    {
        /// <summary>
        /// 工事区分定義クラス
        /// </summary>
        /// <remarks>
        /// コンボボックス等に使用
        /// </remarks>
        public enum ConstructionKindDef
        {
            /// <summary>契約</summary>
            Original = 0,
            /// <summary>追加工事</summary>
            Additional,
        }

        private int m_RemoveNo;
        private int m_SeqNo;
        private int m_RequestNo;
        /// <summary>
        /// MainConstructionCode and ConstructionCode are separate ints, and nothing here requires
        /// them to match or differ.
        /// </summary>
        private int m_MainConstructionCode;
        private int m_ConstructionCode;
        /// <summary>
        /// ConstructionKind starts at 0, which equals (int)ConstructionKindDef.Original, and
        /// Additional is 1. Other values are kept without a check.
        /// </summary>
        private int m_ConstructionKind;
        /// <summary>
        /// Amount and tax are long and set independently, and the class does not total them.
        /// </summary>
        private long m_RequestAmount;
        private long m_TaxAmount;
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        /// <summary>コンストラクタ</summary>
        public RemoveRequestDetail() { }
        /// <summary>取下番号</summary>
        public int RemoveNo { get => m_RemoveNo; set => m_RemoveNo = value; }
        /// <summary>連番</summary>
        public int SeqNo { get => m_SeqNo; set => m_SeqNo = value; }
        /// <summary>請求番号</summary>
        public int RequestNo { get => m_RequestNo; set => m_RequestNo = value; }
        /// <summary>契約工事コード</summary>
        public int MainConstructionCode { get => m_MainConstructionCode; set => m_MainConstructionCode = value; }
        /// <summary>工事コード</summary>
        public int ConstructionCode { get => m_ConstructionCode; set => m_ConstructionCode = value; }
        /// <summary>工事区分</summary>
        public int ConstructionKind { get => m_ConstructionKind; set => m_ConstructionKind = value; }
        /// <summary>請求金額</summary>
        public long RequestAmount { get => m_RequestAmount; set => m_RequestAmount = value; }
        /// <summary>消費税</summary>
        public long TaxAmount { get => m_TaxAmount; set => m_TaxAmount = value; }
        /// <summary>作成年月日</summary>
        public DateTime EntryDate { get => m_EntryDate; set => m_EntryDate = value; }
        /// <summary>更新年月日</summary>
        public DateTime UpdateDate { get => m_UpdateDate; set => m_UpdateDate = value; }
    }
}
