using System;
using Gtk;

namespace EstimatorCP01
{
	public partial class dNumeration : Gtk.Dialog
	{
		/// <summary>
		/// Numbering template for column 2. The caller reads it whatever the response, so it
		/// changes only on OK.
		/// </summary>
		public string model = "";

		public dNumeration (string _model)
		{
			this.Build ();
			model = _model;
			entry1.Text = _model;
		}

		protected virtual void OnResponse (object o, Gtk.ResponseArgs args)
		{
			if (args.ResponseId == ResponseType.Ok)
				model = entry1.Text;
		}
	}
}
