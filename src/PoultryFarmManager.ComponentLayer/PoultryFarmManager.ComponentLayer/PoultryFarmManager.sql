-- The tables of PoultryFarmManager. Written for SQL Server's names; MariaDB started with
-- --sql-mode=MSSQL --lower-case-table-names=1 stands in for it.
CREATE TABLE IF NOT EXISTS TblUsers (
    Id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    FirstName VARCHAR(50) NOT NULL,
    MiddleName VARCHAR(50) NULL,
    LastName VARCHAR(50) NOT NULL,
    LandlineNumber VARCHAR(20) NULL,
    MobileNumber VARCHAR(20) NULL,
    Address VARCHAR(250) NULL,
    UserType INT NOT NULL
);

CREATE TABLE IF NOT EXISTS TblUserRecord (
    Id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    Date DATETIME NOT NULL,
    TotalWeight DECIMAL(18, 3) NOT NULL,
    Pieces BIGINT NOT NULL,
    Price DECIMAL(18, 2) NOT NULL,
    TotalPrice DECIMAL(18, 2) NOT NULL,
    PreviousBalance DECIMAL(18, 2) NOT NULL,
    Paid DECIMAL(18, 2) NOT NULL,
    TotalBalance DECIMAL(18, 2) NOT NULL,
    Description VARCHAR(500) NULL,
    CONSTRAINT FK_TblUserRecord_TblUsers FOREIGN KEY (UserId) REFERENCES TblUsers (Id)
);

CREATE TABLE IF NOT EXISTS ExpenseCategory (
    Id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(100) NOT NULL,
    CONSTRAINT IX_ExpenseCategory UNIQUE (Name)
);

CREATE TABLE IF NOT EXISTS ExpenseRecord (
    Id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Date DATETIME NOT NULL,
    ExpenseCatId BIGINT NOT NULL,
    Cost DECIMAL(18, 2) NOT NULL,
    Description VARCHAR(500) NULL,
    CONSTRAINT FK_ExpenseRecord_ExpenseCategory FOREIGN KEY (ExpenseCatId) REFERENCES ExpenseCategory (Id)
);
