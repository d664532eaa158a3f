using Microsoft.VisualBasic.Devices;
using System.Diagnostics;

namespace SwMain
{
    namespace My
    {
        /// <summary>
        /// My.Computer: the machine the program runs on.
        /// </summary>
        internal class MyComputer : Computer
        {
            [DebuggerHidden()]
            public MyComputer()
                : base()
            {
            }
        }
    }
}
