/*
 * Lists the wav and mp3 files of one folder in an MDI child window and lets the user play, encode,
 * recycle or inspect them. dateiOeffnen calls findFiles to build the sorted m_fiDIRsongs array,
 * then adds one list row per entry, so each row's number is its array position plus one; the
 * handlers use that number or column 3 to get back to the file. Playing and encoding run as loops
 * over the selected rows: each pass takes the first selected row and deselects it when done.
 * MdiChild2_UpdateVisualControls recomputes every menu and toolbar state from the selection and
 * the Checked flags after each change. The media player, mp3 settings and image list belong to the
 * parent window, and status, progress and cursor changes go out through three events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Yeti.Lame;

namespace WinCddbM
{
    public partial class MdiChild2 : Form
    {
        #region Members

        /// <summary>
        /// Set by lvDISongs_KeyPress and polled by the encoding loop in
        /// menuBearbeitenMp3Erstellen_Proc after each chunk. The batch handler clears it at its
        /// start and end, so a stray Escape cannot cancel the next batch.
        /// </summary>
        private bool m_bEscape = false;
        /// <summary>
        /// Copy of the parent's counter taken when the folder loads successfully; it appears in the
        /// caption and in Tag.
        /// </summary>
        private Int32 m_nDocumentCounter = 0;
        /// <summary>
        /// Flipped by every call to menuPause_Click, whether or not anything is playing. Stop and
        /// Next call menuPause_Click once more while it is true, so the flag and the Pause captions
        /// return to their unpaused state.
        /// </summary>
        private Boolean m_bPaused = false;
        /// <summary>
        /// Set in FormClosing. The play loops check it after the parent's wait call returns, and
        /// break out instead of tidying up and starting the next selected file.
        /// </summary>
        private Boolean m_bClosing = false;
        /// <summary>
        /// Static, so it is evaluated once per process; CreateCDSongsListViewGroups adds the list
        /// group only when it is true.
        /// </summary>
        private static bool m_bIsRunningXPOrLater = OSFeature.Feature.IsPresent(OSFeature.Themes);
        /// <summary>
        /// Only records whether lame_enc.dll is present in the startup folder;
        /// MdiChild2_UpdateVisualControls will not enable mp3 creation without it.
        /// </summary>
        private bool m_bLameEncDll = false;
        /// <summary>
        /// Sorted by findFiles; a row whose column 0 reads n maps to element n - 1.
        /// </summary>
        private FileInfo[] m_fiDIRsongs;  // array of found files within data directory
        /// <summary>
        /// Array.Find takes a one-argument predicate, so the name to search for is passed to
        /// findFilesMatch through this field; each caller sets it right before calling Find.
        /// </summary>
        private FileInfo m_fiFile;
        private Brush brushHighlight; // This brush is used instead of SystemBrushes.Highlight since it doesn't become too light when selected and not in edit mode.
        private Brush brushControl; // This brush is used instead of SystemBrushes.Control since it is lighter and there is bold border too.
        /// <summary>
        /// Typed reference to the parent. It is set before MdiChild2_Initialize runs, because that
        /// method and the pause and draw code read the parent's imageList1 through it.
        /// </summary>
        private MdiParent m_cMdiParent;
        /// <summary>
        /// Every row is created in this group. It is added to the list only on themed systems, but
        /// rows are assigned to it either way.
        /// </summary>
        private ListViewGroup m_CDgroup = new ListViewGroup(Resourcen.strContentsOfDIR, HorizontalAlignment.Center);
        /// <summary>
        /// Separate from the per-item ToolTipText set on hover; lvDISongs_MouseMove shows it over
        /// columns 1, 2, 4 and 5 and deactivates it elsewhere.
        /// </summary>
        ToolTip lvSubItemToolTip = new ToolTip();

        #endregion

        #region Construction and Initialization

        /// <summary>
        /// The three delegates passed in are subscribed to this form's events, so callers of the
        /// Fire methods reach the parent's message, progress and cursor handlers.
        /// </summary>
        public MdiChild2(MdiParent mdiParent, MessageHandler OnMessage, ProgressBar OnProgress, WaitCursor OnCursor)
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            this.InitializeComponent();
            // Must come before MdiChild2_Initialize, which reads the parent's image list through
            // m_cMdiParent.
            this.m_cMdiParent = mdiParent;
            this.MdiParent = mdiParent;

            // Each handler is wrapped in a new delegate of the nested type and added to the event;
            // raising the event calls through to the handler that was passed in.
            this.OnMessage += new WinCddbM.MdiChild2.MessageHandler(OnMessage);
            this.OnProgress += new WinCddbM.MdiChild2.ProgressBar(OnProgress);
            this.OnCursor += new WinCddbM.MdiChild2.WaitCursor(OnCursor);

            if (!this.DesignMode)
            {
                // Builds the list groups and columns and sets the initial enablement. It runs only
                // when the form is not in design mode.
                MdiChild2_Initialize();
            }

            // With OwnerDraw on, every cell passes through lvDISongs_DrawSubItem. That method
            // draws columns 1 and 2 as images and hands every other column back to default
            // drawing.
            this.lvDISongs.OwnerDraw = true;
            this.lvDISongs.DrawSubItem += new DrawListViewSubItemEventHandler(lvDISongs_DrawSubItem);
            this.lvDISongs.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(lvDISongs_DrawColumnHeader);
            this.brushHighlight = SystemBrushes.Highlight;
            this.brushControl = SystemBrushes.Control;
        }

        /// <summary>
        /// The groups and columns are created here, while the list is still empty. The six columns
        /// are added in the same order that dateiOeffnen adds sub-items.
        /// </summary>
        private void MdiChild2_Initialize()
        {
            CreateCDSongsListViewGroups();
            SetCDSongsColumns();

            // imageList1 belongs to the parent, so replacing slots 0 and 1 with images for the two
            // extensions changes them for everything else that reads that list.
            m_cMdiParent.imageList1.Images[0] = cCommon.ImageFromPath("*.wav");
            m_cMdiParent.imageList1.Images[1] = cCommon.ImageFromPath("*.mp3");

            this.menuBearbeitenMp3Erstellen.Image = m_cMdiParent.imageList1.Images[1];
            this.btnBearbeitenMp3Erstellen.Image = m_cMdiParent.imageList1.Images[1];

            // The first two context menu entries act on wav and mp3 files respectively, so they
            // reuse those two images.
            contextMenuStrip2.Items[0].Image = m_cMdiParent.imageList1.Images[0];
            contextMenuStrip2.Items[1].Image = m_cMdiParent.imageList1.Images[1];

            // Only the file's existence is checked; whether it can be loaded is not tested here.
            string strFilename = Application.StartupPath + "\\" + "lame_enc.dll";
            FileInfo fi = new FileInfo(strFilename);
            m_bLameEncDll = fi.Exists;

            // Nothing is selected yet, so this leaves every action disabled until the user selects
            // rows.
            MdiChild2_UpdateVisualControls();
        }

        /// <summary>
        /// Any running playback is ended first. Setting m_bClosing then makes a play loop that is
        /// still waiting break out, and the empty message clears the parent's status text.
        /// </summary>
        private void MdiChild2_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.btnBearbeitenWavAbspielen.Checked)
            {
                this.menuBearbeitenWavAbspielenBeenden();
            }
            if (this.btnBearbeitenMp3Abspielen.Checked)
            {
                this.menuBearbeitenMp3AbspielenBeenden();
            }

            m_bClosing = true;
            this.FireMessage(this, "", false);
        }

        /// <summary>
        /// Every action starts disabled and is then enabled only when the current selection and the
        /// playing state allow it. Example: three rows are selected, the first has a wav, and the
        /// second has none. Wav playback is enabled because only the first row decides that, but
        /// the creation loop reaches the second row, disables mp3 creation and stops.
        /// </summary>
        private void MdiChild2_UpdateVisualControls()
        {
            this.menuBearbeitenWavAbspielen.Enabled = false;
            this.btnBearbeitenWavAbspielen.Enabled = false;
            this.menuBearbeitenMp3Erstellen.Enabled = false;
            this.btnBearbeitenMp3Erstellen.Enabled = false;
            this.menuBearbeitenMp3Abspielen.Enabled = false;
            this.btnBearbeitenMp3Abspielen.Enabled = false;

            ListView.SelectedListViewItemCollection selectedItems = lvDISongs.SelectedItems;
            // With no rows selected both blocks below are skipped, so the six play and create
            // actions stay disabled.
            Boolean bRows = (selectedItems.Count > 0);

            Boolean bCD = this.m_cdDevice.CDAvailable;

            if (bRows)
            {
                ListViewItem item = selectedItems[0];
                ListViewItem.ListViewSubItemCollection subItems = item.SubItems;
                ListViewItem.ListViewSubItem subItemWavExist = subItems[1];
                // The existence flags are the strings True and False written by dateiOeffnen. Only
                // the first selected row decides whether playback can be enabled.
                if (subItemWavExist.Text == true.ToString())
                {
                    // Wav and mp3 playback exclude each other: each is enabled only while the
                    // other is not checked.
                    this.menuBearbeitenWavAbspielen.Enabled = (this.menuBearbeitenMp3Abspielen.Checked == false);
                    this.btnBearbeitenWavAbspielen.Enabled = (this.btnBearbeitenMp3Abspielen.Checked == false);
                }
                ListViewItem.ListViewSubItem subItemMp3Exist = subItems[2];
                if (subItemMp3Exist.Text == true.ToString())
                {
                    this.menuBearbeitenMp3Abspielen.Enabled = (this.menuBearbeitenWavAbspielen.Checked == false);
                    this.btnBearbeitenMp3Abspielen.Enabled = (this.btnBearbeitenWavAbspielen.Checked == false);
                }
            }
            if (bRows)
            {
                // Mp3 creation needs a wav for every selected row, plus the encoder dll, and no
                // playback of either kind.
                for (int k = 0; k < selectedItems.Count; k++)
                {
                    ListViewItem item = selectedItems[k];
                    ListViewItem.ListViewSubItemCollection subItems = item.SubItems;
                    ListViewItem.ListViewSubItem subItemWavExist = subItems[1];
                    if (subItemWavExist.Text == true.ToString())
                    {
                        this.menuBearbeitenMp3Erstellen.Enabled = (this.m_bLameEncDll && (this.menuBearbeitenWavAbspielen.Checked == false && this.menuBearbeitenMp3Abspielen.Checked == false));
                        this.btnBearbeitenMp3Erstellen.Enabled = (this.m_bLameEncDll && (this.menuBearbeitenWavAbspielen.Checked == false && this.menuBearbeitenMp3Abspielen.Checked == false));
                    }
                    else
                    {
                        this.menuBearbeitenMp3Erstellen.Enabled = false;
                        this.btnBearbeitenMp3Erstellen.Enabled = false;
                        break;
                    }
                }
            }

            // A checked play item is the only record of a running playback; both players set and
            // clear it.
            Boolean bPlaying = this.menuBearbeitenWavAbspielen.Checked | this.menuBearbeitenMp3Abspielen.Checked;
            // The play loops always work on the first selected row and deselect it when it is
            // done. With only one row selected the current row is the last, so Next has nothing to
            // advance to.
            this.menuNext.Enabled = this.btnNext.Enabled = ((selectedItems.Count > 1) && bPlaying);

            if (bPlaying)
            {
                // Stop and Pause are offered only while something is playing.
                this.menuStop.Enabled = this.btnStop.Enabled = true;
                this.menuPause.Enabled = this.btnPause.Enabled = true;
            }
            else
            {
                this.menuStop.Enabled = this.btnStop.Enabled = false;
                this.menuPause.Enabled = this.btnPause.Enabled = false;
            }
        }

        #endregion

        #region EventHandlers of Menus

        /// <summary>
        /// If a folder window already holds the folder, that child is activated and false is
        /// returned without loading. Otherwise the folder is loaded.
        /// </summary>
        internal bool menuOeffnen_Click(String strFolder)
        {
            // The folder match is plain string equality on MdiFilename. The same folder written
            // with a different case or a trailing backslash opens a second window.
            Form[] childForms = MdiParent.MdiChildren;
            foreach (Form childForm in childForms)
            {
                if ((childForm.Name.Equals("MdiChild2") == true) && (strFolder == ((MdiChild2)childForm).MdiFilename))
                {
                    // The existing window is brought to the front and no second copy is loaded.
                    childForm.Activate();
                    return false;
                }
            }
            // Loads into this form; the result tells the caller whether the folder existed.
            return this.dateiOeffnen(strFolder);
        }

        /// <summary>
        /// Playback is ended before Close. FormClosing repeats the same checks, but by then both
        /// items are unchecked.
        /// </summary>
        private void menuSchliessen_Click(object sender, EventArgs e)
        {
            if (this.btnBearbeitenWavAbspielen.Checked)
            {
                this.menuBearbeitenWavAbspielenBeenden();
            }
            if (this.btnBearbeitenMp3Abspielen.Checked)
            {
                this.menuBearbeitenMp3AbspielenBeenden();
            }
            this.Close();
        }

        /// <summary>
        /// Stores the folder path first, since the helpers below and all later handlers build file
        /// paths from MdiFilename. Rows are appended to the list without clearing it. A folder that
        /// does not exist only produces an error message, and the form is never shown.
        /// </summary>
        internal bool dateiOeffnen(String strFolder)
        {
            this.MdiFilename = strFolder;
            DirectoryInfo di = new DirectoryInfo(this.MdiFilename);
            Options.Options.writeTrace(4, "MdiFilename = " + MdiFilename + " di.Exists = " + di.Exists.ToString());

            if (di.Exists == true)
            {
                // The returned count equals the length of m_fiDIRsongs, so the loop index is also
                // the array index for the row.
                int tracks = findFiles(di);
                for (int i = 0; i < tracks; i++)
                {
                    // wav-datei
                    int index = i + 1;
                    // Row text is the 1-based index into m_fiDIRsongs. Sub-items must be added in
                    // this order: 1 wav exists, 2 mp3 exists, 3 base name, 4 wav size, 5 mp3 size.
                    // Other handlers read them by these indices. The existence flags are stored as
                    // bool.ToString(), i.e. "True" or "False", and are compared the same way
                    // everywhere.
                    ListViewItem item = new ListViewItem(index.ToString(), m_CDgroup);
                    item.ImageIndex = 0;
                    // The base name is taken from the array entry, whether that is a wav or an
                    // mp3. The paths of both files are then rebuilt from the folder, so a row
                    // finds its partner file of the other type.
                    String strName = System.IO.Path.GetFileNameWithoutExtension(m_fiDIRsongs[i].Name);
                    // di converts to the folder path as it was passed in, so the file paths keep
                    // that same form.
                    FileInfo fiWav = new FileInfo(di + "\\" + strName + ".wav");
                    FileInfo fiMp3 = new FileInfo(di + "\\" + strName + ".mp3");

                    Options.Options.writeTrace(4, "fiWav = " + fiWav.ToString() + " " + fiWav.Exists.ToString() + " fiMp3 = " + fiMp3.ToString() + " " + fiMp3.Exists.ToString());
                    // Column 1 holds the text True or False for the wav, and column 2 holds the
                    // same for the mp3.
                    if (fiWav.Exists == false)
                    {
                        item.SubItems.Add(false.ToString());
                    }
                    else
                    {
                        item.SubItems.Add(true.ToString());
                    }
                    if (fiMp3.Exists == false)
                    {
                        item.SubItems.Add(false.ToString());
                    }
                    else
                    {
                        item.SubItems.Add(true.ToString());
                    }
                    // Column 3 is the base name. The wav player, double click and context menu
                    // rebuild file paths from this text.
                    item.SubItems.Add(strName);
                    // The size columns stay empty for a missing file, so the hover tooltip shows
                    // an empty value there.
                    if (fiWav.Exists == true)
                    {
                        item.SubItems.Add(FormatSize(fiWav.Length));
                    }
                    else
                    {
                        item.SubItems.Add("");
                    }
                    if (fiMp3.Exists == true)
                    {
                        item.SubItems.Add(FormatSize(fiMp3.Length));
                    }
                    else
                    {
                        item.SubItems.Add("");
                    }

                    lvDISongs.Items.Add(item);

                    // Reports progress with the marquee flag set and 0 percent, once for each row
                    // added.
                    FireProgress(this, true, 0);
                }

                // Shows and titles the window only after all rows are in place.
                dateiOeffnenOkay(MdiFilename);

                return true;
            }
            else
            {
                this.dateiOeffnenNOkay(MdiFilename);
                return false;
            }
        }

        /// <summary>
        /// Fills m_fiDIRsongs with every wav file plus each mp3 whose base name has no wav, sorts
        /// it, and returns its length. A row's number in column 0 is its position in this sorted
        /// array plus one. Later handlers map a row back with m_fiDIRsongs[row - 1], so the array
        /// and the list must always be rebuilt together.
        /// </summary>
        private Int32 findFiles(DirectoryInfo di)
        {
            // Only the folder itself is searched; subfolders are ignored.
            FileInfo[] fiWavFiles = di.GetFiles("*.wav", SearchOption.TopDirectoryOnly);
            FileInfo[] fiMp3Files = di.GetFiles("*.mp3", SearchOption.TopDirectoryOnly);
            // These count the files whose base name also exists with the other extension. Example:
            // wav a, b and mp3 b, c give 1 each.
            Int32 nRedundant_wav = 0;
            Int32 nRedundant_mp3 = 0;

            for (int x = 0; x < fiWavFiles.Length; x++)
            {
                this.m_fiFile = fiWavFiles[x];
                // Counts this wav when some mp3 has the same base name.
                FileInfo fi = Array.Find(fiMp3Files, findFilesMatch);
                if (fi != null)
                {
                    nRedundant_wav++;
                }
            }

            for (int x = 0; x < fiMp3Files.Length; x++)
            {
                this.m_fiFile = fiMp3Files[x];
                FileInfo fi = Array.Find(fiWavFiles, findFilesMatch);
                if (fi != null)
                {
                    nRedundant_mp3++;
                }
            }

            // Example: 2 wav + 2 mp3 - max(1, 1) = 3 slots, holding a.wav, b.wav and then c.mp3.
            Int32 nTotal = fiWavFiles.Length + fiMp3Files.Length - Math.Max(nRedundant_wav, nRedundant_mp3);
            // The wav files fill the front of the array; the remaining slots stay null until the
            // loop below fills them.
            m_fiDIRsongs = new FileInfo[nTotal];

            // Copy wav-files
            Array.Copy(fiWavFiles, m_fiDIRsongs, fiWavFiles.Length);

            // Copy uniqe mp3-files
            Int32 nIndex = fiWavFiles.Length;
            // Example, continued: b.mp3 matches b.wav at index 1 before the search reaches the
            // null slot, so it is skipped. c.mp3 reaches the null at index 2, Find returns null,
            // and it is stored there.
            for (int x = 0; x < fiMp3Files.Length; x++)
            {
                this.m_fiFile = fiMp3Files[x];
                FileInfo fi = Array.Find(m_fiDIRsongs, findFilesMatch);
                if (fi == null)
                {
                    m_fiDIRsongs[nIndex] = m_fiFile;
                    nIndex++;
                }
            }

            // After copying wav-files and add uniqe mp3-files, it is time for sorting ;-)
            IComparer myComparer = new myComparerClass();
            // Orders the entries by the text FileInfo.ToString returns, using culture-sensitive
            // string comparison. Example: a.wav, b.wav, c.mp3 become rows 1, 2 and 3.
            Array.Sort(m_fiDIRsongs, myComparer);

            return nTotal;
        }

        /// <summary>
        /// Predicate for Array.Find that compares base names (extension stripped, case-sensitive)
        /// with m_fiFile. The caller must set m_fiFile before each Find. A null element counts as
        /// a match on purpose. In the third pass of findFiles the tail of m_fiDIRsongs is still
        /// empty, so the search stops at the first empty slot and Find returns that null. The
        /// caller reads the null as "no wav of this name".
        /// </summary>
        private bool findFilesMatch(FileInfo fi)
        {
            // Stops the search at the first empty slot of the array.
            if (fi == null)
            {
                return true;
            }
            // String.Equals compares ordinally, so A.wav and a.mp3 do not pair up.
            String strName = System.IO.Path.GetFileNameWithoutExtension(m_fiFile.Name);
            if (strName.Equals(System.IO.Path.GetFileNameWithoutExtension(fi.Name)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The parent's counter is incremented, so windows are numbered in the order their folders
        /// load successfully. Example caption: C:\Music  (3).
        /// </summary>
        private void dateiOeffnenOkay(String strFilename)
        {
            MdiParent mdiParent = (MdiParent)this.MdiParent;
            mdiParent.m_nDocumentCounter++;
            this.m_nDocumentCounter = mdiParent.m_nDocumentCounter;
            // GetFullPath turns a relative folder into an absolute one for the caption.
            this.Text = System.IO.Path.GetFullPath(strFilename) + "  (" + this.m_nDocumentCounter.ToString() + ")";
            // Show comes before setting the window state, so the child is shown first and then
            // maximized.
            this.Show();
            this.Tag = this.m_nDocumentCounter;
            this.WindowState = FormWindowState.Maximized;
            // The extra true lands in the bNonRemovable array of the message handler.
            this.FireMessage(this, strFilename + Resourcen.strDirectoryLoaded, false, true);
            // Marquee off at 0 percent resets the parent's progress display after the per-row
            // marquee calls.
            this.FireProgress(this, false, 0);
        }

        private void dateiOeffnenNOkay(String strFilename)
        {
            // The message marks an error, and the window is not shown.
            this.FireMessage(this, Resourcen.strCDno + strFilename, true, true);
            this.FireProgress(this, false, 0);
        }

        /// <summary>
        /// Column positions 0 to 5 are the sub-item indices the other handlers use. A width of -1
        /// sizes a column to its longest item and -2 to its header text.
        /// </summary>
        private void SetCDSongsColumns()
        {
            // Add small imagelist to listview
            lvDISongs.SmallImageList = imlCDSongs;
            // Add columns
            lvDISongs.Columns.Add("", -1, HorizontalAlignment.Right);
            lvDISongs.Columns.Add(Resourcen.strHeaderWavFile, -2, HorizontalAlignment.Left);
            lvDISongs.Columns.Add(Resourcen.strHeaderMp3File, -2, HorizontalAlignment.Left);
            lvDISongs.Columns.Add(Resourcen.strHeaderSong, -2, HorizontalAlignment.Left);
            lvDISongs.Columns.Add(Resourcen.strHeaderWavSize, -2, HorizontalAlignment.Right);
            lvDISongs.Columns.Add(Resourcen.strHeaderMp3Size, -2, HorizontalAlignment.Right);
        }

        /// <summary>
        /// Groups require the themes feature; on other systems the rows show without a group
        /// header.
        /// </summary>
        private void CreateCDSongsListViewGroups()
        {
            // if we are running XP or later, create listview groups
            if (m_bIsRunningXPOrLater == true)
            {
                // Clearing first leaves m_CDgroup as the only group.
                lvDISongs.Groups.Clear();
                lvDISongs.Groups.Add(this.m_CDgroup);
            }
        }

        #endregion

        #region EventHandlers of CD-Player

        private void lvDISongs_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Each selection change, including the deselections made inside the play and encode
            // loops, recomputes which actions are available.
            this.MdiChild2_UpdateVisualControls();
        }

        /// <summary>
        /// A click while wav playback is checked acts as Stop. Otherwise each pass plays the first
        /// selected row, waits in the parent, ends playback and deselects the row. Example: with
        /// rows 2, 5 and 7 selected, rows are played in that order. Stop deselects every row, so
        /// the remaining passes find nothing and do nothing.
        /// </summary>
        private void menuBearbeitenWavAbspielen_Click(object sender, EventArgs e)
        {
            if (this.btnBearbeitenWavAbspielen.Checked)
            {
                this.menuBearbeitenWavAbspielenBeenden();
                return;
            }
            int nSelectedItems = lvDISongs.SelectedItems.Count;
            if (nSelectedItems > 0)
            {
                this.FireWaitCursor(true);
                for (int i = 0; i < nSelectedItems; i++)
                {
                    // The selection is read again on every pass because the previous pass
                    // deselected a row, and Stop may have cleared the whole selection.
                    ListView.SelectedListViewItemCollection selectedItems = lvDISongs.SelectedItems;
                    if (lvDISongs.SelectedItems.Count > 0)
                    {
                        ListViewItem item = selectedItems[0];
                        ListViewItem.ListViewSubItemCollection subItems = item.SubItems;
                        ListViewItem.ListViewSubItem subItemWavExist = subItems[1];
                        ListViewItem.ListViewSubItem subItemTitle = subItems[3];
                        Int32 nTrack = System.Convert.ToInt32(item.Text);
                        // The wav path is built from column 3, the base name, and not from
                        // m_fiDIRsongs.
                        string strFile = subItemTitle.Text;
                        this.m_MediaPlayer.Open(MdiFilename + "\\" + strFile + ".wav");
                        this.m_MediaPlayer.Play();

                        this.menuBearbeitenWavAbspielen.Text = Resourcen.strWavAbspielenBeenden;
                        this.btnBearbeitenWavAbspielen.Text = Resourcen.strWavAbspielenBeenden;
                        // Setting Checked before the update keeps mp3 playback and creation
                        // disabled and enables Stop and Pause while the file plays.
                        this.menuBearbeitenWavAbspielen.Checked = true;
                        this.btnBearbeitenWavAbspielen.Checked = true;
                        this.MdiChild2_UpdateVisualControls();

                        ((MdiParent)this.MdiParent).mnuSoundOptions_Click(this, null);

                        ((MdiParent)this.MdiParent).mnuSoundOptions_WaitForCompletion(this, null);

                        // The form is closing, so the loop leaves without ending playback here
                        // again or touching more rows.
                        if (this.m_bClosing == true)
                        {
                            break;
                        }

                        // Ends this file before the next pass, which resets the captions and
                        // Checked state that the next pass sets again.
                        this.menuBearbeitenWavAbspielenBeenden();
                    }
                    // Deselecting the finished row moves the next selected row to index 0.
                    if (lvDISongs.SelectedItems.Count > 0)
                    {
                        lvDISongs.SelectedItems[0].Selected = false;
                    }
                }
                this.FireWaitCursor(false);
            }
        }

        /// <summary>
        /// The shared end step for wav playback: it stops and closes the player, tells the parent
        /// to stop, and restores the caption and unchecked state on both the menu item and the
        /// button.
        /// </summary>
        private void menuBearbeitenWavAbspielenBeenden()
        {
            this.m_MediaPlayer.Stop();
            this.m_MediaPlayer.Close();

            ((MdiParent)this.MdiParent).mnuSoundOptions_Stop(this, null);

            this.menuBearbeitenWavAbspielen.Text = Resourcen.strWavAbspielen;
            this.btnBearbeitenWavAbspielen.Text = Resourcen.strWavAbspielen;
            this.menuBearbeitenWavAbspielen.Checked = false;
            this.btnBearbeitenWavAbspielen.Checked = false;
            this.MdiChild2_UpdateVisualControls();
        }

        #endregion

        #region EventHandlers of Audiorecorder

        /// <summary>
        /// Encodes each selected row's wav to an mp3 of the same base name in the folder, one row
        /// per pass. Each pass takes the first selected row, and the finally block deselects it.
        /// After a failure the loop continues with the next row, except when Escape was pressed,
        /// which ends the whole batch.
        /// </summary>
        private void menuBearbeitenMp3Erstellen_Click(object sender, EventArgs e)
        {

            this.m_bEscape = false;
            int nSelectedItems = lvDISongs.SelectedItems.Count;
            if (nSelectedItems < 1)
            {
                return;
            }
            this.FireWaitCursor(true);
            this.menuBearbeitenMp3Erstellen.Checked = true;
            this.btnBearbeitenMp3Erstellen.Checked = true;
            this.MdiChild2_UpdateVisualControls();
            // The same collection object is read on every pass; deselecting in finally moves the
            // next row to index 0.
            ListView.SelectedListViewItemCollection selectedItems = lvDISongs.SelectedItems;
            for (int i = 0; i < nSelectedItems; i++)
            {
                //get on item
                ListViewItem item = selectedItems[0];
                ListViewItem.ListViewSubItemCollection subItems = item.SubItems;
                ListViewItem.ListViewSubItem subItemMp3Exist = subItems[2];
                ListViewItem.ListViewSubItem subItemMp3Size = subItems[5];
                Int32 nTrack = Convert.ToInt32(item.Text);
                // Row text maps back to m_fiDIRsongs, 1-based.
                String strName = System.IO.Path.GetFileNameWithoutExtension(m_fiDIRsongs[nTrack - 1].Name);
                // Create subdirectory if needed

                string strPath = MdiFilename;
                // For each backslash-separated part except the last, the folder is created under
                // MdiFilename if it is missing, and the path goes one level deeper each time.
                if (strName.Contains("\\") == true)
                {
                    string[] strDirs = strName.Split('\\');
                    for (int x = 0; x < strDirs.Length - 1; x++)
                    {
                        // Since the CDs songtitle is the name of the subdirectory, to prevent corrupted directory names create the path as string
                        DirectoryInfo di = new DirectoryInfo(strPath + "\\" + strDirs[x]);
                        if (di.Exists == false)
                        {
                            di.Create();
                        }
                        strPath = strPath + "\\" + strDirs[x];
                    }
                }

                // The source and target differ only in extension, so an existing mp3 of that name
                // is overwritten.
                string strWavDatei = MdiFilename + "\\" + strName + ".wav";
                string strMp3Datei = MdiFilename + "\\" + strName + ".mp3";

                string strMessage = Resourcen.strCreate + strName + ".mp3";
                this.FireMessage(this, strMessage, false, true);

                try
                {
                    // On failure the worker has already recycled the partial mp3, reported the
                    // error and rethrown, so the message below appears a second time.
                    menuBearbeitenMp3Erstellen_Proc(strWavDatei, strMp3Datei);
                }
                catch (Exception ex)
                {
                    this.FireMessage(this, ex.Message, true, true);
                    if (m_bEscape)
                    {
                        // Recycles the file again if it still exists after an Escape.
                        FileInfo fiMp3 = new FileInfo(strMp3Datei);
                        if (fiMp3.Exists)
                        {
                            cCommon.SendToRecycler(this.Handle, strMp3Datei, true, false);
                        }
                        // Moves the counter to the end so the for loop stops once finally has run.
                        i = nSelectedItems;
                    }
                }
                finally
                {
                    // Runs on success and failure alike: the row is deselected, and its mp3 flag
                    // and size are read again from disk, so the list matches what was actually
                    // written.
                    lvDISongs.SelectedItems[0].Selected = false;
                    FileInfo fiMp3 = new FileInfo(strMp3Datei);
                    if (fiMp3.Exists == true)
                    {
                        subItemMp3Exist.Text = true.ToString();
                    }
                    else
                    {
                        subItemMp3Exist.Text = false.ToString();
                    }
                    if (fiMp3.Exists == true)
                    {
                        subItemMp3Size.Text = FormatSize(fiMp3.Length);
                    }
                    else
                    {
                        subItemMp3Size.Text = "";
                    }
                    // Marquee off at 0 percent clears the progress display between files.
                    this.FireProgress(this, false, 0);
                }
            }
            // The batch is over, so the checked state is cleared, the enablement is recomputed and
            // the escape flag is reset.
            this.menuBearbeitenMp3Erstellen.Checked = false;
            this.btnBearbeitenMp3Erstellen.Checked = false;
            this.MdiChild2_UpdateVisualControls();
            this.FireWaitCursor(false);
            this.m_bEscape = false;
        }

        /// <summary>
        /// Reads the wav through WaveLib and feeds it in chunks to a Yeti Mp3Writer that uses the
        /// parent's Mp3Config. Any error, including an Escape, sends the partial mp3 to the
        /// recycler, reports it and is rethrown to the batch loop. The wav stream is closed in
        /// every case.
        /// </summary>
        private void menuBearbeitenMp3Erstellen_Proc(string strWavDatei, string strMp3Datei)
        {
            WaveLib.WaveStream wavStream = new WaveLib.WaveStream(strWavDatei);
            try
            {
                // FileMode.Create truncates an existing mp3. The using block disposes the writer
                // before the catch below runs.
                using (Yeti.MMedia.Mp3.Mp3Writer mp3Writer = new Yeti.MMedia.Mp3.Mp3Writer(new FileStream(strMp3Datei, FileMode.Create), Mp3Config))
                {
                    // The chunk size is whatever the writer reports as optimal.
                    byte[] buffer = new byte[mp3Writer.OptimalBufferSize];
                    int read = 0;
                    int nTotalRead = 0;
                    long nTotalLength = wavStream.Length;
                    while ((read = wavStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        // DoEvents lets the window handle input between chunks, including the key
                        // press that sets m_bEscape, and also any other clicks on the form.
                        Application.DoEvents();
                        mp3Writer.Write(buffer, 0, read);
                        nTotalRead = nTotalRead + read;
                        // The 100L makes the multiplication run in long. Example: 2,500,000 of
                        // 10,000,000 bytes read gives 25 percent.
                        int nPercentage = (int)((nTotalRead * 100L) / nTotalLength);
                        this.FireProgress(this, false, nPercentage);

                        // The flag is checked after each chunk, so an Escape takes effect at the
                        // next chunk boundary.
                        if (this.m_bEscape)
                        {
                            throw new System.ArgumentException("Escape Key pressed");
                        }
                    }
                    // Resets the progress display after a complete encode.
                    this.FireProgress(this, false, 0);
                }
            }
            catch (Exception ex)
            {
                // Fehlerhafte mp3-Datei löschen
                cCommon.SendToRecycler(this.Handle, strMp3Datei, true, false);
                this.FireMessage(this, ex.Message, true, true);
                throw;
            }
            finally
            {
                // Runs after the catch, so the wav stream is closed even when the error is
                // rethrown.
                wavStream.Close();
            }
        }

        /// <summary>
        /// Same pattern as the wav player. The file name comes from m_fiDIRsongs through the row
        /// number, not from column 3.
        /// </summary>
        private void menuBearbeitenMp3Abspielen_Click(object sender, EventArgs e)
        {
            // A click while mp3 playback is checked ends it instead of starting a new one.
            if (this.btnBearbeitenMp3Abspielen.Checked == true)
            {
                this.menuBearbeitenMp3AbspielenBeenden();
                return;
            }
            int nSelectedItems = lvDISongs.SelectedItems.Count;
            if (nSelectedItems > 0)
            {
                this.FireWaitCursor(true);
                for (int i = 0; i < nSelectedItems; i++)
                {
                    ListView.SelectedListViewItemCollection selectedItems = lvDISongs.SelectedItems;
                    if (lvDISongs.SelectedItems.Count > 0)
                    {
                        ListViewItem item = selectedItems[0];
                        Int32 nTrack = Convert.ToInt32(item.Text);
                        // The row number indexes m_fiDIRsongs (1-based), and the mp3 path is
                        // rebuilt from that entry's base name.
                        string strName = System.IO.Path.GetFileNameWithoutExtension(m_fiDIRsongs[nTrack - 1].Name);
                        this.m_MediaPlayer.Open(MdiFilename + "\\" + strName + ".mp3");
                        this.m_MediaPlayer.Play();

                        this.menuBearbeitenMp3Abspielen.Text = Resourcen.strMp3AbspielenBeenden;
                        this.btnBearbeitenMp3Abspielen.Text = Resourcen.strMp3AbspielenBeenden;
                        this.menuBearbeitenMp3Abspielen.Checked = true;
                        this.btnBearbeitenMp3Abspielen.Checked = true;
                        this.MdiChild2_UpdateVisualControls();

                        ((MdiParent)this.MdiParent).mnuSoundOptions_Click(this, null);

                        ((MdiParent)this.MdiParent).mnuSoundOptions_WaitForCompletion(this, null);

                        // Leaves the loop during close without ending playback again.
                        if (this.m_bClosing == true)
                        {
                            break;
                        }

                        this.menuBearbeitenMp3AbspielenBeenden();
                    }
                    // The next selected row becomes index 0 for the following pass.
                    if (lvDISongs.SelectedItems.Count > 0)
                    {
                        lvDISongs.SelectedItems[0].Selected = false;
                    }
                }
                this.FireWaitCursor(false);
            }
        }

        /// <summary>
        /// The shared end step for mp3 playback, the counterpart of
        /// menuBearbeitenWavAbspielenBeenden, restoring the mp3 captions and unchecked state.
        /// </summary>
        private void menuBearbeitenMp3AbspielenBeenden()
        {
            this.m_MediaPlayer.Stop();
            this.m_MediaPlayer.Close();

            ((MdiParent)this.MdiParent).mnuSoundOptions_Stop(this, null);

            this.menuBearbeitenMp3Abspielen.Text = Resourcen.strMp3Abspielen;
            this.btnBearbeitenMp3Abspielen.Text = Resourcen.strMp3Abspielen;
            this.menuBearbeitenMp3Abspielen.Checked = false;
            this.btnBearbeitenMp3Abspielen.Checked = false;
            this.MdiChild2_UpdateVisualControls();
        }

        /// <summary>
        /// Starts WinPlayerM.EXE once for each selected row. Its arguments carry a /f with the
        /// quoted path of each file that exists for the row, wav first. A failed start reports the
        /// arguments and the program text returned by StartProcess.
        /// </summary>
        private void lvDISongs_DoubleClick(object sender, EventArgs e)
        {

            String strProgram = "";
            String strParameters = "";
            ListView.SelectedListViewItemCollection selectedItems = lvDISongs.SelectedItems;
            for (int i = 0; i < selectedItems.Count; i++)
            {
                ListViewItem item = selectedItems[i];
                ListViewItem.ListViewSubItemCollection subItems = item.SubItems;
                ListViewItem.ListViewSubItem subItemWavExist = subItems[1];
                ListViewItem.ListViewSubItem subItemMp3Exist = subItems[2];
                ListViewItem.ListViewSubItem subItemTitle = subItems[3];
                string strFile = subItemTitle.Text;
                if (subItemWavExist.Text == true.ToString())
                {
                    // Example argument: /f "C:\Music\Song.wav" /f "C:\Music\Song.mp3" when both
                    // files exist.
                    strParameters = strParameters + " /f \"" + MdiFilename + "\\" + strFile + ".wav\"";
                }
                if (subItemMp3Exist.Text == true.ToString())
                {
                    strParameters = strParameters + " /f \"" + MdiFilename + "\\" + strFile + ".mp3\"";
                }
                if (cCommon.StartProcess("WinPlayerM.EXE", strParameters, null, false, out strProgram) == false)
                {
                    this.FireMessage(this, strParameters + "\r\n" + strProgram, true, true);
                }
                // Cleared so the next row's process gets only its own files.
                strParameters = "";
            }
        }

        /// <summary>
        /// Opens the ID3 dialog for the given mp3 path without blocking; called from the context
        /// menu's third entry.
        /// </summary>
        private void menuBearbeitenMp3ID3Anzeigen_Click(int nTrack, string strFilename)
        {
            cId3v1Info id3Dlg = new cId3v1Info(strFilename);
            id3Dlg.Show();
        }

        #endregion

        #region EventHandlers of lvCDSongs

        /// <summary>
        /// Builds the row tooltip from columns 3, 4 and 5 at hover time, so it reflects sizes
        /// updated by encoding or recycling.
        /// </summary>
        private void lvDISongs_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            ListViewItem item = e.Item;
            ListViewItem.ListViewSubItemCollection subItems = item.SubItems;
            ListViewItem.ListViewSubItem subItemTitle = subItems[3];
            ListViewItem.ListViewSubItem subItemWavSize = subItems[4];
            ListViewItem.ListViewSubItem subItemMp3Size = subItems[5];
            item.ToolTipText = Resourcen.strHeaderSong + ":\t\t" + subItemTitle.Text + "\r\n";
            item.ToolTipText = item.ToolTipText + Resourcen.strHeaderWavSize + ":\t" + subItemWavSize.Text + "\r\n";
            item.ToolTipText = item.ToolTipText + Resourcen.strHeaderMp3Size + ":\t" + subItemMp3Size.Text;
        }

        /// <summary>
        /// Finds the column under the pointer by adding column widths from the row's left edge, in
        /// the order the columns were added. Example: left edge 0 and widths 30, 60, 60 with X =
        /// 100 give 30 and 90, then 150 &gt; 100, so nIndex is 2. A point past the last column
        /// leaves nIndex equal to the column count, which hides the tooltip.
        /// </summary>
        private void lvDISongs_MouseMove(object sender, MouseEventArgs e)
        {
            ListViewItem itemAtMouse = this.lvDISongs.GetItemAt(e.X, e.Y);
            if (itemAtMouse != null)
            {
                int nXPos = itemAtMouse.Bounds.Left;
                int nIndex = 0;
                for (nIndex = 0; nIndex < lvDISongs.Columns.Count; nIndex++)
                {
                    nXPos = nXPos + lvDISongs.Columns[nIndex].Width;
                    if (nXPos > e.X)
                    {
                        nXPos = nXPos - lvDISongs.Columns[nIndex].Width;
                        break;
                    }
                }

                // Column 1 shows the wav file name for the row, rebuilt from m_fiDIRsongs through
                // the row number.
                if (nIndex == 1)
                {
                    // Ist die WAV-Datei vorhanden, wird der Dateinamen im ToolTip angezeigt
                    ListViewItem.ListViewSubItem subItem = itemAtMouse.GetSubItemAt(e.X, e.Y);
                    ListViewItem item = lvDISongs.Items[itemAtMouse.Index];
                    ListViewItem.ListViewSubItemCollection subItems = item.SubItems;
                    ListViewItem.ListViewSubItem subItemOrdNr = subItems[0];
                    Int32 nTrack = Convert.ToInt32(subItemOrdNr.Text);
                    String strFilename = System.IO.Path.GetFileNameWithoutExtension(this.m_fiDIRsongs[nTrack - 1].Name) + ".wav";
                    // The tooltip is placed at the sub-item's top-left corner, in the list's
                    // client coordinates.
                    this.lvSubItemToolTip.Show(strFilename, lvDISongs, subItem.Bounds.Location);
                    lvSubItemToolTip.Active = true;
                }
                else if (nIndex == 2)
                {
                    // Ist die MP3-Datei vorhanden, wird der Dateinamen im ToolTip angezeigt
                    ListViewItem.ListViewSubItem subItem = itemAtMouse.GetSubItemAt(e.X, e.Y);
                    ListViewItem item = lvDISongs.Items[itemAtMouse.Index];
                    ListViewItem.ListViewSubItemCollection subItems = item.SubItems;
                    ListViewItem.ListViewSubItem subItemOrdNr = subItems[0];
                    Int32 nTrack = Convert.ToInt32(subItemOrdNr.Text);
                    String strFilename = System.IO.Path.GetFileNameWithoutExtension(this.m_fiDIRsongs[nTrack - 1].Name) + ".mp3";
                    this.lvSubItemToolTip.Show(strFilename, lvDISongs, subItem.Bounds.Location);
                    lvSubItemToolTip.Active = true;
                }
                else if (nIndex >= 4 && nIndex <= 5)
                {
                    // Ist die WAV-Datei oder MP3-Datei vorhanden, wird die Speichergroesse im ToolTip angezeigt
                    ListViewItem.ListViewSubItem subItem = itemAtMouse.GetSubItemAt(e.X, e.Y);
                    // Get the column number by the X position.
                    ListViewItem item = lvDISongs.Items[itemAtMouse.Index];
                    ListViewItem.ListViewSubItemCollection subItems = item.SubItems;
                    ListViewItem.ListViewSubItem subItemOrdNr = subItems[0];
                    Int32 nTrack = Convert.ToInt32(subItemOrdNr.Text);
                    String strName = System.IO.Path.GetFileNameWithoutExtension(m_fiDIRsongs[nTrack - 1].Name);
                    DirectoryInfo di = new DirectoryInfo(MdiFilename);
                    FileInfo fiWavExist = new FileInfo(System.IO.Path.Combine(di.FullName, strName + ".wav"));
                    FileInfo fiMp3Exist = new FileInfo(System.IO.Path.Combine(di.FullName, strName + ".mp3"));
                    long lWavLength = 0;
                    long lMp3Length = 0;
                    if (fiWavExist.Exists == true)
                    {
                        lWavLength = fiWavExist.Length;
                    }
                    if (fiMp3Exist.Exists == true)
                    {
                        lMp3Length = fiMp3Exist.Length;
                    }
                    String strCaption = Resourcen.strHeaderWavSize + ":\t" + lWavLength.ToString("N0") + " Byte" + "\n" + Resourcen.strHeaderMp3Size + ":\t" + lMp3Length.ToString("N0") + " Byte";
                    this.lvSubItemToolTip.Show(strCaption, lvDISongs, subItem.Bounds.Location);
                    lvSubItemToolTip.Active = true;
                }
                else
                {
                    // Columns 0 and 3 have no sub-item tooltip.
                    lvSubItemToolTip.Active = false;
                }
            }
            else
            {
                lvSubItemToolTip.Active = false;
            }
        }

        /// <summary>
        /// Only a right-button release over a row, with at least one row selected, opens the
        /// context menu. The menu entries are enabled from the whole selection.
        /// </summary>
        private void lvDISongs_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            ListViewHitTestInfo htInfo = null;
            if (e != null)
            {
                htInfo = this.lvDISongs.HitTest(e.X, e.Y);
            }
            if (htInfo == null)
            {
                return;
            }
            ListViewItem itemAtMouse = null;
            if (e != null)
            {
                itemAtMouse = this.lvDISongs.GetItemAt(e.X, e.Y);
            }
            if (itemAtMouse == null)
            {
                return;
            }
            int nXPos = itemAtMouse.Bounds.Left;
            int nIndex = 0;
            for (nIndex = 0; nIndex < lvDISongs.Columns.Count; nIndex++)
            {
                nXPos = nXPos + lvDISongs.Columns[nIndex].Width;
                if (nXPos > e.X)
                {
                    nXPos = nXPos - lvDISongs.Columns[nIndex].Width;
                    break;
                }
            }

            int nSelectedItems = lvDISongs.SelectedItems.Count;
            if (nSelectedItems < 1)
            {
                return;
            }

            ListViewItem item = null;
            ListView.SelectedListViewItemCollection selectedItems = null;
            ListViewItem.ListViewSubItemCollection subItems = null;
            ListViewItem.ListViewSubItem subItemWavExist = null;
            ListViewItem.ListViewSubItem subItemMp3Exist = null;

            // Disable all menu-entries of the contextMenu
            contextMenuStrip2.Items[0].Enabled = false;
            contextMenuStrip2.Items[1].Enabled = false;
            contextMenuStrip2.Items[2].Enabled = false;

            // Enable existing wav/mp3 contextMenu-entries only
            selectedItems = lvDISongs.SelectedItems;
            for (int k = 0; k < nSelectedItems; k++)
            {
                item = selectedItems[k];
                subItems = item.SubItems;
                subItemWavExist = subItems[1];
                subItemMp3Exist = subItems[2];
                // Entry 0 needs at least one wav; entries 1 and 2 both need at least one mp3.
                if (subItemWavExist.Text == true.ToString())
                {
                    contextMenuStrip2.Items[0].Enabled = true;
                }
                if (subItemMp3Exist.Text == true.ToString())
                {
                    contextMenuStrip2.Items[1].Enabled = true;
                    contextMenuStrip2.Items[2].Enabled = true;
                }
            }

            // Show the menu
            Point p = new Point(e.X, e.Y);
            // The list-relative point is converted to screen coordinates and shifted 10 pixels
            // right before showing the menu.
            p = lvDISongs.PointToScreen(p);
            p.X = p.X + 10;
            contextMenuStrip2.Show(p);
        }

        /// <summary>
        /// Ends whichever playback is running and deselects every row, so a play loop still running
        /// finds no more rows to play. If paused, menuPause_Click is called again; both items are
        /// now unchecked, so only the flag and captions switch back.
        /// </summary>
        private void menuStop_Click(object sender, EventArgs e)
        {
            if (this.btnBearbeitenWavAbspielen.Checked == true)
            {
                this.menuBearbeitenWavAbspielenBeenden();
            }
            if (this.btnBearbeitenMp3Abspielen.Checked == true)
            {
                this.menuBearbeitenMp3AbspielenBeenden();
            }
            int nSelectedItems = lvDISongs.SelectedItems.Count;
            for (int i = 0; i < nSelectedItems; i++)
            {
                // Deselecting shrinks the collection, so index 0 is used each time. Example: 3
                // selected rows take 3 passes.
                lvDISongs.SelectedItems[0].Selected = false;
            }
            if (this.m_bPaused == true)
            {
                menuPause_Click(sender, e);
            }
        }

        /// <summary>
        /// The player's Pause is called only while a file is playing, but the flag and captions
        /// toggle on every call. While paused, the menu and button show the play caption and image
        /// slot 4 of the parent's list; otherwise they show the pause caption and slot 5.
        /// </summary>
        private void menuPause_Click(object sender, EventArgs e)
        {
            if (this.btnBearbeitenWavAbspielen.Checked == true || this.btnBearbeitenMp3Abspielen.Checked == true)
            {
                this.m_MediaPlayer.Pause();
            }
            this.m_bPaused = !this.m_bPaused;
            if (this.m_bPaused == true)
            {
                this.menuPause.Text = Resourcen.strPlay;
                this.btnPause.Text = Resourcen.strPlay;

                this.menuPause.Image = m_cMdiParent.imageList1.Images[4];
                this.btnPause.Image = m_cMdiParent.imageList1.Images[4];
            }
            else
            {
                this.menuPause.Text = Resourcen.strPause;
                this.btnPause.Text = Resourcen.strPause;

                this.menuPause.Image = m_cMdiParent.imageList1.Images[5];
                this.btnPause.Image = m_cMdiParent.imageList1.Images[5];
            }
            this.MdiChild2_UpdateVisualControls();
        }

        /// <summary>
        /// Ends the current file but leaves the selection alone. The waiting play loop then
        /// deselects the finished row once the wait call returns and goes on to the next selected
        /// one. A paused state is reset the same way Stop resets it.
        /// </summary>
        private void menuNext_Click(object sender, EventArgs e)
        {
            if (this.btnBearbeitenWavAbspielen.Checked == true)
            {
                this.menuBearbeitenWavAbspielenBeenden();
            }
            if (this.btnBearbeitenMp3Abspielen.Checked == true)
            {
                this.menuBearbeitenMp3AbspielenBeenden();
            }
            if (this.m_bPaused == true)
            {
                menuPause_Click(sender, e);
            }
        }

        /// <summary>
        /// Escape only arrives here while the list has focus.
        /// </summary>
        private void lvDISongs_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.m_bEscape = true;
            }
        }

        /// <summary>
        /// Handles a click anywhere on the context strip and acts on the entry that is both enabled
        /// and highlighted at that moment. Each pass takes the first selected row and can recycle
        /// its wav, recycle its mp3 or open the ID3 dialog. The finally block deselects that row
        /// and reloads all four file columns from disk.
        /// </summary>
        private void contextMenuStrip2_Click(object sender, EventArgs e)
        {
            String strWavFilename = null;
            String strMp3Filename = null;
            ListViewItem item = null;
            ListView.SelectedListViewItemCollection selectedItems = null;
            ListViewItem.ListViewSubItemCollection subItems = null;
            ListViewItem.ListViewSubItem subItemWavExist = null;
            ListViewItem.ListViewSubItem subItemMp3Exist = null;
            ListViewItem.ListViewSubItem subItemTitle = null;
            ListViewItem.ListViewSubItem subItemWavSize = null;
            ListViewItem.ListViewSubItem subItemMp3Size = null;

            Int32 nSelectedItems = lvDISongs.SelectedItems.Count;
            if (nSelectedItems < 1)
            {
                return;
            }
            selectedItems = lvDISongs.SelectedItems;
            for (int i = 0; i < nSelectedItems; i++)
            {
                // The finally block deselects this row, so the next selected row is at index 0 on
                // the next pass.
                item = selectedItems[0];
                subItems = item.SubItems;
                subItemWavExist = subItems[1];
                subItemMp3Exist = subItems[2];
                subItemTitle = subItems[3];
                subItemWavSize = subItems[4];
                subItemMp3Size = subItems[5];
                try
                {
                    Int32 nTrack = Convert.ToInt32(item.Text);
                    // Both paths are built from column 3, the base name shown in the row.
                    strWavFilename = MdiFilename + "\\" + subItemTitle.Text + ".wav";
                    nTrack = Convert.ToInt32(item.Text);
                    strMp3Filename = MdiFilename + "\\" + subItemTitle.Text + ".mp3";
                    if (contextMenuStrip2.Items[0].Enabled && contextMenuStrip2.Items[0].Selected)
                    {
                        cCommon.SendToRecycler(this.Handle, strWavFilename, true, true);
                    }
                    if (contextMenuStrip2.Items[1].Enabled && contextMenuStrip2.Items[1].Selected)
                    {
                        cCommon.SendToRecycler(this.Handle, strMp3Filename, true, true);
                    }

                    if (contextMenuStrip2.Items[2].Enabled && contextMenuStrip2.Items[2].Selected)
                    {
                        menuBearbeitenMp3ID3Anzeigen_Click(nTrack, strMp3Filename);
                    }
                }
                catch (Exception ex)
                {
                    this.FireMessage(this, ex.Message, true, true);
                    // Reports the error and moves to the next row; finally still runs first and
                    // refreshes this row.
                    continue;
                }
                finally
                {
                    // Updates the flags and sizes even when nothing was done, so a file removed
                    // outside the program also shows as missing.
                    lvDISongs.SelectedItems[0].Selected = false;
                    FileInfo fi = new FileInfo(strWavFilename);
                    if (fi.Exists == true)
                    {
                        subItemWavExist.Text = true.ToString();
                    }
                    else
                    {
                        subItemWavExist.Text = false.ToString();
                    }
                    if (fi.Exists == true)
                    {
                        subItemWavSize.Text = FormatSize(fi.Length);
                    }
                    else
                    {
                        subItemWavSize.Text = "";
                    }
                    fi = new FileInfo(strMp3Filename);
                    if (fi.Exists == true)
                    {
                        subItemMp3Exist.Text = true.ToString();
                    }
                    else
                    {
                        subItemMp3Exist.Text = false.ToString();
                    }
                    if (fi.Exists == true)
                    {
                        subItemMp3Size.Text = FormatSize(fi.Length);
                    }
                    else
                    {
                        subItemMp3Size.Text = "";
                    }
                }
            }
            // Closes the strip after every selected row has been processed.
            contextMenuStrip2.Close();
        }

        #endregion

        #region EventHandlers of lvCDSongs

        private void lvDISongs_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Headers are drawn by the system; only the cells are custom-drawn.
            e.DrawDefault = true;
        }

        /// <summary>
        /// Columns 1 and 2 show an image instead of the text True or False; every other column is
        /// drawn by default. A selected cell gets the highlight fill while the list has focus, and
        /// the control fill otherwise, because HideSelection is off.
        /// </summary>
        private void lvDISongs_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            if (e.ColumnIndex != 1 && e.ColumnIndex != 2)
            {
                e.DrawDefault = true;
                return;
            }
            if (e.Item.Selected == true)
            {
                if (lvDISongs.Focused == true)
                {
                    e.Graphics.FillRectangle(this.brushHighlight, e.Bounds);
                }
                else if (lvDISongs.HideSelection == false)
                {
                    e.Graphics.FillRectangle(this.brushControl, e.Bounds);
                }
            }
            // If the parent's list has no images, only the background is painted.
            if (m_cMdiParent.imageList1.Images.Count == 0)
            {
                return;
            }
            // Centres the image horizontally in the cell. Example: X 100, width 60, image 16 wide
            // gives 100 + 22 = 122.
            int nXpos = e.Bounds.X + (e.Bounds.Width - m_cMdiParent.imageList1.Images[2].Width) / 2;
            // False is drawn with slot 2 and True with slot 3 of the parent's list.
            if (e.SubItem.Text == false.ToString())
            {
                e.Graphics.DrawImage(m_cMdiParent.imageList1.Images[2],
                    nXpos,
                    e.Bounds.Y,
                    m_cMdiParent.imageList1.Images[2].Width,
                    m_cMdiParent.imageList1.Images[2].Height);
            }
            else if (e.SubItem.Text == true.ToString())
            {
                e.Graphics.DrawImage(m_cMdiParent.imageList1.Images[3],
                    nXpos,
                    e.Bounds.Y,
                    m_cMdiParent.imageList1.Images[3].Width,
                    m_cMdiParent.imageList1.Images[3].Height);
            }
            else if (e.SubItem.Text == Resourcen.strHeaderWavSize)
            {
                e.Graphics.DrawImage(m_cMdiParent.imageList1.Images[6],
                    nXpos,
                    e.Bounds.Y,
                    m_cMdiParent.imageList1.Images[6].Width,
                    m_cMdiParent.imageList1.Images[3].Height);
            }
        }

        /// <summary>
        /// Divides by 1024 while the value is above 1024 and counts the steps to choose the unit.
        /// Plain bytes use #,##0; all larger units use two decimals. Example: 1536 becomes 1.5
        /// after one step, giving 1.50 KB; exactly 1024 is not above 1024 and stays 1,024  B.
        /// </summary>
        private string FormatSize(Int64 nSize)
        {
            double dSize = nSize;
            Int32 nCount = 0;
            string strF = "#,##0";
            string strSuffix = "";

            while (dSize > 1024)
            {
                dSize = dSize / 1024;
                nCount++;
            }

            switch (nCount)
            {
                case 0:
                    // The two spaces make the byte suffix as wide as the two-letter units, which
                    // keeps the right-aligned column even.
                    strSuffix = "  B";
                    break;
                case 1:
                    strSuffix = " KB";
                    strF = "F2";
                    break;
                case 2:
                    strSuffix = " MB";
                    strF = "F2";
                    break;
                case 3:
                    strSuffix = " GB";
                    strF = "F2";
                    break;
                case 4:
                    strSuffix = " TB";
                    strF = "F2";
                    break;
                case 5:
                    strSuffix = " PB";
                    strF = "F2";
                    break;
                case 6:
                    strSuffix = " EB";
                    strF = "F2";
                    break;
                case 7:
                    strSuffix = " ZB";
                    strF = "F2";
                    break;
                case 8:
                    strSuffix = " YB";
                    strF = "F2";
                    break;
            }
            return dSize.ToString(strF) + strSuffix;
        }

        #endregion

        #region Properties

        internal string getRegistryKey
        {
            get
            {
                // Forwards to the parent; this only works while the form's MdiParent is a
                // MdiParent.
                return ((MdiParent)this.MdiParent).getRegistryKey;
            }
        }

        /// <summary>
        /// The loaded folder path; file paths are built from it, and menuOeffnen_Click compares
        /// against it to find an existing window.
        /// </summary>
        String m_strFilename;
        internal string MdiFilename
        {
            get
            {
                return this.m_strFilename;
            }
            set
            {
                this.m_strFilename = value;
            }
        }

        /// <summary>
        /// Read from the parent on every use, so encoding always uses the parent's current
        /// settings.
        /// </summary>
        internal Yeti.MMedia.Mp3.Mp3WriterConfig Mp3Config
        {
            get
            {
                return ((MdiParent)this.MdiParent).m_Mp3Config;
            }
        }

        /// <summary>
        /// The player belongs to the parent, so every child window drives the same player instance.
        /// </summary>
        internal MediaPlayer m_MediaPlayer
        {
            get
            {
                return ((MdiParent)this.MdiParent).m_MediaPlayer;
            }
        }

        /// <summary>
        /// Read by MdiChild2_UpdateVisualControls on every refresh.
        /// </summary>
        internal CDDevice m_cdDevice
        {
            get
            {
                return ((MdiParent)this.MdiParent).m_cdDevice;
            }
        }

        #endregion

        #region myComparerClass

        /// <summary>
        /// Orders objects by their ToString text with culture-sensitive comparison; findFiles uses
        /// it to order the FileInfo entries.
        /// </summary>
        public class myComparerClass : IComparer
        {
            int IComparer.Compare(object x, object y)
            {
                return x.ToString().CompareTo(y.ToString());
            }
        }

        #endregion

        #region delegates and events

        /// <summary>
        /// bNonRemovable is params, so callers that leave it out pass an empty array and callers
        /// with an extra true pass a one-element array; FireMessage forwards it unchanged.
        /// </summary>
        public delegate void MessageHandler(object sender, string strMessage, bool bError, params bool[] bNonRemovable);
        public delegate void ProgressBar(object sender, bool bMarquee, int nPercent);
        public delegate void WaitCursor(bool bWait);

        public event MessageHandler OnMessage;
        private void FireMessage(object sender, string strMessage, bool bError, params bool[] bNonRemovable)
        {
            // The message is traced at level 4 even when nobody is subscribed.
            Options.Options.writeTrace(4, strMessage);
            if (OnMessage != null)
            {
                OnMessage(sender, strMessage, bError, bNonRemovable);
            }
        }

        public event ProgressBar OnProgress;
        private void FireProgress(object sender, bool bMarquee, int nPercent)
        {
            if (OnProgress != null)
            {
                // Marquee true is used while rows are being added; false with a percentage reports
                // encoding progress, and false with 0 resets the display.
                OnProgress(sender, bMarquee, nPercent);
            }
        }

        public event WaitCursor OnCursor;
        private void FireWaitCursor(bool bWait)
        {
            if (OnCursor != null)
            {
                // True is sent when a play or encode loop starts and false when it finishes.
                OnCursor(bWait);
            }
        }

        #endregion
    }
}
