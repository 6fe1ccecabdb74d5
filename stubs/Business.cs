// Stand-in for the missing framework's business and utility classes (Ixlelin.Framework,
// .Util, .Business, Ixlelin.UserDefine): a small working replacement that reads and writes
// its rights, defaults, settings, captions, numbering, stock ledger and stored queries in
// the tables of db/schema.sql. XLiveManagement is the sign-in stand-in.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	public static class ZZGeneral
	{
		public static string Base64Encoder(string text) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)); }

		/// <summary>The request's posted or query value; "" when absent.</summary>
		public static string XRequest(string name)
		{
			HttpRequest r = HttpContext.Current.Request;
			return r.Form[name] ?? r.QueryString[name] ?? "";
		}

		static readonly string dbName = ConfigurationManager.AppSettings["DbName"];

		/// <summary>The database named in the configuration's appSettings (read once).</summary>
		public static string DbName() { return dbName; }
	}
}

namespace Ixlelin.Framework.Util
{
	public static class Util
	{
		public static bool IsNullOrEmpty(string value) { return string.IsNullOrEmpty(value); }
		public static bool IsNullOrEmpty(DateTime value) { return value == DateTime.MinValue; }
	}

	public static class ZZTrace
	{
		public static bool IXLELIN_DEBUG_LOG = false;
		public static void Debug(string file, string text)
		{
			if (IXLELIN_DEBUG_LOG) Console.Error.WriteLine(file + " " + text);
		}
		public static void Error(string file, object error) { Console.Error.WriteLine(file + " " + error); }
	}

	/// <summary>Splits "|"-separated pieces, each (when DecodeBase64) the base64 of a whole KEY=value pair.</summary>
	public class Spliter
	{
		readonly string text;
		readonly Dictionary<string, string> pairs = new Dictionary<string, string>();
		public Spliter(string text) { this.text = text ?? ""; }
		public char Separator { get; set; } = '|';
		public char Separatorb { get; set; } = '=';
		public bool DecodeBase64 { get; set; }

		public void Split()
		{
			foreach (string piece in text.Split(Separator))
			{
				string pair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(piece)) : piece;
				int at = pair.IndexOf(Separatorb);
				if (at > 0) pairs[pair.Substring(0, at)] = pair.Substring(at + 1);
			}
		}

		public string this[string key] { get { return pairs.TryGetValue(key, out string v) ? v : ""; } }
	}
}

namespace Ixlelin.Framework.Business
{
	/// <summary>A row of named values; "" for a missing name.</summary>
	public class VContexts
	{
		readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public string this[string key]
		{
			get { return values.TryGetValue(key, out string v) ? v : ""; }
			set { values[key] = value ?? ""; }
		}
		public int Count { get { return values.Count; } }
		internal IEnumerable<KeyValuePair<string, string>> Items { get { return values; } }
		public string getValue(string key) { return this[key]; }
		public int getInteger(string key) { return decimal.TryParse(this[key], NumberStyles.Any, CultureInfo.InvariantCulture, out decimal d) ? (int)d : 0; }
		public bool getBoolean(string key) { return new[] { "Y", "YES", "TRUE", "1" }.Contains(this[key].ToUpperInvariant()); }

		internal static VContexts Of(Dictionary<string, object> row)
		{
			VContexts v = new VContexts();
			foreach (var c in row) v[c.Key] = Convert.ToString(c.Value, CultureInfo.InvariantCulture);
			return v;
		}
	}

	public class XEventArgs
	{
		public string UDEF_CODE { get; set; } = "";
		public string Events { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public string Sender { get; set; } = "";
		public int Top { get; set; }
		public VContexts Data { get; } = new VContexts();
	}

	/// <summary>The business logic's context; the framework's helpers share it.</summary>
	public class BLogic
	{
		public StreamContext Trans { get; set; }
		public string ZZLiveBlock { get; set; } = "";
		public string ZZLOGON_ID { get; set; } = "";
	}

	public class XConvert : BLogic
	{
		public string ToString(object value)
		{
			if (value is DateTime d)
				return d == DateTime.MinValue ? "" : d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
		}

		/// <summary>Empty or bad text gives DateTime.MinValue.</summary>
		public DateTime ToDateTime(string text)
		{
			return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d) ? d : DateTime.MinValue;
		}

		public string ToDateTimeString(DateTime value)
		{
			return value == DateTime.MinValue ? "" : value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}
	}

	/// <summary>Document rights: one ZUDOCPER row per user, screen and right.</summary>
	public class ZZDocsPermission : BLogic
	{
		public bool AccessRight(string uid, string logonId, string right)
		{
			return Trans.Select("SELECT 1 FROM ZUDOCPER WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2", uid, logonId, right).Count > 0;
		}
	}

	/// <summary>Data rights: the user's ZUUSERPER rows name the companies (BPN_CODE) the user may see.</summary>
	public class ZZDataPermission : BLogic
	{
		List<string> companies = new List<string>();
		public string TABLE_NAME { get; set; } = "";
		public VContexts ACCESS_AUTH { get; private set; } = new VContexts();

		public void DataAccessRight()
		{
			var rows = Trans.Select("SELECT * FROM ZUUSERPER WHERE LOGON_ID = @p0 ORDER BY BPN_CODE", ZZLOGON_ID);
			ACCESS_AUTH = rows.Count > 0 ? VContexts.Of(rows[0]) : new VContexts();
			companies = rows.Select(r => Convert.ToString(r["BPN_CODE"])).ToList();
		}

		/// <summary>A table that carries COMP_CODE is restricted to the user's companies when the user has such rows.</summary>
		public void AccessCondition(Condition condition)
		{
			if (companies.Count > 0) condition.In("COMP_CODE", companies);
		}
		public void UpdateCondition(Condition condition) { AccessCondition(condition); }
		public void DeleteCondition(Condition condition) { AccessCondition(condition); }
	}

	/// <summary>Keeps a value that is set, else the screen's stored default (ZZDEFAULT) for that column.</summary>
	public class ZZDefault : BLogic
	{
		public string UID_CODE { get; set; } = "";

		string Stored(string column)
		{
			var rows = Trans.Select("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, column);
			return rows.Count > 0 ? Convert.ToString(rows[0]["DEFAULT_VALUE"]) : null;
		}

		public string getDefault(string column, string value)
		{
			return string.IsNullOrEmpty(value) ? Stored(column) ?? value : value;
		}

		public DateTime getDefault(string column, DateTime value)
		{
			return value == DateTime.MinValue ? new XConvert().ToDateTime(Stored(column)) : value;
		}
	}

	/// <summary>Settings (ZZSETTING): the user's own row, else the row for all users ('').</summary>
	public class ZZSetting : BLogic
	{
		public bool getBoolean(string key, string defaultValue)
		{
			var rows = Trans.Select("SELECT SET_VALUE FROM ZZSETTING WHERE SET_CODE = @p0 AND LOGON_ID IN (@p1, '') ORDER BY LOGON_ID DESC", key, ZZLOGON_ID);
			return (rows.Count > 0 ? Convert.ToString(rows[0]["SET_VALUE"]) : defaultValue) == "YES";
		}
	}

	/// <summary>Captions (ZZCAPTION) by screen and label; a label with no row shows as itself.</summary>
	public class ZZCaptions
	{
		readonly Dictionary<string, string> captions = new Dictionary<string, string>();
		public string DbName { get; set; } = "";

		public void LoadCaption()
		{
			foreach (var r in new StreamContext(DbName).Select("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
				captions[r["UID_CODE"] + "|" + r["LABEL_ID"]] = Convert.ToString(r["CAPTION"]);
		}

		public string Caption(string uid, string label) { return captions.TryGetValue(uid + "|" + label, out string c) ? c : label; }
		public string Caption(string label) { return Caption("", label); }
	}

	/// <summary>The screen's custom fields (ZZCDF rows).</summary>
	public class ZZCDF : BLogic
	{
		public string UID_CODE { get; set; } = "";
		public List<VContexts> ZZCDFS { get; private set; } = new List<VContexts>();

		public void Process()
		{
			ZZCDFS = Trans.Select("SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE).Select(VContexts.Of).ToList();
		}
	}

	/// <summary>Field dependencies of a screen; this screen keeps none, so Depends stays empty.</summary>
	public class XDepend : BLogic
	{
		public string UID_CODE { get; set; } = "";
		public List<VContexts> Depends { get; } = new List<VContexts>();
		public void Process() { }
	}

	public class XOption : BLogic
	{
		public string UID_CODE { get; set; } = "";
	}

	public class ZZCOLUMN : BLogic
	{
		/// <summary>True when the column is part of its table's key.</summary>
		public bool PK_COLUMN_BIT { get; private set; }

		public void getDefault(string table, string column)
		{
			PK_COLUMN_BIT = Trans.Select("SELECT 1 FROM pragma_table_info(@p0) WHERE name = @p1 AND pk > 0", table, column).Count > 0;
		}
	}

	/// <summary>A data set: declared columns, then rows of values with their PK_DATA.</summary>
	public class Wxf
	{
		Dictionary<string, object> row;
		public List<AttributeMapping> Columns { get; } = new List<AttributeMapping>();
		public List<Dictionary<string, object>> Rows { get; } = new List<Dictionary<string, object>>();
		public string PK_DATA { get; set; } = "";

		public void XDeclareStart()
		{
			Columns.Clear();
			Rows.Clear();
		}
		public void XDeclare(AttributeMapping column) { Columns.Add(column); }
		public void XDeclareFinal() { row = null; }
		public void AddNew() { row = new Dictionary<string, object>(); }
		public object this[string name]
		{
			get { return row[name]; }
			set { row[name] = value; }
		}
		public void Update()
		{
			row["PK_DATA"] = PK_DATA;
			Rows.Add(row);
		}
	}

	/// <summary>A stored query (ZZUSQL) loaded for ZZQLite.</summary>
	public class ZZSQLStatement : BLogic
	{
		public string UID_CODE { get; set; } = "";
		/// <summary>The caller's row cap, kept as given; QueryRows.Top limits the rows read.</summary>
		public int Restrict { get; set; }
		public ZZQLite oZZQLite { get; private set; }

		public void Process(string usqlCode)
		{
			var rows = Trans.Select("SELECT * FROM ZZUSQL WHERE USQL_CODE = @p0", usqlCode);
			if (rows.Count == 0) throw new LogisticException("USQL_CODE", "DataNotFd", usqlCode);
			oZZQLite = new ZZQLite(Trans, VContexts.Of(rows[0]));
		}
	}

	public class ZZQLite
	{
		readonly StreamContext trans;
		readonly VContexts query;
		readonly List<string> where = new List<string>();

		internal ZZQLite(StreamContext trans, VContexts query)
		{
			this.trans = trans;
			this.query = query;
			foreach (string column in query["SELECT_LIST"].Split(','))
			{
				string[] name = column.Trim().Split('.');
				AttributeMappings.Add(new AttributeMapping { TableName = name[0], ColumnName = name[1], Name = name[1] });
			}
		}

		public List<AttributeMapping> AttributeMappings { get; } = new List<AttributeMapping>();
		public string SQLStatement { get; private set; } = "";

		/// <summary>columns is one name or a ';' list, any of which may contain the value.</summary>
		public void AddXWhereClause(string group, string columns, string value)
		{
			if (string.IsNullOrEmpty(columns) || string.IsNullOrEmpty(value)) return;
			var any = new List<string>();
			foreach (string name in columns.Split(';').Where(n => n != ""))
			{
				AttributeMapping m = AttributeMappings.FirstOrDefault(a => name == a.TableName + "." + a.ColumnName || name == a.ColumnName);
				if (m == null) throw new LogisticException(name, "InvalidColumn", group);
				string p = "@q" + trans.Parameters.Count;
				trans.Parameters[p] = value;
				any.Add(m.TableName + "." + m.ColumnName + " LIKE '%' || " + p + " || '%'");
			}
			if (any.Count > 0) where.Add("(" + string.Join(" OR ", any) + ")");
		}

		public void Make()
		{
			SQLStatement = "SELECT " + query["SELECT_LIST"] + " FROM " + query["FROM_CLAUSE"]
				+ (where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : "")
				+ (query["ORDER_CLAUSE"] != "" ? " ORDER BY " + query["ORDER_CLAUSE"] : "");
		}
	}

	/// <summary>Button sets (ZZBTNS) with their captions; buttons that need a loaded note drop out unless it is Verified.</summary>
	public class ZZBTNS : BLogic
	{
		public string BTNS_CODE { get; set; } = "";
		public string UID_CODE { get; set; } = "";
		public string BTN_CLASS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";
		public string DATA_STATUS_CODE { get; set; } = "";
		public Ixlelin.Framework.UI.WebBTNS BTNS { get; private set; }

		public void Process()
		{
			BTNS = new Ixlelin.Framework.UI.WebBTNS();
			foreach (string set in BTNS_CODE.Split(';').Where(s => s != ""))
				foreach (var r in Trans.Select("SELECT b.*, COALESCE(c.CAPTION, b.LABEL_ID) AS CAPTION FROM ZZBTNS b LEFT JOIN ZZCAPTION c ON c.UID_CODE = '' AND c.LABEL_ID = b.LABEL_ID WHERE b.BTNS_CODE = @p0 ORDER BY b.ORDINAL", set))
					if ((string)r["NEED_DATA"] != "Y" || DATA_STATUS_CODE == "Verified") BTNS.Add(VContexts.Of(r));
		}
	}

	/// <summary>The sign-in stand-in: open sessions (ZZLIVEBLOCK) by live block, filled by db/demo.sql.</summary>
	public class XLiveManagement
	{
		static readonly XLiveManagement instance = new XLiveManagement();
		public static XLiveManagement getInstance() { return instance; }
		public string DbName { get; set; } = "";

		public VContexts this[string liveBlock]
		{
			get
			{
				var rows = new StreamContext(DbName).Select("SELECT LOGON_ID, LOGON_LANG FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", liveBlock);
				return rows.Count > 0 ? VContexts.Of(rows[0]) : new VContexts();
			}
		}
	}
}

namespace Ixlelin.UserDefine
{
	/// <summary>Document numbering (ZZHDKEY): the next number of a company and order type.</summary>
	public class ZZHDKeyLib : BLogic
	{
		public string COMP_CODE { get; set; } = "";
		public string ODTP_CODE { get; set; } = "";
		public string ODTP_CLASS_CODE { get; set; } = "";
		public string ORD_NO { get; private set; } = "";

		public void Process()
		{
			var rows = Trans.Select("SELECT PREFIX, LAST_NO FROM ZZHDKEY WHERE COMP_CODE = @p0 AND ODTP_CODE = @p1 AND ODTP_CLASS_CODE = @p2", COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE);
			if (rows.Count == 0) throw new LogisticException("ODTP_CODE", "DataNotFd", COMP_CODE + "/" + ODTP_CODE);
			long next = Convert.ToInt64(rows[0]["LAST_NO"]) + 1;
			Trans.Execute("UPDATE ZZHDKEY SET LAST_NO = @p3 WHERE COMP_CODE = @p0 AND ODTP_CODE = @p1 AND ODTP_CLASS_CODE = @p2", COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE, next);
			string prefix = Convert.ToString(rows[0]["PREFIX"]);
			ORD_NO = prefix + next.ToString(CultureInfo.InvariantCulture).PadLeft(12 - prefix.Length, '0');
		}
	}

	/// <summary>The stock ledger (TRANTBM).</summary>
	public class ZZTRANTBM : BLogic
	{
		public string UID_CODE = "", TRANS_CODE = "", TRANS_TP_CODE = "", WH_CODE = "", ITEM_NO = "", BAT_DT = "", BAT_NO = "", REFX_NO = "";
		public string TRANS_UDFX1 = "", TRANS_UDFX2 = "", TRANS_UDFX3 = "", TRANS_UDFX4 = "", TRANS_UDFX5 = "", TRANS_UDFX6 = "";
		public DateTime TRANS_DATE;
		public decimal TRANS_QTY, TRANS_QTY2, UNIT_PRICE;

		/// <summary>Writes one ledger row that takes TRANS_QTY of ITEM_NO out of WH_CODE.</summary>
		public void DecreaseTransaction()
		{
			Trans.Execute("INSERT INTO TRANTBM (TRANS_CODE, TRANS_DATE, TRANS_TP_CODE, WH_CODE, ITEM_NO, TRANS_QTY, TRANS_QTY2, UNIT_PRICE, BAT_DT, BAT_NO, REFX_NO,"
				+ " TRANS_UDFX1, TRANS_UDFX2, TRANS_UDFX3, TRANS_UDFX4, TRANS_UDFX5, TRANS_UDFX6, UID_CODE, ZADD_USER)"
				+ " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18)",
				TRANS_CODE, TRANS_DATE, TRANS_TP_CODE, WH_CODE, ITEM_NO, -TRANS_QTY, -TRANS_QTY2, UNIT_PRICE, BAT_DT, BAT_NO, REFX_NO,
				TRANS_UDFX1, TRANS_UDFX2, TRANS_UDFX3, TRANS_UDFX4, TRANS_UDFX5, TRANS_UDFX6, UID_CODE, ZZLOGON_ID);
		}
	}
}
