/*
 * Models one department master row as get/set properties, together with GeneAffDef and a static
 * list that pairs each GeneAffDef value with a display label. GeneralAffairs stores the flag as an
 * int, so a caller reads it back either by matching the keys in GeneAffList or by casting to
 * GeneAffDef.
 */
using System;
using System.Collections.Generic;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// テーブル:SecurityMaster
    /// </summary>
    public class SecurityMaster
    {
        /// <summary>
        /// 総務業務対象フラグ
        /// </summary>
        public enum GeneAffDef
        {
            /// <summary>
            /// 総務業務対象外
            /// </summary>
            OtherDep = 0,
            /// <summary>
            /// 総務業務対象
            /// </summary>
            GeneralDep = 1
        }

        /// <summary>
        /// Static and mutable, so a single list is shared by every instance and every caller, and
        /// an item added or removed anywhere is seen by all later readers. The keys come from
        /// casting the enum members, giving 0 and 1 in declaration order.
        /// </summary>
        public static List<KeyValuePair<int, string>> GeneAffList = new List<KeyValuePair<int, string>>()
        {
            new KeyValuePair<int, string>((int)GeneAffDef.OtherDep, "総務業務不可"),
            new KeyValuePair<int, string>((int)GeneAffDef.GeneralDep, "総務業務可能"),
        };

        #region 安全衛生組織部門マスタ情報

        private int m_SecCode;

        public int SecCode
        {
            get { return m_SecCode; }
            set { m_SecCode = value; }
        }

        private int m_DisplayOrder;

        public int DisplayOrder
        {
            get { return m_DisplayOrder; }
            set { m_DisplayOrder = value; }
        }

        public string SecName
        {
            get { return m_SecName; }
            set { m_SecName = value; }
        }
        private string m_SecName = string.Empty;

        private int m_SecRank;

        public int SecRank
        {
            get { return m_SecRank; }
            set { m_SecRank = value; }
        }

        private int m_SecRange;

        public int SecRange
        {
            get { return m_SecRange; }
            set { m_SecRange = value; }
        }

        /// <summary>
        /// The default 0 equals GeneAffDef.OtherDep. Any other int is stored unchecked, and a value
        /// with no key in GeneAffList has no label.
        /// </summary>
        private int m_GeneralAffairs;

        public int GeneralAffairs
        {
            get { return m_GeneralAffairs; }
            set { m_GeneralAffairs = value; }
        }

        /// <summary>
        /// Kept as a string that is never parsed, so any text is stored; the default is
        /// string.Empty.
        /// </summary>
        public string SelectBackColor
        {
            get { return m_SelectBackColor; }
            set { m_SelectBackColor = value; }
        }
        private string m_SelectBackColor = string.Empty;

        #endregion

        #region 標準情報(記録者・記録日時／更新者・更新日時)

        public DateTime EntryDate
        {
            get { return m_EntryDate; }
            set { m_EntryDate = value; }
        }
        private DateTime m_EntryDate = DateTime.Now;

        public DateTime UpdateDate
        {
            get { return m_UpdateDate; }
            set { m_UpdateDate = value; }
        }
        private DateTime m_UpdateDate = DateTime.Now;

        #endregion
    }
}
