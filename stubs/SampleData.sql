-- Stand-in for what the rest of the ERP puts in the database: a few rows of each, for user U01.
INSERT INTO Warehouse VALUES ('W01', '总仓'), ('W02', '门店仓'), ('W03', '外仓');
INSERT INTO UserWarehouse VALUES ('U01', 'W01'), ('U01', 'W02');
INSERT INTO Supplier VALUES ('S01', '华南服饰有限公司', '华南服饰'), ('S02', '东方制衣厂', '东方制衣'), ('S03', '北方纺织公司', '北方纺织');
INSERT INTO UserSupplier VALUES ('U01', 'S01'), ('U01', 'S02');
INSERT INTO Size VALUES ('A', 'S', 'S1'), ('A', 'M', 'S2'), ('A', 'L', 'S3'), ('B', '38', 'S1'), ('B', '39', 'S2'), ('B', '40', 'S3'), ('B', '41', 'S4');
INSERT INTO Color VALUES ('01', '黑色'), ('02', '白色');
INSERT INTO Goods VALUES ('G001', 'T恤', 'A', 50, 99), ('G002', '衬衫', 'A', 0, 129), ('G003', '运动鞋', 'B', 120, 299);
INSERT INTO GoodsBarcode VALUES ('6901001', 'G001', '01', '', 'M'), ('6901002', 'G001', '01', '', 'L'), ('6901003', 'G001', '02', '', 'S'),
  ('6902001', 'G002', '01', '', 'M'), ('6903001', 'G003', '01', '', '39');
INSERT INTO GoodsSizeCancel VALUES ('G001', '02', '', 'S');
INSERT INTO Purchase VALUES ('PO001', 'S01', '2026-11-01'), ('PO002', 'S01', '2026-11-15'), ('PO003', 'S02', '2026-11-20');
INSERT INTO PurchaseDetail VALUES ('PO001', 'G001', '01', '', 'M', 2), ('PO001', 'G001', '01', '', 'L', 5), ('PO001', 'G002', '01', '', 'M', 3),
  ('PO002', 'G001', '01', '', 'M', 4), ('PO002', 'G001', '02', '', 'S', 3), ('PO002', 'G001', '02', '', 'M', 2), ('PO003', 'G003', '01', '', '39', 5), ('PO003', 'G001', '01', '', 'M', 2);
INSERT INTO GoodsLabel VALUES ('L0001', 'G001', '01', '', 'L', 2, '0', 'PO001', '1', '0'), ('L0002', 'G003', '01', '', '39', 1, '0', 'PO003', '1', '0'),
  ('L0003', 'G001', '01', '', 'M', 1, '0', NULL, '1', '0'), ('L0004', 'G001', '01', '', 'L', 1, '1', 'PO001', '1', '0'),
  ('L0005', 'G001', '02', '', 'M', 1, '0', 'PO002', '1', '0');
INSERT INTO WarehouseOption VALUES ('W01', 'Ware_BarcodeError', '0'), ('W01', 'Ware_BarcodeErrorFile', ''), ('W01', 'Ware_BarcodeOK', '0'),
  ('W01', 'Ware_BarcodeOKFile', ''), ('W01', 'Ware_BillScanTextMode', '0');
