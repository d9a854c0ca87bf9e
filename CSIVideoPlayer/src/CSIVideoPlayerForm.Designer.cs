namespace CSIVideoPlayer
{
    partial class CSIVideoPlayerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.SendButton = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.connectedLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.PortNumTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ConnectButton = new System.Windows.Forms.Button();
            this.EqualLinesCheckBox = new System.Windows.Forms.CheckBox();
            this.SeparateFSFECheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.MinHBlankButton1 = new System.Windows.Forms.Button();
            this.UseLSLECheckBox1 = new System.Windows.Forms.CheckBox();
            this.BrowseButton1 = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.ImageFileTextBox1 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.VCCombo1 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.FormatCombo1 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.VBlankTextBox1 = new System.Windows.Forms.TextBox();
            this.VActiveTextBox1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.HBlankTextBox1 = new System.Windows.Forms.TextBox();
            this.HActiveTextBox1 = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.MinHBlankButton2 = new System.Windows.Forms.Button();
            this.UseLSLECheckBox2 = new System.Windows.Forms.CheckBox();
            this.BrowseButton2 = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.ImageFileTextBox2 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.VCCombo2 = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.FormatCombo2 = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.VBlankTextBox2 = new System.Windows.Forms.TextBox();
            this.VActiveTextBox2 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.HBlankTextBox2 = new System.Windows.Forms.TextBox();
            this.HActiveTextBox2 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.SeqFormatCombo = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.HSFreqTextBox = new System.Windows.Forms.TextBox();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadCfgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCfgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.label18 = new System.Windows.Forms.Label();
            this.LaneCntCombo = new System.Windows.Forms.ComboBox();
            this.QuantizeCheckBox = new System.Windows.Forms.CheckBox();
            this.ClockOffDuringBlankingCheckBox = new System.Windows.Forms.CheckBox();
            this.LoopCheckBox = new System.Windows.Forms.CheckBox();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // SendButton
            // 
            this.SendButton.Location = new System.Drawing.Point(463, 40);
            this.SendButton.Name = "SendButton";
            this.SendButton.Size = new System.Drawing.Size(74, 48);
            this.SendButton.TabIndex = 0;
            this.SendButton.Text = "Send";
            this.SendButton.UseVisualStyleBackColor = true;
            this.SendButton.Click += new System.EventHandler(this.SendFrameButton_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.connectedLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 585);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(651, 22);
            this.statusStrip1.TabIndex = 1;
            // 
            // statusLabel
            // 
            this.statusLabel.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
            this.statusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(556, 17);
            this.statusLabel.Spring = true;
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // connectedLabel
            // 
            this.connectedLabel.AutoSize = false;
            this.connectedLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.connectedLabel.Name = "connectedLabel";
            this.connectedLabel.Size = new System.Drawing.Size(80, 17);
            this.connectedLabel.Text = "Offline";
            // 
            // PortNumTextBox
            // 
            this.PortNumTextBox.Location = new System.Drawing.Point(88, 55);
            this.PortNumTextBox.Name = "PortNumTextBox";
            this.PortNumTextBox.Size = new System.Drawing.Size(73, 20);
            this.PortNumTextBox.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(53, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Port";
            // 
            // ConnectButton
            // 
            this.ConnectButton.Location = new System.Drawing.Point(167, 48);
            this.ConnectButton.Name = "ConnectButton";
            this.ConnectButton.Size = new System.Drawing.Size(77, 33);
            this.ConnectButton.TabIndex = 4;
            this.ConnectButton.Text = "Connect";
            this.ConnectButton.UseVisualStyleBackColor = true;
            this.ConnectButton.Click += new System.EventHandler(this.ConnectButton_Click);
            // 
            // EqualLinesCheckBox
            // 
            this.EqualLinesCheckBox.AutoSize = true;
            this.EqualLinesCheckBox.Location = new System.Drawing.Point(372, 474);
            this.EqualLinesCheckBox.Name = "EqualLinesCheckBox";
            this.EqualLinesCheckBox.Size = new System.Drawing.Size(147, 17);
            this.EqualLinesCheckBox.TabIndex = 5;
            this.EqualLinesCheckBox.Text = "Make Line Lengths Equal";
            this.EqualLinesCheckBox.UseVisualStyleBackColor = true;
            // 
            // SeparateFSFECheckBox
            // 
            this.SeparateFSFECheckBox.AutoSize = true;
            this.SeparateFSFECheckBox.Location = new System.Drawing.Point(372, 493);
            this.SeparateFSFECheckBox.Name = "SeparateFSFECheckBox";
            this.SeparateFSFECheckBox.Size = new System.Drawing.Size(148, 17);
            this.SeparateFSFECheckBox.TabIndex = 6;
            this.SeparateFSFECheckBox.Text = "FS/FE On Separate Lines";
            this.SeparateFSFECheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.MinHBlankButton1);
            this.groupBox1.Controls.Add(this.UseLSLECheckBox1);
            this.groupBox1.Controls.Add(this.BrowseButton1);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.ImageFileTextBox1);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.VCCombo1);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.FormatCombo1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.VBlankTextBox1);
            this.groupBox1.Controls.Add(this.VActiveTextBox1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.HBlankTextBox1);
            this.groupBox1.Controls.Add(this.HActiveTextBox1);
            this.groupBox1.Location = new System.Drawing.Point(43, 102);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(545, 176);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Frame1";
            // 
            // MinHBlankButton1
            // 
            this.MinHBlankButton1.Location = new System.Drawing.Point(503, 40);
            this.MinHBlankButton1.Name = "MinHBlankButton1";
            this.MinHBlankButton1.Size = new System.Drawing.Size(34, 21);
            this.MinHBlankButton1.TabIndex = 22;
            this.MinHBlankButton1.Text = "Min";
            this.MinHBlankButton1.UseVisualStyleBackColor = true;
            this.MinHBlankButton1.Click += new System.EventHandler(this.MinHBlankButton1_Click);
            // 
            // UseLSLECheckBox1
            // 
            this.UseLSLECheckBox1.AutoSize = true;
            this.UseLSLECheckBox1.Location = new System.Drawing.Point(76, 88);
            this.UseLSLECheckBox1.Name = "UseLSLECheckBox1";
            this.UseLSLECheckBox1.Size = new System.Drawing.Size(79, 17);
            this.UseLSLECheckBox1.TabIndex = 16;
            this.UseLSLECheckBox1.Text = "Use LS/LE";
            this.UseLSLECheckBox1.UseVisualStyleBackColor = true;
            // 
            // BrowseButton1
            // 
            this.BrowseButton1.Location = new System.Drawing.Point(420, 122);
            this.BrowseButton1.Name = "BrowseButton1";
            this.BrowseButton1.Size = new System.Drawing.Size(77, 33);
            this.BrowseButton1.TabIndex = 8;
            this.BrowseButton1.Text = "Browse...";
            this.BrowseButton1.UseVisualStyleBackColor = true;
            this.BrowseButton1.Click += new System.EventHandler(this.BrowseButton1_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(18, 133);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "Image File";
            // 
            // ImageFileTextBox1
            // 
            this.ImageFileTextBox1.Location = new System.Drawing.Point(76, 129);
            this.ImageFileTextBox1.Name = "ImageFileTextBox1";
            this.ImageFileTextBox1.Size = new System.Drawing.Size(334, 20);
            this.ImageFileTextBox1.TabIndex = 14;
            this.ImageFileTextBox1.Text = "ramp_3";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(49, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(21, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "VC";
            // 
            // VCCombo1
            // 
            this.VCCombo1.FormattingEnabled = true;
            this.VCCombo1.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
            this.VCCombo1.Location = new System.Drawing.Point(76, 20);
            this.VCCombo1.Name = "VCCombo1";
            this.VCCombo1.Size = new System.Drawing.Size(87, 21);
            this.VCCombo1.TabIndex = 12;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(32, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Format";
            // 
            // FormatCombo1
            // 
            this.FormatCombo1.FormattingEnabled = true;
            this.FormatCombo1.Location = new System.Drawing.Point(76, 50);
            this.FormatCombo1.Name = "FormatCombo1";
            this.FormatCombo1.Size = new System.Drawing.Size(203, 21);
            this.FormatCombo1.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(331, 92);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "VBlank (lines)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(328, 68);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "VActive (lines)";
            // 
            // VBlankTextBox1
            // 
            this.VBlankTextBox1.Location = new System.Drawing.Point(407, 88);
            this.VBlankTextBox1.Name = "VBlankTextBox1";
            this.VBlankTextBox1.Size = new System.Drawing.Size(87, 20);
            this.VBlankTextBox1.TabIndex = 7;
            // 
            // VActiveTextBox1
            // 
            this.VActiveTextBox1.Location = new System.Drawing.Point(407, 65);
            this.VActiveTextBox1.Name = "VActiveTextBox1";
            this.VActiveTextBox1.Size = new System.Drawing.Size(87, 20);
            this.VActiveTextBox1.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(338, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "HBlank (pix)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(335, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "HActive (pix)";
            // 
            // HBlankTextBox1
            // 
            this.HBlankTextBox1.Location = new System.Drawing.Point(407, 42);
            this.HBlankTextBox1.Name = "HBlankTextBox1";
            this.HBlankTextBox1.Size = new System.Drawing.Size(87, 20);
            this.HBlankTextBox1.TabIndex = 1;
            // 
            // HActiveTextBox1
            // 
            this.HActiveTextBox1.Location = new System.Drawing.Point(407, 19);
            this.HActiveTextBox1.Name = "HActiveTextBox1";
            this.HActiveTextBox1.Size = new System.Drawing.Size(87, 20);
            this.HActiveTextBox1.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.MinHBlankButton2);
            this.groupBox2.Controls.Add(this.UseLSLECheckBox2);
            this.groupBox2.Controls.Add(this.BrowseButton2);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.ImageFileTextBox2);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.VCCombo2);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.FormatCombo2);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.VBlankTextBox2);
            this.groupBox2.Controls.Add(this.VActiveTextBox2);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.HBlankTextBox2);
            this.groupBox2.Controls.Add(this.HActiveTextBox2);
            this.groupBox2.Location = new System.Drawing.Point(43, 284);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(545, 176);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Frame2";
            // 
            // MinHBlankButton2
            // 
            this.MinHBlankButton2.Location = new System.Drawing.Point(503, 42);
            this.MinHBlankButton2.Name = "MinHBlankButton2";
            this.MinHBlankButton2.Size = new System.Drawing.Size(34, 21);
            this.MinHBlankButton2.TabIndex = 23;
            this.MinHBlankButton2.Text = "Min";
            this.MinHBlankButton2.UseVisualStyleBackColor = true;
            this.MinHBlankButton2.Click += new System.EventHandler(this.MinHBlankButton2_Click);
            // 
            // UseLSLECheckBox2
            // 
            this.UseLSLECheckBox2.AutoSize = true;
            this.UseLSLECheckBox2.Location = new System.Drawing.Point(76, 88);
            this.UseLSLECheckBox2.Name = "UseLSLECheckBox2";
            this.UseLSLECheckBox2.Size = new System.Drawing.Size(79, 17);
            this.UseLSLECheckBox2.TabIndex = 16;
            this.UseLSLECheckBox2.Text = "Use LS/LE";
            this.UseLSLECheckBox2.UseVisualStyleBackColor = true;
            // 
            // BrowseButton2
            // 
            this.BrowseButton2.Location = new System.Drawing.Point(420, 122);
            this.BrowseButton2.Name = "BrowseButton2";
            this.BrowseButton2.Size = new System.Drawing.Size(77, 33);
            this.BrowseButton2.TabIndex = 8;
            this.BrowseButton2.Text = "Browse...";
            this.BrowseButton2.UseVisualStyleBackColor = true;
            this.BrowseButton2.Click += new System.EventHandler(this.BrowseButton2_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(18, 133);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 13);
            this.label9.TabIndex = 15;
            this.label9.Text = "Image File";
            // 
            // ImageFileTextBox2
            // 
            this.ImageFileTextBox2.Location = new System.Drawing.Point(76, 129);
            this.ImageFileTextBox2.Name = "ImageFileTextBox2";
            this.ImageFileTextBox2.Size = new System.Drawing.Size(334, 20);
            this.ImageFileTextBox2.TabIndex = 14;
            this.ImageFileTextBox2.Text = "ramp_3";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(49, 23);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(21, 13);
            this.label10.TabIndex = 13;
            this.label10.Text = "VC";
            // 
            // VCCombo2
            // 
            this.VCCombo2.FormattingEnabled = true;
            this.VCCombo2.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
            this.VCCombo2.Location = new System.Drawing.Point(76, 20);
            this.VCCombo2.Name = "VCCombo2";
            this.VCCombo2.Size = new System.Drawing.Size(87, 21);
            this.VCCombo2.TabIndex = 12;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(32, 53);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(39, 13);
            this.label11.TabIndex = 11;
            this.label11.Text = "Format";
            // 
            // FormatCombo2
            // 
            this.FormatCombo2.FormattingEnabled = true;
            this.FormatCombo2.Location = new System.Drawing.Point(76, 50);
            this.FormatCombo2.Name = "FormatCombo2";
            this.FormatCombo2.Size = new System.Drawing.Size(203, 21);
            this.FormatCombo2.TabIndex = 10;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(331, 92);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(71, 13);
            this.label12.TabIndex = 9;
            this.label12.Text = "VBlank (lines)";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(328, 68);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(74, 13);
            this.label13.TabIndex = 8;
            this.label13.Text = "VActive (lines)";
            // 
            // VBlankTextBox2
            // 
            this.VBlankTextBox2.Location = new System.Drawing.Point(407, 88);
            this.VBlankTextBox2.Name = "VBlankTextBox2";
            this.VBlankTextBox2.Size = new System.Drawing.Size(87, 20);
            this.VBlankTextBox2.TabIndex = 7;
            // 
            // VActiveTextBox2
            // 
            this.VActiveTextBox2.Location = new System.Drawing.Point(407, 65);
            this.VActiveTextBox2.Name = "VActiveTextBox2";
            this.VActiveTextBox2.Size = new System.Drawing.Size(87, 20);
            this.VActiveTextBox2.TabIndex = 6;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(338, 44);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(64, 13);
            this.label14.TabIndex = 5;
            this.label14.Text = "HBlank (pix)";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(335, 20);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(67, 13);
            this.label15.TabIndex = 4;
            this.label15.Text = "HActive (pix)";
            // 
            // HBlankTextBox2
            // 
            this.HBlankTextBox2.Location = new System.Drawing.Point(407, 42);
            this.HBlankTextBox2.Name = "HBlankTextBox2";
            this.HBlankTextBox2.Size = new System.Drawing.Size(87, 20);
            this.HBlankTextBox2.TabIndex = 1;
            // 
            // HActiveTextBox2
            // 
            this.HActiveTextBox2.Location = new System.Drawing.Point(407, 19);
            this.HActiveTextBox2.Name = "HActiveTextBox2";
            this.HActiveTextBox2.Size = new System.Drawing.Size(87, 20);
            this.HActiveTextBox2.TabIndex = 0;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(52, 477);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(61, 13);
            this.label16.TabIndex = 13;
            this.label16.Text = "Seq Format";
            // 
            // SeqFormatCombo
            // 
            this.SeqFormatCombo.FormattingEnabled = true;
            this.SeqFormatCombo.Location = new System.Drawing.Point(119, 474);
            this.SeqFormatCombo.Name = "SeqFormatCombo";
            this.SeqFormatCombo.Size = new System.Drawing.Size(203, 21);
            this.SeqFormatCombo.TabIndex = 12;
            this.SeqFormatCombo.SelectedIndexChanged += new System.EventHandler(this.SeqFormatCombo_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(19, 504);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(98, 13);
            this.label17.TabIndex = 15;
            this.label17.Text = "HS Bit Rate (Mbps)";
            // 
            // HSFreqTextBox
            // 
            this.HSFreqTextBox.Location = new System.Drawing.Point(119, 501);
            this.HSFreqTextBox.Name = "HSFreqTextBox";
            this.HSFreqTextBox.Size = new System.Drawing.Size(87, 20);
            this.HSFreqTextBox.TabIndex = 14;
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(651, 24);
            this.MainMenu.TabIndex = 16;
            this.MainMenu.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadCfgToolStripMenuItem,
            this.saveCfgToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // loadCfgToolStripMenuItem
            // 
            this.loadCfgToolStripMenuItem.Name = "loadCfgToolStripMenuItem";
            this.loadCfgToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.loadCfgToolStripMenuItem.Text = "Load Cfg...";
            this.loadCfgToolStripMenuItem.Click += new System.EventHandler(this.loadCfgToolStripMenuItem_Click);
            // 
            // saveCfgToolStripMenuItem
            // 
            this.saveCfgToolStripMenuItem.Name = "saveCfgToolStripMenuItem";
            this.saveCfgToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.saveCfgToolStripMenuItem.Text = "Save Cfg...";
            this.saveCfgToolStripMenuItem.Click += new System.EventHandler(this.saveCfgToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem1});
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.aboutToolStripMenuItem.Text = "About";
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            this.aboutToolStripMenuItem1.Size = new System.Drawing.Size(115, 22);
            this.aboutToolStripMenuItem1.Text = "About...";
            this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem1_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(63, 530);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(50, 13);
            this.label18.TabIndex = 18;
            this.label18.Text = "Lane Cnt";
            // 
            // LaneCntCombo
            // 
            this.LaneCntCombo.FormattingEnabled = true;
            this.LaneCntCombo.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.LaneCntCombo.Location = new System.Drawing.Point(119, 527);
            this.LaneCntCombo.Name = "LaneCntCombo";
            this.LaneCntCombo.Size = new System.Drawing.Size(79, 21);
            this.LaneCntCombo.TabIndex = 17;
            // 
            // QuantizeCheckBox
            // 
            this.QuantizeCheckBox.AutoSize = true;
            this.QuantizeCheckBox.Location = new System.Drawing.Point(371, 512);
            this.QuantizeCheckBox.Name = "QuantizeCheckBox";
            this.QuantizeCheckBox.Size = new System.Drawing.Size(215, 17);
            this.QuantizeCheckBox.TabIndex = 19;
            this.QuantizeCheckBox.Text = "Quantize Line Length To Byte Boundary";
            this.QuantizeCheckBox.UseVisualStyleBackColor = true;
            // 
            // ClockOffDuringBlankingCheckBox
            // 
            this.ClockOffDuringBlankingCheckBox.AutoSize = true;
            this.ClockOffDuringBlankingCheckBox.Location = new System.Drawing.Point(371, 531);
            this.ClockOffDuringBlankingCheckBox.Name = "ClockOffDuringBlankingCheckBox";
            this.ClockOffDuringBlankingCheckBox.Size = new System.Drawing.Size(173, 17);
            this.ClockOffDuringBlankingCheckBox.TabIndex = 20;
            this.ClockOffDuringBlankingCheckBox.Text = "Turn Clock Off During Blanking";
            this.ClockOffDuringBlankingCheckBox.UseVisualStyleBackColor = true;
            // 
            // LoopCheckBox
            // 
            this.LoopCheckBox.AutoSize = true;
            this.LoopCheckBox.Location = new System.Drawing.Point(371, 550);
            this.LoopCheckBox.Name = "LoopCheckBox";
            this.LoopCheckBox.Size = new System.Drawing.Size(123, 17);
            this.LoopCheckBox.TabIndex = 21;
            this.LoopCheckBox.Text = "Loop Video Frame(s)";
            this.LoopCheckBox.UseVisualStyleBackColor = true;
            // 
            // CSIVideoPlayerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(651, 607);
            this.Controls.Add(this.LoopCheckBox);
            this.Controls.Add(this.ClockOffDuringBlankingCheckBox);
            this.Controls.Add(this.QuantizeCheckBox);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.LaneCntCombo);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.HSFreqTextBox);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.SeqFormatCombo);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.SeparateFSFECheckBox);
            this.Controls.Add(this.EqualLinesCheckBox);
            this.Controls.Add(this.ConnectButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PortNumTextBox);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.MainMenu);
            this.Controls.Add(this.SendButton);
            this.MainMenuStrip = this.MainMenu;
            this.Name = "CSIVideoPlayerForm";
            this.Text = "CSI Video Player";
            this.Load += new System.EventHandler(this.CSIVideoPlayerForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CSIVideoPlayerForm_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button SendButton;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.TextBox PortNumTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button ConnectButton;
        private System.Windows.Forms.ToolStripStatusLabel connectedLabel;
        private System.Windows.Forms.CheckBox EqualLinesCheckBox;
        private System.Windows.Forms.CheckBox SeparateFSFECheckBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox VBlankTextBox1;
        private System.Windows.Forms.TextBox VActiveTextBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox HBlankTextBox1;
        private System.Windows.Forms.TextBox HActiveTextBox1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox VCCombo1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox FormatCombo1;
        private System.Windows.Forms.CheckBox UseLSLECheckBox1;
        private System.Windows.Forms.Button BrowseButton1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox ImageFileTextBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox UseLSLECheckBox2;
        private System.Windows.Forms.Button BrowseButton2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox ImageFileTextBox2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox VCCombo2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox FormatCombo2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox VBlankTextBox2;
        private System.Windows.Forms.TextBox VActiveTextBox2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox HBlankTextBox2;
        private System.Windows.Forms.TextBox HActiveTextBox2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox SeqFormatCombo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox HSFreqTextBox;
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadCfgToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveCfgToolStripMenuItem;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox LaneCntCombo;
        private System.Windows.Forms.CheckBox QuantizeCheckBox;
        private System.Windows.Forms.CheckBox ClockOffDuringBlankingCheckBox;
        private System.Windows.Forms.CheckBox LoopCheckBox;
        private System.Windows.Forms.Button MinHBlankButton1;
        private System.Windows.Forms.Button MinHBlankButton2;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
    }
}
