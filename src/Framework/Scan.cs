using System;
using System.Data;
using System.Windows.Forms;
using Torvoza.Common;
using Torvoza.Core;
using Torvoza.Eip.BusinessControl;

namespace Torvoza.Eip
{
    public static class EipConstant
    {
        /// <summary>The empty status of a goods label: not yet used by any bill.</summary>
        public const string GoodsLabelStatus_NULL = "0";
    }

    /// <summary>A bill screen's goods input: the scan control, switched between goods labels and loose barcodes.</summary>
    public class GoodsIntegrateInputer : UserControl
    {
        public BarcodeScan barcodeScan1 = new BarcodeScan { Dock = DockStyle.Fill };

        public GoodsIntegrateInputer()
        {
            Controls.Add(barcodeScan1);
        }

        /// <summary>Box scanning; this screen scans goods only.</summary>
        public bool UseBoxScan { get; set; }

        public void SwitchInput(KeyEventArgs e)
        {
            barcodeScan1.IsLabelScan = !barcodeScan1.IsLabelScan;
            e.Handled = true;
        }
    }

    /// <summary>
    /// A code box and a quantity box: Enter resolves the code to a goods barcode, or in label mode
    /// to a goods label, fills Row and raises ScanCompleted; ScanBefore may cancel the scan first.
    /// </summary>
    public class BarcodeScan : UserControl
    {
        private readonly Label _mode = new Label { AutoSize = true, Margin = new Padding(3, 6, 3, 0) };
        private readonly TextBox _code = new TextBox { Width = 220 };
        private readonly TextBox _quantity = new TextBox { Width = 50, Text = "1" };
        private bool _isLabelScan;

        public BarcodeScan()
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
            panel.Controls.AddRange(new Control[] { _mode, _code, new Label { Text = "数量", AutoSize = true, Margin = new Padding(3, 6, 3, 0) }, _quantity });
            Controls.Add(panel);
            IsLabelScan = false;
            _code.KeyDown += (s, e) =>
            {
                if (e.KeyCode != Keys.Enter) return;
                e.Handled = true;
                Scan();
            };
        }

        public event EventHandler<CommonCustomerEventArgs> ScanBefore;
        public event EventHandler<EventArgs> ScanCompleted;

        /// <summary>The scanned goods: Goods_No, ColorID, Long, Size, Size_Class, SizeFieldName, BarCode, Quantity.</summary>
        public DataRow Row { get; private set; }
        public string Barcode { get; private set; }
        /// <summary>On, the scanned code stays in the box; off, the box is emptied for the next scan.</summary>
        public bool KeepText { get; set; }

        public bool IsLabelScan
        {
            get { return _isLabelScan; }
            set
            {
                _isLabelScan = value;
                _mode.Text = value ? "标签" : "散码";
            }
        }

        private void Scan()
        {
            var args = new CommonCustomerEventArgs();
            ScanBefore?.Invoke(this, args);
            if (args.Cancel) return;
            Barcode = _code.Text.Trim();
            int quantity;
            if (!int.TryParse(_quantity.Text, out quantity)) quantity = 1;
            var found = SqlHelper.Query("SELECT x.Goods_No, x.ColorID, x.Long, x.Size, g.Size_Class, z.FieldName AS SizeFieldName, "
                + (IsLabelScan ? "'' AS BarCode, x.Quantity FROM GoodsLabel x" : "x.BarCode, @p1 AS Quantity FROM GoodsBarcode x")
                + " JOIN Goods g ON g.Goods_No = x.Goods_No JOIN Size z ON z.Size_Class = g.Size_Class AND z.Size = x.Size WHERE x."
                + (IsLabelScan ? "LabelNo" : "BarCode") + " = @p0", Barcode, quantity);
            if (found.Rows.Count == 0)
            {
                BusinessCommon.ShowMessage(IsLabelScan ? "该标签不存在,请检查!" : "该条码不存在,请检查!", "");
                return;
            }
            Row = found.Rows[0];
            ScanCompleted?.Invoke(this, EventArgs.Empty);
            if (KeepText) _code.SelectAll();
            else _code.Clear();
            _quantity.Text = "1";
        }
    }
}
