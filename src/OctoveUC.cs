/*
 * Runs an OctoveFilter on a file and shows its progress and outcome. The constructor binds the
 * filter as the data source, so the text box edits its OutputFileName, and subscribes to the
 * filter's progress and completion events. Start clears the last result, passes the input file
 * name and starts the filter. Progress then moves the bar, and completion shows the result text in
 * red or green.
 */
namespace Distortion
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public class OctoveUC : FiltersUC
    {
        private IContainer components;
        private BindingSource octoveBindingSource;
        private Filter _filter;
        private Label Result;
        private ProgressBar progressBar1;
        private Label label5;
        private TextBox textBox5;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.octoveBindingSource = new BindingSource(this.components);
            this.Result = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.octoveBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // octoveBindingSource
            // 
            this.octoveBindingSource.DataSource = typeof(OctoveFilter);
            // 
            // Result
            // 
            this.Result.AutoSize = true;
            this.Result.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Result.ForeColor = System.Drawing.Color.Blue;
            this.Result.Location = new System.Drawing.Point(202, 7);
            this.Result.Name = "Result";
            this.Result.Size = new System.Drawing.Size(0, 15);
            this.Result.TabIndex = 16;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(4, 26);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(457, 46);
            this.progressBar1.TabIndex = 14;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 12);
            this.label5.TabIndex = 15;
            this.label5.Text = "ファイル：";
            // 
            // textBox5
            // 
            this.textBox5.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.octoveBindingSource, "OutputFileName", true));
            this.textBox5.Location = new System.Drawing.Point(68, 3);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(100, 19);
            this.textBox5.TabIndex = 13;
            // 
            // OctoveUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Result);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBox5);
            this.Name = "OctoveUC";
            ((System.ComponentModel.ISupportInitialize)(this.octoveBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The filter is created on first read, so every later use in the constructor and Start
        /// reaches the same OctoveFilter instance.
        /// </summary>
        private Filter filter
        {
            get
            {
                if (this._filter == null)
                {
                    this._filter = new OctoveFilter();
                }
                return this._filter;
            }
            set
            {
                this._filter = value;
            }
        }

        public OctoveUC()
        {
            this.InitializeComponent();
            this.octoveBindingSource.DataSource = this.filter;
            this.filter.ProgressChanged += new ProgressChangedEventHandler(this.filter_ProgressChanged);
            this.filter.Completed += new RunWorkerCompletedEventHandler(this.filter_Completed);
        }

        /// <summary>
        /// The completion result is read as a string; exactly "Error" is shown in red, and anything
        /// else in lime green.
        /// </summary>
        private void filter_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Result.Text = (string)e.Result;
            if ((string)e.Result == "Error")
            {
                this.Result.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                this.Result.ForeColor = System.Drawing.Color.LimeGreen;
            }
        }

        private void filter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progressBar1.Value = e.ProgressPercentage;
        }

        public override void Start(string fileName)
        {
            this.Result.Text = "";
            this.filter.InputFileName = fileName;
            this.filter.Start();
        }
    }
}
