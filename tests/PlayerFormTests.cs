/*
 * Drives CSIVideoPlayerForm directly, with no server. xUnit builds a new instance for each test,
 * so each test starts with a fresh form that the constructor shows, which runs its Load handler,
 * and that Dispose closes. The tests call handlers such as TextBox_Leave themselves and then
 * inspect m_set, the controls and the status bar. Find and StatusText are static so the server
 * tests can reuse them.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using CSIVideoPlayer;
using Xunit;

namespace DPhyGenCtlTests
{
    /// <summary>
    /// The main window's jobs that need no server. The window is shown, so its Load handler
    /// fills it as at the program's start.
    /// </summary>
    public class PlayerFormTests : IDisposable
    {
        private CSIVideoPlayerForm m_form = new CSIVideoPlayerForm();

        public PlayerFormTests()
        {
            m_form.Show();
        }

        public void Dispose()
        {
            m_form.Close();
        }

        /// <summary>
        /// Searches nested controls as well and takes the first match; an unknown name makes the
        /// [0] index throw, and a control of another type makes the cast throw.
        /// </summary>
        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static string StatusText(Form form)
        {
            // The status message is a ToolStrip item, not a Control, so it is read through the
            // strip's Items by key.
            return Find<StatusStrip>(form, "statusStrip1").Items["statusLabel"].Text;
        }

        [Fact]
        public void StartFillsListsAndDisablesFrame2ForSingleFrame()
        {
            ComboBox format = Find<ComboBox>(m_form, "FormatCombo1");
            // The list has one entry per CSI.Formats element, and RGB888 is selected at start.
            Assert.Equal(CSI.Formats.Length, format.Items.Count);
            Assert.Equal("RGB888", format.Text);
            ComboBox seq = Find<ComboBox>(m_form, "SeqFormatCombo");
            Assert.Equal(4, seq.Items.Count);
            Assert.Equal("Single Frame", seq.Text);
            // With Single Frame selected, Frame2's box and Min button are disabled while Frame1's
            // stay enabled.
            Assert.False(Find<TextBox>(m_form, "HActiveTextBox2").Enabled);
            Assert.False(Find<Button>(m_form, "MinHBlankButton2").Enabled);
            Assert.True(Find<TextBox>(m_form, "HActiveTextBox1").Enabled);
            // The box shows hsFreq in millions: the 8.0e8 checked later appears here as 800.0.
            Assert.Equal("800.0", Find<TextBox>(m_form, "HSFreqTextBox").Text);
        }

        [Fact]
        public void EditedBoxesAreReadOrRefusedAndSeqFormatSwitchesFrame2()
        {
            TextBox hact = Find<TextBox>(m_form, "HActiveTextBox1");
            hact.Text = "64x";
            // Leaving focus is not simulated, so the handler is called itself; on a parse failure
            // it reports to the status bar and rewrites the box from m_set, leaving hact[0] at
            // 640.
            m_form.TextBox_Leave(hact, EventArgs.Empty);
            Assert.Equal("Can't parse HActive1 as integer.", StatusText(m_form));
            Assert.Equal("640", hact.Text);
            Assert.Equal(640, m_form.m_set.hact[0]);
            hact.Text = "320";
            // A valid entry is stored: HActiveTextBox1 maps to hact[0].
            m_form.TextBox_Leave(hact, EventArgs.Empty);
            Assert.Equal(320, m_form.m_set.hact[0]);

            // A bad rate keeps the rate that was set.
            TextBox freq = Find<TextBox>(m_form, "HSFreqTextBox");
            freq.Text = "fast";
            m_form.TextBox_Leave(freq, EventArgs.Empty);
            Assert.Equal("Can't parse HSFreq as floating point value.", StatusText(m_form));
            Assert.Equal(8.0e8f, m_form.m_set.hsFreq);
            // After a refused edit the box is rewritten from hsFreq and reads 800, not the 800.0
            // shown at load.
            Assert.Equal("800", freq.Text);

            ComboBox seq = Find<ComboBox>(m_form, "SeqFormatCombo");
            TextBox hact2 = Find<TextBox>(m_form, "HActiveTextBox2");
            Button min2 = Find<Button>(m_form, "MinHBlankButton2");
            // Indices 1 to 3 are the multi-frame formats; each one enables Frame2 and is stored as
            // seqFormat.
            for (int i = 1; i < 4; i++)
            {
                seq.SelectedIndex = i;
                Assert.True(hact2.Enabled);
                Assert.True(min2.Enabled);
                Assert.Equal(i, m_form.m_set.seqFormat);
            }
            seq.SelectedIndex = 0;
            Assert.False(hact2.Enabled);
            Assert.False(min2.Enabled);
        }

        [Fact]
        public void SavedSettingsLoadBackAndForeignTypesAreRefused()
        {
            // GetTempFileName creates the file, and the finally block deletes it whatever the
            // asserts do.
            string fn = Path.GetTempFileName();
            try
            {
                m_form.m_set.hact[1] = 123;
                m_form.m_set.imageFn[0] = "frame.bmp";
                m_form.m_set.laneCnt = 2;
                Assert.True(m_form.SaveCfg(fn));
                // Replacing m_set before loading proves that the values come back from the file
                // rather than staying in memory.
                m_form.m_set = new Settings();
                Assert.True(m_form.LoadCfg(fn));
                Assert.Equal(123, m_form.m_set.hact[1]);
                Assert.Equal("frame.bmp", m_form.m_set.imageFn[0]);
                Assert.Equal(2, m_form.m_set.laneCnt);

                // The file is rewritten with the right version header but an ArrayList body;
                // LoadCfg must return false and leave m_set as it was.
                using (Stream s = new FileStream(fn, FileMode.Create))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(s, CSIVideoPlayerForm.CONFIG_FILE_VERSION);
                    bf.Serialize(s, new System.Collections.ArrayList { 1 });
                }
                Assert.False(m_form.LoadCfg(fn));
                Assert.Equal(123, m_form.m_set.hact[1]);
            }
            finally
            {
                File.Delete(fn);
            }
        }

        [Fact]
        public void AboutShowsTheProgramAndOkClosesIt()
        {
            MenuStrip menu = Find<MenuStrip>(m_form, "MainMenu");
            // About sits in a submenu, so it is reached through the top item's DropDownItems.
            ToolStripMenuItem about = (ToolStripMenuItem)((ToolStripMenuItem)menu.Items["aboutToolStripMenuItem"])
                .DropDownItems["aboutToolStripMenuItem1"];
            string shown = null;
            // The timer is armed before the click so that it can find the About box while the
            // click is still running. It gathers each control's text and presses the AcceptButton,
            // so the click returns.
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is AboutBox)
                    {
                        // Stopping first keeps a later tick from pressing the button again.
                        timer.Stop();
                        foreach (Control c in f.Controls)
                            shown += c.Text + "|";
                        ((Button)f.AcceptButton).PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
            about.PerformClick();
            timer.Dispose();
            Assert.Contains("CSI Video Player", shown);
            Assert.Contains("Version 1.0.0.0", shown);
        }
    }
}
