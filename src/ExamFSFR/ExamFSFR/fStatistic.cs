/*
 * Shows rows of a statistics view in a read-only grid, filtered by a statistic type and,
 * optionally, by an id. The constructor binds the grid to the dataset owned by the passed
 * Statistic object, asks that object to load data, and applies the first filter. The mode combo,
 * the toolbar buttons and grid double-clicks then change stat_type and stat_id and reapply the
 * filter through Update_Data_Control. Some double-clicks close the form, and the caller then reads
 * the chosen type and id through GetResult.
 */
namespace ExamFSFR
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using ExamFSFR.My;
    using ExamFSFR.Properties;
    using ExamFSFR.Schema;

    /// <summary>
    /// Dialog that holds a shared Statistic object. It filters that object's data and, through it,
    /// clears page statistics and requests one-day sub-statistics.
    /// </summary>
    public class fStatistic : Form
    {
        private IContainer components;
        private BindingSource dtSourceBindingSource;
        private dsStatistic dsStatistic1;
        private Panel panel1;
        private BindingNavigator dtSorceBindingNavigator;
        private ToolStripLabel bindingNavigatorCountItem;
        private ToolStripButton dtSourceBindingNavigatorSaveItem;
        private ToolStripButton bindingNavigatorAddNewItem;
        private ToolStripButton bindingNavigatorDeleteItem;
        private ToolStripSeparator bindingNavigatorSeparator;
        private ToolStripTextBox txtSearch;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton btnStatistic;
        private ToolStripButton btnRefresh;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btnClearPass;
        private ToolStripLabel lblMode;
        private ToolStripComboBox cmbMode;
        private Panel panel2;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn name_statistic;
        private DataGridViewTextBoxColumn today;
        private DataGridViewTextBoxColumn week;
        private DataGridViewTextBoxColumn month;
        private DataGridViewTextBoxColumn year;
        private DataGridViewTextBoxColumn last_day;
        private DataGridViewTextBoxColumn last_week;
        private DataGridViewTextBoxColumn last_month;
        /// <summary>
        /// Shared source of the dataset and of the load, clear and one-day calls; the form only
        /// filters what it holds.
        /// </summary>
        private Statistic statistic;
        /// <summary>
        /// Current mode. Its numeric value is used both as the stat_type filter value and as the
        /// combo index, and GetResult hands it back to the caller.
        /// </summary>
        private StatisticType stat_type;
        /// <summary>
        /// Optional id filter; zero or less means rows are filtered by stat_type only.
        /// </summary>
        private int stat_id;

        /// <summary>
        /// The binding source is repointed from the designer dataset to the Statistic object's
        /// dataset, but it keeps the designer's DataMember and sort.
        /// </summary>
        public fStatistic(Statistic statistic, StatisticType type)
        {
            this.statistic = statistic;
            this.stat_type = type;
            this.InitializeComponent();
            this.dtSourceBindingSource.DataSource = this.statistic.Dataset;
            // These three items come after the two added in InitializeComponent, so the combo
            // holds five entries, and index N is read as StatisticType value N.
            this.cmbMode.Items.AddRange(new object[] { "Показатель", "Просмотры разделов", "Посещения страниц" });
            // Setting the index raises SelectedIndexChanged, which filters before any data is
            // loaded. The filter is applied again after the load.
            this.cmbMode.SelectedIndex = (int) this.stat_type;
            this.statistic.fStatistic_LoadData("GET_STATISTIC", 0);
            this.Update_Data_Control();
            if (this.stat_type != StatisticType.Page)
            {
                return;
            }
            // If Tag cannot be read or parsed as an int, stat_id stays 0 and no id filter applies.
            try
            {
                this.stat_id = int.Parse(base.Tag.ToString());
            }
            catch
            {
                this.stat_id = 0;
            }
            // Convert.ToString turns a null Tag into an empty string, so the caption still builds.
            this.Text = "Cтатистика посещения страницы " + Convert.ToString(base.Tag);
            this.dtSourceBindingNavigatorSaveItem.Text = "На главную";
            this.btnStatistic.Visible = false;
            Application.DoEvents();
        }

        /// <summary>
        /// Clears the lists only after the user confirms, with No as the default button, then
        /// reapplies the filter so the grid shows the cleared data.
        /// </summary>
        private void btnClearPass_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Вы действительно желаете очистить списки посещений страниц и разделов?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.statistic.ClearStatisticPage();
                this.Update_Data_Control();
                MessageBox.Show("Статистика страниц отчищена!");
            }
        }

        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Casts the combo index straight to StatisticType. The order of the combo items must
        /// therefore match the enum values.
        /// </summary>
        private void cmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.stat_type = (StatisticType) this.cmbMode.SelectedIndex;
            this.Update_Data_Control();
            if (this.stat_type != StatisticType.Page)
            {
                return;
            }
            try
            {
                // In page mode this sets the navigator's own Text, not the form caption that the
                // constructor sets. Any error is swallowed.
                this.dtSorceBindingNavigator.Text = "Cтатистика посещения страницы " + Convert.ToString(base.Tag);
                this.dtSourceBindingNavigatorSaveItem.Text = "На главную";
                Application.DoEvents();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps the current type but drops the id restriction.
        /// </summary>
        private void btnStatistic_Click(object sender, EventArgs e)
        {
            this.stat_id = 0;
            this.Update_Data_Control();
        }

        /// <summary>
        /// Like btnStatistic_Click, but it also empties the read-only search box.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.stat_id = 0;
            this.txtSearch.Text = "";
            this.Update_Data_Control();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rebuilds the BindingSource filter from scratch. For example, with stat_type value 1 and
        /// stat_id 42 the filter becomes "stat_type = 1 and stat_id = 42"; with stat_id 0 it is
        /// just "stat_type = 1". Format "D" writes the enum as its number, not its name.
        /// </summary>
        private void Update_Data_Control()
        {
            try
            {
                // Any failure while removing the old filter is ignored, because a new filter
                // string is assigned right after.
                this.dtSourceBindingSource.RemoveFilter();
            }
            catch
            {
            }
            this.dtSourceBindingSource.Filter = "stat_type = " + this.stat_type.ToString("D");
            if (this.stat_id > 0)
            {
                this.dtSourceBindingSource.Filter = this.dtSourceBindingSource.Filter + " and stat_id = " + this.stat_id.ToString();
            }
        }

        /// <summary>
        /// Checks columns in display order and acts on the first handled column it meets. A stat_id
        /// column sets the type from its value and closes the form. A name_statistic cell switches
        /// mode by its text. A last_day cell loads sub-statistics for that day.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative RowIndex is the header row; there is no data to read.
            if (e.RowIndex < 0)
            {
                return;
            }
            for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
            {
                if (this.dataGridView1.Columns[i].DataPropertyName == "stat_id")
                {
                    string stat_id_text = Convert.ToString(this.dataGridView1.Rows[e.RowIndex].Cells[i].FormattedValue);
                    // The cell text must hold an integer, and it is cast to StatisticType without
                    // a range check.
                    this.stat_type = (StatisticType) Convert.ToInt32(stat_id_text);
                    base.Close();
                    return;
                }
                if (this.dataGridView1.Columns[i].DataPropertyName == "name_statistic")
                {
                    string name_text = Convert.ToString(this.dataGridView1.Rows[e.RowIndex].Cells[i].FormattedValue);
                    // Any name except "Страницы" selects a mode. A name not in the chain below
                    // leaves stat_type unchanged.
                    if (name_text != "Страницы")
                    {
                        if (name_text == "Разделы")
                        {
                            this.stat_type = StatisticType.Section;
                        }
                        else if (name_text == "Цитируемость статей")
                        {
                            this.stat_type = StatisticType.Citing;
                        }
                        else if (name_text == "Рецензируемые статья")
                        {
                            this.stat_type = StatisticType.Editions;
                        }
                        else if (name_text == "Опубликованные статьи")
                        {
                            this.stat_type = StatisticType.Articles;
                        }
                        else if (name_text == "Редакционная коллегия")
                        {
                            this.stat_type = StatisticType.Team;
                        }
                        else if (name_text == "Авторы статей")
                        {
                            this.stat_type = StatisticType.ArticlesAuthors;
                        }
                        else if (name_text == "Рецензенты")
                        {
                            this.stat_type = StatisticType.Referee;
                        }
                        else if (name_text == "Представители")
                        {
                            this.stat_type = StatisticType.Represent;
                        }
                        else if (name_text == "Редакции")
                        {
                            this.stat_type = StatisticType.Edition;
                        }
                        else if (name_text == "Организации")
                        {
                            this.stat_type = StatisticType.Organization;
                        }
                        else if (name_text == "Состав редакции")
                        {
                            this.stat_type = StatisticType.TeamListForId;
                        }
                        // The index may fall outside the five combo items for larger enum values;
                        // that error is swallowed.
                        try
                        {
                            this.cmbMode.SelectedIndex = (int) this.stat_type;
                        }
                        catch
                        {
                        }
                        SendKeys.SendWait("{enter}");
                        return;
                    }
                    // For a "Страницы" row: the listed modes do nothing; Page mode falls through
                    // so the loop can reach the last_day column; any other mode switches to Page.
                    switch (this.stat_type)
                    {
                        case StatisticType.Section:
                        case StatisticType.Citing:
                        case StatisticType.Articles:
                        case StatisticType.Team:
                        case StatisticType.Editions:
                        case StatisticType.ArticlesAuthors:
                        case StatisticType.RefereeForId:
                        case StatisticType.Referee:
                        case StatisticType.EditionForId:
                        case StatisticType.Edition:
                        case StatisticType.Represent:
                        case StatisticType.Organization:
                        case StatisticType.TeamListForId:
                            return;

                        case StatisticType.Page:
                            break;

                        default:
                            this.stat_type = StatisticType.Page;
                            try
                            {
                                this.cmbMode.SelectedIndex = (int) this.stat_type;
                            }
                            catch
                            {
                            }
                            SendKeys.SendWait("{enter}");
                            return;
                    }
                }
                if (this.dataGridView1.Columns[i].DataPropertyName.ToUpper() == "LAST_DAY")
                {
                    // DateTime.Parse reads the formatted cell text under the current culture and
                    // throws if that text is not a date.
                    string day_text = Convert.ToString(this.dataGridView1.Rows[e.RowIndex].Cells[i].FormattedValue);
                    this.txtSearch.Text = "";
                    if ((this.stat_type != StatisticType.Section) && (this.stat_type != StatisticType.Page))
                    {
                        // Passes the column header text as well. The call may rewrite stat_type
                        // and stat_id through ref, and the filter is rebuilt from those values
                        // afterwards.
                        this.statistic.GetSubStatisticForOneDay(this.stat_type, DateTime.Parse(day_text), this.dataGridView1.Columns[i].HeaderText, ref this.stat_type, ref this.stat_id);
                    }
                    else
                    {
                        this.statistic.GetSubStatisticForOneDay(this.stat_type, DateTime.Parse(day_text), this.dataGridView1.Columns[i].HeaderText, ref this.stat_type, ref this.stat_id);
                    }
                    this.Update_Data_Control();
                }
            }
        }

        /// <summary>
        /// Meant to be read after the form closes. It copies out the mode and id left by the last
        /// double-click or filter change.
        /// </summary>
        public void GetResult(ref StatisticType type, ref int stat_id)
        {
            type = this.stat_type;
            stat_id = this.stat_id;
        }

        /// <summary>
        /// Designer layout: a toolbar panel on top and a filling, read-only, full-row-select grid
        /// below. The grid's eight text columns are bound to the v_Statistic member, sorted by
        /// stat_id descending. The navigator has no move buttons and no add item. Its delete slot
        /// is the close button. The combo starts with two items, and the constructor appends the
        /// rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.dataGridView1 = new DataGridView();
            this.name_statistic = new DataGridViewTextBoxColumn();
            this.today = new DataGridViewTextBoxColumn();
            this.week = new DataGridViewTextBoxColumn();
            this.month = new DataGridViewTextBoxColumn();
            this.year = new DataGridViewTextBoxColumn();
            this.last_day = new DataGridViewTextBoxColumn();
            this.last_week = new DataGridViewTextBoxColumn();
            this.last_month = new DataGridViewTextBoxColumn();
            this.dtSorceBindingNavigator = new BindingNavigator(this.components);
            this.dtSourceBindingNavigatorSaveItem = new ToolStripButton();
            this.bindingNavigatorCountItem = new ToolStripLabel();
            this.bindingNavigatorAddNewItem = new ToolStripButton();
            this.bindingNavigatorDeleteItem = new ToolStripButton();
            this.bindingNavigatorSeparator = new ToolStripSeparator();
            this.txtSearch = new ToolStripTextBox();
            this.toolStripSeparator = new ToolStripSeparator();
            this.btnStatistic = new ToolStripButton();
            this.btnRefresh = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.btnClearPass = new ToolStripButton();
            this.lblMode = new ToolStripLabel();
            this.cmbMode = new ToolStripComboBox();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.dtSourceBindingSource = new BindingSource(this.components);
            this.dsStatistic1 = new dsStatistic();
            ((ISupportInitialize) this.dataGridView1).BeginInit();
            ((ISupportInitialize) this.dtSorceBindingNavigator).BeginInit();
            this.dtSorceBindingNavigator.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize) this.dtSourceBindingSource).BeginInit();
            this.dsStatistic1.BeginInit();
            base.SuspendLayout();
            this.dataGridView1.AllowUserToResizeColumns = true;
            this.dataGridView1.AllowUserToResizeRows = false;
            DataGridViewCellStyle style = new DataGridViewCellStyle {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                BackColor = SystemColors.Window,
                Font = new Font("Comic Sans MS", 9f, FontStyle.Regular, GraphicsUnit.Point, 0),
                ForeColor = SystemColors.ControlText,
                SelectionBackColor = SystemColors.Highlight,
                SelectionForeColor = SystemColors.HighlightText,
                WrapMode = DataGridViewTriState.False
            };
            this.dataGridView1.AlternatingRowsDefaultCellStyle = style;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DataGridViewCellStyle style2 = new DataGridViewCellStyle {
                Alignment = DataGridViewContentAlignment.MiddleRight,
                BackColor = SystemColors.Control,
                Font = new Font("Comic Sans MS", 9f, FontStyle.Regular, GraphicsUnit.Point, 0),
                ForeColor = SystemColors.WindowText,
                SelectionBackColor = SystemColors.Highlight,
                SelectionForeColor = SystemColors.HighlightText,
                WrapMode = DataGridViewTriState.True
            };
            this.dataGridView1.ColumnHeadersDefaultCellStyle = style2;
            this.dataGridView1.ColumnHeadersHeight = 30;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.name_statistic, this.today, this.week, this.month, this.year, this.last_day, this.last_week, this.last_month });
            this.dataGridView1.DataSource = this.dtSourceBindingSource;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Margin = new Padding(0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowsDefaultCellStyle = style;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(960, 436);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.name_statistic.DataPropertyName = "name_statistic";
            this.name_statistic.HeaderText = "Наименование страницы";
            this.name_statistic.Name = "name_statistic";
            this.name_statistic.ReadOnly = true;
            this.name_statistic.Resizable = DataGridViewTriState.True;
            this.today.DataPropertyName = "today";
            this.today.HeaderText = "Сегодня";
            this.today.Name = "today";
            this.today.ReadOnly = true;
            this.today.Resizable = DataGridViewTriState.True;
            this.week.DataPropertyName = "week";
            this.week.HeaderText = "Текущая неделя";
            this.week.Name = "week";
            this.week.ReadOnly = true;
            this.week.Resizable = DataGridViewTriState.True;
            this.month.DataPropertyName = "month";
            this.month.HeaderText = "Текущий месяц";
            this.month.Name = "month";
            this.month.ReadOnly = true;
            this.month.Resizable = DataGridViewTriState.True;
            this.year.DataPropertyName = "year";
            this.year.HeaderText = "Текущий год";
            this.year.Name = "year";
            this.year.ReadOnly = true;
            this.year.Resizable = DataGridViewTriState.True;
            this.last_day.DataPropertyName = "last_day";
            style2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style2.Font = new Font("Comic Sans MS", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            style2.SelectionBackColor = SystemColors.InactiveCaption;
            style2.SelectionForeColor = SystemColors.Window;
            this.last_day.DefaultCellStyle = style2;
            this.last_day.HeaderText = "Предыдущий день";
            this.last_day.Name = "last_day";
            this.last_day.ReadOnly = true;
            this.last_day.Resizable = DataGridViewTriState.True;
            this.last_week.DataPropertyName = "last_week";
            this.last_week.HeaderText = "Предыдущая неделя";
            this.last_week.Name = "last_week";
            this.last_week.ReadOnly = true;
            this.last_week.Resizable = DataGridViewTriState.True;
            this.last_month.DataPropertyName = "last_month";
            this.last_month.HeaderText = "Предыдущий месяц";
            this.last_month.Name = "last_month";
            this.last_month.ReadOnly = true;
            this.last_month.Resizable = DataGridViewTriState.True;
            this.dtSorceBindingNavigator.AddNewItem = null;
            this.dtSorceBindingNavigator.BindingSource = this.dtSourceBindingSource;
            this.dtSorceBindingNavigator.CountItem = this.bindingNavigatorCountItem;
            this.dtSorceBindingNavigator.DeleteItem = this.bindingNavigatorDeleteItem;
            this.dtSorceBindingNavigator.GripMargin = new Padding(0);
            ToolStripItem[] buttonStrip = new ToolStripItem[] { this.dtSourceBindingNavigatorSaveItem, this.bindingNavigatorCountItem, this.bindingNavigatorAddNewItem, this.bindingNavigatorDeleteItem, this.bindingNavigatorSeparator, this.txtSearch, this.toolStripSeparator, this.btnStatistic, this.btnRefresh, this.toolStripSeparator3, this.btnClearPass, this.lblMode, this.cmbMode };
            this.dtSorceBindingNavigator.Items.AddRange(buttonStrip);
            this.dtSorceBindingNavigator.Location = new Point(0, 0);
            this.dtSorceBindingNavigator.MoveFirstItem = null;
            this.dtSorceBindingNavigator.MoveLastItem = null;
            this.dtSorceBindingNavigator.MoveNextItem = null;
            this.dtSorceBindingNavigator.MovePreviousItem = null;
            this.dtSorceBindingNavigator.Name = "dtSorceBindingNavigator";
            this.dtSorceBindingNavigator.ShowItemToolTips = false;
            this.dtSorceBindingNavigator.Size = new Size(960, 25);
            this.dtSorceBindingNavigator.TabIndex = 1;
            this.dtSorceBindingNavigator.Text = "Cтатистика посещения страницы";
            this.dtSourceBindingNavigatorSaveItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.dtSourceBindingNavigatorSaveItem.Enabled = false;
            this.dtSourceBindingNavigatorSaveItem.ForeColor = SystemColors.HotTrack;
            this.dtSourceBindingNavigatorSaveItem.Image = Resources.DataSaveIcon;
            this.dtSourceBindingNavigatorSaveItem.Name = "dtSourceBindingNavigatorSaveItem";
            this.dtSourceBindingNavigatorSaveItem.Size = new Size(36, 22);
            this.dtSourceBindingNavigatorSaveItem.Text = "Сохранить данные";
            this.bindingNavigatorCountItem.AutoToolTip = true;
            this.bindingNavigatorCountItem.ForeColor = SystemColors.WindowFrame;
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            this.bindingNavigatorCountItem.Size = new Size(129, 22);
            this.bindingNavigatorCountItem.Text = "Всего страниц: {0}";
            this.bindingNavigatorCountItem.ToolTipText = "Общее количество страниц";
            this.bindingNavigatorAddNewItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorAddNewItem.Image = Resources.DataAddIcon;
            this.bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            this.bindingNavigatorAddNewItem.Size = new Size(36, 22);
            this.bindingNavigatorAddNewItem.Text = "Добавить новую запись";
            this.bindingNavigatorDeleteItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorDeleteItem.Image = Resources.CloseIcon;
            this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            this.bindingNavigatorDeleteItem.Size = new Size(36, 22);
            this.bindingNavigatorDeleteItem.Text = "Закрыть";
            this.bindingNavigatorDeleteItem.Click += new EventHandler(this.bindingNavigatorDeleteItem_Click);
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new Size(6, 25);
            this.txtSearch.ForeColor = SystemColors.WindowFrame;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.ReadOnly = true;
            this.txtSearch.Size = new Size(140, 25);
            this.txtSearch.Text = "Быстрый поиск";
            this.txtSearch.ToolTipText = "Быстрый динамический поиск по ключевому полю справочника";
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new Size(6, 25);
            this.btnStatistic.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnStatistic.ForeColor = SystemColors.HotTrack;
            this.btnStatistic.Image = Resources.ApplicationStatisticIcon;
            this.btnStatistic.Name = "btnStatistic";
            this.btnStatistic.Size = new Size(91, 22);
            this.btnStatistic.Text = "&Посещаемость";
            this.btnStatistic.ToolTipText = "Полная статистика по всем видам доступа в журнал";
            this.btnStatistic.Click += new EventHandler(this.btnStatistic_Click);
            this.btnRefresh.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnRefresh.ForeColor = SystemColors.HotTrack;
            this.btnRefresh.Image = Resources.DataRefreshIcon;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(44, 22);
            this.btnRefresh.Text = "&Все";
            this.btnRefresh.ToolTipText = "Вернуться к полной статистике сайта";
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 25);
            this.btnClearPass.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnClearPass.ForeColor = SystemColors.HotTrack;
            this.btnClearPass.Image = Resources.ClearIcon;
            this.btnClearPass.ImageTransparentColor = Color.Magenta;
            this.btnClearPass.Name = "btnClearPass";
            this.btnClearPass.Size = new Size(36, 22);
            this.btnClearPass.Text = "Очистить список посещений страниц";
            this.btnClearPass.Click += new EventHandler(this.btnClearPass_Click);
            this.lblMode.AutoToolTip = true;
            this.lblMode.ForeColor = SystemColors.WindowFrame;
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new Size(105, 22);
            this.lblMode.Text = "Текущий режим:";
            this.lblMode.ToolTipText = "Текущие страницы сайта";
            this.cmbMode.Items.AddRange(new object[] { "Страницы", "Разделы" });
            this.cmbMode.Name = "cmbMode";
            this.cmbMode.Size = new Size(121, 25);
            this.cmbMode.Text = "Страницы";
            this.cmbMode.ToolTipText = "Текущие страницы сайта";
            this.cmbMode.SelectedIndexChanged += new EventHandler(this.cmbMode_SelectedIndexChanged);
            this.panel1.AllowDrop = true;
            this.panel1.BackColor = SystemColors.Window;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.dtSorceBindingNavigator);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.ForeColor = SystemColors.ControlText;
            this.panel1.ImeMode = ImeMode.On;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(6, 5, 6, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(960, 27);
            this.panel1.TabIndex = 0;
            this.panel2.BackColor = SystemColors.Window;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.dataGridView1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 27);
            this.panel2.Margin = new Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(960, 438);
            this.panel2.TabIndex = 3;
            this.dtSourceBindingSource.DataMember = "v_Statistic";
            this.dtSourceBindingSource.DataSource = this.dsStatistic1;
            this.dsStatistic1.DataSetName = "dsStatistic";
            this.dsStatistic1.Locale = new CultureInfo("");
            this.dsStatistic1.RemotingFormat = SerializationFormat.Binary;
            this.dsStatistic1.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.AutoScroll = true;
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(960, 465);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Comic Sans MS", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Margin = new Padding(4, 3, 4, 3);
            base.Name = "fStatistic";
            this.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Пользователи сайта";
            ((ISupportInitialize) this.dataGridView1).EndInit();
            ((ISupportInitialize) this.dtSorceBindingNavigator).EndInit();
            this.dtSorceBindingNavigator.ResumeLayout(false);
            this.dtSorceBindingNavigator.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize) this.dtSourceBindingSource).EndInit();
            this.dsStatistic1.EndInit();
            this.dtSourceBindingSource.Sort = "stat_id desc";
            base.ResumeLayout(false);
        }
    }
}
