using System;
using Gtk;

namespace EstimatorCP01
{
	/// <summary>
	/// Summary of the whole project: direct, additional and total amounts for labour, materials,
	/// machinery and services with their sums, then the total with profit and the margin.
	/// </summary>
	public partial class summary : Gtk.Dialog
	{
		public summary ()
		{
			this.Build ();
		}

		private void setRow (int row, params string[] values)
		{
			for (int c = 0; c < values.Length; c++)
				cells[row, c].Text = values[c];
		}

		public void setPreki (string trd, string mtr, string mhn, string usl, string total)
		{
			setRow (0, trd, mtr, mhn, usl, total);
		}

		public void setDop (string trd, string mtr, string mhn, string usl, string total)
		{
			setRow (1, trd, mtr, mhn, usl, total);
		}

		public void setSum (string trd, string mtr, string mhn, string usl, string total)
		{
			setRow (2, trd, mtr, mhn, usl, total);
		}

		public void setProfit (string total, string marge)
		{
			label1.Text = total;
			label2.Text = marge;
		}
	}
}
