namespace Shared.FeedbackClient.Properties
{
	[System.Diagnostics.DebuggerNonUserCodeAttribute]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager("Shared.FeedbackClient.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = resourceManager;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return resourceCulture;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				resourceCulture = value;
			}
		}

		internal static global::System.Drawing.Icon icoError
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return (global::System.Drawing.Icon)ResourceManager.GetObject("icoError", resourceCulture);
			}
		}

		internal static global::System.Drawing.Icon icoMailForward
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return (global::System.Drawing.Icon)ResourceManager.GetObject("icoMailForward", resourceCulture);
			}
		}

		internal static string strError
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("strError", resourceCulture);
			}
		}

		internal static string strFailedToTransmit
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("strFailedToTransmit", resourceCulture);
			}
		}

		internal static string strInvalidInput
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("strInvalidInput", resourceCulture);
			}
		}

		internal static string strTaglineAndDescription
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("strTaglineAndDescription", resourceCulture);
			}
		}

		internal static string strThanks
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("strThanks", resourceCulture);
			}
		}

		internal static string strTransmissionError
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("strTransmissionError", resourceCulture);
			}
		}

		internal static string strTransmissionOk
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("strTransmissionOk", resourceCulture);
			}
		}

		internal static string strValidNameAndMail
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("strValidNameAndMail", resourceCulture);
			}
		}
	}
}
