/*
 * Data holder for master constants: count caps for machines, racers and parts, performance
 * maximums, limit values used in speed, brake and cornering calculations, an apply mode and an
 * invite code ID, with no behavior of its own.
 */
namespace BrateRel.vt.root
{
	public class MasterConstData
	{
		public int machineMaxNumber;
		public int racerMaxNumber;
		public int partsMaxNumber;
		public int maxRoller;	//ローラー回転性能最大値
		public int maxTire;		//タイヤ滑り性能最大値
		public int maxTyre;			//タイヤタイプ最大値
		public int maxEngine;		//エンジン回転性能最大値
		public double maxSpeedLimit;	//ブレーキタップ解除によるスピード解除最大値
		public double weightLimit;	//重量リミット値
		public double accelerateLimit; //加速力リミット値
		public double batteryFuelLimit; //電池＆燃料ブレーキパラメータ計算制御値
		public double maxTapSpeedLimit; //操作スピード最大リミット値
		public double maxTapAccelerateLimit; //操作加速力最大リミット値
		public double corneringLimit;	//4WDの時のコーナーリミット値
		public int applyModel;		//申込モード
		// 招待コードID
		public string invitedCodeID = string.Empty;
	}
}
