using System;

namespace GameAccountant.Domain;

/// <summary>
/// Marks a property whose value only ever grows.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class MonotonicAttribute : Attribute
{
}
