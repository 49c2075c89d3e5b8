/*
 * Wraps an integer object type so that showing it as text gives ObjectsForm's name for that type.
 */
using AlvoZo.Properties;

namespace AlvoZo.UI.Tools.Objects
{
	public class TypeWrapper
	{
		private int _type;

		public int Type
		{
			get
			{
				return this._type;
			}
			private set
			{
				this._type = value;
			}
		}

		public TypeWrapper(int iType)
		{
			this.Type = iType;
		}

		public override string ToString()
		{
			string typeString = ObjectsForm.GetObjectTypeString(this.Type);
			// Null, empty or whitespace-only names fall back to the unknown-object resource
			// string.
			if (!string.IsNullOrWhiteSpace(typeString))
			{
				return typeString;
			}
			else
			{
				return Resources.strObjectUnknown;
			}
		}
	}
}
