/*
 * Tests ripping, MP3 encoding and playback through the main window. Each test rips tracks of the
 * test disc to WAV files under Music, then encodes or plays them. Lengths are checked by summing
 * MPEG frames and by timing the button clicks that play.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static WinCddbM.Tests.TestEnvironment;

namespace WinCddbM.Tests
{
	public class AudioTests
	{
		/// <summary>
		/// Rips the given rows to WAV files, so later steps find them under Music.
		/// </summary>
		static MdiChild1 LoadAndRip(MdiParent parent, params int[] rows)
		{
			MdiChild1 child = LoadCD(parent);
			Select(child, "lvCDSongs", rows);
			Click(child, "btnBearbeitenWavErstellen");
			return child;
		}

		/// <summary>
		/// Adds SampleCount / SampleRate for each frame until LoadFromStream returns null at the
		/// end of the stream. For example, a Layer III frame of 1152 samples at 44100 Hz adds about
		/// 0.026 s. Any frame that is not Layer III fails the test.
		/// </summary>
		static double Mp3Seconds(string strFile)
		{
			double dSeconds = 0;
			using(FileStream stream = File.OpenRead(strFile))
			{
				NAudio.Wave.Mp3Frame frame;
				while((frame = NAudio.Wave.Mp3Frame.LoadFromStream(stream)) != null)
				{
					Assert.Equal(NAudio.Wave.MpegLayer.Layer3, frame.MpegLayer);
					dSeconds += (double)frame.SampleCount / frame.SampleRate;
				}
			}
			return dSeconds;
		}

		/// <summary>
		/// The elapsed time measures the playback because the click returns only after the selected
		/// files have played. Two rows of 2 s and 1 s therefore take at least about 3 s.
		/// </summary>
		static double Play(Form child, string strButton, params int[] rows)
		{
			Select(child, child is MdiChild1 ? "lvCDSongs" : "lvDISongs", rows);
			Stopwatch watch = Stopwatch.StartNew();
			Click(child, strButton);
			return watch.Elapsed.TotalSeconds;
		}

		[Fact]
		public void CreateMp3AndPlayWavAndMp3FromTheCDWindow()
		{
			Setup();
			using(MdiParent parent = StartMainWindow())
			{
				MdiChild1 child = LoadAndRip(parent, 0, 1);
				LameEncDllFound(child);
				ListView lv = Select(child, "lvCDSongs", 0, 1);
				Click(child, "btnBearbeitenMp3Erstellen");
				// Track one lasts 2 s and track two 1 s, so each MP3 length must fall within a few
				// tenths of a second.
				Assert.InRange(Mp3Seconds(Path.Combine(Music, "Band - 01 One.mp3")), 1.9, 2.2);
				Assert.InRange(Mp3Seconds(Path.Combine(Music, "Band - 02 Two.mp3")), 0.9, 1.2);
				Assert.Equal("True", Cell(lv, 1, 2));

				Assert.InRange(Play(child, "btnBearbeitenWavAbspielen", 0, 1), 2.8, 8);
				Assert.InRange(Play(child, "btnBearbeitenMp3Abspielen", 0, 1), 2.8, 8);
				Assert.False(parent.m_MediaPlayer.Opened);
			}
		}

		[Fact]
		public void CreateMp3AndPlayFromTheFolderWindow()
		{
			Setup();
			using(MdiParent parent = StartMainWindow())
			{
				LoadAndRip(parent, 0);
				// The WAV is moved to Root under another name, and the MP3 is then expected next
				// to it as a.mp3.
				File.Move(Path.Combine(Music, "Band - 01 One.wav"), Path.Combine(Root, "a.wav"));
				MdiChild2 child = FolderWindowTests.OpenFolder(parent, Root);
				LameEncDllFound(child);
				ListView lv = Select(child, "lvDISongs", 0);
				Click(child, "btnBearbeitenMp3Erstellen");
				Assert.InRange(Mp3Seconds(Path.Combine(Root, "a.mp3")), 1.9, 2.2);
				Assert.Equal("True", Cell(lv, 0, 2));
				Assert.InRange(Play(child, "btnBearbeitenWavAbspielen", 0), 1.8, 6);
				Assert.InRange(Play(child, "btnBearbeitenMp3Abspielen", 0), 1.8, 6);
			}
		}

		[Fact]
		public void AFileThatCannotBePlayedIsPassedOver()
		{
			Setup();
			using(MdiParent parent = StartMainWindow())
			{
				MdiChild1 child = LoadAndRip(parent, 0, 1);
				// With track two's WAV gone, only track one's 2 s can play, and the selection is
				// still emptied.
				File.Delete(Path.Combine(Music, "Band - 02 Two.wav"));
				Assert.InRange(Play(child, "btnBearbeitenWavAbspielen", 0, 1), 1.8, 6);
				Assert.Empty(Field<ListView>(child, "lvCDSongs").SelectedItems);
			}
		}

		[Fact]
		public void EscapeDuringEncodingEndsTheBatchAndRecyclesThePartialMp3()
		{
			Setup();
			using(MdiParent parent = StartMainWindow())
			{
				MdiChild1 child = LoadAndRip(parent, 0, 1);
				LameEncDllFound(child);
				ListView lv = Select(child, "lvCDSongs", 0, 1);
				child.OnMessage += (s, strMessage, bError, b) =>
				{
					// Char 27 is Escape. It is sent while the first MP3 is being made, so no MP3
					// remains and the second row stays selected, unprocessed.
					if(strMessage.EndsWith(".mp3")) Call(child, "lvCDSongs_KeyPress", lv, new KeyPressEventArgs((char)27));
				};
				Click(child, "btnBearbeitenMp3Erstellen");
				Assert.Empty(Directory.GetFiles(Music, "*.mp3"));
				Assert.Equal("False", Cell(lv, 0, 2));
				Assert.True(lv.Items[1].Selected);
			}
		}

		[Fact]
		public void WithoutLameEncDllNoMp3IsCreated()
		{
			Setup();
			Assert.False(File.Exists(Path.Combine(Application.StartupPath, "lame_enc.dll")));
			using(MdiParent parent = StartMainWindow())
			{
				MdiChild1 child = LoadAndRip(parent, 0);
				Select(child, "lvCDSongs", 0);
				Assert.True(Field<ToolStripButton>(child, "btnBearbeitenWavAbspielen").Enabled);
				Assert.False(Field<ToolStripButton>(child, "btnBearbeitenMp3Erstellen").Enabled);
			}
		}

		[Fact]
		public void SoundOptionsAreStoredAndAppliedToWhatPlays()
		{
			Setup();
			using(MdiParent parent = StartMainWindow())
			{
				LoadAndRip(parent, 0);
				parent.m_MediaPlayer.Open(Path.Combine(Music, "Band - 01 One.wav"));
				parent.m_MediaPlayer.Play();
				parent.mnuSoundOptions_Click(parent, EventArgs.Empty);
				cSoundOptions options = Application.OpenForms.OfType<cSoundOptions>().Single(f => f.Owner == parent);
				Field<TrackBar>(options, "tbVolume").Value = 37;
				// The trackbar value reaches the player and the stored setting multiplied by ten:
				// 37 becomes 370.
				Assert.Equal(370, parent.m_MediaPlayer.VolumeAll);
				Assert.Equal(370, parent.SoundOptionVolume);

				// The progress slider seeks.
				TrackBar tbProgress = Field<TrackBar>(options, "tbProgress");
				tbProgress.Value = 1;
				Call(options, "tbProgress_MouseUp", tbProgress, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				// After the mouse-up handler, slider value 1 must put CurrentPosition between 1000
				// and 1500.
				Assert.InRange(parent.m_MediaPlayer.CurrentPosition, 1000UL, 1500UL);
				options.Close();
				parent.m_MediaPlayer.Close();
			}
			using(MdiParent parent = StartMainWindow())
			{
				parent.mnuSoundOptions_Click(parent, EventArgs.Empty);
				cSoundOptions options = Application.OpenForms.OfType<cSoundOptions>().Single(f => f.Owner == parent);
				// A new main window reads the stored 37 back, so the value outlives the first
				// window.
				Assert.Equal(37, Field<TrackBar>(options, "tbVolume").Value);
				Field<TrackBar>(options, "tbVolume").Value = 50;
				options.Close();
			}
		}
	}
}
