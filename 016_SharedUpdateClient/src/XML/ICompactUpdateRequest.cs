using System;

namespace Shared.UpdateClient.XML
{
	/// <summary>
	/// Members shared by the request messages of the current and the older service namespace.
	/// </summary>
	public interface ICompactUpdateRequest
	{
		String UUID { get; set; }

		String ProductId { get; set; }

		String ProductVersion { get; set; }

		Int32 ProductBuild { get; set; }
	}
}
