/*
 * Firmware update window: the Update button asks ComControl for the path of the file named by
 * Global.UPDATEFILE_FW and reports an error when the answer is an empty string. Otherwise it sends
 * that file only if the device passes the presence check. This form's own code only sets the
 * starting state of the labels, progress bar and loading circle.
 */
using System;
using System.Windows.Forms;

namespace TSM1000HD_C
{
    public class Form_Update : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.Label label_englisch1;
        private System.Windows.Forms.Label label_deutsch1;
        private MRG.Controls.UI.LoadingCircle loadingCircle1;
        private System.Windows.Forms.ProgressBar progressBar_Update;
        private System.Windows.Forms.Label label_update;
        private System.Windows.Forms.Button button_update;
        ComControl control = new ComControl();

        public Form_Update()
        {
            InitializeComponent();
        }

        private void button_update_Click(object sender, EventArgs e)
        {
            string file = control.get_filename(Global.UPDATEFILE_FW);
            if (file == "")
            {
                MessageBox.Show("No firmware file (" + Global.UPDATEFILE_FW + ") to send.", "Update Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // When the presence check fails, this method shows nothing and sends nothing.
            if (control.check_device_present())
            {
                control.update_fw(file);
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
            this.label_title = new System.Windows.Forms.Label();
            this.label_englisch1 = new System.Windows.Forms.Label();
            this.label_deutsch1 = new System.Windows.Forms.Label();
            this.loadingCircle1 = new MRG.Controls.UI.LoadingCircle();
            this.progressBar_Update = new System.Windows.Forms.ProgressBar();
            this.label_update = new System.Windows.Forms.Label();
            this.button_update = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // label_title
            //
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_title.Location = new System.Drawing.Point(20, 20);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(70, 22);
            this.label_title.TabIndex = 0;
            this.label_title.Text = Global.title_ready;
            //
            // label_englisch1
            //
            this.label_englisch1.AutoSize = true;
            this.label_englisch1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_englisch1.Location = new System.Drawing.Point(22, 60);
            this.label_englisch1.Name = "label_englisch1";
            this.label_englisch1.Size = new System.Drawing.Size(300, 16);
            this.label_englisch1.TabIndex = 1;
            this.label_englisch1.Text = Global.text_ready_englisch;
            //
            // label_deutsch1
            //
            this.label_deutsch1.AutoSize = true;
            this.label_deutsch1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_deutsch1.Location = new System.Drawing.Point(22, 84);
            this.label_deutsch1.Name = "label_deutsch1";
            this.label_deutsch1.Size = new System.Drawing.Size(340, 16);
            this.label_deutsch1.TabIndex = 2;
            this.label_deutsch1.Text = Global.text_ready_deutsch;
            //
            // loadingCircle1
            //
            this.loadingCircle1.Active = false;
            this.loadingCircle1.Color = System.Drawing.Color.LimeGreen;
            this.loadingCircle1.Location = new System.Drawing.Point(400, 16);
            this.loadingCircle1.Name = "loadingCircle1";
            this.loadingCircle1.Size = new System.Drawing.Size(60, 60);
            this.loadingCircle1.TabIndex = 3;
            //
            // progressBar_Update
            //
            this.progressBar_Update.Location = new System.Drawing.Point(22, 120);
            this.progressBar_Update.Name = "progressBar_Update";
            this.progressBar_Update.Size = new System.Drawing.Size(380, 23);
            this.progressBar_Update.TabIndex = 4;
            //
            // label_update
            //
            this.label_update.AutoSize = true;
            this.label_update.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_update.Location = new System.Drawing.Point(412, 124);
            this.label_update.Name = "label_update";
            this.label_update.Size = new System.Drawing.Size(28, 16);
            this.label_update.TabIndex = 5;
            this.label_update.Text = "0%";
            //
            // button_update
            //
            this.button_update.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_update.Location = new System.Drawing.Point(22, 160);
            this.button_update.Name = "button_update";
            this.button_update.Size = new System.Drawing.Size(90, 28);
            this.button_update.TabIndex = 6;
            this.button_update.Text = "Update";
            this.button_update.UseVisualStyleBackColor = true;
            this.button_update.Click += new System.EventHandler(this.button_update_Click);
            //
            // Form_Update
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 206);
            this.Controls.Add(this.button_update);
            this.Controls.Add(this.label_update);
            this.Controls.Add(this.progressBar_Update);
            this.Controls.Add(this.loadingCircle1);
            this.Controls.Add(this.label_deutsch1);
            this.Controls.Add(this.label_englisch1);
            this.Controls.Add(this.label_title);
            this.Name = "Form_Update";
            this.Text = "Firmware Update";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
