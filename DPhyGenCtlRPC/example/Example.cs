using System;
using DPhyGenCtlRPC;

namespace DPhyGenCtlRPCExample
{
    /// <summary>
    /// Connects to DPhyGenCtl, sends a command, adds MIPI commands to the macro, reads the macro
    /// back and disconnects. Usage: mono DPhyGenCtlRPCExample.exe [host] [port]
    /// </summary>
    public class Example
    {
        /// Queries answered by the DPhyGenCtl server stand-in.
        private const int RPC_QUERY_MACRO_CODES = 644;
        private const int RPC_QUERY_SLOT_FILE = 898;
        private const int RPC_SET_LANE_CNT = 260;

        public static int Main(string[] args)
        {
            string host = (args.Length > 0) ? args[0] : "localhost";
            int port = (args.Length > 1) ? int.Parse(args[1]) : 2799;
            string errMsg = "", statusMsg = "";
            DPhyGenCtlRPCClient client = new DPhyGenCtlRPCClient();
            int rc = client.Connect(host, port);
            Console.WriteLine("Connect {0}:{1}: rc = {2}", host, port, rc);
            if (rc < 0)
                return 1;
            rc = client.RPCCmdI(RPC_SET_LANE_CNT, 2, ref errMsg, ref statusMsg);
            Console.WriteLine("RPCCmdI(SET_LANE_CNT, 2): rc = {0}, error '{1}', status '{2}'", rc, errMsg, statusMsg);
            rc = client.MIPICmd(RPCDefs.FRAME_START, 0, false, RPCDefs.DT_HS, 1, 0, 0, 0, "", null, ref errMsg, ref statusMsg);
            Console.WriteLine("MIPICmd(FRAME_START, VC 1): rc = {0}, error '{1}', status '{2}'", rc, errMsg, statusMsg);
            rc = client.AddMIPICmd("line", RPCDefs.PIXEL_STREAM_RGB888, 0, false, RPCDefs.DT_HS, 1, 0, 48, 0, "", null, ref errMsg, ref statusMsg);
            Console.WriteLine("AddMIPICmd(PIXEL_STREAM_RGB888, VC 1): rc = {0}, error '{1}', status '{2}'", rc, errMsg, statusMsg);
            rc = client.ImpairedMIPICmd(RPCDefs.FRAME_END, 0, false, RPCDefs.DT_HS, 5, 0, 0, 0, 0, 0, 0, 0, "", null, ref errMsg, ref statusMsg);
            Console.WriteLine("ImpairedMIPICmd(FRAME_END, VC 5): rc = {0}, error '{1}'", rc, errMsg);
            int[] codes = null;
            rc = client.RPCQueryRetIA(RPC_QUERY_MACRO_CODES, ref codes, ref errMsg, ref statusMsg);
            Console.WriteLine("RPCQueryRetIA(macro codes): rc = {0}, codes {1}", rc,
                (codes == null) ? "none" : string.Join(" ", Array.ConvertAll(codes, c => "0x" + c.ToString("X"))));
            string file = null;
            rc = client.RPCQueryIRetS(RPC_QUERY_SLOT_FILE, 0, ref file, ref errMsg, ref statusMsg);
            Console.WriteLine("RPCQueryIRetS(slot 0 file): rc = {0}, file '{1}'", rc, file);
            client.Disconnect();
            Console.WriteLine("Disconnected");
            return 0;
        }
    }
}
