using System.Drawing;

namespace dotTraf
{
	/// <summary>
	/// One slice of a pie chart: its label, its value and the two colours of its fill.
	/// </summary>
	public class PieSlice
	{
		// vars
		public string Label;
		public double Value;
		public Color FirstColor;
		public Color SecondColor;

		// constructor
		public PieSlice(string Label, double Value)
		{
			this.Label = Label;
			this.Value = Value;
		}
	}
}
