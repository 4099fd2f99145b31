/*
 * Holds global settings: frame and camera limits, app naming, URLs for local bundles and remote
 * config, and the current server address, which is set at run time.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using Room;
using Game;
using UnityEngine;

public class GameConst
{
	public static int FRAME_RATE = 60;

	public static int MINIMAP_UPDATE_FRAME = 15;

	public static bool isDebug = false;

	/// <summary>
	/// Points inside the Android package's assets folder, where AssetsManager appends bundle file
	/// names.
	/// </summary>
	public static string LOCAL_URL { get { return "jar:file://" + Application.dataPath + "!/assets/"; } }

	public static string MainURL { get { return "http://game.example/upload/config/"; } }

	/// <summary>
	/// A random number from 0 to 9,999,999 is appended as a query so each request URL differs;
	/// isDebug picks the "_version_android.txt" file instead.
	/// </summary>
	public static string CONFIG_URL { get { if (isDebug) { return MainURL + "_version_android.txt?ran=" + UnityEngine.Random.Range(0, 10000000); } else { return MainURL + "version_android.txt?ran=" + UnityEngine.Random.Range(0, 10000000); } } }

	public static string charge_URL { get { return MainURL + "charge.txt?ran=" + UnityEngine.Random.Range(0, 10000000); } }

	public static string UI_URL { get { return "Game/Prefabs/UI_1136-640/"; } }

	public static string AppName = "APP";

	public static string AppPrefix = AppName + "_";

	public static string Vision = "v2.00";

	public static float OrthographicMinSize = 2f;

	public static float OrthographicMaxSize = 12f;

	public static Vector3 sceenCenter;

	/// <summary>
	/// Computed once, when the class is first initialized, so later screen size changes are not
	/// reflected.
	/// </summary>
	public static Vector3 HalfScreenSize = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);

	public static Quaternion ParallelX = Quaternion.Euler(90f, 0f, 0f);

	private static ServerVO sVO = null;

	public static ServerVO Server
	{
		get
		{
			return sVO;
		}
		set
		{
			sVO = value;
		}
	}


}

public class ServerVO
{
	public string ip;

	public int port;

	public ServerVO(string ip, int port)
	{
		this.ip = ip;
		this.port = port;
	}
}
