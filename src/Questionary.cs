namespace Distortion
{
	/// <summary>
	/// One trial's row in the scoring form: its number, the answer given, the two names offered
	/// and the mark it earned.
	/// </summary>
	public class Questionary
	{
		public Questionary(string No, string Answer, string Candidate1, string Candidate2)
		{
			_No = No;
			_Answer = Answer;
			_Candidate1 = Candidate1;
			_Candidate2 = Candidate2;
		}
		private string _No;
		public string No
		{
			get { return _No; }
			set { _No = value; }
		}
		private string _Answer;
		public string Answer
		{
			get { return _Answer; }
			set { _Answer = value; }
		}
		private string _Candidate1;
		public string Candidate1
		{
			get { return _Candidate1; }
			set { _Candidate1 = value; }
		}
		private string _Candidate2;
		public string Candidate2
		{
			get { return _Candidate2; }
			set { _Candidate2 = value; }
		}
		private string _Correct = "";
		public string Correct
		{
			get { return _Correct; }
			set { _Correct = value; }
		}
	}
}
