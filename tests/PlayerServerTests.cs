using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CSIVideoPlayer;
using DPhyGenCtlRPC;
using Xunit;

namespace DPhyGenCtlTests
{
    /// <summary>
    /// The main window's jobs that talk to the DPhyGenCtl server stand-in.
    /// </summary>
    [Collection("stand-in")]
    public class PlayerServerTests : IDisposable
    {
        private StandIn m_standIn;
        private CSIVideoPlayerForm m_form = new CSIVideoPlayerForm();
        /// <summary>
        /// Tests run one at a time, because parallelization is off for the assembly, so this single
        /// fixed file name does not clash.
        /// </summary>
        private string m_image = Path.Combine(Path.GetTempPath(), "csi-test-frame.bmp");

        public PlayerServerTests(StandIn standIn)
        {
            m_standIn = standIn;
            // A 16x4 bitmap matches hact 16; the frames use 2 and 4 of its lines.
            using (Bitmap bmp = new Bitmap(16, 4))
                bmp.Save(m_image, ImageFormat.Bmp);
            m_form.Show();
            // Frame1: 2 lines of RGB888 on VC0; Frame2: 4 lines of RAW8 on VC1; 4 lanes.
            Settings s = m_form.m_set;
            // Points the form at the StandIn's port so that Connect and Send reach that process.
            s.port = standIn.Port;
            s.imageFn = new string[] { m_image, m_image };
            s.videoFormat = new int[] { 0x24, 0x2A };
            s.hact = new int[] { 16, 16 };
            s.hblank = new int[] { 16, 16 };
            s.vact = new int[] { 2, 4 };
            s.vblank = new int[] { 1, 1 };
            // Send reads the boxes, as the later test shows by changing only a box's text, so
            // m_set must be pushed into them first.
            m_form.SetControlData();
        }

        public void Dispose()
        {
            m_form.Close();
            File.Delete(m_image);
        }

        private string Status()
        {
            return PlayerFormTests.StatusText(m_form);
        }

        /// <summary>
        /// The macro's packets in order: FS/FE, and a line of Frame1 (a) or Frame2 (b), each with
        /// its VC.
        /// </summary>
        private string MacroPackets()
        {
            string err = "", status = "";
            int[] codes = null;
            // The query returns the macro last sent to the StandIn as an int array.
            Assert.Equal(0, m_form.m_client.RPCQueryRetIA(StandIn.RPC_QUERY_MACRO_CODES, ref codes, ref err, ref status));
            StringBuilder sb = new StringBuilder();
            foreach (int code in codes)
            {
                // Only codes whose bits above the low byte equal CSI_CMD_MASK are packets; the
                // rest are skipped.
                if ((code & ~0xFF) != RPCDefs.CSI_CMD_MASK)
                    continue;
                // The low 6 bits are the data type and bits 6-7 the VC: a low byte of 0x6A gives
                // dt 0x2A and VC 1, written as "b1".
                int dt = code & 0x3F;
                string name = (dt == 0) ? "FS" : (dt == 1) ? "FE" : (dt == 0x24) ? "a" : (dt == 0x2A) ? "b" : "?";
                sb.Append(name).Append((code >> 6) & 3).Append(' ');
            }
            return sb.ToString().Trim();
        }

        [Fact]
        public void ConnectDisconnectAndCloseWhileConnected()
        {
            // The same handler toggles the connection: the first call connects and the second
            // disconnects, as the button text shows.
            m_form.ConnectButton_Click(null, null);
            Assert.Equal("Connected to DPhyGenCtl at port " + m_standIn.Port, Status());
            Assert.Equal("Connected", Find<StatusStrip>("statusStrip1").Items["connectedLabel"].Text);
            Assert.Equal("Disconnect", Find<Button>("ConnectButton").Text);
            m_form.ConnectButton_Click(null, null);
            Assert.Equal("Disconnected from DPhyGenCtl", Status());
            Assert.Equal("Offline", Find<StatusStrip>("statusStrip1").Items["connectedLabel"].Text);

            m_form.ConnectButton_Click(null, null);
            Assert.True(m_form.m_connected);
            // Closing the form while it is connected disconnects it, so a later command gets
            // NO_SERVER_CONNECTION.
            m_form.Close();
            Assert.False(m_form.m_connected);
            string err = "", status = "";
            Assert.Equal(RPCBaseErr.NO_SERVER_CONNECTION, m_form.m_client.RPCCmd(353, ref err, ref status));
        }

        private T Find<T>(string name) where T : Control
        {
            return PlayerFormTests.Find<T>(m_form, name);
        }

        /// <summary>
        /// Each row gives seqFormat, Frame2's VC and the expected packets. Format 0 sends Frame1
        /// alone, 1 sends each frame with its own FS/FE, and 2 puts all six lines in one frame on
        /// VC0. Format 3 interleaves one Frame1 line with two Frame2 lines.
        /// </summary>
        [Theory]
        [InlineData(0, 1, "FS0 a0 a0 FE0")]
        [InlineData(1, 1, "FS0 a0 a0 FE0 FS1 b1 b1 b1 b1 FE1")]
        [InlineData(2, 0, "FS0 a0 a0 b0 b0 b0 b0 FE0")]
        [InlineData(3, 1, "FS0 a0 FS1 b1 b1 a0 FE0 b1 b1 FE1")]
        public void SendBuildsTheMacroOfEachSeqFormat(int seqFormat, int vc2, string packets)
        {
            m_form.m_set.seqFormat = seqFormat;
            // VC[1] is Frame2's channel, the digit that follows b, FS and FE in the second frame.
            m_form.m_set.VC[1] = vc2;
            m_form.SetControlData();
            m_form.SendFrameButton_Click(null, null);
            Assert.Equal("Macro sent.", Status());
            Assert.Equal(packets, MacroPackets());
            // Logged waits because the StandIn's output line may arrive after its answer.
            Assert.True(m_standIn.Logged("RPC_TRANSMIT_MACRO"));
        }

        [Fact]
        public void SendReportsTheErrorThatStopsIt()
        {
            Find<TextBox>("ImageFileTextBox1").Text = "/no/such/image.bmp";
            m_form.SendFrameButton_Click(null, null);
            Assert.Equal("Can't open image file /no/such/image.bmp", Status());

            // 31 pixels of 24 bits are 23.25 bytes on each of 4 lanes.
            Find<TextBox>("ImageFileTextBox1").Text = m_image;
            Find<TextBox>("HBlankTextBox1").Text = "15";
            m_form.SendFrameButton_Click(null, null);
            Assert.Equal("Error: total line length must be an integral number of bytes per lane.", Status());
            // With quantizing on, the line is rounded up to whole bytes per lane, so the 23.25
            // becomes the 24 checked below.
            Find<CheckBox>("QuantizeCheckBox").Checked = true;
            m_form.SendFrameButton_Click(null, null);
            Assert.Equal("Macro sent.", Status());
            Assert.Equal(24, m_form.m_set.bytesPerLinePerLane[0]);

            m_form.ConnectButton_Click(null, null);
            // FreePort returns a port that was released after probing, so the connect below is
            // refused.
            m_form.m_set.port = StandIn.FreePort();
            m_form.SetControlData();
            m_form.SendFrameButton_Click(null, null);
            Assert.Equal("Can't connect to DPhyGenCtl at port " + m_form.m_set.port, Status());
            // A measurement that fails stops the derivation and is taken again the next time.
            m_form.m_needMeasure = true;
            Assert.Equal(RPCBaseErr.NO_SERVER_CONNECTION, m_form.DeriveSettings());
            Assert.True(m_form.m_needMeasure);
        }

        [Fact]
        public void MinPutsTheMeasuredHBlankIntoEachFramesBox()
        {
            // seqFormat 1 enables Frame2's Min button.
            m_form.m_set.seqFormat = 1;
            // A computed HBlank need not give whole bytes per lane, and the next Min derives it.
            m_form.m_set.quantLineLength = true;
            m_form.SetControlData();
            // The stand-in measures FS + test line + FE as 148 UI per lane on 4 lanes.
            m_form.MinHBlankButton1_Click(null, null);
            // 148 UI on each of 4 lanes is 592 bits: 24.67 pixels at RGB888's 24 bits, rounded up
            // to 25 here, and 74 pixels at RAW8's 8 bits for Frame2.
            Assert.Equal("25", Find<TextBox>("HBlankTextBox1").Text);
            m_form.MinHBlankButton2_Click(null, null);
            Assert.Equal("74", Find<TextBox>("HBlankTextBox2").Text);
        }
    }
}
