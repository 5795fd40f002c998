// Stand-in for the framework's business services (Ixlelin.Framework.Business): the business object's base,
// rights, data permissions, settings, defaults and serial keys, kept in the tables of stubs/Ixlelin.sql.
using System;
using System.Globalization;
using Dot.StreamObject;
using Ixlelin.Framework.PNML;

namespace Ixlelin.Framework.Business
{
	public abstract class XBBusinessLogic
	{
		public StreamContext Trans { get; set; }
		public StreamContext ReadMode { get; set; }
		public String ZZLiveBlock { get; set; } = "";
		public String ZZLOGON_ID { get; set; } = "";
		public String LOGON_LANG { get; set; } = "";
		public String STAGE_CODE { get; set; } = "";
		public String ATVT_CODE { get; set; } = "";
		public String DATA_STATUS { get; set; } = "";
		public Int32 DATA_NUMBER { get; set; }
		public String PREV_DATA { get; set; } = "";
		public String COLUMN_REFX { get; set; } = "";
		public String COLUMN_DATA { get; set; } = "";
		public String UZADD_DATE { get; set; } = "";
		public String UZADD_USER { get; set; } = "";
		public String UZCHG_DATE { get; set; } = "";
		public String UZCHG_USER { get; set; } = "";
		public String USECURITY_CODE1 { get; set; } = "";
		public String USECURITY_CODE2 { get; set; } = "";
		public String USECURITY_CODE3 { get; set; } = "";
		public String USECURITY_CODE4 { get; set; } = "";
		public String USECURITY_CODE5 { get; set; } = "";
		public String USECURITY_CODE6 { get; set; } = "";
		public Int32 USECURITY_RIGHT { get; set; }
		public String UXDIR_CODE { get; set; } = "";

		public abstract void Update();
		public abstract void Validate();
		public abstract void Default();
		public abstract void Retrieve(XEventArgs objEventArgs);
		public abstract void RetrieveParent(XEventArgs objEventArgs);
		public abstract void AddNew();
		public abstract void Delete();
		public abstract void PNMLEvent(Object sender, PNMLEventArgs e);
		public abstract void Post();
		public abstract void Approve();
		public abstract void UserDefine(XEventArgs cMethod);
		public abstract void Trigger(String cAction);
		public abstract void TriggerBef(String cAction);
		public abstract void TriggerAft(String cAction);
	}

	/// <summary>
	/// A screen's rights: a row of ZZDOCSRIGHT for the screen, the user and the right.
	/// </summary>
	public class ZZDocsPermission
	{
		public String ZZLiveBlock { get; set; } = "";
		public StreamContext Trans { get; set; }

		public Boolean AccessRight(String cUID_CODE, String cLOGON_ID, String cRIGHT_CODE)
		{
			return Trans.Query("SELECT 1 FROM ZZDOCSRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2", cUID_CODE, cLOGON_ID, cRIGHT_CODE).Count > 0;
		}
	}

	/// <summary>
	/// The user's security codes for TABLE_NAME (ZZDATAAUTH): a row is visible, changeable and deletable when
	/// each of its ZSECURITY_CODEn equals the user's non-empty code n.
	/// </summary>
	public class ZZDataPermission
	{
		public String ZZLiveBlock { get; set; } = "";
		public StreamContext Trans { get; set; }
		public String TABLE_NAME { get; set; } = "";
		public String ZZLOGON_ID { get; set; } = "";
		public XContext ACCESS_AUTH { get; private set; } = new XContext();

		private XContext Auth()
		{
			VContexts objRows = Trans.Query("SELECT * FROM ZZDATAAUTH WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, TABLE_NAME);
			return objRows.Count > 0 ? objRows[0] : new XContext();
		}

		public void DataAccessRight()
		{
			ACCESS_AUTH = Auth();
		}

		public void AccessCondition(Condition objCondition)
		{
			XContext objAuth = Auth();
			for (Int32 i = 1; i <= 6; i++)
			{
				if (objAuth.getValue("SECURITY_CODE" + i) != "")
					objCondition.AddEqualTo("ZSECURITY_CODE" + i, objAuth.getValue("SECURITY_CODE" + i));
			}
		}

		public void UpdateCondition(Condition objCondition)
		{
			AccessCondition(objCondition);
		}

		public void DeleteCondition(Condition objCondition)
		{
			AccessCondition(objCondition);
		}
	}

	/// <summary>
	/// Settings (ZZSETTING): the user's value, else the common one (LOGON_ID ''), else the default; YES is true.
	/// </summary>
	public class ZZSetting
	{
		public String ZZLOGON_ID { get; set; } = "";
		public StreamContext Trans { get; set; }

		public Boolean getBoolean(String cName, String cDefault)
		{
			VContexts objRows = Trans.Query("SELECT SET_VALUE FROM ZZSETTING WHERE SET_NAME = @p0 AND LOGON_ID IN (@p1, '') ORDER BY LOGON_ID DESC", cName, ZZLOGON_ID);
			String cValue = objRows.Count > 0 ? objRows[0].getValue("SET_VALUE") : cDefault;
			return cValue.ToUpper() == "YES";
		}
	}

	/// <summary>
	/// The screen's stored defaults (ZZDEFAULT), empty values, and the add and change stamps.
	/// </summary>
	public class ZZDefault
	{
		public String UID_CODE { get; set; } = "";
		public String ZZLiveBlock { get; set; } = "";
		public String ZZLOGON_ID { get; set; } = "";
		public StreamContext Trans { get; set; }

		public T getDefault<T>(String cField, T oValue)
		{
			VContexts objRows = Trans.Query("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND FIELD_NAME = @p1", UID_CODE, cField);
			if (objRows.Count == 0)
				return oValue;
			return (T)Convert.ChangeType(objRows[0].getValue("DEFAULT_VALUE"), typeof(T), CultureInfo.InvariantCulture);
		}

		public Boolean IsNull(String cValue)
		{
			return String.IsNullOrEmpty(cValue);
		}

		public Boolean IsNull(Decimal dValue)
		{
			return dValue == 0;
		}

		public Boolean IsNull(DateTime dValue)
		{
			return dValue == DateTime.MinValue;
		}

		public DateTime ZADD_DATE
		{
			get
			{
				return DateTime.Now;
			}
		}

		public String ZADD_USER
		{
			get
			{
				return ZZLOGON_ID;
			}
		}

		public DateTime ZCHG_DATE
		{
			get
			{
				return DateTime.Now;
			}
		}

		public String ZCHG_USER
		{
			get
			{
				return ZZLOGON_ID;
			}
		}
	}

	/// <summary>
	/// Serial numbers (ZZHDKEY) per prefix, table and linked value: getSerial takes the next LAST_NO, and
	/// DT_NO is the linked value followed by it in four digits.
	/// </summary>
	public class ZZHDKeyLib
	{
		private String _LNK_COLUMN = "";

		public StreamContext Trans { get; set; }
		public String PREFIX_CODE { get; set; } = "";
		public String LNK_COLUMN_VALUE { get; set; } = "";
		public Int32 LAST_NO { get; private set; }
		public String DT_NO { get; private set; } = "";

		public void LNK_COLUMN(String cColumn, String cValue)
		{
			_LNK_COLUMN = cColumn;
			LNK_COLUMN_VALUE = cValue;
		}

		public void getSerial(String cTable)
		{
			VContexts objRows = Trans.Query("SELECT LAST_NO FROM ZZHDKEY WHERE PREFIX_CODE = @p0 AND TABLE_NAME = @p1 AND LNK_VALUE = @p2", PREFIX_CODE, cTable, LNK_COLUMN_VALUE);
			LAST_NO = (objRows.Count > 0 ? objRows[0].getInteger("LAST_NO") : 0) + 1;
			Trans.Execute("INSERT OR REPLACE INTO ZZHDKEY (PREFIX_CODE, TABLE_NAME, LNK_VALUE, LNK_COLUMN, LAST_NO) VALUES (@p0, @p1, @p2, @p3, @p4)", PREFIX_CODE, cTable, LNK_COLUMN_VALUE, _LNK_COLUMN, LAST_NO);
			DT_NO = LNK_COLUMN_VALUE + LAST_NO.ToString("0000");
		}
	}
}
