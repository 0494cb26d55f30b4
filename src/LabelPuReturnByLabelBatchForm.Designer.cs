namespace Torvoza.Eip
{
    partial class LabelPuReturnByLabelBatchForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dgGoods = new Torvoza.Controls.DevGridControl();
            this.gvGoods = new Torvoza.Controls.DevGridView();
            this.deDate = new DevExpress.XtraEditors.DateEdit();
            this.selWarehouse_No = new Torvoza.Controls.SelectControl();
            this.label1 = new System.Windows.Forms.Label();
            this.txtManual_ID = new DevExpress.XtraEditors.TextEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtRemark = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.goodsIntegrateInputer1 = new Torvoza.Eip.GoodsIntegrateInputer();
            this.label7 = new System.Windows.Forms.Label();
            this.bteSelectSupply = new Torvoza.Controls.SelectControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selWarehouse_No.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtManual_ID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bteSelectSupply.Properties)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 26);
            this.label2.TabIndex = 15;
            this.label2.Text = "退货日期";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 8;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 61F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dgGoods, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.deDate, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.selWarehouse_No, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtManual_ID, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label6, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtRemark, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl5, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.goodsIntegrateInputer1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label7, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.bteSelectSupply, 7, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(683, 339);
            this.tableLayoutPanel1.TabIndex = 19;
            // 
            // dgGoods
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.dgGoods, 8);
            this.dgGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgGoods.Location = new System.Drawing.Point(3, 112);
            this.dgGoods.MainView = this.gvGoods;
            this.dgGoods.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.dgGoods.Name = "dgGoods";
            this.dgGoods.Size = new System.Drawing.Size(677, 227);
            this.dgGoods.TabIndex = 12;
            this.dgGoods.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvGoods});
            this.dgGoods.DataSourceChanged += new System.EventHandler(this.dgGoods_DataSourceChanged);
            // 
            // gvGoods
            // 
            this.gvGoods.AllowAddRow = true;
            this.gvGoods.AllowDeleteRow = true;
            this.gvGoods.AllowSetEditColumnColor = true;
            this.gvGoods.DisplayZeros = false;
            this.gvGoods.GridControl = this.dgGoods;
            this.gvGoods.Name = "gvGoods";
            this.gvGoods.OptionsCustomization.AllowSort = false;
            this.gvGoods.OptionsView.ColumnAutoWidth = false;
            this.gvGoods.OptionsView.ShowGroupPanel = false;
            this.gvGoods.ShowDeleteMessage = true;
            this.gvGoods.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvGoods_FocusedRowChanged);
            this.gvGoods.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gvGoods_ValidatingEditor);
            // 
            // deDate
            // 
            this.deDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deDate.EditValue = null;
            this.deDate.Location = new System.Drawing.Point(64, 3);
            this.deDate.Name = "deDate";
            this.deDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDate.Size = new System.Drawing.Size(89, 20);
            this.deDate.TabIndex = 0;
            // 
            // selWarehouse_No
            // 
            this.selWarehouse_No.CurrentRow = null;
            this.selWarehouse_No.DataSource = null;
            this.selWarehouse_No.Display = "";
            this.selWarehouse_No.DisplayMember = "";
            this.selWarehouse_No.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selWarehouse_No.EditValue = "";
            this.selWarehouse_No.EnterMoveNextControl = true;
            this.selWarehouse_No.Location = new System.Drawing.Point(414, 3);
            this.selWarehouse_No.Name = "selWarehouse_No";
            this.selWarehouse_No.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F4), serializableAppearanceObject1, "", null, null, true)});
            this.selWarehouse_No.Separator = "/";
            this.selWarehouse_No.Size = new System.Drawing.Size(89, 20);
            this.selWarehouse_No.TabIndex = 4;
            this.selWarehouse_No.Value = "";
            this.selWarehouse_No.ValueMember = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(159, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 26);
            this.label1.TabIndex = 15;
            this.label1.Text = "手工单号";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtManual_ID
            // 
            this.txtManual_ID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtManual_ID.Location = new System.Drawing.Point(239, 3);
            this.txtManual_ID.Name = "txtManual_ID";
            this.txtManual_ID.Size = new System.Drawing.Size(89, 20);
            this.txtManual_ID.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(334, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 26);
            this.label6.TabIndex = 15;
            this.label6.Text = "仓库编号";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(3, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 43);
            this.label3.TabIndex = 15;
            this.label3.Text = "备注";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtRemark
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtRemark, 7);
            this.txtRemark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRemark.Location = new System.Drawing.Point(64, 29);
            this.txtRemark.MaximumSize = new System.Drawing.Size(0, 37);
            this.txtRemark.MinimumSize = new System.Drawing.Size(0, 37);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(616, 37);
            this.txtRemark.TabIndex = 5;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.BackColor = System.Drawing.Color.Silver;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.labelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl5.Location = new System.Drawing.Point(3, 69);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelControl5.MaximumSize = new System.Drawing.Size(0, 2);
            this.labelControl5.MinimumSize = new System.Drawing.Size(2000, 2);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(2000, 2);
            this.labelControl5.TabIndex = 11;
            // 
            // goodsIntegrateInputer1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.goodsIntegrateInputer1, 8);
            this.goodsIntegrateInputer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.goodsIntegrateInputer1.Location = new System.Drawing.Point(3, 75);
            this.goodsIntegrateInputer1.Name = "goodsIntegrateInputer1";
            this.goodsIntegrateInputer1.Size = new System.Drawing.Size(677, 31);
            this.goodsIntegrateInputer1.TabIndex = 17;
            this.goodsIntegrateInputer1.UseBoxScan = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Location = new System.Drawing.Point(509, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 26);
            this.label7.TabIndex = 16;
            this.label7.Text = "供应商";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bteSelectSupply
            // 
            this.bteSelectSupply.CurrentRow = null;
            this.bteSelectSupply.DataSource = null;
            this.bteSelectSupply.Display = "";
            this.bteSelectSupply.DisplayMember = "";
            this.bteSelectSupply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bteSelectSupply.EditValue = "";
            this.bteSelectSupply.EnterMoveNextControl = true;
            this.bteSelectSupply.Location = new System.Drawing.Point(589, 3);
            this.bteSelectSupply.Name = "bteSelectSupply";
            this.bteSelectSupply.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F4), serializableAppearanceObject2, "", null, null, true)});
            this.bteSelectSupply.Separator = "/";
            this.bteSelectSupply.Size = new System.Drawing.Size(91, 20);
            this.bteSelectSupply.TabIndex = 3;
            this.bteSelectSupply.Value = "";
            this.bteSelectSupply.ValueMember = "";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(529, 0);
            this.btnOK.Margin = new System.Windows.Forms.Padding(0);
            this.btnOK.MaximumSize = new System.Drawing.Size(77, 35);
            this.btnOK.MinimumSize = new System.Drawing.Size(77, 35);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(77, 35);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确认(&O)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(607, 0);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.MaximumSize = new System.Drawing.Size(76, 35);
            this.btnCancel.MinimumSize = new System.Drawing.Size(76, 35);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 35);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 85.09532F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.90468F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnOK, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 339);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.MaximumSize = new System.Drawing.Size(0, 35);
            this.tableLayoutPanel2.MinimumSize = new System.Drawing.Size(0, 35);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(683, 35);
            this.tableLayoutPanel2.TabIndex = 18;
            // 
            // LabelPuReturnByLabelBatchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 374);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "LabelPuReturnByLabelBatchForm";
            this.Text = "采购退货单(批量)";
            this.Load += new System.EventHandler(this.LabelPuReturnByLabelBatchForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LabelPuReturnByLabelBatchForm_KeyDown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selWarehouse_No.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtManual_ID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bteSelectSupply.Properties)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Torvoza.Controls.DevGridControl dgGoods;
        private Torvoza.Controls.DevGridView gvGoods;
        private DevExpress.XtraEditors.DateEdit deDate;
        private Torvoza.Controls.SelectControl selWarehouse_No;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit txtManual_ID;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.MemoEdit txtRemark;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private GoodsIntegrateInputer goodsIntegrateInputer1;
        private System.Windows.Forms.Label label7;
        private Torvoza.Controls.SelectControl bteSelectSupply;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    }
}
