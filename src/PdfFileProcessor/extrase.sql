-- Baza de date contabila si tabelul extrase, cu coloanele folosite de WriteToDatabase
CREATE DATABASE IF NOT EXISTS accounting_db;
USE accounting_db;

CREATE TABLE IF NOT EXISTS extrase (
    crt INT NOT NULL PRIMARY KEY,
    crtfact INT,
    data DATE,
    explicatii VARCHAR(1000),
    sumainc DECIMAL(15,2),
    sumapla DECIMAL(15,2)
);
