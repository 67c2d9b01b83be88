/*
 * Finds a TCP port on the loopback address that can be bound right now. It tries ports upward from
 * 10091 and returns the first one whose bind succeeds, after closing the test socket. It returns
 * -1 if no port up to 65534 can be bound.
 */
using System.Net;
using System.Net.Sockets;

namespace BELTARIA.Agent.Console.Utility
{
    public class PortUtility
    {
        public static int GenerateFreePort()
        {
            for (int port = 10091; port < 65535; ++port)
            {
                Socket socket = null;
                try
                {
                    socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    IPEndPoint ep = new IPEndPoint(IPAddress.Parse("127.0.0.1"), port);
                    // A failed bind, for example on a port already in use, is swallowed by the
                    // empty catch, and the loop moves on to the next port.
                    socket.Bind(ep);
                    return port;
                }
                catch
                {
                }
                finally
                {
                    if (socket != null)
                    {
                        // Runs even after a successful bind, so the port is released before it is
                        // returned and only shows that it was free at the moment of the check.
                        socket.Close();
                        socket = null;
                    }
                }
            }
            return -1;
        }
    }
}
