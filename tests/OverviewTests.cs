/*
 * Drives the overview window through the Ui helper and checks how it maps the per-channel records
 * in Global.moduldaten onto the shared Global control arrays and back. Each test starts a fresh Ui
 * and opens the overview either through the Program menu or directly. Boxes are edited by focusing
 * them, setting text and moving focus on, so a value is checked and stored when its box is left.
 * The tests then assert on control text, the records, the collected message texts or the
 * headend.txt memory file. Menu states and the serial port show that the window's lifetime is tied
 * to an open session.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace TSM1000HD_C.Tests
{
    public class OverviewTests
    {
        [Fact]
        public void StartShowsTheOverviewInTheMainWindowFromModuldaten()
        {
            using (Ui ui = new Ui())
            {
                for (int i = 0; i < 10; i++)
                {
                    // Ten records with distinct values; channel 7 gets input 11007, output 11807,
                    // output LO 10600, polarisation 3 and attenuation 7, which the assertions
                    // below expect to see on screen.
                    Global.moduldaten[i] = new Global.var_moduldaten { transponderfrequency_in = (ushort)(11000 + i), transponderfrequency_out = (ushort)(11800 + i), LO_Frequency = 9750, LO_OUT = 10600, polarisation = (byte)(i % 4), onoff = 1, attenuation = (byte)i };
                }
                Form_Overview frm = new Form_Overview();
                frm.MdiParent = ui.Main;
                // Reading Handle forces the window and its controls to be created before it is
                // shown.
                IntPtr handle = frm.Handle;
                frm.Show();
                Ui.Settle();

                // The IF box shows output minus output LO, 11807 - 10600 = 1207; polarisation
                // index 3 reads SAT4 and attenuation 7 reads -7dB.
                Assert.Equal(new[] { "11007", "1207", "SAT4", "-7dB" }, new[] { Global.textbox_TP[7].Text, Global.textbox_if[7].Text, Global.combo_polarisation[7].Text, Global.combo_att[7].Text });
                Assert.Same(ui.Main, frm.MdiParent);
                // Save Settings is enabled while an overview is open, and closing the window
                // disables it again.
                Assert.True(ui.Item("Settings", "SaveSettings_toolStripMenuItem").Enabled);
                frm.Close();
                Assert.False(ui.Item("Settings", "SaveSettings_toolStripMenuItem").Enabled);
            }
        }

        [Fact]
        public void ProgramReadsTheUnitIntoTheOverview()
        {
            using (Ui ui = new Ui())
            {
                Form_Overview frm = ui.OpenOverview();

                // Device labels and the filter attenuation come from the unit that the Program
                // menu read.
                Assert.Equal(new[] { "IF-HEADEND 10", "123456", "1.2", "3.04", "-5dB" }, new[] { frm.Controls["label_devicetype"].Text, frm.Controls["label_serial"].Text, frm.Controls["label_hw_version"].Text, frm.Controls["label_sw_version"].Text, Ui.Find<ComboBox>(frm, "combo_filatt").Text });
                // Channel 3 as read from the unit: the STB value 11750 minus 10600 gives the IF
                // 1150.
                Assert.Equal(new[] { "SAT4", "11641", "AUTO", "1150", "11750", "-3dB" }, new[] { Global.combo_polarisation[3].Text, Global.textbox_TP[3].Text, Global.combo_lo[3].Text, Global.textbox_if[3].Text, Global.textbox_stb[3].Text, Global.combo_att[3].Text });
                // Channel 9 arrives switched off, and an off channel's IF box is disabled.
                Assert.True(Global.radio_off[9].Checked);
                Assert.False(Global.textbox_if[9].Enabled);
                // Program stays disabled while a session is open, so a second read cannot start.
                Assert.False(ui.Item("Menu", "ProgramToolStripMenuItem").Enabled);
            }
        }

        [Fact]
        public void ProgramWithNoUnitPluggedInOpensNoOverview()
        {
            using (Ui ui = new Ui())
            {
                // With the port gone from the registry, OpenOverview finds no window and a message
                // is collected.
                ui.Unplug();

                Assert.Null(ui.OpenOverview());
                Assert.StartsWith("No Device found!", ui.Messages[0]);
                Assert.True(ui.Item("Menu", "ProgramToolStripMenuItem").Enabled);
            }
        }

        [Fact]
        public void EditingStoresTheChannelSettings()
        {
            using (Ui ui = new Ui())
            {
                Form_Overview frm = ui.OpenOverview();

                // Moving focus to the next box commits 11900 to channel 2.
                ui.Enter(Global.textbox_TP[2], "11900", Global.textbox_TP[3]);
                Global.combo_polarisation[2].SelectedIndex = 0;
                Global.combo_att[2].SelectedIndex = 9;
                // Switching the channel off stores onoff 0 and disables its IF box.
                Global.radio_off[2].PerformClick();
                // The filter attenuation is held in record 10, after the ten channel records.
                Ui.Find<ComboBox>(frm, "combo_filatt").SelectedIndex = 12;
                ui.Enter(Global.textbox_if[4], "1700", Global.textbox_TP[4]);
                Global.textbox_TP[6].SelectAll();
                // Press returns true when the box refuses the key: a digit and backspace pass,
                // while a letter and a period are refused.
                Assert.Equal(new[] { false, true, false, true }, new[] { Ui.Press(Global.textbox_TP[6], Keys.D1, '1'), Ui.Press(Global.textbox_TP[6], Keys.A, 'a'), Ui.Press(Global.textbox_if[6], Keys.Back, '\b'), Ui.Press(Global.combo_lo[6], Keys.OemPeriod, '.') });

                Global.var_moduldaten ch2 = Global.moduldaten[2];
                Assert.Equal(new[] { 11900, 10600, 0, 9, 0 }, new int[] { ch2.transponderfrequency_in, ch2.LO_Frequency, ch2.polarisation, ch2.attenuation, ch2.onoff });
                Assert.False(Global.textbox_if[2].Enabled);
                Assert.Equal(12, Global.moduldaten[10].attenuation);
                // Typing IF 1700 stores the output as 1700 + 10600 = 12300 and mirrors it in the
                // STB box.
                Assert.Equal(12300, Global.moduldaten[4].transponderfrequency_out);
                Assert.Equal("12300", Global.textbox_stb[4].Text);
                Assert.Empty(ui.Messages);
            }
        }

        [Fact]
        public void ManualLoIsTypedAfterOther()
        {
            using (Ui ui = new Ui())
            {
                ui.OpenOverview();

                Global.combo_lo[1].Focus();
                // Picking entry 3 makes the LO typed by hand; the record then shows lo_mode 1 with
                // the typed frequency.
                Global.combo_lo[1].SelectedIndex = 3;
                ui.Enter(Global.combo_lo[1], "10000", Global.textbox_TP[1]);
                ui.Enter(Global.textbox_TP[1], "11500", Global.textbox_TP[2]);

                Assert.Equal(new[] { 1, 10000, 11500 }, new int[] { Global.moduldaten[1].lo_mode, Global.moduldaten[1].LO_Frequency, Global.moduldaten[1].transponderfrequency_in });
                Assert.Empty(ui.Messages);

                ui.Enter(Global.textbox_TP[1], "", Global.textbox_TP[2]);
                // With a manual LO of 10000 the TP range becomes 10000 + 950 to 10000 + 2150, the
                // IF range offset by the LO.
                Assert.Equal(new[] { "TP-Frequency must be in the range 10950 to 12150MHz" }, ui.Messages);
            }
        }

        [Fact]
        public void OutOfRangeValuesAreRefusedAndLeaveModuldaten()
        {
            using (Ui ui = new Ui())
            {
                ui.OpenOverview();

                ui.Enter(Global.textbox_TP[0], "10600", Global.textbox_TP[1]);
                // 10600 is below the default TP range, so it is refused and the record keeps
                // 11494.
                Assert.Equal(new[] { "TP-Frequency must be in the range 10700MHz to 12750MHz" }, ui.Messages);
                Assert.Equal(11494, Global.moduldaten[0].transponderfrequency_in);
                // Leaving an empty TP box and then retyping AUTO only repeats the range message
                // and does not close the overview.
                ui.Enter(Global.textbox_TP[0], "", Global.combo_lo[0]);
                ui.Enter(Global.combo_lo[0], "AUTO", Global.textbox_TP[1]);
                Assert.NotNull(ui.Overview);
                Assert.All(ui.Messages, m => Assert.Equal("TP-Frequency must be in the range 10700MHz to 12750MHz", m));

                ui.Messages.Clear();
                ui.Enter(Global.textbox_TP[0], "11494", Global.textbox_TP[1]);
                Global.combo_lo[5].Focus();
                Global.combo_lo[5].SelectedIndex = 3;
                // 11500 lies above the LO range of 9500 to 11000, so lo_mode and LO_Frequency keep
                // their earlier values.
                ui.Enter(Global.combo_lo[5], "11500", Global.textbox_TP[6]);
                Assert.Equal(new[] { "LO-Frequency must be in the range 9500 to 11000MHz" }, ui.Messages);
                Assert.Equal(new int[] { 0, 10600 }, new int[] { Global.moduldaten[5].lo_mode, Global.moduldaten[5].LO_Frequency });
            }
        }

        [Fact]
        public void IfNearAnotherChannelWarnsAndIsStored()
        {
            using (Ui ui = new Ui())
            {
                ui.OpenOverview();

                // An IF of 1010 lies near channel 1's 1000, so a warning is shown but the value is
                // still stored.
                ui.Enter(Global.textbox_if[5], "1010", Global.textbox_TP[5]);

                Assert.Equal(new[] { "Collision with CHANNEL1 at 1000MHz!!!" }, ui.Messages);
                // 10760 is 1010 plus 9750, the output LO in use for this channel.
                Assert.Equal(10760, Global.moduldaten[5].transponderfrequency_out);

                ui.Enter(Global.textbox_if[5], "", Global.combo_lo_out[5]);
                // Closing with an invalid IF pending still ends the session and closes the port.
                ui.Overview.Close();
                Assert.Equal("IF-Frequency must be in the range 950MHz to 2150MHz", ui.Messages[1]);
                Assert.Null(ui.Overview);
                Assert.False(Global.SerialPort1.IsOpen);
            }
        }

        [Fact]
        public void SaveWritesTheRecordsIntoTheUnit()
        {
            using (Ui ui = new Ui())
            {
                Form_Overview frm = ui.OpenOverview();
                ui.Enter(Global.textbox_TP[0], "11200", Global.textbox_TP[1]);
                Global.combo_att[9].SelectedIndex = 12;

                // Saving writes one line per record into headend.txt, which Memory reads back by
                // key.
                Ui.Find<Button>(frm, "button_save").PerformClick();

                Assert.Equal("11200 10750 9750 9750 0 0 1 0 0", ui.Memory("record0"));
                // The attenuation of 12 chosen for channel 9 appears in its saved record.
                Assert.Equal("12129 12050 10600 10600 1 0 0 12 0", ui.Memory("record9"));
                Assert.Equal("11200", Global.textbox_TP[0].Text);
            }
        }

        [Fact]
        public void SaveSettingsWritesTheReport()
        {
            using (Ui ui = new Ui())
            {
                ui.OpenOverview();
                string report = Path.Combine(Path.GetTempPath(), "headend_report.rtf");
                File.Delete(report);
                // The Ui timer types this path into the Save As dialog when it appears.
                ui.SaveAs = report;

                ui.Item("Settings", "SaveSettings_toolStripMenuItem").PerformClick();

                string text = File.ReadAllText(report);
                Assert.StartsWith("{\\rtf1", text);
                Assert.Contains("Devicetype: \\tab \\tab IF-HEADEND 10}", text);
                Assert.Contains("TP:\\tab 11641MHz", text);
                // The report gives the filter attenuation without the minus sign that the combo
                // shows.
                Assert.Contains("SAB-ATT: 5dB", text);
            }
        }

        [Fact]
        public void ClosingTheOverviewEndsTheSession()
        {
            using (Ui ui = new Ui())
            {
                ui.OpenOverview();
                Global.combo_lo_out[5].Focus();
                Global.combo_lo_out[5].SelectedIndex = 1;
                // Output LO 10000 is typed by hand and the IF is then left empty before closing,
                // to show that closing ends the session despite invalid input.
                ui.Enter(Global.combo_lo_out[5], "10000", Global.textbox_TP[5]);
                ui.Enter(Global.textbox_if[5], "", Global.combo_lo_out[5]);
                ui.Overview.Close();

                Assert.Null(ui.Overview);
                Assert.False(Global.SerialPort1.IsOpen);
                Assert.True(ui.Item("Menu", "ProgramToolStripMenuItem").Enabled);
                Assert.False(ui.Item("Settings", "SaveSettings_toolStripMenuItem").Enabled);
            }
        }
    }
}
