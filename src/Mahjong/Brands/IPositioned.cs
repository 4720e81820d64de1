/*
 * The tile view used across the game: fixed kind, name and number, with settable meld row, column,
 * origin and face state.
 */
using System;

/// <summary>
/// 一枚の牌: 種類、数字、面子(row)、捨て牌の評価(column)、出所、表裏
/// </summary>
public interface IPositioned
{
    string GetKind();
    string GetName();
    int GetNumber();
    int GetRow();
    void SetRow(int row);
    int GetColumn();
    void SetColumn(int column);
    location GetLocation();
    void SetLocation(location from);
    bool IsVisible();
    void SetVisible(bool visible);
}
