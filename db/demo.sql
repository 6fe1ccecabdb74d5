-- Demo data to try every job from the page: run after schema.sql (web/start does).
-- Sign-in stand-in's open sessions: DEMO has every right, VIEWER may only look.
INSERT INTO ZZLIVEBLOCK VALUES ('DEMO', 'demo', 'EN'), ('VIEWER', 'viewer', 'EN');
INSERT INTO ZUDOCPER VALUES ('demo', 'UID08023A', 'ACCESS'), ('demo', 'UID08023A', 'ADDNEW'), ('demo', 'UID08023A', 'UPDATE'),
  ('demo', 'UID08023A', 'DELETE'), ('demo', 'UID08023A', 'SECURITY_CODE'), ('viewer', 'UID08023A', 'ACCESS');
-- Data rights: the companies each logon may see, and the security codes new notes take
INSERT INTO ZUUSERPER VALUES ('demo', 'C100', 'NORTH', '', '', '', '', '', 50), ('demo', 'C200', 'NORTH', '', '', '', '', '', 50),
  ('viewer', 'C100', '', '', '', '', '', '', 10);

INSERT INTO ZNCOMPTM VALUES ('C100'), ('C200');
INSERT INTO ZUODTPTM VALUES ('DN01'), ('DN02');
INSERT INTO BPNRTBM VALUES ('CUS001', 'Acme Trading'), ('CUS002', 'Blue Harbour Foods');
INSERT INTO TRANCDM VALUES ('SHP01', 'DN01', 'WH01'), ('SHP02', 'DN02', 'WH02');
INSERT INTO WHCDTBM VALUES ('WH01'), ('WH02');

-- Stored defaults of the screen and numbering rows (prefix + number, 12 characters)
INSERT INTO ZZDEFAULT VALUES ('UID08023A', 'COMP_CODE', 'C100'), ('UID08023A', 'TRANS_DATE', '2026-12-14');
INSERT INTO ZZHDKEY VALUES ('C100', 'DN01', 'DN', 'DNA', 2), ('C100', 'DN02', 'DN', 'DNB', 0),
  ('C200', 'DN01', 'DN', 'DNC', 0), ('C200', 'DN02', 'DN', 'DND', 0);

-- Sales-order lines and two draft notes with their lines
INSERT INTO SORDTLM VALUES ('SO0001-01', 100, 0, 12.5), ('SO0001-02', 40, 10, 8), ('SO0002-01', 5, 0, 99);
INSERT INTO DNRHDTM (DN_NO, COMP_CODE, ODTP_STATUS, ODTP_CODE, CUS_CODE, TRANS_CODE, WH_CODE, TRANS_DATE, TRANS_REFX_NO, DN_ODTP_RMKS,
  ZADD_DATE, ZADD_USER, ZSECURITY_CODE1, ZSECURITY_RIGHT) VALUES
  ('DNA000000001', 'C100', 'Draft', 'DN01', 'CUS001', 'SHP01', 'WH01', '2026-12-01 00:00:00', 'PO-7781', 'Deliver before noon',
   '2026-12-01 09:00:00', 'demo', 'NORTH', 50),
  ('DNA000000002', 'C100', 'Draft', 'DN01', 'CUS002', 'SHP01', 'WH01', '2026-12-02 00:00:00', 'PO-7790', '',
   '2026-12-02 10:30:00', 'demo', 'NORTH', 50);
INSERT INTO DNRDTLM (DN_DT, DN_NO, ITEM_NO, TRANS_QTY, TRANS_QTY2, TRANS_REFX_NO, TRANS_SO_DT) VALUES
  ('DNA000000001-01', 'DNA000000001', 'ITEM-A', 20, 0, 'PO-7781', 'SO0001-01'),
  ('DNA000000001-02', 'DNA000000001', 'ITEM-B', 5, 0, 'PO-7781', 'SO0001-02'),
  ('DNA000000002-01', 'DNA000000002', 'ITEM-C', 8, 0, 'PO-7790', 'SO0002-01');
