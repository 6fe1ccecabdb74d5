// Stand-in for the missing framework's page classes (Ixlelin.Framework.UI and the controls of
// Ixlelin.Framework.Business): a small working replacement that renders the screen as one
// plain HTML form posting its events back to the page.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.Business
{
	public abstract class AComponent
	{
		public string Name = "", Text = "", Caption = "", STATUS_CODE = "", OnBlurEvents = "";
		public int Length, Height, Decimal_Point, COLSPAN = 1, ROWSPAN = 1, Index;
		public bool Compulsory, NEW_LINE, NEW_CELL, LINE_REVEAL;

		protected static string Enc(string text) { return HttpUtility.HtmlEncode(text ?? ""); }

		protected string Input(string type, bool editable, string extra = "")
		{
			return "<input type=\"" + type + "\" name=\"" + Name + "\" value=\"" + Enc(Text) + "\""
				+ (Length > 0 ? " size=\"" + Length + "\" maxlength=\"" + Length + "\"" : "")
				+ (!editable ? " readonly" : OnBlurEvents != "" ? " onblur=\"" + Enc(OnBlurEvents) + "\"" : "") + extra + ">";
		}

		internal virtual string Html(bool editable, StreamContext trans) { return Input("text", editable); }
	}

	public class WebTextBox : AComponent
	{
		public Ixlelin.Framework.UI.WebBrowser Browser;
		public string UGET_CODE = "";

		internal override string Html(bool editable, StreamContext trans)
		{
			if (Browser == null || !editable) return Input("text", editable);
			return Input("text", editable, " list=\"" + Name + "_list\"") + Browser.Html(Name + "_list", trans);
		}
	}

	public class WebDateBox : AComponent
	{
		public string Title = "";
		internal override string Html(bool editable, StreamContext trans) { return Input("text", editable, " title=\"" + Enc(Title) + "\""); }
	}

	public class WebMemoBox : AComponent
	{
		internal override string Html(bool editable, StreamContext trans)
		{
			return "<textarea name=\"" + Name + "\" rows=\"" + Height + "\" cols=\"" + Length + "\"" + (editable ? "" : " readonly") + ">" + Enc(Text) + "</textarea>";
		}
	}

	public class WebCheckBox : AComponent
	{
		internal override string Html(bool editable, StreamContext trans)
		{
			return "<input type=\"checkbox\" name=\"" + Name + "\" value=\"Y\"" + (Text == "Y" ? " checked" : "") + (editable ? "" : " disabled") + ">";
		}
	}

	public class WebFloatBox : AComponent
	{
		internal override string Html(bool editable, StreamContext trans) { return Input("text", editable, " inputmode=\"decimal\""); }
	}

	public class WebHideBox : AComponent
	{
		internal override string Html(bool editable, StreamContext trans) { return Input("hidden", true); }
	}

	/// <summary>Read-only text.</summary>
	public class WebCaption : AComponent
	{
		internal override string Html(bool editable, StreamContext trans) { return "<span id=\"" + Name + "\">" + Enc(Text) + "</span>"; }
	}
}

namespace Ixlelin.Framework.UI
{
	/// <summary>The class the host calls: OnInit, Process (the event), then Render.</summary>
	public abstract class BaseAction : IHttpHandler
	{
		public StreamContext Trans { get; set; }
		public string DbName { get; set; } = "";
		public string ZZEventArgs { get; set; } = "";
		public string ZZVIEW_STATUS_CODE { get; set; } = "";

		public virtual void OnInit(HttpContext objHttpContext) { }
		public virtual void Render(HtmlTextWriter objTextWriter) { }
		public virtual void OnRetrieve(string cDefined_Code) { }
		public virtual void OnDefault() { }
		public virtual void OnAddNew() { }
		public virtual void OnUpdate() { }
		public virtual void OnDelete() { }
		public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }

		/// <summary>Runs ZZEventArgs: RETRIEVE;code, DEFAULT, ADDNEW, UPDATE, DELETE or USERDEF;action;code; empty retrieves.</summary>
		public virtual void Process()
		{
			string[] args = (ZZEventArgs ?? "").Split(';');
			string Arg(int i) { return i < args.Length ? args[i] : ""; }
			switch (args[0])
			{
				case "DEFAULT": OnDefault(); break;
				case "ADDNEW": OnAddNew(); break;
				case "UPDATE": OnUpdate(); break;
				case "DELETE": OnDelete(); break;
				case "USERDEF": OnUserDef(Arg(1), Arg(2)); break;
				default: OnRetrieve(Arg(1)); break;
			}
		}

		public bool IsReusable { get { return false; } }

		public void ProcessRequest(HttpContext context)
		{
			OnInit(context);
			Process();
			Render(new HtmlTextWriter(context.Response.Output));
		}
	}

	/// <summary>The page's status values: the request's posted or query values, and what the page sets for the next post.</summary>
	public class XStatus
	{
		readonly Dictionary<string, string> values = new Dictionary<string, string>();
		internal readonly List<string> Kept = new List<string>();

		public void OnInit(HttpContext objHttpContext)
		{
			HttpRequest r = objHttpContext.Request;
			foreach (var c in new[] { r.QueryString, r.Form })
				foreach (string key in c.AllKeys.Where(k => k != null)) values[key] = c[key];
		}

		public string this[string key]
		{
			get { return values.TryGetValue(key, out string v) ? v ?? "" : ""; }
			set
			{
				values[key] = value;
				if (!Kept.Contains(key)) Kept.Add(key);
			}
		}
	}

	/// <summary>Panel values that come back on the next post of the page.</summary>
	public class WebPanels
	{
		internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();

		public string this[string uid, string key]
		{
			get { return Values.TryGetValue(uid + "." + key, out string v) ? v : ""; }
			set { Values[uid + "." + key] = value ?? ""; }
		}

		public void setValue(string uid, string key, VContexts value)
		{
			this[uid, key] = string.Join("&", value.Items.Select(i => HttpUtility.UrlEncode(i.Key) + "=" + HttpUtility.UrlEncode(i.Value)));
		}

		public VContexts getVContexts(string uid, string key)
		{
			VContexts value = new VContexts();
			var pairs = HttpUtility.ParseQueryString(this[uid, key]);
			foreach (string k in pairs.AllKeys.Where(k => k != null)) value[k] = pairs[k];
			return value;
		}
	}

	/// <summary>Reads the panel values posted back by the page.</summary>
	public class dbTab : BLogic
	{
		public string UID_CODE { get; set; } = "";
		public WebPanels Panels { get; private set; } = new WebPanels();

		public void Create()
		{
			Panels = new WebPanels();
			HttpRequest r = HttpContext.Current.Request;
			foreach (var c in new[] { r.QueryString, r.Form })
				foreach (string key in c.AllKeys.Where(k => k != null && k.StartsWith("ZZPanel.")))
					Panels.Values[key.Substring(8)] = c[key];
		}
	}

	public class XForm
	{
		internal readonly List<AComponent> Objects = new List<AComponent>();
		internal readonly List<WebCaption> Auth = new List<WebCaption>();
		public string UID_CODE { get; set; } = "";
		public string DbName { get; set; } = "";
		public void AddObject(AComponent component) { Objects.Add(component); }
		public void AuthObject(WebCaption caption) { Auth.Add(caption); }
		public void AddXDepend(List<VContexts> depends) { }
	}

	/// <summary>A field's pick list: the values of the ACTIVE_FIELD column (TABLE.COLUMN).</summary>
	public class WebBrowser
	{
		public string UGET_CODE = "", Data_Viewer = "", ACTIVE_FIELD = "";

		internal string Html(string id, StreamContext trans)
		{
			string[] field = ACTIVE_FIELD.Split('.');
			var sb = new StringBuilder("<datalist id=\"" + id + "\">");
			if (field.Length == 2 && trans.Select("SELECT 1 FROM pragma_table_info(@p0) WHERE name = @p1", field[0], field[1]).Count > 0)
				foreach (var r in trans.Select("SELECT DISTINCT " + field[1] + " AS V FROM " + field[0] + " ORDER BY 1"))
					sb.Append("<option value=\"" + HttpUtility.HtmlEncode(Convert.ToString(r["V"])) + "\">");
			return sb.Append("</datalist>").ToString();
		}
	}

	public class WebOption
	{
		internal readonly List<KeyValuePair<string, string>> Options = new List<KeyValuePair<string, string>>();
		public string Name = "", STATUS_CODE = "", VIEW_STATUS_CODE = "", VIEW_STAGEU_CODE = "", Text = "";
		public void Add(string value, string caption) { Options.Add(new KeyValuePair<string, string>(value, caption)); }
	}

	public class WebLookup
	{
		public string UGET_CODE = "", DbName = "", Text = "";
		public StreamContext Trans;
		public WebOption XWebOption;
	}

	/// <summary>Toolbar buttons: rows of ZZBTNS with their CAPTION.</summary>
	public class WebBTNS : List<VContexts> { }

	public class dbToolbar : ZZBTNS
	{
		public WebBTNS XWebBTNS { get { return BTNS; } }
	}

	/// <summary>The record list: USQL_CODE's query, PageSize rows around the shown note.</summary>
	public class WebCellsPanel
	{
		readonly List<string[]> clauses = new List<string[]>();
		public string ZZMUKI_EDITION = "", Name = "", UID_CODE = "", USQL_CODE = "", STATUS_CODE = "", DbName = "";
		public string VIEW_STATUS_CODE = "", VIEW_STAGEU_CODE = "", ZZEventArgs = "", Pointer_Value = "";
		public bool IsRender, WxfLook_Up;
		public int PageSize = 15;
		public StreamContext Trans;
		/// <summary>Which page the list shows (PAGE).</summary>
		public VContexts VIEW_STATUS = new VContexts();
		internal Wxf Wxf = new Wxf();
		internal int First;

		public void OnInit(HttpContext objHttpContext) { }

		public void AddXWhereClause(string group, string columns, string value) { clauses.Add(new[] { group, columns, value }); }

		public void Process()
		{
			ZZSQLStatement statement = new ZZSQLStatement { Trans = Trans, UID_CODE = UID_CODE };
			statement.Process(USQL_CODE);
			ZZQLite ql = statement.oZZQLite;
			foreach (string[] c in clauses) ql.AddXWhereClause(c[0], c[1], c[2]);
			ql.Make();
			QueryRows rows = new QueryRows(Trans) { CommandText = ql.SQLStatement };
			rows.Open();
			Wxf = new Wxf();
			Wxf.XDeclareStart();
			ql.AttributeMappings.ForEach(Wxf.XDeclare);
			Wxf.XDeclareFinal();
			ZZCOLUMN column = new ZZCOLUMN { Trans = Trans };
			bool[] isKey = ql.AttributeMappings.Select(m => { column.getDefault(m.TableName, m.ColumnName); return column.PK_COLUMN_BIT; }).ToArray();
			for (; !rows.EOF; rows.MoveNext())
			{
				Wxf.AddNew();
				var keys = new List<string>();
				for (int i = 0; i < ql.AttributeMappings.Count; i++)
				{
					AttributeMapping m = ql.AttributeMappings[i];
					Wxf[m.Name] = rows[i];
					if (isKey[i]) keys.Add(ZZGeneral.Base64Encoder(m.ColumnName + "=" + rows[i]));
				}
				Wxf.PK_DATA = string.Join("|", keys);
				Wxf.Update();
			}
			rows.Close();
			int at = Wxf.Rows.FindIndex(r => (string)r["PK_DATA"] == Pointer_Value);
			int page = at >= 0 ? at / PageSize : VIEW_STATUS.getInteger("PAGE");
			VIEW_STATUS["PAGE"] = page.ToString();
			First = page * PageSize;
		}
	}

	/// <summary>The page: one plain HTML form that posts back to itself.</summary>
	public class Window
	{
		readonly List<WebPanels> panels = new List<WebPanels>();
		readonly List<WebCellsPanel> lists = new List<WebCellsPanel>();
		WebLookup lookup;
		XForm form;
		WebBTNS toolbar = new WebBTNS();
		string action = "";

		public StreamContext Trans;
		public string DbName = "", ZZLiveBlock = "", LOGON_LANG = "", VIEW_STATUS_CODE = "", VIEW_STAGEU_CODE = "", UID_CODE = "", Template = "";
		public XStatus WindowsStatus = new XStatus();
		public List<LogisticException> Exceptions = new List<LogisticException>();

		public void AddPanels(WebPanels p) { panels.Add(p); }
		public void AddLookUp(WebLookup l) { lookup = l; }
		public void AddWebForm(XForm f) { form = f; }
		public void AddWxfPanel(WebCellsPanel p) { lists.Add(p); }
		public void AddToolBar(WebBTNS b) { toolbar = b; }

		/// <summary>Puts each control's posted text into it.</summary>
		public void OnInit(HttpContext objHttpContext)
		{
			HttpRequest r = objHttpContext.Request;
			string Posted(string name) { return r.Form[name] ?? r.QueryString[name]; }
			action = r.RawUrl;
			foreach (AComponent c in form.Objects) c.Text = Posted(c.Name) ?? c.Text;
			lookup.Text = Posted("ZZLookup") ?? lookup.Text;
			lookup.XWebOption.Text = Posted(lookup.XWebOption.Name) ?? lookup.XWebOption.Text;
		}

		static string Enc(string text) { return HttpUtility.HtmlEncode(text ?? ""); }
		static string Hidden(string name, string value) { return "<input type=\"hidden\" name=\"" + Enc(name) + "\" value=\"" + Enc(value) + "\">"; }
		static string Button(string caption, string args, string status, string opts = "")
		{
			return "<button type=\"button\" onclick=\"Ev('" + args + "','" + status + "','" + opts + "')\">" + Enc(caption) + "</button>";
		}

		public void Render(HtmlTextWriter writer)
		{
			string status = VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE;
			ZZCaptions captions = new ZZCaptions { DbName = DbName };
			captions.LoadCaption();
			var sb = new StringBuilder("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + Enc(UID_CODE) + "</title><script>"
				+ "function Ev(a,s,o){var f=document.forms[0];if(a=='DEFAULT'&&s!=f.ZZVIEW_STATUS_CODE.value)"
				+ "for(var e of f.elements)if(e.name.indexOf('Txt_')==0&&e.type!='hidden')e.value='';"
				+ "f.ZZEventArgs.value=a;f.ZZEventStatus.value=s;f.ZZEventOpts.value=o||'';f.submit();}"
				+ "function RefreshData(){Ev('DEFAULT',document.forms[0].ZZVIEW_STATUS_CODE.value);}</script></head><body>\n");
			sb.Append("<form method=\"post\" action=\"" + Enc(action) + "\">\n");
			sb.Append("<div class=\"tab\">" + Button(UID_CODE, "RETRIEVE;ACTIVETAB", "VIEW") + "</div>\n");
			foreach (string key in new[] { "ZZEventArgs", "ZZEventStatus", "ZZEventStage", "ZZEventOpts" }) sb.Append(Hidden(key, ""));
			sb.Append(Hidden("IsPostBack", "1") + Hidden("LOGON_LANG", LOGON_LANG));
			foreach (string key in WindowsStatus.Kept) sb.Append(Hidden(key, WindowsStatus[key]));
			foreach (WebPanels p in panels)
				foreach (var v in p.Values) sb.Append(Hidden("ZZPanel." + v.Key, v.Value));
			sb.Append("\n<ul class=\"exceptions\">");
			foreach (LogisticException e in Exceptions) sb.Append("<li>" + Enc(e.Name + ": " + e.Logistic + " " + e.Refx) + "</li>");
			sb.Append("</ul>\n<div class=\"toolbar\">");
			foreach (VContexts b in toolbar.Where(b => b.getValue("SHOW_STATUS").Split(',').Contains(status)))
				sb.Append(Button(b.getValue("CAPTION"), b.getValue("EVENT_ARGS"), b.getValue("EVENT_STATUS")));
			WebOption option = lookup.XWebOption;
			sb.Append("</div>\n<div class=\"lookup\"><input type=\"text\" name=\"ZZLookup\" value=\"" + Enc(lookup.Text) + "\">");
			if (option.STATUS_CODE == "HIDDEN")
				sb.Append(Hidden(option.Name, option.Text != "" ? option.Text : option.Options.Select(o => o.Key).FirstOrDefault()));
			else
			{
				sb.Append("<select name=\"" + option.Name + "\">");
				foreach (var o in option.Options)
					sb.Append("<option value=\"" + Enc(o.Key) + "\"" + (o.Key == option.Text ? " selected" : "") + ">" + Enc(o.Value) + "</option>");
				sb.Append("</select>");
			}
			sb.Append(Button(captions.Caption("lbl_Lookup"), "RETRIEVE;LOOKUP", "VIEW") + "</div>\n<table class=\"form\"><tr>");
			string hidden = "";
			bool rowEmpty = true;
			foreach (AComponent c in form.Objects.OrderBy(c => c.Index).Concat(form.Auth))
			{
				if (c.STATUS_CODE == "HIDDEN" || c is WebHideBox)
				{
					hidden += Hidden(c.Name, c.Text);
					continue;
				}
				if (c.NEW_LINE && !rowEmpty) sb.Append("</tr>\n<tr>");
				rowEmpty = false;
				sb.Append("<td>" + Enc(c.Caption) + (c.Compulsory ? " *" : "") + "</td><td colspan=\"" + c.COLSPAN + "\">"
					+ c.Html(c.STATUS_CODE.Split(',').Contains(status), Trans) + "</td>");
			}
			sb.Append("</tr></table>\n" + hidden);
			XConvert convert = new XConvert();
			foreach (WebCellsPanel list in lists)
			{
				sb.Append("<table class=\"wxf\" id=\"" + list.Name + "\"><tr>");
				foreach (AttributeMapping m in list.Wxf.Columns) sb.Append("<th>" + Enc(captions.Caption(UID_CODE, "lbl_" + m.Name)) + "</th>");
				sb.Append("</tr>\n");
				foreach (var row in list.Wxf.Rows.Skip(list.First).Take(list.PageSize))
				{
					string pk = (string)row["PK_DATA"];
					sb.Append("<tr" + (pk == list.Pointer_Value ? " class=\"current\"" : "") + " onclick=\"Ev('RETRIEVE;PICKUP','VIEW','" + pk + "')\">");
					foreach (AttributeMapping m in list.Wxf.Columns) sb.Append("<td>" + Enc(convert.ToString(row[m.Name])) + "</td>");
					sb.Append("</tr>\n");
				}
				sb.Append("</table>\n");
			}
			writer.Write(sb.Append("</form></body></html>\n").ToString());
		}
	}
}
