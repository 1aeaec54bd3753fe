/*
 * Placed on enum fields to name the OnlineRequest subclass that OnlineManager creates.
 */
using System;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class TypeAttribute : Attribute
{
    public TypeAttribute(Type type) {
        Type = type;
    }

    public Type Type { get; private set; }
}
