/*
 * A picture box that keeps the tile it was made for, so a click handler can get that tile back
 * through Brand.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// 一枚の牌を表示する PictureBox: 表示している牌を覚えている
/// </summary>
public sealed class TilePictureBox : PictureBox
{
    private IPositioned brick;

    public TilePictureBox(IPositioned brick)
    {
        this.brick = brick;
    }

    public IPositioned Brand()
    {
        return brick;
    }
}
