/*
 * Checks that a failed or cancelled file operation leaves the data as it was. A save into a
 * missing folder keeps the table and the unsaved mark. A file that failed to open is not
 * overwritten by a later save. A layout save that fails shows a message dialog. Each test sets the
 * dialog answers before the action that shows the dialog.
 */
using System.IO;
using EstimatorCP01;
using Gtk;
using Xunit;

namespace Tests
{
    public class IOLibTests
    {
        /// <summary>
        /// Builds a random name under the temp folder without creating it, so any write into it
        /// fails.
        /// </summary>
        static string MissingFolder()
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        }

        [Fact]
        public void AFailedOrCancelledSaveKeepsTheTableAndTheUnsavedMark()
        {
            Gui.Init();
            MainWindow win = new MainWindow(new string[0]);
            Gui.Row(win.store, null, "Изкоп", "3", "раздел");
            win._io.file.fileName = Path.Combine(MissingFolder(), "x.efo");
            win._io.file.editStatus(true);
            // Ok dismisses the message the failed save shows, and the unsaved mark must still be
            // set afterwards.
            Gui.Answer<MessageDialog>(ResponseType.Ok);
            Gui.Field<Action>(win, "saveAction").Activate();
            Assert.True(win._io.file.IsEdit);

            // New asks whether to save first, and Yes leads into the same failing save, so the
            // table must keep its one row.
            Gui.Answer<IOLib.prompt>(ResponseType.Yes);
            Gui.Answer<MessageDialog>(ResponseType.Ok);
            Gui.Field<Action>(win, "newAction").Activate();
            Assert.Equal(1, win.store.IterNChildren());

            // With no file name the save asks for one, and cancelling the chooser must stop New as
            // well, keeping the row and the mark.
            win._io.file.fileName = "";
            Gui.Answer<IOLib.prompt>(ResponseType.Yes);
            Gui.Answer<FileChooserDialog>(ResponseType.Cancel);
            Gui.Field<Action>(win, "newAction").Activate();
            Assert.Equal(1, win.store.IterNChildren());
            Assert.True(win._io.file.IsEdit);
            win.Destroy();
        }

        [Fact]
        public void AFileThatFailsToOpenIsNotOverwrittenBySave()
        {
            // Plain text lines that are not a project file, so opening this file fails.
            string file = Path.GetTempFileName(), text = "бележка 1\nбележка 2\nбележка 3\nбележка 4\n";
            File.WriteAllText(file, text);
            Gui.Init();
            Gui.Answer<MessageDialog>(ResponseType.Ok);
            MainWindow win = new MainWindow(new[] { file });
            // The file that failed to open must not become the save target, so cancelling the
            // chooser leaves its text byte for byte.
            Gui.Answer<FileChooserDialog>(ResponseType.Cancel);
            Gui.Field<Action>(win, "saveAction").Activate();
            string kept = File.ReadAllText(file);
            File.Delete(file);
            Assert.Equal(text, kept);
            win.Destroy();
        }

        [Fact]
        public void AFailedLayoutSaveIsShown()
        {
            Gui.Init();
            var defIO = new IOLib.DefTables();
            // _dir is private, so reflection points the layout store at a folder that does not
            // exist.
            typeof(IOLib.DefTables).GetField("_dir", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(defIO, MissingFolder());
            var store = new TreeStore(typeof(string), typeof(string), typeof(string), typeof(string));
            store.AppendValues("КСС", "", "", "0");
            bool shown = false;
            Gui.Answer<MessageDialog>(ResponseType.Ok, d => shown = true);
            defIO.saveDef(store, "0:0|1:2");
            Assert.True(shown);
        }
    }
}
