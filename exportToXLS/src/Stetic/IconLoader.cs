/*
 * Turns an icon name into a pixbuf at a Gtk icon size, trying the widget's stock icons, then the
 * default icon theme, then the missing-image icon, and finally a hand-drawn cross. The
 * action-group lookup returns null for every type or name.
 */
namespace Stetic
{
	internal class IconLoader
	{
		public static Gdk.Pixbuf LoadIcon (Gtk.Widget widget, string name, Gtk.IconSize size)
		{
			Gdk.Pixbuf ret = widget.RenderIcon (name, size, null);
			if (ret != null) {
				return ret;
			}
			int w, h;
			// The theme is asked for a square icon, so only the width matters; the height is read
			// and then ignored.
			Gtk.Icon.SizeLookup (size, out w, out h);
			try {
				return Gtk.IconTheme.Default.LoadIcon (name, w, 0);
			} catch (System.Exception) {
				// The retry passes the missing-image name, so if it fails too, this branch is
				// skipped and a w-by-w white box with a red cross is drawn instead.
				if (name != "gtk-missing-image")
					return LoadIcon (widget, "gtk-missing-image", size);
				Gdk.Pixmap pixmap = new Gdk.Pixmap (Gdk.Screen.Default.RootWindow, w, w);
				Gdk.GC gc = new Gdk.GC (pixmap);
				gc.RgbFgColor = new Gdk.Color (255, 255, 255);
				pixmap.DrawRectangle (gc, true, 0, 0, w, w);
				gc.RgbFgColor = new Gdk.Color (0, 0, 0);
				pixmap.DrawRectangle (gc, false, 0, 0, w-1, w-1);
				gc.SetLineAttributes (3, Gdk.LineStyle.Solid, Gdk.CapStyle.Round, Gdk.JoinStyle.Round);
				gc.RgbFgColor = new Gdk.Color (255, 0, 0);
				pixmap.DrawLine (gc, w/4, w/4, w-1-w/4, w-1-w/4);
				pixmap.DrawLine (gc, w-1-w/4, w/4, w/4, w-1-w/4);
				return Gdk.Pixbuf.FromDrawable (pixmap, pixmap.Colormap, 0, 0, 0, 0, w, w);
			}
		}
	}
	
	internal class ActionGroups
	{
		public static Gtk.ActionGroup GetActionGroup (System.Type type)
		{
			return GetActionGroup (type.FullName);
		}
		
		public static Gtk.ActionGroup GetActionGroup (string name)
		{
			return null;
		}

	}
}
