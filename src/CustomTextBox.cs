/*
 * A TextBox that shows Hint in slate gray while it holds no user text and lacks focus. Enter,
 * Leave and TextChanged, wired in InitializeComponent, share the focused and IsEmpty flags: Enter
 * clears the hint, Leave restores it when the box is empty, and TextChanged updates CurrentText
 * and PreviousText while telling hint text apart from typed text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class CustomTextBox : TextBox
{
    private bool focused = false;
    private IContainer components;

    public string Hint { get { return _hint; } set { SetHint(value); } }

    private string _hint = "";
    public string CurrentText = "";
    public string PreviousText = "";
    public bool IsEmpty = true;

    public CustomTextBox()
    {
        InitializeComponent();
        CustomTextBox_Load();
    }

    private void CustomTextBox_Load()
    {
        Left = 1;
        Top = 1;
        Width -= 2;
        Height -= 4;
        // Boxes without scroll bars get a minimum height of 20; boxes with scroll bars get room
        // for two scroll-bar arrows.
        MinimumSize = new Size(MinimumSize.Width, ScrollBars == ScrollBars.None ? 20 : SystemInformation.VerticalScrollBarArrowHeight * 2);
        SetHint(_hint);
    }

    private void CustomTextBox_Leave(object sender, EventArgs e)
    {
        focused = false;
        IsEmpty = Text.Length == 0;
        if (IsEmpty)
            Text = Hint;
    }

    private void CustomTextBox_Enter(object sender, EventArgs e)
    {
        focused = true;
        if (IsEmpty)
            Text = "";
    }

    public void SetHint(string hint)
    {
        _hint = hint;
        ShowHint();
    }

    public void ShowHint()
    {
        if (IsEmpty)
            Text = focused ? "" : Hint;
    }

    private void textBox_TextChanged(object sender, EventArgs e)
    {
        PreviousText = CurrentText;
        // While the box is empty, text equal to Hint is the hint itself, so it must not become
        // CurrentText or clear IsEmpty.
        if (!(IsEmpty && Text == Hint))
        {
            CurrentText = Text;
            IsEmpty = CurrentText == "";
        }
        ForeColor = IsEmpty ? Color.SlateGray : Color.Black;
        if (IsEmpty)
            ShowHint();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.SuspendLayout();
        this.BackColor = Color.White;
        this.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.Margin = new Padding(2);
        this.MinimumSize = new Size(20, 20);
        this.Size = new Size(150, 22);
        this.TextChanged += new EventHandler(this.textBox_TextChanged);
        this.Enter += new EventHandler(this.CustomTextBox_Enter);
        this.Leave += new EventHandler(this.CustomTextBox_Leave);
        this.ResumeLayout(false);
    }
}
