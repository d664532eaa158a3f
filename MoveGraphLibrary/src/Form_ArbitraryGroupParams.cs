/*
 * Runs a dialog that edits a GroupVisibleParameters object in place: side spaces, frame, title and
 * element colours and fonts, background colour, its spread into inner groups, and transparency,
 * raising Changed after each edit. The caller builds the form with a screen point, then calls
 * InitParams before showing it, which first tries to rebuild the layout from the registry and
 * otherwise lays out three movable groups of controls itself. A shared Mover lets the user drag
 * these groups, the back group's elements and the transparency slider. The layout and the form's
 * own label font are saved to the registry on closing and read back on the next InitParams.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using MoveGraphLibrary.Properties;

namespace MoveGraphLibrary
{
    public partial class Form_ArbitraryGroupParams : Form
    {
        /// <summary>
        /// Format tag written as the first registry string; RestoreFromRegistry ignores saved data
        /// whose tag is below this value.
        /// </summary>
        int version = 606;

        /// <summary>
        /// Appended to the executable-defined registry path to give this form its own subkey.
        /// </summary>
        private const string strAddRegKey = "Form_ArbitraryGroupParams";
        private const string nameSizes = "Sizes";

        /// <summary>
        /// Screen point that OnLoad uses to place the form.
        /// </summary>
        Point ptMouseInit;

        private EventHandler changed;
        /// <summary>
        /// Explicit accessors over the private delegate; every edit handler invokes it with this
        /// form as sender, after gvpSrc has already been updated.
        /// </summary>
        public event EventHandler Changed
        {
            add
            {
                changed += value;
            }
            remove
            {
                changed -= value;
            }
        }

        /// <summary>
        /// The object supplied to InitParams; it is edited directly and handed back unchanged in
        /// identity by the GroupVisibleParameters property.
        /// </summary>
        GroupVisibleParameters gvpSrc;
        public Form_ArbitraryGroupParams(Point ptMouseScreen)
        {
            InitializeComponent();

            ptMouseInit = ptMouseScreen;
            mover = new Mover(this);

            fntSelected = this.Font;

            // Half-way blend of background and text colour, used to draw labels whose controls are
            // disabled.
            clrDim = Auxi_Colours.IntermediateClr(0.5, this.BackColor, this.ForeColor);
        }
        private void OnLoad(object sender, EventArgs e)
        {
            // Placement is computed from the mouse point with limits of three quarters of the
            // primary monitor's width and height.
            this.Location = Auxi_Common.FormPosition(this, ptMouseInit, SystemInformation.PrimaryMonitorSize.Width * 3 / 4,
                                                                        SystemInformation.PrimaryMonitorSize.Height * 3 / 4, 0);
        }

        /// <summary>
        /// Row labels of the medley group; their order matches the button rows and the dyTexts
        /// offsets, and index 1 is dimmed in OnPaint when the group has no title.
        /// </summary>
        string[] strsMedley = new string[] { "Frame", "Title", "Elements" };
        Mover mover;
        Point ptMouse_Down, ptMouse_Up;
        ElasticGroup groupSpaces;
        Control[] ctrlsSpaces;
        ArbitraryGroup groupBack;
        FramedControl fcBackColor;
        LinkedRectangles lrsSpreadInside;
        HorTrackBar trackbarTransparency;
        GroupVisibleParameters gvpBack;
        ElasticGroup groupMedley;
        Control[] ctrlsMedley;
        /// <summary>
        /// Offsets of the medley labels from the medley frame's top-left corner, so OnPaint can
        /// redraw them wherever the group has been dragged.
        /// </summary>
        int dxTexts;
        int[] dyTexts;
        Font fntSelected;
        Color clrDim;
        /// <summary>
        /// bAfterInit stays false until InitParams has pushed gvpSrc values into the controls;
        /// bRestore records that all three groups came back from the registry.
        /// </summary>
        bool bAfterInit = false, bRestore = false;
        public void InitParams(GroupVisibleParameters gvp, string strGroupTitle)
        {
            // Must precede RestoreFromRegistry, which reads gvpSrc.Transparency and
            // gvpSrc.HasInnerGroups.
            gvpSrc = gvp;

            if (!string.IsNullOrEmpty(strGroupTitle))
            {
                Text = "Group \"" + strGroupTitle + "\"";
            }
            // Both control arrays must exist before RestoreFromRegistry, which passes ctrlsSpaces
            // to ElasticGroup.FromRegistry and calls Compose_groupMedley, which uses ctrlsMedley.
            ctrlsSpaces = new Control[] {
                numericUD_Left, numericUD_Top, numericUD_Right, numericUD_Bottom };

            ctrlsMedley = new Control[] {
                checkShowFrame, btnFrameColor, btnTitleColor, btnTitleFont, btnElementsColor, btnElementsFont };

            RestoreFromRegistry();
            // Default layout when nothing usable was restored; it rebuilds all three groups,
            // replacing any that a partial restore created.
            if (!bRestore)
            {
                groupSpaces = new ElasticGroup(this, ctrlsSpaces, gvpSrc.SideSpaces, "Side spaces");
                groupSpaces.ElementsMovable = false;

                fcBackColor = new FramedControl(btnBackColor);
                Compose_lrsSpreadInside(checkSpreadInside.Location);
                // The bar rectangle starts 46 pixels below the background button, 146 wide and 3
                // high; its slider starts at the current transparency.
                trackbarTransparency = new HorTrackBar(this, new Rectangle(btnBackColor.Left, btnBackColor.Bottom + 46, 146, 3), 
                                                       Side.N, true, 4, 5, 11, 6, 16, 4, gvpSrc.Transparency);
                SetTrackBarComments();
                Rectangle rectBack = Rectangle.Union(fcBackColor.RectAround, trackbarTransparency.RectAround);
                rectBack = Rectangle.Union(rectBack, lrsSpreadInside.RectAround);
                gvpBack = new GroupVisibleParameters(this, "name", 0L, gvpSrc.HasInnerGroups);

                groupBack = new ArbitraryGroup(this, rectBack, gvpBack, "Group's background",
                                                new Delegate_Move(SynchroMove_GroupBack), new Delegate_NoParams(Update_GroupBack),
                                                new Delegate_Draw(DrawElems_GroupBack), new Delegate_IntoMover(IntoMover_GroupBack));

                Compose_groupMedley(checkShowFrame.Location);
                // Half a text height leaves room above the back group's frame for its title, which
                // sits on the top frame line.
                int dyShift = Auxi_Geometry.RoundMeasureString(this, "Sample").Height / 2;
                groupBack.Location = new Point(16, 8 + dyShift);
                // Groups are placed left to right with 12-pixel gaps and aligned tops; the client
                // size then wraps the furthest right and bottom frame edges with margins of 16 and
                // 12.
                groupMedley.Location = new Point(groupBack.FrameArea.Right + 12, groupBack.FrameArea.Top);
                groupSpaces.Location = new Point(groupMedley.FrameArea.Right + 12, groupMedley.FrameArea.Top);
                Rectangle rectSpaces = groupSpaces.FrameArea;
                Rectangle rectBack_ = groupBack.FrameArea;
                Rectangle rectMedley = groupMedley.FrameArea;
                ClientSize = new Size(Math.Max(Math.Max(rectSpaces.Right, rectBack_.Right), rectMedley.Right) + 16,
                                      Math.Max(Math.Max(rectSpaces.Bottom, rectBack_.Bottom), rectMedley.Bottom) + 12);
            }
            // Each assignment raises ValueChanged, but SetSideSpace ignores it while bAfterInit is
            // false. NumericUpDown throws if a value lies outside the designer range 6 to 20.
            numericUD_Left.Value = gvpSrc.SideSpaces[0];
            numericUD_Top.Value = gvpSrc.SideSpaces[1];
            numericUD_Right.Value = gvpSrc.SideSpaces[2];
            numericUD_Bottom.Value = gvpSrc.SideSpaces[3];
            // Title buttons are disabled for untitled groups; OnPaint dims the "Title" label in
            // the same case.
            btnTitleColor.Enabled = gvpSrc.HasTitle;
            btnTitleFont.Enabled = gvpSrc.HasTitle;

            checkSpreadInside.Enabled = gvpSrc.HasInnerGroups;
            checkSpreadInside.Checked = gvpSrc.BackColorSpreadInside;

            checkShowFrame.Checked = gvpSrc.ShowFrame;
            btnFrameColor.Enabled = gvpSrc.ShowFrame;

            // Only after all groups exist can they be registered with the mover.
            RenewMover();

            bAfterInit = true;
        }
        /// <summary>
        /// Must run whenever a group object is replaced, as Compose_groupMedley does, or the mover
        /// would keep catching the old objects.
        /// </summary>
        private void RenewMover()
        {
            mover.Clear();
            groupSpaces.IntoMover(mover, 0);
            groupBack.IntoMover(mover, 0);
            groupMedley.IntoMover(mover, 0);
        }
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            SaveInfoToRegistry();
        }

        public GroupVisibleParameters GroupVisibleParameters { get { return gvpSrc; } }
        /// <summary>
        /// Puts "Transparency" near the right end, offset by half its text height, and "0" and "1"
        /// at the bar ends offset the opposite way. fX keeps the text inside the bar: text width 80
        /// on a 146-pixel bar gives 1 - 80/146/2 ≈ 0.73.
        /// </summary>
        private void SetTrackBarComments()
        {
            Size sizeText = Auxi_Geometry.RoundMeasureString(this, "Transparency", fntSelected);
            int iTextShift = sizeText.Height / 2;
            double fX = 1.0 - (double)sizeText.Width / trackbarTransparency.BarArea.Width / 2.0;
            trackbarTransparency.AddComment(fX, -iTextShift, "Transparency", fntSelected, 0, ForeColor, true);
            trackbarTransparency.AddComment(0.0, iTextShift, "0", fntSelected, 0, ForeColor, false);
            trackbarTransparency.AddComment(1.0, iTextShift, "1", fntSelected, 0, ForeColor, false);
        }
        /// <summary>
        /// Used after a font change to keep the title comment where the user left it, while the end
        /// labels are placed afresh from the new font's height.
        /// </summary>
        private void SetTrackBarComments(double xCoef, double yCoef)
        {
            trackbarTransparency.AddComment(xCoef, yCoef, "Transparency", fntSelected, 0, ForeColor, true);
            int iTextShift = Auxi_Geometry.RoundMeasureString(this, "0", fntSelected).Height / 2;
            trackbarTransparency.AddComment(0.0, iTextShift, "0", fntSelected, 0, ForeColor, false);
            trackbarTransparency.AddComment(1.0, iTextShift, "1", fntSelected, 0, ForeColor, false);
        }
        /// <summary>
        /// The text rectangle sits 2 pixels east of the checkbox and is named "Text", the name
        /// DrawElems_GroupBack looks up to draw the label.
        /// </summary>
        private void Compose_lrsSpreadInside(Point ptCheck)
        {
            lrsSpreadInside = new LinkedRectangles(checkSpreadInside);
            Size sizeText = Auxi_Geometry.RoundMeasureString(this, "Spread inside", fntSelected);
            Rectangle rt = Auxi_Geometry.RectangleToRectangleSide(checkSpreadInside.Bounds, Side.E, sizeText, 2);
            lrsSpreadInside.Add(rt, "Text");
            lrsSpreadInside.AddUnionRectangle();
        }
        /// <summary>
        /// Lays the medley out as a grid: the label column starts 2 pixels right of the checkbox,
        /// colour buttons share a column just past the widest label, and font buttons sit 6 pixels
        /// further right. Each call creates a new groupMedley.
        /// </summary>
        private void Compose_groupMedley(Point ptCheck)
        {
            Size[] sizeTexts = Auxi_Geometry.RoundMeasureStrings(this, strsMedley, fntSelected);
            int iMaxWidth = sizeTexts[0].Width;
            for (int i = 1; i < sizeTexts.Length; i++)
            {
                iMaxWidth = Math.Max(iMaxWidth, sizeTexts[i].Width);
            }
            dyTexts = new int[strsMedley.Length];
            checkShowFrame.Location = ptCheck;
            Rectangle rtFrame = Auxi_Geometry.RectangleToRectangleSide(
                                            checkShowFrame.Bounds, Side.E, sizeTexts[0], 2);
            int xFrame = rtFrame.Left;
            int xAll = xFrame + iMaxWidth + 2;
            int xFont = xAll + btnTitleColor.Width + 6;

            // The side helper gives the row's vertical position; x is then overwritten so all
            // colour buttons line up.
            btnFrameColor.Location = Auxi_Geometry.RectangleToRectangleSide(rtFrame, Side.E, btnFrameColor.Size, 6).Location;
            btnFrameColor.Location = new Point(xAll, btnFrameColor.Location.Y);

            btnTitleColor.Location = new Point(xAll, btnFrameColor.Bottom + 6);
            btnTitleFont.Location = new Point(xFont, btnTitleColor.Top);

            btnElementsColor.Location = new Point(xAll, btnTitleColor.Bottom + 6);
            btnElementsFont.Location = new Point(xFont, btnElementsColor.Top);

            groupMedley = new ElasticGroup(this, ctrlsMedley);
            groupMedley.ElementsMovable = false;

            Rectangle rectMedley = groupMedley.FrameArea;
            // Label offsets are stored relative to the frame. Rows step by the button pitch, 28 +
            // 6 = 34 with the designer sizes, so offsets run d, d+34, d+68 for the three labels.
            dxTexts = rtFrame.Left - rectMedley.Left;
            dyTexts[0] = rtFrame.Top - rectMedley.Top;
            int iStep = btnTitleColor.Top - btnFrameColor.Top;
            for (int i = 1; i < dyTexts.Length; i++)
            {
                dyTexts[i] = dyTexts[i - 1] + iStep;
            }
        }
        /// <summary>
        /// Called by groupBack when it is dragged; every element shifts by the same amount so the
        /// group moves as one.
        /// </summary>
        private void SynchroMove_GroupBack(int dx, int dy)
        {
            fcBackColor.Move(dx, dy);
            lrsSpreadInside.Move(dx, dy);
            trackbarTransparency.Move(dx, dy);
        }
        /// <summary>
        /// Frame wraps the union of the three elements, widened by gvpBack's side spaces and, at
        /// the top, by half the title height. Elements top 100, top space 6, title height 16 gives
        /// yTop = 100 - (6 + 8) = 86.
        /// </summary>
        private void Update_GroupBack()
        {
            Rectangle rectBack = Rectangle.Union(fcBackColor.RectAround, trackbarTransparency.RectAround);
            rectBack = Rectangle.Union(rectBack, lrsSpreadInside.RectAround);
            int xLeft = rectBack.Left - gvpBack.SideSpaces[0];
            int yTop = rectBack.Top - (gvpBack.SideSpaces[1] + Auxi_Geometry.RoundMeasureString(this, groupBack.Title, gvpBack.TitleFont).Height / 2);
            int xRight = rectBack.Right + gvpBack.SideSpaces[2];
            int yBottom = rectBack.Bottom + gvpBack.SideSpaces[3];
            groupBack.FrameArea = new Rectangle(xLeft, yTop, xRight - xLeft, yBottom - yTop);
        }
        private void DrawElems_GroupBack(Graphics grfx)
        {
            // Label is dimmed whenever checkSpreadInside was disabled in InitParams.
            Color clrSpreadInside = (gvpSrc.HasInnerGroups) ? ForeColor : clrDim;
            Auxi_Drawing.DrawText(grfx, "Spread inside", fntSelected, 0,
                                clrSpreadInside, lrsSpreadInside.Rectangle("Text").Location,
                                TextBasis.NW);

            trackbarTransparency.Draw(grfx);
        }
        /// <summary>
        /// Registers the group and then each of its elements at the same position in the shared
        /// mover.
        /// </summary>
        private void IntoMover_GroupBack(Mover mv, int iPos)
        {
            mover.Insert(iPos, groupBack);
            fcBackColor.IntoMover(mover, iPos);
            lrsSpreadInside.IntoMover(mover, iPos);
            trackbarTransparency.IntoMover(mover, iPos);
        }
        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics grfx = e.Graphics;
            groupSpaces.Draw(grfx);
            groupBack.Draw(grfx);
            groupMedley.Draw(grfx);
            Rectangle rectMedley = groupMedley.FrameArea;
            for (int i = 0; i < strsMedley.Length; i++)
            {
                // Only the "Title" row can be dimmed; the other labels always use ForeColor.
                Color clr = (i == 1) ? ((gvpSrc.HasTitle) ? ForeColor : clrDim) : ForeColor;
                Auxi_Drawing.DrawText(grfx, strsMedley[i], fntSelected, 0, clr,
                                        new Point(rectMedley.Left + dxTexts, rectMedley.Top + dyTexts[i]),
                                        TextBasis.NW);
            }
        }
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            ptMouse_Down = e.Location;
            mover.Catch(e.Location, e.Button);

            // Clearing the menu here makes the assignment in OnMouseUp a real change, so
            // ContextMenuStripChanged fires and the menu is shown on every right click.
            ContextMenuStrip = null;
        }
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (!mover.Release())
            {
                // A right-button release that caught nothing and moved no more than 3 pixels
                // counts as a click and opens the form's menu.
                if ((e.Button == MouseButtons.Right) && (Auxi_Geometry.Distance(ptMouse_Down, e.Location) <= 3))
                {
                    ptMouse_Up = e.Location;
                    ContextMenuStrip = menuAnywhere;
                }
            }
        }
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (mover.Move(e.Location))
            {
                // Slider drags write the new coefficient straight into gvpSrc and notify listeners
                // while the mouse is still moving.
                if (mover.CaughtSource is HorTrackBarSlider)
                {
                    double fCoef = (mover.CaughtSource as HorTrackBarSlider).PositionCoefficient;
                    gvpSrc.Transparency = fCoef;
                    if (changed != null)
                    {
                        changed(this, new EventArgs());
                    }
                    Invalidate();
                }
                else
                {
                    // Any other move may have shifted an element of the back group, so its frame
                    // is recomputed.
                    Update_GroupBack();
                }
                if (mover.CaughtSource is ElasticGroup)
                {
                    // Forces an immediate repaint while an elastic group is dragged, in addition
                    // to the invalidation below.
                    Update();
                }

                Invalidate();
            }
        }
        private void OnContextMenuChanged(object sender, EventArgs e)
        {
            // The event also fires when OnMouseDown clears the menu; this guard skips that case.
            if (ContextMenuStrip != null)
            {
                // Shown at the screen position of the release that opened it.
                ContextMenuStrip.Show(PointToScreen(ptMouse_Up));
            }
        }
        private void ValueChanged_numericUD_Left(object sender, EventArgs e)
        {
            // Index 0 to 3 map to left, top, right, bottom, the order InitParams reads from
            // gvpSrc.SideSpaces.
            SetSideSpace(0, (int)((NumericUpDown)sender).Value);
        }
        private void ValueChanged_numericUD_Top(object sender, EventArgs e)
        {
            SetSideSpace(1, (int)((NumericUpDown)sender).Value);
        }
        private void ValueChanged_numericUD_Right(object sender, EventArgs e)
        {
            SetSideSpace(2, (int)((NumericUpDown)sender).Value);
        }
        private void ValueChanged_numericUD_Bottom(object sender, EventArgs e)
        {
            SetSideSpace(3, (int)((NumericUpDown)sender).Value);
        }
        private void SetSideSpace(int iSide, int space)
        {
            if (bAfterInit)
            {
                // The changed array is assigned back through the setter, then the same values
                // reframe groupSpaces so its frame previews the new spaces.
                int[] sides = gvpSrc.SideSpaces;
                sides[iSide] = space;
                gvpSrc.SideSpaces = sides;
                groupSpaces.SideSpaces = sides;
                if (changed != null)
                { changed(this, new EventArgs()); }
                Invalidate();
            }
        }
        private void Click_btnFrameColor(object sender, EventArgs e)
        {
            // The dialog starts at the current colour; a result other than OK leaves gvpSrc and
            // listeners untouched. The following button handlers work the same way.
            ColorDialog dlgColor = new ColorDialog();
            dlgColor.Color = gvpSrc.FrameColor;
            if (dlgColor.ShowDialog() == DialogResult.OK)
            {
                gvpSrc.FrameColor = dlgColor.Color;
                if (changed != null)
                { changed(this, new EventArgs()); }
                Invalidate();
            }
        }
        /// ===========================================================================================================
        private void Click_btnTitleColor(object sender, EventArgs e)
        {
            ColorDialog dlgColor = new ColorDialog();
            dlgColor.Color = gvpSrc.TitleColor;
            if (dlgColor.ShowDialog() == DialogResult.OK)
            {
                gvpSrc.TitleColor = dlgColor.Color;
                if (changed != null)
                { changed(this, new EventArgs()); }
                Invalidate();
            }
        }
        /// ===========================================================================================================
        private void Click_btnTitleFont(object sender, EventArgs e)
        {
            FontDialog dlgFont = new FontDialog();
            dlgFont.Font = gvpSrc.TitleFont;
            if (dlgFont.ShowDialog() == DialogResult.OK)
            {
                gvpSrc.TitleFont = dlgFont.Font;
                if (changed != null)
                { changed(this, new EventArgs()); }
                Invalidate();
            }
        }
        /// ===========================================================================================================
        private void Click_btnElementsColor(object sender, EventArgs e)
        {
            ColorDialog dlgColor = new ColorDialog();
            dlgColor.Color = gvpSrc.ElementsColor;
            if (dlgColor.ShowDialog() == DialogResult.OK)
            {
                gvpSrc.ElementsColor = dlgColor.Color;
                if (changed != null)
                { changed(this, new EventArgs()); }
                Invalidate();
            }
        }
        /// ===========================================================================================================
        private void Click_btnElementsFont(object sender, EventArgs e)
        {
            FontDialog dlgFont = new FontDialog();
            dlgFont.Font = gvpSrc.ElementsFont;
            if (dlgFont.ShowDialog() == DialogResult.OK)
            {
                gvpSrc.ElementsFont = dlgFont.Font;
                if (changed != null)
                { changed(this, new EventArgs()); }
                Invalidate();
            }
        }
        /// ===========================================================================================================
        private void Click_btnBackColor(object sender, EventArgs e)
        {
            ColorDialog dlgColor = new ColorDialog();
            dlgColor.Color = gvpSrc.GroupBackColor;
            if (dlgColor.ShowDialog() == DialogResult.OK)
            {
                gvpSrc.GroupBackColor = dlgColor.Color;
                if (changed != null)
                { changed(this, new EventArgs()); }
                // After the background colour is set, the slider is re-synced with
                // gvpSrc.Transparency.
                trackbarTransparency.PositionCoefficient = gvpSrc.Transparency;
                Invalidate();
            }
        }
        /// ===========================================================================================================
        private void MouseClick_checkSpreadInside(object sender, MouseEventArgs e)
        {
            // Stores the checkbox state that the click has just produced.
            gvpSrc.BackColorSpreadInside = (sender as CheckBox).Checked;
            if (changed != null)
            { changed(this, new EventArgs()); }
            Invalidate();
        }
        /// ===========================================================================================================
        private void MouseClick_checkShowFrame(object sender, MouseEventArgs e)
        {
            gvpSrc.ShowFrame = (sender as CheckBox).Checked;
            // The frame colour button is only usable while the frame is shown.
            btnFrameColor.Enabled = gvpSrc.ShowFrame;
            if (changed != null)
            { changed(this, new EventArgs()); }
            Invalidate();
        }
        /// ===========================================================================================================
        private void Click_miFont(object sender, EventArgs e)
        {
            // Changes only this form's own label font, not anything in gvpSrc.
            FontDialog dlg = new FontDialog();
            dlg.Font = fntSelected;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                fntSelected = dlg.Font;
                GroupVisibleParameters gvp = groupBack.GroupVisibleParameters;
                gvp.TitleFont = fntSelected;
                // Comments[0] is the "Transparency" comment, since both SetTrackBarComments
                // overloads add it first; its position is kept before the list is cleared so
                // rebuilt comments do not pile up.
                double xCoef = trackbarTransparency.Comments[0].XCoefficient;
                double yCoef = trackbarTransparency.Comments[0].YCoefficient;
                trackbarTransparency.Comments.Clear();
                SetTrackBarComments(xCoef, yCoef);
                groupBack.GroupVisibleParameters = gvp;
                groupSpaces.Font = fntSelected;
                // Recomposing creates a new medley group, which is why the mover is renewed next.
                Compose_groupMedley(checkShowFrame.Location);
                RenewMover();
                Invalidate();
            }
        }
        ///==========================================================================================================
        private void SaveInfoToRegistry()
        {
            // All values go under the current user's hive; failures are swallowed and the key is
            // always closed.
            string pathRegApp = Auxi_DLL_Internal.PathDefinedByExecutable();
            pathRegApp += strAddRegKey;
            RegistryKey key = null;
            try
            {
                key = Registry.CurrentUser.CreateSubKey(pathRegApp);
                if (key != null)
                {
                    // Twelve strings in fixed slots: 0 version, 1-2 client size, 3-5 font name,
                    // size and style, 6-7 background button, 8-9 spread checkbox, 10-11 frame
                    // checkbox. RestoreFromRegistry reads the same slots, so both must change
                    // together.
                    key.SetValue(nameSizes, new String[] { version.ToString(),
                                                           ClientSize.Width.ToString(),
                                                           ClientSize.Height.ToString(),
                                                           fntSelected.Name,
                                                           fntSelected.SizeInPoints.ToString(),
                                                           ((int)fntSelected.Style).ToString(),
                                                           btnBackColor.Location.X.ToString(),
                                                           btnBackColor.Location.Y.ToString(),
                                                           checkSpreadInside.Location.X.ToString(),
                                                           checkSpreadInside.Location.Y.ToString(),
                                                           checkShowFrame.Location.X.ToString(),
                                                           checkShowFrame.Location.Y.ToString()},
                                                                    RegistryValueKind.MultiString);
                    // The spaces group and the slider save their own state under separate value
                    // names.
                    groupSpaces.IntoRegistry(key, "GroupSpaces");
                    trackbarTransparency.IntoRegistry(key, "Transp");
                }
            }
            catch
            {
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }
        }
        /// =======================================================================================
        private void RestoreFromRegistry()
        {
            // Reads what SaveInfoToRegistry wrote; any exception, such as a non-numeric version
            // string or a value that is not a string array, is swallowed and leaves bRestore
            // false.
            string pathRegApp = Auxi_DLL_Internal.PathDefinedByExecutable();
            pathRegApp += strAddRegKey;
            RegistryKey key = null;
            try
            {
                key = Registry.CurrentUser.OpenSubKey(pathRegApp);
                if (key != null)
                {
                    String[] strs = (String[])key.GetValue(nameSizes);
                    // Data is used only with at least 12 strings and a version tag no older than
                    // this form's.
                    if ((strs != null) && (strs.Length >= 12) && (Convert.ToInt32(strs[0]) >= version))
                    {
                        ClientSize = Auxi_Convert.ToSize(strs, 1);
                        fntSelected = Auxi_Convert.ToFont(strs, 3);
                        Point ptCheckSpreadInside = Auxi_Convert.ToPoint(strs, 8);
                        Point ptCheckShowFrame = Auxi_Convert.ToPoint(strs, 10);
                        groupSpaces = ElasticGroup.FromRegistry(this, key, "GroupSpaces", ctrlsSpaces);
                        checkShowFrame.Location = ptCheckShowFrame;
                        Compose_groupMedley(checkShowFrame.Location);
                        trackbarTransparency = HorTrackBar.FromRegistry(this, key, "Transp");
                        // The back group is built only around a restored slider; without it
                        // groupBack stays unset and the restore counts as failed.
                        if (trackbarTransparency != null)
                        {
                            // The saved slider position gives way to the current transparency of
                            // the edited object.
                            trackbarTransparency.PositionCoefficient = gvpSrc.Transparency;
                            btnBackColor.Location = Auxi_Convert.ToPoint(strs, 6);
                            checkSpreadInside.Location = ptCheckSpreadInside;
                            fcBackColor = new FramedControl(btnBackColor);
                            Compose_lrsSpreadInside(checkSpreadInside.Location);
                            Rectangle rectBack = Rectangle.Union(fcBackColor.RectAround, trackbarTransparency.RectAround);
                            rectBack = Rectangle.Union(rectBack, lrsSpreadInside.RectAround);
                            gvpBack = new GroupVisibleParameters(this, "name", 0L, gvpSrc.HasInnerGroups);

                            groupBack = new ArbitraryGroup(this, rectBack, gvpBack, "Group's background",
                                                            new Delegate_Move(SynchroMove_GroupBack), new Delegate_NoParams(Update_GroupBack),
                                                            new Delegate_Draw(DrawElems_GroupBack), new Delegate_IntoMover(IntoMover_GroupBack));
                        }
                    }
                    // All three groups must exist; otherwise InitParams builds the default layout.
                    if ((groupSpaces != null) && (groupMedley != null) && (groupBack != null))
                    {
                        bRestore = true;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }
        }
    }
}
