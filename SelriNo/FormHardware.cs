/*
 * Lets the user pick one entry of Hardware.hardware by name and save that entry's device ID to a
 * profile file. The combo is filled at load in list order, so its selected index maps straight
 * back to the list. On save, a file dialog proposes a name built from the entry's name, and
 * DealArchive.SaveHardProfile writes the file. The form then closes with OK when saving succeeded
 * and Cancel otherwise.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;  // Basic Regular Expressions

using FileArchive;

namespace SelriNo
{
    public class FormHardware : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.ComboBox comboHard;
        private System.Windows.Forms.Label labelSelDrive;

        // オーバーライドされたフォームの Dispose メソッドが、コンポーネントの一覧に対して
        // クリーンアップを実行します。
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
        private void InitializeComponent() {
            this.buttonSave = new System.Windows.Forms.Button();
            this.comboHard = new System.Windows.Forms.ComboBox();
            this.labelSelDrive = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(320, 50);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(40, 20);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // comboHard
            // 
            this.comboHard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHard.FormattingEnabled = true;
            this.comboHard.Location = new System.Drawing.Point(10, 50);
            this.comboHard.Name = "comboHard";
            this.comboHard.Size = new System.Drawing.Size(310, 20);
            this.comboHard.TabIndex = 1;
            // 
            // labelSelDrive
            // 
            this.labelSelDrive.Location = new System.Drawing.Point(10, 10);
            this.labelSelDrive.Name = "labelSelDrive";
            this.labelSelDrive.Size = new System.Drawing.Size(350, 40);
            this.labelSelDrive.TabIndex = 0;
            this.labelSelDrive.Text = "seldv";
            // 
            // FormHardware
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(371, 81);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.comboHard);
            this.Controls.Add(this.labelSelDrive);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormHardware";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormHardware_HelpRequested);
            this.Load += new System.EventHandler(this.FormHardware_Load);
            this.ResumeLayout(false);

        }

        public FormHardware()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            Text = Localize.LoadString("CreProfile");
            labelSelDrive.Text = Localize.LoadString("SelectDrive");
            buttonSave.Text = Localize.LoadString("Save");
        }

        private void FormHardware_Load(object sender, EventArgs e)
        {
            foreach (HardwareData hd in Hardware.hardware)
            {
                comboHard.Items.Add(hd.name);
            }
            // Selecting index 0 needs at least one entry in the list; with an empty list this
            // assignment throws.
            comboHard.SelectedIndex = 0;

            return;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Items were added in list order and the combo is not sorted, so the selected index is
            // also the index into Hardware.hardware.
            HardwareData hd = Hardware.hardware[comboHard.SelectedIndex];

            SaveFileDialog dialog = new SaveFileDialog();
            // ".hwp" is appended before the replacement and contains none of the replaced
            // characters; for example, the name "A/B: x" gives "A_B_ x.hwp".
            dialog.FileName = hd.name + ".hwp";
            dialog.FileName = Regex.Replace(dialog.FileName, "[\\\\/:,;*?\"<>|]", "_");  // ファイル名として使用できない文字を_（アンダーバー）に置換する
            dialog.InitialDirectory = Environment.CurrentDirectory;
            dialog.Filter = Localize.LoadString("hwpFilter")
                            + Localize.LoadString("AllFileFilter");
            dialog.OverwritePrompt = true;

            // Cancelling leaves the form open with DialogResult unchanged.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                dialog.Dispose();
                return;
            }

            // The dialog is disposed on both paths, after its file name has been read.
            bool bContinue = DealArchive.SaveHardProfile(dialog.FileName, hd.devID);
            dialog.Dispose();
            if (bContinue)
            {
                // Setting DialogResult and then calling Close ends a modal display with that
                // result.
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            Close();
        }

        private void FormHardware_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
    	    Help.ShowHelp(this, "manual.chm", HelpNavigator.Topic, @"selrino\hardware.htm");

        }
    }
}
