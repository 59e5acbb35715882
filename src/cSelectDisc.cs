/*
 * A modal dialog that lists disc query results and lets the user pick one. The collection
 * constructor fills the list box. OK or a double-click stores the selected item in
 * SelectedQueryResult and closes with DialogResult.OK, while Cancel closes with
 * DialogResult.Cancel and leaves the property untouched.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FreeDB;
namespace WinCddbM
{
	/// <summary>
	/// Summary description for SelectDisc.
	/// </summary>
	public class cSelectDisc : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays null unless OK is pressed with an item selected or the property is set.
		/// </summary>
		QueryResult m_SelectedQueryResult;
		QueryResultCollection m_results;
		
		#region private variables
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox LBQueryResults;
		private System.Windows.Forms.Button btnOkay;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		public cSelectDisc()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public QueryResult SelectedQueryResult
		{
			get {return m_SelectedQueryResult;}
			set {m_SelectedQueryResult = value;}
		}
		
		/// <summary>
		/// InitializeComponent must run before the loop so LBQueryResults exists; items are stored
		/// as QueryResult objects and shown through ToString.
		/// </summary>
		public cSelectDisc(QueryResultCollection results)
		{
			m_results = results;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			foreach (QueryResult result in m_results)
				LBQueryResults.Items.Add(result);
		}

		/// <summary>
		/// Also wired to the list's double-click. With nothing selected the dialog still returns OK
		/// and keeps the previous value; setting DialogResult closes the modal form.
		/// </summary>
		private void btnOkay_Click(object sender, System.EventArgs e)
		{
			if (LBQueryResults.SelectedIndex != -1)
				m_SelectedQueryResult = (QueryResult)LBQueryResults.SelectedItem;
			this.DialogResult = DialogResult.OK;
		}
		
		
		#region code by Windows Form Designer
		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cSelectDisc));
            this.label1 = new System.Windows.Forms.Label();
            this.LBQueryResults = new System.Windows.Forms.ListBox();
            this.btnOkay = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // LBQueryResults
            // 
            resources.ApplyResources(this.LBQueryResults, "LBQueryResults");
            this.LBQueryResults.Name = "LBQueryResults";
            this.LBQueryResults.DoubleClick += new System.EventHandler(this.btnOkay_Click);
            // 
            // btnOkay
            // 
            resources.ApplyResources(this.btnOkay, "btnOkay");
            this.btnOkay.Name = "btnOkay";
            this.btnOkay.UseVisualStyleBackColor = true;
            this.btnOkay.Click += new System.EventHandler(this.btnOkay_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cSelectDisc
            // 
            this.AcceptButton = this.btnOkay;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOkay);
            this.Controls.Add(this.LBQueryResults);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "cSelectDisc";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

		}
		#endregion
	}
}
