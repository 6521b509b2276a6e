/*
 * Builds and writes out a web screen for ALTITEM records: assembly number, item number,
 * alternative item, exchange quantity, priority, reference, location and remarks. OnInit has to
 * run first. It reads request state into _STATUS_DATA and opens the StreamContext that every
 * helper shares. It then builds the form controls, the custom-defined fields and, when the user
 * has the right, the security and audit captions, plus a paged grid panel and a search lookup.
 * setValue copies control text into the UID02169AE entity, and getValue copies it back into the
 * controls and panel keys. Render then adds toolbars, filters and searches the grid, and writes
 * the window.
 */
#region Module
using System;
using System.Web;
using System.Web.UI;
using System.Data.SqlClient;
using System.Collections.Generic;

using Dot.StreamObject;

using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Entity.Security;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// Member Define Class ('UID02169AV')
	/// </summary>
	public class UID02169AV
	{
		/// <summary>
		/// Source name passed to every ZZTrace call in this class.
		/// </summary>
		private const string ZFILE_NAME = "UID02169AV";
        /// <summary>
        /// Handed to the grid panel as ZZMUKI_EDITION in OnInit.
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";


		/// <summary>
		/// This starting instance is replaced in OnInit by the panels that dbTab creates. getValue
		/// and Render then read and write keyed values in that replacement.
		/// </summary>
		private WebPanels objWebPanels = new WebPanels();
		/// <summary>
		/// Stays null until OnInit creates it. Every fixed, custom-defined and caption control is
		/// registered on it.
		/// </summary>
		private XForm oXForm;
		private XEventArgs objXEventArgs = new XEventArgs();
		/// <summary>
		/// Given Trans in OnInit. Its AccessRight answer decides whether the security, stage and
		/// audit captions are added to the form.
		/// </summary>
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		/// <summary>
		/// Key/value status store shared across the request. OnInit initialises it from the
		/// HttpContext and reads the event and view keys from it. Render writes the view status and
		/// stage back and hands the whole store to the window.
		/// </summary>
		private XStatus _STATUS_DATA = new XStatus();
        /// <summary>
        /// Public so a caller can collect errors. Render passes this same list to the window.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();
        /// <summary>
        /// Created in OnInit from DbName and shared by the converter, permission check, tab,
        /// window, lookup, settings, toolbars and grid. Anything used before OnInit sees it as
        /// null.
        /// </summary>
        private StreamContext Trans;
        /// <summary>
        /// Search box: its Text is the value typed by the user, and Render reads it together with
        /// _WebOption.Text.
        /// </summary>
        private WebLookup _WebLookup = new WebLookup();
        /// <summary>
        /// Column chooser for the search. OnInit fills it with the searchable ALTITEM columns, and
        /// Render uses its Text to pick the where clause.
        /// </summary>
        private WebOption _WebOption = new WebOption();
		private string _ATVT_CODE = "";
		/// <summary>
		/// Screen code. OnInit reassigns it and uses it for captions, permissions, tab, form,
		/// dependencies and grid.
		/// </summary>
		private string UID_CODE = "UID02169A";   
		private string _DbName = "";
        private Window oWindow = new Window();

		/// <summary>
		/// Starts as NONE and is only read or written through the DATA_STATUS_CODE property. The
		/// toolbars take the entity's own DATA_STATUS_CODE instead.
		/// </summary>
		private string _DATA_STATUS_CODE = "NONE";
		private string _LOGON_LANG = "";
		private string _ZZLiveBlock = "";
		private string _ZZEventOpts = "";
		private string _ZZVIEW_STATUS_CODE = "";
		private string _ZZVIEW_STAGEU_CODE = "";
		private string _ZZEventStatus = "";
		private string _ZZEventStage = "";
		private string _ZZEventArgs = "";
		private string _ZZLOGON_ID = "";
		private XConvert _Convert = new XConvert();
		private ZZCaptions _Captions = new ZZCaptions();
        private WebBTNS objWebBTNS = new WebBTNS();
		/// <summary>
		/// Record held by the screen. setValue fills it from the controls, getValue copies it back,
		/// and the Entity property can swap it.
		/// </summary>
		private UID02169AE _UID02169AEntity = new UID02169AE();
		/// <summary>
		/// Paged grid. OnInit configures it and adds it to the window; Render filters it and runs
		/// Process.
		/// </summary>
		private WebCellsPanel _WebCellsPanel = new WebCellsPanel(); 
		//*** Wxf Panel Area. ***//
		private WebTextBox objALTITEM_ASSM_NO = new WebTextBox();
		/// <summary>
		/// Lookup browser attached to the assembly-number box in OnInit. The item-number and
		/// alternative-item boxes get their own browser instances below.
		/// </summary>
		private WebBrowser objALTITEM_ASSM_NOBrw = new WebBrowser();
		private WebTextBox objVARIABLE_ASSM_NAME01 = new WebTextBox();
		private WebTextBox objVARIABLE_ASSM_UOM = new WebTextBox();
		private WebTextBox objVARIABLE_ASSM_NAME02 = new WebTextBox();
		private WebTextBox objALTITEM_ITEM_NO = new WebTextBox();
		private WebBrowser objALTITEM_ITEM_NOBrw = new WebBrowser();
		private WebTextBox objVARIABLE_ITEM_NAME01 = new WebTextBox();
		private WebTextBox objVARIABLE_UOM_CODE = new WebTextBox();
		private WebTextBox objVARIABLE_ITEM_NAME02 = new WebTextBox();
		private WebTextBox objALTITEM_ALT_ITEM = new WebTextBox();
		private WebBrowser objALTITEM_ALT_ITEMBrw = new WebBrowser();
		private WebTextBox objVARIABLE_ALT_NAME01 = new WebTextBox();
		private WebTextBox objVARIABLE_ALT_UOM = new WebTextBox();
		private WebTextBox objVARIABLE_ALT_NAME02 = new WebTextBox();
		/// <summary>
		/// The only fixed numeric control. setValue parses its text with ToDecimal, while every
		/// other fixed field goes through ToString.
		/// </summary>
		private WebFloatBox objALTITEM_XCHG_QTY = new WebFloatBox();
		private WebTextBox objALTITEM_PRI_CODE = new WebTextBox();
		private WebTextBox objALTITEM_ALT_REFX = new WebTextBox();
		private WebTextBox objALTITEM_ALT_LOCX = new WebTextBox();
		private WebMemoBox objALTITEM_ALT_RMKS = new WebMemoBox();
        private WebCaption objALTITEM_USECURITY_CODE1 = new WebCaption();
        private WebCaption objALTITEM_USECURITY_CODE2 = new WebCaption();
        private WebCaption objALTITEM_USECURITY_CODE3 = new WebCaption();
        private WebCaption objALTITEM_USECURITY_CODE4 = new WebCaption();
        private WebCaption objALTITEM_USECURITY_CODE5 = new WebCaption();
        private WebCaption objALTITEM_USECURITY_CODE6 = new WebCaption();
        private WebCaption objALTITEM_UZADD_DATE = new WebCaption();
        private WebCaption objALTITEM_UZADD_USER = new WebCaption();
        private WebCaption objALTITEM_UZCHG_DATE = new WebCaption();
        private WebCaption objALTITEM_UZCHG_USER = new WebCaption();
        private WebCaption objALTITEM_USECURITY_RIGHT = new WebCaption();
        private WebCaption objALTITEM_USTAGE_CODE = new WebCaption();
        /// <summary>
        /// Hidden carrier for the UXDIR code. It is named and placed in OnInit but no value is
        /// assigned to it in this class.
        /// </summary>
        private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
        private WebCaption objALTITEM_XUID_CODE = new WebCaption();
        /// <summary>
        /// Collects each custom-defined-field component built in OnInit, in the order ZZCDFS
        /// returns them.
        /// </summary>
        private List<AComponent> _ZZCDFElect = new List<AComponent>();
        #region Constructor Area

        public UID02169AV()
		{
		}
        #endregion

        #region setEntityValue Method Area

        /// <summary>
        /// Copies every editable control's text into the entity. The three key fields can take a
        /// value from the request instead. Audit and security values are not copied, because they
        /// only flow entity-to-control in getValue.
        /// </summary>
        public void setValue()
        {
            _UID02169AEntity.ASSM_NO = _Convert.ToString(objALTITEM_ASSM_NO.Text);
            // Each key field is first taken from its text box. Then, while the IsPostBack status
            // entry is empty, a non-empty lnk_ALTITEM_* request value replaces it. For example,
            // box text "A100" with lnk_ALTITEM_ASSM_NO "B200" leaves ASSM_NO as "B200", and an
            // empty request value keeps "A100".
            if (_STATUS_DATA["IsPostBack"] == "")
            {
            if (ZZGeneral.XRequest("lnk_ALTITEM_ASSM_NO") != "") { _UID02169AEntity.ASSM_NO = ZZGeneral.XRequest("lnk_ALTITEM_ASSM_NO"); }
            }
            _UID02169AEntity.ASSM_NAME01 = _Convert.ToString(objVARIABLE_ASSM_NAME01.Text);
            _UID02169AEntity.ASSM_UOM = _Convert.ToString(objVARIABLE_ASSM_UOM.Text);
            _UID02169AEntity.ASSM_NAME02 = _Convert.ToString(objVARIABLE_ASSM_NAME02.Text);
            _UID02169AEntity.ITEM_NO = _Convert.ToString(objALTITEM_ITEM_NO.Text);
            if (_STATUS_DATA["IsPostBack"] == "")
            {
            if (ZZGeneral.XRequest("lnk_ALTITEM_ITEM_NO") != "") { _UID02169AEntity.ITEM_NO = ZZGeneral.XRequest("lnk_ALTITEM_ITEM_NO"); }
            }
            _UID02169AEntity.ITEM_NAME01 = _Convert.ToString(objVARIABLE_ITEM_NAME01.Text);
            _UID02169AEntity.UOM_CODE = _Convert.ToString(objVARIABLE_UOM_CODE.Text);
            _UID02169AEntity.ITEM_NAME02 = _Convert.ToString(objVARIABLE_ITEM_NAME02.Text);
            _UID02169AEntity.ALT_ITEM = _Convert.ToString(objALTITEM_ALT_ITEM.Text);
            if (_STATUS_DATA["IsPostBack"] == "")
            {
            if (ZZGeneral.XRequest("lnk_ALTITEM_ALT_ITEM") != "") { _UID02169AEntity.ALT_ITEM = ZZGeneral.XRequest("lnk_ALTITEM_ALT_ITEM"); }
            }
            _UID02169AEntity.ALT_NAME01 = _Convert.ToString(objVARIABLE_ALT_NAME01.Text);
            _UID02169AEntity.ALT_UOM = _Convert.ToString(objVARIABLE_ALT_UOM.Text);
            _UID02169AEntity.ALT_NAME02 = _Convert.ToString(objVARIABLE_ALT_NAME02.Text);
            // Goes through _Convert.ToDecimal, so the entity gets a decimal rather than the raw
            // text, whatever that converter returns for blank input.
            _UID02169AEntity.XCHG_QTY = _Convert.ToDecimal(objALTITEM_XCHG_QTY.Text);
            _UID02169AEntity.PRI_CODE = _Convert.ToString(objALTITEM_PRI_CODE.Text);
            _UID02169AEntity.ALT_REFX = _Convert.ToString(objALTITEM_ALT_REFX.Text);
            _UID02169AEntity.ALT_LOCX = _Convert.ToString(objALTITEM_ALT_LOCX.Text);
            _UID02169AEntity.ALT_RMKS = _Convert.ToString(objALTITEM_ALT_RMKS.Text);
            //** Finish Setting. **//
        }
        #endregion

        #region getEntityValue Method Area

        /// <summary>
        /// Reverse of setValue. The three key values are stored in objWebPanels under the UID02169A
        /// entry first, then every field is written into its control. The security, stage and audit
        /// captions are filled last.
        /// </summary>
        public void getValue()
        {
            // Stores the key values where other code reading objWebPanels can find them. This runs
            // on the instance OnInit installed, or on the one set through ZZPanels.
            objWebPanels["UID02169A", "XASSM_NO"] = _Convert.ToString(_UID02169AEntity.ASSM_NO);
            objWebPanels["UID02169A", "XITEM_NO"] = _Convert.ToString(_UID02169AEntity.ITEM_NO);
            objWebPanels["UID02169A", "XALT_ITEM"] = _Convert.ToString(_UID02169AEntity.ALT_ITEM);
            objALTITEM_ASSM_NO.Text = _Convert.ToString(_UID02169AEntity.ASSM_NO);
            objVARIABLE_ASSM_NAME01.Text = _Convert.ToString(_UID02169AEntity.ASSM_NAME01);
            objVARIABLE_ASSM_UOM.Text = _Convert.ToString(_UID02169AEntity.ASSM_UOM);
            objVARIABLE_ASSM_NAME02.Text = _Convert.ToString(_UID02169AEntity.ASSM_NAME02);
            objALTITEM_ITEM_NO.Text = _Convert.ToString(_UID02169AEntity.ITEM_NO);
            objVARIABLE_ITEM_NAME01.Text = _Convert.ToString(_UID02169AEntity.ITEM_NAME01);
            objVARIABLE_UOM_CODE.Text = _Convert.ToString(_UID02169AEntity.UOM_CODE);
            objVARIABLE_ITEM_NAME02.Text = _Convert.ToString(_UID02169AEntity.ITEM_NAME02);
            objALTITEM_ALT_ITEM.Text = _Convert.ToString(_UID02169AEntity.ALT_ITEM);
            objVARIABLE_ALT_NAME01.Text = _Convert.ToString(_UID02169AEntity.ALT_NAME01);
            objVARIABLE_ALT_UOM.Text = _Convert.ToString(_UID02169AEntity.ALT_UOM);
            objVARIABLE_ALT_NAME02.Text = _Convert.ToString(_UID02169AEntity.ALT_NAME02);
            objALTITEM_XCHG_QTY.Text = _Convert.ToString(_UID02169AEntity.XCHG_QTY);
            objALTITEM_PRI_CODE.Text = _Convert.ToString(_UID02169AEntity.PRI_CODE);
            objALTITEM_ALT_REFX.Text = _Convert.ToString(_UID02169AEntity.ALT_REFX);
            objALTITEM_ALT_LOCX.Text = _Convert.ToString(_UID02169AEntity.ALT_LOCX);
            objALTITEM_ALT_RMKS.Text = _Convert.ToString(_UID02169AEntity.ALT_RMKS);
            // Assigned straight from the entity without _Convert, unlike the editable fields. The
            // captions are filled even when OnInit did not add them to the form.
            objALTITEM_USECURITY_CODE1.Text = _UID02169AEntity.USECURITY_CODE1;
            objALTITEM_USECURITY_CODE2.Text = _UID02169AEntity.USECURITY_CODE2;
            objALTITEM_USECURITY_CODE3.Text = _UID02169AEntity.USECURITY_CODE3;
            objALTITEM_USECURITY_CODE4.Text = _UID02169AEntity.USECURITY_CODE4;
            objALTITEM_USECURITY_CODE5.Text = _UID02169AEntity.USECURITY_CODE5;
            objALTITEM_USECURITY_CODE6.Text = _UID02169AEntity.USECURITY_CODE6;
            // The only audit value converted with ToString, so USECURITY_RIGHT is not taken as a
            // string here.
            objALTITEM_USECURITY_RIGHT.Text = _UID02169AEntity.USECURITY_RIGHT.ToString();
            objALTITEM_UZADD_DATE.Text = _UID02169AEntity.UZADD_DATE;
            objALTITEM_UZADD_USER.Text = _UID02169AEntity.UZADD_USER;
            objALTITEM_UZCHG_DATE.Text = _UID02169AEntity.UZCHG_DATE;
            objALTITEM_UZCHG_USER.Text = _UID02169AEntity.UZCHG_USER;
            //** Finish Getting Value. **//
        }
        #endregion
        #region OnInit Method Area
        /// <summary>
        /// Builds the whole screen for one request, in dependency order. The status data comes
        /// first, then Trans, then every helper that takes Trans, then controls and the form, then
        /// the grid, and the window's own OnInit runs last.
        /// </summary>
        public void OnInit(HttpContext objHttpContext)
		{
			UID_CODE = "UID02169A";
			DbName = ZZGeneral.DbName();
			// The status store must be initialised from the context before the two keys are set
			// and the event and view values are read back out of it below.
			_STATUS_DATA.OnInit(objHttpContext);
			_STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
			_STATUS_DATA["ZZUSQL_CODE"] = "QID02169A";

			// Copies request-level status into the public properties. Any values set on them
			// before this call are overwritten.
			ZZEventOpts = _STATUS_DATA["ZZEventOpts"]; 
			ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"]; 
			LOGON_LANG = _STATUS_DATA["LOGON_LANG"]; 
			ZZEventStatus = _STATUS_DATA["ZZEventStatus"]; 
			ZZEventStage = _STATUS_DATA["ZZEventStage"]; 
			ZZEventArgs = _STATUS_DATA["ZZEventArgs"]; 
			ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"]; 
			ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
            // Every later helper receives this same context, so it must exist before the
            // converter, tab, window, lookup and forms are set up.
            Trans = new StreamContext(DbName);
            ZZTrace.Debug(ZFILE_NAME, "...123456...---");
            //Object Loading ...
            XLiveManagement objLM = XLiveManagement.getInstance();
            objLM.DbName = DbName;
            // The logon ID comes from the live block named by ZZLiveBlock and is later used for
            // the AccessRight check. LOGON_LANG from the status store wins, and the live block is
            // asked only when that value is empty.
            ZZLOGON_ID = objLM[ZZLiveBlock].getValue("LOGON_ID");
            //** Rechecking with LiveBlock ... **//
            if(LOGON_LANG == "") { LOGON_LANG = objLM[ZZLiveBlock].getValue("LOGON_LANG"); }
			// The converter used by setValue and getValue gets the same live block and transaction
			// context as the rest of the screen.
			_Convert.ZZLiveBlock = ZZLiveBlock;
			_Convert.Trans = Trans;
			_Captions = new ZZCaptions();
			_Captions.DbName = DbName;


            _DocsPermission.Trans = Trans;
            // Creates the tab panels for this screen. Its Panels replace objWebPanels, so a value
            // set through ZZPanels before OnInit is discarded.
            dbTab crtTab = new dbTab();
            crtTab.UID_CODE = UID_CODE;
            crtTab.Trans = Trans;
            crtTab.Create();
            objWebPanels = crtTab.Panels;
            oWindow.AddPanels(objWebPanels);
            //*** Window Area ***//
            oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock;
            oWindow.LOGON_LANG = LOGON_LANG;
            //*** End Window Area. ***//
            //*** Looking for ZZ Setting. ***//
            ZZSetting objZZSetting = new ZZSetting();
            // Settings reader for screen-wide switches. Only ZZLOOKUP_ANY_COLUMN is queried.
            objZZSetting.Trans = Trans;
			_Captions.LoadCaption();

            // The column chooser starts in VIEW status. The ZZLOOKUP_ANY_COLUMN entry is added
            // first when that setting is on, followed by the seven searchable ALTITEM columns,
            // each captioned from lbl_<column>.
            _WebOption.Name = "Txt_Quick_Field";
            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";
            // The setting is read with "YES" as the second argument, which is presumably the
            // default for an unset key.
            bool bLookupAnyColumn = objZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN","YES");
            if (bLookupAnyColumn)
            {
	            //** ZZLOOKUP_ANY_COLUMN **//
	            _WebOption.Add("ZZLOOKUP_ANY_COLUMN",_Captions.Caption(UID_CODE,"lbl_"+"ZZLOOKUP_ANY_COLUMN"));
	            // Once the any-column entry is added, the option control's STATUS_CODE and
	            // VIEW_STAGEU_CODE become HIDDEN instead of VIEW.
	            _WebOption.STATUS_CODE = "HIDDEN";
	            _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
	            //** Finish Looking ZZ Setting. **//
            }
            //*** Wxf Panel Area. ***//
			//** ASSM_NO **//
			_WebOption.Add("ALTITEM.ASSM_NO",_Captions.Caption(UID_CODE,"lbl_"+"ASSM_NO"));
			//** ITEM_NO **//
			_WebOption.Add("ALTITEM.ITEM_NO",_Captions.Caption(UID_CODE,"lbl_"+"ITEM_NO"));
			//** ALT_ITEM **//
			_WebOption.Add("ALTITEM.ALT_ITEM",_Captions.Caption(UID_CODE,"lbl_"+"ALT_ITEM"));
			//** PRI_CODE **//
			_WebOption.Add("ALTITEM.PRI_CODE",_Captions.Caption(UID_CODE,"lbl_"+"PRI_CODE"));
			//** ALT_REFX **//
			_WebOption.Add("ALTITEM.ALT_REFX",_Captions.Caption(UID_CODE,"lbl_"+"ALT_REFX"));
			//** ALT_LOCX **//
			_WebOption.Add("ALTITEM.ALT_LOCX",_Captions.Caption(UID_CODE,"lbl_"+"ALT_LOCX"));
			//** ALT_RMKS **//
			_WebOption.Add("ALTITEM.ALT_RMKS",_Captions.Caption(UID_CODE,"lbl_"+"ALT_RMKS"));
			//*** Finish WxF Panel Area. ***//
            _WebLookup.UGET_CODE = "QDD02169A";
            // The lookup is tied to the option list so the window can show column and search text
            // together. Both texts come back through ZZWebOption and ZZLookup.
            _WebLookup.Trans = Trans;
            _WebLookup.DbName = DbName;
            _WebLookup.XWebOption = _WebOption;
            oWindow.AddLookUp(_WebLookup);
			XOption objOption = new XOption();
			objOption.UID_CODE = UID_CODE;
			objOption.Trans = Trans;
            XDepend objXDepend = new XDepend();
            objXDepend.UID_CODE = UID_CODE;
            objXDepend.Trans = Trans;

			ZZCDF objZZCDF = new ZZCDF();
            objZZCDF.UID_CODE = UID_CODE;
            objZZCDF.Trans = Trans;
			  

			// Fixed controls follow one pattern. Each one is named Txt_<table>_<column> and given
			// length, decimals, status list, required flag, caption, span and Index, then
			// registered on the form in that order.
			oXForm = new XForm();
			//*** Object Define...  ***//
			oXForm.UID_CODE = UID_CODE;
			oXForm.DbName = DbName;
			// Assembly number: required, 18 characters, starting a new line. A browser is attached
			// after AddObject, and it is also given the BXD20151A code.
			objALTITEM_ASSM_NO.Name = "Txt_ALTITEM_ASSM_NO";
			objALTITEM_ASSM_NO.OnBlurEvents = "";
			objALTITEM_ASSM_NO.Length = 18;
			objALTITEM_ASSM_NO.Height = 0;
			objALTITEM_ASSM_NO.Decimal_Point = 0;
			objALTITEM_ASSM_NO.STATUS_CODE = "";
			objALTITEM_ASSM_NO.Compulsory = true;
			objALTITEM_ASSM_NO.Caption = _Captions.Caption(UID_CODE,"lbl_"+"ASSM_NO");
			objALTITEM_ASSM_NO.COLSPAN = 1;
			objALTITEM_ASSM_NO.ROWSPAN = 1;
			// Fixed controls use Index values 1000 apart, from 102000 for ASSM_NO to 118000 for
			// ALT_RMKS. The gaps leave room for other values such as 102002 below.
			objALTITEM_ASSM_NO.Index = 102000;
			objALTITEM_ASSM_NO.NEW_LINE = true;
			objALTITEM_ASSM_NO.NEW_CELL = true;
			objALTITEM_ASSM_NO.LINE_REVEAL = false;
			oXForm.AddObject(objALTITEM_ASSM_NO);
			// The OnBlurEvents string is set twice on this control. Each call names the BXD20151A
			// code, a mode and this box's own name, so the refresh targets this field.
			objALTITEM_ASSM_NO.Browser = objALTITEM_ASSM_NOBrw;
			objALTITEM_ASSM_NOBrw.UGET_CODE = "BXD20151A";
			objALTITEM_ASSM_NOBrw.Data_Viewer = "";
			objALTITEM_ASSM_NOBrw.ACTIVE_FIELD = "PARTBLM.ITEM_NO";
			objALTITEM_ASSM_NO.OnBlurEvents = "RefreshData('BXD20151A','XREF','Txt_ALTITEM_ASSM_NO');";
			objALTITEM_ASSM_NO.OnBlurEvents = "RefreshData('BXD20151A','VIEW','Txt_ALTITEM_ASSM_NO');";
			objALTITEM_ASSM_NO.UGET_CODE = "BXD20151A";
			//********************************_ASSM_NO
			objVARIABLE_ASSM_NAME01.Name = "Txt_VARIABLE_ASSM_NAME01";
			objVARIABLE_ASSM_NAME01.OnBlurEvents = "";
			objVARIABLE_ASSM_NAME01.Length = 40;
			objVARIABLE_ASSM_NAME01.Height = 0;
			objVARIABLE_ASSM_NAME01.Decimal_Point = 0;
			objVARIABLE_ASSM_NAME01.STATUS_CODE = "";
			objVARIABLE_ASSM_NAME01.Compulsory = false;
			objVARIABLE_ASSM_NAME01.Caption = _Captions.Caption(UID_CODE,"lbl_"+"ASSM_NAME01");
			objVARIABLE_ASSM_NAME01.COLSPAN = 1;
			objVARIABLE_ASSM_NAME01.ROWSPAN = 1;
			objVARIABLE_ASSM_NAME01.Index = 103000;
			objVARIABLE_ASSM_NAME01.NEW_LINE = false;
			objVARIABLE_ASSM_NAME01.NEW_CELL = true;
			objVARIABLE_ASSM_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ASSM_NAME01);
			//********************************_ASSM_NAME01
			objVARIABLE_ASSM_UOM.Name = "Txt_VARIABLE_ASSM_UOM";
			objVARIABLE_ASSM_UOM.OnBlurEvents = "";
			objVARIABLE_ASSM_UOM.Length = 6;
			objVARIABLE_ASSM_UOM.Height = 0;
			objVARIABLE_ASSM_UOM.Decimal_Point = 0;
			objVARIABLE_ASSM_UOM.STATUS_CODE = "";
			objVARIABLE_ASSM_UOM.Compulsory = false;
			objVARIABLE_ASSM_UOM.Caption = _Captions.Caption(UID_CODE,"lbl_"+"ASSM_UOM");
			objVARIABLE_ASSM_UOM.COLSPAN = 1;
			objVARIABLE_ASSM_UOM.ROWSPAN = 1;
			objVARIABLE_ASSM_UOM.Index = 104000;
			objVARIABLE_ASSM_UOM.NEW_LINE = true;
			objVARIABLE_ASSM_UOM.NEW_CELL = true;
			objVARIABLE_ASSM_UOM.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ASSM_UOM);
			//********************************_ASSM_UOM
			objVARIABLE_ASSM_NAME02.Name = "Txt_VARIABLE_ASSM_NAME02";
			objVARIABLE_ASSM_NAME02.OnBlurEvents = "";
			objVARIABLE_ASSM_NAME02.Length = 40;
			objVARIABLE_ASSM_NAME02.Height = 0;
			objVARIABLE_ASSM_NAME02.Decimal_Point = 0;
			objVARIABLE_ASSM_NAME02.STATUS_CODE = "";
			objVARIABLE_ASSM_NAME02.Compulsory = false;
			objVARIABLE_ASSM_NAME02.Caption = _Captions.Caption(UID_CODE,"lbl_"+"ASSM_NAME02");
			objVARIABLE_ASSM_NAME02.COLSPAN = 1;
			objVARIABLE_ASSM_NAME02.ROWSPAN = 1;
			objVARIABLE_ASSM_NAME02.Index = 105000;
			objVARIABLE_ASSM_NAME02.NEW_LINE = false;
			objVARIABLE_ASSM_NAME02.NEW_CELL = true;
			objVARIABLE_ASSM_NAME02.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ASSM_NAME02);
			//********************************_ASSM_NAME02
			objALTITEM_ITEM_NO.Name = "Txt_ALTITEM_ITEM_NO";
			objALTITEM_ITEM_NO.OnBlurEvents = "";
			objALTITEM_ITEM_NO.Length = 18;
			objALTITEM_ITEM_NO.Height = 0;
			objALTITEM_ITEM_NO.Decimal_Point = 0;
			objALTITEM_ITEM_NO.STATUS_CODE = "";
			objALTITEM_ITEM_NO.Compulsory = true;
			objALTITEM_ITEM_NO.Caption = _Captions.Caption(UID_CODE,"lbl_"+"ITEM_NO");
			objALTITEM_ITEM_NO.COLSPAN = 1;
			objALTITEM_ITEM_NO.ROWSPAN = 1;
			objALTITEM_ITEM_NO.Index = 106000;
			objALTITEM_ITEM_NO.NEW_LINE = true;
			objALTITEM_ITEM_NO.NEW_CELL = true;
			objALTITEM_ITEM_NO.LINE_REVEAL = true;
			oXForm.AddObject(objALTITEM_ITEM_NO);
			objALTITEM_ITEM_NO.Browser = objALTITEM_ITEM_NOBrw;
			objALTITEM_ITEM_NOBrw.UGET_CODE = "BXD20152A";
			objALTITEM_ITEM_NOBrw.Data_Viewer = "";
			objALTITEM_ITEM_NOBrw.ACTIVE_FIELD = "PARTBLM.ITEM_NO";
			objALTITEM_ITEM_NO.OnBlurEvents = "RefreshData('BXD20152A','XREF','Txt_ALTITEM_ITEM_NO');";
			objALTITEM_ITEM_NO.OnBlurEvents = "RefreshData('BXD20152A','VIEW','Txt_ALTITEM_ITEM_NO');";
			objALTITEM_ITEM_NO.UGET_CODE = "BXD20152A";
			//********************************_ITEM_NO
			objVARIABLE_ITEM_NAME01.Name = "Txt_VARIABLE_ITEM_NAME01";
			objVARIABLE_ITEM_NAME01.OnBlurEvents = "";
			objVARIABLE_ITEM_NAME01.Length = 40;
			objVARIABLE_ITEM_NAME01.Height = 0;
			objVARIABLE_ITEM_NAME01.Decimal_Point = 0;
			objVARIABLE_ITEM_NAME01.STATUS_CODE = "";
			objVARIABLE_ITEM_NAME01.Compulsory = false;
			objVARIABLE_ITEM_NAME01.Caption = _Captions.Caption(UID_CODE,"lbl_"+"ITEM_NAME01");
			objVARIABLE_ITEM_NAME01.COLSPAN = 1;
			objVARIABLE_ITEM_NAME01.ROWSPAN = 1;
			objVARIABLE_ITEM_NAME01.Index = 107000;
			objVARIABLE_ITEM_NAME01.NEW_LINE = false;
			objVARIABLE_ITEM_NAME01.NEW_CELL = true;
			objVARIABLE_ITEM_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ITEM_NAME01);
			//********************************_ITEM_NAME01
			objVARIABLE_UOM_CODE.Name = "Txt_VARIABLE_UOM_CODE";
			objVARIABLE_UOM_CODE.OnBlurEvents = "";
			objVARIABLE_UOM_CODE.Length = 6;
			objVARIABLE_UOM_CODE.Height = 0;
			objVARIABLE_UOM_CODE.Decimal_Point = 0;
			objVARIABLE_UOM_CODE.STATUS_CODE = "";
			objVARIABLE_UOM_CODE.Compulsory = false;
			objVARIABLE_UOM_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_"+"UOM_CODE");
			objVARIABLE_UOM_CODE.COLSPAN = 1;
			objVARIABLE_UOM_CODE.ROWSPAN = 1;
			objVARIABLE_UOM_CODE.Index = 108000;
			objVARIABLE_UOM_CODE.NEW_LINE = true;
			objVARIABLE_UOM_CODE.NEW_CELL = true;
			objVARIABLE_UOM_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_UOM_CODE);
			//********************************_UOM_CODE
			objVARIABLE_ITEM_NAME02.Name = "Txt_VARIABLE_ITEM_NAME02";
			objVARIABLE_ITEM_NAME02.OnBlurEvents = "";
			objVARIABLE_ITEM_NAME02.Length = 40;
			objVARIABLE_ITEM_NAME02.Height = 0;
			objVARIABLE_ITEM_NAME02.Decimal_Point = 0;
			objVARIABLE_ITEM_NAME02.STATUS_CODE = "";
			objVARIABLE_ITEM_NAME02.Compulsory = false;
			objVARIABLE_ITEM_NAME02.Caption = _Captions.Caption(UID_CODE,"lbl_"+"ITEM_NAME02");
			objVARIABLE_ITEM_NAME02.COLSPAN = 1;
			objVARIABLE_ITEM_NAME02.ROWSPAN = 1;
			objVARIABLE_ITEM_NAME02.Index = 109000;
			objVARIABLE_ITEM_NAME02.NEW_LINE = false;
			objVARIABLE_ITEM_NAME02.NEW_CELL = true;
			objVARIABLE_ITEM_NAME02.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ITEM_NAME02);
			//********************************_ITEM_NAME02
			objALTITEM_ALT_ITEM.Name = "Txt_ALTITEM_ALT_ITEM";
			objALTITEM_ALT_ITEM.OnBlurEvents = "";
			objALTITEM_ALT_ITEM.Length = 18;
			objALTITEM_ALT_ITEM.Height = 0;
			objALTITEM_ALT_ITEM.Decimal_Point = 0;
			// Alternative item is the one key field with a STATUS_CODE, "ADDNEW". Assembly and
			// item number carry an empty list.
			objALTITEM_ALT_ITEM.STATUS_CODE = "ADDNEW";
			objALTITEM_ALT_ITEM.Compulsory = true;
			objALTITEM_ALT_ITEM.Caption = _Captions.Caption(UID_CODE,"lbl_"+"ALT_ITEM");
			objALTITEM_ALT_ITEM.COLSPAN = 1;
			objALTITEM_ALT_ITEM.ROWSPAN = 1;
			objALTITEM_ALT_ITEM.Index = 110000;
			objALTITEM_ALT_ITEM.NEW_LINE = true;
			objALTITEM_ALT_ITEM.NEW_CELL = true;
			objALTITEM_ALT_ITEM.LINE_REVEAL = true;
			oXForm.AddObject(objALTITEM_ALT_ITEM);
			objALTITEM_ALT_ITEM.Browser = objALTITEM_ALT_ITEMBrw;
			objALTITEM_ALT_ITEMBrw.UGET_CODE = "BXD20153A";
			objALTITEM_ALT_ITEMBrw.Data_Viewer = "";
			objALTITEM_ALT_ITEMBrw.ACTIVE_FIELD = "PARTBLM.ITEM_NO";
			objALTITEM_ALT_ITEM.OnBlurEvents = "RefreshData('BXD20153A','XREF','Txt_ALTITEM_ALT_ITEM');";
			objALTITEM_ALT_ITEM.OnBlurEvents = "RefreshData('BXD20153A','VIEW','Txt_ALTITEM_ALT_ITEM');";
			objALTITEM_ALT_ITEM.UGET_CODE = "BXD20153A";
			//********************************_ALT_ITEM
			objVARIABLE_ALT_NAME01.Name = "Txt_VARIABLE_ALT_NAME01";
			objVARIABLE_ALT_NAME01.OnBlurEvents = "";
			objVARIABLE_ALT_NAME01.Length = 40;
			objVARIABLE_ALT_NAME01.Height = 0;
			objVARIABLE_ALT_NAME01.Decimal_Point = 0;
			objVARIABLE_ALT_NAME01.STATUS_CODE = "";
			objVARIABLE_ALT_NAME01.Compulsory = false;
			objVARIABLE_ALT_NAME01.Caption = _Captions.Caption(UID_CODE,"lbl_"+"ALT_NAME01");
			objVARIABLE_ALT_NAME01.COLSPAN = 1;
			objVARIABLE_ALT_NAME01.ROWSPAN = 1;
			objVARIABLE_ALT_NAME01.Index = 111000;
			objVARIABLE_ALT_NAME01.NEW_LINE = false;
			objVARIABLE_ALT_NAME01.NEW_CELL = true;
			objVARIABLE_ALT_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ALT_NAME01);
			//********************************_ALT_NAME01
			objVARIABLE_ALT_UOM.Name = "Txt_VARIABLE_ALT_UOM";
			objVARIABLE_ALT_UOM.OnBlurEvents = "";
			objVARIABLE_ALT_UOM.Length = 6;
			objVARIABLE_ALT_UOM.Height = 0;
			objVARIABLE_ALT_UOM.Decimal_Point = 0;
			objVARIABLE_ALT_UOM.STATUS_CODE = "";
			objVARIABLE_ALT_UOM.Compulsory = false;
			objVARIABLE_ALT_UOM.Caption = _Captions.Caption(UID_CODE,"lbl_"+"ALT_UOM");
			objVARIABLE_ALT_UOM.COLSPAN = 1;
			objVARIABLE_ALT_UOM.ROWSPAN = 1;
			objVARIABLE_ALT_UOM.Index = 112000;
			objVARIABLE_ALT_UOM.NEW_LINE = true;
			objVARIABLE_ALT_UOM.NEW_CELL = true;
			objVARIABLE_ALT_UOM.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ALT_UOM);
			//********************************_ALT_UOM
			objVARIABLE_ALT_NAME02.Name = "Txt_VARIABLE_ALT_NAME02";
			objVARIABLE_ALT_NAME02.OnBlurEvents = "";
			objVARIABLE_ALT_NAME02.Length = 40;
			objVARIABLE_ALT_NAME02.Height = 0;
			objVARIABLE_ALT_NAME02.Decimal_Point = 0;
			objVARIABLE_ALT_NAME02.STATUS_CODE = "";
			objVARIABLE_ALT_NAME02.Compulsory = false;
			objVARIABLE_ALT_NAME02.Caption = _Captions.Caption(UID_CODE,"lbl_"+"ALT_NAME02");
			objVARIABLE_ALT_NAME02.COLSPAN = 1;
			objVARIABLE_ALT_NAME02.ROWSPAN = 1;
			objVARIABLE_ALT_NAME02.Index = 113000;
			objVARIABLE_ALT_NAME02.NEW_LINE = false;
			objVARIABLE_ALT_NAME02.NEW_CELL = true;
			objVARIABLE_ALT_NAME02.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ALT_NAME02);
			//********************************_ALT_NAME02
			objALTITEM_XCHG_QTY.Name = "Txt_ALTITEM_XCHG_QTY";
			objALTITEM_XCHG_QTY.OnBlurEvents = "";
			objALTITEM_XCHG_QTY.Length = 15;
			objALTITEM_XCHG_QTY.Height = 0;
			// Up to 15 characters with 5 decimals, required, and editable under the ADDNEW and
			// UPDATE statuses like the fields that follow.
			objALTITEM_XCHG_QTY.Decimal_Point = 5;
			objALTITEM_XCHG_QTY.STATUS_CODE = "ADDNEW,UPDATE";
			objALTITEM_XCHG_QTY.Compulsory = true;
			objALTITEM_XCHG_QTY.Caption = _Captions.Caption(UID_CODE,"lbl_"+"XCHG_QTY");
			objALTITEM_XCHG_QTY.COLSPAN = 1;
			objALTITEM_XCHG_QTY.ROWSPAN = 1;
			objALTITEM_XCHG_QTY.Index = 114000;
			objALTITEM_XCHG_QTY.NEW_LINE = true;
			objALTITEM_XCHG_QTY.NEW_CELL = true;
			objALTITEM_XCHG_QTY.LINE_REVEAL = false;
			oXForm.AddObject(objALTITEM_XCHG_QTY);
			//********************************_XCHG_QTY
			objALTITEM_PRI_CODE.Name = "Txt_ALTITEM_PRI_CODE";
			objALTITEM_PRI_CODE.OnBlurEvents = "";
			objALTITEM_PRI_CODE.Length = 5;
			objALTITEM_PRI_CODE.Height = 0;
			objALTITEM_PRI_CODE.Decimal_Point = 0;
			objALTITEM_PRI_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objALTITEM_PRI_CODE.Compulsory = false;
			objALTITEM_PRI_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_"+"PRI_CODE");
			objALTITEM_PRI_CODE.COLSPAN = 1;
			objALTITEM_PRI_CODE.ROWSPAN = 1;
			objALTITEM_PRI_CODE.Index = 115000;
			objALTITEM_PRI_CODE.NEW_LINE = false;
			objALTITEM_PRI_CODE.NEW_CELL = true;
			objALTITEM_PRI_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objALTITEM_PRI_CODE);
			//********************************_PRI_CODE
			objALTITEM_ALT_REFX.Name = "Txt_ALTITEM_ALT_REFX";
			objALTITEM_ALT_REFX.OnBlurEvents = "";
			objALTITEM_ALT_REFX.Length = 20;
			objALTITEM_ALT_REFX.Height = 0;
			objALTITEM_ALT_REFX.Decimal_Point = 0;
			objALTITEM_ALT_REFX.STATUS_CODE = "ADDNEW,UPDATE";
			objALTITEM_ALT_REFX.Compulsory = false;
			objALTITEM_ALT_REFX.Caption = _Captions.Caption(UID_CODE,"lbl_"+"ALT_REFX");
			objALTITEM_ALT_REFX.COLSPAN = 1;
			objALTITEM_ALT_REFX.ROWSPAN = 1;
			objALTITEM_ALT_REFX.Index = 116000;
			objALTITEM_ALT_REFX.NEW_LINE = true;
			objALTITEM_ALT_REFX.NEW_CELL = true;
			objALTITEM_ALT_REFX.LINE_REVEAL = false;
			oXForm.AddObject(objALTITEM_ALT_REFX);
			//********************************_ALT_REFX
			objALTITEM_ALT_LOCX.Name = "Txt_ALTITEM_ALT_LOCX";
			objALTITEM_ALT_LOCX.OnBlurEvents = "";
			objALTITEM_ALT_LOCX.Length = 30;
			objALTITEM_ALT_LOCX.Height = 0;
			objALTITEM_ALT_LOCX.Decimal_Point = 0;
			objALTITEM_ALT_LOCX.STATUS_CODE = "ADDNEW,UPDATE";
			objALTITEM_ALT_LOCX.Compulsory = false;
			objALTITEM_ALT_LOCX.Caption = _Captions.Caption(UID_CODE,"lbl_"+"ALT_LOCX");
			objALTITEM_ALT_LOCX.COLSPAN = 1;
			objALTITEM_ALT_LOCX.ROWSPAN = 1;
			objALTITEM_ALT_LOCX.Index = 117000;
			objALTITEM_ALT_LOCX.NEW_LINE = false;
			objALTITEM_ALT_LOCX.NEW_CELL = true;
			objALTITEM_ALT_LOCX.LINE_REVEAL = false;
			oXForm.AddObject(objALTITEM_ALT_LOCX);
			//********************************_ALT_LOCX
			objALTITEM_ALT_RMKS.Name = "Txt_ALTITEM_ALT_RMKS";
			objALTITEM_ALT_RMKS.OnBlurEvents = "";
			objALTITEM_ALT_RMKS.Length = 80;
			objALTITEM_ALT_RMKS.Height = 0;
			objALTITEM_ALT_RMKS.Decimal_Point = 0;
			objALTITEM_ALT_RMKS.STATUS_CODE = "ADDNEW,UPDATE";
			objALTITEM_ALT_RMKS.Compulsory = false;
			objALTITEM_ALT_RMKS.Caption = _Captions.Caption(UID_CODE,"lbl_"+"ALT_RMKS");
			// Remarks span 6 columns against 1 for every other fixed control. Its Length of 80 is
			// the largest.
			objALTITEM_ALT_RMKS.COLSPAN = 6;
			objALTITEM_ALT_RMKS.ROWSPAN = 1;
			objALTITEM_ALT_RMKS.Index = 118000;
			objALTITEM_ALT_RMKS.NEW_LINE = true;
			objALTITEM_ALT_RMKS.NEW_CELL = true;
			objALTITEM_ALT_RMKS.LINE_REVEAL = false;
			oXForm.AddObject(objALTITEM_ALT_RMKS);
			//********************************_ALT_RMKS
            objZZCDF.Process();
            // One control is built per custom-defined field returned by Process. Each one is added
            // to both _ZZCDFElect and the form after the fixed controls.
            foreach (VContexts vc in objZZCDF.ZZCDFS)
			{
                // Type code D gives a date box, L a check box and N a float box. Any other code,
                // including empty, gives a text box. The four branches differ only in the control
                // class.
                if (vc.getValue("CDF_TP_CODE") == "D")
                {
                    AComponent oCmp = new WebDateBox();
                    oCmp.Name = "Txt_CDF_" + vc.getValue("CDF_CODE");
                    oCmp.Length = vc.getInteger("CDF_LENGTH");
                    oCmp.Height = 1;
                    oCmp.Decimal_Point = vc.getInteger("DECIMAL_POINT");
                    oCmp.STATUS_CODE = vc.getValue("STATUS_CODE");
                    // A field whose COLUMN_NULLABLE is false becomes required, so nullable columns
                    // stay optional.
                    oCmp.Compulsory = !vc.getBoolean("COLUMN_NULLABLE");
                    // A non-empty LABEL_ID is looked up through the caption table. Otherwise the
                    // raw CDF_NAME01 is shown. Names follow Txt_CDF_<CDF_CODE>, so CDF_CODE "C01"
                    // becomes "Txt_CDF_C01".
                    if (vc.getValue("LABEL_ID") != "")
                    {
                        oCmp.Caption = _Captions.Caption(UID_CODE, vc.getValue("LABEL_ID"));
                    }
                    else
                    {
                        oCmp.Caption = vc.getValue("CDF_NAME01");
                    }
                    oCmp.COLSPAN = 1;
                    oCmp.ROWSPAN = 1;
                    // The index comes from the field's ORDINAL, not from the 1000-step numbering
                    // used for fixed controls. Height is 1 here against 0 for the fixed controls.
                    oCmp.Index = vc.getInteger("ORDINAL");
                    oCmp.NEW_LINE = true;
                    oCmp.NEW_CELL = true;
                    oCmp.LINE_REVEAL = false;
                    _ZZCDFElect.Add(oCmp);
                    oXForm.AddObject(oCmp);
                }
                else if (vc.getValue("CDF_TP_CODE") == "L")
                {
                    // Same settings as the date branch, with a check box as the control.
                    AComponent oCmp = new WebCheckBox();
                    oCmp.Name = "Txt_CDF_" + vc.getValue("CDF_CODE");
                    oCmp.Length = vc.getInteger("CDF_LENGTH");
                    oCmp.Height = 1;
                    oCmp.Decimal_Point = vc.getInteger("DECIMAL_POINT");
                    oCmp.STATUS_CODE = vc.getValue("STATUS_CODE");
                    oCmp.Compulsory = !vc.getBoolean("COLUMN_NULLABLE");
                    if (vc.getValue("LABEL_ID") != "")
                    {
                        oCmp.Caption = _Captions.Caption(UID_CODE, vc.getValue("LABEL_ID"));
                    }
                    else
                    {
                        oCmp.Caption = vc.getValue("CDF_NAME01");
                    }
                    oCmp.COLSPAN = 1;
                    oCmp.ROWSPAN = 1;
                    oCmp.Index = vc.getInteger("ORDINAL");
                    oCmp.NEW_LINE = true;
                    oCmp.NEW_CELL = true;
                    oCmp.LINE_REVEAL = false;
                    _ZZCDFElect.Add(oCmp);
                    oXForm.AddObject(oCmp);
                }
                else if (vc.getValue("CDF_TP_CODE") == "N")
                {
                    // Numeric custom fields keep the DECIMAL_POINT from their definition, just as
                    // the other branches do.
                    AComponent oCmp = new WebFloatBox();
                    oCmp.Name = "Txt_CDF_"+vc.getValue("CDF_CODE");
                    oCmp.Length = vc.getInteger("CDF_LENGTH");
                    oCmp.Height = 1;
                    oCmp.Decimal_Point = vc.getInteger("DECIMAL_POINT");
                    oCmp.STATUS_CODE = vc.getValue("STATUS_CODE");
                    oCmp.Compulsory = !vc.getBoolean("COLUMN_NULLABLE");
                    if (vc.getValue("LABEL_ID") != "")
                    { 
                        oCmp.Caption = _Captions.Caption(UID_CODE,vc.getValue("LABEL_ID"));
                    }
                    else
                    {
                        oCmp.Caption = vc.getValue("CDF_NAME01");
                    }
                    oCmp.COLSPAN = 1;
                    oCmp.ROWSPAN = 1;
                    oCmp.Index = vc.getInteger("ORDINAL");
                    oCmp.NEW_LINE = true;
                    oCmp.NEW_CELL = true;
                    oCmp.LINE_REVEAL = false;
                    _ZZCDFElect.Add(oCmp);
                    oXForm.AddObject(oCmp);
                }
                else
                {
                    // Fallback for every type code not matched above.
                    AComponent oCmp = new WebTextBox();
                    oCmp.Name = "Txt_CDF_"+vc.getValue("CDF_CODE");
                    oCmp.Length = vc.getInteger("CDF_LENGTH");
                    oCmp.Height = 1;
                    oCmp.Decimal_Point = vc.getInteger("DECIMAL_POINT");
                    oCmp.STATUS_CODE = vc.getValue("STATUS_CODE");
                    oCmp.Compulsory = !vc.getBoolean("COLUMN_NULLABLE");
                    if (vc.getValue("LABEL_ID") != "")
                    { 
                        oCmp.Caption = _Captions.Caption(UID_CODE,vc.getValue("LABEL_ID"));
                    }
                    else
                    {
                        oCmp.Caption = vc.getValue("CDF_NAME01");
                    }
                    oCmp.COLSPAN = 1;
                    oCmp.ROWSPAN = 1;
                    oCmp.Index = vc.getInteger("ORDINAL");
                    oCmp.NEW_LINE = true;
                    oCmp.NEW_CELL = true;
                    oCmp.LINE_REVEAL = false;
                    _ZZCDFElect.Add(oCmp);
                    oXForm.AddObject(oCmp);
                }
			}
            // The security codes, right, stage and audit captions are registered through
            // AuthObject only when this logon ID holds the SECURITY_CODE right on this screen.
            // Without it, none of them is added.
            if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE"))
            { 
			    // NEW_LINE is set on codes 1, 3 and 5, so the six codes appear as pairs: 1 with 2,
			    // 3 with 4, 5 with 6.
			    objALTITEM_USECURITY_CODE1.NEW_LINE = true;
			    objALTITEM_USECURITY_CODE1.Name = "Txt_ALTITEM_USECURITY_CODE1";
			    objALTITEM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");
                //*** Making Security Information for customizing your data privileges. ***//
                oXForm.AuthObject(objALTITEM_USECURITY_CODE1);
                //********************************_USECURITY_CODE1
			    objALTITEM_USECURITY_CODE2.Name = "Txt_ALTITEM_USECURITY_CODE2";
			    objALTITEM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");
                //*** Making Security Information for customizing your data privileges. ***//
                oXForm.AuthObject(objALTITEM_USECURITY_CODE2);
                //********************************_USECURITY_CODE2
			    objALTITEM_USECURITY_CODE3.NEW_LINE = true;
			    objALTITEM_USECURITY_CODE3.Name = "Txt_ALTITEM_USECURITY_CODE3";
			    objALTITEM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");
                //*** Making Security Information for customizing your data privileges. ***//
                oXForm.AuthObject(objALTITEM_USECURITY_CODE3);
                //********************************_USECURITY_CODE3
			    objALTITEM_USECURITY_CODE4.Name = "Txt_ALTITEM_USECURITY_CODE4";
			    objALTITEM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");
                //*** Making Security Information for customizing your data privileges. ***//
                oXForm.AuthObject(objALTITEM_USECURITY_CODE4);
                //********************************_USECURITY_CODE4
			    objALTITEM_USECURITY_CODE5.NEW_LINE = true;
			    objALTITEM_USECURITY_CODE5.Name = "Txt_ALTITEM_USECURITY_CODE5";
			    objALTITEM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");
                //*** Making Security Information for customizing your data privileges. ***//
                oXForm.AuthObject(objALTITEM_USECURITY_CODE5);
                //********************************_USECURITY_CODE5
			    objALTITEM_USECURITY_CODE6.Name = "Txt_ALTITEM_USECURITY_CODE6";
			    objALTITEM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");
                //*** Making Security Information for customizing your data privileges. ***//
                oXForm.AuthObject(objALTITEM_USECURITY_CODE6);
                //********************************_USECURITY_CODE6
			    objALTITEM_USECURITY_RIGHT.NEW_LINE = true;
			    // The security right starts a line and the stage caption, set with NEW_LINE false,
			    // follows it. Render later fills the stage caption from ZZVIEW_STAGEU_CODE.
			    objALTITEM_USECURITY_RIGHT.Name = "Txt_ALTITEM_USECURITY_RIGHT";
			    objALTITEM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
                //*** Making Security Information for customizing your data privileges. ***//
                oXForm.AuthObject(objALTITEM_USECURITY_RIGHT);
                //********************************_USECURITY_RIGHT
			    objALTITEM_USTAGE_CODE.NEW_LINE = false;
			    objALTITEM_USTAGE_CODE.Name = "Txt_ALTITEM_USTAGE_CODE";
			    objALTITEM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");
                //*** Making Security Information for customizing your data privileges. ***//
                oXForm.AuthObject(objALTITEM_USTAGE_CODE);
                //********************************_USTAGE_CODE
			    objALTITEM_UZADD_DATE.NEW_LINE = true;
			    // Added date and user form one line, and changed date and user the next.
			    objALTITEM_UZADD_DATE.Name = "Txt_ALTITEM_UZADD_DATE";
			    objALTITEM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_DATE");
                //*** Making Security Information for customizing your data privileges. ***//
                oXForm.AuthObject(objALTITEM_UZADD_DATE);
                //********************************_UZADD_DATE
			    objALTITEM_UZADD_USER.Name = "Txt_ALTITEM_UZADD_USER";
			    objALTITEM_UZADD_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_USER");
                //*** Making Security Information for customizing your data privileges. ***//
                oXForm.AuthObject(objALTITEM_UZADD_USER);
                //********************************_UZADD_USER
			    objALTITEM_UZCHG_DATE.NEW_LINE = true;
			    objALTITEM_UZCHG_DATE.Name = "Txt_ALTITEM_UZCHG_DATE";
			    objALTITEM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");
                //*** Making Security Information for customizing your data privileges. ***//
                oXForm.AuthObject(objALTITEM_UZCHG_DATE);
                //********************************_UZCHG_DATE
			    objALTITEM_UZCHG_USER.Name = "Txt_ALTITEM_UZCHG_USER";
			    objALTITEM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_USER");
                //*** Making Security Information for customizing your data privileges. ***//
                oXForm.AuthObject(objALTITEM_UZCHG_USER);
                //********************************_UZCHG_USER
            }
            // Added with HIDDEN status whether or not the permission check passed.
            objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";//UXDIR_CODE
            objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
            objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
            objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
            // 102002 falls between ASSM_NO at 102000 and ASSM_NAME01 at 103000.
            objDATA_VFS_UXDIR_CODE.Index = 102002;
            objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
            oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
            // The screen-code caption is registered outside the permission block, with its text
            // fixed to the screen code.
            objALTITEM_XUID_CODE.NEW_LINE = true;
            objALTITEM_XUID_CODE.Name = "Txt_ALTITEM_XUID_CODE";
            objALTITEM_XUID_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_XUID_CODE");
            objALTITEM_XUID_CODE.Text = "UID02169A";
            //*** Making Security Information for customizing your data privileges. ***//
            oXForm.AuthObject(objALTITEM_XUID_CODE);
            _Captions.Caption(UID_CODE,"lbl_XUID_CODE");
            //********************************_XUID_CODE
			//*** Object Define...  ***//
            objXDepend.Process();
            // Dependencies are processed and attached after every control is on the form, before
            // the form is added to the window.
            oXForm.AddXDepend(objXDepend.Depends);
			//*** Object Depend Define ***//
			oWindow.AddWebForm(oXForm);
			//*** Finish Panel... ***//
			// create Wxf Panel Area.
			_WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
			// The grid is named Wxf, bound to query QID02169A, shows 15 rows a page, and starts in
			// VIEW status.
			_WebCellsPanel.Name = "Wxf";
			_WebCellsPanel.UID_CODE = UID_CODE;
			_WebCellsPanel.USQL_CODE = "QID02169A";
			_WebCellsPanel.STATUS_CODE = "VIEW";
			_WebCellsPanel.IsRender = true;
			_WebCellsPanel.DbName = DbName;
			_WebCellsPanel.PageSize = 15;
			// Its OnInit runs after the properties above are set. WxfLook_Up is set only
			// afterwards.
			_WebCellsPanel.OnInit(objHttpContext);
            _WebCellsPanel.WxfLook_Up = true;
            // The grid joins the window only when it has a query code. USQL_CODE was set to
            // QID02169A just above.
            if (_WebCellsPanel.USQL_CODE != "") { oWindow.AddWxfPanel(_WebCellsPanel); }

			oWindow.DbName = DbName;
			// The window initialises last, after its panels, lookup, form and grid are all
			// attached.
			oWindow.OnInit(objHttpContext);
		}
        #endregion

        #region OnRender Method Area ...
        /// <summary>
        /// Member Define Class ('UID02169AV')OnRender
        /// </summary>
        public void Render(HtmlTextWriter objTextWriter)
		{
            // Writes the grid's view status and the current stage into the UID02169A panel entry
            // before the toolbars are built.
            objWebPanels.setValue("UID02169A", "view_status", _WebCellsPanel.VIEW_STATUS);
            objWebPanels["UID02169A", "stage"] = ZZVIEW_STAGEU_CODE;
            // Basic buttons come first and set objWebBTNS. The function buttons, UID02169A_FUNS
            // and Basic_VFS, and then the ADVANCE print buttons are appended in that order. All
            // three builders take the entity's DATA_STATUS_CODE.
            dbToolbar crtTlbar = new dbToolbar(); 
			crtTlbar.BTNS_CODE = "BASIC;";
			crtTlbar.UID_CODE = UID_CODE;
			crtTlbar.Trans = Trans;
            crtTlbar.DATA_STATUS_CODE = _UID02169AEntity.DATA_STATUS_CODE;
			crtTlbar.Process();
			objWebBTNS = crtTlbar.XWebBTNS;

            ZZBTNS objFunsBTNS = new ZZBTNS();
            objFunsBTNS.BTNS_CODE = "UID02169A_FUNS;Basic_VFS";
            objFunsBTNS.UID_CODE = UID_CODE;
            objFunsBTNS.BTN_CLASS_CODE = "FUNS";
            objFunsBTNS.Trans = Trans;
            objFunsBTNS.DATA_STATUS_CODE = _UID02169AEntity.DATA_STATUS_CODE;
            objFunsBTNS.Process();
            // A builder may leave BTNS null, and the check skips AddRange in that case.
            if (objFunsBTNS.BTNS != null)
            {
                objWebBTNS.AddRange(objFunsBTNS.BTNS);
            }

            ZZBTNS objPrintBTNS = new ZZBTNS();
            objPrintBTNS.BTNS_CODE = "ADVANCE;UID02169A";
            objPrintBTNS.UID_CODE = UID_CODE;
            objPrintBTNS.BTN_CLASS_CODE = "PRINT";
            objPrintBTNS.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            objPrintBTNS.Trans = Trans;
            objPrintBTNS.DATA_STATUS_CODE = _UID02169AEntity.DATA_STATUS_CODE;
            objPrintBTNS.Process();
            if (objPrintBTNS.BTNS != null)
            {
                objWebBTNS.AddRange(objPrintBTNS.BTNS);
            }
            // The merged button list goes to the window once both optional groups have been
            // appended.
            oWindow.AddToolBar(objWebBTNS);
            objALTITEM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
            // The view status and stage are written back into the status store. The same values go
            // to the window and grid, so they are carried with the rendered page.
            _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.Trans = Trans;
			//***** Wxf Panel Area ***** //
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.ZZEventArgs = ZZEventArgs;
			// Points the grid at the entity's PK_DATA.
			_WebCellsPanel.Pointer_Value = _UID02169AEntity.PK_DATA;
			if (_WebCellsPanel.USQL_CODE != "")
			{
				// Two equality filters on ALTITEM.ASSM_NO and ALTITEM.ITEM_NO take their values
				// from the XASSM_NO and XITEM_NO keys of the UID02161A panel entry.
				_WebCellsPanel.AddSimpleWhereClause("ALTITEM","ASSM_NO",objWebPanels["UID02161A","XASSM_NO"]);
				_WebCellsPanel.AddSimpleWhereClause("ALTITEM","ITEM_NO",objWebPanels["UID02161A","XITEM_NO"]);
                // A search filter is added only when both the chosen column and the typed text are
                // non-empty. Otherwise the grid keeps just the two key filters.
                if(_WebOption.Text != "" && _WebLookup.Text != "")
                {
		            // Builds the any-column list. Each column is prefixed with ";", giving
		            // ";ALTITEM.ASSM_NO;ALTITEM.ITEM_NO;…;ALTITEM.ALT_RMKS" with seven entries.
		            string WxF_Search = "";
		            WxF_Search += ";" + "ALTITEM.ASSM_NO";
		            WxF_Search += ";" + "ALTITEM.ITEM_NO";
		            WxF_Search += ";" + "ALTITEM.ALT_ITEM";
		            WxF_Search += ";" + "ALTITEM.PRI_CODE";
		            WxF_Search += ";" + "ALTITEM.ALT_REFX";
		            WxF_Search += ";" + "ALTITEM.ALT_LOCX";
		            WxF_Search += ";" + "ALTITEM.ALT_RMKS";

                    ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
		            // Text that already contains ";" is treated as a column list. The exact value
		            // ZZLOOKUP_ANY_COLUMN is replaced by the seven-column list. Any other value is
		            // one column, so option "ALTITEM.PRI_CODE" with text "A1" calls
		            // AddXWhereClause("", "ALTITEM.PRI_CODE", "A1").
		            if (_WebOption.Text.IndexOf(";") >= 0) { _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text); } 
		            else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN") { _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", WxF_Search, _WebLookup.Text); } 
		            else { _WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text); }
                }
            }
			// Process runs only after every filter is in place, so filters added after this line
			// would not affect this page.
			_WebCellsPanel.Process();
			//***** Finish Wxf Panel Area. ***** //
			oWindow.WindowsStatus = _STATUS_DATA;
			oWindow.UID_CODE = "UID02169A";
			oWindow.Template = "";
			oWindow.Trans = Trans;
			oWindow.Exceptions = Exceptions;
			oWindow.Render(objTextWriter);
		}
		#endregion 

         
        

		#region Entity Instance
		/// <summary>
		/// Get or Set an Entity of UID02169AE
		/// </summary>
		public UID02169AE Entity
		{
			// Swaps the entity that setValue fills and getValue reads. Render also takes PK_DATA
			// and DATA_STATUS_CODE from whichever entity is set.
			set { _UID02169AEntity = value; }
			get { return _UID02169AEntity; }
		}

        public string ZZLookup
        {
            // Pass-through to the lookup's Text, which Render uses as the search value.
            get { return _WebLookup.Text; }
            set { _WebLookup.Text = value; }
        }
        public string ZZWebOption
        {
            // Pass-through to the option's Text, which Render reads as a single column, a
            // ";"-separated list or ZZLOOKUP_ANY_COLUMN.
            get { return _WebOption.Text; }
            set { _WebOption.Text = value; }
        }
        public WebPanels ZZPanels
        {
            // Replaced by OnInit, so a panel set before OnInit is lost, while one set afterwards
            // is the one getValue and Render use.
            get { return objWebPanels; }
            set { objWebPanels = value; }
        }
        #endregion

        #region XMember Method Area ...
        /// <summary>
        /// Get or Set a DbName of DbName
        /// </summary>
        public string DbName
		{
			// OnInit overwrites this with ZZGeneral.DbName() and then builds the StreamContext,
			// captions, window and grid from it.
			get { return _DbName; }
			set { _DbName = value; }
		}
		/// <summary>
		/// Get or Set a ZZLiveBlock of ZZLiveBlock
		/// </summary>
		public string ZZLiveBlock
		{
			// Filled from the status store in OnInit, and names the live block used for the logon
			// ID and language.
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; }
		}
		/// <summary>
		/// Get or Set a ZZLOGON_ID of ZZLOGON_ID
		/// </summary>
		public string ZZLOGON_ID
		{
			// Set in OnInit from the live block, and used as the user for the AccessRight check.
			get { return _ZZLOGON_ID; }
			set { _ZZLOGON_ID = value; }
		}
		/// <summary>
		/// Get or Set a ZZEventOpts of Event Opts
		/// </summary>
		public string ZZEventOpts
		{
			get { return _ZZEventOpts; }
			set { _ZZEventOpts = value; }
		}
		/// <summary>
		/// Get or Set a ZZVIEW_STATUS_CODE of View Status
		/// </summary>
		public string ZZVIEW_STATUS_CODE
		{
			// Loaded in OnInit, then pushed to the status store, window and grid in Render. A
			// value set between the two calls is what gets rendered.
			get { return _ZZVIEW_STATUS_CODE; }
			set { _ZZVIEW_STATUS_CODE = value; }
		}
		/// <summary>
		/// Get or Set a ZZVIEW_STAGEU_CODE of View Stageu
		/// </summary>
		public string ZZVIEW_STAGEU_CODE
		{
			// Besides the status, window and grid, Render also writes it into the stage caption,
			// the print buttons and the panel entry.
			get { return _ZZVIEW_STAGEU_CODE; }
			set { _ZZVIEW_STAGEU_CODE = value; }
		}
		/// <summary>
		/// Get or Set a ZZEventStatus of Event Status
		/// </summary>
		public string ZZEventStatus
		{
			get { return _ZZEventStatus; }
			set { _ZZEventStatus = value; }
		}
		/// <summary>
		/// Get or Set a ZZEventStage of Event Stage
		/// </summary>
		public string ZZEventStage
		{
			get { return _ZZEventStage; }
			set { _ZZEventStage = value; }
		}
		/// <summary>
		/// Get or Set a ZZEventArgs of Event Args
		/// </summary>
		public string ZZEventArgs
		{
			// Loaded in OnInit and passed to the grid in Render.
			get { return _ZZEventArgs; }
			set { _ZZEventArgs = value; }
		}
		/// <summary>
		/// Get or Set a LOGON_LANG of LOGON_LANG
		/// </summary>
		public string LOGON_LANG
		{
			// Loaded in OnInit from the status store, with the live block as fallback, and passed
			// to the window.
			get { return _LOGON_LANG; }
			set { _LOGON_LANG = value; }
		}
		/// <summary>
		/// Get or Set a ATVT_CODE of ATVT_CODE
		/// </summary>
		public string ATVT_CODE
		{
			// Only stored: nothing else in this class reads it.
			get { return _ATVT_CODE; }
			set { _ATVT_CODE = value; }
		}

		/// <summary>
		/// Get or Set a DATA_STATUS_CODE
		/// </summary>
		public string DATA_STATUS_CODE
		{
			// Holds the screen-level value, which starts as NONE. The entity keeps a separate
			// DATA_STATUS_CODE that the toolbars use.
			get { return _DATA_STATUS_CODE; }
			set { _DATA_STATUS_CODE = value; }
		}
		#endregion
	}
}
#endregion
