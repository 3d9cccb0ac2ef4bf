using System;
using Gtk;

namespace EstimatorCP01
{
	/// <summary>
	/// Additional-cost percentages for labour, materials, machinery and services, given and kept
	/// as "10|10|10|10". On OK trd..usl go to the existing positions, where "-" keeps a position's
	/// own value, and dop joins the four for new positions, keeping its previous value where "-" is given.
	/// </summary>
	public partial class dDopDef : Gtk.Dialog
	{
		public string trd = "-";
		public string mtr = "-";
		public string mhn = "-";
		public string usl = "-";
		public string dop;

		public dDopDef (string _def)
		{
			this.Build ();
			dop = _def;
			try
			{
				string[] def = _def.Split ('|');
				entry1.Text = def[0];
				entry2.Text = def[1];
				entry3.Text = def[2];
				entry4.Text = def[3];
			}
			catch { }
		}

		protected virtual void OnResponse (object o, Gtk.ResponseArgs args)
		{
			if (args.ResponseId != ResponseType.Ok)
				return;
			trd = entry1.Text;
			mtr = entry2.Text;
			mhn = entry3.Text;
			usl = entry4.Text;
			string[] now = { trd, mtr, mhn, usl }, def = dop.Split ('|');
			for (int i = 0; i < now.Length && i < def.Length; i++)
				if (now[i] == "-")
					now[i] = def[i];
			dop = String.Join ("|", now);
		}
	}
}
