/*
 * Runs the return-by-label screen against a throwaway SQLite copy of the schema and sample data,
 * with user U01. Each test drives the form the way a user would: it picks the warehouse and
 * supplier, types into the scan boxes and presses keys or buttons, then checks the grid rows and
 * the stored bills. Private controls are reached by reflection through Field. A 50 ms UI timer
 * closes every other visible window with the current _reply, so the message boxes and questions
 * the form raises never block a test. It also records each window's text in _messages, and the
 * tests compare these texts to check which rule fired.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Torvoza.Common;
using Torvoza.Controls;
using Torvoza.Core;
using Torvoza.Eip;
using Xunit;

/// <summary>Drives the screen as Program opens it, on a fresh copy of the sample data, answering its dialogs.</summary>
public class FormTests : IDisposable
{
    /// <summary>
    /// GetTempFileName creates an empty file, and SQLite then builds the database in it; Dispose
    /// deletes it.
    /// </summary>
    private readonly string _db = Path.GetTempFileName();
    private readonly LabelPuReturnByLabelBatchForm _form;
    private readonly Timer _answerer = new Timer { Interval = 50 };
    private readonly List<string> _messages = new List<string>();
    private DialogResult _reply = DialogResult.Yes;

    public FormTests()
    {
        using (var connection = new SqliteConnection("Data Source=" + _db))
        {
            connection.Open();
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            SqlHelper.Command(connection, File.ReadAllText(Path.Combine(dir, "Schema.sql")) + File.ReadAllText(Path.Combine(dir, "SampleData.sql"))).ExecuteNonQuery();
        }
        // The database file and user are set before the form is constructed, so anything the form
        // loads while it is built comes from this copy.
        SqlHelper.DatabaseFile = _db;
        GlobalObject.UserID = "U01";
        _form = new LabelPuReturnByLabelBatchForm();
        _form.Show();
        // A Windows Forms timer ticks on the UI thread, so it still fires while a modal dialog
        // runs its own message loop. Setting DialogResult on that dialog closes it with _reply.
        _answerer.Tick += (s, e) =>
        {
            foreach (var dialog in Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f != _form && f.Visible).ToList())
            {
                // A window with a private msgbox_text field contributes that message text; any
                // other window contributes its title.
                var text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                _messages.Add(text == null ? dialog.Text : (string)text.GetValue(dialog));
                dialog.DialogResult = _reply;
            }
        };
        _answerer.Start();
    }

    public void Dispose()
    {
        // The timer is disposed before the form, so it no longer touches windows that are being
        // torn down.
        _answerer.Dispose();
        _form.Dispose();
        File.Delete(_db);
    }

    private T Field<T>(string name)
    {
        // GetField returns null for an unknown name, so a misspelt field fails here with a
        // NullReferenceException.
        return (T)typeof(LabelPuReturnByLabelBatchForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
    }

    private DataGridView Grid { get { return Field<DevGridControl>("dgGoods").Grid; } }

    /// <summary>The grid's rows as the user sees them: Purchase_ID/LabelNo and quantity.</summary>
    private string[] Rows
    {
        // The new-row placeholder is skipped. An empty LabelNo gives entries such as "PO001/:2",
        // meaning 2 pieces on PO001 without a label.
        get { return Grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["Purchase_ID"].Value + "/" + r.Cells["LabelNo"].Value + ":" + r.Cells["Quantity"].Value).ToArray(); }
    }

    /// <summary>A key pressed in a control, as the window system hands it on.</summary>
    private static void Key(Control control, Keys key)
    {
        // 0x100 is the Windows key-down message, and the key code goes in wParam. Only plain keys
        // without modifiers are meant.
        var message = Message.Create(control.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero);
        var args = new object[] { message };
        // ProcessKeyMessage is protected, so it is invoked by reflection to raise the control's
        // key handling as if the window system had delivered the key. DoEvents then runs whatever
        // that handling posted.
        typeof(Control).GetMethod("ProcessKeyMessage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, args);
        Application.DoEvents();
    }

    private TextBox[] ScanBoxes
    {
        // The order of the TextBoxes matters: Scan writes the code into the first and the quantity
        // into the second.
        get { return Field<GoodsIntegrateInputer>("goodsIntegrateInputer1").barcodeScan1.Controls[0].Controls.OfType<TextBox>().ToArray(); }
    }

    private void Scan(string code, int quantity = 1)
    {
        ScanBoxes[0].Text = code;
        ScanBoxes[1].Text = quantity.ToString();
        Key(ScanBoxes[0], Keys.Enter);
    }

    private void SetHeader(string warehouseNo, string supplyNo)
    {
        Field<SelectControl>("selWarehouse_No").Value = warehouseNo;
        Field<SelectControl>("bteSelectSupply").Value = supplyNo;
    }

    [Fact]
    public void OpensWithTodayThePickersOfTheUserAndAnEmptyGrid()
    {
        Assert.Equal(DateTime.Today, Field<DevExpress.XtraEditors.DateEdit>("deDate").DateTime.Date);
        Assert.Equal(new[] { "W01", "W02" }, Field<SelectControl>("selWarehouse_No").DataSource.AsEnumerable().Select(r => r[0]));
        Assert.Equal(new[] { "S01", "S02" }, Field<SelectControl>("bteSelectSupply").DataSource.AsEnumerable().Select(r => r[0]));
        Assert.Empty(Rows);
        Assert.Equal("供应商编号", Grid.Columns["Supply_No"].HeaderText);
        Assert.False(Grid.Columns["Size_Class"].Visible || Grid.Columns["NoSupply_No"].Visible);
        Assert.Equal(new[] { "Supply_No" }, Grid.Columns.Cast<DataGridViewColumn>().Where(c => !c.ReadOnly).Select(c => c.Name));
    }

    [Fact]
    public void LooseScanIsSpreadOverTheOpenPurchaseOrderLines()
    {
        SetHeader("W01", "S01");
        Scan("6901001", 3);
        Assert.Empty(_messages);
        // Three loose pieces are spread over the open order lines: 2 go to PO001, which fills what
        // it has open, and the remaining 1 goes to PO002. The warehouse picker locks once a row
        // exists.
        Assert.Equal(new[] { "PO001/:2", "PO002/:1" }, Rows);
        Assert.True(Field<SelectControl>("selWarehouse_No").ReadOnly);
    }

    [Fact]
    public void LabelScanAddsOneRowWithTheLabelQuantityInItsSize()
    {
        SetHeader("W01", "S01");
        Key(ScanBoxes[0], Keys.F11);
        Scan("L0001");
        Assert.Empty(_messages);
        Assert.Equal(new[] { "PO001/L0001:2" }, Rows);
        // Label L0001 holds 2 pieces, and they land in size column S3.
        Assert.Equal(2, Grid.Rows[0].Cells["S3"].Value);
        Grid.CurrentCell = Grid.Rows[0].Cells["LabelNo"];
        // Focusing the label row makes the size headers read S, M and L, with S4 left blank.
        Assert.Equal(new[] { "S", "M", "L", "" }, new[] { "S1", "S2", "S3", "S4" }.Select(f => Grid.Columns[f].HeaderText));
        Scan("L0005");
        // After L0005 is scanned, only the second row's S1 cell is painted LightCoral; Color.Empty
        // means no formatting handler set a colour.
        Assert.Equal(new[] { Color.Empty, Color.LightCoral }, new[] { 0, 1 }.Select(row => Formatted(row, "S1").BackColor));
    }

    /// <summary>The style that the grid paints a cell with.</summary>
    private DataGridViewCellStyle Formatted(int row, string field)
    {
        // A fresh style is passed so that any colour in the result was set by the grid's
        // CellFormatting handlers, which OnCellFormatting raises.
        var args = new DataGridViewCellFormattingEventArgs(Grid.Columns[field].Index, row, Grid[field, row].Value, typeof(string), new DataGridViewCellStyle());
        typeof(DataGridView).GetMethod("OnCellFormatting", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Grid, new object[] { args });
        return args.CellStyle;
    }

    [Fact]
    public void F11InTheCodeBoxSwitchesBetweenLabelsAndLooseBarcodes()
    {
        var scan = Field<GoodsIntegrateInputer>("goodsIntegrateInputer1").barcodeScan1;
        Key(ScanBoxes[0], Keys.F11);
        Assert.True(scan.IsLabelScan);
        Key(ScanBoxes[0], Keys.F11);
        Assert.False(scan.IsLabelScan);
    }

    [Fact]
    public void ScansThatTheRulesRefuseAddNoRow()
    {
        Field<SelectControl>("selWarehouse_No").Value = "W01";
        Scan("6901001");
        // Each refused scan shows one message, which the timer records; Last() is the message for
        // the scan just made.
        Assert.Equal("供应商编号不能为空,请检查!", _messages.Last());
        Field<SelectControl>("bteSelectSupply").Value = "S01";
        Scan("6901003");
        Assert.Equal("该货品尺码已停用", _messages.Last());
        Scan("6901001", 7);
        // 7 pieces exceed the open total of 6 for this barcode: 2 on PO001 and 4 on PO002, as the
        // confirm test shows.
        Assert.Equal("超出采购单数,请检查!", _messages.Last());
        Key(ScanBoxes[0], Keys.F11);
        Scan("L0003");
        Assert.Equal("该标签没有采购单,请检查!", _messages.Last());
        Scan("L0004");
        Assert.Equal("该货品标签状态不为'空状态',请检查!", _messages.Last());
        Assert.Empty(Rows);
        Scan("L0001");
        // Label mode is left after L0001 is accepted, so this loose scan is refused because loose
        // and label scans are mixed.
        Key(ScanBoxes[0], Keys.F11);
        Scan("6901001");
        Assert.Equal("标签和散码不能同时操作!", _messages.Last());
        Assert.Equal(new[] { "PO001/L0001:2" }, Rows);
    }

    private void Press(string button)
    {
        Field<Button>(button).PerformClick();
    }

    private bool EditSupplier(int row, string supplyNo)
    {
        Grid.CurrentCell = Grid["Supply_No", row];
        Grid.BeginEdit(false);
        Grid.EditingControl.Text = supplyNo;
        // Marking the cell dirty makes EndEdit validate and commit the typed value. EndEdit
        // returns false when validation cancels the edit.
        Grid.NotifyCurrentCellDirty(true);
        return Grid.EndEdit();
    }

    private static long Count(string sql)
    {
        // SQLite returns COUNT as a 64-bit integer, hence the cast to long.
        return (long)SqlHelper.Query(sql).Rows[0][0];
    }

    [Fact]
    public void ConfirmSavesABillPerSupplierAndClearsTheForm()
    {
        SetHeader("W01", "S01");
        Scan("6901001", 3);
        // Row 1 is the PO002 line; giving it supplier S02 makes the confirm save two bills, one
        // for each supplier.
        EditSupplier(1, "S02");
        Press("btnOK");
        Assert.Equal("成功生成单据PR000001,PR000002", _messages.Single());
        Assert.Empty(Rows);
        Assert.False(Field<SelectControl>("selWarehouse_No").ReadOnly || Field<SelectControl>("bteSelectSupply").ReadOnly || Field<DevExpress.XtraEditors.DateEdit>("deDate").ReadOnly);
        Assert.Equal(2, Count("SELECT COUNT(DISTINCT Supply_No) FROM PuReturn"));
        SetHeader("W01", "S01");
        // After the save, PO001 has 0 open and PO002 has 4 - 1 = 3 open. So 4 pieces are refused,
        // and 3 pieces all go to PO002.
        Scan("6901001", 4);
        Assert.Equal("超出采购单数,请检查!", _messages.Last());
        Scan("6901001", 3);
        Assert.Equal(new[] { "PO002/:3" }, Rows);
    }

    [Fact]
    public void CancelDiscardsTheRowsAddedSinceTheLastConfirm()
    {
        SetHeader("W01", "S01");
        Scan("6901001", 2);
        Scan("6901001");
        Press("btnCancel");
        Assert.Empty(Rows);
        Scan("6901001", 3);
        // The same 2 + 1 split as before the cancel shows that the discarded rows used up no open
        // quantity.
        Assert.Equal(new[] { "PO001/:2", "PO002/:1" }, Rows);
    }

    [Fact]
    public void ASupplierPickedInARowMustExistAndBringsItsAbbreviation()
    {
        SetHeader("W01", "S01");
        Scan("6901001");
        Assert.False(EditSupplier(0, "S99"));
        Assert.Equal("该供应商编号不存在", _messages.Single());
        // CancelEdit drops the refused S99 so that the cell can be edited again.
        Grid.CancelEdit();
        Assert.True(EditSupplier(0, "S02"));
        Assert.Equal(new object[] { "S02", "东方制衣" }, new[] { "Supply_No", "Supply_Abv" }.Select(f => Grid[f, 0].Value));
    }

    [Fact]
    public void ZeroPriceGoodsAreListedAndNoKeepsTheRowsUnsaved()
    {
        SetHeader("W01", "S01");
        Scan("6902001");
        // With the reply set to No, both the list of zero-price goods and the question that
        // follows are answered No.
        _reply = DialogResult.No;
        Press("btnOK");
        Assert.Equal(new[] { "以下货号采购价为零", "是否继续生成采购退货单？" }, _messages);
        Assert.Equal(new[] { "PO001/:1" }, Rows);
        Assert.Equal(0, Count("SELECT COUNT(*) FROM PuReturn"));
        _reply = DialogResult.Yes;
        // With the reply back at Yes, Delete in the grid removes the unsaved row, so the rescan
        // leaves one row, not two.
        Key(Grid, Keys.Delete);
        Scan("6902001");
        Assert.Equal(new[] { "PO001/:1" }, Rows);
    }

    [Fact]
    public void AReturnedLabelIsRefusedWhenScannedAgain()
    {
        SetHeader("W01", "S01");
        Key(ScanBoxes[0], Keys.F11);
        Scan("L0001");
        Press("btnOK");
        SetHeader("W01", "S01");
        // No second F11 is needed here: label mode is still on after the confirm cleared the form.
        Scan("L0001");
        Assert.Equal("该货品标签状态不为'空状态',请检查!", _messages.Last());
        Assert.Empty(Rows);
    }
}
