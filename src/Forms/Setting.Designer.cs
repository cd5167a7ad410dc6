namespace VelriTo.Forms
{
    partial class Setting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkUseProxies = new System.Windows.Forms.CheckBox();
            this.lblProxies = new System.Windows.Forms.Label();
            this.txtProxies = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkUseProxies
            // 
            this.chkUseProxies.AutoSize = true;
            this.chkUseProxies.Location = new System.Drawing.Point(12, 12);
            this.chkUseProxies.Name = "chkUseProxies";
            this.chkUseProxies.TabIndex = 0;
            this.chkUseProxies.Text = "Use proxies";
            this.chkUseProxies.UseVisualStyleBackColor = true;
            // 
            // lblProxies
            // 
            this.lblProxies.AutoSize = true;
            this.lblProxies.Location = new System.Drawing.Point(12, 40);
            this.lblProxies.Name = "lblProxies";
            this.lblProxies.TabIndex = 1;
            this.lblProxies.Text = "Proxies, one a line: address:port or address:port(user|password)";
            // 
            // txtProxies
            // 
            this.txtProxies.Location = new System.Drawing.Point(12, 60);
            this.txtProxies.Multiline = true;
            this.txtProxies.Name = "txtProxies";
            this.txtProxies.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtProxies.Size = new System.Drawing.Size(360, 160);
            this.txtProxies.TabIndex = 2;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(297, 230);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // Setting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 265);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtProxies);
            this.Controls.Add(this.lblProxies);
            this.Controls.Add(this.chkUseProxies);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Setting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkUseProxies;
        private System.Windows.Forms.Label lblProxies;
        private System.Windows.Forms.TextBox txtProxies;
        private System.Windows.Forms.Button btnSave;
    }
}
