/*
 * Key-value preference store that sends every call to native __Internal functions when running as
 * a WebGL player, and to Unity's PlayerPrefs on other platforms. On WebGL the getters first probe
 * the native store with a sentinel default and read PlayerPrefs instead when the sentinel comes
 * back, so keys absent natively can still be read from PlayerPrefs. SetPath and InitData act only
 * on WebGL and do nothing elsewhere. Setters, deletes, HasKey and Save never fall back, so on
 * WebGL they touch only the native store.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class ZPlayerPrefs : MonoBehaviour {
		
	/// <summary>
	/// Native entry points resolved from the WebGL build itself; every call to them sits behind a
	/// WebGLPlayer check.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _setPath(string path);
    [DllImport ("__Internal")]
    private static extern void _initData();
    [DllImport ("__Internal")]
    private static extern void _setInt(string key, int value);
    [DllImport ("__Internal")]
    private static extern int _getInt(string key);
    [DllImport("__Internal")]
    private static extern int _getInt2(string key, int defaultValue);
    [DllImport("__Internal")]
    private static extern void _setFloat(string key, float value);
    [DllImport("__Internal")]
    private static extern float _getFloat(string key);
    [DllImport("__Internal")]
    private static extern float _getFloat2(string key, float defaultValue);
    [DllImport("__Internal")]
    private static extern void _setString(string key, string value);
    [DllImport("__Internal")]
    private static extern string _getString(string key);
    [DllImport("__Internal")]
    private static extern string _getString2(string key, string defaultValue);
    [DllImport("__Internal")]
    private static extern bool _hasKey(string key);
    [DllImport("__Internal")]
    private static extern void _deleteKey(string key);
    [DllImport("__Internal")]
    private static extern void _deleteAll();
    [DllImport("__Internal")]
    private static extern void _save();
    public static void SetPath()
    {
        // Points the native store at a file under persistentDataPath.
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            _setPath(Application.persistentDataPath + "/GameArchiver.cwa");
            Debug.Log("SetPath");
        }
    }
    public static void InitData()
    {
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            _initData();
            Debug.Log("initData");
        }
    }

    public static void SetInt(string key, int value)
    {
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            _setInt(key, value);
        }
        else
        {
            PlayerPrefs.SetInt(key, value);
        }
    }

    public static int GetInt(string key)
    {
        if (Application.platform == RuntimePlatform.WebGLPlayer){
            // -1 is the probe sentinel: when the native lookup returns it, the value comes from
            // PlayerPrefs, which yields 0 for a missing key; otherwise a second native call reads
            // the stored int.
            if (_getInt2(key, -1) == -1)
            {
                return PlayerPrefs.GetInt(key);
            }
            else
            {
                return _getInt(key);
            }
        }
        else
        {
            return PlayerPrefs.GetInt(key);
        }
    }
    public static int GetInt(string key, int defaultValue)
    {
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            // Same -1 probe; a native hit is read again with the caller's default, and a miss
            // falls back to PlayerPrefs with that default.
            if (_getInt2(key, -1) == -1)
            {
                return PlayerPrefs.GetInt(key,defaultValue);
            }
            else
            {
                return _getInt2(key, defaultValue);
            }
        }
        else
        {
            return PlayerPrefs.GetInt(key,defaultValue);
        }
    }
    public static void SetFloat(string key, float value)
    {
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            _setFloat(key, value);
        }
        else
        {
            PlayerPrefs.SetFloat(key, value);
        }
    }

    public static float GetFloat(string key)
    {
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            // -1 is passed as the float default and compared exactly, so the probe works like
            // GetInt's.
            if (_getFloat2(key, -1) == -1)
            {
                return PlayerPrefs.GetFloat(key);
            }
            else
            {
                return _getFloat(key);
            }
        }
        else
        {
            return PlayerPrefs.GetFloat(key);
        }
    }

    public static float GetFloat(string key, float defaultValue)
    {
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            // Float version of the two-step probe in GetInt(key, defaultValue).
            if (_getFloat2(key, -1) == -1)
            {
                return PlayerPrefs.GetFloat(key,defaultValue);
            }
            else
            {
                return _getFloat2(key, defaultValue);
            }
        }
        else
        {
            return PlayerPrefs.GetFloat(key, defaultValue);
        }
    }
    public static void SetString(string key, string value)
    {
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            _setString(key, value);
        }
        else
        {
            PlayerPrefs.SetString(key, value);
        }
    }

    public static string GetString(string key)
    {
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            // An empty-string result from the probe sends the read to PlayerPrefs, whose
            // missing-key default is also empty.
            if (_getString2(key, string.Empty).Equals(string.Empty))
            {
                return PlayerPrefs.GetString(key);
            }
            else
            {
                return _getString(key);
            }
        }
        else
        {
            return PlayerPrefs.GetString(key);
        }
    }

    public static string GetString(string key, string defaultValue)
    {
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            // Probes with an empty default; only a non-empty native result is read again with
            // defaultValue.
            if (_getString2(key,string.Empty).Equals(string.Empty))
            {
                return PlayerPrefs.GetString(key,defaultValue);
            }
            else
            {
                return _getString2(key,defaultValue);
            }
        }
        else
        {
            return PlayerPrefs.GetString(key,defaultValue);
        }
    }
    public static void Save()
    {
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            // On WebGL only the native store is flushed; PlayerPrefs.Save is not called there.
            _save();
        }
        else
        {
            PlayerPrefs.Save();
        }
    }
    public static bool HasKey(string key)
    {
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            // Checks only the native store, unlike the getters, which also consult PlayerPrefs.
            return _hasKey(key);
        }
        else
        {
            return PlayerPrefs.HasKey(key);
        }
    }

    public static void DeleteKey(string key)
    {
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            // Removes the key from the native store only; a copy in PlayerPrefs stays readable
            // through the getters' fallback.
            _deleteKey(key);
        }
        else
        {
            PlayerPrefs.DeleteKey(key);
        }
    }

    public static void DeleteAll()
    {
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            // Clears only the native store on WebGL.
            _deleteAll();
        }
        else
        {
            PlayerPrefs.DeleteAll();
        }
    }
}
