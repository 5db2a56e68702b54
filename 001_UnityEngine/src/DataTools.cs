/*
 * Deep-copies object graphs by reflection. DeepClone builds a fresh instance of the runtime type
 * through its parameterless constructor, copies every instance field, and recurses into reference
 * values. Generic collections are rebuilt element by element, and dictionary keys and values are
 * cloned too. Writable properties are then copied the same way. CopyData and CopyListData are the
 * public entry points; objects whose type is named GameObject come back null, and types without a
 * public parameterless constructor are returned as the same reference.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

public class DataTools
{
    public static T CopyData<T>(T origin) where T : new()
    {
        return (T)DeepClone(origin);
    }

    /// <summary>
    /// Each element is cloned on its own; origin itself must not be null, since enumerating it
    /// would throw.
    /// </summary>
    public static List<T> CopyListData<T>(List<T> origin) where T : new()
    {
        List<T> copyList = new List<T>();
        foreach (T item in origin)
        {
            copyList.Add((T)DeepClone(item));
        }
        return copyList;
    }

    private static object DeepClone<T>(T obj) where T : new()
    {
        if (obj == null)
        {
            return null;
        }

        Type type = obj.GetType();
        // Matching is by type name only, so a type named GameObject in any namespace becomes null
        // instead of being copied.
        if (type != null && type.Name.Equals("GameObject"))
        {
            return null;
        }

        // Without a public parameterless constructor (string, for example) the value cannot be
        // rebuilt, so the clone shares the original reference.
        if (type.GetConstructor(new Type[0]) == null)
        {
            return obj;
        }
        object instance = Activator.CreateInstance(type);
        foreach (FieldInfo f in type.GetFields(BindingFlags.Instance
                | BindingFlags.Public
                | BindingFlags.NonPublic))
        {
            var Fields = f.GetValue(obj);
            // A null field stays null in the copy.
            if (Fields == null)
            {
                f.SetValue(instance, Fields);
                continue;
            }

            // A generic field value is rebuilt as a List of its first type argument holding cloned
            // elements when the field accepts a List, otherwise as its own type.
            if (Fields.GetType().IsGenericType)
            {
                Type[] genericTypes = Fields.GetType().GetGenericArguments();
                if (genericTypes != null && genericTypes.Length > 0)
                {
                    Type genericType = genericTypes[0];
                    // Example: a field declared IEnumerable<int> that holds a HashSet<int> accepts
                    // a List<int>, so it gets a List<int> of cloned items; a
                    // Dictionary<int,string> field rejects List<int> and falls through to a new
                    // Dictionary<int,string>.
                    object listGeneric = CreateGeneric(typeof(List<>), genericType);
                    if (!f.FieldType.IsInstanceOfType(listGeneric))
                    {
                        listGeneric = Activator.CreateInstance(Fields.GetType());
                    }
                    if (listGeneric != null)
                    {
                        // Enumerating through the non-generic IDictionary yields DictionaryEntry
                        // values, and both key and value are cloned before insertion.
                        if (listGeneric is System.Collections.IDictionary)
                        {
                            foreach (System.Collections.DictionaryEntry entry in (System.Collections.IDictionary)Fields)
                            {
                                ((System.Collections.IDictionary)listGeneric).Add(DeepClone(entry.Key), DeepClone(entry.Value));
                            }
                        }
                        else if (Fields.GetType().IsGenericType)
                        {
                            foreach (var item in (Fields as System.Collections.IEnumerable))
                            {
                                // Add is found by name at run time, so the rebuilt collection must
                                // expose a public Add that takes one argument.
                                listGeneric.GetType().InvokeMember("Add",
                                    BindingFlags.InvokeMethod,
                                    null,
                                    listGeneric,
                                    new object[] { DeepClone(item) });
                            }
                        }
                        f.SetValue(instance, listGeneric);
                    }
                }
            }
            else
            {
                // Value types and strings are assigned as they are; a struct is copied by value,
                // but reference fields inside it are not cloned.
                if (Fields.GetType().IsValueType || Fields.GetType().Equals(typeof(string))
                        || Fields.GetType().IsEnum)
                {
                    f.SetValue(instance, Fields);
                }
                else
                {
                    f.SetValue(instance, DeepClone(Fields));
                }
            }
        }
        // Properties are read from the static type T, not the runtime type, and a property with no
        // setter is skipped.
        foreach (PropertyInfo p in typeof(T).GetProperties(BindingFlags.Instance
                | BindingFlags.Public
                | BindingFlags.NonPublic))
        {
            if (!p.CanWrite)
            {
                continue;
            }
            // Auto-property backing fields were already copied in the field pass, so this pass
            // assigns such values a second time.
            var properties = p.GetValue(obj, null);
            if (properties == null)
            {
                p.SetValue(instance, properties, null);
                continue;
            }
            if (properties.GetType().IsValueType || properties.GetType().Equals(typeof(string))
                    || properties.GetType().IsEnum)
            {
                p.SetValue(instance, properties, null);
            }
            else
            {
                p.SetValue(instance, DeepClone(properties), null);
            }
        }
        return instance;
    }

    /// <summary>
    /// Closes a one-parameter generic definition over innerType and constructs it with args; for
    /// example, typeof(List&lt;&gt;) with typeof(int) gives an empty List&lt;int&gt;.
    /// </summary>
    private static object CreateGeneric(Type generic, Type innerType, params object[] args)
    {
        Type specificType = generic.MakeGenericType(innerType);
        return Activator.CreateInstance(specificType, args);
    }
}
