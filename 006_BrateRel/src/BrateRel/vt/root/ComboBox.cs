using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Drop-down list of the debug view: its entries and the one selected.
    /// </summary>
    public class ComboBox : MonoBehaviour
    {
        public ComboBoxItem[] Items = new ComboBoxItem[0];

        public int SelectedIndex;
    }
}
