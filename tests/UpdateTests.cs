/*
 * Checks the firmware update window: which UC3 file it sends, that the bytes arrive whole in
 * headend_firmware.bin, and how the progress bar, title and port end up. The Update helper writes
 * images beside the program with staggered write times, opens the window from the menu, clicks
 * Update and deletes the files in a finally block. Image makes seeded random bytes, so each test
 * knows exactly what should be received.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TSM1000HD_C.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// Ui deletes this file on construction, so its presence means an update delivered data.
        /// </summary>
        private static readonly string Received = Path.Combine(Ui.Folder, "headend_firmware.bin");

        /// <summary>
        /// Writes firmware files beside the program, oldest first, runs the update window's Update
        /// button and removes the files again.
        /// </summary>
        private static Form_Update Update(Ui ui, params byte[][] images)
        {
            // The file names match the SATIF10_FW*.UC3 pattern that the update searches for.
            string[] files = images.Select((image, i) => Path.Combine(Application.StartupPath, "SATIF10_FW_test" + i + ".UC3")).ToArray();
            try
            {
                for (int i = 0; i < files.Length; i++)
                {
                    File.WriteAllBytes(files[i], images[i]);
                    // Image i is dated files.Length - i hours ago; with two images the first is
                    // two hours old and the last one hour, so the last is newest.
                    File.SetLastWriteTime(files[i], DateTime.Now.AddHours(i - files.Length));
                }
                ui.Item("Menu", "UpdateToolStripMenuItem").PerformClick();
                Form_Update frm = (Form_Update)Application.OpenForms["Form_Update"];
                Ui.Find<Button>(frm, "button_update").PerformClick();
                return frm;
            }
            finally
            {
                // Deleting in finally keeps stray images from leaking into later tests if the
                // click throws.
                foreach (string file in files)
                {
                    File.Delete(file);
                }
            }
        }

        private static byte[] Image(int length, int seed)
        {
            byte[] image = new byte[length];
            // A fixed seed gives the same bytes each run.
            new Random(seed).NextBytes(image);
            return image;
        }

        [Fact]
        public void UpdateSendsTheNewestFirmwareFileWhole()
        {
            using (Ui ui = new Ui())
            {
                byte[] newest = Image(2500, 2);

                Form_Update frm = Update(ui, Image(1500, 1), newest);

                Assert.Equal(newest, File.ReadAllBytes(Received));
                ProgressBar bar = Ui.Find<ProgressBar>(frm, "progressBar_Update");
                // The bar ends full, with Value equal to Maximum.
                Assert.Equal(new[] { 3, 3 }, new[] { bar.Maximum, bar.Value });
                Assert.Equal(new[] { Global.title_success, "100%" }, new[] { frm.Controls["label_title"].Text, frm.Controls["label_update"].Text });
                // The port is closed once the update finishes.
                Assert.False(Global.SerialPort1.IsOpen);
            }
        }

        [Fact]
        public void OverviewOpenDuringTheUpdateIsLeftUnconnected()
        {
            using (Ui ui = new Ui())
            {
                Form_Overview overview = ui.OpenOverview();

                // After the update the overview stays open, but its Save button is disabled.
                Update(ui, Image(1500, 7));
                overview.Activate();
                Ui.Settle();

                Assert.Same(overview, ui.Overview);
                Assert.False(overview.Controls["button_save"].Enabled);
            }
        }

        [Fact]
        public void FirmwareFileThatAnotherProgramReadsIsSent()
        {
            using (Ui ui = new Ui())
            {
                byte[] image = Image(1500, 6);
                string file = Path.Combine(Application.StartupPath, "SATIF10_FW_read.UC3");
                File.WriteAllBytes(file, image);
                try
                {
                    // The test holds the file open for reading, and the update must still read and
                    // send it.
                    using (File.Open(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        Update(ui);
                    }
                }
                finally
                {
                    File.Delete(file);
                }

                Assert.Equal(image, File.ReadAllBytes(Received));
            }
        }

        [Fact]
        public void ExpertModeSendsTheFileChosenInTheList()
        {
            using (Ui ui = new Ui())
            {
                byte[] older = Image(1500, 3);
                ui.Item("Settings", "ExpertMode_toolStripMenuItem").PerformClick();
                // The list puts the newest file first, so choice 1 selects the older image.
                ui.ListChoice = 1;

                Update(ui, older, Image(2500, 4));

                Assert.Equal(older, File.ReadAllBytes(Received));
            }
        }

        [Fact]
        public void NoFirmwareFileSendsNothing()
        {
            using (Ui ui = new Ui())
            {
                Update(ui);

                // Without a matching file only the message appears and nothing is received.
                Assert.Equal(new[] { "No firmware file (SATIF10_FW*.UC3) to send." }, ui.Messages);
                Assert.False(File.Exists(Received));
            }
        }

        [Fact]
        public void NoUnitPluggedInSendsNothing()
        {
            using (Ui ui = new Ui())
            {
                ui.Unplug();

                Form_Update frm = Update(ui, Image(2500, 5));

                Assert.StartsWith("No Device found!", ui.Messages.Single());
                Assert.False(File.Exists(Received));
                // With no device, the title stays at the ready text.
                Assert.Equal(Global.title_ready, frm.Controls["label_title"].Text);
            }
        }
    }
}
