/*
 * Holds the result of one ping: the address, the buffer size, the round-trip time, the IPStatus,
 * when it happened and whether it was sent. It only stores the values callers set.
 */
using System;

namespace DorlaDex.Models
{
    public class PingData
    {
        public string Address
        {
            get { return (_address); }
            set { _address = value; }
        }

        public int BufferSize
        {
            get { return (_bufferSize); }
            set { _bufferSize = value; }
        }

        public long RoundTripTime
        {
            get { return (_roundTripTime); }
            set { _roundTripTime = value; }
        }

        public System.Net.NetworkInformation.IPStatus Status
        {
            get { return (_status); }
            set { _status = value; }
        }

        public DateTime PingTime
        {
            get { return (_pingTime); }
            set { _pingTime = value; }
        }

        public bool Sent
        {
            get { return (_sent); }
            set { _sent = value; }
        }

        private string _address = "";
        /// <summary>
        /// A 32-byte buffer is used unless a caller sets another size.
        /// </summary>
        private int _bufferSize = 32;
        /// <summary>
        /// -1 marks a round-trip time not yet measured, just as the status starts at Unknown and
        /// the time at DateTime.MinValue.
        /// </summary>
        private long _roundTripTime = -1;
        private System.Net.NetworkInformation.IPStatus _status = System.Net.NetworkInformation.IPStatus.Unknown;
        private DateTime _pingTime = DateTime.MinValue;
        private bool _sent = false;
    }
}
