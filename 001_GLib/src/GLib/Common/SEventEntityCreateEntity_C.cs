/*
 * Entity creation event payload holding the new entity's long uid.
 */
namespace GLib.Common
{
    public struct SEventEntityCreateEntity_C
    {
        public long uidEntity;           //实体唯一ID
    }
}
