/*
 * Walks an ArrayList forward once from index 0; hasNext stops at the end or the first null, so [a,
 * b, null, c] yields only a and b.
 */
using System.Collections;

internal sealed class TileListEnumerator : BrandEnumerable
{
    private ArrayList items;
    private int index;

    public TileListEnumerator(ArrayList items)
    {
        this.items = items;
    }

    public object getNext()
    {
        object item = items[index];
        index++;
        return item;
    }

    public bool hasNext()
    {
        if (index >= items.Count || items[index] == null)
        {
            return false;
        }
        return true;
    }
}
