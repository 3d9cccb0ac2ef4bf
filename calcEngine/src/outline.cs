/*
 * Expands a Gtk tree view to a chosen depth, or opens, selects and scrolls to one row given as a
 * path string. Both methods build paths from the stored TreeStore and apply them to the stored
 * TreeView, so the store given to the constructor must be that view's model. Any exception is
 * caught and turned into a false result; only expandLavel also reports it in the status bar.
 */
using Gtk;

namespace calcEngine {
    public class outline
    {
        private Gtk.TreeStore _store; 
        private Gtk.TreeView _view; 
        /// <summary>
        /// Used only to report a failure of expandLavel, under context id 0.
        /// </summary>
        private Gtk.Statusbar _status;

        // конструктор на обекта 
        public outline(Gtk.TreeStore store, Gtk.TreeView view, Gtk.Statusbar status) 
        {
            _store = store;
            _view = view;
            _status = status;
        }

        // отваряме нива
        public bool expandLavel (int lavel) 
        {
            // The depth works like this: 0 or less only collapses the tree, 1 to 5 expand that
            // many levels one row at a time without recursion, and anything above 5 expands
            // everything. For example, lavel 2 expands every top-level row and every child of
            // those rows, so grandchildren become visible while their own children stay closed.
            try 
            {
                // първо затваряме всичко
                _view.CollapseAll();

                // дефинираме итератори 
                Gtk.TreeIter iter; Gtk.TreeIter i1; Gtk.TreeIter i2; Gtk.TreeIter i3; Gtk.TreeIter i4; 

                // намираме първата розата
                _store.GetIterFirst(out iter);

                // обхождаме и отваряме до нужното ниво нивото  
                if (lavel > 5) 
                {
                    // пълно отваряне 
                    _view.ExpandAll();

                    return true; 
                }

                if (lavel > 0) 
                {
                    // IterNChildren without an iterator counts the top-level rows; each nested
                    // loop uses the iterator set by the loop around it as its parent.
                    for (int n = 0; n < _store.IterNChildren(); n++ ) 
                    {
                        _store.IterNthChild(out iter, n); 
                        _view.ExpandRow(_store.GetPath(iter), false); 

                    if (lavel > 1) 
                    {
                        for (int m = 0; m < _store.IterNChildren(iter); m++ ) 
                        {
                            _store.IterNthChild(out i1, iter, m); 
                            _view.ExpandRow(_store.GetPath(i1), false); 
                       
                        if (lavel > 2) 
                        {
                            for (int l = 0; l < _store.IterNChildren(i1); l++ ) 
                            {
                                _store.IterNthChild(out i2, i1, l); 
                                _view.ExpandRow(_store.GetPath(i2), false); 
                            
                            if (lavel > 3) 
                            {
                                for (int k = 0; k < _store.IterNChildren(i2); k++ ) 
                                {
                                    _store.IterNthChild(out i3, i2, k); 
                                    _view.ExpandRow(_store.GetPath(i3), false); 
                                
                                if (lavel > 4) 
                                {
                                    for (int j= 0; j < _store.IterNChildren(i3); j++ ) 
                                    {
                                        _store.IterNthChild(out i4, i3, j); 
                                        _view.ExpandRow(_store.GetPath(i4), false); 
                                    }
                                }
                                // kraj if (lavel > 4) 
                                }
                            }
                            // kraj if (lavel > 3) 
                            }
                        }
                        // завършва if (lavel > 2) 
                        }
                    }
                    // завършва if (lavel > 1)
                    }
                }
                // kraj if(lavel > 0) 

                return true; 
            }
            catch 
            {
                 // Rows expanded before the exception stay expanded, and the method then returns
                 // false.
                 _status.Push(0,"Грешка при отварянето на нива в сметката ..."); 
            }

            return false; 
        }

        // местим върху путя 
        public bool goToPath (string _path) 
        {
            try 
            {
                Gtk.TreeIter iter; 

               // A path string that names no row, such as "0:9" when the first row has fewer than
               // ten children, returns false and changes nothing.
               if (_store.GetIterFromString(out iter, _path)) 
               {
                    _view.GrabFocus();

                    // отваряме редовете до показвания ред
                    _view.ExpandToPath(_store.GetPath(iter));
                    // подсвечваме реда 
                    _view.Selection.SelectIter(iter);

                    // фоукусираме реда в точката от видимия екран 
                    TreePath tpath = new TreePath(_path);
                    // With use_align false the view scrolls only as far as needed to show this
                    // fifth column's cell, and the two alignment values are ignored.
                    TreeViewColumn column = _view.GetColumn(4); 
                    
                    _view.ScrollToCell(tpath, column, false, 0.0f, 0.0f);  

                    return true; 
               }
            }    
            catch 
            {

            }

            return false; 
        }
    }
}
