/*
 * A form that lists test themes in a read-only grid bound to the qTheme table of the dataset given
 * to the constructor, showing block, theme number, name and question count. Clicking any cell
 * closes the form. Before each row paints, TestGlow.CheckGlowRQ compares it with the next row, and
 * the grid's bottom border is turned on only where that check passes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ExamFSFR
{
    public class Theme
        : Form
    {
        private IContainer components;
        private DataGridView dataGridView;
        private BindingSource bindingSource;
        private Schema.dsTest dsTest;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private Schema.dsTest dsTestData;

        /// <summary>
        /// Disposes the designer container, which owns bindingSource, then lets Form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.dataGridView = new DataGridView();
            this.bindingSource = new BindingSource(this.components);
            this.dsTest = new Schema.dsTest();
            this.dsTestData = new Schema.dsTest();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dataGridView)).BeginInit();
            ((ISupportInitialize)(this.bindingSource)).BeginInit();
            ((ISupportInitialize)(this.dsTest)).BeginInit();
            ((ISupportInitialize)(this.dsTestData)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.dataGridViewTextBoxColumn1,
                this.dataGridViewTextBoxColumn2,
                this.dataGridViewTextBoxColumn3,
                this.dataGridViewTextBoxColumn4});
            this.dataGridView.DataSource = this.bindingSource;
            this.dataGridView.Dock = DockStyle.Fill;
            this.dataGridView.ReadOnly = true;
            this.dataGridView.CellClick += this.dataGridView_CellClick;
            this.dataGridView.RowPrePaint += this.dataGridView_RowPrePaint;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "AblockID";
            this.dataGridViewTextBoxColumn1.HeaderText = "Блок";
            this.dataGridViewTextBoxColumn2.DataPropertyName = "THEME_ID";
            this.dataGridViewTextBoxColumn2.HeaderText = "Номер темы";
            this.dataGridViewTextBoxColumn3.DataPropertyName = "THEME_NAME";
            this.dataGridViewTextBoxColumn3.HeaderText = "Тема";
            this.dataGridViewTextBoxColumn4.DataPropertyName = "QUESTION_COUNT";
            this.dataGridViewTextBoxColumn4.HeaderText = "Вопросов";
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = this.dsTest;
            // 
            // Theme
            // 
            this.Controls.Add(this.dataGridView);
            ((ISupportInitialize)(this.dataGridView)).EndInit();
            ((ISupportInitialize)(this.bindingSource)).EndInit();
            ((ISupportInitialize)(this.dsTest)).EndInit();
            ((ISupportInitialize)(this.dsTestData)).EndInit();
            this.ResumeLayout(false);
        }

        public Theme(Schema.dsTest ds)
        {
            InitializeComponent();
            // Replaces the dsTest source set in InitializeComponent; the columns find their qTheme
            // fields through their DataPropertyName values.
            this.bindingSource.DataSource = ds.qTheme;

            // определить количество колонок для блоков
            TestGlow.DetermineCountRQ(ds.qTheme);
        }

        private void dataGridView_CellClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // A row has a next row only if its index plus one is below RowCount; with RowCount 5,
            // row 4 fails and takes the last-row branch.
            if (e.RowIndex + 1 < dataGridView.RowCount)
            {
                // проверяем по AblockID связаны ли строки, если нет, тогда не надо рисовать нижнюю границу
                if (TestGlow.CheckGlowRQ(dataGridView, e.RowIndex, e.RowIndex + 1))
                {
                    // AdvancedCellBorderStyle belongs to the whole grid, so every branch sets both
                    // sides to overwrite what the previous row left.
                    dataGridView.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.Single;
                    dataGridView.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;
                }
                else
                {
                    dataGridView.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.Single;
                    dataGridView.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                }
            }
            else
            {
                // не надо рисовать границу для последней строки
                dataGridView.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                dataGridView.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.Single;
            }
        }
    }
}
