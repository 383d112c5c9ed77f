using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// 网络图片: a picture is answered from its local path when it is there; else it is fetched from its
/// url in a coroutine, saved there, and handed to the callback (0 and the picture, or 1 when the
/// fetch fails).
/// </summary>
public static class GameWWW
{
    public delegate void TextureCallback(int ret, Texture2D tex, object arg);

    public static Texture2D GetTexture(string localPath, string url, object arg, TextureCallback callback)
    {
        if (File.Exists(localPath))
            return Load(File.ReadAllBytes(localPath));
        UIManage.Self.StartCoroutine(fetch(localPath, url, arg, callback));
        return null;
    }

    static Texture2D Load(byte[] data)
    {
        Texture2D tex = new Texture2D(2, 2);
        tex.LoadImage(data);
        return tex;
    }

    static IEnumerator fetch(string localPath, string url, object arg, TextureCallback callback)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            callback(1, null, arg);
            yield break;
        }
        Directory.CreateDirectory(Path.GetDirectoryName(localPath));
        File.WriteAllBytes(localPath, www.bytes);
        callback(0, Load(www.bytes), arg);
    }
}
