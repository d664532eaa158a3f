using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;

namespace MoveGraphLibrary
{
    /// <summary>
    /// Represents a <see cref="Control"/> with a capability to create its comment.
    /// </summary>
    public class CommentedControl : GraphicalObject
    {
        /// <summary>
        /// Written first by both the registry and file formats and checked by both readers; a
        /// record with another value is not loaded.
        /// </summary>
        private const int m_version = 606;

        private Form    formParent;
        private Control m_control;
        private bool    bControlColorChanged;
        private CommentToRect m_comment;
        private bool    bCommentOwnFont;

        /// <summary>
        /// Node size starts at 6, the same as the default frame width, and is never set below the
        /// frame width.
        /// </summary>
        private int     m_nodesize = 6;
        private int     m_framewidth = 6;
        private Resizing resize;
        private RectRange range;

        private Rectangle rcFrame;
        private Resizing resizeByAnalysis;

        private string m_tag = "  ";

        /// <summary>
        /// Lower bound for both sides in every derived size range.
        /// </summary>
        private int     minsize  = 16;




        /// <summary>
        /// Creates an instance from a <see cref="CommentedControl_Data"/> instance.
        /// </summary>
        /// <param name="form">Form containing the control.</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="data">Instance of <see cref="CommentedControl_Data"/></param>
        public CommentedControl(Form form, Control ctrl, CommentedControl_Data data)
        {
            // Restores from saved data; the control's bounds and limits are set before the comment
            // and the range are derived from them.
            formParent = form;

            base.ID   = data.ID;
            ParentID = data.ParentID;
            m_control = ctrl;
            m_control.Bounds = data.Bounds;
            m_control.MinimumSize = data.MinimumSize;
            m_control.MaximumSize = data.MaximumSize;
            bControlColorChanged = data.ControlColorChanged;
            // The color is assigned only when it was marked as changed, so an unchanged control
            // keeps its own back color.
            if (bControlColorChanged) ControlColor = data.ControlColor;
            
            m_nodesize = data.NodeSize;
            m_framewidth = data.FrameWidth;
            // The comment is built from the restored bounds, so the bounds must be applied first.
            m_comment  = new CommentToRect(form, m_control.Bounds, data.XCoefficient, data.YCoefficient, data.Text, data.CommentFont, data.Angle_Degree, data.CommentColor);
            m_comment.ParentID = ID;
            // The range must exist before the Resizing setter, which reads resizeByAnalysis.
            ResizingAndRange();
            // Goes through the setter, so a saved mode the limits do not allow is reduced as in
            // DefineResize.
            Resizing = data.Resizing;

            rcFrame = FrameArea;
            m_tag = data.Tag;
            // Visible and Movable are set last because their setters touch the control and the
            // comment.
            Visible = data.Visible;
            Movable = data.Movable;
        }




//====  Constructors  =================================================================================================


        /// <summary>
        /// Creates an instance.
        /// <para>Parent is specified by a pair of coefficients.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="resizeForced">Property \"Resizing\" as required.</param>
        /// <param name="nodesize">Size of a node (square node); two nodes on each edge.</param>
        /// <param name="frwidth">Width of the frame around the control.</param>
        /// <param name="xCoef">The comment`s parent X coefficient.</param>
        /// <param name="yCoef">The comment`s parent Y coefficient.</param>
        /// <param name="txt">The content of comment.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="angDeg">Angle of rotation in degrees. Positive angle moves towards the Y-axis.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, int nodesize, int frwidth, double xCoef, double yCoef, string txt, Font fnt, double angDeg, Color clr)
        {
            formParent = form;

            m_control = ctrl;
            // Frame width is at least 2 and node size at least the frame width; with the defaults
            // (6,6) both are 6, and -3 for the frame gives 3.
            m_framewidth = Math.Max(Math.Abs(frwidth), 2);
            m_nodesize = Math.Max(m_framewidth, Math.Abs(nodesize));
            // The comment is given the control's current bounds as parent, so the control must
            // already be placed.
            m_comment = new CommentToRect(form, m_control.Bounds, xCoef, yCoef, txt, fnt, angDeg, clr);
            // ID is the base value here; assigning it through the ID property later also updates
            // the comment.
            m_comment.ParentID = ID;
            // Analysis must come before DefineResize, which reads its result.
            ResizingAndRange();
            DefineResize(resizeForced);

            // The frame depends on m_framewidth, so it is computed after the width is clamped.
            rcFrame = FrameArea;

            bControlColorChanged = false;
        }




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Parent is specified by a pair of coefficients.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="resizeForced"><see cref="Resizing"/></param>
        /// <param name="nodesize">Size of a node (square node); two nodes on each edge.</param>
        /// <param name="frwidth">Width of the frame around the control.</param>
        /// <param name="xCoef">The comment`s parent X coefficient.</param>
        /// <param name="yCoef">The comment`s parent Y coefficient.</param>
        /// <param name="txt">The content of comment.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, int nodesize, int frwidth, double xCoef, double yCoef, string txt, Font fnt, Color clr)
            : this(form, ctrl, resizeForced, nodesize, frwidth, xCoef, yCoef, txt, fnt, 0, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Parent is specified by a pair of coefficients.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="resizeForced"><see cref="Resizing"/></param>
        /// <param name="xCoef">The comment`s parent X coefficient.</param>
        /// <param name="yCoef">The comment`s parent Y coefficient.</param>
        /// <param name="txt">The content of comment.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, double xCoef, double yCoef, string txt, Font fnt, Color clr) : this(form, ctrl, resizeForced, 6, 6, xCoef, yCoef, txt, fnt, 0, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent is specified by a pair of coefficients.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="resizeForced"><see cref="Resizing"/></param>
        /// <param name="xCoef">The comment`s parent X coefficient.</param>
        /// <param name="yCoef">The comment`s parent Y coefficient.</param>
        /// <param name="txt">The content of comment.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="angDeg">Angle of rotation in degrees. Positive angle moves towards the Y-axis.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, double xCoef, double yCoef, string txt, Font fnt, double angDeg, Color clr) : this(form, ctrl, resizeForced, 6, 6, xCoef, yCoef, txt, fnt, angDeg, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent font and color are used by comment.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Parent is specified by a pair of coefficients.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="resizeForced"><see cref="Resizing"/></param>
        /// <param name="xCoef">The comment`s parent X coefficient.</param>
        /// <param name="yCoef">The comment`s parent Y coefficient.</param>
        /// <param name="txt">The content of comment.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, double xCoef, double yCoef, string txt) : this(form, ctrl, resizeForced, 6, 6, xCoef, yCoef, txt, form.Font, 0, form.ForeColor) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>Parent is specified by a pair of coefficients.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="nodesize">Size of a node (square node); two nodes on each edge.</param>
        /// <param name="frwidth">Width of the frame around the control.</param>
        /// <param name="xCoef">The comment`s parent X coefficient.</param>
        /// <param name="yCoef">The comment`s parent Y coefficient.</param>
        /// <param name="txt">The content of comment.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="angDeg">Angle of rotation in degrees. Positive angle moves towards the Y-axis.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, int nodesize, int frwidth, double xCoef, double yCoef, string txt, Font fnt, double angDeg, Color clr)
            : this(form, ctrl, Resizing.Any, nodesize, frwidth, xCoef, yCoef, txt, fnt, angDeg, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Parent is specified by a pair of coefficients.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="nodesize">Size of a node (square node); two nodes on each edge.</param>
        /// <param name="frwidth">Width of the frame around the control.</param>
        /// <param name="xCoef">The comment`s parent X coefficient.</param>
        /// <param name="yCoef">The comment`s parent Y coefficient.</param>
        /// <param name="txt">The content of comment.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, int nodesize, int frwidth, double xCoef, double yCoef, string txt, Font fnt, Color clr)
            : this(form, ctrl, Resizing.Any, nodesize, frwidth, xCoef, yCoef, txt, fnt, 0, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent is specified by a pair of coefficients.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="xCoef">The comment`s parent X coefficient.</param>
        /// <param name="yCoef">The comment`s parent Y coefficient.</param>
        /// <param name="txt">The content of comment.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="angDeg">Angle of rotation in degrees. Positive angle moves towards the Y-axis.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, double xCoef, double yCoef, string txt, Font fnt, double angDeg, Color clr)
            : this(form, ctrl, Resizing.Any, 6, 6, xCoef, yCoef, txt, fnt, angDeg, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Parent is specified by a pair of coefficients.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="xCoef">The comment`s parent X coefficient.</param>
        /// <param name="yCoef">The comment`s parent Y coefficient.</param>
        /// <param name="txt">The content of comment.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, double xCoef, double yCoef, string txt, Font fnt, Color clr)
            : this(form, ctrl, Resizing.Any, 6, 6, xCoef, yCoef, txt, fnt, 0, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent font and color are used by comment.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Parent is specified by a pair of coefficients.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="xCoef">The comment`s parent X coefficient.</param>
        /// <param name="yCoef">The comment`s parent Y coefficient.</param>
        /// <param name="txt">The content of comment.</param>
        public CommentedControl(Form form, Control ctrl, double xCoef, double yCoef, string txt)
            : this(form, ctrl, Resizing.Any, 6, 6, xCoef, yCoef, txt, form.Font, 0, form.ForeColor) {}




        /// <summary>
        /// Creates an instance.
        /// <para>Parent is specified by a point.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="nodesize">Size of a node (square node); two nodes on each edge.</param>
        /// <param name="frwidth">Width of the frame around the control.</param>
        /// <param name="pt">Point to define the comment`s parents.</param>
        /// <param name="txt">The content of comment.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="angDeg">Angle of rotation in degrees. Positive angle moves towards the Y-axis.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, int nodesize, int frwidth, Point pt, string txt, Font fnt, double angDeg, Color clr)
            : this(form, ctrl, resizeForced, nodesize, frwidth, Auxi_Geometry.CoefficientByCoor(ctrl.Bounds.Left, ctrl.Bounds.Right, pt.X), Auxi_Geometry.CoefficientByCoor(ctrl.Bounds.Top, ctrl.Bounds.Bottom, pt.Y), txt, fnt, angDeg, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent is specified by a point.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="pt">Point to define the comment`s parents.</param>
        /// <param name="txt">The content of comment.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="angDeg">Angle of rotation in degrees. Positive angle moves towards the Y-axis.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, Point pt, string txt, Font fnt, double angDeg, Color clr)
            : this(form, ctrl, resizeForced, 6, 6, pt, txt, fnt, angDeg, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent color is used by comment.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Parent is specified by a point.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="pt">Point to define the comment`s parents.</param>
        /// <param name="txt">The content of comment.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, Point pt, string txt)
            : this(form, ctrl, resizeForced, 6, 6, pt, txt, form.Font, 0, form.ForeColor) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>Parent is specified by a point.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="nodesize">Size of a node (square node); two nodes on each edge.</param>
        /// <param name="frwidth">Width of the frame around the control.</param>
        /// <param name="pt">Point to define the comment`s parents.</param>
        /// <param name="txt">The content of comment.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="angDeg">Angle of rotation in degrees. Positive angle moves towards the Y-axis.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, int nodesize, int frwidth, Point pt, string txt, Font fnt, double angDeg, Color clr)
            : this(form, ctrl, Resizing.Any, nodesize, frwidth, pt, txt, fnt, angDeg, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent is specified by a point.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="pt">Point to define the comment`s parents.</param>
        /// <param name="txt">The content of comment.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="angDeg">Angle of rotation in degrees. Positive angle moves towards the Y-axis.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, Point pt, string txt, Font fnt, double angDeg, Color clr)
            : this(form, ctrl, Resizing.Any, 6, 6, pt, txt, fnt, angDeg, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent font and color are used by comment.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Parent is specified by a point.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="pt">Point to define the comment`s parents.</param>
        /// <param name="txt">The content of comment.</param>
        public CommentedControl(Form form, Control ctrl, Point pt, string txt)
            : this(form, ctrl, Resizing.Any, 6, 6, pt, txt, form.Font, 0, form.ForeColor) {}




        /// <summary>
        /// Creates an instance.
        /// <para>Parent is specified by a <see cref="CommentToRect"/> instance.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="resizeForced"><see cref="Resizing"/></param>
        /// <param name="nodesize">Size of a node (square node); two nodes on each edge.</param>
        /// <param name="frwidth">Width of the frame around the control.</param>
        /// <param name="cmnt"><see cref="CommentToRect"/></param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, int nodesize, int frwidth, CommentToRect cmnt)
        {
            // An existing comment is given this control's bounds as parent, so it follows this
            // control from now on, and its ParentID is this control's ID.
            cmnt.ParentRect = ctrl.Bounds;

            formParent = form;

            m_control = ctrl;
            m_framewidth = Math.Max(Math.Abs(frwidth), 2);
            m_nodesize = Math.Max(m_framewidth, Math.Abs(nodesize));
            m_comment = cmnt;
            m_comment.ParentID = ID;
            ResizingAndRange();
            DefineResize(resizeForced);

            rcFrame = FrameArea;

            bControlColorChanged = false;
        }




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent is specified by a <see cref="CommentToRect"/> instance.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, CommentToRect cmnt)
            : this(form, ctrl, resizeForced, 6, 6, cmnt) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>Parent is specified by a <see cref="CommentToRect"/> instance.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="nodesize">Size of a node (square node); two nodes on each edge.</param>
        /// <param name="frwidth">Width of the frame around the control.</param>
        public CommentedControl(Form form, Control ctrl, int nodesize, int frwidth, CommentToRect cmnt)
            : this(form, ctrl, Resizing.Any, nodesize, frwidth, cmnt) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent is specified by a <see cref="CommentToRect"/> instance.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, CommentToRect cmnt)
            : this(form, ctrl, Resizing.Any, 6, 6, cmnt) {}




        /// <summary>
        /// Creates an instance.
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="resizeForced"><see cref="Resizing"/></param>
        /// <param name="nodesize">Size of a node (square node); two nodes on each edge.</param>
        /// <param name="frwidth">Width of the frame around the control.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="angDeg">Angle of rotation in degrees. Positive angle moves towards the Y-axis.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, int nodesize, int frwidth, Side side, int space, string txt, Font fnt, double angDeg, Color clr)
        {
            formParent = form;

            m_control = ctrl;
            m_framewidth = Math.Max(Math.Abs(frwidth), 2);
            m_nodesize = Math.Max(m_framewidth, Math.Abs(nodesize));
            // The text is measured so the comment's centre can sit half its size plus space away
            // from the chosen side.
            Size szeTxt = Auxi_Geometry.RoundMeasureString(form, txt, fnt);
            // A negative gap is made positive, so the comment never overlaps the control.
            space = Math.Abs(space);
            Point pctrl = Auxi_Geometry.Middle(ctrl.Bounds);
            Point ptxt;
            switch (side)
            {
                case Side.W:
                    // For W the centre lies space + half the text width left of the control; with
                    // Left 100, space 4 and width 40, x = 100 - 24 = 76.
                    ptxt = new Point(ctrl.Left - (space + szeTxt.Width/2), pctrl.Y);
                    break;

                case Side.N:
                    ptxt = new Point(pctrl.X, ctrl.Top - (space + szeTxt.Height/2));
                    break;

                case Side.S:
                    ptxt = new Point(pctrl.X, ctrl.Bottom + (space + szeTxt.Height/2));
                    break;

                case Side.E:
                // Any value other than W, N or S places the comment on the east side.
                default:
                    ptxt = new Point(ctrl.Right + (space + szeTxt.Width/2), pctrl.Y);
                    break;
            }
            m_comment = new CommentToRect(form, m_control.Bounds, ptxt, txt, fnt, angDeg, clr);
            m_comment.ParentID = ID;
            ResizingAndRange();
            DefineResize(resizeForced);

            rcFrame = FrameArea;

            bControlColorChanged = false;
        }




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, Side side, int space, string txt, Font fnt, double angDeg, Color clr)
            : this(form, ctrl, resizeForced, 6, 6, side, space, txt, fnt, angDeg, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, Side side, int space, string txt, Font fnt, Color clr)
            : this(form, ctrl, resizeForced, 6, 6, side, space, txt, fnt, 0, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent font and color are used by comment.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, Side side, int space, string txt)
            : this(form, ctrl, resizeForced, 6, 6, side, space, txt, form.Font, 0, form.ForeColor) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent color is used by comment.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, Side side, string txt)
            : this(form, ctrl, resizeForced, 6, 6, side, 4, txt, form.Font, 0, form.ForeColor) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="nodesize">Size of a node (square node); two nodes on each edge.</param>
        /// <param name="frwidth">Width of the frame around the control.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="angDeg">Angle of rotation in degrees. Positive angle moves towards the Y-axis.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, int nodesize, int frwidth, Side side, int space, string txt, Font fnt, double angDeg, Color clr)
            : this(form, ctrl, Resizing.Any, nodesize, frwidth, side, space, txt, fnt, angDeg, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="angDeg">Angle of rotation in degrees. Positive angle moves towards the Y-axis.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, Side side, int space, string txt, Font fnt, double angDeg, Color clr)
            : this(form, ctrl, 6, 6, side, space, txt, fnt, angDeg, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, Side side, int space, string txt, Font fnt, Color clr)
            : this(form, ctrl, 6, 6, side, space, txt, fnt, 0, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent font and color are used by comment.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, Side side, int space, string txt)
            : this(form, ctrl, 6, 6, side, space, txt, form.Font, 0, form.ForeColor) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent color is used by comment.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, Side side, string txt)
            : this(form, ctrl, 6, 6, side, 4, txt, form.Font, 0, form.ForeColor) {}








        /// <summary>
        /// Creates an instance.
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="resizeForced"><see cref="Resizing"/></param>
        /// <param name="nodesize">Size of a node (square node); two nodes on each edge.</param>
        /// <param name="frwidth">Width of the frame around the control.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="angDeg">Angle of rotation in degrees. Positive angle moves towards the Y-axis.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, int nodesize, int frwidth, Side side, SideAlignment alignment, int space, string txt, Font fnt, double angDeg, Color clr)
        {
            formParent = form;

            m_control = ctrl;
            m_framewidth = Math.Max(Math.Abs(frwidth), 2);
            m_nodesize = Math.Max(m_framewidth, Math.Abs(nodesize));
            Size szeTxt = Auxi_Geometry.RoundMeasureString(form, txt, fnt);
            space = Math.Abs(space);
            Point pctrl = Auxi_Geometry.Middle(ctrl.Bounds);
            // Start from the control's centre, so an alignment not matched below keeps the centred
            // coordinate.
            int altx = pctrl.X;
            int alty = pctrl.Y;
            switch (side)
            {
                case Side.W:
                    altx = ctrl.Left - (space + szeTxt.Width/2);
                    switch (alignment)
                    {
                        case SideAlignment.Left:
                            // On a vertical side Left aligns the text's top with the control's top
                            // and Right aligns its bottom with the control's bottom.
                            alty = ctrl.Top + szeTxt.Height/2;
                            break;

                        case SideAlignment.Center:
                            alty = pctrl.Y;
                            break;

                        case SideAlignment.Right:
                            alty = ctrl.Bottom - szeTxt.Height/2;
                            break;
                    }
                    break;

                case Side.N:
                    alty = ctrl.Top - (space + szeTxt.Height/2);
                    switch (alignment)
                    {
                        case SideAlignment.Left:
                            // On a horizontal side Left aligns the text's left edge with the
                            // control's left edge and Right its right edge.
                            altx = ctrl.Left + szeTxt.Width/2;
                            break;

                        case SideAlignment.Center:
                            altx = pctrl.X;
                            break;

                        case SideAlignment.Right:
                            altx = ctrl.Right - szeTxt.Width/2;
                            break;
                    }
                    break;

                case Side.E:
                // Any side other than W, N or S is treated as E.
                default:
                    altx = ctrl.Right + space + szeTxt.Width/2;
                    switch (alignment)
                    {
                        case SideAlignment.Left:
                            alty = ctrl.Top + szeTxt.Height/2;
                            break;

                        case SideAlignment.Center:
                            alty = pctrl.Y;
                            break;

                        case SideAlignment.Right:
                            alty = ctrl.Bottom - szeTxt.Height/2;
                            break;
                    }
                    break;

                case Side.S:
                    alty = ctrl.Bottom + (space + szeTxt.Height/2);
                    switch (alignment)
                    {
                        case SideAlignment.Left:
                            altx = ctrl.Left + szeTxt.Width/2;
                            break;

                        case SideAlignment.Center:
                            altx = pctrl.X;
                            break;

                        case SideAlignment.Right:
                            altx = ctrl.Right - szeTxt.Width/2;
                            break;
                    }
                    break;
            }
            m_comment = new CommentToRect(form, m_control.Bounds, new Point(altx, alty), txt, fnt, angDeg, clr);
            m_comment.ParentID = ID;
            ResizingAndRange();
            DefineResize(resizeForced);

            rcFrame = FrameArea;

            bControlColorChanged = false;
        }




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, Side side, SideAlignment alignment, int space, string txt, Font fnt, double angDeg, Color clr)
            : this(form, ctrl, resizeForced, 6, 6, side, alignment, space, txt, fnt, angDeg, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, Side side, SideAlignment alignment, int space, string txt, Font fnt, Color clr)
            : this(form, ctrl, resizeForced, 6, 6, side, alignment, space, txt, fnt, 0, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent font and color are used by comment.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, Side side, SideAlignment alignment, int space, string txt)
            : this(form, ctrl, resizeForced, 6, 6, side, alignment, space, txt, form.Font, 0, form.ForeColor) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent color is used by comment.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, Side side, SideAlignment alignment, string txt)
            : this(form, ctrl, resizeForced, 6, 6, side, alignment, 4, txt, form.Font, 0, form.ForeColor) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="nodesize">Size of a node (square node); two nodes on each edge.</param>
        /// <param name="frwidth">Width of the frame around the control.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="angDeg">Angle of rotation in degrees. Positive angle moves towards the Y-axis.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, int nodesize, int frwidth, Side side, SideAlignment alignment, int space, string txt, Font fnt, double angDeg, Color clr)
            : this(form, ctrl, Resizing.Any, nodesize, frwidth, side, alignment, space, txt, fnt, angDeg, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="angDeg">Angle of rotation in degrees. Positive angle moves towards the Y-axis.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, Side side, SideAlignment alignment, int space, string txt, Font fnt, double angDeg, Color clr)
            : this(form, ctrl, 6, 6, side, alignment, space, txt, fnt, angDeg, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, Side side, SideAlignment alignment, int space, string txt, Font fnt, Color clr)
            : this(form, ctrl, 6, 6, side, alignment, space, txt, fnt, 0, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent font and color are used by comment.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, Side side, SideAlignment alignment, int space, string txt)
            : this(form, ctrl, 6, 6, side, alignment, space, txt, form.Font, 0, form.ForeColor) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent color is used by comment.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, Side side, SideAlignment alignment, string txt)
            : this(form, ctrl, 6, 6, side, alignment, 4, txt, form.Font, 0, form.ForeColor) {}








        /// <summary>
        /// Creates an instance.
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="resizeForced"><see cref="Resizing"/></param>
        /// <param name="nodesize">Size of a node (square node); two nodes on each edge.</param>
        /// <param name="frwidth">Width of the frame around the control.</param>
        /// <param name="fnt">The font of comment.</param>
        /// <param name="angDeg">Angle of rotation in degrees. Positive angle moves towards the Y-axis.</param>
        /// <param name="clr">The color of comment.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, int nodesize, int frwidth, Side side, double coefAlongSide, int space, string txt, Font fnt, double angDeg, Color clr)
        {
            formParent = form;

            m_control = ctrl;
            m_framewidth = Math.Max(Math.Abs(frwidth), 2);
            m_nodesize = Math.Max(m_framewidth, Math.Abs(nodesize));
            Size szeTxt = Auxi_Geometry.RoundMeasureString(form, txt, fnt);
            space = Math.Abs(space);
            // The coefficient is clamped to 0..1; 0 aligns the text at the start of the side, 1 at
            // its end.
            coefAlongSide = Math.Min(Math.Max(0, coefAlongSide), 1);
            // A side value outside N, S, W and E leaves the point at (0,0).
            int altx = 0;
            int alty = 0;
            Rectangle rctrl = ctrl.Bounds;
            switch (side)
            {
                case Side.N:
                case Side.S:
                    int minx = rctrl.Left + szeTxt.Width/2;
                    // When the text is wider than the control, maxx is below minx and the
                    // coefficient runs backwards; for a 60 wide control at 0 and a 100 wide text,
                    // minx 50, maxx 10, and 0.5 gives x = 30.
                    int maxx = rctrl.Right - szeTxt.Width/2;
                    // Convert.ToInt32 rounds half to even; for span 41 and coefficient 0.5, 20.5
                    // becomes 20.
                    altx = minx + Convert.ToInt32((maxx - minx) * coefAlongSide);
                    alty = (side == Side.N) ? rctrl.Top - (szeTxt.Height/2 + space) : rctrl.Bottom + (szeTxt.Height/2 + space);
                    break;

                case Side.W:
                case Side.E:
                    int miny = rctrl.Top + szeTxt.Height/2;
                    int maxy = rctrl.Bottom - szeTxt.Height/2;
                    alty = miny + Convert.ToInt32((maxy - miny) * coefAlongSide);
                    altx = (side == Side.W) ? rctrl.Left - (szeTxt.Width/2 + space) : rctrl.Right + (szeTxt.Width/2 + space);
                    break;
            }
            m_comment = new CommentToRect(form, m_control.Bounds, new Point(altx, alty), txt, fnt, angDeg, clr);
            m_comment.ParentID = ID;
            ResizingAndRange();
            DefineResize(resizeForced);

            rcFrame = FrameArea;

            bControlColorChanged = false;
        }




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, Side side, double coefAlongSide, int space, string txt, Font fnt, double angDeg, Color clr)
            : this(form, ctrl, resizeForced, 6, 6, side, coefAlongSide, space, txt, fnt, angDeg, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// <para>Comment is placed next to the specified side of the control.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, Side side, double coefAlongSide, int space, string txt, Font fnt, Color clr)
            : this(form, ctrl, resizeForced, 6, 6, side, coefAlongSide, space, txt, fnt, 0, clr) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent font and color are used by comment.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, Side side, double coefAlongSide, int space, string txt)
            : this(form, ctrl, resizeForced, 6, 6, side, coefAlongSide, space, txt, form.Font, 0, form.ForeColor) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent color is used by comment.</para>
        /// <para>Space between control and comment is 0.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, Resizing resizeForced, Side side, double coefAlongSide, string txt)
            : this(form, ctrl, resizeForced, 6, 6, side, coefAlongSide, 0, txt, form.Font, 0, form.ForeColor) {}




        /// <summary>
        /// Simple version of the original constructor.
        /// Resizing.Any is valid.
        /// <para>No node distance or frame width is specified, default (6,6) is valid.</para>
        /// <para>Parent color is used by comment.</para>
        /// <para>Space between control and comment is 0.</para>
        /// <para>Comment rotation angle is 0, direction to the right.</para>
        /// </summary>
        /// <param name="form">The form that contains the "control".</param>
        /// <param name="ctrl">Control.</param>
        public CommentedControl(Form form, Control ctrl, Side side, double coefAlongSide, string txt)
            : this(form, ctrl, Resizing.Any, 6, 6, side, coefAlongSide, 0, txt, form.Font, 0, form.ForeColor) {}








//====  Private methods  ==============================================================================================


        /// <summary>
        /// Returns frame area of the node as a <see cref="Rectangle"/>.
        /// </summary>
        public Rectangle FrameArea
        {
            get
            {
                // The frame extends m_framewidth on every side; a 100x40 control at (10,10) with
                // width 6 gives (4,4,112,52).
                return new Rectangle(m_control.Left - m_framewidth, m_control.Top - m_framewidth, m_control.Width + 2 * m_framewidth, m_control.Height + 2 * m_framewidth);
            }
        }




        /// <summary>
        /// Returns the smallest rectangle that contains both the control and its comment.
        /// </summary>
        public Rectangle RectAround
        {
            get { return Rectangle.Union(m_control.Bounds, m_comment.RectAround); }
        }




        /// <summary>
        /// Derives the size range and the resizing the control's own MinimumSize and MaximumSize
        /// allow. Neither side is allowed below minsize (16); a maximum below the minimum is raised
        /// to the minimum. For example, min 50x20 and max 200x20 gives range 50..200 by 20..20 and
        /// Resizing.WE.
        /// </summary>
        private void ResizingAndRange()
        {
            int minW = m_control.MinimumSize.Width;
            int maxW = m_control.MaximumSize.Width;
            int minH = m_control.MinimumSize.Height;
            int maxH = m_control.MaximumSize.Height;

            // Equal min and max width means the width is fixed; when both are zero the control
            // declares no limits and is still treated as fixed in that direction.
            if (minW == maxW)
            {
                if (minH == maxH)
                {
                    resizeByAnalysis = Resizing.None;
                    // With both directions fixed the range is pinned to the current size (at least
                    // minsize), not to the declared limits.
                    int w = Math.Max(minsize, m_control.Width);
                    int h = Math.Max(minsize, m_control.Height);
                    range = new RectRange(w, w, h, h);
                }
                else
                {
                    int wdt = Math.Max(minsize, minW);
                    minH = Math.Max(minsize, minH);
                    // A maximum smaller than the minimum is raised to the minimum, which then
                    // yields Resizing.None rather than an inverted range.
                    maxH = Math.Max(minH, maxH);
                    if (minH < maxH)
                    {
                        resizeByAnalysis = Resizing.NS;
                    }
                    else
                    {
                        resizeByAnalysis = Resizing.None;
                    }
                    range = new RectRange(wdt, wdt, minH, maxH);
                }
            }
            else
            {
                minW = Math.Max(minsize, minW);
                maxW = Math.Max(minW, maxW);
                if (minH == maxH)
                {
                    int hrz = Math.Max(minsize, minH);
                    if (minW < maxW)
                    {
                        resizeByAnalysis = Resizing.WE;
                    }
                    else
                    {
                        resizeByAnalysis = Resizing.None;
                    }
                    range = new RectRange(minW, maxW, hrz, hrz);
                }
                else
                {
                    minH = Math.Max(minsize, minH);
                    maxH = Math.Max(minH, maxH);
                    // minW is at least minsize here and maxW was raised to at least minW, so this
                    // test only separates a real span from a collapsed one.
                    if (minW != maxW)
                    {
                        if (minH == maxH)
                        {
                            resizeByAnalysis = Resizing.WE;
                        }
                        else
                        {
                            resizeByAnalysis = Resizing.Any;
                        }
                    }
                    else
                    {
                        if (minH != maxH)
                        {
                            resizeByAnalysis = Resizing.NS;
                        }
                        else
                        {
                            resizeByAnalysis = Resizing.None;
                        }
                    }
                    range = new RectRange(minW, maxW, minH, maxH);
                }
            }
        }




        /// <summary>
        /// Combines the caller's wish with what the size limits allow: a fixed control stays None
        /// whatever is asked, a free control takes the request as is, and a one-direction control
        /// keeps its own direction unless None is requested. Must run after ResizingAndRange.
        /// </summary>
        private void DefineResize(Resizing resizeForced)
        {
            switch (resizeByAnalysis)
            {
                case Resizing.None:
                    resize = resizeByAnalysis;
                    break;
                    
                case Resizing.Any:
                    resize = resizeForced;
                    break;

                case Resizing.NS:
                case Resizing.WE:
                    // Any request other than None, including the crossing direction, falls back to
                    // the analysed direction.
                    resize = (resizeForced == Resizing.None) ? resizeForced : resizeByAnalysis;
                    break;
            }
        }
        
        



//====  Public properties  ============================================================================================


        /// <summary>
        /// Returns <see langword="false"/> always.
        /// </summary>
        public sealed override bool ShowCover
        {
            get
            {
                return false;
            }
        }




        /// <summary>
        /// Returns the version.
        /// </summary>
        public int Version
        {
            get { return m_version; }
        }




        /// <summary>
        /// Returns the form containing the node.
        /// </summary>
        public Form ParentForm
        {
            get { return formParent; }
        }




        /// <summary>
        /// Gets or sets the ID.
        /// <para>Its comment`s ParentID is also set.</para>
        /// </summary>
        public new long ID
        {
            // ID is redeclared here so that every change is passed on to the comment's ParentID.
            get
            {
                return base.ID;
            }
            set
            {
                base.ID = value;
                m_comment.ParentID = base.ID;
            }
        }




        /// <summary>
        /// Gets or sets a <see cref="bool"/> value indicating whether the element is visible.
        /// <para>Visibility of its related elements is also affected.</para>
        /// </summary>
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            // The control and the comment are switched with the element.
            set
            {
                base.Visible = value;
                m_control.Visible = value;
                m_comment.Visible = value;
            }
        }




        /// <summary>
        /// Gets or sets a <see cref="bool"/> value indicating whether the element is movable.
        /// <para>Movability of its comment is also affected.</para>
        /// </summary>
        public new bool Movable
        {
            get
            {
                return base.Movable;
            }
            // The comment is set first, then the base flag.
            set
            {
                m_comment.Movable = value;
                base.Movable = value;
            }
        }




        /// <summary>
        /// Gets the <see cref="Control"/>.
        /// </summary>
        public Control Control
        {
            get { return m_control; }
        }




        /// <summary>
        /// Gets the <see cref="CommentToRect"/> instance.
        /// </summary>
        public CommentToRect Comment
        {
            get { return m_comment; }
        }




        /// <summary>
        /// Gets or sets a <see cref="bool"/> value indicating whether the comment owns its own <see cref="Font"/> instance.
        /// <para>If <see langword="false"/>, it uses the same as its <see cref="Control"/>.</para>
        /// <para>If <see langword="true"/>, it uses the font contained in its <see cref="CommentToRect"/> instance.</para>
        /// </summary>
        public bool CommentOwnFont
        {
            get
            {
                return bCommentOwnFont;
            }
            // Switching off own font copies the control's font to the comment at once; switching
            // on leaves the current comment font as it is.
            set
            {
                bCommentOwnFont = value;
                if (!bCommentOwnFont)
                {
                    m_comment.Font = m_control.Font;
                    DefineCover();
                }
            }
        }





        /// <summary>
        /// Gets or sets the comment`s <see cref="Font"/>.
        /// </summary>
        public Font CommentFont
        {
            get
            {
                return m_comment.Font;
            }
            // Setting a comment font always marks it as owned, so later control font changes no
            // longer reach the comment.
            set
            {
                m_comment.Font = value;
                bCommentOwnFont = true;
                DefineCover();
            }
        }




        /// <summary>
        /// Gets or sets the control`s <see cref="Font"/>.
        /// <para>The font of the comment is also affected if it is not using its own instance.</para>
        /// </summary>
        public Font Font
        {
            get
            {
                return m_control.Font;
            }
            // Setting the control's font can change its bounds, so the comment's parent rectangle
            // is refreshed before the cover.
            set
            {
                m_control.Font = value;
                if (!bCommentOwnFont)
                {
                    m_comment.Font = value;
                }
                InformRelatedElements();
                DefineCover();
            }
        }




        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether the control color was explicitly changed.
        /// </summary>
        public bool ControlColorChanged
        {
            get { return bControlColorChanged; }
        }




        /// <summary>
        /// Gets or sets the <see cref="Color"/> of the control.
        /// <para>If set, the property <see cref="ControlColorChanged"/> becomes <see langword="true"/>.</para>
        /// </summary>
        public Color ControlColor
        {
            get
            {
                return m_control.BackColor;
            }
            // Any assignment, even of the same color, marks the color as changed so it is saved
            // and restored.
            set
            {
                m_control.BackColor = value;
                bControlColorChanged = true;
            }
        }




        /// <summary>
        /// Gets the size of the nodes on the sides of the control.
        /// </summary>
        public int NodeSize
        {
            get { return m_nodesize; }
        }





        /// <summary>
        /// Gets or sets the width of frame around the <see cref="Control"/>.
        /// <para>The absolute value is used; the width is never less than 2.</para>
        /// </summary>
        public int FrameWidth
        {
            get { return m_framewidth; }
            // Negative values are made positive and anything below 2 becomes 2; the frame and the
            // cover are rebuilt at once.
            set
            {
                m_framewidth = Math.Max(2, Math.Abs(value));
                rcFrame = FrameArea;
                DefineCover();
            }
        }




        /// <summary>
        /// Gets or sets how the control can be resized.
        /// <para><see cref="Resizing"/></para>
        /// </summary>
        public Resizing Resizing
        {
            get
            {
                return resize;
            }
            // Same rule as DefineResize: for NS or WE any value other than None restores the
            // analysed one.
            set
            {
                switch (resizeByAnalysis)
                {
                    case Resizing.None:
                        resize = Resizing.None;
                        break;
                    
                    case Resizing.Any:
                        resize = value;
                        break;

                    case Resizing.NS:
                    case Resizing.WE:
                        resize = (value == Resizing.None) ? Resizing.None : resizeByAnalysis;
                        break;
                }
                // The cover carries the resizing mode, so it must be rebuilt for the change to
                // affect hit testing.
                DefineCover();
            }
        }




//====  Overrides  ====================================================================================================


        /// <summary>
        /// Renders the comment of the control to a <see cref="Graphics"/> instance.
        /// </summary>
        /// <param name="grfx">A <see cref="Graphics"/> instance to be used for the rendering.</param>
        public void Draw(Graphics grfx)
        {
            // Only the comment is painted here; the control paints itself.
            if (!Visible) return;

            m_comment.Draw(grfx);
        }




        /// <summary>
        /// Inserts the control and its comment to a <see cref="Mover"/> instance.
        /// </summary>
        /// <param name="mover"><see cref="Mover"/></param>
        /// <param name="iPos"><see cref="Mover.Insert"/></param>
        public void IntoMover(Mover mover, int iPos)
        {
            // A position beyond Count or below zero inserts nothing.
            if (iPos < 0 || mover.Count < iPos)
            {
                return;
            }
            // The comment is inserted first and the control at the same index afterwards, so the
            // control ends up just before its comment and is checked first by the mover.
            mover.Insert(iPos, m_comment);
            mover.Insert(iPos, this);
        }




        /// <summary>
        /// Gets the number of positions the control and its comment occupy in a <see cref="Mover"/> instance.
        /// </summary>
        public int PositionsInMover
        {
            // The control occupies one position, plus whatever its comment needs.
            get { return 1 + m_comment.PositionsInMover; }
        }




        /// <summary>
        /// Gets or sets a string that tags the node.
        /// <para><see langword="null"/> and <see cref="string.Empty"/> make it take the default value "  ".</para>
        /// </summary>
        public string Tag
        {
            get
            {
                return m_tag;
            }
            set
            {
                // Null and empty are both stored as two spaces so the tag is never empty when
                // written out.
                if (string.IsNullOrEmpty(value)) m_tag = "  "; else m_tag = value;
            }
        }




        /// <summary>
        /// Checks whether the control and its comment do get mixed up. If so, relocates the comment above the control.
        /// </summary>
        /// <param name="mover"><see cref="Mover"/></param>
        public void CommentEnforcedRelocation(Mover mover)
        {
            // The frame zone is inflated by twice the frame width; only a comment lying wholly
            // inside that zone is moved.
            Rectangle rcmnt = m_comment.RectAround;
            Rectangle rctrl = m_control.Bounds;
            rctrl.Inflate(2 * m_framewidth, 2 * m_framewidth);

            if (rctrl.Contains(rcmnt))
            {
                // Coefficients (0, -12) set the comment by its parent's rectangle coefficients;
                // the mover and the form are refreshed after the jump.
                m_comment.NewLocationByCoefficients(0, -12);
                mover.CheckDependentFrames();
                formParent.Invalidate();
            }
        }




        /// <summary>
        /// Updates the control`s <see cref="Cover"/>.
        /// <para>Only called when required.</para>
        /// </summary>
        public override void DefineCover()
        {
            rcFrame = FrameArea;
            // The cover uses inclusive right and bottom coordinates, hence the minus 1.
            cover = new Cover(m_control.Left, m_control.Right - 1, m_control.Top, m_control.Bottom - 1, resize, Movable, m_nodesize, m_framewidth);
        }




        /// <summary>
        /// Moves the control by displacement defined by displacements in X and Y directions.
        /// <para>The comment is also moved to an equivalent position.</para>
        /// </summary>
        /// <param name="dx">Amount of movement in the X direction in pixels.</param>
        /// <param name="dy">Amount of movement in the Y direction in pixels.</param>
        public override void Move(int dx, int dy)
        {
            // Only the position changes; the frame rectangle is shifted by the same amount instead
            // of being recomputed, and the comment is told the new parent bounds so it moves with
            // the control.
            m_control.Left += dx;
            m_control.Top += dy;
            rcFrame.X += dx;
            rcFrame.Y += dy;
            InformRelatedElements();
        }




        /// <summary>
        /// The comment positions itself from its parent rectangle, so this must run after every
        /// change of the control's bounds.
        /// </summary>
        private void InformRelatedElements()
        {
            m_comment.ParentRect = m_control.Bounds;
        }




        /// <summary>
        /// Resizes the control on the side, appropriate to the control`s <see cref="Cover"/> and the <see cref="MouseButtons"/> instance specified.
        /// <para>It is called when the control is clicked and pointer moved, provided that the element is not read-only.</para>
        /// <para>This method takes into account the property <see cref="Resizing"/> and the allowed size range of the control.</para>
        /// </summary>
        /// <param name="i">Defines how the mouse pointer hits the control; takes the values 0 to 8.</param>
        /// <param name="dx">Amount of movement in the X direction in pixels.</param>
        /// <param name="dy">Amount of movement in the Y direction in pixels.</param>
        /// <param name="ptM"><see cref="Point"/></param>
        /// <param name="mb"><see cref="MouseButtons"/></param>
        /// <returns><see langword="true"/> when the control is resized; otherwise <see langword="false"/>.</returns>
        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons mb)
        {
            // Returns true only when a border actually moved; moving the whole control through
            // node 8 or under Resizing.None leaves it false.
            bool isMoved = false;

            // Only the left button resizes or moves; any other button leaves the control
            // untouched.
            if (mb == MouseButtons.Left)
            {
                int wdt, hgt;

                switch (resize)
                {
                    case Resizing.Any:
                        switch (i)
                        {
                            case 0: // north west corner
                                // Dragging the top edge down (positive dy) shrinks the height by
                                // dy while the bottom stays put; the step is dropped whole, not
                                // clamped, when it would leave the range.
                                hgt = m_control.Height - dy;
                                if ((range.MinHeight <= hgt) && (hgt <= range.MaxHeight))
                                {
                                    MoveBorder_Top(dy);
                                    isMoved = true;
                                }
                                // Each axis of a corner is checked on its own, so at a limit the
                                // corner can still move along the other axis.
                                wdt = m_control.Width - dx;
                                if ((range.MinWidth <= wdt) && (wdt <= range.MaxWidth))
                                {
                                    MoveBorder_Left(dx);
                                    isMoved = true;
                                }
                                break;

                            case 1: // north
                                hgt = m_control.Height - dy;
                                if ((range.MinHeight <= hgt) && (hgt <= range.MaxHeight))
                                {
                                    MoveBorder_Top(dy);
                                    isMoved = true;
                                }
                                break;

                            case 2: // north east corner
                                hgt = m_control.Height - dy;
                                if ((range.MinHeight <= hgt) && (hgt <= range.MaxHeight))
                                {
                                    MoveBorder_Top(dy);
                                    isMoved = true;
                                }
                                // The right edge grows the width by dx, unlike the left edge which
                                // shrinks it.
                                wdt = m_control.Width + dx;
                                if ((range.MinWidth <= wdt) && (wdt <= range.MaxWidth))
                                {
                                    MoveBorder_Right(dx);
                                    isMoved = true;
                                }
                                break;

                            case 3: // east
                                wdt = m_control.Width + dx;
                                if ((range.MinWidth <= wdt) && (wdt <= range.MaxWidth))
                                {
                                    MoveBorder_Right(dx);
                                    isMoved = true;
                                }
                                break;

                            case 4: // south east corner
                                hgt = m_control.Height + dy;
                                if ((range.MinHeight <= hgt) && (hgt <= range.MaxHeight))
                                {
                                    MoveBorder_Bottom(dy);
                                    isMoved = true;
                                }
                                wdt = m_control.Width + dx;
                                if ((range.MinWidth <= wdt) && (wdt <= range.MaxWidth))
                                {
                                    MoveBorder_Right(dx);
                                    isMoved = true;
                                }
                                break;

                            case 5: // south
                                hgt = m_control.Height + dy;
                                if ((range.MinHeight <= hgt) && (hgt <= range.MaxHeight))
                                {
                                    MoveBorder_Bottom(dy);
                                    isMoved = true;
                                }
                                break;

                            case 6: // south west
                                hgt = m_control.Height + dy;
                                if ((range.MinHeight <= hgt) && (hgt <= range.MaxHeight))
                                {
                                    MoveBorder_Bottom(dy);
                                    isMoved = true;
                                }
                                wdt = m_control.Width - dx;
                                if ((range.MinWidth <= wdt) && (wdt <= range.MaxWidth))
                                {
                                    MoveBorder_Left(dx);
                                    isMoved = true;
                                }
                                break;

                            case 7: // west
                                wdt = m_control.Width - dx;
                                if ((range.MinWidth <= wdt) && (wdt <= range.MaxWidth))
                                {
                                    MoveBorder_Left(dx);
                                    isMoved = true;
                                }
                                break;

                            case 8: // in content
                                Move(dx, dy);
                                break;
                        }
                        break;

                    // With NS only the top and bottom node groups respond; side nodes 3 and 7 are
                    // ignored.
                    case Resizing.NS:
                        switch (i)
                        {
                            case 0:
                            case 1:
                            case 2: // above
                                hgt = m_control.Height - dy;
                                if ((range.MinHeight <= hgt) && (hgt <= range.MaxHeight))
                                {
                                    MoveBorder_Top(dy);
                                    isMoved = true;
                                }
                                break;

                            case 4:
                            case 5:
                            case 6: // under
                                hgt = m_control.Height + dy;
                                if ((range.MinHeight <= hgt) && (hgt <= range.MaxHeight))
                                {
                                    MoveBorder_Bottom(dy);
                                    isMoved = true;
                                }
                                break;

                            case 8:
                                Move(dx, dy);
                                break;
                        }
                        break;

                    // With WE only the left and right node groups respond; nodes 1 and 5 are
                    // ignored.
                    case Resizing.WE:
                        switch (i)
                        {
                            case 0:
                            case 6:
                            case 7: // left
                                wdt = m_control.Width - dx;
                                if ((range.MinWidth <= wdt) && (wdt <= range.MaxWidth))
                                {
                                    MoveBorder_Left(dx);
                                    isMoved = true;
                                }
                                break;

                            case 2:
                            case 3:
                            case 4: // right
                                wdt = m_control.Width + dx;
                                if ((range.MinWidth <= wdt) && (wdt <= range.MaxWidth))
                                {
                                    MoveBorder_Right(dx);
                                    isMoved = true;
                                }
                                break;

                            case 8:
                                Move(dx, dy);
                                break;
                        }
                        break;

                    // With no resizing every node index moves the whole control.
                    case Resizing.None:
                        Move(dx, dy);
                        break;

                    default:
                        break;
                }
            }
            return isMoved;
        }




        /// <summary>
        /// Top and Height change together so the bottom edge stays fixed; the frame and the
        /// comment's parent rectangle then follow the new bounds.
        /// </summary>
        private void MoveBorder_Top(int dy)
        {
            m_control.Top    += dy;
            m_control.Height -= dy;
            rcFrame = FrameArea;
            InformRelatedElements();
        }




        private void MoveBorder_Bottom(int dy)
        {
            m_control.Height += dy;
            rcFrame = FrameArea;
            InformRelatedElements();
        }




        /// <summary>
        /// Left and Width change together so the right edge stays fixed.
        /// </summary>
        private void MoveBorder_Left(int dx)
        {
            m_control.Left  += dx;
            m_control.Width -= dx;
            rcFrame = FrameArea;
            InformRelatedElements();
        }




        private void MoveBorder_Right(int dx)
        {
            m_control.Width += dx;
            rcFrame = FrameArea;
            InformRelatedElements();
        }




//====  Registry operations  ==========================================================================================









        /// <summary>
        /// Low level registry operator.
        /// <para>Writes the control parameters to registry.</para>
        /// <para>Called by methods of other classes.</para>
        /// </summary>
        /// <param name="regkey">Registry key path.</param>
        /// <param name="name">String make unique in context of a path.</param>
        public void IntoRegistry(RegistryKey regkey, string name)
        {
            // Every value is stored as text in one multi-string value in this fixed order;
            // FromRegistry reads them by index, so both must change together.
            try
            {
                // Failures while writing are swallowed, so a failed save leaves no trace and no
                // value.
                Font fnt = m_comment.Font;
                regkey.SetValue(name, new string[]
                {
                    m_version.ToString(),                   //  0
                    ID.ToString(),                          //   1
                    m_control.Left.ToString(),              //   2
                    m_control.Top.ToString(),               //   3
                    m_control.Width.ToString(),             //   4
                    m_control.Height.ToString(),            //   5
                    m_control.MinimumSize.Width.ToString(), //   6
                    m_control.MinimumSize.Height.ToString(),//   7
                    m_control.MaximumSize.Width.ToString(), //   8
                    m_control.MaximumSize.Height.ToString(),//   9
                    ((int)resize).ToString(),               //  10
                    m_nodesize.ToString(),                  //  11
                    m_framewidth.ToString(),                //  12
                    m_comment.XCoefficient.ToString(),      //  13
                    m_comment.YCoefficient.ToString(),      //  14
                    m_comment.Text,                         //  15
                    fnt.Name,                               //  16
                    fnt.SizeInPoints.ToString(),            //  17
                    ((int)fnt.Style).ToString(),            //  18
                    m_comment.Angle_Degree.ToString(),      //  19
                    m_comment.Color.A.ToString(),           //  20
                    m_comment.Color.R.ToString(),           //  21
                    m_comment.Color.G.ToString(),           //  22
                    m_comment.Color.B.ToString(),           //  23
                    ParentID.ToString(),                    //  24
                    m_tag,                                  //  25
                    m_control.Font.Name,                    //  26
                    m_control.Font.SizeInPoints.ToString(), //  27
                    ((int)m_control.Font.Style).ToString(), //  28
                    bCommentOwnFont.ToString(),             //  29
                    bControlColorChanged.ToString(),        //  30
                    ControlColor.A.ToString(),              //  31
                    ControlColor.R.ToString(),              //  32
                    ControlColor.G.ToString(),              //  33
                    ControlColor.B.ToString(),              //  34
                    Visible.ToString(),                     //  35
                    Movable.ToString(),                     //  36
                },
                RegistryValueKind.MultiString);
            }
            catch {}
        }




        /// <summary>
        /// Low level registry operator.
        /// <para>Returns a new <see cref="CommentedControl"/> instance by interpreting the registry content.</para>
        /// <para>Designed for general use.</para>
        /// </summary>
        /// <param name="form">Parent form.</param>
        /// <param name="ctrl">Control.</param>
        /// <param name="regkey">Registry key path.</param>
        /// <param name="name">String make unique in context of a path.</param>
        /// <returns><see cref="CommentedControl"/></returns>
        public static CommentedControl FromRegistry(Form form, RegistryKey regkey, string name, Control ctrl)
        {
            // Returns null on any missing, malformed or wrong-version entry; the array must have
            // exactly 37 items and version 606.
            try
            {
                string[] a = (string[])regkey.GetValue(name);
                if (a == null || a.Length != 37 || Convert.ToInt32(a[ 0]) != m_version) return null;

                // Bounds and limits go onto the control before construction because the
                // constructor derives the range and resizing from them.
                ctrl.Bounds = Auxi_Convert.ToRectangle(a, 2);
                ctrl.MinimumSize = Auxi_Convert.ToSize(a, 6);
                ctrl.MaximumSize = Auxi_Convert.ToSize(a, 8);

                // The stored mode passes through DefineResize, so a mode the restored limits do
                // not allow is reduced again.
                CommentedControl cc = new CommentedControl(form, ctrl, (Resizing)Convert.ToInt32(a[10]), Convert.ToInt32(a[11]), Convert.ToInt32(a[12]),
                                                           Convert.ToDouble(a[13]), Convert.ToDouble(a[14]), a[15], Auxi_Convert.ToFont(a, 16), Convert.ToDouble(a[19]), Auxi_Convert.ToColor(a, 20));
                if (cc != null)
                {
                    cc.ID = Convert.ToInt64(a[ 1]);
                    cc.ParentID = Convert.ToInt64(a[24]);
                    cc.Tag = a[25];
                    // The control's font is restored after construction; CommentOwnFont comes next
                    // because setting it false copies this font to the comment.
                    cc.Control.Font = Auxi_Convert.ToFont(a, 26);
                    cc.CommentOwnFont = Convert.ToBoolean(a[29]);
                    // The color is applied only when it had been changed, which keeps
                    // ControlColorChanged false otherwise.
                    if (Convert.ToBoolean(a[30])) cc.ControlColor = Auxi_Convert.ToColor(a, 31);
                    cc.Visible = Convert.ToBoolean(a[35]);
                    cc.Movable = Convert.ToBoolean(a[36]);
                }
                return cc;
            }
            catch
            {
                return null;
            }
        }




//====  File operations  ==============================================================================================




        /// <summary>
        /// Low level file operator.
        /// <para>Writes the control parameters to a file.</para>
        /// <para>Called by methods of other classes.</para>
        /// </summary>
        /// <param name="bw">Binary writer.</param>
        public void IntoFile(BinaryWriter bw)
        {
            // The order here must match FromFile exactly; there is no length or per-field marker,
            // so any change shifts every later field.
            try
            {
                Font fnt = m_comment.Font;
                bw.Write(m_version);
                bw.Write(ID);
                Auxi_IO.Write_Rectangle(bw, m_control.Bounds);
                Auxi_IO.Write_Size(bw, m_control.MinimumSize);
                Auxi_IO.Write_Size(bw, m_control.MaximumSize);
                bw.Write((int)resize);
                bw.Write(m_nodesize);
                bw.Write(m_framewidth);
                bw.Write(m_comment.XCoefficient);
                bw.Write(m_comment.YCoefficient);
                bw.Write(m_comment.Text);
                Auxi_IO.Write_Font(bw, fnt);
                bw.Write(m_comment.Angle_Degree);
                Auxi_IO.Write_Color(bw, m_comment.Color);
                bw.Write(ParentID);
                bw.Write(m_tag);
                Auxi_IO.Write_Font(bw, m_control.Font);
                bw.Write(bCommentOwnFont);
                bw.Write(bControlColorChanged);
                Auxi_IO.Write_Color(bw, ControlColor);
                bw.Write(Visible);
                bw.Write(Movable);
            }
            catch {}
        }




        /// <summary>
        /// Low level file operator.
        /// <para>Returns a new <see cref="CommentedControl"/> instance by interpreting the file.</para>
        /// <para>Designed for general use.</para>
        /// </summary>
        /// <param name="form">Parent form.</param>
        /// <param name="br">Binary reader.</param>
        /// <param name="ctrl">Control.</param>
        /// <returns><see cref="CommentedControl"/></returns>
        public static CommentedControl FromFile(Form form, BinaryReader br, Control ctrl)
        {
            try
            {
                // A version other than 606 returns null after reading only the four version bytes,
                // leaving the reader in the middle of the record.
                int ver = br.ReadInt32();
                if (ver != m_version) return null;

                // The ID is read now because it precedes the bounds in the stream, but is applied
                // only after construction.
                long id = br.ReadInt64();
                ctrl.Bounds = Auxi_IO.Read_Rectangle(br);
                ctrl.MinimumSize = Auxi_IO.Read_Size(br);
                ctrl.MaximumSize = Auxi_IO.Read_Size(br);
                // The arguments are evaluated left to right, which matches the written order of
                // mode, node size, frame width, coefficients, text, font, angle and color.
                CommentedControl cc = new CommentedControl( form,
                                                            ctrl,
                                                            (Resizing)br.ReadInt32(),
                                                            br.ReadInt32(),
                                                            br.ReadInt32(),
                                                            br.ReadDouble(),
                                                            br.ReadDouble(),
                                                            br.ReadString(),
                                                            Auxi_IO.Read_Font(br),
                                                            br.ReadDouble(),
                                                            Auxi_IO.Read_Color(br)
                                                            );
                // The remaining fields are all read before being applied, so the reader ends just
                // past this record even when some value is later rejected by a setter.
                long parent = br.ReadInt64();
                string tag = br.ReadString();
                Font font = Auxi_IO.Read_Font(br);
                bool ownfont = br.ReadBoolean();
                bool chng = br.ReadBoolean();
                Color colr = Auxi_IO.Read_Color(br);
                bool visible = br.ReadBoolean();
                bool movable = br.ReadBoolean();
                if (cc != null)
                {
                    cc.ID = id;
                    cc.ParentID = parent;
                    cc.Tag = tag;
                    // The control font must be set before CommentOwnFont, whose false branch
                    // copies it to the comment.
                    cc.Control.Font = font;
                    cc.CommentOwnFont = ownfont;
                    if(chng) cc.ControlColor = colr;
                    cc.Visible = visible;
                    cc.Movable = movable;
                }
                return cc;
            }
            catch
            {
                return null;
            }
        }
    }
}
