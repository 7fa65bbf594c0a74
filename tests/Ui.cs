using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TSM1000HD_C.Tests
{
    /// <summary>
    /// The program as a user meets it: the main window, its menus and the windows they open, with the
    /// stand-in unit on the port. Message boxes are closed and their texts kept; a save dialog gets
    /// SaveAs typed in; the firmware list gets ListChoice picked.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
        private const string PortValue = @"\Device\USBSER000";
        public readonly MDIParent1 Main;
        public readonly List<string> Messages = new List<string>();
        public string SaveAs;
        public int ListChoice;
        private readonly Timer dialogs = new Timer();
        private bool unplugged;

        public Ui()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Folder, "registry"));
            File.Copy(Path.Combine(Folder, "headend.shipped.txt"), Path.Combine(Folder, "headend.txt"), true);
            File.Delete(Path.Combine(Folder, "headend_firmware.bin"));
            Global.IsConnected = false;
            Main = new MDIParent1();
            Main.Show();
            dialogs.Interval = 50;
            dialogs.Tick += new EventHandler(Answer);
            dialogs.Start();
        }

        public Form_Overview Overview
        {
            get { return Application.OpenForms["Form_Overview"] as Form_Overview; }
        }

        public ToolStripMenuItem Item(string menu, string name)
        {
            return (ToolStripMenuItem)((ToolStripMenuItem)((MenuStrip)Main.Controls["menuStrip1"]).Items[menu]).DropDownItems[name];
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).First();
        }

        public string Memory(string key)
        {
            return File.ReadAllLines(Path.Combine(Folder, "headend.txt")).First(l => l.StartsWith(key + "=")).Substring(key.Length + 1);
        }

        public Form_Overview OpenOverview()
        {
            Item("Menu", "ProgramToolStripMenuItem").PerformClick();
            Settle();
            return Overview;
        }

        /// <summary>
        /// Types into a box and leaves it for another, as a user does with the mouse or Tab.
        /// </summary>
        public void Enter(Control box, string text, Control next)
        {
            box.Focus();
            Settle();
            box.Text = text;
            next.Focus();
            Settle();
        }

        /// <summary>
        /// Raises a key's KeyDown and KeyPress on a box, as typing does; true when the box refuses it.
        /// </summary>
        public static bool Press(Control box, Keys key, char character)
        {
            KeyPressEventArgs press = new KeyPressEventArgs(character);
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(key) });
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { press });
            return press.Handled;
        }

        /// <summary>
        /// Takes the unit's USB port out of the registry's list of serial ports, as unplugging does.
        /// </summary>
        public void Unplug()
        {
            Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM", true).DeleteValue(PortValue);
            unplugged = true;
        }

        public static void Settle()
        {
            DateTime until = DateTime.Now.AddMilliseconds(300);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
            }
        }

        private void Answer(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    form.Close();
                }
                else if (form.Text == "Save As" && SaveAs != null)
                {
                    form.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = SaveAs;
                    SaveAs = null;
                    form.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                }
                else if (form is Form_Filelist && form.Visible)
                {
                    Find<ListBox>(form, "listBox1").SelectedIndex = ListChoice;
                    Find<Button>(form, "button_ok").PerformClick();
                }
            }
        }

        public void Dispose()
        {
            foreach (Form child in Main.MdiChildren)
            {
                child.Close();
            }
            Main.Close();
            Main.Dispose();
            dialogs.Stop();
            dialogs.Dispose();
            Global.SerialPort1.Close();
            Global.expertmode = false;
            if (unplugged)
            {
                Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM", true).SetValue(PortValue, "COM3");
            }
        }
    }
}
