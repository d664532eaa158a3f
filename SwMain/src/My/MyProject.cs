using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SwMain
{
    namespace My
    {
        [StandardModule()]
        [HideModuleName()]
        [GeneratedCode("MyTemplate", "11.0.0.0")]
        internal static class MyProject
        {
            private static readonly ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();
            [HelpKeyword("My.Computer")]
            internal static MyComputer Computer
            {
                [DebuggerHidden()]
                get
                {
                    return m_ComputerObjectProvider.GetInstance;
                }
            }

            private static readonly ThreadSafeObjectProvider<MyApplication> m_AppObjectProvider = new ThreadSafeObjectProvider<MyApplication>();
            [HelpKeyword("My.Application")]
            internal static MyApplication Application
            {
                [DebuggerHidden()]
                get
                {
                    return m_AppObjectProvider.GetInstance;
                }
            }

            private static readonly ThreadSafeObjectProvider<User> m_UserObjectProvider = new ThreadSafeObjectProvider<User>();
            [HelpKeyword("My.User")]
            internal static User User
            {
                [DebuggerHidden()]
                get
                {
                    return m_UserObjectProvider.GetInstance;
                }
            }

            [MyGroupCollection("System.Windows.Forms.Form", "Create__Instance__", "Dispose__Instance__", "My.MyProject.Forms")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            internal sealed class MyForms
            {
                [ThreadStatic()]
                private static Hashtable m_FormBeingCreated;

                [EditorBrowsable(EditorBrowsableState.Never)]
                public override bool Equals(object o)
                {
                    return base.Equals(RuntimeHelpers.GetObjectValue(o));
                }

                [EditorBrowsable(EditorBrowsableState.Never)]
                public override int GetHashCode()
                {
                    return base.GetHashCode();
                }

                [EditorBrowsable(EditorBrowsableState.Never)]
                internal new Type GetType()
                {
                    return typeof(MyForms);
                }

                [EditorBrowsable(EditorBrowsableState.Never)]
                public override string ToString()
                {
                    return base.ToString();
                }

                [EditorBrowsable(EditorBrowsableState.Never)]
                public FrmAggProgr m_FrmAggProgr;

                public FrmAggProgr FrmAggProgr
                {
                    get
                    {
                        m_FrmAggProgr = Create__Instance__(m_FrmAggProgr);
                        return m_FrmAggProgr;
                    }

                    set
                    {
                        if (value != m_FrmAggProgr)
                        {
                            if (value != null)
                            {
                                throw new ArgumentException("Property can only be set to Nothing");
                            }

                            Dispose__Instance__(ref m_FrmAggProgr);
                        }
                    }
                }

                [EditorBrowsable(EditorBrowsableState.Never)]
                public FrmSplash m_FrmSplash;
                public FrmSplash FrmSplash
                {
                    get
                    {
                        m_FrmSplash = Create__Instance__(m_FrmSplash);
                        return m_FrmSplash;
                    }

                    set
                    {
                        if (value != m_FrmSplash)
                        {
                            if (value != null)
                            {
                                throw new ArgumentException("Property can only be set to Nothing");
                            }

                            Dispose__Instance__(ref m_FrmSplash);
                        }
                    }
                }

                [EditorBrowsable(EditorBrowsableState.Never)]
                public FrmSplashNew m_FrmSplashNew;
                public FrmSplashNew FrmSplashNew
                {
                    get
                    {
                        m_FrmSplashNew = Create__Instance__(m_FrmSplashNew);
                        return m_FrmSplashNew;
                    }

                    set
                    {
                        if (value != m_FrmSplashNew)
                        {
                            if (value != null)
                            {
                                throw new ArgumentException("Property can only be set to Nothing");
                            }

                            Dispose__Instance__(ref m_FrmSplashNew);
                        }
                    }
                }

                [EditorBrowsable(EditorBrowsableState.Never)]
                public FrmSplashRestart m_FrmSplashRestart;
                public FrmSplashRestart FrmSplashRestart
                {
                    get
                    {
                        m_FrmSplashRestart = Create__Instance__(m_FrmSplashRestart);
                        return m_FrmSplashRestart;
                    }

                    set
                    {
                        if (value != m_FrmSplashRestart)
                        {
                            if (value != null)
                            {
                                throw new ArgumentException("Property can only be set to Nothing");
                            }

                            Dispose__Instance__(ref m_FrmSplashRestart);
                        }
                    }
                }

                [DebuggerHidden()]
                private static T Create__Instance__<T>(T instance) where T : System.Windows.Forms.Form, new()
                {
                    bool SetProjectError(Exception exception)
                    {
                        Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exception);
                        return true;
                    }
                    if (instance == null || instance.IsDisposed)
                    {
                        if (m_FormBeingCreated != null && m_FormBeingCreated.ContainsKey(typeof(T)))
                        {
                            throw new InvalidOperationException(Utils.GetResourceString("WinForms_RecursiveFormCreate"));
                        }

                        if (m_FormBeingCreated == null)
                        {
                            m_FormBeingCreated = new Hashtable();
                        }

                        m_FormBeingCreated.Add(typeof(T), null);
                        try
                        {
                            return new T();
                        }
                        catch (System.Reflection.TargetInvocationException ex) when (SetProjectError(ex) && ex.InnerException != null)
                        {
                            throw new InvalidOperationException(Utils.GetResourceString("WinForms_SeeInnerException", $"{ex.InnerException.Message}"), ex.InnerException);
                        }
                        finally { m_FormBeingCreated.Remove(typeof(T)); }
                    }

                    return instance;
                }

                [DebuggerHidden()]
                private void Dispose__Instance__<T>(ref T instance) where T : System.Windows.Forms.Form
                {
                    instance.Dispose();
                    instance = null;
                }

                [DebuggerHidden()]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public MyForms()
                {
                }
            }

            private static ThreadSafeObjectProvider<MyForms> m_MyFormsObjectProvider = new ThreadSafeObjectProvider<MyForms>();

            [HelpKeyword("My.Forms")]
            internal static MyForms Forms
            {
                [DebuggerHidden()]
                get
                {
                    return m_MyFormsObjectProvider.GetInstance;
                }
            }

            private static readonly ThreadSafeObjectProvider<MyWebServices> m_MyWebServicesObjectProvider = new ThreadSafeObjectProvider<MyWebServices>();

            [HelpKeyword("My.WebServices")]
            internal static MyWebServices WebServices
            {
                [DebuggerHidden()]
                get
                {
                    return m_MyWebServicesObjectProvider.GetInstance;
                }
            }

            [MyGroupCollection("System.Web.Services.Protocols.SoapHttpClientProtocol", "Create__Instance__", "Dispose__Instance__", "")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            internal sealed class MyWebServices
            {
                [EditorBrowsable(EditorBrowsableState.Never)]
                [DebuggerHidden()]
                public override bool Equals(object o)
                {
                    return base.Equals(RuntimeHelpers.GetObjectValue(o));
                }

                [EditorBrowsable(EditorBrowsableState.Never)]
                [DebuggerHidden()]
                public override int GetHashCode()
                {
                    return base.GetHashCode();
                }

                [EditorBrowsable(EditorBrowsableState.Never)]
                [DebuggerHidden()]
                internal new Type GetType()
                {
                    return typeof(MyWebServices);
                }

                [EditorBrowsable(EditorBrowsableState.Never)]
                [DebuggerHidden()]
                public override string ToString()
                {
                    return base.ToString();
                }

                [DebuggerHidden()]
                private static T Create__Instance__<T>(T instance) where T : new()
                {
                    if (instance == null)
                    {
                        return new T();
                    }
                    else
                        return instance;
                }

                [DebuggerHidden()]
                private void Dispose__Instance__<T>(ref T instance)
                {
                    instance = default(T);
                }

                [DebuggerHidden()]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public MyWebServices()
                {
                }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            [ComVisible(false)]
            internal sealed class ThreadSafeObjectProvider<T> where T : new()
            {
                [ThreadStatic()]
                private static T m_ThreadStaticValue;

                internal T GetInstance
                {
                    [DebuggerHidden()]
                    get
                    {
                        if (m_ThreadStaticValue == null)
                        {
                            m_ThreadStaticValue = new T();
                        }

                        return m_ThreadStaticValue;
                    }
                }

                [DebuggerHidden()]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public ThreadSafeObjectProvider()
                {
                }
            }
        }
    }
}
