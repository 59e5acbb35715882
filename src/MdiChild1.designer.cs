namespace WinCddbM
{
	partial class MdiChild1
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem menuDatei;
		private System.Windows.Forms.ToolStripMenuItem menuSchliessen;
		private System.Windows.Forms.ToolStripMenuItem menuPrintSetup;
		private System.Windows.Forms.ToolStripMenuItem menuPrintPreview;
		private System.Windows.Forms.ToolStripMenuItem menuPrint;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		internal System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ImageList imlCDSongs;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label CDtime;
		private System.Windows.Forms.Label CDcount;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label CDartist;
		private System.Windows.Forms.Label CDalbum;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label DBcount;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label DBartist;
		private System.Windows.Forms.Label DBalbum;
		private System.Windows.Forms.Label DByear;
		private System.Windows.Forms.Label DBgenre;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.SplitContainer splitContainer3;
		private System.Windows.Forms.ListView lvCDSongs;
		private System.Windows.Forms.ListView lvDBSongs;
		private System.Windows.Forms.ImageList imlDBSongs;
		private System.Windows.Forms.ToolStripMenuItem menuBearbeiten;
		private System.Windows.Forms.ToolStripMenuItem menuBearbeitenCDAbspielen;
		private System.Windows.Forms.ToolStripMenuItem menuBearbeitenWavErstellen;
		private System.Windows.Forms.ToolStripMenuItem menuBearbeitenWavAbspielen;
		private System.Windows.Forms.ToolStripMenuItem menuBearbeitenMp3Erstellen;
		private System.Windows.Forms.ToolStripMenuItem menuBearbeitenMp3Abspielen;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton btnBearbeitenCDAbspielen;
		private System.Windows.Forms.ToolStripButton btnBearbeitenWavErstellen;
		private System.Windows.Forms.ToolStripButton btnBearbeitenWavAbspielen;
		private System.Windows.Forms.ToolStripButton btnBearbeitenMp3Erstellen;
		private System.Windows.Forms.ToolStripButton btnBearbeitenMp3Abspielen;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton btnStop;
		private System.Windows.Forms.ToolStripButton btnPause;
		private System.Windows.Forms.ToolStripButton btnNext;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem menuPause;
		private System.Windows.Forms.ToolStripMenuItem menuStop;
		private System.Windows.Forms.ToolStripMenuItem menuNext;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem menuSaveDatabase;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripButton btnSaveDatabase;
		private System.Windows.Forms.ToolStripMenuItem menuPrintDirect;

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MdiChild1));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.CDtime = new System.Windows.Forms.Label();
			this.CDcount = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.CDartist = new System.Windows.Forms.Label();
			this.CDalbum = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.DBgenre = new System.Windows.Forms.Label();
			this.DByear = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.DBcount = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.DBartist = new System.Windows.Forms.Label();
			this.DBalbum = new System.Windows.Forms.Label();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.lvCDSongs = new System.Windows.Forms.ListView();
			this.lvDBSongs = new System.Windows.Forms.ListView();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.menuDatei = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.menuSaveDatabase = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuPrintSetup = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPrintDirect = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSchliessen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeiten = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenCDAbspielen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenWavErstellen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenWavAbspielen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenMp3Erstellen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenMp3Abspielen = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.menuStop = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPause = new System.Windows.Forms.ToolStripMenuItem();
			this.menuNext = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.btnSaveDatabase = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.btnBearbeitenCDAbspielen = new System.Windows.Forms.ToolStripButton();
			this.btnBearbeitenWavErstellen = new System.Windows.Forms.ToolStripButton();
			this.btnBearbeitenWavAbspielen = new System.Windows.Forms.ToolStripButton();
			this.btnBearbeitenMp3Erstellen = new System.Windows.Forms.ToolStripButton();
			this.btnBearbeitenMp3Abspielen = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.btnStop = new System.Windows.Forms.ToolStripButton();
			this.btnPause = new System.Windows.Forms.ToolStripButton();
			this.btnNext = new System.Windows.Forms.ToolStripButton();
			this.imlCDSongs = new System.Windows.Forms.ImageList(this.components);
			this.imlDBSongs = new System.Windows.Forms.ImageList(this.components);
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.splitContainer3.Panel1.SuspendLayout();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer3);
			// 
			// splitContainer2
			// 
			this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.splitContainer2, "splitContainer2");
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.label4);
			this.splitContainer2.Panel1.Controls.Add(this.label3);
			this.splitContainer2.Panel1.Controls.Add(this.CDtime);
			this.splitContainer2.Panel1.Controls.Add(this.CDcount);
			this.splitContainer2.Panel1.Controls.Add(this.label2);
			this.splitContainer2.Panel1.Controls.Add(this.label1);
			this.splitContainer2.Panel1.Controls.Add(this.CDartist);
			this.splitContainer2.Panel1.Controls.Add(this.CDalbum);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.label9);
			this.splitContainer2.Panel2.Controls.Add(this.DBgenre);
			this.splitContainer2.Panel2.Controls.Add(this.DByear);
			this.splitContainer2.Panel2.Controls.Add(this.label8);
			this.splitContainer2.Panel2.Controls.Add(this.label7);
			this.splitContainer2.Panel2.Controls.Add(this.DBcount);
			this.splitContainer2.Panel2.Controls.Add(this.label6);
			this.splitContainer2.Panel2.Controls.Add(this.label5);
			this.splitContainer2.Panel2.Controls.Add(this.DBartist);
			this.splitContainer2.Panel2.Controls.Add(this.DBalbum);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// CDtime
			// 
			resources.ApplyResources(this.CDtime, "CDtime");
			this.CDtime.Name = "CDtime";
			// 
			// CDcount
			// 
			resources.ApplyResources(this.CDcount, "CDcount");
			this.CDcount.Name = "CDcount";
			// 
			// label2
			// 
            resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
            resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// CDartist
			// 
			resources.ApplyResources(this.CDartist, "CDartist");
			this.CDartist.Name = "CDartist";
			// 
			// CDalbum
			// 
			resources.ApplyResources(this.CDalbum, "CDalbum");
			this.CDalbum.Name = "CDalbum";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// DBgenre
			// 
			resources.ApplyResources(this.DBgenre, "DBgenre");
			this.DBgenre.Name = "DBgenre";
			// 
			// DByear
			// 
			resources.ApplyResources(this.DByear, "DByear");
			this.DByear.Name = "DByear";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// DBcount
			// 
			resources.ApplyResources(this.DBcount, "DBcount");
			this.DBcount.Name = "DBcount";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label5
			// 
            resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// DBartist
			// 
            resources.ApplyResources(this.DBartist, "DBartist");
			this.DBartist.Name = "DBartist";
			// 
			// DBalbum
			// 
            resources.ApplyResources(this.DBalbum, "DBalbum");
			this.DBalbum.Name = "DBalbum";
			// 
			// splitContainer3
			// 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
			this.splitContainer3.Name = "splitContainer3";
			// 
			// splitContainer3.Panel1
			// 
			this.splitContainer3.Panel1.Controls.Add(this.lvCDSongs);
			// 
			// splitContainer3.Panel2
			// 
			this.splitContainer3.Panel2.Controls.Add(this.lvDBSongs);
			// 
			// lvCDSongs
			// 
			resources.ApplyResources(this.lvCDSongs, "lvCDSongs");
			this.lvCDSongs.FullRowSelect = true;
			this.lvCDSongs.HideSelection = false;
			this.lvCDSongs.Name = "lvCDSongs";
			this.lvCDSongs.ShowItemToolTips = true;
			this.lvCDSongs.UseCompatibleStateImageBehavior = false;
			this.lvCDSongs.View = System.Windows.Forms.View.Details;
			this.lvCDSongs.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.lvCDSongs_ItemMouseHover);
			this.lvCDSongs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvCDSongs_MouseUp);
			this.lvCDSongs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvCDSongs_MouseMove);
			this.lvCDSongs.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvCDSongs_ItemSelectionChanged);
			this.lvCDSongs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvCDSongs_KeyPress);
			// 
			// lvDBSongs
			// 
			resources.ApplyResources(this.lvDBSongs, "lvDBSongs");
			this.lvDBSongs.FullRowSelect = true;
			this.lvDBSongs.HideSelection = false;
			this.lvDBSongs.Name = "lvDBSongs";
			this.lvDBSongs.UseCompatibleStateImageBehavior = false;
			this.lvDBSongs.View = System.Windows.Forms.View.Details;
			this.lvDBSongs.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvDBSongs_ItemSelectionChanged);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDatei,
            this.menuBearbeiten});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
			this.menuStrip1.Name = "menuStrip1";
			// 
			// menuDatei
			// 
			this.menuDatei.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator5,
            this.menuSaveDatabase,
            this.toolStripSeparator1,
            this.menuPrintSetup,
            this.menuPrintPreview,
            this.menuPrint,
            this.menuPrintDirect,
            this.menuSchliessen});
			this.menuDatei.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.menuDatei.Name = "menuDatei";
            resources.ApplyResources(this.menuDatei, "menuDatei");
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.toolStripSeparator5.MergeIndex = 4;
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			// 
			// menuSaveDatabase
			// 
            resources.ApplyResources(this.menuSaveDatabase, "menuSaveDatabase");
			this.menuSaveDatabase.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuSaveDatabase.MergeIndex = 5;
			this.menuSaveDatabase.Name = "menuSaveDatabase";
			this.menuSaveDatabase.Click += new System.EventHandler(this.menuSaveDatabase_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.toolStripSeparator1.MergeIndex = 6;
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// menuPrintSetup
			// 
            resources.ApplyResources(this.menuPrintSetup, "menuPrintSetup");
			this.menuPrintSetup.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuPrintSetup.MergeIndex = 7;
			this.menuPrintSetup.Name = "menuPrintSetup";
			// 
			// menuPrintPreview
			// 
            resources.ApplyResources(this.menuPrintPreview, "menuPrintPreview");
			this.menuPrintPreview.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuPrintPreview.MergeIndex = 8;
			this.menuPrintPreview.Name = "menuPrintPreview";
			// 
			// menuPrint
			// 
            resources.ApplyResources(this.menuPrint, "menuPrint");
			this.menuPrint.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuPrint.MergeIndex = 9;
			this.menuPrint.Name = "menuPrint";
			// 
			// menuPrintDirect
			// 
            resources.ApplyResources(this.menuPrintDirect, "menuPrintDirect");
			this.menuPrintDirect.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuPrintDirect.MergeIndex = 10;
			this.menuPrintDirect.Name = "menuPrintDirect";
			// 
			// menuSchliessen
			// 
            resources.ApplyResources(this.menuSchliessen, "menuSchliessen");
			this.menuSchliessen.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuSchliessen.MergeIndex = 11;
			this.menuSchliessen.Name = "menuSchliessen";
			this.menuSchliessen.Click += new System.EventHandler(this.menuSchliessen_Click);
			// 
			// menuBearbeiten
			// 
			this.menuBearbeiten.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuBearbeitenCDAbspielen,
            this.menuBearbeitenWavErstellen,
            this.menuBearbeitenWavAbspielen,
            this.menuBearbeitenMp3Erstellen,
            this.menuBearbeitenMp3Abspielen,
            this.toolStripSeparator4,
            this.menuStop,
            this.menuPause,
            this.menuNext});
			this.menuBearbeiten.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuBearbeiten.MergeIndex = 1;
			this.menuBearbeiten.Name = "menuBearbeiten";
            resources.ApplyResources(this.menuBearbeiten, "menuBearbeiten");
			// 
			// menuBearbeitenCDAbspielen
			// 
			this.menuBearbeitenCDAbspielen.Name = "menuBearbeitenCDAbspielen";
            resources.ApplyResources(this.menuBearbeitenCDAbspielen, "menuBearbeitenCDAbspielen");
			this.menuBearbeitenCDAbspielen.Click += new System.EventHandler(this.menuBearbeitenCDAbspielen_Click);
			// 
			// menuBearbeitenWavErstellen
			// 
			this.menuBearbeitenWavErstellen.Name = "menuBearbeitenWavErstellen";
            resources.ApplyResources(this.menuBearbeitenWavErstellen, "menuBearbeitenWavErstellen");
			this.menuBearbeitenWavErstellen.Click += new System.EventHandler(this.menuBearbeitenWavErstellen_Click);
			// 
			// menuBearbeitenWavAbspielen
			// 
            resources.ApplyResources(this.menuBearbeitenWavAbspielen, "menuBearbeitenWavAbspielen");
			this.menuBearbeitenWavAbspielen.Name = "menuBearbeitenWavAbspielen";
			this.menuBearbeitenWavAbspielen.Click += new System.EventHandler(this.menuBearbeitenWavAbspielen_Click);
			// 
			// menuBearbeitenMp3Erstellen
			// 
			this.menuBearbeitenMp3Erstellen.Name = "menuBearbeitenMp3Erstellen";
            resources.ApplyResources(this.menuBearbeitenMp3Erstellen, "menuBearbeitenMp3Erstellen");
			this.menuBearbeitenMp3Erstellen.Click += new System.EventHandler(this.menuBearbeitenMp3Erstellen_Click);
			// 
			// menuBearbeitenMp3Abspielen
			// 
            resources.ApplyResources(this.menuBearbeitenMp3Abspielen, "menuBearbeitenMp3Abspielen");
			this.menuBearbeitenMp3Abspielen.Name = "menuBearbeitenMp3Abspielen";
			this.menuBearbeitenMp3Abspielen.Click += new System.EventHandler(this.menuBearbeitenMp3Abspielen_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// menuStop
			// 
            resources.ApplyResources(this.menuStop, "menuStop");
			this.menuStop.Name = "menuStop";
			this.menuStop.Click += new System.EventHandler(this.menuStop_Click);
			// 
			// menuPause
			// 
            resources.ApplyResources(this.menuPause, "menuPause");
			this.menuPause.Name = "menuPause";
			this.menuPause.Click += new System.EventHandler(this.menuPause_Click);
			// 
			// menuNext
			// 
            resources.ApplyResources(this.menuNext, "menuNext");
			this.menuNext.Name = "menuNext";
			this.menuNext.Click += new System.EventHandler(this.menuNext_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator6,
            this.btnSaveDatabase,
            this.toolStripSeparator2,
            this.btnBearbeitenCDAbspielen,
            this.btnBearbeitenWavErstellen,
            this.btnBearbeitenWavAbspielen,
            this.btnBearbeitenMp3Erstellen,
            this.btnBearbeitenMp3Abspielen,
            this.toolStripSeparator3,
            this.btnStop,
            this.btnPause,
            this.btnNext});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.toolStripSeparator6.MergeIndex = 4;
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			// 
			// btnSaveDatabase
			// 
			this.btnSaveDatabase.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnSaveDatabase, "btnSaveDatabase");
			this.btnSaveDatabase.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.btnSaveDatabase.MergeIndex = 5;
			this.btnSaveDatabase.Name = "btnSaveDatabase";
			this.btnSaveDatabase.Click += new System.EventHandler(this.menuSaveDatabase_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.toolStripSeparator2.MergeIndex = 6;
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// btnBearbeitenCDAbspielen
			// 
			this.btnBearbeitenCDAbspielen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnBearbeitenCDAbspielen, "btnBearbeitenCDAbspielen");
			this.btnBearbeitenCDAbspielen.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.btnBearbeitenCDAbspielen.MergeIndex = 7;
			this.btnBearbeitenCDAbspielen.Name = "btnBearbeitenCDAbspielen";
			this.btnBearbeitenCDAbspielen.Click += new System.EventHandler(this.menuBearbeitenCDAbspielen_Click);
			// 
			// btnBearbeitenWavErstellen
			// 
			this.btnBearbeitenWavErstellen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnBearbeitenWavErstellen, "btnBearbeitenWavErstellen");
			this.btnBearbeitenWavErstellen.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.btnBearbeitenWavErstellen.MergeIndex = 8;
			this.btnBearbeitenWavErstellen.Name = "btnBearbeitenWavErstellen";
			this.btnBearbeitenWavErstellen.Click += new System.EventHandler(this.menuBearbeitenWavErstellen_Click);
			// 
			// btnBearbeitenWavAbspielen
			// 
			this.btnBearbeitenWavAbspielen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnBearbeitenWavAbspielen, "btnBearbeitenWavAbspielen");
			this.btnBearbeitenWavAbspielen.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.btnBearbeitenWavAbspielen.MergeIndex = 9;
			this.btnBearbeitenWavAbspielen.Name = "btnBearbeitenWavAbspielen";
			this.btnBearbeitenWavAbspielen.Click += new System.EventHandler(this.menuBearbeitenWavAbspielen_Click);
			// 
			// btnBearbeitenMp3Erstellen
			// 
			this.btnBearbeitenMp3Erstellen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnBearbeitenMp3Erstellen, "btnBearbeitenMp3Erstellen");
			this.btnBearbeitenMp3Erstellen.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.btnBearbeitenMp3Erstellen.MergeIndex = 10;
			this.btnBearbeitenMp3Erstellen.Name = "btnBearbeitenMp3Erstellen";
			this.btnBearbeitenMp3Erstellen.Click += new System.EventHandler(this.menuBearbeitenMp3Erstellen_Click);
			// 
			// btnBearbeitenMp3Abspielen
			// 
			this.btnBearbeitenMp3Abspielen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnBearbeitenMp3Abspielen, "btnBearbeitenMp3Abspielen");
			this.btnBearbeitenMp3Abspielen.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.btnBearbeitenMp3Abspielen.MergeIndex = 11;
			this.btnBearbeitenMp3Abspielen.Name = "btnBearbeitenMp3Abspielen";
			this.btnBearbeitenMp3Abspielen.Click += new System.EventHandler(this.menuBearbeitenMp3Abspielen_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.toolStripSeparator3.MergeIndex = 12;
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// btnStop
			// 
			this.btnStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.btnStop, "btnStop");
			this.btnStop.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.btnStop.MergeIndex = 13;
			this.btnStop.Name = "btnStop";
			this.btnStop.Click += new System.EventHandler(this.menuStop_Click);
			// 
			// btnPause
			// 
			this.btnPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.btnPause, "btnPause");
			this.btnPause.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.btnPause.MergeIndex = 14;
			this.btnPause.Name = "btnPause";
			this.btnPause.Click += new System.EventHandler(this.menuPause_Click);
			// 
			// btnNext
			// 
			this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnNext, "btnNext");
			this.btnNext.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.btnNext.MergeIndex = 15;
			this.btnNext.Name = "btnNext";
			this.btnNext.Click += new System.EventHandler(this.menuNext_Click);
			// 
			// imlCDSongs
			// 
			this.imlCDSongs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlCDSongs.ImageStream")));
			this.imlCDSongs.TransparentColor = System.Drawing.Color.Magenta;
			this.imlCDSongs.Images.SetKeyName(0, "CD0.bmp");

            this.imlDBSongs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlDBSongs.ImageStream")));
			this.imlDBSongs.TransparentColor = System.Drawing.Color.Magenta;
			this.imlDBSongs.Images.SetKeyName(0, "CD1.bmp");
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Click += new System.EventHandler(this.contextMenuStrip1_Click);
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
			// 
			// MdiChild1
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MdiChild1";
			this.Shown += new System.EventHandler(this.MdiChild1_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MdiChild1_FormClosing);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel1.PerformLayout();
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.Panel2.PerformLayout();
			this.splitContainer2.ResumeLayout(false);
			this.splitContainer3.Panel1.ResumeLayout(false);
			this.splitContainer3.Panel2.ResumeLayout(false);
			this.splitContainer3.ResumeLayout(false);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
