-- Stand-in for the DotNetNuke host's Users table: the columns the module reads, and the stand-in's
-- signed-in user (UserController.StandInUserId).
CREATE TABLE IF NOT EXISTS Users (
    UserID INT NOT NULL PRIMARY KEY,
    DisplayName VARCHAR(128) NOT NULL
);
INSERT IGNORE INTO Users (UserID, DisplayName) VALUES (1, 'Host User');
