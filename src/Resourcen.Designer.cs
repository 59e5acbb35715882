namespace Language
{
	/// <summary>
	/// The program's strings, from Resourcen.resx.
	/// </summary>
	internal class Resourcen
	{
		static readonly System.Resources.ResourceManager resourceMan = new System.Resources.ResourceManager("Language.Resourcen", typeof(Resourcen).Assembly);

		internal static string strCDAbspielen { get { return resourceMan.GetString("strCDAbspielen"); } }
		internal static string strCDAbspielenBeenden { get { return resourceMan.GetString("strCDAbspielenBeenden"); } }
		internal static string strCDadded { get { return resourceMan.GetString("strCDadded"); } }
		internal static string strCDadded1 { get { return resourceMan.GetString("strCDadded1"); } }
		internal static string strCDcode { get { return resourceMan.GetString("strCDcode"); } }
		internal static string strCDdeleted { get { return resourceMan.GetString("strCDdeleted"); } }
		internal static string strCDdrive { get { return resourceMan.GetString("strCDdrive"); } }
		internal static string strCDload { get { return resourceMan.GetString("strCDload"); } }
		internal static string strCDmultiple { get { return resourceMan.GetString("strCDmultiple"); } }
		internal static string strCDno { get { return resourceMan.GetString("strCDno"); } }
		internal static string strCDnotMusic { get { return resourceMan.GetString("strCDnotMusic"); } }
		internal static string strCDnotReady { get { return resourceMan.GetString("strCDnotReady"); } }
		internal static string strCDnotStored { get { return resourceMan.GetString("strCDnotStored"); } }
		internal static string strCDunable { get { return resourceMan.GetString("strCDunable"); } }
		internal static string strCDunsuccessful { get { return resourceMan.GetString("strCDunsuccessful"); } }
		internal static string strContentsOfCD { get { return resourceMan.GetString("strContentsOfCD"); } }
		internal static string strContentsOfDB { get { return resourceMan.GetString("strContentsOfDB"); } }
		internal static string strContentsOfDIR { get { return resourceMan.GetString("strContentsOfDIR"); } }
		internal static string strCreate { get { return resourceMan.GetString("strCreate"); } }
		internal static string strDBerror { get { return resourceMan.GetString("strDBerror"); } }
		internal static string strDBload { get { return resourceMan.GetString("strDBload"); } }
		internal static string strDirectoryLoaded { get { return resourceMan.GetString("strDirectoryLoaded"); } }
		internal static string strDropDownWidth { get { return resourceMan.GetString("strDropDownWidth"); } }
		internal static string strHeaderAlbum { get { return resourceMan.GetString("strHeaderAlbum"); } }
		internal static string strHeaderAll { get { return resourceMan.GetString("strHeaderAll"); } }
		internal static string strHeaderArtist { get { return resourceMan.GetString("strHeaderArtist"); } }
		internal static string strHeaderCDSize { get { return resourceMan.GetString("strHeaderCDSize"); } }
		internal static string strHeaderComment { get { return resourceMan.GetString("strHeaderComment"); } }
		internal static string strHeaderDate { get { return resourceMan.GetString("strHeaderDate"); } }
		internal static string strHeaderFileName { get { return resourceMan.GetString("strHeaderFileName"); } }
		internal static string strHeaderFilePath { get { return resourceMan.GetString("strHeaderFilePath"); } }
		internal static string strHeaderGenre { get { return resourceMan.GetString("strHeaderGenre"); } }
		internal static string strHeaderMp3File { get { return resourceMan.GetString("strHeaderMp3File"); } }
		internal static string strHeaderMp3Size { get { return resourceMan.GetString("strHeaderMp3Size"); } }
		internal static string strHeaderSong { get { return resourceMan.GetString("strHeaderSong"); } }
		internal static string strHeaderSongComment { get { return resourceMan.GetString("strHeaderSongComment"); } }
		internal static string strHeaderSongDate { get { return resourceMan.GetString("strHeaderSongDate"); } }
		internal static string strHeaderSongTime { get { return resourceMan.GetString("strHeaderSongTime"); } }
		internal static string strHeaderTotalTime { get { return resourceMan.GetString("strHeaderTotalTime"); } }
		internal static string strHeaderTracks { get { return resourceMan.GetString("strHeaderTracks"); } }
		internal static string strHeaderType { get { return resourceMan.GetString("strHeaderType"); } }
		internal static string strHeaderWavFile { get { return resourceMan.GetString("strHeaderWavFile"); } }
		internal static string strHeaderWavSize { get { return resourceMan.GetString("strHeaderWavSize"); } }
		internal static string strHeaderYear { get { return resourceMan.GetString("strHeaderYear"); } }
		internal static string strId3v1Number { get { return resourceMan.GetString("strId3v1Number"); } }
		internal static string strMp3Abspielen { get { return resourceMan.GetString("strMp3Abspielen"); } }
		internal static string strMp3AbspielenBeenden { get { return resourceMan.GetString("strMp3AbspielenBeenden"); } }
		internal static string strPause { get { return resourceMan.GetString("strPause"); } }
		internal static string strPlay { get { return resourceMan.GetString("strPlay"); } }
		internal static string strSearchFound { get { return resourceMan.GetString("strSearchFound"); } }
		internal static string strSpeed { get { return resourceMan.GetString("strSpeed"); } }
		internal static string strWavAbspielen { get { return resourceMan.GetString("strWavAbspielen"); } }
		internal static string strWavAbspielenBeenden { get { return resourceMan.GetString("strWavAbspielenBeenden"); } }
	}
}
