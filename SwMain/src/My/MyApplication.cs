/*
 * Starts the program through the Visual Basic application framework: Main hands the arguments to
 * the framework, which then asks this class for the splash form and the main form. The assembly
 * attribute lets the Tests assembly reach internal members.
 */
using Microsoft.VisualBasic.ApplicationServices;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace SwMain
{
    namespace My
    {
        /// <summary>
        /// The application: shows the splash screen, then the main form, and ends when the main
        /// form closes.
        /// </summary>
        internal class MyApplication : WindowsFormsApplicationBase
        {
            [STAThread()]
            [DebuggerHidden()]
            internal static void Main(string[] args)
            {
                MyProject.Application.Run(args);
            }

            [DebuggerStepThrough()]
            public MyApplication()
                : base(AuthenticationMode.Windows)
            {
                // False lets each launch run its own instance instead of passing control to one
                // already running.
                IsSingleInstance = false;
                EnableVisualStyles = true;
                // Closing the main form ends the program, even with other forms open.
                ShutdownStyle = ShutdownMode.AfterMainFormCloses;
            }

            [DebuggerStepThrough()]
            protected override void OnCreateMainForm()
            {
                MainForm = MyProject.Forms.FrmAggProgr;
            }

            [DebuggerStepThrough()]
            protected override void OnCreateSplashScreen()
            {
                SplashScreen = MyProject.Forms.FrmSplash;
            }
        }
    }
}
