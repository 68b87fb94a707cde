// Stand-in for Microsoft.VisualBasic.PowerPacks.DataRepeater, which no package registry serves and
// Mono lacks: only the members that the scoring form calls. For each row of DataSource it shows a
// copy of the controls of ItemTemplate, each bound to that row as the template's controls are
// bound, scrolls when the rows overflow, and lays them out anew whenever the list is reset.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
	public class DataRepeater : Panel
	{
		private readonly Panel itemTemplate = new Panel();
		private BindingSource dataSource;

		public DataRepeater()
		{
			AutoScroll = true;
		}

		public Panel ItemTemplate
		{
			get { return itemTemplate; }
		}

		public bool AllowUserToAddItems { get; set; }

		public bool AllowUserToDeleteItems { get; set; }

		public BindingSource DataSource
		{
			get { return dataSource; }
			set
			{
				if (dataSource != null)
				{
					dataSource.ListChanged -= dataSource_ListChanged;
				}
				dataSource = value;
				dataSource.ListChanged += dataSource_ListChanged;
				ShowItems();
			}
		}

		private void dataSource_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.Reset)
			{
				ShowItems();
			}
		}

		private void ShowItems()
		{
			SuspendLayout();
			while (Controls.Count > 0)
			{
				Controls[0].Dispose();
			}
			AutoScrollPosition = Point.Empty;
			for (int i = 0; i < dataSource.Count; i++)
			{
				Panel item = new Panel();
				item.Size = itemTemplate.Size;
				item.AutoSize = true;
				item.Location = new Point(0, i * itemTemplate.Height);
				foreach (Control control in itemTemplate.Controls)
				{
					Control copy = (Control)Activator.CreateInstance(control.GetType());
					copy.Name = control.Name;
					copy.Location = control.Location;
					copy.Size = control.Size;
					// A copy scales its own children to its font, so it grows to hold them.
					copy.AutoSize = true;
					foreach (Binding binding in control.DataBindings)
					{
						copy.DataBindings.Add(new Binding(binding.PropertyName, dataSource[i], binding.BindingMemberInfo.BindingField,
							binding.FormattingEnabled, binding.DataSourceUpdateMode));
					}
					item.Controls.Add(copy);
				}
				Controls.Add(item);
			}
			ResumeLayout();
		}
	}
}
