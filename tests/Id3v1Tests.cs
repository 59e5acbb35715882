/*
 * Checks the ID3v1 tag dialog opened from the CD window's right-click menu. The dialog is filled
 * from the CD data, refuses a bad track number without touching the file, and writes the tag into
 * the MP3 made from track 1. When opened again, it shows what the file holds.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static WinCddbM.Tests.TestEnvironment;

namespace WinCddbM.Tests
{
	public class Id3v1Tests
	{
		static cId3v1Info ShowTag(MdiChild1 child)
		{
			ListView lv = Select(child, "lvCDSongs", 0);
			ContextMenuStrip menu = Field<ContextMenuStrip>(child, "contextMenuStrip1");
			menu.Items[2].Enabled = true;
			menu.Items[2].Select();
			Call(child, "contextMenuStrip1_Click", menu, System.EventArgs.Empty);
			// The newest open cId3v1Info is the one this click opened.
			return Application.OpenForms.OfType<cId3v1Info>().Last();
		}

		[Fact]
		public void TheTagIsFilledFromTheCDWrittenAndKept()
		{
			Setup();
			using(MdiParent parent = StartMainWindow())
			{
				MdiChild1 child = LoadCD(parent);
				Select(child, "lvCDSongs", 0);
				Click(child, "btnBearbeitenWavErstellen");
				LameEncDllFound(child);
				Select(child, "lvCDSongs", 0);
				Click(child, "btnBearbeitenMp3Erstellen");
				string strMp3 = Path.Combine(Music, "Band - 01 One.mp3");

				cId3v1Info dialog = ShowTag(child);
				Assert.Equal(new[] { "One", "Band", "Tones", "1999", "1" }, new[] { "tbTitle", "tbArtist", "tbAlbum", "tbYear", "tbTrack" }.Select(t => Field<Control>(dialog, t).Text));
				Field<TextBox>(dialog, "tbComment").Text = "Saved";
				// A track that is no number from 0 to 255 is told and writes nothing.
				byte[] before = File.ReadAllBytes(strMp3);
				bool bMessage = false;
				// Notes that the message box appeared and closes it, so the refused save returns
				// to the test.
				OnForm(m => m.GetType().Name == "MessageBoxForm", m => { bMessage = true; m.Close(); });
				Field<TextBox>(dialog, "tbTrack").Text = "x";
				Field<Button>(dialog, "btnSave").PerformClick();
				Assert.True(bMessage);
				Assert.False(dialog.IsDisposed);
				Assert.Equal(before, File.ReadAllBytes(strMp3));

				Field<TextBox>(dialog, "tbTrack").Text = "9";
				Field<TextBox>(dialog, "tbGenre").Text = "12";
				Field<Button>(dialog, "btnSave").PerformClick();
				Id3v1Info tag = new Id3v1Info();
				tag.Read(strMp3);
				Assert.True(tag.HaveTag);
				Assert.Equal(new[] { "One", "Band", "Tones", "1999", "Saved" }, new[] { tag.Title, tag.Artist, tag.Album, tag.Year, tag.Comment });
				// Track and genre are kept as single bytes.
				Assert.Equal(new byte[] { 9, 12 }, new[] { tag.TrackNumber, tag.Genre });
				// No other tag is added before the audio.
				Assert.Equal(0xFF, File.ReadAllBytes(strMp3)[0]);

				tag.Title = "Kept";
				tag.Write(strMp3);
				// After a direct write to the file, the reopened dialog shows Kept, so it reads
				// the tag from the file and not from the CD.
				dialog = ShowTag(child);
				Assert.Equal("Kept", Field<TextBox>(dialog, "tbTitle").Text);
				dialog.Close();
			}
		}
	}
}
