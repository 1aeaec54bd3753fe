/*
 * Names the form field under which OnlineRequest.ProcessData sends a marked property.
 */
using System;

[AttributeUsage(AttributeTargets.Property)]
public class DataFieldAttribute : Attribute {

    public DataFieldAttribute(string key) {
        Key = key;
    }

    public string Key { get; private set; }
}
