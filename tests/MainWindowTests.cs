/*
 * Starts the main window under different settings and checks the drive menus, the missing-disc
 * message, the disclaimer dialog and the trace file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static WinCddbM.Tests.TestEnvironment;

namespace WinCddbM.Tests
{
	public class MainWindowTests
	{
		[Fact]
		public void TheMainWindowOffersLoadCDForEachDrive()
		{
			Setup();
			// Drives are separated by ';', and each one becomes an entry, in this order, in both
			// the menu and the toolbar drop-down.
			Options.Options.Settings["CDDrives"] = Drive + ";E";
			using(MdiParent parent = StartMainWindow())
			{
				Assert.Equal(new[] { Drive, "E" }, Field<ToolStripMenuItem>(parent, "mnuCDLaden").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
				Assert.Equal(new[] { Drive, "E" }, Field<ToolStripDropDownButton>(parent, "btnCDLaden").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
				Assert.Equal(7, parent.imageList1.Images.Count);
			}
		}

		[Fact]
		public void ADriveWithoutDiscOpensNoWindow()
		{
			Setup();
			// With the drive folder removed there is nothing to read, so LoadCD returns null and
			// the status bar says so.
			Directory.Delete(Drive, true);
			using(MdiParent parent = StartMainWindow())
			{
				Assert.Null(LoadCD(parent));
				Assert.StartsWith("Could not find", Field<ToolStripStatusLabel>(parent, "statusLabel").Text);
			}
		}

		[Fact]
		public void TheDisclaimerDialogOpensAndCloses()
		{
			Setup();
			using(MdiParent parent = StartMainWindow())
			{
				string strText = null;
				OnForm(f => f is cDisclaimer, f => { strText = Field<Label>(f, "label1").Text; Field<Button>(f, "btnOK").PerformClick(); });
				Click(parent, "mnuDisclaimer");
				Assert.Contains("warranty", strText);
			}
		}

		[Fact]
		public void TheTraceIsWrittenUpToItsLevel()
		{
			// Setup gets 3 here, so the trace holds the album line but no entries that mention
			// MdiFilename.
			Setup(3);
			using(MdiParent parent = StartMainWindow())
				LoadCD(parent);
			string strTrace = File.ReadAllText(Path.Combine(Root, "trace.log"));
			Assert.Contains("CD album: \"Tones\"", strTrace);
			Assert.DoesNotContain("MdiFilename", strTrace);
		}
	}
}
