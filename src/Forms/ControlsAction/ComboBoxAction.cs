/*
 * Static helpers that rebind a WinForms ComboBox to a list of key/value pairs, with one overload
 * for int keys and one for string keys. Each clears the old binding, binds the list with Key as
 * the value and Value as the shown text, can leave nothing selected, and logs any exception
 * instead of rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using ProcessManagement.Common;

namespace ProcessManagement.Forms.ControlsAction
{
    public static class ComboBoxAction
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// コンボボックスの設定
        /// </summary>
        /// <param name="cmb">
        /// 対象のコンボボックス
        /// </param>
        /// <param name="DataList">
        /// マスタ情報 KEY:Value
        /// </param>
        public static void InitDataSetCombBox(System.Windows.Forms.ComboBox cmb, List<KeyValuePair<int, string>> DataList,bool bInitClear = true)
        {
            try
            {
                // Drawing is held until EndUpdate at the end of the try, so the clear-and-rebind
                // does not repaint step by step.
                cmb.BeginUpdate();
                //リストの初期化
                cmb.DataSource = null;
                // DataSource is set to null first because Items cannot be changed while the
                // control is bound.
                cmb.Items.Clear();
                cmb.Text = "";

                //リストの設定
                cmb.ValueMember = "Key";
                // Key and Value are the property names of KeyValuePair; this overload sets them
                // before binding, while the string overload sets them after.
                cmb.DisplayMember = "Value";

                //リストの設定(これはイベントハンドラが削除されない)
                cmb.DataSource = DataList;

                //表示初期値(未選択状態)
                if (bInitClear)
                {
                    // Binding a non-empty list selects its first item, so -1 is needed to show
                    // nothing selected.
                    cmb.SelectedIndex = -1;
                }

                cmb.EndUpdate();
            }
            catch (Exception ex)
            {
                // The exception ends the method here and is only logged, so the caller gets no
                // error.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// コンボボックスの設定
        /// </summary>
        /// <param name="cmb">
        /// 対象のコンボボックス
        /// </param>
        /// <param name="DataList">
        /// マスタ情報 KEY:Value
        /// </param>
        public static void InitDataSetCombBox(System.Windows.Forms.ComboBox cmb, List<KeyValuePair<string, string>> DataList, bool bInitClear = true)
        {
            try
            {
                //リストの初期化
                cmb.DataSource = null;
                cmb.Items.Clear();
                cmb.Text = "";

                //リストの設定
                cmb.DataSource = DataList;
                cmb.ValueMember = "Key";
                cmb.DisplayMember = "Value";

                //表示初期値(未選択状態)
                if (bInitClear)
                {
                    cmb.SelectedIndex = -1;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
    }
}
