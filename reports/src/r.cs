using System;
using Gtk;

namespace reports
{
	/// <summary>
	/// Opens the report of one resource type ("trd", "mtr", "mhn" or "usl") over the estimate.
	/// </summary>
	public class r
	{
		/// <summary>
		/// True when a resource was replaced in the estimate from the report.
		/// </summary>
		public bool replaced;

		/// <summary>
		/// The report store has the sixteen string columns that anaReportsLib writes and
		/// defTableReports shows: id, ind, code, name, unit, overhead %, quantity, unit price with
		/// overhead, total, unit price with profit, total with profit, unit price, direct total,
		/// overhead per unit, overhead total and the merge key.
		/// </summary>
		public r (Gtk.TreeStore store, string type)
		{
			Gtk.TreeStore repStore = new Gtk.TreeStore (typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string),
				typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string));
			dReports d = new dReports (repStore, store, type);
			d.Modal = true;
			d.Run ();
			replaced = d.replaced;
			d.Destroy ();
		}
	}
}
