using System;
using Shared.UpdateClient.XML;

namespace Shared.UpdateClient
{
	/// <summary>
	/// Receives the outcome of an update request issued by <see cref="Client.UpdateClient"/>.
	/// May be called from the request thread.
	/// </summary>
	public interface IUpdateListener
	{
		/// <summary>
		/// Called when the request failed or the response could not be read.
		/// </summary>
		/// <param name="e">The exception.</param>
		void OnUpdateRequestFailed(Exception e);

		/// <summary>
		/// Called when the request succeeded: null means the product is up to date, otherwise the
		/// response describes the new release.
		/// </summary>
		/// <param name="response">The update response, or null.</param>
		void OnUpdateRequestSucceeded(CompactUpdateResponse response);
	}
}
