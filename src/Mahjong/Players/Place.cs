/*
 * Maps each seat to its screen side through four reassignable, serializable seat fields.
 */
using System;

/// <summary>
/// 画面の上下左右に座っている席 (Down はこの画面のプレイヤー)
/// </summary>
[Serializable]
public sealed class Place
{
    public location Up = location.West;
    public location Down = location.East;
    public location Left = location.South;
    public location Right = location.North;

    /// <summary>
    /// 席が画面のどの辺にあるか
    /// </summary>
    public location getRealPlace(location where)
    {
        // First match wins in the order Up, Right, Down, Left; with the defaults, East matches
        // Down and returns South, and an unmatched seat returns Table.
        if (where == Up)
        {
            return location.North;
        }
        if (where == Right)
        {
            return location.East;
        }
        if (where == Down)
        {
            return location.South;
        }
        if (where == Left)
        {
            return location.West;
        }
        return location.Table;
    }
}
