using System.Collections.Generic;
using System.Data;
using System.Linq;
using Torvoza.Common;
using Torvoza.Core;

namespace Torvoza.Fgs.Agent
{
    /// <summary>Purchase returns by label, in batch: the open purchase-order lines, labels and return bills.</summary>
    public static class LabelPuReturnByLabelBatch
    {
        /// <summary>The returned label's status: out of the empty status, so it is not returned twice.</summary>
        public const string GoodsLabelStatus_Returned = "2";

        /// <summary>The grid's empty table: the return lines, one quantity field per size.</summary>
        public static DataSet Select()
        {
            var table = new DataTable("PuReturnDetail");
            foreach (var name in "LabelNo,Purchase_ID,Supply_No,Supply_Abv,Goods_No,Goods_Name,ColorID,Color,Long,LabelStatus,Quantity,Size_Class,NoSupply_No".Split(','))
            {
                bool number = name == "LabelStatus" || name == "Quantity";
                table.Columns.Add(name, number ? typeof(int) : typeof(string)).DefaultValue = number ? (object)0 : "";
            }
            for (int i = 1; i <= CacheManager.MaxSizeCount; i++) table.Columns.Add("S" + i, typeof(int));
            return InDataSet(table);
        }

        /// <summary>
        /// What each purchase-order line still holds open for return: its quantity less what return
        /// bills took from it. Each filter present applies; the scanned Quantity drops no line.
        /// </summary>
        public static DataSet GetNotPuReturnData(DataSet filter)
        {
            var value = new Dictionary<string, string>();
            foreach (DataRow row in filter.Tables[0].Rows) value[(string)row["FieldName"]] = (string)row["Value"];
            var names = new[] { "SupplyNo", "BillDate", "BarCode", "Goods_No", "ColorID", "Long", "Size" };
            return InDataSet(SqlHelper.Query(@"SELECT * FROM (SELECT d.Purchase_ID, p.Supply_No, s.Supply_Abv, d.Goods_No, g.Goods_Name, d.ColorID, c.Color,
                d.Long, d.Size, g.Size_Class, z.FieldName, d.Quantity - IFNULL((SELECT SUM(r.Quantity) FROM PuReturnDetail r
                  WHERE r.Purchase_ID = d.Purchase_ID AND r.Goods_No = d.Goods_No AND r.ColorID = d.ColorID AND r.Long = d.Long AND r.Size = d.Size), 0) AS Quantity
              FROM PurchaseDetail d JOIN Purchase p ON p.Purchase_ID = d.Purchase_ID JOIN Supplier s ON s.Supply_No = p.Supply_No
                JOIN Goods g ON g.Goods_No = d.Goods_No LEFT JOIN Color c ON c.ColorID = d.ColorID
                JOIN Size z ON z.Size_Class = g.Size_Class AND z.Size = d.Size
              WHERE (@p0 IS NULL OR p.Supply_No = @p0) AND (@p1 IS NULL OR p.PurchaseDate <= @p1)
                AND (@p2 IS NULL OR EXISTS (SELECT 1 FROM GoodsBarcode b WHERE b.BarCode = @p2 AND b.Goods_No = d.Goods_No
                  AND b.ColorID = d.ColorID AND b.Long = d.Long AND b.Size = d.Size))
                AND (@p3 IS NULL OR d.Goods_No = @p3) AND (@p4 IS NULL OR d.ColorID = @p4) AND (@p5 IS NULL OR d.Long = @p5)
                AND (@p6 IS NULL OR d.Size = @p6)
              ORDER BY p.PurchaseDate, d.Purchase_ID) WHERE Quantity > 0",
                names.Select(n => value.ContainsKey(n) ? (object)value[n] : null).ToArray()));
        }

        /// <summary>A goods label with its goods, size field and the purchase order it came with.</summary>
        public static DataSet SelectGoodsLabelWithPuReturnOrWareArrivalByID(string labelNo)
        {
            return InDataSet(SqlHelper.Query(@"SELECT l.LabelNo, l.Goods_No, g.Goods_Name, l.ColorID, c.Color, l.Long, l.Size, l.Quantity,
                l.Status AS LabelStatus, z.FieldName, g.Size_Class, g.DpPrice, l.Item, l.Flag, IFNULL(p.Supply_No, '') AS Supply_No,
                IFNULL(s.Supply_Abv, '') AS Supply_Abv, IFNULL(l.Purchase_ID, '') AS Purchase_ID
              FROM GoodsLabel l JOIN Goods g ON g.Goods_No = l.Goods_No LEFT JOIN Color c ON c.ColorID = l.ColorID
                JOIN Size z ON z.Size_Class = g.Size_Class AND z.Size = l.Size
                LEFT JOIN Purchase p ON p.Purchase_ID = l.Purchase_ID LEFT JOIN Supplier s ON s.Supply_No = p.Supply_No
              WHERE l.LabelNo = @p0", labelNo));
        }

        /// <summary>The goods of the rows whose purchase price is zero: Goods_No, Price.</summary>
        public static DataSet CheckImportData(DataSet data)
        {
            var goods = data.Tables[0].AsEnumerable().Select(r => (object)r.Field<string>("Goods_No")).Distinct().ToArray();
            return InDataSet(SqlHelper.Query("SELECT Goods_No, PurchasePrice AS Price FROM Goods WHERE PurchasePrice = 0 AND Goods_No IN ("
                + string.Join(",", goods.Select((g, i) => "@p" + i)) + ")", goods));
        }

        private static DataSet InDataSet(DataTable table)
        {
            var ds = new DataSet();
            ds.Tables.Add(table);
            return ds;
        }

        /// <summary>
        /// Writes one purchase-return bill per Supply_No among the rows, with a line for each filled
        /// size field, and takes the returned labels out of the empty status, all in one
        /// transaction. Returns the new bill numbers.
        /// </summary>
        public static string Save(DataSet data, string billDate, string manualId, string warehouseNo, string remark, string userId)
        {
            var billNos = new List<string>();
            var sizeFields = data.Tables[0].Columns.Cast<DataColumn>().Where(c => c.ColumnName.StartsWith("S") && char.IsDigit(c.ColumnName[1])).ToList();
            using (var connection = SqlHelper.Open())
            using (var transaction = connection.BeginTransaction())
            {
                foreach (var bill in data.Tables[0].AsEnumerable().GroupBy(r => r.Field<string>("Supply_No")))
                {
                    string billNo = "PR" + ((long)SqlHelper.Command(connection, "SELECT COUNT(*) + 1 FROM PuReturn").ExecuteScalar()).ToString("D6");
                    SqlHelper.Command(connection, "INSERT INTO PuReturn VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                        billNo, billDate, manualId, warehouseNo, bill.Key, remark, userId).ExecuteNonQuery();
                    foreach (var row in bill)
                    {
                        foreach (var field in sizeFields.Where(f => ConvertService.ConvertToInt(row[f]) != 0))
                        {
                            SqlHelper.Command(connection, "INSERT INTO PuReturnDetail SELECT @p0, @p1, @p2, @p3, @p4, @p5, Size, @p6 FROM Size WHERE Size_Class = @p7 AND FieldName = @p8",
                                billNo, row["Purchase_ID"], row["LabelNo"], row["Goods_No"], row["ColorID"], row["Long"], row[field], row["Size_Class"], field.ColumnName).ExecuteNonQuery();
                        }
                        SqlHelper.Command(connection, "UPDATE GoodsLabel SET Status = @p1 WHERE LabelNo = @p0", row["LabelNo"], GoodsLabelStatus_Returned).ExecuteNonQuery();
                    }
                    billNos.Add(billNo);
                }
                transaction.Commit();
            }
            return string.Join(",", billNos);
        }
    }
}
