/*
 * Keeps a titled frame fitted around a list of elements, which may be plain controls, commented
 * controls or nested groups of the same kind. Update lets each element refresh its own bounds,
 * unions the visible ones and widens the result by the side spaces and half the title height;
 * DefineCover then builds the two nodes that a Mover catches. Dragging the title's gap changes
 * only the title's alignment coefficient, while dragging elsewhere on the frame moves the frame,
 * the gap and every element together. The group and its elements are saved to the registry and
 * rebuilt from it recursively, taking the caller's controls in the order the elements were saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A titled frame around a list of elements (framed controls, commented controls, inner
    /// groups), drawn from its GroupVisibleParameters. The frame follows the visible elements;
    /// dragging the frame moves every element.
    /// </summary>
    public class ElasticGroup : GraphicalObject
    {
        /// <summary>
        /// Written as the first saved string; FromRegistry returns null for a saved group whose
        /// first string holds any other number.
        /// </summary>
        private const int version = 606;
        /// <summary>
        /// Prefix of the registry value name that holds a group's strings; the full name is this
        /// prefix plus the name given to IntoRegistry.
        /// </summary>
        private const string nameGroup = "ElGrp_";

        /// <summary>
        /// Used to measure the title; its font and colours become the defaults of the parameters.
        /// </summary>
        private Form form;
        /// <summary>
        /// The caller's list itself, not a copy, so later changes to that list change what the
        /// group frames and moves.
        /// </summary>
        private List<ElasticGroupElement> elements;
        private GroupVisibleParameters visparams;
        private string m_title = "";
        /// <summary>
        /// rcFrame is the frame's rectangle; rcGap is the part of its top line where the title
        /// sits, set by DefineCover and meaningful only when there is a title.
        /// </summary>
        private Rectangle rcFrame, rcGap;
        private bool bElementsMovable = true;
        private bool bCommentsMovable = true;
        private string m_tag = "  ";
        /// <summary>
        /// The open tuning dialog, or null; the FormClosed handler sets it back to null.
        /// </summary>
        private Form_ArbitraryGroupParams formParams = null;

        /// <summary>
        /// The base constructor has already given this object its ID, so each element can be tied
        /// to it as its parent here. Update runs last, after the side spaces are in place, to fit
        /// the frame.
        /// </summary>
        public ElasticGroup(Form formSrc, List<ElasticGroupElement> elems, int[] framespaces, string title)
        {
            form = formSrc;
            elements = elems;
            if (title != null)
                m_title = title;
            bool bInnerGroups = false;
            foreach (ElasticGroupElement elem in elements)
            {
                elem.ParentID = ID;
                if (elem.ElementType == ElementType_ElasticGroup.Group)
                    bInnerGroups = true;
            }
            // Whether there are inner groups is fixed here from the initial list.
            visparams = new GroupVisibleParameters(form, m_title, ID, bInnerGroups);
            visparams.SideSpaces = framespaces;
            Update();
        }

        /// <summary>
        /// Six pixels on each side when no spaces are given; the Control[] overloads below use the
        /// same default.
        /// </summary>
        public ElasticGroup(Form formSrc, List<ElasticGroupElement> elems, string title)
            : this(formSrc, elems, new int[] { 6, 6, 6, 6 }, title) { }

        public ElasticGroup(Form formSrc, CommentedControl[] ccs, int[] framespaces, string title)
            : this(formSrc, ElementsOf(ccs), framespaces, title) { }

        public ElasticGroup(Form formSrc, Control[] ctrls, int[] framespaces, string title)
            : this(formSrc, ElementsOf(ctrls), framespaces, title) { }

        public ElasticGroup(Form formSrc, Control[] ctrls, int space, string title)
            : this(formSrc, ctrls, new int[] { space, space, space, space }, title) { }

        public ElasticGroup(Form formSrc, Control[] ctrls, string title)
            : this(formSrc, ctrls, 6, title) { }

        public ElasticGroup(Form formSrc, Control[] ctrls)
            : this(formSrc, ctrls, 6, null) { }

        /// <summary>
        /// Wraps each commented control as one element, in array order.
        /// </summary>
        private static List<ElasticGroupElement> ElementsOf(CommentedControl[] ccs)
        {
            List<ElasticGroupElement> elems = new List<ElasticGroupElement>();
            foreach (CommentedControl cc in ccs)
                elems.Add(new ElasticGroupElement(cc));
            return elems;
        }

        private static List<ElasticGroupElement> ElementsOf(Control[] ctrls)
        {
            List<ElasticGroupElement> elems = new List<ElasticGroupElement>();
            foreach (Control ctrl in ctrls)
                elems.Add(new ElasticGroupElement(ctrl));
            return elems;
        }

        public List<ElasticGroupElement> Elements { get { return elements; } }

        /// <summary>
        /// Counts the elements of this list that report themselves hidden.
        /// </summary>
        public int InvisibleElementsNumber
        {
            get
            {
                int n = 0;
                foreach (ElasticGroupElement elem in elements)
                {
                    if (!elem.Visible)
                        n++;
                }
                return n;
            }
        }

        /// <summary>
        /// Gathers the controls of every element, hidden ones included, into a new list in element
        /// order.
        /// </summary>
        public List<Control> Controls
        {
            get
            {
                List<Control> ctrls = new List<Control>();
                foreach (ElasticGroupElement elem in elements)
                    ctrls.AddRange(elem.Controls);
                return ctrls;
            }
        }

        /// <summary>
        /// Sums each element's own count, hidden elements included.
        /// </summary>
        public int ControlsNumber
        {
            get
            {
                int n = 0;
                foreach (ElasticGroupElement elem in elements)
                    n += elem.ControlsNumber;
                return n;
            }
        }

        public Rectangle FrameArea { get { return rcFrame; } }

        // each element is switched with the group
        public new bool Visible
        {
            get { return base.Visible; }
            set
            {
                base.Visible = value;
                foreach (ElasticGroupElement elem in elements)
                    elem.Visible = value;
            }
        }

        // the frame with the title that stands above its top line
        public Rectangle RectAround
        {
            get { return String.IsNullOrEmpty(m_title) ? rcFrame : Rectangle.Union(rcFrame, rcGap); }
        }

        public Point Location
        {
            get { return rcFrame.Location; }
            // Moves by the difference from the frame's corner: setting (150, 40) on a frame at
            // (100, 30) calls Move(50, 10).
            set { Move(value.X - rcFrame.Left, value.Y - rcFrame.Top); }
        }

        public int[] SideSpaces
        {
            set
            {
                // The parameters keep a copy of the array; Update refits the frame to the new
                // spaces at once.
                visparams.SideSpaces = value;
                Update();
            }
        }

        // the font of the title and of the elements
        public Font Font
        {
            set
            {
                visparams.TitleFont = value;
                visparams.ElementsFont = value;
                foreach (ElasticGroupElement elem in elements)
                    elem.Font = value;
                // Update is needed because the title's and the elements' sizes change with the
                // font.
                Update();
            }
        }

        public Font TitleFont { get { return visparams.TitleFont; } }

        public Color ElementsColor
        {
            set
            {
                // No Update here, since a colour leaves every size as it was.
                visparams.ElementsColor = value;
                foreach (ElasticGroupElement elem in elements)
                    elem.Color = value;
            }
        }

        // the back colour, which goes into the inner groups when it spreads inside
        public Color BackColor
        {
            set
            {
                visparams.GroupBackColor = value;
                // Otherwise only this group's parameters hold the new colour and the inner groups
                // keep their own.
                if (visparams.BackColorSpreadInside)
                {
                    foreach (ElasticGroupElement elem in elements)
                        elem.BackColor = value;
                }
            }
        }

        // elements that are not movable go to no mover: a press on them moves the group
        public bool ElementsMovable
        {
            get { return bElementsMovable; }
            set { bElementsMovable = value; }
        }

        public bool CommentsMovable
        {
            set
            {
                // The flag is kept for saving; only commented-control elements have a comment to
                // change, so plain controls and inner groups are left alone.
                bCommentsMovable = value;
                foreach (ElasticGroupElement elem in elements)
                {
                    if (elem.ElementType == ElementType_ElasticGroup.CommentedControl)
                        elem.CommentedControl.Comment.Movable = value;
                }
            }
        }

        public string Tag
        {
            get { return m_tag; }
            // Null or empty becomes two spaces, so the saved tag string is never empty.
            set { m_tag = String.IsNullOrEmpty(value) ? "  " : value; }
        }

        /// <summary>
        /// Puts the frame around the visible elements, after the inner groups are updated.
        /// </summary>
        public void Update()
        {
            Rectangle rcElems = Rectangle.Empty;
            bool bAny = false;
            foreach (ElasticGroupElement elem in elements)
            {
                // Every element is updated, hidden ones too, so an inner group's bounds are
                // current before they are used.
                elem.Update();
                if (elem.Visible)
                {
                    // The first visible element starts the union, so Rectangle.Empty at the origin
                    // never stretches the result.
                    rcElems = bAny ? Rectangle.Union(rcElems, elem.Bounds) : elem.Bounds;
                    bAny = true;
                }
            }
            // With no visible element the frame keeps its last rectangle; the cover is still
            // rebuilt below.
            if (bAny)
            {
                int[] spaces = visparams.SideSpaces;
                if (String.IsNullOrEmpty(m_title))
                    rcFrame = Rectangle.FromLTRB(rcElems.Left - spaces[0], rcElems.Top - spaces[1],
                                                 rcElems.Right + spaces[2], rcElems.Bottom + spaces[3]);
                else
                {
                    // With a title, the top line runs through the title's middle, so half its
                    // height is added above the elements, and the width is at least the title, its
                    // side spaces and 16 pixels. Example: elements (100, 50, 200, 80), spaces 6, a
                    // 60 by 14 title, side space 4: left 94, top 37, width max(212, 84) = 212,
                    // height 7 + 6 + 80 + 6 = 99.
                    Size sizeTitle = Auxi_Geometry.RoundMeasureString(form, m_title, visparams.TitleFont);
                    rcFrame = new Rectangle(rcElems.Left - spaces[0],
                        rcElems.Top - spaces[1] - sizeTitle.Height / 2,
                        Math.Max(spaces[0] + rcElems.Width + spaces[2], 16 + sizeTitle.Width + 2 * visparams.TitleSideSpace),
                        sizeTitle.Height / 2 + spaces[1] + rcElems.Height + spaces[3]);
                }
            }
            // Both nodes depend on the frame, so the cover is rebuilt after every fit.
            DefineCover();
        }

        public void Draw(Graphics grfx)
        {
            // A hidden group draws neither its frame nor its elements.
            if (!Visible)
                return;
            Auxi_Drawing.CurvedFrameWithTitle(grfx, rcFrame, visparams, m_title);
            // Elements are drawn after the frame, so they appear over its back colour.
            foreach (ElasticGroupElement elem in elements)
                elem.Draw(grfx);
        }

        // the visible elements, when they are movable, go before the group
        public void IntoMover(Mover mover, int iPos)
        {
            // iPos may equal Count to append; any other value outside the list leaves the mover as
            // it was.
            if (iPos < 0 || iPos > mover.Count)
                return;
            mover.Insert(iPos, this);
            if (bElementsMovable)
            {
                // Inserting the last element first at the same position keeps the list order: for
                // elements A, B, C the mover ends up with A, B, C and then the group.
                for (int i = elements.Count - 1; i >= 0; i--)
                {
                    if (elements[i].Visible)
                        elements[i].IntoMover(mover, iPos);
                }
            }
        }

        /// <summary>
        /// The number of mover places that IntoMover fills: one for the group plus, when elements
        /// are movable, what each visible element takes; two visible elements taking one place each
        /// give 3.
        /// </summary>
        public int PositionsInMover
        {
            get
            {
                int n = 1;
                if (bElementsMovable)
                {
                    foreach (ElasticGroupElement elem in elements)
                    {
                        if (elem.Visible)
                            n += elem.PositionsInMover;
                    }
                }
                return n;
            }
        }

        // node 0: the title's gap, which slides the title; node 1: the frame, which moves the group
        public override void DefineCover()
        {
            CoverNode nodeTitle;
            if (!String.IsNullOrEmpty(m_title))
            {
                Size sizeTitle = Auxi_Geometry.RoundMeasureString(form, m_title, visparams.TitleFont);
                // The gap is placed along the top line by the alignment coefficient, so sliding
                // the title needs only a new coefficient and another DefineCover.
                rcGap = Auxi_Geometry.CurvedFrameGapArea(rcFrame, visparams.TitleAlignmentCoef,
                    sizeTitle, visparams.TitleSideSpace);
                nodeTitle = new CoverNode(0, rcGap, Cursors.SizeWE);
            }
            else
                nodeTitle = new CoverNode(0, rcFrame.Location, 0f);
            // The frame's node reaches 3 pixels past each side, so a press just beside the line
            // still catches the group.
            Rectangle rcCover = Rectangle.FromLTRB(rcFrame.Left - 3, rcFrame.Top - 3, rcFrame.Right + 3, rcFrame.Bottom + 3);
            cover = new Cover(new CoverNode[] { nodeTitle, new CoverNode(1, rcCover, Cursors.Hand) });
            // A group that is not movable still gets a cover, but a frozen one.
            if (!Movable)
                cover.SetFreedom(MovementFreedom.Freeze);
        }

        public override void Move(int dx, int dy)
        {
            // The gap moves with the frame, so the title node keeps its place on the top line
            // without measuring the title again.
            rcFrame.Offset(dx, dy);
            rcGap.Offset(dx, dy);
            foreach (ElasticGroupElement elem in elements)
                elem.Move(dx, dy);
        }

        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons catcher)
        {
            // Only the left button drags; the move is refused for any other button.
            if (catcher != MouseButtons.Left)
                return false;
            if (i == 0)
            {
                // The gap's left edge may range from 8 pixels inside the frame's left side to the
                // point where its right edge is 8 pixels inside the right side. Example: frame 100
                // to 300, gap 60 wide: limits 108 and 232; a gap dragged to x = 170 gives (170 −
                // 108) / 124 = 0.5.
                int nLeft = rcFrame.Left + 8;
                int nRight = rcFrame.Right - rcGap.Width - 8;
                int x = rcGap.X + dx;
                // A step past either limit, or a drag on node 0 when there is no title, is refused
                // as a whole.
                if (String.IsNullOrEmpty(m_title) || x < nLeft || nRight < x)
                    return false;
                // Only the coefficient changes here; rcGap takes its new place when DefineCover
                // runs again.
                visparams.TitleAlignmentCoef = (x - nLeft) / (double)(nRight - nLeft);
                return true;
            }
            // Any other node moves the whole group.
            Move(dx, dy);
            return true;
        }

        /// <summary>
        /// Opens the tuning dialog at the screen point; each change in it is applied to the group
        /// and then handed to the caller's handler.
        /// </summary>
        public void ParametersDialog(Form formOwner, Point ptScreen, EventHandler onChanged)
        {
            // Any dialog already open for this group is closed first, so only one is open at a
            // time.
            CloseTuningForm();
            formParams = new Form_ArbitraryGroupParams(ptScreen);
            formParams.InitParams(visparams, m_title);
            // The group's own handler is added first, so with the usual multicast order the group
            // has applied a change before the caller's handler runs.
            formParams.Changed += new EventHandler(OnParamsChanged);
            if (onChanged != null)
                formParams.Changed += onChanged;
            // Clearing the field on close keeps CloseTuningForm from calling Close on a form that
            // is already closed.
            formParams.FormClosed += delegate { formParams = null; };
            formParams.Show(formOwner);
        }

        /// <summary>
        /// Pushes the dialog's element font and colour to every element, sets the back colour
        /// through BackColor so it spreads only when that option is on, then refits the frame to
        /// the new sizes.
        /// </summary>
        private void OnParamsChanged(object sender, EventArgs e)
        {
            foreach (ElasticGroupElement elem in elements)
            {
                elem.Font = visparams.ElementsFont;
                elem.Color = visparams.ElementsColor;
            }
            BackColor = visparams.GroupBackColor;
            Update();
        }

        public void CloseTuningForm()
        {
            if (formParams != null)
                formParams.Close();
        }

        /// <summary>
        /// Reaches only the elements' dialogs; this group's own dialog is left as it is.
        /// </summary>
        public void CloseInnerTuningForms()
        {
            foreach (ElasticGroupElement elem in elements)
                elem.CloseAllTuningForms();
        }

        /// <summary>
        /// Saves the group, its parameters and each element under names made from the given one.
        /// </summary>
        public void IntoRegistry(RegistryKey regkey, string name)
        {
            // Layout: 0 version, 1 ID, 2 title, 3 and 4 the movable flags, 5 tag, 6 visibility, 7
            // element count, then one numeric element type per element; FromRegistry reads the
            // same indices.
            string[] strs = new string[8 + elements.Count];
            strs[0] = version.ToString();
            strs[1] = ID.ToString();
            strs[2] = m_title;
            strs[3] = bElementsMovable.ToString();
            strs[4] = bCommentsMovable.ToString();
            strs[5] = m_tag;
            strs[6] = Visible.ToString();
            strs[7] = elements.Count.ToString();
            for (int i = 0; i < elements.Count; i++)
            {
                ElasticGroupElement elem = elements[i];
                strs[8 + i] = ((int)elem.ElementType).ToString();
                // Elements are saved under the group's name plus their index, so an inner group's
                // own elements get names such as name_2_0.
                string nameElem = name + "_" + i.ToString();
                switch (elem.ElementType)
                {
                    case ElementType_ElasticGroup.Control:
                        elem.FramedControl.IntoRegistry(regkey, nameElem);
                        break;
                    case ElementType_ElasticGroup.CommentedControl:
                        elem.CommentedControl.IntoRegistry(regkey, nameElem);
                        break;
                    case ElementType_ElasticGroup.Group:
                        elem.Group.IntoRegistry(regkey, nameElem);
                        break;
                }
            }
            // The group's strings are written after all its elements; its look goes under a value
            // name of its own.
            regkey.SetValue(nameGroup + name, strs, RegistryValueKind.MultiString);
            visparams.IntoRegistry(regkey, "VisPar_" + name);
        }

        /// <summary>
        /// Rebuilds a saved group over the caller's controls, taken in the order given; null when
        /// anything saved is missing or of another version.
        /// </summary>
        public static ElasticGroup FromRegistry(Form formSrc, RegistryKey regkey, string name, Control[] ctrls)
        {
            // The counter starts at the first control and is shared through the recursion, so the
            // controls must be given in the depth-first order in which the elements were saved.
            int iCtrl = 0;
            return FromRegistry(formSrc, regkey, name, ctrls, ref iCtrl);
        }

        private static ElasticGroup FromRegistry(Form formSrc, RegistryKey regkey, string name,
            Control[] ctrls, ref int iCtrl)
        {
            try
            {
                string[] strs = (string[])regkey.GetValue(nameGroup + name);
                // The length must match the saved count; three elements need 11 strings.
                if (strs == null || strs.Length < 8 || Convert.ToInt32(strs[0]) != version
                    || strs.Length != 8 + Convert.ToInt32(strs[7]))
                    return null;
                GroupVisibleParameters vispars = GroupVisibleParameters.FromRegistry(regkey, "VisPar_" + name);
                if (vispars == null)
                    return null;

                List<ElasticGroupElement> elems = new List<ElasticGroupElement>();
                for (int i = 8; i < strs.Length; i++)
                {
                    string nameElem = name + "_" + (i - 8).ToString();
                    switch ((ElementType_ElasticGroup)Convert.ToInt32(strs[i]))
                    {
                        case ElementType_ElasticGroup.Control:
                            // Each plain or commented element takes the next control; running past
                            // the end of the array throws, and the catch turns that into null.
                            FramedControl fc = FramedControl.FromRegistry(regkey, nameElem, ctrls[iCtrl++]);
                            if (fc == null)
                                return null;
                            elems.Add(new ElasticGroupElement(fc));
                            break;
                        case ElementType_ElasticGroup.CommentedControl:
                            CommentedControl cc = CommentedControl.FromRegistry(formSrc, regkey, nameElem, ctrls[iCtrl++]);
                            if (cc == null)
                                return null;
                            elems.Add(new ElasticGroupElement(cc));
                            break;
                        case ElementType_ElasticGroup.Group:
                            ElasticGroup inner = FromRegistry(formSrc, regkey, nameElem, ctrls, ref iCtrl);
                            if (inner == null)
                                return null;
                            elems.Add(new ElasticGroupElement(inner));
                            break;
                    }
                }
                // The constructor gives the group a fresh ID and fresh parameters, so the saved
                // ID, the elements' parent IDs and the saved parameters are put back after it.
                ElasticGroup group = new ElasticGroup(formSrc, elems, vispars.SideSpaces, strs[2]);
                group.ID = Convert.ToInt64(strs[1]);
                foreach (ElasticGroupElement elem in elems)
                    elem.ParentID = group.ID;
                group.visparams = vispars;
                group.bElementsMovable = Convert.ToBoolean(strs[3]);
                // The property is used instead of the field so that each comment's movability is
                // set as well.
                group.CommentsMovable = Convert.ToBoolean(strs[4]);
                group.m_tag = strs[5];
                // a shown group keeps the saved visibility of each element
                if (!Convert.ToBoolean(strs[6]))
                    group.Visible = false;
                // A second Update refits the frame to the saved parameters, which were set after
                // the constructor's own Update.
                group.Update();
                return group;
            }
            catch { return null; }
        }
    }
}
