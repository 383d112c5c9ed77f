using UnityEngine;

/// <summary>
/// 网络图片: the pictures the game loads.
/// </summary>
public static class GameWWW
{
    public delegate void TextureCallback(int ret, Texture2D tex, object arg);

    public static Texture2D GetTexture(string localPath, string url, object arg, TextureCallback callback) { return null; }
}
