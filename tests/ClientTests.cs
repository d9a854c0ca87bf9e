using System.IO;
using DPhyGenCtlRPC;
using Xunit;

namespace DPhyGenCtlTests
{
    /// <summary>
    /// The RPC client library's calls against the DPhyGenCtl server stand-in.
    /// </summary>
    [Collection("stand-in")]
    public class ClientTests : System.IDisposable
    {
        private const int RPC_SEND_INIT = 353;
        private const int RPC_CLEAR_MACRO = 640;
        private const int RPC_LINE_TEST_START = 896;
        private const int RPC_SET_CTL = 1152;

        private StandIn m_standIn;
        private DPhyGenCtlRPCClient m_client = new DPhyGenCtlRPCClient();
        private string m_err = "", m_status = "";

        public ClientTests(StandIn standIn)
        {
            m_standIn = standIn;
            Assert.Equal(0, m_client.Connect("localhost", standIn.Port));
            Assert.Equal(0, m_client.RPCCmd(RPC_CLEAR_MACRO, ref m_err, ref m_status));
        }

        public void Dispose()
        {
            m_client.Disconnect();
        }

        private int[] MacroCodes()
        {
            int[] codes = null;
            Assert.Equal(0, m_client.RPCQueryRetIA(StandIn.RPC_QUERY_MACRO_CODES, ref codes, ref m_err, ref m_status));
            return codes;
        }

        [Fact]
        public void ConnectAndDisconnect()
        {
            DPhyGenCtlRPCClient client = new DPhyGenCtlRPCClient();
            Assert.Equal(0, client.Connect("", m_standIn.Port));
            Assert.Equal(0, client.RPCCmd(RPC_SEND_INIT, ref m_err, ref m_status));
            client.Disconnect();
            Assert.Equal(RPCBaseErr.NO_SERVER_CONNECTION, client.RPCCmd(RPC_SEND_INIT, ref m_err, ref m_status));
            Assert.Equal(-1, client.Connect("localhost", StandIn.FreePort()));
        }

        [Fact]
        public void CallsWithoutConnectionAnswerNoServerConnection()
        {
            DPhyGenCtlRPCClient client = new DPhyGenCtlRPCClient();
            Assert.Equal(RPCBaseErr.NO_SERVER_CONNECTION, client.RPCCmdI(RPC_SEND_INIT, 1, ref m_err, ref m_status));
            Assert.Equal("", m_err);
            Assert.Equal(RPCBaseErr.NO_SERVER_CONNECTION, client.MIPICmd(RPCDefs.FRAME_START, 0, false, 2, 0, 0, 0, 0, "", null, ref m_err, ref m_status));
            int[] codes = null;
            Assert.Equal(RPCBaseErr.NO_SERVER_CONNECTION, client.RPCQueryRetIA(StandIn.RPC_QUERY_MACRO_CODES, ref codes, ref m_err, ref m_status));
            string file = null;
            Assert.Equal(RPCBaseErr.NO_SERVER_CONNECTION, client.RPCQueryIRetS(StandIn.RPC_QUERY_SLOT_FILE, 0, ref file, ref m_err, ref m_status));
        }

        [Fact]
        public void CommandsReturnTheServersCodeAndMessages()
        {
            Assert.Equal(0, m_client.RPCCmdII(RPC_SET_CTL, 1, 1, ref m_err, ref m_status));
            Assert.Equal("", m_err);
            Assert.Equal("OK", m_status);
            Assert.True(m_standIn.Logged("RPC_SET_CTL 1 = 1"));
            Assert.Equal(-1, m_client.RPCCmdSIS(5555, "a", 1, "b", ref m_err, ref m_status));
            Assert.Equal("Unknown command 5555", m_err);
            Assert.True(m_client.RPCCmdIIS(RPC_LINE_TEST_START, 0, 0x24, "no-such.bmp", ref m_err, ref m_status) < 0);
            Assert.Equal("Can't open image file no-such.bmp", m_err);
        }

        [Fact]
        public void QueriesReadTheServersValues()
        {
            string fn = Path.GetTempFileName();
            Assert.Equal(0, m_client.RPCCmdIIS(RPC_LINE_TEST_START, 1, 0x24, fn, ref m_err, ref m_status));
            string held = null;
            Assert.Equal(0, m_client.RPCQueryIRetS(StandIn.RPC_QUERY_SLOT_FILE, 1, ref held, ref m_err, ref m_status));
            Assert.Equal(fn, held);
            Assert.Empty(MacroCodes());
            byte[] packed = null;
            Assert.Equal(0, m_client.RPCQuery<int, int, byte[]>(StandIn.RPC_QUERY_MACRO_CODES, 0, 0, ref packed, ref m_err, ref m_status));
            int[] codes = null;
            Assert.Equal(0, Marshal.ParseArgs<int[]>(packed, ref codes));
            Assert.Empty(codes);
            File.Delete(fn);
        }

        [Fact]
        public void MIPICommandsCarryTheirVCInTheCode()
        {
            // Names of 128 characters or more take a two-byte length.
            string longName = new string('n', 200);
            Assert.Equal(0, m_client.MIPICmd(RPCDefs.FRAME_START, 0, false, RPCDefs.DT_HS, 1, 0, 0, 0, longName, null, ref m_err, ref m_status));
            Assert.Equal(0, m_client.AddMIPICmd("line", RPCDefs.PIXEL_STREAM_RGB888, 0, false, RPCDefs.DT_HS, 3, 0, 48, 0, "", new byte[] { 1, 2 }, ref m_err, ref m_status));
            Assert.Equal(0, m_client.AddMIPICmd(longName, RPCDefs.FRAME_END, 0, false, RPCDefs.DT_HS, 0, 0, 0, 0, "", null, ref m_err, ref m_status));
            Assert.Equal(new int[] { 0x540, 0x5E4, 0x501 }, MacroCodes());
            Assert.True(m_standIn.Logged("AddMIPICmd 'line' code 0x5E4 VC3"));
            Assert.True(m_standIn.Logged("file '" + longName + "'"));
        }

        [Fact]
        public void ImpairedCommandsRefuseAVCOutOfRange()
        {
            Assert.Equal(-108, m_client.ImpairedMIPICmd(RPCDefs.FRAME_END, 0, false, RPCDefs.DT_HS, 5, 0, 0, 0, 1, 2, 3, 4, "", null, ref m_err, ref m_status));
            Assert.Equal("VC out of range (5)", m_err);
            Assert.Empty(MacroCodes());
            Assert.Equal(0, m_client.ImpairedMIPICmd(RPCDefs.FRAME_END, 0, false, RPCDefs.DT_HS, 2, 0, 0, 0, 1, 2, 3, 4, new string('f', 130), null, ref m_err, ref m_status));
            Assert.Equal(new int[] { 0x581 }, MacroCodes());
        }
    }
}
