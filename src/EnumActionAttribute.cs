/*
 * Marks a method with the enum type whose integer values it accepts.
 */
using UnityEngine;
using System;

[AttributeUsage(AttributeTargets.Method)]
public class EnumActionAttribute : PropertyAttribute 
{
    public System.Type enumType;
    public EnumActionAttribute(System.Type enumType) 
	{
        this.enumType = enumType;
    }
}
