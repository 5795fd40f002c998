// The host's part: runs one request of the screen UID02580B and prints the page. The request is the
// argument, a query string; the SQLite file IXLELIN_DB is made from the SQL files when it does not exist.
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;

namespace Ixlelin.Example
{
	public class Program
	{
		public static void Main(String[] args)
		{
			if (!File.Exists(ZZGeneral.DbName()))
				CreateDatabase(ZZGeneral.DbName(), "Ixlelin.sql", "UID02580B.sql", "demo.sql");
			Run(args.Length > 0 ? args[0] : "", Console.Out);
		}

		/// <summary>
		/// Runs the SQL files (beside the program) into the SQLite file.
		/// </summary>
		public static void CreateDatabase(String cDbName, params String[] cFiles)
		{
			StreamContext objContext = new StreamContext();
			objContext.DbName = cDbName;
			objContext.Writeable = true;
			foreach (String cFile in cFiles)
				objContext.Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, cFile)));
			objContext.Commit();
			objContext.Close();
		}

		/// <summary>
		/// One request of the screen: the query string's fields are the request, the page goes to objOut.
		/// </summary>
		public static void Run(String cQuery, TextWriter objOut)
		{
			// Trace reads its settings on first use; once a request is current, Mono's System.Web would
			// look for them in a web configuration that a console host does not have.
			System.Diagnostics.Trace.WriteLine("UID02580B: " + cQuery);
			HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/UID02580B", cQuery), new HttpResponse(TextWriter.Null));
			UID02580BUI objScreen = new UID02580BUI();
			objScreen.OnInit(HttpContext.Current);
			objScreen.Process_Bef();
			objScreen.Process();
			objScreen.Process_Aft();
			HtmlTextWriter objWriter = new HtmlTextWriter(objOut);
			objScreen.Render(objWriter);
			objWriter.Flush();
		}
	}
}
