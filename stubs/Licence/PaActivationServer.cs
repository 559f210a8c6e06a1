// Stand-in for the product-activation server: it answers every activation request with a refusal.
namespace melveLia.MedullaClr
{
	/// <summary>
	/// The activation server as the licence service reaches it. Every request is refused; nothing is
	/// stored, so the program stays in tryout mode.
	/// </summary>
	public static class PaActivationServer
	{
		/// <summary>
		/// The answer to every request.
		/// </summary>
		public const string Refused = "Activation refused";

		/// <summary>
		/// Asks the server to activate a product with a key. Always refuses.
		/// </summary>
		/// <param name="answer">The server's answer, shown to the user.</param>
		/// <returns>False: the request was refused.</returns>
		public static bool Activate( string productName, int productId, int productVersion1000, string key, out string answer )
		{
			answer = Refused;
			return false;
		}

		/// <summary>
		/// Checks an answer code that was obtained offline for a request code. Always refuses.
		/// </summary>
		/// <param name="answer">The server's answer, shown to the user.</param>
		/// <returns>False: the request was refused.</returns>
		public static bool ActivateOffline( string requestCode, string answerCode, out string answer )
		{
			answer = Refused;
			return false;
		}
	}
}
