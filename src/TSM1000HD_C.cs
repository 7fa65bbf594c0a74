/*
 * Provides a scoped cursor switch, a static store of shared state, constants and helpers, and an
 * RTF report of the current channel settings. CustomCursor changes the cursor when it is
 * constructed and restores it on Dispose, so it is meant to be wrapped in a using block. Global
 * holds one shared SerialPort, byte command codes, an eleven-entry module data array and ten-slot
 * arrays of form controls, and these slots must hold controls before print_rtf reads them.
 * print_rtf joins fixed RTF fragments with text from those controls and from the open
 * Form_Overview, and the fragments only form complete tables when written in the order the method
 * uses. IsFileReady and delay are standalone helpers that touch none of the shared state.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using MRG.Controls.UI;
using System.Resources;

namespace TSM1000HD_C
{
    //CUSTOM CURSOR
    #region "CUSTOM CURSOR CLASS"

    public sealed class CustomCursor : IDisposable
    {
        /// <summary>
        /// The cursor that was active when this instance was created; Dispose puts it back.
        /// </summary>
        private Cursor initialCursor;

        private CustomCursor(Cursor cursor)
        {
            this.initialCursor = Cursor.Current;
            // Pending messages are processed before the cursor changes, so any queued event
            // handler runs inside this constructor, under the old cursor.
            Application.DoEvents();
            Cursor.Current = cursor;
            // The application-wide wait cursor is set only for CustomCursor.WaitCursor, which
            // also shows the wait cursor until disposed.
            Application.UseWaitCursor = cursor == Cursors.WaitCursor;
        }

        /// <summary>
        /// Turns on the application-wide wait cursor for any instance, including one created
        /// through Default; Dispose turns it off again.
        /// </summary>
        public void UseWaitCursor()
        {
            Application.UseWaitCursor = true;
        }

        /// <summary>
        /// Each read builds a new instance and switches the cursor at once, so read it as the
        /// target of a using statement, as in using (CustomCursor.WaitCursor) { ... }, which shows
        /// the wait cursor for the block and then restores the earlier one. Reading it twice
        /// switches twice, and the second instance saves the wait cursor as its cursor to restore.
        /// </summary>
        public static CustomCursor WaitCursor
        {
            // DebuggerHidden makes the debugger step over these accessors instead of stopping
            // inside them.
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return new CustomCursor(Cursors.WaitCursor);
            }
        }

        /// <summary>
        /// Shows the default arrow and clears Application.UseWaitCursor until the instance is
        /// disposed.
        /// </summary>
        public static CustomCursor Default
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return new CustomCursor(Cursors.Default);
            }
        }

        /// <summary>
        /// Restores the saved cursor and sets UseWaitCursor to false no matter what it was before
        /// construction, so disposing an instance nested inside a WaitCursor scope also clears the
        /// application-wide wait cursor of the outer scope.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        public void Dispose()
        {
            Cursor.Current = initialCursor;
            Application.UseWaitCursor = false;
        }
    }
    #endregion

    public static class Global
    {
        /// <summary>
        /// Per-module record, stored eleven times in moduldaten. The MarshalAs attribute fixes rest
        /// at 16 bytes only when the struct is marshalled; in managed code a new struct has rest
        /// set to null.
        /// </summary>
        public struct var_moduldaten
        {
            public ushort transponderfrequency_in;
            public ushort transponderfrequency_out;        //IF-Frequenz
            public ushort LO_Frequency;
            public ushort LO_OUT;
            public byte polarisation;
            public byte lo_mode;
            /// <summary>
            /// print_rtf uses this as an index into ONOFF, so only 0 and 1 can be printed; any
            /// other value throws IndexOutOfRangeException there.
            /// </summary>
            public byte onoff;
            /// <summary>
            /// For the record at index 10, print_rtf prints this byte as the SAB-ATT value in dB.
            /// </summary>
            public byte attenuation;
            public byte satcr;
            public byte lo_mode_out;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] rest;                  //Reserve für 16 byte
        };
        //GLOBALE VARIABLEN
        public static SerialPort SerialPort1 = new SerialPort();
        public static bool IsConnected = false;
        //GLOBALE KONSTANTEN
        public const byte LO_AUTO = 0;
        public const byte LO_MAN = 1;
        public const byte OFF = 0;
        public const byte ON = 1;
        /// <summary>
        /// Indexed by the OFF and ON codes: ONOFF[OFF] is "OFF" and ONOFF[ON] is "ON". readonly
        /// stops the array from being replaced but still lets its elements be overwritten.
        /// </summary>
        public static readonly string[] ONOFF = { "OFF", "ON" };
        public const byte ENDE = 80;
        /// <summary>
        /// Command codes run consecutively from 16 to 29, and each READ_ code is one below its SET_
        /// partner, e.g. READ_DEVICENAME 16 and SET_DEVICENAME 17.
        /// </summary>
        public const byte READ_DEVICENAME = 16;
        public const byte SET_DEVICENAME = 17;
        public const byte READ_SERIALNO = 18;
        public const byte SET_SERIALNO = 19;
        public const byte READ_HW_VERSION = 20;
        public const byte SET_HW_VERSION = 21;
        public const byte READ_SW_VERSION = 22;
        public const byte READ_MODUL_DATA = 23;
        public const byte READ_STATUS_IN = 24;
        public const byte READ_STATUS_OUT = 25;
        public const byte SAVE_DATA = 26;
        public const byte UPDATE_UC = 27;
        public const byte CHECK_DATA_FLASH = 28;
        public const byte CHECK_SATCR_ON = 29;
        public static string rbuf;
        /// <summary>
        /// Contains a * wildcard, so this is a file search pattern rather than a literal file name.
        /// </summary>
        public const string UPDATEFILE_FW = "SATIF10_FW*.UC3";
        /// <summary>
        /// Title and text constants come in pairs, with each text in a German and an English
        /// variant.
        /// </summary>
        public const string title_ready = "Ready";
        public const string text_ready_deutsch = "Um den Update-Vorgang zu starten, Update Button drücken";
        public const string text_ready_englisch = "To start update procedure press Update button";
        public const string title_running = "Running";
        public const string text_running_deutsch = "µC Firmware wird an Headend übertragen, bitte warten";
        public const string text_running_englisch = "Sending µC firmware to headend, please wait";
        public const string title_success = "Update Successful / Update erfolgreich";
        public const string text_success_englisch = "";
        public const string text_success_deutsch = "";
        /// <summary>
        /// Static, so one value is shared by every form for the life of the process; the two bools
        /// start false.
        /// </summary>
        public static string filename;
        public static bool expertmode;
        public static bool LoginSucceeded;

        // RTF-Code
        public const string RTF_HEADER = "{\\rtf1\\ansi\\ansicpg1252\\uc1 \\deff1\\deflang1033\\deflangfe1031{\\fonttbl{\\f0\\froman\\fcharset0\\fprq2{\\*\\panose 02020603050405020304}Times New Roman;}{\\f1\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0604020202020204}Arial;}{\\f28\\froman\\fcharset238\\fprq2 Times New Roman CE;}{\\f29\\froman\\fcharset204\\fprq2 Times New Roman Cyr;}{\\f31\\froman\\fcharset161\\fprq2 Times New Roman Greek;}{\\f32\\froman\\fcharset162\\fprq2 Times New Roman Tur;}{\\f33\\froman\\fcharset186\\fprq2 Times New Roman Baltic;}{\\f34\\fswiss\\fcharset238\\fprq2 Arial CE;}{\\f35\\fswiss\\fcharset204\\fprq2 Arial Cyr;}{\\f37\\fswiss\\fcharset161\\fprq2 Arial Greek;}{\\f38\\fswiss\\fcharset162\\fprq2 Arial Tur;}{\\f39\\fswiss\\fcharset186\\fprq2 Arial Baltic;}}{\\colortbl;\\red0\\green0\\blue0;\\red0\\green0\\blue255;\\red0\\green255\\blue255;\\red0\\green255\\blue0;\\red255\\green0\\blue255;\\red255\\green0\\blue0;\\red255\\green255\\blue0;\\red255\\green255\\blue255;\\red0\\green0\\blue128;\\red0\\green128\\blue128;\\red0\\green128\\blue0;\\red128\\green0\\blue128;\\red128\\green0\\blue0;\\red128\\green128\\blue0;\\red128\\green128\\blue128;\\red192\\green192\\blue192;}{\\stylesheet{\\widctlpar\\adjustright \\f1\\fs20\\lang1031\\cgrid \\snext0 Normal;}{\\*\\cs10 \\additive Default Paragraph Font;}{\\*\\cs15 \\additive Paragraph Font;}{\\*\\cs16 \\additive Paragraph Font1;}}{\\info{\\title Devicetype:}{\\author user1}{\\operator user1}{\\creatim\\yr2012\\mo7\\dy9\\hr13\\min44}{\\revtim\\yr2012\\mo7\\dy9\\hr13\\min44}{\\printim\\yr2011\\mo11\\dy15\\hr13\\min34}{\\version2}{\\edmins0}{\\nofpages1}{\\nofwords126}{\\nofchars800}{\\*\\company  }{\\nofcharsws0}{\\vern113}}\\paperw11907\\paperh16840\\margl851\\margr851\\margt1134\\margb1134 \\deftab709\\widowctrl\\ftnbj\\aenddoc\\hyphhotz425\\hyphcaps0\\formshade\\viewkind1\\viewscale196\\viewzk2 \\fet0\\sectd \\psz9\\linex0\\headery709\\footery709\\colsx709\\endnhere\\sectdefaultcl {\\*\\pnseclvl1\\pnucrm\\pnstart1\\pnindent720\\pnhang{\\pntxta .}}{\\*\\pnseclvl2\\pnucltr\\pnstart1\\pnindent720\\pnhang{\\pntxta .}}{\\*\\pnseclvl3\\pndec\\pnstart1\\pnindent720\\pnhang{\\pntxta .}}{\\*\\pnseclvl4\\pnlcltr\\pnstart1\\pnindent720\\pnhang{\\pntxta )}}{\\*\\pnseclvl5\\pndec\\pnstart1\\pnindent720\\pnhang{\\pntxtb (}{\\pntxta )}}{\\*\\pnseclvl6\\pnlcltr\\pnstart1\\pnindent720\\pnhang{\\pntxtb (}{\\pntxta )}}{\\*\\pnseclvl7\\pnlcrm\\pnstart1\\pnindent720\\pnhang{\\pntxtb (}{\\pntxta )}}{\\*\\pnseclvl8\\pnlcltr\\pnstart1\\pnindent720\\pnhang{\\pntxtb (}{\\pntxta )}}{\\*\\pnseclvl9\\pnlcrm\\pnstart1\\pnindent720\\pnhang{\\pntxtb (}{\\pntxta )}}\\pard\\plain \\widctlpar\\tx567\\tx1560\\tx1801\\tx6663\\tx6804\\tx7371\\tx8364\\tx8505\\tx9072\\tx9639\\adjustright \\f1\\fs20\\lang1031\\cgrid ";

        /// <summary>
        /// Written after the four device info lines as a group of underlined tabs between paragraph
        /// breaks. RTF_HEADER opens the outer document group with {\rtf1, and print_rtf closes it
        /// with its last brace, so every fragment must leave its braces balanced.
        /// </summary>
        public const string RTF_TRENNLINIE = "{\\tab \\b\\fs16\\ul\\lang2057 \\par \\tab \\tab \\tab \\tab \\tab \\tab \\tab \\tab \\tab \\tab \\tab \\par }";

        /// <summary>
        /// Defines a five-cell row with right edges at 1984, 3968, 5952, 7936 and 9920 twips, so
        /// each column is 1984 wide. The table ends at 9920, inside the 10205 text width the header
        /// gives (11907 paper width minus two 851 margins). The fragment ends inside the first
        /// cell, and the caller writes five cell bodies, each closed by \cell; the \row at the
        /// start of RTF_TABLE_HEADER_INPUT closes the row.
        /// </summary>
        public const string RTF_TABLEHEADER_CHANNEL = "{ \\par \\par }\\trowd \\trgaph70\\trrh490\\trkeep\\trbrdrt\\brdrs\\brdrw30 \\trbrdrl\\brdrs\\brdrw30 \\trbrdrb\\brdrs\\brdrw30 \\trbrdrr\\brdrs\\brdrw30 \\trbrdrh\\brdrs\\brdrw10 \\trbrdrv\\brdrs\\brdrw10 \\clvertalc\\clbrdrt\\brdrs\\brdrw30 \\clbrdrl\\brdrs\\brdrw30 \\clbrdrb\\brdrs\\brdrw30 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx1984\\clvertalc\\clbrdrt\\brdrs\\brdrw30 \\clbrdrl\\brdrs\\brdrw10 \\clbrdrb\\brdrs\\brdrw30 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx3968\\clvertalc\\clbrdrt\\brdrs\\brdrw30 \\clbrdrb\\brdrs\\brdrw30 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx5952\\clvertalc\\clbrdrt\\brdrs\\brdrw30 \\clbrdrb\\brdrs\\brdrw30 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx7936\\clvertalc\\clbrdrt\\brdrs\\brdrw30 \\clbrdrb\\brdrs\\brdrw30 \\clbrdrr\\brdrs\\brdrw30 \\cltxlrtb \\cellx9920\\pard \\qc\\widctlpar\\intbl ";

        /// <summary>
        /// Starts with \row, which ends the CHANNEL row, then adds a spacer paragraph and a row of
        /// five INPUT: cells. It then defines the data row and leaves the writer inside that row's
        /// first cell. print_rtf closes cells one to four itself, and the \cell at the start of
        /// RTF_TABLE_HEADER_OUTPUT closes the fifth.
        /// </summary>
        public const string RTF_TABLE_HEADER_INPUT = "\\pard \\widctlpar\\intbl\\adjustright {\\ul\\lang2057 \\row }\\pard \\widctlpar\\tx142\\tx1985\\tx2127\\tx3969\\tx4962\\tx5954\\tx6946\\tx7938\\tx8931\\adjustright {\\fs16\\ul\\lang2057 \\par }\\trowd \\trgaph70\\trrh195\\trkeep\\trbrdrt\\brdrs\\brdrw30 \\trbrdrl\\brdrs\\brdrw30 \\trbrdrb\\brdrs\\brdrw30 \\trbrdrr\\brdrs\\brdrw30 \\trbrdrh\\brdrs\\brdrw10 \\trbrdrv\\brdrs\\brdrw10 \\clvertalt\\clbrdrt\\brdrs\\brdrw30 \\clbrdrl\\brdrs\\brdrw30 \\clbrdrb\\brdrs\\brdrw10 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx1984\\clvertalt\\clbrdrt\\brdrs\\brdrw30 \\clbrdrl\\brdrs\\brdrw10 \\clbrdrb\\brdrs\\brdrw10 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx3968\\clvertalt\\clbrdrt\\brdrs\\brdrw30 \\clbrdrl\\brdrs\\brdrw10 \\clbrdrb\\brdrs\\brdrw10 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx5952\\clvertalt\\clbrdrt\\brdrs\\brdrw30 \\clbrdrl\\brdrs\\brdrw10 \\clbrdrb\\brdrs\\brdrw10 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx7936\\clvertalt\\clbrdrt\\brdrs\\brdrw30 \\clbrdrl\\brdrs\\brdrw10 \\clbrdrb\\brdrs\\brdrw10 \\clbrdrr\\brdrs\\brdrw30 \\cltxlrtb \\cellx9920\\pard \\qc\\widctlpar\\intbl\\tx142\\tx1985\\tx2127\\tx3969\\tx4962\\tx5954\\tx6946\\tx7938\\tx8931\\adjustright {\\b\\lang2057 INPUT:\\cell INPUT:\\cell INPUT:\\cell I}{\\b NPUT:\\cell INPUT:\\cell }\\pard \\widctlpar\\intbl\\adjustright {\\fs16\\ul \\row }\\trowd \\trgaph70\\trrh195\\trkeep\\trbrdrt\\brdrs\\brdrw30 \\trbrdrl\\brdrs\\brdrw30 \\trbrdrb\\brdrs\\brdrw30 \\trbrdrr\\brdrs\\brdrw30 \\trbrdrh\\brdrs\\brdrw10 \\trbrdrv\\brdrs\\brdrw10 \\clvertalt\\clbrdrt\\brdrs\\brdrw10 \\clbrdrl\\brdrs\\brdrw30 \\clbrdrb\\brdrs\\brdrw30 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx1984\\clvertalt\\clbrdrt\\brdrs\\brdrw10 \\clbrdrl\\brdrs\\brdrw10 \\clbrdrb\\brdrs\\brdrw30 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx3968\\clvertalt\\clbrdrt\\brdrs\\brdrw10 \\clbrdrl\\brdrs\\brdrw10 \\clbrdrb\\brdrs\\brdrw30 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx5952\\clvertalt\\clbrdrt\\brdrs\\brdrw10 \\clbrdrl\\brdrs\\brdrw10 \\clbrdrb\\brdrs\\brdrw30 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx7936\\clvertalt\\clbrdrt\\brdrs\\brdrw10 \\clbrdrl\\brdrs\\brdrw10 \\clbrdrb\\brdrs\\brdrw30 \\clbrdrr\\brdrs\\brdrw30 \\cltxlrtb \\cellx9920\\pard \\widctlpar\\intbl\\tx142\\tx290\\tx773\\tx1985\\tx2127\\tx3969\\tx4962\\tx5954\\tx6946\\tx7938\\tx8931\\adjustright ";

        /// <summary>
        /// Its opening \cell and \row close the fifth input cell and the input row. It then adds a
        /// spacer paragraph, a row of five OUTPUT: cells, and a data row left open in its first
        /// cell, the same as the input fragment.
        /// </summary>
        public const string RTF_TABLE_HEADER_OUTPUT = "\\pard \\qc\\widctlpar\\intbl\\tx142\\tx773\\tx1985\\tx2127\\tx3969\\tx4962\\tx5954\\tx6946\\tx7938\\tx8931\\adjustright {\\b\\fs16\\lang2057 \\cell }\\pard \\widctlpar\\intbl\\adjustright {\\fs16\\ul\\lang2057 \\row }\\pard \\widctlpar\\tx142\\tx1985\\tx2127\\tx3969\\tx4962\\tx5954\\tx6946\\tx7938\\tx8931\\adjustright {\\fs16\\ul\\lang2057 \\par }\\trowd \\trgaph70\\trrh195\\trkeep\\trbrdrt\\brdrs\\brdrw30 \\trbrdrl\\brdrs\\brdrw30 \\trbrdrb\\brdrs\\brdrw30 \\trbrdrr\\brdrs\\brdrw30 \\trbrdrh\\brdrs\\brdrw10 \\trbrdrv\\brdrs\\brdrw10 \\clvertalt\\clbrdrt\\brdrs\\brdrw30 \\clbrdrl\\brdrs\\brdrw30 \\clbrdrb\\brdrs\\brdrw10 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx1984\\clvertalt\\clbrdrt\\brdrs\\brdrw30 \\clbrdrl\\brdrs\\brdrw10 \\clbrdrb\\brdrs\\brdrw10 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx3968\\clvertalt\\clbrdrt\\brdrs\\brdrw30 \\clbrdrl\\brdrs\\brdrw10 \\clbrdrb\\brdrs\\brdrw10 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx5952\\clvertalt\\clbrdrt\\brdrs\\brdrw30 \\clbrdrl\\brdrs\\brdrw10 \\clbrdrb\\brdrs\\brdrw10 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx7936\\clvertalt\\clbrdrt\\brdrs\\brdrw30 \\clbrdrl\\brdrs\\brdrw10 \\clbrdrb\\brdrs\\brdrw10 \\clbrdrr\\brdrs\\brdrw30 \\cltxlrtb \\cellx9920\\pard \\qc\\widctlpar\\intbl\\tx142\\tx1985\\tx2127\\tx3969\\tx4962\\tx5954\\tx6946\\tx7938\\tx8931\\adjustright {\\b\\lang2057 OUTPUT:\\cell OUTPUT:\\cell OUTPUT:\\cell OUTPUT:\\cell OUTPUT:\\cell }\\pard \\widctlpar\\intbl\\adjustright {\\fs16\\ul\\lang2057 \\row }\\trowd \\trgaph70\\trrh195\\trkeep\\trbrdrt\\brdrs\\brdrw30 \\trbrdrl\\brdrs\\brdrw30 \\trbrdrb\\brdrs\\brdrw30 \\trbrdrr\\brdrs\\brdrw30 \\trbrdrh\\brdrs\\brdrw10 \\trbrdrv\\brdrs\\brdrw10 \\clvertalt\\clbrdrt\\brdrs\\brdrw10 \\clbrdrl\\brdrs\\brdrw30 \\clbrdrb\\brdrs\\brdrw30 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx1984\\clvertalt\\clbrdrt\\brdrs\\brdrw10 \\clbrdrl\\brdrs\\brdrw10 \\clbrdrb\\brdrs\\brdrw30 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx3968\\clvertalt\\clbrdrt\\brdrs\\brdrw10 \\clbrdrl\\brdrs\\brdrw10 \\clbrdrb\\brdrs\\brdrw30 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx5952\\clvertalt\\clbrdrt\\brdrs\\brdrw10 \\clbrdrl\\brdrs\\brdrw10 \\clbrdrb\\brdrs\\brdrw30 \\clbrdrr\\brdrs\\brdrw10 \\cltxlrtb \\cellx7936\\clvertalt\\clbrdrt\\brdrs\\brdrw10 \\clbrdrl\\brdrs\\brdrw10 \\clbrdrb\\brdrs\\brdrw30 \\clbrdrr\\brdrs\\brdrw30 \\cltxlrtb \\cellx9920\\pard \\widctlpar\\intbl\\tx100\\tx290\\tx773\\tx1985\\tx2127\\tx3969\\tx4962\\tx5954\\tx6946\\tx7938\\tx8931\\adjustright ";

        /// <summary>
        /// Closes the fifth output cell and the output row, then returns to a plain paragraph
        /// outside the table, ready for the next block's CHANNEL header or the closing brace.
        /// </summary>
        public const string RTF_TABLE_ENDE = "\\pard \\qc\\widctlpar\\intbl\\tx142\\tx773\\tx1985\\tx2127\\tx3969\\tx4962\\tx5954\\tx6946\\tx7938\\tx8931\\adjustright {\\b\\fs16 \\cell }\\pard \\widctlpar\\intbl\\adjustright {\\fs16\\ul \\row }\\pard \\widctlpar\\tx142\\tx1985\\tx2127\\tx3969\\tx4962\\tx5954\\tx6946\\tx7938\\tx8931\\adjustright ";

        /// <summary>
        /// Entries 0 to 9 are the ten channels in the report, and entry 10 supplies only the
        /// SAB-ATT value. Every entry starts zeroed, with rest null.
        /// </summary>
        public static var_moduldaten[] moduldaten = new var_moduldaten[11];
        /// <summary>
        /// One slot per channel, indexed 0 to 9 like moduldaten, and every element starts null.
        /// print_rtf reads all ten slots of combo_polarisation, textbox_TP, combo_lo, textbox_if,
        /// textbox_stb, combo_att, combo_satcr and combo_lo_out, so each of those slots must hold a
        /// control first.
        /// </summary>
        public static Label[] label_status_in = new Label[10];
        public static ComboBox[] combo_polarisation = new ComboBox[10];
        public static TextBox[] textbox_TP = new TextBox[10];
        public static ComboBox[] combo_lo = new ComboBox[10];
        public static RadioButton[] radio_on = new RadioButton[10];
        public static RadioButton[] radio_off = new RadioButton[10];
        public static Label[] label_status_out = new Label[10];
        public static TextBox[] textbox_if = new TextBox[10];
        public static Label[] label_lo_out = new Label[10];
        public static TextBox[] textbox_stb = new TextBox[10];
        public static ComboBox[] combo_att = new ComboBox[10];
        public static ComboBox[] combo_satcr = new ComboBox[10];
        public static ComboBox[] combo_lo_out = new ComboBox[10];


        /// <summary>
        /// Returns true only when the file can be opened for reading with FileShare.None and holds
        /// at least one byte. An empty file returns false even when it is unlocked. Every failure,
        /// such as a missing file, a bad path, no access or another open handle, is caught and also
        /// returns false, so false does not say which case occurred.
        /// </summary>
        public static bool IsFileReady(string sFilename)
        {
            // If the file can be opened for exclusive access it means that the file
            // is no longer locked by another process.
            try
            {
                // FileShare.None makes the open fail while any other handle on the file exists,
                // and it blocks other opens for the short time this handle is held.
                using (System.IO.FileStream inputStream = System.IO.File.Open(sFilename, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    // A length of 0 counts as not ready, e.g. a file that has been created but not
                    // yet written.
                    if (inputStream.Length > 0)
                    {
                        inputStream.Close();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Waits at least Milliseconds while pumping the message queue, so the UI keeps repainting
        /// and event handlers can run during the wait, including handlers that call delay again. A
        /// value of 0 returns at once without pumping any messages.
        /// </summary>
        public static void delay(uint Milliseconds)
        {
            DateTime start = DateTime.Now;

            // The deadline is recomputed from start on each pass against DateTime.Now, so a system
            // clock change during the wait lengthens or shortens it. Example: delay(500) started
            // at time t loops until Now passes t plus 500 ms.
            while (start.AddMilliseconds(Milliseconds) > DateTime.Now)
            {
                // There is no sleep between passes, so DoEvents is called back to back for the
                // whole wait.
                Application.DoEvents();
            }
        }
        //***********************************************************************************
        // Ergebnis in RTF-Datei drucken
        //***********************************************************************************
        public static void print_rtf(String filename)
        {
            // Writes the report in one pass: device info from the Form_Overview labels, the
            // SAB-ATT line, then two blocks. Each block has a CHANNEL row, a five-cell INPUT row
            // and a five-cell OUTPUT row for five channels. The channel index is ch + block * 5,
            // so block 0 covers indexes 0 to 4 and block 1 covers 5 to 9, and byte counters
            // suffice because they never pass 5.
            byte ch;
            byte block;
            // Looked up by form name among open forms; if Form_Overview is not open this is null
            // and the first header line throws before anything but RTF_HEADER has been written,
            // and the using block below closes the StreamWriter.
            Form_Overview form_overview = System.Windows.Forms.Application.OpenForms["Form_Overview"] as Form_Overview;


            // Overwrites an existing file. The writer is only closed at the end, so any exception
            // on the way leaves the file incomplete, though the using block still closes it.
            StreamWriter fd = new StreamWriter(filename);
            using (fd)
            {
                fd.WriteLine(RTF_HEADER);
                // Controls[name] searches only the form's direct children and returns null when no
                // child has that name, so each label must sit directly on Form_Overview under that
                // name, or .Text throws.
                fd.WriteLine("{\\b\\fs24\\lang2057 Devicetype: \\tab \\tab " + form_overview.Controls["label_devicetype"].Text + "}");
                // \'b5 is an RTF hex escape for a byte in the ansicpg1252 code page that the
                // header declares, and it renders as µ.
                fd.WriteLine("{\\b\\fs24\\lang2057  \\tab \\'b5C-SW-Version:\\tab \\tab " + form_overview.Controls["label_sw_version"].Text + "}");
                fd.WriteLine("{\\b\\fs24\\lang2057 \\par Serialnumber:\\tab " + form_overview.Controls["label_serial"].Text + "}");
                fd.WriteLine("{\\b\\fs24\\lang2057 \\tab HW-Version: \\tab \\tab \\tab " + form_overview.Controls["label_hw_version"].Text + "}");
                fd.WriteLine(RTF_TRENNLINIE);

                // Prints the attenuation byte of moduldaten[10] in decimal with dB appended, e.g.
                // 12 gives "SAB-ATT: 12dB".
                fd.WriteLine("{\\lang2057 \\par\\par\\b SAB-ATT: " + moduldaten[10].attenuation + "dB\\par }");
                //2*Block a 5 Module mit Tabellen
                for (block = 0; block < 2; block++)
                {
                    fd.WriteLine(RTF_TABLEHEADER_CHANNEL);
                    // Tabellenkopf schreiben
                    for (ch = 0; ch < 5; ch++)
                    {
                        // Numbers run 1 to 5 in block 0 and 6 to 10 in block 1: ch 0 in block 1
                        // gives 0 + 1 + 5 = 6. Each header cell closes itself with \cell.
                        fd.WriteLine("{\\b CHANNEL " + (ch + 1 + block * 5).ToString() + "}{\\lang2057 \\cell }");
                    }
                    //2. Tabellenkopf schreiben
                    fd.WriteLine(RTF_TABLE_HEADER_INPUT);
                    // Tabelle schreiben
                    for (ch = 0; ch < 5; ch++)
                    {
                        // An exact, case-sensitive match on the combo text. "AUTO" is printed as
                        // it is, and any other text gets MHz appended; the two branches differ
                        // only in that suffix.
                        if (combo_lo[ch + block * 5].Text == "AUTO")
                        {
                            fd.WriteLine("{\\lang2057 \\par \\tab IN:\\tab " + combo_polarisation[ch + block * 5].Text + " \\par \\tab TP:\\tab " + textbox_TP[ch + block * 5].Text + "MHz \\par \\tab LO:\\tab " + combo_lo[ch + block * 5].Text + "\\par }");
                        }
                        else
                        {
                            fd.WriteLine("{\\lang2057 \\par \\tab IN:\\tab " + combo_polarisation[ch + block * 5].Text + " \\par \\tab TP:\\tab " + textbox_TP[ch + block * 5].Text + "MHz \\par \\tab LO:\\tab " + combo_lo[ch + block * 5].Text + "MHz\\par }");
                        }
                        // Cells one to four are closed here and the next one is opened. The fifth
                        // stays open because RTF_TABLE_HEADER_OUTPUT begins with the \cell and
                        // \row that close it.
                        if (ch < 4)
                        {
                            fd.WriteLine("\\pard \\qc\\widctlpar\\intbl\\tx142\\tx773\\tx1985\\tx2127\\tx3969\\tx4962\\tx5954\\tx6946\\tx7938\\tx8931\\adjustright {\\b\\fs16\\lang1040 \\cell }\\pard \\widctlpar\\intbl\\tx142\\tx290\\tx773\\tx1985\\tx2127\\tx3969\\tx4962\\tx5954\\tx6946\\tx7938\\tx8931\\adjustright ");
                        }
                    }
                    //3. Tabellenkopf schreiben
                    fd.WriteLine(RTF_TABLE_HEADER_OUTPUT);
                    // 2. Tabelle schreiben
                    for (ch = 0; ch < 5; ch++)
                    {
                        // The same AUTO rule as the input table, tested on combo_lo_out. Status
                        // comes from moduldaten[i].onoff rather than from radio_on or radio_off,
                        // so an onoff other than 0 or 1 throws here and leaves the file cut short.
                        if (combo_lo_out[ch + block * 5].Text == "AUTO")
                        {
                            fd.WriteLine("{\\lang2057 \\par \\tab Status: "
                                + ONOFF[moduldaten[ch + block * 5].onoff] + " \\par \\tab 1.IF:\\tab "
                                + textbox_if[ch + block * 5].Text + "MHz \\par \\tab LO:\\tab "
                                + combo_lo_out[ch + block * 5].Text + "\\par \\tab STB:\\tab "
                                + textbox_stb[ch + block * 5].Text + "MHz \\par \\tab ATT:\\tab "
                                + combo_att[ch + block * 5].Text + "\\par \\tab SatCR:\\tab "
                                + combo_satcr[ch + block * 5].Text + "\\par }");
                        }
                        else
                        {
                            fd.WriteLine("{\\lang2057 \\par \\tab Status: "
                                + ONOFF[moduldaten[ch + block * 5].onoff] + " \\par \\tab 1.IF:\\tab "
                                + textbox_if[ch + block * 5].Text + "MHz \\par \\tab LO:\\tab "
                                + combo_lo_out[ch + block * 5].Text + "MHz \\par \\tab STB:\\tab "
                                + textbox_stb[ch + block * 5].Text + "MHz \\par \\tab ATT:\\tab "
                                + combo_att[ch + block * 5].Text + "\\par \\tab SatCR:\\tab "
                                + combo_satcr[ch + block * 5].Text + "\\par }");
                        }
                        // As in the input table, the fifth output cell is closed by RTF_TABLE_ENDE
                        // rather than here.
                        if (ch < 4)
                        {
                            fd.WriteLine("\\pard \\qc\\widctlpar\\intbl\\tx112\\tx773\\tx1985\\tx2127\\tx3969\\tx4962\\tx5954\\tx6946\\tx7938\\tx8931\\adjustright {\\b\\fs16 \\cell }\\pard \\widctlpar\\intbl\\tx100\\tx290\\tx773\\tx1985\\tx2127\\tx3969\\tx4962\\tx5954\\tx6946\\tx7938\\tx8931\\adjustright ");
                        }
                    }
                    // Tabelle schließen
                    fd.WriteLine(RTF_TABLE_ENDE);
                }
                // rtf-File schließen
                fd.WriteLine("}");
                // The brace written just before this closes the group that RTF_HEADER opened.
                // Close runs here and Dispose runs again at the end of the using block, and the
                // second call has no further effect.
                fd.Close();
            }
        }
    }
}
