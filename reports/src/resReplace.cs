using System;
using Gtk;

namespace reports
{
	/// <summary>
	/// Shows a report resource's code, name, unit and unit price and asks for the new ones.
	/// </summary>
	public partial class resReplace : Gtk.Dialog
	{
		/// <summary>
		/// They start as the given values, because anaReportsLib.replace writes all four; only an
		/// Ok response takes the entries' text.
		/// </summary>
		public string ret_shi, ret_nme, ret_mka, ret_edc;

		public resReplace (string shi, string nme, string mka, string edc, string type)
		{
			this.Build ();
			ret_shi = shi;
			ret_nme = nme;
			ret_mka = mka;
			ret_edc = edc;

			if (type == "trd") this.Title += " - труд";
			if (type == "mtr") this.Title += " - материали";
			if (type == "mhn") this.Title += " - механизация";
			if (type == "usl") this.Title += " - услуги";

			label6.Text = entry1.Text = shi;
			label7.Text = entry2.Text = nme;
			label8.Text = entry3.Text = mka;
			label9.Text = entry4.Text = edc;
		}

		protected virtual void OnResponse (object o, Gtk.ResponseArgs args)
		{
			if (args.ResponseId == Gtk.ResponseType.Ok) {
				ret_shi = entry1.Text;
				ret_nme = entry2.Text;
				ret_mka = entry3.Text;
				ret_edc = entry4.Text;
			}
		}
	}
}
