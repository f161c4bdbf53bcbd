/*
 * Asks whether one existing file may be overwritten; every button records its answer and closes
 * the dialog, and the caller reads OverWrite after the modal dialog returns.
 */
using System;
using System.Windows.Forms;

namespace FileArchive {
	/// <summary>
	/// 解凍先に同じファイルがある時に上書きするかどうか聞く
	/// </summary>
	public class FormOverWrite : Form {
		/// <summary>
		/// Pressing Esc clicks buttonCancel through CancelButton, and closing from the title bar
		/// keeps this default, so both end as Cancel.
		/// </summary>
		private OverWriteState overwrite = OverWriteState.Cancel;	// 答えずに閉じたら Cancel

		private Label labelFile;
		private Button buttonYes;
		private Button buttonNo;
		private Button buttonYesAll;
		private Button buttonCancel;

		public FormOverWrite( string filename, string fullpath ) {
			InitializeComponent();
			Text = SelriNo.Localize.LoadString( "Confirm" );
			// The label shows the name, the full path and the question on three lines;
			// AutoEllipsis cuts long paths.
			labelFile.Text = filename + "\r\n" + fullpath + "\r\n" + SelriNo.Localize.LoadString( "OverWrite" );
			buttonYes.Text = SelriNo.Localize.LoadString( "Yes" );
			buttonNo.Text = SelriNo.Localize.LoadString( "No" );
			buttonYesAll.Text = SelriNo.Localize.LoadString( "YesAll" );
			buttonCancel.Text = SelriNo.Localize.LoadString( "Cancel" );
		}

		public OverWriteState OverWrite {
			get { return overwrite; }
		}

		private void button_Click( object sender, EventArgs e ) {
			if ( sender == buttonYes ) {
				overwrite = OverWriteState.Yes;
			}
			else if ( sender == buttonNo ) {
				overwrite = OverWriteState.No;
			}
			else if ( sender == buttonYesAll ) {
				overwrite = OverWriteState.YesAll;
			}
			else {
				overwrite = OverWriteState.Cancel;
			}
			Close();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent() {
			this.labelFile = new System.Windows.Forms.Label();
			this.buttonYes = new System.Windows.Forms.Button();
			this.buttonNo = new System.Windows.Forms.Button();
			this.buttonYesAll = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelFile
			// 
			this.labelFile.AutoEllipsis = true;
			this.labelFile.Location = new System.Drawing.Point(10, 10);
			this.labelFile.Name = "labelFile";
			this.labelFile.Size = new System.Drawing.Size(340, 50);
			this.labelFile.TabIndex = 0;
			// 
			// buttonYes
			// 
			this.buttonYes.Location = new System.Drawing.Point(10, 65);
			this.buttonYes.Name = "buttonYes";
			this.buttonYes.Size = new System.Drawing.Size(80, 20);
			this.buttonYes.TabIndex = 1;
			this.buttonYes.UseVisualStyleBackColor = true;
			this.buttonYes.Click += new System.EventHandler(this.button_Click);
			// 
			// buttonNo
			// 
			this.buttonNo.Location = new System.Drawing.Point(95, 65);
			this.buttonNo.Name = "buttonNo";
			this.buttonNo.Size = new System.Drawing.Size(80, 20);
			this.buttonNo.TabIndex = 2;
			this.buttonNo.UseVisualStyleBackColor = true;
			this.buttonNo.Click += new System.EventHandler(this.button_Click);
			// 
			// buttonYesAll
			// 
			this.buttonYesAll.Location = new System.Drawing.Point(180, 65);
			this.buttonYesAll.Name = "buttonYesAll";
			this.buttonYesAll.Size = new System.Drawing.Size(80, 20);
			this.buttonYesAll.TabIndex = 3;
			this.buttonYesAll.UseVisualStyleBackColor = true;
			this.buttonYesAll.Click += new System.EventHandler(this.button_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(265, 65);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 20);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.button_Click);
			// 
			// FormOverWrite
			// 
			this.CancelButton = this.buttonCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(356, 95);
			this.Controls.Add(this.labelFile);
			this.Controls.Add(this.buttonYes);
			this.Controls.Add(this.buttonNo);
			this.Controls.Add(this.buttonYesAll);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormOverWrite";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
