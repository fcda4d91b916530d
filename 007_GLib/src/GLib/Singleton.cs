/*
 * Exposes one shared T per closed generic type, built once by the static initializer.
 */
namespace GLib
{
    public class Singleton<T> where T : new()
    {
        public static T Instance
        {
            get { return instance; }
        }

        protected static T instance = new T();
    }
}
