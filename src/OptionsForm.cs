/*
 * Runs the options dialog: a tabbed form that the Load handler fills from ViewSettings,
 * AppSettings and DataCache, and that SaveSettings writes back when Apply or OK is pressed. Nearly
 * every control change goes to a handler that enables the Apply button, and OK treats that enabled
 * state as the sign that something needs saving. The licence tab checks a typed key locally, then
 * asks a web service on a background thread and brings the answer back to the UI thread with
 * BeginInvoke. Two fields steer that flow: updatingKeyText stops reformatting and remote checks
 * while code sets the key text, and keyValidated decides whether SaveSettings stores the key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using KeyFlag = KeyUtils.KeyFlag;
#pragma warning disable 109

internal sealed partial class OptionsForm : Form
{
	/// <summary>
	/// Set once the key in the text box has been accepted, either at once or after the background
	/// check still matches the text. SaveSettings only stores a non-empty key when this is true.
	/// </summary>
	private bool keyValidated;
	/// <summary>
	/// The combo box most recently shown as the grid's editing control. CellBeginEdit detaches
	/// SettingChanged from it so that opening an editor alone does not enable Apply.
	/// </summary>
	private ComboBox kindComboBox;
	private IContainer components;
	private Button okButton;
	private Button cancelButton;
	private Button applyButton;
	private TabPage advancedTab;
	private LinkLabel additionalCharactersHelpLink;
	private Label additionalCharactersHintLabel;
	private TextBox additionalCharactersTextBox;
	private Label additionalCharactersLabel;
	private CheckBox includePrereleaseCheckBox;
	private CheckBox checkForUpdatesCheckBox;
	private CheckBox showNumbersCheckBox;
	private TabPage licenceTab;
	private TabPage processesTab;
	private ComboBox defaultModeComboBox;
	private Label defaultModeLabel;
	private Label processesInfoLabel;
	private DataGridView processGrid;
	private DataGridViewImageColumn iconColumn;
	private DataGridViewTextBoxColumn titleColumn;
	private DataGridViewComboBoxColumn kindColumn;
	private TabPage modulesTab;
	private Label modulesInfoLabel;
	private Button moveBottomButton;
	private Button moveDownButton;
	private Button moveUpButton;
	private Button moveTopButton;
	private Button removeModuleButton;
	private Button editModuleButton;
	private Button newModuleButton;
	private Button moreModulesButton;
	private ListView moduleList;
	private ColumnHeader moduleColumn;
	private TabPage generalTab;
	private CheckBox alignHintsLeftCheckBox;
	private CheckBox showHintsCheckBox;
	private CheckBox muteCheckBox;
	private ListView keyList;
	private ColumnHeader keyColumn;
	private CheckBox beepCheckBox;
	private Label keysLabel;
	private CheckBox startWithWindowsCheckBox;
	private TabControl tabControl;
	private Label viewStyleLabel;
	private Panel viewStylePanel;
	private RadioButton viewTilesRadio;
	private RadioButton viewListRadio;
	private Label unfilteredStyleLabel;
	private Panel unfilteredStylePanel;
	private RadioButton unfilteredTilesRadio;
	private RadioButton unfilteredListRadio;
	private Label licenceInfoLabel;
	private TextBox licenceKeyTextBox;
	private Label licenceKeyLabel;
	private LinkLabel buyLink;
	private Label buyInfoLabel;
	private Label buyLinkSuffixLabel;
	private Label licenceStatusLabel;
	private Button pasteButton;
	private PictureBox licenceStatusPicture;
	private Label licenceTypeValueLabel;
	private Label expiryValueLabel;
	private Label holderValueLabel;
	private Label licenceTypeLabel;
	private Label expiryLabel;
	private Label holderLabel;
	private PictureBox buyPicture;
	private Button helpButton;
	private CheckBox keyboardLanguageCheckBox;
	private CheckBox showWelcomeCheckBox;
	/// <summary>
	/// Starts true, so the key text set during Load neither reformats the text nor starts a remote
	/// check. Load clears it at the end, and code that rewrites the text sets it again for that
	/// moment.
	/// </summary>
	private bool updatingKeyText = true;

	public OptionsForm()
	{
		InitializeComponent();
		
		ControlScaling.FitPictureBox(buyPicture);
		
		licenceStatusPicture.Image = new Bitmap(16, 16);
		ControlScaling.FitPictureBox(licenceStatusPicture);
		
		foreach (CheckBox checkBox in GetAllControls().OfType<CheckBox>()) checkBox.Height += ControlScaling.ScaleHeight(this, 2);
		
		FillKeyList();
		
		FormBorderStyle = FormBorderStyle.FixedSingle;
	}
	/// <summary>
	/// Walks the control tree breadth-first with a queue and returns every descendant, however
	/// deeply nested. The form itself is not in the result.
	/// </summary>
	private IEnumerable<Control> GetAllControls()
	{
		List<Control> result = new List<Control>();
		Queue<Control> pending = new Queue<Control>();
		
		pending.Enqueue(this);
		
		while (pending.Any())
		{
			Control current = pending.Dequeue();
			
			foreach (Control child in current.Controls)
			{
				result.Add(child);
				pending.Enqueue(child);
			}
		}
		
		return result;
	}
	/// <summary>
	/// Rebuilds the key-group list with one checkable item per KeyFlag, stored in Tag. Load checks
	/// items by comparing Tag with the saved groups, and SaveSettings collects the checked Tags, so
	/// adding a group here is enough for both.
	/// </summary>
	private void FillKeyList()
	{
		keyList.Items.Clear();
		
		ListViewItem item = keyList.Items.Add(ResourceStrings.GetString(-1392399824));
		item.Tag = KeyFlag.SPACE_GREEK;
		
		item = keyList.Items.Add(ResourceStrings.GetString(-1392399853));
		item.Tag = KeyFlag.SPACE_CYRILLIC;
		
		item = keyList.Items.Add(ResourceStrings.GetString(-1392399774));
		item.Tag = KeyFlag.CURRENCY;
		
		item = keyList.Items.Add(ResourceStrings.GetString(-1392399754));
		item.Tag = KeyFlag.CCEDILLA;
		
		item = keyList.Items.Add(ResourceStrings.GetString(-1392399799));
		item.Tag = KeyFlag.MDASH;
		
		item = keyList.Items.Add(ResourceStrings.GetString(-1392399785));
		item.Tag = KeyFlag.AE;
		
		item = keyList.Items.Add(ResourceStrings.GetString(-1392399779));
		item.Tag = KeyFlag.A_ACCENTS;
		
		item = keyList.Items.Add(ResourceStrings.GetString(-1392399701));
		item.Tag = KeyFlag.A_WITH_RING_ABOVE;
		
		item = keyList.Items.Add(ResourceStrings.GetString(-1392399685));
		item.Tag = KeyFlag.E_ACCENTS;
		
		item = keyList.Items.Add(ResourceStrings.GetString(-1392399733));
		item.Tag = KeyFlag.I_ACCENTS;
		
		item = keyList.Items.Add(ResourceStrings.GetString(-1392399717));
		item.Tag = KeyFlag.O_ACCENTS;
		
		item = keyList.Items.Add(ResourceStrings.GetString(-1392399637));
		item.Tag = KeyFlag.O_WITH_STROKE;
		
		item = keyList.Items.Add(ResourceStrings.GetString(-1392399621));
		item.Tag = KeyFlag.U_ACCENTS;
		
		item = keyList.Items.Add(ResourceStrings.GetString(-1392399669));
		item.Tag = KeyFlag.Y_ACCENTS;
		
		item = keyList.Items.Add(ResourceStrings.GetString(-1392399653));
		item.Tag = KeyFlag.N_WITH_TILDE;
		
		item = keyList.Items.Add(ResourceStrings.GetString(-1392399573));
		item.Tag = KeyFlag.ETH;
		
		item = keyList.Items.Add(ResourceStrings.GetString(-1392399557));
		item.Tag = KeyFlag.THORN;
		
		item = keyList.Items.Add(ResourceStrings.GetString(-1392399606));
		item.Tag = KeyFlag.SHARP_S;
		
		item = keyList.Items.Add(ResourceStrings.GetString(-1392399591));
		item.Tag = KeyFlag.OE_LIGATURE;
		
		keyList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
	}
	private void CancelButtonClick(object sender, EventArgs e)
	{
		Close();
	}
	/// <summary>
	/// Shows or hides the modules tab and other controls according to the current feature set.
	/// Because it runs again after a save, a changed licence can change what the form shows.
	/// </summary>
	private void ApplyFeatureState()
	{
		if (AppSettings.GetFeatures().ModulesEnabled)
		{
			// Index 1 puts the tab back right after the general tab. The Contains check stops a
			// second insert when this runs again.
			if (!tabControl.TabPages.Contains(modulesTab)) tabControl.TabPages.Insert(1, modulesTab);
		}
		else
		{
			if (tabControl.TabPages.Contains(modulesTab)) tabControl.TabPages.Remove(modulesTab);
		}

		bool extended = AppSettings.GetFeatures().ExtendedOptions;

		if (extended)
			muteCheckBox.Text = ResourceStrings.GetString(-1392399512);
		else
			muteCheckBox.Text = ResourceStrings.GetString(-1392399471);

		unfilteredStyleLabel.Enabled = extended;
		unfilteredListRadio.Enabled = extended;
		unfilteredTilesRadio.Enabled = extended;
		checkForUpdatesCheckBox.Enabled = extended;
		newModuleButton.Enabled = AppSettings.GetFeatures().CanCreateModules;
	}
	/// <summary>
	/// Control values set here fire their change handlers, which enable Apply. That is why Apply is
	/// disabled again at the very end.
	/// </summary>
	private void OptionsFormLoad(object sender, EventArgs e)
	{
		ApplyFeatureState();
		
		Graphics keyGraphics = keyList.CreateGraphics();
		Graphics moduleGraphics = moduleList.CreateGraphics();

		foreach (KeyFlag flag in ViewSettings.GetKeyGroups())
		{
			foreach (ListViewItem item in keyList.Items)
			{
				if ((KeyFlag)item.Tag == flag) item.Checked = true;
			}
		}
		
		// The box is ticked only when the stored setting is on and the startup registration is
		// actually present.
		startWithWindowsCheckBox.Checked = ViewSettings.GetStartWithWindows() && ViewSettings.IsRegisteredForStartup();
		beepCheckBox.Checked = ViewSettings.GetBeep();
		muteCheckBox.Checked = ViewSettings.GetMute();
		showHintsCheckBox.Checked = ViewSettings.GetShowHints();
		alignHintsLeftCheckBox.Checked = ViewSettings.GetAlignHintsLeft();
		
		if (ViewSettings.GetListStyle() == ViewSettings.ListStyle.Tiles)
			viewTilesRadio.Checked = true;
		else
			viewListRadio.Checked = true;
		
		if (ViewSettings.GetUnfilteredListStyle() == ViewSettings.ListStyle.Tiles)
			unfilteredTilesRadio.Checked = true;
		else
			unfilteredListRadio.Checked = true;

		// Called directly to sync the enabled state of the align checkbox, because setting Checked
		// to its current value raises no event.
		ShowHintsCheckedChanged(null, null);
		LoadModuleList();

		// The combo has three entries, while the kind column has an extra entry at index 0, so
		// kind values 1 to 3 map to combo indexes 0 to 2. For example, kind 2 selects index 1, and
		// SaveSettings adds 1 back.
		defaultModeComboBox.SelectedIndex = (int)ViewSettings.GetDefaultInsertMode() - 1;

		if (File.Exists(AppEnvironment.GetProcessIconsPath()))
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
				
			document.Load(AppEnvironment.GetProcessIconsPath());
			
			XmlElement root = (XmlElement)document.SelectSingleNode(ResourceStrings.GetString(-1392399312));

			// Each node becomes a decoded PNG image keyed by its name attribute. A repeated name
			// would make Dictionary.Add throw.
			foreach (XmlElement node in root.SelectNodes(ResourceStrings.GetString(-1392399357))) processIcons.Add(node.Attributes[ResourceStrings.GetString(-1392408075)].Value, ProcessRecord.FromPngBytes(Convert.FromBase64String(node.InnerText)));
		}
		
		foreach (ProcessRecord record in DataCache.GetProcesses().Values)
			if (!record.GetFlagged())
			{
				// Flagged records are left out. A process with no cached icon gets a blank 16x16
				// bitmap, and its kind is shown as the kind column entry at that enum index. The
				// row Tag keeps the process name, because the title cell holds the window title.
				int rowIndex = processGrid.Rows.Add(processIcons.ContainsKey(record.GetProcessName()) ? processIcons[record.GetProcessName()] : new Bitmap(16, 16), record.GetWindowTitle(), kindColumn.Items[(int)record.GetKind()]);
				processGrid.Rows[rowIndex].Tag = record.GetProcessName();
			}
		
		RefreshProcessList();
		
		processGrid.Sort(titleColumn, ListSortDirection.Ascending);

		licenceKeyTextBox.Text = LicenceKey.FormatKeyLines(AppSettings.GetLicenceKey());

		// Setting Text to an empty string on an already empty box raises no TextChanged, so the
		// handler is called by hand to show the unlicensed state.
		if (licenceKeyTextBox.Text == string.Empty) LicenceKeyTextChanged(null, null);

		showNumbersCheckBox.Checked = ViewSettings.GetShowNumbers();
		checkForUpdatesCheckBox.Checked = ViewSettings.GetCheckForUpdates();
		includePrereleaseCheckBox.Checked = ViewSettings.GetIncludePrerelease();
		
		keyboardLanguageCheckBox.Checked = ViewSettings.GetUseKeyboardLanguage();
		showWelcomeCheckBox.Checked = ViewSettings.GetShowWelcome();

		additionalCharactersTextBox.Text = ViewSettings.GetAdditionalCharactersText();

		updatingKeyText = false;
		applyButton.Enabled = false;

		keyGraphics.Dispose();
		moduleGraphics.Dispose();
	}
	private void SettingChanged(object sender, EventArgs e)
	{
		applyButton.Enabled = true;
	}
	/// <summary>
	/// Requires at least one checked key group, and at least one checked module while the modules
	/// tab is visible. On failure it warns and switches to the tab that needs fixing.
	/// </summary>
	private bool ValidateInput()
	{
		if (keyList.CheckedItems.Count == 0)
		{
			DialogResult result = MessageBox.Show(ResourceStrings.GetString(-1392399347), ResourceStrings.GetString(-1392408520), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			tabControl.SelectedTab = generalTab;
			
			return false;
		}
		
		if (moduleList.CheckedItems.Count == 0 && tabControl.TabPages.Contains(modulesTab))
		{
			MessageBox.Show(ResourceStrings.GetString(-1392410528), ResourceStrings.GetString(-1392408520), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			tabControl.SelectedTab = modulesTab;

			return false;
		}
			
		return true;
	}
	private void ApplyButtonClick(object sender, System.EventArgs e)
	{
		if (SaveSettings()) applyButton.Enabled = false;
	}
	/// <summary>
	/// Saves in order, from the licence key, through features, cache reload and a second
	/// validation, to the remaining settings. Any exception is logged where possible and reported,
	/// and returns false. Steps finished before the exception stay saved.
	/// </summary>
	private bool SaveSettings()
	{
		try
		{
			if (!ValidateInput()) return false;

			// An edited key that has not been accepted yet is not stored. Clearing the box does
			// store the empty key.
			if (licenceKeyTextBox.Text == string.Empty || keyValidated) AppSettings.SetLicenceKey(licenceKeyTextBox.Text);
			
			ApplyFeatureState();

			DataCache.Reload();

			ShowCurrentLicence();

			// The guard keeps the reformatted text from starting another remote check.
			updatingKeyText = true;
			licenceKeyTextBox.Text = LicenceKey.FormatKeyLines(AppSettings.GetLicenceKey());
			updatingKeyText = false;
			
			// Validated again because the new licence may have brought the modules tab back, and
			// it then needs a checked module.
			if (!ValidateInput()) return false;
			
			List<KeyFlag> flags = new List<KeyFlag>();
			
			foreach (ListViewItem item in keyList.CheckedItems)
				flags.Add((KeyFlag)item.Tag);
			
			ViewSettings.SaveKeyGroups(flags.ToArray());
			
			ViewSettings.SetStartWithWindows(startWithWindowsCheckBox.Checked);
			if (startWithWindowsCheckBox.Checked)
			{
				ViewSettings.UpdateStartupRegistration();
			}
			
			ViewSettings.SetBeep(beepCheckBox.Checked);
			ViewSettings.SetMute(muteCheckBox.Checked);
			ViewSettings.SetShowHints(showHintsCheckBox.Checked);
			ViewSettings.SetAlignHintsLeft(alignHintsLeftCheckBox.Checked);
			
			if (viewTilesRadio.Checked)
				ViewSettings.SetListStyle(ViewSettings.ListStyle.Tiles);
			else
				ViewSettings.SetListStyle(ViewSettings.ListStyle.List);
			
			if (unfilteredTilesRadio.Checked)
				ViewSettings.SetUnfilteredListStyle(ViewSettings.ListStyle.Tiles);
			else
				ViewSettings.SetUnfilteredListStyle(ViewSettings.ListStyle.List);

			CatalogSettings catalog = new CatalogSettings();

			List<CatalogSettings.CatalogEntry> entries = new List<CatalogSettings.CatalogEntry>();
			
			// Entries are written in list order, so the move buttons set the order that is saved.
			foreach (ListViewItem item in moduleList.Items)
			{
				CatalogSettings.CatalogEntry entry = new CatalogSettings.CatalogEntry();
				
				entry.SetName(item.Tag.ToString());
				entry.SetEnabled(item.Checked);
				
				entries.Add(entry);
			}
			
			catalog.SetEntries(entries.ToArray());

			DataCache.SaveModules(catalog);

			ViewSettings.SetDefaultInsertMode((ProcessRecord.RecordKind)(defaultModeComboBox.SelectedIndex + 1));

			List<ProcessRecord> records = new List<ProcessRecord>();

			foreach (DataGridViewRow row in processGrid.Rows)
			{
				int kindIndex = kindColumn.Items.IndexOf(row.Cells[kindColumn.Index].Value.ToString());
				
				// Rows still on kind entry 0 are kept only when LookupTables knows the process
				// name. Such a row for an unknown name is left out of the saved list.
				if (kindIndex != 0 || LookupTables.GetProcessesByName().ContainsKey(row.Tag.ToString()))
				{
					ProcessRecord record = new ProcessRecord();

					record.SetProcessName(row.Tag.ToString());
					record.SetWindowTitle(row.Cells[1].Value.ToString());
					record.SetKind((ProcessRecord.RecordKind)kindIndex);
					
					records.Add(record);
				}
			}
			
			DataCache.SaveProcesses(records);

			XmlDocument document = new XmlDocument();

			XmlElement root = document.CreateElement(ResourceStrings.GetString(-1392399312));
			document.AppendChild(root);

			// Rebuilds the icon file from the processes as saved, so icons only outlive their
			// record while the record remains and is not flagged.
			foreach (ProcessRecord record in DataCache.GetProcesses().Values)
				if (!record.GetFlagged() && processIcons.ContainsKey(record.GetProcessName()))
				{
					XmlElement node = document.CreateElement(ResourceStrings.GetString(-1392399357));
					XmlAttribute nameAttribute = document.CreateAttribute(ResourceStrings.GetString(-1392408075));

					nameAttribute.Value = record.GetProcessName();

					node.Attributes.Append(nameAttribute);
					node.InnerText = Convert.ToBase64String(ProcessRecord.ToPngBytes(processIcons[record.GetProcessName()]));

					root.AppendChild(node);
				}

			Directory.CreateDirectory(AppEnvironment.GetDataDirectory());
			document.Save(AppEnvironment.GetProcessIconsPath());

			ViewSettings.SetShowNumbers(showNumbersCheckBox.Checked);
			ViewSettings.SetCheckForUpdates(checkForUpdatesCheckBox.Checked);
			ViewSettings.SetIncludePrerelease(includePrereleaseCheckBox.Checked);

			ViewSettings.SetUseKeyboardLanguage(keyboardLanguageCheckBox.Checked);
			ViewSettings.SetShowWelcome(showWelcomeCheckBox.Checked);

			ViewSettings.SetAdditionalCharactersText(additionalCharactersTextBox.Text);

			return true;
		}
		catch (Exception ex)
		{
			try
			{
				ErrorLog.Log(ex);
			}
			catch {}
			MessageBox.Show(this, ResourceStrings.GetString(-1392399269), ResourceStrings.GetString(-1392408520), MessageBoxButtons.OK, MessageBoxIcon.Warning);

			return false;
		}
	}
	/// <summary>
	/// A disabled Apply button means nothing changed, so the form closes without saving. A failed
	/// save keeps the form open.
	/// </summary>
	private void OkButtonClick(object sender, EventArgs e)
	{
		if (applyButton.Enabled)
		{
			if (!SaveSettings()) return;

			applyButton.Enabled = false;
		}

		Close();
	}
	private void ShowHintsCheckedChanged(object sender, EventArgs e)
	{
		alignHintsLeftCheckBox.Enabled = showHintsCheckBox.Checked;
		applyButton.Enabled = true;
	}
	/// <summary>
	/// Moves focus to the kind cell of the current row and opens its drop-down. The column check
	/// ends the chain: once focus is on the kind column, the next CurrentCellChanged does nothing.
	/// </summary>
	private void BeginKindEdit()
	{
		if (processGrid.CurrentCell != null)
		{
			int columnIndex = processGrid.CurrentCell.ColumnIndex;
			
			if (columnIndex != kindColumn.Index)
			{
				processGrid.CurrentCell = processGrid.Rows[processGrid.CurrentCell.RowIndex].Cells[kindColumn.Index];
				processGrid.BeginEdit(true);
			}
		}
	}
	private void ProcessGridRowEnter(object sender, DataGridViewCellEventArgs e)
	{
	}
	private void ProcessGridCurrentCellChanged(object sender, EventArgs e)
	{
		// Deferred with BeginInvoke, because DataGridView does not allow the current cell to
		// change again while it is still raising CurrentCellChanged.
		this.BeginInvoke(new EditCallback(BeginKindEdit));
	}

    private delegate void EditCallback();
	private Dictionary<string, Image> processIcons = new Dictionary<string, Image>();
	/// <summary>
	/// Deletes the selected module's catalog, then rewrites the saved module list without that
	/// name, compared case-insensitively, and removes the list item. InitializeComponent only
	/// enables this button when exactly one module is selected and its name is not in LookupTables.
	/// </summary>
	private void RemoveModuleButtonClick(object sender, EventArgs e)
	{
		if (MessageBox.Show(ResourceStrings.GetString(-1392399052) + moduleList.SelectedItems[0].Tag.ToString() + ResourceStrings.GetString(-1392398993), ResourceStrings.GetString(-1392408520), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
		{
			string name = moduleList.SelectedItems[0].Tag.ToString();

			DataCache.DeleteCatalog(name, false);

			CatalogSettings catalog = new CatalogSettings();
			List<CatalogSettings.CatalogEntry> entries = new List<CatalogSettings.CatalogEntry>();
			
			entries.AddRange(DataCache.GetModuleList().GetEntries());
			
			foreach (CatalogSettings.CatalogEntry entry in DataCache.GetModuleList().GetEntries()) if (entry.GetName().Equals(name, StringComparison.InvariantCultureIgnoreCase)) entries.Remove(entry);
			
			catalog.SetEntries(entries.ToArray());

			DataCache.SaveModules(catalog);
			
			moduleList.Items.Remove(moduleList.SelectedItems[0]);
		}
	}
	/// <summary>
	/// The dialog result is ignored. An item is added whenever the editor ends with a non-empty
	/// profile name, checked and selected so that the new module is visible.
	/// </summary>
	private void NewModuleButtonClick(object sender, EventArgs e)
	{
		ProfileEditorForm editor = new ProfileEditorForm();
		
		DialogResult result = editor.ShowDialog();

		if (editor.CurrentProfile.GetName() != string.Empty)
		{
			ListViewItem item = moduleList.Items.Add(editor.CurrentProfile.GetName());
			
			item.Checked = true;
			item.Tag = editor.CurrentProfile.GetName();
			
			moduleList.SelectedItems.Clear();
			item.Selected = true;
			
			item.EnsureVisible();

			applyButton.Enabled = true;
		}
		editor.Dispose();
	}
	private void ModuleListItemChecked(object sender, ItemCheckedEventArgs e)
	{
		applyButton.Enabled = true;
	}
	/// <summary>
	/// Removing the item and inserting it again at index minus 1 swaps it with its neighbour. At
	/// index 0 nothing happens and Apply stays as it was.
	/// </summary>
	private void MoveUpButtonClick(object sender, EventArgs e)
	{
		ListViewItem item = moduleList.SelectedItems[0];
		int index = item.Index;
		
		if (index > 0)
		{
			moduleList.Items.Remove(item);
			moduleList.Items.Insert(index - 1, item);
			item.EnsureVisible();
			
			applyButton.Enabled = true;
		}
	}
	private void MoveDownButtonClick(object sender, EventArgs e)
	{
		ListViewItem item = moduleList.SelectedItems[0];
		int index = item.Index;

		if (index < (moduleList.Items.Count - 1))
		{
			moduleList.Items.Remove(item);
			moduleList.Items.Insert(index + 1, item);
			item.EnsureVisible();
			
			applyButton.Enabled = true;
		}
	}
	private void AdditionalCharactersTextChanged(object sender, EventArgs e)
	{
		applyButton.Enabled = true;
	}

	/// <summary>
	/// Shows the stored licence first, then judges the typed key: empty gives the stored or invalid
	/// view, and an unparsable key gives the invalid view. When code set the text (updatingKeyText
	/// true), a parsable key is accepted at once. For user edits the text is reformatted, the
	/// labels are set to a pending state, and a thread asks the web service.
	/// </summary>
	private void LicenceKeyTextChanged(object sender, EventArgs e)
	{
		string key = licenceKeyTextBox.Text;

		applyButton.Enabled = true;
		keyValidated = false;

		ShowCurrentLicence();

		if (licenceKeyTextBox.Text == string.Empty)
		{
			if (AppSettings.GetDisplayStyle() == AppSettings.DisplayStyle.Disabled)
				ShowCurrentLicence();
			else
				ShowInvalidLicence();
			
			return;
		}

		LicenceKey.LicenceInfo licence = LicenceKey.ParseLicence(licenceKeyTextBox.Text);

		if (licence == null)
		{
			ShowInvalidLicence();
			
			return;
		}

		key = LicenceKey.NormalizeKey(key);

		if (!updatingKeyText)
		{
			updatingKeyText = true;

			// Setting the text here raises this handler again while the guard is set, so that
			// nested call takes the accept-at-once branch.
			licenceKeyTextBox.Text = LicenceKey.FormatKeyLines(key);

			updatingKeyText = false;

			licenceStatusPicture.Image = ImageResources.GetBitmap13();
			licenceStatusLabel.Text = ResourceStrings.GetString(-1392398864);
			holderValueLabel.Text = ResourceStrings.GetString(-1392398815);
			expiryValueLabel.Text = ResourceStrings.GetString(-1392398815);
			licenceTypeValueLabel.Text = ResourceStrings.GetString(-1392398815);
			
			new Thread(delegate()
			{
				TypeAccentsLibrary.WebServices.winclient client = new TypeAccentsLibrary.WebServices.winclient();
				bool valid = true;

				try 
				{
					// The timeout is 15000 ms. Any exception is swallowed and leaves valid true,
					// so only an explicit negative reply records the key's hash.
					client.Timeout = 15000;
					valid = client.ValidateInstall(AppSettings.GetInstallationId(), key);
				} 
				catch 
				{
				}

				if (!valid)
				{
					// The SHA-1 hash of the normalized key is added to LookupTables once, with
					// Contains preventing duplicates.
					string hash = TypeAccentsCommon.Hash.CalculateSHA1HashForString(key);

					if (!LookupTables.GetLines().Contains(hash))
					{
						LookupTables.AppendLine(hash);

						licence = LicenceKey.ParseLicence(key);
					}
				}

				if (!this.IsDisposed && !this.Disposing)
				{
					try
					{
						this.BeginInvoke(new MethodInvoker(delegate()
						{
							// The text may have changed while the request ran. Only a result for
							// the key still in the box updates the labels and sets keyValidated.
							if (LicenceKey.NormalizeKey(this.licenceKeyTextBox.Text) == key)
							{
								this.ShowLicence(key);

								keyValidated = true;
							}
						}));
					}
					catch
					{
					}
				}
			}).Start();
			
			return;
		}

		keyValidated = true;
		ShowLicence(key);
	}
	/// <summary>
	/// Works from the stored key, not the text box. A disabled display style or an unparsable
	/// stored key shows the unlicensed view. A trial expiry of MinValue, or of the year 3000 or
	/// later, shows fixed text instead of a date.
	/// </summary>
	private void ShowCurrentLicence()
	{
		LicenceKey.LicenceInfo licence = LicenceKey.ParseLicence(AppSettings.GetLicenceKey());
		
		if (AppSettings.GetDisplayStyle() == AppSettings.DisplayStyle.Disabled || licence == null)
		{
			licenceStatusPicture.Image = ImageResources.GetBitmap16();
			licenceStatusLabel.Text = ResourceStrings.GetString(-1392398793);
			holderValueLabel.Text = ResourceStrings.GetString(-1392398837);
			
			if (AppSettings.GetTrialExpiry() == DateTime.MinValue || AppSettings.GetTrialExpiry() >= new DateTime(3000, 1, 1))
				expiryValueLabel.Text = ResourceStrings.GetString(-1392398822);
			else
				expiryValueLabel.Text = AppSettings.GetTrialExpiry().ToString(ResourceStrings.GetString(-1392398748));
			
			licenceTypeValueLabel.Text = ResourceStrings.GetString(-1392398723);
			
			buyPicture.Visible = true;
		}
		else
		{
			ShowLicence(AppSettings.GetLicenceKey());
		}
	}
	private void ShowInvalidLicence()
	{
		licenceStatusPicture.Image = ImageResources.GetBitmap07();
		licenceStatusLabel.Text = ResourceStrings.GetString(-1392398775);
		holderValueLabel.Text = string.Empty;
		expiryValueLabel.Text = string.Empty;
		licenceTypeValueLabel.Text = string.Empty;
	}
	/// <summary>
	/// The key must parse to a non-null licence. An expiry from the year 3000 onward never counts
	/// as expired. Any earlier expiry on or before the current date shows the expired image and the
	/// buy picture. For example, MinValue counts as expired and gets its own expiry text.
	/// </summary>
	private void ShowLicence(string key)
	{
		LicenceKey.LicenceInfo licence = LicenceKey.ParseLicence(key);

		if (licence.GetExpiry() < new DateTime(3000, 1, 1) && licence.GetExpiry() <= AppSettings.GetCurrentDate())
		{
			licenceStatusPicture.Image = ImageResources.GetBitmap08();
			
			licenceStatusLabel.Text = ResourceStrings.GetString(-1392398682);
			buyPicture.Visible = true;
		}
		else
		{
			licenceStatusPicture.Image = ImageResources.GetBitmap01();
			
			licenceStatusLabel.Text = ResourceStrings.GetString(-1392398664);
			buyPicture.Visible = false;
		}
		
		holderValueLabel.Text = licence.GetHolder();
		
		if (licence.GetExpiry() >= new DateTime(3000, 1, 1))
			expiryValueLabel.Text = ResourceStrings.GetString(-1392398708);
		else if (licence.GetExpiry() == DateTime.MinValue)
			expiryValueLabel.Text = ResourceStrings.GetString(-1392398696);
		else
			expiryValueLabel.Text = licence.GetExpiry().ToString(ResourceStrings.GetString(-1392398748));
		
		licenceTypeValueLabel.Text = LicenceKey.DescribeLicence(key);
	}
	/// <summary>
	/// The clipboard text is trimmed, and setting it starts the usual key handling. A warning
	/// appears when the clipboard holds no text, the trimmed text is empty, or reading it throws.
	/// </summary>
	private void PasteButtonClick(object sender, EventArgs e)
	{
		bool pasted = false;
		
		try
		{
			if (Clipboard.ContainsText())
			{
				licenceKeyTextBox.Text = Clipboard.GetText().Trim();

				if (licenceKeyTextBox.TextLength > 0) pasted = true;
			}
		}
		catch {}

		if (!pasted) MessageBox.Show(ResourceStrings.GetString(-1392398605), ResourceStrings.GetString(-1392408520), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	}
	/// <summary>
	/// Opens a help address chosen by the selected tab, with ErrorLog's query string added.
	/// Win32Exception from Process.Start is ignored, and other exceptions are logged.
	/// </summary>
	private void HelpButtonClick(object sender, EventArgs e)
	{
		try
		{
			if (tabControl.SelectedTab == generalTab)
				Process.Start(ResourceStrings.GetString(-1392398506) + ErrorLog.GetQueryString());
			else if (tabControl.SelectedTab == modulesTab)
				Process.Start(ResourceStrings.GetString(-1392398365) + ErrorLog.GetQueryString());
			else if (tabControl.SelectedTab == processesTab)
				Process.Start(ResourceStrings.GetString(-1392402386) + ErrorLog.GetQueryString());
			else if (tabControl.SelectedTab == licenceTab)
				Process.Start(ResourceStrings.GetString(-1392402362) + ErrorLog.GetQueryString());
			else if (tabControl.SelectedTab == advancedTab)
				Process.Start(ResourceStrings.GetString(-1392402287) + ErrorLog.GetQueryString());
		}
		catch (Exception ex)
		{
			if (ex != null && !(ex is System.ComponentModel.Win32Exception)) ErrorLog.Log(ex);
		}
	}
	private void AdditionalCharactersHelpLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		try
		{
			Process.Start(ResourceStrings.GetString(-1392402210) + ErrorLog.GetQueryString() + ResourceStrings.GetString(-1392402058));
		}
		catch (Exception ex)
		{
			if (ex != null && !(ex is System.ComponentModel.Win32Exception)) ErrorLog.Log(ex);
		}
	}
	/// <summary>
	/// The process list is refreshed each time the form is activated, as well as once during Load.
	/// </summary>
	private void OptionsFormActivated(object sender, EventArgs e)
	{
		RefreshProcessList();
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		
		base.Dispose(disposing);
	}
	/// <summary>
	/// Besides building the layout, this wires the behaviour: most options go to SettingChanged,
	/// and ticking key groups enables the keyboard-language box only when a space group is checked
	/// and the language map has a label. Module selection enables the edit, move and remove
	/// buttons, and move-to-top, move-to-bottom and edit are inline handlers. The grid's editing
	/// combo has SettingChanged removed before it is added, so it is attached only once.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
		this.okButton = new Button();
		this.cancelButton = new Button();
		this.applyButton = new Button();
		this.advancedTab = new TabPage();
		this.showWelcomeCheckBox = new CheckBox();
		this.keyboardLanguageCheckBox = new CheckBox();
		this.additionalCharactersHelpLink = new LinkLabel();
		this.additionalCharactersHintLabel = new Label();
		this.additionalCharactersTextBox = new TextBox();
		this.additionalCharactersLabel = new Label();
		this.includePrereleaseCheckBox = new CheckBox();
		this.checkForUpdatesCheckBox = new CheckBox();
		this.showNumbersCheckBox = new CheckBox();
		this.licenceTab = new TabPage();
		this.buyPicture = new PictureBox();
		this.licenceTypeValueLabel = new Label();
		this.expiryValueLabel = new Label();
		this.holderValueLabel = new Label();
		this.licenceTypeLabel = new Label();
		this.expiryLabel = new Label();
		this.holderLabel = new Label();
		this.licenceStatusPicture = new PictureBox();
		this.pasteButton = new Button();
		this.licenceStatusLabel = new Label();
		this.buyLinkSuffixLabel = new Label();
		this.buyLink = new LinkLabel();
		this.buyInfoLabel = new Label();
		this.licenceInfoLabel = new Label();
		this.licenceKeyTextBox = new TextBox();
		this.licenceKeyLabel = new Label();
		this.processesTab = new TabPage();
		this.defaultModeComboBox = new ComboBox();
		this.defaultModeLabel = new Label();
		this.processesInfoLabel = new Label();
		this.processGrid = new DataGridView();
		this.iconColumn = new DataGridViewImageColumn();
		this.titleColumn = new DataGridViewTextBoxColumn();
		this.kindColumn = new DataGridViewComboBoxColumn();
		this.modulesTab = new TabPage();
		this.modulesInfoLabel = new Label();
		this.moveBottomButton = new Button();
		this.moveDownButton = new Button();
		this.moveUpButton = new Button();
		this.moveTopButton = new Button();
		this.removeModuleButton = new Button();
		this.editModuleButton = new Button();
		this.newModuleButton = new Button();
		this.moreModulesButton = new Button();
		this.moduleList = new ListView();
		this.moduleColumn = new ColumnHeader();
		this.generalTab = new TabPage();
		this.unfilteredStylePanel = new Panel();
		this.unfilteredTilesRadio = new RadioButton();
		this.unfilteredListRadio = new RadioButton();
		this.viewStylePanel = new Panel();
		this.viewTilesRadio = new RadioButton();
		this.viewListRadio = new RadioButton();
		this.unfilteredStyleLabel = new Label();
		this.viewStyleLabel = new Label();
		this.alignHintsLeftCheckBox = new CheckBox();
		this.showHintsCheckBox = new CheckBox();
		this.muteCheckBox = new CheckBox();
		this.keyList = new ListView();
		this.keyColumn = new ColumnHeader();
		this.beepCheckBox = new CheckBox();
		this.keysLabel = new Label();
		this.startWithWindowsCheckBox = new CheckBox();
		this.tabControl = new TabControl();
		this.helpButton = new Button();
		this.advancedTab.SuspendLayout();
		this.licenceTab.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.buyPicture).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.licenceStatusPicture).BeginInit();
		this.processesTab.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.processGrid).BeginInit();
		this.modulesTab.SuspendLayout();
		this.generalTab.SuspendLayout();
		this.unfilteredStylePanel.SuspendLayout();
		this.viewStylePanel.SuspendLayout();
		this.tabControl.SuspendLayout();
		this.SuspendLayout();
		// 
		// okButton
		// 
		this.okButton.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
		this.okButton.Location = new System.Drawing.Point(169, 399);
		this.okButton.Name = ResourceStrings.GetString(-1392406552);
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 1;
		this.okButton.Text = ResourceStrings.GetString(-1392406540);
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += OkButtonClick;
		// 
		// cancelButton
		// 
		this.cancelButton.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
		this.cancelButton.DialogResult = DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(250, 399);
		this.cancelButton.Name = ResourceStrings.GetString(-1392410150);
		this.cancelButton.Size = new System.Drawing.Size(75, 23);
		this.cancelButton.TabIndex = 2;
		this.cancelButton.Text = ResourceStrings.GetString(-1392410070);
		this.cancelButton.UseVisualStyleBackColor = true;
		this.cancelButton.Click += CancelButtonClick;
		// 
		// applyButton
		// 
		this.applyButton.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
		this.applyButton.Enabled = false;
		this.applyButton.Location = new System.Drawing.Point(331, 399);
		this.applyButton.Name = ResourceStrings.GetString(-1392403833);
		this.applyButton.Size = new System.Drawing.Size(75, 23);
		this.applyButton.TabIndex = 3;
		this.applyButton.Text = ResourceStrings.GetString(-1392403824);
		this.applyButton.UseVisualStyleBackColor = true;
		this.applyButton.Click += ApplyButtonClick;
		// 
		// advancedTab
		// 
		this.advancedTab.Controls.Add(this.showWelcomeCheckBox);
		this.advancedTab.Controls.Add(this.keyboardLanguageCheckBox);
		this.advancedTab.Controls.Add(this.additionalCharactersHelpLink);
		this.advancedTab.Controls.Add(this.additionalCharactersHintLabel);
		this.advancedTab.Controls.Add(this.additionalCharactersTextBox);
		this.advancedTab.Controls.Add(this.additionalCharactersLabel);
		this.advancedTab.Controls.Add(this.includePrereleaseCheckBox);
		this.advancedTab.Controls.Add(this.checkForUpdatesCheckBox);
		this.advancedTab.Controls.Add(this.showNumbersCheckBox);
		this.advancedTab.Location = new System.Drawing.Point(4, 22);
		this.advancedTab.Name = ResourceStrings.GetString(-1392401866);
		this.advancedTab.Size = new System.Drawing.Size(389, 358);
		this.advancedTab.TabIndex = 4;
		this.advancedTab.Text = ResourceStrings.GetString(-1392401915);
		this.advancedTab.UseVisualStyleBackColor = true;
		// 
		// showWelcomeCheckBox
		// 
		this.showWelcomeCheckBox.Anchor = (AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
		this.showWelcomeCheckBox.Location = new System.Drawing.Point(12, 177);
		this.showWelcomeCheckBox.Margin = new Padding(3, 5, 3, 5);
		this.showWelcomeCheckBox.Name = ResourceStrings.GetString(-1392401898);
		this.showWelcomeCheckBox.Size = new System.Drawing.Size(355, 30);
		this.showWelcomeCheckBox.TabIndex = 8;
		this.showWelcomeCheckBox.Text = ResourceStrings.GetString(-1392401807);
		this.showWelcomeCheckBox.UseVisualStyleBackColor = true;
		this.showWelcomeCheckBox.CheckedChanged += SettingChanged;
		// 
		// keyboardLanguageCheckBox
		// 
		this.keyboardLanguageCheckBox.Anchor = (AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
		this.keyboardLanguageCheckBox.Location = new System.Drawing.Point(12, 137);
		this.keyboardLanguageCheckBox.Margin = new Padding(3, 5, 3, 5);
		this.keyboardLanguageCheckBox.Name = ResourceStrings.GetString(-1392401768);
		this.keyboardLanguageCheckBox.Size = new System.Drawing.Size(355, 30);
		this.keyboardLanguageCheckBox.TabIndex = 3;
		this.keyboardLanguageCheckBox.Text = ResourceStrings.GetString(-1392401667);
		this.keyboardLanguageCheckBox.UseVisualStyleBackColor = true;
		this.keyboardLanguageCheckBox.CheckedChanged += SettingChanged;
		// 
		// additionalCharactersHelpLink
		// 
		this.additionalCharactersHelpLink.Location = new System.Drawing.Point(209, 253);
		this.additionalCharactersHelpLink.Name = ResourceStrings.GetString(-1392401563);
		this.additionalCharactersHelpLink.Size = new System.Drawing.Size(59, 17);
		this.additionalCharactersHelpLink.TabIndex = 7;
		this.additionalCharactersHelpLink.TabStop = true;
		this.additionalCharactersHelpLink.Text = ResourceStrings.GetString(-1392401540);
		this.additionalCharactersHelpLink.LinkClicked += AdditionalCharactersHelpLinkClicked;
		// 
		// additionalCharactersHintLabel
		// 
		this.additionalCharactersHintLabel.Location = new System.Drawing.Point(13, 240);
		this.additionalCharactersHintLabel.Name = ResourceStrings.GetString(-1392409050);
		this.additionalCharactersHintLabel.Size = new System.Drawing.Size(365, 30);
		this.additionalCharactersHintLabel.TabIndex = 6;
		this.additionalCharactersHintLabel.Text = ResourceStrings.GetString(-1392401582);
		// 
		// additionalCharactersTextBox
		// 
		this.additionalCharactersTextBox.Location = new System.Drawing.Point(141, 218);
		this.additionalCharactersTextBox.Name = ResourceStrings.GetString(-1392401464);
		this.additionalCharactersTextBox.Size = new System.Drawing.Size(231, 20);
		this.additionalCharactersTextBox.TabIndex = 5;
		this.additionalCharactersTextBox.TextChanged += AdditionalCharactersTextChanged;
		// 
		// additionalCharactersLabel
		// 
		this.additionalCharactersLabel.AutoSize = true;
		this.additionalCharactersLabel.Location = new System.Drawing.Point(10, 221);
		this.additionalCharactersLabel.Name = ResourceStrings.GetString(-1392408289);
		this.additionalCharactersLabel.Size = new System.Drawing.Size(121, 13);
		this.additionalCharactersLabel.TabIndex = 4;
		this.additionalCharactersLabel.Text = ResourceStrings.GetString(-1392401373);
		// 
		// includePrereleaseCheckBox
		// 
		this.includePrereleaseCheckBox.Anchor = (AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
		this.includePrereleaseCheckBox.Location = new System.Drawing.Point(13, 97);
		this.includePrereleaseCheckBox.Margin = new Padding(3, 5, 3, 5);
		this.includePrereleaseCheckBox.Name = ResourceStrings.GetString(-1392401405);
		this.includePrereleaseCheckBox.Size = new System.Drawing.Size(355, 30);
		this.includePrereleaseCheckBox.TabIndex = 2;
		this.includePrereleaseCheckBox.Text = ResourceStrings.GetString(-1392401384);
		this.includePrereleaseCheckBox.UseVisualStyleBackColor = true;
		this.includePrereleaseCheckBox.CheckedChanged += SettingChanged;
		// 
		// checkForUpdatesCheckBox
		// 
		this.checkForUpdatesCheckBox.Anchor = (AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
		this.checkForUpdatesCheckBox.Location = new System.Drawing.Point(13, 57);
		this.checkForUpdatesCheckBox.Margin = new Padding(3, 5, 3, 5);
		this.checkForUpdatesCheckBox.Name = ResourceStrings.GetString(-1392401278);
		this.checkForUpdatesCheckBox.Size = new System.Drawing.Size(355, 30);
		this.checkForUpdatesCheckBox.TabIndex = 1;
		this.checkForUpdatesCheckBox.Text = ResourceStrings.GetString(-1392401176);
		this.checkForUpdatesCheckBox.UseVisualStyleBackColor = true;
		this.checkForUpdatesCheckBox.CheckedChanged += SettingChanged;
		// 
		// showNumbersCheckBox
		// 
		this.showNumbersCheckBox.Anchor = (AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
		this.showNumbersCheckBox.Location = new System.Drawing.Point(13, 17);
		this.showNumbersCheckBox.Margin = new Padding(3, 5, 3, 5);
		this.showNumbersCheckBox.Name = ResourceStrings.GetString(-1392401136);
		this.showNumbersCheckBox.Size = new System.Drawing.Size(355, 30);
		this.showNumbersCheckBox.TabIndex = 0;
		this.showNumbersCheckBox.Text = ResourceStrings.GetString(-1392401045);
		this.showNumbersCheckBox.UseVisualStyleBackColor = true;
		this.showNumbersCheckBox.CheckedChanged += SettingChanged;
		// 
		// licenceTab
		// 
		this.licenceTab.Controls.Add(this.buyPicture);
		this.licenceTab.Controls.Add(this.licenceTypeValueLabel);
		this.licenceTab.Controls.Add(this.expiryValueLabel);
		this.licenceTab.Controls.Add(this.holderValueLabel);
		this.licenceTab.Controls.Add(this.licenceTypeLabel);
		this.licenceTab.Controls.Add(this.expiryLabel);
		this.licenceTab.Controls.Add(this.holderLabel);
		this.licenceTab.Controls.Add(this.licenceStatusPicture);
		this.licenceTab.Controls.Add(this.pasteButton);
		this.licenceTab.Controls.Add(this.licenceStatusLabel);
		this.licenceTab.Controls.Add(this.buyLinkSuffixLabel);
		this.licenceTab.Controls.Add(this.buyLink);
		this.licenceTab.Controls.Add(this.buyInfoLabel);
		this.licenceTab.Controls.Add(this.licenceInfoLabel);
		this.licenceTab.Controls.Add(this.licenceKeyTextBox);
		this.licenceTab.Controls.Add(this.licenceKeyLabel);
		this.licenceTab.Location = new System.Drawing.Point(4, 22);
		this.licenceTab.Name = ResourceStrings.GetString(-1392400902);
		this.licenceTab.Size = new System.Drawing.Size(389, 358);
		this.licenceTab.TabIndex = 3;
		this.licenceTab.Text = ResourceStrings.GetString(-1392400952);
		this.licenceTab.UseVisualStyleBackColor = true;
		// 
		// buyPicture
		// 
		this.buyPicture.Cursor = Cursors.Hand;
		this.buyPicture.Image = ImageResources.GetBitmap03();
		this.buyPicture.Location = new System.Drawing.Point(93, 314);
		this.buyPicture.Name = ResourceStrings.GetString(-1392404666);
		this.buyPicture.Size = new System.Drawing.Size(109, 36);
		this.buyPicture.SizeMode = PictureBoxSizeMode.StretchImage;
		this.buyPicture.TabIndex = 15;
		this.buyPicture.TabStop = false;
		this.buyPicture.Click += delegate(object sender, EventArgs e)
		{
			try
			{
				Process.Start(ResourceStrings.GetString(-1392402101) + ErrorLog.GetQueryString());
			}
			catch (Exception ex)
			{
				if (ex != null && !(ex is System.ComponentModel.Win32Exception)) ErrorLog.Log(ex);
			}
		};
		this.buyPicture.MouseEnter += delegate(object sender, EventArgs e)
		{
			this.buyPicture.Image = ImageResources.GetBitmap04();
		};
		this.buyPicture.MouseLeave += delegate(object sender, EventArgs e)
		{
			this.buyPicture.Image = ImageResources.GetBitmap03();
		};
		// 
		// licenceTypeValueLabel
		// 
		this.licenceTypeValueLabel.AutoSize = true;
		this.licenceTypeValueLabel.Location = new System.Drawing.Point(185, 290);
		this.licenceTypeValueLabel.Margin = new Padding(3, 6, 3, 0);
		this.licenceTypeValueLabel.Name = ResourceStrings.GetString(-1392400936);
		this.licenceTypeValueLabel.Size = new System.Drawing.Size(31, 13);
		this.licenceTypeValueLabel.TabIndex = 14;
		this.licenceTypeValueLabel.Text = ResourceStrings.GetString(-1392400845);
		// 
		// expiryValueLabel
		// 
		this.expiryValueLabel.AutoSize = true;
		this.expiryValueLabel.Location = new System.Drawing.Point(185, 273);
		this.expiryValueLabel.Margin = new Padding(3, 6, 3, 0);
		this.expiryValueLabel.Name = ResourceStrings.GetString(-1392400840);
		this.expiryValueLabel.Size = new System.Drawing.Size(41, 13);
		this.expiryValueLabel.TabIndex = 13;
		this.expiryValueLabel.Text = ResourceStrings.GetString(-1392400880);
		// 
		// holderValueLabel
		// 
		this.holderValueLabel.AutoSize = true;
		this.holderValueLabel.Location = new System.Drawing.Point(185, 256);
		this.holderValueLabel.Margin = new Padding(3, 6, 3, 0);
		this.holderValueLabel.Name = ResourceStrings.GetString(-1392400798);
		this.holderValueLabel.Size = new System.Drawing.Size(35, 13);
		this.holderValueLabel.TabIndex = 12;
		this.holderValueLabel.Text = ResourceStrings.GetString(-1392400779);
		// 
		// licenceTypeLabel
		// 
		this.licenceTypeLabel.AutoSize = true;
		this.licenceTypeLabel.Location = new System.Drawing.Point(95, 290);
		this.licenceTypeLabel.Margin = new Padding(3, 6, 3, 0);
		this.licenceTypeLabel.Name = ResourceStrings.GetString(-1392400830);
		this.licenceTypeLabel.Size = new System.Drawing.Size(71, 13);
		this.licenceTypeLabel.TabIndex = 11;
		this.licenceTypeLabel.Text = ResourceStrings.GetString(-1392400820);
		// 
		// expiryLabel
		// 
		this.expiryLabel.AutoSize = true;
		this.expiryLabel.Location = new System.Drawing.Point(95, 273);
		this.expiryLabel.Margin = new Padding(3, 6, 3, 0);
		this.expiryLabel.Name = ResourceStrings.GetString(-1392400736);
		this.expiryLabel.Size = new System.Drawing.Size(84, 13);
		this.expiryLabel.TabIndex = 10;
		this.expiryLabel.Text = ResourceStrings.GetString(-1392400718);
		// 
		// holderLabel
		// 
		this.holderLabel.AutoSize = true;
		this.holderLabel.Location = new System.Drawing.Point(95, 256);
		this.holderLabel.Margin = new Padding(3, 6, 3, 0);
		this.holderLabel.Name = ResourceStrings.GetString(-1392400757);
		this.holderLabel.Size = new System.Drawing.Size(66, 13);
		this.holderLabel.TabIndex = 9;
		this.holderLabel.Text = ResourceStrings.GetString(-1392400747);
		// 
		// licenceStatusPicture
		// 
		this.licenceStatusPicture.Location = new System.Drawing.Point(62, 228);
		this.licenceStatusPicture.Name = ResourceStrings.GetString(-1392400662);
		this.licenceStatusPicture.Size = new System.Drawing.Size(16, 16);
		this.licenceStatusPicture.SizeMode = PictureBoxSizeMode.StretchImage;
		this.licenceStatusPicture.TabIndex = 8;
		this.licenceStatusPicture.TabStop = false;
		// 
		// pasteButton
		// 
		this.pasteButton.Location = new System.Drawing.Point(259, 113);
		this.pasteButton.Name = ResourceStrings.GetString(-1392400701);
		this.pasteButton.Size = new System.Drawing.Size(123, 23);
		this.pasteButton.TabIndex = 7;
		this.pasteButton.Text = ResourceStrings.GetString(-1392400683);
		this.pasteButton.UseVisualStyleBackColor = true;
		this.pasteButton.Click += PasteButtonClick;
		// 
		// licenceStatusLabel
		// 
		this.licenceStatusLabel.Font = new Font(ResourceStrings.GetString(-1392410323), 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
		this.licenceStatusLabel.Location = new System.Drawing.Point(95, 230);
		this.licenceStatusLabel.Name = ResourceStrings.GetString(-1392400596);
		this.licenceStatusLabel.Size = new System.Drawing.Size(234, 16);
		this.licenceStatusLabel.TabIndex = 6;
		this.licenceStatusLabel.Text = ResourceStrings.GetString(-1392400635);
		// 
		// buyLinkSuffixLabel
		// 
		this.buyLinkSuffixLabel.AutoSize = true;
		this.buyLinkSuffixLabel.Location = new System.Drawing.Point(118, 188);
		this.buyLinkSuffixLabel.Name = ResourceStrings.GetString(-1392400616);
		this.buyLinkSuffixLabel.Size = new System.Drawing.Size(65, 13);
		this.buyLinkSuffixLabel.TabIndex = 5;
		this.buyLinkSuffixLabel.Text = ResourceStrings.GetString(-1392400534);
		// 
		// buyLink
		// 
		this.buyLink.Location = new System.Drawing.Point(68, 188);
		this.buyLink.Name = ResourceStrings.GetString(-1392400516);
		this.buyLink.Size = new System.Drawing.Size(53, 17);
		this.buyLink.TabIndex = 4;
		this.buyLink.TabStop = true;
		this.buyLink.Text = ResourceStrings.GetString(-1392400557);
		this.buyLink.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start(ResourceStrings.GetString(-1392402042) + ErrorLog.GetQueryString());
			}
			catch (Exception ex)
			{
				if (ex != null && !(ex is System.ComponentModel.Win32Exception)) ErrorLog.Log(ex);
			}
		};
		// 
		// buyInfoLabel
		// 
		this.buyInfoLabel.Location = new System.Drawing.Point(4, 175);
		this.buyInfoLabel.Name = ResourceStrings.GetString(-1392400478);
		this.buyInfoLabel.Size = new System.Drawing.Size(381, 30);
		this.buyInfoLabel.TabIndex = 3;
		this.buyInfoLabel.Text = ResourceStrings.GetString(-1392400468);
		// 
		// licenceInfoLabel
		// 
		this.licenceInfoLabel.Location = new System.Drawing.Point(5, 143);
		this.licenceInfoLabel.Name = ResourceStrings.GetString(-1392400435);
		this.licenceInfoLabel.Size = new System.Drawing.Size(381, 30);
		this.licenceInfoLabel.TabIndex = 2;
		this.licenceInfoLabel.Text = ResourceStrings.GetString(-1392400417);
		// 
		// licenceKeyTextBox
		// 
		this.licenceKeyTextBox.Font = new Font(ResourceStrings.GetString(-1392396211), 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.licenceKeyTextBox.Location = new System.Drawing.Point(8, 32);
		this.licenceKeyTextBox.Margin = new Padding(8, 8, 8, 10);
		this.licenceKeyTextBox.Multiline = true;
		this.licenceKeyTextBox.Name = ResourceStrings.GetString(-1392396128);
		this.licenceKeyTextBox.ScrollBars = ScrollBars.Vertical;
		this.licenceKeyTextBox.Size = new System.Drawing.Size(373, 80);
		this.licenceKeyTextBox.TabIndex = 1;
		this.licenceKeyTextBox.TextChanged += LicenceKeyTextChanged;
		// 
		// licenceKeyLabel
		// 
		this.licenceKeyLabel.AutoSize = true;
		this.licenceKeyLabel.Location = new System.Drawing.Point(5, 11);
		this.licenceKeyLabel.Margin = new Padding(8, 0, 3, 0);
		this.licenceKeyLabel.Name = ResourceStrings.GetString(-1392396105);
		this.licenceKeyLabel.Size = new System.Drawing.Size(101, 13);
		this.licenceKeyLabel.TabIndex = 0;
		this.licenceKeyLabel.Text = ResourceStrings.GetString(-1392396158);
		// 
		// processesTab
		// 
		this.processesTab.Controls.Add(this.defaultModeComboBox);
		this.processesTab.Controls.Add(this.defaultModeLabel);
		this.processesTab.Controls.Add(this.processesInfoLabel);
		this.processesTab.Controls.Add(this.processGrid);
		this.processesTab.Location = new System.Drawing.Point(4, 22);
		this.processesTab.Name = ResourceStrings.GetString(-1392396135);
		this.processesTab.Padding = new Padding(3);
		this.processesTab.Size = new System.Drawing.Size(389, 358);
		this.processesTab.TabIndex = 2;
		this.processesTab.Text = ResourceStrings.GetString(-1392396044);
		this.processesTab.UseVisualStyleBackColor = true;
		// 
		// defaultModeComboBox
		// 
		this.defaultModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.defaultModeComboBox.FormattingEnabled = true;
		this.defaultModeComboBox.Items.AddRange(new object[] {
			ResourceStrings.GetString(-1392396080),
			ResourceStrings.GetString(-1392395986),
			ResourceStrings.GetString(-1392396017)
		});
		this.defaultModeComboBox.Location = new System.Drawing.Point(73, 73);
		this.defaultModeComboBox.Name = ResourceStrings.GetString(-1392395918);
		this.defaultModeComboBox.Size = new System.Drawing.Size(172, 21);
		this.defaultModeComboBox.TabIndex = 4;
		this.defaultModeComboBox.SelectedIndexChanged += SettingChanged;
		// 
		// defaultModeLabel
		// 
		this.defaultModeLabel.AutoSize = true;
		this.defaultModeLabel.Location = new System.Drawing.Point(8, 76);
		this.defaultModeLabel.Name = ResourceStrings.GetString(-1392409359);
		this.defaultModeLabel.Size = new System.Drawing.Size(59, 13);
		this.defaultModeLabel.TabIndex = 3;
		this.defaultModeLabel.Text = ResourceStrings.GetString(-1392395953);
		// 
		// processesInfoLabel
		// 
		this.processesInfoLabel.Location = new System.Drawing.Point(8, 8);
		this.processesInfoLabel.Margin = new Padding(8);
		this.processesInfoLabel.Name = ResourceStrings.GetString(-1392408416);
		this.processesInfoLabel.Size = new System.Drawing.Size(373, 60);
		this.processesInfoLabel.TabIndex = 2;
		this.processesInfoLabel.Text = resources.GetString(ResourceStrings.GetString(-1392395939));
		// 
		// processGrid
		// 
		this.processGrid.AllowUserToAddRows = false;
		this.processGrid.AllowUserToDeleteRows = false;
		this.processGrid.AllowUserToResizeRows = false;
		this.processGrid.BackgroundColor = SystemColors.Window;
		this.processGrid.BorderStyle = BorderStyle.Fixed3D;
		this.processGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		this.processGrid.Columns.AddRange(new DataGridViewColumn[] {
			this.iconColumn,
			this.titleColumn,
			this.kindColumn
		});
		this.processGrid.EditMode = DataGridViewEditMode.EditOnEnter;
		this.processGrid.Location = new System.Drawing.Point(11, 109);
		this.processGrid.Margin = new Padding(8);
		this.processGrid.MultiSelect = false;
		this.processGrid.Name = ResourceStrings.GetString(-1392395853);
		this.processGrid.RowHeadersVisible = false;
		this.processGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
		this.processGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		this.processGrid.Size = new System.Drawing.Size(367, 238);
		this.processGrid.TabIndex = 0;
		this.processGrid.CellBeginEdit += delegate(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (this.kindComboBox != null) this.kindComboBox.SelectedIndexChanged -= this.SettingChanged;
		};
		this.processGrid.CurrentCellChanged += ProcessGridCurrentCellChanged;
		this.processGrid.EditingControlShowing += delegate(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if (e.Control is ComboBox)
			{
				this.kindComboBox = (ComboBox)e.Control;
				
				((ComboBox)e.Control).SelectedIndexChanged -= this.SettingChanged;
				((ComboBox)e.Control).SelectedIndexChanged += this.SettingChanged;
			}
		};
		this.processGrid.RowEnter += ProcessGridRowEnter;
		// 
		// iconColumn
		// 
		this.iconColumn.HeaderText = string.Empty;
		this.iconColumn.Name = ResourceStrings.GetString(-1392395897);
		this.iconColumn.ReadOnly = true;
		this.iconColumn.Width = 25;
		// 
		// titleColumn
		// 
		this.titleColumn.HeaderText = ResourceStrings.GetString(-1392395887);
		this.titleColumn.Name = ResourceStrings.GetString(-1392395801);
		this.titleColumn.ReadOnly = true;
		this.titleColumn.Width = 180;
		// 
		// kindColumn
		// 
		this.kindColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		this.kindColumn.DisplayStyleForCurrentCellOnly = true;
		this.kindColumn.DropDownWidth = 150;
		this.kindColumn.HeaderText = ResourceStrings.GetString(-1392395782);
		this.kindColumn.Items.AddRange(new object[] {
			ResourceStrings.GetString(-1392401888),
			ResourceStrings.GetString(-1392396080),
			ResourceStrings.GetString(-1392395986),
			ResourceStrings.GetString(-1392396017)
		});
		this.kindColumn.Name = ResourceStrings.GetString(-1392395831);
		// 
		// modulesTab
		// 
		this.modulesTab.Controls.Add(this.modulesInfoLabel);
		this.modulesTab.Controls.Add(this.moveBottomButton);
		this.modulesTab.Controls.Add(this.moveDownButton);
		this.modulesTab.Controls.Add(this.moveUpButton);
		this.modulesTab.Controls.Add(this.moveTopButton);
		this.modulesTab.Controls.Add(this.removeModuleButton);
		this.modulesTab.Controls.Add(this.editModuleButton);
		this.modulesTab.Controls.Add(this.newModuleButton);
		this.modulesTab.Controls.Add(this.moreModulesButton);
		this.modulesTab.Controls.Add(this.moduleList);
		this.modulesTab.Location = new System.Drawing.Point(4, 22);
		this.modulesTab.Name = ResourceStrings.GetString(-1392395810);
		this.modulesTab.Padding = new Padding(3);
		this.modulesTab.Size = new System.Drawing.Size(389, 358);
		this.modulesTab.TabIndex = 1;
		this.modulesTab.Text = ResourceStrings.GetString(-1392410455);
		this.modulesTab.UseVisualStyleBackColor = true;
		// 
		// modulesInfoLabel
		// 
		this.modulesInfoLabel.Location = new System.Drawing.Point(11, 11);
		this.modulesInfoLabel.Name = ResourceStrings.GetString(-1392408354);
		this.modulesInfoLabel.Size = new System.Drawing.Size(367, 44);
		this.modulesInfoLabel.TabIndex = 9;
		this.modulesInfoLabel.Text = resources.GetString(ResourceStrings.GetString(-1392395732));
		// 
		// moveBottomButton
		// 
		this.moveBottomButton.Enabled = false;
		this.moveBottomButton.Location = new System.Drawing.Point(280, 317);
		this.moveBottomButton.Margin = new Padding(8, 2, 8, 2);
		this.moveBottomButton.Name = ResourceStrings.GetString(-1392406737);
		this.moveBottomButton.Size = new System.Drawing.Size(98, 30);
		this.moveBottomButton.TabIndex = 8;
		this.moveBottomButton.Text = ResourceStrings.GetString(-1392406773);
		this.moveBottomButton.UseVisualStyleBackColor = true;
		this.moveBottomButton.Click += delegate(object sender, EventArgs e)
		{
			ListViewItem item = moduleList.SelectedItems[0];
			int index = item.Index;
			
			if (index < (moduleList.Items.Count - 1))
			{
				moduleList.Items.Remove(item);
				moduleList.Items.Insert(moduleList.Items.Count, item);
				item.EnsureVisible();
				
				applyButton.Enabled = true;
			}
		};
		// 
		// moveDownButton
		// 
		this.moveDownButton.Enabled = false;
		this.moveDownButton.Location = new System.Drawing.Point(280, 283);
		this.moveDownButton.Margin = new Padding(8, 2, 8, 2);
		this.moveDownButton.Name = ResourceStrings.GetString(-1392406754);
		this.moveDownButton.Size = new System.Drawing.Size(98, 30);
		this.moveDownButton.TabIndex = 7;
		this.moveDownButton.Text = ResourceStrings.GetString(-1392406668);
		this.moveDownButton.UseVisualStyleBackColor = true;
		this.moveDownButton.Click += MoveDownButtonClick;
		// 
		// moveUpButton
		// 
		this.moveUpButton.Enabled = false;
		this.moveUpButton.Location = new System.Drawing.Point(280, 249);
		this.moveUpButton.Margin = new Padding(8, 2, 8, 2);
		this.moveUpButton.Name = ResourceStrings.GetString(-1392406716);
		this.moveUpButton.Size = new System.Drawing.Size(98, 30);
		this.moveUpButton.TabIndex = 6;
		this.moveUpButton.Text = ResourceStrings.GetString(-1392406692);
		this.moveUpButton.UseVisualStyleBackColor = true;
		this.moveUpButton.Click += MoveUpButtonClick;
		// 
		// moveTopButton
		// 
		this.moveTopButton.Enabled = false;
		this.moveTopButton.Location = new System.Drawing.Point(280, 215);
		this.moveTopButton.Margin = new Padding(8, 2, 8, 2);
		this.moveTopButton.Name = ResourceStrings.GetString(-1392406610);
		this.moveTopButton.Size = new System.Drawing.Size(98, 30);
		this.moveTopButton.TabIndex = 5;
		this.moveTopButton.Text = ResourceStrings.GetString(-1392406651);
		this.moveTopButton.UseVisualStyleBackColor = true;
		this.moveTopButton.Click += delegate(object sender, EventArgs e)
		{
			ListViewItem item = moduleList.SelectedItems[0];
			int index = item.Index;
			
			if (index > 0)
			{
				moduleList.Items.Remove(item);
				moduleList.Items.Insert(0, item);
				item.EnsureVisible();
				
				applyButton.Enabled = true;
			}
		};
		// 
		// removeModuleButton
		// 
		this.removeModuleButton.Enabled = false;
		this.removeModuleButton.Location = new System.Drawing.Point(280, 173);
		this.removeModuleButton.Margin = new Padding(8, 2, 8, 2);
		this.removeModuleButton.Name = ResourceStrings.GetString(-1392395774);
		this.removeModuleButton.Size = new System.Drawing.Size(98, 30);
		this.removeModuleButton.TabIndex = 4;
		this.removeModuleButton.Text = ResourceStrings.GetString(-1392395750);
		this.removeModuleButton.UseVisualStyleBackColor = true;
		this.removeModuleButton.Click += RemoveModuleButtonClick;
		// 
		// editModuleButton
		// 
		this.editModuleButton.Enabled = false;
		this.editModuleButton.Location = new System.Drawing.Point(280, 139);
		this.editModuleButton.Margin = new Padding(8, 2, 8, 2);
		this.editModuleButton.Name = ResourceStrings.GetString(-1392395668);
		this.editModuleButton.Size = new System.Drawing.Size(98, 30);
		this.editModuleButton.TabIndex = 3;
		this.editModuleButton.Text = ResourceStrings.GetString(-1392403359);
		this.editModuleButton.UseVisualStyleBackColor = true;
		this.editModuleButton.Click += delegate(object sender, EventArgs e)
		{
			if (this.moduleList.SelectedItems.Count == 1)
				using (ProfileEditorForm editor = new ProfileEditorForm(this.moduleList.SelectedItems[0].Tag.ToString())) editor.ShowDialog();
		};
		// 
		// newModuleButton
		// 
		this.newModuleButton.Location = new System.Drawing.Point(280, 105);
		this.newModuleButton.Margin = new Padding(8, 2, 8, 2);
		this.newModuleButton.Name = ResourceStrings.GetString(-1392395706);
		this.newModuleButton.Size = new System.Drawing.Size(98, 30);
		this.newModuleButton.TabIndex = 2;
		this.newModuleButton.Text = ResourceStrings.GetString(-1392404123);
		this.newModuleButton.UseVisualStyleBackColor = true;
		this.newModuleButton.Click += NewModuleButtonClick;
		// 
		// moreModulesButton
		// 
		this.moreModulesButton.Location = new System.Drawing.Point(280, 63);
		this.moreModulesButton.Margin = new Padding(8, 2, 8, 2);
		this.moreModulesButton.Name = ResourceStrings.GetString(-1392395687);
		this.moreModulesButton.Size = new System.Drawing.Size(98, 30);
		this.moreModulesButton.TabIndex = 1;
		this.moreModulesButton.Text = ResourceStrings.GetString(-1392395593);
		this.moreModulesButton.UseVisualStyleBackColor = true;
		this.moreModulesButton.Click += MoreModulesButtonClick;
		// 
		// moduleList
		// 
		this.moduleList.CheckBoxes = true;
		this.moduleList.Columns.AddRange(new ColumnHeader[] {
			this.moduleColumn
		});
		this.moduleList.FullRowSelect = true;
		this.moduleList.HeaderStyle = ColumnHeaderStyle.None;
		this.moduleList.HideSelection = false;
		this.moduleList.Location = new System.Drawing.Point(11, 63);
		this.moduleList.Margin = new Padding(8, 8, 3, 8);
		this.moduleList.Name = ResourceStrings.GetString(-1392406629);
		this.moduleList.Size = new System.Drawing.Size(258, 284);
		this.moduleList.TabIndex = 0;
		this.moduleList.UseCompatibleStateImageBehavior = false;
		this.moduleList.View = View.Details;
		this.moduleList.ItemChecked += ModuleListItemChecked;
		this.moduleList.SelectedIndexChanged += delegate(object sender, EventArgs e)
		{
			this.editModuleButton.Enabled = this.moduleList.SelectedItems.Count == 1 && AppSettings.GetFeatures().CanEditModules;
			this.moveBottomButton.Enabled = this.moduleList.SelectedItems.Count == 1;
			this.moveDownButton.Enabled = this.moduleList.SelectedItems.Count == 1;
			this.moveTopButton.Enabled = this.moduleList.SelectedItems.Count == 1;
			this.moveUpButton.Enabled = this.moduleList.SelectedItems.Count == 1;
			this.removeModuleButton.Enabled = this.moduleList.SelectedItems.Count == 1 && !LookupTables.GetModulesByName().ContainsKey(this.moduleList.SelectedItems[0].Tag.ToString());
		};
		// 
		// moduleColumn
		// 
		this.moduleColumn.Width = 232;
		// 
		// generalTab
		// 
		this.generalTab.Controls.Add(this.unfilteredStylePanel);
		this.generalTab.Controls.Add(this.viewStylePanel);
		this.generalTab.Controls.Add(this.unfilteredStyleLabel);
		this.generalTab.Controls.Add(this.viewStyleLabel);
		this.generalTab.Controls.Add(this.alignHintsLeftCheckBox);
		this.generalTab.Controls.Add(this.showHintsCheckBox);
		this.generalTab.Controls.Add(this.muteCheckBox);
		this.generalTab.Controls.Add(this.keyList);
		this.generalTab.Controls.Add(this.beepCheckBox);
		this.generalTab.Controls.Add(this.keysLabel);
		this.generalTab.Controls.Add(this.startWithWindowsCheckBox);
		this.generalTab.Location = new System.Drawing.Point(4, 22);
		this.generalTab.Name = ResourceStrings.GetString(-1392395640);
		this.generalTab.Padding = new Padding(14);
		this.generalTab.Size = new System.Drawing.Size(389, 358);
		this.generalTab.TabIndex = 0;
		this.generalTab.Text = ResourceStrings.GetString(-1392395624);
		this.generalTab.UseVisualStyleBackColor = true;
		// 
		// unfilteredStylePanel
		// 
		this.unfilteredStylePanel.Controls.Add(this.unfilteredTilesRadio);
		this.unfilteredStylePanel.Controls.Add(this.unfilteredListRadio);
		this.unfilteredStylePanel.Location = new System.Drawing.Point(186, 256);
		this.unfilteredStylePanel.Name = ResourceStrings.GetString(-1392409125);
		this.unfilteredStylePanel.Size = new System.Drawing.Size(141, 17);
		this.unfilteredStylePanel.TabIndex = 13;
		// 
		// unfilteredTilesRadio
		// 
		this.unfilteredTilesRadio.AutoSize = true;
		this.unfilteredTilesRadio.Location = new System.Drawing.Point(0, 0);
		this.unfilteredTilesRadio.Name = ResourceStrings.GetString(-1392395542);
		this.unfilteredTilesRadio.Size = new System.Drawing.Size(47, 17);
		this.unfilteredTilesRadio.TabIndex = 10;
		this.unfilteredTilesRadio.TabStop = true;
		this.unfilteredTilesRadio.Text = ResourceStrings.GetString(-1392395575);
		this.unfilteredTilesRadio.UseVisualStyleBackColor = true;
		this.unfilteredTilesRadio.CheckedChanged += SettingChanged;
		// 
		// unfilteredListRadio
		// 
		this.unfilteredListRadio.AutoSize = true;
		this.unfilteredListRadio.Location = new System.Drawing.Point(66, 0);
		this.unfilteredListRadio.Name = ResourceStrings.GetString(-1392395563);
		this.unfilteredListRadio.Size = new System.Drawing.Size(41, 17);
		this.unfilteredListRadio.TabIndex = 11;
		this.unfilteredListRadio.TabStop = true;
		this.unfilteredListRadio.Text = ResourceStrings.GetString(-1392395467);
		this.unfilteredListRadio.UseVisualStyleBackColor = true;
		this.unfilteredListRadio.CheckedChanged += SettingChanged;
		// 
		// viewStylePanel
		// 
		this.viewStylePanel.Controls.Add(this.viewTilesRadio);
		this.viewStylePanel.Controls.Add(this.viewListRadio);
		this.viewStylePanel.Location = new System.Drawing.Point(186, 227);
		this.viewStylePanel.Name = ResourceStrings.GetString(-1392406589);
		this.viewStylePanel.Size = new System.Drawing.Size(141, 17);
		this.viewStylePanel.TabIndex = 12;
		// 
		// viewTilesRadio
		// 
		this.viewTilesRadio.AutoSize = true;
		this.viewTilesRadio.Location = new System.Drawing.Point(0, 0);
		this.viewTilesRadio.Name = ResourceStrings.GetString(-1392395518);
		this.viewTilesRadio.Size = new System.Drawing.Size(47, 17);
		this.viewTilesRadio.TabIndex = 10;
		this.viewTilesRadio.TabStop = true;
		this.viewTilesRadio.Text = ResourceStrings.GetString(-1392395575);
		this.viewTilesRadio.UseVisualStyleBackColor = true;
		this.viewTilesRadio.CheckedChanged += SettingChanged;
		// 
		// viewListRadio
		// 
		this.viewListRadio.AutoSize = true;
		this.viewListRadio.Location = new System.Drawing.Point(66, 0);
		this.viewListRadio.Name = ResourceStrings.GetString(-1392395423);
		this.viewListRadio.Size = new System.Drawing.Size(41, 17);
		this.viewListRadio.TabIndex = 11;
		this.viewListRadio.TabStop = true;
		this.viewListRadio.Text = ResourceStrings.GetString(-1392395467);
		this.viewListRadio.UseVisualStyleBackColor = true;
		this.viewListRadio.CheckedChanged += SettingChanged;
		// 
		// unfilteredStyleLabel
		// 
		this.unfilteredStyleLabel.AutoSize = true;
		this.unfilteredStyleLabel.Location = new System.Drawing.Point(17, 258);
		this.unfilteredStyleLabel.Name = ResourceStrings.GetString(-1392395455);
		this.unfilteredStyleLabel.Size = new System.Drawing.Size(134, 13);
		this.unfilteredStyleLabel.TabIndex = 8;
		this.unfilteredStyleLabel.Text = ResourceStrings.GetString(-1392395353);
		// 
		// viewStyleLabel
		// 
		this.viewStyleLabel.AutoSize = true;
		this.viewStyleLabel.Location = new System.Drawing.Point(17, 229);
		this.viewStyleLabel.Name = ResourceStrings.GetString(-1392395388);
		this.viewStyleLabel.Size = new System.Drawing.Size(134, 13);
		this.viewStyleLabel.TabIndex = 7;
		this.viewStyleLabel.Text = ResourceStrings.GetString(-1392395286);
		// 
		// alignHintsLeftCheckBox
		// 
		this.alignHintsLeftCheckBox.Location = new System.Drawing.Point(36, 321);
		this.alignHintsLeftCheckBox.Margin = new Padding(3, 5, 3, 5);
		this.alignHintsLeftCheckBox.Name = ResourceStrings.GetString(-1392395313);
		this.alignHintsLeftCheckBox.Size = new System.Drawing.Size(182, 19);
		this.alignHintsLeftCheckBox.TabIndex = 6;
		this.alignHintsLeftCheckBox.Text = ResourceStrings.GetString(-1392395219);
		this.alignHintsLeftCheckBox.UseVisualStyleBackColor = true;
		this.alignHintsLeftCheckBox.CheckedChanged += SettingChanged;
		// 
		// showHintsCheckBox
		// 
		this.showHintsCheckBox.Location = new System.Drawing.Point(17, 285);
		this.showHintsCheckBox.Margin = new Padding(3, 5, 3, 5);
		this.showHintsCheckBox.Name = ResourceStrings.GetString(-1392395247);
		this.showHintsCheckBox.Size = new System.Drawing.Size(355, 30);
		this.showHintsCheckBox.TabIndex = 5;
		this.showHintsCheckBox.Text = ResourceStrings.GetString(-1392395153);
		this.showHintsCheckBox.UseVisualStyleBackColor = true;
		this.showHintsCheckBox.CheckedChanged += ShowHintsCheckedChanged;
		// 
		// muteCheckBox
		// 
		this.muteCheckBox.Location = new System.Drawing.Point(17, 185);
		this.muteCheckBox.Margin = new Padding(3, 5, 3, 5);
		this.muteCheckBox.Name = ResourceStrings.GetString(-1392395119);
		this.muteCheckBox.Size = new System.Drawing.Size(355, 34);
		this.muteCheckBox.TabIndex = 4;
		this.muteCheckBox.Text = ResourceStrings.GetString(-1392399512);
		this.muteCheckBox.UseVisualStyleBackColor = true;
		this.muteCheckBox.CheckedChanged += SettingChanged;
		// 
		// keyList
		// 
		this.keyList.CheckBoxes = true;
		this.keyList.Columns.AddRange(new ColumnHeader[] {
			this.keyColumn
		});
		this.keyList.HeaderStyle = ColumnHeaderStyle.None;
		this.keyList.HideSelection = false;
		this.keyList.Location = new System.Drawing.Point(89, 17);
		this.keyList.Name = ResourceStrings.GetString(-1392395023);
		this.keyList.Size = new System.Drawing.Size(283, 97);
		this.keyList.TabIndex = 1;
		this.keyList.UseCompatibleStateImageBehavior = false;
		this.keyList.View = View.Details;
		this.keyList.ItemChecked += delegate(object sender, ItemCheckedEventArgs e)
		{
			this.applyButton.Enabled = true;
			
			bool spaceSelected = false;
			
			foreach (ListViewItem item in this.keyList.CheckedItems)
			{
				if ((KeyFlag)item.Tag == KeyFlag.SPACE_GREEK || (KeyFlag)item.Tag == KeyFlag.SPACE_CYRILLIC)
				{
					spaceSelected = true;
					break;
				}
			}

			this.keyboardLanguageCheckBox.Enabled = spaceSelected && DataCache.GetKeyboardLanguageMap().GetLabel() != string.Empty;
		};
		// 
		// beepCheckBox
		// 
		this.beepCheckBox.Location = new System.Drawing.Point(17, 156);
		this.beepCheckBox.Margin = new Padding(3, 5, 3, 5);
		this.beepCheckBox.Name = ResourceStrings.GetString(-1392395068);
		this.beepCheckBox.Size = new System.Drawing.Size(355, 19);
		this.beepCheckBox.TabIndex = 3;
		this.beepCheckBox.Text = ResourceStrings.GetString(-1392395042);
		this.beepCheckBox.UseVisualStyleBackColor = true;
		this.beepCheckBox.CheckedChanged += SettingChanged;
		// 
		// keysLabel
		// 
		this.keysLabel.AutoSize = true;
		this.keysLabel.Location = new System.Drawing.Point(17, 20);
		this.keysLabel.Name = ResourceStrings.GetString(-1392408478);
		this.keysLabel.Size = new System.Drawing.Size(66, 13);
		this.keysLabel.TabIndex = 0;
		this.keysLabel.Text = ResourceStrings.GetString(-1392394977);
		// 
		// startWithWindowsCheckBox
		// 
		this.startWithWindowsCheckBox.Location = new System.Drawing.Point(17, 127);
		this.startWithWindowsCheckBox.Margin = new Padding(3, 5, 3, 5);
		this.startWithWindowsCheckBox.Name = ResourceStrings.GetString(-1392394900);
		this.startWithWindowsCheckBox.Size = new System.Drawing.Size(355, 19);
		this.startWithWindowsCheckBox.TabIndex = 2;
		this.startWithWindowsCheckBox.Text = ResourceStrings.GetString(-1392394942);
		this.startWithWindowsCheckBox.UseVisualStyleBackColor = true;
		this.startWithWindowsCheckBox.CheckedChanged += SettingChanged;
		// 
		// tabControl
		// 
		this.tabControl.Anchor = (AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
					| AnchorStyles.Left) 
					| AnchorStyles.Right));
		this.tabControl.Controls.Add(this.generalTab);
		this.tabControl.Controls.Add(this.modulesTab);
		this.tabControl.Controls.Add(this.processesTab);
		this.tabControl.Controls.Add(this.licenceTab);
		this.tabControl.Controls.Add(this.advancedTab);
		this.tabControl.Location = new System.Drawing.Point(9, 9);
		this.tabControl.Margin = new Padding(0);
		this.tabControl.Name = ResourceStrings.GetString(-1392394880);
		this.tabControl.SelectedIndex = 0;
		this.tabControl.Size = new System.Drawing.Size(397, 384);
		this.tabControl.TabIndex = 0;
		// 
		// helpButton
		// 
		this.helpButton.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
		this.helpButton.Location = new System.Drawing.Point(9, 399);
		this.helpButton.Name = ResourceStrings.GetString(-1392394858);
		this.helpButton.Size = new System.Drawing.Size(75, 23);
		this.helpButton.TabIndex = 4;
		this.helpButton.Text = ResourceStrings.GetString(-1392407786);
		this.helpButton.UseVisualStyleBackColor = true;
		this.helpButton.Click += HelpButtonClick;
		// 
		// OptionsForm
		// 
		this.AcceptButton = this.okButton;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(415, 434);
		this.Controls.Add(this.helpButton);
		this.Controls.Add(this.applyButton);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.tabControl);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString(-1392406578))));
		this.MaximizeBox = false;
		this.Name = ResourceStrings.GetString(-1392407768);
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = ResourceStrings.GetString(-1392394784);
		this.Activated += OptionsFormActivated;
		this.Load += OptionsFormLoad;
		this.advancedTab.ResumeLayout(false);
		this.advancedTab.PerformLayout();
		this.licenceTab.ResumeLayout(false);
		this.licenceTab.PerformLayout();
		((System.ComponentModel.ISupportInitialize)this.buyPicture).EndInit();
		((System.ComponentModel.ISupportInitialize)this.licenceStatusPicture).EndInit();
		this.processesTab.ResumeLayout(false);
		this.processesTab.PerformLayout();
		((System.ComponentModel.ISupportInitialize)this.processGrid).EndInit();
		this.modulesTab.ResumeLayout(false);
		this.generalTab.ResumeLayout(false);
		this.generalTab.PerformLayout();
		this.unfilteredStylePanel.ResumeLayout(false);
		this.unfilteredStylePanel.PerformLayout();
		this.viewStylePanel.ResumeLayout(false);
		this.viewStylePanel.PerformLayout();
		this.tabControl.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
