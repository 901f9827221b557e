/*
 * Builds and refreshes the summary rows of the budget grid dgvAllDisplay: the purchase-item rows,
 * management placeholder rows, instructor, assistant and creator cost rows, gross profit and net
 * income. Each Create* method takes a flag; true appends a row through CreateDataRow and stores
 * its grid index in a slot of m_CostsRowCount (4 gross, 5 instructor, 6 assistant, 7 creator, 8
 * net), and false rewrites the cells of the row at that stored index. Amounts derive from total
 * sales in m_DspLabelCtrl[7], the schedule labels 8 to 13 and the mode radio buttons. Net income
 * reads the instructor, assistant and creator rows back through the Get*LineValue methods, so
 * those rows must be refreshed first. In the tied pattern (TyingFlg 2), SetNowPeriodStartEnd
 * supplies the parent period that the cost methods compare with the construction's own period.
 */
#region 使用Ｎａｍｅｓｐａｃｅ

using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using log4net;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;

#endregion

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 工事予実績登録フォーム
    /// </summary>
    public partial class FrmConstructionBudget : Form
    {
        #region 明細処理

        /// <summary>
        /// 明細処理用サブルーチン（購入品新規コード割り当て）
        /// </summary>
        private void SetPurchaseCosts1()
        {
            // Reads one estimate-budget detail record for this construction and turns it into the
            // first purchase-item row under the group 5 title. The IO object is closed in the
            // finally block whether the read succeeds, fails or throws.
            IOEstimateBudgetDetail      io = new IOEstimateBudgetDetail();

            try
            {
                //*** タイトル出力
                CreateTitleRow( 5, s_GroupTitle[5] );

                //*** 見積予算データ取得
                string  key = io.CreatePrimarykeyString( m_ConstructionCode, 0, 0 );
                // The primary key is narrowed to the record whose GROUPCOUNT is 9; only that
                // record supplies the purchase-item values.
                key += string.Format( " AND GROUPCOUNT = {0}", 9 );

                EstimateBudgetDetail        budget = new EstimateBudgetDetail();
                // When no record is found the method returns after the title row has already been
                // written, so the group shows a title with no data row beneath it.
                if( ! io.SelectAction( key, ref budget, true ) )
                {
                    return;
                }

                // Row arrays are sized to the number of GridColumn names so each column enum value
                // can index a slot; slots not set here stay null.
                Object[]    dammyData = new Object[System.Enum.GetNames( typeof( GridColumn ) ).Length];
                // TotalNo is the purchase group number followed by -1, marking the first row of
                // that group.
                dammyData[(int)GridColumn.TotalNo]          = string.Format( "{0}-{1}", (int)GridGroupName.PURCHASER_COST, 1 );
                dammyData[(int)GridColumn.Expansion]        = "*";
                dammyData[(int)GridColumn.GroupNo]          = (int)GridGroupName.PURCHASER_COST;
                dammyData[(int)GridColumn.Content]          = budget.FirstString;
                dammyData[(int)GridColumn.DataType]         = 0;        // データ区分は０固定
                dammyData[(int)GridColumn.CompanyCode]      = budget.CompanyCode;
                dammyData[(int)GridColumn.CompanyName]      = budget.SecondString;
                // Unit shows the estimate price, while negotiation, hope and execution cost all
                // take the negotiated price, formatted with thousands separators and no decimals.
                dammyData[(int)GridColumn.Unit]             = budget.EstimatePrice.ToString( "#,0" );
                dammyData[(int)GridColumn.NegotiationPrice] = budget.NegotiationPrice.ToString( "#,0" );
                dammyData[(int)GridColumn.HopeCost]         = budget.NegotiationPrice.ToString( "#,0" );
                dammyData[(int)GridColumn.ExecutionCost]    = budget.NegotiationPrice.ToString( "#,0" );
                // The ratio is derived from the negotiated price by CalculattionPercent after
                // conversion to double, and shown with two decimals.
                dammyData[(int)GridColumn.AmountConfigRate] = CalculattionPercent( CommonMotions.cnvDouble( budget.NegotiationPrice ) ).ToString( "0.00" );         // 全体売上を集計して比例配分する

                // The row is appended with the second argument false, as for the other purchase
                // and management rows; the payroll, profit and net-income rows pass true.
                CreateDataRow( dammyData, false );
            }
            catch( Exception ex )
            {
                // Any failure, including one from the database read, is only logged; no row is
                // added if it occurs before CreateDataRow.
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), ex.Message );
            }
            finally
            {
                io.close();
                io = null;
            }
        }
        /// <summary>
        /// 明細処理用サブルーチン（購入品新規コード割り当て）
        /// </summary>
        private void SetPurchaseCosts2()
        {
            // Writes the same group 5 title and first purchase row as SetPurchaseCosts1, but
            // without a database read: the label is fixed and every amount is zero.
            try
            {
                //*** タイトル出力
                CreateTitleRow( 5, s_GroupTitle[5] );

                // DataType, CompanyCode and CompanyName are left null here, whereas
                // SetPurchaseCosts1 fills them.
                Object[]    dammyData = new Object[System.Enum.GetNames( typeof( GridColumn ) ).Length];

                dammyData[(int)GridColumn.TotalNo]          = string.Format( "{0}-{1}", (int)GridGroupName.PURCHASER_COST, 1 );
                dammyData[(int)GridColumn.Expansion]        = "*";
                dammyData[(int)GridColumn.GroupNo]          = (int)GridGroupName.PURCHASER_COST;
                dammyData[(int)GridColumn.Content]          = "購　　入　　品　　";
                dammyData[(int)GridColumn.Unit]             = "0";
                dammyData[(int)GridColumn.NegotiationPrice] = "0";
                dammyData[(int)GridColumn.HopeCost]         = "0";
                dammyData[(int)GridColumn.ExecutionCost]    = "0";
                dammyData[(int)GridColumn.AmountConfigRate] = "0.00";

                CreateDataRow( dammyData, false );
            }
            catch( Exception ex )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), ex.Message );
            }
        }
        /// <summary>
        /// 明細処理用サブルーチン（管理行作成）
        /// </summary>
        private void SetOtherInputData()
        {
            // Appends one placeholder row for each of the groups 6 through 9, using the loop index
            // as both the total number and the group number and taking the label from
            // s_GroupTitle; price columns are blank and both cost columns start at zero.
            int     i;

            for( i = 6 ; i <= 9 ; ++i )
            {
                Object[]    dammyData = new Object[System.Enum.GetNames( typeof( GridColumn ) ).Length];

                dammyData[(int)GridColumn.TotalNo]          = i;
                dammyData[(int)GridColumn.Expansion]        = "*";
                dammyData[(int)GridColumn.GroupNo]          = i;
                dammyData[(int)GridColumn.Content]          = s_GroupTitle[i];
                dammyData[(int)GridColumn.Unit]             = "";
                dammyData[(int)GridColumn.NegotiationPrice] = "";
                dammyData[(int)GridColumn.HopeCost]         = "0";
                dammyData[(int)GridColumn.ExecutionCost]    = "0";
                dammyData[(int)GridColumn.AmountConfigRate] = "0.00";

                CreateDataRow( dammyData, false );
            }
        }

        /// <summary>
        /// 同一親コードの他工事の工期開始日・終了日を取得します
        /// </summary>
        /// <param name="ParentDate"></param>
        private void SetNowPeriodStartEnd( ref DateTime[] ParentDate )
        {
            // Fills ParentDate[0] and ParentDate[1] with the latest start and the latest end date
            // among sibling constructions, defaulting to this construction's own period;
            // ParentDate must already hold at least two elements.
            IOConstructionBaseInfo  io = new IOConstructionBaseInfo();

            try
            {
                ParentDate[0] = m_ConstructionBaseInfo.ConstructionPeriodStart;
                ParentDate[1] = m_ConstructionBaseInfo.ConstructionPeriodEnd;

                StringBuilder strSQL = new StringBuilder();
                strSQL.Append( "SELECT MAX(A.ConstructionPeriodStart), MAX(A.ConstructionPeriodEnd) FROM constructionbaseinfo As A" );
                // Siblings are constructions whose code divided by 100 matches this code's
                // quotient; for example codes 12301 and 12302 both give 123.
                strSQL.AppendFormat( " Where ROUND(A.ConstructionCode / 100) = {0}", CommonMotions.cnvTruncate( m_ConstructionCode / 100 ) );
                // The current construction is excluded so only its siblings count toward the
                // maxima.
                strSQL.AppendFormat( " AND A.ConstructionCode != {0}", m_ConstructionCode );

                ArrayList arList = new ArrayList();
                // Only when the query succeeds is the first record read; the aggregate query
                // returns a single row holding the two maxima, which replace the defaults.
                if( io.ExecuteReader( strSQL.ToString(), ref arList, true ) )
                {
                    object[] objRec = ( object[] )arList[0];
                    ParentDate[0] = CommonMotions.cnvDate( objRec[0] );
                    ParentDate[1] = CommonMotions.cnvDate( objRec[1] );
                }
            }
            catch( Exception ex )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), ex.Message );
            }
            finally
            {
                io.close();
                io = null;
            }
        }
        /// <summary>
        /// 明細処理用サブルーチン（補助者作成）
        /// </summary>
        /// <param name="CreateRowLine"></param>
        /// <param name="ParentDate"></param>
        private void CreateAssistantCosts( bool CreateRowLine, DateTime[] ParentDate )
        {
            // Computes the assistant's cost from the selected schedule mode and either appends the
            // assistant row, remembering its index in m_CostsRowCount[6], or rewrites that
            // existing row.
            try
            {
                double  SalesAmount;        //売上・概算工事価格
                double  JobTime;
                double  CostsValue;
                string  strCreateContent = string.Empty;
                double  AmountConfigRate;

                DateTime        StDate;     //開始日
                DateTime        EdDate;     //終了日


                //*** 採用パターンの時は工期変更に対応するため在籍期間と変えているかを調べて補足しておく
                if( m_ConstructionBaseInfo.TyingFlg == 2 )
                {
                    // In the tied pattern, when the parent period from SetNowPeriodStartEnd
                    // differs from this construction's own period, the day count in label 13 is
                    // rewritten before it is used below.
                    StDate = ParentDate[0];
                    EdDate = ParentDate[1];
                    if( ! ( StDate == m_ConstructionBaseInfo.ConstructionPeriodStart && EdDate == m_ConstructionBaseInfo.ConstructionPeriodEnd ) )
                    {
                        int i = 0;
                        if( radioButton4.Checked )
                        {
                            // With radioButton4 the count becomes the inclusive calendar days of
                            // the own period; start and end on the same day give 1.
                            i = CalcDifferenceDate( m_ConstructionBaseInfo.ConstructionPeriodStart, m_ConstructionBaseInfo.ConstructionPeriodEnd );
                        }
                        else if( radioButton6.Checked )
                        { 
                            // With radioButton6 the existing label value is kept and only
                            // reformatted; with neither button checked the label is set to 0.
                            i = CommonMotions.cnvInt( m_DspLabelCtrl[13].Text );
                        }

                        m_DspLabelCtrl[13].Text = i.ToString( "#,0" );
                    }
                }


                // Total sales from label 7 are the base that CalcPayValueData uses for the cost
                // ratio.
                SalesAmount = CommonMotions.cnvDouble( m_DspLabelCtrl[7].Text );        //売上・概算工事価格

                JobTime = 0;
                CostsValue = 0;
                AmountConfigRate = 0;
                strCreateContent = string.Empty;

                // GroupCount goes into the new row's DataType column and defaults to 2; only the
                // radioButton5 branch changes it.
                int GroupCount = 2;
                int intAssistantVal = m_SubConstractor;
                // Costs are computed only when an assistant is set and the assistant panel is
                // visible; otherwise the row gets zero cost and empty breakdown text.
                if( intAssistantVal != 0 && pnlGroup2.Visible )
                {
                    //********************
                    //補助者費用計算部分
                    //********************
                    if( radioButton4.Checked )
                    {
                        // radioButton4 mode: the working-day count between the dates in labels 8
                        // and 9 feeds CalcPayValueData, which returns the cost and ratio through
                        // its ref arguments; the text shows the construction time from label 10
                        // and the monthly rate.
                        JobTime = CommonMotions.cnvDouble( m_DspLabelCtrl[10].Text );           //施工時間

                        //*** 工期開始日・終了日取得
                        DateTime    StartDate = CommonMotions.cnvDate( m_DspLabelCtrl[8].Text );
                        DateTime    EndDate = CommonMotions.cnvDate( m_DspLabelCtrl[9].Text );

                        int     passedDays = ClsCalendar.CalcPassedDaysCount( StartDate, EndDate );      //稼動日数

                        //*** 補助者費用計算
                        CommonMotions.CalcPayValueData( CommonDefine.AssistantMonthryCost,
                                                        SalesAmount, passedDays, ref CostsValue, ref AmountConfigRate, false );

                        strCreateContent = string.Format( CommonDefine.s_SalaryCostMonthlyFormat,
                            JobTime.ToString( "0.00" ), ( CommonDefine.AssistantMonthryCost ).ToString( "#,0" ) );
                    }
                    else if( radioButton5.Checked )
                    {
                        // radioButton5 mode leaves the cost at zero and writes 0 to both DataType
                        // and CompanyCode of a newly created row.
                        GroupCount = 0;
                        intAssistantVal = 0;
                    }
                    else if( radioButton6.Checked )
                    {
                        // radioButton6 mode uses the day count in label 13, which may just have
                        // been rewritten above, and shows it converted to months.
                        int intTotalDays = CommonMotions.cnvInt( m_DspLabelCtrl[13].Text );
                        CommonMotions.CalcPayValueData( CommonDefine.AssistantMonthryCost,
                                                        SalesAmount, intTotalDays, ref CostsValue, ref AmountConfigRate, false );
                        strCreateContent = string.Format( CommonDefine.s_SalaryCostMonthlyFormat,
                            ClsCalendar.cnvMonthFromDays( intTotalDays ).ToString( "0.00" ), ( CommonDefine.AssistantMonthryCost ).ToString( "#,0" ) );
                    }

                    // Users failing CheckUserAndLeader still get the computed cost but not the
                    // breakdown text.
                    if( ! CheckUserAndLeader() )
                    {
                        strCreateContent = string.Empty;
                    }
                }

                DataGridViewEX           tmpGrid = dgvAllDisplay;

                //*** 新規作成時
                if( CreateRowLine )
                {
                    // New row: content is the group 13 title plus the person's name in 【…氏】
                    // brackets when m_DspLabelLocalData[4] is non-empty.
                    Object[]        dammyData = new Object[System.Enum.GetNames( typeof( GridColumn ) ).Length];

                    string      strTitle = s_GroupTitle[13];
                    string      strPersonName = string.Empty;

                    if( ! CommonMotions.chkObjectIsNull( m_DspLabelLocalData[4] ) && m_DspLabelLocalData[4].Length != 0 )
                    {
                        strPersonName = string.Format( "【{0}氏】", m_DspLabelLocalData[4] );
                    }

                    dammyData[(int)GridColumn.Expansion]        = "*";
                    dammyData[(int)GridColumn.GroupNo]          = 13;
                    dammyData[(int)GridColumn.Content]          = string.Format( "{0}{1}", strTitle, strPersonName );
                    dammyData[(int)GridColumn.PayrollCreator]   = strCreateContent;
                    dammyData[(int)GridColumn.DataType]         = GroupCount;              //データ区分：工程担当者作業の場合は２／管理費の場合は「０」が入っている必要がある
                    dammyData[(int)GridColumn.CompanyCode]      = intAssistantVal;
                    dammyData[(int)GridColumn.Unit]             = "";
                    dammyData[(int)GridColumn.NegotiationPrice] = "";
                    dammyData[(int)GridColumn.HopeCost]         = CostsValue.ToString( "#,0" );
                    dammyData[(int)GridColumn.ExecutionCost]    = CostsValue.ToString( "#,0" );
                    dammyData[(int)GridColumn.AmountConfigRate] = CalculattionPercent( CostsValue ).ToString( "0.00" );         // 全体売上を集計して比例配分する

                    CreateDataRow( dammyData, true );

                    // The stored index assumes CreateDataRow appended the row at the end of the
                    // grid; later updates and GetAssistantLineValue read this slot.
                    m_CostsRowCount[6] = tmpGrid.RowCount - 1;

                    return;
                }

                //*** 修正時の場合
                int RowCounter = m_CostsRowCount[6];
                // Update mode: an index of 0 means the row was never created, so nothing is
                // written. DataType and CompanyCode are not rewritten on update, only the text and
                // amounts.
                if( RowCounter == 0 )
                {
                    return;
                }

                DataGridViewRow rowData = tmpGrid.Rows[RowCounter];
                rowData.Cells[(int)GridColumn.PayrollCreator].Value   = strCreateContent;
                rowData.Cells[(int)GridColumn.Unit].Value             = "";
                rowData.Cells[(int)GridColumn.NegotiationPrice].Value = "";
                rowData.Cells[(int)GridColumn.HopeCost].Value         = CostsValue.ToString( "#,0" );
                rowData.Cells[(int)GridColumn.ExecutionCost].Value    = CostsValue.ToString( "#,0" );
                rowData.Cells[(int)GridColumn.AmountConfigRate].Value = CalculattionPercent( CostsValue ).ToString( "0.00" );         // 全体売上を集計して比例配分する


            }
            catch( Exception ex )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), ex.Message );
            }
        }
        /// <summary>
        /// 補助者行の金額を取得します
        /// </summary>
        /// <param name="AssistantHope"></param>
        /// <param name="AssistantExec"></param>
        private void GetAssistantLineValue( ref int AssistantHope, ref int AssistantExec )
        {
            // Copies the hope and execution cost of the assistant row into the ref arguments. For
            // Originals products with a construction period under 16, or when the row was never
            // created, the arguments are left unchanged, so callers pass in zeros.
            DataGridViewEX tmpGrd = dgvAllDisplay;

            //*** 明細表無し
            if( ProductDefine.ProductType == (int)ProductDefine.ProductTypeDef.Originals && m_ConstructionBaseInfo.ConstructionPeriod < 16 )
            {
                return;
            }

            int RowCounter = m_CostsRowCount[6];
            if( RowCounter == 0 )
            {
                return;
            }
            AssistantHope = CommonMotions.cnvInt( tmpGrd.Rows[RowCounter].Cells[(int)GridColumn.HopeCost].Value );
            AssistantExec = CommonMotions.cnvInt( tmpGrd.Rows[RowCounter].Cells[(int)GridColumn.ExecutionCost].Value );
            return;
        }
        /// <summary>
        /// 明細処理用サブルーチン（指示者作成）
        /// </summary>
        /// <param name="CreateRowLine"></param>
        /// <param name="ParentDate"></param>
        private void CreateInstructorCosts( bool CreateRowLine, DateTime[] ParentDate )
        {
            // Same create-or-update pattern as the assistant row, for group 12 and slot 5, but the
            // cost is a monthly rate times a count; the instructor panel's visibility is not
            // checked here.
            try
            {
                //*** 売上合計取得
                double  SalesAmount = CommonMotions.cnvDouble( m_DspLabelCtrl[7].Text );

                double  JobHour = 0;
                double  CostsValue = 0;
                string  strCreateContent = string.Empty;
                double  AmountConfigRate = 0;

                //*** 値が無い場合は修正不要
                int GroupCount = 2;
                int intInstructorVal = m_Instructor;
                if( intInstructorVal != 0 )
                {
                    //********************
                    //指示者費用計算部分
                    //********************
                    //*** 施工時間を取得
                    JobHour = CommonMotions.cnvDouble( m_DspLabelCtrl[10].Text );

                    // Construction time is rounded up to a whole count unless the fraction is 0.01
                    // or less: 2.3 gives truncate(3.29) = 3, 2.0 gives 2 and 2.005 gives 2.
                    int WorkDays = CommonMotions.cnvTruncate( JobHour + 0.99 );

                    //*** 指示者費用計算
                    CostsValue = CommonDefine.InstructorMonthryCost * WorkDays;
                    AmountConfigRate = CostsValue / SalesAmount * 100;
                    if( AmountConfigRate < -999 || AmountConfigRate > 999 )
                    {
                        AmountConfigRate = 0;
                    }
                    strCreateContent = string.Format( CommonDefine.s_SalaryCostMonthlyFormat, WorkDays.ToString( "#,0" ), CommonDefine.InstructorMonthryCost.ToString( "#,0" ) );

                    //*** 採用パターンの時は工期の差分月数で計算する
                    if( m_ConstructionBaseInfo.TyingFlg == 2 )
                    {
                        // In the tied pattern the cost is recomputed from whole elapsed months:
                        // equal counts for the parent and own periods mean no cost and no text;
                        // otherwise the cost is the rate times own months minus parent months, so
                        // 5 own and 3 parent months give twice the rate and a shorter own period
                        // gives a negative cost.
                        DateTime    StDate = ParentDate[0];
                        DateTime    EdDate = ParentDate[1];

                        int diffParent = CommonMotions.cnvTruncate( DateTimeUtil.GetElapsedMonths( StDate, EdDate ) );
                        int diffConstruction = CommonMotions.cnvTruncate( DateTimeUtil.GetElapsedMonths( m_ConstructionBaseInfo.ConstructionPeriodStart, m_ConstructionBaseInfo.ConstructionPeriodEnd ) );        //指示工期

                        if( diffParent == diffConstruction )
                        {
                            CostsValue = 0.0;
                            strCreateContent = string.Empty;
                        }
                        else
                        {
                            JobHour = diffConstruction - diffParent;
                            CostsValue = CommonDefine.InstructorMonthryCost * JobHour;

                            AmountConfigRate = CostsValue / SalesAmount * 100;
                            if( AmountConfigRate < -999 || AmountConfigRate > 999 )
                            {
                                AmountConfigRate = 0;
                            }

                            strCreateContent = string.Format( CommonDefine.s_SalaryCostMonthlyFormat, JobHour.ToString( "#,0" ), CommonDefine.InstructorMonthryCost.ToString( "#,0" ) );
                        }
                    }

                    // As for the assistant, only the breakdown text is withheld from users failing
                    // CheckUserAndLeader.
                    if( ! CheckUserAndLeader() )
                    {
                        strCreateContent = string.Empty;
                    }
                }
              
                DataGridViewEX           tmpGrid = dgvAllDisplay;

                //*** 新規作成時
                if( CreateRowLine )
                {
                    Object[]        dammyData = new Object[System.Enum.GetNames( typeof( GridColumn ) ).Length];

                    // New row under group 12, with the name from m_DspLabelLocalData[5] appended
                    // when present; its index is kept in m_CostsRowCount[5].
                    string      strTitle = s_GroupTitle[12];
                    string      strPersonName = string.Empty;

                    if( ! CommonMotions.chkObjectIsNull( m_DspLabelLocalData[5] ) && m_DspLabelLocalData[5].Length != 0 )
                    {
                        strPersonName = string.Format( "【{0}氏】", m_DspLabelLocalData[5] );
                    }

                    dammyData[(int)GridColumn.Expansion]        = "*";
                    dammyData[(int)GridColumn.GroupNo]          = 12;
                    dammyData[(int)GridColumn.Content]          = string.Format( "{0}{1}", strTitle, strPersonName );
                    dammyData[(int)GridColumn.PayrollCreator]   = strCreateContent;
                    dammyData[(int)GridColumn.DataType]         = GroupCount;              //データ区分：工程担当者作業の場合は２／管理費の場合は「０」が入っている必要がある
                    dammyData[(int)GridColumn.CompanyCode]      = intInstructorVal;
                    dammyData[(int)GridColumn.Unit]             = "";
                    dammyData[(int)GridColumn.NegotiationPrice] = "";
                    dammyData[(int)GridColumn.HopeCost]         = CostsValue.ToString( "#,0" );
                    dammyData[(int)GridColumn.ExecutionCost]    = CostsValue.ToString( "#,0" );
                    dammyData[(int)GridColumn.AmountConfigRate] = CalculattionPercent( CostsValue ).ToString( "0.00" );          // 全体売上を集計して比例配分する

                    CreateDataRow( dammyData, true );

                    m_CostsRowCount[5] = tmpGrid.RowCount - 1;

                    return;
                }

                //*** 修正時の場合
                int RowCounter = m_CostsRowCount[5];
                // Index 0 means the row was never created, so update mode writes nothing.
                if( RowCounter == 0 )
                {
                    return;
                }

                DataGridViewRow rowData = tmpGrid.Rows[RowCounter];
                rowData.Cells[(int)GridColumn.PayrollCreator].Value   = strCreateContent;
                rowData.Cells[(int)GridColumn.Unit].Value             = "";
                rowData.Cells[(int)GridColumn.NegotiationPrice].Value = "";
                rowData.Cells[(int)GridColumn.HopeCost].Value         = CostsValue.ToString( "#,0" );
                rowData.Cells[(int)GridColumn.ExecutionCost].Value    = CostsValue.ToString( "#,0" );
                rowData.Cells[(int)GridColumn.AmountConfigRate].Value = CalculattionPercent( CostsValue ).ToString( "0.00" );         // 総売上を直接利用へ

            }
            catch( Exception ex )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), ex.Message );
            }
        }
        /// <summary>
        /// 指示者行の金額を取得します
        /// </summary>
        /// <param name="InstructorHope"></param>
        /// <param name="InstructorExec"></param>
        private void GetInstructorLineValue( ref int InstructorHope, ref int InstructorExec )
        {
            // Reads the instructor row's hope and execution cost back from the grid, under the
            // same early-return rules as GetAssistantLineValue.
            DataGridViewEX tmpGrd = dgvAllDisplay;

            //*** 明細表無し
            if( ProductDefine.ProductType == (int)ProductDefine.ProductTypeDef.Originals && m_ConstructionBaseInfo.ConstructionPeriod < 16 )
            {
                return;
            }

            int RowCounter = m_CostsRowCount[5];
            if( RowCounter == 0 )
            {
                return;
            }
            InstructorHope = CommonMotions.cnvInt( tmpGrd.Rows[RowCounter].Cells[(int)GridColumn.HopeCost].Value );
            InstructorExec = CommonMotions.cnvInt( tmpGrd.Rows[RowCounter].Cells[(int)GridColumn.ExecutionCost].Value );
            return;
        }

        /// <summary>
        /// 明細処理用サブルーチン（粗利金額作成）
        /// </summary>
        /// <param name="CrearteRow"></param>
        private void CreateGrossProfit( bool CrearteRow )
        {
            // Gross profit is total sales minus the direct-cost totals from GetDetailTotal,
            // computed separately for the hope and execution columns; sales of 1,000,000 with hope
            // costs of 700,000 give 300,000.
            try
            {
                // Total sales come from label 7 with any backslash characters removed before
                // integer conversion.
                DataGridViewEX       tmpGrd = dgvAllDisplay;

                //*** 総売上を数値変換
                int totalSales = CommonMotions.cnvInt( m_DspLabelCtrl[7].Text.Replace( "\\", "" ) );

                // GetDetailTotal fills all five values through ref arguments, but only hopeCost
                // and execCost are used here.
                int hopeSales = 0;
                int execSales = 0;
                int hopeCost = 0;
                int execCost = 0;
                double acRate = 0;

                //***************************
                //*** 金額合計部分を計算処理へ変更する
                GetDetailTotal( ref hopeSales, ref execSales, ref hopeCost, ref execCost, ref acRate, false );            //工事直接費明細を整えず計算を行う

                //*** 粗利益計算
                int hopeGross = totalSales - hopeCost;
                // The ratio column of this row is derived from the execution gross profit.
                int execGross = totalSales - execCost;
                //***************************


                //*************************
                //*** 新規作成時
                if( CrearteRow )
                {
                    // New row: an empty separator row is appended first, so RowCount - 1
                    // afterwards is the gross-profit row, stored in m_CostsRowCount[4].
                    Object[]        dammyData = new Object[System.Enum.GetNames( typeof( GridColumn ) ).Length];

                    dammyData[(int)GridColumn.Expansion]        = "*";
                    dammyData[(int)GridColumn.GroupNo]          = 11;
                    dammyData[(int)GridColumn.Content]          = s_GroupTitle[11];
                    dammyData[(int)GridColumn.Unit]             = "";
                    dammyData[(int)GridColumn.NegotiationPrice] = "";
                    dammyData[(int)GridColumn.HopeCost]         = hopeGross.ToString( "#,0" );
                    dammyData[(int)GridColumn.ExecutionCost]    = execGross.ToString( "#,0" );
                    dammyData[(int)GridColumn.AmountConfigRate] = CalculattionPercent( execGross ).ToString( "0.00" );         // 全体売上を集計して比例配分する

                    //*** 空白行追加
                    AddEmptyRow();
                    CreateDataRow( dammyData, true );

                    //*** 行番号保管
                    m_CostsRowCount[4] = tmpGrd.RowCount - 1;
                }
                //*** 修正時の場合
                else
                {
                    //*** 行番号取得
                    int RowCounter = m_CostsRowCount[4];
                    // Index 0 means the row was never created, so update mode writes nothing.
                    if( RowCounter == 0 )
                    {
                        return;
                    }

                    tmpGrd.Rows[RowCounter].Cells[(int)GridColumn.HopeCost].Value         = hopeGross.ToString( "#,0" );
                    tmpGrd.Rows[RowCounter].Cells[(int)GridColumn.ExecutionCost].Value    = execGross.ToString( "#,0" );
                    tmpGrd.Rows[RowCounter].Cells[(int)GridColumn.AmountConfigRate].Value = CalculattionPercent( execGross ).ToString( "0.00" );         // 総売上を直接利用へ
                }
            }
            catch( Exception ex )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), ex.Message );
            }
        }

        /// <summary>
        /// 明細処理用サブルーチン（工事直接費明細作成）
        /// </summary>
        /// <param name="DetailRec"></param>
        /// <param name="RowData"></param>
        /// <returns></returns>
        private bool CalculateExpenss(  ConstructionBudgetDetail DetailRec, ref Object[] RowData )
        {
            // Rewrites a direct-cost detail row's amounts from total sales and its stored ratio.
            // Returns true when approval blocks recalculation (RowData untouched) or after the
            // rewrite, and false when the record has no text or an exception occurs.
            try
            {
                //*** 承認チェック
                if( ApprovalCheck() )
                {
                    return true;
                }

                //*** 値が無い場合再編集しない
                if( DetailRec.FirstString.Length == 0 )
                {
                    return false;
                }

                //*** 売上合計取得
                double SalesAmount = CommonMotions.cnvDouble( m_DspLabelCtrl[7].Text );

                    //レート
                    double rate = DetailRec.AmountConfigRate / 100;

                    //金額算出
                    int    sales = CommonMotions.cnvRound( SalesAmount * rate );

                    //再編集
                    RowData[(int)GridColumn.HopeCost]         = sales.ToString( "#,0" );
                    // Hope and execution cost both receive the same rounded amount, total sales
                    // times ratio / 100: sales of 2,000,000 at a ratio of 12.5 give 250,000; the
                    // ratio is redisplayed with two decimals.
                    RowData[(int)GridColumn.ExecutionCost]    = sales.ToString( "#,0" );
                    RowData[(int)GridColumn.AmountConfigRate] = DetailRec.AmountConfigRate.ToString( "#,0.00" );
                    return true;
            }

            catch( Exception ex )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), ex.Message );
                // An exception yields false, the same result as a record without text.
                return false;
            }
        }

        /// <summary>
        /// 給与加工表示文字列作成
        /// </summary>
        /// <param name="BetweenTimes"></param>
        /// <param name="monthSalary"></param>
        /// <param name="CostsValue"></param>
        /// <param name="Content"></param>
        /// <param name="AmountConfigRate"></param>
        private void CreatePayrollString( ref double BetweenTimes, ref int monthSalary, ref double CostsValue, ref string Content, ref double AmountConfigRate )
        {
            // Computes the creator's cost, ratio and breakdown text into the ref arguments from
            // the schedule mode; when neither radioButton1 nor radioButton3 without radioButton2
            // applies, the arguments keep the values passed in.
            try
            {
                //*** 売上
                double SalesAmount = CommonMotions.cnvDouble( m_DspLabelCtrl[7].Text );

                //*** m_DspLabelCtrl[8]：現場日程_工期開始日
                //*** m_DspLabelCtrl[9]：現場日程_工期終了日
                //*** m_DspLabelCtrl[10]：現場日程_施工時間

                if( radioButton1.Checked )
                {
                    // radioButton1 mode: the working days between the label 8 and 9 dates and
                    // m_CreatorMonthryCost go to CalcPayValueData with its last argument true,
                    // whereas the assistant calculation passes false.
                    BetweenTimes = CommonMotions.cnvDouble( m_DspLabelCtrl[10].Text );           //施工時間

                    //*** 工期開始日・終了日取得
                    DateTime    StartDate = CommonMotions.cnvDate( m_DspLabelCtrl[8].Text );
                    DateTime    EndDate = CommonMotions.cnvDate( m_DspLabelCtrl[9].Text );

                    monthSalary = m_CreatorMonthryCost;

                    int    passedDays = ClsCalendar.CalcPassedDaysCount( StartDate, EndDate );      //稼動日数

                    //*** 施工者費用計算
                    CommonMotions.CalcPayValueData( monthSalary, SalesAmount, passedDays, ref CostsValue, ref AmountConfigRate, true );
                    // The displayed monthly figure is the salary times s_SalaryCorrection, while
                    // the cost itself comes from the salary as passed to CalcPayValueData.
                    Content = string.Format( CommonDefine.s_SalaryCostMonthlyFormat, BetweenTimes.ToString( "0.00" ), ( monthSalary * CommonDefine.s_SalaryCorrection ).ToString( "#,0" ) );

                }
                else if( !radioButton2.Checked && radioButton3.Checked )
                {
                    // radioButton3 mode takes the man-day count from label 12 instead of the date
                    // range and shows it converted to months.
                    int useManDays = CommonMotions.cnvInt( m_DspLabelCtrl[12].Text );
                    monthSalary = m_CreatorMonthryCost;

                    //*** 使用人数をかけない
                    CommonMotions.CalcPayValueData( monthSalary, SalesAmount, useManDays, ref CostsValue, ref AmountConfigRate, true );
                    Content = string.Format( CommonDefine.s_SalaryCostMonthlyFormat, ClsCalendar.cnvMonthFromDays( useManDays ).ToString( "0.00" ), ( monthSalary * CommonDefine.s_SalaryCorrection ).ToString( "#,0" ) );
                }

                //*** ユーザコードとリーダチェック
                if( ! CheckUserAndLeader() )
                {
                    // Users failing CheckUserAndLeader keep the computed cost but get no breakdown
                    // text.
                    Content = string.Empty;
                }
            }
            catch( Exception ex )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), ex.Message );
            }
        }
        /// <summary>
        /// 明細処理用サブルーチン（給与加工表示作成）
        /// </summary>
        /// <param name="CreateRowLine"></param>
        /// <param name="ParentDate"></param>
        private void CreatePayrollCosts( bool CreateRowLine, DateTime[] ParentDate )
        {
            // Create-or-update for the creator (CREATOR_COST) row in slot 7, with the amounts
            // supplied by CreatePayrollString.
            try
            {
                //*** 採用パターンの時は工期変更に対応するため在籍期間と変えているかを調べて補足しておく
                DateTime        StDate;     //開始日
                DateTime        EdDate;     //終了日

                if( m_ConstructionBaseInfo.TyingFlg == 2 )
                {
                    // Tied pattern with a parent period different from the own period: under
                    // radioButton1 label 12 becomes the inclusive calendar days of the own period,
                    // otherwise its existing value is reformatted. This runs before the Originals
                    // return below, so the label is adjusted even when no row is made.
                    StDate = ParentDate[0];
                    EdDate = ParentDate[1];
                    if( ! ( StDate == m_ConstructionBaseInfo.ConstructionPeriodStart && EdDate == m_ConstructionBaseInfo.ConstructionPeriodEnd ) )
                    {
                        int i = 0;
                        if( radioButton1.Checked )
                        {
                            i = CalcDifferenceDate( m_ConstructionBaseInfo.ConstructionPeriodStart, m_ConstructionBaseInfo.ConstructionPeriodEnd );
                        }
                        else
                        {
                            i = CommonMotions.cnvInt( m_DspLabelCtrl[12].Text );
                        }

                        m_DspLabelCtrl[12].Text = i.ToString( "#,0" );
                    }
                }

                //*** 明細表無し
                if( ProductDefine.ProductType == (int)ProductDefine.ProductTypeDef.Originals && m_ConstructionBaseInfo.ConstructionPeriod < 16 )
                {
                    // Originals products with a construction period under 16 have no detail table,
                    // so no creator row is created or updated.
                    return;
                }

                double      JobTime = 0;             //作業時間
                double      CostsValue = 0;
                int         monthSalary = 0;
                string      strCreateContent = string.Empty;
                double      AmountConfigRate = 0;

                int GroupCount = 2;
                int intCreateVal = m_Constructor;
                // Costs stay zero unless a constructor is set and the creator panel is visible.
                if( intCreateVal != 0 && pnlGroup1.Visible  )
                {
                    CreatePayrollString( ref JobTime, ref monthSalary, ref CostsValue, ref strCreateContent, ref AmountConfigRate );
                }

                DataGridViewEX           tmpGrid = dgvAllDisplay;

                //*** 新規作成時
                if( CreateRowLine )
                {
                    Object[]        dammyData = new Object[System.Enum.GetNames( typeof( GridColumn ) ).Length];

                    string      strTitle = s_GroupTitle[14];

                    dammyData[(int)GridColumn.Expansion]        = "*";
                    dammyData[(int)GridColumn.GroupNo]          = (int)GridGroupName.CREATOR_COST;
                    // Unlike the instructor and assistant rows, the name from
                    // m_DspLabelLocalData[3] is always wrapped in 【…氏】, even when it is empty.
                    dammyData[(int)GridColumn.Content]          = string.Format( "{0}【{1}氏】", strTitle, m_DspLabelLocalData[3] );
                    dammyData[(int)GridColumn.PayrollCreator]   = strCreateContent;
                    dammyData[(int)GridColumn.DataType]         = GroupCount;              //データ区分：工程担当者作業の場合は２／管理費の場合は「０」が入っている必要がある
                    dammyData[(int)GridColumn.CompanyCode]      = intCreateVal;
                    dammyData[(int)GridColumn.Unit]             = "";
                    dammyData[(int)GridColumn.NegotiationPrice] = "";
                    dammyData[(int)GridColumn.HopeCost]         = CostsValue.ToString( "#,0" );
                    dammyData[(int)GridColumn.ExecutionCost]    = CostsValue.ToString( "#,0" );
                    dammyData[(int)GridColumn.AmountConfigRate] = CalculattionPercent( CostsValue ).ToString( "0.00" );         // 全体売上を集計して比例配分する

                    CreateDataRow( dammyData, true );

                    // The appended row's index is stored in slot 7 for later updates,
                    // GetCreatorLineValue and ClearDetailLine.
                    m_CostsRowCount[7] = tmpGrid.RowCount - 1;

                    return;
                }

                //*** 修正時の場合
                int RowCounter = m_CostsRowCount[7];
                if( RowCounter == 0 )
                {
                    return;
                }

                DataGridViewRow rowData = tmpGrid.Rows[RowCounter];
                rowData.Cells[(int)GridColumn.PayrollCreator].Value   = strCreateContent;
                rowData.Cells[(int)GridColumn.Unit].Value             = "";
                rowData.Cells[(int)GridColumn.NegotiationPrice].Value = "";
                rowData.Cells[(int)GridColumn.HopeCost].Value         = CostsValue.ToString( "#,0" );
                rowData.Cells[(int)GridColumn.ExecutionCost].Value    = CostsValue.ToString( "#,0" );
                rowData.Cells[(int)GridColumn.AmountConfigRate].Value = CalculattionPercent( CostsValue ).ToString( "0.00" );         // 全体売上を集計して比例配分する

            }
            catch( Exception ex )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), ex.Message );
            }
        }

        /// <summary>
        /// 出力期間計算：休日も含まれている
        /// </summary>
        /// <param name="StDate"></param>
        /// <param name="EdDate"></param>
        /// <returns></returns>
        public static int CalcDifferenceDate( DateTime StDate, DateTime EdDate )
        {

            // Counts calendar days from start to end inclusive, ignoring the time of day: the same
            // day gives 1, three days later gives 4 and an end one day before the start gives 0.
            try
            {
                //***************
                //*** 稼働日数算出 ※日＝（Date2 – Date1) +１
                TimeSpan diff = EdDate.Date - StDate.Date;

                //***********************
                //*** 日数を返す
                return ( int )( diff.Days + 1 );
            }
            catch( Exception ex )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), ex.Message );
                // Errors are logged and reported as 0 days.
                return 0;
            }
        }
        /// <summary>
        /// 施工者行の金額を取得します
        /// </summary>
        /// <param name="CreatorHope"></param>
        /// <param name="CreatorExec"></param>
        private void GetCreatorLineValue( ref int CreatorHope, ref int CreatorExec )
        {
            // Reads the creator row's hope and execution cost back from the grid, under the same
            // early-return rules as the assistant and instructor getters.
            DataGridViewEX tmpGrd = dgvAllDisplay;

            //*** 明細表無し
            if( ProductDefine.ProductType == (int)ProductDefine.ProductTypeDef.Originals && m_ConstructionBaseInfo.ConstructionPeriod < 16 )
            {
                return;
            }

            int RowCounter = m_CostsRowCount[7];
            if( RowCounter == 0 )
            {
                return;
            }
            CreatorHope = CommonMotions.cnvInt( tmpGrd.Rows[RowCounter].Cells[(int)GridColumn.HopeCost].Value );
            CreatorExec = CommonMotions.cnvInt( tmpGrd.Rows[RowCounter].Cells[(int)GridColumn.ExecutionCost].Value );
            return;
        }
        /// <summary>
        /// 明細処理用サブルーチン（純利益金額作成）
        /// </summary>
        /// <param name="CreateRowLine"></param>
        private void CreateNetIncome( bool CreateRowLine )
        {
            // Net income per column is total sales minus the direct costs from GetDetailTotal and
            // the instructor, assistant and creator row amounts read back from the grid; sales
            // 1,000,000, costs 600,000, instructor 100,000, assistant 50,000 and creator 150,000
            // give 100,000.
            try
            {
                DataGridViewEX       tmpGrd = dgvAllDisplay;

                //*** 明細表無し
                if( ProductDefine.ProductType == (int)ProductDefine.ProductTypeDef.Originals && m_ConstructionBaseInfo.ConstructionPeriod < 16 )
                {
                    // Originals products with a construction period under 16 have no detail table,
                    // so no net-income row is made.
                    return;
                }

                //*** 総売上を数値変換
                int TotalSales = CommonMotions.cnvInt( m_DspLabelCtrl[7].Text.Replace( "\\", "" ) );

                int     HopeSales = 0;
                int     ExecSales = 0;
                int     HopeCosts = 0;
                int     ExecCosts = 0;
                double  AcRates   = 0;

                //***************************
                //*** 金額合計部分を計算処理へ変更する
                GetDetailTotal( ref HopeSales, ref ExecSales, ref HopeCosts, ref ExecCosts, ref AcRates, false );            //工事直接費明細を整えず計算を行う

                // These start at zero because the Get*LineValue methods leave them unchanged when
                // their row does not exist.
                int     hopeAssistant = 0;
                int     execAssistant = 0;

                int     hopeInstructor = 0;
                int     execInstructor = 0;
            
                //*** 指示者金額取得
                GetInstructorLineValue( ref hopeInstructor, ref execInstructor );

                //*** 補助者金額取得
                GetAssistantLineValue( ref hopeAssistant, ref execAssistant );

                //*** 施工者金額取得
                int     hopeCreator = 0;
                int     execCreator = 0;

                GetCreatorLineValue( ref hopeCreator, ref execCreator );
                //***************************

                //*** 予算純利益 = 総売上 － 原価 － 指示者 － 補助者 － 施工者
                int SumARateA = TotalSales - HopeCosts - hopeInstructor - hopeAssistant - hopeCreator;

                //*** 実行純利益 = 総売上 － 原価 － 指示者 － 補助者 － 施工者
                int SumARateB = TotalSales - ExecCosts - execInstructor - execAssistant - execCreator;


                // New row follows an empty separator, with its index stored in m_CostsRowCount[8];
                // in update mode an index of 0 means no row and nothing is written.
                if( CreateRowLine )
                {
                    Object[]        dammyData = new Object[System.Enum.GetNames( typeof( GridColumn ) ).Length];

                    dammyData[(int)GridColumn.Expansion]        = "*";
                    dammyData[(int)GridColumn.GroupNo]          = 15;
                    dammyData[(int)GridColumn.Content]          = s_GroupTitle[15];
                    dammyData[(int)GridColumn.Unit]             = "";
                    dammyData[(int)GridColumn.NegotiationPrice] = "";
                    dammyData[(int)GridColumn.HopeCost]         = SumARateA.ToString( "#,0" );
                    dammyData[(int)GridColumn.ExecutionCost]    = SumARateB.ToString( "#,0" );
                    dammyData[(int)GridColumn.AmountConfigRate] = CalculattionPercent( SumARateB ).ToString( "0.00" );         // 全体売上を集計して比例配分する

                    //*** 空白行追加
                    AddEmptyRow();

                    CreateDataRow( dammyData, true );

                    m_CostsRowCount[8] = tmpGrd.RowCount - 1;
                }
                else
                {
                    int RowCounter = m_CostsRowCount[8];
                    if( RowCounter == 0 )
                    {
                        return;
                    }

                    tmpGrd.Rows[RowCounter].Cells[(int)GridColumn.HopeCost].Value         = SumARateA.ToString( "#,0" );
                    tmpGrd.Rows[RowCounter].Cells[(int)GridColumn.ExecutionCost].Value    = SumARateB.ToString( "#,0" );
                    tmpGrd.Rows[RowCounter].Cells[(int)GridColumn.AmountConfigRate].Value = CalculattionPercent( SumARateB ).ToString( "0.00" );         // 全体売上を集計して比例配分する

                }
            }
            catch( Exception ex )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), ex.Message );
            }
        }
        /// <summary>
        /// 指定行数のクリアー
        /// </summary>
        private void ClearDetailLine( int RowArrayCount )
        {
            // Resets one stored summary row, where RowArrayCount is an m_CostsRowCount slot such
            // as 5, 6 or 7 for instructor, assistant or creator, to empty text and zero amounts,
            // then refreshes gross profit, net income and the grand total in that order.
            try
            {
                if( ProductDefine.ProductType == (int)ProductDefine.ProductTypeDef.Originals && m_ConstructionBaseInfo.ConstructionPeriod < 16 )
                {
                    return;
                }

                DataGridViewEX           tmpGrd = dgvAllDisplay;

                //*** 行番号取得
                int RowCounter = m_CostsRowCount[RowArrayCount];

                DataGridViewRow rowData = tmpGrd.Rows[RowCounter];
                rowData.Cells[(int)GridColumn.PayrollCreator].Value     = "";
                rowData.Cells[(int)GridColumn.HopeCost].Value           = "0";
                rowData.Cells[(int)GridColumn.ExecutionCost].Value      = "0";
                rowData.Cells[(int)GridColumn.AmountConfigRate].Value   = "0.00";

                // Gross profit and net income are recomputed with false, so their existing rows
                // are rewritten rather than new rows appended.
                CreateGrossProfit( false );

                CreateNetIncome( false );

                CreateAllTotal( false );
            }
            catch( Exception ex )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), ex.Message );
            }
        }

        /// <summary>
        /// 明細ボタン表示領域を切り替えます
        /// </summary>
        private void DispControlLineButton()
        {
            // Shows the add, delete, up and down buttons only when the current row belongs to the
            // explanatory title, accounting expense or purchase group, or is a data-input row
            // directly below such a row; a read-only grid leaves the buttons as they are.
            try
            {
                //*** 参照専用時はスルー
                if( dgvAllDisplay.ReadOnly )
                {
                    return;
                }

                DataGridViewEX       tmpGrd = dgvAllDisplay;

                DataGridViewRow     chkRowData = tmpGrd.CurrentRow;
                bool            flgView = false;

                int chkValue = CommonMotions.cnvInt( chkRowData.Cells[(int)GridColumn.GroupNo].Value );
                switch( chkValue )
                {
                    case ( int )GridGroupName.EXPLANATORY_TITLE:                //説明見出し
                    case ( int )GridGroupName.ACCOUNTING_EXPENSES:              //管理費
                    case ( int )GridGroupName.PURCHASER_COST:                   //購入品
                        flgView = true;
                        break;

                    default:

                        //*** １つ上を調べる
                        if( chkValue == (int)GridGroupName.DATA_INPUT && tmpGrd.CurrentRow.Index > 0 )
                        {
                            // For a data-input row the group of the preceding row decides; the
                            // Index > 0 check keeps the first row from looking above the grid.
                            chkValue = CommonMotions.cnvInt( tmpGrd.Rows[tmpGrd.CurrentRow.Index - 1].Cells[(int)GridColumn.GroupNo].Value );
                            switch( chkValue )
                            {
                                case ( int )GridGroupName.EXPLANATORY_TITLE:                //説明見出し
                                case ( int )GridGroupName.ACCOUNTING_EXPENSES:              //管理費
                                case ( int )GridGroupName.PURCHASER_COST:                   //購入品
                                    flgView = true;
                                    break;
                            }
                        }
                        break;
                }

                // All four line buttons share the one visibility flag.
                btnLineAdd.Visible = flgView;
                btnLineDel.Visible = flgView;
                btnDispUp.Visible = flgView;
                btnDispDown.Visible = flgView;
            }
            catch( Exception ex )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), ex.Message );
            }
        }
        #endregion
    }
}
