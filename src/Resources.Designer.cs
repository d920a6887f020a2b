using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace AutoFondo
{
	namespace My.Resources
	{
		[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCode(), HideModuleName(), StandardModule()]
		internal sealed class Resources
		{
			private static ResourceManager resourceMan;
			private static CultureInfo resourceCulture;
			[EditorBrowsable(EditorBrowsableState.Advanced)]
			internal static ResourceManager ResourceManager
			{
				get
				{
					if (object.ReferenceEquals(AutoFondo.My.Resources.Resources.resourceMan, null))
					{
						ResourceManager manager = new ResourceManager("AutoFondo.Resources", typeof(AutoFondo.My.Resources.Resources).Assembly);
						AutoFondo.My.Resources.Resources.resourceMan = manager;
					}
					return AutoFondo.My.Resources.Resources.resourceMan;
				}
			}
			[EditorBrowsable(EditorBrowsableState.Advanced)]
			internal static CultureInfo Culture
			{
				get
				{
					return AutoFondo.My.Resources.Resources.resourceCulture;
				}
				set
				{
					AutoFondo.My.Resources.Resources.resourceCulture = value;
				}
			}
		}
	}
}
