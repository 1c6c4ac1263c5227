/*
 * One table, ResultTraining, with a row per question in a result view: its number, question and
 * answer ids, answer text and a right/wrong flag. Its rows have no typed accessors, so cells are
 * read by column name.
 */
using System;
using System.Data;

namespace ExamFSFR.Schema
{
    // Вопросы, которые показывает просмотр результата
    public class dsResult : DataSet
    {
        public ResultTrainingDataTable ResultTraining { get; private set; }

        public dsResult()
        {
            DataSetName = "dsResult";
            // The property and Tables["ResultTraining"] refer to the same table object.
            Tables.Add(ResultTraining = new ResultTrainingDataTable());
        }

        //*********************************************************
        public class ResultTrainingDataTable : SchemaTable<ResultTrainingRow>
        {
            public ResultTrainingDataTable()
                : base("ResultTraining", builder => new ResultTrainingRow(builder))
            {
                AddColumn("NUM", typeof(int));
                AddColumn("QUESTION_ID", typeof(int));
                AddColumn("ANSWER_NUM", typeof(string));
                AddColumn("ANSWER_ID", typeof(int));
                AddColumn("RIGHT_ANSWER_ID", typeof(int));
                AddColumn("ANSWER", typeof(string));
                // IS_RIGHT is typed bool, so a value that cannot convert to Boolean is rejected
                // when the cell is set.
                AddColumn("IS_RIGHT", typeof(bool));
            }
        }

        public class ResultTrainingRow : DataRow
        {
            internal ResultTrainingRow(DataRowBuilder builder)
                : base(builder)
            {
            }
        }
    }
}
