/*
 * Marks, in a static flag, that initialization has run; repeated calls change nothing.
 */
#pragma warning disable 436
using Gtk;

namespace Stetic {
  	internal class Gui  {
    	private static bool initialized;
    	 
    	internal static void Initialize (Gtk.Widget iconRenderer)
    	{
      		if (!initialized) {
        		initialized = true;
      		}
    	}
  }
}
