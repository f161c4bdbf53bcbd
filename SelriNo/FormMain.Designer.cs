namespace SelriNo
{
    partial class FormMain
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.buttonCreateArc = new System.Windows.Forms.Button();
            this.buttonCreateChain = new System.Windows.Forms.Button();
            this.buttonDelChain = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonEditArc = new System.Windows.Forms.Button();
            this.buttonDevArc = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.buttonHardware = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCreateArc
            // 
            this.buttonCreateArc.Location = new System.Drawing.Point(10, 10);
            this.buttonCreateArc.Name = "buttonCreateArc";
            this.buttonCreateArc.Size = new System.Drawing.Size(180, 50);
            this.buttonCreateArc.TabIndex = 0;
            this.buttonCreateArc.Text = "crearc";
            this.buttonCreateArc.UseVisualStyleBackColor = true;
            this.buttonCreateArc.Click += new System.EventHandler(this.buttonCreateArc_Click);
            // 
            // buttonCreateChain
            // 
            this.buttonCreateChain.Location = new System.Drawing.Point(10, 70);
            this.buttonCreateChain.Name = "buttonCreateChain";
            this.buttonCreateChain.Size = new System.Drawing.Size(180, 50);
            this.buttonCreateChain.TabIndex = 3;
            this.buttonCreateChain.Text = "crechain";
            this.buttonCreateChain.UseVisualStyleBackColor = true;
            this.buttonCreateChain.Click += new System.EventHandler(this.buttonCreateChain_Click);
            // 
            // buttonDelChain
            // 
            this.buttonDelChain.Location = new System.Drawing.Point(200, 70);
            this.buttonDelChain.Name = "buttonDelChain";
            this.buttonDelChain.Size = new System.Drawing.Size(180, 50);
            this.buttonDelChain.TabIndex = 4;
            this.buttonDelChain.Text = "delchain";
            this.buttonDelChain.UseVisualStyleBackColor = true;
            this.buttonDelChain.Click += new System.EventHandler(this.buttonDelChain_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new System.Drawing.Point(10, 130);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(180, 50);
            this.buttonExit.TabIndex = 7;
            this.buttonExit.Text = "exit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // buttonEditArc
            // 
            this.buttonEditArc.Location = new System.Drawing.Point(200, 10);
            this.buttonEditArc.Name = "buttonEditArc";
            this.buttonEditArc.Size = new System.Drawing.Size(180, 50);
            this.buttonEditArc.TabIndex = 1;
            this.buttonEditArc.Text = "editarc";
            this.buttonEditArc.UseVisualStyleBackColor = true;
            this.buttonEditArc.Click += new System.EventHandler(this.buttonEditArc_Click);
            // 
            // buttonDevArc
            // 
            this.buttonDevArc.Location = new System.Drawing.Point(390, 10);
            this.buttonDevArc.Name = "buttonDevArc";
            this.buttonDevArc.Size = new System.Drawing.Size(180, 50);
            this.buttonDevArc.TabIndex = 2;
            this.buttonDevArc.Text = "devarc";
            this.buttonDevArc.UseVisualStyleBackColor = true;
            this.buttonDevArc.Click += new System.EventHandler(this.buttonDevArc_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 191);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(581, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 8;
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(566, 17);
            this.toolStripStatusLabel.Spring = true;
            this.toolStripStatusLabel.Text = "text";
            this.toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabel.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            // 
            // buttonHardware
            // 
            this.buttonHardware.Location = new System.Drawing.Point(390, 70);
            this.buttonHardware.Name = "buttonHardware";
            this.buttonHardware.Size = new System.Drawing.Size(180, 50);
            this.buttonHardware.TabIndex = 5;
            this.buttonHardware.Text = "hardware";
            this.buttonHardware.UseVisualStyleBackColor = true;
            this.buttonHardware.Click += new System.EventHandler(this.buttonHardware_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Image = global::SelriNo.Properties.Resources.title;
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.Location = new System.Drawing.Point(260, 130);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(310, 40);
            this.lblTitle.TabIndex = 10;
            // 
            // lblCopyright
            // 
            this.lblCopyright.Location = new System.Drawing.Point(370, 170);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(200, 20);
            this.lblCopyright.TabIndex = 11;
            this.lblCopyright.Text = "(C)2013 Example Studio";
            this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(581, 213);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonHardware);
            this.Controls.Add(this.buttonDelChain);
            this.Controls.Add(this.buttonCreateChain);
            this.Controls.Add(this.buttonDevArc);
            this.Controls.Add(this.buttonEditArc);
            this.Controls.Add(this.buttonCreateArc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LFR";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormMain_HelpRequested);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonCreateArc;
        private System.Windows.Forms.Button buttonCreateChain;
        private System.Windows.Forms.Button buttonDelChain;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Button buttonEditArc;
        private System.Windows.Forms.Button buttonDevArc;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.Button buttonHardware;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblCopyright;
    }
}
