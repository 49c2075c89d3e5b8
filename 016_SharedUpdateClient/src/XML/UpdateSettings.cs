/*
 * Keeps per-user update preferences as one cached static instance that is loaded from and saved to
 * an XML file. The preferences are an identifier, the last update time, an automatic flag, an
 * interval and a list of MAC addresses. GetInstance reloads whenever the requested product name
 * differs from the settings file's parent folder name, first moving the file path into a folder
 * named after that product. A failed load produces defaults whose identifier is a machine
 * fingerprint. Save writes the instance back to the path chosen last, so it must follow
 * GetInstance for the intended product.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using Shared.Assembly;

namespace Shared.UpdateClient.XML
{
	[Serializable]
	public class UpdateSettings
	{
		[NonSerialized]
		private static string _SettingsFilename = null;
		/// <summary>
		/// The path is static and shared by every instance. The getter builds the default path
		/// lazily, and only GetInstance changes it afterwards.
		/// </summary>
		private static string SettingsFilename
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (UpdateSettings._SettingsFilename == null)
				{
					UpdateSettings._SettingsFilename = Paths.UserSettingsPath + "CityGMLInfo2.uxi";
				}
				return UpdateSettings._SettingsFilename;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				UpdateSettings._SettingsFilename = value;
			}
		}

		[NonSerialized]
		private static UpdateSettings _instance;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UpdateSettings GetInstance(String strProduct)
		{
			// This reloads on the first call and on every product switch, for example from "A" to
			// "B"; the same product reuses the cached instance.
			if (UpdateSettings._instance == null || (Path.GetFileName(Path.GetDirectoryName(UpdateSettings.SettingsFilename)) != strProduct))
			{
				try
				{
					// new product
					if (Path.GetFileName(Path.GetDirectoryName(UpdateSettings.SettingsFilename)) != strProduct)
					{
						// product changed
						UpdateSettings.SettingsFilename = Path.Combine(Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Paths.UserSettingsPath + "CityGMLInfo2.uxi")), strProduct), Path.GetFileName(UpdateSettings.SettingsFilename));
					}

					using (Yaowi.Common.Serialization.XmlDeserializer oDeserializer = new Yaowi.Common.Serialization.XmlDeserializer())
					{
						UpdateSettings._instance = (UpdateSettings)oDeserializer.Deserialize(UpdateSettings.SettingsFilename);
					}
				}
				catch (Exception)
				{
					// Any failure, including a missing file, replaces the cache with defaults.
					// Nothing is written until Save is called.
					UpdateSettings._instance = new UpdateSettings(Fingerprint.ValueWithoutMacVideoDisk());
				}
			}

			return UpdateSettings._instance;
		}

		#region Properties

		private String _strUuid;
		public String Uuid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => this._strUuid;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => this._strUuid = value;
		}

		private DateTime _dtLastUpdate;
		public DateTime LastUpdate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => this._dtLastUpdate;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => this._dtLastUpdate = value;
		}

		private bool _bAutomatic;
		public bool AutomaticUpdate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => this._bAutomatic;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => this._bAutomatic = value;
		}

		private int _nUpdateInterval;
		public int UpdateInterval
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => this._nUpdateInterval;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => this._nUpdateInterval = value;
		}

		private List<String> _arrMacAddresses;
		public List<String> MacAddresses
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => this._arrMacAddresses;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => this._arrMacAddresses = value;
		}

		/// <summary>
		/// The random GUID stands only when this constructor is used directly; the string overload
		/// overwrites it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UpdateSettings()
		{
			this.Uuid = Guid.NewGuid().ToString();
			this.AutomaticUpdate = true;
			this.UpdateInterval = 1;
			this.MacAddresses = new List<String>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UpdateSettings(String Uuid)
			: this()
		{
			this.Uuid = Uuid;
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Save()
		{
			try
			{
				// The product folder may not exist yet after a switch in GetInstance, so it is
				// created before writing.
				if (!Directory.Exists(Path.GetDirectoryName(UpdateSettings.SettingsFilename)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(UpdateSettings.SettingsFilename));
				}

				using (Yaowi.Common.Serialization.XmlSerializer oSerializer = new Yaowi.Common.Serialization.XmlSerializer())
				{
					oSerializer.Serialize(this, UpdateSettings.SettingsFilename);
				}
				Paths.SetFullFilePermissions(UpdateSettings.SettingsFilename);
			}
			catch (Exception)
			{
				// Errors are swallowed: outside a debugger a failed save goes unnoticed, and with
				// one attached execution stops here.
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
			}
		}
	}
}
