/*
 * Builds purchase-return rows from barcode scans and saves them as one return bill. Load binds the
 * grid to the first table of _DsMain, sets up the supplier and warehouse selectors and attaches
 * the scanner events. ScanBefore and ScanCompleted require a warehouse and a supplier.
 * ScanCompleted then queries the open purchase lines for that supplier, date and goods, checks
 * quantity limits and fills _dtCache. It passes a label scan to the DataTable overload of
 * GetGoodsData and a loose item scan to the DataRow overload. The first grid row decides whether
 * the bill holds label rows or loose rows, and the header stays locked from the first added row
 * until a save succeeds and Clear runs.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Torvoza.Fgs.Agent;
using Torvoza.Eip.BusinessControl;
using Regent.Generic;
using Torvoza.Common;
using Torvoza.Core;
using Torvoza.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using RegentLibGeneric;

namespace Torvoza.Eip
{
    public partial class LabelPuReturnByLabelBatchForm : Torvoza.Controls.Form
    {
        #region 字段、属性

        /// <summary>
        /// Open purchase lines still available for return. The first checked scan creates it as a
        /// copy of its query result, and each later scan of a new goods, color, length and size
        /// appends its lines. The loose-scan path adds a CurrentQty column to it.
        /// </summary>
        private DataTable _dtCache = null;
        /// <summary>
        /// Dataset from LabelPuReturnByLabelBatch.Select. Its first table holds the return rows
        /// shown in the grid, and the whole dataset goes to CheckImportData and Save.
        /// </summary>
        private DataSet _DsMain = null;
        /// <summary>
        /// Supplier list behind the grid's Supply_No combo. gvGoods_ValidatingEditor also uses it
        /// to check a chosen code and copy its Supply_Abv.
        /// </summary>
        private DataTable _DtSupply = null;
        /// <summary>
        /// After Load this holds only the columns of the size-cancel query, because Clear removes
        /// its rows. It is handed to GridViewDrawCellByGoodsSizeCancel, and label scans add detail
        /// rows to it.
        /// </summary>
        private DataTable _DtGoodsSizeCancel = null;

        #region 辅助属性

        #endregion
        #endregion

        /// <summary>
        /// Only builds the designer controls; data loading waits for the Load event.
        /// </summary>
        public LabelPuReturnByLabelBatchForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loose-scan path. It spreads the scanned quantity over the cached open lines of the same
        /// goods, color, length and size, taking them in the order _dtCache.Select returns them.
        /// Each line yields one grid row holding the lesser of its open quantity and what remains
        /// of the scan.
        /// </summary>
        private void GetGoodsData(DataRow drScanRow)
        {
            string goods_no = ConvertService.ConvertToString(drScanRow["Goods_No"]).Trim();
            string colorID = ConvertService.ConvertToString(drScanRow["ColorID"]).Trim();
            string goodsLong = ConvertService.ConvertToString(drScanRow["Long"]).Trim();
            string size = ConvertService.ConvertToString(drScanRow["Size"]).Trim();
            // Name of the grid column that holds quantities for the scanned size; the grouping
            // below sums that column.
            string sizeFieldName = ConvertService.ConvertToString(drScanRow["SizeFieldName"]).Trim();
            int qty = ConvertService.ConvertToInt(drScanRow["Quantity"]);
            // A copy taken from the query result has no CurrentQty column, so the first loose scan
            // adds it.
            if (!_dtCache.Columns.Contains("CurrentQty"))
            {
                _dtCache.Columns.Add("CurrentQty", typeof(int));
            }
            // CurrentQty is rebuilt on every scan from the grid rows. For each purchase order it
            // sums the scanned size column over rows of the same goods, color and length, so rows
            // already added count against what is still open. Lines with no grid rows (left after
            // Cancel or a delete) start again from 0.
            foreach (DataRow dr in _dtCache.Rows) dr["CurrentQty"] = 0;
            // The grid's current rows, without deleted ones. The rows this scan adds are loose and
            // go at the end, so the first row, which decides the mode, stays the same.
            DataRow[] gridRows = _DsMain.Tables[0].Select();
            // Example: grid rows for purchase order P1 with 2 and 1 in the scanned size column
            // give one item, P1 with Qty 3.
            var queryCurrentQtyByPIDGoods_NoColorIDLongColumn = from t in gridRows
                                                                where
                                                                    t.Field<string>("Goods_No").Equals(goods_no) &&
                                                                    t.Field<string>("ColorID").Equals(colorID) &&
                                                                    t.Field<string>("Long").Equals(goodsLong)
                                                                group t by new { Purchase_ID = t.Field<string>("Purchase_ID"), Goods_No = t.Field<string>("Goods_No"), ColorID = t.Field<string>("ColorID"), Long = t.Field<string>("Long") } into cur
                                                                select
                                                                      new
                                                                     {
                                                                         Purchase_ID = cur.Key.Purchase_ID,
                                                                         Goods_No = cur.Key.Goods_No,
                                                                         ColorID = cur.Key.ColorID,
                                                                         Long=cur.Key.Long,
                                                                         Qty = cur.Sum(a => ConvertService.ConvertToInt(a[sizeFieldName]))
                                                                     };
            // Size is part of this filter, so only the cache line for the scanned size takes the
            // summed quantity.
            string filter = "Purchase_ID = '{0}' AND Goods_No = '{1}' AND ColorID = '{2}' AND Long = '{3}' AND Size = '{4}'";
            DataRow[] rows;
            foreach (var item in queryCurrentQtyByPIDGoods_NoColorIDLongColumn)
            {
                rows = _dtCache.Select(string.Format(filter, item.Purchase_ID, item.Goods_No, item.ColorID,item.Long, size));
                // A purchase order updates its cache line only when exactly one line matches. With
                // no match or several matches, CurrentQty stays 0.
                if (rows.Length == 1)
                {
                    rows[0]["CurrentQty"] = item.Qty;
                }
            }

            // The same goods, color, length and size across every purchase order, unlike the
            // per-order filter above.
            string filter2 =string.Format("Goods_No = '{0}' AND ColorID = '{1}' AND Long = '{2}' AND Size = '{3}'", goods_no, colorID,goodsLong,size);
            var dataRows = _dtCache.Select(filter2);
            foreach (DataRow dr in dataRows)
            {
                // A line is used only while it still has open quantity and the scan still has
                // quantity left to place.
                if (ConvertService.ConvertToInt(dr["Quantity"]) > ConvertService.ConvertToInt(dr["CurrentQty"]) && qty > 0)
                {
                    if (gridRows.Length > 0)
                    {
                        // A non-empty LabelNo in the first grid row means the bill is in label
                        // mode. The message is shown and the loop stops without adding a row.
                        if (gridRows[0]["LabelNo"].ToString().Trim() != "")
                        {
                            BusinessCommon.ShowMessage("标签和散码不能同时操作!", "");
                            break;
                        }
                    }
                    // Example: Quantity 5 with CurrentQty 3 leaves 2 that can still be returned on
                    // this line.
                    int openQty = ConvertService.ConvertToInt(dr["Quantity"]) - ConvertService.ConvertToInt(dr["CurrentQty"]);
                    if (openQty <= 0) continue;
                    var row = _DsMain.Tables[0].NewRow();
                    // An empty LabelNo marks this as a loose row, and the mode checks in both
                    // overloads rely on that.
                    row["LabelNo"] = "";
                    row["Purchase_ID"] = ConvertService.ConvertToString(dr["Purchase_ID"]);
                    row["Supply_No"] = ConvertService.ConvertToString(dr["Supply_No"]);
                    row["Supply_Abv"] = ConvertService.ConvertToString(dr["Supply_Abv"]);
                    row["Goods_No"] = goods_no;
                    row["Goods_Name"] = ConvertService.ConvertToString(dr["Goods_Name"]);
                    row["ColorID"] = colorID;
                    row["Color"] = ConvertService.ConvertToString(dr["Color"]);
                    row["Long"] = goodsLong;
                    row["LabelStatus"] = 0;
                    // FieldName on the cache line names the size column that receives the
                    // quantity. Quantity and that column always hold the same number.
                    string sFieldName = GenericObject.ConvertToString(dr["FieldName"]);
                    row["Size_Class"] = ConvertService.ConvertToString(dr["Size_Class"]);
                    if (openQty > qty)
                    {
                        row["Quantity"] = qty;
                        row[sFieldName] = qty;
                        _DsMain.Tables[0].Rows.Add(row);
                        qty = 0;
                        break;
                    }
                    else
                    {
                        row["Quantity"] = openQty;
                        row[sFieldName] = openQty;
                        _DsMain.Tables[0].Rows.Add(row);
                        // The remainder goes on to the next matching cache line.
                        qty = qty - openQty;
                    }
                }
            }
        }

        /// <summary>
        /// Label-scan path. It adds one grid row built from the first row of the label data and
        /// records the goods' size-cancel detail if that is not yet held.
        /// </summary>
        private void GetGoodsData(DataTable dtGoodsLabel)
        {
            if (dtGoodsLabel != null && dtGoodsLabel.Rows.Count > 0)
            {
                string goods_no = ConvertService.ConvertToString(dtGoodsLabel.Rows[0]["Goods_No"]).Trim();
                string colorId = ConvertService.ConvertToString(dtGoodsLabel.Rows[0]["ColorID"]).Trim();
                string goodsLong = ConvertService.ConvertToString(dtGoodsLabel.Rows[0]["Long"]).Trim();
                string filter2 = string.Format("Goods_No = '{0}' AND ColorID='{1}' AND Long='{2}'", goods_no, colorId,goodsLong);
                // The detail is fetched only when no row for this goods, color and length exists
                // yet. If the fetch returns null, the next scan asks again.
                var drGoodsSizeCancel = _DtGoodsSizeCancel.GetDataRowByDataTableSelect(filter2);
                if (drGoodsSizeCancel == null)
                {
                    var dr = BusinessCommon.GetGoodsSizeCancelDetail(goods_no, colorId, goodsLong);
                    if (dr != null)
                    {
                        var newRow = _DtGoodsSizeCancel.NewRow();
                        GenericCommon.CopyDataRowByMapping(dr, newRow);
                        _DtGoodsSizeCancel.Rows.Add(newRow);
                    }
                }

                // This is the reverse of the loose-scan check: an empty LabelNo in the first grid
                // row means loose mode, so the label is refused. The size-cancel row above is
                // already stored by then.
                DataRow[] gridRows = _DsMain.Tables[0].Select();
                if (gridRows.Length > 0)
                {
                    if (gridRows[0]["LabelNo"].ToString().Trim() == "")
                    {
                        BusinessCommon.ShowMessage("标签和散码不能同时操作!", "");
                        return;
                    }
                }
                var row = _DsMain.Tables[0].NewRow();
                row["LabelNo"] = ConvertService.ConvertToString(dtGoodsLabel.Rows[0]["LabelNo"]);
                row["Purchase_ID"] = ConvertService.ConvertToString(dtGoodsLabel.Rows[0]["Purchase_ID"]);
                row["Supply_No"] = ConvertService.ConvertToString(dtGoodsLabel.Rows[0]["Supply_No"]);
                row["Supply_Abv"] = ConvertService.ConvertToString(dtGoodsLabel.Rows[0]["Supply_Abv"]);
                row["Goods_No"] = goods_no;
                row["Goods_Name"] = ConvertService.ConvertToString(dtGoodsLabel.Rows[0]["Goods_Name"]);
                row["ColorID"] = colorId;
                row["Color"] = ConvertService.ConvertToString(dtGoodsLabel.Rows[0]["Color"]);
                row["Long"] = goodsLong;
                row["LabelStatus"] = ConvertService.ConvertToString(dtGoodsLabel.Rows[0]["LabelStatus"]);
                string sFieldName = GenericObject.ConvertToString(dtGoodsLabel.Rows[0]["FieldName"]);
                // Quantity is stored as an int, and the size column gets the same value as a
                // string.
                row["Quantity"] = ConvertService.ConvertToInt(dtGoodsLabel.Rows[0]["Quantity"]);
                row[sFieldName] =ConvertService.ConvertToString(dtGoodsLabel.Rows[0]["Quantity"]);
                row["Size_Class"] = ConvertService.ConvertToString(dtGoodsLabel.Rows[0]["Size_Class"]);
                _DsMain.Tables[0].Rows.Add(row);
            }
        }

        #region 事件函数

        // 窗体加载事件
        private void LabelPuReturnByLabelBatchForm_Load(object sender, EventArgs e)
        {
            // The date is both the BillDate filter for open-line queries and the bill date passed
            // to Save as text.
            deDate.DateTime = System.DateTime.Now;

            DataTable dtWarehouse = BusinessCommon.GetWarehouseList(GlobalObject.UserID,true,null);
            BusinessCommon.InitSelectWarehouse(GlobalObject.UserID,true,null, selWarehouse_No, dtWarehouse);
           
            // Binding raises dgGoods_DataSourceChanged, which sets captions and editability on the
            // columns this table supplies.
            _DsMain = LabelPuReturnByLabelBatch.Select();
            dgGoods.DataSource = _DsMain.Tables[0];

            //列表带出供应商
            RepositoryItemComboBox riComboBox = new RepositoryItemComboBox();
            riComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
            _DtSupply = BusinessCommon.GetSupplierList(GlobalObject.UserID,true,null);
            GenericCommon.InitRepositoryItemComboBox(riComboBox, _DtSupply, "");
            gvGoods.Columns["Supply_No"].ColumnEdit = riComboBox;

            // Clear removes the returned rows and keeps the columns, so the table starts empty and
            // only label scans fill it.
            _DtGoodsSizeCancel = BusinessCommon.GetGoodsSizeCancelDetailData("#null#", null, "",false);
            _DtGoodsSizeCancel.Clear();
            BusinessCommon.GridViewDrawCellByGoodsSizeCancel(gvGoods, _DtGoodsSizeCancel,false,null,null);

            // A second supplier list feeds the header selector, which sets the SupplyNo filter for
            // every scan.
            DataTable dtSupplier = BusinessCommon.GetSupplierList(GlobalObject.UserID,true,null);
            BusinessCommon.InitSelectSupplier(GlobalObject.UserID,true,null, bteSelectSupply, dtSupplier);
            // The scanner events are attached last, after _DsMain and the caches they read have
            // been set.
            goodsIntegrateInputer1.barcodeScan1.ScanCompleted += new EventHandler<EventArgs>(barcodeScan1_ScanCompleted);
            goodsIntegrateInputer1.barcodeScan1.ScanBefore += new EventHandler<CommonCustomerEventArgs>(barcodeScan1_ScanBefore);
        }

        /// <summary>
        /// Cancels the scan before it is read when the warehouse or supplier is empty. Otherwise it
        /// sets the scanner mode from the Ware_BillScanTextMode option of the chosen warehouse.
        /// </summary>
        private void barcodeScan1_ScanBefore(object sender, CommonCustomerEventArgs e)
        {
            if (string.IsNullOrEmpty(selWarehouse_No.Value))
            {
                BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", this.selWarehouse_No.Value, LanguageManager.GetLanguage("", "", "仓库编号不能为空，请检查！"));
                e.Cancel = true;
                return;
            }
            if (string.IsNullOrEmpty(bteSelectSupply.Value))
            {
                XtraMessageBox.Show("供应商编号不能为空,请检查!","提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                e.Cancel = true;
                return;
            }

            BusinessControlComm.SetBarcodeScanByOption(goodsIntegrateInputer1.barcodeScan1, this.selWarehouse_No.Value, "Ware_BillScanTextMode");
        }
       
        // 扫描成功产生事件
        private void barcodeScan1_ScanCompleted(object sender, EventArgs e)
        {
            // The checks from ScanBefore repeat here. When they fail, the handler returns before
            // any row is added.
            if (string.IsNullOrEmpty(selWarehouse_No.Value))
            {
                BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", this.selWarehouse_No.Value, LanguageManager.GetLanguage("", "", "仓库编号不能为空，请检查！"));
                return;
            }
            if (string.IsNullOrEmpty(bteSelectSupply.Value))
            {
                XtraMessageBox.Show("供应商编号不能为空,请检查!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The row parsed by the scanner supplies goods, color, length, size, size class,
            // quantity, barcode and SizeFieldName for everything below.
            DataRow row = goodsIntegrateInputer1.barcodeScan1.Row;
            string goods_no = row["Goods_No"].ToString().Trim();
            string colorId = row["ColorID"].ToString().Trim();
            string goodsLong = row["Long"].ToString().Trim();
            string size = row["Size"].ToString().Trim();
            string sizeClass = row["Size_Class"].ToString().Trim();
            // A scan of a cancelled size is refused before any query is made.
            if (BusinessCommon.CheckGoodsSizeCancelBySize(goods_no, colorId, goodsLong, size,sizeClass))
            {
                BusinessCommon.ShowMessage("该货品尺码已停用","");
                return;
            }
            // SupplyNo and BillDate always go into the filter. BarCode is added only for non-label
            // scans, and the other fields only when not empty.
            DataSet dsFilter = BusinessCommon.GetFilterDataSet();
            DataTable dtResult = dsFilter.Tables[0];
            
            if (row != null)
            {
                BusinessCommon.AddFilter("SupplyNo", this.bteSelectSupply.Value, dtResult);
                BusinessCommon.AddFilter("BillDate", this.deDate.DateTime.ToString("yyyy-MM-dd"), dtResult);
                if (!goodsIntegrateInputer1.barcodeScan1.IsLabelScan)
                {
                    if (!string.IsNullOrEmpty(row["BarCode"].ToString()))
                        BusinessCommon.AddFilter("BarCode", row["BarCode"].ToString(), dtResult);
                }
                if (!string.IsNullOrEmpty(row["Goods_No"].ToString()))
                    BusinessCommon.AddFilter("Goods_No", row["Goods_No"].ToString(), dtResult);
                if (!string.IsNullOrEmpty(row["ColorID"].ToString()))
                    BusinessCommon.AddFilter("ColorID", row["ColorID"].ToString(), dtResult);
                if (!string.IsNullOrEmpty(row["Long"].ToString()))
                    BusinessCommon.AddFilter("Long", row["Long"].ToString(), dtResult);
                if (!string.IsNullOrEmpty(row["Size"].ToString()))
                    BusinessCommon.AddFilter("Size", row["Size"].ToString(), dtResult);
                if (!string.IsNullOrEmpty(row["Quantity"].ToString()))
                    BusinessCommon.AddFilter("Quantity", row["Quantity"].ToString(), dtResult);
            }
            
            // No open lines for this supplier, date and goods means nothing can be returned
            // against a purchase order.
            DataTable dtNotPuReturnData = LabelPuReturnByLabelBatch.GetNotPuReturnData(dsFilter).Tables[0];
            if (dtNotPuReturnData.Rows.Count == 0)
            {
                BusinessCommon.ShowMessage("超出采购单数,请检查!", "");
                return;
            }

            // Example: with 10 still open and grid rows already summing 8 in this size column, a
            // scan of 3 gives 11 > 10 and is refused.
            int notPuReturnQty = ConvertService.ConvertToInt(dtNotPuReturnData.Compute("SUM(Quantity)", ""));
            int nowBatchQty = ConvertService.ConvertToInt(_DsMain.Tables[0].Compute("SUM(" + row["SizeFieldName"].ToString() + ")", string.Format("Goods_No='{0}' AND ColorID = '{1}' AND Long='{2}'", row["Goods_No"].ToString(), row["ColorID"].ToString(), row["Long"].ToString())));

            if ((ConvertService.ConvertToInt(row["Quantity"]) + nowBatchQty) > notPuReturnQty)
            {
                BusinessCommon.ShowMessage("超出采购单数,请检查!", "");
                return;
            }

            // _dtCache is created only on the first scan that gets this far, including the first
            // one after Clear.
            if (_dtCache == null)
            {
                _dtCache = dtNotPuReturnData.Copy();
            }

            DataRow[] rowNotPuReturn = dtNotPuReturnData.Select(string.Format("Goods_No = '{0}' AND ColorID = '{1}' AND Long = '{2}' AND Size = '{3}'", row["Goods_No"].ToString(), row["ColorID"].ToString(), row["Long"].ToString(), row["Size"].ToString()));
            DataRow[] rowCache = _dtCache.Select(string.Format("Goods_No = '{0}' AND ColorID = '{1}' AND Long = '{2}' AND Size = '{3}'", row["Goods_No"].ToString(), row["ColorID"].ToString(), row["Long"].ToString(), row["Size"].ToString()));
            // Lines for a goods, color, length and size not yet cached are appended. Lines already
            // cached are not refreshed from this query.
            if (rowCache.Length == 0 && rowNotPuReturn.Length != 0)
            {
                foreach (DataRow dr in rowNotPuReturn)
                {
                    var newRow = _dtCache.NewRow();
                    GenericCommon.CopyDataRowByMapping(dr, newRow);
                    _dtCache.Rows.Add(newRow);
                }
            }
            //查询条件判断
            int rowCount = _DsMain.Tables[0].Rows.Count;
            // The scanned barcode is used as the label number to load the label with its purchase
            // order and supplier.
            if (goodsIntegrateInputer1.barcodeScan1.IsLabelScan)
            {
                string labelNo = goodsIntegrateInputer1.barcodeScan1.Barcode;
                DataSet ds = LabelPuReturnByLabelBatch.SelectGoodsLabelWithPuReturnOrWareArrivalByID(labelNo);
                //判断是否有采购单
                if (ds.Tables[0].Rows[0]["Purchase_ID"].ToString().Trim() == "")
                {
                    BusinessCommon.ShowMessage("该标签没有采购单,请检查!", "");
                    return;
                }

                // This gives a distinct set of the listed columns, and GetGoodsData reads only its
                // first row.
                DataTable dt = ds.Tables[0].DefaultView.ToTable(true,
                        new string[] { "LabelNo", "Goods_No", "Goods_Name", "ColorID", "Color", "Long", "Size", "Quantity", "LabelStatus", "FieldName" ,"Size_Class","DpPrice","Item","Flag","Supply_No","Supply_Abv","Purchase_ID"}); //改成根据标签显示
                // Only a label whose status equals EipConstant.GoodsLabelStatus_NULL may be
                // returned.
                if (!GenericObject.ConvertToString(dt.Rows[0]["LabelStatus"]).Equals(EipConstant.GoodsLabelStatus_NULL))
                {
                    BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", this.selWarehouse_No.Value, LanguageManager.GetLanguage("", "", "该货品标签状态不为'空状态',请检查!"));
                    return;
                }
                GetGoodsData(dt);
            }
            else
            {
                GetGoodsData(row);
            }
            // A scan that GetGoodsData refused, or that no open line absorbed, added no row.
            if (_DsMain.Tables[0].Rows.Count == rowCount) return;
            // The success sound plays only when at least one row was added.
            BusinessCommon.PlaySound("Ware_BarcodeOK", "Ware_BarcodeOKFile", this.selWarehouse_No.Value);

            // Locking these fields keeps every row of the bill under one warehouse, supplier and
            // date until Clear unlocks them.
            GenericCommon.SetButtonEditReadOnly(selWarehouse_No, true);
            GenericCommon.SetButtonEditReadOnly(bteSelectSupply, true);
            deDate.ReadOnly = true;
        }

        // 保存按钮事件
        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty grid saves nothing.
            if (_DsMain.Tables[0].Rows.Count < 1) return;

            // After AcceptChanges, the rows are no longer new. If the save fails, Cancel's
            // RejectChanges no longer removes them. The editor value posted next remains a pending
            // change.
            _DsMain.AcceptChanges();
            gvGoods.PostEditor();
            try
            {
                // CheckImportData returns the goods whose purchase price is zero. They are listed
                // in a modal grid, and answering No stops the save with the grid kept.
                DataSet dsPriceEqualZeroCheck = LabelPuReturnByLabelBatch.CheckImportData(_DsMain);
                if (dsPriceEqualZeroCheck!=null)
                {
                    if (dsPriceEqualZeroCheck.Tables[0].Rows.Count > 0)
                    {
                        var form = new BandGridForm();
                        form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
                        form.TopLevel = true;
                        form.ShowInTaskbar = false;
                        form.Text = "以下货号采购价为零";
                        form.bandGridControl1.FieldList = new string[2] { "Goods_No", "Price" };
                        form.bandGridControl1.FieldCaptionList = new string[2] { "货号", "采购价" };
                        form.bandGridControl1.DataSource = dsPriceEqualZeroCheck.Tables[0];
                        form.ShowDialog();

                        if (MessageBox.Show("是否继续生成采购退货单？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    
                }
                // The header values go with the rows. The returned text is appended to the success
                // message, and then Clear resets the form for a new bill.
                string sMsg = LabelPuReturnByLabelBatch.Save(_DsMain, deDate.Text, txtManual_ID.Text, selWarehouse_No.Value, txtRemark.Text, GlobalObject.UserID);
                BusinessCommon.ShowMessage("成功生成单据" + sMsg,"");
                Clear();
            }
            catch (Exception ex)
            {
                // On any failure the message is shown and the rows and locks are kept, so the save
                // can be tried again.
                ExceptionHelper.ShowMessage(BusinessCommon.GetExceptionMessage(ex.Message), LanguageManager.GetLanguage("", "", "错误"), ex.ToString());
            }
        }

        /// <summary>
        /// Setting _dtCache to null makes the next scan rebuild it from a fresh query. The
        /// warehouse selection is emptied, and it, the supplier and the date are unlocked.
        /// </summary>
        private void Clear()
        {
           _DsMain.Clear();
            if (_dtCache!=null)
            {
                _dtCache.Clear();
            }
            _dtCache = null;
                txtManual_ID.Text = "";
                txtRemark.Text = "";
                selWarehouse_No.Value = "";
                selWarehouse_No.Text = "";
                GenericCommon.SetButtonEditReadOnly(selWarehouse_No, false);
                GenericCommon.SetButtonEditReadOnly(bteSelectSupply, false);
                deDate.ReadOnly = false;
        }

        /// <summary>
        /// Removes rows added and undoes edits made since Load or the last AcceptChanges in
        /// btnOK_Click. Header locks and _dtCache are left as they are. Loose scans rebuild
        /// CurrentQty from the grid, so removed rows free their open quantity.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            _DsMain.RejectChanges();
            gvGoods.RefreshData();
        }

        /// <summary>
        /// Sets captions for the listed columns, hides Size_Class and NoSupply_No, adds a Quantity
        /// sum footer and makes Supply_No the only editable column.
        /// </summary>
        private void dgGoods_DataSourceChanged(object sender, EventArgs e)
        {
            LanguageManager.GridViewSetCaption(gvGoods, "", new string[] { "LabelNo", "Purchase_ID", "Supply_No", "Supply_Abv", "Goods_No", "Goods_Name", "ColorID", "Color", "Long", "LabelStatus", "Quantity" }, new string[] { "标签", "采购单", "供应商编号", "供应商简称", "货号", "货品名称", "颜色编号", "颜色说明", "内长", "标签状态", "数量" });
            gvGoods.Columns["Size_Class"].Visible = false;
            gvGoods.Columns["NoSupply_No"].Visible = false;
            gvGoods.Columns["Quantity"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gvGoods.GridViewBestFitColumns();
            foreach (GridColumn gc in gvGoods.Columns)
            {
                if (gc.FieldName == "Supply_No")
                {
                    gc.OptionsColumn.AllowEdit = true;
                }
                else
                {
                    gc.OptionsColumn.AllowEdit = false;
                }
            }
        }

        /// <summary>
        /// A Supply_No value must exist in _DtSupply. If it does, its Supply_Abv is copied into the
        /// focused row; if not, the edit is rejected with an error text.
        /// </summary>
        private void gvGoods_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            if (gvGoods.FocusedColumn.FieldName == "Supply_No")
            {
                var dr = _DtSupply.Select(string.Format("Supply_No = '{0}'", e.Value));
                if (dr.Length != 0)
                {
                    gvGoods.SetFocusedRowCellValue("Supply_Abv", dr[0]["Supply_Abv"]);
                }
                else
                {
                    e.Valid = false;
                    e.ErrorText = "该供应商编号不存在";
                }
            }
        }

        /// <summary>
        /// Rows can have different size classes, so the size column captions follow the focused
        /// row. A row without a size class leaves the captions unchanged.
        /// </summary>
        private void gvGoods_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (gvGoods.GridControl.DataSource == null) return;
            string sizeClass = ConvertService.ConvertToString(gvGoods.GetFocusedRowCellValue("Size_Class"));
            if (sizeClass == "") return;
            string[] sizes = CacheManager.GetGoodsSizeList(sizeClass);
            BusinessCommon.SetGridViewSizeFieldCaption(gvGoods, sizes, CacheManager.MaxSizeCount, true);
        }
        #endregion

        /// <summary>
        /// F11 is passed to the inputer, which switches its input mode.
        /// </summary>
        private void LabelPuReturnByLabelBatchForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11)
            {
                goodsIntegrateInputer1.SwitchInput(e);
            }
        }
    }
}
