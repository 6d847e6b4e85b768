/*
 * Holds inbox list layout, prefab and sprite paths and names, and paging settings: ten entries per
 * page, with the page number and page id both starting at the string "1".
 */
namespace BrateRel.vt.root
{
		public class InboxConst
		{
				public const float ButtonSizeHeight 		    = 110.0f;
				public const int ButtonDefaultViewCount			= 3;

				/// <summary>
				/// Both path constants end in a slash, so a prefab or sprite name can be appended
				/// directly.
				/// </summary>
				public const string InboxPrefabPath				= "Prefabs/Inbox/";
				public const string PresentPrefab				= "GiftData";
				public const string	InboxFriendData				= "InboxFriendData";
				public const string InboxSpritePath			    = "Sprite/Inbox/";
				public const string	PresentStar					= "Present_star";
				public const string	PresentGold					= "Present_gold";
				public const string	PresentVitality				= "Present_vitality";
				public const int OnePageCount					= 10;
				public const string PageSepartor				= "/";

				public const int AlertLimitCount				= 450;

				public const string DefaultPageNumber			= "1";//    For display 1 page
				public const string DefaultPageId				= "1";//Paging start
		}
}
