internal sealed partial class IntroForm
{
    public IntroForm()
    {
        InitializeComponent();

        this.fadeGroups = new ControlFader[][]
        {
            new ControlFader[] { new ControlFader(this.editorPictureBox), new ControlFader(this.editorLabel), new ControlFader(this.keyLabel) },
            new ControlFader[] { new ControlFader(this.arrowPictureBox), new ControlFader(this.accentKeyLabel), new ControlFader(this.accentCaptionLabel), new ControlFader(this.handPictureBox) }
        };
        this.hintFaders = new ControlFader[] { new ControlFader(this.togglePanel), new ControlFader(this.toggleLabel) };

        foreach (ControlFader[] group in this.fadeGroups)
        {
            foreach (ControlFader fader in group)
            {
                fader.FadeTowardWhite(0);
            }
        }
    }

    /// <summary>
    /// Ends the intro steps and shows the try-it part.
    /// </summary>
    private void FinishIntro()
    {
        if (this.introFinished)
            return;

        this.introFinished = true;
        this.introTimer.Enabled = false;
        this.welcomePanel.Visible = false;
        this.continuePanel.Visible = false;

        foreach (ControlFader[] group in this.fadeGroups)
        {
            foreach (ControlFader fader in group)
            {
                fader.FadeTowardWhite(255);
                fader.GetTarget().Visible = false;
            }
        }

        AcceptButton = null;
        this.sampleTextBox.Visible = true;
        this.sampleTextBox.Focus();
    }
}
