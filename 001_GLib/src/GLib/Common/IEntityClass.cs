/*
 * Type checks on an entity's class, plus its raw class value.
 */
using UnityEngine;

namespace GLib.Common
{
    public interface IEntityClass
    {
        bool IsPerson();

        bool IsMonster();

        bool IsCreature();

        bool IsBox();

        bool IsTrap();

        bool IsTank();

        uint Class();
    }
}
