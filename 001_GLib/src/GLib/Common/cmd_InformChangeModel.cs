/*
 * Carries one menu navigation id and derives from no command base.
 */
namespace GLib.Common
{
    public class cmd_InformChangeModel
    {
       public int meunNavigationId;  
    }
}
