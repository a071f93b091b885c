/*
 * Shows a fixed-size dialog with nine button-style radio buttons, one per colour theme, and a
 * Close link. Checking a button runs ThemeCheckedChanged, which reads the checked caption through
 * GetCheckedTheme, enables the catalog entry whose key matches it, saves the catalog and closes
 * with OK. The Close link also records the checked caption in SelectedText but closes with Cancel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

internal sealed class PresetPickerForm : Form
{
    #region Initialization

    #region Fields

    /// <summary>
    /// Holds the checked button's caption, such as "White", after either way of closing; it stays
    /// empty if no button was checked.
    /// </summary>
    public String SelectedText = String.Empty;

    #endregion

    public PresetPickerForm()
    {
        InitializeComponent();
        ControlScaling.FitPictureBox(LogoBox);
        // A fixed single border keeps the user from resizing the dialog.
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
    }

    protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
    {
        base.ScaleControl(factor, specified);
        ControlScaling.CacheControlSize(this, factor);
    }

    #endregion

    #region Events

    private void ThemeCheckedChanged(object sender, EventArgs e)
    {
        CatalogSettings modules = DataCache.GetModuleList();
        SelectedText = GetCheckedTheme();
        foreach (CatalogSettings.CatalogEntry entry in modules.GetEntries())
        {
            // Keys are matched against the visible caption, not the field name: checking rd_Blanco
            // looks for a key equal to "White" in any case. Only the first match is enabled, and
            // other entries are left as they are.
            if (entry.GetKey().Equals(SelectedText, StringComparison.InvariantCultureIgnoreCase))
            {
                entry.SetEnabled(true);
                break;
            }
        }
        // Saves and closes with OK even when no key matched.
        DataCache.SaveModules(modules);
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
    }

    private string GetCheckedTheme()
    {
        String selectedTheme = String.Empty;
        foreach (Control c in this.Controls)
        {
            // Only direct children are scanned. That is enough because the radio buttons are added
            // straight to the form, while Panel1 holds only the logo.
            if (c is RadioButton && ((RadioButton)c).Checked)
            {
                selectedTheme = c.Text;
                break;
            }
        }
        return selectedTheme;
    }
    #endregion

    #region CleanerCode

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PresetPickerForm));
        this.closeLink = new System.Windows.Forms.LinkLabel();
        this.rd_Default = new System.Windows.Forms.RadioButton();
        this.rd_Blanco = new System.Windows.Forms.RadioButton();
        this.rd_Lila = new System.Windows.Forms.RadioButton();
        this.rd_Grazon = new System.Windows.Forms.RadioButton();
        this.rd_Firmer = new System.Windows.Forms.RadioButton();
        this.rd_Azul = new System.Windows.Forms.RadioButton();
        this.rd_Rojo = new System.Windows.Forms.RadioButton();
        this.rd_Gris = new System.Windows.Forms.RadioButton();
        this.rd_Verde = new System.Windows.Forms.RadioButton();
        this.LogoBox = new System.Windows.Forms.PictureBox();
        this.Panel1 = new System.Windows.Forms.Panel();
        ((System.ComponentModel.ISupportInitialize)(this.LogoBox)).BeginInit();
        this.Panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // closeLink
        // 
        this.closeLink.AutoSize = false;
        this.closeLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));

        this.closeLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.closeLink.Location = new System.Drawing.Point(24, 381);
        this.closeLink.Name = "closeLink";
        this.closeLink.Size = new System.Drawing.Size(342, 20);
        this.closeLink.TabIndex = 9;
        this.closeLink.TabStop = true;
        this.closeLink.Text = "Close";
        this.closeLink.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.closeLink.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectedText = GetCheckedTheme();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        };
        // 
        // rdDefault
        // 
        this.rd_Default.Appearance = System.Windows.Forms.Appearance.Button;
        this.rd_Default.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.rd_Default.Image = ((System.Drawing.Image)(resources.GetObject("rdDefault.Image")));
        this.rd_Default.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rd_Default.Location = new System.Drawing.Point(132, 279);
        this.rd_Default.Name = "rd_Default";
        this.rd_Default.Size = new System.Drawing.Size(114, 89);
        this.rd_Default.TabIndex = 26;
        this.rd_Default.TabStop = true;
        this.rd_Default.Text = "Default";
        this.rd_Default.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rd_Default.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.rd_Default.UseVisualStyleBackColor = true;
        this.rd_Default.CheckedChanged += new EventHandler(ThemeCheckedChanged);
        // 
        // rdBlanco
        // 
        this.rd_Blanco.Appearance = System.Windows.Forms.Appearance.Button;
        this.rd_Blanco.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.rd_Blanco.Image = ((System.Drawing.Image)(resources.GetObject("rdBlanco.Image")));
        this.rd_Blanco.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rd_Blanco.Location = new System.Drawing.Point(132, 184);
        this.rd_Blanco.Name = "rd_Blanco";
        this.rd_Blanco.Size = new System.Drawing.Size(114, 89);
        this.rd_Blanco.TabIndex = 23;
        this.rd_Blanco.TabStop = true;
        this.rd_Blanco.Text = "White";
        this.rd_Blanco.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rd_Blanco.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.rd_Blanco.UseVisualStyleBackColor = true;
        this.rd_Blanco.CheckedChanged += new EventHandler(ThemeCheckedChanged);
        // 
        // rdLila
        // 
        this.rd_Lila.Appearance = System.Windows.Forms.Appearance.Button;
        this.rd_Lila.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.rd_Lila.Image = ((System.Drawing.Image)(resources.GetObject("rdLila.Image")));
        this.rd_Lila.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rd_Lila.Location = new System.Drawing.Point(12, 279);
        this.rd_Lila.Name = "rd_Lila";
        this.rd_Lila.Size = new System.Drawing.Size(114, 89);
        this.rd_Lila.TabIndex = 25;
        this.rd_Lila.TabStop = true;
        this.rd_Lila.Text = "Lilac";
        this.rd_Lila.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rd_Lila.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.rd_Lila.UseVisualStyleBackColor = true;
        this.rd_Lila.CheckedChanged += new EventHandler(ThemeCheckedChanged);
        // 
        // rdGrazon
        // 
        this.rd_Grazon.Appearance = System.Windows.Forms.Appearance.Button;
        this.rd_Grazon.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.rd_Grazon.Image = ((System.Drawing.Image)(resources.GetObject("rdGrazon.Image")));
        this.rd_Grazon.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rd_Grazon.Location = new System.Drawing.Point(252, 184);
        this.rd_Grazon.Name = "rd_Grazon";
        this.rd_Grazon.Size = new System.Drawing.Size(114, 89);
        this.rd_Grazon.TabIndex = 24;
        this.rd_Grazon.TabStop = true;
        this.rd_Grazon.Text = "Grapefruit";
        this.rd_Grazon.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rd_Grazon.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.rd_Grazon.UseVisualStyleBackColor = true;
        this.rd_Grazon.CheckedChanged += new EventHandler(ThemeCheckedChanged);
        // 
        // rdFirmer
        // 
        this.rd_Firmer.Appearance = System.Windows.Forms.Appearance.Button;
        this.rd_Firmer.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.rd_Firmer.Image = ((System.Drawing.Image)(resources.GetObject("rdFirmer.Image")));
        this.rd_Firmer.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rd_Firmer.Location = new System.Drawing.Point(252, 279);
        this.rd_Firmer.Name = "rd_Firmer";
        this.rd_Firmer.Size = new System.Drawing.Size(114, 89);
        this.rd_Firmer.TabIndex = 27;
        this.rd_Firmer.TabStop = true;
        this.rd_Firmer.Text = "Basil";
        this.rd_Firmer.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rd_Firmer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.rd_Firmer.UseVisualStyleBackColor = true;
        this.rd_Firmer.CheckedChanged += new EventHandler(ThemeCheckedChanged);
        // 
        // rdAzul
        // 
        this.rd_Azul.Appearance = System.Windows.Forms.Appearance.Button;
        this.rd_Azul.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.rd_Azul.Image = ((System.Drawing.Image)(resources.GetObject("rdAzul.Image")));
        this.rd_Azul.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rd_Azul.Location = new System.Drawing.Point(252, 89);
        this.rd_Azul.Name = "rd_Azul";
        this.rd_Azul.Size = new System.Drawing.Size(114, 89);
        this.rd_Azul.TabIndex = 21;
        this.rd_Azul.TabStop = true;
        this.rd_Azul.Text = "Blue bell";
        this.rd_Azul.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rd_Azul.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.rd_Azul.UseVisualStyleBackColor = true;
        this.rd_Azul.CheckedChanged += new EventHandler(ThemeCheckedChanged);
        // 
        // rdRojo
        // 
        this.rd_Rojo.Appearance = System.Windows.Forms.Appearance.Button;
        this.rd_Rojo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.rd_Rojo.Image = ((System.Drawing.Image)(resources.GetObject("rdRojo.Image")));
        this.rd_Rojo.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rd_Rojo.Location = new System.Drawing.Point(12, 184);
        this.rd_Rojo.Name = "rd_Rojo";
        this.rd_Rojo.Size = new System.Drawing.Size(114, 89);
        this.rd_Rojo.TabIndex = 22;
        this.rd_Rojo.TabStop = true;
        this.rd_Rojo.Text = "Cherry tomato";
        this.rd_Rojo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rd_Rojo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.rd_Rojo.UseVisualStyleBackColor = true;
        this.rd_Rojo.CheckedChanged += new EventHandler(ThemeCheckedChanged);
        // 
        // rdGris
        // 
        this.rd_Gris.Appearance = System.Windows.Forms.Appearance.Button;
        this.rd_Gris.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.rd_Gris.Image = ((System.Drawing.Image)(resources.GetObject("rdGris.Image")));
        this.rd_Gris.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rd_Gris.Location = new System.Drawing.Point(132, 89);
        this.rd_Gris.Name = "rd_Gris";
        this.rd_Gris.Size = new System.Drawing.Size(114, 89);
        this.rd_Gris.TabIndex = 20;
        this.rd_Gris.TabStop = true;
        this.rd_Gris.Text = "Greyish";
        this.rd_Gris.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rd_Gris.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.rd_Gris.UseVisualStyleBackColor = true;
        this.rd_Gris.CheckedChanged += new EventHandler(ThemeCheckedChanged);
        // 
        // rdVerde
        // 
        this.rd_Verde.Appearance = System.Windows.Forms.Appearance.Button;
        this.rd_Verde.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.rd_Verde.Image = ((System.Drawing.Image)(resources.GetObject("rdVerde.Image")));
        this.rd_Verde.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rd_Verde.Location = new System.Drawing.Point(12, 89);
        this.rd_Verde.Name = "rd_Verde";
        this.rd_Verde.Size = new System.Drawing.Size(114, 89);
        this.rd_Verde.TabIndex = 19;
        this.rd_Verde.TabStop = true;
        this.rd_Verde.Text = "Mantis";
        this.rd_Verde.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rd_Verde.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.rd_Verde.UseVisualStyleBackColor = true;
        this.rd_Verde.CheckedChanged += new EventHandler(ThemeCheckedChanged);
        // 
        // LogoBox
        // 
        this.LogoBox.Image = ImageResources.GetBitmap10();
        this.LogoBox.Location = new System.Drawing.Point(122, 16);
        this.LogoBox.Name = "PictureBox1";
        this.LogoBox.Size = new System.Drawing.Size(136, 49);
        this.LogoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.LogoBox.TabIndex = 28;
        this.LogoBox.TabStop = false;
        // 
        // panel1
        // 
        this.Panel1.BackColor = System.Drawing.Color.White;
        this.Panel1.Controls.Add(this.LogoBox);
        this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
        this.Panel1.Location = new System.Drawing.Point(0, 0);
        this.Panel1.Name = "panel1";
        this.Panel1.Size = new System.Drawing.Size(381, 79);
        this.Panel1.TabIndex = 29;
        // 
        // PresetPickerForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(381, 415);
        this.ControlBox = false;
        this.Controls.Add(this.Panel1);
        this.Controls.Add(this.rd_Default);
        this.Controls.Add(this.rd_Blanco);
        this.Controls.Add(this.rd_Lila);
        this.Controls.Add(this.rd_Grazon);
        this.Controls.Add(this.rd_Firmer);
        this.Controls.Add(this.rd_Azul);
        this.Controls.Add(this.rd_Rojo);
        this.Controls.Add(this.rd_Gris);
        this.Controls.Add(this.rd_Verde);
        this.Controls.Add(this.closeLink);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "ThemeEditorForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "THEME EDITOR";
        this.Shown += delegate(Object sender, System.EventArgs e)
        {
            WindowHelper.MakeTopMost(this);
        };
        ((System.ComponentModel.ISupportInitialize)(this.LogoBox)).EndInit();
        this.Panel1.ResumeLayout(false);
        this.Panel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.LinkLabel closeLink;
    private System.Windows.Forms.RadioButton rd_Default;
    private System.Windows.Forms.RadioButton rd_Blanco;
    private System.Windows.Forms.RadioButton rd_Lila;
    private System.Windows.Forms.RadioButton rd_Grazon;
    private System.Windows.Forms.RadioButton rd_Firmer;
    private System.Windows.Forms.RadioButton rd_Azul;
    private System.Windows.Forms.RadioButton rd_Rojo;
    private System.Windows.Forms.RadioButton rd_Gris;
    private System.Windows.Forms.RadioButton rd_Verde;
    protected System.Windows.Forms.PictureBox LogoBox;
    private System.Windows.Forms.Panel Panel1;
}
