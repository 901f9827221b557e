/*
 * Reads and writes rows of the MaterialInfo table, which holds an item code, a material count, a
 * rent count, a delete flag and two timestamps, and maps them to MaterialInfo objects. A condition
 * from CreatePrimarykeyString is appended to SelectAction, UpdateAction and DeleteAction.
 * DeleteAction only sets DeleteFlg to 1, so deleted rows stay in the table and SelectAction still
 * returns them unless the caller's condition filters on DeleteFlg. RowLockUpdate and RowLockShare
 * run locking reads on one item row and discard the rows they read, so their only effect is the
 * lock.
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
    public class IOMaterialInfo : MySqlProcess
    {
        /// <summary>
        /// Log4Net ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

        /// <summary>
        /// テーブル名の列挙型
        /// </summary>
        public enum NameColumn
		{
			/// <summary>
			/// Each member's ordinal is the index of that column in the SELECT built by
			/// SelectAction, so this order and that column list must change together.
			/// </summary>
			MaterialItemCode
			, MaterialCount
			, RentCount
			, DeleteFlg
			, ENTRYDATE
			, UPDATEDATE
		};

		#region IOMaterialInfo コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IOMaterialInfo( )
			: base( DBCommon.Instance.DBConnectString )
		{
		}
		#endregion

		#region アクセス関連メソッド
		/// <summary>
		/// セレクト処理
		/// </summary>
		/// <param name="AddSQLString">付加SQL文標準はキーを付加する。requestしたいコードを指定する。</param>
		/// <param name="data">取得データ</param>
		/// <param name="bConnect"></param>
		/// <returns>取得したデータ</returns>
		public bool SelectAction( string AddSQLString, ref List<MaterialInfo> data, bool bConnect = true )
        {
            // The appended condition must start with a space, because the base SELECT ends
            // directly after the table name.
            StringBuilder sbSQL = new StringBuilder();            // SQL文格納用
            ArrayList returnArr = new ArrayList();                // 問合せ結果格納用

            try
            {
                sbSQL.Append("SELECT");
				sbSQL.Append(" MaterialItemCode, MaterialCount, RentCount, DeleteFlg");
				sbSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
                sbSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
                sbSQL.Append(" FROM MaterialInfo");
                sbSQL.Append(AddSQLString);     // 渡されたSQL文を連結

                // データベースからデータを取得
                if ( !ExecuteReader( sbSQL.ToString(), ref returnArr, bConnect ) )
                {
                    return false;
                }
                // 取得したデータをデータセットに変換
                foreach ( object[] obj in returnArr )
                {
                    // A new object per row keeps list entries independent; results are appended to
                    // the caller's list, which is not cleared first.
                    MaterialInfo wrk = new MaterialInfo();
                    Reader2Struct(obj, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch ( Exception err )
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 追加処理
        /// </summary>
        /// <param name="data">追加したいデータのクラス</param>
        /// <param name="bConnect"></param>
        public bool InsertAction( List<MaterialInfo> data, bool bConnect = true )
        {
            StringBuilder sbSQL = new StringBuilder();            // SQL文格納用

            try
            {
                // データ分登録処理を行う
                foreach( MaterialInfo str in data )
                {
                    // The builder is cleared per row so each statement stands alone and the error
                    // log shows only the row that failed.
                    sbSQL.Clear();
                    sbSQL.Append("INSERT INTO MaterialInfo");

					// With no column list, the values match the table's columns by position: item
					// code, material count, rent count, delete flag, then NOW() for EntryDate and
					// UpdateDate.
					sbSQL.Append(" VALUES (");
					sbSQL.AppendFormat("  {0}", str.MaterialItemCode.ToString());
					sbSQL.AppendFormat(", {0}", str.MaterialCount.ToString());
					sbSQL.AppendFormat(", {0}", str.RentCount.ToString());
					sbSQL.AppendFormat(", {0}", str.DeleteFlg.ToString());
					sbSQL.Append( ", NOW()" );
                    sbSQL.Append( ", NOW()" );
                    sbSQL.Append( ")" );

                    // 登録
                    if ( !ExecuteNonQuery( sbSQL.ToString(), bConnect ) )
                    {
                        // Processing stops at the first failing row; rows already inserted are not
                        // undone here.
                        return false;
                    }
                }
                // 成功したらtrueを返す
                return true;
            }
            catch ( Exception err )
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="data">更新したいデータのクラス</param>
        /// <param name="bConnect"></param>
        public bool UpdateAction(string AddSQLString, MaterialInfo data, bool bConnect = true )
        {
            StringBuilder sbSQL = new StringBuilder();         // SQL文格納用

            try
            {
                sbSQL.Append("UPDATE MaterialInfo");
				sbSQL.Append(" SET");
				// MaterialItemCode is not in the SET list, so the key is never changed by an
				// update.
				sbSQL.AppendFormat(" MaterialCount = {0}", data.MaterialCount.ToString());
				sbSQL.AppendFormat(",RentCount = {0}", data.RentCount.ToString());
				sbSQL.AppendFormat(",DeleteFlg = {0}", data.DeleteFlg.ToString());
				sbSQL.Append(", UpdateDate = NOW()");
                // AddSQLString is the whole WHERE clause; an empty string updates every row in the
                // table.
                sbSQL.Append(AddSQLString);

                // Update分を実行
                if ( !ExecuteNonQuery( sbSQL.ToString(), bConnect ) )
                {
                    return false;
                }
                return true;
            }
            catch ( Exception err )
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 削除処理
        /// </summary>
        /// <param name="AddSQLString">付加SQL文標準はキーを付加する。削除したいコードを指定する。</param>
        /// <param name="bConnect"></param>
        public bool DeleteAction( string AddSQLString, bool bConnect = true )
        {
            StringBuilder sbSQL = new StringBuilder();         // SQL文格納用

            try
            {
                // This is a logical delete: the row stays and only its flag and UpdateDate change,
                // so a later InsertAction with the same item code still meets the existing row.
                sbSQL.Append("Update MaterialInfo");
                sbSQL.Append(" Set DeleteFlg = 1");
                sbSQL.Append(", UpdateDate = NOW()");
                sbSQL.Append(AddSQLString);
                if ( !ExecuteNonQuery( sbSQL.ToString(), bConnect ) )
                {
                    return false;
                }
                return true;
            }
            catch ( Exception err )
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sbSQL.ToString());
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
        public void Reader2Struct( object[] objwrk, ref MaterialInfo wrk )
        {
            try
            {
				// Each field is parsed from its NameColumn index; on a parse error the catch logs
				// and returns, leaving fields from the failing column onward as they were.
				wrk.MaterialItemCode = int.Parse(objwrk[(int)NameColumn.MaterialItemCode].ToString());
				wrk.MaterialCount = int.Parse(objwrk[(int)NameColumn.MaterialCount].ToString());
				wrk.RentCount = int.Parse(objwrk[(int)NameColumn.RentCount].ToString());
				wrk.DeleteFlg = int.Parse(objwrk[(int)NameColumn.DeleteFlg].ToString());
				wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.ENTRYDATE].ToString());
				wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UPDATEDATE].ToString());
			}
			catch ( MySqlException MyErr )
			{
				logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), MyErr.Message);
			}
			catch ( Exception err )
			{
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }

        /// <summary>
        /// 主キー条件文を作成
        /// </summary>
        /// <param name="MaterialItemCode">資材マスター項目コード</param>
        /// <returns>条件文</returns>
        public string CreatePrimarykeyString( int MaterialItemCode )
        {
            StringBuilder sbWhere = new StringBuilder();         // 条件
            try
            {
                // 主キー条件を作成
                sbWhere.AppendFormat(" Where MaterialItemCode = {0}", MaterialItemCode);
            }
            catch ( Exception err )
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sbWhere.ToString());
            }
            return sbWhere.ToString();
        }

        #region Lock出来るのＭｙＳＱＬ
        /// <summary>
        /// テーブルをＲｏｗＬｏｃｋ。やりたいアクションが終わるまで、トランザクションタイムアウト。
        /// </summary>
        /// <param name="MaterialItemCode">資材マスター項目コード</param>
        /// <returns>取得データ。LOCK効いているか返却値はチェックしない、トランザクションに入ってないとき効かない。</returns>
        public bool RowLockUpdate( int MaterialItemCode, bool bConnect = true )
        {
            StringBuilder sbSQL = new StringBuilder();            // SQL文格納用
            ArrayList returnArr = new ArrayList();                // 問合せ結果格納用

            try
            {
                // FOR UPDATE takes an exclusive row lock that blocks other writers and other
                // locking reads of the row until the transaction ends; the rows read into
                // returnArr are never used.
                sbSQL.AppendFormat("select * from MaterialInfo where MaterialItemCode = {0} for update;", MaterialItemCode);

                // データベースからデータを取得
                if ( !ExecuteReader( sbSQL.ToString(), ref returnArr, bConnect ) )
                {
                    return false;
                }

                // True only means the statement ran; it is also returned when no row has that item
                // code and nothing was locked.
                return true;
            }
            catch ( Exception err )
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルをＲｏｗＬｏｃｋ。読み込み共用ロック。だれでも見れるけど他は書き込めない。相手が見終わるまで、トランザクションタイムアウト。
        /// </summary>
        /// <param name="MaterialItemCode">資材マスター項目コード</param>
        /// <returns>取得データ。LOCK効いているか返却値はチェックしない。</returns>
        public bool RowLockShare( int MaterialItemCode, bool bConnect = true )
        {
            StringBuilder sbSQL = new StringBuilder();            // SQL文格納用
            ArrayList returnArr = new ArrayList();                // 問合せ結果格納用

            try
            {
                // LOCK IN SHARE MODE lets other transactions read and share-lock the row but
                // blocks their writes until this transaction ends; as with RowLockUpdate, a
                // missing row still returns true.
                sbSQL.AppendFormat("select * from MaterialInfo where MaterialItemCode = {0} lock in share mode;", MaterialItemCode);

                // データベースからデータを取得
                if ( !ExecuteReader( sbSQL.ToString(), ref returnArr, bConnect ) )
                {
                    return false;
                }

                return true;
            }
            catch ( Exception err )
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sbSQL.ToString());
                return false;
            }
        }

        #endregion
        #endregion
    }
}
