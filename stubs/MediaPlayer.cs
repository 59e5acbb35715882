// Stand-in for the sound device that plays WAV and MP3 files: it plays nothing, reads the file's
// length (a WAV from its header, an MP3 from its frames) and keeps the position with a clock.
using System;
using System.Diagnostics;
using System.IO;

namespace WinCddbM
{
	public class MediaPlayer
	{
		public int VolumeBass, VolumeTreble, VolumeAll, Balance;

		readonly Stopwatch m_Clock = new Stopwatch();
		ulong m_uStart;

		public bool Opened { get; private set; }
		public bool Playing { get; private set; }

		/// <summary>
		/// Milliseconds.
		/// </summary>
		public ulong AudioLength { get; private set; }

		public ulong CurrentPosition
		{
			get { return Math.Min(m_uStart + (ulong)m_Clock.ElapsedMilliseconds, AudioLength); }
		}

		public void Open(string strFile)
		{
			Close();
			TimeSpan length = TimeSpan.Zero;
			try
			{
				if(Path.GetExtension(strFile).ToLowerInvariant() == ".wav")
				{
					using(NAudio.Wave.WaveFileReader reader = new NAudio.Wave.WaveFileReader(strFile))
						length = reader.TotalTime;
				}
				else
				{
					using(FileStream stream = File.OpenRead(strFile))
					{
						NAudio.Wave.Mp3Frame frame;
						while((frame = NAudio.Wave.Mp3Frame.LoadFromStream(stream)) != null)
							length += TimeSpan.FromSeconds((double)frame.SampleCount / frame.SampleRate);
					}
				}
			}
			catch(Exception)
			{
				// A file it cannot read stays unopened: Opened is false and Play does nothing.
				return;
			}
			AudioLength = (ulong)length.TotalMilliseconds;
			Opened = true;
		}

		public void Play()
		{
			if(!Opened) return;
			Playing = true;
			m_Clock.Start();
		}

		public void Pause()
		{
			if(m_Clock.IsRunning) m_Clock.Stop(); else if(Playing) m_Clock.Start();
		}

		public void Stop()
		{
			Playing = false;
			m_Clock.Reset();
			m_uStart = 0;
		}

		public void Close()
		{
			Stop();
			Opened = false;
			AudioLength = 0;
		}

		public void Seek(ulong uMilliseconds)
		{
			m_uStart = Math.Min(uMilliseconds, AudioLength);
			bool bRunning = m_Clock.IsRunning;
			m_Clock.Reset();
			if(bRunning) m_Clock.Start();
		}

		public string GetTime(long nSeconds)
		{
			return (nSeconds / 60).ToString("00") + ":" + (nSeconds % 60).ToString("00");
		}
	}
}
