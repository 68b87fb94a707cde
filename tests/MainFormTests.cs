/*
 * Clicks start on the bit-limit tab of a shown main window, then checks the panel's result and the
 * output file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Distortion;
using Xunit;

namespace Distortion.Tests
{
	public class MainFormTests
	{
		[Fact]
		public void StartRunsTheFilterOfTheChosenPanel()
		{
			string input = FilterTests.WriteWav(1000, -1000);
			using (MainForm form = new MainForm())
			{
				// PerformClick fires only for a selectable button, so the form is shown first.
				form.Show();
				form.Controls["fileNameTextBox"].Text = input;
				TabControl tabs = (TabControl)form.Controls["filtersTabControl"];
				tabs.SelectedIndex = 1;
				Assert.Equal("Bit制限", tabs.SelectedTab.Text);
				((Button)form.Controls["startButton"]).PerformClick();

				Control result = tabs.SelectedTab.Controls.Find("Result", true)[0];
				FilterTests.PumpUntil(() => result.Text == "Finished");
				Assert.Equal("Finished", result.Text);
			}
			string output = Path.Combine(Path.GetDirectoryName(input), "in_B12.wav");
			// The default of 12 bits clears the low 4: 0x03E8 gives 992 and 0xFC18 gives -1008.
			Assert.Equal(new short[] { 992, -1008 }, FilterTests.ReadWav(output));
		}
	}
}
