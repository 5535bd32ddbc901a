/// <summary>
/// The session's switches; the login sets them.
/// </summary>
public static class StaticSwitches {

	public static bool mode_monoplayer;
	public static string avatarName;
	public static int sfs_id;
	public static string levelCode;
	public static string langue;
	public static bool HitWebScreen;
}
