/*
 * Exception type with only a parameterless constructor, carrying no custom message.
 */
using System;

internal sealed class GameException : Exception
{
    public GameException()
    {
    }
}
