/*
 * Carries one claim question: the six flags say which choices are open, and Brand is the tile in
 * question. Because it is serializable, it can be written along with other game data.
 */
using System;

/// <summary>
/// 鳴きの選択肢とその答え
/// </summary>
[Serializable]
public sealed class CheckUser
{
    public CheckUser(bool chow, bool pong, bool kong, bool darkKong, bool win, bool pass, IPositioned brand)
    {
        Chow = chow;
        Pong = pong;
        Kong = kong;
        DarkKong = darkKong;
        Win = win;
        Pass = pass;
        Brand = brand;
    }

    public bool Chow { get; set; }
    public bool Pong { get; set; }
    public bool Kong { get; set; }
    public bool DarkKong { get; set; }
    public bool Win { get; set; }
    public bool Pass { get; set; }
    public IPositioned Brand { get; set; }
}
