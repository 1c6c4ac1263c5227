/*
 * Holds a radio button together with its text box, so one answer option can be passed around as
 * one object.
 */
using System.Windows.Forms;
namespace ExamFSFR.My
{
    public class AnswerControl
    {
        public RadioButton answerRadio;
        public TextBox _txt;

        public AnswerControl(RadioButton rb, TextBox txt)
        {
            answerRadio = rb;
            _txt = txt;
        }
    }
}
