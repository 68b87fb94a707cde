using System.Collections.Generic;

namespace Distortion
{
	/// <summary>
	/// A blind test between two names; Answer holds the right name for each trial, in order.
	/// </summary>
	public class ManualProject : Project
	{
		private string _NameA = "";
		public string NameA
		{
			get { return _NameA; }
			set { _NameA = value; }
		}
		private string _NameB = "";
		public string NameB
		{
			get { return _NameB; }
			set { _NameB = value; }
		}
		private List<string> _Answer = new List<string>();
		public List<string> Answer
		{
			get { return _Answer; }
			set { _Answer = value; }
		}
	}
}
