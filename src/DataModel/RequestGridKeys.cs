/*
 * Carries the keys for one row of a request grid, set either through the six-argument constructor
 * or one property at a time.
 */
namespace ProcessManagement.DataModel
{
    public class RequestGridKeys
    {
        /// <summary>
        /// Leaves every property at 0; by the constructor's own notes, Visible 0 means shown.
        /// </summary>
        public RequestGridKeys() { }

        /// <summary>
        /// Assigns the arguments in order with no checks. All six parameters are int, so swapped
        /// arguments compile without error.
        /// </summary>
        public RequestGridKeys(int visible, int companyCode, int genbaCode, int rowType, int seqNo, int lineCount)
        {
            Visible = visible;		    // Visbleフラグ(0:表示中,1:非表示)
            CompanyCode = companyCode;	// 会社コード
            GenbaCode = genbaCode;	    // 工事コード
            RowType = rowType;	        // 行Type(1:見積書行)
            SeqNo = seqNo;		        // 行番号
            LineCount = lineCount;      // 請求書摘要行数
        }

        public int Visible
        {
            get;
            set;
        }

        public int CompanyCode
        {
            get;
            set;
        }

        public int GenbaCode
        {
            get;
            set;
        }

        public int RowType
        {
            get;
            set;
        }

        public int SeqNo
        {
            get;
            set;
        }

        public int LineCount
        {
            get;
            set;
        }
    }
}
