/*
 * Asks what to do with a disc the database already holds. The caller fills the internal labels and
 * lvSearch, then reads which button closed the dialog from DialogResult.
 */
using System;
using System.Windows.Forms;

namespace WinCddbM
{
	/// <summary>
	/// The disc stored before: OK stores it again, Ignore deletes the stored one, Cancel stores
	/// nothing.
	/// </summary>
	public class cStoredSong : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		internal System.Windows.Forms.Label DBartist;
		internal System.Windows.Forms.Label DBalbum;
		internal System.Windows.Forms.Label DBgenre;
		internal System.Windows.Forms.Label DByear;
		internal System.Windows.Forms.Label DBcount;
		internal System.Windows.Forms.ListView lvSearch;
		/// <summary>
		/// Enter and Escape both give Cancel, because AcceptButton and CancelButton are btnCancel.
		/// Only a click on OK or Ignore changes the stored data.
		/// </summary>
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnIgnore;
		private System.Windows.Forms.Button btnCancel;

		public cStoredSong()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cStoredSong));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.DBartist = new System.Windows.Forms.Label();
			this.DBalbum = new System.Windows.Forms.Label();
			this.DBgenre = new System.Windows.Forms.Label();
			this.DByear = new System.Windows.Forms.Label();
			this.DBcount = new System.Windows.Forms.Label();
			this.lvSearch = new System.Windows.Forms.ListView();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnIgnore = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			resources.ApplyResources(this.DBartist, "DBartist");
			this.DBartist.Name = "DBartist";
			resources.ApplyResources(this.DBalbum, "DBalbum");
			this.DBalbum.Name = "DBalbum";
			resources.ApplyResources(this.DBgenre, "DBgenre");
			this.DBgenre.Name = "DBgenre";
			resources.ApplyResources(this.DByear, "DByear");
			this.DByear.Name = "DByear";
			resources.ApplyResources(this.DBcount, "DBcount");
			this.DBcount.Name = "DBcount";
			resources.ApplyResources(this.lvSearch, "lvSearch");
			this.lvSearch.FullRowSelect = true;
			this.lvSearch.Name = "lvSearch";
			this.lvSearch.UseCompatibleStateImageBehavior = false;
			this.lvSearch.View = System.Windows.Forms.View.Details;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnIgnore.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			resources.ApplyResources(this.btnIgnore, "btnIgnore");
			this.btnIgnore.Name = "btnIgnore";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.AcceptButton = this.btnCancel;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.DBartist);
			this.Controls.Add(this.DBalbum);
			this.Controls.Add(this.DBgenre);
			this.Controls.Add(this.DByear);
			this.Controls.Add(this.DBcount);
			this.Controls.Add(this.lvSearch);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnIgnore);
			this.Controls.Add(this.btnCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "cStoredSong";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
