/*
 * Keeps exam and training results in a typed dataset saved as one XML file: tHist holds the
 * recorded attempts, tStat holds the latest attempt for each combination of user, department,
 * position and test, and v_Statistic holds attempt counts for the statistics window. Load reads
 * the file, and RebuildStat derives tStat from tHist. AddTrain and AddExam append a result to both
 * tables, while DeleteStatistic and DeleteAll remove rows and write the file through Save.
 * fStatistic_LoadData and GetSubStatisticForOneDay refill v_Statistic from tHist, using
 * GetStatisticRow to find or create a row per attempt type and test and CountAttempt to add each
 * attempt to calendar-period counters. The constructor only creates an empty dataset, so Load must
 * run before earlier results are visible.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ExamFSFR.Schema;

namespace ExamFSFR.My
{
    public class Statistic
    {
        /// <summary>
        /// Shared state for all methods: the XML file fills tHist and tStat, and v_Statistic is
        /// refilled from tHist for the statistics window.
        /// </summary>
        public dsStatistic Dataset;
        /// <summary>
        /// Path read by Load and written by Save; Load also creates an empty file here when none
        /// exists.
        /// </summary>
        private string file_path;

        /// <summary>
        /// Does not touch the file; results from earlier runs appear only after Load.
        /// </summary>
        public Statistic(string file_path)
        {
            Dataset = new dsStatistic();
            this.file_path = file_path;
        }

        // Загрузка файла в память
        public void Load()
        {
            try
            {
                // If reading throws, the handler below decides between keeping the existing file
                // and creating a new one.
                Dataset.ReadXml(file_path);

                RebuildStat();
            }
            catch (Exception e)
            {
                // файл есть, но не читается: сохранённую статистику не затираем
                if (File.Exists(file_path))
                    MessageBox.Show(e.Message);
                else
                {
                    // No file yet: writing an empty dataset creates it, so the next Load can read
                    // it without an error.
                    dsStatistic ds = new dsStatistic();
                    ds.WriteXml(file_path);
                }

                // Runs on the failure path too, so tStat matches whatever tHist holds after the
                // read attempt, possibly nothing.
                RebuildStat();
            }
        }

        /// <summary>
        /// Recomputes tStat from tHist, keeping for each distinct combination of user fields,
        /// department, position and test only the most recent attempt.
        /// </summary>
        private void RebuildStat()
        {
            //Отбор уникальных из истории
            Dataset.tStat.Clear();

            // When tHist has no rows, tStat stays cleared and nothing else happens.
            dsStatistic.tHistRow[] rows = (dsStatistic.tHistRow[])Dataset.tHist.Select();

            if (rows != null && rows.Length > 0)
            {
                // Находим последние попытки по каждому пользователю и тесту
                Dictionary<string, dsStatistic.tHistRow> stack = new Dictionary<string, dsStatistic.tHistRow>();
                // Newest first, so the first row seen for a key is the latest attempt; older rows
                // with the same key are then skipped by ContainsKey.
                rows = (dsStatistic.tHistRow[])Dataset.tHist.Select("", "stat_date DESC");

                for (int i = 0; i < rows.Length; i++)
                {
                    // Identity of an attempt is the nine descriptive fields joined with hyphens.
                    // Example: two attempts by the same user on test 5 with identical names give
                    // one key, while a changed department name gives a new key and a separate
                    // tStat row.
                    string key = rows[i].user_name + "-" + rows[i].user_ap + "-" + rows[i].user_descr + "-" + rows[i].dep_id + "-" + rows[i].dep_name + "-" + rows[i].position_id + "-" + rows[i].position_name + "-" + rows[i].question_exam_test_id + "-" + rows[i].question_exam_test_name;

                    if (!stack.ContainsKey(key))
                    {
                        stack.Add(key, rows[i]);
                    }
                }

                //Заносим найденных в выходной датасет
                foreach (var rw in stack)
                {
                    // Result fields are copied unchanged from the chosen history row.
                    dsStatistic.tStatRow dr = Dataset.tStat.NewtStatRow();

                    dr.user_name = rw.Value.user_name;
                    dr.user_ap = rw.Value.user_ap;
                    dr.user_descr = rw.Value.user_descr;
                    dr.dep_id = rw.Value.dep_id;
                    dr.dep_name = rw.Value.dep_name;
                    dr.position_id = rw.Value.position_id;
                    dr.position_name = rw.Value.position_name;
                    dr.question_exam_test_id = rw.Value.question_exam_test_id;
                    dr.question_exam_test_name = rw.Value.question_exam_test_name;

                    dr.stat_date = rw.Value.stat_date;
                    dr.question_view_mark = rw.Value.question_view_mark;
                    dr.question_answer_right_mark = rw.Value.question_answer_right_mark;
                    dr.question_proc = rw.Value.question_proc;
                    dr.comment = rw.Value.comment;
                    dr.exam_time = rw.Value.exam_time;
                    dr.exam_time_remain = rw.Value.exam_time_remain;
                    dr.user_answer = rw.Value.user_answer;

                    Dataset.tStat.AddtStatRow(dr);
                }

                // Marks the rebuilt rows as unchanged so the dataset does not report them as
                // pending additions.
                Dataset.AcceptChanges();
            }
        }

        // Удаление всех строк таблицы по тесту
        private static void RemoveTestRows(DataTable table, int test_id)
        {
            // Select returns a separate array, so rows can be removed from the table while looping
            // over it; Rows.Remove drops each row at once rather than marking it deleted.
            foreach (DataRow row in table.Select("question_exam_test_id=" + test_id))
                table.Rows.Remove(row);
        }

        // Сохранение файла 
        public void Save()
        {
            try
            {
                // Writes every table of the dataset, v_Statistic included, to the file.
                Dataset.WriteXml(file_path);
            }
            catch (Exception e)
            {
                // Errors are shown and swallowed, so callers such as AddExam and DeleteAll carry
                // on as if the write had succeeded.
                MessageBox.Show(e.Message);
            }
        }

        // Добавление данных (тренировка) в статистику (удалием все предыдущие попытки для этого пользователя и теста)
        public void AddTrain(DateTime stat_date, int question_view_mark, int question_answer_right_mark, double question_proc, string comment, dsTest dataset)
        {
            // The user is the tUsers row with user_id 0 and the test is the tTest row with test_id
            // 0 in the passed dataset; if either is missing the method returns with no change.
            dsTest.tUsersRow[] rows = (dsTest.tUsersRow[])dataset.tUsers.Select("user_id=0");

            if (rows == null || rows.Length == 0)
                return;

            dsTest.tTestRow[] rows_test = (dsTest.tTestRow[])dataset.tTest.Select("test_id=0");

            if (rows_test == null || rows_test.Length == 0)
                return;


            int user_id = rows[0][dataset.tUsers.user_idColumn.ColumnName].ToInt();
            string user_name = rows[0][dataset.tUsers.user_nameColumn.ColumnName].ToString();
            string user_ap = rows[0][dataset.tUsers.user_apColumn.ColumnName].ToString();
            string user_descr = rows[0][dataset.tUsers.user_descrColumn.ColumnName].ToString();
            int dep_id = rows[0][dataset.tUsers.dep_idColumn.ColumnName].ToInt();
            // dep_name and position_name are read by literal column name, unlike the typed column
            // lookups around them.
            string dep_name = rows[0]["dep_name"].ToString();
            int position_id = rows[0][dataset.tUsers.position_idColumn.ColumnName].ToInt();
            string position_name = rows[0]["position_name"].ToString();

            int question_exam_test_id = rows_test[0][dataset.tTest.test_idColumn.ColumnName].ToInt();
            string question_exam_test_name = rows_test[0][dataset.tTest.test_nameColumn.ColumnName].ToString();

            //Удаляем попытки по этому тесту
            RemoveTestRows(Dataset.tStat, question_exam_test_id);
            // Removes every tStat and tHist row with this test id, whatever the user, so after the
            // additions below the test has exactly one row in each table.
            RemoveTestRows(Dataset.tHist, question_exam_test_id);

            //Добавляем в статистику
            dsStatistic.tStatRow dr = Dataset.tStat.NewtStatRow();

            dr.user_name = user_name;
            dr.user_ap = user_ap;
            dr.user_descr = user_descr;
            dr.dep_id = dep_id;
            dr.dep_name = dep_name;

            dr.position_id = position_id;
            dr.position_name = position_name;

            dr.question_exam_test_id = question_exam_test_id;
            dr.question_exam_test_name = question_exam_test_name;
            
            dr.stat_date = stat_date;
            dr.question_view_mark = question_view_mark;
            dr.question_answer_right_mark = question_answer_right_mark;
            dr.question_proc = question_proc;
            dr.comment = comment;
            // An empty exam_time is what makes GetAttemptType count this row as a training
            // attempt.
            dr.exam_time = "";
            dr.exam_time_remain = 0;
            dr.user_answer = "";

            Dataset.tStat.AddtStatRow(dr);
            // Changes stay in memory; AddTrain does not call Save, so the file is written only
            // when a caller saves.
            Dataset.AcceptChanges();

            //Добавляем в историю
            dsStatistic.tHistRow dr1 = Dataset.tHist.NewtHistRow();

            dr1.user_name = user_name;
            dr1.user_ap = user_ap;
            dr1.user_descr = user_descr;
            dr1.dep_id = dep_id;
            dr1.dep_name = dep_name;

            dr1.position_id = position_id;
            dr1.position_name = position_name;

            dr1.question_exam_test_id = question_exam_test_id;
            dr1.question_exam_test_name = question_exam_test_name;

            dr1.stat_date = stat_date;
            dr1.question_view_mark = question_view_mark;
            dr1.question_answer_right_mark = question_answer_right_mark;
            dr1.question_proc = question_proc;
            dr1.comment = comment;
            dr1.exam_time = "";
            dr1.exam_time_remain = 0;
            dr1.user_answer = "";

            Dataset.tHist.AddtHistRow(dr1);
            Dataset.AcceptChanges();
        }

        // Добавление данных (экзамен) в статистику (удалием все предыдущие попытки для этого пользователя и теста)
        public void AddExam(DateTime stat_date, int question_view_mark, int question_answer_right_mark, double question_proc, string comment, string exam_time, int exam_time_remain, dsTest dataset)
        {
            // Any exception, including one raised inside the lookups or row assignments, ends up
            // in a message box; rows added before the failure stay in memory.
            try
            {
                // Same user and test lookup as AddTrain; a missing row returns silently.
                dsTest.tUsersRow[] rows = (dsTest.tUsersRow[])dataset.tUsers.Select("user_id=0");

                if (rows == null || rows.Length == 0)
                    return;

                dsTest.tTestRow[] rows_test = (dsTest.tTestRow[])dataset.tTest.Select("test_id=0");

                if (rows_test == null || rows_test.Length == 0)
                    return;


                int user_id = rows[0][dataset.tUsers.user_idColumn.ColumnName].ToInt();
                string user_name = rows[0][dataset.tUsers.user_nameColumn.ColumnName].ToString();
                string user_ap = rows[0][dataset.tUsers.user_apColumn.ColumnName].ToString();
                string user_descr = rows[0][dataset.tUsers.user_descrColumn.ColumnName].ToString();
                int dep_id = rows[0][dataset.tUsers.dep_idColumn.ColumnName].ToInt();
                string dep_name = rows[0]["dep_name"].ToString();
                int position_id = rows[0][dataset.tUsers.position_idColumn.ColumnName].ToInt();
                string position_name = rows[0]["position_name"].ToString();

                int question_exam_test_id = rows_test[0][dataset.tTest.test_idColumn.ColumnName].ToInt();
                string question_exam_test_name = rows_test[0][dataset.tTest.test_nameColumn.ColumnName].ToString();

                //Удаляем попытки по этому тесту
                RemoveTestRows(Dataset.tStat, question_exam_test_id);

                //Добавляем в статистику
                dsStatistic.tStatRow dr = Dataset.tStat.NewtStatRow();

                // Earlier tStat rows for this test were just removed, but unlike AddTrain the
                // tHist rows are kept, so exam attempts accumulate in the history.
                dr.user_name = user_name;
                dr.user_ap = user_ap;
                dr.user_descr = user_descr;
                dr.dep_id = dep_id;
                dr.dep_name = dep_name;

                dr.position_id = position_id;
                dr.position_name = position_name;

                dr.question_exam_test_id = question_exam_test_id;
                dr.question_exam_test_name = question_exam_test_name;
                
                dr.stat_date = stat_date;
                dr.question_view_mark = question_view_mark;
                dr.question_answer_right_mark = question_answer_right_mark;
                dr.question_proc = question_proc;
                dr.comment = comment;
                // A non-empty exam_time marks the row as an exam for GetAttemptType; an empty
                // value passed here would count it as training.
                dr.exam_time = exam_time;
                dr.exam_time_remain = exam_time_remain;
                dr.user_answer = "";

                Dataset.tStat.AddtStatRow(dr);
                // Saved after each table is updated, so if the history part fails the tStat change
                // has already been written.
                Save();

                //Добавляем в историю
                dsStatistic.tHistRow dr1 = Dataset.tHist.NewtHistRow();

                dr1.user_name = user_name;
                dr1.user_ap = user_ap;
                dr1.user_descr = user_descr;
                dr1.dep_id = dep_id;
                dr1.dep_name = dep_name;

                dr1.position_id = position_id;
                dr1.position_name = position_name;

                dr1.question_exam_test_id = question_exam_test_id;
                dr1.question_exam_test_name = question_exam_test_name;

                dr1.stat_date = stat_date;
                dr1.question_view_mark = question_view_mark;
                dr1.question_answer_right_mark = question_answer_right_mark;
                dr1.question_proc = question_proc;
                dr1.comment = comment;
                dr1.exam_time = exam_time;
                dr1.exam_time_remain = exam_time_remain;
                dr1.user_answer = "";

                Dataset.tHist.AddtHistRow(dr1);
                Save();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        // Удаляем данных из статистики по пользователю и тесту (автоматом удалится и из истории)
        public void DeleteStatistic(int stat_id)
        {
            //Удаляем попытки по этому тесту
            RemoveTestRows(Dataset.tStat, stat_id);
            // The parameter is matched against question_exam_test_id, so the tStat rows just
            // removed belong to every user who took that test.
            Dataset.AcceptChanges();

            //Удаляем попытки по этому тесту
            dsStatistic.tHistRow[] rows = (dsStatistic.tHistRow[])Dataset.tHist.Select("question_exam_test_id=" + stat_id);

            // History rows for the same test are removed as well; when none are found only tStat
            // changed.
            if (rows != null && rows.Length > 0)
            {
                for (int i = 0; i < rows.Length; i++)
                    Dataset.tHist.RemovetHistRow(rows[i]);

                Dataset.AcceptChanges();
            }

            // The file is written even when nothing matched.
            Save();
        }

        // Удаляем все данные статистики и истории
        public void DeleteAll()
        {
            // Both tables are emptied and the empty result is written to the file, so a later Load
            // finds no attempts.
            Dataset.tStat.Clear();
            Dataset.AcceptChanges();

            Dataset.tHist.Clear();
            Dataset.AcceptChanges();

            Save();
        }

        /// <summary>
        /// Latest stat_date among tStat rows; with no rows the 1900 starting value below is
        /// returned.
        /// </summary>
        public DateTime GetMaxDate()
        {
            DateTime res = new DateTime(1900, 1, 1);

            foreach (dsStatistic.tStatRow rw in Dataset.tStat.Rows)
            {
                if (rw.stat_date > res)
                    res = rw.stat_date;
            }

            return res;
        }

        // Данные окна статистики: по каждому тесту попытки экзаменов, тренировок и всех вместе
        public void fStatistic_LoadData(string command, int id)
        {
            // Any other command leaves v_Statistic untouched.
            if (command != "GET_STATISTIC")
                return;

            Dataset.v_Statistic.Clear();

            foreach (dsStatistic.tHistRow rw in Dataset.tHist.Rows)
            {
                // An id above zero limits the counts to that test; zero or below counts all tests.
                if (id > 0 && rw.question_exam_test_id != id)
                    continue;

                // All three rows are fetched or created for every test seen, so a test with only
                // training attempts still shows an exam row with zero counts.
                DataRow exam = GetStatisticRow(StatisticType.Exam, rw, rw.question_exam_test_name);
                DataRow train = GetStatisticRow(StatisticType.Train, rw, rw.question_exam_test_name);
                DataRow both = GetStatisticRow(StatisticType.Exam_and_Train, rw, rw.question_exam_test_name);

                // Each attempt adds to its own type's row and also to the combined row, so
                // combined counts equal exam plus training counts.
                CountAttempt(GetAttemptType(rw) == StatisticType.Exam ? exam : train, rw.stat_date, DateTime.Today);
                CountAttempt(both, rw.stat_date, DateTime.Today);
            }

            Dataset.v_Statistic.AcceptChanges();
        }

        // Очистка статистики из окна
        public void ClearStatisticPage()
        {
            // Clears the window view and then, through DeleteAll, all stored attempts and the
            // file.
            Dataset.v_Statistic.Clear();

            DeleteAll();
        }

        // Статистика за один день
        public void GetSubStatisticForOneDay(StatisticType type, DateTime day, string header, ref StatisticType stat_type, ref int stat_id)
        {
            Dataset.v_Statistic.Clear();

            foreach (dsStatistic.tHistRow rw in Dataset.tHist.Rows)
            {
                // Keeps attempts from the given calendar day; for Exam or Train the attempt type
                // must also match, while Exam_and_Train accepts both.
                if (rw.stat_date.Date != day.Date || (type != StatisticType.Exam_and_Train && GetAttemptType(rw) != type))
                    continue;

                // Passing the chosen day as today makes the today counter count that day's
                // attempts; the first matching row creates the window row, so its name carries the
                // header and date.
                CountAttempt(GetStatisticRow(type, rw, rw.question_exam_test_name + " (" + header + " " + day.ToShortDateString() + ")"), rw.stat_date, day.Date);
            }

            Dataset.v_Statistic.AcceptChanges();

            // Returns the chosen type and a zero id through the ref parameters.
            stat_type = type;
            stat_id = 0;
        }

        // экзамен (есть время экзамена) или тренировка
        private static StatisticType GetAttemptType(dsStatistic.tHistRow rw)
        {
            // Only the exam_time text decides: null or empty means training, anything else an
            // exam.
            return string.IsNullOrEmpty(rw.exam_time) ? StatisticType.Train : StatisticType.Exam;
        }

        // строка окна статистики по виду и тесту
        private DataRow GetStatisticRow(StatisticType type, dsStatistic.tHistRow rw, string name)
        {
            // At most one window row is kept per attempt type and test id, and a row already
            // present is reused.
            DataRow[] rows = Dataset.v_Statistic.Select("stat_type=" + (int)type + " AND stat_id=" + rw.question_exam_test_id);

            if (rows.Length > 0)
                return rows[0];

            // New rows hold the type code, the test id, the name and seven zero values; the name
            // from the first attempt seen is kept for later calls.
            return Dataset.v_Statistic.Rows.Add((int)type, rw.question_exam_test_id, name, 0, 0, 0, 0, 0, 0, 0);
        }

        // попытка в периодах окна статистики: текущие день, неделя, месяц, год и предыдущие день, неделя, месяц
        private static void CountAttempt(DataRow row, DateTime stat_date, DateTime today)
        {
            DateTime day = stat_date.Date;
            // Monday of today's week: DayOfWeek counts Sunday as 0, so (d + 6) % 7 is the number
            // of days since Monday. Example: Wednesday is 3, (3 + 6) % 7 = 2, two days back;
            // Sunday is 0, giving 6.
            DateTime week = today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
            DateTime month = new DateTime(today.Year, today.Month, 1);

            string[] columns = { "today", "week", "month", "year", "last_day", "last_week", "last_month" };
            // Current periods end at today, so later dates are not counted in them. The previous
            // week runs from seven days before week up to the day before it, and the previous
            // month from its 1st to the day before month. Example: on the 1st of a month,
            // yesterday falls in last_day and last_month, not in month.
            bool[] is_in = { day == today, day >= week && day <= today, day >= month && day <= today, day.Year == today.Year && day <= today,
                day == today.AddDays(-1), day >= week.AddDays(-7) && day < week, day >= month.AddMonths(-1) && day < month };

            // Each matching period column is raised by one, so a single attempt can raise several
            // at once, such as today, week, month and year.
            for (int i = 0; i < columns.Length; i++)
            {
                if (is_in[i])
                    row[columns[i]] = (int)row[columns[i]] + 1;
            }
        }
    }
}
