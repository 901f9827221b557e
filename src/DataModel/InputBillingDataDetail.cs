/*
 * Holds one line of an entered bill, keyed like its header by CompanyCode, TargetDate and SeqNo
 * plus a LineCount. Each line carries a labour kind, a construction code with row and column
 * counts, two text fields, four long amounts and a note. The class only stores values; it does not
 * total the amounts or check them against the header.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 入力済請求書詳細モデルクラス
    /// </summary>
    public class InputBillingDataDetail
    {
        #region フィールド

        private int m_CompanyCode;

        private int m_TargetDate;

        private int m_SeqNo;

        /// <summary>
        /// Separates lines that share CompanyCode, TargetDate and SeqNo; nothing here numbers them
        /// or checks for duplicates.
        /// </summary>
        private int m_LineCount;

        private int m_LabourKind;

        /// <summary>
        /// A long here but an int in InputBillingData, so a value copied from a detail line to a
        /// header must fit the int range, up to 2,147,483,647, or it overflows.
        /// </summary>
        private long m_ConstructionCode;

        /// <summary>
        /// Row and column counts are plain ints with default 0; no relation to ConstructionCode is
        /// checked.
        /// </summary>
        private int m_ConstructionRowCnt;

        private int m_ConstructionColCnt;

        private string m_FieldName = string.Empty; // ピックアップ項目
        
        private string m_SecondString = string.Empty; // 自由項目

        /// <summary>
        /// All four amounts are long whole units; each is stored on its own and none is derived
        /// from another.
        /// </summary>
        private long m_BillPrice;

        private long m_HighwPrice;

        private long m_HardwPrice;

        private long m_IndsWasteTax;

        /// <summary>
        /// Written as "" where the other strings use string.Empty; both give the same empty,
        /// non-null value.
        /// </summary>
        private string m_Note = "";

        private int m_DeleteFlg = 0;

        private DateTime m_EntryDate = DateTime.Now;

        private DateTime m_UpdateDate = DateTime.Now;

        #endregion

        #region プロパティ

        public int CompanyCode
        {
            get { return m_CompanyCode; }
            set { m_CompanyCode = value; }
        }

        public int TargetDate
        {
            get { return m_TargetDate; }
            set { m_TargetDate = value; }
        }

        public int SeqNo
        {
            get { return m_SeqNo; }
            set { m_SeqNo = value; }
        }

        public int LineCount
        {
            get { return m_LineCount; }
            set { m_LineCount = value; }
        }

        public int LabourKind
        {
            get { return m_LabourKind; }
            set { m_LabourKind = value; }
        }

        public long ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }

        public int ConstructionRowCnt
        {
            get { return m_ConstructionRowCnt; }
            set { m_ConstructionRowCnt = value; }
        }

        public int ConstructionColCnt
        {
            get { return m_ConstructionColCnt; }
            set { m_ConstructionColCnt = value; }
        }

        public string FieldName
        {
            get { return m_FieldName; }
            set { m_FieldName = value; }
        }

        public string SecondString
        {
            get { return m_SecondString; }
            set { m_SecondString = value; }
        }

        public long BillPrice
        {
            get { return m_BillPrice; }
            set { m_BillPrice = value; }
        }

        public long HighwPrice
        {
            get { return m_HighwPrice; }
            set { m_HighwPrice = value; }
        }

        public long HardwPrice
        {
            get { return m_HardwPrice; }
            set { m_HardwPrice = value; }
        }

        public long IndsWasteTax
        {
            get { return m_IndsWasteTax; }
            set { m_IndsWasteTax = value; }
        }

        public string Note
        {
            get { return m_Note; }
            set { m_Note = value; }
        }

        public int DeleteFlg
        {
            get { return m_DeleteFlg; }
            set { m_DeleteFlg = value; }
        }

        public DateTime EntryDate
        {
            get { return m_EntryDate; }
            set { m_EntryDate = value; }
        }

        public DateTime UpdateDate
        {
            get { return m_UpdateDate; }
            set { m_UpdateDate = value; }
        }

        #endregion

    }
}
