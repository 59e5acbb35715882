// Stand-in for the Windows shell's change notification: only its record, which names the drive.
namespace WinCddbM
{
	public class ShellNotification
	{
		public struct NotifyInfo
		{
			public string Item1;

			public NotifyInfo(string strItem1)
			{
				Item1 = strItem1;
			}
		}
	}
}
