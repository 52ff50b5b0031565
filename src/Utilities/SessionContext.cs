namespace Utilities
{
	/// <summary>
	/// The session the activation client talks to the licence server in.
	/// </summary>
	public sealed class SessionContext
	{
		public static readonly SessionContext Default = new SessionContext();

		public static SessionContext N
		{
			get { return Default; }
		}
	}
}
