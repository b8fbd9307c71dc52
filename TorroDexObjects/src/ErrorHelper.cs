/*
 * Abstract hook that Error relies on to write log lines and to fetch the text for an error code
 * under the thread's current UI culture.
 */
namespace TorroDex.Objects
{
	using System.Collections.Generic; // List
	using System.ServiceModel.Channels;

	public abstract class ErrorHelper {

		public abstract void LogError(string error);
		public abstract string LookupLocalized(Error.Code err);
	}
}
