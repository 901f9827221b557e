/*
 * Holds one estimate budget row for a construction: its period, an integration code, a data
 * creation date, four numeric result values, a percentage and timestamps. All values are plain
 * stored fields. Nothing here derives RetValue1 to RetValue4 or RetPercent from one another.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class EstimateBudget
    {

        private int m_ConstructionCode;
        /// <summary>
        /// ConstructionTime is a double, so a fractional duration is kept as given.
        /// </summary>
        private double m_ConstructionTime;
        /// <summary>
        /// IntegratedCode defaults to 0, the listed code for no target existing while an
        /// integration target is still held, not -1. A loader that means "no target" must set -1
        /// explicitly.
        /// </summary>
        private int m_IntegratedCode;
        /// <summary>
        /// DataCreateDate, EntryDate and UpdateDate each read DateTime.Now separately at
        /// construction, so the three can differ by a few ticks.
        /// </summary>
        private DateTime m_DataCreateDate = System.DateTime.Now;
        private double m_RetValue1;
        private double m_RetValue2;
        private double m_RetValue3;
        private double m_RetValue4;
        private double m_RetPercent;
        private DateTime m_EntryDate = System.DateTime.Now;
        private DateTime m_UpdateDate = System.DateTime.Now;
        /// <summary>
        /// 現場コード
        /// </summary>
        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }
        /// <summary>
        /// 工期
        /// </summary>
        public double ConstructionTime
        {
            get { return m_ConstructionTime; }
            set { m_ConstructionTime = value; }
        }
        /// <summary>
        /// 統合先
        /// 統合先が存在すれば１
        /// 存在しないなら-1,存在しないで統合先を持っているなら０
        /// </summary>
        public int IntegratedCode
        {
            get { return m_IntegratedCode; }
            set { m_IntegratedCode = value; }
        }
        /// <summary>
        /// データ作成日。
        /// </summary>
        public DateTime DataCreateDate
        {
            get { return m_DataCreateDate; }
            set { m_DataCreateDate = value; }
        }
        public double RetValue1
        {
            get { return m_RetValue1; }
            set { m_RetValue1 = value; }
        }
        public double RetValue2
        {
            get { return m_RetValue2; }
            set { m_RetValue2 = value; }
        }
        public double RetValue3
        {
            get { return m_RetValue3; }
            set { m_RetValue3 = value; }
        }
        public double RetValue4
        {
            get { return m_RetValue4; }
            set { m_RetValue4 = value; }
        }
        public double RetPercent
        {
            get { return m_RetPercent; }
            set { m_RetPercent = value; }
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
