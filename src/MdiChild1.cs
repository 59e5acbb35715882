/*
 * Loads the audio CD in one drive into an MDI child form and acts on its tracks. dateiOeffnen
 * reads the track count, FreeDB data and CD-Text into per-track arrays and fills both list views.
 * Later handlers rebuild each track's file name from those arrays through BuildFilename, indexed
 * by track number minus one, so loading must come first. From the selected CD rows the user plays
 * tracks, extracts WAV files, encodes MP3 files, recycles files, views ID3v1 tags or stores the
 * disc in a SQL database. Messages, progress and the wait cursor reach the parent through three
 * events, and the CD device, media player and MP3 settings belong to the parent.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ADODB;
using WaveLib;
using FreeDB;
using Yeti.MMedia;
using Yeti.MMedia.Mp3;
using Options;
using Language;

namespace WinCddbM
{
	public partial class MdiChild1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Evaluated once for all instances. The list view groups are only added in
		/// CreateCDSongsListViewGroups and CreateDBSongsListViewGroups when this flag is set;
		/// otherwise the items are added without visible grouping.
		/// </summary>
		static bool m_bIsRunningXPOrLater = OSFeature.Feature.IsPresent(OSFeature.Themes);

		/// <summary>
		/// Because bNonRemovable is a params array, callers may leave it out and the subscriber
		/// then gets an empty array. This form passes true for every message tied to a finished or
		/// failed action; the subscriber decides what the flag does.
		/// </summary>
		public delegate void MessageHandler(object sender, string strMessage, bool bError, params bool[] bNonRemovable);
		public event MessageHandler OnMessage;
		/// <summary>
		/// Every message is traced at level 4 before it is raised, so it appears in the trace even
		/// when no handler is attached; the null test keeps an unsubscribed event from throwing.
		/// </summary>
		void FireMessage(object sender, string strMessage, bool bError, params bool[] bNonRemovable)
		{
			Options.Options.writeTrace(4, strMessage);
			if (OnMessage != null)
				OnMessage(sender, strMessage, bError, bNonRemovable);
		}

		/// <summary>
		/// Callers here pass true with 0 for each row added while loading, false with a percentage
		/// while extracting or encoding, and false with 0 to reset the bar when an action ends.
		/// </summary>
		public delegate void ProgressBar(object sender, bool bMarquee, int nPercent);
		public event ProgressBar OnProgress;
		void FireProgress(object sender, bool bMarquee, int nPercent)
		{
			if (OnProgress != null)
				OnProgress(sender, bMarquee, nPercent);
		}

		/// <summary>
		/// Raised with true before long operations and with false when they end; calls are paired
		/// inside each handler.
		/// </summary>
		public delegate void WaitCursor(bool bWait);
		public event WaitCursor OnCursor;
		void FireWaitCursor(bool bWait)
		{
			if (OnCursor != null)
				OnCursor(bWait);
		}

		/// <summary>
		/// Constants
		/// </summary>
		private const string m_cstrWindowSplit = "WindowPositionSplitter3";

		/// <summary>
		/// Shared FreeDB client supplied by the parent; used only in queryFreeDB.
		/// </summary>
		FreeDBHelper m_freeDB;
		/// <summary>
		/// Low-level drive access used for track counts, CD-Text, sizes and extraction. Each
		/// operation opens and locks it by drive letter and unlocks and closes it again when done.
		/// </summary>
		CDDrive m_cdDrive;
		/// <summary>
		/// Created in queryFreeDB just before the FreeDB read, so it stays null when the query
		/// never got that far. menuSaveDatabase_Click picks the FreeDB or the CD-Text branch from
		/// this null test.
		/// </summary>
		CDEntry m_cdEntry;

		/// <summary>
		/// Set by the Escape key in lvCDSongs_KeyPress and polled during extraction and encoding;
		/// each create handler clears it at its start and end so an old key press cannot cancel a
		/// new run.
		/// </summary>
		private bool m_bEscape;
		/// <summary>
		/// Copy of the parent's running counter at load time, shown in the window title and stored
		/// in Tag.
		/// </summary>
		private int m_nDocumentCounter;
		/// <summary>
		/// Toggled only by menuPause_Click; menuStop_Click and menuNext_Click use it to undo a
		/// pause.
		/// </summary>
		private bool m_bPaused;
		/// <summary>
		/// Set in MdiChild1_FormClosing; the three play loops test it after the parent's wait
		/// returns and break instead of moving to the next track.
		/// </summary>
		private bool m_bClosing;
		/// <summary>
		/// True when lame_enc.dll was found beside the executable at initialisation; MP3 creation
		/// stays disabled without it.
		/// </summary>
		private bool m_bLameEncDll;

		/// <summary>
		/// FreeDB titles and artists per track, sized to the drive's track count; entries FreeDB
		/// did not fill stay null.
		/// </summary>
		string[] m_strDBsongs;
		string[] m_strDBartists;

		/// <summary>
		/// Sum of the per-track durations in seconds, stored as TotalTime in the database.
		/// </summary>
		int m_nCDtotaltime;
		/// <summary>
		/// CD-Text values filled by ReadCDText; together with the FreeDB arrays they feed
		/// BuildFilename.
		/// </summary>
		string[] m_strCDsongs;
		string[] m_strCDartists;
		/// <summary>
		/// Track size per track from the drive; a WAV file counts as complete when its length
		/// equals this plus 44.
		/// </summary>
		uint[] m_uCDsize;
		/// <summary>
		/// Duration in seconds per track, written as SongTime for each Song row.
		/// </summary>
		int[] m_nCDtime;

		/// <summary>
		/// One group per list view, reused across loads.
		/// </summary>
		ListViewGroup m_CDgroup = new ListViewGroup(Resourcen.strContentsOfCD, HorizontalAlignment.Center);
		ListViewGroup m_DBgroup = new ListViewGroup(Resourcen.strContentsOfDB, HorizontalAlignment.Center);

		/// <summary>
		/// Used by lvCDSongs_DrawSubItem to paint the selection background behind the status icons.
		/// </summary>
		Brush brushHighlight;
		Brush brushControl;

		//Child forms cannot access the Toolstrip of their MDI parent. So we need a reference to the parent form.
		MdiParent m_cMdiParent;

		/// <summary>
		/// Disc query string from the drive; it is also the key for finding an existing CD row in
		/// the database.
		/// </summary>
		private string m_strQuery = "";

		/// <summary>
		/// FreeDB disc fields; year and comment are used for ID3v1 tags, the others for file names.
		/// </summary>
		private string m_strDBalbum = "";
		private string m_strDBartist = "";
		private string m_strDBgenre = "";
		private string m_strDByear = "";
		private string m_strDBcomment = "";

		/// <summary>
		/// Disc title and artist from CD-Text.
		/// </summary>
		private string m_strCDalbum = "";
		private string m_strCDartist = "";

		/// <summary>
		/// Shown by lvCDSongs_MouseMove over the status and size columns only.
		/// </summary>
		ToolTip lvSubItemToolTip = new ToolTip();
		/// <summary>
		/// Backing field of MdiFilename.
		/// </summary>
		private string m_strFilename;

		/// <summary>
		/// Constructor
		/// </summary>
		public MdiChild1(MdiParent mdiParent, FreeDBHelper freeDB, CDDrive cdDrive, MessageHandler OnMessage, ProgressBar OnProgress, WaitCursor OnCursor)
		{
			// Must run first: every following step touches controls it creates.
			InitializeComponent();

			// Typed reference kept because the base MdiParent property is of type Form.
			m_cMdiParent = mdiParent;

			// Assigning MdiParent makes this form a child window of the parent.
			MdiParent = mdiParent;

			m_freeDB = freeDB;
			m_cdDrive = cdDrive;
			
			// The caller's handlers are wrapped into this form's own events, which FireMessage,
			// FireProgress and FireWaitCursor raise.
			this.OnMessage += new MessageHandler(OnMessage);
			this.OnProgress += new ProgressBar(OnProgress);
			this.OnCursor += new WaitCursor(OnCursor);

			// Initialisation reads the parent's image list and the file system, which the designer
			// cannot provide.
			if(DesignMode == false)
				MdiChild1_Initialize();

			// Owner drawing lets lvCDSongs_DrawSubItem paint icons in the WAV and MP3 status
			// columns; other columns and the headers fall back to default drawing.
			lvCDSongs.OwnerDraw = true;
			lvCDSongs.DrawSubItem += new DrawListViewSubItemEventHandler(lvCDSongs_DrawSubItem);
			lvCDSongs.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(lvCDSongs_DrawColumnHeader);
			
			brushHighlight = SystemBrushes.Highlight;
			brushControl = SystemBrushes.Control;
		}

		/// <summary>
		/// Methods
		/// </summary>
		private void MdiChild1_Initialize()
		{
			// Groups are created before the columns and rows that use them.
			CreateCDSongsListViewGroups();
			SetCDSongsColumns();
			CreateDBSongsListViewGroups();
			SetDBSongsColumns();

			//Use the ImageList of your parent's MenuStrip to set the images for your child's MenuStrip.
			m_cMdiParent.imageList1.Images[0] = cCommon.ImageFromPath("*.wav");
			m_cMdiParent.imageList1.Images[1] = cCommon.ImageFromPath("*.mp3");

			// Slots 0 and 1 of the parent's image list hold the WAV and MP3 icons; the drawing
			// code uses slots 2, 3 and 6, the pause toggle slots 4 and 5.
			menuBearbeitenWavErstellen.Image = m_cMdiParent.imageList1.Images[0];
			menuBearbeitenMp3Erstellen.Image = m_cMdiParent.imageList1.Images[1];
			btnBearbeitenWavErstellen.Image = m_cMdiParent.imageList1.Images[0];
			btnBearbeitenMp3Erstellen.Image = m_cMdiParent.imageList1.Images[1];
			contextMenuStrip1.Items[0].Image = m_cMdiParent.imageList1.Images[0];
			contextMenuStrip1.Items[1].Image = m_cMdiParent.imageList1.Images[1];

			// Checked only once, so a DLL added while the form is open is not seen until a new
			// child is created.
			string strLameEncDllFilename = Application.StartupPath + @"\lame_enc.dll";
			FileInfo fiLameEncDll = new FileInfo(strLameEncDllFilename);
			m_bLameEncDll = fiLameEncDll.Exists;

			// Sets the initial enabled state; with no rows loaded every action starts disabled.
			MdiChild1_UpdateVisualControls();
		}

		/// <summary>
		/// Any active playback is stopped before m_bClosing is set, then an empty message is sent.
		/// </summary>
		void MdiChild1_FormClosing(object sender, FormClosingEventArgs e)
		{
			if(btnBearbeitenCDAbspielen.Checked == true) menuBearbeitenCDAbspielenBeenden();
			if(btnBearbeitenWavAbspielen.Checked == true) menuBearbeitenWavAbspielenBeenden();
			if(btnBearbeitenMp3Abspielen.Checked == true) menuBearbeitenMp3AbspielenBeenden();
			// A play loop still waiting in the parent's completion wait reads this flag when the
			// wait returns and leaves the loop.
			m_bClosing = true;
            FireMessage(this, "", false);
		}

		// OnLoad usually doesn't work correctly for splitters. splitContainer3.SplitterDistance will be set to a wrong value (a nearby value).
		// If the control is already loaded OnLoad is not called again and so splitContainer3.SplitterDistance = getSplitterValueFromRegistry() will have no effect.
		// OnShown is called as expected if already loaded.
		void MdiChild1_Shown(object sender, EventArgs e)
		{
			// The value comes from the registry, or half the client width if none is stored.
			splitContainer3.SplitterDistance = ReadSplitter3SizeFromRegistry();
			// The handler is attached only after the stored distance is applied, so the restore
			// step is not saved back as a move.
			splitContainer3.SplitterMoved += new SplitterEventHandler(splitContainer3_SplitterMoved);
		}

		/// <summary>
		/// Every user move is written straight to the registry.
		/// </summary>
		void splitContainer3_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			SaveSplitter3SizeToRegistry(splitContainer3.SplitterDistance);
		}

		/// <summary>
		/// Everything is disabled first and then enabled again from the current selection, CD
		/// availability and which play buttons are checked, so the result depends only on present
		/// state.
		/// </summary>
		private void MdiChild1_UpdateVisualControls()
		{
			menuBearbeitenCDAbspielen.Enabled = false;
			btnBearbeitenCDAbspielen.Enabled = false;
			menuBearbeitenWavErstellen.Enabled = false;
			btnBearbeitenWavErstellen.Enabled = false;
			menuBearbeitenWavAbspielen.Enabled = false;
			btnBearbeitenWavAbspielen.Enabled = false;
			menuBearbeitenMp3Erstellen.Enabled = false;
			btnBearbeitenMp3Erstellen.Enabled = false;
			menuBearbeitenMp3Abspielen.Enabled = false;
			btnBearbeitenMp3Abspielen.Enabled = false;

			// The selection drives most rules below; with no row selected only Stop, Pause and
			// database saving can end up enabled.
			ListView.SelectedListViewItemCollection lvsiList = lvCDSongs.SelectedItems;
			bool bSelectionAvailable = lvsiList.Count > 0;
			bool bCDAvailable = m_cdDevice.CDAvailable;

			// CD playback and WAV creation need a CD and a selection, and must not overlap another
			// playback.
			menuBearbeitenCDAbspielen.Enabled = bCDAvailable && bSelectionAvailable == true && !menuBearbeitenWavAbspielen.Checked && !menuBearbeitenMp3Abspielen.Checked;
			btnBearbeitenCDAbspielen.Enabled = bCDAvailable && bSelectionAvailable == true && !btnBearbeitenWavAbspielen.Checked && !btnBearbeitenMp3Abspielen.Checked;
			
			menuBearbeitenWavErstellen.Enabled = bCDAvailable && bSelectionAvailable == true && !menuBearbeitenCDAbspielen.Checked && !menuBearbeitenWavAbspielen.Checked && !menuBearbeitenMp3Abspielen.Checked;
			btnBearbeitenWavErstellen.Enabled = bCDAvailable && bSelectionAvailable == true && !btnBearbeitenCDAbspielen.Checked && !btnBearbeitenWavAbspielen.Checked && !btnBearbeitenMp3Abspielen.Checked;

			// WAV or MP3 playback is offered from the first selected row alone: its status column
			// must read "True", so a size-mismatch marker does not count.
			if(bSelectionAvailable == true)
			{
				ListViewItem lviListViewItem0 = lvsiList[0];
				ListViewItem.ListViewSubItemCollection lvsiListViewSubItemCollection = lviListViewItem0.SubItems;
				ListViewItem.ListViewSubItem lvsiListViewSubItemWav = lvsiListViewSubItemCollection[1];
				if(lvsiListViewSubItemWav.Text == true.ToString())
				{
					menuBearbeitenWavAbspielen.Enabled = !menuBearbeitenCDAbspielen.Checked && !menuBearbeitenMp3Abspielen.Checked;
					btnBearbeitenWavAbspielen.Enabled = !btnBearbeitenCDAbspielen.Checked && !btnBearbeitenMp3Abspielen.Checked;
				}

				ListViewItem.ListViewSubItem lvsiListViewSubItemMp3 = lvsiListViewSubItemCollection[2];
				if(lvsiListViewSubItemMp3.Text == true.ToString()) 
				{
					menuBearbeitenMp3Abspielen.Enabled = !menuBearbeitenCDAbspielen.Checked && !menuBearbeitenWavAbspielen.Checked;
					btnBearbeitenMp3Abspielen.Enabled = !btnBearbeitenCDAbspielen.Checked && !btnBearbeitenWavAbspielen.Checked;
				}
			}

			// MP3 creation needs every selected row's WAV column (subitem 1) to read "True".
			// Example: rows 2 and 5 selected, only row 2 with a complete WAV; the loop breaks at
			// row 5 and MP3 creation stays disabled.
			if(bSelectionAvailable == true)
			{
				for(int i = 0; i < lvsiList.Count; i++)
				{		
					ListViewItem lviListViewItem = lvsiList[i];
					ListViewItem.ListViewSubItemCollection lvsiListViewSubItemCollection = lviListViewItem.SubItems;
					ListViewItem.ListViewSubItem lvsiListViewSubItemMp3 = lvsiListViewSubItemCollection[1];
					if(lvsiListViewSubItemMp3.Text == true.ToString()) 
					{
						menuBearbeitenMp3Erstellen.Enabled = m_bLameEncDll && !menuBearbeitenCDAbspielen.Checked && !menuBearbeitenWavAbspielen.Checked && !menuBearbeitenMp3Abspielen.Checked;
						btnBearbeitenMp3Erstellen.Enabled = m_bLameEncDll && !menuBearbeitenCDAbspielen.Checked && !menuBearbeitenWavAbspielen.Checked && !menuBearbeitenMp3Abspielen.Checked;
					}
					else
					{
						menuBearbeitenMp3Erstellen.Enabled = false;
						btnBearbeitenMp3Erstellen.Enabled = false;
						break;
					}
				}
			}

			// play flag
			bool bFlag = menuBearbeitenCDAbspielen.Checked || menuBearbeitenWavAbspielen.Checked || menuBearbeitenMp3Abspielen.Checked;
			// Next is offered only while something plays and more than one row is still selected;
			// the play loops deselect each row as they finish it.
			menuNext.Enabled = btnNext.Enabled = lvsiList.Count > 1 && bFlag == true;
			if(bFlag == true)
				menuStop.Enabled = btnStop.Enabled = true;
			else
				menuStop.Enabled = btnStop.Enabled = false;
			if(bFlag == true)
				menuPause.Enabled = btnPause.Enabled = true;
			else
				menuPause.Enabled = btnPause.Enabled = false;

            // check if database can be opened, enable menu/toolbar button store in database
            {
                string strMessage = "";

                // This check runs on every refresh of the controls, including each selection
                // change. Each call that finds the database unavailable posts the message.
                menuSaveDatabase.Enabled = btnSaveDatabase.Enabled = Options.Options.IsCddbDatabaseExisting(ref strMessage);
                if(menuSaveDatabase.Enabled == false)
                {
                    FireMessage(this, strMessage, true);
                }
            }
		}

		/// <summary>
		/// If another child already shows the same path, that one is activated and false is
		/// returned, so one drive is never loaded twice.
		/// </summary>
		internal bool menuCDLaden_Click(ShellNotification.NotifyInfo notification)
		{
			Form[] arFormArray = MdiParent.MdiChildren;
			
			foreach(Form fm in arFormArray)
			{
				// Children are recognised by the form name, and the path is compared exactly as
				// given in Item1.
				if(fm.Name.Equals("MdiChild1") == true && notification.Item1 == ((MdiChild1)fm).MdiFilename)
				{
					fm.Activate();
					return false;
				}
			}

			return dateiOeffnen(notification);
		}

		/// <summary>
		/// Playback is stopped before closing so the drive is unlocked and the parent's sound state
		/// reset.
		/// </summary>
		private void menuSchliessen_Click(object sender, EventArgs e)
		{
			if(btnBearbeitenCDAbspielen.Checked == true) menuBearbeitenCDAbspielenBeenden();
			if(btnBearbeitenWavAbspielen.Checked == true) menuBearbeitenWavAbspielenBeenden();
			if(btnBearbeitenMp3Abspielen.Checked == true) menuBearbeitenMp3AbspielenBeenden();
			
			Close();
		}

		/// <summary>
		/// Stores the loaded disc: look up an existing CD row by query string, ask what to do on a
		/// duplicate, insert the CD row, read back its id, then insert one Song row per track.
		/// Every exit path closes the database connection first.
		/// </summary>
		private void menuSaveDatabase_Click(object sender, EventArgs e)
		{
			bool bOkay;
			uint nID = 0, nSongId = 0;
			string strExceptionMessage = "";
			string strSQL = "";

			// Each text value is passed through CddbTranslateQuote and then CddbEmbedQuote before
			// being joined into the statement.
			strSQL = "SELECT CD_Id FROM CD WHERE Query = " + Options.Options.CddbEmbedQuote(Options.Options.CddbTranslateQuote(m_strQuery)) + " ORDER BY CD_Id ASC;";
			// nID receives the first CD_Id found; it stays 0 when no row matches.
			bOkay = Options.Options.CddbExecSQL(strSQL, ref nID, ref strExceptionMessage);

			DialogResult dlgResult = DialogResult.No;
			// Entered either when the lookup failed or when a duplicate exists.
			if(bOkay == false || nID != 0)
			{
				if(bOkay == true)
				{
					// Check for duplicate entry and overwrite record;
					dlgResult = getDuplicateEntry(nID);
					if(dlgResult == DialogResult.Ignore)
					{
						strSQL = "DELETE FROM CD WHERE CD_Id = " + nID + " ;";
						bOkay = Options.Options.CddbExecSQL(strSQL, ref strExceptionMessage);
						if(bOkay == false) {
                            FireMessage(this, strExceptionMessage + "\r\n" + strSQL, true, true);
                        } else {
                            FireMessage(this, Resourcen.strCDdeleted, true, true);
                        }
                        bOkay = Options.Options.CloseCddbDatabase(ref strExceptionMessage);
						return;
					}
				}
				else {
                    FireMessage(this, strExceptionMessage + "\r\n" + strSQL, true, true);
                    bOkay = Options.Options.CloseCddbDatabase(ref strExceptionMessage);
                    return;
                }

				// Cancel, and the Abort that getDuplicateEntry returns on a failed query or an
				// empty recordset, both end here as not stored.
				if(dlgResult != DialogResult.OK) {
                    FireMessage(this, Resourcen.strCDnotStored, true, true);
                    bOkay = Options.Options.CloseCddbDatabase(ref strExceptionMessage);
                    return;
                }
			}

			// One UTC timestamp is used for the CD row and every Song row of this save, so they
			// all carry the same value.
			DateTime dateTimeNow = DateTime.UtcNow;
            string strDateFromUtcNow = dateTimeNow.ToString("yyyy-MM-dd HH:mm:ss");

			string strYear = "";
			string strDate = "";
			int nDatabaseType = Options.Options.CddbDatabaseId();
			// Access gets the column names Year and Date in square brackets; MySQL and PostgreSQL
			// use them bare.
			switch(nDatabaseType)
			{
				case 0: // Access
					strYear = "[Year]";
					strDate = "[Date]";
					break;
				case 1: // MySQL
					strYear = "Year";
					strDate = "Date";
                    break;
                case 2: // PostgreSQL
                    strYear = "Year";
                    strDate = "Date";
                    break;
            }

			// Without a FreeDB entry the CD-Text values are stored and Genre and Year are left
			// out; the track count is the shorter of the two CD-Text arrays, which dateiOeffnen
			// allocates to the same length.
			if(m_cdEntry == null)
				strSQL = "INSERT INTO CD (Query, Artist, Album, Tracks, TotalTime, "+strDate+", Type) VALUES("
					+ Options.Options.CddbEmbedQuote(Options.Options.CddbTranslateQuote(m_strQuery))	+ "," 
					+ Options.Options.CddbEmbedQuote(Options.Options.CddbTranslateQuote(m_strCDartist))	+ "," 
					+ Options.Options.CddbEmbedQuote(Options.Options.CddbTranslateQuote(m_strCDalbum))	+ "," 
					+ Math.Min(m_strCDsongs.Length, m_strCDartists.Length)					+ "," 
					+ m_nCDtotaltime														+ "," 
					+ Options.Options.CddbEmbedQuote(strDateFromUtcNow)							+ "," 
					+ Options.Options.CddbEmbedQuote("CD")										+ ");";
			else
				strSQL = "INSERT INTO CD (Query, Artist, Album, Genre, "+strYear+", Tracks, TotalTime, "+strDate+", Type) VALUES("
					+ Options.Options.CddbEmbedQuote(Options.Options.CddbTranslateQuote(m_strQuery))	+ "," 
					+ Options.Options.CddbEmbedQuote(Options.Options.CddbTranslateQuote(m_cdEntry.Artist))	+ "," 
					+ Options.Options.CddbEmbedQuote(Options.Options.CddbTranslateQuote(m_cdEntry.Title))	+ "," 
                    + Options.Options.CddbEmbedQuote(Options.Options.CddbTranslateQuote(m_cdEntry.Genre)) + ","
                    + Options.Options.CddbEmbedQuote(Options.Options.CddbTranslateQuote(m_cdEntry.Year)) + ","
					+ m_cdEntry.NumberOfTracks												+ "," 
					+ m_nCDtotaltime														+ "," 
					+ Options.Options.CddbEmbedQuote(strDateFromUtcNow)							+ "," 
					+ Options.Options.CddbEmbedQuote("CD")										+ ");";
			
			// Inserts the CD row first so the Song rows can reference its id.
			bOkay = Options.Options.CddbExecSQL(strSQL, ref strExceptionMessage);
			if(bOkay == false) {
                FireMessage(this, strExceptionMessage + "\r\n" + strSQL, true, true);
                bOkay = Options.Options.CloseCddbDatabase(ref strExceptionMessage);
				return;
			}

			// The newest id is read back with TOP 1 on Access or LIMIT 1 on the others, ordered
			// descending, and taken as the id of the row just inserted.
			string strTableId = "";
			string strLimit = "";
			nDatabaseType = Options.Options.CddbDatabaseId();
			switch(nDatabaseType)
			{
				case 0: // Access
					strTableId = "TOP 1";
					strLimit = "";
					break;
				case 1: // MySQL
					strTableId = "";
					strLimit = "LIMIT 1";
                    break;
                case 2: // PostgreSQL
                    strTableId = "";
                    strLimit = "LIMIT 1";
                    break;
            }
			strSQL = "SELECT "+strTableId+" CD_Id FROM CD ORDER BY CD_Id DESC "+strLimit+" ;";
			bOkay = Options.Options.CddbExecSQL(strSQL, ref nID, ref strExceptionMessage);
			if(bOkay == false) {
                FireMessage(this, strExceptionMessage + "\r\n" + strSQL, true, true);
                bOkay = Options.Options.CloseCddbDatabase(ref strExceptionMessage);
				return;
			}

			int i;
			// With a FreeDB entry its track count is used; each Song row reads m_nCDtime at the
			// same index.
			int nTracks = Math.Min(m_strCDsongs.Length, m_strCDartists.Length);
			if(m_cdEntry != null)
				nTracks = m_cdEntry.NumberOfTracks;

			for(i = 0; i < nTracks; i++)
			{
				// CD-Text songs are stored as "artist / title"; FreeDB songs as the track title
				// alone.
				if(m_cdEntry == null)
					strSQL = "INSERT INTO Song (CD_Id, Song, SongTime, SongDate) VALUES("
						+ nID																				+ ","
						+ Options.Options.CddbEmbedQuote(Options.Options.CddbTranslateQuote(m_strCDartists[i]+" / "+m_strCDsongs[i]))	+ ","
						+ m_nCDtime[i]																		+ ","
						+ Options.Options.CddbEmbedQuote(strDateFromUtcNow)												+ ");";
				else
					strSQL = "INSERT INTO Song (CD_Id, Song, SongTime, SongDate) VALUES("
						+ nID																				+ ","
						+ Options.Options.CddbEmbedQuote(Options.Options.CddbTranslateQuote(m_cdEntry.Tracks[i].Title))	+ ","
						+ m_nCDtime[i]																		+ ","
						+ Options.Options.CddbEmbedQuote(strDateFromUtcNow)												+ ");";

				bOkay = Options.Options.CddbExecSQL(strSQL, ref nSongId, ref strExceptionMessage);
				// The first failing insert ends the save; rows already written remain.
				if(bOkay == false) {
                    FireMessage(this, strExceptionMessage + "\r\n" + strSQL, true, true);
                    bOkay = Options.Options.CloseCddbDatabase(ref strExceptionMessage);
                    return;
                }
			}

			if(bOkay == true) {
                // The message gives the new CD_Id and the number of songs written.
                FireMessage(this, Resourcen.strCDadded + nID + ", " + nTracks.ToString() + Resourcen.strCDadded1, false, true);
            }

			bOkay = Options.Options.CloseCddbDatabase(ref strExceptionMessage);
		}

		/// <summary>
		/// Reads the stored CD and its songs by joining CD and Song, in song id order, and shows
		/// them in the duplicate dialog. A failed query reports the SQL and returns Abort.
		/// </summary>
		private DialogResult getDuplicateEntry(uint CD_Id)
		{
			bool bResult = false;
			string strExceptionMessage = "";

			string strSQL = "";
			strSQL = "SELECT * FROM CD INNER JOIN Song ON CD.CD_Id = Song.CD_Id WHERE (CD.CD_Id = "+CD_Id+") ORDER BY CD.CD_Id ASC, Song.Song_Id ASC; ";

			Recordset adRS = null;
			bResult = Options.Options.CddbExecSQL(strSQL, ref adRS, ref strExceptionMessage);

			if(bResult == false) {
                FireMessage(this, strExceptionMessage + "\r\n" + strSQL, true, true);
                return DialogResult.Abort;
			}
		
			return selectDuplicateRecordsFromRS(adRS);
		}

		/// <summary>
		/// Fills the duplicate dialog from the recordset and returns the user's choice; an empty
		/// recordset returns Abort without showing it.
		/// </summary>
		private DialogResult selectDuplicateRecordsFromRS(Recordset adRS)
		{
			cStoredSong storedSongDlg = new cStoredSong();
			if(adRS.RecordCount == 0) {
				return DialogResult.Abort;
			}

			FireWaitCursor(true);
			
			// The joined recordset repeats the CD columns on every row, so the disc fields are
			// read from the first row. Ampersands are doubled so the labels show them instead of
			// treating them as mnemonics.
			storedSongDlg.DBartist.Text = adRS.Fields["Artist"].Value.ToString().Replace("&", "&&");
			storedSongDlg.DBalbum.Text  = adRS.Fields["Album"].Value.ToString().Replace("&", "&&");
			storedSongDlg.DBgenre.Text  = adRS.Fields["Genre"].Value.ToString().Replace("&", "&&");
			storedSongDlg.DByear.Text   = adRS.Fields["Year"].Value.ToString().Replace("&", "&&");
			storedSongDlg.DBcount.Text  = adRS.Fields["Tracks"].Value.ToString().Replace("&", "&&");

			// Starts at -1, so after the loop it holds the number of songs minus one.
			int nSongs = -1;

			storedSongDlg.lvSearch.Columns.Add(Resourcen.strHeaderSong);
			storedSongDlg.lvSearch.Columns.Add(Resourcen.strHeaderSongTime);

			adRS.MoveFirst();
			while(!adRS.EOF)
			{
				nSongs++;

				ListViewItem lviRSSongItem = new ListViewItem(adRS.Fields["Song"].Value.ToString());
				// SongTime holds seconds; the shared CD device formats it for display.
				lviRSSongItem.SubItems.Add(m_cdDevice.GetTime(Convert.ToInt64(adRS.Fields["SongTime"].Value)));
				storedSongDlg.lvSearch.Items.Add(lviRSSongItem);

				adRS.MoveNext();
			}

			storedSongDlg.lvSearch.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
			storedSongDlg.lvSearch.AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.ColumnContent);
			// The row height comes from the first item's font, which exists because the recordset
			// was not empty.
			int nRowHeight = storedSongDlg.lvSearch.Items[0].Font.Height;

			// The dialog grows by one row height plus 2 pixels per extra song. Example: 12 songs
			// with a 13-pixel font give 262 + 15 × 11 = 427 pixels.
			storedSongDlg.Size = new Size(storedSongDlg.Size.Width, 262 + (nRowHeight + 2)*nSongs);
			DialogResult dlgResult = storedSongDlg.ShowDialog();
			FireWaitCursor(false);

			return dlgResult;
		}

		/// <summary>
		/// Loads the drive named by Item1: lists its entries, reads track data into the arrays,
		/// queries FreeDB and CD-Text, builds one CD row per audio track, then shows the form.
		/// Returns false when the path cannot be listed or does not exist.
		/// </summary>
		internal bool dateiOeffnen(ShellNotification.NotifyInfo notification)
		{
			MdiFilename = notification.Item1;
			
			string[] strEntries;
			try
			{
				// GetFileSystemEntries lists the files on the disc; they are matched to tracks by
				// position further down.
				string strPath = Path.GetFullPath(MdiFilename);
				strEntries = Directory.GetFileSystemEntries(strPath);
				// Not every file system lists the entries in the order of their names.
				Array.Sort(strEntries);
			}
			catch(Exception ex)
			{
                // Any failure here ends the load before the drive is touched.
                FireMessage(this, ex.Message.TrimEnd('\r', '\n') + " " + MdiFilename, true, true);
                return false;
			}

			DirectoryInfo di = new DirectoryInfo(MdiFilename);
			Options.Options.writeTrace(4, "MdiFilename = " + MdiFilename + " di.Exists = " + di.Exists.ToString());
			if(di.Exists)
			{
				// The first character of the path is taken as the drive letter.
				char[] cDriveLetter = MdiFilename.Substring(0, 1).ToCharArray();
				m_cdDrive.Open(cDriveLetter[0]);
				m_cdDrive.LockCD();

				bool bFlag = true;
				bool bRefresh = false;
				int nTracks = -1;
				int nAudioTracks = -1;
				// Retries until either Refresh succeeds or a non-negative track count is returned;
				// nothing else limits the number of attempts.
				while(bRefresh == false && nTracks < 0) 
				{
					bRefresh = m_cdDrive.Refresh();
					nTracks = m_cdDrive.GetNumTracks();
					nAudioTracks = m_cdDrive.GetNumAudioTracks();
					Options.Options.writeTrace(4, " bRefresh = " + bRefresh.ToString() + " nTracks = " + nTracks.ToString() + " nAudioTracks = " + nAudioTracks.ToString());
				}

				// When the drive reports no audio tracks, every track is listed.
				if(nAudioTracks == 0) nAudioTracks = nTracks;
				// All six arrays have the drive's full track count, so FreeDB and CD-Text lookups
				// by track index share one size.
				m_strDBsongs = new string[nTracks];
				m_strDBartists = new string[nTracks];

				m_strCDsongs = new string[nTracks];
				m_strCDartists = new string[nTracks];
				m_uCDsize = new uint[nTracks];
				m_nCDtime = new int[nTracks];

                // FreeDB is queried before CD-Text; its failure only changes the final message and
                // leaves the FreeDB entries null.
                bool bQueryFreeDB = queryFreeDB(m_cdDrive, ref m_strDBalbum, ref m_strDBartist, ref m_strDBsongs, ref m_strDBartists);

				m_cdDrive.ReadCDText(nTracks, ref m_strCDalbum, ref m_strCDartist, ref m_strCDsongs, ref m_strCDartists);

				Options.Options.writeTrace(3, "DB album: \"" + m_strDBalbum + "\", DB artist: \"" + m_strDBartist + "\"");
				for(int i = 0; i < nTracks; i++)
				{
					Options.Options.writeTrace(3, "DB song " + i.ToString() + ": \"" + m_strDBsongs[i] + "\", DB artist: \"" + m_strDBartists[i] + "\"");
				}
				Options.Options.writeTrace(3, "CD album: \"" + m_strCDalbum + "\", CD artist: \"" + m_strCDartist + "\"");
				for(int i = 0; i < nTracks; i++)
				{
					Options.Options.writeTrace(3, "CD song " + i.ToString() + ": \"" + m_strCDsongs[i] + "\", CD artist: \"" + m_strCDartists[i] + "\"");
				}

				// The parent's shared CD device is switched to the drive whose entry in its Drives
				// list equals this path.
				int nDriveIndex = m_cdDevice.Drives.IndexOf(MdiFilename);
				m_cdDevice.ChangeDrive(nDriveIndex);
				m_cdDevice.Tick();

				// Ampersands are doubled so the labels show them literally.
				CDalbum.Text = m_strCDalbum.Replace("&", "&&");
				CDartist.Text = m_strCDartist.Replace("&", "&&");

				// Reset before summing because the same form may be filled again.
				m_nCDtotaltime = 0;

				for(int i = 0; i < nAudioTracks; i++)
				{
					ListViewItem lviListViewItem = new ListViewItem((i + 1).ToString(), m_CDgroup);
					lviListViewItem.ImageIndex = 0;

					string strFilename = BuildFilename(i + 1, m_strCDsongs[i], m_strCDalbum, m_strCDartists[i], m_strDBsongs[i], m_strDBalbum, m_strDBartists[i]);
					Options.Options.writeTrace(4, "Filename " + Options.Options.MusicPath() + "\\" + strFilename + ".wav");

					// Both start as the music folder itself; FileInfo.Exists is false for a
					// folder, so when the name is too long the size columns below stay empty.
					FileInfo fiWav = new FileInfo(Options.Options.MusicPath());
					FileInfo fiMp3 = new FileInfo(Options.Options.MusicPath());
					int nWavLfn = Options.Options.MusicPath().Length;
					int nFilenameLen = strFilename.Length;
					// The folder length plus the name length, without separator and extension,
					// must not exceed 255. Example: a 40-character folder and a 220-character name
					// give 260, so the file is reported as missing without a disk check.
					if(nWavLfn + nFilenameLen > 255) {
						lviListViewItem.SubItems.Add(false.ToString());			// wav file exists
					}
					else {
						fiWav = new FileInfo(Options.Options.MusicPath() + "\\" + strFilename + ".wav");
						if(fiWav.Exists)
						{
							// A complete WAV is the track data plus a 44-byte header. Example: a
							// track of 40,000,000 bytes needs a file of 40,000,044; any other
							// length stores the WAV size header text, which lvCDSongs_DrawSubItem
							// draws with image 6.
							if(fiWav.Length != m_cdDrive.TrackSize(i + 1) + 44)
								lviListViewItem.SubItems.Add(Resourcen.strHeaderWavSize);	// wav file exists
							else
								lviListViewItem.SubItems.Add(true.ToString());				// wav file exists
						}
						else
						{
							lviListViewItem.SubItems.Add(false.ToString());	// wav file exists
						}
					}

					if(nWavLfn + nFilenameLen > 255) {
						lviListViewItem.SubItems.Add(false.ToString());			// mp3 file exists
					}
					else {
						fiMp3 = new FileInfo(Options.Options.MusicPath() + "\\" + strFilename + ".mp3");
						if(fiMp3.Exists)
						{
							lviListViewItem.SubItems.Add(true.ToString());		// mp3 file exists
						}
						else
						{
							lviListViewItem.SubItems.Add(false.ToString());		// mp3 file exists
						}
					}

					lviListViewItem.SubItems.Add(m_strCDsongs[i]);				// song
					lviListViewItem.SubItems.Add(m_strCDartists[i]);			// artist
					lviListViewItem.SubItems.Add(m_strCDalbum);					// album
					// The device's current track is read and then advanced with Next and Tick, so
					// row i gets the duration of the track the device is on.
					lviListViewItem.SubItems.Add(m_cdDevice.TrackDuration);	    // song time
					// Kept per track for the database and summed for the total time.
					m_nCDtime[i] = m_cdDevice.TrackDurationSeconds;
					m_nCDtotaltime += m_cdDevice.TrackDurationSeconds;
					m_cdDevice.Next();
					m_cdDevice.Tick();
					uint uTrackSize = m_cdDrive.TrackSize(i + 1);
					m_uCDsize[i] = uTrackSize;
					lviListViewItem.SubItems.Add(FormatSize(uTrackSize));		// song size
					if(fiWav.Exists) {
						lviListViewItem.SubItems.Add(FormatSize(fiWav.Length));		// wav size
					}
					else {
						lviListViewItem.SubItems.Add("");							// wav size
					}
					if(fiMp3.Exists) {
						lviListViewItem.SubItems.Add(FormatSize(fiMp3.Length));		// mp3 size
					}
					else {
						lviListViewItem.SubItems.Add("");							// mp3 size
					}
					// Sorted entries are paired with tracks by position; any paired entry whose
					// extension is not ".cda" marks the disc as not a music CD in the final
					// message.
					if(i < strEntries.Length)
					{
						string strFileName = Path.GetFileName(strEntries[i]);
						lviListViewItem.SubItems.Add(strFileName);										// filename
						lviListViewItem.SubItems.Add(strEntries[i]);								    // path/filename
						string strExtension = Path.GetExtension(strEntries[i]);
						if(strExtension != ".cda") {
							bFlag = false;
						}
					}

					lvCDSongs.Items.Add(lviListViewItem);
					// One marquee step per row keeps the progress bar moving during the load.
					FireProgress(this, true, 0);
				}

				// The count shows all tracks even when fewer audio rows were added.
				CDcount.Text = nTracks.ToString();
				CDtime.Text = m_cdDevice.GetTime(m_nCDtotaltime);

				// The drive is released before the form is shown; later actions reopen it.
				m_cdDrive.UnLockCD();
				m_cdDrive.Close();

				dateiOeffnenOkay(MdiFilename, bQueryFreeDB, bFlag);

				return true;
			}
			else
			{
				dateiOeffnenNOkay(MdiFilename);
			}

			return false;
		}

		/// <summary>
		/// Fills the FreeDB labels, the FreeDB list and the caller's arrays from one FreeDB disc
		/// entry; returns false, after a message, at the first failure.
		/// </summary>
		private bool queryFreeDB(CDDrive cdDrive, ref string strDBalbum, ref string strDBartist, ref string[] strDBsongs, ref string[] strDBartists)
		{
			// Cleared first so a failed query does not leave values from an earlier disc.
			DBalbum.Text = "";
			DBartist.Text = "";
			DBcount.Text = "";
			DByear.Text = "";
			DBgenre.Text = "";
			m_strQuery = "";

            try {
                // The query string is built from the disc in the drive and is kept for database
                // storage as well.
                m_strQuery = cdDrive.GetCDDBQuery();
            }
            catch(Exception e) {
                FireMessage(this, Resourcen.strCDdrive + MdiFilename + Resourcen.strCDnotReady + e.Message, true, true);
                return false;
            }

			QueryResult result = new QueryResult();
			QueryResultCollection resultCol = new QueryResultCollection();
			string messages = string.Empty;

			try {
				messages = m_freeDB.Query(m_strQuery, ref result, ref resultCol);
			}
			catch(Exception e) {
				if(e.InnerException != null)
					FireMessage(this, Resourcen.strCDunable + e.Message + " " + e.InnerException.Message, true, true);
				else
					FireMessage(this, Resourcen.strCDunable + e.Message, true, true);

                return false;
            }

            // CDDB reply codes: 200 is a single exact match; 210 and 211 list several matches,
            // from which the user picks one. Any other code is reported as failure.
            if(messages == "210" || messages == "211")
			{
				cSelectDisc selectDiscDlg = new cSelectDisc(resultCol);
				DialogResult dlgResult = selectDiscDlg.ShowDialog();

				// Cancelling the choice stops the lookup with a message box instead of a status
				// message.
				if(dlgResult == DialogResult.Cancel)
				{
					MessageBox.Show(Resourcen.strCDmultiple);
					return false;
				}

				result = selectDiscDlg.SelectedQueryResult;
			}
			else if(messages != "200")
			{
                FireMessage(this, Resourcen.strCDunsuccessful + messages, true, true);
				return false;
			}

			m_cdEntry = new CDEntry();
			messages = m_freeDB.Read(result, ref m_cdEntry);
			// A successful read is expected to answer 210.
			if(messages != "210")
			{
                FireMessage(this, Resourcen.strCDunable + Resourcen.strCDcode + messages, true, true);
                return false;
            }

			DBalbum.Text  = m_cdEntry.Title.Replace("&", "&&");
			DBartist.Text = m_cdEntry.Artist.Replace("&", "&&");
			DBcount.Text  = m_cdEntry.NumberOfTracks.ToString();
			DByear.Text   = m_cdEntry.Year;
			DBgenre.Text  = m_cdEntry.Genre.Replace("&", "&&");
			m_strDByear = m_cdEntry.Year;
			m_strDBgenre = m_cdEntry.Genre;
			strDBalbum = m_cdEntry.Title;
			strDBartist = m_cdEntry.Artist;

			// The caller sizes the arrays to the drive's track count, so the FreeDB entry must not
			// list more tracks than that.
			for(int i = 0; i < m_cdEntry.NumberOfTracks; i++)
			{
				ListViewItem lviListViewItem = new ListViewItem((i + 1).ToString(), m_DBgroup);
				lviListViewItem.ImageIndex = 0;
				lviListViewItem.SubItems.Add(m_cdEntry.Tracks[i].Title);		// song
				lviListViewItem.SubItems.Add(m_cdEntry.Artist);					// artist
				lviListViewItem.SubItems.Add(m_cdEntry.Title);					// album
				lvDBSongs.Items.Add(lviListViewItem);

				strDBsongs[i] = m_cdEntry.Tracks[i].Title;
				// FreeDB rows carry the disc artist on every track.
				strDBartists[i] = m_cdEntry.Artist;
				FireProgress(this, true, 0);
			}

            return true;
		}

		/// <summary>
		/// Finishes a successful load: gives the window a title with a running document number,
		/// shows it maximised and posts one summary message.
		/// </summary>
		private void dateiOeffnenOkay(string strFilename, bool bQueryFreeDB, bool bMusicCD)
		{
			MdiParent mdiParent = (MdiParent)MdiParent;
			// The counter lives on the parent so numbers run across all children.
			mdiParent.m_nDocumentCounter++;
			m_nDocumentCounter = mdiParent.m_nDocumentCounter;
			this.Text = Path.GetFullPath(strFilename) + "  (" + m_nDocumentCounter.ToString() + ")";

			Show();
			Tag = m_nDocumentCounter;
			WindowState = FormWindowState.Maximized;

			string strMsg = Resourcen.strCDload + strFilename;
			if(bQueryFreeDB)
				strMsg += Resourcen.strDBload;
			else
				strMsg += Resourcen.strDBerror;

			if(!bMusicCD)
				strMsg += Resourcen.strCDnotMusic;

			// The message is flagged as an error when FreeDB failed or the disc is not a music CD.
			FireMessage(this, strMsg, !bQueryFreeDB | !bMusicCD, true);
			FireProgress(this, false, 0);
		}

		/// <summary>
		/// Reports a path that does not exist as a directory and resets the progress bar.
		/// </summary>
		private void dateiOeffnenNOkay(string strFilename)
		{
			FireMessage(this, Resourcen.strCDno + strFilename, true, true);
			FireProgress(this, false, 0);
		}

		/// <summary>
		/// Column order fixes the subitem indexes used throughout the form: 0 track, 1 WAV status,
		/// 2 MP3 status, 3 song, 4 artist, 5 album, 6 time, 7 CD size, 8 WAV size, 9 MP3 size, 10
		/// file name, 11 full path.
		/// </summary>
		private void SetCDSongsColumns()
		{
			lvCDSongs.SmallImageList = imlCDSongs;

			// Width -1 sizes a column to its content, -2 to its header text.
			lvCDSongs.Columns.Add("", -1, HorizontalAlignment.Right);						// Index
			lvCDSongs.Columns.Add(Resourcen.strHeaderWavFile, -2, HorizontalAlignment.Left);	// wav file
			lvCDSongs.Columns.Add(Resourcen.strHeaderMp3File, -2, HorizontalAlignment.Left);	// mp3 file
			lvCDSongs.Columns.Add(Resourcen.strHeaderSong, -2, HorizontalAlignment.Left);		// song
			lvCDSongs.Columns.Add(Resourcen.strHeaderArtist, -2, HorizontalAlignment.Left);		// artist
			lvCDSongs.Columns.Add(Resourcen.strHeaderAlbum, -2, HorizontalAlignment.Left);		// album
			lvCDSongs.Columns.Add(Resourcen.strHeaderSongTime, -2, HorizontalAlignment.Right);	// song time
			lvCDSongs.Columns.Add(Resourcen.strHeaderCDSize, -2, HorizontalAlignment.Right);	// CD size
			lvCDSongs.Columns.Add(Resourcen.strHeaderWavSize, -2, HorizontalAlignment.Right);	// wav size
			lvCDSongs.Columns.Add(Resourcen.strHeaderMp3Size, -2, HorizontalAlignment.Right);	// mp3 size
			lvCDSongs.Columns.Add(Resourcen.strHeaderFileName, -2, HorizontalAlignment.Center);	// filename
			lvCDSongs.Columns.Add(Resourcen.strHeaderFilePath, -2, HorizontalAlignment.Center);	// path/filename
		}

		/// <summary>
		/// Clear comes before Add so repeated calls do not add the group twice.
		/// </summary>
		private void CreateCDSongsListViewGroups()
		{
			if(m_bIsRunningXPOrLater == true)
			{
				lvCDSongs.Groups.Clear();
				lvCDSongs.Groups.Add(m_CDgroup);
			}
		}

		private void SetDBSongsColumns()
		{
			lvDBSongs.SmallImageList = imlDBSongs;

			// Layout of the FreeDB list: 0 track, 1 song, 2 artist, 3 album;
			// lvCDSongs_ItemMouseHover reads these indexes.
			lvDBSongs.Columns.Add("", -1, HorizontalAlignment.Right);						// Index
			lvDBSongs.Columns.Add(Resourcen.strHeaderSong, -2, HorizontalAlignment.Left);		// song
			lvDBSongs.Columns.Add(Resourcen.strHeaderArtist, -2, HorizontalAlignment.Left);		// artist
			lvDBSongs.Columns.Add(Resourcen.strHeaderAlbum, -2, HorizontalAlignment.Left);		// album
		}

		private void CreateDBSongsListViewGroups()
		{
			if(m_bIsRunningXPOrLater == true)
			{
				lvDBSongs.Groups.Clear();
				lvDBSongs.Groups.Add(m_DBgroup);
			}
		}

		/// <summary>
		/// Builds the relative file name without extension for one track. The album, artist and
		/// song are chosen by the naming option, then the file mask from the options is read as
		/// two-character codes.
		/// </summary>
		internal static string BuildFilename(int nTrack, string strCDsong, string strCDalbum, string strCDartist, string strDBsong, string strDBalbum, string strDBartist)
		{
			string strAlbum = "";
			// The name source takes CD-Text, FreeDB, or CD-Text unless it is empty. If more than one
			// is set, the later test wins.
			if(Options.Options.NameFromCDText() && strCDalbum != null) strAlbum = strCDalbum;
			if(Options.Options.NameFromFreeDB() && strDBalbum != null) strAlbum = strDBalbum;
			if(Options.Options.NameFromCDTextElseFreeDB()) { if(strCDalbum != "" && strCDalbum != null) strAlbum = strCDalbum; else strAlbum = strDBalbum; }

			// Artist and song follow the same choice as the album.
			string strArtist = "";
			if(Options.Options.NameFromCDText() && strCDartist != null) strArtist = strCDartist;
			if(Options.Options.NameFromFreeDB() && strDBartist != null) strArtist = strDBartist;
			if(Options.Options.NameFromCDTextElseFreeDB()) { if(strCDartist != "" && strCDartist != null) strArtist = strCDartist; else strArtist = strDBartist; }

			string strSong = "";
			if(Options.Options.NameFromCDText() && strCDsong != null) strSong = strCDsong;
			if(Options.Options.NameFromFreeDB() && strDBsong != null) strSong = strDBsong;
			if(Options.Options.NameFromCDTextElseFreeDB()) { if(strCDsong != "" && strCDsong != null) strSong = strCDsong; else strSong = strDBsong; }


			Options.Options.writeTrace(4, "strCDalbum = " + strCDalbum + " strCDartist = " + strCDartist + " strCDsong = " + strCDsong);
			Options.Options.writeTrace(4, "strDBalbum = " + strDBalbum + " strDBartist = " + strDBartist + " strDBsong = " + strDBsong);

			// Each user replacement pairs characters by position: the first of CharsOrig becomes
			// the first of CharsRepl.
			string strCharsOrig = Options.Options.CharsOrig();
			string strCharsRepl = Options.Options.CharsRepl();

			string strFilename = "";
			int j;
			string strMask = "";
			string strNew = Options.Options.FileMask();

			// Only codes produce output; text between codes is skipped and an unknown code adds
			// nothing. The mask must not end in a lone '%', since Substring(j, 2) needs two
			// characters.
			while ((j = strNew.IndexOf('%')) != -1)
			{
				strMask = strNew.Substring(j, 2);
				strNew = strNew.Substring(j+2);
                if (strMask == "%L"){
                    // A null field yields null from BuildFilenameReplaceUserChar and adds nothing
                    // to the name.
                    strFilename = strFilename + BuildFilenameReplaceUserChar(strAlbum, strCharsOrig, strCharsRepl); } // album
                if (strMask == "%N"){
                    // Zero-padded to two digits: track 3 gives "03", track 12 gives "12".
                    strFilename = strFilename + nTrack.ToString("D2"); }                                              // song number
                if (strMask == "%A"){
                    strFilename = strFilename + BuildFilenameReplaceUserChar(strArtist, strCharsOrig, strCharsRepl); }// artist
                if (strMask == "%T"){
                    strFilename = strFilename + BuildFilenameReplaceUserChar(strSong, strCharsOrig, strCharsRepl); } // song title
                // "%\" is the only way a folder separator can enter the name, because field values
                // pass through BuildFilenameReplaceReservedChar, which turns '\' and '/' into '_'. Before
                // writing, the rip and encode handlers create each folder level under MusicPath.
                if (strMask == "%\\"){
                    strFilename = strFilename + "\\"; }                                                               // slash
                // Example: mask "%A%b%-%b%N%b%T" with artist "Foo", track 3 and title "Bar:Baz"
                // gives "Foo - 03 Bar_Baz".
                if (strMask == "%b") {                                                                                // space
                    strFilename = strFilename + " "; }
                if (strMask == "%-"){
                    strFilename = strFilename + "-"; }                                                                // minus
            }

            // The last pass keeps the folder separators and cleans each part on its own.
            strFilename = BuildFilenameReplaceInvalidChar(strFilename);
			Options.Options.writeTrace(4, "nTrack = "+nTrack + " strFilename = " + strFilename);
			return strFilename;
		}

		/// <summary>
		/// Splits on the directory separator, replaces each invalid file name character with '_' in
		/// every part and joins the parts again, so separators from the mask survive. Null passes
		/// through.
		/// </summary>
		private static string BuildFilenameReplaceInvalidChar(string strName)
		{
			if(strName != null)
			{
				char[] arInvalid = Path.GetInvalidFileNameChars();
				string[] arPath = strName.Split(Path.DirectorySeparatorChar);
				strName = "";
				for(int i = 0; i < arPath.Length; i++)
				{
					if(0 < i) strName += Path.DirectorySeparatorChar;
					for(int n = 0; n < arInvalid.Length; n++)
					{
						arPath[i] = arPath[i].Replace(arInvalid[n], '_');
					}
					strName += arPath[i];
				}
			}

			return strName;
		}

		/// <summary>
		/// Applies the user's character pairs and then the reserved-character pass. CharsRepl must
		/// be at least as long as CharsOrig. Example: CharsOrig "&amp;," and CharsRepl "+_" turn
		/// "A&amp;B, C" into "A+B_ C".
		/// </summary>
		private static string BuildFilenameReplaceUserChar(string strFilename, string strCharsOrig, string strCharsRepl)
		{
			string strName = strFilename;

			if(strFilename != null)
			{
				for(int i = 0; i < strCharsOrig.Length; i++)
				{
					char charOrig = strCharsOrig[i];
					char charRepl = strCharsRepl[i];
					strName = strName.Replace(charOrig, charRepl);
				}
				strName = BuildFilenameReplaceReservedChar(strName);
			}

			return strName;
		}

		/// <summary>
		/// Replaces the characters * &gt; &lt; ? : / \ with '_' and double quotes with single
		/// quotes. Since only field values pass through here, a slash in a title cannot create a
		/// folder.
		/// </summary>
		private static string BuildFilenameReplaceReservedChar(string strName)
		{
			if(strName != null)
			{
				strName = strName.Replace('*', '_');
				strName = strName.Replace('>', '_');
				strName = strName.Replace('<', '_');
				strName = strName.Replace('?', '_');
				strName = strName.Replace(':', '_');
				strName = strName.Replace('/', '_');
				strName = strName.Replace('\\', '_');
				strName = strName.Replace('"', '\'');
			}

			return strName;
		}

		/// <summary>
		/// Each selection change re-evaluates which actions are available.
		/// </summary>
		private void lvCDSongs_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			MdiChild1_UpdateVisualControls();
		}

		/// <summary>
		/// The FreeDB list is for display only: any selection is cleared at once. Each step
		/// deselects the first selected item, so the collection shrinks until it is empty.
		/// </summary>
		private void lvDBSongs_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			int nCount = lvDBSongs.SelectedItems.Count;
			if(nCount < 1) return;

			for(int i = 0; i < nCount; i++)
			{
				lvDBSongs.SelectedItems[0].Selected = false;
			}
		}

		/// <summary>
		/// A second click while CD playback runs stops it. Otherwise the drive is opened and locked
		/// and the selected rows are played one after another.
		/// </summary>
		private void menuBearbeitenCDAbspielen_Click(object sender, EventArgs e)
		{
			if(btnBearbeitenCDAbspielen.Checked == true)
			{
				menuBearbeitenCDAbspielenBeenden();
				return;
			}

			int nCount = lvCDSongs.SelectedItems.Count;
			if(nCount > 0)
			{
				char[] cDriveLetter = MdiFilename.Substring(0, 1).ToCharArray();
				m_cdDrive.Open(cDriveLetter[0]);
				m_cdDrive.LockCD();
				int index = m_cdDevice.Drives.IndexOf(MdiFilename);
				m_cdDevice.ChangeDrive(index);

				FireWaitCursor(true);

				// Each pass plays the first selected row, waits on the parent until playback ends,
				// stops it and deselects the row, so the next pass takes the next selected row.
				for(int i = 0; i < nCount; i++)
				{
					ListView.SelectedListViewItemCollection lvsiList = lvCDSongs.SelectedItems;
					if(lvCDSongs.SelectedItems.Count > 0)
					{
						ListViewItem lviListViewItem = lvsiList[0];
						int nTrack = Convert.ToInt32(lviListViewItem.Text);
						m_cdDevice.CurrentTrack = nTrack;
						m_cdDevice.Play();
						menuBearbeitenCDAbspielen.Text = Resourcen.strCDAbspielenBeenden;
						btnBearbeitenCDAbspielen.Text = Resourcen.strCDAbspielenBeenden;
						menuBearbeitenCDAbspielen.Checked = true;
						btnBearbeitenCDAbspielen.Checked = true;
						MdiChild1_UpdateVisualControls();
						((MdiParent)this.MdiParent).mnuSoundOptions_Click(this, null);
						((MdiParent)this.MdiParent).mnuSoundOptions_WaitForCompletion(this, null);
						// After the form starts closing the loop ends here; FormClosing has
						// already stopped playback.
						if(m_bClosing == true) break;
						menuBearbeitenCDAbspielenBeenden();
					}
					// When menuStop_Click has cleared the selection, the remaining passes find
					// nothing and do nothing.
					if(lvCDSongs.SelectedItems.Count > 0) lvCDSongs.SelectedItems[0].Selected = false;
				}

				FireWaitCursor(false);
			}
		}

		/// <summary>
		/// Stops the device and the parent's sound display, releases the drive and restores the
		/// play item's text and check state.
		/// </summary>
		private void menuBearbeitenCDAbspielenBeenden()
		{
			m_cdDevice.Stop();
			((MdiParent)this.MdiParent).mnuSoundOptions_Stop(this, null);
			m_cdDrive.UnLockCD();
			m_cdDrive.Close();

			menuBearbeitenCDAbspielen.Text = Resourcen.strCDAbspielen;
			btnBearbeitenCDAbspielen.Text = Resourcen.strCDAbspielen;
			menuBearbeitenCDAbspielen.Checked = false;
			btnBearbeitenCDAbspielen.Checked = false;
			MdiChild1_UpdateVisualControls();
		}

		/// <summary>
		/// Extracts each selected track to a WAV file under the music folder, one row at a time,
		/// then releases the drive. Checking the create items while it runs disables conflicting
		/// actions.
		/// </summary>
		private void menuBearbeitenWavErstellen_Click(object sender, EventArgs e)
		{
			m_bEscape = false;

			int nCount = lvCDSongs.SelectedItems.Count;
			if(nCount < 1) return;

			FireWaitCursor(true);

			char[] cDriveLetter = MdiFilename.Substring(0, 1).ToCharArray();
			m_cdDrive.Open(cDriveLetter[0]);
			m_cdDrive.LockCD();
			// The drive is refreshed before the first extraction and again before every attempt.
			m_cdDrive.Refresh();
			int index = m_cdDevice.Drives.IndexOf(MdiFilename);
			m_cdDevice.ChangeDrive(index);
			menuBearbeitenWavErstellen.Checked = true;
			btnBearbeitenWavErstellen.Checked = true;
			MdiChild1_UpdateVisualControls();
			ListView.SelectedListViewItemCollection lvsiList = lvCDSongs.SelectedItems;
			for(int i = 0; i < nCount; i++)
			{
				// Always the first selected row: the finally block deselects each processed row.
				ListViewItem lviListViewItem = lvsiList[0];
				ListViewItem.ListViewSubItemCollection lvsicListViewSubItemCollection = lviListViewItem.SubItems;
				ListViewItem.ListViewSubItem lvsiListViewSubItemWav = lvsicListViewSubItemCollection[1];
				// Subitems 1 and 8 are updated in the finally block with the new status and size.
				ListViewItem.ListViewSubItem lvsiListViewSubItemWavSize = lvsicListViewSubItemCollection[8];
				int nTrack = Convert.ToInt32(lviListViewItem.Text);
				string strFilename = BuildFilename(nTrack, m_strCDsongs[nTrack - 1], m_strCDalbum, m_strCDartists[nTrack - 1], m_strDBsongs[nTrack - 1], m_strDBalbum, m_strDBartists[nTrack - 1]);
				Options.Options.writeTrace(4, "nTrack = " + nTrack + " strCDsongs = " + m_strCDsongs[nTrack-1] + " strCDalbum = " + m_strCDalbum + " strCDartist = " + m_strCDartists[nTrack - 1] + " strDBsong = " + m_strDBsongs[nTrack - 1] + " strDBalbum = " + m_strDBalbum + " strDBartist = " + m_strDBartists[nTrack - 1]);
				string strMusicDir = Options.Options.MusicPath();
				if(strFilename.Contains(@"\"))
				{
					string[] arrstrName = strFilename.Split(new char[1] { '\\' });
					// Each folder level named before the last separator is created under the music
					// folder in turn.
					for(int n = 0; n < arrstrName.Length - 1; n++)
					{
						DirectoryInfo di = new DirectoryInfo(strMusicDir + "\\" + arrstrName[n]);
						if(di.Exists == false) di.Create();
						strMusicDir = strMusicDir + "\\" + arrstrName[n];
					}
				}
				string strWavFilename = Options.Options.MusicPath() + "\\" + strFilename + ".wav";
				Options.Options.writeTrace(4, "strWavFilename = " + strWavFilename);

                string strText = Resourcen.strCreate + strFilename + ".wav";
                FireMessage(this, strText, false, true);

				try
				{
					uint Result = 0;
					TimeSpan Tm = new TimeSpan(0);
					CdReadProgressEventHandler Proc = new CdReadProgressEventHandler(menuBearbeitenWavErstellen_Progress);
					// A result of 0 counts as a failed read and the track is read again; the
					// elapsed time is that of the last attempt only.
					while(Result == 0)
					{
						m_cdDrive.Refresh();
						DateTime dtStartTime = DateTime.Now;
						Result = m_cdDrive.ExtractTrack(nTrack, strWavFilename, Proc);
						Tm = DateTime.Now - dtStartTime;
					}

					// Only the header is read, to get the data rate for the speed figure.
					FileStream fs = new FileStream(strWavFilename, FileMode.Open, FileAccess.Read, FileShare.Write);
					Win32Functions.WAV_FILE_HEADER wav = new Win32Functions.WAV_FILE_HEADER();
					wav.Read(fs);
					fs.Close();

					// Speed is bytes read per second divided by the data rate. Example: 40,000,000
					// bytes in 50 seconds at 176,400 bytes per second gives about 4.5.
					double dSpeed = Result / Tm.TotalSeconds / wav.DataRate;
					string strSpeed = String.Format(Resourcen.strSpeed, nTrack, dSpeed);
                    FireMessage(this, strSpeed, false, true);
                }
				catch(Exception ex)
				{
                    FireMessage(this, ex.Message, true, true);
                    // On Escape the partial file goes to the recycle bin and setting i to nCount
                    // ends the loop after the finally block.
                    if(m_bEscape == true)
					{
						FileInfo fi = new FileInfo(strWavFilename);
						if(fi.Exists == true)
							cCommon.SendToRecycler(Handle, strWavFilename, true, false);
						i = nCount;
					}
				}
				finally
				{
					// The row is deselected and its WAV status re-evaluated with the same length
					// rule as at load time.
					lvCDSongs.SelectedItems[0].Selected = false;
					FileInfo fi = new FileInfo(strWavFilename);
					if(fi.Exists)
					{
						if(fi.Length != m_uCDsize[nTrack - 1] + 44)
							lvsiListViewSubItemWav.Text = Resourcen.strHeaderWavSize;
						else
							lvsiListViewSubItemWav.Text = true.ToString();
					}
					else
					{
						lvsiListViewSubItemWav.Text = false.ToString();
					}
					if(fi.Exists)
						lvsiListViewSubItemWavSize.Text = FormatSize(fi.Length);
					else
						lvsiListViewSubItemWavSize.Text = "";

					FireProgress(this, false, 0);
				}
			}

			// Unlocked only after all rows are processed.
			m_cdDrive.UnLockCD();
			m_cdDrive.Close();

			menuBearbeitenWavErstellen.Checked = false;
			btnBearbeitenWavErstellen.Checked = false;
			MdiChild1_UpdateVisualControls();

			FireWaitCursor(false);

			m_bEscape = false;
		}

		/// <summary>
		/// Called by ExtractTrack as data arrives. Example: 10,000,000 of 40,000,000 bytes gives 25
		/// percent.
		/// </summary>
		private void menuBearbeitenWavErstellen_Progress(object sender, ReadProgressEventArgs ea)
		{
			int nProgress = (int)(ea.BytesRead * 100 / ea.Bytes2Read);
			FireProgress(this, false, nProgress);
			// DoEvents lets the Escape key press reach lvCDSongs_KeyPress during the blocking
			// extraction.
			Application.DoEvents();
			// Throwing out of the callback aborts the extraction; the create loop catches it.
			if(m_bEscape) throw (new System.ArgumentException("Escape Key pressed"));
		}

		/// <summary>
		/// Same pattern as CD playback, but through the parent's media player with the track's WAV
		/// file.
		/// </summary>
		private void menuBearbeitenWavAbspielen_Click(object sender, EventArgs e)
		{
			if(btnBearbeitenWavAbspielen.Checked == true)
			{
				menuBearbeitenWavAbspielenBeenden();
				return;
			}

			int nCount = lvCDSongs.SelectedItems.Count;
			if(nCount > 0)
			{
				FireWaitCursor(true);
				for(int i = 0; i < nCount; i++)
				{
					ListView.SelectedListViewItemCollection lvsiList = lvCDSongs.SelectedItems;
					if(lvCDSongs.SelectedItems.Count > 0)
					{
						ListViewItem lviListViewItem = lvsiList[0];
						int nTrack = Convert.ToInt32(lviListViewItem.Text);
						string strFilename = BuildFilename(nTrack, m_strCDsongs[nTrack - 1], m_strCDalbum, m_strCDartists[nTrack - 1], m_strDBsongs[nTrack - 1], m_strDBalbum, m_strDBartists[nTrack - 1]);
						m_MediaPlayer.Open(Options.Options.MusicPath()+"\\"+strFilename+".wav");
						m_MediaPlayer.Play();

						menuBearbeitenWavAbspielen.Text = Resourcen.strWavAbspielenBeenden;
						btnBearbeitenWavAbspielen.Text = Resourcen.strWavAbspielenBeenden;
						menuBearbeitenWavAbspielen.Checked = true;
						btnBearbeitenWavAbspielen.Checked = true;
						MdiChild1_UpdateVisualControls();
						((MdiParent)this.MdiParent).mnuSoundOptions_Click(this, null);
						((MdiParent)this.MdiParent).mnuSoundOptions_WaitForCompletion(this, null);
						if(m_bClosing == true) break;
						menuBearbeitenWavAbspielenBeenden();
					}
					if(lvCDSongs.SelectedItems.Count > 0) lvCDSongs.SelectedItems[0].Selected = false;
				}
				FireWaitCursor(false);
			}
		}

		/// <summary>
		/// Stops and closes the media player and resets the WAV play item and button.
		/// </summary>
		private void menuBearbeitenWavAbspielenBeenden()
		{
			m_MediaPlayer.Stop();
			m_MediaPlayer.Close();
			((MdiParent)this.MdiParent).mnuSoundOptions_Stop(this, null);

			menuBearbeitenWavAbspielen.Text = Resourcen.strWavAbspielen;
			btnBearbeitenWavAbspielen.Text = Resourcen.strWavAbspielen;
			menuBearbeitenWavAbspielen.Checked = false;
			btnBearbeitenWavAbspielen.Checked = false;
			MdiChild1_UpdateVisualControls();
		}

		/// <summary>
		/// Encodes the existing WAV file of each selected row to MP3 next to it; the CD drive is
		/// not used. Rows are processed one at a time like WAV creation.
		/// </summary>
		void menuBearbeitenMp3Erstellen_Click(object sender, EventArgs e)
		{
			m_bEscape = false;

			int nCount = lvCDSongs.SelectedItems.Count;
			if(nCount < 1) return;

			FireWaitCursor(true);

			menuBearbeitenMp3Erstellen.Checked = true;
			btnBearbeitenMp3Erstellen.Checked = true;
			MdiChild1_UpdateVisualControls();
			ListView.SelectedListViewItemCollection lvsiList = lvCDSongs.SelectedItems;

			for(int i = 0; i < nCount; i++)
			{
				ListViewItem lviListViewItem = lvsiList[0];
				ListViewItem.ListViewSubItemCollection lvsicListViewSubItemCollection = lviListViewItem.SubItems;
				// Subitems 2 and 9 receive the MP3 status and size in the finally block.
				ListViewItem.ListViewSubItem lvsiListViewSubItemMp3 = lvsicListViewSubItemCollection[2];
				ListViewItem.ListViewSubItem lvsiListViewSubItemMp3Size = lvsicListViewSubItemCollection[9];
				int nTrack = Convert.ToInt32(lviListViewItem.Text);
				string strFilename = BuildFilename(nTrack, m_strCDsongs[nTrack - 1], m_strCDalbum, m_strCDartists[nTrack - 1], m_strDBsongs[nTrack - 1], m_strDBalbum, m_strDBartists[nTrack - 1]);
				string strMusicDir = Options.Options.MusicPath();
				if(strFilename.Contains(@"\"))
				{
					string[] arrstrName = strFilename.Split(new char[1] { '\\' });
					for(int n = 0; n < arrstrName.Length - 1; n++)
					{
						DirectoryInfo di = new DirectoryInfo(strMusicDir + "\\" + arrstrName[n]);
						if(di.Exists == false) di.Create();
						strMusicDir = strMusicDir + "\\" + arrstrName[n];
					}
				}
				string strWavFilename = Options.Options.MusicPath() + "\\" + strFilename + ".wav";
				string strMp3Filename = Options.Options.MusicPath() + "\\" + strFilename + ".mp3";

                string strText = Resourcen.strCreate + strFilename + ".mp3";
                FireMessage(this, strText, false, true);

				try
				{
					menuBearbeitenMp3Erstellen_Proc(strWavFilename, strMp3Filename);
				}
				catch(Exception ex)
				{
                    FireMessage(this, ex.Message, true, true);
                    // On Escape the partial MP3 goes to the recycle bin and the loop ends after
                    // the finally block.
                    if(m_bEscape == true)
					{
						FileInfo fi = new FileInfo(strMp3Filename);
						if(fi.Exists == true)
							cCommon.SendToRecycler(Handle, strMp3Filename, true, false);
						i = nCount;
					}
				}
				finally
				{
					lvCDSongs.SelectedItems[0].Selected = false;
					FileInfo fi = new FileInfo(strMp3Filename);
					if(fi.Exists)
					{
						lvsiListViewSubItemMp3.Text = true.ToString();
					}
					else
					{
						lvsiListViewSubItemMp3.Text = false.ToString();
					}
					if(fi.Exists)
						lvsiListViewSubItemMp3Size.Text = FormatSize(fi.Length);
					else
						lvsiListViewSubItemMp3Size.Text = "";

					FireProgress(this, false, 0);
				}
			}

			menuBearbeitenMp3Erstellen.Checked = false;
			btnBearbeitenMp3Erstellen.Checked = false;
			MdiChild1_UpdateVisualControls();

			FireWaitCursor(false);

			m_bEscape = false;
		}

		/// <summary>
		/// Copies the WAV stream through an Mp3Writer using the parent's MP3 settings, reporting
		/// progress and checking Escape after each buffer. Any failure recycles the MP3 file, posts
		/// a message and rethrows to the caller.
		/// </summary>
		private void menuBearbeitenMp3Erstellen_Proc(string strWavDatei, string strMp3Datei)
		{
			WaveStream inWave = new WaveStream(strWavDatei);

			try 
			{
				using (Mp3Writer mp3 = new Mp3Writer(new FileStream(strMp3Datei, FileMode.Create), Mp3Config))
				{
					// The buffer size is the one the writer reports as best for its encoder.
					byte[] buf = new byte[mp3.OptimalBufferSize];
					int read = 0;
					int nTotRead = 0;
					long FileLen = inWave.Length;
					try {
						while((read = inWave.Read(buf, 0, buf.Length)) > 0) {
							Application.DoEvents();
							mp3.Write(buf, 0, read);
							nTotRead += read;
							// Computed in long arithmetic because bytes times 100 overflows an
							// int. Example: 20,000,000 of 40,000,000 bytes gives 50.
							int nProgress = (int)(nTotRead*100L/FileLen);
							FireProgress(this, false, nProgress);
							if(m_bEscape) throw (new System.ArgumentException("Escape Key pressed"));
                    	}
						FireProgress(this, false, 0);
					}
					catch {
						// Closed before rethrowing so the output file is no longer held when the
						// outer catch recycles it.
						mp3.Close();
						throw;
					}
					finally {
						mp3.Close();
					}
				}
			}
			catch (Exception ex) { 
				cCommon.SendToRecycler(Handle, strMp3Datei, true, false);
                FireMessage(this, ex.Message, true, true);
                throw; // rethrow exception to caller for further processing if required
            }
			finally { 
				// The WAV stream is closed on every path.
				inWave.Close();
			}
		}

		/// <summary>
		/// Same pattern as WAV playback, using the MP3 file.
		/// </summary>
		private void menuBearbeitenMp3Abspielen_Click(object sender, EventArgs e)
		{
			if(btnBearbeitenMp3Abspielen.Checked == true)
			{
				menuBearbeitenMp3AbspielenBeenden();
				return;
			}

			int nCount = lvCDSongs.SelectedItems.Count;
			if(nCount > 0)
			{
				FireWaitCursor(true);
				for(int i = 0; i < nCount; i++)
				{
					ListView.SelectedListViewItemCollection lvsiList = lvCDSongs.SelectedItems;
					if(lvCDSongs.SelectedItems.Count > 0)
					{
						ListViewItem lviListViewItem = lvsiList[0];
						int nTrack = Convert.ToInt32(lviListViewItem.Text);
						string strFilename = BuildFilename(nTrack, m_strCDsongs[nTrack - 1], m_strCDalbum, m_strCDartists[nTrack - 1], m_strDBsongs[nTrack - 1], m_strDBalbum, m_strDBartists[nTrack - 1]);
						m_MediaPlayer.Open(Options.Options.MusicPath()+"\\"+strFilename+".mp3");
						m_MediaPlayer.Play();

						menuBearbeitenMp3Abspielen.Text = Resourcen.strMp3AbspielenBeenden;
						btnBearbeitenMp3Abspielen.Text = Resourcen.strMp3AbspielenBeenden;
						menuBearbeitenMp3Abspielen.Checked = true;
						btnBearbeitenMp3Abspielen.Checked = true;
						MdiChild1_UpdateVisualControls();
						((MdiParent)this.MdiParent).mnuSoundOptions_Click(this, null);
						((MdiParent)this.MdiParent).mnuSoundOptions_WaitForCompletion(this, null);
						if(m_bClosing == true) break;
						menuBearbeitenMp3AbspielenBeenden();
					}
					if(lvCDSongs.SelectedItems.Count > 0) lvCDSongs.SelectedItems[0].Selected = false;
				}
				FireWaitCursor(false);
			}
		}

		/// <summary>
		/// Stops and closes the media player and resets the MP3 play item and button.
		/// </summary>
		private void menuBearbeitenMp3AbspielenBeenden()
		{
			m_MediaPlayer.Stop();
			m_MediaPlayer.Close();
			((MdiParent)this.MdiParent).mnuSoundOptions_Stop(this, null);

			menuBearbeitenMp3Abspielen.Text = Resourcen.strMp3Abspielen;
			btnBearbeitenMp3Abspielen.Text = Resourcen.strMp3Abspielen;
			menuBearbeitenMp3Abspielen.Checked = false;
			btnBearbeitenMp3Abspielen.Checked = false;
			MdiChild1_UpdateVisualControls();
		}

		/// <summary>
		/// Opens the ID3v1 dialog for the MP3 file, fills the tag fields if the file has no tag yet
		/// and shows it without blocking.
		/// </summary>
		private void menuBearbeitenMp3ID3Anzeigen_Click(int nTrack, string strFilename)
		{
			cId3v1Info id3InfoDlg = new cId3v1Info(strFilename);
			BuildId3v1Tags(nTrack, id3InfoDlg.Id3v1, m_strCDsongs[nTrack - 1], m_strCDalbum, m_strCDartists[nTrack - 1], m_strDBsongs[nTrack - 1], m_strDBalbum, m_strDBartists[nTrack - 1]);
			id3InfoDlg.Show();
		}

		/// <summary>
		/// Fills an empty ID3v1 tag only; an existing tag is left as it is. Each field takes the
		/// CD-Text value and falls back to FreeDB when that is null or empty, regardless of the
		/// naming options.
		/// </summary>
		private void BuildId3v1Tags(int nTrack, Id3v1Info Id3v1, string strCDtitle, string strCDalbum, string strCDartist, string strDBsong, string strDBalbum, string strDBartist)
		{
			if (Id3v1.HaveTag == false)
			{
				string strAlbum = strCDalbum;
				if (strAlbum == null || strAlbum == "") strAlbum = strDBalbum;
				string strArtist = strCDartist;
				if (strArtist == null || strArtist == "") strArtist = strDBartist;
				string strSong = strCDtitle;
				if (strSong == null || strSong == "") strSong = strDBsong;

				Options.Options.writeTrace(4, " nTrack = " + nTrack);
				// The track number is stored in one byte.
				Id3v1.TrackNumber = (byte)nTrack;
				Options.Options.writeTrace(4, " nTrack = " + Id3v1.TrackNumber);
				Options.Options.writeTrace(4, " strSong = " + strSong);
				// Cut to the ID3v1 field sizes: 30 characters for title, artist and album, 4 for
				// year, 28 for the comment. A field that is null in both sources would throw here.
				Id3v1.Title = strSong.Substring(0, Math.Min(30, strSong.Length));
				Options.Options.writeTrace(4, " strSong = " + Id3v1.Title);
				Options.Options.writeTrace(4, " strArtist = " + strArtist);
				Id3v1.Artist = strArtist.Substring(0, Math.Min(30, strArtist.Length));
				Options.Options.writeTrace(4, " strArtist = " + Id3v1.Artist);
				Options.Options.writeTrace(4, " strAlbum = " + strAlbum);
				Id3v1.Album = strAlbum.Substring(0, Math.Min(30, strAlbum.Length));
				Options.Options.writeTrace(4, " strAlbum = " + Id3v1.Album);
				Options.Options.writeTrace(4, " Genre = " + Id3v1.Genre);
				Options.Options.writeTrace(4, " Year = " + m_strDByear);
				Id3v1.Year = m_strDByear.Substring(0, Math.Min(4, m_strDByear.Length));
				Options.Options.writeTrace(4, " Year = " + Id3v1.Year);
				Options.Options.writeTrace(4, " Comment = " + m_strDBcomment);
				Id3v1.Comment = m_strDBcomment.Substring(0, Math.Min(28, m_strDBcomment.Length));
				Options.Options.writeTrace(4, " Comment = " + Id3v1.Comment);
			}
		}

		/// <summary>
		/// Sets the row's tooltip to song, artist and album plus the song time from column 6. The
		/// text comes from the FreeDB row with the same index when that list has rows, otherwise
		/// from the CD row's columns 3 to 5.
		/// </summary>
		private void lvCDSongs_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
		{
			ListViewItem lviItem = e.Item;
			ListViewItem.ListViewSubItemCollection lvsiSubItems = lviItem.SubItems;
			ListViewItem.ListViewSubItem lvsiSubItem = lvsiSubItems[6];

			string strTooltipTime = Resourcen.strHeaderSongTime + ":\t" + lvsiSubItem.Text;
			string strTooltipSong = "";

			if(lvDBSongs.Items.Count > 0)
			{
				ListViewItem dbItem = lvDBSongs.Items[lviItem.Index];
				ListViewItem.ListViewSubItemCollection dbSubItems = dbItem.SubItems;
				ListViewItem.ListViewSubItem dbSubItemSong = dbSubItems[1];
				ListViewItem.ListViewSubItem dbSubItemArtist = dbSubItems[2];
				ListViewItem.ListViewSubItem dbSubItemAlbum = dbSubItems[3];

				// English labels get a second tab after the artist label; other languages get one.
				if(Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower() != "en")
				{
					strTooltipSong = Resourcen.strHeaderSong + ":\t\t" + dbSubItemSong.Text + "\r\n"
								+ Resourcen.strHeaderArtist + ":\t" + dbSubItemArtist.Text + "\r\n"
								+ Resourcen.strHeaderAlbum + ":\t\t" + dbSubItemAlbum.Text + "\r\n";
				}
				else
				{
					strTooltipSong = Resourcen.strHeaderSong + ":\t\t" + dbSubItemSong.Text + "\r\n"
								+ Resourcen.strHeaderArtist + ":\t\t" + dbSubItemArtist.Text + "\r\n"
								+ Resourcen.strHeaderAlbum + ":\t\t" + dbSubItemAlbum.Text + "\r\n";
				}
			}
			else
			{
				ListViewItem cdItem = lvCDSongs.Items[lviItem.Index];
				ListViewItem.ListViewSubItemCollection cdSubItems = cdItem.SubItems;
				ListViewItem.ListViewSubItem cdSubItemSong = cdSubItems[3];
				ListViewItem.ListViewSubItem cdSubItemArtist = cdSubItems[4];
				ListViewItem.ListViewSubItem cdSubItemAlbum = cdSubItems[5];

				if(Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower() != "en")
				{
					strTooltipSong = Resourcen.strHeaderSong + ":\t\t" + cdSubItemSong.Text + "\r\n"
								+ Resourcen.strHeaderArtist + ":\t" + cdSubItemArtist.Text + "\r\n"
								+ Resourcen.strHeaderAlbum + ":\t\t" + cdSubItemAlbum.Text + "\r\n";
				}
				else
				{
					strTooltipSong = Resourcen.strHeaderSong + ":\t\t" + cdSubItemSong.Text + "\r\n"
								+ Resourcen.strHeaderArtist + ":\t\t" + cdSubItemArtist.Text + "\r\n"
								+ Resourcen.strHeaderAlbum + ":\t\t" + cdSubItemAlbum.Text + "\r\n";
				}
			}

			lviItem.ToolTipText = strTooltipSong + strTooltipTime;
		}

		/// <summary>
		/// Finds the column under the pointer by adding column widths from the row's left edge; i
		/// ends as that column's index, or the column count past the last one. Columns 1, 2 and 7
		/// to 9 get their own tooltip.
		/// </summary>
		private void lvCDSongs_MouseMove(object sender, MouseEventArgs e)
		{
			ListViewItem lviItem = lvCDSongs.GetItemAt(e.X, e.Y);
			if(lviItem != null)
			{
				int left = lviItem.Bounds.Left;
				int i;
				for(i = 0; i < lvCDSongs.Columns.Count; i++)
				{
					// Example: widths 30, 40, 40 and the pointer 50 pixels into the row; after
					// column 0 the edge is 30, after column 1 it is 70, so i is 1 and the WAV name
					// is shown.
					left += lvCDSongs.Columns[i].Width;
					if(left > e.X)
					{
						left -= lvCDSongs.Columns[i].Width;
						break;
					}
				}

				if(i == 1)
				{
					ListViewItem.ListViewSubItem lvsiSubItem = lviItem.GetSubItemAt(e.X, e.Y);
					ListViewItem cdItem = lvCDSongs.Items[lviItem.Index];
					ListViewItem.ListViewSubItemCollection cdSubItems = cdItem.SubItems;
					ListViewItem.ListViewSubItem cdSubItemIndex = cdSubItems[0];
					int nTrack = Convert.ToInt32(cdSubItemIndex.Text);
					// The track number is read from the row's first subitem and the file name
					// rebuilt as in the create handlers.
					string strFilename = BuildFilename(nTrack, m_strCDsongs[nTrack - 1], m_strCDalbum, m_strCDartists[nTrack - 1], m_strDBsongs[nTrack - 1], m_strDBalbum, m_strDBartists[nTrack - 1]);
					string strWavFilename = strFilename + ".wav";

					lvSubItemToolTip.Show(strWavFilename, lvCDSongs, lvsiSubItem.Bounds.Location);
					lvSubItemToolTip.Active = true;
				}
				else if(i == 2)
				{
					ListViewItem.ListViewSubItem lvsiSubItem = lviItem.GetSubItemAt(e.X, e.Y);
					ListViewItem cdItem = lvCDSongs.Items[lviItem.Index];
					ListViewItem.ListViewSubItemCollection cdSubItems = cdItem.SubItems;
					ListViewItem.ListViewSubItem cdSubItemIndex = cdSubItems[0];
					int nTrack = Convert.ToInt32(cdSubItemIndex.Text);
					string strFilename = BuildFilename(nTrack, m_strCDsongs[nTrack - 1], m_strCDalbum, m_strCDartists[nTrack - 1], m_strDBsongs[nTrack - 1], m_strDBalbum, m_strDBartists[nTrack - 1]);
					string strMp3Filename = strFilename + ".mp3";

					lvSubItemToolTip.Show(strMp3Filename, lvCDSongs, lvsiSubItem.Bounds.Location);
					lvSubItemToolTip.Active = true;
				}
				else if(i >= 7 && i <= 9)
				{
					ListViewItem.ListViewSubItem lvsiSubItem = lviItem.GetSubItemAt(e.X, e.Y);
					ListViewItem cdItem = lvCDSongs.Items[lviItem.Index];
					ListViewItem.ListViewSubItemCollection cdSubItems = cdItem.SubItems;
					ListViewItem.ListViewSubItem cdSubItemIndex = cdSubItems[0];

					int nTrack = Convert.ToInt32(cdSubItemIndex.Text);
					string strFilename = BuildFilename(nTrack, m_strCDsongs[nTrack - 1], m_strCDalbum, m_strCDartists[nTrack - 1], m_strDBsongs[nTrack - 1], m_strDBalbum, m_strDBartists[nTrack - 1]);
					string strWavFilename = strFilename + ".wav";
					string strMp3Filename = strFilename + ".mp3";

					uint uTrackSize = m_uCDsize[nTrack - 1];
					long lWavSize = 0;
					long lMp3Size = 0;
					FileInfo fiWav = new FileInfo(Options.Options.MusicPath() + Path.DirectorySeparatorChar + strWavFilename);
					FileInfo fiMp3 = new FileInfo(Options.Options.MusicPath() + Path.DirectorySeparatorChar + strMp3Filename);
					if(fiWav.Exists) lWavSize = fiWav.Length;
					if(fiMp3.Exists) lMp3Size = fiMp3.Length;
					// Sizes are shown in whole bytes with group separators; a missing file shows
					// 0.
					string strSize = Resourcen.strHeaderCDSize + ":\t" + uTrackSize.ToString("N0") + " Byte"
						+ "\n" + Resourcen.strHeaderWavSize + ":\t" + lWavSize.ToString("N0") + " Byte"
						+ "\n" + Resourcen.strHeaderMp3Size + ":\t" + lMp3Size.ToString("N0") + " Byte";

					lvSubItemToolTip.Show(strSize, lvCDSongs, lvsiSubItem.Bounds.Location);
					lvSubItemToolTip.Active = true;
				}
				else
				{
					lvSubItemToolTip.Active = false;
				}
			}
			else
			{
				lvSubItemToolTip.Active = false;
			}
		}

		/// <summary>
		/// Right click on a row: enables the context items that apply to the selection and opens
		/// the menu beside the pointer.
		/// </summary>
		private void lvCDSongs_MouseUp(object sender, MouseEventArgs e)
		{
			if(e.Button != MouseButtons.Right) return;

			ListViewHitTestInfo info = null;
			if(e != null) info = lvCDSongs.HitTest(e.X, e.Y);
			if(info == null) return;

			ListViewItem lviItem = null;
			if(e != null) lviItem = lvCDSongs.GetItemAt(e.X, e.Y);
			if(lviItem == null) return;

			int i = 0;
			int left = lviItem.Bounds.Left;
			for(i = 0; i < lvCDSongs.Columns.Count; i++)
			{
				left += lvCDSongs.Columns[i].Width;
				if(left > e.X)
				{
					left -= lvCDSongs.Columns[i].Width;
					break;
				}
			}

			int nCount = lvCDSongs.SelectedItems.Count;
			if(nCount < 1) return;

			ListViewItem lviListViewItem = null;
			ListView.SelectedListViewItemCollection lvsiList = null;
			ListViewItem.ListViewSubItemCollection lvsicListViewSubItemCollection = null;
			ListViewItem.ListViewSubItem lvsiListViewSubItemWav = null;
			ListViewItem.ListViewSubItem lvsiListViewSubItemMp3 = null;
			ListViewItem.ListViewSubItem lvsiListViewSubItemWavSize = null;
			ListViewItem.ListViewSubItem lvsiListViewSubItemMp3Size = null;

			// Item 0 recycles WAV files, item 1 recycles MP3 files, item 2 shows ID3v1 tags; each
			// is enabled when any selected row has the matching file marked "True".
			contextMenuStrip1.Items[0].Enabled = false;
			contextMenuStrip1.Items[1].Enabled = false;
			contextMenuStrip1.Items[2].Enabled = false;
			lvsiList = lvCDSongs.SelectedItems;

			for(int j = 0; j < nCount; j++)
			{
				lviListViewItem = lvsiList[j];
				lvsicListViewSubItemCollection = lviListViewItem.SubItems;
				lvsiListViewSubItemWav = lvsicListViewSubItemCollection[1];
				lvsiListViewSubItemMp3 = lvsicListViewSubItemCollection[2];
				lvsiListViewSubItemWavSize = lvsicListViewSubItemCollection[8];
				lvsiListViewSubItemMp3Size = lvsicListViewSubItemCollection[9];
				if(lvsiListViewSubItemWav.Text == true.ToString()) {
					contextMenuStrip1.Items[0].Enabled = true;
				}
				if(lvsiListViewSubItemMp3.Text == true.ToString()) {
					contextMenuStrip1.Items[1].Enabled = true;
					contextMenuStrip1.Items[2].Enabled = true;
				}
			}

			// The point is converted to screen coordinates and moved 10 pixels right.
			Point point = new Point(e.X, e.Y);
			point = lvCDSongs.PointToScreen(point);
			point.X += 10;
			contextMenuStrip1.Show(point);
		}

		/// <summary>
		/// Stops whatever plays and clears the whole selection, so a running play loop has no
		/// further row to take; a paused state is toggled back.
		/// </summary>
		private void menuStop_Click(object sender, System.EventArgs e)
		{
			if(btnBearbeitenCDAbspielen.Checked == true) menuBearbeitenCDAbspielenBeenden();
			if(btnBearbeitenWavAbspielen.Checked == true) menuBearbeitenWavAbspielenBeenden();
			if(btnBearbeitenMp3Abspielen.Checked == true) menuBearbeitenMp3AbspielenBeenden();

			int nCount = lvCDSongs.SelectedItems.Count;
			for(int i = 0; i < nCount; i++) lvCDSongs.SelectedItems[0].Selected = false;

			if(m_bPaused)
				menuPause_Click(sender, e);
		}

		/// <summary>
		/// The device or player is told to pause, then the flag flips and the item switches between
		/// the play text with image 4 and the pause text with image 5.
		/// </summary>
		private void menuPause_Click(object sender, System.EventArgs e)
		{
			if(btnBearbeitenCDAbspielen.Checked == true)
			{
				m_cdDevice.Pause();
			}
			if(btnBearbeitenWavAbspielen.Checked == true || btnBearbeitenMp3Abspielen.Checked == true)
			{
				m_MediaPlayer.Pause();
			}

			m_bPaused = !m_bPaused;
			if(m_bPaused == true)
			{
				menuPause.Text = Resourcen.strPlay;
				btnPause.Text = Resourcen.strPlay;
				menuPause.Image = m_cMdiParent.imageList1.Images[4];
				btnPause.Image = m_cMdiParent.imageList1.Images[4];
			}
			else
			{
				menuPause.Text = Resourcen.strPause;
				btnPause.Text = Resourcen.strPause;
				menuPause.Image = m_cMdiParent.imageList1.Images[5];
				btnPause.Image = m_cMdiParent.imageList1.Images[5];
			}
			MdiChild1_UpdateVisualControls();
		}

		/// <summary>
		/// Stops the current playback but keeps the selection, unlike menuStop_Click, and undoes a
		/// pause.
		/// </summary>
		private void menuNext_Click(object sender, System.EventArgs e)
		{
			if(btnBearbeitenCDAbspielen.Checked == true)
			{
				menuBearbeitenCDAbspielenBeenden();
			}
			if(btnBearbeitenWavAbspielen.Checked == true)
			{
				menuBearbeitenWavAbspielenBeenden();
			}
			if(btnBearbeitenMp3Abspielen.Checked == true)
			{
				menuBearbeitenMp3AbspielenBeenden();
			}

			if(m_bPaused) menuPause_Click(sender, e);
		}

		private void lvCDSongs_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The flag is checked by the WAV extraction progress callback and the MP3 encoding loop.
			if(e.KeyChar == (char)Keys.Escape) m_bEscape = true;
		}

		/// <summary>
		/// Runs the clicked context item on every selected row, first row first, deselecting each
		/// as it goes. Which item was clicked is read from its Selected state, and it acts only if
		/// it was enabled. Errors are reported per row and the loop continues.
		/// </summary>
		private void contextMenuStrip1_Click(object sender, System.EventArgs e)
		{
			string strWavFilename = null;
			string strMp3Filename = null;
			string strFilename;
			ListViewItem lviListViewItem = null;
			ListView.SelectedListViewItemCollection lvsiList = null;
			ListViewItem.ListViewSubItemCollection lvsicListViewSubItemCollection = null;
			ListViewItem.ListViewSubItem lvsiListViewSubItemWav = null;
			ListViewItem.ListViewSubItem lvsiListViewSubItemMp3 = null;
			ListViewItem.ListViewSubItem lvsiListViewSubItemWavSize = null;
			ListViewItem.ListViewSubItem lvsiListViewSubItemMp3Size = null;
			int nCount = lvCDSongs.SelectedItems.Count;
			if(nCount < 1) return;
			lvsiList = lvCDSongs.SelectedItems;

			for(int i = 0; i < nCount; i++)
			{
				lviListViewItem = lvsiList[0];
				lvsicListViewSubItemCollection = lviListViewItem.SubItems;
				lvsiListViewSubItemWav = lvsicListViewSubItemCollection[1];
				lvsiListViewSubItemMp3 = lvsicListViewSubItemCollection[2];
				lvsiListViewSubItemWavSize = lvsicListViewSubItemCollection[8];
				lvsiListViewSubItemMp3Size = lvsicListViewSubItemCollection[9];
				try
				{
					int nTrack = Convert.ToInt32(lviListViewItem.Text);
					strFilename = BuildFilename(nTrack, m_strCDsongs[nTrack - 1], m_strCDalbum, m_strCDartists[nTrack - 1], m_strDBsongs[nTrack - 1], m_strDBalbum, m_strDBartists[nTrack - 1]);
					strWavFilename = Options.Options.MusicPath()+"\\"+strFilename+".wav";
					nTrack = Convert.ToInt32(lviListViewItem.Text);
					strFilename = BuildFilename(nTrack, m_strCDsongs[nTrack - 1], m_strCDalbum, m_strCDartists[nTrack - 1], m_strDBsongs[nTrack - 1], m_strDBalbum, m_strDBartists[nTrack - 1]);
					strMp3Filename = Options.Options.MusicPath()+"\\"+strFilename+".mp3";
					if(contextMenuStrip1.Items[0].Enabled && contextMenuStrip1.Items[0].Selected) {
						cCommon.SendToRecycler(Handle, strWavFilename, true, true);
					}
					if(contextMenuStrip1.Items[1].Enabled && contextMenuStrip1.Items[1].Selected) {
						cCommon.SendToRecycler(Handle, strMp3Filename, true, true);
                    }
					if(contextMenuStrip1.Items[2].Enabled && contextMenuStrip1.Items[2].Selected) {
						menuBearbeitenMp3ID3Anzeigen_Click(nTrack, strMp3Filename);
                    }
				}
				catch(Exception ex)
				{
                    FireMessage(this, ex.Message, true, true);
                }
				finally
				{
					// Whatever the action did, the row's WAV and MP3 status and sizes are re-read
					// from disk with the load-time rules.
					lvCDSongs.SelectedItems[0].Selected = false;
					FileInfo fi = new FileInfo(strWavFilename);
					if(fi.Exists)
					{
						int nTrack = Convert.ToInt32(lviListViewItem.Text);
						if(fi.Length != m_uCDsize[nTrack - 1] + 44)
							lvsiListViewSubItemWav.Text = Resourcen.strHeaderWavSize;
						else
							lvsiListViewSubItemWav.Text = true.ToString();
					}
					else
					{
						lvsiListViewSubItemWav.Text = false.ToString();
					}
					if(fi.Exists)
						lvsiListViewSubItemWavSize.Text = FormatSize(fi.Length);
					else
						lvsiListViewSubItemWavSize.Text = "";

					fi = new FileInfo(strMp3Filename);
					if(fi.Exists)
					{
						lvsiListViewSubItemMp3.Text = true.ToString();
					}
					else
					{
						lvsiListViewSubItemMp3.Text = false.ToString();
					}
					if(fi.Exists)
						lvsiListViewSubItemMp3Size.Text = FormatSize(fi.Length);
					else
						lvsiListViewSubItemMp3Size.Text = "";
				}
			}

			// Closed explicitly once all rows are handled.
			contextMenuStrip1.Close();
		}

		void lvCDSongs_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			// Headers are drawn by the list view itself; only subitems are owner drawn.
			e.DrawDefault = true;
		}

		/// <summary>
		/// Columns 1 and 2 show a centred icon instead of text; every other column is drawn by
		/// default.
		/// </summary>
		void lvCDSongs_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			if(e.ColumnIndex != 1 && e.ColumnIndex != 2)
			{
				e.DrawDefault = true;
				return;
			}

			// A selected row gets the highlight colour while the list has focus, and the control
			// colour otherwise because HideSelection is false.
			if(e.Item.Selected)
			{
				if(lvCDSongs.Focused)
					e.Graphics.FillRectangle(brushHighlight,e.Bounds);
				else if(!lvCDSongs.HideSelection)
					e.Graphics.FillRectangle(brushControl,e.Bounds);
			}

			if(m_cMdiParent.imageList1.Images.Count > 0)
			{
				// The icon is centred horizontally. Example: a 60-pixel cell and a 16-pixel image
				// put it 22 pixels in.
				int nXpos = e.Bounds.X + (e.Bounds.Width - m_cMdiParent.imageList1.Images[2].Width)/2;
				// Image 2 for "False", image 3 for "True", image 6 for the WAV size header text
				// that marks a length mismatch; other text draws nothing.
				if(e.SubItem.Text == false.ToString())
				{
			        e.Graphics.DrawImage( m_cMdiParent.imageList1.Images[2],nXpos,e.Bounds.Y,m_cMdiParent.imageList1.Images[2].Width,m_cMdiParent.imageList1.Images[2].Height);
				}
				else if(e.SubItem.Text == true.ToString())
				{
					e.Graphics.DrawImage( m_cMdiParent.imageList1.Images[3],nXpos,e.Bounds.Y,m_cMdiParent.imageList1.Images[3].Width,m_cMdiParent.imageList1.Images[3].Height);
				}
				else if (e.SubItem.Text == Resourcen.strHeaderWavSize)
				{
                    e.Graphics.DrawImage(m_cMdiParent.imageList1.Images[6], nXpos, e.Bounds.Y, m_cMdiParent.imageList1.Images[6].Width, m_cMdiParent.imageList1.Images[3].Height);
                }
			}
		}

		/// <summary>
		/// Divides by 1024 while the value is above 1024 and picks the unit from the number of
		/// divisions. Bytes use grouped whole numbers, larger units two decimals. Example:
		/// 40,000,000 becomes 38.15 MB; exactly 1,024 stays "1,024  B" because the test is strictly
		/// greater.
		/// </summary>
		private string FormatSize(long nSize)
		{
			double fsize = nSize;
			int i = 0;
			string strFormatEx = "#,##0";
			string strUnit = "";
		    while(fsize > 1024) 
			{
				fsize /= 1024;
				i++;
			}

			switch(i)
			{
				case 0: strUnit = "  B"; break;
				case 1: strUnit = " KB"; strFormatEx = "F2"; break;
				case 2: strUnit = " MB"; strFormatEx = "F2"; break;
				case 3: strUnit = " GB"; strFormatEx = "F2"; break;
				case 4: strUnit = " TB"; strFormatEx = "F2"; break;
				case 5: strUnit = " PB"; strFormatEx = "F2"; break;
				case 6: strUnit = " EB"; strFormatEx = "F2"; break;
				case 7: strUnit = " ZB"; strFormatEx = "F2"; break;
				case 8: strUnit = " YB"; strFormatEx = "F2"; break;
			}

			return fsize.ToString(strFormatEx) + strUnit;
		}

		/// <summary>
		/// All children share the parent's registry key.
		/// </summary>
		internal string getRegistryKey
		{
			get { return ((MdiParent)this.MdiParent).getRegistryKey; }
		}

		/// <summary>
		/// Reads the stored splitter distance from the current user's key, falling back to half the
		/// client width when the key or the value is missing. The cast expects the DWord that
		/// SaveSplitter3SizeToRegistry writes.
		/// </summary>
		private int ReadSplitter3SizeFromRegistry()
		{
            int nSplitter = ClientSize.Width / 2;
			RegistryKey rk = Registry.CurrentUser.OpenSubKey(getRegistryKey);
			if(rk != null)
			{
				nSplitter = (int)rk.GetValue(m_cstrWindowSplit, nSplitter);
				rk.Close();
			}
			return nSplitter;
		}

		private void SaveSplitter3SizeToRegistry(int nSplitter)
		{
			// CreateSubKey opens the key or creates it if missing.
			RegistryKey rk = Registry.CurrentUser.CreateSubKey(getRegistryKey);
			rk.SetValue(m_cstrWindowSplit, nSplitter, RegistryValueKind.DWord);
			rk.Close();
		}

		/// <summary>
		/// The path being shown; its first character is used as the drive letter and it is matched
		/// against the CD device's Drives list.
		/// </summary>
		internal string MdiFilename { set { m_strFilename = value; } get { return m_strFilename; } }
		/// <summary>
		/// These pass through to objects owned by the parent, so every child shares one MP3
		/// setting, one media player and one CD device; they work only while the form's MdiParent
		/// is of type MdiParent.
		/// </summary>
		internal Mp3WriterConfig Mp3Config { get { return ((MdiParent)this.MdiParent).m_Mp3Config; } }
		internal MediaPlayer m_MediaPlayer { get { return ((MdiParent)this.MdiParent).m_MediaPlayer; } }
		internal CDDevice m_cdDevice { get { return ((MdiParent)this.MdiParent).m_cdDevice; } }
	}
}
