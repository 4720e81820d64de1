using System;
using System.Windows.Forms;

internal static class Program
{
    /// <summary>
    /// 卓を開き、一人対コンピュータ三人の牌局を載せる
    /// </summary>
    [STAThread]
    private static void Main(string[] args)
    {
        Application.EnableVisualStyles();
        MahjongTableForm form = new MahjongTableForm();
        new LocalGameController(form);
        Application.Run(form);
    }
}
