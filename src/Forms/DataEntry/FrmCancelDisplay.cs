/*
 * Shows a read-only list of the cancelled requests for one construction code. The caller sets
 * ConstrCode, and optionally LocationPoint, before showing the form. Load first places the window
 * so that its bottom-right corner lands on LocationPoint. It then calls DispData, which reads the
 * removal records in date and number order, looks up each canceller's name and adds one formatted
 * grid row per record. Errors are only logged, and both data access objects are closed in every
 * case.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 請求取消リスト表示画面
    /// 工事の取り消された請求を一覧表示する。呼出元の右下（LocationPoint）に表示する。
    /// </summary>
    public partial class FrmCancelDisplay : Form
    {
        #region 定義
        /// <summary>
        /// log4net出力用クラス　クラス名表示用
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 一覧の列
        /// </summary>
        private enum DispColumn
        {
            /// <summary>
            /// Each grid row is an array whose length is the member count and whose slots are
            /// indexed by these values. The order and number of members must therefore stay the
            /// same as the designer's column order.
            /// </summary>
            RemoveDate = 0,
            OrderNo,
            RequestMonth,
            RequestTotalAmount,
            PersonName,
            RemoveComment,
        }
        #endregion

        #region メンバー変数
        /// <summary>
        /// 表示位置（右下の座標）
        /// </summary>
        private Point m_LocationPoint = Point.Empty;
        /// <summary>
        /// 工事コード
        /// </summary>
        private int m_ConstrCode = 0;
        #endregion

        #region プロパティ
        /// <summary>
        /// 表示位置（画面の右下をこの座標に合わせる）
        /// </summary>
        public Point LocationPoint
        {
            get { return m_LocationPoint; }
            // Point.Empty means no position was given, and Load then keeps the designer's
            // CenterScreen placement.
            set { m_LocationPoint = value; }
        }
        /// <summary>
        /// 工事コード
        /// </summary>
        public int ConstrCode
        {
            get { return m_ConstrCode; }
            // Load reads this value, so it must be set before the form is shown; if it is left at
            // 0, the query searches for code 0.
            set { m_ConstrCode = value; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmCancelDisplay()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmCancelDisplay_Load(object sender, EventArgs e)
        {
            // The caller passes its own bottom-right corner, so the list sits inside that corner.
            if (m_LocationPoint != Point.Empty)
            {
                // Manual is required, because otherwise CenterScreen would override the Location
                // set on the next line.
                StartPosition = FormStartPosition.Manual;
                // Subtracting the form size aligns the corners: with a point of (1000, 700) and a
                // form 716 wide and 300 high, Location becomes (284, 400).
                Location = new Point(m_LocationPoint.X - Width, m_LocationPoint.Y - Height);
            }
            // The grid is filled only here, once per showing, and nothing else refreshes it.
            DispData();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region 表示
        /// <summary>
        /// 取り消された請求を一覧に表示する
        /// </summary>
        private void DispData()
        {
            IORemoveRequest ioRemove = new IORemoveRequest();
            IOMPersonInCharge ioPerson = new IOMPersonInCharge();
            try
            {
                // Clearing first keeps a repeated call from adding duplicate rows, and it leaves
                // the grid empty if the select fails below.
                dgvData.Rows.Clear();
                List<RemoveRequest> lstRemove = new List<RemoveRequest>();
                ioRemove.AddParameter("@ConstrCode", m_ConstrCode);
                if (!ioRemove.SelectAction(" Where ReqConstructionCode = @ConstrCode Order By RemoveDate, RemoveNo", ref lstRemove, true))
                {
                    return;
                }

                foreach (RemoveRequest rec in lstRemove)
                {
                    PersonInChargeMaster person = new PersonInChargeMaster();
                    // The lookup result is ignored, so a missing person leaves the fresh object's
                    // default PersonName in the row.
                    ioPerson.SelectAction(ioPerson.CreatePrimarykeyString(rec.RemovePersonCode), ref person, true);

                    // RemoveDate and RequestMonth are stored as yyyymmdd and yyyymm numbers.
                    object[] row = new object[Enum.GetNames(typeof(DispColumn)).Length];
                    // Division splits the number: 12345678 gives 1234, then 56, then 78, with
                    // month and day padded to two digits.
                    row[(int)DispColumn.RemoveDate] = string.Format("{0}/{1:00}/{2:00}", rec.RemoveDate / 10000, rec.RemoveDate / 100 % 100, rec.RemoveDate % 100);
                    row[(int)DispColumn.OrderNo] = string.Format("{0}回目", rec.OrderNo);
                    // Unlike the date, the month is not padded: 123405 gives "1234年5月".
                    row[(int)DispColumn.RequestMonth] = string.Format("{0}年{1}月", rec.RequestMonth / 100, rec.RequestMonth % 100);
                    // The "#,0" format adds thousands separators and no decimals, so 1234567
                    // becomes "1,234,567".
                    row[(int)DispColumn.RequestTotalAmount] = rec.RequestTotalAmount.ToString("#,0");
                    row[(int)DispColumn.PersonName] = person.PersonName;
                    row[(int)DispColumn.RemoveComment] = rec.RemoveComment;
                    dgvData.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so the user may see a partly filled grid with no
                // message.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                // The finally block also runs on the early return after a failed select, so both
                // connections are always closed.
                ioRemove.close();
                ioRemove = null;
                ioPerson.close();
                ioPerson = null;
            }
        }
        #endregion
    }
}
