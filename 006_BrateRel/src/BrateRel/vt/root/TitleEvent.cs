/*
 * String keys for title-scene events sent through the event dispatcher. Each value equals its
 * constant's name, so dispatchers and listeners must use these constants to match.
 */
namespace BrateRel.vt.root
{
public class TitleEvent
{
    //タイトル表示
    public const string Title_Open = "Title_Open";
	//OPムービー
	public const string Title_MovieOpening = "Title_MovieOpening";
    //シーンで使用するSEを再生
    public const string Title_PlaySE = "Title_PlaySE";
    //シーンで使用するVOICEを再生
    public const string Title_PlayVoice = "Title_PlayVoice";
    //シーンで使用するBGMを再生
    public const string Title_PlayBGM = "Title_PlayBGM";
	//お知らせ表示
	public const string Title_NoticeOpen = "Title_NoticeOpen";
	//お知らせを閉じる
	public const string Title_NoticeWindowClose = "Title_NoticeWindowClose";
	//コンテンツアセットをダウンロード
	public const string Title_AssetDownload = "Title_AssetDownload";
	//お知らせデータ
	public const string Title_NoticeData = "Title_NoticeData";
}
}
