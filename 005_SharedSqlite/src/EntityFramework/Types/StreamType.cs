/*
 * Stores values as BLOB parameters and reads a blob back into a TemporaryFileStream, which is
 * rewound and handed to the caller.
 */
using System;
using System.Text;
using System.Data;
using Shared.Core.Common;
using Shared.Core;

namespace Shared.Sqlite.EntityFramework.Types
{
	public class StreamType : DataType
	{
		public StreamType()
			: base( DbType.BLOB)
		{
		}

		protected override string ToSqlInternal(IDbCommand cmd, object value)
		{
			return AddParameter( cmd, value).ParameterName;
		}

		protected override object FromSqlInternal(IDataReader reader, int ordinal)
		{
			var ms = new TemporaryFileStream();
			try
			{
				var bytes = new byte[4096];
				long offset = 0;
				long chunk;

				// GetBytes returns the count copied, and 0 at the end; a 10000-byte blob takes
				// chunks of 4096, 4096 and 1808.
				while ((chunk = reader.GetBytes( ordinal, offset, bytes, 0, bytes.Length)) > 0)
				{
					ms.Write( bytes, 0, (int)chunk);
					offset += chunk;
				}

				// Rewound so the caller reads from the first byte.
				ms.Position = 0;
			}
			catch (Exception)
			{
				// On failure the half-filled stream is disposed before rethrowing; on success the
				// caller owns it.
				ms.DisposeSafely();
				throw;
			}

			return ms;
		}
	}
}
