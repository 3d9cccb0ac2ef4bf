/*
 * Builds one context menu for the table and exposes the menu and each of its items as public
 * fields, so callers can attach their own handlers. The constructor fills the menu once through
 * showRows, and showPopup opens it.
 */
using Gtk;

namespace EstimatorCP01
{
	public class popupMenu
	{
		/// <summary>
		/// The item fields are created with their fixed captions when the object is constructed;
		/// separators only divide the item groups.
		/// </summary>
		public Menu mainPopup = new Menu();
		public MenuItem addClone = new MenuItem ("Добави клон");
		public MenuItem addRow = new MenuItem ("Добави ред");
		public SeparatorMenuItem SEP01 = new SeparatorMenuItem ();
		public MenuItem removeRow = new MenuItem ("Изтрий ред");
		public SeparatorMenuItem SEP02 = new SeparatorMenuItem ();
		public MenuItem cutRow = new MenuItem ("Изрязване на ред");
		public MenuItem copyRow = new MenuItem ("Копиране на ред");
		public MenuItem copyAna = new MenuItem ("Копиране на анализ");
		public MenuItem pasteRow = new MenuItem ("Вмъкване");
		public SeparatorMenuItem SEP03 = new SeparatorMenuItem ();
		public MenuItem updateAna = new MenuItem ("Преизчисляване на анализ");
		public MenuItem updateTable = new MenuItem ("Преизчисляване на таблицата");
		public SeparatorMenuItem SEP04 = new SeparatorMenuItem ();
		public MenuItem unselectAll = new MenuItem ("Размаркирай таблицата");
		
		
		public popupMenu ()
		{
			// Fills the menu once; calling showRows again would try to add the same item widgets a
			// second time.
			this.showRows ();
		}
		
		public void showPopup()
		{
			// Popup with no arguments opens the menu without a parent menu or a custom position.
			this.mainPopup.Popup ();
		}
		
		/// <summary>
		/// Each item is shown before it is added, because showing the menu alone does not make its
		/// children visible; the Add order fixes the menu's top-to-bottom order.
		/// </summary>
		public void showRows()
		{
			this.addClone.Show ();
			this.mainPopup.Add (this.addClone);
			this.addRow.Show ();
			this.mainPopup.Add (this.addRow);
			this.SEP01.Show ();
			this.mainPopup.Add (this.SEP01);
			this.removeRow.Show ();
			this.mainPopup.Add (this.removeRow);
			this.SEP02.Show ();
			this.mainPopup.Add (this.SEP02);
			this.cutRow.Show ();
			this.mainPopup.Add (this.cutRow);
			this.copyRow.Show ();
			this.mainPopup.Add (this.copyRow);
			this.copyAna.Show ();
			this.mainPopup.Add (this.copyAna);
			this.pasteRow.Show ();
			this.mainPopup.Add (this.pasteRow);
			this.SEP03.Show ();
			this.mainPopup.Add (this.SEP03);
			this.updateAna.Show ();
			this.mainPopup.Add (this.updateAna);
			this.updateTable.Show ();
			this.mainPopup.Add (this.updateTable);
			this.SEP04.Show ();
			this.mainPopup.Add (this.SEP04);
			this.unselectAll.Show ();
			this.mainPopup.Add (this.unselectAll);
		}
	}
}
