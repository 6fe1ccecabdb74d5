/*
 * Business logic for a document header stored in DNRHDTM and keyed by DN_NO, with detail lines in
 * DNRDTLM. It verifies and defaults input entities, searches and pages through headers, adds,
 * updates and deletes them, and posts a document through UserDefine. Initialize must run first,
 * because it hands the base class's ZZLiveBlock, Trans and ZZLOGON_ID to the helper objects that
 * every other method uses. Search, Retrieves, AddNew, Update, Delete and UserDefine each begin by
 * checking a document right on "UID08023A". Lookups share the objRetrieveEntity, objCondition and
 * objEntityContainer fields and the TABLE_NAME on _DataPermission, so each call overwrites what
 * the previous one left there.
 */
using System;
using System.Data;
using Dot.StreamObject;
using System.Collections.Generic;
using Ixlelin.Entity;
using Ixlelin.Framework.Util;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.UserDefine;

namespace Ixlelin.UserPanel
{
  /// <summary>
  /// 此為顯示Verified錯誤訊息範例,下列欄位為必須輸入欄位需判斷	
  /// </summary>
  /// 	DN_NO          NVARCHAR2(32)        YES
  /// 	COMP_CODE      NVARCHAR2(32)        YES
  /// 	ODTP_CODE      NVARCHAR2(32)        YES
  /// 	CUS_CODE       NVARCHAR2(32)        YES
  /// 	TRANS_CODE     NVARCHAR2(32)        YES
  /// 	WH_CODE        NVARCHAR2(32)        YES
  /// 	TRANS_DATE     DATETIME             YES
  /// 	TRANS_REFX_NO  NVARCHAR2(32)        YES
  public class UID08023AM : BLogic
  {
    /// <summary>
    /// Tag passed to ZZTrace.Debug and used as UID_CODE on the inventory transactions created when
    /// a document is posted.
    /// </summary>
    private const string ZFILE_NAME = "UID08023AM";
    private const string IXLELIN_EDITION = "MIN";
    /// <summary>
    /// Scratch fields reused by most lookups in this class. Each lookup builds a new criteria and
    /// condition and replaces the container, so none of them carries meaning between calls.
    /// </summary>
    private CriteriaRetrieve objRetrieveEntity ;
    private List<EntityObject> objEntityContainer;
    private Condition objCondition = null;
		/// <summary>
		/// Supplies per-field default values to Default. Its UID_CODE is set in the constructor.
		/// </summary>
		private ZZDefault objDefault = new ZZDefault();
		/// <summary>
		/// Adds data-access conditions to queries. Its TABLE_NAME selects which table's rules
		/// apply, and many methods below change it.
		/// </summary>
		private ZZDataPermission _DataPermission = new ZZDataPermission();
    private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		private ZZSetting _Setting = new ZZSetting();
    private XConvert _Convert = new XConvert();
    /// <summary>
    /// Sets the screen code that objDefault uses to look up field defaults. All other setup waits
    /// for Initialize.
    /// </summary>
    public UID08023AM()
    {
      objDefault.UID_CODE = "UID08023A";
    }
    /// <summary>
    /// Must be called after the base properties ZZLiveBlock, Trans and ZZLOGON_ID are set and
    /// before any other method, because it copies them into the helper objects. It also points the
    /// permission helper at DNRHDTM and calls DataAccessRight for that table.
    /// </summary>
    public void Initialize()
    {
      objDefault.ZZLiveBlock = this.ZZLiveBlock;
      objDefault.Trans = this.Trans;
      objDefault.ZZLOGON_ID = this.ZZLOGON_ID;
      _Convert.ZZLiveBlock = this.ZZLiveBlock;
      _Convert.Trans = this.Trans;
			_DataPermission.ZZLiveBlock = this.ZZLiveBlock;
			_DataPermission.Trans = this.Trans;
			_DataPermission.TABLE_NAME = "DNRHDTM";
			_DataPermission.ZZLOGON_ID = this.ZZLOGON_ID;
			_DataPermission.DataAccessRight();
	  	_DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
	  	_DocsPermission.Trans = this.Trans;
		  _Setting.ZZLOGON_ID = this.ZZLOGON_ID;
      _Setting.Trans = this.Trans;
    }

    /// <summary>
    /// Checks the required header fields and confirms each code exists as a Verified row in its
    /// master table under the user's access conditions. For any operation other than ADDNEW it also
    /// requires the stored document to exist and not be posted. Missing and unknown codes are added
    /// to _Entity.Exceptions so they are all reported together, while the existence checks at the
    /// end throw instead. DN_NO must not be null because it is trimmed first.
    /// </summary>
    public UID08023AE Verify(UID08023AE _Entity)
    {
      _Entity.DN_NO = _Entity.DN_NO.Trim();

			if (Util.IsNullOrEmpty(_Entity.COMP_CODE))
			{
				_Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataMiss", ""));
			}

			if (Util.IsNullOrEmpty(_Entity.ODTP_CODE))
			{
				_Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataMiss", ""));
			}

			if (Util.IsNullOrEmpty(_Entity.CUS_CODE))
			{
				_Entity.Exceptions.Add(new LogisticException("CUS_CODE", "DataMiss", ""));
			}

			if (Util.IsNullOrEmpty(_Entity.TRANS_CODE))
			{
				_Entity.Exceptions.Add(new LogisticException("TRANS_CODE", "DataMiss", ""));
			}

			if (Util.IsNullOrEmpty(_Entity.WH_CODE))
			{
				_Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataMiss", ""));
			}

			if (Util.IsNullOrEmpty(_Entity.TRANS_DATE))
			{
				_Entity.Exceptions.Add(new LogisticException("TRANS_DATE", "DataMiss", ""));
			}

			if (Util.IsNullOrEmpty(_Entity.TRANS_REFX_NO))
			{
				_Entity.Exceptions.Add(new LogisticException("TRANS_REFX_NO", "DataMiss", ""));
			}
			// Code check pattern, repeated for each master table below. It reads at most one row
			// matching the code, limited by that table's access conditions. No row, or an
			// unverified row, adds DataNotFd with the entered code; a verified row replaces the
			// entered code with the stored one. Empty codes skip the lookup because the
			// required-field check already flagged them.
			if (!Util.IsNullOrEmpty(_Entity.COMP_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMPTMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("COMP_CODE", _Entity.COMP_CODE);
				//3.3.加入公司別與授權條件判斷,以使用者權限檔(ZUUSERPER 公司別(BPN_CODE)與系統產生的授權條件過濾物件的Where子句條件)
				_DataPermission.TABLE_NAME = "ZNCOMPTM";
				// TABLE_NAME is set just before AccessCondition so that the rules for ZNCOMPTM,
				// rather than those of the previously used table, are applied.
				_DataPermission.AccessCondition(objCondition);
				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				if (objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
				}
				else
				{
					ZNCOMPTMEntity objEntity = (ZNCOMPTMEntity)objEntityContainer[0];
					if (objEntity.Verified)
					{
						_Entity.COMP_CODE = objEntity.COMP_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
					}
				} //if (objEntityContainer.Count == 0)
			}
			
			if (!Util.IsNullOrEmpty(_Entity.ODTP_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(ZUODTPTMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("ODTP_CODE", _Entity.ODTP_CODE);
				//3.3.加入公司別與授權條件判斷,以使用者權限檔(ZUUSERPER 公司別(BPN_CODE)與系統產生的授權條件過濾物件的Where子句條件)
				_DataPermission.TABLE_NAME = "ZUODTPTM";
				_DataPermission.AccessCondition(objCondition);
				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				if (objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
				}
				else
				{
					ZUODTPTMEntity objEntity = (ZUODTPTMEntity)objEntityContainer[0];
					if (objEntity.Verified)
					{
						_Entity.ODTP_CODE = objEntity.ODTP_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
					}
				} //if (objEntityContainer.Count == 0)
			}
			
			if (!Util.IsNullOrEmpty(_Entity.CUS_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				// Customers are matched on BPN_CODE in the business-partner master BPNRTBM, so the
				// stored BPN_CODE is what gets written back into CUS_CODE.
				objCondition.Equals("BPN_CODE", _Entity.CUS_CODE);
				//3.3.加入公司別與授權條件判斷,以使用者權限檔(ZUUSERPER 公司別(BPN_CODE)與系統產生的授權條件過濾物件的Where子句條件)
				_DataPermission.TABLE_NAME = "BPNRTBM";
				_DataPermission.AccessCondition(objCondition);
				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				if (objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add(new LogisticException("CUS_CODE", "DataNotFd", _Entity.CUS_CODE));
				}
				else
				{
					BPNRTBMEntity objEntity = (BPNRTBMEntity)objEntityContainer[0];
					if (objEntity.Verified)
					{
						_Entity.CUS_CODE = objEntity.BPN_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("CUS_CODE", "DataNotFd", _Entity.CUS_CODE));
					}
				} //if (objEntityContainer.Count == 0)
			}
			
			if (!Util.IsNullOrEmpty(_Entity.TRANS_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(TRANCDMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("TRANS_CODE", _Entity.TRANS_CODE);
				//3.3.加入公司別與授權條件判斷,以使用者權限檔(ZUUSERPER 公司別(BPN_CODE)與系統產生的授權條件過濾物件的Where子句條件)
				_DataPermission.TABLE_NAME = "TRANCDM";
				_DataPermission.AccessCondition(objCondition);
				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				if (objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add(new LogisticException("TRANS_CODE", "DataNotFd", _Entity.TRANS_CODE));
				}
				else
				{
					TRANCDMEntity objEntity = (TRANCDMEntity)objEntityContainer[0];
					if (objEntity.Verified)
					{
						_Entity.TRANS_CODE = objEntity.TRANS_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("TRANS_CODE", "DataNotFd", _Entity.TRANS_CODE));
					}
				} //if (objEntityContainer.Count == 0)
			}
			
			if (!Util.IsNullOrEmpty(_Entity.WH_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(WHCDTBMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("WH_CODE", _Entity.WH_CODE);
				//3.3.加入公司別與授權條件判斷,以使用者權限檔(ZUUSERPER 公司別(BPN_CODE)與系統產生的授權條件過濾物件的Where子句條件)
				_DataPermission.TABLE_NAME = "WHCDTBM";
				_DataPermission.AccessCondition(objCondition);
				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				if (objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataNotFd", _Entity.WH_CODE));
				}
				else
				{
					WHCDTBMEntity objEntity = (WHCDTBMEntity)objEntityContainer[0];
					if (objEntity.Verified)
					{
						_Entity.WH_CODE = objEntity.WH_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataNotFd", _Entity.WH_CODE));
					}
				} //if (objEntityContainer.Count == 0)
			}
			
			//ADDNEW 不須pk才算全部
			if (_Entity.ATVT_CODE != "ADDNEW")
			{
				//原檔為 ACTIVE 且 有勾確認才判斷
				CriteriaRetrieve objCr;
				// Callers set ATVT_CODE before calling Verify; AddNew sets ADDNEW to skip this
				// block, because a new document has no stored row yet. Here the stored header is
				// read by DN_NO without access conditions. A missing row throws DataNotFd and a
				// header whose ODTP_STATUS is "C" throws Posted, ending Verify with the exceptions
				// collected above still on the entity.
				objCr = new CriteriaRetrieve(typeof(DNRHDTMEntity));
				
				objCondition = objCr.NewCondition();
				objCondition.Equals("DN_NO",_Entity.DN_NO);
				
				EntityObject objEntity = this.Trans.RetrieveEntity(objCr);
				if( objEntity != null )
				{
					DNRHDTMEntity objHDEntity = (DNRHDTMEntity) objEntity;
					if(objHDEntity.ODTP_STATUS == "C" )
					{
						throw new LogisticException("DN_NO" , "Posted" ,_Entity.DN_NO);
					}
				}else
				{
					throw new LogisticException("DN_NO" , "DataNotFd" ,_Entity.DN_NO);
				}
			}
			//End IF ATVT <> "ADDNEW"
      return _Entity;
    }

    /// <summary>
    /// Runs the single-entity Verify on each entity in order and returns them in a new list of the
    /// same length. An empty input gives an empty list, and an exception thrown for one entity
    /// stops the loop and propagates.
    /// </summary>
    public List<UID08023AE> Verify(List<UID08023AE> _Entitys)
    {
      List<UID08023AE> _Results = new List<UID08023AE>(); 
      foreach (UID08023AE _Entity in _Entitys)
      {
        _Results.Add(Verify(_Entity));
      }
      return _Results;
    }

    /// <summary>
    /// Passes each header field, DN_NO included, through objDefault.getDefault together with its
    /// current value, then fills the order type and warehouse from the transaction-code master.
    /// </summary>
    public UID08023AE Default(UID08023AE _Entity)
    {      
      _Entity.DN_NO = objDefault.getDefault("DN_NO",_Entity.DN_NO);
      _Entity.COMP_CODE = objDefault.getDefault("COMP_CODE",_Entity.COMP_CODE);
      _Entity.ODTP_STATUS = objDefault.getDefault("ODTP_STATUS",_Entity.ODTP_STATUS);
      _Entity.ODTP_CODE = objDefault.getDefault("ODTP_CODE",_Entity.ODTP_CODE);
      _Entity.CUS_CODE = objDefault.getDefault("CUS_CODE",_Entity.CUS_CODE);
      _Entity.BPN_NAME01 = objDefault.getDefault("BPN_NAME01",_Entity.BPN_NAME01);
      _Entity.TRANS_CODE = objDefault.getDefault("TRANS_CODE",_Entity.TRANS_CODE);
      _Entity.WH_CODE = objDefault.getDefault("WH_CODE",_Entity.WH_CODE);
      _Entity.TRANS_DATE = objDefault.getDefault("TRANS_DATE",_Entity.TRANS_DATE);
      _Entity.TRANS_REFX_NO = objDefault.getDefault("TRANS_REFX_NO",_Entity.TRANS_REFX_NO);
      _Entity.DN_ODTP_RMKS = objDefault.getDefault("DN_ODTP_RMKS",_Entity.DN_ODTP_RMKS);
			
			//自動補值
			ZZTrace.Debug(ZFILE_NAME,"_Entity.TRANS_CODE=" + _Entity.TRANS_CODE);
			// Runs after the defaults, so a defaulted TRANS_CODE also drives this step. When the
			// TRANCDM row is found and Verified, its TRANS_ODTP_CODE and WH_CODE overwrite
			// whatever order type and warehouse the entity already held. Otherwise the entity is
			// left unchanged and no exception is added.
			if (!Util.IsNullOrEmpty(_Entity.TRANS_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(TRANCDMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("TRANS_CODE", _Entity.TRANS_CODE);
				//3.3.加入公司別與授權條件判斷,以使用者權限檔(ZUUSERPER 公司別(BPN_CODE)與系統產生的授權條件過濾物件的Where子句條件)
				_DataPermission.TABLE_NAME = "TRANCDM";
				_DataPermission.AccessCondition(objCondition);
				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				ZZTrace.Debug(ZFILE_NAME,"TRANCDM" + objEntityContainer.Count);
				if (objEntityContainer.Count > 0)
				{
					TRANCDMEntity objEntity = (TRANCDMEntity)objEntityContainer[0];
					if (objEntity.Verified)
					{
						_Entity.TRANS_CODE = objEntity.TRANS_CODE;
           	_Entity.ODTP_CODE = objEntity.TRANS_ODTP_CODE;
            _Entity.WH_CODE = objEntity.WH_CODE;
					}
					else
					{
					}
				}
				else
				{
				}
			}
      return _Entity;
    }

    /// <summary>
    /// Same pattern as the list form of Verify: one Default call per entity, with results in input
    /// order.
    /// </summary>
    public List<UID08023AE> Default(List<UID08023AE> _Entitys)
    {
      List<UID08023AE> _Results = new List<UID08023AE>(); 
      foreach (UID08023AE _Entity in _Entitys)
      {
        _Results.Add(Default(_Entity));
      }
      return _Results;
    }

    /// <summary>
    /// Requires the ACCESS right; without it NotAccessRight is added and no query runs. It builds
    /// SQL from the stored query definition QID08023A, adds up to three filter clauses from the
    /// event data, and returns the rows in a Wxf grid on _Entity.Wxf.
    /// </summary>
    public UID08023AE Search(XEventArgs objEventArgs, UID08023AE _Entity)
    {
      if (!_DocsPermission.AccessRight("UID08023A",this.ZZLOGON_ID,"ACCESS"))
      {
        _Entity.Exceptions.Add(new LogisticException("UID08023A","NotAccessRight",""));
        return _Entity;
      }
      ZZSQLStatement objSQLStatement = new ZZSQLStatement();
      objSQLStatement.Trans = this.Trans;
		  objSQLStatement.UID_CODE = "UID08023A";
		  objSQLStatement.ZZLiveBlock = base.ZZLiveBlock;
      // The statement builder is given Top + 1 as its limit, while QueryRows below reads at most
      // Top rows.
      objSQLStatement.Restrict = objEventArgs.Top + 1;
			objSQLStatement.Process("QID08023A");
      ZZQLite objZZQL = objSQLStatement.oZZQLite;


      // The pairs T1/V1, T2/V2 and T3/V3 from the event data are each handed to AddXWhereClause.
      // How an empty pair is handled is up to ZZQLite.
      objZZQL.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
      objZZQL.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
      objZZQL.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
      
			objZZQL.Make();//QID08023A
      
      QueryRows objQueryRows = new QueryRows(Trans);
      objQueryRows.CommandText = objZZQL.SQLStatement;
      objQueryRows.Top = objEventArgs.Top;
      objQueryRows.Open();
			
			//Response to WXF
			Wxf objWxf = new Wxf();
			// The grid's columns are declared from the query's attribute mappings before any row
			// is added, and the rows below are filled in the same mapping order.
			objWxf.XDeclareStart();
			foreach (AttributeMapping objColumn in objZZQL.AttributeMappings)
			{
			  objWxf.XDeclare(objColumn);
			}
      objWxf.XDeclareFinal();
			
			ZZCOLUMN objZZColumn = new ZZCOLUMN( );
			objZZColumn.Trans = this.Trans;
      
      while (!objQueryRows.EOF)
      {
				string PK_DATA = "";
				objWxf.AddNew();
				int pos = 0;
				// pos walks the row's columns in step with AttributeMappings, so the mapping order
				// must match the column order of the generated SQL.
				foreach (AttributeMapping objColumn in objZZQL.AttributeMappings)
				{
					Object CellVal = objQueryRows[pos];
					objWxf[objColumn.Name] = CellVal;


					// ZZCOLUMN is consulted for each column of each row to learn whether it is a
					// primary-key column.
					objZZColumn.getDefault(objColumn.TableName,objColumn.ColumnName);
					if (objZZColumn.PK_COLUMN_BIT)
					{
						// PK_DATA joins the Base64 form of "column=value" for each key column with
						// "|". For key columns A and B holding 1 and 2, it becomes Base64("A=1") +
						// "|" + Base64("B=2"). A row with no key columns gets an empty PK_DATA.
						if (PK_DATA != "") PK_DATA += "|";
						PK_DATA += ZZGeneral.Base64Encoder(objColumn.ColumnName + "=" + CellVal);
					}
					pos += 1;
				}
				objWxf.PK_DATA = PK_DATA;
				objWxf.Update();
        objQueryRows.MoveNext();
      }//objQueryRows.EOF
      objQueryRows.Close();
			_Entity.Wxf = objWxf;
      return _Entity;
    }

    /// <summary>
    /// Reads one header for record navigation, chosen by objEventArgs.UDEF_CODE, and copies it into
    /// _Entity with DATA_STATUS_CODE set to Verified. The ZZOrderByAsc setting, read with default
    /// "YES", decides whether DN_NO order runs ascending or descending.
    /// </summary>
    public UID08023AE Retrieves(XEventArgs objEventArgs, UID08023AE _Entity)
		{
      if (!_DocsPermission.AccessRight("UID08023A",this.ZZLOGON_ID,"ACCESS"))
      {
        _Entity.Exceptions.Add(new LogisticException("UID08023A","NotAccessRight",""));
        return _Entity;
      }


			
			CriteriaRetrieve objCr = new CriteriaRetrieve(typeof(DNRHDTMEntity));
      objCr.Top = objEventArgs.Top;
      objCondition = objCr.NewCondition();

      bool orderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");
			// Each case orders by DN_NO so that the first returned row is the one wanted. With
			// ascending order, stored numbers D1, D2, D3 and current D2: FIRST gives D1, and LAST
			// reverses the order and gives D3. NEXT asks for DN_NO > D2 ascending and gives D3,
			// and PREV asks for DN_NO < D2 descending and gives D1. With descending order every
			// comparison and direction flips.
			switch (objEventArgs.UDEF_CODE)
			{
				case "FIRST":
					objCr.OrderBy("DN_NO", orderByAsc);
					break;
				case "LAST":
					objCr.OrderBy("DN_NO", !orderByAsc);
					break;
				case "NEXT":
          // NEXT starts from P_DATA when it holds a value, otherwise from the current DN_NO.
          if( _Entity.P_DATA == "" )
          {
            if (orderByAsc)
            {
              objCondition.GreaterThan("DN_NO", _Entity.DN_NO);
            }
            else
            {
              objCondition.LessThan("DN_NO", _Entity.DN_NO);
            }
          }else
          {
            if (orderByAsc)
            {
              objCondition.GreaterThan("DN_NO", _Entity.P_DATA);
            }
            else
            {
              objCondition.LessThan("DN_NO", _Entity.P_DATA);
            }
          }
					objCr.OrderBy("DN_NO", orderByAsc);
					break;
				case "PREV":
          if (orderByAsc)
          {
            objCondition.LessThan("DN_NO", _Entity.DN_NO);
          }
          else
          {
            objCondition.GreaterThan("DN_NO", _Entity.DN_NO);
          }
					objCr.OrderBy("DN_NO", !orderByAsc);
					break;
				case "CANCEL":
					objCr.OrderBy("DN_NO", orderByAsc);
					break;
				case "LOOKUP":
					ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
					ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);
					string LOOKUP_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
					string LOOKUP_DATA = objEventArgs.Data["LOOKUP_DATA"];
					// A trailing ';' is appended before splitting, so "DN_NO;CUS_CODE" yields
					// three entries, the last one empty, and each entry is given to Expression
					// with the same LOOKUP_DATA. When the event data holds more than one entry,
					// each column gets its own nested condition from NewCondition; otherwise the
					// expressions are added to objCondition itself.
					LOOKUP_COLUMN_NAME += ";";
					
					string[] LOOKUP_COLUMN_NAMEs = LOOKUP_COLUMN_NAME.Split(';');
					for (int i=0; i < LOOKUP_COLUMN_NAMEs.Length ; ++i)
					{
						string COLUMN_NAME = LOOKUP_COLUMN_NAMEs[i];
	            if(objEventArgs.Data.Count > 1){
							Condition objColumnCondition = objCondition.NewCondition();
							objColumnCondition.Expression(COLUMN_NAME, LOOKUP_DATA);
						}else{
							objCondition.Expression(COLUMN_NAME, LOOKUP_DATA);
						}
	        }
	        objCr.OrderBy("DN_NO", orderByAsc);

					break;
				case "ACTIVETAB":
					// ACTIVETAB and every unlisted code narrow the query to the current DN_NO when
					// it is not empty. With an empty DN_NO they return the first record in order.
					if (_Entity.DN_NO != "")
          {
						objCondition.Equals("DN_NO", _Entity.DN_NO);        
					}
          objCr.OrderBy("DN_NO", orderByAsc);
					break;
				default:
					if (_Entity.DN_NO != "")
          {
						objCondition.Equals("DN_NO", _Entity.DN_NO);        
					}
          objCr.OrderBy("DN_NO", orderByAsc);
					break;
			}//SWICTCH
			//3.3.加入公司別與授權條件判斷,以使用者權限檔(ZUUSERPER 公司別(BPN_CODE)與系統產生的授權條件過濾物件的Where子句條件)
			
			_DataPermission.AccessCondition(objCondition);
			List<DNRHDTMEntity> objEntitys = this.Trans.RetrieveEntitys<DNRHDTMEntity>(objCr);
					
			ZZTrace.Debug(ZFILE_NAME, "...123456..." + "[" + objEntitys.Count);
			// Empty results are reported per code. NEXT adds DataEOF, PREV adds DataBOF, and FIRST
			// or LAST add DataBlank, each returning at once. LOOKUP and ACTIVETAB return the
			// entity unchanged, CANCEL only marks it Verified, and other codes return it
			// unchanged.
			if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
			{
				_Entity.Exceptions.Add(new LogisticException("DN_NO","DataEOF","DataEOF"));
				return _Entity;
			}
			else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
			{
				_Entity.Exceptions.Add(new LogisticException("DN_NO","DataBOF","DataBOF"));
				return _Entity;
			}
			else if (objEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
			{
				_Entity.Exceptions.Add(new LogisticException("DN_NO","DataBlank","DataBlank"));
				return _Entity;
			}
			else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
			{
				//return Empty JSON Object
			}
			else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB") //Case,tab 被刪光光
			{
				//return Empty JSON Object
			}
			else if (objEntitys.Count == 0)
			{
				if (objEventArgs.UDEF_CODE == "CANCEL")
				{
					_Entity.DATA_STATUS_CODE = "Verified";
				}
			}
			else
			{
				DNRHDTMEntity objEntity = objEntitys[0];
				// This is a static flag on ZZTrace, so it stays switched on for everything that
				// runs afterwards, not just this call.
				ZZTrace.IXLELIN_DEBUG_LOG = true;
				
				_Entity.DN_NO = objEntity.DN_NO;
				_Entity.COMP_CODE = objEntity.COMP_CODE;
				_Entity.ODTP_STATUS = objEntity.ODTP_STATUS;
				_Entity.ODTP_CODE = objEntity.ODTP_CODE;
				_Entity.CUS_CODE = objEntity.CUS_CODE;
				_Entity.TRANS_CODE = objEntity.TRANS_CODE;
				_Entity.WH_CODE = objEntity.WH_CODE;
				_Entity.TRANS_DATE = objEntity.TRANS_DATE;
				_Entity.TRANS_REFX_NO = objEntity.TRANS_REFX_NO;
				_Entity.DN_ODTP_RMKS = objEntity.DN_ODTP_RMKS;
				
        // Audit dates are turned into strings through XConvert, and the U-prefixed fields carry
        // the stored audit and security values back to the caller.
        _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
				_Entity.UZADD_USER = objEntity.ZADD_USER;
        _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
				_Entity.UZCHG_USER = objEntity.ZCHG_USER;
				_Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
				_Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
				_Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
				_Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
				_Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
				_Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
			
		//自動補值
		ZZTrace.Debug(ZFILE_NAME,"_Entity.CUS_CODE=" + _Entity.CUS_CODE);
		// BPN_NAME01 is read from BPNRTBM for the loaded CUS_CODE. A missing or unverified partner
		// leaves the name as it was.
		if (!Util.IsNullOrEmpty(_Entity.CUS_CODE))
		{
			objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("BPN_CODE", _Entity.CUS_CODE);
			//3.3.加入公司別與授權條件判斷,以使用者權限檔(ZUUSERPER 公司別(BPN_CODE)與系統產生的授權條件過濾物件的Where子句條件)
			_DataPermission.TABLE_NAME = "BPNRTBM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			ZZTrace.Debug(ZFILE_NAME,"BPNRTBM" + objEntityContainer.Count);
			if (objEntityContainer.Count > 0)
			{
				BPNRTBMEntity objBPNRTBMEntity = (BPNRTBMEntity)objEntityContainer[0];
				if (objBPNRTBMEntity.Verified)
				{
					_Entity.CUS_CODE = objBPNRTBMEntity.BPN_CODE;
    			_Entity.BPN_NAME01 = objBPNRTBMEntity.BPN_NAME01;
				}
				else
				{
				}
			}
			else
			{
			}
		}

				_Entity.DATA_STATUS_CODE = "Verified";
			}
			//ENd IF objEntitys
		
			return _Entity;
		}

    /// <summary>
    /// Creates a header. It requires the ADDNEW right, verifies without the existing-record check,
    /// takes a new DN_NO from ZZHDKeyLib, stamps audit and security fields, and saves with status
    /// Draft. It returns the entity with the partner name filled and DATA_STATUS_CODE set to
    /// Verified.
    /// </summary>
    public UID08023AE AddNew(UID08023AE _Entity)
    {
      if (!_DocsPermission.AccessRight("UID08023A",this.ZZLOGON_ID,"ADDNEW"))
      {
        _Entity.Exceptions.Add(new LogisticException("UID08023A","NotAddnewRight",""));
        return _Entity;
      }
		
			// ATVT_CODE must be ADDNEW before Verify; otherwise Verify would look up the still
			// unsaved DN_NO and throw DataNotFd.
			_Entity.ATVT_CODE = "ADDNEW";
			_Entity = Verify(_Entity);
			// Any collected problem ends the call here, with nothing saved.
			if (_Entity.Exceptions.Count > 0)
			{
				return _Entity;
			} //if (_Entity.Exceptions.Count > 0)


			DNRHDTMEntity _EntityMain = new DNRHDTMEntity();
			
			
      //自動取號
      ZZHDKeyLib objZZHDKeyLib = new ZZHDKeyLib();
      // The document number is allocated from the company, the order type and class DN, so any
      // DN_NO the caller sent is replaced.
      objZZHDKeyLib.Trans = this.Trans;
      objZZHDKeyLib.COMP_CODE = _Entity.COMP_CODE;
      objZZHDKeyLib.ODTP_CODE = _Entity.ODTP_CODE;
      objZZHDKeyLib.ODTP_CLASS_CODE = "DN";
      objZZHDKeyLib.Process();
      _Entity.DN_NO = objZZHDKeyLib.ORD_NO ;
      
			_EntityMain.DN_NO = _Entity.DN_NO;
			// RetrieveEntity fills _EntityMain by its DN_NO. A Verified result means the allocated
			// number is already stored, so DataExist is returned and nothing is saved.
			this.Trans.RetrieveEntity(_EntityMain);
			if (_EntityMain.Verified)
			{
				_Entity.Exceptions.Add(new LogisticException("DN_NO", "DataExist", _Entity.DN_NO));
				return _Entity;
			}
			_EntityMain.ZADD_DATE = DateTime.Now;
			_EntityMain.ZADD_USER = this.ZZLOGON_ID;
			// TABLE_NAME is reset to DNRHDTM and DataAccessRight is rerun because Verify may have
			// switched it to other master tables. The six security codes and the right stamped on
			// the new row come from this table's ACCESS_AUTH.
			_DataPermission.TABLE_NAME = "DNRHDTM";
			_DataPermission.DataAccessRight();
			_EntityMain.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
			_EntityMain.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
			_EntityMain.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
			_EntityMain.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
			_EntityMain.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
			_EntityMain.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
			_EntityMain.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
			
			_Entity.UZADD_DATE = _Convert.ToDateTimeString(_EntityMain.ZADD_DATE);
			_Entity.UZADD_USER = _EntityMain.ZADD_USER;
      _Entity.UZCHG_DATE = _Convert.ToDateTimeString(_EntityMain.ZCHG_DATE);
			_Entity.UZCHG_USER = _EntityMain.ZCHG_USER;
			_Entity.USECURITY_CODE1 = _EntityMain.ZSECURITY_CODE1;
			_Entity.USECURITY_CODE2 = _EntityMain.ZSECURITY_CODE2;
			_Entity.USECURITY_CODE3 = _EntityMain.ZSECURITY_CODE3;
			_Entity.USECURITY_CODE4 = _EntityMain.ZSECURITY_CODE4;
			_Entity.USECURITY_CODE5 = _EntityMain.ZSECURITY_CODE5;
			_Entity.USECURITY_CODE6 = _EntityMain.ZSECURITY_CODE6;
			
			_EntityMain.DN_NO = _Entity.DN_NO;
			_EntityMain.COMP_CODE = _Entity.COMP_CODE;
			// The ODTP_STATUS copied here is overwritten with Draft below, so a new header always
			// starts as Draft whatever status the caller sent.
			_EntityMain.ODTP_STATUS = _Entity.ODTP_STATUS;
			_EntityMain.ODTP_CODE = _Entity.ODTP_CODE;
			_EntityMain.CUS_CODE = _Entity.CUS_CODE;
			_EntityMain.TRANS_CODE = _Entity.TRANS_CODE;
			_EntityMain.WH_CODE = _Entity.WH_CODE;
			_EntityMain.TRANS_DATE = _Entity.TRANS_DATE;
			_EntityMain.TRANS_REFX_NO = _Entity.TRANS_REFX_NO;
			_EntityMain.DN_ODTP_RMKS = _Entity.DN_ODTP_RMKS;
			
			//Default to Draft
			_Entity.ODTP_STATUS = "Draft";
			_EntityMain.ODTP_STATUS=_Entity.ODTP_STATUS;
			// The header is saved before the partner-name lookup, so an unmatched customer only
			// leaves BPN_NAME01 unchanged.
			this.Trans.SaveChanges(_EntityMain);

		//自動補值
		ZZTrace.Debug(ZFILE_NAME,"_Entity.CUS_CODE=" + _Entity.CUS_CODE);
		if (!Util.IsNullOrEmpty(_Entity.CUS_CODE))
		{
			objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("BPN_CODE", _Entity.CUS_CODE);
			//3.3.加入公司別與授權條件判斷,以使用者權限檔(ZUUSERPER 公司別(BPN_CODE)與系統產生的授權條件過濾物件的Where子句條件)
			_DataPermission.TABLE_NAME = "BPNRTBM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			ZZTrace.Debug(ZFILE_NAME,"BPNRTBM" + objEntityContainer.Count);
			if (objEntityContainer.Count > 0)
			{
				BPNRTBMEntity objEntity = (BPNRTBMEntity)objEntityContainer[0];
				if (objEntity.Verified)
				{
					_Entity.CUS_CODE = objEntity.BPN_CODE;
    			_Entity.BPN_NAME01 = objEntity.BPN_NAME01;
				}
				else
				{
				}
			}
			else
			{
			}
		}

			_Entity.DATA_STATUS_CODE = "Verified";

      return _Entity;
    }

    /// <summary>
    /// Rewrites the stored header from _Entity. It requires the UPDATE right, checks that the
    /// stored document exists and is not posted, verifies the entity, then loads the header under
    /// the update access conditions and copies the editable fields and audit values.
    /// </summary>
    public UID08023AE Update(UID08023AE _Entity)
    {
      if (!_DocsPermission.AccessRight("UID08023A",this.ZZLOGON_ID,"UPDATE"))
      {
        _Entity.Exceptions.Add(new LogisticException("UID08023A","NotUpdateRight",""));
        return _Entity;
      }
      
			// With ATVT_CODE set to UPDATE, the posted check below runs and Verify repeats it. A
			// missing or posted header throws before any field is checked.
			_Entity.ATVT_CODE = "UPDATE";
		
			//ADDNEW 不須pk才算全部
			if (_Entity.ATVT_CODE != "ADDNEW")
			{
				//原檔為 ACTIVE 且 有勾確認才判斷
				CriteriaRetrieve objCr;
				objCr = new CriteriaRetrieve(typeof(DNRHDTMEntity));
				
				objCondition = objCr.NewCondition();
				objCondition.Equals("DN_NO",_Entity.DN_NO);
				
				EntityObject objEntity = this.Trans.RetrieveEntity(objCr);
				if( objEntity != null )
				{
					DNRHDTMEntity objHDEntity = (DNRHDTMEntity) objEntity;
					if(objHDEntity.ODTP_STATUS == "C" )
					{
						throw new LogisticException("DN_NO" , "Posted" ,_Entity.DN_NO);
					}
				}else
				{
					throw new LogisticException("DN_NO" , "DataNotFd" ,_Entity.DN_NO);
				}
			}
			//End IF ATVT <> "ADDNEW"
		
			if ( _Entity.DN_NO == "")
			{
				_Entity.Exceptions.Add(new LogisticException("DN_NO", "DataMiss", ""));
			} //if (_Entity.DN_NO == "")
			_Entity = Verify(_Entity);
			if (_Entity.Exceptions.Count > 0)
			{
				return _Entity;
			} //if (_Entity.Exceptions.Count > 0)
			objRetrieveEntity = new CriteriaRetrieve(typeof(DNRHDTMEntity));
    	//3.【加入授權條件累加進Where Condition裡】=>強制規定：只要AddNew、Save、Delete三種XEvent，一定要有此授權條件判斷
    	objCondition = objRetrieveEntity.NewCondition();
    	objCondition.Equals("DN_NO",_Entity.DN_NO);
    	// UpdateCondition adds the user's update rights to the lookup. A header outside those
    	// rights is not found, and the call ends with DataNotFd rather than throwing.
    	_DataPermission.UpdateCondition(objCondition);
			EntityObject objEntityBase = this.Trans.RetrieveEntity(objRetrieveEntity);
			if (objEntityBase != null)
			{
				DNRHDTMEntity _EntityMain = (DNRHDTMEntity)objEntityBase;
				if (_EntityMain.Verified)
				{
					// ZCHG_DATE and ZCHG_USER are refreshed, while the ZADD fields and security
					// codes are kept from the stored row and echoed back below. ODTP_STATUS is
					// taken from the entity as sent.
					_EntityMain.ZCHG_DATE = DateTime.Now;
					_EntityMain.ZCHG_USER = this.ZZLOGON_ID;
					_EntityMain.DN_NO = _Entity.DN_NO;
					_EntityMain.COMP_CODE = _Entity.COMP_CODE;
					_EntityMain.ODTP_STATUS = _Entity.ODTP_STATUS;
					_EntityMain.ODTP_CODE = _Entity.ODTP_CODE;
					_EntityMain.CUS_CODE = _Entity.CUS_CODE;
					_EntityMain.TRANS_CODE = _Entity.TRANS_CODE;
					_EntityMain.WH_CODE = _Entity.WH_CODE;
					_EntityMain.TRANS_DATE = _Entity.TRANS_DATE;
					_EntityMain.TRANS_REFX_NO = _Entity.TRANS_REFX_NO;
					_EntityMain.DN_ODTP_RMKS = _Entity.DN_ODTP_RMKS;
					this.Trans.SaveChanges(_EntityMain);

		//自動補值
		ZZTrace.Debug(ZFILE_NAME,"_Entity.CUS_CODE=" + _Entity.CUS_CODE);
		if (!Util.IsNullOrEmpty(_Entity.CUS_CODE))
		{
			objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("BPN_CODE", _Entity.CUS_CODE);
			//3.3.加入公司別與授權條件判斷,以使用者權限檔(ZUUSERPER 公司別(BPN_CODE)與系統產生的授權條件過濾物件的Where子句條件)
			_DataPermission.TABLE_NAME = "BPNRTBM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			ZZTrace.Debug(ZFILE_NAME,"BPNRTBM" + objEntityContainer.Count);
			if (objEntityContainer.Count > 0)
			{
				BPNRTBMEntity objEntity = (BPNRTBMEntity)objEntityContainer[0];
				if (objEntity.Verified)
				{
					_Entity.CUS_CODE = objEntity.BPN_CODE;
    			_Entity.BPN_NAME01 = objEntity.BPN_NAME01;
				}
				else
				{
				}
			}
			else
			{
			}
		}

          _Entity.UZADD_DATE = _Convert.ToDateTimeString(_EntityMain.ZADD_DATE);
          _Entity.UZADD_USER = _EntityMain.ZADD_USER;
          _Entity.UZCHG_DATE = _Convert.ToDateTimeString(_EntityMain.ZCHG_DATE);
          _Entity.UZCHG_USER = _EntityMain.ZCHG_USER;
          _Entity.USECURITY_CODE1 = _EntityMain.ZSECURITY_CODE1;
          _Entity.USECURITY_CODE2 = _EntityMain.ZSECURITY_CODE2;
          _Entity.USECURITY_CODE3 = _EntityMain.ZSECURITY_CODE3;
          _Entity.USECURITY_CODE4 = _EntityMain.ZSECURITY_CODE4;
          _Entity.USECURITY_CODE5 = _EntityMain.ZSECURITY_CODE5;
          _Entity.USECURITY_CODE6 = _EntityMain.ZSECURITY_CODE6;
					_Entity.DATA_STATUS_CODE = "Verified";
				}
				else
				{
					_Entity.Exceptions.Add(new LogisticException("DN_NO", "DataNotFd", ""));
				}
			}
			else
			{
				_Entity.Exceptions.Add(new LogisticException("DN_NO", "DataNotFd", ""));
			} //if (Trans.RetrieveEntity(_EntityMain) != null)
		
      return _Entity;
    }

    /// <summary>
    /// Deletes a header and all its detail lines. It requires the DELETE right and a non-empty
    /// DN_NO, throws if the stored header is missing or posted, then loads the header under the
    /// delete access conditions.
    /// </summary>
    public UID08023AE Delete(UID08023AE _Entity)
    {
      if (!_DocsPermission.AccessRight("UID08023A",this.ZZLOGON_ID,"DELETE"))
      {
        _Entity.Exceptions.Add(new LogisticException("UID08023A","NotDeleteRight",""));
        return _Entity;
      }
			
			_Entity.ATVT_CODE = "DELETE";
      //刪除不併行檢查ve，所以只檢查主key
      if ( _Entity.DN_NO == "")
      {
        _Entity.Exceptions.Add(new LogisticException("DN_NO","DataMiss",""));
				return _Entity;
	    }
		
			//ADDNEW 不須pk才算全部
			if (_Entity.ATVT_CODE != "ADDNEW")
			{
				//原檔為 ACTIVE 且 有勾確認才判斷
				CriteriaRetrieve objCr;
				objCr = new CriteriaRetrieve(typeof(DNRHDTMEntity));
				
				objCondition = objCr.NewCondition();
				objCondition.Equals("DN_NO",_Entity.DN_NO);
				
				EntityObject objEntity = this.Trans.RetrieveEntity(objCr);
				if( objEntity != null )
				{
					DNRHDTMEntity objHDEntity = (DNRHDTMEntity) objEntity;
					if(objHDEntity.ODTP_STATUS == "C" )
					{
						throw new LogisticException("DN_NO" , "Posted" ,_Entity.DN_NO);
					}
				}else
				{
					throw new LogisticException("DN_NO" , "DataNotFd" ,_Entity.DN_NO);
				}
			}
			//End IF ATVT <> "ADDNEW"
		
      objRetrieveEntity = new CriteriaRetrieve(typeof(DNRHDTMEntity));
    	//3.(加入授權條件累加進Where Condition裡)=>強制規定：只要AddNew、Save、Delete三種XEvent，一定要有此授權條件判斷
    	objCondition = objRetrieveEntity.NewCondition();
    	objCondition.Equals("DN_NO",_Entity.DN_NO);
    	_DataPermission.DeleteCondition(objCondition);
			// DeleteCondition limits the lookup to headers the user may delete; if none match,
			// DataNotFd is added and nothing is removed.
			EntityObject objEntityBase = this.Trans.RetrieveEntity(objRetrieveEntity);
			if (objEntityBase != null)
			{
				if (objEntityBase.Verified)
				{
					// The header is removed first, then every DNRDTLM line with the same DN_NO is
					// fetched and deleted one by one. Lines are touched only when the header was
					// found and Verified under the delete conditions.
					this.Trans.DeleteEntity(objEntityBase);
					CriteriaRetrieve objDTCr = new CriteriaRetrieve(typeof(DNRDTLMEntity));
					objCondition = objDTCr.NewCondition();
					objCondition.Equals("DN_NO",_Entity.DN_NO);
					List<EntityObject> objDTEntitys =this.Trans.RetrieveEntitys(objDTCr);
					
					for(int _i = 0; _i  <objDTEntitys.Count ; _i++)
					{
						this.Trans.DeleteEntity(objDTEntitys[_i]);
					}
				}
				else
				{
					_Entity.Exceptions.Add(new LogisticException("DN_NO", "DataNotFd", ""));
					return _Entity;
				}
			}
			else
			{
				_Entity.Exceptions.Add(new LogisticException("DN_NO", "DataNotFd", ""));
			} //if (Trans.RetrieveEntity(_EntityMain) != null)
	
      return _Entity;
    }

		/// <summary>
		/// Posts a document. It requires the UPDATE right and marks the header "C". For each detail
		/// line it then records a shipment inventory transaction and adds the line quantity to the
		/// shipped quantity of its sales-order line. Any failure throws LogisticException rather
		/// than filling Exceptions.
		/// </summary>
		public UID08023AE UserDefine(XEventArgs objEventArgs, UID08023AE _Entity)
		{
      if (!_DocsPermission.AccessRight("UID08023A",this.ZZLOGON_ID,"UPDATE"))
      {
        _Entity.Exceptions.Add(new LogisticException("UID08023A","NotUpdateRight",""));
        return _Entity;
      }
				if (_Entity.DN_NO == "")
				{
					throw new LogisticException("DN_NO", "DataMiss", "");
				}
	
				CriteriaRetrieve objHDCr = new CriteriaRetrieve(typeof(DNRHDTMEntity));
				objHDCr.Top = 1;
				Condition objPostCondition = objHDCr.NewCondition();
				objPostCondition.Equals("DN_NO", _Entity.DN_NO);
				// The header is read under the update access conditions. If none match, DataNotFd
				// is thrown, and a header already "C" throws Posted, so a document cannot be
				// posted twice.
				_DataPermission.UpdateCondition(objPostCondition);
				List<EntityObject>  objHDEntitys = this.Trans.RetrieveEntitys(objHDCr);
				if (objHDEntitys == null || objHDEntitys.Count == 0) 
				{
					throw new LogisticException("DN_NO","DataNotFd","");
				}	

				DNRHDTMEntity objHDEntity = (DNRHDTMEntity) objHDEntitys[0];
				if (objHDEntity.ODTP_STATUS == "C")
				{
					 throw new LogisticException("DN_NO","Posted","");
				}
				// The status is changed and saved before the lines are read, so every line check
				// below runs with the header already marked "C" in this transaction.
				objHDEntity.ODTP_STATUS = "C";		
				this.Trans.SaveChanges(objHDEntity);
				
				//------- Inventory Qty ----------//
				CriteriaRetrieve objDTCr = new CriteriaRetrieve(typeof(DNRDTLMEntity));
				objPostCondition = objDTCr.NewCondition();
		  	objPostCondition.Equals("DN_NO",_Entity.DN_NO);
				List<EntityObject> objDTEntitys = this.Trans.RetrieveEntitys(objDTCr);
				
				for (int i = 0; i < objDTEntitys.Count; ++i)
				{
					
					DNRDTLMEntity objEntity  = (DNRDTLMEntity)objDTEntitys[i];
					// One ZZTRANTBM is built per line, with type SHP. The date, transaction code
					// and warehouse come from the header, while quantities, item, reference and
					// the six user-defined fields come from the line. BAT_DT and BAT_NO link the
					// transaction back to the line.
					ZZTRANTBM objZZTRANTBM = new ZZTRANTBM ();
					objZZTRANTBM.TRANS_CODE = objHDEntity.TRANS_CODE;
					objZZTRANTBM.TRANS_DATE = objHDEntity.TRANS_DATE;
			  	objZZTRANTBM.WH_CODE = objHDEntity.WH_CODE;
	
					objZZTRANTBM.ZZLOGON_ID = this.ZZLOGON_ID;
					objZZTRANTBM.ZZLiveBlock = this.ZZLiveBlock;
					objZZTRANTBM.UID_CODE = ZFILE_NAME;
					objZZTRANTBM.TRANS_TP_CODE = "SHP";
					objZZTRANTBM.Trans = this.Trans;
					
					objZZTRANTBM.BAT_DT = objEntity.DN_DT;
					objZZTRANTBM.BAT_NO = objEntity.DN_NO;
					objZZTRANTBM.TRANS_QTY = objEntity.TRANS_QTY;
					objZZTRANTBM.TRANS_QTY2 = objEntity.TRANS_QTY2;
			  	objZZTRANTBM.REFX_NO = objEntity.TRANS_REFX_NO;
    		objZZTRANTBM.TRANS_UDFX1 = objEntity.TRANS_UDFX1;
    		objZZTRANTBM.TRANS_UDFX2 = objEntity.TRANS_UDFX2;
	  		objZZTRANTBM.TRANS_UDFX3 = objEntity.TRANS_UDFX3;
			  objZZTRANTBM.TRANS_UDFX4 = objEntity.TRANS_UDFX4;
    		objZZTRANTBM.TRANS_UDFX5 = objEntity.TRANS_UDFX5;
	  		objZZTRANTBM.TRANS_UDFX6 = objEntity.TRANS_UDFX6;
			  objZZTRANTBM.ITEM_NO = objEntity.ITEM_NO;
				
				// A line quantity of zero or less throws Invalid with the quantity, stopping the
				// post.
				if (objEntity.TRANS_QTY <= 0 )
				{
					 throw new LogisticException("TRANS_QTY","Invalid",objEntity.TRANS_QTY.ToString() );
				}
					
		    
				//------- End Inventory Qty ----//
	
				///----------- SO DN REQ QTY Calculation ----------///
				CriteriaRetrieve objSOCr = new CriteriaRetrieve(typeof(SORDTLMEntity));
				objPostCondition = objSOCr.NewCondition();
				// The sales-order line is matched on SO_DT equal to this line's TRANS_SO_DT; no
				// match throws DataNotFd.
				objPostCondition.Equals("SO_DT",objEntity.TRANS_SO_DT);
				EntityObject objSOEntity =  this.Trans.RetrieveEntity(objSOCr);
				if(objSOEntity != null)
				{
					SORDTLMEntity objSODTEntity = (SORDTLMEntity)objSOEntity;
					// Over-shipment check. With SO_REQ_QTY 100 and DN_REQ_QTY 60, a TRANS_QTY of
					// 50 gives 110 > 100 and throws OVER_SHP. A TRANS_QTY of 40 gives exactly 100,
					// is accepted, and DN_REQ_QTY becomes 100.
					if (objSODTEntity.DN_REQ_QTY + objEntity.TRANS_QTY > objSODTEntity.SO_REQ_QTY)
					{
						throw new LogisticException("TRANS_QTY","OVER_SHP","" );
					}else
					{
						objSODTEntity.DN_REQ_QTY = objSODTEntity.DN_REQ_QTY + objEntity.TRANS_QTY;
					}
					// The order line's SO_UNIT_PRICE becomes the transaction's UNIT_PRICE, so the
					// price is known only once the order line has been found.
					objZZTRANTBM.UNIT_PRICE = objSODTEntity.SO_UNIT_PRICE;
					this.Trans.SaveChanges(objSODTEntity);
					
				}else
				{
					throw new LogisticException("SO_DT",   "DataNotFd" ,objEntity.TRANS_SO_DT);
				}


				///----------- End SO DN REQ ------------///	
			objZZTRANTBM.DecreaseTransaction();
		 	}
				
	  	// Returns the entity unchanged; the effects of posting are the saved header, the saved
	  	// order lines and the inventory transactions.
	  	return _Entity;
			
		}
		

  }
}
