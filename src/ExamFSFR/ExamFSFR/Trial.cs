/*
 * Shows a fixed-size demo notice built from StatMain._system_info._message and StatMain.SITE, and
 * hands the result of closing back to StatMain._trial_result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExamFSFR
{
    // Уведомление о демо-версии
    public class Trial : Form
    {
        private Label labelMessage;
        private Button bOk;

        public Trial()
        {
            InitializeComponent();

            labelMessage.Text = StatMain._system_info._message + Environment.NewLine + Environment.NewLine
                + "Тренажёр работает как демо-версия." + Environment.NewLine
                + "Полная версия: " + StatMain.SITE;
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Trial_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This handler runs on every close path, so _trial_result is OK only when bOk set the
            // DialogResult.
            StatMain._trial_result = this.DialogResult;
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.bOk = new Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(376, 110);
            // 
            // bOk
            // 
            this.bOk.DialogResult = DialogResult.OK;
            this.bOk.Location = new Point(156, 130);
            this.bOk.Name = "bOk";
            this.bOk.Size = new Size(88, 26);
            this.bOk.Text = "OK";
            this.bOk.Click += new EventHandler(this.bOk_Click);
            // 
            // Trial
            // 
            this.AcceptButton = this.bOk;
            this.ClientSize = new Size(400, 170);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.bOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Trial";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Тренажёр ФСФР " + StatMain.ProgramVertion + " - демо-версия";
            this.FormClosed += new FormClosedEventHandler(this.Trial_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
