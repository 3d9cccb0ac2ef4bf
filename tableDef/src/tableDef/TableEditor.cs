using System;
using System.Collections.Generic;
using System.Resources;

using Gtk;
using Gdk;

namespace tableDef
{
	public class TableEditor
	{
		private Gtk.TreeStore store;
		private Gtk.TreeView tree;
		
		public TableEditor(Gtk.TreeStore _store,Gtk.TreeView _tree)
		{
			store=_store;
			tree=_tree;
		}
		
		// Add A New Row [Standard]
		public void addRow()
		{
			Gtk.TreeIter parentIter;
			// Column 2 equal to "раздел" marks a section; a new row goes inside a selected
			// section, or beside a selected row under that row's parent; a top-level row has none,
			// so the new row goes in at the top level.
			if(tree.Selection.GetSelected(out parentIter) && (((string) store.GetValue (parentIter,2))=="раздел" || store.IterParent(out parentIter,parentIter)))
			{	// Add Row As New Child
				store.AppendValues(parentIter,"Примерна таблица","...","","");
			}
			else
			{	// Opps No Selection, Or A Top-Level Row
				store.AppendValues("Примерна таблица","...","","");
			}
			updatePath();
		}	// Add A Row With Given Values
		public void addRow(string _name,string _comment,string _definition)
		{
			Gtk.TreeIter parentIter;
			if(tree.Selection.GetSelected(out parentIter) && (((string) store.GetValue (parentIter,2))=="раздел" || store.IterParent(out parentIter,parentIter)))
			{	// Add Row As New Child
				store.AppendValues(parentIter,_name,_comment,_definition,"...");
			}
			else
			{	// Opps No Selection, Or A Top-Level Row
				store.AppendValues(_name,_comment,_definition,"...");
			}
			updatePath();
		}
		public void addClone()
		{
			// Sections are always added at the top level.
			store.AppendValues("Раздел","Коментар към раздела","раздел","");
			updatePath();
		}
		// Remove A Row
		public void removeItem()
		{
			Gtk.TreeIter iter;
			if(tree.Selection.GetSelected(out iter))
			{	// Remove Selected Row
				store.Remove(ref iter);
				updatePath();
			}
		}

		public void copyRow()
		{
			Gtk.TreeIter iter;
			if(tree.Selection.GetSelected(out iter))
			{	// Copy Selected Row
				Gtk.Clipboard clipboard=Gtk.Clipboard.Get(Gdk.Atom.Intern ("CLIPBOARD", false));
				// Clipboard format is "[tbl]" followed by the four columns joined by '&'.
				string str="[tbl]";
				str+=tree.Model.GetValue(iter,0)+"&";
				str+=tree.Model.GetValue(iter,1)+"&";
				str+=tree.Model.GetValue(iter,2)+"&";
				str+=tree.Model.GetValue(iter,3);
				clipboard.Text=str;
			}
			updatePath();
		}
		public void pasteRow()
		{
			try
			{
				Gtk.Clipboard clipboard=Gtk.Clipboard.Get(Gdk.Atom.Intern ("CLIPBOARD", false));
			
				string str=clipboard.WaitForText();
				// Remove Id from clipboard
				str=str.Replace("[tbl]","");
				// New Value
				string[] fields=str.Split('&');
				
				// Only the first three fields are used; column 3 is recomputed by updatePath.
				// Empty clipboard text or fewer than three fields throws, and the catch drops the
				// paste.
				addRow(fields[0],fields[1],fields[2]);
				updatePath();
			}
			catch
			{
			}	
		}

		
		public void updatePath()
		{
			try
			{
				Gtk.TreeIter iter;
				// Paths shift after any insert or remove, so every row is rewritten, starting from
				// the top level.
				store.GetIterFirst(out iter);
				do
				{
					_updatePath(iter);
				}while(store.IterNext(ref iter));
			}catch{}
		}
		
		public void _updatePath(Gtk.TreeIter _it)
		{
			// Column 3 holds the row's tree path as text, e.g. "0:2" for the third child of the
			// first top-level row.
			store.SetValue(_it,3,store.GetPath(_it).ToString());
			Gtk.TreeIter it_child;
			if(!store.IterChildren(out it_child, _it)) return;
			do
			{
				_updatePath(it_child);
			}while(store.IterNext(ref it_child));
		}
		
		
		
	}
}
