#pragma warning disable 436
using Gtk;

namespace Stetic {
  	/// <summary>
  	/// A GTK 2 Bin has no size handling of its own: this passes the size request and the size
  	/// allocation between the Bin and its child, so the custom panels get space.
  	/// </summary>
  	internal class BinContainer  {
    	public static void Attach (Gtk.Bin bin)
    	{
      		bin.SizeRequested += delegate (object o, SizeRequestedArgs args) {
        		if (bin.Child != null)
          			args.Requisition = bin.Child.SizeRequest ();
      		};
      		bin.SizeAllocated += delegate (object o, SizeAllocatedArgs args) {
        		if (bin.Child != null)
          			bin.Child.Allocation = args.Allocation;
      		};
    	}
  }
}
