// Stand-in for the DevExpress grid (commercial, served by no registry here): a DataGridView
// with a footer for column totals, and the view, column and event members that the form and
// our own controls call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Data
{
    /// <summary>
    /// Only None and Sum exist here; DevExpress's SummaryItemType also has Count, Min, Max, Average
    /// and Custom.
    /// </summary>
    public enum SummaryItemType { None, Sum }
}

namespace DevExpress.XtraGrid
{
    public class GridControl : UserControl, ISupportInitialize
    {
        public readonly DataGridView Grid = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        private readonly Panel _footer = new Panel { Dock = DockStyle.Bottom, Height = 20 };
        private object _dataSource;

        public GridControl()
        {
            Controls.Add(Grid);
            Controls.Add(_footer);
            _footer.Paint += PaintFooter;
            Grid.Paint += (s, e) => _footer.Invalidate();
            // A combo-box cell may hold a value that its list lacks; it is shown as it is.
            Grid.DataError += (s, e) => e.ThrowException = false;
        }

        public BaseView MainView { get; set; }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public event EventHandler DataSourceChanged;

        /// <summary>Binds a DataTable: a column for each of its columns, then DataSourceChanged.</summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                Grid.DataSource = null;
                Grid.Columns.Clear();
                var table = value as DataTable;
                if (table != null)
                {
                    foreach (DataColumn c in table.Columns)
                        Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = c.ColumnName, DataPropertyName = c.ColumnName, HeaderText = c.ColumnName, ValueType = c.DataType });
                }
                Grid.DataSource = value;
                var view = MainView as GridView;
                if (view != null) view.PopulateColumns();
                OnDataSourceChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnDataSourceChanged(EventArgs e)
        {
            DataSourceChanged?.Invoke(this, e);
        }

        private void PaintFooter(object sender, PaintEventArgs e)
        {
            var view = MainView as GridView;
            var table = _dataSource as DataTable;
            if (view == null || table == null) return;
            foreach (var column in view.Columns.Where(c => c.SummaryItem.SummaryType == SummaryItemType.Sum && c.Visible))
            {
                var cell = Grid.GetColumnDisplayRectangle(column.Column.Index, false);
                if (cell.Width == 0) continue;
                var sum = table.Compute("SUM([" + column.FieldName + "])", "");
                TextRenderer.DrawText(e.Graphics, Convert.ToString(sum), Font, new Point(cell.X + 2, 3), ForeColor);
            }
        }

        public void BeginInit() { ((ISupportInitialize)Grid).BeginInit(); }
        public void EndInit() { ((ISupportInitialize)Grid).EndInit(); }
    }

    public class GridSummaryItem
    {
        public SummaryItemType SummaryType { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        private RepositoryItem _columnEdit;

        internal GridColumn(DataGridViewColumn column)
        {
            Column = column;
            OptionsColumn = new OptionsColumn(this);
        }

        /// <summary>The DataGridView column that shows this one.</summary>
        public DataGridViewColumn Column { get; private set; }
        public string FieldName { get { return Column.DataPropertyName; } }
        public GridSummaryItem SummaryItem { get; } = new GridSummaryItem();
        public OptionsColumn OptionsColumn { get; }

        public string Caption
        {
            get { return Column.HeaderText; }
            set { Column.HeaderText = value; }
        }

        public bool Visible
        {
            get { return Column.Visible; }
            set { Column.Visible = value; }
        }

        /// <summary>A combo box puts a drop-down list of its items in place of the text cells.</summary>
        public RepositoryItem ColumnEdit
        {
            get { return _columnEdit; }
            set
            {
                _columnEdit = value;
                var comboBox = value as RepositoryItemComboBox;
                // Any repository item other than a combo box is stored but changes nothing in this
                // stub, while DevExpress edits the column's cells with whatever editor is
                // assigned.
                if (comboBox == null) return;
                var combo = new DataGridViewComboBoxColumn { Name = Column.Name, DataPropertyName = FieldName, HeaderText = Caption, ReadOnly = Column.ReadOnly, Visible = Visible, SortMode = Column.SortMode, DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing };
                combo.Items.AddRange(comboBox.Items.ToArray());
                var grid = Column.DataGridView;
                int index = Column.Index;
                grid.Columns.RemoveAt(index);
                grid.Columns.Insert(index, combo);
                Column = combo;
            }
        }
    }

    public class OptionsColumn
    {
        private readonly GridColumn _column;

        internal OptionsColumn(GridColumn column) { _column = column; }

        public bool AllowEdit
        {
            get { return !_column.Column.ReadOnly; }
            set { _column.Column.ReadOnly = !value; }
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        public GridColumn this[string fieldName]
        {
            get { return Find(c => c.FieldName == fieldName); }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView
    {
        public string Name { get; set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsCustomization
    {
        /// <summary>
        /// AllowSort and ColumnAutoWidth only take effect here when a data source is bound, because
        /// PopulateColumns reads them then; DevExpress applies a changed option at once.
        /// </summary>
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        /// <summary>
        /// Nothing in this stub reads ShowGroupPanel, so no group panel appears either way, unlike
        /// DevExpress, where true shows the panel for grouping by dragged column headers.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
    }

    public class GridView : BaseView, ISupportInitialize
    {
        private GridControl _gridControl;
        private int _focusedRow = -1;

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        public GridControl GridControl
        {
            get { return _gridControl; }
            set
            {
                _gridControl = value;
                value.MainView = this;
                Attach(value.Grid);
            }
        }

        public GridColumn FocusedColumn
        {
            get { return Grid.CurrentCell == null ? null : Columns[Grid.CurrentCell.OwningColumn.DataPropertyName]; }
        }

        protected DataGridView Grid { get { return _gridControl.Grid; } }

        /// <summary>The data row of the focused grid row; none on an empty grid.</summary>
        protected DataRowView FocusedRow { get { return Grid.CurrentRow == null ? null : Grid.CurrentRow.DataBoundItem as DataRowView; } }

        /// <summary>Hooks the view's events to the grid; a subclass adds its own options here.</summary>
        protected virtual void Attach(DataGridView grid)
        {
            grid.CurrentCellChanged += (s, e) =>
            {
                int row = grid.CurrentCell == null ? -1 : grid.CurrentCell.RowIndex;
                if (row == _focusedRow) return;
                var args = new FocusedRowChangedEventArgs(_focusedRow, row);
                _focusedRow = row;
                FocusedRowChanged?.Invoke(this, args);
            };
            grid.CellValidating += (s, e) =>
            {
                if (!grid.IsCurrentCellInEditMode) return;
                var args = new BaseContainerValidateEditorEventArgs(e.FormattedValue);
                ValidatingEditor?.Invoke(this, args);
                if (args.Valid) return;
                e.Cancel = true;
                MessageBox.Show(args.ErrorText, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            };
            // A drop-down cell also takes a typed value, which ValidatingEditor then checks.
            grid.EditingControlShowing += (s, e) =>
            {
                var box = e.Control as ComboBox;
                if (box != null) box.DropDownStyle = ComboBoxStyle.DropDown;
            };
        }

        internal void PopulateColumns()
        {
            Columns.Clear();
            foreach (DataGridViewColumn c in Grid.Columns)
            {
                c.SortMode = OptionsCustomization.AllowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                Columns.Add(new GridColumn(c));
            }
            Grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
        }

        public object GetFocusedRowCellValue(string fieldName)
        {
            return FocusedRow == null ? null : FocusedRow[fieldName];
        }

        public void SetFocusedRowCellValue(string fieldName, object value)
        {
            if (FocusedRow != null) FocusedRow[fieldName] = value;
        }

        public void PostEditor() { Grid.EndEdit(); }
        /// <summary>
        /// This only repaints the DataGridView; DevExpress's RefreshData reloads the view's rows
        /// from its data source.
        /// </summary>
        public void RefreshData() { Grid.Refresh(); }
        public void BestFitColumns() { Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
