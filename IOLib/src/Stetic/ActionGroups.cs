/*
 * Looks up an action group by a type's full name; the lookup by name returns null for every name.
 */
#pragma warning disable 436
using System;
using Gtk;
using Gdk;
using UI = Gtk.UIManager;
using Stetic;

namespace Stetic {
  	internal class ActionGroups  {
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
