/*
 * Holds, in plain settable properties with no logic, what restores a commented control: the
 * control's place, size limits, colour and frame, its comment's position, text, font, angle and
 * colour, and flags for resizing, visibility and movability.
 */
using System;
using System.Drawing;

namespace MoveGraphLibrary
{
    /// <summary>
    /// Saved data from which a CommentedControl is restored.
    /// </summary>
    public class CommentedControl_Data
    {
        public long ID { get; set; }
        public long ParentID { get; set; }
        public Rectangle Bounds { get; set; }
        public Size MinimumSize { get; set; }
        public Size MaximumSize { get; set; }
        public bool ControlColorChanged { get; set; }
        public Color ControlColor { get; set; }
        public int NodeSize { get; set; }
        public int FrameWidth { get; set; }
        public double XCoefficient { get; set; }
        public double YCoefficient { get; set; }
        public string Text { get; set; }
        public Font CommentFont { get; set; }
        public double Angle_Degree { get; set; }
        public Color CommentColor { get; set; }
        public Resizing Resizing { get; set; }
        public string Tag { get; set; }
        public bool Visible { get; set; }
        public bool Movable { get; set; }
    }
}
