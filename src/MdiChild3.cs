/*
 * Searches the CD and song tables and lists the matching rows. Each tab page holds one
 * MdiChild3Search. The search handler asks every page, in tab order, for its part of the WHERE
 * clause and gathers their parameter values into one shared list. It then runs the joined query
 * through Options.CddbExecSQL and fills the list view with one item per row. Messages pass through
 * FireMessage, which traces them and forwards them to the handler the parent supplied.
 */
using System;
using System.Windows.Forms;
using ADODB;

namespace WinCddbM
{
	/// <summary>
	/// The database search: one page of criteria per MdiChild3Search, joined by their AND or OR,
	/// and the list of the rows found.
	/// </summary>
	public class MdiChild3 : System.Windows.Forms.Form
	{
		public delegate void MessageHandler(object sender, string strMessage, bool bError, params bool[] bNonRemovable);
		public event MessageHandler OnMessage;
		/// <summary>
		/// The message is traced at level 4 before the null check, so it reaches the trace even
		/// when no handler is subscribed.
		/// </summary>
		void FireMessage(object sender, string strMessage, bool bError, params bool[] bNonRemovable)
		{
			Options.Options.writeTrace(4, strMessage);
			if (OnMessage != null)
				OnMessage(sender, strMessage, bError, bNonRemovable);
		}

		// The columns of the rows found: CD and Song fields.
		string[] m_fieldNames = { "Artist", "Album", "Genre", "Year", "Tracks", "TotalTime", "Date", "Comment", "Type", "Song", "SongTime", "SongDate", "SongComment" };
		/// <summary>
		/// This array must stay parallel to m_fieldNames: list column i shows field
		/// m_fieldNames[i], and both arrays hold 13 entries.
		/// </summary>
		string[] m_headers = { Resourcen.strHeaderArtist, Resourcen.strHeaderAlbum, Resourcen.strHeaderGenre, Resourcen.strHeaderYear, Resourcen.strHeaderTracks, Resourcen.strHeaderTotalTime, Resourcen.strHeaderDate, Resourcen.strHeaderComment, Resourcen.strHeaderType, Resourcen.strHeaderSong, Resourcen.strHeaderSongTime, Resourcen.strHeaderSongDate, Resourcen.strHeaderSongComment };

		/// <summary>
		/// Kept apart from the MdiParent property so every new search page can be handed the parent
		/// window.
		/// </summary>
		MdiParent m_cMdiParent;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MenuStrip menuStrip3;
		private System.Windows.Forms.ToolStripMenuItem menuDatei;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		internal System.Windows.Forms.ToolStripMenuItem menuSearch;
		private System.Windows.Forms.ToolStripMenuItem menuSchliessen;
		internal System.Windows.Forms.ToolStrip toolStrip3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		internal System.Windows.Forms.ToolStripButton tsbtnSearch;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.ListView lvSearch;

		public MdiChild3(MdiParent mdiParent, MessageHandler OnMessage)
		{
			InitializeComponent();
			// Set once the split container has the window's size.
			splitContainer1.SplitterDistance = 185;
			m_cMdiParent = mdiParent;
			MdiParent = mdiParent;
			// The constructor parameter shadows the event's name; it is wrapped in a new delegate
			// and subscribed to the event.
			this.OnMessage += new MessageHandler(OnMessage);

			// A width of -2 makes each column as wide as its header text.
			foreach(string strHeader in m_headers)
				lvSearch.Columns.Add(strHeader, -2, HorizontalAlignment.Left);
			// The form opens with one page, so a search always has at least one page of criteria.
			MdiChild3_AddNewTabPage();
		}

		/// <summary>
		/// Adds a page of criteria, unless AND or OR was clicked on a page before the last.
		/// </summary>
		internal void MdiChild3_AddNewTabPage()
		{
			// A page is appended only when the last page is selected. Example: with 3 pages and
			// index 1 selected nothing happens; with index 2 selected, page "4" is added.
			if(tabControl1.TabPages.Count > 0 && tabControl1.SelectedIndex != tabControl1.TabPages.Count - 1)
				return;
			TabPage page = new TabPage((tabControl1.TabPages.Count + 1).ToString());
			// Passing FireMessage routes the page's messages through the same trace and handler as
			// this form's.
			MdiChild3Search search = new MdiChild3Search(this, m_cMdiParent, FireMessage);
			search.Dock = DockStyle.Fill;
			page.Controls.Add(search);
			tabControl1.TabPages.Add(page);
			tabControl1.SelectedTab = page;
		}

		private void menuSearch_Click(object sender, EventArgs e)
		{
			// Each page receives its 1-based number and the page count. Values are added to
			// alValues in page order, which must match the order of the "?" marks in strWhere.
			int nPages = tabControl1.TabPages.Count;
			string strWhere = "";
			System.Collections.ArrayList alValues = new System.Collections.ArrayList();
			for(int i = 0; i < nPages; i++)
				strWhere += ((MdiChild3Search)tabControl1.TabPages[i].Controls[0]).getSQLWhereClause(i + 1, nPages, alValues);
			// Sorting by CD and then by song keeps each CD's songs together and in order.
			string strSQL = "SELECT * FROM CD INNER JOIN Song ON CD.CD_Id = Song.CD_Id WHERE " + strWhere + " ORDER BY CD.CD_Id ASC, Song.Song_Id ASC;";

			string strMessage = "";
			Recordset adRS = null;
			// The list is cleared before the query runs, so a failed search leaves it empty.
			lvSearch.Items.Clear();
			if(Options.Options.CddbExecSQL(strSQL, ref adRS, ref strMessage, alValues.ToArray()))
			{
				for(adRS.MoveFirst(); !adRS.EOF; adRS.MoveNext())
				{
					ListViewItem lviItem = new ListViewItem(adRS.Fields[m_fieldNames[0]].Value.ToString());
					for(int i = 1; i < m_fieldNames.Length; i++)
						lviItem.SubItems.Add(adRS.Fields[m_fieldNames[i]].Value.ToString());
					lvSearch.Items.Add(lviItem);
				}
				lvSearch.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
				FireMessage(this, String.Format(Resourcen.strSearchFound, adRS.RecordCount), false);
			}
			else
			{
				// The SQL is appended after a line break. The parent replaces that break with a
				// space in the status line.
				FireMessage(this, strMessage + "\r\n" + strSQL, true);
			}
			// The connection is closed on both paths, so the next search opens a new one.
			Options.Options.CloseCddbDatabase(ref strMessage);
		}

		private void menuSchliessen_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void MdiChild3_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The empty message clears the parent's status line and resets its colour.
			FireMessage(this, "", false);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MdiChild3));
			this.menuStrip3 = new System.Windows.Forms.MenuStrip();
			this.menuDatei = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuSearch = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSchliessen = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip3 = new System.Windows.Forms.ToolStrip();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbtnSearch = new System.Windows.Forms.ToolStripButton();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.lvSearch = new System.Windows.Forms.ListView();
			this.menuStrip3.SuspendLayout();
			this.toolStrip3.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip3
			// 
			this.menuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuDatei});
			this.menuStrip3.Name = "menuStrip3";
			resources.ApplyResources(this.menuStrip3, "menuStrip3");
			// 
			// menuDatei
			// 
			this.menuDatei.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripSeparator1,
			this.menuSearch,
			this.menuSchliessen});
			this.menuDatei.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.menuDatei.Name = "menuDatei";
			resources.ApplyResources(this.menuDatei, "menuDatei");
			this.toolStripSeparator1.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.toolStripSeparator1.MergeIndex = 4;
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.menuSearch.Enabled = false;
			this.menuSearch.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuSearch.MergeIndex = 5;
			this.menuSearch.Name = "menuSearch";
			resources.ApplyResources(this.menuSearch, "menuSearch");
			this.menuSearch.Click += new System.EventHandler(this.menuSearch_Click);
			this.menuSchliessen.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuSchliessen.MergeIndex = 6;
			this.menuSchliessen.Name = "menuSchliessen";
			resources.ApplyResources(this.menuSchliessen, "menuSchliessen");
			this.menuSchliessen.Click += new System.EventHandler(this.menuSchliessen_Click);
			// 
			// toolStrip3
			// 
			this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripSeparator2,
			this.tsbtnSearch});
			this.toolStrip3.Name = "toolStrip3";
			resources.ApplyResources(this.toolStrip3, "toolStrip3");
			this.toolStripSeparator2.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.toolStripSeparator2.MergeIndex = 4;
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.tsbtnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnSearch.Enabled = false;
			this.tsbtnSearch.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.tsbtnSearch.MergeIndex = 5;
			this.tsbtnSearch.Name = "tsbtnSearch";
			resources.ApplyResources(this.tsbtnSearch, "tsbtnSearch");
			this.tsbtnSearch.Click += new System.EventHandler(this.menuSearch_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
			this.splitContainer1.Panel2.Controls.Add(this.lvSearch);
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			// 
			// lvSearch
			// 
			resources.ApplyResources(this.lvSearch, "lvSearch");
			this.lvSearch.FullRowSelect = true;
			this.lvSearch.Name = "lvSearch";
			this.lvSearch.UseCompatibleStateImageBehavior = false;
			this.lvSearch.View = System.Windows.Forms.View.Details;
			// 
			// MdiChild3
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.toolStrip3);
			this.Controls.Add(this.menuStrip3);
			this.MainMenuStrip = this.menuStrip3;
			this.Name = "MdiChild3";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MdiChild3_FormClosing);
			this.menuStrip3.ResumeLayout(false);
			this.menuStrip3.PerformLayout();
			this.toolStrip3.ResumeLayout(false);
			this.toolStrip3.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
