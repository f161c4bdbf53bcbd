namespace SelriNo
{
	partial class FormCreate
	{
		private System.ComponentModel.IContainer components = null;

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
			this.components = new System.ComponentModel.Container();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.tabFileSetting = new System.Windows.Forms.TabControl();
			this.TabFile = new System.Windows.Forms.TabPage();
			this.buttonDisFile = new System.Windows.Forms.Button();
			this.textDisFile = new System.Windows.Forms.TextBox();
			this.labelDisguise = new System.Windows.Forms.Label();
			this.checkDisguise = new System.Windows.Forms.CheckBox();
			this.checkCompress = new System.Windows.Forms.CheckBox();
			this.labelAdDef = new System.Windows.Forms.Label();
			this.labelExDef = new System.Windows.Forms.Label();
			this.checkPriIgn = new System.Windows.Forms.CheckBox();
			this.textAdDef = new System.Windows.Forms.TextBox();
			this.labelTargetPath = new System.Windows.Forms.Label();
			this.textIgDef = new System.Windows.Forms.TextBox();
			this.checkSubFolder = new System.Windows.Forms.CheckBox();
			this.checkFolder = new System.Windows.Forms.CheckBox();
			this.buttonPath = new System.Windows.Forms.Button();
			this.textTargetPath = new System.Windows.Forms.TextBox();
			this.tabFileLock = new System.Windows.Forms.TabPage();
			this.groupLockType = new System.Windows.Forms.GroupBox();
			this.panelHard = new System.Windows.Forms.Panel();
			this.labelHard1 = new System.Windows.Forms.Label();
			this.labelHard3 = new System.Windows.Forms.Label();
			this.labelHard2 = new System.Windows.Forms.Label();
			this.buttonHard3 = new System.Windows.Forms.Button();
			this.buttonHard1 = new System.Windows.Forms.Button();
			this.buttonHard2 = new System.Windows.Forms.Button();
			this.textHard3 = new System.Windows.Forms.TextBox();
			this.textHard1 = new System.Windows.Forms.TextBox();
			this.textHard2 = new System.Windows.Forms.TextBox();
			this.panelPswd = new System.Windows.Forms.Panel();
			this.labelPassword = new System.Windows.Forms.Label();
			this.buttonAuto = new System.Windows.Forms.Button();
			this.textPassword = new System.Windows.Forms.TextBox();
			this.radioBothLock = new System.Windows.Forms.RadioButton();
			this.radioHardOnly = new System.Windows.Forms.RadioButton();
			this.radioPswdOnly = new System.Windows.Forms.RadioButton();
			this.checkChiper = new System.Windows.Forms.CheckBox();
			this.buttonLoad = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.tabFileSetting.SuspendLayout();
			this.TabFile.SuspendLayout();
			this.tabFileLock.SuspendLayout();
			this.groupLockType.SuspendLayout();
			this.panelHard.SuspendLayout();
			this.panelPswd.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(400, 260);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(100, 20);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "cc";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(290, 260);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(100, 20);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// tabFileSetting
			// 
			this.tabFileSetting.Controls.Add(this.TabFile);
			this.tabFileSetting.Controls.Add(this.tabFileLock);
			this.tabFileSetting.Location = new System.Drawing.Point(10, 10);
			this.tabFileSetting.Name = "tabFileSetting";
			this.tabFileSetting.SelectedIndex = 0;
			this.tabFileSetting.Size = new System.Drawing.Size(490, 245);
			this.tabFileSetting.TabIndex = 0;
			// 
			// TabFile
			// 
			this.TabFile.Controls.Add(this.buttonDisFile);
			this.TabFile.Controls.Add(this.textDisFile);
			this.TabFile.Controls.Add(this.labelDisguise);
			this.TabFile.Controls.Add(this.checkDisguise);
			this.TabFile.Controls.Add(this.checkCompress);
			this.TabFile.Controls.Add(this.labelAdDef);
			this.TabFile.Controls.Add(this.labelExDef);
			this.TabFile.Controls.Add(this.checkPriIgn);
			this.TabFile.Controls.Add(this.textAdDef);
			this.TabFile.Controls.Add(this.labelTargetPath);
			this.TabFile.Controls.Add(this.textIgDef);
			this.TabFile.Controls.Add(this.checkSubFolder);
			this.TabFile.Controls.Add(this.checkFolder);
			this.TabFile.Controls.Add(this.buttonPath);
			this.TabFile.Controls.Add(this.textTargetPath);
			this.TabFile.Location = new System.Drawing.Point(4, 22);
			this.TabFile.Name = "TabFile";
			this.TabFile.Padding = new System.Windows.Forms.Padding(3);
			this.TabFile.Size = new System.Drawing.Size(482, 219);
			this.TabFile.TabIndex = 0;
			this.TabFile.Text = "ファイル";
			this.TabFile.UseVisualStyleBackColor = true;
			// 
			// buttonDisFile
			// 
			this.buttonDisFile.Location = new System.Drawing.Point(440, 190);
			this.buttonDisFile.Name = "buttonDisFile";
			this.buttonDisFile.Size = new System.Drawing.Size(30, 20);
			this.buttonDisFile.TabIndex = 14;
			this.buttonDisFile.Text = "...";
			this.buttonDisFile.UseVisualStyleBackColor = true;
			this.buttonDisFile.Click += new System.EventHandler(this.buttonDisFile_Click);
			// 
			// textDisFile
			// 
			this.textDisFile.AllowDrop = true;
			this.textDisFile.Location = new System.Drawing.Point(130, 190);
			this.textDisFile.Name = "textDisFile";
			this.textDisFile.Size = new System.Drawing.Size(310, 19);
			this.textDisFile.TabIndex = 13;
			this.textDisFile.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
			this.textDisFile.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
			// 
			// labelDisguise
			// 
			this.labelDisguise.Location = new System.Drawing.Point(20, 190);
			this.labelDisguise.Name = "labelDisguise";
			this.labelDisguise.Size = new System.Drawing.Size(110, 20);
			this.labelDisguise.TabIndex = 12;
			this.labelDisguise.Text = "偽装元";
			this.labelDisguise.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkDisguise
			// 
			this.checkDisguise.Location = new System.Drawing.Point(10, 170);
			this.checkDisguise.Name = "checkDisguise";
			this.checkDisguise.Size = new System.Drawing.Size(400, 20);
			this.checkDisguise.TabIndex = 11;
			this.checkDisguise.Text = "偽装";
			this.checkDisguise.UseVisualStyleBackColor = true;
			this.checkDisguise.CheckedChanged += new System.EventHandler(this.checkDisguise_CheckedChanged);
			// 
			// checkCompress
			// 
			this.checkCompress.Location = new System.Drawing.Point(10, 150);
			this.checkCompress.Name = "checkCompress";
			this.checkCompress.Size = new System.Drawing.Size(400, 20);
			this.checkCompress.TabIndex = 10;
			this.checkCompress.Text = "圧縮";
			this.checkCompress.UseVisualStyleBackColor = true;
			// 
			// labelAdDef
			// 
			this.labelAdDef.Location = new System.Drawing.Point(20, 80);
			this.labelAdDef.Name = "labelAdDef";
			this.labelAdDef.Size = new System.Drawing.Size(110, 20);
			this.labelAdDef.TabIndex = 5;
			this.labelAdDef.Text = "対象";
			this.labelAdDef.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelExDef
			// 
			this.labelExDef.Location = new System.Drawing.Point(20, 100);
			this.labelExDef.Name = "labelExDef";
			this.labelExDef.Size = new System.Drawing.Size(110, 20);
			this.labelExDef.TabIndex = 7;
			this.labelExDef.Text = "除外";
			this.labelExDef.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkPriIgn
			// 
			this.checkPriIgn.Location = new System.Drawing.Point(20, 120);
			this.checkPriIgn.Name = "checkPriIgn";
			this.checkPriIgn.Size = new System.Drawing.Size(360, 20);
			this.checkPriIgn.TabIndex = 9;
			this.checkPriIgn.Text = "除外優先";
			this.checkPriIgn.UseVisualStyleBackColor = true;
			// 
			// textAdDef
			// 
			this.textAdDef.Location = new System.Drawing.Point(130, 80);
			this.textAdDef.MaxLength = 1000;
			this.textAdDef.Name = "textAdDef";
			this.textAdDef.Size = new System.Drawing.Size(310, 19);
			this.textAdDef.TabIndex = 6;
			// 
			// labelTargetPath
			// 
			this.labelTargetPath.Location = new System.Drawing.Point(10, 10);
			this.labelTargetPath.Name = "labelTargetPath";
			this.labelTargetPath.Size = new System.Drawing.Size(120, 20);
			this.labelTargetPath.TabIndex = 0;
			this.labelTargetPath.Text = "対象パス";
			this.labelTargetPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textIgDef
			// 
			this.textIgDef.Location = new System.Drawing.Point(130, 100);
			this.textIgDef.MaxLength = 1000;
			this.textIgDef.Name = "textIgDef";
			this.textIgDef.Size = new System.Drawing.Size(310, 19);
			this.textIgDef.TabIndex = 8;
			// 
			// checkSubFolder
			// 
			this.checkSubFolder.Location = new System.Drawing.Point(10, 60);
			this.checkSubFolder.Name = "checkSubFolder";
			this.checkSubFolder.Size = new System.Drawing.Size(370, 20);
			this.checkSubFolder.TabIndex = 4;
			this.checkSubFolder.Text = "含サブフォルダ";
			this.checkSubFolder.UseVisualStyleBackColor = true;
			// 
			// checkFolder
			// 
			this.checkFolder.Location = new System.Drawing.Point(10, 40);
			this.checkFolder.Name = "checkFolder";
			this.checkFolder.Size = new System.Drawing.Size(370, 20);
			this.checkFolder.TabIndex = 3;
			this.checkFolder.Text = "含フォルダ";
			this.checkFolder.UseVisualStyleBackColor = true;
			this.checkFolder.CheckedChanged += new System.EventHandler(this.checkFolder_CheckedChanged);
			// 
			// buttonPath
			// 
			this.buttonPath.Location = new System.Drawing.Point(440, 10);
			this.buttonPath.Name = "buttonPath";
			this.buttonPath.Size = new System.Drawing.Size(30, 20);
			this.buttonPath.TabIndex = 2;
			this.buttonPath.Text = "...";
			this.buttonPath.UseVisualStyleBackColor = true;
			this.buttonPath.Click += new System.EventHandler(this.buttonFile_Click);
			// 
			// textTargetPath
			// 
			this.textTargetPath.AllowDrop = true;
			this.textTargetPath.Location = new System.Drawing.Point(130, 10);
			this.textTargetPath.Name = "textTargetPath";
			this.textTargetPath.Size = new System.Drawing.Size(310, 19);
			this.textTargetPath.TabIndex = 1;
			this.textTargetPath.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
			this.textTargetPath.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
			this.textTargetPath.Leave += new System.EventHandler(this.textTargetPath_Leave);
			// 
			// tabFileLock
			// 
			this.tabFileLock.Controls.Add(this.groupLockType);
			this.tabFileLock.Controls.Add(this.checkChiper);
			this.tabFileLock.Location = new System.Drawing.Point(4, 22);
			this.tabFileLock.Name = "tabFileLock";
			this.tabFileLock.Padding = new System.Windows.Forms.Padding(3);
			this.tabFileLock.Size = new System.Drawing.Size(482, 219);
			this.tabFileLock.TabIndex = 1;
			this.tabFileLock.Text = "ロック";
			this.tabFileLock.UseVisualStyleBackColor = true;
			// 
			// groupLockType
			// 
			this.groupLockType.Controls.Add(this.panelHard);
			this.groupLockType.Controls.Add(this.panelPswd);
			this.groupLockType.Controls.Add(this.radioBothLock);
			this.groupLockType.Controls.Add(this.radioHardOnly);
			this.groupLockType.Controls.Add(this.radioPswdOnly);
			this.groupLockType.Location = new System.Drawing.Point(10, 40);
			this.groupLockType.Name = "groupLockType";
			this.groupLockType.Size = new System.Drawing.Size(460, 150);
			this.groupLockType.TabIndex = 1;
			this.groupLockType.TabStop = false;
			this.groupLockType.Text = "条件";
			// 
			// panelHard
			// 
			this.panelHard.Controls.Add(this.labelHard1);
			this.panelHard.Controls.Add(this.labelHard3);
			this.panelHard.Controls.Add(this.labelHard2);
			this.panelHard.Controls.Add(this.buttonHard3);
			this.panelHard.Controls.Add(this.buttonHard1);
			this.panelHard.Controls.Add(this.buttonHard2);
			this.panelHard.Controls.Add(this.textHard3);
			this.panelHard.Controls.Add(this.textHard1);
			this.panelHard.Controls.Add(this.textHard2);
			this.panelHard.Location = new System.Drawing.Point(10, 80);
			this.panelHard.Name = "panelHard";
			this.panelHard.Size = new System.Drawing.Size(440, 60);
			this.panelHard.TabIndex = 4;
			// 
			// labelHard1
			// 
			this.labelHard1.Location = new System.Drawing.Point(10, 0);
			this.labelHard1.Name = "labelHard1";
			this.labelHard1.Size = new System.Drawing.Size(90, 20);
			this.labelHard1.TabIndex = 0;
			this.labelHard1.Text = "HW1";
			this.labelHard1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelHard3
			// 
			this.labelHard3.Location = new System.Drawing.Point(10, 40);
			this.labelHard3.Name = "labelHard3";
			this.labelHard3.Size = new System.Drawing.Size(90, 20);
			this.labelHard3.TabIndex = 6;
			this.labelHard3.Text = "HW2";
			this.labelHard3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelHard2
			// 
			this.labelHard2.Location = new System.Drawing.Point(10, 20);
			this.labelHard2.Name = "labelHard2";
			this.labelHard2.Size = new System.Drawing.Size(90, 20);
			this.labelHard2.TabIndex = 3;
			this.labelHard2.Text = "HW2";
			this.labelHard2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonHard3
			// 
			this.buttonHard3.Location = new System.Drawing.Point(400, 40);
			this.buttonHard3.Name = "buttonHard3";
			this.buttonHard3.Size = new System.Drawing.Size(30, 20);
			this.buttonHard3.TabIndex = 8;
			this.buttonHard3.Text = "...";
			this.buttonHard3.UseVisualStyleBackColor = true;
			this.buttonHard3.Click += new System.EventHandler(this.buttonProfile_Click);
			// 
			// buttonHard1
			// 
			this.buttonHard1.Location = new System.Drawing.Point(400, 0);
			this.buttonHard1.Name = "buttonHard1";
			this.buttonHard1.Size = new System.Drawing.Size(30, 20);
			this.buttonHard1.TabIndex = 2;
			this.buttonHard1.Text = "...";
			this.buttonHard1.UseVisualStyleBackColor = true;
			this.buttonHard1.Click += new System.EventHandler(this.buttonProfile_Click);
			// 
			// buttonHard2
			// 
			this.buttonHard2.Location = new System.Drawing.Point(400, 20);
			this.buttonHard2.Name = "buttonHard2";
			this.buttonHard2.Size = new System.Drawing.Size(30, 20);
			this.buttonHard2.TabIndex = 5;
			this.buttonHard2.Text = "...";
			this.buttonHard2.UseVisualStyleBackColor = true;
			this.buttonHard2.Click += new System.EventHandler(this.buttonProfile_Click);
			// 
			// textHard3
			// 
			this.textHard3.AllowDrop = true;
			this.textHard3.Location = new System.Drawing.Point(100, 40);
			this.textHard3.MaxLength = 500;
			this.textHard3.Name = "textHard3";
			this.textHard3.Size = new System.Drawing.Size(300, 19);
			this.textHard3.TabIndex = 7;
			this.textHard3.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
			this.textHard3.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
			// 
			// textHard1
			// 
			this.textHard1.AllowDrop = true;
			this.textHard1.Location = new System.Drawing.Point(100, 0);
			this.textHard1.MaxLength = 500;
			this.textHard1.Name = "textHard1";
			this.textHard1.Size = new System.Drawing.Size(300, 19);
			this.textHard1.TabIndex = 1;
			this.textHard1.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
			this.textHard1.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
			// 
			// textHard2
			// 
			this.textHard2.AllowDrop = true;
			this.textHard2.Location = new System.Drawing.Point(100, 20);
			this.textHard2.MaxLength = 500;
			this.textHard2.Name = "textHard2";
			this.textHard2.Size = new System.Drawing.Size(300, 19);
			this.textHard2.TabIndex = 4;
			this.textHard2.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
			this.textHard2.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
			// 
			// panelPswd
			// 
			this.panelPswd.Controls.Add(this.labelPassword);
			this.panelPswd.Controls.Add(this.buttonAuto);
			this.panelPswd.Controls.Add(this.textPassword);
			this.panelPswd.Location = new System.Drawing.Point(10, 50);
			this.panelPswd.Name = "panelPswd";
			this.panelPswd.Size = new System.Drawing.Size(440, 20);
			this.panelPswd.TabIndex = 3;
			// 
			// labelPassword
			// 
			this.labelPassword.Location = new System.Drawing.Point(10, 0);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(90, 20);
			this.labelPassword.TabIndex = 0;
			this.labelPassword.Text = "PSWD";
			this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonAuto
			// 
			this.buttonAuto.Location = new System.Drawing.Point(400, 0);
			this.buttonAuto.Name = "buttonAuto";
			this.buttonAuto.Size = new System.Drawing.Size(40, 20);
			this.buttonAuto.TabIndex = 2;
			this.buttonAuto.Text = "Auto";
			this.buttonAuto.UseVisualStyleBackColor = true;
			this.buttonAuto.Click += new System.EventHandler(this.buttonAuto_Click);
			// 
			// textPassword
			// 
			this.textPassword.Location = new System.Drawing.Point(100, 0);
			this.textPassword.MaxLength = 20;
			this.textPassword.Name = "textPassword";
			this.textPassword.PasswordChar = '*';
			this.textPassword.Size = new System.Drawing.Size(300, 19);
			this.textPassword.TabIndex = 1;
			this.textPassword.TextChanged += new System.EventHandler(this.textPassword_TextChanged);
			// 
			// radioBothLock
			// 
			this.radioBothLock.Location = new System.Drawing.Point(270, 20);
			this.radioBothLock.Name = "radioBothLock";
			this.radioBothLock.Size = new System.Drawing.Size(110, 20);
			this.radioBothLock.TabIndex = 2;
			this.radioBothLock.Text = "両方";
			this.radioBothLock.UseVisualStyleBackColor = true;
			this.radioBothLock.CheckedChanged += new System.EventHandler(this.radioPasswordType_CheckChanged);
			// 
			// radioHardOnly
			// 
			this.radioHardOnly.Location = new System.Drawing.Point(140, 20);
			this.radioHardOnly.Name = "radioHardOnly";
			this.radioHardOnly.Size = new System.Drawing.Size(120, 20);
			this.radioHardOnly.TabIndex = 1;
			this.radioHardOnly.Text = "ハードのみ";
			this.radioHardOnly.UseVisualStyleBackColor = true;
			this.radioHardOnly.CheckedChanged += new System.EventHandler(this.radioPasswordType_CheckChanged);
			// 
			// radioPswdOnly
			// 
			this.radioPswdOnly.Checked = true;
			this.radioPswdOnly.Location = new System.Drawing.Point(10, 20);
			this.radioPswdOnly.Name = "radioPswdOnly";
			this.radioPswdOnly.Size = new System.Drawing.Size(120, 20);
			this.radioPswdOnly.TabIndex = 0;
			this.radioPswdOnly.TabStop = true;
			this.radioPswdOnly.Text = "パスのみ";
			this.radioPswdOnly.UseVisualStyleBackColor = true;
			this.radioPswdOnly.CheckedChanged += new System.EventHandler(this.radioPasswordType_CheckChanged);
			// 
			// checkChiper
			// 
			this.checkChiper.Location = new System.Drawing.Point(10, 10);
			this.checkChiper.Name = "checkChiper";
			this.checkChiper.Size = new System.Drawing.Size(400, 20);
			this.checkChiper.TabIndex = 0;
			this.checkChiper.Text = "暗号";
			this.checkChiper.UseVisualStyleBackColor = true;
			this.checkChiper.CheckedChanged += new System.EventHandler(this.checkChiper_CheckedChanged);
			// 
			// buttonLoad
			// 
			this.buttonLoad.Location = new System.Drawing.Point(10, 260);
			this.buttonLoad.Name = "buttonLoad";
			this.buttonLoad.Size = new System.Drawing.Size(210, 20);
			this.buttonLoad.TabIndex = 1;
			this.buttonLoad.Text = "ff";
			this.buttonLoad.UseVisualStyleBackColor = true;
			this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
			// 
			// toolTip
			// 
			this.toolTip.IsBalloon = true;
			this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
			// 
			// FormCreate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(510, 290);
			this.Controls.Add(this.tabFileSetting);
			this.Controls.Add(this.buttonLoad);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormCreate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.FormCreate_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormCreate_HelpRequested);
			this.tabFileSetting.ResumeLayout(false);
			this.TabFile.ResumeLayout(false);
			this.TabFile.PerformLayout();
			this.tabFileLock.ResumeLayout(false);
			this.groupLockType.ResumeLayout(false);
			this.panelHard.ResumeLayout(false);
			this.panelHard.PerformLayout();
			this.panelPswd.ResumeLayout(false);
			this.panelPswd.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.TabControl tabFileSetting;
		private System.Windows.Forms.TabPage TabFile;
		private System.Windows.Forms.TabPage tabFileLock;
		private System.Windows.Forms.Button buttonLoad;
		private System.Windows.Forms.CheckBox checkChiper;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label labelTargetPath;
		private System.Windows.Forms.CheckBox checkSubFolder;
		private System.Windows.Forms.CheckBox checkFolder;
		private System.Windows.Forms.Button buttonPath;
		private System.Windows.Forms.TextBox textTargetPath;
		private System.Windows.Forms.Label labelAdDef;
		private System.Windows.Forms.Label labelExDef;
		private System.Windows.Forms.TextBox textAdDef;
		private System.Windows.Forms.TextBox textIgDef;
		private System.Windows.Forms.CheckBox checkPriIgn;
		private System.Windows.Forms.GroupBox groupLockType;
		private System.Windows.Forms.RadioButton radioHardOnly;
		private System.Windows.Forms.RadioButton radioPswdOnly;
		private System.Windows.Forms.RadioButton radioBothLock;
		private System.Windows.Forms.Panel panelHard;
		private System.Windows.Forms.Label labelHard1;
		private System.Windows.Forms.Label labelHard2;
		private System.Windows.Forms.Button buttonHard1;
		private System.Windows.Forms.Button buttonHard2;
		private System.Windows.Forms.TextBox textHard1;
		private System.Windows.Forms.TextBox textHard2;
		private System.Windows.Forms.Panel panelPswd;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.Button buttonAuto;
		private System.Windows.Forms.TextBox textPassword;
		private System.Windows.Forms.Label labelHard3;
		private System.Windows.Forms.Button buttonHard3;
		private System.Windows.Forms.TextBox textHard3;
		private System.Windows.Forms.Button buttonDisFile;
		private System.Windows.Forms.TextBox textDisFile;
		private System.Windows.Forms.Label labelDisguise;
		private System.Windows.Forms.CheckBox checkDisguise;
		private System.Windows.Forms.CheckBox checkCompress;
	}
}
