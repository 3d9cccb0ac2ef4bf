/*
 * Sets a static flag the first time initialization is requested.
 */
namespace Stetic
{
	internal class Gui
	{
		private static bool initialized = false;
	
		internal static void Initialize (Gtk.Widget iconRenderer)
		{
			if (!initialized) {
				initialized = true;
			}
		}
	}
}
