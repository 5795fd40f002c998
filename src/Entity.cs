/*
 * Plain data classes, each holding one row of a purchase-order table (headers, their lines, items
 * and units) with the columns as read-write properties. Every text property starts as "", so a new
 * instance never has null text. Dates start at DateTime.MinValue and numbers at zero until they
 * are set.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// PORHDTM: purchase-order headers, key PO_NO.
	/// </summary>
	public class PORHDTMEntity : EntityObject
	{
		public String PO_NO { get; set; } = "";
		/// <summary>
		/// This date has no initializer, unlike the text columns, so it stays DateTime.MinValue
		/// until assigned; ZCHG_DATE behaves the same way.
		/// </summary>
		public DateTime ZADD_DATE { get; set; }
		public String ZADD_USER { get; set; } = "";
		public DateTime ZCHG_DATE { get; set; }
		public String ZCHG_USER { get; set; } = "";
		public String ZSECURITY_CODE1 { get; set; } = "";
		public String ZSECURITY_CODE2 { get; set; } = "";
		public String ZSECURITY_CODE3 { get; set; } = "";
		public String ZSECURITY_CODE4 { get; set; } = "";
		public String ZSECURITY_CODE5 { get; set; } = "";
		public String ZSECURITY_CODE6 { get; set; } = "";
	}

	/// <summary>
	/// PORDTLM: purchase-order lines, key PO_DT.
	/// </summary>
	public class PORDTLMEntity : EntityObject
	{
		public String PO_NO { get; set; } = "";
		/// <summary>
		/// PO_DT is this class's own key, while PO_NO carries the same column as the header's key.
		/// </summary>
		public String PO_DT { get; set; } = "";
		public Int32 SERIAL_NO { get; set; }
		public String ITEM_NO { get; set; } = "";
		public Decimal PO_REQ_QTY { get; set; }
		public Decimal PO_REC_QTY { get; set; }
		public Decimal PO_UNIT_PRICE { get; set; }
		public Decimal UNIT_RATE { get; set; }
		public DateTime PO_REQ_DATE { get; set; }
		public String UOM_CODE { get; set; } = "";
		public String PO_DT_RMKS { get; set; } = "";
		public DateTime ZADD_DATE { get; set; }
		public String ZADD_USER { get; set; } = "";
		public DateTime ZCHG_DATE { get; set; }
		public String ZCHG_USER { get; set; } = "";
		public String ZSECURITY_CODE1 { get; set; } = "";
		public String ZSECURITY_CODE2 { get; set; } = "";
		public String ZSECURITY_CODE3 { get; set; } = "";
		public String ZSECURITY_CODE4 { get; set; } = "";
		public String ZSECURITY_CODE5 { get; set; } = "";
		public String ZSECURITY_CODE6 { get; set; } = "";
		/// <summary>
		/// This is the only security column that is a number; it starts at zero.
		/// </summary>
		public Int32 ZSECURITY_RIGHT { get; set; }
	}

	/// <summary>
	/// PARTBLM: items, key ITEM_NO.
	/// </summary>
	public class PARTBLMEntity : EntityObject
	{
		public String ITEM_NO { get; set; } = "";
		public String ITEM_NAME01 { get; set; } = "";
		public String ITEM_NAME02 { get; set; } = "";
		/// <summary>
		/// UOM_CODE has the same name as the key of UOMTBLMEntity below.
		/// </summary>
		public String UOM_CODE { get; set; } = "";
	}

	/// <summary>
	/// UOMTBLM: units, key UOM_CODE.
	/// </summary>
	public class UOMTBLMEntity : EntityObject
	{
		public String UOM_CODE { get; set; } = "";
	}
}
