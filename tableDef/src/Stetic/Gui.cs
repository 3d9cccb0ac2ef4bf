/*
 * Supplies helpers for the generated dialog code: a one-time flag set by Initialize, an icon
 * loader with fallbacks, and an action group lookup.
 */
using System;

namespace Stetic
{

	internal class Gui
	{

		private static bool initialized = false;

		/// <summary>
		/// Only records that it has run; the widget argument is never read.
		/// </summary>
		internal static void Initialize (Gtk.Widget iconRenderer)
		{
			if (!initialized) {
				initialized = true;
			}
		}
	}


	internal class IconLoader
	{

		/// <summary>
		/// Tries the widget's stock icon, then the default theme at the pixel width of size, then
		/// once the missing-image icon, then a drawn placeholder.
		/// </summary>
		public static Gdk.Pixbuf LoadIcon (Gtk.Widget widget, string name, Gtk.IconSize size)
		{
			Gdk.Pixbuf ic = widget.RenderIcon (name, size, null);
			if (ic != null)
				return ic;
			int w, h;
			Gtk.Icon.SizeLookup (size, out w, out h);
			try {
				return Gtk.IconTheme.Default.LoadIcon (name, w, 0);
			} catch (Exception) {
				if (name != "gtk-missing-image")
					return LoadIcon (widget, "gtk-missing-image", size);
				// This is the last fallback, reached when even the missing-image icon fails to
				// load. It draws a white w-by-w square with a black border and a red cross inset
				// by w/4, so at a w of 16 the strokes run from 4,4 to 11,11.
				Gdk.Pixmap p = new Gdk.Pixmap (Gdk.Screen.Default.RootWindow, w, w);
				Gdk.GC gc = new Gdk.GC (p);
				gc.RgbFgColor = new Gdk.Color (255, 255, 255);
				p.DrawRectangle (gc, true, 0, 0, w, w);
				gc.RgbFgColor = new Gdk.Color (0, 0, 0);
				p.DrawRectangle (gc, false, 0, 0, w-1, w-1);
				gc.SetLineAttributes (3, Gdk.LineStyle.Solid, Gdk.CapStyle.Round, Gdk.JoinStyle.Round);
				gc.RgbFgColor = new Gdk.Color (255, 0, 0);
				p.DrawLine (gc, w/4, w/4, w-1-w/4, w-1-w/4);
				p.DrawLine (gc, w-1-w/4, w/4, w/4, w-1-w/4);
				return Gdk.Pixbuf.FromDrawable (p, p.Colormap, 0, 0, 0, 0, w, w);
			}
		}
	}

	internal class ActionGroups
	{

		public static Gtk.ActionGroup GetActionGroup(Type type)
		{
			return GetActionGroup(type.FullName);
		}

		public static Gtk.ActionGroup GetActionGroup(string name)
		{
			// Returns null for every name, so both overloads give null.
			return null;
		}
	}

}
