/*
 * Declares one class per database table, each deriving from EntityObject and holding a single row
 * as private fields behind public get/set properties. Every property carries an AttributeMapping
 * whose TableName is the same within its class and whose ColumnName equals the property name. The
 * accessors only store and return the field, with no checks, trimming or conversion, so a reader
 * sees exactly what was last assigned. String fields start as "" and number and date fields at
 * their type's default, so a new entity holds no null string until a caller assigns one.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    ///////////////////////////////////////////////////////////////////////
    //            Table : ZNCOMPTM (COMPANY)
    ///////////////////////////////////////////////////////////////////////
    public class ZNCOMPTMEntity : EntityObject
    {
        /// <summary>
        /// Starting at "" rather than null lets callers compare or concatenate COMP_CODE on a fresh
        /// entity without a null check; the setter still accepts null and stores it.
        /// </summary>
        private string _COMP_CODE = "";

        /// <summary>
        /// ColumnName is a string literal kept apart from the property name, so renaming either one
        /// does not change the other; they must be edited together to stay equal.
        /// </summary>
        [AttributeMapping(TableName = "ZNCOMPTM",ColumnName = "COMP_CODE")]
        public string COMP_CODE
        {
            get{return _COMP_CODE;}
            set{_COMP_CODE = value;}
        }
    }

    ///////////////////////////////////////////////////////////////////////
    //            Table : ZUODTPTM (ORDER TYPE)
    ///////////////////////////////////////////////////////////////////////
    public class ZUODTPTMEntity : EntityObject
    {
        /// <summary>
        /// The only column this class maps; DNRHDTMEntity maps a column of the same name, and
        /// TRANCDMEntity maps one named TRANS_ODTP_CODE.
        /// </summary>
        private string _ODTP_CODE = "";

        [AttributeMapping(TableName = "ZUODTPTM",ColumnName = "ODTP_CODE")]
        public string ODTP_CODE
        {
            get{return _ODTP_CODE;}
            set{_ODTP_CODE = value;}
        }
    }

    ///////////////////////////////////////////////////////////////////////
    //            Table : BPNRTBM (BUSINESS PARTNER)
    ///////////////////////////////////////////////////////////////////////
    public class BPNRTBMEntity : EntityObject
    {
        /// <summary>
        /// Both strings start empty; nothing here fills BPN_NAME01 from BPN_CODE or checks that the
        /// two belong together.
        /// </summary>
        private string _BPN_CODE = "";
        private string _BPN_NAME01 = "";

        [AttributeMapping(TableName = "BPNRTBM",ColumnName = "BPN_CODE")]
        public string BPN_CODE
        {
            get{return _BPN_CODE;}
            set{_BPN_CODE = value;}
        }

        /// <summary>
        /// A second mapped property in the same class repeats the same TableName; a class whose
        /// attributes named different tables would no longer describe a single table.
        /// </summary>
        [AttributeMapping(TableName = "BPNRTBM",ColumnName = "BPN_NAME01")]
        public string BPN_NAME01
        {
            get{return _BPN_NAME01;}
            set{_BPN_NAME01 = value;}
        }
    }

    ///////////////////////////////////////////////////////////////////////
    //            Table : TRANCDM (TRANSACTION CODE)
    ///////////////////////////////////////////////////////////////////////
    public class TRANCDMEntity : EntityObject
    {
        /// <summary>
        /// Three independent string columns; none of the setters looks at the others, so any mix of
        /// values can be assigned.
        /// </summary>
        private string _TRANS_CODE = "";
        private string _TRANS_ODTP_CODE = "";
        private string _WH_CODE = "";

        [AttributeMapping(TableName = "TRANCDM",ColumnName = "TRANS_CODE")]
        public string TRANS_CODE
        {
            get{return _TRANS_CODE;}
            set{_TRANS_CODE = value;}
        }

        [AttributeMapping(TableName = "TRANCDM",ColumnName = "TRANS_ODTP_CODE")]
        public string TRANS_ODTP_CODE
        {
            get{return _TRANS_ODTP_CODE;}
            set{_TRANS_ODTP_CODE = value;}
        }

        /// <summary>
        /// WH_CODE is also the name of a column mapped by WHCDTBMEntity and DNRHDTMEntity; the
        /// three properties share only the name, and no code here ties their values together.
        /// </summary>
        [AttributeMapping(TableName = "TRANCDM",ColumnName = "WH_CODE")]
        public string WH_CODE
        {
            get{return _WH_CODE;}
            set{_WH_CODE = value;}
        }
    }

    ///////////////////////////////////////////////////////////////////////
    //            Table : WHCDTBM (WAREHOUSE)
    ///////////////////////////////////////////////////////////////////////
    public class WHCDTBMEntity : EntityObject
    {
        /// <summary>
        /// The only column this class maps.
        /// </summary>
        private string _WH_CODE = "";

        [AttributeMapping(TableName = "WHCDTBM",ColumnName = "WH_CODE")]
        public string WH_CODE
        {
            get{return _WH_CODE;}
            set{_WH_CODE = value;}
        }
    }

    ///////////////////////////////////////////////////////////////////////
    //            Table : DNRHDTM (OUT DELIVERY NOTE)
    ///////////////////////////////////////////////////////////////////////
    public class DNRHDTMEntity : EntityObject
    {
        /// <summary>
        /// Every string field of this class starts as "", so a new entity has empty codes, an empty
        /// note number and empty security codes until they are assigned.
        /// </summary>
        private string _DN_NO = "";
        private string _COMP_CODE = "";
        private string _ODTP_STATUS = "";
        private string _ODTP_CODE = "";
        private string _CUS_CODE = "";
        private string _TRANS_CODE = "";
        private string _WH_CODE = "";
        /// <summary>
        /// No initializer, so an unset date reads as DateTime.MinValue rather than as an empty
        /// value; code that must know whether a date was given has to compare with
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _TRANS_DATE;
        private string _TRANS_REFX_NO = "";
        private string _DN_ODTP_RMKS = "";
        /// <summary>
        /// ZADD_DATE, ZADD_USER, ZCHG_DATE and ZCHG_USER are never stamped by this class; they keep
        /// their defaults until some caller sets them.
        /// </summary>
        private DateTime _ZADD_DATE;
        private string _ZADD_USER = "";
        private DateTime _ZCHG_DATE;
        private string _ZCHG_USER = "";
        /// <summary>
        /// Six separate security-code strings that start empty; the class keeps no rule about which
        /// ones are used or in what order.
        /// </summary>
        private string _ZSECURITY_CODE1 = "";
        private string _ZSECURITY_CODE2 = "";
        private string _ZSECURITY_CODE3 = "";
        private string _ZSECURITY_CODE4 = "";
        private string _ZSECURITY_CODE5 = "";
        private string _ZSECURITY_CODE6 = "";
        /// <summary>
        /// An int with no initializer starts at 0.
        /// </summary>
        private int _ZSECURITY_RIGHT;

        /// <summary>
        /// DNRDTLMEntity also maps a column named DN_NO; nothing in either class keeps the two
        /// values in step.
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

        /// <summary>
        /// The DateTime is stored as given, with its time of day, so an assigned value with a time
        /// part reads back with that time part.
        /// </summary>
        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "TRANS_DATE")]
        public DateTime TRANS_DATE
        {
            get{return _TRANS_DATE;}
            set{_TRANS_DATE = value;}
        }

        /// <summary>
        /// DNRDTLMEntity maps a column with the same name; each class keeps its own copy and
        /// neither setter updates the other.
        /// </summary>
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
        /// Like TRANS_DATE, this reads as DateTime.MinValue until set.
        /// </summary>
        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "ZADD_DATE")]
        public DateTime ZADD_DATE
        {
            get{return _ZADD_DATE;}
            set{_ZADD_DATE = value;}
        }

        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "ZADD_USER")]
        public string ZADD_USER
        {
            get{return _ZADD_USER;}
            set{_ZADD_USER = value;}
        }

        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "ZCHG_DATE")]
        public DateTime ZCHG_DATE
        {
            get{return _ZCHG_DATE;}
            set{_ZCHG_DATE = value;}
        }

        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "ZCHG_USER")]
        public string ZCHG_USER
        {
            get{return _ZCHG_USER;}
            set{_ZCHG_USER = value;}
        }

        /// <summary>
        /// Each of the six ZSECURITY_CODE properties has its own field and its own column;
        /// assigning one leaves the other five unchanged.
        /// </summary>
        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "ZSECURITY_CODE1")]
        public string ZSECURITY_CODE1
        {
            get{return _ZSECURITY_CODE1;}
            set{_ZSECURITY_CODE1 = value;}
        }

        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "ZSECURITY_CODE2")]
        public string ZSECURITY_CODE2
        {
            get{return _ZSECURITY_CODE2;}
            set{_ZSECURITY_CODE2 = value;}
        }

        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "ZSECURITY_CODE3")]
        public string ZSECURITY_CODE3
        {
            get{return _ZSECURITY_CODE3;}
            set{_ZSECURITY_CODE3 = value;}
        }

        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "ZSECURITY_CODE4")]
        public string ZSECURITY_CODE4
        {
            get{return _ZSECURITY_CODE4;}
            set{_ZSECURITY_CODE4 = value;}
        }

        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "ZSECURITY_CODE5")]
        public string ZSECURITY_CODE5
        {
            get{return _ZSECURITY_CODE5;}
            set{_ZSECURITY_CODE5 = value;}
        }

        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "ZSECURITY_CODE6")]
        public string ZSECURITY_CODE6
        {
            get{return _ZSECURITY_CODE6;}
            set{_ZSECURITY_CODE6 = value;}
        }

        /// <summary>
        /// The only int in this class; it reads 0 until set, and the setter accepts any int,
        /// negative values included.
        /// </summary>
        [AttributeMapping(TableName = "DNRHDTM",ColumnName = "ZSECURITY_RIGHT")]
        public int ZSECURITY_RIGHT
        {
            get{return _ZSECURITY_RIGHT;}
            set{_ZSECURITY_RIGHT = value;}
        }
    }

    ///////////////////////////////////////////////////////////////////////
    //            Table : DNRDTLM (OUT DELIVERY NOTE LINE)
    ///////////////////////////////////////////////////////////////////////
    public class DNRDTLMEntity : EntityObject
    {
        /// <summary>
        /// DN_DT and DN_NO are both plain strings here; the class does not combine them into one
        /// key or check either one.
        /// </summary>
        private string _DN_DT = "";
        private string _DN_NO = "";
        private string _ITEM_NO = "";
        /// <summary>
        /// Both quantities are decimals with no initializer, so they start at 0; a decimal keeps
        /// the scale it was given, so 1.50m reads back as 1.50, not 1.5.
        /// </summary>
        private decimal _TRANS_QTY;
        private decimal _TRANS_QTY2;
        private string _TRANS_REFX_NO = "";
        private string _TRANS_UDFX1 = "";
        private string _TRANS_UDFX2 = "";
        private string _TRANS_UDFX3 = "";
        private string _TRANS_UDFX4 = "";
        private string _TRANS_UDFX5 = "";
        private string _TRANS_UDFX6 = "";
        /// <summary>
        /// Named after SORDTLMEntity's SO_DT column with a TRANS_ prefix; the class itself keeps no
        /// link between the two.
        /// </summary>
        private string _TRANS_SO_DT = "";

        [AttributeMapping(TableName = "DNRDTLM",ColumnName = "DN_DT")]
        public string DN_DT
        {
            get{return _DN_DT;}
            set{_DN_DT = value;}
        }

        [AttributeMapping(TableName = "DNRDTLM",ColumnName = "DN_NO")]
        public string DN_NO
        {
            get{return _DN_NO;}
            set{_DN_NO = value;}
        }

        [AttributeMapping(TableName = "DNRDTLM",ColumnName = "ITEM_NO")]
        public string ITEM_NO
        {
            get{return _ITEM_NO;}
            set{_ITEM_NO = value;}
        }

        /// <summary>
        /// The setter accepts any decimal, zero and negative amounts included; no range is enforced
        /// here.
        /// </summary>
        [AttributeMapping(TableName = "DNRDTLM",ColumnName = "TRANS_QTY")]
        public decimal TRANS_QTY
        {
            get{return _TRANS_QTY;}
            set{_TRANS_QTY = value;}
        }

        /// <summary>
        /// A second quantity kept apart from TRANS_QTY; neither setter derives one quantity from
        /// the other.
        /// </summary>
        [AttributeMapping(TableName = "DNRDTLM",ColumnName = "TRANS_QTY2")]
        public decimal TRANS_QTY2
        {
            get{return _TRANS_QTY2;}
            set{_TRANS_QTY2 = value;}
        }

        /// <summary>
        /// Holds its own value independent of the header's TRANS_REFX_NO in DNRHDTMEntity.
        /// </summary>
        [AttributeMapping(TableName = "DNRDTLM",ColumnName = "TRANS_REFX_NO")]
        public string TRANS_REFX_NO
        {
            get{return _TRANS_REFX_NO;}
            set{_TRANS_REFX_NO = value;}
        }

        /// <summary>
        /// TRANS_UDFX1 to TRANS_UDFX6 are six free string columns, each starting as "" and stored
        /// without checks.
        /// </summary>
        [AttributeMapping(TableName = "DNRDTLM",ColumnName = "TRANS_UDFX1")]
        public string TRANS_UDFX1
        {
            get{return _TRANS_UDFX1;}
            set{_TRANS_UDFX1 = value;}
        }

        [AttributeMapping(TableName = "DNRDTLM",ColumnName = "TRANS_UDFX2")]
        public string TRANS_UDFX2
        {
            get{return _TRANS_UDFX2;}
            set{_TRANS_UDFX2 = value;}
        }

        [AttributeMapping(TableName = "DNRDTLM",ColumnName = "TRANS_UDFX3")]
        public string TRANS_UDFX3
        {
            get{return _TRANS_UDFX3;}
            set{_TRANS_UDFX3 = value;}
        }

        [AttributeMapping(TableName = "DNRDTLM",ColumnName = "TRANS_UDFX4")]
        public string TRANS_UDFX4
        {
            get{return _TRANS_UDFX4;}
            set{_TRANS_UDFX4 = value;}
        }

        [AttributeMapping(TableName = "DNRDTLM",ColumnName = "TRANS_UDFX5")]
        public string TRANS_UDFX5
        {
            get{return _TRANS_UDFX5;}
            set{_TRANS_UDFX5 = value;}
        }

        [AttributeMapping(TableName = "DNRDTLM",ColumnName = "TRANS_UDFX6")]
        public string TRANS_UDFX6
        {
            get{return _TRANS_UDFX6;}
            set{_TRANS_UDFX6 = value;}
        }

        /// <summary>
        /// The last mapped column of this class; like the others, an unset value reads as "".
        /// </summary>
        [AttributeMapping(TableName = "DNRDTLM",ColumnName = "TRANS_SO_DT")]
        public string TRANS_SO_DT
        {
            get{return _TRANS_SO_DT;}
            set{_TRANS_SO_DT = value;}
        }
    }

    ///////////////////////////////////////////////////////////////////////
    //            Table : SORDTLM (SALES ORDER LINE)
    ///////////////////////////////////////////////////////////////////////
    public class SORDTLMEntity : EntityObject
    {
        /// <summary>
        /// SO_DT starts as "", and the three decimal fields start at 0.
        /// </summary>
        private string _SO_DT = "";
        private decimal _SO_REQ_QTY;
        private decimal _DN_REQ_QTY;
        private decimal _SO_UNIT_PRICE;

        [AttributeMapping(TableName = "SORDTLM",ColumnName = "SO_DT")]
        public string SO_DT
        {
            get{return _SO_DT;}
            set{_SO_DT = value;}
        }

        /// <summary>
        /// SO_REQ_QTY and DN_REQ_QTY are set independently; the class keeps no rule between them,
        /// such as one not exceeding the other.
        /// </summary>
        [AttributeMapping(TableName = "SORDTLM",ColumnName = "SO_REQ_QTY")]
        public decimal SO_REQ_QTY
        {
            get{return _SO_REQ_QTY;}
            set{_SO_REQ_QTY = value;}
        }

        [AttributeMapping(TableName = "SORDTLM",ColumnName = "DN_REQ_QTY")]
        public decimal DN_REQ_QTY
        {
            get{return _DN_REQ_QTY;}
            set{_DN_REQ_QTY = value;}
        }

        /// <summary>
        /// The price is kept exactly as assigned, with no rounding and no check for zero or
        /// negative values.
        /// </summary>
        [AttributeMapping(TableName = "SORDTLM",ColumnName = "SO_UNIT_PRICE")]
        public decimal SO_UNIT_PRICE
        {
            get{return _SO_UNIT_PRICE;}
            set{_SO_UNIT_PRICE = value;}
        }
    }
}
