// Stand-in for the CD drive (a device) and its ripping library. A drive is a folder named in the
// setting CDDrives; a disc is in it when the folder exists. The disc is that folder with one
// TrackNN.cda entry per audio track and a cue sheet named after the folder beside it: its TITLE and
// PERFORMER lines are the CD-Text, its TRACK and INDEX 01 lines the table of contents, and its FILE
// the raw CD audio (44.1 kHz, 16 bit, stereo) that the tracks index into.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace WinCddbM
{
	/// <summary>
	/// The cue sheet of the disc in a drive folder.
	/// </summary>
	internal class CueSheet
	{
		public const int FrameSize = 2352;
		public const int FramesPerSecond = 75;
		// The first track starts two seconds into the disc.
		public const int LeadIn = 150;

		public string Title = "", Performer = "", AudioFile;
		public List<int> Starts = new List<int>();
		public List<string> Titles = new List<string>(), Performers = new List<string>();
		public int TotalFrames, AudioTracks;

		public static string[] Drives()
		{
			return Options.Options.Setting("CDDrives").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// Null when the drive holds no disc.
		/// </summary>
		public static CueSheet Read(string strDrive)
		{
			string strCue = Path.GetFullPath(strDrive).TrimEnd('/', '\\') + ".cue";
			if(!Directory.Exists(strDrive) || !File.Exists(strCue)) return null;
			CueSheet cue = new CueSheet();
			foreach(string strLine in File.ReadAllLines(strCue))
			{
				Match m = Regex.Match(strLine.Trim(), "^(\\w+)\\s+(?:\"([^\"]*)\"|(\\S+))\\s*(.*)$");
				if(!m.Success) continue;
				string strValue = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
				bool bTrack = cue.Starts.Count > 0;
				switch(m.Groups[1].Value)
				{
					case "FILE": cue.AudioFile = Path.Combine(Path.GetDirectoryName(strCue), strValue); break;
					case "TITLE": if(bTrack) cue.Titles[cue.Titles.Count - 1] = strValue; else cue.Title = strValue; break;
					case "PERFORMER": if(bTrack) cue.Performers[cue.Performers.Count - 1] = strValue; else cue.Performer = strValue; break;
					case "TRACK": cue.Titles.Add(""); cue.Performers.Add(""); cue.Starts.Add(-1); if(m.Groups[4].Value == "AUDIO") cue.AudioTracks++; break;
					case "INDEX":
						if(strValue != "01") break;
						string[] msf = m.Groups[4].Value.Split(':');
						cue.Starts[cue.Starts.Count - 1] = (int.Parse(msf[0]) * 60 + int.Parse(msf[1])) * FramesPerSecond + int.Parse(msf[2]);
						break;
				}
			}
			cue.TotalFrames = (int)(new FileInfo(cue.AudioFile).Length / FrameSize);
			return cue;
		}

		public int Frames(int nTrack)
		{
			int nEnd = nTrack < Starts.Count ? Starts[nTrack] : TotalFrames;
			return nEnd - Starts[nTrack - 1];
		}
	}

	public class ReadProgressEventArgs : EventArgs
	{
		public uint Bytes2Read;
		public uint BytesRead;
		public bool CancelRead;

		public ReadProgressEventArgs(uint nBytes2Read, uint nBytesRead)
		{
			Bytes2Read = nBytes2Read;
			BytesRead = nBytesRead;
		}
	}

	public delegate void CdReadProgressEventHandler(object sender, ReadProgressEventArgs ea);

	public class Win32Functions
	{
		/// <summary>
		/// The canonical 44-byte header of a PCM WAV file.
		/// </summary>
		public class WAV_FILE_HEADER
		{
			public ushort Channels = 2, BitsPerSample = 16;
			public uint SampleRate = 44100, DataRate = 44100 * 4, DataLength;

			public void Read(Stream stream)
			{
				BinaryReader reader = new BinaryReader(stream);
				reader.ReadBytes(22);
				Channels = reader.ReadUInt16();
				SampleRate = reader.ReadUInt32();
				DataRate = reader.ReadUInt32();
				reader.ReadUInt16();
				BitsPerSample = reader.ReadUInt16();
				reader.ReadBytes(4);
				DataLength = reader.ReadUInt32();
			}

			public void Write(Stream stream)
			{
				BinaryWriter writer = new BinaryWriter(stream);
				writer.Write(new char[] { 'R', 'I', 'F', 'F' });
				writer.Write(36 + DataLength);
				writer.Write(new char[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
				writer.Write(16);
				writer.Write((ushort)1);
				writer.Write(Channels);
				writer.Write(SampleRate);
				writer.Write(DataRate);
				writer.Write((ushort)(Channels * BitsPerSample / 8));
				writer.Write(BitsPerSample);
				writer.Write(new char[] { 'd', 'a', 't', 'a' });
				writer.Write(DataLength);
				writer.Flush();
			}
		}
	}

	public class CDDrive
	{
		string m_strDrive;
		CueSheet m_Cue;

		/// <summary>
		/// Opens the configured drive whose path starts with the letter.
		/// </summary>
		public bool Open(char cDrive)
		{
			m_strDrive = Array.Find(CueSheet.Drives(), d => char.ToUpperInvariant(d[0]) == char.ToUpperInvariant(cDrive));
			return m_strDrive != null;
		}

		public bool LockCD() { return m_strDrive != null; }
		public bool UnLockCD() { return m_strDrive != null; }

		public void Close()
		{
			m_strDrive = null;
			m_Cue = null;
		}

		/// <summary>
		/// Reads the table of contents again.
		/// </summary>
		public bool Refresh()
		{
			m_Cue = m_strDrive == null ? null : CueSheet.Read(m_strDrive);
			return m_Cue != null;
		}

		/// <summary>
		/// 0 when no disc has been read: the program's load loop then ends on a failed refresh.
		/// </summary>
		public int GetNumTracks()
		{
			return m_Cue == null ? 0 : m_Cue.Starts.Count;
		}

		/// <summary>
		/// The tracks of type AUDIO.
		/// </summary>
		public int GetNumAudioTracks()
		{
			return m_Cue == null ? 0 : m_Cue.AudioTracks;
		}

		public void ReadCDText(int nTracks, ref string strAlbum, ref string strArtist, ref string[] strSongs, ref string[] strArtists)
		{
			strAlbum = m_Cue.Title;
			strArtist = m_Cue.Performer;
			for(int i = 0; i < nTracks && i < m_Cue.Titles.Count; i++)
			{
				strSongs[i] = m_Cue.Titles[i];
				strArtists[i] = m_Cue.Performers[i];
			}
		}

		/// <summary>
		/// The CDDB query of the disc: disc id, track count, frame offsets and length in seconds.
		/// </summary>
		public string GetCDDBQuery()
		{
			if(m_Cue == null) throw new IOException("No disc in the drive");
			int nSum = 0;
			string strOffsets = "";
			foreach(int nStart in m_Cue.Starts)
			{
				int nOffset = nStart + CueSheet.LeadIn;
				for(int n = nOffset / CueSheet.FramesPerSecond; n > 0; n /= 10) nSum += n % 10;
				strOffsets += " " + nOffset;
			}
			int nSeconds = (m_Cue.TotalFrames + CueSheet.LeadIn) / CueSheet.FramesPerSecond;
			int nLength = nSeconds - (m_Cue.Starts[0] + CueSheet.LeadIn) / CueSheet.FramesPerSecond;
			uint uDiscId = (uint)(nSum % 0xff) << 24 | (uint)nLength << 8 | (uint)m_Cue.Starts.Count;
			return uDiscId.ToString("x8") + " " + m_Cue.Starts.Count + strOffsets + " " + nSeconds;
		}

		public uint TrackSize(int nTrack)
		{
			if(m_Cue == null) Refresh();
			return (uint)(m_Cue.Frames(nTrack) * CueSheet.FrameSize);
		}

		/// <summary>
		/// Writes the track as a WAV file and returns the bytes written. An exception of the
		/// progress handler ends the extraction.
		/// </summary>
		public uint ExtractTrack(int nTrack, string strFile, CdReadProgressEventHandler progress)
		{
			uint uSize = TrackSize(nTrack);
			using(FileStream input = File.OpenRead(m_Cue.AudioFile))
			using(FileStream output = new FileStream(strFile, FileMode.Create))
			{
				Win32Functions.WAV_FILE_HEADER header = new Win32Functions.WAV_FILE_HEADER();
				header.DataLength = uSize;
				header.Write(output);
				input.Seek((long)m_Cue.Starts[nTrack - 1] * CueSheet.FrameSize, SeekOrigin.Begin);
				byte[] buffer = new byte[CueSheet.FrameSize * 64];
				uint uRead = 0;
				while(uRead < uSize)
				{
					int nRead = input.Read(buffer, 0, (int)Math.Min(buffer.Length, uSize - uRead));
					if(nRead <= 0) break;
					output.Write(buffer, 0, nRead);
					uRead += (uint)nRead;
					if(progress != null) progress(this, new ReadProgressEventArgs(uSize, uRead));
				}
				return uRead;
			}
		}
	}
}
