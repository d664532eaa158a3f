/*
 * Puts a frame around a WinForms control so it can be dragged and resized through a mover.
 * ResizingAndRange reads the control's MinimumSize and MaximumSize to work out which resize
 * directions are possible and what width and height range is allowed. The requested Resizing is
 * then narrowed to that. DefineCover turns the control's bounds, the resize mode, node size and
 * frame width into the cover whose node indices MoveNode handles. MoveNode shifts or resizes the
 * control itself, checking each new width or height against the range. The state can be saved and
 * restored through a registry multi-string value or a binary stream, each led by m_version.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using MoveGraphLibrary;

namespace MoveGraphLibrary
{
    public class FramedControl : GraphicalObject
    {
        // Members
        // -------

            // Control

        private Control m_control;
        /// <summary>
        /// Written first in both saved formats. FromRegistry accepts only this exact number, while
        /// FromFile accepts this number or larger.
        /// </summary>
        private const int m_version = 606; 
        /// <summary>
        /// The default tag is two spaces. The Tag setter restores this value whenever a null or
        /// empty string is assigned.
        /// </summary>
        private string m_tag = "  ";

            // Cover

        private int m_nodesize;
        /// <summary>
        /// Width of the frame band outside the control on each side; the constructor and FrameWidth
        /// keep it at 2 or more.
        /// </summary>
        private int m_framewidth; 
        /// <summary>
        /// Effective resize mode read by DefineCover and MoveNode. Every assignment to it narrows
        /// the requested mode by resizeByAnalysis.
        /// </summary>
        private Resizing resize; 
        /// <summary>
        /// The greatest freedom the control's size limits allow, as computed by ResizingAndRange.
        /// </summary>
        private Resizing resizeByAnalysis;
        /// <summary>
        /// Width and height bounds that MoveNode checks before moving any border.
        /// </summary>
        private RectRange range;

            // ControlColor

        private bool bControlColorChanged;


        // Constructor
        private int minsize = 16;
        /// <summary>
        /// Restores a frame from a FramedControl_Data object, with ID and ParentID set first and
        /// then the control's geometry.
        /// </summary>
        public FramedControl(Control ctrl, FramedControl_Data data)
        {
            ID = data.ID;
            ParentID = data.ParentID;

            m_control = ctrl;
            // Bounds and both size limits must be on the control before ResizingAndRange runs,
            // since it reads the limits straight from m_control.
            m_control.Bounds = data.Bounds;
            m_control.MinimumSize = data.MinimumSize;
            m_control.MaximumSize = data.MaximumSize;

            m_framewidth = data.FrameWidth;
            m_nodesize = data.NodeSize;
            Movable = data.Movable;

            this.ResizingAndRange();
            // Assigned through the property rather than the field, so the saved mode is narrowed
            // to what the limits allow and DefineCover runs.
            this.Resizing = data.Resizing;

            m_tag = data.Tag;

            m_control.Font = data.Font;

            this.bControlColorChanged = data.ControlColorChanged;
            // Only an explicitly changed color is reapplied; otherwise the control keeps the
            // BackColor it already has.
            if (bControlColorChanged)
                this.ControlColor = data.ControlColor; 

            Visible = data.Visible;
        }
        /// <summary>
        /// This is the main constructor, and every shorter overload forwards here. Negative widths
        /// are taken by absolute value, the frame is at least 2, and the node size is at least the
        /// frame width, so frwidth -1 and nodewidth 1 both become 2.
        /// </summary>
        public FramedControl(Control ctrl, Resizing resizeForced,
            bool bMoveByFrame, int nodewidth, int frwidth)
        {
            m_control = ctrl;
            m_framewidth = Math.Max(Math.Abs(frwidth), 2);
            m_nodesize = Math.Max(Math.Abs(nodewidth), m_framewidth);
            Movable = bMoveByFrame;

            this.ResizingAndRange();
            // The requested mode is cut down to what the limits allow. Any keeps the request. NS
            // or WE accept only None and otherwise keep the analysed direction. None forces None.
            // Example: limits that permit only height changes (NS) combined with resizeForced Any
            // give NS.
            switch (resizeByAnalysis)
            {
                case Resizing.Any:
                    resize = resizeForced;
                    break;

                case Resizing.NS:
                case Resizing.WE:
                    resize = (resizeForced == Resizing.None ? 
                        resizeForced : resizeByAnalysis);
                    break;

                case Resizing.None:
                    resize = resizeByAnalysis;
                    break;
            }

            bControlColorChanged = false;
        }
        /// <summary>
        /// The shorter overloads fill in these defaults: movable true, node size 9, frame width 6
        /// and resizing Any.
        /// </summary>
        public FramedControl(Control ctrl, Resizing resizeForced,int nodewidth, int frwidth)
        : this(ctrl,resizeForced,true,nodewidth,frwidth) { }
        public FramedControl(Control ctrl, Resizing resizeForced, bool bMoveByInner)
        : this(ctrl,resizeForced,bMoveByInner,9,6) { }
        public FramedControl(Control ctrl,Resizing resizeForced)
        : this(ctrl,resizeForced,true,9,6) { }

        public FramedControl(Control ctrl,bool bMoveByFrame,int nodewidth, int frwidth)
        : this(ctrl,Resizing.Any,bMoveByFrame,nodewidth,frwidth) { }
        public FramedControl(Control ctrl,int nodewidth, int frwidth)
        : this(ctrl,Resizing.Any,true,nodewidth,frwidth) { }
        public FramedControl(Control ctrl, bool bMoveByInner)
        : this(ctrl,Resizing.Any,bMoveByInner,9,6) { }
        public FramedControl(Control ctrl)
        : this(ctrl,Resizing.Any,true,9,6) { }

        /// <summary>
        /// Derives resizeByAnalysis and range from the control's MinimumSize and MaximumSize. Lower
        /// bounds are raised to minsize (16) and upper bounds to at least their lower bound. A
        /// dimension whose min and max are equal is fixed. If both are fixed the mode is None and
        /// the range is pinned to the current size; one free dimension gives NS or WE, and two give
        /// Any. Example: min (40, 30) and max (400, 300) give Any with widths 40..400 and heights
        /// 30..300, while min and max both (0, 0) give None at the current size, at least 16 by 16.
        /// </summary>
        public void ResizingAndRange()
        {
            int minWidth = m_control.MinimumSize.Width;
            int maxWidth = m_control.MaximumSize.Width;
            int minHeight = m_control.MinimumSize.Height;
            int maxHeight = m_control.MaximumSize.Height;
            if(minWidth==maxWidth)
            {
                if(minHeight==maxHeight)
                {
                    resizeByAnalysis = Resizing.None;
                    int width = Math.Max(minsize,m_control.Width);
                    int height = Math.Max(minsize,m_control.Height);
                    range = new RectRange(width,width,height,height);
                    return;
                }
                else
                {
                    int width = Math.Max(minsize,minWidth);
                    minHeight = Math.Max(minsize,minHeight);
                    maxHeight = Math.Max(minHeight,maxHeight);
                    // After clamping, the two heights can become equal; for example min 0 and max
                    // 10 both become 16, so the mode falls back to None.
                    if(minHeight!=maxHeight)
                        resizeByAnalysis=Resizing.NS;
                    else resizeByAnalysis=Resizing.None;
                    range=new RectRange(width,width,minHeight,maxHeight);
                    return;
                }
            }
            else
            {
                minWidth = Math.Max(minsize,minWidth);
                // Width is clamped the same way: min 10 and max 12 both become 16, and the width
                // is then treated as fixed.
                maxWidth = Math.Max(minWidth,maxWidth);
                if(minHeight==maxHeight)
                {
                    int height=Math.Max(minsize,minHeight);
                    if(minWidth!=maxWidth)
                        resizeByAnalysis = Resizing.WE;
                    else resizeByAnalysis = Resizing.None;
                    range=new RectRange(minWidth,maxWidth,height,height);
                    return;
                }
                else
                {
                    minHeight = Math.Max(minsize,minHeight);
                    maxHeight = Math.Max(minHeight,maxHeight);
                    if(minWidth!=maxWidth)
                    {
                        if(minHeight==maxHeight)
                            resizeByAnalysis=Resizing.WE;
                        else resizeByAnalysis=Resizing.Any;
                    }
                    else if(minHeight!=maxHeight)
                            resizeByAnalysis=Resizing.NS;
                    else resizeByAnalysis=Resizing.None;

                    range = new RectRange(minWidth,maxWidth,minHeight,maxHeight);
                }    
            }
        }

        //Properties
        // ----------

        // Version
        public int Version { get { return m_version; } }

        // Control
        public Control Control { get { return m_control; } }

        // Visible
        public new bool Visible
        {
            get { return base.Visible; }
            // Keeps the base flag and the control's own visibility in step.
            set { base.Visible = value; m_control.Visible=value; }
        }

        // Font
        public Font Font
        {
            get { return m_control.Font; }
            set { m_control.Font = value;
                // The cover is rebuilt from the control's current bounds after the font changes.
                DefineCover(); }
        }

        // ControlColorChanged
        public bool ControlColorChanged { get { return bControlColorChanged; } }

        // ControlColor
        public Color ControlColor { get { return m_control.BackColor; } 
            set { m_control.BackColor=value;
                // Setting the flag makes IntoRegistry, IntoFile and the data constructor carry the
                // color over on restore.
                bControlColorChanged = true; } }


        // Cover Properties

            // NodeSize
        public int NodeSize
        {
            get { return m_nodesize; }
            // The value is kept at least as large as the frame width; for example 3 with a frame
            // of 6 becomes 6.
            set { m_nodesize = Math.Max(Math.Abs(value),m_framewidth); 
                DefineCover(); }
        }

            // Radius
        public int Radius
        {
            // Alias for NodeSize, with the same clamping and cover rebuild.
            get { return NodeSize; }
            set { NodeSize = value; }
        }

            // FrameWidth
        public int FrameWidth
        {
            get { return m_framewidth; }
            // Any value whose magnitude is below 2 becomes 2, and the cover is rebuilt with the
            // new width.
            set { m_framewidth = Math.Max(2,Math.Abs(value));
                DefineCover(); }
        }

            // Resizing
        public Resizing Resizing
        {
            get { return resize; }
            set
            {
                // The same narrowing rule as the constructor applies. When only NS or WE resizing
                // is possible, None takes effect and any other value restores the analysed one.
                switch (resizeByAnalysis)
                { 
                    case Resizing.Any:
                        resize = value;
                        break;

                    case Resizing.NS:
                    case Resizing.WE:

                        resize = (value == Resizing.None) ? Resizing.None : resizeByAnalysis;

                        break;
                
                    case Resizing.None:
                        resize = Resizing.None;
                        break;
                }
                DefineCover();
            }
        }


        // Getting information about the object

            // Location
        public Point Location { get { return new Point(
            m_control.Left-m_framewidth,m_control.Top-m_framewidth);} }

            // Left
        public int Left { get { return m_control.Left-m_framewidth; } }

            // Right
        public int Right { get { return m_control.Right+m_framewidth; } }

            // Top
        public int Top { get { return m_control.Top-m_framewidth; } }

            // Bottom
        public int Bottom { get { return m_control.Bottom+m_framewidth; } }

            // Width
        public int Width { get { return m_control.Width+2*m_framewidth; } }

            // Height
        public int Height { get { return m_control.Height+2*m_framewidth; } }

            // RectAround
        public Rectangle RectAround { get { return m_control.Bounds;} }

            // Tag
        public string Tag 
        { 
            get { return m_tag; } 
            set {
                // Null and empty values are replaced by two spaces, so saved registry values and
                // files always get a non-empty tag.
                if (!string.IsNullOrEmpty(value))
                    m_tag = value;
                else m_tag = "  ";
            } 
        }

        // Methods 
        // -------

        // DefineCover method
        public override void DefineCover()
        {
            // Cover object definition.

            this.cover = new Cover(m_control.Left, // X (left)
                m_control.Right -1, // X (right)
                m_control.Top, // Y (top)
                m_control.Bottom - 1, // Y (bottom)
                resize, // resizing
                Movable, // moving by inner
                m_nodesize, // nodewidth
                m_framewidth); // frwidth

            // Set nodes clearence = true
            for (int i=0;i<8; ++ i)
                this.cover.SetNodeClearance(i,true);

        }

        // IntoMover method
        public void IntoMover(Mover mover, int iPos)
        {
            // The mover receives this FramedControl at index iPos, not the bare control.
            mover.Insert(iPos, this);
        }

        // Move method
        public override void Move(int dx, int dy)
        {
            // Only the control moves. The frame and all outer coordinates (Left, Top, Location and
            // the rest) are computed from it, so they follow without extra state.
            this.m_control.Left += dx;
            this.m_control.Top += dy;
        }

        // MoveNode method
        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons mb)
        {
            // Returns true only when at least one border moved. Dragging the inner area (node 8),
            // or any node in None mode, moves the control but still returns false. Buttons other
            // than the left one do nothing.
            bool bNodeMoved = false;

            if (mb == MouseButtons.Left)
            {
                int h, w;
                // Node indices follow the case labels: 0 to 7 run clockwise from north-west, and 8
                // is the inner area.
                switch (this.resize)
                {
                
                    case Resizing.Any:

                        switch (i)
                        {
                            case 0: // North-West
                                
                                // Moving the top edge down by dy shrinks the height, hence Height
                                // - dy; the right and bottom edges use Width + dx and Height + dy.
                                // Width and height are checked separately, so a corner drag can
                                // resize one axis while the other is held at its limit. Example:
                                // with Height 100 and range 50..200, dy 60 gives 40 and is
                                // rejected, while dy -20 gives 120, so Top rises by 20 and the
                                // bottom stays put.
                                h = m_control.Height - dy;
                                if(range.MinHeight <= h 
                                && range.MaxHeight >= h) {
                                    MoveBorder_Top(dy);
                                    bNodeMoved = true;
                                }

                                w = m_control.Width - dx;
                                if(range.MinWidth <= w 
                                && range.MaxWidth >= w) {
                                    MoveBorder_Left(dx);
                                    bNodeMoved = true;
                                }

                                break;

                            case 1: // North

                                h = m_control.Height - dy;
                                    if(range.MinHeight <= h 
                                    && range.MaxHeight >= h) {
                                        MoveBorder_Top(dy);
                                        bNodeMoved = true;
                                    }

                                break;

                            case 2: // North-East

                                h = m_control.Height - dy;
                                    if(range.MinHeight <= h 
                                    && range.MaxHeight >= h) {
                                        MoveBorder_Top(dy);
                                        bNodeMoved = true;
                                    }

                                w = m_control.Width + dx;
                                    if(range.MinWidth <= w 
                                    && range.MaxWidth >= w) {
                                        this.MoveBorder_Right(dx);
                                        bNodeMoved = true;
                                    }

                                break;

                            case 3: // East

                                w = m_control.Width + dx;
                                    if(range.MinWidth <= w 
                                    && range.MaxWidth >= w) {
                                        this.MoveBorder_Right(dx);
                                        bNodeMoved = true;
                                    }

                                break;

                            case 4: // South-East

                                h = m_control.Height + dy;
                                    if(range.MinHeight <= h 
                                    && range.MaxHeight >= h) {
                                        this.MoveBorder_Bottom(dy);
                                        bNodeMoved = true;
                                    }

                                w = m_control.Width + dx;
                                    if(range.MinWidth <= w 
                                    && range.MaxWidth >= w) {
                                        this.MoveBorder_Right(dx);
                                        bNodeMoved = true;
                                    }

                                break;

                            case 5: // South

                                h = m_control.Height + dy;
                                    if(range.MinHeight <= h 
                                    && range.MaxHeight >= h) {
                                        this.MoveBorder_Bottom(dy);
                                        bNodeMoved = true;
                                    }

                                break;

                            case 6: // South-West

                                h = m_control.Height + dy;
                                    if(range.MinHeight <= h 
                                    && range.MaxHeight >= h) {
                                        this.MoveBorder_Bottom(dy);
                                        bNodeMoved = true;
                                    }

                                w = m_control.Width - dx;
                                    if(range.MinWidth <= w 
                                    && range.MaxWidth >= w) {
                                        MoveBorder_Left(dx);
                                        bNodeMoved = true;
                                    }

                                break;

                            case 7: // West

                                w = m_control.Width - dx;
                                    if(range.MinWidth <= w 
                                    && range.MaxWidth >= w) {
                                        MoveBorder_Left(dx);
                                        bNodeMoved = true;
                                    }

                                break;
                                
                            case 8: // Inner
                                // Moving the control itself.
                                this.Move(dx, dy);
                                break;
                        }

                        break;

                    case Resizing.NS:

                        // In this mode only the north and south nodes act; east (3) and west (7)
                        // have no case and are ignored.
                        switch (i)
                        {
                            case 0: // North-West
                            case 1: // North
                            case 2: // North-East

                                h = m_control.Height - dy;
                                    if(range.MinHeight <= h 
                                    && range.MaxHeight >= h) {
                                        MoveBorder_Top(dy);
                                        bNodeMoved = true;
                                    }

                                break;

                            case 4: // South-East

                            case 5: // South

                            case 6: // South-West

                                h = m_control.Height + dy;
                                    if(range.MinHeight <= h 
                                    && range.MaxHeight >= h) {
                                        MoveBorder_Bottom(dy);
                                        bNodeMoved = true;
                                    }

                                break;

                            case 8: // Inner
                                // Moving the control itself.
                                this.Move(dx, dy);
                                break;
                        }

                        break;

                    case Resizing.WE:

                        // In this mode only the west and east side nodes act; north (1) and south
                        // (5) have no case and do nothing.
                        switch (i)
                        {
                            case 0: // North-West

                            case 6: // South-West

                            case 7: // West
                                w = m_control.Width - dx;
                                    if(range.MinWidth <= w 
                                    && range.MaxWidth >= w) {
                                        MoveBorder_Left(dx);
                                        bNodeMoved = true;
                                    }

                                break;

                            case 2: // North-East

                            case 3: // East

                            case 4: // South-East
                                w = m_control.Width + dx;
                                    if(range.MinWidth <= w 
                                    && range.MaxWidth >= w) {
                                        this.MoveBorder_Right(dx);
                                        bNodeMoved = true;
                                    }

                                break;

                            case 8: // Inner
                                this.Move(dx, dy);
                                break;
                        }

                        break;

                    case Resizing.None:

                        // With resizing off, every node, whether frame or inner, just moves the
                        // control.
                        this.Move(dx, dy);
                        
                        break;

                    default:
                        break;

                }
            }
            
            return bNodeMoved;
        }

        // MoveBorder_Top method
        private void MoveBorder_Top(int dy)
        {
            // Top and Height change by the same dy in opposite directions, which keeps the bottom
            // edge fixed.
            this.m_control.Top += dy; //move: top
            this.m_control.Height -= dy; //resize: height
        }

        // MoveBorder_Bottom method
        private void MoveBorder_Bottom(int dy)
        {

            // The top stays where it is, so only the bottom edge moves, by dy.
            this.m_control.Height += dy;
        }

        // MoveBorder_Left method
        private void MoveBorder_Left(int dx)
        {
            // Works like MoveBorder_Top on the horizontal axis, keeping the right edge fixed while
            // the left edge moves.
            this.m_control.Left += dx; //move: left
            this.m_control.Width -= dx; //resize: width
        }

        // MoveBorder_Right method
        private void MoveBorder_Right(int dx)
        {
            this.m_control.Width += dx;
        }

        // IntoRegistry method
        public void IntoRegistry(Microsoft.Win32.RegistryKey regkey, string name)
        {
            try
            {
                // Stores 25 strings in fixed slots, with the version in slot 0. FromRegistry reads
                // the same slots by index, so any new or reordered field has to change both
                // methods and m_version together. The color is always written as A, R, G and B in
                // slots 20 to 23, even when unchanged. Any exception is caught and discarded, so
                // the call returns normally whether or not the value was written.
                regkey.SetValue(name, new string[25]{ m_version.ToString(), // string[00] 
                    this.ID.ToString(), // string[01] 
                    this.m_control.Left.ToString(), // string[02] 
                    this.m_control.Top.ToString(), // string[03]
                    this.m_control.Width.ToString(), // string[04] 
                    this.m_control.Height.ToString(), // string[05] 
                    this.m_control.MinimumSize.Width.ToString(), // string[06]
                    this.m_control.MinimumSize.Height.ToString(), // string[07]
                    this.m_control.MaximumSize.Width.ToString(), // string[08]
                    this.m_control.MaximumSize.Height.ToString(), // string[09]
                    ((int)this.resize).ToString(), // string[10] 
                    this.Movable.ToString(), // string[11] 
                    this.m_nodesize.ToString(), // string[12] 
                    this.m_framewidth.ToString(), // string[13] 
                    this.ParentID.ToString(), // string[14] 
                    this.m_tag, // string[15]
                    this.m_control.Font.Name,//string[16]
                    this.m_control.Font.SizeInPoints.ToString(),//string[17]
                    ((int)this.m_control.Font.Style).ToString(),//string[18]
                    this.bControlColorChanged.ToString(),//string[19]
                    this.m_control.BackColor.A.ToString(),//string[20]
                    this.m_control.BackColor.R.ToString(),//string[21]
                    this.m_control.BackColor.G.ToString(),//string[22]
                    this.m_control.BackColor.B.ToString(),//string[23]
                    this.Visible.ToString() }, //string[24]
                    Microsoft.Win32.RegistryValueKind.MultiString);
            }
            catch { }
        }

        // FromRegistry method
        public static FramedControl FromRegistry(Microsoft.Win32.RegistryKey regkey, 
            string name, Control ctrl)
        {
            try
            {
                // A missing value, a length other than 25, or a version other than exactly
                // m_version gives null. A parse or cast failure anywhere below also ends in null
                // through the catch.
                string[] s = (string[])regkey.GetValue(name);
                if (s == null || s.Length != 25 
                || Convert.ToInt32(s[0]) != m_version)
                    return null;

                // Bounds and limits go onto the control before construction, because
                // ResizingAndRange inside the constructor reads them from the control; the reads
                // start at slots 2, 6 and 8 as written.
                ctrl.Bounds = Auxi_Convert.ToRectangle(s, 2);
                ctrl.MinimumSize = Auxi_Convert.ToSize(s, 6);
                ctrl.MaximumSize = Auxi_Convert.ToSize(s, 8);

                // The saved mode is passed as the forced mode, so it is narrowed again against the
                // restored limits.
                FramedControl FC = new FramedControl(ctrl, 
                    (Resizing)Convert.ToInt32(s[10]), // Resizing
                    Convert.ToBoolean(s[11]), // Moving By Inner
                    Convert.ToInt32(s[12]), // NodeSize (Corner)
                    Convert.ToInt32(s[13])); // Frame Width

                if (FC != null)
                {
                    FC.ID = Convert.ToInt64(s[1]);
                    FC.ParentID = Convert.ToInt64(s[14]);
                    FC.Tag = s[15];

                    // Assigning Font through the property also rebuilds the cover.
                    FC.Font = Auxi_Convert.ToFont(s, 16);

                    bool bControlColorChanged = Convert.ToBoolean(s[19]);
                    // Slots 20 to 23 are applied only when slot 19 says the color was changed.
                    if(bControlColorChanged)
                        FC.ControlColor = Auxi_Convert.ToColor(s, 20);

                    FC.Visible = Convert.ToBoolean(s[24]);
                }

                return FC;
            }
            catch { return null; }
        }

        // IntoFile method
        public void IntoFile(System.IO.BinaryWriter bw)
        {
            try
            {
                // The write order here is exactly the read order in FromFile, and the two must
                // stay in step field for field.
                bw.Write(m_version);
                bw.Write(this.ID);
                Auxi_IO.Write_Rectangle(bw, this.m_control.Bounds);
                Auxi_IO.Write_Size(bw, this.m_control.MinimumSize);
                Auxi_IO.Write_Size(bw, this.m_control.MaximumSize);
                bw.Write((int)this.resize);
                bw.Write(this.Movable);
                bw.Write(this.m_nodesize);
                bw.Write(this.m_framewidth);
                bw.Write(this.ParentID);
                bw.Write(this.m_tag);
                Auxi_IO.Write_Font(bw,this.m_control.Font);
                bw.Write(this.bControlColorChanged);
                Auxi_IO.Write_Color(bw,m_control.BackColor);
                bw.Write(this.Visible);
            }
            catch { }
        }

        // FromFile method
        public static FramedControl FromFile(System.IO.BinaryReader br,Control ctrl)
        {
            try
            {
                
                // Unlike FromRegistry, any version equal to or above m_version is accepted; only
                // an older one returns null.
                int version = br.ReadInt32(); // version
                if (version < m_version)
                    return null;
                long id = br.ReadInt64(); // ID
                ctrl.Bounds = Auxi_IO.Read_Rectangle(br);
                ctrl.MinimumSize = Auxi_IO.Read_Size(br);
                ctrl.MaximumSize = Auxi_IO.Read_Size(br);

                // The arguments match the write order: resize, Movable, node size, then frame
                // width. C# evaluates arguments left to right, so the reads happen in that
                // sequence.
                FramedControl FC = new FramedControl(ctrl,
                    (Resizing)br.ReadInt32(),
                    br.ReadBoolean(),
                    br.ReadInt32(),
                    br.ReadInt32());
                long parentID = br.ReadInt64();
                string tag = br.ReadString();

                Font font = Auxi_IO.Read_Font(br);
                // The color is always read, since it is always written, which keeps the stream
                // position correct for the next field even when the color is not applied.
                bool bControlColorChanged = br.ReadBoolean();
                Color color = Auxi_IO.Read_Color(br);
                bool visible= br.ReadBoolean();
                if (FC != null)
                {
                    FC.ID = id;
                    FC.ParentID = parentID;
                    FC.Tag = tag;
                    
                    FC.Font = font;

                    if(bControlColorChanged)
                        FC.ControlColor =  color;

                    FC.Visible = visible;
                }

                // A truncated or malformed stream ends in null through the catch, leaving the
                // reader wherever reading stopped.
                return FC;
            }
            catch { return null; }
        }
    }
}
