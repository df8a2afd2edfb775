/*
 * Declares a Serializable class with no members of its own.
 */
using System;

[Serializable]
public class hurdlesData
{
}
