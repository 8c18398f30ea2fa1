/*
 * Pings one host on a background loop, keeps each result in a ring buffer and shows the minimum,
 * average, maximum and loss of the buffered results on form labels. DoWork runs on its own thread:
 * each pass calls sendPing and sleeps _pingInterval, and once LOG_INTERVAL minutes have passed it
 * calls sendLog. sendLog sends the entries not yet sent to a SOAP service and flags them as sent.
 * Label updates go through the form's Invoke. RequestStop sets a volatile flag that ends the loop.
 * PingWorker2 has the same stop flag and a ping-completed event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.ComponentModel;
using System.Net.NetworkInformation;
using DorlaDex.Models;
using System.Windows.Forms;
using System.Data;
using System.Threading;

namespace DorlaDex.Code.Threads
{
    /// <summary>
    /// Carries the four ping statistics as preformatted strings, in the same order as the
    /// constructor arguments.
    /// </summary>
    public class PingCompletedEventArgs : EventArgs
    {
        public string Min { get; set; }
        public string Avg { get; set; }
        public string Max { get; set; }
        public string Loss { get; set; }

        public PingCompletedEventArgs(string min, string avg, string max, string loss)
        {
            Min = min;
            Avg = avg;
            Max = max;
            Loss = loss;
        }
    }

    /// <summary>
    /// A ping worker class to continuously ping the specified host.
    /// </summary>
    internal class PingWorker
    {
        private AsyncOperation op;
        private volatile bool _shouldStop;
        public event EventHandler<PingCompletedEventArgs> PingCompleted;

        //Number of milliseconds to increment by
        private int _pingInterval = 1000;
        /// <summary>
        /// The static _data is initialized before any instance exists, so every ping sends the same
        /// ASCII payload built from it.
        /// </summary>
        private byte[] _buffer = Encoding.ASCII.GetBytes(PingWorker._data);
        // Set Options  
        private PingOptions _options = new PingOptions(64, true);
        private string _host = "";
        private System.Net.IPAddress _hostIP = null;
        /// <summary>
        /// Number of sendPing calls to skip before the first real ping; _pingWarmUp counts up to
        /// it.
        /// </summary>
        private int _warmupTime = 0;
        private FMain _frm = null;
        private Label _lblMin = null;
        private Label _lblAvg = null;
        private Label _lblMax = null;
        private Label _lblLoss = null;
        private Label _lblExtIp = null;
        private string _remoteType = "";
        private int _pingWarmUp = 0;
        /// <summary>
        /// Minutes between calls to sendLog.
        /// </summary>
        private const int LOG_INTERVAL = 5;
        private const int LOG_BUFFER_SIZE = 300;
        /// <summary>
        /// Capacity of the ring buffer that holds ping results; LOG_BUFFER_SIZE is not read in this
        /// class.
        /// </summary>
        private const int BUFFER_SIZE = 1000;
        /// <summary>
        /// The constructors set this to five minutes after creation, so the first log goes out no
        /// earlier than that.
        /// </summary>
        private DateTime _nextLogTime = DateTime.MinValue;

        private static string _data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";

        private RingBuffer<PingData> _pingBuffer = null;

        /// <summary>
        /// Sets _hostIP and leaves _host empty; pinging and the reported address use _hostIP
        /// whenever it is not null.
        /// </summary>
        public PingWorker(System.Net.IPAddress host, int warmUpTime, FMain frm, Label min, Label avg, Label max, Label loss, Label extIP, string remoteType) {
            this._hostIP = host;
            this._warmupTime = warmUpTime;
            this._frm = frm;
            this._lblMin = min;
            this._lblAvg = avg;
            this._lblMax = max;
            this._lblLoss = loss;
            this._lblExtIp = extIP;
            this._remoteType = remoteType;
            this._pingBuffer = new RingBuffer<PingData>(BUFFER_SIZE);
            this._nextLogTime = DateTime.Now.AddMinutes(LOG_INTERVAL);
        }

        /// <summary>
        /// Sets _host and leaves _hostIP null, so the host string is pinged and reported as given.
        /// </summary>
        public PingWorker(string host, int warmUpTime, FMain frm, Label min, Label avg, Label max, Label loss, Label extIP, string remoteType) {
            this._host = host;
            this._warmupTime = warmUpTime;
            this._frm = frm;
            this._lblMin = min;
            this._lblAvg = avg;
            this._lblMax = max;
            this._lblLoss = loss;
            this._lblExtIp = extIP;
            this._remoteType = remoteType;
            this._pingBuffer = new RingBuffer<PingData>(BUFFER_SIZE);
            this._nextLogTime = DateTime.Now.AddMinutes(LOG_INTERVAL);
        }

        // This method is called by the thread.
        public void DoWork()
        {
            // _shouldStop is only checked here, so after RequestStop the loop can still finish a
            // ping (up to 10 s timeout) and one sleep.
            while (!_shouldStop)
            {
                sendPing();
                //Inspect buffer and send data to server if appropriate.
                if (DateTime.Now.CompareTo(this._nextLogTime) >= 0)
                {
                    sendLog();
                    this._nextLogTime = DateTime.Now.AddMinutes(LOG_INTERVAL);
                }
                // Warm-up passes sleep too, so with warmUpTime 5 and 1000 ms the first real ping
                // comes after about five seconds.
                Thread.Sleep(_pingInterval);
            }
        }

        /// <summary>
        /// The flag is volatile so the worker thread's loop sees the write made on another thread.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }

        /// <summary>
        /// Checks the contents of the buffer and sends data to the server if appropriate.
        /// </summary>
        private void sendLog() {
            RDClientService.RDClientServiceSoapClient client = new RDClientService.RDClientServiceSoapClient();
            try {
                // Copies the ring buffer into an array and works on that copy, then keeps only
                // unsent entries, oldest first.
                PingData[] tmpBuf = new PingData[this._pingBuffer.Count];
                this._pingBuffer.CopyTo(tmpBuf, 0);
                var buffer = tmpBuf.ToList().FindAll(x => x.Sent == false).OrderBy(y => y.PingTime);
                long[] rtts = new long[buffer.Count()];
                long[] times = new long[buffer.Count()];
                int i = 0;
                foreach (PingData pd in buffer) {
                    rtts[i] = pd.RoundTripTime;
                    times[i] = pd.PingTime.Ticks;
                    // Flags the matching buffer entry by looking up its index, so the next sendLog
                    // leaves it out.
                    this._pingBuffer[this._pingBuffer.IndexOf(pd)].Sent = true;
                    i++;
                }

                // Failed pings carry -1 and are left out of the minimum and average; if there are
                // none left, both are -1. The maximum still includes the -1 entries.
                var answered = buffer.ToList().FindAll(y => y.RoundTripTime != -1).Select(x => x.RoundTripTime).DefaultIfEmpty(-1);
                decimal min = answered.Min();
                decimal avg = (decimal)answered.Average();
                // With no unsent entries this Max throws InvalidOperationException, the catch
                // below swallows it, and nothing is sent.
                decimal max = buffer.Max(x => x.RoundTripTime);
                string rttsStr = String.Join(";", rtts);
                string timesStr = String.Join(";", times);
                DateTime startTime = buffer.Min(x => x.PingTime);
                DateTime endTime = buffer.Max(x => x.PingTime);
                int goodCnt = buffer.Count(x => x.Status == System.Net.NetworkInformation.IPStatus.Success);
                // Loss is the share of non-Success entries: 2 successes out of 3 gives 100 - 200/3
                // = 33.33 percent.
                decimal percentLoss = 100 - (decimal)(goodCnt * 100) / buffer.Count();
                string remoteAddr = this._host;
                if (this._hostIP != null)
                    remoteAddr = this._hostIP.ToString();
                // The stats go to the service with this machine's name and the form's server
                // domain; the call is not waited on here.
                client.logPingStatsAsync(min, avg, max, percentLoss, timesStr, rttsStr, startTime, endTime, Environment.MachineName, this._frm._server.Domain, remoteAddr, this._remoteType);
            }
            catch (Exception ex)
            { 
                //Do Nothing
            }
        }

        private void sendPing()
        {
            // Warm-up calls only advance the counter and add nothing to the buffer.
            if (this._pingWarmUp < this._warmupTime)
            {
                //increment warm-up counter
                this._pingWarmUp++;
            }
            else
            {
                //Create Ping obj, put stat data in buffer
                //  Send Ping
                using (Ping pinger = new Ping())
                {
                    try
                    {
                        PingReply reply = null;
                        if (_hostIP != null)
                        {
                            // Waits up to 10000 ms for the reply; a timeout comes back as a
                            // non-Success status rather than an exception.
                            reply = pinger.Send(_hostIP, 10000, _buffer, _options);
                        }
                        else
                        {
                            reply = pinger.Send(_host, 10000, _buffer, _options);
                        }
                        PingData pd = new PingData();
                        if (this._hostIP != null)
                            pd.Address = this._hostIP.ToString();
                        else
                            pd.Address = this._host;
                        pd.Status = reply.Status;
                        pd.BufferSize = reply.Buffer.Length;
                        pd.RoundTripTime = reply.RoundtripTime;
                        pd.PingTime = DateTime.Now;
                        // Example: a TimedOut reply is stored with RoundTripTime -1 but still
                        // counts in the buffer size for the loss percentage.
                        if (pd.Status != System.Net.NetworkInformation.IPStatus.Success)
                        {
                            // Marks the entry as failed so minimum and average skip it; RoundtripTime
                            // is not meaningful without Success.
                            pd.RoundTripTime = -1;
                        }
                        pd.Sent = false;
                        this._pingBuffer.Add(pd);
                    }
                    catch (PingException)
                    {
                        //Do Nothing
                    }

                    try
                    {
                        if (!_shouldStop)
                        {
                            try
                            {
                                // Failed pings (-1) are left out of the minimum and average;
                                // until a ping has succeeded, both show -1.
                                var answered = _pingBuffer.Where(x => x.RoundTripTime >= 0).Select(x => x.RoundTripTime).DefaultIfEmpty(-1);
                                // With answers of 0 and 5 ms the minimum is 0 and shows as "<1.0";
                                // with 12 ms it shows "12.0".
                                long min = answered.Min();
                                string minStr = "";
                                if (min == 0)
                                {
                                    minStr = "<" + (1).ToString("0.0");
                                }
                                else
                                {
                                    minStr = min.ToString("0.0");
                                }

                                // The labels belong to the form's UI thread, so each update is
                                // marshalled through Invoke, which blocks this thread until it
                                // runs.
                                _frm.Invoke((MethodInvoker)delegate
                                    {
                                        _lblMin.Text = minStr;
                                    });
                                _frm.Invoke((MethodInvoker)delegate
                                    {
                                        _lblAvg.Text = answered.Average().ToString("0.0");
                                    });
                                _frm.Invoke((MethodInvoker)delegate
                                    {
                                        // Max covers every buffered entry including -1, so when no
                                        // ping has succeeded it shows "-1.0".
                                        _lblMax.Text = _pingBuffer.Max(x => x.RoundTripTime).ToString("0.0");
                                    });
                                int goodCnt = _pingBuffer.Count(x => x.Status == System.Net.NetworkInformation.IPStatus.Success);
                                // Uses the whole buffer, not just unsent entries, so the displayed
                                // loss can differ from the logged one.
                                decimal percentLoss = 100 - (decimal)(goodCnt * 100) / _pingBuffer.Count;
                                _frm.Invoke((MethodInvoker)delegate
                                    {
                                        _lblLoss.Text = percentLoss.ToString("0.0");
                                    });
                            }
                            catch (InvalidOperationException ioe)
                            {
                                //This can occur when the form is in the process of closing but 
                                //the thread is still running. Simply stop the pinging process.
                                _shouldStop = true;
                            }
                        }
                    }
                    catch (ObjectDisposedException ode)
                    {
                        // The form or its labels have been disposed, so the loop is told to end.
                        _shouldStop = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A ping worker class to continuously ping the specified host.
    /// </summary>
    public class PingWorker2
    {
        private AsyncOperation op;
        private volatile bool _shouldStop;
        public event EventHandler<PingCompletedEventArgs> PingCompleted;

        /// <summary>
        /// Copies the event to a local first, so a handler removed on another thread between the
        /// null check and the call does not cause a null call.
        /// </summary>
        protected virtual void OnPingCompleted(PingCompletedEventArgs e)
        {
            EventHandler<PingCompletedEventArgs> handler = PingCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        //Number of milliseconds to increment by
        private int _pingInterval = 1000;
        //The host name to the machine being pinged
        private string _host = "";
        private int _warmupTime = 0;
        private int _pingWarmUp = 0;
        private RingBuffer<PingData> _pingBuffer = null;

        /// <summary>
        /// Stores the address as text; a null host throws here from ToString.
        /// </summary>
        public PingWorker2(System.Net.IPAddress host, int warmUpTime)
        {
            this._host = host.ToString();
            this._warmupTime = warmUpTime;
            // Capacity is 300 here, not BUFFER_SIZE as in PingWorker.
            this._pingBuffer = new RingBuffer<PingData>(300);
        }

        public PingWorker2(string host, int warmUpTime)
        {
            this._host = host;
            this._warmupTime = warmUpTime;
            this._pingBuffer = new RingBuffer<PingData>(300);
        }

        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
