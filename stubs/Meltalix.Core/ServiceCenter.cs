// Stand-in for the service center: the service's TCP listener, and the client that finds a service
// by name. The wire is one line of JSON per request and one per reply; the address of a service is
// the calling program's app setting of the service's name ("host:port").
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Meltalix.Core.CommonHelper;
using Meltalix.Core.SocketModel;
using Meltalix.Core.Utilities;

namespace Meltalix.ServiceCenter
{
    /// <summary>
    /// Listens on a loopback port and answers each request on a thread of its own by calling the
    /// public static method of the service type that the request's Method names.
    /// </summary>
    public class SocketServerHost
    {
        private static readonly LogHelper log = LogHelper.GetLogger(typeof(SocketServerHost));
        private readonly Type service;
        private readonly TcpListener listener;

        public SocketServerHost(Type service, int port)
        {
            this.service = service;
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (var stream = client.GetStream())
                using (var reader = new StreamReader(stream, new UTF8Encoding(false)))
                using (var writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true })
                {
                    SocketRequest request = JsonHelper.Deserialize<SocketRequest>(reader.ReadLine() ?? string.Empty);
                    if (request != null)
                    {
                        writer.WriteLine(JsonHelper.Serialize(Dispatch(request)));
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("A socket request failed.", ex);
            }
        }

        private SocketResponse Dispatch(SocketRequest request)
        {
            MethodInfo method = service.GetMethod(request.Method ?? string.Empty, BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(SocketRequest) }, null);
            if (method == null || method.ReturnType != typeof(SocketResponse))
            {
                return SocketResponse.ErrorResponse($"Unknown method '{request.Method}'.");
            }
            try
            {
                return (SocketResponse)method.Invoke(null, new object[] { request });
            }
            catch (TargetInvocationException ex)
            {
                return SocketResponse.ErrorResponse(ex.InnerException.Message);
            }
        }
    }
}

namespace Meltalix.ServiceCenter.SocketClient
{
    public class SocketClient
    {
        private readonly string host;
        private readonly int port;

        public SocketClient(string address)
        {
            int colon = address.LastIndexOf(':');
            host = address.Substring(0, colon);
            port = int.Parse(address.Substring(colon + 1));
        }

        public Task<SocketResponse> RequestAsync(SocketRequest request)
        {
            return Task.Run(() => Request(request));
        }

        private SocketResponse Request(SocketRequest request)
        {
            using (var client = new TcpClient(host, port))
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, new UTF8Encoding(false)))
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true })
            {
                writer.WriteLine(JsonHelper.Serialize(request));
                string line = reader.ReadLine() ?? throw new IOException($"The service at {host}:{port} closed without a reply.");
                return JsonHelper.Deserialize<SocketResponse>(line);
            }
        }
    }
}

namespace Meltalix.ServiceCenterClient
{
    public class ServiceClient
    {
        public static ServiceClient Instance { get; } = new ServiceClient();

        public Meltalix.ServiceCenter.SocketClient.SocketClient this[string serviceName]
        {
            get { return new Meltalix.ServiceCenter.SocketClient.SocketClient(ConfigHelper.GetAppSetting(serviceName)); }
        }
    }
}
