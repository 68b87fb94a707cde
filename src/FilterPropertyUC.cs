/*
 * Lets the user edit a filter's settings in a property grid, then runs the filter on a given file
 * and shows its progress and final result. The constructor ties the filter's ProgressChanged and
 * Completed events to the bar and the label. Start clears the label, sets the input file and
 * starts the filter.
 */
namespace Distortion
{
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Panel for any filter: edits its public settings in a property grid and shows progress and the
	/// result as OctoveUC does.
	/// </summary>
	public class FilterPropertyUC : FiltersUC
	{
		private Filter filter;
		private Label Result;
		private ProgressBar progressBar1;
		private PropertyGrid propertyGrid1;

		private void InitializeComponent()
		{
			this.Result = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// Result
			// 
			this.Result.AutoSize = true;
			this.Result.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Result.ForeColor = System.Drawing.Color.Blue;
			this.Result.Location = new System.Drawing.Point(202, 7);
			this.Result.Name = "Result";
			this.Result.Size = new System.Drawing.Size(0, 15);
			this.Result.TabIndex = 2;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(4, 26);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(457, 46);
			this.progressBar1.TabIndex = 1;
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.HelpVisible = false;
			this.propertyGrid1.Location = new System.Drawing.Point(4, 78);
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.Size = new System.Drawing.Size(457, 190);
			this.propertyGrid1.TabIndex = 0;
			this.propertyGrid1.ToolbarVisible = false;
			// 
			// FilterPropertyUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.Result);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.propertyGrid1);
			this.Name = "FilterPropertyUC";
			this.Size = new System.Drawing.Size(480, 275);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public FilterPropertyUC(Filter filter)
		{
			this.InitializeComponent();
			this.filter = filter;
			this.propertyGrid1.SelectedObject = filter;
			this.filter.ProgressChanged += new ProgressChangedEventHandler(this.filter_ProgressChanged);
			this.filter.Completed += new RunWorkerCompletedEventHandler(this.filter_Completed);
		}

		/// <summary>
		/// The text "Error" turns the result red, any other text green.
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
			// The bar keeps its default range of 0 to 100, so a percentage outside it would throw.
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
