/// <summary>
/// One listed player.
/// </summary>
public class Player {

	public string username;
	public string sfs_ID;
}
