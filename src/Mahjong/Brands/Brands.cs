/*
 * Holds the serializable tile classes: an abstract base storing a tile's number, meld row, column,
 * origin and face state, and five kinds that differ only in the kind text read from Settings, with
 * word tiles also naming each number. A new tile sits at location Table, face down, in row 0. Game
 * code then changes those fields in place rather than making new tiles.
 */
using System;
using Mahjong.Properties;

namespace Mahjong.Brands
{
    /// <summary>
    /// 五種類の牌に共通する部分
    /// </summary>
    [Serializable]
    public abstract class Brand : IPositioned
    {
        /// <summary>
        /// Fixed at construction; there is no setter.
        /// </summary>
        private int number;
        /// <summary>
        /// 0 means the tile is still concealed; GameController.Meld gives melds rows 1 and up.
        /// </summary>
        private int row;
        private int column;
        private location from = location.Table;
        private bool visible;

        protected Brand(int number)
        {
            this.number = number;
        }

        public abstract string GetKind();

        /// <summary>
        /// Only WordBrand overrides this, so every other tile's name is just its kind text.
        /// </summary>
        public virtual string GetName()
        {
            return GetKind();
        }

        public int GetNumber()
        {
            return number;
        }

        public int GetRow()
        {
            return row;
        }

        public void SetRow(int row)
        {
            this.row = row;
        }

        public int GetColumn()
        {
            return column;
        }

        public void SetColumn(int column)
        {
            this.column = column;
        }

        public location GetLocation()
        {
            return from;
        }

        public void SetLocation(location from)
        {
            this.from = from;
        }

        public bool IsVisible()
        {
            return visible;
        }

        public void SetVisible(bool visible)
        {
            this.visible = visible;
        }
    }

    /// <summary>花牌 1-8</summary>
    [Serializable]
    public sealed class FlowerBrand : Brand
    {
        public FlowerBrand(int number) : base(number) { }
        public override string GetKind() { return Settings.Default.Flower; }
    }

    /// <summary>萬子 1-9</summary>
    [Serializable]
    public sealed class TenThousandBrand : Brand
    {
        public TenThousandBrand(int number) : base(number) { }
        public override string GetKind() { return Settings.Default.Characters; }
    }

    /// <summary>索子 1-9</summary>
    [Serializable]
    public sealed class RopeBrand : Brand
    {
        public RopeBrand(int number) : base(number) { }
        public override string GetKind() { return Settings.Default.Bamboos; }
    }

    /// <summary>筒子 1-9</summary>
    [Serializable]
    public sealed class TubeBrand : Brand
    {
        public TubeBrand(int number) : base(number) { }
        public override string GetKind() { return Settings.Default.Dots; }
    }

    /// <summary>字牌 1-7: 東 南 西 北 中 發 白</summary>
    [Serializable]
    public sealed class WordBrand : Brand
    {
        /// <summary>
        /// Index 0 is empty so tile numbers 1 to 7 index directly: number 5 gives "Red".
        /// </summary>
        private static readonly string[] names = { "", "East", "South", "West", "North", "Red", "Green", "White" };
        public WordBrand(int number) : base(number) { }
        public override string GetKind() { return Settings.Default.Wordtiles; }
        public override string GetName() { return names[GetNumber()]; }
    }
}
