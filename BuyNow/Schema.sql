-- The shop's tables (PostgreSQL).
CREATE TABLE IF NOT EXISTS Customers (
    CustomerID serial PRIMARY KEY,
    PortalID int NOT NULL DEFAULT 0,
    FirstName varchar(100),
    LastName varchar(100),
    CompanyName varchar(200),
    Address1 varchar(200),
    Address2 varchar(200),
    City varchar(100),
    State varchar(100),
    Country varchar(100),
    Zip varchar(20),
    WorkPhone varchar(50),
    HomePhone varchar(50),
    Email varchar(200),
    DNNLogin varchar(200),
    Contact boolean NOT NULL DEFAULT false,
    IPAddress varchar(50),
    UDF varchar(200),
    UDTB1 varchar(200),
    UDTB2 varchar(200),
    UDDate timestamp
);
CREATE TABLE IF NOT EXISTS PaymentHistory (
    PayHistID serial PRIMARY KEY,
    CustomerID int REFERENCES Customers,
    PayType varchar(50),
    Amount numeric(18, 2) NOT NULL DEFAULT 0,
    AcctNo varchar(200),
    ExpRoute varchar(50),
    AuthCode varchar(50),
    Address varchar(200),
    City varchar(100),
    State varchar(100),
    Zip varchar(20),
    Country varchar(100),
    Status varchar(50),
    TransID varchar(100),
    NameOnCard varchar(200)
);
CREATE TABLE IF NOT EXISTS StoreOrders (
    OrderID serial PRIMARY KEY,
    OrderDate timestamp NOT NULL DEFAULT now(),
    Status varchar(50),
    AffiliateId varchar(100),
    ShipFirstName varchar(100),
    ShipState varchar(100),
    ShipCountry varchar(100)
);
CREATE TABLE IF NOT EXISTS Products (
    ProductID serial PRIMARY KEY,
    PortalID int NOT NULL DEFAULT 0,
    CategoryID int NOT NULL DEFAULT 0,
    ModelName varchar(200) NOT NULL DEFAULT '',
    ModelNumber varchar(100) NOT NULL DEFAULT '',
    Manufacturer varchar(100) NOT NULL DEFAULT '',
    SEOURL varchar(200) NOT NULL DEFAULT '',
    ThumbnailImage varchar(200) NOT NULL DEFAULT '',
    UnitCost numeric(18, 2) NOT NULL DEFAULT 0,
    SalePrice numeric(18, 2) NOT NULL DEFAULT 0,
    MemberPrice numeric(18, 2) NOT NULL DEFAULT 0,
    TaxRate float8 NOT NULL DEFAULT 0,
    TaxExempt boolean NOT NULL DEFAULT false,
    PriceClass varchar(50) NOT NULL DEFAULT '',
    QuantityOnHand int NOT NULL DEFAULT 0,
    MinOrderQty int NOT NULL DEFAULT 0,
    MaxOrderQty int NOT NULL DEFAULT 0,
    Weight numeric(18, 2) NOT NULL DEFAULT 0,
    BundleID int NOT NULL DEFAULT 0,
    UsePriPriceWght boolean NOT NULL DEFAULT false,
    Recurring boolean NOT NULL DEFAULT false,
    ExcludeVariantRecur boolean NOT NULL DEFAULT false,
    AddDnnRole varchar(500) NOT NULL DEFAULT '',
    RoleExpireDays varchar(500) NOT NULL DEFAULT '',
    RemoveDnnRole varchar(500) NOT NULL DEFAULT '',
    RequireLogin boolean NOT NULL DEFAULT false,
    ShipCodes varchar(200) NOT NULL DEFAULT '',
    ShipText varchar(200) NOT NULL DEFAULT '',
    ShipCost numeric(18, 2) NOT NULL DEFAULT 0,
    Featured boolean NOT NULL DEFAULT false,
    NewRelease boolean NOT NULL DEFAULT false,
    CreatedDate timestamp NOT NULL DEFAULT now()
);
CREATE TABLE IF NOT EXISTS StoreOrderDetails (
    OrderDetailID serial PRIMARY KEY,
    OrderID int NOT NULL REFERENCES StoreOrders,
    PortalID int NOT NULL DEFAULT 0,
    ProductID int,
    Quantity numeric(18, 2) NOT NULL DEFAULT 1,
    ProductName varchar(500),
    ProductSKU varchar(100)
);
-- Categories of a catalogue (the BuyNow module placement TabModuleID); ParentID 0 for a root.
CREATE TABLE IF NOT EXISTS Categories (
    CategoryID serial PRIMARY KEY,
    PortalID int NOT NULL DEFAULT 0,
    TabModuleID int NOT NULL,
    ParentID int NOT NULL DEFAULT 0,
    CategoryName varchar(200) NOT NULL,
    CatSEOURL varchar(200)
);
-- A category with rows here shows only to users holding one of these roles.
CREATE TABLE IF NOT EXISTS CategoryRoles (
    CategoryID int NOT NULL REFERENCES Categories,
    RoleID int NOT NULL,
    PRIMARY KEY (CategoryID, RoleID)
);
CREATE TABLE IF NOT EXISTS Manufacturers (
    ManufacturerID serial PRIMARY KEY,
    PortalID int NOT NULL DEFAULT 0,
    ManufacturerName varchar(100) NOT NULL
);
CREATE TABLE IF NOT EXISTS RelatedProducts (
    ProductID int NOT NULL REFERENCES Products,
    RelatedProductID int NOT NULL REFERENCES Products,
    PRIMARY KEY (ProductID, RelatedProductID)
);
-- The products of a bundle (Products.BundleID), with their price and weight in it.
CREATE TABLE IF NOT EXISTS BundleDetails (
    BundleID int NOT NULL,
    ProductID int NOT NULL REFERENCES Products,
    UnitCost numeric(18, 2) NOT NULL DEFAULT 0,
    Weight numeric(18, 2) NOT NULL DEFAULT 0,
    PRIMARY KEY (BundleID, ProductID)
);
-- A product's option groups (e.g. Size) and their options (e.g. L).
CREATE TABLE IF NOT EXISTS VariantGroups (
    VariantGroupID serial PRIMARY KEY,
    ProductID int NOT NULL REFERENCES Products,
    VariantGroup varchar(100) NOT NULL,
    SortOrder int NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS Variants (
    VariantID serial PRIMARY KEY,
    VariantGroupID int NOT NULL REFERENCES VariantGroups,
    VariantName varchar(100) NOT NULL,
    SortOrder int NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS ProductReviews (
    ReviewID serial PRIMARY KEY,
    ProductID int NOT NULL REFERENCES Products,
    Rate int NOT NULL
);
-- Carts kept between visits, by the shopper's cart cookie: the cart table as XML.
CREATE TABLE IF NOT EXISTS Carts (
    CartID varchar(50) PRIMARY KEY,
    Items text NOT NULL,
    Expires timestamp NOT NULL
);
-- The values of a product for the Search module's two admin-defined lists.
CREATE TABLE IF NOT EXISTS SearchModuleKeys (
    ProductID int PRIMARY KEY REFERENCES Products,
    SearchModuleDD1 varchar(200) NOT NULL DEFAULT '',
    SearchModuleDD2 varchar(200) NOT NULL DEFAULT ''
);
