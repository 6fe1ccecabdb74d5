/*
 * Runs the UID08023A screen as its host would. Page and Event build an HttpContext from a query
 * string, hand it to UID08023AUI as an IHttpHandler and return the HTML it writes. Tests then read
 * values back out of that HTML with Field and check stored rows with Scalar, so each test covers
 * both what the page shows and what it saved. xUnit runs the constructor before every test; it
 * points the AppDomain's DataDirectory at a new temporary folder and loads schema.sql plus the
 * Rows seed there. Parallel runs are turned off for the assembly because DataDirectory is one
 * value for the whole AppDomain.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UID08023A.Tests
{
	/// <summary>Drives the screen as the host does, against a fresh SQLite database built from db/schema.sql.</summary>
	public class PageTests
	{
		/// <summary>
		/// Seed data the tests count on. Live block T logs in as user U, who holds every right on
		/// the screen, while R holds only ACCESS. U's ZUUSERPER row gives company C1 and security
		/// S1 with 40, which a new note takes over. A1 and A2 are Draft, and A3 has status C, which
		/// the tests treat as posted. Line L1 ships 4 of I1 against order line S1, and A2's lines
		/// L2 and L3 ship against S1 and S2.
		/// </summary>
		const string Rows = @"
INSERT INTO ZZLIVEBLOCK VALUES ('T', 'U', 'EN'), ('R', 'R', 'EN');
INSERT INTO ZUDOCPER VALUES ('U', 'UID08023A', 'ACCESS'), ('U', 'UID08023A', 'ADDNEW'), ('U', 'UID08023A', 'UPDATE'),
  ('U', 'UID08023A', 'DELETE'), ('U', 'UID08023A', 'SECURITY_CODE'), ('R', 'UID08023A', 'ACCESS');
INSERT INTO ZUUSERPER (LOGON_ID, BPN_CODE, SECURITY_CODE1, SECURITY_RIGHT) VALUES ('U', 'C1', 'S1', 40);
INSERT INTO ZNCOMPTM VALUES ('C1'), ('C2');
INSERT INTO ZUODTPTM VALUES ('O1');
INSERT INTO BPNRTBM VALUES ('B1', 'Alpha Ltd'), ('B2', 'Beta Ltd');
INSERT INTO TRANCDM VALUES ('T1', 'O1', 'W1');
INSERT INTO WHCDTBM VALUES ('W1');
INSERT INTO ZZHDKEY VALUES ('C1', 'O1', 'DN', 'DN', 0);
INSERT INTO ZZDEFAULT VALUES ('UID08023A', 'COMP_CODE', 'C1');
INSERT INTO DNRHDTM (DN_NO, COMP_CODE, ODTP_STATUS, ODTP_CODE, CUS_CODE, TRANS_CODE, WH_CODE, TRANS_DATE, TRANS_REFX_NO, DN_ODTP_RMKS) VALUES
  ('A1', 'C1', 'Draft', 'O1', 'B1', 'T1', 'W1', '2026-01-05 00:00:00', 'R1', 'urgent'),
  ('A2', 'C1', 'Draft', 'O1', 'B2', 'T1', 'W1', '2026-01-06 00:00:00', 'R2', ''),
  ('A3', 'C1', 'C', 'O1', 'B1', 'T1', 'W1', '2026-01-07 00:00:00', 'R3', '');
INSERT INTO SORDTLM VALUES ('S1', 10, 2, 5), ('S2', 3, 0, 7);
INSERT INTO DNRDTLM (DN_DT, DN_NO, ITEM_NO, TRANS_QTY, TRANS_QTY2, TRANS_SO_DT) VALUES
  ('L1', 'A1', 'I1', 4, 0, 'S1'), ('L2', 'A2', 'I1', 1, 0, 'S1'), ('L3', 'A2', 'I2', 4, 0, 'S2');";

		/// <summary>
		/// Fills each of the seven fields an add reports as missing, using codes that exist in the
		/// seed. A test swaps one value with Replace to make exactly that field fail. It starts
		/// with an ampersand so it can follow Event's own parameters.
		/// </summary>
		const string NewNote = "&Txt_DNRHDTM_COMP_CODE=C1&Txt_DNRHDTM_ODTP_CODE=O1&Txt_DNRHDTM_CUS_CODE=B2&Txt_DNRHDTM_TRANS_CODE=T1"
			+ "&Txt_DNRHDTM_WH_CODE=W1&Txt_DNRHDTM_TRANS_DATE=2026-02-01&Txt_DNRHDTM_TRANS_REFX_NO=R9";

		public PageTests()
		{
			string dir = Path.Combine(Path.GetTempPath(), "uid08023a-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// Set before the first Exec because the tests rely on ZZGeneral.DbName() pointing its
			// connection into this folder, so the schema and seed land in this test's own
			// database.
			AppDomain.CurrentDomain.SetData("DataDirectory", dir);
			// schema.sql is read from the test output folder, and the seed rows run in the same
			// batch right after it.
			Exec(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")) + Rows);
		}

		static void Exec(string sql)
		{
			using (var c = new SqliteConnection(ZZGeneral.DbName()))
			{
				c.Open();
				using (var cmd = new SqliteCommand(sql, c)) cmd.ExecuteNonQuery();
			}
		}

		static string Scalar(string sql)
		{
			using (var c = new SqliteConnection(ZZGeneral.DbName()))
			{
				c.Open();
				// ExecuteScalar gives null when no row matches and DBNull for a null column, and
				// Convert.ToString turns both into an empty string, so a test can compare a null
				// status with an empty string.
				using (var cmd = new SqliteCommand(sql, c)) return Convert.ToString(cmd.ExecuteScalar());
			}
		}

		/// <summary>One request to the page, as the host makes it; returns the HTML.</summary>
		static string Page(string query)
		{
			var html = new StringWriter();
			// The request has no form body, so every value a browser would post travels in the
			// query string; the page's readers look there as well as in Form.
			var context = new HttpContext(new HttpRequest("", "http://localhost/UID08023A.aspx", query), new HttpResponse(html));
			// Set so that code reading HttpContext.Current instead of the passed context, such as
			// dbTab.Create collecting the ZZPanel values, sees this request.
			HttpContext.Current = context;
			((IHttpHandler)new UID08023AUI()).ProcessRequest(context);
			return html.ToString();
		}

		static string Event(string args, string status, string more = "", string live = "T")
		{
			// ZZEventArgs is URL-encoded so a value holding an ampersand or equals sign stays one
			// parameter. Status and more go in raw, so more must already be encoded and must begin
			// with an ampersand. live picks the ZZLIVEBLOCK row, which is T (user U) unless a test
			// names another.
			return Page("ZZLiveBlock=" + live + "&IsPostBack=1&ZZEventArgs=" + HttpUtility.UrlEncode(args) + "&ZZEventStatus=" + status + more);
		}

		static string Field(string html, string name)
		{
			// Matches the name-then-value order the page writes for text inputs and hidden fields.
			// Returning null when nothing matches lets a test tell a missing field from an empty
			// one, as with the empty ZZPanel column.
			Match m = Regex.Match(html, "name=\"" + Regex.Escape(name) + "\" value=\"([^\"]*)\"");
			return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
		}

		static string Shown(string html) { return Field(html, "Txt_DNRHDTM_DN_NO"); }

		/// <summary>
		/// Posts DN_NO as the note field's text, which is how an event learns which note is
		/// currently shown.
		/// </summary>
		static string At(string dn) { return "&Txt_DNRHDTM_DN_NO=" + dn; }

		/// <summary>
		/// Builds the row key the list puts in each row's onclick. For this table's single key
		/// column, that key is the Base64 of DN_NO=value.
		/// </summary>
		static string B64(string text) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)); }

		[Fact]
		public void OpenShowsFormLookupToolbarListAndFirstNote()
		{
			// With no ZZEventArgs, Process falls through to OnRetrieve with an empty code, and the
			// first note, A1, opens.
			string html = Page("ZZLiveBlock=T");
			Assert.Equal("A1", Shown(html));
			Assert.Equal("Alpha Ltd", Field(html, "Txt_VARIABLE_BPN_NAME01"));
			Assert.Contains("Delivery note no.", html);
			Assert.Contains("name=\"ZZLookup\"", html);
			Assert.Contains(">Next</button>", html);
			// The list holds all three notes, so A3 has its pickup call in the page even though A1
			// is the note shown.
			Assert.Contains("'RETRIEVE;PICKUP','VIEW','" + B64("DN_NO=A3") + "'", html);
			// lnk_DNRHDTM_DN_NO opens a given note without any event.
			Assert.Equal("A2", Shown(Page("ZZLiveBlock=T&lnk_DNRHDTM_DN_NO=A2")));
		}

		[Fact]
		public void BrowseFirstPrevNextLastCancel()
		{
			// Each move starts from the note posted with At. From A2, FIRST gives A1, NEXT gives
			// A3 and PREV gives A1, and CANCEL is expected to show A1.
			Assert.Equal("A1", Shown(Event("RETRIEVE;FIRST", "VIEW", At("A2"))));
			Assert.Equal("A3", Shown(Event("RETRIEVE;NEXT", "VIEW", At("A2"))));
			Assert.Equal("A1", Shown(Event("RETRIEVE;PREV", "VIEW", At("A2"))));
			Assert.Equal("A3", Shown(Event("RETRIEVE;LAST", "VIEW", At("A1"))));
			Assert.Equal("A1", Shown(Event("RETRIEVE;CANCEL", "VIEW", At("A2"))));
		}

		[Fact]
		public void NextAtTheEndSaysDataEofAndPrevAtTheStartDataBof()
		{
			// At either end the page stays on the same note and reports DataEOF or DataBOF instead
			// of moving.
			string html = Event("RETRIEVE;NEXT", "VIEW", At("A3"));
			Assert.Contains("DataEOF", html);
			Assert.Equal("A3", Shown(html));
			Assert.Contains("DataBOF", Event("RETRIEVE;PREV", "VIEW", At("A1")));
		}

		[Fact]
		public void LookupByOneColumnFiltersNoteAndList()
		{
			// A lookup of B2 on CUS_CODE matches only A2, and the list drops A1's row as well.
			string html = Event("RETRIEVE;LOOKUP", "VIEW", "&Txt_Quick_Field=DNRHDTM.CUS_CODE&ZZLookup=B2");
			Assert.Equal("A2", Shown(html));
			Assert.Contains(B64("DN_NO=A2"), html);
			Assert.DoesNotContain(B64("DN_NO=A1"), html);
		}

		[Fact]
		public void LookupByAnyColumnSearchesColumnsOneColumnDoesNot()
		{
			// The word urgent appears only in A1's remarks. The any-column search finds A1, while
			// a search on DN_NO alone finds nothing and the page stays on the posted A2.
			Assert.Equal("A1", Shown(Event("RETRIEVE;LOOKUP", "VIEW", At("A2") + "&Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN&ZZLookup=urgent")));
			Assert.Equal("A2", Shown(Event("RETRIEVE;LOOKUP", "VIEW", At("A2") + "&Txt_Quick_Field=DNRHDTM.DN_NO&ZZLookup=urgent")));
		}

		[Fact]
		public void PickupFromTheListAndActiveTabBringsBackLastNoteAndSearch()
		{
			// The row key is URL-encoded because Base64 can hold + and /, and a raw + in a query
			// string reads back as a space.
			Assert.Equal("A2", Shown(Event("RETRIEVE;PICKUP", "VIEW", "&ZZEventOpts=" + HttpUtility.UrlEncode(B64("DN_NO=A2")))));
			// A lookup with no column option keeps the option, not the text, as the panel's column.
			string html = Event("RETRIEVE;LOOKUP", "VIEW", "&Txt_Quick_Field=&ZZLookup=A3");
			Assert.Equal("", Field(html, "ZZPanel.UID08023A.column"));
			// ACTIVETAB restores the last note and search from the ZZPanel values the page wrote
			// as hidden fields. Here B2 on CUS_CODE brings back A2, puts B2 in the lookup box and
			// keeps A1 out of the list.
			string back = Event("RETRIEVE;ACTIVETAB", "VIEW", "&ZZPanel.UID08023A.XDN_NO=A2&ZZPanel.UID08023A.lookup=B2&ZZPanel.UID08023A.column=DNRHDTM.CUS_CODE");
			Assert.Equal("A2", Shown(back));
			Assert.Equal("B2", Field(back, "ZZLookup"));
			Assert.DoesNotContain(B64("DN_NO=A1"), back);
		}

		[Fact]
		public void DefaultFillsStoredDefaultsAndTransactionCodeFillsOrderTypeAndWarehouse()
		{
			// DEFAULT runs in ADDNEW status. COMP_CODE C1 comes from ZZDEFAULT, and the posted
			// transaction code T1 fills O1 and W1 from its TRANCDM row.
			string html = Event("DEFAULT", "ADDNEW", "&Txt_DNRHDTM_TRANS_CODE=T1");
			Assert.Equal("C1", Field(html, "Txt_DNRHDTM_COMP_CODE"));
			Assert.Equal("O1", Field(html, "Txt_DNRHDTM_ODTP_CODE"));
			Assert.Equal("W1", Field(html, "Txt_DNRHDTM_WH_CODE"));
			Assert.Contains("ADDNEW", Field(html, "ZZVIEW_STATUS_CODE"));
		}

		[Fact]
		public void AddNewNumbersAndSavesDraftShowingCustomerName()
		{
			string html = Event("ADDNEW", "VIEW", NewNote);
			// The add makes the note number itself rather than taking it from the post. The saved
			// row keeps user U and U's security S1 and 40, and the date gains a time part.
			Assert.Equal("DN0000000001", Shown(html));
			Assert.Equal("Beta Ltd", Field(html, "Txt_VARIABLE_BPN_NAME01"));
			Assert.Equal("Draft|B2|2026-02-01 00:00:00|U|S1|40", Scalar("SELECT ODTP_STATUS || '|' || CUS_CODE || '|' || TRANS_DATE || '|' || ZADD_USER || '|' || ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT FROM DNRHDTM WHERE DN_NO = 'DN0000000001'"));
			// A second identical add takes the next number.
			Assert.Equal("DN0000000002", Shown(Event("ADDNEW", "VIEW", NewNote)));
		}

		[Fact]
		public void AddNewChecksRequiredFieldsAndMasterCodes()
		{
			// An add with nothing posted must report all seven required fields at once.
			string html = Event("ADDNEW", "VIEW");
			foreach (string f in new[] { "COMP_CODE", "ODTP_CODE", "CUS_CODE", "TRANS_CODE", "WH_CODE", "TRANS_DATE", "TRANS_REFX_NO" })
				Assert.Contains(f + ": DataMiss", html);
			Assert.Contains("WH_CODE: DataNotFd W9", Event("ADDNEW", "VIEW", NewNote.Replace("WH_CODE=W1", "WH_CODE=W9")));
			// Neither add saved anything, so the seed's three notes are still the only ones.
			Assert.Equal("3", Scalar("SELECT COUNT(*) FROM DNRHDTM"));
		}

		[Fact]
		public void CompanyOutsideTheUsersRowsIsNotFound()
		{
			// C2 exists in ZNCOMPTM but is not among user U's company rows, so it counts as not
			// found.
			Assert.Contains("COMP_CODE: DataNotFd C2", Event("ADDNEW", "VIEW", NewNote.Replace("COMP_CODE=C1", "COMP_CODE=C2")));
			// A0 goes straight into the table under C2. It sorts before A1, yet FIRST still opens
			// A1, and posting it is refused, leaving its status null.
			Exec("INSERT INTO DNRHDTM (DN_NO, COMP_CODE) VALUES ('A0', 'C2')");
			Assert.Equal("A1", Shown(Event("RETRIEVE;FIRST", "VIEW")));
			Assert.Contains("DN_NO: DataNotFd", Event("USERDEF;POST;POST", "VIEW", At("A0")));
			Assert.Equal("", Scalar("SELECT ODTP_STATUS FROM DNRHDTM WHERE DN_NO = 'A0'"));
		}

		[Fact]
		public void MissingRightsAreRefused()
		{
			// Live block R is user R, who holds only ACCESS, and posting needs the update right.
			// NOBODY has no ZZLIVEBLOCK row at all and cannot open the page.
			Assert.Contains("NotAddnewRight", Event("ADDNEW", "VIEW", NewNote, "R"));
			Assert.Contains("NotUpdateRight", Event("UPDATE", "VIEW", At("A1"), "R"));
			Assert.Contains("NotDeleteRight", Event("DELETE", "VIEW", At("A1"), "R"));
			Assert.Contains("NotUpdateRight", Event("USERDEF;POST;POST", "VIEW", At("A1"), "R"));
			Assert.Contains("NotAccessRight", Page("ZZLiveBlock=NOBODY"));
			// The refusals changed nothing: there are still three notes and A1 is still Draft.
			Assert.Equal("3", Scalar("SELECT COUNT(*) FROM DNRHDTM"));
			Assert.Equal("Draft", Scalar("SELECT ODTP_STATUS FROM DNRHDTM WHERE DN_NO = 'A1'"));
		}

		[Fact]
		public void UpdateChangesTheNote()
		{
			// NewNote with customer B2 swapped for B1, where B2 appears only once. The page then
			// shows B1's name, and the row records U as the user who changed it.
			string html = Event("UPDATE", "VIEW", At("A2") + NewNote.Replace("B2", "B1") + "&Txt_DNRHDTM_ODTP_STATUS=Draft&Txt_DNRHDTM_DN_ODTP_RMKS=changed");
			Assert.Equal("Alpha Ltd", Field(html, "Txt_VARIABLE_BPN_NAME01"));
			Assert.Equal("B1|changed|U", Scalar("SELECT CUS_CODE || '|' || DN_ODTP_RMKS || '|' || ZCHG_USER FROM DNRHDTM WHERE DN_NO = 'A2'"));
		}

		[Fact]
		public void DeleteRemovesNoteAndLinesThenShowsNext()
		{
			// Deleting A2 shows the note after it, and A2's lines in DNRDTLM are removed too.
			Assert.Equal("A3", Shown(Event("DELETE", "VIEW", At("A2"))));
			Assert.Equal("0|0", Scalar("SELECT (SELECT COUNT(*) FROM DNRHDTM WHERE DN_NO = 'A2') || '|' || (SELECT COUNT(*) FROM DNRDTLM WHERE DN_NO = 'A2')"));
		}

		[Fact]
		public void PostedNoteCanNotBeChangedOrDeleted()
		{
			// A3 has status C and counts as posted, so both update and delete are refused and its
			// row stays.
			Assert.Contains("DN_NO: Posted A3", Event("UPDATE", "VIEW", At("A3") + NewNote));
			Assert.Contains("DN_NO: Posted A3", Event("DELETE", "VIEW", At("A3")));
			Assert.Equal("1", Scalar("SELECT COUNT(*) FROM DNRHDTM WHERE DN_NO = 'A3'"));
		}

		[Fact]
		public void PostTakesStockOutAndFillsOrderLine()
		{
			// Posting A1 moves its line L1, 4 of I1 from W1 against S1. The note becomes C, S1's
			// DN_REQ_QTY goes from 2 to 6, and one TRANTBM row is written with -4, S1's price 5,
			// type SHP and L1 in BAT_DT. A second post of A1 is refused as Posted.
			Event("USERDEF;POST;POST", "VIEW", At("A1"));
			Assert.Equal("C", Scalar("SELECT ODTP_STATUS FROM DNRHDTM WHERE DN_NO = 'A1'"));
			Assert.Equal("6", Scalar("SELECT DN_REQ_QTY FROM SORDTLM WHERE SO_DT = 'S1'"));
			Assert.Equal("I1|W1|-4|5|SHP|L1", Scalar("SELECT ITEM_NO || '|' || WH_CODE || '|' || TRANS_QTY || '|' || UNIT_PRICE || '|' || TRANS_TP_CODE || '|' || BAT_DT FROM TRANTBM"));
			Assert.Contains("DN_NO: Posted", Event("USERDEF;POST;POST", "VIEW", At("A1")));
		}

		[Fact]
		public void PostIsRefusedWholeOnOverShipmentZeroQuantityOrMissingOrderLine()
		{
			// A2 fails on over-shipment. Because S1 stays at 2 and TRANTBM stays empty, not even
			// its line L2 on S1 is applied.
			Assert.Contains("TRANS_QTY: OVER_SHP", Event("USERDEF;POST;POST", "VIEW", At("A2")));
			Assert.Equal("Draft|2|0", Scalar("SELECT (SELECT ODTP_STATUS FROM DNRHDTM WHERE DN_NO = 'A2') || '|' || (SELECT DN_REQ_QTY FROM SORDTLM WHERE SO_DT = 'S1') || '|' || (SELECT COUNT(*) FROM TRANTBM)"));
			// Each later case breaks A1's only line in a different way and expects the post to be
			// refused with A1 left as Draft.
			Exec("UPDATE DNRDTLM SET TRANS_QTY = 0 WHERE DN_DT = 'L1'");
			Assert.Contains("TRANS_QTY: Invalid 0", Event("USERDEF;POST;POST", "VIEW", At("A1")));
			Exec("UPDATE DNRDTLM SET TRANS_QTY = 1, TRANS_SO_DT = 'S9' WHERE DN_DT = 'L1'");
			Assert.Contains("SO_DT: DataNotFd S9", Event("USERDEF;POST;POST", "VIEW", At("A1")));
			Assert.Equal("Draft", Scalar("SELECT ODTP_STATUS FROM DNRHDTM WHERE DN_NO = 'A1'"));
		}

		[Fact]
		public void SearchReturnsMatchingNotesAsDataSet()
		{
			// Calls the model directly, without a page. The logon id is U, and Initialize runs
			// before Search.
			var model = new UID08023AM { Trans = new StreamContext(ZZGeneral.DbName()), ZZLOGON_ID = "U" };
			model.Initialize();
			var args = new XEventArgs();
			// Tn and Vn pairs give a column and a value, and both pairs must hold. B1 with status
			// C therefore leaves only A3, since A1 is B1 but Draft.
			args.Data["T1"] = "DNRHDTM.CUS_CODE";
			args.Data["V1"] = "B1";
			args.Data["T2"] = "DNRHDTM.ODTP_STATUS";
			args.Data["V2"] = "C";
			Wxf result = model.Search(args, new UID08023AE()).Wxf;
			Assert.Equal("A3", result.Rows.Single()["DN_NO"]);
			Assert.Equal("Alpha Ltd", result.Rows[0]["BPN_NAME01"]);
			Assert.Equal(B64("DN_NO=A3"), result.Rows[0]["PK_DATA"]);
		}

		[Fact]
		public void OrderByAscNoTurnsTheOrderRound()
		{
			// With ZZOrderByAsc set to NO the order runs backwards: FIRST opens A3, and NEXT from
			// A2 opens A1.
			Exec("INSERT INTO ZZSETTING VALUES ('', 'ZZOrderByAsc', 'NO')");
			Assert.Equal("A3", Shown(Event("RETRIEVE;FIRST", "VIEW")));
			Assert.Equal("A1", Shown(Event("RETRIEVE;NEXT", "VIEW", At("A2"))));
		}

		[Fact]
		public void CustomFieldsAppearByType()
		{
			// Adds four custom fields, of types D, L, N and empty. The page opens in VIEW status,
			// so the expected text inputs are readonly. The N field takes its caption from
			// lbl_DN_NO and shows the compulsory star, and the empty type falls back to a plain
			// text box.
			Exec("INSERT INTO ZZCDF VALUES ('UID08023A', 'D1', 'D', 10, 0, 'ADDNEW', 'Y', '', 'Due', 1), ('UID08023A', 'L1', 'L', 1, 0, '', 'Y', '', 'Urgent', 2),"
				+ " ('UID08023A', 'N1', 'N', 8, 2, '', 'N', 'lbl_DN_NO', '', 3), ('UID08023A', 'X1', '', 5, 0, '', 'Y', '', 'Note', 4)");
			string html = Page("ZZLiveBlock=T");
			Assert.Contains("<td>Due</td><td colspan=\"1\"><input type=\"text\" name=\"Txt_CDF_D1\" value=\"\" size=\"10\" maxlength=\"10\" readonly title=\"\">", html);
			Assert.Contains("<td>Urgent</td><td colspan=\"1\"><input type=\"checkbox\" name=\"Txt_CDF_L1\"", html);
			Assert.Contains("<td>Delivery note no. *</td><td colspan=\"1\"><input type=\"text\" name=\"Txt_CDF_N1\" value=\"\" size=\"8\" maxlength=\"8\" readonly inputmode=\"decimal\">", html);
			Assert.Contains("<td>Note</td><td colspan=\"1\"><input type=\"text\" name=\"Txt_CDF_X1\" value=\"\" size=\"5\" maxlength=\"5\" readonly>", html);
		}

		[Fact]
		public void SecurityCaptionsShowOnlyWithTheSecurityCodeRight()
		{
			// Only user U holds SECURITY_CODE, so the security caption appears for T and not for
			// R.
			Assert.Contains("Security code 1", Page("ZZLiveBlock=T"));
			Assert.DoesNotContain("Security code 1", Page("ZZLiveBlock=R"));
		}
	}
}
