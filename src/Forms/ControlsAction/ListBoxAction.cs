/*
 * Rebinds a WinForms ListBox to int-keyed pairs the same way as the combo box helper: it clears
 * the binding, binds the list with Key as the value and Value as the text, can clear the
 * selection, and logs any exception.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using ProcessManagement.Common;

namespace ProcessManagement.Forms.ControlsAction
{
    public static class ListBoxAction
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// リストを表示する
        /// </summary>
        /// <param name="lst">対象のリスト</param>
        /// <param name="DataList">
        /// マスタ情報 KEY:Value
        /// </param>
        public static void InitDataSetListBox(System.Windows.Forms.ListBox lst, List<KeyValuePair<int, string>> DataList,bool bInitClear = true)
        {
            try
            {
                //リストの初期化(SelectedValueChangedは消去しない)
                lst.DataSource = null;
                // Items can only be cleared once DataSource is null.
                lst.Items.Clear();
                lst.Text = "";

                //リストの設定
                lst.DataSource = DataList;
                lst.ValueMember = "Key";
                lst.DisplayMember = "Value";
                if (bInitClear)
                {
                    // This undoes the first-item selection that binding a non-empty list makes.
                    lst.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
    }
}
