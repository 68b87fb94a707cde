/*
 * Wraps a designer-built row of an order box, two candidate check boxes and a result label, and
 * exposes their texts as string properties.
 */
using System.Windows.Forms;

namespace Distortion
{
	public partial class ManualQuestionaryUC : UserControl
	{
		public ManualQuestionaryUC()
		{
			InitializeComponent();
		}
		public string 順
		{
			get { return 順TextBox.Text; }
			set { 順TextBox.Text = value; }
		}
		public string 解答
		{
			get 
			{
				// If both boxes are checked, the first candidate wins; if none is checked, the
				// result is an empty string.
				if (candidate1.Checked)
				{
					return candidate1.Text;
				}
				else
				{
					if (candidate2.Checked)
						return candidate2.Text; 
					else
						return "";
				}
			}
			// Assignments to this property are ignored.
			set 
			{
			}
		}
		public string 成否
		{
			get { return 成否Label.Text; }
			set { 成否Label.Text = value; }
		}
		public string Candidate1
		{
			get { return candidate1.Text;}
			// Refresh redraws the check box at once after its text changes.
			set { candidate1.Text = value;candidate1.Refresh(); }
		}
		public string Candidate2
		{
			get { return candidate2.Text;}
			set { candidate2.Text = value; candidate2.Refresh();}
		}
	}
}
