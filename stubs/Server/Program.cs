// Stands in for the StandardPecker web server (not in this repository): an HTTP server on 127.0.0.1 answering every
// endpoint the plug-ins call, each answer computed from catalogue.txt (see Server.Routes for the list of paths).
// Start: mono StandardPeckerServer.exe [port (default 5080)] [catalogue file (default catalogue.txt beside the exe)]
using System;
using System.Threading;

namespace StandardPeckerServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var server = new Server(args.Length > 0 ? int.Parse(args[0]) : 5080, args.Length > 1 ? args[1] : null);
            server.Start();
            Console.WriteLine("StandardPecker server stand-in listening on " + server.BaseUrl);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
