/// <summary>
/// 席: 北 東 南 西、それに卓 (牌山)
/// </summary>
public enum location
{
    North = 0,
    East = 1,
    South = 2,
    West = 3,
    Table = 4
}
