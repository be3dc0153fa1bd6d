using System;
using UnityEngine;

/// <summary>
/// Marks a flags field for the inspector's bit-mask drawer.
/// </summary>
public class BitMaskAttribute : PropertyAttribute
{
    public Type propType;

    public BitMaskAttribute(Type _propType)
    {
        propType = _propType;
    }
}
