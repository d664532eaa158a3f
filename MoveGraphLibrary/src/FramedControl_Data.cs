/*
 * Holds, as plain settable properties, the saved state of a framed control: its ID and parent,
 * bounds with size limits, frame and node sizes, movability and resizing, tag, font, colour and
 * visibility.
 */
using System;
using System.Drawing;

namespace MoveGraphLibrary
{
    /// <summary>
    /// Saved data from which a FramedControl is restored.
    /// </summary>
    public class FramedControl_Data
    {
        public long ID { get; set; }
        public long ParentID { get; set; }
        public Rectangle Bounds { get; set; }
        public Size MinimumSize { get; set; }
        public Size MaximumSize { get; set; }
        public int FrameWidth { get; set; }
        public int NodeSize { get; set; }
        public bool Movable { get; set; }
        public Resizing Resizing { get; set; }
        public string Tag { get; set; }
        public Font Font { get; set; }
        public bool ControlColorChanged { get; set; }
        public Color ControlColor { get; set; }
        public bool Visible { get; set; }
    }
}
