/*
 * Restarts the application once a day at the configured Hour and Minute, and does so from a hidden
 * WinForms control. A thread-pool timer ticks every 55 seconds, and each tick is posted onto the
 * control's own thread through BeginInvoke. When a tick falls within two minutes after the target
 * time and restarting is armed, the instance stops the timer, the TCP channel and the shared FTP
 * server. It then writes the restarted.txt marker, launches a new copy of the executable and
 * raises NoticeClose. Set IpTcpServerChannel, Hour and Minute before setting IsStarted to true.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ContractMgrService.Logic.Ftp;
using ContractMgrService.UI.Logic;
using RemObjects.SDK.Server;
using Timer = System.Threading.Timer;

namespace ContractMgrService.Logic
{
    /// <summary>
    /// Derives from Control so it owns a window handle that InvokeRequired and BeginInvoke can use
    /// to move timer ticks onto its creating thread.
    /// </summary>
    class ApplicationRestarter : System.Windows.Forms.Control
    {
        public event DelegateNotice NoticeClose;
       
        bool shouldRestart;
        const string RestartedIndicationFileName = "restarted.txt";
        private IpTcpServerChannel ipTcpServerChannel;
        private Timer timer;
        public ApplicationRestarter()
        {
            // A copy launched by a restart finds the marker and starts disarmed, so it does not
            // restart again while the clock is still inside the same two-minute window.
            shouldRestart = !RestartMarkerFileExists;
            // Without a handle, InvokeRequired returns false and BeginInvoke throws, so ticks
            // would run on the timer thread.
            CreateHandle();
        }
        /// <summary>
        /// 获取或设置IPTCP通道
        /// </summary>
        public IpTcpServerChannel IpTcpServerChannel
        {
            set { this.ipTcpServerChannel=value;}
            get { return this.ipTcpServerChannel;}
        }
          /// <summary>
        /// 获取或设置时间。
        /// </summary>
        private int hour;
        public int Hour
        {
            get { return this.hour; }
            set { this.hour = value; }
        }

        private int minute;
        /// <summary>
        /// 获取或设置分钟
        /// </summary>
        public int Minute
        {
            get { return this.minute; }
            set { this.minute = value; }
        }

        private bool isStarted;

        public bool IsStarted
        {
            get { return this.isStarted; }
            set 
            {
                this.isStarted = value;
                if (isStarted)
                {
                    // Due time 0 fires the first tick at once. A 55-second period is shorter than
                    // the 120-second window, so at least two ticks land inside it each day.
                    this.timer = new Timer(new TimerCallback(timerTick), null, 0, 55 * 1000);
                }
                else
                {
                    if (this.timer != null)
                    {
                        this.timer.Dispose();
                        this.timer = null;
                    }
                }
            }
        }

        public bool RestartMarkerFileExists
        {
            get { return File.Exists(RestartedIndicationFileName); }
        }

        public void DeleteRestartMarkerFile()
        {
            try
            {
                File.Delete(RestartedIndicationFileName);
            }
            catch { }
        }

        private void timerTick(object state)
        {
            if (this.InvokeRequired)
            {
                // Re-posts the same callback to the control's thread, where InvokeRequired is
                // false and the else branch runs.
                this.BeginInvoke(new TimerCallback(timerTick), state);
            }
            else
            {
                DateTime dt = DateTime.Now;
                // Builds today's target time. Hour must be 0–23 and Minute 0–59, or the DateTime
                // constructor throws on this thread.
                DateTime dt2 = new DateTime(dt.Year, dt.Month, dt.Day, hour, minute, 0);
                // With Hour=3 and Minute=0, a tick at 03:01:30 is 90 s past the target and
                // restarts. A tick at 03:02:10 is 130 s past and falls into the else branch.
                if (dt >= dt2 && dt.Subtract(dt2).TotalSeconds <= 60 * 2)
                {
                    if (shouldRestart)
                    {
                        // Stops the timer first so no further tick starts a second shutdown while
                        // this one runs.
                        this.IsStarted = false;
                        this.ipTcpServerChannel.Close();
                        this.ipTcpServerChannel.Active = false;
                        FileFtpServer.Instance.Stop();
                       
                        try
                        {
                            // The marker is written before the new process starts so that the new
                            // copy's constructor sees it.
                            File.Create(RestartedIndicationFileName);
                        }
                        catch { } 
                        Process.Start(Application.ExecutablePath);
                        if (NoticeClose != null)
                        {
                            this.NoticeClose();
                        }
                    }
                }
                else
                {
                    // Once a tick falls outside the window, restarting is re-armed for the next
                    // day's window. This also clears the disarmed start of a relaunched copy.
                    if (!shouldRestart)
                    {
                        shouldRestart = true;
                    }
                }
            }
        }
    }
}
