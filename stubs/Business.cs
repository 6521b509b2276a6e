// Replaces the maker's framework here: its business services (Ixlelin.Framework.Business), written
// anew over the framework tables of the SQLite schema (ZZDOCS_RIGHT, ZZDATA_AUTH, ZZSETTING, ZZDEFAULT).
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework.Business
{
	public class BLogic
	{
		public StreamContext Trans { get; set; }
		public string ZZLiveBlock { get; set; } = "";
		public string ZZLOGON_ID { get; set; } = "";
	}

	/// <summary>The rights of a login on a panel (ACCESS, ADDNEW, UPDATE, DELETE, SECURITY_CODE ...).</summary>
	public class ZZDocsPermission
	{
		public string ZZLiveBlock { get; set; } = "";
		public StreamContext Trans { get; set; }

		public bool AccessRight(string uidCode, string logonId, string right)
		{
			QueryText q = new QueryText();
			q.Text = "SELECT 1 FROM ZZDOCS_RIGHT WHERE UID_CODE = " + q.Add(uidCode) + " AND LOGON_ID = " + q.Add(logonId) + " AND RIGHT_CODE = " + q.Add(right);
			return Trans.Query(q, 1).Count > 0;
		}
	}

	/// <summary>The security codes of a login for a table: they restrict the rows it reads, updates and deletes.</summary>
	public class ZZDataPermission
	{
		public string ZZLiveBlock { get; set; } = "";
		public StreamContext Trans { get; set; }
		public string TABLE_NAME { get; set; } = "";
		public string ZZLOGON_ID { get; set; } = "";
		public VContexts ACCESS_AUTH { get; private set; } = new VContexts();

		private VContexts Load()
		{
			QueryText q = new QueryText();
			q.Text = "SELECT SECURITY_CODE1, SECURITY_CODE2, SECURITY_CODE3, SECURITY_CODE4, SECURITY_CODE5, SECURITY_CODE6, SECURITY_RIGHT FROM ZZDATA_AUTH WHERE LOGON_ID = "
				+ q.Add(ZZLOGON_ID) + " AND TABLE_NAME = " + q.Add(TABLE_NAME);
			return Trans.Rows(q).FirstOrDefault() ?? new VContexts();
		}

		public void DataAccessRight() { ACCESS_AUTH = Load(); }

		private void Restrict(Condition condition)
		{
			VContexts auth = Load();
			for (int n = 1; n <= 6; n++)
			{
				string code = auth.getValue("SECURITY_CODE" + n);
				if (code != "") { condition.Equals("ZSECURITY_CODE" + n, code); }
			}
		}

		public void AccessCondition(Condition condition) { Restrict(condition); }
		public void UpdateCondition(Condition condition) { Restrict(condition); }
		public void DeleteCondition(Condition condition) { Restrict(condition); }
	}

	public class ZZSetting
	{
		public string ZZLOGON_ID { get; set; } = "";
		public StreamContext Trans { get; set; }

		/// <summary>The setting of the login, else the general one (LOGON_ID ''), else the default; YES/Y/TRUE/1 is true.</summary>
		public bool getBoolean(string name, string defaultValue)
		{
			QueryText q = new QueryText();
			q.Text = "SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = " + q.Add(name) + " AND LOGON_ID IN (" + q.Add(ZZLOGON_ID) + ", '') ORDER BY LOGON_ID DESC";
			VContexts row = Trans.Rows(q).FirstOrDefault();
			return Util.Util.IsYes(row != null ? row.getValue("SETTING_VALUE") : defaultValue);
		}
	}

	/// <summary>The panel's stored default of a column, given to an empty value.</summary>
	public class ZZDefault
	{
		public string UID_CODE { get; set; } = "";
		public string ZZLiveBlock { get; set; } = "";
		public StreamContext Trans { get; set; }
		public string ZZLOGON_ID { get; set; } = "";

		private string Stored(string column)
		{
			QueryText q = new QueryText();
			q.Text = "SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = " + q.Add(UID_CODE) + " AND COLUMN_NAME = " + q.Add(column);
			VContexts row = Trans.Rows(q).FirstOrDefault();
			return row == null ? null : row.getValue("DEFAULT_VALUE");
		}

		public string getDefault(string column, string value)
		{
			return Util.Util.IsNullOrEmpty(value) ? Stored(column) ?? value : value;
		}

		public decimal getDefault(string column, decimal value)
		{
			return Util.Util.IsNullOrEmpty(value) ? new Util.XConvert().ToDecimal(Stored(column)) : value;
		}
	}

	/// <summary>What the database says of a column: PK_COLUMN_BIT, it is in its table's primary key.</summary>
	public class ZZCOLUMN
	{
		public StreamContext Trans { get; set; }
		public bool PK_COLUMN_BIT { get; private set; }

		public void getDefault(string table, string column)
		{
			PK_COLUMN_BIT = Trans.Columns(table).Any(c => c.Value && string.Equals(c.Key, column, System.StringComparison.OrdinalIgnoreCase));
		}
	}

	public class XOption
	{
		public string UID_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
	}
}
