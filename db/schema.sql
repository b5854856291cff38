-- The program's database on MariaDB, recreated from scratch on every run of db/setup.sh.
DROP DATABASE IF EXISTS app_webusers;
CREATE DATABASE app_webusers;
CREATE USER IF NOT EXISTS 'gravity'@'localhost' IDENTIFIED BY 'gravity';
CREATE USER IF NOT EXISTS 'gravity'@'127.0.0.1' IDENTIFIED BY 'gravity';
GRANT ALL PRIVILEGES ON app_webusers.* TO 'gravity'@'localhost';
GRANT ALL PRIVILEGES ON app_webusers.* TO 'gravity'@'127.0.0.1';
USE app_webusers;

CREATE TABLE Users (
    userid INT AUTO_INCREMENT PRIMARY KEY,
    username VARCHAR(100),
    dbserver VARCHAR(100),
    dbname VARCHAR(100),
    dbuser VARCHAR(100),
    dbpass VARCHAR(100),
    nots VARCHAR(255),
    email VARCHAR(100),
    CompanyID INT,
    mobile VARCHAR(50),
    pass VARCHAR(100),
    GravityTrials INT NOT NULL DEFAULT 0
);

CREATE TABLE Company (
    CompanyId INT PRIMARY KEY,
    CompanyName VARCHAR(100),
    Gravity BOOLEAN,
    TrafficCount BOOLEAN,
    Trip BOOLEAN,
    QMS BOOLEAN,
    Translate BOOLEAN,
    ConnectionString VARCHAR(255)
);

-- Every user registers with CompanyID 1; its database is this one, which holds OD_Matrix.
INSERT INTO Company VALUES (1, 'Company', TRUE, TRUE, TRUE, TRUE, TRUE,
    'Server=localhost;Database=app_webusers;User Id=gravity;Password=gravity');

CREATE TABLE OD_Matrix (
    Project_ID INT,
    Project_Name VARCHAR(100),
    District_Name VARCHAR(100),
    Origin_Number INT,
    Destination1 DECIMAL(18,3),
    Destination2 DECIMAL(18,3),
    Destination3 DECIMAL(18,3),
    Destination4 DECIMAL(18,3),
    Destination5 DECIMAL(18,3)
);

DELIMITER //

CREATE PROCEDURE spQ_login(IN mobile VARCHAR(50), IN pass VARCHAR(100))
BEGIN
    SELECT * FROM Users WHERE Users.mobile = mobile AND Users.pass = pass;
END//

CREATE PROCEDURE spQ_Company(IN Id INT)
BEGIN
    SELECT * FROM Company WHERE Company.CompanyId = Id;
END//

-- userid 0 inserts a new user, any other updates that user; either way the saved row comes back.
CREATE PROCEDURE spI_Users(IN userid INT, IN username VARCHAR(100), IN dbserver VARCHAR(100),
    IN dbname VARCHAR(100), IN dbuser VARCHAR(100), IN dbpass VARCHAR(100), IN nots VARCHAR(255),
    IN email VARCHAR(100), IN CompanyID INT, IN mobile VARCHAR(50), IN pass VARCHAR(100),
    IN GravityTrials INT)
BEGIN
    DECLARE savedId INT DEFAULT userid;
    IF userid = 0 THEN
        INSERT INTO Users (username, dbserver, dbname, dbuser, dbpass, nots, email, CompanyID,
            mobile, pass, GravityTrials)
        VALUES (username, dbserver, dbname, dbuser, dbpass, nots, email, CompanyID, mobile, pass,
            GravityTrials);
        SET savedId = LAST_INSERT_ID();
    ELSE
        UPDATE Users SET Users.username = username, Users.dbserver = dbserver,
            Users.dbname = dbname, Users.dbuser = dbuser, Users.dbpass = dbpass, Users.nots = nots,
            Users.email = email, Users.CompanyID = CompanyID, Users.mobile = mobile,
            Users.pass = pass, Users.GravityTrials = GravityTrials
        WHERE Users.userid = userid;
    END IF;
    SELECT * FROM Users WHERE Users.userid = savedId;
END//

DELIMITER ;
