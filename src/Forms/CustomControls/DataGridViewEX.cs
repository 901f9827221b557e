/*
 * Adds row operations to a DataGridView (move up and down, insert, add, remove, copy and paste)
 * plus Mono-only overrides that make editing and event order behave as on .NET. Row operations act
 * on the current row, count rows through DataRowCount so the user's new-row placeholder is never
 * treated as data, and finish through MoveCurrentRow to place the cursor. RowCopyAction fills
 * m_CopyValues and m_CopyHeight, which RowPasteAction later reads. During an edit, m_EditTyped is
 * set by the editing control's TextChanged and cleared when editing starts and ends.
 * m_PendingValidated holds a deferred CellValidated until OnCellEndEdit raises it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProcessManagement.Forms.CustomControls
{
    /// <summary>
    /// 行の移動・追加・挿入・コピー・貼り付けを持つグリッド
    /// </summary>
    public class DataGridViewEX : DataGridView
    {
        /// <summary>コピーで退避した行の値</summary>
        private object[] m_CopyValues = null;
        /// <summary>コピーで退避した行の高さ</summary>
        private int m_CopyHeight = 0;
        /// <summary>編集中のセルに入力があった</summary>
        private bool m_EditTyped = false;
        /// <summary>編集終了まで遅らせた CellValidated</summary>
        private DataGridViewCellEventArgs m_PendingValidated = null;
        /// <summary>Mono で動いている</summary>
        private static readonly bool s_OnMono = Type.GetType("Mono.Runtime") != null;

        #region 編集状態
        /// <summary>
        /// 現在のセルに未確定の入力があるか。
        /// Mono の DataGridView はこれを立てず、入力のない編集も確定して CellValueChanged を起こすため、
        /// 編集コントロールが表示された後の入力（TextChanged）で補う。値は編集終了まで保たれる。
        /// </summary>
        public new bool IsCurrentCellDirty
        {
            // True when either the base flag or the typed flag is set. m_EditTyped is reset on
            // EditingControlShowing and CellEndEdit, so it only reflects the edit now in progress.
            get { return base.IsCurrentCellDirty || m_EditTyped; }
        }

        /// <summary>
        /// Mono の DataGridViewComboBoxCell は編集開始時に BindingContext を読む。フォームの BindingContext がまだ無いと
        /// そこで作られ、その変更による再バインドが編集を終えて編集コントロールを外す（EditingControlShowing の Control が null）。
        /// Mono がハンドル作成時に行う再バインドの前に作らせておき、編集中の再バインドを起こさない。
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // The value is discarded. Reading the getter is what creates the context before the
            // base handle creation runs.
            if (s_OnMono) { BindingContext context = BindingContext; }
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Mono の DataGridViewComboBoxCell は Items に入れた選択肢の ValueMember・DisplayMember を使わず、選択肢の文字列
        /// （「[0, 通常]」）を並べ、選ばれたその文字列をセルの値にしようとする（値に変換できず DataError となり、編集が終わらない）。
        /// .NET と同じく DisplayMember を表示し ValueMember を値とするセルを、列が加わるとき（選択肢を入れる前）に使わせる。
        /// </summary>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            // The exact type comparison skips subclasses, including MemberComboBoxCell, so the
            // template is replaced at most once per column.
            if (s_OnMono && e.Column.CellTemplate != null && e.Column.CellTemplate.GetType() == typeof(DataGridViewComboBoxCell))
            {
                e.Column.CellTemplate = new MemberComboBoxCell();
            }
            base.OnColumnAdded(e);
        }

        /// <summary>
        /// Mono の DataGridView は ReadOnly の列で ReadOnly = false としたセル（ReadOnly は false を返す）も、
        /// 列の ReadOnly を含む InheritedState を見て編集を始めない。.NET と同じくそのセルの編集を始めるよう、
        /// 編集開始の間だけ列の ReadOnly を外す。
        /// </summary>
        public override bool BeginEdit(bool selectAll)
        {
            // column stays null unless running on Mono with an editable current cell. When the
            // column is not ReadOnly either, the base behaviour runs unchanged.
            DataGridViewColumn column = (s_OnMono && CurrentCell != null && !CurrentCell.ReadOnly) ? CurrentCell.OwningColumn : null;
            if (column == null || !column.ReadOnly) return base.BeginEdit(selectAll);
            column.ReadOnly = false;
            try
            {
                return base.BeginEdit(selectAll);
            }
            finally
            {
                // finally restores the column's ReadOnly even if BeginEdit throws, so the other
                // cells in the column stay read-only.
                column.ReadOnly = true;
            }
        }

        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            base.OnEditingControlShowing(e);
            // Removing before adding leaves exactly one subscription, even when the same editing
            // control is shown again for later edits.
            e.Control.TextChanged -= EditingControl_TextChanged;
            e.Control.TextChanged += EditingControl_TextChanged;
            // Each edit starts unmarked. Only text changes made after this point count as typing.
            m_EditTyped = false;
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            m_EditTyped = false;
            // The deferred event is taken and cleared. It is raised before CellEndEdit only if it
            // belongs to the cell whose edit is ending, so an event left over from another cell is
            // dropped.
            DataGridViewCellEventArgs validated = m_PendingValidated;
            m_PendingValidated = null;
            if (validated != null && validated.RowIndex == e.RowIndex && validated.ColumnIndex == e.ColumnIndex)
            {
                base.OnCellValidated(validated);
            }
            base.OnCellEndEdit(e);
        }

        /// <summary>
        /// Mono の DataGridView は入力値を確定する前に CellValidated を起こすため、
        /// .NET と同じく確定（CellValueChanged）の後になるよう編集終了まで遅らせる。
        /// </summary>
        protected override void OnCellValidated(DataGridViewCellEventArgs e)
        {
            // Deferred only while the cell is still in edit mode on Mono. Otherwise it is raised
            // at once.
            if (IsCurrentCellInEditMode && s_OnMono)
            {
                m_PendingValidated = e;
                return;
            }
            base.OnCellValidated(e);
        }

        /// <summary>
        /// Mono は入力のないテキストセルの編集の終了でも値を確定して CellValueChanged を起こすため、.NET と同じく起こさない。
        /// </summary>
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            // Suppressed only when all of these hold: running on Mono, a TextBox editor, no typing
            // in this edit, and the event is for the current cell.
            if (s_OnMono && EditingControl is TextBox && !m_EditTyped && CurrentCell != null
                && CurrentCell.RowIndex == e.RowIndex && CurrentCell.ColumnIndex == e.ColumnIndex) return;
            base.OnCellValueChanged(e);
        }

        private void EditingControl_TextChanged(object sender, EventArgs e)
        {
            // Text changes made outside edit mode do not mark the cell.
            if (IsCurrentCellInEditMode) m_EditTyped = true;
        }
        #endregion

        /// <summary>
        /// Items の選択肢を DisplayMember で表示し、ValueMember を値とするコンボボックスセル（Mono 用、OnColumnAdded 参照）
        /// </summary>
        private class MemberComboBoxCell : DataGridViewComboBoxCell
        {
            /// <summary>Items の選択肢の ValueMember を値とする</summary>
            private bool UsesMembers
            {
                // Member mapping applies only to Items-based cells with a ValueMember. With a
                // DataSource set, or with no ValueMember, the base cell handles values itself.
                get { return DataSource == null && !string.IsNullOrEmpty(ValueMember); }
            }

            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                if (!UsesMembers) return;
                ComboBox combo = (ComboBox)DataGridView.EditingControl;
                combo.DisplayMember = DisplayMember;
                // FindStringExact returns -1 when no item text matches, which leaves nothing
                // selected.
                combo.SelectedIndex = combo.FindStringExact(Convert.ToString(initialFormattedValue));
            }

            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                // Maps a stored value to its display text. For example, with ValueMember Code and
                // DisplayMember Name, a value of 0 finds the item whose Code is 0 and formats that
                // item's Name. With no match, the raw value is formatted.
                object item = FindItem(ValueMember, value);
                return base.GetFormattedValue(item != null ? Member(item, DisplayMember) : value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }

            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                object item = FindItem(DisplayMember, formattedValue);
                // The reverse mapping turns display text into the item's ValueMember. When no item
                // matches, it falls back to the base parse.
                return (item != null) ? Member(item, ValueMember) : base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }

            /// <summary>指定メンバーの値が一致する選択肢（無ければnull）</summary>
            private object FindItem(string MemberName, object Value)
            {
                if (!UsesMembers) return null;
                foreach (object item in Items)
                {
                    // The static Equals compares boxed values by value. The first match wins, so
                    // duplicate member values resolve to the earliest item.
                    if (Equals(Member(item, MemberName), Value)) return item;
                }
                return null;
            }

            /// <summary>選択肢のメンバーの値（メンバーが無ければ選択肢そのもの）</summary>
            private static object Member(object Item, string MemberName)
            {
                // The member is found ignoring case. An empty member name or a missing property
                // yields the item itself.
                PropertyDescriptor property = string.IsNullOrEmpty(MemberName) ? null : TypeDescriptor.GetProperties(Item).Find(MemberName, true);
                return (property != null) ? property.GetValue(Item) : Item;
            }
        }

        #region 行移動
        /// <summary>
        /// 現在行を一つ上へ移動する（開始列～終了列の値を上の行と入れ替える）
        /// </summary>
        /// <param name="StartColumn">入れ替える開始列</param>
        /// <param name="EndColumn">入れ替える終了列</param>
        public void GridRowUpAction(int StartColumn, int EndColumn)
        {
            // Row 0 has nothing above it, so nothing happens.
            if (CurrentRow == null || CurrentRow.Index < 1) return;
            SwapRowValues(CurrentRow.Index, CurrentRow.Index - 1, StartColumn, EndColumn);
        }

        /// <summary>
        /// 現在行を一つ下へ移動する（開始列～終了列の値を下の行と入れ替える）
        /// </summary>
        /// <param name="StartColumn">入れ替える開始列</param>
        /// <param name="EndColumn">入れ替える終了列</param>
        public void GridRowDownAction(int StartColumn, int EndColumn)
        {
            // The last data row cannot move down. Counting through DataRowCount keeps the new-row
            // placeholder out of any swap.
            if (CurrentRow == null || CurrentRow.Index + 1 >= DataRowCount()) return;
            SwapRowValues(CurrentRow.Index, CurrentRow.Index + 1, StartColumn, EndColumn);
        }

        /// <summary>
        /// 二行の指定列の値を入れ替え、カーソルを移動先の行へ移す
        /// </summary>
        private void SwapRowValues(int FromRow, int ToRow, int StartColumn, int EndColumn)
        {
            // Committing the edit first means the swap moves the entered value rather than the old
            // one. CurrentCell is assumed non-null here because callers checked CurrentRow.
            EndEdit();
            int colIndex = CurrentCell.ColumnIndex;
            // The column range is clamped. For example, StartColumn -1 and EndColumn 10 with 5
            // columns swaps columns 0 to 4. If the start is past the end, nothing is swapped but
            // the cursor still moves.
            int lastColumn = Math.Min(EndColumn, ColumnCount - 1);
            for (int i = Math.Max(StartColumn, 0); i <= lastColumn; i++)
            {
                object work = Rows[FromRow].Cells[i].Value;
                Rows[FromRow].Cells[i].Value = Rows[ToRow].Cells[i].Value;
                Rows[ToRow].Cells[i].Value = work;
            }
            MoveCurrentRow(ToRow, colIndex);
        }
        #endregion

        #region 行作成
        /// <summary>
        /// 指定位置に空白行を作成する
        /// 位置が最終行より後ろの場合は末尾に追加し、位置を追加した行へ変える
        /// </summary>
        /// <param name="RowIndex">作成位置（作成した行の位置を返す）</param>
        public void CreateNewLine(ref int RowIndex)
        {
            if (RowIndex < 0) RowIndex = 0;
            // An index at or past the data rows appends instead. For example, 3 data rows with
            // RowIndex 5 adds a row, and RowIndex becomes the index that Rows.Add returns.
            if (RowIndex >= DataRowCount())
            {
                RowIndex = Rows.Add();
            }
            else
            {
                // Insert pushes the existing row down, so RowIndex already points at the new blank
                // row.
                Rows.Insert(RowIndex, 1);
            }
        }

        /// <summary>
        /// 現在行の位置に空白行を挿入し、挿入した行を現在行にする
        /// </summary>
        public void RowInsertAction()
        {
            if (CurrentRow == null) return;
            // CurrentCell is assumed non-null whenever CurrentRow is.
            int colIndex = CurrentCell.ColumnIndex;
            int rowIndex = CurrentRow.Index;
            CreateNewLine(ref rowIndex);
            MoveCurrentRow(rowIndex, colIndex);
        }

        /// <summary>
        /// 最終行に空白行を追加し、追加した行を現在行にする
        /// </summary>
        public void RowAddAction()
        {
            // With no current cell, column 0 is requested. MoveCurrentRow switches to the first
            // visible column if that one is hidden.
            int colIndex = (CurrentCell != null) ? CurrentCell.ColumnIndex : 0;
            int rowIndex = DataRowCount();
            CreateNewLine(ref rowIndex);
            MoveCurrentRow(rowIndex, colIndex);
        }

        /// <summary>
        /// 現在行を削除する
        /// </summary>
        public void RowRemoveAction()
        {
            // The new-row placeholder is not removed.
            if (CurrentRow == null || CurrentRow.IsNewRow) return;
            Rows.RemoveAt(CurrentRow.Index);
        }
        #endregion

        #region コピー・貼り付け
        /// <summary>
        /// 現在行の値と高さを退避する
        /// </summary>
        public void RowCopyAction()
        {
            if (CurrentRow == null) return;
            EndEdit();
            DataGridViewRow row = CurrentRow;
            // The array is sized to the column count at copy time. Cell values are stored as they
            // are, without conversion.
            m_CopyValues = new object[row.Cells.Count];
            for (int i = 0; i < m_CopyValues.Length; i++)
            {
                m_CopyValues[i] = row.Cells[i].Value;
            }
            // The row height is saved too, so a paste restores the row's height along with its
            // values.
            m_CopyHeight = row.Height;
        }

        /// <summary>
        /// 退避した行を貼り付ける
        /// </summary>
        /// <param name="bInsert">true:現在行の位置に行を挿入して貼り付ける false:現在行へ上書きする</param>
        public void RowPasteAction(bool bInsert = false)
        {
            if (m_CopyValues == null || CurrentRow == null) return;
            EndEdit();
            int colIndex = CurrentCell.ColumnIndex;
            int rowIndex = CurrentRow.Index;
            if (bInsert)
            {
                // When inserting, a blank row is made at the current position and filled, and the
                // original row shifts down. Otherwise the current row is overwritten.
                CreateNewLine(ref rowIndex);
            }
            DataGridViewRow row = Rows[rowIndex];
            // The loop is bounded by both lengths, so a change in column count between copy and
            // paste cannot index out of range.
            for (int i = 0; i < m_CopyValues.Length && i < row.Cells.Count; i++)
            {
                row.Cells[i].Value = m_CopyValues[i];
            }
            row.Height = m_CopyHeight;
            MoveCurrentRow(rowIndex, colIndex);
        }
        #endregion

        #region 内部処理
        /// <summary>
        /// 新規行（AllowUserToAddRows の入力行）を除いた行数
        /// </summary>
        private int DataRowCount()
        {
            // NewRowIndex is -1 when there is no placeholder row. Otherwise the placeholder's
            // index equals the number of data rows.
            return (NewRowIndex >= 0) ? NewRowIndex : Rows.Count;
        }

        /// <summary>
        /// カーソルを指定行へ移す（指定列が非表示なら先頭の表示列）
        /// </summary>
        private void MoveCurrentRow(int RowIndex, int ColumnIndex)
        {
            // An out-of-range or hidden column falls back to the first visible column. If no
            // column is visible, the cursor stays where it is.
            if (ColumnIndex < 0 || ColumnIndex >= ColumnCount || !Columns[ColumnIndex].Visible)
            {
                DataGridViewColumn col = Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                if (col == null) return;
                ColumnIndex = col.Index;
            }
            // A hidden row cannot take the current cell, so the cursor is left unchanged.
            if (!Rows[RowIndex].Visible) return;
            CurrentCell = Rows[RowIndex].Cells[ColumnIndex];
        }
        #endregion
    }
}
