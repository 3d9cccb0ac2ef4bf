/*
 * Returns a pixbuf for a named icon at a given size. It first tries the widget's stock rendering,
 * then the default icon theme, then the same lookup for "gtk-missing-image", and finally a drawn
 * placeholder.
 */
#pragma warning disable 436
using System;
using Gtk;
using Gdk;

namespace Stetic {
  	internal class IconLoader  {
    	public static Gdk.Pixbuf LoadIcon (Widget widget, string name, IconSize size)
    	{
      		Pixbuf icon = widget.RenderIcon (name, size, null);
      		if (icon != null)
        		return icon;
      		int w;
      		int h;
      		// SizeLookup turns the symbolic size into pixels; only the width is used, and the
      		// placeholder is a square of side w.
      		Gtk.Icon.SizeLookup (size, out w, out h);
      		try {
        		return Gtk.IconTheme.Default.LoadIcon (name, w, 0);
      		} catch (Exception) {
        		// The second call uses the missing-image name, so if that also fails it reaches
        		// the drawing code, and recursion stops after one level.
        		if (name != "gtk-missing-image") {
          			return LoadIcon (widget, "gtk-missing-image", size);
        		}
        		Gdk.Pixmap bmp = new Gdk.Pixmap (Gdk.Screen.Default.RootWindow, w, w);
        		Gdk.GC gc = new Gdk.GC (bmp);
        		gc.RgbFgColor = new Gdk.Color (255, 255, 255);
        		bmp.DrawRectangle (gc, true, 0, 0, w, w);
        		gc.RgbFgColor = new Gdk.Color (0, 0, 0);
        		bmp.DrawRectangle (gc, false, 0, 0, (w - 1), (w - 1));
        		gc.SetLineAttributes (3, LineStyle.Solid, CapStyle.Round, JoinStyle.Round);
        		gc.RgbFgColor = new Gdk.Color (255, 0, 0);
        		// With w = 16, w/4 is 4, so the two lines run (4,4)-(11,11) and (11,4)-(4,11),
        		// drawing a cross inset from the border.
        		bmp.DrawLine (gc, (w / 4), (w / 4), (w - 1 - (w / 4)), (w - 1 - (w / 4)));
        		bmp.DrawLine (gc, (w - 1 - (w / 4)), (w / 4), (w / 4), (w - 1 - (w / 4)));
        		return Gdk.Pixbuf.FromDrawable (bmp, bmp.Colormap, 0, 0, 0, 0, w, w);
      		}
    	}
  }
}
