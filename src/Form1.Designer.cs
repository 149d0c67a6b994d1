namespace OrganizeMP3AccordingToTags
{
    partial class Form1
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
            this.fbdSource = new System.Windows.Forms.FolderBrowserDialog();
            this.tbSource = new System.Windows.Forms.TextBox();
            this.llSource = new System.Windows.Forms.LinkLabel();
            this.llDestination = new System.Windows.Forms.LinkLabel();
            this.tbDestination = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnMove = new System.Windows.Forms.Button();
            this.fbdDestination = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // tbSource
            // 
            this.tbSource.Location = new System.Drawing.Point(160, 34);
            this.tbSource.Name = "tbSource";
            this.tbSource.Size = new System.Drawing.Size(404, 23);
            this.tbSource.TabIndex = 2;
            // 
            // llSource
            // 
            this.llSource.AutoSize = true;
            this.llSource.Location = new System.Drawing.Point(26, 37);
            this.llSource.Name = "llSource";
            this.llSource.Size = new System.Drawing.Size(99, 16);
            this.llSource.TabIndex = 1;
            this.llSource.TabStop = true;
            this.llSource.Text = "Source Folder";
            this.llSource.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSource_LinkClicked);
            // 
            // llDestination
            // 
            this.llDestination.AutoSize = true;
            this.llDestination.Location = new System.Drawing.Point(26, 84);
            this.llDestination.Name = "llDestination";
            this.llDestination.Size = new System.Drawing.Size(127, 16);
            this.llDestination.TabIndex = 3;
            this.llDestination.TabStop = true;
            this.llDestination.Text = "Destination Folder";
            this.llDestination.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llDestination_LinkClicked);
            // 
            // tbDestination
            // 
            this.tbDestination.Location = new System.Drawing.Point(160, 81);
            this.tbDestination.Name = "tbDestination";
            this.tbDestination.Size = new System.Drawing.Size(404, 23);
            this.tbDestination.TabIndex = 4;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(26, 197);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 16);
            this.lblStatus.TabIndex = 5;
            // 
            // btnMove
            // 
            this.btnMove.Location = new System.Drawing.Point(29, 150);
            this.btnMove.Name = "btnMove";
            this.btnMove.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnMove.Size = new System.Drawing.Size(75, 23);
            this.btnMove.TabIndex = 5;
            this.btnMove.Text = "Move";
            this.btnMove.UseVisualStyleBackColor = true;
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 271);
            this.Controls.Add(this.btnMove);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.llDestination);
            this.Controls.Add(this.tbDestination);
            this.Controls.Add(this.llSource);
            this.Controls.Add(this.tbSource);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Form1";
            this.Text = "Organize MP3 According To Tags";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FolderBrowserDialog fbdSource;
        private System.Windows.Forms.TextBox tbSource;
        private System.Windows.Forms.LinkLabel llSource;
        private System.Windows.Forms.LinkLabel llDestination;
        private System.Windows.Forms.TextBox tbDestination;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnMove;
        private System.Windows.Forms.FolderBrowserDialog fbdDestination;
    }
}
