/*
 * Checks that projects survive a save and reload, that picking a saved project fills one repeater
 * row per trial, and how a check-box row reacts to its boxes. Each test starts and ends with no
 * Projects.xml, so loading gives an empty list.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Distortion;
using Microsoft.VisualBasic.PowerPacks;
using Xunit;

namespace Distortion.Tests
{
	public class ScoringTests : IDisposable
	{
		/// <summary>
		/// This is built the same way Project builds its path, so deleting it resets the saved
		/// projects.
		/// </summary>
		static readonly string ProjectsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Projects.xml");

		public ScoringTests()
		{
			File.Delete(ProjectsFile);
		}

		public void Dispose()
		{
			File.Delete(ProjectsFile);
		}

		static ManualProject NewProject(string title, params string[] answer)
		{
			ManualProject project = new ManualProject();
			project.Title = title;
			project.NameA = "clean";
			project.NameB = "tube";
			project.Answer.AddRange(answer);
			return project;
		}

		/// <summary>
		/// Searches depth-first, each child's descendants before its later siblings, and returns
		/// the first match or null.
		/// </summary>
		internal static T Find<T>(Control parent) where T : Control
		{
			foreach (Control control in parent.Controls)
			{
				T found = control as T ?? Find<T>(control);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		[Fact]
		public void ProjectsAreKeptInTheFileUntilRemoved()
		{
			Project.LoadProjects();
			Assert.Empty(Project.Projects);
			Project.Projects.Add(NewProject("first", "clean", "tube"));
			Project.Projects.Add(NewProject("second", "tube"));
			Project.SaveProjects();

			Project.LoadProjects();
			// XmlInclude on Project lets the reloaded item keep its ManualProject type, so the
			// cast holds.
			ManualProject first = (ManualProject)Project.Projects[0];
			Assert.Equal("first", first.Title);
			Assert.Equal("tube", first.NameB);
			Assert.Equal(new[] { "clean", "tube" }, first.Answer);

			// SaveProjects rewrites the whole file, so the reload holds only "second".
			Project.Projects.Remove(first);
			Project.SaveProjects();
			Project.LoadProjects();
			Assert.Equal("second", Assert.Single(Project.Projects).Title);
		}

		[Fact]
		public void PickingAProjectGivesOneRowPerTrial()
		{
			Project.LoadProjects();
			Project.Projects.Add(NewProject("first", "clean"));
			Project.Projects.Add(NewProject("second", "tube", "clean", "tube"));
			Project.SaveProjects();

			using (採点 form = new 採点())
			{
				form.Show();
				ListBox list = Find<ListBox>(form);
				Assert.Equal(2, list.Items.Count);
				list.SelectedIndex = 1;

				DataRepeater repeater = Find<DataRepeater>(form);
				// The second project has three answers, hence three row panels.
				Assert.Equal(3, repeater.Controls.Count);
				// Each row is a panel of template copies bound to that trial, and its candidates
				// come from NameA and NameB.
				ManualAnswerUS row = (ManualAnswerUS)repeater.Controls[1].Controls[0];
				Assert.Equal("02", row.順);
				Assert.Equal("clean", row.Candidate1);
				Assert.Equal("tube", row.Candidate2);
				Assert.Equal("", row.解答);
			}
		}

		[Fact]
		public void CheckBoxRowAnswersTheCheckedCandidate()
		{
			ManualQuestionaryUC row = new ManualQuestionaryUC();
			row.Candidate1 = "clean";
			row.Candidate2 = "tube";
			Assert.Equal("", row.解答);
			CheckBox candidate1 = (CheckBox)row.Controls["candidate1"];
			CheckBox candidate2 = (CheckBox)row.Controls["candidate2"];
			candidate2.Checked = true;
			Assert.Equal("tube", row.解答);
			candidate1.Checked = true;
			Assert.Equal("clean", row.解答);
		}
	}
}
