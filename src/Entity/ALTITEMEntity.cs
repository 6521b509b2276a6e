/*
 * Holds one row of the ALTITEM table as plain get/set properties. Each property carries an
 * AttributeMapping that names the table and its column, for mapping code outside this class to
 * use. The properties do no checks, conversions or change tracking. Every backing field starts at
 * a non-null default, so a new entity reads as empty strings, zero numbers and DateTime.MinValue
 * until it is set. The string setters still accept null.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// A pair of alternative items: in assembly ASSM_NO, component ITEM_NO may be replaced by ALT_ITEM at XCHG_QTY (table ALTITEM).
	/// </summary>
	public class ALTITEMEntity : EntityObject
	{
		/// <summary>
		/// Although it is written after the field on the same line, the attribute binds to the next
		/// declaration, the ASSM_NO property. The mapping therefore sits on the property rather
		/// than the backing field, and the same holds on every line below.
		/// </summary>
		private string _ASSM_NO = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ASSM_NO")]
		public string ASSM_NO { get { return _ASSM_NO; } set { _ASSM_NO = value; } }
		private string _ITEM_NO = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ITEM_NO")]
		public string ITEM_NO { get { return _ITEM_NO; } set { _ITEM_NO = value; } }
		private string _ALT_ITEM = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ALT_ITEM")]
		public string ALT_ITEM { get { return _ALT_ITEM; } set { _ALT_ITEM = value; } }
		/// <summary>
		/// XCHG_QTY starts at 0, so an entity that was never filled reads as an exchange quantity
		/// of zero. The setter takes any decimal, including negatives.
		/// </summary>
		private decimal _XCHG_QTY = 0; [AttributeMapping(TableName = "ALTITEM", ColumnName = "XCHG_QTY")]
		public decimal XCHG_QTY { get { return _XCHG_QTY; } set { _XCHG_QTY = value; } }
		private string _PRI_CODE = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "PRI_CODE")]
		public string PRI_CODE { get { return _PRI_CODE; } set { _PRI_CODE = value; } }
		private string _ALT_REFX = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ALT_REFX")]
		public string ALT_REFX { get { return _ALT_REFX; } set { _ALT_REFX = value; } }
		private string _ALT_LOCX = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ALT_LOCX")]
		public string ALT_LOCX { get { return _ALT_LOCX; } set { _ALT_LOCX = value; } }
		private string _ALT_RMKS = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ALT_RMKS")]
		public string ALT_RMKS { get { return _ALT_RMKS; } set { _ALT_RMKS = value; } }
		/// <summary>
		/// The six security code strings and ZSECURITY_RIGHT are stored exactly as given; nothing
		/// here checks them or combines them.
		/// </summary>
		private string _ZSECURITY_CODE1 = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ZSECURITY_CODE1")]
		public string ZSECURITY_CODE1 { get { return _ZSECURITY_CODE1; } set { _ZSECURITY_CODE1 = value; } }
		private string _ZSECURITY_CODE2 = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ZSECURITY_CODE2")]
		public string ZSECURITY_CODE2 { get { return _ZSECURITY_CODE2; } set { _ZSECURITY_CODE2 = value; } }
		private string _ZSECURITY_CODE3 = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ZSECURITY_CODE3")]
		public string ZSECURITY_CODE3 { get { return _ZSECURITY_CODE3; } set { _ZSECURITY_CODE3 = value; } }
		private string _ZSECURITY_CODE4 = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ZSECURITY_CODE4")]
		public string ZSECURITY_CODE4 { get { return _ZSECURITY_CODE4; } set { _ZSECURITY_CODE4 = value; } }
		private string _ZSECURITY_CODE5 = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ZSECURITY_CODE5")]
		public string ZSECURITY_CODE5 { get { return _ZSECURITY_CODE5; } set { _ZSECURITY_CODE5 = value; } }
		private string _ZSECURITY_CODE6 = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ZSECURITY_CODE6")]
		public string ZSECURITY_CODE6 { get { return _ZSECURITY_CODE6; } set { _ZSECURITY_CODE6 = value; } }
		private int _ZSECURITY_RIGHT = 0; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT { get { return _ZSECURITY_RIGHT; } set { _ZSECURITY_RIGHT = value; } }
		/// <summary>
		/// DateTime cannot be null, so DateTime.MinValue serves as the unset value for ZADD_DATE
		/// and ZCHG_DATE. A test for a missing date must compare against it.
		/// </summary>
		private DateTime _ZADD_DATE = DateTime.MinValue; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ZADD_DATE")]
		public DateTime ZADD_DATE { get { return _ZADD_DATE; } set { _ZADD_DATE = value; } }
		private string _ZADD_USER = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ZADD_USER")]
		public string ZADD_USER { get { return _ZADD_USER; } set { _ZADD_USER = value; } }
		/// <summary>
		/// Changing another property does not touch ZCHG_DATE or ZCHG_USER; they change only when
		/// set directly.
		/// </summary>
		private DateTime _ZCHG_DATE = DateTime.MinValue; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ZCHG_DATE")]
		public DateTime ZCHG_DATE { get { return _ZCHG_DATE; } set { _ZCHG_DATE = value; } }
		private string _ZCHG_USER = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ZCHG_USER")]
		public string ZCHG_USER { get { return _ZCHG_USER; } set { _ZCHG_USER = value; } }
	}
}
