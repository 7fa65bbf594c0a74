/*
 * Builds the ten-channel overview window in code, then gives other code index-based access to each
 * channel's controls. Each channel is a purple outer group box holding an INPUT box and an OUTPUT
 * box, filled with labels, combo boxes, text boxes and ON/OFF radio buttons. Small factory helpers
 * create every control with a fixed font, size and Tag, and the Tag holds the channel index "0" to
 * "9". Every group box from NewGroupBox starts with layout suspended, so InitializeComponent
 * resumes each one through ResumeChannel after all children are added. The constructor then copies
 * the per-channel controls into ten-slot arrays and fills the filter attenuation list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;
using MRG.Controls.UI;

namespace TSM1000HD_C
{
    public partial class Form_Overview : Form
    {
        /// <summary>
        /// The field initializers create these ten-slot arrays before the constructor body runs,
        /// but every slot stays null until the constructor assigns the controls after
        /// InitializeComponent. Reading a slot earlier, for example from a handler wired inside
        /// InitializeComponent, yields null.
        /// </summary>
        ComboBox[] combo_polarisation   = new ComboBox[10];
        ComboBox[] combo_lo             = new ComboBox[10];
        ComboBox[] combo_att            = new ComboBox[10];
        ComboBox[] combo_loout          = new ComboBox[10];
        ComboBox[] combo_SatCR          = new ComboBox[10];

        /// <summary>
        /// Among the per-channel labels, only the LO output MHz labels are gathered into an array;
        /// the other labels can be reached only through their own fields.
        /// </summary>
        Label[] label_loout_mhz         = new Label[10];

        RadioButton[] radio_on          = new RadioButton[10];
        RadioButton[] radio_off         = new RadioButton[10];

        TextBox[] textbox_stb           = new TextBox[10];
        TextBox[] textbox_tp            = new TextBox[10];
        TextBox[] textbox_if            = new TextBox[10];

        public Form_Overview()
        {
            // This call must come first, because it creates every control field that the
            // assignments below read; if it ran later, every array slot would hold null.
            InitializeComponent();

            // Each array below is indexed by UI channel 0 to 9, the same number stored in the
            // control's Tag.
            combo_polarisation[0] = combo_polarisation_0;
            combo_polarisation[1] = combo_polarisation_1;
            combo_polarisation[2] = combo_polarisation_2;
            combo_polarisation[3] = combo_polarisation_3;
            combo_polarisation[4] = combo_polarisation_4;
            combo_polarisation[5] = combo_polarisation_5;
            combo_polarisation[6] = combo_polarisation_6;
            combo_polarisation[7] = combo_polarisation_7;
            combo_polarisation[8] = combo_polarisation_8;
            combo_polarisation[9] = combo_polarisation_9;

            combo_lo[0] = combo_lo_0;
            combo_lo[1] = combo_lo_1;
            combo_lo[2] = combo_lo_2;
            combo_lo[3] = combo_lo_3;
            combo_lo[4] = combo_lo_4;
            combo_lo[5] = combo_lo_5;
            combo_lo[6] = combo_lo_6;
            combo_lo[7] = combo_lo_7;
            combo_lo[8] = combo_lo_8;
            combo_lo[9] = combo_lo_9;

            combo_att[0] = combo_att_0;
            combo_att[1] = combo_att_1;
            combo_att[2] = combo_att_2;
            combo_att[3] = combo_att_3;
            combo_att[4] = combo_att_4;
            combo_att[5] = combo_att_5;
            combo_att[6] = combo_att_6;
            combo_att[7] = combo_att_7;
            combo_att[8] = combo_att_8;
            combo_att[9] = combo_att_9;

            combo_loout[0] = combo_loout_0;
            combo_loout[1] = combo_loout_1;
            combo_loout[2] = combo_loout_2;
            combo_loout[3] = combo_loout_3;
            combo_loout[4] = combo_loout_4;
            combo_loout[5] = combo_loout_5;
            combo_loout[6] = combo_loout_6;
            combo_loout[7] = combo_loout_7;
            combo_loout[8] = combo_loout_8;
            combo_loout[9] = combo_loout_9;

            combo_SatCR[0] = combo_SatCR_0;
            combo_SatCR[1] = combo_SatCR_1;
            combo_SatCR[2] = combo_SatCR_2;
            combo_SatCR[3] = combo_SatCR_3;
            combo_SatCR[4] = combo_SatCR_4;
            combo_SatCR[5] = combo_SatCR_5;
            combo_SatCR[6] = combo_SatCR_6;
            combo_SatCR[7] = combo_SatCR_7;
            combo_SatCR[8] = combo_SatCR_8;
            combo_SatCR[9] = combo_SatCR_9;

            label_loout_mhz[0] = label_loout_mhz0;
            label_loout_mhz[1] = label_loout_mhz1;
            label_loout_mhz[2] = label_loout_mhz2;
            label_loout_mhz[3] = label_loout_mhz3;
            label_loout_mhz[4] = label_loout_mhz4;
            label_loout_mhz[5] = label_loout_mhz5;
            label_loout_mhz[6] = label_loout_mhz6;
            label_loout_mhz[7] = label_loout_mhz7;
            label_loout_mhz[8] = label_loout_mhz8;
            label_loout_mhz[9] = label_loout_mhz9;

            radio_on[0] = radio_on_0;
            radio_on[1] = radio_on_1;
            radio_on[2] = radio_on_2;
            radio_on[3] = radio_on_3;
            radio_on[4] = radio_on_4;
            radio_on[5] = radio_on_5;
            radio_on[6] = radio_on_6;
            radio_on[7] = radio_on_7;
            radio_on[8] = radio_on_8;
            radio_on[9] = radio_on_9;

            radio_off[0] = radio_off_0;
            radio_off[1] = radio_off_1;
            radio_off[2] = radio_off_2;
            radio_off[3] = radio_off_3;
            radio_off[4] = radio_off_4;
            radio_off[5] = radio_off_5;
            radio_off[6] = radio_off_6;
            radio_off[7] = radio_off_7;
            radio_off[8] = radio_off_8;
            radio_off[9] = radio_off_9;

            textbox_stb[0] = textBox_stb_0;
            textbox_stb[1] = textBox_stb_1;
            textbox_stb[2] = textBox_stb_2;
            textbox_stb[3] = textBox_stb_3;
            textbox_stb[4] = textBox_stb_4;
            textbox_stb[5] = textBox_stb_5;
            textbox_stb[6] = textBox_stb_6;
            textbox_stb[7] = textBox_stb_7;
            textbox_stb[8] = textBox_stb_8;
            textbox_stb[9] = textBox_stb_9;

            textbox_tp[0] = textBox_TP_0;
            textbox_tp[1] = textBox_TP_1;
            textbox_tp[2] = textBox_TP_2;
            textbox_tp[3] = textBox_TP_3;
            textbox_tp[4] = textBox_TP_4;
            textbox_tp[5] = textBox_TP_5;
            textbox_tp[6] = textBox_TP_6;
            textbox_tp[7] = textBox_TP_7;
            textbox_tp[8] = textBox_TP_8;
            textbox_tp[9] = textBox_TP_9;

            textbox_if[0] = textBox_if_0;
            textbox_if[1] = textBox_if_1;
            textbox_if[2] = textBox_if_2;
            textbox_if[3] = textBox_if_3;
            textbox_if[4] = textBox_if_4;
            textbox_if[5] = textBox_if_5;
            textbox_if[6] = textBox_if_6;
            textbox_if[7] = textBox_if_7;
            textbox_if[8] = textBox_if_8;
            textbox_if[9] = textBox_if_9;

            // These six entries must stay in this order; their indices are sent as the filter
            // attenuation code and match the buttons on the attenuation form.
            combo_filatt.Items.Add("0");
            // Each entry is the previous one plus 5, so index i shows 5*i; index 3, for example,
            // shows "15".
            combo_filatt.Items.Add("5");
            combo_filatt.Items.Add("10");
            combo_filatt.Items.Add("15");
            combo_filatt.Items.Add("20");
            combo_filatt.Items.Add("25");
        }

        /// <summary>
        /// All ten channel blocks follow one pattern, and only the location, name, tab order and
        /// Tag differ. The top row sits at y 12 and the bottom row at y 346, in columns about 202
        /// pixels apart. A few controls differ from the pattern. Only radio_off_0, combo_lo_0 and
        /// combo_SatCR_1 get event handlers here. textBox_stb_0 starts disabled. textBox_TP_0 has a
        /// null Tag and left-aligned text. groupBox_Input9 is 120 pixels tall instead of 112. The
        /// separator line at Y 321, offset by the container's 16, lands at y 337, between the top
        /// row's bottom edge at 330 and the second row at 346.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_Overview));
            this.SuspendLayout();

            groupBox1 = new GroupBox();
            groupBox1.SuspendLayout();

            // channel 1
            groupBox_Channel0 = NewChannelBox("groupBox_Channel0", "CHANNEL1", new Point(8, 12), 0, "0");
            groupBox_Output0 = NewOutputBox("groupBox_Output0", "0");
            groupBox_Input0 = NewInputBox("groupBox_Input0", 112, "0");
            combo_loout_0 = NewCombo("combo_loout_0", 64, 66, 18, "0");
            combo_SatCR_0 = NewCombo("combo_SatCR_0", 64, 146, 17, "0");
            combo_SatCR_0.Visible = false;
            label_satcr0 = NewLabel("label_satcr0", "SatCR:", 10, 148, 57, 16, "0");
            label_satcr0.Visible = false;
            radio_off_0 = NewRadio("radio_off_0", "OFF", 104, 52, 15, "0");
            radio_off_0.CheckedChanged += new EventHandler(radio_off_0_CheckedChanged);
            radio_on_0 = NewRadio("radio_on_0", "ON", 32, 45, 14, "0");
            label_if_mhz0 = NewLabel("label_if_mhz0", "MHz", 127, 42, 40, 13, "0");
            textBox_if_0 = NewTextBox("textBox_if_0", 64, 40, 12, "0", true);
            label_if0 = NewLabel("label_if0", "SAT-IF:", 8, 40, 59, 11, "0");
            label_lof_out0 = NewLabel("label_lof_out0", "LO-F:", 20, 68, 47, 10, "0");
            label_loout_mhz0 = NewLabel("label_loout_mhz0", "MHz", 127, 70, 40, 9, "0");
            combo_att_0 = NewCombo("combo_att_0", 64, 118, 7, "0");
            label_att0 = NewLabel("label_att0", "ATT:", 26, 120, 41, 6, "0");
            label_stb_mhz0 = NewLabel("label_stb_mhz0", "MHz", 127, 99, 40, 5, "0");
            textBox_stb_0 = NewTextBox("textBox_stb_0", 64, 93, 4, "0", true);
            textBox_stb_0.Enabled = false;
            label_stb0 = NewLabel("label_stb0", "STB-F:", 10, 94, 57, 3, "0");
            label_lo_mhz0 = NewLabel("label_lo_mhz0", "MHz", 127, 76, 40, 8, "0");
            combo_lo_0 = NewCombo("combo_lo_0", 64, 74, 3, "0");
            combo_lo_0.SelectedIndexChanged += new EventHandler(combo_lo_0_SelectedIndexChanged);
            label_lo_in0 = NewLabel("label_lo_in0", "LO-F:", 18, 76, 47, 6, "0");
            label_mhz_in0 = NewLabel("label_mhz_in0", "MHz", 127, 50, 40, 5, "0");
            textBox_TP_0 = NewTextBox("textBox_TP_0", 64, 48, 2, null, false);
            textBox_TP_0.TextAlign = HorizontalAlignment.Left;
            label_tp0 = NewLabel("label_tp0", "TP-F:", 18, 48, 46, 3, "0");
            combo_polarisation_0 = NewPolarisationCombo("combo_polarisation_0", 64, 20, 1, "0");
            label_in0 = NewLabel("label_in0", "IN:", 36, 21, 27, 1, "0");
            groupBox_Output0.Controls.AddRange(new Control[] { combo_loout_0, combo_SatCR_0, label_satcr0, radio_off_0, radio_on_0, label_if_mhz0, textBox_if_0, label_if0, label_lof_out0, label_loout_mhz0, combo_att_0, label_att0, label_stb_mhz0, textBox_stb_0, label_stb0 });
            groupBox_Input0.Controls.AddRange(new Control[] { label_lo_mhz0, combo_lo_0, label_lo_in0, label_mhz_in0, textBox_TP_0, label_tp0, combo_polarisation_0, label_in0 });
            groupBox_Channel0.Controls.AddRange(new Control[] { groupBox_Output0, groupBox_Input0 });

            // channel 2
            groupBox_Channel1 = NewChannelBox("groupBox_Channel1", "CHANNEL2", new Point(210, 12), 1, "1");
            groupBox_Output1 = NewOutputBox("groupBox_Output1", "1");
            groupBox_Input1 = NewInputBox("groupBox_Input1", 112, "1");
            combo_loout_1 = NewCombo("combo_loout_1", 64, 66, 20, "1");
            combo_SatCR_1 = NewCombo("combo_SatCR_1", 64, 146, 19, "1");
            combo_SatCR_1.Visible = false;
            combo_SatCR_1.SelectedIndexChanged += new EventHandler(combo_SatCR_1_SelectedIndexChanged);
            label_satcr1 = NewLabel("label_satcr1", "SatCR:", 10, 148, 57, 18, "1");
            label_satcr1.Visible = false;
            radio_off_1 = NewRadio("radio_off_1", "OFF", 104, 52, 15, "1");
            radio_on_1 = NewRadio("radio_on_1", "ON", 32, 45, 14, "1");
            label_if_mhz1 = NewLabel("label_if_mhz1", "MHz", 127, 42, 40, 13, "1");
            textBox_if_1 = NewTextBox("textBox_if_1", 64, 40, 12, "1", true);
            label_if1 = NewLabel("label_if1", "SAT-IF:", 8, 40, 59, 11, "1");
            label_lof_out1 = NewLabel("label_lof_out1", "LO-F:", 20, 68, 47, 10, "1");
            label_loout_mhz1 = NewLabel("label_loout_mhz1", "MHz", 127, 70, 40, 9, "1");
            combo_att_1 = NewCombo("combo_att_1", 64, 118, 7, "1");
            label_att1 = NewLabel("label_att1", "ATT:", 26, 120, 41, 6, "1");
            label_stb_mhz1 = NewLabel("label_stb_mhz1", "MHz", 127, 95, 40, 5, "1");
            textBox_stb_1 = NewTextBox("textBox_stb_1", 64, 93, 4, "1", true);
            label_stb1 = NewLabel("label_stb1", "STB-F:", 10, 94, 57, 3, "1");
            label_lo_mhz1 = NewLabel("label_lo_mhz1", "MHz", 127, 78, 40, 8, "1");
            combo_lo_1 = NewCombo("combo_lo_1", 64, 76, 7, "1");
            label_lo_in1 = NewLabel("label_lo_in1", "LO-F:", 18, 78, 47, 6, "1");
            label_mhz_in1 = NewLabel("label_mhz_in1", "MHz", 127, 52, 40, 5, "1");
            textBox_TP_1 = NewTextBox("textBox_TP_1", 64, 50, 4, "1", false);
            label_tp1 = NewLabel("label_tp1", "TP-F:", 18, 50, 46, 3, "1");
            combo_polarisation_1 = NewPolarisationCombo("combo_polarisation_1", 64, 22, 2, "1");
            label_in1 = NewLabel("label_in1", "IN:", 36, 23, 27, 1, "1");
            groupBox_Output1.Controls.AddRange(new Control[] { combo_loout_1, combo_SatCR_1, label_satcr1, radio_off_1, radio_on_1, label_if_mhz1, textBox_if_1, label_if1, label_lof_out1, label_loout_mhz1, combo_att_1, label_att1, label_stb_mhz1, textBox_stb_1, label_stb1 });
            groupBox_Input1.Controls.AddRange(new Control[] { label_lo_mhz1, combo_lo_1, label_lo_in1, label_mhz_in1, textBox_TP_1, label_tp1, combo_polarisation_1, label_in1 });
            groupBox_Channel1.Controls.AddRange(new Control[] { groupBox_Output1, groupBox_Input1 });

            // channel 3
            groupBox_Channel2 = NewChannelBox("groupBox_Channel2", "CHANNEL3", new Point(412, 12), 2, "2");
            groupBox_Output2 = NewOutputBox("groupBox_Output2", "2");
            groupBox_Input2 = NewInputBox("groupBox_Input2", 112, "2");
            combo_loout_2 = NewCombo("combo_loout_2", 64, 66, 22, "2");
            combo_SatCR_2 = NewCombo("combo_SatCR_2", 64, 146, 21, "2");
            combo_SatCR_2.Visible = false;
            label_satcr2 = NewLabel("label_satcr2", "SatCR:", 10, 148, 57, 20, "2");
            label_satcr2.Visible = false;
            radio_off_2 = NewRadio("radio_off_2", "OFF", 104, 52, 15, "2");
            radio_on_2 = NewRadio("radio_on_2", "ON", 32, 45, 14, "2");
            label_if_mhz2 = NewLabel("label_if_mhz2", "MHz", 127, 42, 40, 13, "2");
            textBox_if_2 = NewTextBox("textBox_if_2", 64, 40, 12, "2", true);
            label_if2 = NewLabel("label_if2", "SAT-IF:", 8, 40, 59, 11, "2");
            label_lof_out2 = NewLabel("label_lof_out2", "LO-F:", 20, 68, 47, 10, "2");
            label_loout_mhz2 = NewLabel("label_loout_mhz2", "MHz", 127, 70, 40, 9, "2");
            combo_att_2 = NewCombo("combo_att_2", 64, 118, 7, "2");
            label_att2 = NewLabel("label_att2", "ATT:", 26, 120, 41, 6, "2");
            label_stb_mhz2 = NewLabel("label_stb_mhz2", "MHz", 127, 95, 40, 5, "2");
            textBox_stb_2 = NewTextBox("textBox_stb_2", 64, 93, 4, "2", true);
            label_stb2 = NewLabel("label_stb2", "STB-F:", 10, 94, 57, 3, "2");
            label_lo_mhz2 = NewLabel("label_lo_mhz2", "MHz", 127, 77, 40, 8, "2");
            combo_lo_2 = NewCombo("combo_lo_2", 64, 75, 7, "2");
            label_lo_in2 = NewLabel("label_lo_in2", "LO-F:", 18, 77, 47, 6, "2");
            label_mhz_in2 = NewLabel("label_mhz_in2", "MHz", 127, 51, 40, 5, "2");
            textBox_TP_2 = NewTextBox("textBox_TP_2", 64, 49, 4, "2", false);
            label_tp2 = NewLabel("label_tp2", "TP-F:", 18, 49, 46, 3, "2");
            combo_polarisation_2 = NewPolarisationCombo("combo_polarisation_2", 64, 21, 2, "2");
            label_in2 = NewLabel("label_in2", "IN:", 36, 22, 27, 1, "2");
            groupBox_Output2.Controls.AddRange(new Control[] { combo_loout_2, combo_SatCR_2, label_satcr2, radio_off_2, radio_on_2, label_if_mhz2, textBox_if_2, label_if2, label_lof_out2, label_loout_mhz2, combo_att_2, label_att2, label_stb_mhz2, textBox_stb_2, label_stb2 });
            groupBox_Input2.Controls.AddRange(new Control[] { label_lo_mhz2, combo_lo_2, label_lo_in2, label_mhz_in2, textBox_TP_2, label_tp2, combo_polarisation_2, label_in2 });
            groupBox_Channel2.Controls.AddRange(new Control[] { groupBox_Output2, groupBox_Input2 });

            // channel 4
            groupBox_Channel3 = NewChannelBox("groupBox_Channel3", "CHANNEL4", new Point(614, 12), 3, "3");
            groupBox_Output3 = NewOutputBox("groupBox_Output3", "3");
            groupBox_Input3 = NewInputBox("groupBox_Input3", 112, "3");
            combo_loout_3 = NewCombo("combo_loout_3", 64, 66, 24, "3");
            combo_SatCR_3 = NewCombo("combo_SatCR_3", 64, 146, 23, "3");
            combo_SatCR_3.Visible = false;
            label_satcr3 = NewLabel("label_satcr3", "SatCR:", 10, 148, 57, 22, "3");
            label_satcr3.Visible = false;
            radio_off_3 = NewRadio("radio_off_3", "OFF", 104, 52, 15, "3");
            radio_on_3 = NewRadio("radio_on_3", "ON", 32, 45, 14, "3");
            label_if_mhz3 = NewLabel("label_if_mhz3", "MHz", 127, 42, 40, 13, "3");
            textBox_if_3 = NewTextBox("textBox_if_3", 64, 40, 12, "3", true);
            label_if3 = NewLabel("label_if3", "SAT-IF:", 8, 40, 59, 11, "3");
            label_lof_out3 = NewLabel("label_lof_out3", "LO-F:", 20, 68, 47, 10, "3");
            label_loout_mhz3 = NewLabel("label_loout_mhz3", "MHz", 127, 70, 40, 9, "3");
            combo_att_3 = NewCombo("combo_att_3", 64, 118, 7, "3");
            label_att3 = NewLabel("label_att3", "ATT:", 26, 120, 41, 6, "3");
            label_stb_mhz3 = NewLabel("label_stb_mhz3", "MHz", 127, 95, 40, 5, "3");
            textBox_stb_3 = NewTextBox("textBox_stb_3", 64, 93, 4, "3", true);
            label_stb3 = NewLabel("label_stb3", "STB-F:", 10, 94, 57, 3, "3");
            label_lo_mhz3 = NewLabel("label_lo_mhz3", "MHz", 127, 77, 40, 8, "3");
            combo_lo_3 = NewCombo("combo_lo_3", 64, 75, 7, "3");
            label_lo_in3 = NewLabel("label_lo_in3", "LO-F:", 18, 77, 47, 6, "3");
            label_mhz_in3 = NewLabel("label_mhz_in3", "MHz", 127, 51, 40, 5, "3");
            textBox_TP_3 = NewTextBox("textBox_TP_3", 64, 49, 4, "3", false);
            label_tp3 = NewLabel("label_tp3", "TP-F:", 18, 49, 46, 3, "3");
            combo_polarisation_3 = NewPolarisationCombo("combo_polarisation_3", 64, 21, 2, "3");
            label_in3 = NewLabel("label_in3", "IN:", 36, 22, 27, 1, "3");
            groupBox_Output3.Controls.AddRange(new Control[] { combo_loout_3, combo_SatCR_3, label_satcr3, radio_off_3, radio_on_3, label_if_mhz3, textBox_if_3, label_if3, label_lof_out3, label_loout_mhz3, combo_att_3, label_att3, label_stb_mhz3, textBox_stb_3, label_stb3 });
            groupBox_Input3.Controls.AddRange(new Control[] { label_lo_mhz3, combo_lo_3, label_lo_in3, label_mhz_in3, textBox_TP_3, label_tp3, combo_polarisation_3, label_in3 });
            groupBox_Channel3.Controls.AddRange(new Control[] { groupBox_Output3, groupBox_Input3 });

            // channel 5
            groupBox_Channel4 = NewChannelBox("groupBox_Channel4", "CHANNEL5", new Point(816, 12), 4, "4");
            groupBox_Output4 = NewOutputBox("groupBox_Output4", "4");
            groupBox_Input4 = NewInputBox("groupBox_Input4", 112, "4");
            combo_loout_4 = NewCombo("combo_loout_4", 64, 66, 26, "4");
            combo_SatCR_4 = NewCombo("combo_SatCR_4", 64, 146, 25, "4");
            combo_SatCR_4.Visible = false;
            label_satcr4 = NewLabel("label_satcr4", "SatCR:", 10, 148, 57, 24, "4");
            label_satcr4.Visible = false;
            radio_off_4 = NewRadio("radio_off_4", "OFF", 104, 52, 15, "4");
            radio_on_4 = NewRadio("radio_on_4", "ON", 32, 45, 14, "4");
            label_if_mhz4 = NewLabel("label_if_mhz4", "MHz", 127, 42, 40, 13, "4");
            textBox_if_4 = NewTextBox("textBox_if_4", 64, 40, 12, "4", true);
            label_if4 = NewLabel("label_if4", "SAT-IF:", 8, 40, 59, 11, "4");
            label_lof_out4 = NewLabel("label_lof_out4", "LO-F:", 20, 68, 47, 10, "4");
            label_loout_mhz4 = NewLabel("label_loout_mhz4", "MHz", 127, 70, 40, 9, "4");
            combo_att_4 = NewCombo("combo_att_4", 64, 118, 7, "4");
            label_att4 = NewLabel("label_att4", "ATT:", 26, 120, 41, 6, "4");
            label_stb_mhz4 = NewLabel("label_stb_mhz4", "MHz", 127, 95, 40, 5, "4");
            textBox_stb_4 = NewTextBox("textBox_stb_4", 64, 93, 4, "4", true);
            label_stb4 = NewLabel("label_stb4", "STB-F:", 10, 94, 57, 3, "4");
            label_lo_mhz4 = NewLabel("label_lo_mhz4", "MHz", 127, 77, 40, 8, "4");
            combo_lo_4 = NewCombo("combo_lo_4", 64, 75, 7, "4");
            label_lo_in4 = NewLabel("label_lo_in4", "LO-F:", 18, 77, 47, 6, "4");
            label_mhz_in4 = NewLabel("label_mhz_in4", "MHz", 127, 51, 40, 5, "4");
            textBox_TP_4 = NewTextBox("textBox_TP_4", 64, 49, 4, "4", false);
            label_tp4 = NewLabel("label_tp4", "TP-F:", 18, 49, 46, 3, "4");
            combo_polarisation_4 = NewPolarisationCombo("combo_polarisation_4", 64, 21, 2, "4");
            label_in4 = NewLabel("label_in4", "IN:", 36, 22, 27, 1, "4");
            groupBox_Output4.Controls.AddRange(new Control[] { combo_loout_4, combo_SatCR_4, label_satcr4, radio_off_4, radio_on_4, label_if_mhz4, textBox_if_4, label_if4, label_lof_out4, label_loout_mhz4, combo_att_4, label_att4, label_stb_mhz4, textBox_stb_4, label_stb4 });
            groupBox_Input4.Controls.AddRange(new Control[] { label_lo_mhz4, combo_lo_4, label_lo_in4, label_mhz_in4, textBox_TP_4, label_tp4, combo_polarisation_4, label_in4 });
            groupBox_Channel4.Controls.AddRange(new Control[] { groupBox_Output4, groupBox_Input4 });

            // channel 6
            groupBox_Channel5 = NewChannelBox("groupBox_Channel5", "CHANNEL6", new Point(7, 346), 5, "5");
            groupBox_Output5 = NewOutputBox("groupBox_Output5", "5");
            groupBox_Input5 = NewInputBox("groupBox_Input5", 112, "5");
            combo_loout_5 = NewCombo("combo_loout_5", 64, 66, 28, "5");
            combo_SatCR_5 = NewCombo("combo_SatCR_5", 64, 146, 27, "5");
            combo_SatCR_5.Visible = false;
            label_satcr5 = NewLabel("label_satcr5", "SatCR:", 10, 148, 57, 26, "5");
            label_satcr5.Visible = false;
            radio_off_5 = NewRadio("radio_off_5", "OFF", 104, 52, 15, "5");
            radio_on_5 = NewRadio("radio_on_5", "ON", 32, 45, 14, "5");
            label_if_mhz5 = NewLabel("label_if_mhz5", "MHz", 127, 42, 40, 13, "5");
            textBox_if_5 = NewTextBox("textBox_if_5", 64, 40, 12, "5", true);
            label_if5 = NewLabel("label_if5", "SAT-IF:", 8, 40, 59, 11, "5");
            label_lof_out5 = NewLabel("label_lof_out5", "LO-F:", 20, 68, 47, 10, "5");
            label_loout_mhz5 = NewLabel("label_loout_mhz5", "MHz", 127, 70, 40, 9, "5");
            combo_att_5 = NewCombo("combo_att_5", 64, 118, 7, "5");
            label_att5 = NewLabel("label_att5", "ATT:", 26, 120, 41, 6, "5");
            label_stb_mhz5 = NewLabel("label_stb_mhz5", "MHz", 127, 95, 40, 5, "5");
            textBox_stb_5 = NewTextBox("textBox_stb_5", 64, 93, 4, "5", true);
            label_stb5 = NewLabel("label_stb5", "STB-F:", 10, 94, 57, 3, "5");
            label_lo_mhz5 = NewLabel("label_lo_mhz5", "MHz", 127, 77, 40, 8, "5");
            combo_lo_5 = NewCombo("combo_lo_5", 64, 75, 7, "5");
            label_lo_in5 = NewLabel("label_lo_in5", "LO-F:", 18, 77, 47, 6, "5");
            label_mhz_in5 = NewLabel("label_mhz_in5", "MHz", 127, 51, 40, 5, "5");
            textBox_TP_5 = NewTextBox("textBox_TP_5", 64, 49, 4, "5", false);
            label_tp5 = NewLabel("label_tp5", "TP-F:", 18, 49, 46, 3, "5");
            combo_polarisation_5 = NewPolarisationCombo("combo_polarisation_5", 64, 21, 2, "5");
            label_in5 = NewLabel("label_in5", "IN:", 36, 22, 27, 1, "5");
            groupBox_Output5.Controls.AddRange(new Control[] { combo_loout_5, combo_SatCR_5, label_satcr5, radio_off_5, radio_on_5, label_if_mhz5, textBox_if_5, label_if5, label_lof_out5, label_loout_mhz5, combo_att_5, label_att5, label_stb_mhz5, textBox_stb_5, label_stb5 });
            groupBox_Input5.Controls.AddRange(new Control[] { label_lo_mhz5, combo_lo_5, label_lo_in5, label_mhz_in5, textBox_TP_5, label_tp5, combo_polarisation_5, label_in5 });
            groupBox_Channel5.Controls.AddRange(new Control[] { groupBox_Output5, groupBox_Input5 });

            // channel 7
            groupBox_Channel6 = NewChannelBox("groupBox_Channel6", "CHANNEL7", new Point(210, 346), 6, "6");
            groupBox_Output6 = NewOutputBox("groupBox_Output6", "6");
            groupBox_Input6 = NewInputBox("groupBox_Input6", 112, "6");
            combo_loout_6 = NewCombo("combo_loout_6", 64, 66, 30, "6");
            combo_SatCR_6 = NewCombo("combo_SatCR_6", 64, 146, 29, "6");
            combo_SatCR_6.Visible = false;
            label_satcr6 = NewLabel("label_satcr6", "SatCR:", 10, 148, 57, 28, "6");
            label_satcr6.Visible = false;
            radio_off_6 = NewRadio("radio_off_6", "OFF", 104, 52, 15, "6");
            radio_on_6 = NewRadio("radio_on_6", "ON", 32, 45, 14, "6");
            label_if_mhz6 = NewLabel("label_if_mhz6", "MHz", 127, 42, 40, 13, "6");
            textBox_if_6 = NewTextBox("textBox_if_6", 64, 40, 12, "6", true);
            label_if6 = NewLabel("label_if6", "SAT-IF:", 8, 40, 59, 11, "6");
            label_lof_out6 = NewLabel("label_lof_out6", "LO-F:", 20, 68, 47, 10, "6");
            label_loout_mhz6 = NewLabel("label_loout_mhz6", "MHz", 127, 70, 40, 9, "6");
            combo_att_6 = NewCombo("combo_att_6", 64, 118, 7, "6");
            label_att6 = NewLabel("label_att6", "ATT:", 26, 120, 41, 6, "6");
            label_stb_mhz6 = NewLabel("label_stb_mhz6", "MHz", 127, 95, 40, 5, "6");
            textBox_stb_6 = NewTextBox("textBox_stb_6", 64, 93, 4, "6", true);
            label_stb6 = NewLabel("label_stb6", "STB-F:", 10, 94, 57, 3, "6");
            label_lo_mhz6 = NewLabel("label_lo_mhz6", "MHz", 127, 77, 40, 8, "6");
            combo_lo_6 = NewCombo("combo_lo_6", 64, 75, 7, "6");
            label_lo_in6 = NewLabel("label_lo_in6", "LO-F:", 18, 77, 47, 6, "6");
            label_mhz_in6 = NewLabel("label_mhz_in6", "MHz", 127, 51, 40, 5, "6");
            textBox_TP_6 = NewTextBox("textBox_TP_6", 64, 49, 4, "6", false);
            label_tp6 = NewLabel("label_tp6", "TP-F:", 18, 49, 46, 3, "6");
            combo_polarisation_6 = NewPolarisationCombo("combo_polarisation_6", 64, 21, 2, "6");
            label_in6 = NewLabel("label_in6", "IN:", 36, 22, 27, 1, "6");
            groupBox_Output6.Controls.AddRange(new Control[] { combo_loout_6, combo_SatCR_6, label_satcr6, radio_off_6, radio_on_6, label_if_mhz6, textBox_if_6, label_if6, label_lof_out6, label_loout_mhz6, combo_att_6, label_att6, label_stb_mhz6, textBox_stb_6, label_stb6 });
            groupBox_Input6.Controls.AddRange(new Control[] { label_lo_mhz6, combo_lo_6, label_lo_in6, label_mhz_in6, textBox_TP_6, label_tp6, combo_polarisation_6, label_in6 });
            groupBox_Channel6.Controls.AddRange(new Control[] { groupBox_Output6, groupBox_Input6 });

            // channel 8
            groupBox_Channel7 = NewChannelBox("groupBox_Channel7", "CHANNEL8", new Point(412, 346), 7, "7");
            groupBox_Output7 = NewOutputBox("groupBox_Output7", "7");
            groupBox_Input7 = NewInputBox("groupBox_Input7", 112, "7");
            combo_loout_7 = NewCombo("combo_loout_7", 64, 66, 32, "7");
            combo_SatCR_7 = NewCombo("combo_SatCR_7", 64, 146, 31, "7");
            combo_SatCR_7.Visible = false;
            label_satcr7 = NewLabel("label_satcr7", "SatCR:", 10, 148, 57, 30, "7");
            label_satcr7.Visible = false;
            radio_off_7 = NewRadio("radio_off_7", "OFF", 104, 52, 15, "7");
            radio_on_7 = NewRadio("radio_on_7", "ON", 32, 45, 14, "7");
            label_if_mhz7 = NewLabel("label_if_mhz7", "MHz", 127, 42, 40, 13, "7");
            textBox_if_7 = NewTextBox("textBox_if_7", 64, 40, 12, "7", true);
            label_if7 = NewLabel("label_if7", "SAT-IF:", 8, 40, 59, 11, "7");
            label_lof_out7 = NewLabel("label_lof_out7", "LO-F:", 20, 68, 47, 10, "7");
            label_loout_mhz7 = NewLabel("label_loout_mhz7", "MHz", 127, 70, 40, 9, "7");
            combo_att_7 = NewCombo("combo_att_7", 64, 118, 7, "7");
            label_att7 = NewLabel("label_att7", "ATT:", 26, 120, 41, 6, "7");
            label_stb_mhz7 = NewLabel("label_stb_mhz7", "MHz", 127, 95, 40, 5, "7");
            textBox_stb_7 = NewTextBox("textBox_stb_7", 64, 93, 4, "7", true);
            label_stb7 = NewLabel("label_stb7", "STB-F:", 10, 94, 57, 3, "7");
            label_lo_mhz7 = NewLabel("label_lo_mhz7", "MHz", 127, 77, 40, 8, "7");
            combo_lo_7 = NewCombo("combo_lo_7", 64, 75, 7, "7");
            label_lo_in7 = NewLabel("label_lo_in7", "LO-F:", 18, 77, 47, 6, "7");
            label_mhz_in7 = NewLabel("label_mhz_in7", "MHz", 127, 51, 40, 5, "7");
            textBox_TP_7 = NewTextBox("textBox_TP_7", 64, 49, 4, "7", false);
            label_tp7 = NewLabel("label_tp7", "TP-F:", 18, 49, 46, 3, "7");
            combo_polarisation_7 = NewPolarisationCombo("combo_polarisation_7", 64, 21, 2, "7");
            label_in7 = NewLabel("label_in7", "IN:", 36, 22, 27, 1, "7");
            groupBox_Output7.Controls.AddRange(new Control[] { combo_loout_7, combo_SatCR_7, label_satcr7, radio_off_7, radio_on_7, label_if_mhz7, textBox_if_7, label_if7, label_lof_out7, label_loout_mhz7, combo_att_7, label_att7, label_stb_mhz7, textBox_stb_7, label_stb7 });
            groupBox_Input7.Controls.AddRange(new Control[] { label_lo_mhz7, combo_lo_7, label_lo_in7, label_mhz_in7, textBox_TP_7, label_tp7, combo_polarisation_7, label_in7 });
            groupBox_Channel7.Controls.AddRange(new Control[] { groupBox_Output7, groupBox_Input7 });

            // channel 9
            groupBox_Channel8 = NewChannelBox("groupBox_Channel8", "CHANNEL9", new Point(614, 346), 8, "8");
            groupBox_Output8 = NewOutputBox("groupBox_Output8", "8");
            groupBox_Input8 = NewInputBox("groupBox_Input8", 112, "8");
            combo_loout_8 = NewCombo("combo_loout_8", 64, 66, 34, "8");
            combo_SatCR_8 = NewCombo("combo_SatCR_8", 64, 146, 33, "8");
            combo_SatCR_8.Visible = false;
            label_satcr8 = NewLabel("label_satcr8", "SatCR:", 10, 148, 57, 32, "8");
            label_satcr8.Visible = false;
            radio_off_8 = NewRadio("radio_off_8", "OFF", 104, 52, 15, "8");
            radio_on_8 = NewRadio("radio_on_8", "ON", 32, 45, 14, "8");
            label_if_mhz8 = NewLabel("label_if_mhz8", "MHz", 127, 42, 40, 13, "8");
            textBox_if_8 = NewTextBox("textBox_if_8", 64, 40, 12, "8", true);
            label_if8 = NewLabel("label_if8", "SAT-IF:", 8, 40, 59, 11, "8");
            label_lof_out8 = NewLabel("label_lof_out8", "LO-F:", 20, 68, 47, 10, "8");
            label_loout_mhz8 = NewLabel("label_loout_mhz8", "MHz", 127, 70, 40, 9, "8");
            combo_att_8 = NewCombo("combo_att_8", 64, 118, 7, "8");
            label_att8 = NewLabel("label_att8", "ATT:", 26, 120, 41, 6, "8");
            label_stb_mhz8 = NewLabel("label_stb_mhz8", "MHz", 127, 95, 40, 5, "8");
            textBox_stb_8 = NewTextBox("textBox_stb_8", 64, 93, 4, "8", true);
            label_stb8 = NewLabel("label_stb8", "STB-F:", 10, 94, 57, 3, "8");
            label_lo_mhz8 = NewLabel("label_lo_mhz8", "MHz", 127, 77, 40, 8, "8");
            combo_lo_8 = NewCombo("combo_lo_8", 64, 75, 7, "8");
            label_lo_in8 = NewLabel("label_lo_in8", "LO-F:", 18, 77, 47, 6, "8");
            label_mhz_in8 = NewLabel("label_mhz_in8", "MHz", 127, 51, 40, 5, "8");
            textBox_TP_8 = NewTextBox("textBox_TP_8", 64, 49, 4, "8", false);
            label_tp8 = NewLabel("label_tp8", "TP-F:", 18, 49, 46, 3, "8");
            combo_polarisation_8 = NewPolarisationCombo("combo_polarisation_8", 64, 21, 2, "8");
            label_in8 = NewLabel("label_in8", "IN:", 36, 22, 27, 1, "8");
            groupBox_Output8.Controls.AddRange(new Control[] { combo_loout_8, combo_SatCR_8, label_satcr8, radio_off_8, radio_on_8, label_if_mhz8, textBox_if_8, label_if8, label_lof_out8, label_loout_mhz8, combo_att_8, label_att8, label_stb_mhz8, textBox_stb_8, label_stb8 });
            groupBox_Input8.Controls.AddRange(new Control[] { label_lo_mhz8, combo_lo_8, label_lo_in8, label_mhz_in8, textBox_TP_8, label_tp8, combo_polarisation_8, label_in8 });
            groupBox_Channel8.Controls.AddRange(new Control[] { groupBox_Output8, groupBox_Input8 });

            // channel 10
            groupBox_Channel9 = NewChannelBox("groupBox_Channel9", "CHANNEL10", new Point(816, 346), 9, "9");
            groupBox_Output9 = NewOutputBox("groupBox_Output9", "9");
            groupBox_Input9 = NewInputBox("groupBox_Input9", 120, "9");
            combo_loout_9 = NewCombo("combo_loout_9", 64, 66, 36, "9");
            combo_SatCR_9 = NewCombo("combo_SatCR_9", 64, 146, 35, "9");
            combo_SatCR_9.Visible = false;
            label_satcr9 = NewLabel("label_satcr9", "SatCR:", 10, 148, 57, 34, "9");
            label_satcr9.Visible = false;
            radio_off_9 = NewRadio("radio_off_9", "OFF", 104, 52, 15, "9");
            radio_on_9 = NewRadio("radio_on_9", "ON", 32, 45, 14, "9");
            label_if_mhz9 = NewLabel("label_if_mhz9", "MHz", 127, 42, 40, 13, "9");
            textBox_if_9 = NewTextBox("textBox_if_9", 64, 40, 12, "9", true);
            label_if9 = NewLabel("label_if9", "SAT-IF:", 8, 40, 59, 11, "9");
            label_lof_out9 = NewLabel("label_lof_out9", "LO-F:", 20, 68, 47, 10, "9");
            label_loout_mhz9 = NewLabel("label_loout_mhz9", "MHz", 127, 70, 40, 9, "9");
            combo_att_9 = NewCombo("combo_att_9", 64, 118, 7, "9");
            label_att9 = NewLabel("label_att9", "ATT:", 26, 120, 41, 6, "9");
            label_stb_mhz9 = NewLabel("label_stb_mhz9", "MHz", 127, 95, 40, 5, "9");
            textBox_stb_9 = NewTextBox("textBox_stb_9", 64, 93, 4, "9", true);
            label_stb9 = NewLabel("label_stb9", "STB-F:", 10, 94, 57, 3, "9");
            label_lo_mhz9 = NewLabel("label_lo_mhz9", "MHz", 127, 77, 40, 8, "9");
            combo_lo_9 = NewCombo("combo_lo_9", 64, 75, 7, "9");
            label_lo_in9 = NewLabel("label_lo_in9", "LO-F:", 18, 77, 47, 6, "9");
            label_mhz_in9 = NewLabel("label_mhz_in9", "MHz", 127, 51, 40, 5, "9");
            textBox_TP_9 = NewTextBox("textBox_TP_9", 64, 49, 4, "9", false);
            label_tp9 = NewLabel("label_tp9", "TP-F:", 18, 49, 46, 3, "9");
            combo_polarisation_9 = NewPolarisationCombo("combo_polarisation_9", 64, 21, 2, "9");
            label_in9 = NewLabel("label_in9", "IN:", 36, 22, 27, 1, "9");
            groupBox_Output9.Controls.AddRange(new Control[] { combo_loout_9, combo_SatCR_9, label_satcr9, radio_off_9, radio_on_9, label_if_mhz9, textBox_if_9, label_if9, label_lof_out9, label_loout_mhz9, combo_att_9, label_att9, label_stb_mhz9, textBox_stb_9, label_stb9 });
            groupBox_Input9.Controls.AddRange(new Control[] { label_lo_mhz9, combo_lo_9, label_lo_in9, label_mhz_in9, textBox_TP_9, label_tp9, combo_polarisation_9, label_in9 });
            groupBox_Channel9.Controls.AddRange(new Control[] { groupBox_Output9, groupBox_Input9 });

            // separator line between the two channel rows
            shapeContainer1 = new ShapeContainer();
            lineShape1 = new LineShape();
            shapeContainer1.Location = new Point(3, 16);
            shapeContainer1.Margin = new Padding(0);
            shapeContainer1.Name = "shapeContainer1";
            shapeContainer1.Shapes.AddRange(new Shape[] { lineShape1 });
            shapeContainer1.Size = new Size(1010, 651);
            shapeContainer1.TabIndex = 10;
            shapeContainer1.TabStop = false;
            lineShape1.BorderColor = SystemColors.Desktop;
            lineShape1.BorderWidth = 2;
            lineShape1.Name = "lineShape1";
            lineShape1.SelectionColor = SystemColors.Desktop;
            lineShape1.X1 = 3;
            lineShape1.X2 = 1007;
            lineShape1.Y1 = 321;
            lineShape1.Y2 = 321;

            groupBox1.Controls.AddRange(new Control[] { groupBox_Channel9, groupBox_Channel8, groupBox_Channel7, groupBox_Channel6, groupBox_Channel5, groupBox_Channel4, groupBox_Channel3, groupBox_Channel2, groupBox_Channel1, groupBox_Channel0, shapeContainer1 });
            groupBox1.Location = new Point(2, 38);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(1016, 670);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;

            // device information
            label_devicetype_text = NewHeaderText("label_devicetype_text", "Devicetyp:", 218, 91, 2);
            label_devicetype = NewHeaderValue("label_devicetype", 306, 140, 3);
            label_sw_version_text = NewHeaderText("label_sw_version_text", "SW-Version:", 762, 105, 4);
            label_sw_version = NewHeaderValue("label_sw_version", 866, 62, 5);
            label_hw_version = NewHeaderValue("label_hw_version", 702, 58, 7);
            label_hw_version_text = NewHeaderText("label_hw_version_text", "HW-Version:", 598, 106, 6);
            label_serial = NewHeaderValue("label_serial", 536, 58, 9);
            label_serial_text = NewHeaderText("label_serial_text", "Serial-No:", 453, 85, 8);

            button_save = new Button();
            button_save.Font = ArialBold(9.75f);
            button_save.Location = new Point(938, 8);
            button_save.Name = "button_save";
            button_save.Size = new Size(74, 26);
            button_save.TabIndex = 10;
            button_save.Text = "Save";
            button_save.UseVisualStyleBackColor = true;
            button_save.Click += new EventHandler(button_save_Click);

            // filter attenuation
            groupBox2 = new GroupBox();
            groupBox2.SuspendLayout();
            combo_filatt = NewCombo("combo_filatt", 98, 12, 0, "0");
            combo_filatt.Size = new Size(59, 24);
            combo_filatt.SelectedIndexChanged += new EventHandler(combo_filatt_SelectedIndexChanged);
            label1 = NewLabel("label1", "Filter-ATT:", 12, 16, 83, 13, "0");
            label1.ForeColor = Color.FromArgb(192, 0, 192);
            groupBox2.BackColor = SystemColors.Control;
            groupBox2.Controls.AddRange(new Control[] { combo_filatt, label1 });
            groupBox2.Location = new Point(10, 0);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(194, 42);
            groupBox2.TabIndex = 13;
            groupBox2.TabStop = false;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(224, 224, 224);
            this.ClientSize = new Size(1022, 713);
            this.ControlBox = false;
            this.Controls.AddRange(new Control[] { groupBox2, button_save, label_serial, label_serial_text, label_hw_version, label_hw_version_text, label_sw_version, label_sw_version_text, label_devicetype, label_devicetype_text, groupBox1 });
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimizeBox = false;
            this.Name = "Form_Overview";
            this.Text = "Overview";
            this.WindowState = FormWindowState.Maximized;
            this.Activated += new EventHandler(Form_Overview_Activated);
            this.FormClosing += new FormClosingEventHandler(Form_Overview_FormClosing);
            this.Load += new EventHandler(Form_Overview_Load);

            groupBox1.ResumeLayout(false);
            ResumeChannel(groupBox_Channel9, groupBox_Output9, groupBox_Input9);
            ResumeChannel(groupBox_Channel8, groupBox_Output8, groupBox_Input8);
            ResumeChannel(groupBox_Channel7, groupBox_Output7, groupBox_Input7);
            ResumeChannel(groupBox_Channel6, groupBox_Output6, groupBox_Input6);
            ResumeChannel(groupBox_Channel5, groupBox_Output5, groupBox_Input5);
            ResumeChannel(groupBox_Channel4, groupBox_Output4, groupBox_Input4);
            ResumeChannel(groupBox_Channel3, groupBox_Output3, groupBox_Input3);
            ResumeChannel(groupBox_Channel2, groupBox_Output2, groupBox_Input2);
            ResumeChannel(groupBox_Channel1, groupBox_Output1, groupBox_Input1);
            ResumeChannel(groupBox_Channel0, groupBox_Output0, groupBox_Input0);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Every call builds a new Font object, so each control gets its own instance rather than a
        /// shared one.
        /// </summary>
        private static Font ArialBold(float size)
        {
            return new Font("Arial", size, FontStyle.Bold, GraphicsUnit.Point, 0);
        }

        /// <summary>
        /// The box is returned with layout suspended; the caller must resume it, as ResumeChannel
        /// does.
        /// </summary>
        private static GroupBox NewGroupBox(string name, string text, Point location, Size size, int tabIndex, string tag, float fontSize, Color foreColor)
        {
            GroupBox box = new GroupBox();
            // Layout stays suspended while the caller adds children, so the box is not laid out
            // again on each addition. A box that is never resumed keeps its layout suspended.
            box.SuspendLayout();
            box.BackColor = SystemColors.Control;
            box.Font = ArialBold(fontSize);
            box.ForeColor = foreColor;
            box.Location = location;
            box.Name = name;
            box.Size = size;
            box.TabIndex = tabIndex;
            box.TabStop = false;
            // The Tag is the channel index as a string, the same value that the child controls
            // carry.
            box.Tag = tag;
            box.Text = text;
            return box;
        }

        private static GroupBox NewChannelBox(string name, string text, Point location, int tabIndex, string tag)
        {
            // At 318 pixels tall and placed at y 12, a top-row channel box ends at y 330, which
            // leaves room for the separator line before the second row.
            return NewGroupBox(name, text, location, new Size(194, 318), tabIndex, tag, 9.75f, Color.FromArgb(192, 0, 192));
        }

        private static GroupBox NewOutputBox(string name, string tag)
        {
            // The output box starts at y 138, just below an input box at y 16 with height 112
            // (ending at 128) or 120 (ending at 136). Its bottom edge at 138 + 174 = 312 stays
            // inside the 318-pixel channel box.
            return NewGroupBox(name, "OUTPUT:", new Point(8, 138), new Size(178, 174), 1, tag, 8.25f, Color.Blue);
        }

        private static GroupBox NewInputBox(string name, int height, string tag)
        {
            // The height is the only input-box property that varies between channels.
            return NewGroupBox(name, "INPUT:", new Point(8, 16), new Size(178, height), 0, tag, 8.25f, Color.Blue);
        }

        /// <summary>
        /// Resumes layout of a channel box and its two inner boxes, which were suspended when
        /// created by NewGroupBox.
        /// </summary>
        private static void ResumeChannel(GroupBox channel, GroupBox output, GroupBox input)
        {
            // The outer box is resumed without an immediate layout pass. The inner boxes are then
            // resumed and laid out explicitly, so their children are arranged before the form's
            // final PerformLayout.
            channel.ResumeLayout(false);
            output.ResumeLayout(false);
            output.PerformLayout();
            input.ResumeLayout(false);
            input.PerformLayout();
        }

        private static Label NewLabel(string name, string text, int x, int y, int width, int tabIndex, string tag)
        {
            Label label = new Label();
            // With AutoSize on, the label measures its own text, so the width argument is only a
            // starting size that gets replaced.
            label.AutoSize = true;
            label.Font = ArialBold(11.25f);
            label.ForeColor = Color.Black;
            label.Location = new Point(x, y);
            label.Name = name;
            label.Size = new Size(width, 18);
            label.TabIndex = tabIndex;
            label.Tag = tag;
            label.Text = text;
            return label;
        }

        private static Label NewHeaderText(string name, string text, int x, int width, int tabIndex)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Font = ArialBold(12f);
            label.ForeColor = Color.Black;
            // All header labels share the row at y 12, above groupBox1, which starts at y 38.
            label.Location = new Point(x, 12);
            label.Name = name;
            label.Size = new Size(width, 19);
            label.TabIndex = tabIndex;
            // Header labels are not tied to a channel; their "0" Tag does not mean channel 1.
            label.Tag = "0";
            label.Text = text;
            return label;
        }

        private static Label NewHeaderValue(string name, int x, int width, int tabIndex)
        {
            Label label = new Label();
            // Value labels get no text and no AutoSize, so they show a fixed-width bordered box.
            // Their text is filled elsewhere and centred in that box.
            label.BorderStyle = BorderStyle.Fixed3D;
            label.Font = ArialBold(12f);
            label.ForeColor = Color.Black;
            label.Location = new Point(x, 12);
            label.Name = name;
            label.Size = new Size(width, 22);
            label.TabIndex = tabIndex;
            label.Tag = "0";
            label.TextAlign = ContentAlignment.MiddleCenter;
            return label;
        }

        private static ComboBox NewCombo(string name, int x, int y, int tabIndex, string tag)
        {
            ComboBox combo = new ComboBox();
            combo.Font = ArialBold(9.75f);
            combo.FormattingEnabled = true;
            combo.Location = new Point(x, y);
            combo.Name = name;
            // All combos share this 62x24 size; combo_filatt is the only one resized afterwards,
            // to 59 wide.
            combo.Size = new Size(62, 24);
            combo.TabIndex = tabIndex;
            combo.Tag = tag;
            return combo;
        }

        private static ComboBox NewPolarisationCombo(string name, int x, int y, int tabIndex, string tag)
        {
            ComboBox combo = NewCombo(name, x, y, tabIndex, tag);
            // The item height is the only property that separates a polarisation combo from a
            // plain one.
            combo.ItemHeight = 16;
            return combo;
        }

        /// <summary>
        /// zeroMargin removes the default margin; only the first TP box is created without it.
        /// </summary>
        private static TextBox NewTextBox(string name, int x, int y, int tabIndex, string tag, bool zeroMargin)
        {
            TextBox box = new TextBox();
            box.Font = ArialBold(9.75f);
            box.Location = new Point(x, y);
            // Only textBox_TP_0 is created with zeroMargin false. All other text boxes get zero
            // margin.
            if (zeroMargin)
            {
                box.Margin = new Padding(0);
            }
            box.Name = name;
            box.Size = new Size(62, 22);
            box.TabIndex = tabIndex;
            box.Tag = tag;
            // Values are right-aligned by default; textBox_TP_0 is the only box set back to left
            // alignment after creation.
            box.TextAlign = HorizontalAlignment.Right;
            return box;
        }

        private static RadioButton NewRadio(string name, string text, int x, int width, int tabIndex, string tag)
        {
            RadioButton radio = new RadioButton();
            radio.AutoSize = true;
            radio.Font = ArialBold(9.75f);
            radio.ForeColor = Color.Black;
            // Both radios of a channel sit at y 16 in the same output box, with ON at x 32 and OFF
            // at x 104. Because they share that container, Windows Forms makes them mutually
            // exclusive: checking one unchecks the other.
            radio.Location = new Point(x, 16);
            radio.Name = name;
            radio.Size = new Size(width, 20);
            radio.TabIndex = tabIndex;
            // TabStop is set on every radio, so keyboard focus can reach each ON and OFF button.
            radio.TabStop = true;
            radio.Tag = tag;
            radio.Text = text;
            radio.UseVisualStyleBackColor = true;
            return radio;
        }
    }
}
