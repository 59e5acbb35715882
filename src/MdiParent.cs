/*
 * Serves as the program's entry point and main window. It creates the devices and helpers that the
 * child windows share and opens children from its menu and tool strip: a CD window per drive, a
 * folder window or a search window. It shows every child's messages, progress and wait cursor on
 * its own status strip. It merges the active child's tool strip into its own and stores the sound
 * options under the current user's registry key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using FreeDB;
using Yeti.MMedia.Mp3;

namespace WinCddbM
{
	/// <summary>
	/// The main window: it holds the CD and folder windows, the search window and the sound options,
	/// and the devices they share.
	/// </summary>
	public class MdiParent : System.Windows.Forms.Form
	{
		/// <summary>
		/// Windows Forms and its shell dialogs, such as the folder browser, need a single-threaded
		/// apartment.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// This must run before any control is created to take effect.
			Application.EnableVisualStyles();
			Application.Run(new MdiParent());
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem mnuDatei;
		private System.Windows.Forms.ToolStripMenuItem mnuCDLaden;
		private System.Windows.Forms.ToolStripMenuItem mnuOeffnen;
		private System.Windows.Forms.ToolStripMenuItem mnuSuchen;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mnuBeenden;
		private System.Windows.Forms.ToolStripMenuItem mnuOptionen;
		private System.Windows.Forms.ToolStripMenuItem mnuSoundOptions;
		private System.Windows.Forms.ToolStripMenuItem mnuHilfe;
		private System.Windows.Forms.ToolStripMenuItem mnuDisclaimer;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripDropDownButton btnCDLaden;
		private System.Windows.Forms.ToolStripButton btnOeffnen;
		private System.Windows.Forms.ToolStripButton btnSuchen;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel statusLabel;
		private System.Windows.Forms.ToolStripProgressBar statusProgress;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		internal System.Windows.Forms.ImageList imageList1;

		public int m_nDocumentCounter;
		/// <summary>
		/// These are created once with the main window. The CD menu handler passes m_freeDB and
		/// m_cdDrive to every CD window it opens.
		/// </summary>
		internal CDDevice m_cdDevice = new CDDevice();
		internal MediaPlayer m_MediaPlayer = new MediaPlayer();
		internal Mp3WriterConfig m_Mp3Config = new Mp3WriterConfig();
		FreeDBHelper m_freeDB = new FreeDBHelper();
		CDDrive m_cdDrive = new CDDrive();
		/// <summary>
		/// Stays null until the sound options are first opened; it is recreated after that window
		/// is closed.
		/// </summary>
		cSoundOptions m_SoundOptions;
		/// <summary>
		/// Records which child strip is merged, so it can be reverted before another child's strip
		/// is merged.
		/// </summary>
		ToolStrip m_MergedToolStrip;

		public MdiParent()
		{
			InitializeComponent();

			// Blank placeholders, each of its own colour: 0 WAV, 1 MP3, 2 "False", 3 "True", 4 play,
			// 5 pause, 6 WAV of the wrong size.
			Color[] colors = { Color.SteelBlue, Color.SeaGreen, Color.LightGray, Color.LimeGreen, Color.Green, Color.Orange, Color.Red };
			// Images are added in the colour array's order, so each colour's index is its image
			// index. Each bitmap has the list's 16×16 size, and the using block disposes its
			// Graphics.
			foreach(Color color in colors)
			{
				Bitmap bitmap = new Bitmap(imageList1.ImageSize.Width, imageList1.ImageSize.Height);
				using(Graphics g = Graphics.FromImage(bitmap))
					g.Clear(color);
				imageList1.Images.Add(bitmap);
			}

			// A closed child leaves the tool strip too, the last one as well.
			foreach(Control control in Controls)
				if(control is MdiClient) control.ControlRemoved += MdiParent_MdiChildActivate;

			// One entry per drive, in the menu and on the tool strip.
			foreach(string strDrive in m_cdDevice.Drives)
			{
				// The menu item and the drop-down button share one handler, which reads the drive
				// from the clicked item's Text.
				mnuCDLaden.DropDownItems.Add(strDrive, null, mnuCDLadenDrive_Click);
				btnCDLaden.DropDownItems.Add(strDrive, null, mnuCDLadenDrive_Click);
			}
		}

		private void mnuCDLadenDrive_Click(object sender, EventArgs e)
		{
			MdiChild1 child = new MdiChild1(this, m_freeDB, m_cdDrive, MdiChild_OnMessage, MdiChild_OnProgress, MdiChild_OnCursor);
			// If loading fails, the new child is disposed instead of being kept as an empty
			// window.
			if(!child.menuCDLaden_Click(new ShellNotification.NotifyInfo(((ToolStripItem)sender).Text)))
				child.Dispose();
		}

		private void mnuOeffnen_Click(object sender, EventArgs e)
		{
			// Cancelling the dialog creates no window.
			if(folderBrowserDialog1.ShowDialog(this) != DialogResult.OK) return;
			MdiChild2 child = new MdiChild2(this, MdiChild_OnMessage, MdiChild_OnProgress, MdiChild_OnCursor);
			if(!child.menuOeffnen_Click(folderBrowserDialog1.SelectedPath))
				child.Dispose();
		}

		private void mnuSuchen_Click(object sender, EventArgs e)
		{
			// A search window needs no loading step; it starts with one empty page of criteria.
			MdiChild3 child = new MdiChild3(this, MdiChild_OnMessage);
			child.Show();
		}

		private void mnuBeenden_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void mnuDisclaimer_Click(object sender, EventArgs e)
		{
			// The modal dialog is disposed when it closes.
			using(cDisclaimer disclaimer = new cDisclaimer())
				disclaimer.ShowDialog(this);
		}

		/// <summary>
		/// Shows the sound options for what plays now; after it was closed, a new window.
		/// </summary>
		internal void mnuSoundOptions_Click(object sender, EventArgs e)
		{
			// An existing window is reused. A new one is made if none exists yet or the last one
			// was closed, which disposes it.
			if(m_SoundOptions == null || m_SoundOptions.IsDisposed)
			{
				m_SoundOptions = new cSoundOptions(this);
				// An owned form stays in front of its owner and is minimised with it.
				m_SoundOptions.Owner = this;
			}
			m_SoundOptions.Show();
			// This runs on every click, after Show, and for a reused window too.
			m_SoundOptions.cSoundOptions_Initialize();
		}

		/// <summary>
		/// Like mnuSoundOptions_Stop, this does nothing while no sound options window is open.
		/// </summary>
		internal void mnuSoundOptions_WaitForCompletion(object sender, EventArgs e)
		{
			if(m_SoundOptions != null && !m_SoundOptions.IsDisposed)
				m_SoundOptions.cSoundOptions_WaitForCompletion();
		}

		internal void mnuSoundOptions_Stop(object sender, EventArgs e)
		{
			if(m_SoundOptions != null && !m_SoundOptions.IsDisposed)
				m_SoundOptions.cSoundOptions_Stop();
		}

		/// <summary>
		/// The tool strip of the active child merges into this one, as its items' MergeIndex says.
		/// </summary>
		private void MdiParent_MdiChildActivate(object sender, EventArgs e)
		{
			// Reverting first ensures that only one child's items sit in toolStrip1. With no
			// active child, nothing stays merged.
			if(m_MergedToolStrip != null) ToolStripManager.RevertMerge(toolStrip1, m_MergedToolStrip);
			m_MergedToolStrip = null;
			// This handler also runs when the MDI client loses a control. After the last child
			// closes, ActiveMdiChild can be null or already disposed.
			if(ActiveMdiChild == null || ActiveMdiChild.IsDisposed) return;
			if(ActiveMdiChild is MdiChild1) m_MergedToolStrip = ((MdiChild1)ActiveMdiChild).toolStrip1;
			if(ActiveMdiChild is MdiChild2) m_MergedToolStrip = ((MdiChild2)ActiveMdiChild).toolStrip2;
			// Each child type names its strip differently, so each is matched on its own.
			if(ActiveMdiChild is MdiChild3) m_MergedToolStrip = ((MdiChild3)ActiveMdiChild).toolStrip3;
			if(m_MergedToolStrip != null) ToolStripManager.Merge(m_MergedToolStrip, toolStrip1);
		}

		private void MdiChild_OnMessage(object sender, string strMessage, bool bError, params bool[] bNonRemovable)
		{
			// The status label has a single line. For example, the search window's
			// "message\r\nSQL" is shown as "message SQL".
			statusLabel.Text = strMessage.Replace("\r\n", " ");
			statusLabel.ForeColor = bError ? Color.Red : SystemColors.ControlText;
		}

		private void MdiChild_OnProgress(object sender, bool bMarquee, int nPercent)
		{
			statusProgress.Style = bMarquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
			// The value is clamped to 0..100: 150 becomes 100 and -5 becomes 0.
			statusProgress.Value = Math.Max(0, Math.Min(100, nPercent));
			// Refresh repaints the strip at once rather than at the next regular paint.
			statusStrip1.Refresh();
		}

		private void MdiChild_OnCursor(bool bWait)
		{
			// UseWaitCursor also applies to all of the form's child controls.
			UseWaitCursor = bWait;
		}

		/// <summary>
		/// The key under HKEY_CURRENT_USER where the windows keep their places and settings.
		/// </summary>
		internal string getRegistryKey
		{
			get { return @"Software\WinCddbM"; }
		}

		/// <summary>
		/// The sound options, ten times the slider scale; the sliders' designer values are the
		/// defaults.
		/// </summary>
		internal int SoundOptionBass
		{
			get { return ReadSoundOption("SoundOptionBass", 1000); }
			set { SaveSoundOption("SoundOptionBass", value); }
		}

		internal int SoundOptionTreble
		{
			get { return ReadSoundOption("SoundOptionTreble", 1000); }
			set { SaveSoundOption("SoundOptionTreble", value); }
		}

		internal int SoundOptionVolume
		{
			get { return ReadSoundOption("SoundOptionVolume", 500); }
			set { SaveSoundOption("SoundOptionVolume", value); }
		}

		internal int SoundOptionBalance
		{
			get { return ReadSoundOption("SoundOptionBalance", 0); }
			set { SaveSoundOption("SoundOptionBalance", value); }
		}

		private int ReadSoundOption(string strName, int nDefault)
		{
			// The key is opened read-only. If the key is missing, the default is returned and
			// nothing is created.
			RegistryKey rk = Registry.CurrentUser.OpenSubKey(getRegistryKey);
			if(rk == null) return nDefault;
			// The cast expects a DWord, which is how SaveSoundOption writes the value.
			int nValue = (int)rk.GetValue(strName, nDefault);
			rk.Close();
			return nValue;
		}

		private void SaveSoundOption(string strName, int nValue)
		{
			// CreateSubKey opens the key for writing and creates it if it is missing.
			RegistryKey rk = Registry.CurrentUser.CreateSubKey(getRegistryKey);
			rk.SetValue(strName, nValue, RegistryValueKind.DWord);
			rk.Close();
		}

		protected override void Dispose(bool disposing)
		{
			// components owns imageList1, so the image list is disposed here.
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MdiParent));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnuDatei = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCDLaden = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOeffnen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSuchen = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuBeenden = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOptionen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSoundOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHilfe = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDisclaimer = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnCDLaden = new System.Windows.Forms.ToolStripDropDownButton();
			this.btnOeffnen = new System.Windows.Forms.ToolStripButton();
			this.btnSuchen = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusProgress = new System.Windows.Forms.ToolStripProgressBar();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.menuStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuDatei,
			this.mnuOptionen,
			this.mnuHilfe});
			this.menuStrip1.Name = "menuStrip1";
			resources.ApplyResources(this.menuStrip1, "menuStrip1");
			// 
			// mnuDatei
			// 
			this.mnuDatei.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuCDLaden,
			this.mnuOeffnen,
			this.mnuSuchen,
			this.toolStripSeparator1,
			this.mnuBeenden});
			this.mnuDatei.Name = "mnuDatei";
			resources.ApplyResources(this.mnuDatei, "mnuDatei");
			this.mnuCDLaden.Name = "mnuCDLaden";
			resources.ApplyResources(this.mnuCDLaden, "mnuCDLaden");
			this.mnuOeffnen.Name = "mnuOeffnen";
			resources.ApplyResources(this.mnuOeffnen, "mnuOeffnen");
			this.mnuOeffnen.Click += new System.EventHandler(this.mnuOeffnen_Click);
			this.mnuSuchen.Name = "mnuSuchen";
			resources.ApplyResources(this.mnuSuchen, "mnuSuchen");
			this.mnuSuchen.Click += new System.EventHandler(this.mnuSuchen_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.mnuBeenden.Name = "mnuBeenden";
			resources.ApplyResources(this.mnuBeenden, "mnuBeenden");
			this.mnuBeenden.Click += new System.EventHandler(this.mnuBeenden_Click);
			// 
			// mnuOptionen
			// 
			this.mnuOptionen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuSoundOptions});
			this.mnuOptionen.Name = "mnuOptionen";
			resources.ApplyResources(this.mnuOptionen, "mnuOptionen");
			this.mnuSoundOptions.Name = "mnuSoundOptions";
			resources.ApplyResources(this.mnuSoundOptions, "mnuSoundOptions");
			this.mnuSoundOptions.Click += new System.EventHandler(this.mnuSoundOptions_Click);
			// 
			// mnuHilfe
			// 
			this.mnuHilfe.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuDisclaimer});
			this.mnuHilfe.Name = "mnuHilfe";
			resources.ApplyResources(this.mnuHilfe, "mnuHilfe");
			this.mnuDisclaimer.Name = "mnuDisclaimer";
			resources.ApplyResources(this.mnuDisclaimer, "mnuDisclaimer");
			this.mnuDisclaimer.Click += new System.EventHandler(this.mnuDisclaimer_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnCDLaden,
			this.btnOeffnen,
			this.btnSuchen,
			this.toolStripSeparator2});
			this.toolStrip1.Name = "toolStrip1";
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.btnCDLaden.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnCDLaden.Name = "btnCDLaden";
			resources.ApplyResources(this.btnCDLaden, "btnCDLaden");
			this.btnOeffnen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnOeffnen.Name = "btnOeffnen";
			resources.ApplyResources(this.btnOeffnen, "btnOeffnen");
			this.btnOeffnen.Click += new System.EventHandler(this.mnuOeffnen_Click);
			this.btnSuchen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnSuchen.Name = "btnSuchen";
			resources.ApplyResources(this.btnSuchen, "btnSuchen");
			this.btnSuchen.Click += new System.EventHandler(this.mnuSuchen_Click);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusLabel,
			this.statusProgress});
			this.statusStrip1.Name = "statusStrip1";
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Spring = true;
			this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.statusProgress.Name = "statusProgress";
			resources.ApplyResources(this.statusProgress, "statusProgress");
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// MdiParent
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuStrip1);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MdiParent";
			this.MdiChildActivate += new System.EventHandler(this.MdiParent_MdiChildActivate);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
