/*
 * Defines a DataSet with one table, QUESTIONS_LIST, whose six columns hold a question number,
 * question and answer ids, the right answer id, a mark and an answer order string for each exam
 * question. The constructor creates the table and adds it to Tables, so the property and Tables
 * share one instance. Rows are QUESTIONS_LISTRow objects whose properties read and write those
 * columns by name.
 */
using System;
using System.Data;

namespace ExamFSFR.Schema
{
    // Вопросы экзамена в том порядке, в котором они заданы
    public class dsVerificationData : DataSet
    {
        public QUESTIONS_LISTDataTable QUESTIONS_LIST { get; private set; }

        public dsVerificationData()
        {
            DataSetName = "dsVerificationData";
            Tables.Add(QUESTIONS_LIST = new QUESTIONS_LISTDataTable());
        }

        //*********************************************************
        public class QUESTIONS_LISTDataTable : SchemaTable<QUESTIONS_LISTRow>
        {
            public QUESTIONS_LISTDataTable()
                : base("QUESTIONS_LIST", builder => new QUESTIONS_LISTRow(builder))
            {
                AddColumn("NUM", typeof(int));
                AddColumn("QUESTION_ID", typeof(int));
                AddColumn("ANSWER_ID", typeof(int));
                AddColumn("RIGHT_ANSWER_ID", typeof(int));
                AddColumn("MARK", typeof(int));
                AddColumn("ANSWER_ORDER", typeof(string));
            }
        }

        public class QUESTIONS_LISTRow : DataRow
        {
            internal QUESTIONS_LISTRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// Each getter unboxes the stored value directly, so reading a column that still holds
            /// DBNull throws InvalidCastException; set every column before reading it.
            /// </summary>
            public int NUM { get { return (int)this["NUM"]; } set { this["NUM"] = value; } }
            public int QUESTION_ID { get { return (int)this["QUESTION_ID"]; } set { this["QUESTION_ID"] = value; } }
            public int ANSWER_ID { get { return (int)this["ANSWER_ID"]; } set { this["ANSWER_ID"] = value; } }
            public int RIGHT_ANSWER_ID { get { return (int)this["RIGHT_ANSWER_ID"]; } set { this["RIGHT_ANSWER_ID"] = value; } }
            public int MARK { get { return (int)this["MARK"]; } set { this["MARK"] = value; } }
            public string ANSWER_ORDER { get { return (string)this["ANSWER_ORDER"]; } set { this["ANSWER_ORDER"] = value; } }
        }
    }
}
