/*
 * Maintains alternate-item records in the ALTITEM table. Each record is keyed by an assembly
 * number, an item number and an alternate item, and also holds an exchange quantity and
 * descriptive fields. Initialize must run before anything else, because it hands the block,
 * transaction and logon id to the helper objects. After that, Search fills a grid, Retrieves walks
 * single records, and AddNew, Update and Delete change them, while Verify and Default prepare
 * entities. Problems are mostly appended to the entity's Exceptions list and the entity is
 * returned, and each item number is looked up in PARTBLM under the data-permission filter to pick
 * up its stored form, names and unit of measure.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Entity;
using Ixlelin.Framework.Util;


namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Every public operation takes a UID02169AE entity and returns that same instance, possibly
    /// mutated. Callers tell success from failure by checking its Exceptions list, or its
    /// DATA_STATUS_CODE where one is set, rather than by a return code.
    /// </summary>
    public class UID02169AM : BLogic
    {
        /// <summary>
        /// Tag passed as the first argument of every ZZTrace.Debug call here, so trace output from
        /// this class can be told apart.
        /// </summary>
        private const string ZFILE_NAME = "UID02169AM";
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// Scratch fields for criteria, results and conditions. Nearly every method overwrites
        /// them, so a value here means something only right after the statement that assigned it.
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        private List<EntityObject> objEntityContainer;
        private Condition objCondition;

        /// <summary>
        /// Supplies per-column default values through getDefault. It needs the UID_CODE set in the
        /// constructor and the block, transaction and logon id set in Initialize.
        /// </summary>
        private ZZDefault objDefault = new ZZDefault();
        /// <summary>
        /// Shared data-permission helper whose TABLE_NAME is rewritten before each query, to
        /// ALTITEM or PARTBLM. Any new query must set TABLE_NAME first, or the filter it adds
        /// follows whatever table the previous call left behind.
        /// </summary>
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        /// <summary>
        /// Screen-level permission checker, asked once at the start of each public operation with
        /// an action name such as ACCESS, ADDNEW, UPDATE or DELETE.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Reads user settings. Here it supplies only the ZZOrderByAsc flag that decides the sort
        /// direction in Retrieves.
        /// </summary>
        private ZZSetting _Setting = new ZZSetting();
        /// <summary>
        /// Turns stored date-time values into the display strings placed in the entity's UZADD_DATE
        /// and UZCHG_DATE fields.
        /// </summary>
        private XConvert _Convert = new XConvert();


        /// <summary>
        /// Sets the screen code on the defaults helper at construction, so getDefault has it before
        /// Initialize wires up the transaction.
        /// </summary>
        public UID02169AM()
        {
            objDefault.UID_CODE = "UID02169A";
        }

        /// <summary>
        /// Must be called after the base-class block, transaction and logon id are assigned and
        /// before any other method. Every helper used later reads these copies, not the base
        /// members directly.
        /// </summary>
        public void Initialize()
        {
            objDefault.ZZLiveBlock = ZZLiveBlock;
            objDefault.Trans = Trans;
            objDefault.ZZLOGON_ID = ZZLOGON_ID;

            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;

            _DataPermission.ZZLiveBlock = ZZLiveBlock;
            _DataPermission.Trans = Trans;
            _DataPermission.TABLE_NAME = "ALTITEM";
            _DataPermission.ZZLOGON_ID = ZZLOGON_ID;
            // Computes the access rights for ALTITEM once. AddNew calls DataAccessRight again
            // after resetting TABLE_NAME, because the PARTBLM lookups in Verify leave the name
            // changed.
            _DataPermission.DataAccessRight();

            _DocsPermission.ZZLiveBlock = ZZLiveBlock;
            _DocsPermission.Trans = Trans;
            _Setting.ZZLOGON_ID = ZZLOGON_ID;
            _Setting.Trans = Trans;
        }

		// Verified Each Columns ....	
        public UID02169AE Verify(UID02169AE _Entity)
        {
            // Rejecting an item as its own alternate throws immediately instead of collecting an
            // exception, so the caller gets no partially checked entity. Trim is called on
            // ITEM_NO, ALT_ITEM and ASSM_NO before any null check, so these fields are expected to
            // hold strings.
            if (_Entity.ITEM_NO.Trim() == _Entity.ALT_ITEM.Trim())
            {
                throw new LogisticException("ALT_ITEM", "AltItSelf", _Entity.ITEM_NO);
            }
            
            // The trimmed values are written back into the entity, so the lookups below and the
            // later save use keys without surrounding spaces.
            _Entity.ASSM_NO = _Entity.ASSM_NO.Trim();
            _Entity.ITEM_NO = _Entity.ITEM_NO.Trim();
            _Entity.ALT_ITEM = _Entity.ALT_ITEM.Trim();
            // Missing required fields are only recorded, not returned early, so one call can
            // report every missing field together with any lookup failures further down.
            if (Util.IsNullOrEmpty(_Entity.ASSM_NO))
            {
                _Entity.Exceptions.Add(new LogisticException("ASSM_NO", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.ALT_ITEM))
            {
                _Entity.Exceptions.Add(new LogisticException("ALT_ITEM", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.XCHG_QTY))
            {
                _Entity.Exceptions.Add(new LogisticException("XCHG_QTY", "DataMiss", ""));
            }

            // Checks that the assembly number exists in PARTBLM. The query takes at most one row
            // whose ITEM_NO equals the value and is narrowed by the caller's data-permission
            // condition for PARTBLM.
            if (!Util.IsNullOrEmpty(_Entity.ASSM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ASSM_NO);

                // TABLE_NAME is switched before AccessCondition so the permission filter added to
                // objCondition is the one for PARTBLM, not for ALTITEM.
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                // An empty result means either no such part or a part the user may not see. Both
                // are reported as DataNotFd with the value that was searched for.
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ASSM_NO", "DataNotFd", _Entity.ASSM_NO));
                }
                else
                {
                    PARTBLMEntity _PartBlmEntity = (PARTBLMEntity)objEntityContainer[0];
                    // When the row is usable, the stored ITEM_NO replaces the typed value, so the
                    // record is saved with the number exactly as it appears in PARTBLM.
                    if (_PartBlmEntity.Verified)
                    {
                        _Entity.ASSM_NO = _PartBlmEntity.ITEM_NO;
                    }
                    else
                    {
                        // A row that comes back without its Verified flag set is treated the same
                        // as no row at all.
                        _Entity.Exceptions.Add(new LogisticException("ASSM_NO", "DataNotFd", _Entity.ASSM_NO));
                    }
                }
            }
            
            if (!Util.IsNullOrEmpty(_Entity.ASSM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ASSM_NO);

                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ASSM_NO", "DataNotFd", _Entity.ASSM_NO));
                }
                else
                {
                    PARTBLMEntity _PartBlmEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (_PartBlmEntity.Verified)
                    {
                        _Entity.ASSM_NO = _PartBlmEntity.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ASSM_NO", "DataNotFd", _Entity.ASSM_NO));
                    }
                }
            }

            // The item number goes through the same PARTBLM lookup as the assembly number, and its
            // failures are reported against the ITEM_NO field.
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                }
                else
                {
                    PARTBLMEntity _PartBlmEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (_PartBlmEntity.Verified)
                    {
                        _Entity.ITEM_NO = _PartBlmEntity.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                    }
                }
            }
            
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                }
                else
                {
                    PARTBLMEntity _PartBlmEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (_PartBlmEntity.Verified)
                    {
                        _Entity.ITEM_NO = _PartBlmEntity.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                    }
                }
            }
        
            // The alternate item must also be a part the user can see in PARTBLM. Its failures are
            // reported against the ALT_ITEM field.
            if (!Util.IsNullOrEmpty(_Entity.ALT_ITEM))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ALT_ITEM);

                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ALT_ITEM", "DataNotFd", _Entity.ALT_ITEM));
                }
                else
                {
                    PARTBLMEntity _PartBlmEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (_PartBlmEntity.Verified)
                    {
                        _Entity.ALT_ITEM = _PartBlmEntity.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ALT_ITEM", "DataNotFd", _Entity.ALT_ITEM));
                    }
                }
            }
            
            if (!Util.IsNullOrEmpty(_Entity.ALT_ITEM))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ALT_ITEM);

                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ALT_ITEM", "DataNotFd", _Entity.ALT_ITEM));
                }
                else
                {
                    PARTBLMEntity _PartBlmEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (_PartBlmEntity.Verified)
                    {
                        _Entity.ALT_ITEM = _PartBlmEntity.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ALT_ITEM", "DataNotFd", _Entity.ALT_ITEM));
                    }
                }
            }

            // The same instance is returned. AddNew and Update decide whether to go on by checking
            // whether Exceptions is empty afterwards.
            return _Entity;
        }

		// Verify Each Entity ....
        public List<UID02169AE> Verify(List<UID02169AE> _Entitys)
        {
            // Verifies each entity in input order and returns them in a new list of the same
            // objects. An empty input gives an empty list, and a self-alternate entry throws and
            // stops the whole batch.
            List<UID02169AE> _ReturnEntitys = new List<UID02169AE>();

            foreach (UID02169AE _Entity in _Entitys)
            {
                _ReturnEntitys.Add(Verify(_Entity));
            }

            return _ReturnEntitys;
        }

		// Default each columns
        public UID02169AE Default(UID02169AE _Entity)
        {
            // Each column goes through getDefault together with its current value, so the defaults
            // helper decides whether an existing value is kept or replaced.
            _Entity.ASSM_NAME01 = objDefault.getDefault("ASSM_NAME01", _Entity.ASSM_NAME01);
            _Entity.ASSM_UOM = objDefault.getDefault("ASSM_UOM", _Entity.ASSM_UOM);
            _Entity.ASSM_NAME02 = objDefault.getDefault("ASSM_NAME02", _Entity.ASSM_NAME02);

            _Entity.ITEM_NAME01 = objDefault.getDefault("ITEM_NAME01", _Entity.ITEM_NAME01);
            _Entity.UOM_CODE = objDefault.getDefault("UOM_CODE", _Entity.UOM_CODE);
            _Entity.ITEM_NAME02 = objDefault.getDefault("ITEM_NAME02", _Entity.ITEM_NAME02);

            _Entity.ALT_ITEM = objDefault.getDefault("ALT_ITEM", _Entity.ALT_ITEM);
            _Entity.ALT_NAME01 = objDefault.getDefault("ALT_NAME01", _Entity.ALT_NAME01);
            _Entity.ALT_UOM = objDefault.getDefault("ALT_UOM", _Entity.ALT_UOM);
            _Entity.ALT_NAME02 = objDefault.getDefault("ALT_NAME02", _Entity.ALT_NAME02);
            
            _Entity.XCHG_QTY = objDefault.getDefault("XCHG_QTY", _Entity.XCHG_QTY);
            _Entity.PRI_CODE = objDefault.getDefault("PRI_CODE", _Entity.PRI_CODE);
            _Entity.ALT_REFX = objDefault.getDefault("ALT_REFX", _Entity.ALT_REFX);
            _Entity.ALT_LOCX = objDefault.getDefault("ALT_LOCX", _Entity.ALT_LOCX);
            _Entity.ALT_RMKS = objDefault.getDefault("ALT_RMKS", _Entity.ALT_RMKS);
            // Verified
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ASSM_NO=" + _Entity.ASSM_NO);
            // After defaulting, any filled-in assembly number is enriched from PARTBLM with its
            // stored number, both names and its unit of measure, copied into the ASSM_ fields.
            if (!Util.IsNullOrEmpty(_Entity.ASSM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ASSM_NO);

                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                // Unlike Verify, a missing or unverified part adds no exception here, so Default
                // never blocks the screen; the typed value simply stays as it is.
                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity _PartBlmEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (_PartBlmEntity.Verified)
                    {
                        _Entity.ASSM_NO = _PartBlmEntity.ITEM_NO;
                        _Entity.ASSM_NAME01 = _PartBlmEntity.ITEM_NAME01;
                        _Entity.ASSM_NAME02 = _PartBlmEntity.ITEM_NAME02;
                        _Entity.ASSM_UOM = _PartBlmEntity.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
            // Same enrichment for the item number, filling ITEM_NAME01, ITEM_NAME02 and UOM_CODE.
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity _PartBlmEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (_PartBlmEntity.Verified)
                    {
                        _Entity.ITEM_NO = _PartBlmEntity.ITEM_NO;
                        _Entity.ITEM_NAME01 = _PartBlmEntity.ITEM_NAME01;
                        _Entity.ITEM_NAME02 = _PartBlmEntity.ITEM_NAME02;
                        _Entity.UOM_CODE = _PartBlmEntity.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ALT_ITEM=" + _Entity.ALT_ITEM);
            // Same enrichment for the alternate item, filling ALT_NAME01, ALT_NAME02 and ALT_UOM.
            if (!Util.IsNullOrEmpty(_Entity.ALT_ITEM))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ALT_ITEM);

                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity _PartBlmEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (_PartBlmEntity.Verified)
                    {
                        _Entity.ALT_ITEM = _PartBlmEntity.ITEM_NO;
                        _Entity.ALT_NAME01 = _PartBlmEntity.ITEM_NAME01;
                        _Entity.ALT_NAME02 = _PartBlmEntity.ITEM_NAME02;
                        _Entity.ALT_UOM = _PartBlmEntity.UOM_CODE;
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

		// Get Default Data ....
        public List<UID02169AE> Default(List<UID02169AE> _Entitys)
        {
            // Applies Default to each entity in order and returns the same objects in a new list;
            // an empty input gives an empty list.
            List<UID02169AE> _ReturnEntitys = new List<UID02169AE>();

            foreach (UID02169AE _Entity in _Entitys)
            {
                _ReturnEntitys.Add(Default(_Entity));
            }

            return _ReturnEntitys;
        }

        // Search Window 에 값을 Display ....
        public UID02169AE Search(XEventArgs objEventArgs, UID02169AE _Entity)
        {
            // Without ACCESS right, the entity comes back with a NotAccessRight exception and no
            // query is run.
            if (!_DocsPermission.AccessRight("UID02169A", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02169A", "NotAccessRight", ""));
                return _Entity;
            }

            ZZSQLStatement _ZZSQLStatement = new ZZSQLStatement();
            _ZZSQLStatement.Trans = Trans;
            _ZZSQLStatement.UID_CODE = "UID02169A";
            _ZZSQLStatement.ZZLiveBlock = ZZLiveBlock;
            // The statement is restricted to one more row than requested. For example, Top 20
            // gives Restrict 21, a count one above Top.
            _ZZSQLStatement.Restrict = objEventArgs.Top + 1;
            _ZZSQLStatement.Process("QID02169A");

            ZZQLite _ZZQLite = _ZZSQLStatement.oZZQLite;
            // Three pairs of filter values from the event data, T1 with V1 up to T3 with V3, are
            // added as where clauses before Make builds the final SQL text.
            _ZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            _ZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            _ZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            _ZZQLite.Make();

            QueryRows qr = new QueryRows(Trans);
            qr.CommandText = _ZZQLite.SQLStatement;
            // The reader itself is limited to 10 rows, independent of the Restrict value set on
            // the statement above.
            qr.Top = 10;
            qr.Open();

            Wxf w = new Wxf();
            // The grid's columns are declared from the statement's attribute mappings before any
            // row is added, so the column names used in w[xMapping.Name] below exist.
            w.XDeclareStart();
            foreach (AttributeMapping xMapping in _ZZQLite.AttributeMappings)
            {
                w.XDeclare(xMapping);
            }
            w.XDeclareFinal();

            ZZCOLUMN oColumn = new ZZCOLUMN();
            oColumn.Trans = Trans;

            string pkData;

            // Each result row becomes one grid row. The loop advances with MoveNext until EOF, and
            // the reader is closed only after the loop finishes.
            while (!qr.EOF)
            {
                pkData = "";

                w.AddNew();
                int i = 0;
                foreach (AttributeMapping xMapping in _ZZQLite.AttributeMappings)
                {
                    // Values are read by position, so the query's column order must match the
                    // order of AttributeMappings.
                    object ovalue = qr[i];
                    w[xMapping.Name] = ovalue;

                    // getDefault loads the column's metadata, setting PK_COLUMN_BIT for this table
                    // and column, and this decides whether the value joins the row's key string.
                    oColumn.getDefault(xMapping.TableName, xMapping.ColumnName);
                    if (oColumn.PK_COLUMN_BIT)
                    {
                        if (pkData != "")
                        {
                            pkData += "|";
                        }
                        // Each key column becomes Base64Encoder of "COLUMN=value", joined with
                        // "|". For example, two key columns ASSM_NO=A1 and ITEM_NO=B2 give the
                        // encoding of "ASSM_NO=A1", then "|", then the encoding of "ITEM_NO=B2".
                        pkData += ZZGeneral.Base64Encoder(xMapping.ColumnName + "=" + ovalue);
                    }

                    i++;
                }
                // The combined key is stored on the row before Update commits it to the grid, so
                // it travels with the row's values.
                w.PK_DATA = pkData;
                w.Update();

                qr.MoveNext();
            }

            qr.Close();
            // The finished grid is handed back on the entity. Rows are returned in the order the
            // query produced them.
            _Entity.Wxf = w;

            return _Entity;
        }

        /// <summary>
        /// Fetches one ALTITEM record for the navigation command in UDEF_CODE, copies it into the
        /// entity, and enriches its item numbers from PARTBLM. Only the first returned row is used,
        /// even when Top allows more.
        /// </summary>
        public UID02169AE Retrieves(XEventArgs objEventArgs, UID02169AE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02169A", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02169A", "NotAccessRight", ""));
                return _Entity;
            }

            List<UID02169AE> _Entitys = new List<UID02169AE>();

            CriteriaRetrieve objRetrieve = new CriteriaRetrieve(typeof(ALTITEMEntity));
            // The row limit comes from the event. Only index 0 of the result is read further down.
            objRetrieve.Top = objEventArgs.Top;

            objCondition = objRetrieve.NewCondition();

            // With the YES default, navigation runs in ascending ALT_ITEM order unless the user's
            // ZZOrderByAsc setting says otherwise.
            bool pAscending = _Setting.getBoolean("ZZOrderByAsc", "YES");

            switch (objEventArgs.UDEF_CODE)
            {
                case "FIRST":
                    objRetrieve.OrderBy("ALT_ITEM", pAscending);
                    break;

                // LAST reuses the first-row logic with the order reversed. For example, with
                // ascending keys A, B and C, the first row returned is C.
                case "LAST":
                    objRetrieve.OrderBy("ALT_ITEM", !pAscending);
                    break;

                case "NEXT":
                    // NEXT starts from P_DATA when it is filled and from the current ALT_ITEM
                    // otherwise. With ascending keys A, B and C and the current key B, the
                    // condition is greater than B in ascending order, which gives C.
                    if (_Entity.P_DATA == "")
                    {
                        if (pAscending) objCondition.GreaterThan("ALT_ITEM", _Entity.ALT_ITEM);
                        else objCondition.LessThan("ALT_ITEM", _Entity.ALT_ITEM);
                    }
                    else
                    {
                        if (pAscending) objCondition.GreaterThan("ALT_ITEM", _Entity.P_DATA);
                        else objCondition.LessThan("ALT_ITEM", _Entity.P_DATA);
                    }
                    objRetrieve.OrderBy("ALT_ITEM", pAscending);
                    break;

                // PREV asks for keys before the current one and reverses the order, so the nearest
                // predecessor comes first. With A, B and C and the current key B, it searches less
                // than B in descending order, which gives A.
                case "PREV":
                    if (pAscending) objCondition.LessThan("ALT_ITEM", _Entity.ALT_ITEM);
                    else objCondition.GreaterThan("ALT_ITEM", _Entity.ALT_ITEM);

                    objRetrieve.OrderBy("ALT_ITEM", !pAscending);
                    break;

                // CANCEL adds no filter and returns the first record in the configured order.
                case "CANCEL":
                    objRetrieve.OrderBy("ALT_ITEM", pAscending);
                    break;

                // LOOKUP reads the target columns (separated by ';') and the search text from the
                // event data, and traces both before building the condition.
                case "LOOKUP":
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);

                    String _LookupColumnName = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    String _LookupData = objEventArgs.Data["LOOKUP_DATA"];

                    _LookupColumnName = _LookupColumnName + ";";
                    String[] _ColumnNames = _LookupColumnName.Split(';');
                    // For each column name an Expression is added with the same lookup data.
                    for (int i = 0; i < _ColumnNames.Length; i++)
                    {
                        String _ColumnName = _ColumnNames[i];

                        // When the event carries more than one data entry, each expression is
                        // placed in its own child condition from objCondition.NewCondition;
                        // otherwise it is added to objCondition directly.
                        if (objEventArgs.Data.Count > 1)
                        {
                            Condition _Condition = objCondition.NewCondition();
                            _Condition.Expression(_ColumnName, _LookupData);
                        }
                        else 
                        {
                            objCondition.Expression(_ColumnName, _LookupData);
                        }
                    }

                    objRetrieve.OrderBy("ALT_ITEM", pAscending);
                    break;

                // ACTIVETAB reloads the record whose ALT_ITEM matches the entity, or the first
                // record in order when ALT_ITEM is empty.
                case "ACTIVETAB":
                    if (_Entity.ALT_ITEM != "")
                    {
                        objCondition.Equals("ALT_ITEM", _Entity.ALT_ITEM);
                    }
                    objRetrieve.OrderBy("ALT_ITEM", pAscending);
                    break;
               
                // Any other command filters on whichever of the three key fields are filled, so a
                // fully keyed entity finds exactly its own record.
                default:
                    
                    if (_Entity.ASSM_NO != "")
                    {
                        objCondition.Equals("ASSM_NO", _Entity.ASSM_NO);
                    }
                    if (_Entity.ITEM_NO != "")
                    {
                        objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                    }
                    if (_Entity.ALT_ITEM != "")
                    {
                        objCondition.Equals("ALT_ITEM", _Entity.ALT_ITEM);
                    }
                    objRetrieve.OrderBy("ALT_ITEM", pAscending);
                    break;
            }

            // TABLE_NAME is reset to ALTITEM because earlier calls may have left PARTBLM there,
            // and the filter must restrict the ALTITEM query.
            _DataPermission.TABLE_NAME = "ALTITEM";
            _DataPermission.AccessCondition(objCondition);

            // The assembly and item numbers, when set, are added to every command's condition, so
            // navigation stays within one assembly and item pair.
            if (!Util.IsNullOrEmpty(_Entity.ASSM_NO))
            {
                objCondition.Equals("ASSM_NO", _Entity.ASSM_NO);
            }
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
            }

            List<ALTITEMEntity> _ReturnEntitys =Trans.RetrieveEntitys<ALTITEMEntity>(objRetrieve);
            ZZTrace.Debug(ZFILE_NAME,"...123456...["+ _ReturnEntitys.Count);

            // An empty result is reported per command: NEXT gives DataEOF, PREV gives DataBOF,
            // FIRST and LAST give DataBlank, and LOOKUP and ACTIVETAB give no error.
            if (_ReturnEntitys.Count == 0)
            {
                if (objEventArgs.UDEF_CODE == "NEXT")
                {
                    _Entity.Exceptions.Add(new LogisticException("ALT_ITEM", "DataEOF", "DataEOF"));
                    return _Entity;
                }
                else if (_ReturnEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
                {
                    _Entity.Exceptions.Add(new LogisticException("ALT_ITEM", "DataBOF", "DataBOF"));
                    return _Entity;
                }
                else if (_ReturnEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
                {
                    _Entity.Exceptions.Add(new LogisticException("ALT_ITEM", "DataBlank", "DataBlank"));
                    return _Entity;
                }
                else if (_ReturnEntitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
                {
                    //  Line 이 없을 경우 에러 처리  필요 없음
                }
                else if (_ReturnEntitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
                {
                    //  Line 이 없을 경우 에러 처리  필요 없음
                }
                else
                {
                    // For CANCEL with no rows, the entity is marked Verified without reloading any
                    // fields. Other unlisted commands return the entity unchanged and without an
                    // exception.
                    if (objEventArgs.UDEF_CODE == "CANCEL")
                    {
                        _Entity.DATA_STATUS_CODE = "Verified";
                    }
                }
            }
            else
            {
                // The first row is the one the ordering above selected, for example the successor
                // for NEXT or the predecessor for PREV.
                ALTITEMEntity _ReturnEntity = _ReturnEntitys[0];

                ZZTrace.IXLELIN_DEBUG_LOG = true;

                _Entity.ASSM_NO = _ReturnEntity.ASSM_NO;
                _Entity.ITEM_NO = _ReturnEntity.ITEM_NO;
                _Entity.ALT_ITEM = _ReturnEntity.ALT_ITEM;
                _Entity.XCHG_QTY = _ReturnEntity.XCHG_QTY;
                _Entity.PRI_CODE = _ReturnEntity.PRI_CODE;
                _Entity.ALT_REFX = _ReturnEntity.ALT_REFX;
                _Entity.ALT_LOCX = _ReturnEntity.ALT_LOCX;
                _Entity.ALT_RMKS = _ReturnEntity.ALT_RMKS;

                // Audit dates are formatted for display by the converter, while the user ids are
                // copied as stored.
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(_ReturnEntity.ZADD_DATE);
                _Entity.UZADD_USER = _ReturnEntity.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(_ReturnEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = _ReturnEntity.ZCHG_USER;

                // All six security codes are passed back so the screen shows the values recorded
                // on the row.
                _Entity.USECURITY_CODE1 = _ReturnEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = _ReturnEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = _ReturnEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = _ReturnEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = _ReturnEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = _ReturnEntity.ZSECURITY_CODE6;
               
                    // Verified
                    ZZTrace.Debug(ZFILE_NAME, "_Entity.ASSM_NO=" + _Entity.ASSM_NO);
                    // The enrichment reuses the shared objCondition field. This is only safe
                    // because the ALTITEM query above has already run.
                    if (!Util.IsNullOrEmpty(_Entity.ASSM_NO))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("ITEM_NO", _Entity.ASSM_NO);

                        _DataPermission.TABLE_NAME = "PARTBLM";
                        _DataPermission.AccessCondition(objCondition);

                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            PARTBLMEntity _PartBlmEntity = (PARTBLMEntity)objEntityContainer[0];
                            if (_PartBlmEntity.Verified)
                            {
                                _Entity.ASSM_NO = _PartBlmEntity.ITEM_NO;
                                _Entity.ASSM_NAME01 = _PartBlmEntity.ITEM_NAME01;
                                _Entity.ASSM_NAME02 = _PartBlmEntity.ITEM_NAME02;
                                _Entity.ASSM_UOM = _PartBlmEntity.UOM_CODE;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }
                    ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
                    if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

                        _DataPermission.TABLE_NAME = "PARTBLM";
                        _DataPermission.AccessCondition(objCondition);

                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            PARTBLMEntity _PartBlmEntity = (PARTBLMEntity)objEntityContainer[0];
                            if (_PartBlmEntity.Verified)
                            {
                                _Entity.ITEM_NO = _PartBlmEntity.ITEM_NO;
                                _Entity.ITEM_NAME01 = _PartBlmEntity.ITEM_NAME01;
                                _Entity.ITEM_NAME02 = _PartBlmEntity.ITEM_NAME02;
                                _Entity.UOM_CODE = _PartBlmEntity.UOM_CODE;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }
                    ZZTrace.Debug(ZFILE_NAME, "_Entity.ALT_ITEM=" + _Entity.ALT_ITEM);
                    if (!Util.IsNullOrEmpty(_Entity.ALT_ITEM))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("ITEM_NO", _Entity.ALT_ITEM);

                        _DataPermission.TABLE_NAME = "PARTBLM";
                        _DataPermission.AccessCondition(objCondition);

                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            PARTBLMEntity _PartBlmEntity = (PARTBLMEntity)objEntityContainer[0];
                            if (_PartBlmEntity.Verified)
                            {
                                _Entity.ALT_ITEM = _PartBlmEntity.ITEM_NO;
                                _Entity.ALT_NAME01 = _PartBlmEntity.ITEM_NAME01;
                                _Entity.ALT_NAME02 = _PartBlmEntity.ITEM_NAME02;
                                _Entity.ALT_UOM = _PartBlmEntity.UOM_CODE;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }
               
                // Verified is set only on the path where a row was found and copied.
                _Entity.DATA_STATUS_CODE = "Verified";
            }
            return _Entity;
        }

		// Check Adding Right....
        public UID02169AE AddNew(UID02169AE _Entity)
        {
            // Without ADDNEW right, the method returns before Verify runs, so nothing is trimmed
            // or looked up.
            if (!_DocsPermission.AccessRight("UID02169A", ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02169A", "NotAddnewRight", ""));
                return _Entity;
            }

            // The activity code is set before Verify, so it is already on the entity when Verify
            // runs.
            _Entity.ATVT_CODE = "ADDNEW";
            
            // Verify trims the keys and replaces them with their stored PARTBLM form. Any
            // collected exception stops the insert here, while a self-alternate entry throws out
            // of AddNew.
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            ALTITEMEntity _ALTITEMEntity = new ALTITEMEntity();

            ZZHDKeyLib _ZZHDKeyLib = new ZZHDKeyLib();
            _ZZHDKeyLib.Trans = Trans;

            _ALTITEMEntity.ASSM_NO = _Entity.ASSM_NO;
            _ALTITEMEntity.ITEM_NO = _Entity.ITEM_NO;
            _ALTITEMEntity.ALT_ITEM = _Entity.ALT_ITEM;
            // The new entity is filled by its three key fields. Its Verified flag then tells
            // whether a record with that exact key already exists.
            Trans.RetrieveEntity(_ALTITEMEntity);

            // A duplicate key is reported against ALT_ITEM with DataExist and nothing is written.
            if (_ALTITEMEntity.Verified)
            {
                _Entity.Exceptions.Add(new LogisticException("ALT_ITEM", "DataExist", _Entity.ALT_ITEM));
                return _Entity;
            }

            // The creation audit fields are stamped with the current local time and the logged-on
            // user.
            _ALTITEMEntity.ZADD_DATE = DateTime.Now;
            _ALTITEMEntity.ZADD_USER = ZZLOGON_ID;

            // Rights are recomputed for ALTITEM because Verify left TABLE_NAME on PARTBLM. The
            // ACCESS_AUTH values read next are then taken after the table name is back on ALTITEM.
            _DataPermission.TABLE_NAME = "ALTITEM";
            _DataPermission.DataAccessRight();

            // The new record is stamped with the user's six security codes and security right, as
            // computed for ALTITEM.
            _ALTITEMEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            _ALTITEMEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            _ALTITEMEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            _ALTITEMEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            _ALTITEMEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            _ALTITEMEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            _ALTITEMEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");

            // Audit and security values are echoed into the entity so the screen can show them
            // without a reload.
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(_ALTITEMEntity.ZADD_DATE);
            _Entity.UZADD_USER = _ALTITEMEntity.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(_ALTITEMEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = _ALTITEMEntity.ZCHG_USER;

            _Entity.USECURITY_CODE1 = _ALTITEMEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = _ALTITEMEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = _ALTITEMEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = _ALTITEMEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = _ALTITEMEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = _ALTITEMEntity.ZSECURITY_CODE6;

            // The key fields are assigned again after the existence lookup, so the saved record
            // carries the verified key values and the entered data fields.
            _ALTITEMEntity.ASSM_NO = _Entity.ASSM_NO;
            _ALTITEMEntity.ITEM_NO = _Entity.ITEM_NO;
            _ALTITEMEntity.ALT_ITEM = _Entity.ALT_ITEM;
            _ALTITEMEntity.XCHG_QTY = _Entity.XCHG_QTY;
            _ALTITEMEntity.PRI_CODE = _Entity.PRI_CODE;
            _ALTITEMEntity.ALT_REFX = _Entity.ALT_REFX;
            _ALTITEMEntity.ALT_LOCX = _Entity.ALT_LOCX;
            _ALTITEMEntity.ALT_RMKS = _Entity.ALT_RMKS;

            // The insert is saved through the shared transaction before the display enrichment
            // below runs.
            Trans.SaveChanges(_ALTITEMEntity);

            // Verified
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ASSM_NO=" + _Entity.ASSM_NO);
            // After saving, the three item numbers are enriched from PARTBLM with names and units
            // of measure for display. This step does not add exceptions.
            if (!Util.IsNullOrEmpty(_Entity.ASSM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ASSM_NO);

                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity _PartBlmEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (_PartBlmEntity.Verified)
                    {
                        _Entity.ASSM_NO = _PartBlmEntity.ITEM_NO;
                        _Entity.ASSM_NAME01 = _PartBlmEntity.ITEM_NAME01;
                        _Entity.ASSM_NAME02 = _PartBlmEntity.ITEM_NAME02;
                        _Entity.ASSM_UOM = _PartBlmEntity.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity _PartBlmEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (_PartBlmEntity.Verified)
                    {
                        _Entity.ITEM_NO = _PartBlmEntity.ITEM_NO;
                        _Entity.ITEM_NAME01 = _PartBlmEntity.ITEM_NAME01;
                        _Entity.ITEM_NAME02 = _PartBlmEntity.ITEM_NAME02;
                        _Entity.UOM_CODE = _PartBlmEntity.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ALT_ITEM=" + _Entity.ALT_ITEM);
            if (!Util.IsNullOrEmpty(_Entity.ALT_ITEM))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ALT_ITEM);

                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity _PartBlmEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (_PartBlmEntity.Verified)
                    {
                        _Entity.ALT_ITEM = _PartBlmEntity.ITEM_NO;
                        _Entity.ALT_NAME01 = _PartBlmEntity.ITEM_NAME01;
                        _Entity.ALT_NAME02 = _PartBlmEntity.ITEM_NAME02;
                        _Entity.ALT_UOM = _PartBlmEntity.UOM_CODE;

                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            
            // Verified is set only after a successful save; every earlier return leaves it
            // unchanged.
            _Entity.DATA_STATUS_CODE = "Verified";
            return _Entity;
        }

		// Check Update Right....
        public UID02169AE Update(UID02169AE _Entity)
        {
            // Without UPDATE right, the method returns at once with NotUpdateRight.
            if (!_DocsPermission.AccessRight("UID02169A", ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02169A", "NotUpdateRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "UPDATE";
            // Empty key fields are recorded here with an exact comparison to "", and Verify then
            // applies its own trimmed checks.
            if (_Entity.ASSM_NO == "")
            {
                _Entity.Exceptions.Add(new LogisticException("ASSM_NO", "DataMiss", ""));
            }
            if (_Entity.ITEM_NO == "")
            {
                _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataMiss", ""));
            }
            if (_Entity.ALT_ITEM == "")
            {
                _Entity.Exceptions.Add(new LogisticException("ALT_ITEM", "DataMiss", ""));
            }

            // Verify trims and replaces the keys with their stored form, so the lookup below uses
            // those values. Any exception so far stops the update.
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            // The existing record is located by all three key fields. Because the keys are also
            // the search criteria, writing them back further down leaves the key unchanged.
            objRetrieveEntity = new CriteriaRetrieve(typeof(ALTITEMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("ASSM_NO", _Entity.ASSM_NO);
            objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
            objCondition.Equals("ALT_ITEM", _Entity.ALT_ITEM);

            _DataPermission.TABLE_NAME = "ALTITEM";
            // UpdateCondition adds the filter for rows this user may change, so a record the user
            // can only read comes back as not found.
            _DataPermission.UpdateCondition(objCondition);

            EntityObject _Eob = Trans.RetrieveEntity(objRetrieveEntity);
            // A null result and an unverified result are both reported as DataNotFd on ALT_ITEM.
            if (_Eob != null)
            {
                ALTITEMEntity _ALTITEMEntity = (ALTITEMEntity)_Eob;
                if (_ALTITEMEntity.Verified)
                {
                    // The change audit fields are stamped with the current local time and the
                    // logged-on user. The creation fields keep their stored values.
                    _ALTITEMEntity.ZCHG_DATE = DateTime.Now;
                    _ALTITEMEntity.ZCHG_USER = ZZLOGON_ID;

                    _ALTITEMEntity.ASSM_NO = _Entity.ASSM_NO;
                    _ALTITEMEntity.ITEM_NO = _Entity.ITEM_NO;
                    _ALTITEMEntity.ALT_ITEM = _Entity.ALT_ITEM;
                    _ALTITEMEntity.XCHG_QTY = _Entity.XCHG_QTY;
                    _ALTITEMEntity.PRI_CODE = _Entity.PRI_CODE;
                    _ALTITEMEntity.ALT_REFX = _Entity.ALT_REFX;
                    _ALTITEMEntity.ALT_LOCX = _Entity.ALT_LOCX;
                    _ALTITEMEntity.ALT_RMKS = _Entity.ALT_RMKS;

                    // The changes are saved before the enrichment and before the audit values are
                    // echoed to the entity.
                    Trans.SaveChanges(_ALTITEMEntity);

                    // Verified
                    ZZTrace.Debug(ZFILE_NAME, "_Entity.ASSM_NO=" + _Entity.ASSM_NO);
                    if (!Util.IsNullOrEmpty(_Entity.ASSM_NO))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("ITEM_NO", _Entity.ASSM_NO);

                        _DataPermission.TABLE_NAME = "PARTBLM";
                        _DataPermission.AccessCondition(objCondition);

                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            PARTBLMEntity _PartBlmEntity = (PARTBLMEntity)objEntityContainer[0];
                            if (_PartBlmEntity.Verified)
                            {
                                _Entity.ASSM_NO = _PartBlmEntity.ITEM_NO;
                                _Entity.ASSM_NAME01 = _PartBlmEntity.ITEM_NAME01;
                                _Entity.ASSM_NAME02 = _PartBlmEntity.ITEM_NAME02;
                                _Entity.ASSM_UOM = _PartBlmEntity.UOM_CODE;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }
                    ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
                    if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

                        _DataPermission.TABLE_NAME = "PARTBLM";
                        _DataPermission.AccessCondition(objCondition);

                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            PARTBLMEntity _PartBlmEntity = (PARTBLMEntity)objEntityContainer[0];
                            if (_PartBlmEntity.Verified)
                            {
                                _Entity.ITEM_NO = _PartBlmEntity.ITEM_NO;
                                _Entity.ITEM_NAME01 = _PartBlmEntity.ITEM_NAME01;
                                _Entity.ITEM_NAME02 = _PartBlmEntity.ITEM_NAME02;
                                _Entity.UOM_CODE = _PartBlmEntity.UOM_CODE;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }
                    ZZTrace.Debug(ZFILE_NAME, "_Entity.ALT_ITEM=" + _Entity.ALT_ITEM);
                    if (!Util.IsNullOrEmpty(_Entity.ALT_ITEM))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("ITEM_NO", _Entity.ALT_ITEM);

                        _DataPermission.TABLE_NAME = "PARTBLM";
                        _DataPermission.AccessCondition(objCondition);

                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            PARTBLMEntity _PartBlmEntity = (PARTBLMEntity)objEntityContainer[0];
                            if (_PartBlmEntity.Verified)
                            {
                                _Entity.ALT_ITEM = _PartBlmEntity.ITEM_NO;
                                _Entity.ALT_NAME01 = _PartBlmEntity.ITEM_NAME01;
                                _Entity.ALT_NAME02 = _PartBlmEntity.ITEM_NAME02;
                                _Entity.ALT_UOM = _PartBlmEntity.UOM_CODE;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }

                    // The audit values are read from the saved entity, so the screen shows both
                    // the original creation stamp and the new change stamp.
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(_ALTITEMEntity.ZADD_DATE);
                    _Entity.UZADD_USER = _ALTITEMEntity.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(_ALTITEMEntity.ZCHG_DATE);
                    _Entity.UZCHG_USER = _ALTITEMEntity.ZCHG_USER;

                    _Entity.USECURITY_CODE1 = _ALTITEMEntity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = _ALTITEMEntity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = _ALTITEMEntity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = _ALTITEMEntity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = _ALTITEMEntity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = _ALTITEMEntity.ZSECURITY_CODE6;

                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("ALT_ITEM", "DataNotFd", ""));
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("ALT_ITEM", "DataNotFd", ""));
            }

            return _Entity;
        }

		// Check Deleting Right....
        public UID02169AE Delete(UID02169AE _Entity)
        {
            // Without DELETE right, the method returns at once with NotDeleteRight.
            if (!_DocsPermission.AccessRight("UID02169A", ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02169A", "NotDeleteRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "DELETE";
            // Only the first empty key field is reported before the method returns. Unlike Update,
            // the keys are neither trimmed nor verified here, so they must match the stored values
            // exactly.
            if (_Entity.ASSM_NO == "")
            {
                _Entity.Exceptions.Add(new LogisticException("ASSM_NO", "DataMiss", ""));
                return _Entity;
            }
            else if (_Entity.ITEM_NO == "")
            {
                _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataMiss", ""));
                return _Entity;
            }
            else if (_Entity.ALT_ITEM == "")
            {
                _Entity.Exceptions.Add(new LogisticException("ALT_ITEM", "DataMiss", ""));
                return _Entity;
            }

            // The record to remove is found by the full three-part key, so at most the one
            // matching record is deleted.
            objRetrieveEntity = new CriteriaRetrieve(typeof(ALTITEMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("ASSM_NO", _Entity.ASSM_NO);
            objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
            objCondition.Equals("ALT_ITEM", _Entity.ALT_ITEM);

            _DataPermission.TABLE_NAME = "ALTITEM";
            // DeleteCondition adds the filter for rows this user may delete, so other rows come
            // back as not found.
            _DataPermission.DeleteCondition(objCondition);

            EntityObject oEntity = Trans.RetrieveEntity(objRetrieveEntity);
            if (oEntity != null)
            {
                // Only a verified record is handed to DeleteEntity. An unverified one returns
                // DataNotFd without deleting.
                if (oEntity.Verified)
                {
                    Trans.DeleteEntity(oEntity);
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("ALT_ITEM", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else
            {
                // On this path and after a successful delete, the method returns the entity with
                // no status change.
                _Entity.Exceptions.Add(new LogisticException("ALT_ITEM", "DataNotFd", ""));
            }

            return _Entity;
        }

        /// <summary>
        /// Custom action hook for the screen; it currently returns the entity unchanged whatever
        /// the event holds.
        /// </summary>
        public UID02169AE UserDefine(XEventArgs cMethod, UID02169AE _Entity)
        {
            return _Entity;
        }
    }
}
