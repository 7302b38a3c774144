-- Intercom (011_NetworkIntercomApp): system parameters; the intercom reads the lane name of a caller
-- from SetName 'RobotUserName' + extension.
CREATE TABLE IF NOT EXISTS zh_SystemParameter (
    ID serial PRIMARY KEY,
    SetName varchar(100) NOT NULL,
    SetValue varchar(1000)
);
