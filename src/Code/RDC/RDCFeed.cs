using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace DorlaDex.Code.RDC
{
    /// <summary>
    /// One icon of a feed resource. FileURL is relative to the RD Web Access host.
    /// </summary>
    public class RDCIcon
    {
        public string FileType { get; set; }
        public string FileURL { get; set; }
    }

    /// <summary>
    /// A terminal server hosting a resource, with the URL of the resource's .rdp file.
    /// </summary>
    public class RDCHostingServer
    {
        public string URL { get; set; }
    }

    /// <summary>
    /// One desktop or program published in the RD Web Access feed.
    /// </summary>
    public class RDCResource
    {
        public string Title { get; set; }
        public List<RDCIcon> Icons { get; } = new List<RDCIcon>();
        public List<RDCHostingServer> HostingServers { get; } = new List<RDCHostingServer>();
    }

    /// <summary>
    /// Client of an RD server's RD Web Access feed. The host and credentials given to
    /// GetConnectionContents are kept for the icon and .rdp file requests that follow.
    /// </summary>
    public class RDCFeed
    {
        private const string FEED_PATH = "/RDWeb/Feed/webfeed.aspx";
        private string _host = string.Empty;
        private NetworkCredential _credential;

        public List<RDCResource> Resources { get; } = new List<RDCResource>();

        /// <summary>
        /// Reads the feed; false when the server refuses the credentials or cannot be reached.
        /// </summary>
        public bool GetConnectionContents(string host, string user, string pwd, string domain)
        {
            _host = host;
            _credential = new NetworkCredential(user, pwd, domain);
            Resources.Clear();
            try
            {
                XDocument feed;
                using (Stream stream = get(FEED_PATH))
                    feed = XDocument.Load(stream);
                foreach (XElement res in feed.Descendants().Where(x => x.Name.LocalName == "Resource"))
                {
                    var resource = new RDCResource { Title = (string)res.Attribute("Title") };
                    foreach (XElement icons in res.Elements().Where(x => x.Name.LocalName == "Icons"))
                        foreach (XElement icon in icons.Elements())
                            resource.Icons.Add(new RDCIcon { FileType = (string)icon.Attribute("FileType"), FileURL = (string)icon.Attribute("FileURL") });
                    foreach (XElement file in res.Descendants().Where(x => x.Name.LocalName == "ResourceFile"))
                        resource.HostingServers.Add(new RDCHostingServer { URL = (string)file.Attribute("URL") });
                    Resources.Add(resource);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// An "Ico" file is read as an icon, any other type as a picture.
        /// </summary>
        public Image GetIcon(string fileUrl, string fileType)
        {
            using (var ms = new MemoryStream())
            {
                using (Stream stream = get(fileUrl))
                    stream.CopyTo(ms);
                ms.Position = 0;
                if (string.Equals(fileType, "ico", StringComparison.OrdinalIgnoreCase))
                    using (var icon = new Icon(ms))
                        return icon.ToBitmap();
                // A Bitmap read from a stream needs that stream for its lifetime: keep a copy instead.
                using (var picture = Image.FromStream(ms))
                    return new Bitmap(picture);
            }
        }

        public string GetRDPFile(string url)
        {
            using (var reader = new StreamReader(get(url)))
                return reader.ReadToEnd();
        }

        private Stream get(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri("https://" + _host), url));
            request.Credentials = _credential;
            return request.GetResponse().GetResponseStream();
        }
    }
}
