/*
 * Builds the main window's tabs: the octave panel first, then one property panel per filter in
 * array order. The user picks a WAV file and starts the selected tab's filter on it, and Start
 * reads the path straight from the text box. The remaining button opens a modal dialog and
 * disposes it once the dialog closes.
 */
namespace Distortion
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Main window: the input WAV file, one panel per filter and the way to the scoring form.
	/// </summary>
	public class MainForm : Form
	{
		private Label label1;
		private TextBox fileNameTextBox;
		private Button browseButton;
		private TabControl filtersTabControl;
		private Button startButton;
		private Button 採点Button;

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.fileNameTextBox = new System.Windows.Forms.TextBox();
			this.browseButton = new System.Windows.Forms.Button();
			this.filtersTabControl = new System.Windows.Forms.TabControl();
			this.startButton = new System.Windows.Forms.Button();
			this.採点Button = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "入力ファイル：";
			// 
			// fileNameTextBox
			// 
			this.fileNameTextBox.Location = new System.Drawing.Point(95, 12);
			this.fileNameTextBox.Name = "fileNameTextBox";
			this.fileNameTextBox.Size = new System.Drawing.Size(325, 19);
			this.fileNameTextBox.TabIndex = 1;
			// 
			// browseButton
			// 
			this.browseButton.Location = new System.Drawing.Point(426, 10);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new System.Drawing.Size(75, 23);
			this.browseButton.TabIndex = 2;
			this.browseButton.Text = "参照...";
			this.browseButton.UseVisualStyleBackColor = true;
			this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
			// 
			// filtersTabControl
			// 
			this.filtersTabControl.Location = new System.Drawing.Point(12, 41);
			this.filtersTabControl.Name = "filtersTabControl";
			this.filtersTabControl.SelectedIndex = 0;
			this.filtersTabControl.Size = new System.Drawing.Size(489, 300);
			this.filtersTabControl.TabIndex = 3;
			// 
			// startButton
			// 
			this.startButton.Location = new System.Drawing.Point(12, 347);
			this.startButton.Name = "startButton";
			this.startButton.Size = new System.Drawing.Size(115, 30);
			this.startButton.TabIndex = 4;
			this.startButton.Text = "開始";
			this.startButton.UseVisualStyleBackColor = true;
			this.startButton.Click += new System.EventHandler(this.startButton_Click);
			// 
			// 採点Button
			// 
			this.採点Button.Location = new System.Drawing.Point(386, 347);
			this.採点Button.Name = "採点Button";
			this.採点Button.Size = new System.Drawing.Size(115, 30);
			this.採点Button.TabIndex = 5;
			this.採点Button.Text = "採点...";
			this.採点Button.UseVisualStyleBackColor = true;
			this.採点Button.Click += new System.EventHandler(this.採点Button_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(513, 389);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.fileNameTextBox);
			this.Controls.Add(this.browseButton);
			this.Controls.Add(this.filtersTabControl);
			this.Controls.Add(this.startButton);
			this.Controls.Add(this.採点Button);
			this.Name = "MainForm";
			this.Text = "Distortion";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public MainForm()
		{
			this.InitializeComponent();
			// The OctoveFilter made here only supplies the tab title.
			this.AddPanel(new OctoveFilter().Name, new OctoveUC());
			foreach (Filter filter in new Filter[] { new BitCutFilter(), new PushPull(), new StoneFilter(),
				new VacumeFilter(), new PhaseShiftFilter(), new TimeShiftFilter() })
			{
				this.AddPanel(filter.Name, new FilterPropertyUC(filter));
			}
		}

		private void AddPanel(string title, FiltersUC panel)
		{
			TabPage page = new TabPage(title);
			panel.Dock = DockStyle.Fill;
			// Each page holds only this panel, which is why Start can take the page's Controls[0].
			page.Controls.Add(panel);
			this.filtersTabControl.TabPages.Add(page);
		}

		private void browseButton_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "WAV (*.wav)|*.wav";
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.fileNameTextBox.Text = dialog.FileName;
				}
			}
		}

		/// <summary>
		/// Runs the filter of the panel on the chosen tab.
		/// </summary>
		private void startButton_Click(object sender, EventArgs e)
		{
			((FiltersUC)this.filtersTabControl.SelectedTab.Controls[0]).Start(this.fileNameTextBox.Text);
		}

		private void 採点Button_Click(object sender, EventArgs e)
		{
			using (採点 form = new 採点())
			{
				form.ShowDialog(this);
			}
		}
	}
}
