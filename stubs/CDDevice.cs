// Stand-in for the CD player (a device): it plays nothing and keeps the position of the playing
// track with a clock. The drives are the setting CDDrives; a disc is read as CDDrive reads it.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace WinCddbM
{
	public enum CDDeviceStatus
	{
		NoDisc,
		Stopped,
		Playing,
		Paused
	}

	public class CDDevice
	{
		public List<string> Drives = new List<string>(CueSheet.Drives());
		public int Bass, Treble, Volume, Balance;

		CueSheet m_Cue;
		int m_nTrack = 1;
		CDDeviceStatus m_Status = CDDeviceStatus.NoDisc;
		readonly Stopwatch m_Clock = new Stopwatch();
		int m_nStartSeconds;

		public CDDevice()
		{
			ChangeDrive(0);
		}

		public void ChangeDrive(int nIndex)
		{
			Stop();
			m_Cue = nIndex >= 0 && nIndex < Drives.Count ? CueSheet.Read(Drives[nIndex]) : null;
			m_nTrack = 1;
			m_Status = m_Cue == null ? CDDeviceStatus.NoDisc : CDDeviceStatus.Stopped;
		}

		public bool CDAvailable { get { return m_Cue != null; } }
		public CDDeviceStatus Status { get { Tick(); return m_Status; } }

		public int CurrentTrack
		{
			get { return m_nTrack; }
			set { m_nTrack = value; m_nStartSeconds = 0; m_Clock.Reset(); if(m_Status == CDDeviceStatus.Playing) m_Clock.Start(); }
		}

		public void Next()
		{
			if(m_Cue != null && m_nTrack < m_Cue.Starts.Count) CurrentTrack = m_nTrack + 1;
		}

		public void Play()
		{
			if(m_Cue == null) return;
			m_Status = CDDeviceStatus.Playing;
			m_Clock.Start();
		}

		public void Pause()
		{
			if(m_Status == CDDeviceStatus.Playing) { m_Clock.Stop(); m_Status = CDDeviceStatus.Paused; }
			else if(m_Status == CDDeviceStatus.Paused) Play();
		}

		public void Stop()
		{
			m_Clock.Reset();
			m_nStartSeconds = 0;
			if(m_Cue != null) m_Status = CDDeviceStatus.Stopped;
		}

		/// <summary>
		/// Brings the position up to date; it stops at the end of the track.
		/// </summary>
		public void Tick()
		{
			if(m_Status == CDDeviceStatus.Playing && TrackPositionSeconds >= TrackDurationSeconds) m_Clock.Stop();
		}

		public int TrackDurationSeconds
		{
			get { return m_Cue == null ? 0 : m_Cue.Frames(m_nTrack) / CueSheet.FramesPerSecond; }
		}

		public int TrackPositionSeconds
		{
			get { return Math.Min(m_nStartSeconds + (int)m_Clock.Elapsed.TotalSeconds, TrackDurationSeconds); }
			set { m_nStartSeconds = value; m_Clock.Reset(); if(m_Status == CDDeviceStatus.Playing) m_Clock.Start(); }
		}

		public string TrackDuration { get { return GetTime(TrackDurationSeconds); } }
		public string TrackPosition { get { return GetTime(TrackPositionSeconds); } }

		public string GetTime(long nSeconds)
		{
			return (nSeconds / 60).ToString("00") + ":" + (nSeconds % 60).ToString("00");
		}
	}
}
