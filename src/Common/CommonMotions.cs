/*
 * Static helper hub for the forms. It loads start-up state into static fields that later calls
 * read: the definition file, the system master row, the consumption-tax periods and a 256-colour
 * palette. It also turns loosely typed values into numbers, dates and colours, checks form fields
 * and paints their background, and builds SQL text for salary, period, department and person
 * queries run through the IO* data-access classes. Initialize must run first, because
 * BasePeriodYear, the period helpers and the tax lookups all read SystemMasterData and the tax
 * list it fills. Most methods catch their own exceptions, log them with GetMethodName and return a
 * neutral value (0, empty, MinValue, false), so callers must check results instead of relying on
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.DB.Core;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using log4net;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Reflection;
using ProcessManagement.Forms.CustomControls;
using System.Collections;
using Microsoft.VisualBasic;
using System.Security.Cryptography;
using System.IO.Compression;
using System.Runtime.InteropServices;

namespace ProcessManagement.Common
{
    /// <summary>
    /// The class also declares extension methods (cnvLong, cnvInt, chkObjectIsNull, chkNumeric,
    /// chkCellBlank, GetTimeSpanYears, GetTimeSpanMonths). They can be called on any object or
    /// TimeSpan in code that imports this namespace.
    /// </summary>
    public static class CommonMotions
    {
        /// <summary>
        /// The logger is named after CommonMotions. Nearly every catch block below writes through
        /// it, together with the method name that GetMethodName resolves.
        /// </summary>
        private static readonly ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Unicode SendMessage import, reached only through the wrapper below, which checks the
        /// platform first.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern IntPtr SendMessageW(IntPtr hWnd, Int32 Msg, IntPtr wParam, string lParam);

        /// <summary>
        /// Windowsのコントロールへメッセージを送る（user32.dll の無い Mono では何もしない）
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, Int32 Msg, IntPtr wParam, string lParam)
        {
            // On a platform other than Win32NT the method returns IntPtr.Zero without touching the
            // import. The P/Invoke target is resolved on first call, so it is never looked up
            // where user32.dll is absent.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return IntPtr.Zero;
            return SendMessageW(hWnd, Msg, wParam, lParam);
        }

        /// <summary>
        /// GetMethodName に渡すスタック位置（自メソッド／呼出し元メソッド）
        /// </summary>
        public const int MY_METHOD = 1;
        /// <summary>
        /// Stack depths for GetMethodName: 1 names the method that calls GetMethodName, 2 names
        /// that method's caller.
        /// </summary>
        public const int PARENT_METHOD = 2;

        /// <summary>
        /// Stays null until DefinitionFileInit deserializes the definition file. If that read fails
        /// it stays null, and DFRModel returns null.
        /// </summary>
        private static DefinitionFileRead m_dfr_model = null;
        /// <summary>
        /// SetSystemMaster fills this through a ref argument. If that read never ran or failed,
        /// callers see the default-constructed instance.
        /// </summary>
        private static SystemMaster m_systemMaster = new SystemMaster();
        /// <summary>
        /// SetconsumptionTax refills this in StartDate order. The date-based
        /// AdaptationConsumptionTax overloads search it for the period covering a date.
        /// </summary>
        private static List<ConsumptionTax> m_ConsumptionTax = new List<ConsumptionTax>();
        /// <summary>
        /// Login user record. Its PersonCode selects the admin branch of CreateDepCombBoxSQL and
        /// the own-record test in DataPermission.
        /// </summary>
        private static PersonInChargeMaster m_LoginUserData = new PersonInChargeMaster();
        /// <summary>
        /// Departments the login user may reference. DataPermission grants access when the target
        /// person's department appears in this list.
        /// </summary>
        private static List<PersonDepartmentMaster> m_LoginUserRefDepartment = new List<PersonDepartmentMaster>();
        /// <summary>
        /// DataPermission compares the SecRank of this record with entry 3 of
        /// CommonDefine.SecurityRankList.
        /// </summary>
        private static SecurityMaster m_LoginUserSecurity = new SecurityMaster();
        private static List<ProcessExcute> m_LoginUserProcExe = new List<ProcessExcute>();

        /// <summary>
        /// Read once, when the class is first used, from the executing assembly's file.
        /// GetExecFileName spaces out its ProductName.
        /// </summary>
        private static System.Diagnostics.FileVersionInfo m_ProductVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// All 256 entries stay Color.Empty until CreatePalette fills them during Initialize.
        /// </summary>
        private static System.Drawing.Color[] m_RGBColor = new Color[256];


        /// <summary>
        /// Column positions of the rows that GetExpensesList returns. Both of its SELECT forms list
        /// name, ratio, name code, department code and delete flag in this order, so an enum member
        /// cast to int indexes a row's object[].
        /// </summary>
        public enum ExpensesArray
        {
            ExpensesName = 0,
            ExpensesRaito,
            NameCode,
            DepCode,
            DeleteFlg
        }

        /// <summary>
        /// Read-only pass-through of CommonDefine.m_ProductionExecution; nothing in this class
        /// changes it.
        /// </summary>
        public static bool ProductionExecution
        {
            get
            {
                return CommonDefine.m_ProductionExecution;
            }
        }

        /// <summary>
        /// 定義ファイル読込結果
        /// </summary>
        public static DefinitionFileRead DFRModel
        {
            get { return m_dfr_model; }
        }

        public static SystemMaster SystemMasterData
        {
            get
            {
                return m_systemMaster;
            }
            set
            {
                m_systemMaster = value;
            }
        }

        public static List<ConsumptionTax> ConsumptionTax
        {
            get
            {
                return m_ConsumptionTax;
            }
            set
            {
                m_ConsumptionTax = value;
            }
        }

        public static PersonInChargeMaster LoginUserData
        {
            get
            {
                return m_LoginUserData;
            }
            set
            {
                m_LoginUserData = value;
            }
        }

        public static List<PersonDepartmentMaster> LoginUserRefDepartment
        {
            get
            {
                return m_LoginUserRefDepartment;
            }
            set
            {
                m_LoginUserRefDepartment = value;
            }
        }
        public static SecurityMaster LoginUserSecurity
        {
            get
            {
                return m_LoginUserSecurity;
            }
            set
            {
                m_LoginUserSecurity = value;
            }
        }
        public static List<ProcessExcute> LoginUserProcExe
        {
            get
            {
                return m_LoginUserProcExe;
            }
            set
            {
                m_LoginUserProcExe = value;
            }
        }

        /// <summary>
        /// The setter swaps the whole array. CreatePalette writes indexes 0 to 255 of whichever
        /// array is held here, so a replacement needs at least 256 entries or palette creation
        /// stops at the array's end inside its catch.
        /// </summary>
        public static Color[] RGBColor
        {
            get
            {
                return m_RGBColor;
            }
            set
            {
                m_RGBColor = value;
            }
        }

        /// <summary>
        /// プログラムのバージョン情報(読取専用）
        /// </summary>
        public static FileVersionInfo ProductVersionInfo
        {
            get { return m_ProductVersionInfo; }
        }


        /// <summary>
        /// 共通部分の初期化
        /// </summary>
        /// <returns></returns>
        public static bool Initialize()
        {
            // The steps run in a fixed order: definition file, database path, system master, tax
            // rows, palette. A false from either master read returns before the palette is built.
            try
            {
                //****************************************//
                //      定義ファイルの読み込み            //
                //****************************************//
                DefinitionFileInit();
                //****************************************//
                //      DB接続のパスを作成                //
                //****************************************//
                DBCommon.Instance.Initialize();
                //****************************************//
                //      システムマスターを取得            //
                //****************************************//
                if (!SetSystemMaster())
                {
                    // A failed system master read aborts start-up with false. SetSystemMaster has
                    // already logged any exception it caught.
                    return false;
                }
                if (!SetconsumptionTax())
                {
                    return false;
                }
                // Runs only after both master reads succeed. On an early false return, RGBColor
                // stays all Color.Empty.
                CreatePalette();
                return true;
            }
            catch (Exception e)
            {
                // Exceptions that escape the steps end up here and become false.
                // DefinitionFileInit handles its own errors, so a bad definition file does not.
                logger.ErrorFormat("初期化エラー:{0}：{1}", GetMethodName(1), e.Message);
                return false;
            }
        }


        /// <summary>
        /// 時代表示への変換（年が1900年以前は対象外と判断)
        /// </summary>
        /// <param name="Terget">対象となる日付</param>
        /// <returns>日本語時代表示の日付（ex:平成22年2月2日）</returns>
        public static string cnvJapaneseCalendar(DateTime Terget)
        {
            try
            {
                // Builds a ja-JP culture whose calendar is the JapaneseCalendar, so 'gg' writes
                // the era name and 'yy' the year within that era. Dates before the calendar's
                // earliest supported era throw, and the catch turns that into an empty string.
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("ja-JP", true);
                ci.DateTimeFormat.Calendar = new System.Globalization.JapaneseCalendar();
                return Terget.ToString("ggyy年M月d日", ci);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return string.Empty;
            }
        }
        /// <summary>
        /// 日付から時代の文字を取得する
        /// </summary>
        /// <param name="TargetDate"></param>
        /// <returns></returns>
        public static string GetNameOfAnEra(DateTime TargetDate)
        {
            try
            {
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("ja-JP", true);
                ci.DateTimeFormat.Calendar = new System.Globalization.JapaneseCalendar();
                // 'gg' alone yields just the era name, with no year, month or day.
                return TargetDate.ToString("gg", ci);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return string.Empty;
            }
        }


        /// <summary>
        /// 番号付け用正規処理（予定ないし）
        /// </summary>
        /// <param name="IntCode"></param>
        /// <param name="strCode"></param>
        /// <param name="iPoint"></param>
        /// <returns></returns>
        public static string cnvStringCodeFromInt(int IntCode, string strCode, int iPoint)
        {
            try
            {
                // Inserts strCode after the first iPoint digits. For 12345 with "-" and iPoint 2:
                // "12" + "-" + "345" gives "12-345".
                string strWork = IntCode.ToString();
                // When no digits remain after iPoint (12 with iPoint 2, or 7 with iPoint 1), there
                // is nothing to split, so the result is empty rather than strCode appended at the
                // end.
                if (strWork.Length <= iPoint) return string.Empty;

                strWork = strWork.Substring(0, iPoint) + strCode + strWork.Substring(iPoint);
                return strWork;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 番号付け用正規処理（予定ないし）
        /// </summary>
        /// <param name="strCode"></param>
        /// <param name="strRemove"></param>
        /// <returns></returns>
        public static int cnvIntFromStringCode(string strCode, string strRemove)
        {
            try
            {
                // Removes every occurrence of strRemove, then parses with cnvInt. "12-345" with
                // "-" becomes 12345; text that is still not an integer gives 0.
                return cnvInt(strCode.Replace(strRemove, ""));

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return 0;
            }
        }

        /// <summary>
        /// object型データからDateTime型データに変換する
        /// （NULLまたは、未入力の場合に、DateTime.MinValueを返す）
        /// </summary>
        /// <param name="sendData">object型データ</param>
        /// <returns>DateTime型データ</returns>
        public static DateTime cnvDate(object sendData)
        {
            // The start value is DateTime.MinValue. A failed TryParse also writes its default,
            // which is MinValue, so null, empty and unparsable input all return MinValue.
            DateTime retData = DateTime.MinValue;
            try
            {
                if (sendData == null) return retData;
                if (sendData.ToString().Length == 0) return retData;
                // Parsing follows the current culture's date formats, and a time part in the text
                // is kept.
                DateTime.TryParse(sendData.ToString(), out retData);
                return retData;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return retData;
            }
        }

        /// <summary>
        /// object型データからLong型データに変換する
        /// （NULLまたは、未入力の場合に、0を返す）
        /// </summary>
        /// <param name="sendData">Long型データ</param>
        /// <returns></returns>
        public static long cnvLong(this object sendData)
        {
            // As an extension on object it can be called as value.cnvLong() on grid cell values,
            // database fields or strings alike.
            try
            {
                long retData = 0;
                if (sendData == null) return retData;
                if (sendData.ToString().Trim().Length == 0) return retData;
                // Commas and backslashes are stripped before parsing, so "1,234" gives 1234. A
                // decimal such as "12.5", or a value beyond the long range, fails TryParse and
                // leaves 0.
                long.TryParse(sendData.ToString().Replace(",", "").Replace("\\", "").Trim(), out retData);
                return retData;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return 0;
            }
        }
        /// <summary>
        /// object型データからINTEGER型データに変換する
        /// （NULLまたは、未入力の場合に、0を返す）
        /// </summary>
        /// <param name="sendData">INTEGER型データ</param>
        /// <returns></returns>
        public static int cnvInt(this object sendData)
        {
            try
            {
                int retData = 0;
                if (sendData == null) return retData;
                if (sendData.ToString().Trim().Length == 0) return retData;
                // Same stripping as cnvLong, then int.TryParse. "1,234" gives 1234, "-5" gives -5,
                // and "3000000000" exceeds int and gives 0.
                int.TryParse(sendData.ToString().Replace(",", "").Replace("\\", "").Trim(), out retData);
                return retData;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return 0;
            }
        }
        /// <summary>
        /// object型データからString型データに変換する
        /// （NULLまたは、未入力の場合に、""を返す）
        /// </summary>
        /// <param name="sendData">String型データ</param>
        /// <returns></returns>
        public static string cnvString(object sendData)
        {
            try
            {
                string retData = string.Empty;
                if (sendData == null) return retData;
                // Whitespace-only input maps to empty, but other text is returned untrimmed: " ab
                // " stays " ab ".
                if (sendData.ToString().Trim().Length == 0) return retData;
                retData = sendData.ToString();
                return retData;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return "";
            }
        }

        /// <summary>
        /// object型データからdouble型データに変換する
        /// （NULLまたは、未入力の場合に、0 を返す）
        /// </summary>
        /// <param name="sendData">object型データ</param>
        /// <returns></returns>
        public static double cnvDouble(object sendData)
        {
            try
            {
                double retData = 0;
                if (sendData == null) return retData;
                if (sendData.ToString().Trim().Length == 0) return retData;
                // double.TryParse accepts decimals and exponents after the stripping, so "1,234.5"
                // gives 1234.5 and "1e3" gives 1000.
                double.TryParse(sendData.ToString().Replace(",", "").Replace("\\", "").Trim(), out retData);
                return retData;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return 0;
            }
        }


        /// <summary>
        /// object型データからFloat型データに変換する
        /// （NULLまたは、未入力の場合に、0 を返す）
        /// </summary>
        /// <param name="sendData">object型データ</param>
        /// <returns></returns>
        public static float cnvFloat(object sendData)
        {
            try
            {
                float retData = 0;
                if (sendData == null) return retData;
                if (sendData.ToString().Trim().Length == 0) return retData;
                // Same rule as cnvDouble, but the result is a float, so about seven significant
                // digits survive.
                float.TryParse(sendData.ToString().Replace(",", "").Replace("\\", "").Trim(), out retData);
                return retData;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return 0;
            }
        }

        /// <summary>
        /// object型データからDecimal型データに変換する
        /// （NULLまたは、未入力の場合に、0 を返す）
        /// </summary>
        /// <param name="sendData">object型データ</param>
        /// <returns></returns>
        public static Decimal cnvDecimal(object sendData)
        {
            try
            {
                Decimal retData = new Decimal();
                if (sendData == null) return retData;
                if (sendData.ToString().Trim().Length == 0) return retData;
                // Same stripping. decimal keeps the base-10 digits exactly, so "0.1" stays exactly
                // 0.1.
                Decimal.TryParse(sendData.ToString().Replace(",", "").Replace("\\", "").Trim(), out retData);
                return retData;
            }
            catch (Exception e)
            {
                // Errors in this method go to the console, not to the log4net logger the other
                // converters use.
                System.Console.WriteLine("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return Decimal.Zero;
            }
        }

        /// <summary>
        /// object型データからBool型データに変換する
        /// （NULLまたは、未入力の場合に、falseを返す）
        /// </summary>
        /// <param name="sendData">object型データ</param>
        /// <returns></returns>
        public static bool cnvBool(object sendData)
        {
            try
            {
                bool retData = false;
                if (sendData == null) return retData;
                if (sendData.ToString().Trim().Length == 0) return retData;
                // bool.TryParse accepts only "True" or "False" in any letter case, with
                // surrounding whitespace. "1", "yes" or "on" all give false.
                bool.TryParse(sendData.ToString(), out retData);
                return retData;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return false;
            }
        }

        /// <summary>
        /// object型データからTimeSpan型データに変換する
        /// （NULLまたは、未入力の場合に、TimeSpan.Zeroを返す）
        /// </summary>
        /// <param name="sendData">object型データ</param>
        /// <returns></returns>
        public static TimeSpan cnvTimeSpan(object sendData)
        {
            try
            {
                TimeSpan retData = TimeSpan.Zero;
                if (sendData == null) return retData;
                if (sendData.ToString().Trim().Length == 0) return retData;
                // Accepts forms such as "9:30" or "1.02:00:00". Empty input gives TimeSpan.Zero,
                // but an exception gives TimeSpan.MinValue, so the two failure paths return
                // different values.
                TimeSpan.TryParse(sendData.ToString().Trim(), out retData);
                return retData;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return TimeSpan.MinValue;
            }
        }
        /// <summary>
        /// 10進数型の伝票時刻を時刻型に変換する
        /// </summary>
        /// <param name="sendData">変換元時刻</param>
        /// <returns>変換後時刻</returns>
        public static TimeSpan cnvDecimal2TimeSpan(decimal sendData)
        {
            try
            {
                TimeSpan retData = TimeSpan.Zero;
                if (sendData.ToString().Trim().Length == 0) return retData;

                // The integer part becomes hours and the first two fraction digits become minutes:
                // 9.30 gives 9 h 30 min. 9.75 gives new TimeSpan(9, 75, 0), which the constructor
                // normalises to 10:15. Further digits are cut off: 9.305 still gives 30 minutes.
                retData = new TimeSpan(((int)sendData), ((int)((sendData % 1) * 100M)), 0);
                return retData;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return TimeSpan.MinValue;
            }
        }
        /// <summary>
        /// 時刻型の伝票時刻を10進数型に変換する
        /// </summary>
        /// <param name="sendData">変換元時刻</param>
        /// <returns>変換後時刻</returns>
        public static decimal cnvTimeSpan2Decimal(TimeSpan sendData)
        {
            try
            {
                decimal retData = new decimal();
                if (sendData.ToString().Trim().Length == 0) return retData;

                // Inverse of cnvDecimal2TimeSpan: 9 h 30 min gives 9 + 30 × 0.01 = 9.30. Only the
                // Hours and Minutes components are read, so days and seconds are dropped: 1 day 2
                // h gives 2.00.
                retData = ((decimal)sendData.Hours) + ((decimal)sendData.Minutes) * 0.01M;
                return retData;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return 0.0M;
            }
        }


        /// <summary>
        /// 四捨五入
        /// </summary>
        /// <param name="InputData"></param>
        /// <returns></returns>
        public static int cnvRound(Double InputData)
        {
            int retData = 0;
            try
            {
                // AwayFromZero turns 2.5 into 3 and -2.5 into -3, where Math.Round's default
                // banker's rounding would give 2 and -2.
                retData = (int)Math.Round(InputData, MidpointRounding.AwayFromZero);
                return retData;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return retData;
            }
        }
        /// <summary>
        /// 数値切り上げ
        /// </summary>
        /// <param name="InputData"></param>
        /// <returns></returns>
        public static int cnvRoundUp(Double InputData)
        {
            int retData = 0;
            try
            {
                // Ceiling moves toward positive infinity: 1.1 gives 2, and -1.9 gives -1.
                retData = (int)Math.Ceiling(InputData);
                return retData;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return retData;
            }
        }
        /// <summary>
        /// 数値切り捨て
        /// </summary>
        /// <param name="InputData"></param>
        /// <returns></returns>
        public static int cnvTruncate(Double InputData)
        {
            int retData = 0;
            try
            {
                // Truncate drops the fraction toward zero: 1.9 gives 1, and -1.9 gives -1.
                retData = (int)Math.Truncate(InputData);
                return retData;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return retData;
            }
        }
        /// <summary>
        /// 整数の四捨五入
        /// </summary>
        /// <param name="value">対象数値</param>
        /// <param name="pos">有効数字</param>
        /// <returns></returns>
        public static int IntRound(double value, int pos)
        {
            // a1 is the unit kept, ten times the place of the deciding digit; pos 1 gives a1 =
            // 100. For 1256 the kept base is 1200, the deciding digit is (1256 % 100) / 10 = 5,
            // and since 5 > 4 the result becomes 1300.
            int a1 = (int)Math.Pow(10, pos + 1);
            int retData = (int)(value / a1);
            retData *= a1;
            // Only the single digit at place pos decides; digits below it are ignored. So 1249
            // with pos 1 checks the digit 4 and stays 1200.
            int hoge = (int)(value % a1) / (int)Math.Pow(10, pos);
            if (4 < hoge)
                retData += a1;
            return retData;
        }
        /// <summary>
        /// 整数の切り捨て
        /// </summary>
        /// <param name="value">対象数値</param>
        /// <param name="pos">有効数字</param>
        /// <returns></returns>
        public static int IntRoundDown(double value, int pos)
        {
            // Keeps only multiples of 10^(pos+1): 1299 with pos 1 gives (int)12.99 × 100 = 1200.
            // Truncation goes toward zero, so -1299 gives -1200.
            int a1 = (int)Math.Pow(10, pos + 1);
            return (int)(value / a1) * a1;
        }
        /// <summary>
        /// 整数の切り上げ
        /// </summary>
        /// <param name="value">対象数値</param>
        /// <param name="pos">有効数字</param>
        /// <returns></returns>
        public static int IntRoundUp(double value, int pos)
        {
            int a1 = (int)Math.Pow(10, pos + 1);
            int retData = (int)(value / a1);
            retData *= a1;
            // Adds a unit only when the digit at place pos is non-zero. With pos 1, 1210 has digit
            // 1 and becomes 1300, while 1205 has digit 0 and stays 1200.
            int hoge = (int)(value % a1) / (int)Math.Pow(10, pos);
            if (0 < hoge)
                retData += a1;
            return retData;
        }
        /// <summary>
        /// 浮動小数点数の切り上げ
        /// </summary>
        /// <param name="value">対象数値</param>
        /// <param name="pos">小数点以下の桁数</param>
        /// <returns></returns>
        public static decimal DecimalRoundUp(decimal value, int pos)
        {
            // Scales up, takes Ceiling, scales back: 1.231 with pos 2 gives Ceiling(123.1) = 124,
            // then 1.24. Pos 0 gives filter 1, a plain ceiling.
            var filter = (int)Math.Pow(10, pos);
            return Math.Ceiling(value * filter) / filter;
        }

        /// <summary>
        /// 数値をアルファベットに変換
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string cnvNumberToAlphaCharacter(int num)
        {
            try
            {
                // Code points of 'A' (65) and 'Z' (90).
                int A = Convert.ToInt32("0041", 16);
                int Z = Convert.ToInt32("005A", 16);

                int wkCode = A + num;
                // num 0 gives 'A' and 25 gives 'Z'. Past 'Z' the offset becomes wkCode % 90 added
                // to 65, so 26 (wkCode 91) yields 'B' and 27 yields 'C'.
                if (wkCode <= Z)
                {
                    A += num;
                }
                else
                {
                    A += (wkCode % Z);
                }
                return Convert.ToChar(A).ToString();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return "";
            }
        }

        /// <summary>
        /// 日時から未定文字列に変換
        /// </summary>
        /// <param name="srcDate"></param>
        /// <returns></returns>
        public static string cnvDateToUndecidedString(DateTime srcDate)
        {
            try
            {
                string wkStr = "";

                // DateTime.MinValue is the unset marker across this class, since cnvDate returns
                // it for empty input. It maps to CommonDefine.s_UndecidedString; any other date
                // uses the current culture's short date pattern.
                if (srcDate.Equals(DateTime.MinValue))
                {
                    wkStr = CommonDefine.s_UndecidedString;
                }
                else
                {
                    wkStr = srcDate.ToShortDateString();
                }
                return wkStr;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return "";
            }
        }

        /// <summary>
        /// 未定文字列から日付に変換
        /// </summary>
        /// <param name="srcDate"></param>
        /// <returns></returns>
        public static DateTime cnvUndecidedStringToDate(object srcDate)
        {
            DateTime wkDate = DateTime.MinValue;

            try
            {
                // Equals on a string argument compares text, so the undecided label maps to
                // MinValue and anything else goes through cnvDate. A null srcDate throws here, and
                // the catch also returns MinValue.
                if (!srcDate.Equals(CommonDefine.s_UndecidedString))
                {
                    wkDate = cnvDate(srcDate);
                }
                return wkDate;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return wkDate;
            }
        }

        /// <summary>
        /// 未定文字列から実数に変換
        /// </summary>
        /// <param name="srcDate"></param>
        /// <returns></returns>
        public static double cnvUndecidedStringToDouble(object srcDate)
        {
            double wkResult = 0.0;

            try
            {
                // Same rule as cnvUndecidedStringToDate: the undecided label gives 0.0, other
                // input goes through cnvDouble, and a null argument ends in the catch with 0.0.
                if (!srcDate.Equals(CommonDefine.s_UndecidedString))
                {
                    wkResult = cnvDouble(srcDate);
                }
                return wkResult;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return wkResult;
            }
        }

        /// <summary>
        /// 文字列からのRGB変換
        /// </summary>
        /// <param name="strColor"></param>
        /// <returns></returns>
        public static Color cnvStringToColor(string strColor)
        {
            Color retColor = Color.White;

            try
            {
                // Null or empty input keeps White. Other text goes to ColorTranslator.FromHtml; a
                // string it rejects throws into the catch, which also returns White.
                if (!chkObjectIsNull(strColor) && strColor.Length > 0)
                {
                    retColor = System.Drawing.ColorTranslator.FromHtml(strColor);
                }
                return retColor;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return retColor;
            }
        }

        /// <summary>
        /// カラー文字からの色変換（前景、背景）
        /// </summary>
        /// <param name="strColor"></param>
        /// <param name="point">0:背景色, 1:前景色</param>
        /// <returns></returns>
        public static Color getBackForeColor(string strColor, TermMaster.PalceOfColorDef point)
        {
            // The default depends on point: the literal 0 gives White, ForeColor gives Black, and
            // any other member gives Transparent.
            Color retBackColor = Color.White;

            try
            {
                // 背景色
                if (point == 0)
                {
                    retBackColor = Color.White;
                }
                else if (point == TermMaster.PalceOfColorDef.ForeColor)
                {
                    retBackColor = Color.Black;
                }
                else
                {
                    retBackColor = Color.Transparent;
                }
                if (chkObjectIsNull(strColor) || strColor.Length == 0)
                {
                    // With no colour text, the default is written as "0x" plus two hex digits each
                    // for R, G and B (White becomes "0xFFFFFF") and then goes through the same
                    // conversion as supplied text. Transparent loses its alpha in this form.
                    strColor = string.Format("0x{0:X2}{1:X2}{2:X2}", retBackColor.R, retBackColor.G, retBackColor.B);
                }
                // If the conversion throws, cnvStringToColor returns White, not the default chosen
                // above.
                retBackColor = cnvStringToColor(strColor);
                return retBackColor;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return retBackColor;
            }
        }
        /// <summary>
        /// 指定された色の補色を返す
        /// </summary>
        /// <param name="color">補色を求める元の色</param>
        /// <returns>求めた補色</returns>
        public static Color GetComplementaryColor(Color color)
        {
            try
            {
                //各成分を255との排他的論理和で反転する
                byte R = (byte)(color.R ^ 255);
                byte G = (byte)(color.G ^ 255);
                byte B = (byte)(color.B ^ 255);
                // XOR with 255 is 255 minus each component: (255, 128, 0) becomes (0, 127, 255).
                // FromArgb with three arguments sets alpha to 255, so the input's transparency is
                // not kept.
                return System.Drawing.Color.FromArgb(R, G, B);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return color;
            }
        }

        /// <summary>
        /// 指定された桁数の最大値を返す
        /// </summary>
        /// <param name="NumLen">桁数</param>
        /// <returns>最大値</returns>
        public static int CreateMaxNumeric(int NumLen)
        {
            try
            {
                string iWork = string.Empty;
                // Builds a string of NumLen nines and parses it: 3 gives 999. Ten or more nines
                // exceed int.MaxValue, so cnvInt fails and the result is 0. NumLen 0 or less also
                // gives 0.
                for (int i = 0; i < NumLen; i++)
                {
                    iWork += "9";
                }

                return cnvInt(iWork);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Fills m_RGBColor with an opaque ramp of 256 colours running from blue through green and
        /// yellow to red, for lookups by index.
        /// </summary>
        private static void CreatePalette()
        {
            try
            {
                // Indexes 0 to 63: x runs 0, 4, ..., 252, so blue fades while green rises. Index 0
                // is pure blue and index 63 is (0, 252, 3).
                for (int i = 0; i < 64; i++)
                {
                    int x = i * 4;
                    m_RGBColor[i] = Color.FromArgb(255, 0, x, 255 - x);
                }
                // Indexes 64 to 127: green stays at 255 while red climbs from 0 to 252, moving
                // toward yellow.
                for (int i = 0; i < 64; i++)
                {
                    int x = i * 4;
                    m_RGBColor[i + 64] = Color.FromArgb(255, x, 255, 0);
                }
                // Indexes 128 to 255: red stays at 255 while green falls 2 per step from 255 to 1.
                // Index 128 is yellow and index 255 is nearly pure red.
                for (int i = 0; i < 128; i++)
                {
                    int x = 255 - i * 2;
                    m_RGBColor[i + 128] = Color.FromArgb(255, 255, x, 0);
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 引数の半角文字「0」から「9」を全角文字「０」から「９」に変換する
        /// </summary>
        /// <param name="s">変換対象の文字列</param>
        /// <returns>全角文字に変換された文字列</returns>
        public static string HanToZenNum(string s)
        {
            // Shifts each ASCII digit by its distance from '0' into the full-width digit block:
            // '5' is 5 above '0', so it becomes the character 5 above '０', which is '５'. Other
            // characters stay as they are. A null s makes Regex.Replace throw, and this method has
            // no catch.
            return Regex.Replace(
              s, "[0-9]", p => ((char)(p.Value[0] - '0' + '０')).ToString());
        }

        /// <summary>
        /// ディレクトリのパスが有効かどうか調べる
        /// </summary>
        /// <param name="DirectryName"></param>
        /// <param name="CreateFlg"></param>
        /// <returns></returns>
        public static bool ChkDirPath(string DirectryName, bool CreateFlg = false)
        {
            try
            {
                // With CreateFlg false a missing folder just reports false. With true, the folder
                // and any missing parents are created and true is returned. Creation errors such
                // as denied access are logged and give false.
                if (System.IO.Directory.Exists(DirectryName) == false)
                {
                    if (CreateFlg == false)
                    {
                        return false;
                    }
                    // フォルダーを作成する
                    System.IO.Directory.CreateDirectory(DirectryName);
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Object型→空データ確認処理
        /// </summary>
        /// <param name="sendData">object型データ</param>
        /// <returns>Null:ture,以外Fsle</returns>
        public static bool chkObjectIsNull(this object sendData)
        {
            try
            {
                // Only a null reference counts; an empty string or DBNull returns false.
                if (sendData == null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return false;
            }
        }

        /// <summary>
        /// object型データから数値型データに変換できるかどうかを判定
        /// </summary>
        /// <param name="CheckData">object型データ</param>
        /// <param name="indispensable">タグにIndispensableが設定されているかどうかを判定</param>
        /// <returns>true：数値変換OK false：数値変換不可</returns>
        public static bool chkNumeric(this object CheckData, bool indispensable = false)
        {
            try
            {
                // Null is never numeric. With indispensable false, an empty or whitespace-only
                // value counts as numeric (true), unlike the ref overloads below, where empty
                // input fails TryParse.
                if (chkObjectIsNull(CheckData)) return false;
                string sCheckData = cnvString(CheckData);
                double number = 0;

                if (indispensable == true && sCheckData.Replace(",", "").Replace("\\", "").Trim().Length == 0)
                {
                    return false;
                }
                if (sCheckData.Replace(",", "").Replace("\\", "").Trim().Length == 0)
                {
                    return true;
                }
                // Commas and backslashes are removed first, so "1,234.5" passes. Double parsing
                // rules apply, so "1e3" passes too.
                return Double.TryParse(sCheckData.Replace(",", "").Replace("\\", "").Trim(), out number);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return false;
            }
        }

        /// <summary>
        /// object型データから数値型データに変換できるかどうかを判定
        /// </summary>
        /// <param name="sendData">object型データ</param>
        /// <param name="retData">数値型データ</param>
        /// <param name="indispensable">タグにIndispensableが設定されているかどうかを判定</param>
        /// <returns>true：数値変換OK false：数値変換不可</returns>
        public static bool chkNumeric(object sendData, ref long retData, bool indispensable = false)
        {
            try
            {
                // A required blank value gives false early. Otherwise TryParse decides, so a blank
                // value also gives false here and retData becomes 0. "1,234" gives true with 1234;
                // "12.5" fails long parsing.
                if (indispensable == true && cnvString(sendData).Replace(",", "").Replace("\\", "").Trim().Length == 0) return false;
                return long.TryParse(cnvString(sendData).Replace(",", "").Replace("\\", "").Trim(), out retData);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return false;
            }
        }
        
        /// <summary>
        /// object型データから数値型データに変換できるかどうかを判定
        /// </summary>
        /// <param name="sendData">object型データ</param>
        /// <param name="retData">数値型データ</param>
        /// <param name="indispensable">タグにIndispensableが設定されているかどうかを判定</param>
        /// <returns>true：数値変換OK false：数値変換不可</returns>
        public static bool chkNumeric(object sendData, ref int retData, bool indispensable = false)
        {
            try
            {
                if (indispensable == true && cnvString(sendData).Replace(",", "").Replace("\\", "").Trim().Length == 0) return false;
                // Same as the long overload but into int, so values outside the int range fail.
                return int.TryParse(cnvString(sendData).Replace(",", "").Replace("\\", "").Trim(), out retData);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return false;
            }
        }

        /// <summary>
        /// object型データから数値型データ（double型）に変換できるかどうかを判定
        /// </summary>
        /// <param name="sendData">object型データ</param>
        /// <param name="retData">数値型データ</param>
        /// <param name="indispensable">タグにIndispensableが設定されているかどうかを判定</param>
        /// <returns>true：数値変換OK false：数値変換不可</returns>
        public static bool chkNumeric(object sendData, ref double retData, bool indispensable = false)
        {
            try
            {
                if (indispensable == true && cnvString(sendData).Replace(",", "").Replace("\\", "").Trim().Length == 0) return false;
                // Double variant, used by DispFieldDoubleCheck. Decimal values pass after commas
                // and backslashes are removed.
                return double.TryParse(cnvString(sendData).Replace(",", "").Replace("\\", "").Trim(), out retData);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return false;
            }
        }
        /// <summary>
        /// object型データからTimeSpan型データに変換できるかどうかを判定
        /// </summary>
        /// <param name="sendData">object型データ</param>
        /// <param name="retData">TimeSpan型データ</param>
        /// <param name="indispensable">タグにIndispensableが設定されているかどうかを判定</param>
        /// <returns>true：変換OK false：変換不可</returns>
        public static bool chkTimeSpan(object sendData, ref TimeSpan retData, bool indispensable = false)
        {
            try
            {
                // The blank test only trims. The parse after it also strips commas and
                // backslashes, then accepts forms such as "9:30".
                if (indispensable == true && cnvString(sendData).Trim().Length == 0) return false;
                return TimeSpan.TryParse(cnvString(sendData).Replace(",", "").Replace("\\", "").Trim(), out retData);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return false;
            }
        }
        /// <summary>
        /// 文字列桁数チェックを行う
        /// </summary>
        /// <param name="strData">対象となる文字列</param>
        /// <param name="lngMaxLen">最大文字数</param>
        /// <param name="indispensable">必須項目か</param>
        /// <returns></returns>
        public static bool chkStringLength(string strData, int lngMaxLen, bool indispensable = false)
        {
            bool bResult = true;
            try
            {
                Encoding sjisEnc = Encoding.GetEncoding("utf-8");

                // Length counts UTF-16 characters, not bytes, so a full-width character counts as
                // 1 like an ASCII one. Both tests run: a required empty string fails, and so does
                // any string longer than lngMaxLen. A null strData throws on Length, and the catch
                // returns false.
                if (indispensable == true && strData.Length == 0) bResult = false;
                if (strData.Length > lngMaxLen) bResult = false;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                bResult = false;
            }
            return bResult;
        }
        /// <summary>
        /// 郵便番号チェックを行う
        /// </summary>
        /// <param name="strdata">対象となる文字列</param>
        /// <returns></returns>
        public static bool chkZipcode(string strdata)
        {
            bool bResult = false;
            // Exactly three ASCII digits, a hyphen and four ASCII digits: "123-4567" passes, while
            // "1234567" or full-width digits fail. A null argument throws, and this method has no
            // catch.
            Regex zipCodePattern = new Regex(@"^[0-9]{3}[-][0-9]{4}$");
            if (zipCodePattern.IsMatch(strdata))
            {
                bResult = true;
            }
            return bResult;
        }
        /// <summary>
        /// 電話番号チェック
        /// </summary>
        /// <param name="strdata"></param>
        /// <returns></returns>
        public static bool chkPhoneNumber(string strdata)
        {
            bool bResult = false;
            // Three hyphen-separated groups of 2–5, 1–4 and 3–4 ASCII digits: "03-1234-5678"
            // passes, and "0312345678" without hyphens fails.
            Regex zipCodePattern = new Regex(@"^[0-9]{2,5}[-][0-9]{1,4}[-][0-9]{3,4}$");
            if (zipCodePattern.IsMatch(strdata))
            {
                bResult = true;
            }
            return bResult;
        }
        /// <summary>
        /// メールアドレスチェックを行う
        /// </summary>
        /// <param name="strdata">対象となる文字列</param>
        /// <returns></returns>
        public static bool chkMailAddress(string strdata)
        {
            bool bResult = false;
            // Only requires an @ with at least one non-control character on each side. @ itself is
            // not a control character, so "a@b@c" also passes.
            Regex zipCodePattern = new Regex(@"\A\P{Cc}+@\P{Cc}+\z");
            if (zipCodePattern.IsMatch(strdata))
            {
                bResult = true;
            }
            return bResult;
        }

        public static bool chkDate(string strdata)
        {
            bool bResult = true;
            try
            {
                DateTime dtmWk = DateTime.MinValue;
                // TryParse with the current culture decides. The bResult path below is reached
                // only if TryParse itself throws.
                return DateTime.TryParse(strdata, out dtmWk);

            }
            catch (Exception e)
            {
                logger.DebugFormat("chkDate Error message:{0}", e.Message);
                bResult = false;
            }
            return bResult;
        }

        public static bool chkCellBlank(this object objCell)
        {
            try
            {
                // Null, or a ToString of length 0, counts as blank. Whitespace is not blank here,
                // unlike the cnv* helpers, which trim.
                if (chkObjectIsNull(objCell) == true) return true;
                if (objCell.ToString().Length == 0) return true;
                return false;
            }
            catch (Exception e)
            {
                logger.DebugFormat("chkDate Error message:{0}", e.Message);
                return true;
            }
        }

        /// <summary>
        /// 全てひらがなのみであるかどうかをチェックする
        /// </summary>
        /// <param name="str">対象文字列</param>
        /// <returns>OKならtrue</returns>
        public static bool chkIsHiragana(string str)
        {
            // The * quantifier lets an empty string match, so "" counts as all hiragana.
            // IsHiragana is the Unicode Hiragana block.
            return System.Text.RegularExpressions.Regex.IsMatch(str, @"^\p{IsHiragana}*$");
        }

        /// <summary>
        /// 全てカタカナのみであるかどうかをチェックする
        /// </summary>
        /// <param name="str">対象文字列</param>
        /// <returns>OKならtrue</returns>
        public static bool chkIsKatakana(string str)
        {
            // Matches the Unicode Katakana block only. The long-vowel mark ー lies inside it, but
            // half-width katakana do not. An empty string returns true.
            return System.Text.RegularExpressions.Regex.IsMatch(str, @"^\p{IsKatakana}*$");
        }

        /// <summary>
        /// 半角英数と一部記号以外があるどうかを判別する正規表現（半角英数と一部記号だけならfalse）
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool chkIsNumeric(string str)
        {
            // Returns true as soon as one character falls outside the bracket set. An empty string
            // has no such character, so it yields false.
            return System.Text.RegularExpressions.Regex.IsMatch(str, @"[^a-zA-z0-9-_]");
        }

        /// <summary>
        /// Control型入力必須チェック処理
        /// </summary>
        /// <param name="dispControl"></param>
        /// <returns></returns>
        public static bool DispFieldIndispensable(Control dispControl)
        {
            // A null control or an empty Text fails; whitespace passes because Text is not
            // trimmed. The finally paints the control either way, and for text, combo and list
            // boxes a failure also moves focus to it.
            bool ret = true;

            try
            {
                if (chkObjectIsNull(dispControl))
                {
                    ret = false;
                }
                else if (dispControl.Text.ToString().Length == 0)
                {
                    ret = false;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", GetMethodName(1), GetMethodName(2), e.Message);
                ret = false;
            }
            finally
            {
                // Runs even when an exception set ret to false. A null control makes chgBackColor
                // throw inside its own try, where it is only logged.
                chgBackColor(dispControl, ret);
            }
            return ret;
        }

        /// <summary>
        /// 文字列チェック処理：指定された最大文字数に収まっているかどうか
        /// </summary>
        /// <param name="dispControl"></param>
        /// <param name="sLength"></param>
        /// <param name="indispensable"></param>
        /// <returns></returns>
        public static bool DispFieldLengthCheck(Control dispControl, int sLength, bool indispensable = false)
        {
            // Pattern shared by the DispField*Check methods: the required check sets ret first,
            // then any non-empty text replaces ret with the format result, so for non-empty text
            // only the format decides. DispFieldIndispensable has already painted the control, and
            // the finally here paints it again with the final ret, so the last colour wins.
            bool ret = true;

            try
            {
                // 静的項目
                if (indispensable)
                {
                    ret = DispFieldIndispensable(dispControl);
                }
                if (dispControl.Text.ToString().Length != 0)
                {
                    // Passes indispensable false because emptiness was already handled above.
                    ret = chkStringLength(dispControl.Text.ToString(), sLength, false);
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", GetMethodName(1), GetMethodName(2), e.Message);
                ret = false;
            }
            finally
            {
                chgBackColor(dispControl, ret);
            }
            return ret;
        }

        /// <summary>
        /// 日付チェック処理（入力政教・必須項目が必要）
        /// </summary>
        /// <param name="dispControl"></param>
        /// <param name="indispensable"></param>
        /// <returns></returns>
        public static bool DispFieldDateCheck(Control dispControl, bool indispensable = false)
        {
            bool ret = true;

            try
            {
                if (indispensable)
                {
                    ret = DispFieldIndispensable(dispControl);
                }
                if (dispControl.Text.ToString().Length != 0)
                {
                    // When optional, the undecided label counts as a valid date and is not parsed.
                    // When required, the label is parsed like any other text.
                    if (indispensable || !dispControl.Text.Equals(CommonDefine.s_UndecidedString))
                    {
                        ret = chkDate(dispControl.Text.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", GetMethodName(1), GetMethodName(2), e.Message);
                ret = false;
            }
            finally
            {
                chgBackColor(dispControl, ret);
            }
            return ret;
        }

        /// <summary>
        /// コンボボックスチェック処理（選択済み/未選択のチェック）
        /// </summary>
        /// <param name="dispControl"></param>
        /// <param name="indispensable"></param>
        /// <returns></returns>
        public static bool DispFieldCombCheck(Control dispControl, bool indispensable = false)
        {
            bool ret = true;

            try
            {
                // The cast throws for a control that is not a ComboBox; the catch then reports
                // false, and the finally paints the control.
                ComboBox dispComb = (ComboBox)dispControl;
                if (indispensable)
                {
                    ret = DispFieldIndispensable(dispControl);
                    // A required combo that shows the undecided label counts as not selected.
                    if (dispControl.Text.Equals(CommonDefine.s_UndecidedString))
                    {
                        ret = false;
                    }
                }
                if (dispControl.Text.ToString().Length != 0)
                {
                    if (indispensable || !dispControl.Text.Equals(CommonDefine.s_UndecidedString))
                    {
                        if (dispControl.Text.ToString().Length == 0)
                        {
                            ret = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", GetMethodName(1), GetMethodName(2), e.Message);
                ret = false;
            }
            finally
            {
                chgBackColor(dispControl, ret);
            }
            return ret;
        }

        /// <summary>
        /// 郵便番号チェック処理（入力書式のチェック）
        /// </summary>
        /// <param name="dispControl"></param>
        /// <param name="indispensable"></param>
        /// <returns></returns>
        public static bool DispFieldZipCodeCheck(Control dispControl, bool indispensable = false)
        {
            bool ret = true;

            try
            {
                if (indispensable)
                {
                    ret = DispFieldIndispensable(dispControl);
                }
                if (dispControl.Text.ToString().Length != 0)
                {
                    ret = chkZipcode(dispControl.Text.ToString());
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", GetMethodName(1), GetMethodName(2), e.Message);
                ret = false;
            }
            finally
            {
                chgBackColor(dispControl, ret);
            }
            return ret;
        }

        /// <summary>
        /// 整数チェック処理(可能な項目のみチェック：n)
        /// </summary>
        /// <param name="dispControl"></param>
        /// <param name="indispensable"></param>
        /// <returns></returns>
        public static bool DispFieldIntCheck(Control dispControl, bool indispensable = false)
        {
            bool ret = true;

            try
            {
                if (indispensable)
                {
                    ret = DispFieldIndispensable(dispControl);
                }
                if (dispControl.Text.ToString().Length != 0)
                {
                    int num = 0;
                    // int.TryParse runs on the raw text, without the comma stripping cnvInt uses.
                    // So "1,234" fails here but passes DispFieldDoubleCheck.
                    ret = int.TryParse(dispControl.Text.ToString(), out num);
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", GetMethodName(1), GetMethodName(2), e.Message);
                ret = false;
            }
            finally
            {
                chgBackColor(dispControl, ret);
            }
            return ret;
        }

        /// <summary>
        /// 浮動小数点数チェック処理（可能な項目のみチェック：n）
        /// </summary>
        /// <param name="dispControl"></param>
        /// <param name="indispensable"></param>
        /// <returns></returns>
        public static bool DispFieldDoubleCheck(Control dispControl, bool indispensable = false)
        {
            bool ret = true;

            try
            {
                if (indispensable)
                {
                    ret = DispFieldIndispensable(dispControl);
                }
                if (dispControl.Text.ToString().Length != 0)
                {
                    double num = 0;
                    // Goes through chkNumeric, which strips commas and backslashes first, so
                    // "1,234.5" passes.
                    ret = chkNumeric(dispControl.Text.ToString(), ref num);
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", GetMethodName(1), GetMethodName(2), e.Message);
                ret = false;
            }
            finally
            {
                chgBackColor(dispControl, ret);
            }
            return ret;
        }

        /// <summary>
        /// 電話番号書式チェック
        /// </summary>
        /// <param name="dispControl"></param>
        /// <param name="indispensable"></param>
        /// <returns></returns>
        public static bool DispFieldPhoneNumberCheck(Control dispControl, bool indispensable = false)
        {
            bool ret = true;

            try
            {
                if (indispensable)
                {
                    ret = DispFieldIndispensable(dispControl);
                }
                if (dispControl.Text.ToString().Length != 0)
                {
                    ret = chkPhoneNumber(dispControl.Text.ToString());
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", GetMethodName(1), GetMethodName(2), e.Message);
                ret = false;
            }
            finally
            {
                chgBackColor(dispControl, ret);
            }
            return ret;
        }

        /// <summary>
        /// メールアドレス書式チェック
        /// </summary>
        /// <param name="dispControl"></param>
        /// <param name="indispensable"></param>
        /// <returns></returns>
        public static bool DispFieldMailAddressCheck(Control dispControl, bool indispensable = false)
        {
            bool ret = true;

            try
            {
                if (indispensable)
                {
                    ret = DispFieldIndispensable(dispControl);
                }
                if (dispControl.Text.ToString().Length != 0)
                {
                    ret = chkMailAddress(dispControl.Text.ToString());
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", GetMethodName(1), GetMethodName(2), e.Message);
                ret = false;
            }
            finally
            {
                chgBackColor(dispControl, ret);
            }
            return ret;
        }
        /// <summary>
        /// カタカナチェック
        /// </summary>
        /// <param name="dispControl"></param>
        /// <param name="indispensable"></param>
        /// <returns></returns>
        public static bool DispFieldKatakanaCheck(Control dispControl, bool indispensable = false)
        {
            bool ret = true;

            try
            {
                if (indispensable)
                {
                    ret = DispFieldIndispensable(dispControl);
                }
                if (dispControl.Text.ToString().Length != 0)
                {
                    ret = chkIsKatakana(dispControl.Text.ToString());
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", GetMethodName(1), GetMethodName(2), e.Message);
                ret = false;
            }
            finally
            {
                chgBackColor(dispControl, ret);
            }
            return ret;
        }

        /// <summary>
        /// ひらがなチェック処理
        /// </summary>
        /// <param name="dispControl"></param>
        /// <param name="indispensable"></param>
        /// <returns></returns>
        public static bool DispFieldHiraganaCheck(Control dispControl, bool indispensable = false)
        {
            bool ret = true;

            try
            {
                if (indispensable)
                {
                    ret = DispFieldIndispensable(dispControl);
                }
                if (dispControl.Text.ToString().Length != 0)
                {
                    ret = chkIsHiragana(dispControl.Text.ToString());
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", GetMethodName(1), GetMethodName(2), e.Message);
                ret = false;
            }
            finally
            {
                chgBackColor(dispControl, ret);
            }
            return ret;
        }

        /// <summary>
        /// 入力日から第何週かを求める
        /// </summary>
        /// <param name="date">入力日</param>
        /// <returns>第N週</returns>
        public static int NthWeek(DateTime date)
        {
            // d is the weekday of the 1st (Sunday 0 to Saturday 6), so weeks start on Sunday. If
            // the 1st is a Wednesday (d = 3), the 4th gives (4 + 3 - 1) / 7 + 1 = 1, and the 5th,
            // a Sunday, gives (5 + 3 - 1) / 7 + 1 = 2.
            int d = (int)new DateTime(date.Year, date.Month, 1).DayOfWeek;
            int nthWeek = ((date.Day + d - 1) / 7) + 1;

            return nthWeek;
        }

        /// <summary>
        /// システム実行データを取得
        /// </summary>
        /// <param name="recordRec"></param>
        public static void GetSystemExecute(ref SystemExecute recordRec)
        {
            IOSystemExecute systemExeIO = new IOSystemExecute();
            try
            {
                // Finds the key whose label is "システムバージョン" in CommonDefine.ExePrimaryCode. First
                // throws if no entry has that label; the catch logs it and recordRec stays
                // untouched.
                int cnvData = CommonDefine.ExePrimaryCode.First(x => x.Value.Equals("システムバージョン")).Key;
                string strWhere = systemExeIO.CreatePrimarykeyString(cnvData);

                // On a failed read recordRec keeps whatever the caller passed in.
                if (!systemExeIO.SelectAction(strWhere, ref recordRec))
                {
                    logger.ErrorFormat("バージョンチェックデータ読込みエラー：{0}", GetMethodName(1));
                    return;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
            }
            finally
            {
                // The IO object is closed on every path, including the early return and the catch.
                systemExeIO.close();
                systemExeIO = null;
            }
        }

        /// <summary>
        /// 本稼働かどうかを判定する
        /// </summary>
        public static bool OperationConfirmation()
        {
            try
            {
                bool bRetResult = false;

                // Only IsProduction yields true. Demo, maker, Madoguchi and any status not listed
                // fall to false.
                switch (ProductDefine.ProductType)
                {
                    case ProductDefine.ProductStatus.IsProduction:
                        {
                            bRetResult = true;
                            break;
                        }
                    case ProductDefine.ProductStatus.IsDemo:
                    case ProductDefine.ProductStatus.IsMaker:
                    case ProductDefine.ProductStatus.Madoguchi:
                    default:
                        {
                            bRetResult = false;
                            break;
                        }
                }
                return bRetResult;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return false;
            }
        }

        /// <summary>
        /// 製品名を全角スペース区切りで取得する
        /// </summary>
        /// <returns></returns>
        public static string GetExecFileName()
        {
            try
            {
                System.Diagnostics.FileVersionInfo fileVerInfo = ProductVersionInfo;
                StringBuilder retData = new StringBuilder();
                for (int x = 0; x < fileVerInfo.ProductName.Length; x++)
                {
                    if (x < 1)
                    {
                        retData.Append(fileVerInfo.ProductName.Substring(x, 1));
                    }
                    else
                    {
                        retData.AppendFormat("　{0}", fileVerInfo.ProductName.Substring(x, 1));
                    }
                }
                return retData.ToString();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return string.Empty;
            }

        }

        /// <summary>
        /// 定義ファイルを初期化する
        /// </summary>
        private static void DefinitionFileInit()
        {
            try
            {
                // Opens CommonDefine.s_DefinitionFileName and deserializes it as
                // DefinitionFileRead into m_dfr_model. A missing or malformed file is only logged,
                // so Initialize carries on with DFRModel still null.
                FileStream       fs  = new FileStream(CommonDefine.s_DefinitionFileName, FileMode.Open);
                XmlSerializer    xs  = new XmlSerializer(typeof(DefinitionFileRead));
                m_dfr_model          = (DefinitionFileRead)xs.Deserialize(fs);
            }
            catch(Exception e)
            {
                logger.ErrorFormat("定義ファイル読込エラー:{0}：{1}", GetMethodName(1), e.Message);
            }
        }
        
        /// <summary>
        /// マスターシステムを取得する
        /// </summary>
        public static bool SetSystemMaster()
        {
            IOMSystem  systemMasterIO = new IOMSystem();

            try
            {
                StringBuilder str = new StringBuilder();
                // Reads the system master row with SystemCode 1 into m_systemMaster through ref.
                // Later reads of SystemMasterData see the loaded values.
                str.Append(" Where SystemCode = 1");
                if (!systemMasterIO.SelectAction(str.ToString(), ref m_systemMaster))
                {
                    return false;
                }
                
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                systemMasterIO.close();
                systemMasterIO = null;
            }
        }


        /// <summary>
        /// マスター消費税を取得する
        /// </summary>
        public static bool SetconsumptionTax()
        {
            IOMConsumptionTax consumptionIO = new IOMConsumptionTax();

            try
            {
                StringBuilder str = new StringBuilder();
                // The list is emptied before the query, so after a failed read it stays empty and
                // the date-based AdaptationConsumptionTax overloads fall back to the system master
                // rate.
                m_ConsumptionTax.Clear();

                // Ordered by StartDate, so First() in the tax lookups picks the earliest period
                // that covers a date.
                str.Append(" Order By StartDate");
                if (!consumptionIO.SelectAction(str.ToString(), ref m_ConsumptionTax))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                consumptionIO.close();
                consumptionIO = null;
            }
        }

        /// <summary>
        /// 実行中のメソッド名を取得する
        /// </summary>
        /// <returns></returns>
        public static string GetMethodName(int stackCnt = 1)
        {
            try
            {
                StringBuilder fullname = new StringBuilder();
                // Frame 0 is GetMethodName itself, so 1 names the method calling it and 2 names
                // that method's caller. The output looks like
                // "[TYPE]CommonMotions/[METHOD]Initialize". A depth past the top of the stack
                // yields a null method and an empty string.
                System.Reflection.MethodBase method = new System.Diagnostics.StackFrame(stackCnt).GetMethod();
                if (method == null)
                {
                    return string.Empty;
                }
                if ((method.DeclaringType != null) &&
                        (!string.IsNullOrEmpty(method.DeclaringType.Name)))
                {
                    fullname.AppendFormat("[TYPE]{0}", method.DeclaringType.Name);
                }
                if (!string.IsNullOrEmpty(method.Name))
                {
                    if (0 < fullname.Length)
                        fullname.Append('/');

                    fullname.AppendFormat("[METHOD]{0}", method.Name);
                }
                return fullname.ToString();
            }
            catch (Exception e)
            {
                logger.ErrorFormat(e.Message);
            }
            return string.Empty;
        }

        /// <summary>
        /// 指定した営業期数→施工年を求める
        /// </summary>
        /// <param name="PeriodCount"></param>
        /// <returns></returns>
        public static int PeriodCountToYear(int PeriodCount)
        {
            IOMBizPeriodHistory periodHistIO = new IOMBizPeriodHistory();

            try
            {
                int years = System.DateTime.Now.Year;

                StringBuilder testStr = new StringBuilder();
                BizPeriodHistory perData = new BizPeriodHistory();

                // The key uses flag 0, the business-period kind that GetOpeningEndDate also uses
                // in period mode. The year comes from that period's BeginDate. A missing row gives
                // the current year; an exception gives 0.
                testStr.Append(periodHistIO.CreatePrimarykeyString(PeriodCount, 0));
                if (!periodHistIO.SelectAction(testStr.ToString(), ref perData))
                {
                    return years;
                }

                years = perData.BeginDate.Year;

                return years;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return 0;
            }
            finally
            {
                periodHistIO.close();
                periodHistIO = null;
            }
        }

        /// <summary>
        /// 年度の基準が暦年か営業期数かをチェックする
        /// </summary>
        /// <returns></returns>
        public static bool BasePeriodYear()
        {
            bool is_BasePeriod = false;

            try
            {
                // ConstructionNoBase 0 means the business-period basis; any other value means the
                // construction-year basis. The same value is sent as PeriodFlag in
                // ConvDate2YearOrPeriod.
                int baseYear = SystemMasterData.ConstructionNoBase;
                if (baseYear == 0)
                {
                    is_BasePeriod = true;
                }
                else
                {
                    is_BasePeriod = false;
                }
                return is_BasePeriod;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return is_BasePeriod;
            }
        }


        /// <summary>
        /// 検索タイトルを設定する
        /// </summary>
        /// <param name="lbl1"></param>
        /// <param name="lbl2"></param>
        /// <param name="updown"></param>
        /// <param name="lbl3"></param>
        public static void SetSerchTitle(Label lbl1, Label lbl2, NumericUpDown updown, Label lbl3)
        {
            try
            {
                int x = lbl1.Location.X;
                // s is the horizontal gap from lbl2 to the up-down control. In year mode lbl2 is
                // hidden, and updown and lbl3 both slide left by s to close the gap. Calling this
                // twice in year mode moves them by 2 × s.
                int s = updown.Location.X - lbl2.Location.X;

                // lbl1 gets the heading word and lbl3 the unit word shown after the number, both
                // from GetYearTitle.
                lbl1.Text = GetYearTitle(true);
                lbl3.Text = GetYearTitle(false);

                if (BasePeriodYear())
                {
                    lbl2.Visible = true;
                }
                else
                {
                    lbl2.Visible = false;
                    Point location = updown.Location;
                    location.X -= s;
                    updown.Location = location;

                    Point location2 = lbl3.Location;
                    location2.X -= s;
                    lbl3.Location = location2;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
            }

        }

        /// <summary>
        /// 年度を抽出するキーワードを取得する
        /// </summary>
        /// <param name="bTitle">タイトルの場合はタイトル文字列を取得する</param>
        /// <returns></returns>
        public static string GetYearTitle(bool bTitle = true)
        {
            string retValue = string.Empty;
            try
            {
                // bTitle true picks the heading (営業期数 or 工事年度), false the unit suffix (期 or 年度),
                // each depending on the basis.
                if (bTitle)
                {
                    if (BasePeriodYear())
                    {
                        retValue = "営業期数";
                    }
                    else
                    {
                        retValue = "工事年度";
                    }
                }
                else
                {
                    if (BasePeriodYear())
                    {
                        retValue = "期";
                    }
                    else
                    {
                        retValue = "年度";
                    }
                }
                return retValue;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return retValue;
            }
        }

        /// <summary>
        /// 登録されている年度（営業期数）の最小値と最大値を取得する
        /// </summary>
        /// <returns></returns>
        public static void GetPeriodYearMinMax(ref int min, ref int max)
        {
            IOConstructionBaseInfo periodHistIO = new IOConstructionBaseInfo();
            try
            {
                StringBuilder sqlstr = new StringBuilder();
                bool is_BasePeriod = BasePeriodYear();
                if (is_BasePeriod)
                {
                    // Range over all CONSTRUCTIONBASEINFO rows, read from the column that matches
                    // the basis.
                    sqlstr.Append("SELECT MIN(CONSTRUCTIONPERIOD), MAX(CONSTRUCTIONPERIOD) FROM CONSTRUCTIONBASEINFO");
                }
                else
                {
                    sqlstr.Append("SELECT MIN(ConstructionYear), MAX(ConstructionYear) FROM CONSTRUCTIONBASEINFO");
                }
                ArrayList rdTarget = new ArrayList();

                // If the query fails, min and max keep the caller's values.
                if (!periodHistIO.ExecuteReader(sqlstr.ToString(), ref rdTarget))
                {
                    return;
                }
                // The aggregate query returns one row. MIN and MAX over no rows come back null,
                // which cnvInt turns into 0, triggering the fallbacks below.
                object[] wkData = (object[])rdTarget[0];

                min = cnvInt(wkData[0]);
                max = cnvInt(wkData[1]);

                if (is_BasePeriod)
                {
                    // Period basis with no data: the range collapses to 1..1.
                    if (min < 1)
                    {
                        min = 1;
                        max = 1;
                    }
                }
                else
                {
                    if (min < 1)
                    {
                        // Year basis with no data: the range runs from the system master's
                        // construction begin year to its completion year.
                        min = SystemMasterData.ConstrBeginDate.Year;
                        max = SystemMasterData.ConstrCompDate.Year;
                    }
                }
                return;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return;
            }
            finally
            {
                periodHistIO.close();
                periodHistIO = null;
            }
        }


        /// <summary>
        /// システム設定から現在の営業期（工事年度）を取得する
        /// </summary>
        /// <returns></returns>
        public static int GetPeriodYear()
        {
            try
            {
                // The current year is only a placeholder; both branches overwrite it with a system
                // master value.
                int is_basePeriod = System.DateTime.Now.Year;
                if (BasePeriodYear())
                {
                    is_basePeriod = SystemMasterData.BusinessPeriod;
                }
                else
                {
                    is_basePeriod = SystemMasterData.ConstrYear;
                }
                return is_basePeriod;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return 0;
            }
        }


        /// <summary>
        /// 年月日を営業期数に変換する
        /// </summary>
        /// <param name="NowDay">年月日</param>
        /// <returns></returns>
        public static int ConvDate2YearOrPeriod(DateTime NowDay)
        {
            IOMBizPeriodHistory PeriodHistIO = new IOMBizPeriodHistory();
            try
            {
                StringBuilder str = new StringBuilder();
                // Finds the history rows whose BeginDate..CompleteDate span contains NowDay (both
                // ends inclusive) and whose PeriodFlag equals the basis value, and returns the
                // first PeriodYear. Dates go into the SQL in the current culture's short format. A
                // failed read, or an exception from indexing an empty list, gives 0.
                str.AppendFormat(" WHERE (DATE(BeginDate) <= DATE('{0}'))", NowDay.ToShortDateString());
                str.AppendFormat(" AND (DATE('{0}') <= DATE(CompleteDate))", NowDay.ToShortDateString());
                str.AppendFormat(" And PeriodFlag = {0}", SystemMasterData.ConstructionNoBase);
                str.Append(" Order By PeriodFlag Asc, PeriodYear Asc");
                List<BizPeriodHistory> recordNo = new List<BizPeriodHistory>();

                if (!PeriodHistIO.SelectAction(str.ToString(), ref recordNo))
                {
                    return 0;
                }
                return recordNo[0].PeriodYear;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return 0;
            }
            finally
            {
                PeriodHistIO.close();
                PeriodHistIO = null;
            }
        }

        /// <summary>
        /// フォームの表示位置をシフトさせる
        /// </summary>
        /// <param name="PosPoint"></param>
        /// <returns></returns>
        public static Point SetFormPosion(Point PosPoint)
        {

            Point retPoint = PosPoint;
            try
            {
                // Offsets both coordinates by CommonDefine.s_DefalutShiftValue, so the new
                // position is shifted diagonally from PosPoint. Point is a struct, so the caller's
                // value is not changed.
                retPoint.X += CommonDefine.s_DefalutShiftValue;
                retPoint.Y += CommonDefine.s_DefalutShiftValue;

                return retPoint;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", GetMethodName(1), GetMethodName(2), e.Message);
                return retPoint;
            }
        }

        /// <summary>
        /// 入力項目エラーの背景色の変更
        /// </summary>
        /// <param name="objCtrl"></param>
        /// <param name="bPara"></param>
        public static void chgBackColor(object objCtrl, bool bPara = false, bool bWarning = false)
        {

            try
            {
                // bPara true means valid and sets the normal colour. False sets the error colour,
                // or the warning colour when bWarning is set.
                Color clrCol = CommonDefine.s_clrError;
                if (bWarning)
                {
                    clrCol = CommonDefine.s_clrWarning;
                }

                // Types are matched exactly with GetType().Equals rather than with is, so a
                // derived type that is not listed here gets no colour change.
                if (objCtrl.GetType().Equals(typeof(TextBox)) || objCtrl.GetType().Equals(typeof(TextBoxEX)))
                {
                    TextBox tmpCtrl = (TextBox)objCtrl;
                    if (bPara)
                    {
                        tmpCtrl.BackColor = CommonDefine.s_clrNormal;
                    }
                    else
                    {
                        tmpCtrl.BackColor = clrCol;
                        // An invalid text box also takes focus, so with several invalid fields the
                        // last one checked ends up focused.
                        tmpCtrl.Focus();
                    }
                }
                else if (objCtrl.GetType().Equals(typeof(DataGridViewTextBoxCell)))
                {
                    DataGridViewTextBoxCell tmpCtrl = (DataGridViewTextBoxCell)objCtrl;
                    if (bPara)
                    {
                        tmpCtrl.Style.BackColor = CommonDefine.s_clrNormal;
                    }
                    else
                    {
                        tmpCtrl.Style.BackColor = clrCol;
                        // A grid cell cannot take focus, so the invalid cell is selected instead.
                        tmpCtrl.Selected = true;
                    }
                }
                else if (objCtrl.GetType().Equals(typeof(ComboBoxEX)) || objCtrl.GetType().Equals(typeof(ComboBox)))
                {
                    ComboBox tmpCtrl = (ComboBox)objCtrl;
                    if (bPara)
                    {
                        tmpCtrl.BackColor = CommonDefine.s_clrNormal;
                    }
                    else
                    {
                        tmpCtrl.BackColor = clrCol;

                        tmpCtrl.Focus();
                    }
                }
                else if (objCtrl.GetType().Equals(typeof(System.Windows.Forms.ListBox)))
                {
                    System.Windows.Forms.ListBox tmpCtrl = (System.Windows.Forms.ListBox)objCtrl;
                    if (bPara)
                    {
                        tmpCtrl.BackColor = CommonDefine.s_clrNormal;


                    }
                    else
                    {
                        tmpCtrl.BackColor = clrCol;

                        tmpCtrl.Focus();
                    }
                }
                else if (objCtrl.GetType().Equals(typeof(Label)))
                {
                    // Labels, up-down controls and date pickers are recoloured but never focused.
                    Label tmpCtrl = (Label)objCtrl;
                    if (bPara)
                    {
                        tmpCtrl.BackColor = CommonDefine.s_clrNormal;


                    }
                    else
                    {
                        tmpCtrl.BackColor = clrCol;

                    }
                }
                else if (objCtrl.GetType().Equals(typeof(NumericUpDown)))
                {
                    NumericUpDown tmpCtrl = (NumericUpDown)objCtrl;
                    if (bPara)
                    {
                        tmpCtrl.BackColor = CommonDefine.s_clrNormal;
                    }
                    else
                    {
                        tmpCtrl.BackColor = clrCol;

                    }
                }
                else if (objCtrl.GetType().Equals(typeof(DateTimePicker)))
                {
                    DateTimePicker tmpCtrl = (DateTimePicker)objCtrl;
                    if (bPara)
                    {
                        tmpCtrl.BackColor = CommonDefine.s_clrNormal;
                    }
                    else
                    {
                        tmpCtrl.BackColor = clrCol;

                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", GetMethodName(1), GetMethodName(2), e.Message);
            }
        }


        /// <summary>
        /// 期数から施工年を求める(基準：施工基準）
        /// </summary>
        /// <param name="Period">指定年度</param>
        /// <returns></returns>
        public static int BusinessPeriodToConstructionYears(int Period)
        {
            try
            {
                int nMonth = 0;
                int PeroidDiff = 0;
                int RetYear = 0;
                string work = string.Empty;

                // 指定日より年度を特定する
                PeroidDiff = Period - SystemMasterData.BusinessPeriod;
                // nMonth is the start month of the business year. If today's month is earlier,
                // today still belongs to the year that began last calendar year. Example: start
                // month 4, today's month 2, current period 10; asking for Period 11 gives last
                // year + 1, which is this year.
                nMonth = SystemMasterData.BusinessBeginDate.Month;      // 開始年月日

                DateTime dtWork = System.DateTime.Now;
                int nnowMonth = System.DateTime.Now.Month;

                int orgYears = 0;
                if (nnowMonth < nMonth)
                {
                    orgYears = dtWork.AddYears(-1).Year;
                }
                else
                {
                    orgYears = dtWork.Year;
                }

                RetYear = orgYears + PeroidDiff;

                return RetYear;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return 0;
            }
        }

        /// <summary>
        /// 発注先の会社形態に応じて組み込むを変更した文字列を返す
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        public static string OrderersNameUnion(OrderersMaster master)
        {
            try
            {
                string result = string.Empty;

                // CorporateStatusPoint 1 puts the corporate-form name before the name, 2 puts it
                // between the two name parts, and any other value leaves it out. Parts are joined
                // by full-width spaces.
                if ((master.CorporateStatusPoint == 1))
                {
                    result = master.CorporateStatusName + "　" + master.OrderersName1 + "　" + master.OrderersName2;
                }
                else if ((master.CorporateStatusPoint == 2))
                {
                    result = master.OrderersName1 + "　" + master.CorporateStatusName + "　" + master.OrderersName2;
                }
                else
                {
                    result = master.OrderersName1 + "　" + master.OrderersName2;
                }

                return result;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return string.Empty;
            }
        }


        /// <summary>
        /// ファイルのタイムスタンプを求める
        /// </summary>
        /// <returns></returns>
        public static DateTime GetFileTimeStamp(string FilePath, char flg)
        {
            try
            {
                DateTime retData = DateTime.MinValue;

                // 'C' gives the creation time, 'U' the last write and 'A' the last access; any
                // other flag returns MinValue. An exception returns DateTime.Now instead.
                if (flg == 'C')
                {
                    retData = System.IO.File.GetCreationTime(FilePath);
                }
                else if (flg == 'U')
                {
                    retData = System.IO.File.GetLastWriteTime(FilePath);
                }
                else if (flg == 'A')
                {
                    retData = System.IO.File.GetLastAccessTime(FilePath);
                }
                return retData;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return DateTime.Now;
            }
        }


        /// <summary>
        /// 指定したファイルのハッシュを計算する
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static string GetFileHashData(string FilePath)
        {
            try
            {
                System.IO.FileStream fs;
                System.Security.Cryptography.MD5CryptoServiceProvider provider;

                //計算の対象とするファイル
                fs = new System.IO.FileStream(FilePath,
                    System.IO.FileMode.Open,// ファイルを開く
                    System.IO.FileAccess.Read,// 読み取り専用で開く
                    System.IO.FileShare.Read);//ほかのプロセスに読み込みを許可する

                // MD5CryptoServiceProviderオブジェクトを作成
                provider = new System.Security.Cryptography.MD5CryptoServiceProvider();

                //MD5値を計算する
                byte[] bs = provider.ComputeHash(fs);
                // The hash is complete before the provider and stream are closed. BitConverter
                // yields "AB-CD-..." text, which becomes 32 lowercase hex characters with no
                // hyphens.
                provider.Clear();
                fs.Close();

                // Byte配列を16進数2桁の文字列に変換
                return BitConverter.ToString(bs).ToLower().Replace("-", "");
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 郵便番号から住所を逆検索する
        /// </summary>
        /// <param name="ZipCode"></param>
        /// <param name="Address1"></param>
        /// <param name="Address2"></param>
        public static void SearchZipCode2Address(string ZipCode, ref string Address1, ref string Address2)
        {

            // Both outputs are cleared first, so when nothing matches they stay empty.
            Address1 = "";
            Address2 = "";

            Stopwatch stop_watch = new Stopwatch();
            stop_watch.Start();

            // 入力された郵便番号(前後の空白とハイフンを除く)
            string zipCode = ZipCode;
            // Only ASCII spaces are trimmed. StrConv with Narrow then turns full-width digits and
            // the hyphen into half-width.
            zipCode = zipCode.Trim(' ');
            zipCode = Microsoft.VisualBasic.Strings.StrConv(zipCode, Microsoft.VisualBasic.VbStrConv.Narrow, 0);
            int len = zipCode.Length;
            int i = 0;

            // A hyphen after position 0 is removed by keeping the first three characters and
            // everything after the hyphen: "123-4567" becomes "1234567". This relies on exactly
            // three characters before the hyphen.
            if ((i = zipCode.IndexOf('-', 0)) > 0)
            {
                zipCode = zipCode.Substring(0, 3) + zipCode.Substring(i + 1);
            }

            try
            {
                // The address file is read line by line with the system default encoding, split on
                // commas, with double quotes trimmed. Field 2 is compared with the code, fields 6
                // and 7 join into Address1 and field 8 becomes Address2. The first match stops the
                // scan.
                System.IO.StreamReader countrySR
                = new System.IO.StreamReader(CommonDefine.s_AddressFilePath
                , System.Text.Encoding.Default);

                string strLine = "";
                while ((strLine = countrySR.ReadLine()) != null)
                {
                    string findZipCode = "";

                    string[] data = strLine.Split(',');

                    findZipCode = data[2].Trim('"');

                    if (zipCode == findZipCode)
                    {
                        Address1 = data[6].Trim('"') + data[7].Trim('"');
                        Address2 = data[8].Trim('"');

                        stop_watch.Stop();
                        TimeSpan time = stop_watch.Elapsed;
                        logger.DebugFormat("処理時間:{0}", time.ToString());
                        break;
                    }
                    // DoEvents after each non-matching line keeps the window responsive during the
                    // linear scan. It also lets other UI events run in the middle of this call.
                    Application.DoEvents();
                }
                //閉じる
                countrySR.Close();
            }
            catch (Exception ex)
            {
                // A read error shows a message box instead of being logged.
                MessageBox.Show(ex.Message, "ファイルエラー"
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 区切り文字より前の文字列を返す
        /// </summary>
        /// <param name="Mijiretu"></param>
        /// <returns></returns>
        public static string ComentSucstring(string Mijiretu, string Delimiter)
        {
            string retString = Mijiretu;
            try
            {
                // "abc//def" with "//" gives "abc". With the delimiter absent or at index 0, the
                // whole string comes back unchanged.
                if (Mijiretu.IndexOf(Delimiter) < 0)
                {
                    return retString;
                }
                int index = Mijiretu.IndexOf(Delimiter);
                if (index > 0)
                {
                    retString = Mijiretu.Substring(0, index);
                }
                return retString;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 現在の時間を取得する
        /// </summary>
        /// <returns></returns>
        public static string stringNowJikan()
        {
            // Relies on the current culture's short date using '/' and its long time using ':'.
            // With a year-first numeric date format it yields a year-first run of digits; a
            // culture without those separators makes the indexing throw, and this method has no
            // catch.
            string[] strDate = DateTime.Now.ToShortDateString().Split('/');
            string[] strTime = DateTime.Now.ToLongTimeString().Split(':');
            return String.Format("{0}{1}{2}{3}{4}{5}", strDate[0], strDate[1], strDate[2], strTime[0], strTime[1], strTime[2]);
        }

        /// <summary>
        /// 既定期間の差からヶ月数を求める
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="CompDate"></param>
        /// <returns></returns>
        public static double DiffMounthTimes(System.DateTime StartDate, System.DateTime CompDate)
        {
            double nRetMouth = 0;
            // One day is added so both ends count: equal start and end dates give 1 day.
            // ClsCalendar.cnvMonthFromDays then converts the days into months.
            System.TimeSpan span = CompDate - StartDate;
            System.TimeSpan spn = new TimeSpan(1, 0, 0, 0);
            span += spn;
            nRetMouth = ClsCalendar.cnvMonthFromDays(span.Days);
            return nRetMouth;
        }
        
        /// <summary>
        /// 左右にスペースを設定する
        /// </summary>
        /// <param name="OrgString"></param>
        /// <param name="SetString"></param>
        /// <param name="SetLength"></param>
        /// <param name="Before"></param>
        /// <returns></returns>
        public static string SetBlankString(string OrgString, string SetString, int SetLength, bool Before)
        {
            try
            {
                string retString = string.Empty;
                // Repeats SetString (SetLength - length) times: "42" with "0", 5 and Before true
                // gives "00042", and with Before false "42000". A string already at or past
                // SetLength comes back as it is. A multi-character SetString is repeated whole, so
                // the result can be longer than SetLength.
                int OldLength = OrgString.Length;
                for (int i = 0; i < (SetLength - OldLength); i++)
                {
                    retString += SetString;
                }
                if (Before)
                {
                    retString += OrgString;
                }
                else
                {
                    retString = OrgString + retString;
                }
                return retString;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 年度の登録単位に合わせて施工年を求める(基準：施工基準）
        /// </summary>
        /// <param name="years">年度</param>
        /// <returns></returns>
        public static int GetBaseCounstructionYear(int years)
        {
            try
            {
                int nMonth = 0;
                int Diff = 0;
                int RetYear = 0;
                string work = string.Empty;

                // Takes the difference from the current period or construction year, plus the
                // start month of the same basis. The rest of the calculation matches
                // BusinessPeriodToConstructionYears.
                if (BasePeriodYear())
                {
                    Diff = years - SystemMasterData.BusinessPeriod;            // 指定日より年度を特定する
                    nMonth = SystemMasterData.BusinessBeginDate.Month;      // 開始年月日
                }
                else
                {
                    Diff = years - SystemMasterData.ConstrYear;            // 指定日より年度を特定する
                    nMonth = SystemMasterData.ConstrBeginDate.Month;      // 開始年月日
                }

                DateTime dtWork = System.DateTime.Now;

                int nnowMonth = System.DateTime.Now.Month;

                int orgYears = 0;
                if (nnowMonth < nMonth)
                {
                    orgYears = dtWork.AddYears(-1).Year;
                }
                else
                {
                    orgYears = dtWork.Year;
                }
                RetYear = orgYears + Diff;

                return RetYear;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return 0;
            }
        }

        /// <summary>
        /// 指定した期数の営業期間を抜き出す
        /// </summary>
        /// <returns></returns>
        public static DateTime GetOpeningEndDate(int nYear, bool bBeginDay = true)
        {
            IOMBizPeriodHistory periodHist = new IOMBizPeriodHistory();
            // Today's date is the fallback when the history row is missing or the read throws.
            DateTime retResult = System.DateTime.Now.Date;
            try
            {
                // 期始と期末を求める
                retResult = System.DateTime.Now.Date;

                StringBuilder testStr = new StringBuilder();
                BizPeriodHistory perData = new BizPeriodHistory();
                if (BasePeriodYear())
                {
                    // Flag 0 selects business-period rows and flag 1 construction-year rows,
                    // matching BasePeriodYear. nYear is a period number or a year to match.
                    testStr.Append(periodHist.CreatePrimarykeyString(nYear, 0));
                }
                else
                {
                    testStr.Append(periodHist.CreatePrimarykeyString(nYear, 1));
                }

                if (!periodHist.SelectAction(testStr.ToString(), ref perData))
                {
                    return retResult;
                }
                if (bBeginDay)
                {
                    retResult = perData.BeginDate;
                }
                else
                {
                    retResult = perData.CompleteDate;
                }
                return retResult;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                retResult = System.DateTime.Today;
                return retResult;
            }
            finally
            {
                periodHist.close();
                periodHist = null;
            }
        }

        /// <summary>
        /// TimeSpanから年数を求める
        /// </summary>
        /// <param name="timespan">All</param>
        /// <returns>年数</returns>
        public static int GetTimeSpanYears(this TimeSpan timespan)
        {
            // Uses the mean Gregorian year of 365.2425 days, truncated: 730 days gives 1.998, so
            // 1.
            return (int)(timespan.Days / 365.2425);
        }

        /// <summary>
        /// TimeSpanから月数を求める
        /// </summary>
        /// <param name="timespan">All</param>
        /// <returns>月数</returns>
        public static int GetTimeSpanMonths(this TimeSpan timespan)
        {
            // A mean month is 365.2425 / 12 = 30.436875 days. 61 days gives 2.004, so 2; 60 days
            // gives 1.97, so 1.
            return (int)(timespan.Days / 30.436875);
        }
        /// <summary>
        /// 工事ステータスから施工台帳データを作成する物件分類かどうかを判定する
        /// </summary>
        /// <param name="ConstructionStatusFlg">工事ステータス</param>
        /// <param name="ConstructionType">原価分類</param>
        /// <returns></returns>
        public static bool CheckCreateLedgerData(int ConstructionStatusFlg, int ConstructionType)
        {
            try
            {
                bool retVal = false;
                // The keys are looked up by label in CommonDefine.ProjectsStatus. First throws
                // when a label is missing, and the catch then returns false on every call.
                int[] ltP = new int[]
                {
                CommonDefine.ProjectsStatus.First(x => x.Value.Equals("一般補修工事")).Key,
                CommonDefine.ProjectsStatus.First(x => x.Value.Equals("空家補修工事")).Key,
                CommonDefine.ProjectsStatus.First(x => x.Value.Equals("Hit\'sV工事")).Key,
                };

                // True only when the status equals one of the three looked-up keys.
                for (int i = 0; i < ltP.Length; i++)
                {
                    if (ConstructionStatusFlg == ltP[i])
                    {
                        retVal = true;
                        break;
                    }
                }
                return retVal;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return false;
            }
        }

        /// <summary>
        /// 給与額、工数、契約金額から社員負担額と按分率を求める
        /// </summary>
        /// <param name="MonthryCost"></param>
        /// <param name="OrdersPrice"></param>
        /// <param name="workingCount"></param>
        /// <param name="ExecutionAmount"></param>
        /// <param name="AmountConfigRate"></param>
        public static void CalcPayValueData(double MonthryCost, double OrdersPrice, int workingCount, ref double ExecutionAmount, ref double AmountConfigRate, bool bSalaryCorrection = true)
        {
            try
            {
                // A zero order price is replaced by 1, so the ratio below never divides by zero;
                // in that case the ratio equals the amount × 100.
                if (OrdersPrice == 0)
                {
                    OrdersPrice = 1;
                }
                double dCost = 0.0;

                if (bSalaryCorrection)
                {
                    // Per-unit cost: the monthly salary, optionally scaled by s_SalaryCorrection,
                    // divided by s_ManHourUnitMonth.
                    dCost = MonthryCost * CommonDefine.s_SalaryCorrection / CommonDefine.s_ManHourUnitMonth;
                }
                else
                {
                    dCost = MonthryCost / CommonDefine.s_ManHourUnitMonth;
                }

                // The per-unit cost times workingCount, rounded half away from zero, becomes the
                // execution amount.
                int wkData = cnvRound(dCost * workingCount);

                ExecutionAmount = wkData;
                // Percentage of the order price: an amount of 50000 on a price of 1000000 gives 5.
                // OrdersPrice is a double, so fractions are kept.
                AmountConfigRate = (wkData / OrdersPrice) * 100;
                // Ratios beyond ±999 percent, as with a very small order price, are reset to 0.
                if ((AmountConfigRate < -999) || (999.0 < AmountConfigRate))
                {
                    AmountConfigRate = 0;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// Builds the query for one person's salary row in force on GetData. Sub-query B takes the
        /// latest STARTDATE not after that date, and the join returns the full row. Several rows
        /// with that same start date would all be returned; callers read only the first.
        /// </summary>
        private static string GetSalaryValue(int PersonCode, DateTime GetData)
        {
            try
            {
                return "SELECT A.MONTHLYSALARY, A.YEARSALARY, A.PERSONCODE, A.STARTDATE " +
                        "FROM PERSONSALARYMASTER A," +
                        " (SELECT PERSONCODE, MAX(STARTDATE) sDate" +
                        " FROM PERSONSALARYMASTER" +
                        " WHERE" +
                        string.Format(" PERSONCODE = {0}", PersonCode) +
                        string.Format(" AND DATE(STARTDATE) <= DATE('{0}')", GetData.ToShortDateString()) +
                        " GROUP BY PERSONCODE) B" +
                        " WHERE A.PERSONCODE = B.PERSONCODE" +
                        " AND A.STARTDATE = B.sDate";
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 施工管理者の給与を検索する
        /// </summary>
        /// <param name="PersonCode"></param>
        /// <param name="MonthryCost"></param>
        /// <param name="YearsCost"></param>
        public static bool GetSalaryValue(int PersonCode, ref double MonthryCost, ref double YearsCost, DateTime GetData)
        {
            IOMPersonInCharge manIO = new IOMPersonInCharge();

            try
            {
                // The outputs are zeroed first, so every false return leaves them at 0.
                MonthryCost = 0;
                YearsCost = 0;

                // DB接続処理
                string strSQL = GetSalaryValue(PersonCode, GetData);

                ArrayList rdTarget = new ArrayList();
                if (!manIO.ExecuteReader(strSQL, ref rdTarget))
                {
                    return false;
                }
                // No salary row in force on the date gives false.
                if (rdTarget.Count < 1)
                {
                    return false;
                }
                object[] wkData = (object[])rdTarget[0];

                MonthryCost = cnvDouble(wkData[0]);
                YearsCost = cnvDouble(wkData[1]);
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                manIO.close();
                manIO = null;
            }
        }
        /// <summary>
        /// Variant that reuses the caller's IOMPersonInCharge: it passes false as the third
        /// ExecuteReader argument and does not close it. Without a row, rdTarget[0] throws and the
        /// catch returns false.
        /// </summary>
        public static bool GetSalaryValue(IOMPersonInCharge PersonDB, int PersonCode, ref double MonthryCost, ref double YearsCost, DateTime GetData)
        {
            try
            {
                MonthryCost = 0;
                YearsCost = 0;

                // DB接続処理
                string strSQL = GetSalaryValue(PersonCode, GetData);

                ArrayList rdTarget = new ArrayList();
                if (!PersonDB.ExecuteReader(strSQL, ref rdTarget, false))
                {
                    return false;
                }
                object[] wkData = (object[])rdTarget[0];

                MonthryCost = cnvDouble(wkData[0]);
                YearsCost = cnvDouble(wkData[1]);
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return false;
            }
        }

        /// <summary>
        /// マスター検索ユーザーセキュリティのKeyValueを検索する
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public static KeyValuePair<int, string> SearchSecurityRankList(int KeyValue)
        {
            KeyValuePair<int, string> retData = new KeyValuePair<int, string>(0, string.Empty);

            try
            {
                // Scans the whole list without stopping, so with duplicate keys the last match
                // wins. No match returns (0, "").
                for (int x = 0; x < CommonDefine.SecurityRankList.Count; x++)
                {
                    KeyValuePair<int, string> kvp = CommonDefine.SecurityRankList[x];
                    if (kvp.Key == KeyValue)
                    {
                        retData = CommonDefine.SecurityRankList[x];
                    }
                }
                return retData;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return retData;
            }
        }
        /// <summary>
        /// マスター検索ユーザーデータ範囲のKeyValueを検索する
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public static KeyValuePair<int, string> SearchSecurityRangeList(int KeyValue)
        {
            KeyValuePair<int, string> retData = new KeyValuePair<int, string>(0, string.Empty);

            try
            {
                // Same search over SecurityRangeList: the last match wins, and the default is (0,
                // "").
                for (int x = 0; x < CommonDefine.SecurityRangeList.Count; x++)
                {
                    KeyValuePair<int, string> kvp = CommonDefine.SecurityRangeList[x];
                    if (kvp.Key == KeyValue)
                    {
                        retData = CommonDefine.SecurityRangeList[x];
                    }
                }
                return retData;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return retData;
            }
        }
        
        /// <summary>
        /// 登録完了メッセージ
        /// </summary>
        /// <param name="strTitle"></param>
        public static void EntryEndMessage(string strTitle)
        {
            try
            {

                MessageBox.Show(string.Format("{0} 登録完了しました。", strTitle),
                                "登録完了メッセージ",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
            }
        }
        /// <summary>
        /// 登録完了メッセージ
        /// </summary>
        /// <param name="strTitle"></param>
        public static void EntryEndMessage(string strTitle, string strTitle2)
        {
            try
            {
                // strTitle2 is the action word, used in both the message text and the caption.
                string wkStr1 = string.Format("{0} {1}完了しました。", strTitle, strTitle2);
                string wkStr2 = string.Format("{0}完了メッセージ", strTitle2);
                MessageBox.Show(wkStr1, wkStr2, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
            }
        }


        /// <summary>
        /// 削除完了メッセージ
        /// </summary>
        /// <param name="strTitle"></param>
        public static void RemoveEndMessage(string strTitle)
        {
            try
            {
                MessageBox.Show(string.Format("{0} 削除完了しました。", strTitle),
                                "削除完了メッセージ",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 給与差分を求める
        /// </summary>
        /// <returns></returns>
        public static int CalcElapsedSalary(IOMPersonInCharge SalDB, DateTime dtStart, DateTime dtLast, int PersonCode, bool bConnect = true)
        {
            int nSalary = 0;

            try
            {
                // Builds one SQL statement that lists every calendar day from dtStart to dtLast
                // and pairs each day with the person's salary rows started by then. It turns the
                // monthly salary into a daily amount, ROUND(salary × s_SalaryCorrection / 30), and
                // sums over the days.
                StringBuilder sb = new StringBuilder();

                sb.Append("SELECT SUM(SAL.SALARY) FROM");
                sb.Append(" (SELECT AX.hiduke,");
                sb.AppendFormat(" ROUND((AX.salary * {0}) / 30) AS SALARY,", CommonDefine.s_SalaryCorrection);
                sb.Append(" MAX(AX.StartD) FROM");
                sb.Append(" (SELECT A.d hiduke, B.MonthlySalary salary, B.STARTDATE StartD FROM");
                // Days come from a cross join of the year, month and day tables; the WHERE below
                // narrows them to the months that touch the range.
                sb.Append(" (SELECT A1.years, A2.month, A3.days, DATE(CONCAT(A1.years, '/', A2.month, '/', A3.days)) AS d");
                sb.Append(" FROM yearmaster AS A1, monthmaster AS A2, daymaster AS A3");

                // 計算開始日と計算終了日を含む年月のみのSQLにする。
                sb.Append(" WHERE");
                // Same year: one year term with months dtStart.Month to dtLast.Month. Months 4 to
                // 6 give "(A1.years = Y AND A2.month IN(4 , 5 , 6 ))".
                if (dtStart.Year == dtLast.Year)
                {
                    sb.AppendFormat(" (A1.years = {0} AND A2.month IN(", dtStart.Year.ToString("0000"));
                    for (int i = dtStart.Month; i <= dtLast.Month; i++)
                    {
                        if (i != dtStart.Month)
                        {
                            sb.Append(", ");
                        }
                        sb.AppendFormat("{0} ", i);
                    }
                    sb.Append("))");
                }
                else
                {
                    // Across years: the first year runs from the start month to 12, middle years
                    // take all 12 months, and the last year runs from 1 to the end month, ORed
                    // together. Start month 11 and end month 2 of the next year give months 11,
                    // 12, then 1, 2.
                    sb.Append(" (");
                    for (int i = dtStart.Year; i <= dtLast.Year; i++)
                    {
                        if (i != dtStart.Year)
                        {
                            sb.AppendFormat(" OR");
                        }
                        sb.AppendFormat(" (A1.years = {0}", i.ToString("0000"));
                        sb.Append(" AND A2.month IN (");
                        if (i == dtStart.Year)
                        {
                            for (int j = dtStart.Month; j <= 12; j++)
                            {
                                if (j != dtStart.Month)
                                {
                                    sb.Append(", ");
                                }
                                sb.AppendFormat("{0} ", j);
                            }
                        }
                        else if (i == dtLast.Year)
                        {
                            for (int j = 1; j <= dtLast.Month; j++)
                            {
                                if (j != 1)
                                {
                                    sb.Append(", ");
                                }
                                sb.AppendFormat("{0} ", j);
                            }
                        }
                        else
                        {
                            for (int j = 1; j <= 12; j++)
                            {
                                if (j != 1)
                                {
                                    sb.Append(", ");
                                }
                                sb.AppendFormat("{0} ", j);
                            }
                        }
                        sb.Append("))");
                    }
                    sb.Append(")");
                }
                // Keeps only combinations that DATE turns into a real date, then only days within
                // dtStart..dtLast, both ends inclusive.
                sb.Append(" AND DATE(CONCAT(A1.years, '/', A2.month, '/', A3.days)) IS NOT NULL");
                sb.AppendFormat(" AND (DATE('{0}') <= DATE(CONCAT(A1.years, '/', A2.month, '/', A3.days))", dtStart.ToShortDateString());
                sb.AppendFormat(" AND DATE(CONCAT(A1.years, '/', A2.month, '/', A3.days)) <= DATE('{0}'))", dtLast.ToShortDateString());
                sb.Append(" ORDER BY d) A");
                sb.Append(", PERSONSALARYMASTER AS B");
                sb.AppendFormat(" WHERE B.PERSONCODE = {0}", PersonCode);
                // Only salary rows started on or before each day apply. Grouping by day with
                // MAX(StartD) targets the latest of them.
                sb.Append("       AND B.STARTDATE <= A.d");
                sb.Append(" ORDER BY A.d, B.STARTDATE DESC) AS AX");
                sb.Append(" GROUP BY AX.hiduke");
                sb.Append(" ORDER BY AX.hiduke");
                sb.Append(" ) AS SAL");

                ArrayList aryWork = new ArrayList();
                // The SUM comes back as a single row. Its value is added to nSalary, and a null
                // sum counts as 0 through cnvInt.
                if (!SalDB.ExecuteReader(sb.ToString(), ref aryWork, bConnect))
                {
                    return 0;
                }
                foreach (object[] WData in aryWork)
                {
                    nSalary += cnvInt(WData[0]);
                }


                return nSalary;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return 0;
            }
        }

        /// <summary>
        /// 日付のはみだし分を計算する
        /// </summary>
        /// <param name="SalDB"></param>
        /// <param name="TargetYear"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtLast"></param>
        /// <param name="PersonCode"></param>
        /// <param name="NextDiffDay"></param>
        /// <param name="PrevDiffDay"></param>
        public static void CalcSpilledSalary(IOMPersonInCharge SalDB, int TargetYear, DateTime dtStart, DateTime dtLast, int PersonCode, ref int NextDiffDay, ref int PrevDiffDay)
        {
            // 次年度はみだし分をSQLから取得する

            try
            {
                // Period bounds of TargetYear. The start keeps only ledgers ending on or after it;
                // the end caps the spill window.
                DateTime dtDefaultStart = CommonMotions.GetOpeningEndDate(TargetYear, true);
                DateTime dtDefaultEnd = CommonMotions.GetOpeningEndDate(TargetYear, false);

                StringBuilder sb = new StringBuilder();

                sb.Append("Select");
                sb.Append(" Base.ConstructionCode");
                sb.Append(", Ledger.ConstructionStart");
                sb.Append(", Ledger.ConstructionEnd");
                sb.Append(", LDetail.GroupCount");
                sb.Append(", LDetail.SalaryFlg");
                sb.Append(", LDetail.SalaryDays");
                sb.Append(" From");
                sb.Append(" constructionbaseinfo As Base");
                sb.Append(" Inner Join constructionledger As Ledger");
                sb.Append("       On Ledger.ConstructionCode = Base.ConstructionCode");
                sb.AppendFormat("  And DATE('{0}') <= DATE(Ledger.ConstructionEnd)", dtDefaultStart.ToShortDateString());
                sb.Append(" Inner Join constructionledgerdetail As LDetail");
                sb.Append("       On LDetail.ConstructionCode = Base.ConstructionCode");
                // Only ledger detail rows with GroupCount 11, this person as CompanyCode and
                // SalaryFlg 2 count.
                sb.AppendFormat(" And LDetail.GroupCount = {0}", 11);
                sb.AppendFormat(" And LDetail.CompanyCode = {0}", PersonCode);
                sb.AppendFormat(" And LDetail.SalaryFlg = {0}", 2);
                sb.Append(" Where");
                if (BasePeriodYear())
                {
                    sb.AppendFormat(" Base.ConstructionPeriod = {0}", TargetYear);
                }
                else
                {
                    sb.AppendFormat(" Base.ConstructionYear = {0}", TargetYear);
                }
                sb.AppendFormat(" And Base.ConstructionPersonCode = {0}", PersonCode);
                sb.Append(" And (");
                // Spill window: ledgers that start on or after dtLast and end by the period end.
                sb.AppendFormat("DATE('{0}') <= DATE(Ledger.ConstructionStart)", dtLast.ToShortDateString());
                sb.AppendFormat(" And DATE(Ledger.ConstructionEnd) <= DATE('{0}')", dtDefaultEnd.ToShortDateString());
                sb.Append(")");

                ArrayList aryWork = new ArrayList();
                if (!SalDB.ExecuteReader(sb.ToString(), ref aryWork, true))
                {
                    return;
                }
                // Column 5 is SalaryDays, and the next-period spill is their total. The
                // previous-period spill is computed next.
                NextDiffDay = aryWork.Cast<object[]>().Sum(x => cnvInt(x[5]));

                // 前年度はみだし分を計算する
                PrevDiffDay = CalcSpilledPreviusDay(SalDB, TargetYear, dtStart, PersonCode);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 前年度はみだし分を計算する
        /// </summary>
        /// <param name="SalDB"></param>
        /// <param name="TargetYear"></param>
        /// <param name="dtStart"></param>
        /// <param name="PersonCode"></param>
        /// <returns></returns>
        private static int CalcSpilledPreviusDay(IOMPersonInCharge SalDB, int TargetYear, DateTime dtStart, int PersonCode)
        {
            try
            {
                // どの年度の給与計算範囲であっても、前年度の終了日より前だったら前年度分のはみだし工数は存在しない
                int PrevTargetYear = TargetYear - 1;
                // Period or year 1 has no predecessor, so there is no spill from before it.
                if (PrevTargetYear < 1)
                {
                    return 0;
                }
                DateTime dtDefaultEnd = CommonMotions.GetOpeningEndDate(TargetYear - 1, false);
                // If the previous period ended before dtStart, nothing from it can spill into this
                // range.
                if (dtDefaultEnd < dtStart)
                {
                    return 0;
                }

                StringBuilder sb = new StringBuilder();

                sb.Append("Select");
                sb.Append(" Base.ConstructionCode");
                sb.Append(", Ledger.ConstructionStart");
                sb.Append(", Ledger.ConstructionEnd");
                sb.Append(", LDetail.GroupCount");
                sb.Append(", LDetail.SalaryFlg");
                sb.Append(", LDetail.SalaryDays");
                sb.Append(" From");
                sb.Append(" constructionbaseinfo As Base");
                sb.Append(" Inner Join constructionledger As Ledger");
                sb.Append("       On Ledger.ConstructionCode = Base.ConstructionCode");
                sb.Append(" Inner Join constructionledgerdetail As LDetail");
                sb.Append("       On LDetail.ConstructionCode = Base.ConstructionCode");
                sb.AppendFormat(" And LDetail.GroupCount = {0}", 11);
                sb.AppendFormat(" And LDetail.CompanyCode = {0}", PersonCode);
                sb.AppendFormat(" And LDetail.SalaryFlg = {0}", 2);
                sb.Append(" Where");
                if (BasePeriodYear())
                {
                    sb.AppendFormat(" Base.ConstructionPeriod = {0}", PrevTargetYear);
                }
                else
                {
                    sb.AppendFormat(" Base.ConstructionYear = {0}", PrevTargetYear);
                }
                sb.AppendFormat(" And Base.ConstructionPersonCode = {0}", PersonCode);
                sb.Append(" And(");
                // The window starts the day before dtStart and ends at the previous period's end,
                // applied to ledgers of the previous period or year.
                sb.AppendFormat("DATE('{0}') <= DATE(Ledger.ConstructionStart)", dtStart.AddDays(-1).ToShortDateString());
                sb.AppendFormat(" And DATE(Ledger.ConstructionEnd) <= DATE('{0}')", dtDefaultEnd.ToShortDateString());
                sb.Append(")");

                ArrayList aryWork = new ArrayList();
                if (!SalDB.ExecuteReader(sb.ToString(), ref aryWork, true))
                {
                    return 0;
                }
                // Sum of SalaryDays (column 5), or 0 when the read fails.
                return aryWork.Cast<object[]>().Sum(x => cnvInt(x[5]));
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return 0;
            }
        }

        /// <summary>
        /// 給与差分を求める
        /// </summary>
        /// <returns></returns>
        public static void CalcElapsedSalaryAll(IOMPersonInCharge SalDB, int TargetYear, ArrayList TargetList, ref List<KeyValuePair<int, long>> SalDataList)
        {
            try
            {
                // Joins one sub-query per TargetList row with UNION into a single statement, so
                // all sums come back in one read, each tagged with LinkKey.
                StringBuilder sb = new StringBuilder();

                bool FirstFlg = true;

                foreach (object[] objDat in TargetList)
                {
                    int nDepCode = cnvInt(objDat[0]);
                    int nPersonCode = cnvInt(objDat[1]);
                    // LinkKey packs department and person: department 3 and person 1234 give
                    // 300001234. Person codes must stay below 100000000 to keep the parts apart,
                    // and the product fits an int only for department codes up to 21.
                    int keyVal = nDepCode * 100000000 + nPersonCode;
                    // Row layout read here: [0] department, [1] person, [5] range start, [6] range
                    // end, the same slots CalcSpilledSalaryAll writes.
                    DateTime dtStart = cnvDate(objDat[5]);
                    DateTime dtLast = cnvDate(objDat[6]);

                    if (FirstFlg != true)
                    {
                        // UNION removes identical result rows, so two entries with the same key
                        // and the same sum come back once.
                        sb.Append(" UNION ");
                    }
                    sb.AppendFormat("SELECT {0} As LinkKey, SUM(SAL{0}.SALARY) FROM", keyVal);
                    sb.Append(" (SELECT AX.hiduke");
                    sb.AppendFormat("   , ROUND((AX.salary * {0}) / 30) AS SALARY", CommonDefine.s_SalaryCorrection);
                    sb.Append("         , MAX(AX.StartD)");
                    sb.Append("  From (SELECT A.d hiduke, B.MonthlySalary salary, B.STARTDATE StartD FROM");
                    sb.Append("              (SELECT A1.years");
                    sb.Append("                    , A2.month");
                    sb.Append("                    , A3.days");
                    sb.Append("                    , DATE(CONCAT(A1.years, '/', A2.month, '/', A3.days)) AS d");
                    sb.Append("               FROM yearmaster AS A1, monthmaster AS A2, daymaster AS A3");
                    sb.Append("               WHERE");
                    if (dtStart.Year == dtLast.Year)
                    {
                        sb.AppendFormat(" (A1.years = {0} AND A2.month IN (", dtStart.Year.ToString("0000"));
                        for (int x = dtStart.Month; x <= dtLast.Month; x++)
                        {
                            if (x != dtStart.Month)
                            {
                                sb.Append(", ");
                            }
                            sb.AppendFormat("{0} ", x);
                        }
                        sb.Append("))");
                    }
                    else
                    {
                        sb.Append(" (");
                        for (int x = dtStart.Year; x <= dtLast.Year; x++)
                        {
                            if (x != dtStart.Year)
                            {
                                sb.AppendFormat(" OR");
                            }
                            sb.AppendFormat(" (A1.years = {0}", x.ToString("0000"));
                            sb.Append(" AND A2.month IN (");
                            if (x == dtStart.Year)
                            {
                                for (int i = dtStart.Month; i <= 12; i++)
                                {
                                    if (i != dtStart.Month)
                                    {
                                        sb.Append(", ");
                                    }
                                    sb.AppendFormat("{0} ", i);
                                }
                            }
                            else if (x == dtLast.Year)
                            {
                                for (int i = 1; i <= dtLast.Month; i++)
                                {
                                    if (i != 1)
                                    {
                                        sb.Append(", ");
                                    }
                                    sb.AppendFormat("{0} ", i);
                                }
                            }
                            else
                            {
                                for (int i = 1; i <= 12; i++)
                                {
                                    if (i != 1)
                                    {
                                        sb.Append(", ");
                                    }
                                    sb.AppendFormat("{0} ", i);
                                }
                            }
                            sb.Append("))");
                        }
                        sb.Append(")");
                    }
                    sb.Append("              AND DATE(CONCAT(A1.years, '/', A2.month, '/', A3.days)) IS NOT NULL");
                    sb.AppendFormat("        AND (DATE('{0}') <= DATE(CONCAT(A1.years, '/', A2.month, '/', A3.days))", dtStart.ToShortDateString());
                    sb.AppendFormat("        AND DATE(CONCAT(A1.years, '/', A2.month, '/', A3.days)) <= DATE('{0}'))", dtLast.ToShortDateString());
                    sb.Append("              ORDER BY d) A");
                    sb.Append(" , PERSONSALARYMASTER AS B");

                    // 給与対象者のみに絞り込む
                    sb.Append("   Inner Join personinchargemaster As C");
                    // Only persons with LedgerFlg 1 have salary rows joined. Others get a row
                    // whose sum is null, which cnvLong reads as 0.
                    sb.Append("          On C.PersonCode = B.PersonCode");
                    sb.AppendFormat("    And C.LedgerFlg = {0}", 1);

                    sb.AppendFormat(" WHERE B.PERSONCODE = {0}", nPersonCode);
                    sb.Append("       AND B.STARTDATE <= A.d");
                    sb.Append(" ORDER BY A.d, B.STARTDATE DESC) AS AX");

                    sb.Append(" GROUP BY AX.hiduke");
                    sb.Append(" ORDER BY AX.hiduke");
                    // Each derived table gets its own alias, SAL plus the key, so the UNION
                    // branches do not clash.
                    sb.AppendFormat(" ) AS SAL{0}", keyVal);

                    FirstFlg = false;
                }

                ArrayList aryWork = new ArrayList();
                if (!SalDB.ExecuteReader(sb.ToString(), ref aryWork, true))
                {
                    return;
                }
                foreach (object[] WData in aryWork)
                {
                    // Results are appended; SalDataList is not cleared first.
                    SalDataList.Add(new KeyValuePair<int, long>(cnvInt(WData[0]), cnvLong(WData[1])));
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 日付のはみだし分の給与を求める
        /// </summary>
        /// <param name="SalDB"></param>
        /// <param name="TargetYear"></param>
        /// <returns></returns>
        public static void CalcSpilledSalaryAll(IOMPersonInCharge SalDB, int TargetYear, ref ArrayList TargetList)
        {
            try
            {
                // 次年度はみだし分をSQLから取得する
                DateTime dtDefaultStart = CommonMotions.GetOpeningEndDate(TargetYear, true);
                // The bounds of TargetYear and the end of the previous period are read before the
                // year-1 check below.
                DateTime dtDefaultEnd = CommonMotions.GetOpeningEndDate(TargetYear, false);
                DateTime dtPrevEnd = CommonMotions.GetOpeningEndDate(TargetYear - 1, false);

                // 前年度はみだし分を計算する
                int PrevTargetYear = TargetYear - 1;
                // Period or year 1 has no previous period; TargetList is then left unchanged.
                if (PrevTargetYear < 1)
                {
                    return;
                }

                List<KeyValuePair<int, int>> CmpList = new List<KeyValuePair<int, int>>();
                List<KeyValuePair<DateTime, DateTime>> PrevDateList = new List<KeyValuePair<DateTime, DateTime>>();

                bool FirstFlg = true;
                StringBuilder sb = new StringBuilder();

                foreach (object[] objDat in TargetList)
                {
                    // For each row, start and end ([5], [6]) are first reset by CalcStartCompDate
                    // from the placement and department-history dates in [7] to [12].
                    DateTime dtStart = cnvDate(objDat[5]);
                    DateTime dtLast = cnvDate(objDat[6]);

                    // 期始よりあとに開始した場合は、日付ルールを上書きする
                    CalcStartCompDate(TargetYear, dtDefaultStart, dtDefaultEnd
                                    , cnvDate(objDat[7]), cnvDate(objDat[8]), cnvDate(objDat[9]), cnvDate(objDat[10]), cnvDate(objDat[11]), cnvDate(objDat[12]), ref dtStart, ref dtLast);

                    // 部門コードと人コードからSQLを作る
                    int nDepCode = cnvInt(objDat[0]);
                    int nPersonCode = cnvInt(objDat[1]);
                    // The key and the computed range go into parallel lists in TargetList order,
                    // for use by the write-back loop.
                    CmpList.Add(new KeyValuePair<int, int>(nDepCode, nPersonCode));
                    PrevDateList.Add(new KeyValuePair<DateTime, DateTime>(dtStart, dtLast));


                    if (FirstFlg != true)
                    {
                        sb.Append(" Union ");
                    }

                    // Each row adds two SELECTs. One finds this period's ledgers starting on or
                    // after the computed end; the other finds the previous period's ledgers
                    // starting from the day before the computed start. Both share one column
                    // layout so UNION can combine them.
                    sb.Append("Select");
                    if (BasePeriodYear())
                    {
                        sb.Append(" Base.ConstructionPeriod");
                    }
                    else
                    {
                        sb.Append(" Base.ConstructionYear");
                    }
                    sb.Append(", Base.ConstructionCode");
                    sb.Append(", LDetail.CompanyCode");
                    sb.Append(", Ledger.ConstructionStart");
                    sb.Append(", Ledger.ConstructionEnd");
                    sb.Append(", LDetail.GroupCount");
                    sb.Append(", LDetail.SalaryFlg");
                    sb.Append(", LDetail.SalaryDays");
                    // Result columns: [0] period or year, [1] construction code, [2] CompanyCode,
                    // [3] start, [4] end, [5] GroupCount, [6] SalaryFlg, [7] SalaryDays, [8]
                    // ComponentCode.
                    sb.Append(", LDetail.ComponentCode");
                    sb.Append(" From");
                    sb.Append(" constructionbaseinfo As Base");
                    sb.Append(" Inner Join constructionledger As Ledger");
                    sb.Append("       On Ledger.ConstructionCode = Base.ConstructionCode");
                    sb.AppendFormat("  And DATE('{0}') <= DATE(Ledger.ConstructionEnd)", dtDefaultStart.ToShortDateString());
                    sb.Append(" Inner Join constructionledgerdetail As LDetail");
                    sb.Append("       On LDetail.ConstructionCode = Base.ConstructionCode");
                    sb.AppendFormat("  And LDetail.GroupCount = {0}", 11);
                    sb.AppendFormat("  And LDetail.ComponentCode = {0}", nDepCode);
                    sb.AppendFormat("  And LDetail.CompanyCode = {0}", nPersonCode);
                    sb.AppendFormat("  And LDetail.SalaryFlg = {0}", 2);
                    sb.Append(" Where");
                    if (BasePeriodYear())
                    {
                        sb.AppendFormat(" Base.ConstructionPeriod = {0}", TargetYear);
                    }
                    else
                    {
                        sb.AppendFormat(" Base.ConstructionYear = {0}", TargetYear);
                    }
                    sb.AppendFormat(" And Base.ConstrDepCode = {0}", nDepCode);
                    sb.AppendFormat(" And Base.ConstructionPersonCode = {0}", nPersonCode);
                    sb.Append(" And(");
                    sb.AppendFormat("DATE('{0}') <= DATE(Ledger.ConstructionStart)", dtLast.ToShortDateString());
                    sb.AppendFormat(" And DATE(Ledger.ConstructionEnd) <= DATE('{0}')", dtDefaultEnd.ToShortDateString());
                    sb.Append(")");

                    // 前年度分のSQLを取得する
                    sb.Append(" Union Select");
                    if (BasePeriodYear())
                    {
                        sb.Append(" Base.ConstructionPeriod");
                    }
                    else
                    {
                        sb.Append(" Base.ConstructionYear");
                    }
                    sb.Append(", Base.ConstructionCode");
                    sb.Append(", LDetail.CompanyCode");
                    sb.Append(", Ledger.ConstructionStart");
                    sb.Append(", Ledger.ConstructionEnd");
                    sb.Append(", LDetail.GroupCount");
                    sb.Append(", LDetail.SalaryFlg");
                    sb.Append(", LDetail.SalaryDays");
                    sb.Append(", LDetail.ComponentCode");
                    sb.Append(" From");
                    sb.Append(" constructionbaseinfo As Base");
                    sb.Append(" Inner Join constructionledger As Ledger");
                    sb.Append("       On Ledger.ConstructionCode = Base.ConstructionCode");
                    sb.Append(" Inner Join constructionledgerdetail As LDetail");
                    sb.Append("       On LDetail.ConstructionCode = Base.ConstructionCode");
                    sb.AppendFormat("  And LDetail.GroupCount = {0}", 11);
                    sb.AppendFormat("  And LDetail.ComponentCode = {0}", nDepCode);
                    sb.AppendFormat("  And LDetail.CompanyCode = {0}", nPersonCode);
                    sb.AppendFormat("  And LDetail.SalaryFlg = {0}", 2);
                    sb.Append(" Where");
                    if (BasePeriodYear())
                    {
                        sb.AppendFormat(" Base.ConstructionPeriod = {0}", PrevTargetYear);
                    }
                    else
                    {
                        sb.AppendFormat(" Base.ConstructionYear = {0}", PrevTargetYear);
                    }
                    sb.AppendFormat(" And Base.ConstrDepCode = {0}", nDepCode);
                    sb.AppendFormat(" And Base.ConstructionPersonCode = {0}", nPersonCode);
                    sb.Append(" And(");
                    sb.AppendFormat("DATE('{0}') <= DATE(Ledger.ConstructionStart)", dtStart.AddDays(-1).ToShortDateString());
                    sb.AppendFormat(" And DATE(Ledger.ConstructionEnd) <= DATE('{0}')", dtPrevEnd.ToShortDateString());
                    sb.Append(")");

                    FirstFlg = false;
                }

                ArrayList aryWork = new ArrayList();
                // One statement covers all rows. A failed read leaves TargetList as it was.
                if (!SalDB.ExecuteReader(sb.ToString(), ref aryWork, true))
                {
                    return;
                }

                foreach (object[] obj in TargetList)
                {
                    int nDepCode = cnvInt(obj[0]);
                    int nPersonCode = cnvInt(obj[1]);
                    // Next and previous spill days are summed per department and person, split by
                    // the period value in column 0.
                    int NextDiffDay = aryWork.Cast<object[]>().Where(x => cnvInt(x[0]) == TargetYear && cnvInt(x[8]) == nDepCode && cnvInt(x[2]) == nPersonCode).Sum(y => cnvInt(y[7]));
                    int PrevDiffDay = aryWork.Cast<object[]>().Where(x => cnvInt(x[0]) == PrevTargetYear && cnvInt(x[8]) == nDepCode && cnvInt(x[2]) == nPersonCode).Sum(y => cnvInt(y[7]));

                    // 対象リストからキーを参照し、期始日と期末日をもってきて、はみ出た日付をプラスする
                    int index = 0;
                    // The first loop added one entry per row in the same order, so a match is
                    // always found. With repeated department/person pairs, every such row gets the
                    // first pair's range.
                    foreach (KeyValuePair<int, int> KeyVal in CmpList)
                    {
                        if (KeyVal.Key == nDepCode && KeyVal.Value == nPersonCode)
                        {
                            break;
                        }
                        index++;
                    }
                    KeyValuePair<DateTime, DateTime> Val = PrevDateList[index];

                    DateTime dtStart = cnvDate(obj[11]);
                    // The new end is the computed end plus the next-period spill days, capped at
                    // the period end.
                    DateTime dtLast = Val.Value.AddDays(NextDiffDay);

                    // 期末日より先に加算したら期末日を入れる
                    if (dtDefaultEnd.Date < dtLast.Date)
                    {
                        dtLast = dtDefaultEnd;
                    }
                    // Written into the row array itself, so the change shows through the caller's
                    // TargetList.
                    obj[6] = dtLast;



                    // Fromを求める処理
                    if (Val.Key.Date == dtStart.Date)
                    {
                        // When the computed start still equals the row's own date in [11], no
                        // previous-period spill is applied.
                        PrevDiffDay = 0;
                    }

                    // 期末日より先に加算したら期末日を入れる
                    dtLast = Val.Key.AddDays(PrevDiffDay);
                    // The new start is the computed start moved forward by the previous-period
                    // spill days, capped at the period end, and written to [5].
                    if (dtDefaultEnd.Date < dtLast.Date)
                    {
                        dtLast = dtDefaultEnd;
                    }
                    obj[5] = dtLast;
                }

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 施工データと文鎮データを比較し、検索開始,検索終了の日付を決定する
        /// </summary>
        /// <param name="BusinessPeriod">年度</param>
        /// <param name="dtDefaultStart">デフォルト期始</param>
        /// <param name="dtDefaultEnd">デフォルト期末</param>
        /// <param name="HireStartDate">人員配置：配置日</param>
        /// <param name="HireCompDate">人員配置：解雇日</param>
        /// <param name="NextStartDate">人員配置：次部門配置日</param>
        /// <param name="NextCompDate">人員配置：次部門解雇日</param>
        /// <param name="DepHisStDate">部門別給与：開始日</param>
        /// <param name="DepHisCompDate">部門別給与：終了日</param>
        /// <param name="StartDate">RET：開始日</param>
        /// <param name="CompDate">RET：終了日</param>
        public static void CalcStartCompDate(int BusinessPeriod, DateTime dtDefaultStart, DateTime dtDefaultEnd
                                            , DateTime HireStartDate, DateTime HireCompDate, DateTime NextStartDate, DateTime NextCompDate, DateTime DepHisStDate, DateTime DepHisCompDate
                                            , ref DateTime StartDate, ref DateTime CompDate)
        {
            try
            {
                // 開始日、終了日の初期化
                if (StartDate.Date == DateTime.MinValue)
                {
                    // An unset start, or one later than the period start, becomes the period
                    // start; an earlier start is kept.
                    StartDate = dtDefaultStart;
                }
                // デフォルトより遅い場合はデフォルトに上書きする
                else if (dtDefaultStart.Date < StartDate.Date)
                {
                    StartDate = dtDefaultStart;
                }

                // A placement date inside the period (ends inclusive) replaces the start, even
                // when it is earlier than the current one.
                if ((dtDefaultStart.Date <= HireStartDate.Date) && (HireStartDate.Date <= dtDefaultEnd.Date))
                {
                    StartDate = HireStartDate;
                }
                // A department-history start inside the period wins only when it is later than the
                // start chosen so far.
                if ((dtDefaultStart.Date <= DepHisStDate.Date) && (DepHisStDate.Date <= dtDefaultEnd.Date) && (StartDate.Date < DepHisStDate.Date))
                {
                    StartDate = DepHisStDate;
                }


                // 期中の解雇の場合は、解雇日をそのまま代入する
                // 期中に次の配置がある場合は、次の配置の前日までを対象範囲とする
                CompDate = dtDefaultEnd;
                // End precedence: first a dismissal date strictly inside the period; else an
                // open-ended history (DepHisCompDate at MaxValue) keeps the period end; else the
                // day before a next placement strictly inside the period. A next placement on day
                // 10 of the period gives an end on day 9.
                if ((dtDefaultStart.Date < HireCompDate.Date) && (HireCompDate.Date < dtDefaultEnd.Date))
                {
                    CompDate = HireCompDate;
                }
                else if (DepHisCompDate.Date == DateTime.MaxValue.Date)
                {
                    CompDate = dtDefaultEnd;
                }
                else if ((NextStartDate.Date != DateTime.MinValue.Date) && ((dtDefaultStart.Date < NextStartDate.Date) && (NextStartDate.Date < dtDefaultEnd.Date)))
                {
                    CompDate = NextStartDate.AddDays(-1);
                }
                // Last, a department-history end inside the period can pull the end earlier, never
                // later.
                if ((dtDefaultStart.Date <= DepHisCompDate.Date) && (DepHisCompDate.Date <= dtDefaultEnd.Date))
                {
                    if (DepHisCompDate.Date < CompDate.Date)
                    {
                        CompDate = DepHisCompDate;
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}", e.Message);
            }
        }

        /// <summary>
        /// グリッド行スタイルの退避領域を初期化する
        /// </summary>
        public static void InitSavrGridRow(ref GridCellStyleMember[] BackUpStyle)
        {
            try
            {
                // Each slot gets a fresh GridCellStyleMember. The caller allocates the array, and
                // it needs at least as many slots as the grid has columns before ChangeGridRow
                // uses it.
                for (int i = 0; i < BackUpStyle.Length; i++)
                {
                    BackUpStyle[i] = new GridCellStyleMember();
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// With bSelect true, saves each cell's back colour, font and fore colour into BackUpStyle,
        /// then paints the row white on red; false restores the saved styles. Two selects in a row
        /// save the red style as the backup, so select and deselect must alternate.
        /// </summary>
        public static void ChangeGridRow(DataGridViewEX dgv, DataGridViewRow CurRow, ref GridCellStyleMember[] BackUpStyle, bool bSelect = true)
        {
            try
            {
                for (int x = 0; x < dgv.ColumnCount; x++)
                {
                    if (bSelect)
                    {
                        BackUpStyle[x].DrowBackColor = CurRow.Cells[x].Style.BackColor;
                        BackUpStyle[x].DrowFont = CurRow.Cells[x].Style.Font;
                        BackUpStyle[x].DrowForeColor = CurRow.Cells[x].Style.ForeColor;
                        CurRow.Cells[x].Style.BackColor = Color.Red;
                        CurRow.Cells[x].Style.ForeColor = Color.White;
                    }
                    else
                    {
                        CurRow.Cells[x].Style.BackColor = BackUpStyle[x].DrowBackColor;
                        CurRow.Cells[x].Style.Font = BackUpStyle[x].DrowFont;
                        CurRow.Cells[x].Style.ForeColor = BackUpStyle[x].DrowForeColor;
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// コントロールの全取得（再帰取得する）
        /// </summary>
        /// <param name="top"></param>
        /// <returns></returns>
        public static System.Windows.Forms.Control[] GetAllControls(System.Windows.Forms.Control top)
        {
            //引数のコントロールに属するすべてのコントロールを返す配列
            System.Collections.ArrayList arrLisCtls
                = new ArrayList();

            //topに属するコントロールをすべて取得する
            foreach (Control ctl in top.Controls)
            {
                //取得したコントロールを配列に追加する
                arrLisCtls.Add(ctl);
                //topに属しているコントロールに属するコントロールを取得する
                arrLisCtls.AddRange(GetAllControls(ctl));
            }

            //配列に変換して、返す
            return (Control[])arrLisCtls.ToArray(typeof(Control));
        }

        /// <summary>
        /// 対象年度が今期以降かどうか判定する
        /// </summary>
        /// <param name="nTarget"></param>
        /// <returns></returns>
        public static bool CheckNowSeason(int nTarget)
        {
            try
            {
                // Any target at or after the current period or construction year counts as
                // current; only earlier ones give false. An exception also gives false.
                bool bRet = true;
                if (BasePeriodYear())
                {
                    if (nTarget < CommonMotions.SystemMasterData.BusinessPeriod)
                    {
                        bRet = false;
                    }
                }
                else
                {
                    if (nTarget < CommonMotions.SystemMasterData.ConstrYear)
                    {
                        bRet = false;
                    }
                }
                return bRet;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return false;
            }
        }

        /// <summary>
        /// 部門コンボボックス作成SQL生成処理
        /// </summary>
        /// <param name="strSQL"></param>
        /// <param name="nTargetCount"></param>
        /// <param name="bCompBase"></param>
        public static void CreateDepCombBoxSQL(ref StringBuilder strSQL, int nTargetCount, bool bCompBase = true, bool bLedgerDivNo = false, bool bConstrBase = true)
        {
            // Appends to strSQL rather than replacing it, so the caller passes an empty builder.
            // The result columns are department code, name, display order and a count.
            try
            {
                // 管理者は全部門を対象とする
                if (LoginUserData.PersonCode == CommonDefine.AdminCode)
                {
                    // Admin: every department, with a constant 1 in the count column and no filter
                    // or ordering.
                    strSQL.Append("SELECT");
                    strSQL.Append(" A.DEPARTMENTCODE");
                    strSQL.Append(", A.DEPARTMENTSTRING");
                    strSQL.Append(", A.DISPLAYORDER");
                    strSQL.Append(", 1");
                    strSQL.Append(" From DEPARTMENTMASTER As A");
                }
                else
                {

                    // bNow is true for the current season or later. It chooses between the
                    // live-assignment filters and the historical ones below.
                    bool bNow = CheckNowSeason(nTargetCount);
                    strSQL.Append("SELECT");
                    strSQL.Append(" A.DEPARTMENTCODE");
                    strSQL.Append(", A.DEPARTMENTSTRING");
                    strSQL.Append(", A.DISPLAYORDER");
                    strSQL.Append(", COUNT(*)");
                    strSQL.Append(" FROM");
                    strSQL.Append(" persondepartmentmaster As AA");
                    // The inner joins keep only departments the login user is linked to through
                    // persondepartmentmaster and that have an assignment row in ChgChargeDep.
                    strSQL.Append(" INNER JOIN ChgChargeDep As AB");
                    strSQL.Append("       On AB.PersonCode = AA.PersonCode");
                    strSQL.Append(" INNER JOIN DEPARTMENTMASTER As A");
                    strSQL.Append("       On A.DepartmentCode = AA.DepartmentCode");
                    if (!bNow)
                    {
                        // For past seasons with bConstrBase, a department must also appear in a
                        // construction record of the target period or year, in one of the columns
                        // SalesDepCode, ConstrDepCode, ConstrSubDepCode, ConstrInstrDepCode or
                        // SalesSubDepCode, paired with detail rows 101 to 105.
                        if (bConstrBase)
                        {
                            strSQL.Append(" INNER JOIN (");
                            strSQL.Append("Select");
                            strSQL.Append(" A1.SalesDepCode As DEPARTMENTCODE");
                            strSQL.Append(", A1.SalesPersonCode As PERSONCODE");
                            strSQL.Append(", B1.DetailString As DEPARTMENTSTRING");
                            strSQL.Append(", ifnull(C1.DisplayOrder, 10) As DISPLAYORDER");
                            strSQL.Append(" From Constructionbaseinfo As A1");
                            strSQL.Append("  Inner Join constructionbaseinfodetail As B1");
                            strSQL.Append("        On B1.ConstructionCode = A1.ConstructionCode");
                            strSQL.AppendFormat("  And B1.DetailNo = {0}", 101);
                            strSQL.Append("  Left Join departmentmaster As C1");
                            strSQL.Append("       On C1.DepartmentCode = A1.SalesDepCode");
                            if (BasePeriodYear())
                            {
                                strSQL.AppendFormat(" Where A1.ConstructionPeriod = {0}", nTargetCount);
                            }
                            else
                            {
                                strSQL.AppendFormat(" Where A1.ConstructionYear = {0}", nTargetCount);
                            }
                            strSQL.Append("       And A1.SalesDepCode != 0");
                            strSQL.Append(" Union Select");
                            strSQL.Append(" A2.ConstrDepCode As DEPARTMENTCODE");
                            strSQL.Append(", A2.ConstructionPersonCode As PERSONCODE");
                            strSQL.Append(", B2.DetailString As DEPARTMENTSTRING");
                            strSQL.Append(", ifnull(C2.DisplayOrder, 10) As DISPLAYORDER");
                            strSQL.Append(" From Constructionbaseinfo As A2");
                            strSQL.Append(" Inner Join constructionbaseinfodetail As B2");
                            strSQL.Append("       On B2.ConstructionCode = A2.ConstructionCode");
                            strSQL.AppendFormat(" And B2.DetailNo = {0}", 102);
                            strSQL.Append(" Left Join departmentmaster As C2");
                            strSQL.Append("      On C2.DepartmentCode = A2.ConstrDepCode");
                            if (BasePeriodYear())
                            {
                                strSQL.AppendFormat(" Where A2.ConstructionPeriod = {0}", nTargetCount);
                            }
                            else
                            {
                                strSQL.AppendFormat(" Where A2.ConstructionYear = {0}", nTargetCount);
                            }
                            strSQL.Append("       And A2.ConstrDepCode != 0");
                            strSQL.Append(" Union Select");
                            strSQL.Append(" A3.ConstrSubDepCode As DEPARTMENTCODE");
                            strSQL.Append(", A3.ConstrSubPersonCode As PERSONCODE");
                            strSQL.Append(", B3.DetailString As DEPARTMENTSTRING");
                            strSQL.Append(", ifnull(C3.DisplayOrder, 10) As DISPLAYORDER");
                            strSQL.Append(" From Constructionbaseinfo As A3");
                            strSQL.Append(" Inner Join constructionbaseinfodetail As B3");
                            strSQL.Append("       On B3.ConstructionCode = A3.ConstructionCode");
                            strSQL.AppendFormat(" And B3.DetailNo = {0}", 103);
                            strSQL.Append(" Left Join departmentmaster As C3");
                            strSQL.Append("      On C3.DepartmentCode = A3.ConstrSubDepCode");
                            if (BasePeriodYear())
                            {
                                strSQL.AppendFormat(" Where A3.ConstructionPeriod = {0}", nTargetCount);
                            }
                            else
                            {
                                strSQL.AppendFormat(" Where A3.ConstructionYear = {0}", nTargetCount);
                            }
                            strSQL.Append("       And A3.ConstrSubDepCode != 0");
                            strSQL.Append(" Union Select");
                            strSQL.Append(" A4.ConstrInstrDepCode As DEPARTMENTCODE");
                            strSQL.Append(", A4.ConstructionInstructor As PERSONCODE");
                            strSQL.Append(", B4.DetailString As DEPARTMENTSTRING");
                            strSQL.Append(", ifnull(C4.DisplayOrder, 10) As DISPLAYORDER");
                            strSQL.Append(" From Constructionbaseinfo As A4");
                            strSQL.Append(" Inner Join constructionbaseinfodetail As B4");
                            strSQL.Append("       On B4.ConstructionCode = A4.ConstructionCode");
                            strSQL.AppendFormat(" And B4.DetailNo = {0}", 104);
                            strSQL.Append(" Left Join departmentmaster As C4");
                            strSQL.Append("      On C4.DepartmentCode = A4.ConstrInstrDepCode");
                            if (BasePeriodYear())
                            {
                                strSQL.AppendFormat(" Where A4.ConstructionPeriod = {0}", nTargetCount);
                            }
                            else
                            {
                                strSQL.AppendFormat(" Where A4.ConstructionYear = {0}", nTargetCount);
                            }
                            strSQL.Append("       And A4.ConstrInstrDepCode != 0");
                            strSQL.Append(" Union Select");
                            strSQL.Append(" A5.SalesSubDepCode As DEPARTMENTCODE");
                            strSQL.Append(", A5.SalesSubPersonCode As PERSONCODE");
                            strSQL.Append(", B5.DetailString As DEPARTMENTSTRING");
                            strSQL.Append(", ifnull(C5.DisplayOrder, 10) As DISPLAYORDER");
                            strSQL.Append(" From Constructionbaseinfo As A5");
                            strSQL.Append(" Inner Join constructionbaseinfodetail As B5");
                            strSQL.Append("       On B5.ConstructionCode = A5.ConstructionCode");
                            strSQL.AppendFormat(" And B5.DetailNo = {0}", 105);
                            strSQL.Append(" Left Join departmentmaster As C5");
                            strSQL.Append("      On C5.DepartmentCode = A5.SalesSubDepCode");
                            if (BasePeriodYear())
                            {
                                strSQL.AppendFormat(" Where A5.ConstructionPeriod = {0}", nTargetCount);
                            }
                            else
                            {
                                strSQL.AppendFormat(" Where A5.ConstructionYear = {0}", nTargetCount);
                            }

                            strSQL.Append("       And A5.ConstrInstrDepCode != 0");

                            strSQL.Append(") As D On D.DEPARTMENTCODE = AA.DepartmentCode");
                        }
                    }
                    // Current season with bCompBase: only departments that are the ConstrDepCode
                    // of some construction record.
                    if (bNow && bCompBase)
                    {
                        strSQL.Append(" Inner Join CONSTRUCTIONBASEINFO C");
                        strSQL.Append("       On C.ConstrDepCode = A.DepartmentCode");
                    }

                    strSQL.Append(" WHERE");
                    strSQL.AppendFormat(" AA.PersonCode = {0}", CommonMotions.LoginUserData.PersonCode);


                    DateTime dtBase = CommonMotions.GetOpeningEndDate(nTargetCount, true);
                    DateTime dtLimit = CommonMotions.GetOpeningEndDate(nTargetCount, false);
                    if (bNow)
                    {
                        // 今年の場合は最終更新日を見る
                        strSQL.AppendFormat(" And DATE(A.StartDate) <= DATE('{0}')", DateTime.Today.ToShortDateString());
                        // 登録者の場合は、自分が弄れる部門のみ渡す
                        if (CommonMotions.LoginUserData.PersonCode != CommonDefine.AdminCode)
                        {
                            // Restricts the result to the login user's own department list.
                            strSQL.Append(" And A.DEPARTMENTCODE");
                            strSQL.Append(" IN (SELECT A1.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A1");
                            strSQL.AppendFormat(" WHERE A1.PERSONCODE = {0})", CommonMotions.LoginUserData.PersonCode);
                        }
                    }
                    else
                    {
                        // Past seasons: the assignment must overlap the period (start on or before
                        // its end, end on or after its start), or its CompDate must equal
                        // DateTime.MinValue, which marks an open assignment.
                        strSQL.AppendFormat(" AND ((DATE(AB.STARTDATE) <= DATE('{0}'))", dtLimit.ToShortDateString());
                        strSQL.AppendFormat(" AND(DATE('{0}') <= DATE(AB.CompDate)", dtBase.ToShortDateString());
                        strSQL.AppendFormat(" OR DATE('{0}') = DATE(AB.CompDate)))", DateTime.MinValue.ToShortDateString());
                    }

                    // The parenthesis opened for bNow lets the construction-count test be ORed
                    // with the staff-count test added below.
                    if (bNow)
                    {
                        strSQL.Append(" And (");
                    }
                    else
                    {
                        strSQL.Append(" And");
                    }
                    // The department must match SalesDepCode, ConstrDepCode, ConstrSubDepCode or
                    // ConstrInstrDepCode of at least one construction record of the target period
                    // or year.
                    strSQL.Append(" (0 < (SELECT COUNT(*) FROM constructionbaseinfo AS BX");
                    if (BasePeriodYear())
                    {
                        strSQL.AppendFormat(" Where BX.ConstructionPeriod = {0}", nTargetCount);
                    }
                    else
                    {
                        strSQL.AppendFormat(" Where BX.ConstructionYear = {0}", nTargetCount);
                    }
                    strSQL.Append("                 AND (BX.SalesDepCode = AA.DepartmentCode");
                    strSQL.Append("                 Or BX.ConstrDepCode = AA.DepartmentCode");
                    strSQL.Append("                 Or BX.ConstrSubDepCode = AA.DepartmentCode");
                    strSQL.Append("                 Or BX.ConstrInstrDepCode = AA.DepartmentCode)))");
                    if (bNow)
                    {
                        // Current-season alternative: the department has at least one non-deleted
                        // person, limited to LedgerFlg 1 unless bLedgerDivNo is set.
                        strSQL.Append(" Or (0 < (SELECT COUNT(*) FROM PERSONINCHARGEMASTER AS B");
                        strSQL.Append("                           WHERE B.DepartmentCode = AA.DepartmentCode");
                        if (!bLedgerDivNo)
                        {
                            strSQL.AppendFormat("  And B.LedgerFlg = {0}", 1);
                        }
                        strSQL.AppendFormat("                     And B.DeleteFlg = {0})))", 0);
                    }

                    strSQL.Append(" GROUP BY A.DEPARTMENTCODE, A.DEPARTMENTSTRING, A.DISPLAYORDER");
                    strSQL.Append(" ORDER BY A.DISPLAYORDER ASC");
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 人間コンボボックス作成SQL生成処理
        /// </summary>
        public static void CreateManCombBoxSQL(ref StringBuilder strSQL, int nTargetYear, int nDepCode = 0, int nPersonCode = 0, bool bNewDataFlg = false, bool bLedgerDivNo = false, bool bConstrBase = true)
        {
            try
            {
                // Appends a query for persons active in the target period: both the person record
                // and a chgchargedep assignment must overlap the period, with a MinValue end date
                // meaning still open. The WHERE tests B's dates, so persons without an assignment
                // row drop out.
                DateTime dtBase = CommonMotions.GetOpeningEndDate(nTargetYear, true);
                DateTime dtLimit = CommonMotions.GetOpeningEndDate(nTargetYear, false);

                strSQL.Append("Select A.* From");
                strSQL.Append(" personinchargemaster As A");
                strSQL.Append(" Left Join chgchargedep As B");
                strSQL.Append("       On B.PersonCode = A.PersonCode");
                strSQL.Append(" WHERE");
                strSQL.AppendFormat("     ((DATE(A.STARTDATE) <= DATE('{0}'))", dtLimit.ToShortDateString());
                strSQL.AppendFormat("  AND (DATE('{0}') <= DATE(A.ENDDATE)", dtBase.ToShortDateString());
                strSQL.AppendFormat("  OR   DATE('{0}') = DATE(A.ENDDATE)))", DateTime.MinValue.ToShortDateString());
                strSQL.AppendFormat(" AND ((DATE(B.STARTDATE) <= DATE('{0}'))", dtLimit.ToShortDateString());
                strSQL.AppendFormat("  AND (DATE('{0}') <= DATE(B.CompDate)", dtBase.ToShortDateString());
                strSQL.AppendFormat("  OR   DATE('{0}') = DATE(B.CompDate)))", DateTime.MinValue.ToShortDateString());

                // A given non-admin person and department narrow the list. In the current season,
                // that person's linked departments or nDepCode itself are accepted; later seasons
                // accept only the linked departments.
                if ((nDepCode > 0) && (nPersonCode > 0) && (nPersonCode != CommonDefine.AdminCode))
                {
                    if (CheckNowSeason(nTargetYear))
                    {
                        // 今期は人員配置を見る
                        strSQL.Append(" And (A.DepartmentCode in (Select C.DepartmentCode From persondepartmentmaster As C");
                        strSQL.AppendFormat(" Where C.PersonCode = {0})", nPersonCode);
                        strSQL.AppendFormat(" Or A.DepartmentCode = {0})", nDepCode);
                    }
                    else
                    {
                        // 来期以降は所属マスタを見る
                        strSQL.Append(" And A.DepartmentCode in (Select C.DepartmentCode From persondepartmentmaster As C");
                        strSQL.AppendFormat(" Where C.PersonCode = {0})", nPersonCode);
                    }
                }

                // bNewDataFlg hides deleted persons.
                if (bNewDataFlg)
                {
                    strSQL.AppendFormat(" And A.DELETEFLG = {0}", 0);
                }
                strSQL.AppendFormat(" And DATE(A.StartDate) <= DATE('{0}')", DateTime.Today.ToShortDateString());

                // A positive nDepCode also requires the assignment row to be in that department.
                if (nDepCode > 0)
                {
                    strSQL.AppendFormat(" AND (B.DEPARTMENTCODE = {0})", nDepCode);
                }
                // bLedgerDivNo true keeps only persons with LedgerFlg 1.
                if (bLedgerDivNo)
                {
                    strSQL.AppendFormat(" And A.LedgerFlg = {0}", 1);
                }

                // 施工台帳の人員は、施工台帳に登録がある人員のみを抜き出す
                string strField = string.Empty;
                if (BasePeriodYear())
                {
                    strField = "ConstructionPeriod";
                }
                else
                {
                    strField = "ConstructionYear";
                }

                // For past seasons with bConstrBase, the assignment's department must occur in a
                // construction record of that period in one of four department columns.
                if (bConstrBase && !CheckNowSeason(nTargetYear))
                {
                    strSQL.Append(" AND B.DepartmentCode IN(SELECT InDep.DEPARTMENTCODE FROM (");
                    strSQL.Append(" Select A1.SalesDepCode As DEPARTMENTCODE From Constructionbaseinfo As A1");
                    strSQL.AppendFormat(" Where A1.{0} = {1}", strField, nTargetYear);
                    strSQL.Append(" Union Select A2.ConstrDepCode As DEPARTMENTCODE From Constructionbaseinfo As A2");
                    strSQL.AppendFormat(" Where A2.{0} = {1}", strField, nTargetYear);
                    strSQL.Append(" Union Select A3.ConstrSubDepCode As DEPARTMENTCODE From Constructionbaseinfo As A3");
                    strSQL.AppendFormat(" Where A3.{0} = {1}", strField, nTargetYear);
                    strSQL.Append(" Union Select A4.ConstrInstrDepCode As DEPARTMENTCODE From Constructionbaseinfo As A4");
                    strSQL.AppendFormat(" Where A4.{0} = {1}", strField, nTargetYear);
                    strSQL.Append(" ) As InDep");
                    strSQL.Append(" GROUP BY InDep.DEPARTMENTCODE) ");
                }

                // Group By PersonCode collapses persons with several assignment rows into one.
                // Deleted persons sort last, then by EmployeeClassFlg and display order.
                strSQL.Append(" Group By A.PersonCode");
                strSQL.Append(" Order By A.DeleteFlg ASC, A.EmployeeClassFlg ASC, A.DisplayOrder ASC");
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
            }
        }


        /// <summary>
        /// 人員配置情報を取得するSQL生成を行う
        /// </summary>
        /// <param name="strSQL">SQL</param>
        /// <param name="nTargetYear">対象年</param>
        /// <param name="nPersonCode">人員コード</param>
        /// <param name="dtPettion">日付</param>
        public static void CreateMan2DepInfoSQL(ref StringBuilder strSQL, int nTargetYear, int nPersonCode, DateTime dtPettion)
        {
            try
            {
                // The upper bound is today for the current season and the period end for earlier
                // ones; the lower bound is always the period start.
                DateTime dtBase = CommonMotions.GetOpeningEndDate(nTargetYear, true);
                DateTime dtLimit = DateTime.Today.Date;

                // 次年度はアイドル状態なので、年度の期末を日付として使わない
                if (!CheckNowSeason(nTargetYear))
                {
                    dtLimit = CommonMotions.GetOpeningEndDate(nTargetYear, false);
                }

                strSQL.Append("Select");
                strSQL.Append(" A.PersonCode");
                strSQL.Append(", A.PersonName");
                strSQL.Append(", B.DepartmentCode");
                strSQL.Append(", B.DepartmentName");
                strSQL.Append(" From");
                strSQL.Append(" personinchargemaster As A");
                strSQL.Append(" Left Join chgchargedep As B");
                strSQL.Append("       On B.PersonCode = A.PersonCode");
                strSQL.AppendFormat(" WHERE ((DATE(A.STARTDATE) <= DATE('{0}'))", dtLimit.ToShortDateString());
                strSQL.AppendFormat(" AND (DATE('{0}') <= DATE(A.ENDDATE)", dtBase.ToShortDateString());
                strSQL.AppendFormat(" OR DATE('{0}') = DATE(A.ENDDATE)))", DateTime.MinValue.ToShortDateString());

                // ここは配置日を条件にすると、まだ存在しているのに再表示されてしまう
                if (dtPettion.Date == DateTime.MinValue.Date)
                {
                    // With no reference date given, the upper bound is used, so the assignment in
                    // force then is selected.
                    dtPettion = dtLimit;
                }
                // The assignment must contain dtPettion, or its CompDate must equal
                // DateTime.MaxValue's date. The newest CompDate comes first.
                strSQL.AppendFormat(" AND ((DATE(B.STARTDATE) <= DATE('{0}'))", dtPettion.ToShortDateString());
                strSQL.AppendFormat(" AND(DATE('{0}') <= DATE(B.CompDate)", dtPettion.ToShortDateString());
                strSQL.AppendFormat(" OR DATE('{0}') = DATE(B.CompDate)))", DateTime.MaxValue.ToShortDateString());
                strSQL.AppendFormat(" AND A.PersonCode = {0}", nPersonCode);
                strSQL.Append(" Order By B.CompDate desc");
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 指定された工事年度から、所属をSELECT文で決定させる
        /// </summary>
        /// <param name="nTargetYear">工事年度</param>
        ///  <param name="nPersonCode">人員コード</param>
        public static void CreateMan2DepSQL(ref StringBuilder strSQL, int nTargetYear, int nPersonCode)
        {
            try
            {
                // Returns the departments of every assignment of the person that overlaps the
                // period, so a person who moved during it yields several rows in no set order.
                DateTime dtBase = CommonMotions.GetOpeningEndDate(nTargetYear, true);
                DateTime dtLimit = CommonMotions.GetOpeningEndDate(nTargetYear, false);

                strSQL.Append("Select B.DepartmentCode From personinchargemaster As A");
                strSQL.Append("                Inner Join chgchargedep As B");
                strSQL.Append("                      On B.PersonCode = A.PersonCode");
                strSQL.AppendFormat("     Where A.PersonCode = {0}", nPersonCode);
                strSQL.AppendFormat("     AND ((DATE(B.STARTDATE) <= DATE('{0}'))", dtLimit.ToShortDateString());
                strSQL.AppendFormat("     AND (DATE('{0}') <= DATE(B.CompDate)", dtBase.ToShortDateString());
                strSQL.AppendFormat("     OR DATE('{0}') = DATE(B.CompDate)))", DateTime.MinValue.ToShortDateString());

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
            }
        }


        /// <summary>
        /// 指定された期の部門別経費リストを取得する
        /// </summary>
        /// <param name="Preiod">期（年度）</param>
        /// <param name="DepartmentCode">部門コード</param>
        /// <param name="ExpensesList">経費リスト</param>
        public static bool GetExpensesList(int Preiod, int DepartmentCode, ref ArrayList ExpensesList)
        {
            IOMDepartmentExpenses DepExpensesDB = new IOMDepartmentExpenses();

            try
            {
                // 部門別の経費リストを返す
                StringBuilder cmdWhere = new StringBuilder();

                // Current season or later: every non-deleted name of division 3, left-joined to
                // that period's ratios, so names without a stored ratio come back with ratio 0 and
                // a null department. Earlier seasons: only stored ratio rows for the period, with
                // deleted names included and sorted last.
                if (CheckNowSeason(Preiod))
                {
                    cmdWhere.Append("SELECT");
                    cmdWhere.Append(" A.NAMESTRING");
                    cmdWhere.Append(", IFNULL(B.EXPENSESRAITO, 0)");
                    cmdWhere.Append(", A.NAMECODE");
                    cmdWhere.Append(", B.DEPARTMENTCODE");
                    cmdWhere.Append(", A.DeleteFlg");
                    cmdWhere.Append(" FROM");
                    cmdWhere.Append(" DIVISIONMASTER AS A");
                    cmdWhere.Append(" LEFT JOIN (");
                    cmdWhere.Append("SELECT");
                    cmdWhere.Append(" BB.NAMECODE");
                    cmdWhere.Append(", BB.DEPARTMENTCODE");
                    cmdWhere.Append(", BB.EXPENSESRAITO");
                    cmdWhere.Append(", BB.EXPENSESPERIOD");
                    cmdWhere.Append(", BB.DisplayOrder");
                    cmdWhere.Append(" FROM");
                    cmdWhere.Append(" DEPARTMENTEXPENSESMASTER AS BB) AS B");
                    cmdWhere.Append(" ON A.NAMECODE = B.NAMECODE");
                    cmdWhere.AppendFormat(" AND B.EXPENSESPERIOD = {0}", Preiod);
                    // The department filter sits in the join condition, not in the WHERE, so names
                    // still appear once with no ratio for a department that has none stored.
                    if (DepartmentCode > 0)
                    {
                        cmdWhere.AppendFormat(" AND B.DEPARTMENTCODE = {0}", DepartmentCode);
                    }
                    cmdWhere.Append(" LEFT JOIN departmentmaster AS C");
                    cmdWhere.Append(" On C.DepartmentCode = B.DEPARTMENTCODE");
                    cmdWhere.AppendFormat(" WHERE A.DIVISIONCODE = {0}", 3);
                    cmdWhere.AppendFormat(" AND A.DeleteFlg = {0}", 0);
                    cmdWhere.Append(" ORDER BY A.DISPLAYORDER, C.DISPLAYORDER");
                }
                else
                {
                    cmdWhere.Append("SELECT");
                    cmdWhere.Append(" B.NAMESTRING");
                    cmdWhere.Append(", B.EXPENSESRAITO");
                    cmdWhere.Append(", B.NAMECODE");
                    cmdWhere.Append(", B.DEPARTMENTCODE");
                    cmdWhere.Append(", B.DeleteFlg");
                    cmdWhere.Append(" FROM");
                    cmdWhere.Append(" DEPARTMENTEXPENSESMASTER AS B");
                    cmdWhere.Append(" INNER JOIN departmentmaster AS C");
                    cmdWhere.Append("        On C.DepartmentCode = B.DEPARTMENTCODE");
                    cmdWhere.Append(" INNER JOIN divisionmaster AS D");
                    cmdWhere.AppendFormat("  ON D.DIVISIONCODE = {0}", 3);
                    cmdWhere.Append("        And D.NameCode = B.NameCode");
                    cmdWhere.AppendFormat(" WHERE B.EXPENSESPERIOD = {0}", Preiod);
                    if (DepartmentCode > 0)
                    {
                        cmdWhere.AppendFormat(" AND B.DEPARTMENTCODE = {0}", DepartmentCode);
                    }
                    cmdWhere.Append(" ORDER BY D.DeleteFlg, C.DISPLAYORDER, B.DISPLAYORDER");
                }


                // The caller's list is emptied first, and an empty result also counts as failure.
                ExpensesList.Clear();

                if (!DepExpensesDB.ExecuteReader(cmdWhere.ToString(), ref ExpensesList))
                {
                    return false;
                }
                if (ExpensesList.Count == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                DepExpensesDB.close();
                DepExpensesDB = null;
            }
        }

        /// <summary>
        /// Searches only the direct children in BasePnl, not nested containers, and returns the
        /// first one with that Name. If that control is not a Button the cast throws and null is
        /// returned.
        /// </summary>
        public static Button GetButtton2Collection(Control.ControlCollection BasePnl, string ButtonName)
        {
            Button retCtrl = null;
            try
            {
                foreach (Control ctrl in BasePnl)
                {
                    if (ctrl.Name.Equals(ButtonName))
                    {
                        retCtrl = (Button)ctrl;
                        break;
                    }
                }
                return retCtrl;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return retCtrl;
            }
        }

        /// <summary>
        /// Same direct-children search, for a Label; a matching control of another type gives null.
        /// </summary>
        public static Label GetLabel2Collection(Control.ControlCollection BasePnl, string LabelName)
        {
            Label retCtrl = null;
            try
            {
                foreach (Control ctrl in BasePnl)
                {
                    if (ctrl.Name.Equals(LabelName))
                    {
                        retCtrl = (Label)ctrl;
                        break;
                    }
                }
                return retCtrl;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return retCtrl;
            }
        }

        /// <summary>
        /// The system master's default rate, with no date lookup.
        /// </summary>
        public static double AdaptationConsumptionTax()
        {
            double val = m_systemMaster.ConsumptionTax;
            try
            {
                return val;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return val;
            }
        }

        public static double AdaptationConsumptionTax(int nYMD)
        {
            double val = m_systemMaster.ConsumptionTax;

            try
            {
                if (nYMD < 1)
                {
                    return val;
                }
                // nYMD is a YYYYMMDD integer: dividing by 10000 gives the year, the next two
                // digits are the month and the last two the day. An impossible combination makes
                // the DateTime constructor throw, and the catch returns the system master rate.
                int nOfAYear = cnvTruncate(nYMD / 10000);
                int nOfAMonth = cnvTruncate((nYMD - (nOfAYear * 10000)) / 100);
                int nOfADay = nYMD - ((nOfAYear * 10000) + (nOfAMonth * 100));
                DateTime dateTime = new DateTime(nOfAYear, nOfAMonth, nOfADay);

                // First picks the earliest period covering the date. It throws when no period
                // covers it, and the catch then returns the system master rate.
                ConsumptionTax dtTaxRow = m_ConsumptionTax.Where(x => x.StartDate.Date <= dateTime.Date && dateTime.Date <= x.ComplateDate.Date).First();
                if (dtTaxRow != null)
                {
                    val = (double)dtTaxRow.TaxRate;
                }
                return val;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return val;
            }
        }

        public static double AdaptationConsumptionTax(DateTime dtYMD)
        {
            double val = m_systemMaster.ConsumptionTax;

            try
            {
                // MinValue and MaxValue are the unset markers; both get the system master rate.
                if (dtYMD == DateTime.MaxValue || dtYMD == DateTime.MinValue)
                {
                    return val;
                }
                ConsumptionTax dtTaxRow = m_ConsumptionTax.Where(x => x.StartDate.Date <= dtYMD.Date && dtYMD.Date <= x.ComplateDate.Date).First();
                if (dtTaxRow != null)
                {
                    val = (double)dtTaxRow.TaxRate;
                }
                return val;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return val;
            }
        }

        /// <summary>
        /// データの編集権限をチェックする
        /// </summary>
        /// <returns></returns>
        public static bool DataPermission(int ManNo)
        {
            IOMPersonInCharge manIO = new IOMPersonInCharge();

            try
            {
                // A user may always edit their own records, whatever their rank.
                if (LoginUserData.PersonCode == ManNo)
                {
                    return true;
                }

                // ゲスト権限の場合は弾く
                if (CommonDefine.SecurityRankList[3].Key == LoginUserSecurity.SecRank)
                {
                    // For other people's records, the rank at index 3 of
                    // CommonDefine.SecurityRankList is refused.
                    return false;
                }

                string cmdWhere = manIO.CreatePrimarykeyString(ManNo);
                PersonInChargeMaster manRec = new PersonInChargeMaster();
                // If the person is not found, access is denied.
                if (!manIO.SelectAction(cmdWhere, ref manRec))
                {
                    return false;
                }

                bool retVal = false;

                // Otherwise access requires the person's department to be among the login user's
                // referenced departments.
                foreach (PersonDepartmentMaster depRow in CommonMotions.LoginUserRefDepartment)
                {
                    if (depRow.DepartmentCode == manRec.DepartmentCode)
                    {
                        retVal = true;
                        break;
                    }
                }

                return retVal;

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                manIO.close();
                manIO = null;
            }

        }
        /// <summary>
        /// 指定月内で、本日以前の休日でない日を新しい順に数えてnCount番目の営業日を返す
        /// </summary>
        /// <returns></returns>
        public static DateTime GetPrevBusinessDate(DateTime WorktDate, int nCount)
        {
            IOMHolidayCalender holIO = new IOMHolidayCalender();
            StringBuilder strSql;
            ArrayList recordNo;
            DateTime wkDtm;


            try
            {
                // Lists every real date of WorktDate's month, newest first, with the matching
                // holiday date beside it or null when the day is not a holiday.
                strSql = new StringBuilder();
                strSql.Append("SELECT t1.d, DATE_FORMAT(C.HOLIDAY, '%Y/%m/%d') HOLIDAY FROM");
                strSql.Append("     (SELECT A1.years, A2.month, A3.days");
                strSql.Append("           , CAST(CONCAT(A1.years, '/', A2.month, '/', A3.days) as DATE) as d");
                strSql.Append("      FROM yearmaster as A1");
                strSql.Append("          , monthmaster as A2");
                strSql.Append("          , daymaster as A3");
                strSql.AppendFormat(" WHERE A1.years = {0}", WorktDate.Year);
                strSql.AppendFormat(" AND A2.month = {0}", WorktDate.Month);
                strSql.Append("       AND CAST(CONCAT(A1.years, '/', A2.month, '/', A3.days) as DATE) IS NOT NULL) as t1");
                strSql.Append("      LEFT JOIN HOLIDAYCALENDERMASTER C ON C.HOLIDAY = t1.d");
                strSql.Append(" ORDER BY t1.d Desc");


                recordNo = new ArrayList();
                // The read result is not checked. A failed read leaves recordNo empty, and the
                // method returns MinValue.
                holIO.ExecuteReader(strSql.ToString(), ref recordNo);

                int cnt = 0;
                DateTime retDtm = DateTime.MinValue;
                foreach (object[] WData in recordNo)
                {
                    wkDtm = cnvDate(WData[0]);


                    // Future dates are skipped, so only days up to today count.
                    if(DateTime.Today.Date < wkDtm.Date)
                    {
                        continue;
                    }

                    DateTime dtWork = cnvDate(WData[1]);
                    // A non-null holiday column parses to a real date and marks a holiday, while
                    // null parses to MinValue. Weekends count as business days unless listed as
                    // holidays.
                    if (DateTime.MinValue.Date != dtWork.Date)
                    {
                        continue;
                    }

                    cnt++;
                    // nCount 1 returns the latest eligible day, 2 the one before it, and so on;
                    // nCount 0 or less behaves like 1. Too few eligible days leave MinValue.
                    if (cnt >= nCount)
                    {
                        retDtm = wkDtm;
                        break;
                    }
                }
                return retDtm;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return DateTime.Today;
            }
            finally
            {
                holIO.close();
                holIO = null;
            }
        }

        /// <summary>
        /// 文字の改行を入れる。
        /// </summary>
        /// <param name="InpString"></param>
        /// <param name="CutLength"></param>
        /// <returns></returns>
        public static string StringBuiltInReturn(string InpString, int CutLength)
        {
            try
            {
                List<string> ltString = new List<string>();
                // Cuts the text into chunks of CutLength and joins them with Environment.NewLine:
                // "abcdefg" with 3 gives "abc", "def" and "g" on three lines. CutLength must be
                // positive for i to advance; empty input gives an empty string.
                for (int i = 0; i < InpString.Length; i += CutLength)
                {
                    if ((i + CutLength) < InpString.Length)
                    {
                        ltString.Add(InpString.Substring(i, CutLength));
                    }
                    else
                    {
                        ltString.Add(InpString.Substring(i));
                    }

                }

                return string.Join(Environment.NewLine, ltString.ToArray());
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// マスターの稼働日から、オフ日の設定を見る
        /// </summary>
        /// <param name="DispDate"></param>
        /// <param name="WDataRec"></param>
        /// <returns></returns>
        public static bool MasterHolidayCheck(DateTime DispDate, WorkingTime WDataRec)
        {
            try
            {
                // Picks the working-time value for the date's weekday. 0 means a day off and
                // returns false; any other value returns true.
                DayOfWeek wkWeek = DispDate.DayOfWeek;
                int work = -1;
                switch ((int)wkWeek)
                {
                    case (int)DayOfWeek.Sunday:
                        {
                            work = WDataRec.SunValue;
                            break;
                        }
                    case (int)DayOfWeek.Monday:
                        {
                            work = WDataRec.MonValue;
                            break;
                        }
                    case (int)DayOfWeek.Tuesday:
                        {
                            work = WDataRec.TueValue;
                            break;
                        }
                    case (int)DayOfWeek.Wednesday:
                        {
                            work = WDataRec.WedValue;
                            break;
                        }
                    case (int)DayOfWeek.Thursday:
                        {
                            work = WDataRec.ThuValue;
                            break;
                        }
                    case (int)DayOfWeek.Friday:
                        {
                            work = WDataRec.FriValue;
                            break;
                        }
                    case (int)DayOfWeek.Saturday:
                        {
                            work = WDataRec.SatValue;
                            break;
                        }
                }
                if (work == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", GetMethodName(1), e.Message);
                return false;
            }
        }


        /// <summary>
        /// COM解放機能
        /// </summary>
        /// <param name="objCom"></param>
        public static void ReleaseCom(ref object objCom)
        {
            try
            {
                int nCnt = 1;
                // ReleaseComObject returns the remaining count, so looping until it reaches 0
                // drops every reference held by the runtime wrapper. Null and non-COM objects are
                // skipped.
                if (objCom != null && System.Runtime.InteropServices.Marshal.IsComObject(objCom))
                {
                    do
                    {
                        nCnt = System.Runtime.InteropServices.Marshal.ReleaseComObject(objCom);
                    } while (nCnt > 0);
                }

                return;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", GetMethodName(1), GetMethodName(2), e.Message);
                return;
            }
            finally
            {
                // The caller's variable is cleared through ref on every path.
                objCom = null;
            }
        }


        public static void DebugWriteLine_TimeNow(string DebugPrint)
        {
            string Debug_Print = DateTime.Now.ToLongTimeString() + (DateTime.Now.Millisecond / 1000.0).ToString("#.0000");
        }

        public static void DebugWriteLine_DateTimeNow(string DebugPrint)
        {
            string Debug_Print = DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString();
        }
    }
}
