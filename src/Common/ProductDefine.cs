/*
 * Holds process-wide product settings as static state. The enums and constant groups tie edition
 * numbers 0 to 7 to named roles, and two dictionaries map those same numbers to a product name and
 * a configuration description. Four settable integers (product type, update process, web service,
 * storage type) can be read anywhere, and they start at 2, 0, 0 and 0. GetProductName looks up the
 * current product type in the name table, so whatever a caller last assigned to ProductType
 * decides what it returns.
 */
using System;
using System.Collections.Generic;

namespace ProcessManagement.Common
{
    using log4net;
    using System.Reflection;
    /// <summary>
    /// 製品設定定義
    /// </summary>
    public static class ProductDefine
    {
        /// <summary>
        /// ログ出力
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 製品設定定義
        /// </summary>
        public enum ProductTypeDef : int
        {
            /// <summary>
            /// オリジナル設定
            /// </summary>
            Originals = 0,

            /// <summary>
            /// 工事管理
            /// </summary>
            ProductsModelType1 = 1,

            /// <summary>
            /// 工事管理、承認機能（LAN）
            /// </summary>
            ProductsModelType2_1 = 2,

            /// <summary>
            /// 工事管理、承認機能（VPS）
            /// </summary>
            ProductsModelType2_2 = 3,

            /// <summary>
            /// 工事管理機能、承認機能、管理管理機能強化
            /// </summary>
            ProductsModelType3 = 4,

            /// <summary>
            /// 工事管理機能、承認機能、管理管理機能強化、社員管理機能
            /// </summary>
            ProductsModelType4 = 5,

            /// <summary>
            /// フル機能
            /// </summary>
            ProductsModelType5 = 6,

            /// <summary>
            /// フル機能（クスタマイズ）
            /// </summary>
            ProductsModelType6 = 7,
        }

        /// <summary>
        /// ストレージ設定
        /// </summary>
        public enum StorageTypeDef : int
        {
            /// <summary>
            /// 社内
            /// </summary>
            Internal_LAN = 0,

            /// <summary>
            /// クラウド
            /// </summary>
            VPS = 1,
        }

        /// <summary>
        /// 稼働状態（ProductType の値で判定する）
        /// 承認機能の無い工事管理機能版は、承認に代えて確認で運用する
        /// </summary>
        public static class ProductStatus
        {
            /// <summary>
            /// These are integer copies of enum values, for comparing against ProductType:
            /// IsProduction is 1, IsDemo is 0, IsMaker is 7 and Madoguchi is 6.
            /// </summary>
            public const int IsProduction = (int)ProductTypeDef.ProductsModelType1;
            public const int IsDemo = (int)ProductTypeDef.Originals;
            public const int IsMaker = (int)ProductTypeDef.ProductsModelType6;
            public const int Madoguchi = (int)ProductTypeDef.ProductsModelType5;
        }

        /// <summary>
        /// 業種（売上集計の金額の取り方）
        /// 製品構成はどれも工事管理のため、工事は既定の製品タイプ。製品・開発・製造に当たる製品タイプは無い
        /// </summary>
        public static class ProductTypes
        {
            /// <summary>
            /// Construction resolves to 2, which is also the starting value of m_ProductType.
            /// </summary>
            public const int Construction = (int)ProductTypeDef.ProductsModelType2_1;
            /// <summary>
            /// Product, Development and Manufacture are negative, so none of them equals any
            /// ProductTypeDef value. A ProductType kept within 0 to 7 never matches them.
            /// </summary>
            public const int Product = -1;
            public const int Development = -2;
            public const int Manufacture = -3;
        }

        /// <summary>
        /// 掲示板の業務切替を使わない製品タイプ
        /// </summary>
        public enum EbiCustomType : int
        {
            /// <summary>
            /// NORMAL is 0, the same number as ProductTypeDef.Originals.
            /// </summary>
            NORMAL = (int)ProductTypeDef.Originals,
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        public enum UpdateProcessDef : int
        {
            /// <summary>
            /// 処理無し
            /// </summary>
            None = 0,

            /// <summary>
            /// あり
            /// </summary>
            Exists = 1,
        }

        /// <summary>
        /// Webサービス
        /// </summary>
        public enum Web_ServiceDef : int
        {
            /// <summary>
            /// なし
            /// </summary>
            None = 0,

            /// <summary>
            /// あり
            /// </summary>
            Exists = 1,
        }

        /// <summary>
        /// 製品名リスト
        /// </summary>
        public static Dictionary<int, string> ProductName = new Dictionary<int, string>()
        {
            { 0, "オリジナル" },
            { 1, "青龍" },
            { 2, "白虎" },
            { 3, "朱雀" },
            { 4, "玄武" },
            { 5, "九尾狐" },
            { 6, "麒麟" },
            { 7, "鳳凰" },
        };

        /// <summary>
        /// 構成リスト
        /// </summary>
        public static Dictionary<int, string> ConfigurationExplanation = new Dictionary<int, string>()
        {
            { 0, "オリジナル" },
            { 1, "工事管理機能版" },
            { 2, "工事管理機能・承認機能\n（社内ＬＡＮ版）" },
            { 3, "工事管理機能・承認機能\n（ＶＰＳネットワーク版版）" },
            { 4, "工事管理機能・承認機能\n管理機能強化" },
            { 5, "工事管理機能・承認機能\n管理機能強化・社員管理機能" },
            { 6, "フル機能" },
            { 7, "フル機能\r\nカスタマイズ版" },
        };

        /// <summary>
        /// 製品タイプ
        /// </summary>
        public static int ProductType
        {
            set
            {
                // The setter stores any integer without a range check. A value outside 0 to 7 is
                // accepted here but has no ProductName key, so GetProductName then takes its error
                // path.
                m_ProductType = value;
            }

            get
            {
                return m_ProductType;
            }
        }
        /// <summary>
        /// The starting value 2 is ProductsModelType2_1, which is the construction-management
        /// edition with approval over LAN, and ProductTypes.Construction has the same value.
        /// </summary>
        private static int m_ProductType = 2;

        /// <summary>
        /// 更新処理
        /// </summary>
        public static int UpdateProcess
        {
            set
            {
                // Like the other setters, this one keeps whatever integer it is given, including
                // values with no UpdateProcessDef member.
                m_UpdateProcess = value;
            }

            get
            {
                return m_UpdateProcess;
            }
        }
        /// <summary>
        /// 0 matches UpdateProcessDef.None, so the update process starts as absent until it is set.
        /// </summary>
        private static int m_UpdateProcess = 0;

        /// <summary>
        /// Webサービス
        /// </summary>
        public static int Web_Service {
            set {
                m_Web_Service = value;
            }

            get
            {
                return m_Web_Service;
            }
        }
        /// <summary>
        /// 0 matches Web_ServiceDef.None, so the web service starts as absent.
        /// </summary>
        private static int m_Web_Service = 0;

        /// <summary>
        /// ストレージ
        /// </summary>
        public static int StorageType
        {
            set
            {
                m_StorageType = value;
            }

            get
            {
                return m_StorageType;
            }
        }
        /// <summary>
        /// 0 matches StorageTypeDef.Internal_LAN, so storage starts as in-house until it is set to
        /// 1 (VPS).
        /// </summary>
        private static int m_StorageType = 0;

        /// <summary>
        /// 製品名取得
        /// </summary>
        /// <returns></returns>
        public static string GetProductName()
        {
            // Starting with an empty string means callers get a non-null result even when the
            // lookup fails.
            string result = string.Empty;

            try
            {
                // The Dictionary indexer throws KeyNotFoundException for a missing key. For
                // example, with ProductType set to 8 or -1, control goes to the catch block.
                result = ProductDefine.ProductName[m_ProductType];
            }
            catch (System.Exception ex)
            {
                // The failure is logged with the exception message rather than rethrown, so an
                // unknown product type yields an empty string instead of an exception.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                result = string.Empty;
            }

            return result;
        }

    }
}
