using UnityEngine;

/// <summary>
/// Holds a single T, built by the static constructor the first time the type is used; Clear swaps
/// in a fresh instance.
/// </summary>
public class Singleton<T> where T : class, new()
{
    #region Singleton

    public static T Instance { get; private set; }

    static Singleton()
    {
        if (Instance == null)
        {
		    Instance = new T();
        }
    }

    #endregion

    public virtual void Clear()
    {
		Instance = null;
        Instance = new T();
    }
}
