/*
 * Lets the user describe one search condition on a tab page and turns it into a parameterized SQL
 * WHERE fragment. A field combo (whose "all" entry covers every column), a NOT checkbox, a LIKE
 * text box with four match modes, and comparison boxes for equal, lower, greater or between feed
 * getSQLWhereClause. That method returns the fragment with "?" placeholders and appends the
 * matching values to the caller's list in the same order. Click handlers keep either the LIKE side
 * or the comparison side enabled, and text-change handlers switch the owning child's search button
 * and menu item on or off. The AND/OR choice becomes the junction to the next page's fragment and
 * also asks the owning child for another page.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WinCddbM
{
	/// <summary>
	/// Summary description for MDIChild3_Search.
	/// </summary>
	
	internal class MdiChild3Search : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Signature for status messages; FireMessage invokes it without flags, so subscribers
		/// always receive an empty bNonRemovable array.
		/// </summary>
		public delegate void MessageHandler(object sender, string strMessage, bool bError, params bool[] bNonRemovable);
		
		MessageHandler m_OnMessage;
		
		/// <summary>
		/// Each handler is wrapped in a fresh delegate; removal still works because delegate
		/// equality compares target and method.
		/// </summary>
		public event MessageHandler OnMessage
		{
			add
			{
				m_OnMessage += new MessageHandler(value);
			} 
			remove
			{
				m_OnMessage -= new MessageHandler(value);
			}
		}
		
		/// <summary>
		/// Raises the message only when someone has subscribed; the flag array is not forwarded.
		/// </summary>
		void FireMessage(object sender, string strMessage, bool bError, params bool[] bNonRemovable)
		{
			if (m_OnMessage != null)
				m_OnMessage(sender, strMessage, bError);
		}
		void FireMessage(string strMessage, bool bError, params bool[] bNonRemovable)
		{
			FireMessage(this, strMessage, bError, bNonRemovable[0]);
		}
		
		#region private variables
		private MdiParent m_cParent;
		/// <summary>
		/// The owning child provides tsbtnSearch, menuSearch and MdiChild3_AddNewTabPage, which the
		/// handlers here read and set.
		/// </summary>
		private MdiChild3 m_cChild;
		private System.Windows.Forms.GroupBox gb1;
		private System.Windows.Forms.TextBox tb1;
		private System.Windows.Forms.RadioButton rbBegin;
		private System.Windows.Forms.RadioButton rbCompl;
		private System.Windows.Forms.RadioButton rbPart;
		private System.Windows.Forms.RadioButton rbEnd;
		private System.Windows.Forms.GroupBox gb2;
		private System.Windows.Forms.TextBox tb2;
		private System.Windows.Forms.RadioButton rbLower;
		private System.Windows.Forms.RadioButton rbEqual;
		private System.Windows.Forms.RadioButton rbGreater;
		private System.Windows.Forms.RadioButton rbBetween;
		private System.Windows.Forms.TextBox tb3;
		private System.Windows.Forms.GroupBox gb3;
		private System.Windows.Forms.RadioButton rbOr;
		private System.Windows.Forms.RadioButton rbAnd;
		private System.Windows.Forms.GroupBox gb0;
		private System.Windows.Forms.ComboBox cb1;
		private System.Windows.Forms.CheckBox cbNot;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion
		
		/// <summary>
		/// Maps combo caption to database column name; it stays empty until cSearchPartInitialize
		/// fills it from the two arrays below.
		/// </summary>
		System.Collections.Hashtable m_htDatabaseFieldNames = new System.Collections.Hashtable();
		/// <summary>
		/// Captions for cb1, index-aligned with m_fieldNames; index 0 is the "all" entry that
		/// getSQLWhereClause expands to every other column.
		/// </summary>
		string[] m_cb1Items = { Resourcen.strHeaderAll, Resourcen.strHeaderArtist, Resourcen.strHeaderAlbum, Resourcen.strHeaderGenre, Resourcen.strHeaderYear, Resourcen.strHeaderTracks, Resourcen.strHeaderTotalTime, Resourcen.strHeaderDate, Resourcen.strHeaderComment, Resourcen.strHeaderType, Resourcen.strHeaderSong, Resourcen.strHeaderSongTime, Resourcen.strHeaderSongDate, Resourcen.strHeaderSongComment };
		/// <summary>
		/// Column names in the same order as m_cb1Items; both arrays must keep equal length because
		/// initialization indexes them with one counter.
		/// </summary>
		string[] m_fieldNames = { "all", "Artist", "Album", "Genre", "Year", "Tracks", "TotalTime", "Date", "Comment", "Type", "Song", "SongTime", "SongDate", "SongComment" };


		internal MdiChild3Search(MdiChild3 cChild, MdiParent cParent,  MdiChild3.MessageHandler OnMessage) 
		{	
			//
			// Initialization.
			//
			m_cParent = cParent;
			// Assigned before cSearchPartInitialize because setting cb1.SelectedIndex raises
			// cb1_SelectedValueChanged, which dereferences m_cChild.
			m_cChild = cChild;
			
			this.OnMessage += new MessageHandler(OnMessage);
			InitializeComponent();

			if (!DesignMode)
			{
				// Initialize the part of "Search".
				cSearchPartInitialize();
			}
		}
		/// <summary>
		/// Hashtable.Add throws ArgumentException on a duplicate key, so two identical captions
		/// would abort setup, and Convert.ToInt32 throws FormatException if the width resource is
		/// not numeric. Selecting index 0 raises SelectedValueChanged, which re-evaluates the
		/// search button from the three text boxes.
		/// </summary>
		private void cSearchPartInitialize()
		{
			//
			// Initialize the part of "Search".
			//
			cb1.Items.AddRange(m_cb1Items);
			cb1.DropDownWidth = Convert.ToInt32(Resourcen.strDropDownWidth);

			// Set the databesename property
			for (int i = 0; i < m_cb1Items.Length; i++)
				m_htDatabaseFieldNames.Add(m_cb1Items[i], m_fieldNames[i]);

			// Set the cBox to the first element
			cb1.SelectedIndex = 0;

			// Focus the first groupbox.
			gb1.Focus();
		}
		
		private void cTabPageSelected()
		{}
		private void cTabPageDeselected()
		{}
		
		#region public function: getSQLWhereClause(int nTabPageValue, int nMaxTabPages, ArrayList alValues)
		/// <summary>
		/// Example: field Year, rbBetween with 1990 and 1999, NOT off, page 1 of 2 with rbAnd
		/// checked. strCondition becomes " BETWEEN ? AND ? ", alValues gains "1990" and "1999", and
		/// the result is "(Year BETWEEN ? AND ? ) AND ". On the last page (nTabPageValue equals
		/// nMaxTabPages) no junction is added.
		/// </summary>
		public string getSQLWhereClause(int nTabPageValue, int nMaxTabPages, ArrayList alValues)
		{
			//
			// Create a sql where clause from all actives components in this TabPage.
			// The values of its "?" are added to alValues, in their order.
			//
			string strWhere = "";
			
			// The NOT prefix is written first, so in the single-field case it lands inside the
			// parentheses before the column name.
			strWhere += getSQLWhereClauseNot();

			// The condition on a field: LIKE or a comparison, with the values of its "?".
			string strCondition = "";
			// Values are collected locally first because the "all" branch repeats the condition
			// once per column and must add one copy of the values for each "?" group.
			ArrayList alCondition = new ArrayList();

			// add the part "LIKE %*%"
			if (tb1.Enabled) 
				strCondition += getSQLWhereClauseLike(alCondition);

			// BETWEEN takes its bounds from tb2 and tb3; the block below adds nothing more because
			// the other comparison buttons share gb2 and are then unchecked.
			if (tb3.Enabled && rbBetween.Checked)
			{
				strCondition += " BETWEEN ? AND ? ";
				alCondition.Add(tb2.Text);
				alCondition.Add(tb3.Text);
			}
			
			if (tb2.Enabled)
			{
				if (rbEqual.Checked)
					strCondition += " = ? ";
				if (rbLower.Checked)
					strCondition += " < ? ";
				if (rbGreater.Checked)
					strCondition += " > ? ";
				// A single value serves whichever comparison is checked; if none of the three is
				// checked, neither an operator nor a value is added.
				if (rbEqual.Checked || rbLower.Checked || rbGreater.Checked)
					alCondition.Add(tb2.Text);
			}

			// Example for "all": rbPart with "abc" and NOT off gives "(Artist LIKE ?  OR Album
			// LIKE ? ...)" over the 13 real columns and adds "%abc%" 13 times. Column order
			// follows Hashtable enumeration and is unspecified, but each value still sits beside
			// its own placeholder.
			if (cb1.SelectedIndex == 0)
			{
				strWhere += "(";
				ICollection c_FieldNames = m_htDatabaseFieldNames.Values;
				int i = 0;
				foreach (string strFieldName in c_FieldNames)
				{
					// The "all" entry is skipped without counting, so i reaches Count - 1 (13 of
					// 14) exactly at the last real column, wherever "all" falls in the
					// enumeration.
					if (strFieldName == m_fieldNames[0])
						// Ignore this field.
						continue;

					i++;
					strWhere += strFieldName + strCondition;
					alValues.AddRange(alCondition);
					
					// Add the Junction too, if were are not at the end ("all" is not counted).
					if (i != c_FieldNames.Count - 1)
					{	
						// With NOT checked, columns are joined by AND and each following term gets
						// its own NOT prefix; otherwise they are joined by OR.
						strWhere += cbNot.Checked ? " AND " : " OR ";
						strWhere += getSQLWhereClauseNot();
					}
				}
				strWhere += ")";
				strWhere += getSQLWhereClauseJunction(nTabPageValue, nMaxTabPages);

				return strWhere;
			}
			
			// Get the database field name from the selected item.
			if (cb1.SelectedIndex != -1)
				strWhere += m_htDatabaseFieldNames[cb1.SelectedItem];

			strWhere += strCondition;
			alValues.AddRange(alCondition);

			// Add the Junction too.
			strWhere = "(" + strWhere + ")" + getSQLWhereClauseJunction(nTabPageValue, nMaxTabPages);

			return strWhere;
		}
		/// <summary>
		/// Called once at the start of the fragment and again after each column junction in the
		/// "all" case.
		/// </summary>
		public string getSQLWhereClauseNot()
		{
			//
			// Rückgabe: SQL WHERE Clause für "NOT".
			//
			string strQuery = "";

			if (cbNot.Checked)
				strQuery += " NOT ";
			
			return strQuery;
		}
		/// <summary>
		/// Patterns for tb1 "abc": part gives "%abc%", complete gives "abc", begin gives "abc%",
		/// end gives "%abc". The pattern goes into alValues rather than into the SQL text; with no
		/// mode checked, nothing is added and the result is empty.
		/// </summary>
		public string getSQLWhereClauseLike(ArrayList alValues)
		{
			//
			// Rückgabe: SQL WHERE Clause für LIKE, ihr Muster in alValues.
			//
			string strQuery = "";
			string strText = tb1.Text;
			string strPattern = null;

			if (rbPart.Checked)
				strPattern = "%" + strText + "%";
			if (rbCompl.Checked)
				strPattern = strText;
			if (rbBegin.Checked)
				strPattern = strText + "%";
			if (rbEnd.Checked)
				strPattern = "%" + strText;

			if (strPattern != null)
			{
				strQuery += " LIKE ? ";
				alValues.Add(strPattern);
			}
			
			return strQuery;
		}
		/// <summary>
		/// Returns the gb3 choice except on the last page, so the combined clause never ends with a
		/// junction; with neither button checked it returns an empty string.
		/// </summary>
		public string getSQLWhereClauseJunction(int nTabPageValue, int nMaxTabPages)
		{
			//
			// Hole die SQL WHERE Clause für die beiden JunctionRadiobuttons.
			//
			string strQuery = "";

			if (nTabPageValue != nMaxTabPages)
			{
				if (rbAnd.Checked)
					strQuery += " AND ";
				if (rbOr.Checked)
					strQuery += " OR ";
			}
			return strQuery;
		}
		#endregion

		/// <summary>
		/// Each step runs only while search is still disabled, so the first box with text turns
		/// search on and later boxes are skipped; overall, search ends up enabled when any of the
		/// three boxes has text.
		/// </summary>
		private void cb1_SelectedValueChanged(object sender, System.EventArgs e)
		{
			//
			// Event: Text/Selection of the Combobox cb1 changed.
			//
			if (!m_cChild.tsbtnSearch.Enabled)
				tb1_TextChanged(sender, e);
			if (!m_cChild.tsbtnSearch.Enabled)
				tb2_TextChanged(sender, e);
			if (!m_cChild.tsbtnSearch.Enabled)
				tb3_TextChanged(sender, e);
		}
		
		#region events of Radiobuttons (compl., begin, end), equal, lower, greater
		/// <summary>
		/// LIKE mode: only tb1 stays active. The comparison buttons live in a separate group box,
		/// which Windows Forms does not uncheck automatically, so they are cleared here to keep
		/// getSQLWhereClause from also emitting a comparison.
		/// </summary>
		private void rbPart_Click(object sender, System.EventArgs e)
		{
			//
			// Event: rbPart.
			//
			// Enable, Disable...
			tb1.Enabled = true;
			tb2.Enabled = false;
			tb3.Enabled = false;
			rbEqual.Checked = false;
			rbLower.Checked = false;
			rbGreater.Checked = false;
			rbBetween.Checked = false;
			this.tb1_TextChanged(sender, e);
			// Set the focus onto the last text enabled textbox.
			tb1.Focus();
		}
		/// <summary>
		/// Same enabling and clearing as rbPart_Click; only the pattern chosen in
		/// getSQLWhereClauseLike differs.
		/// </summary>
		private void rbCompl_Click(object sender, System.EventArgs e)
		{
			//
			// Event: rbCompl.
			//
			// Enable, Disable...
			tb1.Enabled = true;
			tb2.Enabled = false;
			tb3.Enabled = false;
			rbEqual.Checked = false;
			rbLower.Checked = false;
			rbGreater.Checked = false;
			rbBetween.Checked = false;
			this.tb1_TextChanged(sender, e);
			// Set the focus onto the last text enabled textbox.
			tb1.Focus();
		}
		/// <summary>
		/// Same as rbPart_Click; the value becomes a prefix pattern.
		/// </summary>
		private void rbBegin_Click(object sender, System.EventArgs e)
		{
			//
			// Event: rbBegin.
			//
			// Enable, Disable...
			tb1.Enabled = true;
			tb2.Enabled = false;
			tb3.Enabled = false;
			rbEqual.Checked = false;
			rbLower.Checked = false;
			rbGreater.Checked = false;
			rbBetween.Checked = false;
			this.tb1_TextChanged(sender, e);
			// Set the focus onto the last text enabled textbox.
			tb1.Focus();
		}
		/// <summary>
		/// Same as rbPart_Click; the value becomes a suffix pattern.
		/// </summary>
		private void rbEnd_Click(object sender, System.EventArgs e)
		{
			//
			// Event: rbEnd.
			//
			// Enable, Disable...
			tb1.Enabled = true;
			tb2.Enabled = false;
			tb3.Enabled = false;
			rbEqual.Checked = false;
			rbLower.Checked = false;
			rbGreater.Checked = false;
			rbBetween.Checked = false;
			this.tb1_TextChanged(sender, e);
			// Set the focus onto the last text enabled textbox.
			tb1.Focus();
		}
		/// <summary>
		/// Comparison mode: tb1 is disabled, so getSQLWhereClause skips the LIKE part whatever its
		/// buttons show; search then depends on tb2 alone.
		/// </summary>
		private void rbEqual_Click(object sender, System.EventArgs e)
		{
			//
			// Event: rbEqual.
			//
			// Enable, Disable...
			tb1.Enabled = false;
			tb2.Enabled = true;
			tb3.Enabled = false;
			rbPart.Checked = false;
			rbCompl.Checked = false;
			rbBegin.Checked = false;
			this.tb2_TextChanged(sender, e);
			// Set the focus onto the last text enabled textbox.
			tb2.Focus();
		}
		/// <summary>
		/// Same as rbEqual_Click, producing " &lt; ? ".
		/// </summary>
		private void rbLower_Click(object sender, System.EventArgs e)
		{
			//
			// Event: rbLower.
			//
			// Enable, Disable...
			tb1.Enabled = false;
			tb2.Enabled = true;
			tb3.Enabled = false;
			rbPart.Checked = false;
			rbCompl.Checked = false;
			rbBegin.Checked = false;
			this.tb2_TextChanged(sender, e);
			// Set the focus onto the last text enabled textbox.
			tb2.Focus();
		}
		/// <summary>
		/// Same as rbEqual_Click, producing " &gt; ? ".
		/// </summary>
		private void rbGreater_Click(object sender, System.EventArgs e)
		{
			//
			// Event: rbGreater.
			//
			// Enable, Disable...
			tb1.Enabled = false;
			tb2.Enabled = true;
			tb3.Enabled = false;
			rbPart.Checked = false;
			rbCompl.Checked = false;
			rbBegin.Checked = false;
			this.tb2_TextChanged(sender, e);
			// Set the focus onto the last text enabled textbox.
			tb2.Focus();
		}
		/// <summary>
		/// Enables both bound boxes; search turns on if either has text, and tb3 is consulted only
		/// when tb2 left it off.
		/// </summary>
		private void rbBetween_Click(object sender, System.EventArgs e)
		{
			//
			// Event: rbBetween.
			//
			// Enable, Disable...
			tb1.Enabled = false;
			tb2.Enabled = true;
			tb3.Enabled = true;
			rbPart.Checked = false;
			rbCompl.Checked = false;
			rbBegin.Checked = false;
			this.tb2_TextChanged(sender, e);
			if (!m_cChild.tsbtnSearch.Enabled)
				this.tb3_TextChanged(sender, e);
			// Set the focus onto the last text enabled textbox.
			tb2.Focus();
		}
		#endregion

		/// <summary>
		/// Choosing a junction asks the owning child for another tab page; whether one is added is
		/// decided there.
		/// </summary>
		private void rbAnd_Click(object sender, System.EventArgs e)
		{
			//
			// user clicked on rbAnd.
			//
			// If this is the LAST child in the chain the add new child.
			m_cChild.MdiChild3_AddNewTabPage();
		}
	
		/// <summary>
		/// Same request as rbAnd_Click; the chosen operator is read later by
		/// getSQLWhereClauseJunction.
		/// </summary>
		private void rbOr_Click(object sender, System.EventArgs e)
		{
			//
			// user clicked on rbOr.
			//
			// If this is the LAST child in the chain the add new child.
			m_cChild.MdiChild3_AddNewTabPage();
		}

		/// <summary>
		/// Button and menu item are switched together and enabled only when tb1 has text and a
		/// field is selected.
		/// </summary>
		private void tb1_TextChanged(object sender, System.EventArgs e)
		{
			//
			// Event: Text first textbox has changed.
			//
			// On change, enable or disable the search.
			if ((tb1.Text.Length > 0) && (cb1.SelectedIndex > -1))
			{
				m_cChild.tsbtnSearch.Enabled = true;
				m_cChild.menuSearch.Enabled = true;
			}
			else
			{
				m_cChild.tsbtnSearch.Enabled = false;
				m_cChild.menuSearch.Enabled = false;
			}
		}

		/// <summary>
		/// Same rule as tb1_TextChanged, applied to tb2.
		/// </summary>
		private void tb2_TextChanged(object sender, System.EventArgs e)
		{
			//
			// Event: Text second textbox has changed.
			//
			// On change, enable or disable the search.
			if ((tb2.Text.Length > 0) && (cb1.SelectedIndex > -1))
			{
				m_cChild.tsbtnSearch.Enabled = true;
				m_cChild.menuSearch.Enabled = true;
			}
			else
			{
				m_cChild.tsbtnSearch.Enabled = false;
				m_cChild.menuSearch.Enabled = false;
			}
		}
		/// <summary>
		/// Same rule applied to tb3, which is reached only in BETWEEN mode or from
		/// cb1_SelectedValueChanged.
		/// </summary>
		private void tb3_TextChanged(object sender, System.EventArgs e)
		{
			//
			// Event: Text third texbox has changed.
			//
			// On change, enable or disable the search.
			if ((tb3.Text.Length > 0) && (cb1.SelectedIndex > -1))
			{
				m_cChild.tsbtnSearch.Enabled = true;
				m_cChild.menuSearch.Enabled = true;
			}
			else
			{
				m_cChild.tsbtnSearch.Enabled = false;
				m_cChild.menuSearch.Enabled = false;
			}
		}

		#region code by Windows Form Designer
		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose; the base call then
			// releases the child controls.
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// Texts, positions and sizes come from the resource file. rbPart starts checked, so
		/// "contains" is the default match, and cb1's DropDownWidth of 85 is replaced later in
		/// cSearchPartInitialize.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MdiChild3Search));
			this.gb1 = new System.Windows.Forms.GroupBox();
			this.rbEnd = new System.Windows.Forms.RadioButton();
			this.tb1 = new System.Windows.Forms.TextBox();
			this.rbBegin = new System.Windows.Forms.RadioButton();
			this.rbCompl = new System.Windows.Forms.RadioButton();
			this.rbPart = new System.Windows.Forms.RadioButton();
			this.gb2 = new System.Windows.Forms.GroupBox();
			this.rbBetween = new System.Windows.Forms.RadioButton();
			this.tb3 = new System.Windows.Forms.TextBox();
			this.rbGreater = new System.Windows.Forms.RadioButton();
			this.tb2 = new System.Windows.Forms.TextBox();
			this.rbLower = new System.Windows.Forms.RadioButton();
			this.rbEqual = new System.Windows.Forms.RadioButton();
			this.gb3 = new System.Windows.Forms.GroupBox();
			this.rbOr = new System.Windows.Forms.RadioButton();
			this.rbAnd = new System.Windows.Forms.RadioButton();
			this.gb0 = new System.Windows.Forms.GroupBox();
			this.cbNot = new System.Windows.Forms.CheckBox();
			this.cb1 = new System.Windows.Forms.ComboBox();
			this.gb1.SuspendLayout();
			this.gb2.SuspendLayout();
			this.gb3.SuspendLayout();
			this.gb0.SuspendLayout();
			this.SuspendLayout();
			// 
			// gb1
			// 
			this.gb1.Controls.Add(this.rbEnd);
			this.gb1.Controls.Add(this.tb1);
			this.gb1.Controls.Add(this.rbBegin);
			this.gb1.Controls.Add(this.rbCompl);
			this.gb1.Controls.Add(this.rbPart);
			resources.ApplyResources(this.gb1, "gb1");
			this.gb1.Name = "gb1";
			this.gb1.TabStop = false;
			// 
			// rbEnd
			// 
			resources.ApplyResources(this.rbEnd, "rbEnd");
			this.rbEnd.Name = "rbEnd";
			this.rbEnd.UseVisualStyleBackColor = true;
			this.rbEnd.Click += new System.EventHandler(this.rbEnd_Click);
			// 
			// tb1
			// 
			resources.ApplyResources(this.tb1, "tb1");
			this.tb1.Name = "tb1";
			this.tb1.TextChanged += new System.EventHandler(this.tb1_TextChanged);
			// 
			// rbBegin
			// 
			resources.ApplyResources(this.rbBegin, "rbBegin");
			this.rbBegin.Name = "rbBegin";
			this.rbBegin.UseVisualStyleBackColor = true;
			this.rbBegin.Click += new System.EventHandler(this.rbBegin_Click);
			// 
			// rbCompl
			// 
			resources.ApplyResources(this.rbCompl, "rbCompl");
			this.rbCompl.Name = "rbCompl";
			this.rbCompl.UseVisualStyleBackColor = true;
			this.rbCompl.Click += new System.EventHandler(this.rbCompl_Click);
			// 
			// rbPart
			// 
			resources.ApplyResources(this.rbPart, "rbPart");
			this.rbPart.Checked = true;
			this.rbPart.Name = "rbPart";
			this.rbPart.TabStop = true;
			this.rbPart.UseVisualStyleBackColor = true;
			this.rbPart.Click += new System.EventHandler(this.rbPart_Click);
			// 
			// gb2
			// 
			this.gb2.Controls.Add(this.rbBetween);
			this.gb2.Controls.Add(this.tb3);
			this.gb2.Controls.Add(this.rbGreater);
			this.gb2.Controls.Add(this.tb2);
			this.gb2.Controls.Add(this.rbLower);
			this.gb2.Controls.Add(this.rbEqual);
			resources.ApplyResources(this.gb2, "gb2");
			this.gb2.Name = "gb2";
			this.gb2.TabStop = false;
			// 
			// rbBetween
			// 
			resources.ApplyResources(this.rbBetween, "rbBetween");
			this.rbBetween.Name = "rbBetween";
			this.rbBetween.TabStop = true;
			this.rbBetween.UseVisualStyleBackColor = true;
			this.rbBetween.Click += new System.EventHandler(this.rbBetween_Click);
			// 
			// tb3
			// 
			resources.ApplyResources(this.tb3, "tb3");
			this.tb3.Name = "tb3";
			this.tb3.TextChanged += new System.EventHandler(this.tb3_TextChanged);
			// 
			// rbGreater
			// 
			resources.ApplyResources(this.rbGreater, "rbGreater");
			this.rbGreater.Name = "rbGreater";
			this.rbGreater.TabStop = true;
			this.rbGreater.UseVisualStyleBackColor = true;
			this.rbGreater.Click += new System.EventHandler(this.rbGreater_Click);
			// 
			// tb2
			// 
			resources.ApplyResources(this.tb2, "tb2");
			this.tb2.Name = "tb2";
			this.tb2.TextChanged += new System.EventHandler(this.tb2_TextChanged);
			// 
			// rbLower
			// 
			resources.ApplyResources(this.rbLower, "rbLower");
			this.rbLower.Name = "rbLower";
			this.rbLower.TabStop = true;
			this.rbLower.UseVisualStyleBackColor = true;
			this.rbLower.Click += new System.EventHandler(this.rbLower_Click);
			// 
			// rbEqual
			// 
			resources.ApplyResources(this.rbEqual, "rbEqual");
			this.rbEqual.Name = "rbEqual";
			this.rbEqual.TabStop = true;
			this.rbEqual.UseVisualStyleBackColor = true;
			this.rbEqual.Click += new System.EventHandler(this.rbEqual_Click);
			// 
			// gb3
			// 
			this.gb3.Controls.Add(this.rbOr);
			this.gb3.Controls.Add(this.rbAnd);
			resources.ApplyResources(this.gb3, "gb3");
			this.gb3.Name = "gb3";
			this.gb3.TabStop = false;
			// 
			// rbOr
			// 
			resources.ApplyResources(this.rbOr, "rbOr");
			this.rbOr.Name = "rbOr";
			this.rbOr.UseVisualStyleBackColor = true;
			this.rbOr.Click += new System.EventHandler(this.rbOr_Click);
			// 
			// rbAnd
			// 
			resources.ApplyResources(this.rbAnd, "rbAnd");
			this.rbAnd.Name = "rbAnd";
			this.rbAnd.UseVisualStyleBackColor = true;
			this.rbAnd.Click += new System.EventHandler(this.rbAnd_Click);
			// 
			// gb0
			// 
			this.gb0.Controls.Add(this.cbNot);
			this.gb0.Controls.Add(this.cb1);
			resources.ApplyResources(this.gb0, "gb0");
			this.gb0.Name = "gb0";
			this.gb0.TabStop = false;
			this.gb0.UseCompatibleTextRendering = true;
			// 
			// cbNot
			// 
			resources.ApplyResources(this.cbNot, "cbNot");
			this.cbNot.Name = "cbNot";
			this.cbNot.UseVisualStyleBackColor = true;
			// 
			// cb1
			// 
			this.cb1.DropDownWidth = 85;
			this.cb1.FormattingEnabled = true;
			resources.ApplyResources(this.cb1, "cb1");
			this.cb1.Name = "cb1";
			this.cb1.SelectedValueChanged += new System.EventHandler(this.cb1_SelectedValueChanged);
			// 
			// MdiChild3Search
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.gb0);
			this.Controls.Add(this.gb3);
			this.Controls.Add(this.gb2);
			this.Controls.Add(this.gb1);
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Name = "MdiChild3Search";
			this.gb1.ResumeLayout(false);
			this.gb1.PerformLayout();
			this.gb2.ResumeLayout(false);
			this.gb2.PerformLayout();
			this.gb3.ResumeLayout(false);
			this.gb3.PerformLayout();
			this.gb0.ResumeLayout(false);
			this.gb0.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
