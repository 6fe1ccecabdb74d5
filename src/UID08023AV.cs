/*
 * Builds and drives one data-entry screen for DNRHDTM records, with a searchable grid beside the
 * form. OnInit restores the previous request's status values, opens a StreamContext and shares it
 * with every helper. It then lays out the window, the quick-lookup option list, the fixed input
 * controls, the custom-defined fields from ZZCDF, the security and audit captions, and the grid
 * panel. setValue copies control text into the entity and getValue copies the entity back to the
 * controls. Render builds the toolbar, stores the view status and stage for the next request,
 * turns the lookup text into a grid filter and writes the window. Render relies on Trans, oWindow
 * and the grid set up in OnInit, so OnInit has to run first.
 */
namespace Ixlelin.UserPanel
{
	using System;
	using System.Collections.Generic;
	using Ixlelin.Framework;
	using Ixlelin.Framework.Business;
	using Ixlelin.Framework.UI;
	using Ixlelin.Framework.Util;
	using Dot.StreamObject;
	using Ixlelin.UserDefine;

	/// <summary>
	/// The controls are created by the field initializers, so setValue and getValue can read and
	/// write their Text even before OnInit gives them names, captions and positions on the form.
	/// </summary>
	public class UID08023AV
	{
		//Custom Function Block
		private const string ZFILE_NAME   = "UID08023AV";

		//User Define Block
		private const string IXLELIN_EDITION = "MIN";

		/// <summary>
		/// Null until OnInit creates it. Every fixed control, custom field, hidden box and caption
		/// is added to it before it is given to the window.
		/// </summary>
		private XForm oXForm;
		/// <summary>
		/// Created once in OnInit from DbName and then handed to the converter, permissions, tab,
		/// window, lookup, custom-field loader, toolbars and grid, so they all work through the
		/// same context.
		/// </summary>
		private StreamContext Trans;

		//Field declaration area
		private WebPanels                objWebPanels               = new WebPanels();
		private XEventArgs               objXEventArgs              = new XEventArgs();
		private ZZDocsPermission         _DocsPermission            = new ZZDocsPermission();
		/// <summary>
		/// Keyed string store bound to the HTTP context in OnInit. It carries view status, stage
		/// and event values from one request to the next and is finally handed to the window as
		/// WindowsStatus.
		/// </summary>
		private XStatus                  _STATUS_DATA               = new XStatus();
		/// <summary>
		/// Its Text holds the search value typed by the user; Render only filters the grid when
		/// both this and the option text are non-empty.
		/// </summary>
		private WebLookup                _WebLookup                 = new WebLookup();
		/// <summary>
		/// Its Text holds the chosen search column (or column list), and its entries are the
		/// table.column keys added in OnInit.
		/// </summary>
		private WebOption                _WebOption                 = new WebOption();
		private Window                   oWindow                    = new Window();
		private WebBTNS                  objWebBTNS                 = new WebBTNS();
		/// <summary>
		/// Paged grid bound to query QID08023A. It is set up in OnInit and filtered and processed
		/// in Render.
		/// </summary>
		private WebCellsPanel            _WebCellsPanel             = new WebCellsPanel();

		/// <summary>
		/// Security and audit captions. getValue always fills their Text, but OnInit only places
		/// them on the form when the logon has the SECURITY_CODE access right.
		/// </summary>
		private WebCaption               objDNRHDTM_USECURITY_CODE1                     = new WebCaption();
		private WebCaption               objDNRHDTM_USECURITY_CODE2                     = new WebCaption();
		private WebCaption               objDNRHDTM_USECURITY_CODE3                     = new WebCaption();
		private WebCaption               objDNRHDTM_USECURITY_CODE4                     = new WebCaption();
		private WebCaption               objDNRHDTM_USECURITY_CODE5                     = new WebCaption();
		private WebCaption               objDNRHDTM_USECURITY_CODE6                     = new WebCaption();
		private WebCaption               objDNRHDTM_UZADD_DATE         = new WebCaption();
		private WebCaption               objDNRHDTM_UZADD_USER         = new WebCaption();
		private WebCaption               objDNRHDTM_UZCHG_DATE         = new WebCaption();
		private WebCaption               objDNRHDTM_UZCHG_USER         = new WebCaption();
		private WebCaption               objDNRHDTM_USECURITY_RIGHT                     = new WebCaption();
		private WebCaption               objDNRHDTM_USTAGE_CODE                         = new WebCaption();
		/// <summary>
		/// Hidden box that OnInit always adds, whatever the permission check returns.
		/// </summary>
		private WebHideBox               objDATA_VFS_UXDIR_CODE                      = new WebHideBox();
		/// <summary>
		/// Caption whose Text is fixed to the screen code and is added to the form on every
		/// request.
		/// </summary>
		private WebCaption               objDNRHDTM_XUID_CODE           = new WebCaption();

		/// <summary>
		/// Holds every control built from the custom-field definitions.
		/// </summary>
		private List<Ixlelin.Framework.Business.AComponent> _ZZCDFControls                  = new List<AComponent>();

		/// <summary>
		/// Handed to the window in Render, so anything added here before Render reaches the window.
		/// </summary>
		public  List<Dot.StreamObject.LogisticException>  Exceptions                  = new List<LogisticException>();

		private string                   _ATVT_CODE                 = "";
		/// <summary>
		/// Screen code used as the key for captions, options, dependencies, permissions and
		/// toolbars; OnInit sets it again to the same value.
		/// </summary>
		private string                   UID_CODE                   = "UID08023A";
		private string                   _DbName                    = "";
		/// <summary>
		/// Backing field of the DATA_STATUS_CODE property only; the toolbars read the entity's own
		/// DATA_STATUS_CODE instead.
		/// </summary>
		private string                   _DATA_STATUS_CODE          = "NONE";
		/// <summary>
		/// Taken from the status store first and, if empty there, from the live block.
		/// </summary>
		private string                   _LOGON_LANG                = "";
		private string                   _ZZLiveBlock               = "";
		private string                   _ZZEventOpts               = "";
		private string                   _ZZVIEW_STATUS_CODE        = "";
		private string                   _ZZVIEW_STAGEU_CODE        = "";
		private string                   _ZZEventStatus             = "";
		private string                   _ZZEventStage              = "";
		private string                   _ZZEventArgs               = "";
		private string                   _ZZLOGON_ID                = "";
		private XConvert                 _Convert                   = new  XConvert();
		private ZZCaptions               _Captions                  = new  ZZCaptions();
		/// <summary>
		/// Record that setValue fills from the controls and getValue shows. Render also uses its
		/// PK_DATA and DATA_STATUS_CODE.
		/// </summary>
		private UID08023AE            _UID08023AEntity          = new UID08023AE();

		/// <summary>
		/// Fixed input controls, one per entity column; OnInit gives each a name, length, caption
		/// and form position.
		/// </summary>
		private WebTextBox               objDNRHDTM_DN_NO                    = new WebTextBox();
		private WebTextBox               objDNRHDTM_COMP_CODE                = new WebTextBox();
		private WebBrowser               objDNRHDTM_COMP_CODEBrw             = new WebBrowser();
		private WebTextBox               objDNRHDTM_ODTP_STATUS              = new WebTextBox();
		private WebTextBox               objDNRHDTM_ODTP_CODE                = new WebTextBox();
		private WebBrowser               objDNRHDTM_ODTP_CODEBrw             = new WebBrowser();
		private WebTextBox               objDNRHDTM_CUS_CODE                 = new WebTextBox();
		private WebBrowser               objDNRHDTM_CUS_CODEBrw              = new WebBrowser();
		private WebTextBox               objVARIABLE_BPN_NAME01              = new WebTextBox();
		private WebTextBox               objDNRHDTM_TRANS_CODE               = new WebTextBox();
		private WebBrowser               objDNRHDTM_TRANS_CODEBrw            = new WebBrowser();
		private WebTextBox               objDNRHDTM_WH_CODE                  = new WebTextBox();
		private WebBrowser               objDNRHDTM_WH_CODEBrw               = new WebBrowser();
		private WebDateBox               objDNRHDTM_TRANS_DATE               = new WebDateBox();
		private WebTextBox               objDNRHDTM_TRANS_REFX_NO            = new WebTextBox();
		private WebMemoBox               objDNRHDTM_DN_ODTP_RMKS             = new WebMemoBox();

		/// <summary>
		/// Copies each control's Text into the matching entity member through _Convert. It is the
		/// reverse of getValue, except that the security and audit values are never read back, so
		/// they only flow from entity to screen.
		/// </summary>
		public void setValue()
		{
			_UID08023AEntity.DN_NO          = _Convert.ToString(objDNRHDTM_DN_NO.Text);     
			// Only on the first load (IsPostBack empty) can a request value override the typed
			// number. For example, opening the screen with lnk_DNRHDTM_DN_NO=DN0001 sets DN_NO to
			// DN0001 even when the box is empty; on a postback the box text wins.
			if (_STATUS_DATA["IsPostBack"] == "")
			{
				if (ZZGeneral.XRequest("lnk_DNRHDTM_DN_NO") != "")
					_UID08023AEntity.DN_NO      = ZZGeneral.XRequest("lnk_DNRHDTM_DN_NO");
			}
			_UID08023AEntity.COMP_CODE      = _Convert.ToString(objDNRHDTM_COMP_CODE.Text);
			_UID08023AEntity.ODTP_STATUS    = _Convert.ToString(objDNRHDTM_ODTP_STATUS.Text);
			_UID08023AEntity.ODTP_CODE      = _Convert.ToString(objDNRHDTM_ODTP_CODE.Text);
			_UID08023AEntity.CUS_CODE       = _Convert.ToString(objDNRHDTM_CUS_CODE.Text);
			// This value comes from the VARIABLE control rather than a DNRHDTM column control, yet
			// it is stored on the entity like the others.
			_UID08023AEntity.BPN_NAME01     = _Convert.ToString(objVARIABLE_BPN_NAME01.Text);
			_UID08023AEntity.TRANS_CODE     = _Convert.ToString(objDNRHDTM_TRANS_CODE.Text);
			_UID08023AEntity.WH_CODE        = _Convert.ToString(objDNRHDTM_WH_CODE.Text);
			// The only non-string conversion here. The date text goes through _Convert.ToDateTime,
			// and getValue turns it back into text with _Convert.ToString.
			_UID08023AEntity.TRANS_DATE     = _Convert.ToDateTime(objDNRHDTM_TRANS_DATE.Text);
			_UID08023AEntity.TRANS_REFX_NO  = _Convert.ToString(objDNRHDTM_TRANS_REFX_NO.Text);
			_UID08023AEntity.DN_ODTP_RMKS   = _Convert.ToString(objDNRHDTM_DN_ODTP_RMKS.Text);
		}

		/// <summary>
		/// Writes the entity to the controls and also records DN_NO under the XDN_NO panel key, so
		/// the panels carry the current record number along with the form.
		/// </summary>
		public void getValue()
		{
			objWebPanels["UID08023A", "XDN_NO"] = _Convert.ToString(_UID08023AEntity.DN_NO);
			objDNRHDTM_DN_NO.Text        = _Convert.ToString(_UID08023AEntity.DN_NO);
			objDNRHDTM_COMP_CODE.Text                   = _Convert.ToString(_UID08023AEntity.COMP_CODE);
			objDNRHDTM_ODTP_STATUS.Text                 = _Convert.ToString(_UID08023AEntity.ODTP_STATUS);
			objDNRHDTM_ODTP_CODE.Text                   = _Convert.ToString(_UID08023AEntity.ODTP_CODE);
			objDNRHDTM_CUS_CODE.Text                    = _Convert.ToString(_UID08023AEntity.CUS_CODE);
			objVARIABLE_BPN_NAME01.Text                 = _Convert.ToString(_UID08023AEntity.BPN_NAME01);
			objDNRHDTM_TRANS_CODE.Text                  = _Convert.ToString(_UID08023AEntity.TRANS_CODE);
			objDNRHDTM_WH_CODE.Text                     = _Convert.ToString(_UID08023AEntity.WH_CODE);
			objDNRHDTM_TRANS_DATE.Text                  = _Convert.ToString(_UID08023AEntity.TRANS_DATE);
			objDNRHDTM_TRANS_REFX_NO.Text               = _Convert.ToString(_UID08023AEntity.TRANS_REFX_NO);
			objDNRHDTM_DN_ODTP_RMKS.Text                = _Convert.ToString(_UID08023AEntity.DN_ODTP_RMKS);
			// These security and audit values are assigned directly without _Convert, so a null
			// member reaches the caption as null.
			objDNRHDTM_USECURITY_CODE1.Text                        = _UID08023AEntity.USECURITY_CODE1;
			objDNRHDTM_USECURITY_CODE2.Text                        = _UID08023AEntity.USECURITY_CODE2;
			objDNRHDTM_USECURITY_CODE3.Text                        = _UID08023AEntity.USECURITY_CODE3;
			objDNRHDTM_USECURITY_CODE4.Text                        = _UID08023AEntity.USECURITY_CODE4;
			objDNRHDTM_USECURITY_CODE5.Text                        = _UID08023AEntity.USECURITY_CODE5;
			objDNRHDTM_USECURITY_CODE6.Text                        = _UID08023AEntity.USECURITY_CODE6;
			// USECURITY_RIGHT is not a string here and is turned to text with ToString.
			objDNRHDTM_USECURITY_RIGHT.Text                        = _UID08023AEntity.USECURITY_RIGHT.ToString();
			objDNRHDTM_UZADD_DATE.Text            = _UID08023AEntity.UZADD_DATE;
			objDNRHDTM_UZADD_USER.Text            = _UID08023AEntity.UZADD_USER;
			objDNRHDTM_UZCHG_DATE.Text            = _UID08023AEntity.UZCHG_DATE;
			objDNRHDTM_UZCHG_USER.Text            = _UID08023AEntity.UZCHG_USER;
		}

		/// <summary>
		/// Runs the whole screen setup in a fixed order. First status and context, then the window
		/// and lookup, then the form controls, custom fields, security captions, dependencies, and
		/// finally the grid and the window's own OnInit. Each step needs Trans, DbName or captions
		/// set by an earlier one.
		/// </summary>
		public void OnInit(System.Web.HttpContext objHttpContext)
		{
			UID_CODE = "UID08023A";
		    // DbName must be set before Trans is created below, since the StreamContext is opened
		    // on it.
		    DbName = ZZGeneral.DbName();
            _STATUS_DATA.OnInit(objHttpContext);
			// These keys go into the status store so the rest of the request knows which screen
			// and query are active.
			_STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
			_STATUS_DATA["ZZUSQL_CODE"] = "QID08023A";

			#region Get Previous Status
			// Restores the values saved by the previous request; on a first load these are
			// whatever the status store returns for missing keys.
			ZZEventOpts               = _STATUS_DATA["ZZEventOpts"];
			ZZLiveBlock               = _STATUS_DATA["ZZLiveBlock"];
			LOGON_LANG                = _STATUS_DATA["LOGON_LANG"];
			ZZEventStatus             = _STATUS_DATA["ZZEventStatus"];
			ZZEventStage              = _STATUS_DATA["ZZEventStage"];
			ZZEventArgs               = _STATUS_DATA["ZZEventArgs"];
			ZZVIEW_STATUS_CODE        = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
			ZZVIEW_STAGEU_CODE        = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
			#endregion

			// Created only after DbName and the live block are known; every object given Trans
			// below depends on it being non-null.
			Trans = new StreamContext(DbName);
			ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);

            XLiveManagement oXLiveManagement = XLiveManagement.getInstance();
            oXLiveManagement.DbName = DbName;
            // The logon id comes from the live block named in the status store. It is used later
            // for the SECURITY_CODE permission check.
            ZZLOGON_ID                = oXLiveManagement[ZZLiveBlock].getValue("LOGON_ID");
			if (LOGON_LANG == "")
				LOGON_LANG                = oXLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");

			#region Set parameter for class object
			_Convert.ZZLiveBlock      = ZZLiveBlock;
			_Convert.Trans            = Trans;
			// Captions are rebuilt here so they use the current DbName before LoadCaption runs.
			_Captions                 = new ZZCaptions();
			_Captions.DbName          = DbName;
			_DocsPermission.Trans     = Trans;
			#endregion

			#region UI Design Section
			// dbTab builds the panel set for this screen code, and it replaces whatever ZZPanels
			// held before OnInit.
			dbTab oUITab              = new dbTab();   
			oUITab.UID_CODE           = UID_CODE;
			oUITab.Trans              = Trans;
			oUITab.Create();
			objWebPanels         = oUITab.Panels;

			oWindow.AddPanels(objWebPanels);
			oWindow.Trans             = Trans;
			oWindow.ZZLiveBlock       = ZZLiveBlock;
			oWindow.LOGON_LANG        = LOGON_LANG;
            ZZSetting                 oZZSetting                = new ZZSetting();
            oZZSetting.Trans          = Trans;

			// Captions must be loaded before any Caption lookup below, or the labels would be read
			// from an unloaded set.
			_Captions.LoadCaption();
			_WebOption.Name           = "Txt_Quick_Field";             
			_WebOption.STATUS_CODE    = "VIEW";   
            _WebOption.VIEW_STATUS_CODE  = "VIEW";
            // When the ZZLOOKUP_ANY_COLUMN setting is on, an any-column entry is added first and
            // the option's status and stage codes become HIDDEN. The view status code stays VIEW.
            bool isLookupAnyColumn    = oZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
            if (isLookupAnyColumn)
            {
                _WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN")); 
                _WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            }
			// Option keys are table.column names; Render's any-column list uses the same keys. The
			// CUS_CODE entry is labelled with lbl_BPN_CODE.
			_WebOption.Add("DNRHDTM.DN_NO", _Captions.Caption(UID_CODE, "lbl_DN_NO"));
			_WebOption.Add("DNRHDTM.COMP_CODE", _Captions.Caption(UID_CODE, "lbl_COMP_CODE"));
			_WebOption.Add("DNRHDTM.ODTP_STATUS", _Captions.Caption(UID_CODE, "lbl_ODTP_STATUS"));
			_WebOption.Add("DNRHDTM.ODTP_CODE", _Captions.Caption(UID_CODE, "lbl_ODTP_CODE"));
			_WebOption.Add("DNRHDTM.CUS_CODE", _Captions.Caption(UID_CODE, "lbl_BPN_CODE"));
			_WebOption.Add("DNRHDTM.TRANS_CODE", _Captions.Caption(UID_CODE, "lbl_TRANS_CODE"));
			_WebOption.Add("DNRHDTM.WH_CODE", _Captions.Caption(UID_CODE, "lbl_WH_CODE"));
			_WebOption.Add("DNRHDTM.TRANS_REFX_NO", _Captions.Caption(UID_CODE, "lbl_TRANS_REFX_NO"));
			_WebOption.Add("DNRHDTM.DN_ODTP_RMKS", _Captions.Caption(UID_CODE, "lbl_DN_ODTP_RMKS"));
			// The lookup carries the option list and the search text box; the window gets it so it
			// is drawn with the screen.
			_WebLookup.UGET_CODE      = "QDD08023A";
			_WebLookup.Trans          = Trans;
			_WebLookup.DbName         = DbName;
			_WebLookup.XWebOption     = _WebOption;
			oWindow.AddLookUp(_WebLookup);

			XOption oXOption     = new XOption();
			oXOption.UID_CODE   = UID_CODE;
			oXOption.Trans      = Trans;

			// Processed after all controls are added, and its Depends are attached to the form.
			XDepend oXDepend     = new XDepend();
			oXDepend.UID_CODE   = UID_CODE;
			oXDepend.Trans      = Trans;

			//Get all of ZZCDF
			ZZCDF oZZCDF               = new ZZCDF();
			// Its Process call is delayed until after the fixed controls, so custom fields are
			// appended after them.
			oZZCDF.UID_CODE            = UID_CODE;
			oZZCDF.Trans               = Trans;

			// The form is keyed by screen code and database; every AddObject and AuthObject below
			// goes into it.
			oXForm                     = new XForm();
			oXForm.UID_CODE     = UID_CODE;
			oXForm.DbName               = DbName;

			// Every fixed control follows the same block: a Txt_ name, length, STATUS_CODE,
			// compulsory flag, caption, spans, an Index that grows by 1000 per control (102000 to
			// 112000) and line and cell flags.
			objDNRHDTM_DN_NO.Name                   = "Txt_DNRHDTM_DN_NO";
			objDNRHDTM_DN_NO.OnBlurEvents           = ""; 
			objDNRHDTM_DN_NO.Length                 = 12;
			objDNRHDTM_DN_NO.Height                 = 0;
			objDNRHDTM_DN_NO.Decimal_Point          = 0; 
			// DN_NO and ODTP_STATUS get an empty STATUS_CODE and are not compulsory, unlike the
			// code fields that list ADDNEW or ADDNEW,UPDATE.
			objDNRHDTM_DN_NO.STATUS_CODE            = "";
			objDNRHDTM_DN_NO.Compulsory             = false;
			objDNRHDTM_DN_NO.Caption                = _Captions.Caption(UID_CODE, "lbl_DN_NO");
			objDNRHDTM_DN_NO.COLSPAN                = 1;
			objDNRHDTM_DN_NO.ROWSPAN                = 1;
			objDNRHDTM_DN_NO.Index                  = 102000;
			objDNRHDTM_DN_NO.NEW_LINE               = true;
			objDNRHDTM_DN_NO.NEW_CELL               = true; 
			objDNRHDTM_DN_NO.LINE_REVEAL            = false;
			oXForm.AddObject(objDNRHDTM_DN_NO);

			objDNRHDTM_COMP_CODE.Name                   = "Txt_DNRHDTM_COMP_CODE";
			objDNRHDTM_COMP_CODE.OnBlurEvents           = ""; 
			objDNRHDTM_COMP_CODE.Length                 = 8;
			objDNRHDTM_COMP_CODE.Height                 = 0;
			objDNRHDTM_COMP_CODE.Decimal_Point          = 0; 
			// COMP_CODE and ODTP_CODE list only ADDNEW, whereas customer, transaction, warehouse,
			// date, reference and remarks list ADDNEW,UPDATE.
			objDNRHDTM_COMP_CODE.STATUS_CODE            = "ADDNEW";
			objDNRHDTM_COMP_CODE.Compulsory             = true;
			objDNRHDTM_COMP_CODE.Caption                = _Captions.Caption(UID_CODE, "lbl_COMP_CODE");
			objDNRHDTM_COMP_CODE.COLSPAN                = 1;
			objDNRHDTM_COMP_CODE.ROWSPAN                = 1;
			objDNRHDTM_COMP_CODE.Index                  = 103000;
			objDNRHDTM_COMP_CODE.NEW_LINE               = false;
			objDNRHDTM_COMP_CODE.NEW_CELL               = true; 
			objDNRHDTM_COMP_CODE.LINE_REVEAL            = false;
			oXForm.AddObject(objDNRHDTM_COMP_CODE);

			// Lookup wiring used by each code field: a browser with a UGET_CODE and an
			// ACTIVE_FIELD column. The blur handler replaces the empty one set above with a
			// RefreshData call naming the same code and control.
			objDNRHDTM_COMP_CODE.Browser                   = objDNRHDTM_COMP_CODEBrw;
			objDNRHDTM_COMP_CODEBrw.UGET_CODE              = "COMP_CODE";
			objDNRHDTM_COMP_CODEBrw.Data_Viewer            = "";
			objDNRHDTM_COMP_CODEBrw.ACTIVE_FIELD           = "ZNCOMPTM.COMP_CODE";
			objDNRHDTM_COMP_CODE.OnBlurEvents              = "RefreshData('COMP_CODE','XREF','Txt_DNRHDTM_COMP_CODE');"; // FOR XRF/XREF AUTO VIEW REFRESH
			objDNRHDTM_COMP_CODE.UGET_CODE                 = "COMP_CODE";        // UGET_CODE

			objDNRHDTM_ODTP_STATUS.Name                   = "Txt_DNRHDTM_ODTP_STATUS";
			objDNRHDTM_ODTP_STATUS.OnBlurEvents           = ""; 
			objDNRHDTM_ODTP_STATUS.Length                 = 8;
			objDNRHDTM_ODTP_STATUS.Height                 = 0;
			objDNRHDTM_ODTP_STATUS.Decimal_Point          = 0; 
			objDNRHDTM_ODTP_STATUS.STATUS_CODE            = "";
			objDNRHDTM_ODTP_STATUS.Compulsory             = false;
			objDNRHDTM_ODTP_STATUS.Caption                = _Captions.Caption(UID_CODE, "lbl_ODTP_STATUS");
			objDNRHDTM_ODTP_STATUS.COLSPAN                = 1;
			objDNRHDTM_ODTP_STATUS.ROWSPAN                = 1;
			objDNRHDTM_ODTP_STATUS.Index                  = 104000;
			objDNRHDTM_ODTP_STATUS.NEW_LINE               = false;
			objDNRHDTM_ODTP_STATUS.NEW_CELL               = true; 
			objDNRHDTM_ODTP_STATUS.LINE_REVEAL            = false;
			oXForm.AddObject(objDNRHDTM_ODTP_STATUS);

			objDNRHDTM_ODTP_CODE.Name                   = "Txt_DNRHDTM_ODTP_CODE";
			objDNRHDTM_ODTP_CODE.OnBlurEvents           = ""; 
			objDNRHDTM_ODTP_CODE.Length                 = 8;
			objDNRHDTM_ODTP_CODE.Height                 = 0;
			objDNRHDTM_ODTP_CODE.Decimal_Point          = 0; 
			objDNRHDTM_ODTP_CODE.STATUS_CODE            = "ADDNEW";
			objDNRHDTM_ODTP_CODE.Compulsory             = true;
			objDNRHDTM_ODTP_CODE.Caption                = _Captions.Caption(UID_CODE, "lbl_ODTP_CODE");
			objDNRHDTM_ODTP_CODE.COLSPAN                = 1;
			objDNRHDTM_ODTP_CODE.ROWSPAN                = 1;
			objDNRHDTM_ODTP_CODE.Index                  = 105000;
			objDNRHDTM_ODTP_CODE.NEW_LINE               = true;
			objDNRHDTM_ODTP_CODE.NEW_CELL               = true; 
			objDNRHDTM_ODTP_CODE.LINE_REVEAL            = false;
			oXForm.AddObject(objDNRHDTM_ODTP_CODE);

			objDNRHDTM_ODTP_CODE.Browser                   = objDNRHDTM_ODTP_CODEBrw;
			// This field's lookup code (BXD20067A) differs from its column name, unlike COMP_CODE,
			// CUS_CODE and WH_CODE, which use their own names.
			objDNRHDTM_ODTP_CODEBrw.UGET_CODE              = "BXD20067A";
			objDNRHDTM_ODTP_CODEBrw.Data_Viewer            = "";
			objDNRHDTM_ODTP_CODEBrw.ACTIVE_FIELD           = "ZUODTPTM.ODTP_CODE";
			objDNRHDTM_ODTP_CODE.OnBlurEvents              = "RefreshData('BXD20067A','XREF','Txt_DNRHDTM_ODTP_CODE');"; // FOR XRF/XREF AUTO VIEW REFRESH
			objDNRHDTM_ODTP_CODE.UGET_CODE                 = "BXD20067A";        // UGET_CODE

			objDNRHDTM_CUS_CODE.Name                   = "Txt_DNRHDTM_CUS_CODE";
			objDNRHDTM_CUS_CODE.OnBlurEvents           = ""; 
			objDNRHDTM_CUS_CODE.Length                 = 8;
			objDNRHDTM_CUS_CODE.Height                 = 0;
			objDNRHDTM_CUS_CODE.Decimal_Point          = 0; 
			objDNRHDTM_CUS_CODE.STATUS_CODE            = "ADDNEW,UPDATE";
			objDNRHDTM_CUS_CODE.Compulsory             = true;
			objDNRHDTM_CUS_CODE.Caption                = _Captions.Caption(UID_CODE, "lbl_BPN_CODE");
			objDNRHDTM_CUS_CODE.COLSPAN                = 1;
			objDNRHDTM_CUS_CODE.ROWSPAN                = 1;
			objDNRHDTM_CUS_CODE.Index                  = 106000;
			objDNRHDTM_CUS_CODE.NEW_LINE               = false;
			objDNRHDTM_CUS_CODE.NEW_CELL               = true; 
			objDNRHDTM_CUS_CODE.LINE_REVEAL            = false;
			oXForm.AddObject(objDNRHDTM_CUS_CODE);

			objDNRHDTM_CUS_CODE.Browser                   = objDNRHDTM_CUS_CODEBrw;
			objDNRHDTM_CUS_CODEBrw.UGET_CODE              = "CUS_CODE";
			objDNRHDTM_CUS_CODEBrw.Data_Viewer            = "";
			objDNRHDTM_CUS_CODEBrw.ACTIVE_FIELD           = "BPNRTBM.BPN_CODE";
			objDNRHDTM_CUS_CODE.OnBlurEvents              = "RefreshData('CUS_CODE','XREF','Txt_DNRHDTM_CUS_CODE');"; // FOR XRF/XREF AUTO VIEW REFRESH
			// This assignment replaces the one just above, so on blur the customer field runs only
			// the VIEW refresh of BXD20172A.
			objDNRHDTM_CUS_CODE.OnBlurEvents              = "RefreshData('BXD20172A','VIEW','Txt_DNRHDTM_CUS_CODE');"; // FOR XRF/XREF AUTO VIEW REFRESH
			objDNRHDTM_CUS_CODE.UGET_CODE                 = "CUS_CODE";        // UGET_CODE

			objVARIABLE_BPN_NAME01.Name                   = "Txt_VARIABLE_BPN_NAME01";
			objVARIABLE_BPN_NAME01.OnBlurEvents           = ""; 
			objVARIABLE_BPN_NAME01.Length                 = 40;
			objVARIABLE_BPN_NAME01.Height                 = 0;
			objVARIABLE_BPN_NAME01.Decimal_Point          = 0; 
			objVARIABLE_BPN_NAME01.STATUS_CODE            = "";
			objVARIABLE_BPN_NAME01.Compulsory             = false;
			objVARIABLE_BPN_NAME01.Caption                = _Captions.Caption(UID_CODE, "lbl_BPN_NAME01");
			// The name spans four columns, so it fills the rest of the line after the customer
			// code.
			objVARIABLE_BPN_NAME01.COLSPAN                = 4;
			objVARIABLE_BPN_NAME01.ROWSPAN                = 1;
			objVARIABLE_BPN_NAME01.Index                  = 107000;
			objVARIABLE_BPN_NAME01.NEW_LINE               = false;
			objVARIABLE_BPN_NAME01.NEW_CELL               = true; 
			objVARIABLE_BPN_NAME01.LINE_REVEAL            = false;
			oXForm.AddObject(objVARIABLE_BPN_NAME01);

			objDNRHDTM_TRANS_CODE.Name                   = "Txt_DNRHDTM_TRANS_CODE";
			objDNRHDTM_TRANS_CODE.OnBlurEvents           = ""; 
			objDNRHDTM_TRANS_CODE.Length                 = 8;
			objDNRHDTM_TRANS_CODE.Height                 = 0;
			objDNRHDTM_TRANS_CODE.Decimal_Point          = 0; 
			objDNRHDTM_TRANS_CODE.STATUS_CODE            = "ADDNEW,UPDATE";
			objDNRHDTM_TRANS_CODE.Compulsory             = true;
			objDNRHDTM_TRANS_CODE.Caption                = _Captions.Caption(UID_CODE, "lbl_TRANS_CODE");
			objDNRHDTM_TRANS_CODE.COLSPAN                = 1;
			objDNRHDTM_TRANS_CODE.ROWSPAN                = 1;
			objDNRHDTM_TRANS_CODE.Index                  = 108000;
			objDNRHDTM_TRANS_CODE.NEW_LINE               = true;
			objDNRHDTM_TRANS_CODE.NEW_CELL               = true; 
			objDNRHDTM_TRANS_CODE.LINE_REVEAL            = false;
			oXForm.AddObject(objDNRHDTM_TRANS_CODE);

			objDNRHDTM_TRANS_CODE.Browser                   = objDNRHDTM_TRANS_CODEBrw;
			objDNRHDTM_TRANS_CODEBrw.UGET_CODE              = "UGET0155A";
			objDNRHDTM_TRANS_CODEBrw.Data_Viewer            = "";
			objDNRHDTM_TRANS_CODEBrw.ACTIVE_FIELD           = "TRANCDM.TRANS_CODE";
			objDNRHDTM_TRANS_CODE.OnBlurEvents              = "RefreshData('UGET0155A','XREF','Txt_DNRHDTM_TRANS_CODE');"; // FOR XRF/XREF AUTO VIEW REFRESH
			objDNRHDTM_TRANS_CODE.UGET_CODE                 = "UGET0155A";        // UGET_CODE

			objDNRHDTM_WH_CODE.Name                   = "Txt_DNRHDTM_WH_CODE";
			objDNRHDTM_WH_CODE.OnBlurEvents           = ""; 
			objDNRHDTM_WH_CODE.Length                 = 8;
			objDNRHDTM_WH_CODE.Height                 = 0;
			objDNRHDTM_WH_CODE.Decimal_Point          = 0; 
			objDNRHDTM_WH_CODE.STATUS_CODE            = "ADDNEW,UPDATE";
			objDNRHDTM_WH_CODE.Compulsory             = true;
			objDNRHDTM_WH_CODE.Caption                = _Captions.Caption(UID_CODE, "lbl_WH_CODE");
			objDNRHDTM_WH_CODE.COLSPAN                = 1;
			objDNRHDTM_WH_CODE.ROWSPAN                = 1;
			objDNRHDTM_WH_CODE.Index                  = 109000;
			objDNRHDTM_WH_CODE.NEW_LINE               = false;
			objDNRHDTM_WH_CODE.NEW_CELL               = true; 
			objDNRHDTM_WH_CODE.LINE_REVEAL            = false;
			oXForm.AddObject(objDNRHDTM_WH_CODE);

			objDNRHDTM_WH_CODE.Browser                   = objDNRHDTM_WH_CODEBrw;
			objDNRHDTM_WH_CODEBrw.UGET_CODE              = "WH_CODE";
			objDNRHDTM_WH_CODEBrw.Data_Viewer            = "";
			objDNRHDTM_WH_CODEBrw.ACTIVE_FIELD           = "WHCDTBM.WH_CODE";
			objDNRHDTM_WH_CODE.OnBlurEvents              = "RefreshData('WH_CODE','XREF','Txt_DNRHDTM_WH_CODE');"; // FOR XRF/XREF AUTO VIEW REFRESH
			objDNRHDTM_WH_CODE.UGET_CODE                 = "WH_CODE";        // UGET_CODE

			objDNRHDTM_TRANS_DATE.Name                   = "Txt_DNRHDTM_TRANS_DATE";
			objDNRHDTM_TRANS_DATE.OnBlurEvents           = ""; 
			// Length is 0 for the date box, and the date gets a column title caption that the text
			// boxes don't have.
			objDNRHDTM_TRANS_DATE.Length                 = 0;
			objDNRHDTM_TRANS_DATE.Height                 = 0;
			objDNRHDTM_TRANS_DATE.Decimal_Point          = 0; 
			objDNRHDTM_TRANS_DATE.STATUS_CODE            = "ADDNEW,UPDATE";
			objDNRHDTM_TRANS_DATE.Compulsory             = true;
			objDNRHDTM_TRANS_DATE.Caption                = _Captions.Caption(UID_CODE, "lbl_TRANS_DATE");
			objDNRHDTM_TRANS_DATE.COLSPAN                = 1;
			objDNRHDTM_TRANS_DATE.ROWSPAN                = 1;
			objDNRHDTM_TRANS_DATE.Index                  = 110000;
			objDNRHDTM_TRANS_DATE.NEW_LINE               = false;
			objDNRHDTM_TRANS_DATE.NEW_CELL               = true; 
			objDNRHDTM_TRANS_DATE.LINE_REVEAL            = false;
			objDNRHDTM_TRANS_DATE.Title                  = _Captions.Caption("lbl_Date_Column_Title");
			oXForm.AddObject(objDNRHDTM_TRANS_DATE);

			objDNRHDTM_TRANS_REFX_NO.Name                   = "Txt_DNRHDTM_TRANS_REFX_NO";
			objDNRHDTM_TRANS_REFX_NO.OnBlurEvents           = ""; 
			objDNRHDTM_TRANS_REFX_NO.Length                 = 12;
			objDNRHDTM_TRANS_REFX_NO.Height                 = 0;
			objDNRHDTM_TRANS_REFX_NO.Decimal_Point          = 0; 
			objDNRHDTM_TRANS_REFX_NO.STATUS_CODE            = "ADDNEW,UPDATE";
			objDNRHDTM_TRANS_REFX_NO.Compulsory             = true;
			objDNRHDTM_TRANS_REFX_NO.Caption                = _Captions.Caption(UID_CODE, "lbl_TRANS_REFX_NO");
			objDNRHDTM_TRANS_REFX_NO.COLSPAN                = 1;
			objDNRHDTM_TRANS_REFX_NO.ROWSPAN                = 1;
			objDNRHDTM_TRANS_REFX_NO.Index                  = 111000;
			objDNRHDTM_TRANS_REFX_NO.NEW_LINE               = true;
			objDNRHDTM_TRANS_REFX_NO.NEW_CELL               = true; 
			objDNRHDTM_TRANS_REFX_NO.LINE_REVEAL            = false;
			oXForm.AddObject(objDNRHDTM_TRANS_REFX_NO);

			objDNRHDTM_DN_ODTP_RMKS.Name                   = "Txt_DNRHDTM_DN_ODTP_RMKS";
			objDNRHDTM_DN_ODTP_RMKS.OnBlurEvents           = ""; 
			objDNRHDTM_DN_ODTP_RMKS.Length                 = 60;
			// The remarks box is six rows high and four columns wide on a new line.
			objDNRHDTM_DN_ODTP_RMKS.Height                 = 6;
			objDNRHDTM_DN_ODTP_RMKS.Decimal_Point          = 0; 
			objDNRHDTM_DN_ODTP_RMKS.STATUS_CODE            = "ADDNEW,UPDATE";
			objDNRHDTM_DN_ODTP_RMKS.Compulsory             = false;
			objDNRHDTM_DN_ODTP_RMKS.Caption                = _Captions.Caption(UID_CODE, "lbl_DN_ODTP_RMKS");
			objDNRHDTM_DN_ODTP_RMKS.COLSPAN                = 4;
			objDNRHDTM_DN_ODTP_RMKS.ROWSPAN                = 1;
			objDNRHDTM_DN_ODTP_RMKS.Index                  = 112000;
			objDNRHDTM_DN_ODTP_RMKS.NEW_LINE               = true;
			objDNRHDTM_DN_ODTP_RMKS.NEW_CELL               = true; 
			objDNRHDTM_DN_ODTP_RMKS.LINE_REVEAL            = false;
			oXForm.AddObject(objDNRHDTM_DN_ODTP_RMKS);

			AComponent                objUICustomControl;
			// Loads the custom-field definitions; each row becomes one control whose type, size,
			// status, requirement and caption come from the row.
			oZZCDF.Process();

			foreach (VContexts objVContexts in oZZCDF.ZZCDFS)
			{
				if (objVContexts.getValue("CDF_TP_CODE") == "D")    // Date
				{
					objUICustomControl                   = new WebDateBox();
				}
				else if (objVContexts.getValue("CDF_TP_CODE") == "L")  // Logic
				{
					objUICustomControl                   = new WebCheckBox();
				}
				else if (objVContexts.getValue("CDF_TP_CODE") == "N")  // Number
				{
					objUICustomControl                   = new WebFloatBox();
				}
				else
				{
					objUICustomControl                   = new WebTextBox();
				}
				// Names are Txt_CDF_ plus CDF_CODE, so two definitions with the same code would
				// give two controls with the same name.
				objUICustomControl.Name                 = "Txt_CDF_" + objVContexts.getValue("CDF_CODE"); 
				objUICustomControl.Length               = objVContexts.getInteger("CDF_LENGTH");
				objUICustomControl.Height               = 1;
				objUICustomControl.Decimal_Point        = objVContexts.getInteger("DECIMAL_POINT");
				objUICustomControl.STATUS_CODE          = objVContexts.getValue("STATUS_CODE");
				// A field is compulsory exactly when its column is not nullable.
				objUICustomControl.Compulsory           = !objVContexts.getBoolean("COLUMN_NULLABLE");
				// A LABEL_ID picks a translated caption; without one the stored CDF_NAME01 text is
				// shown as is.
				if (objVContexts.getValue("LABEL_ID") != "")
					objUICustomControl.Caption              = _Captions.Caption(UID_CODE, objVContexts.getValue("LABEL_ID"));
				else
					objUICustomControl.Caption              = objVContexts.getValue("CDF_NAME01");  // Customized
				objUICustomControl.COLSPAN              = 1;
				objUICustomControl.ROWSPAN              = 1;
				// The position comes from ORDINAL, so custom fields can be placed between the
				// fixed controls, whose indexes step by 1000.
				objUICustomControl.Index                = objVContexts.getInteger("ORDINAL");
				objUICustomControl.NEW_LINE             = true;
				objUICustomControl.NEW_CELL             = true; 
				objUICustomControl.LINE_REVEAL          = false;
				// The controls are also kept in _ZZCDFControls, apart from the form.
				_ZZCDFControls.Add(objUICustomControl);
				oXForm.AddObject(objUICustomControl);
			}

		#region Security and audit fields
		// The security and audit captions are only put on the form when the logon id has the
		// SECURITY_CODE right for this screen. They go through AuthObject rather than AddObject.
		if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE"))
		{
			// NEW_LINE is set on the first of each pair (codes 1, 3 and 5, the right, the add date
			// and the change date), so each second caption keeps its default.
			objDNRHDTM_USECURITY_CODE1.NEW_LINE                             = true;
			objDNRHDTM_USECURITY_CODE1.Name                                 = "Txt_DNRHDTM_USECURITY_CODE1";
			objDNRHDTM_USECURITY_CODE1.Caption                              = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
			oXForm.AuthObject(objDNRHDTM_USECURITY_CODE1);
			objDNRHDTM_USECURITY_CODE2.Name                                 = "Txt_DNRHDTM_USECURITY_CODE2";
			objDNRHDTM_USECURITY_CODE2.Caption                              = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
			oXForm.AuthObject(objDNRHDTM_USECURITY_CODE2);
			objDNRHDTM_USECURITY_CODE3.NEW_LINE                             = true;
			objDNRHDTM_USECURITY_CODE3.Name                                 = "Txt_DNRHDTM_USECURITY_CODE3";
			objDNRHDTM_USECURITY_CODE3.Caption                              = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
			oXForm.AuthObject(objDNRHDTM_USECURITY_CODE3);
			objDNRHDTM_USECURITY_CODE4.Name                                 = "Txt_DNRHDTM_USECURITY_CODE4";
			objDNRHDTM_USECURITY_CODE4.Caption                              = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
			oXForm.AuthObject(objDNRHDTM_USECURITY_CODE4);
			objDNRHDTM_USECURITY_CODE5.NEW_LINE                             = true;
			objDNRHDTM_USECURITY_CODE5.Name                                 = "Txt_DNRHDTM_USECURITY_CODE5";
			objDNRHDTM_USECURITY_CODE5.Caption                              = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
			oXForm.AuthObject(objDNRHDTM_USECURITY_CODE5);
			objDNRHDTM_USECURITY_CODE6.Name                                 = "Txt_DNRHDTM_USECURITY_CODE6";
			objDNRHDTM_USECURITY_CODE6.Caption                              = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
			oXForm.AuthObject(objDNRHDTM_USECURITY_CODE6);
			objDNRHDTM_USECURITY_RIGHT.NEW_LINE                             = true;
			objDNRHDTM_USECURITY_RIGHT.Name                                 = "Txt_DNRHDTM_USECURITY_RIGHT";
			objDNRHDTM_USECURITY_RIGHT.Caption                              = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
			oXForm.AuthObject(objDNRHDTM_USECURITY_RIGHT);
			objDNRHDTM_USTAGE_CODE.NEW_LINE                                 = false;
			objDNRHDTM_USTAGE_CODE.Name                                     = "Txt_DNRHDTM_USTAGE_CODE";
			objDNRHDTM_USTAGE_CODE.Caption                                  = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
			oXForm.AuthObject(objDNRHDTM_USTAGE_CODE);
			objDNRHDTM_UZADD_DATE.NEW_LINE                = true;
			objDNRHDTM_UZADD_DATE.Name                    = "Txt_DNRHDTM_UZADD_DATE";
			objDNRHDTM_UZADD_DATE.Caption                 = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
			oXForm.AuthObject(objDNRHDTM_UZADD_DATE);
			objDNRHDTM_UZADD_USER.Name                    = "Txt_DNRHDTM_UZADD_USER";
			objDNRHDTM_UZADD_USER.Caption                 = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
			oXForm.AuthObject(objDNRHDTM_UZADD_USER);
			objDNRHDTM_UZCHG_DATE.NEW_LINE                = true;
			objDNRHDTM_UZCHG_DATE.Name                    = "Txt_DNRHDTM_UZCHG_DATE";
			objDNRHDTM_UZCHG_DATE.Caption                 = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
			oXForm.AuthObject(objDNRHDTM_UZCHG_DATE);
			objDNRHDTM_UZCHG_USER.Name                    = "Txt_DNRHDTM_UZCHG_USER";
			objDNRHDTM_UZCHG_USER.Caption                 = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
			oXForm.AuthObject(objDNRHDTM_UZCHG_USER);
		}
		#endregion

		#region Virtual File System

		// Always added and hidden. Index 102002 places it just after DN_NO (102000) and before
		// COMP_CODE (103000).
		objDATA_VFS_UXDIR_CODE.Name                   = "Txt_DATA_VFS_UXDIR_CODE";
		objDATA_VFS_UXDIR_CODE.Caption                = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
		objDATA_VFS_UXDIR_CODE.NEW_CELL               = true; 
		objDATA_VFS_UXDIR_CODE.NEW_LINE               = true; 
		objDATA_VFS_UXDIR_CODE.Index                  = 102002;
		objDATA_VFS_UXDIR_CODE.STATUS_CODE            = "HIDDEN";
		oXForm.AddObject(objDATA_VFS_UXDIR_CODE);

		#endregion

			// Unlike the captions above, this one is added whatever the permission check returns.
			objDNRHDTM_XUID_CODE.NEW_LINE                                  = true;
			objDNRHDTM_XUID_CODE.Name                                      = "Txt_DNRHDTM_XUID_CODE";
			objDNRHDTM_XUID_CODE.Caption                                   = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
			objDNRHDTM_XUID_CODE.Text                                      = "UID08023A";
			oXForm.AuthObject(objDNRHDTM_XUID_CODE);

			// Dependencies are attached only after every control is on the form.
			oXDepend.Process();
			oXForm.AddXDepend(oXDepend.Depends); 

			// The form is handed to the window only once it is complete.
			oWindow.AddWebForm(oXForm);

			#region _WebCellsPanel Design
			// The grid's properties are set before its own OnInit and WxfLook_Up after it.
			// USQL_CODE is non-empty here, so the panel is always added to the window.
			_WebCellsPanel.ZZMUKI_EDITION         = IXLELIN_EDITION;
			_WebCellsPanel.Name                   = "Wxf";          
			_WebCellsPanel.UID_CODE               = UID_CODE;      
			_WebCellsPanel.USQL_CODE              = "QID08023A";   
			_WebCellsPanel.STATUS_CODE            = "VIEW";    
			_WebCellsPanel.IsRender               = true;   
			_WebCellsPanel.DbName                 = DbName;
			// Shows 15 rows per page.
			_WebCellsPanel.PageSize               = 15;
			_WebCellsPanel.OnInit(objHttpContext);
			_WebCellsPanel.WxfLook_Up = true;
			if(_WebCellsPanel.USQL_CODE != "")
				oWindow.AddWxfPanel(_WebCellsPanel);
			#endregion

			oWindow.DbName            = DbName;
			// The window's OnInit runs last, after panels, lookup, form and grid have all been
			// added.
			oWindow.OnInit(objHttpContext);
			#endregion
		}

		/// <summary>
		/// Must run after OnInit and usually after setValue or getValue. It builds the toolbar from
		/// the entity's DATA_STATUS_CODE, saves the view status and stage, filters and processes
		/// the grid, then writes the window.
		/// </summary>
		public void Render(System.Web.UI.HtmlTextWriter objTextWriter)
		{
			#region After Submit, update entity data member
            // Copies the grid's current view status and the saved stage into the panels before
            // rendering.
            objWebPanels.setValue("UID08023A", "view_status", _WebCellsPanel.VIEW_STATUS);
            objWebPanels["UID08023A", "stage"] = ZZVIEW_STAGEU_CODE;
			#endregion

			#region ToolBar Action Setup
			// The toolbar's buttons depend on the entity's DATA_STATUS_CODE, so the entity must
			// hold the right status before Render.
			dbToolbar oDetailToolbar = new dbToolbar();   
            oDetailToolbar.BTNS_CODE = "BASIC_POST;";
            oDetailToolbar.UID_CODE = UID_CODE;
            oDetailToolbar.Trans = Trans;
            oDetailToolbar.DATA_STATUS_CODE = _UID08023AEntity.DATA_STATUS_CODE;
            oDetailToolbar.Process();

			// The toolbar's button set replaces the empty one created by the field initializer and
			// is what the window receives below.
			objWebBTNS = oDetailToolbar.XWebBTNS;
			#region Button VFS
			ZZBTNS zzbtnsFUNS = new ZZBTNS();
			zzbtnsFUNS.BTNS_CODE = "UID08023A_FUNS;Basic_VFS";
			zzbtnsFUNS.UID_CODE = UID_CODE;
			zzbtnsFUNS.BTN_CLASS_CODE = "FUNS";
			zzbtnsFUNS.Trans = Trans;
			zzbtnsFUNS.DATA_STATUS_CODE = _UID08023AEntity.DATA_STATUS_CODE;
			zzbtnsFUNS.Process();
			if (zzbtnsFUNS.BTNS != null)
			{
			}
			#endregion

			#region Button ADVANCE PRINT
			ZZBTNS zzbtnsPRINT = new ZZBTNS();
			zzbtnsPRINT.BTNS_CODE = "ADVANCE;UID08023A";
			zzbtnsPRINT.UID_CODE = UID_CODE;
			zzbtnsPRINT.BTN_CLASS_CODE = "PRINT";
			zzbtnsPRINT.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;

			zzbtnsPRINT.Trans = Trans;
			zzbtnsPRINT.DATA_STATUS_CODE = _UID08023AEntity.DATA_STATUS_CODE;
			zzbtnsPRINT.Process();
			if (zzbtnsPRINT.BTNS != null)
			{
			}
			#endregion


			
			oWindow.AddToolBar(objWebBTNS);
			#endregion

			// Writes the stage into the caption and back into the status store, so the next
			// request's OnInit reads the same values again.
			objDNRHDTM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
			_STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
			_STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;

			// Window and grid get the same view status and stage, so both draw in the same mode.
			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;

			_WebCellsPanel.Trans = Trans;
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.ZZEventArgs = ZZEventArgs;
			// The grid is pointed at the entity's key, PK_DATA.
			_WebCellsPanel.Pointer_Value = _UID08023AEntity.PK_DATA;

			if(_WebCellsPanel.USQL_CODE != "")
			{
				// Filtering needs both a chosen column and a search text; if either is empty the
				// grid is processed unfiltered.
				if (_WebOption.Text != "" && _WebLookup.Text != "")
				{
					// Column list used when any-column search is chosen. It is built with a
					// leading semicolon, giving
					// ";DNRHDTM.DN_NO;DNRHDTM.COMP_CODE;...;DNRHDTM.DN_ODTP_RMKS".
					string ZZLOOKUP_ANY_COLUMN = "";
					ZZLOOKUP_ANY_COLUMN += ";DNRHDTM.DN_NO";
					ZZLOOKUP_ANY_COLUMN += ";DNRHDTM.COMP_CODE";
					ZZLOOKUP_ANY_COLUMN += ";DNRHDTM.ODTP_STATUS";
					ZZLOOKUP_ANY_COLUMN += ";DNRHDTM.ODTP_CODE";
					ZZLOOKUP_ANY_COLUMN += ";DNRHDTM.CUS_CODE";
					ZZLOOKUP_ANY_COLUMN += ";DNRHDTM.TRANS_CODE";
					ZZLOOKUP_ANY_COLUMN += ";DNRHDTM.WH_CODE";
					ZZLOOKUP_ANY_COLUMN += ";DNRHDTM.TRANS_REFX_NO";
					ZZLOOKUP_ANY_COLUMN += ";DNRHDTM.DN_ODTP_RMKS";
					ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
					// Three cases. Option text already holding a semicolon is passed as a column
					// list. The bare key ZZLOOKUP_ANY_COLUMN is swapped for the list above. Any
					// other text is one column, for example option DNRHDTM.CUS_CODE with text ABC
					// gives AddXWhereClause("", "DNRHDTM.CUS_CODE", "ABC").
					if (_WebOption.Text.IndexOf(";") >= 0)
					{
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
					}
					else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
					{
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", ZZLOOKUP_ANY_COLUMN, _WebLookup.Text);
					}
					else
					{
						_WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
					}
				}
			}
			// The grid is processed only after the where clause is added, so the filter applies to
			// this page.
			_WebCellsPanel.Process();
			// The window gets the status store holding the values written above, along with the
			// exceptions list, before it renders.
			oWindow.WindowsStatus     = _STATUS_DATA;
			oWindow.UID_CODE          = "UID08023A";
			oWindow.Template          = "";
			oWindow.Trans             = Trans;
			oWindow.Exceptions        = Exceptions;
			oWindow.Render(objTextWriter); 
		}

		/// <summary>
		/// Replacing the entity changes what setValue fills, what getValue shows and what Render
		/// uses for toolbar status and grid pointer.
		/// </summary>
		public UID08023AE Entity
		{
			get
			{
				return _UID08023AEntity;
			}
			set
			{
				_UID08023AEntity        = value;
			}
		}

		/// <summary>
		/// Search text used by Render's grid filter.
		/// </summary>
		public string ZZLookup
		{
			get
			{
				return _WebLookup.Text;
			}
			set
			{
				_WebLookup.Text = value;
			}
		}

		/// <summary>
		/// Chosen search column or column list, used by Render's grid filter.
		/// </summary>
		public string ZZWebOption
		{
			get
			{
				return _WebOption.Text;
			}
			set
			{
				_WebOption.Text = value;
			}
		}

		/// <summary>
		/// Setting this before OnInit has no lasting effect, because OnInit replaces it with the
		/// panels built by dbTab.
		/// </summary>
		public WebPanels ZZPanels
		{
			get
			{
				return objWebPanels;
			}
			set
			{
				objWebPanels = value;
			}
		}

		/// <summary>
		/// OnInit overwrites this with ZZGeneral.DbName() before opening Trans.
		/// </summary>
		public string DbName
		{
			get
			{
				return _DbName;
			}
			set
			{
				_DbName = value;
			}
		}

		/// <summary>
		/// OnInit overwrites this from the status store; it selects the live block that supplies
		/// the logon id and language.
		/// </summary>
		public string ZZLiveBlock
		{
			get
			{
				return _ZZLiveBlock;
			}
			set
			{
				_ZZLiveBlock = value;
			}
		}

		/// <summary>
		/// OnInit fills this from the live block; it drives the SECURITY_CODE permission check.
		/// </summary>
		public string ZZLOGON_ID
		{
			get
			{
				return _ZZLOGON_ID;
			}
			set
			{
				_ZZLOGON_ID = value;
			}
		}

		/// <summary>
		/// OnInit overwrites this from the status store.
		/// </summary>
		public string ZZEventOpts
		{
			get
			{
				return _ZZEventOpts;
			}
			set
			{
				_ZZEventOpts = value;
			}
		}

		/// <summary>
		/// Read from the status store in OnInit and written back in Render, so it is carried from
		/// one request to the next.
		/// </summary>
		public string ZZVIEW_STATUS_CODE
		{
			get
			{
				return _ZZVIEW_STATUS_CODE;
			}
			set
			{
				_ZZVIEW_STATUS_CODE = value;
			}
		}

		/// <summary>
		/// Round-trips through the status store like the view status; Render also shows it in the
		/// stage caption and passes it to toolbars, window and grid.
		/// </summary>
		public string ZZVIEW_STAGEU_CODE
		{
			get
			{
				return _ZZVIEW_STAGEU_CODE;
			}
			set
			{
				_ZZVIEW_STAGEU_CODE = value;
			}
		}

		public string ZZEventStatus
		{
			get
			{
				return _ZZEventStatus;
			}
			set
			{
				_ZZEventStatus = value;
			}
		}

		public string ZZEventStage
		{
			get
			{
				return _ZZEventStage;
			}
			set
			{
				_ZZEventStage = value;
			}
		}

		/// <summary>
		/// Restored in OnInit and handed to the grid in Render.
		/// </summary>
		public string ZZEventArgs
		{
			get
			{
				return _ZZEventArgs;
			}
			set
			{
				_ZZEventArgs = value;
			}
		}

		/// <summary>
		/// When the status store has no language, OnInit falls back to the live block's LOGON_LANG.
		/// </summary>
		public string LOGON_LANG
		{
			get
			{
				return _LOGON_LANG;
			}
			set
			{
				_LOGON_LANG = value;
			}
		}

		public string ATVT_CODE
		{
			get
			{
				return _ATVT_CODE;
			}
			set
			{
				_ATVT_CODE = value;
			}
		}

		/// <summary>
		/// Separate from the entity's DATA_STATUS_CODE; the toolbars in Render read the entity's
		/// value, not this one.
		/// </summary>
		public string DATA_STATUS_CODE
		{
			get
			{
				return _DATA_STATUS_CODE;
			}
			set
			{
				_DATA_STATUS_CODE = value;
			}
		}
	}

}
