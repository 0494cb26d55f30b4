using System.Data;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Common;
using Torvoza.Controls;
using Torvoza.Core;

namespace Torvoza.Eip.BusinessControl
{
    public static class BusinessCommon
    {
        public static void ShowMessage(string message, string caption)
        {
            MessageBox.Show(message, caption == "" ? "提示" : caption);
        }

        /// <summary>A warehouse's option value, "" when it has none.</summary>
        public static string GetWarehouseOption(string warehouseNo, string optionName)
        {
            var table = SqlHelper.Query("SELECT OptionValue FROM WarehouseOption WHERE Warehouse_No = @p0 AND OptionName = @p1", warehouseNo, optionName);
            return table.Rows.Count == 0 ? "" : ConvertService.ConvertToString(table.Rows[0][0]);
        }

        /// <summary>Plays the file named by fileOption when option is on for the warehouse, then shows the message.</summary>
        public static void PlaySound(string option, string fileOption, string warehouseNo, string message = null)
        {
            if (GetWarehouseOption(warehouseNo, option) == "1") new SoundPlayer(GetWarehouseOption(warehouseNo, fileOption)).Play();
            if (!string.IsNullOrEmpty(message)) ShowMessage(message, "");
        }

        public static DataTable GetWarehouseList(string userId, bool onlyGranted, object filter)
        {
            return SqlHelper.Query("SELECT w.Warehouse_No, w.Warehouse_Name FROM Warehouse w JOIN UserWarehouse u ON u.Warehouse_No = w.Warehouse_No WHERE u.UserID = @p0 ORDER BY 1", userId);
        }

        public static DataTable GetSupplierList(string userId, bool onlyGranted, object filter)
        {
            return SqlHelper.Query("SELECT s.Supply_No, s.Supply_Name, s.Supply_Abv FROM Supplier s JOIN UserSupplier u ON u.Supply_No = s.Supply_No WHERE u.UserID = @p0 ORDER BY 1", userId);
        }

        public static void InitSelectWarehouse(string userId, bool onlyGranted, object filter, SelectControl control, DataTable warehouses)
        {
            InitSelect(control, warehouses);
        }

        public static void InitSelectSupplier(string userId, bool onlyGranted, object filter, SelectControl control, DataTable suppliers)
        {
            InitSelect(control, suppliers);
        }

        /// <summary>The picker lists the table's rows: the first column is the value, the second the display.</summary>
        private static void InitSelect(SelectControl control, DataTable table)
        {
            control.ValueMember = table.Columns[0].ColumnName;
            control.DisplayMember = table.Columns[1].ColumnName;
            control.DataSource = table;
        }

        /// <summary>The discontinued sizes of a goods, colour and long: one row, 1 in the size field of each.</summary>
        public static DataTable GetGoodsSizeCancelDetailData(string goodsNo, string colorId, string goodsLong, bool all)
        {
            var table = new DataTable();
            table.Columns.Add("Goods_No");
            table.Columns.Add("ColorID");
            table.Columns.Add("Long");
            for (int i = 1; i <= CacheManager.MaxSizeCount; i++) table.Columns.Add("S" + i, typeof(int));
            DataRow detail = null;
            foreach (DataRow size in SqlHelper.Query(@"SELECT z.FieldName FROM GoodsSizeCancel x JOIN Goods g ON g.Goods_No = x.Goods_No
                JOIN Size z ON z.Size_Class = g.Size_Class AND z.Size = x.Size WHERE x.Goods_No = @p0 AND x.ColorID = @p1 AND x.Long = @p2", goodsNo, colorId, goodsLong).Rows)
            {
                if (detail == null) detail = table.Rows.Add(goodsNo, colorId, goodsLong);
                detail[(string)size[0]] = 1;
            }
            return table;
        }

        public static DataRow GetGoodsSizeCancelDetail(string goodsNo, string colorId, string goodsLong)
        {
            var table = GetGoodsSizeCancelDetailData(goodsNo, colorId, goodsLong, false);
            return table.Rows.Count == 0 ? null : table.Rows[0];
        }

        public static bool CheckGoodsSizeCancelBySize(string goodsNo, string colorId, string goodsLong, string size, string sizeClass)
        {
            return SqlHelper.Query("SELECT 1 FROM GoodsSizeCancel WHERE Goods_No = @p0 AND ColorID = @p1 AND Long = @p2 AND Size = @p3", goodsNo, colorId, goodsLong, size).Rows.Count > 0;
        }

        /// <summary>Marks the size cells that the discontinued-size table holds for the row's goods, colour and long.</summary>
        public static void GridViewDrawCellByGoodsSizeCancel(GridView view, DataTable sizeCancel, bool all, object goodsField, object colorField)
        {
            var grid = view.GridControl.Grid;
            grid.CellFormatting += (s, e) =>
            {
                var row = e.RowIndex < 0 ? null : grid.Rows[e.RowIndex].DataBoundItem as DataRowView;
                string field = grid.Columns[e.ColumnIndex].DataPropertyName;
                if (row == null || !field.StartsWith("S") || !sizeCancel.Columns.Contains(field)) return;
                if (sizeCancel.AsEnumerable().Any(c => c["Goods_No"].Equals(row["Goods_No"]) && c["ColorID"].Equals(row["ColorID"]) && c["Long"].Equals(row["Long"]) && ConvertService.ConvertToInt(c[field]) == 1))
                    e.CellStyle.BackColor = Color.LightCoral;
            };
        }

        /// <summary>A filter list for a query: FieldName and Value rows.</summary>
        public static DataSet GetFilterDataSet()
        {
            var ds = new DataSet();
            var table = ds.Tables.Add("Filter");
            table.Columns.Add("FieldName");
            table.Columns.Add("Value");
            return ds;
        }

        public static void AddFilter(string fieldName, string value, DataTable filter)
        {
            filter.Rows.Add(fieldName, value);
        }

        /// <summary>Size fields S1..S(maxSizeCount) take the size names in turn; those past the last size go blank.</summary>
        public static void SetGridViewSizeFieldCaption(GridView view, string[] sizes, int maxSizeCount, bool all)
        {
            for (int i = 1; i <= maxSizeCount; i++)
            {
                var column = view.Columns["S" + i];
                if (column != null) column.Caption = i <= sizes.Length ? sizes[i - 1] : "";
            }
        }

        /// <summary>The line of an exception's text that says what went wrong: its last.</summary>
        public static string GetExceptionMessage(string message)
        {
            return message.Split('\n').Last(l => l.Trim() != "").Trim();
        }
    }

    public static class BusinessControlComm
    {
        /// <summary>Sets the scan from the warehouse's option: on, the scanned code stays in the box.</summary>
        public static void SetBarcodeScanByOption(BarcodeScan scan, string warehouseNo, string optionName)
        {
            scan.KeepText = BusinessCommon.GetWarehouseOption(warehouseNo, optionName) == "1";
        }
    }
}
