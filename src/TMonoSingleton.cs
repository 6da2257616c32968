using UnityEngine;

namespace SuperAwesome.Library.Unity
{
    /// <summary>
    /// One instance of T: the scene's own, else a new object that holds one. It is looked up again
    /// once the old one is destroyed.
    /// </summary>
    public class TMonoSingleton<T> : MonoBehaviour where T : TMonoSingleton<T>
    {
        static T m_instance;

        public static T Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = FindObjectOfType<T>();
                    if (m_instance == null)
                    {
                        m_instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                }
                return m_instance;
            }
        }

        public virtual void Initialize()
        {
        }
    }
}
