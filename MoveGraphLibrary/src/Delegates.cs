/*
 * Callback signatures for moving by an offset, plain notices, drawing, and inserting into a mover.
 */
using System.Drawing;

namespace MoveGraphLibrary
{
    public delegate void Delegate_Move(int dx, int dy);
    public delegate void Delegate_NoParams();
    public delegate void Delegate_Draw(Graphics grfx);
    public delegate void Delegate_IntoMover(Mover mover, int iPos);
}
