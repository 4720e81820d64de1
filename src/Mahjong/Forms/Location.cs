/// <summary>
/// 试算时的位置: 赢家、圈风、当前查看的位置
/// </summary>
public sealed class Location
{
    private location winner;
    private location current;

    public Location(location winner)
    {
        this.winner = winner;
        this.current = winner;
    }

    public location getWinner() { return winner; }
    /// <summary>
    /// The round wind is always East, whatever the winner is.
    /// </summary>
    public location getRoundWind() { return location.East; }
    public location getCurrent() { return current; }

    /// <summary>
    /// 按东南西北的顺序换到下一个位置
    /// </summary>
    public void AnotherLocationRight()
    {
        // Steps North, East, South, West and back to North. For example, West (3) gives 4 % 4 = 0,
        // which is North.
        current = (location)(((int)current + 1) % 4);
    }
}
