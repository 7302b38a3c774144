-- Monitoring and charge windows.
-- Charge of a car leaving: the exit already moved its entry record to MYCARGOOUTRECORD (JJcUpdateStore), so the
-- fee, receivable, free reason and charge time go to that out-record; a car still in the park gets them on its entry record.
-- COMENAME is the exit lane's name; the cashier is the exit's operator.
CREATE OR REPLACE FUNCTION jjcrefresscarfree(no varchar, cardmodel varchar, firstdate timestamp, carcards varchar, imoney numeric,
  enddate timestamp, comename varchar, flag int, zjpic varchar, ysje numeric, sfgatename varchar, freereason varchar, paytype varchar,
  bdz int, strdz varchar, banknotepaymentamount numeric, redenvelopechangeamount numeric, etctransid varchar, OUT rows_affected int) AS $$
#variable_conflict use_column
DECLARE n int;
BEGIN
  UPDATE mycargooutrecord SET SFJE = imoney, YSJE = jjcrefresscarfree.ysje, SFTime = enddate, OutGateName = comename, SFOperator = OutOperator,
      SFOperatorCard = OutOperatorCard, SFGate = sfgatename, FreeReason = jjcrefresscarfree.freereason, ZJPic = jjcrefresscarfree.zjpic,
      PayType = jjcrefresscarfree.paytype, Temp5 = jjcrefresscarfree.paytype, bDZ = jjcrefresscarfree.bdz, strDZ = jjcrefresscarfree.strdz, EtcTransID = jjcrefresscarfree.etctransid,
      BanknotePaymentAmount = jjcrefresscarfree.banknotepaymentamount, RedEnvelopeChangeAmount = jjcrefresscarfree.redenvelopechangeamount,
      CardType = coalesce(nullif(cardmodel,''), CardType)
    WHERE CardNO = no AND InTime = firstdate;
  GET DIAGNOSTICS n = ROW_COUNT;
  IF n = 0 THEN
    UPDATE mycarcomerecord SET SFJE = coalesce(SFJE,0) + imoney, YSJE = coalesce(YSJE,0) + jjcrefresscarfree.ysje, SFTime = enddate,
        SFGate = sfgatename, FreeReason = jjcrefresscarfree.freereason, ZJPic = jjcrefresscarfree.zjpic,
        CardType = coalesce(nullif(cardmodel,''), CardType)
      WHERE CardNO = no AND InTime = firstdate;
    GET DIAGNOSTICS n = ROW_COUNT;
  END IF;
  rows_affected := n;   -- the caller reads ExecuteNonQuery's row count
END $$ LANGUAGE plpgsql;

-- A plate issue starts not downloaded at any workstation (fifty '0's, one a workstation), as the client's own issue inserts
-- write it: the monitoring loop downloads the plates whose flag at its workstation is '0' and takes off the withdrawn ones.
ALTER TABLE myfaxingssue ALTER COLUMN CPHDownloadSignal SET DEFAULT '00000000000000000000000000000000000000000000000000';

-- The cars in the park nobody has charged yet have SFOperator and SFOperatorCard '': the query of a user's other cars in
-- the park (GetComeCount: the multi-space charge and the charge window's 多车查询) finds them so, by the user number
-- vmycarcomerecord gives.
ALTER TABLE mycarcomerecord ALTER COLUMN SFOperator SET DEFAULT '', ALTER COLUMN SFOperatorCard SET DEFAULT '';
