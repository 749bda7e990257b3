/*
 * A composite text box: a UserControl hosts one borderless TextBox that is docked to fill it, and
 * paints its own border around that box. The border is either a full rectangle or a single line
 * along the bottom, and its color changes while the inner box has focus. Most properties and
 * methods forward to the inner box. Its events are either subscribed on the inner box directly or
 * relayed through private handlers that call this control's On* methods. BorderSize drives
 * Padding, width and height together, with UpdateControlHeight deriving the height from the font.
 * The background is dimmed by 6% while the control is read-only or disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RaldeRa
{
    [DefaultEvent("TextChanged")]
    public partial class ColoredTextBox : UserControl
    {
        #region ********** TextBox variables **********

        /// <summary>
        /// The inner editor that holds all text, selection and undo state. It is created once in
        /// the constructor, added to Controls there and disposed in Dispose, and every forwarding
        /// member below reads or writes it.
        /// </summary>
        private readonly TextBox textBox;

        #endregion ********** ********** ********** ********** ********** **********

        #region ********** Properties **********

        #region ********** TextBox properties **********

        /// <summary>
        /// Like the other simple forwarding properties, this keeps no copy of the value, so the
        /// getter always returns what the inner box currently holds.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool AcceptsReturn
        {
            get
            { return textBox.AcceptsReturn; }
            set
            { textBox.AcceptsReturn = value; }
        }

        [Category("Behavior")]
        [DefaultValue(false)]
        public bool AcceptsTab
        {
            get
            { return textBox.AcceptsTab; }
            set
            { textBox.AcceptsTab = value; }
        }

        /// <summary>
        /// The value is set on both controls so a drop is accepted over the padding strip as well
        /// as over the text area. Drags over the inner box reach this control's drag events through
        /// the TextBox_Drag* relays.
        /// </summary>
        public override bool AllowDrop
        {
            get
            { return base.AllowDrop; }
            set
            { base.AllowDrop = textBox.AllowDrop = value; }
        }

        public AutoCompleteStringCollection AutoCompleteCustomSource
        {
            get
            { return textBox.AutoCompleteCustomSource; }
            set
            { textBox.AutoCompleteCustomSource = value; }
        }

        [DefaultValue(typeof(AutoCompleteMode), "None")]
        public AutoCompleteMode AutoCompleteMode
        {
            get
            { return textBox.AutoCompleteMode; }
            set
            { textBox.AutoCompleteMode = value; }
        }

        [DefaultValue(typeof(AutoCompleteSource), "None")]
        public AutoCompleteSource AutoCompleteSource
        {
            get
            { return textBox.AutoCompleteSource; }
            set
            { textBox.AutoCompleteSource = value; }
        }

        /// <summary>
        /// These scrolling and sizing members are hidden from the designer's property grid only;
        /// code can still set them and they act on the outer control through base.
        /// </summary>
        [Browsable(false)]
        public override AutoValidate AutoValidate
        {
            get
            { return base.AutoValidate; }
            set
            { base.AutoValidate = value; }
        }

        [Browsable(false)]
        public override bool AutoScroll
        {
            get
            { return base.AutoScroll; }
            set
            { base.AutoScroll = value; }
        }

        [Browsable(false)]
        public Size AutoScrollMargin
        {
            get
            { return base.AutoScrollMargin; }
            set
            { base.AutoScrollMargin = value; }
        }

        [Browsable(false)]
        public Size AutoScrollMinSize
        {
            get
            { return base.AutoScrollMinSize; }
            set
            { base.AutoScrollMinSize = value; }
        }

        [Browsable(false)]
        public new bool AutoSize
        {
            get
            { return base.AutoSize; }
            set
            { base.AutoSize = value; }
        }

        [Browsable(false)]
        public new AutoSizeMode AutoSizeMode
        {
            get
            { return base.AutoSizeMode; }
            set
            { base.AutoSizeMode = value; }
        }

        /// <summary>
        /// The chained assignment stores the value in controlsBackColor, the undimmed base color,
        /// and then writes it through ControlsBackColor to both the inner box and this control. The
        /// getter reports the outer control's current color, which may be the dimmed one.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Window")]
        public override Color BackColor
        {
            get
            { return base.BackColor; }
            set
            { ControlsBackColor = controlsBackColor = value; }
        }

        [Browsable(false)]
        public override Image BackgroundImage
        {
            get
            { return base.BackgroundImage; }
            set
            { base.BackgroundImage = value; }
        }

        [Browsable(false)]
        public override ImageLayout BackgroundImageLayout
        {
            get
            { return base.BackgroundImageLayout; }
            set
            { base.BackgroundImageLayout = value; }
        }

        /// <summary>
        /// Used by OnPaint whenever the inner box is not focused. A repaint is requested only when
        /// the value actually changes.
        /// </summary>
        [Category("DRADATO ColoredTextBox")]
        [DefaultValue(typeof(Color), "MediumSlateBlue")]
        public Color BorderColor
        {
            get
            { return borderColor; }
            set
            {
                if (borderColor != value)
                {
                    borderColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Only stored here; OnPaint reads it when the inner box has focus, so the new color shows
        /// at the next repaint, such as the ones TextBox_Enter and TextBox_Leave request.
        /// </summary>
        [Category("DRADATO ColoredTextBox")]
        [DefaultValue(typeof(Color), "HotPink")]
        public Color BorderFocusColor
        {
            get
            { return borderFocusColor; }
            set
            {
                borderFocusColor = value;
            }
        }

        /// <summary>
        /// The setter recomputes Width, Padding and height from the new size. Example: borderSize 2
        /// with an inner width of 100 gives Width = 2*(2+4)+100 = 112 and Padding (6,2,6,2). In
        /// underlined style the width stays 100 and Padding becomes (0,0,0,2).
        /// </summary>
        [Category("DRADATO ColoredTextBox")]
        [DefaultValue(2)]
        public int BorderSize
        {
            get
            { return borderSize; }
            set
            {
                if (borderSize != value)
                {
                    borderSize = value;

                    // Managed BorderSize property changes in order to update the size and the padding of the control
                    if (underlinedStyle)
                    {
                        //When using 'UnderlinedStyle', the height of the control came from the textBox and isn't changed by this property.
                        //However, the width of the control need to be updated and the padding too (The design of the line below the textBox).
                        Width = textBox.Width;
                        Padding = new Padding(0, 0, 0, borderSize);
                    }
                    else
                    {
                        //The width and the height of the control and the padding need to be updated when 'UnderlinedStyle' is not in use.
                        Width = (2 * (borderSize + 4)) + textBox.Width;
                        Padding = new Padding(borderSize + 4, borderSize, borderSize + 4, borderSize); //The control is entirely colored by the BackColor property
                    }
                    // Height is recomputed after Padding is set so the new top and bottom padding
                    // are counted. For a multiline inner box nothing is resized here.
                    UpdateControlHeight();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// There is no setter, so the base border style stays None and the only visible border is
        /// the one OnPaint draws.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(typeof(BorderStyle), "None")]
        public new BorderStyle BorderStyle
        {
            get
            { return base.BorderStyle; }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(CharacterCasing), "Normal")]
        public CharacterCasing CharacterCasing
        {
            get
            { return textBox.CharacterCasing; }
            set
            { textBox.CharacterCasing = value; }
        }

        /// <summary>
        /// Write-only and never touches controlsBackColor, so dimming for ReadOnly or Enabled can
        /// always be undone by writing the stored base color back.
        /// </summary>
        private Color ControlsBackColor
        {
            set
            {
                // Change the background color of the textBox and the control itself at the same time
                textBox.BackColor = base.BackColor = value;
            }
        }

        /// <summary>
        /// Exposes the outer control's bindings under another name because DataBindings itself is
        /// hidden from the designer. The inner box's bindings are reached through
        /// TextBoxDataBindings instead.
        /// </summary>
        [Category("Data")]
        public ControlBindingsCollection ControlDataBindings
        {
            get
            { return DataBindings; }
        }

        [DefaultValue(typeof(Cursor), "IBeam")]
        public override Cursor Cursor
        {
            get
            { return base.Cursor; }
            set
            { base.Cursor = value; }
        }

        [Browsable(false)]
        public new ControlBindingsCollection DataBindings
        {
            get
            { return base.DataBindings; }
        }

        [Category("Appearance")]
        public override Font Font
        {
            get
            { return base.Font; }
            set
            {
                // Both controls get the same font because UpdateControlHeight measures with this
                // control's Font while the inner box sizes itself with its own.
                textBox.Font = base.Font = value;

                // Quick fix for problems raised by 'UpdateControlHeight' function.
                // Updating the height of the control needs to be done only when it is in design mode.
                // OnLoad and OnResize events updating the height of the control are overridden to limit calling 'UpdateControlHeight' function only when it is needed.
                if (this.DesignMode)
                    UpdateControlHeight();
            }
        }

        [Category("Appearance")]
        public override Color ForeColor
        {
            get
            { return base.ForeColor; }
            // Set on both so the inner box draws text in the color this control reports.
            set
            { textBox.ForeColor = base.ForeColor = value; }
        }

        [Category("Behavior")]
        [DefaultValue(true)]
        public bool HideSelection
        {
            get
            { return textBox.HideSelection; }
            set
            { textBox.HideSelection = value; }
        }

        protected new ImeMode ImeMode
        {
            get
            { return base.ImeModeBase; }
            // The same mode is applied to this control and to the inner box, which is the one that
            // actually receives keyboard input.
            set
            { base.ImeModeBase = textBox.ImeMode = value; }
        }

        [Category("Behavior")]
        [DefaultValue(32767)]
        public int MaxLength
        {
            get
            { return textBox.MaxLength; }
            set
            { textBox.MaxLength = value; }
        }

        [Category("Behavior")]
        [DefaultValue(false)]
        public bool Multiline
        {
            get
            { return textBox.Multiline; }
            set
            { textBox.Multiline = value; }
        }

        /// <summary>
        /// Hidden because BorderSize owns the padding: a value set by hand is overwritten the next
        /// time BorderSize changes.
        /// </summary>
        [Browsable(false)]
        public new Padding Padding
        {
            get
            { return base.Padding; }
            set
            { base.Padding = value; }
        }

        [Category("Behavior")]
        public char PasswordChar
        {
            get
            { return textBox.PasswordChar; }
            set
            { textBox.PasswordChar = value; }
        }

        [Category("Behavior")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get
            { return textBox.ReadOnly; }
            set
            {
                // Dims the base color by 6% when the box becomes read-only or is already disabled,
                // otherwise restores it. Example: a white background (255,255,255) becomes
                // 255*0.94 = 239.7, rounded to 240 in each channel.
                ControlsBackColor = value || !this.Enabled ? ChangeColorBrightness(controlsBackColor, -6) : controlsBackColor;

                textBox.ReadOnly = value;
            }
        }

        [Browsable(false)]
        public string SelectedText
        {
            get
            { return textBox.SelectedText; }
            set
            { textBox.SelectedText = value; }
        }

        [Browsable(false)]
        public int SelectionLength
        {
            get
            { return textBox.SelectionLength; }
            set
            { textBox.SelectionLength = value; }
        }

        [Browsable(false)]
        public int SelectionStart
        {
            get
            { return textBox.SelectionStart; }
            set
            { textBox.SelectionStart = value; }
        }

        [Category("Behavior")]
        [DefaultValue(true)]
        public bool ShortcutsEnabled
        {
            get
            { return textBox.ShortcutsEnabled; }
            set
            { textBox.ShortcutsEnabled = value; }
        }

        [Category("Appearance")]
        public string Text
        {
            // Reads and writes the inner box's text, so the outer control's own Text value is not
            // used.
            get
            { return textBox.Text; }
            set
            { textBox.Text = value; }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(HorizontalAlignment), "Left")]
        public HorizontalAlignment TextAlign
        {
            get
            { return textBox.TextAlign; }
            set
            { textBox.TextAlign = value; }
        }

        /// <summary>
        /// Bindings on the inner box, which is where the Text and the other forwarded values are
        /// actually held.
        /// </summary>
        [Category("Data")]
        public ControlBindingsCollection TextBoxDataBindings
        {
            get
            { return textBox.DataBindings; }
        }

        [Category("Behavior")]
        [DefaultValue(false)]
        public bool UseSystemPasswordChar
        {
            get
            { return textBox.UseSystemPasswordChar; }
            set
            { textBox.UseSystemPasswordChar = value; }
        }

        [Category("DRADATO ColoredTextBox")]
        [DefaultValue(false)]
        public bool UnderlinedStyle
        {
            get
            { return underlinedStyle; }
            set
            {
                // Only the flag and a repaint are handled here; the BorderSize setter reads this
                // flag when it recomputes Padding and Width.
                if (underlinedStyle != value)
                {
                    underlinedStyle = value;
                    Invalidate();
                }
            }
        }

        [Category("Behavior")]
        [DefaultValue(true)]
        public bool WordWrap
        {
            get
            { return textBox.WordWrap; }
            set
            { textBox.WordWrap = value; }
        }

        #endregion 

        #endregion ********** ********** ********** ********** ********** ********** 

        #region ********** Events **********

        #region ********** TextBox Events **********

        /// <summary>
        /// Handlers added here are attached to the inner box itself, so they receive the inner
        /// TextBox as sender, not this control. The same applies to the other events whose add and
        /// remove go to textBox.
        /// </summary>
        [Browsable(true)]
        [Category("Property Changed")]
        public new event EventHandler AcceptsTabChanged
        {
            add
            { textBox.AcceptsTabChanged += value; }
            remove
            { textBox.AcceptsTabChanged -= value; }
        }

        /// <summary>
        /// These base events are kept working but hidden from the designer, matching the hidden
        /// properties above.
        /// </summary>
        [Browsable(false)]
        public new event EventHandler AutoSizeChanged
        {
            add
            { base.AutoSizeChanged += value; }
            remove
            { base.AutoSizeChanged -= value; }
        }

        [Browsable(false)]
        public new event EventHandler AutoValidateChanged
        {
            add
            { base.AutoValidateChanged += value; }
            remove
            { base.AutoValidateChanged -= value; }
        }

        [Browsable(false)]
        public new event EventHandler BackgroundImageChanged
        {
            add
            { base.BackgroundImageChanged += value; }
            remove
            { base.BackgroundImageChanged -= value; }
        }

        [Browsable(false)]
        public new event EventHandler BackgroundImageLayoutChanged
        {
            add
            { base.BackgroundImageLayoutChanged += value; }
            remove
            { base.BackgroundImageLayoutChanged -= value; }
        }

        // ********** TextBox Event handlers **********

        private void TextBox_ChangeUICues(object sender, UICuesEventArgs e)
        {
            // Each TextBox_* relay re-raises the inner box's event through this control's On*
            // method. Subscribers of this control therefore see it with this control as sender, as
            // if the user had acted on the outer control.
            OnChangeUICues(e);
        }

        private void TextBox_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        private void TextBox_ControlAdded(object sender, ControlEventArgs e)
        {
            OnControlAdded(e);
        }

        private void TextBox_ControlRemoved(object sender, ControlEventArgs e)
        {
            OnControlRemoved(e);
        }

        private void TextBox_DoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }

        /// <summary>
        /// The DpiChanged* subscriptions are kept in their own method that must not be inlined. If
        /// the runtime lacks those events, the MissingMethodException is then raised when this
        /// method is compiled and called, inside the constructor's try block, instead of when the
        /// constructor itself is compiled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LigarDpi()
        {
            textBox.DpiChangedBeforeParent += new System.EventHandler(TextBox_DpiChangedBeforeParent);
            textBox.DpiChangedAfterParent += new System.EventHandler(TextBox_DpiChangedAfterParent);
        }

        private void TextBox_DpiChangedAfterParent(object sender, EventArgs e)
        {
            OnDpiChangedAfterParent(e);
        }

        private void TextBox_DpiChangedBeforeParent(object sender, EventArgs e)
        {
            OnDpiChangedBeforeParent(e);
        }

        private void TextBox_DragDrop(object sender, DragEventArgs e)
        {
            OnDragDrop(e);
        }

        private void TextBox_DragEnter(object sender, DragEventArgs e)
        {
            OnDragEnter(e);
        }

        private void TextBox_DragLeave(object sender, EventArgs e)
        {
            OnDragLeave(e);
        }

        private void TextBox_DragOver(object sender, DragEventArgs e)
        {
            OnDragOver(e);
        }

        private void TextBox_Enter(object sender, EventArgs e)
        {
            // OnEnter is raised first, then a repaint is requested. textBox.Focused is now true,
            // so OnPaint picks borderFocusColor in either border style.
            OnEnter(e);
            Invalidate(); //Repaint the border when 'UnderlinedStyle' is not in use
        }

        private void TextBox_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            OnGiveFeedback(e);
        }

        private void TextBox_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            OnHelpRequested(hlpevent);
        }

        [Browsable(true)]
        [Category("Property Changed")]
        public new event EventHandler HideSelectionChanged
        {
            add
            { textBox.HideSelectionChanged += value; }
            remove
            { textBox.HideSelectionChanged -= value; }
        }

        private void TextBox_ImeModeChanged(object sender, EventArgs e)
        {
            OnImeModeChanged(e);
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }

        private void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            OnKeyUp(e);
        }

        private void TextBox_Layout(object sender, LayoutEventArgs e)
        {
            // Layout passes of the inner box are reported as layout events of this control.
            OnLayout(e);
        }

        private void TextBox_Leave(object sender, EventArgs e)
        {
            // After focus has left, textBox.Focused is false, so this repaint switches the border
            // back to borderColor.
            Invalidate(); //Repaint the border when 'UnderlinedStyle' is not in use
        }

        [Browsable(false)]
        public new event EventHandler Load
        {
            add
            { base.Load += value; }
            remove
            { base.Load -= value; }
        }

        [Browsable(true)]
        [Category("Property Changed")]
        public new event EventHandler ModifiedChanged
        {
            add
            { textBox.ModifiedChanged += value; }
            remove
            { textBox.ModifiedChanged -= value; }
        }

        private void TextBox_MouseCaptureChanged(object sender, EventArgs e)
        {
            OnMouseCaptureChanged(e);
        }

        private void TextBox_MouseClick(object sender, MouseEventArgs e)
        {
            OnMouseClick(e);
        }

        private void TextBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OnMouseDoubleClick(e);
        }

        private void TextBox_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        private void TextBox_MouseEnter(object sender, EventArgs e)
        {
            OnMouseEnter(e);
        }

        private void TextBox_MouseHover(object sender, EventArgs e)
        {
            OnMouseHover(e);
        }

        private void TextBox_MouseLeave(object sender, EventArgs e)
        {
            OnMouseLeave(e);
        }

        private void TextBox_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        private void TextBox_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        [Browsable(true)]
        [Category("Property Changed")]
        public new event EventHandler MultilineChanged
        {
            add
            { textBox.MultilineChanged += value; }
            remove
            { textBox.MultilineChanged -= value; }
        }

        [Browsable(false)]
        public new event EventHandler PaddingChanged
        {
            add
            { base.PaddingChanged += value; }
            remove
            { base.PaddingChanged -= value; }
        }

        [Browsable(false)]
        public new event PaintEventHandler Paint
        {
            add
            { base.Paint += value; }
            remove
            { base.Paint -= value; }
        }

        private void TextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            OnPreviewKeyDown(e);
        }

        [Browsable(true)]
        public new event QueryAccessibilityHelpEventHandler QueryAccessibilityHelp
        {
            add
            { textBox.QueryAccessibilityHelp += value; }
            remove
            { textBox.QueryAccessibilityHelp -= value; }
        }

        private void TextBox_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            OnQueryContinueDrag(e);
        }

        [Browsable(true)]
        [Category("Property Changed")]
        public new event EventHandler ReadOnlyChanged
        {
            add
            { textBox.ReadOnlyChanged += value; }
            remove
            { textBox.ReadOnlyChanged -= value; }
        }

        [Browsable(false)]
        public new event ScrollEventHandler Scroll
        {
            add
            { base.Scroll += value; }
            remove
            { base.Scroll -= value; }
        }

        private void TextBox_StyleChanged(object sender, EventArgs e)
        {
            OnStyleChanged(e);
        }

        private void TextBox_SystemColorsChanged(object sender, EventArgs e)
        {
            OnSystemColorsChanged(e);
        }

        [Browsable(true)]
        [Category("Property Changed")]
        public new event EventHandler TextChanged; //The way to manage this event is a little different because it is inherited from 'textBox' control
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // OnTextChanged raises the base Control.TextChanged, which is reached only through a
            // base-typed reference because this declaration hides it. The next line raises this
            // control's own event, with the inner TextBox as sender.
            OnTextChanged(e);
            TextChanged?.Invoke(sender, e);
        }

        [Browsable(true)]
        [Category("Property Changed")]
        public new event EventHandler TextAlignChanged
        {
            add
            { textBox.TextAlignChanged += value; }
            remove
            { textBox.TextAlignChanged -= value; }
        }

        #endregion ********** ********** ********** ********** ********** **********

        #endregion ********** ********** ********** ********** ********** **********

        #region ********** Methods **********

        #region ********** Additional textBox methods **********

        /// <summary>
        /// Appends through the inner box, which keeps the caret and the undo buffer consistent with
        /// typed input.
        /// </summary>
        public void AppendText(string text)
        {
            textBox.AppendText(text);
        }

        #endregion ********** ********** ********** ********** ********** **********

        #region ********** Custom methods **********

        /// <summary>
        /// correctionFactor is a percentage: negative values scale each channel toward 0 and
        /// positive values move it toward 255, and alpha is kept. Example: -6 turns 200 into
        /// 200*0.94 = 188, and +10 turns 100 into 155*0.1+100 = 115.5, rounded away from zero to
        /// 116. Factors beyond ±100 produce channels outside 0–255, which Color.FromArgb rejects
        /// with an ArgumentException.
        /// </summary>
        private Color ChangeColorBrightness(Color color, float correctionFactor)
        {
            int red = color.R;
            int green = color.G;
            int blue = color.B;

            // Converts the percentage to a fraction, so -6 becomes -0.06.
            correctionFactor /= 100;

            if (correctionFactor < 0)
            {
                // The negative fraction becomes a multiplier, so -0.06 becomes 0.94.
                correctionFactor = 1 + correctionFactor;
                red = (int)Math.Round(red * correctionFactor, MidpointRounding.AwayFromZero);
                green = (int)Math.Round(green * correctionFactor, MidpointRounding.AwayFromZero);
                blue = (int)Math.Round(blue * correctionFactor, MidpointRounding.AwayFromZero);
            }
            else
            {
                red = (int)Math.Round(((255 - red) * correctionFactor) + red, MidpointRounding.AwayFromZero);
                green = (int)Math.Round(((255 - green) * correctionFactor) + green, MidpointRounding.AwayFromZero);
                blue = (int)Math.Round(((255 - blue) * correctionFactor) + blue, MidpointRounding.AwayFromZero);
            }

            return Color.FromArgb(color.A, red, green, blue);
        }

        #endregion ********** ********** ********** ********** ********** **********

        #region ********** TextBox methods **********

        /// <summary>
        /// These TextBox methods act only on the inner box; this control adds no state of its own
        /// to them.
        /// </summary>
        public void Clear()
        {
            textBox.Clear();
        }

        public void ClearUndo()
        {
            textBox.ClearUndo();
        }

        public void Copy()
        {
            textBox.Copy();
        }

        public void Cut()
        {
            textBox.Cut();
        }

        public void DeselectAll()
        {
            textBox.DeselectAll();
        }

        public char GetCharFromPosition(Point pt)
        {
            return textBox.GetCharFromPosition(pt);
        }

        public int GetCharIndexFromPosition(Point pt)
        {
            return textBox.GetCharIndexFromPosition(pt);
        }

        public int GetFirstCharIndexFromLine(int lineNumber)
        {
            return textBox.GetFirstCharIndexFromLine(lineNumber);
        }

        public int GetFirstCharIndexOfCurrentLine()
        {
            return textBox.GetFirstCharIndexOfCurrentLine();
        }

        public int GetLineFromCharIndex(int index)
        {
            return textBox.GetLineFromCharIndex(index);
        }

        public Point GetPositionFromCharIndex(int index)
        {
            return textBox.GetPositionFromCharIndex(index);
        }

        public void Paste()
        {
            textBox.Paste();
        }

        public void Paste(string text)
        {
            textBox.Paste(text);
        }

        /// <summary>
        /// Overridden to reset the inner box's text, since that is where the text lives; the base
        /// text is not reset.
        /// </summary>
        public override void ResetText()
        {
            textBox.ResetText();
        }

        public void ScrollToCaret()
        {
            textBox.ScrollToCaret();
        }

        public void Select(int start, int length)
        {
            textBox.Select(start, length);
        }

        public void SelectAll()
        {
            textBox.SelectAll();
        }

        public void Undo()
        {
            textBox.Undo();
        }

        #endregion ********** ********** ********** ********** ********** **********

        #region ********** Update Padding/Height methods **********

        /// <summary>
        /// Applies only to single-line boxes. The height of one measured line of "Text" in the
        /// current Font plus 1 becomes the inner box's minimum height, set while the box is briefly
        /// multiline and then returned to single-line. The control height is then Padding.Top +
        /// inner height + Padding.Bottom, for example 2 + 16 + 2 = 20.
        /// </summary>
        private void UpdateControlHeight()
        {
            if (textBox.Multiline == false)
            {
                int txtBoxHeight = TextRenderer.MeasureText("Text", Font).Height + 1;
                // Switching Multiline on and back off raises MultilineChanged twice for any
                // handlers added through this control's MultilineChanged.
                textBox.Multiline = true;
                textBox.MinimumSize = new Size(0, txtBoxHeight);
                textBox.Multiline = false;
                this.Height = Padding.Top + textBox.Height + Padding.Bottom;
            }
        }

        #endregion ********** ********** ********** ********** ********** **********

        #region ********** Overridden methods **********

        protected override void Dispose(bool disposing)
        {
            // The inner box is disposed here before the base disposes its child controls. A
            // control that is already disposed accepts a second Dispose call.
            if (disposing)
            {
                if (textBox != null)
                    textBox.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // Uses the same rule as the ReadOnly setter: the control is dimmed when disabled or
            // read-only, and re-enabling a box that is not read-only restores controlsBackColor
            // unchanged.
            ControlsBackColor = !this.Enabled || ReadOnly ? ChangeColorBrightness(controlsBackColor, -6) : controlsBackColor;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Base load handling runs first, so Load subscribers have already run when the height
            // is derived from the font.
            base.OnLoad(e);

            // Call 'UpdateControlHeight' when the control is loaded in a 'Form' or a 'usercontrol',
            // after the font of the control is loaded the first time.
            UpdateControlHeight();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The color is chosen from the inner box's focus, since this outer control does not
            // itself hold focus while the user types. Inset alignment keeps a pen of borderSize
            // pixels inside the drawn shape rather than centered on its edge.
            Pen borderPen = new Pen(textBox.Focused ? borderFocusColor : borderColor, borderSize)
            {
                Alignment = PenAlignment.Inset,
            };

            // The using block disposes the pen after each paint, because a new one is created on
            // every call.
            using (Pen border = borderPen)
            {
                if (underlinedStyle)
                {
                    // The underline runs the full width along the bottom row of pixels, which sits
                    // inside the bottom padding of borderSize pixels.
                    e.Graphics.DrawLine(border, 0, Height - 1, Width, Height - 1);
                }
                else
                {
                    // The rectangle spans the whole control, and the side and top padding set by
                    // BorderSize keeps the text clear of the stroke.
                    e.Graphics.DrawRectangle(border, 0f, 0f, Width - 0.5f, Height - 0.5f);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // Base resize handling runs first, so Resize subscribers see the size before any
            // design-time height correction.
            base.OnResize(e);

            // Call 'UpdateControlHeight' when the control is loaded in a 'Form' or a 'usercontrol',
            // while the control has been already loaded and after the font of the control is changed.
            if (this.DesignMode)
                UpdateControlHeight();
        }

        #endregion ********** ********** ********** ********** ********** **********

        #region ********** Designer **********
        
        #region Designer properties

        /// <summary>
        /// The undimmed background color. ReadOnly and OnEnabledChanged derive the shown color from
        /// it, and only BackColor and the constructor change it.
        /// </summary>
        private Color controlsBackColor;
        /// <summary>
        /// Selects an underline instead of a full rectangle in OnPaint, and changes how BorderSize
        /// lays out the control.
        /// </summary>
        private bool underlinedStyle;

        /// <summary>
        /// Border colors used by OnPaint: borderColor when the inner box is unfocused and
        /// borderFocusColor while it is focused.
        /// </summary>
        private Color borderColor;
        private Color borderFocusColor;
        /// <summary>
        /// Starts at 0, so the constructor's BorderSize = 2 assignment passes the setter's change
        /// check and runs the full layout update.
        /// </summary>
        private int borderSize;



        #endregion



        public ColoredTextBox()
        {
            // Layout is suspended while the inner box is built, wired and sized, so docking and
            // padding are applied once at the end.
            this.SuspendLayout();

            // Fill docking makes the inner box occupy the client area inside Padding, which is how
            // BorderSize leaves room for the painted border.
            textBox = new TextBox()
            {
                BorderStyle = BorderStyle.None,
                Dock = DockStyle.Fill,
                TabIndex = 0,
            };

            // All relays are attached before the box is added to Controls, so no event raised from
            // then on is missed.
            textBox.Click += new System.EventHandler(TextBox_Click);
            textBox.MouseClick += new MouseEventHandler(TextBox_MouseClick);
            textBox.TextChanged += new System.EventHandler(TextBox_TextChanged);
            textBox.ControlAdded += new ControlEventHandler(TextBox_ControlAdded);
            textBox.ControlRemoved += new ControlEventHandler(TextBox_ControlRemoved);
            textBox.DragDrop += new DragEventHandler(TextBox_DragDrop);
            textBox.DragEnter += new DragEventHandler(TextBox_DragEnter);
            textBox.DragOver += new DragEventHandler(TextBox_DragOver);
            textBox.DragLeave += new EventHandler(TextBox_DragLeave);
            textBox.GiveFeedback += new GiveFeedbackEventHandler(TextBox_GiveFeedback);
            textBox.HelpRequested += new HelpEventHandler(TextBox_HelpRequested);
            textBox.QueryContinueDrag += new QueryContinueDragEventHandler(TextBox_QueryContinueDrag);
            textBox.DoubleClick += new System.EventHandler(TextBox_DoubleClick);
            textBox.Enter += new System.EventHandler(TextBox_Enter);
            textBox.KeyDown += new KeyEventHandler(TextBox_KeyDown);
            textBox.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
            textBox.KeyUp += new KeyEventHandler(TextBox_KeyUp);
            textBox.Layout += new LayoutEventHandler(TextBox_Layout);
            textBox.Leave += new System.EventHandler(TextBox_Leave);
            textBox.MouseDoubleClick += new MouseEventHandler(TextBox_MouseDoubleClick);
            textBox.MouseCaptureChanged += new System.EventHandler(TextBox_MouseCaptureChanged);
            textBox.MouseDown += new MouseEventHandler(TextBox_MouseDown);
            textBox.MouseEnter += new System.EventHandler(TextBox_MouseEnter);
            textBox.MouseLeave += new System.EventHandler(TextBox_MouseLeave);
            try { LigarDpi(); } catch (MissingMethodException) { } // o WinForms do Mono não tem os eventos DpiChanged*
            textBox.MouseHover += new System.EventHandler(TextBox_MouseHover);
            textBox.MouseMove += new MouseEventHandler(TextBox_MouseMove);
            textBox.MouseUp += new MouseEventHandler(TextBox_MouseUp);
            textBox.PreviewKeyDown += new PreviewKeyDownEventHandler(TextBox_PreviewKeyDown);
            textBox.ChangeUICues += new UICuesEventHandler(TextBox_ChangeUICues);
            textBox.StyleChanged += new System.EventHandler(TextBox_StyleChanged);
            textBox.SystemColorsChanged += new System.EventHandler(TextBox_SystemColorsChanged);
            textBox.ImeModeChanged += new System.EventHandler(TextBox_ImeModeChanged);

            // No automatic scaling, so font and DPI changes do not rescale the padding and size
            // derived from BorderSize.
            AutoScaleMode = AutoScaleMode.None;
            Cursor = Cursors.IBeam;
            Controls.Add(textBox);

            Name = "ColoredTextBox";
            // Both the outer background and the stored base color start from the inner box's
            // default color, so the two controls match from the start.
            controlsBackColor = base.BackColor = textBox.BackColor;
            underlinedStyle = false;
            borderColor = Color.MediumSlateBlue;
            borderFocusColor = Color.HotPink;
            // Assigned through the property rather than the field, so Padding, Width and height
            // are set up. This needs the inner box to exist already, because the setter reads its
            // Width.
            BorderSize = 2;
            this.ResumeLayout(false);
            // ResumeLayout(false) defers the layout, and PerformLayout then runs one pass that
            // applies the docking inside the new padding.
            this.PerformLayout();
        }


      
        #endregion ********** ********** ********** ********** ********** **********

        #endregion ********** ********** ********** ********** ********** **********
    }
}
