/*
 * Modal password prompt: the second box is shown only for a rebuild, and OK copies the boxes into
 * the public fields while Cancel leaves them empty.
 */
using System;
using System.Windows.Forms;

namespace FileArchive {
	/// <summary>
	/// パスワード入力ダイアログ（作り直しの時は新しいパスワードも聞く）
	/// </summary>
	public class FormInput : Form {
		/// <summary>
		/// Stays empty when the dialog is cancelled, since only OK assigns it.
		/// </summary>
		public string password1 = "";	// 入力されたパスワード
		public string password2 = "";	// 新しいパスワード（rearchive の時のみ）
		private bool rearchive;

		private Label labelPassword1;
		private TextBox textPassword1;
		private Label labelPassword2;
		private TextBox textPassword2;
		private Button buttonOK;
		private Button buttonCancel;

		public FormInput( bool rearchive ) {
			InitializeComponent();
			this.rearchive = rearchive;
			Text = SelriNo.Localize.LoadString( "InputPswd" );
			labelPassword1.Text = SelriNo.Localize.LoadString( "Password" );
			labelPassword2.Text = SelriNo.Localize.LoadString( "NewPassword" );
			buttonOK.Text = SelriNo.Localize.LoadString( "OK" );
			buttonCancel.Text = SelriNo.Localize.LoadString( "Cancel" );
			labelPassword2.Visible = textPassword2.Visible = rearchive;
		}

		public DialogResult ShowInputForm( IWin32Window owner ) {
			return ShowDialog( owner );
		}

		private void buttonOK_Click( object sender, EventArgs e ) {
			password1 = textPassword1.Text;
			// Forced empty outside a rebuild, so whatever sits in the hidden box is never
			// returned.
			password2 = rearchive ? textPassword2.Text : "";
			DialogResult = DialogResult.OK;
			Close();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent() {
			this.labelPassword1 = new System.Windows.Forms.Label();
			this.textPassword1 = new System.Windows.Forms.TextBox();
			this.labelPassword2 = new System.Windows.Forms.Label();
			this.textPassword2 = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelPassword1
			// 
			this.labelPassword1.Location = new System.Drawing.Point(10, 10);
			this.labelPassword1.Name = "labelPassword1";
			this.labelPassword1.Size = new System.Drawing.Size(100, 20);
			this.labelPassword1.TabIndex = 0;
			this.labelPassword1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textPassword1
			// 
			this.textPassword1.Location = new System.Drawing.Point(110, 10);
			this.textPassword1.Name = "textPassword1";
			this.textPassword1.PasswordChar = '*';
			this.textPassword1.Size = new System.Drawing.Size(200, 19);
			this.textPassword1.TabIndex = 1;
			// 
			// labelPassword2
			// 
			this.labelPassword2.Location = new System.Drawing.Point(10, 35);
			this.labelPassword2.Name = "labelPassword2";
			this.labelPassword2.Size = new System.Drawing.Size(100, 20);
			this.labelPassword2.TabIndex = 2;
			this.labelPassword2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textPassword2
			// 
			this.textPassword2.Location = new System.Drawing.Point(110, 35);
			this.textPassword2.Name = "textPassword2";
			this.textPassword2.PasswordChar = '*';
			this.textPassword2.Size = new System.Drawing.Size(200, 19);
			this.textPassword2.TabIndex = 3;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(140, 60);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 20);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(230, 60);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 20);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// FormInput
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(321, 91);
			this.Controls.Add(this.labelPassword1);
			this.Controls.Add(this.textPassword1);
			this.Controls.Add(this.labelPassword2);
			this.Controls.Add(this.textPassword2);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormInput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
