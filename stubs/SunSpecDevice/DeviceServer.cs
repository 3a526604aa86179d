// Stand-in for a SunSpec inverter: a Modbus slave that keeps a register map in memory
// (loaded from a map file) and serves it over Modbus TCP, the same MBAP frames over UDP,
// and Modbus RTU on the device end of a virtual serial line. Functions 3/4 read the map,
// 6/16 write it. Only for tests and development on a machine without a real inverter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace SunSpecDevice
{
    public class DeviceServer : IDisposable
    {
        /// <summary>
        /// Register values stay as the map file set them until a write changes them, while a real
        /// inverter's measurement registers change on their own.
        /// </summary>
        readonly ushort[] regs = new ushort[65536];
        readonly bool[] inMap = new bool[65536];
        readonly List<IDisposable> open = new List<IDisposable>();   // listeners, clients, serial stream
        volatile bool stopped;
        static readonly object logLock = new object();

        public int Unit { get; }
        /// <summary>One line per request goes here (flushed); null for none. Default: Console.Out.</summary>
        public TextWriter Log { get; set; } = Console.Out;

        public DeviceServer(string mapText, int unit = 1) : this(ParseMap(mapText), unit) { }

        public DeviceServer(IDictionary<int, ushort> map, int unit = 1)
        {
            if (unit < 1 || unit > 247) throw new ArgumentOutOfRangeException(nameof(unit), "unit must be 1..247");
            Unit = unit;
            foreach (var kv in map) { regs[kv.Key] = kv.Value; inMap[kv.Key] = true; }
        }

        public static DeviceServer FromFile(string path, int unit = 1) => new DeviceServer(File.ReadAllText(path), unit);

        /// <summary>inverter.map next to this assembly (its original location, also under shadow copying).</summary>
        public static string DefaultMapPath
        {
            get
            {
                var asm = Assembly.GetExecutingAssembly();
                try
                {
                    var p = Path.Combine(Path.GetDirectoryName(new Uri(asm.CodeBase).LocalPath), "inverter.map");
                    if (File.Exists(p)) return p;
                }
                catch (Exception) { }
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "inverter.map");
            }
        }

        /// <summary>Register value at a Modbus address; ArgumentOutOfRangeException outside the map.</summary>
        public ushort this[int address]
        {
            get { lock (regs) { Check(address); return regs[address]; } }
            set { lock (regs) { Check(address); regs[address] = value; } }
        }

        public bool Contains(int address) => address >= 0 && address < 65536 && inMap[address];

        void Check(int address)
        {
            if (!Contains(address)) throw new ArgumentOutOfRangeException(nameof(address), address, "outside the register map");
        }

        // ---- map file: "#" comment; "ADDR token..." with token = number (dec, 0x hex, negative) or "text":count
        public static Dictionary<int, ushort> ParseMap(string text)
        {
            var map = new Dictionary<int, ushort>();
            string[] lines = text.Replace("\r", "").Split('\n');
            for (int ln = 0; ln < lines.Length; ln++)
            {
                string line = lines[ln];
                int pos = 0, addr = -1;
                while (true)
                {
                    while (pos < line.Length && char.IsWhiteSpace(line[pos])) pos++;
                    if (pos >= line.Length || line[pos] == '#') break;
                    var vals = new List<ushort>();
                    if (line[pos] == '"')
                    {
                        int end = line.IndexOf('"', pos + 1);
                        if (end < 0) throw Err(ln, "unterminated text");
                        string s = line.Substring(pos + 1, end - pos - 1);
                        pos = end + 1;
                        if (pos >= line.Length || line[pos] != ':') throw Err(ln, "text needs :count");
                        int start = ++pos;
                        while (pos < line.Length && char.IsDigit(line[pos])) pos++;
                        if (!int.TryParse(line.Substring(start, pos - start), out int n) || n < 1) throw Err(ln, "bad text count");
                        if (s.Length > 2 * n) throw Err(ln, "text \"" + s + "\" longer than " + n + " registers");
                        for (int i = 0; i < n; i++)
                        {
                            int hi = 2 * i < s.Length ? s[2 * i] : 0, lo = 2 * i + 1 < s.Length ? s[2 * i + 1] : 0;
                            if (hi > 255 || lo > 255) throw Err(ln, "non-8-bit character in text");
                            vals.Add((ushort)(hi << 8 | lo));
                        }
                    }
                    else
                    {
                        int start = pos;
                        while (pos < line.Length && !char.IsWhiteSpace(line[pos]) && line[pos] != '#') pos++;
                        string tok = line.Substring(start, pos - start);
                        long v = ParseNumber(tok, ln);
                        if (addr < 0)
                        {
                            if (v < 0 || v > 65535) throw Err(ln, "bad start address " + tok);
                            addr = (int)v;
                            continue;
                        }
                        if (v < -32768 || v > 65535) throw Err(ln, "value out of 16-bit range: " + tok);
                        vals.Add((ushort)(v & 0xFFFF));
                    }
                    if (addr < 0) throw Err(ln, "line must start with an address");
                    foreach (ushort u in vals)
                    {
                        if (addr > 65535) throw Err(ln, "address beyond 65535");
                        if (map.ContainsKey(addr)) throw Err(ln, "address " + addr + " filled twice");
                        map[addr++] = u;
                    }
                }
            }
            return map;
        }

        static long ParseNumber(string tok, int ln)
        {
            bool neg = tok.StartsWith("-");
            string t = neg ? tok.Substring(1) : tok;
            long v;
            bool ok = t.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? long.TryParse(t.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out v)
                : long.TryParse(t, NumberStyles.None, CultureInfo.InvariantCulture, out v);
            if (!ok) throw Err(ln, "bad number '" + tok + "'");
            return neg ? -v : v;
        }

        static FormatException Err(int ln, string msg) => new FormatException("map line " + (ln + 1) + ": " + msg);

        // ---- Modbus application layer: request PDU in, response PDU out (null = no answer)
        public byte[] Process(int unit, byte[] pdu, string via = "")
        {
            if (pdu.Length < 1) return null;
            int fn = pdu[0];
            string note = unit == Unit ? "" : unit == 0 ? (fn == 6 || fn == 16 ? " (broadcast)" : " (unit 0)") : " (unit " + unit + ", not mine: ignored)";
            if (unit != Unit && unit != 0) { LogLine(via, unit, fn, "", note); return null; }
            byte[] resp;
            string what;
            lock (regs) resp = Execute(pdu, out what);
            if (resp[0] >= 0x80) what += " -> exception " + resp[1];
            LogLine(via, unit, fn, what, note);
            // Unit 0 is a broadcast write with no answer; a read for unit 0 (Modbus over UDP) is answered.
            return unit == 0 && (fn == 6 || fn == 16) ? null : resp;
        }

        byte[] Execute(byte[] p, out string what)
        {
            int fn = p[0];
            what = "";
            int start = p.Length >= 3 ? p[1] << 8 | p[2] : 0;
            int qty = p.Length >= 5 ? p[3] << 8 | p[4] : 0;
            switch (fn)
            {
                case 3:
                case 4:
                    what = " start=" + start + " count=" + qty;
                    if (p.Length != 5 || qty < 1 || qty > 125) return Exc(fn, 3);
                    if (!InMap(start, qty)) return Exc(fn, 2);
                    var r = new byte[2 + 2 * qty];
                    r[0] = (byte)fn; r[1] = (byte)(2 * qty);
                    for (int i = 0; i < qty; i++) { r[2 + 2 * i] = (byte)(regs[start + i] >> 8); r[3 + 2 * i] = (byte)regs[start + i]; }
                    return r;
                // Every mapped register accepts function 6 and 16 writes here, including points
                // that SunSpec models define as read-only.
                case 6:
                    what = " start=" + start + " count=1 values=" + qty;
                    if (p.Length != 5) return Exc(fn, 3);
                    if (!InMap(start, 1)) return Exc(fn, 2);
                    regs[start] = (ushort)qty;
                    return (byte[])p.Clone();
                case 16:
                    what = " start=" + start + " count=" + qty;
                    if (p.Length < 6 || qty < 1 || qty > 123 || p[5] != 2 * qty || p.Length != 6 + 2 * qty) return Exc(fn, 3);
                    var v = new ushort[qty];
                    for (int i = 0; i < qty; i++) v[i] = (ushort)(p[6 + 2 * i] << 8 | p[7 + 2 * i]);
                    what += " values=" + string.Join(",", v);
                    if (!InMap(start, qty)) return Exc(fn, 2);
                    Array.Copy(v, 0, regs, start, qty);
                    return new byte[] { 16, p[1], p[2], p[3], p[4] };
                default:
                    return Exc(fn, 1);
            }
        }

        bool InMap(int start, int qty)
        {
            if (start + qty > 65536) return false;
            for (int i = start; i < start + qty; i++) if (!inMap[i]) return false;
            return true;
        }

        static byte[] Exc(int fn, int code) => new byte[] { (byte)(fn | 0x80), (byte)code };

        void LogLine(string via, int unit, int fn, string what, string note)
        {
            var w = Log;
            if (w == null) return;
            lock (logLock) { w.WriteLine("[" + via + "] unit=" + unit + " fn=" + fn + what + note); w.Flush(); }
        }

        // ---- Modbus TCP + UDP (MBAP header)
        public void StartTcp(string address, int port)
        {
            // Only loopback addresses are accepted for binding, unlike a real inverter, which
            // answers on its own network address.
            if (!IPAddress.TryParse(address, out IPAddress ip) || ip.AddressFamily != AddressFamily.InterNetwork
                || ip.GetAddressBytes()[0] != 127)
                throw new ArgumentException("refusing to bind " + address + ": only loopback 127.0.0.0/8 is allowed", nameof(address));
            if (port < 1 || port > 65535) throw new ArgumentOutOfRangeException(nameof(port));
            var listener = new TcpListener(ip, port);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            UdpClient udp;
            try { udp = new UdpClient(new IPEndPoint(ip, port)); }
            catch { listener.Stop(); throw; }
            lock (open) { open.Add(new Closer(listener.Stop)); open.Add(udp); }
            Background(() => AcceptLoop(listener));
            Background(() => UdpLoop(udp));
        }

        void AcceptLoop(TcpListener listener)
        {
            while (!stopped)
            {
                TcpClient c;
                try { c = listener.AcceptTcpClient(); } catch (Exception) { return; }
                lock (open) { if (stopped) { c.Close(); return; } open.Add(c); }
                Background(() => ClientLoop(c));
            }
        }

        void ClientLoop(TcpClient c)
        {
            try
            {
                c.NoDelay = true;
                var s = c.GetStream();
                var hdr = new byte[7];
                while (!stopped && ReadExact(s, hdr, 7))
                {
                    int len = hdr[4] << 8 | hdr[5];
                    if (len < 2 || len > 512) break;   // (a 124-register write is 255: answered with exception 3)
                    var pdu = new byte[len - 1];
                    if (!ReadExact(s, pdu, pdu.Length)) break;
                    if (hdr[2] != 0 || hdr[3] != 0) continue;   // not Modbus protocol id
                    var resp = Frame(hdr, Process(hdr[6], pdu, "tcp"));
                    if (resp != null) s.Write(resp, 0, resp.Length);
                }
            }
            catch (Exception) { }
            finally { lock (open) open.Remove(c); c.Close(); }
        }

        static bool ReadExact(Stream s, byte[] b, int n)
        {
            for (int got = 0; got < n;)
            {
                int k = s.Read(b, got, n - got);
                if (k <= 0) return false;
                got += k;
            }
            return true;
        }

        static byte[] Frame(byte[] hdr, byte[] pdu)
        {
            if (pdu == null) return null;
            var f = new byte[7 + pdu.Length];
            f[0] = hdr[0]; f[1] = hdr[1]; f[4] = (byte)((pdu.Length + 1) >> 8); f[5] = (byte)(pdu.Length + 1); f[6] = hdr[6];
            Array.Copy(pdu, 0, f, 7, pdu.Length);
            return f;
        }

        void UdpLoop(UdpClient udp)
        {
            while (!stopped)
            {
                try
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] d = udp.Receive(ref from);
                    if (d.Length < 8 || d[2] != 0 || d[3] != 0 || (d[4] << 8 | d[5]) != d.Length - 6) continue;
                    var pdu = new byte[d.Length - 7];
                    Array.Copy(d, 7, pdu, 0, pdu.Length);
                    var resp = Frame(d, Process(d[6], pdu, "udp"));
                    if (resp != null) udp.Send(resp, resp.Length, from);
                }
                catch (SocketException e) when (!stopped && e.SocketErrorCode == SocketError.ConnectionReset) { }
                catch (Exception) { if (stopped) return; Thread.Sleep(10); }
            }
        }

        // ---- Modbus RTU on the device end of a (pseudo-terminal) serial line, opened as a plain file
        public void StartSerial(string path)
        {
            var fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            lock (open) open.Add(fs);
            Background(() => SerialLoop(fs));
        }

        [StructLayout(LayoutKind.Sequential)]
        struct PollFd { public int fd; public short events, revents; }
        [DllImport("libc", SetLastError = true)]
        static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);

        // true: data ready; false: nothing within ms (a silence gap)
        static bool WaitReadable(FileStream fs, int ms)
        {
            try
            {
                var p = new[] { new PollFd { fd = fs.SafeFileHandle.DangerousGetHandle().ToInt32(), events = 1 } };
                int r = poll(p, 1, ms);
                if (r > 0 && (p[0].revents & 1) == 0) { Thread.Sleep(ms); return false; }   // hang-up without data
                return r > 0;
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                return true;   // no poll(): just block in Read
            }
        }

        void SerialLoop(FileStream fs)
        {
            var buf = new List<byte>();
            var chunk = new byte[512];
            while (!stopped)
            {
                try
                {
                    // A frame ends after 30 ms of silence here, rather than after the
                    // 3.5-character silent interval that Modbus RTU specifies.
                    if (!WaitReadable(fs, 30))
                    {
                        if (buf.Count > 0) { HandleRtu(fs, buf.ToArray()); buf.Clear(); }   // gap ends a frame
                        continue;
                    }
                    if (stopped) break;
                    int n = fs.Read(chunk, 0, chunk.Length);
                    if (n <= 0) { Thread.Sleep(30); continue; }
                    for (int i = 0; i < n; i++) buf.Add(chunk[i]);
                    int need;
                    while ((need = RtuLength(buf)) > 0 && buf.Count >= need)
                    {
                        HandleRtu(fs, buf.GetRange(0, need).ToArray());
                        buf.RemoveRange(0, need);
                    }
                }
                catch (Exception e)
                {
                    if (stopped) break;
                    Console.Error.WriteLine("serial: " + e.Message);
                    buf.Clear();
                    Thread.Sleep(200);
                }
            }
        }

        // expected request length (with CRC) by function; 0 = not yet known / unknown function (wait for a gap)
        static int RtuLength(List<byte> b)
        {
            if (b.Count < 2) return 0;
            switch (b[1])
            {
                case 3: case 4: case 6: return 8;
                case 16: return b.Count >= 7 ? 9 + b[6] : 0;
                default: return 0;
            }
        }

        void HandleRtu(FileStream fs, byte[] f)
        {
            if (f.Length < 4 || Crc16(f, f.Length - 2) != (f[f.Length - 2] | f[f.Length - 1] << 8)) return;   // garbled: no answer
            var pdu = new byte[f.Length - 3];
            Array.Copy(f, 1, pdu, 0, pdu.Length);
            var resp = Process(f[0], pdu, "rtu");
            if (resp == null) return;
            var o = new byte[resp.Length + 3];
            o[0] = f[0];
            Array.Copy(resp, 0, o, 1, resp.Length);
            int crc = Crc16(o, o.Length - 2);
            o[o.Length - 2] = (byte)crc; o[o.Length - 1] = (byte)(crc >> 8);
            fs.Write(o, 0, o.Length);
            fs.Flush();
        }

        public static int Crc16(byte[] b, int n)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < n; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return crc;
        }

        // ---- lifetime
        void Background(ThreadStart f) => new Thread(f) { IsBackground = true, Name = "SunSpecDevice" }.Start();

        /// <summary>Closes every listener, client connection and the serial line.</summary>
        public void Stop()
        {
            List<IDisposable> all;
            lock (open) { stopped = true; all = new List<IDisposable>(open); open.Clear(); }
            foreach (var d in all)
            {
                try
                {
                    if (d is TcpClient c) { try { c.Client.Shutdown(SocketShutdown.Both); } catch (Exception) { } c.Close(); }
                    else d.Dispose();
                }
                catch (Exception) { }
            }
        }

        public void Dispose() => Stop();

        sealed class Closer : IDisposable
        {
            readonly Action a;
            public Closer(Action a) { this.a = a; }
            public void Dispose() => a();
        }
    }
}
