/*
 * Loads one MP3 file's ID3v1 tag into Id3v1 in the constructor, before the form is shown. Load
 * copies the tag fields into the text boxes, and Save parses them back and writes the tag to the
 * same file. Cancel or Escape closes the form without writing.
 */
using System;
using System.Windows.Forms;

namespace WinCddbM
{
	/// <summary>
	/// Shows the ID3v1 tag of an MP3 file, lets it be edited and writes it.
	/// </summary>
	public class cId3v1Info : System.Windows.Forms.Form
	{
		string m_strFile;
		public Id3v1Info Id3v1 = new Id3v1Info();

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox tbTitle;
		private System.Windows.Forms.TextBox tbArtist;
		private System.Windows.Forms.TextBox tbAlbum;
		private System.Windows.Forms.TextBox tbYear;
		private System.Windows.Forms.TextBox tbComment;
		private System.Windows.Forms.TextBox tbTrack;
		private System.Windows.Forms.TextBox tbGenre;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;

		public cId3v1Info(string strFile)
		{
			InitializeComponent();
			m_strFile = strFile;
			Text = strFile;
			Id3v1.Read(strFile);
		}

		private void cId3v1Info_Load(object sender, EventArgs e)
		{
			tbTitle.Text = Id3v1.Title;
			tbArtist.Text = Id3v1.Artist;
			tbAlbum.Text = Id3v1.Album;
			tbYear.Text = Id3v1.Year;
			tbComment.Text = Id3v1.Comment;
			tbTrack.Text = Id3v1.TrackNumber.ToString();
			tbGenre.Text = Id3v1.Genre.ToString();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			byte byTrack, byGenre;
			// Byte.TryParse rejects empty text, signs and values above 255. So "999", which the
			// three-character box allows, shows the message, writes nothing and leaves the form
			// open.
			if(!Byte.TryParse(tbTrack.Text, out byTrack) || !Byte.TryParse(tbGenre.Text, out byGenre))
			{
				MessageBox.Show(this, Language.Resourcen.strId3v1Number, Text);
				return;
			}
			Id3v1.Title = tbTitle.Text;
			Id3v1.Artist = tbArtist.Text;
			Id3v1.Album = tbAlbum.Text;
			Id3v1.Year = tbYear.Text;
			Id3v1.Comment = tbComment.Text;
			Id3v1.TrackNumber = byTrack;
			Id3v1.Genre = byGenre;
			// Reached only when both numbers parsed. The title, artist and album boxes are capped
			// at 30 characters, the year at 4 and the comment at 28, the ID3v1 field sizes.
			Id3v1.Write(m_strFile);
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cId3v1Info));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.tbTitle = new System.Windows.Forms.TextBox();
			this.tbArtist = new System.Windows.Forms.TextBox();
			this.tbAlbum = new System.Windows.Forms.TextBox();
			this.tbYear = new System.Windows.Forms.TextBox();
			this.tbComment = new System.Windows.Forms.TextBox();
			this.tbTrack = new System.Windows.Forms.TextBox();
			this.tbGenre = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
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
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			resources.ApplyResources(this.tbTitle, "tbTitle");
			this.tbTitle.MaxLength = 30;
			this.tbTitle.Name = "tbTitle";
			resources.ApplyResources(this.tbArtist, "tbArtist");
			this.tbArtist.MaxLength = 30;
			this.tbArtist.Name = "tbArtist";
			resources.ApplyResources(this.tbAlbum, "tbAlbum");
			this.tbAlbum.MaxLength = 30;
			this.tbAlbum.Name = "tbAlbum";
			resources.ApplyResources(this.tbYear, "tbYear");
			this.tbYear.MaxLength = 4;
			this.tbYear.Name = "tbYear";
			resources.ApplyResources(this.tbComment, "tbComment");
			this.tbComment.MaxLength = 28;
			this.tbComment.Name = "tbComment";
			resources.ApplyResources(this.tbTrack, "tbTrack");
			this.tbTrack.MaxLength = 3;
			this.tbTrack.Name = "tbTrack";
			resources.ApplyResources(this.tbGenre, "tbGenre");
			this.tbGenre.MaxLength = 3;
			this.tbGenre.Name = "tbGenre";
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.Name = "btnSave";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.AcceptButton = this.btnSave;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.tbTitle);
			this.Controls.Add(this.tbArtist);
			this.Controls.Add(this.tbAlbum);
			this.Controls.Add(this.tbYear);
			this.Controls.Add(this.tbComment);
			this.Controls.Add(this.tbTrack);
			this.Controls.Add(this.tbGenre);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "cId3v1Info";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.cId3v1Info_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
