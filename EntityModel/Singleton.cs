/*
 * Gives one shared T per closed generic type, built by T's parameterless constructor in the nested
 * class's type initializer. That initializer runs at most once; the lock only wraps reading the
 * field.
 */
namespace LANDAVEL.Client.EntityModel
{
    public class Singleton<T>
       where T : new()
    {
        Singleton()
        {
        }

        public static T Instance
        {
            get
            {
                lock (locker)
                {
                    return SingletonCreator.instance;
                }
            }
        }

        private static readonly object locker = new object();
        class SingletonCreator
        {
            internal static readonly T instance = new T();
        }
    }
}
