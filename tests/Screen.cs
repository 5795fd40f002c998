/*
 * Builds a fresh SQLite file for each instance and hands out StreamContext objects that point at
 * it. The file goes in the temp folder, made by Program.CreateDatabase from the two SQL scripts
 * and then filled with the given rows. Execute and Query each open a context of their own, use it
 * and close it. Business gives a business object two contexts that stay open with it. Page points
 * the program at the file through a process-wide environment variable, so parallel tests would
 * overwrite each other's path; the assembly attribute below turns parallel runs off.
 */
using System;
using System.IO;
using Dot.StreamObject;
using Ixlelin.Example;
using Ixlelin.UserPanel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.Tests
{
	/// <summary>
	/// A SQLite file made from the two SQL files and the test's rows, and the screen run on it as the example runs it.
	/// </summary>
	public class Screen
	{
		/// <summary>
		/// Seed rows the tests depend on. U1 holds every right on UID02580B, U2 only ACCESS, and U3
		/// none. Blocks B1 to B3 are valid and B0 is not. PO0001 has three lines, PO0002 has one
		/// and PO0003 has none. ZZHDKEY records LAST_NO 3 for PO0001.
		/// </summary>
		public const String ROWS = @"
INSERT INTO ZZDOCSRIGHT (UID_CODE, LOGON_ID, RIGHT_CODE) VALUES ('UID02580B', 'U1', 'ACCESS'), ('UID02580B', 'U1', 'ADDNEW'),
	('UID02580B', 'U1', 'UPDATE'), ('UID02580B', 'U1', 'DELETE'), ('UID02580B', 'U1', 'POSTED'), ('UID02580B', 'U1', 'Approve'), ('UID02580B', 'U1', 'SECURITY_CODE'),
	('UID02580B', 'U2', 'ACCESS');
INSERT INTO ZZLIVEBLOCK (LIVE_BLOCK, LOGON_ID, LOGON_LANG, VALID) VALUES ('B1', 'U1', 'EN', 'YES'), ('B2', 'U2', 'EN', 'YES'), ('B3', 'U3', 'EN', 'YES'), ('B0', 'U1', 'EN', 'NO');
INSERT INTO ZZBTNS (BTNS_CODE, BTN_CODE, BTN_CLASS_CODE, CAPTION, EVENT_STATUS, EVENT_ARGS, EVENT_STAGE, NEED_DATA, STAGES, ORDINAL) VALUES
	('BASIC', 'FIRST', 'TOOLBAR', 'First', 'RETRIEVE', 'FIRST', 'VIEW', 'NO', ',VIEW', 1), ('BASIC', 'NEXT', 'TOOLBAR', 'Next', 'RETRIEVE', 'NEXT', 'VIEW', 'YES', ',VIEW', 2),
	('BASIC', 'SAVE', 'TOOLBAR', 'Save', 'ADDNEW', '', 'VIEW', 'NO', 'ADDNEW', 3), ('UID02580B_FUNS', 'POST', 'FUNS', 'Post', 'USERDEF', 'POST', 'VIEW', 'NO', '', 1),
	('ADVANCE', 'PRINT', 'PRINT', 'Print', '', '', '', 'NO', '', 1);
INSERT INTO UOMTBLM (UOM_CODE) VALUES ('PCS'), ('BOX');
INSERT INTO PARTBLM (ITEM_NO, ITEM_NAME01, ITEM_NAME02, UOM_CODE) VALUES ('I1', 'Bolt', 'Hex bolt', 'PCS'), ('I2', 'Nut', 'Hex nut', 'BOX');
INSERT INTO PORHDTM (PO_NO, ZADD_USER) VALUES ('PO0001', 'H1'), ('PO0002', 'H2'), ('PO0003', 'H3');
INSERT INTO PORDTLM (PO_DT, PO_NO, SERIAL_NO, ITEM_NO, PO_REQ_QTY, PO_UNIT_PRICE, UNIT_RATE, PO_REQ_DATE, UOM_CODE, PO_DT_RMKS, ZADD_DATE, ZADD_USER, ZSECURITY_CODE1) VALUES
	('PO00010001', 'PO0001', 1, 'I1', 10, 12.5, 1, '2026-12-31 00:00:00', 'PCS', 'bolts', '2026-12-01 08:00:00', 'U1', 'A'),
	('PO00010002', 'PO0001', 2, 'I2', 5, 0.25, 1, '2027-01-15 00:00:00', 'BOX', 'nuts', '2026-12-02 08:00:00', 'U1', 'B'),
	('PO00010003', 'PO0001', 3, 'I1', 7, 12.5, 1, '2027-02-01 00:00:00', 'PCS', 'more bolts', '2026-12-03 08:00:00', 'U1', 'A'),
	('PO00020001', 'PO0002', 1, 'I2', 1, 0.25, 1, '2027-03-01 00:00:00', 'BOX', 'other order', '2026-12-04 08:00:00', 'U1', 'A');
INSERT INTO ZZHDKEY (PREFIX_CODE, TABLE_NAME, LNK_VALUE, LNK_COLUMN, LAST_NO) VALUES ('UID02580B', 'PORDTLM', 'PO0001', 'PO_NO', 3);
";

		/// <summary>
		/// Full path of this instance's database file, set once in the constructor and read by
		/// Context and Page.
		/// </summary>
		public String DbName { get; private set; }

		/// <summary>
		/// A caller can pass different SQL in place of ROWS to seed another set of rows.
		/// </summary>
		public Screen(String cRows = ROWS)
		{
			// The GUID in "N" format (32 hex digits, no hyphens) gives each instance its own file,
			// so no two tests share data.
			DbName = Path.Combine(Path.GetTempPath(), "UID02580B-" + Guid.NewGuid().ToString("N") + ".db");
			// Execute runs only after CreateDatabase, so the rows go into the file built from the
			// two scripts.
			Program.CreateDatabase(DbName, "Ixlelin.sql", "UID02580B.sql");
			Execute(cRows);
		}

		/// <summary>
		/// Runs SQL with positional values and commits before closing. Later Query and Page calls
		/// open new contexts on the same file, so they can rely on these rows.
		/// </summary>
		public void Execute(String cSql, params Object[] oValues)
		{
			StreamContext objContext = Context(true);
			objContext.Execute(cSql, oValues);
			objContext.Commit();
			objContext.Close();
		}

		/// <summary>
		/// The rows are returned after the context is closed; callers index them as [0] and read
		/// columns with getValue.
		/// </summary>
		public VContexts Query(String cSql, params Object[] oValues)
		{
			StreamContext objContext = Context(false);
			VContexts objRows = objContext.Query(cSql, oValues);
			objContext.Close();
			return objRows;
		}

		/// <summary>
		/// Each call makes a new context; nothing is shared between calls, so whoever takes one is
		/// the one to close it.
		/// </summary>
		public StreamContext Context(Boolean bWriteable)
		{
			StreamContext objContext = new StreamContext();
			objContext.DbName = DbName;
			objContext.Writeable = bWriteable;
			return objContext;
		}

		/// <summary>
		/// The business object as the screen wires it: Trans and ReadMode set, then Initialize.
		/// </summary>
		public UID02580BBB Business(String cLOGON_ID = "U1", String cPO_NO = "PO0001")
		{
			UID02580BBB objBusiness = new UID02580BBB();
			objBusiness.ZZLOGON_ID = cLOGON_ID;
			// Trans gets a writeable context and ReadMode a read-only one; neither is closed here.
			objBusiness.Trans = Context(true);
			objBusiness.ReadMode = Context(false);
			objBusiness.Initialize();
			objBusiness.PO_NO = cPO_NO;
			return objBusiness;
		}

		/// <summary>
		/// One request of the screen, as the example runs it; the page it prints.
		/// </summary>
		public String Page(String cQuery)
		{
			// Set on every call, because the variable is process-wide and the last Screen to call
			// Page would otherwise decide which file Run opens.
			Environment.SetEnvironmentVariable("IXLELIN_DB", DbName);
			// Run writes the page into this writer; the tests search the returned text with
			// regular expressions.
			StringWriter objPage = new StringWriter();
			Program.Run(cQuery, objPage);
			return objPage.ToString();
		}
	}
}
