/*
 * Describes a server by host name, thumbprint and domain, all given to the constructor and
 * changeable later through their properties.
 */
using System;

namespace DorlaDex.Models
{
    public class RDServer
    {
        public RDServer(string hostName, string thumbPrint, string domain)
        {
            _hostName = hostName;
            _thumbPrint = thumbPrint;
            Domain = domain;
        }

        /// <summary>
        /// Only the host name is returned, so any list or text that shows the object displays just
        /// that name.
        /// </summary>
        public override string ToString()
        {
            return HostName;
        }

        private string _hostName = String.Empty;
        private string _thumbPrint = String.Empty;
        private string _domain = String.Empty;

        public string HostName
        {
            get { return _hostName; }
            set { _hostName = value; }
        }

        public string ThumbPrint
        {
            get { return _thumbPrint; }
            set { _thumbPrint = value; }
        }

        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }
    }
}
