/*
 * Holds three tables of attempt statistics. tStat and tHist share one column layout through
 * StatDataTable and typed accessors through StatRow, so code written against StatRow works on rows
 * of either. Each has its own helpers for creating and adding rows, and tHist also has one for
 * removing them. v_Statistic has its own layout of period counters and no typed accessors.
 */
using System;
using System.Data;

namespace ExamFSFR.Schema
{
    // Статистика попыток (statistic.xml в папке пользователя)
    public class dsStatistic : DataSet
    {
        public tStatDataTable tStat { get; private set; }
        public tHistDataTable tHist { get; private set; }
        public v_StatisticDataTable v_Statistic { get; private set; }

        public dsStatistic()
        {
            DataSetName = "dsStatistic";
            Tables.Add(tStat = new tStatDataTable());
            Tables.Add(tHist = new tHistDataTable());
            // The tables go into Tables at indexes 0, 1 and 2, in this order; their names are also
            // the element names that ReadXml and WriteXml match.
            Tables.Add(v_Statistic = new v_StatisticDataTable());
        }

        //*********************************************************
        // tStat и tHist устроены одинаково
        public class StatDataTable<TRow> : SchemaTable<TRow> where TRow : StatRow
        {
            /// <summary>
            /// tStat and tHist get the same columns in the same order, so a row's ItemArray can be
            /// copied from one table to the other position by position.
            /// </summary>
            public StatDataTable(string table_name, Func<DataRowBuilder, TRow> new_row)
                : base(table_name, new_row)
            {
                AddColumn("user_name", typeof(string));
                AddColumn("user_ap", typeof(string));
                AddColumn("user_descr", typeof(string));
                AddColumn("dep_id", typeof(int));
                AddColumn("dep_name", typeof(string));
                AddColumn("position_id", typeof(int));
                AddColumn("position_name", typeof(string));
                AddColumn("question_exam_test_id", typeof(int));
                AddColumn("question_exam_test_name", typeof(string));
                AddColumn("stat_date", typeof(DateTime));
                AddColumn("question_view_mark", typeof(int));
                AddColumn("question_answer_right_mark", typeof(int));
                // question_proc is the only floating-point column; a value such as 66.666… is kept
                // unrounded.
                AddColumn("question_proc", typeof(double));
                AddColumn("comment", typeof(string));
                // exam_time is text while exam_time_remain is an integer, so comparing the two
                // needs parsing.
                AddColumn("exam_time", typeof(string));
                AddColumn("exam_time_remain", typeof(int));
                AddColumn("user_answer", typeof(string));
            }
        }

        /// <summary>
        /// Each getter casts the cell directly, so reading a column that holds DBNull throws
        /// InvalidCastException. This class has no IsNull helpers, so callers check
        /// row.IsNull("column") first when a field may be empty.
        /// </summary>
        public class StatRow : DataRow
        {
            internal StatRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string user_name { get { return (string)this["user_name"]; } set { this["user_name"] = value; } }
            public string user_ap { get { return (string)this["user_ap"]; } set { this["user_ap"] = value; } }
            public string user_descr { get { return (string)this["user_descr"]; } set { this["user_descr"] = value; } }
            public int dep_id { get { return (int)this["dep_id"]; } set { this["dep_id"] = value; } }
            public string dep_name { get { return (string)this["dep_name"]; } set { this["dep_name"] = value; } }
            public int position_id { get { return (int)this["position_id"]; } set { this["position_id"] = value; } }
            public string position_name { get { return (string)this["position_name"]; } set { this["position_name"] = value; } }
            public int question_exam_test_id { get { return (int)this["question_exam_test_id"]; } set { this["question_exam_test_id"] = value; } }
            public string question_exam_test_name { get { return (string)this["question_exam_test_name"]; } set { this["question_exam_test_name"] = value; } }
            public DateTime stat_date { get { return (DateTime)this["stat_date"]; } set { this["stat_date"] = value; } }
            public int question_view_mark { get { return (int)this["question_view_mark"]; } set { this["question_view_mark"] = value; } }
            public int question_answer_right_mark { get { return (int)this["question_answer_right_mark"]; } set { this["question_answer_right_mark"] = value; } }
            public double question_proc { get { return (double)this["question_proc"]; } set { this["question_proc"] = value; } }
            public string comment { get { return (string)this["comment"]; } set { this["comment"] = value; } }
            public string exam_time { get { return (string)this["exam_time"]; } set { this["exam_time"] = value; } }
            public int exam_time_remain { get { return (int)this["exam_time_remain"]; } set { this["exam_time_remain"] = value; } }
            public string user_answer { get { return (string)this["user_answer"]; } set { this["user_answer"] = value; } }
        }

        //*********************************************************
        public class tStatDataTable : StatDataTable<tStatRow>
        {
            public tStatDataTable()
                : base("tStat", builder => new tStatRow(builder))
            {
            }

            /// <summary>
            /// NewRow runs the table's factory, so this cast holds; the row stays detached until
            /// AddtStatRow adds it, and Rows.Add throws if the row already belongs to a table.
            /// </summary>
            public tStatRow NewtStatRow() { return (tStatRow)NewRow(); }
            public void AddtStatRow(tStatRow row) { Rows.Add(row); }
        }

        public class tStatRow : StatRow
        {
            internal tStatRow(DataRowBuilder builder)
                : base(builder)
            {
            }
        }

        //*********************************************************
        public class tHistDataTable : StatDataTable<tHistRow>
        {
            public tHistDataTable()
                : base("tHist", builder => new tHistRow(builder))
            {
            }

            /// <summary>
            /// Same pattern as tStat: create the row, fill it, then add it.
            /// </summary>
            public tHistRow NewtHistRow() { return (tHistRow)NewRow(); }
            public void AddtHistRow(tHistRow row) { Rows.Add(row); }
            /// <summary>
            /// Rows.Remove deletes the row and accepts the change in one step, leaving it detached,
            /// so a later RejectChanges does not bring it back.
            /// </summary>
            public void RemovetHistRow(tHistRow row) { Rows.Remove(row); }
        }

        public class tHistRow : StatRow
        {
            internal tHistRow(DataRowBuilder builder)
                : base(builder)
            {
            }
        }

        //*********************************************************
        // то, что показывает окно статистики
        public class v_StatisticDataTable : SchemaTable<v_StatisticRow>
        {
            /// <summary>
            /// Integer counters for several periods per statistic line; cells are read by column
            /// name, since v_StatisticRow defines no accessors.
            /// </summary>
            public v_StatisticDataTable()
                : base("v_Statistic", builder => new v_StatisticRow(builder))
            {
                AddColumn("stat_type", typeof(int));
                AddColumn("stat_id", typeof(int));
                AddColumn("name_statistic", typeof(string));
                AddColumn("today", typeof(int));
                AddColumn("week", typeof(int));
                AddColumn("month", typeof(int));
                AddColumn("year", typeof(int));
                AddColumn("last_day", typeof(int));
                AddColumn("last_week", typeof(int));
                AddColumn("last_month", typeof(int));
            }
        }

        public class v_StatisticRow : DataRow
        {
            internal v_StatisticRow(DataRowBuilder builder)
                : base(builder)
            {
            }
        }
    }
}
