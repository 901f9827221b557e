/*
 * Holds the shared state of the daily construction report form: sheet layout constants, key and
 * mode flags, per-grid layout arrays and background print progress, plus enums naming grid column
 * positions. Several enums take their values from the DispGridColumn enums, so other code can
 * reach the same cell index under a second name. The three delegates at the end match progress,
 * cancel and completion callbacks for the print worker thread.
 */
namespace ProcessManagement.Forms.DataEntry
{
    using System.Drawing;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using ProcessManagement.Common;
    using ProcessManagement.Forms.CustomControls;

    public partial class FrmDRConstruction : Form
    {
        private readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Five x,y pairs that step 36 apart on x (503.77, 539.77, … 647.77) and share y 20.02.
        /// </summary>
        private static float[,] s_CoverSealPoint = new float[5, 2] { { 503.77f, 20.02f }, { 539.77f, 20.02f }, { 575.77f, 20.02f }, { 611.77f, 20.02f }, { 647.77f, 20.02f } };
        /// <summary>
        /// Five sizes, the same count as the rows of s_CoverSealPoint.
        /// </summary>
        private static float[] s_EstimateSeal1FontSize = new float[] { 16f, 8f, 8f, 8f, 6f };
        /// <summary>
        /// Instance field despite the s_ prefix, so each form has its own copy; five entries, one
        /// more than the four-element arrays below it.
        /// </summary>
        private int[] s_MinRowCountGrid = new int[] { 12, 5, 5, 5, 12 };
        /// <summary>
        /// Static, so a change made through one form instance is seen by every other instance.
        /// </summary>
        private static float s_NextImageY = 1165f;
        /// <summary>
        /// Hex 0x10, decimal 16.
        /// </summary>
        private static int s_CurrentProcessNo = 0x10;
        private static readonly string s_SheetName = "工事日報";
        /// <summary>
        /// One row holding width and height, both 25.51.
        /// </summary>
        private static float[,] s_ShapeSize = new float[1, 2] { { 25.51f, 25.51f } };
        /// <summary>
        /// Four titles, the same count as the ColPayTotal members.
        /// </summary>
        private static string[] ColumnsTitle = new string[] { "支　払　合　計", "支 払 可 能 額", "支　払　超　過", "支 払 補 填 枠" };
        private static Color s_RowSelectColor = Color.GreenYellow;

        /// <summary>
        /// Rows of one page of the daily report sheet: the detail block (rows 7 to 26), the vehicle and
        /// material blocks (5 rows each), the subcontractor block (10 rows) and the 12 patrol slots.
        /// </summary>
        private static int s_FixDetailListRow = 20;
        /// <summary>
        /// Sheet row where the vehicle block starts; at 5 rows it covers 30 to 34.
        /// </summary>
        private static int s_FixVehiclesStartLine = 30;
        private static int s_FixMaterialsStartLine = 38;
        /// <summary>
        /// With s_FixSubcontrListRow at 10, the subcontractor block covers rows 47 to 56.
        /// </summary>
        private static int s_FixSubcontrStartLine = 47;
        private static int s_FixSubcontrListRow = 10;
        private static int s_FixFeildStartLine = 60;
        /// <summary>
        /// Instance field, unlike the static layout values around it.
        /// </summary>
        private string s_MyCompanyName = "自社";
        /// <summary>
        /// Holds the same text as s_shapeName.
        /// </summary>
        private static string s_shapeSheetName = "印影";
        private static string s_shapeName = "印影";

        /// <summary>
        /// Keys and mode flags start at 0 and false until the form sets them.
        /// </summary>
        private int m_ConstructionCode = 0;
        private int m_PersonCode = 0;
        private int m_OrderNo = 0;
        private bool m_CreateData = false;
        private bool m_EditLock = false;
        private bool m_SubForm = false;
        private bool m_ParentEnd = false;
        private FrmHelp helpfrm = null;

        /// <summary>
        /// The per-grid arrays below come in sets numbered 1 to 5, one set for each grid.
        /// </summary>
        private Control[] m_DspControl = null;
        private DataGridViewEX[] m_DgvArray = null;
        private int[] m_CellSize1, m_CellSize2, m_CellSize3, m_CellSize4, m_CellSize5;
        private Label[] m_Grid1Control, m_Grid2Control, m_Grid3Control, m_Grid4Control, m_Grid5Control;
        private Point[] m_Grid1CtrlPoint, m_Grid2CtrlPoint, m_Grid3CtrlPoint, m_Grid4CtrlPoint, m_Grid5CtrlPoint;
        private Size[] m_Grid1CtrlSize, m_Grid2CtrlSize, m_Grid3CtrlSize, m_Grid4CtrlSize, m_Grid5CtrlSize;
        private int m_GridWidth = 0;
        private int m_WindowWidth = 0;
        private int m_WindowHeight = 0;

        // 印刷
        private Thread workerThread = null;
        private UsedExcel m_UsedExcel = null;
        /// <summary>
        /// Volatile, so a write on one thread reaches a reader on another thread without a stale
        /// cached value.
        /// </summary>
        private volatile bool m_Canceled = false;
        private int m_ProcessCount = 0;
        private int m_ProgressCount = 0;
        private int m_PrintRange = 0;

        // Nested Types
        private enum ColPayTotal
        {
            /// <summary>
            /// Consecutive negative values, from Totals at -4 up to PaymentBurdens at -1.
            /// </summary>
            Totals = -4,
            Results = -3,
            Overpayments = -2,
            PaymentBurdens = -1
        }

        /// <summary>
        /// Implicit values run from GridRowCopy at 0 to GridRowAdd at 4.
        /// </summary>
        private enum ConMenuNo
        {
            GridRowCopy,
            GridRowPaste,
            GridRowRemove,
            GridRowInsert,
            GridRowAdd
        }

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
            /// Holds position 6, which puts EndWorkingTime at 7.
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

        /// <summary>
        /// Cells of the detail grid that the input checks and totals read, by their DispGridColumn1 position.
        /// </summary>
        private enum DRDataIndex
        {
            /// <summary>
            /// Each value is the DispGridColumn1 position it names: 2, 4, 5, 6, 7, 8 and 9 in
            /// order, so reordering DispGridColumn1 shifts these as well.
            /// </summary>
            Grid1JobName = (int)DispGridColumn1.JobCategoryName,
            Grid1Constructor = (int)DispGridColumn1.CompanyName,
            Grid1Personnel = (int)DispGridColumn1.TodayHeadCount,
            Grid1Achievement = (int)DispGridColumn1.TotalHeadCount,
            Grid1ConTelNum = (int)DispGridColumn1.TodayWork,
            Grid1Remarks = (int)DispGridColumn1.NextdayWork,
            Grid1Remainder = (int)DispGridColumn1.NextdayHeadCount
        }

        private enum Tesuu_Col1
        {
            /// <summary>
            /// Resolves to positions 1, 3, 5, 6 and 9 of DispGridColumn1.
            /// </summary>
            Category = (int)DispGridColumn1.JobCategoryCode,
            SubContractor = (int)DispGridColumn1.CompanyCode,
            TotalHeadCount = (int)DispGridColumn1.TodayHeadCount,
            CumulativeCount = (int)DispGridColumn1.TotalHeadCount,
            Rate = (int)DispGridColumn1.NextdayHeadCount
        }

        private enum DRVehicles
        {
            /// <summary>
            /// Resolves to DispGridColumn2 positions 1 to 5 and then 7, skipping the dummy slot.
            /// </summary>
            Grid3CarName = (int)DispGridColumn2.Model,
            Grid3CarType = (int)DispGridColumn2.Performance,
            Grid3Parkinglocation = (int)DispGridColumn2.Owner,
            Grid3Constructor = (int)DispGridColumn2.Driver,
            Grid3WorkingtimeS = (int)DispGridColumn2.StartWorkingTime,
            Grid3WorkingtimeE = (int)DispGridColumn2.EndWorkingTime
        }

        private enum DRMaterials
        {
            /// <summary>
            /// Resolves to DispGridColumn3 positions 1 to 5.
            /// </summary>
            Grid4MakerName = (int)DispGridColumn3.Materials,
            Grid4WorkContent = (int)DispGridColumn3.Quantity,
            Grid4Remark = (int)DispGridColumn3.Production,
            Grid4Remark2 = (int)DispGridColumn3.Delivery,
            Grid4Remark3 = (int)DispGridColumn3.QualityControl
        }

        private enum DRSubcontractors
        {
            /// <summary>
            /// Resolves to DispGridColumn4 positions 1 and 2.
            /// </summary>
            Grid4CompanyName = (int)DispGridColumn4.Attendee,
            Grid4ServicesPosition = (int)DispGridColumn4.ContentsText
        }

        private enum ReadData
        {
            /// <summary>
            /// Implicit values run from First at 0 to Final at 3.
            /// </summary>
            First,
            Previous,
            Next,
            Final
        }

        /// <summary>
        /// Takes one int, the value to report as progress.
        /// </summary>
        private delegate void SetProgressValueDelegate(int num);

        private delegate void ThreadCanceledDelegate();

        private delegate void ThreadCompletedDelegate();
    }
}
