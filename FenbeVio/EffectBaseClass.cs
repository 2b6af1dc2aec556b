/*
 * Base for effects that render into a buffer each timer tick, with three jobs. Through reflection
 * it builds edit controls for every public e_ property and binds them both ways: control events
 * write the property, and raising PropertiesUpdated copies property values back into the controls.
 * CreateEffectDialog wraps those controls in a fixed-size dialog and raises that event when the
 * dialog is shown. CalcRectMovement gives subclasses a per-call position for a rectangle that
 * slides, wiggles or peeks in from an edge. It keeps its progress in instance fields, and each
 * call advances it by one tick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using HTMLWYSIWYG;
using RiffLib;

namespace FenbeVio
{
    public abstract class EffectBaseClass
    {
        /// <summary>
        /// Top of the speed scale: CalcRectMovement divides speed by this, so speed 25 gives a
        /// ratio of 0.5.
        /// </summary>
        public const int speedMax = 50;
        public const string ImportXlights3 = "xLights3";
        public const string ImportXlights4 = "xLights4";
        public const string ImportVixen3 = "Vixen3";

        /// <summary>
        /// Render writes into this buffer, and CalcRectMovement reads its width and height, so it
        /// has to be assigned before either runs.
        /// </summary>
        public EffectBufferClass buffer;
        public abstract void Render();
        /// <summary>
        /// Parms2String and String2Parms are a pair: whatever the first writes, joined by parmsep,
        /// the second must read back.
        /// </summary>
        public abstract string Parms2String();
        public abstract void String2Parms(string parmString);
        public abstract void ResetParms();
        public abstract void ResetState(bool newEffect);
        public virtual int RecommendedThumbnailFrame { get {return 0; } }



        public static uint TimerMilliseconds { get { return 50; } } //time between Render calls in mS - used for calculating duration (Ticks = 1/20th of a second)
        public static int TimerCSec { get { return (int)(TimerMilliseconds / 10); } } //time between Render calls in centiseconds, normally 5 (50mS)

        /// <summary>
        /// Raised to push the current property values into the edit controls that AddEffectControls
        /// subscribed; the controls' own events carry changes the other way.
        /// </summary>
        public event EventHandler PropertiesUpdated;
        public virtual void OnPropertiesUpdated(EventArgs e)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot leave a null to invoke.
            EventHandler handler = PropertiesUpdated;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Installed font family names, filled the first time a font picker is built on this
        /// instance and then reused.
        /// </summary>
        List<string> FontList = new List<string>();
        void PopulateFontList()
        {
            FontList.Clear();
            foreach (FontFamily fontFamily in FontFamily.Families)
            {
                FontList.Add(fontFamily.Name);
            }
        }

        /*******
         * See if these parameters can be used for this effect.
         * dicParms has the parm list
         */
        public virtual void ImportParms(string programNameVersion, Dictionary<string, string> dicParms)
        {
        }

        /**********************
         * Add controls to a parent for editing effect parameters.
         * Each effect property needs the e_ prefix
         * and will have changes made to it when
         * an input control is changed by the user.
         * The label is the property name without the prefix, with underscores shown as spaces.
         * https://www.codeproject.com/Articles/22917/Add-User-Controls-Dynamically-and-handle-Events
         * 
         * bools are presented as check boxes
         * For an enum, the values are presented as a list
         * 
         * decimals will be presented as number input boxes
         * int properties will be presented as trackbars and need an IntRange attribute
         * 
         *  e_Picture_File, e_Movie_File, e_Text and e_Font_Name get their own inputs
         */

        public int AddEffectControls(ScrollableControl parent, int maxWidth, int marginLeft=0, int marginTop=0)
        {
            // Only public instance properties whose names start with e_ become controls; inherited
            // ones are included, since GetProperties returns them too.
            PropertyInfo[] properties = GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            int ypos = marginTop;
            EventHandler before = PropertiesUpdated;
            foreach (var p in properties)
            {   if (!p.Name.StartsWith("e_")) continue;
                PropertyInfo EffectProp = p;   //For anonymous functions to use variable - Local copy so changing and resetting doesn't mess up other method calls
                // The label text drops the e_ prefix and turns underscores into spaces, so
                // e_Scale_Image shows as Scale Image.
                string description = EffectProp.Name.Substring(2);
                description = description.Replace("_", " ");
                if (EffectProp.PropertyType == typeof(bool))
                {
                    var cb = new CheckBox();
                    cb.Text = description;
                    cb.SetBounds(marginLeft+3, ypos, maxWidth, 20);
                    // A bool gets a single check box with the name as its text. Setting Checked
                    // from PropertiesUpdated also fires CheckedChanged, which writes the same
                    // value straight back.
                    PropertiesUpdated += (o, e) => { cb.Checked = Convert.ToBoolean(EffectProp.GetValue(this,null)); };
                    cb.CheckedChanged += (o, e) => { EffectProp.SetValue(this, cb.Checked,null); };
                    parent.Controls.Add(cb);
                    ypos += cb.Height + 8;
                }
                else if (EffectProp.Name == "e_Picture_File")
                {
                    Button bpick = new Button();
                    bpick.Text = "Choose Picture File";
                    bpick.SetBounds(marginLeft +3 , ypos, 150, bpick.Height);
                    parent.Controls.Add(bpick);
                    ypos += bpick.Height + 3;
                    var tb = new TextBox();
                    tb.SetBounds(marginLeft + 3, ypos, maxWidth, 20);
                    // Read-only, so the path changes only through the file dialog; cancelling that
                    // dialog returns early and leaves both the text and the property as they were.
                    tb.ReadOnly = true;
                    parent.Controls.Add(tb);
                    ypos += bpick.Height + 8;
                    PropertiesUpdated += (o, e) => { tb.Text = EffectProp.GetValue(this, null).ToString(); };
                    bpick.Click += (o, e) =>
                        {
                            OpenFileDialog ofdPic = new OpenFileDialog();
                            ofdPic.Filter = "Picture Files (*.jpg, *.png, *.bmp, *.gif, *.tiff)|*.jpg;*.png;*.bmp;*.gif;*.tiff";
                            if (DialogResult.OK != ofdPic.ShowDialog()) return;
                            tb.Text = ofdPic.FileName;
                            EffectProp.SetValue(this, ofdPic.FileName, null);
                        };
                }
                else if (EffectProp.Name == "e_Movie_File")
                {
                    Button bpick = new Button();
                    bpick.Text = "Choose Movie File";
                    bpick.SetBounds(marginLeft + 3, ypos, 150, bpick.Height);
                    parent.Controls.Add(bpick);
                    ypos += bpick.Height + 3;
                    var tb = new TextBox();
                    tb.SetBounds(marginLeft + 3, ypos, maxWidth, 20);
                    tb.ReadOnly = true;
                    parent.Controls.Add(tb);
                    ypos += bpick.Height + 8;
                    PropertiesUpdated += (o, e) => { tb.Text = EffectProp.GetValue(this, null).ToString(); };
                    bpick.Click += (o, e) =>
                    {
                        OpenFileDialog ofdPic = new OpenFileDialog();
                        ofdPic.Filter = "Movie Files (*.avi)|*.avi";
                        if (DialogResult.OK != ofdPic.ShowDialog()) return;
                        // Opening the file with AviReader checks it before it is accepted: the
                        // path is stored only when LastErrorMessage is empty. Otherwise the
                        // message is shown and the property keeps its old value. The reader is
                        // closed either way.
                        AviReader Reader = new AviReader(ofdPic.FileName);
                        if (String.IsNullOrEmpty(Reader.LastErrorMessage))
                        {   tb.Text = ofdPic.FileName;
                            EffectProp.SetValue(this, ofdPic.FileName, null);
                        }
                        else
                        {
                            MessageBox.Show(Reader.LastErrorMessage, "AVI Movie Error");
                        }
                        Reader.Close();
                        Reader = null;
                    };
                }
                else if (EffectProp.Name == "e_Text")
                {
                    HTMLWYSIWYG.htmlwysiwyg htmlEditor = new HTMLWYSIWYG.htmlwysiwyg();
                    htmlEditor.SetBounds(marginLeft + 3, ypos, maxWidth, 120);
                    htmlEditor.ShowFontSizeButton = false;
                    htmlEditor.ShowIndentButton = false;
                    htmlEditor.ShowOutdentButton = false;
                    htmlEditor.ShowNewButton = false;
                    htmlEditor.ShowPrintButton = false;
                    htmlEditor.ShowJustifyButton = false;
                    htmlEditor.ShowSeparators = false;
                    // The editor works on HTML: every body change writes getHTML() into the
                    // property, and PropertiesUpdated loads the stored text back with setHTML.
                    htmlEditor.BodyChanged += (o, e) => { EffectProp.SetValue(this, htmlEditor.getHTML(), null); };
                    PropertiesUpdated += (o, e) => { htmlEditor.setHTML(EffectProp.GetValue(this, null).ToString()); };
                    parent.Controls.Add(htmlEditor);
                    ypos += htmlEditor.Height+10;
                }
                else
                { 
                    var lblDescription = new Label();
                    lblDescription.Text = description;
                    lblDescription.SetBounds(marginLeft, ypos, maxWidth, 13);
                    lblDescription.AutoSize = true;
                    parent.Controls.Add(lblDescription);
                    // The remaining kinds put a label at marginLeft and the input 110 px to its
                    // right. In the generic dialog, with maxWidth 372 and margin 10, inputs start
                    // at x 120 and are at most 252 wide.
                    int x = marginLeft + 110;
                    if (EffectProp.PropertyType.IsEnum)
                    {
                        var combo = new ComboBox();
                        combo.DropDownStyle = ComboBoxStyle.DropDownList;
                        // The list index stands for the enum value in both directions, via
                        // Convert.ToInt32 and SelectedIndex. The two line up when the values run
                        // 0, 1, 2 with no gaps.
                        combo.Items.AddRange(Enum.GetNames(EffectProp.PropertyType));
                        combo.SetBounds(x, ypos, Math.Min(maxWidth - x, combo.Width), combo.Height);
                        PropertiesUpdated += (o, e) => { combo.SelectedIndex = Convert.ToInt32(EffectProp.GetValue(this, null)); };
                        combo.SelectedValueChanged += (o, e) => { EffectProp.SetValue(this, combo.SelectedIndex, null); };
                        parent.Controls.Add(combo);
                        ypos += combo.Height + 10;
                    }
                    else if (EffectProp.Name == "e_Font_Name")
                    {
                        // FontList is filled only when first needed; later font pickers on the
                        // same instance reuse it.
                        if (FontList.Count == 0)
                        {
                            PopulateFontList();
                        }
                        var combo = new ComboBox();
                        combo.DropDownStyle = ComboBoxStyle.DropDownList;
                        combo.SetBounds(x, ypos, Math.Min(maxWidth - x, combo.Width), combo.Height);
                        combo.Items.AddRange(FontList.ToArray());
                        PropertiesUpdated += (o, e) => { combo.SelectedItem = EffectProp.GetValue(this, null).ToString(); };
                        combo.SelectedValueChanged += (o, e) => { EffectProp.SetValue(this, combo.SelectedItem.ToString(), null); };
                        parent.Controls.Add(combo);
                        ypos += combo.Height + 10;
                    }
                    else if (EffectProp.PropertyType == typeof(Decimal))
                    {
                        var numctl = new NumericUpDown();
                        // The box takes any value from 0 up; a negative stored value is shown
                        // as 0, because NumericUpDown throws on a Value outside its range.
                        numctl.Minimum = 0;
                        numctl.Maximum = Decimal.MaxValue;
                        numctl.SetBounds(x, ypos, Math.Min(maxWidth - x, numctl.Width), numctl.Height);
                        PropertiesUpdated += (o, e) => { numctl.Value = Math.Max(Convert.ToDecimal(EffectProp.GetValue(this, null)), numctl.Minimum); };
                        numctl.ValueChanged += (o, e) => { EffectProp.SetValue(this, numctl.Value, null); };
                        parent.Controls.Add(numctl);
                        ypos += numctl.Height + 10;
                    }
                    else if (EffectProp.PropertyType == typeof(int))
                    {
                        bool found = false;
                        foreach (CustomAttributeData attr in EffectProp.GetCustomAttributesData())
                        {   
                            string name = attr.Constructor.DeclaringType.Name;
                            
                            // The range comes from an attribute whose type is named IntRange and
                            // that has exactly two constructor arguments, read as minimum then
                            // maximum. CustomAttributeData reads them without creating the
                            // attribute, and only the first match is used.
                            if (name == "IntRange" && attr.ConstructorArguments.Count == 2)
                            {   int minval = (int) attr.ConstructorArguments[0].Value;
                                int maxval = (int) attr.ConstructorArguments[1].Value;
                                var tb = new TrackBar();
                                tb.Minimum = minval;
                                tb.Maximum = maxval;
                                tb.AutoSize=false;
                                // Ten tick marks are set only when both ends are multiples of 100:
                                // 0 to 200 gives a tick every 20, while 0 to 50 keeps the TrackBar
                                // default.
                                if (minval%100 == 0 && maxval%100 == 0)
                                {   tb.TickFrequency = (maxval-minval)/10; }
                                tb.SetBounds(x, ypos, maxWidth-x, 32);
                                var labelValue = new Label();
                                labelValue.ForeColor = Color.Blue;
                                labelValue.Text= minval.ToString();
                                labelValue.SetBounds(marginLeft + 5, ypos+lblDescription.Height, maxWidth, 13);
                                labelValue.AutoSize=true;
                                parent.Controls.Add(labelValue);
                                PropertiesUpdated += (o, e) => { 
                                    // The stored value is clamped into the range because
                                    // TrackBar.Value throws outside it, so with a range of 0 to
                                    // 100 a stored 150 shows as 100. The change also fires
                                    // ValueChanged, which writes the clamped 100 back to the
                                    // property.
                                    tb.Value = Math.Min(Math.Max(Convert.ToInt32(EffectProp.GetValue(this, null)), minval), maxval); 
                                    labelValue.Text = tb.Value.ToString();
                                };
                                tb.ValueChanged += (o, e) => { 
                                    EffectProp.SetValue(this, tb.Value, null); 
                                    labelValue.Text=tb.Value.ToString();
                                };
                                parent.Controls.Add(tb);
                                ypos += tb.Height + 1;
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            // With no usable range the property gets only its label, marked as not
                            // settable. A property of any other unhandled type likewise gets just
                            // a label.
                            lblDescription.Text += " - cannot set - range unknown"; 
                        }
                    }
            }
            }
            // The handlers added here are dropped when the parent is disposed, so a closed
            // dialog's controls are no longer updated by a later dialog on the same effect.
            EventHandler added = (EventHandler)Delegate.Remove(PropertiesUpdated, before);
            // added holds only the handlers subscribed in this call, because Delegate.Remove
            // strips the list that existed before. When there were no handlers before, it is the
            // whole current list; when no control was built, it is null and the removal does
            // nothing.
            parent.Disposed += (o, e) => { PropertiesUpdated -= added; };
            // The returned value is the y just below the last control, which CreateEffectDialog
            // uses to size the form.
            return ypos;
        }

        /* Generic Form to get effect properties*/
        public Form CreateEffectDialog()
        {

            // The controls are laid out first, and the dialog's height is then set from where they
            // end.
            Form f = new Form();

            f.ClientSize = new Size(396, 107);
            // The type name minus "Effect" becomes the title, so EffectMovie gives "Movie Effect".
            f.Text = GetType().Name.Replace("Effect","") + " Effect";

            // Controls 372 wide from a left margin of 10 leave 14 px spare inside the 396-wide
            // client area.
            int ypos = AddEffectControls(f, 372, 10, 10);

            // Controls receive their values only once the form is shown and PropertiesUpdated is
            // raised; until then they hold their defaults.
            f.Shown += (o, e) => { OnPropertiesUpdated(System.EventArgs.Empty); };


            ypos += 15;

            // ypos already includes a 15 px gap, so the client area ends 28 px below it, which
            // leaves room for the 23 px buttons.
            f.ClientSize = new Size(f.ClientSize.Width, ypos + 28);   //28 is space for buttons
            var ok = new Button();
            var cancel = new Button();
            ok.Text = "OK";
            cancel.Text = "Cancel";
            ok.DialogResult = DialogResult.OK;
            cancel.DialogResult = DialogResult.Cancel;
            // Cancel ends at 309 + 75 = 384, which is 12 px from the right edge; the anchoring
            // keeps both buttons in that corner.
            ok.SetBounds(228, ypos, 75, 23);
            cancel.SetBounds(309, ypos, 75, 23);
            ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            f.Controls.Add(ok);
            f.Controls.Add(cancel);
            f.FormBorderStyle = FormBorderStyle.FixedDialog;
            f.StartPosition = FormStartPosition.CenterScreen;
            f.MinimizeBox = false;
            f.MaximizeBox = false;
            // Escape presses Cancel. Under ShowDialog, both buttons close the form through their
            // DialogResult.
            f.CancelButton = cancel;
            return f;
        }


        //Parameter serializing
        protected static string parmsep = ",";
        /// <summary>
        /// Array form of parmsep for string.Split; the two must stay the same character.
        /// </summary>
        protected static char[] parmsepch = new char[]{','};
        protected static Random random = new Random();


        /// <summary>
        /// Motion settings that CalcRectMovement reads on every call: how many ticks a peekaboo
        /// stays parked, the wiggle amplitude, and the shift of the centre line as a percent of the
        /// frame.
        /// </summary>
        protected int _PeekABoo_Hold_Time;
        protected int _Bounce;
        protected int _Position;

        enum PeekState
        {
            hidden,
            revealing,
            shown,
            hiding
        }

        /// <summary>
        /// CalcRectMovement's progress, kept across calls: the peekaboo phase and the ticks spent
        /// in it, the last movement and rectangle size for spotting changes, and the wiggle phase
        /// in radians.
        /// </summary>
        PeekState peekState;
        int peekabooTicks;
        RectangleMovement LastMovement;
        /// <summary>
        /// Starting at -1 by -1 makes the first call count as a size change, which triggers the
        /// reset even when the movement equals the enum's default value.
        /// </summary>
        Size LastRectSize = new Size(-1,-1);
        double WiggleAngle;
        /// <summary>
        /// Entering a phase always restarts its tick count.
        /// </summary>
        void SetPeekState(PeekState newState)
        {
            peekState = newState; peekabooTicks = 0;
        }

        /// <summary>
        /// Moves to the next phase once the current one has lasted the hold time; with a hold of 0,
        /// each parked phase lasts a single call.
        /// </summary>
        void CheckPeekTicks(PeekState nextState)
        {
            if (peekabooTicks >= _PeekABoo_Hold_Time)
            {
                SetPeekState(nextState);
            }
        }

        protected EffectBaseClass()
        {
        }

        /// <summary>
        /// Returns the top-left corner of a rectangle of the given size for this tick. xOffset and
        /// yOffset are the caller's running position and are advanced in place. The returned point
        /// adds the wiggle and the centre-line shift on top of them, so the caller must pass the
        /// same variables back each tick.
        /// </summary>
        protected Point CalcRectMovement(Size size, RectangleMovement move, int speed, ref double xOffset, ref double yOffset)
        {
            int hgt = buffer.height;
            int wid = buffer.width;


            //Move outside of frame
            int maxw = move == RectangleMovement.peekaboo_left || move == RectangleMovement.peekaboo_right
                                      ? size.Width
                                      : wid + size.Width;
            int maxh = move == RectangleMovement.peekaboo_bottom || move == RectangleMovement.peekaboo_top
                                      ? size.Height
                                      : hgt + size.Height;
            // This is counted before the reset check below, so after a reset the count is 0 on
            // that same call.
            peekabooTicks++;
            double dSpeedRatio = (double)speed / EffectBaseClass.speedMax;

            // Each tick moves an eighth of the distance, scaled by speed. Sliding moves cover the
            // frame plus the rectangle, while peekaboo covers only the rectangle. In a 100 by 50
            // frame with a 20 by 10 rectangle at speed 50, right moves 15 px a tick and
            // peekaboo_left moves 2.5 px. Both axes of a diagonal therefore cross in the same
            // number of ticks.
            double MoveRight= (dSpeedRatio * maxw) / 8;
            double MoveDown = (dSpeedRatio * maxh) / 8;

            bool MotionChanged = move != LastMovement;
            LastMovement = move;

            bool RectSizeChanged = size != LastRectSize;
            LastRectSize = size;


            double finalXOffset = 0;
            double finalYOffset = 0;

            // A new size or movement restarts everything: the wiggle phase, the peekaboo cycle
            // and, in the switch below, the off-frame start of each sliding move.
            if (RectSizeChanged || MotionChanged)
            {
                WiggleAngle = 0.0;
                peekState = PeekState.hidden;
                peekabooTicks = 0;
            }
            else
            {
                // The wiggle phase advances faster with speed and slower with a larger bounce:
                // speed 50 and bounce 50 add 150 / 100 = 1.5 radians a tick.
                WiggleAngle += dSpeedRatio * 150 / (_Bounce + 50);
            }

            //Wiggle plus middle position offset (may be negative)
            double angle2Wiggle = _Bounce * 0.005 * Math.Sin(WiggleAngle) + (_Position / 100.0);

            //Center rectangle in frame
            double XMiddleCenterOffsetLeft = (wid - size.Width) / 2.0;
            // For a 100 by 50 frame and a 20 by 10 rectangle, the centred top-left is (40, 20).
            // The wiggle term swings by _Bounce × 0.005 around _Position / 100, so bounce 50 and
            // position 10 give 0.1 ± 0.25, which is later scaled by a frame dimension.
            double YMiddleCenterOffsetTop = (hgt - size.Height) / 2.0;

            // c = sqrt(a² + b²)
            //Angle = tan = opposite / adjacent
            //alpha=atan2(y2-y1, x2-x1)
            double DiagonalSize = Math.Sqrt(hgt * hgt + wid * wid);
            // AngleOffset is the diagonal's angle turned a quarter turn, so the diagonal moves are
            // shifted at right angles to their path.
            double AngleOffset = Math.Atan2(hgt, wid) + (Math.PI / 2);


            switch (move)
            {
                // Sliding moves restart at the far edge once the rectangle is wholly out of frame.
                // Left starts at x = wid and restarts when x drops below -size.Width. The cross
                // axis is centred and carries the wiggle.
                case RectangleMovement.left:
                    if (xOffset < -size.Width || RectSizeChanged || MotionChanged)
                        xOffset = wid;
                    else
                        xOffset -= MoveRight;
                    yOffset = YMiddleCenterOffsetTop; //middle top
                    finalYOffset = hgt * angle2Wiggle;
                    break;
                case RectangleMovement.right:
                    if (xOffset > wid || RectSizeChanged || MotionChanged)
                        xOffset = -size.Width;
                    else
                        xOffset += MoveRight;
                    yOffset = YMiddleCenterOffsetTop; //middle top
                    finalYOffset = hgt * angle2Wiggle;
                    break;
                case RectangleMovement.up:
                    if (yOffset < -size.Height || RectSizeChanged || MotionChanged)
                        yOffset = hgt;
                    else
                        yOffset -= MoveDown;
                    xOffset = XMiddleCenterOffsetLeft; //Middle left
                    finalXOffset = wid * angle2Wiggle;
                    break;
                case RectangleMovement.down:
                    if (yOffset > hgt || RectSizeChanged || MotionChanged)
                        yOffset = -size.Height;
                    else
                        yOffset += MoveDown;
                    xOffset = XMiddleCenterOffsetLeft; //Middle left
                    finalXOffset = wid * angle2Wiggle;
                    break;
                // Diagonal moves start just outside the opposite corner and restart as soon as
                // either axis leaves the frame.
                case RectangleMovement.up_left:
                    if (xOffset < -size.Width || yOffset < -size.Height || RectSizeChanged || MotionChanged)
                    {
                        xOffset = wid;
                        yOffset = hgt;
                    }
                    else
                    {
                        xOffset -= MoveRight;
                        yOffset -= MoveDown;
                    }
                    // With θ = atan2(hgt, wid) and a = angle2Wiggle, this reduces to (a × hgt, −a
                    // × wid). In a 100 by 50 frame, a = 0.1 shifts the rectangle by (5, −10);
                    // down_right uses the same shift.
                    finalXOffset = -DiagonalSize * angle2Wiggle * Math.Cos(AngleOffset);
                    finalYOffset = -DiagonalSize * angle2Wiggle * Math.Sin(AngleOffset);
                    break;
                case RectangleMovement.up_right:
                    if (xOffset > wid || yOffset < -size.Height || RectSizeChanged || MotionChanged)
                    {
                        xOffset = -size.Width;
                        yOffset = hgt;
                    }
                    else
                    {
                        xOffset += MoveRight;
                        yOffset -= MoveDown;
                    }
                    // Here the angle is θ itself, which gives (a × wid, a × hgt), for example (10,
                    // 5) for a = 0.1 in a 100 by 50 frame; down_left uses the same shift.
                    finalXOffset = DiagonalSize * angle2Wiggle * Math.Cos(AngleOffset - (Math.PI / 2));
                    finalYOffset = DiagonalSize * angle2Wiggle * Math.Sin(AngleOffset - (Math.PI / 2));
                    break;
                case RectangleMovement.down_left:
                    if (xOffset < -size.Width || yOffset > hgt || RectSizeChanged || MotionChanged)
                    {
                        xOffset = wid;
                        yOffset = -size.Height;
                    }
                    else
                    {
                        xOffset -= MoveRight;
                        yOffset += MoveDown;
                    }
                    finalXOffset = DiagonalSize * angle2Wiggle * Math.Cos(AngleOffset - (Math.PI / 2));
                    finalYOffset = DiagonalSize * angle2Wiggle * Math.Sin(AngleOffset - (Math.PI / 2));
                    break;
                case RectangleMovement.down_right:
                    if (xOffset > wid || yOffset > hgt || RectSizeChanged || MotionChanged)
                    {
                        xOffset = -size.Width;
                        yOffset = -size.Height;
                    }
                    else
                    {
                        xOffset += MoveRight;
                        yOffset += MoveDown;
                    }
                    finalXOffset = -DiagonalSize * angle2Wiggle * Math.Cos(AngleOffset);
                    finalYOffset = -DiagonalSize * angle2Wiggle * Math.Sin(AngleOffset);
                    break;
                // Peekaboo cycles through hidden, revealing, shown and hiding. It parks just below
                // the frame and waits _PeekABoo_Hold_Time ticks. It then rises until its bottom
                // edge meets the frame's bottom, where the position is clamped, holds again, and
                // sinks until it is fully out. The other three peekaboo cases run the same cycle
                // from their own edge.
                case RectangleMovement.peekaboo_bottom:
                    switch (peekState)
                    {
                        case PeekState.hidden:
                            yOffset = hgt;
                            CheckPeekTicks(PeekState.revealing);
                            break;
                        case PeekState.revealing:
                            yOffset -= MoveDown;
                            if (yOffset <= hgt - size.Height)
                            {
                                yOffset = hgt - size.Height;
                                SetPeekState(PeekState.shown);
                            }
                            break;
                        case PeekState.shown:
                            yOffset = hgt - size.Height;
                            CheckPeekTicks(PeekState.hiding);
                            break;
                        case PeekState.hiding:
                            yOffset += MoveDown;
                            if (yOffset >= hgt)
                            {
                                SetPeekState(PeekState.hidden);
                            }
                            break;
                    }
                    xOffset = XMiddleCenterOffsetLeft;
                    finalXOffset = wid * angle2Wiggle;
                    break;
                case RectangleMovement.peekaboo_top:
                    switch (peekState)
                    {
                        case PeekState.hidden:
                            yOffset = -size.Height;
                            CheckPeekTicks(PeekState.revealing);
                            break;
                        case PeekState.revealing:
                            yOffset += MoveDown;
                            if (yOffset >= 0.0)
                            {
                                yOffset = 0.0;
                                SetPeekState(PeekState.shown);
                            }
                            break;
                        case PeekState.shown:
                            yOffset = 0.0;
                            CheckPeekTicks(PeekState.hiding);
                            break;
                        case PeekState.hiding:
                            yOffset -= MoveDown;
                            if (yOffset <= -size.Height)
                            {
                                SetPeekState(PeekState.hidden);
                            }
                            break;
                    }
                    xOffset = XMiddleCenterOffsetLeft;
                    finalXOffset = wid * angle2Wiggle;
                    break;
                case RectangleMovement.peekaboo_left:
                    switch (peekState)
                    {
                        case PeekState.hidden:
                            xOffset = -size.Width;
                            CheckPeekTicks(PeekState.revealing);
                            break;
                        case PeekState.revealing:
                            xOffset += MoveRight;
                            if (xOffset >= 0.0)
                            {
                                xOffset = 0.0;
                                SetPeekState(PeekState.shown);
                            }
                            break;
                        case PeekState.shown:
                            xOffset = 0.0;
                            CheckPeekTicks(PeekState.hiding);
                            break;
                        case PeekState.hiding:
                            xOffset -= MoveRight;
                            if (xOffset <= -size.Width)
                            {
                                SetPeekState(PeekState.hidden);
                            }
                            break;
                    }
                    yOffset = YMiddleCenterOffsetTop;
                    finalYOffset = hgt * angle2Wiggle;
                    break;
                case RectangleMovement.peekaboo_right:
                    switch (peekState)
                    {
                        case PeekState.hidden:
                            xOffset = wid;
                            CheckPeekTicks(PeekState.revealing);
                            break;
                        case PeekState.revealing:
                            xOffset -= MoveRight;
                            if (xOffset <= wid - size.Width)
                            {
                                xOffset = wid - size.Width;
                                SetPeekState(PeekState.shown);
                            }
                            break;
                        case PeekState.shown:
                            xOffset = (wid - size.Width);
                            CheckPeekTicks(PeekState.hiding);
                            break;
                        case PeekState.hiding:
                            xOffset += MoveRight;
                            if (xOffset >= wid)
                            {
                                SetPeekState(PeekState.hidden);
                            }
                            break;
                    }
                    yOffset = YMiddleCenterOffsetTop;
                    finalYOffset = hgt * angle2Wiggle;
                    break;
                // Any other movement stays centred, with only the vertical wiggle.
                default:
                    xOffset = XMiddleCenterOffsetLeft;
                    yOffset = YMiddleCenterOffsetTop;
                    finalYOffset = hgt * angle2Wiggle;
                    break;
            }
            // Convert.ToInt32 rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4.
            return new Point(Convert.ToInt32(xOffset + finalXOffset), Convert.ToInt32(yOffset + finalYOffset));
        }
    }
}
