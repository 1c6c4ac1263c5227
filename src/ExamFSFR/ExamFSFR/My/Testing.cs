using System.Windows.Forms;

using ExamFSFR.My.Enum;

namespace ExamFSFR.My
{
    /// <summary>
    /// Base for exam flows; every step is abstract, so subclasses must supply them all.
    /// </summary>
    public abstract class Testing
    {
        private TestData _test_data;
        // создать новый тест
        public abstract void New();
        // запустить экзамен
        public abstract void Start();
        // приостановить экзамен
        public abstract void Pause();
        // закончить тестирование
        public abstract void Finish();
        // следующий вопрос
        public abstract void Next();
        // предыдущий вопрос
        public abstract void Prior();
        // записать ответ
        public abstract void SetAnswer();

        /// <summary>
        /// Data is stored as passed, with no null check.
        /// </summary>
        public Testing(TestData data)
        {
            _test_data = data;
        }
    }
}
