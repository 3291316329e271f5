// Test helper for every part: starts the StandardPecker server stand-in (stubs/Server) inside the test process on a
// free port (once per run) and points the web client at it.
//
//   var url = ServerFixture.Start();   // "http://127.0.0.1:<port>/"; also loads the shipped settings if needed and sets
//                                      // LorrazoGlobal.AppSettings.ServerPath and WebApiClient.serverPath to it without the "/"
//   ServerFixture.FreePort()           // a port nothing listens on (for unreachable-server paths)
//
// Answers come from stubs/Server/catalogue.txt (copied beside the test assembly); feedback/report uploads go to
// feedback.txt beside it. Calling Start() again re-points the client at the running server.
using System.Net;
using System.Net.Sockets;
using Lorrazo.StandardPecker.Common;
using StandardPeckerServer;

namespace StandardPecker.Tests.Server
{
    public static class ServerFixture
    {
        private static StandardPeckerServer.Server server;

        public static string Start()
        {
            lock (typeof(ServerFixture))
            {
                if (server == null)
                {
                    server = new StandardPeckerServer.Server(FreePort());
                    server.Log = System.IO.TextWriter.Null;
                    server.Start();
                }
                if (LorrazoGlobal.AppSettings == null)
                {
                    LorrazoGlobal.LoadSettings("");
                }
                LorrazoGlobal.AppSettings.ServerPath = server.BaseUrl.TrimEnd('/');
                WebApiClient.serverPath = server.BaseUrl.TrimEnd('/');
                return server.BaseUrl;
            }
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
