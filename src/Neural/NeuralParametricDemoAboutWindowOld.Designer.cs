namespace LORROTEC.Neural
{
    partial class NeuralParametricDemoAboutWindowOld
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
        private void InitializeComponent ()
        {
            this.lblAboutSoftware = new System.Windows.Forms.Label();
            this.txtAboutAuthors = new System.Windows.Forms.TextBox();
            this.btnAboutClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblAboutSoftware
            // 
            this.lblAboutSoftware.AutoSize = true;
            this.lblAboutSoftware.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblAboutSoftware.Location = new System.Drawing.Point(15, 12);
            this.lblAboutSoftware.Name = "lblAboutSoftware";
            this.lblAboutSoftware.Size = new System.Drawing.Size(171, 24);
            this.lblAboutSoftware.TabIndex = 0;
            this.lblAboutSoftware.Text = "NeuralParametric";
            // 
            // txtAboutAuthors
            // 
            this.txtAboutAuthors.BackColor = System.Drawing.SystemColors.Control;
            this.txtAboutAuthors.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAboutAuthors.Font = new System.Drawing.Font("Modern No. 20", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAboutAuthors.Location = new System.Drawing.Point(12, 39);
            this.txtAboutAuthors.Multiline = true;
            this.txtAboutAuthors.Name = "txtAboutAuthors";
            this.txtAboutAuthors.ReadOnly = true;
            this.txtAboutAuthors.Size = new System.Drawing.Size(230, 61);
            this.txtAboutAuthors.TabIndex = 1;
            this.txtAboutAuthors.TabStop = false;
            this.txtAboutAuthors.Text = "By Jane Doe & John Roe,\r\nExample Institute (www.institute.example)";
            // 
            // btnAboutClose
            // 
            this.btnAboutClose.Location = new System.Drawing.Point(118, 79);
            this.btnAboutClose.Name = "btnAboutClose";
            this.btnAboutClose.Size = new System.Drawing.Size(126, 23);
            this.btnAboutClose.TabIndex = 2;
            this.btnAboutClose.Text = "Close";
            this.btnAboutClose.UseVisualStyleBackColor = true;
            this.btnAboutClose.Click += new System.EventHandler(this.btnAboutClose_Click);
            // 
            // NeuralParametricDemoOldAboutWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(244, 104);
            this.Controls.Add(this.btnAboutClose);
            this.Controls.Add(this.txtAboutAuthors);
            this.Controls.Add(this.lblAboutSoftware);
            this.MinimumSize = new System.Drawing.Size(260, 142);
            this.Name = "NeuralParametricDemoOldAboutWindow";
            this.Text = "About";
            this.Click += new System.EventHandler(this.NeuralParametricDemoOldAboutWindow_Click);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.NeuralParametricDemoOldAboutWindow_MouseUp);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblAboutSoftware;
        private System.Windows.Forms.TextBox txtAboutAuthors;
        private System.Windows.Forms.Button btnAboutClose;
    }
}
