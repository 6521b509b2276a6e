/*
 * Handles one web panel for alternate-item records, each keyed by ASSM_NO, ITEM_NO and ALT_ITEM,
 * by passing the user's events to the _UID02169AM model and putting what it returns into the
 * _UID02169AV object. OnInit must run first: it loads _UID02169AV from the HTTP request and copies
 * the database name, event args and logon id out of it. Process then opens one writable
 * StreamContext, shares it with the model, and runs base.Process between setup and cleanup. The
 * retrieve, default, save, add and delete handlers keep a returned entity only when it passes its
 * check, and all but retrieve commit. Render writes _UID02169AV out.
 */
using System;
using System.Collections.Generic;
using Ixlelin.Framework;
using Ixlelin.Framework.Xml;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business.Interface;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Dot.StreamObject;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// คู่สินค้าทดแทน
	/// </summary>
	public class UID02169AUI : BaseAction
	{
		/// <summary>
		/// Passed as the source tag to every ZZTrace call in this class.
		/// </summary>
		private const string ZFILE_NAME = "UID02169AC";
		private const string IXLELIN_EDITION = "MIN";
		
		/// <summary>
		/// One instance is shared by all calls. OnRetrieve sets UDEF_CODE and the lookup Data
		/// entries, and OnUserDef sets UDEF_CODE, Events, STATUS_CODE and Sender before handing it
		/// to the model.
		/// </summary>
		private XEventArgs _XEventArgs = new XEventArgs();
	
		/// <summary>
		/// Gets the transaction and ZZLiveBlock in Process and ZZLOGON_ID in OnInit. Each handler
		/// calls it and gets back an entity whose Exceptions list decides whether the result is
		/// kept.
		/// </summary>
		private UID02169AM _UID02169AM = new UID02169AM();
		private WebLookup objWebLookup = new WebLookup();
		private WebOption objWebOption = new WebOption();
		private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
		private ZZCaptions _Captions = new ZZCaptions();

		/// <summary>
		/// Holds the current Entity, the ZZPanels state store, the lookup inputs and the Exceptions
		/// list. OnInit fills it from the request and Render writes it out.
		/// </summary>
		private UID02169AV _UID02169AV = new UID02169AV();		
		public UID02169AUI()
		{
		}
		//Retrieve Data.
		public override void OnRetrieve(string cDefined_Code)
		{
			// Set before the branches so the model's Retrieves can see which mode was requested.
			_XEventArgs.UDEF_CODE = cDefined_Code;
			UID02169AE objEntity = _UID02169AV.Entity;
			string lookupColumns = ""; Spliter oSpliter;
			// LOOKUP mode builds the search for the model. It also saves the search text and
			// column in ZZPanels under "UID02169A" so a later ACTIVETAB call can restore them.
			if (cDefined_Code == "LOOKUP")
			{
				if (_UID02169AV.ZZWebOption != "")
				{
					// A specific column from ZZWebOption is used as it is. The marker
					// ZZLOOKUP_ANY_COLUMN is replaced by a list of seven ALTITEM columns to search
					// across.
					if (_UID02169AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
					{
						_XEventArgs.Data["LOOKUP_DATA"] = _UID02169AV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02169AV.ZZWebOption;
						_UID02169AV.ZZPanels["UID02169A", "lookup"] = _UID02169AV.ZZLookup;
						_UID02169AV.ZZPanels["UID02169A", "column"] = _UID02169AV.ZZWebOption;
					} else {
					    // Each name is prefixed with ';', so the result starts with a separator:
					    // ";ALTITEM.ASSM_NO;ALTITEM.ITEM_NO;...;ALTITEM.ALT_RMKS".
					    lookupColumns = "";
						lookupColumns+= ";ALTITEM.ASSM_NO";
						lookupColumns+= ";ALTITEM.ITEM_NO";
						lookupColumns+= ";ALTITEM.ALT_ITEM";
						lookupColumns+= ";ALTITEM.PRI_CODE";
						lookupColumns+= ";ALTITEM.ALT_REFX";
						lookupColumns+= ";ALTITEM.ALT_LOCX";
						lookupColumns+= ";ALTITEM.ALT_RMKS";
						
						_XEventArgs.Data["LOOKUP_DATA"] = _UID02169AV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = lookupColumns;
						_UID02169AV.ZZPanels["UID02169A", "lookup"] = _UID02169AV.ZZLookup;
						// The marker is stored, not the expanded list. ACTIVETAB therefore puts
						// ZZLOOKUP_ANY_COLUMN back into ZZWebOption, and the list is rebuilt on
						// the next lookup.
						_UID02169AV.ZZPanels["UID02169A", "column"] = "ZZLOOKUP_ANY_COLUMN";
					}
				} else {
					// With no column chosen, the search uses ALT_ITEM, while the empty ZZWebOption
					// is what gets saved as the column.
					_XEventArgs.Data["LOOKUP_DATA"] = _UID02169AV.ZZLookup;
					_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "ALT_ITEM";
					_UID02169AV.ZZPanels["UID02169A", "lookup"] = _UID02169AV.ZZLookup;
					_UID02169AV.ZZPanels["UID02169A", "column"] = _UID02169AV.ZZWebOption;
				}
			}else if (cDefined_Code == "PICKUP") {
				// PICKUP mode decodes ZZEventOpts, which has the same layout PK_DATA builds:
				// Base64-encoded NAME=value pieces joined by '|'. The Spliter splits on '|' and
				// '=' to fill the three key fields.
				oSpliter = new Spliter(_UID02169AV.ZZEventOpts);
				oSpliter.Separator = '|';
				oSpliter.Separatorb = '=';
				oSpliter.DecodeBase64 = true;
				oSpliter.Split();				
				objEntity.ASSM_NO = oSpliter["ASSM_NO"];				
				objEntity.ITEM_NO = oSpliter["ITEM_NO"];				
				objEntity.ALT_ITEM = oSpliter["ALT_ITEM"];				
			} else if (cDefined_Code == "ACTIVETAB") {
				// ACTIVETAB mode restores the lookup text, column, stage and view status saved
				// under the "UID02169A" panel key.
				_UID02169AV.ZZLookup = _UID02169AV.ZZPanels["UID02169A", "lookup"];
				_UID02169AV.ZZWebOption = _UID02169AV.ZZPanels["UID02169A", "column"];
				_UID02169AV.ZZEventStage = _UID02169AV.ZZPanels["UID02169A", "stage"];
				oWebWxfPanel.VIEW_STATUS = _UID02169AV.ZZPanels.getVContexts("UID02169A", "view_status");
				objEntity.ASSM_NO = _UID02169AV.ZZPanels["UID02161A", "XASSM_NO"];
				objEntity.ITEM_NO = _UID02169AV.ZZPanels["UID02161A", "XITEM_NO"];
			}
			// In every mode the assembly and item come from the "UID02161A" panel's XASSM_NO and
			// XITEM_NO, so the retrieve is scoped to that panel. In PICKUP this overrides the two
			// decoded values, and only ALT_ITEM from the pick remains.
			objEntity.ASSM_NO = _UID02169AV.ZZPanels["UID02161A", "XASSM_NO"];
			objEntity.ITEM_NO = _UID02169AV.ZZPanels["UID02161A", "XITEM_NO"];
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");


			// An entity's DATA_STATUS_CODE defaults to "Unproven", and the view takes the returned
			// entity only when the status is "Verified".
			UID02169AE nEntity = _UID02169AM.Retrieves(_XEventArgs, objEntity);

			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + nEntity.DATA_STATUS_CODE);
			foreach (LogisticException entException in nEntity.Exceptions)
			{
			ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + entException.Name + " - " + entException.Logistic + " - " + entException.Refx);
			}
			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + nEntity.Exceptions.Count);
			ZZTrace.Debug(ZFILE_NAME, nEntity.ASSM_NO);
			ZZTrace.Debug(ZFILE_NAME, nEntity.ITEM_NO);
			ZZTrace.Debug(ZFILE_NAME, nEntity.ALT_ITEM);

			// Both branches do the same thing: a "Verified" result replaces the view's entity and
			// copies the event status and stage into the view fields. Otherwise the previous
			// entity stays shown.
			if (cDefined_Code == "LOOKUP") {
				if (nEntity.DATA_STATUS_CODE == "Verified") {
					_UID02169AV.Entity = nEntity;
					_UID02169AV.ZZVIEW_STATUS_CODE = _UID02169AV.ZZEventStatus;
					_UID02169AV.ZZVIEW_STAGEU_CODE = _UID02169AV.ZZEventStage;
				}
			} else {
				if (nEntity.DATA_STATUS_CODE == "Verified") {
					_UID02169AV.Entity = nEntity;
					_UID02169AV.ZZVIEW_STATUS_CODE = _UID02169AV.ZZEventStatus;
					_UID02169AV.ZZVIEW_STAGEU_CODE = _UID02169AV.ZZEventStage;
				}
			}
			// Exceptions reach the view whatever the status, so errors show even when the entity
			// is not replaced.
			_UID02169AV.Exceptions = nEntity.Exceptions;
		}

		//Default Infomation.
		public override void OnDefault()
		{
			// Asks the model for defaults based on the current entity. With no exceptions it
			// commits the context opened in Process and shows the result.
			UID02169AE nEntity = _UID02169AM.Default(_UID02169AV.Entity);
			if (nEntity.Exceptions.Count == 0)
			{
				Trans.Commit();
				_UID02169AV.Entity = nEntity;
				_UID02169AV.ZZVIEW_STATUS_CODE = _UID02169AV.ZZEventStatus;
				_UID02169AV.ZZVIEW_STAGEU_CODE = _UID02169AV.ZZEventStage;
			}
			_UID02169AV.Exceptions = nEntity.Exceptions;
		}
		//Save Information.
		public override void OnUpdate()
		{
			// Saves through the model. If any exception comes back, nothing is committed here and
			// the view keeps the entity the user edited.
			UID02169AE nEntity = _UID02169AM.Update(_UID02169AV.Entity);

			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + nEntity.DATA_STATUS_CODE);
			foreach (LogisticException entException in nEntity.Exceptions)
			{
			ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + entException.Name + " - " + entException.Logistic + " - " + entException.Refx);
			}
			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + nEntity.Exceptions.Count);

			if (nEntity.Exceptions.Count == 0)
			{
				Trans.Commit();
				_UID02169AV.Entity = nEntity;
				_UID02169AV.ZZVIEW_STATUS_CODE = _UID02169AV.ZZEventStatus;
				_UID02169AV.ZZVIEW_STAGEU_CODE = _UID02169AV.ZZEventStage;
			}
			_UID02169AV.Exceptions = nEntity.Exceptions;
		}
		//New Data.
		public override void OnAddNew()
		{
			// Same flow as OnUpdate, but goes through the model's AddNew.
			UID02169AE nEntity = _UID02169AM.AddNew(_UID02169AV.Entity);

			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + nEntity.DATA_STATUS_CODE);
			foreach (LogisticException entException in nEntity.Exceptions)
			{
			ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + entException.Name + " - " + entException.Logistic + " - " + entException.Refx);
			}
			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + nEntity.Exceptions.Count);

			if (nEntity.Exceptions.Count == 0) {
				Trans.Commit();
				_UID02169AV.Entity = nEntity;
				_UID02169AV.ZZVIEW_STATUS_CODE = _UID02169AV.ZZEventStatus;
				_UID02169AV.ZZVIEW_STAGEU_CODE = _UID02169AV.ZZEventStage;
			}
			_UID02169AV.Exceptions = nEntity.Exceptions;
		}
		//Delete Data.
		public override void OnDelete()
		{
			UID02169AE nEntity = _UID02169AM.Delete(_UID02169AV.Entity);
			if (nEntity.Exceptions.Count == 0)
			{
				Trans.Commit();
				// Reloads after a committed delete. "NEXT" matches none of the mode branches, so
				// the retrieve uses only the UID02161A keys. Any retrieve exceptions are then
				// replaced by the delete's empty list below.
				OnRetrieve("NEXT");
				_UID02169AV.ZZVIEW_STATUS_CODE = _UID02169AV.ZZEventStatus;
				_UID02169AV.ZZVIEW_STAGEU_CODE = _UID02169AV.ZZEventStage;
			}
			_UID02169AV.Exceptions = nEntity.Exceptions;
		}
		//Behaviour Define By UData.
		public override void OnUserDef(string cAction_Code, string cDefined_Code)
		{
			// Packs the action code, defined code, current view status and sender "UID02169A" into
			// the shared event args. Unlike the other handlers that change data, this one never
			// commits.
			_XEventArgs.UDEF_CODE = cDefined_Code;
			_XEventArgs.Events = cAction_Code;
			_XEventArgs.STATUS_CODE = _UID02169AV.ZZVIEW_STATUS_CODE;
			_XEventArgs.Sender = "UID02169A";
			UID02169AE nEntity = _UID02169AM.UserDefine(_XEventArgs, _UID02169AV.Entity);
			if (nEntity.Exceptions.Count == 0)
			{
				_UID02169AV.Entity = nEntity;
				_UID02169AV.ZZVIEW_STATUS_CODE = _UID02169AV.ZZEventStatus;
				_UID02169AV.ZZVIEW_STAGEU_CODE = _UID02169AV.ZZEventStage;
				ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
			}
			_UID02169AV.Exceptions = nEntity.Exceptions;
		}
		//Main Processing.
		public override void Process()
		{

			try
			{
				// Opens the one context used for the whole request, on the DbName copied in
				// OnInit, so OnInit must run before Process.
				Trans = new StreamContext(DbName);
				Trans.Writeable = true;
				
				// The model must get the context and ZZLiveBlock before Initialize and before any
				// handler runs through base.Process.
				_UID02169AM.Trans = Trans;
				_UID02169AM.ZZLiveBlock = _UID02169AV.ZZLiveBlock;
				
				_UID02169AM.Initialize();
				
				base.Process();
				ZZTrace.Debug(ZFILE_NAME, "Process");
			}
			catch (LogisticException logException)
			{
				_UID02169AV.Exceptions.Add(logException);
				ZZTrace.Error(ZFILE_NAME,logException);
				// The rollback has its own try so that a failing rollback does not replace the
				// error already recorded, and the finally block still runs.
				try { Trans.RollBack(); } catch(Exception e) { ZZTrace.Error(ZFILE_NAME,e); }
			}
			catch (Exception ex)
			{
				_UID02169AV.Exceptions.Add(new LogisticException("UID02169A", ex.Message, ""));
				ZZTrace.Error(ZFILE_NAME,ex);
				try { Trans.RollBack(); } catch { }
			}
			finally
			{
				// Runs on every path, so the context lasts for a single Process call.
				Trans.Close();
				ZZTrace.Debug(ZFILE_NAME, "Finally");
			}
		}
		public override void OnInit(System.Web.HttpContext objHttpContext)
		{
			// Must come first, because the lines below read DbName, ZZEventArgs,
			// ZZVIEW_STATUS_CODE and ZZLOGON_ID from the view it loads.
			_UID02169AV.OnInit(objHttpContext);

			//Set	Attribute.	Property.
			DbName = _UID02169AV.DbName;
			ZZEventArgs = _UID02169AV.ZZEventArgs;
			ZZVIEW_STATUS_CODE = _UID02169AV.ZZVIEW_STATUS_CODE;
			_UID02169AM.ZZLOGON_ID = _UID02169AV.ZZLOGON_ID;
			_UID02169AV.setValue();
		}
		public override void Render(System.Web.UI.HtmlTextWriter objTextWriter)
		{
			// getValue runs before Render, in the opposite order to OnInit, which loads the view
			// and then calls setValue.
			_UID02169AV.getValue();
			_UID02169AV.Render(objTextWriter);
		}
	}
	/// <summary>
	/// คู่สินค้าทดแทน
	/// </summary>
	public class UID02169AE  : EntityObject 
	{
		/// <summary>
		/// Each property's AttributeMapping names its table and column. The three key fields
		/// ASSM_NO, ITEM_NO and ALT_ITEM are the ones PK_DATA encodes, and string fields start
		/// empty rather than null.
		/// </summary>
		private string _ASSM_NO = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ASSM_NO")] 
		public string ASSM_NO { get { return _ASSM_NO; } set { _ASSM_NO = value; } }		
		private string _ASSM_NAME01 = ""; [AttributeMapping(TableName = "VARIABLE", ColumnName = "ASSM_NAME01")] 
		public string ASSM_NAME01 { get { return _ASSM_NAME01; } set { _ASSM_NAME01 = value; } }		
		private string _ASSM_UOM = ""; [AttributeMapping(TableName = "VARIABLE", ColumnName = "ASSM_UOM")] 
		public string ASSM_UOM { get { return _ASSM_UOM; } set { _ASSM_UOM = value; } }		
		private string _ASSM_NAME02 = ""; [AttributeMapping(TableName = "VARIABLE", ColumnName = "ASSM_NAME02")] 
		public string ASSM_NAME02 { get { return _ASSM_NAME02; } set { _ASSM_NAME02 = value; } }		
		private string _ITEM_NO = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ITEM_NO")] 
		public string ITEM_NO { get { return _ITEM_NO; } set { _ITEM_NO = value; } }		
		private string _ITEM_NAME01 = ""; [AttributeMapping(TableName = "VARIABLE", ColumnName = "ITEM_NAME01")] 
		public string ITEM_NAME01 { get { return _ITEM_NAME01; } set { _ITEM_NAME01 = value; } }		
		private string _UOM_CODE = ""; [AttributeMapping(TableName = "VARIABLE", ColumnName = "UOM_CODE")] 
		public string UOM_CODE { get { return _UOM_CODE; } set { _UOM_CODE = value; } }		
		private string _ITEM_NAME02 = ""; [AttributeMapping(TableName = "VARIABLE", ColumnName = "ITEM_NAME02")] 
		public string ITEM_NAME02 { get { return _ITEM_NAME02; } set { _ITEM_NAME02 = value; } }		
		private string _ALT_ITEM = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ALT_ITEM")] 
		public string ALT_ITEM { get { return _ALT_ITEM; } set { _ALT_ITEM = value; } }		
		private string _ALT_NAME01 = ""; [AttributeMapping(TableName = "VARIABLE", ColumnName = "ALT_NAME01")] 
		public string ALT_NAME01 { get { return _ALT_NAME01; } set { _ALT_NAME01 = value; } }		
		private string _ALT_UOM = ""; [AttributeMapping(TableName = "VARIABLE", ColumnName = "ALT_UOM")] 
		public string ALT_UOM { get { return _ALT_UOM; } set { _ALT_UOM = value; } }		
		private string _ALT_NAME02 = ""; [AttributeMapping(TableName = "VARIABLE", ColumnName = "ALT_NAME02")] 
		public string ALT_NAME02 { get { return _ALT_NAME02; } set { _ALT_NAME02 = value; } }		
		/// <summary>
		/// The only numeric mapped column; it defaults to 0.
		/// </summary>
		private decimal _XCHG_QTY = 0; [AttributeMapping(TableName = "ALTITEM", ColumnName = "XCHG_QTY")] 
		public decimal XCHG_QTY { get { return _XCHG_QTY; } set { _XCHG_QTY = value; } }		
		private string _PRI_CODE = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "PRI_CODE")] 
		public string PRI_CODE { get { return _PRI_CODE; } set { _PRI_CODE = value; } }		
		private string _ALT_REFX = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ALT_REFX")] 
		public string ALT_REFX { get { return _ALT_REFX; } set { _ALT_REFX = value; } }		
		private string _ALT_LOCX = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ALT_LOCX")] 
		public string ALT_LOCX { get { return _ALT_LOCX; } set { _ALT_LOCX = value; } }		
		private string _ALT_RMKS = ""; [AttributeMapping(TableName = "ALTITEM", ColumnName = "ALT_RMKS")] 
		public string ALT_RMKS { get { return _ALT_RMKS; } set { _ALT_RMKS = value; } }		
	 	/// <summary>
	 	/// The handlers treat an empty list as success and any entry as failure.
	 	/// </summary>
	 	public List<LogisticException> Exceptions = new List<LogisticException>();
		private string _DATA_ATVT_CODE = "";        public string DATA_ATVT_CODE { get { return _DATA_ATVT_CODE; } set { _DATA_ATVT_CODE = value; } }
		/// <summary>
		/// Stays "Unproven" unless the model changes it. OnRetrieve accepts only "Verified".
		/// </summary>
		private string _DATA_STATUS_CODE = "Unproven";		public string DATA_STATUS_CODE { get { return _DATA_STATUS_CODE; } set { _DATA_STATUS_CODE = value; } }
		private string _ATVT_CODE = "";       public string ATVT_CODE { get { return _ATVT_CODE; } set { _ATVT_CODE = value; } }
		private string _P_DATA = ""; public string P_DATA { get { return _P_DATA; } set { _P_DATA = value; } }
		private Wxf _Wxf = new Wxf();public Wxf Wxf { get { return _Wxf; } set { _Wxf = value; } }
		/// <summary>
		/// For ASSM_NO "A1", ITEM_NO "B2" and ALT_ITEM "C3" this yields Base64("ASSM_NO=A1") + "|"
		/// + Base64("ITEM_NO=B2") + "|" + Base64("ALT_ITEM=C3"). The separators stay unencoded,
		/// which lets PICKUP split the string before decoding.
		/// </summary>
		public string PK_DATA { get { 
			string[] myparameters = new string[] {
				ZZGeneral.Base64Encoder("ASSM_NO=" + ASSM_NO),"|",
				ZZGeneral.Base64Encoder("ITEM_NO=" + ITEM_NO),"|",
				ZZGeneral.Base64Encoder("ALT_ITEM=" + ALT_ITEM),
			};
			return string.Join("", myparameters); }}
		private string _USECURITY_CODE1 = ""; public string USECURITY_CODE1 { get { return _USECURITY_CODE1; } set { _USECURITY_CODE1 = value; } }
		private string _USECURITY_CODE2 = ""; public string USECURITY_CODE2 { get { return _USECURITY_CODE2; } set { _USECURITY_CODE2 = value; } }
		private string _USECURITY_CODE3 = ""; public string USECURITY_CODE3 { get { return _USECURITY_CODE3; } set { _USECURITY_CODE3 = value; } }
		private string _USECURITY_CODE4 = ""; public string USECURITY_CODE4 { get { return _USECURITY_CODE4; } set { _USECURITY_CODE4 = value; } }
		private string _USECURITY_CODE5 = ""; public string USECURITY_CODE5 { get { return _USECURITY_CODE5; } set { _USECURITY_CODE5 = value; } }
		private string _USECURITY_CODE6 = ""; public string USECURITY_CODE6 { get { return _USECURITY_CODE6; } set { _USECURITY_CODE6 = value; } }
		private int _USECURITY_RIGHT = 50; public int USECURITY_RIGHT { get { return _USECURITY_RIGHT; } set { _USECURITY_RIGHT = value; } }
		private string _UZADD_DATE = ""; public string UZADD_DATE { get { return _UZADD_DATE; } set { _UZADD_DATE = value; } }
		private string _UZADD_USER = ""; public string UZADD_USER { get { return _UZADD_USER; } set { _UZADD_USER = value; } }
		private string _UZCHG_DATE = ""; public string UZCHG_DATE { get { return _UZCHG_DATE; } set { _UZCHG_DATE = value; } }
		private string _UZCHG_USER = ""; public string UZCHG_USER { get { return _UZCHG_USER; } set { _UZCHG_USER = value; } }	}
}
