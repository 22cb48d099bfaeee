/// <summary>
/// Settings that the screens share for the whole run. FPS is the measured frame rate, handed in
/// by the part of the game that measures it.
/// </summary>
public static class Global {
	public static int MONEY;
	public static int GOLD;
	public static int SFX;
	public static int Vibration;
	public static int LANGUAGE;
	public static int blood;
	public static int Graphics;
	public static int FishCnt;
	public static int GunSpeed;
	public static float FPS;
}
