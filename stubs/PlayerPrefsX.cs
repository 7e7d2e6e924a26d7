// Stand-in for the PlayerPrefsX helper asset: vectors and rotations kept in PlayerPrefs, each
// value as text under exactly its own key.
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetVector3(string key, Vector3 value)
    {
        Set(key, value.x, value.y, value.z);
    }

    public static Vector3 GetVector3(string key, Vector3 defaultValue)
    {
        float[] f = Get(key);
        return f == null ? defaultValue : new Vector3(f[0], f[1], f[2]);
    }

    public static void SetQuaternion(string key, Quaternion value)
    {
        Set(key, value.x, value.y, value.z, value.w);
    }

    public static Quaternion GetQuaternion(string key, Quaternion defaultValue)
    {
        float[] f = Get(key);
        return f == null ? defaultValue : new Quaternion(f[0], f[1], f[2], f[3]);
    }

    private static void Set(string key, params float[] values)
    {
        PlayerPrefs.SetString(key, string.Join(";", values.Select(v => v.ToString("R", CultureInfo.InvariantCulture))));
    }

    private static float[] Get(string key)
    {
        if (!PlayerPrefs.HasKey(key))
            return null;
        return PlayerPrefs.GetString(key).Split(';').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
    }
}
