/*
 * Talks to a headend device over a USB serial port with a request and acknowledge byte protocol,
 * and copies its per-module settings into the overview form. A port is found by scanning USB
 * serial ports listed in the registry and handshaking with "RX" until the device answers "OK".
 * Incoming bytes are appended by the DataReceived handler to the shared string Global.rbuf, which
 * every wait loop polls while pumping UI messages. Reads and writes start with a 10-byte frame of
 * channel and parameter, exchange any payload, and finish once the device's reply ends in "EN".
 * Module settings in Global.moduldaten are filled by read_parameter, sent by save_parameter, shown
 * by read_unit_data and converted to and from a 30-byte record, while update_fw streams a firmware
 * file in 1024-byte blocks that the device releases one by one with "OK".
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace TSM1000HD_C
{

    /// <summary>
    /// Has no fields of its own. The open port, receive buffer, connection flag and module data all
    /// live in Global, so every method reads and changes that shared state.
    /// </summary>
    public class ComControl
    {
        /// <summary>
        /// Reads the value names under HKLM\HARDWARE\DEVICEMAP\SERIALCOMM and returns the data of
        /// the matching ones as port names. If the key is missing the list comes back empty, and
        /// check_device_present then shows its error box.
        /// </summary>
        public System.Collections.Generic.List<string> GetComPorts()
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM");
            System.Collections.Generic.List<string> ports = new System.Collections.Generic.List<string>();
            if (key != null)
            {
                string[] names = key.GetValueNames();

                foreach (string s in names)
                {
                    // IndexOf > 0 keeps names where USBSER appears after the first character. A
                    // name that starts with USBSER, or lacks it, is skipped.
                    if (s.IndexOf(@"USBSER") > 0)
                    {
                        // The value data, not the name, is the string later assigned to
                        // SerialPort.PortName.
                        ports.Add(key.GetValue(s).ToString());
                    }
                }
                key.Close();
            }
            return ports;
        }

        /// <summary>
        /// Runs on the serial port's worker thread rather than the UI thread. ReadExisting decodes
        /// with the port's code page 437 encoding, so each received byte becomes exactly one char
        /// and rbuf.Length counts bytes.
        /// </summary>
        public static void SerialPort1_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            System.IO.Ports.SerialPort sp = (System.IO.Ports.SerialPort)sender;            
            Global.rbuf += sp.ReadExisting();


        }

        /// <summary>
        /// Tries each listed port in turn: it reconfigures and opens Global.SerialPort1, then runs
        /// the com_start handshake. It returns true on the first port that answers and leaves that
        /// port open with IsConnected set.
        /// </summary>
        public bool check_device_present()
        {
            ComControl com = new ComControl();
            var ports = com.GetComPorts();
            using (CustomCursor.WaitCursor)
            {
                foreach (string s in ports)
                {                                
                    // Clears leftovers from a previously tried port so they cannot satisfy the
                    // handshake on this one.
                    Global.rbuf = "";
                    if (Global.SerialPort1.IsOpen)
                        Global.SerialPort1.Close();
                    Global.SerialPort1.PortName = s;
                    Global.SerialPort1.BaudRate = 57600;
                    // A threshold of 1 raises DataReceived as soon as any byte is available, so
                    // rbuf grows byte by byte.
                    Global.SerialPort1.ReceivedBytesThreshold = 1;
                    Global.SerialPort1.ReadBufferSize = 1024;
                    Global.SerialPort1.ReadBufferSize = 16384;
                    // Code page 437 is a single-byte encoding that maps all 256 byte values, so
                    // ENCODING.GetBytes elsewhere turns rbuf chars back into the raw bytes.
                    Global.SerialPort1.Encoding = System.Text.Encoding.GetEncoding(437);
                    // Removing before adding keeps exactly one subscription even though this runs
                    // once per port and on repeated calls.
                    Global.SerialPort1.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(SerialPort1_DataReceived);
                    Global.SerialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(SerialPort1_DataReceived);
                    Global.SerialPort1.Open();

                    if (Global.SerialPort1.IsOpen && com_start())
                    {                        
                        return true;
                    }                                   
                }
                // Reached only when the list is empty or no port completed the handshake.
                System.Windows.Forms.MessageBox.Show("No Device found!" + System.Environment.NewLine + "Please check connection (LED beneath USB-Port permanently green)" + System.Environment.NewLine + "and try again.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            return false;

        }

        /// <summary>
        /// Repeats the "RX" request until the reply ends in "OK", giving each attempt up to 2
        /// seconds. The overall deadline is 8 seconds from entry, and the outcome is recorded in
        /// Global.IsConnected.
        /// </summary>
        public bool com_start()
        {
            string command;
                     

            DateTime starttime = DateTime.Now;
            Global.rbuf = "";           
            while(true)
            {
                System.Windows.Forms.Application.DoEvents();

                // DiscardInBuffer only empties the driver's buffer. rbuf must be cleared
                // separately because the handler may already have moved bytes into it.
                Global.SerialPort1.DiscardInBuffer();
                Global.rbuf = "";
                command = "RX";
                Global.SerialPort1.Write(command.ToCharArray(), 0, 2);               
                
                DateTime start = DateTime.Now;
                // Polls until at least two chars are in rbuf or 2 seconds have passed.
                do{
                    System.Windows.Forms.Application.DoEvents();
                }while((Global.rbuf.Length <= 1) && !(start.AddSeconds(2) < DateTime.Now));

                  if (Global.rbuf.Length > 1)
                {
                    // Only the last two chars are compared, so a reply such as "xxOK" is accepted.
                    if (Global.rbuf.Substring(Global.rbuf.Length - 2, 2) == "OK")
                        break;
                }

                  // The deadline is checked only after an attempt. With no reply each attempt
                  // takes about 2 seconds, so the loop gives up after the first attempt that ends
                  // past 8 seconds, after roughly four or five tries.
                  if (starttime.AddSeconds(8) < DateTime.Now)
                  {
                      Global.IsConnected = false;
                      return false;
                  }
            }
            Global.IsConnected = true;
            return true;
        }

        /// <summary>
        /// Sends a 10-byte frame of bytes 0 and 80 followed by eight zeros, the same frame size
        /// read_parameter uses. It then marks the link as disconnected without waiting for any
        /// reply.
        /// </summary>
        public bool com_end()
        {            
            char[] command = new char[10];           
            Global.rbuf = "";
            if (Global.SerialPort1.IsOpen)
            {
              
                Array.Clear((Array)command, 0, command.Length);
                command[0] = (char)0;
                command[1] = (char)80;

                System.Threading.Thread.Sleep(10);
                Global.SerialPort1.DiscardInBuffer();
                try
                {
                    Global.SerialPort1.Write(command, 0, 10);               
                }
                catch (Exception)
                {
                  // Application.Exit does not stop this method. Execution continues, sets
                  // IsConnected to false and returns true.
                  System.Windows.Forms.Application.Exit();             
                }
                Global.IsConnected = false;
                return true;
            }
            else
            { 
                // When the port is closed nothing is sent: the method pauses one second and
                // returns false.
                System.Threading.Thread.Sleep(1000); 
                return false;
            }
            
            
        }

        /// <summary>
        /// Waits until rbuf holds at least number chars, allowing 5 seconds in total. On timeout it
        /// shows an error and clears IsConnected. Because number is a byte, at most 255 chars can
        /// be awaited, and get_data(0) returns true at once.
        /// </summary>
        public bool get_data(byte number)
        {
            DateTime starttime = DateTime.Now;
            while (Global.rbuf.Length < number)
            {

                System.Windows.Forms.Application.DoEvents();
                if (starttime.AddSeconds(5) < DateTime.Now)
                {
                    System.Windows.Forms.MessageBox.Show("Connection aborted!", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    Global.IsConnected = false;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Waits for the device's closing "EN" at the end of rbuf, with one 5-second deadline
        /// counted from entry. On timeout it shows the error and clears IsConnected.
        /// </summary>
        public bool command_quit()
        {
            DateTime starttime = DateTime.Now;
            do
            {
                System.Windows.Forms.Application.DoEvents();
                // Waits for at least two chars. Once rbuf holds two or more chars that do not end
                // in "EN", this inner loop exits at once, and the outer loop keeps re-polling
                // until "EN" arrives or time runs out.
                do
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                while ((Global.rbuf.Length <= 1) && !(starttime.AddSeconds(5) < DateTime.Now));
               
                if (starttime.AddSeconds(5) < DateTime.Now)
                {
                    System.Windows.Forms.MessageBox.Show("Connection aborted!", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    Global.IsConnected = false;
                    return false;
                }
            }
            while ((Global.rbuf.Length <= 1) || !(Global.rbuf.Substring(Global.rbuf.Length - 2, 2) == "EN"));
            Global.delay(10);
            return true;
        }

        /// <summary>
        /// Sends a read request for one parameter of one channel and returns its result in value,
        /// or fills Global.moduldaten for parameter 23. Every successful path sends a final 'N' and
        /// requires the trailing "EN". A false result means a write failure or a timeout, and value
        /// may then be unchanged.
        /// </summary>
        public bool read_parameter(byte channel, byte parameter, ref object value)
        {
            byte[] command = new byte[10];
            byte byteanzahl;

            System.Text.Encoding ENCODING = System.Text.Encoding.GetEncoding(437);


            using (CustomCursor.WaitCursor)
            {
                Global.rbuf = "";
                Array.Clear((Array)command, 0, command.Length);
                // Frame layout: byte 0 is the channel, byte 1 the parameter, and bytes 2 to 9 are
                // zero.
                command[0] = channel;
                command[1] = parameter;
                System.Threading.Thread.Sleep(10);
                Global.SerialPort1.DiscardInBuffer();
                try
                {
                    Global.SerialPort1.Write(command, 0, 10);
                }
                catch (Exception)
                {
                    System.Windows.Forms.Application.Exit(); 
                    return false;
                }

                switch (parameter)
                {
                    // String parameters take two steps. The device first sends a one-byte length,
                    // the host answers 'N', and then the device sends that many chars, which
                    // become value.
                    case 16: // Typeinfo 
                    case 20: // HW Version     
                    case 22: // SW Version Version
                        if (!get_data(1))
                            return false;
                        // The length is taken from the first received char, so a length byte of 12
                        // makes the next get_data wait for 12 chars.
                        byteanzahl = (byte)Global.rbuf[0];                        
                        System.Threading.Thread.Sleep(10);
                        Array.Clear((Array)command, 0, command.Length);
                        command[0] = (byte)'N';
                        Global.SerialPort1.DiscardInBuffer();
                        Global.rbuf = "";
                        Global.SerialPort1.Write(command, 0, 1); 
                        if (!get_data(byteanzahl))
                            return false;                         
                        value = Global.rbuf.Substring(0, (int)byteanzahl);
                        break;

                    // Four bytes arrive most significant first and are reversed for BitConverter
                    // on a little-endian host. For example, bytes 00 01 02 03 give 0x00010203 =
                    // 66051, boxed as UInt32.
                    case 18: // serial number
                        if (!get_data(4))
                            return false;
                        value = System.BitConverter.ToUInt32(ENCODING.GetBytes(Global.rbuf.Substring(0, 4)).Reverse().ToArray<byte>(), 0);
                        break;                    
                        
                    // The reply is 30 bytes, of which only the first 13 are used: four big-endian
                    // UInt16 values at offsets 0, 2, 4 and 6, then single bytes at 8 to 12. The
                    // fields go into Global.moduldaten[channel] and value is left untouched.
                    case 23: // read all satellite-parameters 
                        if (!get_data(30))
                            return false;
                        // Each pair is reversed before conversion. For example, bytes 2A F8 become
                        // 0x2AF8 = 11000.
                        Global.moduldaten[(int)channel].transponderfrequency_in = System.BitConverter.ToUInt16(ENCODING.GetBytes(Global.rbuf.Substring(0, 2)).Reverse().ToArray<byte>(), 0);
                        Global.moduldaten[(int)channel].transponderfrequency_out = System.BitConverter.ToUInt16(ENCODING.GetBytes(Global.rbuf.Substring(2, 2)).Reverse().ToArray<byte>(), 0);
                        Global.moduldaten[(int)channel].LO_Frequency = System.BitConverter.ToUInt16(ENCODING.GetBytes(Global.rbuf.Substring(4, 2)).Reverse().ToArray<byte>(), 0);
                        Global.moduldaten[(int)channel].LO_OUT = System.BitConverter.ToUInt16(ENCODING.GetBytes(Global.rbuf.Substring(6, 2)).Reverse().ToArray<byte>(), 0);
                        Global.moduldaten[(int)channel].polarisation = ENCODING.GetBytes(Global.rbuf.Substring(8, 1))[0];
                        Global.moduldaten[(int)channel].lo_mode = ENCODING.GetBytes(Global.rbuf.Substring(9, 1))[0];
                        Global.moduldaten[(int)channel].onoff = ENCODING.GetBytes(Global.rbuf.Substring(10, 1))[0];
                        Global.moduldaten[(int)channel].attenuation = ENCODING.GetBytes(Global.rbuf.Substring(11, 1))[0];
                        Global.moduldaten[(int)channel].satcr = ENCODING.GetBytes(Global.rbuf.Substring(12, 1))[0];
                        break;

                    // Any other parameter returns a single byte, boxed as byte in value.
                    default:
                        if (!get_data(1))
                            return false;
                        value = ENCODING.GetBytes(Global.rbuf.Substring(0, 1))[0];
                        break;
                }
                // This closing 'N' runs for every parameter. The device then ends with "EN", which
                // command_quit waits for.
                System.Threading.Thread.Sleep(10);
                Array.Clear((Array)command, 0, command.Length);
                command[0] = (byte)'N';
                Global.SerialPort1.DiscardInBuffer();
                Global.rbuf = "";
                Global.SerialPort1.Write(command, 0, 1); 
                if (!command_quit())
                {
                    return false;
                }

                return true;
            }
        }


        /// <summary>
        /// Sends a write request for one parameter, supplies any payload the parameter needs, and
        /// waits for the final "EN". Only the first 10 bytes of the 30-byte buffer go out as the
        /// header, and value is not read.
        /// </summary>
        public bool save_parameter(byte channel, byte parameter, ref object value)
        {
            System.Text.Encoding ENCODING = System.Text.Encoding.GetEncoding(437);

            byte[] command = new byte[30];
            byte i = 0;

            using (CustomCursor.WaitCursor)
            {
                Global.rbuf = "";
                Array.Clear((Array)command, 0, command.Length);
                command[0] = channel;
                command[1] = parameter;
                System.Threading.Thread.Sleep(10);
                Global.SerialPort1.DiscardInBuffer();
                try
                {
                    Global.SerialPort1.Write(command, 0, 10);
                }
                catch (Exception)
                {
                    System.Windows.Forms.Application.Exit();
                    return false;
                }


                switch (parameter)
                {
                    // Parameters 17 and 21, like any unlisted value, send no payload after the
                    // header.
                    case 17:
                    case 21:
                        break;


                    // Sends all 11 module records, indexes 0 to 10, regardless of the channel
                    // argument. Before each record the device must send one byte as a go-ahead.
                    case 26:         // write all satellite-parameters 
                        for (i = 0; i < 11; i++)
                        {
                            // On the first pass rbuf was emptied at the start. Later passes rely
                            // on the reset just before each write, so each wait needs a fresh byte
                            // from the device.
                            if (!get_data(1))
                                return false;

                            Array.Clear((Array)command, 0, 30);
                            // Uses the same big-endian layout that case 23 reads. For example,
                            // 11000 is sent as 2A F8. lo_mode_out is not part of this record.
                            System.BitConverter.GetBytes(Global.moduldaten[i].transponderfrequency_in).Reverse().ToArray<byte>().CopyTo(command, 0);
                            System.BitConverter.GetBytes(Global.moduldaten[i].transponderfrequency_out).Reverse().ToArray<byte>().CopyTo(command, 2);
                            System.BitConverter.GetBytes(Global.moduldaten[i].LO_Frequency).Reverse().ToArray<byte>().CopyTo(command, 4);
                            System.BitConverter.GetBytes(Global.moduldaten[i].LO_OUT).Reverse().ToArray<byte>().CopyTo(command, 6);
                            command[8] = Global.moduldaten[i].polarisation;
                            command[9] = Global.moduldaten[i].lo_mode;
                            command[10] = Global.moduldaten[i].onoff;
                            command[11] = Global.moduldaten[i].attenuation;
                            command[12] = Global.moduldaten[i].satcr;
                            Global.SerialPort1.DiscardInBuffer();
                            Global.rbuf = "";
                            // The whole 30-byte buffer is written, with bytes 13 to 29 left zero
                            // by the Clear.
                            Global.SerialPort1.Write(command, 0, 30);
                        }

                        break;

                    default:
                        break;
                }
                if (!command_quit())
                {
                    return false;
                }

                return true;
            }

        }

        /// <summary>
        /// Refreshes module data from the device when connected and copies Global.moduldaten into
        /// the overview controls. When not connected the reads are skipped and the controls show
        /// whatever moduldaten already holds. A failed read returns early and leaves the form
        /// partly updated.
        /// </summary>
        public void read_unit_data()
        {
            object value = 0;
            System.Text.Encoding ENCODING = System.Text.Encoding.GetEncoding(437);
            // The form must already be open. "as" yields null otherwise, and the control lookups
            // below would then throw.
            Form_Overview form_overview = System.Windows.Forms.Application.OpenForms["Form_Overview"] as Form_Overview;
            
            if (Global.IsConnected)
            {
                if (!read_parameter(0, 16, ref value))
                    return;
                // The casts match read_parameter's return types: strings for 16, 20 and 22 and
                // UInt32 for 18.
                form_overview.Controls["label_devicetype"].Text = (string)value;

                if (!read_parameter(0, 18, ref value))
                    return;
                form_overview.Controls["label_serial"].Text = ((UInt32)value).ToString();

                if (!read_parameter(0, 20, ref value))
                    return;
                form_overview.Controls["label_hw_version"].Text = (string)value;

                if (!read_parameter(0, 22, ref value))
                    return;
                form_overview.Controls["label_sw_version"].Text = (string)value;

                // Module 10 is read here because only its attenuation is shown, in the combo found
                // below.
                if (!read_parameter(10, 23, ref value))
                    return;


            }
            // Searches nested controls. First() throws InvalidOperationException if no control
            // named combo_filatt exists.
            ComboBox combo_fil_att = (ComboBox)form_overview.Controls.Find("combo_filatt", true).First();
            combo_fil_att.SelectedIndex = Global.moduldaten[10].attenuation;


            // Handles modules 0 to 9. Each one is re-read before display when connected.
            for (byte i = 0; i < 10; i++)
            {
                if (Global.IsConnected)
                    if (!read_parameter(i, 23, ref value))
                        return;

                // The handler is detached while SelectedIndex is set from device data, so the
                // change is not treated as a user selection.
                Global.combo_polarisation[i].SelectedIndexChanged -= new System.EventHandler(form_overview.combo_polarisation_click);
                Global.combo_polarisation[i].SelectedIndex = Global.moduldaten[i].polarisation;
                Global.combo_polarisation[i].SelectedIndexChanged += new System.EventHandler(form_overview.combo_polarisation_click);
                Global.textbox_TP[i].Text = Global.moduldaten[i].transponderfrequency_in.ToString();

                // Items are compared as five-digit strings, so 5150 is looked for as "05150".
                // Values other than 9750 and 10600 are added to the list when not already present.
                if (!Global.combo_lo[i].Items.Contains((Global.moduldaten[i].LO_Frequency).ToString("00000")))
                    if ((Global.moduldaten[i].LO_Frequency != 9750) && (Global.moduldaten[i].LO_Frequency != 10600))
                        Global.combo_lo[i].Items.Add((Global.moduldaten[i].LO_Frequency).ToString("00000"));

                // An lo_mode of 0 shows "AUTO". Any other value shows the stored LO frequency.
                if (Global.moduldaten[i].lo_mode == 0)
                    Global.combo_lo[i].Text = "AUTO";
                else
                    Global.combo_lo[i].Text = Global.moduldaten[i].LO_Frequency.ToString("00000");

                // Any nonzero onoff byte counts as on.
                Global.radio_on[i].Checked = Convert.ToBoolean(Global.moduldaten[i].onoff);
                Global.radio_off[i].Checked = !Convert.ToBoolean(Global.moduldaten[i].onoff);

                if (Global.radio_on[i].Checked)
                {
                    Global.textbox_if[i].Enabled = true;
                    Global.textbox_stb[i].Enabled = true;
                    Global.combo_att[i].Enabled = true;
                    Global.combo_lo_out[i].Enabled = true;
                    Global.combo_satcr[i].Enabled = true;
                }
                else
                {
                    Global.textbox_if[i].Enabled = false;
                    Global.textbox_stb[i].Enabled = false;
                    Global.combo_att[i].Enabled = false;
                    Global.combo_lo_out[i].Enabled = false;
                    Global.combo_satcr[i].Enabled = false;
                }

                // The UInt16 operands are promoted to int, so the difference can be negative. For
                // example, 11000 − 9750 shows 1250.
                Global.textbox_if[i].Text = (Global.moduldaten[i].transponderfrequency_out - Global.moduldaten[i].LO_OUT).ToString();
                
                if (!Global.combo_lo_out[i].Items.Contains((Global.moduldaten[i].LO_OUT).ToString("00000")))
                    if ((Global.moduldaten[i].LO_OUT != 9750) && (Global.moduldaten[i].LO_OUT != 10600))
                        Global.combo_lo_out[i].Items.Add((Global.moduldaten[i].LO_OUT).ToString("00000"));

                // lo_mode_out is not carried in the serial record. It holds whatever was last
                // stored, for example by bytearray_moduldaten.
                if (Global.moduldaten[i].lo_mode_out == 0)
                    Global.combo_lo_out[i].Text = "AUTO";
                else
                    Global.combo_lo_out[i].Text = Global.moduldaten[i].LO_OUT.ToString("00000");

                Global.textbox_stb[i].Text = Global.moduldaten[i].transponderfrequency_out.ToString();
                // This runs after the on/off branch, so the box ends up disabled for every module.
                Global.textbox_stb[i].Enabled = false;

                Global.combo_att[i].SelectedIndex = Global.moduldaten[i].attenuation;
                Global.combo_satcr[i].SelectedIndex = Global.moduldaten[i].satcr;
            }

            // Saving is offered only when the data came from a connected device.
            if(Global.IsConnected)
                form_overview.Controls["button_save"].Enabled = true;
            else
                form_overview.Controls["button_save"].Enabled = false;

        }

        /// <summary>
        /// Lists the files in the startup folder that match pattern, newest creation time first.
        /// Returns "" when none match. Outside expert mode it returns the newest file's full path;
        /// in expert mode the user chooses from a list.
        /// </summary>
        public string get_filename(string pattern)
        {
            var DirStart = new System.IO.DirectoryInfo(System.Windows.Forms.Application.StartupPath);
            System.IO.FileInfo[] FI = DirStart.GetFiles(pattern).OrderByDescending(file => file.CreationTime).ToArray();
            if (FI.Length == 0)
                return "";

            if (!Global.expertmode)
                return System.Windows.Forms.Application.StartupPath + "\\" + FI[0].Name;


            // The FileInfo objects go straight into the list box. The result is whatever
            // Global.filename holds after the dialog closes.
            Form_Filelist frm = new Form_Filelist();
            ListBox lb1 = (ListBox)frm.Controls["listBox1"];
            lb1.Items.AddRange(FI);
            frm.ShowDialog();
            return Global.filename;
        }

        /// <summary>
        /// Packs one module into the first 14 bytes of a buffer of at least 30 bytes. UInt16 values
        /// use BitConverter's host byte order with no reversal, unlike the big-endian serial
        /// format, and lo_mode_out is stored at offset 13.
        /// </summary>
        public void moduldaten_bytearray(ref byte[] bytearray, Global.var_moduldaten moduldaten)
        {
            // Throws if the buffer is shorter than 30 bytes. Bytes 14 to 29 are left zero.
            Array.Clear((Array)bytearray, 0, 30);
            System.BitConverter.GetBytes(moduldaten.transponderfrequency_in).CopyTo(bytearray, 0);
            System.BitConverter.GetBytes(moduldaten.transponderfrequency_out).CopyTo(bytearray, 2);
            System.BitConverter.GetBytes(moduldaten.LO_Frequency).CopyTo(bytearray, 4);
            System.BitConverter.GetBytes(moduldaten.LO_OUT).CopyTo(bytearray, 6);
            bytearray[8] = moduldaten.polarisation;
            bytearray[9] = moduldaten.lo_mode;
            bytearray[10] = moduldaten.onoff;
            bytearray[11] = moduldaten.attenuation;
            bytearray[12] = moduldaten.satcr;
            bytearray[13] = moduldaten.lo_mode_out;
            
        }

        /// <summary>
        /// Exact inverse of moduldaten_bytearray: same offsets and same host byte order, with
        /// lo_mode_out read back from offset 13.
        /// </summary>
        public void bytearray_moduldaten(byte[] bytearray, ref Global.var_moduldaten moduldaten)
        {
            moduldaten.transponderfrequency_in = System.BitConverter.ToUInt16(bytearray, 0);
            moduldaten.transponderfrequency_out = System.BitConverter.ToUInt16(bytearray, 2);
            moduldaten.LO_Frequency = System.BitConverter.ToUInt16(bytearray, 4);
            moduldaten.LO_OUT = System.BitConverter.ToUInt16(bytearray, 6);
            moduldaten.polarisation = bytearray[8];
            moduldaten.lo_mode = bytearray[9];
            moduldaten.onoff = bytearray[10];
            moduldaten.attenuation = bytearray[11];
            moduldaten.satcr = bytearray[12];
            moduldaten.lo_mode_out = bytearray[13];
        }

        /// <summary>
        /// Sends a firmware file to the device and shows progress on Form_Update and in the main
        /// window's status strip. A header carries the file length, then 1024-byte blocks follow,
        /// each sent only after the device replies "OK", and the device's final "EN" confirms the
        /// transfer. Failed attempts restart from the beginning until 30 seconds have passed.
        /// </summary>
        public bool update_fw(string filename)
        {
            System.IO.FileStream firmware_file;
            UInt32 filelength = 0;
            UInt32 packet_count = 0;
            UInt32 packet_counter = 0;
            byte[] bytearray = new byte[1024];

            System.IO.FileInfo FI = new System.IO.FileInfo(filename);
            // The file is opened before any UI lookup, so a missing or locked file throws before
            // the form changes.
            firmware_file = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            filelength = (UInt32)FI.Length;
            // Rounds up. For example, 2500 bytes give 2500 / 1024 = 2, plus 1 for the 452-byte
            // remainder, so 3 blocks.
            packet_count = filelength / 1024;
            if ((filelength % 1024) != 0)
                packet_count += 1;

            using (firmware_file)
            using (CustomCursor.WaitCursor)
            {

                Form_Update form_update = System.Windows.Forms.Application.OpenForms["Form_Update"] as Form_Update;
                MDIParent1 main = System.Windows.Forms.Application.OpenForms["MDIParent1"] as MDIParent1;
                MRG.Controls.UI.LoadingCircle loading_circle = form_update.Controls["loadingCircle1"] as MRG.Controls.UI.LoadingCircle;
                ProgressBar progress_bar = form_update.Controls["progressBar_Update"] as ProgressBar;
                ToolStripStatusLabel status = (ToolStripStatusLabel)(main.Controls["statusStrip"] as StatusStrip).Items["toolStripStatusLabel1"];
                status.Text = "";
                form_update.Controls["label_title"].Text = "Running";
                form_update.Controls["label_title"].ForeColor = System.Drawing.Color.Red;
                form_update.Controls["label_englisch1"].Text = "Sending µC firmware to headend, please wait";
                form_update.Controls["label_deutsch1"].Text = "µC Firmware wird an Headend übertragen, bitte warten";
                loading_circle.Color = System.Drawing.Color.Red;      
                progress_bar.Maximum = (int)packet_count;
                progress_bar.Minimum = 0;
                progress_bar.Value = 0;
                progress_bar.Refresh();
                form_update.Controls["label_update"].Text = "0%";
                form_update.Controls["label_update"].Refresh(); 

              

                DateTime starttime = DateTime.Now;
                // Retry loop: each pass resends the header and the whole file.
                do
                {
                    Application.DoEvents();
                    Application.DoEvents();
                    // Rewinds so a retry starts again from the first block.
                    firmware_file.Seek(0, System.IO.SeekOrigin.Begin);
                    Array.Clear((Array)bytearray, 0, bytearray.Length);
                    bytearray[0] = 0;
                    bytearray[1] = 27;
                    // Header layout: bytes 0 and 27, then the file length as four big-endian bytes
                    // at offsets 2 to 5. For example, 2500 becomes 00 00 09 C4.
                    System.BitConverter.GetBytes(filelength).Reverse().ToArray<byte>().CopyTo(bytearray, 2);
                    Global.SerialPort1.DiscardInBuffer();
                    Global.rbuf = "";
                    Global.SerialPort1.Write(bytearray, 0, 10);

                    for (packet_counter = 1; packet_counter <= packet_count; packet_counter++)
                    {
                        DateTime start = DateTime.Now;
                        do
                        {
                            Application.DoEvents();
                        }
                        while ((Global.rbuf.Length <= 1) && !(start.AddSeconds(10) < DateTime.Now));
                        if (Global.rbuf.Length > 1)
                        {
                            // Any reply that does not end in "OK", or no reply at all, ends this
                            // pass and leads to a retry.
                            if (Global.rbuf.Substring(Global.rbuf.Length - 2, 2) == "OK")
                            {
                                loading_circle.Active = true;
                                Global.delay(10);
                                Global.SerialPort1.DiscardInBuffer();
                                Global.rbuf = "";
                                // The last block carries only the remainder. For 2500 bytes that
                                // is 2500 − 2 × 1024 = 452, and for an exact 2048 it is a full
                                // 1024.
                                if (packet_counter == packet_count)
                                {
                                    firmware_file.Read(bytearray, 0, (int)filelength - ((int)packet_count - 1) * 1024);
                                    Global.SerialPort1.Write(bytearray, 0, (int)filelength - ((int)packet_count - 1) * 1024);
                                }
                                else
                                {

                                    firmware_file.Read(bytearray, 0, 1024);
                                    Global.SerialPort1.Write(bytearray, 0, 1024);
                                }
                                progress_bar.Value = (int)packet_counter;
                                progress_bar.Refresh();
                                // Integer percentage. For example, block 2 of 3 shows 66%.
                                form_update.Controls["label_update"].Text = ((int)(((double)packet_counter / (double)packet_count) * 100)).ToString() + "%";
                                form_update.Controls["label_update"].Refresh();
                                status.Text = "Sending Block " + packet_counter.ToString() + " of " + packet_count.ToString();
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    // True only when the for loop ran to completion. An empty file gives
                    // packet_count 0, so it goes straight to waiting for "EN".
                    if (packet_counter > packet_count)
                    {
                        // If "EN" does not arrive, command_quit shows its error box and the outer
                        // loop tries the whole transfer again.
                        if (command_quit())
                        {
                            // The port is closed after success, so talking to the device again
                            // needs a new connection.
                            Global.SerialPort1.Close();
                            Global.IsConnected = false;
                            firmware_file.Close();
                            status.Text = "";
                            form_update.Controls["label_title"].Text = "Update Successful / Update erfolgreich";
                            form_update.Controls["label_title"].ForeColor = System.Drawing.Color.LimeGreen;
                            form_update.Controls["label_englisch1"].Text = "";
                            form_update.Controls["label_deutsch1"].Text = "";
                            loading_circle.Color = System.Drawing.Color.LimeGreen;             
                            loading_circle.Active = false;
                            Global.delay(3000);
                            return true;
                        }
                    }


                }
                while (!(starttime.AddSeconds(30) < DateTime.Now));
                // Reached once an attempt finishes after the 30-second deadline. An attempt still
                // in progress is not cut short, so the total can exceed 30 seconds.
                loading_circle.Active = false;
                firmware_file.Close();
                MessageBox.Show("An error occured while sending, data may be lost" + Environment.NewLine + "Please try again.", "Update Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                form_update.Controls["label_title"].Text = "Ready";
                form_update.Controls["label_title"].ForeColor = System.Drawing.Color.Black;
                form_update.Controls["label_englisch1"].Text = "To start update procedure press Update button";
                form_update.Controls["label_deutsch1"].Text = "Um den Update-Vorgang zu starten, Update Button drücken";
                loading_circle.Color = System.Drawing.Color.LimeGreen; 
                progress_bar.Value = 0;
                progress_bar.Refresh();
                form_update.Controls["label_update"].Text = "0%";
                form_update.Controls["label_update"].Refresh(); 
                return false;
            }



        }


    }
}
