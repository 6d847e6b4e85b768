/*
 * Holds a list of machines, created empty so callers can add to it at once.
 */
using System.Collections.Generic;
namespace BrateRel.vt.root
{
    public class GarageMachineListModel
    {
        public List<AllMachine> selectMachineList;

        public GarageMachineListModel()
        {
            selectMachineList = new List<AllMachine>();
        }
    }
}
