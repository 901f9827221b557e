/*
 * Declares the logger for this form and the private enumerations that name column, control and row
 * positions. None of the members has an explicit value, so each one takes its place in the list,
 * starting at 0. Several of these orders match the literal indices that the check and save code
 * uses on m_dispControl and on the grids. Reordering or inserting members therefore changes those
 * numbers.
 */
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace ProcessManagement.Forms.Master
{
    public partial class FrmPersonInCharge : Form
    {
        /// <summary>
        /// The logger is named after the declaring type, found at run time, so log lines are
        /// grouped under this form and the name stays correct if the class is renamed.
        /// </summary>
        private static readonly ILog logger = LogManager
            .GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region ColumnEnumeration

        //明細List
        private enum DispListColumn
        {
            /// <summary>
            /// The values run from 0 to 6 in declaration order, so DISPLAY_ORDER is 0 and SECURITY
            /// is 6. Inserting a member shifts every value after it.
            /// </summary>
            DISPLAY_ORDER,          //表示順
            PERSON_CODE,            //コード
            PERSON_NAME,            //氏名
            START_DATE,             //登録日
            END_DATE,               //削除日
            PASS_WORD,              //パスワード
            SECURITY                //セキュリティ
        }

        //明細(編集)

        private enum DispCtrl
        {
            /// <summary>
            /// The values 0 to 39 equal the literal indices the save code uses on m_dispControl.
            /// For example, PersonName1 is 2, EndDate is 5, SecManage is 10, SealPrintName is 13,
            /// CommutingDistance is 19, PersonNameKana1 is 22 and VacationDays is 38. Moving a
            /// member breaks that match.
            /// </summary>
            EditMode,               //編集区分
            PersonCode,             //コード
            PersonName1,            //氏名１(漢字)
            PersonName2,            //氏名２(漢字)
            StartDate,              //登録日
            EndDate,                //削除日
            PassWord,               //パスワード
            MonthlySalary,          //月給
            YearSalary,             //年俸
            SalaryStDate,           //月給／年俸採用日
            SecManage,              //セキュリティ管理
            Department,             //所属部署
            DisplayString,          //帳票印字名
            SealPrintName,          //印章印字名
            LedgerFlg,              //帳簿出力
            SecRank,                //セキュリティレベル
            SecRange,               //セキュリティ利用範囲
            RefDepartment,          //管轄部署
            SecurityManegement,     //セキュリティ管理
            CommutingDistance,      //通勤距離
            CommuteCosts,           //交通費
            AssignStDate,           //所属採用年月日
            PersonNameKana1,        //氏名１(カナ)
            PersonNameKana2,        //氏名２(カナ)
            BloodType,              //血液型
            Birthday,               //誕生日
            Age,                    //年齢
            ZipCode,                //郵便番号
            Address1,               //住所1
            Address2,               //住所2
            Address3,               //住所3
            PhoneNumber,            //電話番号
            WorkingPeriod,          //勤続年数
            EmgPhoneNumber,         //緊急連絡先
            EmgContact,             //緊急連絡先：担当者
            WorkingType,            //雇用形態
            WorkingTimeSt,          //出社予定時刻
            WorkingTimeEd,          //退社予定時刻
            VacationDays,           //有給休暇残日数
            /// <summary>
            /// VacationDaysPrev is 39, the highest control index the check and save code reads.
            /// </summary>
            VacationDaysPrev,        //前月最終残日数
        };

        //月給一覧

        private enum SalaryGridColumn
        {
            /// <summary>
            /// StartData is 0, MonthlySalary is 1 and YearSalary is 2. These are the same cell
            /// positions PersonSalaryDataEntry reads from dgvSalary by literal index.
            /// </summary>
            StartData,     //月給／年俸採用日
            MonthlySalary, //月給
            YearSalary     //年俸
        };

        //所属一覧

        private enum AssignGridColumn
        {
            /// <summary>
            /// StartData is 0, DepName is 1 and DepCode is 2. These mirror the literal cell indices
            /// used on dgvAssignment: the date in cell 0, the name in cell 1 and the code in cell
            /// 2.
            /// </summary>
            StartData,    //採用日
            DepName,    //所属部署
            DepCode    //所属部署コード
        };

        //明細(編集)：行定義

        private enum DspDataRowDef
        {
            /// <summary>
            /// The members run from 0 to 49. Numbered groups such as SalaryGrid1 to SalaryGrid3
            /// take consecutive values, so the order within a group is part of each value.
            /// </summary>
            PersonCode,             //コード
            PersonNameKane,         //氏名（カナ）
            PersonName,             //氏名（漢字）
            Birthday,               //誕生日
            Sex,                    //性別
            BloodType,              //血液型
            ZipCode,                //郵便番号
            Address1,               //住所1
            Address2,               //住所2
            Address3,               //住所3
            PhoneNumber,            //電話番号
            EmgContact,             //緊急連絡先
            StartDate,              //登録日
            EndDate,                //削除日
            PassWord,               //パスワード
            InputSalary1,           //月給：有効
            InputSalary2,           //月給：無効
            SalaryGrid1,            //月給／年俸採用日
            SalaryGrid2,            //月給
            SalaryGrid3,            //年俸
            Blank1,                 //帳票印字名：ラベル
            DisplayString,          //帳票印字名：入力値
            InputDepartment1,       //所属部署：有効／無効
            InputDepartment2,       //所属部署：有効／無効（カラムスキップ詰め）
            DepartmentGrid1,        //所属部署：所属部署
            DepartmentGrid2,        //所属部署：セキュリティ利用範囲
            DepartmentGrid3,        //所属部署：セキュリティ利用範囲：管轄部署
            DepartmentGrid4,        //所属部署：採用日
            QualificationTitle,     //資格
            QualificationGrid1,     //資格：名称
            QualificationGrid2,     //資格：学年（使用せず）
            QualificationGrid3,     //資格：次回更新
            QualificationGrid4,     //資格：取得日
            SealPrintName,          //印章印字名
            LedgerFlg,              //帳簿出力
            CommutingDistance,      //通勤距離
            CommuteCosts,           //交通費
            SecurityManagement,     //セキュリティ管理
            SecurityDivision,       //セキュリティ管理：セキュリティ管理
            SecurityArea,           //セキュリティ管理：セキュリティ管理：利用可能範囲
            RefDepartmentTitle,     //管轄部署
            RefDepartmentGrid1,     //管轄部署：管轄部署
            RefDepartmentGrid2,     //管轄部署：
            RefDepartmentGrid3,     //管轄部署：
            InputRefDepartment1,    //有効／無効
            InputRefDepartment2,    //有効／無効（カラムスキップ詰め）
            PaidVacationDays,        //有給休暇日数
            WorkingType,             //雇用形態
            WorkingTime,             //出社予定時刻
            NoPaidDayOffFlg           //有休消化対象外フラグ
        }

        //所属部署一覧

        private enum RefDepGridColumn
        {
            /// <summary>
            /// DepCode is 0 and DepName is 1, matching how PersonDepartmentDataEntry reads
            /// dgvRefDepartment. A name in cell 1 marks a row as filled, and the code in cell 0 is
            /// what gets stored.
            /// </summary>
            DepCode,    //所属(管轄)部署コード
            DepName     //所属(管轄)部署
        };

        #endregion //ColumnEnumeration
    }
}
