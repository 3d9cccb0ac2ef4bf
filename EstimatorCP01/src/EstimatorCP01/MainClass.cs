/*
 * Initializes GTK, shows a MainWindow built from the command-line arguments and runs the event
 * loop. An escaping exception is printed to stderr and sets exit code 1.
 */
using System;

namespace EstimatorCP01
{
	class MainClass
	{
		[STAThread]
	    public static void Main (string[] args)
	    {
	        try
	        {
	            Gtk.Application.Init ();

	            MainWindow win = new MainWindow(args);
	            win.Show ();

	            Gtk.Application.Run ();
	        }
			catch (Exception ex)
	        {
	            Console.Error.WriteLine(ex);
	            Environment.ExitCode = 1;
	        }
		}
	}
}
