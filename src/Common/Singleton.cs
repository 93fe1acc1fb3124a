namespace Common
{
    /// <summary>
    /// One shared instance of T, made on first use.
    /// </summary>
    public class Singleton<T> where T : new()
    {
        static T s_instance;

        public static T singleton
        {
            get
            {
                if (s_instance == null) s_instance = new T();
                return s_instance;
            }
        }
    }
}
