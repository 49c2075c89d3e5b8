using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace AlvoZo.Shared.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	public class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static ResourceManager ResourceManager
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("AlvoZo.Shared.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static CultureInfo Culture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return resourceCulture;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				resourceCulture = value;
			}
		}

		public static string strCancel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Resources.ResourceManager.GetString("strCancel", resourceCulture);
			}
		}

		public static string strEnterValidData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Resources.ResourceManager.GetString("strEnterValidData", resourceCulture);
			}
		}

		public static string strError
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Resources.ResourceManager.GetString("strError", resourceCulture);
			}
		}

		public static string strInputError
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Resources.ResourceManager.GetString("strInputError", resourceCulture);
			}
		}

		public static string strNo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Resources.ResourceManager.GetString("strNo", resourceCulture);
			}
		}

		public static string strOk
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Resources.ResourceManager.GetString("strOk", resourceCulture);
			}
		}

		public static string strYes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Resources.ResourceManager.GetString("strYes", resourceCulture);
			}
		}
	}
}
