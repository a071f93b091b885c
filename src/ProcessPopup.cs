using System;
using System.Collections.Generic;
using System.Windows.Forms;

// A strip under the popup naming the foreground application and its insert mode, which it lets the user change.
internal sealed class ProcessPopup : BaseForm
{
    private Form owner;
    private ProcessRecord record;
    private Label processLabel;
    private ComboBox modeComboBox;
    private int height;

    private ProcessPopup(Form owner, ProcessRecord record)
    {
        this.owner = owner;
        this.record = record;
        processLabel = new Label();
        modeComboBox = new ComboBox();
        SuspendLayout();
        processLabel.AutoEllipsis = true;
        processLabel.Location = new System.Drawing.Point(6, 6);
        processLabel.Size = new System.Drawing.Size(owner.Width - 18, 16);
        processLabel.Text = record.GetProcessName() + " - " + record.GetWindowTitle();
        modeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        modeComboBox.Location = new System.Drawing.Point(6, 26);
        modeComboBox.Size = new System.Drawing.Size(owner.Width - 18, 21);
        modeComboBox.Items.AddRange(new object[] { ResourceStrings.GetString(-1392396080), ResourceStrings.GetString(-1392395986), ResourceStrings.GetString(-1392396017) });
        modeComboBox.SelectedIndex = (int)Classifier.GetInsertMode(record.GetProcessName()) - 1;
        modeComboBox.SelectedIndexChanged += ModeComboBox_SelectedIndexChanged;
        BackColor = System.Drawing.Color.White;
        ClientSize = new System.Drawing.Size(owner.Width - 6, 54);
        FormBorderStyle = FormBorderStyle.None;
        StartPosition = FormStartPosition.Manual;
        Text = string.Empty;
        Controls.Add(processLabel);
        Controls.Add(modeComboBox);
        ResumeLayout(false);
        height = Height;
        owner.FormClosed += (sender, e) => Close();
    }

    // null when the foreground application is not known
    public static ProcessPopup TryCreateFor(Form form)
    {
        string name = NativeMethods.GetForegroundProcessName();
        if (string.IsNullOrEmpty(name))
            return null;
        ProcessRecord record = new ProcessRecord();
        record.SetProcessName(name);
        record.SetWindowTitle(NativeMethods.GetForegroundWindowTitle());
        return new ProcessPopup(form, record);
    }

    public void ShowBelowOwner()
    {
        Left = owner.Left;
        Top = owner.Bottom;
        Width = owner.Width;
        SetWindowState(WindowMode.TopMost, false);
    }

    // Back to its own height and place once the owner is shown.
    public void RestoreHeight()
    {
        Top = owner.Bottom;
        Height = height;
    }

    // Keeps the chosen mode for the application, as Options > Processes saves it.
    private void ModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        record.SetKind((ProcessRecord.RecordKind)(modeComboBox.SelectedIndex + 1));
        List<ProcessRecord> records = new List<ProcessRecord>();
        foreach (ProcessRecord other in DataCache.GetProcesses().Values)
            if (other.GetProcessName() != record.GetProcessName())
                records.Add(other);
        records.Add(record);
        DataCache.SaveProcesses(records);
    }
}
