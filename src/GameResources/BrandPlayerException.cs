/*
 * Exception with no message or data beyond the base type's.
 */
using System;

internal sealed class BrandPlayerException : Exception
{
    public BrandPlayerException()
    {
    }
}
