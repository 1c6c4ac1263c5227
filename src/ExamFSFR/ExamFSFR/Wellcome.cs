/*
 * Shows a splash window whose title names the program and data versions, then fills a progress bar
 * from a timer. Once the bar is full it hides itself, opens the main General form modally, and
 * closes when that form returns. With a 50 ms interval and steps of 5 up to 100, the bar fills
 * after 20 ticks, about one second.
 */
using ExamFSFR.My;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExamFSFR
{
    public class Wellcome : Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox pbImage;
        private ProgressBar pbStart;
        private Timer timerStart;

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern int PostMessage(IntPtr hWnd, uint msg, int wParam, int lParam);

        public Wellcome()
        {
            InitializeComponent();
        }

        protected override void WndProc(ref Message mess)
        {
            base.WndProc(ref mess);
        }

        private string GetData()
        {
            return "Тренажёр ФСФР " + StatMain.ProgramVertion + ", данные: " + StatMain.DataVersion;
        }

        private void Wellcome_Load(object sender, EventArgs e)
        {
            this.Text = GetData();
            timerStart.Start();
        }

        // заполняем индикатор, затем открываем главное окно
        // (PostMessage под Mono нет, поэтому таймер)
        private void timerStart_Tick(object sender, EventArgs e)
        {
            pbStart.PerformStep();

            // Ticks before the bar is full only advance it.
            if (pbStart.Value < pbStart.Maximum)
                return;

            // Stopped before ShowDialog because a Windows Forms timer keeps firing inside the
            // modal dialog's message loop, which would re-enter this handler.
            timerStart.Stop();
            this.Hide();

            using (General general = new General())
                general.ShowDialog();

            this.Close();
        }

        private void Wellcome_Closing(object sender, EventArgs e)
        {
            timerStart.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pbImage = new PictureBox();
            this.pbStart = new ProgressBar();
            this.timerStart = new Timer(this.components);
            this.SuspendLayout();
            // 
            // pbImage
            // 
            this.pbImage.Dock = DockStyle.Fill;
            this.pbImage.Image = new Bitmap(400, 200);
            this.pbImage.Name = "pbImage";
            // 
            // pbStart
            // 
            this.pbStart.Dock = DockStyle.Bottom;
            this.pbStart.Name = "pbStart";
            this.pbStart.Maximum = 100;
            this.pbStart.Step = 5;
            // 
            // timerStart
            // 
            this.timerStart.Interval = 50;
            this.timerStart.Tick += new EventHandler(this.timerStart_Tick);
            // 
            // Wellcome
            // 
            this.ClientSize = new Size(400, 220);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.pbStart);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Wellcome";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.Wellcome_Load);
            this.FormClosing += new FormClosingEventHandler(this.Wellcome_Closing);
            this.ResumeLayout(false);
        }
    }
}
