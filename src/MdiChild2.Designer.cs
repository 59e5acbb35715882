namespace WinCddbM
{
    partial class MdiChild2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MdiChild2));
            this.menuStrip2 = new System.Windows.Forms.MenuStrip();
            this.menuDatei = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPrintSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintDirect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSchliessen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBearbeiten = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBearbeitenWavAbspielen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBearbeitenMp3Erstellen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBearbeitenMp3Abspielen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPause = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNext = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBearbeitenWavAbspielen = new System.Windows.Forms.ToolStripButton();
            this.btnBearbeitenMp3Erstellen = new System.Windows.Forms.ToolStripButton();
            this.btnBearbeitenMp3Abspielen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnStop = new System.Windows.Forms.ToolStripButton();
            this.btnPause = new System.Windows.Forms.ToolStripButton();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.imlCDSongs = new System.Windows.Forms.ImageList(this.components);
            this.imlDBSongs = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem22 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem23 = new System.Windows.Forms.ToolStripMenuItem();
            this.lvDISongs = new System.Windows.Forms.ListView();
            this.menuStrip2.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip2
            // 
            this.menuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDatei,
            this.menuBearbeiten});
            resources.ApplyResources(this.menuStrip2, "menuStrip2");
            this.menuStrip2.Name = "menuStrip2";
            // 
            // menuDatei
            // 
            this.menuDatei.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripSeparator1.MergeIndex = 4;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // menuPrintSetup
            // 
            resources.ApplyResources(this.menuPrintSetup, "menuPrintSetup");
            this.menuPrintSetup.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuPrintSetup.MergeIndex = 5;
            this.menuPrintSetup.Name = "menuPrintSetup";
            // 
            // menuPrintPreview
            // 
            resources.ApplyResources(this.menuPrintPreview, "menuPrintPreview");
            this.menuPrintPreview.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuPrintPreview.MergeIndex = 6;
            this.menuPrintPreview.Name = "menuPrintPreview";
            // 
            // menuPrint
            // 
            resources.ApplyResources(this.menuPrint, "menuPrint");
            this.menuPrint.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuPrint.MergeIndex = 7;
            this.menuPrint.Name = "menuPrint";
            // 
            // menuPrintDirect
            // 
            resources.ApplyResources(this.menuPrintDirect, "menuPrintDirect");
            this.menuPrintDirect.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuPrintDirect.MergeIndex = 8;
            this.menuPrintDirect.Name = "menuPrintDirect";
            // 
            // menuSchliessen
            // 
            resources.ApplyResources(this.menuSchliessen, "menuSchliessen");
            this.menuSchliessen.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuSchliessen.MergeIndex = 9;
            this.menuSchliessen.Name = "menuSchliessen";
            this.menuSchliessen.Click += new System.EventHandler(this.menuSchliessen_Click);
            // 
            // menuBearbeiten
            // 
            this.menuBearbeiten.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator2,
            this.btnBearbeitenWavAbspielen,
            this.btnBearbeitenMp3Erstellen,
            this.btnBearbeitenMp3Abspielen,
            this.toolStripSeparator3,
            this.btnStop,
            this.btnPause,
            this.btnNext});
            resources.ApplyResources(this.toolStrip2, "toolStrip2");
            this.toolStrip2.Name = "toolStrip2";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripSeparator2.MergeIndex = 4;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // btnBearbeitenWavAbspielen
            // 
            this.btnBearbeitenWavAbspielen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnBearbeitenWavAbspielen, "btnBearbeitenWavAbspielen");
            this.btnBearbeitenWavAbspielen.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.btnBearbeitenWavAbspielen.MergeIndex = 5;
            this.btnBearbeitenWavAbspielen.Name = "btnBearbeitenWavAbspielen";
            this.btnBearbeitenWavAbspielen.Click += new System.EventHandler(this.menuBearbeitenWavAbspielen_Click);
            // 
            // btnBearbeitenMp3Erstellen
            // 
            this.btnBearbeitenMp3Erstellen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnBearbeitenMp3Erstellen, "btnBearbeitenMp3Erstellen");
            this.btnBearbeitenMp3Erstellen.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.btnBearbeitenMp3Erstellen.MergeIndex = 6;
            this.btnBearbeitenMp3Erstellen.Name = "btnBearbeitenMp3Erstellen";
            this.btnBearbeitenMp3Erstellen.Click += new System.EventHandler(this.menuBearbeitenMp3Erstellen_Click);
            // 
            // btnBearbeitenMp3Abspielen
            // 
            this.btnBearbeitenMp3Abspielen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnBearbeitenMp3Abspielen, "btnBearbeitenMp3Abspielen");
            this.btnBearbeitenMp3Abspielen.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.btnBearbeitenMp3Abspielen.MergeIndex = 7;
            this.btnBearbeitenMp3Abspielen.Name = "btnBearbeitenMp3Abspielen";
            this.btnBearbeitenMp3Abspielen.Click += new System.EventHandler(this.menuBearbeitenMp3Abspielen_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripSeparator3.MergeIndex = 8;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // btnStop
            // 
            this.btnStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.btnStop.MergeIndex = 9;
            this.btnStop.Name = "btnStop";
            this.btnStop.Click += new System.EventHandler(this.menuStop_Click);
            // 
            // btnPause
            // 
            this.btnPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnPause, "btnPause");
            this.btnPause.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.btnPause.MergeIndex = 10;
            this.btnPause.Name = "btnPause";
            this.btnPause.Click += new System.EventHandler(this.menuPause_Click);
            // 
            // btnNext
            // 
            this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.btnNext.MergeIndex = 11;
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.menuNext_Click);
            // 
            // imlCDSongs
            // 
            this.imlCDSongs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlCDSongs.ImageStream")));
            this.imlCDSongs.TransparentColor = System.Drawing.Color.Magenta;
            this.imlCDSongs.Images.SetKeyName(0, "CD0.bmp");
            // 
            // imlDBSongs
            // 
            this.imlDBSongs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlDBSongs.ImageStream")));
            this.imlDBSongs.TransparentColor = System.Drawing.Color.Magenta;
            this.imlDBSongs.Images.SetKeyName(0, "CD1.bmp");
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem21,
            this.toolStripMenuItem22,
            this.toolStripMenuItem23});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            resources.ApplyResources(this.contextMenuStrip2, "contextMenuStrip2");
            this.contextMenuStrip2.Click += new System.EventHandler(this.contextMenuStrip2_Click);
            // 
            // toolStripMenuItem21
            // 
            resources.ApplyResources(this.toolStripMenuItem21, "toolStripMenuItem21");
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            // 
            // toolStripMenuItem22
            // 
            resources.ApplyResources(this.toolStripMenuItem22, "toolStripMenuItem22");
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            // 
            // toolStripMenuItem23
            // 
            resources.ApplyResources(this.toolStripMenuItem23, "toolStripMenuItem23");
            this.toolStripMenuItem23.Name = "toolStripMenuItem23";
            // 
            // lvDISongs
            // 
            resources.ApplyResources(this.lvDISongs, "lvDISongs");
            this.lvDISongs.FullRowSelect = true;
            this.lvDISongs.HideSelection = false;
            this.lvDISongs.Name = "lvDISongs";
            this.lvDISongs.ShowItemToolTips = true;
            this.lvDISongs.UseCompatibleStateImageBehavior = false;
            this.lvDISongs.View = System.Windows.Forms.View.Details;
            this.lvDISongs.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.lvDISongs_ItemMouseHover);
            this.lvDISongs.DoubleClick += new System.EventHandler(this.lvDISongs_DoubleClick);
            this.lvDISongs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvDISongs_MouseUp);
            this.lvDISongs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvDISongs_MouseMove);
            this.lvDISongs.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvDISongs_ItemSelectionChanged);
            this.lvDISongs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvDISongs_KeyPress);
            // 
            // MdiChild2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvDISongs);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.menuStrip2);
            this.MainMenuStrip = this.menuStrip2;
            this.Name = "MdiChild2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MdiChild2_FormClosing);
            this.menuStrip2.ResumeLayout(false);
            this.menuStrip2.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip2;
        private System.Windows.Forms.ToolStripMenuItem menuDatei;
        private System.Windows.Forms.ToolStripMenuItem menuSchliessen;
        private System.Windows.Forms.ToolStripMenuItem menuPrintSetup;
        private System.Windows.Forms.ToolStripMenuItem menuPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem menuPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        internal System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ImageList imlCDSongs;
        private System.Windows.Forms.ImageList imlDBSongs;
        private System.Windows.Forms.ToolStripMenuItem menuBearbeiten;
        private System.Windows.Forms.ToolStripMenuItem menuBearbeitenWavAbspielen;
        private System.Windows.Forms.ToolStripMenuItem menuBearbeitenMp3Erstellen;
        private System.Windows.Forms.ToolStripMenuItem menuBearbeitenMp3Abspielen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnBearbeitenWavAbspielen;
        private System.Windows.Forms.ToolStripButton btnBearbeitenMp3Erstellen;
        private System.Windows.Forms.ToolStripButton btnBearbeitenMp3Abspielen;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem21;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem22;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem23;
        private System.Windows.Forms.ListView lvDISongs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem menuStop;
        private System.Windows.Forms.ToolStripMenuItem menuPause;
        private System.Windows.Forms.ToolStripMenuItem menuNext;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnStop;
        private System.Windows.Forms.ToolStripButton btnPause;
        private System.Windows.Forms.ToolStripButton btnNext;
        private System.Windows.Forms.ToolStripMenuItem menuPrintDirect;
    }
}
