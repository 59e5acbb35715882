// Replacements for the audio libraries: WaveLib's WAV reader hands on to NAudio, and Yeti's MP3
// writer encodes through LAME (Debian's libmp3lame0), loaded as lame_enc.dll from the program's folder.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace WaveLib
{
	/// <summary>
	/// The PCM data of a RIFF WAV file.
	/// </summary>
	public class WaveStream
	{
		readonly NAudio.Wave.WaveFileReader m_Reader;

		public WaveStream(string strFile)
		{
			m_Reader = new NAudio.Wave.WaveFileReader(strFile);
		}

		public long Length { get { return m_Reader.Length; } }

		public int Read(byte[] buffer, int nOffset, int nCount)
		{
			return m_Reader.Read(buffer, nOffset, nCount);
		}

		public void Close()
		{
			m_Reader.Dispose();
		}
	}
}

namespace Yeti.Lame
{
	/// <summary>
	/// The calls of LAME's library.
	/// </summary>
	internal static class Lame_encDll
	{
		const string Dll = "lame_enc.dll";
		[DllImport(Dll)] public static extern IntPtr lame_init();
		[DllImport(Dll)] public static extern int lame_set_in_samplerate(IntPtr lame, int nRate);
		[DllImport(Dll)] public static extern int lame_set_num_channels(IntPtr lame, int nChannels);
		[DllImport(Dll)] public static extern int lame_set_brate(IntPtr lame, int nKbps);
		[DllImport(Dll)] public static extern int lame_init_params(IntPtr lame);
		[DllImport(Dll)] public static extern int lame_encode_buffer_interleaved(IntPtr lame, short[] pcm, int nSamples, byte[] mp3, int nMp3Size);
		[DllImport(Dll)] public static extern int lame_encode_flush(IntPtr lame, byte[] mp3, int nMp3Size);
		[DllImport(Dll)] public static extern int lame_close(IntPtr lame);
	}
}

namespace Yeti.MMedia.Mp3
{
	/// <summary>
	/// The format of the PCM written (the CD's) and the MP3's bit rate.
	/// </summary>
	public class Mp3WriterConfig
	{
		public int SampleRate = 44100, Channels = 2, BitRate = 128;
	}

	/// <summary>
	/// Encodes the 16-bit PCM written to it into MP3 on the stream.
	/// </summary>
	public class Mp3Writer : IDisposable
	{
		readonly Stream m_Stream;
		readonly Mp3WriterConfig m_Config;
		IntPtr m_Lame;
		byte[] m_Mp3 = new byte[8192];

		public Mp3Writer(Stream output, Mp3WriterConfig config)
		{
			m_Stream = output;
			m_Config = config;
			m_Lame = Yeti.Lame.Lame_encDll.lame_init();
			Yeti.Lame.Lame_encDll.lame_set_in_samplerate(m_Lame, config.SampleRate);
			Yeti.Lame.Lame_encDll.lame_set_num_channels(m_Lame, config.Channels);
			Yeti.Lame.Lame_encDll.lame_set_brate(m_Lame, config.BitRate);
			if(Yeti.Lame.Lame_encDll.lame_init_params(m_Lame) < 0)
			{
				Close();
				throw new ArgumentException("LAME does not take this format");
			}
		}

		/// <summary>
		/// 1152 samples a frame, four frames.
		/// </summary>
		public int OptimalBufferSize { get { return 1152 * 4 * m_Config.Channels * 2; } }

		public void Write(byte[] buffer, int nIndex, int nCount)
		{
			short[] pcm = new short[nCount / 2];
			Buffer.BlockCopy(buffer, nIndex, pcm, 0, pcm.Length * 2);
			int nSamples = pcm.Length / m_Config.Channels;
			if(m_Mp3.Length < nSamples * 5 / 4 + 7200) m_Mp3 = new byte[nSamples * 5 / 4 + 7200];
			int nBytes = Yeti.Lame.Lame_encDll.lame_encode_buffer_interleaved(m_Lame, pcm, nSamples, m_Mp3, m_Mp3.Length);
			if(nBytes < 0) throw new IOException("LAME error " + nBytes);
			m_Stream.Write(m_Mp3, 0, nBytes);
		}

		/// <summary>
		/// Writes the last frames and closes the stream; a second call does nothing.
		/// </summary>
		public void Close()
		{
			if(m_Lame == IntPtr.Zero) return;
			int nBytes = Yeti.Lame.Lame_encDll.lame_encode_flush(m_Lame, m_Mp3, m_Mp3.Length);
			if(nBytes > 0) m_Stream.Write(m_Mp3, 0, nBytes);
			Yeti.Lame.Lame_encDll.lame_close(m_Lame);
			m_Lame = IntPtr.Zero;
			m_Stream.Close();
		}

		public void Dispose()
		{
			Close();
		}
	}
}
