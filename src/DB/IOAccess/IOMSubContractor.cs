/*
 * Moves rows of the SubContractorMaster table to and from SubContractorMaster objects by building
 * SQL text at run time and running it through the inherited ExecuteReader and ExecuteNonQuery. The
 * TableColumn enum sets the column order. CreateSelectSQL and both INSERT column lists walk it,
 * the INSERT value lists and Reader2Struct's array indices follow the same positions, and
 * UpdateFeild matches its field number against the enum's integer values. Reads run
 * CreateSelectSQL plus a caller clause, then ExecuteReader, then Reader2Struct once per row.
 * Writes embed values as literals, with text passed through EscapeSqlValue. Every public method
 * catches exceptions, logs them with the SQL built so far, and reports failure through its return
 * value instead of throwing.
 */
#region 使用するクラスの宣言
using System;
using System.Text;
using System.Collections;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using ProcessManagement.DB.Core;
using System.Collections.Generic;
#endregion

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// このクラスはMaster.明細業者マスタのCRUD用クラスです
    /// </summary>
    public class IOMSubContractor : MySqlProcess
    {
        /// <summary>ロガー</summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// テーブルカラム列挙
        /// </summary>
        public enum TableColumn : int
        {
            /// <summary>
            /// Implicit values run from 0 to 36 in declaration order, and Enum.GetValues returns
            /// them in that ascending order. That order fixes the SELECT and INSERT column order
            /// and must match the indices in Reader2Struct and the value order in both InsertAction
            /// overloads. Adding, removing or moving a member means changing all of these together,
            /// and each member name is used verbatim as a column name.
            /// </summary>
            CompanyCode,                 //会社コード
            DisplayOrder,                //表示順
            CorporateStatusName,         //法人格名
            CorporateStatusPoint,        //法人格前後
            CompanyName,                 //会社名
            CompanyNameKana,             //会社名カナ
            CEOPositionName,             //役職名
            CEOName,                     //代表者名
            CEONameKana,                 //代表者名カナ
            ContactPersonName,           //担当者名
            ContactPersonNameKana,       //担当者名カナ
            ZipCode,                     //郵便番号 
            Address1,                    //住所1
            Address2,                    //住所2
            Address3,                    //住所3
            CellPhoneNumber,             //携帯番号
            MailAddress,                 //メールアドレス
            PhoneNumber,                 //電話番号
            FaxNumber,                   //FAX番号
            JapaneseSyllabary,           //五十音
            StartDate,                   //開始日
            Note,                        //備考
            labourKind,                  //労働者種別
            RequestImputId,              //入力者
            Password,                    //パスワード
            BankCode,                    //銀行コード
            BankName,                    //銀行名
            BankBranchCode,              //支店コード
            BankBranchName,              //支店名
            BankAccountKind,             //口座種別
            BankAccountNo,               //口座番号
            BankAccountName,             //口座名義
            TransferFees,                //振込手数料
            ConfirmedDate,               //確定日時
            DeleteFlg,                   //削除フラグ
            EntryDate,                   //登録日時
            UpdateDate                   //更新日時
        };

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public IOMSubContractor()
            : base(DBCommon.Instance.DBConnectString)
        {

        }

        #endregion

        #region private メソッド

        /// <summary>
        /// SELECT文字列作成メソッド
        /// </summary>
        /// <returns>string SELECT文字列</returns>
        private string CreateSelectSQL()
        {
            // Builds a SELECT over every TableColumn member, such as "SELECT CompanyCode,
            // DisplayOrder, ... FROM SubContractorMaster", with no WHERE, so callers add their own
            // clause.
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT");

            bool blnFirst = true;
            string strColmnName = string.Empty;

            // Walks the members in ascending value order, so the selected columns line up with the
            // indices Reader2Struct reads.
            foreach (TableColumn wrkEnum in Enum.GetValues(typeof(TableColumn)))
            {
                strColmnName = wrkEnum.ToString();

                // The comma goes before every column except the first, so there is never a
                // trailing comma to remove.
                if (!blnFirst)
                {
                    strSQL.Append(",");
                }

                // The three timestamp columns come back as year/month/day hour:minute:second text,
                // which Reader2Struct turns back into DateTime with DateTime.Parse. The result
                // column is labelled with the DATE_FORMAT expression, but rows are read by
                // position, so the label is never used.
                if ((strColmnName.Equals("ConfirmedDate"))
                     || (strColmnName.Equals("EntryDate"))
                     || (strColmnName.Equals("UpdateDate")))
                {
                    strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", strColmnName);
                }
                else if ((strColmnName.Equals("StartDate")))
                {
                    // StartDate is formatted as a date only, so the DateTime that Reader2Struct
                    // parses from it always has a midnight time part.
                    strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d')", strColmnName);
                }
                else
                {
                    strSQL.AppendFormat(" {0}", strColmnName);
                }

                blnFirst = false;
            }

            // No space follows the table name, so any clause a caller appends must begin with its
            // own space, as CreatePrimarykeyString's output does.
            strSQL.Append(" FROM SubContractorMaster");

            return strSQL.ToString();
        }

        /// <summary>
        /// SQL文字列リテラル用エスケープ
        /// </summary>
        /// <returns>string エスケープ済み文字列</returns>
        private static string EscapeSqlValue(object value)
        {
            // A null value becomes empty text, so a null text property is written as '' and not as
            // SQL NULL.
            if (value == null)
            {
                return string.Empty;
            }
            // Converts the value with ToString and escapes quote and backslash characters with the
            // MySQL connector helper, so the text can sit inside the single quotes that every
            // caller wraps around it.
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value.ToString());
        }

        #endregion

        #region public メソッド

        /// <summary>
        /// 明細業者マスタのSELECTメソッド
        /// </summary>
        /// <returns>true or false</returns>
        public bool SelectAction(string AddSQLString, ref List<SubContractorMaster> data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            ArrayList objwrk = new ArrayList();

            try
            {
                // For example, passing CreatePrimarykeyString(5) gives "SELECT ... FROM
                // SubContractorMaster Where CompanyCode = 5".
                strSQL.Append(CreateSelectSQL());
                strSQL.Append(AddSQLString);

                // ExecuteReader fills objwrk with one object[] per row, and its false result is
                // passed straight back with data untouched.
                if (!ExecuteReader(strSQL.ToString(), ref objwrk, bConnect))
                {
                    return false;
                }

                // Rows are appended to the caller's list without clearing it first, so data must
                // not be null and any earlier entries stay. A query with no rows still returns
                // true and leaves the list unchanged.
                foreach (object[] objData in objwrk)
                {
                    SubContractorMaster dataModel = new SubContractorMaster();
                    // Each row gets a new SubContractorMaster filled by column position.
                    Reader2Struct(objData, ref dataModel);
                    data.Add(dataModel);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Rows added before an exception stay in the caller's list even though false is
                // returned.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 明細業者マスタのSELECTメソッド
        /// </summary>
        /// <returns>true or false</returns>
        public bool SelectAction(string AddSQLString, ref SubContractorMaster data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            ArrayList objwrk = new ArrayList();

            try
            {
                strSQL.Append(CreateSelectSQL());
                strSQL.Append(AddSQLString);

                // A failed query and a query with no matching row both return false, so callers
                // cannot tell them apart by the result.
                if (!ExecuteReader(strSQL.ToString(), ref objwrk, bConnect))
                {
                    return false;
                }

                // With no rows, data is left exactly as passed in.
                if (objwrk.Count == 0)
                {
                    return false;
                }

                // Only the first row is copied and the loop breaks at once. If the clause matches
                // several rows, the others are ignored, and which one comes first depends on the
                // order the server returns them.
                foreach (object[] objData in objwrk)
                {
                    Reader2Struct(objData, ref data);
                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 明細業者マスタのINSERTメソッド
        /// </summary>
        /// <returns>true or false</returns>
        public bool InsertAction(SubContractorMaster data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                bool blnFirst = true;
                // The column list comes from the enum, and the values below must follow the same
                // order, one per member.
                strSQL.Append("INSERT INTO SubContractorMaster");
                strSQL.Append(" (");

                foreach (TableColumn wrkEnum in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!blnFirst)
                    {
                        strSQL.Append(", ");
                    }
                    strSQL.Append(wrkEnum.ToString());
                    blnFirst = false;
                }

                strSQL.Append(") VALUES (");
                // Numeric properties are written unquoted in their ToString form, while text
                // properties are quoted and escaped.
                strSQL.AppendFormat("  {0}", data.CompanyCode);
                strSQL.AppendFormat(", {0}", data.DisplayOrder);
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.CorporateStatusName));
                strSQL.AppendFormat(", {0}", data.CorporateStatusPoint);
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.CompanyName));
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.CompanyNameKana));
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.CEOPositionName));
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.CEOName));
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.CEONameKana));
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.ContactPersonName));
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.ContactPersonNameKana));
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.ZipCode));
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.Address1));
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.Address2));
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.Address3));
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.CellPhoneNumber));
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.MailAddress));
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.PhoneNumber));
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.FaxNumber));
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.JapaneseSyllabary));
                // ToShortDateString follows the current culture, so its output must read as
                // year/month/day with slashes to match the STR_TO_DATE pattern.
                strSQL.AppendFormat(",STR_TO_DATE('{0}','%Y/%m/%d')", data.StartDate.ToShortDateString());
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.Note));
                strSQL.AppendFormat(", {0} ", data.labourKind);
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.RequestImputId));
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.Password));
                strSQL.AppendFormat(", {0} ", data.BankCode);
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.BankName));
                strSQL.AppendFormat(", {0} ", data.BankBranchCode);
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.BankBranchName));
                strSQL.AppendFormat(", {0} ", data.BankAccountKind);
                strSQL.AppendFormat(", {0} ", data.BankAccountNo);
                strSQL.AppendFormat(",'{0}'", EscapeSqlValue(data.BankAccountName));
                strSQL.AppendFormat(", {0} ", data.TransferFees);
                // The three timestamps are formatted by DateTime's default ToString under the
                // current culture, which must produce the year/month/day hour:minute:second layout
                // this pattern expects.
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.ConfirmedDate);
                // DeleteFlg is written as a bare number.
                strSQL.AppendFormat(", {0} ", data.DeleteFlg.ToString());
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                strSQL.Append(")");

                // A false result from ExecuteNonQuery is passed straight back, with no logging
                // here.
                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 明細業者マスタのINSERTメソッド
        /// </summary>
        /// <returns>true or false</returns>
        public bool InsertAction(List<SubContractorMaster> data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                bool blnFirst = true;
                // Inserts every list item in one INSERT statement, so a single ExecuteNonQuery
                // call carries all the rows.
                strSQL.Append("INSERT INTO SubContractorMaster");
                strSQL.Append(" (");

                foreach (TableColumn wrkEnum in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!blnFirst)
                    {
                        strSQL.Append(", ");
                    }
                    strSQL.Append(wrkEnum.ToString());
                    blnFirst = false;
                }

                // The column list matches the single-row overload, and each item then adds one
                // parenthesised tuple.
                strSQL.Append(") VALUES");

                bool blnValuesFirst = true;
                foreach (SubContractorMaster wrk in data)
                {
                    // The first tuple opens with " (" and later ones with ", (". Two items
                    // therefore give "VALUES ( ...), ( ...)".
                    if (blnValuesFirst)
                    {
                        strSQL.Append(" (");
                    }
                    else
                    {
                        strSQL.Append(", (");
                    }

                    // The values follow the same order and quoting rules as the single-row
                    // InsertAction, and both must change together with TableColumn.
                    strSQL.AppendFormat("  {0}", wrk.CompanyCode);
                    strSQL.AppendFormat(", {0}", wrk.DisplayOrder);
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.CorporateStatusName));
                    strSQL.AppendFormat(", {0}", wrk.CorporateStatusPoint);
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.CompanyName));
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.CompanyNameKana));
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.CEOPositionName));
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.CEOName));
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.CEONameKana));
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.ContactPersonName));
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.ContactPersonNameKana));
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.ZipCode));
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.Address1));
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.Address2));
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.Address3));
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.CellPhoneNumber));
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.MailAddress));
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.PhoneNumber));
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.FaxNumber));
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.JapaneseSyllabary));
                    strSQL.AppendFormat(",STR_TO_DATE('{0}','%Y/%m/%d')", wrk.StartDate.ToShortDateString());
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.Note));
                    strSQL.AppendFormat(", {0} ", wrk.labourKind.ToString());
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.RequestImputId));
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.Password));
                    strSQL.AppendFormat(", {0} ", wrk.BankCode);
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.BankName));
                    strSQL.AppendFormat(", {0} ", wrk.BankBranchCode);
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.BankBranchName));
                    strSQL.AppendFormat(", {0} ", wrk.BankAccountKind);
                    strSQL.AppendFormat(", {0} ", wrk.BankAccountNo);
                    strSQL.AppendFormat(",'{0}'", EscapeSqlValue(wrk.BankAccountName));
                    strSQL.AppendFormat(", {0} ", wrk.TransferFees);
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.ConfirmedDate);
                    strSQL.AppendFormat(", {0} ", wrk.DeleteFlg.ToString());
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.EntryDate);
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.UpdateDate);
                    strSQL.Append(")");

                    // Cleared after the first item so every later tuple is preceded by a comma.
                    blnValuesFirst = false;
                }

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 明細業者マスタのUPDATEメソッド
        /// </summary>
        /// <returns>true or false</returns>
        public bool UpdateAction(string AddSQLString, SubContractorMaster data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // Sets every column except EntryDate, so the stored creation timestamp keeps its
                // value.
                strSQL.Append("UPDATE SubContractorMaster");
                strSQL.Append(" SET");
                // CompanyCode is set from data while the caller's clause picks the row, so a
                // clause naming code 5 with data.CompanyCode 7 moves that row to code 7.
                strSQL.AppendFormat(" CompanyCode = {0}", data.CompanyCode);
                strSQL.AppendFormat(", DisplayOrder = {0}", data.DisplayOrder);
                strSQL.AppendFormat(", CorporateStatusName = '{0}'", EscapeSqlValue(data.CorporateStatusName));
                strSQL.AppendFormat(", CorporateStatusPoint = {0}", data.CorporateStatusPoint);
                strSQL.AppendFormat(", CompanyName = '{0}'", EscapeSqlValue(data.CompanyName));
                strSQL.AppendFormat(", CompanyNameKana = '{0}'", EscapeSqlValue(data.CompanyNameKana));
                strSQL.AppendFormat(", CEOPositionName = '{0}'", EscapeSqlValue(data.CEOPositionName));
                strSQL.AppendFormat(", CEOName = '{0}'", EscapeSqlValue(data.CEOName));
                strSQL.AppendFormat(", CEONameKana = '{0}'", EscapeSqlValue(data.CEONameKana));
                strSQL.AppendFormat(", ContactPersonName = '{0}'", EscapeSqlValue(data.ContactPersonName));
                strSQL.AppendFormat(", ContactPersonNameKana = '{0}'", EscapeSqlValue(data.ContactPersonNameKana));
                strSQL.AppendFormat(", ZipCode = '{0}'", EscapeSqlValue(data.ZipCode));
                strSQL.AppendFormat(", Address1 = '{0}'", EscapeSqlValue(data.Address1));
                strSQL.AppendFormat(", Address2 = '{0}'", EscapeSqlValue(data.Address2));
                strSQL.AppendFormat(", Address3 = '{0}'", EscapeSqlValue(data.Address3));
                strSQL.AppendFormat(", CellPhoneNumber = '{0}'", EscapeSqlValue(data.CellPhoneNumber));
                strSQL.AppendFormat(", MailAddress = '{0}'", EscapeSqlValue(data.MailAddress));
                strSQL.AppendFormat(", PhoneNumber = '{0}'", EscapeSqlValue(data.PhoneNumber));
                strSQL.AppendFormat(", FaxNumber = '{0}'", EscapeSqlValue(data.FaxNumber));
                strSQL.AppendFormat(", JapaneseSyllabary = '{0}'", EscapeSqlValue(data.JapaneseSyllabary));
                strSQL.AppendFormat(", StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.StartDate.ToShortDateString());
                strSQL.AppendFormat(", Note = '{0}'", EscapeSqlValue(data.Note));
                strSQL.AppendFormat(", labourKind = {0}", data.labourKind);
                strSQL.AppendFormat(", RequestImputId = '{0}'", EscapeSqlValue(data.RequestImputId));
                strSQL.AppendFormat(", Password = '{0}'", EscapeSqlValue(data.Password));
                strSQL.AppendFormat(", BankCode = {0} ", data.BankCode);
                strSQL.AppendFormat(", BankName = '{0}'", EscapeSqlValue(data.BankName));
                strSQL.AppendFormat(", BankBranchCode = {0} ", data.BankBranchCode);
                strSQL.AppendFormat(", BankBranchName = '{0}'", EscapeSqlValue(data.BankBranchName));
                strSQL.AppendFormat(", BankAccountKind = {0} ", data.BankAccountKind);
                strSQL.AppendFormat(", BankAccountNo = {0} ", data.BankAccountNo);
                strSQL.AppendFormat(", BankAccountName = '{0}'", EscapeSqlValue(data.BankAccountName));
                strSQL.AppendFormat(", TransferFees = {0} ", data.TransferFees);
                // ConfirmedDate and UpdateDate take the server's NOW(), and the values in
                // data.ConfirmedDate and data.UpdateDate are not used.
                strSQL.Append(", ConfirmedDate = NOW()");
                strSQL.AppendFormat(", DeleteFlg = {0}", data.DeleteFlg);
                strSQL.Append(", UpdateDate = NOW()");
                // The caller's clause, usually CreatePrimarykeyString(code), must start with a
                // space. An empty clause leaves the statement with no WHERE, so it applies to
                // every row.
                strSQL.Append(AddSQLString);

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 明細業者マスタのDELETEメソッド
        /// </summary>
        /// <returns>true or false</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // For example, " Where CompanyCode = 5" gives "DELETE FROM SubContractorMaster
                // Where CompanyCode = 5". An empty clause removes every row in the table.
                strSQL.AppendFormat("{0}{1}", "DELETE FROM SubContractorMaster", AddSQLString);

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 明細業者マスタのUPDATEメソッド
        /// </summary>
        /// <returns>true or false</returns>
        public bool UpdateFeild(int CompanyCode, int FeildNo, object value, bool bConnect = true)
        {
            // Changes one column, plus UpdateDate, on the row whose CompanyCode equals the first
            // parameter.
            StringBuilder strSQL = new StringBuilder();

            try
            {
                strSQL.Append("UPDATE SubContractorMaster");
                strSQL.Append(" SET");

                // FeildNo is compared with TableColumn's integer values: 0 is CompanyCode, 4 is
                // CompanyName and 20 is StartDate.
                switch (FeildNo)
                {
                    case (int)TableColumn.CompanyCode:
                        // (int)value unboxes, so value must be a boxed int. A long, a short or a
                        // numeric string throws InvalidCastException, which the catch below logs
                        // before returning false.
                        strSQL.AppendFormat(" CompanyCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.DisplayOrder:
                        strSQL.AppendFormat(" DisplayOrder = {0}", ((int)value).ToString());
                        break;

                    // Text columns accept any object through EscapeSqlValue, and a null value is
                    // written as ''.
                    case (int)TableColumn.CorporateStatusName:
                        strSQL.AppendFormat(" CorporateStatusName = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.CorporateStatusPoint:
                        strSQL.AppendFormat(" CorporateStatusPoint = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.CompanyName:
                        strSQL.AppendFormat(" CompanyName = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.CompanyNameKana:
                        strSQL.AppendFormat(" CompanyNameKana = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.CEOPositionName:
                        strSQL.AppendFormat(" CEOPositionName = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.CEOName:
                        strSQL.AppendFormat(" CEOName = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.CEONameKana:
                        strSQL.AppendFormat(" CEONameKana = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.ContactPersonName:
                        strSQL.AppendFormat(" ContactPersonName = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.ContactPersonNameKana:
                        strSQL.AppendFormat(" ContactPersonNameKana = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.ZipCode:
                        strSQL.AppendFormat(" ZipCode = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.Address1:
                        strSQL.AppendFormat(" Address1 = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.Address2:
                        strSQL.AppendFormat(" Address2 = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.Address3:
                        strSQL.AppendFormat(" Address3 = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.CellPhoneNumber:
                        strSQL.AppendFormat(" CellPhoneNumber = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.MailAddress:
                        strSQL.AppendFormat(" MailAddress = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.PhoneNumber:
                        strSQL.AppendFormat(" PhoneNumber = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.FaxNumber:
                        strSQL.AppendFormat(" FaxNumber = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.JapaneseSyllabary:
                        strSQL.AppendFormat(" JapaneseSyllabary = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.StartDate:
                        // StartDate requires a boxed DateTime, whose culture-dependent short date
                        // must read as year/month/day with slashes.
                        strSQL.AppendFormat(" StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.Note:
                        strSQL.AppendFormat(" Note = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.labourKind:
                        strSQL.AppendFormat(" labourKind = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.RequestImputId:
                        strSQL.AppendFormat(" RequestImputId = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.Password:
                        strSQL.AppendFormat(" Password = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.BankCode:
                        strSQL.AppendFormat(" BankCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.BankName:
                        strSQL.AppendFormat(" BankName = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.BankBranchCode:
                        strSQL.AppendFormat(" BankBranchCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.BankBranchName:
                        strSQL.AppendFormat(" BankBranchName = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.BankAccountKind:
                        strSQL.AppendFormat(" BankAccountKind = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.BankAccountNo:
                        strSQL.AppendFormat(" BankAccountNo = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.BankAccountName:
                        strSQL.AppendFormat(" BankAccountName = '{0}'", EscapeSqlValue(value));
                        break;
                    case (int)TableColumn.TransferFees:
                        strSQL.AppendFormat(" TransferFees = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.DeleteFlg:
                        strSQL.AppendFormat(" DeleteFlg = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.ConfirmedDate:
                        // Uses DateTime's default ToString under the current culture, which must
                        // match the date-and-time pattern for STR_TO_DATE to read it.
                        strSQL.AppendFormat(" ConfirmedDate = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", ((DateTime)value).ToString());
                        break;
                    default:
                        break;
                }

                // UpdateDate is refreshed on every call, whichever column was chosen.
                strSQL.Append(", UpdateDate = NOW()");
                // The row is chosen by the CompanyCode parameter, not by value. UpdateFeild(5, 0,
                // 7) gives "UPDATE SubContractorMaster SET CompanyCode = 7, UpdateDate = NOW()
                // Where CompanyCode = 5".
                strSQL.Append(CreatePrimarykeyString(CompanyCode));

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// オブジェクト配列→構造体にデータを転送
        /// </summary>
        /// <param name="objwrk">配列に格納されたオブジェクトデータ</param>
        public void Reader2Struct(object[] objwrk, ref SubContractorMaster wrk)
        {
            try
            {
                // Indices 0 to 36 are the TableColumn positions in CreateSelectSQL's column list.
                // Every field is read through its ToString form, and numeric ones go through
                // int.Parse.
                wrk.CompanyCode = int.Parse(objwrk[0].ToString());
                wrk.DisplayOrder = int.Parse(objwrk[1].ToString());
                wrk.CorporateStatusName = objwrk[2].ToString();
                wrk.CorporateStatusPoint = int.Parse(objwrk[3].ToString());
                wrk.CompanyName = objwrk[4].ToString();
                wrk.CompanyNameKana = objwrk[5].ToString();
                wrk.CEOPositionName = objwrk[6].ToString();
                wrk.CEOName = objwrk[7].ToString();
                wrk.CEONameKana = objwrk[8].ToString();
                wrk.ContactPersonName = objwrk[9].ToString();
                wrk.ContactPersonNameKana = objwrk[10].ToString();
                wrk.ZipCode = objwrk[11].ToString();
                wrk.Address1 = objwrk[12].ToString();
                wrk.Address2 = objwrk[13].ToString();
                wrk.Address3 = objwrk[14].ToString();
                wrk.CellPhoneNumber = objwrk[15].ToString();
                wrk.MailAddress = objwrk[16].ToString();
                wrk.PhoneNumber = objwrk[17].ToString();
                wrk.FaxNumber = objwrk[18].ToString();
                wrk.JapaneseSyllabary = objwrk[19].ToString();
                // StartDate arrives as the year/month/day text made by DATE_FORMAT, and
                // DateTime.Parse reads it under the current culture.
                wrk.StartDate = DateTime.Parse(objwrk[20].ToString());
                wrk.Note = objwrk[21].ToString();
                wrk.labourKind = int.Parse(objwrk[22].ToString());
                wrk.RequestImputId = objwrk[23].ToString();
                wrk.Password = objwrk[24].ToString();
                wrk.BankCode = int.Parse(objwrk[25].ToString());
                wrk.BankName = objwrk[26].ToString();
                wrk.BankBranchCode = int.Parse(objwrk[27].ToString());
                wrk.BankBranchName = objwrk[28].ToString();
                wrk.BankAccountKind = int.Parse(objwrk[29].ToString());
                wrk.BankAccountNo = int.Parse(objwrk[30].ToString());
                wrk.BankAccountName = objwrk[31].ToString();
                wrk.TransferFees = int.Parse(objwrk[32].ToString());
                // Indices 33, 35 and 36 hold the date-and-time text for ConfirmedDate, EntryDate
                // and UpdateDate.
                wrk.ConfirmedDate = DateTime.Parse(objwrk[33].ToString());
                wrk.DeleteFlg = int.Parse(objwrk[34].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[35].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[36].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown. Fields before the failing index keep their
                // new values, later ones keep what they already held, and the calling SelectAction
                // still counts the row as read.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }

            return;
        }

        /// <summary>
        /// 明細業者マスタの最大会社コード数取得
        /// </summary>
        /// <returns>最大会社コード</returns>
        public int SelectMaxCompanyCodeCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            ArrayList alRecords = new ArrayList();
            int result = 0;

            try
            {
                // IFNULL turns the NULL that MAX gives over no rows into 0. Stored codes 1, 3 and
                // 8 give 8, and an empty table gives 0.
                strSQL.Append("SELECT IFNULL(MAX(CompanyCode), 0) FROM SubContractorMaster");
                // The caller's clause is appended directly, so it must start with a space.
                strSQL.Append(AddSQLString);

                // A failed query returns 0, the same value as an empty table.
                if (!ExecuteReader(strSQL.ToString(), ref alRecords, bConnect))
                {
                    return result;
                }

                // The aggregate yields a single row. If the caller's clause adds grouping, the
                // loop keeps the value from the last row.
                foreach (object[] objData in alRecords)
                {
                    if (objData[0].ToString().Equals("null"))
                    {
                        result = 0;
                    }
                    else
                    {
                        result = int.Parse(objData[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, result still holds 0 or the last value parsed, and that
                // value is returned.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
            }

            return result;
        }

        /// <summary>
        /// 明細業者マスタの最大表示順数取得
        /// </summary>
        /// <returns>最大表示順</returns>
        public int SelectMaxDisplayOrderCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            ArrayList alRecords = new ArrayList();
            int result = 0;

            try
            {
                // Same steps as SelectMaxCompanyCodeCount applied to DisplayOrder. Display orders
                // 2, 5 and 9 give 9, and no matching rows, a failed query or an exception all give
                // 0.
                strSQL.Append("SELECT IFNULL(MAX(DisplayOrder), 0) FROM SubContractorMaster");
                strSQL.Append(AddSQLString);

                if (!ExecuteReader(strSQL.ToString(), ref alRecords, bConnect))
                {
                    return result;
                }

                foreach (object[] objData in alRecords)
                {
                    if (objData[0].ToString().Equals("null"))
                    {
                        result = 0;
                    }
                    else
                    {
                        result = int.Parse(objData[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
            }

            return result;
        }

        /// <summary>
        /// プライマリをキーにしたWHERE句生成
        /// </summary>
        /// <returns>WHERE句文字列</returns>
        public string CreatePrimarykeyString(int CompanyCode)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // The leading space lets the result be appended straight after a table name or SET
                // list. CompanyCode 12 gives " Where CompanyCode = 12", which UpdateFeild uses and
                // which callers can pass as AddSQLString.
                strSQL.AppendFormat(" Where CompanyCode = {0}", CompanyCode);

                return strSQL.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return string.Empty;
            }
        }

        #endregion
    }
}
