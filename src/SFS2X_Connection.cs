using Sfs2X;

/// <summary>
/// The connection shared by the scripts; initialized once Connection is set.
/// </summary>
public static class SFS2X_Connection {

	public static SmartFox Connection;

	public static bool IsInitialized {
		get { return Connection != null; }
	}
}
