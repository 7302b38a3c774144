-- Desktop client (001_UI): what its start, login and main window read.
-- Rights groups are numbered by GroupNo (the identity the client reads and compares).
ALTER TABLE mycaozuoyuangroup ADD COLUMN IF NOT EXISTS GroupNo serial;

-- The three rights groups the default menu rights name, and two operators to log in as
-- (password 123456, stored as the client's MD5 of it).
INSERT INTO mycaozuoyuangroup(GroupNo, GroupName, Remarks)
  SELECT g.n, g.name, g.name FROM (VALUES (1, '管理员组'), (2, '收费员组'), (3, '财务组')) AS g(n, name)
  WHERE NOT EXISTS (SELECT 1 FROM mycaozuoyuangroup x WHERE x.GroupName = g.name);
SELECT setval(pg_get_serial_sequence('mycaozuoyuangroup', 'groupno'), (SELECT max(GroupNo) FROM mycaozuoyuangroup));
INSERT INTO mycaozuoyuan(CardNO, UserNO, UserName, CardType, CardState, Pwd, UserLevel, DeptName)
  SELECT o.c, o.c, o.name, 'Opt', 0, 'E10ADC3949BA59ABBE56E057F20F883E', o.lvl, '' FROM (VALUES ('0001', '管理员', 1), ('0002', '收费员', 2)) AS o(c, name, lvl)
  WHERE NOT EXISTS (SELECT 1 FROM mycaozuoyuan x WHERE x.UserNO = o.c);

-- The start's settings of this PC (read by the client's system-settings query), with the defaults of a new PC.
ALTER TABLE mychechangxitongset ADD COLUMN IF NOT EXISTS CompanyName varchar(100) DEFAULT '', ADD COLUMN IF NOT EXISTS ComPort integer DEFAULT 1,
  ADD COLUMN IF NOT EXISTS CarparkZone integer DEFAULT 0, ADD COLUMN IF NOT EXISTS MJZone integer DEFAULT 0, ADD COLUMN IF NOT EXISTS FXMachine integer DEFAULT 0,
  ADD COLUMN IF NOT EXISTS FXMachineID integer DEFAULT 0, ADD COLUMN IF NOT EXISTS CtrIP varchar(50) DEFAULT '', ADD COLUMN IF NOT EXISTS Language varchar(20) DEFAULT 'Chinese',
  ADD COLUMN IF NOT EXISTS ParkSectorEnable integer DEFAULT 0, ADD COLUMN IF NOT EXISTS DoorSectorEnable integer DEFAULT 0, ADD COLUMN IF NOT EXISTS ComParkPort integer DEFAULT 1,
  ADD COLUMN IF NOT EXISTS ComMode integer DEFAULT 0, ADD COLUMN IF NOT EXISTS SystemModel varchar(10) DEFAULT '', ADD COLUMN IF NOT EXISTS LcdEnables varchar(10) DEFAULT '',
  ADD COLUMN IF NOT EXISTS TraditionReport varchar(10) DEFAULT '', ADD COLUMN IF NOT EXISTS TXXieYi varchar(50) DEFAULT '', ADD COLUMN IF NOT EXISTS DianZiJiaoFei varchar(10) DEFAULT '',
  ADD COLUMN IF NOT EXISTS AppEnable boolean DEFAULT false, ADD COLUMN IF NOT EXISTS CouldPark boolean DEFAULT false, ADD COLUMN IF NOT EXISTS PrivateCouldPark boolean DEFAULT false,
  ADD COLUMN IF NOT EXISTS AutotoCheMointor boolean DEFAULT false;

-- The workstation table whose columns the start checks before it upgrades.
CREATE TABLE IF NOT EXISTS myworkstationset (ID serial PRIMARY KEY);
ALTER TABLE myworkstationset ADD COLUMN IF NOT EXISTS PCName varchar(50), ADD COLUMN IF NOT EXISTS CompanyName varchar(100), ADD COLUMN IF NOT EXISTS ComPort integer,
  ADD COLUMN IF NOT EXISTS CarparkZone integer, ADD COLUMN IF NOT EXISTS MJZone integer, ADD COLUMN IF NOT EXISTS ParkSectorEnable integer,
  ADD COLUMN IF NOT EXISTS DoorSectorEnable integer, ADD COLUMN IF NOT EXISTS MJType integer;
