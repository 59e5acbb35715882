/*
 * Tests storing the disc into the database and searching it with the search window. SetupDatabase
 * empties the tables and picks the database type. Store clicks the save button while capturing the
 * last status message in m_strStatus, and Count runs a single-number query. SetupDatabase and
 * Count close the connection when done.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static WinCddbM.Tests.TestEnvironment;

namespace WinCddbM.Tests
{
	/// <summary>
	/// Against the MariaDB and PostgreSQL databases that .ci/databases sets up.
	/// </summary>
	public class DatabaseTests
	{
		const string PostgreSQL = "Driver={PostgreSQL Unicode};Server=127.0.0.1;Port=5432;Database=cddb;Uid=cddb;Pwd=cddb;";

		static void SetupDatabase(int nType = 1, string strConnection = null)
		{
			Setup();
			Options.Options.Settings["DatabaseType"] = nType.ToString();
			if(strConnection != null) Options.Options.Settings["ConnectionString"] = strConnection;
			string strMessage = "";
			// Song rows are deleted before CD rows, since songs point to their CD through CD_Id.
			Assert.True(Options.Options.CddbExecSQL("DELETE FROM Song;", ref strMessage), strMessage);
			Assert.True(Options.Options.CddbExecSQL("DELETE FROM CD;", ref strMessage), strMessage);
			Options.Options.CloseCddbDatabase(ref strMessage);
		}

		static uint Count(string strSQL)
		{
			uint nCount = 0;
			string strMessage = "";
			// Uses the overload that returns a count through nCount.
			Assert.True(Options.Options.CddbExecSQL(strSQL, ref nCount, ref strMessage), strMessage);
			Options.Options.CloseCddbDatabase(ref strMessage);
			return nCount;
		}

		static string m_strStatus;

		static void Store(MdiChild1 child, string strButton = null)
		{
			// A button name means the disc is already stored, so the cStoredSong dialog is
			// expected. Its artist and three songs are checked, then it is answered with that
			// button.
			if(strButton != null) OnForm(f => f is cStoredSong, f =>
			{
				Assert.Equal("Band", Field<Label>(f, "DBartist").Text);
				Assert.Equal(3, Field<ListView>(f, "lvSearch").Items.Count);
				Field<Button>(f, strButton).PerformClick();
			});
			child.OnMessage += Status;
			Click(child, "btnSaveDatabase");
			// Removing the handler keeps later stores from adding a second subscription.
			child.OnMessage -= Status;
		}

		static void Status(object sender, string strMessage, bool bError, params bool[] b)
		{
			m_strStatus = strMessage;
		}

		[Fact]
		public void StoreTheCDAndStoreItAgainDeleteItOrCancel()
		{
			SetupDatabase();
			using(MdiParent parent = StartMainWindow())
			{
				MdiChild1 child = LoadCD(parent);
				Store(child);
				// The first store makes one CD row with the disc's values and total time 5, and
				// three rows holding its database song names.
				Assert.Equal(1u, Count("SELECT COUNT(*) FROM CD WHERE Artist = 'Band' AND Album = 'Tones' AND Year = '1999' AND Tracks = 3 AND TotalTime = 5;"));
				Assert.Equal(3u, Count("SELECT COUNT(*) FROM Song INNER JOIN CD ON CD.CD_Id = Song.CD_Id WHERE Song.Song IN ('DB One', 'DB Two', 'DB Three');"));
				Assert.StartsWith(Language.Resourcen.strCDadded, m_strStatus);

				Store(child, "btnOK");
				// OK stores the disc again beside the old one: 2 CDs, 6 songs.
				Assert.Equal(2u, Count("SELECT COUNT(*) FROM CD;"));
				Assert.Equal(6u, Count("SELECT COUNT(*) FROM Song;"));

				uint nOld = Count("SELECT MIN(CD_Id) FROM CD;");
				Store(child, "btnIgnore");
				Assert.Equal(Language.Resourcen.strCDdeleted, m_strStatus);
				// Ignore removes the oldest CD, found by MIN(CD_Id), together with its songs,
				// leaving 3 songs.
				Assert.Equal(0u, Count("SELECT COUNT(*) FROM CD WHERE CD_Id = " + nOld + ";"));
				Assert.Equal(3u, Count("SELECT COUNT(*) FROM Song;"));

				Store(child, "btnCancel");
				Assert.Equal(Language.Resourcen.strCDnotStored, m_strStatus);
				// Cancel adds nothing, so one CD remains.
				Assert.Equal(1u, Count("SELECT COUNT(*) FROM CD;"));
			}
		}

		[Fact]
		public void StoreIntoPostgreSQL()
		{
			SetupDatabase(2, PostgreSQL);
			using(MdiParent parent = StartMainWindow())
			{
				Store(LoadCD(parent));
				Assert.StartsWith(Language.Resourcen.strCDadded, m_strStatus);
				Assert.Equal(3u, Count("SELECT COUNT(*) FROM Song INNER JOIN CD ON CD.CD_Id = Song.CD_Id WHERE CD.Query LIKE '" + DiscId + "%';"));
			}
		}

		[Fact]
		public void AnUnreachableDatabaseDisablesStoringWithItsMessage()
		{
			Setup();
			// Port 1 refuses connections, so every check for the database fails.
			Options.Options.Settings["ConnectionString"] = "Driver={MariaDB Unicode};Server=127.0.0.1;Port=1;Database=cddb;User=cddb;Password=cddb;";
			using(MdiParent parent = StartMainWindow())
			{
				Stopwatch watch = Stopwatch.StartNew();
				MdiChild1 child = LoadCD(parent);
				Select(child, "lvCDSongs", 0);
				// Each refresh of the controls asks again, without waiting.
				Assert.InRange(watch.Elapsed.TotalSeconds, 0, 5);
				Assert.False(Field<ToolStripButton>(child, "btnSaveDatabase").Enabled);
				Assert.False(Field<ToolStripMenuItem>(child, "menuSaveDatabase").Enabled);
			}
		}

		static MdiChild3Search Page(MdiChild3 search, int nPage, int nField, string strMode, string strText, string strJunction = null)
		{
			TabControl tabs = Field<TabControl>(search, "tabControl1");
			tabs.SelectedIndex = nPage;
			// Each tab page holds one MdiChild3Search as its first control.
			MdiChild3Search page = (MdiChild3Search)tabs.TabPages[nPage].Controls[0];
			Field<ComboBox>(page, "cb1").SelectedIndex = nField;
			Call(page, strMode + "_Click", page, EventArgs.Empty);
			Field<RadioButton>(page, strMode).Checked = true;
			// The comparison modes read their value from tb2, the text modes from tb1.
			Field<TextBox>(page, strMode == "rbEqual" || strMode == "rbLower" || strMode == "rbGreater" ? "tb2" : "tb1").Text = strText;
			if(strJunction != null)
			{
				Field<RadioButton>(page, strJunction).Checked = true;
				// Choosing a junction adds a page for the next condition, as the tab count of 2
				// below shows.
				Call(page, strJunction + "_Click", page, EventArgs.Empty);
			}
			return page;
		}

		static string[] Search(MdiChild3 search)
		{
			search.tsbtnSearch.PerformClick();
			// Column 9 holds the song name of each hit.
			return Field<ListView>(search, "lvSearch").Items.Cast<ListViewItem>().Select(i => i.SubItems[9].Text).ToArray();
		}

		[Fact]
		public void SearchByFieldsModesAndPagesJoinedByAndOr()
		{
			SetupDatabase();
			using(MdiParent parent = StartMainWindow())
			{
				Store(LoadCD(parent));
				Click(parent, "mnuSuchen");
				MdiChild3 search = parent.MdiChildren.OfType<MdiChild3>().Single();

				Page(search, 0, 1, "rbPart", "an");
				Assert.Equal(new[] { "DB One", "DB Two", "DB Three" }, Search(search));
				Page(search, 0, 10, "rbCompl", "DB Two");
				Assert.Equal(new[] { "DB Two" }, Search(search));
				Page(search, 0, 10, "rbBegin", "DB T");
				Assert.Equal(new[] { "DB Two", "DB Three" }, Search(search));
				Page(search, 0, 4, "rbGreater", "1998");
				Assert.Equal(3, Search(search).Length);
				Page(search, 0, 4, "rbLower", "1999");
				// Lower than 1999 finds nothing for a 1999 disc, so the comparison is strict.
				Assert.Empty(Search(search));
				Page(search, 0, 0, "rbPart", "Thr");
				Assert.Equal(new[] { "DB Three" }, Search(search));
				// A number is a value, not SQL; all fields take a comparison too.
				Page(search, 0, 4, "rbEqual", "2000 OR 1=1");
				Assert.Empty(Search(search));
				Page(search, 0, 0, "rbEqual", "Band");
				Assert.Equal(3, Search(search).Length);
				Page(search, 0, 0, "rbEqual", "2000");
				Assert.Empty(Search(search));

				Page(search, 0, 4, "rbEqual", "1999", "rbAnd");
				Assert.Equal(2, Field<TabControl>(search, "tabControl1").TabCount);
				Page(search, 1, 10, "rbEnd", "One");
				Assert.Equal(new[] { "DB One" }, Search(search));
				// Page 0 now matches nothing, but joined by OR, page 1 still finds DB One. The tab
				// count stays 2 because a page already follows.
				Page(search, 0, 2, "rbCompl", "Nothing", "rbOr");
				Assert.Equal(2, Field<TabControl>(search, "tabControl1").TabCount);
				Assert.Equal(new[] { "DB One" }, Search(search));
				Field<CheckBox>(Page(search, 1, 10, "rbEnd", "One"), "cbNot").Checked = true;
				// With Not, page 1 matches songs not ending in One. Nothing OR those gives DB Two
				// and DB Three.
				Assert.Equal(new[] { "DB Two", "DB Three" }, Search(search));
			}
		}
	}
}
