-- Middleware (014_ParkingData, 012_ParkingBll): the upload queues zh_* the client fills and the middleware
-- sends to the cloud (synflag 0 waiting, 1 sent, 2 failed), the middleware's own tables, the columns it adds
-- to client tables, the fee and lookup procedures it calls, and the park settings a start needs.
CREATE TABLE IF NOT EXISTS zh_SystemParameter (ID serial PRIMARY KEY);
ALTER TABLE zh_SystemParameter ADD COLUMN IF NOT EXISTS SetName varchar(255), ADD COLUMN IF NOT EXISTS SetValue varchar(255);
ALTER TABLE MYGANGWEIKOUSET ADD COLUMN IF NOT EXISTS UpChannelChannelMachineIp varchar(255);
CREATE TABLE IF NOT EXISTS EtcTransaction (ID serial PRIMARY KEY);
ALTER TABLE EtcTransaction ADD COLUMN IF NOT EXISTS EtcTransID varchar(255), ADD COLUMN IF NOT EXISTS EtcType integer, ADD COLUMN IF NOT EXISTS TransTime timestamp, ADD COLUMN IF NOT EXISTS TransAmount numeric(18,2), ADD COLUMN IF NOT EXISTS OriginalData text, ADD COLUMN IF NOT EXISTS OriginalCardData text, ADD COLUMN IF NOT EXISTS IsUploaded boolean, ADD COLUMN IF NOT EXISTS tmp1 varchar(255), ADD COLUMN IF NOT EXISTS tmp2 varchar(255), ADD COLUMN IF NOT EXISTS tmp3 varchar(255), ADD COLUMN IF NOT EXISTS InTime timestamp, ADD COLUMN IF NOT EXISTS OutTime timestamp, ADD COLUMN IF NOT EXISTS InLaneId varchar(255), ADD COLUMN IF NOT EXISTS OutLaneId varchar(255);
CREATE TABLE IF NOT EXISTS MyScanCodePay (ID serial PRIMARY KEY);
ALTER TABLE MyScanCodePay ADD COLUMN IF NOT EXISTS SMPayment boolean, ADD COLUMN IF NOT EXISTS WXAppID varchar(255), ADD COLUMN IF NOT EXISTS WXMCHID varchar(255), ADD COLUMN IF NOT EXISTS WXKEY text, ADD COLUMN IF NOT EXISTS ZFBAppID varchar(255), ADD COLUMN IF NOT EXISTS ZFBPID varchar(255), ADD COLUMN IF NOT EXISTS StrTemp1 varchar(255), ADD COLUMN IF NOT EXISTS StrTemp2 varchar(255), ADD COLUMN IF NOT EXISTS StrTemp3 varchar(255), ADD COLUMN IF NOT EXISTS StrTemp4 varchar(255), ADD COLUMN IF NOT EXISTS StrTemp5 varchar(255);
CREATE TABLE IF NOT EXISTS zh_Advert (ID serial PRIMARY KEY);
ALTER TABLE zh_Advert ADD COLUMN IF NOT EXISTS CtrlNo integer, ADD COLUMN IF NOT EXISTS advertStatus boolean, ADD COLUMN IF NOT EXISTS advertType integer, ADD COLUMN IF NOT EXISTS stringContent text, ADD COLUMN IF NOT EXISTS audioUrl varchar(255), ADD COLUMN IF NOT EXISTS imageUrl varchar(255), ADD COLUMN IF NOT EXISTS videoUrl varchar(255), ADD COLUMN IF NOT EXISTS startTime timestamp, ADD COLUMN IF NOT EXISTS endTime timestamp, ADD COLUMN IF NOT EXISTS isLoaded boolean, ADD COLUMN IF NOT EXISTS imagePath varchar(255), ADD COLUMN IF NOT EXISTS videoPath varchar(255), ADD COLUMN IF NOT EXISTS audioPath varchar(255);
CREATE TABLE IF NOT EXISTS zh_EnterCar (ID serial PRIMARY KEY);
ALTER TABLE zh_EnterCar ADD COLUMN IF NOT EXISTS imgflag integer, ADD COLUMN IF NOT EXISTS orderNo varchar(255), ADD COLUMN IF NOT EXISTS lockstuat integer, ADD COLUMN IF NOT EXISTS carNo varchar(255), ADD COLUMN IF NOT EXISTS enterTime timestamp, ADD COLUMN IF NOT EXISTS carType varchar(255), ADD COLUMN IF NOT EXISTS gateName varchar(255), ADD COLUMN IF NOT EXISTS operatorName varchar(255), ADD COLUMN IF NOT EXISTS reserveOrderNo varchar(255), ADD COLUMN IF NOT EXISTS imgpath varchar(255), ADD COLUMN IF NOT EXISTS walletTotalMoney numeric(18,2), ADD COLUMN IF NOT EXISTS synflag integer, ADD COLUMN IF NOT EXISTS imgUrl varchar(255), ADD COLUMN IF NOT EXISTS imgUrlFlag integer, ADD COLUMN IF NOT EXISTS CMBNoSenseStatus integer, ADD COLUMN IF NOT EXISTS AxisUpload varchar(255), ADD COLUMN IF NOT EXISTS CMBIsUpload integer, ADD COLUMN IF NOT EXISTS InOperatorCard varchar(255), ADD COLUMN IF NOT EXISTS SuTongUploaded boolean, ADD COLUMN IF NOT EXISTS couponType varchar(255), ADD COLUMN IF NOT EXISTS couponValue numeric(18,2), ADD COLUMN IF NOT EXISTS invalidTime timestamp, ADD COLUMN IF NOT EXISTS merchantId varchar(255), ADD COLUMN IF NOT EXISTS merchantName varchar(255), ADD COLUMN IF NOT EXISTS couponStatus integer, ADD COLUMN IF NOT EXISTS alterTime timestamp, ADD COLUMN IF NOT EXISTS couponId varchar(255);
CREATE TABLE IF NOT EXISTS zh_OutCar (ID serial PRIMARY KEY);
ALTER TABLE zh_OutCar ADD COLUMN IF NOT EXISTS imgflag integer, ADD COLUMN IF NOT EXISTS orderNo varchar(255), ADD COLUMN IF NOT EXISTS carNo varchar(255), ADD COLUMN IF NOT EXISTS carType varchar(255), ADD COLUMN IF NOT EXISTS outTime timestamp, ADD COLUMN IF NOT EXISTS gateName varchar(255), ADD COLUMN IF NOT EXISTS operatorName varchar(255), ADD COLUMN IF NOT EXISTS totalAmount numeric(18,2), ADD COLUMN IF NOT EXISTS couponMoney numeric(18,2), ADD COLUMN IF NOT EXISTS walletPayMoney numeric(18,2), ADD COLUMN IF NOT EXISTS ycflag integer, ADD COLUMN IF NOT EXISTS synflag integer, ADD COLUMN IF NOT EXISTS CMBIsUpload integer, ADD COLUMN IF NOT EXISTS enterTime timestamp, ADD COLUMN IF NOT EXISTS imgUrl varchar(255), ADD COLUMN IF NOT EXISTS payOrderNo varchar(255), ADD COLUMN IF NOT EXISTS imgUrlFlag integer, ADD COLUMN IF NOT EXISTS imgpath varchar(255), ADD COLUMN IF NOT EXISTS couponId varchar(255), ADD COLUMN IF NOT EXISTS freeReason varchar(255), ADD COLUMN IF NOT EXISTS AxisUpload varchar(255), ADD COLUMN IF NOT EXISTS SuTongUploaded boolean;
CREATE TABLE IF NOT EXISTS zh_PayOrder (ID serial PRIMARY KEY);
ALTER TABLE zh_PayOrder ADD COLUMN IF NOT EXISTS payOrderNo varchar(255), ADD COLUMN IF NOT EXISTS orderNo varchar(255), ADD COLUMN IF NOT EXISTS carNo varchar(255), ADD COLUMN IF NOT EXISTS carType varchar(255), ADD COLUMN IF NOT EXISTS payTime timestamp, ADD COLUMN IF NOT EXISTS payMoney numeric(18,2), ADD COLUMN IF NOT EXISTS enterTime timestamp, ADD COLUMN IF NOT EXISTS synflag integer, ADD COLUMN IF NOT EXISTS payType integer, ADD COLUMN IF NOT EXISTS couponId varchar(255), ADD COLUMN IF NOT EXISTS couponMoney varchar(50), ADD COLUMN IF NOT EXISTS payedMoney numeric(18,2), ADD COLUMN IF NOT EXISTS outTime timestamp, ADD COLUMN IF NOT EXISTS couponStatus integer, ADD COLUMN IF NOT EXISTS CPH varchar(255), ADD COLUMN IF NOT EXISTS Sign varchar(255);
ALTER TABLE MYCARGOOUTRECORD ADD COLUMN IF NOT EXISTS BanknotePaymentAmount numeric(18,2), ADD COLUMN IF NOT EXISTS RedEnvelopeChangeAmount numeric(18,2), ADD COLUMN IF NOT EXISTS EtcTransID varchar(255);
CREATE TABLE IF NOT EXISTS TemporaryPaymentRecord (ID serial PRIMARY KEY);
ALTER TABLE TemporaryPaymentRecord ADD COLUMN IF NOT EXISTS CarNo varchar(255), ADD COLUMN IF NOT EXISTS CarType varchar(255), ADD COLUMN IF NOT EXISTS OrderNo varchar(255), ADD COLUMN IF NOT EXISTS PayOrderNo varchar(255), ADD COLUMN IF NOT EXISTS PayTime timestamp, ADD COLUMN IF NOT EXISTS PayType integer, ADD COLUMN IF NOT EXISTS ChargeMoney numeric(18,2), ADD COLUMN IF NOT EXISTS RecvMoney numeric(18,2), ADD COLUMN IF NOT EXISTS DiscountId varchar(255), ADD COLUMN IF NOT EXISTS DiscountMoney numeric(18,2), ADD COLUMN IF NOT EXISTS DiscountDetails text, ADD COLUMN IF NOT EXISTS AlterTime timestamp, ADD COLUMN IF NOT EXISTS PayScene integer;
CREATE TABLE IF NOT EXISTS TempPayOrderRecord (ID serial PRIMARY KEY);
ALTER TABLE TempPayOrderRecord ADD COLUMN IF NOT EXISTS PayOrderNo varchar(255), ADD COLUMN IF NOT EXISTS AlterTime timestamp, ADD COLUMN IF NOT EXISTS synflag integer;
CREATE TABLE IF NOT EXISTS zh_Coupon (ID serial PRIMARY KEY);
ALTER TABLE zh_Coupon ADD COLUMN IF NOT EXISTS couponStatus integer, ADD COLUMN IF NOT EXISTS couponId varchar(255), ADD COLUMN IF NOT EXISTS payOrderNo varchar(255), ADD COLUMN IF NOT EXISTS outTime timestamp, ADD COLUMN IF NOT EXISTS orderNo varchar(255), ADD COLUMN IF NOT EXISTS CPH varchar(255), ADD COLUMN IF NOT EXISTS SFTime timestamp, ADD COLUMN IF NOT EXISTS SFJE numeric(18,2), ADD COLUMN IF NOT EXISTS IsNormalEndOrder integer, ADD COLUMN IF NOT EXISTS carNo varchar(255), ADD COLUMN IF NOT EXISTS couponType varchar(255), ADD COLUMN IF NOT EXISTS couponValue numeric(18,2), ADD COLUMN IF NOT EXISTS invalidTime timestamp, ADD COLUMN IF NOT EXISTS merchantId varchar(255), ADD COLUMN IF NOT EXISTS merchantName varchar(255), ADD COLUMN IF NOT EXISTS alterTime timestamp;
ALTER TABLE MyFreeCPH ADD COLUMN IF NOT EXISTS PayOrderNo varchar(255);
CREATE TABLE IF NOT EXISTS zh_Announcement (ID serial PRIMARY KEY);
ALTER TABLE zh_Announcement ADD COLUMN IF NOT EXISTS Announcement_ID integer, ADD COLUMN IF NOT EXISTS StartTime timestamp, ADD COLUMN IF NOT EXISTS EndTime timestamp, ADD COLUMN IF NOT EXISTS RollingWords text, ADD COLUMN IF NOT EXISTS RollingWays integer, ADD COLUMN IF NOT EXISTS RollingWordsFontColor text, ADD COLUMN IF NOT EXISTS RollingWordsFontSize integer, ADD COLUMN IF NOT EXISTS RollingWordsFontStyle text, ADD COLUMN IF NOT EXISTS RollingWordsFontBold text, ADD COLUMN IF NOT EXISTS RollingSpeed integer, ADD COLUMN IF NOT EXISTS State integer, ADD COLUMN IF NOT EXISTS AlterTime timestamp;
CREATE TABLE IF NOT EXISTS zh_EstCarOut (ID serial PRIMARY KEY);
ALTER TABLE zh_EstCarOut ADD COLUMN IF NOT EXISTS orderNo varchar(255), ADD COLUMN IF NOT EXISTS carNo varchar(255), ADD COLUMN IF NOT EXISTS carType varchar(255), ADD COLUMN IF NOT EXISTS outTime timestamp, ADD COLUMN IF NOT EXISTS gateName varchar(255), ADD COLUMN IF NOT EXISTS ctlNo integer, ADD COLUMN IF NOT EXISTS imgpath varchar(255), ADD COLUMN IF NOT EXISTS synflag integer, ADD COLUMN IF NOT EXISTS isUnlicensedVehicle integer, ADD COLUMN IF NOT EXISTS modifyTime timestamp, ADD COLUMN IF NOT EXISTS OpenGateState integer, ADD COLUMN IF NOT EXISTS IP varchar(255), ADD COLUMN IF NOT EXISTS imgflag integer, ADD COLUMN IF NOT EXISTS imgUrl varchar(255), ADD COLUMN IF NOT EXISTS chargeMoney numeric(18,2), ADD COLUMN IF NOT EXISTS couponKey text, ADD COLUMN IF NOT EXISTS couponMoney numeric(18,2), ADD COLUMN IF NOT EXISTS couponDetails text, ADD COLUMN IF NOT EXISTS freeReason varchar(255);
CREATE TABLE IF NOT EXISTS zh_MiddlewareUpgradeInfo (ID serial PRIMARY KEY);
ALTER TABLE zh_MiddlewareUpgradeInfo ADD COLUMN IF NOT EXISTS CurrentVersion varchar(255), ADD COLUMN IF NOT EXISTS CurrentSubVersion varchar(255), ADD COLUMN IF NOT EXISTS UpgradeVersion varchar(255), ADD COLUMN IF NOT EXISTS UpgradeSubVersion varchar(255), ADD COLUMN IF NOT EXISTS UpgradeFileDownUrl varchar(255), ADD COLUMN IF NOT EXISTS DownTime timestamp, ADD COLUMN IF NOT EXISTS UpgradeStatus integer, ADD COLUMN IF NOT EXISTS UpgradeCompleteTime timestamp, ADD COLUMN IF NOT EXISTS Synflag integer, ADD COLUMN IF NOT EXISTS UpgradeType integer, ADD COLUMN IF NOT EXISTS UpgradeFileExists integer, ADD COLUMN IF NOT EXISTS ReleaseDate timestamp, ADD COLUMN IF NOT EXISTS ClientType integer, ADD COLUMN IF NOT EXISTS VersionNO integer, ADD COLUMN IF NOT EXISTS FilePath varchar(255), ADD COLUMN IF NOT EXISTS Version varchar(255), ADD COLUMN IF NOT EXISTS Memo text, ADD COLUMN IF NOT EXISTS UpkFile varchar(255), ADD COLUMN IF NOT EXISTS FileFullPath varchar(255);
CREATE TABLE IF NOT EXISTS zh_WorkHandover (ID serial PRIMARY KEY);
ALTER TABLE zh_WorkHandover ADD COLUMN IF NOT EXISTS synflag integer, ADD COLUMN IF NOT EXISTS WorkHandover_ID integer, ADD COLUMN IF NOT EXISTS Parking_Key text, ADD COLUMN IF NOT EXISTS GoPersonName varchar(255), ADD COLUMN IF NOT EXISTS ToPersonName varchar(255), ADD COLUMN IF NOT EXISTS WorkStartTime timestamp, ADD COLUMN IF NOT EXISTS WorkEndTime timestamp, ADD COLUMN IF NOT EXISTS PayableMoney numeric(18,2), ADD COLUMN IF NOT EXISTS ReceivedMoney numeric(18,2), ADD COLUMN IF NOT EXISTS InAllCount integer, ADD COLUMN IF NOT EXISTS OutAllCount integer, ADD COLUMN IF NOT EXISTS InTempCarCount integer, ADD COLUMN IF NOT EXISTS OutTempCarCount integer, ADD COLUMN IF NOT EXISTS StoreCarDeductMoney numeric(18,2), ADD COLUMN IF NOT EXISTS ACarReceiptMoney numeric(18,2), ADD COLUMN IF NOT EXISTS BCarReceiptMoney numeric(18,2), ADD COLUMN IF NOT EXISTS CCarReceiptMoney numeric(18,2), ADD COLUMN IF NOT EXISTS DCarReceiptMoney numeric(18,2), ADD COLUMN IF NOT EXISTS OutACarCount integer, ADD COLUMN IF NOT EXISTS OutBCarCount integer, ADD COLUMN IF NOT EXISTS OutCCarCount integer, ADD COLUMN IF NOT EXISTS OutDCarCount integer, ADD COLUMN IF NOT EXISTS SoftOpenGateCount integer, ADD COLUMN IF NOT EXISTS HandOpenGateCount integer, ADD COLUMN IF NOT EXISTS ChargeCarCount integer, ADD COLUMN IF NOT EXISTS FreeCarCount integer, ADD COLUMN IF NOT EXISTS IntoFreeCarCount integer, ADD COLUMN IF NOT EXISTS PutDateTime timestamp;
CREATE TABLE IF NOT EXISTS TemporaryPrePaymentRecord (ID serial PRIMARY KEY);
ALTER TABLE TemporaryPrePaymentRecord ADD COLUMN IF NOT EXISTS PayOrderNo varchar(255), ADD COLUMN IF NOT EXISTS OrderNo varchar(255), ADD COLUMN IF NOT EXISTS CarNo varchar(255), ADD COLUMN IF NOT EXISTS CarType varchar(255), ADD COLUMN IF NOT EXISTS ChargeMoney numeric(18,2), ADD COLUMN IF NOT EXISTS AlterTime timestamp, ADD COLUMN IF NOT EXISTS FreeReason varchar(255), ADD COLUMN IF NOT EXISTS synflag integer, ADD COLUMN IF NOT EXISTS CPH varchar(255), ADD COLUMN IF NOT EXISTS Sign varchar(255), ADD COLUMN IF NOT EXISTS outTime timestamp, ADD COLUMN IF NOT EXISTS isCancel integer, ADD COLUMN IF NOT EXISTS OpenGateState integer;
CREATE TABLE IF NOT EXISTS zh_VisitorVehicle (ID serial PRIMARY KEY);
ALTER TABLE zh_VisitorVehicle ADD COLUMN IF NOT EXISTS carNo varchar(255), ADD COLUMN IF NOT EXISTS beginTime timestamp, ADD COLUMN IF NOT EXISTS endTime timestamp, ADD COLUMN IF NOT EXISTS modifyTime timestamp, ADD COLUMN IF NOT EXISTS BusinessName varchar(255), ADD COLUMN IF NOT EXISTS UserNO varchar(255), ADD COLUMN IF NOT EXISTS CardNO varchar(255), ADD COLUMN IF NOT EXISTS CPH varchar(255), ADD COLUMN IF NOT EXISTS synflag integer;
CREATE TABLE IF NOT EXISTS zh_MthCar (ID serial PRIMARY KEY);
ALTER TABLE zh_MthCar ADD COLUMN IF NOT EXISTS synflag integer, ADD COLUMN IF NOT EXISTS carNo varchar(255), ADD COLUMN IF NOT EXISTS carType varchar(255), ADD COLUMN IF NOT EXISTS beginTime timestamp, ADD COLUMN IF NOT EXISTS endTime timestamp, ADD COLUMN IF NOT EXISTS iusseTime timestamp, ADD COLUMN IF NOT EXISTS userNo varchar(255), ADD COLUMN IF NOT EXISTS userName varchar(255), ADD COLUMN IF NOT EXISTS homeAddress varchar(255), ADD COLUMN IF NOT EXISTS mobNumber varchar(255), ADD COLUMN IF NOT EXISTS carSpalcesNum integer, ADD COLUMN IF NOT EXISTS stuat integer, ADD COLUMN IF NOT EXISTS orderNo varchar(255), ADD COLUMN IF NOT EXISTS MachineNo varchar(255), ADD COLUMN IF NOT EXISTS ParkNo varchar(255), ADD COLUMN IF NOT EXISTS CarPlace integer, ADD COLUMN IF NOT EXISTS MJValidMachine varchar(255), ADD COLUMN IF NOT EXISTS carSpaceNo varchar(255);
CREATE TABLE IF NOT EXISTS zh_UpdateCar (ID serial PRIMARY KEY);
ALTER TABLE zh_UpdateCar ADD COLUMN IF NOT EXISTS synflag integer, ADD COLUMN IF NOT EXISTS CMBIsUpload integer, ADD COLUMN IF NOT EXISTS CMBNoSenseStatus integer, ADD COLUMN IF NOT EXISTS orderNo varchar(255), ADD COLUMN IF NOT EXISTS carNo varchar(255);
CREATE TABLE IF NOT EXISTS zh_EstCarEnter (ID serial PRIMARY KEY);
ALTER TABLE zh_EstCarEnter ADD COLUMN IF NOT EXISTS synflag integer, ADD COLUMN IF NOT EXISTS orderNo varchar(255), ADD COLUMN IF NOT EXISTS carNo varchar(255), ADD COLUMN IF NOT EXISTS carType varchar(255), ADD COLUMN IF NOT EXISTS enterTime timestamp, ADD COLUMN IF NOT EXISTS gateName varchar(255), ADD COLUMN IF NOT EXISTS imgpath varchar(255), ADD COLUMN IF NOT EXISTS imgflag integer, ADD COLUMN IF NOT EXISTS imgUrl varchar(255);
CREATE TABLE IF NOT EXISTS zh_SentryBox (ID serial PRIMARY KEY);
ALTER TABLE zh_SentryBox ADD COLUMN IF NOT EXISTS synflag integer, ADD COLUMN IF NOT EXISTS carNo varchar(255), ADD COLUMN IF NOT EXISTS orderNo varchar(255), ADD COLUMN IF NOT EXISTS sentrybox_No varchar(255), ADD COLUMN IF NOT EXISTS vehichlejson text, ADD COLUMN IF NOT EXISTS eidtTime timestamp;
CREATE TABLE IF NOT EXISTS zh_ReserveCar (ID serial PRIMARY KEY);
ALTER TABLE zh_ReserveCar ADD COLUMN IF NOT EXISTS stuat integer, ADD COLUMN IF NOT EXISTS orderNo varchar(255), ADD COLUMN IF NOT EXISTS userNo varchar(255), ADD COLUMN IF NOT EXISTS carNo varchar(255), ADD COLUMN IF NOT EXISTS expirationTime timestamp, ADD COLUMN IF NOT EXISTS alterTime timestamp, ADD COLUMN IF NOT EXISTS arriveEndTime timestamp;
CREATE TABLE IF NOT EXISTS zh_Person (ID serial PRIMARY KEY);
ALTER TABLE zh_Person ADD COLUMN IF NOT EXISTS synflag integer, ADD COLUMN IF NOT EXISTS userNo varchar(255), ADD COLUMN IF NOT EXISTS userName varchar(255), ADD COLUMN IF NOT EXISTS sex integer, ADD COLUMN IF NOT EXISTS homeAddress varchar(255), ADD COLUMN IF NOT EXISTS mobNumber varchar(255), ADD COLUMN IF NOT EXISTS carSpalcesNum integer;
CREATE TABLE IF NOT EXISTS zh_MthCarCharge (ID serial PRIMARY KEY);
ALTER TABLE zh_MthCarCharge ADD COLUMN IF NOT EXISTS synflag integer, ADD COLUMN IF NOT EXISTS carNo varchar(255), ADD COLUMN IF NOT EXISTS beginTime timestamp, ADD COLUMN IF NOT EXISTS endTime timestamp, ADD COLUMN IF NOT EXISTS chargeTime timestamp, ADD COLUMN IF NOT EXISTS chargeMoney numeric(18,2), ADD COLUMN IF NOT EXISTS operatorName varchar(255), ADD COLUMN IF NOT EXISTS carType varchar(255);

-- Seed: the park key and cloud address the service reads at start (zh_SystemParameter ParkKey / UrlAPI).
INSERT INTO zh_SystemParameter(SetName, SetValue) SELECT 'ParkKey', 'PK000001'
  WHERE NOT EXISTS (SELECT 1 FROM zh_SystemParameter WHERE SetName = 'ParkKey');
INSERT INTO zh_SystemParameter(SetName, SetValue) SELECT 'UrlAPI', 'http://127.0.0.1:18080/api/'
  WHERE NOT EXISTS (SELECT 1 FROM zh_SystemParameter WHERE SetName = 'UrlAPI');

-- Charge rules (written by ParkingBll.tempChargeRules into MYCHECHANGNORMALSHOUFEI), per CardType:
-- Hours 1..24 = amount for a stay of up to that many hours in one 24-hour cycle, TopSF = cap per cycle,
-- FreeMinute = free minutes; row Hours 30: JE 0 = free minutes are also left out of a longer stay.
CREATE OR REPLACE FUNCTION mw_rule_je(ct varchar, h integer) RETURNS numeric LANGUAGE sql STABLE AS $$
  SELECT coalesce((SELECT max(r.JE) FROM MYCHECHANGNORMALSHOUFEI r WHERE r.CardType = ct AND r.Hours::text = h::text), 0) $$;
CREATE OR REPLACE FUNCTION mw_rule_int(ct varchar, col text) RETURNS integer LANGUAGE plpgsql STABLE AS $$
DECLARE v text;
BEGIN
  EXECUTE format('SELECT max(r.%I::text) FROM MYCHECHANGNORMALSHOUFEI r WHERE r.CardType = $1 AND r.Hours::text <> ''30''', col) INTO v USING ct;
  RETURN coalesce(nullif(v, '')::numeric, 0)::int;
END $$;

-- Fee of a stay: freeMin < 0 = no free minutes; deduct = free minutes left out of a longer stay.
CREATE OR REPLACE FUNCTION mw_fee(ct varchar, tin timestamp, tout timestamp, freeMin integer, deduct boolean)
RETURNS numeric LANGUAGE plpgsql STABLE AS $$
DECLARE mins integer := floor(extract(epoch FROM tout - tin) / 60); cap numeric := mw_rule_int(ct, 'topsf');
        dayFee numeric; remFee numeric; rem integer;
BEGIN
  IF freeMin IS NULL THEN freeMin := mw_rule_int(ct, 'freeminute'); END IF;
  IF freeMin < 0 THEN freeMin := 0; END IF;
  IF mins <= freeMin THEN RETURN 0; END IF;
  IF deduct THEN mins := mins - freeMin; END IF;
  rem := mins % 1440;
  dayFee := mw_rule_je(ct, 24);
  remFee := CASE WHEN rem = 0 THEN 0 ELSE mw_rule_je(ct, ceil(rem / 60.0)::int) END;
  IF cap > 0 THEN dayFee := least(dayFee, cap); remFee := least(remFee, cap); END IF;
  RETURN (mins / 1440) * dayFee + remFee;
END $$;

CREATE OR REPLACE FUNCTION mw_deduct(ct varchar) RETURNS boolean LANGUAGE sql STABLE AS $$
  SELECT coalesce((SELECT min(r.JE) FROM MYCHECHANGNORMALSHOUFEI r WHERE r.CardType = ct AND r.Hours::text = '30'), 1) = 0 $$;

-- Standard fee (Kunming rule).
CREATE OR REPLACE FUNCTION JJCT_GETMONEY(CardType varchar, InTime timestamp, OutTime timestamp, OUT OutMoney numeric)
LANGUAGE sql STABLE AS $$ SELECT mw_fee($1, $2, $3, NULL, mw_deduct($1)) $$;

-- Standard fee with the free minutes given by the caller (-1 = none).
CREATE OR REPLACE FUNCTION JJCT_GETMONEYByFreeTime(CardType varchar, InTime timestamp, OutTime timestamp, iFreeTime integer DEFAULT NULL, OUT OutMoney numeric)
LANGUAGE sql STABLE AS $$ SELECT mw_fee($1, $2, $3, $4, mw_deduct($1)) $$;

-- Shenzhen rule: past the free minutes the whole stay is charged.
CREATE OR REPLACE FUNCTION JJCT_GETMONEY_SZ(CardType varchar, InTime timestamp, OutTime timestamp, OUT OutMoney numeric)
LANGUAGE sql STABLE AS $$ SELECT mw_fee($1, $2, $3, NULL, false) $$;

-- Guangzhou rule: the standard table; FLAG 1 = free minutes left out of a longer stay.
CREATE OR REPLACE FUNCTION JJCGETMONEYGZ(CARDTYPE varchar, COMETIME timestamp, GOTIME timestamp, FLAG integer DEFAULT 0, OUT FEEMONEY numeric)
LANGUAGE sql STABLE AS $$ SELECT mw_fee($1, $2, $3, NULL, $4 = 1 OR mw_deduct($1)) $$;

-- Beijing rule: the first hour at the 1-hour amount, then each started quarter hour at a quarter of the
-- second hour's amount, capped per 24-hour cycle.
CREATE OR REPLACE FUNCTION JJCGETMONEYBEIJING(CardType varchar, InTime timestamp, OutTime timestamp, OUT OutMoney numeric)
LANGUAGE plpgsql STABLE AS $$
DECLARE mins integer := floor(extract(epoch FROM OutTime - InTime) / 60); cap numeric := mw_rule_int(CardType, 'topsf');
        h1 numeric := mw_rule_je(CardType, 1); q numeric := (mw_rule_je(CardType, 2) - mw_rule_je(CardType, 1)) / 4;
        cyc integer; rem integer; f numeric;
BEGIN
  IF mins <= mw_rule_int(CardType, 'freeminute') THEN OutMoney := 0; RETURN; END IF;
  cyc := mins / 1440; rem := mins % 1440;
  f := CASE WHEN rem = 0 THEN 0 WHEN rem <= 60 THEN h1 ELSE h1 + ceil((rem - 60) / 15.0) * q END;
  OutMoney := round(cyc * (CASE WHEN cap > 0 THEN least(h1 + 92 * q, cap) ELSE h1 + 92 * q END) + CASE WHEN cap > 0 THEN least(f, cap) ELSE f END, 2);
END $$;

-- Daily caps (cloud billing): CurrentSF limited to TopSF per calendar day (0to0) or per 24 hours from entry
-- (24H), less what the car already paid in that span; rounded to PointNum decimals.
CREATE OR REPLACE FUNCTION mw_daylimit(pcph varchar, ct varchar, tin timestamp, tout timestamp, pointnum integer, cur numeric, calendar boolean)
RETURNS numeric LANGUAGE plpgsql STABLE AS $$
DECLARE cap numeric := mw_rule_int(ct, 'topsf'); n integer; since timestamp; paid numeric;
BEGIN
  IF cap <= 0 THEN RETURN round(cur, coalesce(pointnum, 2)); END IF;
  IF calendar THEN n := tout::date - tin::date + 1; since := tin::date;
  ELSE n := greatest(ceil(extract(epoch FROM tout - tin) / 86400.0)::int, 1); since := tin - interval '24 hours'; END IF;
  SELECT coalesce(sum(o.SFJE), 0) INTO paid FROM MYCARGOOUTRECORD o WHERE o.CPH = pcph AND o.OutTime >= since AND o.OutTime <= tin;
  RETURN round(greatest(least(cur, cap * n - paid), 0), coalesce(pointnum, 2));
END $$;

CREATE OR REPLACE FUNCTION JJCT_DayMoneyLimit_0to0_V1(CardNO varchar, CardType varchar, CPH varchar, InTime timestamp, OutTime timestamp,
  PointNum integer, CurrentSF numeric, OUT FinalSF numeric)
LANGUAGE sql STABLE AS $$ SELECT mw_daylimit($3, $2, $4, $5, $6, $7, true) $$;

CREATE OR REPLACE FUNCTION JJCT_DayMoneyLimit_24H_V1(CardNO varchar, CardType varchar, CPH varchar, InTime timestamp, OutTime timestamp,
  PointNum integer, CurrentSF numeric, OUT FinalSF numeric)
LANGUAGE sql STABLE AS $$ SELECT mw_daylimit($3, $2, $4, $5, $6, $7, false) $$;

-- CARQUERYNOWS_FX (issued cards by similar plate) and CARQUERYNOWS_Come (parked cars by similar plate) are
-- shared with the client and defined in 10_client.sql.

-- IDENT_CURRENT('table'): last identity value given out for the table (the DALs' inserts select it).
CREATE OR REPLACE FUNCTION ident_current(tbl text) RETURNS numeric LANGUAGE plpgsql VOLATILE AS $$
DECLARE s text := pg_get_serial_sequence(lower(tbl), 'id'); v numeric;
BEGIN
  IF s IS NULL THEN RETURN NULL; END IF;
  EXECUTE 'SELECT last_value FROM ' || s INTO v;
  RETURN v;
END $$;
