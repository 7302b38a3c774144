-- Desktop client's management screens (001_UI/src/Screens through 004_BLL/018_SQLDAL): what they read and write
-- beyond 10_client.sql and 40_ui.sql.

-- Card types. CardType is the Chinese name, Reamrks the English one, Identifying the code the records carry
-- (Mth month, Fre free, Tmp temporary, Str stored value; letters A-H as the shift report counts them),
-- iSort the order of the temporary/stored types. Enabled is a bit: the card-type screen reads it as a boolean.
ALTER TABLE mycardtype ADD COLUMN IF NOT EXISTS iSort integer DEFAULT 0;
ALTER TABLE mycardtype ALTER COLUMN Enabled TYPE boolean USING (Enabled IN ('1', 'true', 'True'));
INSERT INTO mycardtype(CardType, Reamrks, Identifying, Enabled, iSort)
  SELECT n || l, e || ' ' || l, c || l, l = 'A', s * 10 + ascii(l) - 64
  FROM (VALUES ('月租车', 'Monthly', 'Mth', 0, 'ABCDEFGH'), ('免费车', 'Free', 'Fre', 1, 'AB'),
               ('临时车', 'Temporary', 'Tmp', 2, 'ABCDEFGH'), ('储值车', 'Stored', 'Str', 3, 'ABCD')) AS k(n, e, c, s, ls),
       regexp_split_to_table(ls, '') AS l
  WHERE NOT EXISTS (SELECT 1 FROM mycardtype x WHERE x.Identifying = c || l)
  ORDER BY s, l;

-- Door-card types (MYFAXINGSSUE.MJCardType holds carid; the client names 1, 2, 3 so).
ALTER TABLE m_cardtype ADD COLUMN IF NOT EXISTS carid varchar(50);
INSERT INTO m_cardtype(carid, carCname, carEname)
  SELECT * FROM (VALUES ('1', '管理卡', 'Management card'), ('2', '用户卡', 'User card'), ('3', '临时卡', 'Temporary card')) AS t(i, c, e)
  WHERE NOT EXISTS (SELECT 1 FROM m_cardtype x WHERE x.carid = t.i);

-- Operators are persons too: the card search joins the issuing operator's row in MYJIBENZILIAO.
INSERT INTO myjibenziliao(UserNO, UserName, DeptName)
  SELECT o.UserNO, o.UserName, o.DeptName FROM mycaozuoyuan o
  WHERE NOT EXISTS (SELECT 1 FROM myjibenziliao j WHERE j.UserNO = o.UserNO);
-- Card type and state belong to cards and operators, not to persons: the deadline report names CardState
-- unqualified, and the operator list (persons joined with MYCAOZUOYUAN) reads the operator's.
ALTER TABLE myjibenziliao DROP COLUMN IF EXISTS CardState, DROP COLUMN IF EXISTS CardType;

-- Card with holder: the multiple-car list reads the holder's ZipCode.
CREATE OR REPLACE VIEW vmyfaxingssue AS
  SELECT f.*, j.UserName, j.DeptName, j.Sex, j.HomeAddress, j.TelNumber, j.MobNumber, j.IDCard, j.ZipCode
  FROM myfaxingssue f LEFT JOIN myjibenziliao j ON j.UserNO = f.UserNO;
CREATE OR REPLACE VIEW rvmyfaxingssue AS SELECT * FROM vmyfaxingssue;
-- A card's CardType is its card-type code (CarCardType): the postpone, download and search screens filter on it.
CREATE OR REPLACE FUNCTION myfaxingssue_cardtype() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN NEW.CardType := NEW.CarCardType; RETURN NEW; END $$;
DROP TRIGGER IF EXISTS myfaxingssue_cardtype ON myfaxingssue;
CREATE TRIGGER myfaxingssue_cardtype BEFORE INSERT OR UPDATE ON myfaxingssue FOR EACH ROW EXECUTE FUNCTION myfaxingssue_cardtype();
UPDATE myfaxingssue SET CardType = CarCardType WHERE CardType IS DISTINCT FROM CarCardType;
CREATE OR REPLACE VIEW vmyfaxingssuetype AS SELECT * FROM myfaxingssue;

-- Exits still in MYCARGOOUTRECORD and those archived to MYRECORDQUERY (reports of dates before the archive date).
CREATE OR REPLACE VIEW vstatistics AS
  SELECT q.CardNO, q.CPH, q.CardType, q.InTime, q.OutTime, q.InGateName, q.OutGateName, q.InOperatorCard, q.OutOperatorCard, q.InOperator,
    q.OutOperator, q.InPic, q.InUser, q.OutPic, q.OutUser, q.ZJPic, q.SFJE, q.Balance, q.YSJE, q.SFTime, q.SFOperator, q.SFOperatorCard,
    q.SFGate, q.OvertimeSymbol, q.OvertimeSFTime, q.OvertimeSFJE, q.CarparkNO, q.BigSmall, q.FreeReason, q.StayTime, q.Temp1, q.Temp2,
    q.Temp3, q.Temp4, q.Temp5, f.UserNO, j.UserName, j.DeptName
  FROM (SELECT CardNO, CPH, CardType, InTime, OutTime, InGateName, OutGateName, InOperatorCard, OutOperatorCard, InOperator, OutOperator, InPic,
          InUser, OutPic, OutUser, ZJPic, SFJE, Balance, YSJE, SFTime, SFOperator, SFOperatorCard, SFGate, OvertimeSymbol, OvertimeSFTime,
          OvertimeSFJE, CarparkNO, BigSmall, FreeReason, StayTime, Temp1, Temp2, Temp3, Temp4, Temp5 FROM mycargooutrecord
        UNION ALL SELECT CardNO, CPH, CardType, InTime, OutTime, InGateName, OutGateName, InOperatorCard, OutOperatorCard, InOperator, OutOperator,
          InPic, InUser, OutPic, OutUser, ZJPic, SFJE, Balance, YSJE, SFTime, SFOperator, SFOperatorCard, SFGate, OvertimeSymbol, OvertimeSFTime,
          OvertimeSFJE, CarparkNO, BigSmall, FreeReason, StayTime, Temp1, Temp2, Temp3, Temp4, Temp5 FROM myrecordquery) q
  LEFT JOIN myfaxingssue f ON f.CardNO = q.CardNO LEFT JOIN myjibenziliao j ON j.UserNO = f.UserNO;

-- Subsystems a card is issued to, from its SubSystem flags (1st character car park, 2nd door, ...).
CREATE OR REPLACE FUNCTION jjczxt(subsystem varchar) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$
  SELECT coalesce(string_agg(n, ',' ORDER BY i), '') FROM unnest(ARRAY['停车场', '门禁', '消费', '考勤', '巡更']) WITH ORDINALITY AS s(n, i)
  WHERE substr(coalesce(subsystem, ''), i::int, 1) = '1' $$;
-- Machines a card is valid on: the numbers (1-based) of the '1' flags; a value that is already a list stays as it is.
CREATE OR REPLACE FUNCTION validno(machines varchar, cardno varchar) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN coalesce(machines, '') ~ '^[01]+$'
    THEN (SELECT coalesce(string_agg(i::text, ',' ORDER BY i), '') FROM unnest(string_to_array(machines, NULL)) WITH ORDINALITY AS m(c, i) WHERE c = '1')
    ELSE coalesce(machines, '') END $$;

-- Voice per card: rows are numbered by Number (the identity the screen deletes by).
ALTER TABLE myvoice ADD COLUMN IF NOT EXISTS Number serial;

-- Columns the client reads: lanes refreshing plate images, cancelled prepaid exits.
ALTER TABLE mygangweikouset ADD COLUMN IF NOT EXISTS RefreshImage integer DEFAULT 0;
ALTER TABLE zh_estcarout ADD COLUMN IF NOT EXISTS isCancel integer DEFAULT 0;

-- A blank string compared with an integer counts as 0, as SQL Server converts '' to int (the card search compares
-- MJCardType, often '', with 1, 2, 3). Same operators as 00_tsql.sql, with that case added.
DO $$ DECLARE o text[]; t text[]; v text := '(CASE WHEN trim($%s) = '''' THEN 0 ELSE $%s::numeric END)'; BEGIN
  FOREACH t SLICE 1 IN ARRAY ARRAY[['i', 'integer'], ['b', 'bigint']] LOOP
    FOREACH o SLICE 1 IN ARRAY ARRAY[['eq','='],['ne','<>'],['lt','<'],['gt','>'],['le','<='],['ge','>=']] LOOP
      EXECUTE format('CREATE OR REPLACE FUNCTION tsql_t%s_%s(text, %s) RETURNS boolean LANGUAGE sql IMMUTABLE AS %L', t[1], o[1], t[2], 'SELECT ' || format(v, 1, 1) || ' ' || o[2] || ' $2');
      EXECUTE format('CREATE OR REPLACE FUNCTION tsql_%st_%s(%s, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS %L', t[1], o[1], t[2], 'SELECT $1 ' || o[2] || ' ' || format(v, 2, 2));
    END LOOP;
  END LOOP;
END $$;
