/*
 * Lets the user pick one entry from a list box and passes its full path back through
 * Global.filename; OK or a double-click does this and closes the form, and with nothing selected
 * the form stays open.
 */
using System;
using System.Windows.Forms;

namespace TSM1000HD_C
{
    public class Form_Filelist : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button button_ok;

        public Form_Filelist()
        {
            InitializeComponent();
            // Closing the list without a choice leaves no file name behind.
            Global.filename = "";
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedItem != null)
            {
                // The cast requires every list item to be a FileInfo, whose Name the list shows
                // through DisplayMember.
                Global.filename = ((System.IO.FileInfo)listBox1.SelectedItem).FullName;
                Close();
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
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // listBox1
            //
            this.listBox1.DisplayMember = "Name";
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(12, 12);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(300, 160);
            this.listBox1.TabIndex = 0;
            this.listBox1.DoubleClick += new System.EventHandler(this.button_ok_Click);
            //
            // button_ok
            //
            this.button_ok.Location = new System.Drawing.Point(237, 180);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.TabIndex = 1;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            //
            // Form_Filelist
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 215);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.listBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Filelist";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose firmware file";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
