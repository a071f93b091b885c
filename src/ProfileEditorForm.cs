/*
 * Edits a CodeTable that maps glyph symbols to ordered arrays of CodeRange entries. listView_hex
 * picks a category whose ranges fill AvailableList, listView_wszystkie lists glyphs, and
 * AssignedList shows the ranges already given to the selected glyph. The add, remove and move
 * handlers copy the glyph's array into a List, change it, write a new array back, then rebuild
 * AssignedList and enable button_Zatwierdź. On Load the glyph list is filled first, then the
 * categories, and the commit button is disabled; the first paint then selects initial items in
 * both range lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Formularz dodawania/edycji nakładki.
/// </summary>
internal sealed partial class ProfileEditorForm : Form
{
	#region Pola zarządzane
	/// <summary>
	/// Owns designer components such as modułGrafiki and is disposed with the form.
	/// </summary>
	private IContainer components = null;
	#endregion
	#region Pola
	/// <summary>
	/// Edytowana nakładka.
	/// </summary>
	public CodeTable CurrentProfile;
	/// <summary>
	/// Czy formularz jest wyświetlany po raz pierwszy.
	/// </summary>
	private bool pierwszeWyświetlenie = true;
	/// <summary>
	/// Pogrubiona czcionka znaków, które mają przypisane ciągi.
	/// </summary>
	private Font pogrubionaCzcionka;
	#endregion
	#region Konstruktory
	/// <summary>
	/// Tworzy instancję okna dodawania nakładki.
	/// </summary>
	public ProfileEditorForm()
	{
		InitializeComponent();
		// Must come after InitializeComponent, because listView_wszystkie only exists from then
		// on; Dispose releases this font.
		pogrubionaCzcionka = new Font(listView_wszystkie.Font, FontStyle.Bold);
		Text = ResourceStrings.GetString(-1392404123);
		// A new, empty profile; the name box stays editable so the user can name it.
		CurrentProfile = new CodeTable();
		checkZaznaczone.Checked = false;
		button_import.Visible = false;
	}
	/// <summary>
	/// Tworzy instancję okna modyfikacji nakładki.
	/// </summary>
	/// <param name="nazwa">Nazwa nakładki do modyfikacji.</param>
	public ProfileEditorForm(string nazwa)
	{
		pierwszeWyświetlenie = true;
		InitializeComponent();
		pogrubionaCzcionka = new Font(listView_wszystkie.Font, FontStyle.Bold);
		// Edits go to a clone, so the object held in DataCache.GetCatalogs() is left untouched by
		// this form.
		CurrentProfile = DataCache.GetCatalogs()[nazwa].Clone();
		textBox_nazwa.Text = CurrentProfile.GetName();
		// The name is locked, since the profile was looked up by it and importuj looks it up again
		// by it.
		textBox_nazwa.Enabled = false;
		// If this changes the value, CheckedChanged runs Odśwież before Load runs it again.
		checkZaznaczone.Checked = CurrentProfile.GetGlyphs().Count > 0;
		// importuj indexes GetModulesByName() with the profile name, so the button is shown only
		// when that key exists.
		button_import.Visible = LookupTables.GetModulesByName().Keys.Any(a => a == nazwa);
	}
	/// <summary>
	/// Zwalnia wszelkie używane zasoby.
	/// </summary>
	/// <param name="disposing">True, jeżeli zarządzane zasoby powinny zostać zwolnione; w przeciwnym razie — false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		// The bold font is created by both constructors, so it is always present to release here.
		if (disposing)
			pogrubionaCzcionka.Dispose();
		base.Dispose(disposing);
	}
	#endregion
	#region Metody
	/// <summary>
	/// Uzupełna listę znaków.
	/// </summary>
	private void Odśwież(object sender, EventArgs e)
	{
		// The symbol of the selected glyph is kept so the same glyph can be reselected after the
		// rebuild; '\0' means nothing was selected.
		char referencja = '\0';
		if (listView_wszystkie.SelectedItems.Count == 1)
			referencja = ((Glyph) listView_wszystkie.SelectedItems[0].Tag).GetSymbol();
		ListViewItem wybrany = null;
		listView_wszystkie.Items.Clear();
		// Images are cleared together with the items, so each new item's ImageIndex (Count - 1)
		// points at the image added just before it.
		modułGrafiki.Images.Clear();
		foreach (Glyph znak in LookupTables.GetSymbolsByChar().Values)
		{
			// A glyph counts as assigned only when its entry exists and holds at least one range;
			// a key with an empty array is shown in normal weight and hidden by the filter.
			bool dodawaj = CurrentProfile.GetGlyphs().ContainsKey(znak.GetSymbol()) && CurrentProfile.GetGlyphs()[znak.GetSymbol()].Length > 0;
			if (!checkZaznaczone.Checked || dodawaj)
			{
				ListViewItem nowy = listView_wszystkie.Items.Add(znak.GetName() + ResourceStrings.GetString(-1392404102));
				modułGrafiki.Images.Add(znak.RenderImage());
				nowy.ImageIndex = modułGrafiki.Images.Count - 1;
				nowy.UseItemStyleForSubItems = false;
				if (dodawaj)
					nowy.Font = pogrubionaCzcionka;
				nowy.Tag = znak;
				if (znak.GetSymbol() == referencja)
					wybrany = nowy;
			}
		}
		// If the earlier glyph is gone, for example filtered out, the first item is selected
		// instead.
		if (wybrany == null && listView_wszystkie.Items.Count > 0)
			wybrany = listView_wszystkie.Items[0];
		// Setting Selected raises SelectedIndexChanged, which fills AssignedList; with an empty
		// list the handler is called directly so button_dodaj_do is disabled.
		if (wybrany != null)
		{
			listView_wszystkie.SelectedItems.Clear();
			wybrany.Selected = true;
		}
		else
			wszystkie_SelectedIndexChanged(null, null);
	}
	/// <summary>
	/// Uzupełna listę kategorii.
	/// </summary>
	private void odśwież_hex()
	{
		listView_hex.Items.Clear();
		foreach (Category2 kategoria in LookupTables.GetCategoriesById().Values)
			listView_hex.Items.Add(kategoria.GetTitle()).Tag = kategoria;
		if (listView_hex.Items.Count > 0)
		{
			listView_hex.SelectedItems.Clear();
			// Selecting the first category raises hex_SelectedIndexChanged, which loads its ranges
			// into AvailableList.
			listView_hex.Items[0].Selected = true;
		}
	}
	/// <summary>
	/// Dodaje wybrany zakres do znaku nakładki.
	/// </summary>
	private void dodajDoNakładki(object sender, EventArgs e)
	{
		// Needs exactly one glyph and one available range; otherwise the call does nothing.
		if (listView_wszystkie.SelectedItems.Count == 1 && AvailableList.SelectedItems.Count == 1)
		{
			Glyph znak = (Glyph)listView_wszystkie.SelectedItems[0].Tag;
			CodeRange ciąg = (CodeRange)AvailableList.SelectedItems[0].Tag;
			if (CurrentProfile.GetGlyphs().ContainsKey(znak.GetSymbol()))
			{
				List<CodeRange> nowe_znaki = new List<CodeRange>();
				nowe_znaki.AddRange(CurrentProfile.GetGlyphs()[znak.GetSymbol()]);
				// A range already in the glyph's array is rejected with a message and the profile
				// is left unchanged.
				if (nowe_znaki.Contains(ciąg))
				{
					MessageBox.Show(ResourceStrings.GetString(-1392403890), ResourceStrings.GetString(-1392408520), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				else
				{
					nowe_znaki.Add(ciąg);
					// The dictionary gets a new array rather than a changed one.
					CurrentProfile.GetGlyphs()[znak.GetSymbol()] = nowe_znaki.ToArray();
				}
			}
			else
				CurrentProfile.GetGlyphs().Add(znak.GetSymbol(), new CodeRange[] { ciąg });
			AssignedList.SetPages(CurrentProfile.GetGlyphs()[znak.GetSymbol()]);
			if (AssignedList.Items.Count > 0)
			{
				AssignedList.SelectedItems.Clear();
				// The newly appended range is last, so the last item is selected and scrolled into
				// view.
				AssignedList.Items[AssignedList.Items.Count - 1].Selected = true;
				AssignedList.Items[AssignedList.Items.Count - 1].EnsureVisible();
			}
			listView_wszystkie.SelectedItems[0].Font = pogrubionaCzcionka;
			button_Zatwierdź.Enabled = true;
		}
	}
	/// <summary>
	/// Usuwa znak z nakładki.
	/// </summary>
	private void usuń(object sender, EventArgs e)
	{
		if (listView_wszystkie.SelectedItems.Count == 1 && AssignedList.SelectedItems.Count == 1)
		{
			Glyph znak = (Glyph)listView_wszystkie.SelectedItems[0].Tag;
			CodeRange symbol = (CodeRange)AssignedList.SelectedItems[0].Tag;
			List<CodeRange> nowe_znaki = new List<CodeRange>();
			nowe_znaki.AddRange(CurrentProfile.GetGlyphs()[znak.GetSymbol()]);
			// Selection moves to the previous range: removing index 2 from four ranges selects
			// index 1, and removing index 0 gives -1, which is raised to 0 below.
			int wybierz = nowe_znaki.IndexOf(symbol) - 1;
			nowe_znaki.Remove(symbol);
			// With the last range gone the key is removed; when the filter is on, the glyph no
			// longer qualifies, so the list is rebuilt, otherwise only its bold font is reset.
			if (nowe_znaki.Count == 0)
			{
				CurrentProfile.GetGlyphs().Remove(znak.GetSymbol());
				AssignedList.Items.Clear();
				if (checkZaznaczone.Checked)
					Odśwież(sender, e);
				else
					listView_wszystkie.SelectedItems[0].Font = listView_wszystkie.Font;
			}
			else
			{
				CurrentProfile.GetGlyphs()[znak.GetSymbol()] = nowe_znaki.ToArray();
				AssignedList.SetPages(CurrentProfile.GetGlyphs()[znak.GetSymbol()]);
				if (wybierz < 0)
					wybierz = 0;
				if (AssignedList.Items.Count > 0)
				{
					AssignedList.SelectedItems.Clear();
					AssignedList.Items[wybierz].Selected = true;
					AssignedList.Items[wybierz].EnsureVisible();
				}
			}
			button_Zatwierdź.Enabled = true;
		}
	}
	/// <summary>
	/// Przesuwa znak w górę lub w dół.
	/// </summary>
	private void przesuń(object sender, EventArgs e)
	{
		Button przycisk = (Button)sender;
		// Both Góra buttons move up (-1) and both Dół buttons move down (+1).
		int kierunek = przycisk == button_Góra || przycisk == button_Góra_2 ? -1 : 1;
		// button_Góra and button_Dół jump to the ends, while the _2 buttons move one step; for
		// example, with four ranges and the selection at index 1, button_Dół_2 gives 2 and
		// button_Dół gives 3.
		bool dojMaks = przycisk == button_Góra || przycisk == button_Dół;
		if (listView_wszystkie.SelectedItems.Count == 1 && AssignedList.SelectedItems.Count == 1)
		{
			Glyph znak = (Glyph)listView_wszystkie.SelectedItems[0].Tag;
			CodeRange symbol = (CodeRange)AssignedList.SelectedItems[0].Tag;
			List<CodeRange> nowe_znaki = new List<CodeRange>();
			nowe_znaki.AddRange(CurrentProfile.GetGlyphs()[znak.GetSymbol()]);
			int aktualne = nowe_znaki.IndexOf(symbol);
			int docelowe = aktualne + kierunek;
			if (dojMaks)
				if (kierunek == 1)
					docelowe = nowe_znaki.Count - 1;
				else
					docelowe = 0;
			// A one-step move past either end fails this check and does nothing.
			if (docelowe >= 0 && docelowe < nowe_znaki.Count)
			{
				nowe_znaki.Remove(symbol);
				// The range is removed before it is inserted, so docelowe is an index in the
				// shortened list and every value from 0 to Count - 1 stays valid.
				nowe_znaki.Insert(docelowe, symbol);
				CurrentProfile.GetGlyphs()[znak.GetSymbol()] = nowe_znaki.ToArray();
				// Ponowne uzupełnienie listy zaznaczonych znaków.
				AssignedList.SetPages(CurrentProfile.GetGlyphs()[znak.GetSymbol()]);
				AssignedList.SelectedItems.Clear();
				AssignedList.Items[docelowe].Selected = true;
				AssignedList.Items[docelowe].EnsureVisible();
				button_Zatwierdź.Enabled = true;
			}
		}
	}
	#endregion
	#region Zdarzenia formularza
	/// <summary>
	/// Zwiera okno z wartością True, gdy coś wpisano w pole z tekstem.
	/// </summary>
	private void nazwa_TextChanged(object sender, EventArgs e)
	{
		// Any change to the name enables committing.
		button_Zatwierdź.Enabled = true;
	}
	/// <summary>
	/// Dodaje/aktualizuje nakładkę.
	/// </summary>
	private void Zatwierdź_Click(object sender, EventArgs e)
	{
		Zatwierdź();
	}
	/// <summary>
	/// Zamyka okno.
	/// </summary>
	private void Anuluj_Click(object sender, EventArgs e)
	{
		Close();
	}
	/// <summary>
	/// Zatwierdza, a następnie zamyka.
	/// </summary>
	private void OK_Click(object sender, EventArgs e)
	{
		// The window stays open when committing returns false.
		if (Zatwierdź())
			Close();
	}
	/// <summary>
	/// Wyświetla tylko zaznaczone znaki.
	/// </summary>
	private void checkZaznaczone_CheckedChanged(object sender, EventArgs e)
	{
		Odśwież(sender, e);
	}
	/// <summary>
	/// Obsługuje formularz po aktualizacji interfejsu.
	/// </summary>
	private void Dodaj_Paint(object sender, PaintEventArgs e)
	{
		// Paint runs many times; the flag keeps this initial selection to the first paint.
		if (pierwszeWyświetlenie)
		{
			pierwszeWyświetlenie = false;
			if (AvailableList.SelectedItems.Count == 0 && AvailableList.Items.Count > 0)
				AvailableList.Items[0].Selected = true;
			if (AssignedList.SelectedItems.Count == 0 && AssignedList.Items.Count > 0)
				AssignedList.Items[0].Selected = true;
		}
	}
	/// <summary>
	/// Odświeża formularz w pierwszym wyświetleniu.
	/// </summary>
	private void Dodaj_Load(object sender, EventArgs e)
	{
		Odśwież(sender, e);
		odśwież_hex();
		// Setting textBox_nazwa.Text in the editing constructor fires nazwa_TextChanged, so the
		// commit button is disabled again here until a real change.
		button_Zatwierdź.Enabled = false;
	}
	/// <summary>
	/// Wyświetla zakresy wybranego znaku i aktywuje przycisk dodania do nakładki.
	/// </summary>
	private void wszystkie_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (listView_wszystkie.SelectedItems.Count == 1)
		{
			Glyph znak = (Glyph)listView_wszystkie.SelectedItems[0].Tag;
			// A glyph without an entry shows an empty range list.
			if (!CurrentProfile.GetGlyphs().ContainsKey(znak.GetSymbol()))
				AssignedList.SetPages(new CodeRange[0]);
			else
				AssignedList.SetPages(CurrentProfile.GetGlyphs()[znak.GetSymbol()]);
			// Selecting the first range raises ItemSelectionChanged; when there are no ranges the
			// handler is called directly so the remove and move buttons are disabled.
			if (AssignedList.Items.Count > 0)
			{
				AssignedList.SelectedItems.Clear();
				AssignedList.Items[0].Selected = true;
			}
			else
				znaki_nakładki_ItemSelectionChanged(null, null);
		}
		// Adding needs one glyph and one available range selected.
		button_dodaj_do.Enabled = AvailableList.SelectedItems.Count == 1 && listView_wszystkie.SelectedItems.Count == 1;
	}
	/// <summary>
	/// Aktywuje przycisk dodania do nakładki, gdy znane są wymagane dane.
	/// </summary>
	private void znaki_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
	{
		button_dodaj_do.Enabled = listView_wszystkie.SelectedItems.Count == 1 && AvailableList.SelectedItems.Count == 1;
	}
	/// <summary>
	/// Aktywuje przyciski do usuwania i przenoszenia znaków nakładki w hierarchii.
	/// </summary>
	private void znaki_nakładki_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
	{
		button_usuń.Enabled = AssignedList.SelectedItems.Count == 1;
		// All four move buttons share one condition; przesuń itself ignores moves that would leave
		// the list.
		button_Dół.Enabled = button_Dół_2.Enabled = button_Góra.Enabled = button_Góra_2.Enabled = AssignedList.SelectedItems.Count == 1;
	}
	/// <summary>
	/// Wyświetla zakresy wybranej kategorii.
	/// </summary>
	private void hex_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (listView_hex.SelectedItems.Count == 1)
		{
			AvailableList.SetPages(((Category2)listView_hex.SelectedItems[0].Tag).GetEntries());
			// The chosen category title is saved to ViewSettings only while the form is visible.
			if (Visible)
				ViewSettings.SetSelectedCharacterType(((Category2)listView_hex.SelectedItems[0].Tag).GetTitle());
			if (AvailableList.Items.Count > 0)
				AvailableList.Items[0].Selected = true;
			// Called directly so the add button's state matches the rebuilt AvailableList.
			znaki_ItemSelectionChanged(null, null);
		}
	}
	/// <summary>
	/// Dodaje wskazany zakres do nakładki.
	/// </summary>
	private void znaki_MouseDoubleClick(object sender, MouseEventArgs e)
	{
		// A double-click on empty space hits no item and adds nothing; dodajDoNakładki uses the
		// current selection.
		if (AvailableList.HitTest(e.Location).Item != null)
			dodajDoNakładki(sender, null);
	}
	/// <summary>
	/// Usuwa znak z nakładki.
	/// </summary>
	private void znaki_nakładki_MouseDoubleClick(object sender, MouseEventArgs e)
	{
		// As with AvailableList, only a double-click on an item removes the selected range.
		if (AssignedList.HitTest(e.Location).Item != null)
			usuń(sender, null);
	}
	/// <summary>
	/// Importuje ustawienia bazowe na nakładkę.
	/// </summary>
	private void importuj(object sender, EventArgs e)
	{
		AssignedList.Items.Clear();
		// Replaces every assignment with a clone of the module that has the same name; the
		// previous edits are dropped.
		CurrentProfile = LookupTables.GetModulesByName()[CurrentProfile.GetName()].Clone();
		Odśwież(sender, e);
		button_Zatwierdź.Enabled = true;
	}
	#endregion
	#region Kod generowany przez projektanta formularzy systemu Windows
	/// <summary>
	/// Wymagana metoda obsługi projektanta — nie należy modyfikować
	/// za pomocą edytora kodu zawartość tej metody.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new Container();
		
		this.button_Zatwierdź = new Button();
		this.Anuluj = new Button();
		this.OK = new Button();
		this.textBox_nazwa = new TextBox();
		this.label_nazwa = new Label();
		this.modułGrafiki = new ImageList(this.components);
		this.checkZaznaczone = new CheckBox();
		this.button_dodaj_do = new Button();
		this.button_Dół = new Button();
		this.button_Dół_2 = new Button();
		this.button_Góra_2 = new Button();
		this.button_Góra = new Button();
		this.listView_hex = new ThemedListView();
		this.nazwa_kategorii = new ColumnHeader();
		this.AssignedList = new PageListView();
		this.AvailableList = new PageListView();
		this.listView_wszystkie = new ThemedListView();
		this.nazwa_znaku = new ColumnHeader();
		this.button_usuń = new Button();
		this.button_import = new Button();
		this.SuspendLayout();
		// 
		// Zatwierdź
		// 
		this.button_Zatwierdź.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
		this.button_Zatwierdź.Enabled = false;
		this.button_Zatwierdź.Location = new Point(820, 437);
		this.button_Zatwierdź.Margin = new Padding(4);
		this.button_Zatwierdź.Name = ResourceStrings.GetString(-1392403833);
		this.button_Zatwierdź.Size = new Size(100, 28);
		this.button_Zatwierdź.TabIndex = 6;
		this.button_Zatwierdź.Text = ResourceStrings.GetString(-1392403824);
		this.button_Zatwierdź.UseVisualStyleBackColor = true;
		this.button_Zatwierdź.Click += new EventHandler(this.Zatwierdź_Click);
		// 
		// Anuluj
		// 
		this.Anuluj.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
		this.Anuluj.DialogResult = DialogResult.Cancel;
		this.Anuluj.Location = new Point(712, 437);
		this.Anuluj.Margin = new Padding(4);
		this.Anuluj.Name = ResourceStrings.GetString(-1392410150);
		this.Anuluj.Size = new Size(100, 28);
		this.Anuluj.TabIndex = 5;
		this.Anuluj.Text = ResourceStrings.GetString(-1392410070);
		this.Anuluj.UseVisualStyleBackColor = true;
		this.Anuluj.Click += new EventHandler(this.Anuluj_Click);
		// 
		// OK
		// 
		this.OK.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
		this.OK.Location = new Point(604, 437);
		this.OK.Margin = new Padding(4);
		this.OK.Name = ResourceStrings.GetString(-1392406552);
		this.OK.Size = new Size(100, 28);
		this.OK.TabIndex = 4;
		this.OK.Text = ResourceStrings.GetString(-1392406540);
		this.OK.UseVisualStyleBackColor = true;
		this.OK.Click += new EventHandler(this.OK_Click);
		// 
		// textBox_nazwa
		// 
		this.textBox_nazwa.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
		this.textBox_nazwa.Location = new Point(149, 15);
		this.textBox_nazwa.Margin = new Padding(4);
		this.textBox_nazwa.Name = ResourceStrings.GetString(-1392403812);
		this.textBox_nazwa.Size = new Size(769, 22);
		this.textBox_nazwa.TabIndex = 7;
		this.textBox_nazwa.TextChanged += new EventHandler(this.nazwa_TextChanged);
		// 
		// label_nazwa
		// 
		this.label_nazwa.AutoSize = true;
		this.label_nazwa.Location = new Point(16, 18);
		this.label_nazwa.Margin = new Padding(4, 0, 4, 0);
		this.label_nazwa.Name = ResourceStrings.GetString(-1392408478);
		this.label_nazwa.Size = new Size(113, 17);
		this.label_nazwa.TabIndex = 8;
		this.label_nazwa.Text = ResourceStrings.GetString(-1392403730);
		// 
		// modułGrafiki
		// 
		this.modułGrafiki.ColorDepth = ColorDepth.Depth32Bit;
		this.modułGrafiki.ImageSize = new Size(24, 24);
		this.modułGrafiki.TransparentColor = Color.Transparent;
		// 
		// checkZaznaczone
		// 
		this.checkZaznaczone.AutoSize = true;
		this.checkZaznaczone.Location = new Point(475, 47);
		this.checkZaznaczone.Margin = new Padding(4, 4, 4, 1);
		this.checkZaznaczone.Name = ResourceStrings.GetString(-1392403774);
		this.checkZaznaczone.Size = new Size(238, 21);
		this.checkZaznaczone.TabIndex = 14;
		this.checkZaznaczone.Text = ResourceStrings.GetString(-1392403748);
		this.checkZaznaczone.UseVisualStyleBackColor = true;
		this.checkZaznaczone.CheckedChanged += new EventHandler(this.checkZaznaczone_CheckedChanged);
		// 
		// button_dodaj_do
		// 
		this.button_dodaj_do.Enabled = false;
		this.button_dodaj_do.Location = new Point(391, 287);
		this.button_dodaj_do.Margin = new Padding(4);
		this.button_dodaj_do.Name = ResourceStrings.GetString(-1392403707);
		this.button_dodaj_do.Size = new Size(76, 44);
		this.button_dodaj_do.TabIndex = 15;
		this.button_dodaj_do.Text = ResourceStrings.GetString(-1392403696);
		this.button_dodaj_do.UseVisualStyleBackColor = true;
		this.button_dodaj_do.Click += new EventHandler(this.dodajDoNakładki);
		// 
		// button_Dół
		// 
		this.button_Dół.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
		this.button_Dół.Enabled = false;
		this.button_Dół.Location = new Point(843, 380);
		this.button_Dół.Margin = new Padding(4);
		this.button_Dół.Name = ResourceStrings.GetString(-1392403615);
		this.button_Dół.Size = new Size(77, 47);
		this.button_Dół.TabIndex = 21;
		this.button_Dół.Text = ResourceStrings.GetString(-1392406773);
		this.button_Dół.UseVisualStyleBackColor = true;
		this.button_Dół.Click += new EventHandler(this.przesuń);
		// 
		// button_Dół_2
		// 
		this.button_Dół_2.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
		this.button_Dół_2.Enabled = false;
		this.button_Dół_2.Location = new Point(843, 326);
		this.button_Dół_2.Margin = new Padding(4);
		this.button_Dół_2.Name = ResourceStrings.GetString(-1392403595);
		this.button_Dół_2.Size = new Size(77, 47);
		this.button_Dół_2.TabIndex = 20;
		this.button_Dół_2.Text = ResourceStrings.GetString(-1392406668);
		this.button_Dół_2.UseVisualStyleBackColor = true;
		this.button_Dół_2.Click += new EventHandler(this.przesuń);
		// 
		// button_Góra_2
		// 
		this.button_Góra_2.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
		this.button_Góra_2.Enabled = false;
		this.button_Góra_2.Location = new Point(843, 273);
		this.button_Góra_2.Margin = new Padding(4);
		this.button_Góra_2.Name = ResourceStrings.GetString(-1392403637);
		this.button_Góra_2.Size = new Size(77, 47);
		this.button_Góra_2.TabIndex = 19;
		this.button_Góra_2.Text = ResourceStrings.GetString(-1392406692);
		this.button_Góra_2.UseVisualStyleBackColor = true;
		this.button_Góra_2.Click += new EventHandler(this.przesuń);
		// 
		// button_Góra
		// 
		this.button_Góra.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
		this.button_Góra.Enabled = false;
		this.button_Góra.Location = new Point(843, 219);
		this.button_Góra.Margin = new Padding(4);
		this.button_Góra.Name = ResourceStrings.GetString(-1392403621);
		this.button_Góra.Size = new Size(77, 47);
		this.button_Góra.TabIndex = 18;
		this.button_Góra.Text = ResourceStrings.GetString(-1392406651);
		this.button_Góra.UseVisualStyleBackColor = true;
		this.button_Góra.Click += new EventHandler(this.przesuń);
		// 
		// listView_hex
		// 
		this.listView_hex.Columns.AddRange(new ColumnHeader[] {
        this.nazwa_kategorii});
		this.listView_hex.FullRowSelect = true;
		this.listView_hex.HeaderStyle = ColumnHeaderStyle.None;
		this.listView_hex.HideSelection = false;
		this.listView_hex.Location = new Point(16, 47);
		this.listView_hex.Margin = new Padding(4);
		this.listView_hex.MultiSelect = false;
		this.listView_hex.Name = ResourceStrings.GetString(-1392403542);
		this.listView_hex.Size = new Size(365, 164);
		this.listView_hex.TabIndex = 22;
		this.listView_hex.UseCompatibleStateImageBehavior = false;
		this.listView_hex.View = View.Details;
		this.listView_hex.SelectedIndexChanged += new EventHandler(this.hex_SelectedIndexChanged);
		// 
		// nazwa_kategorii
		// 
		this.nazwa_kategorii.Width = 251;
		// 
		// AssignedList
		// 
		this.AssignedList.BackColor = Color.White;
		this.AssignedList.Font = new Font(ResourceStrings.GetString(-1392408054), 8F);
		this.AssignedList.FullRowSelect = true;
		this.AssignedList.HideSelection = false;
		this.AssignedList.SetFullWidth(true);
		this.AssignedList.Location = new Point(475, 219);
		this.AssignedList.Margin = new Padding(4);
		this.AssignedList.MultiSelect = false;
		this.AssignedList.Name = ResourceStrings.GetString(-1392403582);
		this.AssignedList.SetShowNumbers(false);
		this.AssignedList.Size = new Size(364, 207);
		this.AssignedList.TabIndex = 13;
		this.AssignedList.TileSize = new Size(71, 70);
		this.AssignedList.SetAlternateImages(false);
		this.AssignedList.UseCompatibleStateImageBehavior = false;
		this.AssignedList.View = View.Tile;
		this.AssignedList.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.znaki_nakładki_ItemSelectionChanged);
		this.AssignedList.MouseDoubleClick += new MouseEventHandler(this.znaki_nakładki_MouseDoubleClick);
		// 
		// AvailableList
		// 
		this.AvailableList.BackColor = Color.White;
		this.AvailableList.Font = new Font(ResourceStrings.GetString(-1392408054), 8F);
		this.AvailableList.FullRowSelect = true;
		this.AvailableList.HideSelection = false;
		this.AvailableList.SetFullWidth(true);
		this.AvailableList.Location = new Point(16, 219);
		this.AvailableList.Margin = new Padding(4);
		this.AvailableList.MultiSelect = false;
		this.AvailableList.Name = ResourceStrings.GetString(-1392403559);
		this.AvailableList.SetShowNumbers(false);
		this.AvailableList.Size = new Size(365, 207);
		this.AvailableList.TabIndex = 12;
		this.AvailableList.TileSize = new Size(71, 70);
		this.AvailableList.SetAlternateImages(false);
		this.AvailableList.UseCompatibleStateImageBehavior = false;
		this.AvailableList.View = View.Tile;
		this.AvailableList.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.znaki_ItemSelectionChanged);
		this.AvailableList.MouseDoubleClick += new MouseEventHandler(this.znaki_MouseDoubleClick);
		// 
		// listView_wszystkie
		// 
		this.listView_wszystkie.Columns.AddRange(new ColumnHeader[] {
        this.nazwa_znaku});
		this.listView_wszystkie.FullRowSelect = true;
		this.listView_wszystkie.HeaderStyle = ColumnHeaderStyle.None;
		this.listView_wszystkie.HideSelection = false;
		this.listView_wszystkie.LargeImageList = this.modułGrafiki;
		this.listView_wszystkie.Location = new Point(475, 73);
		this.listView_wszystkie.Margin = new Padding(4);
		this.listView_wszystkie.MultiSelect = false;
		this.listView_wszystkie.Name = ResourceStrings.GetString(-1392403472);
		this.listView_wszystkie.Size = new Size(444, 138);
		this.listView_wszystkie.SmallImageList = this.modułGrafiki;
		this.listView_wszystkie.TabIndex = 10;
		this.listView_wszystkie.UseCompatibleStateImageBehavior = false;
		this.listView_wszystkie.View = View.Details;
		this.listView_wszystkie.SelectedIndexChanged += new EventHandler(this.wszystkie_SelectedIndexChanged);
		// 
		// nazwa_znaku
		// 
		this.nazwa_znaku.Width = 310;
		// 
		// button_usuń
		// 
		this.button_usuń.Enabled = false;
		this.button_usuń.Location = new Point(391, 338);
		this.button_usuń.Margin = new Padding(4);
		this.button_usuń.Name = ResourceStrings.GetString(-1392403518);
		this.button_usuń.Size = new Size(76, 44);
		this.button_usuń.TabIndex = 23;
		this.button_usuń.Text = ResourceStrings.GetString(-1392403502);
		this.button_usuń.UseVisualStyleBackColor = true;
		this.button_usuń.Click += new EventHandler(this.usuń);
		// 
		// button_import
		// 
		this.button_import.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
		this.button_import.Location = new Point(436, 437);
		this.button_import.Margin = new Padding(4);
		this.button_import.Name = ResourceStrings.GetString(-1392403424);
		this.button_import.Size = new Size(145, 28);
		this.button_import.TabIndex = 24;
		this.button_import.Text = ResourceStrings.GetString(-1392403399);
		this.button_import.UseVisualStyleBackColor = true;
		this.button_import.Click += new EventHandler(this.importuj);
		// 
		// ProfileEditorForm
		// 
		this.AcceptButton = this.OK;
		this.AutoScaleDimensions = new SizeF(8F, 16F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.CancelButton = this.Anuluj;
		this.ClientSize = new Size(936, 480);
		this.Controls.Add(this.button_import);
		this.Controls.Add(this.button_usuń);
		this.Controls.Add(this.listView_hex);
		this.Controls.Add(this.button_Dół);
		this.Controls.Add(this.button_Dół_2);
		this.Controls.Add(this.button_Góra_2);
		this.Controls.Add(this.button_Góra);
		this.Controls.Add(this.button_dodaj_do);
		this.Controls.Add(this.checkZaznaczone);
		this.Controls.Add(this.AssignedList);
		this.Controls.Add(this.AvailableList);
		this.Controls.Add(this.listView_wszystkie);
		this.Controls.Add(this.label_nazwa);
		this.Controls.Add(this.textBox_nazwa);
		this.Controls.Add(this.button_Zatwierdź);
		this.Controls.Add(this.Anuluj);
		this.Controls.Add(this.OK);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.Margin = new Padding(4);
		this.MaximizeBox = false;
		this.Name = ResourceStrings.GetString(-1392403444);
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = ResourceStrings.GetString(-1392403359);
		this.Load += new EventHandler(this.Dodaj_Load);
		this.Paint += new PaintEventHandler(this.Dodaj_Paint);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	private Button button_Zatwierdź;
	private Button Anuluj;
	private Button OK;
	private TextBox textBox_nazwa;
	private Label label_nazwa;
	private ThemedListView listView_wszystkie;
	/// <summary>
	/// Serves as both image lists of listView_wszystkie; its 24×24 images are rebuilt by Odśwież
	/// together with the items.
	/// </summary>
	private ImageList modułGrafiki;
	/// <summary>
	/// Holds the ranges of the category selected in listView_hex.
	/// </summary>
	protected PageListView AvailableList;
	/// <summary>
	/// Holds, in order, the ranges assigned to the glyph selected in listView_wszystkie.
	/// </summary>
	protected PageListView AssignedList;
	private CheckBox checkZaznaczone;
	private Button button_dodaj_do;
	private Button button_Góra;
	private Button button_Góra_2;
	private Button button_Dół_2;
	private Button button_Dół;
	private Button button_usuń;
	private ColumnHeader nazwa_znaku;
	private ThemedListView listView_hex;
	private Button button_import;
	private ColumnHeader nazwa_kategorii;
	#endregion Kod generowany przez projektanta formularzy systemu Windows
}
