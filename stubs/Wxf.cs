// Stand-in for the framework's grid (Ixlelin.Framework.Wxf): runs the stored query of USQL_CODE (ZZUSQL)
// with its where clauses as parameters and draws the rows as a plain HTML table.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Wxf
{
	public class WebCellsPanel
	{
		private List<String> _Clauses = new List<String>();
		private List<Object> _Values = new List<Object>();
		private VContexts _Rows = new VContexts();
		private Int32 _Pointer = -1;

		public String Name { get; set; } = "";
		public String UID_CODE { get; set; } = "";
		public String USQL_CODE { get; set; } = "";
		public String ZZLOGON_ID { get; set; } = "";
		public String ZZLiveBlock { get; set; } = "";
		public String LOGON_LANG { get; set; } = "";
		public String ZZMUKI_EDITION { get; set; } = "";
		public String ZZEventArgs { get; set; } = "";
		public String STAGEU_STATUS { get; set; } = "";
		public String DbName { get; set; } = "";
		public String Pointer_Value { get; set; } = "";
		public Boolean IsRender { get; set; }
		public Boolean WxfLook_Up { get; set; } = true;
		public Int32 PageSize { get; set; }
		public Int32 Height { get; set; }
		public VContexts VIEW_STATUS { get; set; } = new VContexts();
		public StreamContext Trans { get; set; }

		/// <summary>
		/// The column equals the value.
		/// </summary>
		public void AddSimpleWhereClause(String cTable, String cColumn, String cValue)
		{
			_Clauses.Add(StreamContext.Quote(cTable + "." + cColumn) + " = @p" + _Values.Count);
			_Values.Add(cValue);
		}

		/// <summary>
		/// Any of the columns (one, or a ';' list) contains the text.
		/// </summary>
		public void AddXWhereClause(String cName, String cColumns, String cText)
		{
			List<String> objAny = new List<String>();
			foreach (String cColumn in cColumns.Split(';'))
			{
				if (cColumn == "")
					continue;
				objAny.Add(StreamContext.Quote(cColumn) + " LIKE '%' || @p" + _Values.Count + " || '%'");
				_Values.Add(cText);
			}
			if (objAny.Count > 0)
				_Clauses.Add("(" + String.Join(" OR ", objAny) + ")");
		}

		/// <summary>
		/// Reads at most PageSize rows and marks the one that Pointer_Value (Base64 of "COLUMN=value") names.
		/// </summary>
		public void Process()
		{
			if (USQL_CODE == "")
				return;
			XContext objQuery = Trans.Query("SELECT * FROM ZZUSQL WHERE USQL_CODE = @p0", USQL_CODE)[0];
			String cSql = objQuery.getValue("SQL_TEXT");
			if (_Clauses.Count > 0)
				cSql += " WHERE " + String.Join(" AND ", _Clauses);
			if (objQuery.getValue("ORDER_BY") != "")
				cSql += " ORDER BY " + objQuery.getValue("ORDER_BY");
			_Rows = Trans.Query(cSql + " LIMIT " + PageSize, _Values.ToArray());
			String cPointer = Pointer_Value == "" ? "" : ZZGeneral.Base64Decoder(Pointer_Value);
			Int32 iAt = cPointer.IndexOf('=');
			if (iAt < 0)
				return;
			for (Int32 i = 0; i < _Rows.Count; i++)
			{
				if (_Rows[i].getValue(cPointer.Substring(0, iAt)) == cPointer.Substring(iAt + 1))
					_Pointer = i;
			}
		}

		internal void Render(TextWriter objWriter)
		{
			if (!IsRender)
				return;
			objWriter.Write("<table class=\"grid\" id=\"" + HttpUtility.HtmlAttributeEncode(Name) + "\">\n");
			if (_Rows.Count > 0)
			{
				objWriter.Write("<tr>");
				foreach (String cColumn in _Rows[0].Names)
					objWriter.Write("<th>" + HttpUtility.HtmlEncode(cColumn) + "</th>");
				objWriter.Write("</tr>\n");
			}
			XConvert objConvert = new XConvert();
			for (Int32 i = 0; i < _Rows.Count; i++)
			{
				objWriter.Write(i == _Pointer ? "<tr class=\"current\">" : "<tr>");
				foreach (String cColumn in _Rows[i].Names)
					objWriter.Write("<td>" + HttpUtility.HtmlEncode(objConvert.ToString(_Rows[i][cColumn])) + "</td>");
				objWriter.Write("</tr>\n");
			}
			objWriter.Write("</table>\n");
		}
	}
}
