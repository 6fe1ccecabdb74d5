// Stand-in for the missing framework's data layer (Dot.StreamObject): a small working
// replacement over SQLite through Mono.Data.Sqlite. Values always travel as parameters.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeMapping : Attribute
	{
		public string TableName { get; set; } = "";
		public string ColumnName { get; set; } = "";
		public string Name { get; set; } = "";
	}

	public class EntityObject
	{
		/// <summary>True once the row was read from, or saved to, the database.</summary>
		public bool Verified { get; set; }
	}

	public class LogisticException : Exception
	{
		public LogisticException(string name, string logistic, string refx) : base(name + " " + logistic + " " + refx)
		{
			Name = name;
			Logistic = logistic;
			Refx = refx;
		}
		public string Name { get; }
		public string Logistic { get; }
		public string Refx { get; }
	}

	/// <summary>An entity type's table and its mapped columns.</summary>
	class Mapping
	{
		static readonly Dictionary<Type, Mapping> cache = new Dictionary<Type, Mapping>();
		public string Table = "";
		public Type Type;
		public Dictionary<string, PropertyInfo> Columns = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);

		public static Mapping Of(Type type)
		{
			lock (cache)
			{
				if (!cache.TryGetValue(type, out Mapping map))
				{
					map = new Mapping { Type = type };
					foreach (PropertyInfo p in type.GetProperties())
					{
						AttributeMapping a = (AttributeMapping)Attribute.GetCustomAttribute(p, typeof(AttributeMapping));
						if (a == null) continue;
						map.Table = a.TableName;
						map.Columns[a.ColumnName] = p;
					}
					cache[type] = map;
				}
				return map;
			}
		}

		/// <summary>A column of this table, named bare or as TABLE.COLUMN; any other name is refused.</summary>
		public string Column(string name)
		{
			name = name.Substring(name.LastIndexOf('.') + 1);
			if (!Columns.ContainsKey(name)) throw new LogisticException(name, "InvalidColumn", Table);
			return name;
		}

		public EntityObject Load(Dictionary<string, object> row)
		{
			return Fill((EntityObject)Activator.CreateInstance(Type), row);
		}

		/// <summary>Copies a row's values into the entity; it is then Verified.</summary>
		public EntityObject Fill(EntityObject e, Dictionary<string, object> row)
		{
			foreach (var c in Columns)
				if (row.TryGetValue(c.Key, out object v)) c.Value.SetValue(e, StreamContext.FromDb(v, c.Value.PropertyType));
			e.Verified = true;
			return e;
		}
	}

	public class Condition
	{
		readonly Mapping map;
		readonly Dictionary<string, object> args;
		readonly List<string> terms = new List<string>();
		readonly List<Condition> children = new List<Condition>();

		internal Condition(Mapping map, Dictionary<string, object> args)
		{
			this.map = map;
			this.args = args;
		}

		void Add(string column, string op, object value)
		{
			if (string.IsNullOrEmpty(column)) return;
			string p = "@c" + args.Count;
			args[p] = value;
			terms.Add(map.Column(column) + op.Replace("?", p));
		}

		public void Equals(string column, string value) { Add(column, " = ?", value); }
		public void GreaterThan(string column, string value) { Add(column, " > ?", value); }
		public void LessThan(string column, string value) { Add(column, " < ?", value); }
		/// <summary>The column contains the value (the lookup).</summary>
		public void Expression(string column, string value) { Add(column, " LIKE '%' || ? || '%'", value); }

		/// <summary>A child group: the children of one condition are OR'ed together and AND'ed with its own terms.</summary>
		public Condition NewCondition()
		{
			Condition c = new Condition(map, args);
			children.Add(c);
			return c;
		}

		/// <summary>Restricts a table that carries the column to the given values.</summary>
		internal void In(string column, List<string> values)
		{
			if (!map.Columns.ContainsKey(column)) return;
			var names = values.Select(v => { string p = "@c" + args.Count; args[p] = v; return p; }).ToList();
			terms.Add(column + " IN (" + string.Join(", ", names) + ")");
		}

		internal string Sql()
		{
			var parts = new List<string>(terms);
			var ors = children.Select(c => c.Sql()).Where(s => s != "").ToList();
			if (ors.Count > 0) parts.Add("(" + string.Join(" OR ", ors) + ")");
			return parts.Count == 0 ? "" : "(" + string.Join(" AND ", parts) + ")";
		}
	}

	public class CriteriaRetrieve
	{
		internal readonly Mapping Map;
		internal readonly Dictionary<string, object> Args = new Dictionary<string, object>();
		readonly List<Condition> conditions = new List<Condition>();
		readonly List<string> order = new List<string>();

		public CriteriaRetrieve(Type entityType) { Map = Mapping.Of(entityType); }

		/// <summary>0 = no limit.</summary>
		public int Top { get; set; }

		public Condition NewCondition()
		{
			Condition c = new Condition(Map, Args);
			conditions.Add(c);
			return c;
		}

		public void OrderBy(string column, bool asc) { order.Add(Map.Column(column) + (asc ? " ASC" : " DESC")); }

		internal string Sql()
		{
			var where = conditions.Select(c => c.Sql()).Where(s => s != "").ToList();
			return "SELECT * FROM " + Map.Table
				+ (where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : "")
				+ (order.Count > 0 ? " ORDER BY " + string.Join(", ", order) : "")
				+ (Top > 0 ? " LIMIT " + Top : "");
		}
	}

	public class StreamContext
	{
		readonly string connectionString;
		SqliteConnection connection;
		SqliteTransaction transaction;
		/// <summary>Values that ZZQLite.Make() left in its SQL, bound by QueryRows.</summary>
		internal readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();

		public StreamContext(string dbName) { connectionString = dbName; }

		/// <summary>True opens a transaction; otherwise each read opens and closes its own connection.</summary>
		public bool Writeable
		{
			get { return transaction != null; }
			set
			{
				if (value && transaction == null)
				{
					connection = Open();
					transaction = connection.BeginTransaction();
				}
			}
		}

		SqliteConnection Open()
		{
			SqliteConnection c = new SqliteConnection(connectionString);
			c.Open();
			return c;
		}

		public void Commit()
		{
			transaction.Commit();
			transaction = connection.BeginTransaction();
		}

		public void RollBack()
		{
			transaction.Rollback();
			transaction = connection.BeginTransaction();
		}

		/// <summary>Rolls back what was not committed.</summary>
		public void Close()
		{
			if (transaction == null) return;
			transaction.Rollback();
			transaction = null;
			connection.Close();
		}

		internal static object FromDb(object v, Type t)
		{
			if (v == null || v is DBNull) return t == typeof(string) ? "" : Activator.CreateInstance(t);
			if (t == typeof(DateTime))
				return v is DateTime d ? d : DateTime.TryParse(v.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
			return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
		}

		static object ToDb(object v)
		{
			if (v is DateTime d) return d == DateTime.MinValue ? (object)DBNull.Value : d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			return v ?? DBNull.Value;
		}

		T Run<T>(string sql, IDictionary<string, object> args, Func<SqliteCommand, T> run)
		{
			SqliteConnection c = transaction != null ? connection : Open();
			try
			{
				using (SqliteCommand cmd = c.CreateCommand())
				{
					cmd.CommandText = sql;
					cmd.Transaction = transaction;
					foreach (var a in args)
						if (Regex.IsMatch(sql, Regex.Escape(a.Key) + @"\b")) cmd.Parameters.AddWithValue(a.Key, ToDb(a.Value));
					return run(cmd);
				}
			}
			finally
			{
				if (transaction == null) c.Close();
			}
		}

		static Dictionary<string, object> Args(object[] values)
		{
			var args = new Dictionary<string, object>();
			for (int i = 0; i < values.Length; i++) args["@p" + i] = values[i];
			return args;
		}

		/// <summary>Rows in column order, for QueryRows.</summary>
		internal List<object[]> Rows(string sql, IDictionary<string, object> args)
		{
			return Run(sql, args, cmd =>
			{
				var rows = new List<object[]>();
				using (SqliteDataReader r = cmd.ExecuteReader())
					while (r.Read())
					{
						object[] row = new object[r.FieldCount];
						r.GetValues(row);
						rows.Add(row);
					}
				return rows;
			});
		}

		internal List<Dictionary<string, object>> Query(string sql, IDictionary<string, object> args)
		{
			return Run(sql, args, cmd =>
			{
				var rows = new List<Dictionary<string, object>>();
				using (SqliteDataReader r = cmd.ExecuteReader())
					while (r.Read())
					{
						var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
						for (int i = 0; i < r.FieldCount; i++) row[r.GetName(i)] = r.GetValue(i);
						rows.Add(row);
					}
				return rows;
			});
		}

		/// <summary>A query whose values are @p0, @p1, ...</summary>
		internal List<Dictionary<string, object>> Select(string sql, params object[] values) { return Query(sql, Args(values)); }

		internal int Execute(string sql, params object[] values) { return Run(sql, Args(values), cmd => cmd.ExecuteNonQuery()); }

		List<string> Keys(string table)
		{
			return Select("SELECT name FROM pragma_table_info(@p0) WHERE pk > 0 ORDER BY pk", table).Select(r => (string)r["name"]).ToList();
		}

		string KeyWhere(Mapping map, EntityObject e, Dictionary<string, object> args)
		{
			return string.Join(" AND ", Keys(map.Table).Select(k =>
			{
				string p = "@k" + args.Count;
				args[p] = map.Columns[k].GetValue(e);
				return k + " = " + p;
			}));
		}

		public EntityObject RetrieveEntity(CriteriaRetrieve cr)
		{
			return RetrieveEntitys(cr).FirstOrDefault();
		}

		/// <summary>Fills the entity by its key; Verified when found.</summary>
		public void RetrieveEntity(EntityObject e)
		{
			Mapping map = Mapping.Of(e.GetType());
			var args = new Dictionary<string, object>();
			var rows = Query("SELECT * FROM " + map.Table + " WHERE " + KeyWhere(map, e, args), args);
			if (rows.Count > 0) map.Fill(e, rows[0]);
		}

		public List<EntityObject> RetrieveEntitys(CriteriaRetrieve cr)
		{
			return Query(cr.Sql(), cr.Args).Select(cr.Map.Load).ToList();
		}

		public List<T> RetrieveEntitys<T>(CriteriaRetrieve cr) where T : EntityObject
		{
			return RetrieveEntitys(cr).Cast<T>().ToList();
		}

		/// <summary>Updates a Verified entity by its key, else inserts it.</summary>
		public void SaveChanges(EntityObject e)
		{
			Mapping map = Mapping.Of(e.GetType());
			var args = new Dictionary<string, object>();
			var names = new List<string>();
			foreach (var c in map.Columns)
			{
				names.Add(c.Key);
				args["@v" + args.Count] = c.Value.GetValue(e);
			}
			string sql = e.Verified
				? "UPDATE " + map.Table + " SET " + string.Join(", ", names.Select((n, i) => n + " = @v" + i)) + " WHERE " + KeyWhere(map, e, args)
				: "INSERT INTO " + map.Table + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", args.Keys) + ")";
			Run(sql, args, cmd => cmd.ExecuteNonQuery());
			e.Verified = true;
		}

		public void DeleteEntity(EntityObject e)
		{
			Mapping map = Mapping.Of(e.GetType());
			var args = new Dictionary<string, object>();
			Run("DELETE FROM " + map.Table + " WHERE " + KeyWhere(map, e, args), args, cmd => cmd.ExecuteNonQuery());
		}
	}

	public class QueryRows
	{
		readonly StreamContext trans;
		List<object[]> rows = new List<object[]>();
		int position;

		public QueryRows(StreamContext trans) { this.trans = trans; }

		public string CommandText { get; set; } = "";
		/// <summary>0 = no limit.</summary>
		public int Top { get; set; }

		public void Open()
		{
			rows = trans.Rows(CommandText, trans.Parameters);
			if (Top > 0 && rows.Count > Top) rows.RemoveRange(Top, rows.Count - Top);
			position = 0;
		}

		public bool EOF { get { return position >= rows.Count; } }
		public object this[int index] { get { return rows[position][index]; } }
		public void MoveNext() { position++; }
		public void Close() { rows = new List<object[]>(); }
	}
}
