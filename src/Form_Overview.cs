/*
 * Sets up an MDI child form with ten numbered channel blocks and one shared attenuation list, and
 * makes each channel's controls reachable through shared arrays on Global. When the form loads, it
 * enables and disables entries in the parent window's menu and points the process working
 * directory at the program folder. It then walks channel indexes 0 to 9, finds each channel's
 * controls by name, fills their choice lists and attaches the event handlers that react to user
 * edits. Handlers that need the channel read it from the control's Tag, as
 * combo_polarisation_click does when it writes the chosen SAT entry into Global.moduldaten for
 * that channel. Any code that reads the Global control arrays depends on the Load handler having
 * filled them first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TSM1000HD_C;

namespace TSM1000HD_C
{
    public partial class Form_Overview : Form
    {
        private bool nonNumberEntered = false;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Controls for channel 0 start here, and the same set repeats for channels 1 to 9 with the
        /// index as a name suffix. Form_Overview_Load finds them with Controls.Find on a prefix
        /// plus the index. A control whose Name no longer follows that pattern makes First() throw
        /// InvalidOperationException while the form loads.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox_Channel0;
        private System.Windows.Forms.GroupBox groupBox_Input0;
        private System.Windows.Forms.Label label_in0;
        private System.Windows.Forms.ComboBox combo_polarisation_0;
        private System.Windows.Forms.Label label_tp0;
        private System.Windows.Forms.TextBox textBox_TP_0;
        private System.Windows.Forms.Label label_mhz_in0;
        private System.Windows.Forms.Label label_lo_mhz0;
        private System.Windows.Forms.ComboBox combo_lo_0;
        private System.Windows.Forms.Label label_lo_in0;
        private System.Windows.Forms.GroupBox groupBox_Output0;
        private System.Windows.Forms.ComboBox combo_att_0;
        private System.Windows.Forms.Label label_att0;
        private System.Windows.Forms.Label label_stb_mhz0;
        private System.Windows.Forms.TextBox textBox_stb_0;
        private System.Windows.Forms.Label label_stb0;
        private System.Windows.Forms.Label label_lof_out0;
        private System.Windows.Forms.Label label_loout_mhz0;
        private System.Windows.Forms.Label label_if_mhz0;
        private System.Windows.Forms.TextBox textBox_if_0;
        private System.Windows.Forms.Label label_if0;
        private System.Windows.Forms.RadioButton radio_on_0;
        private System.Windows.Forms.RadioButton radio_off_0;
        /// <summary>
        /// Channel 1 repeats the channel 0 set. Only the numeric suffix differs, and the load loop
        /// keys on that suffix.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox_Channel1;
        private System.Windows.Forms.GroupBox groupBox_Output1;
        private System.Windows.Forms.RadioButton radio_off_1;
        private System.Windows.Forms.RadioButton radio_on_1;
        private System.Windows.Forms.Label label_if_mhz1;
        private System.Windows.Forms.TextBox textBox_if_1;
        private System.Windows.Forms.Label label_if1;
        private System.Windows.Forms.Label label_lof_out1;
        private System.Windows.Forms.Label label_loout_mhz1;
        private System.Windows.Forms.ComboBox combo_att_1;
        private System.Windows.Forms.Label label_att1;
        private System.Windows.Forms.Label label_stb_mhz1;
        private System.Windows.Forms.TextBox textBox_stb_1;
        private System.Windows.Forms.Label label_stb1;
        private System.Windows.Forms.GroupBox groupBox_Input1;
        private System.Windows.Forms.Label label_lo_mhz1;
        private System.Windows.Forms.ComboBox combo_lo_1;
        private System.Windows.Forms.Label label_lo_in1;
        private System.Windows.Forms.Label label_mhz_in1;
        private System.Windows.Forms.TextBox textBox_TP_1;
        private System.Windows.Forms.Label label_tp1;
        private System.Windows.Forms.ComboBox combo_polarisation_1;
        private System.Windows.Forms.Label label_in1;
        private System.Windows.Forms.GroupBox groupBox_Channel2;
        private System.Windows.Forms.GroupBox groupBox_Output2;
        private System.Windows.Forms.RadioButton radio_off_2;
        private System.Windows.Forms.RadioButton radio_on_2;
        private System.Windows.Forms.Label label_if_mhz2;
        private System.Windows.Forms.TextBox textBox_if_2;
        private System.Windows.Forms.Label label_if2;
        private System.Windows.Forms.Label label_lof_out2;
        private System.Windows.Forms.Label label_loout_mhz2;
        private System.Windows.Forms.ComboBox combo_att_2;
        private System.Windows.Forms.Label label_att2;
        private System.Windows.Forms.Label label_stb_mhz2;
        private System.Windows.Forms.TextBox textBox_stb_2;
        private System.Windows.Forms.Label label_stb2;
        private System.Windows.Forms.GroupBox groupBox_Input2;
        private System.Windows.Forms.Label label_lo_mhz2;
        private System.Windows.Forms.ComboBox combo_lo_2;
        private System.Windows.Forms.Label label_lo_in2;
        private System.Windows.Forms.Label label_mhz_in2;
        private System.Windows.Forms.TextBox textBox_TP_2;
        private System.Windows.Forms.Label label_tp2;
        private System.Windows.Forms.ComboBox combo_polarisation_2;
        private System.Windows.Forms.Label label_in2;
        private System.Windows.Forms.GroupBox groupBox_Channel3;
        private System.Windows.Forms.GroupBox groupBox_Output3;
        private System.Windows.Forms.RadioButton radio_off_3;
        private System.Windows.Forms.RadioButton radio_on_3;
        private System.Windows.Forms.Label label_if_mhz3;
        private System.Windows.Forms.TextBox textBox_if_3;
        private System.Windows.Forms.Label label_if3;
        private System.Windows.Forms.Label label_lof_out3;
        private System.Windows.Forms.Label label_loout_mhz3;
        private System.Windows.Forms.ComboBox combo_att_3;
        private System.Windows.Forms.Label label_att3;
        private System.Windows.Forms.Label label_stb_mhz3;
        private System.Windows.Forms.TextBox textBox_stb_3;
        private System.Windows.Forms.Label label_stb3;
        private System.Windows.Forms.GroupBox groupBox_Input3;
        private System.Windows.Forms.Label label_lo_mhz3;
        private System.Windows.Forms.ComboBox combo_lo_3;
        private System.Windows.Forms.Label label_lo_in3;
        private System.Windows.Forms.Label label_mhz_in3;
        private System.Windows.Forms.TextBox textBox_TP_3;
        private System.Windows.Forms.Label label_tp3;
        private System.Windows.Forms.ComboBox combo_polarisation_3;
        private System.Windows.Forms.Label label_in3;
        private System.Windows.Forms.GroupBox groupBox_Channel4;
        private System.Windows.Forms.GroupBox groupBox_Output4;
        private System.Windows.Forms.RadioButton radio_off_4;
        private System.Windows.Forms.RadioButton radio_on_4;
        private System.Windows.Forms.Label label_if_mhz4;
        private System.Windows.Forms.TextBox textBox_if_4;
        private System.Windows.Forms.Label label_if4;
        private System.Windows.Forms.Label label_lof_out4;
        private System.Windows.Forms.Label label_loout_mhz4;
        private System.Windows.Forms.ComboBox combo_att_4;
        private System.Windows.Forms.Label label_att4;
        private System.Windows.Forms.Label label_stb_mhz4;
        private System.Windows.Forms.TextBox textBox_stb_4;
        private System.Windows.Forms.Label label_stb4;
        private System.Windows.Forms.GroupBox groupBox_Input4;
        private System.Windows.Forms.Label label_lo_mhz4;
        private System.Windows.Forms.ComboBox combo_lo_4;
        private System.Windows.Forms.Label label_lo_in4;
        private System.Windows.Forms.Label label_mhz_in4;
        private System.Windows.Forms.TextBox textBox_TP_4;
        private System.Windows.Forms.Label label_tp4;
        private System.Windows.Forms.ComboBox combo_polarisation_4;
        private System.Windows.Forms.Label label_in4;
        private System.Windows.Forms.GroupBox groupBox_Channel5;
        private System.Windows.Forms.GroupBox groupBox_Output5;
        private System.Windows.Forms.RadioButton radio_off_5;
        private System.Windows.Forms.RadioButton radio_on_5;
        private System.Windows.Forms.Label label_if_mhz5;
        private System.Windows.Forms.TextBox textBox_if_5;
        private System.Windows.Forms.Label label_if5;
        private System.Windows.Forms.Label label_lof_out5;
        private System.Windows.Forms.Label label_loout_mhz5;
        private System.Windows.Forms.ComboBox combo_att_5;
        private System.Windows.Forms.Label label_att5;
        private System.Windows.Forms.Label label_stb_mhz5;
        private System.Windows.Forms.TextBox textBox_stb_5;
        private System.Windows.Forms.Label label_stb5;
        private System.Windows.Forms.GroupBox groupBox_Input5;
        private System.Windows.Forms.Label label_lo_mhz5;
        private System.Windows.Forms.ComboBox combo_lo_5;
        private System.Windows.Forms.Label label_lo_in5;
        private System.Windows.Forms.Label label_mhz_in5;
        private System.Windows.Forms.TextBox textBox_TP_5;
        private System.Windows.Forms.Label label_tp5;
        private System.Windows.Forms.ComboBox combo_polarisation_5;
        private System.Windows.Forms.Label label_in5;
        private System.Windows.Forms.GroupBox groupBox_Channel6;
        private System.Windows.Forms.GroupBox groupBox_Output6;
        private System.Windows.Forms.RadioButton radio_off_6;
        private System.Windows.Forms.RadioButton radio_on_6;
        private System.Windows.Forms.Label label_if_mhz6;
        private System.Windows.Forms.TextBox textBox_if_6;
        private System.Windows.Forms.Label label_if6;
        private System.Windows.Forms.Label label_lof_out6;
        private System.Windows.Forms.Label label_loout_mhz6;
        private System.Windows.Forms.ComboBox combo_att_6;
        private System.Windows.Forms.Label label_att6;
        private System.Windows.Forms.Label label_stb_mhz6;
        private System.Windows.Forms.TextBox textBox_stb_6;
        private System.Windows.Forms.Label label_stb6;
        private System.Windows.Forms.GroupBox groupBox_Input6;
        private System.Windows.Forms.Label label_lo_mhz6;
        private System.Windows.Forms.ComboBox combo_lo_6;
        private System.Windows.Forms.Label label_lo_in6;
        private System.Windows.Forms.Label label_mhz_in6;
        private System.Windows.Forms.TextBox textBox_TP_6;
        private System.Windows.Forms.Label label_tp6;
        private System.Windows.Forms.ComboBox combo_polarisation_6;
        private System.Windows.Forms.Label label_in6;
        private System.Windows.Forms.GroupBox groupBox_Channel7;
        private System.Windows.Forms.GroupBox groupBox_Output7;
        private System.Windows.Forms.RadioButton radio_off_7;
        private System.Windows.Forms.RadioButton radio_on_7;
        private System.Windows.Forms.Label label_if_mhz7;
        private System.Windows.Forms.TextBox textBox_if_7;
        private System.Windows.Forms.Label label_if7;
        private System.Windows.Forms.Label label_lof_out7;
        private System.Windows.Forms.Label label_loout_mhz7;
        private System.Windows.Forms.ComboBox combo_att_7;
        private System.Windows.Forms.Label label_att7;
        private System.Windows.Forms.Label label_stb_mhz7;
        private System.Windows.Forms.TextBox textBox_stb_7;
        private System.Windows.Forms.Label label_stb7;
        private System.Windows.Forms.GroupBox groupBox_Input7;
        private System.Windows.Forms.Label label_lo_mhz7;
        private System.Windows.Forms.ComboBox combo_lo_7;
        private System.Windows.Forms.Label label_lo_in7;
        private System.Windows.Forms.Label label_mhz_in7;
        private System.Windows.Forms.TextBox textBox_TP_7;
        private System.Windows.Forms.Label label_tp7;
        private System.Windows.Forms.ComboBox combo_polarisation_7;
        private System.Windows.Forms.Label label_in7;
        private System.Windows.Forms.GroupBox groupBox_Channel8;
        private System.Windows.Forms.GroupBox groupBox_Output8;
        private System.Windows.Forms.RadioButton radio_off_8;
        private System.Windows.Forms.RadioButton radio_on_8;
        private System.Windows.Forms.Label label_if_mhz8;
        private System.Windows.Forms.TextBox textBox_if_8;
        private System.Windows.Forms.Label label_if8;
        private System.Windows.Forms.Label label_lof_out8;
        private System.Windows.Forms.Label label_loout_mhz8;
        private System.Windows.Forms.ComboBox combo_att_8;
        private System.Windows.Forms.Label label_att8;
        private System.Windows.Forms.Label label_stb_mhz8;
        private System.Windows.Forms.TextBox textBox_stb_8;
        private System.Windows.Forms.Label label_stb8;
        private System.Windows.Forms.GroupBox groupBox_Input8;
        private System.Windows.Forms.Label label_lo_mhz8;
        private System.Windows.Forms.ComboBox combo_lo_8;
        private System.Windows.Forms.Label label_lo_in8;
        private System.Windows.Forms.Label label_mhz_in8;
        private System.Windows.Forms.TextBox textBox_TP_8;
        private System.Windows.Forms.Label label_tp8;
        private System.Windows.Forms.ComboBox combo_polarisation_8;
        private System.Windows.Forms.Label label_in8;
        private System.Windows.Forms.GroupBox groupBox_Channel9;
        private System.Windows.Forms.GroupBox groupBox_Output9;
        private System.Windows.Forms.RadioButton radio_off_9;
        private System.Windows.Forms.RadioButton radio_on_9;
        private System.Windows.Forms.Label label_if_mhz9;
        private System.Windows.Forms.TextBox textBox_if_9;
        private System.Windows.Forms.Label label_if9;
        private System.Windows.Forms.Label label_lof_out9;
        private System.Windows.Forms.Label label_loout_mhz9;
        private System.Windows.Forms.ComboBox combo_att_9;
        private System.Windows.Forms.Label label_att9;
        private System.Windows.Forms.Label label_stb_mhz9;
        private System.Windows.Forms.TextBox textBox_stb_9;
        private System.Windows.Forms.Label label_stb9;
        private System.Windows.Forms.GroupBox groupBox_Input9;
        private System.Windows.Forms.Label label_lo_mhz9;
        private System.Windows.Forms.ComboBox combo_lo_9;
        private System.Windows.Forms.Label label_lo_in9;
        private System.Windows.Forms.Label label_mhz_in9;
        private System.Windows.Forms.TextBox textBox_TP_9;
        private System.Windows.Forms.Label label_tp9;
        private System.Windows.Forms.ComboBox combo_polarisation_9;
        private System.Windows.Forms.Label label_in9;
        private System.Windows.Forms.Label label_devicetype_text;
        private System.Windows.Forms.Label label_devicetype;
        private System.Windows.Forms.Label label_sw_version_text;
        private System.Windows.Forms.Label label_sw_version;
        private System.Windows.Forms.Label label_hw_version;
        private System.Windows.Forms.Label label_hw_version_text;
        private System.Windows.Forms.Label label_serial;
        private System.Windows.Forms.Label label_serial_text;
        private System.Windows.Forms.Button button_save;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// This list belongs to the whole form, not to a channel. Load fills it with 0dB to -25dB
        /// but attaches no handler and stores no Global reference for it.
        /// </summary>
        private System.Windows.Forms.ComboBox combo_filatt;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Each channel has one SatCR list. Load fills it with OFF and 1 to 8 and reports the
        /// choice through combo_satcr_click when focus leaves the box.
        /// </summary>
        private System.Windows.Forms.ComboBox combo_SatCR_0;
        private System.Windows.Forms.Label label_satcr0;
        private System.Windows.Forms.ComboBox combo_SatCR_1;
        private System.Windows.Forms.Label label_satcr1;
        private System.Windows.Forms.ComboBox combo_SatCR_2;
        private System.Windows.Forms.Label label_satcr2;
        private System.Windows.Forms.ComboBox combo_SatCR_3;
        private System.Windows.Forms.Label label_satcr3;
        private System.Windows.Forms.ComboBox combo_SatCR_4;
        private System.Windows.Forms.Label label_satcr4;
        private System.Windows.Forms.ComboBox combo_SatCR_5;
        private System.Windows.Forms.Label label_satcr5;
        private System.Windows.Forms.ComboBox combo_SatCR_6;
        private System.Windows.Forms.Label label_satcr6;
        private System.Windows.Forms.ComboBox combo_SatCR_7;
        private System.Windows.Forms.Label label_satcr7;
        private System.Windows.Forms.ComboBox combo_SatCR_8;
        private System.Windows.Forms.Label label_satcr8;
        private System.Windows.Forms.ComboBox combo_SatCR_9;
        private System.Windows.Forms.Label label_satcr9;
        /// <summary>
        /// Each channel has one of these lists, filled with AUTO and OTHER. Unlike the attenuation
        /// and SatCR lists, Load does not set its DropDownStyle, so its style is whatever the
        /// control was created with.
        /// </summary>
        private System.Windows.Forms.ComboBox combo_loout_0;
        private System.Windows.Forms.ComboBox combo_loout_1;
        private System.Windows.Forms.ComboBox combo_loout_2;
        private System.Windows.Forms.ComboBox combo_loout_3;
        private System.Windows.Forms.ComboBox combo_loout_4;
        private System.Windows.Forms.ComboBox combo_loout_5;
        private System.Windows.Forms.ComboBox combo_loout_6;
        private System.Windows.Forms.ComboBox combo_loout_7;
        private System.Windows.Forms.ComboBox combo_loout_8;
        private System.Windows.Forms.ComboBox combo_loout_9;
        /// <summary>
        /// This Visual Basic PowerPacks container hosts lineShape1, so the project needs a
        /// reference to that library for this form to build and run.
        /// </summary>
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private Microsoft.VisualBasic.PowerPacks.LineShape lineShape1;
        /// <summary>
        /// Each form instance gets its own ComControl. The field initializer creates it before the
        /// constructor body runs.
        /// </summary>
        ComControl control = new ComControl();
        private void button1_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Runs when the form first loads and requires an MDI parent. The menu statements cast the
        /// parent's "menuStrip1" control and index its "Settings" and "Menu" items, so a missing
        /// parent or item name throws before any channel setup happens. The handler enables the
        /// save-settings entry first, then wires the ten channels, and disables
        /// ProgramToolStripMenuItem only at the very end. If a control lookup fails midway, that
        /// entry therefore stays enabled.
        /// </summary>
        private void Form_Overview_Load(object sender, EventArgs e)
        {
            // A byte counter covers indexes 0 to 9. The same value is stored in several Tags as a
            // boxed byte, which handlers convert back with Convert.ToByte.
            byte i = 0;
            // Gives the form a separate Icon object, copied from the one it currently has.
            Icon = (Icon)Icon.Clone();

            ((ToolStripMenuItem)((MenuStrip)MdiParent.Controls["menuStrip1"]).Items["Settings"]).DropDownItems["SaveSettings_toolStripMenuItem"].Enabled = true; ;

            // This setting is process-wide. From here on, relative file paths anywhere in the
            // program resolve against the executable's folder, whatever directory the program was
            // started from.
            Environment.CurrentDirectory = Application.StartupPath;

            // *******INIT Polarisation*********
            for (i = 0; i <= 9; i++)
            {
                // Passing true makes Controls.Find search nested containers, so controls inside
                // the channel and input/output group boxes are found. The result overwrites the
                // shared Global entry, so loading another Form_Overview would repoint that entry
                // to the newer form's control.
                Global.combo_polarisation[i] = (ComboBox)Controls.Find("combo_polarisation_" + i, true).First();
                Global.combo_polarisation[i].Items.Clear();
                // SAT1 to SAT4 sit at indexes 0 to 3, and combo_polarisation_click stores that
                // index as the channel's polarisation number.
                Global.combo_polarisation[i].Items.Add("SAT1");
                Global.combo_polarisation[i].Items.Add("SAT2");
                Global.combo_polarisation[i].Items.Add("SAT3");
                Global.combo_polarisation[i].Items.Add("SAT4");
                // The list starts with no visible choice. The DropDownList style on the next line
                // then limits the user to the four entries; nothing can be typed.
                Global.combo_polarisation[i].Text = "";
                Global.combo_polarisation[i].DropDownStyle = ComboBoxStyle.DropDownList;
                // The Tag carries the channel index, so one shared handler can tell which
                // Global.moduldaten entry to update.
                Global.combo_polarisation[i].Tag = i;

                // All ten TP boxes get the same handlers, which can tell the channels apart only
                // through the Tag set here.
                Global.textbox_TP[i] = (TextBox)Controls.Find("textbox_TP_" + i, true).First();
                Global.textbox_TP[i].Clear();
                Global.textbox_TP[i].Text = "";
                Global.textbox_TP[i].Tag = i;
                Global.textbox_TP[i].TextAlign = HorizontalAlignment.Right;
                // On focus, textbox_TP_GotFocus selects the whole text, so typing replaces the old
                // value rather than inserting into it.
                Global.textbox_TP[i].GotFocus += new EventHandler(this.textbox_TP_GotFocus);
                Global.textbox_TP[i].LostFocus += new EventHandler(this.textbox_TP_LostFocus);
                Global.textbox_TP[i].KeyPress += new KeyPressEventHandler(this.textbox_TP_KeyPress);
                Global.textbox_TP[i].KeyDown += new KeyEventHandler(this.textbox_TP_KeyDown);

                // AUTO, 09750, 10600 and OTHER land at indexes 0 to 3. Load sets neither a Tag nor
                // a DropDownStyle on this combo.
                Global.combo_lo[i] = (ComboBox)Controls.Find("combo_lo_" + i, true).First();
                Global.combo_lo[i].Items.Clear();
                Global.combo_lo[i].Items.Add("AUTO");
                Global.combo_lo[i].Items.Add("09750");
                Global.combo_lo[i].Items.Add("10600");
                Global.combo_lo[i].Items.Add("OTHER");
                // Handlers are attached only after the items are added, so filling the list cannot
                // raise combo_lo_click.
                Global.combo_lo[i].SelectedIndexChanged += new EventHandler(combo_lo_click);
                Global.combo_lo[i].KeyPress += new KeyPressEventHandler(this.combo_lo_KeyPress);
                Global.combo_lo[i].KeyDown += new KeyEventHandler(this.combo_lo_KeyDown);
                // Validating is raised before focus leaves the box and carries a Cancel flag, so
                // combo_lo_Validating can keep focus in the box.
                Global.combo_lo[i].Validating += new CancelEventHandler(this.combo_lo_Validating);

                Global.radio_on[i] = (RadioButton)Controls.Find("radio_on_" + i, true).First();
                // Both radio buttons start unchecked, so a channel shows neither on nor off until
                // something checks one of them.
                Global.radio_on[i].Checked = false;
                // The Click event is handled, not CheckedChanged. User clicks and PerformClick
                // reach radio_on_click, but setting Checked in code does not.
                Global.radio_on[i].Click += new EventHandler(radio_on_click);

                Global.radio_off[i] = (RadioButton)Controls.Find("radio_off_" + i, true).First();
                Global.radio_off[i].Checked = false;
                Global.radio_off[i].Click += new EventHandler(radio_off_click);

                // The IF box gets Validating instead of a LostFocus handler, so its check runs
                // while the focus change can still be cancelled.
                Global.textbox_if[i] = (TextBox)Controls.Find("textBox_if_" + i, true).First();
                Global.textbox_if[i].Clear();
                Global.textbox_if[i].Text = "";
                Global.textbox_if[i].Tag = i;
                Global.textbox_if[i].GotFocus += new EventHandler(this.textbox_if_GotFocus);
                Global.textbox_if[i].Validating += new CancelEventHandler(this.textbox_if_Validating);
                Global.textbox_if[i].KeyPress += new KeyPressEventHandler(this.textbox_if_KeyPress);
                Global.textbox_if[i].KeyDown += new KeyEventHandler(this.textbox_if_KeyDown);

                Global.textbox_stb[i] = (TextBox)Controls.Find("textbox_stb_" + i, true).First();
                Global.textbox_stb[i].Clear();
                Global.textbox_stb[i].Text = "";
                Global.textbox_stb[i].Tag = i;
                Global.textbox_stb[i].GotFocus += new EventHandler(this.textbox_stb_GotFocus);
                Global.textbox_stb[i].LostFocus += new EventHandler(this.textbox_stb_LostFocus);
                Global.textbox_stb[i].KeyPress += new KeyPressEventHandler(this.textbox_stb_KeyPress);
                Global.textbox_stb[i].KeyDown += new KeyEventHandler(this.textbox_stb_KeyDown);
                // The STB box starts disabled. Refresh repaints it at once in its disabled look.
                Global.textbox_stb[i].Enabled = false;
                Global.textbox_stb[i].Refresh();

                Global.combo_att[i] = (ComboBox)Controls.Find("combo_att_" + i, true).First();
                Global.combo_att[i].Items.Clear();
                // Thirteen entries, where index n means -n dB: index 0 is 0dB, index 5 is -5dB and
                // index 12 is -12dB.
                Global.combo_att[i].Items.Add("0dB");
                Global.combo_att[i].Items.Add("-1dB");
                Global.combo_att[i].Items.Add("-2dB");
                Global.combo_att[i].Items.Add("-3dB");
                Global.combo_att[i].Items.Add("-4dB");
                Global.combo_att[i].Items.Add("-5dB");
                Global.combo_att[i].Items.Add("-6dB");
                Global.combo_att[i].Items.Add("-7dB");
                Global.combo_att[i].Items.Add("-8dB");
                Global.combo_att[i].Items.Add("-9dB");
                Global.combo_att[i].Items.Add("-10dB");
                Global.combo_att[i].Items.Add("-11dB");
                Global.combo_att[i].Items.Add("-12dB");
                // The DropDownList style means a value can only be chosen from these thirteen
                // entries.
                Global.combo_att[i].DropDownStyle = ComboBoxStyle.DropDownList;
                Global.combo_att[i].Tag = i;
                // This event fires on every selection change, whether it comes from the user or
                // from code, once the list has been filled.
                Global.combo_att[i].SelectedIndexChanged += new EventHandler(combo_att_click);

                Global.combo_satcr[i] = (ComboBox)Controls.Find("combo_SatCR_" + i, true).First();
                Global.combo_satcr[i].Items.Clear();
                // OFF is index 0 and entries 1 to 8 follow, so the selected index equals the
                // number shown, and index 0 means OFF.
                Global.combo_satcr[i].Items.Add("OFF");
                Global.combo_satcr[i].Items.Add("1");
                Global.combo_satcr[i].Items.Add("2");
                Global.combo_satcr[i].Items.Add("3");
                Global.combo_satcr[i].Items.Add("4");
                Global.combo_satcr[i].Items.Add("5");
                Global.combo_satcr[i].Items.Add("6");
                Global.combo_satcr[i].Items.Add("7");
                Global.combo_satcr[i].Items.Add("8");
                Global.combo_satcr[i].DropDownStyle = ComboBoxStyle.DropDownList;
                Global.combo_satcr[i].Tag = i;
                // Leave fires when focus moves off the combo. combo_satcr_click therefore runs
                // once the user moves on, not on each change while browsing the list.
                Global.combo_satcr[i].Leave += new EventHandler(combo_satcr_click);

                Global.combo_lo_out[i] = (ComboBox)Controls.Find("combo_loout_" + i, true).First();
                Global.combo_lo_out[i].Items.Clear();
                // Only two entries: AUTO at index 0 and OTHER at index 1. The key and Validating
                // handlers below are wired in the same way as for combo_lo.
                Global.combo_lo_out[i].Items.Add("AUTO");
                Global.combo_lo_out[i].Items.Add("OTHER");
                Global.combo_lo_out[i].Tag = i;
                Global.combo_lo_out[i].SelectedIndexChanged += new EventHandler(combo_lo_out_click);
                Global.combo_lo_out[i].KeyPress += new KeyPressEventHandler(this.combo_lo_out_KeyPress);
                Global.combo_lo_out[i].KeyDown += new KeyEventHandler(this.combo_lo_out_KeyDown);
                Global.combo_lo_out[i].Validating += new CancelEventHandler(this.combo_lo_out_Validating);
            }
            // This list is filled once, outside the loop, because the form has a single
            // combo_filatt. It has 26 entries where index n means -n dB, so index 25 is -25dB.
            this.combo_filatt.Items.Clear();
            this.combo_filatt.Items.Add("0dB");
            this.combo_filatt.Items.Add("-1dB");
            this.combo_filatt.Items.Add("-2dB");
            this.combo_filatt.Items.Add("-3dB");
            this.combo_filatt.Items.Add("-4dB");
            this.combo_filatt.Items.Add("-5dB");
            this.combo_filatt.Items.Add("-6dB");
            this.combo_filatt.Items.Add("-7dB");
            this.combo_filatt.Items.Add("-8dB");
            this.combo_filatt.Items.Add("-9dB");
            this.combo_filatt.Items.Add("-10dB");
            this.combo_filatt.Items.Add("-11dB");
            this.combo_filatt.Items.Add("-12dB");
            this.combo_filatt.Items.Add("-13dB");
            this.combo_filatt.Items.Add("-14dB");
            this.combo_filatt.Items.Add("-15dB");
            this.combo_filatt.Items.Add("-16dB");
            this.combo_filatt.Items.Add("-17dB");
            this.combo_filatt.Items.Add("-18dB");
            this.combo_filatt.Items.Add("-19dB");
            this.combo_filatt.Items.Add("-20dB");
            this.combo_filatt.Items.Add("-21dB");
            this.combo_filatt.Items.Add("-22dB");
            this.combo_filatt.Items.Add("-23dB");
            this.combo_filatt.Items.Add("-24dB");
            this.combo_filatt.Items.Add("-25dB");
            // The DropDownList style restricts the list to the 26 entries just added.
            this.combo_filatt.DropDownStyle = ComboBoxStyle.DropDownList;


            ((ToolStripMenuItem)((MenuStrip)MdiParent.Controls["menuStrip1"]).Items["Menu"]).DropDownItems["ProgramToolStripMenuItem"].Enabled = false;
        }
        /// <summary>
        /// Stores the chosen list position of the sending polarisation combo into Global.moduldaten
        /// for that channel. The Tag gives the channel and SelectedIndex gives the value. For
        /// example, choosing SAT3 in combo_polarisation_4 writes 2 to
        /// Global.moduldaten[4].polarisation. An item must be selected, because Convert.ToByte
        /// throws OverflowException for the -1 index of an empty selection. A sender with a null
        /// Tag converts to 0 and so addresses channel 0.
        /// </summary>
        public void combo_polarisation_click(object sender, EventArgs e)
        {
            Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].polarisation = Convert.ToByte(((ComboBox)sender).SelectedIndex);
        }
        /// <summary>
        /// Selects the whole entry whenever a TP box gains focus, so the next keystroke overwrites
        /// the old value instead of being inserted into it. Load attaches this handler to all ten
        /// TP boxes.
        /// </summary>
        private void textbox_TP_GotFocus(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }
    }
}
