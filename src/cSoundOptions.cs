/*
 * Shows and adjusts playback of whichever source the MdiParent object is playing, a CD device or a
 * media player: four sliders set bass, treble, balance and volume, and a progress slider shows and
 * seeks the track position. Slider positions are a tenth of the levels kept on the parent, so each
 * change is multiplied by 10, applied to any playing source and stored back. A caller runs
 * cSoundOptions_Initialize, which pushes the levels and starts the timer, then
 * cSoundOptions_WaitForCompletion, which pumps window messages until the track ends or the form
 * closes. Timer ticks delivered by that pump move the progress slider. Window position and size
 * are kept under the parent's registry key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace WinCddbM
{
    /// <summary>
    /// Summary description for SoundOptions.
    /// </summary>
    public class cSoundOptions : System.Windows.Forms.Form
    {
        /// <summary>
        /// Registry value names are this prefix joined with one of the four suffixes below, e.g.
        /// "WindowSound" + "Left" gives "WindowSoundLeft".
        /// </summary>
        private const string m_cstrWindowPos = "WindowSound";
        private const string m_cstrWindowPosLeft = "Left";
        private const string m_cstrWindowPosTop = "Top";
        private const string m_cstrWindowPosWidth = "Width";
        private const string m_cstrWindowPosHeight = "Height";
        //
        // Private - Windows Messages

        [StructLayout(LayoutKind.Sequential)]
        private struct POINTAPI
        {
            /// <summary>
            /// Mirrors the Win32 POINT pair of 32-bit ints that ends the MSG record; PeekMessage
            /// fills it, but nothing here reads it.
            /// </summary>
            public int x;
            public int y;
        };

        /// <summary>
        /// Fields are in the order of the Win32 MSG record, because PeekMessage fills them by
        /// position; reordering them corrupts every message. Handle, wParam and lParam have the
        /// size of a pointer, as in a 64-bit process.
        /// </summary>
        private struct MSG
        {
            public IntPtr hwnd;
            public int message;
            public IntPtr wParam; 
            public IntPtr lParam;
            public int time;
            public POINTAPI pt;
        };

        /// <summary>
        /// The values 0 and 1 match the Win32 PM_NOREMOVE and PM_REMOVE flags, since the enum is
        /// passed straight to PeekMessage.
        /// </summary>
        enum PeekMessageOption
        {
            PM_NOREMOVE,
            PM_REMOVE,
        }

        /// <summary>
        /// Returns false at once when the queue is empty, unlike GetMessage, so the wait loop can
        /// go on to check progress and sleep.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool PeekMessage(ref MSG lpMsg, IntPtr hwnd,
            int wMsgFilterMin, int wMsgFilterMax, PeekMessageOption wRemoveMsg);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool TranslateMessage(ref MSG lpMsg);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int DispatchMessage(ref MSG lpMsg);

        [DllImport("user32.dll")]
        private static extern void PostQuitMessage(int nExitCode);

        /// <summary>
        /// Message number of the quit request, compared with each message that the wait loop
        /// removes.
        /// </summary>
        private static int WM_QUIT = 0x0012;
        //
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TrackBar tbProgress;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar tbTreble;
        private System.Windows.Forms.TrackBar tbBass;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TrackBar tbVolume;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TrackBar tbBalance;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOkay;
        /// <summary>
        /// No Interval is set, so it ticks at the Timer default of 100 ms; it is enabled only by
        /// cSoundOptions_Initialize and by releasing the progress slider.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label0;
        //
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        //
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cSoundOptions));
            this.tbProgress = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbTreble = new System.Windows.Forms.TrackBar();
            this.tbBass = new System.Windows.Forms.TrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.tbVolume = new System.Windows.Forms.TrackBar();
            this.label5 = new System.Windows.Forms.Label();
            this.tbBalance = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOkay = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label0 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tbProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTreble)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBalance)).BeginInit();
            this.SuspendLayout();
            // 
            // tbProgress
            // 
            resources.ApplyResources(this.tbProgress, "tbProgress");
            this.tbProgress.Name = "tbProgress";
            this.tbProgress.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.tbProgress.MouseLeave += new System.EventHandler(this.tbProgress_MouseLeave);
            this.tbProgress.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbProgress_MouseDown);
            this.tbProgress.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbProgress_MouseUp);
            this.tbProgress.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tbProgress_MouseMove);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbTreble
            // 
            resources.ApplyResources(this.tbTreble, "tbTreble");
            this.tbTreble.Maximum = 100;
            this.tbTreble.Name = "tbTreble";
            this.tbTreble.TickFrequency = 10;
            this.tbTreble.Value = 100;
            this.tbTreble.MouseLeave += new System.EventHandler(this.tbTreble_MouseLeave);
            this.tbTreble.ValueChanged += new System.EventHandler(this.tbTreble_ValueChanged);
            this.tbTreble.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbTreble_MouseDown);
            this.tbTreble.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbTreble_MouseUp);
            this.tbTreble.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tbTreble_MouseMove);
            // 
            // tbBass
            // 
            resources.ApplyResources(this.tbBass, "tbBass");
            this.tbBass.Maximum = 100;
            this.tbBass.Name = "tbBass";
            this.tbBass.TickFrequency = 10;
            this.tbBass.Value = 100;
            this.tbBass.MouseLeave += new System.EventHandler(this.tbBass_MouseLeave);
            this.tbBass.ValueChanged += new System.EventHandler(this.tbBass_ValueChanged);
            this.tbBass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbBass_MouseDown);
            this.tbBass.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbBass_MouseUp);
            this.tbBass.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tbBass_MouseMove);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tbVolume
            // 
            resources.ApplyResources(this.tbVolume, "tbVolume");
            this.tbVolume.Maximum = 100;
            this.tbVolume.Name = "tbVolume";
            this.tbVolume.TickFrequency = 10;
            this.tbVolume.Value = 50;
            this.tbVolume.MouseLeave += new System.EventHandler(this.tbVolume_MouseLeave);
            this.tbVolume.ValueChanged += new System.EventHandler(this.tbVolume_ValueChanged);
            this.tbVolume.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbVolume_MouseDown);
            this.tbVolume.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbVolume_MouseUp);
            this.tbVolume.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tbVolume_MouseMove);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tbBalance
            // 
            resources.ApplyResources(this.tbBalance, "tbBalance");
            this.tbBalance.Maximum = 100;
            this.tbBalance.Minimum = -100;
            this.tbBalance.Name = "tbBalance";
            this.tbBalance.TickFrequency = 20;
            this.tbBalance.MouseLeave += new System.EventHandler(this.tbBalance_MouseLeave);
            this.tbBalance.ValueChanged += new System.EventHandler(this.tbBalance_ValueChanged);
            this.tbBalance.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbBalance_MouseDown);
            this.tbBalance.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbBalance_MouseUp);
            this.tbBalance.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tbBalance_MouseMove);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnOkay
            // 
            this.btnOkay.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOkay, "btnOkay");
            this.btnOkay.Name = "btnOkay";
            this.btnOkay.UseVisualStyleBackColor = true;
            this.btnOkay.Click += new System.EventHandler(this.btnOkay_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label0
            // 
            resources.ApplyResources(this.label0, "label0");
            this.label0.Name = "label0";
            // 
            // cSoundOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label0);
            this.Controls.Add(this.btnOkay);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbVolume);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbBalance);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbTreble);
            this.Controls.Add(this.tbBass);
            this.Controls.Add(this.tbProgress);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "cSoundOptions";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.cSoundOptions_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.cSoundOptions_FormClosing);
            this.ResizeEnd += new System.EventHandler(this.cSoundOptions_ResizeEnd);
            ((System.ComponentModel.ISupportInitialize)(this.tbProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTreble)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBalance)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        // 
        private System.Windows.Forms.ToolTip m_ToolTip = new System.Windows.Forms.ToolTip();
        //
        #region Variables
        private MdiParent m_MdiParent;
        /// <summary>
        /// Ends cSoundOptions_WaitForCompletion when set; it is written by Stop, FormClosing and
        /// the end-of-track check, and cleared by Reset and when the wait returns.
        /// </summary>
        private bool m_bDone;
        /// <summary>
        /// One flag shared by all five sliders; it records a button held on a slider, so MouseMove
        /// refreshes the tooltip only during a drag.
        /// </summary>
        private bool m_bMouseDown;
        #endregion
        //
        // Constructor
        public cSoundOptions(MdiParent mdiParent)
        {
            // Assigned before InitializeComponent because the properties below read levels,
            // sources and the registry key through it; a null parent makes them throw.
            m_MdiParent = mdiParent;
            // Required for Windows Form Designer support
            InitializeComponent();
            //
            tbBass.Value = SoundOptionBass / 10;
            tbTreble.Value = SoundOptionTreble / 10;
            tbBalance.Value = SoundOptionBalance / 10;
            tbVolume.Value = SoundOptionVolume / 10;
        }
        //
        internal bool cSoundOptions_Initialize()
        {
            if (m_cdDevice.Status == CDDeviceStatus.Playing)
            {
                m_cdDevice.Tick();
                // Maximum is set before Value, so any position up to the new duration is accepted;
                // a position past the duration is clamped to it.
                tbProgress.Maximum = m_cdDevice.TrackDurationSeconds;
                if (m_cdDevice.TrackPositionSeconds > m_cdDevice.TrackDurationSeconds)
                {
                    tbProgress.Value = m_cdDevice.TrackDurationSeconds;
                }
                else
                {
                    tbProgress.Value = m_cdDevice.TrackPositionSeconds;
                }
                // Pushes the current slider levels, scaled by 10, to the CD device at once rather
                // than waiting for a slider to change.
                m_cdDevice.Bass = tbBass.Value * 10;
                m_cdDevice.Treble = tbTreble.Value * 10;
                m_cdDevice.Balance = tbBalance.Value * 10;
                m_cdDevice.Volume = tbVolume.Value * 10;
            }
            // The non-short-circuit & reads both Opened and Playing; this branch runs
            // independently of the CD branch, so both sources get the levels if both play.
            if (m_MediaPlayer.Opened & m_MediaPlayer.Playing)
            {
                // AudioLength and CurrentPosition are milliseconds; integer division turns 215500
                // into a 215-second Maximum and truncates 100900 to 100.
                tbProgress.Maximum = (int)(m_MediaPlayer.AudioLength / 1000);
                if (m_MediaPlayer.CurrentPosition >= m_MediaPlayer.AudioLength)
                {
                    tbProgress.Value = (int)(m_MediaPlayer.AudioLength / 1000);
                }
                else
                {
                    tbProgress.Value = (int)(m_MediaPlayer.CurrentPosition / 1000);
                }
                m_MediaPlayer.VolumeBass = tbBass.Value * 10;
                m_MediaPlayer.VolumeTreble = tbTreble.Value * 10;
                m_MediaPlayer.Balance = tbBalance.Value * 10;
                m_MediaPlayer.VolumeAll = tbVolume.Value * 10;
            }
            // Starts the ticks that advance the progress slider; the wait loop's end-of-track
            // check depends on them, so this method has to run before
            // cSoundOptions_WaitForCompletion.
            if (timer1.Enabled == false)
            {
                timer1.Enabled = true;
            }
            // Exit
            return true;
        }
        //
        internal bool cSoundOptions_WaitForCompletion()
        {
            // Clears any earlier stop, so a Stop made before this call does not end the wait.
            m_bDone = false;
            try
            {
                MSG msg = new MSG();
                while (!m_bDone)
                {
                    try {
                    // Drains every queued message for this thread (a null window and a 0..0 range
                    // mean no filter) before each progress check; dispatching them runs the timer
                    // ticks and the slider and button handlers while the caller stays blocked
                    // here.
                    while (PeekMessage(ref msg, IntPtr.Zero, 0, 0, PeekMessageOption.PM_REMOVE))
                    {
                        // Close raises FormClosing, which sets m_bDone, so the outer loop ends on
                        // its next check. The quit request is posted again for the main loop.
                        if (msg.message == WM_QUIT)
                        {
                            PostQuitMessage((int)msg.wParam);
                            Close();
                            // Leaves only the draining loop; the progress check and possibly one
                            // sleep still run before the outer loop sees m_bDone.
                            break;
                        }
                        TranslateMessage(ref msg);
                        DispatchMessage(ref msg);
                    }
                    // Where user32 or its PeekMessage is absent (Mono), the messages are pumped by DoEvents.
                    } catch (TypeLoadException) { Application.DoEvents(); }
                    // If the End is reached, stop!!!
                    if (tbProgress.Value >= tbProgress.Maximum)
                    {
                        // The slider reaches Maximum either through timer ticks at the track end
                        // or when the user drags it to the end.
                        m_bDone = true;
                    }
                    else
                    {
                        // Keeps the loop from spinning between drains; the timer ticks at the same
                        // 100 ms pace.
                        Thread.Sleep(100);
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // Reached after the loop ends or after any exception from the pump or from a
            // dispatched handler, which the empty catch discards. Either way the timer stops,
            // m_bDone is cleared and true is returned, so cSoundOptions_Stopped reads false
            // afterwards.
            timer1.Enabled = false;
            m_bDone = false;
            // Exit
            return true;
        }
        //
        internal void cSoundOptions_Stop()
        {
            // A running wait loop sees this flag after its current drain and ends; the flag stays
            // set for cSoundOptions_Stopped until Reset or the next wait clears it.
            m_bDone = true;
            timer1.Enabled = false;
        }
        //
        internal bool cSoundOptions_Stopped()
        {
            return m_bDone;
        }
        //
        internal void cSoundOptions_Reset()
        {
            m_bDone = false;
        }
        //
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if (m_cdDevice.Status == CDDeviceStatus.Playing)
            {
                m_cdDevice.Tick();
                tbProgress.Maximum = m_cdDevice.TrackDurationSeconds;
                // CD values are already in seconds. The media player values below are milliseconds
                // divided by 1000. Both are clamped, as a Value above Maximum makes the TrackBar throw.
                tbProgress.Value = Math.Min(m_cdDevice.TrackPositionSeconds, m_cdDevice.TrackDurationSeconds);
                // The CD's TrackPosition text is shown as the device gives it, while the media
                // player's time goes through GetTime in whole seconds.
                label0.Text = m_cdDevice.TrackPosition;
            }
            if (m_MediaPlayer.Opened & m_MediaPlayer.Playing)
            {
                tbProgress.Maximum = (int)(m_MediaPlayer.AudioLength / 1000);
                tbProgress.Value = (int)(Math.Min(m_MediaPlayer.CurrentPosition, m_MediaPlayer.AudioLength) / 1000);
                // CurrentPosition is cut to whole seconds before GetTime formats it, e.g. 100900
                // ms is passed as 100.
                label0.Text = m_MediaPlayer.GetTime((long)(m_MediaPlayer.CurrentPosition / 1000));
            }
        }
        //
        internal void cSoundOptions_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Runs on every close, including the one the pump triggers for WM_QUIT, so the wait
            // loop and the timer both stop.
            m_bDone = true;
            timer1.Enabled = false;
            // Blocks the UI thread for 100 ms, the length of one sleep in the wait loop.
            Thread.Sleep(100);
        }
        //
        private void cSoundOptions_Load(object sender, System.EventArgs e)
        {
            // Load comes before the first display, so the saved place replaces the designer
            // position before the form appears.
            ReadWindowPositionFromRegistry();
        }
        //
        private void cSoundOptions_ResizeEnd(object sender, System.EventArgs e)
        {
            // ResizeEnd is also raised when a move ends, so position and size are both saved each
            // time the user finishes dragging the window.
            SaveWindowPositionToRegistry();
        }
        //
        private void btnOkay_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        //
        private void tbProgress_MouseDown(object sender, MouseEventArgs e)
        {
            // Ticks stop while the thumb is held so the timer does not pull it back to the playing
            // position; MouseUp turns them on again.
            timer1.Enabled = false;
            m_bMouseDown = true;
            m_ToolTip.Active = true;
            // The first tip shows the raw seconds value, e.g. "95"; MouseMove then formats it
            // through GetTime.
            string tip = tbProgress.Value.ToString();
            // Shown at the pointer's x, 10 pixels above the slider, for 5000 ms; the other sliders
            // use the same placement.
            m_ToolTip.Show(tip, tbProgress, e.Location.X, -10, 5000);
        }
        //
        private void tbProgress_MouseLeave(object sender, System.EventArgs e)
        {
            // Ends the drag display but leaves the timer off until the next MouseUp on this
            // slider.
            m_bMouseDown = false;
            m_ToolTip.Active = false;
        }
        //
        private void tbProgress_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bMouseDown)
            {
                // Formats the position through the media player's GetTime even while a CD is the
                // source.
                string tip = m_MediaPlayer.GetTime(tbProgress.Value);
                m_ToolTip.Show(tip, tbProgress, e.Location.X, -10, 5000);
                // A pointer outside the client area ends the drag display just as MouseLeave does.
                if (!tbProgress.ClientRectangle.Contains(e.Location))
                {
                    m_bMouseDown = false;
                    m_ToolTip.Active = false;
                }
            }
        }
        //
        private void tbProgress_MouseUp(object sender, MouseEventArgs e)
        {
            // The CD is paused, moved to the chosen second and played again; the media player
            // seeks in milliseconds, so a slider value of 95 seeks to 95000.
            if (m_cdDevice.Status == CDDeviceStatus.Playing)
            {
                m_cdDevice.Pause();
                m_cdDevice.TrackPositionSeconds = tbProgress.Value;
                m_cdDevice.Play();
            }
            if (m_MediaPlayer.Opened & m_MediaPlayer.Playing)
            {
                m_MediaPlayer.Seek((ulong)(tbProgress.Value * 1000));
            }
            // Re-enabled whatever the source state, since MouseDown always disabled it.
            timer1.Enabled = true;
            m_bMouseDown = false;
        }
        //
        private void tbBalance_MouseDown(object sender, MouseEventArgs e)
        {
            m_bMouseDown = true;
            m_ToolTip.Active = true;
            // Level tips show Value × 10, the scale stored on the parent and sent to the sources:
            // a balance slider at -3 shows "-30".
            string tip = (tbBalance.Value * 10).ToString();
            m_ToolTip.Show(tip, tbBalance, e.Location.X, -10, 5000);
        }
        //
        private void tbBalance_MouseLeave(object sender, System.EventArgs e)
        {
            m_bMouseDown = false;
            m_ToolTip.Active = false;
        }
        //
        private void tbBalance_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bMouseDown)
            {
                string tip = (tbBalance.Value * 10).ToString();
                m_ToolTip.Show(tip, tbBalance, e.Location.X, -10, 5000);
                if (!tbBalance.ClientRectangle.Contains(e.Location))
                {
                    m_bMouseDown = false;
                    m_ToolTip.Active = false;
                }
            }
        }
        //
        private void tbBalance_MouseUp(object sender, MouseEventArgs e)
        {
            // Release only ends the drag flag; ValueChanged has already applied and stored the
            // level.
            m_bMouseDown = false;
        }
        //
        private void tbVolume_MouseDown(object sender, MouseEventArgs e)
        {
            m_bMouseDown = true;
            m_ToolTip.Active = true;
            // The designer default of 50 shows as "500".
            string tip = (tbVolume.Value * 10).ToString();
            m_ToolTip.Show(tip, tbVolume, e.Location.X, -10, 5000);
        }
        //
        private void tbVolume_MouseLeave(object sender, System.EventArgs e)
        {
            m_bMouseDown = false;
            m_ToolTip.Active = false;
        }
        //
        private void tbVolume_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bMouseDown)
            {
                string tip = (tbVolume.Value * 10).ToString();
                m_ToolTip.Show(tip, tbVolume, e.Location.X, -10, 5000);
                if (!tbVolume.ClientRectangle.Contains(e.Location))
                {
                    m_bMouseDown = false;
                    m_ToolTip.Active = false;
                }
            }
        }
        //
        private void tbVolume_MouseUp(object sender, MouseEventArgs e)
        {
            // Same as balance: the volume level was already applied during the drag.
            m_bMouseDown = false;
        }
        //
        private void tbTreble_MouseDown(object sender, MouseEventArgs e)
        {
            m_bMouseDown = true;
            m_ToolTip.Active = true;
            // Treble starts at 100 in the designer, so the tip reads "1000" until the constructor
            // loads the stored level.
            string tip = (tbTreble.Value * 10).ToString();
            m_ToolTip.Show(tip, tbTreble, e.Location.X, -10, 5000);
        }
        //
        private void tbTreble_MouseLeave(object sender, System.EventArgs e)
        {
            m_bMouseDown = false;
            m_ToolTip.Active = false;
        }
        //
        private void tbTreble_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bMouseDown)
            {
                string tip = (tbTreble.Value * 10).ToString();
                m_ToolTip.Show(tip, tbTreble, e.Location.X, -10, 5000);
                if (!tbTreble.ClientRectangle.Contains(e.Location))
                {
                    m_bMouseDown = false;
                    m_ToolTip.Active = false;
                }
            }
        }
        //
        private void tbTreble_MouseUp(object sender, MouseEventArgs e)
        {
            m_bMouseDown = false;
        }
        //
        private void tbBass_MouseDown(object sender, MouseEventArgs e)
        {
            m_bMouseDown = true;
            m_ToolTip.Active = true;
            // Bass uses the same 0..100 range and scaling as treble.
            string tip = (tbBass.Value * 10).ToString();
            m_ToolTip.Show(tip, tbBass, e.Location.X, -10, 5000);
        }
        //
        private void tbBass_MouseLeave(object sender, System.EventArgs e)
        {
            m_bMouseDown = false;
            m_ToolTip.Active = false;
        }
        //
        private void tbBass_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bMouseDown)
            {
                string tip = (tbBass.Value * 10).ToString();
                m_ToolTip.Show(tip, tbBass, e.Location.X, -10, 5000);
                if (!tbBass.ClientRectangle.Contains(e.Location))
                {
                    m_bMouseDown = false;
                    m_ToolTip.Active = false;
                }
            }
        }
        //
        private void tbBass_MouseUp(object sender, MouseEventArgs e)
        {
            m_bMouseDown = false;
        }
        //
        private void tbBass_ValueChanged(object sender, System.EventArgs e)
        {
            // Applied to each source that is playing, possibly both, then always stored on the
            // parent, so it is kept even when nothing plays; slider 7 stores 70.
            if (m_cdDevice.Status == CDDeviceStatus.Playing)
            {
                m_cdDevice.Bass = tbBass.Value * 10;
            }
            if (m_MediaPlayer.Opened & m_MediaPlayer.Playing)
            {
                m_MediaPlayer.VolumeBass = tbBass.Value * 10;
            }
            this.SoundOptionBass = tbBass.Value * 10;
        }
        //
        private void tbTreble_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_cdDevice.Status == CDDeviceStatus.Playing)
            {
                m_cdDevice.Treble = tbTreble.Value * 10;
            }
            if (m_MediaPlayer.Opened & m_MediaPlayer.Playing)
            {
                m_MediaPlayer.VolumeTreble = tbTreble.Value * 10;
            }
            // Stored unconditionally, like bass, so the next constructor shows it again.
            this.SoundOptionTreble = tbTreble.Value * 10;
        }
        //
        private void tbVolume_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_cdDevice.Status == CDDeviceStatus.Playing)
            {
                m_cdDevice.Volume = tbVolume.Value * 10;
            }
            if (m_MediaPlayer.Opened & m_MediaPlayer.Playing)
            {
                m_MediaPlayer.VolumeAll = tbVolume.Value * 10;
            }
            // Volume 0..100 is stored as 0..1000.
            this.SoundOptionVolume = tbVolume.Value * 10;
        }
        //
        private void tbBalance_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_cdDevice.Status == CDDeviceStatus.Playing)
            {
                m_cdDevice.Balance = tbBalance.Value * 10;
            }
            if (m_MediaPlayer.Opened & m_MediaPlayer.Playing)
            {
                m_MediaPlayer.Balance = tbBalance.Value * 10;
            }
            // Balance is the only signed level: slider -100..100 is stored as -1000..1000.
            this.SoundOptionBalance = tbBalance.Value * 10;
        }
        //
        #region Properties

        internal MediaPlayer m_MediaPlayer {
            // Both sources are read from the parent on each access, with no local copy.
            get { return m_MdiParent.m_MediaPlayer;}
        }

        internal CDDevice m_cdDevice {
            get { return m_MdiParent.m_cdDevice;}
        }
        //
        internal int SoundOptionBass
        {
            // The level properties forward to the parent; the form holds no copy of its own.
            get { return m_MdiParent.SoundOptionBass; }
            set { m_MdiParent.SoundOptionBass = value; }
        }
        //
        internal int SoundOptionTreble
        {
            get { return m_MdiParent.SoundOptionTreble; }
            set { m_MdiParent.SoundOptionTreble = value; }
        }
        //
        internal int SoundOptionVolume
        {
            get { return m_MdiParent.SoundOptionVolume; }
            set { m_MdiParent.SoundOptionVolume = value; }
        }
        //
        internal int SoundOptionBalance
        {
            get { return m_MdiParent.SoundOptionBalance; }
            set { m_MdiParent.SoundOptionBalance = value; }
        }
        internal string getRegistryKey
        {
            // Subkey path under HKEY_CURRENT_USER, taken from the parent.
            get { return m_MdiParent.getRegistryKey; }
        }
        #endregion
        //
        private void SaveWindowPositionToRegistry()
        {
            // CreateSubKey opens the key or creates it when missing; each int is written as a
            // DWORD value.
            RegistryKey pKey = Registry.CurrentUser.CreateSubKey(getRegistryKey);
            pKey.SetValue(m_cstrWindowPos + m_cstrWindowPosLeft, Left);
            pKey.SetValue(m_cstrWindowPos + m_cstrWindowPosTop, Top);
            pKey.SetValue(m_cstrWindowPos + m_cstrWindowPosWidth, Size.Width);
            pKey.SetValue(m_cstrWindowPos + m_cstrWindowPosHeight, Size.Height);
            pKey.Close();
        }
        //
        private void ReadWindowPositionFromRegistry()
        {
            // OpenSubKey returns null when nothing has been saved yet, and the designer position
            // then stays.
            RegistryKey pKey = Registry.CurrentUser.OpenSubKey(getRegistryKey);
            if (pKey != null)
            {
                // GetValue falls back to the current value for a missing name; the (int) casts
                // expect the DWORD values written by SaveWindowPositionToRegistry.
                Left = (int)pKey.GetValue(m_cstrWindowPos + m_cstrWindowPosLeft, Left);
                Top = (int)pKey.GetValue(m_cstrWindowPos + m_cstrWindowPosTop, Top);
                Width = (int)pKey.GetValue(m_cstrWindowPos + m_cstrWindowPosWidth, Width);
                Height = (int)pKey.GetValue(m_cstrWindowPos + m_cstrWindowPosHeight, Height);
                pKey.Close();
            }
        }
    }
}
