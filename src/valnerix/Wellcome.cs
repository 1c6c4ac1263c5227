using ExamFSFR.My;
using System;
using System.Windows.Forms;

namespace ExamFSFR
{
    public class Wellcome : Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox pbImage;
        private ProgressBar pbStart;

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern int PostMessage(IntPtr hWnd, uint msg, int wParam, int lParam);

        public Wellcome()
        {
        }

        protected override void WndProc(ref Message mess)
        {
        }

        private string GetData()
        {
            return null;
        }

        private void Wellcome_Load(object sender, EventArgs e)
        {
        }

        private void Wellcome_Closing(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
