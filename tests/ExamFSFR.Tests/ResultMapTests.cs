/*
 * Builds a ResultMap over the test's top-level questions, sorted by ANSWER_NUM, into a panel 250
 * wide. The tests check the colours and focus marks of the GroupBox items it adds there. Item(i)
 * returns the i-th GroupBox in the panel's control order.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ExamFSFR.My;
using ExamFSFR.Schema;
using Xunit;

namespace ExamFSFR.Tests
{
    // Карта результатов и окно сообщения
    public class ResultMapTests
    {
        private readonly Panel panel = new Panel { Width = 250 };
        private readonly ResultMap map;
        private readonly dsTest.QUESTIONRow[] questions;

        public ResultMapTests()
        {
            StatMain.SetInfo();
            dsTest data = StatMain.TestData.Dataset;
            questions = (dsTest.QUESTIONRow[])data.QUESTION.Select("PARENT_ID IS NULL", "ANSWER_NUM");
            map = new ResultMap(data);
            // The first two numbers are the left and top of the first item;
            // RefreshSize_PlacesItemsInListOrder expects that item at (10, 10).
            map.SetParam(panel, 10, 10, 250, 40, 40, 5, 5);
        }

        private GroupBox Item(int index)
        {
            return panel.Controls.OfType<GroupBox>().ElementAt(index);
        }

        [Fact]
        public void SetAnswerExam_ColoursRightWrongAndUnanswered()
        {
            map.Show(0, questions, true, true);

            // The first argument of SetAnswerExam is 1-based, so 1 colours Item(0). A given answer
            // equal to the right one gives LawnGreen, another ID (201) gives Red, and 0, meaning
            // no answer, gives RoyalBlue.
            map.SetAnswerExam(1, questions[0].RIGHT_ANSWER_ID, questions[0].RIGHT_ANSWER_ID);
            map.SetAnswerExam(2, questions[1].RIGHT_ANSWER_ID, 201);
            map.SetAnswerExam(3, questions[2].RIGHT_ANSWER_ID, 0);

            Assert.Equal(Color.LawnGreen, Item(0).BackColor);
            Assert.Equal(Color.Red, Item(1).BackColor);
            Assert.Equal(Color.RoyalBlue, Item(2).BackColor);
        }

        [Fact]
        public void SetAnswerExam_ShowsARightAnswerToAQuestionWithOneAnswerRowAsRight()
        {
            // ToArray copies the child rows first, so removing them does not change the sequence
            // being read. Afterwards question 4 keeps only its right answer.
            foreach (DataRow answer in questions[3].GetChildRows("QUESTION_QUESTION").Where(a => (int)a["ANSWER_ID"] != questions[3].RIGHT_ANSWER_ID).ToArray())
                questions[3].Table.Rows.Remove(answer);
            map.Show(0, questions, true, true);

            map.SetAnswerExam(4, questions[3].RIGHT_ANSWER_ID, questions[3].RIGHT_ANSWER_ID);

            Assert.Equal(Color.LawnGreen, Item(3).BackColor);
        }

        [Fact]
        public void RefreshSize_PlacesItemsInListOrder()
        {
            map.Show(0, questions, true, false);

            map.RefreshSize();

            Assert.Equal(new Point(10, 10), Item(0).Location);
        }

        [Fact]
        public void SetAnswer_ColoursTrainingAnswers()
        {
            map.Show(0, questions, false, false);

            // Training uses other colours: YellowGreen for right, OrangeRed for wrong, and Silver
            // stays on an item that was not answered.
            map.SetAnswer(0, 1, questions[0].RIGHT_ANSWER_ID, questions[0].RIGHT_ANSWER_ID);
            map.SetAnswer(0, 2, questions[1].RIGHT_ANSWER_ID, 201);

            Assert.Equal(Color.YellowGreen, Item(0).BackColor);
            Assert.Equal(Color.OrangeRed, Item(1).BackColor);
            Assert.Equal(Color.Silver, Item(2).BackColor);
        }

        [Fact]
        public void SetFocus_MovesTheFocusFrame_AndSelectsItems()
        {
            map.Show(0, questions, true, false);
            Assert.True(map.IsFirstNoSelect("03"));
            Assert.True(map.IsNext("00"));

            // After these calls the visible YellowGreen label is on item 1, not on item 0, and
            // item 0 turns RoyalBlue. IsFirstNoSelect and IsNext then both return false.
            map.SetFocus(0, 1, true);
            map.SetFocus(0, 0, false);
            map.SetFocus(0, 2, true);

            Assert.False(Item(0).Controls.OfType<Label>().Any(l => l.Visible && l.BackColor == Color.YellowGreen));
            Assert.True(Item(1).Controls.OfType<Label>().Any(l => l.Visible && l.BackColor == Color.YellowGreen));
            Assert.Equal(Color.RoyalBlue, Item(0).BackColor);
            Assert.False(map.IsFirstNoSelect("03"));
            Assert.False(map.IsNext("01"));
        }

        [Fact]
        public void MyMessageBox_GrowsWithALongText()
        {
            using (MyMessageBox short_box = new MyMessageBox("Да?", "Вопрос"))
            using (MyMessageBox long_box = new MyMessageBox(string.Concat(Enumerable.Repeat("Строка длинного сообщения\n", 10)), "Вопрос"))
            {
                // Ten lines of text must give a taller box than one line does. The using blocks
                // dispose both boxes.
                Assert.True(long_box.Height > short_box.Height);
            }
        }
    }
}
