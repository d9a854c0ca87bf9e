using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;

namespace CSIVideoPlayer
{
    public partial class CSIVideoPlayerForm : Form
    {
        public const int CONFIG_FILE_VERSION = 1;
        public const int SERVER_PORT = 2799;

        /// Sequencing formats (order matches the sequencing format list).
        private const int SEQ_FORMAT_SINGLE = 0;
        private const int SEQ_FORMAT_SEQ = 1;
        private const int SEQ_FORMAT_CONC_SEQ = 2;
        private const int SEQ_FORMAT_CONC_INT = 3;

        /// RPC commands sent to DPhyGenCtl.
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

        /// Control parameters set with RPC_SET_CTL.
        private const int CTL_MACRO_LOOP = 1;
        private const int CTL_CLOCK_MOVEMENT = 4;
        private const int CTL_CLOCK_INIT_STATE = 5;
        private const int CTL_HS_ORIGIN = 6;
        private const int CTL_CLOCK_ON = 7;
        private const int CTL_CLOCK_GATING = 8;

        /// MIPI macro instructions.
        private const int MCP_CLOCK_ON = DPhyGenCtlRPC.RPCDefs.CLOCK_ON;
        private const int MCP_CLOCK_OFF = DPhyGenCtlRPC.RPCDefs.CLOCK_OFF;
        private const int MCP_SYNC = DPhyGenCtlRPC.RPCDefs.MARK_ZERO_POS;
        private const int MCP_LP_DELAY_TO_POS_UI = DPhyGenCtlRPC.RPCDefs.LP_DELAY_TO_POS_UI;
        private const int MCP_FRAME_START = DPhyGenCtlRPC.RPCDefs.FRAME_START;
        private const int MCP_FRAME_END = DPhyGenCtlRPC.RPCDefs.FRAME_END;
        private const int MCP_LINE_START = DPhyGenCtlRPC.RPCDefs.LINE_START;
        private const int MCP_LINE_END = DPhyGenCtlRPC.RPCDefs.LINE_END;
        private const int MCP_TEST_LINE = DPhyGenCtlRPC.RPCDefs.CSI_NULL_PKT;
        private const int DCS_NOP = DPhyGenCtlRPC.RPCDefs.NOP;

        public CSIVideoPlayerForm()
        {
            InitializeComponent();
        }
        public Settings m_set = new Settings();
        public DPhyGenCtlRPC.DPhyGenCtlRPCClient m_client = new DPhyGenCtlRPC.DPhyGenCtlRPCClient();
        
        public bool m_lock = false;
        public bool m_connected = false;
        public bool m_needMeasure = true;
        
        /// <summary>
        /// Clear status string to the blank state.
        /// Needed when it gets hung on OK from the DPhyGenCtl.exe server.
        /// </summary>
        public void ClearStatus()
        {
            Status("");
            Thread.Sleep(100);  // cludge to eliminate noticeable flicker
        }

        /// <summary>
        /// Update the display status string to indicate the current activity status.
        /// Only used when the status will stick around for a longer period and we
        /// need to do this here before the main function returns.
        /// </summary>
        /// <param name="txt">Status message to display.</param>
        public void Status(string txt)
        {
            statusLabel.Text = txt;
            // DoEvents lets the label repaint during long build loops that block the UI thread.
            Application.DoEvents();
        }
        /// <summary>
        /// Primitive exception catch that updates the display status
        /// to provide the context of the error.
        /// </summary>
        /// <param name="rc">Returns value from failed function call.</param>
        /// <param name="eMsg">Return message from failed function call.</param>
        /// <returns>The returned value from the failed function call.</returns>
        public int PE(int rc, string eMsg)
        {
            // The server's message replaces the status line. The code is returned so callers can
            // write "return PE(...)".
            Status(eMsg);
            return rc;
        }
        /// <summary>
        /// Primitive exception catch that updates the display status
        /// to provide more context of the error, but only if the error
        /// message is empty.
        /// </summary>
        /// <param name="rc">Returns value from failed function call.</param>
        /// <param name="eMsg">Return message from failed function call.</param>
        /// <returns>The returned value from the failed function call.</returns>
        public int DefaultPE(int rc, string eMsg)
        {
            // A message already shown by PE is kept. This generic text appears only when nothing
            // more specific was posted.
            if (statusLabel.Text == "")
                Status(String.Format("Error {0} (rc = {1})", eMsg, rc));
            return rc;
        }
        /// <summary>
        /// Parses an integer from the specified text box.
        /// </summary>
        /// <param name="tb">The text box containing the integer.</param>
        /// <param name="errStr">String to use to build error message.</param>
        /// <param name="val">Existing value to default to if there's a parsing error.</param>
        public void ParseIntTextBox(TextBox tb, string errStr, ref int val)
        {
            int tmp = 0;
            if(!Int32.TryParse(tb.Text, out tmp)) {
                Status("Can't parse " + errStr + " as integer.");
                // Bad text is replaced with the previous value, so the box and the setting stay in
                // agreement.
                tb.Text = val.ToString();
            }
            else
                val = tmp;
        }
        /// <summary>
        /// Parses a floating point number from the specified text box. In this app the
        /// data is stored as an integer, so we also provide a scale factor, which
        /// we apply to set the config.
        /// </summary>
        /// <param name="tb">The text box containing the value.</param>
        /// <param name="errStr">String to use to build error message.</param>
        /// <param name="scale">Scale factor applied to the text.</param>
        /// <param name="val">Existing value to default to if there's a parsing error.</param>
        public void ParseFloatTextBox(TextBox tb, string errStr, float scale, ref float val)
        {
            float tmp = 0;
            if (!Single.TryParse(tb.Text, out tmp))
            {
                Status("Can't parse " + errStr + " as floating point value.");
                // Restores the previous value in display units: 8.0e8 with scale 1.0e6 shows
                // "800".
                tb.Text = (val / scale).ToString();
            }
            else
                val = tmp * scale;
        }
        /// <summary>
        /// Brings up a standard image file browser.
        /// </summary>
        /// <param name="tb">Text box receiving the file name.</param>
        public void BrowseForImageFile(TextBox tb)
        {
            OpenFileDialog d = new OpenFileDialog();
            d.Filter = "BMP files|*.bmp";
            d.CheckFileExists = true;
            try {
                // GetDirectoryName throws on a malformed path. The dialog then opens in its
                // default folder.
                d.InitialDirectory = Path.GetDirectoryName(tb.Text);
            } catch { };
            if (d.ShowDialog() == DialogResult.OK)
                tb.Text = d.FileName;
        }
        /// <summary>
        /// Enable/disable all the GUI controls in the Frame2 group box.
        /// </summary>
        /// <param name="enable">Whether to enable or disable the controls.</param>
        public void EnableFrame2Controls(bool enable)
        {
            VCCombo2.Enabled = enable;
            FormatCombo2.Enabled = enable;
            UseLSLECheckBox2.Enabled = enable;
            ImageFileTextBox2.Enabled = enable;
            HActiveTextBox2.Enabled = enable;
            HBlankTextBox2.Enabled = enable;
            VActiveTextBox2.Enabled = enable;
            VBlankTextBox2.Enabled = enable;
            MinHBlankButton2.Enabled = enable;
        }

        public void CSIVideoPlayerForm_Load(object sender, EventArgs e)
        {
            /// Set window colors
            BackColor = Color.FromArgb(100, 130, 120);
            ForeColor = Color.White;
            double darken = 0.8;
            // Each channel is scaled by 0.8 and truncated: (100,130,120) becomes (80,104,96) for
            // buttons.
            int r = (int)(BackColor.R * darken);
            int g = (int)(BackColor.G * darken);
            int b = (int)(BackColor.B * darken);
            Color buttonBackgroundColor = Color.FromArgb(r, g, b);
            /// Buttons
            Button[] buttons = new Button[] {
                BrowseButton1, BrowseButton2, ConnectButton, SendButton,
                MinHBlankButton1, MinHBlankButton2};
            foreach (Button b1 in buttons)
                b1.BackColor = buttonBackgroundColor;
            /// Main menu
            Color menuBackgroundColor = Color.FromArgb(200, 210, 200);
            MainMenu.BackColor = buttonBackgroundColor;
            fileToolStripMenuItem.BackColor = menuBackgroundColor;
            aboutToolStripMenuItem.BackColor = menuBackgroundColor;
            Color menuForeColor = Color.Black;
            MainMenu.ForeColor = menuForeColor;
            /// Events
            TextBox[] textBoxes = new TextBox[]{
                HActiveTextBox1, HBlankTextBox1,
                VActiveTextBox1, VBlankTextBox1,
                HActiveTextBox2, HBlankTextBox2,
                VActiveTextBox2, VBlankTextBox2,
                ImageFileTextBox1, ImageFileTextBox2,
                PortNumTextBox, HSFreqTextBox };
            foreach (TextBox tb in textBoxes)
            {
                tb.Leave += new EventHandler(TextBox_Leave);
                tb.KeyDown += new KeyEventHandler(TextBox_KeyDown);
            }
            /// Populate pixel format list
            for(int i=0; i<CSI.Formats.Length; i++) {
                FormatCombo1.Items.Add(CSI.CSIVideoCmdString(CSI.Formats[i]));
                FormatCombo2.Items.Add(CSI.CSIVideoCmdString(CSI.Formats[i]));
            }
            /// Populate sequencing format list (order here needs to match
            /// the SEQ_FORMAT_ constants).
            m_lock = true;
            SeqFormatCombo.Items.Clear();
            SeqFormatCombo.Items.Add("Single Frame");
            SeqFormatCombo.Items.Add("Sequential Frames");
            SeqFormatCombo.Items.Add("Concentric Sequential Frames");
            SeqFormatCombo.Items.Add("Concentric Interleaved Frames");
            m_lock = false;
            /// Update controls
            SetControlData();
        }

        public void CSIVideoPlayerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Calling the toggle handler while connected disconnects, so the server link is closed
            // on exit.
            if(m_connected)
                ConnectButton_Click(null, null);
        }

        public void SetControlData() {
            // Assigning SelectedIndex below raises SelectedIndexChanged, which would call
            // GetControlData and SetControlData again. m_lock stops that re-entry and stops
            // half-written control values from being read back.
            if (m_lock)
                return;
            m_lock = true;
            PortNumTextBox.Text = m_set.port.ToString();
            // VC must be 0..3 to match the four combo entries. Any other value throws on
            // assignment.
            VCCombo1.SelectedIndex = m_set.VC[0];
            VCCombo2.SelectedIndex = m_set.VC[1];
            // A format missing from CSI.Formats falls back to the first entry instead of leaving
            // the combo unselected.
            int inx = Array.IndexOf<int>(CSI.Formats, m_set.videoFormat[0]);
            if (inx < 0)
                inx = 0;
            FormatCombo1.SelectedIndex = inx;
            inx = Array.IndexOf<int>(CSI.Formats, m_set.videoFormat[1]);
            if (inx < 0)
                inx = 0;
            FormatCombo2.SelectedIndex = inx;
            UseLSLECheckBox1.Checked = m_set.UseLSLE[0];
            UseLSLECheckBox2.Checked = m_set.UseLSLE[1];
            ImageFileTextBox1.Text = m_set.imageFn[0];
            ImageFileTextBox2.Text = m_set.imageFn[1];
            HActiveTextBox1.Text = m_set.hact[0].ToString();
            HActiveTextBox2.Text = m_set.hact[1].ToString();
            HBlankTextBox1.Text = m_set.hblank[0].ToString();
            HBlankTextBox2.Text = m_set.hblank[1].ToString();
            VActiveTextBox1.Text = m_set.vact[0].ToString();
            VActiveTextBox2.Text = m_set.vact[1].ToString();
            VBlankTextBox1.Text = m_set.vblank[0].ToString();
            VBlankTextBox2.Text = m_set.vblank[1].ToString();
            SeqFormatCombo.SelectedIndex = m_set.seqFormat;
            EqualLinesCheckBox.Checked = m_set.equalLines;
            SeparateFSFECheckBox.Checked = m_set.separateFSFE;
            QuantizeCheckBox.Checked = m_set.quantLineLength;
            ClockOffDuringBlankingCheckBox.Checked = m_set.clockOffDuringBlanking;
            LoopCheckBox.Checked = m_set.loopFrames;
            // Frame 2's inputs are active only for the two-frame formats.
            EnableFrame2Controls(m_set.seqFormat != SEQ_FORMAT_SINGLE);
            // This is the reverse of the scale in GetControlData: 1.5e9 is shown as "1500.0".
            HSFreqTextBox.Text = (m_set.hsFreq / 1.0e6).ToString("F1");
            // Lane counts 1..4 map to list indices 0..3. A value outside that range makes the
            // SelectedIndex assignment throw.
            LaneCntCombo.SelectedIndex = m_set.laneCnt - 1;
            m_lock = false;
        }

        public void GetControlData()
        {
            m_set.videoFormat[0] = CSI.Formats[FormatCombo1.SelectedIndex];
            m_set.videoFormat[1] = CSI.Formats[FormatCombo2.SelectedIndex];
            m_set.UseLSLE[0] = UseLSLECheckBox1.Checked;
            m_set.UseLSLE[1] = UseLSLECheckBox2.Checked;
            m_set.imageFn[0] = ImageFileTextBox1.Text;
            m_set.imageFn[1] = ImageFileTextBox2.Text;
            m_set.VC[0] = VCCombo1.SelectedIndex;
            m_set.VC[1] = VCCombo2.SelectedIndex;
            ParseIntTextBox(PortNumTextBox, "Port", ref m_set.port);
            ParseIntTextBox(HActiveTextBox1, "HActive1", ref m_set.hact[0]);
            ParseIntTextBox(HActiveTextBox2, "HActive2", ref m_set.hact[1]);
            ParseIntTextBox(VActiveTextBox1, "VActive1", ref m_set.vact[0]);
            ParseIntTextBox(VActiveTextBox2, "VActive2", ref m_set.vact[1]);
            ParseIntTextBox(HBlankTextBox1, "HBlank1", ref m_set.hblank[0]);
            ParseIntTextBox(HBlankTextBox2, "HBlank2", ref m_set.hblank[1]);
            ParseIntTextBox(VBlankTextBox1, "VBlank1", ref m_set.vblank[0]);
            ParseIntTextBox(VBlankTextBox2, "VBlank2", ref m_set.vblank[1]);
            m_set.equalLines = EqualLinesCheckBox.Checked;
            m_set.separateFSFE = SeparateFSFECheckBox.Checked;
            m_set.quantLineLength = QuantizeCheckBox.Checked;
            m_set.clockOffDuringBlanking = ClockOffDuringBlankingCheckBox.Checked;
            m_set.loopFrames = LoopCheckBox.Checked;
            m_set.seqFormat = SeqFormatCombo.SelectedIndex;
            int newLaneCnt = LaneCntCombo.SelectedIndex + 1;
            // A new lane count changes every measured UI count, so it forces a fresh measurement
            // at the next DeriveSettings.
            if (newLaneCnt != m_set.laneCnt)
                m_needMeasure = true;
            m_set.laneCnt = newLaneCnt;
            float tmp = m_set.hsFreq;
            // The box shows Mbps and the setting holds bits per second: "800" becomes 8.0e8.
            ParseFloatTextBox(HSFreqTextBox, "HSFreq", 1.0e6f, ref tmp);
            // Comparing the scaled value means retyping the same rate does not trigger a
            // measurement.
            if (tmp != m_set.hsFreq)
                m_needMeasure = true;
            m_set.hsFreq = tmp;
        }

        /// <summary>
        /// Called to connect/disconnect the application talking to DPhyGenCtl.
        /// </summary>
        public void ConnectButton_Click(object sender, EventArgs e)
        {
            ClearStatus();
            if (!m_connected)
            {
                Status("Connecting to DPhyGenCtl...");
                // The empty host string is passed straight to the client, with only the configured
                // port.
                int rc = m_client.Connect("", m_set.port);
                if (rc < 0)
                    Status("Can't connect to DPhyGenCtl at port " + m_set.port.ToString());
                else
                {
                    Status("Connected to DPhyGenCtl at port " + m_set.port.ToString());
                    connectedLabel.Text = "Connected";
                    ConnectButton.Text = "Disconnect";
                    m_connected = true;
                }
            }
            else
            {
                m_client.Disconnect(true);
                Status("Disconnected from DPhyGenCtl");
                connectedLabel.Text = "Offline";
                ConnectButton.Text = "Connect";
                m_connected = false;
            }
        }
        /// <summary>
        /// Called to generate a video frame in the IP test chip. This
        /// builds a single- or double-frame macro to generate the frame(s).
        /// </summary>
        public void SendFrameButton_Click(object sender, EventArgs e)
        {
            Status("");
            int rc = Prepare();
            if (rc < 0)
                DefaultPE(rc, "initializing DPhyGenCtl");
            else
            {
                rc = SendFrame();
                if (rc < 0)
                    DefaultPE(rc, "sending frame");
            }
        }

        /// <summary>
        /// Called if user hits RETURN in one of the input boxes,
        /// and simulates a tab (goes to next input control).
        /// </summary>
        public void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Return moves focus to the next control, which raises Leave and commits the edited
            // value.
            if (e.KeyCode == Keys.Return)
                SelectNextControl((Control)sender, true, true, false, true);
        }

        /// <summary>
        /// Called when a text box loses focus.
        /// </summary>
        public void TextBox_Leave(object sender, EventArgs e)
        {
            // The status line is cleared first, so any parse error from GetControlData is the only
            // message left.
            statusLabel.Text = "";
            GetControlData();
        }

        /// <summary>
        /// Browses for the first frame image file.
        /// </summary>
        public void BrowseButton1_Click(object sender, EventArgs e)
        {
            BrowseForImageFile(ImageFileTextBox1);
        }

        /// <summary>
        /// Browses for the second frame image file.
        /// </summary>
        public void BrowseButton2_Click(object sender, EventArgs e)
        {
            BrowseForImageFile(ImageFileTextBox2);
        }

        /// <summary>
        /// Computes minimum HBlank period for the indicated frame.
        /// </summary>
        public void MinHBlankButton1_Click(object sender, EventArgs e)
        {
            Status("");
            int rc = ComputeMinHBlank(0);
            if (rc < 0)
            {
                DefaultPE(rc, "computing minimum HBlank");
                return;
            }
            else
            {
                // The computed value replaces HBlank in the settings, and SetControlData shows it
                // in the box.
                m_set.hblank[0] = rc;
                SetControlData();
            }
        }
        /// <summary>
        /// Computes minimum HBlank period for the indicated frame.
        /// </summary>
        public void MinHBlankButton2_Click(object sender, EventArgs e)
        {
            Status("");
            int rc = ComputeMinHBlank(1);
            if (rc < 0)
            {
                DefaultPE(rc, "computing minimum HBlank");
                return;
            }
            else
            {
                m_set.hblank[1] = rc;
                SetControlData();
            }
        }

        /// <summary>
        /// Update when sequencing format changes.
        /// </summary>
        public void SeqFormatCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_lock)
                return;
            GetControlData();
            SetControlData();
        }

        /// <summary>
        /// Loads a settings file.
        /// </summary>
        public void loadCfgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog d = new OpenFileDialog();
            d.Filter = "CFG files|*.cfg";
            d.CheckFileExists = true;
            Status("");
            if (d.ShowDialog() == DialogResult.OK)
            {
                if (!LoadCfg(d.FileName))
                    Status("Error loading file " + d.FileName);
                else
                    Status("File loaded.");
                // The controls are refreshed even after a failed load, restoring the settings that
                // are still held.
                SetControlData();
            }
        }
        /// <summary>
        /// Saves a settings file.
        /// </summary>
        public void saveCfgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog d = new SaveFileDialog();
            d.Filter = "CFG files|*.cfg";
            Status("");
            // The boxes are read before the dialog opens, so edits not yet committed by leaving a
            // box are still saved.
            GetControlData();
            if (d.ShowDialog() == DialogResult.OK)
            {
                if (!SaveCfg(d.FileName))
                    Status("Error saving file " + d.FileName);
                else
                    Status("File saved.");
            }
        }

        /// <summary>
        /// Restricts configuration file reading to the settings type and simple values.
        /// </summary>
        private sealed class CfgBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only Settings and primitive or string values, or arrays of them, are bound. Any
                // other type in the stream throws, and LoadCfg reports that as a failed load.
                if (typeName == typeof(Settings).FullName)
                    return typeof(Settings);
                Type t = Type.GetType(typeName + ", " + assemblyName, false);
                // Arrays are judged by their element type, so int[] and string[] fields of
                // Settings are accepted.
                Type elem = (t != null && t.IsArray) ? t.GetElementType() : t;
                if (elem != null && (elem.IsPrimitive || elem == typeof(string)))
                    return t;
                throw new System.Runtime.Serialization.SerializationException("Unexpected type " + typeName);
            }
        }

        /// <summary>
        /// Performs actual load of configuration from file.
        /// </summary>
        public bool LoadCfg(string fileName) {
            Status("");
            Stream s = null;
            try {
                s = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // The binder must be set before the first Deserialize call to cover both objects
                // read.
                bf.Binder = new CfgBinder();
                // The version int written first by SaveCfg has to be read to reach the Settings
                // object. The read order must match SaveCfg.
                int ver = (int)bf.Deserialize(s);
                m_set = (Settings)bf.Deserialize(s);
                s.Close();
                return true;
            } catch {
                if (s != null)
                    s.Close();
                return false;
            }
        }
        /// <summary>
        /// Performs actual save of configuration to file.
        /// </summary>
        public bool SaveCfg(string fileName)
        {
            Status("");
            Stream s = null;
            try {
                s = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // The version is written before the settings because LoadCfg reads in that order.
                bf.Serialize(s, CONFIG_FILE_VERSION);
                bf.Serialize(s, m_set);
                s.Close();
                return true;
            } catch {
                if (s != null)
                    s.Close();
                return false;
            }
        }

        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            AboutBox a = new AboutBox();
            a.ShowDialog();
        }

        /// <summary>
        /// Measure # of UIs for short packet header.
        /// </summary>
        /// <returns>Number of UIs to send short packet.</returns>
        public int MeasureShortPktUIPerLane() {
            int rc;
            string nextCmdId = "";
            string eMsg = "";
            /// Turn on clock.
            rc = m_client.RPCCmd<int, int>(RPC_SET_CTL, CTL_CLOCK_ON, 1, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            /// Empty previous macro.
            rc = m_client.RPCCmd(RPC_CLEAR_MACRO, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            /// Build macro to send the short packet header.
            rc = MIPICmd(MCP_FRAME_START);
            if (rc < 0)
                return rc;
            /// Measure the line.
            rc = m_client.RPCCmd(RPC_MEASURE_MACRO, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            int shortPktUIPerLane = rc;
            rc = m_client.RPCCmd<int, int>(RPC_SET_CTL, CTL_CLOCK_ON, 0, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            return shortPktUIPerLane;
        }
        /// <summary>
        /// Measure minimum time for clock on.
        /// </summary>
        /// <returns>Number of UIs per lane to turn the clock on.</returns>
        public int MeasureClkOnUIPerLane()
        {
            int rc;
            string nextCmdId = "";
            string eMsg = "";
            /// Turn off clock.
            rc = m_client.RPCCmd<int, int>(RPC_SET_CTL, CTL_CLOCK_ON, 0, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            /// Empty previous macro.
            rc = m_client.RPCCmd(RPC_CLEAR_MACRO, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            /// Build macro to turn the clock on.
            rc = MIPICmd(MCP_CLOCK_ON);
            if (rc < 0)
                return rc;
            /// Measure the line.
            rc = m_client.RPCCmd(RPC_MEASURE_MACRO, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            return rc;
        }
        /// <summary>
        /// Measure minimum time for clock on/off.
        /// </summary>
        /// <returns>Number of UIs per lane to turn the clock on and off.</returns>
        public int MeasureClkOnOffUIPerLane()
        {
            int rc;
            string nextCmdId = "";
            string eMsg = "";
            /// Turn off clock.
            rc = m_client.RPCCmd<int, int>(RPC_SET_CTL, CTL_CLOCK_ON, 0, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            /// Empty previous macro.
            rc = m_client.RPCCmd(RPC_CLEAR_MACRO, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            /// Build macro to turn the clock on and off.
            rc = MIPICmd(MCP_CLOCK_ON);
            if (rc < 0)
                return rc;
            rc = MIPICmd(MCP_CLOCK_OFF);
            if (rc < 0)
                return rc;
            /// Measure the line.
            rc = m_client.RPCCmd(RPC_MEASURE_MACRO, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            return rc;
        }
        /// <summary>
        /// Measure line sizes for combinations of FS/FE, LS/LE,
        /// separate FS/FE and clock off during blanking.
        /// </summary>
        /// <returns>Returns 0 on success.</returns>
        public int MeasureLineTest(int frameInx)
        {
            int rc;
            string nextCmdId = "";
            string eMsg = "";
            /// Set up DPhyGenCtl.
            rc = m_client.RPCCmd<int, int, string>(RPC_LINE_TEST_START,
                    0,
                    m_set.videoFormat[frameInx],
                    m_set.imageFn[frameInx],
                    ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            // The 18 cases cover FS only, neither, and FE only (i % 3), each with the clock on or
            // off during blanking (i % 6 >= 3). Each of those is run in three modes: plain (0-5),
            // LS/LE (6-11) and separate FS/FE (12-17).
            int[] lineSize = new int[18];
            for (int i = 0; i < 18; i++)
            {
                bool hasFS = (i % 3 == 0);
                bool hasFE = (i % 3 == 2);
                // These writes overwrite the user's settings. The values left after the loop are
                // those of case 17.
                m_set.clockOffDuringBlanking = ((i % 6) >= 3);
                m_set.UseLSLE[0] = (i >= 6 && i < 12);
                m_set.separateFSFE = (i >= 12 && i < 18);
                /// Empty previous macro.
                rc = m_client.RPCCmd(RPC_CLEAR_MACRO, ref eMsg, ref nextCmdId);
                if (rc < 0)
                    return PE(rc, eMsg);
                /// Build IDU clocking macro defining an active video line.
                rc = AddActiveLine(hasFS, hasFE, 0, 0, false);
                if (rc < 0)
                    return rc;
                /// Measure the line.
                rc = m_client.RPCCmd(RPC_MEASURE_MACRO, ref eMsg, ref nextCmdId);
                if (rc < 0)
                    return PE(rc, eMsg);
                lineSize[i] = rc;
            }
            rc = m_client.RPCCmd<int, int, string>(RPC_LINE_TEST_COMPLETE,
                    0, 0, "",
                    ref eMsg, ref nextCmdId);
            if (rc < 0)
                return rc;
            return 0;
        }

        /// <summary>
        /// Compute the total number of bytes in the line, per lane.
        /// This includes any extra pad bytes.
        /// </summary>
        /// <param name="bitsPerLine">Total line length.</param>
        /// <returns>Bytes per line.</returns>
        public int ComputeBytesPerLinePerLane(int bitsPerLine)
        {
            // Each lane carries whole bytes, so the line is split into 8 * laneCnt-bit units. With
            // 100 pixels at 12 bits on 4 lanes, 1200 / 32 = 37 remainder 16. That becomes 38 when
            // quantizing and an error otherwise.
            int byts = bitsPerLine / (8 * m_set.laneCnt);
            int remdr = bitsPerLine % (8 * m_set.laneCnt);
            if (remdr != 0)
                if (m_set.quantLineLength)
                    byts++;
                else
                {
                    Status("Error: total line length must be an integral number of bytes per lane.");
                    return -1;
                }
            return byts;
        }

        /// <summary>
        /// Computes the minimum HBlank we need for the given frame (0,1).
        /// </summary>
        /// <param name="frameInx">Frame index, 0 or 1.</param>
        /// <returns>Computed minimum HBlank value.</returns>
        public int ComputeMinHBlank(int frameInx)
        {
            int rc;
            string nextCmdId = "";
            string eMsg = "";
            /// Add needed commands.
            rc = Prepare();
            // Prepare reads the controls and measures as needed, so the Min button result reflects
            // the current settings.
            if (rc < 0)
                return rc;
            rc = m_client.RPCCmd(RPC_CLEAR_MACRO, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            // FS and FE go on the same measured line unless they are sent separately. The result
            // therefore includes the largest per-line overhead.
            rc = AddActiveLine(!m_set.separateFSFE, !m_set.separateFSFE, frameInx, 0, true);
            if (rc < 0)
                return rc;
            rc = m_client.RPCCmd(RPC_MEASURE_MACRO, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            /// rc contains UIs per lane. Compute UIs per line, then convert
            /// to pixel equivalents.
            int linePer = rc;
            // Rounds up so the blanking covers the whole measured time. With 1000 UIs per lane, 2
            // lanes and 24 bits per pixel: (2000 + 23) / 24 = 84 pixels, where plain division
            // would give 83.
            int linelen = (linePer * m_set.laneCnt + m_set.bitsPerPix[frameInx] - 1)
                / m_set.bitsPerPix[frameInx];
            return linelen;
        }

        public int DeriveSettings()
        {
            Status("Deriving video construction parameters...");
            int i;
            /// Partly init: pixel frame sizes.
            m_set.frameCnt = (m_set.seqFormat == SEQ_FORMAT_SINGLE) ? 1 : 2;
            for (i = 0; i < m_set.frameCnt; i++)
            {
                /// Init for each frame format.
                m_set.rpcVideoCmd[i] = CSI.CSIVideoCmdToRPCCmd(m_set.videoFormat[i]);
                m_set.bitsPerPix[i] = CSI.CSIVideoCmdBitsPerPixel(m_set.videoFormat[i]);
                m_set.bitsPerLine[i] = (m_set.hact[i] + m_set.hblank[i]) * m_set.bitsPerPix[i];
                int b = ComputeBytesPerLinePerLane(m_set.bitsPerLine[i]);
                if (b < 0)
                    return -1;
                m_set.bytesPerLinePerLane[i] = b;
                int actbits = m_set.bitsPerPix[i] * m_set.hact[i];
                // The active payload must be whole bytes. With 3 pixels at 10 bits, 30 bits leaves
                // 30 & 7 = 6, which is rejected.
                if ((actbits & 0x07) != 0)
                {
                    Status("Error: active line length is not an integral number of bytes");
                    return -1;
                }
                // Shifting right by 3 divides by 8: 640 pixels at 16 bits give 10240 bits, or 1280
                // bytes.
                m_set.activeLineLenInBytes[i] = actbits >> 3;
            }
            // Both frames take the longer of the two line lengths, so their lines last the same
            // time. HBlank is effectively raised on the shorter one.
            if (m_set.frameCnt > 1 && m_set.equalLines)
            {
                m_set.bytesPerLinePerLane[0] = Math.Max(m_set.bytesPerLinePerLane[0],
                    m_set.bytesPerLinePerLane[1]);
                m_set.bytesPerLinePerLane[1] = m_set.bytesPerLinePerLane[0];
            }
            // The measured UI counts depend on lane count and HS rate, so they are reused until
            // GetControlData sees either change.
            if (m_needMeasure)
            {
                int rc = MeasureShortPktUIPerLane();
                if (rc < 0)
                    return rc;
                m_set.shortPktUIPerLane = rc;
                rc = MeasureClkOnUIPerLane();
                if (rc < 0)
                    return rc;
                m_set.clkOnUIPerLane = rc;
                // The clock-off cost is never measured alone. It is the on+off macro minus the
                // on-only macro: if on+off measures 90 UI and on measures 40, off is 50.
                rc = MeasureClkOnOffUIPerLane();
                if (rc < 0)
                    return rc;
                m_set.clkOffUIPerLane = rc - m_set.clkOnUIPerLane;
                m_needMeasure = false;
            }
            Status("Parameter derivation complete.");
            return 0;
        }
        /// <summary>
        /// Issues a simple MIPI command with no arguments.
        /// </summary>
        /// <param name="rpcCmd">RPC command</param>
        /// <returns>Zero on success, error otherwise. Message set to status.</returns>
        public int MIPICmd(int rpcCmd)
        {
            return MIPICmd(rpcCmd, 0, 0, 0, 0, "");
        }
        /// <summary>
        /// Issues a simple MIPI command with VC arguments.
        /// </summary>
        /// <param name="rpcCmd">RPC command</param>
        /// <param name="VC">Virtual channel index.</param>
        /// <returns>Zero on success, error otherwise. Message set to status.</returns>
        public int MIPICmd(int rpcCmd, int VC)
        {
            return MIPICmd(rpcCmd, VC, 0, 0, 0, "");
        }
        /// <summary>
        /// Issues an MIPI command with arguments.
        /// </summary>
        /// <param name="rpcCmd">RPC command</param>
        /// <param name="VC">Virtual channel index.</param>
        /// <param name="arg1">First argument field.</param>
        /// <param name="arg2">Second argument field.</param>
        /// <param name="arg3">Third argument field.</param>
        /// <param name="fn">Macro file name. May be empty string.</param>
        /// <returns>Zero on success, error otherwise. Message set to status.</returns>
        public int MIPICmd(int rpcCmd, int VC,
            int arg1, int arg2, int arg3, string fn)
        {
            string nextCmdId = "";
            string eMsg = "";
            // Every macro instruction goes out with the DCS no-op, no BTA and HS mode. Only the
            // command, VC, three arguments and file tag differ.
            int rc = m_client.MIPICmd(rpcCmd, DCS_NOP, false, DPhyGenCtlRPC.RPCDefs.DT_HS, VC,
                arg1, arg2, arg3, fn, null, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            return 0;
        }
        /// <summary>
        /// Initializes the DPhyGenCtl so that we can talk to it in a
        /// reasonable way.
        /// </summary>
        public int InitDPhyGenCtl()
        {
            int rc;
            string nextCmdId = "";
            string eMsg = "";
            Status("Initializing DPhyGenCtl parameters...");
            /// Clear pending macros.
            rc = m_client.RPCCmd<int>(RPC_CLEAR, 1, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            /// Measure register setup.
            rc = m_client.RPCCmd(RPC_MEASURE_REG_SETUP, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            /// Set HS data rates
            rc = m_client.RPCCmd<float>(RPC_SET_HS_RATE, m_set.hsFreq, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            rc = m_client.RPCCmd<int>(RPC_SET_LANE_CNT, m_set.laneCnt, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            rc = m_client.RPCCmd(RPC_SEND_INIT, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            rc = m_client.RPCCmd<int, int>(RPC_SET_CTL, CTL_HS_ORIGIN, 1, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            rc = m_client.RPCCmd<int, int>(RPC_SET_CTL, CTL_CLOCK_INIT_STATE, 0, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            /// Set clock and clock gating controls.
            rc = m_client.RPCCmd<int, int>(RPC_SET_CTL, CTL_CLOCK_ON, 0, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            rc = m_client.RPCCmd<int, int>(RPC_SET_CTL, CTL_CLOCK_GATING, 0, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            rc = m_client.RPCCmd<int, int>(RPC_SET_CTL, CTL_MACRO_LOOP, m_set.loopFrames ? 1 : 0, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            rc = m_client.RPCCmd<int, int>(RPC_SET_CTL, CTL_CLOCK_MOVEMENT, 0, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            Status("DPhyGenCtl initialization complete.");
            return 0;
        }
        /// <summary>
        /// Add macro commands to generate vertical blanking of
        /// desired length.
        /// </summary>
        /// <param name="blankBytesPerLane">Number of bytes per lane</param>
        /// <returns>Zero on success, negative otherwise with status set
        /// appropriately.</returns>
        public int AddVBlanking(int blankBytesPerLane)
        {
            int rc;
            // A zero-length blank adds nothing, not even the SYNC. A frame with no VBlank
            // therefore goes straight into the next frame's lines.
            if (blankBytesPerLane == 0)
                return 0;
            rc = MIPICmd(MCP_SYNC);
            if (rc < 0)
                return rc;
            if (m_set.clockOffDuringBlanking) {
                rc = MIPICmd(MCP_CLOCK_OFF);
                if (rc < 0)
                    return rc;
            }
            // Each byte per lane lasts 8 UI. 10 blank lines of 400 bytes per lane give 32000 UI.
            // The clock-on time is taken off because the MCP_CLOCK_ON that follows uses part of
            // that period.
            int dlyCnt = 8 * blankBytesPerLane;
            if(m_set.clockOffDuringBlanking)
                dlyCnt -= m_set.clkOnUIPerLane;
            rc = MIPICmd(MCP_LP_DELAY_TO_POS_UI, 0, dlyCnt, 0x3FF, 0, "");
            if (rc < 0)
                return rc;
            if (m_set.clockOffDuringBlanking) {
                rc = MIPICmd(MCP_CLOCK_ON);
                if (rc < 0)
                    return rc;
            }
            return 0;
        }
        /// <summary>
        /// Append enough UI to cover an active line with the desired
        /// start and end of frame events.
        /// </summary>
        /// <param name="addFrameStart">True if we should inject
        /// a first line event.</param>
        /// <param name="addFrameEnd">True if we should inject a
        /// last line event.</param>
        /// <param name="frameInx">Frame index, 0 or 1.</param>
        /// <param name="lineInx">Line number for readfile offset.</param>
        /// <param name="testMeasure">True to build a test line for measurement
        /// instead of the image data and blanking.</param>
        /// <returns>Zero on success, nonzero on error (message
        /// posted).</returns>
        public int AddActiveLine(bool addFrameStart, bool addFrameEnd, 
            int frameInx, int lineInx, bool testMeasure)
        {
            int rc;
            rc = MIPICmd(MCP_SYNC);
            if (rc < 0)
                return rc;
            if (addFrameStart)
            {
                rc = MIPICmd(MCP_FRAME_START, m_set.VC[frameInx]);
                if (rc < 0)
                    return rc;
            }
            else if(!m_set.separateFSFE)
            {
                /// If we didn't append a FS separately, inject the short packet header here.
                rc = MIPICmd(MCP_LP_DELAY_TO_POS_UI, 0,
                    m_set.shortPktUIPerLane, 0x3FF, 0, "");
                if (rc < 0)
                    return rc;
            }
            if (m_set.UseLSLE[frameInx])
            {
                rc = MIPICmd(MCP_LINE_START, m_set.VC[frameInx]);
                if (rc < 0)
                    return rc;
            }
            // In a measurement build, the image payload and trailing blanking are replaced by a
            // test line. The measured length is then just the line overhead plus the test line.
            if(testMeasure)
            {
                rc = MIPICmd(MCP_TEST_LINE, 0);
                if (rc < 0)
                    return rc;
            }
            else
            {
                // Byte offset of this line within the loaded image: line 5 of a 1280-byte active
                // line starts at 6400.
                int lineOffset = lineInx * m_set.activeLineLenInBytes[frameInx];
                // The tag selects the image slot loaded for this frame index by
                // RPC_LINE_TEST_START in SendFrame.
                string frameTag = "USERFRAME" + frameInx.ToString();
                rc = MIPICmd(m_set.rpcVideoCmd[frameInx], m_set.VC[frameInx],
                    lineOffset, m_set.activeLineLenInBytes[frameInx], 0, frameTag);
                if (rc < 0)
                    return rc;
            }
            if (m_set.UseLSLE[frameInx])
            {
                rc = MIPICmd(MCP_LINE_END, m_set.VC[frameInx]);
                if (rc < 0)
                    return rc;
            }
            if (addFrameEnd)
            {
                rc = MIPICmd(MCP_FRAME_END, m_set.VC[frameInx]);
                if (rc < 0)
                    return rc;
            }
            // The clock is off only for the blanking tail. It is switched back on before the next
            // line's SYNC.
            if (m_set.clockOffDuringBlanking)
            {
                rc = MIPICmd(MCP_CLOCK_OFF);
                if (rc < 0)
                    return rc;
            }
            if (!testMeasure)
            {
                // This is the same budget as in AddVBlanking, applied to one line's total bytes
                // per lane. Turning the clock back on after it is subtracted so the line length
                // stays at bytesPerLinePerLane.
                int dlyCnt = 8 * m_set.bytesPerLinePerLane[frameInx];
                if (m_set.clockOffDuringBlanking)
                    dlyCnt -= m_set.clkOnUIPerLane;
                rc = MIPICmd(MCP_LP_DELAY_TO_POS_UI, 0, dlyCnt, 0x3FF, 0, "");
                if (rc < 0)
                    return rc;
            }
            if (m_set.clockOffDuringBlanking)
            {
                rc = MIPICmd(MCP_CLOCK_ON);
                if (rc < 0)
                    return rc;
            }
            return 0;
        }
        /// <summary>
        /// For preparing for single frame or first frame of a frame set.
        /// </summary>
        public int Prepare()
        {
            Status("");
            GetControlData();
            // Sending or computing tries to connect first. If that fails, -1 is returned, with the
            // status already set by ConnectButton_Click.
            if (!m_connected)
                ConnectButton_Click(null, null);
            if (!m_connected)
                return -1;
            // The server is re-initialized and the derived values rebuilt for every send, so
            // changed rate or lane settings take effect.
            int rc = InitDPhyGenCtl();
            if (rc < 0)
                return rc;
            rc = DeriveSettings();
            if (rc < 0)
                return rc;
            return 0;
        }
        public int AddActiveLines(int frameInx, bool noFS, bool noFE)
        {
            int rc;
            int pct, oldPct = -1;
            int vact = m_set.vact[frameInx];
            for (int j = 0; j < vact; j++)
            {
                /// Display progress.
                pct = 100 * j / vact;
                if (pct > oldPct)
                {
                    Status(string.Format("Building frame {0} -- {1}% complete",
                        frameInx + 1, pct));
                    oldPct = pct;
                }
                // noFS and noFE let a caller drop FS from the first line or FE from the last line.
                // AddConcentricSequentialFrames uses this so that two frames on one VC read as one
                // frame.
                bool addFS = (j == 0) && (!m_set.separateFSFE) && (!noFS);
                bool addFE = (j == m_set.vact[frameInx] - 1)
                    && (!m_set.separateFSFE) && (!noFE);
                rc = AddActiveLine(addFS, addFE, frameInx, j, false);
                if (rc < 0)
                    return rc;
            }
            return 0;
        }

        public int AddInterleavedActiveLinesOneForOne()
        {
            int rc;
            int pct, oldPct = -1;
            int vact0 = m_set.vact[0];
            int vact1 = m_set.vact[1];
            int vactMax = Math.Max(vact0, vact1);
            for (int j = 0; j < vactMax; j++)
            {
                pct = 100 * j / vactMax;
                if (pct > oldPct)
                {
                    Status("Building frame -- " + pct.ToString() + "% complete");
                    oldPct = pct;
                }
                // Within each row, frame 0's line always comes before frame 1's.
                for (int frameInx = 0; frameInx < 2; frameInx++)
                {
                    bool addFS = (j == 0) && (!m_set.separateFSFE);
                    // If the frames have different heights, each frame gets its FE on its own last
                    // line, even partway through the combined sequence.
                    bool addFE = (j == m_set.vact[frameInx] - 1) && (!m_set.separateFSFE);
                    // With a shared VC, frame 1's lines sit inside frame 0's FS/FE, so they carry
                    // none of their own.
                    if ((frameInx == 1) && (m_set.VC[0] == m_set.VC[1]))
                    {
                        /// In virtual channel 1, FS and FE already appended for virtual channel 0.
                        addFS = false;
                        addFE = false;
                    }
                    // After the shorter frame runs out of lines, each row carries only the taller
                    // frame's line.
                    if (j < m_set.vact[frameInx])
                    {
                        /// Inject only when physical frame has line left
                        rc = AddActiveLine(addFS, addFE, frameInx, j, false);
                        if (rc < 0)
                            return rc;
                    }
                }
            }
            return 0;
        }

        public int AddInterleavedActiveLinesDistrib()
        {
            int rc;
            int pct, oldPct = -1;
            int vact0 = m_set.vact[0];
            int vact1 = m_set.vact[1];
            int vactSum = vact0 + vact1;
            int j0 = 0, j1 = 0;
            int frameInx, frameLine;
            bool sameVC = (m_set.VC[0] == m_set.VC[1]);
            for (int j = 0; j < vactSum; j++)
            {
                /// Display progress in 1% increments.
                pct = 100 * j / vactSum;
                if (pct > oldPct)
                {
                    Status("Building frame -- " + pct.ToString() + "% complete");
                    oldPct = pct;
                }
                /// Determine which frame should have its line elaborated.
                if (j0 == vact0)
                    frameInx = 1;
                else if (j1 == vact1)
                    frameInx = 0;
                else
                {
                    /// figure out which is further from completion.
                    double p0 = (double)j0 / vact0;
                    double p1 = (double)j1 / vact1;
                    // A tie goes to frame 0. With vact0 = 2 and vact1 = 4 the line order is
                    // 0,1,1,0,1,1, spreading the shorter frame evenly through the taller one.
                    frameInx = (p0 <= p1) ? 0 : 1;
                }
                if (frameInx == 0)
                    frameLine = j0++;
                else
                    frameLine = j1++;
                /// Indicate frame start and end whenever appropriate.
                bool addFS = (frameLine == 0) && (!m_set.separateFSFE);
                bool addFE = (frameLine == m_set.vact[frameInx] - 1) && (!m_set.separateFSFE);
                /// Special case: if we have same VC, we indicate FS and FE on the first
                /// and last lines of the combined frame.
                if (sameVC && j != 0)
                    addFS = false;
                if (sameVC && j != vactSum - 1)
                    addFE = false;
                /// Inject only when the physical frame has lines left.
                if (frameLine < m_set.vact[frameInx])
                {
                    rc = AddActiveLine(addFS, addFE, frameInx, frameLine, false);
                    if (rc < 0)
                        return rc;
                }
            }
            return 0;
        }
        public int AddConcentricFSFE(bool FS)
        {
            int rc = 0;
            int rpcCmd = FS ? MCP_FRAME_START : MCP_FRAME_END; 
            // This returns 0 without output unless FS/FE are on separate lines. Otherwise FS/FE
            // travel inside the first and last active lines.
            if (m_set.separateFSFE)
            {
                rc = MIPICmd(rpcCmd, m_set.VC[0]);
                if (rc < 0)
                    return rc;
                // A shared VC gets a single FS or FE rather than two.
                if(m_set.VC[1] != m_set.VC[0])
                {
                    rc = MIPICmd(rpcCmd, m_set.VC[1]);
                    if (rc < 0)
                        return rc;
                }
            }
            return rc;
        }
        public int AddSingleFrame(int frameInx)
        {
            int rc;
            // In separate mode, FS and FE are emitted as their own items around the lines.
            // AddActiveLines then adds none, because separateFSFE is set.
            if (m_set.separateFSFE)
            {
                rc = MIPICmd(MCP_FRAME_START, m_set.VC[frameInx]);
                if (rc < 0)
                    return rc;
            }
            rc = AddActiveLines(frameInx, false, false);
            if (rc < 0)
                return rc;
            if (m_set.separateFSFE)
            {
                rc = MIPICmd(MCP_FRAME_END, m_set.VC[frameInx]);
                if (rc < 0)
                    return rc;
            }
            // VBlank is measured in lines, so the delay is lines × bytes per line per lane. With
            // EqualLines set, that is the equalized length.
            rc = AddVBlanking(m_set.vblank[frameInx] * m_set.bytesPerLinePerLane[frameInx]);
            return rc;
        }
        public int AddConcentricSequentialFrames()
        {
            int rc = AddConcentricFSFE(true);
            if (rc < 0)
                return rc;
            bool sameVC = m_set.VC[0] == m_set.VC[1];
            // On a shared VC, frame 0 keeps its FS and loses its FE, and frame 1 loses its FS and
            // keeps its FE. The pair therefore has exactly one FS and one FE.
            rc = AddActiveLines(0, false, sameVC);
            if (rc < 0)
                return rc;
            rc = AddActiveLines(1, sameVC, false);
            if (rc < 0)
                return rc;
            rc = AddConcentricFSFE(false);
            if (rc < 0)
                return rc;
            // The blanking of both frames is merged into one period after the combined frame.
            rc = AddVBlanking(m_set.vblank[0] * m_set.bytesPerLinePerLane[0]
                + m_set.vblank[1] * m_set.bytesPerLinePerLane[1]);
            return rc;
        }
        public int AddConcentricInterleavedFrames()
        {
            int rc = AddConcentricFSFE(true);
            if (rc < 0)
                return rc;
            rc = AddInterleavedActiveLinesDistrib();
            if (rc < 0)
                return rc;
            rc = AddConcentricFSFE(false);
            if (rc < 0)
                return rc;
            rc = AddVBlanking(m_set.vblank[0] * m_set.bytesPerLinePerLane[0]
                + m_set.vblank[1] * m_set.bytesPerLinePerLane[1]);
            return rc;
        }
        /// <summary>
        /// Builds the complete macro for the specified frame(s) and sends it to
        /// the DPhyGenCtl.
        /// </summary>
        /// <returns>Zero on success.</returns>
        public int SendFrame()
        {
            int inx, rc = 0;
            string nextCmdId = "";
            string eMsg = "";
            Status("");
            /// Set image sizes and filenames within DPhyGenCtl.
            for (inx = 0; inx < m_set.frameCnt; inx++)
            {
                rc = m_client.RPCCmd<int>(RPC_SET_HSIZE, m_set.hact[inx], ref eMsg, ref nextCmdId);
                if (rc < 0)
                    return PE(rc, eMsg);
                rc = m_client.RPCCmd<int>(RPC_SET_VSIZE, m_set.vact[inx], ref eMsg, ref nextCmdId);
                if (rc < 0)
                    return PE(rc, eMsg);
                // Loads each frame's image into slot inx on the server before the macro refers to
                // it by tag.
                rc = m_client.RPCCmd<int, int, string>(RPC_LINE_TEST_START,
                        inx, m_set.videoFormat[inx], m_set.imageFn[inx],
                        ref eMsg, ref nextCmdId);
                if (rc < 0)
                    return PE(rc, eMsg);
            }
            /// Empty previous macro, stop if error.
            rc = m_client.RPCCmd(RPC_CLEAR_MACRO, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            // InitDPhyGenCtl leaves the clock off, so the macro starts by turning it on.
            rc = MIPICmd(MCP_CLOCK_ON);
            if (rc < 0)
                return rc;
            if (m_set.seqFormat == SEQ_FORMAT_SINGLE) {
                rc = AddSingleFrame(0);
                if (rc < 0)
                    return rc;
            } else if (m_set.seqFormat == SEQ_FORMAT_SEQ) {
                // Both frames are built end to end, each with its own FS/FE and VBlank.
                for(inx=0; inx<2; inx++) {
                    rc = AddSingleFrame(inx);
                    if (rc < 0)
                        return rc;
                }
            } else if (m_set.seqFormat == SEQ_FORMAT_CONC_SEQ) {
                rc = AddConcentricSequentialFrames();
                if(rc < 0)
                    return rc;
            } else if (m_set.seqFormat == SEQ_FORMAT_CONC_INT) {
                rc = AddConcentricInterleavedFrames();
                if (rc < 0)
                    return rc;
            }
            /// Start DPhyGenCtl working.
            Status("Sending macro...");
            rc = m_client.RPCCmd(RPC_TRANSMIT_MACRO, ref eMsg, ref nextCmdId);
            if (rc < 0)
                return PE(rc, eMsg);
            // Each slot opened by RPC_LINE_TEST_START before the macro is closed after
            // transmission.
            for (inx = 0; inx < m_set.frameCnt; inx++)
            {
                rc = m_client.RPCCmd<int>(RPC_LINE_TEST_COMPLETE, inx, ref eMsg, ref nextCmdId);
                if (rc < 0)
                    return PE(rc, eMsg);
            }
            Status("Macro sent.");
            return 0;
        }
    }
}
