/*
 * Checks the screen end to end: each test seeds its own Screen, sends one or more query strings
 * through Page and inspects the printed HTML, and sometimes the database through Query. Field and
 * Message read the page with regular expressions, so the tests depend on a name attribute
 * appearing before value in the same tag and on the message div's exact markup. Each request names
 * a session block, the header order and a ZZEventStatus of the form status|args|stage, matching
 * the button values in ZZBTNS.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Ixlelin.Tests
{
	/// <summary>
	/// The screen's jobs, one request each as the example runs it, on the rows of Screen.ROWS.
	/// </summary>
	public class ScreenTests
	{
		/// <summary>
		/// Block B1 belongs to U1, who has every right, and the header order is PO0001. The
		/// trailing &amp; lets further parameters be appended directly.
		/// </summary>
		private const String B1 = "ZZLiveBlock=B1&UID02580A.XPO_NO=PO0001&";
		/// <summary>
		/// A new line on PO0003 for item I2, quantity 4 at 0.3. Tests reshape it with Replace, for
		/// example "PRICE=0.3" to "PRICE=" to leave the price empty, or PO0003 to PO0001 to target
		/// another order.
		/// </summary>
		private const String FORM = "&Txt_PORDTLM_PO_NO=PO0003&Txt_PORDTLM_ITEM_NO=I2&Txt_PORDTLM_PO_REQ_QTY=4&Txt_PORDTLM_PO_UNIT_PRICE=0.3&Txt_PORDTLM_PO_REQ_DATE=2027/05/01&Txt_PORDTLM_UOM_CODE=BOX";

		/// <summary>
		/// [^&gt;]*? keeps the match inside one tag and takes the first value attribute after the
		/// name. For example, name="Txt_PORDTLM_PO_DT" id="x" value="PO00010001" yields PO00010001.
		/// A missing field fails the test.
		/// </summary>
		private static String Field(String cPage, String cName)
		{
			Match objMatch = Regex.Match(cPage, "name=\"" + Regex.Escape(cName) + "\"[^>]*? value=\"([^\"]*)\"");
			Assert.True(objMatch.Success, cName + " is not on the page");
			return objMatch.Groups[1].Value;
		}

		/// <summary>
		/// With no message div the failed match yields "", which the Post test reads as no message.
		/// Because . skips newlines, a message spanning lines would also give "".
		/// </summary>
		private static String Message(String cPage)
		{
			return Regex.Match(cPage, "<div class=\"message\">(.*?)</div>").Groups[1].Value;
		}

		[Fact]
		public void Open_refuses_an_unknown_or_invalid_session_and_a_user_without_access()
		{
			// NONE is not in ZZLIVEBLOCK, B0 has VALID 'NO', and B3's user U3 has no ZZDOCSRIGHT
			// rows.
			Screen objScreen = new Screen();
			Assert.Equal("Your session has timed out. Please sign in again.", Message(objScreen.Page("ZZLiveBlock=NONE&LOGON_LANG=EN")));
			Assert.Equal("This sign-in is no longer valid.", Message(objScreen.Page("ZZLiveBlock=B0")));
			String cPage = objScreen.Page("ZZLiveBlock=B3");
			Assert.Equal("You have no access to this screen.", Message(cPage));
			Assert.DoesNotContain("Txt_PORDTLM_PO_NO", cPage);
		}

		[Fact]
		public void Open_draws_the_fields_the_lookup_and_the_custom_fields()
		{
			Screen objScreen = new Screen();
			// Four custom fields with type codes D, L, N and empty. C1 is not nullable and is
			// expected to render required. C3's LABEL_ID is expected to supply its caption in
			// place of its name.
			objScreen.Execute(@"INSERT INTO ZZCDF (UID_CODE, CDF_CODE, CDF_TP_CODE, CDF_NAME01, LABEL_ID, COLUMN_NULLABLE, ORDINAL) VALUES
				('UID02580B', 'C1', 'D', 'Delivery', '', 'NO', 1), ('UID02580B', 'C2', 'L', 'Urgent', '', 'YES', 2),
				('UID02580B', 'C3', 'N', 'Weight', 'lbl_UNIT_RATE', 'YES', 3), ('UID02580B', 'C4', '', 'Note', '', 'YES', 4)");
			String cPage = objScreen.Page(B1);
			// Counts only inputs named Txt_PORDTLM_ or Txt_VARIABLE_; the Txt_CDF_ inputs are not
			// part of the 13.
			Assert.Equal(13, Regex.Matches(cPage, "name=\"Txt_(PORDTLM|VARIABLE)_").Count);
			Assert.Contains("<label for=\"Txt_PORDTLM_PO_UNIT_PRICE\">Unit Price</label>", cPage);
			Assert.Contains("<option value=\"ZZLOOKUP_ANY_COLUMN\">Any column</option><option value=\"PORDTLM.PO_NO\">Order No.</option>", cPage);
			Assert.Contains("<tr><td>Security Code 1</td>", cPage);
			Assert.Contains("<label for=\"Txt_CDF_C1\">Delivery</label></td><td><input type=\"text\" class=\"WebDateBox\" name=\"Txt_CDF_C1\" id=\"Txt_CDF_C1\" value=\"\" readonly required>", cPage);
			Assert.Contains("<input type=\"checkbox\" class=\"WebCheckBox\" name=\"Txt_CDF_C2\" id=\"Txt_CDF_C2\" value=\"Y\" readonly>", cPage);
			Assert.Contains("<label for=\"Txt_CDF_C3\">Unit Rate</label></td><td><input type=\"text\" class=\"WebFloatBox\"", cPage);
			Assert.Contains("<label for=\"Txt_CDF_C4\">Note</label></td><td><input type=\"text\" class=\"WebTextBox\"", cPage);
			// Only U1 holds SECURITY_CODE, so the page for B2 (user U2) must not show the row.
			Assert.DoesNotContain("Security Code 1", objScreen.Page("ZZLiveBlock=B2"));
		}

		[Fact]
		public void Open_preselects_the_linked_line_on_the_first_request_only()
		{
			Screen objScreen = new Screen();
			Assert.Equal("PO00010002", Field(objScreen.Page(B1 + "ZZEventStatus=RETRIEVE&lnk_PORDTLM_PO_DT=PO00010002"), "Txt_PORDTLM_PO_DT"));
			// With ZZXNowBlock present the request is no longer the first one, so lnk_ is expected
			// to be ignored and the first line shown.
			Assert.Equal("PO00010001", Field(objScreen.Page(B1 + "ZZEventStatus=RETRIEVE&lnk_PORDTLM_PO_DT=PO00010002&ZZXNowBlock=UID02580B"), "Txt_PORDTLM_PO_DT"));
		}

		[Fact]
		public void Browse_steps_through_the_lines_of_the_header_tabs_order()
		{
			Screen objScreen = new Screen();
			String cPage = objScreen.Page(B1 + "ZZEventStatus=RETRIEVE|FIRST|VIEW");
			// Item I1 is expected to bring its name Bolt from PARTBLM, and the price 12.5 to be
			// printed as 12.5000.
			Assert.Equal("PO00010001,Bolt,12.5000", Field(cPage, "Txt_PORDTLM_PO_DT") + "," + Field(cPage, "Txt_VARIABLE_ITEM_NAME01") + "," + Field(cPage, "Txt_PORDTLM_PO_UNIT_PRICE"));
			Assert.Equal("PO00010002", Field(objScreen.Page(B1 + "ZZEventStatus=RETRIEVE|NEXT|VIEW&Txt_PORDTLM_PO_DT=PO00010001"), "Txt_PORDTLM_PO_DT"));
			Assert.Equal("PO00010001", Field(objScreen.Page(B1 + "ZZEventStatus=RETRIEVE|PREV|VIEW&Txt_PORDTLM_PO_DT=PO00010002"), "Txt_PORDTLM_PO_DT"));
			// LAST gives PO00010003, the highest key of PO0001. A plain RETRIEVE then re-reads the
			// line named in Txt_PORDTLM_PO_DT.
			Assert.Equal("PO00010003", Field(objScreen.Page(B1 + "ZZEventStatus=RETRIEVE|LAST|VIEW"), "Txt_PORDTLM_PO_DT"));
			Assert.Equal("PO00010002", Field(objScreen.Page(B1 + "ZZEventStatus=RETRIEVE&Txt_PORDTLM_PO_DT=PO00010002"), "Txt_PORDTLM_PO_DT"));
		}

		[Fact]
		public void Browse_shows_the_catalogues_message_at_either_end()
		{
			Screen objScreen = new Screen();
			Assert.Equal("This is the last record.", Message(objScreen.Page(B1 + "ZZEventStatus=RETRIEVE|NEXT|VIEW&Txt_PORDTLM_PO_DT=PO00010003")));
			Assert.Equal("This is the first record.", Message(objScreen.Page(B1 + "ZZEventStatus=RETRIEVE|PREV|VIEW&Txt_PORDTLM_PO_DT=PO00010001")));
			// PO0003 has no lines in ROWS.
			Assert.Equal("This order has no lines.", Message(objScreen.Page("ZZLiveBlock=B1&UID02580A.XPO_NO=PO0003&ZZEventStatus=RETRIEVE|FIRST|VIEW")));
		}

		[Fact]
		public void Lookup_fills_the_form_on_one_match_and_lists_several_in_the_grid()
		{
			Screen objScreen = new Screen();
			// I2 also appears on PO00020001, but only PO00010002 belongs to PO0001. The single
			// match is expected to fill the form and echo the lookup back in the panel fields.
			String cPage = objScreen.Page(B1 + "ZZEventStatus=RETRIEVE|LOOKUP|VIEW&Txt_Quick_Field=PORDTLM.ITEM_NO&Txt_Quick_Text=I2");
			Assert.Equal("PO00010002,I2,PORDTLM.ITEM_NO,I2", Field(cPage, "Txt_PORDTLM_PO_DT") + "," + Field(cPage, "UID02580B.lookup") + "," + Field(cPage, "UID02580B.column") + "," + Field(cPage, "Txt_Quick_Text"));
			Assert.Contains("<option value=\"PORDTLM.ITEM_NO\" selected>", cPage);
			// "bolts" is in the remarks of PO00010001 ("bolts") and PO00010003 ("more bolts") but
			// not PO00010002 ("nuts"). Two matches leave the form key empty and list both lines in
			// the grid.
			cPage = objScreen.Page(B1 + "ZZEventStatus=RETRIEVE|LOOKUP|VIEW&Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN&Txt_Quick_Text=bolts");
			Assert.Equal(",ZZLOOKUP_ANY_COLUMN", Field(cPage, "Txt_PORDTLM_PO_DT") + "," + Field(cPage, "UID02580B.column"));
			Assert.Contains("<td>PO00010001</td>", cPage);
			Assert.Contains("<td>PO00010003</td>", cPage);
			Assert.DoesNotContain("<td>PO00010002</td>", cPage);
		}

		[Fact]
		public void Pickup_and_ActivateTab_restore_a_line_and_the_panel_values()
		{
			Screen objScreen = new Screen();
			// ZZEventOpts carries PO_DT= plus the key in Base64. It is URL-escaped because Base64
			// can contain +, / and =.
			String cPickup = "PO_DT=" + Convert.ToBase64String(Encoding.UTF8.GetBytes("PO00010003"));
			Assert.Equal("PO00010003", Field(objScreen.Page(B1 + "ZZEventStatus=RETRIEVE&ZZEventArgs=PICKUP&ZZEventOpts=" + Uri.EscapeDataString(cPickup)), "Txt_PORDTLM_PO_DT"));
			// The panel values come back as hidden fields. The form is expected to show the first
			// line while keeping the lookup text, the column and the UPDATE stage.
			String cPage = objScreen.Page(B1 + "ZZEventStatus=RETRIEVE&ZZEventArgs=ACTIVETAB&UID02580B.lookup=I2&UID02580B.column=PORDTLM.ITEM_NO&UID02580B.stage=UPDATE");
			Assert.Equal("PO00010001,I2,UPDATE", Field(cPage, "Txt_PORDTLM_PO_DT") + "," + Field(cPage, "Txt_Quick_Text") + "," + Field(cPage, "ZZStageCode"));
			Assert.Contains("<option value=\"PORDTLM.ITEM_NO\" selected>", cPage);
		}

		[Fact]
		public void Parent_browses_the_orders_and_shows_the_lines_of_the_order_it_moves_to()
		{
			Screen objScreen = new Screen();
			// PARENT_NEXT from PO0001 moves to PO0002, whose only line is PO00020001, and the
			// lines of PO0001 leave the grid.
			String cPage = objScreen.Page(B1 + "ZZEventStatus=RETRIEVEPARENT|PARENT_NEXT|VIEW");
			Assert.Equal(",PO00020001,PO0002", Message(cPage) + "," + Field(cPage, "Txt_PORDTLM_PO_DT") + "," + Field(cPage, "UID02580A.XPO_NO"));
			Assert.DoesNotContain("<td>PO00010001</td>", cPage);
			// PO0003 is the last header and PO0001 the first.
			Assert.Equal("This is the last record.", Message(objScreen.Page("ZZLiveBlock=B1&UID02580A.XPO_NO=PO0003&ZZEventStatus=RETRIEVEPARENT|PARENT_NEXT|VIEW")));
			Assert.Equal("This is the first record.", Message(objScreen.Page(B1 + "ZZEventStatus=RETRIEVEPARENT|PARENT_PREV|VIEW")));
		}

		[Fact]
		public void New_line_takes_the_defaults_and_AddNew_saves_it()
		{
			Screen objScreen = new Screen();
			// ZZDEFAULT supplies ITEM_NO I2. The expected UOM BOX is I2's PARTBLM row, and PO_NO
			// comes from the header.
			objScreen.Execute("INSERT INTO ZZDEFAULT (UID_CODE, FIELD_NAME, DEFAULT_VALUE) VALUES ('UID02580B', 'ITEM_NO', 'I2')");
			String cPage = objScreen.Page("ZZLiveBlock=B1&UID02580A.XPO_NO=PO0003&ZZEventStatus=DEFAULT||ADDNEW");
			Assert.Equal("PO0003,I2,BOX,ADDNEW", Field(cPage, "Txt_PORDTLM_PO_NO") + "," + Field(cPage, "Txt_PORDTLM_ITEM_NO") + "," + Field(cPage, "Txt_PORDTLM_UOM_CODE") + "," + Field(cPage, "ZZStageCode"));
			// PO0003 has no ZZHDKEY row, so the expected first key is PO00030001 with serial 1.
			cPage = objScreen.Page("ZZLiveBlock=B1&UID02580A.XPO_NO=PO0003&ZZEventStatus=ADDNEW||VIEW" + FORM);
			Assert.Equal("PO00030001,1,Nut,Hex nut", Field(cPage, "Txt_PORDTLM_PO_DT") + "," + Field(cPage, "Txt_PORDTLM_SERIAL_NO") + "," + Field(cPage, "Txt_VARIABLE_ITEM_NAME01") + "," + Field(cPage, "Txt_VARIABLE_ITEM_NAME02"));
			Assert.Contains("<span id=\"Txt_PORDTLM_UZADD_USER\">U1</span>", cPage);
			// SQLite's || joins the stored item and quantity into "I2,4".
			Assert.Equal("I2,4", objScreen.Query("SELECT ITEM_NO || ',' || PO_REQ_QTY AS X FROM PORDTLM WHERE PO_DT = 'PO00030001'")[0].getValue("X"));
		}

		[Fact]
		public void AddNew_shows_the_message_and_saves_nothing_for_a_missing_field_or_an_unknown_item()
		{
			Screen objScreen = new Screen();
			Assert.Equal("PO_UNIT_PRICE must be filled in.", Message(objScreen.Page("ZZLiveBlock=B1&UID02580A.XPO_NO=PO0003&ZZEventStatus=ADDNEW||VIEW" + FORM.Replace("PRICE=0.3", "PRICE="))));
			Assert.Equal("ITEM_NO I9 was not found.", Message(objScreen.Page("ZZLiveBlock=B1&UID02580A.XPO_NO=PO0003&ZZEventStatus=ADDNEW||VIEW" + FORM.Replace("ITEM_NO=I2", "ITEM_NO=I9"))));
			// Neither failed save may leave a line on PO0003 or a ZZHDKEY counter row for it.
			Assert.Empty(objScreen.Query("SELECT * FROM PORDTLM WHERE PO_NO = 'PO0003'"));
			Assert.Empty(objScreen.Query("SELECT * FROM ZZHDKEY WHERE LNK_VALUE = 'PO0003'"));
		}

		[Fact]
		public void Update_saves_the_forms_changes_and_Delete_shows_the_next_line()
		{
			Screen objScreen = new Screen();
			// Retargets FORM to PO0001, adds line PO00010002 as the key and sets a new remark.
			String cForm = FORM.Replace("PO0003", "PO0001") + "&Txt_PORDTLM_PO_DT=PO00010002&Txt_PORDTLM_PO_DT_RMKS=changed";
			Assert.Equal("changed", Field(objScreen.Page(B1 + "ZZEventStatus=UPDATE||VIEW" + cForm), "Txt_PORDTLM_PO_DT_RMKS"));
			Assert.Equal("changed,U1", objScreen.Query("SELECT PO_DT_RMKS || ',' || ZCHG_USER AS X FROM PORDTLM WHERE PO_DT = 'PO00010002'")[0].getValue("X"));
			// After PO00010002 is deleted, the next line of PO0001, PO00010003, is expected on the
			// form.
			Assert.Equal("PO00010003", Field(objScreen.Page(B1 + "ZZEventStatus=DELETE||VIEW" + cForm), "Txt_PORDTLM_PO_DT"));
			Assert.Empty(objScreen.Query("SELECT * FROM PORDTLM WHERE PO_DT = 'PO00010002'"));
		}

		[Fact]
		public void Post_needs_the_POSTED_right()
		{
			Screen objScreen = new Screen();
			Assert.Equal("", Message(objScreen.Page(B1 + "ZZEventStatus=USERDEF|POST|VIEW")));
			// U2 holds only ACCESS and not POSTED.
			Assert.Equal("You have no right to post.", Message(objScreen.Page("ZZLiveBlock=B2&UID02580A.XPO_NO=PO0001&ZZEventStatus=USERDEF|POST|VIEW")));
		}

		[Fact]
		public void The_grid_lists_at_most_15_lines_of_the_order_and_marks_the_current_one()
		{
			Screen objScreen = new Screen();
			// The recursive CTE counts 1 to 20, and printf's %04d pads keys to PO00030001 to
			// PO00030020.
			objScreen.Execute(@"WITH RECURSIVE N(I) AS (SELECT 1 UNION ALL SELECT I + 1 FROM N WHERE I < 20)
				INSERT INTO PORDTLM (PO_DT, PO_NO, SERIAL_NO, ITEM_NO, UOM_CODE, PO_DT_RMKS) SELECT printf('PO0003%04d', I), 'PO0003', I, 'I1', 'PCS', 'line ' || I FROM N");
			String cPage = objScreen.Page("ZZLiveBlock=B1&UID02580A.XPO_NO=PO0003&ZZEventStatus=RETRIEVE|FIRST|VIEW");
			// Only 15 of the 20 lines are expected in the grid, with the loaded first line marked
			// current.
			Assert.Equal(15, Regex.Matches(cPage, "<td>PO0003").Count);
			Assert.Contains("<tr class=\"current\"><td>PO00030001</td>", cPage);
			cPage = objScreen.Page("ZZLiveBlock=B1&UID02580A.XPO_NO=PO0003&Txt_Quick_Field=PORDTLM.PO_DT_RMKS&Txt_Quick_Text=line 2");
			Assert.Equal(2, Regex.Matches(cPage, "<td>PO0003").Count);
		}

		[Fact]
		public void The_page_draws_the_buttons_user_definitions_and_status_to_post_again()
		{
			Screen objScreen = new Screen();
			// Renames ITEM_NO to Part No. and expects PO_DT_RMKS to be drawn as a hidden input.
			objScreen.Execute("INSERT INTO ZZUSRDEFINE (UID_CODE, TABLE_NAME, COLUMN_NAME, CAPTION, STAGEU_STATUS) VALUES ('UID02580B', 'PORDTLM', 'ITEM_NO', 'Part No.', ''), ('UID02580B', 'PORDTLM', 'PO_DT_RMKS', '', 'HIDDEN')");
			String cPage = objScreen.Page(B1);
			// On a bare open only First shows. Next has NEED_DATA 'YES' and is expected once a
			// line is loaded, and Save (STAGES 'ADDNEW') only on the ADDNEW stage.
			Assert.Contains("<div class=\"toolbar\"><button type=\"submit\" name=\"ZZEventStatus\" value=\"RETRIEVE|FIRST|VIEW\">First</button></div>", cPage);
			Assert.Contains("value=\"USERDEF|POST|VIEW\">Post</button>", cPage);
			Assert.Contains(">Print</button>", cPage);
			Assert.Contains("<label for=\"Txt_PORDTLM_ITEM_NO\">Part No.</label>", cPage);
			Assert.Contains("<input type=\"hidden\" name=\"Txt_PORDTLM_PO_DT_RMKS\"", cPage);
			// The block, screen and header key are printed back so the next request can carry
			// them.
			Assert.Equal("B1,UID02580B,PO0001", Field(cPage, "ZZLiveBlock") + "," + Field(cPage, "ZZXNowBlock") + "," + Field(cPage, "UID02580A.XPO_NO"));
			Assert.Contains(">Next</button>", objScreen.Page(B1 + "ZZEventStatus=RETRIEVE|FIRST|VIEW"));
			Assert.Contains("<div class=\"toolbar\"><button type=\"submit\" name=\"ZZEventStatus\" value=\"ADDNEW||VIEW\">Save</button></div>", objScreen.Page(B1 + "ZZEventStatus=DEFAULT||ADDNEW"));
		}
	}
}
