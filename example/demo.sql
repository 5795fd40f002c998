-- Data for trying the screen: the signed-in session DEMO of user DEMO holding every right the screen asks
-- for, items and units, two orders with no lines yet, a stored default and the buttons.
INSERT INTO ZZLIVEBLOCK (LIVE_BLOCK, LOGON_ID, LOGON_LANG, VALID) VALUES ('DEMO', 'DEMO', 'EN', 'YES');
INSERT INTO ZZDOCSRIGHT (UID_CODE, LOGON_ID, RIGHT_CODE) VALUES
	('UID02580B', 'DEMO', 'ACCESS'), ('UID02580B', 'DEMO', 'ADDNEW'), ('UID02580B', 'DEMO', 'UPDATE'), ('UID02580B', 'DEMO', 'DELETE'),
	('UID02580B', 'DEMO', 'POSTED'), ('UID02580B', 'DEMO', 'Approve'), ('UID02580B', 'DEMO', 'SECURITY_CODE');
INSERT INTO ZZDEFAULT (UID_CODE, FIELD_NAME, DEFAULT_VALUE) VALUES ('UID02580B', 'UNIT_RATE', '1');
INSERT INTO UOMTBLM (UOM_CODE) VALUES ('PCS'), ('BOX'), ('KG');
INSERT INTO PARTBLM (ITEM_NO, ITEM_NAME01, ITEM_NAME02, UOM_CODE) VALUES
	('BOLT-M8', 'Bolt M8', 'Hex bolt M8 x 40, zinc', 'PCS'),
	('NUT-M8', 'Nut M8', 'Hex nut M8, zinc', 'BOX'),
	('WIRE-2', 'Wire 2 mm', 'Steel wire 2 mm', 'KG');
INSERT INTO PORHDTM (PO_NO) VALUES ('PO2026000001'), ('PO2026000002');
INSERT INTO ZZBTNS (BTNS_CODE, BTN_CODE, BTN_CLASS_CODE, CAPTION, EVENT_STATUS, EVENT_ARGS, EVENT_STAGE, NEED_DATA, STAGES, ORDINAL) VALUES
	('BASIC', 'FIRST', 'TOOLBAR', 'First', 'RETRIEVE', 'FIRST', 'VIEW', 'NO', ',VIEW', 1),
	('BASIC', 'PREV', 'TOOLBAR', 'Previous', 'RETRIEVE', 'PREV', 'VIEW', 'YES', ',VIEW', 2),
	('BASIC', 'NEXT', 'TOOLBAR', 'Next', 'RETRIEVE', 'NEXT', 'VIEW', 'YES', ',VIEW', 3),
	('BASIC', 'LAST', 'TOOLBAR', 'Last', 'RETRIEVE', 'LAST', 'VIEW', 'NO', ',VIEW', 4),
	('BASIC', 'LOOKUP', 'TOOLBAR', 'Find', 'RETRIEVE', 'LOOKUP', 'VIEW', 'NO', ',VIEW', 5),
	('BASIC', 'NEW', 'TOOLBAR', 'New', 'DEFAULT', '', 'ADDNEW', 'NO', ',VIEW', 6),
	('BASIC', 'EDIT', 'TOOLBAR', 'Edit', 'RETRIEVE', '', 'UPDATE', 'YES', ',VIEW', 7),
	('BASIC', 'DELETE', 'TOOLBAR', 'Delete', 'DELETE', '', 'VIEW', 'YES', ',VIEW', 8),
	('BASIC', 'SAVENEW', 'TOOLBAR', 'Save', 'ADDNEW', '', 'VIEW', 'NO', 'ADDNEW', 9),
	('BASIC', 'SAVE', 'TOOLBAR', 'Save', 'UPDATE', '', 'VIEW', 'NO', 'UPDATE', 10),
	('BASIC', 'CANCEL', 'TOOLBAR', 'Cancel', 'RETRIEVE', 'CANCEL', 'VIEW', 'NO', 'ADDNEW,UPDATE', 11),
	('BASIC', 'P_FIRST', 'TOOLBAR', 'First Order', 'RETRIEVEPARENT', 'PARENT_FIRST', 'VIEW', 'NO', ',VIEW', 12),
	('BASIC', 'P_PREV', 'TOOLBAR', 'Previous Order', 'RETRIEVEPARENT', 'PARENT_PREV', 'VIEW', 'NO', ',VIEW', 13),
	('BASIC', 'P_NEXT', 'TOOLBAR', 'Next Order', 'RETRIEVEPARENT', 'PARENT_NEXT', 'VIEW', 'NO', ',VIEW', 14),
	('BASIC', 'P_LAST', 'TOOLBAR', 'Last Order', 'RETRIEVEPARENT', 'PARENT_LAST', 'VIEW', 'NO', ',VIEW', 15),
	('UID02580B_FUNS', 'POST', 'FUNS', 'Post', 'USERDEF', 'POST', 'VIEW', 'NO', ',VIEW', 1),
	('ADVANCE', 'PRINT', 'PRINT', 'Print', '', '', '', 'NO', ',VIEW', 1);
