/*
 * Shows the estimation results in three tabs: a line chart of each type's probability per
 * iteration, a line chart of each type's state count per iteration, and a table of final values
 * with a sum row. The constructor fills all three after InitializeComponent has created the
 * controls.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace HardOrEasy
{
    /// <summary>
    /// Форма вывода графика
    /// </summary>
    public class ResultForm : Form
    {
        private IContainer components;
        private Chart chartPS;
        private Chart chartDS;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        /// <summary>
        /// Results table with one row per type plus a sum row. AllowUserToAddRows is false, so rows
        /// come only from code.
        /// </summary>
        private DataGridView dataGridView;
        private DataGridViewTextBoxColumn PSColumn;
        private DataGridViewTextBoxColumn DSColumn;

        /// <summary>
        /// Конструктор формы
        /// </summary>
        public ResultForm(double[][] ps, int[][] ds, double[] resultPs, int[] resultDs, string[] typeNames)
        {
            InitializeComponent();
            for (int s = 0; s < typeNames.Length; s++)
            {
                string typeName = typeNames[s];
                
                // Series.Add appends a series, so Last() returns the one just added.
                chartPS.Series.Add(typeName);
                var seriesPS = chartPS.Series.Last();
                seriesPS.ChartType = SeriesChartType.Line;
                seriesPS.BorderWidth = 2;

                chartDS.Series.Add(typeName);
                var seriesDS = chartDS.Series.Last();
                seriesDS.ChartType = SeriesChartType.Line;
                seriesDS.BorderWidth = 2;

                for (int i = 0; i < ps[s].Length; i++)
                {
                    double p = ps[s][i];
                    
                    seriesPS.Points.AddXY(i, p);

                    double d = ds[s][i];
                    seriesDS.Points.AddXY(i, d);
                }
            }
            // The x axis runs from 0 to the last index of the first type's series, so five points
            // give 0 to 4. This needs at least one type.
            chartPS.ChartAreas[0].AxisX.Minimum = 0;
            chartPS.ChartAreas[0].AxisX.Maximum = ps[0].Length - 1;
            chartPS.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.LightGray;
            chartPS.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.LightGray;

            chartDS.ChartAreas[0].AxisX.Minimum = 0;
            chartDS.ChartAreas[0].AxisX.Maximum = ds[0].Length - 1;
            chartDS.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.LightGray;
            chartDS.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.LightGray;

            // These sums fill the last row. For example, resultPs {0.6, 0.4} and resultDs {3, 2}
            // give 1.000 and 5.
            int sumDs = 0;
            double sumProbs = 0;
            for (int s = 0; s < resultPs.Length; s++)
            {
                sumDs += resultDs[s];
                sumProbs += resultPs[s];
                dataGridView.Rows.Add(new object[] { resultPs[s].ToString("0.000"), resultDs[s] });
                dataGridView.Rows[s].HeaderCell = new DataGridViewRowHeaderCell()
                {
                    Value = typeNames[s]
                };
            }
            dataGridView.Rows.Add(new object[]
            {
                sumProbs.ToString("0.000"), sumDs
            });
            // Index resultPs.Length is the sum row, because the type rows occupy 0 to
            // resultPs.Length - 1 and there is no placeholder row.
            dataGridView.Rows[resultPs.Length].HeaderCell = new DataGridViewRowHeaderCell()
            {
                Value = "Сумма"
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places chartPS, chartDS and the grid on tabs one to three, anchored to resize with the
        /// window.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            this.chartPS = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartDS = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.PSColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DSColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.chartPS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDS)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // chartPS
            // 
            this.chartPS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            chartArea1.Name = "ChartArea1";
            this.chartPS.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chartPS.Legends.Add(legend1);
            this.chartPS.Location = new System.Drawing.Point(6, 6);
            this.chartPS.Name = "chartPS";
            this.chartPS.Size = new System.Drawing.Size(565, 500);
            this.chartPS.TabIndex = 0;
            this.chartPS.Text = "chartPS";
            // 
            // chartDS
            // 
            this.chartDS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            chartArea2.Name = "ChartArea1";
            this.chartDS.ChartAreas.Add(chartArea2);
            legend2.Name = "Legend1";
            this.chartDS.Legends.Add(legend2);
            this.chartDS.Location = new System.Drawing.Point(7, 6);
            this.chartDS.Name = "chartDS";
            this.chartDS.Size = new System.Drawing.Size(561, 490);
            this.chartDS.TabIndex = 0;
            this.chartDS.Text = "chartDS";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(1, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(582, 538);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.chartPS);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(574, 512);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Вероятности";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.chartDS);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(574, 512);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Количество состояний";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dataGridView);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(574, 512);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Результат";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PSColumn,
            this.DSColumn});
            this.dataGridView.Location = new System.Drawing.Point(3, 3);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersWidth = 140;
            this.dataGridView.RowTemplate.ReadOnly = true;
            this.dataGridView.Size = new System.Drawing.Size(568, 503);
            this.dataGridView.TabIndex = 0;
            // 
            // PSColumn
            // 
            this.PSColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.PSColumn.HeaderText = "Вероятность";
            this.PSColumn.Name = "PSColumn";
            this.PSColumn.ReadOnly = true;
            // 
            // DSColumn
            // 
            this.DSColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DSColumn.HeaderText = "Количество состояний";
            this.DSColumn.Name = "DSColumn";
            this.DSColumn.ReadOnly = true;
            // 
            // ResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(585, 544);
            this.Controls.Add(this.tabControl1);
            this.Name = "ResultForm";
            this.Text = "Результаты анализа";
            ((System.ComponentModel.ISupportInitialize)(this.chartPS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDS)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
