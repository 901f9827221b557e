using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// Stores one text item per construction and DetailNo. DetailNo takes DataNoDef values, one row
    /// per kind of detail.
    /// </summary>
    public class ConstructionBaseInfoDetail
    {
        #region 基本情報詳細データ区分
        /// <summary>
        /// 工程の希望・予定の明細番号（DataNoDefの後に続く）
        /// </summary>
        public enum ProcessKindData
        {
            CONSTRSTART = 25,           // 希望開工
            CONSTRWORKEND,              // 希望完成
            CONSTSTARTDATE,             // 着工日
            PLANNEDPERIOD,              // 予定期間
            NONOPERATINGPERIOD,         // 非稼働期間
        }

        /// <summary>
        /// 見積基本データ項目区分
        /// </summary>
        public enum DataNoDef
        {
            /// <summary>
            /// 発注者名
            /// </summary>
            OrderersName = 1,
            /// <summary>
            /// 工事名称
            /// </summary>
            ConstructionName = 2,
            /// <summary>
            /// 地区
            /// </summary>
            PlaceZipCode = 3,
            /// <summary>
            /// 施工場所１
            /// </summary>
            ConstructionPlace1 = 4,
            /// <summary>
            /// 施工場所２
            /// </summary>
            ConstructionPlace2 = 5,
            /// <summary>
            /// 施工場所３
            /// </summary>
            ConstructionPlace3 = 6,
            /// <summary>
            /// 工事概要1
            /// </summary>
            Overview1 = 7,
            /// <summary>
            /// 工事概要2
            /// </summary>
            Overview2 = 8,
            /// <summary>
            /// 工事概要３
            /// </summary>
            Overview3 = 9,
            /// <summary>
            /// 工事概要４
            /// </summary>
            Overview4 = 10,
            /// <summary>
            /// 工事概要５
            /// </summary>
            Overview5 = 11,
            /// <summary>
            /// 貸与品１
            /// </summary>
            PaidGoods1 = 12,
            /// <summary>
            /// 貸与品２
            /// </summary>
            PaidGoods2 = 13,
            /// <summary>
            /// 工事分担1
            /// </summary>
            SeparateProject1 = 14,
            /// <summary>
            /// 工事分担2
            /// </summary>
            SeparateProject2 = 15,
            /// <summary>
            /// 現場説明事項1
            /// </summary>
            Note1 = 16,
            /// <summary>
            /// 現場説明事項2
            /// </summary>
            Note2 = 17,
            /// <summary>
            /// 発注判断コメント
            /// </summary>
            OrdersDecisionComment = 18,
            /// <summary>
            /// 施工コメント
            /// </summary>
            ContructorComment = 19,
            /// <summary>
            /// 完成コメント
            /// </summary>
            CompleteComment = 20,
            /// <summary>
            /// 売掛コメント
            /// </summary>
            SalesComment = 21,
            /// <summary>
            /// 請求コメント
            /// </summary>
            BillingComment = 22,
            /// <summary>
            /// 収入コメント
            /// </summary>
            PaymentComment = 23,
            /// <summary>
            /// 取消完成コメント
            /// </summary>
            RevCompleteComment = 24,
            /// <summary>
            /// 売上管理部署
            /// </summary>
            SalesDepartmentName = 101,
            /// <summary>
            /// 施工管理部署
            /// </summary>
            ConstrDepartmentName = 102,
            /// <summary>
            /// 施工副管理部署
            /// </summary>
            ConstrSubDepartmentName = 103,
            /// <summary>
            /// 検査部署
            /// </summary>
            InstrDepartmentName = 104,
            /// <summary>
            /// 売上副部署
            /// </summary>
            SalesSubDepartmentName = 105
        }
        #endregion
        /// <summary>
        /// A construction code and DetailNo pair identifies one text entry.
        /// </summary>
        private int m_ConstructionCode = default(int);
        /// <summary>
        /// 定工事コード
        /// </summary>
        public int ConstructionCode
        {
            get { return this.m_ConstructionCode; }
            set { this.m_ConstructionCode = value; }
        }
        /// <summary>
        /// Valid values follow DataNoDef: 1 to 24 for text items and 101 to 105 for department
        /// names. The default 0 and the gap from 25 to 100 match no member.
        /// </summary>
        private int m_DetailNo = default(int);
        /// <summary>
        /// 詳細区分
        /// </summary>
        public int DetailNo
        {
            get { return this.m_DetailNo; }
            set { this.m_DetailNo = value; }
        }
        /// <summary>
        /// This starts as an empty string, but the setter accepts null.
        /// </summary>
        private string m_DetailString = "";
        /// <summary>
        /// 基本情報詳細
        /// </summary>
        public string DetailString
        {
            get { return this.m_DetailString; }
            set { this.m_DetailString = value; }
        }
        /// <summary>
        /// Both dates come from the local clock at construction and must be replaced when loaded.
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// 登録日時
        /// </summary>
        public DateTime EntryDate
        {
            get { return this.m_EntryDate; }
            set { this.m_EntryDate = value; }
        }
        private DateTime m_UpdateDate = DateTime.Now;
        /// <summary>
        /// 更新日時
        /// </summary>
        public DateTime UpdateDate
        {
            get { return this.m_UpdateDate; }
            set { this.m_UpdateDate = value; }
        }
    }
}
