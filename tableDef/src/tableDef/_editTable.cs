/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
using Gtk;
using Gdk;
using Pango ;






namespace tableDef {
	public class _editTable {
		public _editTable() {}
	}


}
