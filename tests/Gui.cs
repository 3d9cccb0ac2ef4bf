using System;
using System.Reflection;
using Gtk;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts GTK once and builds stores shaped like MainWindow's.</summary>
    static class Gui
    {
        static bool started;

        public static void Init()
        {
            System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            if (!started) { Application.Init(); started = true; }
        }

        /// <summary>A store of 48 string columns, as MainWindow.store.</summary>
        public static TreeStore MainStore()
        {
            Init();
            var types = new System.Type[48];
            for (int i = 0; i < types.Length; i++) types[i] = typeof(string);
            return new TreeStore(types);
        }

        /// <summary>Appends a row with name, quantity and column 43 (analysis or "раздел").</summary>
        public static TreeIter Row(TreeStore store, TreeIter? parent, string name, string qty, string ana)
        {
            var values = new object[48];
            for (int i = 0; i < values.Length; i++) values[i] = "";
            values[4] = name; values[6] = qty; values[43] = ana;
            TreeIter it = parent.HasValue ? store.AppendNode(parent.Value) : store.AppendNode();
            for (int i = 0; i < values.Length; i++) store.SetValue(it, i, values[i]);
            return it;
        }

        /// <summary>A field of the program's, private ones included.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>When a dialog of type T shows, lets fill set it up, then answers it.</summary>
        public static void Answer<T>(ResponseType response, Action<T> fill = null) where T : Dialog
        {
            GLib.Timeout.Add(20, () =>
            {
                foreach (Window w in Window.ListToplevels())
                    if (w is T dialog && dialog.Visible)
                    {
                        fill?.Invoke(dialog);
                        dialog.Respond(response);
                        return false;
                    }
                return true;
            });
        }

        public static string Cell(TreeStore store, string path, int column)
        {
            TreeIter it;
            store.GetIter(out it, new TreePath(path));
            return (string)store.GetValue(it, column);
        }
    }
}
