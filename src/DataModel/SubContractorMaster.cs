/*
 * Holds one row of the subcontractor master: identity and display order, names and their readings,
 * contact details, bank fields for payment, strings for request entry and audit stamps, each
 * behind a plain get/set property. Unlike the orderer master, the strings start empty through the
 * constructor rather than through field initializers, while three date fields get a default in
 * both places. The nested enums and KindList give names or labels to int codes, but no property
 * converts or checks them.
 */
using System;
using System.Collections.Generic;

namespace ProcessManagement.DataModel {

    /// <summary>業者マスター情報</summary>
    public class SubContractorMaster {
        
        /// <summary>口座種別</summary>
        public enum BankAccountKindDef {
            /// <summary>当座</summary>
            Current = 0,
            /// <summary>普通</summary>
            Savings = 1,
            /// <summary>総合</summary>
            General = 2,
            /// <summary>納税</summary>
            Stockpile = 3,
        }
        /// <summary>
        /// Covers the same two numbers, 0 and 1, that KindList pairs with display labels. KindList
        /// is a public static, mutable list, so edits to it are seen by every reader.
        /// </summary>
        public enum PaymentKindDef {
            Normal = 0,
            Labor = 1
        }
        /// <summary>区分</summary>
        public static List<KeyValuePair<int, string>> KindList = new List<KeyValuePair<int, string>>() {
            new KeyValuePair<int,string>(0, "通　常　業　者"),
            new KeyValuePair<int,string>(1, "手　間　業　者")
        };

        private int m_CompanyCode; //業者コード
        private int m_DisplayOrder; //表示順
        private string m_CorporateStatusName; // 法人区分文字
        private int m_CorporateStatusPoint;//法人区分（０：なし　１：法人 前　２：法人 後ろ）
        private string m_CompanyName;// 会社名
        private string m_CompanyNameKana;// 会社名カナ
        private string m_CEOPositionName;// 代表者役職名
        private string m_CEOName;// 代表者名
        private string m_CEONameKana;// 代表者名カナ
        private string m_ContactPersonName;// 担当者名
        private string m_ContactPersonNameKana;// 担当者名フリガナ
        private string m_ZipCode;// 郵便番号
        private string m_Address1;// 住所１
        private string m_Address2;// 住所２
        private string m_Address3;// 住所３
        private string m_CellPhoneNumber;// 携帯番号
        private string m_MailAddress;// メールアドレス
        private string m_PhoneNumber;// 電話番号
        private string m_FaxNumber;// FAX番号
        private string m_JapaneseSyllabary;// 会社名(半角英数カタカナ)
        /// <summary>
        /// Declared without an initializer; the constructor assigns DateTime.MinValue, which is
        /// also the default of an unassigned DateTime field.
        /// </summary>
        private DateTime m_StartDate;// 取引開始月日
        private string m_Note;// 備考
        private int m_labourKind;// 業者区分（0：職工業者、1：手間業者）
        private string m_RequestImputId;// 依頼状入力ユーザーID
        private string m_Password;// パスワード
        /// <summary>
        /// The bank, branch and account numbers are ints, so leading zeros are not kept. If a
        /// fixed-width code is needed for output, it must be padded: branch 12 formatted with
        /// ToString("D3") gives "012".
        /// </summary>
        private int m_BankCode;// 銀行コード
        private string m_BankName;// 銀行名
        private int m_BankBranchCode;// 支店コード
        private string m_BankBranchName;// 支店名
        private int m_BankAccountKind;// 口座種別（０：当座、１：普通）
        private int m_BankAccountNo;// 口座番号
        private string m_BankAccountName;// 口座名義（右詰め）
        private int m_TransferFees;// 振込手数料（０：当方　１：相手方）
        /// <summary>
        /// DateTime.MinValue.Date equals DateTime.MinValue, because MinValue already has a zero
        /// time of day.
        /// </summary>
        private DateTime m_ConfirmedDate = DateTime.MinValue.Date;// 回収日付
        private int m_DeleteFlg;// デリートフラグ
        private DateTime m_EntryDate = DateTime.Now;// 作成日
        private DateTime m_UpdateDate = DateTime.Now;// 更新日

        /// <summary>コンストラクタ</summary>
        public SubContractorMaster() {
            // The field initializers have already run when this body starts. ConfirmedDate,
            // EntryDate and UpdateDate are therefore assigned a second time, and for the two
            // DateTime.Now stamps the later reading taken here is the one kept.
            m_CorporateStatusName = string.Empty; // 法人区分文字
            m_CompanyName = string.Empty; // 会社名
            m_CompanyNameKana = string.Empty; // 会社名カナ
            m_CEOPositionName = string.Empty; // 代表者役職名
            m_CEOName = string.Empty; // 代表者名
            m_CEONameKana = string.Empty; // 代表者名カナ
            m_ContactPersonName = string.Empty; // 担当者名
            m_ContactPersonNameKana = string.Empty; // 担当者名フリガナ
            m_ZipCode = string.Empty; // 郵便番号
            m_Address1 = string.Empty; // 住所１
            m_Address2 = string.Empty; // 住所２
            m_Address3 = string.Empty; // 住所３
            m_CellPhoneNumber = string.Empty; // 携帯番号
            m_MailAddress = string.Empty; // メールアドレス
            m_PhoneNumber = string.Empty; // 電話番号
            m_FaxNumber = string.Empty; // FAX番号
            m_JapaneseSyllabary = string.Empty; // 会社名(半角英数カタカナ)
            m_StartDate = DateTime.MinValue; // 取引開始月日
            m_Note = string.Empty; // 備考
            m_RequestImputId = string.Empty; // 依頼状入力ユーザーID
            m_Password = string.Empty; // パスワード
            m_BankName = string.Empty; // 銀行名
            m_BankBranchName = string.Empty; // 支店名
            m_BankAccountName = string.Empty; // 口座名義（右詰め）
            m_ConfirmedDate = DateTime.MinValue.Date; // 回収日付
            m_EntryDate = DateTime.Now; // 作成日
            // Int fields get no assignment here and keep 0. CompanyCode, DisplayOrder,
            // CorporateStatusPoint, labourKind, the bank codes and numbers, TransferFees and
            // DeleteFlg all start at 0.
            m_UpdateDate = DateTime.Now; // 更新日
        }

        /// <summary>業者コード</summary>
        public int CompanyCode {
            get {
                return m_CompanyCode;
            }
            set {
                m_CompanyCode = value;
            }
        }

        /// <summary>表示順</summary>
        public int DisplayOrder {
            get {
                return m_DisplayOrder;
            }
            set {
                m_DisplayOrder = value;
            }
        }

        /// <summary>法人区分文字</summary>
        public string CorporateStatusName {
            get {
                return m_CorporateStatusName;
            }
            set {
                m_CorporateStatusName = value;
            }
        }

        /// <summary>法人区分（０：なし　１：法人 前　２：法人 後ろ）</summary>
        public int CorporateStatusPoint {
            get {
                return m_CorporateStatusPoint;
            }
            set {
                m_CorporateStatusPoint = value;
            }
        }

        /// <summary>会社名</summary>
        public string CompanyName {
            get {
                return m_CompanyName;
            }
            set {
                m_CompanyName = value;
            }
        }

        /// <summary>会社名カナ</summary>
        public string CompanyNameKana {
            get {
                return m_CompanyNameKana;
            }
            set {
                m_CompanyNameKana = value;
            }
        }

        /// <summary>代表者役職名</summary>
        public string CEOPositionName {
            get {
                return m_CEOPositionName;
            }
            set {
                m_CEOPositionName = value;
            }
        }

        /// <summary>代表者名</summary>
        public string CEOName {
            get {
                return m_CEOName;
            }
            set {
                m_CEOName = value;
            }
        }

        /// <summary>代表者名カナ</summary>
        public string CEONameKana {
            get {
                return m_CEONameKana;
            }
            set {
                m_CEONameKana = value;
            }
        }

        /// <summary>担当者名</summary>
        public string ContactPersonName {
            get {
                return m_ContactPersonName;
            }
            set {
                m_ContactPersonName = value;
            }
        }

        /// <summary>担当者名フリガナ</summary>
        public string ContactPersonNameKana {
            get {
                return m_ContactPersonNameKana;
            }
            set {
                m_ContactPersonNameKana = value;
            }
        }

        /// <summary>郵便番号</summary>
        public string ZipCode {
            get {
                return m_ZipCode;
            }
            set {
                m_ZipCode = value;
            }
        }

        /// <summary>住所１</summary>
        public string Address1 {
            get {
                return m_Address1;
            }
            set {
                m_Address1 = value;
            }
        }

        /// <summary>住所２</summary>
        public string Address2 {
            get {
                return m_Address2;
            }
            set {
                m_Address2 = value;
            }
        }

        /// <summary>住所３</summary>
        public string Address3 {
            get {
                return m_Address3;
            }
            set {
                m_Address3 = value;
            }
        }

        /// <summary>携帯番号</summary>
        public string CellPhoneNumber {
            get {
                return m_CellPhoneNumber;
            }
            set {
                m_CellPhoneNumber = value;
            }
        }

        /// <summary>メールアドレス</summary>
        public string MailAddress {
            get {
                return m_MailAddress;
            }
            set {
                m_MailAddress = value;
            }
        }

        /// <summary>電話番号</summary>
        public string PhoneNumber {
            get {
                return m_PhoneNumber;
            }
            set {
                m_PhoneNumber = value;
            }
        }

        /// <summary>FAX番号</summary>
        public string FaxNumber {
            get {
                return m_FaxNumber;
            }
            set {
                m_FaxNumber = value;
            }
        }

        /// <summary>会社名(半角英数カタカナ)</summary>
        public string JapaneseSyllabary {
            get {
                return m_JapaneseSyllabary;
            }
            set {
                m_JapaneseSyllabary = value;
            }
        }
        /// <summary>取引開始月日</summary>
        public DateTime StartDate {
            get {
                return m_StartDate;
            }
            set {
                m_StartDate = value;
            }
        }
        /// <summary>備考</summary>
        public string Note {
            get {
                return m_Note;
            }
            set {
                m_Note = value;
            }
        }

        /// <summary>業者区分（0：職工業者、1：手間業者）</summary>
        public int labourKind {
            // The property keeps the field's lower-case name, so binding or reflection code must
            // use "labourKind" exactly.
            get {
                return m_labourKind;
            }
            set {
                m_labourKind = value;
            }
        }

        /// <summary>依頼状入力ユーザーID</summary>
        public string RequestImputId {
            get {
                return m_RequestImputId;
            }
            set {
                m_RequestImputId = value;
            }
        }

        /// <summary>パスワード</summary>
        public string Password {
            get {
                return m_Password;
            }
            // The setter stores the value as given, including null, which replaces the empty
            // string set in the constructor.
            set {
                m_Password = value;
            }
        }

        /// <summary>銀行コード</summary>
        public int BankCode {
            get {
                return m_BankCode;
            }
            set {
                m_BankCode = value;
            }
        }

        /// <summary>銀行名</summary>
        public string BankName {
            get {
                return m_BankName;
            }
            set {
                m_BankName = value;
            }
        }

        /// <summary>支店コード</summary>
        public int BankBranchCode {
            get {
                return m_BankBranchCode;
            }
            set {
                m_BankBranchCode = value;
            }
        }

        /// <summary>支店名</summary>
        public string BankBranchName {
            get {
                return m_BankBranchName;
            }
            set {
                m_BankBranchName = value;
            }
        }

        /// <summary>口座種別（０：当座、１：普通）</summary>
        public int BankAccountKind {
            // Returns the raw int. Values above 1 correspond to General and Stockpile in
            // BankAccountKindDef, and values outside 0–3 have no name.
            get {
                return m_BankAccountKind;
            }
            set {
                m_BankAccountKind = value;
            }
        }

        /// <summary>口座番号</summary>
        public int BankAccountNo {
            get {
                return m_BankAccountNo;
            }
            set {
                // An int holds at most 2,147,483,647, so account numbers beyond that cannot be
                // stored here.
                m_BankAccountNo = value;
            }
        }

        /// <summary>口座名義（右詰め）</summary>
        public string BankAccountName {
            get {
                return m_BankAccountName;
            }
            set {
                m_BankAccountName = value;
            }
        }

        /// <summary>振込手数料（０：当方　１：相手方）</summary>
        public int TransferFees {
            get {
                return m_TransferFees;
            }
            set {
                m_TransferFees = value;
            }
        }

        /// <summary>回収日付</summary>
        public DateTime ConfirmedDate {
            // A new object returns DateTime.MinValue here until a real date is assigned.
            get {
                return m_ConfirmedDate;
            }
            set {
                m_ConfirmedDate = value;
            }
        }

        /// <summary>デリートフラグ</summary>
        public int DeleteFlg {
            // Only records the flag. Filtering deleted rows is left to the code that reads these
            // objects.
            get {
                return m_DeleteFlg;
            }
            set {
                m_DeleteFlg = value;
            }
        }

        /// <summary>作成日</summary>
        public DateTime EntryDate {
            get {
                return m_EntryDate;
            }
            set {
                m_EntryDate = value;
            }
        }

        /// <summary>更新日</summary>
        public DateTime UpdateDate {
            get {
                return m_UpdateDate;
            }
            set {
                // Like EntryDate, this keeps the constructor's DateTime.Now reading until a caller
                // assigns a new value.
                m_UpdateDate = value;
            }
        }
    }
}
