-- The query fields a report offers ("window" = the report's form name; WINDOW is a reserved word here).
CREATE TABLE IF NOT EXISTS tblQuery (ID serial PRIMARY KEY);
ALTER TABLE tblQuery ADD COLUMN IF NOT EXISTS "window" varchar(50), ADD COLUMN IF NOT EXISTS SaveName varchar(50), ADD COLUMN IF NOT EXISTS ShowField_CN varchar(50),
  ADD COLUMN IF NOT EXISTS ShowField_EN varchar(50), ADD COLUMN IF NOT EXISTS RealField varchar(50), ADD COLUMN IF NOT EXISTS OP varchar(20),
  ADD COLUMN IF NOT EXISTS SearchValue varchar(100), ADD COLUMN IF NOT EXISTS DataType varchar(10), ADD COLUMN IF NOT EXISTS Selected integer, ADD COLUMN IF NOT EXISTS CurrentShow integer;
INSERT INTO tblQuery ("window", SaveName, ShowField_CN, ShowField_EN, RealField, OP, SearchValue, DataType, Selected, CurrentShow)
  SELECT 'ReportCarCharge', '', v.cn, v.en, v.f, v.op, '', v.t, 0, 0 FROM (VALUES
    ('车牌号码', 'Plate', 'CPH', 'like', 's'), ('卡号', 'Card No.', 'CardNO', '=', 's'), ('卡类', 'Card type', 'CardType', '=', 's'),
    ('入口名称', 'Entrance', 'InGateName', '=', 's'), ('出口名称', 'Exit', 'OutGateName', '=', 's'), ('收费金额', 'Fee', 'SFJE', '>=', 'i'),
    ('收费员', 'Cashier', 'SFOperator', '=', 's'), ('车场', 'Car park', 'BigSmall', '=', 'i')) AS v(cn, en, f, op, t)
  WHERE NOT EXISTS (SELECT 1 FROM tblQuery WHERE "window" = 'ReportCarCharge');
