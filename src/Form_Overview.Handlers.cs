/*
 * Handles input for the per-channel controls on the overview form. Each control's Tag holds its
 * channel index, which is used both to find sibling controls in the Global arrays and to pick the
 * matching entry in Global.moduldaten. The KeyDown handlers decide whether a key may pass and
 * store the answer in the shared nonNumberEntered flag; the KeyPress that follows for the same key
 * reads that flag and swallows the key. The focus-loss and Validating handlers range-check typed
 * frequencies, derive the related LO, input or output frequency, and write derived values back
 * into sibling textboxes. Closing, activation and the save button go through control and the
 * serial port.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Resources;

namespace TSM1000HD_C
{
    public partial class Form_Overview : Form
    {
        /// <summary>
        /// Checks the transponder (TP) input frequency when the textbox loses focus and stores it
        /// with a matching LO frequency. The rule depends on the same channel's LO combo: with
        /// "AUTO" the TP frequency itself is range-checked, and otherwise it is checked against the
        /// chosen LO. On an error the box is refocused and nothing is stored.
        /// </summary>
        private void textbox_TP_LostFocus(object sender, EventArgs e)
        {
            Form fc = Application.OpenForms["Form_Overview"];
            
            // In AUTO mode the TP frequency must lie in 10700–12750, and the LO is picked from it.
            // For example, 11500 gives LO 9750 and 12000 gives LO 10600.
            if (Global.combo_lo[Convert.ToByte(((TextBox)sender).Tag)].Text.ToUpper() == "AUTO")
            {
                // The empty-text test comes first, so the short-circuiting || never hands an empty
                // string to Convert.ToUInt16.
                if (((TextBox)sender).Text == "" || Convert.ToUInt16(((TextBox)sender).Text) < 10700 || Convert.ToUInt16(((TextBox)sender).Text) > 12750)
                {
                    MessageBox.Show("TP-Frequency must be in the range 10700MHz to 12750MHz", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ((TextBox)sender).Focus();
                    return;
                }
                else
                {
                    Global.moduldaten[Convert.ToByte(((TextBox)sender).Tag)].transponderfrequency_in = Convert.ToUInt16(((TextBox)sender).Text); 
                    // 11700 splits the range. For example, 11699 gets LO 9750 and 11700 gets LO
                    // 10600.
                    if (Global.moduldaten[Convert.ToByte(((TextBox)sender).Tag)].transponderfrequency_in < 11700)
                    {
                        Global.moduldaten[Convert.ToByte(((TextBox)sender).Tag)].LO_Frequency = 9750;
                    }
                    else
                    {
                        Global.moduldaten[Convert.ToByte(((TextBox)sender).Tag)].LO_Frequency = 10600;
                    }
                }
            }
            else
            {
                // The manual branch acts only when the LO combo's number lies in 9500–11000. A
                // number outside that range stores nothing and shows no message here.
                if (Convert.ToUInt16(Global.combo_lo[Convert.ToByte(((TextBox)sender).Tag)].Text) >= 9500 && Convert.ToUInt16(Global.combo_lo[Convert.ToByte(((TextBox)sender).Tag)].Text) <= 11000)
                {
                    // TP minus LO must fall in 950–2150, so LO 9750 accepts 10700–11900. The two
                    // ushort values are subtracted as int, so a TP below the LO gives a negative
                    // difference, which fails the lower bound instead of wrapping around.
                    if (((TextBox)sender).Text == "" || Convert.ToUInt16(((TextBox)sender).Text) - Convert.ToUInt16(Global.combo_lo[Convert.ToByte(((TextBox)sender).Tag)].Text) < 950 ||
                        Convert.ToUInt16(((TextBox)sender).Text) - Convert.ToUInt16(Global.combo_lo[Convert.ToByte(((TextBox)sender).Tag)].Text) > 2150)
                    {
                        MessageBox.Show("TP-Frequency must be in the range " + (950 + Convert.ToUInt16(Global.combo_lo[Convert.ToByte(((TextBox)sender).Tag)].Text)) 
                            + " to " + (2150 + Convert.ToUInt16(Global.combo_lo[Convert.ToByte(((TextBox)sender).Tag)].Text)) + "MHz", 
                            "Error",
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Hand);
                        ((TextBox)sender).Focus();
                        return;
                    }
                    else
                    {
                        Global.moduldaten[Convert.ToByte(((TextBox)sender).Tag)].transponderfrequency_in = Convert.ToUInt16(((TextBox)sender).Text);
                        Global.moduldaten[Convert.ToByte(((TextBox)sender).Tag)].LO_Frequency = Convert.ToUInt16(Global.combo_lo[Convert.ToByte(((TextBox)sender).Tag)].Text);

                    }
                }
            }
        }

        /// <summary>
        /// Swallows the key when the preceding KeyDown flagged it, so the character never reaches
        /// the textbox.
        /// </summary>
        private void textbox_TP_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (nonNumberEntered == true)
            {
                //Stop the OTHER_Key from being processed by its default handler
                e.Handled = true;
            }
        }

        /// <summary>
        /// The flag is reset on each key so it only ever describes the current key. It is shared by
        /// all input handlers, which works because KeyDown is raised before KeyPress for the same
        /// key in the focused control.
        /// </summary>
        private void textbox_TP_KeyDown(object sender, KeyEventArgs e)
        {
            nonNumberEntered = false;
           
            // Key values 48–57 are Keys.D0 to Keys.D9, the top-row digit keys. A digit is refused
            // once the box holds 5 characters, unless the whole text is selected and will be
            // replaced.
            if (e.KeyValue >= 48 && e.KeyValue <= 57)
            {
                //Neue Zahl eingegeben, aber es sind schon mehr als 4 Stellen vorhanden
                //und es wird nicht der ganze Textbox-Inhalt markiert
                if (((TextBox)sender).TextLength >= 5 && ((TextBox)sender).SelectedText != ((TextBox)sender).Text)
                {
                    nonNumberEntered = true;
                }
            }
            else
            {
                // Backspace always passes, even at the length limit, so a full entry can still be
                // shortened. Every other non-digit key is blocked.
                if (e.KeyCode == Keys.Back)
                {
                    nonNumberEntered = false;
                }
                else
                {
                    nonNumberEntered = true;
                }
            }
        }

        /// <summary>
        /// Switches the LO combo between a fixed list and free entry. combo_lo_Validating is
        /// detached while the style is changed and the combo refreshed, then attached again. The
        /// remove-then-add pair keeps repeated clicks from stacking copies of the handler.
        /// </summary>
        private void combo_lo_click(object sender, System.EventArgs e)
        {
            //Readonly-Eigenschaft aufheben, da sonst der OTHER_Autotext rausfliegt
            ((ComboBox)sender).Validating -= new System.ComponentModel.CancelEventHandler(combo_lo_Validating);
            // Only the "OTHER" entry makes the combo editable (DropDown) so a custom LO value can
            // be typed. Any other entry leaves it as a non-editable DropDownList.
            if (((ComboBox)sender).Text.ToUpper() != "OTHER")
            {
                ((ComboBox)sender).DropDownStyle = ComboBoxStyle.DropDownList;
            }
            else
            {
                ((ComboBox)sender).DropDownStyle = ComboBoxStyle.DropDown;
            }
            //Text_refresh, da sonst DropDown-Style durch... ausgeglichen wird
            ((ComboBox)sender).Refresh();
            // Clears the selected text after the style switch so the user types over "OTHER"
            // instead of appending to it.
            if (((ComboBox)sender).Text.ToUpper() == "OTHER")
            {
                ((ComboBox)sender).SelectedText = "";
            }
            ((ComboBox)sender).Refresh();
            ((ComboBox)sender).Validating += new System.ComponentModel.CancelEventHandler(combo_lo_Validating);
        }

        private void combo_lo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (nonNumberEntered == true)
            {
                // Stop the key from being processed by the ComboBox
                e.Handled = true;
            }
        }

        private void combo_lo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            nonNumberEntered = false;
            if (e.KeyValue >= 48 && e.KeyValue <= 57)
            {
                if (((ComboBox)sender).Text.Length >= 5 && ((ComboBox)sender).SelectedText != ((ComboBox)sender).Text)
                {
                    nonNumberEntered = true;
                }
            }
            else
            {
                if (e.KeyCode == Keys.Back)
                {
                    nonNumberEntered = false;
                }
                else
                {
                    nonNumberEntered = true;
                }
            }
        }

        /// <summary>
        /// Accepts the channel's LO setting. A numeric value must be in 9500–11000 and switches the
        /// channel to manual LO. "AUTO" switches to automatic LO and derives the frequency from the
        /// TP textbox. The text is compared case-insensitively through ToUpper.
        /// </summary>
        private void combo_lo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((ComboBox)sender).Text.ToUpper() != "AUTO")
            {
                if (((ComboBox)sender).Text == "" || Convert.ToUInt16(((ComboBox)sender).Text) < 9500 || Convert.ToUInt16(((ComboBox)sender).Text) > 11000)
                {
                    MessageBox.Show("LO-Frequency must be in the range 9500 to 11000MHz", 
                        "Error", 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Hand);
                    ((ComboBox)sender).Focus();
                    return;
                }
                
                // A newly typed valid LO value is added to the list, so later it can be picked
                // from the drop-down. A value already in the list is not added again.
                if (((ComboBox)sender).Items.Contains(((ComboBox)sender).Text) == false)
                {
                    ((ComboBox)sender).Items.Add(((ComboBox)sender).Text);
                }

                // lo_mode 1 marks a manually set LO and 0 marks AUTO. LO_Frequency holds the value
                // in use in both cases.
                Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].lo_mode = 1;
                Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].LO_Frequency = Convert.ToUInt16(((ComboBox)sender).Text);
            }
            else
            {
                Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].lo_mode = 0;

                // With an empty TP box, AUTO leaves LO_Frequency as it was. Otherwise the same
                // 11700 split as in textbox_TP_LostFocus applies.
                if (Global.textbox_TP[Convert.ToByte(((ComboBox)sender).Tag)].Text != "")
                {
                    if (Convert.ToUInt16(Global.textbox_TP[Convert.ToByte(((ComboBox)sender).Tag)].Text) < 11700)
                    {
                        Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].LO_Frequency = 9750;
                    }
                    else
                    {
                        Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].LO_Frequency = 10600;
                    }
                }
            }

            // Moves focus to the channel's TP box. When that box loses focus, its TP value is
            // checked again against the LO just set.
            Global.textbox_TP[Convert.ToByte(((ComboBox)sender).Tag)].Focus();

        }

        /// <summary>
        /// Marks the channel on and enables its IF, attenuation, output-LO and SatCR controls.
        /// </summary>
        private void radio_on_click(object sender, EventArgs e)
        {
            Global.moduldaten[Convert.ToByte(((RadioButton)sender).Tag)].onoff = 1;
            Global.textbox_if[Convert.ToByte(((RadioButton)sender).Tag)].Enabled = true;
            // The STB box stays disabled whether the channel is on or off.
            Global.textbox_stb[Convert.ToByte(((RadioButton)sender).Tag)].Enabled = false;
            Global.combo_att[Convert.ToByte(((RadioButton)sender).Tag)].Enabled = true;
            Global.combo_lo_out[Convert.ToByte(((RadioButton)sender).Tag)].Enabled = true;
            Global.combo_satcr[Convert.ToByte(((RadioButton)sender).Tag)].Enabled = true;
        }

        /// <summary>
        /// Marks the channel off and disables all of its editable controls.
        /// </summary>
        private void radio_off_click(object sender, EventArgs e)
        {
            Global.moduldaten[Convert.ToByte(((RadioButton)sender).Tag)].onoff = 0;
            Global.textbox_if[Convert.ToByte(((RadioButton)sender).Tag)].Enabled = false;
            Global.textbox_stb[Convert.ToByte(((RadioButton)sender).Tag)].Enabled = false;
            Global.combo_att[Convert.ToByte(((RadioButton)sender).Tag)].Enabled = false;
            Global.combo_lo_out[Convert.ToByte(((RadioButton)sender).Tag)].Enabled = false;
            Global.combo_satcr[Convert.ToByte(((RadioButton)sender).Tag)].Enabled = false;
        }

        /// <summary>
        /// Selecting all text on focus means the first digit typed replaces the value. It also lets
        /// the KeyDown length limit pass, because the selection equals the whole text.
        /// </summary>
        private void textbox_if_GotFocus(object sender, System.EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Validates the IF frequency, derives the output frequency from it, and then warns about
        /// channels whose IF frequencies lie too close. The IF value itself stays only in the
        /// textbox, where combo_lo_out_Validating reads it later.
        /// </summary>
        private void textbox_if_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            byte channel_id_cnt = 0;
            if (((TextBox)sender).Text == "" || Convert.ToUInt16(((TextBox)sender).Text) < 950 || Convert.ToUInt16(((TextBox)sender).Text) > 2150)
            {
                MessageBox.Show("IF-Frequency must be in the range 950MHz to 2150MHz", "Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ((TextBox)sender).Focus();
                return;
            }
            else
            {
                //Calc new output transponderfrequency
                if (Convert.ToUInt16(((TextBox)sender).Text) < 1100)
                {
                    // The fixed offsets 9750 and 10600 are used here, not LO_OUT. For example, IF
                    // 1000 gives 10750, and IF 1200 is at or above 1100, so it gives 11800.
                    Global.moduldaten[Convert.ToByte(((TextBox)sender).Tag)].transponderfrequency_out = Convert.ToUInt16(Convert.ToUInt16(((TextBox)sender).Text) + 9750);
                }
                else
                {
                    Global.moduldaten[Convert.ToByte(((TextBox)sender).Tag)].transponderfrequency_out = Convert.ToUInt16(Convert.ToUInt16(((TextBox)sender).Text) + 10600);
                }
                //refresh textbox
                Global.textbox_stb[Convert.ToByte(((TextBox)sender).Tag)].Text = Global.moduldaten[Convert.ToByte(((TextBox)sender).Tag)].transponderfrequency_out.ToString();
            }

            //Check for IF-Freq collision
            channel_id_cnt = 0;

            // This scan runs only for an accepted IF value. It skips empty boxes and otherwise
            // compares whatever text the boxes hold.
            for (channel_id_cnt = 0; channel_id_cnt < 10; channel_id_cnt++ )
            {
                // Skips the channel's own box by stepping over its index. This works because each
                // index occurs once.
                if(channel_id_cnt == Convert.ToByte(((TextBox)sender).Tag))
                {
                    // When the own channel is the last index, 9, there is nothing left to compare,
                    // so the scan ends.
                    if(channel_id_cnt == 9)
                    {
                        return;
                    }
                    else
                    {
                        channel_id_cnt ++;
                    }
                }
                // An empty IF box belongs to an unset channel and is not compared.
                if (Global.textbox_if[channel_id_cnt].Text == "")
                {
                    continue;
                }
                // Channels closer than 37 MHz count as a collision. For example, 1240 against 1210
                // gives 30 and triggers the warning, while 1250 against 1210 gives 40 and does
                // not. The warning is only shown; the value is still kept.
                if (Math.Abs(Convert.ToUInt16(Global.textbox_if[channel_id_cnt].Text) - Convert.ToUInt16(Global.textbox_if[Convert.ToByte(((TextBox)sender).Tag)].Text)) < 37)
                {
                    MessageBox.Show("Collision with CHANNEL" + (channel_id_cnt+1).ToString() + " at " 
                        + Global.textbox_if[channel_id_cnt].Text + "MHz!!!", "WARNING!!!", 
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

        }

        private void textbox_if_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (nonNumberEntered == true)
            {
                // Stop the key from being processed by the MaskedTextBox
                e.Handled = true;
            }
        }

        /// <summary>
        /// The limit here is 4 characters because valid IF values (950–2150) have at most four
        /// digits. The other frequency boxes allow 5.
        /// </summary>
        private void textbox_if_KeyDown(object sender, KeyEventArgs e)
        {
            nonNumberEntered = false;
            if (e.KeyValue >= 48 && e.KeyValue <= 57)
			{
                if (((TextBox)sender).TextLength >= 4 && ((TextBox)sender).SelectedText != ((TextBox)sender).Text)
                {
                    nonNumberEntered = true;
                }
            }
            else
            {
                if (e.KeyCode == Keys.Back)
                {
                    nonNumberEntered = false;
                }
                else
                {
                    nonNumberEntered = true;
                }
            }
        }

        private void textbox_stb_GotFocus(object sender, System.EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Checks the STB output frequency against the channel's output LO. When it is valid,
        /// stores it and rewrites the IF box from it.
        /// </summary>
        private void textbox_stb_LostFocus(object sender, System.EventArgs e)
        {
            // STB minus LO_OUT must be in 950–2150. For example, LO_OUT 10600 allows 11550–12750.
            if (((TextBox)sender).Text == "" || Convert.ToUInt16(((TextBox)sender).Text) - Global.moduldaten[Convert.ToByte(((TextBox)sender).Tag)].LO_OUT < 950 
                || Convert.ToUInt16(((TextBox)sender).Text) - Global.moduldaten[Convert.ToByte(((TextBox)sender).Tag)].LO_OUT > 2150)
            {
                MessageBox.Show("STB-Frequency must be in the range " + (950 + Global.moduldaten[Convert.ToByte(((TextBox)sender).Tag)].LO_OUT) 
                    + " to " + (2150 + Global.moduldaten[Convert.ToByte(((TextBox)sender).Tag)].LO_OUT) + "MHz", "Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Hand
                    );
                ((TextBox)sender).Focus();
                //wenn Frequenz out-of-range wird beim speichern alte Frequenz verwendet
            }
            else
            {
                Global.moduldaten[Convert.ToByte(((TextBox)sender).Tag)].transponderfrequency_out = Convert.ToUInt16(((TextBox)sender).Text);
                // Keeps the IF box consistent with the accepted STB value. For example, 11800 −
                // 10600 gives 1200.
                Global.textbox_if[Convert.ToByte(((TextBox)sender).Tag)].Text = (Global.moduldaten[Convert.ToByte(((TextBox)sender).Tag)].transponderfrequency_out
                    - Global.moduldaten[Convert.ToByte(((TextBox)sender).Tag)].LO_OUT).ToString();
            }
        }

        private void textbox_stb_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (nonNumberEntered == true)
            {
                // Stop the key from being processed by the MaskedTextBox
                e.Handled = true;
            }
        }

        private void textbox_stb_KeyDown(object sender, KeyEventArgs e)
        {
            nonNumberEntered = false;

            if (e.KeyValue >= 48 && e.KeyValue <= 57)
            {
                if (((TextBox)sender).TextLength >= 5 && ((TextBox)sender).SelectedText != ((TextBox)sender).Text)
                {
                    nonNumberEntered = true;
                }
            }
            else
            {
                if (e.KeyCode == Keys.Back)
                {
                    nonNumberEntered = false;
                }
                else
                {
                    nonNumberEntered = true;
                }
            }
        }
         

        /// <summary>
        /// Stores the selected list position directly as the attenuation value, so the order of the
        /// list items defines the encoding.
        /// </summary>
        private void combo_att_click(object sender, System.EventArgs e)
		{
		    Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].attenuation = Convert.ToByte(((ComboBox)sender).SelectedIndex);
		}

		/// <summary>
		/// Stores the selected SatCR index for the channel and reports any other channel that uses
		/// the same non-zero index.
		/// </summary>
		private void combo_satcr_click(object sender, System.EventArgs e)
		{
		    byte i = 0;
		    Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].satcr = Convert.ToByte(((ComboBox)sender).SelectedIndex);
		    // Index 0 is never checked for duplicates, so any number of channels may share it.
		    if (((ComboBox)sender).SelectedIndex != 0)
		    {
		        for (i=0; i<10; i++)
		        {
                    // Skips the channel's own combo, the same way as the IF collision scan.
                    if(i == Convert.ToByte(((ComboBox)sender).Tag))
                    {
                        if(i == 9)
                        {
                            return;
                        }
                        else
                        {
                            i ++;
                        }
                    }
		            // The message shows the other channel as a 1-based number. The duplicate
		            // selection is kept, and focus returns to this combo.
		            if(((ComboBox)sender).SelectedIndex == Global.combo_satcr[i].SelectedIndex)
		            {
		                MessageBox.Show("Duplicate SatCR Number with CHANNEL"+ (i+1),
		                            "Error", 
		                            MessageBoxButtons.OK, 
		                            MessageBoxIcon.Hand);
		                            ((ComboBox)sender).Focus();
		            }
		        }
		    }
		    
		}

        private void combo_lo_out_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (nonNumberEntered == true)
            {
                // Stop the key from being processed by the ComboBox
                e.Handled = true;
            }
        }

        /// <summary>
        /// Works the same way as combo_lo_click, but for the output-LO combo and its
        /// combo_lo_out_Validating handler.
        /// </summary>
        private void combo_lo_out_click(object sender, System.EventArgs e)
        {
            //Readonly-Eigenschaft aufheben, da sonst der OTHER_Autotext rausfliegt
            ((ComboBox)sender).Validating -= new System.ComponentModel.CancelEventHandler(combo_lo_out_Validating);
            if (((ComboBox)sender).Text.ToUpper() != "OTHER")
            {
                ((ComboBox)sender).DropDownStyle = ComboBoxStyle.DropDownList;
            }
            else
            {
                ((ComboBox)sender).DropDownStyle = ComboBoxStyle.DropDown;
            }
            //Text_refresh, da sonst DropDown-Style durch... ausgeglichen wird
            ((ComboBox)sender).Refresh();
            if (((ComboBox)sender).Text.ToUpper() == "OTHER")
            {
               ((ComboBox)sender).SelectedText = "";
            }
            ((ComboBox)sender).Refresh();
            ((ComboBox)sender).Validating += new System.ComponentModel.CancelEventHandler(combo_lo_out_Validating);
        }

        private void combo_lo_out_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            nonNumberEntered = false;
            if (e.KeyValue >= 48 && e.KeyValue <= 57)
            {
                if (((ComboBox)sender).Text.Length >= 5 && ((ComboBox)sender).SelectedText != ((ComboBox)sender).Text)
                {
                    nonNumberEntered = true;
                }
            }
            else
            {
                if (e.KeyCode == Keys.Back)
                {
                    nonNumberEntered = false;
                }
                else
                {
                    nonNumberEntered = true;
                }
            }
        }

        /// <summary>
        /// Accepts the output-LO setting, recomputes the output frequency from the channel's IF
        /// box, and shows the result in the STB box.
        /// </summary>
        private void combo_lo_out_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //Nach Eingabe eines neuen LO-Freq.-Wertes 
            if (((ComboBox)sender).Text.ToUpper() != "AUTO")
            {
                if (((ComboBox)sender).Text == "" || Convert.ToUInt16(((ComboBox)sender).Text) < 9500 || Convert.ToUInt16(((ComboBox)sender).Text) > 11000)
                {
                    MessageBox.Show("LO-Frequency must be in the range 9500 to 11000MHz", 
                        "Error", 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Hand);
                    ((ComboBox)sender).Focus();
                    return;
                }
               
                if (((ComboBox)sender).Items.Contains(((ComboBox)sender).Text) == false)
                {
                    ((ComboBox)sender).Items.Add(((ComboBox)sender).Text);
                }

                Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].lo_mode_out = 1;
                Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].LO_OUT = Convert.ToUInt16(((ComboBox)sender).Text);
                // With a manual LO the output frequency is IF plus LO_OUT. For example, 1200 +
                // 10000 gives 11200. With an empty IF box, the stored output frequency is left
                // unchanged.
                if (Global.textbox_if[Convert.ToByte(((ComboBox)sender).Tag)].Text != "")
                {
                    Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].transponderfrequency_out = Convert.ToUInt16(
                        Convert.ToUInt16(Global.textbox_if[Convert.ToByte(((ComboBox)sender).Tag)].Text) + 
                        Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].LO_OUT);
                }
            }
            else
            {
                Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].lo_mode_out = 0;
                //LO-Freq dem IF-Bereich zuordnen
                if (Global.textbox_if[Convert.ToByte(((ComboBox)sender).Tag)].Text != "")
                {
                    // AUTO uses the same 1100 split as textbox_if_Validating, so IF 1000 gives
                    // 10750 and IF 1200 gives 11800.
                    if (Convert.ToUInt16(Global.textbox_if[Convert.ToByte(((ComboBox)sender).Tag)].Text) < 1100)
                    {
                        Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].LO_OUT = 9750;
                        Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].transponderfrequency_out = Convert.ToUInt16(
                            Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].LO_OUT +
                            Convert.ToUInt16(Global.textbox_if[Convert.ToByte(((ComboBox)sender).Tag)].Text));
                    }
                    else
                    {
                        Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].LO_OUT = 10600;
                        Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].transponderfrequency_out = Convert.ToUInt16(
                            Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].LO_OUT + 
                            Convert.ToUInt16(Global.textbox_if[Convert.ToByte(((ComboBox)sender).Tag)].Text));
                    }
                }
            }

            // This line is reached in every branch except the range error, so even AUTO with an
            // empty IF box rewrites the STB box from the stored value.
            Global.textbox_stb[Convert.ToByte(((ComboBox)sender).Tag)].Text = Global.moduldaten[Convert.ToByte(((ComboBox)sender).Tag)].transponderfrequency_out.ToString();
        }

        /// <summary>
        /// On close, releases the serial port if control.com_end() returns true and the port is
        /// open. It then enables the Program menu item and disables SaveSettings in the MDI
        /// parent's menuStrip1. That lookup requires the form to be an MDI child whose menu
        /// contains those named items.
        /// </summary>
        private void Form_Overview_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Comport schließen 
            if (control.com_end() == true && Global.SerialPort1.IsOpen == true)
            {
                // Pending input is discarded before Close. An exception from Close is reported as
                // "Device not connected!" rather than allowed to stop the form from closing.
                Global.SerialPort1.DiscardInBuffer();
                try
                {
                   Global.SerialPort1.Close();
                }
                catch(Exception)
                {
                    MessageBox.Show("Device not connected!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

            }

            //Freigabe ProgrammToolStripMenuItem im MenuStrip1
            ((ToolStripMenuItem)((ToolStripMenuItem)((MenuStrip)MdiParent.Controls["menuStrip1"]).Items["Menu"]).DropDownItems["ProgramToolStripMenuItem"]).Enabled = true;
            ((ToolStripMenuItem)((ToolStripMenuItem)((MenuStrip)MdiParent.Controls["menuStrip1"]).Items["Settings"]).DropDownItems["SaveSettings_toolStripMenuItem"]).Enabled = false;
        }


        /// <summary>
        /// Re-reads the unit's data each time the form is activated.
        /// </summary>
        private void Form_Overview_Activated(object sender, System.EventArgs e)
        {
            control.read_unit_data();

        }

        private void button_save_Click(object sender, System.EventArgs e)
        {
            object o_param = 0;
            // The button is disabled while the parameters are saved and the data is read back,
            // then enabled again after both calls return.
            button_save.Enabled = false;
            //Konfigurationsdaten des Moduls speichern
            control.save_parameter(0, 26, ref o_param);


            //Daten neu einlesen, falls sie sich geändert haben
            control.read_unit_data(); 

            button_save.Enabled = true;
        }

        private void combo_filatt_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The filter attenuation is stored in entry 10 of moduldaten, past the indices 0–9
            // scanned by the channel loops, so that array holds at least eleven entries.
            Global.moduldaten[10].attenuation = Convert.ToByte(combo_filatt.SelectedIndex);
        }

        private void combo_lo_0_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void combo_SatCR_1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void radio_off_0_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer's components container only on an explicit dispose, then lets the
        /// base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
