using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;

namespace WinCddbM
{
	/// <summary>
	/// Helpers shared by the windows.
	/// </summary>
	internal class cCommon
	{
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		private struct SHFILEINFO
		{
			public IntPtr hIcon;
			public int iIcon;
			public uint dwAttributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
			public string szTypeName;
		};

		private const uint SHGFI_ICON = 0x100, SHGFI_SMALLICON = 0x1, SHGFI_USEFILEATTRIBUTES = 0x10;

		[DllImport("shell32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

		[DllImport("user32.dll")]
		private static extern bool DestroyIcon(IntPtr hIcon);

		/// <summary>
		/// The shell's small icon for files of the pattern, e.g. "*.wav"; a blank image of the same
		/// size where the platform has none.
		/// </summary>
		internal static Image ImageFromPath(string strPattern)
		{
			try
			{
				SHFILEINFO shfi = new SHFILEINFO();
				SHGetFileInfo(strPattern, (uint)FileAttributes.Normal, ref shfi, (uint)Marshal.SizeOf(shfi), SHGFI_ICON | SHGFI_SMALLICON | SHGFI_USEFILEATTRIBUTES);
				if(shfi.hIcon != IntPtr.Zero)
				{
					Image image = Icon.FromHandle(shfi.hIcon).ToBitmap();
					DestroyIcon(shfi.hIcon);
					return image;
				}
			}
			catch(Exception ex)
			{
				Options.Options.writeTrace(4, ex.Message);
			}
			return new Bitmap(SystemInformation.SmallIconSize.Width, SystemInformation.SmallIconSize.Height);
		}

		/// <summary>
		/// Sends the file to the recycle bin (bAllowUndo) or deletes it, asking first when bConfirm
		/// is set. False when it was kept.
		/// </summary>
		internal static bool SendToRecycler(IntPtr hWnd, string strFile, bool bAllowUndo, bool bConfirm)
		{
			if(bConfirm && MessageBox.Show(Control.FromHandle(hWnd), strFile, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return false;
			FileSystem.DeleteFile(strFile, UIOption.OnlyErrorDialogs, bAllowUndo ? RecycleOption.SendToRecycleBin : RecycleOption.DeletePermanently);
			return true;
		}

		/// <summary>
		/// Starts the program found beside this one or on the path, in strWorkingDirectory (null: the
		/// current one), and waits for its end when bWait is set. False with the reason in strText
		/// when it cannot; else strText is the program's path.
		/// </summary>
		internal static bool StartProcess(string strProgram, string strParameters, string strWorkingDirectory, bool bWait, out string strText)
		{
			strText = Path.Combine(Application.StartupPath, strProgram);
			if(!File.Exists(strText)) strText = strProgram;
			try
			{
				ProcessStartInfo psi = new ProcessStartInfo(strText, strParameters);
				psi.UseShellExecute = false;
				if(strWorkingDirectory != null) psi.WorkingDirectory = strWorkingDirectory;
				Process process = Process.Start(psi);
				if(bWait) process.WaitForExit();
				return true;
			}
			catch(Exception ex)
			{
				strText = strProgram + ": " + ex.Message;
				return false;
			}
		}
	}
}
