/*
 * Provides the CSV writing helpers: opening a Shift_JIS text writer for a file in a given folder,
 * and quoting individual fields. A field is wrapped in double quotes only when it contains a
 * quote, comma, CR or LF, or starts or ends with a space or tab; any embedded quotes are doubled
 * first. Callers open the writer once and then pass each field through EDQIfNeed before writing
 * it.
 */
using log4net;
using System;
using System.Text;

namespace ProcessManagement.Forms.DataEntry
{
    public static class ClsCommonOutput
    {
        /// <summary>
        /// log4net出力用クラス　クラス名表示用
        /// </summary>
        private static readonly ILog logger =
    LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// OpenFileTrue
        /// </summary>
        /// <param name="sr"></param>
        /// <param name="csvPath"></param>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public static bool OpenCsvFile(ref System.IO.StreamWriter sr, string csvPath, string strFileName)
        {
            try
            {
                Encoding sjisEnc = Encoding.GetEncoding("Shift_JIS");
                ProcessManagement.Common.CommonMotions.ChkDirPath(csvPath, true);
                // Passing false for append means an existing file with the same name is
                // overwritten; the folder and file name are joined with a backslash.
                sr = new System.IO.StreamWriter(string.Format("{0}\\{1}", csvPath, strFileName), false, sjisEnc);
                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ProcessManagement.Common.CommonMotions.GetMethodName(), ex.Message);
                // On any exception the error is logged and false is returned, and sr keeps
                // whatever value the caller passed in.
                return false;
            }

        }
        public static string EDQIfNeed(string field)
        {
            try
            {
                // A null field makes NeedEDQ throw; the exception is caught and logged, and the
                // null is returned unchanged.
                if (NeedEDQ(field))
                {
                    return EDQOn(field);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ProcessManagement.Common.CommonMotions.GetMethodName(), ex.Message);
            }
            return field;
        }
        public static string EDQOn(string field)
        {
            try
            {
                if (field.IndexOf('"') > -1)
                {
                    // Example: the text a"b becomes a""b here and is then returned as "a""b".
                    field = field.Replace("\"", "\"\"");
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ProcessManagement.Common.CommonMotions.GetMethodName(), ex.Message);
            }

            return "\"" + field + "\"";
        }
        public static bool NeedEDQ(string field)
        {
            // Example: " x" needs quoting because of its leading space, while "x" and "x y" do
            // not.
            return field.IndexOf('"') > -1 ||
                field.IndexOf(',') > -1 ||
                field.IndexOf('\r') > -1 ||
                field.IndexOf('\n') > -1 ||
                field.StartsWith(" ") ||
                field.StartsWith("\t") ||
                field.EndsWith(" ") ||
                field.EndsWith("\t");
        }
    }
}
