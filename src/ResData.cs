/*
 * Preloads every Texture2D under Resources path "Data/PlayerCard" into an array, and maps each
 * texture name to its index. GetTex looks up a name through that map. It throws
 * KeyNotFoundException for an unknown name or before Load runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏资源管理器
/// </summary>
public static class ResData
{
    public static Texture2D[] PersonageTex;
    public static Dictionary<string, int> dic = new Dictionary<string, int>();

    /// <summary>
    /// 预加载资源
    /// </summary>
    public static void Load()
    {

        UnityEngine.Object[] _persoanageTex = Resources.LoadAll("Data/PlayerCard", typeof(Texture2D));
        PersonageTex = new Texture2D[_persoanageTex.Length];
        for (int i = 0; i < PersonageTex.Length; i++)
        {
            PersonageTex[i] = _persoanageTex[i] as Texture2D;
            // A repeated name overwrites the earlier entry, so GetTex returns the last texture
            // with that name.
            dic[_persoanageTex[i].name] = i;
        }
    }

    /// <summary>
    /// 创建角色图标
    /// </summary>
    /// <param name="s">获取贴图名</param>
    /// <returns>返回贴图</returns>
    public static Texture2D GetTex(string s)
    {
        return PersonageTex[dic[s]];
    }
}
