/*
 * Main MDI window. Its menu opens a new Form_Overview child on every click once ComControl finds
 * the device, opens or brings forward the one firmware update window, copies the expert mode tick
 * into the shared Global.expertmode flag, and saves settings as an RTF file through
 * Global.print_rtf. The save settings item starts disabled, so other code must enable it before it
 * can be used.
 */
using System;
using System.Windows.Forms;

namespace TSM1000HD_C
{
    public class MDIParent1 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ProgramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveSettings_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExpertMode_toolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        ComControl control = new ComControl();

        public MDIParent1()
        {
            InitializeComponent();
        }

        private void ProgramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (control.check_device_present())
            {
                Form_Overview frm = new Form_Overview();
                frm.MdiParent = this;
                // The handle is made before Show so that Load runs before Activated under Mono too.
                IntPtr handle = frm.Handle;
                frm.Show();
            }
        }

        private void UpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // update_fw finds the window by name, so only one is opened.
            Form_Update frm = Application.OpenForms["Form_Update"] as Form_Update;
            // WinForms removes a closed form from Application.OpenForms, so a window the user has
            // closed is replaced by a fresh instance on the next click.
            if (frm == null)
            {
                frm = new Form_Update();
                frm.MdiParent = this;
                IntPtr handle = frm.Handle;
            }
            frm.Show();
            // Activate brings an instance that was already open to the front among the MDI
            // children.
            frm.Activate();
        }

        private void ExpertMode_toolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // CheckOnClick flips Checked on each click, so the flag follows the menu tick both on
            // and off.
            Global.expertmode = ExpertMode_toolStripMenuItem.Checked;
        }

        private void SaveSettings_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cancelling writes nothing; DefaultExt adds .rtf when the user types a name without
            // an extension.
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                Global.print_rtf(saveFileDialog1.FileName);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveSettings_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExpertMode_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // menuStrip1
            //
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem,
            this.settingsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1030, 24);
            this.menuStrip1.TabIndex = 0;
            //
            // menuToolStripMenuItem
            //
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ProgramToolStripMenuItem,
            this.UpdateToolStripMenuItem});
            this.menuToolStripMenuItem.Name = "Menu";
            this.menuToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.menuToolStripMenuItem.Text = "Menu";
            //
            // ProgramToolStripMenuItem
            //
            this.ProgramToolStripMenuItem.Name = "ProgramToolStripMenuItem";
            this.ProgramToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ProgramToolStripMenuItem.Text = "Program";
            this.ProgramToolStripMenuItem.Click += new System.EventHandler(this.ProgramToolStripMenuItem_Click);
            //
            // UpdateToolStripMenuItem
            //
            this.UpdateToolStripMenuItem.Name = "UpdateToolStripMenuItem";
            this.UpdateToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.UpdateToolStripMenuItem.Text = "Firmware update";
            this.UpdateToolStripMenuItem.Click += new System.EventHandler(this.UpdateToolStripMenuItem_Click);
            //
            // settingsToolStripMenuItem
            //
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveSettings_toolStripMenuItem,
            this.ExpertMode_toolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "Settings";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            //
            // SaveSettings_toolStripMenuItem
            //
            this.SaveSettings_toolStripMenuItem.Enabled = false;
            this.SaveSettings_toolStripMenuItem.Name = "SaveSettings_toolStripMenuItem";
            this.SaveSettings_toolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.SaveSettings_toolStripMenuItem.Text = "Save settings";
            this.SaveSettings_toolStripMenuItem.Click += new System.EventHandler(this.SaveSettings_toolStripMenuItem_Click);
            //
            // ExpertMode_toolStripMenuItem
            //
            this.ExpertMode_toolStripMenuItem.CheckOnClick = true;
            this.ExpertMode_toolStripMenuItem.Name = "ExpertMode_toolStripMenuItem";
            this.ExpertMode_toolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ExpertMode_toolStripMenuItem.Text = "Expert mode";
            this.ExpertMode_toolStripMenuItem.CheckedChanged += new System.EventHandler(this.ExpertMode_toolStripMenuItem_CheckedChanged);
            //
            // statusStrip
            //
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip.Location = new System.Drawing.Point(0, 762);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1030, 22);
            this.statusStrip.TabIndex = 1;
            //
            // toolStripStatusLabel1
            //
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            //
            // saveFileDialog1
            //
            this.saveFileDialog1.DefaultExt = "rtf";
            this.saveFileDialog1.Filter = "Rich Text Format (*.rtf)|*.rtf";
            //
            // MDIParent1
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1030, 784);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MDIParent1";
            this.Text = "Satellite IF Headend";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
