using System;
using System.Configuration;
using System.Threading;
using Meltalix.ServiceCenter;

namespace Meltalix.LorriRia.Document.Service
{
    /// <summary>
    /// Starts the socket listener on the port of the settings, hands it SocketServer, and keeps running.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(ConfigurationManager.AppSettings["Port"]);
            new SocketServerHost(typeof(SocketServer), port).Start();
            Console.WriteLine($"LorriRia document service listening on port {port}");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
