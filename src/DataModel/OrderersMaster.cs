/*
 * Holds one row of the orderer master as a mutable object: classification ints, name, address and
 * contact strings, a staff code, a delete flag and creation and update stamps, each behind a plain
 * get/set property with no checks. String fields start as string.Empty and both dates as
 * DateTime.Now through their declarations, so a new instance has no null strings until a caller
 * assigns one. CorporateStatusPointDef gives names to the values of CorporateStatusPoint, which is
 * stored as an int.
 */
using System;

namespace ProcessManagement.DataModel {
    /// <summary>発注者マスター</summary>
    public class OrderersMaster {



        /// <summary>法人/人の区分</summary>
        public enum CorporateStatusPointDef {
            /// <summary>なし</summary>
            None = 0,
            /// <summary>法人 前</summary>
            Front = 1,
            /// <summary>法人 後ろ</summary>
            Rear = 2
        }

        /// <summary>
        /// The category and the code are independent ints; the class does not enforce a range or
        /// uniqueness for either.
        /// </summary>
        private int m_OrderCotegory;//発注者区分
        private int m_OrderersCode;//発注者コード
        private int m_DisplayOrder;//表示順
        private int m_OrderFlg;//元請区分
        /// <summary>
        /// Together with CorporateStatusPoint, this holds a corporate-status word and the side of
        /// the name it belongs on (Front or Rear). The class only stores the two values and builds
        /// no combined display name from them.
        /// </summary>
        private string m_CorporateStatusName = string.Empty;//法人区分文字
        private int m_CorporateStatusPoint;//法人区分（０：なし　１：法人 前　２：法人 後ろ）
        private string m_OrderersName1 = string.Empty;//発注者名
        private string m_OrderersName2 = string.Empty;//発注者名２
        private string m_DepartmentName = string.Empty;//部署名
        private string m_ChargePersonName = string.Empty;//担当者名
        private string m_ZipCode = string.Empty;//郵便番号
        private string m_Address1 = string.Empty;//住所１
        private string m_Address2 = string.Empty;//住所２
        private string m_Address3 = string.Empty;//住所３
        private string m_PhoneNumber = string.Empty;//電話番号
        private string m_FaxNumber = string.Empty;//FAX番号
        private string m_MailAddress = string.Empty;//メールアドレス
        private string m_note = string.Empty;//備考
        private int m_PersonCode;//プロパ担当者
        /// <summary>
        /// An int with no named values. Setting it only records the flag on this object and removes
        /// nothing.
        /// </summary>
        private int m_DeleteFlg;//デリートフラグ
        /// <summary>
        /// Both stamps read DateTime.Now in local time when the object is built. Loading code must
        /// overwrite them, or a stored row shows the load time.
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;//作成日
        private DateTime m_UpdateDate = DateTime.Now;//更新日

        /// <summary>発注区分</summary>
        public int OrderCotegory {
            get {
                return m_OrderCotegory;
            }
            set {
                m_OrderCotegory = value;
            }
        }
        /// <summary>発注者コード</summary>
        public int OrderersCode {
            get {
                return m_OrderersCode;
            }
            set {
                m_OrderersCode = value;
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

        /// <summary>元請区分 0:発注先 1:元請</summary>
        public int OrderFlg {
            get {
                return m_OrderFlg;
            }
            set {
                m_OrderFlg = value;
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
            // Any int is accepted. Casting a value outside 0–2 to CorporateStatusPointDef gives an
            // unnamed enum value rather than an error.
            get {
                return m_CorporateStatusPoint;
            }
            set {
                m_CorporateStatusPoint = value;
            }
        }

        /// <summary>発注者名</summary>
        public string OrderersName1 {
            get {
                return m_OrderersName1;
            }
            set {
                // Setters store null as given, so the string.Empty default holds only until a
                // caller assigns null.
                m_OrderersName1 = value;
            }
        }

        /// <summary>発注者名２</summary>
        public string OrderersName2 {
            get {
                return m_OrderersName2;
            }
            set {
                m_OrderersName2 = value;
            }
        }

        /// <summary>部署名</summary>
        public string DepartmentName {
            get {
                return m_DepartmentName;
            }
            set {
                m_DepartmentName = value;
            }
        }

        /// <summary>担当者名</summary>
        public string ChargePersonName {
            get {
                return m_ChargePersonName;
            }
            set {
                m_ChargePersonName = value;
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

        /// <summary>メールアドレス</summary>
        public string MailAddress {
            get {
                return m_MailAddress;
            }
            set {
                m_MailAddress = value;
            }
        }

        /// <summary>備考</summary>
        public string Note {
            get {
                return m_note;
            }
            set {
                m_note = value;
            }
        }

        /// <summary>プロパ担当者</summary>
        public int PersonCode {
            get {
                return m_PersonCode;
            }
            set {
                m_PersonCode = value;
            }
        }

        /// <summary>
        /// デリートフラグ
        /// </summary>
        public int DeleteFlg {
            get {
                return m_DeleteFlg;
            }
            set {
                m_DeleteFlg = value;
            }
        }

        /// <summary>
        /// 作成日
        /// </summary>
        public DateTime EntryDate {
            get {
                return m_EntryDate;
            }
            set {
                m_EntryDate = value;
            }
        }

        /// <summary>
        /// 更新日
        /// </summary>
        public DateTime UpdateDate {
            get {
                return m_UpdateDate;
            }
            set {
                // Nothing in the class refreshes this stamp when other properties change, so the
                // caller sets it before saving.
                m_UpdateDate = value;
            }
        }
    }
}
