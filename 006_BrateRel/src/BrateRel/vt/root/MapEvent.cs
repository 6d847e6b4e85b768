/*
 * String keys for map events sent through the context's dispatcher, such as Background_InitSprite,
 * which BackgroundStartCommand sends.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
namespace BrateRel.vt.root
{

    /// <summary>
    /// マップイベント定義
    /// </summary>
	public class MapEvent  {
		public const string REQUEST_MAP_LOAD = "REQUEST_MAP_LOAD";
		public const string REQUEST_MAP_CHANGE = "REQUEST_MAP_CHANGE";
		public const string Background_MovingStart = "Background_MovingStart";
		public const string Background_InitSprite = "Background_InitSprite";
	}
}
