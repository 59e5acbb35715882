/*
 * Drives the folder window through the main window's menus, using a real temporary folder of empty
 * sound files. OpenFolder sets the folder dialog's path and queues an accept click before pressing
 * the menu, so the modal dialog returns at once. Each test then works on the MdiChild2 that
 * OpenFolder returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static WinCddbM.Tests.TestEnvironment;

namespace WinCddbM.Tests
{
	public class FolderWindowTests
	{
		/// <summary>
		/// File, Open folder, the folder chosen in the dialog.
		/// </summary>
		public static MdiChild2 OpenFolder(MdiParent parent, string strFolder)
		{
			Field<FolderBrowserDialog>(parent, "folderBrowserDialog1").SelectedPath = strFolder;
			// This is queued before the click because the menu handler waits in the modal dialog
			// until it is accepted.
			OnForm(f => f.Owner == parent || f.GetType().FullName.Contains("FolderBrowser"), f => f.AcceptButton.PerformClick());
			Click(parent, "mnuOeffnen");
			// Last is used because a newly opened folder window is added after any that are
			// already open.
			return parent.MdiChildren.OfType<MdiChild2>().Last();
		}

		static string Folder()
		{
			string strFolder = Path.Combine(Root, "folder");
			Directory.CreateDirectory(strFolder);
			// Each file has its own size so the size columns can be told apart. 2000 bytes show as
			// 1.95 KB, since 2000 / 1024 = 1.953.
			File.WriteAllBytes(Path.Combine(strFolder, "a.wav"), new byte[100]);
			File.WriteAllBytes(Path.Combine(strFolder, "a.mp3"), new byte[2000]);
			// Together these give one row with both files, one with only a WAV and one with only
			// an MP3.
			File.WriteAllBytes(Path.Combine(strFolder, "b.wav"), new byte[300]);
			File.WriteAllBytes(Path.Combine(strFolder, "c.mp3"), new byte[400]);
			return strFolder;
		}

		[Fact]
		public void OpenFolderListsEachNameOnceWithItsFiles()
		{
			Setup();
			string strFolder = Folder();
			using(MdiParent parent = StartMainWindow())
			{
				MdiChild2 child = OpenFolder(parent, strFolder);
				ListView lv = Field<ListView>(child, "lvDISongs");
				// Subitems are read in the order 3, 1, 2, 4, 5: name, WAV present, MP3 present,
				// WAV size, MP3 size. An absent size is empty, which leaves the extra space in the
				// rows for b and c.
				Assert.Equal(new[] { "a True True 100  B 1.95 KB", "b True False 300  B ", "c False True  400  B" },
					lv.Items.Cast<ListViewItem>().Select(i => string.Join(" ", new[] { 3, 1, 2, 4, 5 }.Select(n => i.SubItems[n].Text))));
				// The same folder again brings its window to the front.
				Assert.Same(child, OpenFolder(parent, strFolder));
				Assert.Single(parent.MdiChildren.OfType<MdiChild2>());
			}
		}

		[Fact]
		public void RecycleWavFromTheRightClickMenu()
		{
			Setup();
			string strFolder = Folder();
			using(MdiParent parent = StartMainWindow())
			{
				MdiChild2 child = OpenFolder(parent, strFolder);
				ListView lv = Select(child, "lvDISongs", 0);
				ContextMenuStrip menu = Field<ContextMenuStrip>(child, "contextMenuStrip2");
				// The first item is enabled and selected so that the handler, called directly,
				// acts on it.
				menu.Items[0].Enabled = true;
				menu.Items[0].Select();
				// Answering Yes lets the handler go on and remove the WAV file of the selected
				// row.
				OnForm(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = DialogResult.Yes);
				Call(child, "contextMenuStrip2_Click", menu, EventArgs.Empty);
				Assert.False(File.Exists(Path.Combine(strFolder, "a.wav")));
				Assert.True(File.Exists(Path.Combine(strFolder, "a.mp3")));
				Assert.Equal("False", Cell(lv, 0, 1));
			}
		}

		[Fact]
		public void DoubleClickStartsThePlayerWithTheFilesOfTheRow()
		{
			Setup();
			string strFolder = Folder();
			string strLog = Path.Combine(Root, "player.log");
			Environment.SetEnvironmentVariable("WINPLAYERM_LOG", strLog);
			// The player's stand-in lies beside the program; under the tests the program started is the test host.
			Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(typeof(MdiParent).Assembly.Location) + ":" + Environment.GetEnvironmentVariable("PATH"));
			using(MdiParent parent = StartMainWindow())
			{
				MdiChild2 child = OpenFolder(parent, strFolder);
				Select(child, "lvDISongs", 0);
				Call(child, "lvDISongs_DoubleClick", child, EventArgs.Empty);
				// Polls at most 50 times 100 ms, about five seconds, because the log appears only
				// once the started player has run.
				for(int i = 0; i < 50 && !File.Exists(strLog); i++) System.Threading.Thread.Sleep(100);
				// The player gets one /f argument for each file of the row, WAV before MP3.
				Assert.Equal("/f " + strFolder + "\\a.wav /f " + strFolder + "\\a.mp3", File.ReadAllText(strLog).Trim());
			}
		}
	}
}
