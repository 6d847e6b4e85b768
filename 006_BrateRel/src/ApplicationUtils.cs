using UnityEngine;
using Telravel.Http;
using Telravel.Unity.Http;
using Telravel.Json;

/// <summary>
/// アプリケーション全般
/// </summary>
public class ApplicationUtils : MonoBehaviour
{
	#region - MonoBehaviour methods
	/// <summary>
	/// アプリ中断時処理
	/// </summary>
	/// <param name="pauseStatus"></param>
	void OnApplicationPause( bool pauseStatus )
	{
		// Unity passes true when the app goes to the background and false when it returns. Both
		// branches currently do nothing.
		if( pauseStatus )
		{
		}
		else
		{
		}
	}

	/// <summary>
	/// アプリ終了時
	/// </summary>
	void OnApplicationQuit()
	{
	}
	#endregion
}
