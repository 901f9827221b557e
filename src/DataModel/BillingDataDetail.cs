/*
 * Describes one line of a billing breakdown: company, target date and sequence, the line position
 * and construction row and column counts, a data type code, four long price fields, flags and a
 * note. It only stores values. The two nested enums name int codes, but no field is typed with
 * them.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class BillingDataDetail
    {
        /// <summary>データ種別定義クラス</summary>
        /// <remarks>
        /// コンボボックス等の選択表示に使用
        /// </remarks>
        public enum DataTypeDef
        {
            /// <summary>
            /// Implicit numbering gives UnKnown 0, Ledger 1, PurchaseCost 2 and DepAccount 3, so an
            /// int of 0 cast to this enum reads as UnKnown.
            /// </summary>
            UnKnown = 0,
            Ledger,
            PurchaseCost,
            DepAccount
        }

        /// <summary>異常フラグ定義クラス</summary>
        /// <remarks>
        /// コンボボックス等の選択表示に使用
        /// </remarks>
        public enum OverFlgDef
        {
            /// <summary>
            /// OnSafe is 0 and OverValue is 1. OverFlg starts at 0, so on a new object it casts to
            /// OnSafe, and any other int is kept without a check.
            /// </summary>
            OnSafe = 0,
            OverValue
        }

        private int m_CompanyCode;
        private int m_TargetDate;
        private int m_SeqNo;
        private int m_LineCount;
        private int m_LabourKind;
        /// <summary>
        /// ConstructionCode is a long here, unlike the int ConstructionCode in the other classes,
        /// so copying it into one of those needs an explicit narrowing cast.
        /// </summary>
        private long m_ConstructionCode;
        private int m_ConstructionRowCnt;
        private int m_ConstructionColCnt;
        private int m_LinkDataType;
        private string m_FieldName = "";
        /// <summary>
        /// All four price fields are long, start at zero and are not limited to non-negative
        /// values.
        /// </summary>
        private long m_BillPrice;
        private long m_HighwPrice;
        private long m_HardwPrice;
        private long m_IndsWasteTax;
        private int m_OverFlg;
        private string m_Note = "";
        private int m_DeleteFlg;
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;
        public int CompanyCode { get => m_CompanyCode; set => m_CompanyCode = value; }
        public int TargetDate { get => m_TargetDate; set => m_TargetDate = value; }
        public int SeqNo { get => m_SeqNo; set => m_SeqNo = value; }
        public int LineCount { get => m_LineCount; set => m_LineCount = value; }
        public int LabourKind { get => m_LabourKind; set => m_LabourKind = value; }
        public long ConstructionCode { get => m_ConstructionCode; set => m_ConstructionCode = value; }
        public int ConstructionRowCnt { get => m_ConstructionRowCnt; set => m_ConstructionRowCnt = value; }
        public int ConstructionColCnt { get => m_ConstructionColCnt; set => m_ConstructionColCnt = value; }
        public int LinkDataType { get => m_LinkDataType; set => m_LinkDataType = value; }
        public string FieldName { get => m_FieldName; set => m_FieldName = value; }
        public long BillPrice { get => m_BillPrice; set => m_BillPrice = value; }
        public long HighwPrice { get => m_HighwPrice; set => m_HighwPrice = value; }
        public long HardwPrice { get => m_HardwPrice; set => m_HardwPrice = value; }
        public long IndsWasteTax { get => m_IndsWasteTax; set => m_IndsWasteTax = value; }
        public int OverFlg { get => m_OverFlg; set => m_OverFlg = value; }
        public string Note { get => m_Note; set => m_Note = value; }
        public int DeleteFlg { get => m_DeleteFlg; set => m_DeleteFlg = value; }
        /// <summary>作成年月日</summary>
        public DateTime EntryDate { get => m_EntryDate; set => m_EntryDate = value; }
        /// <summary>更新年月日</summary>
        public DateTime UpdateDate { get => m_UpdateDate; set => m_UpdateDate = value; }
    }
}
