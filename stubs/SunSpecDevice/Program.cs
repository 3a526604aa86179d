// Stand-in for a SunSpec inverter: command line front end of DeviceServer.
//   mono SunSpecDevice.exe [--map FILE] [--unit N] [--address 127.x.x.x] [--port N] [--serial PATH]
// TCP+UDP is served unless only --serial is given (then --address/--port turn TCP+UDP on too).
using System;
using System.Threading;

namespace SunSpecDevice
{
    static class Program
    {
        static int Main(string[] args)
        {
            string address = "127.0.0.1", map = null, serial = null;
            int port = 502, unit = 1;
            bool tcpAsked = false;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string a = args[i];
                    if (a == "-h" || a == "--help") { Usage(); return 0; }
                    if (i + 1 >= args.Length) throw new ArgumentException("missing value for " + a);
                    string v = args[++i];
                    switch (a)
                    {
                        case "--address": address = v; tcpAsked = true; break;
                        case "--port": port = int.Parse(v); tcpAsked = true; break;
                        case "--serial": serial = v; break;
                        case "--map": map = v; break;
                        case "--unit": unit = int.Parse(v); break;
                        default: throw new ArgumentException("unknown option " + a);
                    }
                }
                var server = DeviceServer.FromFile(map ?? DeviceServer.DefaultMapPath, unit);
                if (serial == null || tcpAsked)
                {
                    server.StartTcp(address, port);
                    Console.WriteLine("SunSpecDevice: unit " + unit + " on tcp+udp " + address + ":" + port);
                }
                if (serial != null)
                {
                    server.StartSerial(serial);
                    Console.WriteLine("SunSpecDevice: unit " + unit + " on rtu " + serial);
                }
                Console.Out.Flush();
                var quit = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
                quit.WaitOne();
                server.Stop();
                return 0;
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is System.IO.IOException
                                      || e is System.Net.Sockets.SocketException || e is UnauthorizedAccessException)
            {
                Console.Error.WriteLine("SunSpecDevice: " + e.Message);
                if (e is ArgumentException) Usage();
                return 2;
            }
        }

        static void Usage() => Console.Error.WriteLine(
            "usage: mono SunSpecDevice.exe [--map FILE] [--unit N] [--address 127.0.0.1] [--port 502] [--serial PATH]");
    }
}
