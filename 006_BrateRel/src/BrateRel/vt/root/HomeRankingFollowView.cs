/*
 * Fills four horizontal ranking lists (friends, followers, following and global) from an
 * AllRankingInfo, and handles the back button. init builds the RankingParameters and refreshes the
 * player's own entry through me, and unInit clears the parameters. The static allRankingInfo keeps
 * the last data received, so ResetRankingViewData can redraw without a new event.
 */
using UnityEngine;
using UnityEngine.UI;
using Telravel;
namespace BrateRel.vt.root
{
	public class HomeRankingView : HomeRankingBase
	{
		public static AllRankingInfo allRankingInfo;

	    internal void init()
	    {
		    rankingParameters=new RankingParameters();
	        me.CreateOrUpdateMe();
	    }

        internal void unInit()
        {
            rankingParameters = null;
        }

		public void ResetRankingViewData()
		{
			InitRankingViewData(HomeRankingView.allRankingInfo);
		}

		public void InitRankingViewData(AllRankingInfo allRankingInfo)
		{
			// Every list is emptied first, so a redraw never stacks items on old ones, and a list
			// whose data is null stays empty.
			friendlist.DestroyItems ();
			followerlist.DestroyItems ();
			followinglist.DestroyItems ();
			globallist.DestroyItems ();

			rankingParameters.noRankingData.gameObject.SetActive (false);

			// Only the error code "0000" counts as success. Any other code shows the no-data label
			// and leaves all four lists empty.
			if (allRankingInfo.errorInfo.errorCode == "0000") 
			{
				if (null!=allRankingInfo.allRankingDatas.friendsRanking) 
				{
					friendlist.InitItem<RankingItem>();
					// Each list shows at most seven entries: a ranking of 10 gives 7 items, and a
					// ranking of 4 gives 4.
					var rankingFriendsLength=(7<allRankingInfo.allRankingDatas.friendsRanking.Length)?7:allRankingInfo.allRankingDatas.friendsRanking.Length;
					for (int i = 0; i < rankingFriendsLength; i++) 
					{			
						friendlist.AddItem<HomeRankingInfo>(allRankingInfo.allRankingDatas.friendsRanking[i]);
					}
					// Items are laid out in steps of the list's itemWidth starting at offset 0.
					// The same pattern repeats for the other three lists.
					ForAutoStep step=new ForAutoStep(null,friendlist.itemWidth);
					step.offset=0;
					friendlist.LayoutItem(step,savePosition:true);
				}

				if (null != allRankingInfo.allRankingDatas.followerRanking)
				{
					followerlist.InitItem<RankingItem>();
					var rankingFollowerLength=(7<allRankingInfo.allRankingDatas.followerRanking.Length)?7:allRankingInfo.allRankingDatas.followerRanking.Length;
					for (int i = 0; i < rankingFollowerLength; i++) 
					{
						followerlist.AddItem<HomeRankingInfo>(allRankingInfo.allRankingDatas.followerRanking[i]);
					}
					ForAutoStep step=new ForAutoStep(null,followerlist.itemWidth);
					step.offset=0;
					followerlist.LayoutItem(step,savePosition:true);
				}

				if (null!=allRankingInfo.allRankingDatas.followingRanking) 
				{
					followinglist.InitItem<RankingItem>();
					var rankingFollowingLength=(7<allRankingInfo.allRankingDatas.followingRanking.Length)?7:allRankingInfo.allRankingDatas.followingRanking.Length;
					for(int i=0;i<rankingFollowingLength;i++)
					{
						followinglist.AddItem<HomeRankingInfo>(allRankingInfo.allRankingDatas.followingRanking[i]);
					}
					ForAutoStep step=new ForAutoStep(null,followinglist.itemWidth);
					step.offset=0;
					followinglist.LayoutItem(step,savePosition:true);
				}

				if (null!=allRankingInfo.allRankingDatas.globalRanking)
				{
					globallist.InitItem<RankingItem>();
					var rankingGlobalLength=(7<allRankingInfo.allRankingDatas.globalRanking.Length)?7:allRankingInfo.allRankingDatas.globalRanking.Length;
					for(int i=0;i<rankingGlobalLength;i++)
					{
						globallist.AddItem<HomeRankingInfo>(allRankingInfo.allRankingDatas.globalRanking[i]);
					}
					ForAutoStep step=new ForAutoStep(null,globallist.itemWidth);
					step.offset=0;
					globallist.LayoutItem(step,savePosition:true);
				}
			} 
			else
			{
				rankingParameters.noRankingData.gameObject.SetActive (true);
			}
		}

		public void OnBackHomeStart()
		{
            dispatcher.Dispatch(SoundEvent.PlaySE, "SE047");
			// SetHomeActive receives the ranking canvas, and the canvas is then also deactivated
			// directly.
			SetHomeActive (RootBaseModel.rankingCanvas);
			RootBaseModel.rankingCanvas.gameObject.SetActive(false);
		}

	}
}
