/*
 * Wraps a provider data reader so that every read, navigation and metadata call runs while holding
 * the Global lock of the DbConnectionLock it shares with the command and connection wrappers.
 * DbCommand.ExecuteDbReader enters the SharedConnection monitor before building the reader, and
 * that monitor stays held for the reader's whole life; only Dispose releases it. While it is held,
 * other threads that go through LockSharedGlobal, or that begin a reader or transaction, wait,
 * while the owning thread can still re-enter because monitors are reentrant. Monitor.Exit must run
 * on the owning thread, so the reader has to be disposed on the thread that executed the command.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Shared.Core;

namespace Shared.Sqlite.EntityFramework
{
	public class DataReader : IDataReader
	{
		/// <summary>
		/// Makes Dispose idempotent, so the SharedConnection monitor is exited at most once per
		/// reader; a second exit would release a hold this reader does not own, or throw if none
		/// remains.
		/// </summary>
		private bool _bDisposed = false;

		private IDataReader _reader;
		/// <summary>
		/// Same lock instance as the creating command; its SharedConnection monitor was already
		/// entered when this constructor runs.
		/// </summary>
		private readonly DbConnection.DbConnectionLock _lck;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DataReader(IDataReader reader, DbConnection.DbConnectionLock lck) : base()
		{
			_reader = reader;
			_lck = lck;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Close()
		{
			// Close only closes the inner reader and keeps SharedConnection held, so Dispose must
			// still be called; the null-conditional tolerates a null _reader.
			lock (_lck.Global)
			{
				_reader?.Close();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetSchemaTable()
		{
			lock (_lck.Global)
			{
				return _reader.GetSchemaTable();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool NextResult()
		{
			lock (_lck.Global)
			{
				return _reader.NextResult();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Read()
		{
			lock (_lck.Global)
			{
				// Forwarding members take only Global, never SharedConnection, so they cannot
				// invert the SharedConnection-then-Global order used by LockSharedGlobal.
				return _reader.Read();
			}
		}

		public int Depth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				lock (_lck.Global)
				{
					return _reader.Depth;
				}
			}
		}

		public bool IsClosed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				lock (_lck.Global)
				{
					return _reader.IsClosed;
				}
			}
		}

		public int RecordsAffected
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				lock (_lck.Global)
				{
					return _reader.RecordsAffected;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetBoolean(int ordinal)
		{
			lock (_lck.Global)
			{
				return _reader.GetBoolean(ordinal);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte GetByte(int ordinal)
		{
			lock (_lck.Global)
			{
				return _reader.GetByte(ordinal);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
		{
			lock (_lck.Global)
			{
				return _reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public char GetChar(int ordinal)
		{
			lock (_lck.Global)
			{
				return _reader.GetChar(ordinal);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
		{
			lock (_lck.Global)
			{
				return _reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Guid GetGuid(int ordinal)
		{
			lock (_lck.Global)
			{
				return _reader.GetGuid(ordinal);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public short GetInt16(int ordinal)
		{
			lock (_lck.Global)
			{
				return _reader.GetInt16(ordinal);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetInt32(int ordinal)
		{
			lock (_lck.Global)
			{
				return _reader.GetInt32(ordinal);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public long GetInt64(int ordinal)
		{
			lock (_lck.Global)
			{
				return _reader.GetInt64(ordinal);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateTime GetDateTime(int ordinal)
		{
			lock (_lck.Global)
			{
				return _reader.GetDateTime(ordinal);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDataReader GetData(int i)
		{
			lock (_lck.Global)
			{
				// The nested reader is returned as the provider gives it, not wrapped, so calls
				// made on it run outside the Global lock.
				return _reader.GetData(i);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetString(int ordinal)
		{
			lock (_lck.Global)
			{
				return _reader.GetString(ordinal);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object GetValue(int ordinal)
		{
			lock (_lck.Global)
			{
				return _reader.GetValue(ordinal);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetValues(object[] values)
		{
			lock (_lck.Global)
			{
				return _reader.GetValues(values);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsDBNull(int ordinal)
		{
			lock (_lck.Global)
			{
				return _reader.IsDBNull(ordinal);
			}
		}

		public int FieldCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				lock (_lck.Global)
				{
					return _reader.FieldCount;
				}
			}
		}

		public object this[int ordinal]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				lock (_lck.Global)
				{
					return _reader[ordinal];
				}
			}
		}

		public object this[string name]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				lock (_lck.Global)
				{
					return _reader[name];
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public decimal GetDecimal(int ordinal)
		{
			lock (_lck.Global)
			{
				return _reader.GetDecimal(ordinal);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetDouble(int ordinal)
		{
			lock (_lck.Global)
			{
				return _reader.GetDouble(ordinal);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public float GetFloat(int ordinal)
		{
			lock (_lck.Global)
			{
				return _reader.GetFloat(ordinal);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetName(int ordinal)
		{
			lock (_lck.Global)
			{
				return _reader.GetName(ordinal);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetOrdinal(string name)
		{
			lock (_lck.Global)
			{
				return _reader.GetOrdinal(name);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetDataTypeName(int ordinal)
		{
			lock (_lck.Global)
			{
				return _reader.GetDataTypeName(ordinal);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Type GetFieldType(int ordinal)
		{
			lock (_lck.Global)
			{
				return _reader.GetFieldType(ordinal);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			// Repeat calls return here, so the monitor exit below runs only once.
			if (_bDisposed)
			{
				return;
			}

			// The try/finally marks the reader disposed and exits SharedConnection even if
			// disposing the inner reader throws, so a failing dispose does not leave other threads
			// waiting on the connection.
			try
			{
				lock (_lck.Global)
				{
					CoreTools.SaveDispose(ref _reader);
				}
			}
			finally
			{
				_bDisposed = true;
				// Must run on the thread that entered the monitor in ExecuteDbReader; from any
				// other thread Monitor.Exit throws SynchronizationLockException, after the reader
				// is already marked disposed.
				System.Threading.Monitor.Exit(_lck.SharedConnection);
			}
		}
	}
}
