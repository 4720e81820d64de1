/// <summary>
/// 牌の並びを順に取り出す
/// </summary>
public interface BrandEnumerable
{
    /// <summary>
    /// Returns object, so callers cast each item back to its tile type.
    /// </summary>
    object getNext();
    bool hasNext();
}
