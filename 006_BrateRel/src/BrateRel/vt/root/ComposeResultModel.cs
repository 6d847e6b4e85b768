/*
 * Data carriers for the garage compose flow, for parts and for machines. Each request or confirm
 * model pairs a GarageComposeParam, which holds the base item's id and the chosen material ids,
 * with the base record and the material list. Each result model keeps the base record from before
 * and after, plus the gold cost. Constructors create every reference, so callers can fill fields
 * without null checks. The compose services then replace BasePart or BaseMachine with a
 * FirstOrDefault lookup, which can be null.
 */
namespace BrateRel.vt.root
{
    public class GaragePartComposeModel
    {
        public GarageComposeParam comparam;
        public AllParts BasePart;
        public System.Collections.Generic.List<AllParts> selctPartsList;

        public GaragePartComposeModel()
        {
            comparam = new GarageComposeParam();
            BasePart = new AllParts();
            selctPartsList = new System.Collections.Generic.List<AllParts>();
        }
    }

    public class ComposeResultModel
    {
        public GarageComposeParam comparam;
        public AllParts BaseOldPart;
        public AllParts BaseNewPart;
        public int costUserGold;

        public ComposeResultModel()
        {
            comparam = new GarageComposeParam();
            BaseOldPart = new AllParts();
            BaseNewPart = new AllParts();
        }
    }

    public class GarageMachineComposeModel
    {
        public GarageComposeParam comparam;
        public AllMachine BaseMachine;
        public System.Collections.Generic.List<AllMachine> selctMachineList;

        public GarageMachineComposeModel ()
        {
            comparam = new GarageComposeParam();
            BaseMachine = new AllMachine();
            selctMachineList = new System.Collections.Generic.List<AllMachine>();
        }
    }

    public class MachineComposeResultModel
    {
        public GarageComposeParam comparam;
        public AllMachine BaseOldMachine;
        public AllMachine BaseNewMachine;
        public int costUserGold;

        public MachineComposeResultModel ()
        {
            comparam = new GarageComposeParam();
            BaseOldMachine = new AllMachine();
            BaseNewMachine = new AllMachine();
        }
    }

    public class GarageComposeParam
    {
        /// <summary>
        /// Not initialised by the constructor, so it stays null until a caller sets it; only the id
        /// list is created.
        /// </summary>
        public string mainUniqueId;
        public System.Collections.Generic.List<string> selectedUniqueId;

        public GarageComposeParam()
        {
            selectedUniqueId = new System.Collections.Generic.List<string>();
        }
    }

    public class GarageErroSelectModel
    {
        /// <summary>
        /// Starts at int.MinValue rather than 0 until a code is assigned.
        /// </summary>
        public int ErroCode = int.MinValue;
    }
}
