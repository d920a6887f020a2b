/*
 * Provides the VB-style My namespace: lazily created single objects for Computer, Application and
 * Forms. Main runs MyApplication. MyApplication takes the default Form1 as its main form and ends
 * the program when that form closes. Form1 and Form2 reach each other through Forms, and Form2 is
 * the single shared options window.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.Devices;
namespace AutoFondo
{
	namespace My
	{
		[HideModuleName(), StandardModule(), DebuggerNonUserCode()]
		internal sealed class MyProject
		{
			/// <summary>
			/// Each field stays null until its property is first read.
			/// </summary>
			private static MyComputer m_Computer;
			private static MyApplication m_Application;
			private static MyForms m_Forms;
			internal static MyComputer Computer
			{
				get
				{
					if (MyProject.m_Computer == null)
					{
						MyProject.m_Computer = new MyComputer();
					}
					return MyProject.m_Computer;
				}
			}
			internal static MyApplication Application
			{
				get
				{
					if (MyProject.m_Application == null)
					{
						MyProject.m_Application = new MyApplication();
					}
					return MyProject.m_Application;
				}
			}
			internal static MyForms Forms
			{
				get
				{
					if (MyProject.m_Forms == null)
					{
						MyProject.m_Forms = new MyForms();
					}
					return MyProject.m_Forms;
				}
			}
			[EditorBrowsable(EditorBrowsableState.Never)]
			internal sealed class MyForms
			{
				private Form1 m_Form1;
				private Form2 m_Form2;
				// As VB's My.Forms does, a default instance that was closed is made anew.
				public Form1 Form1
				{
					get
					{
						// A form that has been shown and then closed is disposed, so the next read
						// builds a new one. The tests rely on this after form1.Close().
						if (this.m_Form1 == null || this.m_Form1.IsDisposed)
						{
							this.m_Form1 = new Form1();
						}
						return this.m_Form1;
					}
				}
				public Form2 Form2
				{
					get
					{
						if (this.m_Form2 == null || this.m_Form2.IsDisposed)
						{
							this.m_Form2 = new Form2();
						}
						return this.m_Form2;
					}
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal sealed class MyComputer : Computer
		{
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal sealed class MyApplication : WindowsFormsApplicationBase
		{
			public MyApplication() : base(AuthenticationMode.Windows)
			{
				// More than one copy of the program may run at the same time.
				this.IsSingleInstance = false;
				this.EnableVisualStyles = true;
				this.SaveMySettingsOnExit = true;
				// Closing Form1 ends the program even while Form2 is still open.
				this.ShutdownStyle = ShutdownMode.AfterMainFormCloses;
			}
			protected override void OnCreateMainForm()
			{
				// The running main window is therefore the same object as
				// My.MyProject.Forms.Form1.
				this.MainForm = MyProject.Forms.Form1;
			}
			[STAThread()]
			internal static void Main(string[] Args)
			{
				MyProject.Application.Run(Args);
			}
		}
	}
}
