using System;

namespace MoveGraphLibrary
{
    /// <summary>
    /// An object as a Mover holds it.
    /// </summary>
    public class MoverElement
    {
        private GraphicalObject m_source;

        public MoverElement(GraphicalObject source)
        {
            m_source = source;
        }

        public GraphicalObject Source { get { return m_source; } }
    }
}
