using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
namespace AutoFondo
{
	namespace My
	{
		[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced)]
		internal sealed class MySettings : ApplicationSettingsBase
		{
			private static bool addedHandler;
			private static MySettings defaultInstance = (MySettings)SettingsBase.Synchronized(new MySettings());
			private static object addedHandlerLockObject = RuntimeHelpers.GetObjectValue(new object());
			[DebuggerNonUserCode()]
			public MySettings()
			{
			}
			[EditorBrowsable(EditorBrowsableState.Advanced), DebuggerNonUserCode()]
			private static void AutoSaveSettings(object sender, EventArgs e)
			{
				if (My.MyProject.Application.SaveMySettingsOnExit)
				{
					MySettingsProperty.Settings.Save();
				}
			}
			public static MySettings Default
			{
				get
				{
					if (!addedHandler)
					{
						lock (addedHandlerLockObject)
						{
							if (!addedHandler)
							{
								My.MyProject.Application.Shutdown += new ShutdownEventHandler(AutoSaveSettings);
								addedHandler = true;
							}
						}
					}
					return defaultInstance;
				}
			}
		}
		[HideModuleName(), StandardModule(), DebuggerNonUserCode()]
		internal sealed class MySettingsProperty
		{
			[HelpKeyword("My.Settings")]
			internal static MySettings Settings
			{
				get
				{
					return MySettings.Default;
				}
			}
		}
	}
}
