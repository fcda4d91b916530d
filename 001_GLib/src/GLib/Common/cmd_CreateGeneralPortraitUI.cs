/*
 * Three portrait-UI commands deriving from cmd_AsyncBase. Each declares only an empty constructor,
 * so its type is all it carries.
 */
namespace GLib.Common
{
    public class portraitGetPhonePhoto_Create : cmd_AsyncBase
    {
        public portraitGetPhonePhoto_Create()
        {
 
        }
    }

    public class portraitCreateRole : cmd_AsyncBase
    {
        public portraitCreateRole()
        {
        }
    }

    public class portraitLogin : cmd_AsyncBase
    {
        public portraitLogin()
        {
        }
    }
}
