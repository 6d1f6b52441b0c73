namespace VirtualMonitor
{
    partial class frmSettings
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHeaderText = new System.Windows.Forms.Label();
            this.lblGuiUpdateMs = new System.Windows.Forms.Label();
            this.nudGuiUpdateMs = new System.Windows.Forms.NumericUpDown();
            this.lblCleanGuiMs = new System.Windows.Forms.Label();
            this.nudCleanGuiMs = new System.Windows.Forms.NumericUpDown();
            this.btnServerThresholds = new System.Windows.Forms.Button();
            this.btnVirtualMachineThresholds = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudGuiUpdateMs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCleanGuiMs)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeaderText
            // 
            this.lblHeaderText.AutoSize = true;
            this.lblHeaderText.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(22)))), ((int)(((byte)(22)))));
            this.lblHeaderText.Location = new System.Drawing.Point(19, 52);
            this.lblHeaderText.Name = "lblHeaderText";
            this.lblHeaderText.Size = new System.Drawing.Size(61, 17);
            this.lblHeaderText.TabIndex = 68;
            this.lblHeaderText.Text = "Options";
            // 
            // lblGuiUpdateMs
            // 
            this.lblGuiUpdateMs.AutoSize = true;
            this.lblGuiUpdateMs.Location = new System.Drawing.Point(21, 88);
            this.lblGuiUpdateMs.Name = "lblGuiUpdateMs";
            this.lblGuiUpdateMs.Size = new System.Drawing.Size(108, 13);
            this.lblGuiUpdateMs.TabIndex = 10;
            this.lblGuiUpdateMs.Text = "Update interval (ms):";
            // 
            // nudGuiUpdateMs
            // 
            this.nudGuiUpdateMs.Increment = new decimal(new int[] { 500, 0, 0, 0 });
            this.nudGuiUpdateMs.Location = new System.Drawing.Point(242, 86);
            this.nudGuiUpdateMs.Maximum = new decimal(new int[] { 3600000, 0, 0, 0 });
            this.nudGuiUpdateMs.Minimum = new decimal(new int[] { 500, 0, 0, 0 });
            this.nudGuiUpdateMs.Name = "nudGuiUpdateMs";
            this.nudGuiUpdateMs.Size = new System.Drawing.Size(120, 20);
            this.nudGuiUpdateMs.TabIndex = 0;
            this.nudGuiUpdateMs.Value = new decimal(new int[] { 2000, 0, 0, 0 });
            // 
            // lblCleanGuiMs
            // 
            this.lblCleanGuiMs.AutoSize = true;
            this.lblCleanGuiMs.Location = new System.Drawing.Point(21, 117);
            this.lblCleanGuiMs.Name = "lblCleanGuiMs";
            this.lblCleanGuiMs.Size = new System.Drawing.Size(101, 13);
            this.lblCleanGuiMs.TabIndex = 11;
            this.lblCleanGuiMs.Text = "Clean interval (ms):";
            // 
            // nudCleanGuiMs
            // 
            this.nudCleanGuiMs.Increment = new decimal(new int[] { 500, 0, 0, 0 });
            this.nudCleanGuiMs.Location = new System.Drawing.Point(242, 115);
            this.nudCleanGuiMs.Maximum = new decimal(new int[] { 3600000, 0, 0, 0 });
            this.nudCleanGuiMs.Minimum = new decimal(new int[] { 500, 0, 0, 0 });
            this.nudCleanGuiMs.Name = "nudCleanGuiMs";
            this.nudCleanGuiMs.Size = new System.Drawing.Size(120, 20);
            this.nudCleanGuiMs.TabIndex = 1;
            this.nudCleanGuiMs.Value = new decimal(new int[] { 5000, 0, 0, 0 });
            // 
            // btnServerThresholds
            // 
            this.btnServerThresholds.BackColor = System.Drawing.SystemColors.Control;
            this.btnServerThresholds.Location = new System.Drawing.Point(24, 152);
            this.btnServerThresholds.Name = "btnServerThresholds";
            this.btnServerThresholds.Size = new System.Drawing.Size(338, 23);
            this.btnServerThresholds.TabIndex = 2;
            this.btnServerThresholds.Text = "&Server Thresholds...";
            this.btnServerThresholds.UseVisualStyleBackColor = false;
            this.btnServerThresholds.Click += new System.EventHandler(this.btnServerThresholds_Click);
            // 
            // btnVirtualMachineThresholds
            // 
            this.btnVirtualMachineThresholds.BackColor = System.Drawing.SystemColors.Control;
            this.btnVirtualMachineThresholds.Location = new System.Drawing.Point(24, 181);
            this.btnVirtualMachineThresholds.Name = "btnVirtualMachineThresholds";
            this.btnVirtualMachineThresholds.Size = new System.Drawing.Size(338, 23);
            this.btnVirtualMachineThresholds.TabIndex = 3;
            this.btnVirtualMachineThresholds.Text = "&Virtual Machine Thresholds...";
            this.btnVirtualMachineThresholds.UseVisualStyleBackColor = false;
            this.btnVirtualMachineThresholds.Click += new System.EventHandler(this.btnVirtualMachineThresholds_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.Location = new System.Drawing.Point(206, 226);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Location = new System.Drawing.Point(287, 226);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(386, 292);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnVirtualMachineThresholds);
            this.Controls.Add(this.btnServerThresholds);
            this.Controls.Add(this.nudCleanGuiMs);
            this.Controls.Add(this.lblCleanGuiMs);
            this.Controls.Add(this.nudGuiUpdateMs);
            this.Controls.Add(this.lblGuiUpdateMs);
            this.Controls.Add(this.lblHeaderText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.Padding = new System.Windows.Forms.Padding(18);
            this.Text = "Options";
            this.VisibleChanged += new System.EventHandler(this.frmSettings_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.nudGuiUpdateMs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCleanGuiMs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblHeaderText;
        private System.Windows.Forms.Label lblGuiUpdateMs;
        private System.Windows.Forms.NumericUpDown nudGuiUpdateMs;
        private System.Windows.Forms.Label lblCleanGuiMs;
        private System.Windows.Forms.NumericUpDown nudCleanGuiMs;
        private System.Windows.Forms.Button btnServerThresholds;
        private System.Windows.Forms.Button btnVirtualMachineThresholds;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
