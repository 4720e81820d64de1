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

        public int xp() { return brands.Count; }
        public int GetCount() { return brands.Count; }
        public int GetBrandCount() { return brands.Count; }
        public int size() { return brands.Count; }
        public int Count() { return brands.Count; }

        public IPositioned xp(int index) { return (IPositioned)brands[index]; }
        public IPositioned GetBrand(int index) { return (IPositioned)brands[index]; }
        public IPositioned getBrick(int index) { return (IPositioned)brands[index]; }
        public IPositioned getIndex(int index) { return (IPositioned)brands[index]; }

        public void aan(IPositioned brand) { brands.Add(brand); }
        public void AddBrand(IPositioned brand) { brands.Add(brand); }
        public void setBrick(IPositioned brand) { brands.Add(brand); }
        public void PutIn(IPositioned brand) { brands.Add(brand); }

        public void xp(IPositioned brand) { brands.Remove(brand); }
        public void RemoveBrand(IPositioned brand) { brands.Remove(brand); }
        public void TakeOutBrand(IPositioned brand) { brands.Remove(brand); }

        public void aao() { brands.Clear(); }

        public BrandEnumerable aap() { return new TileListEnumerator(brands); }
        public BrandEnumerable GetIterator() { return new TileListEnumerator(brands); }
        public BrandEnumerable getBricks() { return new TileListEnumerator(brands); }

        /// <summary>
        /// 持っていれば取り除き、持っていたかを返す
        /// </summary>
        public bool isIn(IPositioned brand)
        {
            bool held = brands.Contains(brand);
            brands.Remove(brand);
            return held;
        }

        /// <summary>
        /// 同じ種類と数字の伏せた牌を取り除く (brand は複製でもよい)
        /// </summary>
        public IPositioned DiscardBrand(IPositioned brand)
        {
            if (isIn(brand))
            {
                return brand;
            }
            foreach (IPositioned held in brands)
            {
                if (held.GetRow() == 0 && held.GetBrand() == brand.GetBrand() && held.GetNumber() == brand.GetNumber())
                {
                    brands.Remove(held);
                    return held;
                }
            }
            return null;
        }
    }
}
