/*
 * Turns the query rows into grid rows: it numbers them from 1, names each status and marks billing
 * progress. The query is sorted by status first, so a blank separator row is inserted each time
 * the status changes, except before the first group. The double-click handler ignores these
 * separator rows because their name cell is blank.
 */
namespace ProcessManagement.Forms.DataEntry
{
    using System;
    using System.Collections;
    using CustomControls;
    using Common;

    /// <summary>
    /// 更新系メニュー：請求書作成用依頼書一覧クラス
    /// </summary>
    public partial class FrmReqInputList
    {
        /// <summary>
        /// SQLで取得するArrayListをDGVにセット
        /// </summary>
        /// <param name="arData"></param>
        private void SetToGridData(ArrayList arData)
        {
            // データ構造体
            DB.IOAccess.IOConstructionBaseInfo clsIO = new DB.IOAccess.IOConstructionBaseInfo();

            try
            {
                DataGridViewEX dgv = this.dgvEntry;
                // No
                int iRow = 1;

                // Starts at -1, so the first row opens the first group unless a status key is
                // itself -1.
                int nStatus = -1;

                // タイトル行データを戻すフラグ
                bool bTitleFlg = true;

                // 営業部署
                string strSalse = string.Empty;

                // 営業担当者
                string strSalesPerson = string.Empty;

                // 工事部署
                string strConstruction = string.Empty;

                // 工事担当者
                string strConstPerson = string.Empty;

                // 項目状態名
                string strProjectsStatus = string.Empty;

                // 工事名称
                string strName = string.Empty;

                // 工事コード
                int iCode = 0;

                // 並び順
                int iOrder = 0;

                // 作成状況
                string strInstallmentInfo = string.Empty;

                foreach ( object[] obj in arData )
                {
                    // 工事コード
                    iCode = CommonMotions.cnvInt( obj[( int )GetData.ConstructionCode] );
                    // 工事名称
                    strName = CommonMotions.cnvString( obj[( int )GetData.ConstructionName] );
                    // 作成状況
                    strInstallmentInfo = string.Empty;
                    // A nonzero main construction code means request data exists, shown as 作成中. It
                    // becomes 作成済 when the ordered price is positive and equals the requested
                    // total. For example, an ordered price of 1,000,000 with 1,000,000 requested
                    // gives 作成済, while 600,000 requested stays 作成中.
                    if ( CommonMotions.cnvInt( obj[( int )GetData.MainConstructionCode] ) > 0 )
                    {
                        strInstallmentInfo = "作成中";

                        long ReqVal = CommonMotions.cnvLong(obj[(int)GetData.RequestValue]);
                        long Ordval = CommonMotions.cnvLong(obj[(int)GetData.OrderValue]);

                        if (Ordval > 0 && Ordval == ReqVal)
                        {
                            strInstallmentInfo = "作成済";
                        }
                    }

                    // 状態が違う場合は新規行を挿入
                    if ( nStatus != ( int )( CommonMotions.cnvInt( obj[( int )GetData.ConstructionStatusFlg] ) ) )
                    {
                        // The status name comes from CommonDefine.ProjectsStatus by key.
                        nStatus = ( int )( CommonMotions.cnvInt( obj[( int )GetData.ConstructionStatusFlg] ) );
                        // 工事状態を取得する
                        strProjectsStatus = CommonDefine.ProjectsStatus[nStatus];

                        if ( !bTitleFlg )
                        {
                            // Adds one empty row between groups. The first group gets none,
                            // because bTitleFlg is still true at that point.
                            dgv.Rows.Add( 1 );
                        }
                        bTitleFlg = false;
                    }
                    // 営業部署
                    strSalse = CommonMotions.cnvString( obj[( int )GetData.SalesDepName] );
                    // 営業担当者
                    strSalesPerson = CommonMotions.cnvString( obj[( int )GetData.SalesName] );
                    // 工事部署
                    strConstruction = CommonMotions.cnvString( obj[( int )GetData.ConstDepName] );
                    // 工事担当者
                    strConstPerson = CommonMotions.cnvString( obj[( int )GetData.ConstName] );

                    // The values must follow the DispColumn order. iOrder is 0 in every row, and
                    // the double-click handler later passes it on as the order number.
                    dgv.Rows.Add( new object[] {
                        iRow++,                                             // No
                        strSalse,                                           // 営業部署
                        strSalesPerson,                                     // 営業担当者
                        strConstruction,                                    // 工事部署
                        strConstPerson,                                     // 工事担当者
                        strName,                                            // 工事名称
                        strProjectsStatus,                                  // 工事状態
                        CommonMotions.cnvInt( obj[( int )GetData.ConstructionPeriod] ),     // 営業期
                        iCode,                                              // 工事コード
                        iOrder,                                             // 並び順
                        strInstallmentInfo,                                 // 作成状況
                    } );
                }
            }
            catch ( Exception err )
            {
                // エラー出力
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), err.Message );
            }
            finally
            {
                clsIO.close();
                clsIO = null;
            }
        }
    }
}
