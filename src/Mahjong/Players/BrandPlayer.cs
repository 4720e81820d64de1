/*
 * Holds an ordered list of tiles, used for a hand, the wall or the discards, and removes tiles
 * either by reference or by face. DiscardBrand first tries the exact object through TakeOut. Only
 * if that fails does it look for a held tile in row 0 with the same kind and number, so a copy can
 * still remove the held tile.
 */
using System;
using System.Collections;

namespace Mahjong.Players
{
    /// <summary>
    /// 牌の集まり (手牌、牌山、捨て牌)
    /// </summary>
    [Serializable]
    public sealed class BrandPlayer
    {
        private ArrayList brands = new ArrayList();

        public int GetCount() { return brands.Count; }

        public IPositioned GetBrand(int index) { return (IPositioned)brands[index]; }

        public void AddBrand(IPositioned brand) { brands.Add(brand); }

        public void RemoveBrand(IPositioned brand) { brands.Remove(brand); }

        public void Clear() { brands.Clear(); }

        public BrandEnumerable GetIterator() { return new TileListEnumerator(brands); }

        /// <summary>
        /// 持っていれば取り除き、持っていたかを返す
        /// </summary>
        public bool TakeOut(IPositioned brand)
        {
            // Contains is checked first because ArrayList.Remove does not report whether anything
            // matched.
            bool held = brands.Contains(brand);
            brands.Remove(brand);
            return held;
        }

        /// <summary>
        /// 同じ種類と数字の伏せた牌を取り除く (brand は複製でもよい)
        /// </summary>
        public IPositioned DiscardBrand(IPositioned brand)
        {
            if (TakeOut(brand))
            {
                return brand;
            }
            foreach (IPositioned held in brands)
            {
                // Only row 0 tiles match, so a copy never takes a tile from another row. Returning
                // right after Remove keeps the foreach from going on over a changed list.
                if (held.GetRow() == 0 && held.GetKind() == brand.GetKind() && held.GetNumber() == brand.GetNumber())
                {
                    brands.Remove(held);
                    return held;
                }
            }
            // Null when neither the object nor a matching row 0 tile is held.
            return null;
        }
    }
}
