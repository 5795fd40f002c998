// Stand-in for the framework's utilities (Ixlelin.Framework.Util): conversions, formatting, the request
// and the setting IXLELIN_DB, tracing to System.Diagnostics.Trace, and the name/value splitter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
	public class XConvert
	{
		public String ZZLiveBlock { get; set; } = "";
		public StreamContext Trans { get; set; }

		/// <summary>
		/// A date as yyyy/MM/dd, no date as "".
		/// </summary>
		public String ToString(Object oValue)
		{
			if (oValue is DateTime)
				return (DateTime)oValue == DateTime.MinValue ? "" : ((DateTime)oValue).ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
			return oValue == null ? "" : Convert.ToString(oValue, CultureInfo.InvariantCulture);
		}

		public String ToDateTimeString(DateTime dValue)
		{
			return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		public Int32 ToInt(Object oValue)
		{
			return Convert.ToInt32(ToDecimal(oValue));
		}

		public Decimal ToDecimal(Object oValue)
		{
			String cValue = ToString(oValue);
			return cValue == "" ? 0 : Convert.ToDecimal(cValue, CultureInfo.InvariantCulture);
		}

		public DateTime ToDateTime(Object oValue)
		{
			if (oValue is DateTime)
				return (DateTime)oValue;
			String cValue = ToString(oValue);
			return cValue == "" ? DateTime.MinValue : DateTime.Parse(cValue, CultureInfo.InvariantCulture);
		}
	}

	public class ZZGeneral
	{
		/// <summary>
		/// The SQLite file, from the setting IXLELIN_DB.
		/// </summary>
		public static String DbName()
		{
			return Environment.GetEnvironmentVariable("IXLELIN_DB") ?? "";
		}

		public static String XRequest(String cName)
		{
			return HttpContext.Current.Request.QueryString[cName] ?? "";
		}

		public static String Base64Encoder(String cText)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
		}

		public static String Base64Decoder(String cText)
		{
			return Encoding.UTF8.GetString(Convert.FromBase64String(cText));
		}

		public static String FormatNumber(Decimal dValue, Int32 iDecimals)
		{
			return dValue.ToString("F" + iDecimals, CultureInfo.InvariantCulture);
		}
	}

	public class ZZDebug
	{
		public static void Write(String cFile, Object oValue)
		{
			System.Diagnostics.Trace.WriteLine(cFile + ": " + oValue);
		}
	}

	public class ZZTrace
	{
		public static void Write(String cFile, String cText)
		{
			System.Diagnostics.Trace.WriteLine(cFile + ": " + cText);
		}
	}

	/// <summary>
	/// Splits "a=b|c=d" into names (XObject, in order) and values, Base64-decoding the values when asked.
	/// </summary>
	public class Spliter
	{
		private String _Text;
		private Dictionary<String, String> _Values = new Dictionary<String, String>();

		public Char Separator { get; set; } = '|';
		public Char Separatorb { get; set; } = '=';
		public Boolean DecodeBase64 { get; set; }
		public ArrayList XObject { get; } = new ArrayList();

		public Spliter(String cText)
		{
			_Text = cText;
		}

		public void Split()
		{
			foreach (String cPair in _Text.Split(Separator))
			{
				Int32 iAt = cPair.IndexOf(Separatorb);
				if (iAt < 0)
					continue;
				String cName = cPair.Substring(0, iAt);
				String cValue = cPair.Substring(iAt + 1);
				XObject.Add(cName);
				_Values[cName] = DecodeBase64 ? ZZGeneral.Base64Decoder(cValue) : cValue;
			}
		}

		public String this[String cName]
		{
			get
			{
				return _Values[cName];
			}
		}
	}
}
