/*
 * Holds one cost entry per person and action date as plain mutable fields. The amount without tax
 * and the amount with tax are separate values, and nothing here keeps them in step.
 * DataNoStrArrary and DataNoDef give the display labels and names for the cost kinds. The array
 * keeps a blank entry at index 0, so each enum value from 1 to 6 indexes its own label directly.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class CostDataOfPerson
    {


        private int m_PersonCode;
        private DateTime m_ActionDate = DateTime.Now;
        /// <summary>
        /// Stored as int, not DataNoDef, so no range check applies to the kind held here.
        /// </summary>
        private int m_DataType;
        private int m_DataAddCount;
        /// <summary>
        /// Month is kept as text and defaults to an empty string rather than null.
        /// </summary>
        private string m_TargetMonth = string.Empty;
        private int m_ConstructionCode;
        private int m_SuppliersCode;
        private string m_SuppliersName = string.Empty;
        private string m_PaymentContent = string.Empty;
        private int m_PaymentType;
        private double m_EntryPrice;
        private double m_EntryPriceInTax;
        private string m_SlipNumber = string.Empty;
        private int m_ComplateFlg;
        /// <summary>
        /// Declared as System.Int32, which is the same type as int.
        /// </summary>
        private System.Int32 m_ApprovalFlg;
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        /// <summary>
        /// Index i holds the label for DataNoDef value i; for example, (int)DataNoDef.Lodging is 5,
        /// and element 5 is the matching label. The field is static readonly, but only the
        /// reference is fixed, so any caller can still overwrite its elements.
        /// </summary>
        public static readonly string[] DataNoStrArrary =
        {
            ""
            ,"交　通　費"
            ,"購入品費"
            ,"車両リース代"
            ,"駐車場・資材置き場代"
            ,"宿　泊　費"
            ,"処　分　費"
        };

        /// <summary>
        /// Values start at 1 to line up with DataNoStrArrary. A new kind needs its label added at
        /// the same index, or a lookup past the end throws IndexOutOfRangeException.
        /// </summary>
        public enum DataNoDef
        {
            Transport = 1		// 交通費
            ,Purchase = 2		// 購入品
            ,Lease			= 3		// 車両リース
            ,StoragePlace	= 4	// 駐車場・資材置場
            ,Lodging			= 5		// 宿泊費
            ,DisposalCost	= 6	// 処分費
        }

        public int PersonCode
        {
            get { return m_PersonCode; }
            set { m_PersonCode = value; }
        }

        public DateTime ActionDate
        {
            get { return m_ActionDate; }
            set { m_ActionDate = value; }
        }
        public int DataType
        {
            get { return m_DataType; }
            set { m_DataType = value; }
        }
        public int DataAddCount
        {
            get { return m_DataAddCount; }
            set { m_DataAddCount = value; }
        }
        public string TargetMonth
        {
            get { return m_TargetMonth; }
            set { m_TargetMonth = value; }
        }
        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }

        public int SuppliersCode
        {
            get { return m_SuppliersCode; }
            set { m_SuppliersCode = value; }
        }
        public string SuppliersName
        {
            get { return m_SuppliersName; }
            set { m_SuppliersName = value; }
        }
        public string PaymentContent
        {
            get { return m_PaymentContent; }
            set { m_PaymentContent = value; }
        }
        public int PaymentType
        {
            get { return m_PaymentType; }
            set { m_PaymentType = value; }
        }

        public double EntryPrice
        {
            get { return m_EntryPrice; }
            set { m_EntryPrice = value; }
        }
        public double EntryPriceInTax
        {
            get { return m_EntryPriceInTax; }
            set { m_EntryPriceInTax = value; }
        }
        public string SlipNumber
        {
            get { return m_SlipNumber; }
            set { m_SlipNumber = value; }
        }
        public int ComplateFlg
        {
            get { return m_ComplateFlg; }
            set { m_ComplateFlg = value; }
        }
        public System.Int32 ApprovalFlg
        {
            get { return m_ApprovalFlg; }
            set { m_ApprovalFlg = value; }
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
    }
}
