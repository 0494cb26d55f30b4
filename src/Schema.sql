-- The database of the purchase-return screen (SQLite). Long is the inner length, '' when none.
CREATE TABLE Warehouse (Warehouse_No TEXT PRIMARY KEY, Warehouse_Name TEXT NOT NULL);
CREATE TABLE UserWarehouse (UserID TEXT NOT NULL, Warehouse_No TEXT NOT NULL REFERENCES Warehouse, PRIMARY KEY (UserID, Warehouse_No));
CREATE TABLE Supplier (Supply_No TEXT PRIMARY KEY, Supply_Name TEXT NOT NULL, Supply_Abv TEXT NOT NULL);
CREATE TABLE UserSupplier (UserID TEXT NOT NULL, Supply_No TEXT NOT NULL REFERENCES Supplier, PRIMARY KEY (UserID, Supply_No));
-- Sizes of each class, each with its grid field S1..Sn.
CREATE TABLE Size (Size_Class TEXT NOT NULL, Size TEXT NOT NULL, FieldName TEXT NOT NULL, PRIMARY KEY (Size_Class, Size));
CREATE TABLE Color (ColorID TEXT PRIMARY KEY, Color TEXT NOT NULL);
CREATE TABLE Goods (Goods_No TEXT PRIMARY KEY, Goods_Name TEXT NOT NULL, Size_Class TEXT NOT NULL, PurchasePrice REAL NOT NULL, DpPrice REAL NOT NULL);
CREATE TABLE GoodsBarcode (BarCode TEXT PRIMARY KEY, Goods_No TEXT NOT NULL REFERENCES Goods, ColorID TEXT NOT NULL, Long TEXT NOT NULL DEFAULT '', Size TEXT NOT NULL);
-- Discontinued sizes.
CREATE TABLE GoodsSizeCancel (Goods_No TEXT NOT NULL, ColorID TEXT NOT NULL, Long TEXT NOT NULL DEFAULT '', Size TEXT NOT NULL);
CREATE TABLE Purchase (Purchase_ID TEXT PRIMARY KEY, Supply_No TEXT NOT NULL REFERENCES Supplier, PurchaseDate TEXT NOT NULL);
CREATE TABLE PurchaseDetail (Purchase_ID TEXT NOT NULL REFERENCES Purchase, Goods_No TEXT NOT NULL, ColorID TEXT NOT NULL, Long TEXT NOT NULL DEFAULT '', Size TEXT NOT NULL, Quantity INTEGER NOT NULL);
-- Goods labels; Status '0' is the empty status: not yet used by a bill.
CREATE TABLE GoodsLabel (LabelNo TEXT PRIMARY KEY, Goods_No TEXT NOT NULL, ColorID TEXT NOT NULL, Long TEXT NOT NULL DEFAULT '', Size TEXT NOT NULL,
  Quantity INTEGER NOT NULL, Status TEXT NOT NULL DEFAULT '0', Purchase_ID TEXT REFERENCES Purchase, Item TEXT, Flag TEXT);
-- Purchase-return bills and their lines.
CREATE TABLE PuReturn (PuReturn_ID TEXT PRIMARY KEY, BillDate TEXT NOT NULL, Manual_ID TEXT, Warehouse_No TEXT NOT NULL, Supply_No TEXT, Remark TEXT, UserID TEXT);
CREATE TABLE PuReturnDetail (PuReturn_ID TEXT NOT NULL REFERENCES PuReturn, Purchase_ID TEXT, LabelNo TEXT, Goods_No TEXT NOT NULL, ColorID TEXT NOT NULL,
  Long TEXT NOT NULL, Size TEXT NOT NULL, Quantity INTEGER NOT NULL);
-- Options by warehouse: Ware_BarcodeError/OK ('1' on) with the sound files Ware_BarcodeError/OKFile, Ware_BillScanTextMode ('1' on).
CREATE TABLE WarehouseOption (Warehouse_No TEXT NOT NULL, OptionName TEXT NOT NULL, OptionValue TEXT, PRIMARY KEY (Warehouse_No, OptionName));
