namespace ProcessManagement.Forms.DataEntry
{
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class FrmDRConstruction : Form
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Five x,y pairs spaced 36 apart along one row: x runs 503.77, 539.77 and on up to 647.77,
        /// with y fixed at 20.02.
        /// </summary>
        private static float[,] s_CoverSealPoint = new float[5, 2] { { 503.77f, 20.02f }, { 539.77f, 20.02f }, { 575.77f, 20.02f }, { 611.77f, 20.02f }, { 647.77f, 20.02f } };
        /// <summary>
        /// One font size per entry, five in all, the same count as the DataGridDefine values and
        /// the other per-grid tables here.
        /// </summary>
        private static float[] s_EstimateSeal1FontSize = new float[] { 16f, 8f, 8f, 8f, 6f };
        /// <summary>
        /// Minimum row count for each grid, indexed by DataGridDefine: Detail and Field keep 12
        /// rows, the other three keep 5.
        /// </summary>
        private static int[] s_MinRowCountGrid = new int[] { 12, 5, 5, 5, 12 };
        private static float s_NextImageY = 1165f;
        private static int s_CurrentProcessNo = 0x10;
        private static readonly string s_SheetName = "工事日報";
        private static float[,] s_ShapeSize = new float[1, 2] { { 25.51f, 25.51f } };
        /// <summary>
        /// The order must match ColPayTotal: totals, payable amount, overpayment, payment burden.
        /// </summary>
        private static string[] ColumnsTitle = new string[] { "支　払　合　計", "支 払 可 能 額", "支　払　超　過", "支 払 補 填 枠" };
        private static Color s_RowSelectColor = Color.GreenYellow;

        // Nested Types
        private enum ColPayTotal
        {
            /// <summary>
            /// Values run from -4 to -1, in the same order as ColumnsTitle, so adding 4 gives
            /// indexes 0 to 3 into that array.
            /// </summary>
            Totals = -4,
            Results = -3,
            Overpayments = -2,
            PaymentBurdens = -1
        }

        private enum ConMenuNo
        {
            ExecCopy,
            ExecPaste,
            ExecOnceDel,
            ExecOnceInsert,
            ExecOnceAdd
        }

        /// <summary>
        /// The Detail-to-Field order is the index used by the five-entry static arrays above.
        /// </summary>
        private enum DataGridDefine
        {
            Detail,
            Vehicles,
            Materials,
            Subcontractors,
            Field
        }

        private enum DispGridColumn1
        {
            No,
            JobCategoryCode,
            JobCategoryName,
            CompanyCode,
            CompanyName,
            TodayHeadCount,
            TotalHeadCount,
            TodayWork,
            NextdayWork,
            NextdayHeadCount
        }

        private enum DispGridColumn2
        {
            No,
            Model,
            Performance,
            Owner,
            Driver,
            StartWorkingTime,
            /// <summary>
            /// This placeholder holds EndWorkingTime at index 7, so removing it would shift that
            /// column's index.
            /// </summary>
            dummy,
            EndWorkingTime
        }

        private enum DispGridColumn3
        {
            No,
            Materials,
            Quantity,
            Production,
            Delivery,
            QualityControl
        }

        private enum DispGridColumn4
        {
            No,
            Attendee,
            ContentsText
        }

        private enum DispGridColumn5
        {
            No,
            Fix,
            PatrolTime,
            ContentsText
        }

        private enum DspCtrlName
        {
            ConstCode,
            ConstName,
            CreateDate,
            Weather,
            BetweenTimes,
            StartingDate,
            CompleteDate,
            CreatorName
        }

        private enum ReadData
        {
            First,
            Previous,
            Next,
            Final
        }

        private delegate void SetProgressValueDelegate(int num);

        private delegate void ThreadCanceledDelegate();

        private delegate void ThreadCompletedDelegate();
    }
}
