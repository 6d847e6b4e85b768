/*
 * Holds the asset bundle catalogue in a single model: category lists of bundleInfo entries, each a
 * key name paired with an asset version, plus app version, download and star counters. CourseInfo
 * adds a course type and a drop flag to that key and version pair. The constructor gives every
 * list an empty instance, so callers can add entries straight away.
 */
using UnityEngine;
using System.Collections.Generic;

namespace  BrateRel.vt.root
{
    public class AssetBundleModle
    {
    	/**
		* サーバ起動時に一時ダウンロードが必要な情報
		*/
		public string invitedCodeID = string.Empty;
		public int moveToScenes;
		
		//metaファイル取得に必要な情報
		public string assetBundleUrl;
		public string iosAppVersion;
		public string androidAppVersion;
		public int iosAppDownload;
		public int androidAppDownload;
		public int isNoticeFlag;
		public int userBuyStar;
		public int userFreeStar;
		//複数車の部品リスト
		public List<string> defaultPartsList;
		
		//Course情報
		public List<bundleInfo> mapCourseList;
		public List<bundleInfo> mapCourseSpriteList;
		public List<bundleInfo> mapEventSpriteList;
		
		//すべての持ってる車情報(種類、パーツ、キャラクター)
		public List<bundleInfo> carModelList;
		public List<bundleInfo> carPartsTireList;
		public List<bundleInfo> carPartsRollerList;
		public List<bundleInfo> carPartsWheelList;
		public List<bundleInfo> carPartsBumperList;
		public List<bundleInfo> carPartsMotorList;
		public List<bundleInfo> carPartsBearingList;
		public List<bundleInfo> carCharacterList;
		public List<bundleInfo> carSkillEffectList;
		public List<bundleInfo> carLogoList;
		public List<bundleInfo> carAnimatorList;

		/**
		 * データ通信用
		 * 
		 */
		public AssetBundleModle()
		{
			// All fifteen lists are created here, so none of them is null after construction;
			// invitedCodeID starts as an empty string, and the other strings stay null until they
			// are assigned.
			iosAppDownload = 0;
			androidAppDownload = 0;
			defaultPartsList = new List<string>();
			mapCourseList = new List<bundleInfo>();
			mapCourseSpriteList = new List<bundleInfo>();
			mapEventSpriteList = new List<bundleInfo>();
			carModelList = new List<bundleInfo>();
			carPartsTireList = new List<bundleInfo>();
			carPartsRollerList= new List<bundleInfo>();
			carPartsWheelList = new List<bundleInfo>();
			carPartsBumperList = new List<bundleInfo>();
			carPartsMotorList = new List<bundleInfo>();
			carPartsBearingList = new List<bundleInfo>();
			carCharacterList = new List<bundleInfo>();
			carSkillEffectList = new List<bundleInfo>();
			carLogoList = new List<bundleInfo>();
			carAnimatorList = new List<bundleInfo>();
		}

    }

	public class bundleInfo
	{
		public string keyName;
		public int assetVersion;
		
		/// <summary>
		/// Leaves keyName null and assetVersion at zero until the fields are set directly.
		/// </summary>
		public bundleInfo(){
		}
		
		/// <summary>
		/// keyId is stored as keyName and version as assetVersion.
		/// </summary>
		public bundleInfo(string keyId, int version){
			keyName = keyId;
			assetVersion = version;
		}
	}
	
	public class CourseInfo
	{
		public string keyName;
		public int assetVersion;
		public int courseType;
		public int isDropFlag;
		
		/// <summary>
		/// Leaves keyName null and all three ints at zero until they are assigned.
		/// </summary>
		public CourseInfo(){
		}
		
		/// <summary>
		/// Each argument goes into its matching field; keyId becomes keyName and version becomes
		/// assetVersion.
		/// </summary>
		public CourseInfo(string keyId, int version, int courseType, int isDropFlag){
			this.keyName = keyId;
			this.assetVersion = version;
			this.courseType = courseType;
			this.isDropFlag = isDropFlag;
		}
	}
}
