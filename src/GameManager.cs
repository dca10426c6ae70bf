/// <summary>
/// One shared instance, made on first use of Instance, holding two game-wide flags.
/// </summary>
public class GameManager {
	private static GameManager instance = null;

	public bool b_IsFirstTime;
	public bool b_ExitDialogEnable;

	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}
	}
}
