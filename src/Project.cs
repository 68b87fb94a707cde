using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Distortion
{
	/// <summary>
	/// A saved listening test. All projects are kept together in Projects.xml beside the program.
	/// </summary>
	[XmlInclude(typeof(ManualProject))]
	public class Project
	{
		private static List<Project> _Projects = new List<Project>();
		public static List<Project> Projects
		{
			get { return _Projects; }
		}
		private static string FileName
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Projects.xml"); }
		}
		private string _Title = "";
		public string Title
		{
			get { return _Title; }
			set { _Title = value; }
		}
		/// <summary>
		/// A missing file gives an empty list.
		/// </summary>
		public static void LoadProjects()
		{
			if (!File.Exists(FileName))
			{
				_Projects = new List<Project>();
				return;
			}
			using (FileStream stream = File.OpenRead(FileName))
			{
				_Projects = (List<Project>)new XmlSerializer(typeof(List<Project>)).Deserialize(stream);
			}
		}
		public static void SaveProjects()
		{
			using (FileStream stream = File.Create(FileName))
			{
				new XmlSerializer(typeof(List<Project>)).Serialize(stream, _Projects);
			}
		}
	}
}
