/*
 * Fills an Excel template with construction daily reports, and also builds this form's process
 * context menu and opens the other process forms. PrintMain gets the reports in the print range
 * from GetPrintReports and reads each report's five detail lists through ReadPrintData. It works
 * out how many template pages the longest list needs, copies the template rows for the extra
 * pages, and then runs SetBlock1Data to SetBlock6Data in that order; SetBlock1Data calls
 * ExcelPrintCoverSeal once per page. Every block writer uses the m_UsedExcel that PrintMain
 * creates, and places each page's cells s_NumberOfRowInDetail rows times the page index below the
 * first page. UpDateProcessContextMenu sorts the other processes under three menu headings through
 * SetDropDownItems, and each ProcessExecute_ handler either brings an open sub-form to the front
 * or creates a new one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;

using log4net;
using MySql.Data.MySqlClient;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.DataEntry;
using ProcessManagement.Forms;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmDRConstruction : System.Windows.Forms.Form
    {
        /// <summary>
        /// 印影付き「表紙」を出力
        /// </summary>
        private void ExcelPrintCoverSeal(DailyDataConstruction DailyRec, int PageCnt)
        {
            // Both IO objects are closed in the finally block on every exit path, including the
            // early return after a failed approval read.
            IOMPersonInCharge ioMPersonInCharge = new IOMPersonInCharge();
            IOProcessApproval ioProcessApproval = new IOProcessApproval();
            
            try
            {
                // There are five seal slots. The query fills them from slot 0 in row order, and
                // slot 4 is then always overwritten with the report's own person, so at most four
                // approval rows reach the sheet.
                int[] fPersonCode = new int[5];
                string[] fDisplayString = new string[fPersonCode.Length];
                string[] fSealPrintName = new string[fPersonCode.Length];

				// The query keeps rows for this construction with approval code 6, the default
				// order number and a SEQNO other than 1. Rows come back in descending approval
				// sequence, with ties broken by the approval master's ascending sequence, and that
				// order decides which seal slot each approver takes.
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("SELECT B.PERSONCODE");
                sb.Append(", B.DISPLAYSTRING");
                sb.Append(", B.SEALPRINTNAME");
                sb.Append(" FROM PROCESSAPPROVAL A");
                sb.Append(", PERSONINCHARGEMASTER B");
				sb.Append(", SECURITYMASTER C");
				sb.Append(", APPROVALMASTER AS D");

                sb.AppendFormat(" Where A.ConstructionCode = {0}", ConstructionCode.ToString());
                // 工事日報書類（承認）
                sb.AppendFormat(" And A.ApprovalCode = {0}", 6);
                sb.AppendFormat(" AND A.ORDERNO = {0}", ProcessManagement.Common.CommonDefine.s_Default_OrderNo);	// デフォルトの発注No
                sb.Append(" AND A.SEQNO != 1");
                sb.Append(" AND B.PERSONCODE = A.PERSONCODE");
				sb.Append(" AND C.SECCODE = B.SECCODE");
				sb.Append(" And D.ApprovalCode = A.ApprovalCode");
				sb.Append(" And D.DepartmentCode = B.DepartmentCode");
				sb.Append(" And D.ApprovalPerson = A.PersonCode");

                sb.Append(" Order By A.SeqNo DESC, D.SeqNo ASC");
				
				ArrayList aList = new ArrayList();
                // If the read fails, the method returns without drawing any seal, and the finally
                // block still releases both readers.
                if (ioProcessApproval.ExecuteReader(sb.ToString(), ref aList, true) == false)
                {
                    return;
                }

                int i = 0;
                // Rows after the fifth are ignored. Slots that no row fills keep person code 0 and
                // null strings, and code 0 later means that nothing is drawn for that slot.
                foreach (object[] o in aList)
                {
                    if (i >= fPersonCode.Length) break;
                    ProcessApproval rec = new ProcessApproval();
                    fPersonCode[i] = ProcessManagement.Common.CommonMotions.cnvInt(o[0]);
                    fDisplayString[i] = ProcessManagement.Common.CommonMotions.cnvString(o[1]);
                    fSealPrintName[i] = ProcessManagement.Common.CommonMotions.cnvString(o[2]);
                    i++;
                }

                //================================================
                // ここから工事日報書類（承認した最後の人の1つ）
                //================================================
                int idx = fPersonCode.Length - 1;
                // The report author is looked up by primary key, and the record found supplies the
                // display text and seal name for slot 4, the last seal position.
                PersonInChargeMaster recP = new PersonInChargeMaster();
                string key = ioMPersonInCharge.CreatePrimarykeyString(DailyRec.PersonCode);
                ioMPersonInCharge.SelectAction(key, ref recP, true);

                fPersonCode[idx] = DailyRec.PersonCode;
                fDisplayString[idx] = recP.DisplayString;
                fSealPrintName[idx] = recP.SealPrintName;
                //================================================
                for (int n = fPersonCode.Length - 1; n >= 0; n--)
                {
                    // Each slot is compared with every lower slot, and a later duplicate is
                    // cleared so that each person gets one seal, the lowest slot winning. For
                    // example, codes [12,34,12,0,34] become [12,34,0,0,0]. If the author also
                    // appears among the approvers, it is slot 4 that gets cleared.
                    for (int k = n - 1; k >= 0; k--)
                    {
                        //承認者が同じだったら印影や印影以下の文字は入れない
                        if (fPersonCode[n] == fPersonCode[k])
                        {
                            // Only the code and the display text are cleared. The seal name stays,
                            // but it is never read, because code 0 makes the drawing loop skip the
                            // slot.
                            fPersonCode[n] = 0;
                            fDisplayString[n] = "";
                            break;
                        }
                    }
                }

                // One shape definition is reused for every seal; only the position, the text and
                // the font size change from slot to slot.
                OfficeShapeDefine shapeValue = new OfficeShapeDefine();
                shapeValue.ShapeSheetName = s_shapeSheetName;
                shapeValue.ShapeName = s_shapeName;
                shapeValue.ShapeWidth = s_ShapeSize[0, 0];
                shapeValue.ShapeHeight = s_ShapeSize[0, 1];

                // ここから印鑑
                int row = 21; // 表紙の行の開始
                // row advances by 2 for every slot, skipped ones included, so slot j always maps
                // to 21 + 2j: 21, 23, 25, 27, 29.
                for (int j = 0; j < fPersonCode.Length; j++)
                {
                    if (fPersonCode[j] != 0)
                    {
                        // Each slot takes its position from s_CoverSealPoint. The Y coordinate
                        // moves down by s_NextImageY once per page, so page 0 uses the table value
                        // and page 2 adds twice s_NextImageY.
                        shapeValue.ShapeDrowPointX = s_CoverSealPoint[j, 0];
                        shapeValue.ShapeDrowPointY = s_CoverSealPoint[j, 1] + s_NextImageY * PageCnt;
                        shapeValue.DrowText = fSealPrintName[j];

                        // 文字数で印鑑の文字サイズを変更
                        int l = fSealPrintName[j].Length - 1; // 印影印字は4文字までのはず！
                        // The font index is the seal name's length minus one, held within 0..4.
                        // One character uses index 0, three characters use 2, six or more use 4,
                        // and an empty name also falls back to 0.
                        if (l > 4)
                        {
                            l = 4;
                        }
                        if (l < 0)
                        {
                            l = 0;
                        }
                        shapeValue.FontSize = s_EstimateSeal1FontSize[l];

                        // The seal shape is copied before the name is written, so a seal is drawn
                        // even when its display text is empty.
                        m_UsedExcel.ExcelCopyShape(shapeValue);

                        // 氏名を記入
                        string sCol = CommonMotions.cnvNumberToAlphaCharacter(row);
                        // The name goes on the page's first row (1 plus the page offset). Its
                        // column comes from row, so here row acts as a column number rather than a
                        // row.
                        int rowM = 1 + s_NumberOfRowInDetail * PageCnt; // はじめは現場監督秘書の開始行
                        // Slots 0 to 2 (21, 23, 25) use the converted column as it is; slots 3 and
                        // 4 (27, 29) get an "A" put in front of it.
                        if (row > 25)
                        {
                            sCol = "A" + sCol;
                        }

                        // 印影が押されてたら記入
                        if (fDisplayString[j].Length != 0)
                        {
                            m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString(sCol, rowM), fDisplayString[j], "");
                        }
                    }
                    row += 2;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged here. SetBlock1Data carries on with the next page and
                // still reports success.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Both readers are closed and released on whichever path leaves the try block.
                ioProcessApproval.close(); ioProcessApproval = null;
                ioMPersonInCharge.close(); ioMPersonInCharge = null;
            }
        }


        #region Excelデータの作成

        /// <summary>
        /// 工事日報書類Ｄの1番目のブロック<br/>
        /// 工事名称、年月日、天候、ページ数　別記
        /// </summary>
        private ProcessManagement.Common.CommonDefine.RetunAnswer SetBlock1Data(DailyDataConstruction DailyRec, int PageCnt)
        {
            try
            {
                // The era text and the converted date are computed once and reused on every page,
                // because the report date is the same throughout.
                string today = CommonMotions.cnvJapaneseCalendar(DailyRec.DailyDataDate);
                string nengou = CommonMotions.GetNameOfAnEra(DailyRec.DailyDataDate);

                // The header cells are repeated on every page, and each page's rows sit
                // s_NumberOfRowInDetail rows below the previous page's.
                for (int i = 0; i < PageCnt; i++)
                {
                    // 年月日
                    int rowM = 2 + s_NumberOfRowInDetail * i; // はじめは現場監督秘書の開始行
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("M", rowM), nengou, "");													// 年号
                    // The year is the converted text up to its first 年, with the era name removed;
                    // for example, era followed by "5年…" gives "5". If the text has no 年, IndexOf
                    // returns -1, Substring throws, and the method returns Answer1.
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("N", rowM), today.Substring(0, today.IndexOf("年")).Replace(nengou, ""), "");	// 年
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("P", rowM), DailyRec.DailyDataDate.Month.ToString("00"), "");					// 月
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("R", rowM), DailyRec.DailyDataDate.Day.ToString("00"), "");					// 日
                    // Casting DayOfWeek gives 0 for Sunday through 6 for Saturday, so
                    // DayOfTheWeekString is indexed in that order.
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("T", rowM), CommonDefine.DayOfTheWeekString[(int)DailyRec.DailyDataDate.DayOfWeek], "");	// 曜日

                    // 工事_改
                    rowM = 3 + s_NumberOfRowInDetail * i; // はじめは現場監督秘書の開始行
                    // m_ConstructionBaseInfoDetail must already be loaded; its DetailString fills
                    // the construction-name cell on every page.
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("C", rowM), m_ConstructionBaseInfoDetail.DetailString, "");

                    // 天候
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("P", rowM), DailyRec.Weather, "");

                    // 現場監督秘書の印影印字
                    ExcelPrintCoverSeal(DailyRec, i);
                }

                // Seal errors are handled inside ExcelPrintCoverSeal, so Answer0 comes back even
                // if a page's seals could not be drawn.
                return CommonDefine.RetunAnswer.Answer0;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // A result other than Answer0 makes PrintMain skip the remaining blocks and end
                // the run with Answer6.
                return CommonDefine.RetunAnswer.Answer1;
            }
        }

        /// <summary>
        /// 工事日報書類Ｄの2番目のブロック<br/>
        /// 保安員
        /// </summary>
        private ProcessManagement.Common.CommonDefine.RetunAnswer SetBlock2Data(ArrayList DetailList, int TotalCount)
        {
            try
            {
                // nextRow counts the pages already filled, row is the sheet row being written, and
                // listRow is the 1-based position within the current page. lineSeq is the line
                // number shown in column A and runs on across pages without resetting.
                int nextRow = 0;
                int row = 7;							// 固定の明細行転記開始行
                int listRow = 1;						// 固定の明細行表示件数
                int lineSeq = 1;
                // The three sums add up over all rows and are never reset, so every subtotal
                // written is a running total from the first row.
                double totalManSumY = 0;				// 人工小計(朝礼前)
                double totalManSumA = 0;				// 人工小計(朝礼後)
                double totalManSum = 0;					// 人工合計

                // Each o holds one row of PrintMain's detail SELECT in column order, which ends
                // with COMPANYCODE at index 7.
                foreach (object[] o in DetailList)
                {
                    #region 明細表示(独自分)
                    //明細が予定行を超えるようであれば計算式に変数を付け足して印刷
                    if (listRow > s_FixDetailListRow)
                    {
                        // This runs on the first row that does not fit. The running totals are
                        // written on the row just after the page's last detail row, which on the
                        // first page is row 7 + s_FixDetailListRow, and then row moves to row 7 of
                        // the next page.
                        m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("D", row), totalManSumY.ToString("#,0.0"), "");		// 人工小計(朝礼前)
                        m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("E", row), totalManSumA.ToString("#,0.0"), "");		// 人工小計(朝礼後)
                        m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("AD", row), totalManSum.ToString("#,0.0"), "");		// 人工合計

                        nextRow++;															// 明細行+施工位置の印
                        row = 7 + nextRow * s_NumberOfRowInDetail;		// 固定の明細行転記開始行
                        listRow = 1;														// 固定の明細行表示件数
                    }
                    #endregion
                    
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("A", row), lineSeq.ToString(), "");							// 行番号
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("B", row), CommonMotions.cnvString(o[0]), "");				// 項目名｜(昼夜の別)

                    // A row with no company name and company code -1 is printed as
                    // s_MyCompanyName. Any other row prints its company name, which may be blank.
                    if(CommonMotions.cnvString(o[1]).Length == 0 && CommonMotions.cnvInt(o[7]) == -1)
                    {
                        // 自社で昼なら自社と記入
                        m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("C", row), s_MyCompanyName, "");						// 会社名
                    }
                    else
                    {
                        m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("C", row), CommonMotions.cnvString(o[1]), "");			// 会社名
                    }

                    // Values go through cnvDouble and are formatted with a thousands separator and
                    // one decimal place, so 1234.5 prints as "1,234.5" and 2 prints as "2.0".
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("D", row), CommonMotions.cnvDouble(o[2]).ToString("#,0.0"), "");			// 人工(朝礼前)
                    totalManSumY += CommonMotions.cnvDouble(o[2]);																					// 人工小計(朝礼前)

                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("E", row), CommonMotions.cnvDouble(o[3]).ToString("#,0.0"), "");			// 人工(朝礼後)
                    totalManSumA += CommonMotions.cnvDouble(o[3]);																					// 人工小計(朝礼後)
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("F", row), CommonMotions.cnvString(o[4]), "");								// 氏名
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("R", row), CommonMotions.cnvString(o[5]), "");								// 備考
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("AD", row), CommonMotions.cnvDouble(o[6]).ToString("#,0.0"), "");			// 人工合計
                    totalManSum += CommonMotions.cnvDouble(o[6]);																					// 人工合計

                    // The three counters move together: listRow tracks how full the page is, row
                    // gives the next sheet row, and lineSeq gives the next visible number.
                    listRow++;							// 固定の明細行表示件数
                    row++;								// 固定の明細行転記開始行
                    lineSeq++;
                }

                //最終(ページ)の記入
                if (totalManSumY != 0 || totalManSumA != 0)
                {
                    // The closing totals are written only when the before-assembly or
                    // after-assembly sum is non-zero, so an empty list, or one with all-zero
                    // counts, leaves that row blank. They go on row 27 of the last page used.
                    row = 27 + nextRow * s_NumberOfRowInDetail;		// 固定の明細行転記開始行
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("D", row), totalManSumY.ToString("#,0.0"), "");			// 人工小計(朝礼前)
                    // The after-assembly cell on the final row shows totalManSumA, as on the
                    // overflow rows.
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("E", row), totalManSumA.ToString("#,0.0"), "");				// 人工小計(朝礼後)
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("AD", row), totalManSum.ToString("#,0.0"), "");			// 人工合計
                }

                // Answer0 tells PrintMain to go on to the next block.
                return CommonDefine.RetunAnswer.Answer0;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return CommonDefine.RetunAnswer.Answer1;
            }
        }

        /// <summary>
        /// 工事日報書類Ｄの3番目のブロック<br/>
        /// 搬入
        /// </summary>
        private ProcessManagement.Common.CommonDefine.RetunAnswer SetBlock3Data(ArrayList VehiclesList)
        {
            try
            {
                // Paging works as in SetBlock2Data, but with a fixed five rows per page and no
                // totals. Items 1 to 5 land on s_FixVehiclesStartLine through +4, and item 6 goes
                // to the same start line one page down.
                int rowNum = 0;
                int row = FrmDRConstruction.s_FixVehiclesStartLine;
				int listRow = 1;   										// 固定の明細行表示件数　ブロックによって変わるので、ブロックごとにリセット！
                int lineSeq = 1;

				#region 搬入
				// aryDr follows the column order of PrintMain's vehicle SELECT: OWNER, MODEL,
				// PERFORMANCE, DRIVER, STARTWORKINGTIME, ENDWORKINGTIME.
				foreach (object[] aryDr in VehiclesList)
				{
					#region 搬入
					// 明細表示
					if (listRow > 5)
					{
						rowNum++;														// 明細行+施工位置の印
					row = FrmDRConstruction.s_FixVehiclesStartLine + rowNum * s_NumberOfRowInDetail;// 固定の明細行転記開始行
						listRow = 1;    												// 固定の明細行表示件数
					}

					m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("A", row), lineSeq.ToString(), "");												// 行番号
					m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("B", row), CommonMotions.cnvString(aryDr[0]), "");										// 会社名

					m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("D", row), CommonMotions.cnvString(aryDr[1]), "");										// 車種
					m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("F", row), CommonMotions.cnvString(aryDr[2]), "");										// 登録ナンバー
					m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("M", row), CommonMotions.cnvString(aryDr[3]), "");										// 種類

					// Times are shown with ToShortTimeString, which uses the current culture's
					// short time pattern and drops the date part.
					DateTime dteFr = CommonMotions.cnvDate(aryDr[4]);
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("S", row), dteFr.ToShortTimeString(), "");												// （出）時
					DateTime dteTo = CommonMotions.cnvDate(aryDr[5]);
					m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("Z", row), dteTo.ToShortTimeString(), "");												// （退）時

					listRow++;      // 固定の明細行表示件数
					row++;          // 固定の明細行転記開始行
                    lineSeq++;
                    #endregion
                }
                #endregion

                return CommonDefine.RetunAnswer.Answer0;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return CommonDefine.RetunAnswer.Answer1;
            }
        }

        /// <summary>
        /// 工事日報書類Ｄの4番目のブロック<br/>
        /// 使用材料
        /// </summary>
        private ProcessManagement.Common.CommonDefine.RetunAnswer SetBlock4Data(ArrayList MaterialsList)
        {
            try
            {
                // Uses the same five-rows-per-page paging as SetBlock3Data, starting at
                // s_FixMaterialsStartLine. The limit of 5 must match the (Count + 4) / 5 page
                // count in PrintMain.
                int rowNum = 0;
				int row = FrmDRConstruction.s_FixMaterialsStartLine;	// 固定の明細行転記開始行
				int listRow = 1;   										// 固定の明細行表示件数　ブロックによって変わるので、ブロックごとにリセット！
                int lineSeq = 1;

				#region 使用材料
				// aryDr follows the column order of the materials SELECT: MATERIALS, QUANTITY,
				// PRODUCTION, DELIVERY, QUALITYCONTROL.
				foreach (object[] aryDr in MaterialsList)
				{
					#region 使用材料
					// 明細表示
					if (listRow > 5)
					{
						rowNum++;                                                       // 明細行+施工位置の印
						row = FrmDRConstruction.s_FixMaterialsStartLine + rowNum * s_NumberOfRowInDetail;     // 固定の明細行転記開始行
						listRow = 1;    												// 固定の明細行表示件数
					}

					m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("A", row), lineSeq.ToString(), "");												// 行番号
					m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("B", row), CommonMotions.cnvString(aryDr[0]), "");										// 材料名
					// The quantity goes through cnvInt and "#,0", so it prints as a whole number
					// with thousands separators, for example 12345 as "12,345".
					m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("D", row), CommonMotions.cnvInt(aryDr[1]).ToString("#,0"), "");										// 数量

					m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("F", row), CommonMotions.cnvString(aryDr[2]), "");										// 規格
					m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("M", row), CommonMotions.cnvString(aryDr[3]), "");										// 発注日
					m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("S", row), CommonMotions.cnvString(aryDr[4]), "");										// Ｎｏ

					listRow++;											// 固定の明細行表示件数
					row++;												// 固定の明細行転記開始行
                    lineSeq++;
                    #endregion
                }
                #endregion

                return CommonDefine.RetunAnswer.Answer0;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return CommonDefine.RetunAnswer.Answer1;
            }
        }

        /// <summary>
        /// 工事日報書類Ｄの5番目のブロック<br/>
        /// 下請業者  
        /// </summary>
        private ProcessManagement.Common.CommonDefine.RetunAnswer SetBlock5Data(ArrayList SubcontrList)
        {
            try
            {
                // Paging uses s_FixSubcontrListRow rows per page from s_FixSubcontrStartLine, the
                // same constant PrintMain divides by when it counts pages.
                int nextRow = 0;
                int row = FrmDRConstruction.s_FixSubcontrStartLine;		// 固定の明細行転記開始行		// 47 | 配置
                int listRow = 1;   										// 固定の明細行表示件数　ブロックによって変わるので、ブロックごとにリセット！
                int lineSeq = 1;

				#region 下請
				// aryDr follows the subcontractor SELECT: ATTENDEE, then CONTENTSTEXT.
				foreach (object[] aryDr in SubcontrList)
				{
					#region 下請
					// 明細表示
					if (listRow > FrmDRConstruction.s_FixSubcontrListRow)
					{
						nextRow++;															// 明細行+施工位置の印
						row = FrmDRConstruction.s_FixSubcontrStartLine + nextRow * s_NumberOfRowInDetail;		// 固定の明細行転記開始行
						listRow = 1;														// 固定の明細行表示件数
					}

					m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("A", row), lineSeq.ToString(), "");												// 行番号
					m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("B", row), CommonMotions.cnvString(aryDr[0]), "");										// 会社名
					m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("D", row), CommonMotions.cnvString(aryDr[1]), "");										// 工事内容

					listRow++;											// 固定の明細行表示件数
					row++;												// 固定の明細行転記開始行
                    lineSeq++;
                    #endregion
                }
                #endregion

                return CommonDefine.RetunAnswer.Answer0;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return CommonDefine.RetunAnswer.Answer1;
            }
        }

        /// <summary>
        /// 工事日報書類Ｄの6番目のブロック<br/>
        /// その他
        /// </summary>
        private ProcessManagement.Common.CommonDefine.RetunAnswer SetBlock6Data(ArrayList FieldList)
        {
            try
            {
                // This block has no paging. Each record's SEQNO picks its row directly, so SEQNO 1
                // lands on s_FixFeildStartLine and SEQNO 4 lands three rows below it, always
                // within the first page's rows.
                int row = 0;
                int linePos = s_FixFeildStartLine;  // 固定の明細行転記開始行		// 60 | その他を記載
                int lineSeq = 0;

                #region その他
                // aryDr holds SEQNO, PATROLTIME and CONTENTSTEXT. Two records with the same SEQNO
                // write to the same row, and the later record's values remain.
                foreach (object[] aryDr in FieldList)
				{
					#region その他
					//差込用位置の番号
					lineSeq = CommonMotions.cnvInt(aryDr[0]);
					row = linePos + (lineSeq - 1);
                    //現地の発時間
                    DateTime dte = CommonMotions.cnvDate(aryDr[1]);
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("C", row), dte.ToShortTimeString(), "");
                    //現地の発用方向
                    m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("D", row), CommonMotions.cnvString(aryDr[2]), "");
                    #endregion
                }
                #endregion

                return CommonDefine.RetunAnswer.Answer0;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return CommonDefine.RetunAnswer.Answer1;
            }
        }

        /// <summary>
        /// 工事日報印刷処理（印刷範囲の日報を1日1シートで出力する）
        /// </summary>
        public void PrintMain()
        {
            // rtAns records why printing ended. The finally block turns any value other than
            // Answer0 into an error message, and Answer7 is shown as an interruption.
            CommonDefine.RetunAnswer rtAns = CommonDefine.RetunAnswer.Answer0;
            IODailyDataConstruction ioReport = new IODailyDataConstruction();
            try
            {
                // Progress updates and the completion step go through Invoke, which runs them on
                // the thread that owns the form, so they can be called from whatever thread runs
                // this method.
                m_UsedExcel = new UsedExcel();
                this.Invoke(new SetProgressValueDelegate(SetProgressValue), ++m_ProgressCount);

                // The template is opened from the working directory. If that fails, the result is
                // Answer5 and no sheet is built.
                if (!m_UsedExcel.ExcelBookOpen(Environment.CurrentDirectory + CommonDefine.s_ExcelOriginalFileName))
                {
                    rtAns = CommonDefine.RetunAnswer.Answer5;
                    return;
                }
                this.Invoke(new SetProgressValueDelegate(SetProgressValue), ++m_ProgressCount);

                foreach (DailyDataConstruction DailyRec in GetPrintReports())
                {
                    // m_Canceled is checked once per report, so a cancel takes effect before the
                    // next report's sheet is created.
                    if (m_Canceled)
                    {
                        rtAns = CommonDefine.RetunAnswer.Answer7;
                        return;
                    }

                    // Each list holds the rows of one report, read with that report's key and
                    // ordered by SEQNO. The column order of each SELECT is the index order its
                    // block writer reads.
                    ArrayList DetailList = ReadPrintData(ioReport, DailyRec, "SELECT B.JOBCATEGORYNAME, C.COMPANYNAME, A.TODAYHEADCOUNT, A.TOTALHEADCOUNT, A.TODAYWORK, A.NEXTDAYWORK, A.NEXTDAYHEADCOUNT, A.COMPANYCODE FROM DAILYDATADETAIL A LEFT JOIN SUBCONTRACTORJOBCATEGORY B ON A.JOBCATEGORYCODE = B.JOBCATEGORYCODE LEFT JOIN SUBCONTRACTORMASTER C ON A.COMPANYCODE = C.COMPANYCODE");
                    ArrayList VehiclesList = ReadPrintData(ioReport, DailyRec, "SELECT OWNER, MODEL, PERFORMANCE, DRIVER, STARTWORKINGTIME, ENDWORKINGTIME FROM DAILYDATAVEHICLES");
                    ArrayList MaterialsList = ReadPrintData(ioReport, DailyRec, "SELECT MATERIALS, QUANTITY, PRODUCTION, DELIVERY, QUALITYCONTROL FROM DAILYDATAMATERIALS");
                    ArrayList SubcontrList = ReadPrintData(ioReport, DailyRec, "SELECT ATTENDEE, CONTENTSTEXT FROM DAILYDATASUBCONTRACTORS");
                    ArrayList FieldList = ReadPrintData(ioReport, DailyRec, "SELECT SEQNO, PATROLTIME, CONTENTSTEXT FROM DAILYDATAFIELD");

                    // 各ブロックの行数からページ数を求める
                    int PageCnt = 1;
                    // The page count is the largest rounded-up quotient of rows over rows per page
                    // among four of the lists, and never less than 1. With 0 vehicles, (0+4)/5
                    // gives 0 and the minimum of 1 applies; 6 vehicles give 2 and 11 give 3.
                    // SetBlock6Data's rows are not paged and do not count.
                    PageCnt = Math.Max(PageCnt, (DetailList.Count + s_FixDetailListRow - 1) / s_FixDetailListRow);
                    PageCnt = Math.Max(PageCnt, (VehiclesList.Count + 4) / 5);
                    PageCnt = Math.Max(PageCnt, (MaterialsList.Count + 4) / 5);
                    PageCnt = Math.Max(PageCnt, (SubcontrList.Count + s_FixSubcontrListRow - 1) / s_FixSubcontrListRow);

                    // テンプレートから日報シートを作り、2ページ目以降はテンプレートの行を複写する
                    m_UsedExcel.ExcelSheetGet(s_SheetName, true, DailyRec.DailyDataDate.ToString("yyyyMMdd") + "_" + DailyRec.PersonCode.ToString());
                    // The sheet is named with the report date as yyyyMMdd, an underscore and the
                    // person code. With N = s_NumberOfRowInDetail, extra page i copies template
                    // rows 1..N to N*i+1..N*(i+1) and widens the print area to $A$1:$AD$N*(i+1).
                    // For three pages, page 2 gets rows N+1..2N and page 3 gets rows 2N+1..3N.
                    for (int i = 1; i < PageCnt; i++)
                    {
                        string PrintArea = string.Format("$A$1:$AD${0}", s_NumberOfRowInDetail * (i + 1));
                        m_UsedExcel.ExcelSheetGet(s_SheetName, false, "");
                        m_UsedExcel.ExcelCopyRow(string.Format("1:{0}", s_NumberOfRowInDetail), string.Format("{0}:{1}", s_NumberOfRowInDetail * i + 1, s_NumberOfRowInDetail * (i + 1)), PrintArea, i + 1);
                    }

                    // TotalCount adds up column 3 (TOTALHEADCOUNT) of the detail rows, and the int
                    // cast cuts off any fraction, so 12.7 becomes 12.
                    double TotalCount = 0;
                    foreach (object[] o in DetailList) TotalCount += CommonMotions.cnvDouble(o[3]);

                    // The || chain runs the blocks in order and stops at the first result that is
                    // not Answer0. The later blocks of that report stay unwritten, and the whole
                    // run ends with Answer6.
                    if (SetBlock1Data(DailyRec, PageCnt) != CommonDefine.RetunAnswer.Answer0
                        || SetBlock2Data(DetailList, (int)TotalCount) != CommonDefine.RetunAnswer.Answer0
                        || SetBlock3Data(VehiclesList) != CommonDefine.RetunAnswer.Answer0
                        || SetBlock4Data(MaterialsList) != CommonDefine.RetunAnswer.Answer0
                        || SetBlock5Data(SubcontrList) != CommonDefine.RetunAnswer.Answer0
                        || SetBlock6Data(FieldList) != CommonDefine.RetunAnswer.Answer0)
                    {
                        rtAns = CommonDefine.RetunAnswer.Answer6;
                        return;
                    }
                    this.Invoke(new SetProgressValueDelegate(SetProgressValue), ++m_ProgressCount);
                }

                // Once all reports are written, Yes prints the book and No saves it; any other
                // dialog result does neither.
                if (m_PrintresRet == DialogResult.Yes)
                {
                    m_UsedExcel.ExcelSheetPrint();
                }
                else if (m_PrintresRet == DialogResult.No)
                {
                    string filePath = m_SelectSaveExcel;
                    if (CommonMotions.ChkDirPath(filePath, true))
                    {
                        // The save path is the chosen folder, a backslash, the construction code
                        // and s_ExcelBookName. Nothing is written if ChkDirPath returns false.
                        filePath += string.Format("\\{0}{1}", m_ConstructionCode, s_ExcelBookName);
                        m_UsedExcel.SaveSwitch = true;
                        m_UsedExcel.ExcelSaveBook(filePath);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                rtAns = CommonDefine.RetunAnswer.Answer1;
            }
            finally
            {
                // Cleanup runs in this order: the report reader is closed, the screen is restored
                // through ThreadCompleted, and then the workbook is closed and released.
                ioReport.close();
                ioReport = null;
                this.Invoke(new ThreadCompletedDelegate(ThreadCompleted));
                if (m_UsedExcel != null)
                {
                    m_UsedExcel.ExcelBookClose();
                }
                m_UsedExcel = null;
                if (rtAns != CommonDefine.RetunAnswer.Answer0)
                {
                    // Answer7 shows 印刷中断 and every other failure code shows 印刷エラー. A successful
                    // save also confirms completion, while a successful print shows no message.
                    MessageBox.Show(rtAns == CommonDefine.RetunAnswer.Answer7 ? "印刷中断" : "印刷エラー", "印刷エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (m_PrintresRet == DialogResult.No)
                {
                    MessageBox.Show("保存が終了しました。", "終　了", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// 印刷範囲の日報（全期間、または指定期間）
        /// </summary>
        private List<DailyDataConstruction> GetPrintReports()
        {
            List<DailyDataConstruction> lstReport = new List<DailyDataConstruction>();
            // When m_PrintRange is 1, only reports dated from the start date to the completion
            // date, both included by BETWEEN, are taken. Any other value takes all of the
            // construction's reports.
            string strSql = "SELECT PERSONCODE, DAILYDATADATE, WEATHER FROM DAILYDATACONSTRUCTION WHERE CONSTRUCTIONCODE = @ConstrCode";
            if (m_PrintRange == 1)
            {
                strSql += " AND DAILYDATADATE BETWEEN @StartDate AND @CompDate";
            }
            strSql += " ORDER BY DAILYDATADATE, PERSONCODE";

            using (MySqlConnection con = new MySqlConnection(DBCommon.Instance.DBConnectString))
            using (MySqlCommand cmd = new MySqlCommand(strSql, con))
            {
                // All three parameters are bound on every call; the two date parameters go unused
                // when the range clause is absent. .Date sets both bounds to midnight.
                cmd.Parameters.AddWithValue("@ConstrCode", m_ConstructionCode);
                cmd.Parameters.AddWithValue("@StartDate", m_PrintStartDate.Date);
                cmd.Parameters.AddWithValue("@CompDate", m_PrintCompDate.Date);
                con.Open();
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    // Rows come back ordered by date and then person code, and that is the order
                    // in which PrintMain creates the sheets. No rows give an empty list, and then
                    // no report sheet is built.
                    while (reader.Read())
                    {
                        DailyDataConstruction rec = new DailyDataConstruction();
                        rec.PersonCode = CommonMotions.cnvInt(reader.GetValue(0));
                        rec.DailyDataDate = CommonMotions.cnvDate(reader.GetValue(1));
                        // ConstructionCode is taken from the form's field, not from the row.
                        rec.ConstructionCode = m_ConstructionCode;
                        rec.Weather = CommonMotions.cnvString(reader.GetValue(2));
                        lstReport.Add(rec);
                    }
                }
            }
            return lstReport;
        }

        /// <summary>
        /// 日報1日分の明細読込（日報の識別キーで絞り、連番順）
        /// </summary>
        private ArrayList ReadPrintData(IODailyDataConstruction ioReport, DailyDataConstruction DailyRec, string strSelect)
        {
            ArrayList arList = new ArrayList();
            // The key built from person, date and construction is appended straight after
            // strSelect. Every select passed in therefore ends at its FROM table with no condition
            // of its own, and each table needs a SEQNO column for the ORDER BY.
            string strKey = ioReport.CreatePrimarykeyString(DailyRec.PersonCode, DailyRec.DailyDataDate, m_ConstructionCode);
            // Whatever rows the reader collected are returned as they are; a report with no rows
            // in that table gives an empty list.
            ioReport.ExecuteReader(strSelect + strKey + " ORDER BY SEQNO", ref arList, true);
            return arList;
        }

        /// <summary>
        /// 進捗ゲージの更新
        /// </summary>
        private void SetProgressValue(int num)
        {
            // The value is held at Maximum because ProgressBar.Value throws
            // ArgumentOutOfRangeException above it, and PrintMain adds one per report, plus two at
            // the start, without checking the bar's range.
            PrintProgress.Value = Math.Min(num, PrintProgress.Maximum);
            PrintProgress.Update();
        }

        /// <summary>
        /// 印刷終了時の画面復帰
        /// </summary>
        private void ThreadCompleted()
        {
            // PrintMain invokes this from its finally block, so the bar is hidden and
            // PrintButtonVisbleControl(false) runs on every way printing can end.
            PrintProgress.Visible = false;
            PrintButtonVisbleControl(false);
        }
		#endregion

		/// <summary>
		/// プロセスの数
		/// </summary>
		private int GetProcessCount()
		{
            IODailyDataConstruction ioDailyDataConstruction = new IODailyDataConstruction();
			
			try
			{
				ArrayList arrList = new ArrayList();
				// Counts this construction's daily report rows; the ORDER BY has no effect on the
				// count. An exception gives 0, and the reader is closed in finally either way.
				string strSql = "SELECT A.CONSTRUCTIONCODE, A.DAILYDATADATE FROM DailyDataConstruction A";
				strSql += string.Format(" WHERE A.CONSTRUCTIONCODE = {0}", this.m_ConstructionCode);
				strSql += " ORDER BY A.CONSTRUCTIONCODE, A.DAILYDATADATE";
				ioDailyDataConstruction.ExecuteReader(strSql, ref arrList, true);
				return arrList.Count;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return 0;
			}
			finally
			{
				ioDailyDataConstruction.close();
				ioDailyDataConstruction = null;
			}
		}


        /// <summary>
        /// 右クリックメニューの作成
        /// </summary>
        /// <param name="bSubForm">サブフォルダ名</param>
        private void CreateProcessContextMenu(bool bSubForm)
        {
            // Wraps UpDateProcessContextMenu. That method has its own catch, so this outer catch
            // only sees what escapes it.
            try
            {
                //右クリックメニューの作成
                this.UpDateProcessContextMenu(bSubForm);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        /// <summary>
        /// 右クリックメニューのリストを描く
        /// </summary>
        /// <param name="bSubForm">サブフォルダ名</param>
        private void UpDateProcessContextMenu(bool bSubForm = false)
        {
			try
			{
				// ClsProcessExist.ConstructionCode is assigned before GetProcessList is called,
				// which fills lstProc with pairs of process number and display name.
				List<KeyValuePair<int, string>> lstProc = new List<KeyValuePair<int, string>>();
				ClsProcessExist.ConstructionCode = this.m_ConstructionCode;
				ClsProcessExist.GetProcessList(ref lstProc, s_CurrentProcessNo);

				// The menu is rebuilt from scratch on each call: the old items are cleared, then
				// メニューへ戻る and the three group headings are added. The headings stay even when no
				// process falls into a group.
				this.m_ProcessContextMenuStrip.Items.Clear();
				this.m_ProcessContextMenuStrip.Items.Add(new ToolStripMenuItem("メニューへ戻る", null, this.ProcessExecute_MainMenu));

				// カスタマイズ対応　ここから
				ToolStripMenuItem fMenuItemOrder = new ToolStripMenuItem();
				fMenuItemOrder.Text = "受注管理";
				this.m_ProcessContextMenuStrip.Items.Add(fMenuItemOrder);


				ToolStripMenuItem fMenuItemConst = new ToolStripMenuItem();
				fMenuItemConst.Text = "施工管理";
				this.m_ProcessContextMenuStrip.Items.Add(fMenuItemConst);

				ToolStripMenuItem fMenuItemMatter = new ToolStripMenuItem();
				fMenuItemMatter.Text = "業務管理";
				this.m_ProcessContextMenuStrip.Items.Add(fMenuItemMatter);

				// There is one flag per group (0 受注管理, 1 施工管理, 2 業務管理), telling SetDropDownItems
				// whether that group already holds an item and needs a separator first.
				bool[] bSubmenu = new bool[3]; ;

				// Iteration starts at index 1, so lstProc[0] never becomes a menu item. The
				// current process and any process that GetImplementationProcess rejects are
				// skipped as well.
				for (int i = 1; i < lstProc.Count; i++)
				{
					KeyValuePair<int, string> rec = lstProc[i];
					if (rec.Key == s_CurrentProcessNo) continue;
					if (ClsExcute.GetImplementationProcess(rec.Key) == false) continue;

					// Process numbers not listed in the switch add no item. Each entry goes under
					// the group whose menu item is passed; for example, ConstructionApprovalEntry
					// and TAndPCosts go under 業務管理, while WorkForm goes under 施工管理.
					switch (rec.Key)
					{
						// 受注管理
						case 2:                                                         // "2 工事基本情報"
							// Process 2 is matched as a literal here, and
							// ProcessExecute_ConstructionBaseInfo uses the same literal 2 as its
							// sub-form slot.
							SetDropDownItems(rec.Value, this.ProcessExecute_ConstructionBaseInfo, ref fMenuItemOrder, ref bSubmenu[0]);
							break;
						case (int)CommonDefine.e_ProcessDispNo.EstimateInput:           // "3 見積入力"
							SetDropDownItems(rec.Value, this.ProcessExecute_EstimateInput, ref fMenuItemOrder, ref bSubmenu[0]);
							break;

						case (int)CommonDefine.e_ProcessDispNo.EstimatePrint:           // "4 見積印刷"
							SetDropDownItems(rec.Value, this.ProcessExecute_EstimatePrint, ref fMenuItemOrder, ref bSubmenu[0]);
							break;

						case (int)CommonDefine.e_ProcessDispNo.ManagementBudgetEstimate:     // "5 管理予算見積"
							SetDropDownItems(rec.Value, this.ProcessExecute_EstimateBudget, ref fMenuItemOrder, ref bSubmenu[0]);
							break;

						// 施工管理
						case (int)CommonDefine.e_ProcessDispNo.ConstructionBudgetExcecute:   // "6 工事実行予算"
							SetDropDownItems(rec.Value, this.ProcessExecute_ConstructionBudget, ref fMenuItemConst, ref bSubmenu[1]);
							break;
						case (int)CommonDefine.e_ProcessDispNo.ConstructionApprovalEntry:   // "8 新規工事承認入力"
							SetDropDownItems(rec.Value, this.ProcessExecute_ConstructionCopyList, ref fMenuItemMatter, ref bSubmenu[2]);
							break;
						case (int)CommonDefine.e_ProcessDispNo.PurchaseOrderEntry:          // "9 発注書入力"
							SetDropDownItems(rec.Value, this.ProcessExecute_PurchaseOrderEntry, ref fMenuItemConst, ref bSubmenu[1]);
							break;
						case (int)CommonDefine.e_ProcessDispNo.PurchaseOrderPrint:          // "10 発注書印刷"
							SetDropDownItems(rec.Value, this.ProcessExecute_PurchaseOrderPrint, ref fMenuItemConst, ref bSubmenu[1]);
							break;
						case (int)CommonDefine.e_ProcessDispNo.ConstructionLedger:          // "13 工事関連帳票"
							SetDropDownItems(rec.Value, this.ProcessExecute_ConstructionLedger, ref fMenuItemConst, ref bSubmenu[1]);
							break;
						case (int)CommonDefine.e_ProcessDispNo.TAndPCosts:                  // "14 Ｔ＆Ｐ経費入力"
							SetDropDownItems(rec.Value, this.ProcessExecute_TAndPCosts, ref fMenuItemMatter, ref bSubmenu[2]);
							break;
						case (int)CommonDefine.e_ProcessDispNo.WorkForm:                    // "16 日報"
							SetDropDownItems(rec.Value, this.ProcessExecute_DRConstruction, ref fMenuItemConst, ref bSubmenu[1]);
							break;
						case (int)CommonDefine.e_ProcessDispNo.Proceedings:                 // "17 報告書"
							SetDropDownItems(rec.Value, this.ProcessExecute_Proceedings, ref fMenuItemConst, ref bSubmenu[1]);
							break;

						// 業務管理
						case (int)CommonDefine.e_ProcessDispNo.DRWork:                  // "18 業務日報入力"
							SetDropDownItems(rec.Value, this.ProcessExecute_DRWork, ref fMenuItemMatter, ref bSubmenu[2]);
							break;

						// 資機材管理
						case (int)CommonDefine.e_ProcessDispNo.MaterialReserve:         // "26 資機材発注入力"
							SetDropDownItems(rec.Value, this.ProcessExecute_MaterialReserve, ref fMenuItemMatter, ref bSubmenu[2]);
							break;
						case (int)CommonDefine.e_ProcessDispNo.MaterialReturn:          // "27 資機材返却入力"	
							SetDropDownItems(rec.Value, this.ProcessExecute_MaterialReturn, ref fMenuItemMatter, ref bSubmenu[2]);
							break;

						// 施工管理
						case (int)CommonDefine.e_ProcessDispNo.PaymentConfirmation:     // "30 支払確認入力"	
							SetDropDownItems(rec.Value, this.ProcessExecute_PaymentConfirmation, ref fMenuItemConst, ref bSubmenu[1]);
							break;
						case (int)CommonDefine.e_ProcessDispNo.RequestInput:            // "31 請書入力"
							SetDropDownItems(rec.Value, this.ProcessExecute_RequestInput, ref fMenuItemConst, ref bSubmenu[1]);
							break;
						case (int)CommonDefine.e_ProcessDispNo.RequestPrint:            // "32 請書印刷"
							SetDropDownItems(rec.Value, this.ProcessExecute_RequestPrint, ref fMenuItemConst, ref bSubmenu[1]);
							break;
					}
				}
				// カスタマイズ対応　ここまで

			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// 右クリックメニューのアイテムを作成
		/// </summary>
		/// <param name="strEventName">イベント名</param>
		/// <param name="eventHandler"></param>
		private void SetDropDownItems(string strEventName, EventHandler eventHandler, ref ToolStripMenuItem tsi, ref bool bFirst)
		{

			try
			{
				// bFirst is passed by ref and set to true after the first item, so a "-" entry
				// comes before every item except the group's first. Three items give: item, -,
				// item, -, item.
				if (bFirst == true)
				{
					tsi.DropDownItems.Add("-");
				}

				ToolStripMenuItem fMenuItem = new ToolStripMenuItem(strEventName, null, eventHandler);
				tsi.DropDownItems.Add(fMenuItem);

				bFirst = true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// プロセス終了処理
		/// </summary>
		private void TerminatingProcess()
		{
			try
			{
				// サブフォームを閉じる
				for (int i = 0; i < ClsExcute.SubFormHandleList.Length; i++)
				{
					// Only slots whose ProcessNo is the current process and that hold a form are
					// touched. The slot whose index equals s_CurrentProcessNo is cleared without
					// calling Close(). Any other matching slot has its form closed and is released
					// through ProcFormClose(i).
					PreserveSubFormHandle form = ClsExcute.SubFormHandleList[i];
					if (form.ProcessNo == s_CurrentProcessNo && form.SubFormHandle != null)
					{
						if (i == s_CurrentProcessNo)
						{
							form.SubFormHandle = null;
							form.ProcessNo = 0;

						}
						else
						{
							form.SubFormHandle.Close();
							ClsOtherProc.ProcFormClose(i);
						}
                    }
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}


        
        /// <summary>
        /// 承認画面か判断する
        /// 工程表の判断の為
        /// </summary>
        /// <returns></returns>
        private bool judgmentApprovalScreen()
        {
            try
            {
                // An empty ProcControlPara list gives false without indexing into it. Otherwise
                // the entry at GetNowProcessPoint() decides, and the result is true only when its
                // ProcNo is 205.
                if (ClsExcute.ProcControlPara.Count < 1)
                {
                    return false;
                }

                // 承認画面
                if (ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()].ProcNo == 205)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
        private void ProcessExecute_MainMenu(object sender, EventArgs e)
        {
            try
            {
                // The flags and Close() are in finally, so the form closes even when
                // ProcExec_MainMenu throws, and both flags are set before closing begins.
                ClsOtherProc.ProcExec_MainMenu();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                this.m_ParentEnd = true;
                this.m_CloseingProcessOn = false;
                this.Close();
            }
        }

        /// <summary>
        /// 工事の紐付きチェック処理
        /// 工事の紐付けがあるかどうかを調べて
        /// 結果が
        /// 　紐付け：TRUE
        /// 　紐付けなし：FALSE
        /// </summary>
        private bool CheckconstrLink()
        {
            try
            {

                bool constrLink = false;
                // The result is true when either TyingFlg or JoinFlg is non-zero: 0 and 0 gives
                // false, 0 and 1 gives true. m_ConstructionBaseInfo must already be loaded, and an
                // exception gives false.
                if (this.m_ConstructionBaseInfo.TyingFlg != 0 || this.m_ConstructionBaseInfo.JoinFlg != 0)
                {
                    constrLink = true;    //工事の紐付きあり
                }
                else
                {
                    constrLink = false;   //工事の紐付きなし
                }

                return constrLink;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 工事基本情報
        /// </summary>
        private void ProcessExecute_ConstructionBaseInfo(object sender, EventArgs e)
        {
            try
            {
                // Each sub-form has one slot in SubFormHandleList, indexed by its process number,
                // and an existing form is brought to the front instead of a second one being
                // opened. If the slot holds a different form type, the cast throws and the
                // exception is only logged.
                int idx = 2;	// "工事基本情報"
                FrmConstructionBaseInfo frm = (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[idx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                // 工事の紐付きチェック
                bool constrLink = CheckconstrLink();

                // FormClosed is subscribed before the new form is passed on, so the close handler
                // is already attached when ProcExec_ConstructionBaseInfo receives it.
                frm = new FrmConstructionBaseInfo();
                frm.FormClosed += this.FrmConstructionBaseInfoClosed;

                // Passes the construction code, the link result, this form's process number, the
                // edit lock and this form.
                ClsOtherProc.ProcExec_ConstructionBaseInfo(ref frm, this.m_ConstructionCode, constrLink, FrmDRConstruction.s_CurrentProcessNo, this.m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 見積入力
        /// </summary>
        private void ProcessExecute_EstimateInput(object sender, EventArgs e)
        {
            try
            {
                // Follows the same pattern as ProcessExecute_ConstructionBaseInfo, with the slot
                // indexed by EstimateInput's process number.
                int idx = (int)CommonDefine.e_ProcessDispNo.EstimateInput;      // "見積入力"
                FrmEstimateInput frm = (FrmEstimateInput)ClsExcute.SubFormHandleList[idx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                // 工事の紐付きチェック
                bool constrLink = CheckconstrLink();

                frm = new FrmEstimateInput();
                frm.FormClosed += this.FrmEstimateInputClosed;

                // The link check runs only when a new form is created; bringing an existing form
                // forward skips it.
                ClsOtherProc.ProcExec_EstimateInput(ref frm, this.m_ConstructionCode, constrLink, FrmDRConstruction.s_CurrentProcessNo, this.m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 見積印刷
        /// </summary>
        private void ProcessExecute_EstimatePrint(object sender, EventArgs e)
        {
            try
            {
                // Follows the same single-slot pattern, with the slot indexed by EstimatePrint's
                // process number.
                int idx = (int)CommonDefine.e_ProcessDispNo.EstimatePrint;      // "見積印刷"
                FrmEstimatePrint frm = (FrmEstimatePrint)ClsExcute.SubFormHandleList[idx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                // 工事の紐付きチェック
                bool constrLink = CheckconstrLink();

                frm = new FrmEstimatePrint();
                frm.FormClosed += this.FrmEstimatePrintClosed;

                ClsOtherProc.ProcExec_EstimatePrint(ref frm, this.m_ConstructionCode, constrLink, FrmDRConstruction.s_CurrentProcessNo, this.m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 見積予算
        /// </summary>
        private void ProcessExecute_EstimateBudget(object sender, EventArgs e)
        {
            try
            {
                // The slot is indexed by ManagementBudgetEstimate's process number, the same value
                // the context menu's switch uses for this handler.
                int idx = (int)CommonDefine.e_ProcessDispNo.ManagementBudgetEstimate; // "見積予算"
                FrmEstimateBudget frm = (FrmEstimateBudget)ClsExcute.SubFormHandleList[idx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                // 工事の紐付きチェック
                bool constrLink = CheckconstrLink();

                frm = new FrmEstimateBudget();
                frm.FormClosed += this.FrmEstimateBudgetClosed;

                ClsOtherProc.ProcExec_EstimateBudget(ref frm, this.m_ConstructionCode, constrLink, FrmDRConstruction.s_CurrentProcessNo, this.m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事実行予算
        /// </summary>
        private void ProcessExecute_ConstructionBudget(object sender, EventArgs e)
        {
            try
            {
                // The slot is indexed by ConstructionBudgetExcecute's process number, the same
                // value the context menu files under 施工管理.
                int idx = (int)CommonDefine.e_ProcessDispNo.ConstructionBudgetExcecute;   // "工事実行予算"
                FrmConstructionBudget frm = (FrmConstructionBudget)ClsExcute.SubFormHandleList[idx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                // 工事の紐付きチェック
                bool constrLink = CheckconstrLink();

                frm = new FrmConstructionBudget();
                // As in the other handlers, the close handler is attached before the form is
                // handed to ProcExec_ConstructionBudget.
                frm.FormClosed += this.FrmConstructionBudgetClosed;
                ClsOtherProc.ProcExec_ConstructionBudget(ref frm, this.m_ConstructionCode, constrLink, FrmDRConstruction.s_CurrentProcessNo, this.m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
    }
}
