using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

/// <summary>
/// Lets a save game bring back only what the game writes into one: the game's own types, and
/// lists and dictionaries of them or of plain values. Any other type in the file stops the load
/// before an object of it is made.
/// </summary>
public class SaveGameBinder : SerializationBinder
{
    private static readonly Type[] s_akCollections = { typeof(List<>), typeof(Dictionary<,>), typeof(KeyValuePair<,>),
        EqualityComparer<int>.Default.GetType().GetGenericTypeDefinition() };

    public override Type BindToType(string sAssemblyName, string sTypeName)
    {
        Type t_kType = Type.GetType(sTypeName + ", " + sAssemblyName);
        if (t_kType == null || !isSaved(t_kType))
            throw new SerializationException("A save game holds no " + sTypeName);
        return t_kType;
    }

    private static bool isSaved(Type kType)
    {
        if (kType.IsGenericType)
            return s_akCollections.Contains(kType.GetGenericTypeDefinition()) && kType.GetGenericArguments().All(isSaved);
        return kType.Assembly == typeof(SaveGameBinder).Assembly || kType.IsPrimitive || kType == typeof(string) || kType == typeof(decimal);
    }
}
