/*
 * Keeps the hero's view ID, GameObject, Creature and info ID in one Singleton instance.
 */
using UnityEngine;

namespace GLib.Render
{
    public class DataProvider: Singleton<DataProvider>
    {
        public uint HeroViewID { get; set; }
        public GameObject HeroGO { get; set; }
        public Creature HeroCreature { get; set; }
        public int HeroInfoId { get; set; }
    }



}
