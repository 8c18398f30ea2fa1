/*
 * Fetches remote desktop entries and their icons from an external HTTP JSON service, building each
 * request URL from the caller's base address plus BASE_URL. GetExternalResources sends the user's
 * credentials and turns any failure into an empty list. GetIcon decodes a Base64 icon from the
 * JSON reply and converts it to a bitmap through BytesToIcon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Drawing;
using MKRRDCModels.Models;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace DorlaDex.Code.RDC
{
    public class ExtRDCFeed
    {
        /// <summary>
        /// The caller's base address is joined to this path by plain concatenation, so it must end
        /// with a separator: "srv/" gives "srv/API/Rdp".
        /// </summary>
        private const string BASE_URL = "API/Rdp";

        public static List<RdpItem> GetExternalResources(string externalRDPSource, string userName, string pwd)
        {
            List<RdpItem> rdps = new List<RdpItem>();
            string response = string.Empty;
            // The user name is also the owner filter, so with source "srv/" and user "user1" the
            // request goes to "srv/API/Rdp?owner=user1".
            string ownStr = "?owner=" + userName;

            try
            {
                NetworkCredential myCred = new NetworkCredential(userName, pwd);
                var request = (HttpWebRequest)WebRequest.Create(externalRDPSource + BASE_URL + ownStr);
                request.ContentType = "application/json";
                request.Method = "GET";
                request.Credentials = myCred;

                var httpResponse = (HttpWebResponse)request.GetResponse();

                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    response = streamReader.ReadToEnd();
                }

                // A reply body of "null" deserializes to null, which is returned in place of the
                // empty list.
                rdps = JsonConvert.DeserializeObject<List<RdpItem>>(response);
            }
            catch (Exception ex)
            {
            }

            // Any exception from the request, read or parse leaves rdps as the empty list created
            // above.
            return rdps;
        }

        public static Image GetIcon(string fileName, string externalRDPSource)
        {
            RdpIcon rdpIcon = new RdpIcon();
            string iconStr = "/GetIcon?iconName=" + fileName;

            // No credentials are set here, and nothing below catches exceptions, so network, JSON
            // and Base64 errors reach the caller.
            var request = (HttpWebRequest)WebRequest.Create(externalRDPSource + BASE_URL + iconStr);
            request.ContentType = "application/json";
            request.Method = "GET";

            string response = string.Empty;
            var httpResponse = (HttpWebResponse)request.GetResponse();
            using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
            {
                response = streamReader.ReadToEnd();
            }
            rdpIcon = JsonConvert.DeserializeObject<RdpIcon>(response);

            // convert from base64
            Image retIcon = null;
            Icon ico = null;
            byte[] imageBytes = Convert.FromBase64String(rdpIcon.Base64Icon);
            // BytesToIcon returns null when the bytes are not a readable icon, and then this
            // method returns null.
            ico = BytesToIcon(imageBytes);
            if (ico != null) {
                // ToBitmap gives a separate Image, so the icon can be disposed at once and the
                // caller owns the returned bitmap.
                retIcon = ico.ToBitmap();
                ico.Dispose();
            }

            return retIcon;
        }

        private static Icon BytesToIcon(byte[] bytes)
        {
            Icon ret = null;

            // add using here for stream
            using (var ms = new System.IO.MemoryStream(bytes))
            {
                try
                {
                    // Any exception from the Icon constructor is swallowed and leaves ret null.
                    ret = new Icon(ms);
                }
                catch (Exception)
                {
                }
            }

            return ret;
        }

    }
}
