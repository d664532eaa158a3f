/*
 * Sets up a demo form whose controls, a text and a scale are wrapped into movable objects, and
 * registers them with one Mover that the form's mouse handlers drive. A mouse press catches an
 * object at that point. Each move shifts it, then recomputes both group frames and repaints.
 * Releasing ends the drag, and a right click without a drag on the options group opens that
 * group's dialog. Whenever the set of objects may have changed, RenewMover fills the Mover again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MoveGraphLibrary;

namespace MoveGraphExample
{
    /// <summary>
    /// The library's example: one object of each kind on a form, caught and moved by a Mover.
    /// A right click on the elastic group opens its tuning dialog; the button opens the tuning
    /// dialog of a scale.
    /// </summary>
    public class FormExample : Form
    {
        Mover mover;
        /// <summary>
        /// Where the last press happened; on release it is compared with the release point to tell
        /// a click from a drag.
        /// </summary>
        Point ptMouse_Down;
        FramedControl fcNote;
        CommentedControl ccName;
        MovableText text;
        FramedControl fcYes, fcNo;
        GroupVisibleParameters gvpAnswer;
        ArbitraryGroup groupAnswer;
        ElasticGroup groupOptions;
        Scale scale;

        public FormExample()
        {
            Text = "MoveGraphLibrary example";
            ClientSize = new Size(640, 420);
            DoubleBuffered = true;

            TextBox textNote = new TextBox() { Multiline = true, Text = "Framed text box",
                Bounds = new Rectangle(30, 40, 160, 60), MinimumSize = new Size(60, 30), MaximumSize = new Size(400, 200) };
            TextBox textName = new TextBox() { Bounds = new Rectangle(30, 170, 140, 20),
                MinimumSize = new Size(60, 20), MaximumSize = new Size(300, 20) };
            Button btnYes = new Button() { Text = "Yes", Bounds = new Rectangle(280, 60, 70, 26) };
            Button btnNo = new Button() { Text = "No", Bounds = new Rectangle(370, 60, 70, 26) };
            CheckBox checkA = new CheckBox() { Text = "First option", Bounds = new Rectangle(300, 200, 120, 22) };
            CheckBox checkB = new CheckBox() { Text = "Second option", Bounds = new Rectangle(300, 230, 120, 22) };
            Button btnScale = new Button() { Text = "Scale...", Bounds = new Rectangle(300, 260, 120, 26) };
            btnScale.Click += new EventHandler(Click_btnScale);
            Controls.AddRange(new Control[] { textNote, textName, btnYes, btnNo, checkA, checkB, btnScale });

            fcNote = new FramedControl(textNote);
            ccName = new CommentedControl(this, textName, Side.N, 4, "Name");
            text = new MovableText(this, new Point(110, 300), "Movable text", new Font(Font.FontFamily, 14), Color.DarkBlue);

            fcYes = new FramedControl(btnYes);
            fcNo = new FramedControl(btnNo);
            gvpAnswer = new GroupVisibleParameters(this, "Answer", 0L, false);
            // The group starts by framing the union of the two buttons' bounds, (280,60)-(440,86),
            // and gets its move, update, draw and into-mover behaviour as the delegates below.
            groupAnswer = new ArbitraryGroup(this, Rectangle.Union(btnYes.Bounds, btnNo.Bounds), gvpAnswer, "Answer",
                new Delegate_Move(SynchroMove_Answer), new Delegate_NoParams(Update_Answer),
                new Delegate_Draw(DrawElems_Answer), new Delegate_IntoMover(IntoMover_Answer));

            groupOptions = new ElasticGroup(this, new Control[] { checkA, checkB, btnScale }, "Options");

            scale = new Scale(this, new Rectangle(500, 40, 100, 300), new Rectangle(499, 40, 1, 300));

            mover = new Mover(this);
            RenewMover();

            MouseDown += new MouseEventHandler(OnMouseDown);
            MouseMove += new MouseEventHandler(OnMouseMove);
            MouseUp += new MouseEventHandler(OnMouseUp);
            Paint += new PaintEventHandler(OnPaint);
        }

        private void RenewMover()
        {
            // Clearing first keeps objects from being registered twice when this runs again after
            // a group dialog or the scale dialog.
            mover.Clear();
            groupOptions.IntoMover(mover, 0);
            groupAnswer.IntoMover(mover, 0);
            mover.Insert(0, text);
            ccName.IntoMover(mover, 0);
            fcNote.IntoMover(mover, 0);
        }

        private void SynchroMove_Answer(int dx, int dy)
        {
            // Dragging the group shifts both buttons by the same offset, so they keep their places
            // inside the frame.
            fcYes.Move(dx, dy);
            fcNo.Move(dx, dy);
        }

        // the frame goes around the two buttons, wherever they are
        private void Update_Answer()
        {
            Rectangle rc = Rectangle.Union(fcYes.RectAround, fcNo.RectAround);
            int[] spaces = gvpAnswer.SideSpaces;
            int hTitle = Auxi_Geometry.RoundMeasureString(this, groupAnswer.Title, gvpAnswer.TitleFont).Height;
            // Padding comes from SideSpaces in left, top, right, bottom order. The top also rises
            // by half the title height, because CurvedFrameWithTitle centres the title gap on the
            // top line, and the lower half of the title needs room above the buttons.
            groupAnswer.FrameArea = Rectangle.FromLTRB(rc.Left - spaces[0], rc.Top - spaces[1] - hTitle / 2,
                rc.Right + spaces[2], rc.Bottom + spaces[3]);
        }

        private void DrawElems_Answer(Graphics grfx)
        {
        }

        private void IntoMover_Answer(Mover mv, int iPos)
        {
            mv.Insert(iPos, groupAnswer);
            fcYes.IntoMover(mv, iPos);
            fcNo.IntoMover(mv, iPos);
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            ptMouse_Down = e.Location;
            // The pressed button is passed on because nodes can act differently per button;
            // CommentToRect, for one, moves only on the left button.
            mover.Catch(e.Location, e.Button);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (mover.Move(e.Location))
            {
                // Frames are recomputed after any move, since a moved button or checkbox changes
                // the area its group must surround.
                groupAnswer.Update();
                groupOptions.Update();
                Invalidate();
            }
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Release comes first so that it runs on every mouse up. The dialog opens only for a
            // right button released within 3 pixels of the press, on the object that
            // WasCaughtObject indexes.
            if (mover.Release() && e.Button == MouseButtons.Right
                && Auxi_Geometry.Distance(ptMouse_Down, e.Location) <= 3
                && mover[mover.WasCaughtObject].Source == groupOptions)
            {
                groupOptions.ParametersDialog(this, PointToScreen(e.Location), new EventHandler(OnGroupChanged));
            }
        }

        private void OnGroupChanged(object sender, EventArgs e)
        {
            // The dialog may change the group, so the Mover is refilled before repainting.
            RenewMover();
            Invalidate();
        }

        private void Click_btnScale(object sender, EventArgs e)
        {
            Form_VerScaleParams form = new Form_VerScaleParams(null);
            // RenewMover goes to the modeless dialog as a callback for after the scale is changed.
            form.InitParams(scale, "Scale", new Delegate_NoParams(RenewMover));
            form.Show(this);
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics grfx = e.Graphics;
            groupAnswer.Draw(grfx);
            groupOptions.Draw(grfx);
            ccName.Draw(grfx);
            text.Draw(grfx);
        }

        [STAThread]
        static void Main()
        {
            Application.Run(new FormExample());
        }
    }
}
