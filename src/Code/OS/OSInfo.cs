using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace DorlaDex.Code.OS
{
    /// <summary>
    /// Facts about the operating system and the network interface in use.
    /// </summary>
    public static class OSInfo
    {
        /// <summary>
        /// The OS name and version with its bitness, for example "Microsoft Windows NT 10.0.19045.0 64-bit".
        /// </summary>
        public static string getOSInfo()
        {
            return Environment.OSVersion.VersionString + (Environment.Is64BitOperatingSystem ? " 64-bit" : " 32-bit");
        }

        /// <summary>
        /// Finds the up interface with an IPv4 gateway, preferring the one that routes to remote.
        /// Each out value stays null when nothing is found.
        /// </summary>
        public static void getNic(string remote, out NetworkInterface nic, out IPAddress localIp, out IPAddress gateway)
        {
            nic = null;
            localIp = null;
            gateway = null;
            IPAddress routed = null;
            try
            {
                // Connecting a UDP socket sends nothing; it only picks the local address of the route.
                using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    socket.Connect(remote, 53);
                    routed = ((IPEndPoint)socket.LocalEndPoint).Address;
                }
            }
            catch (Exception) { }

            foreach (NetworkInterface candidate in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (candidate.OperationalStatus != OperationalStatus.Up || candidate.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                IPInterfaceProperties props = candidate.GetIPProperties();
                GatewayIPAddressInformation gw = props.GatewayAddresses.FirstOrDefault(g => g.Address.AddressFamily == AddressFamily.InterNetwork && !g.Address.Equals(IPAddress.Any));
                UnicastIPAddressInformation ip = props.UnicastAddresses.FirstOrDefault(u => u.Address.AddressFamily == AddressFamily.InterNetwork);
                if (gw == null || ip == null)
                    continue;
                bool routes = props.UnicastAddresses.Any(u => u.Address.Equals(routed));
                if (nic == null || routes)
                {
                    nic = candidate;
                    localIp = routes ? routed : ip.Address;
                    gateway = gw.Address;
                }
                if (routes) break;
            }
        }
    }
}
