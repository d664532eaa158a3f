using System;

namespace MoveGraphLibrary
{
    // Resizing: the directions in which an object may be resized
    public enum Resizing { None, NS, WE, Any };

    // Side: a side of a rectangle
    public enum Side { N, S, W, E };

    // SideAlignment: the alignment of a text along a side
    public enum SideAlignment { Left, Center, Right };

    // TextBasis: the point of a text's rectangle that is put at the anchor; the values run from
    // 0 without gaps, because the nodes of a sample are numbered in this order
    public enum TextBasis { NW, N, NE, W, M, E, SW, S, SE };

    // MovementFreedom: Freeze leaves nothing of a cover to be caught
    public enum MovementFreedom { Any, Freeze };

    // ElementType_ElasticGroup: the kinds of elements of an elastic group
    public enum ElementType_ElasticGroup { Control, CommentedControl, Group };

    // Clipping: Safe keeps the dragging point inside the client area of the mover's form
    public enum Clipping { None, Safe };

    // GridOrigin: the grid of a scale is set by its step or by the least number of lines
    public enum GridOrigin { ByStep, ByMinLines };

    // Immutable: the parameters of a scale that can't be changed
    [Flags]
    public enum Immutable { None = 0, ValueLT = 1, ValueRB = 2, ValuesSwap = 4, Comments = 8 };

    // LineDir: the direction of a line
    public enum LineDir { Hor, Ver };

    // ScaleSketchOrigin: the object whose sketch is drawn
    public enum ScaleSketchOrigin { NumScale };

    // ColorStr: the look of a colour turned into a string
    public enum ColorStr { IN_ROWS };
}
