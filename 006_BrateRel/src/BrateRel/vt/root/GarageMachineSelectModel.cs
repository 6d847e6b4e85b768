/*
 * Model for choosing a deck machine: the machines on offer and a change record holding the deck
 * machine before and after. Constructors allocate every member, and GarageSelectService then
 * points both ends of the change at the current pending deck machine.
 */
using System.Collections.Generic;
namespace BrateRel.vt.root
{
    public class GarageMachineSelectModel
    {
        public List<AllMachine> garageMachineList;
        public DeckMachineChange selectedMachine;
        public GarageMachineSelectModel()
        {
            selectedMachine = new DeckMachineChange();
            garageMachineList = new List<AllMachine>();
        }
    }

    public class DeckMachineChange
    {
        public DeckMachine DeckMachineFrom;
        public DeckMachine DeckMachineTo;

        public DeckMachineChange()
        {
            DeckMachineFrom = new DeckMachine();
            DeckMachineTo = new DeckMachine();
        }
    }
}
