// Stand-in for the framework's screen parts (Ixlelin.Framework.UI): the form and its controls drawn as plain
// HTML, the lookup, the panel values, the buttons (ZZBTNS), captions (ZZCAPTION), user field definitions
// (ZZUSRDEFINE) and custom fields (ZZCDF), read from the tables of stubs/Ixlelin.sql.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	public class WebBrowser
	{
		public String UGET_CODE { get; set; } = "";
		public String Data_Viewer { get; set; } = "";
		public String ACTIVE_FIELD { get; set; } = "";
	}

	/// <summary>
	/// A form control: hidden when STAGEU_STATUS is HIDDEN, editable only in the stages it lists.
	/// </summary>
	public abstract class AComponent
	{
		public String Name { get; set; } = "";
		public String Text { get; set; } = "";
		public String Caption { get; set; } = "";
		public String Title { get; set; } = "";
		public String STAGEU_STATUS { get; set; } = "";
		public String OnBlurEvents { get; set; } = "";
		public String UGET_CODE { get; set; } = "";
		public String OBJECT_CLASS { get; set; } = "";
		public WebBrowser Browser { get; set; }
		public Int32 Length { get; set; }
		public Int32 Height { get; set; }
		public Int32 Decimal_Point { get; set; }
		public Int32 COLSPAN { get; set; }
		public Int32 ROWSPAN { get; set; }
		public Int32 Index { get; set; }
		public Boolean Compulsory { get; set; }
		public Boolean NEW_LINE { get; set; }
		public Boolean NEW_CELL { get; set; }
		public Boolean LINE_REVEAL { get; set; }

		protected virtual String InputType
		{
			get
			{
				return "text";
			}
		}

		internal static void Hidden(TextWriter objWriter, String cName, String cValue)
		{
			objWriter.Write("<input type=\"hidden\" name=\"" + HttpUtility.HtmlAttributeEncode(cName) + "\" value=\"" + HttpUtility.HtmlAttributeEncode(cValue) + "\">\n");
		}

		internal virtual void Render(TextWriter objWriter, String cStage)
		{
			if (STAGEU_STATUS == "HIDDEN" || InputType == "hidden")
			{
				Hidden(objWriter, Name, Text);
				return;
			}
			Boolean bEdit = cStage != "" && STAGEU_STATUS.Split(',').Contains(cStage);
			objWriter.Write("<tr><td><label for=\"" + HttpUtility.HtmlAttributeEncode(Name) + "\">" + HttpUtility.HtmlEncode(Caption) + "</label></td><td>");
			objWriter.Write("<input type=\"" + InputType + "\" class=\"" + GetType().Name + "\" name=\"" + HttpUtility.HtmlAttributeEncode(Name) + "\" id=\"" + HttpUtility.HtmlAttributeEncode(Name) + "\"");
			if (InputType == "checkbox")
				objWriter.Write(" value=\"Y\"" + (Text == "Y" ? " checked" : ""));
			else
				objWriter.Write(" value=\"" + HttpUtility.HtmlAttributeEncode(Text) + "\"");
			if (Length > 0)
				objWriter.Write(" maxlength=\"" + Length + "\"");
			if (Title != "")
				objWriter.Write(" title=\"" + HttpUtility.HtmlAttributeEncode(Title) + "\"");
			objWriter.Write((bEdit ? "" : " readonly") + (Compulsory ? " required" : "") + "></td></tr>\n");
		}
	}

	public class WebTextBox : AComponent
	{
	}

	public class WebMemoBox : AComponent
	{
	}

	public class WebDigitBox : AComponent
	{
	}

	public class WebFloatBox : AComponent
	{
	}

	public class WebDateBox : AComponent
	{
	}

	public class WebCheckBox : AComponent
	{
		protected override String InputType
		{
			get
			{
				return "checkbox";
			}
		}
	}

	public class WebHideBox : AComponent
	{
		protected override String InputType
		{
			get
			{
				return "hidden";
			}
		}
	}

	/// <summary>
	/// A caption with its text, shown and never posted.
	/// </summary>
	public class WebCaption : AComponent
	{
		internal override void Render(TextWriter objWriter, String cStage)
		{
			objWriter.Write("<tr><td>" + HttpUtility.HtmlEncode(Caption) + "</td><td><span id=\"" + HttpUtility.HtmlAttributeEncode(Name) + "\">" + HttpUtility.HtmlEncode(Text) + "</span></td></tr>\n");
		}
	}

	public class XForm
	{
		internal List<AComponent> Objects = new List<AComponent>();
		private List<AComponent> _AuthObjects = new List<AComponent>();
		private List<WebBTNS> _Buttons = new List<WebBTNS>();

		public String ZZLiveBlock { get; set; } = "";
		public String UID_CODE { get; set; } = "";
		public String DbName { get; set; } = "";
		public String LOGON_LANG { get; set; } = "";

		public void AddObject(AComponent objComponent)
		{
			Objects.Add(objComponent);
		}

		public void AuthObject(WebCaption objCaption)
		{
			_AuthObjects.Add(objCaption);
		}

		public void AddXDepend(WebBTNS objBTNS)
		{
			_Buttons.Add(objBTNS);
		}

		public void AddXFuns(WebBTNS objBTNS)
		{
			_Buttons.Add(objBTNS);
		}

		public void AddXPrints(WebBTNS objBTNS)
		{
			_Buttons.Add(objBTNS);
		}

		internal void Render(TextWriter objWriter, String cStage)
		{
			objWriter.Write("<table class=\"form\">\n");
			foreach (AComponent objComponent in Objects.OrderBy(o => o.Index).Concat(_AuthObjects))
				objComponent.Render(objWriter, cStage);
			objWriter.Write("</table>\n");
			foreach (WebBTNS objBTNS in _Buttons)
				objBTNS.Render(objWriter, "buttons");
		}
	}

	/// <summary>
	/// A select of the lookup columns; Text is the chosen value.
	/// </summary>
	public class WebOption
	{
		private List<String[]> _Options = new List<String[]>();

		public String Name { get; set; } = "";
		public String Text { get; set; } = "";
		public String STAGEU_STATUS { get; set; } = "";
		public String UID_STAGE_CODE { get; set; } = "";
		public String STAGE_CODE { get; set; } = "";

		public void Add(String cValue, String cCaption)
		{
			_Options.Add(new String[] { cValue, cCaption });
		}

		internal void Render(TextWriter objWriter)
		{
			objWriter.Write("<select name=\"" + HttpUtility.HtmlAttributeEncode(Name) + "\"" + (STAGEU_STATUS == "HIDDEN" ? " hidden" : "") + ">");
			foreach (String[] cOption in _Options)
				objWriter.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(cOption[0]) + "\"" + (cOption[0] == Text ? " selected" : "") + ">" + HttpUtility.HtmlEncode(cOption[1]) + "</option>");
			objWriter.Write("</select>\n");
		}
	}

	/// <summary>
	/// The lookup: its column (XWebOption) and its text, posted as Txt_Quick_Text.
	/// </summary>
	public class WebLookup
	{
		public const String TEXT_NAME = "Txt_Quick_Text";

		public String Text { get; set; } = "";
		public String UGET_CODE { get; set; } = "";
		public String ZZLiveBlock { get; set; } = "";
		public String LOGON_LANG { get; set; } = "";
		public StreamContext Trans { get; set; }
		public WebOption XWebOption { get; set; }

		internal void Render(TextWriter objWriter)
		{
			objWriter.Write("<div class=\"lookup\">");
			XWebOption.Render(objWriter);
			objWriter.Write("<input type=\"text\" name=\"" + TEXT_NAME + "\" value=\"" + HttpUtility.HtmlAttributeEncode(Text) + "\"></div>\n");
		}
	}

	/// <summary>
	/// Buttons, rows of ZZBTNS; each posts ZZEventStatus as "status|args|stage".
	/// </summary>
	public class WebBTNS : VContexts
	{
		internal void Render(TextWriter objWriter, String cClass)
		{
			objWriter.Write("<div class=\"" + cClass + "\">");
			foreach (XContext objButton in this)
			{
				String cEvent = objButton.getValue("EVENT_STATUS") + "|" + objButton.getValue("EVENT_ARGS") + "|" + objButton.getValue("EVENT_STAGE");
				objWriter.Write("<button type=\"submit\" name=\"ZZEventStatus\" value=\"" + HttpUtility.HtmlAttributeEncode(cEvent) + "\">" + HttpUtility.HtmlEncode(objButton.getValue("CAPTION")) + "</button>");
			}
			objWriter.Write("</div>\n");
		}
	}

	/// <summary>
	/// Values of the window's panels by panel and key, bound from the request's "panel.key" fields.
	/// </summary>
	public class WebPanels
	{
		internal Dictionary<String, String> Values = new Dictionary<String, String>();
		private Dictionary<String, VContexts> _Views = new Dictionary<String, VContexts>();

		public String this[String cPanel, String cKey]
		{
			get
			{
				String cValue;
				return Values.TryGetValue(cPanel + "." + cKey, out cValue) ? cValue : "";
			}
			set
			{
				Values[cPanel + "." + cKey] = value ?? "";
			}
		}

		public void setValue(String cPanel, String cKey, VContexts oVContexts)
		{
			_Views[cPanel + "." + cKey] = oVContexts;
		}

		public VContexts getVContexts(String cPanel, String cKey)
		{
			VContexts oVContexts;
			return _Views.TryGetValue(cPanel + "." + cKey, out oVContexts) ? oVContexts : new VContexts();
		}
	}

	public class dbTab
	{
		public String ZZLiveBlock { get; set; } = "";
		public String UID_CODE { get; set; } = "";
		public String LOGON_LANG { get; set; } = "";
		public StreamContext Trans { get; set; }
		public WebPanels Panels { get; private set; }

		public void Create()
		{
			Panels = new WebPanels();
		}
	}

	/// <summary>
	/// The buttons of the named sets (BTNS_CODE, ';' between) of one class, for the stage: those that need
	/// a record only when DATA_STATUS is DATA. BTNS is null when there are none. Function and print sets are
	/// not told the data status.
	/// </summary>
	public class ZZBTNS
	{
		public String BTNS_CODE { get; set; } = "";
		public String UID_CODE { get; set; } = "";
		public String BTN_CLASS_CODE { get; set; } = "";
		public String LOGON_LANG { get; set; } = "";
		public String STAGE_CODE { get; set; } = "";
		public String DATA_STATUS { get; set; } = "DATA";
		public StreamContext Trans { get; set; }
		public WebBTNS BTNS { get; private set; }

		public void Action()
		{
			WebBTNS objBTNS = new WebBTNS();
			foreach (String cBTNS_CODE in BTNS_CODE.Split(';'))
			{
				foreach (XContext objButton in Trans.Query("SELECT * FROM ZZBTNS WHERE BTNS_CODE = @p0 AND BTN_CLASS_CODE = @p1 ORDER BY ORDINAL", cBTNS_CODE, BTN_CLASS_CODE))
				{
					if (objButton.getBoolean("NEED_DATA") && DATA_STATUS != "DATA")
						continue;
					if (objButton.getValue("STAGES") == "" || ("," + objButton.getValue("STAGES") + ",").Contains("," + STAGE_CODE + ","))
						objBTNS.Add(objButton);
				}
			}
			BTNS = objBTNS.Count > 0 ? objBTNS : null;
		}
	}

	public class dbToolbar : ZZBTNS
	{
		public WebBTNS XWebBTNS { get; private set; }

		public dbToolbar()
		{
			BTN_CLASS_CODE = "TOOLBAR";
			DATA_STATUS = "";
		}

		public void Create()
		{
			Action();
			XWebBTNS = BTNS ?? new WebBTNS();
		}
	}

	/// <summary>
	/// Captions of (screen, label) in LOGON_LANG; a label without one reads as its id.
	/// </summary>
	public class ZZCaptions
	{
		private Dictionary<String, String> _Captions;

		public String LOGON_LANG { get; set; } = "";
		public String ZZLiveBlock { get; set; } = "";
		public String DbName { get; set; } = "";
		public StreamContext Trans { get; set; }

		public void LoadCaption()
		{
			_Captions = new Dictionary<String, String>();
			foreach (XContext objRow in Trans.Query("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION WHERE LOGON_LANG = @p0", LOGON_LANG))
				_Captions[objRow.getValue("UID_CODE") + "." + objRow.getValue("LABEL_ID")] = objRow.getValue("CAPTION");
		}

		public String Caption(String cUID_CODE, String cLabel)
		{
			if (_Captions == null)
				LoadCaption();
			String cCaption;
			return _Captions.TryGetValue(cUID_CODE + "." + cLabel, out cCaption) ? cCaption : cLabel;
		}

		/// <summary>
		/// A caption common to all screens (UID_CODE '').
		/// </summary>
		public String Caption(String cLabel)
		{
			return Caption("", cLabel);
		}
	}

	/// <summary>
	/// Stored caption and stage status of a screen's table column (ZZUSRDEFINE), for every stage ('') or this one.
	/// </summary>
	public class ZZUSRDefine
	{
		public String ZZLiveBlock { get; set; } = "";
		public String UID_CODE { get; set; } = "";
		public String DbName { get; set; } = "";
		public String STAGE_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }

		public void USRDefine(AComponent objComponent, String cTable, String cColumn)
		{
			foreach (XContext objRow in Trans.Query("SELECT * FROM ZZUSRDEFINE WHERE UID_CODE = @p0 AND TABLE_NAME = @p1 AND COLUMN_NAME = @p2 AND STAGE_CODE IN (@p3, '') ORDER BY STAGE_CODE", UID_CODE, cTable, cColumn, STAGE_CODE))
			{
				if (objRow.getValue("CAPTION") != "")
					objComponent.Caption = objRow.getValue("CAPTION");
				if (objRow.getValue("STAGEU_STATUS") != "")
					objComponent.STAGEU_STATUS = objRow.getValue("STAGEU_STATUS");
			}
		}
	}

	/// <summary>
	/// The screen's custom fields (ZZCDF) in ORDINAL order.
	/// </summary>
	public class ZZCDF
	{
		public String UID_CODE { get; set; } = "";
		public String LOGON_LANG { get; set; } = "";
		public StreamContext Trans { get; set; }
		public VContexts ZZCDFS { get; private set; } = new VContexts();

		public void Process()
		{
			ZZCDFS = Trans.Query("SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
		}
	}

	/// <summary>
	/// Related actions of the screen: none in this stand-in, so Depends is empty.
	/// </summary>
	public class XDepend
	{
		public String ZZLiveBlock { get; set; } = "";
		public String UID_CODE { get; set; } = "";
		public String LOGON_LANG { get; set; } = "";
		public String ZZLOGON_ID { get; set; } = "";
		public StreamContext Trans { get; set; }
		public WebBTNS Depends { get; private set; } = new WebBTNS();

		public void XAction()
		{
			Depends = new WebBTNS();
		}
	}

	/// <summary>
	/// Popup inquiries of the screen: none in this stand-in.
	/// </summary>
	public class XOption
	{
		public String ZZLiveBlock { get; set; } = "";
		public String UID_CODE { get; set; } = "";
		public String LOGON_LANG { get; set; } = "";
		public StreamContext Trans { get; set; }
	}
}
