/*
 * Edits rows of PORDTLM for the PO_NO picked on the UID02580A tab, moving values between form
 * controls and a UID02580BBB business object. _Init opens a writeable and a read-only
 * StreamContext, checks the session and access rights, and builds the form, lookup options, CDF
 * fields and list grid. _Process runs the base action only when Authorize is set, rolls back on
 * exceptions and always closes the writeable context. Add and update run Save, the business call,
 * Trans.Commit, then Restore. _Process_Aft filters the grid, and _Render draws the window and then
 * closes the read-only context.
 */
using System;
using System.Web;
using System.Text;
using System.IO;
using System.Collections.Generic;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Wxf;
using Ixlelin.Framework.Business;
using Dot.StreamObject;

namespace Ixlelin.UserPanel
{
	public class UID02580BUI: BaseAction
	{
		/// <summary>
		/// Tag passed as the first argument of every ZZTrace and ZZDebug write in this class, so
		/// all log lines from this panel share one source name.
		/// </summary>
		private const string ZFILE_NAME		= "UID02580BUI";
		/// <summary>
		/// Handed to the list grid as its ZZMUKI_EDITION in _Init; nothing else in this class reads
		/// it.
		/// </summary>
		private const string IXLELIN_EDITION	= "MIN";

        //	Declaration for all Panel inside one UI (this panel)
        private UID02580BBB oBusinessLogic							= new UID02580BBB();
        /// <summary>
        /// Built only inside the authorized branch of _Init, so it stays null whenever the session,
        /// login or ACCESS check fails.
        /// </summary>
        private Ixlelin.Framework.UI.XForm							oXForm;
        /// <summary>
        /// Answers the ACCESS check that gates the whole form and the SECURITY_CODE check that
        /// decides whether the audit captions are added; it reads through ReadMode.
        /// </summary>
        private ZZDocsPermission								_DocsPermission						= new ZZDocsPermission();
        /// <summary>
        /// Reused for several calls in one request: _Retrieve sets only UDEF_CODE, while _UserDef
        /// also sets Events, STATUS_CODE and Sender before calling UserDefine.
        /// </summary>
        private XEventArgs										objXEventArgs						= new XEventArgs();
        /// <summary>
        /// Per-request status bag bound to the HttpContext in _Init; it supplies the live block,
        /// event status, stage and language, and _Render writes ZZXNowState and ZZStageCode back
        /// into it before the window renders.
        /// </summary>
        private XStatus											objXStatus							= new XStatus();
        /// <summary>
        /// Quick-search text typed by the user; its value becomes the search value in LOOKUP
        /// retrieves and the grid's where clause in _Process_Aft.
        /// </summary>
        private WebLookup										objWebLookup						= new WebLookup();
        /// <summary>
        /// Column chooser for the quick search; its Text is either a column name, a ';'-separated
        /// column list, "ZZLOOKUP_ANY_COLUMN" or empty, and each case is handled separately in
        /// _Retrieve and _Process_Aft.
        /// </summary>
        private WebOption										objWebOption						= new WebOption();
        private Window											oWindow								= new Window();
        /// <summary>
        /// Assigned from dbTab.Panels in _Init before the access check, so _Render can write to it
        /// even when access is refused. Values are addressed by tab code and name;
        /// "UID02580A"/"XPO_NO" is the header's order number that scopes every retrieve and the
        /// grid here.
        /// </summary>
        private WebPanels										objWebPanels;
        private WebBTNS											objWebBTNS							= new WebBTNS();
        /// <summary>
        /// Paged list grid; it is added to the window only when its USQL_CODE is non-empty, which
        /// _Init sets to "QID02580B" in the authorized branch.
        /// </summary>
        private WebCellsPanel									oWebWxfPanel						= new WebCellsPanel();
        /// <summary>
        /// Detail grid; _Init gives it an empty USQL_CODE, so it is not added to the window, though
        /// _Process_Aft still configures it and calls its Process.
        /// </summary>
        private WebCellsPanel									oWebWxfDetal						= new WebCellsPanel();

        //	Declaration for caption field
        private WebCaption										objPORDTLM_USECURITY_CODE1			= new WebCaption();
        /// <summary>
        /// The USECURITY_CODE, UZADD/UZCHG and USECURITY_RIGHT captions are filled by Restore on
        /// every restore, but are put on the form only when the user holds the SECURITY_CODE right.
        /// </summary>
        private WebCaption										objPORDTLM_USECURITY_CODE2			= new WebCaption();
        private WebCaption										objPORDTLM_USECURITY_CODE3			= new WebCaption();
        private WebCaption										objPORDTLM_USECURITY_CODE4			= new WebCaption();
        private WebCaption										objPORDTLM_USECURITY_CODE5			= new WebCaption();
        private WebCaption										objPORDTLM_USECURITY_CODE6			= new WebCaption();
        private WebCaption										objPORDTLM_UZADD_DATE				= new WebCaption();
        private WebCaption										objPORDTLM_UZADD_USER				= new WebCaption();
        private WebCaption										objPORDTLM_UZCHG_DATE				= new WebCaption();
        private WebCaption										objPORDTLM_UZCHG_USER				= new WebCaption();
        private WebCaption										objPORDTLM_USECURITY_RIGHT			= new WebCaption();
        /// <summary>
        /// Shows the current stage code; _Render sets its Text from ZZStageCode just before
        /// user-defined settings are applied.
        /// </summary>
        private WebCaption										objPORDTLM_USTAGE_CODE				= new WebCaption();
        /// <summary>
        /// Hidden box carrying the business object's UXDIR_CODE, set in Restore and never copied
        /// back by Save.
        /// </summary>
        private WebHideBox										objDATA_VFS_UXDIR_CODE				= new WebHideBox();
        /// <summary>
        /// Its Text is fixed to "UID02580B" in _Init and added to the form with AuthObject.
        /// </summary>
        private WebCaption										objPORDTLM_XUID_CODE				= new WebCaption();



        //	Declaration for all CDF Label element inside a panel.
        private List<AComponent>								_ZZCDFElect							= new List<AComponent>();

        //	Declaration for Event Status In action
        private string											_ATVT_CODE							= "";
        /// <summary>
        /// Starts at "NONE", becomes "DATA" after an add or update, and otherwise mirrors the
        /// business object's DATA_STATUS after retrieve or user actions; _Render passes it to the
        /// toolbar.
        /// </summary>
        private string											_DATA_STATUS						= "NONE";
        private bool											_AjaxCallback						= false;
        /// <summary>
        /// Caption source for every label; _Init replaces it with a fully configured instance, and
        /// the license branch of _Process builds yet another one before reading a message.
        /// </summary>
        private ZZCaptions										objULabel							= new ZZCaptions();
        /// <summary>
        /// Applies per-field user-defined settings to each data control during _Render, with the
        /// stage code set there.
        /// </summary>
        private ZZUSRDefine										objZZUSRDefine						= new ZZUSRDefine();
        /// <summary>
        /// Data-entry controls, one per business key that Save, Restore, _Default and Empty copy; a
        /// control added here must be wired into all four, or its value is lost or left stale.
        /// </summary>
        private WebTextBox										objPORDTLM_PO_NO					= new WebTextBox();
        private WebTextBox										objPORDTLM_PO_DT					= new WebTextBox();
        private WebDigitBox										objPORDTLM_SERIAL_NO				= new WebDigitBox();
        private WebTextBox										objPORDTLM_ITEM_NO					= new WebTextBox();
        /// <summary>
        /// Pick-list browser attached to the ITEM_NO box in _Init; objPORDTLM_UOM_CODEBrw plays the
        /// same role for UOM_CODE.
        /// </summary>
        private WebBrowser										objPORDTLM_ITEM_NOBrw				= new WebBrowser();
        private WebTextBox										objVARIABLE_ITEM_NAME01				= new WebTextBox();
        private WebTextBox										objVARIABLE_ITEM_NAME02				= new WebTextBox();
        private WebFloatBox										objPORDTLM_PO_REQ_QTY				= new WebFloatBox();
        private WebFloatBox										objPORDTLM_PO_REC_QTY				= new WebFloatBox();
        private WebFloatBox										objPORDTLM_PO_UNIT_PRICE			= new WebFloatBox();
        private WebFloatBox										objPORDTLM_UNIT_RATE				= new WebFloatBox();
        private WebDateBox										objPORDTLM_PO_REQ_DATE				= new WebDateBox();
        private WebTextBox										objPORDTLM_UOM_CODE					= new WebTextBox();
        private WebBrowser										objPORDTLM_UOM_CODEBrw				= new WebBrowser();
        private WebMemoBox										objPORDTLM_PO_DT_RMKS				= new WebMemoBox();
        #region 	Method Event
		/// <summary>
		/// The public overrides in this region only forward to the private underscore methods,
		/// which hold the actual work.
		/// </summary>
		public override void OnRetrieve(string cDefined_Code)
		{
			_Retrieve( cDefined_Code);
		}
		public override void OnRetrieveParent(string cDefined_Code)
		{
			_RetrieveParent( cDefined_Code);
		}
		//ADD NEW
		public override void OnAddNew()
		{
			_AddNew();
		}
		//UPDATE
		public override void OnUpdate()
		{
			_Update();
		}
		//DELETE
		public override void OnDelete()
		{
			_Delete();
		}
		//USER DEFINED
		public override void OnUserDef(string cAction_Code, string cDefined_Code)
		{
			_UserDef(cAction_Code, cDefined_Code);
		}

		/// <summary>
		/// Must run before any other event here: it creates the transactions, panels, form and
		/// business object state that every later method relies on.
		/// </summary>
		public override void OnInit(HttpContext objHttpContext)
		{
			_Init(objHttpContext);
		}

		/// <summary>
		/// Hook before processing; the method it calls is empty.
		/// </summary>
		public override void Process_Bef()
		{
			_Process_Bef();
		}
		/// <summary>
		/// Wraps the base action in exception handling, rollback and the closing of Trans.
		/// </summary>
		public override void Process()
		{
			_Process();
		}
		/// <summary>
		/// Runs after the main action, filtering and loading the grids and checking the session in.
		/// </summary>
		public override void Process_Aft(){
			_Process_Aft();
		}
		#region 	Drawing Method
		/// <summary>
		/// Draws toolbars and the window, then closes ReadMode, so it has to be the last step that
		/// reads data.
		/// </summary>
		public override void Render( System.Web.UI.HtmlTextWriter objTextWriter)
		{
			_Render(objTextWriter);
		}
		/// <summary>
		/// The VContexts overload ends in an empty method and produces no output.
		/// </summary>
		public override void Render( VContexts oVContexts)
		{
			_Render(oVContexts);
		}
		#endregion
		#endregion

		#region 	Method Event Function
		/// <summary>
		/// Prepares default values for a new row under the header order.
		/// </summary>
		public override void OnDefault()
		{
			_Default();
		}

		#region 	Other Function
		/// <summary>
		/// Copies every data control's text into the business object under its column key, before
		/// AddNew, Update, Delete or UserDefine. Audit, security and UXDIR values are not copied,
		/// so they come only from what the business object already holds.
		/// </summary>
		private void Save()
		{
			oBusinessLogic["PO_NO"] = objPORDTLM_PO_NO.Text;
			oBusinessLogic["PO_DT"] = objPORDTLM_PO_DT.Text;
			oBusinessLogic["SERIAL_NO"] = objPORDTLM_SERIAL_NO.Text;
			oBusinessLogic["ITEM_NO"] = objPORDTLM_ITEM_NO.Text;
			oBusinessLogic["ITEM_NAME01"] = objVARIABLE_ITEM_NAME01.Text;
			oBusinessLogic["ITEM_NAME02"] = objVARIABLE_ITEM_NAME02.Text;
			oBusinessLogic["PO_REQ_QTY"] = objPORDTLM_PO_REQ_QTY.Text;
			oBusinessLogic["PO_REC_QTY"] = objPORDTLM_PO_REC_QTY.Text;
			oBusinessLogic["PO_UNIT_PRICE"] = objPORDTLM_PO_UNIT_PRICE.Text;
			oBusinessLogic["UNIT_RATE"] = objPORDTLM_UNIT_RATE.Text;
			oBusinessLogic["PO_REQ_DATE"] = objPORDTLM_PO_REQ_DATE.Text;
			oBusinessLogic["UOM_CODE"] = objPORDTLM_UOM_CODE.Text;
			oBusinessLogic["PO_DT_RMKS"] = objPORDTLM_PO_DT_RMKS.Text;

		}

		/// <summary>
		/// Reverse of Save, plus the read-only audit, security and UXDIR values; called after each
		/// successful action so the screen shows what the business object now holds, including any
		/// values it changed.
		/// </summary>
		private void Restore()
		{
			// Stores the row's PO_NO under this tab's own key "UID02580B", unlike the "UID02580A"
			// key that retrieves read from.
			objWebPanels["UID02580B", "XPO_NO"] = oBusinessLogic.getValue("PO_NO");
			objPORDTLM_PO_NO.Text = oBusinessLogic.getValue("PO_NO");
			objPORDTLM_PO_DT.Text = oBusinessLogic.getValue("PO_DT");
			objPORDTLM_SERIAL_NO.Text = oBusinessLogic.getValue("SERIAL_NO");
			objPORDTLM_ITEM_NO.Text = oBusinessLogic.getValue("ITEM_NO");
			objVARIABLE_ITEM_NAME01.Text = oBusinessLogic.getValue("ITEM_NAME01");
			objVARIABLE_ITEM_NAME02.Text = oBusinessLogic.getValue("ITEM_NAME02");
			objPORDTLM_PO_REQ_QTY.Text = oBusinessLogic.getValue("PO_REQ_QTY");
			objPORDTLM_PO_REC_QTY.Text = oBusinessLogic.getValue("PO_REC_QTY");
			objPORDTLM_PO_UNIT_PRICE.Text = oBusinessLogic.getValue("PO_UNIT_PRICE");
			objPORDTLM_UNIT_RATE.Text = oBusinessLogic.getValue("UNIT_RATE");
			objPORDTLM_PO_REQ_DATE.Text = oBusinessLogic.getValue("PO_REQ_DATE");
			objPORDTLM_UOM_CODE.Text = oBusinessLogic.getValue("UOM_CODE");
			objPORDTLM_PO_DT_RMKS.Text = oBusinessLogic.getValue("PO_DT_RMKS");
			objPORDTLM_USECURITY_CODE1.Text = oBusinessLogic.USECURITY_CODE1;
			objPORDTLM_USECURITY_CODE2.Text = oBusinessLogic.USECURITY_CODE2;
			objPORDTLM_USECURITY_CODE3.Text = oBusinessLogic.USECURITY_CODE3;
			objPORDTLM_USECURITY_CODE4.Text = oBusinessLogic.USECURITY_CODE4;
			objPORDTLM_USECURITY_CODE5.Text = oBusinessLogic.USECURITY_CODE5;
			objPORDTLM_USECURITY_CODE6.Text = oBusinessLogic.USECURITY_CODE6;
			// USECURITY_RIGHT is not a string on the business object, hence the ToString before it
			// reaches the caption.
			objPORDTLM_USECURITY_RIGHT.Text = oBusinessLogic.USECURITY_RIGHT.ToString();
			objPORDTLM_UZADD_DATE.Text = oBusinessLogic.UZADD_DATE;
			objPORDTLM_UZADD_USER.Text = oBusinessLogic.UZADD_USER;
			objPORDTLM_UZCHG_DATE.Text = oBusinessLogic.UZCHG_DATE;
			objPORDTLM_UZCHG_USER.Text = oBusinessLogic.UZCHG_USER;
			objDATA_VFS_UXDIR_CODE.Text = oBusinessLogic.UXDIR_CODE;
		}

		/// <summary>
		/// Like Restore but only for the data fields, with a debug line for every value, and
		/// without audit fields or writing to objWebPanels.
		/// </summary>
		private void _Default()
		{
			// PO_NO must be set from the header tab before Default runs, so the defaults are
			// computed for the order chosen on UID02580A.
			oBusinessLogic["PO_NO"] = objWebPanels["UID02580A", "XPO_NO"];

			ZZDebug.Write(ZFILE_NAME, "PO_NO=" + oBusinessLogic.getValue("PO_NO"));

			// Reads every value back afterwards, because Default may replace any field, including
			// PO_NO.
			oBusinessLogic.Default();
			objPORDTLM_PO_NO.Text = oBusinessLogic.getValue("PO_NO");
			ZZDebug.Write(ZFILE_NAME, "PO_NO=" + oBusinessLogic.getValue("PO_NO"));
			objPORDTLM_PO_DT.Text = oBusinessLogic.getValue("PO_DT");
			ZZDebug.Write(ZFILE_NAME, "PO_DT=" + oBusinessLogic.getValue("PO_DT"));
			objPORDTLM_SERIAL_NO.Text = oBusinessLogic.getValue("SERIAL_NO");
			ZZDebug.Write(ZFILE_NAME, "SERIAL_NO=" + oBusinessLogic.getValue("SERIAL_NO"));
			objPORDTLM_ITEM_NO.Text = oBusinessLogic.getValue("ITEM_NO");
			ZZDebug.Write(ZFILE_NAME, "ITEM_NO=" + oBusinessLogic.getValue("ITEM_NO"));
			objVARIABLE_ITEM_NAME01.Text = oBusinessLogic.getValue("ITEM_NAME01");
			ZZDebug.Write(ZFILE_NAME, "ITEM_NAME01=" + oBusinessLogic.getValue("ITEM_NAME01"));
			objVARIABLE_ITEM_NAME02.Text = oBusinessLogic.getValue("ITEM_NAME02");
			ZZDebug.Write(ZFILE_NAME, "ITEM_NAME02=" + oBusinessLogic.getValue("ITEM_NAME02"));
			objPORDTLM_PO_REQ_QTY.Text = oBusinessLogic.getValue("PO_REQ_QTY");
			ZZDebug.Write(ZFILE_NAME, "PO_REQ_QTY=" + oBusinessLogic.getValue("PO_REQ_QTY"));
			objPORDTLM_PO_REC_QTY.Text = oBusinessLogic.getValue("PO_REC_QTY");
			ZZDebug.Write(ZFILE_NAME, "PO_REC_QTY=" + oBusinessLogic.getValue("PO_REC_QTY"));
			objPORDTLM_PO_UNIT_PRICE.Text = oBusinessLogic.getValue("PO_UNIT_PRICE");
			ZZDebug.Write(ZFILE_NAME, "PO_UNIT_PRICE=" + oBusinessLogic.getValue("PO_UNIT_PRICE"));
			objPORDTLM_UNIT_RATE.Text = oBusinessLogic.getValue("UNIT_RATE");
			ZZDebug.Write(ZFILE_NAME, "UNIT_RATE=" + oBusinessLogic.getValue("UNIT_RATE"));
			objPORDTLM_PO_REQ_DATE.Text = oBusinessLogic.getValue("PO_REQ_DATE");
			ZZDebug.Write(ZFILE_NAME, "PO_REQ_DATE=" + oBusinessLogic.getValue("PO_REQ_DATE"));
			objPORDTLM_UOM_CODE.Text = oBusinessLogic.getValue("UOM_CODE");
			ZZDebug.Write(ZFILE_NAME, "UOM_CODE=" + oBusinessLogic.getValue("UOM_CODE"));
			objPORDTLM_PO_DT_RMKS.Text = oBusinessLogic.getValue("PO_DT_RMKS");
			ZZDebug.Write(ZFILE_NAME, "PO_DT_RMKS=" + oBusinessLogic.getValue("PO_DT_RMKS"));
			// Copies the incoming event status and stage into the state that _Render writes back,
			// so the next request starts from them.
			ZZXNowState = base.ZZEventStatus;
			ZZStageCode = base.ZZEventStage;
		}

		/// <summary>
		/// Blanks every field except PO_NO on both the controls and the business object after a
		/// delete, keeping the row tied to the same header order.
		/// </summary>
		private void Empty()
		{
			// Keeps the PO_DT of the deleted row in PREV_DATA, because the PO_DT control and field
			// are blanked next and the NEXT retrieve in _Delete then reads an empty PO_DT from the
			// control.
			oBusinessLogic.PREV_DATA = oBusinessLogic.PO_DT;
			objPORDTLM_PO_DT.Text = "";
			objPORDTLM_SERIAL_NO.Text = "";
			objPORDTLM_ITEM_NO.Text = "";
			objVARIABLE_ITEM_NAME01.Text = "";
			objVARIABLE_ITEM_NAME02.Text = "";
			objPORDTLM_PO_REQ_QTY.Text = "";
			objPORDTLM_PO_REC_QTY.Text = "";
			objPORDTLM_PO_UNIT_PRICE.Text = "";
			objPORDTLM_UNIT_RATE.Text = "";
			objPORDTLM_PO_REQ_DATE.Text = "";
			objPORDTLM_UOM_CODE.Text = "";
			objPORDTLM_PO_DT_RMKS.Text = "";
			// The business fields are cleared as well as the controls, so a Restore after a failed
			// retrieve cannot bring back the deleted row's values.
			oBusinessLogic["PO_DT"] = "";
			oBusinessLogic["SERIAL_NO"] = "";
			oBusinessLogic["ITEM_NO"] = "";
			oBusinessLogic["ITEM_NAME01"] = "";
			oBusinessLogic["ITEM_NAME02"] = "";
			oBusinessLogic["PO_REQ_QTY"] = "";
			oBusinessLogic["PO_REC_QTY"] = "";
			oBusinessLogic["PO_UNIT_PRICE"] = "";
			oBusinessLogic["UNIT_RATE"] = "";
			oBusinessLogic["PO_REQ_DATE"] = "";
			oBusinessLogic["UOM_CODE"] = "";
			oBusinessLogic["PO_DT_RMKS"] = "";
		}

		#endregion

		#region 	Method Trigger
		/// <summary>
		/// Each trigger stage forwards the action code unchanged to the business object.
		/// </summary>
		public override void TriggerBef(string cAction)
		{
			oBusinessLogic.TriggerBef(cAction);
		}
		/// <summary>
		/// Fixed order: before-hook, main trigger, after-hook; all three go to the business object
		/// with the same cAction.
		/// </summary>
		public override void Trigger(string cAction)
		{
			TriggerBef(cAction);
			oBusinessLogic.Trigger(cAction);
			TriggerAft(cAction);
		}
        public override void TriggerAft(string cAction)
		{
			oBusinessLogic.TriggerAft(cAction);
		}
		#endregion
		#endregion

		#region 	Method Retrieve,AddNew,Update,Delete
		///----------------------
		///	Method For Retrieve
		///----------------------
		private void _Retrieve(string cDefined_Code)
		{
			// Marks the activity for this request; the property is only stored here and not read
			// elsewhere in this class.
			ATVT_CODE											= "RETRIEVE";
			// Retrieve receives the defined code through objXEventArgs.UDEF_CODE, e.g. "LOOKUP",
			// "PICKUP", "ACTIVETAB", "FIRST" or "NEXT".
			objXEventArgs.UDEF_CODE								= cDefined_Code;

			// LOOKUP sets the search key and records the lookup text and column in objWebPanels,
			// so a later ACTIVETAB retrieve can put them back into the lookup box and column
			// chooser.
			if (cDefined_Code == "LOOKUP")
			{
                if (objWebOption.Text != "") 
				{
					// A concrete column was chosen: its text is used both as the business key that
					// receives the lookup text and as COLUMN_REFX.
					if (objWebOption.Text != "ZZLOOKUP_ANY_COLUMN")
					{
                        oBusinessLogic[objWebOption.Text]              = objWebLookup.Text;
                        oBusinessLogic.COLUMN_REFX                     = objWebOption.Text;
						objWebPanels["UID02580B", "lookup"] 	= objWebLookup.Text;
						objWebPanels["UID02580B", "column"] 	= oBusinessLogic.COLUMN_REFX;
					}
					else
					{
						// Any-column search: the list gets a leading separator, ending as
						// ";PORDTLM.PO_NO;PORDTLM.PO_DT;PORDTLM.ITEM_NO;PORDTLM.UOM_CODE;PORDTLM.PO_DT_RMKS".
						// The same five columns are listed in _RetrieveParent, in _Process_Aft and
						// in the options built in _Init, and all four must match.
						string cCOLUMN_REFX = "";
										cCOLUMN_REFX += ";" + "PORDTLM.PO_NO";
										cCOLUMN_REFX += ";" + "PORDTLM.PO_DT";
										cCOLUMN_REFX += ";" + "PORDTLM.ITEM_NO";
										cCOLUMN_REFX += ";" + "PORDTLM.UOM_CODE";
										cCOLUMN_REFX += ";" + "PORDTLM.PO_DT_RMKS";
						// In this mode the search text goes to COLUMN_DATA instead of a named
						// field, and the panel records "ZZLOOKUP_ANY_COLUMN" instead of the column
						// list.
						oBusinessLogic.COLUMN_DATA					= objWebLookup.Text;
						oBusinessLogic.COLUMN_REFX					= cCOLUMN_REFX;
						objWebPanels["UID02580B", "lookup"]	= objWebLookup.Text;
						objWebPanels["UID02580B", "column"]	= "ZZLOOKUP_ANY_COLUMN";
					}
				}
				else
				{
					// With no column chosen, whatever COLUMN_REFX the business object already
					// holds names the field that receives the text; COLUMN_REFX is then set to
					// "PO_DT" for the stored panel state.
					oBusinessLogic[oBusinessLogic.COLUMN_REFX]	= objWebLookup.Text;
					oBusinessLogic.COLUMN_REFX					= "PO_DT";
					objWebPanels["UID02580B", "lookup"]	= objWebLookup.Text;
					objWebPanels["UID02580B", "column"]	= oBusinessLogic.COLUMN_REFX;
				}
			}
			else if (cDefined_Code == "PICKUP")
			{
				// PICKUP reads ZZEventOpts and uses a Spliter set up with '|' and '=' separators
				// and base64 decoding on.
				string cEventOption		= objXStatus["ZZEventOpts"];
				Spliter objSpliter		= new Spliter(cEventOption);
				
				objSpliter.Separator	= '|';
				objSpliter.Separatorb	= '=';
				objSpliter.DecodeBase64	= true;
				objSpliter.Split();
				
				// Every name in the splitter's XObject list is copied with its value into the
				// business field of that name, so a pickup can set any field the business object
				// accepts.
				for (int i = 0 ; i < objSpliter.XObject.Count ; i++)
				{
					string cFN = (string)objSpliter.XObject[i];
				   oBusinessLogic[cFN]=objSpliter[cFN];
				}
			}
			else if (cDefined_Code == "ACTIVETAB")
			{
				// Tab reactivation restores lookup text, column choice, stage and grid view
				// status, all saved by the LOOKUP branch above or by _Render.
				objWebLookup.Text	= objWebPanels["UID02580B", "lookup"];
				objWebOption.Text	= objWebPanels["UID02580B", "column"];
				base.ZZEventStage	= objWebPanels["UID02580B", "stage"];
				oWebWxfPanel.VIEW_STATUS = objWebPanels.getVContexts("UID02580B", "view_status");
				oBusinessLogic["PO_NO"] = objWebPanels["UID02580A", "XPO_NO"];
			}
			else 
			{
				// Any other code, such as "FIRST" or "NEXT", positions the retrieve on the PO_DT
				// currently in the control.
				oBusinessLogic.PO_DT	= objPORDTLM_PO_DT.Text; 
			}
			// Applied after every branch, so a PO_NO set by a pickup or lookup is replaced by the
			// header order and the retrieve stays within that order.
			oBusinessLogic["PO_NO"] = objWebPanels["UID02580A", "XPO_NO"];
            oBusinessLogic.Retrieve(objXEventArgs);
            // Taken straight from the business object so the toolbar in _Render matches what was
            // found.
            DATA_STATUS = oBusinessLogic.DATA_STATUS;

			ZZTrace.Write(ZFILE_NAME, "cDefined_Code =" + cDefined_Code);
			ZZTrace.Write(ZFILE_NAME, "DATA_NUMBER ="   + oBusinessLogic.DATA_NUMBER);

			// A LOOKUP fills the controls only when exactly one row matched; with 0 or 2+ matches
			// (DATA_NUMBER 0 or 2) the controls keep what they held. Every other code always
			// restores.
			if (cDefined_Code == "LOOKUP")
			{
				if (oBusinessLogic.DATA_NUMBER == 1)
				{
					Restore();
				}
			}
			else Restore();
			// Copies the event status and stage into the state that _Render persists.
			ZZXNowState = ZZEventStatus;
			ZZStageCode = ZZEventStage;
		}	
		
		///----------------------
		///	Method For RetrieveParent
		///----------------------
		private void _RetrieveParent(string cDefined_Code)
		{
			// Mirrors _Retrieve branch for branch and differs only in calling RetrieveParent and
			// in what happens afterwards, so a change to one usually belongs in both.
			ATVT_CODE											= "RETRIEVE";
			objXEventArgs.UDEF_CODE								= cDefined_Code;

			if (cDefined_Code == "LOOKUP")
			{
                if (objWebOption.Text != "") 
				{
					if (objWebOption.Text != "ZZLOOKUP_ANY_COLUMN")
					{
                        oBusinessLogic[objWebOption.Text]              = objWebLookup.Text;
                        oBusinessLogic.COLUMN_REFX                     = objWebOption.Text;
						objWebPanels["UID02580B", "lookup"] 	= objWebLookup.Text;
						objWebPanels["UID02580B", "column"] 	= oBusinessLogic.COLUMN_REFX;
					}
					else
					{
						string cCOLUMN_REFX = "";
										cCOLUMN_REFX += ";" + "PORDTLM.PO_NO";
										cCOLUMN_REFX += ";" + "PORDTLM.PO_DT";
										cCOLUMN_REFX += ";" + "PORDTLM.ITEM_NO";
										cCOLUMN_REFX += ";" + "PORDTLM.UOM_CODE";
										cCOLUMN_REFX += ";" + "PORDTLM.PO_DT_RMKS";
						oBusinessLogic.COLUMN_DATA					= objWebLookup.Text;
						oBusinessLogic.COLUMN_REFX					= cCOLUMN_REFX;
						objWebPanels["UID02580B", "lookup"]	= objWebLookup.Text;
						objWebPanels["UID02580B", "column"]	= "ZZLOOKUP_ANY_COLUMN";
					}
				}
				else
				{
					oBusinessLogic[oBusinessLogic.COLUMN_REFX]	= objWebLookup.Text;
					oBusinessLogic.COLUMN_REFX					= "PO_DT";
					objWebPanels["UID02580B", "lookup"]	= objWebLookup.Text;
					objWebPanels["UID02580B", "column"]	= oBusinessLogic.COLUMN_REFX;
				}
			}
			else if (cDefined_Code == "PICKUP")
			{
				string cEventOption		= objXStatus["ZZEventOpts"];
				Spliter objSpliter		= new Spliter(cEventOption);
				
				objSpliter.Separator	= '|';
				objSpliter.Separatorb	= '=';
				objSpliter.DecodeBase64	= true;
				objSpliter.Split();
				
				for (int i = 0 ; i < objSpliter.XObject.Count ; i++)
				{
					string cFN = (string)objSpliter.XObject[i];
				   oBusinessLogic[cFN]=objSpliter[cFN];
				}
			}
			else if (cDefined_Code == "ACTIVETAB")
			{
				objWebLookup.Text	= objWebPanels["UID02580B", "lookup"];
				objWebOption.Text	= objWebPanels["UID02580B", "column"];
				base.ZZEventStage	= objWebPanels["UID02580B", "stage"];
				oWebWxfPanel.VIEW_STATUS = objWebPanels.getVContexts("UID02580B", "view_status");
				oBusinessLogic["PO_NO"] = objWebPanels["UID02580A", "XPO_NO"];
			}
			else 
			{
				oBusinessLogic.PO_DT	= objPORDTLM_PO_DT.Text; 
			}
			oBusinessLogic["PO_NO"] = objWebPanels["UID02580A", "XPO_NO"];
            // The result of RetrieveParent decides which header order the following _Retrieve
            // uses.
            oBusinessLogic.RetrieveParent(objXEventArgs);
            DATA_STATUS = oBusinessLogic.DATA_STATUS;

			ZZTrace.Write(ZFILE_NAME, "cDefined_Code =" + cDefined_Code);
			ZZTrace.Write(ZFILE_NAME, "DATA_NUMBER ="   + oBusinessLogic.DATA_NUMBER);
			// The order found becomes the header tab's order, whose lines _Retrieve reads.
			objWebPanels["UID02580A", "XPO_NO"] = oBusinessLogic.getValue("PO_NO");

			// "FIRST" takes the final branch of _Retrieve, so PO_DT comes from the control, and
			// PO_NO comes from the header value written just above.
			_Retrieve("FIRST");
			ZZXNowState = ZZEventStatus;
			ZZStageCode = ZZEventStage;
		}	
		
		///-------------------
		///	Method For AddNew
		///-------------------
		private void _AddNew()
		{
			// The values being inserted are whatever the user posted, captured by Save before
			// AddNew.
			ATVT_CODE				= "ADDNEW";
			Save();
			oBusinessLogic.AddNew();
            // Commit runs only if AddNew returned normally; an exception skips Commit, Restore and
            // the status change.
            Trans.Commit();
			// Restore after commit shows values the business object filled in during AddNew, such
			// as keys or audit fields.
			Restore();
			ZZXNowState = ZZEventStatus;
			ZZStageCode = ZZEventStage;
			// Forces "DATA" rather than reading it from the business object, since a row now
			// exists.
			DATA_STATUS = "DATA";
		}
		
		///-------------------
		///	Method For Update
		///-------------------
		private void _Update()
		{
			// Same sequence as _AddNew with Update as the business call.
			ATVT_CODE				= "UPDATE";
			Save();
			oBusinessLogic.Update();
            Trans.Commit();
			Restore();
			ZZXNowState = ZZEventStatus;
			ZZStageCode = ZZEventStage;
			DATA_STATUS = "DATA";
		}
		
		///-------------------
		///	Method For Delete
		///-------------------
		private void _Delete()
		{
			// Save first so Delete knows which row the screen showed.
			ATVT_CODE				= "DELETE";
			Save();
			oBusinessLogic.Delete();
            Trans.Commit();
			// Empty must run before the NEXT retrieve: it blanks PO_DT in the control and parks
			// the old value in PREV_DATA, and that retrieve then positions on the blank control.
			Empty();
			// Goes through the public OnRetrieve, so the NEXT retrieve also sets DATA_STATUS and
			// restores the controls.
			OnRetrieve("NEXT");
			ZZXNowState = ZZEventStatus;
			ZZStageCode = ZZEventStage;
		}
		
		///-------------------
		///	Method For UserDef
		///-------------------
		private void _UserDef(string cAction_Code, string cDefined_Code)
		{
			// Packs the request into objXEventArgs: defined code, action, current now-state and
			// this panel's code as sender.
			objXEventArgs.UDEF_CODE			= cDefined_Code;
			objXEventArgs.Events				= cAction_Code;
			objXEventArgs.STATUS_CODE		= ZZXNowState;
			objXEventArgs.Sender				= "UID02580B";

			// No Trans.Commit follows UserDefine here, unlike add, update and delete.
			this.Save();
			oBusinessLogic.UserDefine(objXEventArgs);
			Restore();
			ZZXNowState = ZZEventStatus;
			ZZStageCode = ZZEventStage;
			ZZDebug.Write(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
			// Status comes from the business object, which may have loaded, changed or cleared
			// data.
			DATA_STATUS	= oBusinessLogic.DATA_STATUS;
		}
		#endregion

		#region 	Method _Process
		//-----------------------
		//	Method _Process
		//-----------------------
		private void _Process()
		{
			// When Authorize is false the base action is skipped entirely, yet the finally block
			// below still closes Trans.
			try
			{
				if (Authorize) base.Process();
			}
			catch (LogisticException objException)
			{
				ZZTrace.Write(ZFILE_NAME, "=========================================1");
				try
				{
					// License failures show a plain caption "lbl_" + Logistic, e.g.
					// "lbl_InvalidLicense", instead of the general message box.
					if (objException.Logistic == "LicenseNotAllow" || objException.Logistic == "InvalidLicense")
					{
                        // A fresh caption object is built here, and its Trans is ReadMode, so the
                        // message comes from the read-only context.
                        objULabel = new ZZCaptions();
                        objULabel.LOGON_LANG	= this.LOGON_LANG;
                        objULabel.ZZLiveBlock	= objXStatus["ZZLiveBlock"];
                        objULabel.Trans		= this.ReadMode;
                        oWindow.XMessage	= objULabel.Caption(UID_CODE, "lbl_" + objException.Logistic);
					}
					else
					{
						// Other logistic errors are turned into a message box keyed by panel code,
						// exception name, logistic code and reference, then traced in full.
						MessageInfo objMessageInfo	= new MessageInfo();
                        objMessageInfo.DbName		= DbName;
                        objMessageInfo.Trans		= ReadMode;
						objMessageInfo.ZZLiveBlock	= ZZLiveBlock;
						oWindow.MessageBox(objMessageInfo.XMessageInfo("UID02580B", objException.Name, objException.Logistic, objException.Refx));
                        ZZTrace.Write(ZFILE_NAME, "LogisticException," + "Message=[" + objException.Message
                                                                + "," + objException.Name
                                                                + ",Logistic\\" + objException.Logistic
                                                                + "," + objException.Refx
                                                                + "]<HR>" + "Source=[" + objException.Source
                                                                + "]<HR>" + "StackTrace=[" + objException.StackTrace
                                                                + "]<HR>" + "TargetSite=[" + objException.TargetSite
                                                                + "]");
					}
				}
				catch (Exception){}
				// The empty catch above means a failure while building the message never stops the
				// rollback that follows.
				ZZTrace.Write(ZFILE_NAME, "=========================================1-1");
				try
				{
					ZZTrace.Write(ZFILE_NAME, "=========================================1-2");
					// Rollback is wrapped on its own so an error there is only traced and never
					// escapes _Process.
					this.Trans.RollBack();
					ZZTrace.Write(ZFILE_NAME, "=========================================1-3");
				}
				catch (Exception objException2)
				{
					ZZTrace.Write(ZFILE_NAME, "=========================================1-4");
					ZZTrace.Write(ZFILE_NAME, "ObjectException," + "Message=[" + objException2.Message
															+ "]<HR>" + "Source=[" + objException2.Source
															+ "]<HR>" + "StackTrace=[" + objException2.StackTrace
															+ "]<HR>" + "TargetSite=[" + objException2.TargetSite
															+ "]");
				}
				ZZTrace.Write(ZFILE_NAME, "=========================================1-5");
			}
			catch (ObjectException objException)
			{
				ZZTrace.Write(ZFILE_NAME, "=========================================2");
				ZZTrace.Write(ZFILE_NAME, "ObjectException," + "Message=[" + objException.Message
														+ "]<HR>" + "Source=[" + objException.Source
														+ "]<HR>" + "StackTrace=[" + objException.StackTrace
														+ "]<HR>" + "TargetSite=[" + objException.TargetSite
														+ "]");
				// Each path rolls back and swallows rollback errors, so no exception leaves
				// _Process and the page still goes on to render.
				try
				{
                    this.Trans.RollBack();
				}
				catch (Exception){}
			}
			catch (Exception objException)
			{
				ZZTrace.Write(ZFILE_NAME, "=========================================3");
				ZZTrace.Write(ZFILE_NAME, "Exception," + "Message=[" + objException.Message
													+ "]<HR>" + "Source=[" + objException.Source
													+ "]<HR>" + "StackTrace=[" + objException.StackTrace
													+ "]<HR>" + "TargetSite=[" + objException.TargetSite
													+ "]");
				try
				{
                    this.Trans.RollBack();
				}
				catch (Exception){}
			}
			finally
			{	
				// Runs on success and on every failure path, so Trans is no longer usable in
				// _Process_Aft or _Render; those use ReadMode.
				Trans.Close();
				ZZDebug.Write(ZFILE_NAME, "Finally");
			}
		}
		#endregion

		#region 	Method _Process_Bef
		/// <summary>
		/// Intentionally empty hook kept for the Process_Bef override.
		/// </summary>
		private void _Process_Bef()
		{
		}
		#endregion

		#region 	Method _Process_Aft
		//-----------------------
		//	Method _Process_Aft
		//-----------------------
		private void _Process_Aft()
		{
			// The grid receives the raw ZZEventArgs from the status bag.
			oWebWxfPanel.ZZEventArgs			= ZZEventArgs;
			
			try
			{
				// Filters only apply to a grid that has a query; in the authorized path this is
				// "QID02580B".
				if (oWebWxfPanel.USQL_CODE != "")
				{
					// The grid always lists only lines of the header order, read from the
					// UID02580A panel value.
					oWebWxfPanel.AddSimpleWhereClause("PORDTLM", "PO_NO", objWebPanels["UID02580A", "XPO_NO"]);
					// A lookup clause is added only when both the column choice and the search
					// text are non-empty.
					if (objWebOption.Text != "" && objWebLookup.Text != "")
					{
									// Same five-column list as in the retrieve methods, with a
									// leading ';'; it is used only by the ZZLOOKUP_ANY_COLUMN
									// branch.
									string cCDW = "";
									cCDW += ";" + "PORDTLM.PO_NO";
									cCDW += ";" + "PORDTLM.PO_DT";
									cCDW += ";" + "PORDTLM.ITEM_NO";
									cCDW += ";" + "PORDTLM.UOM_CODE";
									cCDW += ";" + "PORDTLM.PO_DT_RMKS";
						ZZTrace.Write(ZFILE_NAME, "lookup_xxxxxx" + objWebOption.Text);
						// A column text that already holds a ';', e.g.
						// ";PORDTLM.PO_NO;PORDTLM.ITEM_NO", is passed as its own column list for
						// an any-column search.
						if (objWebOption.Text.IndexOf(";") >= 0)
						{
							oWebWxfPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", objWebOption.Text, objWebLookup.Text); 
						}
						else if (objWebOption.Text == "ZZLOOKUP_ANY_COLUMN")
						{
							oWebWxfPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", cCDW, objWebLookup.Text);
						}
						else
						{
							// A single column name gets a clause with no any-column tag.
							oWebWxfPanel.AddXWhereClause("", objWebOption.Text, objWebLookup.Text);
						}                    
                    }   
				}

				// Both grids point at the business object's PK_DATA and read through ReadMode,
				// which is still open here because it is closed only at the end of _Render.
				oWebWxfPanel.Pointer_Value					= oBusinessLogic.PK_DATA;
				oWebWxfPanel.Trans							= ReadMode;
                oWebWxfPanel.DbName							= DbName;
				oWebWxfDetal.Pointer_Value					= oBusinessLogic.PK_DATA;
				oWebWxfDetal.Trans							= ReadMode;
                oWebWxfDetal.DbName							= DbName;
				oWebWxfPanel.Process();
				oWebWxfDetal.Process();

				// Checks the live block in for this panel after the grids load; because this sits
				// inside the try, a grid failure skips it and is only traced.
				XLiveManagement objLiveManagement	= XLiveManagement.getInstance();
				objLiveManagement.DbName			= base.DbName;
				objLiveManagement.CheckIn(ZZLiveBlock, base.DbName, base.UID_CODE);
			}
			catch (Exception objException)
			{
				ZZTrace.Write(ZFILE_NAME, "Exception," + "Message=[" + objException.Message
													+ "]<HR>" + "Source=[" + objException.Source
													+ "]<HR>" + "StackTrace=[" + objException.StackTrace
													+ "]<HR>" + "TargetSite=[" + objException.TargetSite
													+ "]");
			}
		}
		#endregion

        #region	_Initialize
        private void _Initialize()
        {
			// Pre-fills PO_DT from the lnk_PORDTLM_PO_DT request value, if any; an empty value
			// leaves the control as it is.
			if (ZZGeneral.XRequest("lnk_PORDTLM_PO_DT") != "")
			{
				objPORDTLM_PO_DT.Text = ZZGeneral.XRequest("lnk_PORDTLM_PO_DT");
			}
        }
        #endregion

        #region	_Init
        private void _Init( HttpContext objHttpContext)
		{
			// UID_CODE and DbName must be set before objXStatus is initialised and before anything
			// below reads them.
			UID_CODE					= "UID02580B";
			DbName						= ZZGeneral.DbName();
			this.objXStatus.OnInit( objHttpContext );
			// Records this panel's code and its query code "QID02580B" in the status bag.
			objXStatus["ZZXUID_CODE"]	= UID_CODE;
			objXStatus["ZZUSQL_CODE"]	= "QID02580B";
			ZZLiveBlock					= objXStatus["ZZLiveBlock"];
			ZZEventStatus				= objXStatus["ZZEventStatus"];
			ZZEventStage				= objXStatus["ZZEventStage"];
			ZZEventArgs					= objXStatus["ZZEventArgs"];
			ZZXNowState					= objXStatus["ZZXNowState"];
			ZZStageCode					= objXStatus["ZZStageCode"];
            LOGON_LANG					= objXStatus["LOGON_LANG"];
            oWindow.ZZLiveBlock			= ZZLiveBlock;
			// Two contexts are built: Trans with Writeable true for add, update and delete, which
			// is committed or rolled back and closed in _Process, and ReadMode with Writeable
			// false for captions, permissions, lookups, grids and toolbars, which _Render closes.
			Trans						= new StreamContext();
			Trans.DbName				= DbName;
			Trans.Writeable				= true;
			Trans.LOGON_LANG			= LOGON_LANG;
			Trans.ZZLiveBlock			= ZZLiveBlock;
			ReadMode					= new StreamContext();
			ReadMode.DbName				= DbName;
			ReadMode.LOGON_LANG			= LOGON_LANG;
			ReadMode.ZZLiveBlock		= ZZLiveBlock;
			ReadMode.Writeable			= false;
			XLiveManagement objLiveManagement	= XLiveManagement.getInstance();
			objLiveManagement.DbName	= DbName;
			// With no language in the request, the language stored on the live block is used and
			// written back to the status bag; if the live block is missing, LOGON_LANG stays
			// empty.
			if (LOGON_LANG == "")
			{
				object	oLiveBlock	= objLiveManagement[ZZLiveBlock];
				if (oLiveBlock == null)
				{}
				else
				{
                    XLiveBlock objLiveBlock	= (XLiveBlock)oLiveBlock;
                    LOGON_LANG				= objLiveBlock.LOGON_LANG;
                    objXStatus["LOGON_LANG"]	= LOGON_LANG;
				}
			}

            // An empty logon id from the live block selects the session-timeout branch below.
            ZZLOGON_ID = objLiveManagement.ZZLOGON_ID(ZZLiveBlock);
            objULabel = new ZZCaptions();
            objULabel.ZZLiveBlock = objXStatus["ZZLiveBlock"];
            objULabel.Trans = ReadMode;
            objULabel.DbName = DbName;
            objULabel.LOGON_LANG  = LOGON_LANG;

			oWebWxfPanel.ZZMUKI_EDITION			= IXLELIN_EDITION;
			oWebWxfPanel.LOGON_LANG				= LOGON_LANG;
			oWebWxfDetal.LOGON_LANG				= LOGON_LANG;
			oWebWxfPanel.Name					= "Wxf";
			oWebWxfDetal.Name					= "Dtl";

			_DocsPermission.ZZLiveBlock			= ZZLiveBlock;
			_DocsPermission.Trans				= ReadMode;
			oBusinessLogic.ZZLiveBlock			= ZZLiveBlock;
			// ---------- Check Access --------
			dbTab										objdbTab			= new dbTab();
			// dbTab builds the tab panels for this UID; they are attached to the window before the
			// access check, so they exist on every path.
			objdbTab.ZZLiveBlock						= ZZLiveBlock;
			objdbTab.UID_CODE							= base.UID_CODE;
			objdbTab.LOGON_LANG							= LOGON_LANG;
			objdbTab.Trans								= ReadMode;
			objdbTab.Create();
			objWebPanels								= objdbTab.Panels;
			oWindow.AddPanels(objWebPanels);

			ZZSetting objZZSetting						= new ZZSetting();
			// Settings are read through the writeable Trans, not ReadMode.
			objZZSetting.Trans							= Trans;

			// Checks run in this order: no logon id gives session timeout, an invalid request
			// gives invalid login, and only then is the ACCESS right checked; each failure clears
			// Authorize and sets a window message.
			if ( ZZLOGON_ID.Equals(""))
			{
				Authorize			= false;
				oWindow.XMessage	= objULabel.Caption(base.UID_CODE,"lbl_Sessiontimeout");
			}
			else if (!objLiveManagement.CheckValidRequest(ZZLiveBlock))
			{
				Authorize			= false;
				oWindow.XMessage	= objULabel.Caption(base.UID_CODE,"lbl_InValidLogin");
			}
			else if (_DocsPermission.AccessRight(base.UID_CODE,ZZLOGON_ID,"ACCESS"))
			{
				// Everything from here to the matching else builds the usable screen, so any
				// control or grid added outside this block would also appear for users who fail
				// the access check.
				Authorize			= true;
				oBusinessLogic.ZZLOGON_ID = ZZLOGON_ID;
				objULabel.LoadCaption();

				//-------------------------------------------------------
				objWebOption.Name									= "Txt_Quick_Field";
				// Defaults to "VIEW" and is switched to "HIDDEN" below when the any-column option
				// is offered.
				objWebOption.STAGEU_STATUS							= "VIEW";
				objWebOption.UID_STAGE_CODE							= "VIEW";
				// The ZZLOOKUP_ANY_COLUMN setting defaults to "YES", so the any-column option is
				// added first unless the setting turns it off.
				Boolean bLOOKUP_ANY_COLUMN							= objZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
				if (bLOOKUP_ANY_COLUMN)
				{
					objWebOption.Add("ZZLOOKUP_ANY_COLUMN", objULabel.Caption(base.UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
					objWebOption.STAGEU_STATUS						= "HIDDEN";
					objWebOption.STAGE_CODE							= "HIDDEN";
				}
								// These five options must match the column lists in _Retrieve,
								// _RetrieveParent and _Process_Aft, since the chosen text flows
								// into them.
								objWebOption.Add("PORDTLM.PO_NO", objULabel.Caption(base.UID_CODE, "lbl_PO_NO"));
								objWebOption.Add("PORDTLM.PO_DT", objULabel.Caption(base.UID_CODE, "lbl_PO_DT"));
								objWebOption.Add("PORDTLM.ITEM_NO", objULabel.Caption(base.UID_CODE, "lbl_ITEM_NO"));
								objWebOption.Add("PORDTLM.UOM_CODE", objULabel.Caption(base.UID_CODE, "lbl_UOM_CODE"));
								objWebOption.Add("PORDTLM.PO_DT_RMKS", objULabel.Caption(base.UID_CODE, "lbl_PO_DT_RMKS"));

				// The lookup reads with query "QDD02580B" through ReadMode and is tied to the
				// column chooser before being added to the window.
				objWebLookup.UGET_CODE								= "QDD02580B";
				objWebLookup.ZZLiveBlock						= objXStatus["ZZLiveBlock"];
				objWebLookup.LOGON_LANG								= LOGON_LANG;
				objWebLookup.Trans									= ReadMode;
				objWebLookup.XWebOption								= objWebOption;
				oWindow.AddLookUp(objWebLookup);

                //--------------Popup Inquiry--------------
                XOption objXOption              = new XOption();
                // The XOption object is configured here but not used further in this method.
                objXOption.ZZLiveBlock      = objXStatus["ZZLiveBlock"];
                objXOption.UID_CODE         = UID_CODE;
                objXOption.Trans            = ReadMode;
                objXOption.LOGON_LANG       =  LOGON_LANG;
                //-----------------------------------------
				
                //-------------------Dependent------------
                XDepend objXDepend              = new XDepend();
                // The dependency object gets the logon id as well; its XAction results are added
                // to the form near the end.
                objXDepend.ZZLiveBlock      = objXStatus["ZZLiveBlock"];
                objXDepend.UID_CODE         = UID_CODE;
                objXDepend.Trans            = ReadMode;
                objXDepend.LOGON_LANG       =  LOGON_LANG;
                objXDepend.ZZLOGON_ID       =  ZZLOGON_ID;
                //-----------------------------------------

				//--------------Additional Keyin Field-----
                ZZCDF objZZCDF          = new ZZCDF();
                // Extra user-defined fields for this UID are read through ReadMode when Process
                // runs below.
                objZZCDF.UID_CODE       = UID_CODE;
                objZZCDF.Trans          = ReadMode;
                objZZCDF.LOGON_LANG     = LOGON_LANG;
				//-----------------------------------------
				#region 	Form Template
				oXForm						= new Ixlelin.Framework.UI.XForm();
				// Fields are added with an Index that orders them: 102000 for PO_NO, then in steps
				// of 1000 up to 115000 for PO_DT_RMKS.
				oXForm.ZZLiveBlock			= ZZLiveBlock;
				oXForm.UID_CODE				= UID_CODE;
				oXForm.DbName				= DbName;
				oXForm.LOGON_LANG			= this.LOGON_LANG;
				objPORDTLM_PO_NO.Name					= "Txt_PORDTLM_PO_NO";
				objPORDTLM_PO_NO.OnBlurEvents			= "";
				// Length, Decimal_Point and COLSPAN set each control's size and layout; the
				// numeric boxes use 2 decimals, except unit price, which uses 4.
				objPORDTLM_PO_NO.Length					= 12;
				objPORDTLM_PO_NO.Height					= 0;
				objPORDTLM_PO_NO.Decimal_Point			= 0;
				objPORDTLM_PO_NO.STAGEU_STATUS			= "";
				objPORDTLM_PO_NO.Compulsory				= true;
				objPORDTLM_PO_NO.Caption				= objULabel.Caption(base.UID_CODE, "lbl_PO_NO");
				objPORDTLM_PO_NO.COLSPAN				= 1;
				objPORDTLM_PO_NO.ROWSPAN				= 1;
				// NEW_LINE false places a control on the same line as the one before, e.g.
				// SERIAL_NO next to PO_DT and UOM_CODE next to PO_REQ_DATE.
				objPORDTLM_PO_NO.Index					= 102000;
				objPORDTLM_PO_NO.NEW_LINE				= true;
				objPORDTLM_PO_NO.NEW_CELL				= true;
				objPORDTLM_PO_NO.LINE_REVEAL			= false;
				oXForm.AddObject(objPORDTLM_PO_NO);
				objPORDTLM_PO_DT.Name					= "Txt_PORDTLM_PO_DT";
				objPORDTLM_PO_DT.OnBlurEvents			= "";
				objPORDTLM_PO_DT.Length					= 16;
				objPORDTLM_PO_DT.Height					= 0;
				objPORDTLM_PO_DT.Decimal_Point			= 0;
				// PO_DT is given status "HIDDEN" on the form, yet retrieves still read it from
				// this control.
				objPORDTLM_PO_DT.STAGEU_STATUS			= "HIDDEN";
				objPORDTLM_PO_DT.Compulsory				= false;
				objPORDTLM_PO_DT.Caption				= objULabel.Caption(base.UID_CODE, "lbl_PO_DT");
				objPORDTLM_PO_DT.COLSPAN				= 1;
				objPORDTLM_PO_DT.ROWSPAN				= 1;
				objPORDTLM_PO_DT.Index					= 103000;
				objPORDTLM_PO_DT.NEW_LINE				= true;
				objPORDTLM_PO_DT.NEW_CELL				= true;
				objPORDTLM_PO_DT.LINE_REVEAL			= false;
				oXForm.AddObject(objPORDTLM_PO_DT);
				objPORDTLM_SERIAL_NO.Name					= "Txt_PORDTLM_SERIAL_NO";
				objPORDTLM_SERIAL_NO.OnBlurEvents			= "";
				objPORDTLM_SERIAL_NO.Length					= 5;
				objPORDTLM_SERIAL_NO.Height					= 0;
				objPORDTLM_SERIAL_NO.Decimal_Point			= 0;
				objPORDTLM_SERIAL_NO.STAGEU_STATUS			= "";
				objPORDTLM_SERIAL_NO.Compulsory				= false;
				objPORDTLM_SERIAL_NO.Caption				= objULabel.Caption(base.UID_CODE, "lbl_SERIAL_NO");
				objPORDTLM_SERIAL_NO.COLSPAN				= 1;
				objPORDTLM_SERIAL_NO.ROWSPAN				= 1;
				objPORDTLM_SERIAL_NO.Index					= 104000;
				objPORDTLM_SERIAL_NO.NEW_LINE				= false;
				objPORDTLM_SERIAL_NO.NEW_CELL				= true;
				objPORDTLM_SERIAL_NO.LINE_REVEAL			= false;
				oXForm.AddObject(objPORDTLM_SERIAL_NO);
				objPORDTLM_ITEM_NO.Name					= "Txt_PORDTLM_ITEM_NO";
				objPORDTLM_ITEM_NO.OnBlurEvents			= "";
				objPORDTLM_ITEM_NO.Length					= 18;
				objPORDTLM_ITEM_NO.Height					= 0;
				objPORDTLM_ITEM_NO.Decimal_Point			= 0;
				objPORDTLM_ITEM_NO.STAGEU_STATUS			= "ADDNEW,UPDATE";
				objPORDTLM_ITEM_NO.Compulsory				= true;
				objPORDTLM_ITEM_NO.Caption				= objULabel.Caption(base.UID_CODE, "lbl_ITEM_NO");
				objPORDTLM_ITEM_NO.COLSPAN				= 1;
				objPORDTLM_ITEM_NO.ROWSPAN				= 1;
				objPORDTLM_ITEM_NO.Index					= 105000;
				objPORDTLM_ITEM_NO.NEW_LINE				= true;
				objPORDTLM_ITEM_NO.NEW_CELL				= true;
				objPORDTLM_ITEM_NO.LINE_REVEAL			= false;
				oXForm.AddObject(objPORDTLM_ITEM_NO);
				// The item browser picks from "BXD20232A" with PARTBLM.ITEM_NO as its active
				// field.
				objPORDTLM_ITEM_NO.Browser				= objPORDTLM_ITEM_NOBrw;
				objPORDTLM_ITEM_NOBrw.UGET_CODE				= "BXD20232A";
				objPORDTLM_ITEM_NOBrw.Data_Viewer			= "";
				objPORDTLM_ITEM_NOBrw.ACTIVE_FIELD			= "PARTBLM.ITEM_NO";
				objPORDTLM_ITEM_NO.OnBlurEvents			= "RefreshData('" + "BXD20232A" + "','XREF','Txt_PORDTLM_ITEM_NO');";
				// This assignment replaces the one just above, so leaving the box calls
				// RefreshData for "BXD20233A" in VIEW mode only.
				objPORDTLM_ITEM_NO.OnBlurEvents			= "RefreshData('" + "BXD20233A" + "','VIEW','Txt_PORDTLM_ITEM_NO');";
				objPORDTLM_ITEM_NO.UGET_CODE				= "BXD20232A";
				objVARIABLE_ITEM_NAME01.Name					= "Txt_VARIABLE_ITEM_NAME01";
				objVARIABLE_ITEM_NAME01.OnBlurEvents			= "";
				objVARIABLE_ITEM_NAME01.Length					= 40;
				objVARIABLE_ITEM_NAME01.Height					= 0;
				objVARIABLE_ITEM_NAME01.Decimal_Point			= 0;
				objVARIABLE_ITEM_NAME01.STAGEU_STATUS			= "";
				objVARIABLE_ITEM_NAME01.Compulsory				= false;
				objVARIABLE_ITEM_NAME01.Caption				= objULabel.Caption(base.UID_CODE, "lbl_ITEM_NAME01");
				// COLSPAN 4 lets the two name fields and the remarks field span four cells.
				objVARIABLE_ITEM_NAME01.COLSPAN				= 4;
				objVARIABLE_ITEM_NAME01.ROWSPAN				= 1;
				objVARIABLE_ITEM_NAME01.Index					= 106000;
				objVARIABLE_ITEM_NAME01.NEW_LINE				= true;
				objVARIABLE_ITEM_NAME01.NEW_CELL				= true;
				objVARIABLE_ITEM_NAME01.LINE_REVEAL			= false;
				oXForm.AddObject(objVARIABLE_ITEM_NAME01);
				objVARIABLE_ITEM_NAME02.Name					= "Txt_VARIABLE_ITEM_NAME02";
				objVARIABLE_ITEM_NAME02.OnBlurEvents			= "";
				objVARIABLE_ITEM_NAME02.Length					= 40;
				objVARIABLE_ITEM_NAME02.Height					= 0;
				objVARIABLE_ITEM_NAME02.Decimal_Point			= 0;
				objVARIABLE_ITEM_NAME02.STAGEU_STATUS			= "";
				objVARIABLE_ITEM_NAME02.Compulsory				= false;
				objVARIABLE_ITEM_NAME02.Caption				= objULabel.Caption(base.UID_CODE, "lbl_ITEM_NAME02");
				objVARIABLE_ITEM_NAME02.COLSPAN				= 4;
				objVARIABLE_ITEM_NAME02.ROWSPAN				= 1;
				objVARIABLE_ITEM_NAME02.Index					= 107000;
				objVARIABLE_ITEM_NAME02.NEW_LINE				= true;
				objVARIABLE_ITEM_NAME02.NEW_CELL				= true;
				objVARIABLE_ITEM_NAME02.LINE_REVEAL			= false;
				oXForm.AddObject(objVARIABLE_ITEM_NAME02);
				objPORDTLM_PO_REQ_QTY.Name					= "Txt_PORDTLM_PO_REQ_QTY";
				objPORDTLM_PO_REQ_QTY.OnBlurEvents			= "";
				objPORDTLM_PO_REQ_QTY.Length					= 18;
				objPORDTLM_PO_REQ_QTY.Height					= 0;
				objPORDTLM_PO_REQ_QTY.Decimal_Point			= 2;
				objPORDTLM_PO_REQ_QTY.STAGEU_STATUS			= "ADDNEW,UPDATE";
				objPORDTLM_PO_REQ_QTY.Compulsory				= true;
				objPORDTLM_PO_REQ_QTY.Caption				= objULabel.Caption(base.UID_CODE, "lbl_PO_REQ_QTY");
				objPORDTLM_PO_REQ_QTY.COLSPAN				= 1;
				objPORDTLM_PO_REQ_QTY.ROWSPAN				= 1;
				objPORDTLM_PO_REQ_QTY.Index					= 108000;
				objPORDTLM_PO_REQ_QTY.NEW_LINE				= true;
				objPORDTLM_PO_REQ_QTY.NEW_CELL				= true;
				objPORDTLM_PO_REQ_QTY.LINE_REVEAL			= false;
				oXForm.AddObject(objPORDTLM_PO_REQ_QTY);
				objPORDTLM_PO_REC_QTY.Name					= "Txt_PORDTLM_PO_REC_QTY";
				objPORDTLM_PO_REC_QTY.OnBlurEvents			= "";
				objPORDTLM_PO_REC_QTY.Length					= 18;
				objPORDTLM_PO_REC_QTY.Height					= 0;
				objPORDTLM_PO_REC_QTY.Decimal_Point			= 2;
				objPORDTLM_PO_REC_QTY.STAGEU_STATUS			= "";
				objPORDTLM_PO_REC_QTY.Compulsory				= false;
				objPORDTLM_PO_REC_QTY.Caption				= objULabel.Caption(base.UID_CODE, "lbl_PO_REC_QTY");
				objPORDTLM_PO_REC_QTY.COLSPAN				= 1;
				objPORDTLM_PO_REC_QTY.ROWSPAN				= 1;
				objPORDTLM_PO_REC_QTY.Index					= 109000;
				objPORDTLM_PO_REC_QTY.NEW_LINE				= false;
				objPORDTLM_PO_REC_QTY.NEW_CELL				= true;
				objPORDTLM_PO_REC_QTY.LINE_REVEAL			= false;
				oXForm.AddObject(objPORDTLM_PO_REC_QTY);
				objPORDTLM_PO_UNIT_PRICE.Name					= "Txt_PORDTLM_PO_UNIT_PRICE";
				objPORDTLM_PO_UNIT_PRICE.OnBlurEvents			= "";
				objPORDTLM_PO_UNIT_PRICE.Length					= 15;
				objPORDTLM_PO_UNIT_PRICE.Height					= 0;
				objPORDTLM_PO_UNIT_PRICE.Decimal_Point			= 4;
				objPORDTLM_PO_UNIT_PRICE.STAGEU_STATUS			= "ADDNEW,UPDATE";
				objPORDTLM_PO_UNIT_PRICE.Compulsory				= true;
				objPORDTLM_PO_UNIT_PRICE.Caption				= objULabel.Caption(base.UID_CODE, "lbl_PO_UNIT_PRICE");
				objPORDTLM_PO_UNIT_PRICE.COLSPAN				= 1;
				objPORDTLM_PO_UNIT_PRICE.ROWSPAN				= 1;
				objPORDTLM_PO_UNIT_PRICE.Index					= 110000;
				objPORDTLM_PO_UNIT_PRICE.NEW_LINE				= true;
				objPORDTLM_PO_UNIT_PRICE.NEW_CELL				= true;
				objPORDTLM_PO_UNIT_PRICE.LINE_REVEAL			= false;
				oXForm.AddObject(objPORDTLM_PO_UNIT_PRICE);
				objPORDTLM_UNIT_RATE.Name					= "Txt_PORDTLM_UNIT_RATE";
				objPORDTLM_UNIT_RATE.OnBlurEvents			= "";
				objPORDTLM_UNIT_RATE.Length					= 18;
				objPORDTLM_UNIT_RATE.Height					= 0;
				objPORDTLM_UNIT_RATE.Decimal_Point			= 2;
				objPORDTLM_UNIT_RATE.STAGEU_STATUS			= "ADDNEW,UPDATE";
				objPORDTLM_UNIT_RATE.Compulsory				= false;
				objPORDTLM_UNIT_RATE.Caption				= objULabel.Caption(base.UID_CODE, "lbl_UNIT_RATE");
				objPORDTLM_UNIT_RATE.COLSPAN				= 1;
				objPORDTLM_UNIT_RATE.ROWSPAN				= 1;
				objPORDTLM_UNIT_RATE.Index					= 111000;
				objPORDTLM_UNIT_RATE.NEW_LINE				= false;
				objPORDTLM_UNIT_RATE.NEW_CELL				= true;
				objPORDTLM_UNIT_RATE.LINE_REVEAL			= false;
				oXForm.AddObject(objPORDTLM_UNIT_RATE);
				objPORDTLM_PO_REQ_DATE.Name					= "Txt_PORDTLM_PO_REQ_DATE";
				objPORDTLM_PO_REQ_DATE.OnBlurEvents			= "";
				// The date box is given Length 0, and a Title caption is set below from a label
				// read without the UID code.
				objPORDTLM_PO_REQ_DATE.Length					= 0;
				objPORDTLM_PO_REQ_DATE.Height					= 0;
				objPORDTLM_PO_REQ_DATE.Decimal_Point			= 0;
				objPORDTLM_PO_REQ_DATE.STAGEU_STATUS			= "ADDNEW,UPDATE";
				objPORDTLM_PO_REQ_DATE.Compulsory				= true;
				objPORDTLM_PO_REQ_DATE.Caption				= objULabel.Caption(base.UID_CODE, "lbl_PO_REQ_DATE");
				objPORDTLM_PO_REQ_DATE.COLSPAN				= 1;
				objPORDTLM_PO_REQ_DATE.ROWSPAN				= 1;
				objPORDTLM_PO_REQ_DATE.Index					= 112000;
				objPORDTLM_PO_REQ_DATE.NEW_LINE				= true;
				objPORDTLM_PO_REQ_DATE.NEW_CELL				= true;
				objPORDTLM_PO_REQ_DATE.LINE_REVEAL			= false;
				objPORDTLM_PO_REQ_DATE.Title					= objULabel.Caption("lbl_Date_Column_Title");
				oXForm.AddObject(objPORDTLM_PO_REQ_DATE);
				objPORDTLM_UOM_CODE.Name					= "Txt_PORDTLM_UOM_CODE";
				objPORDTLM_UOM_CODE.OnBlurEvents			= "";
				objPORDTLM_UOM_CODE.Length					= 4;
				objPORDTLM_UOM_CODE.Height					= 0;
				objPORDTLM_UOM_CODE.Decimal_Point			= 0;
				objPORDTLM_UOM_CODE.STAGEU_STATUS			= "ADDNEW,UPDATE";
				objPORDTLM_UOM_CODE.Compulsory				= true;
				objPORDTLM_UOM_CODE.Caption				= objULabel.Caption(base.UID_CODE, "lbl_UOM_CODE");
				objPORDTLM_UOM_CODE.COLSPAN				= 1;
				objPORDTLM_UOM_CODE.ROWSPAN				= 1;
				objPORDTLM_UOM_CODE.Index					= 113000;
				objPORDTLM_UOM_CODE.NEW_LINE				= false;
				objPORDTLM_UOM_CODE.NEW_CELL				= true;
				objPORDTLM_UOM_CODE.LINE_REVEAL			= false;
				oXForm.AddObject(objPORDTLM_UOM_CODE);
				// The UOM browser reads "UOM_CODE" with UOMTBLM.UOM_CODE active, and leaving the
				// box refreshes through the same code in XREF mode.
				objPORDTLM_UOM_CODE.Browser				= objPORDTLM_UOM_CODEBrw;
				objPORDTLM_UOM_CODEBrw.UGET_CODE				= "UOM_CODE";
				objPORDTLM_UOM_CODEBrw.Data_Viewer			= "";
				objPORDTLM_UOM_CODEBrw.ACTIVE_FIELD			= "UOMTBLM.UOM_CODE";
				objPORDTLM_UOM_CODE.OnBlurEvents			= "RefreshData('" + "UOM_CODE" + "','XREF','Txt_PORDTLM_UOM_CODE');";
				objPORDTLM_UOM_CODE.UGET_CODE				= "UOM_CODE";
				objPORDTLM_PO_DT_RMKS.Name					= "Txt_PORDTLM_PO_DT_RMKS";
				objPORDTLM_PO_DT_RMKS.OnBlurEvents			= "";
				objPORDTLM_PO_DT_RMKS.Length					= 60;
				objPORDTLM_PO_DT_RMKS.Height					= 0;
				objPORDTLM_PO_DT_RMKS.Decimal_Point			= 0;
				objPORDTLM_PO_DT_RMKS.STAGEU_STATUS			= "ADDNEW,UPDATE";
				objPORDTLM_PO_DT_RMKS.Compulsory				= false;
				objPORDTLM_PO_DT_RMKS.Caption				= objULabel.Caption(base.UID_CODE, "lbl_PO_DT_RMKS");
				objPORDTLM_PO_DT_RMKS.COLSPAN				= 4;
				objPORDTLM_PO_DT_RMKS.ROWSPAN				= 1;
				objPORDTLM_PO_DT_RMKS.Index					= 115000;
				objPORDTLM_PO_DT_RMKS.NEW_LINE				= true;
				objPORDTLM_PO_DT_RMKS.NEW_CELL				= true;
				objPORDTLM_PO_DT_RMKS.LINE_REVEAL			= false;
				oXForm.AddObject(objPORDTLM_PO_DT_RMKS);
                // Each CDF row becomes a control: type "D" gives a date box, "L" a check box, "N"
                // a float box, and any other code a text box.
                objZZCDF.Process();
				foreach (Dot.StreamObject.XContext objZZCDF_CTX in objZZCDF.ZZCDFS)
				{
                    AComponent objAelect;
                    if (objZZCDF_CTX.getValue("CDF_TP_CODE") == "D")
                    {
                        objAelect = new Ixlelin.Framework.UI.WebDateBox();
                    }
                    else if (objZZCDF_CTX.getValue("CDF_TP_CODE") == "L")
                    {
                        objAelect = new Ixlelin.Framework.UI.WebCheckBox();
                    }
                    else if (objZZCDF_CTX.getValue("CDF_TP_CODE") == "N")
                    {
                        objAelect = new Ixlelin.Framework.UI.WebFloatBox();
                    }
                    else
                    {
                        objAelect = new Ixlelin.Framework.UI.WebTextBox();
                    }
                    // Control names are "Txt_CDF_" plus the CDF_CODE, e.g. "Txt_CDF_" followed by
                    // the code of that row.
                    objAelect.Name				= "Txt_CDF_" + objZZCDF_CTX.getValue("CDF_CODE");
                    objAelect.Length			= objZZCDF_CTX.getInteger("CDF_LENGTH");
                    objAelect.Height			= 1;
                    objAelect.Decimal_Point		= objZZCDF_CTX.getInteger("DECIMAL_POINT");
                    objAelect.STAGEU_STATUS		= objZZCDF_CTX.getValue("STAGEU_STATUS");
                    // Compulsory is the inverse of COLUMN_NULLABLE, so a nullable column gives an
                    // optional control.
                    objAelect.Compulsory		= !objZZCDF_CTX.getBoolean("COLUMN_NULLABLE");

                    // A non-empty LABEL_ID is looked up as a caption; otherwise the CDF_NAME01
                    // text is shown as is.
                    if (objZZCDF_CTX.getValue("LABEL_ID") != "")
                    {
                        objAelect.Caption		= objULabel.Caption(base.UID_CODE, objZZCDF_CTX.getValue("LABEL_ID"));
                    }
                    else
                    {
                        objAelect.Caption		= objZZCDF_CTX.getValue("CDF_NAME01");
                    }
                    objAelect.COLSPAN			= 1;
                    objAelect.ROWSPAN			= 1;
                    // ORDINAL orders the CDF controls on the same Index scale as the fixed fields
                    // at 102000 to 115000.
                    objAelect.Index				= objZZCDF_CTX.getInteger("ORDINAL");
                    objAelect.NEW_LINE			= true;
                    objAelect.NEW_CELL			= true;
                    objAelect.LINE_REVEAL		= false;
                    objAelect.OBJECT_CLASS		= "";
                    // These controls are listed in _ZZCDFElect and added to the form, but Save and
                    // Restore do not copy them.
                    _ZZCDFElect.Add(objAelect);
                    this.oXForm.AddObject(objAelect);
				}                
                
				objZZUSRDefine.ZZLiveBlock					= ZZLiveBlock;
				objZZUSRDefine.UID_CODE						= UID_CODE;
				objZZUSRDefine.Trans						= ReadMode;
				objZZUSRDefine.DbName						= DbName;
				// The stage code comes from the state read at the start of _Init; _Render sets it
				// again before the settings are applied.
				objZZUSRDefine.STAGE_CODE					= ZZStageCode;
				// Only users with the SECURITY_CODE right get the security and audit captions on
				// the form.
				if (_DocsPermission.AccessRight(base.UID_CODE,ZZLOGON_ID,"SECURITY_CODE"))
				{
					//---------------Authorize					 object---------------
					objPORDTLM_USECURITY_CODE1.NEW_LINE					= true;
					objPORDTLM_USECURITY_CODE1.Name						= "Txt_PORDTLM_USECURITY_CODE1";
					objPORDTLM_USECURITY_CODE1.Caption					= objULabel.Caption(base.UID_CODE, "lbl_USECURITY_CODE1");
					oXForm.AuthObject(objPORDTLM_USECURITY_CODE1);
					objPORDTLM_USECURITY_CODE2.Name						= "Txt_PORDTLM_USECURITY_CODE2";
					objPORDTLM_USECURITY_CODE2.Caption					= objULabel.Caption(base.UID_CODE, "lbl_USECURITY_CODE2");
					oXForm.AuthObject(objPORDTLM_USECURITY_CODE2);
					objPORDTLM_USECURITY_CODE3.NEW_LINE					= true;
					objPORDTLM_USECURITY_CODE3.Name						= "Txt_PORDTLM_USECURITY_CODE3";
					objPORDTLM_USECURITY_CODE3.Caption					= objULabel.Caption(base.UID_CODE, "lbl_USECURITY_CODE3");
					oXForm.AuthObject(objPORDTLM_USECURITY_CODE3);
					objPORDTLM_USECURITY_CODE4.Name						= "Txt_PORDTLM_USECURITY_CODE4";
					objPORDTLM_USECURITY_CODE4.Caption					= objULabel.Caption(base.UID_CODE, "lbl_USECURITY_CODE4");
					oXForm.AuthObject(objPORDTLM_USECURITY_CODE4);
					objPORDTLM_USECURITY_CODE5.NEW_LINE					= true;
					objPORDTLM_USECURITY_CODE5.Name						= "Txt_PORDTLM_USECURITY_CODE5";
					objPORDTLM_USECURITY_CODE5.Caption					= objULabel.Caption(base.UID_CODE, "lbl_USECURITY_CODE5");
					oXForm.AuthObject(objPORDTLM_USECURITY_CODE5);
					objPORDTLM_USECURITY_CODE6.Name						= "Txt_PORDTLM_USECURITY_CODE6";
					objPORDTLM_USECURITY_CODE6.Caption					= objULabel.Caption(base.UID_CODE, "lbl_USECURITY_CODE6");
					oXForm.AuthObject(objPORDTLM_USECURITY_CODE6);
					objPORDTLM_USECURITY_RIGHT.NEW_LINE					= true;
					objPORDTLM_USECURITY_RIGHT.Name						= "Txt_PORDTLM_USECURITY_RIGHT";
					objPORDTLM_USECURITY_RIGHT.Caption					= objULabel.Caption(base.UID_CODE, "lbl_USECURITY_RIGHT");
					oXForm.AuthObject(objPORDTLM_USECURITY_RIGHT);
					objPORDTLM_USTAGE_CODE.NEW_LINE						= false;
					objPORDTLM_USTAGE_CODE.Name							= "Txt_PORDTLM_USTAGE_CODE";
					objPORDTLM_USTAGE_CODE.Caption						= objULabel.Caption(base.UID_CODE, "lbl_USTAGE_CODE");
					oXForm.AuthObject(objPORDTLM_USTAGE_CODE);
					objPORDTLM_UZADD_DATE.NEW_LINE						= true;
					objPORDTLM_UZADD_DATE.Name							= "Txt_PORDTLM_UZADD_DATE";
					objPORDTLM_UZADD_DATE.Caption						= objULabel.Caption(base.UID_CODE, "lbl_UZADD_DATE");
					oXForm.AuthObject(objPORDTLM_UZADD_DATE);
					objPORDTLM_UZADD_USER.Name							= "Txt_PORDTLM_UZADD_USER";
					objPORDTLM_UZADD_USER.Caption						= objULabel.Caption(base.UID_CODE, "lbl_UZADD_USER");
					oXForm.AuthObject(objPORDTLM_UZADD_USER);
					objPORDTLM_UZCHG_DATE.NEW_LINE						= true;
					objPORDTLM_UZCHG_DATE.Name							= "Txt_PORDTLM_UZCHG_DATE";
					objPORDTLM_UZCHG_DATE.Caption						= objULabel.Caption(base.UID_CODE, "lbl_UZCHG_DATE");
					oXForm.AuthObject(objPORDTLM_UZCHG_DATE);
					objPORDTLM_UZCHG_USER.Name							= "Txt_PORDTLM_UZCHG_USER";
					objPORDTLM_UZCHG_USER.Caption						= objULabel.Caption(base.UID_CODE, "lbl_UZCHG_USER");
					oXForm.AuthObject(objPORDTLM_UZCHG_USER);
					//-------------------------------------------------------------------
				}
				//-------------Data Filter				 Field-------------
				objDATA_VFS_UXDIR_CODE.Name				= "Txt_DATA_VFS_UXDIR_CODE";
				objDATA_VFS_UXDIR_CODE.Caption			= objULabel.Caption(base.UID_CODE,"lbl_UXDIR_CODE");
				objDATA_VFS_UXDIR_CODE.NEW_CELL			= true;
				objDATA_VFS_UXDIR_CODE.NEW_LINE			= true;
				// Index 102002 places this hidden box just after PO_NO (102000) and before PO_DT
				// (103000).
				objDATA_VFS_UXDIR_CODE.Index			= 102002;
				objDATA_VFS_UXDIR_CODE.STAGEU_STATUS	= "HIDDEN";
				this.oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
				//-------------------------------------------------------------------
				//------------------Action----------------
				objPORDTLM_XUID_CODE.NEW_LINE			= true;
				objPORDTLM_XUID_CODE.Name				= "Txt_PORDTLM_XUID_CODE";
				objPORDTLM_XUID_CODE.Caption			= objULabel.Caption(base.UID_CODE,"lbl_XUID_CODE");
				objPORDTLM_XUID_CODE.Text				= "UID02580B";
				oXForm.AuthObject(objPORDTLM_XUID_CODE);
				//---------------------------------------
				
				//------------Relate Authorize Action------------
				string cXUID_CODE		= objULabel.Caption(base.UID_CODE,"lbl_XUID_CODE");
				// XAction loads the related actions, which the form receives as dependencies.
				objXDepend.XAction();
				this.oXForm.AddXDepend(objXDepend.Depends);
				//-----------------------------------------------
				oWindow.AddWebForm( this.oXForm );
				#endregion

				//-----------------------Wxf--------------------
								oWebWxfPanel.UID_CODE		= base.UID_CODE;
								oWebWxfPanel.ZZLOGON_ID		= base.ZZLOGON_ID;
								// Setting this query code is what makes the grid eligible for
								// AddWxfPanel and the filters in _Process_Aft.
								oWebWxfPanel.USQL_CODE		= "QID02580B";
				oWebWxfPanel.ZZLiveBlock			= ZZLiveBlock;
				oWebWxfPanel.LOGON_LANG				= LOGON_LANG;
				oWebWxfPanel.STAGEU_STATUS			= "VIEW";
				oWebWxfPanel.IsRender				= true;
				// The list grid shows 15 rows per page; the detail grid below is set to 10 rows
				// and a height of 200.
				oWebWxfPanel.PageSize				= 15;
				//------------------------------------------------------------------

				//-----------------------Wxf Detail--------------------
								oWebWxfDetal.UID_CODE		= base.UID_CODE;
								oWebWxfDetal.ZZLOGON_ID		= base.ZZLOGON_ID;
								// An empty query code keeps the detail grid off the window through
								// the check further down.
								oWebWxfDetal.USQL_CODE		= "";
				oWebWxfDetal.ZZLiveBlock			= ZZLiveBlock;
				oWebWxfDetal.LOGON_LANG				= LOGON_LANG;
				oWebWxfDetal.STAGEU_STATUS			= "VIEW";
				oWebWxfDetal.IsRender				= true;
				oWebWxfDetal.PageSize				= 10;
				oWebWxfDetal.WxfLook_Up				= false;
				oWebWxfDetal.Height					= 200;
				//------------------------------------------------------------------
				if (oWebWxfPanel.USQL_CODE != "")
				{
					oWindow.AddWxfPanel(this.oWebWxfPanel);
				}
				if (oWebWxfDetal.USQL_CODE != "")
				{
					oWindow.AddWxfDetail(this.oWebWxfDetal);
				}
			}
			else 
			{
				// Refused access only sets a message and clears Authorize; no form or grid is
				// built, and _Process will skip the base action.
				objULabel.ZZLiveBlock				= objXStatus["ZZLiveBlock"];
				oWindow.XMessage					= objULabel.Caption(base.UID_CODE, "lbl_AccessRight");
				Authorize							= false;
            }

			oWindow.DbName									= DbName;
			// The window is initialised on every path, authorized or not.
			oWindow.OnInit(objHttpContext);
			
			// Only when ZZXNowBlock is empty are request link values used to pre-fill the form.
			if (objXStatus["ZZXNowBlock"] == "")
			{
				//Initial Screen Data
				this._Initialize();
			}
			oBusinessLogic.LOGON_LANG						= LOGON_LANG;
			// The business object shares the same two contexts, so its writes go through Trans,
			// which _Process commits or rolls back and then closes.
			oBusinessLogic.Trans							= base.Trans;
			oBusinessLogic.ReadMode							= base.ReadMode;
			oBusinessLogic.STAGE_CODE						= objXStatus["ZZStageCode"];
			// Initialize runs last, after language, contexts and stage code are set.
			oBusinessLogic.Initialize();
		}
		#endregion
		#region 	Method _Render (Drawing Method)
		//-------------------------
		//	Method _Render
		//-------------------------
		private void _Render( System.Web.UI.HtmlTextWriter objTextWriter)
		{
            ZZDebug.Write(ZFILE_NAME, objWebPanels == null);
            // Saves the grid view status and stage under this tab's key, where an ACTIVETAB
            // retrieve reads them back.
            objWebPanels.setValue("UID02580B", "view_status", oWebWxfPanel.VIEW_STATUS);
            objWebPanels["UID02580B", "stage"]	= ZZStageCode;
			//------------------Tool Bar------------------
			dbToolbar									objdbToolbar	= new dbToolbar();
			// The basic toolbar depends on stage and DATA_STATUS, so it reflects the result of
			// this request's action.
			objdbToolbar.BTNS_CODE						= "BASIC;";
			objdbToolbar.UID_CODE						= base.UID_CODE;
			objdbToolbar.STAGE_CODE						= base.ZZStageCode;
			objdbToolbar.Trans							= this.ReadMode;
			objdbToolbar.LOGON_LANG						= this.LOGON_LANG;
			objdbToolbar.DATA_STATUS					= DATA_STATUS;
			objdbToolbar.LOGON_LANG						= this.LOGON_LANG;
			objdbToolbar.Create();
			objWebBTNS									= objdbToolbar.XWebBTNS;
			//---------------Lanjutan-----------------
			ZZBTNS										objZZBTNS	= new ZZBTNS();
			// Function buttons are looked up for "UID02580B_FUNS" and "Basic_VFS"; the empty catch
			// drops any error while adding them, including the case where oXForm was never built.
			objZZBTNS.BTNS_CODE							= "UID02580B" + "_FUNS;" + "Basic_VFS";
			objZZBTNS.UID_CODE							= base.UID_CODE;
			objZZBTNS.BTN_CLASS_CODE					= "FUNS";
			objZZBTNS.LOGON_LANG						= this.LOGON_LANG;
			objZZBTNS.STAGE_CODE						= base.ZZStageCode;
			objZZBTNS.Trans								= ReadMode;
			objZZBTNS.Action();
			try
			{
				if (objZZBTNS.BTNS != null)
				{
					this.oXForm.AddXFuns(objZZBTNS.BTNS);
				}
			}
			catch (Exception ){}
			ZZBTNS										objZZBTNS1	= new ZZBTNS();
			// Print buttons use the "ADVANCE" and "UID02580B" codes, with the same error handling.
			objZZBTNS1.BTNS_CODE						= "ADVANCE" + ";" + "UID02580B";
			objZZBTNS1.UID_CODE							= base.UID_CODE;
			objZZBTNS1.BTN_CLASS_CODE					= "PRINT";
			objZZBTNS1.STAGE_CODE						= ZZStageCode;
			objZZBTNS1.Trans							= ReadMode;
			objZZBTNS1.LOGON_LANG						= this.LOGON_LANG;
			objZZBTNS1.Action();
			try
			{
				if (objZZBTNS1.BTNS != null)
				{
					this.oXForm.AddXPrints(objZZBTNS1.BTNS);
				}
			}
			catch (Exception ){}

			oWindow.AddToolBar(objWebBTNS);

			objZZUSRDefine.ZZLiveBlock					= ZZLiveBlock;
			objZZUSRDefine.UID_CODE						= base.UID_CODE;
			objZZUSRDefine.STAGE_CODE					= ZZStageCode;
			objZZUSRDefine.Trans						= ReadMode;
            objPORDTLM_USTAGE_CODE.Text					= ZZStageCode;
			// User-defined settings are applied to each data control by table and column; the two
			// name fields use the table name "VARIABLE".
			objZZUSRDefine.USRDefine(objPORDTLM_PO_NO, "PORDTLM", "PO_NO");
			objZZUSRDefine.USRDefine(objPORDTLM_PO_DT, "PORDTLM", "PO_DT");
			objZZUSRDefine.USRDefine(objPORDTLM_SERIAL_NO, "PORDTLM", "SERIAL_NO");
			objZZUSRDefine.USRDefine(objPORDTLM_ITEM_NO, "PORDTLM", "ITEM_NO");
			objZZUSRDefine.USRDefine(objVARIABLE_ITEM_NAME01, "VARIABLE", "ITEM_NAME01");
			objZZUSRDefine.USRDefine(objVARIABLE_ITEM_NAME02, "VARIABLE", "ITEM_NAME02");
			objZZUSRDefine.USRDefine(objPORDTLM_PO_REQ_QTY, "PORDTLM", "PO_REQ_QTY");
			objZZUSRDefine.USRDefine(objPORDTLM_PO_REC_QTY, "PORDTLM", "PO_REC_QTY");
			objZZUSRDefine.USRDefine(objPORDTLM_PO_UNIT_PRICE, "PORDTLM", "PO_UNIT_PRICE");
			objZZUSRDefine.USRDefine(objPORDTLM_UNIT_RATE, "PORDTLM", "UNIT_RATE");
			objZZUSRDefine.USRDefine(objPORDTLM_PO_REQ_DATE, "PORDTLM", "PO_REQ_DATE");
			objZZUSRDefine.USRDefine(objPORDTLM_UOM_CODE, "PORDTLM", "UOM_CODE");
			objZZUSRDefine.USRDefine(objPORDTLM_PO_DT_RMKS, "PORDTLM", "PO_DT_RMKS");
			//-------------------------------------------
			oWindow.UID_STAGE_CODE						= ZZXNowState;
			oWindow.STAGE_CODE							= ZZStageCode;
			objXStatus["ZZXNowState"]					= ZZXNowState;
			objXStatus["ZZStageCode"]					= ZZStageCode;
			oWindow.WindowsStatus						= objXStatus;
			oWindow.UID_CODE							= "UID02580B";
			oWindow.LOGON_LANG							= this.LOGON_LANG;
			oWindow.APP_PATH							= this.APP_PATH;
			oWindow.Template							= "";
			oWindow.Trans								= this.ReadMode;
			// Renders through ReadMode, which must still be open here.
			oWindow.Render(objTextWriter);
            StringBuilder oBuilder = new StringBuilder();
            StringWriter oWriter = new StringWriter(oBuilder);
            // The code block is written into a StringBuilder that is not used after this point.
            oWindow.CodeBlock(oWriter);

            // Closing ReadMode here ends all reading for the request, so any data access must
            // happen before this line.
            ReadMode.Close();
		}
		//-------------------------
		//	Method _Render
		//-------------------------
		private void _Render( VContexts oVContexts)
		{
		}
		#endregion
		///-----------------
		/// 	Property
		///-----------------
		#region 	Property
		public string ATVT_CODE
		{
			// Each action method sets its own code here ("RETRIEVE", "ADDNEW", "UPDATE" or
			// "DELETE"); UserDef leaves it unchanged.
			set
			{
				_ATVT_CODE				= value;
			}
			get
			{
				return _ATVT_CODE;
			}
		}
		/// <summary>
		/// Backing value for the toolbar's data state, read only by _Render.
		/// </summary>
		public string DATA_STATUS
		{
			set
			{
				_DATA_STATUS			= value;
			}
			get
			{
				return _DATA_STATUS;
			}
		}
		#endregion
	}
}
