/*
 * Page action for one delivery-note header record (table DNRHDTM): it passes page events to the
 * model UID08023AM and writes the results back into the view UID08023AV. OnInit copies the
 * database name, event arguments and status code from the view, and Process needs that database
 * name to open a writeable StreamContext. Process hands that context to the model and initializes
 * it before calling base.Process. Each event handler gives the view's entity to the model and
 * commits only when the returned entity has no exceptions. The handler then copies those
 * exceptions back to the view. Errors roll the context back, and the context is closed in every
 * case.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;

using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Event handlers for the delivery-note page; the only shared state between handlers is the
    /// fields below and the Trans context opened in Process.
    /// </summary>
    public class UID08023AUI : BaseAction
    {
        /// <summary>
        /// Source tag passed to every ZZTrace call in this class.
        /// </summary>
        private const string ZFILE_NAME = "UID08023AC";
        private const string IXLELIN_EDITION = "MIN";

        //@[USER MAIN AREA]>

        ///////////////////////////////////////////////////////////////////////
        //            Table : DNRHDTM
        //            Supplier : OUT DELIVERY NOTE TRANSACTION
        ///////////////////////////////////////////////////////////////////////
        private XEventArgs _XEventArgs = new XEventArgs();
        /// <summary>
        /// Model that does the retrieve, default, add, update, delete and user-defined work. It
        /// receives Trans and ZZLiveBlock in Process before any handler can reach it.
        /// </summary>
        private UID08023AM _UID08023AM = new UID08023AM();
        private WebLookup objWebLookup = new WebLookup();
        private WebOption objWebOption = new WebOption();
        /// <summary>
        /// Only its VIEW_STATUS is set, from saved panel state, in the ACTIVETAB branch of
        /// OnRetrieve.
        /// </summary>
        private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
        private ZZCaptions _Captions = new ZZCaptions();

        //@<USER MAIN AREA]

        private UID08023AV _UID08023AV = new UID08023AV();

        public UID08023AUI(){}
        /// <summary>
        /// Fills _XEventArgs according to cDefined_Code, then asks the model for a matching entity.
        /// The view's entity is replaced only when the result is "Verified". Codes other than
        /// LOOKUP, PICKUP and ACTIVETAB, such as "NEXT" from OnDelete, go straight to Retrieves
        /// with the current entity.
        /// </summary>
        public override void OnRetrieve(string cDefined_Code)
        {
            //@[ON RETRIEVE]>---------------

            _XEventArgs.UDEF_CODE = cDefined_Code;

            // The view's current entity doubles as the search key; PICKUP and ACTIVETAB overwrite
            // its DN_NO before it is passed to Retrieves.
            UID08023AE objentry = _UID08023AV.Entity;
            if(cDefined_Code == "LOOKUP")
            {
                // An empty web option falls to the else branch, which searches on DN_NO.
                if(_UID08023AV.ZZWebOption != "")
                {
                    // A named column is searched alone; both lookup text and column are also saved
                    // in panel state so ACTIVETAB can restore them.
                    if(_UID08023AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID08023AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID08023AV.ZZWebOption;
                        _UID08023AV.ZZPanels["UID08023A", "lookup"] = _UID08023AV.ZZLookup;
                        _UID08023AV.ZZPanels["UID08023A", "column"] = _UID08023AV.ZZWebOption;
                    }
                    else
                    {
                        // Builds a list of column names, each prefixed with ";", so the result
                        // starts with a separator, e.g. ";DNRHDTM.DN_NO;DNRHDTM.COMP_CODE;...". It
                        // names nine columns; BPN_NAME01 and TRANS_DATE are not among them.
                        string sAnyColumns = "";
                        sAnyColumns = sAnyColumns + ";DNRHDTM.DN_NO";

                        sAnyColumns = sAnyColumns + ";DNRHDTM.COMP_CODE";
                        sAnyColumns = sAnyColumns + ";DNRHDTM.ODTP_STATUS";
                        sAnyColumns = sAnyColumns + ";DNRHDTM.ODTP_CODE";

                        sAnyColumns = sAnyColumns + ";DNRHDTM.CUS_CODE";
                        sAnyColumns = sAnyColumns + ";DNRHDTM.TRANS_CODE";
                        sAnyColumns = sAnyColumns + ";DNRHDTM.WH_CODE";

                        sAnyColumns = sAnyColumns + ";DNRHDTM.TRANS_REFX_NO";
                        sAnyColumns = sAnyColumns + ";DNRHDTM.DN_ODTP_RMKS";
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID08023AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = sAnyColumns;
                        _UID08023AV.ZZPanels["UID08023A", "lookup"] = _UID08023AV.ZZLookup;
                        // Saves the marker rather than the built list, so a restored ZZWebOption
                        // re-enters this any-column branch and rebuilds the list.
                        _UID08023AV.ZZPanels["UID08023A", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }
                else
                {
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID08023AV.ZZLookup;
                    // The search column is DN_NO, but the panel keeps the empty web option, so a
                    // restore lands here again.
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "DN_NO";
                    _UID08023AV.ZZPanels["UID08023A", "lookup"] = _UID08023AV.ZZLookup;
                    _UID08023AV.ZZPanels["UID08023A", "column"] = _UID08023AV.ZZWebOption;
                }
            }
            else if(cDefined_Code == "PICKUP")
            {
                // ZZEventOpts is split into pairs on '|' and into key and value on '=', with
                // base64 decoding switched on. Only the DN_NO key is read, the same key PK_DATA
                // encodes.
                Spliter objSpliter ;
                objSpliter = new Spliter(_UID08023AV.ZZEventOpts);
                objSpliter.Separator = '|';
                objSpliter.Separatorb = '=';
                objSpliter.DecodeBase64 = true;
                objSpliter.Split();
                objentry.DN_NO = objSpliter["DN_NO"];
            }
            else if(cDefined_Code == "ACTIVETAB")
            {
                // Restores the lookup text, column and stage saved for this panel, so the page can
                // return to a tab with its previous search.
                _UID08023AV.ZZLookup = _UID08023AV.ZZPanels["UID08023A", "lookup"];
                _UID08023AV.ZZWebOption = _UID08023AV.ZZPanels["UID08023A", "column"];
                _UID08023AV.ZZEventStage = _UID08023AV.ZZPanels["UID08023A", "stage"];

                oWebWxfPanel.VIEW_STATUS = _UID08023AV.ZZPanels.getVContexts("UID08023A", "view_status");

                // The key comes from the panel entry "XDN_NO", not from event options.
                objentry.DN_NO = _UID08023AV.ZZPanels["UID08023A", "XDN_NO"];
            }

            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
            // _XEventArgs carries UDEF_CODE and any lookup data set above.
            UID08023AE objResult = _UID08023AM.Retrieves(_XEventArgs, objentry);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objResult.DATA_STATUS_CODE);
            // Trace only: logs each exception's name, logistic text and reference.
            foreach(LogisticException m in objResult.Exceptions )
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + m.Name + " - " + m.Logistic + " - " + m.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objResult.Exceptions.Count);
            ZZTrace.Debug(ZFILE_NAME, objResult.DN_NO);

            if(cDefined_Code == "LOOKUP")
            {
                // On any other status the view keeps its earlier entity and status codes, but the
                // exceptions are still copied to the view below.
                if(objResult.DATA_STATUS_CODE == "Verified")
                {
                _UID08023AV.Entity = objResult;
                _UID08023AV.ZZVIEW_STATUS_CODE = _UID08023AV.ZZEventStatus;
                _UID08023AV.ZZVIEW_STAGEU_CODE = _UID08023AV.ZZEventStage;
                }
            }
            else
            {
                if(objResult.DATA_STATUS_CODE == "Verified")
                {
                _UID08023AV.Entity = objResult;
                _UID08023AV.ZZVIEW_STATUS_CODE = _UID08023AV.ZZEventStatus;
                _UID08023AV.ZZVIEW_STAGEU_CODE = _UID08023AV.ZZEventStage;
                }
            }




            //@<ON RETRIEVE]----------------

            //@[USER ON RETRIEVE]>---------
            _UID08023AV.Exceptions = objResult.Exceptions;
            //@<USER ON RETRIEVE]---------
        }

        /// <summary>
        /// Asks the model for a defaulted entity built from the view's current one; the view only
        /// takes it when no exceptions come back.
        /// </summary>
        public override void OnDefault()
        {
            //@[ON DEFAULT]>----------------

            UID08023AE objResult = _UID08023AM.Default(_UID08023AV.Entity);
            // With exceptions present nothing is committed, and Process's finally closes Trans
            // without a commit.
            if(objResult.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID08023AV.Entity = objResult;
                _UID08023AV.ZZVIEW_STATUS_CODE = _UID08023AV.ZZEventStatus;
                _UID08023AV.ZZVIEW_STAGEU_CODE = _UID08023AV.ZZEventStage;
            }




            //@<ON DEFAULT]--------------

            //@[USER ON DEFAULT]>---------
            _UID08023AV.Exceptions = objResult.Exceptions;
            //@<USER ON DEFAULT]---------
        }

        /// <summary>
        /// Sends the edited entity to the model; exceptions are traced first, then the commit waits
        /// on an empty list.
        /// </summary>
        public override void OnUpdate()
        {
            //@[ON UPDATE]>----------------
            UID08023AE objResult = _UID08023AM.Update(_UID08023AV.Entity);

            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objResult.DATA_STATUS_CODE);
            foreach(LogisticException m in objResult.Exceptions )
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + m.Name + " - " + m.Logistic + " - " + m.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objResult.Exceptions.Count);
            // Commit must precede taking the result, so the view never shows a record whose write
            // was not committed.
            if(objResult.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID08023AV.Entity = objResult;
                _UID08023AV.ZZVIEW_STATUS_CODE = _UID08023AV.ZZEventStatus;
                _UID08023AV.ZZVIEW_STAGEU_CODE = _UID08023AV.ZZEventStage;
            }

            //@<ON UPDATE]----------------

            //@[USER ON UPDATE]>---------
            _UID08023AV.Exceptions = objResult.Exceptions;
            //@<USER ON UPDATE]---------
        }

        /// <summary>
        /// Same flow as OnUpdate, but the model inserts the entity instead.
        /// </summary>
        public override void OnAddNew()
        {
            //@[ON ADDNEW]>----------------
            UID08023AE objResult = _UID08023AM.AddNew(_UID08023AV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objResult.DATA_STATUS_CODE);
            foreach(LogisticException m in objResult.Exceptions )
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + m.Name + " - " + m.Logistic + " - " + m.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objResult.Exceptions.Count);
            if(objResult.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID08023AV.Entity = objResult;
                _UID08023AV.ZZVIEW_STATUS_CODE = _UID08023AV.ZZEventStatus;
                _UID08023AV.ZZVIEW_STAGEU_CODE = _UID08023AV.ZZEventStage;
            }

            //@<ON ADDNEW]----------------

            //@[USER ON ADDNEW]>---------
            _UID08023AV.Exceptions = objResult.Exceptions;
            //@<USER ON ADDNEW]---------
        }

        /// <summary>
        /// Deletes the current entity and, after commit, reloads the view through OnRetrieve.
        /// </summary>
        public override void OnDelete()
        {
            //@[ON DELETE]>----------------
            UID08023AE objResult = _UID08023AM.Delete(_UID08023AV.Entity);

            if(objResult.Exceptions.Count == 0)
            {
                Trans.Commit();
                // "NEXT" matches no branch in OnRetrieve, so the deleted entity's own DN_NO is the
                // key. The view changes only if that search comes back "Verified".
                OnRetrieve("NEXT");
                _UID08023AV.ZZVIEW_STATUS_CODE = _UID08023AV.ZZEventStatus;
                _UID08023AV.ZZVIEW_STAGEU_CODE = _UID08023AV.ZZEventStage;
            }

            //@<ON DELETE]----------------

            //@[USER ON DELETE]>---------
            _UID08023AV.Exceptions = objResult.Exceptions;
            //@<USER ON DELETE]---------
        }

        /// <summary>
        /// Passes an action code and a user-defined code to the model. _XEventArgs is a field, so
        /// Data entries set earlier on this instance are still there.
        /// </summary>
        public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
            //@[ON USERDEF]>----------------
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            // Reads the current view status before a successful result overwrites it with
            // ZZEventStatus.
            _XEventArgs.STATUS_CODE = _UID08023AV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID08023A";
            UID08023AE objResult = _UID08023AM.UserDefine(_XEventArgs, _UID08023AV.Entity);
            if(objResult.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID08023AV.Entity = objResult;
                _UID08023AV.ZZVIEW_STATUS_CODE = _UID08023AV.ZZEventStatus;
                _UID08023AV.ZZVIEW_STAGEU_CODE = _UID08023AV.ZZEventStage;
                // Traced only after a successful commit.
                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }
            //@<ON USERDEF]----------------

            //@[USER ON USERDEF]>---------
            _UID08023AV.Exceptions = objResult.Exceptions;
            //@<USER ON USERDEF]---------
        }

        /// <summary>
        /// Order matters here. Trans must exist and be handed to the model before Initialize and
        /// base.Process run, because the handlers and the model both use it.
        /// </summary>
        public override void Process()
        {
            //@[ON PROCESS]>----------------

            try
            {
                Trans = new StreamContext(DbName); 
                Trans.Writeable = true; 
                _UID08023AM.Trans = Trans; 
                // Passes the view's ZZLiveBlock setting to the model before Initialize.
                _UID08023AM.ZZLiveBlock = _UID08023AV.ZZLiveBlock;
                _UID08023AM.Initialize(); 

                base.Process();

                ZZTrace.Debug(ZFILE_NAME, "Process");
            }
            catch(LogisticException expLog)
            {
                // A LogisticException is added to the view so it can be shown; other exception
                // types are only logged.
                _UID08023AV.Exceptions.Add(expLog);
                ZZTrace.Error(ZFILE_NAME, expLog);
                // Rollback runs in its own try so that a rollback failure is logged instead of
                // replacing the first exception.
                try{Trans.RollBack();}catch(Exception ExceptionRollback){ZZTrace.Error(ZFILE_NAME, ExceptionRollback);}
            }
            catch(Exception exp)
            {
                ZZTrace.Error(ZFILE_NAME, exp);
                try{Trans.RollBack();}catch(Exception){}
            }
            finally
            {
                // Close all connection here
                    Trans.Close(); 
                    // Trans.Close just above runs in every outcome, including after a commit.
                    ZZTrace.Debug(ZFILE_NAME, "Finally");
            }

            //@<ON PROCESS]--------------

            //@[USER ON PROCESS]>---------
            //@<USER ON PROCESS]---------
        }

        /// <summary>
        /// The view reads the HTTP context first; its values are then copied onto this action and
        /// the model, and setValue runs last.
        /// </summary>
        public override void OnInit(HttpContext objHttpContext)
        {
            //@[ON INIT]>------------------
            //@<ON INIT]------------------

            _UID08023AV.OnInit(objHttpContext);

            this.DbName = _UID08023AV.DbName;
            this.DbName = _UID08023AV.DbName;
            // The event arguments and status code come from the view, so later handlers work from
            // the request's state.
            this.ZZEventArgs = _UID08023AV.ZZEventArgs;
            this.ZZVIEW_STATUS_CODE = _UID08023AV.ZZVIEW_STATUS_CODE;
            _UID08023AM.ZZLOGON_ID = _UID08023AV.ZZLOGON_ID;

            _UID08023AV.setValue();
        }
        /// <summary>
        /// getValue runs before Render so the view writes out the values it holds after the event
        /// handlers.
        /// </summary>
        public override void Render (HtmlTextWriter objTextWriter)
        {
            _UID08023AV.getValue();
            _UID08023AV.Render(objTextWriter);
        }
    }

    ///////////////////////////////////////////////////////////////////////
    //            Table : DNRHDTM
    ///////////////////////////////////////////////////////////////////////
    public class UID08023AE : EntityObject
    {
        /// <summary>
        /// Strings start as "" rather than null, so unset fields compare and concatenate without
        /// null checks.
        /// </summary>
        private string _DN_NO = "";
        private string _COMP_CODE = "";
        private string _ODTP_STATUS = "";
        private string _ODTP_CODE = "";
        private string _CUS_CODE = "";
        private string _BPN_NAME01 = "";
        private string _TRANS_CODE = "";
        private string _WH_CODE = "";
        /// <summary>
        /// Never set here, so it holds DateTime.MinValue until a value is assigned.
        /// </summary>
        private DateTime _TRANS_DATE;
        private string _TRANS_REFX_NO = "";
        private string _DN_ODTP_RMKS = "";

        /// <summary>
        /// Public list; handlers commit only when its Count is 0 and always copy it to the view.
        /// </summary>
        public List<LogisticException> Exceptions = new  List<LogisticException>();
        private string _DATA_ATVT_CODE = "" ;
        /// <summary>
        /// Starts as "Unproven"; OnRetrieve accepts a result only when the model has set this to
        /// "Verified".
        /// </summary>
        private string _DATA_STATUS_CODE = "Unproven" ;
        private string _ATVT_CODE = "";
        private string _P_DATA = "";
        private Wxf _Wxf = new Wxf();
        private string _USECURITY_CODE1 = "";
        private string _USECURITY_CODE2 = "";
        private string _USECURITY_CODE3 = "";
        private string _USECURITY_CODE4 = "";
        private string _USECURITY_CODE5 = "";
        private string _USECURITY_CODE6 = "";
        /// <summary>
        /// Defaults to 50 when nothing else is assigned.
        /// </summary>
        private int _USECURITY_RIGHT = 50;
        public UID08023AE(){}

        private string _UZADD_DATE = "";
        private string _UZADD_USER = "";
        private string _UZCHG_DATE = "";
        private string _UZCHG_USER = "";

        /// <summary>
        /// Each AttributeMapping ties a property to a DNRHDTM column of the same name.
        /// </summary>
        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "DN_NO")]
        public string DN_NO
        {
            get{return _DN_NO;}
            set{_DN_NO = value;}
        }

        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "COMP_CODE")]
        public string COMP_CODE
        {
            get{return _COMP_CODE;}
            set{_COMP_CODE = value;}
        }

        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "ODTP_STATUS")]
        public string ODTP_STATUS
        {
            get{return _ODTP_STATUS;}
            set{_ODTP_STATUS = value;}
        }

        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "ODTP_CODE")]
        public string ODTP_CODE
        {
            get{return _ODTP_CODE;}
            set{_ODTP_CODE = value;}
        }

        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "CUS_CODE")]
        public string CUS_CODE
        {
            get{return _CUS_CODE;}
            set{_CUS_CODE = value;}
        }

        /// <summary>
        /// Mapped to table "VARIABLE" rather than DNRHDTM, and left out of the any-column lookup
        /// list.
        /// </summary>
        [AttributeMapping(TableName = "VARIABLE",ColumnName = "BPN_NAME01")]
        public string BPN_NAME01
        {
            get{return _BPN_NAME01;}
            set{_BPN_NAME01 = value;}
        }

        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "TRANS_CODE")]
        public string TRANS_CODE
        {
            get{return _TRANS_CODE;}
            set{_TRANS_CODE = value;}
        }

        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "WH_CODE")]
        public string WH_CODE
        {
            get{return _WH_CODE;}
            set{_WH_CODE = value;}
        }

        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "TRANS_DATE")]
        public DateTime TRANS_DATE
        {
            get{return _TRANS_DATE;}
            set{_TRANS_DATE = value;}
        }

        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "TRANS_REFX_NO")]
        public string TRANS_REFX_NO
        {
            get{return _TRANS_REFX_NO;}
            set{_TRANS_REFX_NO = value;}
        }

        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "DN_ODTP_RMKS")]
        public string DN_ODTP_RMKS
        {
            get{return _DN_ODTP_RMKS;}
            set{_DN_ODTP_RMKS = value;}
        }


        /// <summary>
        /// The properties from here on have no AttributeMapping; they carry status, payload and
        /// security values instead of columns.
        /// </summary>
        public string DATA_STATUS_CODE
        {
            get{return _DATA_STATUS_CODE;}
            set{_DATA_STATUS_CODE = value;}
        }
        public string DATA_ATVT_CODE
        {
            get{return _DATA_ATVT_CODE;}
            set{_DATA_ATVT_CODE = value;}
        }
        public string ATVT_CODE
        {
            get{return _ATVT_CODE;}
            set{_ATVT_CODE = value;}
        }
        public string  P_DATA 
        {
            get{return _P_DATA;}
            set{_P_DATA = value;}
        }
        public Wxf Wxf 
        {
            get{return _Wxf;}
            set{_Wxf = value;}
        }

        /// <summary>
        /// Read-only key recomputed on each read: for DN_NO "A1" it base64-encodes the text
        /// "DN_NO=A1".
        /// </summary>
        public string PK_DATA
        {
            get
            {
                return ZZGeneral.Base64Encoder("DN_NO=" + DN_NO );
            }
        }
        /// <summary>
        /// Six security code strings, all "" by default, each with a plain getter and setter.
        /// </summary>
        public string USECURITY_CODE1
        {
            get{return _USECURITY_CODE1;}
            set{_USECURITY_CODE1 = value;}
        }
        public string USECURITY_CODE2
        {
            get{return _USECURITY_CODE2;}
            set{_USECURITY_CODE2 = value;}
        }
        public string USECURITY_CODE3
        {
            get{return _USECURITY_CODE3;}
            set{_USECURITY_CODE3 = value;}
        }
        public string USECURITY_CODE4
        {
            get{return _USECURITY_CODE4;}
            set{_USECURITY_CODE4 = value;}
        }
        public string USECURITY_CODE5
        {
            get{return _USECURITY_CODE5;}
            set{_USECURITY_CODE5 = value;}
        }
        public string USECURITY_CODE6
        {
            get{return _USECURITY_CODE6;}
            set{_USECURITY_CODE6 = value;}
        }
        public int USECURITY_RIGHT
        {
            get{return _USECURITY_RIGHT;}
            set{_USECURITY_RIGHT = value;}
        }

        /// <summary>
        /// Add and change audit values are held as strings, not DateTime, and default to "".
        /// </summary>
        public string UZADD_DATE
        {
            get{return _UZADD_DATE;}
            set{_UZADD_DATE = value;}
        }
        public string UZADD_USER
        {
            get{return _UZADD_USER;}
            set{_UZADD_USER = value;}
        }
        public string UZCHG_DATE
        {
            get{return _UZCHG_DATE;}
            set{_UZCHG_DATE = value;}
        }
        public string UZCHG_USER
        {
            get{return _UZCHG_USER;}
            set{_UZCHG_USER = value;}
        }
    }
}
