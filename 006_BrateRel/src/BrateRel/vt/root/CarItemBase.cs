/*
 * Holds shared state for a car-item view: pickup distance thresholds for the player car and for
 * the NPC car, per-car lists of medal and battery transforms, car and animator references, and
 * regeneration counters. It also provides a teardown that empties those lists.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using System.Collections.Generic;
using UnityEngine;

namespace BrateRel.vt.root
{
    public class CarItemBase : View
    {
        /// <summary>
        /// The larger "move" distances (15) sit beside smaller plain distances (8) for each item
        /// kind.
        /// </summary>
        protected float getMoveMedalDistance = 15;
        protected float getMoveBatteryDistance = 15;
        protected float getMedalDistance = 8;
        protected float getBatteryDistance = 8;

        /// <summary>
        /// The same defaults are repeated for the NPC car, so each car's thresholds can be tuned
        /// separately.
        /// </summary>
        protected float npcGetMoveMedalDistance = 15;
        protected float npcGetMoveBatteryDistance = 15;
        protected float npcGetMedalDistance = 8;
        protected float npcGetBatteryDistance = 8;

        protected List<Transform> MainMedalList;
        protected List<Transform> MainBatteryList;

        protected Transform mainCar;
        protected Transform npcCar;


        protected CarView carMainView;
        protected CarView carNPCView;

        protected Animator skillWhiteDonutAnima;
        protected Animator batteryWhiteAnima;

        protected int batteryRegeneration;
        protected int machineSkillRegeneration;
        protected List<Transform> NPCMedalList;
        protected List<Transform> NPCBatteryList;
        protected int batteryNpcRegeneration;
        protected int machineNpcSkillRegeneration;

        [Inject]
        public IEventDispatcher dispatcher { get; set; }

        /// <summary>
        /// Each list is null-checked because it may never have been assigned. Clear empties a list
        /// but keeps the list object itself.
        /// </summary>
        public void unInit()
        {
            if (MainMedalList != null)
            {
                MainMedalList.Clear();
            }
            if (MainBatteryList != null)
            {
                MainBatteryList.Clear();
            }
            if (NPCMedalList != null)
            {
                NPCMedalList.Clear();
            }
            if (NPCBatteryList != null)
            {
                NPCBatteryList.Clear();
            }
        }
    }
}
