/*
 * Property bag for a parts compose screen: a base part id string, the full and detail part lists,
 * a parent record and the gold amount, all null or zero until set.
 */
using System.Collections.Generic;

namespace BrateRel.vt.root
{
    public class ComposeModel
    {
        //ベース改造パーツ
        public string holdParts { get; set; }
        //全改造パーツリスト
        public List<AllParts> allPartsList { get; set; }
        //所持金
        public int userGold { get; set; }
        //合体元のユーザーアイテムデータ
        public AllParts reinforceParent { get; set; }
        //ベースアイテムデータ
        public List<AllParts> detailPartsList { get; set; }

    }
}
