/*
 * Reads and writes rows of the QualificationMaster table by building SQL text and running it
 * through the MySqlProcess base class. The NameColumn enum sets both the column list and its
 * order. CreateSelectSQL and the INSERT headers walk the enum, and Reader2Struct indexes each
 * result row by the enum ordinal, so all three agree only while the enum matches the table. Every
 * database method catches exceptions, logs the SQL built so far, and reports failure as false or 0
 * instead of throwing. Filters arrive as raw SQL fragments, usually from CreatePrimarykeyString,
 * and are appended after the table name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    public class IOMQualificationMaster : MySqlProcess
    {
        // ロガーの取得
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // カラム
        public enum NameColumn
        {
            /// <summary>
            /// Member order is the SELECT and INSERT column order and the index into each result
            /// row, so DCode is index 0 and UpdateDate is index 6. The first five ordinals also
            /// match UpdateFeild's FeildNo, so reordering a member shifts every one of these.
            /// </summary>
            DCode,
            QCode,
            Qualification,
            DisplayOrder,
            DeleteFlg,
            EntryDate,
            UpdateDate
        };

        public IOMQualificationMaster() : base(DBCommon.Instance.DBConnectString) { }

        /// <summary>
        /// 検索SQL文文字列作成
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL()
        {
            // For this enum the result is "SELECT DCode, QCode, Qualification, DisplayOrder,
            // DeleteFlg, DATE_FORMAT(EntryDate, …), DATE_FORMAT(UpdateDate, …) FROM
            // QualificationMaster", with no WHERE clause.
            var SQLString = new StringBuilder();

            SQLString.Append("SELECT");


            var bFirst = true;
            var sMojiwork = string.Empty;
            foreach (NameColumn enwork in Enum.GetValues(typeof(NameColumn)))
            {
                sMojiwork = enwork.ToString();

                if (!bFirst)
                {
                    SQLString.Append(",");
                }
                // The two timestamps come back as formatted text so that Reader2Struct can parse
                // them with DateTime.Parse. The check matches on the member name, so a renamed
                // date member would fall through to the plain branch.
                if (sMojiwork.Equals("EntryDate") || sMojiwork.Equals("UpdateDate"))
                {
                    SQLString.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", sMojiwork);
                }
                else
                {
                    SQLString.AppendFormat(" {0}", sMojiwork);
                }

                bFirst = false;
            }
            SQLString.Append(" FROM QualificationMaster");

            return SQLString.ToString();
        }


        /// <summary>
        /// キーに該当する有資格者マスタ情報を検索
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref List<QualificationMaster> data, bool bConnect = true)
        {
            var SQLString = new StringBuilder();
            var dreader = new ArrayList();
            try
            {
                SQLString.Append(CreateSelectSQL());
                // AddSQLString is appended with no space added, so it must bring its own leading
                // space, as CreatePrimarykeyString's output does. An empty string selects the
                // whole table.
                SQLString.Append(AddSQLString);

                if (!ExecuteReader(SQLString.ToString(), ref dreader, bConnect)) { return false; }

                // Each row is an object[] laid out in NameColumn order. A new object is filled per
                // row and appended, so entries already in data are kept ahead of the results.
                foreach (var rec in dreader)
                {
                    var mobj = (object[])rec;
                    var mtmpdata = new QualificationMaster();
                    Reader2Struct(mobj, ref mtmpdata);
                    data.Add(mtmpdata);
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQLString.ToString());
                return false;
            }
        }

        /// <summary>
        /// キーに該当する有資格者マスタ情報を検索
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref QualificationMaster data, bool bConnect = true)
        {
            var SQLString = new StringBuilder();
            var dreader = new ArrayList();
            try
            {
                SQLString.Append(CreateSelectSQL());
                SQLString.Append(AddSQLString);

                if (!ExecuteReader(SQLString.ToString(), ref dreader, bConnect)) { return false; }

                // Unlike the list overload, zero rows count as failure and leave data untouched.
                // When the filter matches several rows, only the first is read.
                if (dreader.Count == 0)
                {
                    return false;
                }
                else
                {
                    var mobj = (object[])dreader[0];
                    Reader2Struct(mobj, ref data);
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQLString.ToString());
                return false;
            }
        }

        /// <summary>
        /// 有資格者マスタ情報を登録
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool InsertAction(QualificationMaster data, bool bConnect = true)
        {
            var SQLString = new StringBuilder();

            try
            {
                var bFirst = true;

                // The column header is generated from NameColumn, but the values below are written
                // by hand in the same order, so the two must stay aligned.
                SQLString.Append("INSERT INTO QualificationMaster");
                SQLString.Append(" (");
                foreach (NameColumn enwork in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFirst)
                    {
                        SQLString.Append(", ");
                    }
                    SQLString.Append(enwork.ToString());

                    bFirst = false;
                }
                // DCode and QCode are written as bare numbers. Qualification has a null replaced
                // by an empty string, then is escaped with MySqlHelper.EscapeString and quoted.
                SQLString.Append(") VALUES (");
                //Key1
                SQLString.AppendFormat("  {0}", data.DCode);                              //DCode
                SQLString.AppendFormat(", {0}", data.QCode);                              //QCode
                //IMKey2
                SQLString.AppendFormat(",'{0}'", MySqlHelper.EscapeString(data.Qualification ?? string.Empty));     //Qualification
                //IMKey3
                SQLString.AppendFormat(",'{0}'", data.DisplayOrder);                      //DisplayOrder
                SQLString.AppendFormat(", {0}", data.DeleteFlg);                          //DeleteFlg
                //BaseProp
                SQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);     //EntryDate
                // Each date is passed as the DateTime's default string form, and STR_TO_DATE reads
                // it with the pattern '%Y/%m/%d %H:%i:%s', so that text has to follow that layout.
                SQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);    //UpdateDate
                SQLString.Append(")");

                if (!ExecuteNonQuery(SQLString.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQLString.ToString());
                return false;
            }
        }

        /// <summary>
        /// 有資格者マスタ情報を登録
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool InsertAction(List<QualificationMaster> data, bool bConnect = true)
        {
            var SQLString = new StringBuilder();

            try
            {
                var bFirst = true;

                // Builds one multi-row INSERT: the shared column header followed by one
                // parenthesised value group per record. The whole thing is sent as a single
                // statement.
                SQLString.Append("INSERT INTO QualificationMaster");
                SQLString.Append(" (");
                foreach (NameColumn enwork in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFirst)
                    {
                        SQLString.Append(", ");
                    }
                    SQLString.Append(enwork.ToString());

                    bFirst = false;
                }
                SQLString.Append(") VALUES");

                // isvalue is true only for the first record, so only later groups get a leading
                // comma. For two records the tail reads "VALUES (…), (…)".
                bool isvalue = true;
                foreach (var rec in data)
                {
                    if (isvalue)
                    {
                        SQLString.Append(" (");
                    }
                    else
                    {
                        SQLString.Append(", (");
                    }
                    //Key1
                    SQLString.AppendFormat("  {0}", rec.DCode);                              //DCode
                    SQLString.AppendFormat(", {0}", rec.QCode);                              //QCode
                    //IMKey2
                    SQLString.AppendFormat(",'{0}'", MySqlHelper.EscapeString(rec.Qualification ?? string.Empty));     //Qualification
                                                                                             //IMKey3
                    SQLString.AppendFormat(", {0}", rec.DisplayOrder);                       //DisplayOrder
                    SQLString.AppendFormat(", {0}", rec.DeleteFlg);                          //DeleteFlg
                                                                                             //BaseProp
                    SQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", rec.EntryDate);     //EntryDate
                    SQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", rec.UpdateDate);    //UpdateDate
                    SQLString.Append(")");

                    isvalue = false;
                }
                if (!ExecuteNonQuery(SQLString.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQLString.ToString());
                return false;
            }
        }
        /// <summary>
        /// 有資格者マスタ情報を更新
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, QualificationMaster data, bool bConnect = true)
        {
            var SQLString = new StringBuilder();

            try
            {
                // Every data column is overwritten from data, key columns included, so a changed
                // DCode or QCode re-keys the matched rows. EntryDate is left alone, and UpdateDate
                // is set by the server with NOW() rather than taken from data.
                SQLString.Append("UPDATE QualificationMaster");
                SQLString.Append(" SET");

                //Key1
                SQLString.AppendFormat(" DCode =  {0}" ,data.DCode);                      //DCode
                SQLString.AppendFormat(", QCode = {0}", data.QCode);                      //QCode
                //IMKey2
                SQLString.AppendFormat(", Qualification = '{0}'", MySqlHelper.EscapeString(data.Qualification ?? string.Empty));             //Qualification
                //IMKey3
                SQLString.AppendFormat(", DisplayOrder = {0}", data.DisplayOrder);                  //DisplayOrder
                SQLString.AppendFormat(", DeleteFlg = {0}", data.DeleteFlg);             //DeleteFlg
                //BaseProp
                SQLString.Append(", UpdateDate = NOW()");
                //条件文の追加
                SQLString.Append(AddSQLString);

                // The only condition is whatever AddSQLString holds. With an empty string the
                // statement has no WHERE and gives every row the same values.
                if (!ExecuteNonQuery(SQLString.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQLString.ToString());
                return false;
            }
        }

        /// <summary>
        /// 有資格者マスタ情報を削除
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            var SQLString = new StringBuilder();

            try
            {
                // The filter is appended straight onto the table name. For example,
                // CreatePrimarykeyString(5) gives "DELETE FROM QualificationMaster Where DCode =
                // 5", removing every QCode under DCode 5, and an empty filter removes all rows.
                SQLString.AppendFormat("{0}{1}", "DELETE FROM QualificationMaster", AddSQLString);

                if (!ExecuteNonQuery(SQLString.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQLString.ToString());
                return false;
            }
        }

        /// <summary>
        /// フィールドを更新
        /// </summary>
        /// <param name="Code"></param>
        /// <param name="FeildNo"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool UpdateFeild(int DCode, int QCode, int FeildNo, object value, bool bConnect = true)
        {
            var SQLString = new StringBuilder();

            try
            {
                // Changes one column of the row keyed by DCode and QCode. FeildNo follows the
                // NameColumn ordinals, so 3 updates DisplayOrder.
                SQLString.Append("UPDATE QualificationMaster");
                SQLString.Append(" SET");

                // The numeric cases unbox value with (int), so value must be a boxed int; anything
                // else makes the cast throw, which is logged and returns false. Qualification uses
                // value.ToString() and escapes it.
                switch (FeildNo)
                {
                    case 0:    //DCode
                        SQLString.AppendFormat(" DCode = {0}", ((int)value).ToString());
                        break;
                    case 1:    //QCode
                        SQLString.AppendFormat(" QCode = {0}", ((int)value).ToString());
                        break;
                    case 2:    //Qualification
                        SQLString.AppendFormat(" Qualification = '{0}'", MySqlHelper.EscapeString(value.ToString()));
                        break;
                    case 3:    //DisplayOrder
                        SQLString.AppendFormat(" DisplayOrder = {0}", ((int)value).ToString());
                        break;
                    case 4:    //DeleteFlg
                        SQLString.AppendFormat(" DeleteFlg = {0}", ((int)value).ToString());
                        break;
                }
                // Every call also stamps UpdateDate. The WHERE clause uses both keys, for example
                // " Where DCode = 5 AND QCode = 2".
                SQLString.Append(", UpdateDate = NOW()");
                SQLString.Append(CreatePrimarykeyString(DCode, QCode));

                if (!ExecuteNonQuery(SQLString.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQLString.ToString());
                return false;
            }
        }


        /// <summary>
        /// 取得情報を構造体に転送
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(object[] objwrk, ref QualificationMaster wrk)
        {
            try
            {
                // Fields are assigned one at a time. If a conversion throws, earlier fields keep
                // their new values and later ones keep what wrk held; the error is only logged, so
                // the caller cannot tell.
                wrk.DCode = CommonMotions.cnvInt(objwrk[(int)NameColumn.DCode]);                        //DCode
                wrk.QCode = CommonMotions.cnvInt(objwrk[(int)NameColumn.QCode]);                        //QCode
                wrk.Qualification = CommonMotions.cnvString(objwrk[(int)NameColumn.Qualification]);     //Qualification
                wrk.DisplayOrder = CommonMotions.cnvInt(objwrk[(int)NameColumn.DisplayOrder]);          //DisplayOrder
                wrk.DeleteFlg = CommonMotions.cnvInt(objwrk[(int)NameColumn.DeleteFlg]);                //DeleteFlg
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());       //EntryDate
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());     //UpdateDate
            }
            catch (MySqlException ex)
            {
                //例外のタイプ、エラーメッセージ及びスタックトレースの出力
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception ex)
            {
                //例外のタイプ、エラーメッセージ及びスタックトレースの出力
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
        }

        /// <summary>
        /// 構造体をクリア
        /// </summary>
        /// <param name="wrk"></param>
        public void ClearStruct(ref QualificationMaster wrk)
        {
            // Both dates are reset to DateTime.MinValue rather than to the current time.
            wrk.DCode = 0;                      //DCode
            wrk.QCode = 0;                      //QCode
            wrk.Qualification = string.Empty;   //Qualification
            wrk.DisplayOrder = 0;               //DisplayOrder
            wrk.DeleteFlg = 0;                  //DeleteFlg
            wrk.EntryDate = DateTime.MinValue;  //EntryDate
            wrk.UpdateDate = DateTime.MinValue; //UpdateDate
        }

        /// <summary>
        /// SQL文の主キー文字列作成
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int DCode, int QCode = -1)
        {
            // Returns a WHERE fragment with a leading space. QCode defaults to -1 so that any
            // value of 0 or more becomes a condition: (5, 2) gives " Where DCode = 5 AND QCode =
            // 2", (5) gives " Where DCode = 5", and (5, 0) still filters on QCode 0.
            var SQLString = new StringBuilder();
            try
            {
                SQLString.AppendFormat(" Where DCode = {0}", DCode);            //DCode
                if (QCode > -1)
                {
                    SQLString.AppendFormat(" AND QCode = {0}", QCode);          //QCode
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQLString.ToString());
            }
            return SQLString.ToString();
        }

        /// <summary>
        /// 有資格者DCodeの最大値を取得
        /// </summary>
        /// <returns>取得件数</returns>
        public int SelectMaxDCodeCount(string AddSQLString, bool bConnect = true)
        {
            var SQLString = new StringBuilder();
            var wList = new ArrayList();
            var MaxCount = 0;

            try
            {
                // IFNULL turns the NULL that MAX yields on no matching rows into 0. AddSQLString
                // follows after a space and holds a WHERE clause or nothing.
                SQLString.AppendFormat("SELECT IFNULL(MAX(DCode), 0) FROM QualificationMaster {0}", AddSQLString);

                if (!ExecuteReader(SQLString.ToString(), ref wList, bConnect)) { return MaxCount; }

                // The aggregate yields a single row, and int.Parse turns its text, for example
                // "12", into 12. A failure leaves the initial 0, the same value an empty table
                // gives.
                foreach (object[] rec in wList)
                {
                    if (rec[0].ToString().Equals("null"))
                    {
                        MaxCount = 0;
                    }
                    else
                    {
                        MaxCount = int.Parse(rec[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQLString.ToString());
            }
            return MaxCount;
        }

        /// <summary>
        /// 有資格者QCodeの最大値を取得
        /// </summary>
        /// <returns>取得件数</returns>
        public int SelectMaxQCodeCount(int DCode, bool bConnect = true)
        {
            var SQLString = new StringBuilder();
            var wList = new ArrayList();
            var MaxCount = 0;

            try
            {
                // Limits the maximum to one DCode by calling CreatePrimarykeyString without QCode,
                // for example " Where DCode = 5". A DCode with no qualifications gives 0.
                SQLString.Append("SELECT IFNULL(MAX(QCode), 0) FROM QualificationMaster");
                SQLString.Append(CreatePrimarykeyString(DCode));

                if (!ExecuteReader(SQLString.ToString(), ref wList, bConnect)) { return MaxCount; }

                foreach (object[] rec in wList)
                {
                    if (rec[0].ToString().Equals("null"))
                    {
                        MaxCount = 0;
                    }
                    else
                    {
                        MaxCount = int.Parse(rec[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQLString.ToString());
            }
            return MaxCount;
        }
    }
}
