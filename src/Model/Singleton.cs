namespace IXVEVO.SCCM.PolicyManagement.Model
{
    /// <summary>
    /// A template for singleton pattern
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class Singleton<T> where T : class ,new()
    {
        /// <summary>
        /// The instance is built in the static initializer on first access, so this is thread-safe.
        /// An exception thrown in T's constructor surfaces as TypeInitializationException on every
        /// later access.
        /// </summary>
        private static T _instance = new T();
        public static T Instance
        {
            get
            {

                return Singleton<T>._instance;
            }
        }

        /// <summary>
        /// The new() constraint requires T to have a public constructor, so nothing here prevents
        /// other instances from being created with new.
        /// </summary>
        protected Singleton()
        {
        }
    }
}
