using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinCddbM.Tests
{
	/// <summary>
	/// A disc of three tracks (2 s, 1 s, 2 s) in drive folder D of a new temporary folder, its FreeDB
	/// entry, a music folder and a trace file, with the settings pointing at them.
	/// </summary>
	static class TestEnvironment
	{
		public const string DiscId = "0b000503";
		public static string Root, Drive, Music, FreeDB;

		public static void Setup(int nTraceLevel = 0)
		{
			Root = Path.Combine(Path.GetTempPath(), "WinCddbM.Tests", Guid.NewGuid().ToString("N"));
			Drive = Path.Combine(Root, "D");
			Music = Path.Combine(Root, "Music");
			FreeDB = Path.Combine(Root, "freedb");
			Directory.CreateDirectory(Drive);
			Directory.CreateDirectory(Music);
			Directory.CreateDirectory(Path.Combine(FreeDB, "rock"));
			for(int i = 1; i <= 3; i++) File.WriteAllBytes(Path.Combine(Drive, "Track0" + i + ".cda"), new byte[0]);
			File.WriteAllText(Drive + ".cue", "TITLE \"Tones\"\nPERFORMER \"Band\"\nFILE \"D.bin\" BINARY\n"
				+ "TRACK 01 AUDIO\nTITLE \"One\"\nPERFORMER \"Band\"\nINDEX 01 00:00:00\n"
				+ "TRACK 02 AUDIO\nTITLE \"Two\"\nPERFORMER \"Band\"\nINDEX 01 00:02:00\n"
				+ "TRACK 03 AUDIO\nTITLE \"Three\"\nPERFORMER \"Guest\"\nINDEX 01 00:03:00\n");
			byte[] audio = new byte[5 * 75 * 2352];
			for(int i = 0; i < audio.Length; i++) audio[i] = (byte)(i * 7);
			File.WriteAllBytes(Path.Combine(Root, "D.bin"), audio);
			WriteFreeDB("rock", "Band", "Tones");

			Options.Options.Settings = new NameValueCollection(ConfigurationManager.AppSettings);
			Options.Options.Settings["CDDrives"] = Drive;
			Options.Options.Settings["FreeDBPath"] = FreeDB;
			Options.Options.Settings["MusicPath"] = Music;
			Options.Options.Settings["TraceFile"] = Path.Combine(Root, "trace.log");
			Options.Options.Settings["TraceLevel"] = nTraceLevel.ToString();
		}

		public static void WriteFreeDB(string strCategory, string strArtist, string strTitle)
		{
			Directory.CreateDirectory(Path.Combine(FreeDB, strCategory));
			File.WriteAllText(Path.Combine(FreeDB, strCategory, DiscId), "# xmcd\nDISCID=" + DiscId + "\nDTITLE=" + strArtist + " / " + strTitle
				+ "\nDYEAR=1999\nDGENRE=Rock\nTTITLE0=DB One\nTTITLE1=DB Two\nTTITLE2=DB Three\n");
		}

		public static T Field<T>(object o, string strName)
		{
			return (T)o.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		public static object Call(object o, string strName, params object[] args)
		{
			return o.GetType().GetMethod(strName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
		}

		/// <summary>
		/// The program looks for lame_enc.dll beside its start: under the tests that is the test host's
		/// folder, so the window is told that it was found (the build links it beside the program).
		/// </summary>
		public static void LameEncDllFound(Form child)
		{
			child.GetType().GetField("m_bLameEncDll", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(child, true);
		}

		public static void Click(object o, string strName)
		{
			Field<ToolStripItem>(o, strName).PerformClick();
		}

		/// <summary>
		/// Runs the action on the first form that matches, once it is shown (a modal dialog too).
		/// </summary>
		public static void OnForm(Func<Form, bool> match, Action<Form> action)
		{
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
				if(form == null) return;
				timer.Dispose();
				action(form);
			};
			timer.Start();
		}

		public static MdiParent StartMainWindow()
		{
			MdiParent parent = new MdiParent();
			parent.Show();
			return parent;
		}

		/// <summary>
		/// File, Load CD, the first drive.
		/// </summary>
		public static MdiChild1 LoadCD(MdiParent parent)
		{
			Field<ToolStripMenuItem>(parent, "mnuCDLaden").DropDownItems[0].PerformClick();
			return parent.MdiChildren.OfType<MdiChild1>().LastOrDefault();
		}

		public static ListView Select(Form child, string strList, params int[] rows)
		{
			ListView lv = Field<ListView>(child, strList);
			foreach(int n in rows) lv.Items[n].Selected = true;
			return lv;
		}

		public static string Cell(ListView lv, int nRow, int nColumn)
		{
			return lv.Items[nRow].SubItems[nColumn].Text;
		}
	}
}
