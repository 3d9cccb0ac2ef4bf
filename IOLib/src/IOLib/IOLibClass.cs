using Gtk;

namespace IOLib
{
	/// <summary>
	/// Input Output Library for the construction project
	/// </summary>
	public class IOLibClass
	{
		public FileSystem file;
		private TreeStore store;
		private TreeView tree;
		private Window win;
		/// <summary>
		/// Holds the table layout saved to table.cfg, kept apart from the project file.
		/// </summary>
		public DefTables defIO = new DefTables();

		///----------------------------------------
		/// <summary>
		/// Construction fo class
		/// </summary>
		/// <param name="_win">
		/// A <see cref="Window"/> curently window
		/// </param>
		/// <param name="_store">
		/// A <see cref="TreeStore"/> curent store
		/// </param>
		/// <param name="_tree">
		/// A <see cref="TreeView"/> current table
		/// </param>
		public IOLibClass (Window _win, TreeStore _store, TreeView _tree, string pNumb, string pProfit, string pName, string pType, string pRZP, string pDesc, string pVaz, string pAuth, string pDop)
		{
			
			store = _store;
			tree = _tree;
			win = _win;
			
			
			// The window, store and tree are handed on as shared references, so FileSystem edits
			// the same table and title the caller shows.
			file = new FileSystem(win, store, tree, pNumb, pProfit, pName, pType, pRZP, pDesc, pVaz, pAuth, pDop);
		}
	}
}
