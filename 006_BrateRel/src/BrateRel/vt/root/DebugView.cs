/*
 * Debug panel behaviour: it edits the profile's gold, vitality and star values from three text
 * fields, and previews a car part sprite picked in a combo box for the entered master id. It needs
 * DebugBaseView.Init to have filled debugWindow and both combo boxes first.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using System;

namespace BrateRel.vt.root
{
	public class DebugView : DebugBaseView
	{
        public void OnClickOpenDebug()
        {
            Debug.Log("Click open!" + debugWindow);
            ComponentUtils.SetActiveTransform(debugWindow, true);
        }

        public void OnClickCloseDebug()
        {
            ComponentUtils.SetActiveTransform(debugWindow, false);
        }

        /// <summary>
        /// A field is written only when it is non-empty and parses to a non-zero value, so "" or
        /// "0" keeps the current value while "-5" is stored. Text that is not an integer makes
        /// Convert.ToInt32 throw, and any field written before that point stays written.
        /// </summary>
        public void OnClickUpdateResources()
        {
            if (gold.text != string.Empty && Convert.ToInt32(gold.text) != 0)
            {
                HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold = Convert.ToInt32(gold.text);
            }

            if (vitality.text != string.Empty && Convert.ToInt32(vitality.text) != 0)
            {
                HomeManageSingleton.Instance().homeManageModel.profileInfo.vitality = Convert.ToInt32(vitality.text);
            }

            if (start.text != string.Empty && Convert.ToInt32(start.text) != 0)
            {
                HomeManageSingleton.Instance().homeManageModel.profileInfo.userStar = Convert.ToInt32(start.text);
            }
        }

        public void OnClickUpdatePresent()
        {
            int modelIndex = comboBox.SelectedIndex;
        }

        /// <summary>
        /// Maps the selected caption to a part number from 1 (Motor) to 8 (Loago) and asks
        /// RootManageSingleton for that sprite of the MasterId text. A caption outside the eight
        /// cases leaves the image unchanged.
        /// </summary>
        public void OnClickSpiteShow()
        {
            ComboBoxItem item = spriteComboBox.Items[spriteComboBox.SelectedIndex];

            string strMasterId = MasterId.text;

            switch (item.Caption)
            {
                case "Motor":
                    spiteImage.sprite = RootManageSingleton.Instance().GetCarSprite(strMasterId, "sprite", 1);
                    break;

                case "Bumper":
                    spiteImage.sprite = RootManageSingleton.Instance().GetCarSprite(strMasterId, "sprite", 2);
                    break;

                case "Roller":
                    spiteImage.sprite = RootManageSingleton.Instance().GetCarSprite(strMasterId, "sprite", 3);
                    break;

                case "Bearing":
                    spiteImage.sprite = RootManageSingleton.Instance().GetCarSprite(strMasterId, "sprite", 4);
                    break;

                case "Tire":
                    spiteImage.sprite = RootManageSingleton.Instance().GetCarSprite(strMasterId, "sprite", 5);
                    break;

                case "Wheel":
                    spiteImage.sprite = RootManageSingleton.Instance().GetCarSprite(strMasterId, "sprite", 6);
                    break;

                case "Machine":
                    spiteImage.sprite = RootManageSingleton.Instance().GetCarSprite(strMasterId, "sprite", 7);
                    break;

                case "Loago":
                    spiteImage.sprite = RootManageSingleton.Instance().GetCarSprite(strMasterId, "sprite", 8);
                    break;

            }
        }
    }
}
