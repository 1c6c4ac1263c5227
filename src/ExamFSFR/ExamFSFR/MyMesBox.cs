/*
 * A fixed-size dialog with a message label and OK and Cancel buttons; their DialogResult values
 * make ShowDialog return OK or Cancel. The constructor measures the message text and makes the
 * label and form taller to fit the estimated number of rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ExamFSFR
{
    public class MyMessageBox : Form
    {
        #region Form Code
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelMessage;
        /// <summary>
        /// The buttons are public so callers can relabel or hide them.
        /// </summary>
        public System.Windows.Forms.Button bOk;

        public System.Windows.Forms.Button bCancel;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.labelMessage = new System.Windows.Forms.Label();
            this.bOk = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new System.Drawing.Point(12, 23);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(35, 13);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "label1";
            this.labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bOk
            // 
            this.bOk.DialogResult = System.Windows.Forms.DialogResult.OK; 
            this.bOk.Location = new System.Drawing.Point(22, 70);
            this.bOk.Name = "buttonOk";
            this.bOk.TabIndex = 1;
            this.bOk.Text = "OK";
            this.bOk.UseVisualStyleBackColor = true;
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(122, 70);
            this.bCancel.Name = "buttonCancel";
            this.bCancel.TabIndex = 2;
            this.bCancel.Text = "Cnt";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // MyMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(252, 125);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.bCancel);
            this.Name = "MessageBoxForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        /// <summary>
        /// the one and only constructor which will initialize the form.
        /// </summary>
        /// <param name="strMesText">Here you pass the message which should be displayed.</param>
        /// <param name="strFormText">Here you pass the text which should be displayed in the Titlebar of the form.</param>
        public MyMessageBox(string strMesText, string strFormText)
        {
            InitializeComponent();
            // OK also closes the form itself, while Cancel relies only on its DialogResult.
            bOk.Click += new EventHandler(bOk_Click);
            // With an empty message, the label text, caption and size stay as InitializeComponent
            // set them.
            if (strMesText != "")
            {
                this.labelMessage.Text = strMesText;
                this.Text = strFormText;
                int formHeigh = this.Height;
                int formWidth = this.Width;
                SizeF stringSize;
                labelMessage.Text = strMesText;
                Graphics g = this.CreateGraphics();
                stringSize = g.MeasureString(strMesText, labelMessage.Font.Bold ? new Font(labelMessage.Font.Name, labelMessage.Font.Size, FontStyle.Bold) : labelMessage.Font);
                int lenghtText = Convert.ToInt32(stringSize.Width);
                int labelWidth = labelMessage.Width;
                // Estimates wrapped rows as the measured width over 110% of the label width, plus
                // one. Example: 300 px of text and a 100 px label give 300 / 110 + 1 = 3 rows; a
                // 13 px label then becomes 52 px high and the form grows by 156 px.
                int rowNumber = lenghtText / (labelWidth * 11 / 10) + 1;
                labelMessage.Height = labelMessage.Height * (rowNumber + 1);
                this.Size = new Size(formWidth, formHeigh + labelMessage.Height * rowNumber);
                // The Graphics from CreateGraphics is disposed once the measuring is done.
                g.Dispose();
            }
        }

        /// <summary>
        /// the OK Button' onClick event handler
        /// </summary>
        private void bOk_Click(object sender, System.EventArgs e)
        {
            // Closing a modal form opened with ShowDialog returns the OK result set on this
            // button.
            this.Close();
        }
    }
}
