/*
 * Questions and their answers live together in QUESTION: a question row and its answer rows are
 * linked by the QUESTION_QUESTION relation from QUESTION_ID to PARENT_ID. General reads questions
 * by QUESTION_ID and answers by PARENT_ID and ANSWER_ID, and ExamRule reads question_count from
 * tTest. The column types set here decide how ReadXml parses values from the data file.
 */
using System;
using System.Data;

namespace ExamFSFR.Schema
{
    // Вопросы теста, пользователи, тесты и темы (файл данных data.dat)
    public class dsTest : DataSet
    {
        public QUESTIONDataTable QUESTION { get; private set; }
        public MESSAGEDataTable MESSAGE { get; private set; }
        public tUsersDataTable tUsers { get; private set; }
        public tTestDataTable tTest { get; private set; }
        public qThemeDataTable qTheme { get; private set; }

        public dsTest()
        {
            DataSetName = "dsTest";
            Tables.Add(QUESTION = new QUESTIONDataTable());
            Tables.Add(MESSAGE = new MESSAGEDataTable());
            Tables.Add(tUsers = new tUsersDataTable());
            Tables.Add(tTest = new tTestDataTable());
            Tables.Add(qTheme = new qThemeDataTable());
            // The final false creates no unique or foreign-key constraints, so duplicate
            // QUESTION_ID values or a PARENT_ID with no matching question load without error;
            // lookups then take the first match with Select(...)[0].
            Relations.Add("QUESTION_QUESTION", QUESTION.Columns["QUESTION_ID"], QUESTION.Columns["PARENT_ID"], false);
        }

        //*********************************************************
        public class QUESTIONDataTable : SchemaTable<QUESTIONRow>
        {
            public QUESTIONDataTable()
                : base("QUESTION", builder => new QUESTIONRow(builder))
            {
                // PARENT_ID, ANSWER_TYPE_ID and ANSWER_NUM_REMARK have no typed property below;
                // they are read by column name or in Select filters.
                AddColumn("QUESTION_ID", typeof(int));
                AddColumn("PARENT_ID", typeof(int));
                AddColumn("ANSWER_NUM", typeof(string));
                AddColumn("ANSWER_ID", typeof(int));
                AddColumn("ANSWER_TYPE_ID", typeof(int));
                AddColumn("TEXT", typeof(string));
                AddColumn("RIGHT_ANSWER_ID", typeof(int));
                AddColumn("MARK", typeof(int));
                AddColumn("ANSWER_NUM_REMARK", typeof(string));
                AddColumn("ANSWER_TEXT_HINT", typeof(string));
            }
        }

        /// <summary>
        /// Typed accessors cast the cell directly, so a DBNull cell throws InvalidCastException;
        /// null checks are given below for ANSWER_NUM_REMARK and ANSWER_TEXT_HINT.
        /// </summary>
        public class QUESTIONRow : DataRow
        {
            internal QUESTIONRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public int QUESTION_ID { get { return (int)this["QUESTION_ID"]; } set { this["QUESTION_ID"] = value; } }
            public string ANSWER_NUM { get { return (string)this["ANSWER_NUM"]; } set { this["ANSWER_NUM"] = value; } }
            public int ANSWER_ID { get { return (int)this["ANSWER_ID"]; } set { this["ANSWER_ID"] = value; } }
            public string TEXT { get { return (string)this["TEXT"]; } set { this["TEXT"] = value; } }
            public int RIGHT_ANSWER_ID { get { return (int)this["RIGHT_ANSWER_ID"]; } set { this["RIGHT_ANSWER_ID"] = value; } }
            public int MARK { get { return (int)this["MARK"]; } set { this["MARK"] = value; } }
            public string ANSWER_TEXT_HINT { get { return (string)this["ANSWER_TEXT_HINT"]; } set { this["ANSWER_TEXT_HINT"] = value; } }

            /// <summary>
            /// Call these before reading a field that may be empty; ANSWER_NUM_REMARK has this
            /// check but no getter.
            /// </summary>
            public bool IsANSWER_NUM_REMARKNull() { return IsNull("ANSWER_NUM_REMARK"); }
            public bool IsANSWER_TEXT_HINTNull() { return IsNull("ANSWER_TEXT_HINT"); }

            // ответы на вопрос
            public QUESTIONRow[] GetQUESTIONRows()
            {
                // Returns rows whose PARENT_ID equals this row's QUESTION_ID; e.g. the answers of
                // question 10 are the rows with PARENT_ID 10. The array cast holds because
                // GetRowType reports QUESTIONRow, and a row that no other row points to gets an
                // empty array.
                return (QUESTIONRow[])GetChildRows("QUESTION_QUESTION");
            }
        }

        //*********************************************************
        public class MESSAGEDataTable : SchemaTable<MESSAGERow>
        {
            /// <summary>
            /// ENABLED is a string column, so any flag value is kept as text.
            /// </summary>
            public MESSAGEDataTable()
                : base("MESSAGE", builder => new MESSAGERow(builder))
            {
                AddColumn("MESSAGE_ID", typeof(int));
                AddColumn("ENABLED", typeof(string));
            }
        }

        public class MESSAGERow : DataRow
        {
            internal MESSAGERow(DataRowBuilder builder)
                : base(builder)
            {
            }
        }

        //*********************************************************
        public class tUsersDataTable : SchemaTable<tUsersRow>
        {
            /// <summary>
            /// user_name through position_name share their names and types with the statistics
            /// tables' first seven columns, so user fields can be copied by column name; user_id
            /// has no counterpart there.
            /// </summary>
            public tUsersDataTable()
                : base("tUsers", builder => new tUsersRow(builder))
            {
                AddColumn("user_id", typeof(int));
                AddColumn("user_name", typeof(string));
                AddColumn("user_ap", typeof(string));
                AddColumn("user_descr", typeof(string));
                AddColumn("dep_id", typeof(int));
                AddColumn("dep_name", typeof(string));
                AddColumn("position_id", typeof(int));
                AddColumn("position_name", typeof(string));
            }

            /// <summary>
            /// Columns[...] returns null for an unknown name; these names match the ones added in
            /// the constructor.
            /// </summary>
            public DataColumn user_idColumn { get { return Columns["user_id"]; } }
            public DataColumn user_nameColumn { get { return Columns["user_name"]; } }
            public DataColumn user_apColumn { get { return Columns["user_ap"]; } }
            public DataColumn user_descrColumn { get { return Columns["user_descr"]; } }
            public DataColumn dep_idColumn { get { return Columns["dep_id"]; } }
            public DataColumn position_idColumn { get { return Columns["position_id"]; } }
        }

        public class tUsersRow : DataRow
        {
            internal tUsersRow(DataRowBuilder builder)
                : base(builder)
            {
            }
        }

        //*********************************************************
        public class tTestDataTable : SchemaTable<tTestRow>
        {
            public tTestDataTable()
                : base("tTest", builder => new tTestRow(builder))
            {
                // ExamRule looks up the row with test_id 0 and reads its question_count.
                AddColumn("test_id", typeof(int));
                AddColumn("test_name", typeof(string));
                AddColumn("question_count", typeof(int));
            }

            public DataColumn test_idColumn { get { return Columns["test_id"]; } }
            public DataColumn test_nameColumn { get { return Columns["test_name"]; } }
        }

        public class tTestRow : DataRow
        {
            internal tTestRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// A DBNull question_count throws InvalidCastException here, inside ExamRule's
            /// constructor.
            /// </summary>
            public int question_count { get { return (int)this["question_count"]; } set { this["question_count"] = value; } }
        }

        //*********************************************************
        public class qThemeDataTable : SchemaTable<qThemeRow>
        {
            public qThemeDataTable()
                : base("qTheme", builder => new qThemeRow(builder))
            {
                // Column names double as XML element names, so ReadXml fills a column only from
                // elements spelled exactly like it.
                AddColumn("AblockID", typeof(int));
                AddColumn("THEME_ID", typeof(int));
                AddColumn("THEME_NAME", typeof(string));
                AddColumn("QUESTION_COUNT", typeof(int));
            }
        }

        public class qThemeRow : DataRow
        {
            internal qThemeRow(DataRowBuilder builder)
                : base(builder)
            {
            }
        }
    }
}
