/*
 * Data carriers for the limit-break steps. LimitBreakSelectParam carries the base and material
 * unique ids and a transition type through the select, confirm and result models.
 * GarageLimitUpdateCommand reads both ids from LimitResultModel.limitParam when it sends the
 * request. The select and confirm constructors allocate every reference.
 */
using System.Collections.Generic;
namespace BrateRel.vt.root
{
    public class LimitBreakSelectModel
    {
        public List<AllMachine> machineList; // リミットブレイク対象機体リスト
        public LimitBreakSelectParam limitParam; // リミットブレイク対象機体選択パラメータ
        public LimitBreakSelectModel()
        {
            limitParam = new LimitBreakSelectParam();
            machineList = new List<AllMachine>();
        }
    }

    public class LimitBreakConfirmModel
    {
        public LimitBreakSelectParam limitParam;   // リミットブレイク対象機体選択パラメータ
        public AllMachine BaseMachine;             // リミットブレイク対象機体
        public AllMachine MaterialMachine;         // リミットブレイク素材機体
        public LimitBreakConfirmModel()
        {
            limitParam = new LimitBreakSelectParam();
            BaseMachine = new AllMachine();
            MaterialMachine = new AllMachine();
        }
    }

    public class LimitResultModel
    {
        public LimitBreakSelectParam limitParam;   // リミットブレイク対象機体選択パラメータ
        public AllMachine limitMachine;            // リミットブレイク機体
        public int userGold;                       // コイン残高
        public int fromMaxLevel;                    // リミット前最大レベル
        public int toMaxLevel;                      // リミット後最大レベル
        /// <summary>
        /// Unlike the other models here, this constructor allocates nothing, so limitParam and
        /// limitMachine stay null until assigned.
        /// </summary>
        public LimitResultModel() { }
    }

    public class LimitBreakSelectParam
    {
        public string BaseUniqueId = string.Empty;              // リミットブレイク対象機体のユニークID
        public string MaterialUniqueId = string.Empty;          // リミットブレイク素材機体のユニークID
        public LimitSelectType type;                            // 遷移区分 
        /// <summary>
        /// Both ids default to empty strings and type to the enum's default value.
        /// </summary>
        public LimitBreakSelectParam() { }
    }
}
