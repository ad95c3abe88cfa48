CREATE TABLE "Transactions" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Start" DATETIME NOT NULL,
    "End" DATETIME NULL,
    "PayedIn" DECIMAL(18,2) NULL,
    "PayedBack" DECIMAL(18,2) NULL,
    "Status" INT NOT NULL,
    "PayerCardNumber" NVARCHAR NULL,
    "Change" DECIMAL(18,2) NULL,
    "Type" INT NULL
);

CREATE TABLE "MeasurementsSet" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Weight" INT NOT NULL,
    "LicencePlate" NVARCHAR NULL,
    "ProductName" NVARCHAR NULL,
    "BillingName" NVARCHAR NULL,
    "BillingAddress" NVARCHAR NULL,
    "TaxNumber" NVARCHAR NULL,
    "Datetime" DATETIME NOT NULL,
    "Password" NVARCHAR NULL,
    "No" NVARCHAR NULL,
    "LicencePlateRear" NVARCHAR NULL,
    "Transactions_ID" INT NULL REFERENCES "Transactions" ("ID"),
    "Previous_Id" INT NULL REFERENCES "MeasurementsSet" ("Id")
);

CREATE TABLE "CardsSet" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "CardNumber" NVARCHAR NULL,
    "AvailableCredit" INT NOT NULL
);

CREATE TABLE "CardCreditsSet" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "UploadDateTime" DATETIME NOT NULL,
    "Credit" INT NOT NULL,
    "CardsId" INT NOT NULL REFERENCES "CardsSet" ("Id")
);

CREATE TABLE "EmptiesSet" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "cashPieces" NVARCHAR NULL,
    "EmptyDateTime" DATETIME NULL
);

CREATE TABLE "AxesSet" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Name" NVARCHAR NULL,
    "Value" INT NOT NULL,
    "MeasurementsId" INT NOT NULL REFERENCES "MeasurementsSet" ("Id")
);
