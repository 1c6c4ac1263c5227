using System.Windows.Forms;

namespace ExamFSFR
{
    // Главное окно
    public class General : Form
    {
        public General()
        {
            this.Text = "Тренажёр ФСФР " + StatMain.ProgramVertion;
        }
    }
}
