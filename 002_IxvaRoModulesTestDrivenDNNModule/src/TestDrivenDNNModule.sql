-- The module's install script, for MariaDB: its table and its five routines. The reads take
-- CreatedByUserName from the host's Users table.
CREATE TABLE IF NOT EXISTS TestDrivenDNNModule (
    ModuleId INT NOT NULL,
    ItemId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Content TEXT NOT NULL,
    CreatedByUser INT NOT NULL,
    CreatedDate DATETIME NOT NULL,
    INDEX (ModuleId)
);

CREATE OR REPLACE PROCEDURE GetTestDrivenDNNModules(IN pModuleId INT)
    SELECT t.ModuleId, t.ItemId, t.Content, t.CreatedByUser, u.DisplayName AS CreatedByUserName, t.CreatedDate
    FROM TestDrivenDNNModule t LEFT JOIN Users u ON u.UserID = t.CreatedByUser
    WHERE t.ModuleId = pModuleId
    ORDER BY t.ItemId;

CREATE OR REPLACE PROCEDURE GetTestDrivenDNNModule(IN pModuleId INT, IN pItemId INT)
    SELECT t.ModuleId, t.ItemId, t.Content, t.CreatedByUser, u.DisplayName AS CreatedByUserName, t.CreatedDate
    FROM TestDrivenDNNModule t LEFT JOIN Users u ON u.UserID = t.CreatedByUser
    WHERE t.ModuleId = pModuleId AND t.ItemId = pItemId;

DELIMITER //
CREATE OR REPLACE PROCEDURE AddTestDrivenDNNModule(IN pModuleId INT, IN pContent TEXT, IN pUserId INT)
BEGIN
    INSERT INTO TestDrivenDNNModule (ModuleId, Content, CreatedByUser, CreatedDate)
    VALUES (pModuleId, pContent, pUserId, NOW());
    SELECT LAST_INSERT_ID();
END//
DELIMITER ;

CREATE OR REPLACE PROCEDURE UpdateTestDrivenDNNModule(IN pModuleId INT, IN pItemId INT, IN pContent TEXT, IN pUserId INT)
    UPDATE TestDrivenDNNModule
    SET Content = pContent, CreatedByUser = pUserId, CreatedDate = NOW()
    WHERE ModuleId = pModuleId AND ItemId = pItemId;

CREATE OR REPLACE PROCEDURE DeleteTestDrivenDNNModule(IN pModuleId INT, IN pItemId INT)
    DELETE FROM TestDrivenDNNModule
    WHERE ModuleId = pModuleId AND ItemId = pItemId;
