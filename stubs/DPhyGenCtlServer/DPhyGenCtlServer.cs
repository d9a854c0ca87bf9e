// Stand-in for the DPhyGenCtl server. The real server drives MIPI D-PHY generator hardware and is
// not rebuilt; this console program serves the same remoting object, answers the commands that the
// CSI Video Player and the library's example send, keeps the macro, measures it on a simple
// timeline, and prints one line per command received. Usage: mono DPhyGenCtlServer.exe [port]
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Text;
using System.Threading;

namespace DPhyGenCtlRPC
{
    /// <summary>
    /// The server object. Remoting matches it to the client's proxy by its full name.
    /// </summary>
    public class RPCServerInterface : MarshalByRefObject
    {
        public const int DEFAULT_PORT = 2799;

        /// Client registration.
        private const int CMD_ATTACH = 100001;
        private const int CMD_DETACH = 100002;

        /// MIPI macro commands, written by MIPICmd, AddMIPICmd and ImpairedMIPICmd.
        private const int CMD_MIPI = 1;
        private const int CMD_ADD_MIPI = 2;
        private const int CMD_IMPAIRED_MIPI = 4;

        /// Commands the CSI Video Player sends.
        private const int RPC_SET_HS_RATE = 259;
        private const int RPC_SET_LANE_CNT = 260;
        private const int RPC_MEASURE_REG_SETUP = 352;
        private const int RPC_SEND_INIT = 353;
        private const int RPC_SET_HSIZE = 388;
        private const int RPC_SET_VSIZE = 392;
        private const int RPC_CLEAR_MACRO = 640;
        private const int RPC_TRANSMIT_MACRO = 642;
        private const int RPC_MEASURE_MACRO = 643;
        private const int RPC_LINE_TEST_START = 896;
        private const int RPC_LINE_TEST_COMPLETE = 897;
        private const int RPC_SET_CTL = 1152;
        private const int RPC_CLEAR = 1153;

        /// Queries of the stand-in: the macro's item codes (int[]), the file held in a slot (string).
        public const int RPC_QUERY_MACRO_CODES = 644;
        public const int RPC_QUERY_SLOT_FILE = 898;

        private const int CTL_MACRO_LOOP = 1;

        /// Macro instructions that the timeline treats specially.
        private const int MCP_CLOCK_ON = 269;
        private const int MCP_CLOCK_OFF = 270;
        private const int MCP_SYNC = 277;
        private const int MCP_LP_DELAY_TO_POS_UI = 287;

        /// Timeline, in UI per lane.
        private const int HS_ENTRY_UI = 24;
        private const int HS_EXIT_UI = 16;
        private const int CLOCK_ON_UI = 40;
        private const int CLOCK_OFF_UI = 50;
        /// Packet sizes in bytes: a short packet, and a long packet's header and checksum.
        private const int SHORT_PKT_BYTES = 4;
        private const int LONG_PKT_OVERHEAD_BYTES = 6;

        private class MacroItem
        {
            public int code, arg1, arg2, arg3;
            public string fn;
        }

        private object m_sync = new object();
        private int m_nextClientID = 1;
        private List<int> m_clients = new List<int>();
        private int m_laneCnt = 1;
        private float m_hsRate;
        private int m_hsize, m_vsize;
        private Dictionary<int, int> m_ctl = new Dictionary<int, int>();
        private Dictionary<int, string> m_slotFile = new Dictionary<int, string>();
        private Dictionary<int, int> m_slotFormat = new Dictionary<int, int>();
        private List<MacroItem> m_macro = new List<MacroItem>();

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public int RPCCmd(int clientID, int cmd)
        {
            lock (m_sync)
            {
                if (cmd == CMD_ATTACH)
                {
                    int id = m_nextClientID++;
                    m_clients.Add(id);
                    Console.WriteLine("Attach: client {0}", id);
                    return id;
                }
                if (cmd == CMD_DETACH)
                {
                    m_clients.Remove(clientID);
                    Console.WriteLine("Detach: client {0}", clientID);
                    return 0;
                }
            }
            byte[] resp = null;
            return RPCCmd(clientID, cmd, null, ref resp);
        }

        public int RPCCmd(int clientID, int cmd, byte[] buf)
        {
            byte[] resp = null;
            return RPCCmd(clientID, cmd, buf, ref resp);
        }

        public int RPCCmd(int clientID, int cmd, byte[] buf, ref byte[] resp)
        {
            string err = "";
            byte[] value = null;
            int rc;
            lock (m_sync)
            {
                try
                {
                    rc = Execute(cmd, buf, ref err, ref value);
                }
                catch (Exception e)
                {
                    // A short or malformed MIPI argument block ends here.
                    rc = -2;
                    err = "Bad arguments for command " + cmd + ": " + e.Message;
                }
            }
            if (err != "")
                Console.WriteLine("  error: " + err);
            string status = (rc < 0) ? "Failed" : "OK";
            if (value != null)
                Marshal.MarshalArgs<byte[], string, string>(value, err, status, out resp);
            else
                Marshal.MarshalArgs<string, string>(err, status, out resp);
            return rc;
        }

        private int Execute(int cmd, byte[] buf, ref string err, ref byte[] value)
        {
            int a = 0, b = 0;
            string s = "";
            float f = 0;
            switch (cmd)
            {
                case CMD_MIPI:
                case CMD_ADD_MIPI:
                case CMD_IMPAIRED_MIPI:
                    return AddMacroItem(cmd, buf);
                case RPC_SET_HS_RATE:
                    if (Marshal.ParseArgs<float>(buf, ref f) < 0)
                        return BadArgs("RPC_SET_HS_RATE", ref err);
                    m_hsRate = f;
                    Console.WriteLine("RPC_SET_HS_RATE {0} bps", f);
                    return 0;
                case RPC_SET_LANE_CNT:
                    if (Marshal.ParseArgs<int>(buf, ref a) < 0 || a < 1 || a > 4)
                        return BadArgs("RPC_SET_LANE_CNT", ref err);
                    m_laneCnt = a;
                    Console.WriteLine("RPC_SET_LANE_CNT {0}", a);
                    return 0;
                case RPC_MEASURE_REG_SETUP:
                    Console.WriteLine("RPC_MEASURE_REG_SETUP");
                    return 0;
                case RPC_SEND_INIT:
                    Console.WriteLine("RPC_SEND_INIT");
                    return 0;
                case RPC_CLEAR:
                    Marshal.ParseArgs<int>(buf, ref a);
                    Console.WriteLine("RPC_CLEAR {0}", a);
                    m_macro.Clear();
                    return 0;
                case RPC_SET_HSIZE:
                case RPC_SET_VSIZE:
                    if (Marshal.ParseArgs<int>(buf, ref a) < 0)
                        return BadArgs("RPC_SET_HSIZE/VSIZE", ref err);
                    if (cmd == RPC_SET_HSIZE)
                        m_hsize = a;
                    else
                        m_vsize = a;
                    Console.WriteLine("{0} {1}", (cmd == RPC_SET_HSIZE) ? "RPC_SET_HSIZE" : "RPC_SET_VSIZE", a);
                    return 0;
                case RPC_SET_CTL:
                    if (Marshal.ParseArgs<int, int>(buf, ref a, ref b) < 0)
                        return BadArgs("RPC_SET_CTL", ref err);
                    m_ctl[a] = b;
                    Console.WriteLine("RPC_SET_CTL {0} = {1}", a, b);
                    return 0;
                case RPC_CLEAR_MACRO:
                    m_macro.Clear();
                    Console.WriteLine("RPC_CLEAR_MACRO");
                    return 0;
                case RPC_MEASURE_MACRO:
                    int len = Measure();
                    Console.WriteLine("RPC_MEASURE_MACRO {0} items: {1} UI per lane", m_macro.Count, len);
                    return len;
                case RPC_TRANSMIT_MACRO:
                    Console.WriteLine("RPC_TRANSMIT_MACRO " + Summary());
                    return 0;
                case RPC_LINE_TEST_START:
                    if (Marshal.ParseArgs<int, int, string>(buf, ref a, ref b, ref s) < 0)
                        return BadArgs("RPC_LINE_TEST_START", ref err);
                    Console.WriteLine("RPC_LINE_TEST_START slot {0} format 0x{1:X2} file '{2}' ({3}x{4})", a, b, s, m_hsize, m_vsize);
                    if (!File.Exists(s))
                    {
                        err = "Can't open image file " + s;
                        return -3;
                    }
                    m_slotFile[a] = s;
                    m_slotFormat[a] = b;
                    return 0;
                case RPC_LINE_TEST_COMPLETE:
                    Marshal.ParseArgs<int>(buf, ref a);
                    Console.WriteLine("RPC_LINE_TEST_COMPLETE slot {0}", a);
                    return 0;
                case RPC_QUERY_MACRO_CODES:
                    int[] codes = m_macro.ConvertAll(m => m.code).ToArray();
                    Console.WriteLine("RPC_QUERY_MACRO_CODES {0} codes", codes.Length);
                    Marshal.MarshalArgs<int[]>(codes, out value);
                    return 0;
                case RPC_QUERY_SLOT_FILE:
                    if (Marshal.ParseArgs<int>(buf, ref a) < 0)
                        return BadArgs("RPC_QUERY_SLOT_FILE", ref err);
                    m_slotFile.TryGetValue(a, out s);
                    Console.WriteLine("RPC_QUERY_SLOT_FILE slot {0}: '{1}'", a, s);
                    Marshal.MarshalArgs<string>(s ?? "", out value);
                    return 0;
            }
            Console.WriteLine("Unknown command {0}", cmd);
            err = "Unknown command " + cmd;
            return -1;
        }

        private int BadArgs(string name, ref string err)
        {
            err = "Bad arguments for " + name;
            return -2;
        }

        /// <summary>
        /// Reads a MIPI command in the order the client writes it and appends it to the macro.
        /// </summary>
        private int AddMacroItem(int cmd, byte[] buf)
        {
            BinaryReader reader = new BinaryReader(new MemoryStream(buf), Encoding.ASCII);
            string name = (cmd == CMD_ADD_MIPI) ? reader.ReadString() : "";
            MacroItem item = new MacroItem();
            item.code = reader.ReadInt32();
            int dcsCmd = reader.ReadInt32();
            int bta = reader.ReadInt32();
            int dtMode = reader.ReadInt32();
            item.arg1 = reader.ReadInt32();
            item.arg2 = reader.ReadInt32();
            item.arg3 = reader.ReadInt32();
            string impair = "";
            if (cmd == CMD_IMPAIRED_MIPI)
                impair = string.Format(" ECC 0x{0:X} CRC 0x{1:X} errByte {2} mask 0x{3:X}",
                    reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32());
            item.fn = reader.ReadString();
            int dataLen = (int)(buf.Length - reader.BaseStream.Position);
            m_macro.Add(item);
            Console.WriteLine("{0} {1}code 0x{2:X} VC{3} DCS {4} BTA {5} DT {6} args {7} {8} {9}{10} file '{11}' data {12} bytes",
                (cmd == CMD_MIPI) ? "MIPICmd" : (cmd == CMD_ADD_MIPI) ? "AddMIPICmd" : "ImpairedMIPICmd",
                (name != "") ? "'" + name + "' " : "", item.code, IsPacket(item.code) ? (item.code >> 6) & 3 : 0,
                dcsCmd, bta, dtMode, item.arg1, item.arg2, item.arg3, impair, item.fn, dataLen);
            return 0;
        }

        private static bool IsPacket(int code)
        {
            return (code & ~0xFF) == RPCDefs.CSI_CMD_MASK;
        }

        /// CSI-2 data type of a packet code; 0x00..0x0F are short packets.
        private static int DataType(int code)
        {
            return code & 0x3F;
        }

        /// <summary>
        /// The macro's length in UI per lane on a simple timeline: SYNC marks the position, the
        /// LP delay waits until the mark plus arg1, a packet takes its bytes spread over the lanes
        /// plus HS entry and exit, and turning the clock on or off takes a fixed time.
        /// </summary>
        private int Measure()
        {
            int pos = 0, mark = 0;
            foreach (MacroItem item in m_macro)
            {
                if (item.code == MCP_SYNC)
                    mark = pos;
                else if (item.code == MCP_LP_DELAY_TO_POS_UI)
                    pos = Math.Max(pos, mark + item.arg1);
                else if (item.code == MCP_CLOCK_ON)
                    pos += CLOCK_ON_UI;
                else if (item.code == MCP_CLOCK_OFF)
                    pos += CLOCK_OFF_UI;
                else if (IsPacket(item.code))
                {
                    int bytes = (DataType(item.code) < 0x10) ? SHORT_PKT_BYTES : LONG_PKT_OVERHEAD_BYTES + item.arg2;
                    pos += HS_ENTRY_UI + (bytes * 8 + m_laneCnt - 1) / m_laneCnt + HS_EXIT_UI;
                }
            }
            return pos;
        }

        /// <summary>
        /// Items, frame starts and ends and pixel lines per VC, length and looping of the macro.
        /// </summary>
        private string Summary()
        {
            int[] fs = new int[4], fe = new int[4], lines = new int[4];
            foreach (MacroItem item in m_macro)
            {
                if (!IsPacket(item.code))
                    continue;
                int vc = (item.code >> 6) & 3;
                int dt = DataType(item.code);
                if (dt == 0)
                    fs[vc]++;
                else if (dt == 1)
                    fe[vc]++;
                else if (dt >= 0x18)
                    lines[vc]++;
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0} items", m_macro.Count);
            for (int vc = 0; vc < 4; vc++)
                if (fs[vc] + fe[vc] + lines[vc] > 0)
                    sb.AppendFormat(", VC{0}: {1} FS {2} FE {3} lines", vc, fs[vc], fe[vc], lines[vc]);
            int loop;
            m_ctl.TryGetValue(CTL_MACRO_LOOP, out loop);
            sb.AppendFormat(", {0} UI per lane, {1}", Measure(), (loop != 0) ? "looping" : "once");
            return sb.ToString();
        }
    }

    public class Program
    {
        public static void Main(string[] args)
        {
            int port = (args.Length > 0) ? int.Parse(args[0]) : RPCServerInterface.DEFAULT_PORT;
            TcpChannel channel = new TcpChannel(port);
            ChannelServices.RegisterChannel(channel, false);
            RemotingServices.Marshal(new RPCServerInterface(), "DPhyGenCtlServer");
            Console.WriteLine("DPhyGenCtl server stand-in listening on port {0}", port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
