// Stand-in for the framework core (Ixlelin.Framework): the screen's base, its request status, the window
// that draws a plain HTML form, the sign-in stand-in XLiveManagement (live blocks are rows of ZZLIVEBLOCK;
// nobody is signed in here), the message catalogue and the exceptions and event arguments.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Wxf;

namespace Ixlelin.Framework.PNML
{
	public class PNMLEventArgs : EventArgs
	{
		public String EventName { get; set; } = "";
	}
}

namespace Ixlelin.Framework
{
	public class LogisticException : Exception
	{
		public String Name { get; private set; }
		public String Logistic { get; private set; }
		public String Refx { get; private set; }

		public LogisticException(String cName, String cLogistic, String cRefx) : base(cName + "," + cLogistic + "," + cRefx)
		{
			Name = cName;
			Logistic = cLogistic;
			Refx = cRefx;
		}
	}

	public class XEventArgs
	{
		public String UDEF_CODE { get; set; } = "";
		public String Events { get; set; } = "";
		public String STATUS_CODE { get; set; } = "";
		public String Sender { get; set; } = "";
	}

	/// <summary>
	/// A screen: Process runs the event that ZZEventStatus names, with ZZEventArgs.
	/// </summary>
	public abstract class BaseAction
	{
		public String UID_CODE { get; set; } = "";
		public String DbName { get; set; } = "";
		public String APP_PATH { get; set; } = "";
		public String ZZLiveBlock { get; set; } = "";
		public String ZZLOGON_ID { get; set; } = "";
		public String LOGON_LANG { get; set; } = "";
		public String ZZEventStatus { get; set; } = "";
		public String ZZEventStage { get; set; } = "";
		public String ZZEventArgs { get; set; } = "";
		public String ZZXNowState { get; set; } = "";
		public String ZZStageCode { get; set; } = "";
		public Boolean Authorize { get; set; }
		public StreamContext Trans { get; set; }
		public StreamContext ReadMode { get; set; }

		public abstract void OnInit(HttpContext objHttpContext);
		public abstract void OnRetrieve(String cDefined_Code);
		public abstract void OnRetrieveParent(String cDefined_Code);
		public abstract void OnDefault();
		public abstract void OnAddNew();
		public abstract void OnUpdate();
		public abstract void OnDelete();
		public abstract void OnUserDef(String cAction_Code, String cDefined_Code);
		public abstract void TriggerBef(String cAction);
		public abstract void Trigger(String cAction);
		public abstract void TriggerAft(String cAction);
		public abstract void Process_Bef();
		public abstract void Process_Aft();
		public abstract void Render(HtmlTextWriter objTextWriter);
		public abstract void Render(VContexts oVContexts);

		public virtual void Process()
		{
			switch (ZZEventStatus)
			{
				case "RETRIEVE":
					OnRetrieve(ZZEventArgs);
					break;
				case "RETRIEVEPARENT":
					OnRetrieveParent(ZZEventArgs);
					break;
				case "DEFAULT":
					OnDefault();
					break;
				case "ADDNEW":
					OnAddNew();
					Trigger("AddNew");
					break;
				case "UPDATE":
					OnUpdate();
					Trigger("Update");
					break;
				case "DELETE":
					OnDelete();
					Trigger("Delete");
					break;
				case "USERDEF":
					OnUserDef(ZZEventArgs, "");
					Trigger("UserDefine");
					break;
			}
		}
	}

	/// <summary>
	/// The request's status values. A button posts ZZEventStatus as "status|args|stage".
	/// </summary>
	public class XStatus
	{
		private static String[] Names = { "ZZLiveBlock", "ZZEventStatus", "ZZEventArgs", "ZZEventStage", "ZZEventOpts", "ZZXNowState", "ZZStageCode", "LOGON_LANG", "ZZXNowBlock" };
		internal Dictionary<String, String> Values = new Dictionary<String, String>();

		public void OnInit(HttpContext objHttpContext)
		{
			foreach (String cName in Names)
				this[cName] = objHttpContext.Request.QueryString[cName] ?? "";
			String[] cEvent = this["ZZEventStatus"].Split('|');
			if (cEvent.Length == 3)
			{
				this["ZZEventStatus"] = cEvent[0];
				this["ZZEventArgs"] = cEvent[1];
				this["ZZEventStage"] = cEvent[2];
			}
		}

		public String this[String cName]
		{
			get
			{
				String cValue;
				return Values.TryGetValue(cName, out cValue) ? cValue : "";
			}
			set
			{
				Values[cName] = value ?? "";
			}
		}
	}

	public class XLiveBlock
	{
		public String LOGON_ID { get; set; } = "";
		public String LOGON_LANG { get; set; } = "";
	}

	/// <summary>
	/// Sign-in stand-in: live blocks are rows of ZZLIVEBLOCK (block, user, language, valid); it signs nobody in.
	/// </summary>
	public class XLiveManagement
	{
		private static XLiveManagement _Instance = new XLiveManagement();

		public String DbName { get; set; } = "";

		public static XLiveManagement getInstance()
		{
			return _Instance;
		}

		private VContexts Block(String cLiveBlock)
		{
			StreamContext objContext = new StreamContext();
			objContext.DbName = DbName;
			try
			{
				return objContext.Query("SELECT * FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", cLiveBlock);
			}
			finally
			{
				objContext.Close();
			}
		}

		public Object this[String cLiveBlock]
		{
			get
			{
				VContexts objRows = Block(cLiveBlock);
				if (objRows.Count == 0)
					return null;
				XLiveBlock objLiveBlock = new XLiveBlock();
				objLiveBlock.LOGON_ID = objRows[0].getValue("LOGON_ID");
				objLiveBlock.LOGON_LANG = objRows[0].getValue("LOGON_LANG");
				return objLiveBlock;
			}
		}

		public String ZZLOGON_ID(String cLiveBlock)
		{
			XLiveBlock objLiveBlock = (XLiveBlock)this[cLiveBlock];
			return objLiveBlock == null ? "" : objLiveBlock.LOGON_ID;
		}

		public Boolean CheckValidRequest(String cLiveBlock)
		{
			VContexts objRows = Block(cLiveBlock);
			return objRows.Count > 0 && objRows[0].getBoolean("VALID");
		}

		/// <summary>
		/// Records the block's last use: the screen and the time.
		/// </summary>
		public void CheckIn(String cLiveBlock, String cDbName, String cUID_CODE)
		{
			StreamContext objContext = new StreamContext();
			objContext.DbName = cDbName;
			objContext.Writeable = true;
			try
			{
				objContext.Execute("UPDATE ZZLIVEBLOCK SET LAST_UID = @p1, LAST_USE = @p2 WHERE LIVE_BLOCK = @p0", cLiveBlock, cUID_CODE, DateTime.Now);
				objContext.Commit();
			}
			finally
			{
				objContext.Close();
			}
		}
	}

	/// <summary>
	/// The message catalogue (ZZMESSAGE) in the live block's language: {NAME} and {REFX} are filled in.
	/// </summary>
	public class MessageInfo
	{
		public String DbName { get; set; } = "";
		public String ZZLiveBlock { get; set; } = "";
		public StreamContext Trans { get; set; }

		public String XMessageInfo(String cUID_CODE, String cName, String cLogistic, String cRefx)
		{
			VContexts objRows = Trans.Query("SELECT MESSAGE FROM ZZMESSAGE JOIN ZZLIVEBLOCK ON ZZLIVEBLOCK.LOGON_LANG = ZZMESSAGE.LOGON_LANG WHERE UID_CODE = @p0 AND LOGISTIC = @p1 AND LIVE_BLOCK = @p2", cUID_CODE, cLogistic, ZZLiveBlock);
			String cMessage = objRows.Count > 0 ? objRows[0].getValue("MESSAGE") : cLogistic + ": {NAME} {REFX}";
			return cMessage.Replace("{NAME}", cName).Replace("{REFX}", cRefx);
		}
	}

	/// <summary>
	/// The screen's window: binds the request to what it holds and draws it as a plain HTML form.
	/// </summary>
	public class Window
	{
		private List<WebPanels> _Panels = new List<WebPanels>();
		private WebLookup _Lookup;
		private XForm _Form;
		private List<WebCellsPanel> _Grids = new List<WebCellsPanel>();
		private WebBTNS _ToolBar;

		public String ZZLiveBlock { get; set; } = "";
		public String DbName { get; set; } = "";
		public String UID_CODE { get; set; } = "";
		public String UID_STAGE_CODE { get; set; } = "";
		public String STAGE_CODE { get; set; } = "";
		public String LOGON_LANG { get; set; } = "";
		public String APP_PATH { get; set; } = "";
		public String Template { get; set; } = "";
		public String XMessage { get; set; } = "";
		public XStatus WindowsStatus { get; set; } = new XStatus();
		public StreamContext Trans { get; set; }

		public void MessageBox(String cMessage)
		{
			XMessage = cMessage;
		}

		public void AddPanels(WebPanels objPanels)
		{
			_Panels.Add(objPanels);
		}

		public void AddLookUp(WebLookup objLookup)
		{
			_Lookup = objLookup;
		}

		public void AddWebForm(XForm objForm)
		{
			_Form = objForm;
		}

		public void AddWxfPanel(WebCellsPanel objPanel)
		{
			_Grids.Add(objPanel);
		}

		public void AddWxfDetail(WebCellsPanel objPanel)
		{
			_Grids.Add(objPanel);
		}

		public void AddToolBar(WebBTNS objBTNS)
		{
			_ToolBar = objBTNS;
		}

		public void OnInit(HttpContext objHttpContext)
		{
			System.Collections.Specialized.NameValueCollection objRequest = objHttpContext.Request.QueryString;
			if (_Form != null)
			{
				foreach (AComponent objComponent in _Form.Objects)
				{
					if (objRequest[objComponent.Name] != null)
						objComponent.Text = objRequest[objComponent.Name];
				}
			}
			if (_Lookup != null)
			{
				_Lookup.Text = objRequest[WebLookup.TEXT_NAME] ?? "";
				_Lookup.XWebOption.Text = objRequest[_Lookup.XWebOption.Name] ?? "";
			}
			foreach (String cKey in objRequest.AllKeys)
			{
				Int32 iAt = cKey == null ? -1 : cKey.IndexOf('.');
				if (iAt > 0)
				{
					foreach (WebPanels objPanels in _Panels)
						objPanels[cKey.Substring(0, iAt), cKey.Substring(iAt + 1)] = objRequest[cKey];
				}
			}
		}

		public void Render(HtmlTextWriter objTextWriter)
		{
			objTextWriter.Write("<html><head><title>" + HttpUtility.HtmlEncode(UID_CODE) + "</title></head><body>\n<form method=\"get\" action=\"" + HttpUtility.HtmlAttributeEncode(APP_PATH) + "\">\n");
			objTextWriter.Write("<div class=\"message\">" + HttpUtility.HtmlEncode(XMessage) + "</div>\n");
			if (_ToolBar != null)
				_ToolBar.Render(objTextWriter, "toolbar");
			if (_Lookup != null)
				_Lookup.Render(objTextWriter);
			if (_Form != null)
				_Form.Render(objTextWriter, STAGE_CODE);
			foreach (WebCellsPanel objGrid in _Grids)
				objGrid.Render(objTextWriter);
			CodeBlock(objTextWriter);
			objTextWriter.Write("</form>\n</body></html>\n");
		}

		/// <summary>
		/// The status and panel values as hidden fields, so that posting the page continues from it. The
		/// event fields are left out: a button posts them.
		/// </summary>
		public void CodeBlock(TextWriter objWriter)
		{
			WindowsStatus["ZZXNowBlock"] = UID_CODE;
			foreach (KeyValuePair<String, String> objValue in WindowsStatus.Values)
			{
				if (!objValue.Key.StartsWith("ZZEvent"))
					AComponent.Hidden(objWriter, objValue.Key, objValue.Value);
			}
			foreach (WebPanels objPanels in _Panels)
			{
				foreach (KeyValuePair<String, String> objValue in objPanels.Values)
					AComponent.Hidden(objWriter, objValue.Key, objValue.Value);
			}
		}
	}
}
