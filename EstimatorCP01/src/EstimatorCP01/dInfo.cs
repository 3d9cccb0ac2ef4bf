/*
 * Shows the project information for editing. The constructor seeds both the public fields and the
 * widgets with the given values, and OnResponse copies the widgets back only on OK, so any other
 * response leaves the fields equal to the inputs.
 */
using System;
using Gtk;

namespace EstimatorCP01
{
	/// <summary>
	/// Project information: name, type, area, description, client and author. The caller copies
	/// the fields on OK.
	/// </summary>
	public partial class dInfo : Gtk.Dialog
	{
		public string projName;
		public string projType;
		public string projRZP;
		public string projDesc;
		public string projVaz;
		public string projAuth;

		public dInfo (string _name, string _type, string _rzp, string _desc, string _vaz, string _auth)
		{
			// Build must run first because it creates the widgets filled below.
			this.Build ();
			entry1.Text = projName = _name;
			entry2.Text = projType = _type;
			entry3.Text = projRZP = _rzp;
			textview1.Buffer.Text = projDesc = _desc;
			entry4.Text = projVaz = _vaz;
			entry5.Text = projAuth = _auth;
		}

		protected virtual void OnResponse (object o, Gtk.ResponseArgs args)
		{
			if (args.ResponseId != ResponseType.Ok)
				return;
			projName = entry1.Text;
			projType = entry2.Text;
			projRZP = entry3.Text;
			projDesc = textview1.Buffer.Text;
			projVaz = entry4.Text;
			projAuth = entry5.Text;
		}
	}
}
