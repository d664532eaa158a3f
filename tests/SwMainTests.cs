/*
 * Runs the application's start routine on a real message loop and checks the lazily created forms
 * of MyProject.Forms. The first test watches the loop through Application.Idle: it records that
 * the splash form existed, then closes the main window once it is visible, which ends Run. The
 * second test checks that a form accessor returns the same instance until null is assigned to it.
 */
using System;
using System.Windows.Forms;
using SwMain;
using SwMain.My;
using Xunit;

namespace Tests
{
    public class SwMainTests
    {
        [Fact]
        public void StartShowsSplashThenMainWindowAndEndsWhenItCloses()
        {
            MyProject.MyForms forms = MyProject.Forms;
            bool bSplashSeen = false;
            FrmAggProgr main = null;
            EventHandler idle = null;
            // The handler unhooks itself before closing the main window, so later idle passes
            // cannot touch the closed form.
            idle = (s, e) =>
            {
                if (forms.m_FrmSplash != null)
                    bSplashSeen = true;
                if (forms.m_FrmAggProgr != null && forms.m_FrmAggProgr.Visible)
                {
                    Application.Idle -= idle;
                    main = forms.m_FrmAggProgr;
                    main.Close();
                }
            };
            Application.Idle += idle;

            // Run blocks until the main window closes, so the assertions below see the final
            // state.
            MyProject.Application.Run(new string[0]);

            Assert.True(bSplashSeen);
            Assert.NotNull(main);
            Assert.True(main.IsDisposed);
        }

        [Fact]
        public void FormsGiveOneInstanceUntilDisposed()
        {
            MyProject.MyForms forms = MyProject.Forms;
            FrmSplashNew first = forms.FrmSplashNew;
            Assert.Same(first, forms.FrmSplashNew);

            // Assigning null disposes the held form; the next read creates a new one.
            forms.FrmSplashNew = null;
            Assert.True(first.IsDisposed);
            Assert.NotSame(first, forms.FrmSplashNew);

            // Assigning an actual instance, rather than null, is expected to throw
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => forms.FrmSplashRestart = new FrmSplashRestart());
        }
    }
}
