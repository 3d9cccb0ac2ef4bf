public partial class MainWindow
{
	/// <summary>
	/// Builds the menubar and toolbar from UI strings whose action names must match the names
	/// registered in Build.
	/// </summary>
	private Gtk.UIManager UIManager;
	private Gtk.Action Action;
	private Gtk.Action quitAction;
	private Gtk.Action newAction;
	private Gtk.Action openAction;
	private Gtk.Action saveAction;
	private Gtk.Action saveAsAction;
	private Gtk.Action undoAction;
	private Gtk.Action redoAction;
	private Gtk.Action cutAction;
	private Gtk.Action copyAction;
	private Gtk.Action pasteAction;
	private Gtk.Action removeAction1;
	private Gtk.Action addAction;
	private Gtk.ToggleAction findAction;
	private Gtk.Action executeAction;
	private Gtk.Action preferencesAction;
	private Gtk.Action homeAction;
	private Gtk.Action Action7;
	private Gtk.Action Action3;
	private Gtk.Action Action31;
	private Gtk.Action Action5;
	private Gtk.Action Action6;
	private Gtk.Action dndMultipleAction;
	private Gtk.Action newAction1;
	private Gtk.Action saveAction1;
	private Gtk.Action saveAsAction1;
	private Gtk.Action openAction1;
	private Gtk.Action convertAction;
	private Gtk.Action undoAction1;
	private Gtk.Action redoAction1;
	private Gtk.Action Action8;
	private Gtk.Action cutAction1;
	private Gtk.Action pasteAction1;
	private Gtk.Action copyAction1;
	private Gtk.Action addAction1;
	private Gtk.Action removeAction;
	private Gtk.Action Action9;
	private Gtk.Action Action10;
	private Gtk.Action helpAction;
	private Gtk.Action Action11;
	private Gtk.Action findAction1;
	private Gtk.Action selectColorAction1;
	private Gtk.Action executeAction1;
	private Gtk.Action Action14;
	private Gtk.Action Action13;
	private Gtk.Action Action15;
	private Gtk.Action Action16;
	private Gtk.Action jumpToAction;
	private Gtk.Action jumpToAction1;
	private Gtk.Action Action19;
	private Gtk.Action preferencesAction1;
	/// <summary>
	/// Toggle actions keep an on/off state and raise Toggled instead of Activated. Their handlers
	/// read Active to show or hide a pane or bar.
	/// </summary>
	private Gtk.ToggleAction fullscreenAction;
	private Gtk.ToggleAction dialogInfoAction;
	private Gtk.ToggleAction dialogQuestionAction;
	private Gtk.Action addAction2;
	private Gtk.Action unindentAction1;
	private Gtk.Action Action20;
	private Gtk.ToggleAction indexAction1;
	private Gtk.Action convertAction4;
	private Gtk.ToggleAction selectColorAction;
	private Gtk.ToggleAction Action21;
	private Gtk.Action Action22;
	private Gtk.Action findAndReplaceAction;
	private Gtk.Action Action23;
	private Gtk.Action Action34;
	private Gtk.Action Action28;
	private Gtk.Action Action26;
	private Gtk.Action Action27;
	private Gtk.Action indexAction;
	private Gtk.Action jumpToAction2;
	private Gtk.Action jumpToAction3;
	private Gtk.Action Action32;
	private Gtk.Action convertAction3;
	private Gtk.Action Action33;
	private Gtk.Action Action35;
	private Gtk.Action Action36;
	private Gtk.Action Action37;
	private Gtk.Action Action38;
	private Gtk.Action Action39;
	private Gtk.Action applyAction;
	/// <summary>
	/// Toggle actions for the outline, reports and export bars. Each bar's close button clears its
	/// action, or flips the bar.
	/// </summary>
	private Gtk.ToggleAction indentAction;
	private Gtk.ToggleAction dndMultipleAction1;
	private Gtk.ToggleAction convertAction5;
	private Gtk.Action Action45;
	private Gtk.Action Action46;
	private Gtk.Action Action43;
	private Gtk.Action Action44;
	private Gtk.Action Action47;
	private Gtk.Action helpAction1;
	private Gtk.Action Action48;
	private Gtk.VBox vbox1;
	private Gtk.MenuBar menubar1;
	private Gtk.Toolbar toolbar1;
	/// <summary>
	/// Splits the window into the table part (vbox3) and the analysis part (vbox2).
	/// </summary>
	private Gtk.VPaned vpaned1;
	private Gtk.VBox vbox3;
	private Gtk.HBox hbox4;
	private Gtk.Button button139;
	private Gtk.Label label5;
	private Gtk.ComboBox combobox1;
	private Gtk.Button button137;
	private Gtk.Button button138;
	private Gtk.HBox hbox5;
	private Gtk.Button button140;
	private Gtk.Label label9;
	private Gtk.Entry entry3;
	private Gtk.Button button20;
	private Gtk.Button button18;
	private Gtk.Button button17;
	private Gtk.Button button16;
	private Gtk.Button button15;
	private Gtk.Button button14;
	private Gtk.Button button13;
	private Gtk.Button button19;
	private Gtk.Label label8;
	private Gtk.HBox hbox6;
	private Gtk.Button button141;
	private Gtk.Label label10;
	private Gtk.Button button21;
	private Gtk.Button button22;
	private Gtk.Button button23;
	private Gtk.Button button24;
	private Gtk.Button button25;
	private Gtk.HBox hbox7;
	private Gtk.Button button29;
	private Gtk.Label label14;
	private Gtk.Button button28;
	private Gtk.Button button30;
	private Gtk.Button button26;
	private Gtk.Button button27;
	private Gtk.Label label11;
	private Gtk.ScrolledWindow GtkScrolledWindow;
	/// <summary>
	/// The estimate tree. The MainWindow constructor attaches the TreeStore and column layout to
	/// it.
	/// </summary>
	private Gtk.TreeView treeview3;
	private Gtk.HBox hbox1;
	private Gtk.Label label1;
	private Gtk.Button button1;
	private Gtk.Button button2;
	private Gtk.Button button10;
	private Gtk.Button button501;
	private Gtk.ToggleButton togglebutton4;
	private Gtk.ToggleButton togglebutton3;
	private Gtk.ToggleButton togglebutton2;
	private Gtk.ToggleButton togglebutton1;
	private Gtk.VBox vbox2;
	/// <summary>
	/// Holds the analysis, unit-value, final-value and labour pages, switched only through
	/// selectTabs.
	/// </summary>
	private Gtk.Notebook notebook2;
	private EstimatorCP01.anaWidget anawidget2;
	private Gtk.Label tb1;
	private EstimatorCP01.edcWidget edcwidget1;
	private Gtk.Label tb2;
	private EstimatorCP01.edcWidget edcwidget2;
	private Gtk.Label tb3;
	private EstimatorCP01.trudWidget trudwidget1;
	private Gtk.Label tb4;
	private Gtk.Statusbar statusbar1;
	private Gtk.Image image343;
	private Gtk.Label label12;
	/// <summary>
	/// Shows the current position's analysis field set in selectRow.
	/// </summary>
	private Gtk.Label label13;
	private Gtk.Fixed fixed1;
	private Gtk.Image image342;
	/// <summary>
	/// label7 holds the selected row's tree path, and label6 shows ПОЗ or КЛН with markup.
	/// </summary>
	private Gtk.Label label7;
	private Gtk.Label label6;

	/// <summary>
	/// Translates UI text through the Mono.Unix gettext catalog. Null passes through, so optional
	/// labels and tooltips can stay null.
	/// </summary>
	private static string Tr (string text)
	{
		if (text == null) return null;
		return Mono.Unix.Catalog.GetString (text);
	}

	/// <summary>
	/// Marks important actions so that toolbars in a label-beside-icon style show their text. It
	/// also sets the translated short label and adds the action to the group with its accelerator,
	/// where null keeps the default.
	/// </summary>
	private static T RegisterAction<T> (Gtk.ActionGroup group, T action, string shortLabel, bool important, string accelerator) where T : Gtk.Action
	{
		if (important) action.IsImportant = true;
		if (shortLabel != null) action.ShortLabel = Tr (shortLabel);
		group.Add (action, accelerator);
		return action;
	}

	/// <summary>
	/// Creates a plain action with translated label and tooltip and registers it through
	/// RegisterAction.
	/// </summary>
	private static Gtk.Action CreateAction (Gtk.ActionGroup group, string name, string label, string tooltip, string stockId, string shortLabel, bool important, string accelerator)
	{
		return RegisterAction (group, new Gtk.Action (name, Tr (label), Tr (tooltip), stockId), shortLabel, important, accelerator);
	}

	/// <summary>
	/// Same as CreateAction, but the action keeps an on/off state and raises Toggled.
	/// </summary>
	private static Gtk.ToggleAction CreateToggleAction (Gtk.ActionGroup group, string name, string label, string tooltip, string stockId, string shortLabel, bool important, string accelerator)
	{
		return RegisterAction (group, new Gtk.ToggleAction (name, Tr (label), Tr (tooltip), stockId), shortLabel, important, accelerator);
	}

	/// <summary>
	/// Adds the child, then overrides its packing. atEnd packs it from the far edge, and position
	/// reorders it among the box's children. For example, children packed at the end with rising
	/// positions line up from the right edge towards the left.
	/// </summary>
	private static void PackBox (Gtk.Box box, Gtk.Widget child, int position, bool expand, bool fill, bool atEnd)
	{
		box.Add (child);
		Gtk.Box.BoxChild boxChild = (Gtk.Box.BoxChild)box [child];
		if (atEnd) boxChild.PackType = Gtk.PackType.End;
		boxChild.Position = position;
		boxChild.Expand = expand;
		boxChild.Fill = fill;
	}

	/// <summary>
	/// All four bars and the analysis bar use six pixels of spacing between children.
	/// </summary>
	private static Gtk.HBox CreateBar (string name)
	{
		Gtk.HBox bar = new Gtk.HBox ();
		bar.Name = name;
		bar.Spacing = 6;
		return bar;
	}

	/// <summary>
	/// Creates a named label whose text goes through Tr.
	/// </summary>
	private static Gtk.Label CreateLabel (string name, string text)
	{
		Gtk.Label label = new Gtk.Label ();
		label.Name = name;
		label.LabelProp = Tr (text);
		return label;
	}

	/// <summary>
	/// Common button setup: focusable, named and with underline mnemonics. flat removes the relief
	/// so only the content shows.
	/// </summary>
	private static T PrepareButton<T> (T button, string name, bool flat) where T : Gtk.Button
	{
		button.CanFocus = true;
		button.Name = name;
		button.UseUnderline = true;
		if (flat) button.Relief = Gtk.ReliefStyle.None;
		return button;
	}

	/// <summary>
	/// Text button. A width above zero requests that width, and leftAligned moves the label to the
	/// left edge.
	/// </summary>
	private static Gtk.Button CreateTextButton (string name, string text, int width, bool leftAligned)
	{
		Gtk.Button button = PrepareButton (new Gtk.Button (), name, false);
		if (width > 0) button.WidthRequest = width;
		if (leftAligned) button.Xalign = 0f;
		button.Label = Tr (text);
		return button;
	}

	/// <summary>
	/// Puts an icon and an optional label inside the button. The alignment's zero scales keep the
	/// content at its natural size, and xalign places it horizontally. When text is null an empty
	/// label is still added, so every button has the same structure.
	/// </summary>
	private void AddButtonContent (Gtk.Button button, string stockId, Gtk.IconSize size, string text, float xalign)
	{
		Gtk.Alignment alignment = new Gtk.Alignment (xalign, 0.5f, 0f, 0f);
		Gtk.HBox content = new Gtk.HBox ();
		content.Spacing = 2;
		Gtk.Image image = new Gtk.Image ();
		// Icons are loaded by stock id at the given size through Stetic.IconLoader.
		image.Pixbuf = Stetic.IconLoader.LoadIcon (this, stockId, size);
		content.Add (image);
		Gtk.Label label = new Gtk.Label ();
		if (text != null) {
			label.LabelProp = Tr (text);
			label.UseUnderline = true;
		}
		content.Add (label);
		alignment.Add (content);
		button.Add (alignment);
	}

	/// <summary>
	/// Adds a page to notebook2 and labels its tab. Pages receive button-press events. position 0
	/// keeps the order in which pages are added, and any other value moves the page.
	/// </summary>
	private Gtk.Label AddNotebookPage (Gtk.Widget page, string name, string tabName, string tabText, int position)
	{
		page.Events = Gdk.EventMask.ButtonPressMask;
		page.Name = name;
		notebook2.Add (page);
		if (position > 0) ((Gtk.Notebook.NotebookChild)notebook2 [page]).Position = position;
		Gtk.Label tab = CreateLabel (tabName, tabText);
		notebook2.SetTabLabel (page, tab);
		tab.ShowAll ();
		return tab;
	}

	/// <summary>
	/// Small status-bar icon 24 pixels wide at menu size, loaded by stock id.
	/// </summary>
	private static Gtk.Image CreateStatusImage (Gtk.Widget owner, string name, string stockId)
	{
		Gtk.Image image = new Gtk.Image ();
		image.WidthRequest = 24;
		image.Name = name;
		image.Pixbuf = Stetic.IconLoader.LoadIcon (owner, stockId, Gtk.IconSize.Menu);
		return image;
	}

	/// <summary>
	/// Builds the whole window: actions, menubar and toolbar from UI strings, then the panes and
	/// bars, and finally the handlers. Handlers are connected only after all properties are set, so
	/// values such as togglebutton1.Active set during Build do not run any handler.
	/// </summary>
	protected virtual void Build ()
	{
		// Stetic's initialization for this window runs before any action or widget is created.
		Stetic.Gui.Initialize (this);
		UIManager = new Gtk.UIManager ();
		// All actions share one group, which is inserted into UIManager once they are all
		// registered.
		Gtk.ActionGroup group = new Gtk.ActionGroup ("Default");

		// Actions whose stock id is null, such as this one, name menus in the menubar string
		// rather than commands.
		Action = CreateAction (group, "Action", "_Файл", null, null, "_Файл", false, null);
		quitAction = CreateAction (group, "quitAction", "Изход", null, "gtk-quit", "Изход", false, null);
		newAction = CreateAction (group, "newAction", "_Нов файл", "Нов файл", "gtk-new", "_Нов", false, null);
		openAction = CreateAction (group, "openAction", "_Отвори", "Отваряне на файл", "gtk-open", "_Отвори", false, null);
		saveAction = CreateAction (group, "saveAction", "_Запамети", "Запаметяване на файл", "gtk-save", "_Запамети", false, null);
		saveAsAction = CreateAction (group, "saveAsAction", "_като ...", "Запаметяване като нов файл", "gtk-save-as", "_като ...", false, null);
		undoAction = CreateAction (group, "undoAction", null, null, "gtk-undo", null, false, null);
		redoAction = CreateAction (group, "redoAction", null, null, "gtk-redo", null, false, null);
		cutAction = CreateAction (group, "cutAction", "Изр.", "Изрязване на ред", "gtk-cut", "Изр.", false, null);
		copyAction = CreateAction (group, "copyAction", "Коп.", "Копиране на ред", "gtk-copy", "Коп.", false, null);
		pasteAction = CreateAction (group, "pasteAction", "Вмък.", "Вмъкване на ред", "gtk-paste", "Вмък.", false, null);
		removeAction1 = CreateAction (group, "removeAction1", "Изтр.", null, "gtk-remove", "Изтр.", false, null);
		addAction = CreateAction (group, "addAction", " Добави ред", "Добавяне на позиция", "gtk-add", " Добави ред", true, null);
		findAction = CreateToggleAction (group, "findAction", null, null, "gtk-find", null, false, null);
		executeAction = CreateAction (group, "executeAction", " Преизчисли", "Преизчисляване на сметката", "gtk-execute", " Преизчисли", false, null);
		preferencesAction = CreateAction (group, "preferencesAction", null, null, "gtk-preferences", null, false, null);
		homeAction = CreateAction (group, "homeAction", null, null, "gtk-home", null, false, null);
		Action7 = CreateAction (group, "Action7", "_Редактиране", null, null, "_Редактиране", false, null);
		Action3 = CreateAction (group, "Action3", "_Изглед", null, null, "_Изглед", false, null);
		Action31 = CreateAction (group, "Action31", "_Изчисления", null, null, "_Сметка", false, null);
		Action5 = CreateAction (group, "Action5", "_Инструменти", null, null, "_Инструменти", false, null);
		Action6 = CreateAction (group, "Action6", "_Помощ", null, null, "_Помощ", false, null);
		dndMultipleAction = CreateAction (group, "dndMultipleAction", null, null, "gtk-dnd-multiple", null, false, null);
		newAction1 = CreateAction (group, "newAction1", "_Нов файл", null, "gtk-new", "_Нов файл", false, null);
		saveAction1 = CreateAction (group, "saveAction1", "_Запамети", null, "gtk-save", "_Запамети", false, null);
		saveAsAction1 = CreateAction (group, "saveAsAction1", "Запамети _като", null, "gtk-save-as", "Запамети _като", false, null);
		openAction1 = CreateAction (group, "openAction1", "_Отвори", null, "gtk-open", "_Отвори", false, null);
		// Ctrl+E is also given to convertAction3 below.
		convertAction = CreateAction (group, "convertAction", "Експотиране към Excel", null, "gtk-convert", "Преглед за _печат", false, "<Control>e");
		undoAction1 = CreateAction (group, "undoAction1", "Върни един ход назад", null, "gtk-undo", "Върни един ход назад", false, null);
		redoAction1 = CreateAction (group, "redoAction1", "_Възстанови ход напред", null, "gtk-redo", "_Възстанови ход напред", false, null);
		Action8 = CreateAction (group, "Action8", "Упраление на историята", null, null, "Упраление на историята", false, null);
		cutAction1 = CreateAction (group, "cutAction1", "Изрежи", null, "gtk-cut", "Изрежи", true, "<Control><Alt>x");
		pasteAction1 = CreateAction (group, "pasteAction1", "Вмъкни", null, "gtk-paste", "Вмъкни", false, "<Control><Alt>v");
		copyAction1 = CreateAction (group, "copyAction1", "Копирай", null, "gtk-copy", "Копирай", false, "<Control><Alt>c");
		// Insert adds a position, and Shift+Insert (unindentAction1) adds a branch.
		addAction1 = CreateAction (group, "addAction1", "Добавяне на ред", null, "gtk-add", "Добавяне", false, "Insert");
		removeAction = CreateAction (group, "removeAction", "Изтриване", null, "gtk-remove", "Изтриване", false, null);
		Action9 = CreateAction (group, "Action9", "Управление на таблици", null, null, "Управление на таблици", false, null);
		Action10 = CreateAction (group, "Action10", "Покажи скрий панел с анализ", null, null, "Покажи скрий панел с анализ", false, "F10");
		helpAction = CreateAction (group, "helpAction", "Документация", null, "gtk-help", "Документация", false, "<Control>h");
		Action11 = CreateAction (group, "Action11", "За програмата", null, null, "За програмата", false, null);
		findAction1 = CreateAction (group, "findAction1", "Филтриране", null, "gtk-find", "Филтриране", false, null);
		selectColorAction1 = CreateAction (group, "selectColorAction1", "Маркиране", null, "gtk-select-color", "Маркиране", false, null);
		executeAction1 = CreateAction (group, "executeAction1", "Преизчисли", null, "gtk-execute", "Преизчисли", false, "F5");
		// Ctrl+F1 to Ctrl+F4 open the labour, materials, machinery and services reports, and
		// Ctrl+F5 opens the summary.
		Action14 = CreateAction (group, "Action14", "Справка _Труд", null, null, "Справка _Труд", false, "<Control>F1");
		Action13 = CreateAction (group, "Action13", "Справка _Материали", null, null, "Справка _Материали", false, "<Control>F2");
		Action15 = CreateAction (group, "Action15", "Справка _Механизация", null, null, "Справка _Механизация", false, "<Control>F3");
		Action16 = CreateAction (group, "Action16", "Справка _Услуги", null, null, "Справка _Услуги", false, "<Control>F4");
		jumpToAction = CreateAction (group, "jumpToAction", "Дефиниране на _доп. разходи", null, "gtk-jump-to", "Дефиниране на _доп. разходи", false, null);
		jumpToAction1 = CreateAction (group, "jumpToAction1", "Дефиниране на п_ечалба", null, "gtk-jump-to", "Дефиниране на п_ечалба", false, null);
		Action19 = CreateAction (group, "Action19", "_Обобщена информация", null, null, "_Обобщена информация", false, "<Control>F5");
		preferencesAction1 = CreateAction (group, "preferencesAction1", "_Настройки", null, "gtk-preferences", "_Настройки", false, null);
		// F11 switches the analysis pane to full height through OnFullscreenActionToggled.
		fullscreenAction = CreateToggleAction (group, "fullscreenAction", "Анализ", "Показване на панела с анализ на цял екран", "gtk-fullscreen", "Анализ", false, "F11");
		dialogInfoAction = CreateToggleAction (group, "dialogInfoAction", null, null, "gtk-dialog-info", null, false, null);
		dialogQuestionAction = CreateToggleAction (group, "dialogQuestionAction", null, null, "gtk-dialog-question", null, false, null);
		addAction2 = CreateAction (group, "addAction2", " Добави клон", "Добавяне на клон", "gtk-add", " Добави клон", true, null);
		unindentAction1 = CreateAction (group, "unindentAction1", "Добавяне на клон", null, "gtk-unindent", "Добавяне на клон", false, "<Shift>Insert");
		Action20 = CreateAction (group, "Action20", "Копирай само анализа", null, null, "Копирай само анализа", false, null);
		indexAction1 = CreateToggleAction (group, "indexAction1", "Таблица", null, "gtk-index", "Таблица", false, null);
		// Important, so its label shows beside the icon in the toolbar style set below.
		convertAction4 = CreateAction (group, "convertAction4", " към Excel", "Експортиране към Excel", "gtk-convert", " към Excel", true, null);
		selectColorAction = CreateToggleAction (group, "selectColorAction", null, null, "gtk-select-color", null, false, null);
		Action21 = CreateToggleAction (group, "Action21", "Оцветяване на дървовидната структура", null, null, "Оцветяване на дървовидната структура", false, "<Control>r");
		Action22 = CreateAction (group, "Action22", "_Търсене", null, null, "_Търсене", false, null);
		findAndReplaceAction = CreateAction (group, "findAndReplaceAction", "Заместване на ресурс", null, "gtk-find-and-replace", "Заместване на ресурс", false, null);
		Action23 = CreateAction (group, "Action23", "Дефиниране на номерация", null, null, "Дефиниране на номерация", false, null);
		Action34 = CreateAction (group, "Action34", "_Обект", null, null, "_Обект", false, null);
		Action28 = CreateAction (group, "Action28", "Дефиниране ", null, null, "Дефиниране ", false, null);
		Action26 = CreateAction (group, "Action26", "Допълнителни разходи", null, null, "Допълнителни разходи", false, null);
		Action27 = CreateAction (group, "Action27", "Печалба", null, null, "Печалба", false, null);
		indexAction = CreateAction (group, "indexAction", "Номерация", null, "gtk-index", "Номерация", false, null);
		jumpToAction2 = CreateAction (group, "jumpToAction2", "Допълнителни разходи", null, "gtk-jump-to", "Допълнителни разходи", false, null);
		jumpToAction3 = CreateAction (group, "jumpToAction3", "Печалба", null, "gtk-jump-to", "Печалба", false, null);
		Action32 = CreateAction (group, "Action32", "_Експортиране", null, null, "_Експортиране", false, null);
		convertAction3 = CreateAction (group, "convertAction3", "Експортиране към Excel", null, "gtk-convert", "Експортиране към Excel", false, "<Control>e");
		Action33 = CreateAction (group, "Action33", "Размаркирай всичко", null, null, "Размаркирай всичко", false, null);
		Action35 = CreateAction (group, "Action35", "_Допълнителна информация", null, null, "_Допълнителна информация", false, null);
		Action36 = CreateAction (group, "Action36", "Преизчисли единични стойности", null, null, "Преизчисли единични стойности", false, null);
		// Ctrl+F9 recalculates everything, F9 recalculates from the selected row, and F8
		// (applyAction) applies the analysis.
		Action37 = CreateAction (group, "Action37", "Преизчисли крайни стойности", null, null, "Преизчисли крайни стойности", false, "<Control>F9");
		Action38 = CreateAction (group, "Action38", "Преизчисли спрямо избраният ред", null, null, "Преизчисли спрямо избраният ред", false, "F9");
		Action39 = CreateAction (group, "Action39", "Преизчисляване на ред", null, null, "Преизчисляване на ред", false, null);
		applyAction = CreateAction (group, "applyAction", "Одобряване на анализ", null, "gtk-apply", "Одобряване на анализ", false, "F8");
		indentAction = CreateToggleAction (group, "indentAction", null, null, "gtk-indent", null, false, null);
		// The reports and export toggles are marked important so their labels show on the toolbar.
		dndMultipleAction1 = CreateToggleAction (group, "dndMultipleAction1", " Справки", null, "gtk-dnd-multiple", " Справки", true, null);
		convertAction5 = CreateToggleAction (group, "convertAction5", "  към Excel", null, "gtk-convert", "   към Excel", true, null);
		Action45 = CreateAction (group, "Action45", "на основната сметка", null, null, "на основната сметка", false, null);
		Action46 = CreateAction (group, "Action46", "на основната сметка с всички колони", null, null, "на основната сметка с всички колони", false, null);
		Action43 = CreateAction (group, "Action43", "на всички аналаизи", null, null, "на всички аналаизи", false, null);
		Action44 = CreateAction (group, "Action44", "на тези от избраня ред / клон", null, null, "на тези от избраня ред / клон", false, null);
		Action47 = CreateAction (group, "Action47", "Последна версия", null, null, "Последна версия", false, null);
		helpAction1 = CreateAction (group, "helpAction1", null, null, "gtk-help", null, false, null);
		Action48 = CreateAction (group, "Action48", "Пиши на екипа за помощ", null, null, "Пиши на екипа за помощ", false, null);

		// Inserting the group lets the UI strings below find every action by name.
		UIManager.InsertActionGroup (group, 0);
		// Without the accelerator group the shortcuts set on the actions would not reach this
		// window.
		AddAccelGroup (UIManager.AccelGroup);
		Name = "MainWindow";
		Title = Tr ("estimator CP");
		WindowPosition = Gtk.WindowPosition.CenterOnParent;

		vbox1 = new Gtk.VBox ();
		vbox1.Name = "vbox1";

		// Menu structure in order: file, edit, view, object, calculations, export, tools and help.
		// Each menuitem's action attribute must match a name registered above.
		UIManager.AddUiFromString ("<ui><menubar name='menubar1'><menu name='Action' action='Action'><menuitem name='newAction1' action='newAction1'/><menuitem name='openAction1' action='openAction1'/><separator/><menuitem name='saveAction1' action='saveAction1'/><menuitem name='saveAsAction1' action='saveAsAction1'/><separator/><menuitem name='quitAction' action='quitAction'/></menu><menu name='Action7' action='Action7'><menuitem name='undoAction1' action='undoAction1'/><menuitem name='redoAction1' action='redoAction1'/><menuitem name='Action8' action='Action8'/><separator/><menuitem name='unindentAction1' action='unindentAction1'/><menuitem name='addAction1' action='addAction1'/><menuitem name='removeAction' action='removeAction'/><separator/><menuitem name='cutAction1' action='cutAction1'/><menuitem name='copyAction1' action='copyAction1'/><menuitem name='Action20' action='Action20'/><menuitem name='pasteAction1' action='pasteAction1'/><separator/><menuitem name='applyAction' action='applyAction'/><separator/><menuitem name='findAndReplaceAction' action='findAndReplaceAction'/><separator/><menuitem name='Action33' action='Action33'/><separator/><menuitem name='preferencesAction1' action='preferencesAction1'/></menu><menu name='Action3' action='Action3'><menuitem name='Action9' action='Action9'/><menuitem name='Action10' action='Action10'/><separator/><menuitem name='Action21' action='Action21'/></menu><menu name='Action34' action='Action34'><menuitem name='indexAction' action='indexAction'/><separator/><menuitem name='jumpToAction2' action='jumpToAction2'/><menuitem name='jumpToAction3' action='jumpToAction3'/><separator/><menuitem name='Action35' action='Action35'/></menu><menu name='Action31' action='Action31'><menuitem name='Action14' action='Action14'/><menuitem name='Action13' action='Action13'/><menuitem name='Action15' action='Action15'/><menuitem name='Action16' action='Action16'/><separator/><menuitem name='Action19' action='Action19'/><separator/><menuitem name='Action36' action='Action36'/><menuitem name='Action39' action='Action39'/><menuitem name='Action38' action='Action38'/><separator/><menuitem name='Action37' action='Action37'/></menu><menu name='Action32' action='Action32'><menuitem name='convertAction3' action='convertAction3'/><menuitem name='Action45' action='Action45'/><menuitem name='Action46' action='Action46'/><separator/><menuitem name='Action43' action='Action43'/><menuitem name='Action44' action='Action44'/></menu><menu name='Action5' action='Action5'><menuitem name='findAction1' action='findAction1'/><separator/><menuitem name='selectColorAction1' action='selectColorAction1'/></menu><menu name='Action6' action='Action6'><menuitem name='helpAction' action='helpAction'/><menuitem name='Action48' action='Action48'/><separator/><menuitem name='Action47' action='Action47'/><menuitem name='Action11' action='Action11'/></menu></menubar></ui>");
		// The menubar is fetched by its path in the UI string, then packed first in vbox1.
		menubar1 = (Gtk.MenuBar)UIManager.GetWidget ("/menubar1");
		menubar1.Name = "menubar1";
		PackBox (vbox1, menubar1, 0, false, false, false);

		// Toolbar order: file commands, outline toggle, add branch and row, remove, clipboard,
		// analysis and table toggles, reports, export, recalculate and help.
		UIManager.AddUiFromString ("<ui><toolbar name='toolbar1'><toolitem name='newAction' action='newAction'/><toolitem name='openAction' action='openAction'/><toolitem name='saveAction' action='saveAction'/><toolitem name='saveAsAction' action='saveAsAction'/><separator/><toolitem name='indentAction' action='indentAction'/><separator/><toolitem name='addAction2' action='addAction2'/><toolitem name='addAction' action='addAction'/><toolitem name='removeAction1' action='removeAction1'/><separator/><toolitem name='cutAction' action='cutAction'/><toolitem name='copyAction' action='copyAction'/><toolitem name='pasteAction' action='pasteAction'/><separator/><toolitem name='fullscreenAction' action='fullscreenAction'/><toolitem name='indexAction1' action='indexAction1'/><separator/><toolitem name='dndMultipleAction1' action='dndMultipleAction1'/><separator/><toolitem name='convertAction5' action='convertAction5'/><separator/><toolitem name='executeAction' action='executeAction'/><separator/><toolitem name='helpAction1' action='helpAction1'/></toolbar></ui>");
		toolbar1 = (Gtk.Toolbar)UIManager.GetWidget ("/toolbar1");
		toolbar1.Name = "toolbar1";
		toolbar1.ShowArrow = false;
		// BothHoriz shows labels only for actions marked important, so the other toolbar items
		// show icons only.
		toolbar1.ToolbarStyle = Gtk.ToolbarStyle.BothHoriz;
		toolbar1.IconSize = Gtk.IconSize.LargeToolbar;
		PackBox (vbox1, toolbar1, 1, false, false, false);

		vpaned1 = new Gtk.VPaned ();
		vpaned1.CanFocus = true;
		vpaned1.Name = "vpaned1";
		// Initial divider position in pixels from the top of the paned.
		vpaned1.Position = 334;
		vpaned1.BorderWidth = 3;

		vbox3 = new Gtk.VBox ();
		vbox3.Name = "vbox3";
		vbox3.Spacing = 6;

		// table selection bar
		hbox4 = CreateBar ("hbox4");
		// Close button of the table-selection bar. Its handler clears indexAction1, which hides
		// the bar.
		button139 = PrepareButton (new Gtk.Button (), "button139", true);
		AddButtonContent (button139, "gtk-close", Gtk.IconSize.SmallToolbar, null, 0.5f);
		PackBox (hbox4, button139, 0, false, false, false);
		label5 = CreateLabel ("label5", "Избор на таблица:");
		PackBox (hbox4, label5, 1, false, false, false);
		// Created as a text combobox, but the MainWindow constructor replaces its model with
		// defStore.
		combobox1 = Gtk.ComboBox.NewText ();
		combobox1.WidthRequest = 417;
		combobox1.Name = "combobox1";
		combobox1.HasFrame = false;
		PackBox (hbox4, combobox1, 2, false, false, false);
		button137 = PrepareButton (new Gtk.Button (), "button137", true);
		AddButtonContent (button137, "gtk-edit", Gtk.IconSize.SmallToolbar, null, 0.5f);
		PackBox (hbox4, button137, 3, false, false, false);
		button138 = PrepareButton (new Gtk.Button (), "button138", true);
		AddButtonContent (button138, "gtk-properties", Gtk.IconSize.SmallToolbar, "Редактиране на всички таблици", 0.5f);
		// Packed at the end, so this button sits at the bar's right edge.
		PackBox (hbox4, button138, 7, false, false, true);
		PackBox (vbox3, hbox4, 0, false, false, false);

		// outline bar
		hbox5 = CreateBar ("hbox5");
		button140 = PrepareButton (new Gtk.Button (), "button140", true);
		AddButtonContent (button140, "gtk-close", Gtk.IconSize.SmallToolbar, null, 0.5f);
		PackBox (hbox5, button140, 0, false, false, false);
		label9 = CreateLabel ("label9", "Избиране на път:");
		PackBox (hbox5, label9, 1, false, false, false);
		entry3 = new Gtk.Entry ();
		entry3.WidthRequest = 52;
		entry3.CanFocus = true;
		entry3.Name = "entry3";
		// Default path in the format goToPath expects: indexes joined by ':'.
		entry3.Text = Tr ("0:0");
		entry3.IsEditable = true;
		entry3.InvisibleChar = '●';
		PackBox (hbox5, entry3, 2, false, true, false);
		button20 = PrepareButton (new Gtk.Button (), "button20", false);
		AddButtonContent (button20, "gtk-go-forward", Gtk.IconSize.SmallToolbar, null, 0.5f);
		PackBox (hbox5, button20, 3, false, false, false);
		// Packed at the end with rising positions, so they line up from the right as ' ... ', 5, 4
		// … 0 and the label. On screen this reads 'Отваряне до ниво: 0 1 2 3 4 5 ...'.
		button18 = CreateTextButton ("button18", " ... ", 0, false);
		PackBox (hbox5, button18, 6, false, false, true);
		button17 = CreateTextButton ("button17", "  5  ", 0, false);
		PackBox (hbox5, button17, 7, false, false, true);
		button16 = CreateTextButton ("button16", "  4  ", 0, false);
		PackBox (hbox5, button16, 8, false, false, true);
		button15 = CreateTextButton ("button15", "  3  ", 0, false);
		PackBox (hbox5, button15, 9, false, false, true);
		button14 = CreateTextButton ("button14", "  2  ", 0, false);
		PackBox (hbox5, button14, 10, false, false, true);
		button13 = CreateTextButton ("button13", "  1  ", 0, false);
		PackBox (hbox5, button13, 11, false, false, true);
		button19 = CreateTextButton ("button19", "  0  ", 0, false);
		PackBox (hbox5, button19, 12, false, false, true);
		label8 = CreateLabel ("label8", "Отваряне до ниво: ");
		PackBox (hbox5, label8, 13, false, false, true);
		PackBox (vbox3, hbox5, 1, false, false, false);

		// reports bar
		hbox6 = CreateBar ("hbox6");
		button141 = PrepareButton (new Gtk.Button (), "button141", true);
		AddButtonContent (button141, "gtk-close", Gtk.IconSize.SmallToolbar, null, 0.5f);
		PackBox (hbox6, button141, 0, false, false, false);
		label10 = CreateLabel ("label10", "Справка: ");
		PackBox (hbox6, label10, 1, false, false, false);
		// Report buttons have fixed widths and left-aligned text so the four labels line up.
		button21 = CreateTextButton ("button21", " - Труд", 90, true);
		PackBox (hbox6, button21, 2, false, false, false);
		button22 = CreateTextButton ("button22", " - Материали", 90, true);
		PackBox (hbox6, button22, 3, false, false, false);
		button23 = CreateTextButton ("button23", " - Механизация", 95, true);
		PackBox (hbox6, button23, 4, false, false, false);
		button24 = CreateTextButton ("button24", " - Услуги", 90, true);
		PackBox (hbox6, button24, 5, false, false, false);
		// Summary button at the bar's right edge. It shares the summary handler with Action19.
		button25 = CreateTextButton ("button25", "Обобщенеа информация", 0, true);
		PackBox (hbox6, button25, 7, false, false, true);
		PackBox (vbox3, hbox6, 2, false, false, false);

		// export bar
		hbox7 = CreateBar ("hbox7");
		// Close button of the export bar.
		button29 = PrepareButton (new Gtk.Button (), "button29", true);
		AddButtonContent (button29, "gtk-close", Gtk.IconSize.SmallToolbar, null, 0.5f);
		PackBox (hbox7, button29, 0, false, false, false);
		label14 = CreateLabel ("label14", "Копиране на сметката:");
		PackBox (hbox7, label14, 1, false, false, false);
		button28 = PrepareButton (new Gtk.Button (), "button28", false);
		AddButtonContent (button28, "gtk-copy", Gtk.IconSize.SmallToolbar, "  Настояща таблица", 0.5f);
		PackBox (hbox7, button28, 2, false, false, false);
		button30 = PrepareButton (new Gtk.Button (), "button30", false);
		AddButtonContent (button30, "gtk-copy", Gtk.IconSize.SmallToolbar, "  Пълна таблица", 0.5f);
		PackBox (hbox7, button30, 3, false, false, false);
		// The grouped export buttons sit at the right edge with fixed widths and left-aligned
		// content.
		button26 = PrepareButton (new Gtk.Button (), "button26", false);
		button26.WidthRequest = 90;
		button26.Xalign = 0f;
		AddButtonContent (button26, "gtk-copy", Gtk.IconSize.SmallToolbar, "  Избран", 0f);
		PackBox (hbox7, button26, 5, false, false, true);
		button27 = PrepareButton (new Gtk.Button (), "button27", false);
		button27.WidthRequest = 90;
		button27.Xalign = 0f;
		AddButtonContent (button27, "gtk-copy", Gtk.IconSize.SmallToolbar, "  Групово", 0f);
		PackBox (hbox7, button27, 6, false, false, true);
		label11 = CreateLabel ("label11", "Експортиране на анализи към Excel:");
		PackBox (hbox7, label11, 7, false, false, true);
		PackBox (vbox3, hbox7, 3, false, false, false);

		// main table
		GtkScrolledWindow = new Gtk.ScrolledWindow ();
		GtkScrolledWindow.Name = "GtkScrolledWindow";
		GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;
		// Row reordering by drag is on, and OnTreeview3DragEnd recalculates after each drop.
		// Typing does not start a search.
		treeview3 = new Gtk.TreeView ();
		treeview3.CanFocus = true;
		treeview3.Name = "treeview3";
		treeview3.EnableSearch = false;
		treeview3.Reorderable = true;
		GtkScrolledWindow.Add (treeview3);
		// The only expanding child of vbox3, so the tree takes all spare height above the analysis
		// bar.
		PackBox (vbox3, GtkScrolledWindow, 4, true, true, false);

		// analysis panel bar
		hbox1 = CreateBar ("hbox1");
		label1 = CreateLabel ("label1", "Панел с анализ:");
		PackBox (hbox1, label1, 0, false, false, false);
		// button1 shows and button2 hides the analysis pane. showAna keeps exactly one of them
		// visible.
		button1 = PrepareButton (new Gtk.Button (), "button1", true);
		AddButtonContent (button1, "gtk-goto-top", Gtk.IconSize.SmallToolbar, null, 0.5f);
		PackBox (hbox1, button1, 1, false, false, false);
		button2 = PrepareButton (new Gtk.Button (), "button2", true);
		AddButtonContent (button2, "gtk-goto-bottom", Gtk.IconSize.SmallToolbar, null, 0.5f);
		PackBox (hbox1, button2, 2, false, false, false);
		// Apply and refresh buttons for the analysis, packed at the right edge.
		button10 = PrepareButton (new Gtk.Button (), "button10", true);
		AddButtonContent (button10, "gtk-apply", Gtk.IconSize.Button, null, 0.5f);
		PackBox (hbox1, button10, 4, false, false, true);
		button501 = PrepareButton (new Gtk.Button (), "button501", true);
		AddButtonContent (button501, "gtk-refresh", Gtk.IconSize.SmallToolbar, null, 0.5f);
		PackBox (hbox1, button501, 5, false, false, true);
		// Tab togglebuttons packed from the right in reverse, so they read Анализ, Единични,
		// Крайни, Труд from left to right.
		togglebutton4 = PrepareButton (new Gtk.ToggleButton (), "togglebutton4", true);
		togglebutton4.Label = Tr ("Разходи за труд");
		PackBox (hbox1, togglebutton4, 6, false, false, true);
		togglebutton3 = PrepareButton (new Gtk.ToggleButton (), "togglebutton3", true);
		togglebutton3.Label = Tr ("Крайни стойности");
		PackBox (hbox1, togglebutton3, 7, false, false, true);
		togglebutton2 = PrepareButton (new Gtk.ToggleButton (), "togglebutton2", true);
		togglebutton2.Label = Tr ("Единични стойности");
		PackBox (hbox1, togglebutton2, 8, false, false, true);
		togglebutton1 = PrepareButton (new Gtk.ToggleButton (), "togglebutton1", true);
		// Starts active to match notebook2 starting on page 0. The Toggled handler is not
		// connected yet, so selectTabs is not called.
		togglebutton1.Active = true;
		AddButtonContent (togglebutton1, "gtk-edit", Gtk.IconSize.SmallToolbar, " Анализ", 0.5f);
		PackBox (hbox1, togglebutton1, 9, false, false, true);
		PackBox (vbox3, hbox1, 5, false, false, false);

		vpaned1.Add (vbox3);
		Gtk.Paned.PanedChild topPane = (Gtk.Paned.PanedChild)vpaned1 [vbox3];
		// With Resize false the table part keeps its height when the window grows, and the lower
		// pane takes the change.
		topPane.Resize = false;

		// analysis panel
		vbox2 = new Gtk.VBox ();
		vbox2.Name = "vbox2";
		vbox2.Spacing = 6;
		notebook2 = new Gtk.Notebook ();
		notebook2.CanFocus = true;
		notebook2.Name = "notebook2";
		notebook2.CurrentPage = 0;
		notebook2.ShowBorder = false;
		anawidget2 = new EstimatorCP01.anaWidget ();
		// Page order 0-3 must match the page numbers used in selectTabs.
		tb1 = AddNotebookPage (anawidget2, "anawidget2", "tb1", "Анализ", 0);
		edcwidget1 = new EstimatorCP01.edcWidget ();
		tb2 = AddNotebookPage (edcwidget1, "edcwidget1", "tb2", "Единични стойности", 1);
		edcwidget2 = new EstimatorCP01.edcWidget ();
		tb3 = AddNotebookPage (edcwidget2, "edcwidget2", "tb3", "Крайни стойности", 2);
		trudwidget1 = new EstimatorCP01.trudWidget ();
		tb4 = AddNotebookPage (trudwidget1, "trudwidget1", "tb4", "Разходи за труд", 3);
		PackBox (vbox2, notebook2, 0, true, true, false);
		vpaned1.Add (vbox2);
		// vpaned1 is the only expanding child of vbox1, so menu, toolbar and status bar keep their
		// natural height.
		PackBox (vbox1, vpaned1, 2, true, true, false);

		// status bar
		statusbar1 = new Gtk.Statusbar ();
		statusbar1.Name = "statusbar1";
		statusbar1.Spacing = 3;
		statusbar1.BorderWidth = 3;
		// The status bar's own message area comes first, followed by these extra widgets.
		image343 = CreateStatusImage (this, "image343", "gtk-jump-to");
		PackBox (statusbar1, image343, 3, false, false, false);
		label12 = CreateLabel ("label12", "Path ");
		label12.WidthRequest = 94;
		label12.Xalign = 1f;
		PackBox (statusbar1, label12, 4, false, false, false);
		label13 = CreateLabel ("label13", "ДОП");
		PackBox (statusbar1, label13, 5, false, false, false);
		// Empty fixed-width spacer between the analysis field and the path area.
		fixed1 = new Gtk.Fixed ();
		fixed1.WidthRequest = 13;
		fixed1.Name = "fixed1";
		fixed1.HasWindow = false;
		PackBox (statusbar1, fixed1, 6, false, true, false);
		image342 = CreateStatusImage (this, "image342", "gtk-index");
		PackBox (statusbar1, image342, 7, false, false, false);
		label7 = CreateLabel ("label7", "<b>0</b>");
		label7.WidthRequest = 53;
		label7.Xalign = 1f;
		label7.UseMarkup = true;
		PackBox (statusbar1, label7, 8, false, false, false);
		// Narrow left-aligned label next to the path, switched between position and branch text by
		// selectRow.
		label6 = CreateLabel ("label6", " ПОЗ");
		label6.WidthRequest = 37;
		label6.Xalign = 0f;
		PackBox (statusbar1, label6, 9, false, false, false);
		// Packed at the end of vbox1, so it always stays at the bottom.
		PackBox (vbox1, statusbar1, 3, false, false, true);

		Add (vbox1);
		// ShowAll on the content makes every widget visible. The MainWindow constructor then hides
		// the bars and panels it does not want at start.
		if (Child != null) {
			Child.ShowAll ();
		}
		// The default size is set before Show, so the window first appears at 1064 by 661.
		DefaultWidth = 1064;
		DefaultHeight = 661;
		Show ();

		// Closing through the window manager and quitAction both go to OnDeleteEvent, which saves.
		DeleteEvent += new Gtk.DeleteEventHandler (OnDeleteEvent);
		quitAction.Activated += new System.EventHandler (OnQuitActionActivated);
		newAction.Activated += new System.EventHandler (OnNewActionActivated);
		openAction.Activated += new System.EventHandler (OnOpenActionActivated);
		saveAction.Activated += new System.EventHandler (OnSaveActionActivated);
		saveAsAction.Activated += new System.EventHandler (OnSaveAsActionActivated);
		cutAction.Activated += new System.EventHandler (OnCutActionActivated);
		copyAction.Activated += new System.EventHandler (OnCopyActionActivated);
		pasteAction.Activated += new System.EventHandler (OnPasteActionActivated);
		removeAction1.Activated += new System.EventHandler (OnRemoveAction1Activated);
		addAction.Activated += new System.EventHandler (OnAddActionActivated);
		executeAction.Activated += new System.EventHandler (OnExecuteActionActivated);
		// Menu and toolbar versions of the same command share one handler, so they behave the same
		// way.
		newAction1.Activated += new System.EventHandler (OnNewActionActivated);
		saveAction1.Activated += new System.EventHandler (OnSaveActionActivated);
		saveAsAction1.Activated += new System.EventHandler (OnSaveAsActionActivated);
		openAction1.Activated += new System.EventHandler (OnOpenActionActivated);
		convertAction.Activated += new System.EventHandler (OnConvertActionActivated);
		cutAction1.Activated += new System.EventHandler (OnCutActionActivated);
		pasteAction1.Activated += new System.EventHandler (OnPasteActionActivated);
		copyAction1.Activated += new System.EventHandler (OnCopyActionActivated);
		addAction1.Activated += new System.EventHandler (OnAddActionActivated);
		removeAction.Activated += new System.EventHandler (OnRemoveAction1Activated);
		Action9.Activated += new System.EventHandler (OnAction9Activated);
		helpAction.Activated += new System.EventHandler (OnHelpActionActivated);
		Action11.Activated += new System.EventHandler (OnAction11Activated);
		Action14.Activated += new System.EventHandler (OnAction14Activated);
		Action13.Activated += new System.EventHandler (OnAction13Activated);
		Action15.Activated += new System.EventHandler (OnAction15Activated);
		Action16.Activated += new System.EventHandler (OnAction16Activated);
		Action19.Activated += new System.EventHandler (OnAction19Activated);
		fullscreenAction.Toggled += new System.EventHandler (OnFullscreenActionToggled);
		dialogInfoAction.Toggled += new System.EventHandler (OnIndexActionToggled);
		dialogQuestionAction.Toggled += new System.EventHandler (OnDialogQuestionActionToggled);
		// Both the toolbar branch button and the Shift+Insert menu item add a branch through
		// OnUnindentActionActivated.
		addAction2.Activated += new System.EventHandler (OnUnindentActionActivated);
		unindentAction1.Activated += new System.EventHandler (OnUnindentActionActivated);
		Action20.Activated += new System.EventHandler (OnAction20Activated);
		indexAction1.Toggled += new System.EventHandler (OnDefsToggled);
		convertAction4.Activated += new System.EventHandler (OnConvertActionActivated);
		convertAction3.Activated += new System.EventHandler (OnConvertActionActivated);
		Action10.Activated += new System.EventHandler (OnAction10Activated);
		Action21.Toggled += new System.EventHandler (OnAction21Toggled);
		findAndReplaceAction.Activated += new System.EventHandler (OnFindAndReplaceActionActivated);
		// indexAction opens the numbering dialog, jumpToAction2 opens the additional-cost dialog,
		// and jumpToAction3 opens the profit dialog.
		indexAction.Activated += new System.EventHandler (OnAction23Activated);
		jumpToAction2.Activated += new System.EventHandler (OnJumpToAction2Activated);
		jumpToAction3.Activated += new System.EventHandler (OnJumpToAction1Activated);
		Action33.Activated += new System.EventHandler (OnAction33Activated);
		Action35.Activated += new System.EventHandler (OnAction35Activated);
		Action36.Activated += new System.EventHandler (OnAction36Activated);
		Action37.Activated += new System.EventHandler (OnAction37Activated);
		Action38.Activated += new System.EventHandler (OnAction38Activated);
		Action39.Activated += new System.EventHandler (OnAction39Activated);
		// applyAction (F8) uses the same handler as button10.
		applyAction.Activated += new System.EventHandler (OnButton10Clicked);
		indentAction.Toggled += new System.EventHandler (OnIndentActionToggled);
		dndMultipleAction1.Toggled += new System.EventHandler (OnDndMultipleAction1Toggled);
		convertAction5.Toggled += new System.EventHandler (OnConvertAction5Toggled);
		// The export menu items reuse the export bar's handlers.
		Action45.Activated += new System.EventHandler (OnButton28Clicked);
		Action46.Activated += new System.EventHandler (OnButton30Clicked);
		Action43.Activated += new System.EventHandler (OnButton27Clicked);
		Action44.Activated += new System.EventHandler (OnButton26Clicked);
		Action47.Activated += new System.EventHandler (OnAction47Activated);
		helpAction1.Activated += new System.EventHandler (OnHelpActionActivated);
		Action48.Activated += new System.EventHandler (OnAction48Activated);
		button139.Clicked += new System.EventHandler (OnButton139Clicked);
		combobox1.Changed += new System.EventHandler (OnCombobox1Changed);
		button137.Clicked += new System.EventHandler (OnButton137Clicked);
		// button138 opens the same table manager as Action9.
		button138.Clicked += new System.EventHandler (OnAction9Activated);
		button140.Clicked += new System.EventHandler (OnButton140Clicked);
		button20.Clicked += new System.EventHandler (OnButton20Clicked);
		button19.Clicked += new System.EventHandler (OnButton19Clicked);
		button13.Clicked += new System.EventHandler (OnButton13Clicked);
		button14.Clicked += new System.EventHandler (OnButton14Clicked);
		button15.Clicked += new System.EventHandler (OnButton15Clicked);
		button16.Clicked += new System.EventHandler (OnButton16Clicked);
		button17.Clicked += new System.EventHandler (OnButton17Clicked);
		button18.Clicked += new System.EventHandler (OnButton18Clicked);
		button141.Clicked += new System.EventHandler (OnButton141Clicked);
		button21.Clicked += new System.EventHandler (OnButton21Clicked);
		button22.Clicked += new System.EventHandler (OnButton22Clicked);
		button23.Clicked += new System.EventHandler (OnButton23Clicked);
		button24.Clicked += new System.EventHandler (OnButton24Clicked);
		// button25 opens the same summary as Action19.
		button25.Clicked += new System.EventHandler (OnAction19Activated);
		button29.Clicked += new System.EventHandler (OnButton29Clicked);
		button28.Clicked += new System.EventHandler (OnButton28Clicked);
		button30.Clicked += new System.EventHandler (OnButton30Clicked);
		button27.Clicked += new System.EventHandler (OnButton27Clicked);
		button26.Clicked += new System.EventHandler (OnButton26Clicked);
		// Every selection change reloads the lower panels through selectRow.
		treeview3.CursorChanged += new System.EventHandler (OnTreeview1CursorChanged);
		// Connected before the tree view's own handler because of the ConnectBefore attribute on
		// OnTreeview3ButtonPressEvent.
		treeview3.ButtonPressEvent += new Gtk.ButtonPressEventHandler (OnTreeview3ButtonPressEvent);
		treeview3.DragEnd += new Gtk.DragEndHandler (OnTreeview3DragEnd);
		button1.Clicked += new System.EventHandler (OnButton1Clicked);
		button2.Clicked += new System.EventHandler (OnButton2Clicked);
		// Each togglebutton switches tabs only when it becomes active, through selectTabs.
		togglebutton1.Toggled += new System.EventHandler (OnTogglebutton1Toggled);
		togglebutton2.Toggled += new System.EventHandler (OnTogglebutton2Toggled);
		togglebutton3.Toggled += new System.EventHandler (OnTogglebutton3Toggled);
		togglebutton4.Toggled += new System.EventHandler (OnTogglebutton4Toggled);
		button501.Clicked += new System.EventHandler (OnButton501Clicked);
		button10.Clicked += new System.EventHandler (OnButton10Clicked);
	}
}
