using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Elredex.Pipe.PipeCheck.Properties
{
	[DebuggerNonUserCode, CompilerGenerated, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal class Resources
	{
		private static CultureInfo resourceCulture;

		private static ResourceManager resourceMan;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return Elredex.Pipe.PipeCheck.Properties.Resources.resourceCulture;
			}
			set
			{
				Elredex.Pipe.PipeCheck.Properties.Resources.resourceCulture = value;
			}
		}

		internal static System.Drawing.Bitmap logo1
		{
			get
			{
				return (System.Drawing.Bitmap)Elredex.Pipe.PipeCheck.Properties.Resources.ResourceManager.GetObject("logo1", Elredex.Pipe.PipeCheck.Properties.Resources.resourceCulture);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(Elredex.Pipe.PipeCheck.Properties.Resources.resourceMan, null))
				{
					ResourceManager resourceManager = new ResourceManager("Elredex.Pipe.PipeCheck.Properties.Resources", typeof(Elredex.Pipe.PipeCheck.Properties.Resources).Assembly);
					Elredex.Pipe.PipeCheck.Properties.Resources.resourceMan = resourceManager;
				}
				return Elredex.Pipe.PipeCheck.Properties.Resources.resourceMan;
			}
		}

		internal Resources()
		{
		}
	}
}
