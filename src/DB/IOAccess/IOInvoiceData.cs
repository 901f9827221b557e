/*
 * Reads and writes rows of the InvoiceData MySQL table and maps them to InvoiceData objects.
 * Callers build a condition with CreatePrimarykeyString or CreateSubkeyString and pass it as the
 * appended SQL to SelectAction, UpdateAction or DeleteAction. SelectAction puts the fixed column
 * list from CreateSelectSQL in front of that condition, and Reader2Struct maps each result row by
 * the NameColumn positions. NumberingInvoiceNo and NumberingSeqNo derive the next invoice number
 * and sequence number from the table's current maximums, for use before an insert. Each database
 * call passes bConnect straight to the MySqlProcess base, and errors in the public methods are
 * caught and logged, so callers see false, -1 or an empty string instead of an exception.
 */
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Connection handling, ExecuteReader and ExecuteNonQuery come from the MySqlProcess base,
    /// built with the shared connection string from DBCommon.Instance.
    /// </summary>
    public class IOInvoiceData : MySqlProcess
    {
        /// <summary>
        /// Log4Net ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// テーブル名の列挙型
        /// </summary>
        public enum NameColumn
        {
            /// <summary>
            /// The ordinal of each member is the index of that column in a result row, so the order
            /// here must match the column order CreateSelectSQL selects; inserting or moving a
            /// member shifts every index after it.
            /// </summary>
            InvoiceNo,
            OrderersDivision,
            OrderersCode,
            RequestMonth,
            SeqNo,
            CretateDate,
            RequestDate,
            RequestName,
            TotalAmount,
            TaxAmount,
            Comment1,
            Comment2,
            Comment3,
            Comment4,
            Comment5,
            CompleteFlg,
            ENTRYDATE,
            UPDATEDATE
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOInvoiceData( )
            : base( DBCommon.Instance.DBConnectString )
        {
        }

        #region アクセス関連メソッド
        /// <summary>
        /// セレクト処理
        /// </summary>
        /// <param name="AddSQLString">付加SQL文標準はキーを付加する。requestしたいコードを指定する</param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns>取得したデータ</returns>
        public bool SelectAction( string AddSQLString, ref InvoiceData data, bool bConnect = true )
        {
            // The final SQL is the fixed SELECT with no trailing space or WHERE, then
            // AddSQLString, so the appended text must start with a space, as the key builders in
            // this class produce.
            StringBuilder sbSQL = new StringBuilder();          // SQL文格納用
            ArrayList returnArr = new ArrayList();              // 問合せ結果格納用
            try {
                sbSQL.Append( CreateSelectSQL( ) );   // 検索ＳＱＬを作成
                sbSQL.Append( AddSQLString );                                   // 渡されたSQL文を連結

                // データベースからデータを取得
                if ( !ExecuteReader( sbSQL.ToString( ), ref returnArr, bConnect ) ) {
                    return false;
                }

                // 取得したデータをデータセットに変換
                foreach ( object[] obj in returnArr ) {
                    Reader2Struct( obj, ref data );
                    break;
                }

                // True means the query ran, not that a row was found, so callers must check the
                // filled fields themselves.
                return true;
            }
            catch ( Exception err ) {
                logger.ErrorFormat( "システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName( 2 ), err.Message, sbSQL.ToString( ) );
                return false;
            }
        }

        /// <summary>
        /// セレクト処理
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool SelectAction( string AddSQLString, ref List<InvoiceData> data, bool bConnect = true )
        {
            StringBuilder sbSQL = new StringBuilder();          // SQL文格納用
            ArrayList returnArr = new ArrayList();              // 問合せ結果格納用

            try {
                sbSQL.Append( CreateSelectSQL( ) );   // 検索ＳＱＬを作成
                sbSQL.Append( AddSQLString );                                   // 渡されたSQL文を連結

                // データベースからデータを取得
                if ( !ExecuteReader( sbSQL.ToString( ), ref returnArr, bConnect ) ) {
                    return false;
                }

                // 取得したデータをデータセットに変換
                foreach ( object[] obj in returnArr ) {
                    // A fresh object per row keeps each list entry independent, since
                    // Reader2Struct fills the object passed to it.
                    InvoiceData wrk = new InvoiceData( );
                    Reader2Struct( obj, ref wrk );
                    // Rows are appended to the caller's list without clearing it first, so calling
                    // twice with the same list accumulates both results.
                    data.Add( wrk );
                }

                return true;
            }
            catch ( Exception err ) {
                logger.ErrorFormat( "システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName( 2 ), err.Message, sbSQL.ToString( ) );
                return false;
            }
        }

        /// <summary>
        /// 追加処理
        /// </summary>
        /// <param name="data">追加したいデータ</param>
        /// <param name="bConnect"></param>
        public bool InsertAction( List<InvoiceData> data, bool bConnect = true )
        {
            StringBuilder sbSQL = new StringBuilder( );

            try {
                // データ分登録処理を行う
                foreach ( InvoiceData str in data ) {
                    // 登録
                    if ( !InsertAction( str, bConnect ) ) {
                        // The loop stops at the first row that fails, and rows inserted before it
                        // are not undone here.
                        return false;
                    }
                }
                // 成功したらtrueを返す
                return true;
            }
            catch ( Exception err ) {
                logger.ErrorFormat( "システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName( 2 ), err.Message, sbSQL.ToString( ) );
                return false;
            }
        }

        /// <summary>
        /// 追加処理
        /// </summary>
        /// <param name="data">追加したいデータのクラス</param>
        /// <param name="bConnect"></param>
        public bool InsertAction( InvoiceData data, bool bConnect = true )
        {
            StringBuilder sbSQL = new StringBuilder( );            // SQL文格納用

            try {
                // No column list is given, so the values are matched to the table's columns by
                // position: 16 values from data followed by NOW() for EntryDate and UpdateDate, 18
                // in all, the same count and order as NameColumn.
                sbSQL.Append( "INSERT INTO InvoiceData" );

                sbSQL.Append( " VALUES (" );
                sbSQL.AppendFormat( " {0}", data.InvoiceNo.ToString( ) );
                sbSQL.AppendFormat( ", {0}", data.OrderersDivision.ToString( ) );
                sbSQL.AppendFormat( ", {0}", data.OrderersCode.ToString( ) );
                sbSQL.AppendFormat( ", {0}", data.RequestMonth.ToString( ) );
                sbSQL.AppendFormat( ", {0}", data.SeqNo.ToString( ) );
                // STR_TO_DATE reads the text as year/month/day, so this relies on the current
                // culture's short date pattern giving that order with slashes; CreateSelectSQL
                // formats the column back the same way.
                sbSQL.AppendFormat( ", STR_TO_DATE('{0}','%Y/%m/%d')", data.CretateDate.ToShortDateString( ) );
                sbSQL.AppendFormat( ", STR_TO_DATE('{0}','%Y/%m/%d')", data.RequestDate.ToShortDateString( ) );
                // Text columns are escaped with MySqlHelper.EscapeString and wrapped in single
                // quotes, while numeric fields are written bare from ToString.
                sbSQL.AppendFormat( ", '{0}'", MySqlHelper.EscapeString( data.RequestName.ToString( ) ) );
                sbSQL.AppendFormat( ", {0}", data.TotalAmount.ToString( ) );
                sbSQL.AppendFormat( ", {0}", data.TaxAmount.ToString( ) );
                sbSQL.AppendFormat( ", '{0}'", MySqlHelper.EscapeString( data.Comment1.ToString( ) ) );
                sbSQL.AppendFormat( ", '{0}'", MySqlHelper.EscapeString( data.Comment2.ToString( ) ) );
                sbSQL.AppendFormat( ", '{0}'", MySqlHelper.EscapeString( data.Comment3.ToString( ) ) );
                sbSQL.AppendFormat( ", '{0}'", MySqlHelper.EscapeString( data.Comment4.ToString( ) ) );
                sbSQL.AppendFormat( ", '{0}'", MySqlHelper.EscapeString( data.Comment5.ToString( ) ) );
                sbSQL.AppendFormat( ", {0}", data.CompleteFlg.ToString( ) );
                // The database clock, not the client's, sets both timestamps on insert.
                sbSQL.Append( ", NOW()" );
                sbSQL.Append( ", NOW()" );
                sbSQL.Append( ")" );

                if ( !ExecuteNonQuery( sbSQL.ToString( ), bConnect ) ) {
                    return false;
                }

                return true;
            }
            catch ( Exception err ) {
                logger.ErrorFormat( "システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName( 2 ), err.Message, sbSQL.ToString( ) );
                return false;
            }
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data">更新したいデータのクラス</param>
        public bool UpdateAction( string AddSQLString, InvoiceData data, bool bConnect = true )
        {
            StringBuilder sbSQL = new StringBuilder( );            // SQL文格納用

            try {
                sbSQL.Append( "UPDATE InvoiceData" );
                sbSQL.Append( " SET" );
                // InvoiceNo is not in the SET list, so an update never changes the key that
                // CreatePrimarykeyString matches on.
                sbSQL.AppendFormat( " OrderersDivision = {0}", data.OrderersDivision.ToString( ) );
                sbSQL.AppendFormat( ", OrderersCode = {0}", data.OrderersCode.ToString( ) );
                sbSQL.AppendFormat( ", RequestMonth = {0}", data.RequestMonth.ToString( ) );
                sbSQL.AppendFormat( ", SeqNo = {0}", data.SeqNo.ToString( ) );
                sbSQL.AppendFormat( ", CretateDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.CretateDate.ToShortDateString( ) );
                sbSQL.AppendFormat( ", RequestDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.RequestDate.ToShortDateString( ) );
                sbSQL.AppendFormat( ", RequestName = '{0}'", MySqlHelper.EscapeString( data.RequestName.ToString( ) ) );
                sbSQL.AppendFormat( ", TotalAmount = {0}", data.TotalAmount.ToString( ) );
                sbSQL.AppendFormat( ", TaxAmount = {0}", data.TaxAmount.ToString( ) );
                sbSQL.AppendFormat( ", Comment1 = '{0}'", MySqlHelper.EscapeString( data.Comment1.ToString( ) ) );
                sbSQL.AppendFormat( ", Comment2 = '{0}'", MySqlHelper.EscapeString( data.Comment2.ToString( ) ) );
                sbSQL.AppendFormat( ", Comment3 = '{0}'", MySqlHelper.EscapeString( data.Comment3.ToString( ) ) );
                sbSQL.AppendFormat( ", Comment4 = '{0}'", MySqlHelper.EscapeString( data.Comment4.ToString( ) ) );
                sbSQL.AppendFormat( ", Comment5 = '{0}'", MySqlHelper.EscapeString( data.Comment5.ToString( ) ) );
                sbSQL.AppendFormat( ", CompleteFlg = {0}", data.CompleteFlg.ToString( ) );
                // Only UpdateDate is refreshed; EntryDate keeps its insert time.
                sbSQL.Append( ", UpdateDate = NOW()" );
                // AddSQLString is the whole WHERE clause; with an empty string the statement has
                // no condition and every row in the table receives these values.
                sbSQL.Append( AddSQLString );

                // Update分を実行
                if ( !ExecuteNonQuery( sbSQL.ToString( ), bConnect ) ) {
                    return false;
                }

                return true;
            }
            catch ( Exception err ) {
                logger.ErrorFormat( "システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName( 2 ), err.Message, sbSQL.ToString( ) );
                return false;
            }
        }

        /// <summary>
        /// 削除処理
        /// </summary>
        /// <param name="AddSQLString">付加SQL文標準はキーを付加する。削除したいコードを指定する</param>
        public bool DeleteAction( string AddSQLString, bool bConnect = true )
        {
            StringBuilder sbSQL = new StringBuilder( );            // SQL文格納用

            try {
                // As with UpdateAction, the condition comes only from AddSQLString, so an empty
                // string deletes every row; CreatePrimarykeyString or CreateSubkeyString supply
                // the usual leading " Where ...".
                sbSQL.AppendFormat( "{0}{1}", "DELETE FROM InvoiceData", AddSQLString );

                // データベースから削除
                if ( !ExecuteNonQuery( sbSQL.ToString( ), bConnect ) ) {
                    return false;
                }

                return true;
            }
            catch ( Exception err ) {
                logger.ErrorFormat( "システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName( 2 ), err.Message, sbSQL.ToString( ) );
                return false;
            }
        }
        #endregion

        #region 独自関数
        /// <summary>
        /// Reader⇒Structへの変換
        /// </summary>
        /// <param name="objwrk">取得データ</param>
        /// <param name="wrk">返却クラス</param>
        public void Reader2Struct( object[] objwrk, ref InvoiceData wrk )
        {
            try {
                // Each field is parsed from the text of its column at the NameColumn index; a
                // parse error jumps to the catch, which logs and returns, so fields from the
                // failing column onward keep the values they had before the call.
                wrk.InvoiceNo = int.Parse( objwrk[ (int)NameColumn.InvoiceNo ].ToString( ) );
                wrk.OrderersDivision = int.Parse( objwrk[ (int)NameColumn.OrderersDivision ].ToString( ) );
                wrk.OrderersCode = int.Parse( objwrk[ (int)NameColumn.OrderersCode ].ToString( ) );
                wrk.RequestMonth = int.Parse( objwrk[ (int)NameColumn.RequestMonth ].ToString( ) );
                wrk.SeqNo = int.Parse( objwrk[ (int)NameColumn.SeqNo ].ToString( ) );
                // The two date columns arrive as year/month/day text from CreateSelectSQL's
                // DATE_FORMAT and are parsed back into DateTime.
                wrk.CretateDate = DateTime.Parse( objwrk[ (int)NameColumn.CretateDate ].ToString( ) );
                wrk.RequestDate = DateTime.Parse( objwrk[ (int)NameColumn.RequestDate ].ToString( ) );
                wrk.RequestName = objwrk[ (int)NameColumn.RequestName ].ToString( );
                wrk.TotalAmount = long.Parse( objwrk[ (int)NameColumn.TotalAmount ].ToString( ) );
                wrk.TaxAmount = long.Parse( objwrk[ (int)NameColumn.TaxAmount ].ToString( ) );
                wrk.Comment1 = objwrk[ (int)NameColumn.Comment1 ].ToString( );
                wrk.Comment2 = objwrk[ (int)NameColumn.Comment2 ].ToString( );
                wrk.Comment3 = objwrk[ (int)NameColumn.Comment3 ].ToString( );
                wrk.Comment4 = objwrk[ (int)NameColumn.Comment4 ].ToString( );
                wrk.Comment5 = objwrk[ (int)NameColumn.Comment5 ].ToString( );
                wrk.CompleteFlg = int.Parse( objwrk[ (int)NameColumn.CompleteFlg ].ToString( ) );
                // EntryDate and UpdateDate include the time of day because CreateSelectSQL formats
                // them with hours, minutes and seconds.
                wrk.EntryDate = DateTime.Parse( objwrk[ (int)NameColumn.ENTRYDATE ].ToString( ) );
                wrk.UpdateDate = DateTime.Parse( objwrk[ (int)NameColumn.UPDATEDATE ].ToString( ) );
            }
            catch ( MySqlException MyErr ) {
                logger.ErrorFormat( "ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName( 2 ), MyErr.Message );
            }
            catch ( Exception err ) {
                logger.ErrorFormat( "システムエラー：：{0}：{1}", CommonMotions.GetMethodName( 1 ), err.Message );
            }
        }

        /// <summary>
        /// データ構造を初期化
        /// </summary>
        /// <param name="wrk"></param>
        public void ClearStruct( ref InvoiceData wrk )
        {
            try {
                // Numbers are reset to 0, texts to empty, and the two business dates to
                // DateTime.MinValue.
                wrk.InvoiceNo = 0;
                wrk.OrderersDivision = 0;
                wrk.OrderersCode = 0;
                wrk.RequestMonth = 0;
                wrk.SeqNo = 0;
                wrk.CretateDate = DateTime.MinValue;
                wrk.RequestDate = DateTime.MinValue;
                wrk.RequestName = string.Empty;
                wrk.TotalAmount = 0;
                wrk.TaxAmount = 0;
                wrk.Comment1 = string.Empty;
                wrk.Comment2 = string.Empty;
                wrk.Comment3 = string.Empty;
                wrk.Comment4 = string.Empty;
                wrk.Comment5 = string.Empty;
                wrk.CompleteFlg = 0;
                // The timestamps get the current local time rather than MinValue; InsertAction
                // ignores them and writes NOW() instead.
                wrk.EntryDate = DateTime.Now;
                wrk.UpdateDate = DateTime.Now;
            }
            catch ( MySqlException MyErr ) {
                logger.ErrorFormat( "ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName( 2 ), MyErr.Message );
            }
            catch ( Exception err ) {
                logger.ErrorFormat( "システムエラー：：{0}：{1}", CommonMotions.GetMethodName( 1 ), err.Message );
            }
        }

        /// <summary>
        /// 主キー条件文を作成
        /// </summary>
        /// <param name="InvoiceNo">請求書番号</param>
        /// <returns>条件文</returns>
        public string CreatePrimarykeyString( int InvoiceNo )
        {
            StringBuilder sbWhere = new StringBuilder( );         // 条件
            try {
                // 主キー条件を作成
                sbWhere.AppendFormat( " Where InvoiceNo = {0}", InvoiceNo.ToString( ) );
                return sbWhere.ToString( );
            }
            catch ( Exception err ) {
                logger.ErrorFormat( "システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName( 2 ), err.Message, sbWhere.ToString( ) );
                return string.Empty;
            }
        }

        /// <summary>
        /// サブキー条件文を作成
        /// </summary>
        /// <param name="OrderersDivision">注文者区分</param>
        /// <param name="OrderersCode">注文者コード</param>
        /// <param name="RequestMonth">請求月</param>
        /// <param name="SeqNo">連番</param>
        /// <returns>条件文</returns>
        public string CreateSubkeyString( int OrderersDivision, int OrderersCode, int RequestMonth = -1, int SeqNo = -1 )
        {
            StringBuilder sbWhere = new StringBuilder( );         // 条件
            try {
                // サブーキー条件を作成
                sbWhere.AppendFormat( " Where OrderersDivision = {0} and OrderersCode = {1}",
                OrderersDivision.ToString( ), OrderersCode.ToString( ) );
                // -1 is the marker for leaving a condition out; for example (1, 25) gives " Where
                // OrderersDivision = 1 and OrderersCode = 25", and (1, 25, 7) adds " and
                // RequestMonth = 7". Because of this marker, -1 itself cannot be searched for as a
                // month or sequence number.
                if ( RequestMonth != -1 ) {
                    sbWhere.AppendFormat( " and RequestMonth = {0}", RequestMonth.ToString( ) );
                }
                if ( SeqNo != -1 ) {
                    sbWhere.AppendFormat( " and SeqNo = {0}", SeqNo.ToString( ) );
                }
                return sbWhere.ToString( );
            }
            catch ( Exception err ) {
                logger.ErrorFormat( "システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName( 2 ), err.Message, sbWhere.ToString( ) );
                return string.Empty;
            }
        }

        /// <summary>
        /// 請求書番号採番処理
        /// </summary>
        /// <param name="RequestMonth">請求月</param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public int NumberingInvoiceNo( int RequestMonth, bool bConnect = true )
        {
            int nNo = -1;
            StringBuilder sbSQL = new StringBuilder( );           // SQL文格納用
            ArrayList returnArr = new ArrayList( );               // 問合せ結果格納用

            try {
                // IFNULL turns the NULL that MAX returns for a month with no invoices into 0, so
                // the "no rows yet" case reaches the branch below as 0.
                sbSQL.AppendFormat( "SELECT IFNULL(MAX(InvoiceNo),0) FROM InvoiceData WHERE RequestMonth = {0}", RequestMonth );

                // データベースからデータを取得
                if ( !ExecuteReader( sbSQL.ToString( ), ref returnArr, bConnect ) ) {
                    return -1;
                }
                // 取得したデータをデータセットに変換
                foreach ( object[] obj in returnArr ) {
                    // Only the single value in the first row is read; if no row comes back, nNo
                    // stays -1.
                    nNo = int.Parse( obj[ 0 ].ToString( ) );
                    break;
                }

                // 最大値が取れているか
                if ( nNo > 0 ) {
                    nNo++;
                }
                else {
                    nNo = ( RequestMonth * 1000 ) + 1; // 0以下は請求月×1000＋1を指定
                }
            }
            catch ( Exception err ) {
                logger.ErrorFormat( "システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName( 2 ), err.Message, sbSQL.ToString( ) );
            }
            // -1 means the query failed or threw; a query that returns no row at all still yields
            // RequestMonth * 1000 + 1 through the branch above.
            return nNo;
        }

        /// <summary>
        /// 連番計算処理
        /// </summary>
        /// <param name="nOrderersDivision">注文区分</param>
        /// <param name="nOrderersCode">注文コード</param>
        /// <param name="RequestMonth">請求月</param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public int NumberingSeqNo( int nOrderersDivision, int nOrderersCode, int RequestMonth, bool bConnect = true )
        {
            int nNo = -1;
            StringBuilder sbSQL = new StringBuilder( );           // SQL文格納用
            ArrayList returnArr = new ArrayList( );               // 問合せ結果格納用

            try {
                // The maximum is taken within one orderer and one month, so sequence numbers
                // restart at 1 for each such combination.
                sbSQL.AppendFormat( "SELECT IFNULL(MAX(SeqNo),0) FROM InvoiceData" );
                sbSQL.AppendFormat( " WHERE OrderersDivision = {0}", nOrderersDivision );
                sbSQL.AppendFormat( " AND OrderersCode = {0}", nOrderersCode );
                sbSQL.AppendFormat( " AND RequestMonth = {0}", RequestMonth );

                // データベースからデータを取得
                if ( !ExecuteReader( sbSQL.ToString( ), ref returnArr, bConnect ) ) {
                    return -1;
                }
                // 取得したデータをデータセットに変換
                foreach ( object[] obj in returnArr ) {
                    nNo = int.Parse( obj[ 0 ].ToString( ) );
                    break;
                }
                // A maximum of 0 (no rows) gives 1 and a maximum of 3 gives 4; if no row came
                // back, nNo goes from -1 to 0.
                nNo++;
            }
            catch ( Exception err ) {
                logger.ErrorFormat( "システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName( 2 ), err.Message, sbSQL.ToString( ) );
            }
            return nNo;
        }

        /// <summary>
        /// selectのSQLを作成
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL( )
        {
            StringBuilder sbSQL = new StringBuilder( );            // SQL文格納用

            // The column order here fixes the row indices that NameColumn and Reader2Struct use.
            sbSQL.Append( "SELECT" );
            sbSQL.Append( " InvoiceNo" );
            sbSQL.Append( ", OrderersDivision" );
            sbSQL.Append( ", OrderersCode" );
            sbSQL.Append( ", RequestMonth" );
            sbSQL.Append( ", SeqNo" );
            // The dates are returned as year/month/day text so Reader2Struct can parse them back
            // into DateTime.
            sbSQL.Append( ", DATE_FORMAT(CretateDate, '%Y/%m/%d')" );
            sbSQL.Append( ", DATE_FORMAT(RequestDate, '%Y/%m/%d')" );
            sbSQL.Append( ", RequestName" );
            sbSQL.Append( ", TotalAmount" );
            sbSQL.Append( ", TaxAmount" );
            sbSQL.Append( ", Comment1" );
            sbSQL.Append( ", Comment2" );
            sbSQL.Append( ", Comment3" );
            sbSQL.Append( ", Comment4" );
            sbSQL.Append( ", Comment5" );
            sbSQL.Append( ", CompleteFlg" );
            // The timestamps keep their time of day, unlike the two business dates above.
            sbSQL.Append( ", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')" );
            sbSQL.Append( ", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')" );
            sbSQL.Append( " FROM InvoiceData" );

            return sbSQL.ToString( );
        }
        #endregion
    }
}
