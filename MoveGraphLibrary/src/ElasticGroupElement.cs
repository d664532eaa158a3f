/*
 * Wraps exactly one of three kinds of item (a FramedControl, a CommentedControl or an
 * ElasticGroup) and records which kind in elemtype, so that a caller can treat all three the same
 * way. The constructors that take a CommentedControl, a FramedControl or an ElasticGroup set
 * elemtype and one item field. Every other constructor first builds a FramedControl or an
 * ElasticGroup and then chains to one of those. Nearly every member switches on elemtype and
 * forwards to that one field. Visible, Movable and ParentID also keep a local copy that the
 * getters return. Members that do not apply to the wrapped kind return null, -1, an empty
 * Rectangle or 0, or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace MoveGraphLibrary
{
    /// <summary>
    /// Special container class for ElasticGroup or controls grouping
    /// </summary>
    public class ElasticGroupElement
    {
        /// <summary>
        /// Set only through the ParentID setter; the constructors do not read a parent ID from the
        /// wrapped item, so it stays 0 until assigned.
        /// </summary>
        private long idParent;
        /// <summary>
        /// Copied from the wrapped item at construction and returned by the getter, so a change
        /// made directly on the wrapped item is not seen here until this element's setter is used.
        /// </summary>
        private bool bVisible;
        private bool bMovable;

        /// <summary>
        /// Fixed by the constructor, with no setter; it decides which of frctrl, comctrl and
        /// m_group the members use, and the other two stay null.
        /// </summary>
        private ElementType_ElasticGroup elemtype;
        /// <summary>
        /// 1 for a single control; for a group it is the group's ControlsNumber at construction
        /// time and is not recomputed later.
        /// </summary>
        private int nControls;

        /// <summary>
        /// Used only when elemtype is Control; comctrl is used only when elemtype is
        /// CommentedControl.
        /// </summary>
        private FramedControl frctrl;
        private CommentedControl comctrl;

        public ElasticGroupElement(FramedControl elem)
        {
            elemtype = ElementType_ElasticGroup.Control;

            bVisible = elem.Visible;
            bMovable = elem.Movable;

            frctrl = elem;
            nControls = 1;
        }
        /// <summary>
        /// The plain control is wrapped in a new FramedControl, and construction continues as for a
        /// FramedControl element.
        /// </summary>
        public ElasticGroupElement(System.Windows.Forms.Control ctrl)
            : this(new FramedControl(ctrl))
        {
        }
        public ElasticGroupElement(System.Windows.Forms.Control ctrl, Resizing resize)
            : this(new FramedControl(ctrl, resize))
        {
        }

        public ElasticGroupElement(CommentedControl elem)
        {
            elemtype = ElementType_ElasticGroup.CommentedControl;

            bVisible = elem.Visible;
            bMovable = elem.Movable;

            comctrl = elem;
            nControls = 1;
        }

        /// <summary>
        /// m_group is declared further down the class, next to IntoMover.
        /// </summary>
        public ElasticGroupElement(ElasticGroup elem)
        {
            elemtype = ElementType_ElasticGroup.Group;

            bVisible = elem.Visible;
            bMovable = elem.Movable;

            m_group = elem;
            nControls = elem.ControlsNumber;
        }

        /// <summary>
        /// The CommentedControl[] overloads fill in defaults before building the group: a single
        /// space becomes four equal frame spaces (10 gives {10, 10, 10, 10}), no spacing gives 6 on
        /// every side, and no title passes null.
        /// </summary>
        public ElasticGroupElement(Form form, CommentedControl[] ccs, int[] framespaces, string str)
            : this(new ElasticGroup(form, ccs, framespaces, str))
        {
        }
        public ElasticGroupElement(Form form, CommentedControl[] ccs, int space, string str)
            : this(new ElasticGroup(form, ccs, new int[] { space, space, space, space }, str))
        {
        }
        public ElasticGroupElement(Form form, CommentedControl[] ccs, int[] framespaces)
            : this(new ElasticGroup(form, ccs, framespaces, null))
        {
        }
        public ElasticGroupElement(Form form, CommentedControl[] ccs, int space)
            : this(new ElasticGroup(form, ccs, new int[] { space, space, space, space }, null))
        {
        }
        public ElasticGroupElement(Form form, CommentedControl[] ccs, string str)
            : this(new ElasticGroup(form, ccs, new int[] { 6, 6, 6, 6 }, str))
        {
        }
        public ElasticGroupElement(Form form, CommentedControl[] ccs)
            : this(new ElasticGroup(form, ccs, new int[] { 6, 6, 6, 6 }, null))
        {
        }

        /// <summary>
        /// Unlike the CommentedControl[] overloads, these pass a single int space straight to
        /// ElasticGroup, and the overloads without spacing call ElasticGroup's own shorter
        /// constructors, so those defaults are set there.
        /// </summary>
        public ElasticGroupElement(Form form, System.Windows.Forms.Control[] ctrls, int[] framespaces, string str)
            : this(new ElasticGroup(form, ctrls, framespaces, str))
        {
        }
        public ElasticGroupElement(Form form, System.Windows.Forms.Control[] ctrls, int space, string str)
            : this(new ElasticGroup(form, ctrls, space, str))
        {
        }
        public ElasticGroupElement(Form form, System.Windows.Forms.Control[] ctrls, int[] framespaces)
            : this(new ElasticGroup(form, ctrls, framespaces, null))
        {
        }
        public ElasticGroupElement(Form form, System.Windows.Forms.Control[] ctrls, int space)
            : this(new ElasticGroup(form, ctrls, space, null))
        {
        }
        public ElasticGroupElement(Form form, System.Windows.Forms.Control[] ctrls, string str)
            : this(new ElasticGroup(form, ctrls, str))
        {
        }
        public ElasticGroupElement(Form form, System.Windows.Forms.Control[] ctrls)
            : this(new ElasticGroup(form, ctrls))
        {
        }

        public long ParentID
        {
            get
            {
                return idParent;
            }
            // Stores the value and also pushes it to the wrapped item, so the element and its
            // content keep the same parent ID.
            set
            {
                idParent = value;
                switch (elemtype)
                {
                    case ElementType_ElasticGroup.CommentedControl:
                        comctrl.ParentID = value;
                        break;
                    case ElementType_ElasticGroup.Control:
                        frctrl.ParentID = value;
                        break;
                    case ElementType_ElasticGroup.Group:
                        m_group.ParentID = value;
                        break;
                }
            }
        }
        public bool Visible
        {
            get
            {
                return bVisible;
            }
            // Draw checks only bVisible, so this setter is the way to hide both the wrapped item
            // and its drawing through this element.
            set
            {
                bVisible = value;
                switch (elemtype)
                {
                    case ElementType_ElasticGroup.CommentedControl:
                        comctrl.Visible = value;
                        break;
                    case ElementType_ElasticGroup.Control:
                        frctrl.Visible = value;
                        break;
                    case ElementType_ElasticGroup.Group:
                        m_group.Visible = value;
                        break;
                }
            }
        }
        public bool Movable
        {
            get
            {
                return bMovable;
            }
            set
            {
                bMovable = value;
                switch (elemtype)
                {
                    case ElementType_ElasticGroup.CommentedControl:
                        comctrl.Movable = value;
                        break;
                    case ElementType_ElasticGroup.Control:
                        frctrl.Movable = value;
                        break;
                    case ElementType_ElasticGroup.Group:
                        m_group.Movable = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Only groups have tuning forms here; the group's inner forms are closed before its own
        /// form, and the other kinds do nothing.
        /// </summary>
        public void CloseAllTuningForms()
        {
            if (elemtype == ElementType_ElasticGroup.Group)
            {
                m_group.CloseInnerTuningForms();
                m_group.CloseTuningForm();
            }
        }

        public ElementType_ElasticGroup ElementType
        {
            get
            {
                return elemtype;
            }
        }

        public int ControlsNumber
        {
            get
            {
                return nControls;
            }
        }

        /// <summary>
        /// The three typed accessors return the wrapped object only when elemtype matches,
        /// otherwise null, so check ElementType before using them.
        /// </summary>
        public FramedControl FramedControl
        {
            get
            {
                switch (elemtype)
                {
                    case ElementType_ElasticGroup.Control:
                        return frctrl;
                }

                return null;
            }
        }

        public CommentedControl CommentedControl
        {
            get
            {
                switch (elemtype)
                {
                    case ElementType_ElasticGroup.CommentedControl:
                        return comctrl;
                }

                return null;
            }
        }

        public ElasticGroup Group
        {
            get
            {
                switch (elemtype)
                {
                    case ElementType_ElasticGroup.Group:
                        return m_group;
                }

                return null;
            }
        }

        /// <summary>
        /// Builds a new list on every call, so changing the list does not change the element: a
        /// single control gives one entry, and a group gives all of its Controls.
        /// </summary>
        public List<System.Windows.Forms.Control> Controls
        {
            get
            {
                List<System.Windows.Forms.Control> ctrlList = new List<System.Windows.Forms.Control>();

                switch (elemtype)
                {
                    case ElementType_ElasticGroup.CommentedControl:
                        ctrlList.Add(comctrl.Control);
                        break;
                    case ElementType_ElasticGroup.Control:
                        ctrlList.Add(frctrl.Control);
                        break;
                    case ElementType_ElasticGroup.Group:
                        ctrlList.AddRange(m_group.Controls);
                        break;
                }

                return ctrlList;
            }
        }

        /// <summary>
        /// Forwards to the wrapped item's ID, with -1 as the fallback when elemtype matches no
        /// case.
        /// </summary>
        public long ID
        {
            get
            {
                switch (elemtype)
                {
                    case ElementType_ElasticGroup.CommentedControl:
                        return comctrl.ID;
                    case ElementType_ElasticGroup.Control:
                        return frctrl.ID;
                    case ElementType_ElasticGroup.Group:
                        return m_group.ID;
                }

                return -1;
            }
        }

        /// <summary>
        /// Uses the RectAround of the wrapped item, falling back to an empty Rectangle.
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                switch (elemtype)
                {
                    case ElementType_ElasticGroup.CommentedControl:
                        return comctrl.RectAround;
                    case ElementType_ElasticGroup.Control:
                        return frctrl.RectAround;
                    case ElementType_ElasticGroup.Group:
                        return m_group.RectAround;
                }

                return new Rectangle();
            }
        }

        public Font Font
        {
            // For a group this returns the title font rather than a control font, so reading Font
            // and writing it back is not a no-op for groups.
            get
            {
                switch (elemtype)
                {
                    case ElementType_ElasticGroup.CommentedControl:
                        return comctrl.Control.Font;
                    case ElementType_ElasticGroup.Control:
                        return frctrl.Control.Font;
                    case ElementType_ElasticGroup.Group:
                        return m_group.TitleFont;
                }

                return null;
            }
            set
            {
                // For a commented control, CommentOwnFont is cleared before Font is assigned.
                switch (elemtype)
                {
                    case ElementType_ElasticGroup.CommentedControl:
                        comctrl.CommentOwnFont = false;
                        comctrl.Font = value;
                        break;
                    case ElementType_ElasticGroup.Control:
                        frctrl.Font = value;
                        break;
                    case ElementType_ElasticGroup.Group:
                        m_group.Font = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Write-only: a commented control gets the value on its comment, a group as its
        /// ElementsColor, and a plain Control element ignores it.
        /// </summary>
        public Color Color 
        {
            set
            {
                switch (elemtype)
                {
                    case ElementType_ElasticGroup.CommentedControl:
                        comctrl.Comment.Color = value;
                        break;
                    case ElementType_ElasticGroup.Group:
                        m_group.ElementsColor = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Write-only and applied only to groups; the other kinds ignore the value.
        /// </summary>
        public Color BackColor
        {
            set
            {
                switch (elemtype)
                {
                    case ElementType_ElasticGroup.Group:
                        m_group.BackColor = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Draws nothing when bVisible is false, and draws nothing for a plain Control element
        /// either, since that kind has no case here.
        /// </summary>
        public void Draw(Graphics grfx)
        {
            if (bVisible)
            {
                switch (elemtype)
                {
                    case ElementType_ElasticGroup.CommentedControl:
                        comctrl.Draw(grfx);
                        break;

                    case ElementType_ElasticGroup.Group:
                        m_group.Draw(grfx);
                        break;
                }
            }
        }
        /// <summary>
        /// Moves the wrapped item by the offset whatever the Movable flag says, so callers that
        /// respect Movable must check it first.
        /// </summary>
        public void Move(int dx, int dy)
        {
            switch (elemtype)
            {
                case ElementType_ElasticGroup.CommentedControl:
                    comctrl.Move(dx, dy);
                    break;
                case ElementType_ElasticGroup.Control:
                    frctrl.Move(dx, dy);
                    break;
                case ElementType_ElasticGroup.Group:
                    m_group.Move(dx, dy);
                    break;
            }
        }

        private ElasticGroup m_group;

        /// <summary>
        /// iPos may be anywhere from 0 to mover.Count inclusive, where Count appends at the end;
        /// any other value returns without inserting anything. A plain control goes in as one
        /// FramedControl object, while commented controls and groups insert themselves.
        /// </summary>
        public void IntoMover(Mover mover, int iPos)
        {
            if (iPos < 0 || iPos > mover.Count)
            {
                return;
            }

            switch (elemtype)
            {
                case ElementType_ElasticGroup.CommentedControl:
                    comctrl.IntoMover(mover, iPos);
                    break;
                case ElementType_ElasticGroup.Control:
                    mover.Insert(iPos, frctrl);
                    break;
                case ElementType_ElasticGroup.Group:
                    m_group.IntoMover(mover, iPos);
                    break;
            }
        }

        /// <summary>
        /// The number of mover positions that IntoMover fills: 1 for a plain control, otherwise the
        /// wrapped item's own count. For example, a group whose count is 5, inserted at 0, puts the
        /// next element at 5.
        /// </summary>
        public int PositionsInMover
        {
            get
            {
                switch (elemtype)
                {
                    case ElementType_ElasticGroup.CommentedControl:
                        return comctrl.PositionsInMover;
                    case ElementType_ElasticGroup.Control:
                        return 1;
                    case ElementType_ElasticGroup.Group:
                        return m_group.PositionsInMover;
                }

                return 0;
            }
        }

        /// <summary>
        /// Only groups have an update step here; for the other kinds this does nothing.
        /// </summary>
        public void Update()
        {
            switch (elemtype)
            {
                case ElementType_ElasticGroup.Group:
                    m_group.Update();
                    break;
            }
        }

        /// <summary>
        /// Read-only; it returns the wrapped item's Tag, or null when no case matches.
        /// </summary>
        public string Tag
        {
            get
            {
                switch (elemtype)
                {
                    case ElementType_ElasticGroup.CommentedControl:
                        return comctrl.Tag;
                    case ElementType_ElasticGroup.Control:
                        return frctrl.Tag;
                    case ElementType_ElasticGroup.Group:
                        return m_group.Tag;
                }

                return null;
            }
        }
    }
}
