/*
 * Exercises the purchase order line business object UID02580BBB through Screen with xUnit facts.
 * The facts cover browsing, parent browsing, lookup, conditions, defaults, validation, add,
 * update, delete, post and approve. Each test builds its own Screen and uses Screen.Execute to add
 * the ZZSETTING, ZZDATAAUTH, ZZDOCSRIGHT or ZZDEFAULT rows it needs. The expected values show that
 * Business() acts for logon U1 on order PO0001. Refusals arrive as LogisticException: Name holds
 * the field, or the screen code UID02580B for missing rights, and Logistic holds a code such as
 * DataMiss, so one string checks each case.
 */
using System;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.UserPanel;
using Xunit;

namespace Ixlelin.Tests
{
	/// <summary>
	/// The business object's jobs, on a SQLite file with the rows of Screen.ROWS.
	/// </summary>
	public class BusinessTests
	{
		/// <summary>
		/// Builds event arguments whose UDEF_CODE picks the step Retrieve or RetrieveParent takes:
		/// FIRST, NEXT, PREV, LAST, CANCEL, LOOKUP, ACTIVETAB, a PARENT_ step, or empty.
		/// </summary>
		private static XEventArgs Args(String cCode)
		{
			XEventArgs objArgs = new XEventArgs();
			objArgs.UDEF_CODE = cCode;
			return objArgs;
		}

		/// <summary>
		/// Assert.Throws fails the test unless the job throws exactly LogisticException, not a
		/// subclass. It returns Name and Logistic joined by a comma, for example "PO_DT,DataEOF".
		/// </summary>
		private static String Fails(Action objJob)
		{
			LogisticException objException = Assert.Throws<LogisticException>(objJob);
			return objException.Name + "," + objException.Logistic;
		}

		/// <summary>
		/// Sets through the string indexer the five fields Validate wants besides PO_NO, using item
		/// I1 and unit PCS, which the seed rows accept. It returns the same object so a test can
		/// write Filled(...).AddNew.
		/// </summary>
		private static UID02580BBB Filled(UID02580BBB objBusiness)
		{
			objBusiness["ITEM_NO"] = "I1";
			objBusiness["PO_REQ_QTY"] = "2";
			objBusiness["PO_UNIT_PRICE"] = "3.5";
			objBusiness["PO_REQ_DATE"] = "2027/04/01";
			objBusiness["UOM_CODE"] = "PCS";
			return objBusiness;
		}

		[Fact]
		public void Retrieve_browses_the_lines_of_the_order_by_PO_DT()
		{
			UID02580BBB objBusiness = new Screen().Business();
			// FIRST reads PO00010001, the lowest line key of order PO0001, and the test expects
			// DATA_NUMBER 2 and DATA_STATUS DATA after it.
			objBusiness.Retrieve(Args("FIRST"));
			Assert.Equal("PO00010001", objBusiness.PO_DT);
			Assert.Equal(2, objBusiness.DATA_NUMBER);
			Assert.Equal("DATA", objBusiness.DATA_STATUS);
			// getValue returns each field as text: quantities and rate with two decimals, the
			// price with four, and dates as yyyy/MM/dd.
			String[] cNames = { "PO_NO", "SERIAL_NO", "ITEM_NO", "ITEM_NAME01", "ITEM_NAME02", "PO_REQ_QTY", "PO_REC_QTY", "PO_UNIT_PRICE", "UNIT_RATE", "PO_REQ_DATE", "UOM_CODE", "PO_DT_RMKS" };
			Assert.Equal(new String[] { "PO0001", "1", "I1", "Bolt", "Hex bolt", "10.00", "0.00", "12.5000", "1.00", "2026/12/31", "PCS", "bolts" }, Array.ConvertAll(cNames, objBusiness.getValue));
			// The add stamp is expected as date and time, an unchanged line leaves UZCHG_DATE
			// empty, and USECURITY_CODE1 carries the line's security code A.
			Assert.Equal("2026/12/01 08:00:00,U1,,A", objBusiness.UZADD_DATE + "," + objBusiness.UZADD_USER + "," + objBusiness.UZCHG_DATE + "," + objBusiness.USECURITY_CODE1);
			objBusiness.Retrieve(Args("NEXT"));
			Assert.Equal("PO00010002", objBusiness.PO_DT);
			objBusiness.Retrieve(Args("PREV"));
			Assert.Equal("PO00010001", objBusiness.PO_DT);
			objBusiness.Retrieve(Args("LAST"));
			Assert.Equal("PO00010003", objBusiness.PO_DT);
			// CANCEL does not stay on the line LAST reached; it ends on PO00010001.
			objBusiness.Retrieve(Args("CANCEL"));
			Assert.Equal("PO00010001", objBusiness.PO_DT);
			// With an empty step the line named by PO_DT is read, and DATA_NUMBER becomes 1.
			objBusiness.PO_DT = "PO00010002";
			objBusiness.Retrieve(Args(""));
			Assert.Equal("PO00010002,1", objBusiness.PO_DT + "," + objBusiness.DATA_NUMBER);
		}

		[Fact]
		public void Retrieve_reports_the_ends_of_the_order()
		{
			Screen objScreen = new Screen();
			UID02580BBB objBusiness = objScreen.Business();
			// Stepping past either end throws instead of wrapping: NEXT from the last line gives
			// DataEOF and PREV from the first gives DataBOF, both under PO_DT.
			objBusiness.PO_DT = "PO00010003";
			Assert.Equal("PO_DT,DataEOF", Fails(() => objBusiness.Retrieve(Args("NEXT"))));
			objBusiness.PO_DT = "PO00010001";
			Assert.Equal("PO_DT,DataBOF", Fails(() => objBusiness.Retrieve(Args("PREV"))));
			// Order PO0003 has no lines, so both FIRST and LAST give DataBlank.
			UID02580BBB objEmpty = objScreen.Business("U1", "PO0003");
			Assert.Equal("PO_DT,DataBlank", Fails(() => objEmpty.Retrieve(Args("FIRST"))));
			Assert.Equal("PO_DT,DataBlank", Fails(() => objEmpty.Retrieve(Args("LAST"))));
		}

		[Fact]
		public void Retrieve_NEXT_steps_from_PREV_DATA_when_it_is_set()
		{
			UID02580BBB objBusiness = new Screen().Business();
			// PREV_DATA, when set, is the key NEXT steps from even with PO_DT empty, so from
			// PO00010002 it reaches PO00010003.
			objBusiness.PO_DT = "";
			objBusiness.PREV_DATA = "PO00010002";
			objBusiness.Retrieve(Args("NEXT"));
			Assert.Equal("PO00010003", objBusiness.PO_DT);
		}

		[Fact]
		public void Retrieve_sorts_descending_when_the_users_ZZOrderByAsc_is_NO()
		{
			Screen objScreen = new Screen();
			// The U1 row outranks the row with an empty LOGON_ID, so the order turns descending:
			// FIRST reads PO00010003, NEXT PO00010002 and LAST PO00010001.
			objScreen.Execute("INSERT INTO ZZSETTING (LOGON_ID, SET_NAME, SET_VALUE) VALUES ('', 'ZZOrderByAsc', 'YES'), ('U1', 'ZZOrderByAsc', 'NO')");
			UID02580BBB objBusiness = objScreen.Business();
			objBusiness.Retrieve(Args("FIRST"));
			Assert.Equal("PO00010003", objBusiness.PO_DT);
			objBusiness.Retrieve(Args("NEXT"));
			Assert.Equal("PO00010002", objBusiness.PO_DT);
			objBusiness.Retrieve(Args("LAST"));
			Assert.Equal("PO00010001", objBusiness.PO_DT);
		}

		[Fact]
		public void Retrieve_LOOKUP_matches_one_column_or_any_of_several()
		{
			UID02580BBB objBusiness = new Screen().Business();
			// COLUMN_REFX naming one table column matches that field's own value, here ITEM_NO I2,
			// which finds exactly one line.
			objBusiness.COLUMN_REFX = "PORDTLM.ITEM_NO";
			objBusiness.ITEM_NO = "I2";
			objBusiness.Retrieve(Args("LOOKUP"));
			Assert.Equal("PO00010002,1", objBusiness.PO_DT + "," + objBusiness.DATA_NUMBER);
			objBusiness.ITEM_NO = "I9";
			// An unmatched value throws DataNotFd under the bare column name and puts the searched
			// value in Refx.
			LogisticException objException = Assert.Throws<LogisticException>(() => objBusiness.Retrieve(Args("LOOKUP")));
			Assert.Equal("ITEM_NO,DataNotFd,I9", objException.Name + "," + objException.Logistic + "," + objException.Refx);
			// A list that starts with ';' is searched for COLUMN_DATA across all the named
			// columns. Two lines match "bolts", and the first of them is read.
			objBusiness.COLUMN_REFX = ";PORDTLM.ITEM_NO;PORDTLM.PO_DT_RMKS";
			objBusiness.COLUMN_DATA = "bolts";
			objBusiness.Retrieve(Args("LOOKUP"));
			Assert.Equal("PO00010001,2", objBusiness.PO_DT + "," + objBusiness.DATA_NUMBER);
			// With no match here nothing is thrown, unlike the single-column case: the current
			// line stays and DATA_NUMBER is 0.
			objBusiness.COLUMN_DATA = "other";
			objBusiness.Retrieve(Args("LOOKUP"));
			Assert.Equal("PO00010001,0", objBusiness.PO_DT + "," + objBusiness.DATA_NUMBER);
		}

		[Fact]
		public void Retrieve_ACTIVETAB_reads_by_PO_DT_or_the_first_line()
		{
			UID02580BBB objBusiness = new Screen().Business();
			objBusiness.PO_DT = "PO00010002";
			// ACTIVETAB reads the line PO_DT names, and with PO_DT empty it reads the first line
			// of the order.
			objBusiness.Retrieve(Args("ACTIVETAB"));
			Assert.Equal("PO00010002", objBusiness.PO_DT);
			objBusiness.PO_DT = "";
			objBusiness.Retrieve(Args("ACTIVETAB"));
			Assert.Equal("PO00010001", objBusiness.PO_DT);
		}

		[Fact]
		public void Retrieve_applies_the_conditions_given_to_AddCondition()
		{
			UID02580BBB objBusiness = new Screen().Business();
			// A condition is an XContext with Name, Option and Value. With Option <> it excludes
			// PO00010001, so FIRST reads PO00010002.
			XContext objCondition = new XContext();
			objCondition["Name"] = "PO_DT";
			objCondition["Option"] = "<>";
			objCondition["Value"] = "PO00010001";
			objBusiness.AddCondition(objCondition);
			objBusiness.Retrieve(Args("FIRST"));
			Assert.Equal("PO00010002", objBusiness.PO_DT);
		}

		[Fact]
		public void RetrieveParent_browses_the_order_headers_by_PO_NO()
		{
			Screen objScreen = new Screen();
			objScreen.Execute("INSERT INTO ZZDATAAUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1) VALUES ('U1', 'PARTBLM', 'P')");
			UID02580BBB objBusiness = objScreen.Business();
			objBusiness.Retrieve(Args("FIRST"));
			// A parent step moves to another order header, and both PO_NO and UZADD_USER take that
			// header's values, PO0002 and H2.
			objBusiness.RetrieveParent(Args("PARENT_NEXT"));
			Assert.Equal("PO0002,H2", objBusiness.PO_NO + "," + objBusiness.UZADD_USER);
			objBusiness.RetrieveParent(Args("PARENT_LAST"));
			Assert.Equal("PO0003", objBusiness.PO_NO);
			// Past the last or before the first header the error is still named PO_DT, with
			// DataEOF or DataBOF.
			Assert.Equal("PO_DT,DataEOF", Fails(() => objBusiness.RetrieveParent(Args("PARENT_NEXT"))));
			objBusiness.RetrieveParent(Args("PARENT_PREV"));
			Assert.Equal("PO0002", objBusiness.PO_NO);
			objBusiness.RetrieveParent(Args("PARENT_FIRST"));
			Assert.Equal("PO0001", objBusiness.PO_NO);
			Assert.Equal("PO_DT,DataBOF", Fails(() => objBusiness.RetrieveParent(Args("PARENT_PREV"))));
		}

		[Fact]
		public void Retrieve_after_RetrieveParent_keeps_the_lines_permission()
		{
			Screen objScreen = new Screen();
			// U1 gets code A on PORDTLM and P on PARTBLM, and every header is stamped A. After
			// PARENT_FIRST, LAST must still reach PO00010003 on the lines.
			objScreen.Execute("INSERT INTO ZZDATAAUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1) VALUES ('U1', 'PARTBLM', 'P'), ('U1', 'PORDTLM', 'A')");
			objScreen.Execute("UPDATE PORHDTM SET ZSECURITY_CODE1 = 'A'");
			UID02580BBB objBusiness = objScreen.Business();
			objBusiness.RetrieveParent(Args("PARENT_FIRST"));
			objBusiness.Retrieve(Args("LAST"));
			Assert.Equal("PO00010003", objBusiness.PO_DT);
		}

		[Fact]
		public void Default_takes_the_stored_defaults_and_the_items_unit()
		{
			Screen objScreen = new Screen();
			// Defaults are stored per screen code UID02580B and field. The expected string shows
			// them formatted (quantity 3.00), the unit taken from item I2 as BOX over the preset
			// PCS, and PO_DT_RMKS, which has no default, kept as set.
			objScreen.Execute("INSERT INTO ZZDEFAULT (UID_CODE, FIELD_NAME, DEFAULT_VALUE) VALUES ('UID02580B', 'ITEM_NO', 'I2'), ('UID02580B', 'PO_REQ_QTY', '3'), ('UID02580B', 'PO_REQ_DATE', '2027/01/01'), ('UID02580B', 'SERIAL_NO', '9')");
			UID02580BBB objBusiness = objScreen.Business();
			objBusiness.UOM_CODE = "PCS";
			objBusiness.PO_DT_RMKS = "kept";
			objBusiness.Default();
			Assert.Equal("I2,3.00,2027/01/01,9,BOX,kept", objBusiness["ITEM_NO"] + "," + objBusiness["PO_REQ_QTY"] + "," + objBusiness["PO_REQ_DATE"] + "," + objBusiness["SERIAL_NO"] + "," + objBusiness["UOM_CODE"] + "," + objBusiness["PO_DT_RMKS"]);
		}

		[Fact]
		public void Validate_names_the_first_missing_field_in_order()
		{
			// Business with an empty order number leaves every required field blank.
			UID02580BBB objBusiness = new Screen().Business("U1", "");
			String[][] cFields = { new String[] { "PO_NO", "PO0001" }, new String[] { "ITEM_NO", "I1" }, new String[] { "PO_REQ_QTY", "2" }, new String[] { "PO_UNIT_PRICE", "3" }, new String[] { "PO_REQ_DATE", "2027/04/01" }, new String[] { "UOM_CODE", "PCS" } };
			// Each Validate call must name the next field of the list as DataMiss, and that field
			// is then filled. Once all six are set, Validate throws nothing.
			foreach (String[] cField in cFields)
			{
				Assert.Equal(cField[0] + ",DataMiss", Fails(objBusiness.Validate));
				objBusiness[cField[0]] = cField[1];
			}
			objBusiness.Validate();
		}

		[Fact]
		public void Validate_needs_the_item_and_the_unit_under_the_data_permission()
		{
			Screen objScreen = new Screen();
			// SECURITY_CODE2 X on UOMTBLM for U2 and on PARTBLM for U3 narrows what those logons
			// see. For U2 the unit PCS is not found, and for U3 the item I1 is not found, while U1
			// finds both.
			objScreen.Execute("INSERT INTO ZZDATAAUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE2) VALUES ('U2', 'UOMTBLM', 'X'), ('U3', 'PARTBLM', 'X')");
			UID02580BBB objBusiness = Filled(objScreen.Business());
			objBusiness.ITEM_NO = "I9";
			Assert.Equal("ITEM_NO,DataNotFd", Fails(objBusiness.Validate));
			objBusiness.ITEM_NO = "I1";
			objBusiness.UOM_CODE = "KG";
			Assert.Equal("UOM_CODE,DataNotFd", Fails(objBusiness.Validate));
			Assert.Equal("UOM_CODE,DataNotFd", Fails(Filled(objScreen.Business("U2")).Validate));
			Assert.Equal("ITEM_NO,DataNotFd", Fails(Filled(objScreen.Business("U3")).Validate));
		}

		[Fact]
		public void AddNew_stores_the_line_under_the_next_serial()
		{
			Screen objScreen = new Screen();
			// U1 gets code A and right 3 on PORDTLM, which the final assertion expects stamped on
			// the row as ZSECURITY_CODE1 and ZSECURITY_RIGHT.
			objScreen.Execute("INSERT INTO ZZDATAAUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_RIGHT) VALUES ('U1', 'PORDTLM', 'A', 3)");
			UID02580BBB objBusiness = Filled(objScreen.Business("U1", "PO0003"));
			// The first line of an order without lines takes serial 1, and its key is PO_NO
			// followed by a four-digit serial, PO00030001. Each add is committed before the next
			// object is made.
			objBusiness.AddNew();
			objBusiness.Trans.Commit();
			Assert.Equal("PO00030001,1", objBusiness.PO_DT + "," + objBusiness.SERIAL_NO);
			// The second add takes serial 2 after the stored 1, fills ITEM_NAME01 from the item,
			// and records U1 as the adder.
			objBusiness = Filled(objScreen.Business("U1", "PO0003"));
			objBusiness.AddNew();
			objBusiness.Trans.Commit();
			Assert.Equal("PO00030002,2,Bolt,U1", objBusiness.PO_DT + "," + objBusiness.SERIAL_NO + "," + objBusiness.ITEM_NAME01 + "," + objBusiness.UZADD_USER);
			XContext objRow = objScreen.Query("SELECT * FROM PORDTLM WHERE PO_DT = 'PO00030002'")[0];
			Assert.Equal("PO0003,2,I1,3.5,PCS,U1,A,3", objRow.getValue("PO_NO") + "," + objRow.getValue("SERIAL_NO") + "," + objRow.getValue("ITEM_NO") + "," + objRow.getValue("PO_UNIT_PRICE") + "," + objRow.getValue("UOM_CODE") + "," + objRow.getValue("ZADD_USER") + "," + objRow.getValue("ZSECURITY_CODE1") + "," + objRow.getValue("ZSECURITY_RIGHT"));
			Assert.NotEqual("", objRow.getValue("ZADD_DATE"));
		}

		[Fact]
		public void AddNew_refuses_without_the_right_an_invalid_line_or_a_stored_key()
		{
			Screen objScreen = new Screen();
			// U2 lacks the add right, reported under the screen code. An empty object fails
			// validation on ITEM_NO first, since PO_NO is already set. For PO0002 the new key is
			// already stored, so AddNew gives DataExist.
			Assert.Equal("UID02580B,NotAddnewRight", Fails(Filled(objScreen.Business("U2")).AddNew));
			Assert.Equal("ITEM_NO,DataMiss", Fails(objScreen.Business().AddNew));
			Assert.Equal("PO_DT,DataExist", Fails(Filled(objScreen.Business("U1", "PO0002")).AddNew));
		}

		[Fact]
		public void Update_changes_the_line_and_its_change_stamp()
		{
			Screen objScreen = new Screen();
			UID02580BBB objBusiness = objScreen.Business();
			objBusiness.Retrieve(Args("FIRST"));
			objBusiness.PO_REQ_QTY = 20;
			objBusiness.PO_DT_RMKS = "changed";
			// Update writes the changed fields and sets ZCHG_USER and the object's UZCHG_DATE,
			// while ZADD_USER and ZADD_DATE keep their stored values.
			objBusiness.Update();
			objBusiness.Trans.Commit();
			XContext objRow = objScreen.Query("SELECT * FROM PORDTLM WHERE PO_DT = 'PO00010001'")[0];
			Assert.Equal("20,changed,U1,U1", objRow.getValue("PO_REQ_QTY") + "," + objRow.getValue("PO_DT_RMKS") + "," + objRow.getValue("ZADD_USER") + "," + objRow.getValue("ZCHG_USER"));
			// Read through the XContext indexer rather than getValue, the column comes back as a
			// DateTime, so the stored add time is compared exactly.
			Assert.Equal(new DateTime(2026, 12, 1, 8, 0, 0), objRow["ZADD_DATE"]);
			Assert.NotEqual("", objBusiness.UZCHG_DATE);
		}

		[Fact]
		public void Update_refuses_without_the_right_a_key_or_the_lines_permission()
		{
			Screen objScreen = new Screen();
			// U3 gets the UPDATE right in ZZDOCSRIGHT but only line code B, while U2 has no update
			// right at all.
			objScreen.Execute("INSERT INTO ZZDATAAUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1) VALUES ('U3', 'PORDTLM', 'B')");
			objScreen.Execute("INSERT INTO ZZDOCSRIGHT (UID_CODE, LOGON_ID, RIGHT_CODE) VALUES ('UID02580B', 'U3', 'UPDATE')");
			Assert.Equal("UID02580B,NotUpdateRight", Fails(objScreen.Business("U2").Update));
			// Filled leaves PO_DT empty, so the key is reported missing.
			Assert.Equal("PO_DT,DataMiss", Fails(Filled(objScreen.Business()).Update));
			UID02580BBB objBusiness = Filled(objScreen.Business());
			objBusiness.PO_DT = "PO00010001";
			// This condition has no Option, and its ITEM_NO I2 does not match line PO00010001, so
			// the line is not found.
			XContext objCondition = new XContext();
			objCondition["Name"] = "ITEM_NO";
			objCondition["Value"] = "I2";
			objBusiness.AddCondition(objCondition);
			Assert.Equal("PO_DT,DataNotFd", Fails(objBusiness.Update));
			// U3's code B does not reach line PO00010001, so the line is not found even though the
			// right is granted.
			objBusiness = Filled(objScreen.Business("U3"));
			objBusiness.PO_DT = "PO00010001";
			Assert.Equal("PO_DT,DataNotFd", Fails(objBusiness.Update));
		}

		[Fact]
		public void Delete_removes_the_line_within_the_delete_permission()
		{
			Screen objScreen = new Screen();
			objScreen.Execute("INSERT INTO ZZDATAAUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1) VALUES ('U1', 'PORDTLM', 'B')");
			UID02580BBB objBusiness = objScreen.Business();
			// Under code B on PORDTLM, U1's FIRST passes over PO00010001 and reads PO00010002.
			objBusiness.Retrieve(Args("FIRST"));
			Assert.Equal("PO00010002", objBusiness.PO_DT);
			objBusiness.Delete();
			objBusiness.Trans.Commit();
			Assert.Empty(objScreen.Query("SELECT * FROM PORDTLM WHERE PO_DT = 'PO00010002'"));
			// Deleting again, or deleting PO00010001 outside code B, gives DataNotFd, and an empty
			// key gives DataMiss.
			Assert.Equal("PO_DT,DataNotFd", Fails(objBusiness.Delete));
			objBusiness.PO_DT = "PO00010001";
			Assert.Equal("PO_DT,DataNotFd", Fails(objBusiness.Delete));
			objBusiness.PO_DT = "";
			Assert.Equal("PO_DT,DataMiss", Fails(objBusiness.Delete));
			objBusiness = objScreen.Business("U2");
			objBusiness.PO_DT = "PO00010003";
			// U2 has no delete right, and the refusal is named by the screen code.
			Assert.Equal("UID02580B,NotDeleteRight", Fails(objBusiness.Delete));
		}

		[Fact]
		public void UserDefine_POST_needs_the_POSTED_right_and_commits()
		{
			Screen objScreen = new Screen();
			UID02580BBB objBusiness = Filled(objScreen.Business("U1", "PO0003"));
			objBusiness.AddNew();
			XEventArgs objArgs = Args("");
			objArgs.Events = "POST";
			// AddNew is not committed by the test. After the POST event the line is still stored
			// when Trans.Close runs.
			objBusiness.UserDefine(objArgs);
			objBusiness.Trans.Close();
			Assert.Single(objScreen.Query("SELECT * FROM PORDTLM WHERE PO_NO = 'PO0003'"));
			// U2 lacks the posting right, and the refusal is NotPostRight under the screen code.
			Assert.Equal("UID02580B,NotPostRight", Fails(() => objScreen.Business("U2").UserDefine(objArgs)));
		}

		[Fact]
		public void Approve_needs_the_Approve_right()
		{
			Screen objScreen = new Screen();
			// U1 passes Approve without an exception, while U2 is refused with NotAccessRight.
			objScreen.Business().Approve();
			Assert.Equal("UID02580B,NotAccessRight", Fails(objScreen.Business("U2").Approve));
		}

		[Fact]
		public void The_indexer_reads_bare_and_table_names_and_PK_DATA_is_the_key()
		{
			UID02580BBB objBusiness = new Screen().Business();
			// The indexer accepts a bare name in any case, or a name prefixed by its table or by
			// VARIABLE. It reads values back formatted: the price with four decimals and the
			// quantity with two.
			objBusiness["PORDTLM.PO_UNIT_PRICE"] = "12.5";
			objBusiness["po_req_qty"] = "3";
			objBusiness["VARIABLE.ITEM_NAME01"] = "Bolt";
			objBusiness["PO_DT"] = "PO00010001";
			Assert.Equal("12.5000,3.00,Bolt", objBusiness["PO_UNIT_PRICE"] + "," + objBusiness["PORDTLM.PO_REQ_QTY"] + "," + objBusiness["ITEM_NAME01"]);
			// PK_DATA is Base64 of the UTF-8 text "PO_DT=" plus the key, the same "COLUMN=value"
			// form the grid decodes from Pointer_Value.
			Assert.Equal("PO_DT=PO00010001", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(objBusiness.PK_DATA)));
			// An unknown field throws a plain Exception, and Assert.Throws would fail if it were a
			// subclass.
			Assert.Throws<Exception>(() => objBusiness["PO_AMOUNT"]);
		}
	}
}
