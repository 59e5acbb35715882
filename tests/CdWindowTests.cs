/*
 * Tests the CD window against the test drive's three-track disc. It covers listing tracks with
 * CD-Text and FreeDB data, choosing among FreeDB matches, ripping, cancelling a rip, playback
 * control, the remembered splitter, the CDDB query and the file-name mask. Cells are read with
 * Cell(list, row, column).
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FreeDB;
using Xunit;
using static WinCddbM.Tests.TestEnvironment;

namespace WinCddbM.Tests
{
	public class CdWindowTests
	{
		[Fact]
		public void LoadCDListsTracksWithCDTextTimesSizesAndFreeDB()
		{
			Setup();
			using(MdiParent parent = StartMainWindow())
			{
				MdiChild1 child = LoadCD(parent);
				ListView lv = Field<ListView>(child, "lvCDSongs");
				Assert.Equal(3, lv.Items.Count);
				// Row 0 holds track number, WAV present, MP3 present, title, artist, album and
				// time. Both flags are False before anything is ripped.
				Assert.Equal(new[] { "1", "False", "False", "One", "Band", "Tones", "00:02" }, Enumerable.Range(0, 7).Select(i => Cell(lv, 0, i)));
				Assert.Equal("Guest", Cell(lv, 2, 4));
				Assert.Equal("00:01", Cell(lv, 1, 6));
				Assert.Equal("Track01.cda", Cell(lv, 0, 10));
				// 00:05 is the sum of the tracks' 2 s, 1 s and 2 s.
				Assert.Equal("00:05", Field<Label>(child, "CDtime").Text);
				Assert.Equal("Tones", Field<Label>(child, "DBalbum").Text);
				Assert.Equal("1999", Field<Label>(child, "DByear").Text);
				Assert.Equal("DB Three", Cell(Field<ListView>(child, "lvDBSongs"), 2, 1));
				Assert.EndsWith("(1)", child.Text);
				// The same drive again brings its window to the front.
				Assert.Same(child, LoadCD(parent));
				Assert.Single(parent.MdiChildren.OfType<MdiChild1>());
			}
		}

		[Fact]
		public void SeveralFreeDBMatchesArePickedOrCancelled()
		{
			Setup();
			// A second FreeDB entry in the misc category gives two matches, so the selection
			// dialog appears.
			WriteFreeDB("misc", "Other Band", "Other Tones");
			using(MdiParent parent = StartMainWindow())
			{
				int nOffered = 0;
				OnForm(f => f is cSelectDisc, f =>
				{
					ListBox lb = Field<ListBox>(f, "LBQueryResults");
					nOffered = lb.Items.Count;
					// Picks the row whose Category is misc, whatever order the matches come in.
					lb.SelectedIndex = lb.Items.Cast<QueryResult>().ToList().FindIndex(r => r.Category == "misc");
					Field<Button>(f, "btnOkay").PerformClick();
				});
				MdiChild1 child = LoadCD(parent);
				Assert.Equal(2, nOffered);
				Assert.Equal("Other Tones", Field<Label>(child, "DBalbum").Text);

				bool bMessage = false;
				child.Close();
				OnForm(f => f is cSelectDisc, f =>
				{
					// Cancel raises a message box. The nested handler records that and closes the
					// box so LoadCD can finish.
					OnForm(m => m.GetType().Name == "MessageBoxForm", m => { bMessage = true; m.Close(); });
					Field<Button>(f, "btnCancel").PerformClick();
				});
				child = LoadCD(parent);
				Assert.True(bMessage);
				Assert.Equal("", Field<Label>(child, "DBalbum").Text);
				Assert.Equal("One", Cell(Field<ListView>(child, "lvCDSongs"), 0, 3));

				// OK with no line chosen loads the disc without FreeDB data too.
				child.Close();
				OnForm(f => f is cSelectDisc, f => Field<Button>(f, "btnOkay").PerformClick());
				child = LoadCD(parent);
				Assert.Equal("", Field<Label>(child, "DBalbum").Text);
				Assert.EndsWith(Language.Resourcen.strDBerror, Field<ToolStripStatusLabel>(parent, "statusLabel").Text);
			}
		}

		[Fact]
		public void RipWritesTheSelectedTracksAsWavFiles()
		{
			Setup();
			using(MdiParent parent = StartMainWindow())
			{
				MdiChild1 child = LoadCD(parent);
				ListView lv = Select(child, "lvCDSongs", 0, 2);
				Click(child, "btnBearbeitenWavErstellen");
				// Two seconds of CD audio are 2 × 75 sectors of 2352 bytes, plus the 44-byte WAV
				// header: 352,844 bytes.
				Assert.Equal(2 * 75 * 2352 + 44, new FileInfo(Path.Combine(Music, "Band - 01 One.wav")).Length);
				Assert.Equal(2 * 75 * 2352 + 44, new FileInfo(Path.Combine(Music, "Guest - 03 Three.wav")).Length);
				Assert.False(File.Exists(Path.Combine(Music, "Band - 02 Two.wav")));
				Assert.Equal(new[] { "True", "False", "True" }, lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
			}
		}

		[Fact]
		public void EscapeDuringARipEndsTheBatchAndRecyclesThePartialFile()
		{
			Setup();
			using(MdiParent parent = StartMainWindow())
			{
				MdiChild1 child = LoadCD(parent);
				ListView lv = Select(child, "lvCDSongs", 0, 1);
				child.OnMessage += (s, strMessage, bError, b) =>
				{
					// Escape is sent at the first track's create message. Its partial file is then
					// recycled, and the second selected row is left undone.
					if(strMessage.StartsWith(Language.Resourcen.strCreate)) Call(child, "lvCDSongs_KeyPress", lv, new KeyPressEventArgs((char)27));
				};
				Click(child, "btnBearbeitenWavErstellen");
				Assert.Empty(Directory.GetFiles(Music));
				Assert.Equal("False", Cell(lv, 0, 1));
				Assert.True(lv.Items[1].Selected);
			}
		}

		[Fact]
		public void AWavOfTheWrongSizeIsMarked()
		{
			Setup();
			File.WriteAllBytes(Path.Combine(Music, "Band - 02 Two.wav"), new byte[1000]);
			using(MdiParent parent = StartMainWindow())
			{
				ListView lv = Field<ListView>(LoadCD(parent), "lvCDSongs");
				// A WAV whose size does not fit the track's length shows strHeaderWavSize instead
				// of True or False, and column 8 shows that size.
				Assert.Equal(Language.Resourcen.strHeaderWavSize, Cell(lv, 1, 1));
				Assert.Equal("1,000  B", Cell(lv, 1, 8));
			}
		}

		[Fact]
		public void PlayCDPlaysTheSelectedTracksOneAfterAnother()
		{
			Setup();
			using(MdiParent parent = StartMainWindow())
			{
				MdiChild1 child = LoadCD(parent);
				ListView lv = Select(child, "lvCDSongs", 0, 1);
				Stopwatch watch = Stopwatch.StartNew();
				Click(child, "btnBearbeitenCDAbspielen");
				// Tracks one and two last 3 s together, and the click returns only after both have
				// played.
				Assert.InRange(watch.Elapsed.TotalSeconds, 2.8, 8);
				Assert.Empty(lv.SelectedItems);
				Assert.Equal(CDDeviceStatus.Stopped, parent.m_cdDevice.Status);
				Assert.False(Field<ToolStripButton>(child, "btnBearbeitenCDAbspielen").Checked);
			}
		}

		[Fact]
		public void PauseNextAndStopControlThePlay()
		{
			Setup();
			using(MdiParent parent = StartMainWindow())
			{
				MdiChild1 child = LoadCD(parent);
				Select(child, "lvCDSongs", 0, 1, 2);
				int nTracks = 0;
				// Starts as NoDisc, so the later assertion passes only if the handler read Paused.
				CDDeviceStatus paused = CDDeviceStatus.NoDisc;
				// In the first track Pause pauses and plays on, Next goes on to the second, then Stop ends the play.
				OnForm(f => f is cSoundOptions, f =>
				{
					Click(child, "btnPause");
					paused = parent.m_cdDevice.Status;
					Click(child, "btnPause");
					nTracks = parent.m_cdDevice.CurrentTrack;
					Click(child, "btnNext");
					// The inner handler waits until the device reaches track 2 before stopping,
					// which proves Next moved on.
					OnForm(g => g is cSoundOptions && parent.m_cdDevice.CurrentTrack == 2, g => Click(child, "btnStop"));
				});
				Stopwatch watch = Stopwatch.StartNew();
				Click(child, "btnBearbeitenCDAbspielen");
				Assert.Equal(CDDeviceStatus.Paused, paused);
				Assert.Equal(1, nTracks);
				// Under 1.9 s means the play ended before even track one's 2 s had passed, so Stop
				// cut it short.
				Assert.InRange(watch.Elapsed.TotalSeconds, 0, 1.9);
				Assert.Empty(Field<ListView>(child, "lvCDSongs").SelectedItems);
			}
		}

		[Fact]
		public void ClosingTheWindowStopsThePlayAndTheSplitterIsRemembered()
		{
			Setup();
			using(MdiParent parent = StartMainWindow())
			{
				MdiChild1 child = LoadCD(parent);
				Field<SplitContainer>(child, "splitContainer3").SplitterDistance = 123;
				Select(child, "lvCDSongs", 0, 1);
				OnForm(f => f is cSoundOptions, f => child.Close());
				Stopwatch watch = Stopwatch.StartNew();
				Click(child, "btnBearbeitenCDAbspielen");
				Assert.InRange(watch.Elapsed.TotalSeconds, 0, 1.9);
				Assert.Equal(CDDeviceStatus.Stopped, parent.m_cdDevice.Status);
				// Closing the window writes the splitter distance under the user's registry key.
				Assert.Equal(123, Microsoft.Win32.Registry.CurrentUser.OpenSubKey(parent.getRegistryKey).GetValue("WindowPositionSplitter3"));
				// The disc's next window comes back with it.
				Assert.InRange(Field<SplitContainer>(LoadCD(parent), "splitContainer3").SplitterDistance, 120, 126);
			}
		}

		[Fact]
		public void TheDiscIdFollowsTheCddbRules()
		{
			Setup();
			CDDrive drive = new CDDrive();
			drive.Open(Drive[0]);
			drive.Refresh();
			// The CDDB query gives the disc id, 3 tracks, their start frames 150, 300 and 375 at
			// 75 frames a second, and 7 s in total, which is the lead-out at 525 frames / 75.
			Assert.Equal(DiscId + " 3 150 300 375 7", drive.GetCDDBQuery());
		}

		[Fact]
		public void FileNamesFollowTheMaskAndTheNameSource()
		{
			Setup();
			Options.Options.Settings["FileMask"] = "%L%\\%A%b%-%b%N%b%T%x";
			Options.Options.Settings["CharsOrig"] = "&";
			Options.Options.Settings["CharsRepl"] = "+";
			Options.Options.Settings["NameSource"] = "1";
			// The expected name shows & replaced by + through CharsOrig and CharsRepl, the
			// artist's slash turned into _ and double quotes into single ones. NameSource 1 uses
			// the CD-Text title, album and artist.
			Assert.Equal("Al+bum\\A_B - 07 T'i'tle", MdiChild1.BuildFilename(7, "T\"i\"tle", "Al&bum", "A/B", "Song", "DB Album", "DB Artist"));
			Options.Options.Settings["NameSource"] = "2";
			// NameSource 2 takes album and artist from the database values and uses the song name
			// in place of the title.
			Assert.Equal("DB Album\\DB Artist - 07 Song", MdiChild1.BuildFilename(7, "Title", "Album", "Artist", "Song", "DB Album", "DB Artist"));
			Options.Options.Settings["NameSource"] = "3";
			// NameSource 3 falls back to the database album because the CD-Text album is empty,
			// but keeps the CD-Text artist, which is set.
			Assert.Equal("DB Album\\Artist - 07 Song", MdiChild1.BuildFilename(7, "", "", "Artist", "Song", "DB Album", "DB Artist"));
		}

		[Fact]
		public void RipMakesTheSubFoldersOfTheMask()
		{
			Setup();
			Options.Options.Settings["FileMask"] = "%A%\\%L%\\%N";
			using(MdiParent parent = StartMainWindow())
			{
				MdiChild1 child = LoadCD(parent);
				ListView lv = Select(child, "lvCDSongs", 1);
				Click(child, "btnBearbeitenWavErstellen");
				// The Band and Tones folders from the mask are created before the file is written.
				Assert.True(File.Exists(Path.Combine(Music, "Band", "Tones", "02.wav")));
				Assert.Equal("True", Cell(lv, 1, 1));
			}
		}
	}
}
