// Replacement of the Modbus client library (Modbus TCP, Modbus UDP and Modbus RTU client),
// written only from how the program's callers use it.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using EasyModbus.Exceptions;

namespace EasyModbus
{
    /// <summary>
    /// Modbus client for holding and input registers. Reads give an empty array and writes give
    /// 99 when the link is broken or the device does not answer in time; an exception answer
    /// from the device throws ModbusException. A link found broken during a request is closed,
    /// Connected turns false and connectedChanged is raised once.
    /// </summary>
    public class ModbusClient
    {
        public enum RegisterOrder
        {
            LowHigh
        }

        public delegate void ConnectedChanged(object sender);

        /// <summary>
        /// Raised synchronously on the calling thread after each change of Connected and on each
        /// call of Disconnect, also when no link was up.
        /// </summary>
        public event ConnectedChanged connectedChanged;

        public byte unitIdentifier = 1;
        /// <summary>Sends the TCP frame as a UDP datagram to the same address and port.</summary>
        public bool UDPFlag;
        /// <summary>Writes are sent without waiting for an answer.</summary>
        public bool broadcastFlag;
        /// <summary>While true, every request and answer is written to the log file.</summary>
        public bool debug;

        private const int ConnectTimeout = 1000;    // ms
        private const int ResponseTimeout = 1000;   // ms

        private string ipAddress;
        private int port = 502;
        private string serialPortName;

        private Socket tcpSocket;
        private Socket udpSocket;
        private SerialPort serialPort;
        private bool connected;
        private ushort transactionId;
        private readonly object ioLock = new object();

        /// <summary>Modbus TCP (or UDP, see UDPFlag) client.</summary>
        public ModbusClient(string ipAddress, int port)
        {
            this.ipAddress = ipAddress;
            this.port = port;
        }

        /// <summary>Modbus RTU client on a serial port (8 data bits).</summary>
        public ModbusClient(string serialPort)
        {
            this.serialPortName = serialPort;
        }

        /// <summary>Server address; used from the next Connect (UDP: from the next request).</summary>
        public string IPAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        public byte UnitIdentifier
        {
            get { return unitIdentifier; }
            set { unitIdentifier = value; }
        }

        public int Baudrate { get; set; } = 9600;

        public Parity Parity { get; set; } = Parity.Even;

        public StopBits StopBits { get; set; } = StopBits.One;

        public string LogFileFilename
        {
            get { return StoreLogData.Instance.Filename; }
            set { StoreLogData.Instance.Filename = value; }
        }

        public bool Connected
        {
            get { return connected; }
        }

        /// <summary>
        /// Opens the link (serial port, UDP socket or TCP connection, the latter giving up after
        /// about a second). On failure it throws, or returns false when silent is true.
        /// connectedChanged is raised after the link is usable.
        /// </summary>
        public bool Connect(bool silent)
        {
            try
            {
                OpenLink();
            }
            catch (Exception ex)
            {
                Log("Connect failed: " + ex.Message);
                CloseLink();
                SetConnected(false);
                if (silent)
                {
                    return false;
                }
                throw;
            }
            SetConnected(true);
            return true;
        }

        /// <summary>Closes the link and raises connectedChanged, also when no link was up.</summary>
        public void Disconnect()
        {
            CloseLink();
            SetConnected(false, true);
        }

        /// <summary>Function 3. Values 0..65535; empty when the link is broken or no answer came.</summary>
        public uint[] ReadHoldingRegisters(uint startingAddress, uint quantity)
        {
            return ReadRegisters(3, startingAddress, quantity);
        }

        /// <summary>Function 4. Values 0..65535; empty when the link is broken or no answer came.</summary>
        public uint[] ReadInputRegisters(uint startingAddress, uint quantity)
        {
            return ReadRegisters(4, startingAddress, quantity);
        }

        /// <summary>Function 6. Returns 0 when done, 99 when the link is broken or no answer came.</summary>
        public int WriteSingleRegister(uint address, uint value)
        {
            byte[] pdu = new byte[] { 6, (byte)(address >> 8), (byte)address, (byte)(value >> 8), (byte)value };
            return WriteRequest(pdu);
        }

        /// <summary>
        /// Function 16. Returns 0 when done (also for an empty array, which sends nothing), 99
        /// when the link is broken or no answer came.
        /// </summary>
        public int WriteMultipleRegisters(uint startingAddress, uint[] values)
        {
            if (values.Length == 0)
            {
                return 0;
            }
            byte[] pdu = new byte[6 + values.Length * 2];
            pdu[0] = 16;
            pdu[1] = (byte)(startingAddress >> 8);
            pdu[2] = (byte)startingAddress;
            pdu[3] = (byte)(values.Length >> 8);
            pdu[4] = (byte)values.Length;
            pdu[5] = (byte)(values.Length * 2);
            for (int i = 0; i < values.Length; i++)
            {
                pdu[6 + i * 2] = (byte)(values[i] >> 8);
                pdu[7 + i * 2] = (byte)values[i];
            }
            return WriteRequest(pdu);
        }

        /// <summary>
        /// Gives length characters, two per register starting at registers[offset], high byte
        /// first; NUL characters are kept. Stops early when the array has no more registers.
        /// </summary>
        public static string ConvertRegistersToString(uint[] registers, uint offset, uint length, RegisterOrder order)
        {
            StringBuilder text = new StringBuilder();
            for (uint i = 0; i < length; i++)
            {
                long index = (long)offset + i / 2;
                if (registers == null || index >= registers.Length)
                {
                    break;
                }
                uint register = registers[index];
                text.Append((char)((i % 2 == 0) ? ((register >> 8) & 0xFF) : (register & 0xFF)));
            }
            return text.ToString();
        }

        private uint[] ReadRegisters(byte function, uint startingAddress, uint quantity)
        {
            byte[] pdu = new byte[] { function, (byte)(startingAddress >> 8), (byte)startingAddress, (byte)(quantity >> 8), (byte)quantity };
            byte[] answer = Transact(pdu, true);
            if (!IsAnswerTo(answer, function) || answer.Length < 2 || answer[1] != quantity * 2 || answer.Length < 2 + answer[1])
            {
                return new uint[0];
            }
            uint[] values = new uint[quantity];
            for (int i = 0; i < quantity; i++)
            {
                values[i] = (uint)((answer[2 + i * 2] << 8) | answer[3 + i * 2]);
            }
            return values;
        }

        private int WriteRequest(byte[] pdu)
        {
            bool expectAnswer = !broadcastFlag;
            byte[] answer = Transact(pdu, expectAnswer);
            if (answer == null)
            {
                return 99;
            }
            if (!expectAnswer)
            {
                return 0;
            }
            return IsAnswerTo(answer, pdu[0]) ? 0 : 99;
        }

        /// <summary>
        /// False for no answer or an answer to another function; throws on an exception answer.
        /// </summary>
        private static bool IsAnswerTo(byte[] answer, byte function)
        {
            if (answer == null || answer.Length == 0)
            {
                return false;
            }
            if (answer[0] == (function | 0x80))
            {
                int code = answer.Length > 1 ? answer[1] : 0;
                string message = "Modbus exception code " + code + " (" + ExceptionText(code) + ") in answer to function code " + function;
                if (code == 11)
                {
                    throw new GatewayTargetDeviceFailedToRespondException(message);
                }
                throw new ModbusException(message);
            }
            return answer[0] == function;
        }

        private static string ExceptionText(int code)
        {
            switch (code)
            {
                case 1: return "illegal function";
                case 2: return "illegal data address";
                case 3: return "illegal data value";
                case 4: return "server device failure";
                case 5: return "acknowledge";
                case 6: return "server device busy";
                case 8: return "memory parity error";
                case 10: return "gateway path unavailable";
                case 11: return "gateway target device failed to respond";
                default: return "unknown exception";
            }
        }

        /// <summary>
        /// Sends the PDU and gives the answer's PDU; an empty array when no answer is expected,
        /// null when the link is down or broken or no valid answer came in time.
        /// </summary>
        private byte[] Transact(byte[] pdu, bool expectAnswer)
        {
            byte[] answer = null;
            bool broken = false;
            lock (ioLock)
            {
                if (!connected)
                {
                    return null;
                }
                try
                {
                    if (serialPort != null)
                    {
                        answer = TransactRtu(pdu, expectAnswer);
                    }
                    else if (UDPFlag)
                    {
                        answer = TransactUdp(pdu, expectAnswer);
                    }
                    else if (tcpSocket != null)
                    {
                        answer = TransactTcp(pdu, expectAnswer);
                    }
                }
                catch (Exception ex)
                {
                    Log("Connection broken: " + ex.Message);
                    broken = true;
                }
            }
            if (broken)
            {
                CloseLink();
                SetConnected(false);
            }
            return answer;
        }

        private byte[] TransactTcp(byte[] pdu, bool expectAnswer)
        {
            ushort id = ++transactionId;
            // Whatever is still waiting belongs to an earlier request.
            while (tcpSocket.Available > 0)
            {
                tcpSocket.Receive(new byte[tcpSocket.Available]);
            }
            byte[] frame = BuildMbapFrame(id, pdu);
            Log("Send ModbusTCP-Data: " + Hex(frame, frame.Length));
            tcpSocket.Send(frame);
            if (!expectAnswer)
            {
                return new byte[0];
            }
            Stopwatch clock = Stopwatch.StartNew();
            while (true)
            {
                byte[] header = ReceiveTcp(7, clock);
                if (header == null)
                {
                    return null;
                }
                int length = (header[4] << 8) | header[5];
                if (length < 2 || length > 254)
                {
                    Log("Receive ModbusTCP-Data (bad header): " + Hex(header, header.Length));
                    return null;
                }
                byte[] rest = ReceiveTcp(length - 1, clock);
                if (rest == null)
                {
                    return null;
                }
                Log("Receive ModbusTCP-Data: " + Hex(header, header.Length) + " " + Hex(rest, rest.Length));
                if (((header[0] << 8) | header[1]) == id)
                {
                    return rest;
                }
            }
        }

        /// <summary>
        /// Exactly count bytes, or null on timeout; throws when the device closed the connection.
        /// </summary>
        private byte[] ReceiveTcp(int count, Stopwatch clock)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                long left = ResponseTimeout - clock.ElapsedMilliseconds;
                if (left <= 0 || !tcpSocket.Poll((int)left * 1000, SelectMode.SelectRead))
                {
                    Log("Timeout: no answer from the device");
                    return null;
                }
                int n = tcpSocket.Receive(buffer, done, count - done, SocketFlags.None);
                if (n == 0)
                {
                    throw new IOException("connection closed by the device");
                }
                done += n;
            }
            return buffer;
        }

        private byte[] TransactUdp(byte[] pdu, bool expectAnswer)
        {
            if (udpSocket == null)
            {
                udpSocket = OpenUdpSocket();
            }
            ushort id = ++transactionId;
            byte[] frame = BuildMbapFrame(id, pdu);
            Log("Send ModbusUDP-Data: " + Hex(frame, frame.Length));
            udpSocket.SendTo(frame, new IPEndPoint(ResolveAddress(), port));
            if (!expectAnswer)
            {
                return new byte[0];
            }
            Stopwatch clock = Stopwatch.StartNew();
            byte[] buffer = new byte[300];
            while (true)
            {
                long left = ResponseTimeout - clock.ElapsedMilliseconds;
                if (left <= 0 || !udpSocket.Poll((int)left * 1000, SelectMode.SelectRead))
                {
                    Log("Timeout: no answer from the device");
                    return null;
                }
                EndPoint sender = new IPEndPoint(System.Net.IPAddress.Any, 0);
                int n = udpSocket.ReceiveFrom(buffer, ref sender);
                Log("Receive ModbusUDP-Data: " + Hex(buffer, n));
                if (n > 8 && ((buffer[0] << 8) | buffer[1]) == id)
                {
                    byte[] answer = new byte[n - 7];
                    Array.Copy(buffer, 7, answer, 0, answer.Length);
                    return answer;
                }
            }
        }

        private byte[] TransactRtu(byte[] pdu, bool expectAnswer)
        {
            byte[] frame = new byte[pdu.Length + 3];
            frame[0] = unitIdentifier;
            Array.Copy(pdu, 0, frame, 1, pdu.Length);
            ushort crc = Crc16(frame, frame.Length - 2);
            frame[frame.Length - 2] = (byte)crc;
            frame[frame.Length - 1] = (byte)(crc >> 8);
            serialPort.DiscardInBuffer();
            Log("Send Serial-Data: " + Hex(frame, frame.Length));
            serialPort.Write(frame, 0, frame.Length);
            if (!expectAnswer)
            {
                return new byte[0];
            }
            Stopwatch clock = Stopwatch.StartNew();
            byte[] answer = new byte[260];
            while (true)
            {
                // unit, function, then byte count, exception code or first address byte
                if (!ReceiveSerial(answer, 0, 3, clock))
                {
                    return null;
                }
                int total;
                if ((answer[1] & 0x80) != 0)
                {
                    total = 5;
                }
                else if (answer[1] == 3 || answer[1] == 4)
                {
                    total = 5 + answer[2];
                }
                else
                {
                    total = 8;
                }
                if (!ReceiveSerial(answer, 3, total - 3, clock))
                {
                    return null;
                }
                Log("Receive Serial-Data: " + Hex(answer, total));
                ushort crcAnswer = (ushort)(answer[total - 2] | (answer[total - 1] << 8));
                if (crcAnswer != Crc16(answer, total - 2))
                {
                    Log("CRC error in answer");
                    return null;
                }
                if (IsRtuAnswerTo(answer, frame))
                {
                    byte[] result = new byte[total - 3];
                    Array.Copy(answer, 1, result, 0, result.Length);
                    return result;
                }
                // A late answer to an earlier request: skip it and wait for ours.
            }
        }

        /// <summary>
        /// RTU frames have no transaction number, so the answer is matched on unit, function,
        /// byte count (reads) or echoed address and value/quantity (writes).
        /// </summary>
        private static bool IsRtuAnswerTo(byte[] answer, byte[] request)
        {
            if (answer[0] != request[0])
            {
                return false;
            }
            if (answer[1] == (request[1] | 0x80))
            {
                return true;
            }
            if (answer[1] != request[1])
            {
                return false;
            }
            if (request[1] == 3 || request[1] == 4)
            {
                return answer[2] == ((request[4] << 8) | request[5]) * 2;
            }
            return answer[2] == request[2] && answer[3] == request[3] && answer[4] == request[4] && answer[5] == request[5];
        }

        /// <summary>False on timeout.</summary>
        private bool ReceiveSerial(byte[] buffer, int offset, int count, Stopwatch clock)
        {
            int done = 0;
            while (done < count)
            {
                long left = ResponseTimeout - clock.ElapsedMilliseconds;
                if (left <= 0)
                {
                    Log("Timeout: no answer from the device");
                    return false;
                }
                serialPort.ReadTimeout = (int)left;
                try
                {
                    done += serialPort.Read(buffer, offset + done, count - done);
                }
                catch (TimeoutException)
                {
                    Log("Timeout: no answer from the device");
                    return false;
                }
            }
            return true;
        }

        private byte[] BuildMbapFrame(ushort id, byte[] pdu)
        {
            byte[] frame = new byte[7 + pdu.Length];
            frame[0] = (byte)(id >> 8);
            frame[1] = (byte)id;
            frame[4] = (byte)((pdu.Length + 1) >> 8);
            frame[5] = (byte)(pdu.Length + 1);
            frame[6] = unitIdentifier;
            Array.Copy(pdu, 0, frame, 7, pdu.Length);
            return frame;
        }

        private static ushort Crc16(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (ushort)(((crc & 1) != 0) ? ((crc >> 1) ^ 0xA001) : (crc >> 1));
                }
            }
            return crc;
        }

        private void OpenLink()
        {
            CloseLink();
            if (serialPortName != null)
            {
                SerialPort port = new SerialPort(serialPortName, Baudrate, Parity, 8, StopBits);
                port.ReadTimeout = ResponseTimeout;
                port.WriteTimeout = ResponseTimeout;
                port.Open();
                serialPort = port;
            }
            else if (UDPFlag)
            {
                udpSocket = OpenUdpSocket();
            }
            else
            {
                System.Net.IPAddress address = ResolveAddress();
                Socket socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    IAsyncResult pending = socket.BeginConnect(address, port, null, null);
                    if (!pending.AsyncWaitHandle.WaitOne(ConnectTimeout))
                    {
                        throw new SocketException((int)SocketError.TimedOut);
                    }
                    socket.EndConnect(pending);
                    socket.NoDelay = true;
                }
                catch (Exception)
                {
                    socket.Close();
                    throw;
                }
                tcpSocket = socket;
            }
        }

        private Socket OpenUdpSocket()
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.EnableBroadcast = true;
            return socket;
        }

        private System.Net.IPAddress ResolveAddress()
        {
            System.Net.IPAddress address;
            if (System.Net.IPAddress.TryParse(ipAddress, out address))
            {
                return address;
            }
            foreach (System.Net.IPAddress candidate in Dns.GetHostAddresses(ipAddress))
            {
                if (candidate.AddressFamily == AddressFamily.InterNetwork)
                {
                    return candidate;
                }
            }
            throw new ArgumentException("Cannot resolve address " + ipAddress);
        }

        private void CloseLink()
        {
            lock (ioLock)
            {
                if (tcpSocket != null)
                {
                    tcpSocket.Close();
                    tcpSocket = null;
                }
                if (udpSocket != null)
                {
                    udpSocket.Close();
                    udpSocket = null;
                }
                if (serialPort != null)
                {
                    try
                    {
                        serialPort.Close();
                    }
                    catch (Exception)
                    {
                    }
                    serialPort = null;
                }
            }
        }

        private void SetConnected(bool value, bool always = false)
        {
            if (connected == value && !always)
            {
                return;
            }
            connected = value;
            Log(value ? "Connected" : "Disconnected");
            ConnectedChanged handler = connectedChanged;
            if (handler != null)
            {
                handler(this);
            }
        }

        private void Log(string text)
        {
            if (debug)
            {
                StoreLogData.Instance.Store(text, DateTime.Now);
            }
        }

        private static string Hex(byte[] data, int length)
        {
            return BitConverter.ToString(data, 0, length).Replace('-', ' ');
        }
    }
}
