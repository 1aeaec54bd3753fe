/*
 * Static helpers for chunked logging and for reading attributes from enum members. ForValue maps a
 * value to the field of the given type with that value's name, and the GetAttr and GetAttrs
 * helpers read attributes from that field.
 */
using System;
using System.Reflection;

public static class Utils
{
    private static int MAX_DEBUG_LENGTH = 900;

    public static void DebugLog(string output) {

        // Strings under 900 characters log in one call; longer ones log in 900-character chunks.
        // For example, 2000 characters log as 900, 900 and 200.
        if (output.Length < MAX_DEBUG_LENGTH) {

            UnityEngine.Debug.Log(output);

        } else {

            for (int i = 0; i < output.Length; i += MAX_DEBUG_LENGTH) {
                UnityEngine.Debug.Log(output.Substring(i, Math.Min(MAX_DEBUG_LENGTH, output.Length - i)));

            }
        }

    }

    public static void DebugLogWarning(string output) {
        UnityEngine.Debug.LogWarning(output);
    }

    public static int CharToNumber(char c) {
        // Gives the digit value for characters '0' to '9'; for example, '7' gives 7.
        return c - '0';
    }

    public static T GetAttr<T, A>(object obj) where T : Attribute {
        return (T)Attribute.GetCustomAttribute(ForValue<A>(obj), typeof(T));
    }

    public static T GetAttr<T>(Type objectType, object obj) where T : Attribute {
        return (T)Attribute.GetCustomAttribute(ForValue(objectType, obj), typeof(T));
    }

    public static object GetAttr(Type attributeType, Type objectType, object obj) {
        return Attribute.GetCustomAttribute(ForValue(objectType, obj), attributeType);
    }

    public static T[] GetAttrs<T, A>(object obj) where T : Attribute {
        return (T[])Attribute.GetCustomAttributes(ForValue<A>(obj), typeof(T));
    }

    public static MemberInfo ForValue<T>(object obj) {
        return ForValue(typeof(T), obj);
    }

    public static MemberInfo ForValue(Type objectType, object obj) {
        // Enum values are resolved with Enum.GetName, which returns the declared name for the
        // value. Other values use their ToString text as the field name.
        if (obj.GetType().IsEnum) {
            return objectType.GetField(Enum.GetName(objectType, obj));
        } else {
            return objectType.GetField(obj.ToString());
        }
    }
}
