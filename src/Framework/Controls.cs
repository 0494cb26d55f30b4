/*
 * Base WinForms controls for the client's screens: a form that sees every key first, a grid view
 * with key and cell-formatting behaviour, a code picker and a read-only grid that shows chosen
 * fields. DevGridView attaches handlers to the DataGridView it is given, so Down on the last row
 * can append a row to a DataTable source and Delete can remove the focused row. SelectControl
 * keeps Value, CurrentRow, Display and Text in step through one setter, which both typed input and
 * the list popup feed. BandGridControl shows only the FieldList columns each time its data source
 * changes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Common;

namespace Torvoza.Controls
{
    /// <summary>The base of the client's forms: the form sees every key first.</summary>
    public class Form : System.Windows.Forms.Form
    {
        public Form()
        {
            // With KeyPreview on, the form's key handlers run before those of the focused control.
            KeyPreview = true;
        }
    }

    public class DevGridControl : GridControl { }

    /// <summary>The client's grid view, with its row and display options: Down on the last row appends a row.</summary>
    public class DevGridView : GridView
    {
        public bool AllowAddRow { get; set; }
        public bool AllowDeleteRow { get; set; }
        public bool ShowDeleteMessage { get; set; }
        public bool DisplayZeros { get; set; } = true;
        public bool AllowSetEditColumnColor { get; set; }

        protected override void Attach(DataGridView grid)
        {
            base.Attach(grid);
            grid.KeyDown += (s, e) =>
            {
                var table = grid.DataSource as DataTable;
                // A row is added only when AllowAddRow is set, the source is a DataTable and there
                // is no current row or the current row is the last one. With 3 rows and the cursor
                // on index 2, Down adds a fourth row and moves to it.
                if (e.KeyCode == Keys.Down && AllowAddRow && table != null && (grid.CurrentRow == null || grid.CurrentRow.Index == grid.Rows.Count - 1))
                {
                    table.Rows.Add(table.NewRow());
                    // The new row's cell stays in the current column, or uses the first visible
                    // column when there is no current cell; First throws if no column is visible.
                    grid.CurrentCell = grid[grid.CurrentCell == null ? grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index : grid.CurrentCell.ColumnIndex, grid.Rows.Count - 1];
                    e.Handled = true;
                    return;
                }
                var row = FocusedRow;
                if (e.KeyCode != Keys.Delete || !AllowDeleteRow || row == null) return;
                // The key is marked handled before the confirmation, so it is consumed even when
                // the user answers No.
                e.Handled = true;
                if (!ShowDeleteMessage || MessageBox.Show("确定要删除当前行吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    row.Delete();
            };
            grid.CellFormatting += (s, e) =>
            {
                // Columns that are not read-only are tinted to show which cells can be edited.
                if (AllowSetEditColumnColor && !grid.Columns[e.ColumnIndex].ReadOnly) e.CellStyle.BackColor = Color.LightYellow;
                // Only boxed int zeros are blanked; a zero held as decimal or string still shows.
                if (!DisplayZeros && e.Value is int && (int)e.Value == 0)
                {
                    e.Value = "";
                    e.FormattingApplied = true;
                }
            };
        }
    }

    /// <summary>
    /// A picker: its button or F4 lists the rows of DataSource, a typed code that matches a
    /// ValueMember is taken when the box is left, and the box shows value, separator, display.
    /// </summary>
    public class SelectControl : ButtonEdit
    {
        private string _value = "";

        public DataTable DataSource { get; set; }
        public string ValueMember { get; set; }
        public string DisplayMember { get; set; }
        public string Separator { get; set; }
        public string Display { get; set; }
        public DataRow CurrentRow { get; set; }

        public string Value
        {
            get { return _value; }
            set
            {
                // The lookup compares the string form of ValueMember and takes the first matching
                // row.
                CurrentRow = DataSource == null ? null : DataSource.AsEnumerable().FirstOrDefault(r => ConvertService.ConvertToString(r[ValueMember]) == value);
                // A value not in DataSource clears the value, the display and the text, so an
                // unknown typed code empties the box.
                _value = CurrentRow == null ? "" : value;
                Display = CurrentRow == null ? "" : ConvertService.ConvertToString(CurrentRow[DisplayMember]);
                Text = CurrentRow == null ? "" : _value + Separator + Display;
            }
        }

        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            // The text is parsed only when it differs from what the current Value would show, that
            // is, when the user has typed. The part before the first Separator is the code: with
            // Separator " - ", "W01 - Main" gives "W01".
            if (!ReadOnly && Text != (CurrentRow == null ? "" : _value + Separator + Display))
                Value = Text.Split(new[] { Separator }, StringSplitOptions.None)[0].Trim();
            base.OnValidating(e);
        }

        protected override void OnClickButton(EditorButton button)
        {
            if (DataSource == null) return;
            using (var list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false })
            using (var picker = new System.Windows.Forms.Form { FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual })
            {
                picker.Location = PointToScreen(new Point(0, Height));
                // The popup opens just below the box, at least 220 pixels wide.
                picker.Size = new Size(Math.Max(Width, 220), 200);
                foreach (DataRow row in DataSource.Rows) list.Items.Add(row[ValueMember] + Separator + row[DisplayMember]);
                // List items are added in row order, so a list index equals the DataSource.Rows
                // index; this holds for the selection here and for the read after the dialog.
                if (list.Items.Count > 0) list.SelectedIndex = CurrentRow == null ? 0 : DataSource.Rows.IndexOf(CurrentRow);
                list.DoubleClick += (s, e) => picker.DialogResult = DialogResult.OK;
                list.KeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.Enter) picker.DialogResult = DialogResult.OK;
                    if (e.KeyCode == Keys.Escape) picker.DialogResult = DialogResult.Cancel;
                };
                picker.Controls.Add(list);
                if (picker.ShowDialog(this) == DialogResult.OK && list.SelectedIndex >= 0)
                    Value = ConvertService.ConvertToString(DataSource.Rows[list.SelectedIndex][ValueMember]);
            }
        }
    }

    /// <summary>A read-only grid of the fields in FieldList under the captions of FieldCaptionList.</summary>
    public class BandGridControl : GridControl
    {
        public BandGridControl()
        {
            Grid.ReadOnly = true;
        }

        public string[] FieldList { get; set; }
        public string[] FieldCaptionList { get; set; }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            foreach (DataGridViewColumn column in Grid.Columns)
            {
                // FieldList must be set before the data source is assigned; a null FieldList makes
                // IndexOf throw. Captions are taken from FieldCaptionList at the same index.
                int i = Array.IndexOf(FieldList, column.DataPropertyName);
                column.Visible = i >= 0;
                if (i >= 0) column.HeaderText = FieldCaptionList[i];
            }
            base.OnDataSourceChanged(e);
        }
    }

    public class BandGridForm : Form
    {
        public BandGridControl bandGridControl1 = new BandGridControl { Dock = DockStyle.Fill };

        public BandGridForm()
        {
            ClientSize = new Size(360, 240);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(bandGridControl1);
        }
    }
}
